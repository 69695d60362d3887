/*
 * Sets up and maintains the SpO2 view's graphs and slot controls. It gives the four ZedGraph
 * controls their starting unit, scale and option flags, builds the tab-separated clipboard header
 * from the enabled graphs' slots, sizes the LIT columns, reallocates the per-slot rolling buffers,
 * and clears the per-slot sample lists of the two configured streams. The checkbox handlers write
 * Checked, Intermediate or Unchecked states into slot_List, which holds six entries per slot in
 * the order D1, S1, L1, D2, S2, L2. They then reshow the slot selection window, redraw the graphs
 * and refresh the stats. The export header and the handlers both depend on that six-per-slot
 * layout, so they must change together. The other members choose the register map from the chip
 * ID, run uV parameter setup for every slot, fill the filter list, choose logging by tab title and
 * toggle the ODR status column.
 */
using System;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Windows.Forms;

using Analog.Generic;
using BiQuadFilter;
using Analog.NetworkTransferClass;
using bitmapeditor;

using ZedGraph;
using System.Runtime.InteropServices;
using System.Linq;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        #region Draw Zedgraph

        /// <summary>
        /// Returns all four graphs to one starting state: auto scale on, Count units, samples on
        /// the x-axis, identical scale limits, and the more-option and sample-count menus turned
        /// on. Until the four calls at the end, it only assigns flags and limits.
        /// </summary>
        public void ZedgraphScaleUnitInitialize()
        {
            // The unit flags below leave Count as the only selected unit, with the x-axis in
            // samples, on every graph.
            isUVEnabledOpMode = false;

            // ROR is the only graph whose unit selection is turned off, while the other three
            // graphs can change units.
            zedGraph_double_slot.IsUnitEnabled = true;
            zedGraph_ADPD.IsUnitEnabled = true;
            zedGraph_multislot.IsUnitEnabled = true;
            zedGraph_ROR.IsUnitEnabled = false;

            // On each graph, auto scale and manual scale are set as an opposing pair, with auto on
            // and manual off.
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

            zedGraph_ROR.IsAutoScaleEnabled = true;
            zedGraph_ROR.IsManualScaleEnabled = false;
            zedGraph_ROR.IsUnitCount = true;
            zedGraph_ROR.IsUnitCTR = false;
            zedGraph_ROR.IsUnitPTR = false;
            zedGraph_ROR.IsUnituV = false;
            zedGraph_ROR.IsScaleSamples = true;
            zedGraph_ROR.IsScaleSeconds = false;
            zedGraph_ROR.IsCapacitanceEnabled = false;


            // Every graph gets the same limits of 500 and 10000. These are stored now, while auto
            // scale is still the active mode.
            zedGraph_ADPD.ScaleMinValue = 500;
            zedGraph_ADPD.ScaleMaxValue = 10000;

            zedGraph_double_slot.ScaleMinValue = 500;
            zedGraph_double_slot.ScaleMaxValue = 10000;

            zedGraph_multislot.ScaleMinValue = 500;
            zedGraph_multislot.ScaleMaxValue = 10000;

            zedGraph_ROR.ScaleMinValue = 500;
            zedGraph_ROR.ScaleMaxValue = 10000;

            // More options and sample count stay available on all four graphs, ROR included.
            zedGraph_ADPD.IsMoreOptionEnabled = true;
            zedGraph_double_slot.IsMoreOptionEnabled = true;
            zedGraph_multislot.IsMoreOptionEnabled = true;
            zedGraph_ROR.IsMoreOptionEnabled = true;

            zedGraph_ADPD.IsSampleCountEnabled = true;
            zedGraph_double_slot.IsSampleCountEnabled = true;
            zedGraph_multislot.IsSampleCountEnabled = true;
            zedGraph_ROR.IsSampleCountEnabled = true;

            // The line width option is turned off on every graph.
            zedGraph_ADPD.IsLineWidthEnabled = false;
            zedGraph_double_slot.IsLineWidthEnabled = false;
            zedGraph_multislot.IsLineWidthEnabled = false;
            zedGraph_ROR.IsLineWidthEnabled = false;

            // The capacitance option is turned on for every graph except ROR, which had it turned
            // off above.
            zedGraph_ADPD.IsCapOptionEnabled = zedGraph_double_slot.IsCapOptionEnabled = zedGraph_multislot.IsCapOptionEnabled = true;
            zedGraph_ADPD.IsCapacitanceEnabled = zedGraph_double_slot.IsCapacitanceEnabled = zedGraph_multislot.IsCapacitanceEnabled = true;


            // Q offset and stats offset are cleared only on ADPD, double slot and ROR. The
            // multislot graph keeps whatever values it already had for these two flags.
            zedGraph_ADPD.IsQoffset = false;
            zedGraph_ADPD.IsStatsOffset = false;
            zedGraph_double_slot.IsQoffset = false;
            zedGraph_double_slot.IsStatsOffset = false;
            zedGraph_ROR.IsQoffset = false;
            zedGraph_ROR.IsStatsOffset = false;

            // The scales are restored last so that the flags and limits set above take effect on
            // each pane.
            zedGraph_ADPD.RestoreScale(DataXYPane);
            // Each control is paired with the pane it draws, so the control and pane must match in
            // every call.
            zedGraph_double_slot.RestoreScale(DataXYPane_Double_Slot);
            zedGraph_multislot.RestoreScale(Multislot_Pane);
            zedGraph_ROR.RestoreScale(DataXYPane_ROR);
        }

        /// <summary>
        /// Handles a capacitance change made from a graph's context menu. The sender must be a
        /// NumericUpDown because its Value is read directly. With any other sender, the as-cast
        /// returns null and reading Value throws.
        /// </summary>
        private void zedGraph_ADPD_ContextMenuCapacitance(object sender, EventArgs e)
        {
            decimal temp_value = (sender as NumericUpDown).Value;

            // highlevelwindow is taken again from the singleton before the constant is stored on
            // it.
            highlevelwindow = HighLevelADPDCL.Instance;
            // The spinner value becomes the shared constant capacitance. The transfer class also
            // gets the uV K-adjust value read from app settings.
            highlevelwindow.constantCap = (double)temp_value;
            uarttransferclass.uVCap = highlevelwindow.constantCap;
            strKadjust = ConfigurationManager.AppSettings["uV_K_ADJUST"];
            uarttransferclass.uVKadjust = Convert.ToDouble(strKadjust);
            // The decimal is copied unchanged to the multislot, ADPD and double slot graphs. ROR
            // does not receive it.
            zedGraph_multislot.CapacitanceValue = zedGraph_ADPD.CapacitanceValue = zedGraph_double_slot.CapacitanceValue = temp_value;
        }

        /// <summary>
        /// Maps a slot index to the prefix used in the export column headers, which always ends
        /// with an underscore. Index 2 gives "IR_" and index 7 gives "H_". Any value outside 0 to
        /// 11, negatives included, gives "OFF_".
        /// </summary>
        private string SlotName(int index)
        {
            string slotName = "";
            // Each case appends to an empty string, so the result is exactly one name followed by
            // the underscore added on return.
            switch (index)
            {
                case 0:
                    slotName += "R";
                    break;
                case 1:
                    slotName += "G";
                    break;
                case 2:
                    slotName += "IR";
                    break;
                case 3:
                    slotName += "B";
                    break;
                case 4:
                    slotName += "E";
                    break;
                case 5:
                    slotName += "F";
                    break;
                case 6:
                    slotName += "G";
                    break;
                case 7:
                    slotName += "H";
                    break;
                case 8:
                    slotName += "I";
                    break;
                case 9:
                    slotName += "J";
                    break;
                case 10:
                    slotName += "K";
                    break;
                case 11:
                    slotName += "L";
                    break;
                default:
                    slotName += "OFF";
                    break;
            }
            // The underscore separates the slot prefix from the signal name. For example, index 0
            // combined with D1 gives "R_D1".
            return slotName + "_";
        }

        /// <summary>
        /// Builds the header line into datatoexport, one tab-terminated column per selected signal,
        /// and sets exporttoclipboard only while playback is running and not paused. An exception
        /// is written to the console and leaves datatoexport with only the part built before it.
        /// </summary>
        private void zedGraph_multislot_ContextMenuExportToClipboard()
        {
            try
            {
                int slot_index = 0;
                M2M2UARTTransferClass.COOLIDGE_SLOT activeslot;
                System.Console.WriteLine("Export to clipboard");
                // Data is only copied to the clipboard while playback is running and not paused.
                // The header is rebuilt either way.
                if (m_driverclass.is_spo2_playclicked && m_Pause == false)
                    exporttoclipboard = true;
                // datatoexport is emptied first, so a repeat export starts a new header instead of
                // appending to the previous one.
                datatoexport = "";

                // Time is always the first column. If no graph adds slot columns, the result is
                // just "Time\t" followed by a newline.
                datatoexport += "Time\t";
                // Graphs are visited in graphcontrol_list order and slots in each graph's slotList
                // order, and together these fix the left-to-right column order.
                for (int i = 0; i < graphcontrol_list.Count; i++)
                {
                    // A graph adds columns only when both its x1 axis and its export-to-clipboard
                    // flag are enabled.
                    if (graphcontrol_list[i].is_x1Axis_enabled)
                    {
                        if (graphcontrol_list[i].graphControlX.IsExportToClipBoard)
                        {
                            var slot_value = "";
                            var slotlist = graphcontrol_list[i].slotList;
                            foreach (var slotX in slotlist)
                            {
                                slot_value = slotX.ToString();
                                // Only the last character of the slot's text is kept and passed to
                                // GetSlot. A name such as "SLOT_C" therefore becomes "C". This
                                // relies on the slot letter always being the final character.
                                slot_value = slot_value.Substring(slot_value.Length - 1);

                                // The slot letter is converted to a slot value and then to that
                                // slot's index. The index selects both the name prefix and the six
                                // slot_List entries.
                                activeslot = m2muarttransferclass.GetSlot(slot_value);
                                slot_index = m_driverclass.GetSlotIndex(activeslot);

                                // Each slot owns six consecutive entries in slot_List, in the
                                // order D1, S1, L1, D2, S2, L2. So slot_index 2 uses entries 12 to
                                // 17. The header columns below follow that same order.
                                if (slot_List[slot_index * 6].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    // For example, slot_index 0 with D1 selected gives "R_D1\t".
                                    // The Intermediate state also counts, because only Unchecked
                                    // is excluded.
                                    datatoexport += SlotName(slot_index) + "D1" + '\t';
                                }
                                if (slot_List[(slot_index * 6) + 1].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    // Plot selection 0 gives the raw S columns, 1 gives the
                                    // filtered S columns, and any other index gives both. The
                                    // order is raw first, then filtered.
                                    if (cmb_plotSelection.SelectedIndex == 0)
                                    {
                                        // With selection 0, only the raw column is written, for
                                        // example "G_S1\t" for slot 1.
                                        datatoexport += SlotName(slot_index) + "S1" + '\t';
                                    }
                                    else if (cmb_plotSelection.SelectedIndex == 1)
                                    {
                                        datatoexport += SlotName(slot_index) + "S1(Filter)" + '\t';
                                    }
                                    else
                                    {
                                        datatoexport += SlotName(slot_index) + "S1" + '\t';
                                        datatoexport += SlotName(slot_index) + "S1(Filter)" + '\t';
                                    }
                                }

                                // L1, D2 and L2 each give a single column. Only the S entries
                                // depend on the plot selection.
                                if (slot_List[(slot_index * 6) + 2].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(slot_index) + "L1" + '\t';
                                }

                                if (slot_List[(slot_index * 6) + 3].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(slot_index) + "D2" + '\t';
                                }
                                if (slot_List[(slot_index * 6) + 4].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    // S2 follows the same choice as S1, so when both are selected
                                    // a slot adds S2 and then S2(Filter).
                                    if (cmb_plotSelection.SelectedIndex == 0)
                                    {
                                        datatoexport += SlotName(slot_index) + "S2" + '\t';
                                    }
                                    else if (cmb_plotSelection.SelectedIndex == 1)
                                    {
                                        datatoexport += SlotName(slot_index) + "S2(Filter)" + '\t';
                                    }
                                    else
                                    {
                                        datatoexport += SlotName(slot_index) + "S2" + '\t';
                                        datatoexport += SlotName(slot_index) + "S2(Filter)" + '\t';
                                    }
                                }

                                if (slot_List[(slot_index * 6) + 5].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                                {
                                    datatoexport += SlotName(slot_index) + "L2" + '\t';
                                }
                            }
                        }
                    }
                }
                // The line ends after every enabled graph has added its columns. Data rows are
                // expected to follow in the same column order.
                datatoexport += Environment.NewLine;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        #endregion ...Draw Zedgraph

        #region LIT control
        /// <summary>
        /// Sizes the LIT and stream columns of both plot selection tables and of the slot selection
        /// table according to IsLitSupported. If m_slotselection is not yet set, the access throws
        /// and is only logged. In that case the plot tables have already been sized, but the slot
        /// table and the LIT checkboxes are left unchanged.
        /// </summary>
        private void LitControl()
        {
            // These are percentages applied to the LIT and stream columns when LIT is supported. A
            // value of 0 collapses those columns.
            const float LitSupportedValue = 16.67f;
            const float NonLitSupportedValue = 14.71f;
            const float NonLitDisableValue = 0;

            // The slot selection table uses column indices 3 and 6. Both plot tables use 2 and 5.
            const int InitLitPlot1Index = 2, InitStreamPlot1Index = 5, InitLitPlot2Index = 3, InitStreamPlot2Index = 6;

            try
            {
                // Both branches set SizeType to Percent before Width, so each width is read as a
                // percentage rather than a pixel count.
                if (uarttransferclass.IsLitSupported)
                {
                    /* Lit Enabled Width percent set */
                    tlpPlot1Selection.ColumnStyles[InitLitPlot1Index].SizeType = SizeType.Percent;
                    tlpPlot1Selection.ColumnStyles[InitLitPlot1Index].Width = LitSupportedValue;
                    tlpPlot1Selection.ColumnStyles[InitStreamPlot1Index].SizeType = SizeType.Percent;
                    tlpPlot1Selection.ColumnStyles[InitStreamPlot1Index].Width = LitSupportedValue;

                    tlpPlot2Selection.ColumnStyles[InitLitPlot1Index].SizeType = SizeType.Percent;
                    tlpPlot2Selection.ColumnStyles[InitLitPlot1Index].Width = LitSupportedValue;
                    tlpPlot2Selection.ColumnStyles[InitStreamPlot1Index].SizeType = SizeType.Percent;
                    tlpPlot2Selection.ColumnStyles[InitStreamPlot1Index].Width = LitSupportedValue;

                    /* Multi Slot Selection default value */
                    m_slotselection.tlpSlotSelection.ColumnStyles[InitLitPlot2Index].SizeType = SizeType.Percent;
                    m_slotselection.tlpSlotSelection.ColumnStyles[InitLitPlot2Index].Width = NonLitSupportedValue;
                    m_slotselection.tlpSlotSelection.ColumnStyles[InitStreamPlot2Index].SizeType = SizeType.Percent;
                    m_slotselection.tlpSlotSelection.ColumnStyles[InitStreamPlot2Index].Width = NonLitSupportedValue;
                }
                else
                {

                    /* Lit Enabled Width percent Not Available */
                    tlpPlot1Selection.ColumnStyles[InitLitPlot1Index].SizeType = SizeType.Percent;
                    tlpPlot1Selection.ColumnStyles[InitLitPlot1Index].Width = NonLitDisableValue;
                    tlpPlot1Selection.ColumnStyles[InitStreamPlot1Index].SizeType = SizeType.Percent;
                    tlpPlot1Selection.ColumnStyles[InitStreamPlot1Index].Width = NonLitDisableValue;

                    tlpPlot2Selection.ColumnStyles[InitLitPlot1Index].SizeType = SizeType.Percent;
                    tlpPlot2Selection.ColumnStyles[InitLitPlot1Index].Width = NonLitDisableValue;
                    tlpPlot2Selection.ColumnStyles[InitStreamPlot1Index].SizeType = SizeType.Percent;
                    tlpPlot2Selection.ColumnStyles[InitStreamPlot1Index].Width = NonLitDisableValue;

                    /* Multi Slot Selection default value */
                    m_slotselection.tlpSlotSelection.ColumnStyles[InitLitPlot2Index].SizeType = SizeType.Percent;
                    m_slotselection.tlpSlotSelection.ColumnStyles[InitLitPlot2Index].Width = NonLitDisableValue;
                    m_slotselection.tlpSlotSelection.ColumnStyles[InitStreamPlot2Index].SizeType = SizeType.Percent;
                    m_slotselection.tlpSlotSelection.ColumnStyles[InitStreamPlot2Index].Width = NonLitDisableValue;

                    // Without LIT support, the LIT checkboxes are hidden and unchecked so no LIT
                    // data is selected while out of view.
                    cb_ch1_strm1_lit1.Visible = false;
                    cb_ch1_strm2_lit1.Visible = false;

                    cb_ch1_strm1_lit1.Checked = false;
                    cb_ch1_strm2_lit1.Checked = false;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region Data Buffer
        /// <summary>
        /// Reallocates the eight rolling buffers of every slot from that slot's current sample
        /// rate. A RollingPointPairList's capacity is fixed when it is created, so a buffer only
        /// follows a new rate once this method runs.
        /// </summary>
        public void UpdateMultiSlotBuffer()
        {
            int datarate = 0;
            try
            {
                // The catch is outside the loop. If one slot fails, the slots after it keep their
                // old buffers.
                for (int index = 0; index < NO_OF_SLOTS; index++)
                {
                    // A rate of 0 is raised to 1 so every buffer has a capacity of at least 2.
                    // Each buffer holds twice the sample rate. For example, 100 Hz gives 200
                    // points.
                    datarate = getSampleRate((HighLevelADPDCL.SLOTX)index);
                    if (datarate == 0)
                        datarate = 1;
                    datarate = datarate * 2;

                    // All eight per-slot buffers are replaced, not cleared. Any points already
                    // plotted for that slot are dropped.
                    MultiSlot_rplist_D1[index] = new RollingPointPairList(datarate);
                    MultiSlot_rplist_D2[index] = new RollingPointPairList(datarate);
                    MultiSlot_rplist_S1[index] = new RollingPointPairList(datarate);
                    MultiSlot_rplist_S2[index] = new RollingPointPairList(datarate);
                    MultiSlot_rplist_L1[index] = new RollingPointPairList(datarate);
                    MultiSlot_rplist_L2[index] = new RollingPointPairList(datarate);
                    // The filtered S1 and S2 buffers have the same size as the raw ones, so raw
                    // and filtered traces keep the same amount of history.
                    MultiSlot_rplist_S1_Filter[index] = new RollingPointPairList(datarate);
                    MultiSlot_rplist_S2_Filter[index] = new RollingPointPairList(datarate);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Clears the per-signal sample lists of the slots used by the two Coolidge streams, in
        /// both listX_slot and listX_slotSpO2. The six Clear calls assume at least five more lists
        /// follow the slot's first index. Otherwise the out-of-range exception is logged and the
        /// remaining lists keep their contents.
        /// </summary>
        public void ResetQOffsetAverage()
        {
            try
            {
                int index = 0;
                // This SLOT_A starting value is replaced before it is used.
                M2M2UARTTransferClass.COOLIDGE_SLOT slotusage = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A;

                // The stream slot numbers start at 1, while GetSlot takes an index starting at 0,
                // hence the minus 1.
                slotusage = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);
                // The slot's first sample index decides where the six clears begin in each list
                // set.
                index = m_driverclass.GetCoolidgeSampleIndex(slotusage);

                // Six consecutive lists are cleared from the slot's first sample index, one per
                // signal in that slot. Both list sets start from the same index.
                uarttransferclass.listX_slot[index++].Clear();
                uarttransferclass.listX_slot[index++].Clear();
                uarttransferclass.listX_slot[index++].Clear();
                uarttransferclass.listX_slot[index++].Clear();
                uarttransferclass.listX_slot[index++].Clear();
                uarttransferclass.listX_slot[index++].Clear();

                // The index is taken again because the six increments above moved it on by 6.
                index = m_driverclass.GetCoolidgeSampleIndex(slotusage);

                // listX_slotSpO2 is indexed the same way as listX_slot, so the same six positions
                // are cleared in it.
                uarttransferclass.listX_slotSpO2[index++].Clear();
                uarttransferclass.listX_slotSpO2[index++].Clear();
                uarttransferclass.listX_slotSpO2[index++].Clear();
                uarttransferclass.listX_slotSpO2[index++].Clear();
                uarttransferclass.listX_slotSpO2[index++].Clear();
                uarttransferclass.listX_slotSpO2[index++].Clear();

                // The second stream is reset the same way. If both streams use the same slot, it
                // is simply cleared twice.
                slotusage = GetSlot(uarttransferclass.CoolidgeStream2_SlotNum - 1);
                index = m_driverclass.GetCoolidgeSampleIndex(slotusage);

                uarttransferclass.listX_slot[index++].Clear();
                uarttransferclass.listX_slot[index++].Clear();
                uarttransferclass.listX_slot[index++].Clear();
                uarttransferclass.listX_slot[index++].Clear();
                uarttransferclass.listX_slot[index++].Clear();
                uarttransferclass.listX_slot[index++].Clear();

                index = m_driverclass.GetCoolidgeSampleIndex(slotusage);

                uarttransferclass.listX_slotSpO2[index++].Clear();
                uarttransferclass.listX_slotSpO2[index++].Clear();
                uarttransferclass.listX_slotSpO2[index++].Clear();
                uarttransferclass.listX_slotSpO2[index++].Clear();
                uarttransferclass.listX_slotSpO2[index++].Clear();
                uarttransferclass.listX_slotSpO2[index++].Clear();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        #region slot selection event
        /// <summary>
        /// Sets or clears all six signal entries of every slot in one step. Checking affects only
        /// slots that are active and not in low power, and only enabled entries, so slots in low
        /// power keep their states.
        /// </summary>
        private void checkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (checkAll.Checked == true)
            {
                // Slot k owns entries k*6 to k*6+5. For example, slot 3 covers entries 18 to 23.
                for (int active_slot_idl = 0; active_slot_idl < NO_OF_SLOTS; active_slot_idl++)
                {
                    if (uarttransferclass.cl_settings.active_slot[active_slot_idl] && !uarttransferclass.cl_settings.low_power[active_slot_idl])
                    {
                        if (slot_List[(active_slot_idl * 6)].Enabled)
                        {
                            slot_List[(active_slot_idl * 6)].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                        if (slot_List[(active_slot_idl * 6) + 1].Enabled)
                        {
                            slot_List[(active_slot_idl * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                        if (slot_List[(active_slot_idl * 6) + 2].Enabled)
                        {
                            slot_List[(active_slot_idl * 6) + 2].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                        if (slot_List[(active_slot_idl * 6) + 3].Enabled)
                        {
                            slot_List[(active_slot_idl * 6) + 3].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                        if (slot_List[(active_slot_idl * 6) + 4].Enabled)
                        {
                            slot_List[(active_slot_idl * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                        if (slot_List[(active_slot_idl * 6) + 5].Enabled)
                        {
                            slot_List[(active_slot_idl * 6) + 5].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        }
                    }
                }
            }
            else
            {
                // Clearing has no active or Enabled check, so every slot's six entries are reset.
                for (int active_slot_idl = 0; active_slot_idl < NO_OF_SLOTS; active_slot_idl++)
                {
                    slot_List[(active_slot_idl * 6)].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[(active_slot_idl * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[(active_slot_idl * 6) + 2].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[(active_slot_idl * 6) + 3].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[(active_slot_idl * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                    slot_List[(active_slot_idl * 6) + 5].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                }
            }
            // The slot selection singleton is fetched only if missing, because Hide and Show below
            // need an instance.
            if (m_slotselection == null)
            {
                m_slotselection = SlotSelection.Instance;
            }

            // The view is hidden and shown again, presumably so the slot selection window picks up
            // the new checkbox states. The graphs and stats are then redrawn.
            m_slotselection.Hide();
            m_slotselection.Show();
            // The redraw and the stats refresh come after every state has been written, so they
            // see the complete new selection.
            GraphRedraw();
            Stats.UI_Update();
        }

        /// <summary>
        /// These handlers step through slot_List with a stride of 6 per slot (D1, S1, L1, D2, S2,
        /// L2), as checkAll_CheckedChanged and the export code do.
        /// </summary>
        private void CheckS1_CheckedChanged(object sender, EventArgs e)
        {
            // Only entry index*6+1, the S1 entry, is changed. Unlike checkAll, unchecking here
            // also skips inactive and low-power slots, so their S1 state is kept.
            if (CheckS1.Checked == true)
            {
                for (int index = 0; index < NO_OF_SLOTS; index++)
                {
                    if (uarttransferclass.cl_settings.active_slot[index] && !uarttransferclass.cl_settings.low_power[index])
                    {
                        // Only slots that are active and not in low power are touched. Disabled
                        // checkboxes keep their state.
                        if (slot_List[(index * 6) + 1].Enabled)
                            slot_List[(index * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                    }
                }
            }
            else
            {
                for (int index = 0; index < NO_OF_SLOTS; index++)
                {
                    if (uarttransferclass.cl_settings.active_slot[index] && !uarttransferclass.cl_settings.low_power[index])
                    {
                        if (slot_List[(index * 6) + 1].Enabled)
                            slot_List[(index * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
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
        /// Works like CheckS1_CheckedChanged, but on the S2 entry at index*6+4.
        /// </summary>
        private void CheckS2_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckS2.Checked == true)
            {
                for (int index = 0; index < NO_OF_SLOTS; index++)
                {
                    if (uarttransferclass.cl_settings.active_slot[index] && !uarttransferclass.cl_settings.low_power[index])
                    {
                        if (slot_List[(index * 6) + 4].Enabled)
                            slot_List[(index * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                    }
                }
            }
            else
            {
                for (int index = 0; index < NO_OF_SLOTS; index++)
                {
                    if (uarttransferclass.cl_settings.active_slot[index] && !uarttransferclass.cl_settings.low_power[index])
                    {
                        if (slot_List[(index * 6) + 4].Enabled)
                            slot_List[(index * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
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
        /// Sets D1 at index*6 and D2 at index*6+3 together. The L entries are changed only by
        /// checkAll.
        /// </summary>
        private void CheckD_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckD.Checked == true)
            {
                for (int index = 0; index < NO_OF_SLOTS; index++)
                {
                    if (uarttransferclass.cl_settings.active_slot[index] && !uarttransferclass.cl_settings.low_power[index])
                    {
                        if (slot_List[(index * 6)].Enabled)
                            slot_List[(index * 6)].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                        if (slot_List[(index * 6) + 3].Enabled)
                            slot_List[(index * 6) + 3].CheckboxState = CheckBox_ThreeState.CheckBox_State.Checked;
                    }
                }
            }
            else
            {
                for (int index = 0; index < NO_OF_SLOTS; index++)
                {
                    if (uarttransferclass.cl_settings.active_slot[index] && !uarttransferclass.cl_settings.low_power[index])
                    {
                        if (slot_List[(index * 6)].Enabled)
                            slot_List[(index * 6)].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                        if (slot_List[(index * 6) + 3].Enabled)
                            slot_List[(index * 6) + 3].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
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
        /// Puts the S1 entries into the Intermediate state instead of Checked. Intermediate still
        /// counts as selected in the clipboard header, which leaves out only Unchecked entries.
        /// </summary>
        private void checkS1Inter_CheckedChanged(object sender, EventArgs e)
        {
            if (checkS1Inter.Checked)
            {
                for (int index = 0; index < NO_OF_SLOTS; index++)
                {
                    if (uarttransferclass.cl_settings.active_slot[index] && !uarttransferclass.cl_settings.low_power[index])
                    {
                        if (slot_List[(index * 6) + 1].Enabled)
                            slot_List[(index * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Intermediate;
                    }
                }
            }
            else
            {
                // Unchecking clears S1 whether it was set here or by CheckS1, because both
                // handlers write the same entry.
                for (int index = 0; index < NO_OF_SLOTS; index++)
                {
                    if (uarttransferclass.cl_settings.active_slot[index] && !uarttransferclass.cl_settings.low_power[index])
                    {
                        if (slot_List[(index * 6) + 1].Enabled)
                            slot_List[(index * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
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
        /// The S2 counterpart of checkS1Inter_CheckedChanged, writing Intermediate to entry
        /// index*6+4.
        /// </summary>
        private void checkS2Inter_CheckedChanged(object sender, EventArgs e)
        {
            if (checkS2Inter.Checked)
            {
                for (int index = 0; index < NO_OF_SLOTS; index++)
                {
                    if (uarttransferclass.cl_settings.active_slot[index] && !uarttransferclass.cl_settings.low_power[index])
                    {
                        if (slot_List[(index * 6) + 4].Enabled)
                            slot_List[(index * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Intermediate;
                    }
                }
            }
            else
            {
                for (int index = 0; index < NO_OF_SLOTS; index++)
                {
                    if (uarttransferclass.cl_settings.active_slot[index] && !uarttransferclass.cl_settings.low_power[index])
                    {
                        if (slot_List[(index * 6) + 4].Enabled)
                            slot_List[(index * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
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
        #endregion

        #region UVCTR Calibration

        /// <summary>
        /// When called from another thread, the work is sent through the window's delegate and this
        /// call returns false. The result comes back only on the UI thread path.
        /// </summary>
        private bool ADPDCL_UpdateUVParameter()
        {
            //InvokeRequired required compares the thread ID of the
            //calling thread to the thread ID of the creating thread.
            //If these threads are different, it returns true.
            if (m_instance.InvokeRequired)
            {
                // Invoke waits until the delegate has run on the UI thread, and its return value
                // is discarded.
                this.Invoke(highlevelwindow.UpdateUVParameterDelValue, new object[] { });
            }
            else
            {
                return UpdateUVParameter();
            }
            return false;
        }
        /// <summary>
        /// Runs inituVParameters for each slot name from SLOT_A upward. Whether or not init
        /// succeeded, it then logs the settings if a raw data file is open and updates the pattern
        /// properties.
        /// </summary>
        private bool UpdateUVParameter()
        {
            bool uvcalresult = false;
            try
            {
                // The tab name only decides which failure text is logged. Both branches make the
                // same calls.
                if (m_CurrentTabName.Equals("Time View"))
                {
                    try
                    {
                        bool result = false;
                        char SLOT_chr = 'A';
                        // Every slot from SLOT_A onward is initialized, but only the last slot's
                        // result decides whether the uV init counts as done.
                        for (int i = 1; i <= NO_OF_SLOTS; i++)
                        {
                            // The name is built by incrementing a char. For example, four slots
                            // give SLOT_A, SLOT_B, SLOT_C and SLOT_D.
                            result = m_UVCalc.inituVParameters("SLOT_" + SLOT_chr);
                            SLOT_chr++;
                        }
                        if (result == true)
                        {
                            // A failed run does not reset isuVInitDone, so an earlier success
                            // still stands.
                            UVCalculation.isuVInitDone = true;
                            uvcalresult = true;
                        }
                        else
                        {
                            Console.WriteLine("uV Init Failed in UpdateUVParameter API in smoke.cs ");
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception in UpdateUVParameter API in Smoke view class " + ex);
                    }
                }
                else
                {
                    try
                    {
                        bool result = false;
                        char SLOT_chr = 'A';
                        for (int i = 1; i <= NO_OF_SLOTS; i++)
                        {
                            result = m_UVCalc.inituVParameters("SLOT_" + SLOT_chr);
                            SLOT_chr++;
                        }
                        if (result == true)
                        {
                            UVCalculation.isuVInitDone = true;
                            uvcalresult = true;
                        }
                        else
                        {
                            Console.WriteLine("CTR Init Failed in UpdateCTRParameter API in smoke.cs ");
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception in UpdateCTRParameter API in Smoke view class " + ex);
                    }
                }

                // The settings are logged only while a raw data file writer is open.
                if (uarttransferclass.rawdataFileWriter != null)
                {
                    uarttransferclass.ADPDCL_Log_Settings();
                }

                // This runs even when init failed or an inner try caught an exception, because
                // those catches do not leave the method.
                UpdatePatternProperties(ref slot);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateUVParameter API in Smoke view class " + ex);
            }
            // True only when the last slot's init succeeded before any exception interrupted the
            // loop.
            return uvcalresult;
        }
        #endregion

        #region Register Intialization
        /// <summary>
        /// Loads the register map that matches the detected chip. Returns false only when the
        /// register class fails to initialize, after the error has been printed.
        /// </summary>
        public bool initXMLRegData()
        {
            // m_checkRevision is set before the register map is loaded; the chip ID is read from it.
            m_driverclass.m_checkRevision = 0x8;
            m_driverclass.checkASICRevision();
            // The chip ID chooses the register map. Any chip other than CHIP400x loads the 4100
            // map. Returning false leaves the registers uninitialized.
            if (m_driverclass.chipid == uarttransferclass.CHIP400x)
            {
                // The name string is used only in the log messages. The map itself comes from the
                // InitializeRegisters enum value.
                String strConfigfile = "COOLIDGE4000";
                if (!m_rc.Initialize(Analog.Register.InitializeRegisters.COOLIDGE4000))
                {
                    ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", strConfigfile), true);
                    return false;
                }
                else
                {
                    string msg = "ADPDCL Loaded RegisterClass:- " + strConfigfile;
                    ExceptionPrint.PrintInfo(msg);
                }
            }
            else
            {
                String strConfigfile = "COOLIDGE4100";
                if (!m_rc.Initialize(Analog.Register.InitializeRegisters.COOLIDGE4100))
                {
                    ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", strConfigfile), true);
                    return false;
                }
                else
                {
                    string msg = "ADPDCL Loaded RegisterClass:- " + strConfigfile;
                    ExceptionPrint.PrintInfo(msg);
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Rebuilds the filter combo box from filter_property_inst, clearing it first so a second
        /// call does not add duplicate entries. If an exception occurs partway through, the list
        /// holds NONE and whatever filters were added before it.
        /// </summary>
        private void AddFilterItems()
        {
            try
            {
                cmb_Filter.Items.Clear();
                cmb_Filter.Items.Add("NONE");

                foreach (var filterObj in filter_property_inst.FilterPropertyList)
                {
                    var filtername = filterObj.FilterProperty.FilterName;
                    // Only named filters containing "Biquad" or "PPG_BP" are listed. "NONE" is
                    // always the first entry, at index 0.
                    if (filtername != "")
                    {
                        // Contains is case-sensitive, so a name such as "biquad_lp" is not listed.
                        if (filtername.Contains("Biquad") || filtername.Contains("PPG_BP"))
                        {
                            cmb_Filter.Items.Add(filtername);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateFilterSelectionList API = " + ex);
            }
        }

        /// <summary>
        /// Turns logging on or off for the current tab and stores the state in isLogEnabled after
        /// the chosen option has run. If no tab is selected, SelectedIndex is -1 and the TabPages
        /// lookup throws before isLogEnabled is updated.
        /// </summary>
        protected override void LogControl(bool status)
        {
            // The log mode follows the selected tab's title. Only "Time View" uses single logging,
            // and every other tab uses multi-slot logging.
            if (string.Equals(tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text, "Time View"))
            {
                LogOption(status);
            }
            else
            {
                MultiLogOption(status);
            }
            isLogEnabled = status;
        }

        /// <summary>
        /// Passes the UDP on or off state straight to UDP_Transfer.
        /// </summary>
        protected override void UDPControl(bool status)
        {
            UDP_Transfer(status);
        }

        protected override void ConfigurationOpen()
        {
            OpenConfiguration();
        }
        /// <summary>
        /// Opens the PPG debug window from its singleton and marks it open in both the transfer
        /// class and the window. Show runs before Initialize_window, so the window is already
        /// visible while it is being initialized.
        /// </summary>
        protected override void DebugOpen()
        {
            try
            {
                ppgDebugview = PPG_DebugView.Instance;
                ppgDebugview.Show();
                ppgDebugview.Initialize_window();
                ppgDebugview.BringToFront();
                // These flags are set only after Show and initialization have succeeded. An
                // exception thrown earlier leaves them unchanged.
                uarttransferclass.is_ppg_highlevel_opened = true;
                ppgDebugview.isDebugOpen = true;
            }
            catch (Exception err)
            {
                System.Console.WriteLine("**** Exception occurred in btn_consoleview_Click ****" + err.Message);
            }
        }

        /// <summary>
        /// Sets the time step for the main rate and for each plot rate as the reciprocal of that
        /// rate. A zero rate gives infinity with floating point, or with integers a
        /// DivideByZeroException that is caught and logged, leaving the later steps unchanged.
        /// </summary>
        protected void CalculateTimeinsecInc()
        {
            try
            {
                // If these rates are integers, 1 / rate is integer division and gives 0 for any
                // rate above 1. If they are floating point, 1 / 100 gives 0.01 s.
                highlevelwindow.timeinsec_inc = 1 / highlevelwindow.datarate;
                // Each plot gets its own step from its own rate, so the two plots can advance time
                // at different speeds.
                highlevelwindow.timeinsec_incPlot1 = 1 / dataRatePlot1;
                highlevelwindow.timeinsec_incPlot2 = 1 / dataRatePlot2;
                // SpO2 time advances by 1 for each result.
                timeinsec_inc_spo2 = 1;
            }
            catch (Exception err)
            {
                Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + err);
            }
        }

        /// <summary>
        /// Toggles the ODR status panel. The label text, "&gt;&gt;" or "&lt;&lt;", is the only
        /// record of whether it is expanded.
        /// </summary>
        private void lblExpander_Click(object sender, EventArgs e)
        {
            if (lblExpander.Text == ">>")
            {
                lblExpander.Text = "<<";
                dgODRStatus.Visible = true;
                // The third column is fixed in pixels: 240 when expanded and 30 when collapsed.
                // The graphs are resized afterwards to fit.
                tlp_multi_zedgraph.ColumnStyles[2].SizeType = SizeType.Absolute;
                tlp_multi_zedgraph.ColumnStyles[2].Width = 240;
                toolTip1.SetToolTip(lblExpander, "Shrink the ODR status");
            }
            else
            {
                lblExpander.Text = ">>";
                dgODRStatus.Visible = false;
                toolTip1.SetToolTip(lblExpander, "Expand the ODR status");
                tlp_multi_zedgraph.ColumnStyles[2].SizeType = SizeType.Absolute;
                tlp_multi_zedgraph.ColumnStyles[2].Width = 30;
            }
            // The graphs are resized in both branches, after the column width has changed.
            ResizeGraphControl();
        }
    }
}
