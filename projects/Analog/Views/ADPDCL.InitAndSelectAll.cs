/*
 * Sets up and maintains the ADPDCL view's plotting and channel-selection state.
 * ZedgraphScaleUnitInitialize puts the three time-domain graphs and two FFT graphs into a default
 * state of raw counts, autoscale and sample-index axis. The bulk checkbox handlers, the clipboard
 * header builder and the buffer and offset resets all rely on one layout: slot_List holds six
 * consecutive checkboxes per slot, ordered D1, S1, L1, D2, S2, L2, so slot i starts at i*6. After
 * any bulk checkbox change, the handlers re-show the SlotSelection window, then call GraphRedraw
 * and Stats.UI_Update so plots and statistics follow the new selection. The remaining members
 * handle other setup: uV parameter initialization (moved onto the UI thread when needed), filter
 * combo filling, choosing the register map by chip ID, hiding LIT columns when unsupported, and
 * routing log, UDP and configuration requests from the base class.
 */
using Analog.Generic;
using System;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using System.Reflection;
using System.Configuration;
using Analog.Register;
using BiQuadFilter;
using System.ComponentModel.Composition;
using Accord.Math;
using bitmapeditor;

namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Resets every graph to raw counts, autoscale and a sample-index x-axis. It also clears
        /// the uV operating mode and presets manual limits of 500–10000. The three time-domain
        /// graphs then have their scale restored, so the new settings apply to their panes. The two
        /// FFT graphs get unit and scale flags only; they have no x-axis flags set and are not
        /// restored here.
        /// </summary>
        public void ZedgraphScaleUnitInitialize()
        {
            // Cleared here to match IsUnituV being set false on every graph below.
            isUVEnabledOpMode = false;
            zedGraph_double_slot.IsUnitEnabled = true;
            zedGraph_ADPD.IsUnitEnabled = true;
            zedGraph_multislot.IsUnitEnabled = true;

            // Count is the only unit flag left true and samples the only x-axis flag, so each
            // graph starts showing raw counts against sample index rather than CTR, PTR, uV or
            // seconds.
            zedGraph_ADPD.IsAutoScaleEnabled = true;
            zedGraph_ADPD.IsManualScaleEnabled = false;
            zedGraph_ADPD.IsUnitCount = true;
            zedGraph_ADPD.IsUnitCTR = false;
            zedGraph_ADPD.IsUnitPTR = false;
            zedGraph_ADPD.IsUnituV = false;
            zedGraph_ADPD.IsScaleSamples = true;
            zedGraph_ADPD.IsScaleSeconds = false;

            zedGraph_double_slot.IsAutoScaleEnabled = true;
            zedGraph_double_slot.IsManualScaleEnabled = false;
            zedGraph_double_slot.IsUnitCount = true;
            zedGraph_double_slot.IsUnitCTR = false;
            zedGraph_double_slot.IsUnitPTR = false;
            zedGraph_double_slot.IsUnituV = false;
            zedGraph_double_slot.IsScaleSamples = true;
            zedGraph_double_slot.IsScaleSeconds = false;

            zedGraph_multislot.IsAutoScaleEnabled = true;
            zedGraph_multislot.IsManualScaleEnabled = false;
            zedGraph_multislot.IsUnitCount = true;
            zedGraph_multislot.IsUnitCTR = false;
            zedGraph_multislot.IsUnitPTR = false;
            zedGraph_multislot.IsUnituV = false;
            zedGraph_multislot.IsScaleSamples = true;
            zedGraph_multislot.IsScaleSeconds = false;

            // The FFT graphs receive no IsScaleSamples or IsScaleSeconds assignment, so their
            // x-axis mode keeps whatever value it already had.
            zedGraphControl_FFT_SlotA.IsAutoScaleEnabled = true;
            zedGraphControl_FFT_SlotA.IsManualScaleEnabled = false;
            zedGraphControl_FFT_SlotA.IsUnitCount = true;
            zedGraphControl_FFT_SlotA.IsUnitCTR = false;
            zedGraphControl_FFT_SlotA.IsUnitPTR = false;
            zedGraphControl_FFT_SlotA.IsUnituV = false;

            zedGraphControl_FFT_SlotB.IsAutoScaleEnabled = true;
            zedGraphControl_FFT_SlotB.IsManualScaleEnabled = false;
            zedGraphControl_FFT_SlotB.IsUnitCount = true;
            zedGraphControl_FFT_SlotB.IsUnitCTR = false;
            zedGraphControl_FFT_SlotB.IsUnitPTR = false;
            zedGraphControl_FFT_SlotB.IsUnituV = false;

            // Manual limits are only stored here; IsManualScaleEnabled is false above, so
            // autoscale still governs until the user switches modes.
            zedGraph_ADPD.ScaleMinValue = (decimal)500;
            zedGraph_ADPD.ScaleMaxValue = (decimal)10000;

            zedGraph_double_slot.ScaleMinValue = (decimal)500;
            zedGraph_double_slot.ScaleMaxValue = (decimal)10000;

            zedGraphControl_FFT_SlotA.ScaleMinValue = (decimal)500;
            zedGraphControl_FFT_SlotA.ScaleMaxValue = (decimal)10000;

            zedGraphControl_FFT_SlotB.ScaleMinValue = (decimal)500;
            zedGraphControl_FFT_SlotB.ScaleMaxValue = (decimal)10000;

            zedGraph_multislot.ScaleMinValue = (decimal)500;
            zedGraph_multislot.ScaleMaxValue = (decimal)10000;

            //Context Menu option
            zedGraph_ADPD.IsMoreOptionEnabled = true;
            zedGraph_double_slot.IsMoreOptionEnabled = true;
            zedGraph_multislot.IsMoreOptionEnabled = true;
            // Sample count is offered in the context menu and line width is not, on all three
            // time-domain graphs.
            zedGraph_ADPD.IsSampleCountEnabled = true;
            zedGraph_double_slot.IsSampleCountEnabled = true;
            zedGraph_multislot.IsSampleCountEnabled = true;
            zedGraph_ADPD.IsLineWidthEnabled = false;
            zedGraph_double_slot.IsLineWidthEnabled = false;
            zedGraph_multislot.IsLineWidthEnabled = false;
            // Chained assignment: the rightmost property is set first and the same value then
            // flows to the other two graphs, so all three always agree.
            zedGraph_ADPD.IsCapOptionEnabled = zedGraph_double_slot.IsCapOptionEnabled = zedGraph_multislot.IsCapOptionEnabled = true;
            zedGraph_ADPD.IsCapacitanceEnabled = zedGraph_double_slot.IsCapacitanceEnabled = zedGraph_multislot.IsCapacitanceEnabled = true;
            // Only the ADPD and double-slot graphs have their Q offset and stats offset turned
            // off; the multislot graph keeps its current values for both.
            zedGraph_ADPD.IsQoffset = false;
            zedGraph_ADPD.IsStatsOffset = false;
            zedGraph_double_slot.IsQoffset = false;
            zedGraph_double_slot.IsStatsOffset = false;
            // Each graph is restored against its own pane object; passing the wrong pane would
            // apply the scale to another graph's plot.
            zedGraph_ADPD.RestoreScale(DataXYPane);
            zedGraph_double_slot.RestoreScale(DataXYPane_Double_Slot);
            zedGraph_multislot.RestoreScale(Multislot_Pane);
        }

        /// <summary>
        /// Handles a capacitance change from the graph context menu. The value comes from the
        /// NumericUpDown that raised the event. It is stored as a double on the HighLevelADPDCL
        /// singleton, and the same stored double is then copied to the UART transfer object, so
        /// both always hold identical values. The uV_K_ADJUST setting is re-read from app config on
        /// every change before the decimal value is shown on all three graphs.
        /// </summary>
        private void zedGraph_ADPD_ContextMenuCapacitance(object sender, EventArgs e)
        {
            decimal cap = (sender as NumericUpDown).Value;
            highlevelwindow = HighLevelADPDCL.Instance;
            highlevelwindow.constantCap = (double)cap;
            uarttransferclass.uVCap = highlevelwindow.constantCap;
            strKadjust = ConfigurationManager.AppSettings["uV_K_ADJUST"];
            uarttransferclass.uVKadjust = (double)(Convert.ToDouble(strKadjust));

            zedGraph_ADPD.CapacitanceValue = zedGraph_double_slot.CapacitanceValue = zedGraph_multislot.CapacitanceValue = cap;
        }

        /// <summary>
        /// Maps a zero-based slot index to a column prefix ending in an underscore, so callers can
        /// append a signal suffix. For example, 2 gives "SLOT_C_" and export then writes
        /// "SLOT_C_D1". Indices 0–11 map to letters A–L; any other value, including negatives or
        /// 12, gives "SLOT_OFF_".
        /// </summary>
        private string SlotName(int index)
        {
            string Prefix = "SLOT_";
            switch (index)
            {
                case 0: Prefix = Prefix + "A"; break;
                case 1: Prefix = Prefix + "B"; break;
                case 2: Prefix = Prefix + "C"; break;
                case 3: Prefix = Prefix + "D"; break;
                case 4: Prefix = Prefix + "E"; break;
                case 5: Prefix = Prefix + "F"; break;
                case 6: Prefix = Prefix + "G"; break;
                case 7: Prefix = Prefix + "H"; break;
                case 8: Prefix = Prefix + "I"; break;
                case 9: Prefix = Prefix + "J"; break;
                case 10: Prefix = Prefix + "K"; break;
                case 11: Prefix = Prefix + "L"; break;
                default: Prefix = Prefix + "OFF"; break;
            }
            return Prefix + "_";
        }

        /// <summary>
        /// Rebuilds datatoexport as a single tab-separated header row. It starts with "Time\t" and
        /// ends with a newline. The exporttoclipboard flag is raised only while ADPD play is active
        /// and not paused, but the header is rebuilt either way. Only graph controls with the x1
        /// axis enabled and export turned on contribute columns. For each slot in such a control,
        /// one column is added per selected channel. Example: slot index 1 with only D1 and S2
        /// selected adds "SLOT_B_D1\tSLOT_B_S2\t". Any exception is only logged, so the header can
        /// be left partly built.
        /// </summary>
        private void zedGraph_multislot_ContextMenuExportToClipboard()
        {
            try
            {
                int SlotIndex = 0;
                var slotid = new Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT();
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_adpd_playclicked == true && m_Pause == false)
                    exporttoclipboard = true;
                datatoexport = "";
                datatoexport += "Time\t";
                for (int i = 0; i < graphcontrol_list.Count(); i++)
                {
                    if (graphcontrol_list[i].is_x1Axis_enabled)
                    {
                        if (graphcontrol_list[i].graphControlX.IsExportToClipBoard == true)
                        {
                            string SlotNumber_stg = "";
                            var slotlist = graphcontrol_list[i].slotList;
                            foreach (var slot in slotlist)
                            {
                                SlotNumber_stg = slot.ToString();
                                // Only the final character of the slot's text is passed to
                                // GetSlot, so the slot's string form must end with its identifying
                                // letter.
                                SlotNumber_stg = SlotNumber_stg.Substring(SlotNumber_stg.Length - 1);
                                slotid = m2muarttransferclass.GetSlot(SlotNumber_stg);
                                // SlotIndex selects this slot's block of six entries in slot_List
                                // and also picks the letter that SlotName uses in the header.
                                SlotIndex = m_driverclass.GetSlotIndex(slotid);

                                // Any state other than Unchecked counts, so an Indeterminate
                                // checkbox set by the interleave handlers still gets a column. The
                                // six checks follow the slot_List order D1, S1, L1, D2, S2, L2.
                                if (slot_List[SlotIndex * 6].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(SlotIndex) + "D1" + "\t";
                                }

                                if (slot_List[(SlotIndex * 6) + 1].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(SlotIndex) + "S1" + "\t";
                                }

                                if (slot_List[(SlotIndex * 6) + 2].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(SlotIndex) + "L1" + "\t";
                                }

                                if (slot_List[(SlotIndex * 6) + 3].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(SlotIndex) + "D2" + "\t";
                                }

                                if (slot_List[(SlotIndex * 6) + 4].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(SlotIndex) + "S2" + "\t";
                                }

                                if (slot_List[(SlotIndex * 6) + 5].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(SlotIndex) + "L2" + "\t";
                                }
                            }
                        }
                    }
                }

                // Ends the header row so data rows appended later start on their own line.
                datatoexport += Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Shows or collapses the LIT (L) columns according to uarttransferclass.IsLitSupported.
        /// The affected columns are 2 and 5 of both plot-selection tables and columns 3 and 6 of
        /// the slot-selection table. When LIT is supported, those columns get their percentage
        /// widths back. When it is not, every one of them is set to zero percent and the four LIT
        /// checkboxes are hidden. The supported branch changes widths only and never sets those
        /// checkboxes back to Visible.
        /// </summary>
        private void LitControl()
        {
            float wt = 16.67f;
            float wtRemoveLIT = 14.71f;
            float zeroWd = 0;
            int cb1Col = 2;
            int cb2Col = 5;
            int SSWCol = 3;
            int LSWCol = 6;

            try
            {
                // Column indices and widths are the same for both plot tables, so both selection
                // panels stay aligned column for column.
                if (uarttransferclass.IsLitSupported) //Yes
                {
                    tlpPlot1Selection.ColumnStyles[cb1Col].SizeType = SizeType.Percent;
                    tlpPlot1Selection.ColumnStyles[cb1Col].Width = wt;
                    tlpPlot1Selection.ColumnStyles[cb2Col].SizeType = SizeType.Percent;
                    tlpPlot1Selection.ColumnStyles[cb2Col].Width = wt;
                    tlpPlot2Selection.ColumnStyles[cb1Col].SizeType = SizeType.Percent;
                    tlpPlot2Selection.ColumnStyles[cb1Col].Width = wt;
                    tlpPlot2Selection.ColumnStyles[cb2Col].SizeType = SizeType.Percent;
                    tlpPlot2Selection.ColumnStyles[cb2Col].Width = wt;
                    m_slotselection.tlpSlotSelection.ColumnStyles[SSWCol].SizeType = SizeType.Percent;
                    m_slotselection.tlpSlotSelection.ColumnStyles[SSWCol].Width = wtRemoveLIT;
                    m_slotselection.tlpSlotSelection.ColumnStyles[LSWCol].SizeType = SizeType.Percent;
                    m_slotselection.tlpSlotSelection.ColumnStyles[LSWCol].Width = wtRemoveLIT;

                }
                else //No
                {
                    tlpPlot1Selection.ColumnStyles[cb1Col].SizeType = SizeType.Percent;
                    tlpPlot1Selection.ColumnStyles[cb1Col].Width = zeroWd;
                    tlpPlot1Selection.ColumnStyles[cb2Col].SizeType = SizeType.Percent;
                    tlpPlot1Selection.ColumnStyles[cb2Col].Width = zeroWd;
                    tlpPlot2Selection.ColumnStyles[cb1Col].SizeType = SizeType.Percent;
                    tlpPlot2Selection.ColumnStyles[cb1Col].Width = zeroWd;
                    tlpPlot2Selection.ColumnStyles[cb2Col].SizeType = SizeType.Percent;
                    tlpPlot2Selection.ColumnStyles[cb2Col].Width = zeroWd;
                    m_slotselection.tlpSlotSelection.ColumnStyles[SSWCol].SizeType = SizeType.Percent;
                    m_slotselection.tlpSlotSelection.ColumnStyles[SSWCol].Width = zeroWd;
                    m_slotselection.tlpSlotSelection.ColumnStyles[LSWCol].SizeType = SizeType.Percent;
                    m_slotselection.tlpSlotSelection.ColumnStyles[LSWCol].Width = zeroWd;
                    cb_ch1_strm1_lit1.Visible = false;
                    cb_ch2_strm1_lit2.Visible = false;
                    cb_ch1_strm2_lit1.Visible = false;
                    cb_ch2_strm2_lit2.Visible = false;
                    // The boxes are unchecked as well as hidden, so no LIT channel stays selected
                    // once it can no longer be seen or changed.
                    cb_ch1_strm1_lit1.Checked = false;
                    cb_ch2_strm1_lit2.Checked = false;
                    cb_ch1_strm2_lit1.Checked = false;
                    cb_ch2_strm2_lit2.Checked = false;

                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Replaces the six rolling lists (D1, D2, S1, S2, L1, L2) of every slot with new, empty
        /// ones, discarding all points already plotted. Each list's capacity is twice the slot's
        /// sample rate. Example: 100 gives 200 points. A rate of 0 is raised to 1 first, giving a
        /// capacity of 2, because a zero-length rolling list could hold nothing. If an exception
        /// occurs partway, slots already processed keep their new lists and the rest keep their old
        /// ones.
        /// </summary>
        public  void UpdateMultiSlotBuffer()
        {
            try
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    int SampleRate = getSampleRate((HighLevelADPDCL.SLOTX)i);
                    if (SampleRate == 0)
                    {
                        SampleRate = 1;
                    }
                    SampleRate = SampleRate * 2;
                    MultiSlot_rplist_D1[i] = new RollingPointPairList(SampleRate);
                    MultiSlot_rplist_D2[i] = new RollingPointPairList(SampleRate);
                    MultiSlot_rplist_S1[i] = new RollingPointPairList(SampleRate);
                    MultiSlot_rplist_S2[i] = new RollingPointPairList(SampleRate);
                    MultiSlot_rplist_L1[i] = new RollingPointPairList(SampleRate);
                    MultiSlot_rplist_L2[i] = new RollingPointPairList(SampleRate);
            }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Clears six consecutive listX_slot entries for the slot of stream 1, then six for the
        /// slot of stream 2. The stream slot numbers are one-based, hence the -1 before GetSlot.
        /// GetCoolidgeSampleIndex gives the first of the six list indices; if it returns 12, lists
        /// 12 through 17 are cleared. When both streams use the same slot, the same six lists are
        /// simply cleared twice. An exception is logged and leaves any clears already done in
        /// place.
        /// </summary>
        public void ResetQOffsetAverage()
        {
            try
            {
                int SlotIndex = 0;
                Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT slotid = Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.COOLIDGE_SLOT_A;
                slotid = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);
                SlotIndex = m_driverclass.GetCoolidgeSampleIndex(slotid);
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                slotid = GetSlot(uarttransferclass.CoolidgeStream2_SlotNum - 1);
                SlotIndex = m_driverclass.GetCoolidgeSampleIndex(slotid);
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
                uarttransferclass.listX_slot[SlotIndex++].Clear();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
}
        /// <summary>
        /// Select-all handler. Checking it sets all six channels to Checked, but only for slots
        /// that are active and not in low power, and only for boxes that are Enabled. Unchecking it
        /// is broader: it clears all six boxes on every slot, whether or not the slot is active,
        /// low-power or enabled.
        /// </summary>
        private void checkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkAll.Checked == true)
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i] && !uarttransferclass.cl_settings.low_power[i])
                    {
                        if (slot_List[(i * 6)].Enabled == true) 
                        {
                            slot_List[(i * 6)].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                        if (slot_List[(i * 6) + 1].Enabled == true)
                        {
                            slot_List[(i * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                        if (slot_List[(i * 6) + 2].Enabled == true)
                        {
                            slot_List[(i * 6) + 2].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                        if (slot_List[(i * 6) + 3].Enabled == true)
                        {
                            slot_List[(i * 6) + 3].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                        if (slot_List[(i * 6) + 4].Enabled == true)
                        {
                            slot_List[(i * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                        if (slot_List[(i * 6) + 5].Enabled == true)
                        {
                            slot_List[(i * 6) + 5].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    slot_List[(i * 6)].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[(i * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[(i * 6) + 2].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[(i * 6) + 3].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[(i * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[(i * 6) + 5].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                }
            }
            // The SlotSelection singleton is fetched only if no instance is held yet. Hiding and
            // then showing it re-displays it with the changed states. GraphRedraw and
            // Stats.UI_Update then rebuild plots and statistics from the new selection. The other
            // bulk handlers end with this same sequence.
            if (m_slotselection == null)
            {
                m_slotselection = SlotSelection.Instance;
            }
            m_slotselection.Hide();
            m_slotselection.Show();
            GraphRedraw();
            Stats.UI_Update();
        }

        /// <summary>
        /// Toggles the S1 entry (offset 1 of each six-entry block). Unlike select-all, both
        /// checking and unchecking skip slots that are inactive, low-power or disabled.
        /// </summary>
        private void CheckS1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CheckS1.Checked)
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i] && !uarttransferclass.cl_settings.low_power[i])
                    {
                        if (slot_List[(i * 6) + 1].Enabled == true)
                        {
                            slot_List[(i * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i] && !uarttransferclass.cl_settings.low_power[i])
                    {
                        if (slot_List[(i * 6) + 1].Enabled == true)
                        {
                            slot_List[(i * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        }
                    }
                }
            }
            if (m_slotselection == null)
            {
                m_slotselection = SlotSelection.Instance;
            }
            m_slotselection.Hide();
            m_slotselection.Show();
            GraphRedraw();
            Stats.UI_Update();
        }

        /// <summary>
        /// Same as the S1 handler, but for S2 at offset 4 of each six-entry block.
        /// </summary>
        private void CheckS2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CheckS2.Checked)
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i] && !uarttransferclass.cl_settings.low_power[i])
                    {
                        if (slot_List[(i * 6) + 4].Enabled == true)
                        {
                            slot_List[(i * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i] && !uarttransferclass.cl_settings.low_power[i])
                    {
                        if (slot_List[(i * 6) + 4].Enabled == true)
                        {
                            slot_List[(i * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        }
                    }
                }
            }
            if (m_slotselection == null)
            {
                m_slotselection = SlotSelection.Instance;
            }
            m_slotselection.Hide();
            m_slotselection.Show();
            GraphRedraw();
            Stats.UI_Update();
        }

        /// <summary>
        /// Toggles both D channels together: D1 at offset 0 and D2 at offset 3. Slots that are
        /// inactive, low-power or disabled are skipped in both directions.
        /// </summary>
        private void CheckD_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CheckD.Checked)
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i] && !uarttransferclass.cl_settings.low_power[i])
                    {
                        if (slot_List[(i * 6)].Enabled == true)
                        {
                            slot_List[(i * 6)].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                        if (slot_List[(i * 6) + 3].Enabled == true)
                        {
                            slot_List[(i * 6) + 3].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i] && !uarttransferclass.cl_settings.low_power[i])
                    {
                        if (slot_List[(i * 6)].Enabled == true)
                        {
                            slot_List[(i * 6)].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        }
                        if (slot_List[(i * 6) + 3].Enabled == true)
                        {
                            slot_List[(i * 6) + 3].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        }
                    }
                }
            }
            if (m_slotselection == null)
            {
                m_slotselection = SlotSelection.Instance;
            }
            m_slotselection.Hide();
            m_slotselection.Show();
            GraphRedraw();
            Stats.UI_Update();
        }

        /// <summary>
        /// Sets S1 to Indeterminate rather than Checked, which is the state the interleave option
        /// uses. Clipboard export still treats it as selected. Unchecking returns S1 to Unchecked,
        /// which also clears a plain Checked state left by the S1 handler.
        /// </summary>
        private void checkS1Inter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkS1Inter.Checked == true)
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i] && !uarttransferclass.cl_settings.low_power[i])
                    {
                        if (slot_List[(i * 6) + 1].Enabled == true)
                        {
                            slot_List[(i * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Indeterminate;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i] && !uarttransferclass.cl_settings.low_power[i])
                    {
                        if (slot_List[(i * 6) + 1].Enabled == true)
                        {
                            slot_List[(i * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        }
                    }
                }
            }
            if (m_slotselection == null)
            {
                m_slotselection = SlotSelection.Instance;
            }
            m_slotselection.Hide();
            m_slotselection.Show();
            GraphRedraw();
            Stats.UI_Update();
        }

        /// <summary>
        /// Interleave counterpart for S2 at offset 4: Indeterminate when checked, Unchecked when
        /// cleared, with the same active, low-power and enabled filter.
        /// </summary>
        private void checkS2Inter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkS2Inter.Checked == true)
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i] && !uarttransferclass.cl_settings.low_power[i])
                    {
                        if (slot_List[(i * 6) + 4].Enabled == true)
                        {
                            slot_List[(i * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Indeterminate;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i] && !uarttransferclass.cl_settings.low_power[i])
                    {
                        if (slot_List[(i * 6) + 4].Enabled == true)
                        {
                            slot_List[(i * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        }
                    }
                }
            }
            if (m_slotselection == null)
            {
                m_slotselection = SlotSelection.Instance;
            }
            m_slotselection.Hide();
            m_slotselection.Show();
            GraphRedraw();
            Stats.UI_Update();
        }

        /// <summary>
        /// Makes sure uV parameter setup runs on the UI thread. When m_instance reports
        /// InvokeRequired, the high-level window's UpdateUVParameterDelValue delegate runs
        /// synchronously through Invoke. That path always returns false, whatever the delegate did.
        /// On the UI thread, the result of UpdateUVParameter is returned directly.
        /// </summary>
        private bool ADPDCL_UpdateUVParameter()
        {
            if (m_instance.InvokeRequired)
            {
                this.Invoke(highlevelwindow.UpdateUVParameterDelValue, new object[] { });
            }
            else
            {
                return UpdateUVParameter();
            }
            return false;
        }

        /// <summary>
        /// Initializes uV parameters for every slot, then logs settings and updates pattern
        /// properties. The Time View branch and the other branch run identical code and differ only
        /// in their log text. Success is judged by the last slot's inituVParameters result alone,
        /// because result is overwritten on every pass. Only on success is
        /// UVCalculation.isuVInitDone set and true returned.
        /// </summary>
        private bool UpdateUVParameter()
        {
            bool res = false;

            try
            {
                if (m_CurrentTabName == "Time View")
                {
                    try
                    {
                        bool result = false;
                        char Slot = 'A';
                        for (int i = 1; i <= NO_OF_SLOTS; i++)
                        {
                            result = m_UVCalc.inituVParameters("SLOT_" + Slot.ToString());
                            // Incrementing the char moves to the next slot letter: 'A' becomes
                            // 'B', so the names run "SLOT_A", "SLOT_B" and onward for NO_OF_SLOTS
                            // slots.
                            Slot++;
                        }
                        if (result)
                        {
                            UVCalculation.isuVInitDone = true; /* Initialisation flag setting up */
                            res = true;
                        }
                        else
                        {
                            Console.WriteLine("uV Init Failed in UpdateUVParameter API in smoke.cs ");
                        }
                    }
                    catch (Exception err)
                    {
                        Console.WriteLine("Exception in UpdateUVParameter API in Smoke view class " + err);
                    }
                }
                else
                {
                    try
                    {
                        bool result = false;
                        char Slot = 'A';
                        for (int i = 1; i <= NO_OF_SLOTS; i++)
                        {
                            result = m_UVCalc.inituVParameters("SLOT_" + Slot.ToString());
                            Slot++;
                        }
                        if (result)
                        {
                            UVCalculation.isuVInitDone = true; /* Initialisation flag setting up */
                            res = true;
                        }
                        else
                        {
                            Console.WriteLine("CTR Init Failed in UpdateCTRParameter API in smoke.cs ");
                        }
                    }
                    catch (Exception err)
                    {
                        Console.WriteLine("Exception in UpdateCTRParameter API in Smoke view class " + err);
                    }
                }
                // Settings are written to the log only when a raw data file writer is open;
                // otherwise nothing is logged.
                if (uarttransferclass.rawdataFileWriter != null)
                {
                    uarttransferclass.ADPDCL_Log_Settings();
                }

                // Runs after initialization whether it succeeded or not, because it sits outside
                // both inner try blocks.
                base.UpdatePatternProperties(ref slot);
            }
            catch (Exception err)
            {
                Console.WriteLine("Exception in UpdateUVParameter API in Smoke view class " + err);
            }
            return res;
        }

        /// <summary>
        /// Refills both filter combos from the same source so their items match index for index.
        /// "NONE" is always at index 0, followed by each filter with a non-empty name in list
        /// order. Filters with empty names are skipped in both combos, keeping the two lists
        /// identical. An exception is logged and can leave the combos partly filled.
        /// </summary>
        private void AddFilterItems()
        {
            try
            {
                cmb_Filter.Items.Clear();
                cmb_FilterMulti.Items.Clear();

                cmb_Filter.Items.Add("NONE");
                cmb_FilterMulti.Items.Add("NONE");

                foreach (var s in filter_property_inst.FilterPropertyList)
                {
                    String str = s.FilterProperty.FilterName;
                    if (str != "")
                    {
                        cmb_Filter.Items.Add(str);
                        cmb_FilterMulti.Items.Add(str);
                    }
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("Exception in UpdateFilterSelectionList API = " + err);
            }
        }

        public bool initXMLRegData()
        {
            // m_checkRevision is set to 8 before checkASICRevision runs, and chipid is read only
            // after that call.
            m_driverclass.m_checkRevision = 8;
            m_driverclass.checkASICRevision();

            String Registername;
            // Only an exact match with CHIP400x selects the COOLIDGE4000 register map; every other
            // chip ID falls through to COOLIDGE4100.
            if (m_driverclass.chipid == uarttransferclass.CHIP400x)
            {
                Registername = "COOLIDGE4000";
                if (!m_rc.Initialize(InitializeRegisters.COOLIDGE4000))
                {
                    // Initialization failure is reported through ExceptionPrint and the method
                    // returns false without logging a loaded register class.
                    ExceptionPrint.PrintError(GetType().Name, MethodInfo.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "COOLIDGE4000"), true);
                    return false;
                }
            }
            else
            {
                Registername = "COOLIDGE4100";
                if (!m_rc.Initialize(InitializeRegisters.COOLIDGE4100))
                {
                    ExceptionPrint.PrintError(GetType().Name, MethodInfo.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "COOLIDGE4100"), true);
                    return false;
                }
            }

            string print = "ADPDCL Loaded RegisterClass:- " + Registername;
            ExceptionPrint.PrintInfo(print);

            return true;
        }

        /// <summary>
        /// Chooses the logging path from the currently selected tab's text. Exactly "Time View"
        /// goes to LogOption; any other tab, such as the multislot view, goes to MultiLogOption.
        /// isLogEnabled is recorded after either call, so it reflects the requested status.
        /// </summary>
        protected override void LogControl(bool status)
        {
            if(tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text == "Time View")  //Time View
            {
                LogOption(status);
            }
            else   // Multislot
            {
                MultiLogOption(status);
            }
            isLogEnabled = status;
        }
        /// <summary>
        /// Passes the base class's UDP on or off request straight to UDP_Transfer.
        /// </summary>
        protected override void UDPControl(bool status)
        {
            UDP_Transfer(status);
        }
        /// <summary>
        /// Passes the base class's open-configuration request to OpenConfiguration.
        /// </summary>
        protected override void ConfigurationOpen()
        {
            OpenConfiguration();
        }

        /// <summary>
        /// Computes the time step between samples as the reciprocal of each data rate. This is done
        /// for the overall rate and for plot 1 and plot 2 separately. Example: 50 samples per
        /// second gives 0.02 s. Because the numerator is the double 1.0, a zero rate produces
        /// Infinity rather than an exception, so the catch does not see that case.
        /// </summary>
        protected void CalculateTimeinsecInc()
        {
            try
            {
                highlevelwindow.timeinsec_inc = 1.0 / highlevelwindow.datarate;

                highlevelwindow.timeinsec_incPlot1 = 1.0 / dataRatePlot1;

                highlevelwindow.timeinsec_incPlot2 = 1.0 / dataRatePlot2;

            }
            catch (Exception err)
            {
                Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + err);
            }
        }
        /// <summary>
        /// Toggles the side panel of the multislot graph area; the label's own text records the
        /// state. When the label reads "&gt;&gt;", the panel is collapsed. Clicking it then shows
        /// the ODR status grid, multislot filter group and math group and widens column 2 to 250
        /// pixels. Clicking again hides them and narrows the column to 30 pixels, just enough for
        /// the label. The tooltip and arrow always describe the next action. ResizeGraphControl
        /// runs last so the graphs fit the new column width.
        /// </summary>
        private void lblExpander_Click(object sender, EventArgs e)
        {
            if (lblExpander.Text == ">>")
            {
                lblExpander.Text = "<<";
                dgODRStatus.Visible = true;
                gb_filterMultislot.Visible = true;
                gb_MSmathgraph.Visible= true;
                tlp_multi_zedgraph.ColumnStyles[2].SizeType = SizeType.Absolute;
                tlp_multi_zedgraph.ColumnStyles[2].Width = 250;
                toolTip1.SetToolTip(lblExpander, "Shrink the ODR status");
            }
            else
            {
                lblExpander.Text = ">>";
                dgODRStatus.Visible = false;
                gb_filterMultislot.Visible = false;
                gb_MSmathgraph.Visible = false;
                tlp_multi_zedgraph.ColumnStyles[2].SizeType = SizeType.Absolute;
                tlp_multi_zedgraph.ColumnStyles[2].Width = 30;
                toolTip1.SetToolTip(lblExpander, "Expand the ODR status");
            }
            ResizeGraphControl();
        }
    }
}
