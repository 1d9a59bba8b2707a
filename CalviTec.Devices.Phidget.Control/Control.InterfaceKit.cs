//	プロジェクト：CalviTec.Devices.Phidget.Control
//	ファイル名	：Control.InterfaceKit.cs
//	バージョン	：1.00
//	概要		：InterfaceKit 制御クラス
//

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using CalviTec.Devices.Phidget.Data;

namespace CalviTec.Devices.Phidget.Control
{
	/// <summary>
	/// Control.InterfaceKit の概要の説明です。
	/// </summary>
	public class InterfaceKit : CalviTec.Devices.Phidget.Control.Base
	{
		/// <summary>
		/// The board handle, assigned in the constructor only after InitializeComponent and
		/// InitComponentArray have run. Until then it is null, which is why every threshold and
		/// output handler checks it before touching the board.
		/// </summary>
		private Phidgets.InterfaceKit		phidgetInterface;
		/// <summary>
		/// Disabled per-channel boxes, labelled ch0 to ch7, that are checked once the matching
		/// analog sensor has sent a reading.
		/// </summary>
		private CheckBox[]					checkBoxInterfaces;
		/// <summary>
		/// Disabled boxes that mirror the current state of each digital input as the board reports
		/// it.
		/// </summary>
		private CheckBox[]					checkBoxInputs;
		/// <summary>
		/// The only boxes the operator can click. Changing one, by a click, a remote command or
		/// LoadSetting, drives the matching board output.
		/// </summary>
		private CheckBox[]					checkBoxOutputs;
		/// <summary>
		/// Read-only displays of the latest raw reading for each analog sensor, each limited to
		/// 0..1024 by the designer.
		/// </summary>
		private NumericUpDown[]				numericInterfaces;
		/// <summary>
		/// Editable threshold controls, each from 0 to 1024 with a designer default of 50. Their
		/// values become each sensor's Sensitivity on the board and are the first line of the
		/// settings file.
		/// </summary>
		private NumericUpDown[]				numericInterfaceTs;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxOutput;
		private System.Windows.Forms.CheckBox checkBoxOutput8;
		private System.Windows.Forms.CheckBox checkBoxOutput7;
		private System.Windows.Forms.CheckBox checkBoxOutput6;
		private System.Windows.Forms.CheckBox checkBoxOutput5;
		private System.Windows.Forms.CheckBox checkBoxOutput4;
		private System.Windows.Forms.CheckBox checkBoxOutput3;
		private System.Windows.Forms.CheckBox checkBoxOutput2;
		private System.Windows.Forms.CheckBox checkBoxOutput1;
		private System.Windows.Forms.GroupBox groupBoxInput;
		private System.Windows.Forms.CheckBox checkBoxInput8;
		private System.Windows.Forms.CheckBox checkBoxInput7;
		private System.Windows.Forms.CheckBox checkBoxInput6;
		private System.Windows.Forms.CheckBox checkBoxInput5;
		private System.Windows.Forms.CheckBox checkBoxInput4;
		private System.Windows.Forms.CheckBox checkBoxInput3;
		private System.Windows.Forms.CheckBox checkBoxInput2;
		private System.Windows.Forms.CheckBox checkBoxInput1;
		private System.Windows.Forms.GroupBox groupBoxSensor;
		private System.Windows.Forms.NumericUpDown numericUpDownInterfaceT8;
		private System.Windows.Forms.NumericUpDown numericUpDownInterfaceT7;
		private System.Windows.Forms.NumericUpDown numericUpDownInterfaceT1;
		private System.Windows.Forms.NumericUpDown numericUpDownInterfaceT6;
		private System.Windows.Forms.NumericUpDown numericUpDownInterfaceT5;
		private System.Windows.Forms.NumericUpDown numericUpDownInterfaceT4;
		private System.Windows.Forms.NumericUpDown numericUpDownInterfaceT3;
		private System.Windows.Forms.NumericUpDown numericUpDownInterfaceT2;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.CheckBox checkBoxInterface8;
		private System.Windows.Forms.NumericUpDown numericUpDownInterface8;
		private System.Windows.Forms.CheckBox checkBoxInterface7;
		private System.Windows.Forms.NumericUpDown numericUpDownInterface7;
		private System.Windows.Forms.CheckBox checkBoxInterface6;
		private System.Windows.Forms.NumericUpDown numericUpDownInterface1;
		private System.Windows.Forms.NumericUpDown numericUpDownInterface6;
		private System.Windows.Forms.CheckBox checkBoxInterface5;
		private System.Windows.Forms.NumericUpDown numericUpDownInterface5;
		private System.Windows.Forms.CheckBox checkBoxInterface4;
		private System.Windows.Forms.NumericUpDown numericUpDownInterface4;
		private System.Windows.Forms.CheckBox checkBoxInterface3;
		private System.Windows.Forms.NumericUpDown numericUpDownInterface3;
		private System.Windows.Forms.CheckBox checkBoxInterface2;
		private System.Windows.Forms.NumericUpDown numericUpDownInterface2;
		private System.Windows.Forms.CheckBox checkBoxInterface1;

//----------------------------------
//	Constructor
//----------------------------------
		public InterfaceKit(Phidgets.InterfaceKit phidget) : base(phidget)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			InitComponentArray();

			phidgetInterface = phidget;

			// Loading runs after the device is assigned. Setting the threshold and output controls
			// fires their change handlers, so an attached board gets the saved sensitivities and
			// output states at once.
			LoadSetting();
		}

