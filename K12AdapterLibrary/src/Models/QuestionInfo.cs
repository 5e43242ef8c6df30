/*
 * Describes the current work kept in QuestionCache.CurrentQuestion: name, mode, course code,
 * course name and its questions. The list starts empty, never null.
 */
using System.Collections.Generic;

namespace K12AdapterLibrary.Models
{
	public class QuestionInfo
	{
		public string WorkName
		{
			get;
			set;
		}

		public List<Question> QuestionList
		{
			get;
			set;
		}

		public int Mode
		{
			get;
			set;
		}

		public int Course
		{
			get;
			set;
		}

		public string CourseName
		{
			get;
			set;
		}

		public QuestionInfo()
		{
			QuestionList = new List<Question>();
		}
	}
}
