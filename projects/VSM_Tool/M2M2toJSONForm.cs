/*
 * Drives a single-window log converter: the user picks a .m2m2, .LOG or .json file, ticks one or
 * both conversion options, and presses Convert. M2M2/LOG to JSON runs on a dedicated background
 * thread through LogParser. JSON to CSV runs asynchronously through a delegate BeginInvoke on
 * csv_writerClass.Compute_Json and finishes in CSVconversionCompleted. Both background paths touch
 * controls only through Invoke or BeginInvoke, and SetText with an empty string is the shared
 * reset that clears the file box and disables both options. Fields filled by the file picker
 * (path, variable, filetype, File_Name, outputfile) must be set before Convert, and the Closing
 * flag suppresses completion dialogs once the form is hidden.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace VSM_Tool
{
    public partial class M2M2toJSONForm : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// path is the picked file; outputfile starts equal to it and is rewritten by the JSON step
        /// to the per-file output location.
        /// </summary>
        string path, outputfile, file_name_format;
        string variable;
        /// <summary>
        /// Single shared instance created when the type is first used; FormClosing hides rather
        /// than disposes it, so it can be shown again through Instance.
        /// </summary>
        static readonly M2M2toJSONForm m_instance = new M2M2toJSONForm();
        string filetype = "";
        /// <summary>
        /// Passed as the first argument to ParseM2M2LogFile on every JSON conversion.
        /// </summary>
        string password = "<PASSWORD>";
        /// <summary>
        /// Shown in lbl_version and also passed to the parser alongside AppVersion.
        /// </summary>
        string version = "1.5.0";
        string AppVersion = "";
        string csv_path = "";
        /// <summary>
        /// Set once Convert is pressed and cleared on each rejected run; FormClosing closes the CSV
        /// writer's file stream only when it is true.
        /// </summary>
        bool ConvertClick;
        /// <summary>
        /// True once the form starts closing; completion code checks it to skip dialogs, and
        /// btn_convert_Click resets it to false.
        /// </summary>
        bool Closing = false;
        M2M2toJSON.LogParser lp = new M2M2toJSON.LogParser();
        /// <summary>
        /// Path handed to Compute_Json: the picked file for a .json input, replaced by outputfile
        /// plus ".json" after a JSON conversion.
        /// </summary>
        string File_Name = "";
        /// <summary>
        /// Raised by ThreadStart and cleared by ThreadStop, so a second ThreadStop call does
        /// nothing.
        /// </summary>
        bool is_conversionthreadactive = false;
        M2M2toJSON.csv_writerClass m_csvwriter = null;
        System.Threading.Thread m_jsonconv;
        /// <summary>
        /// R and d hold the pending asynchronous CSV call; each new CSV conversion overwrites them.
        /// </summary>
        IAsyncResult R = null;
        LogConversion_Delegate d = null;

        /// <summary>
        /// Both options start disabled and unchecked; only InputFIle_Click enables them once a
        /// supported file is chosen.
        /// </summary>
        public M2M2toJSONForm()
        {
            try
            {
                InitializeComponent();
                this.lbl_version.Text = "Version : " + this.version;
                lbl_conversionstatus.Select();
                cb_m2m2_json.Enabled = false;
                cb_m2m2_json.Checked = false;
                cb_json_csv.Enabled = false;
                cb_json_csv.Checked = false;
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }
        
        /// <summary>
        /// Records the chosen file in several fields and decides which conversion options may be
        /// ticked.
        /// </summary>
        private void InputFIle_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                fileDialog.Filter = "M2M2 Files (*.m2m2)|*.m2m2*|Json Files (*.json)|*.json*|LOG files (*.LOG)|*.log*|All Files (*.*)|*.*";
                // FilterIndex is one-based, so 4 preselects the All Files entry.
                fileDialog.FilterIndex = 4;
                fileDialog.RestoreDirectory = true;
                fileDialog.DefaultExt = "dcfg";
                fileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + ".\\SampleCfgs";
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    FileInfo fI = new FileInfo(fileDialog.FileName);
                    // Read-only files are rejected before any field changes, so the previous
                    // selection stays in effect.
                    if (fI.IsReadOnly)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Please file is read-only access", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    path = fileDialog.FileName;
                    filetype = Path.GetExtension(path);
                    variable = Path.GetFileName(path);
                    File_Name = path;
                    outputfile = path;

                    textBox1.Text = variable;
                    string paths = Path.GetDirectoryName(path);
                    csv_path = paths + "//CSV";
                    file_name_format = Path.GetFileName(path);
                    // Example: "run1.m2m2.json" becomes "run1_".
                    file_name_format = file_name_format.Replace(".m2m2.json", "_");                    
                    // Extension checks are case-sensitive: .m2m2 and .LOG allow both options,
                    // .json allows only CSV, and any other extension leaves the checkboxes as they
                    // were, so btn_convert_Click rejects it later.
                    if (textBox1.Text != "" && (filetype == ".m2m2"  || filetype == ".LOG"))
                    {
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

                }
                lbl_conversionstatus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at InputFIle_Click****" + ex);
            }
        }

        /// <summary>
        /// Accessor for the shared form created in the static field.
        /// </summary>
        public static M2M2toJSONForm Instance
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// Handler for the hidden btn_ConvertJSON button; uses the same start condition as the JSON
        /// path of btn_convert_Click.
        /// </summary>
        private void ConvertJSON_Click(object sender, EventArgs e)
        {
            try
            {
                if (textBox1.Text != "" && (filetype == ".m2m2"  || filetype == ".LOG"))
                {
                    this.ThreadStart();
                }
                else
                {
                    MessageBox.Show("Please select .LOG/.m2m2 file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                lbl_conversionstatus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at ConvertJSON_Click****" + ex);
            }
        }

        /// <summary>
        /// Runs ConvertJSON_Background on a new background thread, so it will not keep the process
        /// alive on exit; the flag is raised before Start so ThreadStop sees the thread as active.
        /// </summary>
        public void ThreadStart()
        {
            try
            {
                this.m_jsonconv = new System.Threading.Thread(() => ConvertJSON_Background());
                this.m_jsonconv.Priority = System.Threading.ThreadPriority.Normal;
                this.m_jsonconv.Name = "JSONConversionThread";
                this.m_jsonconv.IsBackground = true;
                this.is_conversionthreadactive = true;
                this.m_jsonconv.Start();
            }
            catch (System.Exception e) { Console.WriteLine("Exception in polling thread stop = " + e); }
        }

        /// <summary>
        /// Waits up to one second for the conversion thread to end and then drops the reference
        /// whatever Join returns.
        /// </summary>
        private void ThreadStop()
        {
            try
            {
                int exitTimer = 1000;
                if (is_conversionthreadactive)
                {
                    this.is_conversionthreadactive = false;
                    try
                    {
                        if (!this.m_jsonconv.Join(exitTimer)) { }
                        this.m_jsonconv = null;
                    }
                    catch (System.Exception e) { Console.WriteLine("Exception in polling thread stop = " + e); }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Runs on the conversion thread: shows progress, builds the output folder, parses the log,
        /// optionally chains the CSV conversion, then asks the user whether to open the folder.
        /// </summary>
        private void ConvertJSON_Background()
        {
            try
            {
                string text = "M2M2 - Json Conversion in progress...";
                this.BeginInvoke(new SetTextCallback(SetText), new object[] { text });
                MethodInvoker methodinvoker_handler = delegate
                {
                    btn_convert.Enabled = false;
                };
                this.BeginInvoke(methodinvoker_handler);
                // Output goes into a folder beside the input, named after the file minus its .m2m2
                // or .LOG suffix. Example: C:\logs\run1.m2m2 gives folder C:\logs\run1\ and
                // outputfile C:\logs\run1\run1.m2m2.
                string outputfiledir = Path.GetDirectoryName(outputfile);
                string outputdir = variable.Replace(".LOG", ".m2m2");
                outputdir = variable.Replace(".m2m2", "");
                outputdir = outputdir.Replace(".LOG", "");
                outputfile = outputfiledir + "\\" + outputdir + "\\" + variable;
                string output_dir = outputfiledir + "\\" + outputdir + "\\" ;
                if (!Directory.Exists(output_dir))
                {
                    Directory.CreateDirectory(output_dir);
                }
                // A result of 0 is treated as success; any other value shows the failure message
                // and resets the form.
                int res = lp.ParseM2M2LogFile(password, path, outputfile, version, AppVersion, 0, 0, false, true);                
                if (res == 0)
                {
                    text = "";
                    string conversion_type = "M2M2 to JSON";
                    // With CSV also ticked, the CSV step is pointed at outputfile plus ".json",
                    // e.g. C:\logs\run1\run1.m2m2.json, and starts without waiting;
                    // CSVconversionCompleted reports its outcome separately.
                    if (cb_json_csv.Checked)
                    {

                        m_csvwriter = new M2M2toJSON.csv_writerClass();
                        File_Name = outputfile + ".json";
                        text = "JSON - CSV Conversion in progress...";
                        this.BeginInvoke(new SetTextCallback(SetText), new object[] { text });
                        string output_csv_dir = File_Name + "//CSV";

                        m_csvwriter.converterEnable = true;
                        d = new LogConversion_Delegate(m_csvwriter.Compute_Json);
                        R = d.BeginInvoke(File_Name, CSVconversionCompleted, null);
                        conversion_type = "M2M2 to JSON and JSON to CSV";
                    }
                    // Without CSV, text is still empty here, so this call resets the form at once;
                    // with CSV it shows the CSV progress message.
                    this.BeginInvoke(new SetTextCallback(SetText), new object[] { text });
                    if (!Closing)
                    {
                        // Invoke blocks this thread until the user answers the dialog on the UI
                        // thread. When Closing is set, no dialog is shown and the thread ends
                        // without calling ThreadStop.
                        DialogResult result = (DialogResult)Invoke(new DialogM2M2toJSONStatusCallback(this.DialogM2M2toJSONStatus), new object[] { conversion_type });
                        if (result == DialogResult.Yes)
                        {
                            try
                            {
                                // Passing a folder path to Process.Start asks the shell to open
                                // that folder.
                                Process.Start(new ProcessStartInfo { FileName = output_dir });
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Problem in File opening" + ex);
                            }
                        }
                        text = "";
                        this.BeginInvoke(new SetTextCallback(SetText), new object[] { text });
                        this.ThreadStop();
                    }
                }
                else
                {
                    this.Invoke((MethodInvoker)delegate { MetroFramework.MetroMessageBox.Show(this, "Conversion is FAILED"); });
                    this.BeginInvoke(new SetTextCallback(SetText), new object[] { "" });
                    this.ThreadStop();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Both dialog helpers are called through Invoke from background threads and return the
        /// user's Yes/No choice.
        /// </summary>
        private DialogResult DialogM2M2toJSONStatus(string converted_file)
        {
            return MetroFramework.MetroMessageBox.Show(this, converted_file + " conversion is completed successfully\nDo you like to open the file", "Converted successfully", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private DialogResult DialogJSONtoCSVStatus()
        {
            return MetroFramework.MetroMessageBox.Show(this, "JSON to CSV conversion is completed successfully\nDo you like to open the file", "Converted successfully", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Reached from other threads through BeginInvoke so it runs on the UI thread. An empty
        /// string doubles as the reset: it clears the file box and disables and unchecks both
        /// options, so a new file must be picked before the next conversion.
        /// </summary>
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
                Console.WriteLine("****Exception occurred at SetText****" + ex);
            }
        }

        /// <summary>
        /// Handler for the hidden btn_json2csv button; starts the same asynchronous Compute_Json
        /// call as btn_convert_Click for a .json selection.
        /// </summary>
        private void btn_json2csv_csharp_Click(object sender, EventArgs e)
        {
            try
            {
                m_csvwriter = new M2M2toJSON.csv_writerClass();
                if (textBox1.Text != "" && filetype == ".json")
                {
                    string text = "JSON - CSV Conversion in progress...";
                    this.BeginInvoke(new SetTextCallback(SetText), new object[] { text });

                    MethodInvoker methodinvoker_handler = delegate
                    {
                        btn_convert.Enabled = true;
                    };
                    this.BeginInvoke(methodinvoker_handler);
                    string output_csv_dir = File_Name + "//CSV";

                    m_csvwriter.converterEnable = true;
                    d = new LogConversion_Delegate(m_csvwriter.Compute_Json);
                    R = d.BeginInvoke(File_Name, CSVconversionCompleted, null);
                }
                else
                {
                    MetroFramework.MetroMessageBox.Show(this, "Please select .json file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                lbl_conversionstatus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at btn_json2csv_csharp_Click****" + ex);
            }
        }

        /// <summary>
        /// Callback run on a worker thread when Compute_Json finishes. It recovers the delegate
        /// from the AsyncResult to call EndInvoke, which returns Compute_Json's result or rethrows
        /// its exception.
        /// </summary>
        public void CSVconversionCompleted(IAsyncResult R)
        {
            try
            {
                bool converted = false;
                try
                {
                    // An exception here leaves converted false, so it is reported the same way as
                    // a false return.
                    converted = ((LogConversion_Delegate)((System.Runtime.Remoting.Messaging.AsyncResult)R).AsyncDelegate).EndInvoke(R);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                // On failure the form is reset and Browse re-enabled; the failure message is
                // skipped once the form is closing.
                if (!converted)
                {
                    this.BeginInvoke(new SetTextCallback(SetText), new object[] { "" });
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        InputFIle1.Enabled = true;
                        if (!Closing)
                            MetroFramework.MetroMessageBox.Show(this, "Conversion is FAILED");
                    });
                    return;
                }
                DialogResult result = DialogResult.No;
                // Example: File_Name C:\logs\run1\run1.m2m2.json gives the folder C:\logs\run1\CSV
                // that is offered to the user.
                string output_csv_dir = Path.GetDirectoryName(File_Name);
                string file_name = Path.GetFileName(File_Name);
                file_name = file_name.Replace(".m2m2.json", "_");
                output_csv_dir = output_csv_dir + "\\CSV";
                string text = "";
                this.BeginInvoke(new SetTextCallback(SetText), new object[] { text });
                // The CSV completion dialog appears only for a CSV-only run, judged by checkbox
                // state at this point; otherwise result stays No and the folder is not opened.
                if (cb_json_csv.Checked && !cb_m2m2_json.Checked && !Closing)
                {
                    result = (DialogResult)this.Invoke(new DialogJSONtoCSVStatusCallback(this.DialogJSONtoCSVStatus), new object[] { });
                }
                // Opening the folder runs on a pool task so this callback does not wait on
                // Process.Start.
                Task.Run(() =>
                {
                    if (result == DialogResult.Yes)
                    {
                        try
                        {
                            Process.Start(new ProcessStartInfo { FileName = output_csv_dir });
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Problem in File opening" + ex);
                        }
                    }
                });
                // Four separate BeginInvoke calls queue in order on the UI thread, leaving both
                // options and Convert disabled and Browse enabled for the next file.
                MethodInvoker methodinvoker_handler = delegate
                {
                    cb_json_csv.Enabled = false;
                };
                this.BeginInvoke(methodinvoker_handler);
                MethodInvoker methodinvoker_handler1 = delegate
                {
                    cb_m2m2_json.Enabled = false;
                };
                this.BeginInvoke(methodinvoker_handler1);
                MethodInvoker methodinvoker_handler2 = delegate
                {
                    InputFIle1.Enabled = true;
                };
                this.BeginInvoke(methodinvoker_handler2);
                MethodInvoker methodinvoker_handler3 = delegate
                {
                    btn_convert.Enabled = false;
                };
                this.BeginInvoke(methodinvoker_handler3);
            }            
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Closing is cancelled and the form hidden, so the singleton survives; pending background
        /// work sees Closing and skips its dialogs. The CSV writer's stream is closed only if
        /// Convert was used.
        /// </summary>
        private void M2M2toJSONForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Closing = true;
                this.BeginInvoke(new SetTextCallback(SetText), new object[] { "" });
                InputFIle1.Enabled = true;
                if (this.ConvertClick)
                {
                    if (this.m_csvwriter != null)
                        this.m_csvwriter.close_filestream();
                }
                this.ThreadStop();
                e.Cancel = true;
                this.Hide();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Validates the selection and options, then starts the JSON thread if that option is
        /// ticked (the thread chains CSV itself), or the CSV-only path for a .json file. Options
        /// are disabled first and re-enabled on each rejection.
        /// </summary>
        private void btn_convert_Click(object sender, EventArgs e)
        {
            try
            {
                Closing = false;
                this.ConvertClick = true;
                cb_json_csv.Enabled = false;                
                cb_m2m2_json.Enabled = false;                
                lp.ConverterEnable = true;
                if (textBox1.Text == "" || (filetype != ".m2m2" && filetype != ".LOG" && filetype != ".json"))
                {
                    MetroFramework.MetroMessageBox.Show(this, "Please select proper file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cb_json_csv.Enabled = true;
                    cb_m2m2_json.Enabled = true;
                    this.ConvertClick = false;
                    lbl_conversionstatus.Select();
                    return;
                }
                else if(!cb_m2m2_json.Checked && !cb_json_csv.Checked)
                {
                    MetroFramework.MetroMessageBox.Show(this, "Please select proper convert option", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cb_json_csv.Enabled = true;
                    cb_m2m2_json.Enabled = true;
                    this.ConvertClick = false;
                    lbl_conversionstatus.Select();
                    return;
                }
                if (cb_m2m2_json.Checked)
                {
                    if (textBox1.Text != "" && (filetype == ".m2m2" || filetype == ".LOG" ))
                    {
                        this.ThreadStart();
                    }                    
                }
                // Only reached for CSV without JSON; Browse and Convert stay disabled until
                // CSVconversionCompleted re-enables Browse.
                if (cb_json_csv.Checked && !cb_m2m2_json.Checked)
                {
                    if(textBox1.Text != "" && filetype == ".json")
                    {
                        cb_m2m2_json.Enabled = false;
                        cb_json_csv.Enabled = false;
                        btn_convert.Enabled = false;
                        InputFIle1.Enabled = false;
                        m_csvwriter = new M2M2toJSON.csv_writerClass();
                        string text = "JSON - CSV Conversion in progress...";
                        this.BeginInvoke(new SetTextCallback(SetText), new object[] { text });                       
                        string output_csv_dir = File_Name + "//CSV";
                        m_csvwriter.converterEnable = true;
                        d = new LogConversion_Delegate(m_csvwriter.Compute_Json);
                        R = d.BeginInvoke(File_Name, CSVconversionCompleted, null);
                        lbl_conversionstatus.Select();
                    }
                    else
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Please select proper file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cb_json_csv.Enabled = true;
                        cb_m2m2_json.Enabled = true;
                        this.ConvertClick = false;
                        lbl_conversionstatus.Select();
                        return;
                    }                    
                }
                lbl_conversionstatus.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at btn_json2csv_csharp_Click****" + ex);
            }
        }

        /// <summary>
        /// For a .m2m2 or .LOG file, ticking CSV while JSON is unticked is undone immediately, so
        /// CSV on such a file can only be chosen together with JSON.
        /// </summary>
        private void cb_json_csv_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_json_csv.Checked)
                {
                    btn_convert.Enabled = true;
                }
                if (filetype == ".m2m2" || filetype == ".LOG")
                {
                    if (cb_json_csv.Checked && !cb_m2m2_json.Checked)
                    {
                        cb_json_csv.Checked = false;
                        btn_convert.Enabled = true;
                    }
                }                
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at cb_json_csv_CheckedChanged****" + ex);
            }
        }

        /// <summary>
        /// Ticking either option enables Convert; unticking never disables it, leaving
        /// btn_convert_Click to reject a run with no option chosen.
        /// </summary>
        private void cb_m2m2_json_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if(cb_m2m2_json.Checked)
                    btn_convert.Enabled = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at cb_m2m2_json_CheckedChanged****" + ex);
            }
        }
    }
}
