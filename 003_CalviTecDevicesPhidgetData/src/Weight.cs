using System;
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
		/// Leaves the subtype empty; Parse uses the subtype overload.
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
                string subType = args[4];
                double data = double.Parse( args[5] );
                Weight d = new Weight(serialNumber, state, subType, data );
				return d;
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

                // An In message writes only the value, not the subtype, so it has five words while
                // Parse reads six.
                case States.In:
					length = headerArray.Length;
					s = new string[length+1];
					headerArray.CopyTo(s, 0);
					// One decimal and at least two integer digits, so 5.27 becomes "05.3".
					s[length] = string.Format("{0:00.0}", data);
                    break;
			}
			return s;
		}

	}
}
