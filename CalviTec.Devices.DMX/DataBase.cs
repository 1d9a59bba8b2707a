namespace CalviTec.Devices.DMX
{
	/// <summary>
	/// Word positions of a DMX message.
	/// </summary>
	public enum ArgsFormat
	{
		Header = 0,
		State = 1,
		Type = 2,
		Data1 = 3,
		Data2 = 4
	}

	/// <summary>
	/// Header, state and type of a DMX message.
	/// </summary>
	public class DataBase
	{
		public const string State_Attach = "Attach";
		public const string State_Dettach = "Dettach";
		public const string State_In = "In";
		public const string State_Out = "Out";

		/// <summary>
		/// Word 0 of every message this library writes and takes.
		/// </summary>
		public static string Header = "DMX";

		public DataBase(string header)
		{
			Header = header;
		}

		private string state = "";
		public string State
		{
			get {return state;}
			set {state = value;}
		}

		private string type = "";
		public string Type
		{
			get {return type;}
			set {type = value;}
		}

		public virtual string[] ToArray()
		{
			return null;
		}
	}
}
