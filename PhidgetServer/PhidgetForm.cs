/*
 * Shows one panel per connected Phidget board and passes board events to the TCP server panel.
 * PhidgetManager opens one waiting handle per supported board kind. When a board attaches, its
 * handler builds a panel; the form wires that panel to the message and server panels, starts it
 * and lays it out in rows, and a fresh handle of that kind is opened. On detach, the matching
 * panel is disabled and its settings are saved. Panels are matched by DeviceName and SerialNumber,
 * so a reattached board re-enables its old panel, and closing the form saves every panel's
 * settings and closes all handles.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Phidgets;
using Phidgets.Events;
using CalviTec.Devices.Phidget.Control;

namespace CalviTec
{
    public partial class PhidgetForm : Form
    {
        /// <summary>
        /// Panel grid: keys 0, 1, 2 and so on are rows, and each value is a Hashtable whose keys 0,
        /// 1, 2 and so on are columns holding Base panels from left to right. The index loops below
        /// read it by those int keys, so entries must be added with Count as the key and never
        /// removed.
        /// </summary>
        private Hashtable phidgetControlHolder;
        /// <summary>
        /// Panel waiting to be added by the EventHandler overload of AddControl; it is set just
        /// before each Invoke of that overload.
        /// </summary>
        private Base targetPhidgetControl = null;
        /// <summary>
        /// Pixels the form grows by, and later rows move down by, for the panel being added: only
        /// the row's growth for a panel that fits an existing row, or the panel's full height for a
        /// new row.
        /// </summary>
        private int targetHeight = 0;
        /// <summary>
        /// Owns the device handles; created during Load and closed in Dispose.
        /// </summary>
        private PhidgetManager phidgetManager;
        /// <summary>
        /// Set only after Load has wired messages and opened the handles. Dispose saves settings
        /// only when it is true, so a failed start writes nothing back.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Sink for PrintError, PrintMessage and PrintDebug; Load subscribes the message panel to
        /// it.
        /// </summary>
        private MessageHandler messageHandler;

        /// <summary>
        /// True once Load has finished without an exception.
        /// </summary>
        public bool Initialized
        {
            get { return this.initialized; }
        }

        public PhidgetForm()
        {
            // Builds the two fixed panels and hooks PhidgetForm_Load, which does the device
            // start-up.
            this.InitializeComponent();
            // Device events arrive off the UI thread. AddControl and DisableControl move
            // themselves onto it, but the panels' reading handlers touch their controls directly.
            // This turns off the check that would otherwise throw on those calls.
            CheckForIllegalCrossThreadCalls = false;
            // Starts empty; panels enter it only through AddControl.
            phidgetControlHolder = new Hashtable();
        }

        private void PhidgetForm_Load(object sender, EventArgs e)
        {
            // An exception from the wiring below or from opening the device handles ends the
            // program after an error box.
            try
            {
                // The form's own messages and those of the server panel both go to the message
                // panel.
                messageHandler += messageControl.OnMessageEvent;
                serverControl.messageHandler += messageControl.OnMessageEvent;
                this.StartManager();
                this.initialized = true;
            }
            catch (Exception)
            {
                // phidgetManager is still null here when its constructor threw, and that
                // constructor has already closed what it opened. Dispose then saves nothing,
                // because initialized is still false.
                MessageBox.Show("PhidgetServerの初期化に失敗しました．プログラムを終了します．\r\nPhidgetドライバがインストールされているか確認してください．\r\n", "初期化エラー");
                this.Dispose();
                return;
            }
        }

        private void StartManager()
        {
            // The handles are opened inside the constructor, so a failure there reaches Load's
            // catch.
            phidgetManager = new PhidgetManager(this);
        }

        /// <summary>
        /// Wire the panel's message, socket-write and socket-read handlers before Start, so nothing
        /// the panel emits while starting is lost. A board that reattaches keeps its old panel,
        /// which still listens to it, so the fresh one is then neither wired nor started.
        /// </summary>
        public void StartControl(Base phidgetControl)
        {
            if (!HasControl(phidgetControl))
            {
                phidgetControl.messageHandler += messageControl.OnMessageEvent;
                phidgetControl.serverWriteHandler += serverControl.OnServerWriteEvent;
                serverControl.AddReadHandler(phidgetControl.OnServerReadEvent);
                phidgetControl.Start();
            }
            // Runs in both cases. For a reattached board, AddControl finds the old panel by
            // DeviceName and SerialNumber and re-enables it, so the fresh panel is never shown.
            AddControl(phidgetControl);
        }

        /// <summary>
        /// Linear search of every row and column for a panel with the same DeviceName and
        /// SerialNumber; returns false when the grid is empty.
        /// </summary>
        private bool HasControl(Base control)
        {
            foreach (Hashtable controlHolder in phidgetControlHolder.Values)
            {
                foreach (Base phidget in controlHolder.Values)
                {
                    if (phidget.DeviceName == control.DeviceName && phidget.SerialNumber == control.SerialNumber)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gives PhidgetManager, which holds no server panel, a way to announce attach and detach
        /// records.
        /// </summary>
        internal void WriteAllSockets(String[] args)
        {
            serverControl.WriteAllSockets(args);
        }

        /// <summary>
        /// Phidgetコントロールをフォームに追加する．
        /// 既にコントロールが存在した場合は，既存のコントロールを置き換える．
        /// </summary>
        /// <param name="control">追加するコントロール</param>
        public void AddControl(Base control)
        {
            // Called from device event threads. It re-enters itself on the UI thread, and the
            // caller blocks until the layout is done.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<Base>(this.AddControl), control);
                return;
            }
            Hashtable controlHolder = null;
            bool attached = false;
            // First pass: if a panel for this board is already in the grid, it is retitled and
            // re-enabled in place, and nothing is laid out anew.
            for (int i = 0; i < phidgetControlHolder.Count; i++)
            {
                controlHolder = (Hashtable)phidgetControlHolder[i];
                for (int j = 0; j < controlHolder.Count; j++)
                {
                    Base phidget = (Base)controlHolder[j];
                    if (phidget.DeviceName == control.DeviceName && phidget.SerialNumber == control.SerialNumber)
                    {
                        // The grid holds the same objects that sit in Controls, so this index
                        // finds the panel itself.
                        int index = this.Controls.IndexOf(phidget);
                        phidget.SetTitle();
                        this.Controls[index].Enabled = true;
                        this.Refresh();
                        return;
                    }
                }
            }
            // Second pass, first fit: the panel goes at the end of the first row whose summed
            // widths plus its own width stay below the form's outer width, and every later row
            // shifts down by targetHeight. Example: a row with widths 200 and 150 at Y 113,
            // tallest panel 100, on a 643-wide form takes a 250-wide panel at (350, 113), since
            // 600 < 643. If that panel is 120 high, targetHeight is 20, so the form grows by 20
            // and later rows move down by 20.
            for (int i = 0; i < phidgetControlHolder.Count; i++)
            {
                int width = 0;
                int y = 0;
                int maxHeight = 0;
                controlHolder = (Hashtable)phidgetControlHolder[i];
                for (int j = 0; j < controlHolder.Count; j++)
                {
                    Base phidget = (Base)controlHolder[j];
                    if (attached == false)
                    {
                        width += phidget.Width;
                        Point point = phidget.Location;
                        // All panels of a row share one Y, since they are placed and shifted
                        // together, so the last one's Y serves for the row.
                        y = point.Y;
                        if (maxHeight < phidget.Height)
                        {
                            maxHeight = phidget.Height;
                        }
                    }
                    else
                    {
                        // Rows below the one that took the panel move down so the taller row does
                        // not overlap them.
                        phidget.Location = new Point(phidget.Location.X, phidget.Location.Y + targetHeight);
                        controlHolder[j] = phidget;
                    }
                }
                if (attached)
                {
                    phidgetControlHolder[i] = controlHolder;
                }
                else if (width + control.Width < this.Width)
                {
                    control.Location = new Point(width, y);
                    this.targetPhidgetControl = control;
                    if (maxHeight < control.Height)
                    {
                        // Only the part above the row's tallest panel enlarges the row; a panel
                        // that is no taller leaves the row height unchanged.
                        this.targetHeight = control.Height - maxHeight;
                    }
                    else
                    {
                        this.targetHeight = 0;
                    }
                    // The new panel is added to the form through Invoke, which runs at once on
                    // the UI thread, so targetHeight is fixed before the next rows move.
                    this.Invoke(new EventHandler(this.AddControl));
                    // The column key is the current count, keeping keys contiguous for the index
                    // loops.
                    controlHolder.Add(controlHolder.Count, control);
                    phidgetControlHolder[i] = controlHolder;
                    attached = true;
                }
            }
            // No row had room: a new row starts at X 0, 30 pixels above the form's outer bottom
            // edge, and the form grows by the panel's full height.
            if (!attached)
            {
                control.Location = new Point(0, this.Height - 30);
                this.targetPhidgetControl = control;
                this.targetHeight = targetPhidgetControl.Height;
                this.Invoke(new EventHandler(this.AddControl));
                controlHolder = new Hashtable();
                controlHolder.Add(controlHolder.Count, control);
                // The row key is the current count, so a new row comes after all existing ones.
                phidgetControlHolder.Add(phidgetControlHolder.Count, controlHolder);
            }
        }

        /// <summary>
        /// UI-thread half of the layout. It adds targetPhidgetControl and grows the form by
        /// targetHeight, capped at the primary screen's working-area height. Example: a 135-high
        /// form with targetHeight 110 becomes 245 if that fits the working area. Layout is
        /// suspended so the add and the resize are laid out once.
        /// </summary>
        private void AddControl(object sender, EventArgs e)
        {
            this.SuspendLayout();
            this.Controls.Add(this.targetPhidgetControl);
            if (CheckScreenHeight(this.Height + this.targetHeight))
            {
                this.Height = this.Height + targetHeight;
            }
            else
            {
                // The form stops at the working-area height even though later panels are placed by
                // the uncapped layout.
                this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            }
            this.ResumeLayout(true);
        }

        /// <summary>
        /// True when the given outer height fits the primary screen's working area, the boundary
        /// included.
        /// </summary>
        private bool CheckScreenHeight(int height)
        {
            if (height <= Screen.PrimaryScreen.WorkingArea.Height)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The argument is a fresh panel used only for its DeviceName and SerialNumber; the
        /// matching grid panel is disabled and its settings are saved. The panel stays in place so
        /// a reattach can re-enable it, and with no match nothing happens.
        /// </summary>
        public void DisableControl(Base control)
        {
            // Like AddControl, it marshals itself to the UI thread and blocks the device thread
            // until done.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<Base>(this.DisableControl), control);
                return;
            }
            for (int i = 0; i < phidgetControlHolder.Count; i++)
            {
                Hashtable controlHolder = (Hashtable)phidgetControlHolder[i];
                for (int j = 0; j < controlHolder.Count; j++)
                {
                    Base phidget = (Base)controlHolder[j];

                    if (phidget.DeviceName == control.DeviceName && phidget.SerialNumber == control.SerialNumber)
                    {
                        phidget.Enabled = false;
                        phidget.SaveSetting();
                        int index = this.Controls.IndexOf(phidget);
                        this.Controls[index].Enabled = false;
                        this.Refresh();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 各種コントロールの設定を保存する
        /// </summary>
        private void SaveSettingAll()
        {
            Hashtable controlHolder = null;
            // Every panel saves, enabled or not, and then the message and server panels save.
            for (int i = 0; i < phidgetControlHolder.Count; i++)
            {
                controlHolder = (Hashtable)phidgetControlHolder[i];
                for (int j = 0; j < controlHolder.Count; j++)
                {
                    Base control = (Base)controlHolder[j];
                    control.SaveSetting();
                }
            }
            this.messageControl.SaveSetting();
            serverControl.SaveSetting();
        }

        /// <summary>
        /// エラーをメッセージ領域に出力する
        /// </summary>
        /// <param name="m">メッセージ</param>
        /// <param name="args">メッセージパラメータ</param>
        public void PrintError(string m, params Object[] args)
        {
            // The message goes through string.Format, which throws FormatException when m names a
            // placeholder with no matching argument. With no subscriber the message is dropped.
            MessageEventArgs me = new MessageEventArgs(string.Format(m, args), States.ERROR);
            if (messageHandler != null)
            {
                messageHandler(this, me);
            }
        }

        /// <summary>
        /// 通常メッセージをメッセージ領域に出力する
        /// </summary>
        /// <param name="m">メッセージ</param>
        /// <param name="args">メッセージパラメータ</param>
        public void PrintMessage(string m, params Object[] args)
        {
            // No state is passed, so MessageEventArgs uses its own default.
            MessageEventArgs me = new MessageEventArgs(string.Format(m, args));
            if (messageHandler != null)
            {
                messageHandler(this, me);
            }
        }

        /// <summary>
        /// デバッグメッセージをメッセージ領域に出力する
        /// </summary>
        /// <param name="m">メッセージ</param>
        /// <param name="args">メッセージパラメータ</param>
        public void PrintDebug(string m, params Object[] args)
        {
            // Tagged with the DEBUG state for the message panel.
            MessageEventArgs me = new MessageEventArgs(string.Format(m, args), States.DEBUG);
            if (messageHandler != null)
            {
                messageHandler(this, me);
            }
        }

        /// <summary>
        /// Runs both for the explicit Dispose in Load's failure path and on a normal close.
        /// Settings are saved while the panels still exist, then every device handle is closed, and
        /// then the designer components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (initialized)
            {
                this.SaveSettingAll();
            }
            if (this.phidgetManager != null)
            {
                this.phidgetManager.Close();
            }
            // A later Dispose call finds it null and skips Close.
            this.phidgetManager = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    /// <summary>
    /// Owns the library handles. Each Init method opens one handle of a board kind and keeps it,
    /// and attach or detach events on any of them go through LoadControl to the form.
    /// </summary>
    public class PhidgetManager
    {
        /// <summary>
        /// Phidgetのリスト
        /// </summary>
        private Hashtable phidgetHolder;
        /// <summary>
        /// 動作フォームハンドラ
        /// </summary>
        private PhidgetForm form;

        /// <summary>
        /// 各種Phidgetの初期化を行い、イベントの登録を行う
        /// </summary>
        /// <param name="form">メインフォームのハンドラ</param>
        public PhidgetManager(PhidgetForm form)
        {
            this.form = form;
            this.phidgetHolder = new Hashtable();
            // Ten handles open in this fixed order. Each is stored once its open returns, so Close
            // reaches every handle opened before a failure.
            try
            {
                InitInterfaceKit();
                InitAccel();
                InitRFID();
                InitServo();
                InitWeight();
                InitTemperature();
                InitTextLCD();
                InitMotor();
                InitEncoder();
                InitPH();
            }
            catch
            {
                // A start that fails part way closes the handles it has opened.
                Close();
                throw;
            }
        }

        /// <summary>
        /// Closes every handle opened, those the panels use and those still waiting.
        /// </summary>
        public void Close()
        {
            // Keys are ignored; every stored handle is closed, including the spare ones opened
            // after attaches.
            foreach (Phidget phidget in phidgetHolder.Values)
            {
                phidget.close();
            }
        }

        /// <summary>
        /// sender is the handle that raised the event; the panel is handled first, then the attach
        /// is logged.
        /// </summary>
        private void OnAttach(object sender, AttachEventArgs e)
        {
            LoadControl(sender, e.Device, true);
            this.form.PrintMessage("Attached: {0}:{1}", e.Device.Type, e.Device.SerialNumber);
        }

        private void OnDetach(object sender, DetachEventArgs e)
        {
            LoadControl(sender, e.Device, false);
            this.form.PrintMessage("Detached: {0}:{1}", e.Device.Type, e.Device.SerialNumber);
        }

        /// <summary>
        /// Dispatches on the library's type string. On attach it wraps the raising handle in a new
        /// panel, hands it to StartControl, opens one more handle of the same kind through the
        /// matching Init method, and sends an Attach record with the serial number to all sockets.
        /// On detach, the new panel only carries the identity DisableControl matches on, and a
        /// Detach record goes out. pH and encoder boards send no record, and an unknown type does
        /// nothing.
        /// </summary>
        private void LoadControl(object sender, Phidget phidget, bool attached)
        {
            string attachMessage = "Attach";
            string detachMessage = "Detach";
            switch (phidget.Type)
            {
                case "PhidgetInterfaceKit":
                    Phidgets.InterfaceKit interfaceKit = (Phidgets.InterfaceKit)sender;
                    CalviTec.Devices.Phidget.Control.InterfaceKit ifkitControl = new CalviTec.Devices.Phidget.Control.InterfaceKit(interfaceKit);
                    if (attached)
                    {
                        this.form.StartControl(ifkitControl);
                        // Each attach adds one more open handle to phidgetHolder, also when a
                        // known board comes back.
                        InitInterfaceKit();
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.InterfaceKit(phidget.SerialNumber, attachMessage).ToArray());
                    }
                    else
                    {
                        this.form.DisableControl(ifkitControl);
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.InterfaceKit(phidget.SerialNumber, detachMessage).ToArray());
                    }
                    break;

                case "PhidgetAccelerometer":
                    Phidgets.Accelerometer accel = (Phidgets.Accelerometer)sender;
                    CalviTec.Devices.Phidget.Control.Accel accelControl = new CalviTec.Devices.Phidget.Control.Accel(accel);
                    if (attached)
                    {
                        this.form.StartControl(accelControl);
                        InitAccel();
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.Accel(phidget.SerialNumber, attachMessage).ToArray());
                    }
                    else
                    {
                        this.form.DisableControl(accelControl);
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.Accel(phidget.SerialNumber, detachMessage).ToArray());
                    }
                    break;

                case "PhidgetRFID":
                    Phidgets.RFID rfid = (Phidgets.RFID)sender;
                    CalviTec.Devices.Phidget.Control.RFID rfidControl = new CalviTec.Devices.Phidget.Control.RFID(rfid);
                    if (attached)
                    {
                        this.form.StartControl(rfidControl);
                        InitRFID();
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.RFID(phidget.SerialNumber, attachMessage).ToArray());
                    }
                    else
                    {
                        this.form.DisableControl(rfidControl);
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.RFID(phidget.SerialNumber, detachMessage).ToArray());
                    }
                    break;

                case "PhidgetServo":
                    Phidgets.Servo servo = (Phidgets.Servo)sender;
                    CalviTec.Devices.Phidget.Control.Servo servoControl = new CalviTec.Devices.Phidget.Control.Servo(servo);
                    if (attached)
                    {
                        this.form.StartControl(servoControl);
                        InitServo();
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.Servo(phidget.SerialNumber, attachMessage).ToArray());
                    }
                    else
                    {
                        this.form.DisableControl(servoControl);
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.Servo(phidget.SerialNumber, detachMessage).ToArray());
                    }
                    break;

                case "PhidgetWeightSensor":
                    Phidgets.WeightSensor weight = (Phidgets.WeightSensor)sender;
                    CalviTec.Devices.Phidget.Control.Weight weightControl = new CalviTec.Devices.Phidget.Control.Weight(weight);
                    if (attached)
                    {
                        this.form.StartControl(weightControl);
                        InitWeight();
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.Weight(phidget.SerialNumber, attachMessage).ToArray());
                    }
                    else
                    {
                        this.form.DisableControl(weightControl);
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.Weight(phidget.SerialNumber, detachMessage).ToArray());
                    }
                    break;

                case "PhidgetTemperatureSensor":
                    Phidgets.TemperatureSensor temperature = (Phidgets.TemperatureSensor)sender;
                    CalviTec.Devices.Phidget.Control.Temperature temperatureControl = new CalviTec.Devices.Phidget.Control.Temperature(temperature);
                    if (attached)
                    {
                        this.form.StartControl(temperatureControl);
                        InitTemperature();
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.Temperature(phidget.SerialNumber, attachMessage).ToArray());
                    }
                    else
                    {
                        this.form.DisableControl(temperatureControl);
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.Temperature(phidget.SerialNumber, detachMessage).ToArray());
                    }
                    break;
                case "PhidgetMotorControl":
                    Phidgets.MotorControl motorCon = (Phidgets.MotorControl)sender;
                    CalviTec.Devices.Phidget.Control.Motor motor = new CalviTec.Devices.Phidget.Control.Motor(motorCon);
                    if (attached)
                    {
                        this.form.StartControl(motor);
                        InitMotor();
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.Motor(phidget.SerialNumber, attachMessage).ToArray());
                    }
                    else
                    {
                        this.form.DisableControl(motor);
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.Motor(phidget.SerialNumber, detachMessage).ToArray());
                    }
                    break;
                case "PhidgetPHSensor":
                    Phidgets.PHSensor ph = (Phidgets.PHSensor)sender;
                    CalviTec.Devices.Phidget.Control.PH phControl = new CalviTec.Devices.Phidget.Control.PH(ph);
                    if (attached)
                    {
                        this.form.StartControl(phControl);
                        // This kind sends no socket record on attach or detach.
                        InitPH();
                    }
                    else
                    {
                        this.form.DisableControl(phControl);
                    }
                    break;
                case "PhidgetTextLCD":
                    Phidgets.TextLCD textLcdCon = (Phidgets.TextLCD)sender;
                    CalviTec.Devices.Phidget.Control.TextLCD textLcd = new CalviTec.Devices.Phidget.Control.TextLCD(textLcdCon);
                    if (attached)
                    {
                        this.form.StartControl(textLcd);
                        InitTextLCD();
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.TextLCD(phidget.SerialNumber, attachMessage).ToArray());
                    }
                    else
                    {
                        this.form.DisableControl(textLcd);
                        this.form.WriteAllSockets(new CalviTec.Devices.Phidget.Data.TextLCD(phidget.SerialNumber, detachMessage).ToArray());
                    }
                    break;
                case "PhidgetEncoder":
                    Phidgets.Encoder encoder = (Phidgets.Encoder)sender;
                    CalviTec.Devices.Phidget.Control.Encoder encoderControl = new CalviTec.Devices.Phidget.Control.Encoder(encoder);
                    if (attached)
                    {
                        this.form.StartControl(encoderControl);
                        InitEncoder();
                    }
                    else
                    {
                        this.form.DisableControl(encoderControl);
                    }
                    break;
            }
        }

        /// <summary>
        /// InterfaceKitの初期化を行い，インスタンスをphidgetListに追加する
        /// </summary>
        private void InitInterfaceKit()
        {
            // Handlers are attached before open, so attach events raised once the handle is open
            // reach OnAttach. The key Count stays unique because nothing is ever removed.
            Phidgets.InterfaceKit ifkit = null;
            ifkit = new Phidgets.InterfaceKit();
            ifkit.Attach += new AttachEventHandler(OnAttach);
            ifkit.Detach += new DetachEventHandler(OnDetach);
            ifkit.open();
            phidgetHolder.Add(phidgetHolder.Count, ifkit);
        }

        /// <summary>
        /// RFIDの初期化を行い，インスタンスをphidgetListに追加する
        /// </summary>
        private void InitRFID()
        {
            Phidgets.RFID rfid = null;
            rfid = new Phidgets.RFID();
            rfid.Attach += new AttachEventHandler(OnAttach);
            rfid.Detach += new DetachEventHandler(OnDetach);
            rfid.open();
            phidgetHolder.Add(phidgetHolder.Count, rfid);
        }

        /// <summary>
        /// Accelの初期化を行い，インスタンスをphidgetListに追加する
        /// </summary>
        private void InitAccel()
        {
            Phidgets.Accelerometer accel = null;
            accel = new Phidgets.Accelerometer(); 
            accel.Attach += new AttachEventHandler(OnAttach);
            accel.Detach += new DetachEventHandler(OnDetach);
            accel.open();
            phidgetHolder.Add(phidgetHolder.Count, accel);
        }

        /// <summary>
        /// Servoの初期化を行い，インスタンスをphidgetListに追加する
        /// </summary>
        private void InitServo()
        {
            Phidgets.Servo servo = null;
            servo = new Phidgets.Servo();
            servo.Attach += new AttachEventHandler(OnAttach);
            servo.Detach += new DetachEventHandler(OnDetach);
            servo.open();
            phidgetHolder.Add(phidgetHolder.Count, servo);
        }

        /// <summary>
        /// Weightの初期化を行い，インスタンスをphidgetListに追加する
        /// </summary>
        private void InitWeight()
        {
            Phidgets.WeightSensor weight = null;
            weight = new Phidgets.WeightSensor();
            weight.Attach += new AttachEventHandler(OnAttach);
            weight.Detach += new DetachEventHandler(OnDetach);
            weight.open();
            phidgetHolder.Add(phidgetHolder.Count, weight);
        }

        /// <summary>
        /// Encoderの初期化を行い，インスタンスをphidgetListに追加する
        /// </summary>
        private void InitEncoder()
        {
            Phidgets.Encoder encoder = null;
            encoder = new Phidgets.Encoder();
            encoder.Attach += new AttachEventHandler(OnAttach);
            encoder.Detach += new DetachEventHandler(OnDetach);
            encoder.open();
            phidgetHolder.Add(phidgetHolder.Count, encoder);
        }

        /// <summary>
        /// TextLCDの初期化を行い，インスタンスをphidgetListに追加する
        /// </summary>
        private void InitTextLCD()
        {
            Phidgets.TextLCD tlcd = null;
            tlcd = new Phidgets.TextLCD();
            tlcd.Attach += new AttachEventHandler(OnAttach);
            tlcd.Detach += new DetachEventHandler(OnDetach);
            tlcd.open();
            phidgetHolder.Add(phidgetHolder.Count, tlcd);
        }

        /// <summary>
        /// Temperatureの初期化を行い，インスタンスをphidgetListに追加する
        /// </summary>
        private void InitTemperature()
        {
            Phidgets.TemperatureSensor temp = null;
            temp = new Phidgets.TemperatureSensor();
            temp.Attach += new AttachEventHandler(OnAttach);
            temp.Detach += new DetachEventHandler(OnDetach);
            temp.open();
            phidgetHolder.Add(phidgetHolder.Count, temp);
        }

        /// <summary>
        /// Motorの初期化を行い，インスタンスをphidgetListに追加する
        /// </summary>
        private void InitMotor()
        {
            Phidgets.MotorControl motor = null;
            motor = new Phidgets.MotorControl();
            motor.Attach += new AttachEventHandler(OnAttach);
            motor.Detach += new DetachEventHandler(OnDetach);
            motor.open();
            phidgetHolder.Add(phidgetHolder.Count, motor);
        }

        /// <summary>
        /// PHの初期化を行い，インスタンスをphidgetListに追加する
        /// </summary>
        private void InitPH()
        {
            Phidgets.PHSensor ph = null;
            ph = new Phidgets.PHSensor();
            ph.Attach += new AttachEventHandler(OnAttach);
            ph.Detach += new DetachEventHandler(OnDetach);
            ph.open();
            phidgetHolder.Add(phidgetHolder.Count, ph);
        }
    }
}
