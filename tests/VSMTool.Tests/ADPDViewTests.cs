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
    // Analog.Wpf's namespace ADPD (002's WPF view) would hide the Windows Forms view's class of that name.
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

        [Fact]
        public void ADPDViewPlaysTheBoardStreamAndStops()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            Assert.True(host.IsViewAvailable("ADPD Device"));
            ADPD adpd = Assert.IsType<ADPD>(host.GetLoadedView("ADPD Device"));
            string log = Path.GetTempFileName();
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 71 " + log)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            // Stop drops the ADPD stream queues (play makes new ones): the link is left with its own.
            var queueA = uart.ADPD_QueueSlotA;
            var queueB = uart.ADPD_QueueSlotB;
            Form owner = new Form();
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

                // The board's ADPD runs at 32 kHz / (4 * FSAMPLE 0x28) = 200 Hz, without decimation.
                uart.m2m2_cmd.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                rc.I2CRawSetRegisterValue((byte)0x12, (ushort)0x0028);
                Assert.Equal(0x0028, rc.I2CRawGetRegisterValue((byte)0x12));

                owner.Show();
                Assert.True(host.OpenView("ADPD Device", owner, rc, data => { }, 0, 0));
                Application.DoEvents();
                Assert.True(adpd.Visible);

                // Play: the stream is started and subscribed, and the board's samples reach the graph.
                // The slot modes as the board runs them (slot A sum, 32 bit; slot B off), set on the view.
                ((ComboBox)adpd.Controls.Find("cmb_SlotModeA", true).Single()).SelectedItem = "ADPDDrv_SUM_32";
                ((ComboBox)adpd.Controls.Find("cmb_SlotModeB", true).Single()).SelectedItem = "ADPDDrv_SLOT_OFF";
                ((Button)adpd.Controls.Find("btn_setslotmode", true).Single()).PerformClick();

                ToolbarButton(adpd, "toolStripPlay").PerformClick();
                Control graph = adpd.Controls.Find("zedGraph_ADPD", true).Single();
                GraphPane pane = (GraphPane)graph.GetType().GetProperty("GraphPane").GetValue(graph, null);
                Pump(() => pane.CurveList.Count > 0 && pane.CurveList[0].Points.Count > 10, 8000);
                Assert.True(pane.CurveList[0].Points.Count > 10);
                string boardLog = File.ReadAllText(log);
                Assert.Contains("C101 started", boardLog);
                Assert.Contains("stream C201 subscribers 1", boardLog);
                // The board's pulse: the plotted samples are its values, not a constant.
                double[] ys = Enumerable.Range(0, pane.CurveList[0].Points.Count).Select(i => pane.CurveList[0].Points[i].Y).ToArray();
                Assert.True(ys.All(y => y > 0));
                Assert.True(ys.Distinct().Count() > 1);

                // Stop: the stream is unsubscribed and the sensor stopped.
                ToolbarButton(adpd, "toolStripStop").PerformClick();
                Pump(() => File.ReadAllText(log).Contains("C101 stopped"), 5000);
                boardLog = File.ReadAllText(log);
                Assert.Contains("stream C201 subscribers 0", boardLog);
                Assert.Contains("C101 stopped", boardLog);
            }
            finally
            {
                // Closed as the user closes it (the form only hides), then by the host.
                adpd.Close();
                Application.DoEvents();
                host.CloseView("ADPD Device");
                rc.DisconnectBridge();
                uart.is_not_responding = false;
                uart.ADPD_QueueSlotA = queueA;
                uart.ADPD_QueueSlotB = queueB;
                owner.Dispose();
                if (!board.HasExited)
                {
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                Views7Support.KeepViewsToProcessEnd(ADPD.Instance);
                File.Delete(log);
            }
        }
    }
}
