/*
 * Drives a Phidget motor-control board with two motors and four digital inputs. Each motor has a
 * velocity slider (-100..100) and an acceleration slider (1..100). A slider change copies its
 * value into a read-only number box, and that box's ValueChanged handler writes the value to the
 * board when it is attached. Start writes the first values and subscribes to the board's events.
 * An input change ticks its box and sends an "In"/"Digital" message to the server. Server messages
 * with state "Out" set a slider, so they reach the motor through the same slider, box and board
 * chain.
 */
using System;
using System.Windows.Forms;
using Phidgets;
using Phidgets.Events;

namespace CalviTec.Devices.Phidget.Control
{
	/// <summary>
	/// Summary Motor.
	/// Data : Push
	/// PhidgetMotor.Motor0   Velocity
	///                Accel  In16
	///         
	/// 
	/// </summary>
	public class Motor : CalviTec.Devices.Phidget.Control.Base 
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;


		// Velocity 
		private System.Windows.Forms.Label label10;
		// Accel
		private System.Windows.Forms.Label label9;
		// Accel 
		private System.Windows.Forms.TrackBar trackBarAccel1;
		// Velocity 
		private System.Windows.Forms.TrackBar trackBarVelocity1;
		// Accel 
		private System.Windows.Forms.NumericUpDown numericUpDownAccel1;
		// Velocity 
		private System.Windows.Forms.NumericUpDown numericUpDownVelocity1;
		/// <summary>
		/// Holds the controls for motors[0]; groupBoxCH1 holds the ones for motors[1].
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxCH0;
		private System.Windows.Forms.GroupBox groupBoxCH1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDownVelocity2;
		private System.Windows.Forms.NumericUpDown numericUpDownAccel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TrackBar trackBarAccel2;
		private System.Windows.Forms.TrackBar trackBarVelocity2;
		/// <summary>
		/// Shows the board's digital inputs. The boxes have no Click handler, so ticking one by
		/// hand sends nothing to the board or the server.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxInputs;
		private System.Windows.Forms.CheckBox checkBoxInput0;
		private System.Windows.Forms.CheckBox checkBoxInput3;
		private System.Windows.Forms.CheckBox checkBoxInput2;
		private System.Windows.Forms.CheckBox checkBoxInput1;
		/// <summary>
		/// These arrays are filled by InitComponentArray. OnServerReadEvent picks a slider from
		/// them by motor.Port, and OnInputChange picks a box by the input index.
		/// </summary>
		private System.Windows.Forms.TrackBar[] trackBarVelocities;
		private System.Windows.Forms.TrackBar[] trackBarAccels;
		private System.Windows.Forms.CheckBox[] checkBoxInputs;

