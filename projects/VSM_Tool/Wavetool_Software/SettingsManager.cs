/*
 * Builds the settings form, binds the shared UDP transfer instance and sets its defaults. The
 * remote IP is set to the first IPv4 address of the local host, or IPAddress.Any if there is none,
 * while the IP box shows the loopback address. An empty log path becomes a "log" folder under the
 * application base directory and is saved. The Log Convertor button is shown only when the
 * INTERNAL_ONLY app setting equals INTERNAL_ONLY_KEY.
 */
using Analog.AWSCloud;
using Analog.Generic;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Register;
using M2M2toJSON;
using System;
using System.Configuration;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Wavetool_Software
{
    /// <summary>
    /// Class which has the properties of Settings Menu in the Tool
    /// </summary>
    public partial class SettingsManager : MetroFramework.Forms.MetroForm
    {
        public SettingsManager()
        {
            try
            {
                // This must run first, because every later step writes to controls it creates.
                InitializeComponent();


                if (m_udp == null)
                {
                    m_udp = UDPTransferClass.Instance;
                }

                // This address and the box text can differ until btnOk_Click parses the box.
                m_udp.remoteIP = GetIPAddress();
                tb_IpAddress.Text = localhost;
                IPaddress = tb_IpAddress.Text;
                if (Wavetool_Software.Properties.Settings.Default.LogPath == "")
                {
                    Wavetool_Software.Properties.Settings.Default.LogPath = AppContext.BaseDirectory + "log";
                    Wavetool_Software.Properties.Settings.Default.Save();
                }
                string value = System.Configuration.ConfigurationManager.AppSettings["INTERNAL_ONLY"];
                if (value == INTERNAL_ONLY_KEY) { btn_LogConvert.Visible = true; }
                else { btn_LogConvert.Visible = false; }
                tb_logpath.Text = Wavetool_Software.Properties.Settings.Default.LogPath;
            }

            catch (Exception cstrexcpt)
            {
                // An exception here is only printed, so the steps after the failing one are
                // skipped.
                Console.WriteLine("Exception in SettingsManager Constructor : " + cstrexcpt.Message);
            }
        }
        private static String INTERNAL_ONLY_KEY = "<INTERNAL_ONLY_KEY>";
    }
}
