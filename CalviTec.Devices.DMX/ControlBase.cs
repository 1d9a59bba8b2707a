using System;
using System.Windows.Forms;

namespace CalviTec.Devices.DMX
{
	/// <summary>
	/// Base of the DMX panels: a group box whose caption is the control's Text, and errors sent
	/// to the message panel.
	/// </summary>
	public class ControlBase : UserControl
	{
		protected GroupBox groupBoxBase;
		private MessageControl messageControl = null;

		public ControlBase()
		{
			this.groupBoxBase = new System.Windows.Forms.GroupBox();
			this.groupBoxBase.Name = "groupBoxBase";
			this.groupBoxBase.TabStop = false;
			this.Controls.Add(this.groupBoxBase);
		}

		public ControlBase(MessageControl messageControl) : this()
		{
			this.messageControl = messageControl;
		}

		public override string Text
		{
			get { return groupBoxBase.Text; }
			set { groupBoxBase.Text = value; }
		}

		protected void PrintError(string message)
		{
			if ( messageControl != null ) messageControl.OnMessageEvent(this, new MessageEventArgs(message, States.ERROR));
		}
	}
}
