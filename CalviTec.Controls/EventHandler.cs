namespace CalviTec
{
    /// <summary>
    /// Kinds of message the message panel shows; NORMAL is what MessageEventArgs(string) gives.
    /// </summary>
    public enum States
    {
        NORMAL,
        ERROR,
        DEBUG
    }

    public class MessageEventArgs : System.EventArgs
    {
        private string message;
        private States state;

        public MessageEventArgs(string message) : this(message, States.NORMAL)
        {
        }

        public MessageEventArgs(string message, States state)
        {
            this.message = message;
            this.state = state;
        }

        public string Message { get { return message; } }
        public States State { get { return state; } }
    }

    /// <summary>
    /// One line from or to a client, cut into its words.
    /// </summary>
    public class ServerEventArgs : System.EventArgs
    {
        private string[] args;

        public ServerEventArgs(string[] args)
        {
            this.args = args;
        }

        public string[] Args { get { return args; } }
    }

    public delegate void MessageHandler(object sender, MessageEventArgs e);
    public delegate void ReadHandler(object sender, ServerEventArgs e);
    public delegate void WriteHandler(object sender, ServerEventArgs e);
    public delegate void ServerEventHandler(object sender, ServerEventArgs e);
}
