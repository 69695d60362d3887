using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using Analog.Register;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The views' float calibration (set_slot, Mode_calibration, set_slot) through the UART bridge against the
    /// board stand-in (stubs/device/start-board.sh).
    /// </summary>
    [Collection("DeviceLink")]
    public class ModeCalibrationTests
    {
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
        readonly RegisterClass m_rc = RegisterClass.ADPDRegInstance;

        [Fact]
        public void FloatCalibration_IsAnsweredByTheAdpd()
        {
            string log = Path.Combine(Path.GetTempPath(), "modecal_" + Guid.NewGuid().ToString("N") + ".log");
            var board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 61 " + log)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            try
            {
                string line = board.StandardOutput.ReadLine();
                Assert.StartsWith("BOARD READY", line);
                Analog.ASICBridge.UartBridge.Connect.connectedComport = line.Substring("BOARD READY ".Length).Trim();
                uart.UDP_Connect = false;
                uart.connectshow = false;
                uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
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
                Assert.True(m_rc.ConnectBridge("UART Bridge"));
                clicker.Dispose();
                uart.EQ_Thread_start();
                Thread.Sleep(300);
                uart.is_not_responding = false;
                try
                {
                    uart.set_slot();
                    Assert.True(uart.Mode_calibration());
                    uart.set_slot();
                    Assert.False(uart.is_not_responding);
                    Assert.Contains(File.ReadAllLines(log), l => l.Contains("RX src=C703 dest=C101 len=10 cmd=4D status=00"));
                }
                finally
                {
                    m_rc.DisconnectBridge();
                    uart.is_not_responding = false;
                }
            }
            finally
            {
                if (!board.HasExited)
                {
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                File.Delete(log);
            }
        }
    }
}
