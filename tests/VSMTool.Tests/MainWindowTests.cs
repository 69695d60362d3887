using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Analog.ASICBridge.UartBridge;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using Xunit;

namespace VSMTool.Tests
{
    public class MainWindowTests
    {
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        /// <summary>
        /// Program's splash: ShowForm runs the window on its own STA thread, the load handler moves
        /// the bar and names the assembly, and CloseForm (called by the main window when it is
        /// built) ends the splash thread.
        /// </summary>
        [Fact]
        public void Splash_ShowsProgressAndClosesWhenTheWindowIsBuilt()
        {
            // The splash shows once per program: a main window built by an earlier test has already asked it to close.
            typeof(SplashScreenClass).GetField("m_closeRequested", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            SplashScreenClass.IncrementPerDll = 0.25;
            SplashScreenClass.CompletionFraction = 0;
            Thread t_splash = new Thread((ThreadStart)SplashScreenClass.ShowForm);
            t_splash.IsBackground = true;
            t_splash.SetApartmentState(ApartmentState.STA);
            t_splash.Start();

            Form splash = null;
            for (int i = 0; i < 100 && splash == null; i++)
            {
                Thread.Sleep(50);
                foreach (Form f in Application.OpenForms)
                    if (f is SplashScreenClass)
                        splash = f;
            }
            Assert.NotNull(splash);
            SplashScreenClass.CompletionFraction += SplashScreenClass.IncrementPerDll;
            SplashScreenClass.SetStatus("Analog");
            Thread.Sleep(300);
            string status = (string)splash.Invoke((Func<string>)(() => splash.Controls[1].Text));
            int progress = (int)splash.Invoke((Func<int>)(() => ((ProgressBar)splash.Controls[2]).Value));
            Assert.Equal("Analog", status);
            Assert.Equal(25, progress);

            SplashScreenClass.CloseForm();
            Assert.True(t_splash.Join(5000));
        }

        /// <summary>
        /// The View menu's source: the host finds the views exported by the DLLs of the program
        /// folder (out/; "No View" is in Analog.dll) and lists only the mode views: "No View" is
        /// type OTHER.
        /// </summary>
        [Fact]
        public void ViewsHost_FindsTheViewsOfTheProgramFolder()
        {
            ViewHostCleanup.AtUnload();
            ViewsMEFHandler views = ViewsMEFHandler.Instance;
            Assert.True(views.IsViewAvailable("No View"));
            Assert.NotNull(views.ViewModeNames);
            Assert.DoesNotContain("No View", views.ViewModeNames);
            Assert.False(views.IsViewAvailable("Keyfob View"));
        }

        /// <summary>
        /// Console View (Tools menu): the transport opens the window, a packet typed in hex goes to
        /// the board (the window fills in the length) and the board answers it; closing it clears
        /// is_debug_open, which the main window checks on disconnect.
        /// </summary>
        [Fact]
        public void ConsoleView_SendsTheTypedPacketToTheBoard()
        {
            string boardLog = Path.GetTempFileName();
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 58 " + boardLog)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            try
            {
                string ready = board.StandardOutput.ReadLine();
                Assert.StartsWith("BOARD READY", ready);
                M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
                Connect.connectedComport = ready.Substring("BOARD READY ".Length).Trim();
                uart.UDP_Connect = false;
                uart.connectshow = true;
                uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
                Assert.True(RegisterClass.ADPDRegInstance.ConnectBridge("UART Bridge"));
                Connect.Instance.port_reconnect();
                uart.EQ_Thread_start();
                try
                {
                    uart.open_consolewindow();
                    Application.DoEvents();
                    DataTrack console = Application.OpenForms.OfType<DataTrack>().Single();
                    Assert.True(DataTrack.is_debug_open);

                    // PING from the tool (0xC703) to the PM (0xC500); the length field is left 0.
                    console.Controls.OfType<TextBox>().First().Text = "C703 C500 0000 0000 1A 00";
                    console.Controls.OfType<Button>().Single(b => b.Text == "Send").PerformClick();
                    Thread.Sleep(500);
                    string log = File.ReadAllText(boardLog);
                    Assert.Contains("RX src=C703 dest=C500 len=10 cmd=1A status=00", log);
                    Assert.Contains("TX c500c703000a00001b00", log);

                    uart.close_consolewindow();
                    Application.DoEvents();
                    Assert.False(DataTrack.is_debug_open);
                }
                finally
                {
                    uart.EQ_Thread_stop();
                    RegisterClass.ADPDRegInstance.DisconnectBridge();
                    uart.is_not_responding = false;
                }
            }
            finally
            {
                Process.Start("kill", board.Id.ToString()).WaitForExit();
                board.WaitForExit(5000);
                File.Delete(boardLog);
            }
        }
    }
}
