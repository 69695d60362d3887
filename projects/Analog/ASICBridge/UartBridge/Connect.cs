using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace Analog.ASICBridge.UartBridge
{
    /// <summary>
    /// The UART connect dialog: lists the serial ports, opens the chosen one as the transport's
    /// port (M2M2_Class.comport) and remembers it (connectedComport) for reconnects. Btn_Connect_Click
    /// also runs without the dialog shown (remote control, reconnect), on connectedComport.
    /// </summary>
    public class Connect : MetroForm
    {
        private static readonly Lazy<Connect> instance = new Lazy<Connect>(() => new Connect());

        /// <summary>The port the link was opened on; empty when disconnected.</summary>
        public static string connectedComport = "";

        /// <summary>Serial settings of the link (no handshake; 8N1).</summary>
        public const int BaudRate = 921600;

        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly MetroComboBox cmbPorts = new MetroComboBox();
        private readonly MetroButton btnConnect = new MetroButton();
        private readonly MetroButton btnCancel = new MetroButton();
        private readonly MetroLabel lblPort = new MetroLabel();

        /// <summary>True while serial ports are there to connect to and, once connecting ran, the port is open.</summary>
        public bool isUartconnected;

        public static Connect Instance { get { return instance.Value; } }

        /// <summary>The same port under the name the older windows use.</summary>
        public static string Connected_comport
        {
            get { return connectedComport; }
            set { connectedComport = value; }
        }

        public Connect()
        {
            Text = "Connect";
            Size = new Size(320, 170);
            StartPosition = FormStartPosition.CenterScreen;
            lblPort.Text = "Serial port";
            lblPort.Location = new Point(20, 65);
            lblPort.AutoSize = true;
            cmbPorts.Location = new Point(110, 62);
            cmbPorts.Size = new Size(180, 24);
            cmbPorts.DropDownStyle = ComboBoxStyle.DropDownList;
            btnConnect.Text = "Connect";
            btnConnect.Location = new Point(110, 105);
            btnConnect.Size = new Size(85, 26);
            btnConnect.Click += Btn_Connect_Click;
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(205, 105);
            btnCancel.Size = new Size(85, 26);
            btnCancel.Click += (sender, e) => Close();
            Controls.AddRange(new Control[] { lblPort, cmbPorts, btnConnect, btnCancel });
            AcceptButton = btnConnect;
            CancelButton = btnCancel;

            // The board is a USB serial device: its ports come before the machine's own serial ports.
            string[] ports = SerialPort.GetPortNames().OrderBy(p => p.Contains("USB") ? 0 : 1).ThenBy(p => p).ToArray();
            cmbPorts.Items.AddRange(ports);
            if (ports.Contains(connectedComport))
            {
                cmbPorts.SelectedItem = connectedComport;
            }
            else if (ports.Length > 0)
            {
                cmbPorts.SelectedIndex = 0;
            }
            isUartconnected = ports.Length > 0;
            // Serial ports found: a cable (COM) link, on which the bridge lets the user pick the port here
            // (without ports it turns to BT).
            if (isUartconnected)
            {
                uarttransferclass.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
            }
        }

        /// <summary>
        /// Opens the port (connectedComport when set, else the one chosen in the list) and closes
        /// the dialog. isUartconnected tells whether the port is open.
        /// </summary>
        public void Btn_Connect_Click(object sender, EventArgs e)
        {
            string port = string.IsNullOrEmpty(connectedComport) || sender != null ? cmbPorts.SelectedItem as string : connectedComport;
            isUartconnected = !string.IsNullOrEmpty(port) && OpenPort(port);
            if (isUartconnected)
            {
                connectedComport = port;
                DialogResult = DialogResult.OK;
            }
            else if (sender != null)
            {
                MetroMessageBox.Show(this, "Unable to open " + port, "Connect", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (Visible)
            {
                Close();
            }
        }

        /// <summary>Opens the transport's port on the given device with the link's settings.</summary>
        private bool OpenPort(string port)
        {
            try
            {
                SerialPort comport = uarttransferclass.comport;
                if (comport.IsOpen)
                {
                    comport.Close();
                }
                comport.PortName = port;
                comport.BaudRate = BaudRate;
                comport.DataBits = 8;
                comport.Parity = Parity.None;
                comport.StopBits = StopBits.One;
                comport.Handshake = Handshake.None;
                comport.ReadTimeout = 100;
                comport.WriteTimeout = 1000;
                comport.Open();
                uarttransferclass.is_cable_connected = true;
                uarttransferclass.is_not_responding = false;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Unable to open " + port + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>Opens the link again on connectedComport (after a firmware update or a cable replug).</summary>
        public void Port_reconnect()
        {
            isUartconnected = !string.IsNullOrEmpty(connectedComport) && OpenPort(connectedComport);
        }

        public void port_reconnect()
        {
            Port_reconnect();
        }

        /// <summary>Closes the link's port.</summary>
        public void PortClose()
        {
            try
            {
                if (uarttransferclass.comport.IsOpen)
                {
                    uarttransferclass.comport.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            isUartconnected = false;
        }

        /// <summary>Drops a BLE link made through the Nordic dongle (closes the dongle).</summary>
        public void DisconnectNordicBLE()
        {
            if (uarttransferclass.is_BLE_connected)
            {
                BLEDongleSingleton.Instance.GetBLEDongle(false)?.Close();
                uarttransferclass.is_BLE_connected = false;
            }
        }
    }
}
