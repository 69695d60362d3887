/*
 * Keeps the two tooltip data files, the control name map and the control tooltips, under
 * etc\ToolTipSetting. It refreshes them from the cloud config service and then loads them into
 * their parsers. Download_ControlToolTipJSON handles the tooltip file and then calls itself for
 * the name map, either after a successful download or when the timestamp is unchanged, so one call
 * with CONTROL_TOOLTIP refreshes both files. UpdateToolTipInfo_Instance reads both local files
 * afterwards, and GetToolTipInfo sends each lookup to the parser that matches the file type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Analog.AWSCloud
{
    public class ToolTipHandler
    {
        /*Directory Function*/
        private const string CONFIG_DIR = "configs/";

        /// <summary>
        /// Built from AppContext.BaseDirectory, so the files sit under the application's own folder
        /// whatever the current directory is; the trailing separator lets file names be appended
        /// directly.
        /// </summary>
        private static string ToolTipDir = AppContext.BaseDirectory + "etc\\ToolTipSetting\\";

        private static string userProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

        /// <summary>
        /// Static fields initialize in textual order, so ToolTipDir above is already set here; the
        /// file-name constants can be declared below because constants are compile-time values.
        /// </summary>
        private static string ControlTooltipJSONPath = ToolTipDir + CONTROL_TOOLTIP_JSON_FILE;

        private static string ControlNameMapJSONPath = ToolTipDir + CONTROL_NAMEMAP_JSON_FILE;

        private const string CONTROL_TOOLTIP_JSON_FILE = "Control_Tooltip.json";

        private const string CONTROL_NAMEMAP_JSON_FILE = "ControlNameMap.json";

        public enum JSON_TYPE
        {
            CONTROL_NAMEMAP,
            CONTROL_TOOLTIP
        };

        public enum CATEGORY
        {
            GenericControl,
            ConfigurationControl,
            GraphControl
        };

        /// <summary>
        /// Public, static and initially null; every user of the class shares these two fields.
        /// </summary>
        public static ControlNameMapClass.RootObject_ControlNameMap jObj_controlMap = null;
        public static ControlTooltipClass.RootObject_ControlTooltip jObj_ControlTooltip = null;

        //Control Tooltip Changes - Start
        public static async Task<bool> Download_ControlToolTipJSON(JSON_TYPE JsonType)
        {
            // Returns true only when this file's own step succeeded, meaning a new download was
            // written or the timestamp matched. The result of the recursive name-map call is
            // discarded, so a failed name-map refresh still leaves true for CONTROL_TOOLTIP. A
            // null file info, an empty link, a failed download or any exception leaves false.
            bool status = false;
            string JsonFileName = string.Empty;
            string LocalDestPath = string.Empty;
            string currentFileLastModified = string.Empty;
            try
            {
                if (JsonType == JSON_TYPE.CONTROL_TOOLTIP)
                {
                    JsonFileName = CONTROL_TOOLTIP_JSON_FILE;
                    LocalDestPath = ControlTooltipJSONPath;
                    currentFileLastModified = "";
                }
                else if (JsonType == JSON_TYPE.CONTROL_NAMEMAP)
                {
                    JsonFileName = CONTROL_NAMEMAP_JSON_FILE;
                    LocalDestPath = ControlNameMapJSONPath;
                    currentFileLastModified = "";
                }
                // Asks the config service for the file's details by bare file name; only
                // LastModified is used below.
                Task<DownloadFileDetails> getToolTipInfoTask = ADPD_ServiceManager.GetDownloadFileInfoAsync(AWS_Environment.CONFIG_URL, JsonFileName);
                DownloadFileDetails ToolTipFileInfo = await getToolTipInfoTask;

                if (ToolTipFileInfo != null)
                {
                    /*no need to check for File integrity in case of control mapping and tooltip files*/
                    /*3 & 4. check and update if last_modified timestamp is different*/
                    if (ToolTipFileInfo.LastModified != currentFileLastModified)
                    {
                        // The link is requested for the object key configs/ plus the file name,
                        // unlike the details call above.
                        Task<string> getDownlinkTask = ADPD_ServiceManager.GetDownLinkAsync(CONFIG_DIR + JsonFileName);
                        string downloadURL = await getDownlinkTask;
                        if (downloadURL != string.Empty)
                        {
                            Task<bool> downloadTask = ADPD_ServiceManager.DownloadFileToLocalAsync(downloadURL, LocalDestPath);
                            bool downloadStatus = await downloadTask;
                            if (downloadStatus)
                            {
                                status = true;
                                Console.WriteLine("Control Tooltip File List JSON Download Success = " + JsonType);
                                if (JsonType == JSON_TYPE.CONTROL_TOOLTIP)
                                {
                                    // The timestamp is saved to the user settings only after the
                                    // file is on disk, so a failed download leaves the stored
                                    // value as it was.
                                    ADPDServices.Properties.Settings.Default.ControlTooltip_LastModified = ToolTipFileInfo.LastModified;
                                    ADPDServices.Properties.Settings.Default.Save();
                                    // Chains the name-map refresh after the tooltip file. The
                                    // name-map branch never recurses, so the chain is at most two
                                    // calls deep.
                                    await Download_ControlToolTipJSON(JSON_TYPE.CONTROL_NAMEMAP);
                                }
                                else if (JsonType == JSON_TYPE.CONTROL_NAMEMAP)
                                {
                                    ADPDServices.Properties.Settings.Default.ControlNameMap_LastModified = ToolTipFileInfo.LastModified;
                                    ADPDServices.Properties.Settings.Default.Save();
                                }
                            }
                        }
                    }
                    else
                    {
                        //Download Control Name MAP Json if tooltip file is already present
                        if (JsonType == JSON_TYPE.CONTROL_TOOLTIP)
                        {
                            // Even when the tooltip file is unchanged, the name map still gets its
                            // own timestamp check.
                            await Download_ControlToolTipJSON(JSON_TYPE.CONTROL_NAMEMAP);
                            
                        }
                        status = true;
                    }

                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Download_ControlToolTipJSON API = " + ex);
                // The exception is swallowed here, so callers see only the false result.
                Analog.Generic.ExceptionPrint.PrintInfo("Exception in Download_ControlToolTipJSON API");
            }
            return status;
        }

        //Function to fetch the tooltip details at an instance
        public static void UpdateToolTipInfo_Instance()
        {
            // The name map is read first, then the tooltips. Each read handles its own errors, so
            // a missing file only logs and the other file is still parsed.
            Fetch_toolTipDetails(ControlNameMapJSONPath, JSON_TYPE.CONTROL_NAMEMAP);
            Fetch_toolTipDetails(ControlTooltipJSONPath, JSON_TYPE.CONTROL_TOOLTIP);
        }

        private static void Fetch_toolTipDetails(String ToolTip_JSONPath, JSON_TYPE e_JsonType)
        {
            String output = String.Empty;

            try
            {
                // Reads the whole file into one string. A missing file throws
                // FileNotFoundException, which the general catch below handles.
                using (StreamReader sr = new StreamReader(ToolTip_JSONPath))
                {
                    if ((output = sr.ReadToEnd()) != null)
                    {
                        if (e_JsonType == JSON_TYPE.CONTROL_NAMEMAP)
                        {
                            ControlNameMapClass.Parse_ControlNameMapJSON(output);
                        }
                        else if (e_JsonType == JSON_TYPE.CONTROL_TOOLTIP)
                        {
                            ControlTooltipClass.Parse_ControltoolTipJSON(output);
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                // Both catches log and return, so a file error never reaches the caller.
                Console.WriteLine("File Access Error while accessing ADPD config file json in Fetch_ADPDConfigDetails_JSON API = " + uae);
                Analog.Generic.ExceptionPrint.PrintInfo("File Access Error while accessing ADPD config file json in Fetch_ADPDConfigDetails_JSON API");
                return;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Fetch_ADPDConfigDetails_JSON API = " + ex);
                Analog.Generic.ExceptionPrint.PrintInfo("Exception in Fetch_ADPDConfigDetails_JSON API");
                return;
            }
        }
        //Function to get the ToolTip Information based on JSON type
        public static string GetToolTipInfo(string ControlInfo, ToolTipHandler.JSON_TYPE e_JsonType, ToolTipHandler.CATEGORY e_Category)
        {
            // Lookups go straight to the parser classes; an unmatched type falls through to an
            // empty string.
            if (e_JsonType == JSON_TYPE.CONTROL_NAMEMAP)
            {
                return (ControlNameMapClass.GetControlMapName(ControlInfo, e_Category));
            }
            else if (e_JsonType == JSON_TYPE.CONTROL_TOOLTIP)
            {
                return (ControlTooltipClass.GetControlToolTip(ControlInfo, e_Category));
            }
            else return string.Empty;
        }

        //Control Tooltip Changes - End
    }
}
