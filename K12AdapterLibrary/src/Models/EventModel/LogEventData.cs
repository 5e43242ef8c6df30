/*
 * Log event payload built either from a level and message, or from an exception. The exception
 * form always gets level Error and leaves Msg null.
 */
using K12AdapterLibrary.EventBus;
using System;

namespace K12AdapterLibrary.Models.EventModel
{
	public class LogEventData : IEventData
	{
		public enum LogType
		{
			Debug,
			Info,
			Error
		}

		public LogType Type
		{
			get;
			set;
		}

		public string Msg
		{
			get;
			set;
		}

		public Exception Error
		{
			get;
			set;
		}

		public LogEventData(LogType type, string msg)
		{
			Type = type;
			Msg = msg;
		}

		public LogEventData(Exception error)
		{
			Type = LogType.Error;
			Error = error;
		}
	}
}
