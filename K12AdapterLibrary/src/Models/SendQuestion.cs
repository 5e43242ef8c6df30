/*
 * Request passed to K12AdapterQuestionSender.Send. The cmd field chooses the operation, and a mark
 * above zero makes the answer-collection commands return without sending.
 */
namespace K12AdapterLibrary.Models
{
	public class SendQuestion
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

		public int course
		{
			get;
			set;
		}

		public int mark
		{
			get;
			set;
		}

		public int cType
		{
			get;
			set;
		}

		public int showTip
		{
			get;
			set;
		}

		public Question[] questions
		{
			get;
			set;
		}

		public bool IsSubjectiveScore
		{
			get;
			set;
		}
	}
}
