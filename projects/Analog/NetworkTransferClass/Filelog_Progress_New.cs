/*
 * Runs a log window that lists the files held in the connected device's storage with size, date
 * and upload status, and starts Get_FS_Stream on a worker task for the first checked file through
 * the shared M2M2UARTTransferClass singleton. When cloud use is enabled, each new download is
 * gated through JalnoVik on whether the previously downloaded file has been uploaded. Transfer
 * text and percent are pushed in through update and updateprogress, which marshal onto the UI
 * thread, and the exact text "Transfer completed" in slot 4 unlocks the controls again. Cloud work
 * (status search, upload, integrity download) runs as asynchronous delegate calls whose callbacks
 * Invoke back onto the form and mostly end in GetLog. Persisted Cloud settings counters and two
 * LiteDB collections carry state between sessions: a spot-check download of a recent web upload
 * runs once the stored count reaches five, and integrity mismatches are counted toward a further
 * notice.
 */
using M2M2toJSON.Cloud;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using M2M2toJSON;
using M2M_UARTTransferClass = Analog.NetworkTransferClass.M2M2UARTTransferClass;
using System.IO;
using System.Linq;
using System.Configuration;
using NetworkTransferClass.Properties;
using MetroFramework.Controls;
using MetroFramework.Forms;
using LiteDB;
using LogHandlerSpO2;
using MetroFramework;
using System.Timers;

namespace Analog.NetworkTransferClass
{
    public partial class Filelog_Progress_new : MetroForm
    {

        /// <summary>
        /// Both fields hold shared singleton instances; the file map, transfer flags and cloud
        /// flags read throughout this form live on these objects, not on the form.
        /// </summary>
        M2M_UARTTransferClass uarttransferclass = M2M_UARTTransferClass.Instance;
        JalnoVik m_jalnovik = JalnoVik.Instance;

        /// <summary>
        /// One ProgressInfo dialog shared by the status search, upload and integrity download
        /// flows; each flow either creates a new one or reuses the stored one, and the completion
        /// callbacks hide or dispose it.
        /// </summary>
        private ProgressInfo m_progress;
        /// <summary>
        /// Created by start_UpdatecheckTimer while a browser-based upload is awaited; its Elapsed
        /// handler runs on a thread-pool thread, not the UI thread.
        /// </summary>
        private System.Timers.Timer uploadcheck_timer;
        /// <summary>
        /// Metadata dialog from the last UploadLogFile call; its is_uploadcancelled and
        /// m_cloudmetadata are read after it closes.
        /// </summary>
        private cloud_metadata m_metadata;

        /// <summary>
        /// Raw values filled by FS_Vol_Info; total and used are divided by 1024 before being shown
        /// with a KB suffix, while free is shown unchanged with a percent suffix.
        /// </summary>
        private long FS_TOTAL_MEMORY;
        private long FS_USED_MEMORY;
        private long FS_FREE_MEMORY;

        /// <summary>
        /// Scratch values rewritten for each entry while update_list_view parses file names.
        /// </summary>
        private string current_FSfilename = null;
        private string date = null;
        private string time = null;

        /// <summary>
        /// Guards for listView1_ItemCheck: canCheck is set by a mouse click just before a check
        /// change, and isChecking is true while the handler clears the other rows, so re-entrant
        /// ItemCheck events can tell the two cases apart.
        /// </summary>
        private bool isChecking;
        private bool canCheck;

        /// <summary>
        /// Stored handles of asynchronous delegate calls; each delegate runs on the thread pool and
        /// reports through an AsyncCallback method on this form.
        /// </summary>
        private System.IAsyncResult Cancel_r = null;
        CancelLog_Delegate cancel_d = null;

        private System.IAsyncResult R = null;
        private Uploadstatus_Delegate d = null;

        /// <summary>
        /// Names of already uploaded files, filled by Search_createdBy and matched against device
        /// file names in update_uploadstatus.
        /// </summary>
        List<string> uploadedFile_List = new List<string>();

        /// <summary>
        /// Set by reference from check_logfilestatus when a LiteDB record exists for the selected
        /// log.
        /// </summary>
        bool is_downloded = false;
        bool is_uploaded = false;
        /// <summary>
        /// Filled by getRandoms3Key from one recent web-upload record and passed on to
        /// DownloadLogFile.
        /// </summary>
        private string s3Objectkey = "";
        private string shakey = "";
        private string file_id = "";

        /// <summary>
        /// Local copies of the persisted Cloud settings counters; each write to them is paired with
        /// a write to the setting and a Save.
        /// </summary>
        private int spotcheck_count { get; set; }
        private int Integrity_mismatch_count { get; set; }
        /// <summary>
        /// Login page address chosen in the constructor from the CLOUD_ENVIRONMENT app setting and
        /// opened by Open_HealthConnectURL.
        /// </summary>
        private string Cloud_URL { get; set; }

        /// <summary>
        /// Measures how long browser-upload polling has run; uploadcheck_timerTick gives up once it
        /// passes fifteen minutes.
        /// </summary>
        Stopwatch sw = new Stopwatch();

        /// <summary>
        /// Reused buffer of web-upload records loaded by getRandoms3Key; cleared before each load.
        /// </summary>
        List<UploadFileinfo> db_list = new List<UploadFileinfo>();

        private IAsyncResult upload_R = null;
        uploadLog_Delegate upload_d = null;

        private IAsyncResult download_R = null;
        DownloadLog_Delegate download_d = null;

        /// <summary>
        /// Holds the last answer from the clear-storage confirmation.
        /// </summary>
        DialogResult dr = DialogResult.None;

        /// <summary>
        /// Set when the user confirms closing during a transfer; update then sends Escape keys once
        /// the transfer reports completion.
        /// </summary>
        public bool is_close_called = false;

