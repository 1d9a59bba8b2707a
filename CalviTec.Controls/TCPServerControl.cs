/*
 * Runs a TCP listener on every local address at the port set in the up-down box. A background
 * thread accepts clients, and each client is read on its own background thread. Received text is
 * cut into lines at DelimiterLine and each line into words at DelimiterArgs, and each non-empty
 * line goes to the read handlers on the UI thread. WriteAllSockets sends one joined line to every
 * client. The server starts after Load and restarts on every port change. The clients list is
 * shared by all these threads, and each use of it is locked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace CalviTec
{
    /// <summary>
    /// TCP server on all addresses and the port shown in the control. Each client's text is cut
    /// into lines at DelimiterLine and each line into words at DelimiterArgs.
    /// </summary>
    public class TCPServerControl : UserControl
    {
        public const int DEFAULT_PORT = 5000;

        public event MessageHandler messageHandler;
        /// <summary>
        /// Filled only through AddReadHandler and invoked only on the control's thread, from
        /// OnServerRead.
        /// </summary>
        private ReadHandler readHandler;

        private string delimiterArgs = ",";
        private string delimiterLine = "\r\n";
        private MessageControl messageControl = null;
        private TcpListener listener = null;
        /// <summary>
        /// This stays false until Load, so the port value set by LoadSetting in the constructor
        /// does not start a server early.
        /// </summary>
        private bool started = false;
        private List<TcpClient> clients = new List<TcpClient>();

        private Label labelPort;
        private NumericUpDown numericUpDownPort;
        private Label labelClients;

        public TCPServerControl()
        {
            InitializeComponent();
            LoadSetting();
            // The handler is attached after LoadSetting, so loading the saved port does not fire a
            // restart.
            this.numericUpDownPort.ValueChanged += new System.EventHandler(this.numericUpDownPort_ValueChanged);
        }

        private void InitializeComponent()
        {
            this.labelPort = new System.Windows.Forms.Label();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.labelClients = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPort
            // 
            this.labelPort.Location = new System.Drawing.Point(6, 8);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(40, 16);
            this.labelPort.Text = "Port:";
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(50, 6);
            this.numericUpDownPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(70, 19);
            this.numericUpDownPort.TabIndex = 0;
            this.numericUpDownPort.Value = DEFAULT_PORT;
            // 
            // labelClients
            // 
            this.labelClients.Location = new System.Drawing.Point(6, 34);
            this.labelClients.Name = "labelClients";
            this.labelClients.Size = new System.Drawing.Size(200, 16);
            this.labelClients.Text = "Clients: 0";
            // 
            // TCPServerControl
            // 
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.numericUpDownPort);
            this.Controls.Add(this.labelClients);
            this.Name = "TCPServerControl";
            this.Size = new System.Drawing.Size(330, 110);
            this.Load += new System.EventHandler(this.TCPServerControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.ResumeLayout(false);
        }

        public string DelimiterArgs
        {
            get { return delimiterArgs; }
            set { delimiterArgs = value; }
        }

        public string DelimiterLine
        {
            get { return delimiterLine; }
            set { delimiterLine = value; }
        }

        /// <summary>
        /// The server's own messages also go to this panel when one is set.
        /// </summary>
        public MessageControl MessageControl
        {
            get { return messageControl; }
            set { messageControl = value; }
        }

        public void AddReadHandler(ReadHandler handler)
        {
            readHandler += handler;
        }

        /// <summary>
        /// Starts once the form's own Load has run, so that what it wires gets the first messages.
        /// </summary>
        private void TCPServerControl_Load(object sender, EventArgs e)
        {
            // started is set first, so any port change after Load restarts the server at once.
            started = true;
            BeginInvoke(new MethodInvoker(StartServer));
        }

        private void numericUpDownPort_ValueChanged(object sender, EventArgs e)
        {
            if (started) StartServer();
        }

        private void StartServer()
        {
            // Stopping first frees the old port and closes every old client before the new port is
            // bound. Without this, changing back to the same port could fail as already in use.
            StopServer();
            int port = (int)numericUpDownPort.Value;
            try
            {
                TcpListener l = new TcpListener(IPAddress.Any, port);
                l.Start();
                // The field is set only after Start succeeds. A failed bind, such as a port that
                // is in use, leaves listener null and shows the error, and no server runs until
                // the port changes.
                listener = l;
                // The thread is given the local l, not the field. After StopServer calls Stop,
                // that thread's AcceptTcpClient throws and its loop ends.
                Thread thread = new Thread(delegate() { Accept(l); });
                // Background threads do not keep the process alive after the form closes.
                thread.IsBackground = true;
                thread.Start();
                PrintMessage(States.NORMAL, "Listening on port {0}", port);
            }
            catch (Exception ex)
            {
                PrintMessage(States.ERROR, "Port {0}: {1}", port, ex.Message);
            }
        }

        private void StopServer()
        {
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
            lock (clients)
            {
                foreach (TcpClient client in clients) client.Close();
                clients.Clear();
            }
            ShowClients();
        }

        private void Accept(TcpListener l)
        {
            try
            {
                while (true)
                {
                    // This blocks until a client connects, or throws once the listener is stopped.
                    TcpClient client = l.AcceptTcpClient();
                    lock (clients) clients.Add(client);
                    ShowClients();
                    PrintMessage(States.NORMAL, "Connected: {0}", client.Client.RemoteEndPoint);
                    Thread thread = new Thread(delegate() { Receive(client); });
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        /// <summary>
        /// Reads one client until it leaves and hands every whole line to the read handlers on
        /// the control's own thread.
        /// </summary>
        private void Receive(TcpClient client)
        {
            string endPoint = "";
            try
            {
                // The endpoint is captured before reading so the disconnect message can still name
                // the client after its socket is closed.
                endPoint = client.Client.RemoteEndPoint.ToString();
                NetworkStream stream = client.GetStream();
                // A Decoder keeps an incomplete UTF-8 sequence between reads, so a multi-byte
                // character split across two reads still decodes correctly.
                Decoder decoder = Encoding.UTF8.GetDecoder();
                byte[] buffer = new byte[4096];
                char[] chars = new char[4096];
                StringBuilder text = new StringBuilder();
                int read;
                // Read returns 0 when the client closes its side, which ends the loop normally.
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    text.Append(chars, 0, decoder.GetChars(buffer, 0, read, chars, 0));
                    string[] lines = text.ToString().Split(new string[] { delimiterLine }, StringSplitOptions.None);
                    // The last piece is an unfinished line and is kept for the next read. For
                    // example, "A,1\r\nB,2\r\nC" gives the lines "A,1" and "B,2" and keeps "C".
                    // With the default delimiters, "A,1" then becomes the words "A" and "1".
                    text = new StringBuilder(lines[lines.Length - 1]);
                    for (int i = 0; i < lines.Length - 1; i++)
                    {
                        // Empty pieces, such as those from "\r\n\r\n", are skipped.
                        if (lines[i] == "") continue;
                        string[] args = lines[i].Split(new string[] { delimiterArgs }, StringSplitOptions.None);
                        OnServerRead(new ServerEventArgs(args));
                    }
                }
            }
            catch (Exception)
            {
                // The client went away or the server stopped.
            }
            bool removed;
            // Remove is false when StopServer or WriteAllSockets already took the client out. Only
            // the thread that removes it here updates the count and reports the disconnect.
            lock (clients) removed = clients.Remove(client);
            client.Close();
            try
            {
                if (removed)
                {
                    ShowClients();
                    PrintMessage(States.NORMAL, "Disconnected: {0}", endPoint);
                }
            }
            catch (Exception)
            {
                // The control is already gone.
            }
        }

        private void OnServerRead(ServerEventArgs e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke does not block the reading thread, and lines are posted in the order
                // they were read. If this call throws, the exception ends that client's loop
                // through Receive's catch.
                BeginInvoke(new Action<ServerEventArgs>(OnServerRead), e);
                return;
            }
            if (readHandler != null) readHandler(this, e);
        }

        /// <summary>
        /// Writes the words as one line to every client, dropping those that have gone. A null
        /// args, what a message gives for a state it does not write, is skipped.
        /// </summary>
        public void WriteAllSockets(string[] args)
        {
            if (args == null) return;
            // For example, the words {"DMX","In","1"} with the defaults give the UTF-8 bytes of
            // "DMX,In,1\r\n".
            byte[] data = Encoding.UTF8.GetBytes(string.Join(delimiterArgs, args) + delimiterLine);
            lock (clients)
            {
                // A copy is walked because the catch removes clients from the list itself, and
                // removing from a list while iterating over it throws.
                foreach (TcpClient client in clients.ToArray())
                {
                    try
                    {
                        // Writes are synchronous and happen while the lock is held, so other
                        // threads that need the list wait until every client has been written.
                        client.GetStream().Write(data, 0, data.Length);
                    }
                    catch (Exception)
                    {
                        clients.Remove(client);
                        client.Close();
                    }
                }
            }
        }

        public void OnServerWriteEvent(object sender, ServerEventArgs e)
        {
            WriteAllSockets(e.Args);
        }

        private void ShowClients()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ShowClients));
                return;
            }
            // The lock is taken because reader and accept threads change the list concurrently.
            lock (clients) labelClients.Text = "Clients: " + clients.Count;
        }

        private void PrintMessage(States state, string m, params object[] args)
        {
            MessageEventArgs e = new MessageEventArgs(string.Format(m, args), state);
            // The event and the panel each receive the same message if both are set.
            if (messageHandler != null) messageHandler(this, e);
            if (messageControl != null) messageControl.OnMessageEvent(this, e);
        }

        public void SaveSetting()
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(Setting.GetSettingFile("TCPServer"), false);
                // The decimal Value is written as a plain number, such as "5000".
                sw.WriteLine(numericUpDownPort.Value);
            }
            catch (Exception ex)
            {
                PrintMessage(States.ERROR, "{0}", ex.Message);
            }
            finally
            {
                if (sw != null) sw.Close();
            }
        }

        private void LoadSetting()
        {
            string fileName = Setting.GetSettingFile("TCPServer");
            try
            {
                if (File.Exists(fileName))
                {
                    // A number outside 1 to 65535 makes Value throw ArgumentOutOfRangeException,
                    // and non-numeric text makes int.Parse throw. Either error ends in the catch.
                    numericUpDownPort.Value = int.Parse(File.ReadAllLines(fileName)[0]);
                }
            }
            catch (Exception)
            {
                PrintMessage(States.ERROR, "Loading " + Path.GetFileName(fileName));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Stopping here ends the accept thread and closes every client, which makes their read
            // loops exit.
            StopServer();
            base.Dispose(disposing);
        }
    }
}
