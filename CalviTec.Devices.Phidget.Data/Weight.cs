using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace CalviTec.Devices.Phidget.Data
{
	/// <summary>
    /// Summary description for Weight.
	/// </summary>
	public class Weight: Base
	{
		// SubTypes
		public class SubTypes
		{
			// 6.1 WEIGHT SENSOR->Weight attach
			public const string Threshold = "Threshold";
			// 6.2 WEIGHT SENSOR->Weight in
			public const string Zero = "Zero";
		}
	
		// Fields
		private double data;

		// Properties
		public double Data{ get{return data;} }
		private string subType = "";
		public string SubType{ get{return subType;} }

		/// <summary>
		/// Leaves the subtype empty; Parse uses it for an In message.
		/// </summary>
		public Weight(int serialNumber, string state, double data) : base(  Types.Weight, serialNumber, state  )
		{
			// Setup members from parameters
			this.data = data;
		}

		public Weight(int serialNumber, string state, string subType, double data) : base(  Types.Weight, serialNumber, state  )
		{
			// Setup members from parameters
			this.subType = GetSubType( subType );
			this.data = data;
		}

		public Weight(int serialNumber, string state) : base(  Types.Weight, serialNumber, state  )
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
		public static Weight Parse(string[] args)
		{
			try
            {
				int serialNumber = ParseSerialNumber(args);
                string state = ParseState(args);
                // An In message, as ToArray writes it, has the value and no subtype.
                if (GetState(state) == States.In)
                {
                    return new Weight(serialNumber, state, double.Parse(args[4], CultureInfo.InvariantCulture));
                }
                string subType = args[4];
                double data = double.Parse( args[5], CultureInfo.InvariantCulture );
                return new Weight(serialNumber, state, subType, data );
			}
			catch(Exception)
			{
				return null;
			}
		}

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

                // An In message writes only the value, not the subtype, five words in all, which
                // Parse reads as such.
                case States.In:
					length = headerArray.Length;
					s = new string[length+1];
					headerArray.CopyTo(s, 0);
					// One decimal and at least two integer digits, so 5.27 becomes "05.3".
					s[length] = string.Format(CultureInfo.InvariantCulture, "{0:00.0}", data);
                    break;
			}
			return s;
		}

	}
}
