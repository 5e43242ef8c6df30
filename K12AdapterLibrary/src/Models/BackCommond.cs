/*
 * Remembers the last command sent to the device, whether it is marked for repeating, and what kind
 * of command it was. The question sender overwrites it after each successful send.
 */
namespace K12AdapterLibrary.Models
{
	public class BackCommond
	{
		public enum BackCommondType
		{
			None,
			Question,
			GatherAnswer
		}

		public byte[] Commond
		{
			get;
			set;
		}

		public bool IsRepeate
		{
			get;
			set;
		}

		public int Number
		{
			get;
			set;
		}

		public string WorkName
		{
			get;
			set;
		}

		public BackCommondType Type
		{
			get;
			set;
		}

		/// <summary>
		/// Uses an empty array rather than null, so readers get a zero-length command after a
		/// reset.
		/// </summary>
		public void Clear()
		{
			Commond = new byte[0];
			IsRepeate = false;
			Number = 0;
			WorkName = string.Empty;
			Type = BackCommondType.None;
		}
	}
}
