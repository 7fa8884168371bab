/*
 * Listens on a RabbitMQ fanout exchange named by the central API token and republishes each
 * message as a SchedulerMessage on the application's PubSub event bus. Start opens the connection
 * first and then the channel. The channel declares the exchange and binds a private queue to it,
 * and a consumer on that queue hands each body to OnDataReceived. That method parses the text,
 * keeps the raw text and picks a MessageSource before publishing. Stop closes only the channel,
 * while Dispose closes both channel and connection. Errors are logged through log4net and not
 * rethrown.
 */
using belmeTix.AppCommon.Util;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using System;
using System.Text;

namespace belmeTix.AppCommon.CentralApi
{
    public class RabbitMQListener
    {
        #region local variable
        /// <summary>
        /// Survives Stop, and ConnectToRabbit reuses it while it is open; only Dispose closes it.
        /// </summary>
        private IConnection Connection;

        private IModel Channel;

        /// <summary>
        /// Makes a second Dispose call a no-op.
        /// </summary>
        private bool disposedValue;
        #endregion

        #region RabbitMQ configuration
        public string Username { get; set; }

        public string Password { get; set; }

        public string VirtualHost { get; set; }

        public string Host { get; set; } //Host is not used

        #endregion

        private log4net.ILog Logger { get; set; }

        #region Constructor
        public RabbitMQListener()
        {
            this.Username = "belmetix";
            this.Password = "<rabbitmq-password>";
            this.VirtualHost = "/"; 
            // The logger is named after CentralApiService, so entries land in that service's log.
            this.Logger = log4net.LogManager.GetLogger(typeof(CentralApiService).Name);
        }
        #endregion

        #region IDisposable
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // With disposing false, nothing is closed, but the references are still cleared
                // below.
                if (disposing)
                {
                    if (Channel != null)
                    {
                        if (!Channel.IsClosed)
                            Channel.Close();

                        Channel.Dispose();
                    }

                    if (Connection != null)
                    {
                        if (Connection.IsOpen)
                            Connection.Close();

                        Connection.Dispose();
                    }
                }

                Channel = null;
                Connection = null;

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Main Method
        public void Start()
        {
            // Calling Start again while the channel is open does nothing.
            if (Channel != null && Channel.IsOpen)
                return;

            // Without an exchange name there is nothing to bind, so Start returns before
            // connecting.
            if (string.IsNullOrEmpty(CentralApiSettings.GetInstance().Token.ChannelName))
                return;

            ConnectToRabbit();
            // Needs the Connection set by the previous step.
            ConnectToChannel();
        }
        #endregion

        #region Stop method
        public void Stop()
        {
            if (Channel == null)
                return;
            // The connection stays open, so a later Start only builds a new channel.
            Channel.Close();
            Channel.Dispose();
            Channel = null;
        }
        #endregion

        #region Private Helper 
        private void ConnectToRabbit()
        {
            try
            {
                // An open connection is reused, while a closed one is disposed and replaced.
                if (Connection != null && Connection.IsOpen)
                    return;
                Connection?.Dispose();

                var factory = new ConnectionFactory()
                {
                    Uri = new Uri(CentralApiSettings.GetInstance().Token.RabbitHostName),
                    UserName = this.Username,
                    Password = this.Password,
                    VirtualHost = this.VirtualHost
                };

                Connection = factory.CreateConnection();
            }
            catch (Exception ex)
            {
                this.Logger.Error(ex.ToString());
            }
        }

