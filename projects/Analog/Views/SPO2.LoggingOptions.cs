/*
 * Handles the SPO2 view's logging start and stop, Q-offset switching, slot-enable checkboxes and
 * graph line widths. The methods read and change shared state on uarttransferclass (Q-offset and
 * slot flags, the LogLocal and LogStopLocal logging flags, and the listX_slot and listX_slotSpO2
 * x-value buffers) and on m_driverclass (play-clicked flags and chip id). Starting or stopping a
 * log sets the offset, capacitance and unit menus on the graph controls. Turning Q offset on or
 * off decides whether the unit menu is offered. Most methods catch every exception and only write
 * it to the console, so a failure partway through leaves the later steps of that method undone.
 */
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;
using MetroFramework;
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZedGraph;
using MetroFramework.Forms;
using System.Drawing.Text;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        #region Private Methods
        /// <summary>
        /// Turning on resets both two-slot graphs to count units before raising the Q-offset flag.
        /// Turning off lowers the flag, then for each graph not in Q-offset mode clears its slot's
        /// six x-value lists in both buffer sets. Both paths end with Handle_UnitAccess, which is
        /// skipped if any step before it throws.
        /// </summary>
        private void QOffsetEnabled(bool Enabled)
        {
            try
            {
                if (Enabled)
                {
                    //If Offset removed based on axis change then need to bring back sample count unit
                    RadioButton r = new RadioButton();
                    r.Name = "Count";
                    r.Checked = true;
                    // The reload runs only when the graph is not already in count units, so a
                    // graph already in count is not redrawn.
                    if (zedGraph_ADPD.IsUnitCount == false)
                    {
                        zedGraph_ADPD.IsUnitCount = true;
                        // The four unit flags are used as a single choice: count is set true and
                        // the other three are cleared.
                        zedGraph_ADPD.IsUnitCTR = false;
                        zedGraph_ADPD.IsUnitPTR = false;
                        zedGraph_ADPD.IsUnituV = false;
                        //Reload the window data
                        initUnitsOnzedgraphMenuClicked(r, GraphType.SlotA_NoOverlap);
                    }
                    if (zedGraph_double_slot.IsUnitCount == false)
                    {
                        zedGraph_double_slot.IsUnitCount = true;
                        zedGraph_double_slot.IsUnitCTR = false;
                        zedGraph_double_slot.IsUnitPTR = false;
                        zedGraph_double_slot.IsUnituV = false;
                        //Reload the window data
                        initUnitsOnzedgraphMenuClicked(r, GraphType.SlotB_NoOverlap);
                    }
                    uarttransferclass.isQOffsetEnabled = true;

                }
                else
                {
                    uarttransferclass.isQOffsetEnabled = false;
                    int i = 0;
                    // SLOT_A is only a starting value; each branch below overwrites it before use.
                    M2M2UARTTransferClass.COOLIDGE_SLOT CoolidgeSlot = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A;
                    if (zedGraph_ADPD.IsQoffset == false)
                    {
                        // The stored slot number is reduced by one before GetSlot, so a stored 1
                        // is passed as 0.
                        CoolidgeSlot = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);
                        // GetCoolidgeSampleIndex gives the first of six consecutive lists for the
                        // slot. If it returns 12, lists 12 to 17 are cleared and i ends at 18. An
                        // index past the end of the list throws, and the catch then skips the
                        // remaining clears and Handle_UnitAccess.
                        i = m_driverclass.GetCoolidgeSampleIndex(CoolidgeSlot);
                        uarttransferclass.listX_slot[i++].Clear();
                        uarttransferclass.listX_slot[i++].Clear();
                        uarttransferclass.listX_slot[i++].Clear();
                        uarttransferclass.listX_slot[i++].Clear();
                        uarttransferclass.listX_slot[i++].Clear();
                        uarttransferclass.listX_slot[i++].Clear();

                        //for Spo2
                        i = m_driverclass.GetCoolidgeSampleIndex(CoolidgeSlot);
                        uarttransferclass.listX_slotSpO2[i++].Clear();
                        uarttransferclass.listX_slotSpO2[i++].Clear();
                        uarttransferclass.listX_slotSpO2[i++].Clear();
                        uarttransferclass.listX_slotSpO2[i++].Clear();
                        uarttransferclass.listX_slotSpO2[i++].Clear();
                        uarttransferclass.listX_slotSpO2[i++].Clear();
                    }
                    // The second graph is checked separately, so both slots' buffers can be
                    // cleared in one call.
                    if (zedGraph_double_slot.IsQoffset == false)
                    {
                        CoolidgeSlot = GetSlot(uarttransferclass.CoolidgeStream2_SlotNum - 1);
                        i = m_driverclass.GetCoolidgeSampleIndex(CoolidgeSlot);
                        uarttransferclass.listX_slot[i++].Clear();
                        uarttransferclass.listX_slot[i++].Clear();
                        uarttransferclass.listX_slot[i++].Clear();
                        uarttransferclass.listX_slot[i++].Clear();
                        uarttransferclass.listX_slot[i++].Clear();
                        uarttransferclass.listX_slot[i++].Clear();

                        //for Spo2
                        i = m_driverclass.GetCoolidgeSampleIndex(CoolidgeSlot);
                        uarttransferclass.listX_slotSpO2[i++].Clear();
                        uarttransferclass.listX_slotSpO2[i++].Clear();
                        uarttransferclass.listX_slotSpO2[i++].Clear();
                        uarttransferclass.listX_slotSpO2[i++].Clear();
                        uarttransferclass.listX_slotSpO2[i++].Clear();
                        uarttransferclass.listX_slotSpO2[i++].Clear();
                    }

                }
                Handle_UnitAccess();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// A graph whose IsQoffset is false gets its unit menu enabled and count units set; one in
        /// Q-offset mode has the unit menu disabled. The second graph is enabled only when the
        /// overlap combo shows noOverLap; in any other overlap mode without Q offset its unit flags
        /// are left as they were.
        /// </summary>
        private void Handle_UnitAccess()
        {
            try
            {
                if (zedGraph_ADPD.IsQoffset == false)
                {
                    zedGraph_ADPD.IsUnitEnabled = true;
                    zedGraph_ADPD.IsUnitCount = true;
                }
                else
                {
                    zedGraph_ADPD.IsUnitEnabled = false;
                }
                if (zedGraph_double_slot.IsQoffset == false)
                {
                    if (cmbOverlapOpr.Text == noOverLap)
                    {
                        zedGraph_double_slot.IsUnitEnabled = true;
                        zedGraph_double_slot.IsUnitCount = true;
                    }
                }
                else
                {
                    zedGraph_double_slot.IsUnitEnabled = false;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in Handle_UnitAccess API = " + ex);
            }
        }

        /// <summary>
        /// Stats_track_B stays raised while the slot B checkboxes change and is lowered at the end.
        /// If an exception occurs, the flag stays true because its reset is inside the try.
        /// </summary>
        private void cb_enableSlotB_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                uarttransferclass.Stats_track_B = true;
                // Unchecking slot B disables and unchecks the signal, dark and lit boxes for
                // stream 2, channel 1.
                if (cb_enableSlotB.Checked == false)
                {
                    cb_ch1_strm2_signal1.Enabled = false;
                    cb_ch1_strm2_dark1.Enabled = false;
                    cb_ch1_strm2_lit1.Enabled = false;
                    cb_ch1_strm2_dark1.Checked = false;
                    cb_ch1_strm2_signal1.Checked = false;
                    cb_ch1_strm2_lit1.Checked = false;
                    uarttransferclass.is_SlotB_checked = false;
                }
                else
                {
                    uarttransferclass.is_SlotB_checked = true;
                    // Dark is auto-checked only on chips other than the two 410x ids. On those
                    // chips the dark box is still enabled below but left unchecked.
                    if (m_driverclass.chipid != uarttransferclass.CHIP410x && m_driverclass.chipid != uarttransferclass.CHIP410x_0xc1)
                    {
                        cb_ch1_strm2_dark1.Checked = true;
                    }
                    cb_ch1_strm2_signal1.Checked = true;
                    // Lit is auto-checked only when IsLitSupported, but it is enabled whatever the
                    // answer.
                    if (uarttransferclass.IsLitSupported)
                    {
                        cb_ch1_strm2_lit1.Checked = true;
                    }

                    cb_ch1_strm2_signal1.Enabled = true;
                    cb_ch1_strm2_dark1.Enabled = true;
                    cb_ch1_strm2_lit1.Enabled = true;

                }
                // The channel 3, channel 4 and L2 flags for slot B are cleared on every toggle,
                // whether the box was checked or unchecked.
                uarttransferclass.is_ch3_Bchecked = false;
                uarttransferclass.is_ch4_Bchecked = false;
                uarttransferclass.is_L2_Bchecked = false;
                // The stats window is refreshed only if it is open.
                if (Stats.IsWindowOpen) Stats.UI_Update();
                uarttransferclass.Stats_track_B = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Mirrors the slot B handler for slot A, using Stats_track_A and the stream 1 checkboxes.
        /// Signal is always checked when the slot is enabled, lit only with IsLitSupported, and
        /// dark only on chips other than the two 410x ids.
        /// </summary>
        private void cb_enableSlotA_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                uarttransferclass.Stats_track_A = true;
                if (cb_enableSlotA.Checked == false)
                {
                    cb_ch1_strm1_signal1.Enabled = false;
                    cb_ch1_strm1_dark1.Enabled = false;
                    cb_ch1_strm1_lit1.Enabled = false;
                    cb_ch1_strm1_signal1.Checked = false;
                    cb_ch1_strm1_dark1.Checked = false;
                    cb_ch1_strm1_lit1.Checked = false;
                    uarttransferclass.is_SlotA_checked = false;
                }
                else
                {
                    uarttransferclass.is_SlotA_checked = true;
                    cb_ch1_strm1_signal1.Checked = true;

                    if (uarttransferclass.IsLitSupported)
                    {
                        cb_ch1_strm1_lit1.Checked = true;
                    }

                    if (m_driverclass.chipid != uarttransferclass.CHIP410x && m_driverclass.chipid != uarttransferclass.CHIP410x_0xc1)
                    {
                        cb_ch1_strm1_dark1.Checked = true;
                    }
                    cb_ch1_strm1_signal1.Enabled = true;
                    cb_ch1_strm1_dark1.Enabled = true;
                    cb_ch1_strm1_lit1.Enabled = true;
                }
                uarttransferclass.is_ch3_Achecked = false;
                uarttransferclass.is_ch4_Achecked = false;
                uarttransferclass.is_L2_Achecked = false;
                if (Stats.IsWindowOpen) Stats.UI_Update();
                uarttransferclass.Stats_track_A = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void cb_AdpdLogging_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// status true starts ADPD logging and false stops it. Starting does anything only once
        /// SPO2 play has been clicked. If ADXL logging is already running, ADPD data is marked for
        /// inclusion in that raw-data save; otherwise AdpdLogCheck starts it. Stopping either
        /// reports that ADXL logging continues or closes the ADPD log. Then the logging flags are
        /// cleared and the graph menus are set for the new state.
        /// </summary>
        public void LogOption(bool status)
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SPO2;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The slot combo texts are copied on every call, before either the start or the
                // stop path.
                uarttransferclass.slotA = cmb_getSlot_A.Text;
                uarttransferclass.slotB = cmb_getSlot_B.Text;

                // When status is true but SPO2 play has not been clicked, neither branch runs and
                // only the menu-disabling block at the end takes effect.
                if (status && m_driverclass.is_spo2_playclicked)
                {
                    // When ADXL logging is running with its play clicked, ADPD joins the existing
                    // raw-data save instead of going through AdpdLogCheck.
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.is_save_rawdata = true;
                        uarttransferclass.LogLocal.IsADPD = true;
                        if (m_driverclass.is_spo2_playclicked)
                        {
                            toolStripLoggingStatus.Text = "Logging Started...";
                            uarttransferclass.adpd_logStatus = "Logging Started...";
                        }
                        
                    }
                    else
                    {
                        AdpdLogCheck();
                    }
                }
                else if (!status)
                {
                    // If ADXL is still logging, the ADPD stop only reports status and does not
                    // call No_ps_stoplogging.
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.adpd_logStatus = "Adxl logging in progress";
                        // A register dump is written only when log_register_dump equals
                        // LOG_REGISTER_DUMP_KEY. Parallel.Invoke returns only after both the
                        // status message and the dump finish.
                        if (log_register_dump == LOG_REGISTER_DUMP_KEY)
                        {
                            Parallel.Invoke(() => m_driverclass.calibrationStatus("Adxl logging in progress", "", m_driverclass.MESSAGE_PAUSE),
                            () => m_rc.LogRegisterDump("All", uarttransferclass.save_rawdata_path, "ADPDCL"));
                        }
                        else
                        {
                            m_driverclass.calibrationStatus("Adxl logging in progress", "", m_driverclass.MESSAGE_PAUSE);
                        }
                            
                            
                        toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                    }
                    else
                    {
                        // csv_Adpdcl is null-checked before each call. On this path it runs here
                        // and again below, so a stop without ADXL logging invokes it twice.
                        if (uarttransferclass.csv_Adpdcl != null)
                        {
                            uarttransferclass.csv_Adpdcl();
                        }
                        No_ps_stoplogging();

                    }
                    // A true LogStopLocal.IsADPD skips clearing LogLocal.IsADPD and the
                    // unsubscribe. The flag is reset just after, so it affects only this one stop.
                    if (!uarttransferclass.LogStopLocal.IsADPD)
                    {
                        uarttransferclass.LogLocal.IsADPD = false;
                        // The file-system unsubscribe is sent only when is_no_ps is false.
                        if (!uarttransferclass.is_no_ps)
                        {
                            uarttransferclass.FS_UnSubscribe();
                        }

                    }
                    current_FSfilename = "";
                    uarttransferclass.LogStopLocal.IsADPD = false;
                    if (uarttransferclass.csv_Adpdcl != null)
                    {
                        uarttransferclass.csv_Adpdcl();
                    }
                }
                // While logging, the offset, capacitance and unit menus are disabled on the
                // graphs. On stop, the second graph's offset and unit menus come back only when
                // the overlap combo text is not operation. Unit menus come back only for graphs
                // not in Q-offset mode.
                if (status)
                {
                    zedGraph_ADPD.IsOffsetEnabled = false;
                    zedGraph_double_slot.IsOffsetEnabled = false;
                    zedGraph_ADPD.IsCapacitanceEnabled = zedGraph_double_slot.IsCapacitanceEnabled = zedGraph_multislot.IsCapacitanceEnabled = false;
                    zedGraph_ADPD.IsUnitEnabled = zedGraph_double_slot.IsUnitEnabled = false;

                }
                else
                {
                    zedGraph_ADPD.IsOffsetEnabled = true;
                    if (cmbOverlapOpr.Text != operation)
                    {
                        zedGraph_double_slot.IsOffsetEnabled = true;
                    }
                    zedGraph_ADPD.IsCapacitanceEnabled = zedGraph_double_slot.IsCapacitanceEnabled = zedGraph_multislot.IsCapacitanceEnabled = true;

                    if (zedGraph_ADPD.IsQoffset == false)
                    {
                        zedGraph_ADPD.IsUnitEnabled = true;
                    }
                    if (cmbOverlapOpr.Text != operation)
                    {
                        if (zedGraph_double_slot.IsQoffset == false)
                        {
                            zedGraph_double_slot.IsUnitEnabled = true;

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception " + ex);
            }
        }

        /// <summary>
        /// Works like LogOption but for the controls in graphcontrol_list, and does not copy the
        /// slot combo texts. Their menus are disabled only on the AdpdLogCheck start path. On every
        /// stop, offset and capacitance are re-enabled for each control, and units only for
        /// controls not in Q-offset mode.
        /// </summary>
        public void MultiLogOption(bool status)
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SPO2;
                Cursor.Current = Cursors.WaitCursor;
                if (status && m_driverclass.is_spo2_playclicked)
                {
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.is_save_rawdata = true;
                        uarttransferclass.LogLocal.IsADPD = true;
                        if (m_driverclass.is_spo2_playclicked)
                        {
                            toolStripLoggingStatus.Text = "Logging Started...";
                            uarttransferclass.adpd_logStatus = "Logging Started...";
                        }
                        
                    }
                    else
                    {
                        AdpdLogCheck();
                        // Menus are disabled only here; the start path that joins ADXL logging
                        // leaves them as they were.
                        for (int k = 0; k < graphcontrol_list.Count; k++)
                        {
                            graphcontrol_list[k].graphControlX.IsOffsetEnabled = false;
                            graphcontrol_list[k].graphControlX.IsUnitEnabled = false;
                            graphcontrol_list[k].graphControlX.IsCapacitanceEnabled = false;

                        }
                    }
                }
                else if (!status)
                {
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.adpd_logStatus = "Adxl logging in progress";
                        if(log_register_dump == LOG_REGISTER_DUMP_KEY)
                        {
                            Parallel.Invoke(() => m_driverclass.calibrationStatus("Adxl logging in progress", "", m_driverclass.MESSAGE_PAUSE),
                            () => m_rc.LogRegisterDump("All", uarttransferclass.save_rawdata_path, "ADPDCL"));
                        }
                        else
                        {
                            m_driverclass.calibrationStatus("Adxl logging in progress", "", m_driverclass.MESSAGE_PAUSE);
                        }
                        
                        toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                    }
                    else
                    {
                        if (uarttransferclass.csv_Adpdcl != null)
                        {
                            uarttransferclass.csv_Adpdcl();
                        }
                        No_ps_stoplogging();

                    }

                    // Re-enabling happens on every stop, before the unsubscribe, whichever stop
                    // branch ran.
                    for (int k = 0; k < graphcontrol_list.Count; k++)
                    {
                        graphcontrol_list[k].graphControlX.IsOffsetEnabled = true;
                        graphcontrol_list[k].graphControlX.IsCapacitanceEnabled = true;
                        if (graphcontrol_list[k].graphControlX.IsQoffset == false)
                        {
                            graphcontrol_list[k].graphControlX.IsUnitEnabled = true;
                        }
                    }


                    if (!uarttransferclass.LogStopLocal.IsADPD)
                    {
                        uarttransferclass.LogLocal.IsADPD = false;
                        if (!uarttransferclass.is_no_ps)
                        {
                            uarttransferclass.FS_UnSubscribe();
                        }
                    }
                    current_FSfilename = "";
                    uarttransferclass.LogStopLocal.IsADPD = false;
                    if (uarttransferclass.csv_Adpdcl != null)
                    {
                        uarttransferclass.csv_Adpdcl();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception " + ex);
            }
        }

        /// <summary>
        /// Unlike QOffsetEnabled, turning Q offset off clears every x-value list instead of one
        /// slot's six. The unit menu is enabled exactly when the multislot graph is not in Q-offset
        /// mode.
        /// </summary>
        private void Multi_QOffset(bool status)
        {
            if (status)
            {
                uarttransferclass.isQOffsetEnabled = true;
            }
            else
            {
                uarttransferclass.isQOffsetEnabled = false;
                ClearMultislotQoffsetData();
            }
            if (zedGraph_multislot.IsQoffset == false)
            {
                zedGraph_multislot.IsUnitEnabled = true;
            }
            else
            {
                zedGraph_multislot.IsUnitEnabled = false;
            }
        }
        /// <summary>
        /// Clears every list in both buffer sets; a throw stops the clearing at that list and is
        /// only logged.
        /// </summary>
        private void ClearMultislotQoffsetData()
        {
            try
            {
                for (int m = 0; m < uarttransferclass.listX_slot.Count; m++)
                {
                    uarttransferclass.listX_slot[m].Clear();
                }
                for (int m = 0; m < uarttransferclass.listX_slotSpO2.Count; m++)
                {
                    uarttransferclass.listX_slotSpO2[m].Clear();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Sets the same width on the fourteen two-slot curves: dark, signal and lit for two
        /// streams times two channels, plus the RoR and Opr lines. A null curve throws, and the
        /// curves after it keep their old width.
        /// </summary>
        private void GraphLineWidth(int width)
        {
            try
            {
                Dark1_stream1_ch1.Line.Width = width;
                Signal1_stream1_ch1.Line.Width = width;
                Dark2_stream1_ch2.Line.Width = width;
                Signal2_stream1_ch2.Line.Width = width;
                Dark1_stream2_ch1.Line.Width = width;
                Signal1_stream2_ch1.Line.Width = width;
                Dark2_stream2_ch2.Line.Width = width;
                Signal2_stream2_ch2.Line.Width = width;
                Lit1_stream1_ch1.Line.Width = width;
                Lit2_stream1_ch2.Line.Width = width;
                Lit1_stream2_ch1.Line.Width = width;
                Lit2_stream2_ch2.Line.Width = width;
                RoRLine.Line.Width = width;
                OprLine.Line.Width = width;

            }

            catch (Exception ex)
            {
                Console.WriteLine("ex = " + ex);
            }

        }

        /// <summary>
        /// For each of NO_OF_SLOTS slots, eight curves get the width: dark, signal, lit and
        /// filtered signal for both channels.
        /// </summary>
        private void GraphLineWidthMultiGraph(int width)
        {
            try
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    Dark_ch1[i].Line.Width = width;
                    Dark_ch2[i].Line.Width = width;
                    Signal_ch1[i].Line.Width = width;
                    Signal_ch2[i].Line.Width = width;
                    Lit_ch1[i].Line.Width = width;
                    Lit_ch2[i].Line.Width = width;
                    Signal_ch1_Filter[i].Line.Width = width;
                    Signal_ch2_Filter[i].Line.Width = width;
                }
                // MultiSlotWidth is stored only after every curve is updated, so a throw in the
                // loop leaves it at the previous width.
                MultiSlotWidth = width;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex = " + ex);
            }

        }

        #endregion
    }
}
