using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using Xunit;
using ZedGraph;

namespace VSMTool.Tests
{
    // Analog.Wpf's namespace ADPD (the WPF ADPD view) would hide the Windows Forms view's class of that name.
    using ADPD = Analog.Views.ADPD;

    /// <summary>The ADPDCL (ADPD4x00) view as the main window finds, opens and plays it against the board stand-in.</summary>
    [Collection("DeviceLink")]
    public class ADPDCLViewTests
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

        [Fact]
        public void SampleSizesOfTheDriverCountAllTwelveSlots()
        {
            // All twelve slots on, each every sample, one channel of a 4-byte signal: 48 bytes a sample, 96 in two.
            Analog.DriverClasses.DriverClass driver = Analog.DriverClasses.DriverClass.Instance;
            M2M2UARTTransferClass.CoolidgeSettings settings = M2M2UARTTransferClass.Instance.cl_settings;
            int[][] sizes = { settings.dark_size, settings.signal_size, settings.lit_size };
            int[][] saved = sizes.Select(a => (int[])a.Clone()).ToArray();
            var slots = new Analog.DriverClasses.DriverClass.adpd400xDrv_slot_t();
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            uint active = uart.activeSlots;
            try
            {
                for (int i = 0; i < 12; i++)
                {
                    slots.decimation[i] = 1;
                    slots.channelNum[i] = 1;
                    settings.dark_size[i] = 0;
                    settings.signal_size[i] = 4;
                    settings.lit_size[i] = 0;
                }
                Assert.Equal(48u, driver.get_max_sample_size(1, ref slots, 12));
                uint seq = 1;
                Assert.Equal(96u, driver.get_samples_size(2, ref slots, ref seq, 1, 12));

                // No slot active (activeSlots 0, as UpdatePatternProperties counts it): the reader's pattern
                // searches find no slot due and end instead of spinning on.
                uart.activeSlots = 0;
                var search = System.Threading.Tasks.Task.Run(() =>
                    driver.get_current_datapattern(ref driver.seqNo, ref driver.slot, uart.nLcmValue, uart.activeSlots, ref driver.p_adpd_cl_datapattern) ||
                    driver.get_current_datapatternSPO2(ref driver.seqNoSPO2, ref driver.slotSPO2, uart.nLcmValue, uart.activeSlots, ref driver.p_adpd_cl_datapatternSPO2) ||
                    driver.get_samples_size(1, ref slots, ref seq, 1, 0) != 0);
                Assert.True(search.Wait(5000));
                Assert.False(search.Result);
            }
            finally
            {
                uart.activeSlots = active;
                for (int k = 0; k < sizes.Length; k++)
                    Array.Copy(saved[k], sizes[k], 12);
            }
        }

