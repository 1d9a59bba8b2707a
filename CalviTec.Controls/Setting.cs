using System.IO;
using System.Windows.Forms;

namespace CalviTec
{
    /// <summary>
    /// The setting folder beside the program, the same one the device panels use.
    /// </summary>
    internal static class Setting
    {
        public const string SETTING_DIR = "setting";

        /// <summary>
        /// Gives "&lt;startup&gt;\setting\&lt;name&gt;.txt" and creates the folder on first use.
        /// </summary>
        public static string GetSettingFile(string name)
        {
            string dir = Application.StartupPath + "\\" + SETTING_DIR;
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return string.Format("{0}\\{1}.txt", dir, name);
        }
    }
}
