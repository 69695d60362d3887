/*
 * Checks the cloud update service for an installer newer than the built-in version 3.5.0 and asks
 * the user through UpdateProgressWindow. It downloads the installer into the user's AppData\Local
 * folder and hands off to a separate updater process. CheckForSoftwareUpdate and the parameterless
 * IsUpdateAvailable both fetch installer details and pass the installer name to the string
 * overload, which parses the version from the name with getCloudVersion.
 * isCheckForUpdate_InProgress stays raised while CheckForSoftwareUpdate runs, so other code can
 * poll IsCheckForUpdate_Running. MoveUpdaterToUserProfileDir ends this process after starting the
 * updater.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Analog.AWSCloud
{
    public class ToolUpdateManager
    {
        /*Directory Function*/
        private const string EXE_FILENAME = "ApplicationsWavetoolUpdate.exe";
        private const string INSTALL_PART_FILENAME = "RALDAREN_ApplicationsWaveTool-Rel";
        private const string APP_EXTENSION = ".exe";
        private const string UPDATES_DIR = "updates/";


        private static string userProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        /// <summary>
        /// Both subfolders start and end with a backslash, so they join the profile path and a file
        /// name without extra separators.
        /// </summary>
        private static string SoftwareSubFolder = "\\AppData\\Local\\DortaTor\\AWT-Package\\";
        private static string UpdaterSubFolder = "\\AppData\\Local\\Northwind Labs\\SoftwareUpdater\\";
        private static string SoftwarePath = userProfile + SoftwareSubFolder + EXE_FILENAME;

        private static string SoftwareUpdaterDir = userProfile + UpdaterSubFolder;

        private static string SoftwareDownloadDir = userProfile + SoftwareSubFolder;

        /// <summary>
        /// Public, static and written without locking; CheckForSoftwareUpdate sets it on entry and
        /// clears it once it reaches its end.
        /// </summary>
        public static bool isCheckForUpdate_InProgress = false;

        public enum SOFTWARE_UPDATE_STATUS
        {
            Update_Approved,
            Update_Cancelled,
            No_Update_Available,
            None,
            /// <summary>
            /// An alias with the same value as Update_Approved, so the two compare equal.
            /// </summary>
            RESTART_APP = Update_Approved
        }

        /// <summary>
        /// Replaces the profile's updater copy with the SoftwareUpdater folder, starts the updater
        /// from there and then kills this process. Any exception is logged and this process keeps
        /// running.
        /// </summary>
        public static void MoveUpdaterToUserProfileDir()
        {
            try
            {
                if (Directory.Exists(SoftwareUpdaterDir))
                {
                    Directory.Delete(SoftwareUpdaterDir, true);
                }
                DeleteDir(SoftwareUpdaterDir);
                // The source path is relative, so it resolves against the process's current
                // directory.
                CopyDir.Copy("SoftwareUpdater", SoftwareUpdaterDir);
                Process.Start(SoftwareUpdaterDir + "\\SoftwareUpdater.exe");
                // Kill ends the process at once, with no normal shutdown of this application.
                Process.GetCurrentProcess().Kill();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in MoveUpdaterToUserProfileDir API = " + ex);
            }
        }

        /// <summary>
        /// Compares parts 1 to 3 of the parsed cloud version with 3.5.0, one part at a time. The
        /// first unequal part decides, and only a larger one gives true. Trace: a name ending in
        /// 3.6.1.exe parses to "", "3", "6", "1", "exe"; 3 equals 3, then 6 is above 5, so the
        /// result is true. 3.4.9 stops at 4 below 5 with false. 3.5.0 matches on all three parts
        /// and stays false.
        /// </summary>
        public static bool IsUpdateAvailable(string downloadversion)
        {
            bool status = false;
            try
            {
                char[] delims = { '.' };
                string[] versionInfo = getCloudVersion(downloadversion);
                if (versionInfo != null)
                {
                    string[] versionInfo1 = new string[4];
                    versionInfo1 = "3.5.0".Split(delims);
                    for (int i = 0; i < 3; i++)
                    {
                        // Convert.ToUInt16 throws on a non-numeric or out-of-range part, and the
                        // catch below then leaves false.
                        if (Convert.ToUInt16(versionInfo[1 + i]) == Convert.ToUInt16(versionInfo1[i]))
                        {
                            continue;
                        }
                        else if (Convert.ToUInt16(versionInfo[1 + i]) > Convert.ToUInt16(versionInfo1[i]))
                        {
                            status = true;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CheckForUpdate API = " + ex);
                StackTrace trace = new StackTrace(ex, true);
                // A caught exception's trace ends at the catching method's frame, so Last() points
                // into this method. The file name and line come back null or 0 when no debug
                // symbols are available.
                StackFrame frame = trace.GetFrames().Last();
                int lineNumber = frame.GetFileLineNumber();
                string fileName = frame.GetFileName();
                string ExFlLog = "Exception in " + fileName + "and Linenumber: " + lineNumber + "\n";
                Analog.Generic.ExceptionPrint.PrintException(ExFlLog, "ToolUpdateManager", MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }

            return status;
        }

        /// <summary>
        /// Replaces the updates/ prefix plus INSTALL_PART_FILENAME with a dot, so the rest splits
        /// into an empty element followed by the version parts. A fourth part such as 1_2 is cut at
        /// the underscore to 1. A null input makes Replace throw and returns null. A name with
        /// fewer than four parts throws at the index and returns the split array as it stands.
        /// </summary>
        private static string[] getCloudVersion(string downloadversion)
        {
            char[] delims = { '.' };
            string[] versionInfo = null;
            try
            {
                string downloadVersionStr = downloadversion.Replace(UPDATES_DIR + INSTALL_PART_FILENAME, ".");
                versionInfo = downloadVersionStr.Split(delims);
                if (versionInfo[3].Contains('_'))
                {
                    var value = versionInfo[3].Split('_');
                    if (value != null)
                    {
                        versionInfo[3] = value[0];
                    }
                }
            }
            catch (Exception getCloudVersionException)
            {
                Console.WriteLine("Exception in getCloudVersion API in ToolUpdatemanager = " + getCloudVersionException);
            }

            return versionInfo;
        }


        /// <summary>
        /// Returns None when no installer details arrive or when anything throws. When an update is
        /// found, ShowDialog holds this method until the window closes, and the window's static
        /// isDownloadApproved then decides between Approved and Cancelled.
        /// </summary>
        public static async Task<SOFTWARE_UPDATE_STATUS> CheckForSoftwareUpdate()
        {
            SOFTWARE_UPDATE_STATUS status = SOFTWARE_UPDATE_STATUS.None;
            try
            {
                isCheckForUpdate_InProgress = true;
                Task<UpdateDetails> getSoftwareInfoTask = ADPD_ServiceManager.GetInstallerInfoAsync(AWS_Environment.UPDATE_URL);
                UpdateDetails SoftwareInfo = await getSoftwareInfoTask;
                if (SoftwareInfo != null)
                {
                    /*4. Check for Software update availability*/
                    bool isUpdateRequired = IsUpdateAvailable(SoftwareInfo.InstallerName);
                    if (isUpdateRequired)
                    {
                        UpdateProgressWindow showCustomAlert = new UpdateProgressWindow(SoftwareInfo.InstallerName);
                        showCustomAlert.ShowDialog();
                        if (UpdateProgressWindow.isDownloadApproved)
                        {
                            status = SOFTWARE_UPDATE_STATUS.Update_Approved;
                        }
                        else
                        {
                            status = SOFTWARE_UPDATE_STATUS.Update_Cancelled;
                        }
                    }
                    else
                    {
                        Console.WriteLine("No Software Update Available");
                        status = SOFTWARE_UPDATE_STATUS.No_Update_Available;
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Download_AWT_Software API = " + ex);
                StackTrace trace = new StackTrace(ex, true);
                StackFrame frame = trace.GetFrames().Last();
                int lineNumber = frame.GetFileLineNumber();
                string fileName = frame.GetFileName();
                string ExFlLog = "Exception in " + fileName + "and Linenumber: " + lineNumber + "\n";
                Analog.Generic.ExceptionPrint.PrintException(ExFlLog, "ToolUpdateManager", MethodBase.GetCurrentMethod().Name, ex.Message, false);

            }
            // Placed after the catch, so the flag is cleared on both the normal path and the
            // exception path.
            isCheckForUpdate_InProgress = false;
            return status;
        }

        public static bool IsCheckForUpdate_Running()
        {
            return isCheckForUpdate_InProgress;
        }

        /// <summary>
        /// Runs the same check as CheckForSoftwareUpdate but shows no dialog and raises no progress
        /// flag; false also covers missing installer details and any exception.
        /// </summary>
        public static async Task<bool> IsUpdateAvailable()
        {
            bool status = false;
            try
            {
                Task<UpdateDetails> getSoftwareInfoTask = ADPD_ServiceManager.GetInstallerInfoAsync(AWS_Environment.UPDATE_URL);
                UpdateDetails SoftwareInfo = await getSoftwareInfoTask;
                if (SoftwareInfo != null)
                {
                    /*4. Check for Software update availability*/
                    bool isUpdateRequired = IsUpdateAvailable(SoftwareInfo.InstallerName);
                    if (isUpdateRequired)
                    {
                        status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in IsUpdateAvailable API = " + ex);
            }
            return status;

        }
        /// <summary>
        /// Empties the whole download folder first, then asks for a link using InstallerName as the
        /// object key and writes the installer to SoftwarePath. An empty link or a failed download
        /// gives false, and by then the old folder is already gone.
        /// </summary>
        public static async Task<bool> Download_AWT_Software(string InstallerName)
        {
            bool status = false;
            try
            {
                /*6. On User approval download the software*/
                DeleteDir(SoftwareDownloadDir);
                Task<string> getDownlinkTask = ADPD_ServiceManager.GetDownLinkAsync(InstallerName);
                string downloadURL = await getDownlinkTask;
                if (downloadURL != string.Empty)
                {
                    Console.WriteLine("AWT Software Download Starting..");
                    Task<bool> downloadTask = ADPD_ServiceManager.DownloadFileToLocalAsync(downloadURL, SoftwarePath);
                    bool downloadStatus = await downloadTask;
                    if (downloadStatus)
                    {
                        status = true;
                        Console.WriteLine("AWT Software Download Success");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Download_AWT_Software API = " + ex);
            }
            return status;
        }

        /// <summary>
        /// A recursive delete that logs and swallows failures, so callers carry on even when files
        /// are locked.
        /// </summary>
        private static void DeleteDir(string PathToDelete)
        {
            try
            {
                //Delete existing Folder
                if (Directory.Exists(PathToDelete))
                {
                    Directory.Delete(PathToDelete, true);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DeleteDir API = " + ex);
                return;
            }
        }

    }
}
