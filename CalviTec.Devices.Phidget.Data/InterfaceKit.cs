/*
 * Models an interface-kit message as the header plus a subtype, a port and an integer value. Parse
 * reads these three extra words at indices 4 to 6, and ToArray writes them in that order for an In
 * message, so the two round-trip. Attach and Detach use the plain header.
 */
using System;
using System.Text.RegularExpressions;

namespace CalviTec.Devices.Phidget.Data
{
	/// <summary>
	/// Summary description for InterfaceKit.
	/// </summary>
	public class InterfaceKit: Base
	{
		// Port Max
		///<summary>
		///	Max number of ports.
		///	<para>NOTE: +1 for C++, ports 0-port_max.</para>
		///</summary>
		public const int PORT_MAX = 8;

		// Subtypes
		public class SubTypes
		{
			public const string Digital = "Digital";
			public const string Analog = "Analog";
			public const string Threshold = "Threshold";		
		}

		// Subtypes
		protected string subType = "";

		// Fields
		private int port;
		private int data;

		// Properties
		public string SubType{ get{return subType;} }
		public int Port{ get{return port;} }
		public int Data { get{return data;} }
		
		/// <summary>
		/// Partial, case-insensitive matching works as in Base.GetLongType: "analog" or "ana" gives
		/// Analog, and an unknown subtype is kept as given.
		/// </summary>
		private static string GetSubType( string type )
		{
			Regex regEx = new Regex(Regex.Escape(type), RegexOptions.IgnoreCase);

			if( regEx.Match( SubTypes.Digital ).Success )
			{
				type = SubTypes.Digital;
			}
			else
			if( regEx.Match( SubTypes.Analog ).Success )
			{
				type = SubTypes.Analog;
			}
			else
			if( regEx.Match( SubTypes.Threshold ).Success )
			{
				type = SubTypes.Threshold;
			}

			return type;
		}

		public InterfaceKit(int serialNumber, string state, string subType, int port, int data) : base(  Types.InterfaceKit, serialNumber, state  )
		{
			// Setup members from parameters
            this.subType = GetSubType(subType);
			this.port = port;
			this.data = data;
		}

		public InterfaceKit(int serialNumber, string state, int port, int data) : base(  Types.InterfaceKit, serialNumber, state  )
		{
            // This switch reads the raw state argument, not the normalized field, so only
            // exact-case "Out", "Set" or "In" chooses a subtype; any other value leaves it empty.
            switch (state)
            {
                case States.Out:
                    subType = SubTypes.Digital;
                    break;
                case States.Set:
                    subType = SubTypes.Threshold;
                    break;
                case States.In:
                    subType = SubTypes.Analog;
                    break;
            }
			this.port = port;
			this.data = data;
		}

		///<summary>
		///	API initialization
		///</summary>
		public InterfaceKit(int serialNumber, string state) : base(  Types.InterfaceKit, serialNumber, state  )
		{
		}

        // !!! Fail silently and return null if malformed message per API
		new public string[] ToArray()
		{
			string[] s = null;
			string[] headerArray = GetHeader();
			int length=0;

			switch( state )
			{
                case States.Attach:
                case States.Detach:
					s = base.ToArray();
                    break;

                case States.In:
					length = headerArray.Length;
					// This writes seven words, e.g. for serial 1234, port 3 and value 512:
					// Phidgets In InterfaceKit 1234 Analog 3 512. Out and Set states match no case
					// and return null.
					s = new string[length+3];
					headerArray.CopyTo(s, 0);
					s[length] = subType;
					s[length+1] = port.ToString();
					s[length+2] = data.ToString();
                    break;
			}
			return s;
		}

		// !!! Fail silently and return null if malformed message per API
		public static InterfaceKit Parse(string[] args)
		{
			// Missing words, or a non-integer serial, port or value, throw and are turned into
			// null by the catch. The header word and array length are not checked here.
			try
			{
				int serialNumber = ParseSerialNumber(args);
				string state = ParseState(args);
				string subType = args[4];	
				int port = int.Parse( args[5] );
				int data = int.Parse( args[6] );
	
				return new InterfaceKit(serialNumber, state, subType, port, data);
			}
			catch
			{
				return null;
			}
		}
	}
}
