using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using Xunit;
using ZedGraph;

namespace VSMTool.Tests
{
    /// <summary>The PPG views as the main window finds, opens and plays them against the board stand-in.</summary>
    [Collection("DeviceLink")]
    public class PPGViewTests
    {
        /// <summary>
        /// The folder above the test binaries; start-board.sh is resolved from here, so the tests
        /// depend on the binaries sitting one level under the repository root.
        /// </summary>
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        /// <summary>
        /// Runs the message loop on the calling thread in 20 ms steps until the condition holds or
        /// ms elapse. It returns silently on timeout, so callers assert afterwards and report the
        /// real shortfall. A condition that is already true returns without pumping at all.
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

        /// <summary>
        /// Looks only at ToolStrips that are direct children of the view; First throws
        /// InvalidOperationException when no item carries the name.
        /// </summary>
        static ToolStripItem ToolbarButton(Form view, string name)
        {
            return view.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == name);
        }

        /// <summary>
        /// Find searches every nested control and Single throws unless exactly one control has the
        /// name. GraphPane is read through reflection, so any control exposing that property works.
        /// The method returns null while the pane has too few curves, for example before Play has
        /// added them; Count turns that into 0 so Pump keeps waiting instead of throwing.
        /// </summary>
        static IPointList Curve(Form view, string graph, int curve)
        {
            Control control = view.Controls.Find(graph, true).Single();
            GraphPane pane = (GraphPane)control.GetType().GetProperty("GraphPane").GetValue(control, null);
            return pane.CurveList.Count > curve ? pane.CurveList[curve].Points : null;
        }

        /// <summary>
        /// A missing curve counts as empty.
        /// </summary>
        static int Count(IPointList points)
        {
            return points == null ? 0 : points.Count;
        }

        /// <summary>Connects the link to a board stand-in on ttyUSB23 as File > Connect does; returns the board process.</summary>
        static Process ConnectBoard(string log, RegisterClass rc)
        {
            // The script gets the port number and the log path as arguments. Standard output is
            // redirected so the readiness line can be read.
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 23 " + log)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // ReadLine blocks until the script prints its first line; everything after "BOARD
            // READY " is taken as the port name.
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            Analog.ASICBridge.UartBridge.Connect.connectedComport = line.Substring("BOARD READY ".Length).Trim();
            // Before ConnectBridge runs, the transfer class is set to the serial (COM) connection
            // and the port chosen above, with UDP off.
            uart.UDP_Connect = false;
            uart.connectshow = false;
            uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
            // This timer ticks on this thread's message loop, so it fires while ConnectBridge is
            // waiting on the connect dialog. It stops itself before clicking, so only one dialog
            // is ever accepted.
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
            Assert.True(rc.ConnectBridge("UART Bridge"));
            clicker.Dispose();
            // Started only after the bridge has connected.
            uart.EQ_Thread_start();
            return board;
        }

        /// <summary>
        /// Sends kill to the process id and waits up to 5 s. An exited process is skipped, so the
        /// finally block can call this again after a test has already stopped the board.
        /// </summary>
        static void StopBoard(Process board)
        {
            if (!board.HasExited)
            {
                Process.Start("kill", board.Id.ToString()).WaitForExit();
                board.WaitForExit(5000);
            }
        }

