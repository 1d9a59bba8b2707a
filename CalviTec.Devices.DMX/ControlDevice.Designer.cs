namespace CalviTec.Devices.DMX
{
	partial class ControlDevice
	{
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
			this.panelChannel = new System.Windows.Forms.Panel();
			this.buttonUpdateAll = new System.Windows.Forms.Button();
			this.buttonDettach = new System.Windows.Forms.Button();
			this.groupBoxBase.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxBase
			// 
			this.groupBoxBase.Controls.Add(this.panelChannel);
			this.groupBoxBase.Size = new System.Drawing.Size(122, 135);
			this.groupBoxBase.Text = "ControlBase";
			// 
			// panelChannel
			// 
			this.panelChannel.Location = new System.Drawing.Point(6, 18);
			this.panelChannel.Name = "panelChannel";
			this.panelChannel.Size = new System.Drawing.Size(45, 106);
			this.panelChannel.TabIndex = 0;
			// 
			// buttonUpdateAll
			// 
			this.buttonUpdateAll.Image = global::CalviTec.Devices.DMX.Properties.Resources.reload;
			this.buttonUpdateAll.Location = new System.Drawing.Point(116, 28);
			this.buttonUpdateAll.Name = "buttonUpdateAll";
			this.buttonUpdateAll.Size = new System.Drawing.Size(24, 23);
			this.buttonUpdateAll.TabIndex = 1;
			this.buttonUpdateAll.UseVisualStyleBackColor = true;
			this.buttonUpdateAll.Click += new System.EventHandler(this.buttonUpdateAll_Click);
			// 
			// buttonDettach
			// 
			this.buttonDettach.Image = global::CalviTec.Devices.DMX.Properties.Resources.close;
			this.buttonDettach.Location = new System.Drawing.Point(116, 3);
			this.buttonDettach.Name = "buttonDettach";
			this.buttonDettach.Size = new System.Drawing.Size(24, 23);
			this.buttonDettach.TabIndex = 1;
			this.buttonDettach.UseVisualStyleBackColor = true;
			this.buttonDettach.Click += new System.EventHandler(this.buttonDettach_Click);
			// 
			// ControlDevice
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.Controls.Add(this.buttonUpdateAll);
			this.Controls.Add(this.buttonDettach);
			this.Name = "ControlDevice";
			this.Size = new System.Drawing.Size(164, 140);
			this.Load += new System.EventHandler(this.ControlDevice_Load);
			this.Controls.SetChildIndex(this.groupBoxBase, 0);
			this.Controls.SetChildIndex(this.buttonDettach, 0);
			this.Controls.SetChildIndex(this.buttonUpdateAll, 0);
			this.groupBoxBase.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button buttonDettach;
		private System.Windows.Forms.Panel panelChannel;
		private System.Windows.Forms.Button buttonUpdateAll;
	}
}
