/*
 * Base user control for one Phidget device. It wraps the device object, shows the device's type
 * and serial number as the group box title, and routes text messages and server commands through
 * events. Subclasses override Start, LoadSetting, SaveSetting and OnServerReadEvent. They call
 * CreateServerWriteEvent to push data outward and the Print methods to report status. All five
 * device properties read the shared phidget field, so the device constructor must set it before
 * those properties or SetTitle are used, and Stop clears it.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using System.IO;
using System.Text.RegularExpressions;

using Phidgets;
using Phidgets.Events;

using CalviTec.Devices.Phidget.Data;

namespace CalviTec.Devices.Phidget.Control
{
    public partial class Base : UserControl
    {
        /// <summary>
        /// Folder name under the application startup path where GetSettingFile keeps the per-device
        /// setting files.
        /// </summary>
        public const string SETTING_DIR = "setting";
        /// <summary>
        /// パソコンから送信するイベント
        /// </summary>
        public event ReadHandler serverReadHandler;
        /// <summary>
        /// パソコンに送信するイベント
        /// </summary>
        public event WriteHandler serverWriteHandler;
        /// <summary>
        /// メッセージを送信するイベント
        /// </summary>
        public event MessageHandler messageHandler;

        protected Phidgets.Phidget phidget;
        protected TCPServerControl server;

        /// <summary>
        /// This constructor leaves phidget unset, so SetTitle and the device properties need the
        /// other constructor.
        /// </summary>
        public Base()
        {
            InitializeComponent(); 
        }
        public Base(Phidgets.Phidget phidget)
        {
            InitializeComponent();
            this.phidget = phidget;

            SetTitle();
        }
        public void SetTitle()
        {
            // Produces titles of the form Type:Serial; for example, type X with serial 1234 gives
            // X:1234.
            this.groupBox1.Text = DeviceType + ":" + SerialNumber.ToString();
        }

        public string DeviceName { get { return this.phidget.Name; } }
        public string DeviceType { get { return this.phidget.Type; } }
        public int SerialNumber { get { return this.phidget.SerialNumber; } }
        public int Version { get { return this.phidget.Version; } }
        public string Label { get { return this.phidget.Label; } }

        public TCPServerControl Server {
            get { return this.server; }
            set { this.server = value; }
        }

        //开始
        public virtual bool Start() {
            return false;
        }
        //停止
        public void Stop() {
            this.phidget.close();
            // After close the field is null, so later reads of DeviceType, SerialNumber or
            // CheckDeviceAttached have no device behind them.
            this.phidget = null;
        }

        protected void PrintType() {
            PrintDebug("{0}:{1}\n", this.phidget.Type, this.phidget.SerialNumber);
        }
        public void PrintError(string m, params object[] args) {
            // Formats the message with string.Format and raises messageHandler with the ERROR
            // state; with no subscriber the message is dropped. PrintMessage and PrintDebug do the
            // same with the default and DEBUG states.
            MessageEventArgs e = new MessageEventArgs(string.Format(m, args), States.ERROR);
            if (messageHandler != null) {
                messageHandler(this, e);
            }
        }
        public void PrintMessage(string m, params object[] args) {
            MessageEventArgs e = new MessageEventArgs(string.Format(m, args));
            if (messageHandler != null) {
                messageHandler(this, e);
            }
        }
        public void PrintDebug(string m, params object[] args) {
            MessageEventArgs e = new MessageEventArgs(string.Format(m, args), States.DEBUG);
            if (messageHandler != null) {
                messageHandler(this, e);
            }
        }

        protected bool CheckDeviceAttached() {
            if (!this.phidget.Attached) {
                this.PrintError("Not found: {0}:{1}", this.DeviceType, this.SerialNumber);
                this.PrintType();
                return false;
            }
            return true;
        }
        /// <summary>
        /// The type must be equal exactly. A serial of 0 in the data acts as a wildcard that
        /// matches any device of this type; otherwise the serial must equal this device's.
        /// </summary>
        protected bool CheckDeviceType(CalviTec.Devices.Phidget.Data.Base data) {
            bool isOk = false;
            if (data.Type == this.DeviceType) {
                if (data.SerialNumber == 0 || data.SerialNumber == this.SerialNumber) {
                    isOk = true;
                }
            }
            return isOk;
        }
        protected bool CheckDeviceType(string[] args) {
            bool isOk = false;
            try {
                CalviTec.Devices.Phidget.Data.Base d = CalviTec.Devices.Phidget.Data.Base.Parse(args);
                // Unlike the overload above, DeviceType is used as a case-insensitive regular
                // expression searched within the incoming type, so a type that merely contains it
                // also matches.
                Match m = Regex.Match(d.Type, this.DeviceType, RegexOptions.IgnoreCase);
                if (m.Success) {
                    if (d.SerialNumber == 0 || d.SerialNumber == this.SerialNumber) {
                        isOk = true;
                    }
                }
            }
            catch {}
            return isOk;
        }

        protected string GetSettingFile() {
            // The folder is created on demand; for example, type X with serial 1234 gives startup
            // path\setting\X_1234.txt, so each physical device gets its own file.
            string dir = Application.StartupPath + "\\" + SETTING_DIR;
            if (!Directory.Exists(dir)) {
                Directory.CreateDirectory(dir);
            }
            return string.Format("{0}\\{1}_{2}.txt",
                dir, DeviceType, SerialNumber);
        }
        public virtual void SaveSetting() { }
        public virtual void LoadSetting() { }

        public virtual void OnServerReadEvent(object sender, ServerEventArgs e) {
        }

        /// <summary>
        /// Wraps the argument array in ServerEventArgs and raises serverWriteHandler; nothing is
        /// sent when no handler is attached.
        /// </summary>
        public void CreateServerWriteEvent(string[] args) {
            ServerEventArgs e = new ServerEventArgs(args);
            if (serverWriteHandler != null) {
                serverWriteHandler(this, e);
            }
        }
    }
}
