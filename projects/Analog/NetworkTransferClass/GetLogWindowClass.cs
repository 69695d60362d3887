/*
 * Shows the log files held on the file system reached through the shared M2M2UARTTransferClass
 * singleton, downloads the checked files into a "log" folder beside the application, and can wipe
 * that storage. The list is built in two passes: update_list_view turns the singleton's fileInfo
 * into rows of name, size and date, and update_uploadstatus adds them to the grid on the UI
 * thread. A download queues the checked names in the singleton's fsFileName/fsFileSize lists and
 * starts Get_FS_Stream on a task. Worker threads then report back through update and
 * updateprogress, which marshal onto the UI thread. Cancel runs FS_STREAM_CANCEL asynchronously
 * and resets the form in CancelCompleted, while FormClosing refuses to close during a transfer or
 * conversion.
 */
using MetroFramework;
using MetroFramework.Controls;
using M2M2toJSON;
using LogHandlerSpO2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Analog.DataClass;
using Analog.Register;
using MetroFramework.Forms;

namespace Analog.NetworkTransferClass
{
    public class GetLogWindowClass : MetroForm
    {
        /// <summary>
        /// The "log" download folder is built by plain concatenation onto this base path, so it
        /// depends on the path ending with a separator.
        /// </summary>
        public static string ApplicationDirectory = AppContext.BaseDirectory; //Path where application is running.
        /// <summary>
        /// Singleton shared with the rest of the program; its flags, counters and file queues are
        /// read and reset here, so this form and the transfer code see the same state.
        /// </summary>
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// The three volume fields are filled raw by FS_Vol_Info and then overwritten with KB
        /// values; every refresh re-queries first, so the division by 1024 is never applied twice.
        /// </summary>
        private long FS_TOTAL_MEMORY;
        private long FS_USED_MEMORY;
        private long FS_FREE_MEMORY;
        /// <summary>
        /// Scratch values used while parsing a file name in update_list_view; they only hold the
        /// last entry processed.
        /// </summary>
        private string current_FSfilename = null;
        private string date = null;
        private string time = null;        
        /// <summary>
        /// isChecking and canCheck together make the list single-choice when cloud is enabled:
        /// canCheck is raised only by a mouse click, and isChecking marks the re-entrant ItemCheck
        /// events fired while the other rows are being cleared.
        /// </summary>
        private bool isChecking;
        private bool canCheck;
        private int spotcheck_count { get; set; }
        /// <summary>
        /// Reused for each row in update_uploadstatus as the file name with the ".LOG\0" suffix
        /// removed, the form compared against the uploaded list.
        /// </summary>
        private string m2m2_name {get;set;}
        private int Integrity_mismatch_count { get; set; }
        private string Cloud_URL { get; set; }
        /// <summary>
        /// Names in this list show as "Uploaded" in the Status column; a name must match exactly
        /// after the suffix is stripped.
        /// </summary>
        List<string> uploadedFile_List = new List<string>();
        IAsyncResult Cancel_r = null;
        /// <summary>
        /// The constructor reads volume info and fills the list only when the transfer class
        /// reports it is responding. Whatever fails inside is logged, and the buttons are still set
        /// from the row count, so an empty or failed read leaves Get Log and Open Logs disabled.
        /// </summary>
        public GetLogWindowClass()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                InitializeComponent();
                // The progress panel stays hidden until a download starts in Getlog_Local or
                // GetLog.
                pnl_status.Visible = false;