		/// <summary>
		/// Maps the designer's 1-based control names to 0-based arrays, so index i is device
		/// channel i and the on-screen label "i" or "chi". Every handler and the settings file go
		/// through these arrays, so this must run before LoadSetting and before any event can fire.
		/// </summary>
		private void InitComponentArray()
		{
			// The eight assignments below fill indexes 0 to 7, so PORT_MAX must be at least eight.
			// The same length also decides how many fields SaveSetting writes and LoadSetting
			// reads.
			numericInterfaces = new NumericUpDown[Data.InterfaceKit.PORT_MAX];
			numericInterfaces[0] = numericUpDownInterface1;
			numericInterfaces[1] = numericUpDownInterface2;
			numericInterfaces[2] = numericUpDownInterface3;
			numericInterfaces[3] = numericUpDownInterface4;
			numericInterfaces[4] = numericUpDownInterface5;
			numericInterfaces[5] = numericUpDownInterface6;
			numericInterfaces[6] = numericUpDownInterface7;
			numericInterfaces[7] = numericUpDownInterface8;

			// Index order here must match the index each T handler uses. For example,
			// numericUpDownInterfaceT3 sits at slot 2, and its handler writes sensors[2].
			numericInterfaceTs = new NumericUpDown[Data.InterfaceKit.PORT_MAX];
			numericInterfaceTs[0] = numericUpDownInterfaceT1;
			numericInterfaceTs[1] = numericUpDownInterfaceT2;
			numericInterfaceTs[2] = numericUpDownInterfaceT3;
			numericInterfaceTs[3] = numericUpDownInterfaceT4;
			numericInterfaceTs[4] = numericUpDownInterfaceT5;
			numericInterfaceTs[5] = numericUpDownInterfaceT6;
			numericInterfaceTs[6] = numericUpDownInterfaceT7;
			numericInterfaceTs[7] = numericUpDownInterfaceT8;

			checkBoxInterfaces = new CheckBox[Data.InterfaceKit.PORT_MAX];
			checkBoxInterfaces[0] = checkBoxInterface1;
			checkBoxInterfaces[1] = checkBoxInterface2;
			checkBoxInterfaces[2] = checkBoxInterface3;
			checkBoxInterfaces[3] = checkBoxInterface4;
			checkBoxInterfaces[4] = checkBoxInterface5;
			checkBoxInterfaces[5] = checkBoxInterface6;
			checkBoxInterfaces[6] = checkBoxInterface7;
			checkBoxInterfaces[7] = checkBoxInterface8;

			checkBoxInputs = new CheckBox[Data.InterfaceKit.PORT_MAX];
			checkBoxInputs[0] = checkBoxInput1;
			checkBoxInputs[1] = checkBoxInput2;
			checkBoxInputs[2] = checkBoxInput3;
			checkBoxInputs[3] = checkBoxInput4;
			checkBoxInputs[4] = checkBoxInput5;
			checkBoxInputs[5] = checkBoxInput6;
			checkBoxInputs[6] = checkBoxInput7;
			checkBoxInputs[7] = checkBoxInput8;

			// Slot i must hold the box whose handler writes outputs[i], so OnServerReadEvent's
			// "Out" command for port i reaches output i.
			checkBoxOutputs = new CheckBox[Data.InterfaceKit.PORT_MAX];
			checkBoxOutputs[0] = checkBoxOutput1;
			checkBoxOutputs[1] = checkBoxOutput2;
			checkBoxOutputs[2] = checkBoxOutput3;
			checkBoxOutputs[3] = checkBoxOutput4;
			checkBoxOutputs[4] = checkBoxOutput5;
			checkBoxOutputs[5] = checkBoxOutput6;
			checkBoxOutputs[6] = checkBoxOutput7;
			checkBoxOutputs[7] = checkBoxOutput8;
		}

//----------------------------------
//	public Function
//----------------------------------
		public override bool Start()
		{
			try {
				// Returns false before any handler is added, so a detached board stays silent
				// until Start is called again.
				if (! CheckDeviceAttached()) return false;

				PrintType();

				// Indexes the eight threshold controls by the device's sensor count, so this
				// assumes the board reports at most eight sensors. Thresholds are pushed before
				// the handlers are added so that early reports already use them.
				for (int i=0; i<phidgetInterface.sensors.Count; i++) {
					phidgetInterface.sensors[i].Sensitivity = (int)numericInterfaceTs[i].Value;
				}

				// Handlers are added on each successful call, and nothing here removes them.
				phidgetInterface.SensorChange	+= new Phidgets.Events.SensorChangeEventHandler(OnInterfaceSensorChange);
				phidgetInterface.InputChange	+= new Phidgets.Events.InputChangeEventHandler(OnInterfaceInputChange);
			}
			catch (Exception e) {
				// Failures are reported here, including a board with more than eight sensors,
				// which runs past the threshold array. Depending on where the failure happened,
				// the handlers may not have been subscribed.
				PrintError(e.Message);
				return false;
			}
			// Reached only after the thresholds are pushed and both handlers are subscribed.
			return true;
		}

//----------------------------------
//	Eventhandler
//----------------------------------
		private void OnInterfaceSensorChange(object sender, Phidgets.Events.SensorChangeEventArgs e)
		{
			// Logs channel and raw value, for example "InterfaceKit:Sensor:3: 512".
			this.PrintDebug("InterfaceKit:Sensor:{0}: {1}", e.Index ,e.Value);

			// Marks the channel as having reported at least once; nothing shown clears it again.
			checkBoxInterfaces[e.Index].Checked = true;
			// NumericUpDown throws if the value is outside 0..1024, so a reading outside that
			// range stops this handler before anything is forwarded.
			numericInterfaces[e.Index].Value	= e.Value;

			// Lets the panel repaint before the forward below, since change events can arrive in
			// quick bursts.
			Application.DoEvents();

			// Builds the outgoing record from this device's serial number, the fixed direction
			// "In", kind "Analog", the channel and the raw value. For example, sensor 3 reading
			// 512 becomes (serial, "In", "Analog", 3, 512).
			CalviTec.Devices.Phidget.Data.InterfaceKit phidgetData
				= new CalviTec.Devices.Phidget.Data.InterfaceKit(this.SerialNumber, "In", "Analog", e.Index, e.Value);

			// Forwards the record's array form through the base class's server write event, the
			// same path the digital handler uses, so clients receive analog and digital changes in
			// one format.
			CreateServerWriteEvent(phidgetData.ToArray());
		}

		/// <summary>
		/// Mirrors a digital input change on screen, then forwards it like a sensor change. e.Index
		/// is used directly as an index into the eight-slot array.
		/// </summary>
		private void OnInterfaceInputChange(object sender, Phidgets.Events.InputChangeEventArgs e)
		{
			this.PrintDebug("InterfaceKit:Input:{0}: {1}", e.Index, e.Value);

			checkBoxInputs[e.Index].Checked	= e.Value;

			Application.DoEvents();

			// Digital states go to clients as 1 or 0, in the same numeric field used for analog
			// values.
			int value = 0;
			// For example, input 2 going high gives value 1 and the record (serial, "In",
			// "Digital", 2, 1). Going low gives 0.
			if (e.Value) {
				value = 1;
			}

			CalviTec.Devices.Phidget.Data.InterfaceKit phidgetData
				= new CalviTec.Devices.Phidget.Data.InterfaceKit(this.SerialNumber, "In", "Digital", e.Index, value);

			CreateServerWriteEvent(phidgetData.ToArray());
		}