        /// <summary>
        /// Reads volume info and the file list synchronously during construction, so opening the
        /// window blocks until the device answers; the wait cursor covers that time.
        /// </summary>
        public Filelog_Progress_new()
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            InitializeComponent();
            pnl_status.Visible = false;
            try
            {
                // If this or the listing throws, the catch only logs, leaving the labels at their
                // designer text and the buttons disabled because the list stays empty.
                uarttransferclass.FS_Vol_Info(ref FS_TOTAL_MEMORY, ref FS_USED_MEMORY, ref FS_FREE_MEMORY);

                // The file list is only queried when the transfer class reports the device as
                // responding; otherwise the table stays empty.
                if (!uarttransferclass.is_not_responding)
                {
                    update_list_view();

                }
                lbl_file_count.Text = ": " + listView1.Items.Count.ToString();
                // Integer division drops the remainder, so a raw value of 1535 is shown as 1 KB.
                FS_TOTAL_MEMORY = FS_TOTAL_MEMORY / 1024;
                FS_USED_MEMORY = FS_USED_MEMORY / 1024;
                lbl_mem_size.Text = ": " + FS_TOTAL_MEMORY.ToString() + " KB";
                lbl_used_mem.Text = ": " + FS_USED_MEMORY.ToString() + " KB";
                lbl_free_size.Text = ": " + FS_FREE_MEMORY.ToString() + "%";

                // Any value other than exactly NON-PROD, including a missing setting that reads as
                // null, selects the second login page.
                Cloud_URL = ConfigurationManager.AppSettings["CLOUD_ENVIRONMENT"];
                if (Cloud_URL == "NON-PROD")
                {
                    Cloud_URL = "https://health-dev.nexa.example/login";
                }
                else
                {
                    Cloud_URL = "https://health.nexa.example/login";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Log Window Opening: " + ex);
            }

            // Get Log and Open Logs start enabled only when at least one file was listed.
            if (listView1.Items.Count > 0)
            {
                Btn_GetLog.Enabled = true;
                btn_clearlogfile.Enabled = true;
            }
            else
            {
                Btn_GetLog.Enabled = false;
                btn_clearlogfile.Enabled = false;
            }
            BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            pnl_status.Select();
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Builds a separate ListView with an ImageList holding the loader image; neither is added
        /// to this form's controls.
        /// </summary>
        private void add_imagetolistview()
        {
            ListView normalListView = new ListView();

            ImageList imageList = new ImageList();
            imageList.Images.Add("Uploadsuccess", global::NetworkTransferClass.Properties.Resources.ajax_loader);
            normalListView.LargeImageList = imageList;

            ListViewItem item = normalListView.Items.Add("Item with image");
            item.ImageKey = "itemImageKey";
        }

        /// <summary>
        /// Rebuilds listView1 from the transfer class's fileInfo map: it may refresh the map from
        /// the device, parses each name into date and time text, fetches uploaded names when cloud
        /// use is on, then fills rows on the UI thread through update_uploadstatus. It is called
        /// from the constructor, after a cancel and after uploads, including from pool threads.
        /// </summary>
        public void update_list_view()
        {
            int i = 0;
            bool success_status;

            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
            // Invoke needs a window handle; creating it here lets the method run from the
            // constructor before the form is shown.
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }

            // Clearing goes through Invoke so the table is touched only on the UI thread,
            // whichever thread calls this method.
            this.Invoke(new Action(() =>
            {
                this.listView1.Items.Clear();
            }));
            
            i = 0;
            // Rows of name, size in KB and date-time text; the array has room for 1000 entries,
            // and an index past that throws inside the per-entry try, which logs and skips the
            // entry.
            string[,] net = new string[1000, 3];
            // When the cancel button is still enabled, as it is when CancelCompleted calls in, the
            // button is switched off and the device is not queried, so the existing fileInfo is
            // reused; otherwise Get_FS_Files refreshes it.
            if (btn_log_cancel.Enabled)
            {
                btn_log_cancel.Enabled = false;
            }
            else
            {
                success_status = uarttransferclass.Get_FS_Files();
            }
            double byte_size = 0;

            foreach (KeyValuePair<string, long> values in uarttransferclass.fileInfo)
            {
                try
                {
                    current_FSfilename = values.Key;
                    // Entries whose name contains USER_CONFIG get no row in net.
                    if (!(current_FSfilename.Contains("USER_CONFIG")))
                    {
                        // Sizes are shown in whole KB with a floor of 1, so a value of 500 shows
                        // as 1 and 3072 as 3.
                        byte_size = values.Value;
                        byte_size = byte_size / 1024;
                        if (byte_size < 1)
                        {
                            byte_size = 1;
                        }
                        // Characters 4 to 7 of the name are read as a hexadecimal number, padded
                        // to five decimal digits, and the first four digits become hh:mm; for
                        // example 0C8E is 3214, padded 03214, shown 03:21. A name shorter than
                        // eight characters or non-hex text throws, and the catch skips that entry.
                        time = current_FSfilename.Substring(4, 4);
                        Console.WriteLine("time: " + time);
                        int time_decimal = Convert.ToInt32(time, 16);
                        time = time_decimal.ToString().PadLeft(5, '0');
                        time = time.Substring(0, 2) + ":" + time.Substring(2, 2);
                        // Characters 0 to 3 are split into two pairs and swapped around a slash,
                        // so 0512 becomes 12/05.
                        date = current_FSfilename.Substring(0, 4);
                        date = date.Substring(2, 2) + "/" + date.Substring(0, 2);

                        net[i, 0] = current_FSfilename;
                        net[i, 1] = byte_size.ToString("F0");
                        net[i, 2] = date + " " + time;
                        i++;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Ex: " + e);
                }
            }

            // Uploaded names are only fetched when cloud use is enabled; otherwise
            // uploadedFile_List is passed on as it stands.
            if (!uarttransferclass.DisableCloud)
            {
                m_jalnovik.Search_createdBy(ref uploadedFile_List);
            }
            
            // Rows are added on the UI thread because this method may be running on a pool thread.
            this.Invoke((System.Action)(() => update_uploadstatus(net, uploadedFile_List)));
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Exact, case-sensitive match of the stripped device name against the uploaded names.
        /// </summary>
        private bool check_uploadlist(string m2m2_name, List<string> uploaded_list)
        {
            bool is_present = false;
            if (uploaded_list.Contains(m2m2_name))
            {
                is_present = true;
            }
            return is_present;

        }
        /// <summary>
        /// Name of the selected or current log; written by both update_uploadstatus and
        /// Getlog_Cloud.
        /// </summary>
        private string m2m2_name { get; set; }

        /// <summary>
        /// Walks fileInfo and net in step by index, adding one row per fileInfo entry; the name
        /// loses .LOG plus a trailing NUL before lookup, and the fourth column shows Uploaded or
        /// --. Any exception stops the loop and keeps the rows added so far.
        /// </summary>
        private void update_uploadstatus(string[,] net, List<string> uploadedList)
        {
            int i = 0;
            try
            {
                bool is_present = false;
                foreach (KeyValuePair<string, long> values in uarttransferclass.fileInfo)
                {
                    m2m2_name = net[i, 0];
                    m2m2_name = m2m2_name.Replace(".LOG\0", "");
                    this.listView1.Items.Add(net[i, 0]);
                    listView1.Items[listView1.Items.Count - 1].SubItems.Add(net[i, 1]);
                    listView1.Items[listView1.Items.Count - 1].SubItems.Add(net[i, 2]);
                    is_present = check_uploadlist(m2m2_name, uploadedList);
                    if (is_present)
                    {
                        listView1.Items[listView1.Items.Count - 1].SubItems.Add("Uploaded");
                    }
                    else
                    {
                        listView1.Items[listView1.Items.Count - 1].SubItems.Add("--");
                    }
                    i++;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("EXception in update_uploadstatus = " + e);
            }
        }

        /// <summary>
        /// Sets one of the form's status texts from any thread, choosing the target by lblnumber: 1
        /// and 2 are labels, 3 is the status strip, 4 is the transfer line below the list, and
        /// other numbers do nothing. Slot 4 also carries the end-of-transfer signal.
        /// </summary>
        public void update(string data, int lblnumber)
        {
            try
            {
                // From another thread the method re-enters itself on the UI thread through Invoke
                // and returns after that call finishes.
                if (this.InvokeRequired)
                {
                    updatecallback tempCallback = new updatecallback(this.update);
                    this.Invoke(tempCallback, new object[] { data, lblnumber });
                }
                else
                {
                    switch (lblnumber)
                    {
                        case 1:
                            label1.Text = data;
                            break;
                        case 2:
                            label2.Text = data;
                            break;
                        case 3:
                            toolStripStatusLabel1.Text = data ?? "";
                            statusStrip1.Refresh();
                            break;
                        case 4:
                            // While a cancel is pending, incoming transfer text is replaced by the
                            // cancelling notice and the cancel button is disabled.
                            if (!uarttransferclass.CancelDownload)
                            {
                                filesize_label4.Text = data;
                            }
                            else
                            {
                                filesize_label4.Text = "File download cancelling...";
                                toolStripStatusLabel1.Text = "";
                                btn_log_cancel.Enabled = false;
                            }

                            // Only this exact text ends a transfer here: the panel is hidden and
                            // the controls locked by GetLog are enabled again.
                            if (data == "Transfer completed")
                            {
                                var stopTime = DateTime.Now;
                                uarttransferclass.is_GetLogOpen = false;
                                pnl_status.Visible = false;
                                btn_log_cancel.Enabled = false;
                                btn_format.Enabled = true;
                                btn_clearlogfile.Enabled = true;
                                Btn_GetLog.Enabled = true;
                                cb_select_all.Enabled = true;
                                listView1.Enabled = true;

                                // Two Escape keystrokes go to the active window when the user had
                                // confirmed closing during the transfer.
                                if (is_close_called)
                                {
                                    SendKeys.Send("{ESC}");
                                    SendKeys.Send("{ESC}");
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in trackwindow = " + ex);
            }
        }

        /// <summary>
        /// Shows the transfer percent from any thread; a value of 0 or 1 marks the start of a
        /// transfer and enables Cancel.
        /// </summary>
        public void updateprogress(int progressvalue)
        {
            try
            {
                if (progressBar1.InvokeRequired)
                {
                    updateprogressbar tempCallback = new updateprogressbar(this.updateprogress);
                    this.Invoke(tempCallback, new object[] { progressvalue });
                }
                else
                {
                    if (progressvalue <= 1)
                    {
                        btn_log_cancel.Enabled = true;
                    }
                    progressBar1.Value = progressvalue;
                    progress_label4.Text = progressvalue.ToString() + "%";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in trackwindow = " + ex);
            }
        }

        /// <summary>
        /// Delegate types for cross-thread Invoke calls and for asynchronous BeginInvoke calls into
        /// the transfer and cloud classes.
        /// </summary>
        private delegate void updatecallback(string data, int lblnumber);

        private delegate void updateprogressbar(int progressvalue);

        private delegate void formclose();

        /// <summary>
        /// Matches FS_STREAM_CANCEL so it can be started with BeginInvoke.
        /// </summary>
        private delegate bool CancelLog_Delegate();

        /// <summary>
        /// Matches Search_FileID; the callbacks take the outcome from is_lastfile_uploaded rather
        /// than from the return value.
        /// </summary>
        public delegate bool Uploadstatus_Delegate(string fileId);

        /// <summary>
        /// Matches JalnoVik.upload.
        /// </summary>
        private delegate void uploadLog_Delegate(string subjectID, string deviceID, string filepath, UploadMetadata ul_metaitem);

        /// <summary>
        /// Hides the window rather than closing it, so the form and its state stay alive; safe to
        /// call from any thread through the Invoke path.
        /// </summary>
        public void close()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    formclose tempCallback = new formclose(this.close);
                    this.Invoke(tempCallback);
                }
                else
                    this.Hide();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in trackwindow = " + e);
            }

        }

        /// <summary>
        /// Stops raw collection and starts FS_STREAM_CANCEL on the thread pool so the UI thread is
        /// not held; CancelCompleted does the cleanup. FormClosing also calls this with null
        /// arguments.
        /// </summary>
        private void btn_log_cancel_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                M2M_UARTTransferClass uarttransferclass = M2M_UARTTransferClass.Instance;

                uarttransferclass.collectRawData = false;
                cancel_d = new CancelLog_Delegate(uarttransferclass.FS_STREAM_CANCEL);
                Cancel_r = cancel_d.BeginInvoke(new System.AsyncCallback(CancelCompleted), null);
                Cursor.Current = System.Windows.Forms.Cursors.Default;

                listView1.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Runs on a pool thread when the cancel call ends and moves all its work onto the UI
        /// thread: transfer counters and pending name and size lists are reset, the controls GetLog
        /// locked are enabled again, and the table is rebuilt. update_list_view runs while the
        /// cancel button is still enabled, which makes it skip querying the device.
        /// </summary>
        private void CancelCompleted(IAsyncResult R)
        {
            try
            {
                Action act = () =>
                {
                    // filecount restarts at 1 as GetLog sets it; lines_count goes to 1 and
                    // bytescount to 0.
                    uarttransferclass.filecount = 1;
                    uarttransferclass.lines_count = 1;
                    uarttransferclass.bytescount = 0;
                    uarttransferclass.fsFileName.Clear();
                    uarttransferclass.fsFileSize.Clear();
                    pnl_status.Visible = false;
                    listView1.Enabled = true;
                    progressBar1.Value = 0;
                    btn_format.Enabled = true;
                    btn_clearlogfile.Enabled = true;
                    Btn_GetLog.Enabled = true;
                    cb_select_all.Enabled = true;
                    cb_select_all.Checked = false;
                    filesize_label4.Text = "";
                    toolStripStatusLabel1.Text = "";
                    uarttransferclass.is_GetLogOpen = false;
                    update_list_view();
                    btn_log_cancel.Enabled = false;
                    toolStripStatusLabel1.Text = "Log file download cancelled";
                    filesize_label4.Text = "";
                    listView1.Select();
                };
                this.Invoke(act);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void Filelog_Progress_Load(object sender, EventArgs e)
        {

        }

        private void cb_Create_Json_File_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void clb_loglist_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picks the cloud-gated flow or a plain local download according to DisableCloud.
        /// </summary>
        private void Btn_GetLog_Click(object sender, EventArgs e)
        {
            
            //download the log file
            if (!uarttransferclass.DisableCloud)
            {
                Getlog_Cloud();
            }
            else
            {
                Getlog_Local();
            }

        }

        /// <summary>
        /// Before a new download, checks the LiteDB status of the selected file and the upload
        /// state of the previously downloaded file. No record means the file is new: a remembered
        /// earlier download has its upload status searched first, else the download starts at once.
        /// A record marked uploaded only shows a notice; one marked downloaded offers to upload the
        /// local copy, or downloads again if that copy is gone.
        /// </summary>
        private void Getlog_Cloud()
        {
            m_jalnovik = JalnoVik.Instance;
            try
            {
                // Clears the status strip and transfer line before any branch writes new text.
                update("", 3);
                update("", 4);
                if (m_jalnovik.is_loggedin)
                {
                    // In cloud mode the check handler leaves at most the clicked row checked, so
                    // this is the single selected name with NUL characters removed.
                    m2m2_name = get_m2m2filename();
                    // Returns true when LiteDB has no record for the name; otherwise it fills the
                    // two flags from the record and returns false.
                    bool is_logstatus_record = check_logfilestatus(m2m2_name, ref is_downloded, ref is_uploaded);

                    if (is_logstatus_record)
                    {
                        // An empty lastdownloaded_filename setting means no earlier download is
                        // waiting for upload.
                        if (global::NetworkTransferClass.Properties.Cloud.Default.lastdownloaded_filename != "")
                        {
                            CheckUploadedStatus(global::NetworkTransferClass.Properties.Cloud.Default.lastdownloaded_filename);
                        }
                        else
                        {
                            GetLog();
                        }
                    }
                    else
                    {
                        if (is_uploaded)
                        {
                            Console.WriteLine("Already uploaded and json file available in logs folders.");
                            MetroMessageBox.Show(this, "Already uploaded to Nexa cloud.\nJson file will be available in LOGS folders", "Alert Info", MessageBoxButtons.OK,
                             MessageBoxIcon.Information);
                        }
                        else if (is_downloded)
                        {
                            // The record says downloaded but not uploaded; the remembered path is
                            // offered for upload only if that file still exists.
                            if (System.IO.File.Exists(global::NetworkTransferClass.Properties.Cloud.Default.lastdownloaded_filename))
                            {
                                Console.WriteLine("File already downloaded. Application will start the upload process");
                                DialogResult result = MetroMessageBox.Show(this, "File already downloaded.Click OK to upload to Nexa cloud", "Alert Info", MessageBoxButtons.OKCancel, 
                                    MessageBoxIcon.Information);
                                if (result == DialogResult.OK)
                                {
                                    // The upload route depends on current_upload_option: VSM
                                    // uploads from this program through UploadLogFile, while WEB
                                    // opens the folder holding the file and the login page and
                                    // then polls for the upload.
                                    if (m_jalnovik.current_upload_option == JalnoVik.upload_option.VSM)
                                    {
                                        UploadLogFile("Uploading already downloaded log file to Nexa cloud");
                                    }
                                    else if(m_jalnovik.current_upload_option == JalnoVik.upload_option.WEB)
                                    {
                                        DialogResult result_open = MetroMessageBox.Show(this, "You are about to upload file via Web Nexa Health connect page using Browser.\nClick OK to open browser and explorer where file available to upload",
                                            "Alert Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                                        if (result_open == DialogResult.OK)
                                        {
                                            Process.Start(Path.GetDirectoryName(global::NetworkTransferClass.Properties.Cloud.Default.lastdownloaded_filename));
                                            Open_HealthConnectURL();
                                            update("Uploading already downloaded log file to Nexa cloud...", 3);
                                        }
                                        else if (result_open == DialogResult.Cancel)
                                        {
                                            MetroMessageBox.Show(this, "You have cancelled the upload.Please try again later.. ", "Alert Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            update("You have cancelled the upload.Please try again later...", 3);
                                        }
                                    }
                                }
                                else if (result == DialogResult.Cancel)
                                {
                                    Console.WriteLine("You have cancelled the upload. Please try again later..");
                                    MetroMessageBox.Show(this, "You have cancelled the upload.Please try again later...", "Alert Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    update("You have cancelled the upload.Please try again later..", 3);
                                }
                            }
                            else
                            {
                                GetLog();
                            }
                            this.Refresh();
                        }
                    }
                }
                else
                {
                    // Without a cloud login nothing is downloaded and the user is pointed to the
                    // cloud options.
                    MetroMessageBox.Show(this, "Please Login to cloud using Tools -> Cloud Options", "Warning", MessageBoxButtons.OK,
            MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Getlog = " + ex);
            }
            listView1.Select();
        }


        /// <summary>
        /// Queues every checked row that appears in fileInfo, locks the controls and starts
        /// streaming the first queued file on a worker task; progress and completion come back
        /// through updateprogress and update.
        /// </summary>
        private void Getlog_Local()
        {
           uarttransferclass.fsFileName.Clear();
            uarttransferclass.fsFileSize.Clear();
            uarttransferclass.filecount = 1;
            foreach (ListViewItem itemRow in listView1.CheckedItems)
            {
                string selected_item = itemRow.SubItems[0].Text;
                foreach (KeyValuePair<string, long> values in uarttransferclass.fileInfo)
                {
                    if (values.Key == selected_item)
                    {
                        // The queued name has NUL characters stripped, while the match against
                        // fileInfo uses the raw row text.
                        string file_name = selected_item.Replace("\0", string.Empty);
                        long val = values.Value;
                        double file_size = Convert.ToDouble(val);
                        // The cast drops any fraction, but the value is stored as a double in
                        // fsFileSize.
                        file_size = (int)file_size;
                        Console.WriteLine("Selected : " + file_name);                       
                        uarttransferclass.fsFileName.Add(file_name);
                        uarttransferclass.fsFileSize.Add(file_size);
                    }

                }
            }
            // With nothing checked, or checked rows missing from fileInfo, the user is told no
            // file was selected and nothing is locked.
            if (uarttransferclass.fsFileName.Count != 0)
            {
                progressBar1.Value = 0;
                pnl_status.Visible = true;
                btn_format.Enabled = false;
                btn_clearlogfile.Enabled = false;
                Btn_GetLog.Enabled = false;
                cb_select_all.Enabled = false;
                listView1.Enabled = false;

                // Selected_File records how many files were queued, and filecount restarts at 1.
                uarttransferclass.Selected_File = uarttransferclass.fsFileName.Count;
                uarttransferclass.filecount = 1;

                // Temporary files go to the user temp folder and finished logs to a log folder
                // beside the executable.
                uarttransferclass.TempDir = Path.GetTempPath();
                uarttransferclass.LogDir = Path.GetDirectoryName(Application.ExecutablePath) + @"\log";

                try
                {
                    //only one file data collection
                    uarttransferclass.current_FSfilename = uarttransferclass.fsFileName[0];
                    uarttransferclass.current_FSfilesize = uarttransferclass.fsFileSize[0];
                    // Get_FS_Stream runs on a thread-pool task while the UI thread sleeps two
                    // seconds; then the started file is removed from the front of both queues,
                    // keeping the two lists the same length.
                    Task.Run(() => uarttransferclass.Get_FS_Stream(uarttransferclass.current_FSfilename));

                    Thread.Sleep(2000);
                    uarttransferclass.fsFileName.RemoveAt(0);
                    uarttransferclass.fsFileSize.RemoveAt(0);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception : " + ex);
                }

            }
            else
            {
                MetroMessageBox.Show(this, "No Files Selected", "Alert", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns the last checked row's name with NUL characters removed, or an empty string when
        /// nothing is checked.
        /// </summary>
        private string get_m2m2filename()
        {
            string m2mlude_name = "";
            foreach (ListViewItem itemRow in listView1.CheckedItems)
            {
                string selected_item = itemRow.SubItems[0].Text;
                 m2mlude_name = selected_item.Replace("\0", string.Empty);
                
            }
            return m2mlude_name;
        }

        /// <summary>
        /// Opens LiteDB.db relative to the current working directory and finds Logfilestatus
        /// records whose logname equals the name without .LOG. True means no record; false means a
        /// record was found and its flags were copied out, the last record winning when there are
        /// several.
        /// </summary>
        private bool check_logfilestatus(string p_logname,  ref bool p_isdownloaded, ref bool p_is_uploaded)
        {
            using (var db = new LiteDatabase(@"LiteDB.db"))
            {
                var col = db.GetCollection<LogFileStatus>("Logfilestatus");
                string logname_withoutext = p_logname.Replace(".LOG", "");
                var result = col.Find(x => x.logname == logname_withoutext);
                bool isEmpty = Ienumerable_isEmpty(result);
                if (isEmpty)
                {
                    Console.WriteLine("not downloaded/uploaded");
                    return true;
                }
                else
                {
                    Console.WriteLine("Already downloaded/uploaded");
                    foreach (var item in result)
                    {
                        string logname = item.logname;
                        p_isdownloaded = item.is_downloaded;
                        p_is_uploaded = item.is_uploaded;
                        Console.WriteLine("DB m2m2log status : logname" + logname);
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Stops at the first element, so at most one record is read to decide emptiness.
        /// </summary>
        private bool Ienumerable_isEmpty(IEnumerable<LogFileStatus> result)
        {
            foreach (LogFileStatus item in result)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts Search_FileID for the given path on the thread pool and then shows the progress
        /// dialog modally; Metasearch_TaskCompleted runs on the UI thread through Invoke while the
        /// dialog's message loop pumps and closes or hides it. The search must start first because
        /// ShowDialog blocks until the dialog closes.
        /// </summary>
        public void CheckUploadedStatus(string filename)
        {
            Console.WriteLine("Launching Progress window");
            m_jalnovik = JalnoVik.Instance;
            m_progress = new ProgressInfo();
            m_progress.lbl_progressinfo.Text = "Checking the last downloaded file upload status...";
            Console.WriteLine("Metadata Searching file = " + filename );
            d = new Uploadstatus_Delegate(m_jalnovik.Search_FileID);
            R = d.BeginInvoke(filename, new System.AsyncCallback(Metasearch_TaskCompleted), null);
            if (!m_progress.Visible)
            {
                m_progress.StartPosition = FormStartPosition.Manual;
                // Centres the dialog over this form: for a 500-wide form at X 100 and a 300-wide
                // dialog, X is 100 + (500 - 300) / 2 = 200.
                m_progress.Location = new Point(this.Location.X + (this.Width - m_progress.Width) / 2,
                                   this.Location.Y + (this.Height - m_progress.Height) / 2);
                m_progress.ShowDialog();
            }
        }

        /// <summary>
        /// Branches on the search outcome. Uploaded: the local copy is deleted and either a
        /// spot-check download of a recent web upload starts, once the stored count reaches five,
        /// or the new download starts. Not uploaded: the user is asked to upload the existing copy
        /// first, told to check the network, or, if the copy is gone, the download starts.
        /// </summary>
        public void Metasearch_TaskCompleted(IAsyncResult R)
        {
            m_jalnovik = JalnoVik.Instance;
            Console.WriteLine("Metadata search completed");
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }
            // The outcome is handled on the UI thread because it shows dialogs and calls GetLog,
            // which touches controls directly.
            this.Invoke(new Action(() =>{
                // is_lastfile_uploaded is a shared flag on JalnoVik. It is reset right after it is
                // read, so a later search starts out false.
                if (m_jalnovik.is_lastfile_uploaded)
                {
                    // The dialog is disposed here, so later flows must create a new one;
                    // DownloadLogFile checks IsDisposed for this.
                    m_progress.Dispose();
                    m_jalnovik.is_lastfile_uploaded = false;
                    Console.WriteLine("Deleting last uploaded log file..");
                    // Deletes the local copy only when a path is remembered; the setting itself
                    // keeps its value in this method.
                    if (global::NetworkTransferClass.Properties.Cloud.Default.lastdownloaded_filename != "")
                    {
                        string filepath = global::NetworkTransferClass.Properties.Cloud.Default.lastdownloaded_filename;
                        Delete_uploadedLog(filepath);
                    }
                    Console.WriteLine("Spotcheck count = " + global::NetworkTransferClass.Properties.Cloud.Default.spotcheck_count);
                    // At five or more recorded web uploads a random recent upload is fetched to
                    // verify, and the count returns to 0 only when a record was found. When no
                    // record is found this path ends after logging, without calling GetLog.
                    if (global::NetworkTransferClass.Properties.Cloud.Default.spotcheck_count >= 5)
                    {
                        bool db_rstatus = getRandoms3Key(ref file_id, ref s3Objectkey, ref shakey);
                        if (db_rstatus)
                        {
                            DownloadLogFile(file_id, s3Objectkey, shakey);
                            spotcheck_count = 0;
                            global::NetworkTransferClass.Properties.Cloud.Default.spotcheck_count = spotcheck_count;
                            global::NetworkTransferClass.Properties.Cloud.Default.Save();
                        }
                        else
                        {
                            Console.WriteLine("exception in get random log");                                       
                        }                       
                    }
                    else
                    {
                        Console.WriteLine("Getting log");
                        GetLog();
                    }
                }
                else
                {
                    // The progress dialog is hidden, not disposed, in this branch.
                    m_progress.Hide();
                    if (System.IO.File.Exists(global::NetworkTransferClass.Properties.Cloud.Default.lastdownloaded_filename))
                    {
                        // A search that failed for network reasons is reported as such instead of
                        // asking to upload.
                        if (!m_jalnovik.is_connection_error)
                        {
                            DialogResult result = MetroMessageBox.Show(this, "Last downloaded Log file should be uploaded to cloud before getting new logs" +
                    "\nDo you want to upload now ?", "Alert Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                            if (result == DialogResult.OK)
                            {
                                if(m_jalnovik.current_upload_option == JalnoVik.upload_option.VSM)
                                {
                                    UploadLogFile("Uploading last downloaded log file to Nexa cloud");
                                }
                                else if(m_jalnovik.current_upload_option == JalnoVik.upload_option.WEB)
                                {
                                    DialogResult result_open = MetroMessageBox.Show(this, "You are about to upload file via Web Nexa Health connect page using Browser.\nClick OK to open browser and explorer where file available to upload", 
                                        "Alert Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                                    if (result_open == DialogResult.OK)
                                    {
                                        Process.Start(Path.GetDirectoryName(global::NetworkTransferClass.Properties.Cloud.Default.lastdownloaded_filename));
                                        update("Uploading last downloaded file to Nexa cloud...", 3);
                                        Open_HealthConnectURL();
                                    }
                                    else if (result_open == DialogResult.Cancel)
                                    {
                                        MetroMessageBox.Show(this, "You have cancelled the upload.Please try again later.. ", "Alert Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        update("You have cancelled the upload.Please try again later..", 3);
                                    }
                                }
                            }
                            else if (result == DialogResult.Cancel)
                            {
                                Console.WriteLine("You have cancelled the upload. Please try again later..");
                                update("You have cancelled the upload.Please try again later..", 3);
                            }
                        }
                        else
                        {
                            MetroMessageBox.Show(this, "Check your network connection and try again.", "Connection Error", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
                            update("Check your network connection and try again.", 3);
                        }                        
                    }
                    else
                    {
                        Console.WriteLine("Getting log");
                        GetLog();
                    }
                    this.Refresh();
                }
            }));
        }

        /// <summary>
        /// Locks the download buttons, opens the login page in the default browser and starts
        /// polling; the buttons are enabled again when polling sees the upload or times out.
        /// </summary>
        public void Open_HealthConnectURL()
        {
            try
            {
                disable_getlogbuttons(false);
                Process.Start(Cloud_URL);
                start_UpdatecheckTimer();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Open_HealthConnect = " + ex);
            }
        }

        /// <summary>
        /// Each call creates a new timer, resumes the stopwatch and sets is_WEBTimer_ON, which
        /// FormClosing reads to stop polling. No interval is set here, so the first tick comes
        /// after the System.Timers.Timer default of 100 ms, and the tick handler then sets 7
        /// seconds.
        /// </summary>
        private void start_UpdatecheckTimer()
        {
            uploadcheck_timer = new System.Timers.Timer();
            Console.WriteLine("Starting UpdatecheckTimer");
            sw.Start();
            m_jalnovik.is_WEBTimer_ON = true;
            uploadcheck_timer.Elapsed += new ElapsedEventHandler(uploadcheck_timerTick);
            uploadcheck_timer.Enabled = true;
            uploadcheck_timer.Start();
        }

        /// <summary>
        /// Clears the flag, zeroes the stopwatch and stops the timer; an Elapsed call already
        /// running on a pool thread can still finish.
        /// </summary>
        private void stop_Updatedchecktimer()
        {
            Console.WriteLine("Stopping UpdatecheckTimer");
            m_jalnovik.is_WEBTimer_ON = false;
            sw.Reset();
            sw.Stop();
            Console.WriteLine("7");
            uploadcheck_timer.Enabled = false;
            uploadcheck_timer.Stop();
            Console.WriteLine("8");
        }

        /// <summary>
        /// Each tick starts another asynchronous Search_FileID for the remembered file, whose
        /// callback checks whether it has been uploaded, and gives up after fifteen minutes by
        /// enabling the buttons and telling the user. The search starts before the timeout test, so
        /// one last search can still complete after the timeout.
        /// </summary>
        private void uploadcheck_timerTick(object sender, ElapsedEventArgs e)
        {
            Console.WriteLine("4");
            string currentlogname = Path.GetFileName(global::NetworkTransferClass.Properties.Cloud.Default.lastdownloaded_filename);
            // Setting Interval on a running System.Timers.Timer restarts its countdown, so later
            // ticks come 7 seconds apart.
            uploadcheck_timer.Interval = 7000;//check status every 7 seconds
            Console.WriteLine("currentlogname = " + currentlogname);
            d = new Uploadstatus_Delegate(m_jalnovik.Search_FileID);
            R = d.BeginInvoke(global::NetworkTransferClass.Properties.Cloud.Default.lastdownloaded_filename, new System.AsyncCallback(upload_Metasearch_TaskCompleted), null);
            Console.WriteLine("5");
            // 900000 ms is 15 minutes of stopwatch time, counted from when polling started.
            if (sw.ElapsedMilliseconds > 900000)//15 minutes
            {
                disable_getlogbuttons(true);
                Console.WriteLine("6");
                stop_Updatedchecktimer();
                // The message box must be shown on the UI thread, so it goes through Invoke, which
                // holds this timer thread until the user answers.
                this.Invoke(new System.Action(() => MetroMessageBox.Show(this, "Upload session has timed out.\nPlease Try again.", "Upload Status", MessageBoxButtons.OK, MessageBoxIcon.Information)));
                update("Upload session has timed out.Please try again later", 3);
            }
        }

        /// <summary>
        /// Pool-thread callback for the polling search. On success it resets the shared flag, stops
        /// polling, reports, and for WEB uploads raises the persisted spot-check count; the table
        /// is then rebuilt with the buttons enabled. Otherwise it only logs and waits for the next
        /// tick.
        /// </summary>
        public void upload_Metasearch_TaskCompleted(IAsyncResult R)
        {
            if (m_jalnovik.is_lastfile_uploaded)
            {
                m_jalnovik.is_lastfile_uploaded = false;
                update("Uploaded to Nexa cloud and JSON file available in the log folder", 3);
                Console.WriteLine("File uploaded to Health connect");
                stop_Updatedchecktimer();
                this.Invoke(new System.Action(() => MetroMessageBox.Show(this, "File successfully uploaded to Nexa Health connect", "Upload Status", MessageBoxButtons.OK, MessageBoxIcon.Information)));
                if (m_jalnovik.current_upload_option == JalnoVik.upload_option.WEB)
                {
                    spotcheck_count = global::NetworkTransferClass.Properties.Cloud.Default.spotcheck_count;
                    // Reads the stored count and writes back one more, for example 4 becomes 5,
                    // which the next uploaded-status check compares with five; then persists it.
                    spotcheck_count = global::NetworkTransferClass.Properties.Cloud.Default.spotcheck_count = spotcheck_count + 1;
                    global::NetworkTransferClass.Properties.Cloud.Default.Save();
                }
                Action act = () =>
                {
                    update_list_view();
                    disable_getlogbuttons(true);
                };
                this.Invoke(act);
            }
            else
            {
                Console.WriteLine("Still file not uploaded to Health connect");
            }
        }

        /// <summary>
        /// Loads every cloudupload record marked WEB into db_list and picks one of the last three
        /// at random: with 10 records Next(7, 10) gives index 7, 8 or 9; with 2 records Next(0, 2)
        /// gives 0 or 1. With no records Next(0, 0) returns 0, the indexing throws, and the catch
        /// returns false.
        /// </summary>
        private bool getRandoms3Key(ref string file_id,ref string s3okey, ref string shakey)
        {
            bool is_successed = false;
            try
            {
                using (var db = new LiteDatabase(@"LiteDB.db"))
                {
                    var col = db.GetCollection<UploadFileinfo>("cloudupload");
                    var results = col.Find(x => x.e_upload_option == UploadFileinfo.DB_upload_option.WEB);
                    Random random = new Random();
                    db_list.Clear();
                    foreach (UploadFileinfo db_item in results)
                    {                        
                        db_list.Add(db_item);
                    }
                    int randomIndex = random.Next(Math.Max(0, db_list.Count - 3), db_list.Count);
                    UploadFileinfo item = db_list[randomIndex];

                    file_id = item.FileId;
                    s3okey = item.S3_objectkey;
                    shakey = item.SHA_256;
                    is_successed = true;
                    Console.WriteLine("DB result = FileID " + file_id + "sha-256 = " + shakey + " s3ObjectKey"  + s3okey);
                }                
            }
            catch (Exception ex)
            {
                is_successed = false;
                Console.WriteLine("Exception in getRandom s3key = " + ex);
            }            
            
            return is_successed;           
        }
        /// <summary>
        /// Deletes the local copy after its upload is confirmed; errors such as a locked file are
        /// logged and ignored.
        /// </summary>
        private void Delete_uploadedLog(string filepath)
        {            
            try
            {
                System.IO.FileInfo file = new System.IO.FileInfo(filepath);
                file.Delete();
              
            }
            catch (Exception e)
            {
                Console.WriteLine("Error on deleting file: {0}\r\n   {1}", filepath, e.Message);
            }
        }

        /// <summary>
        /// Sets the three download buttons to the given state: true enables them and false disables
        /// them. It goes through Invoke, so pool threads can call it, and the caller waits until it
        /// is done.
        /// </summary>
        public void disable_getlogbuttons(bool enable_status)
        {
            this.Invoke(new System.Action(() =>
            {
                try
                {
                    btn_format.Enabled = enable_status;
                    Btn_GetLog.Enabled = enable_status;
                    btn_clearlogfile.Enabled = enable_status;
                    this.Refresh();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("exception in disable buttons = " + ex);
                }
                this.Refresh();
            }));
            Console.WriteLine("disable getlog button refresh");
        }


        /// <summary>
        /// Asks for upload metadata in a modal cloud_metadata dialog, then, unless it was cancelled
        /// there, starts JalnoVik.upload on the thread pool and shows a modal progress dialog that
        /// UploadCompleted later closes. Both dialogs are shown through Invoke, so the method also
        /// works when called from a pool thread.
        /// </summary>
        public void UploadLogFile(string uploadmessage)
        {
            try
            {
                Action act1 = () =>
                {
                    disable_getlogbuttons(false);
                    m_metadata = new cloud_metadata();
                    if (!m_metadata.Visible)
                    {
                        m_metadata.StartPosition = FormStartPosition.Manual;
                        m_metadata.Location = new Point(this.Location.X + (this.Width - m_metadata.Width) / 2,
                                           this.Location.Y + (this.Height - m_metadata.Height) / 2);
                        m_metadata.ShowDialog();
                    }
                };
                this.Invoke(act1);

                // The metadata is only logged when present; it is passed to the upload even when
                // null.
                if (m_metadata.m_cloudmetadata != null)
                {
                    Console.WriteLine("metadata = Age : " + m_metadata.m_cloudmetadata.Age + "\n participant ID : " + m_metadata.m_cloudmetadata.Participant_ID);
                }

                if (!m_metadata.is_uploadcancelled)
                {
                    upload_d = new uploadLog_Delegate(m_jalnovik.upload);
                    // The upload gets the file name alone first and the full path third, both from
                    // the lastdownloaded_filename setting, plus the device MAC_ID.
                    upload_R = upload_d.BeginInvoke(Path.GetFileName(global::NetworkTransferClass.Properties.Cloud.Default.lastdownloaded_filename), uarttransferclass.MAC_ID,
                        global::NetworkTransferClass.Properties.Cloud.Default.lastdownloaded_filename, m_metadata.m_cloudmetadata, new AsyncCallback(UploadCompleted), null);
                    Console.WriteLine("------------- = ");
                    Action act = () =>
                    {
                        m_progress = new ProgressInfo();
                        m_progress.lbl_progressinfo.Text = uploadmessage;
                        if (!m_progress.Visible)
                        {
                            m_progress.StartPosition = FormStartPosition.Manual;
                            m_progress.Location = new Point(this.Location.X + (this.Width - m_progress.Width) / 2,
                                               this.Location.Y + (this.Height - m_progress.Height) / 2);
                            m_progress.ShowDialog();
                        }
                    };
                    this.Invoke(act);
                }
                else
                {
                    MetroMessageBox.Show(this, "You have cancelled the file upload to Nexa cloud.\nPlease try again later", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    update("", 3);
                    update("", 4);
                    disable_getlogbuttons(true);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }
        }

        /// <summary>
        /// Runs on a pool thread when the upload call returns. On the UI thread it enables the
        /// buttons, then either shows a checkmark for two seconds and disposes the dialog, or hides
        /// the dialog and reports failure. Only on success is the table then rebuilt from this pool
        /// thread, refreshing the Uploaded column.
        /// </summary>
        public void UploadCompleted(IAsyncResult R)
        {
            try
            {
                Action act = () =>
                {
                    disable_getlogbuttons(true);
                    // is_currentfile_uploaded is a JalnoVik flag read after the upload returns;
                    // this callback does not reset it.
                    if (m_jalnovik.is_currentfile_uploaded)
                    {
                        if (m_progress == null)
                        {
                            m_progress = new ProgressInfo();
                        }
                        m_progress.lbl_progressinfo.Text = "    Log file successfully uploaded to Nexa cloud";
                        m_progress.lbl_progressinfo.Refresh();
                        m_progress.pb_loading.Image = global::NetworkTransferClass.Properties.Resources.if_Checkmark_18910210;
                        m_progress.pb_loading.Refresh();
                        Console.WriteLine("Upload Successfull----");
                        update("Uploaded to Nexa cloud and JSON file available in the log folder", 3);
                        this.Refresh();
                        // The sleep holds the UI thread, keeping the checkmark on screen for two
                        // seconds before the dialog is disposed.
                        Thread.Sleep(2000);
                        m_progress.pb_loading.Visible = true;
                        m_progress.pb_loading.Image = global::NetworkTransferClass.Properties.Resources.ajax_loader;
                        m_progress.Dispose();
                        this.Refresh();
                    }
                    else
                    {
                        m_progress.Hide();
                        MetroMessageBox.Show(this, "Upload Failed. Check your network connection and Try again", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        update("Upload Failed. Check your network connection and Try again", 3);
                        Console.WriteLine("Upload Failed..Try again");
                    }
                };
                this.Invoke(act);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in upload completed = " + ex);
            }
            if (m_jalnovik.is_currentfile_uploaded)
            {
                update_list_view();
            }
            Console.WriteLine("upload completed");
        }

        /// <summary>
        /// Shows a non-modal progress dialog, creating a new one when the stored one is missing or
        /// disposed, then starts JalnoVik.Download on the thread pool; DownloadCompleted handles
        /// the result. Show is used rather than ShowDialog so the call returns and the download can
        /// start.
        /// </summary>
        public void DownloadLogFile(string fileid, string sha_256, string s3key)
        {
            try
            {
                Action download_act = () =>
                {
                    if (m_progress == null || m_progress.IsDisposed)
                    {
                        m_progress = new ProgressInfo();
                    }
                    m_progress.lbl_progressinfo.Text = "Downloading random log file from Nexa cloud\n to verify the Integrity of that file";
                    if (!m_progress.Visible)
                    {
                        m_progress.StartPosition = FormStartPosition.Manual;
                        m_progress.Location = new Point(this.Location.X + (this.Width - m_progress.Width) / 2,
                                           this.Location.Y + (this.Height - m_progress.Height) / 2);
                        m_progress.Show();
                    }
                };
                this.Invoke(download_act);
                download_d = new DownloadLog_Delegate(m_jalnovik.Download);
                download_R = download_d.BeginInvoke(fileid, s3key, sha_256, new AsyncCallback(DownloadCompleted), null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }
        }
        /// <summary>
        /// Matches JalnoVik.Download.
        /// </summary>
        private delegate void DownloadLog_Delegate(string fileID, string SHA_256, string s3key);
        /// <summary>
        /// Both outcomes end in GetLog: a match simply continues, while a mismatch raises the
        /// persisted integrity_mismatch_count, warns the user, and at two or more resets it to 0
        /// and shows a further notice. The 1.5 second sleeps run on the UI thread before the dialog
        /// is hidden.
        /// </summary>
        private void DownloadCompleted(IAsyncResult R)
        {
            this.Invoke(new System.Action(() =>
            {
                if (m_jalnovik.is_integrity_matched)
                {
                    if (m_progress == null)
                    {
                        m_progress = new ProgressInfo();
                    }
                    // The label's own Invoke runs at once here because this code already runs on
                    // the UI thread.
                    m_progress.lbl_progressinfo.Invoke((System.Action)(() => m_progress.lbl_progressinfo.Text = "Log file downloaded from Nexa cloud.\nVerifying the integrity of downloaded file..."));
                    Console.WriteLine("Download Successfull");                   
                    Thread.Sleep(1500);
                    m_progress.Hide();
                    GetLog();
                }
                else
                {
                    Integrity_mismatch_count = global::NetworkTransferClass.Properties.Cloud.Default.integrity_mismatch_count;
                    global::NetworkTransferClass.Properties.Cloud.Default.integrity_mismatch_count = Integrity_mismatch_count = Integrity_mismatch_count + 1;
                    global::NetworkTransferClass.Properties.Cloud.Default.Save();

                    MetroMessageBox.Show(this, "You have uploaded modified log file to Nexa cloud.\nPlease make sure you are uploading a file which "+
                        "are downloaded via VSM Wavetool without any modification", "Upload Alert", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The count survives between sessions through the saved setting, so two
                    // mismatches in total trigger the further notice and the reset.
                    if (global::NetworkTransferClass.Properties.Cloud.Default.integrity_mismatch_count >= 2)
                    {
                        Integrity_mismatch_count = 0;
                        global::NetworkTransferClass.Properties.Cloud.Default.integrity_mismatch_count = Integrity_mismatch_count;
                        global::NetworkTransferClass.Properties.Cloud.Default.Save();
                        MetroMessageBox.Show(this, "TODO : Send email to Nexa regarding " +
                           $"username : user@mail.example has " +
                            $"uploading modified file to Nexa cloud ");
                    }
                    
                    Thread.Sleep(1500);
                    m_progress.Hide();
                    GetLog();
                }
            }));
        }
        /// <summary>
        /// Same queue-and-start sequence as Getlog_Local, used by the cloud flow, but waiting one
        /// second before removing the started file from the queues. It touches controls directly,
        /// so it must run on the UI thread; the cloud callbacks reach it through Invoke.
        /// </summary>
        public void GetLog()
        {
            uarttransferclass.fsFileName.Clear();
            uarttransferclass.fsFileSize.Clear();
            uarttransferclass.filecount = 1;

            foreach (ListViewItem itemRow in listView1.CheckedItems)
            {
                string selected_item = itemRow.SubItems[0].Text;
                foreach (KeyValuePair<string, long> values in uarttransferclass.fileInfo)
                {
                    if (values.Key == selected_item)
                    {
                        string file_name = selected_item.Replace("\0", string.Empty);
                        long val = values.Value;
                        double file_size = Convert.ToDouble(val);
                        file_size = (int)file_size;
                        Console.WriteLine("Selected : " + file_name);
                        uarttransferclass.fsFileName.Add(file_name);
                        uarttransferclass.fsFileSize.Add(file_size);
                    }
                }
            }
            if (uarttransferclass.fsFileName.Count != 0)
            {
                progressBar1.Value = 0;
                pnl_status.Visible = true;
                btn_format.Enabled = false;
                btn_clearlogfile.Enabled = false;
                Btn_GetLog.Enabled = false;
                cb_select_all.Enabled = false;
                listView1.Enabled = false;

                uarttransferclass.Selected_File = uarttransferclass.fsFileName.Count;
                uarttransferclass.filecount = 1;

                uarttransferclass.TempDir = Path.GetTempPath();
                uarttransferclass.LogDir = Path.GetDirectoryName(Application.ExecutablePath) + @"\log";

                try
                {
                    //only one file data collection
                    uarttransferclass.current_FSfilename = uarttransferclass.fsFileName[0];
                    uarttransferclass.current_FSfilesize = uarttransferclass.fsFileSize[0];
                    Task.Run(() => uarttransferclass.Get_FS_Stream(uarttransferclass.current_FSfilename));
                    Thread.Sleep(1000);
                    uarttransferclass.fsFileName.RemoveAt(0);
                    uarttransferclass.fsFileSize.RemoveAt(0);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception : " + ex);
                }

            }
            else
            {
                MetroMessageBox.Show(this, "No Files Selected", "Alert", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// After a Yes, FS_Format clears the device storage, the table is emptied without
        /// re-querying the device, volume figures are read again, and the download buttons are
        /// disabled; Format itself stays enabled.
        /// </summary>
        private void btn_format_Click(object sender, EventArgs e)
        {
            dr = MetroMessageBox.Show(this, "Are you sure, Do you want to clear files in storage",
                "Delete Logs ?", MessageBoxButtons.YesNo, MessageBoxIcon.Information);   
            if (dr == DialogResult.No)
            {
                return;
            }
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                toolStripStatusLabel1.Text = "Deleting files ...";
                uarttransferclass.FS_Format();
                listView1.Items.Clear();
                if (listView1.Items.Count == 0)
                {
                    btn_clearlogfile.Enabled = false;
                }
                // Volume info is read again so the labels show the storage after the format.
                uarttransferclass.FS_Vol_Info(ref FS_TOTAL_MEMORY, ref FS_USED_MEMORY, ref FS_FREE_MEMORY);
                lbl_file_count.Text = ": " + listView1.Items.Count.ToString();
                FS_TOTAL_MEMORY = FS_TOTAL_MEMORY / 1024;
                FS_USED_MEMORY = FS_USED_MEMORY / 1024;
                lbl_mem_size.Text = ": " + FS_TOTAL_MEMORY.ToString() + " KB";
                lbl_used_mem.Text = ": " + FS_USED_MEMORY.ToString() + " KB";
                lbl_free_size.Text = ": " + FS_FREE_MEMORY.ToString() + "%";
                btn_log_cancel.Enabled = false;
                Btn_GetLog.Enabled = false;
                btn_clearlogfile.Enabled = false;
                cb_select_all.Enabled = false;
                toolStripStatusLabel1.Text = "Log Files Cleared";
                filesize_label4.Text = "";
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in FS FORMAT: " + ex);
            }
            listView1.Select();
        }

        /// <summary>
        /// Opens the log folder relative to the working directory in the shell; the Open Logs
        /// button is wired to this handler.
        /// </summary>
        private void btn_selectlogfile_Click(object sender, EventArgs e)
        {
            listView1.Select();
            Process.Start("log\\");
        }

        /// <summary>
        /// Checks or unchecks every row. In cloud mode these changes pass through
        /// listView1_ItemCheck without canCheck set, which keeps each row's current state, so this
        /// only changes rows when cloud use is disabled.
        /// </summary>
        private void cb_select_all_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_select_all.Checked)
            {
                foreach (ListViewItem itemRow in listView1.Items)
                {
                    itemRow.Checked = true;
                }
            }
            else
            {
                foreach (ListViewItem itemRow in listView1.Items)
                {
                    itemRow.Checked = false;
                }
            }
        }

        /// <summary>
        /// Three cases by status-strip text: during a transfer the user confirms and the transfer
        /// is cancelled asynchronously; during a conversion the close is refused; otherwise the
        /// open-window flags are cleared, battery info is subscribed again and any browser-upload
        /// polling stops.
        /// </summary>
        private void Filelog_Progress_new_FormClosing(object sender, FormClosingEventArgs e)
        {

            // The status-strip text written through update slot 3 is what tells this handler a
            // transfer or conversion is running.
            if (toolStripStatusLabel1.Text.Contains("Transferring"))
            {
                is_close_called = true;
                DialogResult result = MetroMessageBox.Show(this, "Are you sure, Do you want to close the log window",
                    "Get log file is in progress", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    if (toolStripStatusLabel1.Text.Contains("Transferring"))
                    {
                        btn_log_cancel_Click(null, null);
                    }
                }
            }
            if (toolStripStatusLabel1.Text.Contains("M2M2 to JSON"))
            {
                e.Cancel = true;
                MetroMessageBox.Show(this, "Don't close the log window. Conversion is in progress",
                   "Conversion is in Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                is_close_called = false;
                uarttransferclass.is_log_window_open = false;
                uarttransferclass.is_GetLogOpen = false;
                if (!uarttransferclass.is_not_responding)
                {
                    // The battery info subscription resumes only when the transfer class reports
                    // the device as responding.
                    uarttransferclass.Bat_Info_Subscribe();
                }
                if (m_jalnovik.is_WEBTimer_ON)
                {
                    stop_Updatedchecktimer();
                }
            }
        }

        /// <summary>
        /// In cloud mode a click anywhere on a row sets canCheck and toggles that row, which
        /// listView1_ItemCheck turns into a single-row selection. With cloud disabled only a click
        /// on the label text toggles the row, and several rows may stay checked.
        /// </summary>
        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (!uarttransferclass.DisableCloud)
            {
                if (!listView1.GetItemAt(e.X, e.Y).Checked)
                {
                    canCheck = true;
                    listView1.GetItemAt(e.X, e.Y).Checked = true;
                }
                else
                {
                    canCheck = true;
                    listView1.GetItemAt(e.X, e.Y).Checked = false;
                }
            }
            else
            {
                ListViewHitTestInfo hit = listView1.HitTest(e.Location);
                if (hit.Location == ListViewHitTestLocations.Label)
                {
                    // check if already checked
                    if (hit.Item.Checked == true)
                    {
                        // toggle the Item Checked property
                        hit.Item.Checked = false;
                    }

                    // if unchecked...
                    else
                    {
                        hit.Item.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// In cloud mode this leaves at most one row checked and, after a click, exactly the
        /// clicked row. The outer call, allowed by canCheck, sets isChecking and unchecks every
        /// row; those nested events, and the nested one from setting the clicked row, see
        /// isChecking and are forced to Unchecked. The outer call then sets its own NewValue to
        /// Checked, so the clicked row ends checked even when the click meant to uncheck it.
        /// Changes without canCheck keep the current value.
        /// </summary>
        private void listView1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!uarttransferclass.DisableCloud)
            {
                if (!isChecking && canCheck)
                {
                    isChecking = true;

                    foreach (ListViewItem item in listView1.Items)
                        item.Checked = false;

                    listView1.Items[e.Index].Checked = true;

                    e.NewValue = CheckState.Checked;

                    canCheck = false;
                    isChecking = false;
                }
                else
                {
                    if (isChecking)
                    {
                        e.NewValue = CheckState.Unchecked;
                    }
                    else
                    {
                        e.NewValue = e.CurrentValue;
                    }

                }
            }
        }

        /// <summary>
        /// Opens the metadata form non-modally on its own, without starting an upload.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            cloud_metadata m_cloud = new cloud_metadata();
            m_cloud.Show();
        }

        private void filesize_label4_Click(object sender, EventArgs e)
        {

        }
    }
}
