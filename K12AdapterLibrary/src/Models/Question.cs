/*
 * One question as sent: type, group number bnum and number snum. The number property mirrors snum,
 * and nType is filled in by the sender.
 */
namespace K12AdapterLibrary.Models
{
	public class Question
	{
		public int type
		{
			get;
			set;
		}

		public int bnum
		{
			get;
			set;
		}

		public int snum
		{
			get;
			set;
		}

		public int number => snum;

		public int nType
		{
			get;
			set;
		}

		public string uuid
		{
			get;
			set;
		}

		public string answer
		{
			get;
			set;
		}
	}
}
