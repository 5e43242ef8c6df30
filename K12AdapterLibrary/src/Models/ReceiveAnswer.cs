/*
 * Incoming answer message holding a command code, student name, two number strings, kid and an
 * array of Answer entries.
 */
namespace K12AdapterLibrary.Models
{
	public class ReceiveAnswer
	{
		public int cmd
		{
			get;
			set;
		}

		public string name
		{
			get;
			set;
		}

		public string sNumber
		{
			get;
			set;
		}

		public string oNumber
		{
			get;
			set;
		}

		public Answer[] answers
		{
			get;
			set;
		}

		public int kid
		{
			get;
			set;
		}
	}
}
