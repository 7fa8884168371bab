using belmeTix.AppCommon.Util;
using belmeTix.Common.Visuals.Util;

namespace belmeTix.AppCommon.CentralApi
{
    /// <summary>
    /// A queue message handed to the scheduler, with the part of the system it is meant for.
    /// </summary>
    public class SchedulerMessage
    {
        public RabbitMqMessage RabbitMqMessage { get; set; }

        public MessageSource Source { get; set; }
    }

    /// <summary>
    /// Published on ApplicationEx.PubSub for every message the listener receives.
    /// </summary>
    public class SchedulerMessageEvent : PubSubEvent<SchedulerMessage>
    {
    }
}
