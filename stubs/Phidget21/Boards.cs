// Stand-in boards of the Phidget21 library: the members the program calls, values kept and read
// back, and one public method for each thing only the physical world does.
using System.Diagnostics;
using Phidgets.Events;

namespace Phidgets
{
    public class InterfaceKit : Phidget
    {
        public PhidgetCollection<Sensor> sensors = new PhidgetCollection<Sensor>(8, i => new Sensor());
        /// <summary>
        /// Setting an output here only stores the value. In Phidget21, setting an output switches
        /// that output on the attached board.
        /// </summary>
        public PhidgetCollection<bool> outputs = new PhidgetCollection<bool>(8, i => false);
        public event SensorChangeEventHandler SensorChange;
        public event InputChangeEventHandler InputChange;

        public InterfaceKit() : base("PhidgetInterfaceKit", "Phidget InterfaceKit 8/8/8") { }

        public void ChangeSensor(int index, int value)
        {
            Raise(() => { if (SensorChange != null) SensorChange(this, new SensorChangeEventArgs(index, value)); });
        }

        public void ChangeInput(int index, bool value)
        {
            Raise(() => { if (InputChange != null) InputChange(this, new InputChangeEventArgs(index, value)); });
        }
    }

    public class Accelerometer : Phidget
    {
        public PhidgetCollection<Sensor> axes = new PhidgetCollection<Sensor>(3, i => new Sensor());
        public event AccelerationChangeEventHandler AccelerationChange;

        public Accelerometer() : base("PhidgetAccelerometer", "Phidget Accelerometer 3-axis") { }

        public void Accelerate(int index, double acceleration)
        {
            Raise(() => { if (AccelerationChange != null) AccelerationChange(this, new AccelerationChangeEventArgs(index, acceleration)); });
        }
    }

    public class RFID : Phidget
    {
        private string tag = null;
        public PhidgetCollection<bool> outputs = new PhidgetCollection<bool>(2, i => false);
        public bool Antenna { get; set; }
        public bool LED { get; set; }
        public event TagEventHandler Tag;
        public event TagEventHandler TagLost;

        public RFID() : base("PhidgetRFID", "Phidget RFID 2-output") { }

        /// <summary>
        /// A tag laid on the reader is read only while the antenna is on.
        /// </summary>
        public void PutTag(string tag)
        {
            if (!Antenna) return;
            this.tag = tag;
            Raise(() => { if (Tag != null) Tag(this, new TagEventArgs(tag)); });
        }

        public void TakeTag()
        {
            string lost = tag;
            if (lost == null) return;
            tag = null;
            Raise(() => { if (TagLost != null) TagLost(this, new TagEventArgs(lost)); });
        }
    }

    public class ServoServo
    {
        private readonly Servo board;
        private readonly int index;
        private double position;

        internal ServoServo(Servo board, int index)
        {
            this.board = board;
            this.index = index;
        }

        /// <summary>
        /// The servo moves and reports its new position.
        /// </summary>
        public double Position
        {
            get { return position; }
            set { position = value; board.Moved(index, value); }
        }
    }

    public class Servo : Phidget
    {
        public PhidgetCollection<ServoServo> servos;
        public event PositionChangeEventHandler PositionChange;

        public Servo() : base("PhidgetServo", "Phidget Advanced Servo 4-motor")
        {
            servos = new PhidgetCollection<ServoServo>(4, i => new ServoServo(this, i));
        }

        internal void Moved(int index, double position)
        {
            Raise(() => { if (PositionChange != null) PositionChange(this, new PositionChangeEventArgs(index, position)); });
        }
    }

    public class MotorControlMotor
    {
        private readonly MotorControl board;
        private readonly int index;
        private double velocity;

        internal MotorControlMotor(MotorControl board, int index)
        {
            this.board = board;
            this.index = index;
        }

        public double Acceleration { get; set; }

        /// <summary>
        /// The motor takes the new velocity and reports it.
        /// </summary>
        public double Velocity
        {
            get { return velocity; }
            set { velocity = value; board.VelocityChanged(index, value); }
        }
    }

