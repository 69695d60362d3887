using System;
using System.ComponentModel.Composition;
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
    /// <summary>The smoke view as the main window opens it: fed the samples its stream thread hands to its data handler, and playing the board stand-in's ADPD stream.</summary>
    [Collection("DeviceLink")]
    public partial class SmokeViewTests : IClassFixture<SmokeViewTests.ViewClosed>
    {
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
        readonly RegisterClass m_rc = RegisterClass.ADPDRegInstance;


        /// <summary>
        /// Finds the method on TemplateViewClass itself, so only non-public instance methods
        /// declared there can be called. A missing name makes Invoke throw NullReferenceException.
        /// </summary>
        static void Call(object o, string name)
        {
            typeof(TemplateViewClass).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
        }

        /// <summary>
        /// Walks from the object's type up through its base types, because DeclaredOnly hides
        /// inherited fields. Private fields of base classes are therefore found too; a name found
        /// nowhere throws MissingFieldException.
        /// </summary>
        static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null)
                    return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Unlike Field, this looks only at the object's own type and does not walk base types.
        /// </summary>
        static void SetField(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly).SetValue(o, value);
        }

        // Log ADPD on a board without its PS application (PS version 0.0.0): the ADPD frames are marked for the PC log
        // (Log > Start Logging), nothing is subscribed on the board; unticking takes the mark off.
        [Fact]
        public void LogAdpdOnABoardWithoutPSMarksTheAdpdFramesForThePcLog()
        {
            // unmarked starts true, so it only passes when the unticked box really cleared the
            // mark.
            bool marked = false, unmarked = true;
            Exception error = null;
            // is_no_ps is saved before and restored after, so the board-without-PS setting does
            // not leak into later tests.
            bool noPs = uart.is_no_ps;
            uart.is_no_ps = true;
            ViewUiThread.Run(() =>
            {
                try
                {
                    Form owner = new Form();
                    owner.Show();
                    SMOKE view = SMOKE.Instance;
                    view.CreateView(owner, RegisterClass.ADPDRegInstance, 0, 0);
                    CheckBox log = (CheckBox)Field(view, "cb_AdpdLogging");
                    log.Checked = true;
                    marked = uart.is_LogADPDEnable;
                    log.Checked = false;
                    unmarked = uart.is_LogADPDEnable;
                    view.DestroyView();
                    owner.Close();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            uart.is_no_ps = noPs;
            Assert.Null(error);
            Assert.True(marked, "marked for the PC log");
            Assert.False(unmarked, "unmarked");
        }

        // The view's stream thread builds a DataPacketClass per sample (slot A and B, four channels each) and hands it
        // to DataHandler; 128 samples of a 6.25 Hz wave at 50 Hz fill one spectrum.
        [Fact]
        public void SmokeViewPlotsTheSamplesItIsSentAndFindsTheirFrequency()
        {
            // The view must be exported as IViewsInterface, since that is how the host finds it.
            Assert.Contains(typeof(SMOKE).GetCustomAttributes(typeof(ExportAttribute), false).Cast<ExportAttribute>(), e => e.ContractType == typeof(IViewsInterface));
            string name = null;
            bool created = false, shown = false;
            double[] plottedA = null, plottedSumB = null;
            double peakX = 0, dcPlotted = -1;
            string peakLabel = null;
            Exception error = null;
            ViewUiThread.Run(() =>
            {
                try
                {
                    Form owner = new Form();
                    owner.Show();
                    SMOKE view = SMOKE.Instance;
                    name = view.GetName;
                    created = view.CreateView(owner, RegisterClass.ADPDRegInstance, 0, 0);
                    shown = view.Visible;
                    ((ComboBox)Field(view, "cmb_SlotModeA")).SelectedIndex = 0;   // ADPDDrv_4CH_16
                    ((ComboBox)Field(view, "cmb_SlotModeB")).SelectedIndex = 0;
                    ((CheckBox)Field(view, "cb_enableSlotA")).Checked = true;        // the slots' channel boxes follow
                    ((CheckBox)Field(view, "cb_enableSlotB")).Checked = true;
                    ((NumericUpDown)Field(view, "num_FFTSamples")).Value = 128;
                    // With 50 Hz data this gives 25 Hz, and the spectrum's bins are 50 / 128 =
                    // 0.390625 Hz apart. 6.25 Hz therefore falls exactly on bin 16.
                    SetField(view, "SAMP_FREQUENCY", 25.0);                        // half the output data rate, as Update_CutOffFreq gives it
                    // DataHandler is chosen by its single DataPacketClass parameter.
                    MethodInfo handler = typeof(SMOKE).GetMethod("DataHandler", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DataPacketClass) }, null);
                    // Eight samples per period give 16 full periods of the 6.25 Hz wave in channel
                    // 1. Channel 2 is the ramp 200 + i, so its plotted order is checked, and slot
                    // B's channels add up to 1 + 2 + 3 + 4 = 10.
                    for (int i = 0; i < 128; i++)
                    {
                        DataPacketClass packet = new DataPacketClass();
                        double wave = 1000 + 100 * Math.Sin(2 * Math.PI * 6.25 * i / 50.0);
                        packet.ADPD_DATA_A = new double[] { wave, 200 + i, 300, 400 };
                        packet.ADPD_DATA_B = new double[] { 1, 2, 3, 4 };
                        handler.Invoke(view, new object[] { packet });
                    }
                    IPointList ch2A = ((LineItem)Field(view, "x2Line")).Points;
                    plottedA = Enumerable.Range(0, ch2A.Count).Select(k => ch2A[k].Y).ToArray();
                    IPointList sumB = ((LineItem)Field(view, "SumLine_B")).Points;
                    plottedSumB = Enumerable.Range(0, sumB.Count).Select(k => sumB[k].Y).ToArray();
                    IPointList spectrum = ((LineItem)Field(view, "FFT_LineA_Ch1")).Points;
                    // The peak is the point with the largest Y, so a DC term larger than the 6.25
                    // Hz term would fail the assert.
                    PointPair peak = Enumerable.Range(0, spectrum.Count).Select(k => spectrum[k]).OrderByDescending(p => p.Y).First();
                    peakX = peak.X;
                    GraphPane fftPane = (GraphPane)Field(view, "FFT_Pane_A");
                    peakLabel = fftPane.GraphObjList.OfType<TextObj>().Select(t => t.Text).FirstOrDefault();
                    // DC Control: ten samples fill its average, the eleventh is plotted less it.
                    ((CheckBox)Field(view, "cb_DC_Control")).Checked = true;
                    for (int i = 0; i < 11; i++)
                        handler.Invoke(view, new object[] { new DataPacketClass { ADPD_DATA_A = new double[] { 1000, 200, 300, 400 }, ADPD_DATA_B = new double[] { 1, 2, 3, 4 } } });
                    ((CheckBox)Field(view, "cb_DC_Control")).Checked = false;
                    // Channel 2 is 200 in all eleven samples, so the plotted value is 200 − 200 =
                    // 0.
                    dcPlotted = ch2A[ch2A.Count - 1].Y;
                    view.DestroyView();
                    owner.Close();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            Assert.Null(error);
            Assert.Equal("Smoke Device", name);
            Assert.True(created, "created");
            Assert.True(shown, "shown");
            Assert.Equal(Enumerable.Range(0, 128).Select(i => 200.0 + i), plottedA);
            Assert.All(plottedSumB, v => Assert.Equal(10.0, v));
            Assert.Equal(6.25, peakX, 6);
            Assert.Equal("6.25 Hz", peakLabel);
            Assert.Equal(0.0, dcPlotted);
        }

        // Slot mode register 0x11: slot A's code in bits 0..4, slot B's in bits 5..8, in the order of the slot combo boxes.
        [Fact]
        public void SlotModeCodesGiveTheComboBoxEntries()
        {
            // Codes listed in combo-box order. 0x1B9 & 0x1F = 0x19 is index 1 in the A list, and
            // 0x1B9 & 0x1E0 = 0x1A0 is index 1 in the B list. For 0x065 the masks give 0x05 and
            // 0x060, both index 2.
            int[] codesA = { 0x11, 0x19, 0x05, 0x09, 0x00 };
            int[] codesB = { 0x120, 0x1A0, 0x060, 0x0A0, 0x000 };
            int register = 0x1B9;                                  // A 4CH_32, B 4CH_32
            Assert.Equal(1, SMOKE.SlotModeIndex(register & 0x1F, codesA));
            Assert.Equal(1, SMOKE.SlotModeIndex(register & 0x1E0, codesB));
            Assert.Equal(2, SMOKE.SlotModeIndex(0x065 & 0x1F, codesA));     // SUM_16 on both
            Assert.Equal(2, SMOKE.SlotModeIndex(0x065 & 0x1E0, codesB));
            Assert.Equal(-1, SMOKE.SlotModeIndex(0x03, codesA));             // no such mode: the combo box stays
        }

        [Fact]
        public void OperatingModeFollowsGainTrimDimAndPulseMask()
        {
            // Nonzero first two arguments give Normal_SW. With those zero, a third value other
            // than 44645 gives Normal. 44645 with a fourth value of 1 gives DIM. A fourth value of
            // 0 gives Float Amb when the fifth is 15 and Float LED when it is 7.
            Assert.Equal("Normal_SW", SMOKE.OperatingModeName(10, 1056, 44645, 1, 15));
            Assert.Equal("Normal", SMOKE.OperatingModeName(0, 0, 1234, 1, 15));
            Assert.Equal("DIM", SMOKE.OperatingModeName(0, 0, 44645, 1, 15));
            Assert.Equal("Float Amb", SMOKE.OperatingModeName(0, 0, 44645, 0, 15));
            Assert.Equal("Float LED", SMOKE.OperatingModeName(0, 0, 44645, 0, 7));
        }

        /// <summary>Closes each message box as it shows and keeps its text.</summary>
        internal static System.Windows.Forms.Timer BoxCloser(System.Collections.Generic.List<string> boxes)
        {
            // Matches boxes by the type name MessageBoxForm. The Tag stores each box's index, so a
            // box still open at the next tick is not counted twice. DialogResult is set through
            // BeginInvoke, so the box closes after the tick returns. The caller must dispose the
            // returned timer.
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
            closer.Start();
            return closer;
        }

        // "-." is what the max box takes from the keys '-' and '.': Enter tells the value is not valid and puts the last
        // applied max back.
        [Fact]
        public void EnterWithAMinusAndAPointInTheMaxBoxRestoresTheLastMax()
        {
            var boxes = new System.Collections.Generic.List<string>();
            string restored = null;
            Exception error = null;
            ViewUiThread.Run(() =>
            {
                System.Windows.Forms.Timer closer = BoxCloser(boxes);
                try
                {
                    Form owner = new Form();
                    owner.Show();
                    SMOKE view = SMOKE.Instance;
                    view.CreateView(owner, RegisterClass.ADPDRegInstance, 0, 0);
                    Control max = (Control)Field(view, "tb_max");
                    string lastMax = max.Text;
                    max.Text = "-.";
                    // The handler is invoked directly with Enter (13). Exactly one message box
                    // must appear, and the box must end up holding its earlier text.
                    typeof(SMOKE).GetMethod("tb_max_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { max, new KeyPressEventArgs((char)13) });
                    restored = max.Text == lastMax ? "restored" : max.Text;
                    view.DestroyView();
                    owner.Close();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    closer.Dispose();
                }
            });
            Assert.Null(error);
            Assert.Single(boxes);
            Assert.Equal("restored", restored);
        }

        [Fact]
        public void PlayPlotsTheBoardsAdpdStreamAndStopEndsIt()
        {
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 47 /dev/null --adpd-chip-id 0x0A16")
            { UseShellExecute = false, RedirectStandardOutput = true });
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            string port = line.Substring("BOARD READY ".Length).Trim();
            int pointsPlaying = 0, pointsAfterStop = -1, pointsLater = -1;
            double[] values = null;
            bool axisShown = false;
            double axisMax = 0;
            Exception error = null;
            ViewUiThread.Run(() =>
            {
                try
                {
                    Analog.ASICBridge.UartBridge.Connect.connectedComport = port;
                    uart.UDP_Connect = false;
                    uart.connectshow = false;
                    uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
                    // Same connect-dialog clicker as the PPG tests: it stops itself, then accepts
                    // the first visible Connect dialog.
                    var clicker = new System.Windows.Forms.Timer { Interval = 200 };
                    clicker.Tick += (s, e) =>
                    {
                        Form dialog = Application.OpenForms.OfType<Analog.ASICBridge.UartBridge.Connect>().FirstOrDefault(f => f.Visible);
                        if (dialog != null) { clicker.Stop(); dialog.AcceptButton.PerformClick(); }
                    };
                    clicker.Start();
                    Assert.True(m_rc.ConnectBridge("UART Bridge"));
                    clicker.Dispose();
                    uart.EQ_Thread_start();
                    uart.is_xmlinitialized = true;
                    Form owner = new Form();
                    owner.Show();
                    SMOKE view = SMOKE.Instance;
                    Assert.True(view.CreateView(owner, m_rc, 0, 0));
                    // A first run with the slot boxes left blank, stopped: the run after it still redraws its graphs.
                    ((ComboBox)Field(view, "cmb_SlotModeA")).SelectedIndex = -1;
                    ((ComboBox)Field(view, "cmb_SlotModeB")).SelectedIndex = -1;
                    // A play and stop with both slot boxes unset, before the real run.
                    Call(view, "InvokePlay");
                    Application.DoEvents();
                    Call(view, "InvokeStop");
                    // The stand-in streams slot A as a 32-bit sum: that mode is chosen and applied.
                    ((ComboBox)Field(view, "cmb_SlotModeA")).SelectedIndex = 3;   // ADPDDrv_SUM_32
                    ((ComboBox)Field(view, "cmb_SlotModeB")).SelectedIndex = 4;   // ADPDDrv_SLOT_OFF
                    // The set-slot-mode click handler is called with a null sender.
                    typeof(SMOKE).GetMethod("btn_setslotmode_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, EventArgs.Empty });
                    Call(view, "InvokePlay");
                    // Pumps for a fixed 3 s rather than waiting on a condition, then reads
                    // whatever channel 1 plotted.
                    Stopwatch watch = Stopwatch.StartNew();
                    while (watch.ElapsedMilliseconds < 3000)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    IPointList ch1 = ((LineItem)Field(view, "x1Line")).Points;
                    pointsPlaying = ch1.Count;
                    values = Enumerable.Range(0, ch1.Count).Select(k => ch1[k].Y).ToArray();
                    // The Y axis that x1Line is drawn against must be visible, and its maximum
                    // must reach the largest sample.
                    axisShown = ((GraphPane)Field(view, "DataXYPane")).YAxisList[((LineItem)Field(view, "x1Line")).YAxisIndex].IsVisible;
                    axisMax = ((GraphPane)Field(view, "DataXYPane")).YAxisList[((LineItem)Field(view, "x1Line")).YAxisIndex].Scale.Max;
                    Call(view, "InvokeStop");
                    Application.DoEvents();
                    // The point count right after Stop must match the count 500 ms later: nothing
                    // is plotted once the stream has stopped.
                    LineItem after = (LineItem)Field(view, "x1Line");
                    pointsAfterStop = after.Points.Count;
                    Thread.Sleep(500);
                    Application.DoEvents();
                    pointsLater = after.Points.Count;
                    view.DestroyView();
                    owner.Close();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    // Disconnecting and clearing the flag happen inside the run, whatever the
                    // outcome, before the board is killed below.
                    m_rc.DisconnectBridge();
                    uart.is_not_responding = false;
                }
            });
            if (!board.HasExited) { Process.Start("kill", board.Id.ToString()).WaitForExit(); board.WaitForExit(5000); }
            Assert.Null(error);
            Assert.True(pointsPlaying > 20, "points plotted while playing: " + pointsPlaying);
            Assert.True(values.Distinct().Count() > 1, "the pulse varies");
            Assert.True(axisShown, "slot A is plotted against the Y axis shown (no overlap)");
            Assert.True(axisMax >= values.Max(), "the graph is redrawn to its samples: axis up to " + axisMax);
            Assert.Equal(pointsAfterStop, pointsLater);
        }
    }

    public partial class SmokeViewTests
    {
        /// <summary>The single smoke view is disposed once its tests are done, as the main window's disposal does at exit.</summary>
        public sealed class ViewClosed : IDisposable
        {
            /// <summary>
            /// Runs once after every test in the class, because xUnit disposes class fixtures when
            /// the class finishes.
            /// </summary>
            public void Dispose()
            {
                SMOKE.Instance.Dispose();
            }
        }
    }

    /// <summary>
    /// Runs a step of a test on the test's own thread, where the other view tests make their windows too (under
    /// Mono a second window thread makes the windows of the first wait for their map events).
    /// </summary>
    static class ViewUiThread
    {
        /// <summary>
        /// Runs the action synchronously on the caller's thread; no other thread is involved.
        /// </summary>
        public static void Run(Action action)
        {
            action();
        }
    }
}
