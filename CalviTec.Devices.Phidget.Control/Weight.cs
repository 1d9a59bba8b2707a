/*
 * Shows and adjusts a weight sensor on a panel, and reports its readings as messages. The
 * constructor casts the device and restores the saved threshold and zero offset into their boxes.
 * Start then applies the threshold and subscribes OnWeightChange. Each reading has the offset in
 * numericUpDownZero subtracted before it is shown and handed to CreateServerWriteEvent, so that
 * box is the state shared by the sensor handler, the adjust and clear buttons, and remote Set
 * commands. Remote messages only change the boxes, and from there the threshold handler carries a
 * change to the sensor, while a new offset takes effect on the next reading.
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
    /// 重さセンサー
    /// </summary>
    public class Weight : Base
    {
        /// <summary>
        /// Null until the constructor assigns it, so the threshold handler checks it for null and
        /// attachment before touching the sensor.
        /// </summary>
        private Phidgets.WeightSensor phidgetWeight = null;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Sensitivity passed to the sensor, 0 to 136 in steps of 0.1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownWeightThreshold;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Shows the last offset-corrected reading, and is also the value that buttonAjust folds
        /// into the offset.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownWeight;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button buttonAjust;
        /// <summary>
        /// Holds the zero offset, -136 to 136, which OnWeightChange subtracts from every raw
        /// reading.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownZero;
        private System.Windows.Forms.GroupBox groupBoxZero;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// クリーンアップ
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownWeightThreshold = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownWeight = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.buttonAjust = new System.Windows.Forms.Button();
            this.numericUpDownZero = new System.Windows.Forms.NumericUpDown();
            this.groupBoxZero = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeightThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZero)).BeginInit();
            this.groupBoxZero.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBoxZero);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.numericUpDownWeightThreshold);
            this.groupBox1.Controls.Add(this.numericUpDownWeight);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Location = new System.Drawing.Point(9, 3);
            this.groupBox1.Size = new System.Drawing.Size(225, 94);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(90, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 16);
            this.label1.TabIndex = 44;
            this.label1.Text = "kg";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(116, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 16);
            this.label8.TabIndex = 43;
            this.label8.Text = "閾値:";
            // 
            // numericUpDownWeightThreshold
            // 
            this.numericUpDownWeightThreshold.DecimalPlaces = 1;
            this.numericUpDownWeightThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownWeightThreshold.Location = new System.Drawing.Point(148, 18);
            this.numericUpDownWeightThreshold.Maximum = new decimal(new int[] {
            136,
            0,
            0,
            0});
            this.numericUpDownWeightThreshold.Name = "numericUpDownWeightThreshold";
            this.numericUpDownWeightThreshold.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownWeightThreshold.TabIndex = 41;
            this.numericUpDownWeightThreshold.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownWeightThreshold.ValueChanged += new System.EventHandler(this.numericUpDownWeightThreshold_ValueChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(5, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 16);
            this.label5.TabIndex = 42;
            this.label5.Text = "重量:";
            // 
            // numericUpDownWeight
            // 
            this.numericUpDownWeight.DecimalPlaces = 1;
            this.numericUpDownWeight.Location = new System.Drawing.Point(37, 18);
            this.numericUpDownWeight.Maximum = new decimal(new int[] {
            136,
            0,
            0,
            0});
            this.numericUpDownWeight.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.numericUpDownWeight.Name = "numericUpDownWeight";
            this.numericUpDownWeight.ReadOnly = true;
            this.numericUpDownWeight.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownWeight.TabIndex = 40;
            this.numericUpDownWeight.ValueChanged += new System.EventHandler(this.numericUpDownWeight_ValueChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(201, 18);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(24, 16);
            this.label17.TabIndex = 45;
            this.label17.Text = "kg";
            // 
            // buttonAjust
            // 
            this.buttonAjust.Location = new System.Drawing.Point(89, 18);
            this.buttonAjust.Name = "buttonAjust";
            this.buttonAjust.Size = new System.Drawing.Size(47, 20);
            this.buttonAjust.TabIndex = 46;
            this.buttonAjust.Text = "補正";
            this.buttonAjust.UseVisualStyleBackColor = true;
            this.buttonAjust.Click += new System.EventHandler(this.buttonAjust_Click);
            // 
            // numericUpDownZero
            // 
            this.numericUpDownZero.DecimalPlaces = 1;
            this.numericUpDownZero.Location = new System.Drawing.Point(11, 19);
            this.numericUpDownZero.Maximum = new decimal(new int[] {
            136,
            0,
            0,
            0});
            this.numericUpDownZero.Minimum = new decimal(new int[] {
            136,
            0,
            0,
            -2147483648});
            this.numericUpDownZero.Name = "numericUpDownZero";
            this.numericUpDownZero.ReadOnly = true;
            this.numericUpDownZero.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownZero.TabIndex = 47;
            this.numericUpDownZero.ValueChanged += new System.EventHandler(this.numericUpDownZero_ValueChanged);
            // 
            // groupBoxZero
            // 
            this.groupBoxZero.Controls.Add(this.label2);
            this.groupBoxZero.Controls.Add(this.buttonClear);
            this.groupBoxZero.Controls.Add(this.numericUpDownZero);
            this.groupBoxZero.Controls.Add(this.buttonAjust);
            this.groupBoxZero.Location = new System.Drawing.Point(7, 40);
            this.groupBoxZero.Name = "groupBoxZero";
            this.groupBoxZero.Size = new System.Drawing.Size(212, 48);
            this.groupBoxZero.TabIndex = 49;
            this.groupBoxZero.TabStop = false;
            this.groupBoxZero.Text = "ゼロ点";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(65, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 16);
            this.label2.TabIndex = 49;
            this.label2.Text = "kg";
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(142, 18);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(59, 20);
            this.buttonClear.TabIndex = 48;
            this.buttonClear.Text = "クリア";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // Weight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "Weight";
            this.Size = new System.Drawing.Size(237, 100);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeightThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZero)).EndInit();
            this.groupBoxZero.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// □コンストラクタ
        /// </summary>
        public Weight(Phidgets.Phidget phidget) : base(phidget) {
            InitializeComponent();
            
            // Throws InvalidCastException unless the device is a WeightSensor.
            phidgetWeight = (Phidgets.WeightSensor)phidget;

            // Must follow InitializeComponent, since loading writes into the boxes.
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

                // The sensitivity is set before subscribing, so the first events already use the
                // loaded threshold.
                phidgetWeight.sensor.Sensitivity = (double)numericUpDownWeightThreshold.Value;

                // From here on, each reading arrives through OnWeightChange.
                phidgetWeight.WeightChange += new WeightChangeEventHandler(OnWeightChange);
            }
            catch (Exception e)
            {
                
                PrintError(e.Message);
                return false;
            }

            return true;
        }


        private void OnWeightChange(object sender, WeightChangeEventArgs args)
        {
            // Raw reading minus the zero offset, rounded to two places; e.g. raw 12.347 with
            // offset 2.0 gives 10.35. Clients get this two-place value, while the box shows one
            // decimal.
            double weight = Math.Round(args.Weight - (double)numericUpDownZero.Value, 2);
            PrintDebug("Weight:{0}", weight);

            // The box shows -20..136 and stays at its end beyond that; clients get the reading
            // itself.
            this.numericUpDownWeight.Value = Math.Max(numericUpDownWeight.Minimum, Math.Min(numericUpDownWeight.Maximum, (decimal)weight));

            // Packs the serial number, the "In" state and the two-place weight, and the resulting
            // array goes to CreateServerWriteEvent.
            CalviTec.Devices.Phidget.Data.Weight data = new CalviTec.Devices.Phidget.Data.Weight(SerialNumber, "In", weight);
            CreateServerWriteEvent(data.ToArray());

            // Lets pending window messages, such as repaints, run before the handler returns.
            Application.DoEvents();
        }

        /// <summary>
        /// 感度
        /// </summary>
        private void numericUpDownWeightThreshold_ValueChanged(object sender, EventArgs e)
        {
            // Also reached from LoadSetting and remote Set commands; without an attached device
            // the value is only kept, and Start applies it.
            if (phidgetWeight != null && phidgetWeight.Attached)
            {
                phidgetWeight.sensor.Sensitivity = (double)numericUpDownWeightThreshold.Value;
            }
        }

        /// <summary>
        /// データ受信イベント
        /// </summary>
        public override void OnServerReadEvent(object sender, ServerEventArgs e)
        {
            try
            {
                // Messages for other device types are skipped without an error.
                if (CheckDeviceType(e.Args))
                {
                    CalviTec.Devices.Phidget.Data.Weight data = CalviTec.Devices.Phidget.Data.Weight.Parse(e.Args);

                    // Only the "Set" state is acted on, and any other state passes through with no
                    // effect.
                    switch (data.State)
                    {
                        case "Set":
                            // Subtypes other than the two below are ignored.
                            switch (data.SubType)
                            {
                                case "Threshold":
                                    // Setting the box raises ValueChanged, which passes the value
                                    // on to the sensor; values outside 0..136 throw and end in
                                    // PrintError.
                                    numericUpDownWeightThreshold.Value = (decimal)data.Data;
                                    break;
                                case "Zero":
                                    // The offset may be -136..136 and applies from the next
                                    // reading on.
                                    numericUpDownZero.Value = (decimal)data.Data;
                                    break;
                            }
                            break;
                    }

                }
            }
            catch (System.Exception ex)
            {
                PrintError(ex.Message);
            }
        }

        private void numericUpDownWeight_ValueChanged(object sender, EventArgs e)
        {

        }

        private void buttonAjust_Click(object sender, EventArgs e)
        {
            // Folds the current reading into the offset so the shown weight becomes 0; e.g. offset
            // 1.0 and reading 2.5 give offset 3.5. The sum is taken before the reading is cleared,
            // and a sum outside -136..136 throws.
            numericUpDownZero.Value = numericUpDownZero.Value + numericUpDownWeight.Value;
            // Clearing the box shows the corrected reading at once, and the next sensor event
            // recomputes it with the new offset.
            numericUpDownWeight.Value = 0;
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // The reverse of the adjustment: the reading takes back the offset and the offset
            // returns to 0.
            numericUpDownWeight.Value = numericUpDownWeight.Value + numericUpDownZero.Value;
            // For example, reading 0 and offset 3.5 give reading 3.5 and offset 0. A sum outside
            // -20 to 136 throws before the offset is cleared.
            numericUpDownZero.Value = 0;
        }

        private void numericUpDownZero_ValueChanged(object sender, EventArgs e)
        {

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
				// Passing false overwrites any earlier file rather than appending to it.
				sw = new StreamWriter(fileName, false);
				// Line order, threshold then offset, must match LoadSetting.
				sw.WriteLine("{0}", numericUpDownWeightThreshold.Value);
                // Values are written in the current culture's number format, which is also the
                // format decimal.Parse expects in LoadSetting.
                sw.WriteLine("{0}", numericUpDownZero.Value);
            }
            catch (IOException ex)
            {
                // An IO failure reports its own message, and any other exception, such as denied
                // access, gives a generic line naming the file.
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
					// Close flushes the buffered lines. If the writer was never created, sw is
					// still null and nothing is closed.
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
				// Without a file the designer defaults stay: threshold 0.5, offset 0.
				if (File.Exists(fileName))
				{
					sr = new StreamReader(fileName);
					string line = null;

					line = sr.ReadLine();
                    // A value outside 0 to 136 throws ArgumentOutOfRangeException, which lands in
                    // the generic catch below.
                    numericUpDownWeightThreshold.Value = decimal.Parse(line);

                    line = sr.ReadLine();
                    // A missing second line makes Parse throw; the threshold read above stays
                    // applied.
                    numericUpDownZero.Value = decimal.Parse(line);
                }
			}
			catch (IOException ex)
			{
				// A read failure is shown as a plain message, not as an error as in SaveSetting.
				PrintMessage(ex.Message);
			}
			catch (System.Exception)
			{
				// Parse failures and out-of-range values end here, and only the file name is
				// reported.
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
 
    }
}
