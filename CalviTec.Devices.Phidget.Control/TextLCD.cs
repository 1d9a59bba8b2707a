/*
 * Provides a Windows Forms panel that mirrors a Phidget text LCD: two row text boxes, backlight,
 * fixed and blinking cursor, and contrast. Each control's change handler writes its value to the
 * device, but only while it is attached. Start pushes the whole panel state to the device at once.
 * Server messages only set controls, and their change handlers then forward the values to the LCD.
 * The panel state is saved to and loaded from a six-line settings file.
 */
using CalviTec;
using Phidgets;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CalviTec.Devices.Phidget.Control {
	
	public class TextLCD : CalviTec.Devices.Phidget.Control.Base {
		
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox textBoxRaw1;
		private System.Windows.Forms.TextBox textBoxRaw2;
		private System.Windows.Forms.CheckBox checkBoxBacklight;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TrackBar trackBarContrast;
		private System.Windows.Forms.NumericUpDown numericUpDownContrast;
		private System.Windows.Forms.CheckBox checkBoxCursorBlink;
		private System.Windows.Forms.CheckBox checkBoxCursorStill;
		
		/// <summary>
		/// Maps a row index, which server "Out" messages carry as Port, to that row's text box;
		/// InitComponentArray fills it.
		/// </summary>
		private TextBox[] textBoxRaws;
		
		/// <summary>
		/// Stays null until the constructor casts the phidget; the handlers test it and Attached,
		/// so edits made while detached change only the UI until Start sends them.
		/// </summary>
		private Phidgets.TextLCD phidgetTextLCD = null;
		
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent() {
			this.textBoxRaw1 = new System.Windows.Forms.TextBox();
			this.textBoxRaw2 = new System.Windows.Forms.TextBox();
			this.checkBoxBacklight = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.checkBoxCursorBlink = new System.Windows.Forms.CheckBox();
			this.checkBoxCursorStill = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.trackBarContrast = new System.Windows.Forms.TrackBar();
			this.numericUpDownContrast = new System.Windows.Forms.NumericUpDown();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownContrast)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.groupBox3);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Size = new System.Drawing.Size(449, 94);
			// 
			// textBoxRaw1
			// 
			this.textBoxRaw1.Location = new System.Drawing.Point(18, 19);
			this.textBoxRaw1.MaxLength = 20;
			this.textBoxRaw1.Name = "textBoxRaw1";
			this.textBoxRaw1.Size = new System.Drawing.Size(122, 19);
			this.textBoxRaw1.TabIndex = 0;
			this.textBoxRaw1.TextChanged += new System.EventHandler(this.textBoxRaw1_TextChanged);
			// 
			// textBoxRaw2
			// 
			this.textBoxRaw2.Location = new System.Drawing.Point(18, 44);
			this.textBoxRaw2.MaxLength = 20;
			this.textBoxRaw2.Name = "textBoxRaw2";
			this.textBoxRaw2.Size = new System.Drawing.Size(122, 19);
			this.textBoxRaw2.TabIndex = 1;
			this.textBoxRaw2.TextChanged += new System.EventHandler(this.textBoxRaw2_TextChanged);
			// 
			// checkBoxBacklight
			// 
			this.checkBoxBacklight.Checked = true;
			this.checkBoxBacklight.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxBacklight.Location = new System.Drawing.Point(6, 47);
			this.checkBoxBacklight.Name = "checkBoxBacklight";
			this.checkBoxBacklight.Size = new System.Drawing.Size(80, 21);
			this.checkBoxBacklight.TabIndex = 43;
			this.checkBoxBacklight.TabStop = false;
			this.checkBoxBacklight.Text = "バックライト";
			this.checkBoxBacklight.CheckedChanged += new System.EventHandler(this.checkBoxBacklight_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textBoxRaw1);
			this.groupBox2.Controls.Add(this.textBoxRaw2);
			this.groupBox2.Location = new System.Drawing.Point(5, 14);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(161, 74);
			this.groupBox2.TabIndex = 45;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "表示";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.checkBoxCursorBlink);
			this.groupBox3.Controls.Add(this.checkBoxCursorStill);
			this.groupBox3.Controls.Add(this.checkBoxBacklight);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.trackBarContrast);
			this.groupBox3.Controls.Add(this.numericUpDownContrast);
			this.groupBox3.Location = new System.Drawing.Point(172, 14);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(270, 74);
			this.groupBox3.TabIndex = 46;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "設定";
			// 
			// checkBoxCursorBlink
			// 
			this.checkBoxCursorBlink.Checked = true;
			this.checkBoxCursorBlink.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxCursorBlink.Location = new System.Drawing.Point(180, 47);
			this.checkBoxCursorBlink.Name = "checkBoxCursorBlink";
			this.checkBoxCursorBlink.Size = new System.Drawing.Size(88, 21);
			this.checkBoxCursorBlink.TabIndex = 50;
			this.checkBoxCursorBlink.TabStop = false;
			this.checkBoxCursorBlink.Text = "点滅カーソル";
			this.checkBoxCursorBlink.CheckedChanged += new System.EventHandler(this.checkBoxCursorBlink_CheckedChanged);
			// 
			// checkBoxCursorStill
			// 
			this.checkBoxCursorStill.Checked = true;
			this.checkBoxCursorStill.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxCursorStill.Location = new System.Drawing.Point(88, 47);
			this.checkBoxCursorStill.Name = "checkBoxCursorStill";
			this.checkBoxCursorStill.Size = new System.Drawing.Size(88, 21);
			this.checkBoxCursorStill.TabIndex = 49;
			this.checkBoxCursorStill.TabStop = false;
			this.checkBoxCursorStill.Text = "固定カーソル";
			this.checkBoxCursorStill.CheckedChanged += new System.EventHandler(this.checkBoxCursorStill_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 12);
			this.label1.TabIndex = 48;
			this.label1.Text = "コントラスト:";
			// 
			// trackBarContrast
			// 
			this.trackBarContrast.LargeChange = 10;
			this.trackBarContrast.Location = new System.Drawing.Point(62, 9);
			this.trackBarContrast.Maximum = 260;
			this.trackBarContrast.Name = "trackBarContrast";
			this.trackBarContrast.Size = new System.Drawing.Size(125, 45);
			this.trackBarContrast.TabIndex = 46;
			this.trackBarContrast.TickFrequency = 26;
			this.trackBarContrast.Value = 128;
			this.trackBarContrast.ValueChanged += new System.EventHandler(this.trackBarContrast_ValueChanged);
			// 
			// numericUpDownContrast
			// 
			this.numericUpDownContrast.Location = new System.Drawing.Point(191, 13);
			this.numericUpDownContrast.Maximum = new decimal(new int[] {255,0,0,0});
			this.numericUpDownContrast.Name = "numericUpDownContrast";
			this.numericUpDownContrast.ReadOnly = true;
			this.numericUpDownContrast.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownContrast.TabIndex = 47;
			this.numericUpDownContrast.TabStop = false;
			this.numericUpDownContrast.Value = new decimal(new int[] {128,0,0,0});
			// 
			// TextLCD
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.Name = "TextLCD";
			this.Size = new System.Drawing.Size(460, 100);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownContrast)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// InitializeComponent must run before the array is built, and the cast must come before
		/// LoadSetting so loaded values reach an attached LCD through the change handlers; the cast
		/// throws if the phidget is not a Phidgets.TextLCD.
		/// </summary>
		public TextLCD(Phidgets.Phidget phidget): base(phidget) {
			InitializeComponent();
			
			InitComponentArray();
			
			phidgetTextLCD = (Phidgets.TextLCD)phidget;
			
			LoadSetting();
		}
		
		private void InitComponentArray() {
			textBoxRaws = new TextBox[2];
			textBoxRaws[0] = textBoxRaw1;
			textBoxRaws[1] = textBoxRaw2;
		}
		
		/// <summary>
		/// Returns false if the device is not attached, or if any write throws, in which case the
		/// message is printed first.
		/// </summary>
		public override bool Start() {
			try {
				// デバイスがアタッチされているかチェック.
				if (!CheckDeviceAttached()) return false;
				
				// 種類情報表示.
				PrintType();
				
				// バックライト状態設定.
				phidgetTextLCD.Backlight = checkBoxBacklight.Checked;
				
				// カーソル表示状態設定.
				phidgetTextLCD.Cursor = checkBoxCursorStill.Checked;

				// カーソル点滅状態設定.
				phidgetTextLCD.CursorBlink = checkBoxCursorBlink.Checked;
				
				// コントラスト設定.
				// The contrast box holds the track bar's value clamped to 0-255.
				phidgetTextLCD.Contrast = (int)numericUpDownContrast.Value;
				
				// 文字列.
				phidgetTextLCD.rows[0].DisplayString = textBoxRaw1.Text;
				phidgetTextLCD.rows[1].DisplayString = textBoxRaw2.Text;
			} catch (System.Exception ex) {
				PrintError(ex.Message);
				return false;
			}
			return true;
		}

		private void textBoxRaw1_TextChanged(object sender, System.EventArgs e) {
			if ((phidgetTextLCD != null) && (phidgetTextLCD.Attached)) {
				phidgetTextLCD.rows[0].DisplayString = textBoxRaw1.Text;
			}
		}

		private void textBoxRaw2_TextChanged(object sender, System.EventArgs e) {
			if ((phidgetTextLCD != null) && (phidgetTextLCD.Attached)) {
				phidgetTextLCD.rows[1].DisplayString = textBoxRaw2.Text;
			}
		}

		private void trackBarContrast_ValueChanged(object sender, System.EventArgs e) {
			// The track bar runs 0 to 260 but the box stops at 255: 200 is copied as 200 and 258
			// becomes 255, so the LCD is never sent more than 255.
			if (numericUpDownContrast.Maximum >= trackBarContrast.Value) {
				numericUpDownContrast.Value = trackBarContrast.Value;
			} else {
				numericUpDownContrast.Value = numericUpDownContrast.Maximum;
			}			
			
			if ((phidgetTextLCD != null) && (phidgetTextLCD.Attached)) {
				phidgetTextLCD.Contrast = (int)numericUpDownContrast.Value;
			}
		}

		private void checkBoxBacklight_CheckedChanged(object sender, System.EventArgs e) {
			if ((phidgetTextLCD != null) && (phidgetTextLCD.Attached)) {
				phidgetTextLCD.Backlight = checkBoxBacklight.Checked;
			}
		}

		/// <summary>
		/// Exceptions here are printed rather than rethrown, such as a contrast value outside the
		/// track bar's 0 to 260 range.
		/// </summary>
		public override void OnServerReadEvent(object sender, ServerEventArgs e) {
			try {
				// デバイスインスタンスチェック.
				if (!CheckDeviceType(e.Args)) return;
				
				CalviTec.Devices.Phidget.Data.TextLCD dataTextLCD = CalviTec.Devices.Phidget.Data.TextLCD.Parse(e.Args);
				if (dataTextLCD != null) {
					switch (dataTextLCD.State) {
						case "Set":
							switch (dataTextLCD.SubType) {
								case "Contrast":
									trackBarContrast.Value = dataTextLCD.Data;
									break;
									
								case "Backlight":
									// Data values other than 1 and 0 leave the check box
									// unchanged.
									if (dataTextLCD.Data == 1) {
										checkBoxBacklight.Checked = true;
									} else if (dataTextLCD.Data == 0) {
										checkBoxBacklight.Checked = false;
									}
									break;
									
								case "CursorStill":
									if (dataTextLCD.Data == 1) {
										checkBoxCursorStill.Checked = true;
									} else if (dataTextLCD.Data == 0) {
										checkBoxCursorStill.Checked = false;
									}
									break;
									
								case "CursorBlink":
									if (dataTextLCD.Data == 1) {
										checkBoxCursorBlink.Checked = true;
									} else if (dataTextLCD.Data == 0) {
										checkBoxCursorBlink.Checked = false;
									}
									break;
									
								// "Cursor" sets both cursor boxes together, and each box's handler
								// then sends its own property.
								case "Cursor":
									if (dataTextLCD.Data == 1) {
										checkBoxCursorBlink.Checked = true;
										checkBoxCursorStill.Checked = true;
									} else if (dataTextLCD.Data == 0) {
										checkBoxCursorBlink.Checked = false;
										checkBoxCursorStill.Checked = false;
									}
									break;
							}
							break;
							
						case "Out":
							// Port 0 or 1 selects a row; a port of 2 or more is dropped.
							if (dataTextLCD.Port < textBoxRaws.Length) {
								textBoxRaws[dataTextLCD.Port].Text = dataTextLCD.Line;
							}
							break;
					}
				}
			} catch (System.Exception ex) {
				PrintError(ex.Message);
			}
		}

		private void checkBoxCursorStill_CheckedChanged(object sender, System.EventArgs e) {
			if ((phidgetTextLCD != null) && (phidgetTextLCD.Attached)) {
				phidgetTextLCD.Cursor = checkBoxCursorStill.Checked;
			}
			return;
		}

		private void checkBoxCursorBlink_CheckedChanged(object sender, System.EventArgs e) {
			if ((phidgetTextLCD != null) && (phidgetTextLCD.Attached)) {
				phidgetTextLCD.CursorBlink = checkBoxCursorBlink.Checked;
			}
			return;
		}

		/// <summary>
		/// Writes six lines in the order LoadSetting reads them, overwriting any old file; booleans
		/// are written as "True" or "False", which Boolean.Parse accepts.
		/// </summary>
		public override void SaveSetting() {
			System.IO.StreamWriter fileWriter = null;
			string settingFileName = GetSettingFile();
			try {
				fileWriter = new System.IO.StreamWriter(settingFileName, false);
				fileWriter.WriteLine(textBoxRaw1.Text);
				fileWriter.WriteLine(textBoxRaw2.Text);
				fileWriter.WriteLine(checkBoxBacklight.Checked);
				fileWriter.WriteLine(checkBoxCursorStill.Checked);
				fileWriter.WriteLine(checkBoxCursorBlink.Checked);
				fileWriter.WriteLine(trackBarContrast.Value);
			} catch (System.IO.IOException ex) {
				PrintError(ex.Message);
			} catch {
				PrintError("Saving " + Path.GetFileName(settingFileName));
			} finally {
				if (fileWriter != null) {
					fileWriter.Close();
					fileWriter = null;
				}
			}
		}

		/// <summary>
		/// With no file, the designer defaults stay in place. With a short file, ReadLine returns
		/// null and Boolean.Parse throws, so the "Loading" error is printed and the fields read
		/// before it stay applied.
		/// </summary>
		public override void LoadSetting() {
			System.IO.StreamReader fileReader = null;
			string settingFileName = GetSettingFile();
			try {
				if (File.Exists(settingFileName)) {
					fileReader = new System.IO.StreamReader(settingFileName);
					string str = null;
					
					str = fileReader.ReadLine();
					textBoxRaw1.Text = str;
					
					str = fileReader.ReadLine();
					textBoxRaw2.Text = str;
					
					str = fileReader.ReadLine();
					checkBoxBacklight.Checked = Boolean.Parse(str);
					
					str = fileReader.ReadLine();
					checkBoxCursorStill.Checked = Boolean.Parse(str);
					
					str = fileReader.ReadLine();
					checkBoxCursorBlink.Checked = Boolean.Parse(str);
					
					str = fileReader.ReadLine();
					trackBarContrast.Value = Int32.Parse(str);
					// This repeats the clamp done in trackBarContrast_ValueChanged.
					numericUpDownContrast.Value = Math.Min(trackBarContrast.Value, numericUpDownContrast.Maximum);
				}
			} catch (System.IO.IOException ex) {
				// An IOException is shown with PrintMessage, not PrintError as in SaveSetting.
				PrintMessage(ex.Message);
			} catch {
				PrintError("Loading " + Path.GetFileName(settingFileName));
			} finally {
				if (fileReader != null) {
					fileReader.Close();
					fileReader = null;
				}
			}
		}
	}
}
