/*
 * Models a Phidget device message as an array of words whose first four are the header word,
 * state, short device type and serial number. The constructor normalizes type and state by
 * partial, case-insensitive matching against the tables in Types.cs. GetHeader writes them back in
 * the order the static Parse helpers read them, and device classes add their own words after this
 * header.
 */
using System;
using System.Text.RegularExpressions;

namespace CalviTec.Devices.Phidget.Data
{
	/// <summary>
    /// Summary description for Base.
	/// </summary>
	public class Base
	{
		// Fields
		public const string HEADER = "Phidgets";
		public const int ARGS_LENGTH_MIN = 4;

		// Properties
		protected string type;
		protected string shortType;
		protected string state;
        protected int serialNumber;
		public string State{ get{return state;}}
		public string Type { get{return type;} }
		public int SerialNumber{ get{return serialNumber;} }

		public Base( string type, int serialNumber, string state )
		{
			// Setup members from parameters
			this.type = GetLongType( type );
			// This must run on the normalized long name: an input of "accel" becomes Types.Accel
			// above and then "Accel" here, which is the word written in headers.
			shortType = GetShortType( this.type );
			this.serialNumber = serialNumber;
			// Storing the canonical state lets the ToArray switches compare against the States
			// constants, so "attach" becomes "Attach".
			this.state = GetState( state );
		}

		// Methods

		private string GetLongType( string type )
		{
			// The input is the pattern and each constant is the subject, so a match means the
			// input occurs inside that short name, ignoring case. The first match in this order
			// wins, and an input matching none, such as a full long name, is returned unchanged.
			Regex regEx = new Regex(Regex.Escape(type), RegexOptions.IgnoreCase);

			if( regEx.Match( ShortTypes.Accel ).Success )
			{
				type = Types.Accel;
			}
			else
			if( regEx.Match( ShortTypes.Encoder ).Success )
			{
				type = Types.Encoder;
			}
			else
			if( regEx.Match( ShortTypes.InterfaceKit ).Success )
			{
				type = Types.InterfaceKit;
			}
			else
			if( regEx.Match( ShortTypes.Motor ).Success )
			{
				type = Types.Motor;
			}
			else
			if( regEx.Match( ShortTypes.PH ).Success )
			{
				type = Types.PH;
			}
			else
			if( regEx.Match( ShortTypes.RFID ).Success )
			{
				type = Types.RFID;
			}
			else
			if( regEx.Match( ShortTypes.Servo ).Success )
			{
				type = Types.Servo;
			}
			else
			if( regEx.Match( ShortTypes.Temperature ).Success )
			{
				type = Types.Temperature;
			}
			else
			if( regEx.Match( ShortTypes.TextLCD ).Success )
			{
				type = Types.TextLCD;
			}
			else
			if( regEx.Match( ShortTypes.Weight ).Success )
			{
				type = Types.Weight;
			}

			return type;
		}

		private string GetShortType( string type )
		{
			Regex regEx = new Regex(Regex.Escape(type), RegexOptions.IgnoreCase);

			if( regEx.Match( Types.Accel ).Success )
			{
				type = ShortTypes.Accel;
			}
			else
			if( regEx.Match( Types.Encoder ).Success )
			{
				type = ShortTypes.Encoder;
			}
			else
			if( regEx.Match( Types.InterfaceKit ).Success )
			{
				type = ShortTypes.InterfaceKit;
			}
			else
			if( regEx.Match( Types.Motor ).Success )
			{
				type = ShortTypes.Motor;
			}
			else
			if( regEx.Match( Types.PH ).Success )
			{
				type = ShortTypes.PH;
			}
			else
			if( regEx.Match( Types.RFID ).Success )
			{
				type = ShortTypes.RFID;
			}
			else
			if( regEx.Match( Types.Servo ).Success )
			{
				type = ShortTypes.Servo;
			}
			else
			if( regEx.Match( Types.Temperature ).Success )
			{
				type = ShortTypes.Temperature;
			}
			else
			if( regEx.Match( Types.TextLCD ).Success )
			{
				type = ShortTypes.TextLCD;
			}
			else
			if( regEx.Match( Types.Weight ).Success )
			{
				type = ShortTypes.Weight;
			}

			return type;
		}

		/// <summary>
		/// This uses the same matching as GetLongType: "OUT" gives States.Out, and an unknown state
		/// is kept as given.
		/// </summary>
		protected static string GetState( string state )
		{
			Regex regEx = new Regex(Regex.Escape(state), RegexOptions.IgnoreCase);

			if( regEx.Match( States.Attach ).Success )
			{
				state = States.Attach;
			}
			else
			if( regEx.Match( States.Detach ).Success )
			{
				state = States.Detach;
			}
			else
			if( regEx.Match( States.In ).Success )
			{
				state = States.In;
			}
			else
			if( regEx.Match( States.Out ).Success )
			{
				state = States.Out;
			}
			else
			if( regEx.Match( States.Set ).Success )
			{
				state = States.Set;
			}

			return state;
		}

		protected string[] GetHeader()
		{
			// Keep this in step with ParseState, ParseType and ParseSerialNumber, which read
			// indices 1, 2 and 3.
			return new string[] { HEADER, state, shortType, serialNumber.ToString() };
		}

		protected static string ParseState( string[] args )
		{
			return args[1];
		}
		protected static int ParseSerialNumber( string[] args )	{ return int.Parse( args[3] ); }
		protected static string ParseType( string[] args )	{ return args[2]; }

		// !!! Fail silently and return null if malformed message per API
		public string[] ToArray()
		{
			string[] s = null;

            // Other states return null. Subclasses hide this method with new rather than
            // overriding it, so a call through a Base reference runs this version.
            switch (state)
            {
                case States.Attach:
                case States.Detach:
					s = GetHeader();
                    break;
            }
			return s;
		}

		// !!! Fail silently and return null if malformed message per API
		public static Base Parse(string[] args)
		{
			Base d = null;
			string type = "";
			int serialNumber = 0;
			string state = "";

			// The header word is compared with exact case, unlike the state and type words.
			if( args.Length >= ARGS_LENGTH_MIN && args[0] == HEADER )
			{
				try
				{
					type = ParseType( args );
					serialNumber = ParseSerialNumber( args );
					state = ParseState( args );

					// A non-numeric serial number throws and leaves d null. The result is a plain
					// Base for any type word; no subclass is chosen.
					d = new Base( type, serialNumber, state );
				}
				catch( Exception )
				{
				}
			}
			return d;
		}

	}
}
