using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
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

    /// <summary>The ADPD view as the main window finds, opens and plays it against the board stand-in.</summary>
    [Collection("DeviceLink")]
    public class ADPDViewTests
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

        /// <summary>
        /// Starts the board stand-in, connects the link to it as File > Connect does (the dialog accepted), sets the
        /// board's ADPD to 200 Hz and opens the ADPD view as the main window does.
        /// </summary>
        static void OpenOnBoard(string log, Form owner, out Process board)
        {
            board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 71 " + log)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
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

            // The board's ADPD runs at 32 kHz / (4 * FSAMPLE 0x28) = 200 Hz, without decimation.
            uart.m2m2_cmd.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
            rc.I2CRawSetRegisterValue((byte)0x12, (ushort)0x0028);
            Assert.Equal(0x0028, rc.I2CRawGetRegisterValue((byte)0x12));

            owner.Show();
            Assert.True(ViewsMEFHandler.Instance.OpenView("ADPD Device", owner, rc, data => { }, 0, 0));
            Application.DoEvents();
        }

        /// <summary>Closes the view as the user closes it (the form only hides), then by the host; disconnects, stops the board.</summary>
        static void CloseOnBoard(ADPD adpd, Process board, Form owner)
        {
            adpd.Close();
            Application.DoEvents();
            ViewsMEFHandler.Instance.CloseView("ADPD Device");
            RegisterClass.ADPDRegInstance.DisconnectBridge();
            M2M2UARTTransferClass.Instance.is_not_responding = false;
            owner.Dispose();
            if (board != null && !board.HasExited)
            {
                Process.Start("kill", board.Id.ToString()).WaitForExit();
                board.WaitForExit(5000);
            }
            ViewFinalizers.KeepViewsToProcessEnd(ADPD.Instance);
        }

        [Fact]
        public void ADPDViewPlaysTheBoardStreamAndStops()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            Assert.True(host.IsViewAvailable("ADPD Device"));
            ADPD adpd = Assert.IsType<ADPD>(host.GetLoadedView("ADPD Device"));
            string log = Path.GetTempFileName();
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            // Stop drops the ADPD stream queues (play makes new ones): the link is left with its own.
            var queueA = uart.ADPD_QueueSlotA;
            var queueB = uart.ADPD_QueueSlotB;
            Form owner = new Form();
            Process board = null;
            try
            {
                OpenOnBoard(log, owner, out board);
                Assert.True(adpd.Visible);

                // Play: the stream is started and subscribed, and the board's samples reach the graph.
                // The slot modes as the board runs them (slot A sum, 32 bit; slot B off), set on the view.
                ((ComboBox)adpd.Controls.Find("cmb_SlotModeA", true).Single()).SelectedItem = "ADPDDrv_SUM_32";
                ((ComboBox)adpd.Controls.Find("cmb_SlotModeB", true).Single()).SelectedItem = "ADPDDrv_SLOT_OFF";
                ((Button)adpd.Controls.Find("btn_setslotmode", true).Single()).PerformClick();
                // The graph is repainted on the view's thread only, the redraw thread's requests included
                // (Mono's Invalidate on another thread broke libgdiplus' heap).
                Control graph = adpd.Controls.Find("zedGraph_ADPD", true).Single();
                var invalidatedOn = new System.Collections.Concurrent.ConcurrentBag<int>();
                graph.Invalidated += (s, e) => invalidatedOn.Add(Thread.CurrentThread.ManagedThreadId);

                ToolbarButton(adpd, "toolStripPlay").PerformClick();
                GraphPane pane = (GraphPane)graph.GetType().GetProperty("GraphPane").GetValue(graph, null);
                Pump(() => pane.CurveList.Count > 0 && pane.CurveList[0].Points.Count > 10, 8000);
                Assert.True(pane.CurveList[0].Points.Count > 10);
                Assert.NotEmpty(invalidatedOn);
                Assert.All(invalidatedOn, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
                string boardLog = File.ReadAllText(log);
                Assert.Contains("C101 started", boardLog);
                Assert.Contains("stream C201 subscribers 1", boardLog);
                // The board's pulse: the plotted samples are its values, not a constant.
                double[] ys = Enumerable.Range(0, pane.CurveList[0].Points.Count).Select(i => pane.CurveList[0].Points[i].Y).ToArray();
                Assert.True(ys.All(y => y > 0));
                Assert.True(ys.Distinct().Count() > 1);

                // DC Control: once its average is filled, the samples go on being plotted, less that average.
                CheckBox dc = (CheckBox)adpd.Controls.Find("cb_DC_Control", true).Single();
                dc.Checked = true;
                Func<PointPair> last = () => pane.CurveList[0].Points[pane.CurveList[0].Points.Count - 1];
                double from = last().X;
                Pump(() => last().X > from + 50, 8000);
                dc.Checked = false;
                Assert.True(last().X > from + 50);
                Assert.True(Math.Abs(last().Y) < ys.Min());

                // Stop: the stream is unsubscribed and the sensor stopped.
                ToolbarButton(adpd, "toolStripStop").PerformClick();
                Pump(() => File.ReadAllText(log).Contains("C101 stopped"), 5000);
                boardLog = File.ReadAllText(log);
                Assert.Contains("stream C201 subscribers 0", boardLog);
                Assert.Contains("C101 stopped", boardLog);

                // A second run plots from sample 0 again (the stop resets the view's sample position).
                ToolbarButton(adpd, "toolStripPlay").PerformClick();
                pane = (GraphPane)graph.GetType().GetProperty("GraphPane").GetValue(graph, null);
                Pump(() => pane.CurveList.Count > 0 && pane.CurveList[0].Points.Count > 0, 8000);
                Assert.Equal(0, pane.CurveList[0].Points[0].X);
                ToolbarButton(adpd, "toolStripStop").PerformClick();
                Pump(() => File.ReadAllText(log).Split(new[] { "C101 stopped" }, StringSplitOptions.None).Length > 2, 5000);
            }
            finally
            {
                CloseOnBoard(adpd, board, owner);
                uart.ADPD_QueueSlotA = queueA;
                uart.ADPD_QueueSlotB = queueB;
                File.Delete(log);
            }
        }

        [Fact]
        public void SlotModeSyncWhoseRegisterReadFailsKeepsTheSlotModes()
        {
            // The slot modes applied (slot A sum, 32 bit; slot B off), then the board stops answering: the sync from
            // the slot-mode register (0x11) reads nothing and leaves the modes as they are, turning no slot off.
            ADPD adpd = Assert.IsType<ADPD>(ViewsMEFHandler.Instance.GetLoadedView("ADPD Device"));
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            string log = Path.GetTempFileName();
            Form owner = new Form();
            Process board = null;
            try
            {
                OpenOnBoard(log, owner, out board);
                ComboBox modeA = (ComboBox)adpd.Controls.Find("cmb_SlotModeA", true).Single();
                modeA.SelectedItem = "ADPDDrv_SUM_32";
                ((ComboBox)adpd.Controls.Find("cmb_SlotModeB", true).Single()).SelectedItem = "ADPDDrv_SLOT_OFF";
                ((Button)adpd.Controls.Find("btn_setslotmode", true).Single()).PerformClick();
                // The configuration window's slot boxes, synced from the register (0x0009: the same modes).
                HighLevel config = HighLevel.Instance;
                RegisterClass.ADPDRegInstance.I2CRawSetRegisterValue((byte)0x11, (ushort)0x0009);
                config.slotmode_change();
                Assert.Equal(3, config.cmb_slotAselect.SelectedIndex);
                Process.Start("kill", board.Id.ToString()).WaitForExit();
                board.WaitForExit(5000);

                adpd.slotmode_change();
                Assert.Equal("ADPDDrv_SUM_32", modeA.SelectedItem);
                Assert.Equal("ADPDDrv_SUM_32", uart.current_modeA);
                Assert.Equal(1, uart.samplesize_A);
                config.slotmode_change();
                Assert.Equal(3, config.cmb_slotAselect.SelectedIndex);
            }
            finally
            {
                CloseOnBoard(adpd, board, owner);
                File.Delete(log);
            }
        }

        [Fact]
        public void PlayWithANonNumericCutOffIsRefused()
        {
            // A cut-off box holding text that is no number: Play tells so and the view stays stopped.
            ADPD adpd = Assert.IsType<ADPD>(ViewsMEFHandler.Instance.GetLoadedView("ADPD Device"));
            string log = Path.GetTempFileName();
            Form owner = new Form();
            Process board = null;
            Control cutOff = adpd.Controls.Find("tb_LowerCutOffFreq", true).Single();
            string oldCutOff = null;
            var boxes = new System.Collections.Generic.List<string>();
            var closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f.Tag == null).ToList())
                {
                    box.Tag = boxes.Count;
                    boxes.Add(box.Text);
                    box.BeginInvoke((Action)(() => box.DialogResult = DialogResult.OK));
                }
            };
            try
            {
                OpenOnBoard(log, owner, out board);
                oldCutOff = cutOff.Text;
                cutOff.Text = "abc";
                closer.Start();
                ToolbarButton(adpd, "toolStripPlay").PerformClick();
                Pump(() => false, 1000);
                Assert.True(ToolbarButton(adpd, "toolStripPlay").Enabled);
                Assert.False(ToolbarButton(adpd, "toolStripStop").Enabled);
                Assert.Single(boxes);
            }
            finally
            {
                closer.Dispose();
                if (oldCutOff != null)
                    cutOff.Text = oldCutOff;
                if (!ToolbarButton(adpd, "toolStripPlay").Enabled)
                    ToolbarButton(adpd, "toolStripStop").PerformClick();
                CloseOnBoard(adpd, board, owner);
                File.Delete(log);
            }
        }

        [Fact]
        public void RemoteLoadOfADcfgThatFailsTheValidityCheckIsRefused()
        {
            // loadcfg of the remote control with a .dcfg whose header is right but which holds a line that is no
            // register/value pair: the view tells so, writes nothing to the board and the remote control is told it failed.
            ADPD adpd = Assert.IsType<ADPD>(ViewsMEFHandler.Instance.GetLoadedView("ADPD Device"));
            string log = Path.GetTempFileName();
            string name = "adpd-invalid-" + Guid.NewGuid().ToString("N") + ".dcfg";
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cfg", name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "#ADPD\n0011 0065\n0012 zz\n");
            Form owner = new Form();
            Process board = null;
            var boxes = new System.Collections.Generic.List<string>();
            System.Windows.Forms.Timer closer = null;
            try
            {
                OpenOnBoard(log, owner, out board);
                closer = SmokeViewTests.BoxCloser(boxes);
                Assert.Equal("loadcfg ERROR failed", Analog.NetworkDataTransfer.UDPTransferClass.Instance.ExecuteCommand("loadcfg " + name));
                Assert.Single(boxes);
                Assert.DoesNotContain("WRITE_REG C101[0011]", File.ReadAllText(log));
            }
            finally
            {
                closer?.Dispose();
                CloseOnBoard(adpd, board, owner);
                File.Delete(log);
                File.Delete(file);
            }
        }

        [Fact]
        public void ConfigurationRegisterTabWritesOneRegisterToTheBoard()
        {
            // ADPD Config, Register Config tab: the single-register group lies above the register list (under Mono the
            // list was laid beside it in a second column, the group one pixel wide); an address and value written there reach the board.
            ADPD adpd = Assert.IsType<ADPD>(ViewsMEFHandler.Instance.GetLoadedView("ADPD Device"));
            string log = Path.GetTempFileName();
            Form owner = new Form();
            Process board = null;
            try
            {
                OpenOnBoard(log, owner, out board);
                ((Button)adpd.Controls.Find("btn_switchview", true).Single()).PerformClick();
                HighLevel window = HighLevel.Instance;
                Pump(() => window.Visible, 5000);
                TabPage page = (TabPage)window.Controls.Find("tbp_RegisterConfig", true).Single();
                ((TabControl)page.Parent).SelectedTab = page;
                Application.DoEvents();
                Control group = window.Controls.Find("gb_SingleRegisterControl", true).Single();
                Assert.True(group.Width > 200);
                Assert.True(window.Controls.Find("dgRegisters", true).Single().Top >= group.Bottom);
                window.Controls.Find("tb_RegAddress", true).Single().Text = "34";
                window.Controls.Find("tb_RegValue", true).Single().Text = "1A2B";
                ((Button)window.Controls.Find("btn_WriteRegister", true).Single()).PerformClick();
                Pump(() => File.ReadAllText(log).Contains("WRITE_REG C101[0034] = 1A2B"), 3000);
                Assert.Contains("WRITE_REG C101[0034] = 1A2B", File.ReadAllText(log));
                // An address the register list names nowhere is written directly, with the value as typed.
                var names = RegisterClass.ADPDRegInstance.m_regBindingListAll.Select(r => r.Name).ToList();
                int address = Enumerable.Range(0x20, 0x60).First(a => !names.Any(n => n.Contains("(" + a.ToString("X2") + ")")));
                window.Controls.Find("tb_RegAddress", true).Single().Text = address.ToString("X2");
                window.Controls.Find("tb_RegValue", true).Single().Text = "1A2B";
                ((Button)window.Controls.Find("btn_WriteRegister", true).Single()).PerformClick();
                string written = "WRITE_REG C101[" + address.ToString("X4") + "] = ";
                Pump(() => File.ReadAllText(log).Contains(written), 3000);
                Assert.Contains(written + "1A2B", File.ReadAllText(log));
                window.Close();
                Application.DoEvents();
            }
            finally
            {
                ViewHostCleanup.Disconnected();
                CloseOnBoard(adpd, board, owner);
                File.Delete(log);
            }
        }

        [Fact]
        public void MathOperationOnBothSlotsPlotsTheResultAndItsStatistics()
        {
            // Both slots in sum mode, the math window's rows "SB_Sum - 80000" (the others at the defaults the slot-mode
            // apply sets), the overlap combo at "Operation", play and the statistics running: the second graph plots
            // slot B's sum less 80000 for each sample, and the statistics' math column is slot B's SUM column less 80000.
            ADPD adpd = Assert.IsType<ADPD>(ViewsMEFHandler.Instance.GetLoadedView("ADPD Device"));
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            MathOperation math = MathOperation.Instance;
            Statistics stats = Statistics.Instance;
            decimal[] constants = math.Num_Constant.Select(n => n.Value).ToArray();
            ComboBox overlap = (ComboBox)adpd.Controls.Find("cmbOverlapOpr", true).Single();
            var queueA = uart.ADPD_QueueSlotA;
            var queueB = uart.ADPD_QueueSlotB;
            string log = Path.GetTempFileName();
            Form owner = new Form();
            Process board = null;
            try
            {
                OpenOnBoard(log, owner, out board);
                ((ComboBox)adpd.Controls.Find("cmb_SlotModeA", true).Single()).SelectedItem = "ADPDDrv_SUM_32";
                ((ComboBox)adpd.Controls.Find("cmb_SlotModeB", true).Single()).SelectedItem = "ADPDDrv_SUM_32";
                ((Button)adpd.Controls.Find("btn_setslotmode", true).Single()).PerformClick();
                Assert.True(overlap.Enabled);   // the apply with both slots on frees the overlap choice
                ((Button)adpd.Controls.Find("btn_Opr_selection", true).Single()).PerformClick();
                math.Cmb_Source[0].SelectedItem = "SB_Sum";
                math.Cmb_Operations[0].SelectedItem = "-";
                math.Num_Constant[1].Value = 80000;
                math.btn_applyParenthesis.PerformClick();
                overlap.SelectedItem = "Operation";
                uart.sc_C = new Analog.Generic.StatsClass();

                ToolbarButton(adpd, "toolStripPlay").PerformClick();
                ((Button)adpd.Controls.Find("btn_stat", true).Single()).PerformClick();
                stats.btn_Run.PerformClick();
                Control graph = adpd.Controls.Find("zedGraph_double_slot", true).Single();
                IPointList result = ((GraphPane)graph.GetType().GetProperty("GraphPane").GetValue(graph, null)).CurveList[0].Points;
                Control graphA = adpd.Controls.Find("zedGraph_ADPD", true).Single();
                IPointList sumB = ((GraphPane)graphA.GetType().GetProperty("GraphPane").GetValue(graphA, null)).CurveList[5].Points;
                Pump(() => result.Count > 50 && uart.sc_C.Avg_X1 != 0, 15000);
                ToolbarButton(adpd, "toolStripStop").PerformClick();
                Assert.True(result.Count > 50);
                Assert.Equal(sumB.Count, result.Count);
                for (int i = 0; i < result.Count; i++)
                    Assert.Equal(sumB[i].Y - 80000, result[i].Y);
                Assert.NotEqual(0, uart.sc_C.Avg_X1);
                Assert.Equal(uart.sc_B.Avg_X1 - 80000, uart.sc_C.Avg_X1, 6);
                Assert.Equal(uart.sc_B.SD_X1, uart.sc_C.SD_X1, 6);
                Assert.Equal(uart.sc_B.Min_X1 - 80000, uart.sc_C.Min_X1);
                Assert.Equal(uart.sc_B.Max_X1 - 80000, uart.sc_C.Max_X1);
                DataGridView grid = (DataGridView)typeof(Statistics).GetField("dgStat", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(stats);
                Assert.True(grid.Columns[1].Visible);   // slot A's column: the slot-mode apply turned slot A on
            }
            finally
            {
                if (uart.c_update)
                    stats.btn_Run.PerformClick();
                stats.Close();
                math.Close();
                for (int i = 0; i < constants.Length; i++)
                    math.Num_Constant[i].Value = constants[i];
                overlap.SelectedItem = "No Overlap";
                CloseOnBoard(adpd, board, owner);
                uart.ADPD_QueueSlotA = queueA;
                uart.ADPD_QueueSlotB = queueB;
                File.Delete(log);
            }
        }
    }
}
