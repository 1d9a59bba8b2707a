/*
 * Starts the Phidget form unless another process with the same name is already running.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace CalviTec
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (ExistInstance()==false)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new PhidgetForm());
            }
        }

        /// <summary>
        /// Counts processes sharing this one's name. The current process is included, so a count
        /// above one means another copy is running.
        /// </summary>
        public static bool ExistInstance()
        {
             
            // 自分自身のプロセスを取得する
            Process p = Process.GetCurrentProcess();
 
            // 同名のプロセスを取得し、数を返す
            if (Process.GetProcessesByName(p.ProcessName).Length > 1)
            {
                return true;
            }
            return false;
        }
    }
}
