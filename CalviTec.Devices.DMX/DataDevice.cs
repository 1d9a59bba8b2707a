/*
 * Converts a DMX device message between an object and a five-string array. The state decides what
 * the two numbers mean. For attach and detach they are a base channel and a maximum channel; for
 * in and out they are a channel number and a byte value. ToArray writes header, state, type and
 * the two numbers in that order, and Parse reads them back by ArgsFormat positions.
 */
namespace CalviTec.Devices.DMX
{
	public class DataDevice : DataBase
	{
		public const string HeaderDMX = "DMX";

		/// <summary>
		/// Which fields data1 and data2 fill depends on the state. For any other state, neither
		/// pair is set and all four keep their zero defaults.
		/// </summary>
		public DataDevice(string state, string deviceName, int data1, int data2) : base(HeaderDMX)
		{
			State = state;
			Type = deviceName;

			switch(State)
			{
				case State_Attach:
				case State_Dettach:
					channelBase = data1;
					channelMax = data2;
					break;

				case State_In:
				case State_Out:
					this.channelNum = data1;
					// The cast keeps only the low eight bits in an unchecked context, so 300
					// becomes 44.
					this.value = (byte) data2;
					break;
			}
		}

		public const string TYPE_DIRECT = "Direct";

		private int channelBase = 0;

		public int ChannelBase
		{
			get {return channelBase;}
		}

		private int channelMax = 0;

		public int ChannelMax
		{
			get {return channelMax;}
		}

		private int channelNum = 0;
		public int ChannelNum
		{
			get {return channelNum;}
			set {channelNum = value;}
		}


		private byte value = 0;
		public byte Value
		{
			get {return this.value;}
			set {this.value = value;}
		}


		/// <summary>
		/// Returns null when State is none of the four recognised values.
		/// </summary>
		public override string[] ToArray()
		{
			string[] list = null;

			switch(State)
			{
				case State_Attach:
				case State_Dettach:
					list = new string[5];
					list[0] = Header;
					list[1] = base.State;
					list[2] = base.Type;
					list[3] = this.ChannelBase.ToString();
					list[4] = this.ChannelMax.ToString();
					break;

				case State_In:
				case State_Out:
					list = new string[5];
					list[0] = Header;
					list[1] = base.State;
					list[2] = base.Type;
					list[3] = this.ChannelNum.ToString();
					list[4] = this.Value.ToString();
					break;
			}

			return list;
		}

		public static DataDevice Parse(string[] args)
		{
			try
			{
				DataDevice data = null;

				// A header other than DataBase.Header gives null before any other field is read.
				if(args[(int) ArgsFormat.Header] != DataBase.Header) return null;

				string state = args[(int) ArgsFormat.State];
				string type = args[(int) ArgsFormat.Type];

				switch(state)
				{
					case State_Attach:
						case State_Dettach:
						int channelBase = int.Parse(args[(int) ArgsFormat.Data1]);
						int channelMax = int.Parse(args[(int) ArgsFormat.Data2]);

						data = new DataDevice(state, type, channelBase, channelMax);
						break;

					case State_In:
					case State_Out:
						int channelNum = int.Parse(args[(int) ArgsFormat.Data1]);
						// byte.Parse throws for values outside 0 to 255, such as 256, so those
						// inputs end in the catch.
						byte value = byte.Parse(args[(int) ArgsFormat.Data2]);

						data = new DataDevice(state, type, channelNum, value);
						break;
				}

				// Stays null when the state is unrecognised.
				return data;
			}
			catch(System.Exception)
			{
				// Any failure, such as too few elements or a non-numeric field, becomes null, so
				// callers only need a null check.
				return null;
			}
		}
			
	}
}
