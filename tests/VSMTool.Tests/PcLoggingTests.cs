/*
 * Runs the PC logging path end to end against a board process. The ADPD view is opened with slot A
 * in 32-bit sum mode and slot B in 16-bit four-channel mode, played with its logging option on and
 * the transport's raw log set, then stopped. The raw log is closed and must begin with the
 * expected bytes. It is then converted to JSON lines, whose records are checked per slot stream,
 * and the JSON to one CSV file per slot stream. All files go under a fresh temporary directory,
 * removed at the end, and the transport state the test changes is put back in the finally block.
 */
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

namespace VSMTool.Tests
{
    // Analog.Wpf's namespace ADPD (the WPF ADPD view) would hide the Windows Forms view's class of that name.
    using ADPD = Analog.Views.ADPD;

    /// <summary>
    /// PC logging: the ADPD view plays the board stream with its Log ADPD option ticked while the main window's
    /// Start Logging has set the raw log (save_rawdata_path, is_save_rawdata); Stop Logging closes it and
    /// converts it to JSON and CSV (No_ps_stoplogging's steps).
    /// </summary>
    [Collection("DeviceLink")]
    public class PcLoggingTests
    {
        /// <summary>
        /// The parent of the base directory holds the board script.
        /// </summary>
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        /// <summary>
        /// Processes Windows messages every 20 ms until the condition holds or the time runs out.
        /// </summary>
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
        public void PcLogging_WritesTheAdpdFramesOfTheLogOption_ThenJsonAndCsv()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            ADPD adpd = Assert.IsType<ADPD>(host.GetLoadedView("ADPD Device"));
            // A fresh folder named with a GUID keeps runs from sharing files.
            string dir = Path.Combine(Path.GetTempPath(), "pclog_" + Guid.NewGuid().ToString("N"));
            // LogDir is the raw log file itself. The converters write beside it (.json) and into a
            // CSV folder next to the log folder.
            string LogDir = Path.Combine(dir, "log", "12140608.m2m2");
            // Passes port 73 and sends the board's log to /dev/null, since this test reads nothing
            // from it.
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 73 /dev/null")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // The ready line carries the port name the Connect dialog will use.
            string line = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", line);
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            RegisterClass rc = RegisterClass.ADPDRegInstance;
            // The transport's slot A and B queues are saved here and restored in the finally
            // block.
            var queueA = uart.ADPD_QueueSlotA;
            var queueB = uart.ADPD_QueueSlotB;
            Form owner = new Form();
            try
            {
                Analog.ASICBridge.UartBridge.Connect.connectedComport = line.Substring("BOARD READY ".Length).Trim();
                uart.UDP_Connect = false;
                uart.connectshow = false;
                uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
                // Checks every 200 ms for the Connect dialog, presses its accept button once it
                // shows, then stops.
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
                // The transport is switched to the ADPD sensor application before the view opens.
                uart.m2m2_cmd.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                rc.I2CRawSetRegisterValue((byte)0x12, (ushort)0x0028);

                owner.Show();
                Assert.True(host.OpenView("ADPD Device", owner, rc, data => { }, 0, 0));
                // After the view opens, slot A is set to 32-bit sum and slot B to 16-bit
                // four-channel, and both are applied with the set button, so the converter meets
                // both frame kinds side by side.
                Application.DoEvents();
                ((ComboBox)adpd.Controls.Find("cmb_SlotModeA", true).Single()).SelectedItem = "ADPDDrv_SUM_32";
                ((ComboBox)adpd.Controls.Find("cmb_SlotModeB", true).Single()).SelectedItem = "ADPDDrv_4CH_16";
                ((Button)adpd.Controls.Find("btn_setslotmode", true).Single()).PerformClick();

                // Log ADPD ticked on the view; Start Logging's raw log.
                ((CheckBox)adpd.Controls.Find("cb_AdpdLogging", true).Single()).Checked = true;
                // These are the two fields the main window's Start Logging sets: the file path and
                // the flag that turns writing on.
                uart.save_rawdata_path = LogDir;
                uart.is_save_rawdata = true;
                ToolbarButton(adpd, "toolStripPlay").PerformClick();
                // Plays until the log exceeds 20 × 57 = 1140 bytes or 8 s pass.
                Pump(() => File.Exists(LogDir) && new FileInfo(LogDir).Length > 20 * 57, 8000);
                ToolbarButton(adpd, "toolStripStop").PerformClick();

                // Stop Logging.
                uart.is_save_rawdata = false;
                // Both flags are turned off first, then closerawdata closes the file before it is
                // read whole.
                uart.is_LogADPDEnable = false;
                uart.closerawdata();
                byte[] raw = File.ReadAllBytes(LogDir);
                Assert.True(raw.Length >= 20 * 57);
                // The file must begin with these two bytes.
                Assert.Equal(new byte[] { 0xC2, 0x01 }, raw.Take(2).ToArray());
                // The log path is passed as both input and output. The JSON is written to the log
                // path plus .json, one object per line, as read below.
                uart.jsonLog.ParseM2M2LogFile(uart.Enc_Password, LogDir, LogDir, uart.JSON_Version, uart.App_Version, false);
                // Slot A's sum frames and slot B's 4-channel frames beside them are both converted: a frame of a length
                // the converter does not take goes to NotParsed, and the frame before it with it.
                var records = File.ReadLines(LogDir + ".json").Select(Newtonsoft.Json.Linq.JObject.Parse).ToList();
                Assert.Contains(records, r => (string)r["ADPDAppStream"]?["Info"] == "RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b");
                Assert.Contains(records, r => (string)r["ADPDAppStream"]?["Info"] == "RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b");
                // No NotParsed record means every frame of both lengths was taken.
                Assert.DoesNotContain(records, r => r["NotParsed"] != null);
                Assert.True(new M2M2toJSON.csv_writerClass().Compute_Json(LogDir + ".json"));
                // The CSV files are named from the log file's base name, the stream, the slot and
                // its mode.
                Assert.True(File.Exists(Path.Combine(dir, "CSV", "12140608_ADPDAppStream_slotA_SUM.csv")));
                Assert.True(File.Exists(Path.Combine(dir, "CSV", "12140608_ADPDAppStream_slotB_4CH.csv")));
            }
            finally
            {
                // closerawdata runs again here, so a failure before Stop Logging still closes the
                // file before the folder is deleted.
                uart.is_save_rawdata = false;
                uart.is_LogADPDEnable = false;
                uart.closerawdata();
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
                    // The board process is ended with the kill command and then given up to 5 s to
                    // exit.
                    Process.Start("kill", board.Id.ToString()).WaitForExit();
                    board.WaitForExit(5000);
                }
                ViewFinalizers.KeepViewsToProcessEnd(ADPD.Instance);
                // IOException is ignored, so a file still held open leaves the folder behind
                // instead of failing the test.
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }
    }
}
