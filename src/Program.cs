/*
 * Enables visual styles, calls CurrentApp.Init, then constructs and runs the main form on an STA
 * thread.
 */
using System;
using System.Windows.Forms;

namespace OddsTrendVisualizer
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CurrentApp.Init();
            Application.Run(new frmMain());
        }
    }
}
