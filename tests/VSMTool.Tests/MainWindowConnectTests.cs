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
    /// shows the port, the PM and PS versions, the battery level (following a charging board's) and the board; Disconnect brings back the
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

        static readonly string[] BoardItems = { "turnOFFWatchToolStripMenuItem", "removeCableToolStripMenuItem", "fSToolStripMenuItem",
            "startLoggingToolStripMenuItem", "getLogFileToolStripMenuItem1", "consoleViewToolStripMenuItem", "EEPROMToolStripMenuItem", "debugInfoToolStripMenuItem" };

        static void Pump(int ms, Func<bool> until = null)
        {
            for (int i = 0; i < ms / 20 && (until == null || !until()); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Starts the board stand-in; returns its port.</summary>
        static string StartBoard(out Process board, string options)
        {
            board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 25 " + options)
            { UseShellExecute = false, RedirectStandardOutput = true });
            string ready = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", ready);
            return ready.Substring("BOARD READY ".Length).Trim();
        }

        static void StopBoard(Process board)
        {
            Process.Start("kill", board.Id.ToString()).WaitForExit();
            board.WaitForExit(5000);
        }

        /// <summary>
        /// The main window as Program makes it, connected through File > Connect: the connect dialog is answered as
        /// the user does (the board's port chosen, Connect).
        /// </summary>
        static VSM_Tool.MainWindow ConnectWindow(string port, out bool dialogShown)
        {
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            Connect.connectedComport = "";
            uart.UDP_Connect = false;
            VSM_Tool.MainWindow window = new VSM_Tool.MainWindow();
            Assert.True(window.Initialized);
            window.Show();
            Application.DoEvents();

            bool shown = false;
            using (System.Windows.Forms.Timer clicker = new System.Windows.Forms.Timer { Interval = 200 })
            {
                clicker.Tick += (s, e) =>
                {
                    Connect dialog = Application.OpenForms.OfType<Connect>().FirstOrDefault(f => f.Visible);
                    if (dialog != null)
                    {
                        clicker.Stop();
                        shown = true;
                        dialog.Controls.OfType<ComboBox>().Single().SelectedItem = port;
                        dialog.AcceptButton.PerformClick();
                    }
                };
                clicker.Start();
                Field<ToolStripMenuItem>(window, "connectToolStripMenuItem").PerformClick();
            }
            dialogShown = shown;
            return window;
        }

        /// <summary>
        /// Answers OK to the message boxes the window shows (on this thread, while they are up); keeps their captions and
        /// texts (Mono's message box form holds its text in msgbox_text).
        /// </summary>
        static System.Windows.Forms.Timer AnswerBoxes(System.Collections.Generic.List<string> captions)
        {
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 };
            answer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    captions.Add(box.Text + ": " + (text == null ? "" : text.GetValue(box)));
                    box.DialogResult = DialogResult.OK;
                }
            };
            answer.Start();
            return answer;
        }

        /// <summary>A failed step leaves the link up: it goes down as Disconnect takes it down (its boxes answered).</summary>
        static void Close(VSM_Tool.MainWindow window)
        {
            if (window == null)
                return;
            if (Field<ToolStripMenuItem>(window, "disconnectToolStripMenuItem").Enabled)
                using (AnswerBoxes(new System.Collections.Generic.List<string>()))
                    Field<ToolStripMenuItem>(window, "disconnectToolStripMenuItem").PerformClick();
            window.Hide();
        }

        /// <summary>What an earlier run of the program left on the board: its request sent and answered, then its port closed.</summary>
        static void SendAsAnEarlierRun(string port, byte[] request)
        {
            using (System.IO.Ports.SerialPort link = new System.IO.Ports.SerialPort(port) { ReadTimeout = 3000 })
            {
                link.Open();
                byte[] encoded = COBSCodec.encode(request);
                link.Write(encoded, 0, encoded.Length);
                link.ReadByte();
                Thread.Sleep(200);
                link.DiscardInBuffer();
            }
        }

        /// <summary>A control of the logging window, by its field name.</summary>
        static Control LoggingControl(string name)
        {
            return (Control)typeof(VSM_Tool.LoggingWindow).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(VSM_Tool.LoggingWindow.Instance);
        }

        [Fact]
        public void ConnectAndDisconnect_ShowTheBoardInTheStatusBarAndClearIt()
        {
            ViewHostCleanup.AtUnload();
            Process board;
            string port = StartBoard(out board, "/dev/null --pm-version 3.5.2 --ps-version 1.2.3 --battery 64 --charging --charge-rate 30");
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            VSM_Tool.MainWindow window = null;
            SetAppSetting("VSM_TYPE", "HC");
            try
            {
                bool dialogShown;
                window = ConnectWindow(port, out dialogShown);
                Assert.True(dialogShown, "the connect dialog was not shown");
                Assert.Equal("Connected", Field<ToolStripStatusLabel>(window, "toolStripStatusLabel1").Text);
                Assert.Equal("UART Bridge", Label(window, "lbl_Bridge"));
                Assert.Equal(port, Label(window, "lbl_Comport"));
                Assert.Equal("3.5.2-HC", Label(window, "lbl_fw_version"));
                Assert.Equal("1.2.3-HC", Label(window, "lbl_PS_Version"));
                Assert.Equal("8001", Label(window, "lbl_hardwareID"));
                Assert.Equal("1", Label(window, "lbl_bomID"));
                Assert.Equal("ADPD107 HC watch", Label(window, "lbl_sensorname"));
                // The battery timer shows the level of the board's battery stream: charging, it rises.
                Pump(3000, () => Label(window, "lbl_Bat_lvl") != "--");
                int level = int.Parse(Label(window, "lbl_Bat_lvl"));
                Assert.InRange(level, 64, 74);
                Pump(15000, () => int.Parse(Label(window, "lbl_Bat_lvl")) > level);
                Assert.True(int.Parse(Label(window, "lbl_Bat_lvl")) > level, "the battery label stayed at " + level);
                Assert.False(Field<ToolStripMenuItem>(window, "connectToolStripMenuItem").Enabled);
                Assert.True(Field<ToolStripMenuItem>(window, "disconnectToolStripMenuItem").Enabled);
                // The items that need the board come on with the connection (and go off with Disconnect).
                foreach (string item in BoardItems)
                    Assert.True(Field<ToolStripMenuItem>(window, item).Enabled, item);
                Assert.True(Field<Thread>(window, "UART_IsAlive_ThreadInstance").IsAlive);

                Field<ToolStripMenuItem>(window, "disconnectToolStripMenuItem").PerformClick();

                Assert.Equal("Disconnected", Field<ToolStripStatusLabel>(window, "toolStripStatusLabel1").Text);
                foreach (string label in new[] { "lbl_Comport", "lbl_fw_version", "lbl_PS_Version", "lbl_Bat_lvl", "lbl_hardwareID", "lbl_Evalboard" })
                    Assert.Equal("--", Label(window, label));
                Assert.Equal("", Label(window, "lbl_sensorname"));
                Assert.True(Field<ToolStripMenuItem>(window, "connectToolStripMenuItem").Enabled);
                Assert.False(Field<ToolStripMenuItem>(window, "disconnectToolStripMenuItem").Enabled);
                foreach (string item in BoardItems)
                    Assert.False(Field<ToolStripMenuItem>(window, item).Enabled, item);
                Assert.Null(Field<Thread>(window, "UART_IsAlive_ThreadInstance"));
                Assert.False(Field<System.Windows.Forms.Timer>(window, "t").Enabled);
                Assert.False(uart.comport.IsOpen);
                Assert.Equal("", Connect.connectedComport);
            }
            finally
            {
                Close(window);
                SetAppSetting("VSM_TYPE", null);
                StopBoard(board);
            }
        }

        /// <summary>
        /// Tools > EEPROM: the window writes the typed text (padded with '0' to 16 bytes) to the board's EEPROM and
        /// reads the 16 bytes back, shown in hex.
        /// </summary>
        [Fact]
        public void EepromWindow_WritesTheTypedValueAndReadsItBack()
        {
            ViewHostCleanup.AtUnload();
            string boardLog = Path.GetTempFileName();
            Process board;
            string port = StartBoard(out board, boardLog);
            VSM_Tool.MainWindow window = null;
            try
            {
                bool dialogShown;
                window = ConnectWindow(port, out dialogShown);
                Field<ToolStripMenuItem>(window, "EEPROMToolStripMenuItem").PerformClick();
                Form eeprom = Application.OpenForms.OfType<VSM_Tool.EEPROMWindow>().Single(f => f.Visible);
                TextBox[] boxes = eeprom.Controls.OfType<TextBox>().ToArray();
                boxes[1].Text = "WATCH42";
                eeprom.Controls.OfType<Button>().Single(b => b.Text == "Write").PerformClick();
                eeprom.Controls.OfType<Button>().Single(b => b.Text == "Read").PerformClick();

                Assert.Contains("EEPROM write " + BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes("WATCH42000000000")).Replace("-", "").ToLower(), File.ReadAllText(boardLog));
                Assert.Equal(BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes("WATCH42000000000")).Replace("-", "").ToLower(), boxes[0].Text);
                eeprom.Close();
                Assert.False(eeprom.Visible);
            }
            finally
            {
                Close(window);
                StopBoard(board);
                File.Delete(boardLog);
            }
        }

        /// <summary>
        /// File > Turn OFF Watch, confirmed: the board is told to shut down, the link goes down and the window shows
        /// "Turned OFF" with the disconnected labels and items.
        /// </summary>
        [Fact]
        public void TurnOffWatch_ShutsTheBoardDownAndTakesTheLinkDown()
        {
            ViewHostCleanup.AtUnload();
            string boardLog = Path.GetTempFileName();
            Process board;
            string port = StartBoard(out board, boardLog);
            VSM_Tool.MainWindow window = null;
            System.Collections.Generic.List<string> captions = new System.Collections.Generic.List<string>();
            try
            {
                bool dialogShown;
                window = ConnectWindow(port, out dialogShown);
                using (AnswerBoxes(captions))
                    Field<ToolStripMenuItem>(window, "turnOFFWatchToolStripMenuItem").PerformClick();

                Assert.Equal(new[] { "Turn-OFF Watch: Are you sure, Do you want to turn off the watch" }, captions.ToArray());
                Assert.Contains("power state SHUTDOWN", File.ReadAllText(boardLog));
                Assert.Equal("Turned OFF", Field<ToolStripStatusLabel>(window, "toolStripStatusLabel1").Text);
                Assert.Equal("--", Label(window, "lbl_Comport"));
                Assert.True(Field<ToolStripMenuItem>(window, "connectToolStripMenuItem").Enabled);
                Assert.False(Field<ToolStripMenuItem>(window, "turnOFFWatchToolStripMenuItem").Enabled);
                Assert.False(Field<System.Windows.Forms.Timer>(window, "t").Enabled);
                Assert.False(M2M2UARTTransferClass.Instance.comport.IsOpen);
            }
            finally
            {
                Close(window);
                StopBoard(board);
                File.Delete(boardLog);
            }
        }

        /// <summary>
        /// File > Remove Cable: the streams are left and the board's USB power turned off, the user is told the
        /// cable can go, and the item becomes Reconnect Device with the View, Log and Tools menus off; the board
        /// still answering, Reconnect Device reports it connected.
        /// </summary>
        [Fact]
        public void RemoveCable_TurnsTheUsbPowerOffAndOffersReconnect()
        {
            ViewHostCleanup.AtUnload();
            string boardLog = Path.GetTempFileName();
            Process board;
            string port = StartBoard(out board, boardLog);
            VSM_Tool.MainWindow window = null;
            System.Collections.Generic.List<string> captions = new System.Collections.Generic.List<string>();
            try
            {
                bool dialogShown;
                window = ConnectWindow(port, out dialogShown);
                ToolStripMenuItem removeCable = Field<ToolStripMenuItem>(window, "removeCableToolStripMenuItem");
                using (AnswerBoxes(captions))
                {
                    removeCable.PerformClick();
                    Assert.Contains("USB power off", File.ReadAllText(boardLog));
                    Assert.Equal("CABLE CAN BE REMOVED", Field<ToolStripStatusLabel>(window, "toolStripStatusLabel1").Text);
                    Assert.Equal("Reconnect Device", removeCable.Text);
                    Assert.False(Field<ToolStripMenuItem>(window, "toolsToolStripMenuItem").Enabled);

                    removeCable.PerformClick();
                }
                Assert.Equal(new[] { "Remove Cable: The USB cable can be removed.", "Remove Cable: Device already in connected state" }, captions.ToArray());
            }
            finally
            {
                Close(window);
                StopBoard(board);
                File.Delete(boardLog);
            }
        }

        /// <summary>
        /// Log > Logging Window, ADPD and Temperature ticked, a participant ID, Logging on then off: the ID goes to
        /// the board's file system, the board starts and then stops the ADPD and temperature applications (the
        /// window's names reach them: no request without an address, no "Please Reset the Watch").
        /// </summary>
        [Fact]
        public void LoggingWindow_StartsAndStopsBoardLoggingOfTheTickedSensors()
        {
            ViewHostCleanup.AtUnload();
            string boardLog = Path.GetTempFileName();
            Process board;
            string port = StartBoard(out board, boardLog);
            VSM_Tool.MainWindow window = null;
            System.Collections.Generic.List<string> captions = new System.Collections.Generic.List<string>();
            try
            {
                bool dialogShown;
                window = ConnectWindow(port, out dialogShown);
                Field<ToolStripMenuItem>(window, "fSToolStripMenuItem").PerformClick();
                VSM_Tool.LoggingWindow logging = VSM_Tool.LoggingWindow.Instance;
                Assert.Equal(new System.Drawing.Size(720, 640), logging.ClientSize);
                ((CheckBox)LoggingControl("cb_adpd")).Checked = true;
                ((CheckBox)LoggingControl("cb_temp")).Checked = true;
                LoggingControl("tb_subjectID").Text = "P042";
                using (AnswerBoxes(captions))
                {
                    ((CheckBox)LoggingControl("cb_logging")).Checked = true;
                    string started = File.ReadAllText(boardLog);
                    Assert.Contains("cmd=64 status=00 payload=50303432000000000000000000000000", started);
                    Assert.Contains("C101 started", started);
                    Assert.Contains("C306 started", started);
                    ((CheckBox)LoggingControl("cb_logging")).Checked = false;
                    Pump(1500);
                }
                string log = File.ReadAllText(boardLog);
                Assert.Contains("C101 stopped", log);
                Assert.Contains("C306 stopped", log);
                Assert.DoesNotContain("no application at address 0000", log);
                Assert.Empty(captions);
                logging.Hide();
            }
            finally
            {
                Close(window);
                StopBoard(board);
                File.Delete(boardLog);
            }
        }

        /// <summary>
        /// Log > Logging Window after a Connect to a board an earlier run left logging: Logging is shown ticked, and
        /// unticking it stops the board's logging.
        /// </summary>
        [Fact]
        public void LoggingWindow_ShowsTheLoggingTheBoardRunsAndStopsIt()
        {
            ViewHostCleanup.AtUnload();
            Process board;
            string port = StartBoard(out board, "/dev/null");
            VSM_Tool.MainWindow window = null;
            try
            {
                // The earlier run's file-system start request.
                SendAsAnEarlierRun(port, M2M2_Class.Instance.m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_REQ());
                bool dialogShown;
                window = ConnectWindow(port, out dialogShown);
                Field<ToolStripMenuItem>(window, "fSToolStripMenuItem").PerformClick();
                CheckBox logging = (CheckBox)LoggingControl("cb_logging");
                Assert.True(logging.Checked);
                logging.Checked = false;
                M2M2UARTTransferClass.Instance.FS_Status();
                Assert.False(M2M2UARTTransferClass.Instance.is_fs_started);
                // the link watchdog's next pass takes the log stop (Remove Cable goes off)
                Pump(3000, () => !M2M2UARTTransferClass.Instance.is_log_stopped);
                VSM_Tool.LoggingWindow.Instance.Hide();
            }
            finally
            {
                Close(window);
                StopBoard(board);
            }
        }

        /// <summary>
        /// Low touch: with ADPD and Low touch ticked, the group's Save Config writes the configuration file to the board
        /// and says so.
        /// </summary>
        [Fact]
        public void LoggingWindow_LowTouchSaveConfigWritesTheFileToTheBoard()
        {
            ViewHostCleanup.AtUnload();
            string boardLog = Path.GetTempFileName();
            Process board;
            string port = StartBoard(out board, boardLog);
            VSM_Tool.MainWindow window = null;
            System.Collections.Generic.List<string> captions = new System.Collections.Generic.List<string>();
            try
            {
                bool dialogShown;
                window = ConnectWindow(port, out dialogShown);
                // the save's file count gets the board's reply (it waited for ever on a queue the receiver did not fill)
                int files = -1;
                Thread count = new Thread(() => M2M2UARTTransferClass.Instance.Get_FS_FileCount(ref files)) { IsBackground = true };
                count.Start();
                Assert.True(count.Join(5000));
                Field<ToolStripMenuItem>(window, "fSToolStripMenuItem").PerformClick();
                VSM_Tool.LoggingWindow logging = VSM_Tool.LoggingWindow.Instance;
                ((CheckBox)LoggingControl("cb_adpd")).Checked = true;
                ((CheckBox)LoggingControl("cb_lowtouch")).Checked = true;
                using (AnswerBoxes(captions))
                {
                    ((Button)LoggingControl("btn_lowtouch_savecfg")).PerformClick();
                    Pump(15000, () => captions.Count > 0);
                }
                Assert.Equal(new[] { "Config Saved: LowTouch Configuration successfully saved to the device" }, captions);
                // the file written into the program's log folder went to the board, its ADPD configuration load with it
                Assert.Matches("cmd=6A status=00 payload=.*c703c101001500004200", File.ReadAllText(boardLog));
                // the link watchdog's next pass takes the save's log start and stop
                Pump(3000, () => !M2M2UARTTransferClass.Instance.is_log_stopped);
                logging.Hide();
            }
            finally
            {
                // as a new start of the program: the save leaves low touch enabled for the rest of the run
                M2M2UARTTransferClass.Instance.is_LT_Enabled = false;
                Close(window);
                StopBoard(board);
                File.Delete(boardLog);
            }
        }

        /// <summary>
        /// Log > Logging Window on a board that holds a low-touch file: only Normal Mode can be used, and its OK deletes
        /// the file and unlocks the window.
        /// </summary>
        [Fact]
        public void LoggingWindow_NormalModeDeletesTheBoardsLowTouchFile()
        {
            ViewHostCleanup.AtUnload();
            string boardLog = Path.GetTempFileName();
            Process board;
            string port = StartBoard(out board, boardLog);
            VSM_Tool.MainWindow window = null;
            try
            {
                // The earlier run's low-touch file (FS LOG_USER_CONFIG_DATA).
                SendAsAnEarlierRun(port, new byte[] { 0xC7, 0x03, 0xC5, 0x01, 0x00, 0x0A, 0x00, 0x00, 0x6A, 0x00 });
                bool dialogShown;
                window = ConnectWindow(port, out dialogShown);
                Field<ToolStripMenuItem>(window, "fSToolStripMenuItem").PerformClick();
                VSM_Tool.LoggingWindow logging = VSM_Tool.LoggingWindow.Instance;
                Button normalMode = (Button)LoggingControl("btn_normal_mode");
                Assert.False(LoggingControl("gb_logging").Enabled);
                Assert.True(normalMode.Visible && normalMode.Enabled);
                using (AnswerBoxes(new System.Collections.Generic.List<string>()))
                    normalMode.PerformClick();
                Assert.Contains("cmd=6E", File.ReadAllText(boardLog));
                Assert.True(LoggingControl("gb_logging").Enabled);
                Assert.False(normalMode.Visible);
                logging.Hide();
            }
            finally
            {
                Close(window);
                StopBoard(board);
                File.Delete(boardLog);
            }
        }
    }
}
