using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.ASICBridge.UartBridge;
using Analog.NetworkTransferClass;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// File > Connect and Disconnect of VSM_Tool.MainWindow (created as Program creates it) against the board
    /// stand-in, with the program's VSM_TYPE (HC): the connect dialog opens the board's port, the status bar
    /// shows the port, the PM and PS versions, the battery level and the board; Disconnect brings back the
    /// disconnected state and stops the link watchdog and the battery timer.
    /// </summary>
    public class MainWindowConnectTests
    {
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        static T Field<T>(VSM_Tool.MainWindow window, string field)
        {
            return (T)typeof(VSM_Tool.MainWindow).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
        }

        static string Label(VSM_Tool.MainWindow window, string field)
        {
            return Field<Control>(window, field).Text;
        }

        /// <summary>
        /// The program's App.config sets VSM_TYPE; the tests' configuration leaves it out (the other tests run with
        /// it unset), so this test sets it in the loaded configuration (Mono's configuration system keeps it and
        /// builds AppSettings from it on each read) and takes it out again.
        /// </summary>
        static void SetAppSetting(string key, string value)
        {
            object system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Configuration config = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
            config.AppSettings.Settings.Remove(key);
            if (value != null)
                config.AppSettings.Settings.Add(key, value);
        }

        static void Pump(int ms, Func<bool> until = null)
        {
            for (int i = 0; i < ms / 20 && (until == null || !until()); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void ConnectAndDisconnect_ShowTheBoardInTheStatusBarAndClearIt()
        {
            ViewHostCleanup.AtUnload();
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 25 /dev/null --pm-version 3.5.2 --ps-version 1.2.3 --battery 64")
            { UseShellExecute = false, RedirectStandardOutput = true });
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            VSM_Tool.MainWindow window = null;
            System.Windows.Forms.Timer clicker = null;
            SetAppSetting("VSM_TYPE", "HC");
            try
            {
                string ready = board.StandardOutput.ReadLine();
                Assert.StartsWith("BOARD READY", ready);
                string port = ready.Substring("BOARD READY ".Length).Trim();
                Connect.connectedComport = port;
                uart.UDP_Connect = false;
                uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;

                window = new VSM_Tool.MainWindow();
                Assert.True(window.Initialized);
                window.Show();
                Application.DoEvents();

                // The connect dialog, as the user answers it: the board's port is chosen, Connect.
                string dialogPort = null;
                clicker = new System.Windows.Forms.Timer { Interval = 200 };
                clicker.Tick += (s, e) =>
                {
                    Connect dialog = Application.OpenForms.OfType<Connect>().FirstOrDefault(f => f.Visible);
                    if (dialog != null)
                    {
                        clicker.Stop();
                        dialogPort = dialog.Controls.OfType<ComboBox>().Single().SelectedItem as string;
                        dialog.AcceptButton.PerformClick();
                    }
                };
                clicker.Start();
                Field<ToolStripMenuItem>(window, "connectToolStripMenuItem").PerformClick();
                Assert.Equal(port, dialogPort);

                Assert.Equal("Connected", Field<ToolStripStatusLabel>(window, "toolStripStatusLabel1").Text);
                Assert.Equal("UART Bridge", Label(window, "lbl_Bridge"));
                Assert.Equal(port, Label(window, "lbl_Comport"));
                Assert.Equal("3.5.2-HC", Label(window, "lbl_fw_version"));
                Assert.Equal("1.2.3-HC", Label(window, "lbl_PS_Version"));
                Assert.Equal("8001", Label(window, "lbl_hardwareID"));
                Assert.Equal("1", Label(window, "lbl_bomID"));
                Assert.Equal("ADPD107 HC watch", Label(window, "lbl_sensorname"));
                // The battery timer asks the board for its level.
                Pump(3000, () => Label(window, "lbl_Bat_lvl") != "--");
                Assert.Equal("64", Label(window, "lbl_Bat_lvl"));
                Assert.False(Field<ToolStripMenuItem>(window, "connectToolStripMenuItem").Enabled);
                Assert.True(Field<ToolStripMenuItem>(window, "disconnectToolStripMenuItem").Enabled);
                Assert.True(Field<Thread>(window, "UART_IsAlive_ThreadInstance").IsAlive);

                Field<ToolStripMenuItem>(window, "disconnectToolStripMenuItem").PerformClick();

                Assert.Equal("Disconnected", Field<ToolStripStatusLabel>(window, "toolStripStatusLabel1").Text);
                foreach (string label in new[] { "lbl_Comport", "lbl_fw_version", "lbl_PS_Version", "lbl_Bat_lvl", "lbl_hardwareID", "lbl_Evalboard" })
                    Assert.Equal("--", Label(window, label));
                Assert.Equal("", Label(window, "lbl_sensorname"));
                Assert.True(Field<ToolStripMenuItem>(window, "connectToolStripMenuItem").Enabled);
                Assert.False(Field<ToolStripMenuItem>(window, "disconnectToolStripMenuItem").Enabled);
                Assert.Null(Field<Thread>(window, "UART_IsAlive_ThreadInstance"));
                Assert.False(Field<System.Windows.Forms.Timer>(window, "t").Enabled);
                Assert.False(uart.comport.IsOpen);
                Assert.Equal("", Connect.connectedComport);
            }
            finally
            {
                if (clicker != null)
                    clicker.Dispose();
                // A failed step leaves the link up: it goes down as Disconnect takes it down.
                if (window != null && Field<ToolStripMenuItem>(window, "disconnectToolStripMenuItem").Enabled)
                    Field<ToolStripMenuItem>(window, "disconnectToolStripMenuItem").PerformClick();
                if (window != null)
                    window.Hide();
                SetAppSetting("VSM_TYPE", null);
                Process.Start("kill", board.Id.ToString()).WaitForExit();
                board.WaitForExit(5000);
            }
        }
    }
}
