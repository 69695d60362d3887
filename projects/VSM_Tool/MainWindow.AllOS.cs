/*
 * Keeps the main window's connection in step with USB hardware on older Windows, where Program
 * creates MainWindow_AllOS instead of MainWindow. It adds private members to MainWindow, and the
 * subclass overrides WndProc. While the connect menu item is disabled, any message whose WParam
 * equals DBT_DEVNODES_CHANGED starts a WMI query for Plug and Play entities whose description
 * starts with the prefix tied to the connected bridge. If no entity matches, it calls Disconnect
 * and shows a message when that returns true.
 */
using System.ComponentModel;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System.Windows.Forms;
using Analog.Generic;
using LiteDB;
using System.Drawing.Drawing2D;
using System.Management;
using System.Diagnostics;

namespace VSM_Tool
{
    public partial class MainWindow : MetroForm
    {
        private static bool is_initial = true;
        private delegate void Disable_ControlsCallback();
        private delegate bool DisconnectCallback();
        private delegate void Enable_ControlsCallback();
        private enum HWID
        {
            HWID_TYPE_A = 0x9010,   //*36880*
            HWID_TYPE_B = 0x9011,   //*36881*
            HWID_TYPE_C = 0x9020,   //*36896*
            HWID_TYPE_D = 0x9030,   //*36912*
            HWID_TYPE_E = 0x9031,   //*36913*
            HWID_TYPE_F = 0x9040,   //*36928*
            HWID_TYPE_G = 0x9050,   //*36944*
            HWID_TYPE_H = 0x9051,   //*36945*
            HWID_TYPE_I = 0x9060,   //*36960*
            HWID_TYPE_J = 0x9070,   //*36976*
            HWID_TYPE_K = 0x9080,   //*36992*
            HWID_TYPE_L = 0x9990,   //*39184*
            HWID_TYPE_M = 0x9130,   //*37168*
            HWID_TYPE_N = 0x9131,   //*37169*
        };
    }
    
    public class MainWindow_AllOS : MainWindow
    {
        /// <summary>
        /// Win32 sends this to a parent window when a child window is created or destroyed, or is
        /// clicked.
        /// </summary>
        private const int WM_PARENTNOTIFY = 0x0210;
        /// <summary>
        /// WParam value of WM_DEVICECHANGE meaning a device was added to or removed from the
        /// system.
        /// </summary>
        private const int DBT_DEVNODES_CHANGED = 7;

        public MainWindow_AllOS()
        {
        }

        protected override void WndProc(ref Message m)
        {
            // A click on a child control of an unfocused form brings the form forward.
            if (m.Msg == WM_PARENTNOTIFY)
            {
                if (!this.Focused)
                    Activate();
            }
            // Default handling runs first, so the early return below only skips the device check.
            base.WndProc(ref m);

            if (!connectToolStripMenuItem.Enabled)
            {
                if (m.WParam.ToInt32() == DBT_DEVNODES_CHANGED)
                {
                    // Any WMI failure is swallowed, so message processing goes on.
                    try
                    {
                        ManagementObjectCollection devices = null;
                        // Without a connected bridge name there is nothing to look for.
                        if (m_connectedBridgeName == null)
                            return;

                        // Both SDP names use the same query; LIKE 'Analog%' matches descriptions
                        // beginning with Analog.
                        if (m_connectedBridgeName == "SDP ASIC Bridge" || m_connectedBridgeName == "SDP ASIC Bridge (Debug)")
                        {
                            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnpEntity WHERE Description LIKE 'Analog%'");
                            devices = searcher.Get();
                            if (devices.Count == 0)
                            {
                                if (Disconnect())
                                    MetroMessageBox.Show(this, "Device Communication failed.\nPlease Check the USB Connectivity and try again");
                            }
                        }
                        else if (m_connectedBridgeName == "Aardvark ASIC Bridge")
                        {
                            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnpEntity WHERE Description LIKE 'Total%'");
                            devices = searcher.Get();
                            if (devices.Count == 0)
                            {
                                if (Disconnect())
                                    MetroMessageBox.Show(this, "Device Communication failed.\nPlease Check the USB Connectivity and try again");
                            }
                        }
                        // devices stays null when the bridge name matches neither branch.
                        if (devices != null)
                            devices.Dispose();
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
