/*
 * Starts the Windows Forms program: it turns on visual styles, makes controls draw text with GDI
 * rather than GDI+ by default, and runs frmMain until it closes.
 */
using System;
using System.Windows.Forms;

namespace DL_Logger
{
    static class Program
    {
        /// <summary>The start: the main window.</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
