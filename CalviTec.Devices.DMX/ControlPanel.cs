using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace CalviTec.Devices.DMX
{
	/// <summary>
	/// The DMX panel: a row to add a device, the devices side by side, and the DMX output that
	/// writes the whole universe to the serial port on each level change.
	/// </summary>
	public class ControlPanel : ControlBase
	{
		public const int UNIVERSE_SIZE = 512;

		private TCPServerControl serverControl;
		private MessageControl messageControl;
		private SerialPort serialPort = null;
		private List<ControlDevice> deviceList = new List<ControlDevice>();
		private byte[] universe = new byte[UNIVERSE_SIZE];

		private Label labelName;
		private TextBox textBoxName;
		private Label labelBase;
		private NumericUpDown numericUpDownBase;
		private Label labelCount;
		private NumericUpDown numericUpDownCount;
		private Button buttonAdd;

		public ControlPanel(TCPServerControl serverControl, MessageControl messageControl) : base(messageControl)
		{
			InitializeComponent();

			this.serverControl = serverControl;
			this.messageControl = messageControl;
			serverControl.MessageControl = messageControl;

			// Keys run 0..n-1 in the order the files were found.
			Hashtable ht = ControlDevice.LoadDeviceAll(messageControl);
			for(int i=0; i<ht.Count; i++)
			{
				AddDevice((ControlDevice)ht[i]);
			}
		}

		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelBase = new System.Windows.Forms.Label();
			this.numericUpDownBase = new System.Windows.Forms.NumericUpDown();
			this.labelCount = new System.Windows.Forms.Label();
			this.numericUpDownCount = new System.Windows.Forms.NumericUpDown();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.groupBoxBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBase)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCount)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxBase
			// 
			this.groupBoxBase.Controls.Add(this.labelName);
			this.groupBoxBase.Controls.Add(this.textBoxName);
			this.groupBoxBase.Controls.Add(this.labelBase);
			this.groupBoxBase.Controls.Add(this.numericUpDownBase);
			this.groupBoxBase.Controls.Add(this.labelCount);
			this.groupBoxBase.Controls.Add(this.numericUpDownCount);
			this.groupBoxBase.Controls.Add(this.buttonAdd);
			this.groupBoxBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxBase.Text = "DMX";
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(6, 20);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(40, 16);
			this.labelName.Text = "Name:";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(48, 17);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(90, 19);
			this.textBoxName.TabIndex = 0;
			// 
			// labelBase
			// 
			this.labelBase.Location = new System.Drawing.Point(146, 20);
			this.labelBase.Name = "labelBase";
			this.labelBase.Size = new System.Drawing.Size(28, 16);
			this.labelBase.Text = "CH:";
			// 
			// numericUpDownBase
			// 
			this.numericUpDownBase.Location = new System.Drawing.Point(176, 17);
			this.numericUpDownBase.Maximum = new decimal(new int[] { UNIVERSE_SIZE, 0, 0, 0 });
			this.numericUpDownBase.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownBase.Name = "numericUpDownBase";
			this.numericUpDownBase.Size = new System.Drawing.Size(50, 19);
			this.numericUpDownBase.TabIndex = 1;
			this.numericUpDownBase.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// labelCount
			// 
			this.labelCount.Location = new System.Drawing.Point(234, 20);
			this.labelCount.Name = "labelCount";
			this.labelCount.Size = new System.Drawing.Size(40, 16);
			this.labelCount.Text = "Count:";
			// 
			// numericUpDownCount
			// 
			this.numericUpDownCount.Location = new System.Drawing.Point(276, 17);
			this.numericUpDownCount.Maximum = new decimal(new int[] { UNIVERSE_SIZE, 0, 0, 0 });
			this.numericUpDownCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownCount.Name = "numericUpDownCount";
			this.numericUpDownCount.Size = new System.Drawing.Size(50, 19);
			this.numericUpDownCount.TabIndex = 2;
			this.numericUpDownCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(334, 15);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(50, 23);
			this.buttonAdd.TabIndex = 3;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// ControlPanel
			// 
			this.Name = "ControlPanel";
			this.Size = new System.Drawing.Size(392, 46);
			this.groupBoxBase.ResumeLayout(false);
			this.groupBoxBase.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBase)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCount)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Opens the port to the DMX interface once; without one the panel works on with no output.
		/// </summary>
		public void OpenSerialPort(SerialPort port)
		{
			serialPort = port;
			try
			{
				serialPort.Open();
			}
			catch (Exception ex)
			{
				PrintError(string.Format("{0}: {1}", port.PortName, ex.Message));
			}
		}

		/// <summary>
		/// Shows the device right of the others, wires it to the server and the DMX output, and
		/// grows the panel to hold it.
		/// </summary>
		private void AddDevice(ControlDevice cd)
		{
			cd.serverWriteHandler += new ServerEventHandler(serverControl.OnServerWriteEvent);
			serverControl.AddReadHandler(new ReadHandler(cd.OnServerReadEvent));
			// Handlers run in the order they are added: a level is kept before the frame goes out.
			// Levels the device restored before it was wired are only kept, for the next frame.
			cd.dmxWriteHandler += new EventHandlerChannel(OnDmxLevel);
			foreach(ControlChannel cc in cd.Controls.Find("ControlChannel", true)) cd.SendCommand(cc.Channel - 1, cc.Value);
			cd.dmxWriteHandler += new EventHandlerChannel(OnDmxWrite);

			int left = 6;
			foreach(ControlDevice d in deviceList) left += d.Width;
			cd.Location = new Point(left, 42);
			deviceList.Add(cd);
			groupBoxBase.Controls.Add(cd);
			this.Size = new Size(Math.Max(Width, cd.Right + 6), Math.Max(Height, cd.Bottom + 6));
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			string name = textBoxName.Text.Trim();
			int channelBase = (int)numericUpDownBase.Value;
			int channelMax = (int)numericUpDownCount.Value;
			if ( name == "" ) return;
			foreach(ControlDevice cd in deviceList)
			{
				if ( cd.CheckDeviceNameExist(name) )
				{
					PrintError(string.Format("{0}: the name is already used", name));
					return;
				}
				if ( cd.CheckDeviceChannelExist(channelBase, channelMax) )
				{
					PrintError(string.Format("{0}: channels {1} to {2} overlap {3}", name, channelBase, channelBase + channelMax - 1, cd.DeviceName));
					return;
				}
			}
			AddDevice(new ControlDevice(messageControl, name, channelBase, channelMax));
		}

		/// <summary>
		/// Keeps the level of a channel inside the universe.
		/// </summary>
		private void OnDmxLevel(object sender, EventArgsChannel e)
		{
			if ( e.Channel < 0 || UNIVERSE_SIZE <= e.Channel ) return;
			universe[e.Channel] = e.Value;
		}

		/// <summary>
		/// Writes the whole universe as one DMX packet: 0x7E, label 6, length 513 (low byte
		/// first), start code 0, the 512 levels, 0xE7.
		/// </summary>
		private void OnDmxWrite(object sender, EventArgsChannel e)
		{
			if ( e.Channel < 0 || UNIVERSE_SIZE <= e.Channel ) return;
			if ( serialPort == null || !serialPort.IsOpen ) return;

			byte[] frame = new byte[UNIVERSE_SIZE + 6];
			frame[0] = 0x7E;
			frame[1] = 0x06;
			frame[2] = (byte)((UNIVERSE_SIZE + 1) & 0xFF);
			frame[3] = (byte)((UNIVERSE_SIZE + 1) >> 8);
			frame[4] = 0x00;
			universe.CopyTo(frame, 5);
			frame[frame.Length - 1] = 0xE7;
			try
			{
				serialPort.Write(frame, 0, frame.Length);
			}
			catch (Exception ex)
			{
				PrintError(ex.Message);
			}
		}

		/// <summary>
		/// Saves every device and the server's and message panel's settings when the form closes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				foreach(ControlDevice cd in deviceList) cd.SaveSettingDevice();
				messageControl.SaveSetting();
				serverControl.SaveSetting();
			}
			base.Dispose(disposing);
		}
	}
}
