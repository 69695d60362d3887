using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Analog.ASICBridge;
using Analog.NetworkTransferClass;
using Analog.Register;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The transport requests the logging window sends (its LCFG fields), through the bridge the
    /// main window connects, against the board stand-in on a pseudo-terminal.
    /// </summary>
    [Collection("DeviceLink")]
    public class LoggingWindowTransportTests
    {
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
        readonly RegisterClass m_rc = RegisterClass.ADPDRegInstance;

        bool Connect(string port)
        {
            Analog.ASICBridge.UartBridge.Connect.connectedComport = port;
            uart.UDP_Connect = false;
            uart.connectshow = false;
            uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
            // The timer checks every 200 ms for a visible Connect dialog and presses its accept
            // button. It stops before clicking, so it clicks at most once.
            var clicker = new System.Windows.Forms.Timer { Interval = 200 };
            clicker.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.OfType<Analog.ASICBridge.UartBridge.Connect>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    clicker.Stop();
                    dialog.AcceptButton.PerformClick();
                }
            };
            clicker.Start();
            bool connected = m_rc.ConnectBridge("UART Bridge");
            // The timer is disposed whether or not the connect succeeded.
            clicker.Dispose();
            if (connected)
            {
                // The EQ thread is started only after a successful connect, followed by a 300 ms
                // pause before any request is sent. On failure nothing is started, and the false
                // result fails the caller's Assert.
                uart.EQ_Thread_start();
                Thread.Sleep(300);
            }
            return connected;
        }

        [Fact]
        public void EcgAndPpgLcfgFields_WriteAndReadBack()
        {
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 73 /dev/null")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            try
            {
                // This read blocks until the script prints its first line. The text after "BOARD
                // READY " is the port to open.
                string line = board.StandardOutput.ReadLine();
                Assert.StartsWith("BOARD READY", line);
                Assert.True(Connect(line.Substring("BOARD READY ".Length).Trim()));
                try
                {
                    // ECG_TYPE then ECG_ReadReg: the ECG/EDA type field 0x2.
                    Assert.True(uart.ECG_WriteRegiser(0x2, 0x2), uart.Response);
                    uint ecgType = 0;
                    Assert.True(uart.ECG_ReadRegister(0x2, ref ecgType), uart.Response);
                    Assert.Equal(2u, ecgType);

                    // PPG_HRM then PPG_ReadReg: the input rate field 0x6 of the application ApplicationType names.
                    uart.m2m2_cmd.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                    Assert.True(uart.Lcfg_WriteRegiser(0x6, 50), uart.Response);
                    uint rate = 0;
                    Assert.True(uart.Read_lcfgRegister(0x6, ref rate), uart.Response);
                    Assert.Equal(50u, rate);
                }
                finally
                {
                    // Runs even when an assert fails. Clearing is_not_responding keeps a stuck
                    // flag on the singleton from reaching later tests.
                    m_rc.DisconnectBridge();
                    uart.is_not_responding = false;
                }
            }
            finally
            {
                // Stops the script with an external kill and waits at most 5 seconds for it to
                // exit.
                if (!board.HasExited)
                {
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
            }
        }

        [Fact]
        public void EdaLcfgRead_CountsTheOneFieldItAsksFor()
        {
            // The shared serializer's command is saved here and restored in finally, so later
            // tests see it unchanged.
            byte command = uart.m2m2_cmd.m_command;
            uart.m2m2_cmd.m_command = M2M2CommandSerializer.RALDAREN_MAIL_EDA_APP_CMD_READ_LCFG_REQ;
            try
            {
                // count 1, then field 0x03 with its 32-bit value 0
                Assert.Equal(new byte[] { 1, 3, 0, 0, 0, 0 }, uart.m2m2_cmd.Serialize_PS_SENSOR_EDA());
            }
            finally
            {
                uart.m2m2_cmd.m_command = command;
            }
        }
    }
}
