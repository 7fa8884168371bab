namespace belmeTix.AppCommon.CentralApi
{
    /// <summary>
    /// Names the central-service log: every part of the service writes to the log4net logger
    /// called after this class.
    /// </summary>
    public class CentralApiService
    {
        public static void WriteToGeneralLogFile(string message)
        {
            log4net.ILog logger = log4net.LogManager.GetLogger(typeof(CentralApiService).Name);
            logger.Info(message);
        }
    }
}
