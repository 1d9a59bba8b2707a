/*
 * Checks the comma-separated Phidget message protocol through the Data classes, in both
 * directions. Each test splits a line on commas and hands the word array to a static Parse, or
 * builds a message object and joins the words from ToArray back with commas. Parse and ToArray
 * both signal a message they cannot handle by returning null, so several tests assert null rather
 * than expecting an exception. One test changes the current culture and restores it in a finally
 * block, so later tests still run under the original culture.
 */
using System.Globalization;
using Xunit;
using Data = CalviTec.Devices.Phidget.Data;

namespace CalviTec.Tests
{
    /// <summary>
    /// The Phidget message protocol as the panels use it.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// Each case expects the state and type to be normalised to one fixed casing, and the long
        /// type name "PhidgetInterfaceKit" to map to the same type as the short one.
        /// </summary>
        [Theory]
        [InlineData("Phidgets,Out,servo,12,0,100", "Out", Data.Types.Servo, 12)]
        [InlineData("Phidgets,set,PhidgetInterfaceKit,0,Threshold,1,5", "Set", Data.Types.InterfaceKit, 0)]
        [InlineData("Phidgets,in,ACCEL,7,0,1", "In", Data.Types.Accel, 7)]
        [InlineData("Phidgets,attach,textlcd,3", "Attach", Data.Types.TextLCD, 3)]
        [InlineData("Phidgets,Detach,Weight,4", "Detach", Data.Types.Weight, 4)]
        public void HeaderTakesShortAndLongTypesAndStatesInAnyCase(string line, string state, string type, int serialNumber)
        {
            // The header is words 0 to 3: the "Phidgets" prefix, the state, the type and a numeric
            // serial number.
            Data.Base d = Data.Base.Parse(line.Split(','));

            Assert.Equal(state, d.State);
            Assert.Equal(type, d.Type);
            Assert.Equal(serialNumber, d.SerialNumber);
        }

        /// <summary>
        /// The cases fail for different reasons: a lowercase "phidgets" prefix (only state and type
        /// ignore case), another prefix, a non-numeric serial, and a header with no serial word.
        /// </summary>
        [Theory]
        [InlineData("phidgets,Out,Servo,1,0,100")]
        [InlineData("DMX,Out,Servo,1,0,100")]
        [InlineData("Phidgets,Out,Servo,one,0,100")]
        [InlineData("Phidgets,Out,Servo")]
        public void MalformedHeaderGivesNull(string line)
        {
            Assert.Null(Data.Base.Parse(line.Split(',')));
        }

        [Fact]
        public void InMessagesAreWrittenAsTheClientsReadThem()
        {
            // The expected strings pin the number formats: accel values get two integer digits and
            // two decimals (-0.25 becomes "-00.25"), temperatures two decimals (21.456 becomes
            // "21.46", 20 becomes "20.00"), and weight two integer digits and one decimal (5.27
            // becomes "05.3"). Attach and Detach messages stop after the serial number.
            Assert.Equal("Phidgets,In,InterfaceKit,5,Analog,2,512", string.Join(",", new Data.InterfaceKit(5, "In", "analog", 2, 512).ToArray()));
            Assert.Equal("Phidgets,In,Accel,5,1,-00.25", string.Join(",", new Data.Accel(5, "In", 1, -0.25).ToArray()));
            Assert.Equal("Phidgets,In,Motor,5,Digital,3,1", string.Join(",", new Data.Motor(5, "In", "Digital", 3, 1).ToArray()));
            Assert.Equal("Phidgets,In,RFID,5,0102030405", string.Join(",", new Data.RFID(5, "In", "0102030405").ToArray()));
            Assert.Equal("Phidgets,In,Temperature,5,21.46,20.00", string.Join(",", new Data.Temperature(5, "In", 21.456, 20).ToArray()));
            Assert.Equal("Phidgets,In,Weight,5,05.3", string.Join(",", new Data.Weight(5, "In", 5.27).ToArray()));
            Assert.Equal("Phidgets,Attach,Servo,5", string.Join(",", new Data.Servo(5, "Attach").ToArray()));
            Assert.Equal("Phidgets,Detach,TextLCD,5", string.Join(",", new Data.TextLCD(5, "Detach").ToArray()));
        }

        [Fact]
        public void InMessagesParseBackAsWritten()
        {
            // The values that come back are the rounded written values, so temperature returns
            // 21.46 and weight returns 5.3, not the values passed to the constructors.
            Data.Accel accel = Data.Accel.Parse(new Data.Accel(5, "In", 1, -0.25).ToArray());
            Assert.Equal(new object[] { "In", 1, -0.25 }, new object[] { accel.State, accel.Port, accel.Data });
            Data.Temperature temperature = Data.Temperature.Parse(new Data.Temperature(5, "In", 21.456, 20).ToArray());
            Assert.Equal(new object[] { 21.46, 20.0 }, new object[] { temperature.Data, temperature.Data2 });
            Assert.Equal(5.3, Data.Weight.Parse(new Data.Weight(5, "In", 5.27).ToArray()).Data);
            Assert.Equal("0102030405", Data.RFID.Parse(new Data.RFID(5, "In", "0102030405").ToArray()).Tag);
        }

