using Analog.AWSCloud;
using System;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Threading.Tasks;
using Analog.Generic;

namespace Analog.AWSCloud
{
    /// <summary>
    /// Class will handle Document Downloading and opening of document.
    /// </summary>
    public class UserManualUpdateClass
    {
        private static string DocumentDownloadDir = AppContext.BaseDirectory + "doc";  // Application /doc Path
        private static string DocumentFileDir = DocumentDownloadDir + "\\AWT-Documentation";  // Application /doc/AWT-Documentation
        private static string DocumentFilePath = DocumentDownloadDir + "\\AWT-Documentation\\index.html"; // Application /doc/AWT-Documentation/index.html
        private const string DOC_FILENAME_ZIP = "AWT-Documentation.zip";
        private const string DOC_FILENAME = "\\AWT-Documentation";
        private const string DOC_EXTENSION = ".zip";
        private const string DOC_DIR = "docs/";
        private static string UPDATE_INFO_DOC_URL => AWS_Environment.DOC_URL;
        private static string userProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        private static string subFolder = "\\AppData\\Local\\DortaTor\\AWT-Document\\";

        private static string CompressedDocumentPath = userProfile + subFolder + "AWT-Documentation.zip";     // user_profile /AppData/Local/DortaTor/AWT-Document/AWT-Documentation.zip
        public static bool is_DocDownloaded = true;
        private static DownloadFileDetails docInfo = null;

        /// <summary>
        /// Document download status
        /// </summary>
        public enum DOCUMENT_DOWNLOAD_STATUS
        {
            /// <summary>
            /// Document Downloaded
            /// </summary>
            DOWNLOADED,
            /// <summary>
            /// Download in progress
            /// </summary>
            IN_PROGRESS,
            /// <summary>
            /// Document download failed
            /// </summary>
            FAILED,
            /// <summary>
            /// Default return
            /// </summary>
            NONE
        }
        /// <summary>
        /// Compares Document Download status with the config value.
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> GetDocumentStatus()
        {
            bool status = false;
            //1. Get document info from the docs path in the cloud
            docInfo = null;
            Task<DownloadFileDetails> getDocInfoTask = ADPD_ServiceManager.GetDocInfoAsync(UPDATE_INFO_DOC_URL);
            docInfo = await getDocInfoTask;
            if (docInfo != null)
            {
                //2. Compare last modified date in file
                if (docInfo.LastModified != ADPDServices.Properties.Settings.Default.Document_LastModified)
                {
                    status = true;
                }
            }
            return status;
        }
        /// <summary>
        /// Downloads AWT document from AWS cloud and extracts it to application folder.
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> Download_AWT_Documents()
        {
            bool status = false;
            try
            {
               is_DocDownloaded = false;
                //1. First we have to delete AWT-Documentation zip from user AppData Path
                if (File.Exists(CompressedDocumentPath))
                {
                    File.Delete(CompressedDocumentPath);
                }

                //3. Get Downlink for the document
                Task<string> getDownlinkTask = ADPD_ServiceManager.GetDownLinkAsync(DOC_DIR + DOC_FILENAME_ZIP);

                //4.Task to download zip from downlink
                string downloadURL = await getDownlinkTask;
                if (downloadURL != string.Empty)
                {
                    Console.WriteLine("AWT Document Download Starting..");
                    Task<bool> downloadTask = ADPD_ServiceManager.DownloadFileToLocalAsync(downloadURL, CompressedDocumentPath);
                    //Wait for download
                    bool downloadStatus = await downloadTask;
                    //5.Check status
                    if (downloadStatus)
                    {
                        //Successfully downloaded
                        status = true;
                        Console.WriteLine("AWT Document Download Success");
                        bool unzipStatus = Unzip_AWT_Document(CompressedDocumentPath, DocumentDownloadDir);
                        //Unzip .
                        if (unzipStatus)
                        {
                            is_DocDownloaded = true;
                            //Save info about lastmodified data and Download status.
                            ADPDServices.Properties.Settings.Default.IsDownloaded = true;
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
                ExceptionPrint.PrintInfo("Exception in Download_AWT_Document API");
            }
            return status;
        }
        /// <summary>
        /// Check Document directory exist.
        /// </summary>
        /// <returns></returns>
        public static bool isDocDirExist()
        {
            bool status = false;
            try
            {
                if (Directory.Exists( DocumentFileDir))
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
        /// API launches AWT document in web browser.
        /// </summary>
        /// <returns></returns>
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
            catch (Exception ex)
            {
                Console.WriteLine("Exception in LaunchDocumentInBrowser = " + ex);
            }
            return status;
            
        }
        
        /// <summary>
        /// Extract AWT .zip to AWT Document directory
        /// </summary>
        /// <param name="AWT_DocPath"></param>
        /// <param name="PathToExtract"></param>
        /// <returns></returns>
        private static bool Unzip_AWT_Document(string AWT_DocPath, string PathToExtract)
        {
            try
            {
                if (!File.Exists(AWT_DocPath))
                {
                    return false;
                }
                //Remove existing AWT-Documentation directory
                if (Directory.Exists( DocumentFileDir))
                {
                    Directory.Delete( DocumentFileDir,true);
                }
                ZipFile.ExtractToDirectory(AWT_DocPath, PathToExtract);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Unzip_AWT_Document API in UserManualUpdateClass = " + ex);
                ExceptionPrint.PrintInfo("Exception in Unzip_AWT_Document API in UserManualUpdateClass");
                return false;
            }
            return true;
        }

      

    }
}
