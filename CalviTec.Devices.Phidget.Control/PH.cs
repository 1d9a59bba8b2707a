/*
 * Shows a Phidget pH sensor board in a small panel with pH and ORP boxes and a threshold box. The
 * constructor builds the controls, keeps the device as a pH sensor and loads settings. Start
 * subscribes to pH changes, which are logged. Edits to the threshold box are written to the
 * sensor's sensitivity while the board is attached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Phidgets.Events;

using CalviTec.Devices.Phidget.Data;

namespace CalviTec.Devices.Phidget.Control
{
    public partial class PH : Base
    {
        /// <summary>
        /// The device handed to the base constructor, typed as a pH sensor; it stays null until the
        /// constructor's cast, which the threshold handler checks.
        /// </summary>
        private Phidgets.PHSensor phidgetPH;

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, while the base class
            // is disposed on both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.numericUpDownValue = new System.Windows.Forms.NumericUpDown();
            this.labelValue = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownThreshold = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericUpDown1);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.numericUpDownThreshold);
            this.groupBox1.Controls.Add(this.labelValue);
            this.groupBox1.Controls.Add(this.numericUpDownValue);
            this.groupBox1.Size = new System.Drawing.Size(244, 70);
            // 
            // numericUpDownValue
            // 
            this.numericUpDownValue.DecimalPlaces = 2;
            this.numericUpDownValue.Location = new System.Drawing.Point(50, 16);
            this.numericUpDownValue.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownValue.Name = "numericUpDownValue";
            this.numericUpDownValue.ReadOnly = true;
            this.numericUpDownValue.Size = new System.Drawing.Size(46, 19);
            this.numericUpDownValue.TabIndex = 31;
            // 
            // labelValue
            // 
            this.labelValue.Location = new System.Drawing.Point(12, 18);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(25, 17);
            this.labelValue.TabIndex = 35;
            this.labelValue.Text = "Ph:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(11, 44);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 19);
            this.label7.TabIndex = 38;
            this.label7.Text = "閾値:";
            // 
            // numericUpDownThreshold
            // 
            this.numericUpDownThreshold.DecimalPlaces = 2;
            this.numericUpDownThreshold.Increment = new decimal(new int[] {
            1, 
            0, 
            0, 
            131072});
            this.numericUpDownThreshold.Location = new System.Drawing.Point(49, 42);
            this.numericUpDownThreshold.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownThreshold.Name = "numericUpDownThreshold";
            this.numericUpDownThreshold.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownThreshold.TabIndex = 37;
            this.numericUpDownThreshold.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownThreshold.ValueChanged += new System.EventHandler(this.numericUpDownThreshold_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(117, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 17);
            this.label1.TabIndex = 40;
            this.label1.Text = "ORP:";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.DecimalPlaces = 2;
            this.numericUpDown1.Location = new System.Drawing.Point(156, 16);
            this.numericUpDown1.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.ReadOnly = true;
            this.numericUpDown1.Size = new System.Drawing.Size(46, 19);
            this.numericUpDown1.TabIndex = 39;
            // 
            // PH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "PH";
            this.Size = new System.Drawing.Size(250, 75);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public PH(Phidgets.Phidget phidget)
            : base(phidget)
        {
            InitializeComponent();
            // The cast throws InvalidCastException when the device is not a Phidgets.PHSensor.
            this.phidgetPH = (Phidgets.PHSensor)phidget;

            LoadSetting();
        }

        /// <summary>
        /// Returns false after logging when the board is not attached or subscribing throws; each
        /// successful call adds the handler again.
        /// </summary>
        public override bool Start()
        {
            try
            {
                if (!CheckDeviceAttached()) {
                    return false;
                }
                PrintType();

                // Only pH changes are subscribed; ORP is read from sensor.Potential at the moment
                // a pH change arrives.
                phidgetPH.PHChange += new PHChangeEventHandler(OnPHChange);
            }
            catch (System.Exception e)
            {
                PrintError(e.Message);
                return false;
            }
            return true;
        }

        private void OnPHChange(object sender, PHChangeEventArgs args)
        {
            // Both values are formatted with at least three integer digits and three decimals,
            // e.g. 7.0123 prints as 007.012.
            PrintDebug("PH:{0:000.000}, ORP:{1:000.000}", args.PH, phidgetPH.sensor.Potential);
        }

        /// <summary>
        /// The box runs from 0 to 1 in steps of 0.01 and defaults to 0.1. Its default fires this
        /// handler during InitializeComponent, while phidgetPH is still null, so it is skipped.
        /// Changes made while the board is detached are never sent to it.
        /// </summary>
        private void numericUpDownThreshold_ValueChanged(object sender, EventArgs e)
        {
            if (this.phidgetPH != null && this.phidgetPH.Attached)
            {
                // The decimal box value is converted to double for the sensor, so 0.10 becomes
                // 0.1.
                this.phidgetPH.sensor.Sensitivity = (double)this.numericUpDownThreshold.Value;
            }
        }

        public override void OnServerReadEvent(object sender, ServerEventArgs e)
        {
            try
            {
                // A failed type check is logged here and not passed back to whoever raised the
                // server event.
                CheckDeviceType(e.Args);
            }
            catch (System.Exception ex)
            {
                PrintError(ex.Message);
            }
        }
    }
}
