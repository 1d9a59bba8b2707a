/*
 * Tests PhidgetForm end to end over a loopback TCP line protocol whose lines read
 * "Phidgets,<verb>,<type>,<serial>,...". Boards come from the PHIDGETS_DEVICES list and are driven
 * through Board.Plug, Board.Unplug and the board objects' own methods. Each test follows the same
 * order: Start clears settings, saves a free port, sets the device list, shows the form on the
 * shared UI thread from Ui and connects a Client. Panel then waits for the board's attach message
 * before returning its panel, and Close ends the test. The form and port fields carry state from
 * Start into the helpers and into the tests that reopen the form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalviTec.Devices.Phidget.Control;
using Xunit;
using Board = Phidgets.Phidget;

namespace CalviTec.Tests
{
    /// <summary>
    /// PhidgetServer's jobs through PhidgetForm as Program builds it, with boards from the
    /// stand-in and real clients on 127.0.0.1.
    /// </summary>
    public class PhidgetServerTests
    {
        /// <summary>
        /// Set by ShowForm; every helper and UI check works on whichever form was opened last.
        /// </summary>
        private PhidgetForm form;
        /// <summary>
        /// Set by Start so tests can connect more clients or reopen the form on the same port.
        /// </summary>
        private int port;

        /// <summary>
        /// Plugs in the boards listed, opens the form as Program does and connects a client.
        /// </summary>
        private Client Start(string devices)
        {
            // Deletes saved settings, so values kept by an earlier test cannot leak into this one.
            Settings.Clear();
            port = Settings.UseFreePort();
            Environment.SetEnvironmentVariable("PHIDGETS_DEVICES", devices);
            ShowForm();
            Client client = new Client(port);
            // Waits until the server counts the client, so commands sent next are not lost to a
            // connection the server has not yet taken.
            Ui.WaitForClients(form, 1);
            return client;
        }

        /// <summary>
        /// The board's panel, once the form has logged the board's attach.
        /// </summary>
        /// <summary>
        /// Opens the form as Program does.
        /// </summary>
        private void ShowForm()
        {
            // The form is built and shown on the UI thread, because controls must live on the
            // thread that runs their message loop.
            form = Ui.Run(() =>
            {
                PhidgetForm f = new PhidgetForm();
                f.Show();
                return f;
            });
        }

        private T Panel<T>(int serialNumber) where T : Base
        {
            // Waits for a message that starts with "Attached: " and ends with ":" plus the serial,
            // for example "Attached: PhidgetServo:2101".
            Ui.WaitUntil(() => Ui.Messages(form).Any(m => m.StartsWith("Attached: ") && m.EndsWith(":" + serialNumber)), serialNumber + " attached");
            // Searches only the form's direct children; Single throws if no panel of that type has
            // the serial, or if more than one does.
            return Ui.Run(() => form.Controls.OfType<T>().Single(p => p.SerialNumber == serialNumber));
        }

        private static T BoardOf<T>(int serialNumber) where T : Board
        {
            // Casts what Board.Board gives for the serial, so asking for the wrong board type
            // throws InvalidCastException.
            return (T)Board.Board(serialNumber);
        }

        private void Close()
        {
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void StartServesThePortAndASecondCopyExits()
        {
            // Runs the built program as a separate process, so its settings file must sit in the
            // setting folder beside it.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(dir, "setting"));
            int free = Settings.UseFreePort();
            File.Copy(Path.Combine(Settings.Dir, "TCPServer.txt"), Path.Combine(dir, "setting", "TCPServer.txt"), true);
            // Copies the mono runtime into the test folder under the name PhidgetServer, so the
            // launched process runs under that name.
            ProcessStartInfo copy = new ProcessStartInfo("sh", "-c 'cp \"$(readlink -f \"$(command -v mono)\")\" PhidgetServer'");
            copy.WorkingDirectory = dir;
            copy.UseShellExecute = false;
            Process.Start(copy).WaitForExit();
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(dir, "PhidgetServer"), "PhidgetServer.exe");
            info.WorkingDirectory = dir;
            info.UseShellExecute = false;
            // An empty device list lets the program start with no boards.
            info.EnvironmentVariables["PHIDGETS_DEVICES"] = "";
            Process first = Process.Start(info);
            try
            {
                // Connecting proves the first copy is listening before the second is started.
                using (Client client = new Client(free))
                {
                    Process second = Process.Start(info);
                    // The second copy must exit within 15 seconds while the first keeps running;
                    // the finally block kills the first copy whatever happens.
                    Assert.True(second.WaitForExit(15000));
                    Assert.False(first.HasExited);
                }
            }
            finally
            {
                first.Kill();
            }
        }

        [Fact]
        public void BoardsAttachDetachAndReattachToTheSamePanel()
        {
            using (Client client = Start("PhidgetServo:2101,PhidgetPHSensor:2103"))
            {
                Servo servo = Panel<Servo>(2101);
                Panel<PH>(2103);
                int height = Ui.Run(() => form.Height);

                // The device list is widened to include 2102 before that board is plugged in.
                Environment.SetEnvironmentVariable("PHIDGETS_DEVICES", "PhidgetServo:2101,PhidgetPHSensor:2103,PhidgetInterfaceKit:2102");
                Board.Plug(2102);
                Assert.Equal("Phidgets,Attach,InterfaceKit,2102", client.WaitFor("Phidgets,Attach,InterfaceKit"));
                Panel<InterfaceKit>(2102);
                // A newly attached board adds a panel, so the form must have grown taller.
                Assert.True(Ui.Run(() => form.Height) > height);

                string file = Path.Combine(Settings.Dir, "PhidgetServo_2101.txt");
                // The servo's settings file is deleted so its reappearance shows the detach saved
                // it.
                File.Delete(file);
                Board.Unplug(2103);
                Board.Unplug(2101);
                // The first Detach line must be the servo's, even though 2103 was unplugged first.
                Assert.Equal("Phidgets,Detach,Servo,2101", client.WaitFor("Phidgets,Detach"));
                Ui.WaitUntil(() => !servo.Enabled, "servo panel disabled");
                Assert.True(File.Exists(file));

                Board.Plug(2101);
                Assert.Equal("Phidgets,Attach,Servo,2101", client.WaitFor("Phidgets,Attach,Servo"));
                Ui.WaitUntil(() => servo.Enabled, "servo panel enabled");
                // Reattaching reuses the same servo panel rather than adding a second one.
                Assert.Single(Ui.Run(() => form.Controls.OfType<Servo>().ToArray()));

                Board.Unplug(2102);
                client.WaitFor("Phidgets,Detach,InterfaceKit");
                Board.Plug(2102);
                client.WaitFor("Phidgets,Attach,InterfaceKit");
                // The second "Attached" message for 2102 marks the reattach as fully handled
                // before the sensor is changed.
                Ui.WaitUntil(() => Ui.Messages(form).Count(m => m == "Attached: PhidgetInterfaceKit:2102") == 2, "2102 attached again");
                BoardOf<Phidgets.InterfaceKit>(2102).ChangeSensor(0, 5);
                BoardOf<Phidgets.InterfaceKit>(2102).ChangeSensor(0, 6);
                // Two different values must arrive in order as two separate lines. If the reattach
                // left two reports per change, the second WaitFor would get a repeated 5 and fail.
                Assert.Equal("Phidgets,In,InterfaceKit,2102,Analog,0,5", client.WaitFor("Phidgets,In"));
                Assert.Equal("Phidgets,In,InterfaceKit,2102,Analog,0,6", client.WaitFor("Phidgets,In"));
            }
            Close();
        }

        [Fact]
        public void InterfaceKitReportsAndTakesCommands()
        {
            using (Client client = Start("PhidgetInterfaceKit:2201"))
            {
                InterfaceKit panel = Panel<InterfaceKit>(2201);
                Phidgets.InterfaceKit board = BoardOf<Phidgets.InterfaceKit>(2201);

                board.ChangeSensor(2, 500);
                Assert.Equal("Phidgets,In,InterfaceKit,2201,Analog,2,500", client.WaitFor("Phidgets,In"));
                board.ChangeInput(1, true);
                Assert.Equal("Phidgets,In,InterfaceKit,2201,Digital,1,1", client.WaitFor("Phidgets,In"));
                // Board index 2 is shown on numericUpDownInterface3, because panel control names
                // count from 1.
                Assert.Equal(500, Ui.Run(() => Ui.Find<NumericUpDown>(panel, "numericUpDownInterface3").Value));

                client.Send("Phidgets,Out,InterfaceKit,2201,Digital,3,1");
                client.Send("Phidgets,Set,InterfaceKit,2201,Threshold,4,20");
                Ui.WaitUntil(() => board.outputs[3] && board.sensors[4].Sensitivity == 20, "output 3 and threshold 4");
                // Output 3 set by a client appears on checkBoxOutput4, again offset by one.
                Assert.True(Ui.Run(() => Ui.Find<CheckBox>(panel, "checkBoxOutput4").Checked));

                Ui.Run(() => Ui.Find<CheckBox>(panel, "checkBoxOutput1").Checked = true);
                // Checked immediately after Ui.Run returns, so the checkbox must drive the board
                // within that same UI call.
                Assert.True(board.outputs[0]);
            }
            Close();
        }

        [Fact]
        public void AccelerometerReportsLessZeroAndTakesThresholdAndZero()
        {
            using (Client client = Start("PhidgetAccelerometer:2301"))
            {
                Panel<Accel>(2301);
                Phidgets.Accelerometer board = BoardOf<Phidgets.Accelerometer>(2301);

                client.Send("Phidgets,Set,Accel,2301,Zero,1,0.5");
                client.Send("Phidgets,Set,Accel,2301,Threshold,0,0.3");
                Ui.WaitUntil(() => board.axes[0].Sensitivity == 0.3, "threshold 0");
                board.Accelerate(1, 1.25);
                // The reading takes off the axis 1 zero: 1.25 - 0.5 = 0.75, reported as "00.75".
                Assert.Equal("Phidgets,In,Accel,2301,1,00.75", client.WaitFor("Phidgets,In"));
            }
            Close();
        }

        [Fact]
        public void RfidSwitchesTheAntennaOnReportsTagsAndDrivesOutputs()
        {
            using (Client client = Start("PhidgetRFID:2401"))
            {
                Panel<RFID>(2401);
                Phidgets.RFID board = BoardOf<Phidgets.RFID>(2401);
                // The antenna must already be on once the panel has attached.
                Assert.True(board.Antenna);

                board.PutTag("0102030405");
                Assert.Equal("Phidgets,In,RFID,2401,0102030405", client.WaitFor("Phidgets,In"));
                board.TakeTag();
                // Removing the tag is reported as a 0 in place of the id.
                Assert.Equal("Phidgets,In,RFID,2401,0", client.WaitFor("Phidgets,In"));

                // Index 2 drives the LED, while index 1 drives output 1.
                client.Send("Phidgets,Out,RFID,2401,2,1");
                client.Send("Phidgets,Out,RFID,2401,1,1");
                Ui.WaitUntil(() => board.LED && board.outputs[1], "LED and output 1");
                client.Send("Phidgets,Out,RFID,2401,1,0");
                Ui.WaitUntil(() => !board.outputs[1], "output 1 off");
            }
            Close();
        }

        [Fact]
        public void ServoMovesFromClientsAndFromTheSlider()
        {
            using (Client client = Start("PhidgetServo:2501"))
            {
                Servo panel = Panel<Servo>(2501);
                Phidgets.Servo board = BoardOf<Phidgets.Servo>(2501);

                client.Send("Phidgets,Out,Servo,2501,1,120");
                Ui.WaitUntil(() => board.servos[1].Position == 120, "servo 1 at 120");
                // Servo index 1 is shown on trackBarServo2.
                Assert.Equal(120, Ui.Run(() => Ui.Find<TrackBar>(panel, "trackBarServo2").Value));

                Ui.Run(() => Ui.Find<TrackBar>(panel, "trackBarServo1").Value = 50);
                // Moving the slider on the UI thread must reach the board before Ui.Run returns.
                Assert.Equal(50, board.servos[0].Position);
            }
            Close();
        }

        [Fact]
        public void MotorControlTakesVelocityAndAccelAndReportsInputs()
        {
            using (Client client = Start("PhidgetMotorControl:2601"))
            {
                Panel<Motor>(2601);
                Phidgets.MotorControl board = BoardOf<Phidgets.MotorControl>(2601);

                client.Send("Phidgets,Out,Motor,2601,Velocity,1,40");
                client.Send("Phidgets,Out,Motor,2601,Accel,0,30");
                Ui.WaitUntil(() => board.motors[1].Velocity == 40 && board.motors[0].Acceleration == 30, "velocity 1 and accel 0");

                board.ChangeInput(2, true);
                Assert.Equal("Phidgets,In,Motor,2601,Digital,2,1", client.WaitFor("Phidgets,In"));
                board.ChangeInput(2, false);
                Assert.Equal("Phidgets,In,Motor,2601,Digital,2,0", client.WaitFor("Phidgets,In"));
            }
            Close();
        }

        [Fact]
        public void TextLcdWritesRowsAndTakesSettings()
        {
            using (Client client = Start("PhidgetTextLCD:2701"))
            {
                Panel<TextLCD>(2701);
                Phidgets.TextLCD board = BoardOf<Phidgets.TextLCD>(2701);

                // The comma in "Hello,world" splits the line into separate fields, and the test
                // expects row 1 to show "Hello world".
                client.Send("Phidgets,Out,TextLCD,2701,1,Hello,world");
                client.Send("Phidgets,Set,TextLCD,2701,Contrast,200");
                // A 0 turns the backlight off, and the check below expects false.
                client.Send("Phidgets,Set,TextLCD,2701,Backlight,0");
                client.Send("Phidgets,Set,TextLCD,2701,Cursor,0");
                client.Send("Phidgets,Set,TextLCD,2701,CursorBlink,1");
                Ui.WaitUntil(() => board.CursorBlink && !board.Cursor, "cursor settings");
                Assert.Equal(new object[] { "Hello world", 200, false }, new object[] { board.rows[1].DisplayString, board.Contrast, board.Backlight });

                // CursorStill turns the plain cursor back on.
                client.Send("Phidgets,Set,TextLCD,2701,CursorStill,1");
                // A contrast of 258 is expected to end up as 255.
                client.Send("Phidgets,Set,TextLCD,2701,Contrast,258");
                Ui.WaitUntil(() => board.Cursor && board.Contrast == 255, "still cursor and contrast");
            }
            Close();

            // Reopening without Start keeps the saved settings, so the contrast of 255 must come
            // back from them.
            ShowForm();
            Panel<TextLCD>(2701);
            Assert.Equal(255, BoardOf<Phidgets.TextLCD>(2701).Contrast);
            Close();
        }

        [Fact]
        public void TemperatureReportsLessZeroAndTakesThreshold()
        {
            using (Client client = Start("PhidgetTemperatureSensor:2801"))
            {
                Panel<Temperature>(2801);
                Phidgets.TemperatureSensor board = BoardOf<Phidgets.TemperatureSensor>(2801);

                client.Send("Phidgets,Set,Temperature,2801,Zero,1");
                client.Send("Phidgets,Set,Temperature,2801,Threshold,2");
                Ui.WaitUntil(() => board.thermocouples[0].Sensitivity == 2, "threshold");
                board.ChangeTemperature(25.5, 21);
                // Both readings take off the zero of 1: 25.5 becomes 24.50 and 21 becomes 20.00.
                Assert.Equal("Phidgets,In,Temperature,2801,24.50,20.00", client.WaitFor("Phidgets,In"));
            }
            Close();
        }

        [Fact]
        public void WeightReportsLessZeroAndTakesThreshold()
        {
            using (Client client = Start("PhidgetWeightSensor:2901"))
            {
                Panel<Weight>(2901);
                Phidgets.WeightSensor board = BoardOf<Phidgets.WeightSensor>(2901);

                client.Send("Phidgets,Set,Weight,2901,Zero,1.5");
                client.Send("Phidgets,Set,Weight,2901,Threshold,2");
                Ui.WaitUntil(() => board.sensor.Sensitivity == 2, "threshold");
                board.ChangeWeight(5.27);
                // 5.27 - 1.5 = 3.77, which is reported with one decimal as "03.8".
                Assert.Equal("Phidgets,In,Weight,2901,03.8", client.WaitFor("Phidgets,In"));

                client.Send("Phidgets,Set,Weight,2901,Zero,30");
                // Waits until the zero box shows 30 before changing the weight, so the new zero is
                // in force.
                Ui.WaitUntil(() => Ui.Find<NumericUpDown>(form, "numericUpDownZero").Value == 30, "zero 30");
                board.ChangeWeight(0);
                // A weight of 0 less the zero of 30 gives "-30.0".
                Assert.Equal("Phidgets,In,Weight,2901,-30.0", client.WaitFor("Phidgets,In"));
            }
            Close();
        }

        [Fact]
        public void APanelWithNothingWiredDropsItsLines()
        {
            // A servo panel outside any form, with a board that was never plugged in, gets a line
            // holding only "Phidgets". The test passes if this throws nothing.
            Ui.Run(() => new Servo(new Phidgets.Servo()).CreateServerWriteEvent(new[] { "Phidgets" }));
        }

        [Fact]
        public void PhIsLoggedWithTheOrpAndTheThresholdBoxSetsSensitivity()
        {
            using (Client client = Start("PhidgetPHSensor:3001"))
            {
                PH panel = Panel<PH>(3001);
                Phidgets.PHSensor board = BoardOf<Phidgets.PHSensor>(3001);
                Ui.Run(() => Ui.Find<CheckBox>(form, "checkBoxDebug").Checked = true);

                board.ChangePH(7.0123, 250.5);
                // 7.0123 and 250.5 are logged with three decimals, and the pH is padded to three
                // digits: "PH:007.012, ORP:250.500".
                Ui.WaitUntil(() => Ui.Messages(form).Contains("Debug: PH:007.012, ORP:250.500"), "pH line");
                Ui.Run(() => Ui.Find<NumericUpDown>(panel, "numericUpDownThreshold").Value = 0.5m);
                // Setting the threshold box on the UI thread must reach the board's sensitivity at
                // once.
                Assert.Equal(0.5, board.sensor.Sensitivity);
            }
            Close();
        }

        [Fact]
        public void EncoderMovesTheBarForInputZeroAndStopsAtItsEnds()
        {
            using (Client client = Start("PhidgetEncoder:3101"))
            {
                Encoder panel = Panel<Encoder>(3101);
                Phidgets.Encoder board = BoardOf<Phidgets.Encoder>(3101);
                Func<int> bar = () => Ui.Find<TrackBar>(panel, "trackBarEncoder").Value;

                // Turns of input 1 must not move the bar. 400 fits a bar that stops at 500: it
                // goes to 30, rises by 600 and stops at 500, then drops by 100.
                board.Turn(0, 30);
                board.Turn(1, 10);
                board.Turn(0, 600);
                board.Turn(0, -100);
                board.ChangeInput(0, true);
                // Waiting for the input box shows the earlier turns have been handled before the
                // bar is read.
                Ui.WaitUntil(() => Ui.Find<CheckBox>(panel, "checkBoxInput").Checked, "input box");
                Assert.Equal(400, Ui.Run(bar));
            }
            Close();
        }

        [Fact]
        public void FormServerAndPanelMessagesReachTheMessagePanel()
        {
            using (Client client = Start("PhidgetServo:3201"))
            {
                Panel<Servo>(3201);
                Ui.Run(() => Ui.Find<CheckBox>(form, "checkBoxDebug").Checked = true);
                // Position 999 is expected to produce an "Error: " message; the 10 that follows
                // gives the debug line waited for below.
                client.Send("Phidgets,Out,Servo,3201,0,999");
                client.Send("Phidgets,Out,Servo,3201,0,10");

                Ui.WaitUntil(() => Ui.Messages(form).Contains("Debug: 0:010.000"), "servo debug line");
                string[] messages = Ui.Messages(form);
                Assert.Contains("Attached: PhidgetServo:3201", messages);
                // The one message panel collects the form's, server's and panel's lines, so all of
                // them are checked together here.
                Assert.Contains("Listening on port " + port, messages);
                Assert.Contains(messages, m => m.StartsWith("Connected: 127.0.0.1"));
                Assert.Contains(messages, m => m.StartsWith("Error: "));
            }
            Close();
        }

        [Fact]
        public void SettingsAreSavedOnClosingAndComeBackAtTheNextStart()
        {
            using (Client client = Start("PhidgetServo:3301"))
            {
                Panel<Servo>(3301);
                client.Send("Phidgets,Out,Servo,3301,2,77");
                Ui.WaitUntil(() => BoardOf<Phidgets.Servo>(3301).servos[2].Position == 77, "servo 2 at 77");
                Ui.Run(() => Ui.Find<CheckBox>(form, "checkBoxDebug").Checked = true);
            }
            Close();
            // Debug is unchecked on a fresh MessageControl after closing, so a checked box after
            // reopening must come from what was saved on closing.
            Ui.Run(() => Ui.Find<CheckBox>(new MessageControl(), "checkBoxDebug").Checked = false);

            ShowForm();
            using (Client client = new Client(port))
            {
                Servo panel = Panel<Servo>(3301);
                // Servo index 2 comes back both on trackBarServo3 and on the board itself.
                Assert.Equal(77, Ui.Run(() => Ui.Find<TrackBar>(panel, "trackBarServo3").Value));
                Assert.Equal(77, BoardOf<Phidgets.Servo>(3301).servos[2].Position);
                Assert.True(Ui.Run(() => Ui.Find<CheckBox>(form, "checkBoxDebug").Checked));
            }
            // Debug is turned off again before closing, so it is not left on for the tests that
            // follow.
            Ui.Run(() => Ui.Find<CheckBox>(form, "checkBoxDebug").Checked = false);
            Close();
        }

        [Fact]
        public void EveryClientGetsEveryLineAndAnyClientCommands()
        {
            using (Client first = Start("PhidgetInterfaceKit:3401"))
            using (Client second = new Client(port))
            {
                Panel<InterfaceKit>(3401);
                Phidgets.InterfaceKit board = BoardOf<Phidgets.InterfaceKit>(3401);
                // Waits for both connections, so the change below is sent to both clients.
                Ui.WaitForClients(form, 2);

                board.ChangeSensor(0, 7);
                Assert.Equal("Phidgets,In,InterfaceKit,3401,Analog,0,7", first.WaitFor("Phidgets,In"));
                Assert.Equal("Phidgets,In,InterfaceKit,3401,Analog,0,7", second.WaitFor("Phidgets,In"));

                second.Send("Phidgets,Out,InterfaceKit,3401,Digital,5,1");
                // A command from the second client must work just like one from the first.
                Ui.WaitUntil(() => board.outputs[5], "output 5 from the second client");
            }
            Close();
        }

        [Fact]
        public void CommandsReachOnlyTheirTypeAndSerialAndSerialZeroReachesAny()
        {
            using (Client client = Start("PhidgetInterfaceKit:3501,PhidgetInterfaceKit:3502,PhidgetServo:3503"))
            {
                Panel<InterfaceKit>(3501);
                Panel<InterfaceKit>(3502);
                Panel<Servo>(3503);
                Phidgets.InterfaceKit one = BoardOf<Phidgets.InterfaceKit>(3501);
                Phidgets.InterfaceKit two = BoardOf<Phidgets.InterfaceKit>(3502);

                client.Send("Phidgets,Out,InterfaceKit,3502,Digital,1,1");
                // A Servo command carrying an InterfaceKit's serial must change neither kit nor
                // the servo.
                client.Send("Phidgets,Out,Servo,3501,2,1");
                // Serial 0 must reach both InterfaceKits.
                client.Send("Phidgets,Out,InterfaceKit,0,Digital,6,1");
                Ui.WaitUntil(() => one.outputs[6] && two.outputs[6], "output 6 on both");
                Assert.Equal(new[] { false, true, false }, new[] { one.outputs[1], two.outputs[1], one.outputs[2] });
                Assert.Equal(0, BoardOf<Phidgets.Servo>(3503).servos[2].Position);
            }
            Close();
        }

        [Fact]
        public void MalformedCommandsAndOtherOutputValuesChangeNothing()
        {
            using (Client client = Start("PhidgetInterfaceKit:3601,PhidgetRFID:3602"))
            {
                Panel<InterfaceKit>(3601);
                Panel<RFID>(3602);
                Phidgets.InterfaceKit ifkit = BoardOf<Phidgets.InterfaceKit>(3601);
                Phidgets.RFID rfid = BoardOf<Phidgets.RFID>(3602);

                // Each of these lines breaks a rule: an index that is not a number, missing
                // fields, an output value of 2, an RFID index 0 given value 5, and a line that is
                // not a command.
                client.Send("Phidgets,Out,InterfaceKit,3601,Digital,x,1");
                client.Send("Phidgets,Out,InterfaceKit,3601,Digital");
                client.Send("Phidgets,Out,InterfaceKit,3601,Digital,2,2");
                client.Send("Phidgets,Out,RFID,3602,0,5");
                client.Send("garbage");
                // The two valid commands sent last are the point waited for before checking the
                // earlier lines changed nothing.
                client.Send("Phidgets,Out,InterfaceKit,3601,Digital,7,1");
                client.Send("Phidgets,Out,RFID,3602,1,1");
                Ui.WaitUntil(() => ifkit.outputs[7] && rfid.outputs[1], "the valid commands");
                Assert.Equal(new[] { false, false }, new[] { ifkit.outputs[2], rfid.outputs[0] });
            }
            Close();
        }

        [Fact]
        public void RfidSendsARestingTagOnceAndNeverTheDiscardedIds()
        {
            using (Client client = Start("PhidgetRFID:3701"))
            {
                Panel<RFID>(3701);
                Phidgets.RFID board = BoardOf<Phidgets.RFID>(3701);

                // The first two ids must never be sent. The repeated tag must be sent only once,
                // followed by the 0 when it is taken away.
                board.PutTag("0c00000000");
                board.PutTag("0800000000");
                board.PutTag("aabbccddee");
                board.PutTag("aabbccddee");
                board.TakeTag();
                Assert.Equal("Phidgets,In,RFID,3701,aabbccddee", client.WaitFor("Phidgets,In"));
                Assert.Equal("Phidgets,In,RFID,3701,0", client.WaitFor("Phidgets,In"));
            }
            Close();
        }
    }
}
