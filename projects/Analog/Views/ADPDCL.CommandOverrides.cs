/*
 * Handles the ADPDCL view's responses to toolbar and remote commands: stopping a stream, running
 * calibrations, loading device configuration files from the local cfg folder or a remote list,
 * picking slots, channels and tabs, and closing the view. Most handlers override TemplateViewClass
 * hooks and return a bool that tells the caller whether the command took effect. Many wrap their
 * work in a catch that prints the message and returns the default result. The handlers share state
 * on the driver, UART transfer and M2M2 objects, such as the play flag, ApplicationType, the
 * Q-offset flag and the slot sample lists, so a stop undoes what a play set up. The X-axis menu
 * handlers go through initXAxisOnzedgraphMenuClicked to ChangeScale_State, which records the
 * seconds/samples choice for each graph according to the overlap mode.
 */
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;
using MetroFramework;
using MetroFramework.Controls;
using System.Reflection;
using System.Linq;
using ZedGraph;
using Analog.Generic;

namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Switches Q offset on or off for the multislot graph and keeps its unit menu in step. The
        /// graph is passed by ref but is only changed through its members, never reassigned. One
        /// catch wraps the whole method, so an exception at any step skips every step after it.
        /// </summary>
        private void QOffsetEnabledForMultiSlot(ref ZedGraphControl graphControlMultiSlot,bool Enabled,string slotName)
        {
            try
            {
                if (Enabled)
                {
                    // This button is built only to be passed as the sender to the unit handler
                    // below, with the name "Count" and checked, and is never added to a form.
                    RadioButton rb = new RadioButton();
                    rb.Name = "Count";
                    rb.Checked = true;
                    // The graph is switched to count units only when it isn't already in count
                    // mode, so enabling Q offset again does not run the unit handler a second
                    // time.
                    if (!graphControlMultiSlot.IsUnitCount)
                    {
                        graphControlMultiSlot.IsUnitCount = true;
                        graphControlMultiSlot.IsUnituV = false;
                        initUnitsOnzedgraphMultislotMenuClicked(rb, GraphType.None);
                    }
                    uarttransferclass.isQOffsetEnabled = true;
                }
                else
                {
                    // Disabling clears the flag first, so it is off even if clearing the lists
                    // below throws.
                    uarttransferclass.isQOffsetEnabled = false;
                    int noOfSlotChannel = 0;
                    M2M2UARTTransferClass.COOLIDGE_SLOT slot = uarttransferclass.GetSlot(slotName);
                    if (!graphControlMultiSlot.IsQoffset)
                    {
                        // Clears six consecutive sample lists, starting at the index
                        // GetCoolidgeSampleIndex returns for the slot; for example, an index of 12
                        // clears lists 12 through 17. This happens only when the graph isn't
                        // showing Q offset.
                        noOfSlotChannel = m_driverclass.GetCoolidgeSampleIndex(slot);
                        uarttransferclass.listX_slot[noOfSlotChannel++].Clear();
                        uarttransferclass.listX_slot[noOfSlotChannel++].Clear();
                        uarttransferclass.listX_slot[noOfSlotChannel++].Clear();
                        uarttransferclass.listX_slot[noOfSlotChannel++].Clear();
                        uarttransferclass.listX_slot[noOfSlotChannel++].Clear();
                        uarttransferclass.listX_slot[noOfSlotChannel++].Clear();
                    }
                }
                // Units can be chosen only while the graph is not in Q-offset mode, and then count
                // units are forced on; in Q-offset mode the unit menu is turned off.
                if (!graphControlMultiSlot.IsQoffset)
                {
                    graphControlMultiSlot.IsUnitEnabled = true;
                    graphControlMultiSlot.IsUnitCount = true;
                }
                else
                {
                    graphControlMultiSlot.IsUnitEnabled = false;
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }

        /// <summary>
        /// Returns the view to its idle state after streaming: it resets the status fields and
        /// grids, timing counters, the power thread, input controls, filters and graphs, then
        /// clears the play flags. It returns true even if a step throws, in which case the steps
        /// after it do not run.
        /// </summary>
        protected override bool OnClickStop()
        {
            try
            {
                // Resets the sweep skip count to 1, the same value DestroyView sets.
                uarttransferclass.view_sweep_skip_count = 1;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.NONE;

                m_driverclass.m_currentview = DriverClass.CurrentView.NONE;
                toolStripProgressBar1.Visible = false;
                statusMeasuredODR.Text = "0";
                statusDroppedSamples.Text = "0";
                statusMeasuredODR_P2.Text = "0";
                statusDroppedSamples_P2.Text = "0";

                // Sets the measured-ODR cell of each slot row to zero.
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    if (dgODRStatus.Rows[row_A].Cells[col_calc].Value != null)
                    {
                        dgODRStatus.Rows[i].Cells[col_meas].Value = 0;
                    }
                }
                
                // Sets rows 0 to 3, columns 1 to 12, of the interrupt status grid to 0 in green;
                // column 0 is left as it is.
                for (int j = 0; j < 4; j++)
                {
                    for (int k = 1; k < 13; k++)
                    {
                        highlevelwindow.dgIntStatus.Rows[j].Cells[k].Value = 0;
                        highlevelwindow.dgIntStatus.Rows[j].Cells[k].Style.ForeColor = Color.Green;
                    }
                }
                uarttransferclass.boolSDCalculated = false;
                uarttransferclass.sboolUpdateStats = false;
                foreach (TabPage tabPage in tabXYIGraphControl.TabPages)
                {
                    SetTabHeader(tabPage, Color.White);
                }
                // Timing accumulators and the previous level and timestamp values in the
                // high-level window go back to zero, so the next play starts from zero.
                timeX1X2Y1Y2_A = 0;
                timeX1X2Y1Y2_Opr = 0;
                timeX1X2Y1Y2_B = 0;
                timeX1X2Y1Y2_A_temp = 0;
                time_counter_Multislot = 0;
                highlevelwindow.prev_lvl0 = 0;
                highlevelwindow.prev_lvl1 = 0;
                highlevelwindow.prev_ts1 = 0;
                highlevelwindow.prev_ts2 = 0;
                PowerCalculationThreadStop();
                cmb_ScaleType.Enabled = true;
                cmb_AxisType.Enabled = true;
                Scale.Enabled = true;
                // Zeroes the packet buffer in place; its length stays the same.
                Array.Clear(m_datapacket_CL.ADPDCL_DATA, 0, m_datapacket_CL.ADPDCL_DATA.Length);
                cmb_getSlot_A.Enabled = true;
                cmb_getSlot_B.Enabled = true;
                cmb_getImpulseSlot.Enabled = true;
                // A red foreground marks a control whose value is still pending. The slot-mode
                // button is set back to black, and each red cutoff box gets back its saved
                // OldCutofffreq text.
                if (btn_setslotmode.ForeColor == Color.Red)
                {
                    btn_setslotmode.ForeColor = Color.Black;
                }
                // The overlap combo is enabled again only when at least one of the two slot plots
                // is not "PLOT_OFF"; otherwise its state is left as it was.
                if (cmb_getSlot_A.Text != "PLOT_OFF" || cmb_getSlot_B.Text != "PLOT_OFF")
                {
                    cmbOverlapOpr.Enabled = true;
                }
                if (tb_LowerCutOffFreq.ForeColor == Color.Red)
                {
                    tb_LowerCutOffFreq.Text = OldCutofffreq1;
                    tb_LowerCutOffFreq.ForeColor = Color.Black;
                }
                if (tb_HigherCutOffFreq.ForeColor == Color.Red)
                {
                    tb_HigherCutOffFreq.Text = OldCutofffreq2;
                    tb_HigherCutOffFreq.ForeColor = Color.Black;
                }
                cb_HPF.Enabled = true;
                zedGraph_ADPD.IsSampleCountEnabled = true;
                zedGraph_double_slot.IsSampleCountEnabled = true;
                zedGraph_multislot.IsSampleCountEnabled = true;
                zedGraph_ADPD.IsLineWidthEnabled = false;
                zedGraph_double_slot.IsLineWidthEnabled = false;
                zedGraph_multislot.IsLineWidthEnabled = false;
                tb_HigherCutOffFreq.Enabled = true;
                tb_LowerCutOffFreq.Enabled = true;
                num_FFTSamples.Enabled = true;
                toolStripProgressBar1.Value = 0;
                highlevelwindow.StopOdRCount();
                // Curves are cleared and the three graphs redrawn only if play had been clicked.
                // This check must come before is_adpd_playclicked is cleared a few lines below.
                if (m_driverclass.is_adpd_playclicked)
                {
                    highlevelwindow.Reset_ODRMeasurement();
                    zedGraph_ADPD.GraphPane.CurveList.Clear();
                    zedGraph_ADPD.Invalidate();
                    zedGraph_double_slot.GraphPane.CurveList.Clear();
                    zedGraph_double_slot.Invalidate();
                    zedGraph_multislot.GraphPane.CurveList.Clear();
                    zedGraph_multislot.Invalidate();
                }
                mathOperationInst.ResetAllFilterOnClickStop();
                MS_GraphDeinit();
                SetLineWidthEnabled(false);
                m_MSoperation.OnClickStop_MSoperation();
                // The play flags are cleared last, so the steps above still see that playback was
                // running.
                m_driverclass.is_adpd_playclicked = false;
                is_play_started = false;
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            return true;
        }

        /// <summary>
        /// Runs the clock and offset calibrations that are checked. ApplicationType is set to NONE
        /// first; the offset and float calibrations below, and the set_slot call at the end, run
        /// for that type.
        /// </summary>
        protected override bool OnClickCalibration(ref DriverClass.CurrentView currentview)
        {
            // Holds the result of whichever calibration ran last; it is used only to decide what
            // to do next and is not returned.
            bool done = false;
            int clock_source = 0;
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.NONE;
            // The clock checks run one after another and the last matching one wins. 32k alone
            // gives 1, 1M alone gives 2, 32M alone gives 4. 32k with 32M gives 5, 1M with 32M
            // gives 6, and all three give 6 because that line runs last. 32k with 1M gives 2.
            // clock_status is called once with the final value.
            if (m_driverclass.is_32kclockchecked == true ||
                m_driverclass.is_32Mclockchecked == true ||
                m_driverclass.is_1Mclockchecked == true)
            {
                if (m_driverclass.is_32kclockchecked == true) { clock_source = 1; }
                if (m_driverclass.is_1Mclockchecked == true) { clock_source = 2; }
                if (m_driverclass.is_32Mclockchecked == true) { clock_source = 4; }
                if (m_driverclass.is_32kclockchecked == true && m_driverclass.is_32Mclockchecked == true) { clock_source = 5; }
                if (m_driverclass.is_32Mclockchecked == true && m_driverclass.is_1Mclockchecked == true) { clock_source = 6; }
                m_driverclass.clock_status(clock_source);
            }
            if (m2m2_class.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.NONE)
            {
                if (m_driverclass.is_ZerooffsetSlotAchecked == true) { m_driverclass.clockoffsetA_status(); }
                if (m_driverclass.is_ZerooffsetSlotBchecked == true) { m_driverclass.clockoffsetB_status(); }
                // When the no-signal offset calibration succeeds, the four B-slot channel offset
                // registers are read back from the device, and their fields in the high-level
                // window are refreshed if it is open.
                if (m_driverclass.is_ZeroNosignaloffsetchecked == true)
                {
                    done = m_driverclass.ZeroNosignaloffset_status();
                    if (done)
                    {
                        m_rc.I2CGetRegisterValue("CH1_OFFSET_B");
                        m_rc.I2CGetRegisterValue("CH2_OFFSET_B");
                        m_rc.I2CGetRegisterValue("CH3_OFFSET_B");
                        m_rc.I2CGetRegisterValue("CH4_OFFSET_B");
                        if (is_highlevelopen)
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
                    // Before float calibration, each register in m_registersToupdate is read (with
                    // false as the second argument) into a snapshot, so the old values can be
                    // written back if the calibration fails.
                    object[] temp_reg_val = new object[m_driverclass.m_registersToupdate.Length];
                    for (int i = 0; i < m_driverclass.m_registersToupdate.Length; i++)
                    {
                        temp_reg_val[i] = m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[i], false);
                    }
                    // btn_setslotmode_Click is called with null arguments before the calibration
                    // and again after it, whether it succeeds or fails.
                    btn_setslotmode_Click(null, null);
                    done = uarttransferclass.Mode_calibration();
                    if (done)
                    {
                        highlevelwindow.is_operatingmode_change = true;
                        // On success the float status text is emptied and every listed register is
                        // read back from the device. On failure a status message is shown for
                        // 3000, the failure text is stored, and the snapshot values are written
                        // back one register at a time.
                        m_driverclass.calfloat_status = "";
                        for (int i=0;i<m_driverclass.m_registersToupdate.Length;i++)
                        {
                            m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[i]);
                            if (is_highlevelopen)
                            {
                                highlevelwindow.UpdateHighLevelView(m_driverclass.m_registersToupdate[i]);
                                highlevelwindow.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[i]);
                            }
                        }
                    }
                    else
                    {
                        m_driverclass.calibrationStatus("Unable to complete Float calibration", m_driverclass.cal_status_title, 3000);
                        m_driverclass.calfloat_status = "Float calibration Failure\t";
                        for (int i = 0; i < m_driverclass.m_registersToupdate.Length; i++)
                        {
                            m_rc.I2CSetRegisterValue(m_driverclass.m_registersToupdate[i], temp_reg_val[i]);
                            if (is_highlevelopen)
                            {
                                highlevelwindow.UpdateHighLevelView(m_driverclass.m_registersToupdate[i]);
                                highlevelwindow.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[i]);
                            }
                        }
                    }
                    btn_setslotmode_Click(null, null);
                }
            }
            // update_status runs whether or not any calibration ran; after it, the clock status
            // text is cleared.
            m_driverclass.update_status();
            m_driverclass.calclock_status = "";
            // For the 32k or 32M clock the slot is set again afterwards; ApplicationType is
            // still the NONE set above at this point.
            if(m_driverclass.is_32kclockchecked || m_driverclass.is_32Mclockchecked)
            {
                if (m2m2_class.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.NONE) uarttransferclass.set_slot();
            }
            return true;
        }

        /// <summary>
        /// DCB access is refused while playback is running, and the method returns false. Otherwise
        /// it sets ApplicationType to NONE, refreshes the DCB window text and returns true.
        /// </summary>
        protected override bool OnClickDCBAccess()
        {
            if (m_driverclass.is_adpd_playclicked)
            {
                MetroMessageBox.Show(this, "Stop playback and then try the DCB Access");
                return false;
            }
            else
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.NONE;
                m_dcb.set_applicationText();
                return true;
            }
        }
        /// <summary>
        /// Returns whatever the high-level window's software reset returns.
        /// </summary>
        protected override bool OnReset()
        {
            bool status;
            status = highlevelwindow.softwareReset();
            return status;
        }

        /// <summary>
        /// Loads a device configuration from the cfg folder under the application base directory
        /// and applies it to the register object. It returns true only when loading and applying
        /// succeed. A file that doesn't exist makes the StreamReader throw; the catch prints the
        /// message and the method returns false.
        /// </summary>
        protected override bool OnLoadCfg(ref DriverClass.CurrentView currentview, string filename)
        {
            bool status = false;
            try
            {
                string strFilename;
   
                strFilename = AppContext.BaseDirectory + "cfg\\" + filename; 
                string Ext = Path.GetExtension(strFilename);
                // The extension test ignores case, so ".DCFG" is accepted too.
                if (Ext.ToLower() == ".dcfg")
                {
                    Cursor.Current = Cursors.WaitCursor;
                    using (StreamReader s = new StreamReader(strFilename))
                    {
                        // Only the first line is checked. A header with "#ADPD" is accepted even
                        // if it also contains "#PPG". A header with "#PPG" or "#ADXL" but no
                        // "#ADPD" is rejected. Any other first line, or an empty file, moves on to
                        // IsValidFile.
                        string line = s.ReadLine();
                        if (line != null)
                        {
                            if (line.Contains("#ADPD"))
                            {
                                Console.WriteLine("##########################");
                            }
                            else
                            {
                                if (line.Contains("#PPG") || line.Contains("#ADXL"))
                                {
                                    MetroMessageBox.Show(this, "Invalid Configuration File");
                                    status = false;
                                    return status;
                                }
                                Console.WriteLine("##########################");
                            }
                        }
                    }

                    if (!m_cfgsupport.IsValidFile(strFilename))
                    {
                        MetroMessageBox.Show(this, "Invalid Configuration File");
                        status = false;
                        return status;
                    }
                    if (m_cfgsupport.LoadDevCfg(strFilename))
                    {
                        // After the configuration is applied, the high-level window refreshes its
                        // controls if it is open; otherwise set_operatingmode is called directly.
                        // The register view and the post-reset UI are updated after that.
                        m_cfgsupport.ApplyDevCfg(m_rc);
                        if(is_highlevelopen)
                        {
                            highlevelwindow.RefreshViewControl();
                        }
                        else
                        {
                            set_operatingmode();                            
                        }
                        highlevelwindow.lbl_cfg.ForeColor = Color.DarkBlue;
                        status = true;
                        m_rc.UpdateRegisterView("All");
                        highlevelwindow.SW_Reset_UI_Update();
                    }
                    else
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                        status = false;
                    }
                    // The file-name label is updated and the decimation callback checked even when
                    // LoadDevCfg fails.
                    string temp = Path.GetFileName(strFilename);
                    highlevelwindow.udp_load_UI_Update(temp);
                    // The sample-rate callback runs only when the decimation control list has
                    // entries, and it is skipped if no handler is attached. The list is then
                    // cleared, so each load starts with an empty list.
                    if (highlevelwindow.Dec_ControlList.Count != 0)
                    {
                        highlevelwindow.del_OnSampleRateChanged?.Invoke();      //Added to trigger decimation block calculation after IO 038 is updated with lates value
                    }
                    highlevelwindow.Dec_ControlList.Clear();
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    MetroMessageBox.Show(this, "Unable to load " + Ext + " file.\nPlease select .dcfg file","Invalid File");
                    status = false;
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            return status;
        }

        /// <summary>
        /// Returns the remote .dcfg list from the high-level window after VerifyChildObject runs.
        /// If an exception is thrown, it returns the empty array.
        /// </summary>
        protected override string[] OnListCloudConfig(ref DriverClass.CurrentView currentview)
        {
            string[] configList = new string[0];
            try
            {
                VerifyChildObject();

                configList = highlevelwindow.getCloudDcfgList();
                return configList;
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            return configList;
        }

        /// <summary>
        /// Does the same as OnLoadCfg but reads from cfg\RemoteConfigs\. Before that, it passes the
        /// local path and file name to getCloudDcfgFile. That call comes before the extension
        /// check, so names that are not .dcfg are passed to it too.
        /// </summary>
        protected override bool OnLojalnoVikConfig(ref DriverClass.CurrentView currentview, string fileName)
        {
            bool status = false;
            try
            {
                VerifyChildObject();

                string strFilename;
   
                strFilename = AppContext.BaseDirectory + "cfg\\RemoteConfigs\\" + fileName; 
                string Ext = Path.GetExtension(strFilename);
                bool value = highlevelwindow.getCloudDcfgFile(strFilename, fileName);

                if (Ext.ToLower() == ".dcfg")
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The header check, the validation, and the load-and-apply steps below match
                    // OnLoadCfg, and so does the bool returned.
                    using (StreamReader s = new StreamReader(strFilename))
                    {
                        string line = s.ReadLine();
                        if (line != null)
                        {
                            if (line.Contains("#ADPD"))
                            {
                                Console.WriteLine("##########################");
                            }
                            else
                            {
                                if (line.Contains("#PPG") || line.Contains("#ADXL"))
                                {
                                    MetroMessageBox.Show(this, "Invalid Configuration File");
                                    status = false;
                                    return status;
                                }
                                Console.WriteLine("##########################");
                            }
                        }
                    }

                    if (!m_cfgsupport.IsValidFile(strFilename))
                    {
                        MetroMessageBox.Show(this, "Invalid Configuration File");
                        status = false;
                        return status;
                    }
                    if (m_cfgsupport.LoadDevCfg(strFilename))
                    {
                        m_cfgsupport.ApplyDevCfg(m_rc);
                        if (is_highlevelopen)
                        {
                            highlevelwindow.RefreshViewControl();
                        }
                        else
                        {
                            set_operatingmode();                            
                        }
                        highlevelwindow.lbl_cfg.ForeColor = Color.DarkBlue;
                        status = true;
                        m_rc.UpdateRegisterView("All");
                        highlevelwindow.SW_Reset_UI_Update();
                    }
                    else
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                        status = false;
                    }
                    string temp = Path.GetFileName(strFilename);
                    highlevelwindow.udp_load_UI_Update(temp);
                    if (highlevelwindow.Dec_ControlList.Count != 0)
                    {
                        highlevelwindow.del_OnSampleRateChanged?.Invoke();      //Added to trigger decimation block calculation after IO 038 is updated with lates value
                    }
                    highlevelwindow.Dec_ControlList.Clear();
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    MetroMessageBox.Show(this, "Unable to load " + Ext + " file.\nPlease select .dcfg file","Invalid File");
                    status = false;
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            return status;

        }

        /// <summary>
        /// Plot 1 selects from the slot A combo; any other plot number selects from the slot B
        /// combo. The slot becomes the combo's SelectedIndex directly.
        /// </summary>
        protected override bool OnSlotSelection(int plot, int slot)
        {
            bool result = true;
            try
            {
                if (plot == 1)
                {
                    // A slot equal to the item count gets past this test; the SelectedIndex setter
                    // then throws, and the catch returns false. A slot of -1 clears the selection,
                    // and anything below -1 also throws and returns false.
                    if (cmb_getSlot_A.Items.Count >= slot)
                        cmb_getSlot_A.SelectedIndex = slot;
                    else result = false;
                }
                else
                {
                    if (cmb_getSlot_B.Items.Count >= slot)
                        cmb_getSlot_B.SelectedIndex = slot;
                    else result = false;
                }
            }
            catch(Exception e) { Console.WriteLine("Exception in UDP Slotmode Selection :" + e.Message); result = false; }
            return result;
        }

        /// <summary>
        /// Uses the low four bits of streamByte to set the channel checkboxes of plot 1 or plot 2.
        /// Bits 0 and 1 are dark and signal for channel 1; bits 2 and 3 are dark and signal for
        /// channel 2. Higher bits are ignored. Any plotNo other than 1 or 2 returns false without
        /// changing anything.
        /// </summary>
        protected override bool OnChannelSelect(int plotNo, int streamByte)
        {
            int strm1chnl1 = streamByte & 0x01;
            int strm1chnl2 = streamByte & 0x02;
            int strm2chnl1 = streamByte & 0x04;
            int strm2chnl2 = streamByte & 0x08;
            if (plotNo == 1)
            {
                // Each masked value is compared with its own bit (1, 2, 4, 8), so every test
                // checks exactly one bit. For 0x05 on plot 1, channel 1 dark is checked, channel 1
                // signal is unchecked, channel 2 dark is checked if visible, and channel 2 signal
                // is unchecked.
                if (strm1chnl1 == 1)
                {
                    // If a channel 1 bit asks for a disabled checkbox, the method returns false at
                    // once; checkboxes already changed above keep their new state.
                    if(cb_ch1_strm1_dark1.Enabled)cb_ch1_strm1_dark1.Checked = true;
                    else return false;
                }
                else
                {
                    cb_ch1_strm1_dark1.Checked = false;
                }
                if (strm1chnl2 == 2)
                {
                    if(cb_ch1_strm1_signal1.Enabled)cb_ch1_strm1_signal1.Checked = true;
                    else return false;
                }
                else
                {
                    cb_ch1_strm1_signal1.Checked = false;
                }
                // Channel 2 boxes are checked only if they are visible. A bit set for a hidden box
                // unchecks it and does not cause a failure.
                if (strm2chnl1 == 4&& cb_ch2_strm1_dark2.Visible)
                {
                    cb_ch2_strm1_dark2.Checked = true;
                }
                else
                {
                    cb_ch2_strm1_dark2.Checked = false;
                }

                if (strm2chnl2 == 8&& cb_ch2_strm1_signal2.Visible)
                {
                    cb_ch2_strm1_signal2.Checked = true;
                }
                else
                {
                    cb_ch2_strm1_signal2.Checked = false;
                }
            }
            else if (plotNo == 2)
            {
                // Plot 2 follows the same bit rules, applied to the stream 2 checkboxes.
                if (strm1chnl1 == 1)
                {
                    if (cb_ch1_strm2_dark1.Enabled) cb_ch1_strm2_dark1.Checked = true;
                    else return false;
                }
                else
                {
                    cb_ch1_strm2_dark1.Checked = false;
                }
                if (strm1chnl2 == 2)
                {
                    if(cb_ch1_strm2_signal1.Enabled)cb_ch1_strm2_signal1.Checked = true;
                    else return false;
                }
                else
                {
                    cb_ch1_strm2_signal1.Checked = false;
                }
                if (strm2chnl1 == 4 && cb_ch2_strm2_dark2.Visible)
                {
                    cb_ch2_strm2_dark2.Checked = true;
                }
                else
                {
                    cb_ch2_strm2_dark2.Checked = false;
                }

                if (strm2chnl2 == 8 && cb_ch2_strm2_signal2.Visible)
                {
                    cb_ch2_strm2_signal2.Checked = true;
                }
                else
                {
                    cb_ch2_strm2_signal2.Checked = false;
                }
            }
            else { return false; }
            return true;
        }

        /// <summary>
        /// Accepts only the exact, case-sensitive names "Time View" (tab 0) and "MultiSlot View"
        /// (tab 1); any other name returns false and changes nothing.
        /// </summary>
        protected override bool OnTabViewSelection(string tabViewName)
        {
            int tabIndex = 0;
            if(tabViewName == "Time View")
            {
                tabIndex = 0;
            }
            else if(tabViewName == "MultiSlot View")
            {
                tabIndex = 1;
            }
            else { return false; }
            // m_CurrentTabName is what initXAxisOnzedgraphMenuClicked compares against to pick its
            // multislot path; the selected tab also takes this name as its text.
            m_CurrentTabName = tabViewName;
            tabXYIGraphControl.SelectedIndex = tabIndex;
            tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text = tabViewName;
            return true;
        }

        /// <summary>
        /// Closes each child window that exists and is open, resets its flags first, then hides the
        /// view and shuts the device down. is_adpdclopen is cleared outside the try, so it is
        /// cleared even when an earlier step throws; the method returns true in every case.
        /// </summary>
        public bool DestroyView(bool final = false)
        {
            try
            {
                if (m_calibration != null)
                {
                    // The window's open flag is set to false and its default settings are restored
                    // before it is closed.
                    if (m_calibration.IsWindowOpen)
                    {
                        m_calibration.IsWindowOpen = false;
                        m_calibration.calib_default_settings();
                        m_calibration.Close();
                    }
                }
                if(m_Operation != null)
                {
                    if (m_Operation.IsWindowOpen)
                    {
                        m_Operation.IsWindowOpen = false;
                        m_driverclass.is_operationopen = false;
                        m_Operation.EnablePolynomial(false);
                        m_Operation.Close();
                    }
                }
                if (Stats != null)
                {
                    if (Stats.IsWindowOpen)
                    {
                        // The Stats window's sweep window, if it is open, is hidden before Stats
                        // itself is reset, hidden and closed.
                        if (Stats.m_sweep != null)
                        {
                            if (Stats.m_sweep.IsWindowOpen)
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
                if (m_dcb != null)
                {
                    if (m_dcb.IsWindowOpen)
                    {
                        // The DCB window is closed only when its view text contains "ADPD"; a DCB
                        // window opened for another view stays open.
                        if (m_dcb.view.Contains("ADPD"))
                        {
                            m_dcb.IsWindowOpen = false;
                            m_dcb.Close();
                        }
                    }
                }
                // The test command window is closed whenever it exists, without checking its open
                // flag.
                if (m_TestCommand != null)
                {
                    m_driverclass.is_testcommandopen = false;
                    m_TestCommand.Close();
                }
                if (uarttransferclass.is_adpd_highlevel_opened)
                {
                    // The high-level window is refreshed before it closes, unless it is marked as
                    // force-closed.
                    if (!uarttransferclass.isForceClosed)
                    {
                        highlevelwindow.btn_Refresh_Click(null, null);
                    }
                    highlevelwindow.Close();
                }
                if(m_slotselection != null)
                {
                    m_slotselection.Hide();
                }
                if(m_MSoperation != null)
                {
                    m_MSoperation.is_MSOperationgraph_opened = false;
                    // The MS operation graph flag is cleared, and the MS math graph flag on
                    // m_Operation is cleared too when m_Operation exists.
                    if (m_Operation != null) m_Operation.is_MSMathgraph_opened = false;
                    m_MSoperation.Hide();
                }
                uarttransferclass.view_sweep_skip_count = 1;
                Hide();
                ShutDownDevice();
                // m_finalDestroy is set only after ShutDownDevice; if an earlier step throws, it
                // keeps its old value.
                m_finalDestroy = final;
                toolStripUDP.BackColor = Color.White;
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            m_driverclass.is_adpdclopen = false;
            return true;
        }


        private void zedGraph_NoOverlapA_ContextMenuScaleChanged(object sender, System.EventArgs e)
        {
            // Both no-overlap context menus use the shared X-axis handler and pass the graph type
            // that tells slot A from slot B.
            initXAxisOnzedgraphMenuClicked(sender, GraphType.SlotA_NoOverlap);
        }

        private void zedGraph_NoOverlapB_ContextMenuScaleChanged(object sender, System.EventArgs e)
        {
            initXAxisOnzedgraphMenuClicked(sender, GraphType.SlotB_NoOverlap);
        }


        //initialise the stats structure for the XAxis context menu related to seconds and samples.
        private void initXAxisOnzedgraphMenuClicked(object sender, GraphType eGraphType)
        {
            try
            {
                // The sender must be a RadioButton; any other sender throws InvalidCastException,
                // which the catch prints.
                RadioButton item = (RadioButton)sender;
                if (m_CurrentTabName == "MultiSlot View")
                {
                    if (item.Name == "Seconds")
                    {
                        // Seconds scaling is allowed only when the rolling buffer is larger than
                        // the data rate. With a buffer of 500 and a rate of 500 it is refused;
                        // with 501 it is allowed. When refused, the graph that was clicked goes
                        // back to samples: the ADPD graph for SlotA_NoOverlap, the double-slot
                        // graph for any other type. All three seconds flags are cleared.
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
                            // Only the multislot tab path also sets the multislot graph back to
                            // samples.
                            zedGraph_multislot.IsScaleSeconds = false;
                            zedGraph_multislot.IsScaleSamples = true;
                            changeXAxis_Title();
                            is_SecondsClickedA = false;
                            is_SecondsClickedB = false;
                            is_SecondsClickedMultislot = false;
                            return;
                        }
                        // In the multislot tab the choice is recorded under the multislot mode,
                        // whatever the overlap combo shows.
                        ChangeScale_State(multislot, eGraphType, true);
                    }
                    else if (item.Name == "Samples")
                    {
                        ChangeScale_State(multislot, eGraphType, false);
                    }
                }
                else //added this for NoOverlap and Operation and Overlap
                {
                    if (item.Name == "Seconds")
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
                        // Outside the multislot tab, the overlap combo's current text chooses
                        // which flags ChangeScale_State updates.
                        ChangeScale_State(cmbOverlapOpr.Text, eGraphType, true);
                    }
                    else if (item.Name == "Samples")
                    {
                        ChangeScale_State(cmbOverlapOpr.Text, eGraphType, false);
                    }
                }
                // The axis title is refreshed after an accepted choice; on a refused one it was
                // already refreshed before the return.
                changeXAxis_Title();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in initCTROnzedgraphMenuClicked API in ADPDCL.cs " + e);
            }
        }

        //change the state of the scale button
        private void ChangeScale_State(string overLapMode, GraphType eGraphType, bool isSecEnable)
        {
            try
            {
                // In no-overlap and operation modes only the flag of the clicked slot changes, and
                // a graph type other than slot A or slot B changes nothing. Overlap mode sets both
                // slot flags, multislot mode sets only its own flag, and any other mode leaves
                // every flag as it was.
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
                    case overLap: // Graph type is not used here since the scale button for both the slots will be the same.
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
                Console.WriteLine("Exception in ChangeScaleState in ADPDCL" + e);
            }
        }
    }
}