        [Fact]
        public void PpgEcgViewPlaysTheBoardStreamsShowsTheHeartRatesAndStops()
        {
            // The test needs the same instance the host opens, so it takes the loaded view before
            // OpenView and asserts its type.
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            Assert.True(host.IsViewAvailable("PPG ECG View"));
            Analog.Views.PPG_ECG view = Assert.IsType<Analog.Views.PPG_ECG>(host.GetLoadedView("PPG ECG View"));
            string log = Path.GetTempFileName();
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            Process board = ConnectBoard(log, rc);
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            Form owner = new Form();
            try
            {
                owner.Show();
                // The data callback does nothing; the view is placed at 0, 0 under the shown
                // owner.
                Assert.True(host.OpenView("PPG ECG View", owner, rc, data => { }, 0, 0));
                Application.DoEvents();
                Assert.True(view.Visible);
                Assert.True(DriverClass.Instance.is_ppg_ecgopen);

                ToolbarButton(view, "toolStripPlay").PerformClick();
                // The board streams the PPG application's heart rate once a second (16 values a frame, taken by the
                // driver 16 at a time) and, while the PPG application runs, its ADPD (slot A sum, the pulse) and ADXL
                // samples; the driver hands a reading on when a sample came.
                Pump(() => Count(Curve(view, "zedGraph_PPG_HR", 0)) >= 2 && Count(Curve(view, "zedGraph_ADPD", 0)) > 10, 12000);
                string boardLog = File.ReadAllText(log);
                IPointList ppg = Curve(view, "zedGraph_ADPD", 0);
                Assert.True(Count(ppg) > 10, boardLog);
                // The board's pulse: 80000 +- 6000 counts, not a constant.
                Assert.All(Enumerable.Range(0, ppg.Count), i => Assert.InRange(ppg[i].Y, 73000.0, 87000.0));
                // More than one distinct value rules out a constant or stuck stream.
                Assert.True(Enumerable.Range(0, ppg.Count).Select(i => ppg[i].Y).Distinct().Count() > 1);
                IPointList hr = Curve(view, "zedGraph_PPG_HR", 0);
                Assert.True(Count(hr) >= 2, boardLog);
                // The board's heart rate: 70 +- 5 bpm, sent in Q4.
                Assert.All(Enumerable.Range(0, hr.Count), i => Assert.InRange(hr[i].Y, 65.0, 75.0));
                Assert.Contains("stream C400 subscribers 1", boardLog);
                // The record runs the ECG application too: its samples of the chosen (sport) type, the board's ECG
                // around 32768 with R waves about 9000 higher, its heart rate 72 and its lead status (on: the
                // electrode hint goes).
                Assert.Contains("stream C401 subscribers 1", boardLog);
                // The ECG samples are curve 1 of zedGraph_ECG, and they get another 5 s.
                Pump(() => Count(Curve(view, "zedGraph_ECG", 1)) > 100, 5000);
                IPointList ecg = Curve(view, "zedGraph_ECG", 1);
                Assert.True(Count(ecg) > 100, boardLog);
                // The peak should be about 32768 + 9000 = 41768, which lies inside 38000–44000.
                Assert.InRange(Enumerable.Range(0, ecg.Count).Max(i => ecg[i].Y), 38000.0, 44000.0);
                // The ECG heart rate must plot exactly 72, with no scaling.
                Assert.Equal(72, Curve(view, "zedGraph_ECG_HR", 1)[0].Y);
                Assert.False(view.Controls.Find("lbl_electrode_info", true).Single().Visible);

                // Stop must take both streams back to 0 subscribers. The ECG stream is awaited,
                // then both lines are checked.
                ToolbarButton(view, "toolStripStop").PerformClick();
                Pump(() => File.ReadAllText(log).Contains("stream C401 subscribers 0"), 5000);
                Assert.Contains("stream C400 subscribers 0", File.ReadAllText(log));
                Assert.Contains("stream C401 subscribers 0", File.ReadAllText(log));
            }
            finally
            {
                // Closing and pumping first lets the view's close handlers run before the host,
                // the bridge and the board are torn down.
                view.Close();
                Application.DoEvents();
                host.CloseView("PPG ECG View");
                rc.DisconnectBridge();
                // The flag lives on the singleton and outlives this test, so it is reset for the
                // next DeviceLink test.
                uart.is_not_responding = false;
                owner.Dispose();
                StopBoard(board);
                ViewFinalizers.KeepViewsToProcessEnd(Analog.Views.PPG_ECG.Instance);
                File.Delete(log);
            }
        }

        /// <summary>
        /// The PPG view hands the remote control its handlers when it opens and keeps them when it closes (the next
        /// view replaces them): the test takes them back, leaving the remote control without a view.
        /// </summary>
        static void ReleaseRemoteControl()
        {
            // Clears twelve handler delegates on the UDPTransferClass singleton. A handler added
            // to that set would need clearing here as well.
            UDPTransferClass udp = UDPTransferClass.Instance;
            udp.PlayDelValue = null;
            udp.StopDelValue = null;
            udp.UDPWriteDelValue = null;
            udp.LoadConfigDelValue = null;
            udp.LoggingDelValue = null;
            udp.SlotSelectDelValue = null;
            udp.tabViewSelectDelValue = null;
            udp.ListCloudConfigDelValue = null;
            udp.LojalnoVikConfigDelValue = null;
            udp.ChannelSelectDelValue = null;
            udp.resetDelValue = null;
            udp.StreamDelValue = null;
            udp.CurrentViewName = "No View";
        }

