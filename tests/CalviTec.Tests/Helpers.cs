using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalviTec.Tests
{
    /// <summary>
    /// One UI thread with a message loop for every form and control the tests build.
    /// </summary>
    public static class Ui
    {
        private static readonly Control host;

        static Ui()
        {
            Control created = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            // Closed forms leave windows behind that Mono may fail to paint; such an error must
            // not end the one UI thread that every test uses.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) => Console.Error.WriteLine(e.Exception.Message);
            Thread thread = new Thread(delegate()
            {
                created = new Control();
                IntPtr handle = created.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            host = created;
        }

        public static T Run<T>(Func<T> f)
        {
            return (T)host.Invoke(f);
        }

        public static void Run(Action a)
        {
            host.Invoke(a);
        }

        /// <summary>
        /// Polls on the UI thread until the condition holds, failing after five seconds.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!Run(condition))
            {
                if (DateTime.Now > end) throw new TimeoutException(what);
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Waits until the server control under parent has taken this many clients.
        /// </summary>
        public static void WaitForClients(Control parent, int count)
        {
            WaitUntil(() => Find<Label>(parent, "labelClients").Text == "Clients: " + count, count + " clients");
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// The lines the message panel shows.
        /// </summary>
        public static string[] Messages(Control parent)
        {
            return Run(() => Find<ListBox>(parent, "listBoxMessage").Items.Cast<object>().Select(o => o.ToString()).ToArray());
        }
    }

    /// <summary>
    /// The setting folder beside the running program, where the controls keep their settings.
    /// </summary>
    public static class Settings
    {
        public static string Dir
        {
            get { return Path.Combine(Application.StartupPath, "setting"); }
        }

        public static void Clear()
        {
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            Directory.CreateDirectory(Dir);
        }

        /// <summary>
        /// Saves a free port as the server's port, so the next server control listens there.
        /// </summary>
        public static int UseFreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, "TCPServer.txt"), port + "\n");
            return port;
        }
    }

    /// <summary>
    /// A TCP client on 127.0.0.1 that sends and reads "\r\n" lines.
    /// </summary>
    public sealed class Client : IDisposable
    {
        private readonly TcpClient client;
        private readonly StreamReader reader;
        private readonly List<string> lines = new List<string>();
        private readonly List<string> pending = new List<string>();

        public Client(int port)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (true)
            {
                try
                {
                    client = new TcpClient("127.0.0.1", port);
                    break;
                }
                catch (SocketException)
                {
                    if (DateTime.Now > end) throw;
                    Thread.Sleep(50);
                }
            }
            client.ReceiveTimeout = 5000;
            reader = new StreamReader(client.GetStream(), Encoding.UTF8);
        }

        public void Send(string line)
        {
            Write(line + "\r\n");
        }

        public void Write(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            client.GetStream().Write(data, 0, data.Length);
        }

        /// <summary>
        /// Gives the first line not yet given that starts with the text, reading until it comes;
        /// every line read is kept in Lines.
        /// </summary>
        public string WaitFor(string start)
        {
            int i = pending.FindIndex(l => l.StartsWith(start));
            if (i >= 0)
            {
                string found = pending[i];
                pending.RemoveAt(i);
                return found;
            }
            while (true)
            {
                string line = reader.ReadLine();
                if (line == null) throw new IOException("closed before " + start);
                lines.Add(line);
                if (line.StartsWith(start)) return line;
                pending.Add(line);
            }
        }

        public List<string> Lines { get { return lines; } }

        public void Dispose()
        {
            client.Close();
        }
    }
}
