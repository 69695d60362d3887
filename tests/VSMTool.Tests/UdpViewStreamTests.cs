/*
 * Runs a full remote-control round trip against a board stub. A bash script starts the stub and
 * prints the serial port to use. The test connects the UART bridge by clicking the Connect dialog
 * from a timer, then opens the ADPD view with slot A in 32-bit sum mode. It points the UDP
 * transfer at two loopback sockets it owns and, acting as the remote, sends "stream 1", "play",
 * "stop" and "stream 0". Every wait keeps the Windows Forms message queue moving, or nothing the
 * view does would run. The finally block undoes the shared singleton state and kills the stub, so
 * later tests in the "DeviceLink" collection start clean.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using Xunit;

namespace VSMTool.Tests
{
    // Analog.Wpf's namespace ADPD (the WPF ADPD view) would hide the Windows Forms view's class of that name.
    using ADPD = Analog.Views.ADPD;

    /// <summary>
    /// UDP remote control of an open view (UDP Options enabled): the remote turns the ADPD view's UDP transfer on and
    /// plays it, and the board's samples arrive on the raw-data port.
    /// </summary>
    [Collection("DeviceLink")]
    public class UdpViewStreamTests
    {
        /// <summary>
        /// One directory above the test binaries' base directory. The stub script under
        /// stubs/device is found from here.
        /// </summary>
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        /// <summary>
        /// Polls `until` every 20 ms while processing window messages, for at most `ms`
        /// milliseconds. A timeout returns silently, so the caller's next Receive or assert is what
        /// fails.
        /// </summary>
        static void Pump(Func<bool> until, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Sends a command and waits for its response; the view carries it out on this (its window's) thread.</summary>
        static string Command(UdpClient remote, int port, string line)
        {
            byte[] data = Encoding.ASCII.GetBytes(line);
            // The command goes to the view's command port on loopback.
            remote.Send(data, data.Length, new IPEndPoint(IPAddress.Loopback, port));
            // The reply comes back to this same socket because PortResponse is set to its port. If
            // no reply arrives within 5 s, the blocking Receive below waits on.
            Pump(() => remote.Available > 0, 5000);
            IPEndPoint from = null;
            return Encoding.ASCII.GetString(remote.Receive(ref from));
        }

        [Fact]
        public void TheRemoteTurnsOnTheAdpdViewsUdpTransferAndPlays_TheSamplesReachTheRawDataPort()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            // The host already has the view loaded under "ADPD Device"; IsType both checks its
            // type and casts it.
            ADPD adpd = Assert.IsType<ADPD>(host.GetLoadedView("ADPD Device"));
            string log = Path.GetTempFileName();
            // The script gets the argument 72 and the log path. Its first output line announces
            // the board.
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 72 " + log)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the script writes its first line.
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            // The slot queues are kept here so the finally block can put them back.
            var queueA = uart.ADPD_QueueSlotA;
            var queueB = uart.ADPD_QueueSlotB;
            UDPTransferClass udp = UDPTransferClass.Instance;
            // Both sockets bind to port 0, so the system picks free loopback ports. They act as
            // the response receiver and the raw-data receiver.
            UdpClient remote = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            UdpClient raw = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            Form owner = new Form();
            try
            {
                // The port name is whatever follows the "BOARD READY " prefix, trimmed.
                Analog.ASICBridge.UartBridge.Connect.connectedComport = line.Substring("BOARD READY ".Length).Trim();
                uart.UDP_Connect = false;
                uart.connectshow = false;
                uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
                // The timer runs on this thread, so it only ticks while messages are processed
                // during ConnectBridge. It looks for a visible Connect dialog and presses its
                // accept button.
                var clicker = new System.Windows.Forms.Timer { Interval = 200 };
                clicker.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.OfType<Analog.ASICBridge.UartBridge.Connect>().FirstOrDefault(f => f.Visible);
                    if (dialog != null)
                    {
                        // Stopping before the click keeps a later tick from clicking a second
                        // time.
                        clicker.Stop();
                        dialog.AcceptButton.PerformClick();
                    }
                };
                clicker.Start();
                Assert.True(rc.ConnectBridge("UART Bridge"));
                clicker.Dispose();
                uart.EQ_Thread_start();
                uart.m2m2_cmd.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                rc.I2CRawSetRegisterValue((byte)0x12, (ushort)0x0028);

                // The data callback does nothing, and the view is placed at 0, 0.
                Assert.True(host.OpenView("ADPD Device", owner, rc, data => { }, 0, 0));
                // Lets the view finish showing before its controls are looked up by name.
                Application.DoEvents();
                ((ComboBox)adpd.Controls.Find("cmb_SlotModeA", true).Single()).SelectedItem = "ADPDDrv_SUM_32";
                ((ComboBox)adpd.Controls.Find("cmb_SlotModeB", true).Single()).SelectedItem = "ADPDDrv_SLOT_OFF";
                ((Button)adpd.Controls.Find("btn_setslotmode", true).Single()).PerformClick();

                // UDP Options: the link on the window's ports and address.
                udp.remoteIP = IPAddress.Loopback;
                // Responses go to `remote` and samples go to `raw`.
                udp.PortResponse = ((IPEndPoint)remote.Client.LocalEndPoint).Port;
                udp.PortRawData = ((IPEndPoint)raw.Client.LocalEndPoint).Port;
                // A throwaway socket finds a free port. Leaving the using block releases it, so
                // Start can bind it as the command port.
                using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                    udp.PortCommand = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
                // Start runs only after all three ports and the address are set.
                Assert.True(udp.Start());

                // Replies must match exactly: "stream 1" switches the view's UDP transfer on.
                Assert.Equal("stream OK", Command(remote, udp.PortCommand, "stream 1"));
                Assert.Equal("play OK", Command(remote, udp.PortCommand, "play"));
                // Up to 8 s for the first sample datagram.
                Pump(() => raw.Available > 0, 8000);
                IPEndPoint from = null;
                byte[] datagram = raw.Receive(ref from);
                // View header, regular format, timestamp, one sample: slot A's sum, 32 bit, the board's pulse.
                Assert.Equal((byte)UDPTransferClass.ViewHeader.VIEW_HEADER, datagram[0]);
                Assert.Equal((byte)UDPTransferClass.DataFormat.REGULAR, datagram[1]);
                // The sample count is a 4-byte integer at offset 10.
                Assert.Equal(1, BitConverter.ToInt32(datagram, 10));
                // The length is 1 + 1 + 8 + 4 + 4 = 18: two header bytes, eight bytes before the
                // count, the count, and one 4-byte sample at offset 14.
                Assert.Equal(18, datagram.Length);
                // Only checks that the pulse produced a nonzero value.
                Assert.True(BitConverter.ToUInt32(datagram, 14) > 0);

                Assert.Equal("stop OK", Command(remote, udp.PortCommand, "stop"));
                // The stub writes "C101 stopped" to its log. Reading the file on each poll waits
                // until it appears.
                Pump(() => File.ReadAllText(log).Contains("C101 stopped"), 5000);
                Assert.Contains("C101 stopped", File.ReadAllText(log));
                // "stream 0" switches the transfer off again before teardown.
                Assert.Equal("stream OK", Command(remote, udp.PortCommand, "stream 0"));
            }
            finally
            {
                // UDP shuts down first, then the sockets, then the view. The DoEvents lets the
                // view's close finish before the host unloads it and the bridge disconnects.
                udp.Shutdown();
                remote.Close();
                raw.Close();
                adpd.Close();
                Application.DoEvents();
                host.CloseView("ADPD Device");
                rc.DisconnectBridge();
                // These flags, and the queues below, live on the shared UART instance. They are
                // reset so later tests do not see them.
                uart.is_not_responding = false;
                uart.is_UDPstreamEnable = false;
                uart.ADPD_QueueSlotA = queueA;
                uart.ADPD_QueueSlotB = queueB;
                owner.Dispose();
                if (!board.HasExited)
                {
                    // The external kill sends the default terminate signal to the stub's process
                    // id. The test then waits up to 5 s for it to exit.
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                ViewFinalizers.KeepViewsToProcessEnd(ADPD.Instance);
                // The log is deleted last, after the stub that writes it has ended.
                File.Delete(log);
            }
        }
    }
}
