using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using Xunit;
using ZedGraph;

namespace VSMTool.Tests
{
    /// <summary>The long-range proximity view as the main window finds and creates it.</summary>
    [Collection("DeviceLink")]
    public class LongRangeProximityTests
    {
        [Fact]
        public void ViewHostFindsAndBuildsTheLongRangeProximityView()
        {
            // The host lists the view by its unique name among the MEF exports of the program folder.
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            Assert.True(host.IsViewAvailable("Long Range Proximity"));
            IViewsInterface view = host.GetLoadedView("Long Range Proximity");
            // IsType demands exactly LongRangeProximity, not a subclass, so the host must return
            // that class itself.
            LongRangeProximity lrp = Assert.IsType<LongRangeProximity>(view);
            Assert.Equal(ViewType.EXTERNAL, lrp.GetViewType);

            // Its controls stand: the designer code creates the graphs and the slot buttons its handlers use.
            Form form = lrp;
            Assert.NotNull(form.Controls.Find("zedGraphMRP_XY", true).FirstOrDefault());
            Assert.NotNull(form.Controls.Find("radioButton2", true).FirstOrDefault());

            ViewFinalizers.KeepViewsToProcessEnd(LongRangeProximity.Instance);
        }

        [Fact]
        public void LongRangeProximityPlaysSlotAFourChannelsIntoTheRatioGraph()
        {
            string repoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            LongRangeProximity view = Assert.IsType<LongRangeProximity>(host.GetLoadedView("Long Range Proximity"));
            string log = Path.GetTempFileName();
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(repoRoot, "stubs/device/start-board.sh") + " 74 " + log)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            Form owner = new Form();
            try
            {
                Analog.ASICBridge.UartBridge.Connect.connectedComport = line.Substring("BOARD READY ".Length).Trim();
                uart.UDP_Connect = false;
                uart.connectshow = false;
                uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
                // The connect dialog holds this thread while ConnectBridge waits; the timer's Tick
                // still runs on this message loop every 200 ms, and stopping before the click
                // keeps a second tick from pressing the button again.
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
                Assert.True(host.OpenView("Long Range Proximity", owner, rc, data => { }, 0, 0));
                Application.DoEvents();

                // Play: slot A in 4-channel mode (SET_SLOT 0x01), the ADPD application started and its
                // stream subscribed; each sample's X and Y ratios of the four channels reach the XY graph.
                Form form = view;
                // The proximity indicators' colours are set on the view's thread, the reader's included.
                var coloredOn = new System.Collections.Concurrent.ConcurrentBag<int>();
                // Each colour change records its managed thread id; the check further down
                // requires all of them to equal the test's UI thread.
                foreach (string name in new[] { "btProxiXYI1", "btProxiXYI2" })
                    form.Controls.Find(name, true).Single().BackColorChanged += (s, e) => coloredOn.Add(Thread.CurrentThread.ManagedThreadId);
                form.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripPlay").PerformClick();
                Control graph = form.Controls.Find("zedGraphMRP_XY", true).Single();
                // GraphPane is read by reflection, so the test needs only the control's property,
                // not its concrete type.
                GraphPane xy = (GraphPane)graph.GetType().GetProperty("GraphPane").GetValue(graph, null);
                Stopwatch sw = Stopwatch.StartNew();
                // Waits at most 8000 ms in 20 ms steps; DoEvents lets updates marshalled to the UI
                // run. A timeout simply falls through to the asserts below, which then fail.
                while (!(xy.CurveList.Count > 0 && xy.CurveList[0].Points.Count > 10) && sw.ElapsedMilliseconds < 8000)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                string boardLog = File.ReadAllText(log);
                Assert.Contains("cmd=46 status=00 payload=0100", boardLog);
                Assert.Contains("C101 started", boardLog);
                IPointList points = xy.CurveList[0].Points;
                Assert.True(points.Count > 10);
                // A ratio of two channel differences to their sums lies within -1..1.
                Assert.All(Enumerable.Range(0, points.Count), i => Assert.InRange(points[i].X, -1.0, 1.0));
                // The intensity graph (the four channels' sum) scales to its samples: the last lies within its Y range.
                Control itGraph = form.Controls.Find("zedGraphMRP_It", true).Single();
                GraphPane it = (GraphPane)itGraph.GetType().GetProperty("GraphPane").GetValue(itGraph, null);
                // The lambda reads the curve afresh on each call because points keep arriving
                // while the loop pumps; no curve or no points counts as out of range.
                Func<bool> inRange = () => it.CurveList.Count > 0 && it.CurveList[0].Points.Count > 0 &&
                    it.CurveList[0].Points[it.CurveList[0].Points.Count - 1].Y >= it.YAxis.Scale.Min &&
                    it.CurveList[0].Points[it.CurveList[0].Points.Count - 1].Y <= it.YAxis.Scale.Max;
                sw.Restart();
                // The axis scale may lag the newest sample, so up to 3000 ms more is allowed
                // before the assert.
                while (!inRange() && sw.ElapsedMilliseconds < 3000)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.True(inRange());
                Assert.NotEmpty(coloredOn);
                Assert.All(coloredOn, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
                form.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripStop").PerformClick();
                sw.Restart();
                // The whole log file is reread on each pass until the stop line appears or 5000 ms
                // pass.
                while (!File.ReadAllText(log).Contains("C101 stopped") && sw.ElapsedMilliseconds < 5000)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.Contains("C101 stopped", File.ReadAllText(log));
            }
            finally
            {
                // The view is closed and its messages run before the host drops it; only then is
                // the bridge disconnected and the flags and chip ids cleared.
                view.Close();
                Application.DoEvents();
                host.CloseView("Long Range Proximity");
                rc.DisconnectBridge();
                uart.is_not_responding = false;
                uart.is_xmlinitialized = false;
                DriverClass.Instance.chipid = uart.chipid = 0;
                owner.Dispose();
                if (!board.HasExited)
                {
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                ViewFinalizers.KeepViewsToProcessEnd(LongRangeProximity.Instance);
                File.Delete(log);
            }
        }
    }
}
