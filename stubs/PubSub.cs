// Stand-in for the maker's visual library's event aggregator, which no registry serves: one event
// per type, each handing its payload to every handler on the publisher's thread.
using System;
using System.Collections.Generic;
using System.Linq;
using belmeTix.Common.Visuals;

namespace belmeTix.Common.Visuals.Util
{
    public static class ApplicationEx
    {
        public static EventAggregator PubSub { get; } = new EventAggregator();
    }

    public class EventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

        public TEvent GetEvent<TEvent>() where TEvent : EventBase, new()
        {
            lock (events)
            {
                if (!events.TryGetValue(typeof(TEvent), out var pubSubEvent))
                    events[typeof(TEvent)] = pubSubEvent = new TEvent();
                return (TEvent)pubSubEvent;
            }
        }

        internal void UnsubscribeAll(object subscriber)
        {
            lock (events)
                foreach (var pubSubEvent in events.Values)
                    pubSubEvent.Unsubscribe(subscriber);
        }
    }

    public abstract class EventBase
    {
        internal abstract void Unsubscribe(object subscriber);
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<KeyValuePair<object, Action<TPayload>>> handlers = new List<KeyValuePair<object, Action<TPayload>>>();

        /// <summary>
        /// A handler given without a subscriber is its own subscriber.
        /// </summary>
        public void Subscribe(Action<TPayload> handler, object subscriber = null)
        {
            lock (handlers)
                handlers.Add(new KeyValuePair<object, Action<TPayload>>(subscriber ?? handler, handler));
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] current;
            lock (handlers)
                current = handlers.Select(h => h.Value).ToArray();
            foreach (var handler in current)
                handler(payload);
        }

        internal override void Unsubscribe(object subscriber)
        {
            lock (handlers)
                handlers.RemoveAll(h => h.Key == subscriber);
        }
    }

    public static class PubSubHelper
    {
        /// <summary>
        /// Removes every handler that the subscriber holds on any event.
        /// </summary>
        public static void UnSubscribeBySubscriber(object subscriber)
        {
            ApplicationEx.PubSub.UnsubscribeAll(subscriber);
        }
    }

    public class ButtonPressEventArgs
    {
        public ButtonModel ButtonModel { get; set; }
    }

    public class ButtonPressEvent : PubSubEvent<ButtonPressEventArgs>
    {
        public static void Subscribe(object subscriber, Action<ButtonPressEventArgs> handler)
        {
            ApplicationEx.PubSub.GetEvent<ButtonPressEvent>().Subscribe(handler, subscriber);
        }

        public static void Publish(ButtonModel buttonModel)
        {
            ApplicationEx.PubSub.GetEvent<ButtonPressEvent>().Publish(new ButtonPressEventArgs { ButtonModel = buttonModel });
        }
    }
}
