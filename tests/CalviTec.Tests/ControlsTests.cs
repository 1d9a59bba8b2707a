/*
 * Tests the message panel and the TCP server control against real sockets. A client's lines must
 * reach read handlers split into words, and word arrays written by the control must reach every
 * connected client as comma-joined lines. A port already in use must be reported, and a new value
 * in the port box must be served. Debug lines must follow the debug box, and the port and debug
 * box must survive a save and a fresh control. Each test shows its control on a form and closes
 * that form at the end.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace CalviTec.Tests
{
    /// <summary>
    /// The message panel and the TCP server control, with real clients on 127.0.0.1.
    /// </summary>
    public class ControlsTests
    {
        /// <summary>
        /// Puts the control on a new form and shows it, returning the form so the test can close it
        /// when done.
        /// </summary>
        private static Form Show(Control control)
        {
            return Ui.Run(() =>
            {
                Form form = new Form();
                form.Controls.Add(control);
                form.Show();
                return form;
            });
        }

        [Fact]
        public void ClientLinesReachReadHandlersAsWords()
        {
            // The port is taken before the control is built and is never handed to it. The client
            // still connects to it, so the control must listen on that port once shown.
            int port = Settings.UseFreePort();
            List<string> got = new List<string>();
            TCPServerControl server = Ui.Run(() => new TCPServerControl());
            // Joining the words with "|" keeps them apart from the commas that split the line, so
            // "a|b|c" shows that the split happened.
            server.AddReadHandler((sender, e) => got.Add(string.Join("|", e.Args)));
            Form form = Show(server);
            using (Client client = new Client(port))
            {
                // The second line is cut across two writes: "d" ends this write and ",e\r\n"
                // finishes it in the next. The server must keep an unfinished line until its end
                // arrives, giving "d|e" rather than "d" and ",e".
                client.Write("a,b,c\r\nd");
                client.Write(",e\r\n");
                Ui.WaitUntil(() => got.Count == 2, "two lines");
            }
            Assert.Equal(new[] { "a|b|c", "d|e" }, got);
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void WrittenLinesReachEveryClientAndSkipNull()
        {
            int port = Settings.UseFreePort();
            TCPServerControl server = Ui.Run(() => new TCPServerControl());
            Form form = Show(server);
            using (Client one = new Client(port))
            using (Client two = new Client(port))
            using (Client gone = new Client(port))
            {
                Ui.WaitForClients(server, 3);
                // The third client leaves after the server has counted it. The writes below
                // therefore meet a client that is gone, and the other two must still get every
                // line.
                gone.Dispose();
                server.WriteAllSockets(null);
                server.WriteAllSockets(new[] { "Phidgets", "In", "RFID", "1", "tag" });
                server.OnServerWriteEvent(this, new ServerEventArgs(new[] { "DMX", "Attach" }));

                // Each client's first line must be the Phidgets one, so the null write just before
                // it sent nothing.
                Assert.Equal("Phidgets,In,RFID,1,tag", one.WaitFor(""));
                Assert.Equal("Phidgets,In,RFID,1,tag", two.WaitFor(""));
                // OnServerWriteEvent is a second way to write to all clients; its line follows the
                // Phidgets one on the same connection.
                Assert.Equal("DMX,Attach", two.WaitFor(""));
            }
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void PortInUseIsReportedAndANewPortServes()
        {
            int port = Settings.UseFreePort();
            // Holds the port before the server control exists, so the control's own listen on it
            // fails.
            TcpListener taken = new TcpListener(IPAddress.Any, port);
            taken.Start();
            MessageControl messages = Ui.Run(() => new MessageControl());
            TCPServerControl server = Ui.Run(() => new TCPServerControl());
            // The panel is set before the form is shown, so the failed listen is reported there as
            // "Error: Port " followed by the port number.
            server.MessageControl = messages;
            Form form = Show(server);
            Ui.Run(() => form.Controls.Add(messages));

            // This is checked without waiting, so the error must already be in the panel once the
            // form has been shown.
            Assert.Contains(Ui.Messages(messages), m => m.StartsWith("Error: Port " + port));

            taken.Stop();
            int free = Settings.UseFreePort();
            // Only the port box changes here, and no restart call follows before the client
            // connects to the new port.
            Ui.Run(() => Ui.Find<NumericUpDown>(server, "numericUpDownPort").Value = free);
            using (Client client = new Client(free))
            {
                Ui.WaitForClients(server, 1);
                server.WriteAllSockets(new[] { "moved" });
                Assert.Equal("moved", client.WaitFor(""));
            }
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void DebugLinesShowOnlyWhileAskedForAndErrorsAreMarked()
        {
            MessageControl messages = Ui.Run(() => new MessageControl());
            Form form = Show(messages);
            // "hidden" arrives while the debug box is unchecked and must not appear, even after
            // the box is checked. Plain messages show as sent, errors gain "Error: " and debug
            // lines gain "Debug: ".
            messages.OnMessageEvent(this, new MessageEventArgs("hidden", States.DEBUG));
            messages.OnMessageEvent(this, new MessageEventArgs("plain"));
            messages.OnMessageEvent(this, new MessageEventArgs("broken", States.ERROR));
            Ui.Run(() => Ui.Find<CheckBox>(messages, "checkBoxDebug").Checked = true);
            messages.OnMessageEvent(this, new MessageEventArgs("shown", States.DEBUG));

            Ui.WaitUntil(() => Ui.Messages(messages).Length == 3, "three lines");
            Assert.Equal(new[] { "plain", "Error: broken", "Debug: shown" }, Ui.Messages(messages));
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void SavedPortAndDebugBoxComeBack()
        {
            // Clearing first means the values read back below can only come from the saves made in
            // this test.
            Settings.Clear();
            Ui.Run(() =>
            {
                TCPServerControl server = new TCPServerControl();
                Ui.Find<NumericUpDown>(server, "numericUpDownPort").Value = 6123;
                server.SaveSetting();
                MessageControl messages = new MessageControl();
                Ui.Find<CheckBox>(messages, "checkBoxDebug").Checked = true;
                messages.SaveSetting();
            });

            // A freshly built control shows the saved port (6123) and debug state with no load
            // call, so it reads them while being constructed.
            Assert.Equal(6123, Ui.Run(() => Ui.Find<NumericUpDown>(new TCPServerControl(), "numericUpDownPort").Value));
            Assert.True(Ui.Run(() => Ui.Find<CheckBox>(new MessageControl(), "checkBoxDebug").Checked));
            // Clears again so the saved port and the checked debug box do not carry into other
            // tests.
            Settings.Clear();
        }
    }
}
