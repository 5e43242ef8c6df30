/*
 * Wraps a plain Action as an IEventHandler: EventHandle runs the wrapped action on the event and
 * then returns the type's default value rather than a result. Two wrappers are equal when their
 * delegates are equal, so two wrappers built from the same method and target compare equal.
 */
using System;

namespace K12AdapterLibrary.EventBus
{
    public sealed class ActionDelegatedEventHandler<TEventData> : IEventHandler<TEventData> where TEventData : IEventData
    {
        private readonly Action<TEventData> action;

        public ActionDelegatedEventHandler(Action<TEventData> action)
        {
            this.action = action;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            var other = obj as ActionDelegatedEventHandler<TEventData>;
            if (other == null)
            {
                return false;
            }

            return object.Equals(this.action, other.action);
        }

        public TEventData EventHandle(TEventData message)
        {
            this.action.Invoke(message);
            return default(TEventData);
        }
    }
}
