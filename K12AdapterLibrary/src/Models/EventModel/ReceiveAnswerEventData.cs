/*
 * Event payload pairing a received answer message with a mac address byte array, both set through
 * the constructor.
 */
using K12AdapterLibrary.EventBus;

namespace K12AdapterLibrary.Models.EventModel
{
	public class ReceiveAnswerEventData : IEventData
	{
		public ReceiveAnswer Answer
		{
			get;
			set;
		}

		public byte[] MacAddress
		{
			get;
			set;
		}

		public ReceiveAnswerEventData(byte[] macAddress, ReceiveAnswer answer)
		{
			Answer = answer;
			MacAddress = macAddress;
		}
	}
}
