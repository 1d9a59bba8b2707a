/*
 * Models a text-LCD message in two shapes: Out carries a port and a line of text, and Set carries
 * a display-setting subtype and an integer. Parse picks the shape by state and fills the matching
 * constructor. The class writes no words of its own, so ToArray is Base's, which gives null for
 * Out and Set.
 */
using System;
using System.Text.RegularExpressions;

namespace CalviTec.Devices.Phidget.Data
{
	/// <summary>
	/// Summary description for TextLCD.
	/// </summary>
	public class TextLCD: Base
	{
		// Subtypes
		public class SubTypes
		{
			public const string Contrast = "Contrast";
			public const string Backlight = "Backlight";
			public const string Cursor = "Cursor";
			public const string CursorStill = "CursorStill";
			public const string CursorBlink = "CursorBlink";
		}
		
		// Fields
		private int port;
		private int data;
		private string line = "";

		// Properties
		private string subType = "";
		public string SubType{ get{return subType;} }
		public int Port{ get{return port;} }
		public int Data { get{return data;} }
		public string Line { get{return line;} }

		public TextLCD(int serialNumber, string state, int port, string line) : base(  Types.TextLCD, serialNumber, state  )
		{
			// Setup members from parameters
			this.port = port;
			this.line = line;
		}

		public TextLCD(int serialNumber, string state, string subType, int data) : base(  Types.TextLCD, serialNumber, state  )
		{
			// Setup members from parameters
			this.subType = GetSubType( subType );
			this.data = data;
		}

		// Methods
		private string GetSubType( string type )
		{
			// Order matters for partial matching: "cursor" stops at Cursor before reaching
			// CursorBlink, while "blink" reaches CursorBlink. Unknown input is kept as given.
			Regex regEx = new Regex(Regex.Escape(type), RegexOptions.IgnoreCase);

			if( regEx.Match( SubTypes.Backlight ).Success )
			{
				type = SubTypes.Backlight;
			}
			else
			if( regEx.Match( SubTypes.Contrast ).Success )
			{
				type = SubTypes.Contrast;
			}
			else
			if( regEx.Match( SubTypes.Cursor ).Success )
			{
				type = SubTypes.Cursor;
			}
			else
			if( regEx.Match( SubTypes.CursorBlink ).Success )
			{
				type = SubTypes.CursorBlink;
			}
			else
			if( regEx.Match( SubTypes.CursorStill ).Success )
			{
				type = SubTypes.CursorStill;
			}

			return type;
		}

		///<summary>
		///	Use to initialize from API message.
		///</summary>
		public TextLCD(int serialNumber, string state) : base(  Types.TextLCD, serialNumber, state  )
		{
		}

		/// <summary>
		/// Only Attach and Detach give a non-empty string, taken from base.ToString.
		/// </summary>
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

        // !!! Fail silently and return null if malformed message per API
		public static TextLCD Parse(string[] args)
		{
			TextLCD d = null;
			try
			{
				int serialNumber = ParseSerialNumber(args);
                string state = ParseState(args);
				// Only Out and Set, in any case, are read; any other state leaves the result null
				// without throwing.
				switch(GetState(state))
                {
					case States.Out:
                    {
		                int port = int.Parse( args[4] );
			            string line = "";
						// Every word from index 5 on is part of the text, joined with single
						// spaces. So port 2 with the words "Hello" and "World" gives "Hello
						// World".
						for( int i=5; i < args.Length; i++ )
						{
							line += args[i] + " ";
						}
						// Tabs inside words become spaces too.
						line = Regex.Replace( line, "\\t", " " );
						// This drops the trailing space added by the loop. With no text words the
						// line is empty, Remove throws and the catch returns null, so an Out
						// message needs at least one word of text.
						line = line.Remove(line.Length-1);
                        d = new TextLCD(serialNumber, state, port, line );
                        break;
                    }

					case States.Set:
                    {
						string subType = args[4];
						int data = int.Parse( args[5] );
                        d = new TextLCD(serialNumber, state, subType, data );
						break;
                    }
				}
			}
			catch
			{
				d = null;
			}
			
			return d;
		}

	}
}
