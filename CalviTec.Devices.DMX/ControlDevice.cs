/*
 * Groups channelMax ControlChannel faders for one named DMX device starting at channelBase.
 * Construction builds and lays out the faders, then restores the enabled state and values from a
 * per-device text file. Fader changes reach SendCommand, which clamps the data and raises
 * dmxWriteHandler with an absolute channel. The detach button toggles the group box, saves on
 * detach and raises serverWriteHandler. Incoming server events are filtered by CheckAddress and
 * applied as a detach or a fader value, and LoadDeviceAll rebuilds saved devices from file names.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace CalviTec.Devices.DMX
{
	public partial class ControlDevice : ControlBase
	{
		/// <summary>
		/// Raised by SendCommand with the absolute zero-based channel and a 0–255 byte; while null,
		/// writes are dropped.
		/// </summary>
		public EventHandlerChannel dmxWriteHandler;
		public ServerEventHandler serverWriteHandler;

		private List<ControlChannel> channelList = new List<ControlChannel>();
		private ControlChannel targetControl = null;
		private int targetHeight = 0;
		private string deviceName = "";
		private int channelBase = 0;
		private int channelMax = 0;

		public ControlDevice()
		{
			InitializeComponent();
		}

        public ControlDevice(MessageControl messageControl, string deviceName, int channelBase, int channelMax) : base(messageControl)
        {
			InitializeComponent();

			this.deviceName = deviceName;
			this.channelBase = channelBase;
			this.channelMax = channelMax;

			// Faders must exist before loading, which writes into channelList by index. The fader
			// sends this triggers reach no handler, since none can be attached yet.
			InitChannels(messageControl);
			LoadSettingDevice();
		}

		private void ControlDevice_Load(object sender, EventArgs e)
		{
			// With base 10, the title reads "Name: 10～" and the fader labels read "1(10)", "2(11)"
			// and so on.
			this.Text = string.Format("{0}: {1}～", deviceName, channelBase);
			for(int i=0; i<channelList.Count; i++)
			{
				ControlChannel cc = channelList[i];
				cc.Text = string.Format("{0}({1})", (i+1), (channelBase + i));
			}
		}

		private void InitChannels(MessageControl messageControl)
		{
			ControlChannel cc = null;

			for(int i=0; i<channelMax; i++)
			{
				cc = new ControlChannel(messageControl, this, i+1, 0);
				channelList.Add(cc);
				panelChannel.Controls.Add(cc);
				// Faders sit 5 px apart; with width 63 their lefts are 0, 68, 136.
				cc.Left = (cc.Width + 5) * i;
			}
			// Sizes come from the last fader created. Three faders of width 63 give a panel of
			// 204, a group box of 214 and a control of 224.
			panelChannel.Width = (channelMax) * (cc.Width + 5);
			groupBoxBase.Width = panelChannel.Width + 10;
			this.Width = groupBoxBase.Width + 10;
			buttonDettach.Left = groupBoxBase.Width - 15;
			buttonUpdateAll.Left = groupBoxBase.Width - 15;

            panelChannel.Height = cc.Height + 10;
            groupBoxBase.Height = panelChannel.Height + (10*2);
            this.Height = groupBoxBase.Height + 10;
		}

		private void buttonDettach_Click(object sender, EventArgs e)
		{
			// Passing the current Enabled state toggles it. Afterwards Enabled holds the new
			// state, so the event reports the change just made.
			Dettach(groupBoxBase.Enabled);
			if ( groupBoxBase.Enabled ) CreateServerEvent("Attach");
			else CreateServerEvent("Dettach");
		}

		public void Dettach(bool flag)
		{
			if ( flag )
			{
				buttonDettach.Image = Properties.Resources.attach;
				groupBoxBase.Enabled = false;
				// This saves False as the enabled flag, so LoadDeviceAll leaves the device out on
				// the next load.
				SaveSettingDevice();
			}
			else
			{
				groupBoxBase.Enabled = true;
				buttonDettach.Image = Properties.Resources.close;
			}
		}

		public string DeviceName
		{
			get { return deviceName; }
		}

		public int ChannelBase
		{
			get { return channelBase; }
		}

		public int ChannelMax
		{
			get { return channelMax; }
		}

		internal void SendCommand(int channelCnt, int data)
		{
			// channelCnt is the zero-based index within this device; an index outside the device
			// is ignored.
			if ( channelCnt < 0 || channelMax <= channelCnt ) return;
			if ( data > 255 ) data = 255;
			else if ( data < 0 ) data = 0;

			// Base 10 and index 2 give channel 11.
			int channel = channelBase - 1 + channelCnt;
			EventArgsChannel dcea = new EventArgsChannel(channel, (byte)data);
			if ( dmxWriteHandler != null ) dmxWriteHandler(this, dcea);
		}

		private void buttonUpdateAll_Click(object sender, EventArgs e)
		{
			for(int i=0; i<channelMax; i++)
			{
				// Sends every fader's current value in order, whether or not it changed.
				SendCommand(i, channelList[i].Value);
			}
		}

		// Server Read Recieved.
		public void OnServerReadEvent(object sender, CalviTec.ServerEventArgs e)
		{
			try
			{
                // Messages for other devices return early. A non-numeric channel makes int.Parse
                // throw, which the catch reports.
                if ( !CheckAddress(e.Args) ) return;
                DataDevice dd = DataDevice.Parse(e.Args);
                // A Direct message carries an absolute channel, so subtracting channelBase gives
                // the list index; with base 10, channel 12 becomes 2.
                if (dd != null && dd.Type == "Direct") dd.ChannelNum = dd.ChannelNum - channelBase;
                if (dd != null)
                {
                    // Setting a fader's Value raises its ValueChanged, so an Out message is also
                    // forwarded to dmxWriteHandler.
                    if (dd.State == "Dettach") Dettach(true);
                    else if (dd.State == "Out") channelList[dd.ChannelNum].Value = dd.Value;
                }
			}
			catch (Exception ex)
			{
				PrintError(ex.Message);
			}
		}

		// Server Data Send.
		private void CreateServerWriteEvent(string[] args)
		{
			ServerEventArgs cmdea = new ServerEventArgs(args);
			if ( serverWriteHandler != null ) serverWriteHandler(this, cmdea);
		}

		private void CreateServerEvent(string state)
		{
			if ( state != "Attach" && state != "Dettach" ) return;

            DataDevice dd = new DataDevice(state, deviceName, channelBase, channelMax);
			CreateServerWriteEvent(dd.ToArray());
		}

		private string GetFilenameDevice()
		{
			// The name encodes base, count and device name, as in DMX_10_3_Spot.txt, and
			// LoadDeviceAll's pattern reads it back.
			return System.Windows.Forms.Application.StartupPath + @"\setting\" + string.Format("DMX_{0}_{1}_{2}.txt", channelBase, channelMax, DeviceName);
		}

		// ============ StaticMethod ============
		public static Hashtable LoadDeviceAll(MessageControl messageControl)
		{
			Hashtable ht = new Hashtable();

			// Creates the setting folder on first use, as the Phidget panels do.
			string dir = System.Windows.Forms.Application.StartupPath + @"\setting";
			if ( !Directory.Exists(dir) ) Directory.CreateDirectory(dir);
			string[] files = Directory.GetFiles(dir);
			foreach(string filename in files)
			{
				string deviceEx = Path.GetFileNameWithoutExtension(filename);
				// The last group takes everything after the second underscore, so device names may
				// contain underscores.
				Match mc = Regex.Match(deviceEx, @"^DMX_(\d+)_(\d+)_(.+)");
				if ( mc.Success )
				{
					int channelBase = int.Parse( mc.Groups[1].ToString() );
					int channelMax = int.Parse( mc.Groups[2].ToString() );
					string deviceName = mc.Groups[3].ToString();
					ControlDevice cd = new ControlDevice(messageControl, deviceName, channelBase, channelMax);
					// Keys run 0, 1, 2… in file order. Detached devices are still constructed but
					// are not added.
					if ( cd.GetEnabled() ) ht.Add( ht.Count, cd);
				}
			}
			return ht;
		}

		public void SaveSettingDevice()
		{
			StreamWriter sw = null;
			string filename = GetFilenameDevice();
			try
			{
				sw = new StreamWriter(filename, false);
				// Line one holds True or False. Line two holds the tab-separated fader values,
				// ending with a tab.
				sw.WriteLine("{0}", GetEnabled());
				for(int i=0; i<channelList.Count; i++)
				{
					ControlChannel cd = channelList[i];
					sw.Write("{0}\t", cd.Value);
				}
				sw.WriteLine();
			}
			catch (Exception ex)
			{
				PrintError(ex.Message);
			}
			finally
			{
				if ( sw != null )
				{
					sw.Close();
					sw = null;
				}
			}
		}

		public void LoadSettingDevice()
		{
			StreamReader sr = null;
			string filename = GetFilenameDevice();
			string str = "";
			string[] values = null;
			try
			{
				if ( File.Exists(filename) )
				{
					sr = new StreamReader(filename);
					str = sr.ReadLine(); // Dettach Enabled
					// A malformed flag throws, and the catch leaves the remaining defaults
					// unchanged.
					groupBoxBase.Enabled = bool.Parse( str );

					str = sr.ReadLine(); // Pane Value
					values = str.Split("\t".ToCharArray());
					for(int i=0; i<values.Length; i++)
					{
						// Empty fields, such as the one after the trailing tab, are skipped. More
						// values than faders throws, keeping those already set.
						if ( values[i] == "" ) continue;
						byte value = byte.Parse(values[i]);
						channelList[i].Value = value;
					}
				}
			}
			catch (Exception ex)
			{
				PrintError(ex.Message);
			}
			finally
			{
				if ( sr != null )
				{
					sr.Close();
					sr = null;
				}
			}
		}

		public bool CheckAddress(string deviceName, int channel)
		{
			if ( deviceName == "Direct" )
			{
				// With base 10 and 3 channels, channels 10 to 12 match. Named messages match on
				// the name alone, whatever the channel.
				if ( channelBase <= channel && channel < (channelBase + channelMax) ) return true;
			}
			else
			{
				if ( deviceName == this.deviceName ) return true;
			}
			return false;
		}

		private bool CheckAddress(string[] args)
		{
			// Type holds "Direct" or a device name, and Data1 holds the channel number.
			string deviceName = args[(int) ArgsFormat.Type];
			int channel = int.Parse(args[(int) ArgsFormat.Data1]);

			return CheckAddress(deviceName, channel);
		}

		public bool CheckDeviceNameExist(string newName)
		{
			if ( deviceName == newName ) return true;
			return false;
		}

		public bool CheckDeviceChannelExist(int newBase, int newMax)
		{
			// Ranges overlap unless the new one starts at or past this one's end, or ends before
			// channelBase; newBase + newMax is one past the new range's last channel, so a range
			// ending right before channelBase is free.
			if ( channelBase + channelMax <= newBase || newBase + newMax <= channelBase ) return false;
			return true;
		}

		/// <summary>
		/// An enabled group box means the device is attached.
		/// </summary>
		public bool GetEnabled()
		{
			return this.groupBoxBase.Enabled;
		}
	}
}
