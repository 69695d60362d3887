/*
 * Opens the BCM view through the view host against a board process on a serial port, fills in a
 * user profile, presses the view's play button and waits for body composition results, then
 * presses stop. Private controls and plot curves are read through Field. Everything runs on the
 * test thread, so pump calls Application.DoEvents to let the view handle its stream and update its
 * labels. The board's log records application starts, stops and stream subscriptions, and the test
 * checks those entries after play and after stop. The finally block closes the view, clears the
 * driver flags, disconnects the bridge and ends the board.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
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
    /// <summary>
    /// The BCM view as the main window opens it through the view host, played against the board
    /// stand-in: the BCM application's start and stream, the impedance plotted and what the view computes
    /// from the user profile.
    /// </summary>
    [Collection("DeviceLink")]
    public class BCMViewTests
    {
        const string ViewName = "BCM View";
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;

        /// <summary>
        /// Walks from the object's runtime type up through its base types and returns the first
        /// instance field of that name, public or not, cast to T. It throws MissingFieldException
        /// if no type in the chain declares the field.
        /// </summary>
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

        [Fact]
        public void BCMView_PlaysTheBoardsBCMStream_PlotsImpedanceAndShowsFFMFPAndBMI_StopStopsTheApplication()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            ViewHostCleanup.AtUnload();
            // The loaded view is fetched before opening so that its private fields can be read
            // once it is shown.
            BCM view = Assert.IsType<BCM>(host.GetLoadedView(ViewName));
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            string log = Path.GetTempFileName();
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(repo, "stubs/device/start-board.sh") + " 33 " + log)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            Form owner = new Form();
            Func<string> boardLog = () => File.ReadAllText(log);
            // Calls DoEvents every 20 ms until the condition holds or the given milliseconds pass.
            // It returns silently on timeout, so the assertions after it are what fail.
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
                owner.Show();
                Assert.True(host.OpenView(ViewName, owner, rc, data => { }, 0, 0));
                Application.DoEvents();

                // The user profile, metric: 30 years, 70 kg, 175 cm.
                Field<MetroFramework.Controls.MetroTextBox>(view, "tb_participant_id").Text = "P01";
                Field<MetroFramework.Controls.MetroTextBox>(view, "tb_age").Text = "30";
                Field<MetroFramework.Controls.MetroTextBox>(view, "tb_weight").Text = "70";
                Field<MetroFramework.Controls.MetroTextBox>(view, "tb_height").Text = "175";
                // Play is clicked through the tool strip item itself, so the view's own handler
                // starts the BCM application.
                view.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripPlay").PerformClick();
                MetroFramework.Controls.MetroLabel ffm = Field<MetroFramework.Controls.MetroLabel>(view, "lbl_ffm");
                // FFM shows once the real part has kept still for 100 samples (5 s of the board's 20 Hz).
                pump(() => ffm.Text != "--", 20000);
                Assert.Contains("C307 started", boardLog());
                Assert.Contains("stream C407 subscribers 1", boardLog());

                // The board's body at 50 kHz: Z = 500 - 72.65j ohm (+-0.5 breathing): |Z| 505.2, phase -8.27 (180/3.14 a radian).
                IPointList module = Field<LineItem>(view, "Line_Module").Points;
                IPointList phase = Field<LineItem>(view, "Line_Phase").Points;
                Assert.True(module.Count > 0);
                // Only the newest plotted point is checked, against the expected magnitude and
                // phase with a small margin.
                Assert.InRange(module[module.Count - 1].Y, 504.5, 506.0);
                Assert.InRange(phase[phase.Count - 1].Y, -8.4, -8.1);
                // FFM from the configuration's coefficients, R and X and the profile; FP = 100 (weight - FFM) / weight; BMI.
                Assert.InRange(double.Parse(ffm.Text), 57.0, 57.4);
                Assert.InRange(double.Parse(Field<MetroFramework.Controls.MetroLabel>(view, "lbl_fm").Text), 18.0, 18.6);
                Assert.Equal("22.86", Field<MetroFramework.Controls.MetroLabel>(view, "lbl_bmi").Text);

                view.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripStop").PerformClick();
                // Waits up to 5 s for the board to log the stop before its log is checked.
                pump(() => boardLog().Contains("C307 stopped"), 5000);
                Assert.Contains("stream C407 subscribers 0", boardLog());
                Assert.Contains("C307 stopped", boardLog());
            }
            finally
            {
                // Closing the view and clearing the driver's BCM open and play flags keeps later
                // tests from finding this view active. The bridge is disconnected before the board
                // process is killed and its log deleted.
                host.CloseView(ViewName);
                Application.DoEvents();
                DriverClass.Instance.is_bcmopen = false;
                DriverClass.Instance.is_bcm_playclicked = false;
                rc.DisconnectBridge();
                uart.is_not_responding = false;
                owner.Dispose();
                if (!board.HasExited)
                {
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                File.Delete(log);
                ViewFinalizers.KeepViewsToProcessEnd();
            }
        }
    }
}
