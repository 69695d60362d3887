/*
 * Shows a dialog that lists the configuration files offered by a cloud service and downloads the
 * one the user double-clicks. On load, UpdateConfigListTable either reuses a cached JSON list
 * under the user profile or fetches it through ADPD_ServiceManager. It then parses the list with
 * JSONConfigFileListClass, binds the resulting DCFGFile list to the grid and styles the columns.
 * Header clicks sort that same list in place and rebind it. A double click resolves a download
 * link for the chosen name, saves the file under the application's cfg\RemoteConfigs folder,
 * records its path in the static SelecetedConfigFilePath and hides the form. Static fields carry
 * download state between callers, and the public synchronous methods fetch the list or a file
 * without the dialog being shown.
 */
using Analog.Generic;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Analog.AWSCloud
{
    public class CloudConfigList : MetroFramework.Forms.MetroForm
    {
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroProgressSpinner waitProgress;
        private MetroFramework.Controls.MetroLabel lbl_status;
        private MetroFramework.Controls.MetroGrid dg_configTable;
        private MetroFramework.Controls.MetroLabel metroLabel2;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the parsed list and stays null until UpdateConfigListTable parses the JSON. The
        /// grid is bound to this same instance, so the header-click sort reorders the rows shown,
        /// and getADPDConfigList returns this reference.
        /// </summary>
        private List<DCFGFile> ADPD_ConfigFileList = null;

        /// <summary>
        /// BaseDirectory ends with a separator, so file names are appended to this path directly.
        /// </summary>
        private static String ConfigDownloadDir = System.AppContext.BaseDirectory + @"cfg\RemoteConfigs\";

        /// <summary>
        /// On Windows this is a path such as C:\Users\name with no trailing separator, which is why
        /// subFolder is written with a leading one.
        /// </summary>
        private static String userProfile = System.Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

        private static string subFolder = @"\AppData\Local\DortaTor\ConfigFileListJSON\";

        /// <summary>
        /// Static initializers run in textual order, so userProfile and subFolder must stay
        /// declared above this line. The constant can sit anywhere. subFolder starts with a
        /// backslash because GetFolderPath returns the profile path without a trailing separator.
        /// </summary>
        private static string ConfigfileListJSONPath = userProfile + subFolder + ADPD_CONFIG_LIST_JSON_FILE;

        /// <summary>
        /// Being public and static, this path outlives the form and can be read without a reference
        /// to it. It is written only by a successful double-click download.
        /// </summary>
        public static string SelecetedConfigFilePath = string.Empty;

        /// <summary>
        /// This starts as true, so the Load handler always populates the table unless some other
        /// code sets it to false.
        /// </summary>
        public static bool isConfigFilelistJSON_Downloaded = true;

        /// <summary>
        /// Shared across all instances. downloadConfigFile overwrites it on every call, and
        /// getDownloadedCloudConfigFile returns it straight after that call.
        /// </summary>
        public static bool configFileDownloadStatus = false;

        /// <summary>
        /// Holds the link from the most recent downloadConfigFile call, which stays here until the
        /// next call.
        /// </summary>
        public static string configFileDownloadURL = "";

        private const string ADPD_CONFIG_LIST_JSON_FILE = "ADPD_configfilelist.json";
        private const char DELIMITER = '/';
        private const string DCFG_EXTENSION = ".dcfg";
        /// <summary>
        /// Prefix for every remote key. For example, CONFIG_DIR + ADPD_CONFIG_LIST_JSON_FILE gives
        /// "configs/ADPD_configfilelist.json", and a chosen file "a.dcfg" becomes "configs/a.dcfg".
        /// </summary>
        private const string CONFIG_DIR = "configs/";

        /// <summary>
        /// Result codes of UpdateConfigListTable. In this class it returns SUCCESS, DOWNLOAD_ERROR,
        /// FILE_ACCESS_ERROR or FAILURE, and the Load handler acts on them.
        /// </summary>
        enum UPDATE_LIST_STATUS
        {
            DOWNLOAD_ERROR,
            FILE_ACCESS_ERROR,
            SUCCESS,
            FAILURE,
            NONE
        }

        public CloudConfigList()
        {
            // Creates the controls and attaches the Load and grid event handlers, so the table is
            // filled only once the form is loaded.
            InitializeComponent();
        }

        /// <summary>
        /// The handler is async void, so the form is shown while the list is still loading, and the
        /// status label and spinner show progress in the meantime.
        /// </summary>
        private async void CloudConfigList_Load(object sender, EventArgs e)
        {
            if (isConfigFilelistJSON_Downloaded == true)
            {
                Task<UPDATE_LIST_STATUS> newUpdateTask = UpdateConfigListTable();
                UPDATE_LIST_STATUS newUpdateStatus = await newUpdateTask;
                // Only download and file access errors close the form. FAILURE and NONE leave it
                // open.
                switch (newUpdateStatus)
                {
                    case UPDATE_LIST_STATUS.SUCCESS:
                        Console.WriteLine("UpdateConfigTableList Success");
                        break;
                    case UPDATE_LIST_STATUS.DOWNLOAD_ERROR:
                        Console.WriteLine("Download Error");
                        MetroFramework.MetroMessageBox.Show(this, "Unable to download " + ADPD_CONFIG_LIST_JSON_FILE + " file from cloud to populate the configuration list.\nPlease check your network connection and try again.", "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        break;
                    case UPDATE_LIST_STATUS.FILE_ACCESS_ERROR:
                        Console.WriteLine("File Access Error");
                        MetroFramework.MetroMessageBox.Show(this, "Unable to access " + ADPD_CONFIG_LIST_JSON_FILE + " file from userprofile\\AppData\\Local\\DortaTor\\ConfigFileListJSON\\ folder due to permission erroe.", "Access Denied Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        break;
                }
            }
            else
            {
                Console.WriteLine("ConfigFilelistJSON file not found.");
            }
        }

        /// <summary>
        /// Works in two steps: it resolves a download link for the list's remote key, then saves
        /// that file to ConfigfileListJSONPath. It is static, so it can run without a form, but it
        /// still writes to the same shared cache path.
        /// </summary>
        public async static Task<bool> DownloadADPD_ConfigFileListJSON()
        {
            bool status = false;
            try
            {
                Task<String> getDownlinkTask = ADPD_ServiceManager.GetDownLinkAsync(CONFIG_DIR + ADPD_CONFIG_LIST_JSON_FILE);
                string downloadURL = await getDownlinkTask;
                // An empty link means nothing is downloaded and false is returned. Any exception
                // is logged and also ends in false.
                if (downloadURL != String.Empty)
                {
                    Task<bool> downloadTask = ADPD_ServiceManager.DownloadFileToLocalAsync(downloadURL, ConfigfileListJSONPath);
                    var downloadStatus = await downloadTask;
                    if (downloadStatus)
                    {
                        status = true;
                        Console.WriteLine("ADPD Config File List JSON Download Success");
                    }
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine("Exception in DownloadADPD_ConfigFileListJSON API = " + exc);
                ExceptionPrint.PrintInfo("Exception in DownloadADPD_ConfigFileListJSON API");
            }
            return status;
        }

        /// <summary>
        /// Populates configfilelist table from ADPD_configfilelist.json file
        /// </summary>
        private async Task<UPDATE_LIST_STATUS> UpdateConfigListTable()
        {
            //get downloadLink to ADPD_configfilelist.json file
            try
            {
                // The list is downloaded only when no cached copy exists. An existing file is
                // reused as is, however old it is.
                if (!File.Exists(ConfigfileListJSONPath))
                {
                    // While the download runs, the spinner is shown and the grid is disabled and
                    // greyed out, so no row can be double-clicked before a list exists.
                    ManageStausControl(new ManageSatusControl { isWaitProgressVisible = true, isDataGridEnabled = false, statusLabelText = "Downloading configuration file list from cloud...", dataGridBackColor = Color.Gainsboro });
                    Task<bool> downloadTask = DownloadADPD_ConfigFileListJSON();
                    var downloadStatus = await downloadTask;
                    if (!downloadStatus)
                    {
                        ManageStausControl(new ManageSatusControl { isWaitProgressVisible = false, isDataGridEnabled = true, statusLabelText = "Unable to Load the config File list.", dataGridBackColor = Color.White });
                        return UPDATE_LIST_STATUS.DOWNLOAD_ERROR;
                    }
                    // On success the status is cleared and the grid is restored before parsing.
                    // The failure branch above does the same but leaves an error message.
                    ManageStausControl(new ManageSatusControl { isWaitProgressVisible = false, isDataGridEnabled = true, statusLabelText = "", dataGridBackColor = Color.White });
                }
                //get details from json
                ADPD_ConfigFileList = JSONConfigFileListClass.Fetch_ADPDConfigDetails_JSON(ConfigfileListJSONPath);
                //populate details in table
                if (ADPD_ConfigFileList != null)
                {
                    // A null result from the parser is reported as FILE_ACCESS_ERROR. Binding
                    // makes the grid generate one column per DCFGFile property, named after that
                    // property, and SetDatagridProperties looks columns up by those names.
                    dg_configTable.DataSource = ADPD_ConfigFileList;

                    //set tooltip with longer filename
                    for (int i = 0; i < dg_configTable.RowCount; i++)
                    {
                        // Each row's first cell is compared with every entry. For example, 3 rows
                        // and 3 files give 9 comparisons. If two entries share a name, the later
                        // description is kept as the tooltip.
                        var gridCell = dg_configTable.Rows[i].Cells[0];
                        if (gridCell.Value != null)
                        {
                            foreach (var file in ADPD_ConfigFileList)
                            {
                                if (file.FileName == gridCell.Value.ToString())
                                {
                                    gridCell.ToolTipText = file.Description;
                                }
                            }
                        }
                    }

                    // This must follow the binding, because the columns it styles exist only after
                    // DataSource is set.
                    SetDatagridProperties();
                    return UPDATE_LIST_STATUS.SUCCESS;
                }
                else
                    return UPDATE_LIST_STATUS.FILE_ACCESS_ERROR;
            }
            catch (Exception exc)
            {
                // Any exception, in parsing or binding for example, becomes FAILURE, which the
                // Load handler does not act on, so the form stays open.
                Console.WriteLine("Exception in UpdateConfigListTable API = " + exc);
                ExceptionPrint.PrintInfo("Exception in UpdateConfigListTable API");
                return UPDATE_LIST_STATUS.FAILURE;
            }
        }

        /// <summary>
        /// Sets up the display of UI table for ADPD config list
        /// </summary>
        private void SetDatagridProperties()
        {
            // Runs after the first binding and again after every sort, because each rebind
            // recreates the columns with default settings.
            try
            {
                // Column lookups are by DCFGFile property name. If a name is missing, the lookup
                // throws and the remaining settings in this block are skipped.
                dg_configTable.Columns["FileName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                dg_configTable.Columns["Description"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dg_configTable.Columns["Category"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dg_configTable.Columns["PartNum"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                // Hiding these columns only affects the display, and the values stay in the bound
                // DCFGFile objects.
                dg_configTable.Columns["IsInternal"].Visible = false;
                dg_configTable.Columns["Rev"].Visible = false;
                dg_configTable.Columns["RelNum"].Visible = false;
                dg_configTable.Columns["Author"].Visible = false;
                dg_configTable.Columns["Date"].Visible = false;
                dg_configTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
            catch (Exception exc)
            {
                Console.WriteLine("Exception in SetDatagridProperties API = " + exc);
                ExceptionPrint.PrintInfo("Exception in SetDatagridProperties API");
            }
        }

        /// <summary>
        /// When the cached JSON file already exists, UpdateConfigListTable reaches no await, so the
        /// list is filled before this returns. A missing file is first downloaded synchronously so
        /// that the same holds.
        /// </summary>
        public List<DCFGFile> getADPDConfigList()
        {
            // Used when the list is needed without the dialog. The cached file is reused when
            // present, otherwise the link and the download run synchronously.
            if (!File.Exists(ConfigfileListJSONPath))
            {
                // A null or empty link skips the download. The file is then still missing,
                // UpdateConfigListTable starts its own async download, and this method returns
                // before that finishes, giving the field's earlier value, which is null on a fresh
                // form.
                string listURL = ADPD_ServiceManager.GetDownLink(CONFIG_DIR + ADPD_CONFIG_LIST_JSON_FILE);
                if (!string.IsNullOrEmpty(listURL))
                    ADPD_ServiceManager.DownloadFileToLocal(listURL, ConfigfileListJSONPath);
            }
            updateADPDConfigList();
            return ADPD_ConfigFileList;
        }

        /// <summary>
        /// Reports the result through the shared static flag, which downloadConfigFile sets
        /// synchronously before this line reads it.
        /// </summary>
        public bool getDownloadedCloudConfigFile(string filePath, string fileName)
        {
            downloadConfigFile(filePath, fileName);
            return configFileDownloadStatus;
        }

        /// <summary>
        /// The static flag changes only after the awaited download finishes. A caller that reads
        /// configFileDownloadStatus right after calling this sees the earlier value.
        /// </summary>
        private async void getDownloadURL(String filePath, String downloadURL)
        {
            Task<bool> downloadTask = ADPD_ServiceManager.DownloadFileToLocalAsync(downloadURL, filePath);
            var downloadStatus = await downloadTask;
            configFileDownloadStatus = downloadStatus;
        }

        private void downloadConfigFile(string filePath, string fileName)
        {
            // This call and the download are synchronous, so they run to completion on the calling
            // thread before the status flag is read.
            configFileDownloadURL = ADPD_ServiceManager.GetDownLink(CONFIG_DIR + fileName);
            configFileDownloadStatus = ADPD_ServiceManager.DownloadFileToLocal(configFileDownloadURL, filePath);
            if (configFileDownloadStatus)
            {
                Console.WriteLine("Download Success");
            }
            else
            {
                // Failure is reported to the user with this form as the message box owner. The
                // caller learns of it only through configFileDownloadStatus.
                MetroFramework.MetroMessageBox.Show(this, "Configuration download failed");
            }
        }

        /// <summary>
        /// The chosen name is checked against JSONConfigFileListClass.ADPD_ConfigFileListDetails,
        /// not against the bound ADPD_ConfigFileList. For example, "a.dcfg" is saved to the
        /// application folder's cfg\RemoteConfigs\a.dcfg.
        /// </summary>
        async private void OnConfigFilenameDoubleClicked(DataGridViewCellEventArgs dataGridEventArgs)
        {
            //get filename from grid
            string filename = GetSelectedConfigDetails(JSONConfigFileListClass.ADPD_ConfigFileListDetails, dataGridEventArgs);
            // An empty name means a header row was clicked (row index -1), the cell was null, or
            // the name is not in the list.
            if (filename != string.Empty)
            {
                //get download URL of file
                Task<string> getDownloadURLTask = ADPD_ServiceManager.GetDownLinkAsync(CONFIG_DIR + filename);
                string downloadURL = await getDownloadURLTask;

                //Download the file
                Task<bool> downloadTask = ADPD_ServiceManager.DownloadFileToLocalAsync(downloadURL, ConfigDownloadDir + filename);
                bool downloadStatus = await downloadTask;
                if (downloadStatus)
                {
                    Console.WriteLine("Download Success");
                    // This is set only after the download has reported success, so the path points
                    // to a file that was just written.
                    SelecetedConfigFilePath = ConfigDownloadDir + filename;
                    ManageStausControl(new ManageSatusControl { isWaitProgressVisible = false, isDataGridEnabled = true, statusLabelText = "Configuration file downloaded successfully and Loading configuration in progress..", dataGridBackColor = Color.White });
                    // The delay keeps the success message visible for 1.5 s before the form is
                    // hidden.
                    await Task.Delay(1500);
                }
                else
                {
                    ManageStausControl(new ManageSatusControl { isWaitProgressVisible = false, isDataGridEnabled = true, statusLabelText = "Configuration download failed. Problem in accessing remote cloud.", dataGridBackColor = Color.White});
                    MetroFramework.MetroMessageBox.Show(this, "Configuration download failed. Problem in accessing remote cloud.\nPlease check the network connection and try again.", "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The form is hidden rather than closed, and this happens after both success and
                // failure. SelecetedConfigFilePath is set only on success and is never cleared
                // here, so after a failure it keeps any earlier path.
                this.Hide();
            }
            else
            {
                // With no valid name the grid is re-enabled and the form stays open, so the user
                // can pick again.
                ManageStausControl(new ManageSatusControl { isWaitProgressVisible = false, isDataGridEnabled = true, statusLabelText = "No File Selected", dataGridBackColor = Color.White });
            }
        }

        /// <summary>
        /// Returns the name in column 0 of the clicked row, but only when an entry in configList
        /// has exactly that FileName. A row index of -1, a null list or no match gives an empty
        /// string.
        /// </summary>
        private string GetSelectedConfigDetails(List<DCFGFile> configList, DataGridViewCellEventArgs e)
        {
            try
            {
                //checking rowindex not above the screen.
                if (e.RowIndex >= 0)
                {
                    if (configList != null)
                    {
                        // Column 0 is assumed to hold FileName. A null cell value throws here, the
                        // exception is caught, and an empty name is returned.
                        string selectedFileName = dg_configTable.Rows[e.RowIndex].Cells[0].Value.ToString();
                        foreach (var file in configList)
                        {
                            // The == comparison is ordinal and case-sensitive, so "A.dcfg" does
                            // not match "a.dcfg".
                            if (file.FileName == selectedFileName)
                            {
                                Console.WriteLine("Selected File : " + selectedFileName);
                                return selectedFileName;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine("Exception in GetSelectedConfigdetails = " + exc);
                ExceptionPrint.PrintInfo("Exception in GetSelectedConfigdetails");
            }
            return string.Empty;
        }

        //Status control update
        private void ManageStausControl(ManageSatusControl statusInst)
        {
            // Applies all four settings together. Disabling the grid during a download stops a
            // second double click from starting another download.
            try
            {
                lbl_status.Text = statusInst.statusLabelText;
                waitProgress.Visible = statusInst.isWaitProgressVisible;
                dg_configTable.BackColor = statusInst.dataGridBackColor;
                dg_configTable.Enabled = statusInst.isDataGridEnabled;
            }
            catch (Exception exc)
            {
                Console.WriteLine("Exception in ManageStatusControl API = " + exc);
                ExceptionPrint.PrintInfo("Exception in ManageStatusControl API");
            }
        }

        private void dg_configTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ManageStausControl(new ManageSatusControl { isWaitProgressVisible = true, isDataGridEnabled = false, statusLabelText = "Downloading selected configuration file from cloud...", dataGridBackColor = Color.Gainsboro });
            // The status is set to downloading and the grid disabled before the handler starts.
            // The handler is not awaited, so the next line runs as soon as it reaches its first
            // await.
            OnConfigFilenameDoubleClicked(e);
            dg_configTable.Select();
        }

        /// <summary>
        /// Any single click on a cell or header clears the status label, including a success or
        /// error message left from before.
        /// </summary>
        private void dg_configTable_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //clearing status label
            lbl_status.Text = string.Empty;
        }

        /// <summary>
        /// Handles changing sort direction for every click
        /// </summary>
        private SortOrder getSortOrder(int columnIndex)
        {
            // The direction toggles with each click. None or Descending becomes Ascending, and
            // Ascending becomes Descending.
            if (dg_configTable.Columns[columnIndex].HeaderCell.SortGlyphDirection == System.Windows.Forms.SortOrder.None ||
                dg_configTable.Columns[columnIndex].HeaderCell.SortGlyphDirection == System.Windows.Forms.SortOrder.Descending)
            {
                dg_configTable.Columns[columnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                return System.Windows.Forms.SortOrder.Ascending;
            }
            else
            {
                dg_configTable.Columns[columnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                return SortOrder.Descending;
            }
        }

        private void dg_configTable_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string columnName = dg_configTable.Columns[e.ColumnIndex].Name;
            var order = getSortOrder(e.ColumnIndex);
            // The list is sorted in place and then rebound. The DataSource is set to null first
            // because assigning the same list instance again does not refresh the grid.
            ADPD_ConfigFileList.Sort(new ConfigComparer(columnName, order));
            dg_configTable.DataSource = null;
            dg_configTable.DataSource = ADPD_ConfigFileList;
            // Rebinding recreates the columns, so the sort glyph and the column settings have to
            // be applied again after it.
            dg_configTable.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = order;
            SetDatagridProperties();
        }

        private void dg_configTable_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewColumn col in dg_configTable.Columns)
            {
                // Programmatic sort mode lets header clicks show a glyph while the actual sorting
                // is done on the bound list in the header click handler. This runs after every
                // rebind because the columns are regenerated.
                col.SortMode = DataGridViewColumnSortMode.Programmatic;
            }
        }

        /// <summary>
        /// Starts UpdateConfigListTable and discards its status. Being async void, it returns to
        /// the caller at the first await, which happens only when the cached file is missing.
        /// </summary>
        public async void updateADPDConfigList()
        {
            var newUpdateTask = UpdateConfigListTable();
            var newUpdateStatus = await newUpdateTask;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the component container when disposal is explicit. The base class then
            // disposes the controls added to the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the labels, spinner and grid and attaches the handlers. The grid is
        /// read-only, selects whole rows and allows a single selection, so a double click
        /// identifies one row. The spinner starts hidden, and the status label starts with
        /// placeholder text.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.waitProgress = new MetroFramework.Controls.MetroProgressSpinner();
            this.lbl_status = new MetroFramework.Controls.MetroLabel();
            this.dg_configTable = new MetroFramework.Controls.MetroGrid();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dg_configTable)).BeginInit();
            this.SuspendLayout();
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.Location = new System.Drawing.Point(24, 76);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(351, 19);
            this.metroLabel1.TabIndex = 0;
            this.metroLabel1.Text = "List of Configuration files available in ADPD Cloud Services";
            // 
            // waitProgress
            // 
            this.waitProgress.BackColor = System.Drawing.Color.Gainsboro;
            this.waitProgress.Location = new System.Drawing.Point(277, 217);
            this.waitProgress.Maximum = 100;
            this.waitProgress.Name = "waitProgress";
            this.waitProgress.Size = new System.Drawing.Size(38, 37);
            this.waitProgress.TabIndex = 27;
            this.waitProgress.UseCustomBackColor = true;
            this.waitProgress.UseCustomForeColor = true;
            this.waitProgress.UseSelectable = true;
            this.waitProgress.UseStyleColors = true;
            this.waitProgress.Value = 50;
            this.waitProgress.Visible = false;
            // 
            // lbl_status
            // 
            this.lbl_status.AutoSize = true;
            this.lbl_status.Location = new System.Drawing.Point(24, 385);
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.Size = new System.Drawing.Size(21, 19);
            this.lbl_status.TabIndex = 28;
            this.lbl_status.Text = "--";
            // 
            // dg_configTable
            // 
            this.dg_configTable.AllowUserToDeleteRows = false;
            this.dg_configTable.AllowUserToOrderColumns = true;
            this.dg_configTable.AllowUserToResizeRows = false;
            this.dg_configTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dg_configTable.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dg_configTable.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dg_configTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dg_configTable.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dg_configTable.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            headerCellStyle.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            headerCellStyle.ForeColor = System.Drawing.Color.White;
            headerCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            headerCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_configTable.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dg_configTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            defaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            defaultCellStyle.ForeColor = System.Drawing.Color.Black;
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            defaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg_configTable.DefaultCellStyle = defaultCellStyle;
            this.dg_configTable.EnableHeadersVisualStyles = false;
            this.dg_configTable.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dg_configTable.GridColor = System.Drawing.Color.White;
            this.dg_configTable.Location = new System.Drawing.Point(25, 115);
            this.dg_configTable.MultiSelect = false;
            this.dg_configTable.Name = "dg_configTable";
            this.dg_configTable.ReadOnly = true;
            this.dg_configTable.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            rowHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderCellStyle.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            rowHeaderCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderCellStyle.ForeColor = System.Drawing.Color.Black;
            rowHeaderCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            rowHeaderCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            rowHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_configTable.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
            this.dg_configTable.RowHeadersVisible = false;
            this.dg_configTable.RowHeadersWidth = 200;
            this.dg_configTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dg_configTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg_configTable.Size = new System.Drawing.Size(566, 230);
            this.dg_configTable.TabIndex = 30;
            this.dg_configTable.UseCustomBackColor = true;
            this.dg_configTable.UseCustomForeColor = true;
            this.dg_configTable.UseStyleColors = true;
            this.dg_configTable.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_configTable_CellDoubleClick);
            this.dg_configTable.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_configTable_CellMouseClick);
            this.dg_configTable.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_configTable_ColumnHeaderMouseClick);
            this.dg_configTable.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dg_configTable_DataBindingComplete);
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.FontSize = MetroFramework.MetroLabelSize.Small;
            this.metroLabel2.Location = new System.Drawing.Point(23, 348);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(481, 15);
            this.metroLabel2.TabIndex = 31;
            this.metroLabel2.Text = "* Double click any of the config file from above list to download and load configuration to device";
            // 
            // CloudConfigList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(616, 415);
            this.Controls.Add(this.metroLabel2);
            this.Controls.Add(this.lbl_status);
            this.Controls.Add(this.waitProgress);
            this.Controls.Add(this.metroLabel1);
            this.Controls.Add(this.dg_configTable);
            this.MaximizeBox = false;
            this.Name = "CloudConfigList";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Cloud Config";
            this.Load += new System.EventHandler(this.CloudConfigList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg_configTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
