/*
 * Drives a window that lists remote configuration files and downloads the one the user
 * double-clicks. When the grid loads, UpdateConfigListTable checks for a local copy of the JSON
 * file list and fetches it through ADPD_ServiceManager only when it is absent. It then has
 * JSONConfigFileListClass parse the file and binds the result to ConfigdataGrid. Each download
 * first resolves a link for a key under CONFIG_DIR and then saves the file locally, while
 * ManageStausControl updates the status label and wait indicator around it. A successful
 * double-click stores the local path in the static SelecetedConfigFilePath and hides the window,
 * so the path outlives this instance. SetDatagridProperties relies on the grid having at least
 * nine columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Analog.Generic;
using MahApps.Metro.Controls;
using System.Drawing;

namespace Analog.AWSCloud
{
    public partial class CloudConfiguration : MetroWindow
    {
        /// <summary>
        /// The subfolder starts with a backslash because the profile path from GetFolderPath has no
        /// trailing one. The list therefore lands at
        /// &lt;profile&gt;\AppData\Local\DortaTor\ConfigFileListJSON\ADPD_configfilelist.json.
        /// </summary>
        private const string ADPD_CONFIG_LIST_JSON_FILE = "ADPD_configfilelist.json";
        private const char DELIMITER = '/';
        private const string DCFG_EXTENSION = ".dcfg";
        /// <summary>
        /// Downloaded configuration files are saved here under their remote file name; picking
        /// "x.dcfg" writes to the application base directory plus cfg\RemoteConfigs\x.dcfg.
        /// </summary>
        private static string ConfigDownloadDir = (System.AppContext.BaseDirectory + @"cfg\RemoteConfigs\");
        private static String userProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        private static String subFolder = @"\AppData\Local\DortaTor\ConfigFileListJSON\";
        private static String ConfigfileListJSONPath = userProfile + subFolder + ADPD_CONFIG_LIST_JSON_FILE;
        /// <summary>
        /// Static, so the last successful download path is kept across window instances and stays
        /// set when a later download fails; only the double-click handler assigns it in this class.
        /// </summary>
        public static String SelecetedConfigFilePath = string.Empty;
        /// <summary>
        /// The Loaded handler builds the list only while this is true; nothing in this class
        /// changes it.
        /// </summary>
        public static bool isConfigFilelistJSON_Downloaded = true;
        /// <summary>
        /// Holds the same list object that JSONConfigFileListClass returned and stored in its
        /// static ADPD_ConfigFileListDetails; a later Fetch call there builds a new list, while
        /// this field keeps the earlier one.
        /// </summary>
        List<DCFGFile> ADPD_ConfigFileList = null;
        /// <summary>
        /// UpdateConfigListTable returns DOWNLOAD_ERROR when the list file was absent and could not
        /// be fetched, FILE_ACCESS_ERROR when parsing yields null, FAILURE when it throws and
        /// SUCCESS otherwise; it never returns NONE.
        /// </summary>
        private enum UPDATE_LIST_STATUS { DOWNLOAD_ERROR, FILE_ACCESS_ERROR, SUCCESS, FAILURE, NONE };
        public CloudConfiguration()
        {
            InitializeComponent();
            // Applies the column layout as soon as the XAML grid exists; UpdateConfigListTable
            // applies it again after items are bound.
            SetDatagridProperties();
        }

        /// <summary>
        /// Remote keys use forward slashes, so the file list is requested as
        /// "configs/ADPD_configfilelist.json".
        /// </summary>
        private const string CONFIG_DIR = "configs/";
        private async void ConfigdataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // On the else branch no status handling runs, and the window stays open with whatever
            // the grid already shows.
            if (isConfigFilelistJSON_Downloaded)
            {
                Task<UPDATE_LIST_STATUS> updateTask = UpdateConfigListTable();
                UPDATE_LIST_STATUS updateStatus = await updateTask;

                string content = "";
                // DOWNLOAD_ERROR and FILE_ACCESS_ERROR show an alert and then close the window,
                // while FAILURE and NONE match no case and leave it open without a message.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    switch (updateStatus)
                    {
                        case UPDATE_LIST_STATUS.SUCCESS:
                            Console.WriteLine("UpdateConfigTableList Success");
                            break;

                        case UPDATE_LIST_STATUS.DOWNLOAD_ERROR:
                            Console.WriteLine("Unable to download ADPD_configfilelist.json file from cloud to populate the configuration list.\nPlease check your network connection and try again.");
                            content = "Unable to download ADPD_configfilelist.";
                            AlertDialog.MessageBoxShow(content, "Download Failed", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.ALERT);
                            this.Close();
                            break;

                        case UPDATE_LIST_STATUS.FILE_ACCESS_ERROR:
                            Console.WriteLine("File Access Error, Unable to access ADPD_configfilelist.json file from userprofile\\AppData\\Local\\DortaTor\\ConfigFileListJSON\\ folder due to permission error");
                            content = "File Access Error";
                            AlertDialog.MessageBoxShow(content, "Access Error", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.ALERT);
                            this.Close();
                            break;
                    }
                }));               



            }
            else
            {
                Console.WriteLine("ConfigFilelistJSON file not found.");
            }
        }



        /// <summary>
        /// Works in two awaited steps: resolve a download link for CONFIG_DIR plus the list file
        /// name, then save the file to ConfigfileListJSONPath. Returns true only when the link is
        /// non-empty and the download reports success; an empty link, a failed download or any
        /// exception gives false, and the exception is logged.
        /// </summary>
        public static async Task<bool> DownloadADPD_ConfigFileListJSON()
        {
            bool status = false;
            try
            {                
               Task<String> getDownlinkTask = ADPD_ServiceManager.GetDownLinkAsync(CONFIG_DIR + ADPD_CONFIG_LIST_JSON_FILE);
               String downloadURL = await getDownlinkTask;
                if (downloadURL != String.Empty)
                {
                    Task <bool> downloadTask = ADPD_ServiceManager.DownloadFileToLocalAsync(downloadURL, ConfigfileListJSONPath);
                    bool downloadStatus = await downloadTask;

                    if (downloadStatus)
                    {
                        status = true;
                        Console.WriteLine("ADPD Config File List JSON Download Success");                        
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DownloadADPD_ConfigFileListJSON API = " + ex);
                ExceptionPrint.PrintError("Exception in DownloadADPD_ConfigFileListJSON API");
            }
            return status;
        }

        private async Task<UPDATE_LIST_STATUS> UpdateConfigListTable()
        {
            try
            {
                // The list is fetched only when no local copy exists, so an existing file is
                // reused as it is on later openings.
                if (!File.Exists(ConfigfileListJSONPath))
                {
                    // Shows the wait indicator and status text while the list downloads; both
                    // outcomes below reset them before continuing.
                    ManageStausControl(new ManageSatusControl
                    {
                        isWaitProgressVisible = true,
                        isDataGridEnabled = false,
                        statusLabelText = "Downloading configuration file list from cloud...",
                        dataGridBackColor = Color.Gainsboro
                    });

                    Task<bool> downloadTask = DownloadADPD_ConfigFileListJSON();
                    bool downloadStatus = await downloadTask;

                    if (!downloadStatus)
                    {
                        ManageStausControl(new ManageSatusControl
                        {
                            isWaitProgressVisible = false,
                            isDataGridEnabled = true,
                            statusLabelText = "Unable to Load the config File list.",
                            dataGridBackColor = Color.White
                        });

                        return UPDATE_LIST_STATUS.DOWNLOAD_ERROR;
                    }

                    ManageStausControl(new ManageSatusControl
                    {
                        isWaitProgressVisible = false,
                        isDataGridEnabled = true,
                        statusLabelText = "",
                        dataGridBackColor = Color.White
                    });
                }

                // Fetch_ADPDConfigDetails_JSON returns null only for an access-denied read; a
                // missing or unparsable file yields an empty list, which still counts as SUCCESS
                // here and shows an empty grid.
                ADPD_ConfigFileList = JSONConfigFileListClass.Fetch_ADPDConfigDetails_JSON(ConfigfileListJSONPath);
                if (ADPD_ConfigFileList != null)
                {
                    ConfigdataGrid.ItemsSource = ADPD_ConfigFileList;

                    // For each bound row whose FileName appears in the list, the same tooltip
                    // style is assigned to the first four columns. Each match replaces the style
                    // with an equal new one, so columns 0 to 3 end up with it once any row
                    // matches.
                    for (int i = 0; i < ConfigdataGrid.Items.Count; i++)
                    {
                        DCFGFile dg_cell = ConfigdataGrid.Items[i] as DCFGFile;
                        if (dg_cell != null)
                        {
                            foreach (DCFGFile DCFGconfig in ADPD_ConfigFileList)
                            {
                                if (DCFGconfig.FileName == dg_cell.FileName.ToString())
                                {                                    
                                    Style CellStyle_ToolTip = new Style();
                                    // The binding resolves against the cell itself, so each cell's
                                    // tooltip shows the Text of its own displayed content.
                                    Setter CellSetter = new Setter(ToolTipProperty, new Binding()
                                    {
                                        RelativeSource = new RelativeSource(RelativeSourceMode.Self),
                                        Path = new PropertyPath("Content.Text")
                                    });
                                    CellStyle_ToolTip.Setters.Add(CellSetter);
                                    ConfigdataGrid.Columns[0].CellStyle = CellStyle_ToolTip;
                                    ConfigdataGrid.Columns[1].CellStyle = CellStyle_ToolTip;
                                    ConfigdataGrid.Columns[2].CellStyle = CellStyle_ToolTip;
                                    ConfigdataGrid.Columns[3].CellStyle = CellStyle_ToolTip;

                                    break;
                                }
                            }
                        }

                    }
                    // Re-applies the widths, the hidden columns 4 to 8 and the read-only flags
                    // after ItemsSource is set.
                    SetDatagridProperties();
                    return UPDATE_LIST_STATUS.SUCCESS;
                }
                return UPDATE_LIST_STATUS.FILE_ACCESS_ERROR;
            }
            catch (Exception ex)
            {
                // Any exception ends here and becomes FAILURE, including one from a row with a
                // null FileName in the comparison above; the Loaded handler shows no dialog for
                // FAILURE.
                Console.WriteLine("Exception in UpdateConfigListTable API = " + ex);
                ExceptionPrint.PrintError("Exception in UpdateConfigListTable API");
                return UPDATE_LIST_STATUS.FAILURE;
            }
        }

        /// <summary>
        /// Indexes columns 0 through 8 directly: columns 0 to 2 size to content, column 3 is fixed
        /// at 80, 4 to 8 are hidden and 0 to 3 become read-only. If the grid has fewer columns, the
        /// first out-of-range index throws, the exception is logged, and the settings after it are
        /// not applied.
        /// </summary>
        private void SetDatagridProperties()
        {
            try
            {
                ConfigdataGrid.Columns[0].Width = DataGridLength.Auto;
                ConfigdataGrid.Columns[1].Width = DataGridLength.Auto;
                ConfigdataGrid.Columns[2].Width = DataGridLength.Auto;
                ConfigdataGrid.Columns[3].Width = 80;
                ConfigdataGrid.Columns[4].Visibility = ConfigdataGrid.Columns[5].Visibility = Visibility.Hidden;
                ConfigdataGrid.Columns[6].Visibility = ConfigdataGrid.Columns[7].Visibility = ConfigdataGrid.Columns[8].Visibility = Visibility.Hidden;
                ConfigdataGrid.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
                ConfigdataGrid.Columns[0].IsReadOnly = true; ConfigdataGrid.Columns[1].IsReadOnly = true; ConfigdataGrid.Columns[2].IsReadOnly = true; ConfigdataGrid.Columns[3].IsReadOnly = true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SetDatagridProperties API = " + e);
                ExceptionPrint.PrintError("Exception in SetDatagridProperties API");
            }
        }


        /// <summary>
        /// Written by getDownloadURL and downloadConfigFile below; being static, they hold the
        /// outcome of the most recent such call across instances.
        /// </summary>
        public static bool configFileDownloadStatus = false;
        public static string configFileDownloadURL = "";

        /// <summary>
        /// Saves the file at downloadURL to filePath and records only the true or false result in
        /// configFileDownloadStatus. As async void it cannot be awaited, so the field changes some
        /// time after the call returns.
        /// </summary>
        private async void getDownloadURL(string filePath, string downloadURL)
        {
            Task<bool> downloadTask = ADPD_ServiceManager.DownloadFileToLocalAsync(downloadURL, filePath);
            bool downloadStatus = await downloadTask;
            configFileDownloadStatus = downloadStatus;
        }
        
        /// <summary>
        /// Blocking counterpart of the double-click download: resolves the link for CONFIG_DIR plus
        /// fileName, downloads to filePath, keeps both the URL and the result in the static fields,
        /// and shows an alert on failure.
        /// </summary>
        private void downloadConfigFile(string filePath, string fileName)
        {
            configFileDownloadURL = ADPD_ServiceManager.GetDownLink(CONFIG_DIR + fileName);
            configFileDownloadStatus = ADPD_ServiceManager.DownloadFileToLocal(configFileDownloadURL, filePath);
            if (configFileDownloadStatus)
            {
                Console.WriteLine("Download Success");

            }
            else
            {
                Console.WriteLine("Configuration download failed");
                string content = "Configuration download failed";
                AlertDialog.MessageBoxShow(content, "Download Failed", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.ALERT);
            }
        }

        /// <summary>
        /// Applies only the status label text and the wait indicator's visibility; any exception
        /// from the controls is logged and swallowed.
        /// </summary>
        void ManageStausControl(ManageSatusControl statusInst)
        {
            try
            {
                lbl_status.Text = statusInst.statusLabelText;
                if (statusInst.isWaitProgressVisible)
                {
                    WaitProgress.Visibility = Visibility.Visible;
                }
                else
                {
                    WaitProgress.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ManageStatusControl API = " + e);
                ExceptionPrint.PrintError("Exception in ManageStatusControl API");
            }
        }       

        private async void ConfigdataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {            
            DataGrid grid = e.Source as DataGrid;
            // CurrentCell.Item is the row object under the current cell; anything that is not a
            // DCFGFile leads to the "No File Selected" branch below.
            DCFGFile file = grid.CurrentCell.Item as DCFGFile;

            ManageStausControl(new ManageSatusControl
            {
                isWaitProgressVisible = true,
                isDataGridEnabled = false,
                statusLabelText = "Downloading selected configuration file from cloud...",
                dataGridBackColor = Color.Gainsboro
            });

            String selectedConfigFile = file != null ? file.FileName : String.Empty;
            
            if (selectedConfigFile != String.Empty)
            {
                Task<String> getDownlinkTask = ADPD_ServiceManager.GetDownLinkAsync(CONFIG_DIR + selectedConfigFile);
                String downloadURL = await getDownlinkTask;

                // The file keeps its remote name locally, so downloading the same entry again
                // targets the same path under ConfigDownloadDir.
                Task<bool> downloadTask = ADPD_ServiceManager.DownloadFileToLocalAsync(downloadURL, ConfigDownloadDir + selectedConfigFile);
                bool downloadStatus = await downloadTask;

                if (downloadStatus)
                {
                    Console.WriteLine("Download Success");
                    SelecetedConfigFilePath = ConfigDownloadDir + selectedConfigFile;
                    ManageStausControl(new ManageSatusControl
                    {
                        isWaitProgressVisible = false,
                        isDataGridEnabled = true,
                        statusLabelText = "Configuration file downloaded successfully and Loading configuration in progress..",
                        dataGridBackColor = Color.White
                    });

                    // Keeps the success message visible for 1.5 seconds before the window is
                    // hidden.
                    await Task.Delay(1500);
                }
                else
                {
                    ManageStausControl(new ManageSatusControl
                    {
                        isWaitProgressVisible = false,
                        isDataGridEnabled = true,
                        statusLabelText = "Configuration download failed. Problem in accessing remote cloud.",
                        dataGridBackColor = Color.White
                    });

                    string content = "Configuration download failed. Problem in accessing remote cloud.";

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        AlertDialog.MessageBoxShow(content, "Download Failed", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.ALERT);
                    }));

                    Console.WriteLine("Configuration download failed. Problem in accessing remote cloud.\nPlease check the network connection and try again.");                    
                }
                
                // Reached after both success and failure; Hide keeps the window object alive
                // rather than closing it.
                this.Hide();
            }
            else
            {
                ManageStausControl(new ManageSatusControl
                {
                    isWaitProgressVisible = false,
                    isDataGridEnabled = true,
                    statusLabelText = "No File Selected",
                    dataGridBackColor = Color.White
                });
            }
        }        
    }


}
