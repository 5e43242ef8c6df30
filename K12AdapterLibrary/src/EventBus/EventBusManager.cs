using System;
using System.Collections.Generic;
using System.Linq;

namespace K12AdapterLibrary.EventBus
{
    /// <summary>
    /// Process-wide event bus. Publish delivers synchronously, on the publisher's thread, to every
    /// handler subscribed for the event type.
    /// </summary>
    public class EventBusManager
    {
        private static readonly EventBusManager _instance = new EventBusManager();

        private readonly Dictionary<Type, List<object>> _handlers = new Dictionary<Type, List<object>>();

        public static EventBusManager Instance
        {
            get { return _instance; }
        }

        public void Subscribe<TEventData>(IEventHandler<TEventData> handler) where TEventData : IEventData
        {
            lock (_handlers)
            {
                List<object> list;
                if (!_handlers.TryGetValue(typeof(TEventData), out list))
                {
                    list = new List<object>();
                    _handlers.Add(typeof(TEventData), list);
                }
                if (!list.Contains(handler))
                {
                    list.Add(handler);
                }
            }
        }

        public void Unsubscribe<TEventData>(IEventHandler<TEventData> handler) where TEventData : IEventData
        {
            lock (_handlers)
            {
                List<object> list;
                if (_handlers.TryGetValue(typeof(TEventData), out list))
                {
                    list.Remove(handler);
                }
            }
        }

        public void Publish<TEventData>(TEventData evt) where TEventData : IEventData
        {
            Publish(evt, null);
        }

        /// <summary>
        /// The handlers are copied first, so a handler may subscribe or unsubscribe while the event
        /// is being delivered. callback, when given, receives each handler's result.
        /// </summary>
        public void Publish<TEventData>(TEventData evt, Action<TEventData> callback) where TEventData : IEventData
        {
            IEventHandler<TEventData>[] handlers;
            lock (_handlers)
            {
                List<object> list;
                if (!_handlers.TryGetValue(typeof(TEventData), out list))
                {
                    return;
                }
                handlers = list.Cast<IEventHandler<TEventData>>().ToArray();
            }
            foreach (var handler in handlers)
            {
                var result = handler.EventHandle(evt);
                callback?.Invoke(result);
            }
        }
    }
}
