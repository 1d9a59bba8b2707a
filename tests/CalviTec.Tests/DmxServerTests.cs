/*
 * Drives the whole program against socat and real TCP clients. DmxInterface makes a pseudo
 * terminal appear as COM4 and reads what the program writes there from socat's standard output. It
 * cuts that output into fixed-length frames, which Levels checks and filters. DmxServerTests
 * writes saved device files into Settings.Dir, starts MainForm and connects a client, then works
 * through the form's boxes and buttons or through client lines. It checks the sliders, the
 * messages, the saved files and the levels that reach the interface. Each test clears the settings
 * first and closes the form at the end.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CalviTec.Devices.DMX;
using Xunit;

namespace CalviTec.Tests
{
    /// <summary>
    /// The DMX interface played by a socat pty linked as COM4 in the working directory; the
    /// frames the program writes to it are read back one by one.
    /// </summary>
    public sealed class DmxInterface : IDisposable
    {
        /// <summary>
        /// A frame is 5 header bytes, 512 channel levels and one end byte: 5 + 512 + 1 = 518.
        /// </summary>
        public const int FRAME = 518;
        private readonly Process socat;
        private readonly BlockingCollection<byte[]> frames = new BlockingCollection<byte[]>();

        public DmxInterface()
        {
            // Removes a link left by an earlier run, so the wait below cannot find a stale one.
            File.Delete("COM4");
            // -u copies one way only, from the pty to standard output, so whatever the program
            // writes to COM4 arrives on the redirected stream.
            ProcessStartInfo info = new ProcessStartInfo("socat", "-u pty,raw,echo=0,link=COM4 STDOUT");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            socat = Process.Start(info);
            Stream stream = socat.StandardOutput.BaseStream;
            Thread reader = new Thread(delegate()
            {
                byte[] frame = new byte[FRAME];
                int got = 0, read;
                // A read can return only part of a frame, so bytes are added at offset got until
                // the frame is full. The loop ends when the stream ends, which Dispose causes by
                // killing socat.
                while ((read = stream.Read(frame, got, FRAME - got)) > 0)
                {
                    got += read;
                    if (got < FRAME) continue;
                    frames.Add(frame);
                    // A new buffer is needed for each frame, because the full one now belongs to
                    // the queue.
                    frame = new byte[FRAME];
                    got = 0;
                }
            });
            reader.IsBackground = true;
            reader.Start();
            // Waits at most five seconds for the link so the program finds COM4 when it starts; if
            // the link never appears, the constructor returns anyway.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!File.Exists("COM4") && DateTime.Now < end) Thread.Sleep(20);
        }

        /// <summary>
        /// The levels of the first frame that meets the condition; each frame must be well formed.
        /// </summary>
        public byte[] Levels(Func<byte[], bool> condition)
        {
            while (true)
            {
                byte[] frame;
                // Each frame is awaited for at most five seconds. Frames that fail the condition
                // are dropped, so frames sent before a change took effect do not fail the test,
                // but each must still carry the header and end byte.
                if (!frames.TryTake(out frame, 5000)) throw new TimeoutException("no DMX frame");
                Assert.Equal(new byte[] { 0x7E, 0x06, 0x01, 0x02, 0x00 }, frame.Take(5));
                Assert.Equal(0xE7, frame[FRAME - 1]);
                byte[] levels = frame.Skip(5).Take(512).ToArray();
                if (condition(levels)) return levels;
            }
        }

        public void Dispose()
        {
            // Killing socat ends its output, which in turn ends the reader loop.
            socat.Kill();
            File.Delete("COM4");
        }
    }

    /// <summary>
    /// DMXServer's jobs through MainForm as Program builds it, with real clients on 127.0.0.1.
    /// </summary>
    public class DmxServerTests
    {
        private Form form;
        private int port;

        private Client Start()
        {
            // The port is taken before MainForm is built, and the client connects to it without
            // the port ever being passed to the form.
            port = Settings.UseFreePort();
            form = Ui.Run(() =>
            {
                Form f = new MainForm();
                f.Show();
                return f;
            });
            Client client = new Client(port);
            Ui.WaitForClients(form, 1);
            return client;
        }

        private ControlDevice Device(string name)
        {
            // Returns null when no device has the name; SingleOrDefault throws if two devices
            // share it.
            return Ui.Run(() => form.Controls.Find("ControlDevice", true).Cast<ControlDevice>().SingleOrDefault(d => d.DeviceName == name));
        }

        private static NumericUpDown[] Channels(ControlDevice device)
        {
            return Ui.Run(() => device.Controls.Find("numericUpDownValue", true).Cast<NumericUpDown>().ToArray());
        }

        private static void SaveDevice(string file, string text)
        {
            // File names give base, count and name, as in DMX_1_2_Par.txt. The first line is True
            // or False for attached, and the second holds one level per channel, each followed by
            // a tab, which is how the tests here read the files back.
            File.WriteAllText(Path.Combine(Settings.Dir, file), text);
        }

        private void Close()
        {
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void StartShowsTheSavedAttachedDevices()
        {
            Settings.Clear();
            // Par is saved as attached with levels 10 and 20; Spot is saved as detached and must
            // not appear.
            SaveDevice("DMX_1_2_Par.txt", "True\n10\t20\t\n");
            SaveDevice("DMX_5_1_Spot.txt", "False\n0\t\n");
            using (Client client = Start())
            {
                ControlDevice par = Device("Par");
                Assert.NotNull(par);
                Assert.Null(Device("Spot"));
                Assert.Equal(new decimal[] { 10, 20 }, Channels(par).Select(c => c.Value));
            }
            Close();
        }

        [Fact]
        public void AddingADeviceShowsItsSlidersAndRefusesTakenNamesAndRanges()
        {
            Settings.Clear();
            // Par holds channels 1 and 2.
            SaveDevice("DMX_1_2_Par.txt", "True\n0\t0\t\n");
            using (Client client = Start())
            {
                int width = Ui.Run(() => form.Width);
                Action<string, int, int> add = (name, channelBase, count) => Ui.Run(() =>
                {
                    Ui.Find<TextBox>(form, "textBoxName").Text = name;
                    Ui.Find<NumericUpDown>(form, "numericUpDownBase").Value = channelBase;
                    Ui.Find<NumericUpDown>(form, "numericUpDownCount").Value = count;
                    Ui.Find<Button>(form, "buttonAdd").PerformClick();
                });

                // Wash on channels 3 to 6 gets four sliders and widens the form.
                add("Wash", 3, 4);
                ControlDevice wash = Device("Wash");
                Assert.Equal(4, Channels(wash).Length);
                Assert.True(Ui.Run(() => form.Width) > width);

                // Wash is refused because its name is taken, and Spot on 2 to 3 shares channel 2
                // with Par. Both are reported and neither is added.
                add("Wash", 20, 1);
                add("Spot", 2, 2);
                Assert.Equal(2, Ui.Run(() => form.Controls.Find("ControlDevice", true).Length));
                string[] messages = Ui.Messages(form);
                Assert.Contains("Error: Wash: the name is already used", messages);
                Assert.Contains("Error: Spot: channels 2 to 3 overlap Par", messages);
            }
            Close();
        }

        [Fact]
        public void LevelsFromTheBoxesAndUpdateAllGoOutAsWholeFrames()
        {
            Settings.Clear();
            // Par on one-based channels 4 and 5 sits at zero-based 3 and 4 in the frame.
            SaveDevice("DMX_4_2_Par.txt", "True\n10\t20\t\n");
            using (DmxInterface dmx = new DmxInterface())
            using (Client client = Start())
            {
                ControlDevice par = Device("Par");
                Ui.Run(() => Ui.Find<Button>(par, "buttonUpdateAll").PerformClick());
                // Update All sends the saved levels; the condition skips any frame sent before
                // them.
                Assert.Equal(new byte[] { 10, 20 }, dmx.Levels(l => l[4] == 20).Skip(3).Take(2));

                // Changing one box sends a new frame on its own. The other level stays, and
                // channels outside Par stay at 0.
                Ui.Run(() => Channels(par)[0].Value = 99);
                byte[] levels = dmx.Levels(l => l[3] == 99);
                Assert.Equal(new byte[] { 0, 0, 0, 99, 20, 0 }, levels.Take(6));
            }
            Close();
        }

        [Fact]
        public void ClientLevelsMoveTheSliderAndGoOut()
        {
            Settings.Clear();
            // Par covers one-based channels 10 to 12, which are zero-based 9 to 11.
            SaveDevice("DMX_10_3_Par.txt", "True\n0\t0\t0\t\n");
            using (DmxInterface dmx = new DmxInterface())
            using (Client client = Start())
            {
                ControlDevice par = Device("Par");
                // Box index 1 maps to zero-based channel 9 + 1 = 10.
                client.Send("DMX,Out,Par,1,55");
                Assert.Equal(55, dmx.Levels(l => l[10] != 0)[10]);
                // The slider beside the same box moves along with it.
                Assert.Equal(55, Ui.Run(() => Ui.Find<TrackBar>(Channels(par)[1].Parent, "trackBarValue").Value));

                // Direct 12 is zero-based 11, and the earlier 55 stays in the frame.
                client.Send("DMX,Out,Direct,12,66");
                Assert.Equal(new byte[] { 0, 55, 66 }, dmx.Levels(l => l[11] != 0).Skip(9).Take(3));
            }
            Close();
        }

        [Fact]
        public void DetachByButtonOrClientGreysTheDeviceAndTellsClients()
        {
            Settings.Clear();
            SaveDevice("DMX_1_2_Par.txt", "True\n0\t0\t\n");
            SaveDevice("DMX_3_1_Spot.txt", "True\n0\t\n");
            using (Client client = Start())
            {
                ControlDevice par = Device("Par");
                ControlDevice spot = Device("Spot");
                // The Dettach button toggles. The first click detaches: it tells clients the
                // device's name and range, greys the device and saves False as the first line of
                // its file. A second click attaches the device again.
                Ui.Run(() => Ui.Find<Button>(par, "buttonDettach").PerformClick());
                Assert.Equal("DMX,Dettach,Par,1,2", client.WaitFor("DMX"));
                Assert.False(Ui.Run(() => par.GetEnabled()));
                Assert.Equal("False", File.ReadAllLines(Path.Combine(Settings.Dir, "DMX_1_2_Par.txt"))[0]);

                Ui.Run(() => Ui.Find<Button>(par, "buttonDettach").PerformClick());
                Assert.Equal("DMX,Attach,Par,1,2", client.WaitFor("DMX"));
                Assert.True(Ui.Run(() => par.GetEnabled()));

                // A Dettach sent by a client for Spot greys it as well.
                client.Send("DMX,Dettach,Spot,3,1");
                Ui.WaitUntil(() => !spot.GetEnabled(), "spot greyed");
            }
            Close();
        }

        [Fact]
        public void LevelsAndStatesComeBackAtTheNextStart()
        {
            Settings.Clear();
            SaveDevice("DMX_1_2_Par.txt", "True\n0\t0\t\n");
            SaveDevice("DMX_3_1_Spot.txt", "True\n0\t\n");
            using (Client client = Start())
            {
                // Levels and a detach sent by a client in this run, with no save step in the test,
                // must be on disk by the next start.
                client.Send("DMX,Out,Par,0,123");
                client.Send("DMX,Out,Par,1,42");
                client.Send("DMX,Out,Spot,0,9");
                client.Send("DMX,Dettach,Spot,3,1");
                Ui.WaitUntil(() => !Device("Spot").GetEnabled(), "spot greyed");
            }
            Close();

            // Only this second run has an interface attached, so the restored levels are checked
            // in its frames.
            using (DmxInterface dmx = new DmxInterface())
            using (Client client = Start())
            {
                // Par's boxes 0 and 1 hold 123 and 42 again, and Spot, having been detached, is
                // not loaded.
                Assert.Equal(new decimal[] { 123, 42 }, Channels(Device("Par")).Select(c => c.Value));
                Assert.Null(Device("Spot"));
                // The first frame after the restart carries the restored levels, not the
                // detached device's.
                client.Send("DMX,Out,Par,0,101");
                Assert.Equal(new byte[] { 101, 42, 0 }, dmx.Levels(l => l[0] == 101).Take(3));
            }
            Close();
        }

        [Fact]
        public void WithoutAnInterfaceTheProgramSaysSoAndWorksOn()
        {
            Settings.Clear();
            // No COM4 link exists, so opening the interface fails.
            File.Delete("COM4");
            SaveDevice("DMX_1_1_Par.txt", "True\n0\t\n");
            using (Client client = Start())
            {
                // The failure is reported as a message starting "Error: COM4: ", yet clients are
                // still served: Direct 1, with Par on channel 1, sets Par's first box to 7.
                Assert.Contains(Ui.Messages(form), m => m.StartsWith("Error: COM4: "));
                client.Send("DMX,Out,Direct,1,7");
                Ui.WaitUntil(() => Channels(Device("Par"))[0].Value == 7, "level 7");
            }
            Close();
        }
    }
}
