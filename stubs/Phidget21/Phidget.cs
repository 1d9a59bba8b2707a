// Stand-in for the Phidget21 .NET library and the boards behind it, which no registry serves.
// Which boards are plugged in comes from PHIDGETS_DEVICES ("Type:serial,..."), read at each
// open(). What only the physical world does (a reading, a tag, unplugging) is raised by one public
// method each, for tests and tries. Events come on one library thread, as the library's do.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Phidgets.Events;

namespace Phidgets
{
    public class Phidget
    {
        private class Slot
        {
            public string Type;
            public bool Plugged = true;
            public Phidget Holder;
        }

        private static readonly Dictionary<int, Slot> boards = new Dictionary<int, Slot>();
        private static readonly List<Phidget> waiting = new List<Phidget>();
        private static readonly BlockingCollection<Action> events = new BlockingCollection<Action>();

        static Phidget()
        {
            Thread thread = new Thread(delegate() { foreach (Action a in events.GetConsumingEnumerable()) a(); });
            thread.IsBackground = true;
            thread.Start();
        }

        private readonly string type;
        private readonly string name;
        private int serialNumber;
        private bool attached;

        public event AttachEventHandler Attach;
        public event DetachEventHandler Detach;

        public Phidget() : this(null, null)
        {
        }

        protected Phidget(string type, string name)
        {
            this.type = type;
            this.name = name;
        }

        public string Name { get { return name; } }
        public string Type { get { return type; } }
        public int SerialNumber { get { return serialNumber; } }
        public int Version { get { return 100; } }
        public string Label { get { return ""; } }
        public bool Attached { get { return attached; } }

        /// <summary>
        /// Claims the first listed board of this type that no other handle holds; with none free,
        /// the handle waits for one to be plugged in.
        /// </summary>
        public void open()
        {
            lock (boards)
            {
                Scan();
                waiting.Add(this);
                foreach (KeyValuePair<int, Slot> board in boards)
                {
                    if (board.Value.Type == type && board.Value.Plugged && board.Value.Holder == null)
                    {
                        Claim(board.Key, board.Value);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Learns the boards PHIDGETS_DEVICES lists that are not known yet; a free board that it no
        /// longer lists has been taken away.
        /// </summary>
        private static void Scan()
        {
            string list = Environment.GetEnvironmentVariable("PHIDGETS_DEVICES") ?? "";
            List<int> listed = new List<int>();
            foreach (string device in list.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = device.Trim().Split(':');
                int serial = int.Parse(parts[1]);
                listed.Add(serial);
                if (!boards.ContainsKey(serial)) boards.Add(serial, new Slot { Type = parts[0] });
            }
            foreach (KeyValuePair<int, Slot> board in boards)
            {
                if (!listed.Contains(board.Key) && board.Value.Holder == null) board.Value.Plugged = false;
            }
        }

        public void close()
        {
            lock (boards)
            {
                waiting.Remove(this);
                foreach (Slot board in boards.Values)
                {
                    if (board.Holder == this) board.Holder = null;
                }
                attached = false;
            }
        }

        private void Claim(int serial, Slot board)
        {
            waiting.Remove(this);
            board.Holder = this;
            serialNumber = serial;
            attached = true;
            // A board takes a moment to come up before the library reports it.
            Raise(delegate() { Thread.Sleep(200); if (Attach != null) Attach(this, new AttachEventArgs(this)); });
        }

        /// <summary>
        /// Unplugs the board: its handle is detached and goes back to waiting.
        /// </summary>
        public static void Unplug(int serialNumber)
        {
            lock (boards)
            {
                Slot board = boards[serialNumber];
                Phidget holder = board.Holder;
                board.Plugged = false;
                board.Holder = null;
                if (holder == null) return;
                holder.attached = false;
                waiting.Insert(0, holder);
                holder.Raise(delegate() { if (holder.Detach != null) holder.Detach(holder, new DetachEventArgs(holder)); });
            }
        }

        /// <summary>
        /// Plugs the board back in, or in for the first time when PHIDGETS_DEVICES lists it now:
        /// the handle that last held it takes it again, else the newest waiting handle of its type.
        /// </summary>
        public static void Plug(int serialNumber)
        {
            lock (boards)
            {
                Scan();
                Slot board = boards[serialNumber];
                board.Plugged = true;
                Phidget next = waiting.Find(delegate(Phidget p) { return p.type == board.Type && p.serialNumber == serialNumber; })
                    ?? waiting.FindLast(delegate(Phidget p) { return p.type == board.Type; });
                if (next != null) next.Claim(serialNumber, board);
            }
        }

        /// <summary>
        /// The handle that holds the board with this serial number, or null.
        /// </summary>
        public static Phidget Board(int serialNumber)
        {
            lock (boards)
            {
                Slot board;
                return boards.TryGetValue(serialNumber, out board) ? board.Holder : null;
            }
        }

        /// <summary>
        /// Queues an event for the library thread.
        /// </summary>
        protected void Raise(Action action)
        {
            events.Add(action);
        }
    }

    /// <summary>
    /// The channels of one kind on a board.
    /// </summary>
    public class PhidgetCollection<T>
    {
        private readonly T[] items;

        internal PhidgetCollection(int count, Func<int, T> create)
        {
            items = new T[count];
            for (int i = 0; i < count; i++) items[i] = create(i);
        }

        public T this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public int Count { get { return items.Length; } }
    }

    public class Sensor
    {
        public double Sensitivity { get; set; }
        public double Potential { get; set; }
        public double Temperature { get; set; }
    }
}