		private void numericUpDownInterfaceT1_ValueChanged(object sender, System.EventArgs e)
		{
			// The guard is needed because this handler also fires from InitializeComponent and
			// LoadSetting, when the device may be unassigned or detached. While detached, the
			// value only stays in the control and is pushed again by Start.
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.sensors[0].Sensitivity = (int)numericInterfaceTs[0].Value;
		}

		/// <summary>
		/// Same as the channel 0 handler. The T handlers differ only in the index they write, which
		/// must equal their control's slot in numericInterfaceTs.
		/// </summary>
		private void numericUpDownInterfaceT2_ValueChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.sensors[1].Sensitivity = (int)numericInterfaceTs[1].Value;
		}

		private void numericUpDownInterfaceT3_ValueChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.sensors[2].Sensitivity = (int)numericInterfaceTs[2].Value;
		}

		private void numericUpDownInterfaceT4_ValueChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.sensors[3].Sensitivity = (int)numericInterfaceTs[3].Value;
		}

		private void numericUpDownInterfaceT5_ValueChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.sensors[4].Sensitivity = (int)numericInterfaceTs[4].Value;
		}

		private void numericUpDownInterfaceT6_ValueChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.sensors[5].Sensitivity = (int)numericInterfaceTs[5].Value;
		}

		private void numericUpDownInterfaceT7_ValueChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.sensors[6].Sensitivity = (int)numericInterfaceTs[6].Value;
		}

		private void numericUpDownInterfaceT8_ValueChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.sensors[7].Sensitivity = (int)numericInterfaceTs[7].Value;
		}

		private void checkBoxOutput1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same guard as the threshold handlers. This runs for operator clicks and for remote
			// "Out" commands, since both change Checked.
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.outputs[0] = ((CheckBox)sender).Checked;
		}

		/// <summary>
		/// Same as the output 0 handler. The state comes from sender, which here can only be
		/// checkBoxOutput2, the one control wired to this handler. It goes to outputs[1], matching
		/// that box's slot and its label "1".
		/// </summary>
		private void checkBoxOutput2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.outputs[1] = ((CheckBox)sender).Checked;
		}

		private void checkBoxOutput3_CheckedChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.outputs[2] = ((CheckBox)sender).Checked;
		}

		private void checkBoxOutput4_CheckedChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.outputs[3] = ((CheckBox)sender).Checked;
		}

		private void checkBoxOutput5_CheckedChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.outputs[4] = ((CheckBox)sender).Checked;
		}

		private void checkBoxOutput6_CheckedChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.outputs[5] = ((CheckBox)sender).Checked;
		}

		private void checkBoxOutput7_CheckedChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.outputs[6] = ((CheckBox)sender).Checked;
		}

		private void checkBoxOutput8_CheckedChanged(object sender, System.EventArgs e)
		{
			if (phidgetInterface != null && phidgetInterface.Attached) phidgetInterface.outputs[7] = ((CheckBox)sender).Checked;
		}

		/// <summary>
		/// Remote commands only change the controls; their change handlers then drive the board.
		/// Any failure, such as a value out of range, is caught below and only reported.
		/// </summary>
		public override void OnServerReadEvent(object sender, ServerEventArgs e)
		{
			try{
				// Commands not meant for this device type are ignored without any reply.
				if (CheckDeviceType(e.Args)) {
					// A null parse result is skipped silently, so malformed commands have no
					// effect.
					CalviTec.Devices.Phidget.Data.InterfaceKit phidgetData = CalviTec.Devices.Phidget.Data.InterfaceKit.Parse(e.Args);

					if (phidgetData != null) {
						// States other than "Set" and "Out" fall through and do nothing.
						switch (phidgetData.State) {
							case "Set": {
								// Port is checked against the device's sensor count, not the array
								// length. A Data value outside 0..1024 throws from the control and
								// ends up in the catch.
								if (phidgetData.Port < phidgetInterface.sensors.Count) {
									// For example, "Set" with Port 2 and Data 100 sets the
									// threshold control at slot 2 to 100. Its ValueChanged handler
									// then writes Sensitivity 100 to sensor 2 if the board is
									// attached.
									numericInterfaceTs[phidgetData.Port].Value = phidgetData.Data;
								}
								break;
							}
							case "Out": {
								// Both bounds are checked so the port exists on the board and has
								// a matching check box.
								if (phidgetData.Port < phidgetInterface.outputs.Count && phidgetData.Port < checkBoxOutputs.Length) {
									// Only 0 and 1 change an output; any other value is ignored.
									// Setting Checked to its current value fires no change event,
									// so duplicate commands do not reach the board.
									if (phidgetData.Data == 1) {
										// For example, "Out" with Port 4 and Data 1 checks the box
										// labelled "4". checkBoxOutput5_CheckedChanged then sets
										// outputs[4] to true.
										checkBoxOutputs[phidgetData.Port].Checked = true;
									}
									else if (phidgetData.Data == 0) {
										checkBoxOutputs[phidgetData.Port].Checked = false;
									}
								}
								break;
							}
						}
					}
				}
			}
			catch (Exception ex) {
				// Any failure is only reported locally; the sender gets no reply.
				PrintError(ex.Message);
			}
		}

		/// <summary>
		/// File layout is two lines, each ending with a tab after every field: eight thresholds,
		/// then eight output states as True/False. For example, "50\t50\t50\t50\t50\t50\t50\t50\t"
		/// followed by "False\tTrue\t...". LoadSetting reads fields by position, so both methods
		/// must keep the same order and count.
		/// </summary>
		public override void SaveSetting()
		{
			StreamWriter sw = null;
			// The path comes from the base class. SaveSetting and LoadSetting both call it, so
			// they read and write the same file.
			string path = GetSettingFile();

			try {
				// false overwrites any existing file rather than appending.
				sw = new StreamWriter(path, false);

				for (int i=0; i<numericInterfaceTs.Length; i++) {
					// A decimal value such as 50 is written as "50\t". Only whole numbers can be
					// entered here, which is what LoadSetting's int.Parse needs.
					sw.Write("{0}\t", numericInterfaceTs[i].Value);
				}

				sw.WriteLine();

				for (int i=0; i<checkBoxOutputs.Length; i++) {
					// bool formats as "True" or "False", which Boolean.Parse in LoadSetting
					// accepts.
					sw.Write("{0}\t", checkBoxOutputs[i].Checked);
				}

				sw.WriteLine();
			}
			catch (IOException ex) {
				// An I/O failure shows its own message, while any other failure shows a generic
				// "Saving" line with the file name.
				PrintError(ex.Message);
			}
			catch (Exception) {
				PrintError("Saving " + Path.GetFileName(path));
			}
			finally {
				// Closing in finally flushes and releases the file even after an error. A file
				// written part way is left as it is.
				if (sw != null) {
					sw.Close();
					sw = null;
				}
			}
		}

		public override void LoadSetting()
		{
			StreamReader sr = null;
			string path = GetSettingFile();

			try {
				// With no file, nothing is read. The thresholds keep their default of 50 and every
				// output stays unchecked.
				if (File.Exists(path)) {
					sr = new StreamReader(path);
					string buff = null;
					string[] split = null;

					// An empty file makes ReadLine return null. Split then throws, and the generic
					// catch reports a "Loading" error with the file name.
					buff = sr.ReadLine();
					// The trailing tab yields a ninth, empty field, which the loop never reads. A
					// line with fewer than eight fields, or a missing line, throws. Controls
					// already set keep their new values, and the rest keep their defaults.
					split = buff.Split("\t".ToCharArray());
					// Each assignment fires that control's ValueChanged handler. Because the
					// device is already assigned when the constructor calls this, an attached
					// board gets each threshold as soon as it is read.
					for (int i=0; i<numericInterfaceTs.Length;i++) {
						// Thresholds are written as whole decimals such as "50", so int.Parse
						// accepts them. A fractional value would not parse.
						numericInterfaceTs[i].Value = int.Parse(split[i]);
					}

					buff = sr.ReadLine();
					split = buff.Split("\t".ToCharArray());
					for(int i=0; i<checkBoxOutputs.Length; i++) {
						// "True" and "False" parse in any letter case, and any other text throws.
						// Each change to Checked fires that output's handler, so an attached board
						// is switched to the saved state at once.
						checkBoxOutputs[i].Checked = Boolean.Parse(split[i]);
					}
				}
			}
			catch (IOException ex) {
				// An I/O failure on load is reported as a plain message, while other load failures
				// are reported as errors.
				PrintMessage(ex.Message);
			}
			catch (Exception) {
				// Parse and format errors land here. The message names only the file, not the
				// field that failed.
				PrintError("Loading " + Path.GetFileName(path));
			}
			finally {
				// Closes the reader whether or not parsing succeeded, so the file is not left open
				// for the next SaveSetting.
				if (sr != null) {
					sr.Close();
					sr = null;
				}
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when called from Dispose(), not from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class always gets to release its own resources, whichever path was taken.
			base.Dispose( disposing );
		}


		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで
		/// 変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxOutput = new System.Windows.Forms.GroupBox();
			this.checkBoxOutput8 = new System.Windows.Forms.CheckBox();
			this.checkBoxOutput7 = new System.Windows.Forms.CheckBox();
			this.checkBoxOutput6 = new System.Windows.Forms.CheckBox();
			this.checkBoxOutput5 = new System.Windows.Forms.CheckBox();
			this.checkBoxOutput4 = new System.Windows.Forms.CheckBox();
			this.checkBoxOutput3 = new System.Windows.Forms.CheckBox();
			this.checkBoxOutput2 = new System.Windows.Forms.CheckBox();
			this.checkBoxOutput1 = new System.Windows.Forms.CheckBox();
			this.groupBoxInput = new System.Windows.Forms.GroupBox();
			this.checkBoxInput8 = new System.Windows.Forms.CheckBox();
			this.checkBoxInput7 = new System.Windows.Forms.CheckBox();
			this.checkBoxInput6 = new System.Windows.Forms.CheckBox();
			this.checkBoxInput5 = new System.Windows.Forms.CheckBox();
			this.checkBoxInput4 = new System.Windows.Forms.CheckBox();
			this.checkBoxInput3 = new System.Windows.Forms.CheckBox();
			this.checkBoxInput2 = new System.Windows.Forms.CheckBox();
			this.checkBoxInput1 = new System.Windows.Forms.CheckBox();
			this.groupBoxSensor = new System.Windows.Forms.GroupBox();
			this.numericUpDownInterfaceT8 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownInterfaceT7 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownInterfaceT1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownInterfaceT6 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownInterfaceT5 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownInterfaceT4 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownInterfaceT3 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownInterfaceT2 = new System.Windows.Forms.NumericUpDown();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.checkBoxInterface8 = new System.Windows.Forms.CheckBox();
			this.numericUpDownInterface8 = new System.Windows.Forms.NumericUpDown();
			this.checkBoxInterface7 = new System.Windows.Forms.CheckBox();
			this.numericUpDownInterface7 = new System.Windows.Forms.NumericUpDown();
			this.checkBoxInterface6 = new System.Windows.Forms.CheckBox();
			this.numericUpDownInterface1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownInterface6 = new System.Windows.Forms.NumericUpDown();
			this.checkBoxInterface5 = new System.Windows.Forms.CheckBox();
			this.numericUpDownInterface5 = new System.Windows.Forms.NumericUpDown();
			this.checkBoxInterface4 = new System.Windows.Forms.CheckBox();
			this.numericUpDownInterface4 = new System.Windows.Forms.NumericUpDown();
			this.checkBoxInterface3 = new System.Windows.Forms.CheckBox();
			this.numericUpDownInterface3 = new System.Windows.Forms.NumericUpDown();
			this.checkBoxInterface2 = new System.Windows.Forms.CheckBox();
			this.numericUpDownInterface2 = new System.Windows.Forms.NumericUpDown();
			this.checkBoxInterface1 = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBoxOutput.SuspendLayout();
			this.groupBoxInput.SuspendLayout();
			this.groupBoxSensor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface2)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.groupBoxOutput);
			this.groupBox1.Controls.Add(this.groupBoxInput);
			this.groupBox1.Controls.Add(this.groupBoxSensor);
			this.groupBox1.Size = new System.Drawing.Size(590, 147);
			// 
			// groupBoxOutput
			// 
			this.groupBoxOutput.Controls.Add(this.checkBoxOutput8);
			this.groupBoxOutput.Controls.Add(this.checkBoxOutput7);
			this.groupBoxOutput.Controls.Add(this.checkBoxOutput6);
			this.groupBoxOutput.Controls.Add(this.checkBoxOutput5);
			this.groupBoxOutput.Controls.Add(this.checkBoxOutput4);
			this.groupBoxOutput.Controls.Add(this.checkBoxOutput3);
			this.groupBoxOutput.Controls.Add(this.checkBoxOutput2);
			this.groupBoxOutput.Controls.Add(this.checkBoxOutput1);
			this.groupBoxOutput.Location = new System.Drawing.Point(289, 100);
			this.groupBoxOutput.Name = "groupBoxOutput";
			this.groupBoxOutput.Size = new System.Drawing.Size(276, 38);
			this.groupBoxOutput.TabIndex = 6;
			this.groupBoxOutput.TabStop = false;
			this.groupBoxOutput.Text = "デジタル出力";
			// 
			// checkBoxOutput8
			// 
			this.checkBoxOutput8.Location = new System.Drawing.Point(240, 16);
			this.checkBoxOutput8.Name = "checkBoxOutput8";
			this.checkBoxOutput8.Size = new System.Drawing.Size(28, 16);
			this.checkBoxOutput8.TabIndex = 8;
			this.checkBoxOutput8.Text = "7";
			this.checkBoxOutput8.CheckedChanged += new System.EventHandler(this.checkBoxOutput8_CheckedChanged);
			// 
			// checkBoxOutput7
			// 
			this.checkBoxOutput7.Location = new System.Drawing.Point(208, 16);
			this.checkBoxOutput7.Name = "checkBoxOutput7";
			this.checkBoxOutput7.Size = new System.Drawing.Size(28, 16);
			this.checkBoxOutput7.TabIndex = 7;
			this.checkBoxOutput7.Text = "6";
			this.checkBoxOutput7.CheckedChanged += new System.EventHandler(this.checkBoxOutput7_CheckedChanged);
			// 
			// checkBoxOutput6
			// 
			this.checkBoxOutput6.Location = new System.Drawing.Point(176, 16);
			this.checkBoxOutput6.Name = "checkBoxOutput6";
			this.checkBoxOutput6.Size = new System.Drawing.Size(28, 16);
			this.checkBoxOutput6.TabIndex = 6;
			this.checkBoxOutput6.Text = "5";
			this.checkBoxOutput6.CheckedChanged += new System.EventHandler(this.checkBoxOutput6_CheckedChanged);
			// 
			// checkBoxOutput5
			// 
			this.checkBoxOutput5.Location = new System.Drawing.Point(144, 16);
			this.checkBoxOutput5.Name = "checkBoxOutput5";
			this.checkBoxOutput5.Size = new System.Drawing.Size(28, 16);
			this.checkBoxOutput5.TabIndex = 5;
			this.checkBoxOutput5.Text = "4";
			this.checkBoxOutput5.CheckedChanged += new System.EventHandler(this.checkBoxOutput5_CheckedChanged);
			// 
			// checkBoxOutput4
			// 
			this.checkBoxOutput4.Location = new System.Drawing.Point(112, 16);
			this.checkBoxOutput4.Name = "checkBoxOutput4";
			this.checkBoxOutput4.Size = new System.Drawing.Size(28, 16);
			this.checkBoxOutput4.TabIndex = 4;
			this.checkBoxOutput4.Text = "3";
			this.checkBoxOutput4.CheckedChanged += new System.EventHandler(this.checkBoxOutput4_CheckedChanged);
			// 
			// checkBoxOutput3
			// 
			this.checkBoxOutput3.Location = new System.Drawing.Point(80, 16);
			this.checkBoxOutput3.Name = "checkBoxOutput3";
			this.checkBoxOutput3.Size = new System.Drawing.Size(28, 16);
			this.checkBoxOutput3.TabIndex = 3;
			this.checkBoxOutput3.Text = "2";
			this.checkBoxOutput3.CheckedChanged += new System.EventHandler(this.checkBoxOutput3_CheckedChanged);
			// 
			// checkBoxOutput2
			// 
			this.checkBoxOutput2.Location = new System.Drawing.Point(48, 16);
			this.checkBoxOutput2.Name = "checkBoxOutput2";
			this.checkBoxOutput2.Size = new System.Drawing.Size(28, 16);
			this.checkBoxOutput2.TabIndex = 2;
			this.checkBoxOutput2.Text = "1";
			this.checkBoxOutput2.CheckedChanged += new System.EventHandler(this.checkBoxOutput2_CheckedChanged);
			// 
			// checkBoxOutput1
			// 
			this.checkBoxOutput1.Location = new System.Drawing.Point(8, 16);
			this.checkBoxOutput1.Name = "checkBoxOutput1";
			this.checkBoxOutput1.Size = new System.Drawing.Size(36, 16);
			this.checkBoxOutput1.TabIndex = 1;
			this.checkBoxOutput1.Text = "0";
			this.checkBoxOutput1.CheckedChanged += new System.EventHandler(this.checkBoxOutput1_CheckedChanged);
			// 
			// groupBoxInput
			// 
			this.groupBoxInput.Controls.Add(this.checkBoxInput8);
			this.groupBoxInput.Controls.Add(this.checkBoxInput7);
			this.groupBoxInput.Controls.Add(this.checkBoxInput6);
			this.groupBoxInput.Controls.Add(this.checkBoxInput5);
			this.groupBoxInput.Controls.Add(this.checkBoxInput4);
			this.groupBoxInput.Controls.Add(this.checkBoxInput3);
			this.groupBoxInput.Controls.Add(this.checkBoxInput2);
			this.groupBoxInput.Controls.Add(this.checkBoxInput1);
			this.groupBoxInput.Location = new System.Drawing.Point(6, 100);
			this.groupBoxInput.Name = "groupBoxInput";
			this.groupBoxInput.Size = new System.Drawing.Size(272, 40);
			this.groupBoxInput.TabIndex = 5;
			this.groupBoxInput.TabStop = false;
			this.groupBoxInput.Text = "デジタル入力";
			// 
			// checkBoxInput8
			// 
			this.checkBoxInput8.Enabled = false;
			this.checkBoxInput8.Location = new System.Drawing.Point(240, 16);
			this.checkBoxInput8.Name = "checkBoxInput8";
			this.checkBoxInput8.Size = new System.Drawing.Size(28, 16);
			this.checkBoxInput8.TabIndex = 44;
			this.checkBoxInput8.TabStop = false;
			this.checkBoxInput8.Text = "7";
			// 
			// checkBoxInput7
			// 
			this.checkBoxInput7.Enabled = false;
			this.checkBoxInput7.Location = new System.Drawing.Point(208, 16);
			this.checkBoxInput7.Name = "checkBoxInput7";
			this.checkBoxInput7.Size = new System.Drawing.Size(28, 16);
			this.checkBoxInput7.TabIndex = 43;
			this.checkBoxInput7.TabStop = false;
			this.checkBoxInput7.Text = "6";
			// 
			// checkBoxInput6
			// 
			this.checkBoxInput6.Enabled = false;
			this.checkBoxInput6.Location = new System.Drawing.Point(176, 16);
			this.checkBoxInput6.Name = "checkBoxInput6";
			this.checkBoxInput6.Size = new System.Drawing.Size(28, 16);
			this.checkBoxInput6.TabIndex = 42;
			this.checkBoxInput6.TabStop = false;
			this.checkBoxInput6.Text = "5";
			// 
			// checkBoxInput5
			// 
			this.checkBoxInput5.Enabled = false;
			this.checkBoxInput5.Location = new System.Drawing.Point(144, 16);
			this.checkBoxInput5.Name = "checkBoxInput5";
			this.checkBoxInput5.Size = new System.Drawing.Size(28, 16);
			this.checkBoxInput5.TabIndex = 41;
			this.checkBoxInput5.TabStop = false;
			this.checkBoxInput5.Text = "4";
			// 
			// checkBoxInput4
			// 
			this.checkBoxInput4.Enabled = false;
			this.checkBoxInput4.Location = new System.Drawing.Point(112, 16);
			this.checkBoxInput4.Name = "checkBoxInput4";
			this.checkBoxInput4.Size = new System.Drawing.Size(28, 16);
			this.checkBoxInput4.TabIndex = 40;
			this.checkBoxInput4.TabStop = false;
			this.checkBoxInput4.Text = "3";
			// 
			// checkBoxInput3
			// 
			this.checkBoxInput3.Enabled = false;
			this.checkBoxInput3.Location = new System.Drawing.Point(80, 16);
			this.checkBoxInput3.Name = "checkBoxInput3";
			this.checkBoxInput3.Size = new System.Drawing.Size(28, 16);
			this.checkBoxInput3.TabIndex = 39;
			this.checkBoxInput3.TabStop = false;
			this.checkBoxInput3.Text = "2";
			// 
			// checkBoxInput2
			// 
			this.checkBoxInput2.Enabled = false;
			this.checkBoxInput2.Location = new System.Drawing.Point(48, 16);
			this.checkBoxInput2.Name = "checkBoxInput2";
			this.checkBoxInput2.Size = new System.Drawing.Size(28, 16);
			this.checkBoxInput2.TabIndex = 2;
			this.checkBoxInput2.TabStop = false;
			this.checkBoxInput2.Text = "1";
			// 
			// checkBoxInput1
			// 
			this.checkBoxInput1.Enabled = false;
			this.checkBoxInput1.Location = new System.Drawing.Point(8, 16);
			this.checkBoxInput1.Name = "checkBoxInput1";
			this.checkBoxInput1.Size = new System.Drawing.Size(36, 16);
			this.checkBoxInput1.TabIndex = 1;
			this.checkBoxInput1.TabStop = false;
			this.checkBoxInput1.Text = "0";
			// 
			// groupBoxSensor
			// 
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterfaceT8);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterfaceT7);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterfaceT1);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterfaceT6);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterfaceT5);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterfaceT4);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterfaceT3);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterfaceT2);
			this.groupBoxSensor.Controls.Add(this.label15);
			this.groupBoxSensor.Controls.Add(this.label14);
			this.groupBoxSensor.Controls.Add(this.checkBoxInterface8);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterface8);
			this.groupBoxSensor.Controls.Add(this.checkBoxInterface7);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterface7);
			this.groupBoxSensor.Controls.Add(this.checkBoxInterface6);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterface1);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterface6);
			this.groupBoxSensor.Controls.Add(this.checkBoxInterface5);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterface5);
			this.groupBoxSensor.Controls.Add(this.checkBoxInterface4);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterface4);
			this.groupBoxSensor.Controls.Add(this.checkBoxInterface3);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterface3);
			this.groupBoxSensor.Controls.Add(this.checkBoxInterface2);
			this.groupBoxSensor.Controls.Add(this.numericUpDownInterface2);
			this.groupBoxSensor.Controls.Add(this.checkBoxInterface1);
			this.groupBoxSensor.Location = new System.Drawing.Point(6, 14);
			this.groupBoxSensor.Name = "groupBoxSensor";
			this.groupBoxSensor.Size = new System.Drawing.Size(448, 82);
			this.groupBoxSensor.TabIndex = 4;
			this.groupBoxSensor.TabStop = false;
			this.groupBoxSensor.Text = "センサ";
			// 
			// numericUpDownInterfaceT8
			// 
			this.numericUpDownInterfaceT8.Location = new System.Drawing.Point(392, 53);
			this.numericUpDownInterfaceT8.Maximum = new decimal(new int[] {
																			   1024,
																			   0,
																			   0,
																			   0});
			this.numericUpDownInterfaceT8.Name = "numericUpDownInterfaceT8";
			this.numericUpDownInterfaceT8.Size = new System.Drawing.Size(40, 19);
			this.numericUpDownInterfaceT8.TabIndex = 16;
			this.numericUpDownInterfaceT8.Value = new decimal(new int[] {
																			50,
																			0,
																			0,
																			0});
			this.numericUpDownInterfaceT8.ValueChanged += new System.EventHandler(this.numericUpDownInterfaceT8_ValueChanged);
			// 
			// numericUpDownInterfaceT7
			// 
			this.numericUpDownInterfaceT7.Location = new System.Drawing.Point(344, 53);
			this.numericUpDownInterfaceT7.Maximum = new decimal(new int[] {
																			   1024,
																			   0,
																			   0,
																			   0});
			this.numericUpDownInterfaceT7.Name = "numericUpDownInterfaceT7";
			this.numericUpDownInterfaceT7.Size = new System.Drawing.Size(40, 19);
			this.numericUpDownInterfaceT7.TabIndex = 15;
			this.numericUpDownInterfaceT7.Value = new decimal(new int[] {
																			50,
																			0,
																			0,
																			0});
			this.numericUpDownInterfaceT7.ValueChanged += new System.EventHandler(this.numericUpDownInterfaceT7_ValueChanged);
			// 
			// numericUpDownInterfaceT1
			// 
			this.numericUpDownInterfaceT1.Location = new System.Drawing.Point(56, 53);
			this.numericUpDownInterfaceT1.Maximum = new decimal(new int[] {
																			  1024,
																			  0,
																			  0,
																			  0});
			this.numericUpDownInterfaceT1.Name = "numericUpDownInterfaceT1";
			this.numericUpDownInterfaceT1.Size = new System.Drawing.Size(40, 19);
			this.numericUpDownInterfaceT1.TabIndex = 9;
			this.numericUpDownInterfaceT1.Value = new decimal(new int[] {
																			50,
																			0,
																			0,
																			0});
			this.numericUpDownInterfaceT1.ValueChanged += new System.EventHandler(this.numericUpDownInterfaceT1_ValueChanged);
			// 
			// numericUpDownInterfaceT6
			// 
			this.numericUpDownInterfaceT6.Location = new System.Drawing.Point(296, 53);
			this.numericUpDownInterfaceT6.Maximum = new decimal(new int[] {
																			   1024,
																			   0,
																			   0,
																			   0});
			this.numericUpDownInterfaceT6.Name = "numericUpDownInterfaceT6";
			this.numericUpDownInterfaceT6.Size = new System.Drawing.Size(40, 19);
			this.numericUpDownInterfaceT6.TabIndex = 14;
			this.numericUpDownInterfaceT6.Value = new decimal(new int[] {
																			50,
																			0,
																			0,
																			0});
			this.numericUpDownInterfaceT6.ValueChanged += new System.EventHandler(this.numericUpDownInterfaceT6_ValueChanged);
			// 
			// numericUpDownInterfaceT5
			// 
			this.numericUpDownInterfaceT5.Location = new System.Drawing.Point(248, 53);
			this.numericUpDownInterfaceT5.Maximum = new decimal(new int[] {
																			   1024,
																			   0,
																			   0,
																			   0});
			this.numericUpDownInterfaceT5.Name = "numericUpDownInterfaceT5";
			this.numericUpDownInterfaceT5.Size = new System.Drawing.Size(40, 19);
			this.numericUpDownInterfaceT5.TabIndex = 13;
			this.numericUpDownInterfaceT5.Value = new decimal(new int[] {
																			50,
																			0,
																			0,
																			0});
			this.numericUpDownInterfaceT5.ValueChanged += new System.EventHandler(this.numericUpDownInterfaceT5_ValueChanged);
			// 
			// numericUpDownInterfaceT4
			// 
			this.numericUpDownInterfaceT4.Location = new System.Drawing.Point(200, 53);
			this.numericUpDownInterfaceT4.Maximum = new decimal(new int[] {
																			   1024,
																			   0,
																			   0,
																			   0});
			this.numericUpDownInterfaceT4.Name = "numericUpDownInterfaceT4";
			this.numericUpDownInterfaceT4.Size = new System.Drawing.Size(40, 19);
			this.numericUpDownInterfaceT4.TabIndex = 12;
			this.numericUpDownInterfaceT4.Value = new decimal(new int[] {
																			50,
																			0,
																			0,
																			0});
			this.numericUpDownInterfaceT4.ValueChanged += new System.EventHandler(this.numericUpDownInterfaceT4_ValueChanged);
			// 
			// numericUpDownInterfaceT3
			// 
			this.numericUpDownInterfaceT3.Location = new System.Drawing.Point(152, 53);
			this.numericUpDownInterfaceT3.Maximum = new decimal(new int[] {
																			   1024,
																			   0,
																			   0,
																			   0});
			this.numericUpDownInterfaceT3.Name = "numericUpDownInterfaceT3";
			this.numericUpDownInterfaceT3.Size = new System.Drawing.Size(40, 19);
			this.numericUpDownInterfaceT3.TabIndex = 11;
			this.numericUpDownInterfaceT3.Value = new decimal(new int[] {
																			50,
																			0,
																			0,
																			0});
			this.numericUpDownInterfaceT3.ValueChanged += new System.EventHandler(this.numericUpDownInterfaceT3_ValueChanged);
			// 
			// numericUpDownInterfaceT2
			// 
			this.numericUpDownInterfaceT2.Location = new System.Drawing.Point(104, 53);
			this.numericUpDownInterfaceT2.Maximum = new decimal(new int[] {
																			   1024,
																			   0,
																			   0,
																			   0});
			this.numericUpDownInterfaceT2.Name = "numericUpDownInterfaceT2";
			this.numericUpDownInterfaceT2.Size = new System.Drawing.Size(40, 19);
			this.numericUpDownInterfaceT2.TabIndex = 10;
			this.numericUpDownInterfaceT2.Value = new decimal(new int[] {
																			50,
																			0,
																			0,
																			0});
			this.numericUpDownInterfaceT2.ValueChanged += new System.EventHandler(this.numericUpDownInterfaceT2_ValueChanged);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 29);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(40, 16);
			this.label15.TabIndex = 38;
			this.label15.Text = "値:";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 53);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(32, 16);
			this.label14.TabIndex = 37;
			this.label14.Text = "閾値:";
			// 
			// checkBoxInterface8
			// 
			this.checkBoxInterface8.Enabled = false;
			this.checkBoxInterface8.Location = new System.Drawing.Point(384, 13);
			this.checkBoxInterface8.Name = "checkBoxInterface8";
			this.checkBoxInterface8.Size = new System.Drawing.Size(48, 16);
			this.checkBoxInterface8.TabIndex = 36;
			this.checkBoxInterface8.TabStop = false;
			this.checkBoxInterface8.Text = "ch7";
			// 
			// numericUpDownInterface8
			// 
			this.numericUpDownInterface8.Location = new System.Drawing.Point(384, 29);
			this.numericUpDownInterface8.Maximum = new decimal(new int[] {
																			 1024,
																			 0,
																			 0,
																			 0});
			this.numericUpDownInterface8.Name = "numericUpDownInterface8";
			this.numericUpDownInterface8.ReadOnly = true;
			this.numericUpDownInterface8.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownInterface8.TabIndex = 8;
			// 
			// checkBoxInterface7
			// 
			this.checkBoxInterface7.Enabled = false;
			this.checkBoxInterface7.Location = new System.Drawing.Point(336, 13);
			this.checkBoxInterface7.Name = "checkBoxInterface7";
			this.checkBoxInterface7.Size = new System.Drawing.Size(48, 16);
			this.checkBoxInterface7.TabIndex = 34;
			this.checkBoxInterface7.TabStop = false;
			this.checkBoxInterface7.Text = "ch6";
			// 
			// numericUpDownInterface7
			// 
			this.numericUpDownInterface7.Location = new System.Drawing.Point(336, 29);
			this.numericUpDownInterface7.Maximum = new decimal(new int[] {
																			 1024,
																			 0,
																			 0,
																			 0});
			this.numericUpDownInterface7.Name = "numericUpDownInterface7";
			this.numericUpDownInterface7.ReadOnly = true;
			this.numericUpDownInterface7.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownInterface7.TabIndex = 7;
			// 
			// checkBoxInterface6
			// 
			this.checkBoxInterface6.Enabled = false;
			this.checkBoxInterface6.Location = new System.Drawing.Point(288, 13);
			this.checkBoxInterface6.Name = "checkBoxInterface6";
			this.checkBoxInterface6.Size = new System.Drawing.Size(48, 16);
			this.checkBoxInterface6.TabIndex = 32;
			this.checkBoxInterface6.TabStop = false;
			this.checkBoxInterface6.Text = "ch5";
			// 
			// numericUpDownInterface1
			// 
			this.numericUpDownInterface1.Location = new System.Drawing.Point(48, 29);
			this.numericUpDownInterface1.Maximum = new decimal(new int[] {
																			 1024,
																			 0,
																			 0,
																			 0});
			this.numericUpDownInterface1.Name = "numericUpDownInterface1";
			this.numericUpDownInterface1.ReadOnly = true;
			this.numericUpDownInterface1.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownInterface1.TabIndex = 1;
			// 
			// numericUpDownInterface6
			// 
			this.numericUpDownInterface6.Location = new System.Drawing.Point(288, 29);
			this.numericUpDownInterface6.Maximum = new decimal(new int[] {
																			 1024,
																			 0,
																			 0,
																			 0});
			this.numericUpDownInterface6.Name = "numericUpDownInterface6";
			this.numericUpDownInterface6.ReadOnly = true;
			this.numericUpDownInterface6.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownInterface6.TabIndex = 6;
			// 
			// checkBoxInterface5
			// 
			this.checkBoxInterface5.Enabled = false;
			this.checkBoxInterface5.Location = new System.Drawing.Point(240, 13);
			this.checkBoxInterface5.Name = "checkBoxInterface5";
			this.checkBoxInterface5.Size = new System.Drawing.Size(48, 16);
			this.checkBoxInterface5.TabIndex = 30;
			this.checkBoxInterface5.TabStop = false;
			this.checkBoxInterface5.Text = "ch4";
			// 
			// numericUpDownInterface5
			// 
			this.numericUpDownInterface5.Location = new System.Drawing.Point(240, 29);
			this.numericUpDownInterface5.Maximum = new decimal(new int[] {
																			 1024,
																			 0,
																			 0,
																			 0});
			this.numericUpDownInterface5.Name = "numericUpDownInterface5";
			this.numericUpDownInterface5.ReadOnly = true;
			this.numericUpDownInterface5.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownInterface5.TabIndex = 5;
			// 
			// checkBoxInterface4
			// 
			this.checkBoxInterface4.Enabled = false;
			this.checkBoxInterface4.Location = new System.Drawing.Point(192, 13);
			this.checkBoxInterface4.Name = "checkBoxInterface4";
			this.checkBoxInterface4.Size = new System.Drawing.Size(48, 16);
			this.checkBoxInterface4.TabIndex = 28;
			this.checkBoxInterface4.TabStop = false;
			this.checkBoxInterface4.Text = "ch3";
			// 
			// numericUpDownInterface4
			// 
			this.numericUpDownInterface4.Location = new System.Drawing.Point(192, 29);
			this.numericUpDownInterface4.Maximum = new decimal(new int[] {
																			 1024,
																			 0,
																			 0,
																			 0});
			this.numericUpDownInterface4.Name = "numericUpDownInterface4";
			this.numericUpDownInterface4.ReadOnly = true;
			this.numericUpDownInterface4.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownInterface4.TabIndex = 4;
			// 
			// checkBoxInterface3
			// 
			this.checkBoxInterface3.Enabled = false;
			this.checkBoxInterface3.Location = new System.Drawing.Point(144, 13);
			this.checkBoxInterface3.Name = "checkBoxInterface3";
			this.checkBoxInterface3.Size = new System.Drawing.Size(48, 16);
			this.checkBoxInterface3.TabIndex = 26;
			this.checkBoxInterface3.TabStop = false;
			this.checkBoxInterface3.Text = "ch2";
			// 
			// numericUpDownInterface3
			// 
			this.numericUpDownInterface3.Location = new System.Drawing.Point(144, 29);
			this.numericUpDownInterface3.Maximum = new decimal(new int[] {
																			 1024,
																			 0,
																			 0,
																			 0});
			this.numericUpDownInterface3.Name = "numericUpDownInterface3";
			this.numericUpDownInterface3.ReadOnly = true;
			this.numericUpDownInterface3.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownInterface3.TabIndex = 3;
			// 
			// checkBoxInterface2
			// 
			this.checkBoxInterface2.Enabled = false;
			this.checkBoxInterface2.Location = new System.Drawing.Point(96, 13);
			this.checkBoxInterface2.Name = "checkBoxInterface2";
			this.checkBoxInterface2.Size = new System.Drawing.Size(48, 16);
			this.checkBoxInterface2.TabIndex = 24;
			this.checkBoxInterface2.TabStop = false;
			this.checkBoxInterface2.Text = "ch1";
			// 
			// numericUpDownInterface2
			// 
			this.numericUpDownInterface2.Location = new System.Drawing.Point(96, 29);
			this.numericUpDownInterface2.Maximum = new decimal(new int[] {
																			 1024,
																			 0,
																			 0,
																			 0});
			this.numericUpDownInterface2.Name = "numericUpDownInterface2";
			this.numericUpDownInterface2.ReadOnly = true;
			this.numericUpDownInterface2.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownInterface2.TabIndex = 2;
			// 
			// checkBoxInterface1
			// 
			this.checkBoxInterface1.Enabled = false;
			this.checkBoxInterface1.Location = new System.Drawing.Point(48, 13);
			this.checkBoxInterface1.Name = "checkBoxInterface1";
			this.checkBoxInterface1.Size = new System.Drawing.Size(48, 16);
			this.checkBoxInterface1.TabIndex = 22;
			this.checkBoxInterface1.TabStop = false;
			this.checkBoxInterface1.Text = "ch0";
			// 
			// InterfaceKit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.Name = "InterfaceKit";
			this.Size = new System.Drawing.Size(601, 157);
			this.groupBox1.ResumeLayout(false);
			this.groupBoxOutput.ResumeLayout(false);
			this.groupBoxInput.ResumeLayout(false);
			this.groupBoxSensor.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterfaceT2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterface2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
