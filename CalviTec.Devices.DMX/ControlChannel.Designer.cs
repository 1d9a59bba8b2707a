namespace CalviTec.Devices.DMX
{
	partial class ControlChannel
	{
		#region プロパティ

		public int Channel
		{
			get{ return channel;}
		}

		public byte Value
		{
			get{ return (byte)numericUpDownValue.Value; }
			set{ numericUpDownValue.Value = value; }
		}

		#endregion

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.trackBarValue = new System.Windows.Forms.TrackBar();
			this.numericUpDownValue = new System.Windows.Forms.NumericUpDown();
			this.groupBoxBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxBase
			// 
			this.groupBoxBase.Controls.Add(this.numericUpDownValue);
			this.groupBoxBase.Controls.Add(this.trackBarValue);
			this.groupBoxBase.Location = new System.Drawing.Point(3, 1);
			this.groupBoxBase.Size = new System.Drawing.Size(57, 118);
			this.groupBoxBase.Text = "CH";
			// 
			// trackBarValue
			// 
			this.trackBarValue.Location = new System.Drawing.Point(7, 10);
			this.trackBarValue.Maximum = 255;
			this.trackBarValue.Name = "trackBarValue";
			this.trackBarValue.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBarValue.Size = new System.Drawing.Size(45, 88);
			this.trackBarValue.TabIndex = 41;
			this.trackBarValue.TickFrequency = 16;
			this.trackBarValue.Scroll += new System.EventHandler(this.trackBarValue_Scroll);
			// 
			// numericUpDownValue
			// 
			this.numericUpDownValue.Location = new System.Drawing.Point(3, 93);
			this.numericUpDownValue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.numericUpDownValue.Name = "numericUpDownValue";
			this.numericUpDownValue.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownValue.TabIndex = 42;
			this.numericUpDownValue.ValueChanged += new System.EventHandler(this.numericUpDownValue_ValueChanged);
			// 
			// ControlChannel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ControlChannel";
			this.Size = new System.Drawing.Size(63, 122);
			this.Load += new System.EventHandler(this.ControlChannel_Load);
			this.groupBoxBase.ResumeLayout(false);
			this.groupBoxBase.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private ControlDevice parentDevice = null;
		private int channel;
		private System.Windows.Forms.TrackBar trackBarValue;
		private System.Windows.Forms.NumericUpDown numericUpDownValue;
	}
}