		// PhidgetMotorControl
		private Phidgets.MotorControl phidgetMotor;

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here. The phidget object passed in is not
			// disposed by this class.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}			
	

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.trackBarAccel1 = new System.Windows.Forms.TrackBar();
			this.trackBarVelocity1 = new System.Windows.Forms.TrackBar();
			this.numericUpDownAccel1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownVelocity1 = new System.Windows.Forms.NumericUpDown();
			this.groupBoxCH0 = new System.Windows.Forms.GroupBox();
			this.groupBoxCH1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDownVelocity2 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownAccel2 = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.trackBarAccel2 = new System.Windows.Forms.TrackBar();
			this.trackBarVelocity2 = new System.Windows.Forms.TrackBar();
			this.groupBoxInputs = new System.Windows.Forms.GroupBox();
			this.checkBoxInput3 = new System.Windows.Forms.CheckBox();
			this.checkBoxInput2 = new System.Windows.Forms.CheckBox();
			this.checkBoxInput1 = new System.Windows.Forms.CheckBox();
			this.checkBoxInput0 = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAccel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVelocity1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAccel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownVelocity1)).BeginInit();
			this.groupBoxCH0.SuspendLayout();
			this.groupBoxCH1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownVelocity2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAccel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAccel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVelocity2)).BeginInit();
			this.groupBoxInputs.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.groupBoxInputs);
			this.groupBox1.Controls.Add(this.groupBoxCH1);
			this.groupBox1.Controls.Add(this.groupBoxCH0);
			this.groupBox1.Size = new System.Drawing.Size(594, 104);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 58);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(47, 12);
			this.label10.TabIndex = 46;
			this.label10.Text = "加速度:";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(15, 22);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(32, 16);
			this.label9.TabIndex = 45;
			this.label9.Text = "回転:";
			// 
			// trackBarAccel1
			// 
			this.trackBarAccel1.LargeChange = 10;
			this.trackBarAccel1.Location = new System.Drawing.Point(61, 49);
			this.trackBarAccel1.Maximum = 100;
			this.trackBarAccel1.Minimum = 1;
			this.trackBarAccel1.Name = "trackBarAccel1";
			this.trackBarAccel1.Size = new System.Drawing.Size(96, 45);
			this.trackBarAccel1.TabIndex = 38;
			this.trackBarAccel1.TickFrequency = 25;
			this.trackBarAccel1.Value = 50;
			this.trackBarAccel1.ValueChanged += new System.EventHandler(this.trackBarAccel1_ValueChanged);
			// 
			// trackBarVelocity1
			// 
			this.trackBarVelocity1.LargeChange = 10;
			this.trackBarVelocity1.Location = new System.Drawing.Point(61, 13);
			this.trackBarVelocity1.Maximum = 100;
			this.trackBarVelocity1.Minimum = -100;
			this.trackBarVelocity1.Name = "trackBarVelocity1";
			this.trackBarVelocity1.Size = new System.Drawing.Size(96, 45);
			this.trackBarVelocity1.TabIndex = 37;
			this.trackBarVelocity1.TickFrequency = 25;
			this.trackBarVelocity1.ValueChanged += new System.EventHandler(this.trackBarVelocity1_ValueChanged);
			// 
			// numericUpDownAccel1
			// 
			this.numericUpDownAccel1.Location = new System.Drawing.Point(163, 56);
			this.numericUpDownAccel1.Minimum = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this.numericUpDownAccel1.Name = "numericUpDownAccel1";
			this.numericUpDownAccel1.ReadOnly = true;
			this.numericUpDownAccel1.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownAccel1.TabIndex = 42;
			this.numericUpDownAccel1.TabStop = false;
			this.numericUpDownAccel1.Value = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.numericUpDownAccel1.ValueChanged += new System.EventHandler(this.numericUpDownAccel1_ValueChanged);
			// 
			// numericUpDownVelocity1
			// 
			this.numericUpDownVelocity1.Location = new System.Drawing.Point(163, 22);
			this.numericUpDownVelocity1.Minimum = new System.Decimal(new int[] {
																				   100,
																				   0,
																				   0,
																				   -2147483648});
			this.numericUpDownVelocity1.Name = "numericUpDownVelocity1";
			this.numericUpDownVelocity1.ReadOnly = true;
			this.numericUpDownVelocity1.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownVelocity1.TabIndex = 41;
			this.numericUpDownVelocity1.TabStop = false;
			this.numericUpDownVelocity1.ValueChanged += new System.EventHandler(this.numericUpDownVelocity1_ValueChanged);
			// 
			// groupBoxCH0
			// 
			this.groupBoxCH0.Controls.Add(this.label9);
			this.groupBoxCH0.Controls.Add(this.numericUpDownVelocity1);
			this.groupBoxCH0.Controls.Add(this.numericUpDownAccel1);
			this.groupBoxCH0.Controls.Add(this.label10);
			this.groupBoxCH0.Controls.Add(this.trackBarAccel1);
			this.groupBoxCH0.Controls.Add(this.trackBarVelocity1);
			this.groupBoxCH0.Location = new System.Drawing.Point(6, 14);
			this.groupBoxCH0.Name = "groupBoxCH0";
			this.groupBoxCH0.Size = new System.Drawing.Size(219, 82);
			this.groupBoxCH0.TabIndex = 49;
			this.groupBoxCH0.TabStop = false;
			this.groupBoxCH0.Text = "CH0";
			// 
			// groupBoxCH1
			// 
			this.groupBoxCH1.Controls.Add(this.label1);
			this.groupBoxCH1.Controls.Add(this.numericUpDownVelocity2);
			this.groupBoxCH1.Controls.Add(this.numericUpDownAccel2);
			this.groupBoxCH1.Controls.Add(this.label2);
			this.groupBoxCH1.Controls.Add(this.trackBarAccel2);
			this.groupBoxCH1.Controls.Add(this.trackBarVelocity2);
			this.groupBoxCH1.Location = new System.Drawing.Point(231, 12);
			this.groupBoxCH1.Name = "groupBoxCH1";
			this.groupBoxCH1.Size = new System.Drawing.Size(219, 82);
			this.groupBoxCH1.TabIndex = 50;
			this.groupBoxCH1.TabStop = false;
			this.groupBoxCH1.Text = "CH1";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(15, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 16);
			this.label1.TabIndex = 45;
			this.label1.Text = "回転:";
			// 
			// numericUpDownVelocity2
			// 
			this.numericUpDownVelocity2.Location = new System.Drawing.Point(163, 22);
			this.numericUpDownVelocity2.Minimum = new System.Decimal(new int[] {
																				   100,
																				   0,
																				   0,
																				   -2147483648});
			this.numericUpDownVelocity2.Name = "numericUpDownVelocity2";
			this.numericUpDownVelocity2.ReadOnly = true;
			this.numericUpDownVelocity2.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownVelocity2.TabIndex = 41;
			this.numericUpDownVelocity2.TabStop = false;
			this.numericUpDownVelocity2.ValueChanged += new System.EventHandler(this.numericUpDownVelocity2_ValueChanged);
			// 
			// numericUpDownAccel2
			// 
			this.numericUpDownAccel2.Location = new System.Drawing.Point(163, 56);
			this.numericUpDownAccel2.Minimum = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this.numericUpDownAccel2.Name = "numericUpDownAccel2";
			this.numericUpDownAccel2.ReadOnly = true;
			this.numericUpDownAccel2.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownAccel2.TabIndex = 42;
			this.numericUpDownAccel2.TabStop = false;
			this.numericUpDownAccel2.Value = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.numericUpDownAccel2.ValueChanged += new System.EventHandler(this.numericUpDownAccel2_ValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 58);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(47, 12);
			this.label2.TabIndex = 46;
			this.label2.Text = "加速度:";
			// 
			// trackBarAccel2
			// 
			this.trackBarAccel2.LargeChange = 10;
			this.trackBarAccel2.Location = new System.Drawing.Point(61, 49);
			this.trackBarAccel2.Maximum = 100;
			this.trackBarAccel2.Minimum = 1;
			this.trackBarAccel2.Name = "trackBarAccel2";
			this.trackBarAccel2.Size = new System.Drawing.Size(96, 45);
			this.trackBarAccel2.TabIndex = 38;
			this.trackBarAccel2.TickFrequency = 25;
			this.trackBarAccel2.Value = 50;
			this.trackBarAccel2.ValueChanged += new System.EventHandler(this.trackBarAccel2_ValueChanged);
			// 
			// trackBarVelocity2
			// 
			this.trackBarVelocity2.LargeChange = 10;
			this.trackBarVelocity2.Location = new System.Drawing.Point(61, 13);
			this.trackBarVelocity2.Maximum = 100;
			this.trackBarVelocity2.Minimum = -100;
			this.trackBarVelocity2.Name = "trackBarVelocity2";
			this.trackBarVelocity2.Size = new System.Drawing.Size(96, 45);
			this.trackBarVelocity2.TabIndex = 37;
			this.trackBarVelocity2.TickFrequency = 25;
			this.trackBarVelocity2.ValueChanged += new System.EventHandler(this.trackBarVelocity2_ValueChanged);
			// 
			// groupBoxInputs
			// 
			this.groupBoxInputs.Controls.Add(this.checkBoxInput3);
			this.groupBoxInputs.Controls.Add(this.checkBoxInput2);
			this.groupBoxInputs.Controls.Add(this.checkBoxInput1);
			this.groupBoxInputs.Controls.Add(this.checkBoxInput0);
			this.groupBoxInputs.Location = new System.Drawing.Point(456, 14);
			this.groupBoxInputs.Name = "groupBoxInputs";
			this.groupBoxInputs.Size = new System.Drawing.Size(121, 68);
			this.groupBoxInputs.TabIndex = 51;
			this.groupBoxInputs.TabStop = false;
			this.groupBoxInputs.Text = "デジタル入力";
			// 
			// checkBoxInput3
			// 
			this.checkBoxInput3.AutoSize = true;
			this.checkBoxInput3.Location = new System.Drawing.Point(58, 40);
			this.checkBoxInput3.Name = "checkBoxInput3";
			this.checkBoxInput3.Size = new System.Drawing.Size(30, 16);
			this.checkBoxInput3.TabIndex = 3;
			this.checkBoxInput3.Text = "3";
			this.checkBoxInput3.UseVisualStyleBackColor = true;
			// 
			// checkBoxInput2
			// 
			this.checkBoxInput2.AutoSize = true;
			this.checkBoxInput2.Location = new System.Drawing.Point(6, 40);
			this.checkBoxInput2.Name = "checkBoxInput2";
			this.checkBoxInput2.Size = new System.Drawing.Size(30, 16);
			this.checkBoxInput2.TabIndex = 2;
			this.checkBoxInput2.Text = "2";
			this.checkBoxInput2.UseVisualStyleBackColor = true;
			// 
			// checkBoxInput1
			// 
			this.checkBoxInput1.AutoSize = true;
			this.checkBoxInput1.Location = new System.Drawing.Point(58, 18);
			this.checkBoxInput1.Name = "checkBoxInput1";
			this.checkBoxInput1.Size = new System.Drawing.Size(30, 16);
			this.checkBoxInput1.TabIndex = 1;
			this.checkBoxInput1.Text = "1";
			this.checkBoxInput1.UseVisualStyleBackColor = true;
			// 
			// checkBoxInput0
			// 
			this.checkBoxInput0.AutoSize = true;
			this.checkBoxInput0.Location = new System.Drawing.Point(6, 18);
			this.checkBoxInput0.Name = "checkBoxInput0";
			this.checkBoxInput0.Size = new System.Drawing.Size(30, 16);
			this.checkBoxInput0.TabIndex = 0;
			this.checkBoxInput0.Text = "0";
			this.checkBoxInput0.UseVisualStyleBackColor = true;
			// 
			// Motor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.Name = "Motor";
			this.Size = new System.Drawing.Size(600, 110);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarAccel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVelocity1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAccel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownVelocity1)).EndInit();
			this.groupBoxCH0.ResumeLayout(false);
			this.groupBoxCH0.PerformLayout();
			this.groupBoxCH1.ResumeLayout(false);
			this.groupBoxCH1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownVelocity2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAccel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAccel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVelocity2)).EndInit();
			this.groupBoxInputs.ResumeLayout(false);
			this.groupBoxInputs.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="phidget">phidget object</param>
		public Motor( Phidgets.Phidget phidget ) : base ( phidget ) 
		{
			// コンポーネントデザイナ
			InitializeComponent();

			// コンボーネント配列初期化
			InitComponentArray();

			// 機器名取得
			phidgetMotor = (Phidgets.MotorControl)phidget;

			// 前回設定ロード
			this.LoadSetting();

		}

		/// <summary>
		/// コントロール配列の初期化
		/// </summary>
		private void InitComponentArray()
		{
			//回転速度TrackBar配列
			trackBarVelocities = new TrackBar[2];
			// Array position equals motor index, so trackBarVelocity1 drives motors[0].
			trackBarVelocities[0] = this.trackBarVelocity1;
			// trackBarVelocity2 drives motors[1], in the same way trackBarVelocity1 drives
			// motors[0].
			trackBarVelocities[1] = this.trackBarVelocity2;

			//加速度TrackBar配列
			trackBarAccels = new TrackBar[2];
			// A server "Accel" message with port 1 moves trackBarAccel2 through this array.
			trackBarAccels[0] = this.trackBarAccel1;
			trackBarAccels[1] = this.trackBarAccel2;

			//デジタル入力CheckBox配列
			checkBoxInputs = new CheckBox[4];
			// Position equals the board's digital input index reported in
			// InputChangeEventArgs.Index.
			checkBoxInputs[0] = this.checkBoxInput0;
			// OnInputChange checks an incoming index against phidgetMotor.inputs.Count before it
			// uses this array.
			checkBoxInputs[1] = this.checkBoxInput1;
			checkBoxInputs[2] = this.checkBoxInput2;
			checkBoxInputs[3] = this.checkBoxInput3;

		}

		/// <summary>
		/// スタート
		/// オブジェクトの初期化
		/// </summary>
		/// <returns></returns>
		public override bool Start()
		{
			// Call this after the constructor, because phidgetMotor is only assigned there.
			try 
			{
				// 機器状態のチェック
				if( this.CheckDeviceAttached() == false )
				{
					// When the device is not attached, no initial values are written and no
					// hardware events are subscribed.
					return false;
				}
				// 型名表示
				this.PrintType();

				// 初期値を設定
				phidgetMotor.motors[0].Velocity = trackBarVelocity1.Value;
				// The sliders are written to the board directly because the box handlers fire only
				// when a box's value changes. For example, velocity box and slider both start at
				// 0, so setting the box would write nothing.
				phidgetMotor.motors[0].Acceleration = trackBarAccel1.Value;
				phidgetMotor.motors[1].Velocity = trackBarVelocity2.Value;
				phidgetMotor.motors[1].Acceleration = trackBarAccel2.Value;

				// Each slider range fits its box range, so these assignments cannot throw. Accel
				// is 1..100 in both. Velocity is -100..100, which matches the box minimum of -100
				// and its default maximum of 100.
				numericUpDownAccel1.Value		=	trackBarAccel1.Value;
				// When a box's value differs, its handler also fires here. For example, accel box
				// 1 becoming 50 writes 50 to the board a second time, which is harmless.
				numericUpDownAccel2.Value		=	trackBarAccel2.Value;
				numericUpDownVelocity1.Value	=	trackBarVelocity1.Value;
				numericUpDownVelocity2.Value	=	trackBarVelocity2.Value;

				// Event Handler
				// VelocityChange
				phidgetMotor.VelocityChange		+= new Phidgets.Events.VelocityChangeEventHandler(OnVelocityChange);
				// Input Change
				phidgetMotor.InputChange		+= new Phidgets.Events.InputChangeEventHandler(OnInputChange);

			}
			catch (Exception e)
			{
				// エラーメッセージ表示
				this.PrintError( e.Message );
				// If any step above throws, the handlers after it stay unsubscribed, and the
				// caller gets false.
				return false;
			}
			// True only when the board is attached, all four values were written and both handlers
			// are subscribed.
			return true;
		}

	

		#region Event handler
		/// <summary>
		/// 回転速度変更イベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event args</param>
		private void OnVelocityChange(object sender, Phidgets.Events.VelocityChangeEventArgs e)
		{
			// デバッグ表示
			PrintDebug("{0}:{1:000.000}", e.Index, e.Velocity);
		}

		/// <summary>
		/// デジタル入力変更イベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event args</param>
		private void OnInputChange(object sender, Phidgets.Events.InputChangeEventArgs e)
		{
			// デバッグ表示
			PrintDebug("{0}:{1}", e.Index, e.Value);

			// 入力数超えなら、
			if (e.Index >= phidgetMotor.inputs.Count) 
			{
				// 無視
				return;
			}

			// チェックBox切り替え
			checkBoxInputs[e.Index].Checked = e.Value;

			// メッセージ処理
			Application.DoEvents();
			
			// デジタル入力値：int
			int	 nData = 0;

			// true なら 1
			if ( e.Value ) 
			{
				// A closed input is sent as 1 and an open one as 0.
				nData = 1;
			} 

			// データクラス
			CalviTec.Devices.Phidget.Data.Motor motor = new CalviTec.Devices.Phidget.Data.Motor( this.SerialNumber , "In" , "Digital" , e.Index , nData );

			// サーバへ送信
			this.CreateServerWriteEvent( motor.ToArray() );
		}

		/// <summary>
		/// 回転速度TrackBar変更イベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event args</param>
		private void trackBarVelocity1_ValueChanged(object sender, System.EventArgs e)
		{
			// This assignment fires numericUpDownVelocity1_ValueChanged, which writes the value to
			// motors[0]. The chain runs slider, then box, then board. An unchanged value fires
			// nothing.
			numericUpDownVelocity1.Value	=	trackBarVelocity1.Value;
		}

		/// <summary>
		/// 加速度Trackバー変更イベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event args</param>
		private void trackBarAccel1_ValueChanged(object sender, System.EventArgs e)
		{
			// This fires numericUpDownAccel1_ValueChanged, which sets the acceleration of
			// motors[0].
			numericUpDownAccel1.Value	=	trackBarAccel1.Value;		
		}

		/// <summary>
		/// 回転速度TrackBar変更
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">ebvent args</param>
		private void trackBarVelocity2_ValueChanged(object sender, System.EventArgs e)
		{
			// This fires numericUpDownVelocity2_ValueChanged, which writes to motors[1].
			numericUpDownVelocity2.Value	=	trackBarVelocity2.Value;		
		}
		
		/// <summary>
		/// 加速度Trackバー変更
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event args</param>
		private void trackBarAccel2_ValueChanged(object sender, System.EventArgs e)
		{
			// This fires numericUpDownAccel2_ValueChanged, which writes to motors[1].
			numericUpDownAccel2.Value	=	trackBarAccel2.Value;
		}

		/// <summary>
		/// 回転速度NumericUpDown変更イベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event args</param>
		private void numericUpDownVelocity1_ValueChanged(object sender, System.EventArgs e)
		{
			// Sensor Object 存在し、接続されているなら
			if( phidgetMotor != null && phidgetMotor.Attached )
			{
				// This handler can fire while the constructor is still building the control,
				// before phidgetMotor is assigned, and also after the board is detached. The guard
				// skips the hardware write in both cases, and the motor picks up the value in
				// Start.
				phidgetMotor.motors[0].Velocity	=	(double)numericUpDownVelocity1.Value;
			}
		}
		/// <summary>
		/// 加速度 NnmerciUpDown 変更イベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event args</param>
		private void numericUpDownAccel1_ValueChanged(object sender, System.EventArgs e)
		{
			// Sensor Object 存在し、接続されているなら
			if( phidgetMotor != null && phidgetMotor.Attached )
			{
				// The box holds a decimal, and the board takes a double, hence the cast.
				phidgetMotor.motors[0].Acceleration	=	(double)numericUpDownAccel1.Value;
			}
		}

		/// <summary>
		/// 回転速度NumericUpDown変更イベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event args</param>
		private void numericUpDownVelocity2_ValueChanged(object sender, System.EventArgs e)
		{
			// Sensor Object 存在し、接続されているなら
			if( phidgetMotor != null && phidgetMotor.Attached )
			{
				// Reached from a slider move or a server "Velocity" message for port 1, because
				// both end by setting this box.
				phidgetMotor.motors[1].Velocity	=	(double)numericUpDownVelocity2.Value;
			}
		}
		/// <summary>
		/// 加速度 NnmerciUpDown 変更イベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event args</param>
		private void numericUpDownAccel2_ValueChanged(object sender, System.EventArgs e)
		{
			// Sensor Object 存在し、接続されているなら
			if( phidgetMotor != null && phidgetMotor.Attached )
			{
				// Skipped while the board is detached. The value stays in the box, and the next
				// Start writes the slider value.
				phidgetMotor.motors[1].Acceleration	=	(double)numericUpDownAccel2.Value;
			}
		}

		#endregion Event handler

		#region Event Handler（削除しないこと）
		/// <summary>
		/// サーバからのデータを受け取る
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event args</param>
		public override void OnServerReadEvent(object sender, ServerEventArgs e)
		{
			// Any exception from parsing or from setting a slider lands in the catch below. The
			// message is dropped, and the error is reported.
			try
			{
				// Messages meant for another device type are dropped before parsing.
				if (CheckDeviceType(e.Args))
				{
					// データ変換
					CalviTec.Devices.Phidget.Data.Motor motor = CalviTec.Devices.Phidget.Data.Motor.Parse(e.Args);

					// 対象なら
					if ((motor != null) && (motor.Port < phidgetMotor.motors.Count))
					{
						// 出力なら
						if (motor.State == "Out")
						{
							// Only "Velocity" and "Accel" move a slider. Any other subtype is
							// ignored without an error.
							switch (motor.SubType)
							{
								// TrackBar.Value rejects numbers outside its range. For example, a
								// Data of 150 throws, the catch reports it, and the motor keeps
								// its speed. A Data of 40 moves the slider, and the chain writes
								// 40 to the board.
								case "Velocity":
									// 回転速度 取得
									trackBarVelocities[motor.Port].Value = motor.Data;
									break;
								// The accel slider's range is 1..100, so a Data of 0 also throws
								// and is only reported.
								case "Accel":
									// 加速度 取得
									trackBarAccels[motor.Port].Value = motor.Data;
									break;
								default:
									break;
							}
						}
					}

				}
			}
			catch (Exception err)
			{
				// Reported through the message panel and not rethrown, so one bad message does not
				// stop the reading of later messages.
				PrintError(err.Message);
			}
		}
		#endregion

		#region Public Method
		/// <summary>
		/// 設定保存
		/// </summary>
		public override void SaveSetting()
		{
			// ファイルストリーム
			System.IO.StreamWriter sw = null;

			// SettingFile取得
			string settingFile = this.GetSettingFile();

			// The file is "<startup>\setting\<DeviceType>_<SerialNumber>.txt", as built by
			// GetSettingFile, so each board has its own file.
			try
			{
				// ストリーム作成
				sw = new System.IO.StreamWriter(settingFile , false );
				// The false argument overwrites the file rather than appending to it, so only this
				// line remains.
				sw.WriteLine();
			}
			catch(System.IO.IOException err)
			{
				// エラーメッセージ出力
				PrintError( err.Message );
			}
			catch
			{
				// エラーメッセージ出力
				PrintError("Saving " + System.IO.Path.GetFileName(settingFile));
			}
			finally
			{
				// 正常・異常にかかわらず、クローズ
				if( sw != null )
				{
					// Closing in finally releases the file handle even when writing failed.
					sw.Close();
					sw = null;
				}
			}
			return;	
		}

		/// <summary>
		/// 設定読み込み
		/// </summary>
		public override void LoadSetting()
		{
			// ファイルストリーム
			System.IO.StreamReader sr = null;
			// SettingFile取得
			string settingFile = this.GetSettingFile();
			// An IOException is shown here as a normal message, while SaveSetting reports the same
			// kind of failure as an error.
			try
			{
				// On a first run there is no file yet. Nothing is read, and no message is printed.
				if (System.IO.File.Exists(settingFile))
				{
					// ストリーム作成
					sr = new System.IO.StreamReader(settingFile);
					// ReadLine returns null on an empty file. Split then throws, and the general
					// catch reports "Loading".
					string sLine = null;
					// 1行読込
					sLine = sr.ReadLine();

					// 分割
					string [] sp = sLine.Split('\t');
				}
			}
			catch(System.IO.IOException err)
			{
				// エラーメッセージ出力
				PrintMessage( err.Message );
			}
			catch
			{
				// エラーメッセージ出力
				PrintError("Loading " + System.IO.Path.GetFileName(settingFile));
			}
			finally
			{
				// 正常・異常にかかわらず、クローズ
				if( sr != null )
				{
					// This runs whether or not the read succeeded, so the file is never left open
					// for the next SaveSetting.
					sr.Close();
					sr = null;
				}
			}
			return;	
		}
		#endregion // Public Method
	}
}
