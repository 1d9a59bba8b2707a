namespace CalviTec.Devices.Phidget.Control
{
    partial class RFID
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxRFID;
        private System.Windows.Forms.CheckBox checkBoxOut1;
        private System.Windows.Forms.CheckBox checkBoxOut0;
        private System.Windows.Forms.CheckBox checkBoxLED;
    }
}
