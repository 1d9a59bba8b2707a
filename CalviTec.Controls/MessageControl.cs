/*
 * Shows messages one per line in a list box and keeps the newest row scrolled into view. Calls
 * from other threads are passed to the control's thread through OnMessageEvent. The Debug box's
 * ticked state is read from the "Message" setting file when the control is built, and SaveSetting
 * writes it back.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CalviTec
{
    /// <summary>
    /// Message panel: one line a message, the newest in view. Debug lines are shown only while the
    /// Debug box is ticked.
    /// </summary>
    public class MessageControl : UserControl
    {
        private ListBox listBoxMessage;
        private CheckBox checkBoxDebug;

        public MessageControl()
        {
            InitializeComponent();
            // This runs after InitializeComponent because it sets checkBoxDebug. A load that fails
            // reports into this same list.
            LoadSetting();
        }

        private void InitializeComponent()
        {
            this.listBoxMessage = new System.Windows.Forms.ListBox();
            this.checkBoxDebug = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // listBoxMessage
            // 
            this.listBoxMessage.HorizontalScrollbar = true;
            this.listBoxMessage.IntegralHeight = false;
            this.listBoxMessage.Location = new System.Drawing.Point(3, 3);
            this.listBoxMessage.Name = "listBoxMessage";
            this.listBoxMessage.Size = new System.Drawing.Size(306, 84);
            this.listBoxMessage.TabIndex = 0;
            // 
            // checkBoxDebug
            // 
            this.checkBoxDebug.AutoSize = true;
            this.checkBoxDebug.Location = new System.Drawing.Point(3, 90);
            this.checkBoxDebug.Name = "checkBoxDebug";
            this.checkBoxDebug.Size = new System.Drawing.Size(56, 16);
            this.checkBoxDebug.TabIndex = 1;
            this.checkBoxDebug.Text = "Debug";
            // 
            // MessageControl
            // 
            this.Controls.Add(this.listBoxMessage);
            this.Controls.Add(this.checkBoxDebug);
            this.Name = "MessageControl";
            this.Size = new System.Drawing.Size(312, 110);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Called from device and socket threads too; the line is added on the control's own
        /// thread, and dropped once the control is gone.
        /// </summary>
        public void OnMessageEvent(object sender, MessageEventArgs e)
        {
            if (InvokeRequired)
            {
                try
                {
                    // BeginInvoke queues the call and returns at once, so a device or socket
                    // thread never waits for the UI. It throws InvalidOperationException once the
                    // control's handle is gone.
                    BeginInvoke(new MessageHandler(OnMessageEvent), sender, e);
                }
                catch (InvalidOperationException)
                {
                    // The control is gone.
                }
                return;
            }
            // TrimEnd drops trailing newlines and spaces, so "ready\r\n" shows as a single row.
            string line = e.Message.TrimEnd();
            switch (e.State)
            {
                case States.ERROR:
                    line = "Error: " + line;
                    break;
                case States.DEBUG:
                    // An unticked box drops the line rather than hiding it, so ticking the box
                    // later shows only new debug lines.
                    if (!checkBoxDebug.Checked) return;
                    line = "Debug: " + line;
                    break;
            }
            // Items.Add returns the index of the new row, and setting it as TopIndex scrolls to
            // that row. For example, the tenth message gets index 9.
            listBoxMessage.TopIndex = listBoxMessage.Items.Add(line);
        }

        public void SaveSetting()
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(Setting.GetSettingFile("Message"), false);
                sw.WriteLine(checkBoxDebug.Checked);
            }
            catch (Exception ex)
            {
                OnMessageEvent(this, new MessageEventArgs(ex.Message, States.ERROR));
            }
            finally
            {
                if (sw != null) sw.Close();
            }
        }

        private void LoadSetting()
        {
            string fileName = Setting.GetSettingFile("Message");
            try
            {
                if (File.Exists(fileName))
                {
                    // Only the first line is read, as "True" or "False", matching what SaveSetting
                    // wrote. An empty file throws IndexOutOfRangeException and bad text throws
                    // FormatException, and either one lands in the catch.
                    checkBoxDebug.Checked = bool.Parse(File.ReadAllLines(fileName)[0]);
                }
            }
            catch (Exception)
            {
                OnMessageEvent(this, new MessageEventArgs("Loading " + Path.GetFileName(fileName), States.ERROR));
            }
        }
    }
}
