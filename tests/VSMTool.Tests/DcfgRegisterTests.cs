/*
 * Writes a DCFG file to a simulated board's registers and saves it back, using the same UART
 * transport and ADPD register singletons the program uses. Board starts the device script for one
 * tty number and waits for its ready line. Connect clicks through the bridge's connect dialog and
 * pings until the board answers, then the fact loads, applies, reads back and saves the file.
 * Disconnect closes the bridge and clears the not-responding flag. The DeviceLink collection keeps
 * these facts from running alongside DeviceLinkTests, which shares the same singletons.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Analog.ASICBridge.UartBridge;
using Analog.CfgSupport;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The configuration window's register access and DCFG files, against the board stand-in
    /// (stubs/device/start-board.sh) through the UART bridge, as the main window connects it.
    /// </summary>
    [Collection("DeviceLink")]
    public class DcfgRegisterTests
    {
        /// <summary>
        /// The parent of the test binaries' folder, under which stubs/device is found.
        /// </summary>
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
        readonly RegisterClass m_rc = RegisterClass.ADPDRegInstance;

        sealed class Board : IDisposable
        {
            readonly Process process;
            public readonly string Port;

            public Board(int n)
            {
                // The script gets the tty number, /dev/null, and the chip id the board should
                // report.
                process = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " " + n + " /dev/null --adpd-chip-id 0x0A16")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                // The first output line must start with BOARD READY and carries the port path
                // after that prefix.
                string line = process.StandardOutput.ReadLine();
                Assert.StartsWith("BOARD READY", line);
                Port = line.Substring("BOARD READY ".Length).Trim();
            }

            public void Dispose()
            {
                if (!process.HasExited)
                {
                    // Stops the script by process id through the kill command, then waits up to 5
                    // s for it to exit.
                    Process.Start("kill", process.Id.ToString()).WaitForExit();
                    process.WaitForExit(5000);
                }
            }
        }

        /// <summary>Connects as the main window does: the bridge opens the connect dialog and the port is chosen there.</summary>
        void Connect(string port)
        {
            Analog.ASICBridge.UartBridge.Connect.connectedComport = port;
            uart.UDP_Connect = false;
            uart.connectshow = false;
            uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
            // ConnectBridge shows the dialog modally, so a 200 ms timer running inside that loop
            // finds the visible dialog and presses its accept button once.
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
            clicker.Dispose();
            Assert.True(connected);
            uart.EQ_Thread_start();
            Thread.Sleep(300);
            // The window's first request after connecting is a ping; the link is used once the board answers it.
            for (int i = 0; i < 5 && !uart.PM_Ping(); i++)
            {
                uart.is_not_responding = false;
                Thread.Sleep(200);
            }
            uart.is_not_responding = false;
        }

        void Disconnect()
        {
            m_rc.DisconnectBridge();
            uart.is_not_responding = false;
        }

        [Fact]
        public void DcfgFileIsWrittenToTheRegistersAndSavedBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dcfg_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string input = Path.Combine(dir, "in.dcfg");
            string saved = Path.Combine(dir, "saved.dcfg");
            // The file has a comment line, a trailing comment, a tab separator and a blank line,
            // and still yields exactly three registers: 0x11, 0x12 and 0x34.
            File.WriteAllText(input, "#ADPD test configuration\n0011 30A9   # slot A\n0012\t0050\n\n0034 1A2B\n");
            using (var board = new Board(43))
            {
                Connect(board.Port);
                try
                {
                    DevCfgClass cfg = DevCfgClass.Instance;
                    // Addresses register requests to the ADPD application.
                    uart.m2m2_cmd.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    Assert.True(m_rc.Initialize(InitializeRegisters.ADPD));
                    Assert.True(cfg.IsValidFile(input));
                    Assert.True(cfg.LoadDevCfg(input));
                    Assert.Equal(new ushort[] { 0x11, 0x12, 0x34 }, cfg.m_toggleRegisters);
                    cfg.ApplyDevCfg(m_rc);
                    Assert.Equal(0x30A9, m_rc.I2CRawGetRegisterValue((byte)0x11));
                    Assert.Equal(0x1A2B, m_rc.I2CRawGetRegisterValue((byte)0x34));
                    // The configuration window refreshes from the register list "All" (its sampling frequency from SAMPLING_FREQ).
                    m_rc.UpdateRegisterView("All", true);
                    // 0x0050 is the value the file's 0012 line wrote.
                    Assert.Equal(0x0050, m_rc.m_regBindingList.GetValueInt32("SAMPLING_FREQ"));

                    Assert.True(cfg.SaveDevCfg(m_rc, saved));
                    string[] lines = File.ReadAllLines(saved);
                    Assert.Contains("0011 30A9", lines);
                    // The saved file writes a single space between address and value, even though
                    // the input used a tab for 0x12.
                    Assert.Contains("0012 0050", lines);
                    Assert.True(cfg.IsValidFile(saved));
                    Assert.True(cfg.LoadDevCfg(saved));
                    // Reloading the saved file maps address 0x11 back to the value that was
                    // applied.
                    Assert.Equal(0x30A9, cfg.m_configFile[0x11]);
                }
                finally
                {
                    Disconnect();
                    Directory.Delete(dir, true);
                }
            }
        }
    }
}