        [Fact]
        public void NumbersAreWrittenAndReadWithADotInAnyCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // In de-DE the decimal separator is a comma, so "0.5" only reads as 0.5, and -0.25
            // only writes as "-00.25", if both directions ignore the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(0.5, Data.Accel.Parse("Phidgets,Set,Accel,5,zero,2,0.5".Split(',')).Data);
                Assert.Equal("Phidgets,In,Accel,5,1,-00.25", string.Join(",", new Data.Accel(5, "In", 1, -0.25).ToArray()));
            }
            finally
            {
                // The culture is restored even when an assertion throws, so other tests are not
                // left running under de-DE.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void StatesAMessageDoesNotWriteGiveNull()
        {
            // Each object is built with a state its class does not write, or with an unknown
            // state, so ToArray is expected to return null.
            Assert.Null(new Data.InterfaceKit(5, "Out", 1, 1).ToArray());
            Assert.Null(new Data.Accel(5, "Set", "Zero", 0, 1).ToArray());
            Assert.Null(new Data.RFID(5, "Out", 0, 1).ToArray());
            Assert.Null(new Data.Servo(5, "Bogus").ToArray());
        }

        [Fact]
        public void CommandsParseTheirWords()
        {
            Data.InterfaceKit ifkit = Data.InterfaceKit.Parse("Phidgets,Out,InterfaceKit,5,digital,3,1".Split(','));
            // "digital" comes back as "Digital", so subtype words are normalised the same way as
            // states.
            Assert.Equal(new object[] { "Out", "Digital", 3, 1 }, new object[] { ifkit.State, ifkit.SubType, ifkit.Port, ifkit.Data });

            Data.Motor motor = Data.Motor.Parse("Phidgets,Out,Motor,5,velocity,1,-40".Split(','));
            Assert.Equal(new object[] { "Velocity", 1, -40 }, new object[] { motor.SubType, motor.Port, motor.Data });

            Data.Accel accel = Data.Accel.Parse("Phidgets,Set,Accel,5,zero,2,0.5".Split(','));
            Assert.Equal(new object[] { "Zero", 2, 0.5 }, new object[] { accel.SubType, accel.Port, accel.Data });

            Data.Weight weight = Data.Weight.Parse("Phidgets,Set,Weight,5,Threshold,1.5".Split(','));
            Assert.Equal(new object[] { "Threshold", 1.5 }, new object[] { weight.SubType, weight.Data });

            Data.Temperature temperature = Data.Temperature.Parse("Phidgets,Set,Temperature,5,Zero,2".Split(','));
            // The Temperature Set value "2" reads as the double 2.0.
            Assert.Equal(new object[] { "Zero", 2.0 }, new object[] { temperature.SubType, temperature.Data });

            Data.RFID rfid = Data.RFID.Parse("Phidgets,Out,RFID,5,2,1".Split(','));
            Assert.Equal(new object[] { 2, 1 }, new object[] { rfid.Port, rfid.Data });

            Data.Servo servo = Data.Servo.Parse("Phidgets,Out,Servo,5,3,120".Split(','));
            Assert.Equal(new object[] { 3, 120 }, new object[] { servo.Port, servo.Data });
        }

        [Fact]
        public void TooFewOrWrongWordsGiveNull()
        {
            // Each line is one word short, has a non-numeric word where a number is expected ("x"
            // for the port or serial, "warm" for the value), or has no value at all.
            Assert.Null(Data.InterfaceKit.Parse("Phidgets,Out,InterfaceKit,5,Digital,3".Split(',')));
            Assert.Null(Data.Motor.Parse("Phidgets,Out,Motor,5,Velocity,x,1".Split(',')));
            Assert.Null(Data.Accel.Parse("Phidgets,Set,Accel,5,Zero,1".Split(',')));
            Assert.Null(Data.RFID.Parse("Phidgets,Out,RFID,5,2".Split(',')));
            Assert.Null(Data.Servo.Parse("Phidgets,Out,Servo,x,0,1".Split(',')));
            Assert.Null(Data.Weight.Parse("Phidgets,Set,Weight,5,Zero".Split(',')));
            Assert.Null(Data.Temperature.Parse("Phidgets,Set,Temperature,5,Zero,warm".Split(',')));
        }

        [Fact]
        public void TextLCDJoinsTheTextWordsAndReadsSetSubtypes()
        {
            // All words after the port are joined with a single space, so "Hello" and "world"
            // become "Hello world".
            Data.TextLCD line = Data.TextLCD.Parse("Phidgets,Out,TextLCD,5,1,Hello,world".Split(','));
            Assert.Equal(new object[] { 1, "Hello world" }, new object[] { line.Port, line.Line });

            Data.TextLCD cursor = Data.TextLCD.Parse("Phidgets,Set,TextLCD,5,cursorblink,1".Split(','));
            Assert.Equal(new object[] { "CursorBlink", 1 }, new object[] { cursor.SubType, cursor.Data });

            // A line with no text words returns null, and so does a TextLCD message in the In
            // state.
            Assert.Null(Data.TextLCD.Parse("Phidgets,Out,TextLCD,5,1".Split(',')));
            Assert.Null(Data.TextLCD.Parse("Phidgets,In,TextLCD,5,1,x".Split(',')));
        }
    }
}
