namespace CalviTec.Devices.Phidget.Data
{
	/// <summary>
	/// Summary description for Servo.
	/// </summary>
	public class Servo: Base
	{
		// Port Max
		///<summary>
		///	Max number of ports.
		///	<para>NOTE: +1 for C++, ports 0-port_max.</para>
		///</summary>
		public const int PORT_MAX = 4;
	
		// Fields
		private int port;
		private int data;

		// Properties
		public int Port{ get{return port;} }
		public int Data { get{return data;} }

		public Servo(int serialNumber, string state, int port, int data)
			: base(Types.Servo, serialNumber, state)
		{
			// Setup members from parameters
			this.port = port;
			this.data = data;
		}

		public Servo(int serialNumber, string state) : base(  Types.Servo, serialNumber, state  )
		{
		}

		// Methods
		public override string ToString()
		{
			string s = "";

			switch( state )
			{
                case States.Attach:
                case States.Detach:
					s = base.ToString();
                    break;
			}
			return s;
		}

        // Fail silently and return null if malformed message per API
		public static Servo Parse(string[] args)
		{
			try
			{
				int serialNumber = ParseSerialNumber(args);
                string state = ParseState(args);
                int port = int.Parse( args[4] );
                int data = int.Parse( args[5] );
                return new Servo(serialNumber, state, port, data );
			}
			catch
			{
				return null;
			}
		}
	}
}
