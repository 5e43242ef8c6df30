/*
 * Event payload reporting whether the device is now connected (true) or disconnected (false).
 */
using K12AdapterLibrary.EventBus;

namespace K12AdapterLibrary.Models.EventModel
{
	public class DeviceChangedEventData : IEventData
	{
		public bool IsConnect
		{
			get;
			set;
		}

		public DeviceChangedEventData(bool isConnect)
		{
			IsConnect = isConnect;
		}
	}
}
