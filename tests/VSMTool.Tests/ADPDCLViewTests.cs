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
        public void ADPDCLViewOpensWithTheBoardSlotsAndPlays()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            Assert.True(host.IsViewAvailable("ADPDCL Device"));
            ADPDCL view = Assert.IsType<ADPDCL>(host.GetLoadedView("ADPDCL Device"));
            string log = Path.GetTempFileName();
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 72 " + log)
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
            }
            finally
            {
                if (HighLevelADPDCL.Instance.Visible)
                    HighLevelADPDCL.Instance.Hide();
                view.Close();
                Application.DoEvents();
                host.CloseView("ADPDCL Device");
                rc.DisconnectBridge();
                uart.is_not_responding = false;
                owner.Dispose();
                if (!board.HasExited)
                {
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                Views7Support.KeepViewsToProcessEnd(ADPDCL.Instance, ADPD.Instance);
                File.Delete(log);
            }
        }
    }
}
