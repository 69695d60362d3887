using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Forms;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The log window's busy box (shown by Filelog_Progress_new): a message
    /// (lbl_progressinfo) and an image (pb_loading), shown modal while the cloud search or the upload runs; the
    /// window that shows it hides or disposes it when the work ends.
    /// </summary>
    public class ProgressInfo : MetroForm
    {
        public Label lbl_progressinfo;
        public PictureBox pb_loading;

        public ProgressInfo()
        {
            lbl_progressinfo = new Label { AutoSize = false, Location = new Point(20, 70), Size = new Size(360, 40), TextAlign = ContentAlignment.MiddleCenter };
            pb_loading = new PictureBox { Location = new Point(184, 20), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom, Image = global::NetworkTransferClass.Properties.Resources.ajax_loader };
            ClientSize = new Size(400, 130);
            Controls.Add(lbl_progressinfo);
            Controls.Add(pb_loading);
            Text = "Nexa cloud";
            ControlBox = false;
            ShowInTaskbar = false;
            BorderStyle = MetroFormBorderStyle.FixedSingle;
        }
    }
}
