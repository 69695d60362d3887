using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.ASICBridge.UartBridge;
using Analog.NetworkTransferClass;
using Newtonsoft.Json.Linq;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// Log > Get Log File of VSM_Tool.MainWindow against the board stand-in: the log window lists the board's
    /// files (the SDK's file list over the link), Get Log downloads the checked one into the log folder (the
    /// board's stream chunks) and the download is converted to JSON and CSV.
    /// </summary>
    public class GetLogFileTests
    {
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        static T Field<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Pump(int ms, Func<bool> until)
        {
            for (int i = 0; i < ms / 20 && !until(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void GetLog_DownloadsTheCheckedBoardFileAndConvertsIt()
        {
            ViewHostCleanup.AtUnload();
            string boardLog = Path.GetTempFileName();
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 42 " + boardLog)
            { UseShellExecute = false, RedirectStandardOutput = true });
            string ready = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", ready);
            string port = ready.Substring("BOARD READY ".Length).Trim();
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            VSM_Tool.MainWindow window = null;
            GetLogWindowClass logWindow = null;
            string logFile = null;
            uart.DisableCloud = true;
            try
            {
                Connect.connectedComport = "";
                uart.UDP_Connect = false;
                window = new VSM_Tool.MainWindow();
                window.Show();
                using (System.Windows.Forms.Timer clicker = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    clicker.Tick += (s, e) =>
                    {
                        Connect dialog = Application.OpenForms.OfType<Connect>().FirstOrDefault(f => f.Visible);
                        if (dialog != null)
                        {
                            clicker.Stop();
                            dialog.Controls.OfType<ComboBox>().Single().SelectedItem = port;
                            dialog.AcceptButton.PerformClick();
                        }
                    };
                    clicker.Start();
                    Field<ToolStripMenuItem>(window, "connectToolStripMenuItem").PerformClick();
                }
                Field<ToolStripMenuItem>(window, "getLogFileToolStripMenuItem1").PerformClick();
                logWindow = Application.OpenForms.OfType<GetLogWindowClass>().Single(f => f.Visible);

                // The list: the board's one log, named MMDD + time, with its size in KB and the date it shows.
                ListView list = Field<ListView>(logWindow, "listView1");
                Assert.Equal(1, list.Items.Count);
                string name = list.Items[0].Text;
                Assert.Matches("^[0-9]{4}[0-9A-F]{4}\\.LOG$", name);
                Assert.Equal(name.Substring(2, 2) + "/" + name.Substring(0, 2), list.Items[0].SubItems[2].Text.Split(' ')[0]);
                long size = uart.fileInfo[name];
                Assert.Equal(Math.Max(1, Math.Round(size / 1024.0)).ToString("F0"), list.Items[0].SubItems[1].Text);
                Assert.Equal(": 1", Field<Control>(logWindow, "lbl_file_count").Text);
                // The volume: 512 MB, the log's bytes used, in KB; free in %.
                Assert.Equal(": 524288 KB", Field<Control>(logWindow, "lbl_mem_size").Text);
                Assert.Equal(": " + (size / 1024) + " KB", Field<Control>(logWindow, "lbl_used_mem").Text);
                Assert.Equal(": 99%", Field<Control>(logWindow, "lbl_free_size").Text);

                list.Items[0].Checked = true;
                Field<Control>(logWindow, "Btn_GetLog").Select();
                Field<Button>(logWindow, "Btn_GetLog").PerformClick();
                Label progressText = Field<Label>(logWindow, "filesize_label4");
                Pump(20000, () => progressText.Text == "Transfer completed");
                Assert.Equal("Transfer completed", progressText.Text);
                Assert.Equal(100, Field<ProgressBar>(logWindow, "progressBar1").Value);

                // The file as the board holds it: the PM date-time record first, then its stream frames.
                logFile = Path.Combine(AppContext.BaseDirectory, "log", name);
                byte[] data = File.ReadAllBytes(logFile);
                Assert.Equal(size, data.Length);
                Assert.Equal(new byte[] { 0xC5, 0x00, 0xC5, 0x01 }, data.Take(4).ToArray());
                Assert.Contains("stream " + name + ": " + size + " bytes", File.ReadAllText(boardLog));

                // Converted: the JSON beside it with the board's ADPD and ADXL frames, the CSV files one folder up.
                var records = File.ReadAllLines(logFile + ".json").Select(JObject.Parse).ToList();
                Assert.Equal(DateTime.Now.Year, (int)records[1]["PMSystem"]["DateTimeInfo"]["year"]);
                Assert.Equal(35, records.Count(r => r["ADPDAppStream"] != null));
                Assert.Equal(50, records.Count(r => r["ADXLAppStream"] != null));
                string csv = Path.Combine(AppContext.BaseDirectory, "CSV", Path.GetFileNameWithoutExtension(name) + "_ADXLAppStream.csv");
                Assert.True(File.Exists(csv), csv);
                Assert.Contains("Epoch Delta TS,X,Y,Z,Magnitude", File.ReadAllLines(csv));
            }
            finally
            {
                uart.DisableCloud = false;
                if (logWindow != null)
                    logWindow.Close();
                if (window != null && Field<ToolStripMenuItem>(window, "disconnectToolStripMenuItem").Enabled)
                    Field<ToolStripMenuItem>(window, "disconnectToolStripMenuItem").PerformClick();
                window?.Hide();
                Process.Start("kill", board.Id.ToString()).WaitForExit();
                board.WaitForExit(5000);
                File.Delete(boardLog);
                if (logFile != null)
                {
                    File.Delete(logFile);
                    File.Delete(logFile + ".json");
                    string csvDir = Path.Combine(AppContext.BaseDirectory, "CSV");
                    foreach (string f in Directory.Exists(csvDir) ? Directory.GetFiles(csvDir, Path.GetFileNameWithoutExtension(logFile) + "_*") : new string[0])
                        File.Delete(f);
                }
            }
        }
    }
}