    public class MotorControl : Phidget
    {
        public PhidgetCollection<MotorControlMotor> motors;
        public PhidgetCollection<bool> inputs = new PhidgetCollection<bool>(4, i => false);
        public event VelocityChangeEventHandler VelocityChange;
        public event InputChangeEventHandler InputChange;

        public MotorControl() : base("PhidgetMotorControl", "Phidget Low Voltage Motor Controller 2-motor 4-input")
        {
            motors = new PhidgetCollection<MotorControlMotor>(2, i => new MotorControlMotor(this, i));
        }

        internal void VelocityChanged(int index, double velocity)
        {
            Raise(() => { if (VelocityChange != null) VelocityChange(this, new VelocityChangeEventArgs(index, velocity)); });
        }

        public void ChangeInput(int index, bool value)
        {
            inputs[index] = value;
            Raise(() => { if (InputChange != null) InputChange(this, new InputChangeEventArgs(index, value)); });
        }
    }

    public class TextLCDRow
    {
        /// <summary>
        /// The text is only stored here. In Phidget21, setting DisplayString writes the text to
        /// that row of the display.
        /// </summary>
        public string DisplayString { get; set; }
    }

    public class TextLCD : Phidget
    {
        public PhidgetCollection<TextLCDRow> rows = new PhidgetCollection<TextLCDRow>(2, i => new TextLCDRow());
        public bool Backlight { get; set; }
        public int Contrast { get; set; }
        public bool Cursor { get; set; }
        public bool CursorBlink { get; set; }

        public TextLCD() : base("PhidgetTextLCD", "Phidget TextLCD") { }
    }

    public class TemperatureSensor : Phidget
    {
        public PhidgetCollection<Sensor> thermocouples = new PhidgetCollection<Sensor>(1, i => new Sensor());
        public Sensor ambientSensor = new Sensor();
        public event TemperatureChangeEventHandler TemperatureChange;

        public TemperatureSensor() : base("PhidgetTemperatureSensor", "Phidget Temperature Sensor") { }

        public void ChangeTemperature(double thermocouple, double ambient)
        {
            ambientSensor.Temperature = ambient;
            Raise(() => { if (TemperatureChange != null) TemperatureChange(this, new TemperatureChangeEventArgs(0, thermocouple)); });
        }
    }

    public class WeightSensor : Phidget
    {
        public Sensor sensor = new Sensor();
        public event WeightChangeEventHandler WeightChange;

        public WeightSensor() : base("PhidgetWeightSensor", "Phidget Weight Sensor") { }

        public void ChangeWeight(double weight)
        {
            Raise(() => { if (WeightChange != null) WeightChange(this, new WeightChangeEventArgs(weight)); });
        }
    }

    public class PHSensor : Phidget
    {
        public Sensor sensor = new Sensor();
        public event PHChangeEventHandler PHChange;

        public PHSensor() : base("PhidgetPHSensor", "Phidget PH Sensor") { }

        public void ChangePH(double ph, double potential)
        {
            sensor.Potential = potential;
            Raise(() => { if (PHChange != null) PHChange(this, new PHChangeEventArgs(ph)); });
        }
    }

    public class Encoder : Phidget
    {
        private readonly Stopwatch lastChange = Stopwatch.StartNew();
        public event EncoderPositionChangeEventHandler PositionChange;
        public event InputChangeEventHandler InputChange;

        public Encoder() : base("PhidgetEncoder", "Phidget Encoder") { }

        /// <summary>
        /// A turn by change counts; Time is the milliseconds since the last turn.
        /// </summary>
        public void Turn(int index, int change)
        {
            int time = (int)lastChange.ElapsedMilliseconds;
            lastChange.Restart();
            Raise(() => { if (PositionChange != null) PositionChange(this, new EncoderPositionChangeEventArgs(index, change, time)); });
        }

        public void ChangeInput(int index, bool value)
        {
            Raise(() => { if (InputChange != null) InputChange(this, new InputChangeEventArgs(index, value)); });
        }
    }
}
