using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using Xunit;
using ZedGraph;

namespace VSMTool.Tests
{
    /// <summary>The gesture view as the main window opens it, fed the four channels its stream thread hands to its data handler.</summary>
    [Collection("DeviceLink")]
    public class GestureViewTests
    {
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

        // Light moving from the west channel to the east one on slot A (4CH_16): the view's recogniser (found by
        // GestureImporter when the view is created) decides a swipe to the right, which the view shows.
        [Fact]
        public void GestureViewShowsTheSwipeOfTheSamplesItIsSent()
        {
            Assert.Contains(typeof(Telritix.Views.GESTURE).GetCustomAttributes(typeof(ExportAttribute), false).Cast<ExportAttribute>(), e => e.ContractType == typeof(IViewsInterface));
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            string name = null, gesture = null, intensity = null;
            bool created = false, eastLit = false;
            Exception error = null;
            ViewUiThread.Run(() =>
            {
                try
                {
                    uart.is_xmlinitialized = true;          // the main window has loaded the register set
                    Form owner = new Form();
                    owner.Show();
                    Telritix.Views.GESTURE view = Telritix.Views.GESTURE.Instance;
                    name = view.GetName;
                    created = view.CreateView(owner, RegisterClass.ADPDRegInstance, 0, 0);
                    uart.current_modeA = "ADPDDrv_4CH_16";
                    MethodInfo handler = typeof(Telritix.Views.GESTURE).GetMethod("DataHandler", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DataPacketClass) }, null);
                    Action<double, double, double, double> send = (w, e, s, n) =>
                    {
                        DataPacketClass packet = new DataPacketClass();
                        packet.GESTURE_DATA_A = new double[] { w, e, s, n };
                        handler.Invoke(view, new object[] { packet });
                    };
                    send(0, 0, 0, 0);
                    for (int i = 0; i <= 8; i++)
                        send(1000 - 100 * i, 200 + 100 * i, 300, 300);
                    send(0, 0, 0, 0);
                    gesture = ((Control)Field(view, "Gesture_value")).Text;
                    intensity = ((Control)Field(view, "Intensity_value")).Text;
                    eastLit = ((PictureBox)Field(view, "pbE")).Image == Field(view, "imgRight");
                    view.DestroyView();
                    owner.Close();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            Assert.Null(error);
            Assert.Equal("Gesture Device", name);
            Assert.True(created, "created");
            Assert.Equal("RIGHT", gesture);
            Assert.Equal("1800", intensity);
            Assert.True(eastLit, "east arrow lit");
        }
    
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        static void Call(object o, string name)
        {
            typeof(TemplateViewClass).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
        }

        static void Pump(int ms, Func<bool> until = null)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms && (until == null || !until()))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Play against the board stand-in, whose four ADPD channels show a hand crossing from west to east every 2 s:
        // the view sets slot A to four channels, starts and subscribes the ADPD stream, plots the channels and shows
        // the swipe the recogniser finds in them; stop unsubscribes and stops the stream and the plot.
        [Fact]
        public void PlayShowsTheSwipeOfTheBoardsStreamAndStopEndsIt()
        {
            string log = Path.GetTempFileName();
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 24 " + log + " --adpd-4ch-swipe")
            { UseShellExecute = false, RedirectStandardOutput = true });
            string line = board.StandardOutput.ReadLine();
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            RegisterClass m_rc = RegisterClass.ADPDRegInstance;
            int samplesPlotted = 0, pointsAfterStop = -1, pointsLater = -1;
            string gesture = null, boardLogPlaying = null;
            Exception error = null;
            try
            {
                Assert.StartsWith("BOARD READY", line);
                string port = line.Substring("BOARD READY ".Length).Trim();
                ViewUiThread.Run(() =>
                {
                    try
                    {
                        Analog.ASICBridge.UartBridge.Connect.connectedComport = port;
                        uart.UDP_Connect = false;
                        uart.connectshow = false;
                        uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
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
                        Telritix.Views.GESTURE view = Telritix.Views.GESTURE.Instance;
                        Assert.True(view.CreateView(owner, m_rc, 0, 0));
                        // slot A, four channels (the user picks slot B, then slot A again)
                        ((RadioButton)Field(view, "rb_modeB")).Checked = true;
                        ((RadioButton)Field(view, "rb_modeA")).Checked = true;
                        Call(view, "InvokePlay");
                        // the view's stream thread Invokes this thread for every sample, and Mono's DoEvents dispatches
                        // while messages come: while a slow paint lags the stream it does not return, so a timer (run
                        // within DoEvents) looks at the view and stops it after 3.5 s
                        var stopper = new System.Windows.Forms.Timer { Interval = 3500 };
                        stopper.Tick += (s, e) =>
                        {
                            stopper.Stop();
                            boardLogPlaying = File.ReadAllText(log);
                            // samples plotted since the start (the plot keeps the last two data-rate periods of them)
                            samplesPlotted = (int)Field(view, "time");
                            gesture = ((Control)Field(view, "Gesture_value")).Text;
                            Call(view, "InvokeStop");
                        };
                        stopper.Start();
                        Pump(10000, () => gesture != null);
                        stopper.Dispose();
                        Application.DoEvents();
                        LineItem after = (LineItem)Field(view, "X1Line");
                        pointsAfterStop = after.Points.Count;
                        Pump(500);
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
                        m_rc.DisconnectBridge();
                        uart.is_not_responding = false;
                    }
                });
            }
            finally
            {
                if (!board.HasExited) { Process.Start("kill", board.Id.ToString()).WaitForExit(); board.WaitForExit(5000); }
            }
            string boardLog = File.ReadAllText(log);
            File.Delete(log);
            Assert.Null(error);
            Assert.Contains("C101 started", boardLogPlaying);
            Assert.Contains("stream C201 subscribers 1", boardLogPlaying);
            Assert.True(samplesPlotted > 20, "samples plotted while playing: " + samplesPlotted);
            Assert.Equal("RIGHT", gesture);
            Assert.Equal(pointsAfterStop, pointsLater);
            Assert.Contains("stream C201 subscribers 0", boardLog);
        }
    }
}
