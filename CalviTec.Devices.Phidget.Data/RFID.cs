using System;

namespace CalviTec.Devices.Phidget.Data
{
	/// <summary>
    /// Summary description for RFID.
	/// </summary>
	public class RFID: Base
	{
		// Fields
		private int port;
		private int data;

		// Properties
		private string tag = "";
		public string Tag{ get{return tag;} }
		public int Port{ get{return port;} }
		public int Data { get{return data;} }

		/// <summary>
		/// Only this constructor sets the tag, and the tag is the only field written for an In
		/// message.
		/// </summary>
		public RFID(int serialNumber, string state, string tag) : base(  Types.RFID, serialNumber, state  )
		{
			// Setup members from parameters
			this.tag = tag;
		}

		public RFID(int serialNumber, string state, int port, int data) : base(  Types.RFID, serialNumber, state  )
		{
			// Setup members from parameters
			this.port = port;
			this.data = data;
		}

		public RFID(int serialNumber, string state) : base(  Types.RFID, serialNumber, state  )
		{
		}

		// Methods
		// Fail silently and return null if malformed message per API
		public static RFID Parse(string[] args)
		{
			try
            {
				int serialNumber = ParseSerialNumber(args);
                string state = ParseState(args);
                // An In message carries the tag at word 4, as ToArray writes it.
                if (GetState(state) == States.In)
                {
                    return new RFID(serialNumber, state, args[4]);
                }
                int port = int.Parse( args[4] );
                int data = int.Parse( args[5] );
                return new RFID(serialNumber, state, port, data );
			}
			catch(Exception)
			{
				return null;
			}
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

                // An In message is the header plus one tag word, five words in all.
                case States.In:
					length = headerArray.Length;
					s = new string[length + 1];
					headerArray.CopyTo(s, 0);
					s[length] = tag;
                    break;
			}
			return s;
		}

	}
}
