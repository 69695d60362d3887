using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Forms;

namespace Analog.DriverClasses
{
    /// <summary>The small window DriverClass.calibrationStatus shows while a calibration step runs.</summary>
    public class CalStatus : MetroForm
    {
        private readonly Label lblStatus = new Label();

        public CalStatus()
        {
            Size = new Size(320, 110);
            StartPosition = FormStartPosition.CenterScreen;
            lblStatus.Dock = DockStyle.Fill;
            lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblStatus);
        }

        /// <summary>Shows the status text and repaints at once (the caller then sleeps).</summary>
        public void statusupdate(string status)
        {
            lblStatus.Text = status;
            Refresh();
        }
    }
}
