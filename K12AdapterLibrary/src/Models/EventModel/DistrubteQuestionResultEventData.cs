/*
 * Event payload for the outcome of a question send. The constructor sets the result: cmd alone
 * means success, while cmd plus a message means failure, with the text in Msg.
 */
using K12AdapterLibrary.EventBus;

namespace K12AdapterLibrary.Models.EventModel
{
	public class DistrubteQuestionResultEventData : IEventData
	{
		public int Cmd
		{
			get;
			set;
		}

		public bool IsSuccess
		{
			get;
			set;
		}

		public string Msg
		{
			get;
			set;
		}

		public DistrubteQuestionResultEventData(int cmd)
		{
			Cmd = cmd;
			IsSuccess = true;
		}

		public DistrubteQuestionResultEventData(int cmd, string msg)
		{
			Cmd = cmd;
			IsSuccess = false;
			Msg = msg;
		}
	}
}
