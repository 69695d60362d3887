using System;
using System.Windows.Forms;

namespace Wavetool_Software
{
    public partial class MainWindow
    {
        /// <summary>
        /// Connect (the tool strip's Connect button, the UDP client's connect): opens the UART bridge (its dialog picks
        /// the port unless a reconnect recorded it), then runs the window's post-connect sequence (EnableOptions: chip
        /// id, device set-up, the valid views, clock, battery timer); the button then offers Disconnect.
        /// </summary>
        void BridgeConnectHandler(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            toolStripStatusLabel1.Text = "Connecting...";
            statusStrip1.Refresh();
            if (!m_rc.ConnectBridge(bridgeName))
            {
                toolStripStatusLabel1.Text = "Not Connected";
                Cursor.Current = Cursors.Default;
                return;
            }
            if (EnableOptions())
            {
                toolStrip_Connect_Disconnect.Text = "Disconnect";
            }
            Cursor.Current = Cursors.Default;
        }
    }
}
