using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LiteDB;
using M2M2toJSON.Cloud;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The cloud session (JalnoVik with auth.Auth).
    /// </summary>
    public partial class CloudRunner
    {
        /// <summary>Cloud Options' Login: the endpoint is reset to the gateway setting, then Amazon_AWS_Login runs.</summary>
        public bool SignIn(string user, string password, out string status)
        {
            JalnoVik jalnovik = JalnoVik.Instance;
            jalnovik.SetEndpoint(jalnovik.base_url);
            bool loggedIn = jalnovik.Amazon_AWS_Login(user, password);
            status = jalnovik.StatusMsg;
            return loggedIn && jalnovik.is_loggedin;
        }

        /// <summary>
        /// Get Log File's upload step as the log window calls it: upload(file name, device id, path, metadata), then
        /// the search for the file; returns the flags it leaves and the local upload record (LiteDB.db in workDir).
        /// </summary>
        public string UploadLog(string workDir, string path)
        {
            JalnoVik jalnovik = JalnoVik.Instance;
            jalnovik.current_upload_option = JalnoVik.upload_option.VSM;
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = workDir;
            try
            {
                var metadata = new UploadMetadata { Participant_ID = "Participant-P7", Device_ID = "DEV-01", Age = "34", Weight = "70", Height = "175", e_gender = UploadMetadata.Gender.FEMALE };
                jalnovik.upload(Path.GetFileName(path), "DEV-01", path, metadata);
                bool uploaded = jalnovik.is_currentfile_uploaded;
                bool found = jalnovik.Search_FileID(path);
                string record = "none";
                using (var db = new LiteDatabase("LiteDB.db"))
                {
                    var saved = db.GetCollection<UploadFileinfo>("cloudupload").Find(x => x.FileId == Path.GetFileName(path)).FirstOrDefault();
                    if (saved != null)
                        record = saved.SHA_256 + " " + saved.e_upload_option + " " + saved.S3_objectkey;
                }
                return uploaded + " " + found + " " + record;
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        /// <summary>The Get Log window's integrity spot check: download the stored log again and compare its SHA-256.</summary>
        public bool CheckIntegrity(string fileName, string sha, string s3Key)
        {
            JalnoVik jalnovik = JalnoVik.Instance;
            jalnovik.Download(fileName, sha, s3Key);
            return jalnovik.is_integrity_matched;
        }
    }

    public class CloudSessionTests : IClassFixture<CloudStandIn>
    {
        private readonly CloudStandIn cloud;

        public CloudSessionTests(CloudStandIn cloud)
        {
            this.cloud = cloud;
        }

        /// <summary>Writes a small log as the board's download leaves it: "&lt;id&gt;-&lt;sha-256 of the JSON&gt;.json.gz".</summary>
        internal static string MakeLog(string dir, string id)
        {
            byte[] json = Encoding.UTF8.GetBytes("{\"header\":{\"device\":\"DEV-01\"},\"adxl\":[[1,2,3],[4,5,6]]}\n");
            string sha;
            using (var sha256 = SHA256.Create())
                sha = BitConverter.ToString(sha256.ComputeHash(json)).Replace("-", "");  // upper-case hex, as LogParser names it
            string path = Path.Combine(dir, id + "-" + sha + ".json.gz");
            using (var file = File.Create(path))
            using (var gz = new GZipStream(file, CompressionMode.Compress))
                gz.Write(json, 0, json.Length);
            return path;
        }

        [Fact]
        public void CloudOptionsLogin_GoodPassword_LogsIn_WrongPasswordShowsTheCodesMessage()
        {
            Assert.False(cloud.Runner.SignIn("tester@example.com", "not-the-password", out string refused));
            Assert.Equal("Login failed. Incorrect username or password.", refused);

            Assert.True(cloud.Runner.SignIn("tester@example.com", "Sensor-Pass-1", out string status));
            Assert.Equal("Logged In Successfully", status);
        }

        [Fact]
        public void CloudOptionsLogin_OnlyNonProdRoles_AreRefusedForTheProductionEnvironment()
        {
            Assert.False(cloud.Runner.SignIn("nonprod.only@example.com", "Sensor-Pass-2", out string status));
            Assert.Equal("Login failed. Production Environment not available for your cloud credentials.", status);

            Assert.False(cloud.Runner.SignIn("nonprod.team@example.com", "Sensor-Pass-3", out string several));
            Assert.Equal("Login failed. Production Environment not available for your cloud credentials.", several);
        }

        [Fact]
        public void GetLogFileUpload_AfterSignIn_StoresTheLogAndRecordsIt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cloudlog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string log = MakeLog(dir, "NAND" + Guid.NewGuid().ToString("N").Substring(0, 6));
                string sha = Path.GetFileName(log).Split('-')[1].Replace(".json.gz", "");
                Assert.True(cloud.Runner.SignIn("tester@example.com", "Sensor-Pass-1", out _));

                string[] result = cloud.Runner.UploadLog(dir, log).Split(' ');

                Assert.Equal("True", result[0]);    // storage PUT to the pre-signed URL answered OK
                Assert.Equal("True", result[1]);    // the search finds it with the metadata written after the upload
                Assert.Equal(sha, result[2]);       // local record in LiteDB.db
                Assert.Equal("VSM", result[3]);
                Assert.EndsWith("/Participant-P7/" + Path.GetFileName(log), result[4]);
                Assert.True(cloud.Runner.CheckIntegrity(Path.GetFileName(log), sha, result[4]));  // downloaded again, same SHA-256

                string corrupt = Path.Combine(dir, "NAND" + Guid.NewGuid().ToString("N").Substring(0, 6) + "-" + sha + ".json.gz");
                File.WriteAllText(corrupt, "not gzip data");
                string corruptKey = cloud.Runner.UploadLog(dir, corrupt).Split(' ')[4];
                Assert.False(cloud.Runner.CheckIntegrity(Path.GetFileName(corrupt), sha, corruptKey));  // cannot be decompressed

                string gone = Path.Combine(dir, "NAND" + Guid.NewGuid().ToString("N").Substring(0, 6) + "-" + sha + ".json.gz");
                Assert.StartsWith("False False none", cloud.Runner.UploadLog(dir, gone));  // the log cannot be opened
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }

    public class ShortSessionCloudStandIn : CloudStandIn
    {
        public ShortSessionCloudStandIn() : base(3) { }
    }

    /// <summary>
    /// Session expiry as the code handles it: the credentials are used until the gateway refuses them (the upload
    /// then reports not uploaded), and a new sign-in, which Cloud Options repeats every 55 minutes, renews them.
    /// </summary>
    public class CloudSessionExpiryTests : IClassFixture<ShortSessionCloudStandIn>
    {
        private readonly CloudStandIn cloud;

        public CloudSessionExpiryTests(ShortSessionCloudStandIn cloud)
        {
            this.cloud = cloud;
        }

        [Fact]
        public void ExpiredSession_UploadIsRefused_SigningInAgainRenewsIt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cloudlog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string log = CloudSessionTests.MakeLog(dir, "NAND" + Guid.NewGuid().ToString("N").Substring(0, 6));
                Assert.True(cloud.Runner.SignIn("tester@example.com", "Sensor-Pass-1", out _));
                Thread.Sleep(4000);

                Assert.StartsWith("False False none", cloud.Runner.UploadLog(dir, log));

                Assert.True(cloud.Runner.SignIn("tester@example.com", "Sensor-Pass-1", out _));
                Assert.StartsWith("True True ", cloud.Runner.UploadLog(dir, log));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
