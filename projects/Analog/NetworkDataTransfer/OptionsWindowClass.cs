/*
 * Keeps the network options shown in the Options dialog: the raw-data, command and response port
 * numbers and the remote IPv4 address. It reads them from the masked text boxes when OK is pressed
 * or when the UDP check box is ticked, and passes them to the UDP transfer object before starting
 * it or shutting it down. Both paths check the UART transfer singleton's is_UDPstreamEnable flag,
 * and while it is set the port inputs are neither edited nor parsed. A user close only hides the
 * single shared instance, so its stored values last from one opening to the next.
 */
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using Analog.NetworkTransferClass;

namespace Analog.NetworkDataTransfer
{
    public partial class OptionsWindowClass : MetroForm
    {
        /// <summary>
        /// Created in the constructor. adbDirBrowse_Click shows it and then sets FormCloseClick so
        /// that the next close is cancelled.
        /// </summary>
        private FolderBrowserDialog adbFolderBrowserDialog;

        /// <summary>
        /// These match the starting texts of the masked boxes. Gesture and prox share 50009.
        /// </summary>
        private const int DEFAULT_RAWDATAPORT = 50007;
        private const int DEFAULT_GESTUREPORT = 50009;
        private const int DEFAULT_PROXPORT = 50009;
        private const int DEFAULT_CMDPORT = 50001;
        private const int DEFAULT_RSPPORT = 50002;
        public int sdSnrSamplesCount;
        const String ALPHABETS = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Fetched again from UDPTransferClass.Instance on every check-box change.
        /// </summary>
        UDPTransferClass m_udp;
        M2M2UARTTransferClass uarttransferclass;

        /// <summary>
        /// Fallback text written into tb_IpAddress by the constructor and whenever OK cannot parse
        /// the box.
        /// </summary>
        public string localhost = "127.0.0.1";
        /// <summary>
        /// Last accepted address text. set_PortsUITexts writes it back into the box, which undoes
        /// unsaved edits.
        /// </summary>
        public string IPaddress = "";
        int m_portCommand = DEFAULT_CMDPORT;
        int m_portResponse = DEFAULT_RSPPORT;       
        int m_portRawData = DEFAULT_RAWDATAPORT;
        int m_portGestureData = DEFAULT_GESTUREPORT;
        int m_portProxData = DEFAULT_PROXPORT;
        public bool isBoardConnected = false;
        public bool enableSound = false;
        String boardID = string.Empty;

        /// <summary>
        /// Created once when the class is first used. Since a user close only hides the form, every
        /// Open reuses this object and its settings.
        /// </summary>
        private static readonly OptionsWindowClass m_instance = new OptionsWindowClass();

        /// <summary>
        /// A value of 1 cancels exactly one close and is then reset to -1. Only adbDirBrowse_Click
        /// sets it.
        /// </summary>
        int FormCloseClick = -1;

        string remoteIPString = string.Empty;
        IPAddress remoteIP = IPAddress.Any;

        public bool encodeData = true;

        public OptionsWindowClass()
        {
            InitializeComponent();
            adbFolderBrowserDialog = new FolderBrowserDialog();
            remoteIP = GetIPAddress();
            tb_IpAddress.Text = localhost;
            IPaddress = tb_IpAddress.Text;
        }
        public static OptionsWindowClass Instance
        {
            get
            {
                return m_instance;
            }
        }

        public int PortCommand
        {
            get { return m_portCommand; }
            set { m_portCommand = value; }
        }

        public int PortResponse
        {
            get { return m_portResponse; }
            set { m_portResponse = value; }
        }

        public int PortRawData
        {
            get { return m_portRawData; }
            set { m_portRawData = value; }
        }

        public int PortGestureData
        {
            get { return m_portGestureData; }
            set { m_portGestureData = value; }
        }

        public int PortProxData
        {
            get { return m_portProxData; }
            set { m_portProxData = value; }
        }

        // Delegate for applying configuration for remote connection
        public delegate void ApplyConfig();
        private ApplyConfig applyDelegate = null;
        /// <summary>
        /// Write-only. btnDefault_Click calls it without a null check, so it must be assigned
        /// before that button is clicked.
        /// </summary>
        public ApplyConfig ApplyConfigDelegate
        {
            set { applyDelegate = value; }
            
        }

        public IPAddress GetRemoteIP /*Remote IP*/
        {
            get { return remoteIP; }
        }
        public void Open(Form owner)
        {
            this.ShowDialog(owner);
        }

        /// <summary>
        /// When streaming is off, the ports are converted in order. If one conversion throws, for
        /// example on an empty box, the ports already converted keep their new values and the
        /// dialog stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!uarttransferclass.is_UDPstreamEnable)
            {
                try
                {
                    PortRawData = Convert.ToInt32(mtbRawDataPort.Text);
                    PortGestureData = Convert.ToInt32(mtbGestureDataPort.Text);
                    PortCommand = Convert.ToInt32(mtbCmdPort.Text);
                    PortResponse = Convert.ToInt32(mtbRespPort.Text);
                }
                catch
                {
                    MetroFramework.MetroMessageBox.Show(this, "Port number(s) should not be empty");
                    return;
                }
            }

