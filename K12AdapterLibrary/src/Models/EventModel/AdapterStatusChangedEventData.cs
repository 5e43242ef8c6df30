/*
 * Event payload announcing that a student adapter session connected or disconnected, carrying the
 * session itself and the IsConnect flag.
 */
using K12AdapterLibrary.AnswerAdapter;
using K12AdapterLibrary.EventBus;

namespace K12AdapterLibrary.Models.EventModel
{
	public class AdapterStatusChangedEventData : IEventData
	{
		public K12AnwerAdapterSession Session
		{
			get;
			set;
		}

		public bool IsConnect
		{
			get;
			set;
		}

		public AdapterStatusChangedEventData(K12AnwerAdapterSession session, bool isConnect)
		{
			Session = session;
			IsConnect = isConnect;
		}
	}
}
