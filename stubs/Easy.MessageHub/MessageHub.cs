// Stand-in for the Easy.MessageHub library, which can't be had here; written from the program's callers.
// Synchronous publish on the publisher's thread to every subscriber whose type is assignable from T.
using System;
using System.Collections.Generic;

namespace Easy.MessageHub
{
    public sealed class MessageHub
    {
        public static MessageHub Instance { get; } = new MessageHub();

        private readonly object sync = new object();
        private List<Subscription> subscriptions = new List<Subscription>();

        private sealed class Subscription
        {
            public Guid Token;
            public Type Type;
            public Action<object> Handler;
        }

        public Guid Subscribe<T>(Action<T> action)
        {
            var subscription = new Subscription { Token = Guid.NewGuid(), Type = typeof(T), Handler = m => action((T)m) };
            lock (sync)
            {
                // Copy on write: a publish in progress keeps iterating its own list.
                subscriptions = new List<Subscription>(subscriptions) { subscription };
            }
            return subscription.Token;
        }

        public void Unsubscribe(Guid token)
        {
            lock (sync)
            {
                var list = new List<Subscription>(subscriptions);
                list.RemoveAll(s => s.Token == token);
                subscriptions = list;
            }
        }

        public bool IsSubscribed(Guid token)
        {
            lock (sync)
            {
                return subscriptions.Exists(s => s.Token == token);
            }
        }

        public void Publish<T>(T message)
        {
            List<Subscription> snapshot;
            lock (sync)
            {
                snapshot = subscriptions;
            }
            foreach (var subscription in snapshot)
            {
                if (!subscription.Type.IsAssignableFrom(typeof(T))) continue;
                try
                {
                    subscription.Handler(message);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceError(ex.ToString());
                }
            }
        }
    }
}