            try
            {
                remoteIP = IPAddress.Parse(tb_IpAddress.Text.ToString()); /*Remote IP Address*/
                IPaddress = remoteIP.ToString();
            }
            catch
            {
                remoteIP = GetIPAddress();
                tb_IpAddress.Text = localhost;
                IPaddress = tb_IpAddress.Text;
            }
            gbPortConfig.Select();
            this.Hide();
        }
        
        public IPAddress GetIPAddress()
        {
            IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());
            foreach (IPAddress remoteIP in localIPs)
            {
                if (remoteIP.AddressFamily == AddressFamily.InterNetwork)
                {
                    return remoteIP;
                }
            }
            return IPAddress.Any;
        }

        /// <summary>
        /// Restores the boxes from the stored values on every close attempt. A pending
        /// FormCloseClick cancels any close once. Other user closes are turned into Hide, and
        /// closes for other reasons go through.
        /// </summary>
        private void OptionsWindowClass_FormClosing(object sender, FormClosingEventArgs e)
        {
            set_PortsUITexts();

            if (FormCloseClick == 1)
            {
                e.Cancel = true;
                FormCloseClick = -1;
            }
            else if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Also resets PortProxData, which has no box of its own. The delegate runs after both the
        /// fields and the boxes hold the defaults.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            PortRawData = DEFAULT_RAWDATAPORT;
            PortGestureData = DEFAULT_GESTUREPORT;
            PortProxData = DEFAULT_PROXPORT;
            PortCommand = DEFAULT_CMDPORT;
            PortResponse = DEFAULT_RSPPORT;
            mtbRawDataPort.Text = DEFAULT_RAWDATAPORT.ToString();
            mtbGestureDataPort.Text = DEFAULT_GESTUREPORT.ToString();
            mtbCmdPort.Text = DEFAULT_CMDPORT.ToString();
            mtbRespPort.Text = DEFAULT_RSPPORT.ToString();
            applyDelegate();
        }

        private void adbDirBrowse_Click(object sender, EventArgs e)
        {
            adbFolderBrowserDialog.ShowDialog();

            FormCloseClick = 1;
            return;
        }

        /* event for validating IP address mtb textbox */
        private void TextMIP_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
        {
            // Only logs to the console and changes no state.
            if (e.IsValidInput == false)
                Console.WriteLine("Invalid ip address");
            else
                Console.WriteLine("Valid Ip Address");
        }

        /// <summary>
        /// Caches the UART singleton that btnOk_Click reads. The port group, IP box and reset
        /// button are disabled while UDP streaming is enabled.
        /// </summary>
        private void OptionsWindowClass_Load(object sender, EventArgs e)
        {
            uarttransferclass = M2M2UARTTransferClass.Instance;

            if(uarttransferclass.is_UDPstreamEnable)
            {
                gbPortConfig.Enabled = false;
                btnDefault.Enabled = false;
                tb_IpAddress.Enabled = false;
            }
            else
            {
                gbPortConfig.Enabled = true;
                tb_IpAddress.Enabled = true;
                btnDefault.Enabled = true;
            }
            gbPortConfig.Select();
        }

        /// <summary>
        /// (char)8 is backspace. char.IsNumber also accepts non-ASCII digits, and pasted text skips
        /// KeyPress, so OK must still parse the address.
        /// </summary>
        private void tb_IpAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow only numbers, '.' symbol and backspace
            if (!(char.IsNumber(e.KeyChar)) && e.KeyChar != '.' &&
                e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Port parsing happens only when streaming is off. If it fails, the box stays checked and
        /// the label stays unchanged.
        /// </summary>
        private void cb_enableUDP_CheckedChanged(object sender, EventArgs e)
        {
            m_udp = UDPTransferClass.Instance;
            if (cb_enableUDP.Checked)
            {
                uarttransferclass = M2M2UARTTransferClass.Instance;

                if (!uarttransferclass.is_UDPstreamEnable)
                {
                    try
                    {
                        PortRawData = Convert.ToInt32(mtbRawDataPort.Text);
                        PortGestureData = Convert.ToInt32(mtbGestureDataPort.Text);
                        PortCommand = Convert.ToInt32(mtbCmdPort.Text);
                        PortResponse = Convert.ToInt32(mtbRespPort.Text);
                    }
                    catch
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Port number(s) should not be empty");
                        return;
                    }
                }

                // The UDP link listens and sends on the ports and address set in this window.
                m_udp.PortRawData = PortRawData;
                m_udp.PortCommand = PortCommand;
                m_udp.PortResponse = PortResponse;
                // The address saved by OK or by the constructor, not the current text in the box.
                m_udp.remoteIP = GetRemoteIP;

                cb_enableUDP.Text = "Connected";
                // The label already reads Connected. Unchecking on failure raises this handler
                // again, and the else branch then sets Disconnected and calls Shutdown.
                bool ret=m_udp.Start();
                if (!ret)
                {
                    //uncheck
                    cb_enableUDP.Checked = false;
                }

            }
            else
            {
                cb_enableUDP.Text = "Disconnected";
                m_udp.Shutdown();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            set_PortsUITexts();
            gbPortConfig.Select();
        }

        /// <summary>
        /// Restores the raw-data, command, response and IP boxes but not the gesture box.
        /// </summary>
        public void set_PortsUITexts()
        {
            mtbRawDataPort.Text = PortRawData.ToString();
            mtbCmdPort.Text = PortCommand.ToString();
            mtbRespPort.Text = PortResponse.ToString();
            tb_IpAddress.Text = IPaddress;
        }
    }
}
