/*
 * User control for an RFID reader. It shows the last tag read, drives two digital outputs and the
 * LED from check boxes, and relays tags to the server and commands from it through the Base
 * events. Tag and tag-lost events from the device update the ID box and raise a server write
 * carrying an In record. Out commands from the server set the matching check box, whose
 * CheckedChanged handler writes to the device. Check box states are saved to and restored from the
 * per-device setting file in the order Out0, Out1, LED, and Start must be called to attach the tag
 * handlers and switch the antenna on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.IO;

using Phidgets;
using Phidgets.Events;

using CalviTec.Devices.Phidget.Data;
namespace CalviTec.Devices.Phidget.Control
{
    public partial class RFID : Base
    {
        /// <summary>
        /// Same object as the base phidget field, cast to RFID so reader-specific members are
        /// reachable.
        /// </summary>
        private Phidgets.RFID phidgetRFID;
        /// <summary>
        /// The index is both the port number used by server Out commands and the column order in
        /// the setting file: 0 is Out0, 1 is Out1, 2 is LED.
        /// </summary>
        private CheckBox[] checkBoxOutputs;

        protected override void Dispose(bool disposing)
        {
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
            this.textBoxRFID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxLED = new System.Windows.Forms.CheckBox();
            this.checkBoxOut0 = new System.Windows.Forms.CheckBox();
            this.checkBoxOut1 = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxOut1);
            this.groupBox1.Controls.Add(this.checkBoxOut0);
            this.groupBox1.Controls.Add(this.checkBoxLED);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxRFID);
            this.groupBox1.Size = new System.Drawing.Size(164, 65);
            // 
            // textBoxRFID
            // 
            this.textBoxRFID.Location = new System.Drawing.Point(38, 15);
            this.textBoxRFID.Name = "textBoxRFID";
            this.textBoxRFID.ReadOnly = true;
            this.textBoxRFID.Size = new System.Drawing.Size(96, 19);
            this.textBoxRFID.TabIndex = 26;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 16);
            this.label2.TabIndex = 28;
            this.label2.Text = "ID:";
            // 
            // checkBoxLED
            // 
            this.checkBoxLED.AutoSize = true;
            this.checkBoxLED.Location = new System.Drawing.Point(116, 43);
            this.checkBoxLED.Name = "checkBoxLED";
            this.checkBoxLED.Size = new System.Drawing.Size(45, 16);
            this.checkBoxLED.TabIndex = 30;
            this.checkBoxLED.Text = "LED";
            this.checkBoxLED.UseVisualStyleBackColor = true;
            this.checkBoxLED.CheckedChanged += new System.EventHandler(this.checkBoxLED_CheckedChanged);
            // 
            // checkBoxOut0
            // 
            this.checkBoxOut0.AutoSize = true;
            this.checkBoxOut0.Location = new System.Drawing.Point(8, 43);
            this.checkBoxOut0.Name = "checkBoxOut0";
            this.checkBoxOut0.Size = new System.Drawing.Size(48, 16);
            this.checkBoxOut0.TabIndex = 31;
            this.checkBoxOut0.Text = "Out0";
            this.checkBoxOut0.UseVisualStyleBackColor = true;
            this.checkBoxOut0.CheckedChanged += new System.EventHandler(this.checkBoxOut0_CheckedChanged);
            // 
            // checkBoxOut1
            // 
            this.checkBoxOut1.AutoSize = true;
            this.checkBoxOut1.Location = new System.Drawing.Point(62, 43);
            this.checkBoxOut1.Name = "checkBoxOut1";
            this.checkBoxOut1.Size = new System.Drawing.Size(48, 16);
            this.checkBoxOut1.TabIndex = 32;
            this.checkBoxOut1.Text = "Out1";
            this.checkBoxOut1.UseVisualStyleBackColor = true;
            this.checkBoxOut1.CheckedChanged += new System.EventHandler(this.checkBoxOut1_CheckedChanged);
            // 
            // RFID
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "RFID";
            this.Size = new System.Drawing.Size(170, 75);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public RFID(Phidgets.Phidget phidget) : base(phidget)
        {
            // Base's constructor has already built groupBox1; this call adds the RFID controls
            // into it.
            InitializeComponent();
            // Must run before LoadSetting, which indexes checkBoxOutputs.
            InitComponentArray();

            this.phidgetRFID = (Phidgets.RFID)phidget;

            // Runs after phidgetRFID is set, so restored check box states are also pushed to the
            // device through the CheckedChanged handlers when it is attached.
            LoadSetting();
        }

        private void InitComponentArray()
        {
            this.checkBoxOutputs = new CheckBox[3];
            this.checkBoxOutputs[0] = checkBoxOut0;
            this.checkBoxOutputs[1] = checkBoxOut1;
            this.checkBoxOutputs[2] = checkBoxLED;
        }

        /// <summary>
        /// Tag strings ignored by both tag handlers; for them there is neither a display update nor
        /// a server write.
        /// </summary>
        private string[] DISCARD_IDS = new string[] { "0c00000000", "0800000000" };

        public override bool Start()
        {
            try
            {
                // Returns false without hooking events when the reader is not attached; exceptions
                // from attaching handlers or switching the antenna on are reported and also return
                // false.
                if (!phidgetRFID.Attached)
                {
                    PrintError("No RFID found...");
                    PrintType();
                    return false;
                }
                PrintType();

                // The handlers are attached before the antenna is switched on, so a tag already
                // resting on the reader is seen.
                phidgetRFID.Tag += new TagEventHandler(OnRFIDChange);
                phidgetRFID.TagLost += new TagEventHandler(OnRFIDLost);
                this.phidgetRFID.Antenna = true;
            }
            catch (System.Exception e)
            {
                PrintError(e.Message);
                return false;
            }

            return true;
        }

        private void OnRFIDChange(object sender, TagEventArgs args)
        {
            foreach (string s in DISCARD_IDS)
            {
                if (args.Tag == s) { return; }
            }

            // The ID box doubles as the last reported tag, so repeated reads of the same tag send
            // nothing; OnRFIDLost resets it to 0 so the same tag placed again is reported.
            if (args.Tag != this.textBoxRFID.Text)
            {
                PrintDebug("Tag:{0}", args.Tag);

                this.textBoxRFID.Text = args.Tag;
                // Sends an In record carrying this reader's serial and the tag string, flattened
                // by ToArray for the server.
                CalviTec.Devices.Phidget.Data.RFID data = new CalviTec.Devices.Phidget.Data.RFID(this.SerialNumber, "In", args.Tag);
                CreateServerWriteEvent(data.ToArray());
            }

            // Pumps the window message queue after every non-discarded tag event, whether or not
            // the tag was new.
            Application.DoEvents();
        }
        private void OnRFIDLost(object sender, TagEventArgs args)
        {
            foreach (string s in DISCARD_IDS)
            {
                if (args.Tag == s) { return; }
            }
            PrintDebug("Tag:Removed");

            // 0 marks that no tag is present, both on screen and in the In record sent to the
            // server.
            this.textBoxRFID.Text = "0";
            CalviTec.Devices.Phidget.Data.RFID data = new CalviTec.Devices.Phidget.Data.RFID(this.SerialNumber, "In", "0");
            CreateServerWriteEvent(data.ToArray());
        }

        private void checkBoxLED_CheckedChanged(object sender, EventArgs e)
        {
            // The guard skips device writes before phidgetRFID is assigned or while the reader is
            // detached; the check box state still changes and is what SaveSetting stores.
            if (this.phidgetRFID != null && this.phidgetRFID.Attached)
            {
                this.phidgetRFID.LED = ((CheckBox)sender).Checked;
            }
        }

        private void checkBoxOut0_CheckedChanged(object sender, EventArgs e)
        {
            if (this.phidgetRFID != null && this.phidgetRFID.Attached)
            {
                this.phidgetRFID.outputs[0] = ((CheckBox)sender).Checked;
            }
        }
        private void checkBoxOut1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.phidgetRFID != null && this.phidgetRFID.Attached)
            {
                this.phidgetRFID.outputs[1] = ((CheckBox)sender).Checked;
            }
        }

        public override void OnServerReadEvent(object sender, ServerEventArgs e)
        {
            try
            {
                // Commands whose type does not match this device, or whose serial is neither 0 nor
                // this reader's, are ignored.
                if (CheckDeviceType(e.Args))
                {
                    CalviTec.Devices.Phidget.Data.RFID data = CalviTec.Devices.Phidget.Data.RFID.Parse(e.Args);
                    if (data != null)
                    {
                        switch (data.State)
                        {
                            // Only Out commands are handled; other states change nothing.
                            case "Out":
                                {
                                    // Ports 0 to 2 are valid; Data 1 checks the box and 0 unchecks
                                    // it, and any other value is ignored. Setting Checked fires
                                    // CheckedChanged, which writes to the device; for example,
                                    // port 2 with Data 1 turns the LED on.
                                    if (data.Port < this.checkBoxOutputs.Length)
                                    {
                                        if (data.Data == 1)
                                        {
                                            this.checkBoxOutputs[data.Port].Checked = true;
                                        }
                                        else if (data.Data == 0)
                                        {
                                            this.checkBoxOutputs[data.Port].Checked = false;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                PrintError(ex.Message);
            }
        }

        public override void SaveSetting()
        {
            StreamWriter writer = null;
            string fileName = GetSettingFile();
            try
            {
                writer = new StreamWriter(fileName, false);

                for (int i = 0; i < this.checkBoxOutputs.Length; i++)
                {
                    // Produces one line with a trailing tab, such as True\tFalse\tTrue\t,
                    // overwriting any previous file.
                    writer.Write("{0}\t", this.checkBoxOutputs[i].Checked);
                }
            }
            catch (IOException e)
            {
                PrintError(e.Message);
            }
            catch (Exception)
            {
                PrintError("Saving " + Path.GetFileName(fileName));
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }
        }
        public override void LoadSetting()
        {
            StreamReader reader = null;
            string fileName = GetSettingFile();
            try {
                if (File.Exists(fileName)) {
                    reader = new StreamReader(fileName);
                    string line = null;
                    string[] elements = null;
                    // Only the first line is read; the trailing tab from SaveSetting yields an
                    // extra empty element that the loop never reaches. An empty file makes
                    // ReadLine return null, and the resulting failure in Split is reported by the
                    // general catch.
                    line = reader.ReadLine();
                    elements = line.Split("\t".ToCharArray());

                    for (int i = 0; i < this.checkBoxOutputs.Length; i++)
                    {
                        // Missing or non-boolean elements throw and are reported by the general
                        // catch, while boxes set before the failure keep their new state; a
                        // missing file leaves every box as it was.
                        this.checkBoxOutputs[i].Checked = bool.Parse(elements[i]);
                    }
                }
            }
            catch (IOException e) {
                // I/O failures while loading are reported as plain messages, not errors.
                PrintMessage(e.Message);
            }
            catch (Exception) {
                PrintError("Loading " + Path.GetFileName(fileName));
            }
            finally {
                if (reader != null) {
                    reader.Close();
                    reader = null;
                }
            }
        }
    }
}
