/*
 * Drives RabbitMQListener end to end. A test points the shared token settings at the broker and a
 * fresh exchange name, and subscribes a blocking queue to SchedulerMessageEvent. It then starts
 * the listener, publishes raw JSON through its own connection and waits for the listener to
 * republish each message with its classified source. Run sets the token before the test body
 * starts the listener, and it cleans up the listener, connection and subscription whatever the
 * outcome. A separate class checks SiteProfileInfo's last-update text and its JSON shape against
 * the shared user configuration.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using belmeTix.AppCommon.CentralApi;
using belmeTix.AppCommon.Util;
using belmeTix.Common.Visuals.Util;
using Newtonsoft.Json.Linq;
using RabbitMQ.Client;
using Xunit;

namespace belmeTix.AppCommon.Tests
{
    /// <summary>
    /// Runs against the RabbitMQ broker that .ci/services.sh starts; RABBITMQ_URI overrides its
    /// address. Each test listens on a fanout exchange of its own.
    /// </summary>
    public class ListenerTests
    {
        private static readonly string BrokerUri = Environment.GetEnvironmentVariable("RABBITMQ_URI") ?? "amqp://localhost:5672";

        /// <summary>
        /// Filled by the event handler on whatever thread the listener publishes from and drained
        /// by Send on the test thread; the blocking collection lets Send wait with a timeout.
        /// </summary>
        private readonly BlockingCollection<SchedulerMessage> received = new BlockingCollection<SchedulerMessage>();

        private readonly RabbitMQListener listener = new RabbitMQListener();

        private void Run(Action<IModel> test)
        {
            var token = CentralApiSettings.GetInstance().Token;
            token.RabbitHostName = BrokerUri;
            // A unique name per run keeps messages of other or earlier runs off this test's
            // exchange.
            token.ChannelName = "appcommon-test-" + Guid.NewGuid();
            // Passing this as subscriber lets the finally block remove exactly this handler;
            // otherwise messages from later tests would still be added to this instance's
            // collection.
            ApplicationEx.PubSub.GetEvent<SchedulerMessageEvent>().Subscribe(received.Add, this);
            // The sending connection reuses the listener's credentials and the same broker
            // address.
            var factory = new ConnectionFactory { Uri = new Uri(BrokerUri), UserName = listener.Username, Password = listener.Password };
            IConnection connection = null;
            try
            {
                connection = factory.CreateConnection();
                using (var channel = connection.CreateModel())
                    test(channel);
            }
            finally
            {
                // Disposing the listener, then the test connection, then dropping the subscription
                // happens even when the test fails or the connection cannot be made.
                listener.Dispose();
                connection?.Dispose();
                PubSubHelper.UnSubscribeBySubscriber(this);
            }
        }

        private SchedulerMessage Send(IModel channel, string message)
        {
            // Publishes to the exchange named after the channel with an empty routing key, which a
            // fanout exchange ignores.
            channel.BasicPublish(CentralApiSettings.GetInstance().Token.ChannelName, "", null, Encoding.UTF8.GetBytes(message));
            // Waits up to ten seconds for a republished message, so each Send pairs one published
            // text with the next message taken.
            Assert.True(received.TryTake(out var schedulerMessage, TimeSpan.FromSeconds(10)), "no message arrived for " + message);
            return schedulerMessage;
        }

        [Fact]
        public void EachMessageIsPublishedWithTheSourceOfItsEventName()
        {
            Run(channel =>
            {
                listener.Start();

                // The event name nested under eventMessage.eventMessage decides the source;
                // "GetSiteInfo" maps to the site profile just as the lower-case "/getsiteinfo"
                // below does. Callback and the unaltered raw text are kept.
                var envelope = Send(channel, "{\"eventMessage\":{\"eventMessage\":\"GetSiteInfo\"},\"callback\":\"cb\"}");
                Assert.Equal(MessageSource.RabbitMqSiteProfile, envelope.Source);
                Assert.Equal("cb", envelope.RabbitMqMessage.Callback);
                Assert.Equal("{\"eventMessage\":{\"eventMessage\":\"GetSiteInfo\"},\"callback\":\"cb\"}", envelope.RabbitMqMessage.Rawdata);

                // With no event name, params supplies it: "/getstoreinfo" loses its leading slash
                // and becomes EventMsg, which maps to mobile inventory.
                var fromParams = Send(channel, "{\"eventMessage\":{\"params\":\"/getstoreinfo\"}}");
                Assert.Equal(MessageSource.CentralApiMobileInventory, fromParams.Source);
                Assert.Equal("getstoreinfo", fromParams.RabbitMqMessage.EventMessage.EventMsg);

                // eventMessage may also be a bare string at the top level, with params beside it
                // instead of inside it.
                var bare = Send(channel, "{\"params\":\"x\",\"eventMessage\":\"processdata\"}");
                Assert.Equal(MessageSource.CentralApiMobileProcessData, bare.Source);
                Assert.Equal("x", bare.RabbitMqMessage.EventMessage.Params);
                Assert.Equal(MessageSource.RabbitMqSiteProfile, Send(channel, "{\"params\":\"/getsiteinfo\",\"eventMessage\":null}").Source);

                // Unknown names and an empty object still arrive, with source None, rather than
                // being dropped.
                Assert.Equal(MessageSource.None, Send(channel, "{\"eventMessage\":{\"eventMessage\":\"getnothing\"}}").Source);
                Assert.Equal(MessageSource.None, Send(channel, "{}").Source);
            });
        }

        [Fact]
        public void StopThenStartStillReceives()
        {
            Run(channel =>
            {
                listener.Start();
                // The same listener instance must be able to start again after Stop and still
                // receive.
                listener.Stop();
                listener.Start();

                Assert.Equal(MessageSource.CentralApiMobileProcessData, Send(channel, "{\"eventMessage\":\"processdata\"}").Source);
            });
        }

        [Fact]
        public void StartWithoutABrokerReturnsWithoutThrowing()
        {
            var token = CentralApiSettings.GetInstance().Token;
            // Port 1 is taken as an address with no broker; the test passes if Start and Stop
            // return without throwing. It bypasses Run and subscribes nothing.
            token.RabbitHostName = "amqp://localhost:1";
            token.ChannelName = "appcommon-test-" + Guid.NewGuid();
            try
            {
                listener.Start();
                listener.Stop();
            }
            finally
            {
                listener.Dispose();
            }
        }
    }

    public class SiteProfileTests
    {
        [Fact]
        public void LastUpdateComesFromTheStoredUploadDateOrNow()
        {
            var config = CentralApiSettings.GetInstance().UserConfig;
            try
            {
                config.LastSiteProfileUploadDate = "2026-03-01T10:20:30";
                // A stored upload date comes back in round-trip form: whole seconds gain seven
                // zero fraction digits, and the expected text carries no zone offset.
                Assert.Equal("2026-03-01T10:20:30.0000000", new SiteProfileInfo().LastUpdate);

                config.LastSiteProfileUploadDate = "";
                // An empty stored date means now; the text must parse back under round-trip rules
                // to a time within the last minute.
                var lastUpdate = DateTime.Parse(new SiteProfileInfo().LastUpdate, null, System.Globalization.DateTimeStyles.RoundtripKind);
                Assert.InRange(lastUpdate, DateTime.Now.AddMinutes(-1), DateTime.Now);

                config.LastSiteProfileUploadDate = "not a date";
                // Text that is not a date makes the constructor throw FormatException rather than
                // fall back to now.
                Assert.Throws<FormatException>(() => new SiteProfileInfo());
            }
            finally
            {
                // Leaves the shared user configuration at null, not at the value it held before
                // the test.
                config.LastSiteProfileUploadDate = null;
            }
        }

        [Fact]
        public void NewProfileSerializesEveryKey()
        {
            var json = JObject.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(new SiteProfileInfo()));

            // Assert.Equal on sequences checks order, so the JSON keys must appear in exactly this
            // serialization order.
            Assert.Equal(new[] { "lastUpdate", "posType", "siteName", "sitePhone", "siteAddress", "storeID", "ccprocessor", "ccTLSVersion",
                                 "gcTLSVersion", "siteLicenseID", "licensedPosCount", "workstations", "twentyFourHr", "startOfDay", "endOfDay",
                                 "serviceStyle", "prevDaySales", "prevDayTransactionCt", "activeStaffCount", "HPOSProducts", "licensedModules",
                                 "loyaltyInterface", "supportingDealer", "salesTotals" },
                json.Properties().Select(p => p.Name));
            Assert.Equal(new[] { "totals", "cash", "credit", "check", "debit", "ebt", "gift", "other", "badDebt", "customTenders" },
                ((JObject)json["salesTotals"]).Properties().Select(p => p.Name));
            // A new profile already carries a site address with country text and an empty, not
            // null, licensed-modules array.
            Assert.Equal("United States", (string)json["siteAddress"]["siteCountry"]);
            Assert.Empty((JArray)json["licensedModules"]);
        }
    }
}