        [Fact]
        public void ADPDCLViewOpensWithTheBoardSlotsAndPlays()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            Assert.True(host.IsViewAvailable("ADPDCL Device"));
            ADPDCL view = Assert.IsType<ADPDCL>(host.GetLoadedView("ADPDCL Device"));
            string log = Path.GetTempFileName();
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 72 " + log + " --adpd-chip-id 0xc0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            Form owner = new Form();
            string logDir = Path.Combine(Path.GetTempPath(), "adpdcllog_" + Guid.NewGuid().ToString("N"));
            string oldLogDir = uart.LogDir;
            // The view resets the shared math window's constants; they are put back afterwards.
            decimal[] constants = MathOperation.Instance.Num_Constant.Select(n => n.Value).ToArray();
            try
            {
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
                owner.Show();
                Assert.True(host.OpenView("ADPDCL Device", owner, rc, data => { }, 0, 0));
                Application.DoEvents();
                Assert.True(view.Visible);

                // The slots the board reports (GET_SLOT per slot: A and B enabled) fill the plot selectors.
                ComboBox slotA = (ComboBox)view.Controls.Find("cmb_getSlot_A", true).Single();
                Assert.Equal(new object[] { "PLOT_OFF", "SLOT_A", "SLOT_B" }, slotA.Items.Cast<object>().ToArray());
                string boardLog = File.ReadAllText(log);
                Assert.Contains("RX src=C703 dest=C110 len=15 cmd=48", boardLog);

                // The configuration button opens the high-level window, which shows the slot state
                // it read from the ADPD4x00 registers: slots A and B on (OPMODE), one pulse each
                // (COUNTS), 50 Hz each (32 kHz over TS_FREQ 640, no decimation).
                ToolbarButton(view, "toolStripConfig").PerformClick();
                Application.DoEvents();
                HighLevelADPDCL hl = HighLevelADPDCL.Instance;
                Assert.True(hl.Visible);
                Assert.Equal("01", hl.check_slotEnable(1));
                Assert.Equal("01", hl.check_slotEnable(2));
                Assert.Equal("00", hl.check_slotEnable(3));
                Assert.Equal(1, hl.numOfPulse[0]);
                DataGridView slots = (DataGridView)hl.Controls.Find("dgSlots", true).Single();
                Assert.Equal(new[] { "SLOT_A 1 50.00", "SLOT_B 1 50.00" },
                    slots.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray());
                Assert.Equal("50.00", HighLevelADPDCL.calcODR_A);

                // Play slot A: the ADPD4x00 application is started and slot A's stream subscribed,
                // and the board's slot A signal reaches the time graph.
                slotA.SelectedItem = "SLOT_A";
                ToolbarButton(view, "toolStripPlay").PerformClick();
                Control graph = view.Controls.Find("zedGraph_ADPD", true).Single();
                GraphPane pane = (GraphPane)graph.GetType().GetProperty("GraphPane").GetValue(graph, null);
                // The curves of plot 1: dark 1, signal 1, lit 1 (channel 1), then channel 2's.
                Pump(() => pane.CurveList.Count > 1 && pane.CurveList[1].Points.Count > 10, 8000);
                CurveItem curve = pane.CurveList[1];
                Assert.True(curve.Points.Count > 10);
                boardLog = File.ReadAllText(log);
                Assert.Contains("C110 started", boardLog);
                Assert.Contains("stream C211 subscribers 1", boardLog);
                // Slot A's samples: 8192 + 2000 + 900 sin(2 pi 1.2 t), so between 9292 and 11092, not constant.
                double[] ys = Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i].Y).ToArray();
                Assert.True(ys.All(y => y >= 9292 && y <= 11092), string.Join(",", ys));
                Assert.True(ys.Distinct().Count() > 1);

                // The view's data rate is read from the ADPD4x00 (50 Hz), and the biquad band pass of the shipped filter
                // list, run at it, takes slot A's level off and keeps its 1.2 Hz swing.
                Assert.Equal(50u, uart.sampling_frequency_rate);
                ComboBox filter = (ComboBox)view.Controls.Find("cmb_Filter", true).Single();
                filter.SelectedItem = "Biquad_BPF_0.5_4Hz";
                Pump(() => false, 4000);
                IPointList points = pane.CurveList[1].Points;
                ys = Enumerable.Range(points.Count - 50, 50).Select(i => points[i].Y).ToArray();
                Assert.True(ys.All(y => y > -1200 && y < 1200) && ys.Max() - ys.Min() > 300, string.Join(",", ys));
                filter.SelectedItem = "NONE";

                // The log button of a chip-evaluation board without PS: on, the slot frames go to a
                // new .m2m2 log under the log folder; off, it is closed and converted to JSON.
                uart.e_vsmtype = M2M2UARTTransferClass.VSM_TYPE.CHIPBIO;
                uart.is_no_ps = true;
                uart.LogDir = logDir;
                ToolbarButton(view, "toolStripLog").PerformClick();
                Pump(() => Directory.GetFiles(logDir, "*.m2m2", SearchOption.AllDirectories).Any(f => new FileInfo(f).Length > 10 * 44), 8000);
                ToolbarButton(view, "toolStripLog").PerformClick();
                byte[] raw = File.ReadAllBytes(Directory.GetFiles(logDir, "*.m2m2", SearchOption.AllDirectories).Single());
                // Slot A's stream frames (source 0xC211, 44 bytes) are in the log.
                Assert.Contains(Enumerable.Range(0, raw.Length - 4), i => raw[i] == 0xC2 && raw[i + 1] == 0x11 && raw[i + 2] == 0xC7 && raw[i + 3] == 0x03);
                Assert.Single(Directory.GetFiles(logDir, "*.m2m2.json", SearchOption.AllDirectories));

                // With PS: the log is named from the board's clock (set here to 2 January, 03:04:00), as the
                // log button reads it (GET_DATE_TIME), which is the name the board gives the log the FS
                // subscribe starts: 0102 and 3040 in hex.
                uart.Send_EncodedCmd(new byte[] { 0xC7, 0x03, 0xC5, 0x00, 0x00, 21, 0, 0, 0x42, 0, 0xE4, 0x07, 1, 2, 3, 4, 0, 0, 0, 0, 0 });
                Pump(() => File.ReadAllText(log).Contains("clock set to 2020-01-02 03:04:00"), 5000);
                uart.is_no_ps = false;
                ToolbarButton(view, "toolStripLog").PerformClick();
                Pump(() => File.ReadAllText(log).Contains("log file 01020BE0.LOG") && Directory.GetFiles(logDir, "01020BE0.m2m2", SearchOption.AllDirectories).Any(), 8000);
                Assert.Contains("log file 01020BE0.LOG", File.ReadAllText(log));
                Assert.Single(Directory.GetFiles(logDir, "01020BE0.m2m2", SearchOption.AllDirectories));
                ToolbarButton(view, "toolStripLog").PerformClick();
                // (the view's PS stop leaves the PC copy open)
                uart.closerawdata();

                // Stop: the stream is unsubscribed and the application stopped.
                ToolbarButton(view, "toolStripStop").PerformClick();
                Pump(() => File.ReadAllText(log).Contains("C110 stopped"), 5000);
                boardLog = File.ReadAllText(log);
                Assert.Contains("stream C211 subscribers 0", boardLog);
                Assert.Contains("C110 stopped", boardLog);

                // Log ticked before Play: the log's application name still starts the board's ADPD4x00 and slot A's stream.
                uart.is_no_ps = true;
                ToolbarButton(view, "toolStripLog").PerformClick();
                ToolbarButton(view, "toolStripPlay").PerformClick();
                Pump(() => File.ReadAllText(log).Split(new[] { "C110 started" }, StringSplitOptions.None).Length == 3, 5000);
                Assert.Equal(3, File.ReadAllText(log).Split(new[] { "stream C211 subscribers 1" }, StringSplitOptions.None).Length);
                ToolbarButton(view, "toolStripStop").PerformClick();
                ToolbarButton(view, "toolStripLog").PerformClick();

                // The biquad picked while stopped: Play builds it with the picked filter's cut-offs (not the math
                // window's, which Play rebuilds), so slot A's 1.2 Hz swing is kept around 0.
                filter.SelectedItem = "Biquad_BPF_0.5_4Hz";
                ToolbarButton(view, "toolStripPlay").PerformClick();
                Pump(() => false, 4000);
                points = pane.CurveList[1].Points;
                ys = Enumerable.Range(points.Count - 50, 50).Select(i => points[i].Y).ToArray();
                Assert.True(ys.All(y => y > -1200 && y < 1200) && ys.Max() - ys.Min() > 300, string.Join(",", ys));
                ToolbarButton(view, "toolStripStop").PerformClick();
                filter.SelectedItem = "NONE";

                // Save Raw Data with plot A off and slot A on plot B: after the registers, the chosen file gets a row
                // of each sample (twelve values, two raw times, two times).
                string rawFile = Path.Combine(Path.GetTempPath(), "adpdclraw_" + Guid.NewGuid().ToString("N") + ".txt");
                var saver = new System.Windows.Forms.Timer { Interval = 200 };
                saver.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                    if (dialog != null)
                    {
                        saver.Stop();
                        dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text.EndsWith(".txt")).Text = rawFile;
                        dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    }
                };
                saver.Start();
                ComboBox slotB = (ComboBox)view.Controls.Find("cmb_getSlot_B", true).Single();
                slotA.SelectedItem = "PLOT_OFF";
                slotB.SelectedItem = "SLOT_A";
                CheckBox saveRaw = (CheckBox)view.Controls.Find("cb_SaveRawData", true).Single();
                saveRaw.Checked = true;
                saver.Dispose();
                ToolbarButton(view, "toolStripPlay").PerformClick();
                Pump(() => false, 3000);
                ToolbarButton(view, "toolStripStop").PerformClick();
                saveRaw.Checked = false;
                Assert.True(File.ReadAllLines(rawFile).Count(l => l.Split('\t').Length == 16) > 10, File.ReadAllText(rawFile));
                File.Delete(rawFile);
                slotB.SelectedItem = "PLOT_OFF";
                slotA.SelectedItem = "SLOT_A";

                // Played on the MultiSlot tab (slot A's S1 by default), its graph's curves get the slot's samples.
                TabControl tabs = (TabControl)view.Controls.Find("tabXYIGraphControl", true).Single();
                tabs.SelectedTab = (TabPage)view.Controls.Find("tab_multislot", true).Single();
                Control multi = view.Controls.Find("flowLayoutPanel1", true).Single().Controls.Cast<Control>().First(c => c.GetType().GetProperty("GraphPane") != null);
                GraphPane multiPane = (GraphPane)multi.GetType().GetProperty("GraphPane").GetValue(multi, null);
                // A click in the slot selection window ticks slot B's S1: its curve joins slot A's; the next
                // click unticks it and takes its curve off.
                bitmapeditor.CheckBox_ThreeState bS1 = SlotSelection.Instance.Cb_S1_B;
                bS1.PerformClick();
                // The math graph, its rows S1_A and S1_B, gets the sum of the two slots' plotted samples on its Opr1 curve.
                ((Button)view.Controls.Find("btn_MathGraph", true).Single()).PerformClick();
                MathOperation.Instance.Cmb_Source[0].SelectedItem = "S1_A";
                MathOperation.Instance.Cmb_Source[1].SelectedItem = "S1_B";
                Control mathGraph = MSGraphMath.Instance.Controls.Find("zedGraph_MSMath", true).Single();
                CurveList mathCurves = ((GraphPane)mathGraph.GetType().GetProperty("GraphPane").GetValue(mathGraph, null)).CurveList;
                ToolbarButton(view, "toolStripPlay").PerformClick();
                Pump(() => multiPane.CurveList.Count(c => c.Points.Count > 10) > 1 && mathCurves.Any(c => c.Points.Count > 10), 8000);
                Assert.Contains(multiPane.CurveList, c => c.Points.Count > 10 && c.Points[0].Y >= 9292 && c.Points[0].Y <= 11092);
                Assert.Contains(multiPane.CurveList, c => c.Label.Text == "B_S1" && c.Points.Count > 10 && c.Points[0].Y >= 17484 && c.Points[0].Y <= 19284);
                IPointList opr = mathCurves.Single(c => c.Label.Text == "Opr1").Points, sA = multiPane.CurveList.Single(c => c.Label.Text == "A_S1").Points, sB = multiPane.CurveList.Single(c => c.Label.Text == "B_S1").Points;
                Assert.True(opr.Count > 10);
                for (int k = 1; k <= opr.Count; k++)
                    Assert.Equal(sA[sA.Count - k].Y + sB[sB.Count - k].Y, opr[opr.Count - k].Y, 6);
                ToolbarButton(view, "toolStripStop").PerformClick();
                MSGraphMath.Instance.Close();
                bS1.PerformClick();
                Assert.DoesNotContain(multiPane.CurveList, c => c.Label.Text == "B_S1");

                // A register write through the high-level window (as the UDP write command makes it):
                // slot A's decimation to 2 halves its rate, and the slot is listed for the view's
                // decimation update.
                hl.udp_write_update(0x0112, 0x0010);
                Assert.Contains("WRITE_REG C110[0112] = 0010", File.ReadAllText(log));
                Assert.Equal("25.00", hl.SampleRates_AtoL[0]);
                Assert.Equal("50.00", hl.SampleRates_AtoL[1]);
                Assert.Equal(new[] { HighLevelADPDCL.SLOTX.SLOTA }, hl.Dec_ControlList.ToArray());
                hl.Dec_ControlList.Clear();
            }
            finally
            {
                uart.e_vsmtype = M2M2UARTTransferClass.VSM_TYPE.HC;
                uart.is_no_ps = false;
                uart.is_save_rawdata = false;
                uart.LogDir = oldLogDir;
                if (Directory.Exists(logDir))
                    Directory.Delete(logDir, true);
                if (HighLevelADPDCL.Instance.Visible)
                    HighLevelADPDCL.Instance.Hide();
                view.Close();
                Application.DoEvents();
                host.CloseView("ADPDCL Device");
                rc.DisconnectBridge();
                ViewHostCleanup.Disconnected();
                uart.is_not_responding = false;
                // The next view reads the register map and chip of its own board again.
                uart.is_xmlinitialized = false;
                Analog.DriverClasses.DriverClass.Instance.chipid = uart.chipid = 0;
                for (int i = 0; i < constants.Length; i++)
                    MathOperation.Instance.Num_Constant[i].Value = constants[i];
                owner.Dispose();
                if (!board.HasExited)
                {
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                ViewFinalizers.KeepViewsToProcessEnd(ADPDCL.Instance, ADPD.Instance);
                File.Delete(log);
            }
        }

        [Fact]
        public void ModeCalibrationWithTheLedIntensityBoxTickedRunsTheFloatCalibration()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            ADPDCL view = Assert.IsType<ADPDCL>(host.GetLoadedView("ADPDCL Device"));
            string log = Path.GetTempFileName();
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 72 " + log + " --adpd-chip-id 0xc0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            Form owner = new Form();
            // The view resets the shared math window's constants; they are put back afterwards.
            decimal[] constants = MathOperation.Instance.Num_Constant.Select(n => n.Value).ToArray();
            CheckBox ledIntensity = (CheckBox)Analog.DriverClasses.Calibration.Instance.Controls.Find("cb_LEDIntensityOptimize", true).Single();
            try
            {
                SpO2ViewTests.ConnectToBoard(line);
                owner.Show();
                Assert.True(host.OpenView("ADPDCL Device", owner, rc, data => { }, 0, 0));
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
                host.CloseView("ADPDCL Device");
                rc.DisconnectBridge();
                ViewHostCleanup.Disconnected();
                uart.is_not_responding = false;
                uart.is_xmlinitialized = false;
                Analog.DriverClasses.DriverClass.Instance.chipid = uart.chipid = 0;
                for (int i = 0; i < constants.Length; i++)
                    MathOperation.Instance.Num_Constant[i].Value = constants[i];
                owner.Dispose();
                if (!board.HasExited)
                {
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                ViewFinalizers.KeepViewsToProcessEnd(ADPDCL.Instance, ADPD.Instance);
                File.Delete(log);
            }
        }

        [Fact]
        public void QOffsetBlock_SlotWithChannel1OffAndChannel2On_LogsTheChannel2Averages()
        {
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            var lists = uart.listX_slot;
            var writer = uart.rawdataFileWriter;
            bool enabled = uart.isQOffsetEnabled;
            try
            {
                // six lists a slot (D1, S1, L1, D2, S2, L2); slot A collected channel 2 only
                uart.listX_slot = Enumerable.Range(0, 72).Select(i => new System.Collections.Generic.List<double>()).ToList();
                uart.listX_slot[3].AddRange(new double[] { 10, 20 });
                uart.listX_slot[4].Add(30);
                uart.listX_slot[5].Add(40);
                uart.rawdataFileWriter = new BinaryWriter(new MemoryStream());
                uart.isQOffsetEnabled = true;
                uart.QOffset_SettingsADPDCL();
                Assert.Equal(new double[] { 0, 0, 0, 15, 30, 40 },
                    Enumerable.Range(0, 6).Select(k => BitConverter.ToDouble(uart.m2m2Block_QOffset, 9 + 8 * k)));
            }
            finally
            {
                uart.listX_slot = lists;
                uart.rawdataFileWriter = writer;
                uart.isQOffsetEnabled = enabled;
            }
        }
    }
}