        private void ConnectToChannel()
        {
            try
            {
                // Any earlier channel is disposed before a new one replaces it.
                Channel?.Dispose();
                Channel = Connection.CreateModel();

                Channel.ExchangeDeclare(CentralApiSettings.GetInstance().Token.ChannelName, "fanout");
                // The arguments give a server-named, non-durable, exclusive, auto-deleting queue.
                // Each listener therefore gets its own copy of every fanout message, and the queue
                // goes away with the connection.
                var queue = Channel.QueueDeclare("", false, true, true, null);
                // Fanout exchanges ignore the routing key, hence the empty string.
                Channel.QueueBind(queue.QueueName, CentralApiSettings.GetInstance().Token.ChannelName, "", null);

                var consumer = new EventingBasicConsumer(Channel);
                consumer.Received += (model, ea) =>
                {
                    this.OnDataReceived(Encoding.UTF8.GetString(ea.Body.ToArray()));
                };

                consumer.Shutdown += (model, ea) =>
                {
                    this.OnChannelClosed();
                };

                consumer.Registered += (model, ea) =>
                {
                    this.OnChannelOpened();
                };

                // With autoAck true, messages count as delivered at once, so a failure in
                // OnDataReceived does not bring them back.
                Channel.BasicConsume(queue.QueueName, true, consumer);
            }
            catch (Exception ex)
            {
                this.Logger.Error(ex.ToString());
            }
        }

        public void OnDataReceived(string message)
        {
            try
            {
                // If even the bare EventMessage parse throws, the outer catch logs it and nothing
                // is published.
                var schedulerMessage = new SchedulerMessage();

                try
                {
                    CentralApiService.WriteToGeneralLogFile("Rabbit MQ message: " + message);

                    // The full envelope is tried first. If that fails, or leaves no EventMessage, the
                    // whole text is read as a bare EventMessage inside a new envelope.
                    schedulerMessage.RabbitMqMessage = Newtonsoft.Json.JsonConvert.DeserializeObject<RabbitMqMessage>(message);
                    if (schedulerMessage.RabbitMqMessage.EventMessage == null)
                        throw new Newtonsoft.Json.JsonSerializationException("No event message in the envelope");
                }
                catch (Exception)
                {
                    schedulerMessage.RabbitMqMessage = new RabbitMqMessage();
                    // A body holding only the event fields, with no envelope around it, ends up
                    // here.
                    schedulerMessage.RabbitMqMessage.EventMessage = Newtonsoft.Json.JsonConvert.DeserializeObject<EventMessage>(message);
                }

                // The raw text is kept whichever parse succeeded.
                schedulerMessage.RabbitMqMessage.Rawdata = message;                
                // GetMessageSource may also fill EventMsg, so subscribers see that change.
                schedulerMessage.Source = GetMessageSource(schedulerMessage.RabbitMqMessage.EventMessage);


                belmeTix.Common.Visuals.Util.ApplicationEx.PubSub.GetEvent<SchedulerMessageEvent>().Publish(schedulerMessage);
            }
            catch (Exception ex)
            {
                this.Logger.Error(ex.ToString());
            }
        }


        /// <summary>
        /// Runs on the consumer's Shutdown event and does nothing.
        /// </summary>
        public void OnChannelClosed()
        {
        }

        private MessageSource GetMessageSource(EventMessage message)
        {
            MessageSource messageSource = MessageSource.None;
            if (string.IsNullOrEmpty(message.EventMsg) && !string.IsNullOrEmpty(message.Params))
            {
                // For example, an empty EventMsg with Params "/getSiteInfo/" becomes
                // "getSiteInfo", which maps to RabbitMqSiteProfile.
                message.EventMsg = message.Params.Replace("/", "");
            }
            if (string.IsNullOrEmpty(message.EventMsg))
                return MessageSource.None;

            // Matching ignores case, and any other name leaves None.
            switch (message.EventMsg.ToLower())
            {
                case "getsiteinfo":
                    messageSource = MessageSource.RabbitMqSiteProfile;
                    break;
                case "getstoreinfo":
                    messageSource = MessageSource.CentralApiMobileInventory;
                    break;
                case "processdata":
                    messageSource = MessageSource.CentralApiMobileProcessData;
                    break;
            }

            return messageSource;
        }

        /// <summary>
        /// Runs on the consumer's Registered event and does nothing.
        /// </summary>
        public void OnChannelOpened()
        {
        }

        #endregion
    }
}
