using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using Xunit;
using ZedGraph;
using Label = System.Windows.Forms.Label;
using SpO2View = Analog.Views.SPO2;

namespace VSMTool.Tests
{
    /// <summary>
    /// The SpO2 view as the main window finds, opens and plays it against the board stand-in, and the SpO2 data
    /// path it rests on (the SpO2 streams of the red and IR slots, the SpO2 record).
    /// </summary>
    [Collection("DeviceLink")]
    public class SpO2ViewTests
    {
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        static void Pump(Func<bool> until, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static ToolStripItem ToolbarButton(Form view, string name)
        {
            return view.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == name);
        }

        static double[] Ys(CurveItem curve)
        {
            return Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i].Y).ToArray();
        }

        /// <summary>Connects to the board stand-in that printed line, as File > Connect does.</summary>
        internal static void ConnectToBoard(string line)
        {
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            RegisterClass rc = RegisterClass.ADPDRegInstance;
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
            Assert.True(rc.ConnectBridge("UART Bridge"));
            clicker.Dispose();
            uart.EQ_Thread_start();
        }

        [Fact]
        public void SpO2ViewPlaysTheBoardsRedAndIRShowsItsSpO2AndLogs()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            Assert.True(host.IsViewAvailable("SPO2"));
            SpO2View view = Assert.IsType<SpO2View>(host.GetLoadedView("SPO2"));
            string log = Path.GetTempFileName();
            string logDir = Path.Combine(Path.GetTempPath(), "spo2-logs-" + Guid.NewGuid().ToString("N"));
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 74 " + log + " --adpd-chip-id 0xc0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            string savedLogDir = uart.LogDir;
            Form owner = new Form();
            decimal[] constants = MathOperation.Instance.Num_Constant.Select(n => n.Value).ToArray();
            AD7689 ad7689 = null;
            try
            {
                ConnectToBoard(line);
                // A board without a PS firmware logs on the PC (the main window sets this from the PS version).
                uart.is_no_ps = true;
                uart.LogDir = logDir;
                owner.Show();
                Assert.True(host.OpenView("SPO2", owner, rc, data => { }, 0, 0));
                Application.DoEvents();
                Assert.True(view.Visible);

                // Play: the SpO2 settings go to the SpO2 application, the ADPD4x00 application starts with the
                // streams of its slots A and B; the board's SpO2 application runs on them. (The math graph's rows
                // are set to S1_A and S1_A.)
                ((Button)view.Controls.Find("btn_MathGraph", true).Single()).PerformClick();
                MathOperation.Instance.Cmb_Source[0].SelectedItem = MathOperation.Instance.Cmb_Source[1].SelectedItem = "S1_A";
                ToolbarButton(view, "toolStripPlay").PerformClick();
                Label spo2 = (Label)view.Controls.Find("lbl_spo2", true).Single();
                // The board's red (slot A: AC 400 on DC 40000) and IR (slot B: AC 1150 on DC 60000) give a ratio
                // of ratios R = 0.01 / 0.0192 = 0.52, its SpO2 110 - 25 R = 97.
                Pump(() => spo2.Text == "97.00", 10000);
                Assert.Equal("97.00", spo2.Text);
                string boardLog = File.ReadAllText(log);
                Assert.Contains("SpO2 initial = 98", boardLog);
                Assert.Contains("SpO2 window = 10", boardLog);
                Assert.Contains("SpO2 pd = 256", boardLog);
                Assert.Contains("SpO2 motion = 100000", boardLog);
                Assert.Contains("C110 started", boardLog);
                Assert.Contains("stream C211 subscribers 1", boardLog);
                Assert.Contains("stream C212 subscribers 1", boardLog);
                // The RR interval of the record (60000 / 72 ms) is shown with three decimals.
                Assert.Equal("833.000", ((Label)view.Controls.Find("lbl_ror", true).Single()).Text);

                // The multi-slot graph of slot A's signal: the ADPD4x00 sample (8192 + 2000 + 900 sin) and the
                // red LED's SpO2 signal (40000 + 400 sin) on its filtered curve.
                FlowLayoutPanel graphs = (FlowLayoutPanel)view.Controls.Find("flowLayoutPanel1", true).Single();
                Control graph = graphs.Controls.Cast<Control>().Single();
                GraphPane pane = (GraphPane)graph.GetType().GetProperty("GraphPane").GetValue(graph, null);
                Pump(() => pane.CurveList.Count == 2 && pane.CurveList.All(c => c.Points.Count > 10), 5000);
                Assert.Equal("R_S1", pane.CurveList[0].Label.Text);
                double[] raw = Ys(pane.CurveList[0]).Where(y => y != 0).ToArray();
                double[] red = Ys(pane.CurveList[1]).Where(y => y != 0).ToArray();
                Assert.True(raw.Length > 10 && raw.All(y => y >= 9292 && y <= 11092), string.Join(",", raw));
                Assert.True(red.Length > 10 && red.All(y => y >= 39600 && y <= 40400), string.Join(",", red));
                Assert.True(red.Distinct().Count() > 1);
                // The math graph's Opr1 curve: twice slot A's plotted samples.
                Control mathGraph = MSGraphMath.Instance.Controls.Find("zedGraph_MSMath", true).Single();
                IPointList opr = ((GraphPane)mathGraph.GetType().GetProperty("GraphPane").GetValue(mathGraph, null)).CurveList.Single(c => c.Label.Text == "Opr1").Points, sA = pane.CurveList[0].Points;
                Assert.True(opr.Count > 10);
                for (int k = 1; k <= opr.Count; k++)
                    Assert.Equal(2 * sA[sA.Count - k].Y, opr[opr.Count - k].Y, 6);
                MSGraphMath.Instance.Close();

                // Log on and off while playing: the frames go to a .m2m2 file, converted to JSON when the log stops.
                ToolbarButton(view, "toolStripLog").PerformClick();
                Pump(() => Directory.Exists(logDir) && Directory.GetFiles(logDir, "*.m2m2", SearchOption.AllDirectories).Any(f => new FileInfo(f).Length > 4096), 8000);
                ToolbarButton(view, "toolStripLog").PerformClick();
                Pump(() => Directory.GetFiles(logDir, "*.json", SearchOption.AllDirectories).Any(), 15000);
                string m2m2 = Directory.GetFiles(logDir, "*.m2m2", SearchOption.AllDirectories).Single();
                byte[] logged = File.ReadAllBytes(m2m2);
                Assert.Contains(Enumerable.Range(0, logged.Length - 1), i => logged[i] == 0xC2 && logged[i + 1] == 0x1E);
                // The converter's JSON of the log: its header, then a record per frame; then its CSV, in the background.
                string json = Directory.GetFiles(logDir, "*.json", SearchOption.AllDirectories).Single();
                Assert.True(File.ReadLines(json).Count() > 10);
                // The SpO2 stream frames are read by the converter as the slot frames are (a frame of another layout
                // fails its length check and goes to NotParsed): the red and IR series of slots A and B come through;
                // NotParsed holds only the record's 20-byte 0xC408 frames, which the converter has no length for.
                var records = File.ReadLines(json).Select(Newtonsoft.Json.Linq.JObject.Parse).ToList();
                Func<string, int[]> spo2Values = slot => records.Select(r => r["SPO2AppStream"]).Where(r => r != null && (string)r["Source"] == slot)
                    .SelectMany(r => r["ADPDCL"].Skip(2).Select(d => (int)d["Adpddata_S"])).ToArray();
                Assert.True(spo2Values("1").Length > 10 && spo2Values("1").All(v => v >= 39600 && v <= 40400));
                Assert.True(spo2Values("2").Length > 10 && spo2Values("2").All(v => v >= 58850 && v <= 61150));
                Assert.DoesNotContain(records, r => r["NotParsed"] != null && r["NotParsed"]["RawPacket"].Type == Newtonsoft.Json.Linq.JTokenType.String
                    && !((string)r["NotParsed"]["RawPacket"]).StartsWith("C4-08"));
                ToolStripItem status = view.Controls.OfType<StatusStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripLoggingStatus");
                Pump(() => status.Text == "JSON TO CSV Conversion Completed.", 15000);
                Assert.Equal("JSON TO CSV Conversion Completed.", status.Text);

                // With PS: the log is named from the board's clock (set here to 2 January, 03:04:00) as the log
                // button reads it, the name the board gives the log the FS subscribe starts.
                uart.Send_EncodedCmd(new byte[] { 0xC7, 0x03, 0xC5, 0x00, 0x00, 21, 0, 0, 0x42, 0, 0xE4, 0x07, 1, 2, 3, 4, 0, 0, 0, 0, 0 });
                Pump(() => File.ReadAllText(log).Contains("clock set to 2020-01-02 03:04:00"), 5000);
                uart.is_no_ps = false;
                ToolbarButton(view, "toolStripLog").PerformClick();
                Pump(() => Directory.GetFiles(logDir, "01020BE0.m2m2", SearchOption.AllDirectories).Any(), 8000);
                Assert.Contains("log file 01020BE0.LOG", File.ReadAllText(log));
                Assert.Single(Directory.GetFiles(logDir, "01020BE0.m2m2", SearchOption.AllDirectories));
                ToolbarButton(view, "toolStripLog").PerformClick();

                // Stop: the streams are unsubscribed and the application stopped; the SpO2 reading is cleared.
                ToolbarButton(view, "toolStripStop").PerformClick();
                Pump(() => File.ReadAllText(log).Contains("C110 stopped"), 5000);
                boardLog = File.ReadAllText(log);
                Assert.Contains("stream C211 subscribers 0", boardLog);
                Assert.Contains("C110 stopped", boardLog);
                Assert.Equal("   ---", spo2.Text);

                // The view's S1 box ticks the S1 box of each active slot in the slot selection window
                // (six boxes a slot: D1, S1, L1, D2, S2, L2), slot B's too, and no other box.
                CheckBox checkS1 = (CheckBox)view.Controls.Find("CheckS1", true).Single();
                checkS1.Checked = true;
                Assert.Equal(bitmapeditor.CheckBox_ThreeState.CheckBox_State.Checked, SlotSelection.Instance.Cb_S1_B.CheckboxState);
                Assert.Equal(bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked, SlotSelection.Instance.Cb_L2_A.CheckboxState);
                checkS1.Checked = false;

                // The configuration window closed from its title bar is only hidden: Play and Stop reach the board again.
                ToolbarButton(view, "toolStripConfig").PerformClick();
                Form config = HighLevelADPDCL.Instance;
                Assert.True(config.Visible);
                config.Close();
                Func<string, int> count = s => File.ReadAllText(log).Split(new[] { s }, StringSplitOptions.None).Length - 1;
                ToolbarButton(view, "toolStripPlay").PerformClick();
                Pump(() => count("C110 started") == 2, 5000);
                ToolbarButton(view, "toolStripStop").PerformClick();
                Pump(() => count("C110 stopped") == 2, 5000);
                Assert.Equal(2, count("C110 started"));
                Assert.Equal(2, count("C110 stopped"));
                ToolbarButton(view, "toolStripConfig").PerformClick();
                Assert.True(config.Visible);

                // Another view's log after the SpO2 log on the board with PS (whose Log off leaves the raw log open):
                // the AD7689 view's ECG frames go to its own log, converted to its JSON; the SpO2 log takes none.
                string spo2Log = Directory.GetFiles(logDir, "01020BE0.m2m2", SearchOption.AllDirectories).Single();
                ad7689 = Assert.IsType<AD7689>(host.GetLoadedView("AD7689 View"));
                Assert.True(host.OpenView("AD7689 View", owner, rc, data => { }, 0, 0));
                ((CheckBox)ad7689.Controls.Find("cb_ecg", true).Single()).Checked = true;
                ToolbarButton(ad7689, "toolStripPlay").PerformClick();
                uart.LogDir = Path.Combine(logDir, "ad7689");
                ad7689.Log_UIUpdate(1);
                string ecgLog = uart.save_rawdata_path;
                // An ECG stream frame (0xC401) among a log's frames, each led by its source and length.
                Func<string, bool> hasEcg = f =>
                {
                    byte[] b = File.Exists(f) ? File.ReadAllBytes(f) : new byte[0];
                    for (int i = 0; i + 6 <= b.Length; i += Math.Max(b[i + 4] << 8 | b[i + 5], 1))
                        if (b[i] == 0xC4 && b[i + 1] == 0x01)
                            return true;
                    return false;
                };
                Pump(() => hasEcg(ecgLog) || hasEcg(spo2Log), 8000);
                ad7689.Log_UIUpdate(0);
                ToolbarButton(ad7689, "toolStripStop").PerformClick();
                Assert.True(hasEcg(ecgLog));
                Assert.False(hasEcg(spo2Log));
                Assert.Contains(File.ReadLines(Directory.GetFiles(Path.GetDirectoryName(ecgLog), "*.json", SearchOption.AllDirectories).Single()), r => r.Contains("ECGAppStream"));
            }
            finally
            {
                uart.closerawdata();
                if (ad7689 != null)
                {
                    host.CloseView("AD7689 View");
                    DriverClass.Instance.is_ecg_edaopen = DriverClass.Instance.is_ecg_eda_playclicked = false;
                }
                if (HighLevelADPDCL.Instance.Visible)
                    HighLevelADPDCL.Instance.Hide();
                view.Close();
                Application.DoEvents();
                host.CloseView("SPO2");
                rc.DisconnectBridge();
                ViewHostCleanup.Disconnected();
                uart.is_not_responding = false;
                uart.is_no_ps = false;
                uart.LogDir = savedLogDir;
                uart.is_xmlinitialized = false;
                DriverClass.Instance.chipid = uart.chipid = 0;
                for (int i = 0; i < constants.Length; i++)
                    MathOperation.Instance.Num_Constant[i].Value = constants[i];
                owner.Dispose();
                if (!board.HasExited)
                {
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                ViewFinalizers.KeepViewsToProcessEnd(SpO2View.m_instance, ad7689);
                File.Delete(log);
                if (Directory.Exists(logDir))
                    Directory.Delete(logDir, true);
            }
        }

        [Fact]
        public void AMotionThresholdThatIsNoNumberRefusesPlay()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            Assert.True(host.IsViewAvailable("SPO2"));
            SpO2View view = Assert.IsType<SpO2View>(host.GetLoadedView("SPO2"));
            string log = Path.GetTempFileName();
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 74 " + log + " --adpd-chip-id 0xc0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            Form owner = new Form();
            TextBox motion = (TextBox)view.Controls.Find("tb_MotionTH", true).Single();
            try
            {
                ConnectToBoard(line);
                owner.Show();
                Assert.True(host.OpenView("SPO2", owner, rc, data => { }, 0, 0));
                Application.DoEvents();

                // A motion threshold written with a thousands separator is no number: Play leaves the view stopped,
                // its SpO2 settings open for a correction.
                motion.Text = "100,000";
                ToolStripItem play = ToolbarButton(view, "toolStripPlay");
                play.PerformClick();
                Pump(() => !play.Enabled, 3000);
                Assert.True(play.Enabled);
                Assert.True(motion.Parent.Enabled);
            }
            finally
            {
                motion.Text = "100000";
                if (HighLevelADPDCL.Instance.Visible)
                    HighLevelADPDCL.Instance.Hide();
                ToolbarButton(view, "toolStripStop").PerformClick();
                view.Close();
                Application.DoEvents();
                host.CloseView("SPO2");
                rc.DisconnectBridge();
                ViewHostCleanup.Disconnected();
                uart.is_not_responding = false;
                uart.is_xmlinitialized = false;
                DriverClass.Instance.chipid = uart.chipid = 0;
                owner.Dispose();
                if (!board.HasExited)
                {
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                ViewFinalizers.KeepViewsToProcessEnd(SpO2View.m_instance);
                File.Delete(log);
            }
        }

        [Fact]
        public void ModeCalibrationWithTheLedIntensityBoxTickedRunsTheFloatCalibration()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            SpO2View view = Assert.IsType<SpO2View>(host.GetLoadedView("SPO2"));
            string log = Path.GetTempFileName();
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 74 " + log + " --adpd-chip-id 0xc0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            Form owner = new Form();
            CheckBox ledIntensity = (CheckBox)Calibration.Instance.Controls.Find("cb_LEDIntensityOptimize", true).Single();
            try
            {
                ConnectToBoard(line);
                owner.Show();
                Assert.True(host.OpenView("SPO2", owner, rc, data => { }, 0, 0));
                Application.DoEvents();

                // The calibration window's LED intensity box ticked, then Mode Cal: the ADPD works out its float mode.
                ledIntensity.Checked = true;
                ToolbarButton(view, "toolStripModeCal").PerformClick();
                Assert.Contains(File.ReadAllLines(log), l => l.Contains("RX src=C703 dest=C101 len=10 cmd=4D status=00"));
            }
            finally
            {
                ledIntensity.Checked = false;
                if (HighLevelADPDCL.Instance.Visible)
                    HighLevelADPDCL.Instance.Hide();
                view.Close();
                Application.DoEvents();
                host.CloseView("SPO2");
                rc.DisconnectBridge();
                ViewHostCleanup.Disconnected();
                uart.is_not_responding = false;
                uart.is_xmlinitialized = false;
                DriverClass.Instance.chipid = uart.chipid = 0;
                owner.Dispose();
                if (!board.HasExited)
                {
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                ViewFinalizers.KeepViewsToProcessEnd(SpO2View.m_instance);
                File.Delete(log);
            }
        }

        /// <summary>A SpO2 stream frame (source 0xC21D + slot) in the slot frame's layout the log converter reads (41's
        /// lenInfo: 44 bytes for 6 samples): widths 0x04 (signal 4 bytes), channel 1, timestamp at 15, count at 19, values from 20.</summary>
        static byte[] SpO2Frame(int slot, uint[] values)
        {
            byte[] frame = new byte[20 + 4 * values.Length];
            ushort source = (ushort)(0xC21D + slot);
            frame[0] = (byte)(source >> 8); frame[1] = (byte)source;
            frame[2] = 0xC7; frame[3] = 0x03;
            frame[4] = (byte)(frame.Length >> 8); frame[5] = (byte)frame.Length;
            frame[8] = 0x27;
            frame[12] = 0x04; frame[14] = 1;
            BitConverter.GetBytes(0x1234u).CopyTo(frame, 15);
            frame[19] = (byte)values.Length;
            for (int i = 0; i < values.Length; i++)
                BitConverter.GetBytes(values[i]).CopyTo(frame, 20 + 4 * i);
            return frame;
        }

        /// <summary>One value of the SpO2 record: a 20-byte frame of source 0xC408, the value at 17.</summary>
        static byte[] RecordFrame(ushort value)
        {
            byte[] frame = new byte[20];
            frame[0] = 0xC4; frame[1] = 0x08; frame[2] = 0xC7; frame[3] = 0x03; frame[5] = 20; frame[8] = 0x27;
            BitConverter.GetBytes(value).CopyTo(frame, 17);
            return frame;
        }

        [Fact]
        public void KnownRedAndIRSeriesAndTheSpO2RecordComeThroughWhole()
        {
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            DriverClass driver = DriverClass.Instance;
            uart.EQ_Thread_start();
            // Stream frames are taken while a stream is subscribed.
            M2M2UARTTransferClass.no_of_subscribes = 1;
            try
            {
                uart.SPO2_Slot_A_Ch1 = new ConcurrentQueue<DataPacketClass.SPO2Data>();
                uart.SPO2_Slot_B_Ch1 = new ConcurrentQueue<DataPacketClass.SPO2Data>();
                uart.SPO2_DEBUGQueue = new ConcurrentQueue<double>();
                uart.SPO2_MotionQueue = new ConcurrentQueue<double>();
                // Red and IR series with values needing all four bytes.
                uint[] red = { 40000, 40400, 39600, 0x01020304 };
                uint[] ir = { 60000, 61150, 58850, 0x7F000001 };
                uart.Feed_SerialData(SpO2Frame(1, red), SpO2Frame(1, red).Length);
                uart.Feed_SerialData(SpO2Frame(2, ir), SpO2Frame(2, ir).Length);
                ushort[] record = { 77, 1, 72, 96, 521, 10, 256, 0, 0, 0, 0, 0, 0, 0, 833 };
                // The record's first 14 values: no record is read yet.
                foreach (ushort v in record.Take(14))
                    uart.Feed_SerialData(RecordFrame(v), 20);
                for (int i = 0; i < 100 && (uart.SPO2_DEBUGQueue.Count < 14 || uart.SPO2_Slot_B_Ch1.Count < 16); i++)
                    Thread.Sleep(20);

                // The driver puts each sample together from its four bytes, as the slots' signal size says.
                DataPacketClass packet = new DataPacketClass();
                ConcurrentQueue<DataPacketClass.SPO2Data> a = uart.SPO2_Slot_A_Ch1, b = uart.SPO2_Slot_B_Ch1;
                for (int i = 0; i < red.Length; i++)
                {
                    driver.SPO2_data_Dequeue(ref a, 4, ref packet, 0, 0);
                    driver.SPO2_data_Dequeue(ref b, 4, ref packet, 3, 1);
                    Assert.Equal((int)red[i], (int)packet.SPO2_DATA[0]);
                    Assert.Equal((int)ir[i], (int)packet.SPO2_DATA[3]);
                }
                Assert.True(a.IsEmpty && b.IsEmpty);

                DataPacketClass packetI = new DataPacketClass();
                ConcurrentQueue<DataPacketClass.SPO2Data> empty = new ConcurrentQueue<DataPacketClass.SPO2Data>();
                Func<bool> read = () => driver.ReadDriverDataqueue_SPO2(ref packet, ref packetI, ref empty, ref empty, ref empty, ref empty, ref empty, ref empty,
                    ref empty, ref empty, ref empty, ref empty, ref empty, ref empty, ref empty, ref empty, ref empty, ref empty,
                    ref empty, ref empty, ref empty, ref empty, ref empty, ref empty, ref empty, ref empty);
                read();
                Assert.Equal(0, packet.SPO2_DEBUG_DATA[0]);
                Assert.Equal(14, uart.SPO2_DEBUGQueue.Count);

                // The fifteenth value completes it: timestamp, library state, HR, SpO2, ..., RR interval.
                uart.Feed_SerialData(RecordFrame(record[14]), 20);
                for (int i = 0; i < 100 && uart.SPO2_DEBUGQueue.Count < 15; i++)
                    Thread.Sleep(20);
                Assert.True(read());
                Assert.Equal(record.Select(v => (double)v).ToArray(), packet.SPO2_DEBUG_DATA.Take(15).ToArray());
                Assert.Equal(96, packet.SPO2_DEBUG_DATA[3]);
                Assert.True(uart.SPO2_DEBUGQueue.IsEmpty);
            }
            finally
            {
                M2M2UARTTransferClass.no_of_subscribes = 0;
            }
        }
    }
}
