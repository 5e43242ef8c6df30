/*
 * Tracks one student's adapter: identity fields, heartbeat-based status and collected answers.
 * Both constructors create empty answer collections, set IsBind and stamp HeartTime with the
 * current time, so a new session reads as online. IsOnline and IsClosed are recomputed from
 * HeartTime on every read, and macAddress is derived from sn on first use.
 */
using K12AdapterLibrary.Models;
using System;
using System.Collections.Generic;
using System.Text;

namespace K12AdapterLibrary.AnswerAdapter
{
	public class K12AnwerAdapterSession
	{
		public string name
		{
			get;
			set;
		}

		public int kid
		{
			get;
			set;
		}

		public int classId
		{
			get;
			set;
		}

		public string className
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

		public string sn
		{
			get;
			set;
		}

		private byte[] _macAddress
		{
			get;
			set;
		}

		/// <summary>
		/// If sn is null or shorter than 13 characters, an empty array is cached; otherwise the
		/// cache holds the ASCII bytes from index 7 on, so a 13-character sn gives 6 bytes. Once
		/// set, the value is reused even if sn changes later.
		/// </summary>
		public byte[] macAddress
		{
			get
			{
				if (_macAddress != null)
				{
					return _macAddress;
				}
				if (string.IsNullOrEmpty(sn) || sn.Length < 13)
				{
					_macAddress = new byte[0];
				}
				else
				{
					_macAddress = Encoding.ASCII.GetBytes(sn.Substring(7));
				}
				return _macAddress;
			}
			set
			{
				_macAddress = value;
			}
		}

		public bool IsBind
		{
			get;
			set;
		}

		public DateTime? SignTime
		{
			get;
			set;
		}

		public DateTime? HeartTime
		{
			get;
			set;
		}

		/// <summary>
		/// True while the last heartbeat is at most 36 seconds old.
		/// </summary>
		public bool IsOnline
		{
			get
			{
				if (HeartTime.HasValue && (HeartTime.Value.AddSeconds(36.0) - DateTime.Now).TotalSeconds >= 0.0)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// True when there is no heartbeat or it is older than 1200 seconds. Between 36 and 1200
		/// seconds, a session is neither online nor closed.
		/// </summary>
		public bool IsClosed
		{
			get
			{
				if (HeartTime.HasValue && (HeartTime.Value.AddSeconds(1200.0) - DateTime.Now).TotalSeconds >= 0.0)
				{
					return false;
				}
				return true;
			}
		}

		public List<string> NameAry
		{
			get;
			set;
		}

		public List<string> AnswerList
		{
			get;
			set;
		}

		public Dictionary<int, string[]> MapAnswer
		{
			get;
			set;
		}

		public bool IsAnswer
		{
			get;
			set;
		}

		public bool IsAway
		{
			get;
			set;
		}

		public object _answerLock = new object();

		public K12AnwerAdapterSession(string name, string sNumber, string sn, int kid, int classId, string className)
		{
			AnswerList = new List<string>();
			NameAry = new List<string>();
			MapAnswer = new Dictionary<int, string[]>();
			IsBind = true;
			this.name = name;
			this.sNumber = sNumber;
			this.sn = sn;
			this.kid = kid;
			this.classId = classId;
			this.className = className;
			HeartTime = DateTime.Now;
		}

		public K12AnwerAdapterSession(StudentInfo info)
		{
			AnswerList = new List<string>();
			NameAry = new List<string>();
			MapAnswer = new Dictionary<int, string[]>();
			IsBind = true;
			name = info.Name;
			sNumber = info.SNumber;
			sn = info.SN;
			kid = info.Kid;
			classId = info.ClassId;
			className = info.ClassName;
			HeartTime = DateTime.Now;
		}
	}
}
