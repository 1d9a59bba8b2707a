/*
 * Carries a DMX channel number and its byte value to event handlers; both are fixed at
 * construction.
 */
namespace CalviTec.Devices.DMX
{
	public class EventArgsChannel : System.EventArgs
	{
		public EventArgsChannel(int channel, byte value)
		{
			this.channel = channel;
			this.value = value;
		}

		private int channel;
		public int Channel
		{
			get {return channel;}
		}
		private byte value;
		public byte Value
		{
			get {return this.value;}
		}
	}
}
