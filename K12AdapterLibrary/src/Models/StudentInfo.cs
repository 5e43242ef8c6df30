/*
 * Student record whose macAddress byte array is derived from SN when no cached 6-byte value
 * exists.
 */
using System.Text;

namespace K12AdapterLibrary.Models
{
	public class StudentInfo
	{
		public string Name
		{
			get;
			set;
		}

		public int Kid
		{
			get;
			set;
		}

		public int ClassId
		{
			get;
			set;
		}

		/// <summary>
		/// Defaults to an empty string, while the other string properties start as null.
		/// </summary>
		public string ClassName
		{
			get;
			set;
		} = string.Empty;


		public bool IsLock
		{
			get;
			set;
		}

		public bool IsLogin
		{
			get;
			set;
		}

		public string SN
		{
			get;
			set;
		}

		public string SNumber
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
		/// The cached value is reused only when it is exactly 6 bytes. An SN of exactly 13
		/// characters yields 6 ASCII bytes from index 7 and stays cached. A longer SN yields more
		/// bytes and is rebuilt on every read, while a missing or shorter SN caches an empty array
		/// that is also rebuilt each time.
		/// </summary>
		public byte[] macAddress
		{
			get
			{
				if (_macAddress != null && _macAddress.Length == 6)
				{
					return _macAddress;
				}
				if (string.IsNullOrEmpty(SN) || SN.Length < 13)
				{
					_macAddress = new byte[0];
				}
				else
				{
					_macAddress = Encoding.ASCII.GetBytes(SN.Substring(7));
				}
				return _macAddress;
			}
			set
			{
				_macAddress = value;
			}
		}

		public StudentInfo()
		{
		}
	}
}
