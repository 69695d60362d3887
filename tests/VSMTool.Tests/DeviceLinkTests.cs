/*
 * Drives the device link against the board script. Each fact starts a board on its own tty number,
 * connects through the bridge's modal dialog, sends requests through the UART singleton and
 * disconnects in finally. The transport and register class are process-wide singletons, so state
 * such as is_not_responding, ApplicationType and the sample queues carries from fact to fact. Each
 * fact therefore sets what it needs, and Disconnect clears the not-responding flag. The Board
 * options decide what the script reports: versions, ids, battery level and chip id.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Analog.ASICBridge;
using Analog.ASICBridge.UartBridge;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The device link as the main window drives it: RegisterClass.ConnectBridge("UART Bridge")
    /// (MEF bridge, connect dialog), the transport's requests and receive thread, against the board
    /// stand-in (stubs/device/start-board.sh) on a pseudo-terminal.
    /// </summary>
    [Collection("DeviceLink")]
    public class DeviceLinkTests
    {
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
        readonly RegisterClass m_rc = RegisterClass.ADPDRegInstance;

        /// <summary>The board stand-in on /dev/ttyUSB&lt;n&gt;, started as its README says; stopped on Dispose.</summary>
        sealed class Board : IDisposable
        {
            readonly Process process;
            public readonly string Port;

            public Board(int n, string options)
            {
                // The options are appended as they are, so an empty string leaves the board at its
                // defaults.
                process = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " " + n + " /dev/null " + options)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                string line = process.StandardOutput.ReadLine();
                Assert.StartsWith("BOARD READY", line);
                Port = line.Substring("BOARD READY ".Length).Trim();
            }

            public void Dispose()
            {
                if (!process.HasExited)
                {
                    Process.Start("kill", process.Id.ToString()).WaitForExit();
                    process.WaitForExit(5000);
                }
            }
        }

        /// <summary>Connects as the window does: the bridge opens the connect dialog, the user picks the port and clicks Connect.</summary>
        bool ConnectThroughDialog(string port)
        {
            Connect.connectedComport = port;
            uart.UDP_Connect = false;
            uart.connectshow = false;
            uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
            // A 200 ms timer runs inside the modal loop that ConnectBridge opens. It presses the
            // accept button on the first visible Connect form and then stops.
            var clicker = new System.Windows.Forms.Timer { Interval = 200 };
            clicker.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.OfType<Connect>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    clicker.Stop();
                    dialog.AcceptButton.PerformClick();
                }
            };
            clicker.Start();
            bool connected = m_rc.ConnectBridge("UART Bridge");
            clicker.Dispose();
            // The receive thread starts only after a successful connect, and the 300 ms pause lets
            // it run before the first request.
            if (connected)
            {
                uart.EQ_Thread_start();
                Thread.Sleep(300);
            }
            return connected;
        }

        void Disconnect()
        {
            m_rc.DisconnectBridge();
            uart.is_not_responding = false;
        }

        [Fact]
        public void ConnectThroughDialog_IdentifiesTheBoard()
        {
            using (var board = new Board(41, "--pm-version 3.6.1 --ps-version 2.4.7 --watch-name=-Optical --hw-id 0x8002 --bom-id 3 --battery 63 --adpd-chip-id 0x0A16"))
            {
                // The MEF handler must already list the UART bridge before connecting.
                Assert.Contains("UART Bridge", BridgeMEFHandler.Instance.BridgeNames);
                Assert.True(ConnectThroughDialog(board.Port), "connect on " + board.Port);
                try
                {
                    Assert.True(uart.comport.IsOpen);
                    Assert.Equal(board.Port, Connect.connectedComport);
                    uart.Set_DateTime();

                    long major = 0, minor = 0, patch = 0;
                    string name = "", watch = "";
                    // Setting m_PM_PS_REQ to 0x00 targets the PM firmware and 0x80 the PS
                    // firmware, so the same call reads both versions.
                    uart.m_PM_PS_REQ = 0x00;
                    Assert.True(uart.FirmwareStatus(ref major, ref minor, ref patch, ref name, ref watch), uart.Response);
                    // watch receives the --watch-name suffix, so 3.6.1 and -Optical combine to
                    // "3.6.1-Optical".
                    Assert.Equal("3.6.1-Optical", major + "." + minor + "." + patch + watch);
                    uart.m_PM_PS_REQ = 0x80;
                    Assert.True(uart.FirmwareStatus(ref major, ref minor, ref patch, ref name, ref watch), uart.Response);
                    Assert.Equal("2.4.7", major + "." + minor + "." + patch);

                    int hw = 0, bom = 0, batch = 0;
                    string mac = "";
                    Assert.True(uart.PS_BoardInfo(ref hw, ref bom, ref batch, ref mac), uart.Response);
                    Assert.Equal(0x8002, hw);
                    Assert.Equal(3, bom);
                    Assert.Equal("0005C23C4D5E", mac);

                    // Subscribing brings the battery report, after which getBattery returns the
                    // --battery value, 63.
                    uart.Bat_Info_Subscribe();
                    Assert.Equal(63, uart.getBattery());

                    var driver = DriverClass.Instance;
                    // Reads the chip id over the link; it must match --adpd-chip-id.
                    driver.checkASICRevision();
                    Assert.Equal(0x0A16, driver.chipid);
                    Assert.True(uart.PM_Ping());
                }
                finally
                {
                    Disconnect();
                }
                // After Disconnect, the serial port must be closed.
                Assert.False(uart.comport.IsOpen);
            }
        }

        /// <summary>
        /// Log > Start Debug Record: the commands sent and the replies received go to the file its save dialog chose
        /// (the menu sets save_data_path and is_save_enabled).
        /// </summary>
        [Fact]
        public void DebugRecord_WritesTheCommandsToTheChosenFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "debugrecord_" + Guid.NewGuid().ToString("N") + ".txt");
            using (var board = new Board(48, ""))
            {
                Assert.True(ConnectThroughDialog(board.Port));
                try
                {
                    // Recording is on only around the ping and is switched off before
                    // disconnecting, so later traffic is kept out of the file.
                    uart.save_data_path = file;
                    uart.is_save_enabled = true;
                    Assert.True(uart.PM_Ping());
                }
                finally
                {
                    uart.is_save_enabled = false;
                    Disconnect();
                }
            }
            string record = File.ReadAllText(file);
            File.Delete(file);
            Assert.Contains("TX::", record);
            // The ping, the only request sent while recording was on, must appear among the
            // recorded bytes.
            Assert.Contains("C7-03-C5-00-00-0A-00-00-1A-00", record);
        }

        [Fact]
        public void RegisterWrite_ReadsBack()
        {
            using (var board = new Board(42, ""))
            {
                Assert.True(ConnectThroughDialog(board.Port));
                try
                {
                    uart.m2m2_cmd.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    // Register 0x34 is written and then read back. 0x08 is never written, so its
                    // value, 0x0916, comes from the board.
                    m_rc.I2CRawSetRegisterValue((byte)0x34, (ushort)0x1A2B);
                    Assert.Equal(0x1A2B, m_rc.I2CRawGetRegisterValue((byte)0x34));
                    Assert.Equal(0x0916, m_rc.I2CRawGetRegisterValue((byte)0x08));
                }
                finally
                {
                    Disconnect();
                }
            }
        }

        [Fact]
        public void StreamStart_SamplesArrive_StopEndsThem()
        {
            using (var board = new Board(43, ""))
            {
                Assert.True(ConnectThroughDialog(board.Port));
                try
                {
                    uart.m2m2_cmd.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    // Empties the slot A queue of samples left by earlier facts, so only this
                    // run's samples count.
                    while (uart.ADPD_QueueSlotA.TryDequeue(out _)) { }
                    uart.Sensor_Start();
                    uart.Stream_Sub();
                    Assert.False(uart.is_not_responding);
                    // Waits up to 50 × 50 ms = 2.5 s for at least 14 samples.
                    for (int i = 0; i < 50 && uart.ADPD_QueueSlotA.Count < 14; i++)
                    {
                        Thread.Sleep(50);
                    }
                    uart.Stream_UnSub();
                    uart.Sensor_Stop();
                    // Unsubscribing brings the subscription count back to 0.
                    Assert.Equal(0, M2M2UARTTransferClass.no_of_subscribes);

                    // The board's ADPD pulse (SUM 32 bit) for its sample k: 80000 + 6000 sin(2 pi 1.2 k / 50) + (k % 7) * 3,
                    // 50 Hz (640 ticks apart). Frames sent before the subscription counted are dropped, so the first
                    // sample received is some k0: the received run must match the board's run from there.
                    var samples = uart.ADPD_QueueSlotA.ToArray();
                    Assert.True(samples.Length >= 14);
                    Func<int, double> pulse = k => 80000 + (int)(6000 * Math.Sin(2 * Math.PI * 1.2 * k / 50)) + (k % 7) * 3;
                    // Searches start offsets 0 to 999 for one where 14 consecutive board values
                    // equal the received samples. First throws if no offset matches, which fails
                    // the test.
                    int k0 = Enumerable.Range(0, 1000).First(k => Enumerable.Range(0, 14).All(i => pulse(k + i) == samples[i].ADPD_DATA_A));
                    Assert.Equal(0, k0 % 7);
                    Assert.Equal(640, samples[1].slotATimestamp - samples[0].slotATimestamp);

                    // Two counts taken 300 ms apart must be equal, so no samples arrive after the
                    // stop.
                    Thread.Sleep(300);
                    int count = uart.ADPD_QueueSlotA.Count;
                    Thread.Sleep(300);
                    Assert.Equal(count, uart.ADPD_QueueSlotA.Count);
                }
                finally
                {
                    Disconnect();
                }
            }
        }

        [Fact]
        public void BoardThatStopsAnswering_IsNotResponding()
        {
            // The board is not wrapped in using, because the fact disposes it itself partway
            // through so the link goes silent.
            var board = new Board(44, "");
            Assert.True(ConnectThroughDialog(board.Port));
            try
            {
                board.Dispose();
                Thread.Sleep(300);
                // The alive check must fail and leave is_not_responding set.
                Assert.False(uart.UART_IsAlive_Thread());
                Assert.True(uart.is_not_responding);
                long major = 0, minor = 0, patch = 0;
                string name = "", watch = "";
                // With no answer, the request fails and leaves the ref outputs at 0, so the
                // version reads "0.0.0".
                Assert.False(uart.FirmwareStatus(ref major, ref minor, ref patch, ref name, ref watch));
                Assert.Equal("0.0.0", major + "." + minor + "." + patch);
            }
            finally
            {
                // Disconnect also clears is_not_responding, so later facts start with the flag
                // clear.
                Disconnect();
            }
        }
    }
}