        [Fact]
        public void PpgViewPlaysTheBoardStreamsShowsTheHeartRateAndStops()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            Assert.True(host.IsViewAvailable("PPG View"));
            Analog.Views.PPG view = Assert.IsType<Analog.Views.PPG>(host.GetLoadedView("PPG View"));
            string log = Path.GetTempFileName();
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            Process board = ConnectBoard(log, rc);
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            Form owner = new Form();
            try
            {
                owner.Show();
                Assert.True(host.OpenView("PPG View", owner, rc, data => { }, 0, 0));
                Application.DoEvents();
                Assert.True(view.Visible);
                Assert.True(DriverClass.Instance.is_ppgopen);

                ToolbarButton(view, "toolStripPlay").PerformClick();
                // Same flow as the PPG ECG test, but this view's graphs are zedGraphHR and
                // zedGraphADPD.
                Pump(() => Count(Curve(view, "zedGraphHR", 0)) >= 2 && Count(Curve(view, "zedGraphADPD", 0)) > 10, 12000);
                string boardLog = File.ReadAllText(log);
                IPointList ppg = Curve(view, "zedGraphADPD", 0);
                Assert.True(Count(ppg) > 10, boardLog);
                Assert.All(Enumerable.Range(0, ppg.Count), i => Assert.InRange(ppg[i].Y, 73000.0, 87000.0));
                Assert.True(Enumerable.Range(0, ppg.Count).Select(i => ppg[i].Y).Distinct().Count() > 1);
                IPointList hr = Curve(view, "zedGraphHR", 0);
                Assert.True(Count(hr) >= 2, boardLog);
                Assert.All(Enumerable.Range(0, hr.Count), i => Assert.InRange(hr[i].Y, 65.0, 75.0));
                // The last heart rate is shown in bpm.
                System.Windows.Forms.Label lblHr = (System.Windows.Forms.Label)view.Controls.Find("lblHr", true).Single();
                // The label is parsed with the current culture, so text written with another
                // decimal separator would fail the parse.
                Assert.InRange(double.Parse(lblHr.Text, System.Globalization.CultureInfo.CurrentCulture), 65.0, 75.0);
                Assert.Contains("C300 started", boardLog);
                Assert.Contains("stream C400 subscribers 1", boardLog);

                // Configuration: the ADPD high-level window of the board's ADPD opens.
                ToolbarButton(view, "toolStripConfig").PerformClick();
                // HighLevel is a singleton window. It is closed and the loop pumped before Stop so
                // that its close handlers have run.
                Pump(() => HighLevel.Instance.Visible, 5000);
                Assert.True(HighLevel.Instance.Visible);
                Assert.True(HighLevel.Instance.IsWindowOpen);
                HighLevel.Instance.Close();
                Application.DoEvents();

                ToolbarButton(view, "toolStripStop").PerformClick();
                // Waits up to 5 s for the PPG stream's unsubscribe to reach the log.
                Pump(() => File.ReadAllText(log).Contains("stream C400 subscribers 0"), 5000);
                Assert.Contains("stream C400 subscribers 0", File.ReadAllText(log));

                // The slot-mode sync sets the configuration window's slot boxes from register 0x11 (0x0009: slot A
                // sum 32 bit, slot B off); once the board stops answering, a sync that reads nothing leaves them.
                rc.I2CRawSetRegisterValue((byte)0x11, (ushort)0x0009);
                view.slotmode_change();
                Assert.Equal(3, HighLevel.Instance.cmb_slotAselect.SelectedIndex);
                // The board is killed here so the second sync reads nothing. StopBoard in the
                // finally block then finds it exited and does nothing.
                StopBoard(board);
                view.slotmode_change();
                Assert.Equal(3, HighLevel.Instance.cmb_slotAselect.SelectedIndex);
            }
            finally
            {
                view.Close();
                Application.DoEvents();
                host.CloseView("PPG View");
                // Done after CloseView, because the closed view leaves its handlers set.
                ReleaseRemoteControl();
                rc.DisconnectBridge();
                ViewHostCleanup.Disconnected();
                uart.is_not_responding = false;
                owner.Dispose();
                StopBoard(board);
                ViewFinalizers.KeepViewsToProcessEnd(Analog.Views.PPG.Instance);
                File.Delete(log);
            }
        }
    }
}
