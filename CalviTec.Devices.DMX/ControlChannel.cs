/*
 * A single DMX channel fader. A vertical track bar and a numeric box, both limited to 0–255,
 * mirror each other, and every change of the numeric value is passed to the owning ControlDevice
 * as a zero-based channel index.
 */
using System;
using System.Windows.Forms;

namespace CalviTec.Devices.DMX
{
	public partial class ControlChannel : ControlBase
	{
		public ControlChannel()
		{
			InitializeComponent();
		}

		public ControlChannel(MessageControl messageControl, ControlDevice device, int channel, byte value) : base(messageControl)
		{
			InitializeComponent();

			// The parent device is set before the value, because assigning a new value raises
			// ValueChanged, which sends through parentDevice.
			parentDevice = device;
			this.channel = channel;
			this.numericUpDownValue.Value = value;
		}

		private void ControlChannel_Load(object sender, EventArgs e)
		{
		}

		private void trackBarValue_Scroll(object sender, EventArgs e)
		{
			numericUpDownValue.Value = trackBarValue.Value;
		}

		private void numericUpDownValue_ValueChanged(object sender, EventArgs e)
		{
			// When the change came from the track bar, it already holds the value, so the
			// assignment is skipped.
			if ( trackBarValue.Value != (int)numericUpDownValue.Value )
			{
				trackBarValue.Value = (int)numericUpDownValue.Value;
			}
			parentDevice.SendCommand(channel-1, (int)numericUpDownValue.Value);
		}

		public bool CheckAddress(int channel)
		{
			if ( channel == this.Channel ) return true;
			return false;
		}
	}
}
