/*
 * Tests for the ECG, AD7689 and BCM views. Each view is opened once through the view host to check
 * its open flag. It is then either driven directly or played against a board process. In the
 * direct tests, small subclasses expose the protected start, stop and data handler,
 * `is_not_responding` makes board calls fail at once, and synthetic packets go straight to the
 * handler, with the plotted lines read back by reflection. The board tests start a shell script
 * that reports its port, connect the UART bridge by clicking its dialog from a timer, press the
 * real toolbar buttons, and pump the message loop until the board's log shows the expected
 * application and stream events. All tests share the driver and UART singletons and static view
 * flags, so each one resets what it changed in a `finally`.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using Xunit;
using ZedGraph;

namespace VSMTool.Tests
{
    /// <summary>The ECG view with its play, stop and data handler reachable, as the view base calls them.</summary>
    class ECGViewUnderTest : Analog.Views.ECG
    {
        /// <summary>
        /// Passes a NONE view value by reference because `OnClickStart` takes one. Whatever the
        /// start writes back into it is dropped; only the bool the start returns reaches the test.
        /// </summary>
        public bool Play()
        {
            DriverClass.CurrentView cv = DriverClass.CurrentView.NONE;
            return OnClickStart(ref cv);
        }

        public bool Stop()
        {
            return OnClickStop();
        }

        /// <summary>
        /// Returns the handler's bool, which these tests treat as "the packet became a plotted
        /// sample": false for a negative signal and for samples used as the Q-offset baseline.
        /// </summary>
        public bool Handle(DataPacketClass packet)
        {
            return DataHandler(packet);
        }
    }

    /// <summary>The AD7689 view with its play, stop and data handler reachable, as the view base calls them.</summary>
    class AD7689ViewUnderTest : AD7689
    {
        /// <summary>
        /// Same wrappers as on the ECG view, so the AD7689 tests can start, stop and feed the view
        /// without its toolbar.
        /// </summary>
        public bool Play()
        {
            DriverClass.CurrentView cv = DriverClass.CurrentView.NONE;
            return OnClickStart(ref cv);
        }

        public bool Stop()
        {
            return OnClickStop();
        }

        public bool Handle(DataPacketClass packet)
        {
            return DataHandler(packet);
        }
    }

    /// <summary>The BCM view with its play, stop and data handler reachable, as the view base calls them.</summary>
    class BCMViewUnderTest : BCM
    {
        /// <summary>
        /// Same wrappers again, for the BCM view.
        /// </summary>
        public bool Play()
        {
            DriverClass.CurrentView cv = DriverClass.CurrentView.NONE;
            return OnClickStart(ref cv);
        }

        public bool Stop()
        {
            return OnClickStop();
        }

        public bool Handle(DataPacketClass packet)
        {
            return DataHandler(packet);
        }
    }

    /// <summary>
    /// The ECG view (the AD8233 ECG on an ADPD4000 slot) as the main window opens it through the view
    /// host, fed slot data packets as the driver hands them over, its heart rate from the QRS detector plug-in.
    /// </summary>
    [Collection("DeviceLink")]
    public class ECGViewTests
    {
        /// <summary>
        /// The name under which the host lists, opens, closes and returns the loaded ECG view.
        /// </summary>
        const string ViewName = "AD8233 ECG App";
        /// <summary>
        /// The same singleton the receive tests feed. The shared "DeviceLink" collection keeps
        /// these test classes from running at once, because both change its flags and queues.
        /// </summary>
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;

        /// <summary>
        /// Reads a field by name, usually a private plot line or control of the view.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            // Walks from the runtime type up through the base types. `GetField` on a derived type
            // does not return a base type's private fields, so a field declared on
            // `Analog.Views.ECG` is found only when the loop reaches that type from
            // `ECGViewUnderTest`.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            // Thrown when no type in the chain declares the name. A field of another type fails
            // the cast instead.
            throw new MissingFieldException(name);
        }

        /// <summary>One slot A packet: the signal of channel 1 where the driver puts it.</summary>
        static DataPacketClass SlotPacket(double signal)
        {
            // A fresh packet with every value left at its default; only the one slot entry is set.
            DataPacketClass packet = new DataPacketClass();
            // The driver's start index of slot A's data in the packet. The signal goes at the
            // entry after it, the one for channel 1.
            int index = DriverClass.Instance.GetCoolidgeSampleIndex(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A);
            packet.ADPDCL_DATA[index + 1] = signal;
            return packet;
        }

        /// <summary>75 bpm at 250 Hz: an R wave every 200 samples on a wandering baseline.</summary>
        static double SyntheticEcg(int n)
        {
            // A baseline of 2048 with a 40-count wander at 0.3 Hz. Samples 100 to 109 of each 200
            // add a triangle peaking at +800 at phase 105; phase 103, for example, adds 800 × (1 −
            // 2/5) = 480. With 200 samples per beat at 250 Hz, that is 0.8 s, or 75 bpm.
            double x = 2048 + 40 * Math.Sin(2 * Math.PI * 0.3 * n / 250.0);
            int phase = n % 200;
            if (phase >= 100 && phase < 110)
                x += 800 * (1 - Math.Abs(phase - 105) / 5.0);
            return x;
        }

        /// <summary>The ECG view refuses to open beside the views that read the same slot stream.</summary>
        static void NoOtherSlotView()
        {
            DriverClass d = DriverClass.Instance;
            // Clears the five open flags on the driver singleton so a left-over flag from another
            // test cannot block the ECG view.
            d.is_adpdclopen = d.is_ppgopen = d.is_ppg_ecgopen = d.is_spo2open = d.is_temperatureopen = false;
        }

        /// <summary>
        /// Returns a playing view, so the caller must pass it to `Close`. The order matters:
        /// `is_not_responding` is set after creation but before the slot choice, so the slot's
        /// register reads fail fast.
        /// </summary>
        ECGViewUnderTest OpenPlaying(Form owner, string ecgType)
        {
            NoOtherSlotView();
            ECGViewUnderTest view = new ECGViewUnderTest();
            Assert.True(view.CreateView(owner, RegisterClass.ADPDRegInstance, 0, 0));
            Application.DoEvents();
            // No board: the slot's register reads and the stream start fail at once.
            uart.is_not_responding = true;
            // No board fills the slot selector here, so the slot name is added by hand before it
            // is selected.
            view.cmb_getSlot_A.Items.Add("SLOT_A");
            view.cmb_getSlot_A.SelectedItem = "SLOT_A";
            Field<MetroFramework.Controls.MetroComboBox>(view, "cb_ecgtype").SelectedItem = ecgType;
            // Clears the static filter and pass type left by other tests, so the handler sees the
            // raw synthetic samples.
            MathOperation.activeFilterInst = null;
            TemplateViewClass.eFilter_PassType = FILTER_PASSTYPE.NONE;
            // Matches the 250 Hz of the synthetic ECG, so the 200-sample beat gives 75 bpm.
            HighLevelADPDCL.Instance.datarate = 250;
            Assert.True(view.Play());
            return view;
        }

        /// <summary>
        /// Stops before destroying the view. Then it clears the open and play flags the view leaves
        /// on the driver, so the next open is not refused, and restores the UART's responding
        /// state.
        /// </summary>
        void Close(ECGViewUnderTest view)
        {
            view.Stop();
            view.DestroyView(true);
            DriverClass.Instance.is_ecgopen = false;
            DriverClass.Instance.is_ecg_playclicked = false;
            uart.is_not_responding = false;
            view.Dispose();
            // The test already disposed the view, so its finalizer is not needed.
            GC.SuppressFinalize(view);
            // The view's shared form (built with the class) is left without its finalizer too: the
            // program destroys its views at exit, the test host would stop it from the finalizer thread.
            Analog.Views.ECG.Instance.Dispose();
        }

        [Fact]
        public void ECGView_OpenedByTheHost_PlotsTheSlotAndGivesTheHeartRateOfTheQRSDetector()
        {
            // The host is a process-wide singleton; the other view tests use the same instance.
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            ViewHostCleanup.AtUnload();
            Assert.True(host.IsViewAvailable(ViewName));
            NoOtherSlotView();
            using (Form owner = new Form())
            {
                owner.Show();
                // The callback given to the host does nothing here.
                Assert.True(host.OpenView(ViewName, owner, RegisterClass.ADPDRegInstance, name => { }, 0, 0));
                Application.DoEvents();
                // Opening through the host sets the driver's ECG open flag. The flag is cleared
                // after the close so the second part of the test starts from a closed state.
                Assert.True(DriverClass.Instance.is_ecgopen);
                host.CloseView(ViewName);
                DriverClass.Instance.is_ecgopen = false;
            }

            using (Form owner = new Form())
            {
                owner.Show();
                ECGViewUnderTest view = OpenPlaying(owner, "MONITOR");
                try
                {
                    // 3000 samples: 12 s at 250 Hz, or 15 beats of 200 samples.
                    const int samples = 250 * 12;
                    for (int n = 0; n < samples; n++)
                        Assert.True(view.Handle(SlotPacket(SyntheticEcg(n))));

                    // The plot keeps the last 500 samples (its rolling buffer), x counting the samples.
                    IPointList ecg = Field<LineItem>(view, "ECGLine").Points;
                    // After 3000 samples only the last 500 remain, so index 0 holds sample 2500
                    // and the last point has X = 2999.
                    Assert.Equal(500, ecg.Count);
                    Assert.Equal(samples - 1, ecg[ecg.Count - 1].X);
                    Assert.Equal(SyntheticEcg(samples - 1), ecg[ecg.Count - 1].Y, 6);
                    // Index 105 holds sample 3000 − 500 + 105 = 2605, which checks that the buffer
                    // keeps the samples in order with their Y values unchanged.
                    Assert.Equal(SyntheticEcg(samples - 500 + 105), ecg[105].Y, 6);
                    // 60 × 250 / 200 = 75. The UART singleton's rate field and the rate label must
                    // both show it.
                    Assert.Equal(75, uart.ECGHR);
                    Assert.Equal("75", Field<System.Windows.Forms.Label>(view, "lbl_hr").Text);
                    // The rate trace gets at least one point, and the latest point is the same 75.
                    IPointList hr = Field<LineItem>(view, "HRLine").Points;
                    Assert.True(hr.Count > 0);
                    Assert.Equal(75.0, hr[hr.Count - 1].Y);
                }
                finally
                {
                    Close(view);
                }
            }
        }

        [Fact]
        public void ECGView_WithABandPassFilterOn_StillGivesTheHeartRateOfTheQRSDetector()
        {
            using (Form owner = new Form())
            {
                owner.Show();
                ECGViewUnderTest view = OpenPlaying(owner, "MONITOR");
                try
                {
                    // The filter box's band pass: its output swings below zero around the R waves.
                    BandPassFiter filter = new BandPassFiter();
                    // The filter object the view's filter box builds.
                    filter.CreateFilter(51, 250, 0.5, 40);
                    // Installed as the static active filter for this test only; the `finally`
                    // clears it so later tests are not filtered. The rate must still come out at
                    // 75.
                    MathOperation.activeFilterInst = filter;
                    for (int n = 0; n < 250 * 12; n++)
                        Assert.True(view.Handle(SlotPacket(SyntheticEcg(n))));

                    Assert.Equal(75, uart.ECGHR);
                }
                finally
                {
                    MathOperation.activeFilterInst = null;
                    Close(view);
                }
            }
        }

        [Fact]
        public void ECGView_PlaysTheBoardsECGSlot_PlotsItAndShowsTheHeartRate_StopStopsTheSlotStream()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            ViewHostCleanup.AtUnload();
            NoOtherSlotView();
            // `IsType` both checks that the host's loaded ECG view has this exact type and returns
            // it cast, so its controls can be driven directly.
            Analog.Views.ECG view = Assert.IsType<Analog.Views.ECG>(host.GetLoadedView(ViewName));
            // The folder one level above the test output, from which the board script's relative
            // path is built.
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            // An empty temporary file the board script writes its event log to; `boardLog` rereads
            // it whole on each call.
            string log = Path.GetTempFileName();
            // An ADPD4x00 board whose slot A carries the AD8233 ECG (72 bpm).
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(repo, "stubs/device/start-board.sh") + " 32 " + log + " --adpd-chip-id 0xc0 --ecg-slot A")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the script prints its first line, which must start with "BOARD READY"
            // followed by the serial port.
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            Form owner = new Form();
            Func<string> boardLog = () => File.ReadAllText(log);
            string logDir = Path.Combine(Path.GetTempPath(), "ecglog_" + Guid.NewGuid().ToString("N"));
            string oldLogDir = uart.LogDir;
            // Runs the WinForms message loop in 20 ms steps until the condition holds or the time
            // runs out. It never fails by itself; the asserts after it do.
            Action<Func<bool>, int> pump = (until, ms) =>
            {
                Stopwatch sw = Stopwatch.StartNew();
                while (!until() && sw.ElapsedMilliseconds < ms)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            };
            try
            {
                // The port is the rest of the ready line after the prefix.
                Analog.ASICBridge.UartBridge.Connect.connectedComport = line.Substring("BOARD READY ".Length).Trim();
                uart.UDP_Connect = false;
                uart.connectshow = false;
                uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
                // `ConnectBridge` shows the bridge's connect dialog. This timer ticks while
                // `ConnectBridge` runs, finds the visible dialog, stops itself so it clicks only
                // once, and presses the dialog's accept button.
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
                // The same call the receive tests make before they feed data.
                uart.EQ_Thread_start();
                owner.Show();
                Assert.True(host.OpenView(ViewName, owner, rc, data => { }, 0, 0));
                Application.DoEvents();

                // The board's slots fill the slot selector; slot A and the monitor type are chosen, then Play.
                Assert.Equal(new object[] { "PLOT_OFF", "SLOT_A", "SLOT_B" }, view.cmb_getSlot_A.Items.Cast<object>().ToArray());
                // Both are reset first, so the two asserts below prove that the slot selection
                // itself set them.
                UVCalculation.isuVInitDone = false;
                uart.slotA_ADPDCL.Decimation = 0;
                view.cmb_getSlot_A.SelectedItem = "SLOT_A";
                // The slot choice loads the ADPD4000 slots' uV parameters the uV conversion reads by slot name.
                Assert.True(UVCalculation.isuVInitDone);
                Assert.True(uart.slotA_ADPDCL.Decimation >= 1);
                Field<MetroFramework.Controls.MetroComboBox>(view, "cb_ecgtype").SelectedItem = "MONITOR";
                MathOperation.activeFilterInst = null;
                TemplateViewClass.eFilter_PassType = FILTER_PASSTYPE.NONE;
                // Presses the toolbar's Play item as a user would, so the view base's own start
                // path runs rather than the test wrapper.
                view.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripPlay").PerformClick();
                System.Windows.Forms.Label hrLabel = Field<System.Windows.Forms.Label>(view, "lbl_hr");
                // 72 bpm at the slot's 50 Hz: an RR interval of 41 or 42 samples, 71 or 73 bpm.
                Func<bool> rateShown = () => int.TryParse(hrLabel.Text, out int bpm) && bpm >= 70 && bpm <= 74;
                // Waits up to 20 s for the label to show a rate in the accepted band.
                pump(rateShown, 20000);
                // The board's log shows the application started and one subscriber on its stream,
                // which proves the Play reached the board.
                Assert.Contains("C110 started", boardLog());
                Assert.Contains("stream C211 subscribers 1", boardLog());

                // The ECG trace is the board's (R waves about 9000 LSBs over a 32768 baseline), the rate about 72 bpm.
                IPointList ecg = Field<LineItem>(view, "ECGLine").Points;
                Assert.True(ecg.Count > 50, ecg.Count.ToString());
                double[] ys = Enumerable.Range(0, ecg.Count).Select(i => ecg[i].Y).ToArray();
                // The trace must contain the board's R waves, with a maximum above 37768, and a
                // minimum near the 32768 baseline.
                Assert.True(ys.Max() > 32768 + 5000 && ys.Min() > 28000 && ys.Min() < 34000, ys.Min() + " " + ys.Max());
                Assert.True(rateShown(), hrLabel.Text);
                // The rate label replaces the waiting indicator once a rate came.
                Assert.True(hrLabel.Visible);

                // The log button on a board with PS: the log is named from the board's clock (set here to 2 January,
                // 03:04:00) as the button reads it, the name the board gives the log the FS subscribe starts.
                uart.Send_EncodedCmd(new byte[] { 0xC7, 0x03, 0xC5, 0x00, 0x00, 21, 0, 0, 0x42, 0, 0xE4, 0x07, 1, 2, 3, 4, 0, 0, 0, 0, 0 });
                // Waits up to 5 s for the board to log that its clock was set, before the log
                // button reads that clock.
                pump(() => boardLog().Contains("clock set to 2020-01-02 03:04:00"), 5000);
                // The log button proceeds only as it would on a board with PS.
                uart.is_no_ps = false;
                // A fresh temporary folder; the `finally` restores the old path and deletes this
                // one.
                uart.LogDir = logDir;
                // (the button's own path: with VSM_TYPE HC the view hides the button)
                view.Log_UIUpdate(1);
                pump(() => Directory.Exists(logDir) && Directory.GetFiles(logDir, "01020BE0.m2m2", SearchOption.AllDirectories).Any(), 8000);
                Assert.Contains("log file 01020BE0.LOG", boardLog());
                Assert.Single(Directory.GetFiles(logDir, "01020BE0.m2m2", SearchOption.AllDirectories));
                view.Log_UIUpdate(0);
                uart.closerawdata();

                view.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripStop").PerformClick();
                // Waits up to 5 s for the board to log that the application stopped. The asserts
                // then check the stream has no subscribers and the application is stopped.
                pump(() => boardLog().Contains("C110 stopped"), 5000);
                Assert.Contains("stream C211 subscribers 0", boardLog());
                Assert.Contains("C110 stopped", boardLog());
            }
            finally
            {
                // The close and disconnect run even after a failed assert, so the next test does
                // not find the view open or the bridge connected.
                host.CloseView(ViewName);
                Application.DoEvents();
                DriverClass.Instance.is_ecgopen = false;
                DriverClass.Instance.is_ecg_playclicked = false;
                rc.DisconnectBridge();
                uart.is_not_responding = false;
                uart.is_xmlinitialized = false;
                uart.LogDir = oldLogDir;
                if (Directory.Exists(logDir))
                    Directory.Delete(logDir, true);
                // The next view finds the chip of its own board.
                DriverClass.Instance.chipid = uart.chipid = 0;
                owner.Dispose();
                // The board process is ended only if it is still running, then given up to 5 s to
                // exit before its log file is deleted.
                if (!board.HasExited)
                {
                    // Runs `kill` on the board's process id and waits for that command to finish.
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                File.Delete(log);
                ViewFinalizers.KeepViewsToProcessEnd(Analog.Views.ECG.Instance);
            }
        }

        [Fact]
        public void ECGView_DataRules_NegativeSamplesAreDropped_OffECGTypeGivesNoRate_QOffsetTakesTheBaselineOff()
        {
            using (Form owner = new Form())
            {
                owner.Show();
                // The ECG type is "OFF", so the rate check below runs with the detector not
                // consulted.
                ECGViewUnderTest view = OpenPlaying(owner, "OFF");
                try
                {
                    LineItem line = Field<LineItem>(view, "ECGLine");
                    // A negative signal is no sample.
                    Assert.False(view.Handle(SlotPacket(-5)));
                    Assert.Equal(0, line.Points.Count);

                    // With the ECG type off the detector is not asked: the samples plot, the rate stays 0.
                    uart.ECGHR = -1;
                    for (int n = 0; n < 250 * 4; n++)
                        view.Handle(SlotPacket(SyntheticEcg(n)));
                    // 1000 samples give a last X of 999, so the rejected negative sample did not
                    // advance the sample count.
                    Assert.Equal(250 * 4 - 1, line.Points[line.Points.Count - 1].X);
                    Assert.Equal(0, uart.ECGHR);

                    // Q-offset: the first samples make the baseline and are not plotted; later ones plot less it.
                    object graph = Field<object>(view, "zedGraph_ECG");
                    // The graph is reached as an `object`, so its `IsQoffset` property is set by
                    // reflection.
                    graph.GetType().GetProperty("IsQoffset").SetValue(graph, true);
                    // The number of samples the view averages into its baseline, read from the
                    // view, not assumed.
                    int baselineCount = Field<int>(view, "sampleQOffset");
                    for (int n = 0; n < baselineCount; n++)
                        Assert.False(view.Handle(SlotPacket(1000 + 2 * n)));
                    Assert.Equal(250 * 4 - 1, line.Points[line.Points.Count - 1].X);
                    // The mean of 1000 + 2n for n from 0 to count − 1 is 1000 + (count − 1). With
                    // a count of 4, for example, 1000, 1002, 1004 and 1006 average to 1003.
                    double baseline = 1000 + (baselineCount - 1);
                    Assert.True(view.Handle(SlotPacket(1500)));
                    // The first sample after the baseline plots with the baseline subtracted.
                    Assert.Equal(1500 - baseline, line.Points[line.Points.Count - 1].Y, 6);
                }
                finally
                {
                    Close(view);
                }
            }
        }
    
        /// <summary>The temperature the AD7689 view gives for an NTC count (its divider and beta equation).</summary>
        static double NtcCelsius(double count)
        {
            // The count is scaled to volts over a 2.5 V, 16-bit range. The value x = v / (2.5 − v)
            // is taken from the divider and multiplied by 390000/470000, and the beta equation
            // (beta 4025, reference 298.16 K) turns it into degrees. For a count of 32767.5, v =
            // 1.25, x = 1, and the ratio is about 0.83, which gives about 302.3 K, or about 29.2
            // °C.
            double v = 2.5 / 65535 * count;
            double r = (390000.0 / 470000.0) * (v / (2.5 - v));
            // Cast to float so the expected value carries the same single precision as the view's
            // result.
            return (float)((4025 * (273.16f + 25)) / (4025 + Math.Log(r) * (273.16f + 25)) - 273.15f);
        }

        [Fact]
        public void AD7689View_OpenedByTheHost_PlotsTheECGAndHeartRateOfTheBoardAndTheNtcTemperatures()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            ViewHostCleanup.AtUnload();
            DriverClass d = DriverClass.Instance;
            // These three open flags are cleared so the AD7689 view is not refused beside the ECG
            // or BCM views.
            d.is_ecgopen = d.is_ppg_ecgopen = d.is_bcmopen = false;
            Assert.True(host.IsViewAvailable("AD7689 View"), "listed");
            // An ECG board: the view lists its electrode types (case, lateral).
            M2M2UARTTransferClass.VSM_TYPE boardKind = uart.e_vsmtype;
            uart.e_vsmtype = M2M2UARTTransferClass.VSM_TYPE.VSM_ECG;
            using (Form owner = new Form())
            {
                owner.Show();
                Assert.True(host.OpenView("AD7689 View", owner, RegisterClass.ADPDRegInstance, name => { }, 0, 0), "opened");
                Application.DoEvents();
                // The AD7689 view's open flag is the ECG/EDA one, not `is_ecgopen`.
                Assert.True(d.is_ecg_edaopen, "open flag");
                host.CloseView("AD7689 View");
                d.is_ecg_edaopen = false;
            }

            using (Form owner = new Form())
            {
                owner.Show();
                AD7689ViewUnderTest view = new AD7689ViewUnderTest();
                Assert.True(view.CreateView(owner, RegisterClass.ADPDRegInstance, 0, 0));
                Application.DoEvents();
                uart.is_not_responding = true;
                try
                {
                    // Ticked before Play, so the play includes the temperature stream and the
                    // handler fills the two temperature lines.
                    Field<MetroFramework.Controls.MetroCheckBox>(view, "cb_temp").Checked = true;
                    Assert.True(view.Play());
                    double[] counts = { 30000, 33000, 36000 };
                    for (int i = 0; i < counts.Length; i++)
                    {
                        DataPacketClass packet = new DataPacketClass();
                        // A different ECG value per packet, so the last point (1002) shows the
                        // packets were plotted in order.
                        packet.ECG_DATA = 1000 + i;
                        packet.ECG_DATA_SPORT = -1;
                        packet.ECG_HR_DATA = 72;
                        packet.TEMP_DATA[0] = counts[i];
                        // The second NTC reads 1000 counts higher, so the second temperature line
                        // is checked against its own expected value.
                        packet.TEMP_DATA[1] = counts[i] + 1000;
                        Assert.True(view.Handle(packet));
                    }

                    IPointList ecg = Field<LineItem>(view, "ECG_Line").Points;
                    Assert.Equal(3, ecg.Count);
                    Assert.Equal(1002, ecg[2].Y);
                    IPointList hr = Field<LineItem>(view, "ECG_HR_Line").Points;
                    Assert.Equal(3, hr.Count);
                    Assert.Equal(72, hr[0].Y);
                    IPointList body = Field<LineItem>(view, "TEMP_Line").Points;
                    IPointList board = Field<LineItem>(view, "TEMP_Line_1").Points;
                    Assert.Equal(3, body.Count);
                    for (int i = 0; i < counts.Length; i++)
                    {
                        Assert.Equal(NtcCelsius(counts[i]), body[i].Y, 3);
                        Assert.Equal(NtcCelsius(counts[i] + 1000), board[i].Y, 3);
                    }
                    // A higher count is a larger NTC resistance: a colder reading.
                    Assert.True(body[2].Y < body[0].Y);

                    // Stop clears the temperature plot and frees the stream choices for the next start.
                    Assert.True(view.Stop());
                    // `body` is the line's live point list, so the count read after the stop shows
                    // the clear.
                    Assert.Equal(0, body.Count);
                    Assert.False(Field<bool>(view, "is_play_started"));
                }
                finally
                {
                    // Calling stop a second time lets the cleanup run the same whether or not the
                    // test stopped the view.
                    view.Stop();
                    view.DestroyView(true);
                    d.is_ecg_edaopen = false;
                    d.is_ecg_eda_playclicked = false;
                    uart.is_not_responding = false;
                    uart.e_vsmtype = boardKind;
                    view.Dispose();
                    GC.SuppressFinalize(view);
                }
            }
        }
    
        [Fact]
        public void AD7689View_OnTheHCBoard_PlaysTheBoardsEcgEdaAndTemperatureApplications_StopStopsThem()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            ViewHostCleanup.AtUnload();
            DriverClass d = DriverClass.Instance;
            d.is_ecgopen = d.is_ppg_ecgopen = d.is_bcmopen = false;
            AD7689 view = Assert.IsType<AD7689>(host.GetLoadedView("AD7689 View"));
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            string log = Path.GetTempFileName();
            // The same board script with another port argument and no ECG-slot options.
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(repo, "stubs/device/start-board.sh") + " 33 " + log)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            M2M2UARTTransferClass.VSM_TYPE boardKind = uart.e_vsmtype;
            string oldLogDir = uart.LogDir, logDir = Path.Combine(Path.GetTempPath(), "ad7689log_" + Guid.NewGuid().ToString("N"));
            Form owner = new Form();
            Func<string> boardLog = () => File.ReadAllText(log);
            Action<Func<bool>, int> pump = (until, ms) =>
            {
                Stopwatch sw = Stopwatch.StartNew();
                while (!until() && sw.ElapsedMilliseconds < ms)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            };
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
                // The program's default board kind: the view's open runs to its end (its electrode list is the ECG
                // board's) and loads the AD5940 configuration the setting names.
                uart.e_vsmtype = M2M2UARTTransferClass.VSM_TYPE.HC;
                owner.Show();
                Assert.True(host.OpenView("AD7689 View", owner, rc, data => { }, 0, 0));
                Application.DoEvents();
                Assert.True(d.is_ecg_edaopen);
                // Checks one word of the device configuration the open loaded.
                Assert.Equal(0x00080000u, Analog.CfgSupport.DevCfgClass.Instance.m_configFile32bit[0x2000]);

                // Ticking all three boxes before Play makes the start run all three applications.
                foreach (string box in new[] { "cb_ecg", "cb_eda", "cb_temp" })
                    Field<MetroFramework.Controls.MetroCheckBox>(view, box).Checked = true;
                view.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripPlay").PerformClick();
                IPointList ecg = Field<LineItem>(view, "ECG_Line").Points;
                IPointList body = Field<LineItem>(view, "TEMP_Line").Points;
                IPointList eda = Field<LineItem>(view, "EDA_Line_Module").Points;
                // Waits up to 15 s for more than 300 ECG points and at least two temperature
                // points.
                pump(() => ecg.Count > 300 && body.Count >= 2, 15000);
                // Each ticked stream's application is started and its stream subscribed.
                foreach (string app in new[] { "C301", "C302", "C306" })
                    Assert.Contains(app + " started (1)", boardLog());
                foreach (string stream in new[] { "C401", "C402", "C406" })
                    Assert.Contains("stream " + stream + " subscribers 1", boardLog());
                // No start or subscribe went to an empty address.
                Assert.DoesNotContain("no application at address 0000", boardLog());

                // The board's ECG (R waves about 9000 over 32768), its NTC temperatures (about 33 and 25 degrees) and its
                // skin impedance (about 20000 - 3000j, divided by 1e9 as the view does for this board).
                double[] ys = Enumerable.Range(0, ecg.Count).Select(i => ecg[i].Y).ToArray();
                Assert.True(ys.Max() > 38000 && ys.Min() > 28000, ys.Min() + " " + ys.Max());
                Assert.InRange(body[body.Count - 1].Y, 32.0, 34.0);
                Assert.InRange(Field<LineItem>(view, "TEMP_Line_1").Points[0].Y, 24.0, 26.0);
                // Only the packets with EDA parts plot: no point of the packets between them (the handler's 1 + 0j).
                Assert.True(eda.Count > 5);
                // Each plotted EDA point lies in the range the comment above works out.
                Assert.All(Enumerable.Range(0, eda.Count), i => Assert.InRange(eda[i].Y, 1.3e-5, 2.1e-5));

                // Log on, then off: the raw log, converted to JSON and then CSV; the ECG rows carry each sample with the
                // packet's lead status and the board's rate.
                uart.LogDir = logDir;
                view.Log_UIUpdate(1);
                // Waits until some raw log file has grown past 3000 bytes, so the converted CSV
                // has enough rows.
                pump(() => Directory.Exists(logDir) && Directory.GetFiles(logDir, "*.m2m2", SearchOption.AllDirectories).Any(f => new FileInfo(f).Length > 3000), 8000);
                view.Log_UIUpdate(0);
                // `Single` requires exactly one ECG stream CSV under the log folder.
                string[] rows = File.ReadAllLines(Directory.GetFiles(logDir, "*_ECGAppStream.csv", SearchOption.AllDirectories).Single());
                Assert.Equal("Epoch Delta TS,ecg,ecgFiltered,leadon,hr", rows[0]);
                Assert.True(rows.Length > 100, rows.Length.ToString());
                // Column 1 is the raw ECG sample; each row must end with lead status 1 and the
                // board's rate of 72.
                Assert.All(rows.Skip(1), r => Assert.InRange(int.Parse(r.Split(',')[1]), 28000, 45000));
                Assert.All(rows.Skip(1), r => Assert.EndsWith(",1,72", r));

                view.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripStop").PerformClick();
                // Waits up to 5 s for the last application in the list to stop; the asserts then
                // check that every stream lost its subscriber.
                pump(() => boardLog().Contains("C306 stopped"), 5000);
                foreach (string stream in new[] { "C401", "C402", "C406" })
                    Assert.Contains("stream " + stream + " subscribers 0", boardLog());
                Assert.Contains("C306 stopped (0)", boardLog());
            }
            finally
            {
                host.CloseView("AD7689 View");
                Application.DoEvents();
                d.is_ecg_edaopen = false;
                d.is_ecg_eda_playclicked = false;
                rc.DisconnectBridge();
                uart.is_not_responding = false;
                uart.e_vsmtype = boardKind;
                uart.LogDir = oldLogDir;
                if (Directory.Exists(logDir))
                    Directory.Delete(logDir, true);
                owner.Dispose();
                if (!board.HasExited)
                {
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                File.Delete(log);
                ViewFinalizers.KeepViewsToProcessEnd(view);
            }
        }

        [Fact]
        public void BCMView_OpenedByTheHost_PlotsTheImpedanceMagnitudeAndPhaseOfTheBoardsRealAndImaginaryParts()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            ViewHostCleanup.AtUnload();
            Assert.True(host.IsViewAvailable("BCM View"));
            using (Form owner = new Form())
            {
                owner.Show();
                Assert.True(host.OpenView("BCM View", owner, RegisterClass.ADPDRegInstance, name => { }, 0, 0));
                Application.DoEvents();
                Assert.True(DriverClass.Instance.is_bcmopen);
                host.CloseView("BCM View");
                DriverClass.Instance.is_bcmopen = false;
            }

            using (Form owner = new Form())
            {
                owner.Show();
                BCMViewUnderTest view = new BCMViewUnderTest();
                Assert.True(view.CreateView(owner, RegisterClass.ADPDRegInstance, 0, 0));
                Application.DoEvents();
                uart.is_not_responding = true;
                try
                {
                    Assert.True(view.Play());
                    // The board sends the parts in 1/1024 ohm: 500 - 50j ohm, then 300 + 400j ohm.
                    foreach (double[] z in new[] { new[] { 500.0, -50.0 }, new[] { 300.0, 400.0 } })
                    {
                        DataPacketClass packet = new DataPacketClass();
                        // The parts are scaled by 1024 here, as the board sends them.
                        packet.m_BCM_DATA.real = z[0] * 1024;
                        packet.m_BCM_DATA.imaginary = z[1] * 1024;
                        view.Handle(packet);
                    }
                    // Pumps the message loop once before the lines and label are read.
                    Application.DoEvents();

                    // Impedance shown (the default): |Z| and its angle in degrees (the code's 180/3.14).
                    IPointList module = Field<LineItem>(view, "Line_Module").Points;
                    IPointList phase = Field<LineItem>(view, "Line_Phase").Points;
                    Assert.Equal(2, module.Count);
                    // |500 − 50j| = √252500 ≈ 502.49, and |300 + 400j| = 500.
                    Assert.Equal(Math.Sqrt(500 * 500 + 50 * 50), module[0].Y, 6);
                    Assert.Equal(500.0, module[1].Y, 6);
                    // The expected phase uses the view's 180/3.14 rather than 180/π. For 300 +
                    // 400j, atan2 gives 0.9273 rad, which is 53.16° here against 53.13° with π;
                    // −50 over 500 gives about −5.71°.
                    Assert.Equal(Math.Atan2(-50, 500) * (180 / 3.14), phase[0].Y, 6);
                    Assert.Equal(Math.Atan2(400, 300) * (180 / 3.14), phase[1].Y, 6);
                    // The label shows the latest real part in ohms, back from 1/1024 ohm, with two
                    // decimals.
                    Assert.Equal("300.00", Field<MetroFramework.Controls.MetroLabel>(view, "lbl_real").Text);
                }
                finally
                {
                    // Runs whether or not the asserts passed, so the BCM flags and the UART's
                    // responding state are reset for later tests.
                    view.Stop();
                    view.DestroyView(true);
                    DriverClass.Instance.is_bcmopen = false;
                    DriverClass.Instance.is_bcm_playclicked = false;
                    uart.is_not_responding = false;
                    view.Dispose();
                    GC.SuppressFinalize(view);
                }
            }
        }
    }
}
