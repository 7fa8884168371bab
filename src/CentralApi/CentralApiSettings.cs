namespace belmeTix.AppCommon.CentralApi
{
    /// <summary>
    /// The one set of central-service settings: the login reply's token and the user's stored
    /// configuration, both created up front so readers need no null check.
    /// </summary>
    public class CentralApiSettings
    {
        private static readonly CentralApiSettings instance = new CentralApiSettings();

        public Token Token { get; set; }

        public UserConfig UserConfig { get; set; }

        private CentralApiSettings()
        {
            Token = new Token();
            UserConfig = new UserConfig();
        }

        public static CentralApiSettings GetInstance()
        {
            return instance;
        }
    }

    public class UserConfig
    {
        /// <summary>
        /// Date of the last site profile upload, as text; empty until one is stored.
        /// </summary>
        public string LastSiteProfileUploadDate { get; set; }
    }
}
