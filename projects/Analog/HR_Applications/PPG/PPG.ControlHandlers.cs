/*
 * Handles the PPG view's stop, close, configuration and debug actions, register-map loading, plot
 * line width, filter selection and raw-data logging to a user-chosen text file. Many methods
 * branch on driverclass.chipid: CHIP400x, CHIP410x and CHIP410x_0xc1 use the highlevelwindow_CL
 * window (taken from HighLevelADPDCL.Instance), and other chips use highlevelwindow. State is
 * shared through generateM2M2Commands.ApplicationType, which several methods set to ADPD or ADXL
 * around a step and then reset to 0, and through flags on uarttransferclass and driverclass. Raw
 * logging needs cbSaveRawData_CheckedChanged to open SaveRawDataBuffer and set savedata_initial
 * first; SaveRawData then writes a header once and one row per call. Many methods catch exceptions
 * and only write them to the console.
 */
using System;
using System.ComponentModel.Composition;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using ZedGraph;
using static Analog.Views.HighLevel;
using static Analog.Views.MathOperation;

namespace HR_Applications.PPG
{
    public partial class PPG : UserControl, Analog.Views.HR_Applications.HRApplicationsInterface
    {
        /// <summary>
        /// Returns the view to its idle state: it clears the HR and HRV display, the time counters
        /// and the debug stage list. The high-level window and the plot lists are reset only if
        /// play had been started. It returns true even when an exception was caught and logged.
        /// </summary>
        public bool OnClickStop()
        {
            try
            {
                // OnClosing sets this same flag, so both stop and close leave the transfer object
                // marked as stopped.
                uarttransferclass.IsADXLStopped = true;
                generateM2M2Commands.ApplicationType = 0;
                isDataAvailable = false;
                hrvHistolist.Clear();
                driverclass.m_currentview = DriverClass.CurrentView.NONE;
                this.timeADPD = 0;
                this.timeADXL = 0;
                this.timeHR = 0;
                pbHrWaiting.Visible = false;
                lblRRinterval.Text = "0 msec";
                lblHr.Text = "---";
                lblHr.Visible = true;
                pb_HR.Visible = false;
                ppgDebugview.dcfgAccess = false;
                hrvProgressbar.Value = 0;
                lblHistostatus.Visible = false;
                hrvProgressbar.Visible = false;

                zedGraphADPD.IsSampleCountEnabled = true;
                zedGraphADPD.IsLineWidthEnabled = false;

                // A stop without an earlier play skips the window reset and the plot clearing, and
                // goes straight to the flag resets below.
                if (this.isPlayStarted == true)
                {
                    #region Send commands
                    if (!uarttransferclass.is_sensorboard3)
                    {
                        generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                        if (driverclass.chipid == uarttransferclass.CHIP410x ||
                            driverclass.chipid == uarttransferclass.CHIP400x ||
                            driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                        {
                            // The timer is stopped before Reset_ODRMeasurement and
                            // RefreshViewControl.
                            highlevelwindow_CL.timer1.Stop();
                            highlevelwindow_CL.Reset_ODRMeasurement();
                            highlevelwindow_CL.RefreshViewControl();
                        }
                        else
                        {
                            //slot mode 
                            if (highlevelwindow.IsWindowOpen)
                            {
                                highlevelwindow.timer1.Stop();
                                highlevelwindow.Reset_ODRMeasurement();
                                highlevelwindow.RefreshViewControl();
                            }
                        }
                    }

                    // Plot lists are cleared whenever play had started, including on sensorboard3,
                    // where the window steps above are skipped.
                    ClearZedgraphListItems();
                    #endregion
                }

                generateM2M2Commands.ApplicationType = 0;
                isPlayStarted = false;
                driverclass.is_ppg_playclicked = false;
                // Only Update_HRState_Registers sets this flag back to true.
                is_HRStage_registers_updated = false;
                ppgDebugview.stagelist.Clear();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in PPG onclick stop\n" +ex);
            }
            return true;
        }

        /// <summary>
        /// Loads the register definitions for the connected chip into m_rc. CHIP400x uses
        /// COOLIDGE4000, both CHIP410x IDs use COOLIDGE4100, and any other chip ID uses ADPD. It
        /// returns false, after ExceptionPrint reports the error, if Initialize fails, and returns
        /// false if an exception is thrown. OpenConfiguration_CL calls it when
        /// uarttransferclass.is_xmlinitialized is false.
        /// </summary>
        public bool initXMLRegData()
        {
            try
            {
                // m_checkRevision is set to 8 before the chip check, so it is set even when
                // initialisation later fails.
                driverclass.m_checkRevision = 8;
                // device_name is used only in the error text, and the ADPD branch passes its name
                // to the message directly.
                string device_name = "";
                if (driverclass.chipid == uarttransferclass.CHIP400x)
                {
                    device_name = "COOLIDGE4000";
                    if (m_rc.Initialize(InitializeRegisters.COOLIDGE4000) == false)
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", device_name), true);
                        return false;
                    }
                }
                else if (driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    device_name = "COOLIDGE4100";
                    if (m_rc.Initialize(InitializeRegisters.COOLIDGE4100) == false)
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", device_name), true);
                        return false;
                    }
                }
                else
                {
                    if (m_rc.Initialize(InitializeRegisters.ADPD) == false)
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "ADPD"), true);
                        return false;
                    }
                }
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Method to add FilterName to the combobox list
        /// </summary>
        private void AddFilterItems()
        {
            // Rebuilds the filter list from scratch, with filterNone always first. After it, a
            // FilterPropertyList entry is added only if its name is non-empty and contains
            // "PPG_BP" or "Biquad". For example, a name containing "Biquad" is listed, and a name
            // with neither substring is skipped.
            try
            {
                cmb_FilterPPG.Items.Clear();
                cmb_FilterPPG.Items.Add(filterNone);
                foreach (var filter in filter_property_inst.FilterPropertyList)
                {
                    string filter_name = filter.FilterProperty.FilterName;
                    if (filter_name != "" && ( filter_name.Contains("PPG_BP") || filter_name.Contains("Biquad")))
                        cmb_FilterPPG.Items.Add(filter_name);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateFilterSelectionList API = " + ex);
            }
        }
        /// <summary>
        /// Picks the high-level window by chip ID, as the other methods here do. When that window
        /// reports InvokeRequired, the method calls itself again through this control's Invoke, so
        /// the second pass runs on the UI thread and takes the else branch.
        /// </summary>
        private void CalculateODR_PPG()
        {
            #region calculate time increment based on sample count.
            try
            {
                if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid ==
                    uarttransferclass.CHIP410x_0xc1)
                {
                    if (highlevelwindow_CL.InvokeRequired)
                    {
                        CalculateODRCallback_PPG d = new CalculateODRCallback_PPG(CalculateODR_PPG);
                        this.Invoke(d);
                    }
                    else
                    {
                        try
                        {
                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + ex);
                        }
                    }
                }
                else
                {
                    if (highlevelwindow.InvokeRequired)
                    {
                        CalculateODRCallback_PPG d = new CalculateODRCallback_PPG(CalculateODR_PPG);
                        this.Invoke(d);
                    }
                    else
                    {
                        try
                        {
                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + ex);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        //PPG home screen closing
        public bool OnClosing()
        {
           try
            {
                // The owner is told which view is closing, through ViewName, only when a closing
                // handler has been assigned.
                if (closingDelegate != null)
                {
                    this.closingDelegate(ViewName);
                }
                uarttransferclass.IsADXLStopped = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
           // Always returns true, even after a logged exception.
           return true;
        }

        //Delegate for switch view open
        private void Coolidge_getSlotUpdateUi()
        {
            // OpenConfiguration_CL sets ADPD_ViewgetSlotDelValue to this same method. An
            // off-thread call therefore comes back through Invoke onto the UI thread, where
            // InvokeRequired is false and Coolidge_getSlot_Update runs.
            if (InvokeRequired)
            {
                this.Invoke(highlevelwindow_CL.ADPD_ViewgetSlotDelValue, new object[] { });
            }
            else
            {
                Coolidge_getSlot_Update();
            }
        }

        /// <summary>
        /// Runs only for the three chip IDs that use highlevelwindow_CL. It reads register 0x01,
        /// turns the value into the 1-based position of its lowest set bit and hands that position
        /// to Update_PPGHR_Registers on the UI thread. For other chips it does nothing, and
        /// is_HRStage_registers_updated stays unchanged.
        /// </summary>
        public void Update_HRState_Registers()
        {
            try
            {
                if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid ==
                   uarttransferclass.CHIP410x_0xc1)
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                    uint led_on = GetRegisterValue(0x01);
                    int reg_value = (int)led_on;
                    // FindBitPosition never ends for 0, so a zero register value is turned into 1,
                    // which gives position 1.
                    if(reg_value == 0) reg_value = 1;
                    reg_value = FindBitPosition(reg_value);
                    // Positions are limited to 1..12. For example, 0x0004 gives 3, while 0x1000
                    // gives 13 and is replaced by 1.
                    if(reg_value > 12) reg_value = 1;
                    // Invoke blocks until the window update has run on the UI thread, so the flag
                    // below is set only after the update.
                    this.Invoke(new Action(() =>
                    {
                        highlevelwindow_CL.Update_PPGHR_Registers(reg_value);
                    }));
                    generateM2M2Commands.ApplicationType = 0;
                    is_HRStage_registers_updated = true;
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("exception in Update_HRState_Registers : " + ex.Message);
            }
        }
        /// <summary>
        /// Returns the 1-based index of the lowest set bit by shifting a one-bit mask left until it
        /// overlaps n. For example, n = 6 (binary 110) misses at mask 1 and hits at mask 2, so it
        /// returns 2. n must be non-zero; otherwise the mask shifts out to 0 and the loop never
        /// ends.
        /// </summary>
        static int FindBitPosition(int n)
        {
            int temp = 1, pos = 1;
            while ((temp & n) == 0)
            {
                temp = temp << 1;
                pos++;
            }
            return pos;
        }

        public void ConfigurationOpen()
        {
            try
            {
                // The three listed chip IDs open the ADPD CL configuration window, and every other
                // chip opens the slot-mode window through the switch-view handler.
                if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid ==
                    uarttransferclass.CHIP410x_0xc1)
                {
                    OpenConfiguration_CL();
                }
                else
                {
                    OnSwitchView_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void DebugOpen()
        {
            try
            {
                // The debug view is a shared instance, so repeated calls show and reinitialise the
                // same window instead of creating new ones.
                ppgDebugview = PPG_DebugView.Instance;
                ppgDebugview.Show();
                // Initialize_window runs after Show, so the window is already visible when it is
                // initialised.
                ppgDebugview.Initialize_window();
                ppgDebugview.BringToFront();
                uarttransferclass.is_ppg_highlevel_opened = true;
                isHighlevelopen = true;
                ppgDebugview.isDebugOpen = true;
                showconsolewindow = true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("**** Exception occurred in btn_consoleview_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// When logging starts (status true), unit, offset and capacitance control on the plot and
        /// the filter settings group are turned off. When logging stops, offset, capacitance and
        /// filters come back, but the unit control is re-enabled only while IsQoffset is false.
        /// </summary>
        public void UIControlOnLogging(bool status)
        {
            if (status)
            {
                zedGraphADPD.IsUnitEnabled = false;
                zedGraphADPD.IsOffsetEnabled = false;
                zedGraphADPD.IsCapacitanceEnabled = false;
                gb_filterSettingPPG.Enabled = false;
            }
            else
            {
                zedGraphADPD.IsOffsetEnabled = true;
                if (zedGraphADPD.IsQoffset == false)
                    zedGraphADPD.IsUnitEnabled = true;
                zedGraphADPD.IsCapacitanceEnabled = true;
                gb_filterSettingPPG.Enabled = true;
            }
        }
        public void UDPControl(bool status)
        {
            try
            {
                // The UDP streaming flag on the transfer object simply follows status.
                if (status)
                {
                    uarttransferclass.is_UDPstreamEnable = true;
                }
                else
                {
                    uarttransferclass.is_UDPstreamEnable = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Updating the ADPD UDP Toolstrip : " + ex.Message);
            }
        }

        /// <summary>
        /// Clears all three width flags on both graphs, then sets the one chosen by the radio
        /// button's name. "Thin" gives 1, "Medium" gives 2 and any other name gives thick, 3. A
        /// button that reports unchecked leaves n at 0 and every flag false, and ChangeLineWidth is
        /// still called with 0.
        /// </summary>
        private void zedGraph_ContextMenuLineWidth(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            int n = 0;
            zedGraphADPD.IsLineThin = false;
            zedGraphADPD.IsLineMedium = false;
            zedGraphADPD.IsLineThick = false;

            zedGraphHR.IsLineThin = false;
            zedGraphHR.IsLineMedium = false;
            zedGraphHR.IsLineThick = false;

            if (rb.Name == "Thin")
            {
                if (rb.Checked == true)
                {
                    n = 1;
                    zedGraphADPD.IsLineThin = true;
                    zedGraphHR.IsLineThin = true;
                }
            }
            else if (rb.Name == "Medium")
            {
                if (rb.Checked == true)
                {
                    n = 2;
                    zedGraphADPD.IsLineMedium = true;
                    zedGraphHR.IsLineMedium = true;
                }
            }
            else
            {
                if (rb.Checked == true)
                {
                    n = 3;
                    zedGraphADPD.IsLineThick = true;
                    zedGraphHR.IsLineThick = true;
                }
            }
            ChangeLineWidth(n);
        }

        //Switchview open event
        private void OnSwitchView_Click(object sender, EventArgs e)
        {
            // Opens the slot-mode high-level window only when its IsWindowOpen flag is false;
            // otherwise it just brings the window to the front. ApplicationType is set to ADXL
            // here and is not reset in this method. The wait cursor is restored before
            // BringToFront and is skipped if an exception is thrown.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                VerifyChildObject();
                if (!highlevelwindow.IsWindowOpen)
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADXL;
                    VerifyChildObject();
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        if (!highlevelwindow.IsWindowOpen)
                        {
                            if (highlevelwindow.IsDisposed == false)
                            {
                                highlevelwindow.RefreshViewControl();
                            }
                            highlevelwindow.IsWindowOpen = true;
                        }
                    }
                    highlevelwindow.IsWindowOpen = true;
                    highlevelwindow.gb_SlotFormatA.Visible = true;
                    highlevelwindow.gb_SlotFormatB.Visible = true;
                    highlevelwindow.Show();
                    // On sensorboard3, the ODR reset, the slot refresh, the view refresh, the
                    // settings delegate and the colour change are all skipped. Only Show and the
                    // cfg label run.
                    if (!uarttransferclass.is_sensorboard3)
                    {
                        highlevelwindow.Reset_ODRMeasurement();
                        highlevelwindow.SlotMode_Refresh(null, null);
                    }

                    highlevelwindow.lbl_cfg.Text = uarttransferclass.cfg_file;
                    highlevelwindow.lbl_cfg.Refresh();
                    if (!uarttransferclass.is_sensorboard3)
                    {
                        highlevelwindow.RefreshViewControl();
                        // UpdateSettings is registered with the window here, so settings changes
                        // in that window come back to this view.
                        highlevelwindow.AssignDelegate(UpdateSettings);
                        highlevelwindow.Highlevel_color_change();
                    }
                }
                Cursor.Current = Cursors.Default;
                highlevelwindow.BringToFront();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        //Adpd_highlevel
        public void OpenConfiguration_CL()
        {
            // Opens the ADPD CL high-level window once. is_adpd_highlevel_opened is set at the
            // end, so later calls only select panel1 and bring the window forward. It wires the
            // slot callback, and in OPTICAL mode with is_AdpdCl_Highlevel set it loads the
            // register map if needed and updates the op mode. If the register load fails, a
            // message is shown and the window still opens.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (!uarttransferclass.is_adpd_highlevel_opened)
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                    // The window is a shared instance, and its slot delegate points back to
                    // Coolidge_getSlotUpdateUi.
                    highlevelwindow_CL = HighLevelADPDCL.Instance;
                    this.highlevelwindow_CL.ADPD_ViewgetSlotDelValue = Coolidge_getSlotUpdateUi;
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        if (driverclass.is_AdpdCl_Highlevel == true)
                        {
                            if (!uarttransferclass.is_xmlinitialized)
                            {
                                if (!initXMLRegData())
                                {
                                    MetroFramework.MetroMessageBox.Show(this, "Register Load Failed");
                                }
                            }
                            if (!highlevelwindow_CL.IsDisposed)
                            {
                                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                                highlevelwindow_CL.updateOpmodeCoolidge();
                            }
                        }
                    }

                    highlevelwindow_CL.Show();
                    if (driverclass.is_AdpdCl_Highlevel == true)
                    {
                        // The flag is cleared before CreateView, so the view is built only on the
                        // first open that finds the flag set.
                        driverclass.is_AdpdCl_Highlevel = false;
                        highlevelwindow_CL.CreateView();
                    }
                    highlevelwindow_CL.Reset_ODRMeasurement();
                    highlevelwindow_CL.SlotMode_Refresh(null, null);
                    highlevelwindow_CL.lbl_cfg.Text = uarttransferclass.cfg_file;
                    highlevelwindow_CL.lbl_cfg.Refresh();
                    highlevelwindow_CL.Highlevel_Grid_Color_Change();
                    uarttransferclass.is_adpd_highlevel_opened = true;
                }
                Cursor.Current = Cursors.Default;
                panel1.Select();
                // Reached on every call, so an already opened window is brought to the front
                // without being rebuilt.
                highlevelwindow_CL.BringToFront();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #region Save raw data

        /// <summary>
        /// Acts as a one-shot check: the timer is stopped first, so the warning can appear at most
        /// once per start. It shows only if no data has arrived while play is still flagged on
        /// driverclass.
        /// </summary>
        public void datatChecker_Tick(object sender, EventArgs e)
        {
            try
            {
                dataCheckTimer.Stop();
                if (!isDataAvailable && driverclass.is_ppg_playclicked)
                {
                    MetroFramework.MetroMessageBox.Show(this, "There is no data from the sensor board, please confirm the sensor board is setup for hardware synchronization.\nSee the documentation. If still unclear please contact Contoso", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("time_tick {0}", ex.Message);
            }
        }

        #endregion

        #region Event handler for cbSaveRawdata.CheckedChanged(Save raw data)

        /// <summary>
        /// On check, the user picks a .txt file under Documents\DataLogs, and the folder is created
        /// if it is missing. The register configuration is written to that file first through
        /// cfgSupport.SaveRegData. Only if that succeeds is the file opened for appending samples,
        /// with savedata_initial set so the next SaveRawData call writes the column header. A
        /// cancelled dialog or a failed register save unchecks the box and leaves collection off.
        /// </summary>
        private void cbSaveRawData_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (cbSaveRawData.Checked == true)
                {
                    using (SaveFileDialog saveFileDialog1 = new SaveFileDialog
                    {
                        Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*",
                        FilterIndex = 1,
                        RestoreDirectory = true,
                        OverwritePrompt = true,
                        DefaultExt = "txt",
                    })
                    {
                        string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\DataLogs";
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }

                        saveFileDialog1.InitialDirectory = path;
                        // The suggested name is "PPG_" followed by month, day and two-digit year,
                        // an underscore, then the hour (24-hour), minute and second, with a .txt
                        // extension.
                        saveFileDialog1.FileName = "PPG" + System.DateTime.Now.ToString("_MMddyy_HHmmss") + ".txt";
                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            if (cfgSupport.SaveRegData(saveFileDialog1.FileName))
                            {
                                currentRawfilePath = saveFileDialog1.FileName;
                                collectRawData = true;
                                // Append mode keeps the register dump that SaveRegData just wrote
                                // and adds the samples after it.
                                SaveRawDataBuffer = new StreamWriter(currentRawfilePath, true);
                                savedata_initial = true;
                            }
                            else
                            {
                                collectRawData = false;
                                if (cbSaveRawData.Checked)
                                    cbSaveRawData.Checked = false;
                            }
                        }
                        else
                        {
                            cbSaveRawData.Checked = false;
                            collectRawData = false;
                        }
                    }
                }
                else
                {
                    if (cbSaveRawData.Checked == false)
                    {
                        collectRawData = false;
                        // The sample counter restarts, so the next log file numbers its rows from
                        // 1.
                        SAVE_SAMPLECOUNT = 0;

                        // The writer is disposed but the field is not cleared, so this null check
                        // guards only the case where no file was ever opened.
                        if (SaveRawDataBuffer != null)
                            SaveRawDataBuffer.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        //Method to create the file and save the PPG data based on the packet count
        public void SaveRawData(double data_B, int data_X, int data_Y, int data_Z, int HR, double ts)

        {
            // Writes one sample row, but only while the box is checked and collectRawData is true.
            // The first call after a file is opened writes the header and resets PPG_HR to 0. A
            // row holds five values, then the counter, each right-aligned to at least 5 characters
            // and separated by tabs, then a tab and the tickCalculation result for ts.
            if (cbSaveRawData.Checked == true)
            {
                if (collectRawData == true)
                {
                    try
                    {
                        string rawdata = "";


                        if (savedata_initial == true) // save header
                        {
                            //saving slot names
                            saverawdata_slotnames(ref rawdata);
                            // The header already ends in a tab, and adding NewLine before
                            // WriteLine leaves a blank line between the header and the first row.
                            rawdata += Environment.NewLine;
                            this.SaveRawDataBuffer.WriteLine(rawdata);
                            SaveRawDataBuffer.Flush();
                            rawdata = "";
                            savedata_initial = false;
                            PPG_HR = 0;
                        }

                        //for  string PPG heart rate (hrm)
                        if (HR != 0)
                        {
                            PPG_HR = FIXED16Q4_TO_FLOAT(HR);
                            if (PPG_HR > 300)
                                System.Console.WriteLine("High HR = " + HR);

                        }

                        // The counter goes up before formatting, so the first row after the header
                        // shows 1. It also goes up even if the write below fails.
                        SAVE_SAMPLECOUNT++;

                        // {0,5} pads on the left to a width of 5, so an X value of 12 becomes "
                        // 12". PPG_HR uses two decimals, so 72.5 becomes "72.50".
                        rawdata = string.Format("{0,5}" + "\t" + "{1,5}" + "\t" + "{2,5}" + "\t" + "{3,5}" + "\t" + "{4,5}" + "\t" + "{5,5}",
                                               data_B.ToString(), data_X.ToString(), data_Y.ToString(), data_Z.ToString(), PPG_HR.ToString("F2"), SAVE_SAMPLECOUNT);
                        rawdata = rawdata + "\t" + uarttransferclass.tickCalculation(ts);
                        // The inner catch logs a failed write and lets the next sample try again
                        // with the same open writer.
                        try
                        {
                            this.SaveRawDataBuffer.WriteLine(rawdata);
                             SaveRawDataBuffer.Flush();
                        }
                        catch (Exception ex)
                        {
                           System.Console.WriteLine("Raw data file saving exception = " + ex);
                        }

                       
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception in saverawdata = " + ex);
                    }
                }
            }
        }

        //Method which is used to save PPG header names
        public void saverawdata_slotnames(ref string rawdata)
        {
            // The seven column names match the row layout: sum slot B, three axes, HR and count,
            // with the timestamp appended after its own tab.
            rawdata = string.Format("{0,5}" + "\t" + "{1,5}" + "\t" + "{2,5}" + "\t" + "{3,5}" + "\t" + "{4,5}" + "\t" +  "{5,5}" + "\t" + "{6,5}" + "\t",
                        "SUM_SLOTB", "Acc_X", "Acc_Y", "Acc_Z", " PPG_HR", " SAMPLE COUNT", " TIMESTAMP");


        }

        #endregion

        /// <summary>
        /// On a new filter choice, the pass type is found and the active PPG filter is rebuilt
        /// before the tap control is reset. IIR2_LOWPASS gets an order range of 1..2 with 2
        /// selected, and any other type gets a tap range of 5..255 with 8 selected. Minimum is set
        /// before Maximum, and NumericUpDown moves Value into range each time. Moving from 1..2 to
        /// 5..255 raises Value to 5 when Minimum is set, and then it is set to 8.
        /// </summary>
        private void cmb_FilterPPG_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                uarttransferclass.filterTypePPG = 0;
                eFilter_PassTypePPG = mathOperationInst.GetFilterType(cmb_FilterPPG.Text);
                mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_FilterPPG.Text, nud_filtertapPPG, ref activeFilterInstPPG, MathSourceType.SOURCE_PPG);
                if (eFilter_PassTypePPG == FILTER_PASSTYPE.IIR2_LOWPASS)
                {
                    nud_filtertapPPG.Minimum = 1;
                    nud_filtertapPPG.Maximum = 2;
                    nud_filtertapPPG.Value = 2;
                    lbl_TabCountPPG.Text = "   Order";
                }
                else
                {
                    nud_filtertapPPG.Minimum = 5;
                    nud_filtertapPPG.Maximum = 255;
                    nud_filtertapPPG.Value = 8;
                    lbl_TabCountPPG.Text = "Tap count";
                   
                }
                // icount is reset to 0 on every filter change, whatever the chosen type.
                icount = 0;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void nud_filtertapPPG_ValueChanged(object sender, EventArgs e)

        {
            try
            {
                // Builds the PPG filter again from the current combobox text and the tap or order
                // count, replacing activeFilterInstPPG through ref.
                mathOperationInst.CreateFilter_SingleSource(cmb_FilterPPG.Text, (int)nud_filtertapPPG.Value,
                                                               ref activeFilterInstPPG, MathOperation.MathSourceType.SOURCE_PPG);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal; base.Dispose runs on
            // both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }

}
