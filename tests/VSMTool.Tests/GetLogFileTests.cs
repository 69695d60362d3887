using System;
using System.Diagnostics;
using System.Drawing;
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
                Assert.Matches("^[0-9]{4}[0-9A-F]{4}\\.LOG\0$", name);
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
                logFile = Path.Combine(AppContext.BaseDirectory, "log", name.TrimEnd('\0'));
                byte[] data = File.ReadAllBytes(logFile);
                Assert.Equal(size, data.Length);
                Assert.Equal(new byte[] { 0xC5, 0x00, 0xC5, 0x01 }, data.Take(4).ToArray());
                Assert.Contains("stream " + name.TrimEnd('\0') + ": " + size + " bytes", File.ReadAllText(boardLog));

                // Converted: the JSON beside it with the board's ADPD and ADXL frames, the CSV files one folder up.
                var records = File.ReadAllLines(logFile + ".json").Select(JObject.Parse).ToList();
                Assert.Equal(DateTime.Now.Year, (int)records[1]["PMSystem"]["DateTimeInfo"]["year"]);
                Assert.Equal(35, records.Count(r => r["ADPDAppStream"] != null));
                Assert.Equal(50, records.Count(r => r["ADXLAppStream"] != null));
                string csv = Path.Combine(AppContext.BaseDirectory, "CSV", Path.GetFileNameWithoutExtension(logFile) + "_ADXLAppStream.csv");
                Assert.True(File.Exists(csv), csv);
                Assert.Contains("Epoch Delta TS,X,Y,Z,Magnitude", File.ReadAllLines(csv));

                // Exit while the window is open (before a download ends) goes through Environment.Exit, which under
                // Mono stops every thread where it next runs managed code: on the idle link the receive thread gets
                // there at once (a Read waiting in the port never did, and the process hung).
                Thread receive = Field<Thread>(uart, "receiveThread");
                receive.Abort();
                Assert.True(receive.Join(50));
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

    /// <summary>Get Log File with the cloud, in the cloud stand-in's domain (its addresses in the configuration).</summary>
    public partial class CloudRunner
    {
        static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Signed in (upload through the tool), connected to the board on port: the log window the transport opens
        /// while the cloud is enabled (Filelog_Progress_new), a click on the board's log, Get Log; the metadata
        /// dialog is answered with a participant. Returns the window's status line, the row's upload status, the
        /// file the upload took (the last download) and the DeviceID of the cloud's record of it; workDir holds LiteDB.db.
        /// </summary>
        public string GetLogToCloud(string port, string workDir, out string uploaded, out string deviceId)
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = workDir;
            M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
            Analog.Register.RegisterClass m_rc = Analog.Register.RegisterClass.ADPDRegInstance;
            M2M2toJSON.Cloud.JalnoVik jalnovik = M2M2toJSON.Cloud.JalnoVik.Instance;
            // The last download not yet confirmed uploaded: none (kept per user between runs).
            object cloudSettings = typeof(Filelog_Progress_new).Assembly.GetType("NetworkTransferClass.Properties.Cloud").GetProperty("Default").GetValue(null);
            cloudSettings.GetType().GetProperty("lastdownloaded_filename").SetValue(cloudSettings, "");
            Form window = null;
            try
            {
                Assert.True(SignIn("tester@example.com", "Sensor-Pass-1", out string status), status);
                jalnovik.current_upload_option = M2M2toJSON.Cloud.JalnoVik.upload_option.VSM;
                Connect.connectedComport = port;
                uart.UDP_Connect = false;
                uart.connectshow = false;
                uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
                using (var clicker = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    clicker.Tick += (s, e) =>
                    {
                        Form dialog = Application.OpenForms.OfType<Connect>().FirstOrDefault(f => f.Visible);
                        if (dialog != null)
                        {
                            clicker.Stop();
                            dialog.AcceptButton.PerformClick();
                        }
                    };
                    clicker.Start();
                    Assert.True(m_rc.ConnectBridge("UART Bridge"));
                }
                uart.EQ_Thread_start();
                int hw = 0, bom = 0, batch = 0;
                string mac = "";
                Assert.True(uart.PS_BoardInfo(ref hw, ref bom, ref batch, ref mac));

                uart.DisableCloud = false;
                uart.open_Getlog_window();
                window = Application.OpenForms.OfType<Filelog_Progress_new>().Single(f => f.Visible);
                ListView list = Get<ListView>(window, "listView1");
                Assert.Equal(1, list.Items.Count);
                Rectangle row = list.Items[0].Bounds;
                window.GetType().GetMethod("listView1_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(window, new object[] { list, new MouseEventArgs(MouseButtons.Left, 1, row.X + 40, row.Y + row.Height / 2, 0) });
                Assert.True(list.Items[0].Checked);

                using (var answer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    answer.Tick += (s, e) =>
                    {
                        Form metadata = Application.OpenForms.OfType<cloud_metadata>().FirstOrDefault(f => f.Visible);
                        if (metadata != null)
                        {
                            metadata.Controls["tb_participant"].Text = "Participant-P42";
                            ((Button)metadata.Controls["btn_upload"]).PerformClick();
                        }
                    };
                    answer.Start();
                    Get<Button>(window, "Btn_GetLog").PerformClick();
                    ToolStripStatusLabel statusLine = Get<ToolStripStatusLabel>(window, "toolStripStatusLabel1");
                    for (int i = 0; i < 1500 && !statusLine.Text.StartsWith("Uploaded") && !statusLine.Text.StartsWith("Upload Failed"); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    // UploadCompleted refreshes the list from the cloud's search after it shows the status.
                    for (int i = 0; i < 250 && (list.Items.Count == 0 || list.Items[0].SubItems[3].Text != "Uploaded"); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    uploaded = (string)cloudSettings.GetType().GetProperty("lastdownloaded_filename").GetValue(cloudSettings);
                    // The cloud's record of it, searched by its file ID as Search_FileID searches.
                    BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                    string query = (string)jalnovik.GetType().GetMethod("create_search_metadata", flags).Invoke(jalnovik, new object[] { "FileID", "==", Path.GetFileName(uploaded) });
                    using (var web = new System.Net.WebClient())
                    {
                        web.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
                        deviceId = (string)JArray.Parse(web.UploadString((string)jalnovik.GetType().GetProperty("search_resource", flags).GetValue(jalnovik), query)).SingleOrDefault()?["DeviceID"];
                    }
                    return statusLine.Text + " | " + (list.Items.Count > 0 ? list.Items[0].SubItems[3].Text : "no row");
                }
            }
            finally
            {
                window?.Close();
                m_rc.DisconnectBridge();
                uart.is_not_responding = false;
                uart.DisableCloud = false;
                jalnovik.current_upload_option = M2M2toJSON.Cloud.JalnoVik.upload_option.NONE;
                cloudSettings.GetType().GetProperty("lastdownloaded_filename").SetValue(cloudSettings, "");
                Environment.CurrentDirectory = cwd;
            }
        }
    }

    /// <summary>Get Log File with the cloud enabled and signed in: the downloaded log goes up to the cloud stand-in.</summary>
    public class GetLogFileCloudTests : IClassFixture<CloudStandIn>
    {
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        private readonly CloudStandIn cloud;

        public GetLogFileCloudTests(CloudStandIn cloud)
        {
            this.cloud = cloud;
        }

        [Fact]
        public void GetLog_WithTheCloud_UploadsTheDownloadedLogAsItsGzippedJson()
        {
            string dir = Path.Combine(Path.GetTempPath(), "getlogcloud-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 42 /dev/null --mac 00-05-C2-11-22-33")
            { UseShellExecute = false, RedirectStandardOutput = true });
            string ready = board.StandardOutput.ReadLine();
            string uploaded = null;
            try
            {
                Assert.StartsWith("BOARD READY", ready);
                string result = cloud.Runner.GetLogToCloud(ready.Substring("BOARD READY ".Length).Trim(), dir, out uploaded, out string deviceId);

                Assert.Equal("Uploaded to Nexa cloud and JSON file available in the log folder | Uploaded", result);
                // The cloud's record names the board by its MAC.
                Assert.Equal("0005C2112233", deviceId);
                // The upload: "<log name>-<SHA-256 of its JSON>.json.gz", beside the log and its JSON in the log folder.
                string log = Path.Combine(Path.GetDirectoryName(uploaded), Path.GetFileName(uploaded).Split('-')[0] + ".LOG");
                string json = log + ".json";
                string sha;
                using (var sha256 = System.Security.Cryptography.SHA256.Create())
                    sha = BitConverter.ToString(sha256.ComputeHash(File.ReadAllBytes(json))).Replace("-", "");
                Assert.Equal(Path.GetFileNameWithoutExtension(log) + "-" + sha + ".json.gz", Path.GetFileName(uploaded));
                using (var gz = new System.IO.Compression.GZipStream(File.OpenRead(uploaded), System.IO.Compression.CompressionMode.Decompress))
                using (var reader = new StreamReader(gz))
                    Assert.Equal(File.ReadAllText(json), reader.ReadToEnd());
            }
            finally
            {
                Process.Start("kill", board.Id.ToString()).WaitForExit();
                board.WaitForExit(5000);
                // The log, its JSON and upload, and what the upload's completion and the CSV step leave (log/Json, log/CSV, CSV).
                if (uploaded != null)
                    foreach (string sub in new[] { "log", "log/Json", "log/CSV", "CSV" })
                        if (Directory.Exists(Path.Combine(AppContext.BaseDirectory, sub)))
                            foreach (string f in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, sub), Path.GetFileName(uploaded).Split('-')[0] + "*"))
                                File.Delete(f);
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }
    }
}
