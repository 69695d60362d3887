/*
 * Runs the PPG form's window lifecycle, graph context-menu options, data logging and slot-mode
 * sync. Logging goes through OnLogging. Starting builds a timestamped .m2m2 file name and folder
 * tree, then turns on raw-data saving. Stopping closes the raw writer, converts the file to JSON
 * synchronously, then converts the JSON to CSV asynchronously; CSVconversionCompleted prunes the
 * CSV files and a one-shot timer clears the status text. Many branches test driverclass.chipid:
 * the three CHIP400x/CHIP410x IDs use highlevelwindow_CL, and every other chip uses
 * highlevelwindow. Slot modes flow both ways: slotmode_change reads a device register into the
 * slot combo boxes, and UpdateSettings maps combo strings onto uarttransferclass slot-mode fields.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using ZedGraph;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Globalization;

namespace Analog.Views
{
    public partial class PPG : TemplateViewClass
    {
        #region PPG view handlers

        /// <summary>
        /// Runs when the user closes the form. The ADXL stop flag and the HR-stage flag are set
        /// before anything that can throw, so they change even if a later step fails. Any exception
        /// is only written to the console, and the close still goes ahead or stays cancelled as
        /// already decided.
        /// </summary>
        private void PPG_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {

                uarttransferclass.IsADXLStopped = true;

                is_HRStage_registers_updated = false;
                // Unless finalDestroy is set, the close is cancelled so the form object stays
                // alive for later reuse. The clean-up below still runs either way.
                if (!finalDestroy)
                {
                    e.Cancel = true;
                }
                driverclass.is_ppgopen = false;
             

                // Which high-level window to close depends on the chip family. For the three
                // listed chip IDs, highlevelwindow_CL is closed only when the ADPD high-level flag
                // says it is open. For other chips, highlevelwindow is closed and its open flag is
                // cleared by hand.
                if (driverclass.chipid == (uarttransferclass.CHIP400x) || driverclass.chipid == (uarttransferclass.CHIP410x) || driverclass.chipid == (uarttransferclass.CHIP410x_0xc1))
                {
                    if (uarttransferclass.is_adpd_highlevel_opened == true)
                        highlevelwindow_CL.Close();
                }
                else
                {
                    if(highlevelwindow.IsWindowOpen)
                    {
                        highlevelwindow.Close();
                        highlevelwindow.IsWindowOpen = false;
                    }
                }

                // Clearing is_xmlinitialized means the XML set-up is treated as not done the next
                // time the view is used.
                uarttransferclass.is_xmlinitialized = false;
                if (ppgDebugview.isDebugOpen == true)
                    ppgDebugview.Close();

            }
            catch (Exception ae)
            {
                Console.WriteLine("**** Exception occurred in PPG_FormClosing ****" + ae.Message);
            }
        }

        /// <summary>
        /// Chips outside the three listed IDs open configuration through the same handler as the
        /// switch-view button, passing null sender and args. The listed chips use
        /// OpenConfiguration_CL instead.
        /// </summary>
        protected override void ConfigurationOpen()
        {
            if ((driverclass.chipid != uarttransferclass.CHIP400x) && (driverclass.chipid != uarttransferclass.CHIP410x) && driverclass.chipid != (uarttransferclass.CHIP410x_0xc1))
                OnSwitchView_Click(null, null);
            else
                OpenConfiguration_CL();
        }

        /// <summary>
        /// isLogEnabled is stored before OnLogging runs, so it holds the requested state even when
        /// OnLogging does nothing (for example, a start request while play is not active).
        /// </summary>
        protected override void LogControl(bool status)
        {
            isLogEnabled = status;
            OnLogging(status);
        }
        protected override void UDPControl(bool status)
        {
            base.UDP_Transfer(status);
        }

        /// <summary>
        /// Uses the same steps as Btn_consoleview_Click. The singleton debug view is shown, then
        /// Initialize_window is called, then it is brought to the front. The three flags are set
        /// only after those calls succeed; if one of them throws, the flags keep their old values.
        /// </summary>
        protected override void DebugOpen()
        {
            try
            {
                ppgDebugview = PPG_DebugView.Instance;
                ppgDebugview.Show();
                ppgDebugview.Initialize_window();
                ppgDebugview.BringToFront();
                uarttransferclass.is_ppg_highlevel_opened = true;
                isHighlevelopen = true;
                ppgDebugview.isDebugOpen = true;
                showconsolewindow = true;
            }
            catch (Exception ae)
            {
                Console.WriteLine("**** Exception occurred in btn_consoleview_Click ****" + ae.Message);
            }
        }

        /// <summary>
        /// Console-view button handler. It uses the same sequence and flag updates as DebugOpen, so
        /// a change to one should be copied to the other.
        /// </summary>
        private void Btn_consoleview_Click(object sender, EventArgs e)
        {
            try
            {

                ppgDebugview = PPG_DebugView.Instance;
                ppgDebugview.Show();
                ppgDebugview.Initialize_window();
                ppgDebugview.BringToFront();
                uarttransferclass.is_ppg_highlevel_opened = true;
                isHighlevelopen = true;
                ppgDebugview.isDebugOpen = true;
                showconsolewindow = true;

            }
            catch (Exception ae)
            {
                Console.WriteLine("**** Exception occurred in btn_consoleview_Click ****" + ae.Message);
            }
        }

        /// <summary>
        /// Tracks the active tab by its caption text. Only "PPG" and "HRV" change currentTabName;
        /// any other caption leaves the previous value.
        /// </summary>
        private void Ppg_tabcontrol_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.Equals(ppgTabcontrol.TabPages[ppgTabcontrol.SelectedIndex].Text, "PPG"))
                    currentTabName = "PPG";
                else if (string.Equals(ppgTabcontrol.TabPages[ppgTabcontrol.SelectedIndex].Text, "HRV"))
                {
                    currentTabName = "HRV";
                    // On the HRV tab, the progress bar is shown only while a run is part-way
                    // through, with a value strictly between 0 and 100. A bar at 0 or 100 keeps
                    // its current visibility.
                    if (toolStripProgressBar1.Value > 0 && toolStripProgressBar1.Value < 100)
                    {
                        this.toolStripProgressBar1.Visible = true;
                    }
                }
            }
            catch (Exception ae)
            {
                Console.WriteLine("**** Exception occurred in ppg_tabcontrol_SelectedIndexChanged ****" + ae.Message);
            }
        }

        /// <summary>
        /// Applies a new rolling-buffer sample count from the context-menu NumericUpDown. If the
        /// sender is not a NumericUpDown, the null cast throws and the exception is only logged, so
        /// nothing changes.
        /// </summary>
        private void zedGraph_ADPD_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {
                int sampleCount = (int)(sender as NumericUpDown).Value;
                if (zedGraphADPD.IsScaleSeconds == true)
                {
                    double x = 0.0;
                    if ((driverclass.chipid == uarttransferclass.CHIP400x) || driverclass.chipid == (uarttransferclass.CHIP410x) || driverclass.chipid == (uarttransferclass.CHIP410x_0xc1))
                        x = highlevelwindow_CL.datarate;
                    else
                        x = highlevelwindow.datarate;

                    // In seconds scaling, the window must hold more than one second of samples.
                    // Example: with datarate 100, a count of 100 or less shows the warning and
                    // falls back to the current rollingBufferSize, while 101 is accepted.
                    if (sampleCount <= x)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        sampleCount = rollingBufferSize;
                    }
                }

                rollingBufferSize = sampleCount;
                zedGraphADPD.SampleCountValue = rollingBufferSize;
            }
            catch (Exception e1)
            {
                Console.WriteLine(e1.Message);
            }

        }

        /// <summary>
        /// Exactly one of the three width flags is set on both graphs, ADPD and HR. The width index
        /// follows the menu item: Thin gives 1, Medium gives 2, and any other name is treated as
        /// thick and gives 3. If the item is unchecked, every flag stays false and the index stays
        /// 0.
        /// </summary>
        private void zedGraph_ContextMenuLineWidth(object sender, EventArgs e)
        {
            RadioButton lineWidthMenuItem = (RadioButton)sender;
            int lineWidthIndex = 0;
            this.zedGraphADPD.IsLineThin = false;
            this.zedGraphADPD.IsLineMedium = false;
            this.zedGraphADPD.IsLineThick = false;
            this.zedGraphHR.IsLineThin = false;
            this.zedGraphHR.IsLineMedium = false;
            this.zedGraphHR.IsLineThick = false;

            if (lineWidthMenuItem.Name == "Thin")
            {
                if (lineWidthMenuItem.Checked)
                {
                    lineWidthIndex = 1;
                    this.zedGraphADPD.IsLineThin = true;
                    this.zedGraphHR.IsLineThin = true;
                }
            }
            else if (lineWidthMenuItem.Name == "Medium")
            {
                if (lineWidthMenuItem.Checked)
                {
                    lineWidthIndex = 2;
                    this.zedGraphADPD.IsLineMedium = true;
                    this.zedGraphHR.IsLineMedium = true;
                }
            }
            else
            {
                if (lineWidthMenuItem.Checked)
                {
                    lineWidthIndex = 3;
                    this.zedGraphADPD.IsLineThick = true;
                    this.zedGraphHR.IsLineThick = true;
                }
            }
            ChangeLineWidth(lineWidthIndex);
        }

        /// <summary>
        /// The chosen width is copied onto the five curves only while play is active
        /// (driverclass.is_ppg_playclicked). Otherwise only the graph flags set by the caller
        /// record the choice. Example: Medium checked during play sets Line.Width to 2 on lineA,
        /// the X/Y/Z lines and hRLine.
        /// </summary>
        private void ChangeLineWidth(int cmbThicknessIndex)
        {
            try
            {
                if (driverclass.is_ppg_playclicked)
                {
                    lineA.Line.Width = cmbThicknessIndex;
                    lineXdata.Line.Width = cmbThicknessIndex;
                    lineYdata.Line.Width = cmbThicknessIndex;
                    lineZdata.Line.Width = cmbThicknessIndex;
                    hRLine.Line.Width = cmbThicknessIndex;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ChangeLineWidth API = " + e);
            }
        }

        /// <summary>
        /// The ADPD and HR menu handlers share one routine, passing in their own graph control,
        /// pane and GraphType.
        /// </summary>
        private void zedGraphADPD_ContextMenuScale(object sender, EventArgs e)
        {
            initXAxisOnzedgraphMenuClicked(sender, zedGraphADPD, dataXYPaneADPD, GraphType.ADPD);
        }

        private void zedGraphHR_ContextMenuScale(object sender, EventArgs e)
        {
            initXAxisOnzedgraphMenuClicked(sender, zedGraphHR, dataXYPaneHR, GraphType.HR);
        }

        /// <summary>
        /// The time step per sample is the inverse of the output data rate, on the window that
        /// matches the chip family. Example: a datarate of 100 gives timeinsec_inc = 0.01 s.
        /// Because 1.0 forces floating-point division, a datarate of 0 gives infinity rather than
        /// an exception.
        /// </summary>
        protected void CalculateTimeinsecInc()
        {

            try
            {
                if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid == (uarttransferclass.CHIP410x_0xc1))
                {
                    highlevelwindow_CL.timeinsec_inc = 1.0 / highlevelwindow_CL.datarate;
                }
                else
                {
                    highlevelwindow.timeinsec_inc = 1.0 / highlevelwindow.datarate;

                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CalculateTimeinsecIncrement in PPG Class = " + e);
            }

        }

        /// <summary>
        /// The parameters zedGraphADPD and dataXYPaneADPD hide the form fields with the same names.
        /// Inside this method they refer to whichever graph the caller passed in, which may be the
        /// HR graph.
        /// </summary>
        private void initXAxisOnzedgraphMenuClicked(object sender, ZedGraphControl zedGraphADPD, GraphPane dataXYPaneADPD, GraphType eGraphType)
        {

            try
            {
                RadioButton scaleMenuItem = (RadioButton)sender;

                if (scaleMenuItem.Name == "Seconds")
                {
                    double x1 = 0.0;
                    if ((driverclass.chipid == uarttransferclass.CHIP400x) || driverclass.chipid == (uarttransferclass.CHIP410x) || driverclass.chipid == (uarttransferclass.CHIP410x_0xc1))
                        x1 = highlevelwindow_CL.datarate;
                    else
                        x1 = highlevelwindow.datarate;

                    // Switching to seconds needs rollingBufferSize to be greater than the
                    // datarate. Example: a buffer of 100 at datarate 200 is rejected. The graph is
                    // forced back to sample scaling, its axis is titled with strSamples, and the
                    // method returns early.
                    if (rollingBufferSize <= x1)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        zedGraphADPD.IsScaleSeconds = false;
                        zedGraphADPD.IsScaleSamples = true;
                        if (zedGraphADPD.IsScaleSeconds)
                            dataXYPaneADPD.XAxis.Title.Text = strSeconds;
                        else
                            dataXYPaneADPD.XAxis.Title.Text = strSamples;
                        base.UpdateGraph_XAxis(eGraphType, false);
                        return;
                    }

                    // UpdateGraph_XAxis is called before the scale flags change, so when it runs,
                    // the control still reports the old scale.
                    base.UpdateGraph_XAxis(eGraphType, true);
                    zedGraphADPD.IsScaleSamples = false;
                    zedGraphADPD.IsScaleSeconds = true;

                }
                else if (scaleMenuItem.Name == "Samples")
                {
                    base.UpdateGraph_XAxis(eGraphType, false);
                    zedGraphADPD.IsScaleSeconds = false;
                    zedGraphADPD.IsScaleSamples = true;
                }
                // The axis title is set from the final flag state. A menu item named neither
                // "Seconds" nor "Samples" only refreshes the title.
                if (zedGraphADPD.IsScaleSeconds)
                    dataXYPaneADPD.XAxis.Title.Text = strSeconds;
                else
                    dataXYPaneADPD.XAxis.Title.Text = strSamples;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in initCTROnzedgraphMenuClicked API in Smoke.cs " + e);
            }

        }
        #endregion //PPG Class-End

        #region PPG FILE WRITE
        /// <summary>
        /// Entry point for starting and stopping logging. The application type is set to SYSTEM for
        /// the whole call. A start request is ignored unless play is active. The wait cursor is
        /// restored after the try/catch, so it resets even when a step throws.
        /// </summary>
        private void OnLogging(bool status)
        {

            GenerateM2M2Commands.ApplicationType = (M2M2CommandSerializer.APPLICATION_TYPE)M2M2CommandSerializer.APPLICATION_CLIENT_TYPE.SYSTEM;
            Cursor.Current = Cursors.WaitCursor;

            try
            {

                if (status && driverclass.is_ppg_playclicked)
                {
                    // The VSM_TYPE app setting picks the path. OPTICAL builds the local log file
                    // set and locks graph options. Any other value only marks PPG in LogLocal and
                    // subscribes to the device stream (FS_Subscribe), unless is_no_ps is set.
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        InitiatePPGLog();
                        UIControlOnLogging(status);
                    }
                    else
                    {
                        uarttransferclass.LogLocal.IsPPG = true;
                        if (!(uarttransferclass.is_no_ps))
                            uarttransferclass.FS_Subscribe();
                    }

                }
                else if (!status)
                {
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        // csv_Adpd is invoked before and after the stop work, and nothing happens
                        // if no handler is attached.
                        uarttransferclass.csv_Adpd?.Invoke();
                        // When is_no_ps is set, No_ps_stoplogging sets is_LogPPGEnable_Stop to
                        // true. The block below is then skipped, so PPG is not cleared or
                        // unsubscribed twice. The flag is reset to false right after, ready for
                        // the next stop.
                        No_ps_stoplogging();

                        if (!uarttransferclass.is_LogPPGEnable_Stop)
                        {
                            uarttransferclass.LogLocal.IsPPG = false;
                            if (!(uarttransferclass.is_no_ps))
                                uarttransferclass.FS_UnSubscribe();
                        }
                        TemplateViewClass.current_FSfilename = "";
                        uarttransferclass.is_LogPPGEnable_Stop = false;

                        uarttransferclass.csv_Adpd?.Invoke();
                        UIControlOnLogging(status);

                    }
                    else
                    {

                        // On the non-OPTICAL stop path, PPG is cleared and unsubscribed only when
                        // no earlier stop has already set is_LogPPGEnable_Stop. The flag is then
                        // reset in every case.
                        if (!uarttransferclass.is_LogPPGEnable_Stop)
                        {
                            uarttransferclass.LogLocal.IsPPG = false;
                            if (!(uarttransferclass.is_no_ps))
                                uarttransferclass.FS_UnSubscribe();
                        }

                        uarttransferclass.is_LogPPGEnable_Stop = false;
                    }

                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception " + e);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Builds every path for a new log from current_FSfilename and turns on raw-data saving. If
        /// any step throws, the message is logged and the later steps are skipped, including
        /// setting is_save_rawdata. The status text changes only while play is active.
        /// </summary>
        private void InitiatePPGLog()
        {
            try
            {

                if (driverclass.is_ppg_playclicked)
                {
                    toolStripLoggingStatus.Text = "Logging Started...";
                    uarttransferclass.adpd_logStatus = "Logging Started...";
                }

                // With is_no_ps set, the name is made locally. It is MMdd followed by the number
                // formed from HHmm plus the tens digit of the seconds, written in hex and
                // left-padded to four digits. Example: 14:02:37 gives 14023, which is 0x36C7, so
                // "1114" + "36C7" gives "111436C7.m2m2". The largest value, 23595, is 0x5C2B, so
                // four hex digits are always enough. Without is_no_ps, the name set elsewhere is
                // used.
                if (uarttransferclass.is_no_ps)
                {

                    Cursor.Current = Cursors.WaitCursor;
                    DateTime fsfile_dt = DateTime.Now;
                    string fsfile_fname_date = fsfile_dt.ToString("MMdd");
                    string fsfile_dt_time = fsfile_dt.ToString("HHmm");

                    string fsfile_dt_secs = fsfile_dt.ToString("ss");
                    Int16 fsfile_secs = Convert.ToInt16(fsfile_dt_secs);
                    fsfile_secs = (Int16)(fsfile_secs / 10);
                    fsfile_dt_time = fsfile_dt_time + fsfile_secs.ToString();
                    Int64 fsfile_dt_long_time = Convert.ToInt64(fsfile_dt_time);
                    string fsfile_dt_hex_time = fsfile_dt_long_time.ToString("X").PadLeft(4, '0');
                    fsfile_dt_hex_time = fsfile_fname_date + fsfile_dt_hex_time;
                    fsfile_dt_hex_time = Path.ChangeExtension(fsfile_dt_hex_time, ".m2m2");
                    TemplateViewClass.current_FSfilename = fsfile_dt_hex_time;

                    TemplateViewClass.TempDir = Path.GetTempPath();

                    TemplateViewClass.LogDir = uarttransferclass.LogDir;
                }


                // Embedded NUL characters are stripped and a .LOG extension becomes .m2m2. The
                // name must then have at least eight characters, with hex digits in positions 4 to
                // 7, or the parsing below throws.
                TemplateViewClass.current_FSfilename = TemplateViewClass.current_FSfilename.Replace("\0", ""); ;
                TemplateViewClass.current_FSfilename = TemplateViewClass.current_FSfilename.Replace(".LOG", ".m2m2");

                //Extracting time part from m2m2 file name like 1114020016.m2m2
                TemplateViewClass.time = TemplateViewClass.current_FSfilename.Substring(4, 4);
                Console.WriteLine("time: " + TemplateViewClass.time);

                // Reverses the hex encoding. "36C7" gives 14023, padded to five digits. The format
                // "HHmms" then reads 14:02 plus a single seconds digit of 3. "hhmmtt" formats that
                // as 0202 with the current culture's PM designator.
                int decValue = Convert.ToInt32(TemplateViewClass.time, 16);
                TemplateViewClass.time = decValue.ToString().PadLeft(5, '0');
                DateTime myTime_format = DateTime.ParseExact(TemplateViewClass.time, "HHmms", CultureInfo.InstalledUICulture);
                string time = myTime_format.ToString("hhmmtt");

                //Extracting date part from m2m2 file name like 1114020016.m2m2
                TemplateViewClass.date = TemplateViewClass.current_FSfilename.Substring(0, 4);
                // ParseExact with "MMdd" takes the year from the current date, so the "yyMMdd"
                // folder prefix always uses the current year.
                DateTime myDate_format = DateTime.ParseExact(TemplateViewClass.date, "MMdd", CultureInfo.InstalledUICulture);
                string date = myDate_format.ToString("yyMMdd");

                // The folder name has the form date_time_basename, for example yyMMdd +
                // "_0202PM_111436C7". The raw .m2m2 file goes in this folder, JSON output in its
                // JSON subfolder, and CSV output in its CSV subfolder, whose path keeps a trailing
                // backslash.
                TemplateViewClass.FolderName = date + "_" + time + "_" + TemplateViewClass.current_FSfilename.Replace(".m2m2", "");
                Console.WriteLine("current_FSfilename-----------------" + TemplateViewClass.current_FSfilename);

                TemplateViewClass.FS_In_tempFilePath = TemplateViewClass.TempDir + @"VSM_LOGS\" + TemplateViewClass.current_FSfilename;
                TemplateViewClass.FS_In_FilePath = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName + "\\" + TemplateViewClass.current_FSfilename;
                TemplateViewClass.logFolder = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName;
                TemplateViewClass.FS_Out_FilePath = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName + "\\JSON\\" + TemplateViewClass.current_FSfilename;
                TemplateViewClass.fsout = TemplateViewClass.LogDir + "\\" + TemplateViewClass.FolderName + "\\CSV\\";
                TemplateViewClass.FS_In_FilePath_Cancel = TemplateViewClass.FS_In_FilePath;

                // The parent folders of the JSON output path, the raw input path and the temporary
                // copy path are created before saving is turned on. CreateDirectory does nothing
                // if a folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(TemplateViewClass.FS_Out_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(TemplateViewClass.FS_In_FilePath));
                Directory.CreateDirectory(Path.GetDirectoryName(TemplateViewClass.FS_In_tempFilePath));

                // The raw writer is pointed at FS_In_FilePath before is_save_rawdata turns saving
                // on, so the file path is in place when saving starts.
                uarttransferclass.save_rawdata_path = TemplateViewClass.FS_In_FilePath;

                Cursor.Current = Cursors.Default;

                uarttransferclass.is_save_rawdata = true;

                uarttransferclass.LogLocal.IsPPG = true;
                if (!(uarttransferclass.is_no_ps))
                    uarttransferclass.FS_Subscribe();

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

        }

        private void UIControlOnLogging(bool logEnable)
        {
            if (logEnable)
            {

                // Unit, offset and capacitance options are locked while logging. On stop, Unit is
                // enabled again only when IsQoffset is false.
                zedGraphADPD.IsUnitEnabled = false;
                zedGraphADPD.IsOffsetEnabled = false;
                zedGraphADPD.IsCapacitanceEnabled = false;
            }
            else
            {

                zedGraphADPD.IsOffsetEnabled = true;
                if (!zedGraphADPD.IsQoffset)
                    zedGraphADPD.IsUnitEnabled = true;

                zedGraphADPD.IsCapacitanceEnabled = true;
            }
        }

        /// <summary>
        /// Stop-side processing, used only when is_no_ps is set. It clears raw saving and PPG local
        /// logging, then sets is_LogPPGEnable_Stop so OnLogging skips its own unsubscribe. It also
        /// switches the application type to PHYSICAL_SENSORS.
        /// </summary>
        public void No_ps_stoplogging()//Converting the bin format to json format
        {
            is_conversion_started = false;
            M2M2toJSON.csv_writerClass csv_gen = null;


            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (uarttransferclass.is_no_ps)
                {

                    uarttransferclass.is_save_rawdata = false;

                    GenerateM2M2Commands.ApplicationType = (M2M2CommandSerializer.APPLICATION_TYPE)M2M2CommandSerializer.APPLICATION_CLIENT_TYPE.PHYSICAL_SENSORS;

                    uarttransferclass.LogLocal.IsPPG = false;
                    uarttransferclass.is_LogPPGEnable_Stop = true;
                    if (!uarttransferclass.is_save_rawdata)//Logging stop  get closed
                    {

                        // The JSON step runs only when a raw writer exists. The writer is closed
                        // and set to null first, so the file is complete before ParseM2M2LogFile
                        // reads save_rawdata_path and writes FS_Out_FilePath. This call blocks the
                        // UI thread until it finishes.
                        if (uarttransferclass.rawdataFileWriter != null)
                        {
                            uarttransferclass.rawdataFileWriter.Close();
                            uarttransferclass.rawdataFileWriter = null;

                            Cursor.Current = Cursors.WaitCursor;
                            // is_conversion_started is set only while play is active. It controls
                            // whether each stage's status text is shown, both here and in
                            // CSVconversionCompleted.
                            if (driverclass.is_ppg_playclicked)
                            {
                                toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion is in progress...";
                                is_conversion_started = true;
                                this.Refresh();
                            }
                            uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, TemplateViewClass.FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);
                            if (is_conversion_started)
                            {
                                toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion Completed.";
                            }
                            Cursor.Current = Cursors.Default;
                        }

                        Update(true);
                        if (is_conversion_started)
                        {
                            toolStripLoggingStatus.Text = "JSON TO CSV Conversion is in progress...";
                        }
                        // The JSON to CSV step runs asynchronously: Compute_Json is started
                        // through the delegate's BeginInvoke on FS_Out_FilePath plus ".json".
                        // CSVconversionCompleted runs when it finishes, and the result handle is
                        // kept in R.
                        csv_gen = new M2M2toJSON.csv_writerClass();
                        d = csv_gen.Compute_Json;
                        string fspath = TemplateViewClass.FS_Out_FilePath + ".json";
                        R = d.BeginInvoke(fspath, new AsyncCallback(CSVconversionCompleted), null);
                        // The Tick handler is removed and then added again, so repeated stops
                        // leave exactly one time_Tick attached. The timer fires once after 10
                        // seconds.
                        logTimer.Tick -= new EventHandler(time_Tick);
                        logTimer.Tick += new EventHandler(time_Tick);
                        logTimer.Interval = 10000;
                        logTimer.Start();
                    }

                }
            }
            catch (Exception ag)
            {

                Console.WriteLine(ag.Message);
            }
        }

        /// <summary>
        /// One-shot status clean-up. The ADPD status labels are cleared only if the last status was
        /// conversion completed or logging started. The ADXL device view is refreshed when its
        /// conversion is done, and the timer then stops itself.
        /// </summary>
        public void time_Tick(object sender, EventArgs e)
        {
            try
            {
                m_views = ViewsMEFHandler.Instance;
                if (uarttransferclass.adpd_logStatus == "JSON TO CSV Conversion Completed." || uarttransferclass.adpd_logStatus == "Logging Started...")
                {
                    toolStripLoggingStatus.Text = "";
                    toolStripLoggingOpen.Text = "";
                }

                if (uarttransferclass.adxl_logStatus == "JSON TO CSV Conversion Completed.")
                {
                    m_views.Update("ADXL Device", true);
                }
                logTimer.Stop();
            }
            catch (Exception e1)
            {
                Console.WriteLine("time_tick", e1.Message);
            }
        }

        /// <summary>
        /// Runs when the asynchronous CSV conversion ends. If this stop showed progress, the
        /// completed status and the open-log prompt are shown and is_conversion_started is reset.
        /// The CSV folder is then pruned unless Keep_CSVSubFiles is set.
        /// </summary>
        public void CSVconversionCompleted(IAsyncResult R)
        {
            string str1 = "Combine";
            string str2 = "Summary";
            string str3 = "PPGAppStream";
            string str4 = "SyncPPGAppStream";
            m_views = ViewsMEFHandler.Instance;

            try
            {
                if (is_conversion_started)
                {
                    toolStripLoggingStatus.Text = "JSON TO CSV Conversion Completed.";
                    uarttransferclass.adpd_logStatus = "JSON TO CSV Conversion Completed.";
                    toolStripLoggingOpen.Text = "Click to open log";
                    is_conversion_started = false;
            }

                string[] files = System.IO.Directory.GetFiles(@TemplateViewClass.fsout);
                
                // A file is deleted unless its full path contains, ignoring case, at least one of
                // Combine, Summary, PPGAppStream or SyncPPGAppStream. Example: a path ending
                // "...Summary.csv" is kept, while one matching none of the four is deleted.
                if (!(uarttransferclass.Keep_CSVSubFiles))
                {
                    foreach (string file in files)
                    {
                        if (file != null)
                        {
                            if ((!(file.ToUpper().Contains(str1.ToUpper())) && !(file.ToUpper().Contains(str2.ToUpper())) && !(file.ToUpper().Contains(str3.ToUpper())) && !(file.ToUpper().Contains(str4.ToUpper()))))
                                System.IO.File.Delete(file);
                        }
                        else
                            Console.WriteLine("files not available to delete");
                    }
                    Cursor.Current = Cursors.Default;
                }

            }
            catch (Exception ea)
            {
                Console.WriteLine("file deletion problem", ea);
            }
        }

        #endregion //PPG File write-End

        #region Inherited APIs
        /// <summary>
        /// Applies slot modes chosen in the high-level window. Nothing is remapped unless
        /// highlevelwindow.is_slotmode_change is set. var1 drives slot A and var2 drives slot B,
        /// and an unknown string is only logged. The view refresh at the end always runs.
        /// </summary>
        public void UpdateSettings(string var1, string var2)
        {
            if (highlevelwindow.is_slotmode_change)
            {
                switch (var1)
                {

                    case "ADPDDrv_4CH_16":
                        slotA_4Ch_16Update();

                        break;
                    case "ADPDDrv_4CH_32":
                        slotA_4Ch_32Update();

                        break;

                    case "ADPDDrv_SUM_16":
                        slotA_Sum_16Update();

                        break;

                    case "ADPDDrv_SUM_32":
                        slotA_Sum_32Update();

                        break;

                    case "ADPDDrv_SLOT_OFF":

                        slotA_OffUpdate();

                        break;
                    default:
                        Console.WriteLine("Something went crazy from High Level view Delegate");
                        break;

                }  //End of switch

                switch (var2)
                {

                    case "ADPDDrv_4CH_16":

                        slotB_4Ch_16Update();                      

                        break;
                    case "ADPDDrv_4CH_32":

                        slotB_4Ch_32Update();
                        
                        break;
                    case "ADPDDrv_SUM_16":

                        slotB_Sum_16Update();
                                                
                        break;

                    case "ADPDDrv_SUM_32":

                        slotB_Sum_32Update();

                        break;

                    case "ADPDDrv_SLOT_OFF":

                        slotB_OffUpdate();

                        break;
                    default:
                        Console.WriteLine("Something went crazy from High Level view Delegate");
                        break;

                }  //End of switch

            }

            adpd_ViewRefreshUpdate();
        }

        //Read Slot A Slot B mode DCB
        public void slotmode_change()
        {

            try
            {
                int reg_value = 0, slotmode = 0;
                byte[] read_reg = new byte[2];
                byte[] cmd_arr = new byte[1];
                cmd_arr[0] = (byte)0x11;
                VerifyChildObject();
                generateM2M2Commands.ApplicationType = (M2M2CommandSerializer.APPLICATION_TYPE)M2M2CommandSerializer.APPLICATION_CLIENT_TYPE.PHYSICAL_SENSORS;

                bool result = uarttransferclass.ReadRegister(cmd_arr, 0x02, out read_reg);
                reg_value = read_reg[0] | read_reg[1] << 8;
                // The combined value is passed through m_bvc.getBitValues with 0 and 11. A failed
                // read gives -1, which matches no case, so both selections stay as they are.
                slotmode = result ? m_bvc.getBitValues(reg_value, 0, 11) : -1;
                // Each listed value maps to one slot A and slot B index pair, with index 4 meaning
                // off (for example 0x131 gives A=0, B=0, and 0x060 gives A=4, B=2). Any value not
                // listed leaves both combos unchanged.
                switch (slotmode)
                {
                    case 0x11:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;
                        break;
                    case 0x19:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;
                        break;
                    case 0x05:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;

                        break;

                    case 0x09:

                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4;

                        break;

                    case 0x00:

                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4; //slot off
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 4; //slot off

                        break;

                    case 0x120:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4; //slot off
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;

                        break;

                    case 0x1A0:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4; //slot off
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;

                        break;

                    case 0x60:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4; //slot off
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;

                        break;

                    case 0x0A0:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 4; //slot off
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;

                        break;

                    case 0x131:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;

                        break;

                    case 0x1B1:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;

                        break;

                    case 0x071:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;

                        break;

                    case 0x0B1:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 0;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;

                        break;

                    case 0x139:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;

                        break;

                    case 0x1B9:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;

                        break;

                    case 0x079:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;

                        break;

                    case 0x0B9:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 1;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;

                        break;

                    case 0x125:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;

                        break;

                    case 0x1A5:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;

                        break;

                    case 0x065:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;

                        break;

                    case 0x0A5:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 2;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;

                        break;

                    case 0x129:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 0;

                        break;

                    case 0x1A9:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 1;

                        break;

                    case 0x069:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 2;

                        break;

                    case 0x0A9:
                        highlevelwindow.cmb_slotAselect.SelectedIndex = 3;
                        highlevelwindow.cmb_slotBselect.SelectedIndex = 3;

                        break;
                }

                // is_slotmode_change is cleared after every read, matched or not. Setting
                // SelectedIndex above may fire the combo handlers, and those run while the flag is
                // still set.
                highlevelwindow.is_slotmode_change = false;

            }
            catch (Exception ae)
            {
                Console.WriteLine(ae.Message);

            }
        }

        #region slotA,slotB modes

        /// <summary>
        /// Each slot helper sets the slot's SLOT_MODE enum and its mode string together, so the two
        /// stay in step. The string matches the UpdateSettings case label that calls it.
        /// </summary>
        private void slotA_4Ch_16Update()
        {
            uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.SLOTA_4CH_16;
            uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
        }
        /// <summary>
        /// Sets the slot B fields, m_slotmode_B and current_modeB, to the 4-channel 16 mode.
        /// </summary>
        private void slotB_4Ch_16Update()
        {
            uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOTB_4CH_16;
            uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
        }

        /// <summary>
        /// Sets the slot A fields to the 4-channel 32 mode, matching the "ADPDDrv_4CH_32" case.
        /// </summary>
        private void slotA_4Ch_32Update()
        {
            uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.SLOTA_4CH_32;
            uarttransferclass.current_modeA = "ADPDDrv_4CH_32";
        }
        /// <summary>
        /// Sets the slot B fields to the 4-channel 32 mode.
        /// </summary>
        private void slotB_4Ch_32Update()
        {
            uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOTB_4CH_32;
            uarttransferclass.current_modeB = "ADPDDrv_4CH_32";
        }

        /// <summary>
        /// Sets the slot A fields to the sum 16 mode, matching the "ADPDDrv_SUM_16" case.
        /// </summary>
        private void slotA_Sum_16Update()
        {
            uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.SLOTA_SUM_16;
            uarttransferclass.current_modeA = "ADPDDrv_SUM_16";
        }

        #endregion
        #endregion
    }   //End of class 
}
