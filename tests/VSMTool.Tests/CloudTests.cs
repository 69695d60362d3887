using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Analog.AWSCloud;
using auth;
using Org.BouncyCastle.Math;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// Starts stubs/cloud/start-cloud.sh on a free 127.0.0.1 port with a copy of its data, and an AppDomain whose
    /// App.config appSettings point the cloud addresses at it (the settings are read as the program reads them).
    /// </summary>
    public class CloudStandIn : IDisposable
    {
        /// <summary>
        /// The loopback port the script listens on; every URL written into the child domain's
        /// config is built from it.
        /// </summary>
        public readonly int Port;
        /// <summary>
        /// The fixture's own copy of stubs/cloud/data, which the script serves. Tests may rename or
        /// touch files here, and the repository copy is never changed.
        /// </summary>
        public readonly string DataDir;
        /// <summary>
        /// A proxy to the CloudRunner that lives in the child domain. Each call crosses the domain
        /// boundary, so arguments and results must be serializable or marshal-by-ref, which is why
        /// the runner returns strings, bools and arrays.
        /// </summary>
        public readonly CloudRunner Runner;
        private readonly string workDir;
        private readonly Process process;
        /// <summary>
        /// Created in the constructor and unloaded first in Dispose.
        /// </summary>
        private readonly AppDomain domain;

        /// <summary>
        /// The default session length is 3600 seconds. A derived fixture can pass another length
        /// through the protected constructor, and it reaches the script as CLOUD_SESSION_SECONDS.
        /// </summary>
        public CloudStandIn() : this(3600) { }

        /// <summary>
        /// The order matters: the data is copied before the script starts so it serves a complete
        /// folder, and the script is running before the child domain exists so the runner never
        /// calls an address with no listener.
        /// </summary>
        protected CloudStandIn(int sessionSeconds)
        {
            // The program's folder ends with a separator (as the program's own domain has it); the code appends to it.
            string baseDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The repository root is taken as the parent of the test binaries' folder; the script
            // and its data are found under stubs/cloud there.
            string repo = Path.GetFullPath(Path.Combine(baseDir, ".."));
            // A GUID in N format gives 32 hex digits, so each fixture gets a folder no other run
            // shares. Dispose deletes it recursively, along with the rewritten config saved inside
            // it.
            workDir = Path.Combine(Path.GetTempPath(), "cloudtest-" + Guid.NewGuid().ToString("N"));
            DataDir = Path.Combine(workDir, "data");
            CopyTree(Path.Combine(repo, "stubs", "cloud", "data"), DataDir);

            // Binding to port 0 lets the operating system pick a free port. The number is read and
            // the listener stopped at once, so the script can bind that same number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The script path is quoted so a repository path with spaces stays one argument; the
            // port is passed as the second word.
            var start = new ProcessStartInfo("bash", "\"" + Path.Combine(repo, "stubs", "cloud", "start-cloud.sh") + "\" " + Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // The environment tells the script to serve the copied folder rather than the
            // repository's.
            start.EnvironmentVariables["CLOUD_DATA_DIR"] = DataDir;
            start.EnvironmentVariables["CLOUD_SESSION_SECONDS"] = sessionSeconds.ToString();
            process = Process.Start(start);
            // Standard error is read asynchronously and discarded, so the script never stalls
            // writing to a full pipe.
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            // Reading one line is the constructor's only wait for the script. The line's text is
            // not checked, and no later standard output is read.
            process.StandardOutput.ReadLine();  // "cloud stand-in on ..." once it listens

            string url = "http://127.0.0.1:" + Port;
            // The test host's own config file is the starting point, so every section other than
            // appSettings reaches the child domain unchanged.
            XDocument config = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            var settings = new XElement("appSettings");
            foreach (var setting in new Dictionary<string, string>
            {
                { "CLOUD_BASE_URL", url + "/staging" },
                { "COGNITO_URL", url + "/cognito/" },
                { "CLOUD_TOKENS_PROD_URL", url + "/v1/tokens" },
                { "CLOUD_TOKENS_NONPROD_URL", url + "/v1/tokens" },
                { "CLOUD_GATEWAY_URL", url + "/v2" },
                { "CLOUD_FILES_URL", url + "/v1" },
            })
            {
                settings.Add(new XElement("add", new XAttribute("key", setting.Key), new XAttribute("value", setting.Value)));
            }
            // Every existing appSettings element is removed before the new one is added, so the
            // child domain reads only these six keys.
            config.Root.Elements("appSettings").Remove();
            config.Root.AddFirst(settings);
            string configFile = Path.Combine(workDir, "cloud-tests.config");
            config.Save(configFile);
            // The ApplicationBase is the same as the test domain's, so the program's assemblies
            // load from the same folder; only the config file differs.
            domain = AppDomain.CreateDomain("cloud", null, new AppDomainSetup { ApplicationBase = baseDir, ConfigurationFile = configFile });
            // CloudRunner derives from MarshalByRefObject, so CreateInstanceAndUnwrap constructs
            // it inside the child domain and hands back a transparent proxy.
            Runner = (CloudRunner)domain.CreateInstanceAndUnwrap(typeof(CloudRunner).Assembly.FullName, typeof(CloudRunner).FullName);
        }

        /// <summary>
        /// Copies recursively: first the files of a folder, then each subfolder under its own name.
        /// File.Copy without overwrite throws if a target already exists, and a fresh workDir means
        /// none do.
        /// </summary>
        private static void CopyTree(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                CopyTree(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        /// <summary>
        /// Unloads the child domain first so no runner call still talks to the server. It then
        /// kills the script if it is running, waits up to 5000 ms for it to exit, and removes the
        /// whole work folder.
        /// </summary>
        public void Dispose()
        {
            AppDomain.Unload(domain);
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit(5000);
            Directory.Delete(workDir, true);
        }
    }

    /// <summary>
    /// Drives the cloud code inside the AppDomain configured for the stand-in.
    /// </summary>
    public partial class CloudRunner : MarshalByRefObject
    {
        /// <summary>
        /// The result is either "IdToken:" followed by the token, or the exception's type name and
        /// message. The outcome therefore crosses the domain boundary as a string, never as an
        /// exception object.
        /// </summary>
        public string SrpSignIn(string user, string password)
        {
            try
            {
                var srp = new AWSSRP(user, password, "us-east-1_POOLIDPLACEHOLDER", "CLIENT_ID_PLACEHOLDER", null);
                return "IdToken:" + srp.AuthenticateUser().AuthenticationResult.IdToken;
            }
            catch (Exception ex)
            {
                return ex.GetType().Name + ": " + ex.Message;
            }
        }

        /// <summary>
        /// The view's "load from cloud" step: opens the Cloud Config window modally, as the configuration windows do,
        /// double-clicks the given row once the list is filled, and returns the listed names and the selected path.
        /// </summary>
        public string[] PickCloudConfig(int row, out string selectedPath)
        {
            string cached = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\AppData\Local\DortaTor\ConfigFileListJSON\ADPD_configfilelist.json";
            if (File.Exists(cached))
                File.Delete(cached);
            // Installs a Windows Forms context on this thread, so awaits inside the form resume on
            // the thread that runs the modal loop.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var names = new List<string>();
            // This is a static field that is read after the dialog closes. It is cleared first so
            // a path left by an earlier call is never taken for this call's selection.
            CloudConfigList.SelecetedConfigFilePath = string.Empty;
            var form = new CloudConfigList();
            var grid = (DataGridView)form.Controls["dg_configTable"];
            // The grid fills asynchronously after the form is shown. A 100 ms timer, ticking
            // inside ShowDialog's message loop, is what watches for it.
            var timer = new Timer { Interval = 100 };
            var watch = Stopwatch.StartNew();
            bool clicked = false;
            timer.Tick += (s, e) =>
            {
                // Waits until the grid has rows and is enabled again. The clicked flag keeps the
                // click to one, because the timer keeps ticking until the dialog closes.
                if (!clicked && grid.RowCount > 0 && grid.Enabled)
                {
                    clicked = true;
                    // The names are read before the double-click, because the handler may close
                    // the form. FileName is the grid column's name.
                    names.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FileName"].Value.ToString()));
                    // OnCellDoubleClick is protected, so it is invoked by reflection. It is passed
                    // column 0 and the requested row, which raises CellDoubleClick as a user's
                    // double-click would; row 1 picks the second listed name.
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
                }
                else if (watch.Elapsed > TimeSpan.FromSeconds(30))
                {
                    timer.Stop();
                    foreach (Form open in Application.OpenForms.Cast<Form>().Reverse().ToList())
                        open.Close();
                }
            };
            // Starting the timer on Shown means its ticks begin only once the modal loop is
            // running.
            form.Shown += (s, e) => timer.Start();
            form.ShowDialog();
            timer.Stop();
            // The form's double-click handler leaves the downloaded file's full path in this
            // static field.
            selectedPath = CloudConfigList.SelecetedConfigFilePath;
            return names.ToArray();
        }

        /// <summary>
        /// Downloads one config by name straight to filePath without showing the list window, and
        /// returns the form method's success flag.
        /// </summary>
        public bool DownloadCloudConfig(string filePath, string fileName)
        {
            return new CloudConfigList().getDownloadedCloudConfigFile(filePath, fileName);
        }

        /// <summary>
        /// An ADPDCL view's cloud list (its OnListCloudConfig asks the high-level window) before any list was downloaded.
        /// </summary>
        public string[] ListCloudConfigsFirstTime()
        {
            // The cached list is removed again here, so the first-time path is the one that runs.
            string cached = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\AppData\Local\DortaTor\ConfigFileListJSON\ADPD_configfilelist.json";
            if (File.Exists(cached))
                File.Delete(cached);
            return Analog.Views.HighLevelADPDCL.Instance.getCloudDcfgList();
        }

        /// <summary>
        /// The Tool Update check as the main window runs it (on the UI thread); when the update window opens, its
        /// question is read and "No" is pressed.
        /// </summary>
        public string CheckForUpdate(out string question)
        {
            // The program's UI thread has the Windows Forms context (as on .NET), so the awaits come back to it.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Set once by the timer. If it is still null afterwards, the update window never
            // appeared.
            string asked = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only a visible update window counts, and only the first one found is answered.
                var window = Application.OpenForms.OfType<UpdateProgressWindow>().FirstOrDefault(f => f.Visible);
                if (window != null && asked == null)
                {
                    // The message label holds the question, and clicking the cancel button gives
                    // the "No" answer.
                    asked = window.Controls["lbl_message"].Text;
                    ((Button)window.Controls["btn_cancel"]).PerformClick();
                }
            };
            timer.Start();
            // The check starts on this thread, and its awaits post back through the installed
            // context. The loop below must therefore pump messages, or the task never completes.
            Task<ToolUpdateManager.SOFTWARE_UPDATE_STATUS> check = ToolUpdateManager.CheckForSoftwareUpdate();
            var watch = Stopwatch.StartNew();
            // Pumps messages for up to 30 s, sleeping 20 ms each round. DoEvents also delivers the
            // timer ticks that answer the update window.
            while (!check.IsCompleted && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            timer.Stop();
            // Closes any update window still open, so the next call starts with none.
            foreach (Form open in Application.OpenForms.OfType<UpdateProgressWindow>().ToList())
                open.Close();
            question = asked;
            // Returns the status enum's name, such as Update_Cancelled or No_Update_Available, or
            // "timed out" if the 30 s ran out first.
            return check.IsCompleted ? check.Result.ToString() : "timed out";
        }

        public bool IsUpdateAvailable()
        {
            // Task.Run runs the check on a pool thread with no synchronization context. Blocking
            // on the result here therefore cannot wait on a continuation posted back to this
            // thread.
            return Task.Run(() => ToolUpdateManager.IsUpdateAvailable()).GetAwaiter().GetResult();
        }

        public string ToolTipsDownload()
        {
            // Downloads the control tooltip JSON, then reloads the tooltip data so the two lookups
            // below read the fresh file.
            bool downloaded = Task.Run(() => ToolTipHandler.Download_ControlToolTipJSON(ToolTipHandler.JSON_TYPE.CONTROL_TOOLTIP)).GetAwaiter().GetResult();
            ToolTipHandler.UpdateToolTipInfo_Instance();
            // The result has the form "flag|tooltip text|mapped name", one part per lookup.
            return downloaded + "|" + ToolTipHandler.GetToolTipInfo("Play", ToolTipHandler.JSON_TYPE.CONTROL_TOOLTIP, ToolTipHandler.CATEGORY.GenericControl)
                + "|" + ToolTipHandler.GetToolTipInfo("btn_LoadDCFG", ToolTipHandler.JSON_TYPE.CONTROL_NAMEMAP, ToolTipHandler.CATEGORY.ConfigurationControl);
        }

        public string UserManualDownload()
        {
            // Checks the status, downloads, then checks again. The second check shows whether the
            // download stored the cloud's date, after which the documents no longer count as
            // newer.
            bool newer = Task.Run(() => UserManualUpdateClass.GetDocumentStatus()).GetAwaiter().GetResult();
            bool downloaded = Task.Run(() => UserManualUpdateClass.Download_AWT_Documents()).GetAwaiter().GetResult();
            bool newerAgain = Task.Run(() => UserManualUpdateClass.GetDocumentStatus()).GetAwaiter().GetResult();
            // Returns four words separated by spaces: newer before, downloaded, document folder
            // present, and newer after.
            return newer + " " + downloaded + " " + UserManualUpdateClass.isDocDirExist() + " " + newerAgain;
        }
    }

    /// <summary>
    /// IClassFixture gives every fact in this class the same CloudStandIn, and xUnit disposes it
    /// after the last fact.
    /// </summary>
    public class CloudTests : IClassFixture<CloudStandIn>
    {
        private readonly CloudStandIn cloud;

        public CloudTests(CloudStandIn cloud)
        {
            this.cloud = cloud;
        }

        [Fact]
        public void SrpSignIn_AnswersTheChallengeAndGetsAnIdToken_WrongPasswordIsRefused()
        {
            string good = cloud.Runner.SrpSignIn("tester@example.com", "Sensor-Pass-1");
            Assert.StartsWith("IdToken:", good);
            // Substring(8) drops the eight-character "IdToken:" prefix; the token itself must have
            // three dot-separated parts.
            Assert.Equal(3, good.Substring(8).Split('.').Length);

            Assert.Equal("NotAuthorizedException: Incorrect username or password.", cloud.Runner.SrpSignIn("tester@example.com", "wrong"));
            Assert.Equal("UserNotFoundException: User does not exist.", cloud.Runner.SrpSignIn("nobody@example.com", "x"));
        }

        [Fact]
        public void LoadFromCloud_ListsTheExternalConfigsDownloadsTheDoubleClickedOne()
        {
            // Row 1 is the second listed name, so the downloaded file has to be
            // ADPD108_Proximity.dcfg.
            string[] listed = cloud.Runner.PickCloudConfig(1, out string selected);

            Assert.Equal(new[] { "ADPD108_PPG_Default.dcfg", "ADPD108_Proximity.dcfg" }, listed);  // IsInternal "true" is hidden
            Assert.EndsWith("ADPD108_Proximity.dcfg", selected);
            Assert.Equal(File.ReadAllText(Path.Combine(cloud.DataDir, "configs", "ADPD108_Proximity.dcfg")), File.ReadAllText(selected));
        }

        [Fact]
        public void CloudConfigList_NoListDownloadedYet_ListsTheExternalConfigs()
        {
            // With no cached list, the high-level window must list the same two names the dialog
            // shows.
            Assert.Equal(new[] { "ADPD108_PPG_Default.dcfg", "ADPD108_Proximity.dcfg" }, cloud.Runner.ListCloudConfigsFirstTime());
        }

        [Fact]
        public void CloudConfigDownloadByName_WritesTheFile()
        {
            // A random name under the temporary folder keeps runs apart, and finally removes the
            // file whether or not the asserts pass.
            string target = Path.Combine(Path.GetTempPath(), "cloudcfg-" + Guid.NewGuid().ToString("N") + ".dcfg");
            try
            {
                Assert.True(cloud.Runner.DownloadCloudConfig(target, "ADPD108_PPG_Default.dcfg"));
                // Checks for one line of the served file's content rather than comparing the whole
                // text.
                Assert.Contains("0x0011 0x30A9", File.ReadAllText(target));
            }
            finally
            {
                File.Delete(target);
            }
        }

        [Fact]
        public void ToolUpdate_NewerVersionOffered_AsksAndNoCancels()
        {
            string status = cloud.Runner.CheckForUpdate(out string question);

            Assert.Equal("An update is available. Would you like to update the application now?", question);
            Assert.Equal("Update_Cancelled", status);
        }

        [Fact]
        public void ToolUpdate_SameVersionOffered_ReportsNoUpdate()
        {
            // The offered version comes from the installer's file name. Renaming it to the 3.5.0
            // name makes the offer equal to the current version, and finally renames it back so
            // later facts in the shared fixture see the original.
            string updates = Path.Combine(cloud.DataDir, "updates");
            string offered = Path.Combine(updates, "RALDAREN_ApplicationsWaveTool-Rel3.6.0.exe");
            string current = Path.Combine(updates, "RALDAREN_ApplicationsWaveTool-Rel3.5.0.exe");
            File.Move(offered, current);
            try
            {
                Assert.False(cloud.Runner.IsUpdateAvailable());
                Assert.Equal("No_Update_Available", cloud.Runner.CheckForUpdate(out string question));
                // With nothing to install no window opens, so no question is read.
                Assert.Null(question);
            }
            finally
            {
                File.Move(current, offered);
            }
        }

        [Fact]
        public void HelpDocuments_ToolTipsAndUserManual_ComeFromTheCloud()
        {
            Assert.Equal("True|Start streaming from the device|LoadDCFG", cloud.Runner.ToolTipsDownload());
            // Touching index.html in the served data makes the cloud's copy newer than any saved
            // date.
            File.SetLastWriteTimeUtc(Path.Combine(cloud.DataDir, "docs", "AWT-Documentation", "index.html"), DateTime.UtcNow);
            // newer than the saved date, downloaded, unpacked; then the saved date matches the cloud's
            Assert.Equal("True True True False", cloud.Runner.UserManualDownload());
        }

        [Theory]
        [InlineData("updates/RALDAREN_ApplicationsWaveTool-Rel4.0.0.exe", true)]
        [InlineData("updates/RALDAREN_ApplicationsWaveTool-Rel3.5.1_beta.exe", true)]
        [InlineData("updates/RALDAREN_ApplicationsWaveTool-Rel3.5.0.exe", false)]
        [InlineData("updates/RALDAREN_ApplicationsWaveTool-Rel3.4.9.exe", false)]
        public void ToolUpdate_ComparesTheOfferedVersionWith350(string installerName, bool newer)
        {
            Assert.Equal(newer, ToolUpdateManager.IsUpdateAvailable(installerName));
        }
    }

    /// <summary>
    /// The SRP-6a values of the sign-in, against a vector worked out independently for user tester@example.com,
    /// password Sensor-Pass-1, pool POOLIDPLACEHOLDER (the stand-in's verifier gives the same key).
    /// </summary>
    public class CloudSrpTests
    {
        /// <summary>
        /// The client secret a is fixed so that A = 2^a mod N is the same on every run. The
        /// constants below are hex strings parsed with radix 16, except the secret block, which is
        /// passed through as given.
        /// </summary>
        private const string A_SECRET = "a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5a5";
        private const string SALT = "8f3c0101010101010101010101010101";
        private const string SRP_B = "4e12785339388b2069263cc0208eb20a238b1e6fd10036ff41ac07e55f4623e6ceaa2498b846d513efc7c0f0ea036fcecf300af2b9c0a92c22263cac1c3339bb16e2721c533e4d8829d6e7146f600bca759966d7cac7a3d877f96a11c6afde3691dbd407bd726b8cc35b46ca5eaf16c69c412cc72727cf4261a0a841bdc24c4a738f359ef8d659b19a0acbe3df5d6c41f596b0e3a209e3b60c1706ead24f0630ddfa4ee45279bf17461aa7dbaef242f1e39d372a3d6e38c6d8ce7d4132766e72a427d887cd1b0ec6cbc767dc0a8b4932ae1fc36c6dd125f69eb9f42dd24012c97343789fe2acf58d59c94bb313e7eba8ffdfc17eac77dc71828e36a9fb1b4ce575634b4567fdfd852ff0e7e12376d8ba0154fbf5a629752dee9cfe1c9946491cf15185cd975a090d8b882455509a0419206792652fd681b44e4f7b587d8574b535a1f9dc6642018ee2e35b84d1089a1be5d9c2ca41e7d5ed34366a876db22b7a4a5e8442052bd238a8262f6229ff3338ac283390787e95a6284a6c0c6a16efee";
        private const string SECRET_BLOCK = "AAEEGoUQPjiBPHrZJN0YHcUAUtUPSMSKJWmaTbovFh1qJQUzMFPvSuqqLrnzRQ1y";
        private const string TIMESTAMP = "Mon Dec 14 01:40:00 UTC 2026";

        /// <summary>
        /// AuthenticationHelper is a non-public nested type of AWSSRP. Its static N and k fields
        /// and its methods are all reached through reflection.
        /// </summary>
        private static readonly Type Helper = typeof(AWSSRP).GetNestedType("AuthenticationHelper", BindingFlags.NonPublic);

        /// <summary>
        /// Looks the method up by name among public static and instance members, then unwraps
        /// TargetInvocationException. The test therefore sees the helper's own exception type and
        /// message, which Assert.Throws&lt;Exception&gt; needs.
        /// </summary>
        private static object Call(Type type, string method, object target, params object[] args)
        {
            try
            {
                return type.GetMethod(method, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Returns the pair (A, a) with A = 2^a mod N, using generator 2 and the helper's own N.
        /// </summary>
        private static Tuple<BigInteger, BigInteger> Aa()
        {
            BigInteger N = (BigInteger)Helper.GetField("N").GetValue(null);
            BigInteger a = new BigInteger(A_SECRET, 16);
            return Tuple.Create(BigInteger.ValueOf(2).ModPow(a, N), a);
        }

        private static string Hex(byte[] bytes)
        {
            // Formats bytes as lower-case hex with no separators; for example, {0x0B, 0xA0} gives
            // "0ba0".
            return BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
        }

        [Fact]
        public void Multiplier_k_IsTheHashOfNAndG()
        {
            // k is read from the helper's static field and printed in hex by
            // BigInteger.ToString(16).
            Assert.Equal("538282c4354742d7cbbde2359fcf67f9f5b3a6b08791e5011b43b8a5b66d9ee6", ((BigInteger)Helper.GetField("k").GetValue(null)).ToString(16));
        }

        [Fact]
        public void PasswordAuthenticationKey_AndClaimSignature_MatchTheVector()
        {
            byte[] key = (byte[])Call(Helper, "getPasswordAuthenticationKey", null, "tester@example.com", "Sensor-Pass-1", "POOLIDPLACEHOLDER",
                Aa(), new BigInteger(SRP_B, 16), new BigInteger(SALT, 16));
            // The derived key is 16 bytes, shown as 32 hex characters.
            Assert.Equal("b21691b2cc3be9c25acdede614860415", Hex(key));

            byte[] signature = (byte[])Call(Helper, "authenticateUser", null, "tester@example.com", "Sensor-Pass-1", "POOLIDPLACEHOLDER",
                Aa(), SALT, SRP_B, SECRET_BLOCK, TIMESTAMP);
            Assert.Equal("9u0FSxuBUsNRKGpC00vrqEIxDIojeqCfCtTwN04Qwnc=", Convert.ToBase64String(signature));

            // The same inputs with only the password changed must give a different signature.
            byte[] otherPassword = (byte[])Call(Helper, "authenticateUser", null, "tester@example.com", "Sensor-Pass-2", "POOLIDPLACEHOLDER",
                Aa(), SALT, SRP_B, SECRET_BLOCK, TIMESTAMP);
            Assert.NotEqual(signature, otherPassword);
        }

        [Fact]
        public void ServerValueB_ZeroModN_IsRefused()
        {
            // Passing N itself as B makes B mod N zero, which the helper must refuse with its own
            // message.
            string n = ((BigInteger)Helper.GetField("N").GetValue(null)).ToString(16);
            var ex = Assert.Throws<Exception>(() => Call(Helper, "authenticateUser", null, "u", "p", "POOL", Aa(), SALT, n, SECRET_BLOCK, TIMESTAMP));
            Assert.Equal("B cannot be zero", ex.Message);
        }

        [Fact]
        public void Hkdf_MatchesRfc5869Case1()
        {
            Type hkdfType = typeof(AWSSRP).GetNestedType("Hkdf", BindingFlags.NonPublic);
            // Passing true lets Activator use a non-public constructor.
            object hkdf = Activator.CreateInstance(hkdfType, true);
            // DeriveKey takes salt, ikm, info and then the length. Here the ikm is 22 bytes of
            // 0x0b, the salt is bytes 0 to 12, the info is bytes 0xf0 to 0xf9, and the output is
            // 42 bytes, or 84 hex characters.
            byte[] ikm = Enumerable.Repeat((byte)0x0b, 22).ToArray();
            byte[] salt = Enumerable.Range(0, 13).Select(i => (byte)i).ToArray();
            byte[] info = Enumerable.Range(0xf0, 10).Select(i => (byte)i).ToArray();
            byte[] okm = (byte[])Call(hkdfType, "DeriveKey", hkdf, salt, ikm, info, 42);
            Assert.Equal("3cb25f25faacd57a90434f64d0362f2a2d2d0a90cf1a5a4c5db02d56ecc4c5bf34007208d5b887185865", Hex(okm));
        }
    }
}
