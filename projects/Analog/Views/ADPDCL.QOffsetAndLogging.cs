/*
 * Switches Q-offset mode on the single-slot, double-slot and multislot graphs, enables or disables
 * the per-slot channel checkboxes, starts and stops ADPD logging alongside ADXL logging, and sets
 * curve line widths. These methods share state through the flags on uarttransferclass
 * (isQOffsetEnabled, is_SlotA_checked, LogLocal, LogStopLocal and the per-channel flags) and
 * through each graph's IsQoffset and IsUnitEnabled properties. Unit selection is offered only
 * while a graph is not showing Q-offset data. QOffsetEnabled finishes by calling Handle_UnitAccess
 * so that unit access follows each graph's IsQoffset. LogOption and MultiLogOption lock the graph
 * and filter controls while logging runs and unlock them when it stops.
 */
#region Using Directives

using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using ZedGraph;

using Analog.NetworkTransferClass;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;

#endregion


namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Enabling forces both graphs into count units and then raises the shared Q-offset flag.
        /// Disabling lowers the flag and clears the six sample lists of each stream whose graph is
        /// no longer in Q-offset. Either way it ends in Handle_UnitAccess, unless an exception is
        /// thrown first and written to the console.
        /// </summary>
        private void QOffsetEnabled(bool Enabled)
        {
            try
            {
                if (Enabled)
                {
                    //For Unit conversion
                    System.Windows.Forms.RadioButton rb = new System.Windows.Forms.RadioButton();
                    // This radio button is never placed on a form. It only carries a "Count" name
                    // and a checked state into initUnitsOnzedgraphMenuClicked, as a menu click
                    // would.
                    rb.Name = "Count";
                    rb.Checked = true;

                    // The conversion runs only when the graph is not already in counts, so
                    // enabling twice does not redo it. Setting the other three unit flags to false
                    // leaves counts as the one selected unit.
                    if (!zedGraph_ADPD.IsUnitCount)
                    {
                        zedGraph_ADPD.IsUnitCount = true;
                        zedGraph_ADPD.IsUnitCTR = false;
                        zedGraph_ADPD.IsUnitPTR = false;
                        zedGraph_ADPD.IsUnituV = false;
                        initUnitsOnzedgraphMenuClicked(rb, GraphType.SlotA_NoOverlap);
                    }
                    if (!zedGraph_double_slot.IsUnitCount)
                    {
                        zedGraph_double_slot.IsUnitCount = true;
                        zedGraph_double_slot.IsUnitCTR = false;
                        zedGraph_double_slot.IsUnitPTR = false;
                        zedGraph_double_slot.IsUnituV = false;
                        initUnitsOnzedgraphMenuClicked(rb, GraphType.SlotB_NoOverlap);
                    }

                    uarttransferclass.isQOffsetEnabled = true;
                }
                else
                {
                    // For Qoffset
                    uarttransferclass.isQOffsetEnabled = false;
                    // The index and slot defaults are overwritten inside each block before they
                    // are used.
                    int listx_index = 0;
                    var slot = COOLIDGE_SLOT.COOLIDGE_Slot_A_Num;
                    if (!zedGraph_ADPD.IsQoffset)
                    {
                        // GetSlot receives one less than the stream's slot number. For example, a
                        // slot number of 3 calls GetSlot(2), and the driver maps that slot to the
                        // first index of its sample lists.
                        slot = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);
                        listx_index = m_driverclass.GetCoolidgeSampleIndex(slot);

                        // Six consecutive lists are cleared, starting at the index the driver
                        // returned. A start of 12 clears lists 12 to 17. An index past the end of
                        // listX_slot throws, and the catch then skips everything after it,
                        // Handle_UnitAccess included.
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                    }

                    // The second stream recomputes both slot and index, so nothing from the first
                    // block carries over.
                    if (!zedGraph_double_slot.IsQoffset)
                    {
                        slot = GetSlot(uarttransferclass.CoolidgeStream2_SlotNum - 1);
                        listx_index = m_driverclass.GetCoolidgeSampleIndex(slot);

                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                        uarttransferclass.listX_slot[listx_index++].Clear();
                    }

                }

                // This runs after either branch so that unit-menu access matches each graph's
                // current IsQoffset.
                Handle_UnitAccess();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Where a graph does not show Q-offset, unit selection is enabled and reset to counts.
        /// Where it does, unit selection is disabled. The double-slot graph is only enabled while
        /// cmbOverlapOpr shows noOverLap. In any other overlap mode without Q-offset, its unit
        /// flags keep their previous values.
        /// </summary>
        private void Handle_UnitAccess()
        {
            try
            {
                if (!zedGraph_ADPD.IsQoffset)
                {
                    zedGraph_ADPD.IsUnitEnabled = true;
                    zedGraph_ADPD.IsUnitCount = true;
                }
                else
                {
                    zedGraph_ADPD.IsUnitEnabled = false;
                }

                if (!zedGraph_double_slot.IsQoffset)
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
            catch (Exception e)
            {
                Console.WriteLine($"Exception in Handle_UnitAccess API = {e}");
            }
        }

        /// <summary>
        /// Stats_track_B stays true while the checkboxes are changed and is set back to false after
        /// the statistics refresh. Checkbox changes made here can raise those boxes' own handlers
        /// while the flag is set.
        /// </summary>
        private void cb_enableSlotB_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                uarttransferclass.Stats_track_B = true;
               

                // When unchecked, the slot B channel-1 signal, dark and lit boxes are disabled and
                // then cleared, and the slot B flag is lowered.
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

                    // The dark box is checked automatically only when the chip id matches neither
                    // CHIP410x value. The signal box is always checked, and the lit box only when
                    // IsLitSupported is true. All three are enabled whatever the chip.
                    if (m_driverclass.chipid != uarttransferclass.CHIP410x && m_driverclass.chipid != uarttransferclass.CHIP410x_0xc1)
                    { cb_ch1_strm2_dark1.Checked = true; }

                    cb_ch1_strm2_signal1.Checked = true;
                    if (uarttransferclass.IsLitSupported)
                        cb_ch1_strm2_lit1.Checked = true;

                    cb_ch1_strm2_signal1.Enabled = true;
                    cb_ch1_strm2_dark1.Enabled = true;
                    cb_ch1_strm2_lit1.Enabled = true;

                }
                // The slot B ch3, ch4 and L2 flags are reset on every toggle, in either direction.
                uarttransferclass.is_ch3_Bchecked = false;
                uarttransferclass.is_ch4_Bchecked = false;
                uarttransferclass.is_L2_Bchecked = false;

                // The statistics view is refreshed only if its window is open.
                if (Stats.IsWindowOpen) Stats.UI_Update();
                uarttransferclass.Stats_track_B = false;
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Handles slot A in the same way as slot B, with Stats_track_A and the stream-1 boxes. The
        /// order in which the boxes are checked differs, but the final state is the same.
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
                        cb_ch1_strm1_lit1.Checked = true;

                    if (m_driverclass.chipid != uarttransferclass.CHIP410x && m_driverclass.chipid != uarttransferclass.CHIP410x_0xc1)
                    { 
                        cb_ch1_strm1_dark1.Checked =true; }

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
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        private void cb_AdpdLogging_CheckedChanged(object sender, EventArgs e)
        {
          
        }
     
        /// <summary>
        /// When status is true, logging starts, but only if ADPD play was clicked. If ADXL local
        /// logging and ADXL play are both active, ADPD only sets flags to join that session.
        /// Otherwise AdpdLogCheck does the start. When status is false, logging stops, and the
        /// graph and filter controls are then locked or unlocked to match status.
        /// </summary>
        public void LogOption(bool status)
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.USB_APPLICATION; // Added for properly loading json values on switching between usb to spi  --@
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The current slot selections are copied before any branch so that the logging
                // code sees what the combo boxes show now.
                uarttransferclass.slotA = cmb_getSlot_A.Text;
                uarttransferclass.slotB = cmb_getSlot_B.Text;

                //DoNotUpdateLogger = 0, DoLocalLogging = 1, DoLTLogging = 2, DoBoth = 3
                if ((status == true) && m_driverclass.is_adpd_playclicked == true)
                {
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.is_save_rawdata = true; //Added since FS file was not saving in proper location in ADXL-ADPD mode
                        uarttransferclass.LogLocal.IsADPD = true;

                        // Both the toolstrip and the shared adpd_logStatus field get the same
                        // status text.
                        if (m_driverclass.is_adpd_playclicked)
                        {
                            toolStripLoggingStatus.Text = "Logging Started...";
                            uarttransferclass.adpd_logStatus = "Logging Started...";
                        }
                    }
                    else
                        AdpdLogCheck();
                    
                }
                else if ((status == false))
                {
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.adpd_logStatus = "Adxl logging in progress";

                        // The register dump runs only when log_register_dump equals
                        // LOG_REGISTER_DUMP_KEY. Parallel.Invoke runs the status message and the
                        // dump at the same time and returns only after both have finished.
                        if (log_register_dump == LOG_REGISTER_DUMP_KEY)
                        {
                            Parallel.Invoke(() => { m_driverclass.calibrationStatus(uarttransferclass.adpd_logStatus, "", m_driverclass.MESSAGE_PAUSE); },
                              () => { m_rc.LogRegisterDump("All", uarttransferclass.save_rawdata_path, "ADPDCL"); });
                        }
                        else
                        {
                            m_driverclass.calibrationStatus(uarttransferclass.adpd_logStatus, "", m_driverclass.MESSAGE_PAUSE);
                        }

                        // While ADXL keeps logging, ADPD's file is left to that session, and only
                        // the status is shown.
                        toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                    }
                    else
                    {
                        // The CSV callback is invoked only when a delegate is assigned, and then
                        // No_ps_stoplogging runs.
                        if (uarttransferclass.csv_Adpdcl != null)
                            uarttransferclass.csv_Adpdcl();

                        No_ps_stoplogging();
                    }

                    // LogLocal.IsADPD is cleared only when LogStopLocal.IsADPD is false. The FS
                    // stream is then unsubscribed unless is_no_ps is set.
                    if (!uarttransferclass.LogStopLocal.IsADPD)
                    { 
                        uarttransferclass.LogLocal.IsADPD = false;
                        if (!uarttransferclass.is_no_ps)
                            uarttransferclass.FS_UnSubscribe();
                    }

                    current_FSfilename = "";
                    // LogStopLocal.IsADPD is reset after it has been read, so the next stop starts
                    // from false.
                    uarttransferclass.LogStopLocal.IsADPD = false;

                    if (uarttransferclass.csv_Adpdcl != null)
                        uarttransferclass.csv_Adpdcl();
                }


                // The controls are locked whenever status is true, even when ADPD play was not
                // clicked and no logging branch ran above.
                if (status == true)
                {
                    zedGraph_ADPD.IsOffsetEnabled = false;
                    zedGraph_double_slot.IsOffsetEnabled = false;

                    // Capacitance is disabled on all three graphs, the multislot graph included.
                    // Unit selection is disabled on the two slot graphs.
                    zedGraph_ADPD.IsCapacitanceEnabled = zedGraph_double_slot.IsCapacitanceEnabled = zedGraph_multislot.IsCapacitanceEnabled = false;
                    zedGraph_ADPD.IsUnitEnabled = zedGraph_double_slot.IsUnitEnabled = false;
                    gb_filterSetting.Enabled = false;
                }
                else
                {
                    zedGraph_ADPD.IsOffsetEnabled = true;
                    // Offset on the double-slot graph is re-enabled only when cmbOverlapOpr does
                    // not show the operation mode.
                    if (cmbOverlapOpr.Text != operation)
                        zedGraph_double_slot.IsOffsetEnabled = true;

                    zedGraph_ADPD.IsCapacitanceEnabled = zedGraph_double_slot.IsCapacitanceEnabled = zedGraph_multislot.IsCapacitanceEnabled = true;

                    // Unit selection is restored only for graphs not in Q-offset, the same rule
                    // Handle_UnitAccess applies.
                    if (!zedGraph_ADPD.IsQoffset)
                        zedGraph_ADPD.IsUnitEnabled = true;

                    if (cmbOverlapOpr.Text != operation)
                    {
                        if (!zedGraph_double_slot.IsQoffset)
                            zedGraph_double_slot.IsUnitEnabled = true;
                    }
                    gb_filterSetting.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception " + ex);
            }
        }

        /// <summary>
        /// Follows the same start and stop rules as LogOption, applied to the multislot graphs. It
        /// does not copy the slot combo boxes. It locks the per-graph controls only when
        /// AdpdLogCheck starts logging, and on stop it unlocks them before the FS unsubscribe.
        /// </summary>
        public void MultiLogOption(bool status)
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.USB_APPLICATION;
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                if ((status == true) && m_driverclass.is_adpd_playclicked == true)
                {
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.is_save_rawdata = true;
                        uarttransferclass.LogLocal.IsADPD = true;

                        if (m_driverclass.is_adpd_playclicked)
                        {
                            toolStripLoggingStatus.Text = "Logging Started...";
                            uarttransferclass.adpd_logStatus = "Logging Started...";
                        }
                    }
                    else
                    {
                        AdpdLogCheck();

                        // Offset, unit and capacitance are disabled on every graph in
                        // graphcontrol_list, and the multislot filter group is disabled as well.
                        for (int i = 0; i < graphcontrol_list.Count; i++)
                        {
                            graphcontrol_list[i].graphControlX.IsOffsetEnabled = false;
                            graphcontrol_list[i].graphControlX.IsUnitEnabled = false;
                            graphcontrol_list[i].graphControlX.IsCapacitanceEnabled = false;
                        }
                        gb_filterMultislot.Enabled = false;
                    }
                }
                else if ((status == false))
                {
                    if (uarttransferclass.LogLocal.IsADXL && m_driverclass.is_adxl_playclicked)
                    {
                        uarttransferclass.adpd_logStatus = "Adxl logging in progress";

                        if (log_register_dump == LOG_REGISTER_DUMP_KEY)
                        {
                            Parallel.Invoke(() => { m_driverclass.calibrationStatus(uarttransferclass.adpd_logStatus, "", m_driverclass.MESSAGE_PAUSE); },
                              () => { m_rc.LogRegisterDump("All", uarttransferclass.save_rawdata_path, "ADPDCL"); });
                        }
                        else
                        {
                            m_driverclass.calibrationStatus(uarttransferclass.adpd_logStatus, "", m_driverclass.MESSAGE_PAUSE);
                        }

                        toolStripLoggingStatus.Text = uarttransferclass.adpd_logStatus;
                    }
                    else
                    {
                        if (uarttransferclass.csv_Adpdcl != null)
                            uarttransferclass.csv_Adpdcl();

                        No_ps_stoplogging();
                    }

                    // Offset and capacitance are re-enabled on every graph. Unit selection comes
                    // back only on graphs whose IsQoffset is false.
                    for (int i = 0; i < graphcontrol_list.Count; i++)
                    {
                        graphcontrol_list[i].graphControlX.IsOffsetEnabled = true;
                        graphcontrol_list[i].graphControlX.IsCapacitanceEnabled = true;
                        if (!graphcontrol_list[i].graphControlX.IsQoffset)
                            graphcontrol_list[i].graphControlX.IsUnitEnabled = true;
                    }
                    gb_filterMultislot.Enabled = true;

                    if (!uarttransferclass.LogStopLocal.IsADPD)
                    {
                        uarttransferclass.LogLocal.IsADPD = false;
                        if (!uarttransferclass.is_no_ps)
                            uarttransferclass.FS_UnSubscribe();
                    }

                    current_FSfilename = "";
                    uarttransferclass.LogStopLocal.IsADPD = false;

                    if (uarttransferclass.csv_Adpdcl != null)
                        uarttransferclass.csv_Adpdcl();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception " + ex);
            }
        }

        /// <summary>
        /// Sets the shared Q-offset flag from status. Turning it off clears every sample list, not
        /// six per stream as QOffsetEnabled does. Unit access on the multislot graph then follows
        /// that graph's IsQoffset, whatever status was.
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

            if (!zedGraph_multislot.IsQoffset)
                zedGraph_multislot.IsUnitEnabled = true;
            else
                zedGraph_multislot.IsUnitEnabled = false;
        }

        private void ClearMultislotQoffsetData()
        {
            try
            {
                // The lists are cleared in index order. An exception stops the loop, so the lists
                // after the failing one keep their data.
                for (int i = 0; i < uarttransferclass.listX_slot.Count; i++)
                {
                    uarttransferclass.listX_slot[i].Clear();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// is_ch3_Achecked mirrors this box. Statistics are refreshed whenever the Stats object
        /// exists, whether or not its window is open.
        /// </summary>
        private void cb_ch2_strm1_dark2_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch2_strm1_dark2.Checked)
                uarttransferclass.is_ch3_Achecked = true;
            else
                uarttransferclass.is_ch3_Achecked = false;

            if (Stats != null) Stats.UI_Update();
        }

        /// <summary>
        /// is_ch3_Bchecked mirrors this box in the same way for slot B.
        /// </summary>
        private void cb_ch2_strm2_dark2_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch2_strm2_dark2.Checked)
                uarttransferclass.is_ch3_Bchecked = true;
            else
                uarttransferclass.is_ch3_Bchecked = false;

            if (Stats != null) Stats.UI_Update();
        }

        /// <summary>
        /// The width is applied to thirteen curves: the dark, signal and lit curves of both
        /// channels in both streams, plus OprLine. A null curve throws, and the curves after it
        /// keep their old width.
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
                OprLine.Line.Width = width;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex = " + ex);
            }
        }

        /// <summary>
        /// The six curves of each slot, from 0 to NO_OF_SLOTS - 1, get the new width.
        /// MultiSlotWidth is recorded only after every slot has been updated, so an exception
        /// leaves the previous value stored.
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
                }
                MultiSlotWidth = width;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex = " + ex);
            }
        }
    }
}
