/*
 * A handler takes one IEventData event and returns a value of that event type.
 */
namespace K12AdapterLibrary.EventBus
{
    public interface IEventHandler<TEventData> where TEventData : IEventData
    {
        TEventData EventHandle(TEventData evt);
    }
}
