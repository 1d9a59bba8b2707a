/*
 * Wraps a Phidget temperature sensor in a Windows Forms control. The constructor builds the
 * controls, casts the device and loads the saved threshold. Start then applies that threshold as
 * thermocouple sensitivity and subscribes to temperature changes. Each change is offset by the
 * zero-point control, shown in two read-only boxes and sent out as a data record. Incoming "Set"
 * records can change the threshold or the zero point, and only the threshold is saved to and
 * loaded from the settings file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

using Phidgets;
using Phidgets.Events;

using CalviTec.Devices.Phidget.Data;

namespace CalviTec.Devices.Phidget.Control
{
    /// <summary>
    /// 温度センサー
    /// </summary>
    public class Temperature : Base
    {
		private Phidgets.TemperatureSensor phidgetTemperature = null;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDownThreshold;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownValueThermocouple;
        private System.Windows.Forms.NumericUpDown numericUpDownValueAmbient;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownZero;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// □コンストラクタ
        /// </summary>
        public Temperature(Phidgets.Phidget phidget) : base(phidget) {
          
            InitializeComponent();

            // The cast throws if the device is not a TemperatureSensor. It must come before
            // LoadSetting, whose threshold change reaches the ValueChanged handler that reads this
            // field.
            phidgetTemperature = (Phidgets.TemperatureSensor)phidget;

            LoadSetting();
        }

        
        /// <summary>
        /// 機器を起動する。
        /// </summary>
        public override bool Start() {
            try {
                if (!CheckDeviceAttached()) {
                    return false;
                }
                
                PrintType();

                // Only the first thermocouple gets the threshold as sensitivity. A failure here or
                // in the subscription is reported, and Start returns false.
                phidgetTemperature.thermocouples[0].Sensitivity = (double)numericUpDownThreshold.Value;

                phidgetTemperature.TemperatureChange += new TemperatureChangeEventHandler(OnTemperatureChange);
            }
            catch (Exception e) {

                PrintError(e.Message);
                return false;
            }
            return true;
        }

        private void OnTemperatureChange(object sender, TemperatureChangeEventArgs args)
        {

            // Both readings subtract the same zero offset and are rounded to two places with
            // Math.Round's default round-to-even rule. For example, 25.437 with a zero of 0.5
            // gives 24.937, which becomes 24.94.
            double thermo_celsius = Math.Round(args.Temperature - (double)numericUpDownZero.Value, 2);
            double ambient_celsius = Math.Round(phidgetTemperature.ambientSensor.Temperature - (double)numericUpDownZero.Value, 2);
            PrintDebug("{0:000.00} || {1:000.00}", thermo_celsius, ambient_celsius);

            // These boxes accept -200 to 1600, so an offset reading outside that range makes the
            // assignment throw.
            numericUpDownValueThermocouple.Value = (decimal)thermo_celsius;
            numericUpDownValueAmbient.Value = (decimal)ambient_celsius;

            // The record carries the serial number, the fixed state "In" and both offset values.
            CalviTec.Devices.Phidget.Data.Temperature data = new CalviTec.Devices.Phidget.Data.Temperature(SerialNumber, "In", thermo_celsius, ambient_celsius);
            CreateServerWriteEvent(data.ToArray());
        }

        /// <summary>
        /// 感度
        /// </summary>
        private void numericUpDownThreshold_ValueChanged(object sender, EventArgs e)
        {
            // The guard is needed because LoadSetting changes this value in the constructor,
            // before the device is attached.
            if (phidgetTemperature != null && phidgetTemperature.Attached)
            {
                phidgetTemperature.thermocouples[0].Sensitivity = (double)numericUpDownThreshold.Value;
            }
        }

        /// <summary>
        /// データ受信イベント
        /// </summary>
        public override void OnServerReadEvent(object sender, ServerEventArgs e) {
            try {
                // Only "Set" records with SubType Threshold or Zero act, and others are ignored.
                // Setting the threshold raises ValueChanged, which pushes it to the device. An
                // out-of-range value throws and is reported below.
                if (CheckDeviceType(e.Args)) {
                    CalviTec.Devices.Phidget.Data.Temperature data = CalviTec.Devices.Phidget.Data.Temperature.Parse(e.Args);

                    switch (data.State) {
                        case "Set":
                            switch (data.SubType)
                            {
                                case "Threshold":
                                    numericUpDownThreshold.Value = (decimal)data.Data;
                                    break;
                                case "Zero":
                                    numericUpDownZero.Value = (decimal)data.Data;
                                    break;
                            }
                        break;
                    }
                }
            }
            catch (System.Exception ex) {
                PrintError(ex.Message);
            }
        }        
        #region 設定保存

		/// <summary>
		/// 設定保存
		/// </summary>
		public override void SaveSetting()
		{
			StreamWriter sw = null;
			string fileName = GetSettingFile();

			try
			{
				// The file is overwritten and holds only the threshold, so the zero point returns
				// to its default of 0 each time the control is constructed.
				sw = new StreamWriter(fileName, false);
				sw.WriteLine("{0}", numericUpDownThreshold.Value);
                sw.WriteLine();
            }
            catch (IOException ex)
            {
                PrintError(ex.Message);
            }
            catch (System.Exception)
			{
				PrintError("Saving " + Path.GetFileName(fileName));
			}
			finally
			{
				if (sw != null)
				{
					sw.Close();
					sw = null;
				}
			}
		}

		/// <summary>
		/// 設定読込
		/// </summary>
		public override void LoadSetting()
		{
			StreamReader sr = null;
			string fileName = GetSettingFile();

			try
			{
				if (File.Exists(fileName))
				{
					sr = new StreamReader(fileName);
					string line = null;

					line = sr.ReadLine();
                    // Only the first line is read. A missing file keeps the designer value of 1.0,
                    // and an unparsable or out-of-range line falls into the general catch.
                    numericUpDownThreshold.Value = decimal.Parse(line);
                }
			}
			catch (IOException ex)
			{
				PrintMessage(ex.Message);
			}
			catch (System.Exception)
			{
				PrintError("Loading " + Path.GetFileName(fileName)); 
			}
			finally
			{
				if (sr != null)
				{
					sr.Close();
					sr = null;
				}
			}
		}
        #endregion

        /// <summary>
        /// クリーンアップ
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownThreshold = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownValueThermocouple = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownValueAmbient = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownZero = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValueThermocouple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValueAmbient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZero)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDownZero);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericUpDownValueThermocouple);
            this.groupBox1.Controls.Add(this.numericUpDownValueAmbient);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericUpDownThreshold);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Size = new System.Drawing.Size(239, 65);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(11, 46);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 16);
            this.label7.TabIndex = 36;
            this.label7.Text = "閾値:";
            // 
            // numericUpDownThreshold
            // 
            this.numericUpDownThreshold.DecimalPlaces = 1;
            this.numericUpDownThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownThreshold.Location = new System.Drawing.Point(57, 43);
            this.numericUpDownThreshold.Maximum = new decimal(new int[] {
            1600,
            0,
            0,
            0});
            this.numericUpDownThreshold.Name = "numericUpDownThreshold";
            this.numericUpDownThreshold.Size = new System.Drawing.Size(60, 19);
            this.numericUpDownThreshold.TabIndex = 32;
            this.numericUpDownThreshold.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownThreshold.ValueChanged += new System.EventHandler(this.numericUpDownThreshold_ValueChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(11, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 18);
            this.label3.TabIndex = 34;
            this.label3.Text = "熱電対:";
            // 
            // numericUpDownValueThermocouple
            // 
            this.numericUpDownValueThermocouple.DecimalPlaces = 2;
            this.numericUpDownValueThermocouple.Location = new System.Drawing.Point(57, 16);
            this.numericUpDownValueThermocouple.Maximum = new decimal(new int[] {
            1600,
            0,
            0,
            0});
            this.numericUpDownValueThermocouple.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.numericUpDownValueThermocouple.Name = "numericUpDownValueThermocouple";
            this.numericUpDownValueThermocouple.ReadOnly = true;
            this.numericUpDownValueThermocouple.Size = new System.Drawing.Size(60, 19);
            this.numericUpDownValueThermocouple.TabIndex = 30;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(128, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 18);
            this.label1.TabIndex = 38;
            this.label1.Text = "気温:";
            // 
            // numericUpDownValueAmbient
            // 
            this.numericUpDownValueAmbient.DecimalPlaces = 2;
            this.numericUpDownValueAmbient.Location = new System.Drawing.Point(173, 16);
            this.numericUpDownValueAmbient.Maximum = new decimal(new int[] {
            1600,
            0,
            0,
            0});
            this.numericUpDownValueAmbient.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.numericUpDownValueAmbient.Name = "numericUpDownValueAmbient";
            this.numericUpDownValueAmbient.ReadOnly = true;
            this.numericUpDownValueAmbient.Size = new System.Drawing.Size(60, 19);
            this.numericUpDownValueAmbient.TabIndex = 37;
            // 
            // numericUpDownZero
            // 
            this.numericUpDownZero.DecimalPlaces = 1;
            this.numericUpDownZero.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownZero.Location = new System.Drawing.Point(173, 42);
            this.numericUpDownZero.Maximum = new decimal(new int[] {
            1600,
            0,
            0,
            0});
            this.numericUpDownZero.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.numericUpDownZero.Name = "numericUpDownZero";
            this.numericUpDownZero.Size = new System.Drawing.Size(60, 19);
            this.numericUpDownZero.TabIndex = 39;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(127, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 14);
            this.label2.TabIndex = 40;
            this.label2.Text = "ゼロ点:";
            // 
            // Temperature
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "Temperature";
            this.Size = new System.Drawing.Size(250, 75);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValueThermocouple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValueAmbient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZero)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
