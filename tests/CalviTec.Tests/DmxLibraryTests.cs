/*
 * Tests DataDevice.Parse on DMX lines and a ControlDevice panel on its own. Parse must read the
 * four states into either a channel range or a channel level, refuse malformed lines with null,
 * and give the line back through ToArray. The panel must route Out lines to the right level box
 * and report changed levels through dmxWriteHandler with zero-based channels. It must also grey
 * itself on a matching Dettach, detect overlapping ranges and taken names, and save and reload its
 * levels.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CalviTec.Devices.DMX;
using Xunit;

namespace CalviTec.Tests
{
    /// <summary>
    /// The DMX messages and a device panel as the DMX panel uses them.
    /// </summary>
    public class DmxLibraryTests
    {
        /// <summary>
        /// Attach and Dettach lines put fields 3 and 4 into ChannelBase and ChannelMax, leaving
        /// ChannelNum and Value at 0. Out and In lines put them into ChannelNum and Value instead,
        /// with the value held as a byte.
        /// </summary>
        [Theory]
        [InlineData("DMX,Attach,Par,1,4", "Attach", "Par", 1, 4, 0, 0)]
        [InlineData("DMX,Dettach,Par,10,2", "Dettach", "Par", 10, 2, 0, 0)]
        [InlineData("DMX,Out,Direct,5,255", "Out", "Direct", 0, 0, 5, 255)]
        [InlineData("DMX,In,Par,1,0", "In", "Par", 0, 0, 1, 0)]
        public void ParseReadsTheFourStates(string line, string state, string type, int channelBase, int channelMax, int channelNum, int value)
        {
            DataDevice dd = DataDevice.Parse(line.Split(','));

            Assert.Equal(new object[] { state, type, channelBase, channelMax, channelNum, (byte)value },
                new object[] { dd.State, dd.Type, dd.ChannelBase, dd.ChannelMax, dd.ChannelNum, dd.Value });
            // ToArray joined with commas must give back the exact line, header included.
            Assert.Equal(line, string.Join(",", dd.ToArray()));
        }

        /// <summary>
        /// Refused in turn: a header other than DMX, a level of 256 that does not fit a byte, a
        /// line one field short, and an unknown state. Each gives null rather than an exception.
        /// </summary>
        [Theory]
        [InlineData("Phidgets,Out,Par,1,2")]
        [InlineData("DMX,Out,Par,1,256")]
        [InlineData("DMX,Out,Par,1")]
        [InlineData("DMX,Set,Par,1,2")]
        public void ParseRefusesWrongHeaderLevelAndLength(string line)
        {
            Assert.Null(DataDevice.Parse(line.Split(',')));
        }

        /// <summary>
        /// Builds a named device over channelBase and channelMax channels on a shown form. When a
        /// list is given, every level the device reports through dmxWriteHandler is recorded in it.
        /// </summary>
        private static ControlDevice Show(string name, int channelBase, int channelMax, List<EventArgsChannel> sent)
        {
            return Ui.Run(() =>
            {
                ControlDevice cd = new ControlDevice(new MessageControl(), name, channelBase, channelMax);
                if (sent != null) cd.dmxWriteHandler += (sender, e) => sent.Add(e);
                Form form = new Form();
                form.Controls.Add(cd);
                form.Show();
                return cd;
            });
        }

        private static decimal[] Levels(ControlDevice cd)
        {
            // The level boxes are found by name anywhere inside the device, in the order
            // Controls.Find returns them; the assertions take that order as channel order.
            return Ui.Run(() => cd.Controls.Find("numericUpDownValue", true).Cast<NumericUpDown>().Select(n => n.Value).ToArray());
        }

        [Fact]
        public void ClientLinesMoveTheRightSliderAndSendZeroBasedChannels()
        {
            Settings.Clear();
            List<EventArgsChannel> sent = new List<EventArgsChannel>();
            // Par covers one-based channels 10 to 13, so it has four boxes.
            ControlDevice cd = Show("Par", 10, 4, sent);

            // In a named Out line, field 3 is a box index counted from 0, so "Par,1,100" sets the
            // second box. It goes out as channel 10: the one-based base 10 is zero-based 9, plus
            // index 1.
            Ui.Run(() => cd.OnServerReadEvent(this, new ServerEventArgs("DMX,Out,Par,1,100".Split(','))));
            // A Direct line names a one-based channel, so 13 lands in box 13 - 10 = 3 and goes out
            // as 12. Channels 14 and 9 lie outside 10 to 13, and a line for another device name is
            // ignored, so these change nothing and send nothing.
            Ui.Run(() => cd.OnServerReadEvent(this, new ServerEventArgs("DMX,Out,Direct,13,50".Split(','))));
            Ui.Run(() => cd.OnServerReadEvent(this, new ServerEventArgs("DMX,Out,Direct,14,60".Split(','))));
            Ui.Run(() => cd.OnServerReadEvent(this, new ServerEventArgs("DMX,Out,Direct,9,70".Split(','))));
            Ui.Run(() => cd.OnServerReadEvent(this, new ServerEventArgs("DMX,Out,Spot,1,80".Split(','))));

            Assert.Equal(new decimal[] { 0, 100, 0, 50 }, Levels(cd));
            Assert.Equal(new[] { "10:100", "12:50" }, sent.Select(e => e.Channel + ":" + e.Value));
            // The title shows the device name and its base channel.
            Assert.Equal("Par: 10～", Ui.Run(() => cd.Text));
        }

        [Fact]
        public void DettachFromAClientGreysTheDevice()
        {
            Settings.Clear();
            ControlDevice cd = Show("Par", 1, 2, null);

            // A Dettach line naming this device and its own range leaves the device disabled.
            Ui.Run(() => cd.OnServerReadEvent(this, new ServerEventArgs("DMX,Dettach,Par,1,2".Split(','))));

            Assert.False(Ui.Run(() => cd.GetEnabled()));
        }

        /// <summary>
        /// The existing device covers 10 to 13. The ranges 14–15 and 8–9 only touch its ends and
        /// 1–3 is far off, while 9–10 shares channel 10 and 13–17 shares 13. Only those last two
        /// count as taken.
        /// </summary>
        [Theory]
        [InlineData(14, 2, false)]
        [InlineData(8, 2, false)]
        [InlineData(1, 3, false)]
        [InlineData(9, 2, true)]
        [InlineData(13, 5, true)]
        public void ChannelRangesOverlapOnlyWhenTheyShareAChannel(int newBase, int newMax, bool taken)
        {
            Settings.Clear();
            // No message panel and no form are used here: the checks work on a device that has
            // only been constructed.
            ControlDevice cd = Ui.Run(() => new ControlDevice(null, "Par", 10, 4));

            Assert.Equal(taken, cd.CheckDeviceChannelExist(newBase, newMax));
            Assert.True(cd.CheckDeviceNameExist("Par"));
            Assert.False(cd.CheckDeviceNameExist("Spot"));
        }

        [Fact]
        public void SavedDevicesComeBackWithTheirLevelsAndDetachedOnesStayOut()
        {
            Settings.Clear();
            // Par covers 1 to 3 and Spot covers 4; Par's third box gets 42 before the save.
            ControlDevice par = Show("Par", 1, 3, null);
            ControlDevice spot = Show("Spot", 4, 1, null);
            Ui.Run(() =>
            {
                par.OnServerReadEvent(this, new ServerEventArgs("DMX,Out,Par,2,42".Split(',')));
                par.SaveSettingDevice();
                // Spot is detached with Dettach(true), and the load below must leave it out.
                spot.Dettach(true);
            });

            // The devices come back in a Hashtable keyed from 0; Par alone is key 0, with its
            // range and its saved levels.
            Hashtable ht = Ui.Run(() => ControlDevice.LoadDeviceAll(null));

            Assert.Equal(1, ht.Count);
            ControlDevice loaded = (ControlDevice)ht[0];
            Assert.Equal(new object[] { "Par", 1, 3 }, new object[] { loaded.DeviceName, loaded.ChannelBase, loaded.ChannelMax });
            Assert.Equal(new decimal[] { 0, 0, 42 }, Levels(loaded));

            // With the settings directory deleted, loading finds no devices and creates the
            // directory again rather than failing.
            System.IO.Directory.Delete(Settings.Dir, true);
            Assert.Equal(0, Ui.Run(() => ControlDevice.LoadDeviceAll(null)).Count);
            Assert.True(System.IO.Directory.Exists(Settings.Dir));
        }
    }
}
