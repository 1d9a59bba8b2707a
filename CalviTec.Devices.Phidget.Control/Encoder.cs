/*
 * Shows a Phidget encoder board's position and first digital input in a small panel. The
 * constructor builds the designer controls, keeps the device as an encoder and loads settings.
 * Start subscribes to the board's events once it is attached. A position change on channel 0 moves
 * the trackbar, whose ValueChanged handler copies the value into the read-only number box, and
 * input 0 sets the checkbox. Server read events only run a device type check, and settings live in
 * the file named by GetSettingFile.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using System.IO;

using Phidgets.Events;
using CalviTec.Devices.Phidget.Data;

namespace CalviTec.Devices.Phidget.Control
{
    public partial class Encoder : Base
    {
        /// <summary>
        /// The same device object handed to the base constructor, typed as an encoder so its
        /// position and input events can be subscribed; it is assigned once, in the constructor.
        /// </summary>
        private Phidgets.Encoder phidgetEncoder;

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
            this.trackBarEncoder = new System.Windows.Forms.TrackBar();
            this.numericUpDownEncoder = new System.Windows.Forms.NumericUpDown();
            this.checkBoxInput = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEncoder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEncoder)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxInput);
            this.groupBox1.Controls.Add(this.trackBarEncoder);
            this.groupBox1.Controls.Add(this.numericUpDownEncoder);
            this.groupBox1.Size = new System.Drawing.Size(194, 69);
            // 
            // trackBarEncoder
            // 
            this.trackBarEncoder.LargeChange = 10;
            this.trackBarEncoder.Location = new System.Drawing.Point(6, 12);
            this.trackBarEncoder.Maximum = 500;
            this.trackBarEncoder.Minimum = -500;
            this.trackBarEncoder.Name = "trackBarEncoder";
            this.trackBarEncoder.Size = new System.Drawing.Size(125, 45);
            this.trackBarEncoder.TabIndex = 37;
            this.trackBarEncoder.TickFrequency = 50;
            this.trackBarEncoder.ValueChanged += new System.EventHandler(this.trackBarEncoder_ValueChanged);
            // 
            // numericUpDownEncoder
            // 
            this.numericUpDownEncoder.Location = new System.Drawing.Point(137, 16);
            this.numericUpDownEncoder.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDownEncoder.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            -2147483648});
            this.numericUpDownEncoder.Name = "numericUpDownEncoder";
            this.numericUpDownEncoder.ReadOnly = true;
            this.numericUpDownEncoder.Size = new System.Drawing.Size(48, 19);
            this.numericUpDownEncoder.TabIndex = 41;
            this.numericUpDownEncoder.TabStop = false;
            // 
            // checkBoxInput
            // 
            this.checkBoxInput.Enabled = false;
            this.checkBoxInput.Location = new System.Drawing.Point(13, 48);
            this.checkBoxInput.Name = "checkBoxInput";
            this.checkBoxInput.Size = new System.Drawing.Size(98, 16);
            this.checkBoxInput.TabIndex = 42;
            this.checkBoxInput.TabStop = false;
            this.checkBoxInput.Text = "デジタル入力";
            // 
            // Encoder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "Encoder";
            this.Size = new System.Drawing.Size(200, 75);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEncoder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEncoder)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// LoadSetting runs after InitializeComponent, so the controls exist when settings are
        /// applied.
        /// </summary>
        public Encoder(Phidgets.Phidget phidget)
            : base(phidget)
        {
            InitializeComponent();
            // The cast throws InvalidCastException when the device is not a Phidgets.Encoder,
            // after the controls already exist.
            this.phidgetEncoder = (Phidgets.Encoder)phidget;

            LoadSetting();
        }

        /// <summary>
        /// If the board is not attached, this returns false before subscribing. Each successful
        /// call adds the handlers again, so a second call would handle every change twice.
        /// </summary>
        public override bool Start()
        {
            try
            {
                if (!CheckDeviceAttached()) {
                    return false;
                }
                // The device type is printed only once the attach check has passed.
                PrintType();

                phidgetEncoder.PositionChange += new EncoderPositionChangeEventHandler(OnPositionChange);
                phidgetEncoder.InputChange += new InputChangeEventHandler(OnInputChange);
            }
            catch (System.Exception e)
            {
                // Any exception from the attach check or from subscribing is logged by message,
                // and Start reports failure.
                PrintError(e.Message);
                return false;
            }
            return true;
        }

        private void OnPositionChange(object sender, EncoderPositionChangeEventArgs args)
        {
            // Every event is logged before the channel filter, with its index, position change and
            // time.
            PrintDebug("{0}:{1}:{2}", args.Index, args.PositionChange, args.Time);

            // Only channel 0 drives the panel; other channels are just logged.
            if (args.Index > 0) { return; }
            // Changes accumulate within the trackbar's -500..500 range, and the bar stays at its
            // end when a turn would pass it: 495 plus 10 gives 500.
            trackBarEncoder.Value = Math.Max(trackBarEncoder.Minimum, Math.Min(trackBarEncoder.Maximum, trackBarEncoder.Value + args.PositionChange));
        }
        private void OnInputChange(object sender, InputChangeEventArgs args)
        {
            PrintDebug("{0}:{1:000.000}", args.Index, args.Value);

            if (args.Index > 0) { return; }
            // The checkbox is disabled in the designer, so only the board's input 0 changes it.
            checkBoxInput.Checked = args.Value;
        }

        private void trackBarEncoder_ValueChanged(object sender, EventArgs e)
        {
            // The NumericUpDown has the same -500..500 range, so the mirrored value always fits.
            this.numericUpDownEncoder.Value = trackBarEncoder.Value;
        }

        /// <summary>
        /// No command is acted on for this board; only the type check runs, and any error is
        /// logged.
        /// </summary>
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

        public override void SaveSetting()
        {
            StreamWriter w = null;
            string fileName = GetSettingFile();
            try
            {
                // Passing false opens the file for overwriting, creating it or emptying an
                // existing one.
                w = new StreamWriter(fileName, false);
            }
            catch (IOException e)
            {
                // I/O failures log the exception's own message, and any other failure logs a fixed
                // text with just the file name.
                PrintError(e.Message);
            }
            catch (Exception)
            {
                PrintError("Saving " + Path.GetFileName(fileName));
            }
            finally
            {
                if (w != null)
                {
                    // The writer is closed in finally, so the file handle is released even when a
                    // later step throws.
                    w.Close();
                    w = null;
                }
            }
        }
        /// <summary>
        /// Only the first line is read, and only when the file exists. For an empty file ReadLine
        /// returns null, Split throws, and the general catch logs it as a loading error.
        /// </summary>
        public override void LoadSetting()
        {
            StreamReader r = null;
            string fileName = GetSettingFile();
            try
            {
                if (File.Exists(fileName))
                {
                    r = new StreamReader(fileName);
                    string line = null;
                    line = r.ReadLine();
                    string[] elements = line.Split("\t".ToCharArray());
                }
            }
            catch (IOException e)
            {
                // I/O failures while loading go to PrintMessage rather than PrintError, while
                // other failures are logged as errors naming the file.
                PrintMessage(e.Message);
            }
            catch (Exception)
            {
                PrintError("Loading " + Path.GetFileName(fileName));
            }
            finally
            {
                if (r != null)
                {
                    // The reader is closed in finally, so the file is released even when Split
                    // throws on an empty file.
                    r.Close();
                    r = null;
                }
            }
        }
    }
}
