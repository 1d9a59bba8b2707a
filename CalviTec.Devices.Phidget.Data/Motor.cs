using System;
using System.Text.RegularExpressions;

namespace CalviTec.Devices.Phidget.Data
{
	/// <summary>
    /// Summary description for Motor.
	/// </summary>
	public class Motor: Base
	{
		// Subtypes
		public class SubTypes
		{
			// 2.1.1 for all encoder->motorcontrol APIs
			public const string Velocity = "Velocity";
			// 2.1.2 for all ADAPTER_KIT->motorcontrol APIs
			public const string Accel = "Accel";
			// 2.1.3 for all motorcontrol APIs that are unique between digital IN and OUT
			public const string Digital = "Digital";
		}

		// Fields
		private int port;
		private int data;

		// Properties
		private string subType = "";
		public string SubType{ get{return subType;} }
		public int Port{ get{return port;} }
		public int Data { get{return data;} }

		/// <summary>
		/// The long type is fixed by the class, so word 2 of an incoming message is ignored here.
		/// </summary>
		public Motor(int serialNumber, string state, string subType, int port, int data) : base(  Types.Motor, serialNumber, state  )
		{
			// Setup members from parameters
			this.subType = GetSubType( subType );
			this.port = port;
			this.data = data;
		}

		public Motor(int serialNumber, string state) : base(  Types.Motor, serialNumber, state  )
		{
		}

		// Methods
		private string GetSubType( string type )
		{
			Regex regEx = new Regex(Regex.Escape(type), RegexOptions.IgnoreCase);

			if( regEx.Match( SubTypes.Velocity ).Success )
			{
				type = SubTypes.Velocity;
			}
			else
			if( regEx.Match( SubTypes.Accel ).Success )
			{
				type = SubTypes.Accel;
			}
			else
			if( regEx.Match( SubTypes.Digital ).Success )
			{
				type = SubTypes.Digital;
			}

			return type;
		}

		// !!! Fail silently and return null if malformed message per API
		new public string[] ToArray()
		{
			string[] s = null;
			string[] headerArray = GetHeader();
			int length = 0;

			switch( state )
			{
                case States.Attach:
                case States.Detach:
					s = base.ToArray();
                    break;

                // An In message adds subtype, port and data after the four header words, giving
                // seven words in all.
                case States.In:
					length = headerArray.Length;
					s = new string[length+3];
					headerArray.CopyTo(s, 0);
					s[length] = subType;
					s[length+1] = port.ToString();
					s[length+2] = data.ToString();
                    break;
			}
			return s;
		}

		// Class Methods
		// !!! Fail silently and return null if malformed message per API
		public static Motor Parse(string[] args)
		{
			try
			{
				int serialNumber = Base.ParseSerialNumber(args);
				string state = Base.ParseState(args);
				string subType = args[4];	
				int port = int.Parse(args[5]);
				int data = int.Parse(args[6]);
	
				return new Motor(serialNumber, state, subType, port, data);
			}
			catch
			{
				return null;
			}
		}
	}
}
