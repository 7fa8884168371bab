using System;
using belmeTix.AppCommon.CentralApi;
using belmeTix.Common.Visuals.Util;

namespace belmeTix.AppCommon.Example
{
    /// <summary>
    /// Does the host program's part for the queue listener: prints every message that reaches the
    /// channel until Enter is pressed.
    /// Usage: mono belmeTix.AppCommon.Example.exe BROKER_URI CHANNEL_NAME
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: belmeTix.AppCommon.Example.exe BROKER_URI CHANNEL_NAME");
                return 2;
            }

            log4net.Config.BasicConfigurator.Configure();
            CentralApiSettings.GetInstance().Token.RabbitHostName = args[0];
            CentralApiSettings.GetInstance().Token.ChannelName = args[1];
            ApplicationEx.PubSub.GetEvent<SchedulerMessageEvent>().Subscribe(message =>
                Console.WriteLine("{0}: {1}", message.Source, message.RabbitMqMessage.Rawdata));

            var listener = new RabbitMQListener();
            listener.Start();
            Console.WriteLine("Listening on {0}; press Enter to stop.", args[1]);
            Console.ReadLine();
            listener.Stop();
            listener.Dispose();
            return 0;
        }
    }
}
