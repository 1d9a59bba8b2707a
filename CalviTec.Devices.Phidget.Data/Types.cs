/*
 * Holds the name tables for the message model: long device names stored in Type, the state words,
 * and the short device names written in headers. Base maps each long name to the short name with
 * the same member name. A new device therefore needs an entry in both tables and a branch in each
 * mapping method.
 */
namespace CalviTec.Devices.Phidget.Data
{
    // Types
    public class Types
    {
        /// <summary>
        /// Base finds these by partial match, so a new long name must not be contained in one
        /// listed earlier.
        /// </summary>
        public const string Accel = "PhidgetAccelerometer";
        public const string InterfaceKit = "PhidgetInterfaceKit";
        public const string Weight = "PhidgetWeightSensor";
        public const string RFID = "PhidgetRFID";
        public const string Servo = "PhidgetServo";
        public const string TextLCD = "PhidgetTextLCD";
        public const string PH = "PhidgetPHSensor";
        public const string Motor = "PhidgetMotorControl";
        public const string Temperature = "PhidgetTemperatureSensor";
        public const string Encoder = "PhidgetEncoder";
    }

    // States
    public class States
    {
        /// <summary>
        /// These are matched against the second word of a message, case-insensitively and by
        /// partial match.
        /// </summary>
        public const string In = "In";
        public const string Out = "Out";
        public const string Attach = "Attach";
        public const string Detach = "Detach";
        public const string Set = "Set";
    }

    // Short Types
    public class ShortTypes
    {
        public const string Weight = "Weight";
        public const string InterfaceKit = "InterfaceKit";
        public const string RFID = "RFID";
        public const string Accel = "Accel";
        public const string Servo = "Servo";
        public const string TextLCD = "TextLCD";
        public const string PH = "PH";
        public const string Motor = "Motor";
        public const string Temperature = "Temperature";
        public const string Encoder = "Encoder";
    }
}
