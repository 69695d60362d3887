using System;
using System.Windows.Forms;

namespace FTDI_CBUS_CTRL
{
    static class Program
    {
        /// <summary>The CBUS control window as a program of its own (047 has its window and settings but no entry point).</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Firmware_CBUS());
        }
    }
}
