/*
 * Shows and drives a Phidget servo controller from four sliders, one per channel. A slider change
 * copies its value into a read-only numeric box, and that box's change handler writes the position
 * to the servo when the device is attached. Server "Out" messages set a slider and so take the
 * same path to the device. The constructor loads saved slider values from a one-line,
 * tab-separated settings file, and Start enables only the sliders the device has servos for and
 * pushes their current values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Phidgets;
using Phidgets.Events;
using CalviTec;

namespace CalviTec.Devices.Phidget.Control {
	public class Servo : CalviTec.Devices.Phidget.Control.Base {

		#region Private Fields
		// System
		private System.ComponentModel.IContainer components;

		// Controls
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// With the designer settings each slider runs from 0 to 230, and its ValueChanged handler
		/// copies the value into the matching numeric box.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBarServo4;
		private System.Windows.Forms.TrackBar trackBarServo3;
		private System.Windows.Forms.TrackBar trackBarServo2;
		private System.Windows.Forms.TrackBar trackBarServo1;
		/// <summary>
		/// These boxes are read-only, so only code changes them; their ValueChanged handlers are
		/// where slider moves reach the servo.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownServo4;
		private System.Windows.Forms.NumericUpDown numericUpDownServo3;
		private System.Windows.Forms.NumericUpDown numericUpDownServo2;
		private System.Windows.Forms.NumericUpDown numericUpDownServo1;

		// Arrays
		private TrackBar[] trackBarServos;

		// Phidget
		private Phidgets.Servo phidgetServo;
		#endregion

		#region Dispose
		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer
		/// <summary> 
		/// コンポーネントの作成で必要なデザイナのメソッドです。
		/// </summary>
		private void InitializeComponent() {
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.trackBarServo4 = new System.Windows.Forms.TrackBar();
			this.trackBarServo3 = new System.Windows.Forms.TrackBar();
			this.trackBarServo2 = new System.Windows.Forms.TrackBar();
			this.trackBarServo1 = new System.Windows.Forms.TrackBar();
			this.numericUpDownServo4 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownServo3 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownServo2 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownServo1 = new System.Windows.Forms.NumericUpDown();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarServo4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarServo3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarServo2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarServo1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownServo4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownServo3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownServo2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownServo1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.trackBarServo4);
			this.groupBox1.Controls.Add(this.trackBarServo3);
			this.groupBox1.Controls.Add(this.trackBarServo2);
			this.groupBox1.Controls.Add(this.trackBarServo1);
			this.groupBox1.Controls.Add(this.numericUpDownServo4);
			this.groupBox1.Controls.Add(this.numericUpDownServo3);
			this.groupBox1.Controls.Add(this.numericUpDownServo2);
			this.groupBox1.Controls.Add(this.numericUpDownServo1);
			this.groupBox1.Size = new System.Drawing.Size(449, 100);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(351, 27);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(32, 16);
			this.label12.TabIndex = 48;
			this.label12.Text = "CH3:";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(239, 27);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(32, 16);
			this.label11.TabIndex = 47;
			this.label11.Text = "CH2:";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(135, 27);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(32, 16);
			this.label10.TabIndex = 46;
			this.label10.Text = "CH1:";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(15, 27);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(32, 16);
			this.label9.TabIndex = 45;
			this.label9.Text = "CH0:";
			// 
			// trackBarServo4
			// 
			this.trackBarServo4.LargeChange = 10;
			this.trackBarServo4.Location = new System.Drawing.Point(343, 51);
			this.trackBarServo4.Maximum = 230;
			this.trackBarServo4.Name = "trackBarServo4";
			this.trackBarServo4.Size = new System.Drawing.Size(96, 45);
			this.trackBarServo4.TabIndex = 40;
			this.trackBarServo4.TickFrequency = 10;
			this.trackBarServo4.ValueChanged += new System.EventHandler(this.trackBarServo4_ValueChanged);
			// 
			// trackBarServo3
			// 
			this.trackBarServo3.LargeChange = 10;
			this.trackBarServo3.Location = new System.Drawing.Point(231, 51);
			this.trackBarServo3.Maximum = 230;
			this.trackBarServo3.Name = "trackBarServo3";
			this.trackBarServo3.Size = new System.Drawing.Size(96, 45);
			this.trackBarServo3.TabIndex = 39;
			this.trackBarServo3.TickFrequency = 10;
			this.trackBarServo3.ValueChanged += new System.EventHandler(this.trackBarServo3_ValueChanged);
			// 
			// trackBarServo2
			// 
			this.trackBarServo2.LargeChange = 10;
			this.trackBarServo2.Location = new System.Drawing.Point(119, 51);
			this.trackBarServo2.Maximum = 230;
			this.trackBarServo2.Name = "trackBarServo2";
			this.trackBarServo2.Size = new System.Drawing.Size(96, 45);
			this.trackBarServo2.TabIndex = 38;
			this.trackBarServo2.TickFrequency = 10;
			this.trackBarServo2.ValueChanged += new System.EventHandler(this.trackBarServo2_ValueChanged);
			// 
			// trackBarServo1
			// 
			this.trackBarServo1.LargeChange = 10;
			this.trackBarServo1.Location = new System.Drawing.Point(7, 51);
			this.trackBarServo1.Maximum = 230;
			this.trackBarServo1.Name = "trackBarServo1";
			this.trackBarServo1.Size = new System.Drawing.Size(96, 45);
			this.trackBarServo1.TabIndex = 37;
			this.trackBarServo1.TickFrequency = 10;
			this.trackBarServo1.ValueChanged += new System.EventHandler(this.trackBarServo1_ValueChanged);
			// 
			// numericUpDownServo4
			// 
			this.numericUpDownServo4.Location = new System.Drawing.Point(391, 27);
			this.numericUpDownServo4.Maximum = new System.Decimal(new int[] {
																				230,
																				0,
																				0,
																				0});
			this.numericUpDownServo4.Name = "numericUpDownServo4";
			this.numericUpDownServo4.ReadOnly = true;
			this.numericUpDownServo4.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownServo4.TabIndex = 44;
			this.numericUpDownServo4.TabStop = false;
			this.numericUpDownServo4.ValueChanged += new System.EventHandler(this.numericUpDownServo4_ValueChanged);
			// 
			// numericUpDownServo3
			// 
			this.numericUpDownServo3.Location = new System.Drawing.Point(279, 27);
			this.numericUpDownServo3.Maximum = new System.Decimal(new int[] {
																				230,
																				0,
																				0,
																				0});
			this.numericUpDownServo3.Name = "numericUpDownServo3";
			this.numericUpDownServo3.ReadOnly = true;
			this.numericUpDownServo3.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownServo3.TabIndex = 43;
			this.numericUpDownServo3.TabStop = false;
			this.numericUpDownServo3.ValueChanged += new System.EventHandler(this.numericUpDownServo3_ValueChanged);
			// 
			// numericUpDownServo2
			// 
			this.numericUpDownServo2.Location = new System.Drawing.Point(167, 27);
			this.numericUpDownServo2.Maximum = new System.Decimal(new int[] {
																				230,
																				0,
																				0,
																				0});
			this.numericUpDownServo2.Name = "numericUpDownServo2";
			this.numericUpDownServo2.ReadOnly = true;
			this.numericUpDownServo2.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownServo2.TabIndex = 42;
			this.numericUpDownServo2.TabStop = false;
			this.numericUpDownServo2.ValueChanged += new System.EventHandler(this.numericUpDownServo2_ValueChanged);
			// 
			// numericUpDownServo1
			// 
			this.numericUpDownServo1.Location = new System.Drawing.Point(55, 27);
			this.numericUpDownServo1.Maximum = new System.Decimal(new int[] {
																				230,
																				0,
																				0,
																				0});
			this.numericUpDownServo1.Name = "numericUpDownServo1";
			this.numericUpDownServo1.ReadOnly = true;
			this.numericUpDownServo1.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownServo1.TabIndex = 41;
			this.numericUpDownServo1.TabStop = false;
			this.numericUpDownServo1.ValueChanged += new System.EventHandler(this.numericUpDownServo1_ValueChanged);
			// 
			// Servo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.Name = "Servo";
			this.Size = new System.Drawing.Size(460, 110);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarServo4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarServo3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarServo2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarServo1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownServo4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownServo3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownServo2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownServo1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructor
		public Servo(Phidgets.Phidget phidget) : base(phidget) {
			InitializeComponent();
			// This must come before LoadSetting, which indexes trackBarServos.
			InitComponentArray();

			phidgetServo = (Phidgets.Servo)phidget;
			// LoadSetting runs after phidgetServo is assigned, so the value-changed chain it
			// triggers can reach the device if it is already attached.
			LoadSetting();
		}

		private void InitComponentArray() {
			// Slot order matches channel numbers CH0 to CH3 on the labels.
			trackBarServos = new TrackBar[Data.Servo.PORT_MAX];
			trackBarServos[0] = this.trackBarServo1;
			trackBarServos[1] = this.trackBarServo2;
			trackBarServos[2] = this.trackBarServo3;
			trackBarServos[3] = this.trackBarServo4;
		}
		#endregion

		#region Start

		public override bool Start() {
			try {
				// On false, Start returns before any slider is enabled or disabled and before the
				// position handler is attached.
				if(!this.CheckDeviceAttached()) {
					return false;
				}

				this.PrintType();

				// Slider index i drives servo channel i; sliders beyond the device's servo count
				// are disabled, and present servos are moved to the slider's current (possibly
				// loaded) value.
				for(int i = 0; i < trackBarServos.Length; i++) {
					if(i < phidgetServo.servos.Count) {
						trackBarServos[i].Enabled = true;
						// If LoadSetting ran while the device was detached, the numeric handlers
						// skipped the write, so this direct assignment is what first moves the
						// servo to the loaded value.
						phidgetServo.servos[i].Position = trackBarServos[i].Value;
					}
					else {
						trackBarServos[i].Enabled = false;
					}
				}

				// The handler is added on every Start call, so calling Start twice logs each
				// position change twice.
				phidgetServo.PositionChange += new Phidgets.Events.PositionChangeEventHandler(OnPositionChange);
			}
			catch(Exception ex) {
				this.PrintError(ex.Message);
				return false;
			}
			return true;
		}

		private void OnPositionChange(object sender, Phidgets.Events.PositionChangeEventArgs e) {
			// Index and position, e.g. channel 2 at 97.5 prints "2:097.500".
			this.PrintDebug("{0}:{1:000.000}", e.Index, e.Position);
		}

		#endregion

		#region Server Received Event
		public override void OnServerReadEvent(object sender, ServerEventArgs e) {
			Data.Servo dSvo;
			try {
				// 登録されているデバイスか調べる
				// falseが返ってきたら、何もせずはねる
				if(!this.CheckDeviceType(e.Args)) {
					return;
				}

				// メッセージ解析
				dSvo = Data.Servo.Parse(e.Args);
				// A message that does not parse is dropped without logging, while exceptions are
				// logged by the catch below.
				if(dSvo == null) {
					return;
				}

				// Ports past the channels the device reports are dropped here, so a four-slot
				// array index is only used for servos that exist.
				if(dSvo.Port >= phidgetServo.servos.Count) {
					return;
				}

				switch(dSvo.State) {
					case "Out":
						// 状態変化
						trackBarServos[dSvo.Port].Value = dSvo.Data;
						break;
					default:
						break;
				}

			}
			catch(Exception ex) {
				this.PrintError(ex.Message);
				return;
			}
		}
		#endregion

		#region Event
		private void trackBarServo1_ValueChanged(object sender, System.EventArgs e) {
			// The slider and the box have the same 0 to 230 range, so this assignment stays in
			// range.
			numericUpDownServo1.Value = trackBarServo1.Value;
		}

		private void trackBarServo2_ValueChanged(object sender, System.EventArgs e) {
			numericUpDownServo2.Value = trackBarServo2.Value;
		}

		private void trackBarServo3_ValueChanged(object sender, System.EventArgs e) {
			numericUpDownServo3.Value = trackBarServo3.Value;
		}

		private void trackBarServo4_ValueChanged(object sender, System.EventArgs e) {
			numericUpDownServo4.Value = trackBarServo4.Value;
		}

		/// <summary>
		/// Only this channel skips the servo-count check, since any attached device is assumed to
		/// have servo 0.
		/// </summary>
		private void numericUpDownServo1_ValueChanged(object sender, System.EventArgs e) {
			if(phidgetServo != null && phidgetServo.Attached) {
				phidgetServo.servos[0].Position = (double)numericUpDownServo1.Value;
			}
		}

		private void numericUpDownServo2_ValueChanged(object sender, System.EventArgs e) {
			if(phidgetServo != null && phidgetServo.Attached) {
				// Guards against a controller with fewer channels than the four sliders.
				if(phidgetServo.servos.Count > 1) {
					phidgetServo.servos[1].Position = (double)numericUpDownServo2.Value;
				}
			}
		}

		private void numericUpDownServo3_ValueChanged(object sender, System.EventArgs e) {
			if(phidgetServo != null && phidgetServo.Attached) {
				if(phidgetServo.servos.Count > 2) {
					phidgetServo.servos[2].Position = (double)numericUpDownServo3.Value;
				}
			}
		}

		private void numericUpDownServo4_ValueChanged(object sender, System.EventArgs e) {
			if(phidgetServo != null && phidgetServo.Attached) {
				if(phidgetServo.servos.Count > 3) {
					phidgetServo.servos[3].Position = (double)numericUpDownServo4.Value;
				}
			}
		}

		#endregion

		#region Setting File
		public override void SaveSetting() {
			StreamWriter sW = null;
			string fname = this.GetSettingFile();

			try {
				sW = new StreamWriter(fname, false);

				for(int i = 0; i < this.trackBarServos.Length; i++) {
					// Writes one line of four tab-separated values, e.g. "120\t0\t230\t45\t", with
					// a trailing tab that LoadSetting ignores.
					sW.Write("{0}\t", this.trackBarServos[i].Value);
				}
				// The line break ends the single line that LoadSetting reads back with ReadLine.
				sW.WriteLine();

			}
			catch(System.IO.IOException ex) {
				this.PrintError(ex.Message);
				// The finally block still closes the writer after this return.
				return;
			}
			catch(System.Exception) {
				this.PrintError("Saving " + Path.GetFileName(fname));
				return;
			}
			finally {
				if(sW != null) {
					sW.Close();
					sW = null;
				}
			}
		}

		public override void LoadSetting() {
			StreamReader sR = null;
			string fname = this.GetSettingFile();
			String str = null;
			String[] strs = null;

			try {
				if(File.Exists(fname)) {
					sR = new StreamReader(fname);

					str = sR.ReadLine();
					// Needs at least four fields; fewer, an empty file or a non-number throws and
					// is reported as a load error, leaving earlier sliders already set.
					strs = str.Split("\t".ToCharArray());

					for(int i = 0; i < this.trackBarServos.Length; i++) {
						// A value outside 0 to 230 throws on assignment and is logged by the
						// general catch as a loading error. Each slider set here also sends its
						// value to the servo if the device is attached.
						this.trackBarServos[i].Value = int.Parse(strs[i]);
					}
				}
			}
			catch(System.IO.IOException ex) {
				// A read failure is only reported as a message, not an error, so the sliders keep
				// their designer defaults.
				this.PrintMessage(ex.Message);
				return;
			}
			catch(System.Exception) {
				this.PrintError("Loading " + Path.GetFileName(fname));
				return;
			}
			finally {
				if(sR != null) {
					sR.Close();
					sR = null;
				}
			}
		}
		#endregion
	}
}
