/*
 * Builds the main window, with a server control and a message control side by side and, below
 * them, a control panel that receives both controls and the serial port. When the panel changes
 * size, the window changes by the same amount so the panel stays fully visible.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalviTec.Devices.DMX;
using System.IO.Ports;

#endregion

namespace CalviTec
{
	public class MainForm : Form
	{
		private System.IO.Ports.SerialPort serialPort1;
		private MessageControl messageControl;
		private TCPServerControl serverControl;
		private ControlPanel panel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.messageControl = new CalviTec.MessageControl();
			this.serverControl = new CalviTec.TCPServerControl();
			this.SuspendLayout();
			// 
			// serialPort1
			// 
			this.serialPort1.PortName = "COM4";
			
			// 
			// messageControl
			// 
			this.messageControl.Location = new System.Drawing.Point(328,2);
			this.messageControl.Name = "messageControl";
			this.messageControl.Size = new System.Drawing.Size(312, 110);
			this.messageControl.TabIndex = 1;
			// 
			// serverControl
			// 
			this.serverControl.DelimiterArgs = ",";
			this.serverControl.DelimiterLine = "\r\n";
			this.serverControl.Location = new System.Drawing.Point(2, 2);
			this.serverControl.MessageControl = null;
			this.serverControl.Name = "serverControl";
			this.serverControl.Size = new System.Drawing.Size(330, 110);
			this.serverControl.TabIndex = 2;
			// 
			// MainForm
			// 
			
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(667, 353);
			this.Controls.Add(this.serverControl);
			this.Controls.Add(this.messageControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DMXServer";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ResumeLayout(false);

		}

		System.ComponentModel.IContainer components = null;
		System.Drawing.Size panelSize = Size.Empty;

		public MainForm()
		{
			InitializeComponent();
			// Turns off the cross-thread check, so touching controls from other threads raises no
			// exception.
			Control.CheckForIllegalCrossThreadCalls = false;

			InitPanel();

		}

		void MainForm_Load(object sender, System.EventArgs e) {
			
		}



		void InitPanel() {
			panel = new ControlPanel(serverControl,messageControl);
			panel.Location = new Point(1, 114);
			panel.Name = "DMX";
			panel.TabIndex = 2;
			panel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			panel.Resize += new System.EventHandler(panel_Resize);
			// Must follow InitializeComponent, which creates the port and names it COM4.
			panel.OpenSerialPort(serialPort1);
			Controls.Add(panel);
			panelSize = panel.Size;
		}

		void panel_Resize(object sender, System.EventArgs e) {
			// Adds only the change since the last recorded size: a panel growing from 300 to 340
			// high makes the window 40 taller.
			Height = Height + ( panel.Height - panelSize.Height) ;
			Width = Width + ( panel.Width - panelSize.Width );
			panelSize = panel.Size;
		}
	}
}
