/*
 * Shows and configures a Phidget accelerometer with up to three axes. It has one row of read-only
 * readouts, one row of per-axis sensitivity thresholds and one row of zero offsets, indexed 0 to 2
 * for X, Y and Z through three parallel arrays. The constructor builds the controls, groups them
 * into those arrays and loads the saved thresholds and offsets, and Start then enables only the
 * rows the device has axes for and subscribes to acceleration changes. Each change has its axis's
 * zero offset subtracted, is shown, and is sent to the server as an "In" record. Server "Set"
 * records and the threshold controls feed values back, and both editable rows persist in a
 * two-line tab-separated settings file.
 */
#region
using Phidgets.Events;
using Phidgets;
using CalviTec.Devices.Phidget.Data;
using System;
using System.IO;
using System.Windows.Forms;
#endregion

namespace CalviTec.Devices.Phidget.Control
{
    /// <summary>
    /// 傾き加速度センサ
    /// </summary>
    public class Accel : Base
    {

        #region Member Variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown numericUpDownThresholdY;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDownThresholdX;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownAccelY;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownAccelX;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownThresholdZ;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownAccelZ;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownZeroZ;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownZeroY;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDownZeroX;
        private System.Windows.Forms.Panel panelLine1;
        private System.Windows.Forms.Panel panelLine3;
        private System.Windows.Forms.Panel panelLine2;
        /// <summary>
        /// Read-only readouts for X, Y and Z; index i here, in numericAccelTs and in numericAccelZs
        /// refers to the same axis, which is also the device axis index and the record Port.
        /// </summary>
        private NumericUpDown[] numericAccels;

        /// <summary>傾き加速度センサ値の閾値用数値updown</summary>
        private System.Windows.Forms.NumericUpDown[] numericAccelTs;

        /// <summary>傾き加速度センサのゼロ点用数値updown</summary>
        private System.Windows.Forms.NumericUpDown[] numericAccelZs;
        /// <summary>
        /// The device passed to the constructor, cast once there so its axes, sensitivity and
        /// AccelerationChange event can be reached directly.
        /// </summary>
        private Phidgets.Accelerometer phidgetAccel;
        #endregion

