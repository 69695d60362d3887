/*
 * Converts a chosen .m2m2, .LOG or .json file. A log is parsed to JSON by LogParser on a dedicated
 * background thread, and JSON is optionally turned into CSV files by csv_writerClass.Compute_Json,
 * run through an asynchronous delegate. InputFIle_Click records the file and enables the check
 * boxes that fit its extension. btn_convert_Click checks the preconditions, then either starts the
 * thread (ThreadStart, then ConvertJSON_Background) or begins the CSV delegate directly, whose end
 * runs CSVconversionCompleted. A 10 ms WinForms timer polls whichever converter the IsJsonConvert
 * and IsCSVConvert flags select. Worker code reaches controls only through Invoke or BeginInvoke,
 * and the shared isLogConvertorProgress flag marks a running conversion.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.IO;
using MetroFramework.Controls;
using MetroFramework;
using MetroFramework.Forms;
using Analog.NetworkTransferClass;
using M2M2toJSON;
using System.Threading.Tasks;
using System.Runtime.Remoting.Messaging;

namespace Wavetool_Software
{
    public class M2M2toJSONForm : MetroForm
    {
        #region// Variable definitions

        // Create a local instance of the singleton class
        private static readonly M2M2toJSONForm m_instance = new M2M2toJSONForm();
        /// <summary>
        /// Full path of the chosen file, set in InputFIle_Click; it is the parser's input and the
        /// file whose existence btn_convert_Click checks.
        /// </summary>
        string path;
        /// <summary>
        /// Starts equal to path. ConvertJSON_Background rewrites it to a per-file subfolder, and
        /// the CSV step reads outputfile + ".json".
        /// </summary>
        string outputfile;
        string file_name_format;
        /// <summary>
        /// Shared transfer singleton: its is_save_rawdata blocks conversion while logging, and
        /// isLogConvertorProgress is raised while this form converts.
        /// </summary>
        private readonly M2M2UARTTransferClass m2m2UartTransferClass = M2M2UARTTransferClass.Instance;
        public string ApplicationDirectory = AppContext.BaseDirectory;
        /// <summary>
        /// Extension exactly as Path.GetExtension returns it; the comparisons against it are
        /// case-sensitive, so a name ending in ".log" matches none of the accepted types.
        /// </summary>
        String filetype = "";
        /// <summary>
        /// Passed as the first argument of ParseM2M2LogFile.
        /// </summary>
        String password = "LOG_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// File name with extension of the chosen file, e.g. "run1.m2m2"; used to build the output
        /// folder and output path.
        /// </summary>
        string variable;
        /// <summary>
        /// Shown in lbl_version and passed to the parser together with the empty AppVersion.
        /// </summary>
        string version = "1.5.3";
        String AppVersion = "";
        /// <summary>
        /// True once Convert has passed its checks; FormClosing uses it to decide whether to close
        /// the CSV writer's file stream.
        /// </summary>
        private bool ConvertClick = false;
        /// <summary>
        /// Folder derived from the input; CSVconversionCompleted resets it to the JSON file's
        /// folder before DeleteSubfilesADPD reads csv_path\CSV.
        /// </summary>
        string csv_path = "";
        /// <summary>
        /// JSON file handed to Compute_Json: the chosen file for .json input, or outputfile +
        /// ".json" after a log was parsed.
        /// </summary>
        string File_Name = "";

        /// <summary>
        /// These two flags choose what timer_Tick polls: the parser when IsJsonConvert is set, the
        /// CSV writer when IsCSVConvert is set, and a progress of 0 when neither is.
        /// </summary>
        bool IsJsonConvert = false;
        bool IsCSVConvert = false;

        /// <summary>
        /// Set by FormClosing and cleared by Convert; while true, the completion and failure
        /// dialogs are suppressed.
        /// </summary>
        bool Closing = false;

        Thread m_jsonconv;

        /// <summary>
        /// ThreadStop joins or aborts the thread only while this is true, and clears it first so a
        /// second call does nothing.
        /// </summary>
        bool is_conversionthreadactive = false;

        /// <summary>
        /// One parser reused for every conversion; the timer reads its ProgressValue and
        /// FormClosing closes its fileJSON stream.
        /// </summary>
        LogParser lp = new LogParser();
        // M2M2 to JSON
        csv_writerClass m_csvwriter = null;
        /// <summary>
        /// Handle from the latest BeginInvoke of the CSV delegate; CSVconversionCompleted receives
        /// the same object as its argument.
        /// </summary>
        IAsyncResult R = null;
        LogConversion_Delegate d = null;
        /// <summary>
        /// A WinForms timer, so its Tick runs on the UI thread and can update the progress controls
        /// without marshaling.
        /// </summary>
        System.Windows.Forms.Timer progress_timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Conversion name placed in the success dialog; btn_convert_Click and the CSV chaining
        /// step overwrite it.
        /// </summary>
        string converted_file = "M2M2 to JSON";
        /// <summary>
        /// Folder opened when the user answers Yes after a CSV conversion.
        /// </summary>
        string output_csv_dir = "";

        /// <summary>
        /// Matches Compute_Json's signature so it can run with BeginInvoke and hand back its bool
        /// success through EndInvoke.
        /// </summary>
        public delegate bool LogConversion_Delegate(string filename);

        // Form controls
        private IContainer components = null;
        private OpenFileDialog openFileDialog1;
        private PictureBox pictureBox1;
        private Label lbl_version;
        private Label lbl_conversionstatus;
        private MetroTextBox textBox1;
        private MetroButton InputFIle1;
        private MetroButton btn_ConvertJSON;
        private MetroButton btn_json2csv;
        private MetroCheckBox cb_m2m2_json;
        private MetroCheckBox cb_json_csv;
        private MetroButton btn_convert;
        private MetroProgressBar pb_conversion;
        private Label lbl_progress;

        #endregion

        #region // Constructor and initial states settings
        /// <summary>
        /// Leaves both check boxes disabled and unchecked until InputFIle_Click accepts a file, and
        /// clears the shared progress flag.
        /// </summary>
        public M2M2toJSONForm()
        {
            try
            {
                InitializeComponent();
                lbl_version.Text = "Version : " + version;
                // Moves focus to the status label; the handlers below do the same after each
                // action.
                lbl_conversionstatus.Select();
                cb_m2m2_json.Enabled = false;
                cb_m2m2_json.Checked = false;
                cb_json_csv.Enabled = false;
                cb_json_csv.Checked = false;
                IsJsonConvert = false;
                IsCSVConvert = false;
                m2m2UartTransferClass.isLogConvertorProgress = false;
            }
            catch (Exception ex)
            {

                // A failure here is only written to the console; the form object is still created.
                System.Console.WriteLine(ex.Message);

            }
        }
        #endregion

        public static M2M2toJSONForm Instance
        {
            get
            {
                return m_instance;
            }
        }
        #region // Thread Operation

        /// <summary>
        /// Code to create and start conversion thread
        /// </summary>
        public void ThreadStart()
        {

            //Thread Starts Here
            try
            {
                // Removing the handler before adding it keeps exactly one timer_Tick attached,
                // however many times a conversion starts. Removing a handler that is not attached
                // does nothing; without the removal, each start would add another.
                progress_timer.Tick -= new System.EventHandler(timer_Tick);
                progress_timer.Tick += new System.EventHandler(timer_Tick);
                // Polls progress every 10 ms until a completion or failure path stops the timer.
                progress_timer.Interval = 10;
                progress_timer.Start();

                // A background thread does not keep the process alive at exit.
                m_jsonconv = new Thread(() => ConvertJSON_Background())
                {
                    Priority = ThreadPriority.Normal,
                    Name = "JSONConversionThread",
                    IsBackground = true
                };
                // Set before Start so that ThreadStop, even if called from the thread itself,
                // finds a thread to stop.
                is_conversionthreadactive = true;
                m_jsonconv.Start();

            }
            catch (Exception err)
            {
                System.Console.WriteLine("Exception in polling thread stop = " + err);
            }


        }

        /// <summary>
        /// Code to stop conversion thread
        /// </summary>
        private void ThreadStop()
        {
            try
            {
                // Join timeout in milliseconds.
                int tRet = 1000;

                if (is_conversionthreadactive)
                {
                    is_conversionthreadactive = false;

                    try
                    {
                        // From another thread, waits up to tRet (1000 ms) for the thread to end, then aborts it.
                        if (Thread.CurrentThread != m_jsonconv && !m_jsonconv.Join(tRet))
                        {
                            // Abort is reached only from another thread, after Join has waited the
                            // full second without the thread ending.
                            m_jsonconv.Abort();
                        }

                        // When called from the conversion thread itself no join is attempted; the
                        // field is cleared and the thread runs on to the end of
                        // ConvertJSON_Background.
                        m_jsonconv = null;
                        pb_conversion.Value = 0;

                    }
                    catch (Exception err)
                    {
                        System.Console.WriteLine("Exception in polling thread stop = " + err);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region //Conversion function to be called in Background Thread

        /// <summary>
        /// Conversion M2M2 to JSON
        /// Conversion JSON to CSV(optional)
        /// </summary>
        private void ConvertJSON_Background()
        {

            // Runs on m_jsonconv. It builds the output folder, parses the log to JSON and, on
            // success, either starts the CSV step or shows the completion dialog and resets the
            // form. On a nonzero parser status it shows a failure message instead.
            try
            {
                string convert_status_text = "M2M2 - Json Conversion in progress...";
                // BeginInvoke queues SetText on the UI thread and returns at once, so the worker
                // does not wait for the label.
                this.BeginInvoke(new SetTextCallback(SetText), new object[] { convert_status_text });
                this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate ()
                 {
                     // access the control invoked			
                     btn_convert.Enabled = false;
                     pb_conversion.Visible = true;
                     lbl_progress.Visible = true;

                 });

                // Worked example: path C:\data\run1.m2m2 gives mdddf C:\data, file_name_temp
                // "run1" and outputfile C:\data\run1\run1.m2m2, so the CSV step later reads
                // C:\data\run1\run1.m2m2.json.
                string mdddf = Path.GetDirectoryName(outputfile);
                string file_name_temp = variable.Replace(".LOG", ".m2m2");
                file_name_temp = variable.Replace(".m2m2", "");
                file_name_temp = file_name_temp.Replace(".LOG", "");
                outputfile = mdddf + "\\" + file_name_temp + "\\" + variable;

                string folder_path = mdddf + "\\" + file_name_temp + "\\";
                // Each input gets its own subfolder next to it; CreateDirectory would also succeed
                // if the folder existed, so the check only skips the call.
                if (!Directory.Exists(folder_path))
                {
                    // Try to create the directory.
                    DirectoryInfo di = Directory.CreateDirectory(folder_path);
                }

                // Makes timer_Tick poll lp.ProgressValue while ParseM2M2LogFile runs on this
                // thread.
                IsJsonConvert = true;
                IsCSVConvert = false;
                // A status of 0 is treated as success; any other value takes the failure branch.
                int Status_ = lp.ParseM2M2LogFile(password, path, outputfile, version, AppVersion, false);
                // Called from the worker, so updateprogress marshals itself onto the UI thread
                // with a blocking Invoke.
                updateprogress(0);
                IsJsonConvert = false;
                IsCSVConvert = false;
                this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate ()
                {

                    InputFIle1.Enabled = true;
                });


                // When the JSON-to-CSV box is unchecked, the shared progress flag is cleared here
                // because no later step exists.
                if (Status_ == 0)
                {
                    convert_status_text = "";


                    // JSON - CSV Conversion starts here
                    if (cb_json_csv.Checked)
                    {
                        // A new writer for each run; FormClosing can stop it through
                        // isConversionStopped and close its stream.
                        m_csvwriter = new csv_writerClass();
                        m_csvwriter.isConvertorEnabled = true;
                        // The parser's JSON output, which is the CSV converter's input.
                        File_Name = outputfile + ".json";
                        convert_status_text = "JSON - CSV Conversion in progress...";
                        this.BeginInvoke(new SetTextCallback(SetText), new object[] { convert_status_text });



                        string path1 = File_Name + "//" + "CSV";
                        m_csvwriter.converterEnable = true;

                        // Switches timer polling from the parser to the CSV writer.
                        IsJsonConvert = false;
                        IsCSVConvert = true;
                        this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate ()
                        {

                            InputFIle1.Enabled = false;

                        });
                        // Compute_Json then runs on a thread-pool thread, and
                        // CSVconversionCompleted is called on that thread when it returns or
                        // throws.
                        d = new LogConversion_Delegate(m_csvwriter.Compute_Json);
                        R = d.BeginInvoke(File_Name, new AsyncCallback(CSVconversionCompleted), null);
                        // Shown later by CSVconversionCompleted's success dialog.
                        converted_file = "M2M2 to JSON and JSON to CSV";

                    }
                    else
                        m2m2UartTransferClass.isLogConvertorProgress = false;

                    // With CSV chained this shows the CSV progress text. Otherwise the text is "",
                    // and SetText then also clears the textbox and disables and unchecks both
                    // boxes.
                    this.BeginInvoke(new SetTextCallback(SetText), new object[] { convert_status_text });


                    // When CSV was chained, IsCSVConvert is still true, so this block is skipped
                    // and CSVconversionCompleted resets the form instead.
                    if (!Closing && !IsJsonConvert && !IsCSVConvert)
                    {

                        // Invoke blocks this worker until the user answers the Yes/No dialog on
                        // the UI thread.
                        DialogResult dialogResult = (DialogResult)this.Invoke(new DialogM2M2toJSONStatusCallback(DialogM2M2toJSONStatus), converted_file);
                        if (dialogResult == DialogResult.Yes)
                        {
                            try
                            {
                                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                                // Tries to open the per-file output folder; any failure is only
                                // logged.
                                startInfo.FileName = folder_path;
                                System.Diagnostics.Process.Start(startInfo);
                            }
                            catch (Exception ex1)
                            {

                                System.Console.WriteLine("Problem in File opening" + ex1);
                            }
                        }


                        convert_status_text = "";
                        this.BeginInvoke(new SetTextCallback(SetText), new object[] { convert_status_text });

                        // stop progress bar and reset to zero
                        this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate ()
                        {
                            // access the control invoked			
                            pb_conversion.Visible = false;
                            lbl_progress.Visible = false;
                        });
                        // Stops polling so the next tick cannot overwrite the zero written just
                        // after.
                        progress_timer.Stop();

                        updateprogress(0);

                        this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate ()
                        {

                            InputFIle1.Enabled = true;
                        });

                        IsJsonConvert = false;
                        IsCSVConvert = false;
                        // Called on the conversion thread itself, so ThreadStop skips the join,
                        // clears the thread field and resets the bar.
                        ThreadStop();
                    }

                }
                else
                {
                    // Invoke waits until the failure box is dismissed before polling stops and the
                    // flags are cleared.
                    this.Invoke((System.Windows.Forms.MethodInvoker)delegate ()
                    {
                        MetroMessageBox.Show(this, "Conversion is FAILED");
                    });
                    progress_timer.Stop();
                    ThreadStop();
                    m2m2UartTransferClass.isLogConvertorProgress = false;
                }

            }
            catch (Exception ex)
            {

                Console.WriteLine(ex.Message);

            }

        }
        #endregion

        #region // Conversion completion dialog box
        /// <summary>
        /// Delegate type that lets Invoke return the dialog's answer to the worker thread.
        /// </summary>
        private delegate DialogResult DialogM2M2toJSONStatusCallback(string converted_file);

        /// <summary>
        /// Runs on the UI thread; the return value is the user's Yes or No.
        /// </summary>
        private DialogResult DialogM2M2toJSONStatus(string converted_file)
        {
            return MetroMessageBox.Show(this, converted_file + " conversion is completed successfully\nDo you like to open the file", "Converted successfully", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        ///  Conversion completed message box
        /// </summary>
        /// <param name="converted_file"></param>
        /// <returns></returns>
        private delegate DialogResult DialogJSONtoCSVStatusCallback(string converted_file);
        /// <summary>
        /// Same dialog as DialogM2M2toJSONStatus, used by the CSV completion path.
        /// </summary>
        private DialogResult DialogJSONtoCSVStatus(string converted_file)
        {
            return MetroMessageBox.Show(this, converted_file + " conversion is completed successfully\nDo you like to open the file", "Converted successfully", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        #endregion

        #region // Progress Functions
        /// <summary>
        /// Updates the progress bar and the percentage label
        /// </summary>
        /// <param name="progressvalue"></param>
        public void updateprogress(double progressvalue)
        {
            // Called both from the UI timer and from worker threads; the value is truncated to an
            // int, e.g. 47.9 shows as "47 %". Any exception, for example from setting the bar's
            // value, is only logged.
            try
            {
                if (this.pb_conversion.InvokeRequired)
                {
                    // It's on a different thread, so use Invoke.
                    updateprogressbar InvoDelegate = new updateprogressbar(updateprogress);
                    // Invoke is synchronous, so the calling worker waits until the bar has been
                    // updated.
                    this.Invoke(InvoDelegate, new object[] { progressvalue });
                }
                else
                {
                    pb_conversion.Value = (int)progressvalue;
                    lbl_progress.Text = pb_conversion.Value.ToString() + " %";
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in trackwindow = " + ex);
            }
        }

        private delegate void updateprogressbar(double progressvalue);
        /// <summary>
        /// Runs on the UI thread every 10 ms. If both flags were set, the CSV value would win
        /// because it is read last.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                double progressvalue = 0;
                if (IsJsonConvert)
                    progressvalue = lp.ProgressValue();
                if (IsCSVConvert)
                    progressvalue = m_csvwriter.CSVProgressValue();
                updateprogress(progressvalue);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }

        }
        #endregion

        #region // Control Events

        /// <summary>
        /// Shows an open dialog and accepts the file only if its folder is writable, since outputs
        /// are written beside the input. It then stores the path-derived fields and enables the
        /// check boxes that suit the extension.
        /// </summary>
        private void InputFIle_Click(object sender, EventArgs e)
        {
            try
            {

                Cursor.Current = Cursors.WaitCursor;
                using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                {
                    // Filter entries are numbered from 1, so FilterIndex 4 below preselects "All
                    // Files".
                    openFileDialog1.Filter = "M2M2 Files (*.m2m2)|*.m2m2*|Json Files (*.json)|*.json*|LOG files (*.LOG)|*.log*|All Files (*.*)|*.*";
                    openFileDialog1.FilterIndex = 4;
                    openFileDialog1.RestoreDirectory = true;
                    openFileDialog1.DefaultExt = "dcfg";

                    // Path.Combine with a single argument returns it unchanged; the concatenation
                    // relies on the base directory ending in a separator.
                    openFileDialog1.InitialDirectory = Path.Combine(ApplicationDirectory + "SampleCfgs");
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        IsJsonConvert = false;
                        IsCSVConvert = false;
                        path = openFileDialog1.FileName;


                        // Checked before any field changes, so a rejected file leaves the previous
                        // selection in place.
                        bool is_WritePermission = HasWritePermission(Path.GetDirectoryName(path));
                        if (!is_WritePermission)
                        {
                            MetroMessageBox.Show(this, "You need permission to write in this folder", "Destination folder access denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            lbl_conversionstatus.Select();
                            return;
                        }

                        filetype = Path.GetExtension(path);
                        variable = Path.GetFileName(path);
                        File_Name = path;
                        outputfile = path;
                        textBox1.Text = variable;

                        string temp_filepath = Path.GetDirectoryName(path);
                        csv_path = temp_filepath + "//CSV";

                        file_name_format = Path.GetFileName(path);
                        file_name_format = file_name_format.Replace(".m2m2.json", "_");



                        // .m2m2 and .LOG allow both conversions and .json allows only CSV. Any
                        // other extension leaves the boxes as they were, and btn_convert_Click
                        // later rejects it.
                        if (textBox1.Text != "" && (filetype == ".m2m2" || filetype == ".LOG"))
                        {
                            // Enable the m2m2 to JSON and JSON to CSV check boxes

                            cb_m2m2_json.Enabled = true;
                            cb_json_csv.Enabled = true;
                            cb_m2m2_json.Checked = false;
                            cb_json_csv.Checked = false;
                        }
                        else if (textBox1.Text != "" && filetype == ".json")
                        {
                            cb_m2m2_json.Enabled = false;
                            cb_json_csv.Enabled = true;
                            cb_m2m2_json.Checked = false;
                            cb_json_csv.Checked = false;
                        }
                        m2m2UartTransferClass.isLogConvertorProgress = false;
                    }


                    lbl_conversionstatus.Select();

                }


            }
            catch (Exception ex)
            {

                System.Console.WriteLine("****Exception occurred at InputFIle_Click****" + ex);

            }
        }
        public bool HasWritePermission(string tempfilepath)
        {
            try
            {
                // Probes by creating and deleting a new randomly named file in the folder; an
                // existing file is never opened. Only UnauthorizedAccessException maps to false;
                // other IO errors propagate to the caller.
                string probefile = Path.Combine(tempfilepath, Path.GetRandomFileName());
                // FileMode.CreateNew fails rather than overwrite if the random name already
                // exists.
                new FileStream(probefile, FileMode.CreateNew, FileAccess.Write).Close();
                File.Delete(probefile);
            }
            catch (UnauthorizedAccessException ex)
            {
                System.Console.WriteLine("Write permission exception = " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Handler of the hidden btn_ConvertJSON. It starts the parse thread after checking only
        /// the extension, skipping btn_convert_Click's logging and file-existence checks.
        /// </summary>
        private void ConvertJSON_Click(object sender, EventArgs e)
        {
            try
            {
                if (textBox1.Text != "" && (filetype == ".m2m2" || filetype == ".LOG"))
                {
                    ThreadStart();

                }
                else
                {
                    MetroMessageBox.Show(this, "Please select .LOG/.m2m2 file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                lbl_conversionstatus.Select();
            }
            catch (Exception ex)
            {

                System.Console.WriteLine("****Exception occurred at ConvertJSON_Click****" + ex);

            }
        }



        /// <summary>
        /// Handler of the hidden btn_json2csv. It starts Compute_Json on File_Name but does not
        /// start the progress timer, so the bar is not polled in this path.
        /// </summary>
        private void btn_json2csv_csharp_Click(object sender, EventArgs e)
        {
            try
            {
                m_csvwriter = new csv_writerClass();

                if (textBox1.Text != "" && filetype == ".json")
                {
                    string convert_status_text = "JSON - CSV Conversion in progress...";
                    this.BeginInvoke(new SetTextCallback(SetText), new object[] { convert_status_text });
                    this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate ()
                    {

                        btn_convert.Enabled = true;

                    });
                    string path1 = File_Name + "//" + "CSV";
                    m_csvwriter.converterEnable = true;

                    IsJsonConvert = false;
                    IsCSVConvert = true;

                    d = new LogConversion_Delegate(m_csvwriter.Compute_Json);
                    R = d.BeginInvoke(File_Name, new AsyncCallback(CSVconversionCompleted), null);
                }
                else
                {
                    MetroMessageBox.Show(this, "Please select .json file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
                lbl_conversionstatus.Select();

            }
            catch (Exception ex)
            {

                System.Console.WriteLine("****Exception occurred at btn_json2csv_csharp_Click****" + ex);

            }

        }
        /// <summary>
        /// Runs on the thread-pool thread that executed Compute_Json. An exception from
        /// Compute_Json is rethrown by EndInvoke and caught here, leaving converted false and
        /// producing the failure message.
        /// </summary>
        public void CSVconversionCompleted(IAsyncResult R)
        {
            try
            {
                bool converted = false;
                try
                {
                    converted = ((LogConversion_Delegate)((AsyncResult)R).AsyncDelegate).EndInvoke(R);
                }
                catch (Exception ex2)
                {
                    Console.WriteLine(ex2.Message);
                }
                DialogResult dialogResult = DialogResult.No;
                // Example: File_Name C:\data\run1\run1.m2m2.json gives csv_path C:\data\run1 and
                // output_csv_dir C:\data\run1\CSV.
                csv_path = Path.GetDirectoryName(File_Name);
                string fileName = Path.GetFileName(File_Name);
                fileName = fileName.Replace(".m2m2.json", "_");
                output_csv_dir = csv_path + "\\" + "CSV";

                // Delete the intermediate CSV subfiles
                DeleteSubfilesADPD();

                string convert_status_text = "";
                // An empty text makes SetText clear the textbox and disable and uncheck both
                // boxes.
                this.BeginInvoke(new SetTextCallback(SetText), new object[] { convert_status_text });

                // The dialog runs inside a task, so this callback goes on to reset the form
                // without waiting for the user's answer.
                Task.Run(() =>
                {
                    // While the form is closing, neither the success dialog nor the failure
                    // message is shown.
                    if (!Closing && converted)
                        dialogResult = (DialogResult)(this).Invoke(new DialogJSONtoCSVStatusCallback(DialogJSONtoCSVStatus), converted_file);
                    else if (!Closing)
                        this.Invoke((System.Windows.Forms.MethodInvoker)delegate () { MetroMessageBox.Show(this, "Conversion is FAILED"); });


                    // dialogResult is captured by the task and read only inside it, after Invoke
                    // has returned the user's answer.
                    if (dialogResult == DialogResult.Yes)
                    {
                        try
                        {
                            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                            startInfo.FileName = output_csv_dir;
                            System.Diagnostics.Process.Start(startInfo);
                        }
                        catch (Exception ex1)
                        {

                            System.Console.WriteLine("Problem in File opening" + ex1);
                        }
                    }
                });

                // These queued UI updates run in order: they disable both boxes, re-enable Browse,
                // disable Convert and hide the progress controls.
                this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate ()
                {

                    cb_json_csv.Enabled = false;

                });

                this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate ()
                {

                    cb_m2m2_json.Enabled = false;

                });

                this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate ()
                {

                    InputFIle1.Enabled = true;

                });

                this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate ()
                {
                    // access the control invoked			
                    btn_convert.Enabled = false;
                    pb_conversion.Visible = false;
                    lbl_progress.Visible = false;

                });

                // Stopping the timer before writing zero keeps a later tick from overwriting the
                // reset.
                progress_timer.Stop();
                updateprogress(0);


                IsJsonConvert = false;
                IsCSVConvert = false;
                // Disables the writer that has just finished.
                m_csvwriter.isConvertorEnabled = false;

                // Clears the shared progress flag on both the CSV-only and the chained paths.
                m2m2UartTransferClass.isLogConvertorProgress = false;

            }
            catch (Exception e1)
            {
                Console.WriteLine(e1.Message);
            }

        }

        /// <summary>
        /// Deletes every file in csv_path\CSV whose full path, in upper case, contains none of the
        /// tokens below. For example, run1_ECGAppStream.csv is kept and run1_tmp.csv is deleted.
        /// Because the whole path is tested, a folder name that contains a token keeps every file.
        /// </summary>
        public void DeleteSubfilesADPD()
        {
            string combine1 = "Combine";
            string summary = "Summary";
            string adxlappstream = "ADXLAppStream";

            string impulse = "Impulse";

            string ecg = "ECGAppStream";
            string ppg = "PPGAppStream";
            string syncppg = "SyncPPGAppStream";
            string temperature = "TemperatureStream";

            string eda = "EDAAppStream";
            string batterystream = "BatteryStream";
            string agcappstream = "AGCAppStream";

            string bcm = "BCMAppStream";
            string hrv = "HRVStreamInfo";
            string pedometer = "PedometerAppStream";
            string refhr = "ReferenceHR";
            try
            {

                // A missing CSV folder makes GetFiles throw; the exception is caught below and
                // nothing is deleted.
                string[] fileEntries = Directory.GetFiles(csv_path + "\\CSV" + "\\");

                foreach (string fileName in fileEntries)
                {
                    if (fileName != null)
                    {
                        if (!(fileName.ToUpper().Contains(combine1.ToUpper()))
                                && !(fileName.ToUpper().Contains(summary.ToUpper()))
                                && !(fileName.ToUpper().Contains(adxlappstream.ToUpper()))
                                && !(fileName.ToUpper().Contains(impulse.ToUpper()))

                                && !(fileName.ToUpper().Contains(ecg.ToUpper()))
                                && !(fileName.ToUpper().Contains(ppg.ToUpper()))
                                && !(fileName.ToUpper().Contains(syncppg.ToUpper()))
                                && !(fileName.ToUpper().Contains(temperature.ToUpper()))

                                && !(fileName.ToUpper().Contains(eda.ToUpper()))
                                && !(fileName.ToUpper().Contains(batterystream.ToUpper()))
                                && !(fileName.ToUpper().Contains(agcappstream.ToUpper()))

                                && !(fileName.ToUpper().Contains(bcm.ToUpper()))
                                && !(fileName.ToUpper().Contains(hrv.ToUpper()))
                                && !(fileName.ToUpper().Contains(pedometer.ToUpper()))
                                && !(fileName.ToUpper().Contains(refhr.ToUpper())))
                        {
                            File.Delete(fileName);
                        }
                    }
                    else
                    {
                        System.Console.WriteLine("files not available to delete");
                    }
                }
                // Restores the normal cursor after a deletion pass that did not throw.
                Cursor.Current = Cursors.Default;

            }


            catch (Exception e1)
            {
                System.Console.WriteLine("file deletion problem", e1);
            }

        }

        /// <summary>
        /// Cancels the close and hides the form so the singleton survives. It asks the CSV writer
        /// to stop and closes the parser's JSON stream, but the conversion thread is not joined or
        /// aborted here.
        /// </summary>
        private void M2M2toJSONForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (m_csvwriter != null)
                {
                    m_csvwriter.isConversionStopped = true;
                    m_csvwriter.isConvertorEnabled = false;
                }
                Closing = true;
                // The empty text makes SetText clear the file selection as well as the status
                // label.
                this.BeginInvoke(new SetTextCallback(SetText), new object[] { "" });
                pb_conversion.Visible = false;
                lbl_progress.Visible = false;
                InputFIle1.Enabled = true;
                if (ConvertClick)
                {
                    if (m_csvwriter != null)
                        m_csvwriter.close_filestream();
                }
                is_conversionthreadactive = true;

                if (lp.fileJSON != null)
                {
                    lp.fileJSON.Close();
                }
                updateprogress(0);
                m2m2UartTransferClass.isLogConvertorProgress = false;
                // Cancel plus Hide turns every close into a hide, so the form keeps its state for
                // the next time it is shown.
                e.Cancel = true;
                this.Hide();
            }
            catch (Exception je)
            {
                Console.WriteLine(je.Message);
            }
        }

        /// <summary>
        /// Checks in order: logging in progress, file present, accepted extension, at least one
        /// option. Each failure shows a warning, re-enables the boxes and returns before the shared
        /// progress flag is raised.
        /// </summary>
        private void btn_convert_Click(object sender, EventArgs e)
        {
            try
            {
                // Conversion is refused while the transfer class is still saving raw data.
                if (m2m2UartTransferClass.is_save_rawdata)
                {
                    MetroMessageBox.Show(this, "Logging is in progress.\nPlease stop logging and then try to convert the log file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cb_json_csv.Enabled = true;
                    cb_m2m2_json.Enabled = true;
                    ConvertClick = false;
                    lbl_conversionstatus.Select();
                    return;

                }

                // Log File Not Found 
                if (!File.Exists(path))
                {
                    // File.Exists returns false for a null path, so with no file chosen this
                    // message is the one shown.
                    MetroMessageBox.Show(this, "Specified file does not exist.\nPlease check the filename", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cb_json_csv.Enabled = true;
                    cb_m2m2_json.Enabled = true;
                    ConvertClick = false;
                    lbl_conversionstatus.Select();
                    return;
                }

                Closing = false;
                ConvertClick = true;
                cb_json_csv.Enabled = false;
                cb_m2m2_json.Enabled = false;


                // Set before the type check, so it is already true when a later check rejects the
                // request.
                lp.ConverterEnable = true;

                // File Selecttion Checking
                if ((textBox1.Text == "" || (filetype != ".m2m2" && filetype != ".LOG" && filetype != ".json")))
                {
                    MetroMessageBox.Show(this, "Please select proper file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cb_json_csv.Enabled = true;
                    cb_m2m2_json.Enabled = true;
                    ConvertClick = false;
                    lbl_conversionstatus.Select();
                    return;

                }
                // CheckBox selected check 
                // when both the check boxes are unchecked
                if (!cb_m2m2_json.Checked && !cb_json_csv.Checked)
                {
                    // Re-enables only the boxes that suit the current extension; for an unknown
                    // extension it clears the textbox instead.
                    MetroMessageBox.Show(this, "Please select proper convert option", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if(filetype == ".m2m2" || filetype == ".LOG")
                    {
                        cb_m2m2_json.Enabled = true;
                        cb_json_csv.Enabled = true;
                    }
                    else if(filetype == ".json")
                    {
                        cb_json_csv.Enabled = true;
                    }
                    else
                    {
                        textBox1.Text = "";
                    }
                    btn_convert.Enabled = false;
                    ConvertClick = false;
                    lbl_conversionstatus.Select();
                    return;
                }

                // Raised only after every check above has passed.
                m2m2UartTransferClass.isLogConvertorProgress = true;

                // Only the parse thread is started here; when JSON-to-CSV is also checked, the
                // thread chains into CSV after a successful parse.
                if (cb_m2m2_json.Checked)
                {
                    if ((textBox1.Text != "" && (filetype == ".m2m2" || filetype == ".LOG")))
                    {

                        pb_conversion.Visible = true;
                        lbl_progress.Visible = true;
                        IsJsonConvert = true;
                        IsCSVConvert = false;
                        InputFIle1.Enabled = false;
                        converted_file = "M2M2 to JSON";
                        ThreadStart();


                    }
                }
                // CSV-only path, valid for .json input. A log file with only CSV checked cannot
                // normally arrive here, because cb_json_csv_CheckedChanged unchecks that box.
                if (cb_json_csv.Checked && !cb_m2m2_json.Checked)
                {
                    if ((textBox1.Text != "" && filetype == ".json"))
                    {
                        cb_m2m2_json.Enabled = false;
                        cb_json_csv.Enabled = false;
                        btn_convert.Enabled = false;
                        InputFIle1.Enabled = false;
                        m_csvwriter = new csv_writerClass();
                        m_csvwriter.isConvertorEnabled = true;
                        string convert_status_text = "JSON - CSV Conversion in progress...";
                        this.BeginInvoke(new SetTextCallback(SetText), new object[] { convert_status_text });
                        string path1 = File_Name + "//" + "CSV";

                        pb_conversion.Visible = true;
                        lbl_progress.Visible = true;
                        m_csvwriter.converterEnable = true;
                        // Same single-handler timer setup as ThreadStart, needed because this path
                        // does not go through ThreadStart.
                        progress_timer.Tick -= new System.EventHandler(timer_Tick);
                        progress_timer.Tick += new System.EventHandler(timer_Tick);
                        progress_timer.Interval = 10;
                        progress_timer.Start();
                        IsJsonConvert = false;
                        IsCSVConvert = true;
                        converted_file = "JSON to CSV";
                        // Clears a stop request left by an earlier FormClosing, since this writer
                        // is new but the flag is read by Compute_Json.
                        m_csvwriter.isConversionStopped = false;
                        d = new LogConversion_Delegate(m_csvwriter.Compute_Json);
                        R = d.BeginInvoke(File_Name, new AsyncCallback(CSVconversionCompleted), null);

                        lbl_conversionstatus.Select();


                    }
                    else
                    {
                        // Reached for, e.g., a .m2m2 file when CSV stays checked after M2M2 to
                        // JSON was unchecked. The shared flag raised above is cleared again here.
                        MetroMessageBox.Show(this, "Please select proper file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cb_json_csv.Enabled = true;
                        cb_m2m2_json.Enabled = true;
                        ConvertClick = false;
                        lbl_conversionstatus.Select();
                        m2m2UartTransferClass.isLogConvertorProgress = false;
                        return;

                    }
                }
                lbl_conversionstatus.Select();


            }
            catch (Exception ex)
            {

                System.Console.WriteLine("****Exception occurred at btn_json2csv_csharp_Click****" + ex);

            }
        }

        /// <summary>
        /// For log input, checking JSON-to-CSV alone is undone at once, because CSV needs the JSON
        /// step first. Checking M2M2 to JSON first and then CSV keeps both.
        /// </summary>
        private void cb_json_csv_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                if (cb_json_csv.Checked)
                {
                    pb_conversion.Visible = false;
                    lbl_progress.Visible = false;
                    btn_convert.Enabled = true;
                }

                if ((filetype == ".m2m2" || filetype == ".LOG"))
                {
                    if (cb_json_csv.Checked && !cb_m2m2_json.Checked)
                    {
                        // Setting Checked raises CheckedChanged again; that second pass sees the
                        // box unchecked and changes nothing.
                        cb_json_csv.Checked = false;
                        btn_convert.Enabled = true;
                        pb_conversion.Visible = false;
                        lbl_progress.Visible = false;
                    }

                }
            }
            catch (Exception ex)
            {

                System.Console.WriteLine("****Exception occurred at cb_json_csv_CheckedChanged****" + ex);

            }
        }

        /// <summary>
        /// Checking M2M2 to JSON enables Convert and hides the progress from any earlier run.
        /// </summary>
        private void cb_m2m2_json_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                if (cb_m2m2_json.Checked)
                {
                    btn_convert.Enabled = true;
                    pb_conversion.Visible = false;
                    lbl_progress.Visible = false;
                }
            }
            catch (Exception ex)
            {

                System.Console.WriteLine("****Exception occurred at cb_m2m2_json_CheckedChanged****" + ex);

            }
        }
        #endregion

        #region //Conversion functions

        /// <summary>
        /// Lets worker threads pass SetText to BeginInvoke.
        /// </summary>
        private delegate void SetTextCallback(string text);

        //Update text between threads;
        private void SetText(string text)
        {
            try
            {
                lbl_conversionstatus.Text = text;


                if (text == "")
                {

                    textBox1.Text = "";
                    cb_m2m2_json.Enabled = false;
                    cb_json_csv.Enabled = false;
                    cb_m2m2_json.Checked = false;
                    cb_json_csv.Checked = false;
                    lbl_conversionstatus.Select();
                }

            }
            catch (Exception ex)
            {

                System.Console.WriteLine("****Exception occurred at SetText****" + ex);

            }
        }
        #endregion

        #region // Form layout

        protected override void Dispose(bool disposing)
        {
            // components stays null in this form, so only the base disposal does any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The two single-step buttons are created hidden, and the check boxes
        /// and Convert start disabled until a file and an option are chosen.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(M2M2toJSONForm));
            this.openFileDialog1 = new OpenFileDialog();
            this.pictureBox1 = new PictureBox();
            this.lbl_version = new Label();
            this.lbl_conversionstatus = new Label();
            this.textBox1 = new MetroTextBox();
            this.InputFIle1 = new MetroButton();
            this.btn_ConvertJSON = new MetroButton();
            this.btn_json2csv = new MetroButton();
            this.cb_m2m2_json = new MetroCheckBox();
            this.cb_json_csv = new MetroCheckBox();
            this.btn_convert = new MetroButton();
            this.pb_conversion = new MetroProgressBar();
            this.lbl_progress = new Label();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(3, 63);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(569, 53);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_version
            // 
            this.lbl_version.AutoSize = true;
            this.lbl_version.Location = new Point(17, 127);
            this.lbl_version.Name = "lbl_version";
            this.lbl_version.Size = new Size(13, 13);
            this.lbl_version.TabIndex = 7;
            this.lbl_version.Text = "--";
            // 
            // lbl_conversionstatus
            // 
            this.lbl_conversionstatus.AutoSize = true;
            this.lbl_conversionstatus.Location = new Point(15, 289);
            this.lbl_conversionstatus.Name = "lbl_conversionstatus";
            this.lbl_conversionstatus.Size = new Size(13, 13);
            this.lbl_conversionstatus.TabIndex = 12;
            this.lbl_conversionstatus.Text = "--";
            // 
            // textBox1
            // 
            this.textBox1.CustomButton.Image = null;
            this.textBox1.CustomButton.Location = new Point(185, 1);
            this.textBox1.CustomButton.Name = "";
            this.textBox1.CustomButton.Size = new Size(21, 21);
            this.textBox1.CustomButton.Style = MetroColorStyle.Blue;
            this.textBox1.CustomButton.TabIndex = 1;
            this.textBox1.CustomButton.Theme = MetroThemeStyle.Light;
            this.textBox1.CustomButton.UseSelectable = true;
            this.textBox1.CustomButton.Visible = false;
            this.textBox1.Enabled = false;
            this.textBox1.Lines = new string[0];
            this.textBox1.Location = new Point(32, 159);
            this.textBox1.MaxLength = 32767;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.ScrollBars = ScrollBars.None;
            this.textBox1.SelectedText = "";
            this.textBox1.SelectionLength = 0;
            this.textBox1.SelectionStart = 0;
            this.textBox1.ShortcutsEnabled = false;
            this.textBox1.Size = new Size(207, 23);
            this.textBox1.TabIndex = 14;
            this.textBox1.UseSelectable = true;
            this.textBox1.WaterMarkColor = Color.FromArgb(109, 109, 109);
            this.textBox1.WaterMarkFont = new Font("Segoe UI", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // InputFIle1
            // 
            this.InputFIle1.Location = new Point(262, 159);
            this.InputFIle1.Name = "InputFIle1";
            this.InputFIle1.Size = new Size(87, 28);
            this.InputFIle1.TabIndex = 15;
            this.InputFIle1.Text = "Browse";
            this.InputFIle1.UseSelectable = true;
            this.InputFIle1.Click += new System.EventHandler(this.InputFIle_Click);
            // 
            // btn_ConvertJSON
            // 
            this.btn_ConvertJSON.Location = new Point(333, 193);
            this.btn_ConvertJSON.Name = "btn_ConvertJSON";
            this.btn_ConvertJSON.Size = new Size(15, 23);
            this.btn_ConvertJSON.TabIndex = 16;
            this.btn_ConvertJSON.Text = "M2M2 to JSON";
            this.btn_ConvertJSON.UseSelectable = true;
            this.btn_ConvertJSON.Visible = false;
            this.btn_ConvertJSON.Click += new System.EventHandler(this.ConvertJSON_Click);
            // 
            // btn_json2csv
            // 
            this.btn_json2csv.Location = new Point(333, 222);
            this.btn_json2csv.Name = "btn_json2csv";
            this.btn_json2csv.Size = new Size(16, 23);
            this.btn_json2csv.TabIndex = 17;
            this.btn_json2csv.Text = "JSON to CSV";
            this.btn_json2csv.UseSelectable = true;
            this.btn_json2csv.Visible = false;
            this.btn_json2csv.Click += new System.EventHandler(this.btn_json2csv_csharp_Click);
            // 
            // cb_m2m2_json
            // 
            this.cb_m2m2_json.AutoSize = true;
            this.cb_m2m2_json.Enabled = false;
            this.cb_m2m2_json.Location = new Point(33, 199);
            this.cb_m2m2_json.Name = "cb_m2m2_json";
            this.cb_m2m2_json.Size = new Size(102, 15);
            this.cb_m2m2_json.TabIndex = 18;
            this.cb_m2m2_json.Text = "M2M2 to JSON";
            this.cb_m2m2_json.UseSelectable = true;
            this.cb_m2m2_json.CheckedChanged += new System.EventHandler(this.cb_m2m2_json_CheckedChanged);
            // 
            // cb_json_csv
            // 
            this.cb_json_csv.AutoSize = true;
            this.cb_json_csv.Enabled = false;
            this.cb_json_csv.Location = new Point(33, 226);
            this.cb_json_csv.Name = "cb_json_csv";
            this.cb_json_csv.Size = new Size(89, 15);
            this.cb_json_csv.TabIndex = 19;
            this.cb_json_csv.Text = "JSON to CSV";
            this.cb_json_csv.UseSelectable = true;
            this.cb_json_csv.CheckedChanged += new System.EventHandler(this.cb_json_csv_CheckedChanged);
            // 
            // btn_convert
            // 
            this.btn_convert.Enabled = false;
            this.btn_convert.Location = new Point(261, 215);
            this.btn_convert.Name = "btn_convert";
            this.btn_convert.Size = new Size(87, 34);
            this.btn_convert.TabIndex = 20;
            this.btn_convert.Text = "Convert";
            this.btn_convert.UseSelectable = true;
            this.btn_convert.Click += new System.EventHandler(this.btn_convert_Click);
            // 
            // pb_conversion
            // 
            this.pb_conversion.Location = new Point(223, 279);
            this.pb_conversion.Name = "pb_conversion";
            this.pb_conversion.Size = new Size(100, 23);
            this.pb_conversion.TabIndex = 21;
            this.pb_conversion.Visible = false;
            // 
            // lbl_progress
            // 
            this.lbl_progress.AutoSize = true;
            this.lbl_progress.Location = new Point(328, 286);
            this.lbl_progress.Name = "lbl_progress";
            this.lbl_progress.Size = new Size(13, 13);
            this.lbl_progress.TabIndex = 22;
            this.lbl_progress.Text = "--";
            // 
            // M2M2toJSONForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new Size(373, 315);
            this.Controls.Add(this.lbl_progress);
            this.Controls.Add(this.pb_conversion);
            this.Controls.Add(this.btn_convert);
            this.Controls.Add(this.cb_json_csv);
            this.Controls.Add(this.cb_m2m2_json);
            this.Controls.Add(this.btn_json2csv);
            this.Controls.Add(this.btn_ConvertJSON);
            this.Controls.Add(this.InputFIle1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lbl_conversionstatus);
            this.Controls.Add(this.lbl_version);
            this.Controls.Add(this.pictureBox1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "M2M2toJSONForm";
            this.Resizable = false;
            this.ShadowType = MetroFormShadowType.DropShadow;
            this.Text = "Log Converter ";
            this.FormClosing += new FormClosingEventHandler(this.M2M2toJSONForm_FormClosing);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


    }
}
