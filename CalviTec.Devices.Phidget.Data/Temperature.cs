using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace CalviTec.Devices.Phidget.Data
{
	/// <summary>
	/// Summary description for TemperatureSensor.
	/// </summary>
	public class Temperature: Base
	{
		// SubTypes
		public class SubTypes
		{
			public const string Threshold = "Threshold";
			public const string Zero = "Zero";
		}
	
		// Fields
		private double data;
		/// <summary>
		/// Set only by the two-value constructor, which Parse uses for an In message; other
		/// parsed messages write the second value as zero.
		/// </summary>
		private double data2;

		// Properties
		private string subType = "";
		public double Data{ get{return data;} }
		public double Data2 { get{return data2;} }
		public string SubType{ get{return subType;} }

		public Temperature(int serialNumber, string state, double data, double data2) : base(  Types.Temperature, serialNumber, state  )
		{
			// Setup members from parameters
			this.data = data;
			this.data2 = data2;
		}

		public Temperature(int serialNumber, string state, string subType, double data) : base(  Types.Temperature, serialNumber, state  )
		{
			// Setup members from parameters
			this.subType = GetSubType( subType );
			this.data = data;
		}

		public Temperature(int serialNumber, string state) : base(  Types.Temperature, serialNumber, state  )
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
		public static Temperature Parse(string[] args)
		{
			try
			{
				int serialNumber = ParseSerialNumber(args);
                string state = ParseState(args);
                // An In message, as ToArray writes it, has the two values and no subtype.
                if (GetState(state) == States.In)
                {
                    return new Temperature(serialNumber, state, double.Parse(args[4], CultureInfo.InvariantCulture), double.Parse(args[5], CultureInfo.InvariantCulture));
                }
                // Other messages have a subtype and one value; the second value stays zero.
                string subType = args[4];
                double data = double.Parse( args[5], CultureInfo.InvariantCulture );
                return new Temperature(serialNumber, state, subType, data );
			}
			catch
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

                // An In message writes two values and no subtype, six words in all, which Parse
                // reads as such.
                case States.In:	// NOTE: Timestamps not specifically needed, not included
					length = headerArray.Length;
					s = new string[length+2];
					headerArray.CopyTo(s, 0);
					// Values always have two decimals and at least two integer digits; 21.456
					// becomes "21.46".
					s[length] = string.Format(CultureInfo.InvariantCulture, "{0:00.00}", data);
					s[length+1] = string.Format(CultureInfo.InvariantCulture, "{0:00.00}", data2);
                    break;
			}
			return s;
		}

	}
}