                try
                {
                    uarttransferclass.FS_Vol_Info(ref FS_TOTAL_MEMORY, ref FS_USED_MEMORY, ref FS_FREE_MEMORY);
                    if (!uarttransferclass.is_not_responding)
                    {
                        update_list_view();
                    }
                    lbl_file_count.Text = ": " + listView1.Items.Count.ToString();
                    // Integer division truncates: 1,048,575 bytes shows as 1023 KB. Free memory is
                    // shown unchanged as a percentage.
                    FS_TOTAL_MEMORY = FS_TOTAL_MEMORY / 1024;
                    FS_USED_MEMORY = FS_USED_MEMORY / 1024;
                    lbl_mem_size.Text = ": " + FS_TOTAL_MEMORY.ToString() + " KB"; //Update Total Memory in KB
                    lbl_used_mem.Text = ": " + FS_USED_MEMORY.ToString() + " KB"; //Update Used memory in KB
                    lbl_free_size.Text = ": " + FS_FREE_MEMORY.ToString() + "%"; //Update FReeMemory in %

                    // Any setting other than exactly "NON-PROD", including a missing key that
                    // returns null, selects the production login address.
                    Cloud_URL = System.Configuration.ConfigurationManager.AppSettings["CLOUD_ENVIRONMENT"];
                    if (Cloud_URL == "NON-PROD")
                    {
                        Cloud_URL = "https://health.connect-dev.example/login";
                    }
                    else
                    {
                        Cloud_URL = "https://health.connect.example/login";
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception in Log Window Opening: " + ex);
                }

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
                
                this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle; 
                pnl_status.Select();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the grid. The cancel button decides where the data comes from: when it is
        /// enabled, as during a cancel, the button is switched off and the cached fileInfo is
        /// reused; otherwise Get_FS_Files re-reads the list from the transfer class first.
        /// </summary>
        public void update_list_view()
        {
            try
            {
                
                Cursor.Current = Cursors.WaitCursor;

                // Invoke needs a window handle, and this method runs from the constructor before
                // the form is shown, so the handle is forced into existence here.
                if (!this.IsHandleCreated)
                    CreateHandle();

                this.Invoke(new Action(() =>
                {
                    listView1.Items.Clear();
                }));

                int index = 0;
                // Fixed table of at most 1000 rows with columns name, KB and date. Entries past
                // that throw inside the per-entry try below and are logged and skipped.
                string[,] net = new string[1000, 3];
                double filesize = 0;

                if (btn_log_cancel.Enabled)
                {
                    btn_log_cancel.Enabled = false;
                }
                else
                {
                    bool is_success = uarttransferclass.Get_FS_Files();
                }
                
                filesize = 0;
               
                foreach (KeyValuePair<string, long> Pair in uarttransferclass.fileInfo)
                {
                    try
                    {
                        current_FSfilename = Pair.Key;

                        // USER_CONFIG entries get no row in the table.
                        if (!current_FSfilename.Contains("USER_CONFIG"))
                        {
                            filesize = Pair.Value;
                            // Sizes are shown in KB with a floor of 1, so a 300-byte file shows as
                            // 1. A 3000-byte file is 2.93 KB and "F0" prints it as 3.
                            filesize = filesize / 1024;
                            if (filesize < 1)
                                filesize = 1;

                            // Characters 4 to 7 are read as hex and printed in decimal, padded to
                            // five digits, of which only the first four are shown as HH:MM. For
                            // example "0D2F" is 3375, which becomes "03375" and then "03:37".
                            time = current_FSfilename.Substring(4, 4);
                            Console.WriteLine("time: " + time);

                            int timehex = Convert.ToInt32(time, 16);
                            time = timehex.ToString().PadLeft(5, '0');

                            time = time.Substring(0, 2) + ":" + time.Substring(2, 2);
                            // Characters 0 to 3 are split into two pairs and swapped, so "0312"
                            // becomes "12/03". A name shorter than 8 characters throws, and that
                            // entry is skipped.
                            date = current_FSfilename.Substring(0, 4);
                            date = date.Substring(2, 2) + "/" + date.Substring(0, 2);

                            net[index, 0] = current_FSfilename;
                            net[index, 1] = filesize.ToString("F0");
                            net[index, 2] = date + " " + time;

                            index++;

                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Ex: " + ex);
                    }

                } //End of foreach loop

                //Invoke Update Upload status 
                this.Invoke(new Action(() =>
                {
                    // Adding the rows runs on the UI thread because this method can be reached
                    // from pool-thread callbacks such as CancelCompleted.
                    update_uploadstatus(net, uploadedFile_List);
                }));

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in update_list_view ****" + ex.Message);
            }
        }

        /// <summary>
        /// Exact, case-sensitive membership test. Any exception, such as a null list, is logged and
        /// reported as not found.
        /// </summary>
        private static bool check_uploadlist(string m2m2_name, List<string> uploaded_list)
        {
            bool found = false;
            try
            {
                if (uploaded_list.Contains(m2m2_name))
                {
                    found = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return found;

        }

        /// <summary>
        /// Adds one grid row per fileInfo entry, reading the net table in the same order by
        /// position, and adds a fourth Status cell of "Uploaded" or "--".
        /// </summary>
        void update_uploadstatus(string[,] net, List<string> uploadedList)
        {
            int index = 0;
            try
            {
                foreach (KeyValuePair<string, long> Pair in uarttransferclass.fileInfo)
                {
                    m2m2_name = net[index, 0];
                    m2m2_name = m2m2_name.Replace(".LOG\0", "");

                    listView1.Items.Add(net[index, 0]);
                    listView1.Items[listView1.Items.Count - 1].SubItems.Add(net[index, 1]);
                    listView1.Items[listView1.Items.Count - 1].SubItems.Add(net[index, 2]);

                    //update status
                    bool is_Found = check_uploadlist(m2m2_name, uploadedList);
                    if (is_Found)
                    {
                        listView1.Items[listView1.Items.Count - 1].SubItems.Add("Uploaded");
                    }
                    else
                    {
                        listView1.Items[listView1.Items.Count - 1].SubItems.Add("--");
                    }
                    index++;
                }//end of foreach
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in update_uploadstatus = " + ex);
            }

        }

        #region delegates
        /// <summary>
        /// CancelLog_Delegate wraps FS_STREAM_CANCEL so that BeginInvoke can run it on a pool
        /// thread, with CancelCompleted as the callback.
        /// </summary>
        private delegate bool CancelLog_Delegate();
        public delegate bool Uploadstatus_Delegate(string fileId);
        #endregion

        #region Async Call Back Methods
        IAsyncResult R = null;
        Uploadstatus_Delegate d = null;

        #endregion

        bool is_downloded = false;
        bool is_uploaded = false;
        /// <summary>
        /// Read by update and EnableControl: when set, finishing or stopping a transfer sends two
        /// Escape keystrokes to the focused window. FormClosing clears it.
        /// </summary>
        public bool is_close_called = false;
        string s3Objectkey = "";
        string shakey = "";
        string file_id = "";

        #region delegates        
        CancelLog_Delegate cancel_d = null;
        #endregion

        private delegate void updatecallback(string data, int lblnumber);
        private delegate void updateprogressbar(int progressvalue);
        private delegate void formclose();
        /// <summary>
        /// Result of the FS Clear confirmation box.
        /// </summary>
        DialogResult dr = DialogResult.None;

        /// <summary>
        /// Thread-safe display update. A call from another thread re-enters itself through Invoke,
        /// and lblnumber picks the target: 1 and 2 are labels, 3 is the status strip (null becomes
        /// empty), 4 is transfer text with completion handling, 5 is plain transfer text, and 6
        /// ends a transfer without a text check. Any other number is ignored.
        /// </summary>
        public void update(string data, int lblnumber)
        {
            try
            {
                if (this.InvokeRequired)
                {

                    updatecallback ucb = new updatecallback(update);
                    this.Invoke(ucb, new object[] { data, lblnumber }); //Thr update method will run in threads which is created.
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
                            // While a cancel is pending, the incoming text is replaced by a
                            // cancelling notice and the status strip is cleared.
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

                            // Only the exact text "Transfer completed" unlocks the form. Any other
                            // message under case 4 leaves the controls locked.
                            if (data == "Transfer completed")
                            {
                                DateTime endTime = DateTime.Now;
                                uarttransferclass.is_GetLogOpen = false;
                                pnl_status.Visible = false;
                                btn_log_cancel.Enabled = false;
                                btn_format.Enabled = true;
                                btn_clearlogfile.Enabled = true;
                                Btn_GetLog.Enabled = true;
                                cb_select_all.Enabled = true;
                                listView1.Enabled = true;

                                if(is_close_called == true)
                                {                                    
                                    SendKeys.Send("{ESC}");
                                    SendKeys.Send("{ESC}");
                                }
                               
                            }
                            break;
                        case 5:
                            filesize_label4.Text = data;
                            break;

                        // Ends a transfer unconditionally, with the same resets as "Transfer
                        // completed" but with the transfer text blanked.
                        case 6:
                            filesize_label4.Text = "";
                            uarttransferclass.is_GetLogOpen = false;
                            pnl_status.Visible = false;
                            btn_log_cancel.Enabled = false;
                            btn_format.Enabled = true;
                            btn_clearlogfile.Enabled = true;
                            Btn_GetLog.Enabled = true;
                            cb_select_all.Enabled = true;
                            listView1.Enabled = true;

                            if (is_close_called == true)
                            {
                                SendKeys.Send("{ESC}");
                                SendKeys.Send("{ESC}");
                            }

                            break;

                        default:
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
        /// Performs the same unlock as update cases 4 and 6, but without marshalling, so callers
        /// must already be on the UI thread.
        /// </summary>
        public void EnableControl()
        {
            uarttransferclass.is_GetLogOpen = false;
            pnl_status.Visible = false;
            btn_log_cancel.Enabled = false;
            btn_format.Enabled = true;
            btn_clearlogfile.Enabled = true;
            Btn_GetLog.Enabled = true;
            cb_select_all.Enabled = true;
            listView1.Enabled = true;

            if (is_close_called == true)
            {
                SendKeys.Send("{ESC}");
                SendKeys.Send("{ESC}");
            }
        }

        /// <summary>
        /// Marshals onto the UI thread when needed, sets the bar and the percentage text, and
        /// enables Cancel once a value of 1 or less arrives, which is at the start of a transfer. A
        /// value outside the bar's range throws and is only logged.
        /// </summary>
        public void updateprogress(int progressvalue)
        {
            try
            {
                if (this.progressBar1.InvokeRequired)
                {

                    updateprogressbar ucb = new updateprogressbar(updateprogress);
                    this.Invoke(ucb, new object[] { progressvalue }); //Thr update method will run in threads which is created.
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
        /// Hides the form rather than closing it, so the instance and its state survive and
        /// FormClosing does not run.
        /// </summary>
        public void close()
        {
            try
            {
                if (this.InvokeRequired)
                {

                    formclose ucb = new formclose(close);
                    this.Invoke(ucb); //Thr update method will run in threads which is created.
                }
                else
                {
                    this.Hide();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in trackwindow = " + ex);
            }
        }

        private void btn_log_cancel_Click(object sender, EventArgs e)
        {

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // This local shadows the field but refers to the same singleton instance.
                M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
                // Raw-data collection is turned off before the cancel runs on the pool thread, so
                // the UI thread is not blocked.
                uarttransferclass.collectRawData = false;
                cancel_d = new CancelLog_Delegate(uarttransferclass.FS_STREAM_CANCEL);
                Cancel_r = cancel_d.BeginInvoke(CancelCompleted, null);

                Cursor.Current = Cursors.Default;
                listView1.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Runs on the pool thread when FS_STREAM_CANCEL finishes, so all work is moved onto the UI
        /// thread. The counters and both file queues are reset first so that a later Get Log starts
        /// clean.
        /// </summary>
        private void CancelCompleted(IAsyncResult R)
        {
            try
            {
                
                this.Invoke(new Action(() =>
                {
                    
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
                    // The cancel button is still enabled at this point, so update_list_view takes
                    // its branch that reuses the cached fileInfo and switches the button off,
                    // instead of querying the file list again.
                    update_list_view();
                    btn_log_cancel.Enabled = false;
                    // Set after the refresh so this message is what remains on the status strip.
                    toolStripStatusLabel1.Text = "Log file download cancelled";
                    filesize_label4.Text = "";
                    listView1.Select();

                }));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void Btn_GetLog_Click(object sender, EventArgs e)
        {
            try
            {
                Getlog_Local();                
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Btn_GetLog_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the download queue from the checked rows. Grid names are compared with the
        /// fileInfo keys unchanged, trailing "\0" included, while the queued names have every "\0"
        /// removed. Nothing checked shows an alert and starts nothing.
        /// </summary>
        private void Getlog_Local()
        {
            try
            {
                uarttransferclass.fsFileName.Clear();
                uarttransferclass.fsFileSize.Clear();
                uarttransferclass.filecount = 1;
                string m2m2filename;

                foreach (ListViewItem lv in listView1.CheckedItems)
                {
                    m2m2filename = lv.SubItems[0].Text;

                    foreach (KeyValuePair<string, long> Pair in uarttransferclass.fileInfo)
                    {
                        
                        if (Pair.Key == m2m2filename)
                        {
                            string fsfilename = m2m2filename.Replace("\0", string.Empty);
                            long fsfilesize = Pair.Value;
                            // The byte count is truncated through int before being stored as a
                            // double in the size queue.
                            double Convert_filesize = (int)Convert.ToDouble((fsfilesize));
                            Console.WriteLine("Selected : " + fsfilename);
                            uarttransferclass.fsFileName.Add(fsfilename);
                            uarttransferclass.fsFileSize.Add(Convert_filesize);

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


                    // Selected_File keeps the original number of queued files, and filecount
                    // restarts at 1 for this batch.
                    uarttransferclass.Selected_File = uarttransferclass.fsFileName.Count;
                    uarttransferclass.filecount = 1;

                    uarttransferclass.TempDir = Path.GetTempPath();

                    uarttransferclass.LogDir = ApplicationDirectory + "log";
                    if (!Directory.Exists(uarttransferclass.LogDir))
                    {
                        Directory.CreateDirectory(uarttransferclass.LogDir);
                    }

                    try
                    {
                        // The first queued file becomes the current file and is streamed on a
                        // task. The UI thread then sleeps for 2 seconds and drops that entry from
                        // the queues, leaving only the files still to fetch.
                        uarttransferclass.current_FSfilename = uarttransferclass.fsFileName[0];
                        uarttransferclass.current_FSfilesize = uarttransferclass.fsFileSize[0];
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
                    MetroMessageBox.Show(this, "No Files Selected", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Getlog_Local ****" + ex.Message);
            }
        }

        /// <summary>
        /// Returns the name of the last checked row with the "\0" characters removed, or an empty
        /// string when nothing is checked.
        /// </summary>
        private string get_m2m2filename()
        {
                string fsfilename = "";
            try
            {
                foreach (ListViewItem lv in listView1.CheckedItems)
                {
                    var m2m2filename = lv.SubItems[0].Text;
                    fsfilename = m2m2filename.Replace("\0", string.Empty);
                    
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return fsfilename;
        }
      
        /// <summary>
        /// Stops at the first element, so a lazy sequence is never fully enumerated. Returns true
        /// only when nothing is produced.
        /// </summary>
        private static bool Ienumerable_isEmpty(IEnumerable<LogFileStatus> result)
        {
            foreach(LogFileStatus item in result)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Public version of Getlog_Local with the same queueing and locking, but with a 1-second
        /// pause after starting the first stream.
        /// </summary>
        public void GetLog()
        {
            try
            {
                uarttransferclass.fsFileName.Clear();
                uarttransferclass.fsFileSize.Clear();
                uarttransferclass.filecount = 1;
                string m2m2filename;

                foreach (ListViewItem lv in listView1.CheckedItems)
                {
                    m2m2filename = lv.SubItems[0].Text;

                    foreach (KeyValuePair<string, long> Pair in uarttransferclass.fileInfo)
                    {                       
                        if (Pair.Key == m2m2filename)
                        {
                            string fsfilename = m2m2filename.Replace("\0", string.Empty);
                            long fsfilesize = Pair.Value;
                            double Convert_filesize = (int)Convert.ToDouble((fsfilesize));
                            Console.WriteLine("Selected : " + fsfilename);
                            uarttransferclass.fsFileName.Add(fsfilename);
                            uarttransferclass.fsFileSize.Add(Convert_filesize);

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
                    uarttransferclass.LogDir = ApplicationDirectory + "log";
                    if (!Directory.Exists(uarttransferclass.LogDir))
                    {
                        Directory.CreateDirectory(uarttransferclass.LogDir);
                    }

                    try
                    {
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
                    MetroMessageBox.Show(this, "No Files Selected", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in GetLog ****" + ex.Message);
            }
        }
        /// <summary>
        /// Asks for confirmation, then formats storage through FS_Format, empties the grid and
        /// re-reads volume info, so the count shows 0 and the sizes reflect the cleared volume. Get
        /// Log and Open Logs stay disabled until the list is filled again.
        /// </summary>
        private void btn_format_Click(object sender, EventArgs e)
        {
            try
            {
                dr = MetroMessageBox.Show(this, "Are you sure, Do you want to clear files in storage?", "Delete Logs ?", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (dr == DialogResult.No)
                {
                    listView1.Select();
                    return;
                }

                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    toolStripStatusLabel1.Text = "Deleting files ...";
                    uarttransferclass.FS_Format();
                    
                    listView1.Items.Clear();
                    // The list was cleared on the line above, so this check always passes.
                    if (listView1.Items.Count == 0)
                        btn_clearlogfile.Enabled = false;

                    uarttransferclass.FS_Vol_Info(ref FS_TOTAL_MEMORY, ref FS_USED_MEMORY, ref FS_FREE_MEMORY);
                    lbl_file_count.Text = ": " + listView1.Items.Count.ToString();
                    FS_TOTAL_MEMORY = FS_TOTAL_MEMORY / 1024;
                    FS_USED_MEMORY = FS_USED_MEMORY / 1024;

                    lbl_mem_size.Text = ": " + FS_TOTAL_MEMORY.ToString() + " KB"; //Update Total Memory in KB
                    lbl_used_mem.Text = ": " + FS_USED_MEMORY.ToString() + " KB"; //Update Used memory in KB
                    lbl_free_size.Text = ": " + FS_FREE_MEMORY.ToString()+ "%"; //Update FReeMemory in %

                    btn_log_cancel.Enabled = false;
                    Btn_GetLog.Enabled = false;
                    btn_clearlogfile.Enabled = false;
                    cb_select_all.Enabled = false;
                    toolStripStatusLabel1.Text = "Log Files Cleared";
                    filesize_label4.Text = "";
                    Cursor.Current = Cursors.Default;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception in FS FORMAT: " + ex);
                }
                listView1.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in btn_format_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Wired to the button captioned "Open Logs". It creates the log folder if it is missing
        /// and hands the folder path to Process.Start, and any failure is shown in a message box.
        /// </summary>
        void btn_selectlogfile_Click(object sender, EventArgs e)
        {
            try
            {
                uarttransferclass.LogDir = ApplicationDirectory + "log";
                if (!Directory.Exists(uarttransferclass.LogDir))
                {
                    Directory.CreateDirectory(uarttransferclass.LogDir);
                }
                listView1.Select();

                Process.Start(uarttransferclass.LogDir);
            }
            catch (Exception ex)
            {
                MetroMessageBox.Show(this, ex.Message);
            }

        }

        /// <summary>
        /// Checks or unchecks every row. While cloud is enabled, listView1_ItemCheck restores each
        /// row to its current state because no mouse click raised canCheck, so this has no effect
        /// in that mode. The checkbox is also created hidden.
        /// </summary>
        private void cb_select_all_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_select_all.Checked)
                {
                    foreach (ListViewItem item in listView1.Items)
                    {
                        item.Checked = true;
                    }
                }
                else
                {
                    foreach (ListViewItem item in listView1.Items)
                    {
                        item.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in cb_select_all_CheckedChanged ****" + ex.Message);
            }
        }

        /// <summary>
        /// Closing is refused while the status strip mentions "Transferring", unless the transfer
        /// class has force-close set, and is always refused during "M2M2 to JSON". Otherwise the
        /// shared open flags are cleared, any open m2m2Writer is closed and released, and
        /// Bat_Info_Subscribe is called again when the device is responding.
        /// </summary>
        private void Filelog_Progress_new_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                //Transfer inprogress
                if (toolStripStatusLabel1.Text.Contains("Transferring"))
                {
                    if (!uarttransferclass.IsForceCloseLogWindow)
                    {
                        e.Cancel = true;
                        MetroMessageBox.Show(this, "Log File download is in progress .. Please wait..", "Download is in progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                //m2m2 to JSON conversion is inprogress
                if (toolStripStatusLabel1.Text.Contains("M2M2 to JSON"))
                {
                    e.Cancel = true;
                    MetroMessageBox.Show(this, "Don't close the log window. Conversion is in progress", "Conversion is in Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                is_close_called = false;
                uarttransferclass.is_log_window_open = false;
                uarttransferclass.is_GetLogOpen = false;
                uarttransferclass.IsForceCloseLogWindow = false;

                if (uarttransferclass.m2m2Writer != null)
                {
                    uarttransferclass.m2m2Writer.Close();
                    uarttransferclass.m2m2Writer = null;
                }

                if (!uarttransferclass.is_not_responding)
                    uarttransferclass.Bat_Info_Subscribe();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Filelog_Progress_new_FormClosing ****" + ex.Message);
            }
        }

        /// <summary>
        /// With cloud enabled, any click on a row toggles that row and raises canCheck so
        /// listView1_ItemCheck lets the change through. A click on empty space finds no item and
        /// the exception is logged. With cloud disabled, only clicks on the label text toggle the
        /// row.
        /// </summary>
        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (!uarttransferclass.DisableCloud )
                {                                   
                    if (listView1.GetItemAt(e.X, e.Y).Checked==false)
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
                    ListViewHitTestInfo info = listView1.HitTest(e.Location);
                    if (info.Location == ListViewHitTestLocations.Label)
                    {
                        if (info.Item.Checked==true)
                        {
                            info.Item.Checked = false;
                        }
                        else
                        {
                            info.Item.Checked = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in listView1_MouseClick ****" + ex.Message);
            }
        }

        /// <summary>
        /// Enforces a single checked row while cloud is enabled. Unchecking the other rows
        /// re-enters this handler with isChecking set, which forces each of them unchecked,
        /// including the clicked row's own nested call. The outer e.NewValue is applied last, so
        /// after a click only that row is checked, whichever way the click toggled it. Changes not
        /// started by a click keep their current value.
        /// </summary>
        private void listView1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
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
                    else if (isChecking)
                    {
                        e.NewValue = CheckState.Unchecked;
                    }
                    else
                    {
                        e.NewValue = e.CurrentValue;
                    }
                }   
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in listView1_ItemCheck ****" + ex.Message);
            }
        }

        #region Designer code
        /// <summary>
        /// Disposes the designer container when disposing. The controls are released by the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The list has checkboxes, single selection and four columns (File, Size,
        /// Date, Status), and Cancel and Select All are created hidden. The button captioned "Open
        /// Logs" is the one named btn_clearlogfile, and every handler in this form is attached
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            filesize_label4 = new System.Windows.Forms.Label();
            listView1 = new System.Windows.Forms.ListView();
            File = new System.Windows.Forms.ColumnHeader();
            Size = new System.Windows.Forms.ColumnHeader();
            Date = new System.Windows.Forms.ColumnHeader();
            upload_status = new System.Windows.Forms.ColumnHeader();
            pnl_status = new System.Windows.Forms.Panel();
            progress_label4 = new System.Windows.Forms.Label();
            progressBar1 = new MetroFramework.Controls.MetroProgressBar();
            lbl_used_mem = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            lbl_free_size = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            lbl_mem_size = new System.Windows.Forms.Label();
            lbl_file_count = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            cb_select_all = new System.Windows.Forms.CheckBox();
            btn_clearlogfile = new MetroButton();
            btn_log_cancel = new MetroButton();
            btn_format = new MetroButton();
            Btn_GetLog = new MetroButton();
            label2 = new System.Windows.Forms.Label();
            statusStrip1.SuspendLayout();
            pnl_status.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Berlin Sans FB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            label1.Location = new System.Drawing.Point(168, 281);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(0, 15);
            label1.TabIndex = 1;
            // 
            // statusStrip1
            // 
            statusStrip1.BackColor = System.Drawing.Color.Transparent;
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusLabel1 });
            statusStrip1.Location = new System.Drawing.Point(20, 436);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(490, 22);
            statusStrip1.SizingGrip = false;
            statusStrip1.TabIndex = 3;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // filesize_label4
            // 
            filesize_label4.AutoSize = true;
            filesize_label4.Location = new System.Drawing.Point(22, 417);
            filesize_label4.Name = "filesize_label4";
            filesize_label4.Size = new System.Drawing.Size(0, 13);
            filesize_label4.TabIndex = 5;
            // 
            // listView1
            // 
            listView1.AllowColumnReorder = true;
            listView1.CheckBoxes = true;
            listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { File, Size, Date, upload_status });
            listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            listView1.FullRowSelect = true;
            listView1.GridLines = true;
            listView1.Location = new System.Drawing.Point(22, 73);
            listView1.MultiSelect = false;
            listView1.Name = "listView1";
            listView1.Size = new System.Drawing.Size(494, 189);
            listView1.TabIndex = 7;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = System.Windows.Forms.View.Details;
            listView1.ItemCheck += listView1_ItemCheck;
            listView1.MouseClick += listView1_MouseClick;
            // 
            // File
            // 
            File.Text = "File";
            File.Width = 149;
            // 
            // Size
            // 
            Size.Text = "Size (KB)";
            Size.Width = 108;
            // 
            // Date
            // 
            Date.Text = "Date";
            Date.Width = 104;
            // 
            // upload_status
            // 
            upload_status.Text = "Status";
            upload_status.Width = 93;
            // 
            // pnl_status
            // 
            pnl_status.Controls.Add(progress_label4);
            pnl_status.Controls.Add(progressBar1);
            pnl_status.Location = new System.Drawing.Point(16, 379);
            pnl_status.Name = "pnl_status";
            pnl_status.Size = new System.Drawing.Size(474, 32);
            pnl_status.TabIndex = 32;
            // 
            // progress_label4
            // 
            progress_label4.AutoSize = true;
            progress_label4.Location = new System.Drawing.Point(440, 10);
            progress_label4.Name = "progress_label4";
            progress_label4.Size = new System.Drawing.Size(0, 13);
            progress_label4.TabIndex = 50;
            // 
            // progressBar1
            // 
            progressBar1.Location = new System.Drawing.Point(4, 3);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(413, 26);
            progressBar1.TabIndex = 48;
            // 
            // lbl_used_mem
            // 
            lbl_used_mem.AutoSize = true;
            lbl_used_mem.Font = new System.Drawing.Font("Berlin Sans FB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            lbl_used_mem.Location = new System.Drawing.Point(166, 327);
            lbl_used_mem.Name = "lbl_used_mem";
            lbl_used_mem.Size = new System.Drawing.Size(17, 15);
            lbl_used_mem.TabIndex = 41;
            lbl_used_mem.Text = "--";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Berlin Sans FB", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            label6.Location = new System.Drawing.Point(25, 328);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(104, 13);
            label6.TabIndex = 40;
            label6.Text = "Total Used Memory";
            // 
            // lbl_free_size
            // 
            lbl_free_size.AutoSize = true;
            lbl_free_size.Font = new System.Drawing.Font("Berlin Sans FB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            lbl_free_size.Location = new System.Drawing.Point(166, 351);
            lbl_free_size.Name = "lbl_free_size";
            lbl_free_size.Size = new System.Drawing.Size(17, 15);
            lbl_free_size.TabIndex = 39;
            lbl_free_size.Text = "--";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Berlin Sans FB", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            label4.Location = new System.Drawing.Point(27, 351);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(51, 13);
            label4.TabIndex = 38;
            label4.Text = "Free Size";
            // 
            // lbl_mem_size
            // 
            lbl_mem_size.AutoSize = true;
            lbl_mem_size.Font = new System.Drawing.Font("Berlin Sans FB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            lbl_mem_size.Location = new System.Drawing.Point(166, 303);
            lbl_mem_size.Name = "lbl_mem_size";
            lbl_mem_size.Size = new System.Drawing.Size(17, 15);
            lbl_mem_size.TabIndex = 37;
            lbl_mem_size.Text = "--";
            // 
            // lbl_file_count
            // 
            lbl_file_count.AutoSize = true;
            lbl_file_count.Font = new System.Drawing.Font("Berlin Sans FB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            lbl_file_count.Location = new System.Drawing.Point(166, 277);
            lbl_file_count.Name = "lbl_file_count";
            lbl_file_count.Size = new System.Drawing.Size(17, 15);
            lbl_file_count.TabIndex = 36;
            lbl_file_count.Text = "--";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Berlin Sans FB", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            label3.Location = new System.Drawing.Point(24, 278);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(107, 13);
            label3.TabIndex = 35;
            label3.Text = "Total number of File";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Berlin Sans FB", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            label5.Location = new System.Drawing.Point(25, 304);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(98, 13);
            label5.TabIndex = 34;
            label5.Text = "Total Memory Size";
            // 
            // cb_select_all
            // 
            cb_select_all.AutoSize = true;
            cb_select_all.Location = new System.Drawing.Point(444, 50);
            cb_select_all.Name = "cb_select_all";
            cb_select_all.Size = new System.Drawing.Size(70, 17);
            cb_select_all.TabIndex = 43;
            cb_select_all.Text = "Select All";
            cb_select_all.UseVisualStyleBackColor = true;
            cb_select_all.Visible = false;
            cb_select_all.CheckedChanged += cb_select_all_CheckedChanged;
            // 
            // btn_clearlogfile
            // 
            btn_clearlogfile.Location = new System.Drawing.Point(424, 323);
            btn_clearlogfile.Name = "btn_clearlogfile";
            btn_clearlogfile.Size = new System.Drawing.Size(90, 38);
            btn_clearlogfile.TabIndex = 44;
            btn_clearlogfile.Text = "Open Logs";
            btn_clearlogfile.UseSelectable = true;
            btn_clearlogfile.Click += btn_selectlogfile_Click;
            // 
            // btn_log_cancel
            // 
            btn_log_cancel.Enabled = false;
            btn_log_cancel.Location = new System.Drawing.Point(315, 323);
            btn_log_cancel.Name = "btn_log_cancel";
            btn_log_cancel.Size = new System.Drawing.Size(90, 38);
            btn_log_cancel.TabIndex = 45;
            btn_log_cancel.Text = "Cancel";
            btn_log_cancel.UseSelectable = true;
            btn_log_cancel.Visible = false;
            btn_log_cancel.Click += btn_log_cancel_Click;
            // 
            // btn_format
            // 
            btn_format.Location = new System.Drawing.Point(424, 276);
            btn_format.Name = "btn_format";
            btn_format.Size = new System.Drawing.Size(90, 38);
            btn_format.TabIndex = 47;
            btn_format.Text = "FS Clear";
            btn_format.UseSelectable = true;
            btn_format.Click += btn_format_Click;
            // 
            // Btn_GetLog
            // 
            Btn_GetLog.Location = new System.Drawing.Point(315, 276);
            Btn_GetLog.Name = "Btn_GetLog";
            Btn_GetLog.Size = new System.Drawing.Size(90, 38);
            Btn_GetLog.TabIndex = 46;
            Btn_GetLog.Text = "Get Log";
            Btn_GetLog.UseSelectable = true;
            Btn_GetLog.Click += Btn_GetLog_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(459, 418);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(13, 13);
            label2.TabIndex = 49;
            label2.Text = "--";
            label2.Visible = false;
            // 
            // Filelog_Progress_new
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            ClientSize = new System.Drawing.Size(530, 478);
            Controls.Add(pnl_status);
            Controls.Add(label2);
            Controls.Add(btn_format);
            Controls.Add(Btn_GetLog);
            Controls.Add(btn_log_cancel);
            Controls.Add(btn_clearlogfile);
            Controls.Add(cb_select_all);
            Controls.Add(lbl_used_mem);
            Controls.Add(label6);
            Controls.Add(lbl_free_size);
            Controls.Add(label4);
            Controls.Add(lbl_mem_size);
            Controls.Add(lbl_file_count);
            Controls.Add(label3);
            Controls.Add(label5);
            Controls.Add(listView1);
            Controls.Add(filesize_label4);
            Controls.Add(statusStrip1);
            Controls.Add(label1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(530, 478);
            MinimizeBox = false;
            Name = "Filelog_Progress_new";
            Resizable = false;
            ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            ShowIcon = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Text = "Logs";
            FormClosing += Filelog_Progress_new_FormClosing;
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            pnl_status.ResumeLayout(false);
            pnl_status.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region variables
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Label filesize_label4;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader File;
        private System.Windows.Forms.ColumnHeader Size;
        private System.Windows.Forms.ColumnHeader Date;
        /// <summary>
        /// Holds the progress bar and percentage label; it is shown only while a download is in
        /// progress.
        /// </summary>
        private System.Windows.Forms.Panel pnl_status;
        private System.Windows.Forms.Label lbl_used_mem;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbl_free_size;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_mem_size;
        private System.Windows.Forms.Label lbl_file_count;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cb_select_all;
        private System.Windows.Forms.ColumnHeader upload_status;
        /// <summary>
        /// Enabled and disabled together with Get Log as the "Open Logs" button; it is named
        /// btn_clearlogfile but opens the log folder.
        /// </summary>
        private MetroButton btn_clearlogfile;
        private MetroButton btn_log_cancel;
        private MetroButton btn_format;
        private MetroButton Btn_GetLog;
        private MetroProgressBar progressBar1;
        private System.Windows.Forms.Label progress_label4;
        private System.Windows.Forms.Label label2;
        #endregion       
    }
}
