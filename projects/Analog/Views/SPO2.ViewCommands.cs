/*
 * Command handlers for the SPO2 view: a motion indicator, stop and calibration, software reset,
 * loading .dcfg device configurations from local or cloud storage, slot, channel and tab selection
 * by plot number or name, window teardown, and x-axis scale switching on the graphs. Most handlers
 * change state held on shared objects (uarttransferclass, m_driverclass, m2m2_class,
 * highlevelwindow and the ZedGraph controls) rather than returning data. OnClickStop resets the
 * iMotion counter that SetMotionStatus uses to decide whether a red indicator may be shown. The
 * scale handlers first record the chosen unit in the is_SecondsClicked flags and then call
 * changeXAxis_Title so the axis titles match. Nearly every handler catches its own exceptions and
 * writes the message to the console instead of passing them on.
 */
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using MetroFramework;
using ZedGraph;
using BiQuadFilter;
using System.Configuration;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        #region Motion
        /// <summary>
        /// Updates the motion indicator and can be called from any thread. A call from a worker
        /// thread re-enters itself on the UI thread through Invoke, so the picture box and labels
        /// are only ever touched by the thread that owns them.
        /// </summary>
        private void SetMotionStatus(bool status)
        {
            try
            {
                // InvokeRequired is checked on pb_motion, but Invoke is called on the form. Both
                // belong to the same UI thread, so the call is marshalled correctly.
                if (pb_motion.InvokeRequired)
                {
                    SetMotionStatusCallback d = new SetMotionStatusCallback(SetMotionStatus);
                    Invoke(d, new object[] { status });
                }
                else
                {
                    // true shows the green ball. false shows the red ball and blanks the SpO2 and
                    // RoR readings, except on the first update after iMotion was reset.
                    if (status)
                    {
                        pb_motion.Image = global::SPO2.Properties.Resources.GreenBall;
                    }
                    else
                    {
                        // iMotion is 0 only before the first update handled on the UI thread since
                        // OnClickStop. A false status on that first update therefore leaves the
                        // indicator and labels unchanged.
                        if (iMotion != 0)
                        {
                            pb_motion.Image = global::SPO2.Properties.Resources.RedBall;
                            lbl_spo2.Text = "   ---";
                            lbl_ror.Text = "    ---";
                        }
                    }
                    // Runs for every status value, so iMotion counts the updates since the last
                    // stop, not only the motion events.
                    iMotion++;
                }
            }
            catch (System.Exception ec)
            {
                Console.WriteLine(ec.Message);
            }
        }
        /// <summary>
        /// Compares a sample value with motionThreshold and returns true when val is at or below
        /// the threshold, and false when it is above. For example, with motionThreshold 50 a value
        /// of 50 gives true and 51 gives false. Each value is also written to the console.
        /// </summary>
        public bool GetMotionActivity(int val)
        {
            bool motion = false;
            if (val > motionThreshold)
            {
                motion = false;
            }
            else
            {
                motion = true;
            }
            Console.WriteLine(val.ToString());
            return motion;
        }
        #endregion
        
        #region Multislot
        /// <summary>
        /// Switches Q-offset mode for one multislot graph. Enabling forces the graph into count
        /// units and sets the transfer flag. Disabling clears the flag and, unless the graph is
        /// itself in Q-offset display, empties that slot's sample lists. The unit menu is then
        /// enabled or disabled according to the graph's IsQoffset state. The ref parameter is used
        /// only to read and set properties; the reference itself is never reassigned.
        /// </summary>
        private void QOffsetEnabledForMultiSlot(ref ZedGraph.ZedGraphControl graphControlMultiSlot, bool Enabled, string slotName)
        {
            try
            {
                if (Enabled)
                {
                    ///restrict to count
                    System.Windows.Forms.RadioButton r = new System.Windows.Forms.RadioButton();
                    // The temporary radio button is not shown on screen. It stands in for a click
                    // on the "Count" unit menu entry, so the shared unit handler takes the same
                    // path as a user choice.
                    r.Name = "Count";
                    r.Checked = true;

                    // The conversion to counts runs only when the graph is not already in count
                    // units, so enabling twice does not re-run the unit handler.
                    if (!graphControlMultiSlot.IsUnitCount)
                    {
                        graphControlMultiSlot.IsUnitCount = true;
                        graphControlMultiSlot.IsUnituV = false;
                        initUnitsOnzedgraphMultislotMenuClicked(r, GraphType.None);
                    }

                    uarttransferclass.isQOffsetEnabled = true;
                }
                else
                    //stop multislot display
                {
                    uarttransferclass.isQOffsetEnabled = false;
                    int listIndex = 0;
                    // GetSlot maps the slot name to a COOLIDGE_SLOT, and GetCoolidgeSampleIndex
                    // then gives the first of six consecutive list entries for that slot.
                    M2M2UARTTransferClass.COOLIDGE_SLOT slot = uarttransferclass.GetSlot(slotName);

                    if (!graphControlMultiSlot.IsQoffset)
                    {
                        // Processing Data
                        listIndex = m_driverclass.GetCoolidgeSampleIndex(slot);
                        // Six consecutive lists are cleared in the order RED, IR, GREEN, TIA1,
                        // TIA2, DARK. If GetCoolidgeSampleIndex returns 6, lists 6 through 11 are
                        // emptied.
                        uarttransferclass.listX_slot[listIndex++].Clear();//RED
                        uarttransferclass.listX_slot[listIndex++].Clear();//IR
                        uarttransferclass.listX_slot[listIndex++].Clear();//GREEN
                        uarttransferclass.listX_slot[listIndex++].Clear();//TIA1
                        uarttransferclass.listX_slot[listIndex++].Clear();//TIA2
                        uarttransferclass.listX_slot[listIndex++].Clear();//DARK

                        //Rolling Buffer
                        listIndex = m_driverclass.GetCoolidgeSampleIndex(slot);
                        // The index is fetched again because the block above advanced listIndex by
                        // six. The rolling SpO2 buffers share the same layout as the processing
                        // lists, so the same six positions are cleared there.
                        uarttransferclass.listX_slotSpO2[listIndex++].Clear();//RED
                        uarttransferclass.listX_slotSpO2[listIndex++].Clear();//IR
                        uarttransferclass.listX_slotSpO2[listIndex++].Clear();//GREEN
                        uarttransferclass.listX_slotSpO2[listIndex++].Clear();//TIA1
                        uarttransferclass.listX_slotSpO2[listIndex++].Clear();//TIA2
                        uarttransferclass.listX_slotSpO2[listIndex++].Clear();//DARK
                    }
                }

                // This check runs for both enable and disable. The unit selection stays usable,
                // pinned to counts, only while the graph is not showing Q offset.
                if (!graphControlMultiSlot.IsQoffset)
                {
                    //restrict to count
                    graphControlMultiSlot.IsUnitEnabled = true;
                    graphControlMultiSlot.IsUnitCount = true;
                }
                else
                {
                    graphControlMultiSlot.IsUnitEnabled = false;
                }
            }
            catch (Exception ec)
            {
                Console.WriteLine(ec.Message);
            }
        }
        #endregion


        #region UI Stop
        /// <summary>
        /// Returns the view to its idle state after streaming. It switches the application type to
        /// ECG_ADPD_SD_APP and the driver view to ADPD_CL_VIEW, zeroes the ODR and drop counters,
        /// re-enables the SpO2 parameter groups, resets timers and timestamps, stops the
        /// power-calculation thread and resets filters and multislot graphs. It returns true even
        /// when an exception was caught partway through, so steps after the failing one are skipped
        /// silently.
        /// </summary>
        protected override bool OnClickStop()
        {
            try
            {
                uarttransferclass.view_sweep_skip_count = 1;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ECG_ADPD_SD_APP;
                m_driverclass.m_currentview = DriverClass.CurrentView.ADPD_CL_VIEW;

                toolStripProgressBar1.Visible = false;
                statusMeasuredODR.Text = "0";
                statusDroppedSamples.Text = "0";
                statusMeasuredODR_P2.Text = "0";
                statusDroppedSamples_P2.Text = "0";
                // Resetting iMotion to 0 means the next false motion status does not turn the
                // indicator red.
                iMotion = 0;
                lbl_ror.Visible = false;
                lbl_spo2.Visible = true;
                gb_initialspo2.Enabled = true;
                gb_windowsize.Enabled = true;
                gb_motionTH.Enabled = true;
                gb_PDSelect.Enabled = true;
                gb_slope.Enabled = true;
                gb_shift.Enabled = true;
                lbl_spo2.Text = "   ---";
                lbl_ror.Text = "   ---";
                pb_hr_waiting.Visible = false;
                pb_motion.Image = global::SPO2.Properties.Resources.GreenBall;

                // For each index below NO_OF_SLOTS, the measured-ODR cell of row i is zeroed
                // whenever the calculated-ODR cell of row row_A holds a value.
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    if (dgODRStatus.Rows[row_A].Cells[col_calc].Value != null)
                    {
                        dgODRStatus.Rows[i].Cells[col_meas].Value = 0;
                    }
                }

                // Clears rows 0 to 3 and columns 1 to 12 of the interrupt status grid in the
                // high-level window to 0 with green text. Column 0 is left unchanged.
                for (int rowIndex = 0; rowIndex < 4; rowIndex++)
                {
                    for (int colIndex = 1; colIndex < 13; colIndex++)
                    {
                        highlevelwindow.dgIntStatus.Rows[rowIndex].Cells[colIndex].Value = 0;
                        highlevelwindow.dgIntStatus.Rows[rowIndex].Cells[colIndex].Style.ForeColor = Color.Green;
                    }
                }
                uarttransferclass.boolSDCalculated = false;
                uarttransferclass.sboolUpdateStats = false;

                // Each graph tab header is painted white.
                foreach (TabPage tab in tabXYIGraphControl.TabPages)
                {
                    SetTabHeader(tab, Color.White);
                }
                //Reset Timer Values on Stop
                timeRoR = 0;
                timeX1X2Y1Y2_A = 0;
                timeX1X2Y1Y2_Opr = 0;
                timeX1X2Y1Y2_B = 0;
                timeX1X2Y1Y2_A_temp = 0;
                time_counter_Multislot = 0;
                highlevelwindow.prev_lvl0 = 0;
                highlevelwindow.prev_lvl1 = 0;
                highlevelwindow.prev_ts1 = 0;
                highlevelwindow.prev_ts2 = 0;
                SPO2Stream.TIMESTAMP = 0;

                PowerCalculationThreadStop();
                // Zeroes the ADPDCL_DATA array in place, so it keeps its length and nothing stale
                // is left in it.
                Array.Clear(m_datapacket_CL.ADPDCL_DATA, 0, m_datapacket_CL.ADPDCL_DATA.Length);
                cmb_getSlot_A.Enabled = true;
                cmb_getSlot_B.Enabled = true;
                cmb_getImpulseSlot.Enabled = true;
                if (btn_setslotmode.ForeColor == Color.Red)
                   btn_setslotmode.ForeColor = Color.Black;
                // The overlap operation combo is re-enabled when at least one of the two slot
                // selections is something other than PLOT_OFF.
                if (cmb_getSlot_A.Text != "PLOT_OFF" || cmb_getSlot_B.Text != "PLOT_OFF")
                {
                    cmbOverlapOpr.Enabled = true;
                }
                zedGraph_ADPD.IsSampleCountEnabled = true;
                zedGraph_double_slot.IsSampleCountEnabled = true;
                zedGraph_multislot.IsSampleCountEnabled = true;
                zedGraph_ROR.IsSampleCountEnabled = true;
                zedGraph_ADPD.IsLineWidthEnabled = false;
                zedGraph_double_slot.IsLineWidthEnabled = false;
                zedGraph_multislot.IsLineWidthEnabled = false;
                zedGraph_ROR.IsLineWidthEnabled = false;
                toolStripProgressBar1.Value = 0;
                highlevelwindow.StopOdRCount();

                // The plotted curves are cleared and the graphs redrawn only when streaming was
                // started from the SPO2 play button. The flag is cleared right after in either
                // case.
                if(m_driverclass.is_spo2_playclicked)
                {
                    highlevelwindow.Reset_ODRMeasurement();
                    zedGraph_ADPD.GraphPane.CurveList.Clear();
                    zedGraph_ADPD.Invalidate();
                    zedGraph_double_slot.GraphPane.CurveList.Clear();
                    zedGraph_double_slot.Invalidate();
                    zedGraph_multislot.GraphPane.CurveList.Clear();
                    zedGraph_multislot.Invalidate();
                    zedGraph_ROR.GraphPane.CurveList.Clear();
                    zedGraph_ROR.Invalidate();
                }
                m_driverclass.is_spo2_playclicked = false;
                mathOperationInst.ResetAllFilterOnClickStop();
                Thread.Sleep(5);
                MS_GraphDeinit();

                SetLineWidthEnabled(false);
                m_MSoperation.OnClickStop_MSoperation();
                is_play_started = false;
                this.Refresh();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
            return true;
        }
        #endregion

        #region Calibration Click
        /// <summary>
        /// The application type is set to CALIBRATION_APP first; the offset and float calibrations
        /// below, and the set_slot call at the end, run for that type.
        /// </summary>
        protected override bool OnClickCalibration(ref DriverClass.CurrentView currentview)
        {
            bool bStatus = false;
            int slotstatus = 0;
            // The application type is set before the clock checks, so clock_status and the later
            // calibration calls run under CALIBRATION_APP.
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.CALIBRATION_APP;
            // slotstatus is built by a chain of independent ifs where each later match overwrites
            // the earlier one. 32k alone gives 1, 1M alone gives 2, 32M alone gives 4, 32k with
            // 32M gives 5, and 32M with 1M gives 6. 32k with 1M gives 2, and all three give 6,
            // because the 1M and 32M-with-1M checks come last.
            if ((m_driverclass.is_32kclockchecked == true) || (m_driverclass.is_32Mclockchecked == true) || (m_driverclass.is_1Mclockchecked == true))
            {
                if (m_driverclass.is_32kclockchecked == true)
                {
                    slotstatus = 1;
                }
                if (m_driverclass.is_1Mclockchecked == true)
                {
                    slotstatus = 2;
                }
                if (m_driverclass.is_32Mclockchecked == true)
                {
                    slotstatus = 4;
                }
                if ((m_driverclass.is_32kclockchecked == true) && (m_driverclass.is_32Mclockchecked == true))
                {
                    slotstatus = 5;
                }
                if ((m_driverclass.is_32Mclockchecked == true) && (m_driverclass.is_1Mclockchecked == true))
                {
                    slotstatus = 6;
                }

                m_driverclass.clock_status(slotstatus);
            }

            if (m2m2_class.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.CALIBRATION_APP)
            {
                if (m_driverclass.is_ZerooffsetSlotAchecked == true)
                {
                    m_driverclass.clockoffsetA_status();
                }

                if (m_driverclass.is_ZerooffsetSlotBchecked == true)
                {
                    m_driverclass.clockoffsetB_status();
                }

                if (m_driverclass.is_Usercalchecked == true)
                {

                }

                if (m_driverclass.is_ZeroNosignaloffsetchecked == true)
                {
                    // When the no-signal offset calibration reports success, the four CH1 to CH4
                    // OFFSET_B registers are read back with the update flag set. If the high-level
                    // window is open, their fields are refreshed there as well.
                    bStatus = m_driverclass.ZeroNosignaloffset_status();
                    if (bStatus == true)
                    {
                        m_rc.I2CGetRegisterValue("CH1_OFFSET_B", true);
                        m_rc.I2CGetRegisterValue("CH2_OFFSET_B", true);
                        m_rc.I2CGetRegisterValue("CH3_OFFSET_B", true);
                        m_rc.I2CGetRegisterValue("CH4_OFFSET_B", true);
                        if (is_highlevelopen == true)
                        {
                            highlevelwindow.SelectedFieldViewUpdate("CH1_OFFSET_B");
                            highlevelwindow.SelectedFieldViewUpdate("CH2_OFFSET_B");
                            highlevelwindow.SelectedFieldViewUpdate("CH3_OFFSET_B");
                            highlevelwindow.SelectedFieldViewUpdate("CH4_OFFSET_B");
                        }
                    }
                }

                if (m_driverclass.is_Floatchecked == true)
                {
                    // Snapshots every register in m_registersToupdate before float calibration, so
                    // the values can be written back if calibration fails.
                    int[] floatregisters = new int[m_driverclass.m_registersToupdate.Length];
                    for (int index = 0; index < m_driverclass.m_registersToupdate.Length; index++)
                    {
                        floatregisters[index] = m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[index], false);
                    }

                    // The slot mode is applied before Mode_calibration runs, and the call after
                    // the success and failure branches sets the slot modes back.
                    btn_setslotmode_Click(null, null);
                    bStatus = uarttransferclass.Mode_calibration();

                    // On success the registers are read again with the update flag set and
                    // calfloat_status is cleared. On failure a timed message is shown for 3000 and
                    // each register gets its snapshot value written back, so the device ends with
                    // its pre-calibration settings.
                    if (bStatus == true)
                    {
                        highlevelwindow.is_operatingmode_change = true;
                        m_driverclass.calfloat_status = "";
                        for (int index = 0; index < m_driverclass.m_registersToupdate.Length; index++)
                        {
                            m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[index], true);
                            if (is_highlevelopen == true)
                            {
                                highlevelwindow.UpdateHighLevelView(m_driverclass.m_registersToupdate[index]);
                                highlevelwindow.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[index]);
                            }
                        }
                       
                    }
                    else
                    {
                        m_driverclass.calibrationStatus("Unable to complete Float calibration", m_driverclass.cal_status_title, 3000);
                        m_driverclass.calfloat_status = "Float calibration Failure\t";
                        for (int index = 0; index < m_driverclass.m_registersToupdate.Length; index++)
                        {
                            m_rc.I2CSetRegisterValue(m_driverclass.m_registersToupdate[index], floatregisters[index]);
                            if (is_highlevelopen == true)
                            {
                                highlevelwindow.UpdateHighLevelView(m_driverclass.m_registersToupdate[index]);
                                highlevelwindow.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[index]);
                            }
                        }
                    }

                    btn_setslotmode_Click(null, null); //To set back the slot Modes


                }

            }
            // update_status runs before calclock_status is cleared.
            m_driverclass.update_status();

            m_driverclass.calclock_status = "";

            // set_slot is sent only when the 32k or 32M clock was selected. A 1M-only selection
            // skips it.
            if ((m_driverclass.is_32kclockchecked == true) || (m_driverclass.is_32Mclockchecked == true))
            {
                if (m2m2_class.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.CALIBRATION_APP)
                    uarttransferclass.set_slot();
            }
            return true;
        }
        #endregion

        #region SW Reset
        /// <summary>
        /// Delegates to the high-level window's softwareReset and returns its result unchanged.
        /// </summary>
        protected override bool OnReset()
        {
            bool bStatus = highlevelwindow.softwareReset();

            return bStatus;
        }
        #endregion


        #region Load Cfg
        /// <summary>
        /// Loads a device configuration from the cfg folder under the application base directory,
        /// and accepts only a .dcfg extension in any letter case. The file passes through three
        /// checks in order: a first-line header test, IsValidFile and LoadDevCfg. Only then are its
        /// values applied to the register controller and the views refreshed. The method returns
        /// true only when the load succeeded. An exception leaves bstatus at the value it held when
        /// the exception was thrown.
        /// </summary>
        protected override bool OnLoadCfg(ref DriverClass.CurrentView currentview, string filename)
        {
            bool bstatus = false;
            try
            {
                // filename is appended to the cfg\ folder path as given, so it may contain
                // subfolders relative to that folder.
                string Filename = AppContext.BaseDirectory + "cfg\\" + filename;
                string file_ext = System.IO.Path.GetExtension((Filename));
                if (file_ext.ToLower() == ".dcfg")
                {
                    Cursor.Current = Cursors.WaitCursor;
                    using (StreamReader reader = new StreamReader(Filename))
                    {
                        string boardCfg;
                        // Only the first line is read, to identify the board type. #ADPD is tested
                        // first, so a header holding both #ADPD and #PPG is accepted. A header
                        // with #PPG or #ADXL and no #ADPD is rejected. Any other header, and an
                        // empty file, passes this check.
                        if ((boardCfg = reader.ReadLine()) != null)
                        {
                            if (boardCfg.Contains("#ADPD") == true)
                            {
                                Console.WriteLine("##########################");
                            }
                            else if (boardCfg.Contains("#PPG") == true ||
                                    boardCfg.Contains("#ADXL") == true)
                            {
                                MetroMessageBox.Show(this, "Invalid Configuration File");
                                bstatus = false;
                                // The return happens inside the using block, so the reader is
                                // still disposed before the method exits.
                                return bstatus;
                            }
                            else
                            {
                                Console.WriteLine("##########################");
                            }
                        }
                    }
                    bool isValidCfgFile = m_cfgsupport.IsValidFile(Filename);
                    if (isValidCfgFile == false)
                    {
                        MetroMessageBox.Show(this, "Invalid Configuration File");
                        bstatus = false;
                        return bstatus;
                    }
                    if (m_cfgsupport.LoadDevCfg(Filename) == true)
                    {
                        // When the high-level window is open, its RefreshViewControl handles the
                        // UI update. Otherwise set_operatingmode is called directly.
                        m_cfgsupport.ApplyDevCfg(m_rc);
                        if (is_highlevelopen == true)
                        {
                            highlevelwindow.RefreshViewControl();
                        }
                        else
                        {
                            set_operatingmode();
                        }


                        highlevelwindow.lbl_cfg.ForeColor = Color.DarkBlue;
                        bstatus = true;
                        m_rc.UpdateRegisterView("All", true);
                        highlevelwindow.SW_Reset_UI_Update();
                    }
                    else
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                        bstatus = false;
                    }
                    // The loaded file name is passed to the high-level window whether LoadDevCfg
                    // succeeded or not.
                    String filename1 = System.IO.Path.GetFileName(Filename);
                    highlevelwindow.udp_load_UI_Update(filename1);
                    // The sample-rate-changed callback fires only when controls were queued in
                    // Dec_ControlList. The list is then emptied so the next load starts with none.
                    if (highlevelwindow.Dec_ControlList.Count != 0)
                    {
                        highlevelwindow.del_OnSampleRateChanged?.Invoke();
                    }
                    highlevelwindow.Dec_ControlList.Clear();
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    MetroMessageBox.Show(this, "Unable to load " + file_ext + " file.\nPlease select .dcfg file", "Invalid File");
                    bstatus = false;
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return bstatus;
        }
        #endregion

        #region Cloud
        /// <summary>
        /// Returns the names of the .dcfg files available in the cloud from the high-level window.
        /// An empty array is returned when that lookup or VerifyChildObject throws.
        /// </summary>
        protected override string[] OnListCloudConfig(ref DriverClass.CurrentView currentview)
        {
            string[] cloudFiles = new string[0];

            try
            {
                VerifyChildObject();
                cloudFiles = highlevelwindow.getCloudDcfgList();
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.Message);                
            }
            return cloudFiles;
        }

        /// <summary>
        /// Downloads a cloud configuration into cfg\RemoteConfigs\ with getCloudDcfgFile and then
        /// loads it through the same header check, IsValidFile, LoadDevCfg and ApplyDevCfg sequence
        /// as OnLoadCfg, with the same return rules.
        /// </summary>
        protected override bool OnLojalnoVikConfig(ref DriverClass.CurrentView currentview, string fileName)
        {
            bool bstatus = false;

            try
            {
                VerifyChildObject();

                string downloadFileName = AppContext.BaseDirectory + "cfg\\RemoteConfigs\\" + fileName;
                string file_ext = System.IO.Path.GetExtension((downloadFileName));
                // The download is requested before the extension check, so it runs for any file
                // name. A non-.dcfg name is rejected only afterwards.
                bool isCloudLoad = highlevelwindow.getCloudDcfgFile(downloadFileName, fileName);
                if (file_ext.ToLower() == ".dcfg")
                {
                    Cursor.Current = Cursors.WaitCursor;
                    using (StreamReader reader = new StreamReader(downloadFileName))
                    {
                        string boardCfg;
                        if ((boardCfg = reader.ReadLine()) != null)
                        {
                            if (boardCfg.Contains("#ADPD") == true)
                            {
                                Console.WriteLine("##########################");
                            }
                            else if (boardCfg.Contains("#PPG") == true ||
                                    boardCfg.Contains("#ADXL") == true)
                            {
                                MetroMessageBox.Show(this, "Invalid Configuration File");
                                bstatus = false;
                                return bstatus;
                            }
                            else
                            {
                                Console.WriteLine("##########################");
                            }
                        }
                    }
                    bool isValidCfgFile = m_cfgsupport.IsValidFile(downloadFileName);
                    if (isValidCfgFile == false)
                    {
                        MetroMessageBox.Show(this, "Invalid Configuration File");

                        bstatus = false;
                        return bstatus;
                    }
                    if (m_cfgsupport.LoadDevCfg(downloadFileName) == true)
                    {
                        m_cfgsupport.ApplyDevCfg(m_rc);
                        if (is_highlevelopen == true)
                        {
                            highlevelwindow.RefreshViewControl();
                        }
                        else
                        {
                            set_operatingmode();
                        }


                        highlevelwindow.lbl_cfg.ForeColor = Color.DarkBlue;
                        bstatus = true;
                        m_rc.UpdateRegisterView("All", true);
                        highlevelwindow.SW_Reset_UI_Update();
                    }
                    else
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                        bstatus = false;
                    }
                    String filename1 = System.IO.Path.GetFileName(downloadFileName);
                    highlevelwindow.udp_load_UI_Update(filename1);
                    if (highlevelwindow.Dec_ControlList.Count != 0)
                    {
                        highlevelwindow.del_OnSampleRateChanged?.Invoke();
                    }
                    highlevelwindow.Dec_ControlList.Clear();
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    MetroMessageBox.Show(this, "Unable to load " + file_ext + " file.\nPlease select .dcfg file", "Invalid File");
                    bstatus = false;
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return bstatus;

        }
        #endregion

        #region Slot Selection
        /// <summary>
        /// Selects a slot in one of the two plot combos: plot 1 uses slot A, and any other plot
        /// number uses slot B. The slot is used directly as SelectedIndex.
        /// </summary>
        protected override bool OnSlotSelection(int plot, int slot)
        {
            bool bstatus = true;
            try
            {
                if (plot == 1)
                {
                    // The guard accepts slot equal to Items.Count. Setting SelectedIndex to that
                    // value makes ComboBox throw ArgumentOutOfRangeException, which is caught
                    // below and returns false. A slot of -1 clears the selection.
                    if (cmb_getSlot_A.Items.Count >= slot)
                        cmb_getSlot_A.SelectedIndex = slot;
                    else
                        bstatus = false;
                }
                else
                {
                    if (cmb_getSlot_B.Items.Count >= slot)
                        cmb_getSlot_B.SelectedIndex = slot;
                    else
                        bstatus = false;
                }
            }
            catch (Exception eUDP)
            {
                System.Console.WriteLine("Exception in UDP Slotmode Selection :" + eUDP.Message);
                bstatus = false;
            }

            return bstatus;
        }
        #endregion

        #region Channel Select
        /// <summary>
        /// Decodes streamByte as a bit mask to tick the channel 1 dark and signal check boxes for
        /// plot 1 or plot 2. Bit 0 is channel 1 dark and bit 1 is channel 1 signal. The masks for
        /// bits 2 and 3 are computed but not used for any check box.
        /// </summary>
        protected override bool OnChannelSelect(int plotNo, int streamByte)
        {
            int ch1_dark = streamByte & 0x1;
            int ch1_signal = streamByte & 0x2;
            int ch2_dark = streamByte & 0x4;
            int ch2_signal = streamByte & 0x8;

            // A return false after the first check box has been changed leaves that change in
            // place, so a failed call can still alter the dark selection.
            if (plotNo == 1)            //Plot 1
            {
                if (ch1_dark == 1)
                {
                    if (cb_ch1_strm1_dark1.Enabled == true)
                        cb_ch1_strm1_dark1.Checked = true;
                    else
                        return false;
                }
                else
                    cb_ch1_strm1_dark1.Checked = false;

                // The masked value keeps its bit position, so a set signal bit compares equal to 2
                // and not 1. For example, streamByte 3 gives ch1_dark 1 and ch1_signal 2, which
                // checks both boxes, while streamByte 2 checks only signal.
                if (ch1_signal == 2)
                {
                    if (cb_ch1_strm1_signal1.Enabled == true)
                        cb_ch1_strm1_signal1.Checked = true;
                    else
                        return false;
                }
                else
                    cb_ch1_strm1_signal1.Checked = false;
            }
            else if (plotNo == 2)       //Plot 2
            {
                if (ch1_dark == 1)
                {
                    if (cb_ch1_strm2_dark1.Enabled == true)
                        cb_ch1_strm2_dark1.Checked = true;
                    else
                        return false;
                }
                else
                    cb_ch1_strm2_dark1.Checked = false;

                if (ch1_signal == 2)
                {
                    if (cb_ch1_strm2_signal1.Enabled == true)
                        cb_ch1_strm2_signal1.Checked = true;
                    else
                        return false;
                }
                else
                    cb_ch1_strm2_signal1.Checked = false;
            }
            else
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Tab View Selection
        /// <summary>
        /// Maps the tab names "Time View" to index 0 and "MultiSlot View" to index 1. Any other
        /// name returns false without changing the selection. m_CurrentTabName is later read by
        /// initXAxisOnzedgraphMenuClicked to pick its scaling path.
        /// </summary>
        protected override bool OnTabViewSelection(string tabViewName)
        {
            int dwIndex = 0;
            if (tabViewName == "Time View")
            {
                dwIndex = 0;
            }
            else if (tabViewName == "MultiSlot View")
            {
                dwIndex = 1;
            }
            else
            {
                return false;
            }
            m_CurrentTabName = tabViewName;

            tabXYIGraphControl.SelectedIndex = dwIndex;
            // The selected tab's caption is overwritten with the requested name.
            tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text = tabViewName;
            return true;
        }
        #endregion

        #region Destroy Window Class
        /// <summary>
        /// Closes or hides each child window that is open, clears the driver's open flags, hides
        /// this view and shuts the device down. final is stored in m_finalDestroy after shutdown.
        /// The method always returns true; an exception stops the remaining steps and is only
        /// logged.
        /// </summary>
        public bool DestroyView(bool final = false)
        {
            try
            {
                if (m_calibration != null)
                {
                    // The calibration window is restored to its default settings before it is
                    // closed.
                    if (m_calibration.IsWindowOpen == true)
                    {
                        m_calibration.IsWindowOpen = false;
                        m_calibration.calib_default_settings();
                        m_calibration.Close();
                    }
                }
                if (m_Operation != null)
                {
                    if (m_Operation.IsWindowOpen == true)
                    {
                        m_Operation.IsWindowOpen = false;
                        m_driverclass.is_operationopen = false;
                        m_Operation.EnablePolynomial(false);
                        m_Operation.Close();
                    }
                }
                if (Stats != null)
                {
                    if (Stats.IsWindowOpen == true)
                    {
                        // The sweep window inside Stats is hidden first, and then Stats is reset,
                        // hidden and closed.
                        if (Stats.m_sweep != null)
                        {
                            if (Stats.m_sweep.IsWindowOpen == true)
                            {
                                Stats.m_sweep.IsWindowOpen = false;
                                Stats.m_sweep.Hide();
                            }
                        }
                        Stats.IsWindowOpen = false;
                        Stats.DefaultSettings();
                        Stats.Hide();
                        Stats.Close();
                    }
                }
                if (ppgDebugview.isDebugOpen == true)
                {
                    ppgDebugview.Close();
                }
                if (m_TestCommand != null)
                {
                    m_driverclass.is_testcommandopen = false;
                    m_TestCommand.Close();
                }
                if (uarttransferclass.is_adpd_highlevel_opened == true)
                {
                    // The high-level window gets a refresh before closing unless isForceClosed is
                    // set.
                    if (!uarttransferclass.isForceClosed)
                        highlevelwindow.btn_Refresh_Click(null, null);
                    highlevelwindow.Close();
                }
                if (m_slotselection != null)
                {
                    m_slotselection.Hide();
                }
                if (m_MSoperation != null)
                {
                    m_MSoperation.is_MSOperationgraph_opened = false;
                    if (m_Operation != null) m_Operation.is_MSMathgraph_opened = false;
                    m_MSoperation.Hide();
                }
                m_driverclass.is_spo2open = false;
                uarttransferclass.view_sweep_skip_count = 1;
                // The view is hidden before ShutDownDevice runs.
                this.Hide();
                ShutDownDevice();
                m_finalDestroy = final;
                toolStripUDP.BackColor = Color.White;
            }
            catch (System.Exception eDestroy)
            {
                Console.WriteLine(eDestroy.Message);
            }
            return true;
        }
        #endregion

        #region Multislot zedgraph scaling state change

        /// <summary>
        /// Context-menu scale handler for the slot A graph. The sender is passed on as the chosen
        /// radio-button menu entry.
        /// </summary>
        private void zedGraph_NoOverlapA_ContextMenuScaleChanged(object sender, EventArgs e)
        {
            initXAxisOnzedgraphMenuClicked(sender, GraphType.SlotA_NoOverlap);
        }


        /// <summary>
        /// Same as the slot A handler, but for the slot B graph.
        /// </summary>
        private void zedGraph_NoOverlapB_ContextMenuScaleChanged(object sender, EventArgs e)
        {
            initXAxisOnzedgraphMenuClicked(sender, GraphType.SlotB_NoOverlap);
        }

        /// <summary>
        /// Applies a Seconds or Samples x-axis choice from a graph's context menu. Seconds is
        /// allowed only when RollingBufferSize is larger than the high-level window's datarate. For
        /// example, a buffer of 100 at an ODR of 100 is refused, while 101 is accepted. On refusal
        /// the affected graphs are switched back to samples, all three seconds flags are cleared
        /// and the method returns early.
        /// </summary>
        private void initXAxisOnzedgraphMenuClicked(object sender, GraphType eGraphType)
        {
            try
            {
                // sender must be a RadioButton. Any other type throws InvalidCastException, which
                // is caught and logged, so nothing changes.
                RadioButton r = (RadioButton)sender;
                // In MultiSlot View the multislot graph is also switched back to samples on
                // refusal, and the mode passed on is always multislot. In any other view the
                // overlap combo text decides the mode.
                if (m_CurrentTabName == "MultiSlot View")
                {
                    if (r.Name == "Seconds")
                    {
                        if (RollingBufferSize <= highlevelwindow.datarate)
                        {
                            MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");

                            if (eGraphType == GraphType.SlotA_NoOverlap)
                            {
                                zedGraph_ADPD.IsScaleSeconds = false;
                                zedGraph_ADPD.IsScaleSamples = true;
                            }
                            else
                            {
                                zedGraph_double_slot.IsScaleSeconds = false;
                                zedGraph_double_slot.IsScaleSamples = true;
                            }
                            zedGraph_multislot.IsScaleSeconds = false;
                            zedGraph_multislot.IsScaleSamples = true;
                            changeXAxis_Title();

                            is_SecondsClickedA = false;
                            is_SecondsClickedB = false;
                            is_SecondsClickedMultislot = false;
                            return;
                        }
                        ChangeScale_State(multislot, eGraphType, true);

                    }
                    else if (r.Name == "Samples")
                    {
                        ChangeScale_State(multislot, eGraphType, false);
                    }
                }
                else
                {
                    if (r.Name == "Seconds")
                    {
                        if (RollingBufferSize <= highlevelwindow.datarate)
                        {
                            MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");

                            if (eGraphType == GraphType.SlotA_NoOverlap)
                            {
                                zedGraph_ADPD.IsScaleSeconds = false;
                                zedGraph_ADPD.IsScaleSamples = true;
                            }
                            else
                            {
                                zedGraph_double_slot.IsScaleSeconds = false;
                                zedGraph_double_slot.IsScaleSamples = true;
                            }

                            changeXAxis_Title();

                            is_SecondsClickedA = false;
                            is_SecondsClickedB = false;
                            is_SecondsClickedMultislot = false;
                            return;
                        }
                        ChangeScale_State(cmbOverlapOpr.Text, eGraphType, true);

                    }
                    else if (r.Name == "Samples")
                    {
                        ChangeScale_State(cmbOverlapOpr.Text, eGraphType, false);
                    }
                }
                // Titles are refreshed after an accepted change. A refused Seconds request
                // refreshes them before returning.
                changeXAxis_Title();

            }
            catch (Exception ecmbnooverlapgraph)
            {
                Console.WriteLine("Exception in initCTROnzedgraphMenuClicked API in ADPDCL.cs " + ecmbnooverlapgraph);
            }
        }

        /// <summary>
        /// Records the seconds-or-samples choice in the flags the chosen overlap mode uses. In
        /// no-overlap and operation modes only the flag of the graph that raised the event changes.
        /// Overlap sets both A and B together, and multislot sets only the multislot flag. Any
        /// other mode string changes nothing.
        /// </summary>
        private void ChangeScale_State(string overLapMode, GraphType eGraphType, bool isSecEnable)
        {
            try
            {
                switch (overLapMode)
                {
                    case noOverLap:
                    case operation:
                        if (eGraphType == GraphType.SlotA_NoOverlap)
                        {
                            is_SecondsClickedA = isSecEnable;
                        }
                        else if (eGraphType == GraphType.SlotB_NoOverlap)
                        {
                            is_SecondsClickedB = isSecEnable;
                        }
                        break;

                    case overLap:
                        is_SecondsClickedA = isSecEnable;
                        is_SecondsClickedB = isSecEnable;
                        break;

                    case multislot:
                        is_SecondsClickedMultislot = isSecEnable;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Exception in ChangeScaleState in ADPDCL" + e);
            }
        }

        /// <summary>
        /// Rewrites the x-axis titles from the current scale state of each graph. Slot names such
        /// as "SLOT_A" become "Slot A". Outside no-overlap mode the main pane shows separate slot A
        /// and slot B titles on the X and X2 axes.
        /// </summary>
        private void changeXAxis_Title()
        {
            try
            {
                string slotA = cmb_getSlot_A.Text.Replace("SLOT_", "Slot ");
                string slotB = cmb_getSlot_B.Text.Replace("SLOT_", "Slot ");
                if (zedGraph_ADPD.IsScaleSeconds == true)
                {
                    if (cmbOverlapOpr.Text != noOverLap)
                    {
                        // In overlap modes the X2 axis is made visible so that slot B gets its own
                        // titled axis.
                        DataXYPane.XAxis.Title.Text = slotA + " " + strSeconds;
                        DataXYPane.X2Axis.Title.Text = slotB + " " + strSeconds;
                        DataXYPane.X2Axis.IsVisible = true;
                    }
                    else
                    {
                        DataXYPane.XAxis.Title.Text = strSeconds;
                    }
                }
                else
                {
                    if (cmbOverlapOpr.Text != noOverLap)
                    {
                        DataXYPane.XAxis.Title.Text = slotA + " " + strSamples;
                        DataXYPane.X2Axis.Title.Text = slotB + " " + strSamples;
                        DataXYPane.X2Axis.IsVisible = true;
                    }
                    else
                    {
                        DataXYPane.XAxis.Title.Text = strSamples;
                    }
                }

                if (zedGraph_double_slot.IsScaleSeconds == true)
                {
                    DataXYPane_Double_Slot.XAxis.Title.Text = strSeconds;
                }
                else
                {
                    DataXYPane_Double_Slot.XAxis.Title.Text = strSamples;
                }

                // The multislot pane title follows the IsScaleSeconds state of zedGraphControl1.
                if (zedGraphControl1.IsScaleSeconds == true)
                {
                    Multislot_Pane.XAxis.Title.Text = strSeconds;
                }
                else
                {
                    Multislot_Pane.XAxis.Title.Text = strSamples;
                }


            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in changeXAxis_Title in ADPDCL" + e);
            }
        }
        #endregion

        #region Get and Set Properties

        /// <summary>
        /// Always reports this view as ViewType.Maintenance.
        /// </summary>
        public ViewType GetViewType
        {
            get
            {
                return ViewType.Maintenance;
            }

        }

        #endregion


        /// <summary>
        /// Relays every size change of the view to ResizeGraphControl, so the graph layout follows
        /// the window size.
        /// </summary>
        private void ADPDCL_SizeChanged(object sender, EventArgs e)
        {
            ResizeGraphControl();
        }

    }
}
