namespace CalviTec
{
    partial class PhidgetForm
    {
        private System.ComponentModel.IContainer components = null;
        private MessageControl messageControl;
        private TCPServerControl serverControl;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhidgetForm));
            this.messageControl = new MessageControl();
            this.serverControl = new TCPServerControl();
            this.SuspendLayout();
            // 
            // messageControl
            // 
            this.messageControl.Location = new System.Drawing.Point(329, 3);
            this.messageControl.Name = "messageControl";
            this.messageControl.Size = new System.Drawing.Size(312, 110);
            this.messageControl.TabIndex = 8;
            // 
            // serverControl
            // 
            this.serverControl.Location = new System.Drawing.Point(1, 3);
            this.serverControl.Name = "serverControl";
            this.serverControl.Size = new System.Drawing.Size(330, 110);
            this.serverControl.TabIndex = 7;
            // 
            // PhidgetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(643, 135);
            this.Controls.Add(this.messageControl);
            this.Controls.Add(this.serverControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PhidgetForm";
            this.Text = "PhidgetServer2.0";
            this.Load += new System.EventHandler(this.PhidgetForm_Load);
            this.ResumeLayout(false);
        }
    }
}
