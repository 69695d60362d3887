using System;
using System.Windows.Forms;

namespace FTDI_CBUS_CTRL
{
    static class Program
    {
        /// <summary>The CBUS control window (Firmware_CBUS) as a program of its own.</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Firmware_CBUS());
        }
    }
}
