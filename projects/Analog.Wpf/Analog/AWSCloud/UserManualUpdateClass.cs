/*
 * Keeps a local copy of the HTML user documentation up to date and opens it. GetDocumentStatus
 * fetches the remote document details and reports an update when their LastModified differs from
 * the saved setting. It also keeps those details in docInfo, which Download_AWT_Documents needs
 * afterwards. Download_AWT_Documents replaces the zip in the user profile folder and extracts it
 * under the application's doc folder. Only after extraction succeeds does it save the new
 * LastModified, so later checks report no update.
 */
using Analog.Generic;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace Analog.AWSCloud
{
    public class UserManualUpdateClass
    {
        public enum DOCUMENT_DOWNLOAD_STATUS { DOWNLOADED, IN_PROGRESS, FAILED, NONE };

        private const string DOC_FILENAME_ZIP = "AWT-Documentation_Gen2.zip";
        private const string DOC_FILENAME = @"\AWT-Documentation_Gen2";
        private const string DOC_EXTENSION = ".zip";
        private const string DOC_DIR = "docs/";

        /// <summary>
        /// DocumentFileDir and DocumentFilePath expect the archive to extract to an
        /// AWT-Documentation_Gen2 folder inside this directory, with index.html at its top.
        /// </summary>
        private static String DocumentDownloadDir = (AppContext.BaseDirectory + @"doc");
        private static String DocumentFileDir = DocumentDownloadDir + DOC_FILENAME;
        private static String DocumentFilePath = DocumentDownloadDir + @"\AWT-Documentation_Gen2\index.html";
        private static String userProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        private static String subFolder = @"\AppData\Local\DortaTor\AWT-Document\";
        private static String CompressedDocumentPath = userProfile + subFolder + DOC_FILENAME_ZIP;
        /// <summary>
        /// Set to false when a download starts and back to true only after a successful extraction,
        /// so it stays false after any failed attempt.
        /// </summary>
        public static bool is_DocDownloaded = true;
        private static DownloadFileDetails docInfo = null;

        public static async Task<bool> GetDocumentStatus()
        {
            bool status = false;
            // Cleared first, so a failed lookup leaves docInfo null instead of holding details
            // from an earlier check.
            docInfo = null;
            Task<DownloadFileDetails> getDocInfoTask = ADPD_ServiceManager.GetDocInfoAsync("https://docs-api.example/staging/ds/docs");
            docInfo = await getDocInfoTask;
            if (docInfo != null)
            {
                // Any difference counts, so a remote value older than the saved one also reports
                // an update.
                if (docInfo.LastModified != ADPDServices.Properties.Settings.Default.Document_LastModified)
                {
                    status = true;
                }
            }
            return status;
        }

        public static async Task<bool> Download_AWT_Documents()
        {
            bool status = false;
            try
            {
                is_DocDownloaded = false;

                // Removes a leftover archive so the download writes to a fresh file.
                if (File.Exists(CompressedDocumentPath))
                {
                    File.Delete(CompressedDocumentPath);
                }

                Task<String> getDownlinkTask = ADPD_ServiceManager.GetDownLinkAsync(DOC_DIR + DOC_FILENAME_ZIP);
                String downloadURL = await getDownlinkTask;
                if (downloadURL != String.Empty)
                {
                    Console.WriteLine("AWT Document Download Starting..");
                    Task<bool> downloadTask = ADPD_ServiceManager.DownloadFileToLocalAsync(downloadURL, CompressedDocumentPath);
                    bool downloadStatus = await downloadTask;

                    if (downloadStatus)
                    {
                        // The result turns true once the zip is saved, before extraction, so a
                        // true return does not by itself mean the extracted pages are in place;
                        // is_DocDownloaded reflects that.
                        status = true;
                        Console.WriteLine("AWT Document Download Success");
                        bool unzipStatus = Unzip_AWT_Document(CompressedDocumentPath, DocumentDownloadDir);
                        if (unzipStatus)
                        {
                            is_DocDownloaded = true;
                            ADPDServices.Properties.Settings.Default.IsDownloaded = true;
                            // Reads docInfo from the preceding GetDocumentStatus call. If that
                            // call has not run or found nothing, this throws, the exception is
                            // logged, and the settings are not saved.
                            ADPDServices.Properties.Settings.Default.Document_LastModified = docInfo.LastModified;
                            ADPDServices.Properties.Settings.Default.Save();
                            docInfo = null;
                            if (File.Exists(CompressedDocumentPath))
                            {
                                File.Delete(CompressedDocumentPath);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Download_AWT_Document API = " + ex);
                ExceptionPrint.PrintError("Exception in Download_AWT_Document API");
            }
            return status;
        }

        /// <summary>
        /// Checks only for the extracted folder, not for index.html inside it.
        /// </summary>
        public static bool isDocDirExist()
        {
            bool status = false;
            try
            {
                if (Directory.Exists(DocumentFileDir))
                {
                    status = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in isDocDirExist = " + ex);
            }
            return status;
        }

        /// <summary>
        /// Returns true once Process.Start accepts index.html, and false when the page is missing
        /// or the call throws.
        /// </summary>
        public static bool LaunchDocumentInBrowser()
        {
            bool status = false;
            try
            {
                if (File.Exists(DocumentFilePath))
                {
                    Process.Start(DocumentFilePath);
                    status = true;
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in LaunchDocumentInBrowser = " + ex);
            }
            return status;
        }

        static bool Unzip_AWT_Document(String AWT_DocPath, String PathToExtract)
        {
            try
            {
                if (!File.Exists(AWT_DocPath))
                {
                    return false;
                }
                // The previously extracted folder is deleted first because
                // ZipFile.ExtractToDirectory throws when a file it would write already exists.
                if (Directory.Exists(DocumentFileDir))
                {
                    Directory.Delete(DocumentFileDir, true);
                }
                ZipFile.ExtractToDirectory(AWT_DocPath, PathToExtract);
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in Unzip_AWT_Document API in UserManualUpdateClass = " + ex);
                ExceptionPrint.PrintError("Exception in Unzip_AWT_Document API in UserManualUpdateClass");
                return false;
            }
            return true;
        }
    }
}
