// Stand-in for the Phidget21 library's event arguments and handlers (Phidgets.Events).
namespace Phidgets.Events
{
    public class AttachEventArgs : System.EventArgs
    {
        public AttachEventArgs(Phidget device) { Device = device; }
        public Phidget Device { get; private set; }
    }

    public class DetachEventArgs : System.EventArgs
    {
        public DetachEventArgs(Phidget device) { Device = device; }
        public Phidget Device { get; private set; }
    }

    public class SensorChangeEventArgs : System.EventArgs
    {
        public SensorChangeEventArgs(int index, int value) { Index = index; Value = value; }
        public int Index { get; private set; }
        public int Value { get; private set; }
    }

    public class InputChangeEventArgs : System.EventArgs
    {
        public InputChangeEventArgs(int index, bool value) { Index = index; Value = value; }
        public int Index { get; private set; }
        public bool Value { get; private set; }
    }

    public class AccelerationChangeEventArgs : System.EventArgs
    {
        public AccelerationChangeEventArgs(int index, double acceleration) { Index = index; Acceleration = acceleration; }
        public int Index { get; private set; }
        public double Acceleration { get; private set; }
    }

    public class TagEventArgs : System.EventArgs
    {
        public TagEventArgs(string tag) { Tag = tag; }
        public string Tag { get; private set; }
    }

    public class PositionChangeEventArgs : System.EventArgs
    {
        public PositionChangeEventArgs(int index, double position) { Index = index; Position = position; }
        public int Index { get; private set; }
        public double Position { get; private set; }
    }

    public class VelocityChangeEventArgs : System.EventArgs
    {
        public VelocityChangeEventArgs(int index, double velocity) { Index = index; Velocity = velocity; }
        public int Index { get; private set; }
        public double Velocity { get; private set; }
    }

    public class TemperatureChangeEventArgs : System.EventArgs
    {
        public TemperatureChangeEventArgs(int index, double temperature) { Index = index; Temperature = temperature; }
        public int Index { get; private set; }
        public double Temperature { get; private set; }
    }

    public class WeightChangeEventArgs : System.EventArgs
    {
        public WeightChangeEventArgs(double weight) { Weight = weight; }
        public double Weight { get; private set; }
    }

    public class PHChangeEventArgs : System.EventArgs
    {
        public PHChangeEventArgs(double ph) { PH = ph; }
        public double PH { get; private set; }
    }

    public class EncoderPositionChangeEventArgs : System.EventArgs
    {
        public EncoderPositionChangeEventArgs(int index, int positionChange, int time) { Index = index; PositionChange = positionChange; Time = time; }
        public int Index { get; private set; }
        public int PositionChange { get; private set; }
        public int Time { get; private set; }
    }

    public delegate void AttachEventHandler(object sender, AttachEventArgs e);
    public delegate void DetachEventHandler(object sender, DetachEventArgs e);
    public delegate void SensorChangeEventHandler(object sender, SensorChangeEventArgs e);
    public delegate void InputChangeEventHandler(object sender, InputChangeEventArgs e);
    public delegate void AccelerationChangeEventHandler(object sender, AccelerationChangeEventArgs e);
    public delegate void TagEventHandler(object sender, TagEventArgs e);
    public delegate void PositionChangeEventHandler(object sender, PositionChangeEventArgs e);
    public delegate void VelocityChangeEventHandler(object sender, VelocityChangeEventArgs e);
    public delegate void TemperatureChangeEventHandler(object sender, TemperatureChangeEventArgs e);
    public delegate void WeightChangeEventHandler(object sender, WeightChangeEventArgs e);
    public delegate void PHChangeEventHandler(object sender, PHChangeEventArgs e);
    public delegate void EncoderPositionChangeEventHandler(object sender, EncoderPositionChangeEventArgs e);
}
