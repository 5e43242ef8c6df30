/*
 * Holds one answer's text, integer type, number string and uuid, as carried in
 * ReceiveAnswer.answers.
 */
namespace K12AdapterLibrary.Models
{
	public class Answer
	{
		public string answer
		{
			get;
			set;
		}

		public int type
		{
			get;
			set;
		}

		public string number
		{
			get;
			set;
		}

		public string uuid
		{
			get;
			set;
		}
	}
}
