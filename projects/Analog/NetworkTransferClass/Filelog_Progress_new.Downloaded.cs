using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using M2M2toJSON.Cloud;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The step after a board log is down, as the window and the cloud code read it: Getlog_Cloud's
    /// "already downloaded" branch, CheckUploadedStatus, and JalnoVik,
    /// which takes the upload as "&lt;log name&gt;-&lt;SHA-256 of the JSON&gt;.json.gz".
    /// </summary>
    public partial class Filelog_Progress_new
    {
        /// <summary>
        /// The log's JSON (beside it) goes gzipped to "&lt;name&gt;-&lt;sha&gt;.json.gz", the log is recorded as
        /// downloaded (Logfilestatus) and that file kept as the last download until the cloud has it
        /// (lastdownloaded_filename); then it is uploaded as chosen in Cloud Options: through the tool (VSM),
        /// or through the browser page (WEB), whose upload the window's timer waits for.
        /// </summary>
        public void Log_Downloaded(string path)
        {
            string json = path + ".json";
            if (!System.IO.File.Exists(json))
            {
                update("The log was not converted to JSON: nothing to upload", 3);
                return;
            }
            string sha = uarttransferclass.jsonLog.GenerateHashValue(json);
            string upload_file = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + "-" + sha + ".json.gz");
            using (FileStream source = System.IO.File.OpenRead(json))
            using (FileStream target = System.IO.File.Create(upload_file))
            using (GZipStream gz = new GZipStream(target, CompressionMode.Compress))
            {
                source.CopyTo(gz);
            }
            uarttransferclass.jsonLog.save_logfile_status(Path.GetFileName(path), true, false);
            global::NetworkTransferClass.Properties.Cloud.Default.lastdownloaded_filename = upload_file;
            global::NetworkTransferClass.Properties.Cloud.Default.Save();

            if (m_jalnovik.current_upload_option == JalnoVik.upload_option.VSM)
            {
                UploadLogFile("Uploading downloaded log file to Nexa cloud");
            }
            else if (m_jalnovik.current_upload_option == JalnoVik.upload_option.WEB)
            {
                Process.Start(Path.GetDirectoryName(upload_file));
                update("Uploading downloaded log file to Nexa cloud...", 3);
                Open_HealthConnectURL();
            }
        }
    }
}
