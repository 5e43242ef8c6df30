/*
 * Turns a SendQuestion request into a device command. Send dispatches on cmd, and the chosen
 * method usually resets or reads QuestionCache.CurrentQuestion, builds bytes with BulidCommond and
 * passes them to K12DeviceManager.Instance.Send. An empty string back from the device layer means
 * success, and the command is then stored in the shared BackCommond with IsRepeate set. Outcomes
 * of question distribution are published on EventBusManager as DistrubteQuestionResultEventData.
 * Multi-question sends first pack the questions into 3-byte range entries with CheckQuestionGroup,
 * and course codes pass through getCourse before getCourseName labels them.
 */
using K12AdapterLibrary.DataCache;
using K12AdapterLibrary.EventBus;
using K12AdapterLibrary.Models;
using K12AdapterLibrary.Models.EventModel;
using K12AnswerAdapter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace K12AdapterLibrary.AnswerAdapter
{
	public class K12AdapterQuestionSender
	{
		/// <summary>
		/// Rolling question number for single-question sends, advanced by GetQNumber(0); once used
		/// it stays within 1 to 255.
		/// </summary>
		private int _cNumber;

		/// <summary>
		/// Counterpart counter for any other GetQNumber flag, with the same 1 to 255 wrap.
		/// </summary>
		private int _pNumber;

		private int pCount;

		/// <summary>
		/// Shared with K12DeviceManager, so every successful send here overwrites whatever command
		/// was stored before.
		/// </summary>
		private BackCommond _backCommond => K12DeviceManager._backCommond;

		/// <summary>
		/// An unknown cmd returns an empty string; any exception returns its message. Callers treat
		/// an empty string as success.
		/// </summary>
		public string Send(SendQuestion model)
		{
			ClearQueueBackData();
			try
			{
				// Codes 0 and 1 both go to Send_EXDL and become its mode. Code 6 uses the overload
				// without a model. Any other code falls out of the switch and returns an empty
				// string.
				switch (model.cmd)
				{
				case 0:
					return Send_EXDL(model, 0);
				case 1:
					return Send_EXDL(model, 1);
				case 2:
					return Send_WKDL(model);
				case 3:
					return Send_GDDL(model);
				case 4:
					return Send_CLWK(model);
				case 5:
					return Send_RCGD(model);
				case 6:
					return Send_RCGD();
				}
			}
			catch (Exception ex)
			{
				// A thrown exception, such as an OverflowException from a byte conversion, is both
				// published as a failure and returned.
				SendError(model.cmd, ex.Message);
				return ex.Message;
			}
			return string.Empty;
		}

        /// <summary>
        /// Sends only the first question of the request, with a new question number each time.
        /// </summary>
        private string Send_EXDL(SendQuestion model, int mode)
		{
			// The cache is reset before validation, so even a request with no questions leaves an
			// empty CurrentQuestion.
			ClearQuestionData();
			pCount = 0;
			string result = string.Empty;
			if (model.questions == null || model.questions.Count() == 0)
			{
				// Returns without publishing any event.
				return "没有题目";
			}
			Question question = model.questions[0];
			question.nType = question.type;
			int course = getCourse(model.course);
			QuestionCache.CurrentQuestion.WorkName = model.name;
			QuestionCache.CurrentQuestion.Mode = mode;
			QuestionCache.CurrentQuestion.Course = course;
			QuestionCache.CurrentQuestion.CourseName = getCourseName(course);
			QuestionCache.CurrentQuestion.QuestionList.Add(question);
			// Six characters: month, day and hour, two digits each.
			string type = DateTime.Now.ToString("MMddHH");
			BulidCmdStatus status;
			int qNumber = GetQNumber(0);
			// A type above 255 or below 0 throws here and is handled in Send.
			byte questionType = Convert.ToByte(question.type);
			byte[] command = BulidCommond.Bulid_CMD_EXDL(out status, ConstantManager.Baddress, questionType, qNumber, type);
			result = K12DeviceManager.Instance.Send(status, command, true);
			if (string.IsNullOrEmpty(result))
			{
				_backCommond.Clear();
				_backCommond.Commond = command;
				_backCommond.IsRepeate = true;
				// Only the single-question path records a question number in BackCommond.
				_backCommond.Number = question.snum;
				_backCommond.WorkName = model.name;
				_backCommond.Type = BackCommond.BackCommondType.Question;
				SendSuccess(model.cmd);
			}
			else
			{
				SendError(model.cmd, result);
			}
			return result;
		}

		/// <summary>
		/// Sends the whole question list as one work with Mode 0. Send_GDDL follows the same flow
		/// with Mode 1 and its own builder.
		/// </summary>
		private string Send_WKDL(SendQuestion model)
		{
			ClearQuestionData();
			string result = string.Empty;
			int? count = model.questions?.Count();
			if (!count.HasValue || count == 0)
			{
				return "没有题目";
			}
			// Each run takes three bytes, so more than 30 bytes, meaning eleven or more runs, is
			// rejected.
			List<byte> entries = CheckQuestionGroup(model.questions);
			if (entries.Count > 30 || entries.Count == 0)
			{
				SendError(model.cmd, "下发题目格式不正确");
				return "下发题目格式不正确";
			}
			// Stored student answers are dropped only after the list passes the check.
			StudentAnswerCache.DeleteAnswerFile();
			int course = getCourse(model.course);
			QuestionCache.CurrentQuestion.WorkName = model.name;
			QuestionCache.CurrentQuestion.Mode = 0;
			QuestionCache.CurrentQuestion.Course = course;
			QuestionCache.CurrentQuestion.CourseName = getCourseName(course);
			// The cached list holds the same objects that CheckQuestionGroup just changed, so
			// types above 3 are stored as 3.
			QuestionCache.CurrentQuestion.QuestionList.AddRange(model.questions);
			BulidCmdStatus status;
			// The count passed is the number of questions, not the number of entries.
			byte[] command = BulidCommond.Bulid_CMD_WKDL_NEW_NEW(out status, ConstantManager.Baddress, course, model.name, count.Value, entries.ToArray());
			result = K12DeviceManager.Instance.Send(status, command, true);
			if (string.IsNullOrEmpty(result))
			{
				_backCommond.Clear();
				_backCommond.Commond = command;
				_backCommond.IsRepeate = true;
				_backCommond.WorkName = model.name;
				_backCommond.Type = BackCommond.BackCommondType.Question;
				SendSuccess(model.cmd);
			}
			else
			{
				// The published message is the fixed format text, while the method returns the
				// device layer's own result.
				SendError(model.cmd, "下发题目格式不正确");
			}
			return result;
		}

		private string Send_GDDL(SendQuestion model)
		{
			ClearQuestionData();
			string result = string.Empty;
			int? count = model.questions?.Count();
			if (!count.HasValue || count == 0)
			{
				return "没有题目";
			}
			List<byte> entries = CheckQuestionGroup(model.questions);
			if (entries.Count > 30 || entries.Count == 0)
			{
				SendError(model.cmd, "下发题目格式不正确");
				return "下发题目格式不正确";
			}
			StudentAnswerCache.DeleteAnswerFile();
			int course = getCourse(model.course);
			QuestionCache.CurrentQuestion.WorkName = model.name;
			QuestionCache.CurrentQuestion.Mode = 1;
			QuestionCache.CurrentQuestion.Course = course;
			QuestionCache.CurrentQuestion.CourseName = getCourseName(course);
			QuestionCache.CurrentQuestion.QuestionList.AddRange(model.questions);
			BulidCmdStatus status;
			byte[] command = BulidCommond.Bulid_CMD_GDDL_NEW_NEW(out status, ConstantManager.Baddress, course, model.name, count.Value, entries.ToArray());
			result = K12DeviceManager.Instance.Send(status, command, true);
			if (string.IsNullOrEmpty(result))
			{
				_backCommond.Clear();
				_backCommond.Commond = command;
				_backCommond.IsRepeate = true;
				_backCommond.WorkName = model.name;
				_backCommond.Type = BackCommond.BackCommondType.Question;
				SendSuccess(model.cmd);
			}
			else
			{
				SendError(model.cmd, "下发题目格式不正确");
			}
			return result;
		}

		private string Send_CLWK(SendQuestion model)
		{
			// A positive mark returns success without sending or publishing anything.
			if (model.mark > 0)
			{
				return "";
			}
			int course = getCourse(model.course);
			// Falls back to the last three characters of the request name. A non-null cached
			// question overrides this with its WorkName.
			string workName = GetAnswerAdapterSequence(model.name);
			if (QuestionCache.CurrentQuestion != null)
			{
				workName = QuestionCache.CurrentQuestion.WorkName;
			}
			pCount = 0;
			BulidCmdStatus status;
			byte[] command = BulidCommond.Bulid_CMD_CLWK_NEW(out status, ConstantManager.Baddress, course, workName);
			string result = K12DeviceManager.Instance.Send(status, command, true);
			if (string.IsNullOrEmpty(result))
			{
				_backCommond.Clear();
				_backCommond.Commond = command;
				_backCommond.IsRepeate = true;
				_backCommond.WorkName = workName;
				// Unlike the question sends, success here publishes no event.
				_backCommond.Type = BackCommond.BackCommondType.GatherAnswer;
			}
			else
			{
				SendError(model.cmd, result);
			}
			return result;
		}

		/// <summary>
		/// Same flow as Send_CLWK, using the RCGD builder.
		/// </summary>
		private string Send_RCGD(SendQuestion model)
		{
			if (model.mark > 0)
			{
				return "";
			}
			pCount = 0;
			int course = getCourse(model.course);
			string workName = GetAnswerAdapterSequence(model.name);
			if (QuestionCache.CurrentQuestion != null)
			{
				workName = QuestionCache.CurrentQuestion.WorkName;
			}
			BulidCmdStatus status;
			byte[] command = BulidCommond.Bulid_CMD_RCGD_NEW(out status, ConstantManager.Baddress, course, workName);
			string result = K12DeviceManager.Instance.Send(status, command, true);
			if (string.IsNullOrEmpty(result))
			{
				_backCommond.Clear();
				_backCommond.Commond = command;
				_backCommond.IsRepeate = true;
				_backCommond.WorkName = workName;
				_backCommond.Type = BackCommond.BackCommondType.GatherAnswer;
			}
			else
			{
				SendError(model.cmd, result);
			}
			return result;
		}

		/// <summary>
		/// Sends the HOME command. After Clear, BackCommond keeps type None, and no event is
		/// published either way.
		/// </summary>
		private string Send_RCGD()
		{
			BulidCmdStatus status;
			byte[] command = BulidCommond.Bulid_CMD_HOME(out status, ConstantManager.Baddress);
			string result = K12DeviceManager.Instance.Send(status, command, true);
			if (string.IsNullOrEmpty(result))
			{
				_backCommond.Clear();
				_backCommond.Commond = command;
				_backCommond.IsRepeate = true;
			}
			return result;
		}

		private void ClearQueueBackData()
		{
		}

		/// <summary>
		/// Gives CurrentQuestion a fresh empty QuestionInfo and clears per-session answer status,
		/// so a new work starts without earlier questions or answers.
		/// </summary>
		private void ClearQuestionData()
		{
			QuestionCache.CurrentQuestion = new QuestionInfo();
            K12AnwerAdapterSessionFactory.ClearSessionAnswerStatus();
        }

		/// <summary>
		/// Pre-increments, so the first value is 1; after 255 the counter goes back to 1, never to
		/// 0.
		/// </summary>
		private int GetQNumber(int flag)
		{
			if (flag == 0)
			{
				_cNumber++;
				if (_cNumber > 255)
				{
					_cNumber = 1;
				}
				return _cNumber;
			}
			_pNumber++;
			if (_pNumber > 255)
			{
				_pNumber = 1;
			}
			return _pNumber;
		}

		/// <summary>
		/// Within each bnum group, in input order, merges questions of the same type with
		/// consecutive snum into one entry. The first byte holds the type in its top 2 bits and
		/// bnum in its low 6; the next two bytes are the first and last snum. Example for bnum 1
		/// with (type 0, snum 1), (0, 2), (1, 3): snum 1 and 2 merge, the type change at 3 emits
		/// 0x01, 1, 2, and the last question emits 0x41, 3, 3. A bnum above 63 or an snum above 255
		/// makes the byte conversion throw.
		/// </summary>
		private List<byte> CheckQuestionGroup(Question[] questions)
		{
			List<byte> entries = new List<byte>();
			int runType = 0;
			int groupNumber = 0;
			int firstNumber = 0;
			int lastNumber = 0;
			var groups = questions.GroupBy((Question p) => p.bnum);
            foreach (var group in groups)
			{
				List<Question> questionGroup = group.ToList();
				for (int i = 0; i < questionGroup.Count(); i++)
				{
					Question question = questionGroup[i];
					// Changes the caller's Question object, so the clamped type persists after
					// this call.
					if (question.type > 3)
					{
						question.type = 3;
					}
					groupNumber = question.bnum;
					if (i == 0)
					{
						firstNumber = question.snum;
						lastNumber = question.snum;
						runType = question.type;
					}
					else if (question.type == runType && question.snum == lastNumber + 1)
					{
						lastNumber++;
					}
					// A gap (such as 1 then 3) or a type change closes the previous run and starts
					// a new one. A repeated snum with the same type leaves lastNumber unchanged
					// and is absorbed into the run.
					if (question.type != runType || question.snum != lastNumber)
					{
						byte[] entry = new byte[3];
						string typeBits = Convert.ToString(runType, 2).PadLeft(2, '0');
						string groupBits = Convert.ToString(groupNumber, 2).PadLeft(6, '0');
						entry[0] = Convert.ToByte(typeBits + groupBits, 2);
						entry[1] = Convert.ToByte(firstNumber);
						entry[2] = Convert.ToByte(lastNumber);
						entries.AddRange(entry);
						firstNumber = question.snum;
						lastNumber = question.snum;
						runType = question.type;
					}
					// The closing entry uses question.type, which equals runType here because a
					// change at this index has just restarted the run.
					if (i == questionGroup.Count() - 1)
					{
						byte[] entry = new byte[3];
						string typeBits = Convert.ToString(question.type, 2).PadLeft(2, '0');
						string groupBits = Convert.ToString(groupNumber, 2).PadLeft(6, '0');
						entry[0] = Convert.ToByte(typeBits + groupBits, 2);
						entry[1] = Convert.ToByte(firstNumber);
						entry[2] = Convert.ToByte(lastNumber);
						entries.AddRange(entry);
					}
				}
			}
			return entries;
		}

		/// <summary>
		/// Emits one entry per bnum group. The type is chosen by priority 1, then 0, then 3,
		/// otherwise the first question's type, and is written into each question's nType. The
		/// range assumes consecutive numbers: a group of four starting at snum 5 gives 5 to 8.
		/// </summary>
		private List<byte> GroupQuestion(Question[] questions)
		{
			List<byte> entries = new List<byte>();
			var groups = questions.GroupBy((Question p) => p.bnum);
			foreach (IGrouping<int, Question> group in groups)
			{
				Question question = group.First();
				int bnum = question.bnum;
				int type = question.type;
				if (group.Count((Question p) => p.type == 1) > 0)
				{
					type = 1;
				}
				else if (group.Count((Question p) => p.type == 0) > 0)
				{
					type = 0;
				}
				else if (group.Count((Question p) => p.type == 3) > 0)
				{
					type = 3;
				}
				for (int i = 0; i < group.Count(); i++)
				{
					group.ElementAt(i).nType = type;
				}
				int firstNumber = question.snum;
				int lastNumber = question.snum + group.Count() - 1;
				byte[] entry = new byte[3];
				string typeBits = Convert.ToString(type, 2).PadLeft(2, '0');
				string groupBits = Convert.ToString(bnum, 2).PadLeft(6, '0');
				entry[0] = Convert.ToByte(typeBits + groupBits, 2);
				entry[1] = Convert.ToByte(firstNumber);
				entry[2] = Convert.ToByte(lastNumber);
				entries.AddRange(entry);
			}
			return entries;
		}

		/// <summary>
		/// Example: "Work123" gives "123". Null, blank, or names of three characters or fewer come
		/// back unchanged.
		/// </summary>
		private string GetAnswerAdapterSequence(string name)
		{
			if (string.IsNullOrWhiteSpace(name) || name.Length <= 3)
			{
				return name;
			}
			return name.Substring(name.Length - 3, 3);
		}

		/// <summary>
		/// Remaps incoming course codes: 1 and 2 swap, 7 becomes 8, 8 becomes 9, 9 becomes 7, 10
		/// and above become 11, and other codes are unchanged. Example: 9 maps to 7, which
		/// getCourseName labels with its case 7 string.
		/// </summary>
		protected virtual int getCourse(int course)
		{
			int result = course;
			switch (course)
			{
			case 1:
				result = 2;
				break;
			case 2:
				result = 1;
				break;
			case 9:
				result = 7;
				break;
			case 7:
				result = 8;
				break;
			case 8:
				return 9;
			default:
                if (course >= 10)
                {
                    return 11;
                }
                break;
			}
			return result;
		}

		/// <summary>
		/// Codes outside 1 to 10, including the 11 that getCourse produces, get the default label.
		/// </summary>
		protected virtual string getCourseName(int course)
		{
			switch (course)
			{
			case 1:
				return "数学";
			case 2:
				return "语文";
			case 3:
				return "英语";
			case 4:
				return "物理";
			case 5:
				return "化学";
			case 6:
				return "生物";
			case 7:
				return "地理";
			case 8:
				return "政治";
			case 9:
				return "历史";
			case 10:
				return "技术";
			default:
                return "其他";
			}
		}

		private void SendSuccess(int cmd)
		{
			DistrubteQuestionResultEventData eventData = new DistrubteQuestionResultEventData(cmd);
			EventBusManager.Instance.Publish(eventData, null);
		}

		/// <summary>
		/// Public, so code outside the send methods can also publish a failure for a cmd.
		/// </summary>
		public void SendError(int cmd, string msg)
		{
			DistrubteQuestionResultEventData eventData = new DistrubteQuestionResultEventData(cmd, msg);
			EventBusManager.Instance.Publish(eventData, null);
		}
	}
}
