namespace K12AdapterLibrary.EventBus
{
    /// <summary>
    /// Marks a class as event data that the EventBusManager can deliver.
    /// </summary>
    public interface IEventData
    {
    }
}