        #region Call back from Designer

        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check lets disposal proceed when no component container was created;
                // base.Dispose is called either way.
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            label18 = new System.Windows.Forms.Label();
            numericUpDownThresholdY = new System.Windows.Forms.NumericUpDown();
            label7 = new System.Windows.Forms.Label();
            numericUpDownThresholdX = new System.Windows.Forms.NumericUpDown();
            label4 = new System.Windows.Forms.Label();
            numericUpDownAccelY = new System.Windows.Forms.NumericUpDown();
            label3 = new System.Windows.Forms.Label();
            numericUpDownAccelX = new System.Windows.Forms.NumericUpDown();
            label1 = new System.Windows.Forms.Label();
            numericUpDownThresholdZ = new System.Windows.Forms.NumericUpDown();
            label2 = new System.Windows.Forms.Label();
            numericUpDownAccelZ = new System.Windows.Forms.NumericUpDown();
            label5 = new System.Windows.Forms.Label();
            numericUpDownZeroZ = new System.Windows.Forms.NumericUpDown();
            label6 = new System.Windows.Forms.Label();
            numericUpDownZeroY = new System.Windows.Forms.NumericUpDown();
            label8 = new System.Windows.Forms.Label();
            numericUpDownZeroX = new System.Windows.Forms.NumericUpDown();
            panelLine1 = new System.Windows.Forms.Panel();
            panelLine2 = new System.Windows.Forms.Panel();
            panelLine3 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownThresholdY )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownThresholdX )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownAccelY )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownAccelX )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownThresholdZ )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownAccelZ )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownZeroZ )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownZeroY )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownZeroX )).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(panelLine3);
            this.groupBox1.Controls.Add(numericUpDownZeroX);
            this.groupBox1.Controls.Add(numericUpDownThresholdX);
            this.groupBox1.Controls.Add(numericUpDownAccelX);
            this.groupBox1.Controls.Add(panelLine2);
            this.groupBox1.Controls.Add(panelLine1);
            this.groupBox1.Controls.Add(label5);
            this.groupBox1.Controls.Add(numericUpDownZeroZ);
            this.groupBox1.Controls.Add(label6);
            this.groupBox1.Controls.Add(numericUpDownZeroY);
            this.groupBox1.Controls.Add(label8);
            this.groupBox1.Controls.Add(label1);
            this.groupBox1.Controls.Add(numericUpDownThresholdZ);
            this.groupBox1.Controls.Add(label2);
            this.groupBox1.Controls.Add(numericUpDownAccelZ);
            this.groupBox1.Controls.Add(label18);
            this.groupBox1.Controls.Add(numericUpDownThresholdY);
            this.groupBox1.Controls.Add(label7);
            this.groupBox1.Controls.Add(label4);
            this.groupBox1.Controls.Add(numericUpDownAccelY);
            this.groupBox1.Controls.Add(label3);
            this.groupBox1.Size = new System.Drawing.Size(294, 94);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(101, 45);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(40, 16);
            this.label18.TabIndex = 37;
            this.label18.Text = "閾値Y:";
            // 
            // numericUpDownThresholdY
            // 
            this.numericUpDownThresholdY.DecimalPlaces = 2;
            this.numericUpDownThresholdY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownThresholdY.Location = new System.Drawing.Point(141, 45);
            this.numericUpDownThresholdY.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numericUpDownThresholdY.Name = "numericUpDownThresholdY";
            this.numericUpDownThresholdY.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownThresholdY.TabIndex = 33;
            this.numericUpDownThresholdY.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownThresholdY.ValueChanged += new System.EventHandler(this.numericUpDownThresholdY_ValueChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(5, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 16);
            this.label7.TabIndex = 36;
            this.label7.Text = "閾値X:";
            // 
            // numericUpDownThresholdX
            // 
            this.numericUpDownThresholdX.DecimalPlaces = 2;
            this.numericUpDownThresholdX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownThresholdX.Location = new System.Drawing.Point(44, 45);
            this.numericUpDownThresholdX.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numericUpDownThresholdX.Name = "numericUpDownThresholdX";
            this.numericUpDownThresholdX.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownThresholdX.TabIndex = 32;
            this.numericUpDownThresholdX.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownThresholdX.ValueChanged += new System.EventHandler(this.numericUpDownThresholdX_ValueChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(101, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 16);
            this.label4.TabIndex = 35;
            this.label4.Text = "傾きY:";
            // 
            // numericUpDownAccelY
            // 
            this.numericUpDownAccelY.DecimalPlaces = 2;
            this.numericUpDownAccelY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownAccelY.Location = new System.Drawing.Point(141, 16);
            this.numericUpDownAccelY.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownAccelY.Name = "numericUpDownAccelY";
            this.numericUpDownAccelY.ReadOnly = true;
            this.numericUpDownAccelY.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownAccelY.TabIndex = 31;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 34;
            this.label3.Text = "傾きX:";
            // 
            // numericUpDownAccelX
            // 
            this.numericUpDownAccelX.DecimalPlaces = 2;
            this.numericUpDownAccelX.Location = new System.Drawing.Point(44, 16);
            this.numericUpDownAccelX.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownAccelX.Name = "numericUpDownAccelX";
            this.numericUpDownAccelX.ReadOnly = true;
            this.numericUpDownAccelX.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownAccelX.TabIndex = 30;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(200, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 41;
            this.label1.Text = "閾値Z:";
            // 
            // numericUpDownThresholdZ
            // 
            this.numericUpDownThresholdZ.DecimalPlaces = 2;
            this.numericUpDownThresholdZ.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownThresholdZ.Location = new System.Drawing.Point(240, 45);
            this.numericUpDownThresholdZ.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numericUpDownThresholdZ.Name = "numericUpDownThresholdZ";
            this.numericUpDownThresholdZ.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownThresholdZ.TabIndex = 39;
            this.numericUpDownThresholdZ.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownThresholdZ.ValueChanged += new System.EventHandler(this.numericUpDownThresholdZ_ValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(200, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 40;
            this.label2.Text = "傾きZ:";
            // 
            // numericUpDownAccelZ
            // 
            this.numericUpDownAccelZ.DecimalPlaces = 2;
            this.numericUpDownAccelZ.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownAccelZ.Location = new System.Drawing.Point(240, 16);
            this.numericUpDownAccelZ.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownAccelZ.Name = "numericUpDownAccelZ";
            this.numericUpDownAccelZ.ReadOnly = true;
            this.numericUpDownAccelZ.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownAccelZ.TabIndex = 38;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(200, 69);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 16);
            this.label5.TabIndex = 47;
            this.label5.Text = "ゼロZ:";
            // 
            // numericUpDownZeroZ
            // 
            this.numericUpDownZeroZ.DecimalPlaces = 2;
            this.numericUpDownZeroZ.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownZeroZ.Location = new System.Drawing.Point(240, 69);
            this.numericUpDownZeroZ.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownZeroZ.Name = "numericUpDownZeroZ";
            this.numericUpDownZeroZ.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownZeroZ.TabIndex = 46;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(101, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 16);
            this.label6.TabIndex = 45;
            this.label6.Text = "ゼロY:";
            // 
            // numericUpDownZeroY
            // 
            this.numericUpDownZeroY.DecimalPlaces = 2;
            this.numericUpDownZeroY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownZeroY.Location = new System.Drawing.Point(141, 69);
            this.numericUpDownZeroY.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownZeroY.Name = "numericUpDownZeroY";
            this.numericUpDownZeroY.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownZeroY.TabIndex = 43;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 69);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 16);
            this.label8.TabIndex = 44;
            this.label8.Text = "ゼロX:";
            // 
            // numericUpDownZeroX
            // 
            this.numericUpDownZeroX.DecimalPlaces = 2;
            this.numericUpDownZeroX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownZeroX.Location = new System.Drawing.Point(44, 69);
            this.numericUpDownZeroX.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownZeroX.Name = "numericUpDownZeroX";
            this.numericUpDownZeroX.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownZeroX.TabIndex = 42;
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelLine1.Location = new System.Drawing.Point(195, 17);
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(1, 70);
            this.panelLine1.TabIndex = 48;
            // 
            // panelLine2
            // 
            this.panelLine2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelLine2.Location = new System.Drawing.Point(98, 16);
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(1, 70);
            this.panelLine2.TabIndex = 49;
            // 
            // panelLine3
            // 
            this.panelLine3.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelLine3.Location = new System.Drawing.Point(17, 38);
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(250, 1);
            this.panelLine3.TabIndex = 50;
            // 
            // Accel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "Accel";
            this.Size = new System.Drawing.Size(300, 100);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)( numericUpDownThresholdY )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownThresholdX )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownAccelY )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownAccelX )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownThresholdZ )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownAccelZ )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownZeroZ )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownZeroY )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( numericUpDownZeroX )).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Order matters: the arrays can only be built after InitializeComponent has created the
        /// controls, and LoadSetting walks those arrays. The cast throws if the given device is not
        /// an Accelerometer.
        /// </summary>
        public Accel(Phidgets.Phidget phidget)
            : base(phidget)
        {
            InitializeComponent();
            InitComponentArray();
            phidgetAccel = (Accelerometer)phidget;

            // Loading sets threshold values, which raises their ValueChanged handlers; these push
            // sensitivity only if the device is already attached, and Start applies the values
            // again.
            this.LoadSetting();
        }

        #endregion

        private void InitComponentArray()
        {
            numericAccels = new NumericUpDown[] { numericUpDownAccelX, numericUpDownAccelY, numericUpDownAccelZ };
            numericAccelTs = new NumericUpDown[] { numericUpDownThresholdX, numericUpDownThresholdY, numericUpDownThresholdZ };
            numericAccelZs = new NumericUpDown[] { numericUpDownZeroX, numericUpDownZeroY, numericUpDownZeroZ };
        }

        #region Phidget I/F

        public override bool Start()
        {
            try
            {
                if (!CheckDeviceAttached())
                    return false;
                this.PrintType();
                // Rows beyond the device's axis count are disabled; for example, with two axes,
                // index 2 (Z) is greyed out and its sensitivity is never set.
                for (int j = 0; j < numericAccels.Length; j++)
                {
                    if (j < phidgetAccel.axes.Count)
                    {
                        numericAccels[j].Enabled = true;
                        numericAccelTs[j].Enabled = true;
                        numericAccelZs[j].Enabled = true;
                        // The device sensitivity is seeded from the threshold shown, so loaded or
                        // server-set values take effect at start.
                        phidgetAccel.axes[j].Sensitivity = (double)numericAccelTs[j].Value;
                    }
                    else
                    {
                        numericAccels[j].Enabled = false;
                        numericAccelTs[j].Enabled = false;
                        numericAccelZs[j].Enabled = false;
                    }
                }
                phidgetAccel.AccelerationChange += new AccelerationChangeEventHandler(OnAccelerationChange);
            }
            catch (Exception e)
            {
                // Any exception during setup is printed and reported as a failed start.
                this.PrintError(e.Message);
                return false;
            }
            return true;
        }

        private void OnAccelerationChange(object sender, AccelerationChangeEventArgs args)
        {
            // Events for an index the device does not list as an axis are dropped.
            if (args.Index < phidgetAccel.axes.Count)
            {
                // Worked example: a raw reading of 0.98 on Y with a Y zero of 0.02 gives acc =
                // 0.96, which is both shown and sent.
                double acc = args.Acceleration - (double)(numericAccelZs[args.Index].Value);
                this.PrintDebug("{0}:{1:000.000}", args.Index, acc);
                this.numericAccels[args.Index].Value = (decimal)acc;
                // Lets the UI process pending messages so the readout repaints between rapid
                // events.
                Application.DoEvents();
                // The record carries this control's serial number, the state "In", the axis index
                // as port and the offset-corrected value, not the raw reading.
                CalviTec.Devices.Phidget.Data.Accel data = new CalviTec.Devices.Phidget.Data.Accel(this.SerialNumber, "In", args.Index, acc);
                this.CreateServerWriteEvent(data.ToArray());
            }
        }

        /// <summary>
        /// Writes the threshold straight to the axis sensitivity while the device is attached; when
        /// it is detached, the value stays only in the control until Start applies it.
        /// </summary>
        private void numericUpDownThresholdX_ValueChanged(object sender, EventArgs e)
        {
            if (phidgetAccel != null && phidgetAccel.Attached == true)
            {
                phidgetAccel.axes[0].Sensitivity = (double)numericUpDownThresholdX.Value;
            }
        }

        private void numericUpDownThresholdY_ValueChanged(object sender, EventArgs e)
        {
            if (phidgetAccel != null && phidgetAccel.Attached == true)
            {
                phidgetAccel.axes[1].Sensitivity = (double)numericUpDownThresholdY.Value;
            }
        }

        private void numericUpDownThresholdZ_ValueChanged(object sender, EventArgs e)
        {
            if (phidgetAccel != null && phidgetAccel.Attached == true)
            {
                phidgetAccel.axes[2].Sensitivity = (double)numericUpDownThresholdZ.Value;
            }
        }
        #endregion

        public override void OnServerReadEvent(object sender, ServerEventArgs e)
        {
            try
            {
                if (CheckDeviceType(e.Args))
                {
                    CalviTec.Devices.Phidget.Data.Accel data = CalviTec.Devices.Phidget.Data.Accel.Parse(e.Args);
                    // Only "Set" records for an axis the device has are applied; other states,
                    // out-of-range ports and unknown SubTypes are ignored.
                    if (data.State == "Set"
                        && this.phidgetAccel.axes.Count > data.Port)
                    {
                        switch (data.SubType)
                        {
                            case "Threshold":
                                // Setting the threshold control raises its ValueChanged handler,
                                // which forwards the value to the device sensitivity when
                                // attached.
                                numericAccelTs[data.Port].Value = (decimal)data.Data;
                                break;
                            case "Zero":
                                // A new zero offset affects only later readings; the value already
                                // displayed is not recomputed.
                                numericAccelZs[data.Port].Value = (decimal)data.Data;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse errors and values outside a control's Minimum or Maximum end up here as a
                // printed error.
                this.PrintError(ex.Message);
            }
        }

        #region Setting I/F

        public override void SaveSetting()
        {
            StreamWriter sw = null;
            string filePath = this.GetSettingFile();
            try
            {
                //保存先のファイルを開く
                sw = new StreamWriter(filePath, false);

                // File layout: line one holds the three thresholds and line two the three zero
                // offsets, each value followed by a tab, as in "X\tY\tZ\t".
                for (int i = 0; i < numericAccelTs.Length; i++)
                {
                    sw.Write("{0}\t", numericAccelTs[i].Value);
                }
                sw.WriteLine();
                for (int i = 0; i < numericAccelZs.Length; i++)
                {
                    sw.Write("{0}\t", numericAccelZs[i].Value);
                }
                sw.WriteLine();
            }
            catch (IOException ioe)
            {
                // I/O failures print their own message; any other failure prints only the file
                // name.
                this.PrintError(ioe.Message);
            }
            catch (Exception)
            {
                this.PrintError("Saving " + Path.GetFileName(filePath));
            }
            finally
            {
                //閉じる
                if (sw != null)
                {
                    // Closing in finally releases the file even when writing failed part way.
                    sw.Close();
                    sw = null;
                }
            }
        }

        public override void LoadSetting()
        {
            StreamReader sr = null;
            string filePath = this.GetSettingFile();
            try
            {
                // With no settings file, the controls keep their designer defaults.
                if (File.Exists(filePath))
                {
                    //ファイルを開く
                    sr = new StreamReader(filePath);
                    string text = null;
                    char[] delim = "\t".ToCharArray();
                    string[] items = null;
                    //傾き閾値
                    text = sr.ReadLine();
                    // The trailing tab leaves an empty fourth item, which is never read because
                    // only the first three items are used.
                    items = text.Split(delim);
                    for (int i = 0; i < numericAccelTs.Length; i++)
                    {
                        // A short line, a missing line or text that decimal.Parse rejects throws
                        // here; values already assigned stay, and the catch below reports the file
                        // name.
                        numericAccelTs[i].Value = decimal.Parse(items[i]);
                    }
                    //ゼロ点初期値
                    text = sr.ReadLine();
                    items = text.Split(delim);
                    for (int i = 0; i < numericAccelZs.Length; i++)
                    {
                        numericAccelZs[i].Value = decimal.Parse(items[i]);
                    }
                }
            }
            catch (IOException ioe)
            {
                // I/O failures while loading go through PrintMessage; other failures go through
                // PrintError with the file name.
                this.PrintMessage(ioe.Message);
            }
            catch (Exception)
            {
                this.PrintError("Loading " + Path.GetFileName(filePath));
            }
            finally
            {
                //閉じる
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
