namespace CalviTec.Devices.Phidget.Control
{
    partial class Encoder
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TrackBar trackBarEncoder;
        private System.Windows.Forms.NumericUpDown numericUpDownEncoder;
        private System.Windows.Forms.CheckBox checkBoxInput;
    }
}
