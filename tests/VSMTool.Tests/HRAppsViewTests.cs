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
    /// <summary>
    /// The HR Apps view as the main window opens it through the view host, its PPG panel playing the board's
    /// PPG application: the heart rate of the board's PPG stream is shown.
    /// </summary>
    [Collection("DeviceLink")]
    public class HRAppsViewTests
    {
        const string ViewName = "HR Apps";
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;

        static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static void Pump(Func<bool> until, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static void Click(Form view, string name)
        {
            view.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == name).PerformClick();
        }

        /// <summary>Starts a board stand-in (n, options) and connects to it as File > Connect does, the chip check included.</summary>
        Process ConnectBoard(int n, string options, string log)
        {
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(repo, "stubs/device/start-board.sh") + " " + n + " " + log + " " + options)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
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
            Assert.True(RegisterClass.ADPDRegInstance.ConnectBridge("UART Bridge"));
            clicker.Dispose();
            uart.EQ_Thread_start();
            DriverClass.Instance.checkASICRevision();
            return board;
        }

        void Disconnect(Process board, string log, Form owner)
        {
            ViewsMEFHandler.Instance.CloseView(ViewName);
            Application.DoEvents();
            UDPTransferClass.Instance.Viewslist.Clear();
            DriverClass d = DriverClass.Instance;
            d.is_ppgopen = d.is_ppg_playclicked = d.is_ecgopen = d.is_ecg_playclicked = false;
            RegisterClass.ADPDRegInstance.DisconnectBridge();
            uart.is_not_responding = false;
            uart.is_xmlinitialized = false;
            d.chipid = uart.chipid = 0;
            owner.Dispose();
            if (!board.HasExited)
            {
                Process.Start("kill", board.Id.ToString()).WaitForExit();
                board.WaitForExit(5000);
            }
            File.Delete(log);
            ViewFinalizers.KeepViewsToProcessEnd(Analog.Views.PPG.Instance, Analog.Views.ECG.Instance, Analog.Views.PPG_ECG.Instance,
                global::HR_Applications.PPG.PPG.Instance, global::HR_Applications.ECG.ECG.Instance, global::HR_Applications.PPG_ECG.PPG_ECG.Instance);
        }

        [Fact]
        public void HRApps_ApplicationList_IsFilledFromTheVSMToolWindowsViewMenu()
        {
            // The VSM_Tool window lists its views in the View menu; the HR Apps view offers the applications among them.
            ViewHostCleanup.AtUnload();
            UDPTransferClass.Instance.Viewslist.Clear();
            VSM_Tool.MainWindow window = new VSM_Tool.MainWindow();
            try
            {
                Assert.Contains("PPG View", UDPTransferClass.Instance.Viewslist);
                Assert.DoesNotContain("ECG App", UDPTransferClass.Instance.Viewslist);
            }
            finally
            {
                window.Hide();
                UDPTransferClass.Instance.Viewslist.Clear();
            }
        }

        [Fact]
        public void HRApps_PPGPanel_PlaysTheBoardsPPGApplication_ShowsItsHeartRate_StopStopsIt()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            ViewHostCleanup.AtUnload();
            DriverClass d = DriverClass.Instance;
            d.is_ecgopen = d.is_ppgopen = d.is_ppg_ecgopen = d.is_adpdclopen = d.is_spo2open = false;
            Form view = Assert.IsAssignableFrom<Form>(host.GetLoadedView(ViewName));
            string log = Path.GetTempFileName();
            Process board = ConnectBoard(36, "", log);
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            UDPTransferClass udp = UDPTransferClass.Instance;
            Form owner = new Form();
            Func<string> boardLog = () => File.ReadAllText(log);
            try
            {
                // The board reports its PPG and ECG applications; the main window asks for the PPG one.
                udp.Viewslist.Add("PPG View");
                udp.Viewslist.Add("ECG App");
                uart.e_HRview = M2M2UARTTransferClass.HR_APPLICATIONS.PPG;
                owner.Show();
                Assert.True(host.OpenView(ViewName, owner, rc, data => { }, 0, 0));
                Application.DoEvents();
                Assert.Equal("PPG", Field<MetroFramework.Controls.MetroComboBox>(view, "cmb_Applicationtype").Text);
                // The filter box offers the PPG filters of the shipped list (etc/FilterConfig/FilterProperty.json), the first
                // of them picked, and the panel's set-up after that pick ran (the HRM input rate).
                global::HR_Applications.PPG.PPG panel = global::HR_Applications.PPG.PPG.Instance;
                MetroFramework.Controls.MetroComboBox filters = Field<MetroFramework.Controls.MetroComboBox>(panel, "cmb_FilterPPG");
                Assert.Equal("Biquad_BPF_0.5_4Hz", filters.Text);
                Assert.Contains("PPG_BP_0.5_4Hz", filters.Items.Cast<object>());
                Assert.Equal(1, Field<MetroFramework.Controls.MetroComboBox>(panel, "cmbHrmInputRate").SelectedIndex);

                // The graph's Sample Count box shows the panel's count and hands a new one to the panel (its rolling
                // buffer). The box is freed when its menu closes: left to Mono's finalizer, it was disposed at exit off
                // the UI thread, laying out a menu already gone (a fatal exception).
                Control graph = Field<Control>(global::HR_Applications.PPG.PPG.Instance, "zedGraphADPD");
                graph.ContextMenuStrip.Show(graph, new System.Drawing.Point(10, 10));
                ToolStripMenuItem count = graph.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Sample Count");
                count.ShowDropDown();
                NumericUpDown box = (NumericUpDown)((ToolStripControlHost)count.DropDownItems[0]).Control;
                Assert.Equal(300, box.Value);
                box.Value = 400;
                Assert.Equal(400, Field<int>(global::HR_Applications.PPG.PPG.Instance, "rollingBufferSize"));
                graph.ContextMenuStrip.Close();
                Assert.True(box.IsDisposed);

                Click(view, "toolStripPlay");
                System.Windows.Forms.Label hrLabel = Field<System.Windows.Forms.Label>(global::HR_Applications.PPG.PPG.Instance, "lblHr");
                IPointList hr = null;
                Pump(() => (hr = Field<LineItem>(global::HR_Applications.PPG.PPG.Instance, "hRLine")?.Points) != null && hr.Count >= 3, 20000);
                Assert.Contains("C300 started", boardLog());
                Assert.Contains("stream C400 subscribers 1", boardLog());
                // The board's rate (70 + 5 sin, in Q4) plotted in bpm and shown on the label.
                Assert.True(hr != null && hr.Count >= 3);
                double last = hr[hr.Count - 1].Y;
                Assert.InRange(last, 64.9, 75.1);
                Assert.Equal(0, last * 16 % 1, 6);
                Application.DoEvents();
                Assert.Equal(hr[hr.Count - 1].Y.ToString("F2"), hrLabel.Text);
                // The picked biquad band pass takes the board's PPG level (80000 + 6000 sin) off the plotted trace.
                IPointList ppg = Field<LineItem>(panel, "lineA").Points;
                Assert.InRange(ppg[ppg.Count - 1].Y, -8000, 8000);

                Click(view, "toolStripStop");
                Pump(() => boardLog().Contains("C300 stopped"), 5000);
                Assert.Contains("stream C400 subscribers 0", boardLog());

                // The slot-mode syncs of the view and of its PPG panel set the configuration window's slot boxes from
                // register 0x11 (0x0009: slot A sum 32 bit, slot B off); once the board stops answering, a sync that
                // reads nothing leaves them.
                rc.I2CRawSetRegisterValue((byte)0x11, (ushort)0x0009);
                ((Analog.Views.HR_Applications)view).slotmode_change();
                Assert.Equal(3, HighLevel.Instance.cmb_slotAselect.SelectedIndex);
                Process.Start("kill", board.Id.ToString()).WaitForExit();
                board.WaitForExit(5000);
                ((Analog.Views.HR_Applications)view).slotmode_change();
                Assert.Equal(3, HighLevel.Instance.cmb_slotAselect.SelectedIndex);
                panel.slotmode_change();
                Assert.Equal(3, HighLevel.Instance.cmb_slotAselect.SelectedIndex);
            }
            finally
            {
                Disconnect(board, log, owner);
            }
        }

        [Fact]
        public void HRApps_ECGPanel_PlaysTheBoardsECGSlot_ShowsTheHeartRateOfTheQRSDetector_StopStopsTheSlotStream()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            ViewHostCleanup.AtUnload();
            DriverClass d = DriverClass.Instance;
            d.is_ecgopen = d.is_ppgopen = d.is_ppg_ecgopen = d.is_adpdclopen = d.is_spo2open = false;
            Form view = Assert.IsAssignableFrom<Form>(host.GetLoadedView(ViewName));
            global::HR_Applications.ECG.ECG panel = global::HR_Applications.ECG.ECG.Instance;
            string log = Path.GetTempFileName();
            // The ADPD4x00 (Coolidge) board on the UART link, its slot A carrying the AD8233 ECG (72 bpm).
            Process board = ConnectBoard(37, "--adpd-chip-id 0xc0 --ecg-slot A", log);
            M2M2UARTTransferClass.VSM_TYPE boardKind = uart.e_vsmtype;
            uart.e_vsmtype = M2M2UARTTransferClass.VSM_TYPE.COOLIDGE;
            string savedLogDir = uart.LogDir, logDir = Path.Combine(Path.GetTempPath(), "hr-logs-" + Guid.NewGuid().ToString("N"));
            Form owner = new Form();
            Func<string> boardLog = () => File.ReadAllText(log);
            try
            {
                Assert.Equal(0xC0, d.chipid);
                UDPTransferClass.Instance.Viewslist.Add("PPG View");
                UDPTransferClass.Instance.Viewslist.Add("ECG App");
                uart.e_HRview = M2M2UARTTransferClass.HR_APPLICATIONS.ECG;
                owner.Show();
                Assert.True(host.OpenView(ViewName, owner, RegisterClass.ADPDRegInstance, data => { }, 0, 0));
                Application.DoEvents();
                Assert.Equal("ECG", Field<MetroFramework.Controls.MetroComboBox>(view, "cmb_Applicationtype").Text);

                // The board's slots fill the slot selector; slot A and the monitor type are chosen, then Play.
                MetroFramework.Controls.MetroComboBox slots = Field<MetroFramework.Controls.MetroComboBox>(panel, "cmb_getSlot_A");
                Assert.Contains("SLOT_A", slots.Items.Cast<object>());
                slots.SelectedItem = "SLOT_A";
                Field<MetroFramework.Controls.MetroComboBox>(panel, "cb_ecgtype").SelectedItem = "MONITOR";
                Field<MetroFramework.Controls.MetroComboBox>(panel, "cmb_Filter").SelectedItem = "NONE";
                // The panel starts this board in uV; the board's slot registers give no uV conversion, so counts are chosen.
                object graph = Field<object>(panel, "zedGraph_ECG");
                graph.GetType().GetProperty("IsUnituV").SetValue(graph, false);
                graph.GetType().GetProperty("IsUnitCount").SetValue(graph, true);
                Click(view, "toolStripPlay");
                System.Windows.Forms.Label hrLabel = Field<System.Windows.Forms.Label>(panel, "lbl_hr");
                // 72 bpm at the slot's 50 Hz: an RR interval of 41 or 42 samples, 71 or 73 bpm.
                Func<bool> rateShown = () => int.TryParse(hrLabel.Text, out int bpm) && bpm >= 70 && bpm <= 74;
                Pump(rateShown, 20000);
                Assert.Contains("C110 started", boardLog());
                Assert.Contains("stream C211 subscribers 1", boardLog());
                IPointList ecg = Field<LineItem>(panel, "ECGLine").Points;
                Assert.True(ecg.Count > 50, ecg.Count.ToString());
                double[] ys = Enumerable.Range(0, ecg.Count).Select(i => ecg[i].Y).ToArray();
                Assert.True(ys.Max() > 32768 + 5000 && ys.Min() > 28000 && ys.Min() < 34000, ys.Min() + " " + ys.Max());
                Assert.True(rateShown(), hrLabel.Text);
                // A filter of the shipped list picked while playing is built with its cut-off (20 Hz at the slot's 50 Hz):
                // the newest samples are the ECG low-passed, not NaN.
                Field<MetroFramework.Controls.MetroComboBox>(panel, "cmb_Filter").SelectedItem = "LPF_20Hz";
                Pump(() => false, 1500);
                ecg = Field<LineItem>(panel, "ECGLine").Points;
                ys = Enumerable.Range(ecg.Count - 40, 40).Select(i => ecg[i].Y).ToArray();
                Assert.True(ys.All(y => y > 28000 && y < 45000), string.Join(",", ys));

                // Log on and off while playing (a PC log): the CSV conversion's end is shown on the view's thread.
                ToolStripItem status = view.Controls.OfType<StatusStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripLoggingStatus");
                var textThreads = new System.Collections.Concurrent.ConcurrentBag<int>();
                status.TextChanged += (s, e) => textThreads.Add(Thread.CurrentThread.ManagedThreadId);
                uart.LogDir = logDir;
                Click(view, "toolStripLog");
                ToolStripItem logButton = view.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripLog");
                Pump(() => logButton.Enabled, 8000);
                Click(view, "toolStripLog");
                Pump(() => status.Text == "JSON TO CSV Conversion Completed.", 15000);
                Assert.Equal("JSON TO CSV Conversion Completed.", status.Text);
                Assert.All(textThreads, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));

                Click(view, "toolStripStop");
                Pump(() => boardLog().Contains("C110 stopped"), 5000);
                Assert.Contains("stream C211 subscribers 0", boardLog());
            }
            finally
            {
                uart.e_vsmtype = boardKind;
                uart.LogDir = savedLogDir;
                Disconnect(board, log, owner);
                if (Directory.Exists(logDir))
                    Directory.Delete(logDir, true);
            }
        }

        [Fact]
        public void HRApps_OffersOnlyTheApplicationsTheBoardReported_AndOpensNoneItDidNot()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            ViewHostCleanup.AtUnload();
            Form view = Assert.IsAssignableFrom<Form>(host.GetLoadedView(ViewName));
            MetroFramework.Controls.MetroComboBox applications = Field<MetroFramework.Controls.MetroComboBox>(view, "cmb_Applicationtype");
            UDPTransferClass udp = UDPTransferClass.Instance;
            using (Form owner = new Form())
            {
                owner.Show();
                try
                {
                    // A board with the PPG application only: the ECG the main window asks for is not offered.
                    udp.Viewslist.Add("PPG View");
                    uart.e_HRview = M2M2UARTTransferClass.HR_APPLICATIONS.ECG;
                    Assert.False(host.OpenView(ViewName, owner, RegisterClass.ADPDRegInstance, data => { }, 0, 0));
                    Assert.Equal(new object[] { "PPG" }, applications.Items.Cast<object>().ToArray());
                    Assert.Equal(-1, applications.SelectedIndex);
                    Assert.False(DriverClass.Instance.is_ecgopen);

                    // PPG and ECG together are offered only when the board has both.
                    uart.e_HRview = M2M2UARTTransferClass.HR_APPLICATIONS.PPG_ECG;
                    Assert.False(host.OpenView(ViewName, owner, RegisterClass.ADPDRegInstance, data => { }, 0, 0));
                    Assert.DoesNotContain("PPG and ECG", applications.Items.Cast<object>());
                }
                finally
                {
                    udp.Viewslist.Clear();
                    uart.e_HRview = M2M2UARTTransferClass.HR_APPLICATIONS.PPG;
                }
            }
        }
    }
}
