using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace CalviTec.Devices.Phidget.Data
{
	/// <summary>
    /// Summary description for Accel.
	/// </summary>
	public class Accel: Base
	{
		// Subtypes
		public class SubTypes
		{
			// 3.1.1 ACCELEROMETER->Accelerometer attach
			public const string Threshold = "Threshold";
			// 3.1.2 ACCELEROMETER->Accelerometer in 
			public const string Zero = "Zero";
		}
	
		// Fields
		private int port;
		private double data;

		// Properties
		private string subType = "";
		public int Port{ get{return port;} }
		public double Data { get{return data;} }
		public string SubType{ get{return subType;} }

		/// <summary>
		/// Leaves the subtype empty; Parse uses it for an In message.
		/// </summary>
		public Accel(int serialNumber, string state, int port, double data) : base(  Types.Accel, serialNumber, state  )
		{
			// Setup members from parameters
			this.port = port;
			this.data = data;
		}

		public Accel(int serialNumber, string state, string subType, int port, double data) : base(  Types.Accel, serialNumber, state  )
		{
			// Setup members from parameters
			this.subType = GetSubType( subType );
			this.port = port;
			this.data = data;
		}

		public Accel(int serialNumber, string state) : base(  Types.Accel, serialNumber, state  )
		{
		}

		// Methods
		private string GetSubType( string type )
		{
			Regex regEx = new Regex(Regex.Escape(type), RegexOptions.IgnoreCase);

			if( regEx.Match( SubTypes.Threshold ).Success )
			{
				type = SubTypes.Threshold;
			}
			else
			if( regEx.Match( SubTypes.Zero ).Success )
			{
				type = SubTypes.Zero;
			}

			return type;
		}

		// Fail silently and return null if malformed message per API
		public static Accel Parse(string[] args)
		{
			try
			{
				int serialNumber = ParseSerialNumber(args);
                string state = ParseState(args);
                // An In message, as ToArray writes it, has no subtype: the axis and the value.
                if (GetState(state) == States.In)
                {
                    return new Accel(serialNumber, state, int.Parse(args[4]), double.Parse(args[5], CultureInfo.InvariantCulture));
                }
				string subType = args[4];
                int port = int.Parse( args[5] );
                // The decimal point is always a dot, whatever the machine's culture.
                double data = double.Parse( args[6], CultureInfo.InvariantCulture );
                return new Accel(serialNumber, state, subType, port, data );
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
			int length=0;

			switch( state )
			{
                case States.Attach:
                case States.Detach:
					s = base.ToArray();
                    break;

                // An In message writes port and value but not the subtype, six words in all, which
                // Parse reads as such.
                case States.In:	// NOTE: Timestamps not specifically needed, not included
					length = headerArray.Length;
					s = new string[length+2];
					headerArray.CopyTo(s, 0);
					s[length] = port.ToString();
					// Two integer digits and two decimals are always written, with a dot, so 3.14159
					// becomes "03.14"; larger values keep all their integer digits.
					s[length+1] = string.Format(CultureInfo.InvariantCulture, "{0:00.00}", data );
                    break;
			}
			return s;
		}

	}
}
