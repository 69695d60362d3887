/*
 * Event handlers for the SPO2 view cover four areas: the plot selection, the ROR graph's context
 * menu, the live filter settings, and key filtering for a few text boxes. Switching the plot
 * selection clears buffered points for the streaming slots. It also cycles indeterminate slot
 * checkboxes through Hide and back to Check, and sets filtered line widths and secondary Y axis
 * titles. The filter combo and tap spinner rebuild the static filter instances in MathOperation
 * and clear the biquad initialization flags on uarttransferclass. Every numbered handler except
 * the empty TextChanged ones touches state shared with the rest of the partial class, such as
 * graphcontrol_list, slot_List and the per-slot line and point lists.
 */
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using MetroFramework;

using bitmapeditor;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {


        #region  ZedGraph_ROR EventHandlers

        /// <summary>
        /// Handles a change of plot selection. Point lists are cleared first so old data is not
        /// drawn under the new mode. Index 2 is the filtered view: filtered curves are drawn at
        /// width 1 and the secondary axis is titled for filtered data. Any other index draws them
        /// at width 2 and uses the plain amplitude or µV title.
        /// </summary>
        private void cmb_plotSelection_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {

                // Only slots that are active and not in low power are cleared; other slots keep
                // their lists, and null lists are skipped.
                for (int index = 0; index < NO_OF_SLOTS; index++)
                {
                    if (uarttransferclass.cl_settings.active_slot[index] && !uarttransferclass.cl_settings.low_power[index])
                    {
                        if (MultiSlot_plist_D1[index] != null) MultiSlot_plist_D1[index].Clear();
                        if (MultiSlot_plist_D2[index] != null) MultiSlot_plist_D2[index].Clear();
                        if (MultiSlot_plist_S1[index] != null) MultiSlot_plist_S1[index].Clear();
                        if (MultiSlot_plist_S2[index] != null) MultiSlot_plist_S2[index].Clear();
                        if (MultiSlot_plist_S1_Filter[index] != null) MultiSlot_plist_S1_Filter[index].Clear();
                        if (MultiSlot_plist_S2_Filter[index] != null) MultiSlot_plist_S2_Filter[index].Clear();
                        if (MultiSlot_plist_L1[index] != null) MultiSlot_plist_L1[index].Clear();
                        if (MultiSlot_plist_L2[index] != null) MultiSlot_plist_L2[index].Clear();
                    }
                }
                if (cmb_plotSelection.SelectedIndex == 2)
                {
                    strFilteredAmp = "Filtered Amplitude (LSBs)";

                    // Records the checkboxes that were Indeterminate so the same ones can be set
                    // to Check further down; a fresh list is built on each switch.
                    slot_IntermediateList = new List<int>();
                    for (int slot = 0; slot < NO_OF_SLOTS; slot++)
                    {
                        // slot_List holds six entries per slot, and only offsets 1 and 4 are
                        // examined here. For example, slot 2 checks entries 13 and 16.
                        if (slot_List[(slot * 6) + 1].CheckboxState == CheckBox_ThreeState.CheckBox_State.Indeterminate)
                        {
                            slot_IntermediateList.Add((slot * 6) + 1);
                            // The state is changed and cb_SlotX_CheckedChanged is called by hand,
                            // so the slot handler sees Hide now and Check in the later loop.
                            slot_List[(slot * 6) + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.Hide;
                            cb_SlotX_CheckedChanged(slot_List[(slot * 6) + 1]);
                            // Update forces the checkbox to repaint at once after Refresh
                            // invalidates it; the offset 4 entry below only gets Refresh.
                            slot_List[(slot * 6) + 1].Refresh();
                            slot_List[(slot * 6) + 1].Update();
                        }
                        if (slot_List[((slot * 6) + 4)].CheckboxState == CheckBox_ThreeState.CheckBox_State.Indeterminate)
                        {
                            slot_IntermediateList.Add((slot * 6) + 4);
                            slot_List[(slot * 6) + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.Hide;
                            cb_SlotX_CheckedChanged(slot_List[(slot * 6) + 4]);
                            slot_List[(slot * 6) + 4].Refresh();
                        }
                    }
                    for (int slot = 0; slot < NO_OF_SLOTS; slot++)
                    {
                        if (MultiSlot_lineItem_S1_Filter[slot] != null)
                        {
                            MultiSlot_lineItem_S1_Filter[slot].Line.Width = 1;
                        }
                        if (MultiSlot_lineItem_S2_Filter[slot] != null)
                        {
                            MultiSlot_lineItem_S2_Filter[slot].Line.Width = 1;
                        }
                    }



                    // Restores every recorded checkbox to Check and runs the slot handler again,
                    // in the same order they were recorded.
                    for (int i = 0; i < slot_IntermediateList.Count; i++)
                    {
                        slot_List[slot_IntermediateList[i]].CheckboxState = CheckBox_ThreeState.CheckBox_State.Check;
                        cb_SlotX_CheckedChanged(slot_List[slot_IntermediateList[i]]);
                        slot_List[slot_IntermediateList[i]].Refresh();
                    }
                    for (int slot = 0; slot < NO_OF_SLOTS; slot++)
                    {
                        if (MultiSlot_lineItem_S1_Filter[slot] != null)
                        {
                            MultiSlot_lineItem_S1_Filter[slot].Line.Width = 1;
                        }
                        if (MultiSlot_lineItem_S2_Filter[slot] != null)
                        {
                            MultiSlot_lineItem_S2_Filter[slot].Line.Width = 1;
                        }
                    }
                    // The title is changed only on graphs that show the secondary Y axis, and it
                    // is always the axis at index 2 of YAxisList. Graphs set to µV get the volt
                    // title instead of strFilteredAmp.
                    for (int idx = 0; idx < graphcontrol_list.Count; idx++)
                    {
                        if (graphcontrol_list[idx].is_y2Axis_enabled)
                        {
                            if (graphcontrol_list[idx].graphControlX.IsUnituV)
                            {
                                graphcontrol_list[idx].graphpaneX.YAxisList[2].Title.Text = "Filtered Volt (µV)";
                            }
                            else
                            {
                                graphcontrol_list[idx].graphpaneX.YAxisList[2].Title.Text = strFilteredAmp;
                            }
                        }
                    }
                    m_driverclass.calibrationStatus("Filtered data is assigned in secondary Y axis", "Information", 2000);
                }
                else
                {
                    // Non-filtered selection: strFilteredAmp falls back to the plain amplitude
                    // text, and the checkbox cycling above is not done.
                    strFilteredAmp = "Amplitude (LSBs)";

                    for (int slot = 0; slot < NO_OF_SLOTS; slot++)
                    {
                        if (MultiSlot_lineItem_S1_Filter[slot] != null)
                        {
                            MultiSlot_lineItem_S1_Filter[slot].Line.Width = 2;
                        }
                        if (MultiSlot_lineItem_S2_Filter[slot] != null)
                        {
                            MultiSlot_lineItem_S2_Filter[slot].Line.Width = 2;
                        }
                    }
                    for (int idx = 0; idx < graphcontrol_list.Count; idx++)
                    {
                        if (graphcontrol_list[idx].is_y2Axis_enabled)
                        {
                            if (graphcontrol_list[idx].graphControlX.IsUnituV)
                            {
                                graphcontrol_list[idx].graphpaneX.YAxisList[2].Title.Text = struV;
                            }
                            else
                            {
                                graphcontrol_list[idx].graphpaneX.YAxisList[2].Title.Text = strAmp;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is printed and swallowed, so an error part-way can leave some
                // lists cleared and some titles or widths unchanged.
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Context menu line width for the ROR graph. All three flags are cleared first, so at most
        /// one stays true.
        /// </summary>
        private void zedGraph_ROR_ContextMenuLineWidth(object sender, EventArgs e)
        {
            try
            {

                RadioButton clickedButton = (RadioButton)sender;
                // Stays 0 when the raised button is not Checked, as when a radio button is being
                // unchecked; in that case no flag is set.
                int lineWidthSelection = 0;
                zedGraph_ROR.IsLineThin = false;
                zedGraph_ROR.IsLineMedium = false;
                zedGraph_ROR.IsLineThick = false;
                if (clickedButton.Name == "Thin")
                {
                    if (clickedButton.Checked)
                    {
                        lineWidthSelection = 1;
                        zedGraph_ROR.IsLineThin = true;
                    }
                }
                else if (clickedButton.Name == "Medium")
                {
                    if (clickedButton.Checked)
                    {
                        lineWidthSelection = 2;
                        zedGraph_ROR.IsLineMedium = true;
                    }

                }
                else
                {
                    if (clickedButton.Checked)
                    {
                        lineWidthSelection = 3;
                        zedGraph_ROR.IsLineThick = true;
                    }
                }
                // The new width reaches RoRLine only while playback is active; otherwise only the
                // flags change.
                if (m_driverclass.is_spo2_playclicked)
                {
                    RoRLine.Line.Width = (float)lineWidthSelection;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Sets the rolling buffer size for the ROR graph from the context menu spinner.
        /// </summary>
        private void zedGraph_ROR_ContextMenuSampleCount(object sender, EventArgs e)
        {
            try
            {
                int currentValue = (int)(sender as NumericUpDown).Value;
                // With seconds scaling, the count must be strictly above the data rate. For
                // example, with a rate of 100, a value of 100 is rejected, a message is shown, and
                // the previous rollingBufferSizeROR is kept.
                if (zedGraph_ROR.IsScaleSeconds)
                {
                    double datarate = 0.0;

                    datarate = highlevelwindow.datarate;
                    if (currentValue <= datarate)
                    {
                        MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                        currentValue = rollingBufferSizeROR;
                    }
                }
                // The buffer size and the graph's SampleCountValue are kept equal.
                rollingBufferSizeROR = currentValue;
                zedGraph_ROR.SampleCountValue = rollingBufferSizeROR;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Starts a clipboard export of ROR data. The flag is raised only while streaming and not
        /// paused; the header text is reset in every case.
        /// </summary>
        private void zedGraph_ROR_ContextMenuExportToClipboard()
        {

            try
            {
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_spo2_playclicked && !m_Pause)
                {
                    exporttoclipboardROR = true;
                }
                datatoexportROR = string.Empty;
                // The header row is "Time", a tab, " ROR", a tab, then a newline; rows are
                // appended to datatoexportROR wherever that flag is read.
                datatoexportROR += "Time" + "\t" + " ROR" + "\t";
                datatoexportROR += System.Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_HR_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        #region Filter Implementation EventHandlers

        /// <summary>
        /// Applies a new filter type from the combo box to the tap spinner and, for band filters,
        /// to every slot's filter instances.
        /// </summary>
        private void cmb_Filter_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                int slotIndex = 0;
                // The pass type decides both the spinner range and whether it is enabled at all.
                // FILTER_NONE also resets filterTypeECG to 0.
                eFilter_PassType = mathOperationInst.GetFilterType(cmb_Filter.Text);
                if (eFilter_PassType == FILTER_PASSTYPE.FILTER_NONE)
                {
                    nud_filtertap.Enabled = false;
                    uarttransferclass.filterTypeECG = 0;
                }
                else
                {
                    nud_filtertap.Enabled = true;
                }

                // The second-order IIR low-pass uses the spinner as an order limited to 1..2.
                // Every other type uses a tap count of 5..255, defaulting to 8.
                if (eFilter_PassType == FILTER_PASSTYPE.IIR2_LOWPASS)
                {
                    nud_filtertap.Minimum = 1;
                    nud_filtertap.Maximum = 2;
                    nud_filtertap.Value = 2;
                    lbl_TabCount.Text = "   Order";
                }
                else
                {
                    nud_filtertap.Minimum = 5;
                    nud_filtertap.Maximum = 255;
                    // NumericUpDown raises ValueChanged only when the value actually changes. When
                    // it is already 8, the handler is called directly so the filters are still
                    // rebuilt for the new type.
                    if (nud_filtertap.Value == 8)
                    {
                        nud_filtertap_ValueChanged(nud_filtertap, EventArgs.Empty);
                    }
                    nud_filtertap.Value = 8;
                    lbl_TabCount.Text = "Tap count";
                }
                // Marks all biquad state as not initialized after a type change, both per entry
                // and through the single flag.
                for (int i = 0; i < uarttransferclass.isBiquadInitializedArr.Count(); i++)
                {
                    uarttransferclass.isBiquadInitializedArr[i] = false;
                }
                uarttransferclass.isBiquadInitialized = false;

                // For the BAND type, the four filter instances of every slot are re-created once
                // for each graph that has its X1 axis enabled.
                if (eFilter_PassType == FILTER_PASSTYPE.BAND)
                {
                    for (int idx = 0; idx < graphcontrol_list.Count; idx++)
                    {
                        if (graphcontrol_list[idx].is_x1Axis_enabled)
                        {
                            for (int slot = 0; slot < NO_OF_SLOTS; slot++)
                            {
                                mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text, nud_filtertap, ref MathOperation.activeFilterInstSignalCH1[slot], MathOperation.MathSourceType.Source_LiveStreaming);
                                mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text, nud_filtertap, ref MathOperation.activeFilterInstSignalCH2[slot], MathOperation.MathSourceType.Source_LiveStreaming);
                                mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text, nud_filtertap, ref MathOperation.activeFilterInstSignalCH1_SPO2[slot], MathOperation.MathSourceType.Source_LiveStreaming);
                                mathOperationInst.OnFilterTypeChanged_SingleSource(cmb_Filter.Text, nud_filtertap, ref MathOperation.activeFilterInstSignalCH2_SPO2[slot], MathOperation.MathSourceType.Source_LiveStreaming);
                            }
                        }
                    }
                }
                // icount is reset to 0 after every filter type change.
                icount = 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Resynchronizes the spinner text with its Value if the user left it empty or typed
        /// something different. For example, a cleared field gets back the current value as text.
        /// </summary>
        private void nud_filtertap_Validating(object sender, CancelEventArgs e)
        {
            if (nud_filtertap.Text == "" || nud_filtertap.Text != nud_filtertap.Value.ToString())
            {
                nud_filtertap.Text = nud_filtertap.Value.ToString();
            }
        }

        /// <summary>
        /// Rebuilds the filters for every slot plotted on graphs whose X1 axis is enabled, using
        /// the current combo text and tap count.
        /// </summary>
        private void nud_filtertap_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int slotIndex = 0;

                for (int idx = 0; idx < graphcontrol_list.Count; idx++)
                {
                    if (graphcontrol_list[idx].is_x1Axis_enabled)
                    {
                        string slotnum = "";
                        int channelIndex = 0;
                        foreach (HighLevelADPDCL.SLOTX s in graphcontrol_list[idx].slotList)
                        {
                            // The slot identifier is the last character of the enum value's name,
                            // which GetSlot turns into a slot value for the driver lookups.
                            slotnum = s.ToString();
                            slotnum = slotnum.Substring(slotnum.Length - 1);
                            M2M2UARTTransferClass.COOLIDGE_SLOT slot_t = m2muarttransferclass.GetSlot(slotnum);
                            slotIndex = m_driverclass.GetCoolidgeChannelIndex(slot_t);
                            // channelIndex selects the entry in each of the four MathOperation
                            // filter arrays that is replaced below through ref.
                            channelIndex = m_driverclass.GetSlotIndex(slot_t);

                            mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)nud_filtertap.Value, ref MathOperation.activeFilterInstSignalCH1[channelIndex], MathOperation.MathSourceType.Source_LiveStreaming);
                            mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)nud_filtertap.Value, ref MathOperation.activeFilterInstSignalCH2[channelIndex], MathOperation.MathSourceType.Source_LiveStreaming);
                            mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)nud_filtertap.Value, ref MathOperation.activeFilterInstSignalCH1_SPO2[channelIndex], MathOperation.MathSourceType.Source_LiveStreaming);
                            mathOperationInst.CreateFilter_SingleSource(cmb_Filter.Text, (int)nud_filtertap.Value, ref MathOperation.activeFilterInstSignalCH2_SPO2[channelIndex], MathOperation.MathSourceType.Source_LiveStreaming);

                        }
                    }
                }
                // Filter state is marked uninitialized after the rebuild, as in the filter type
                // handler.
                for (int i = 0; i < uarttransferclass.isBiquadInitializedArr.Count(); i++)
                {
                    uarttransferclass.isBiquadInitializedArr[i] = false;
                }
                uarttransferclass.isBiquadInitialized = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        #endregion



        /// <summary>
        /// Accepts only digits 0–9 and backspace (character 8); every other key is marked handled
        /// and so dropped.
        /// </summary>
        private void tb_initialSpO2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                char ch = e.KeyChar;
                if ((ch < '0' || ch > '9') && ch != 8)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }




        /// <summary>
        /// Records the seconds or samples choice by button name. The X axis title comes from
        /// zedGraph_ROR.IsScaleSeconds, not from is_SecondsClickedA.
        /// </summary>
        private void zedGraph_ROR_ContextMenuScaleSamples(object sender, EventArgs e)
        {
            RadioButton clickedButton = (RadioButton)sender;
            if (clickedButton.Name == "Seconds")
            {
                is_SecondsClickedA = true;
            }
            else if (clickedButton.Name == "Samples")
            {
                is_SecondsClickedA = false;
            }
            if (zedGraph_ROR.IsScaleSeconds)
            {
                DataXYPane_ROR.XAxis.Title.Text = strSeconds;
            }
            else
            {
                DataXYPane_ROR.XAxis.Title.Text = strSamples;
            }

        }

        /// <summary>
        /// Allows digits, backspace, '.' and '-'. A second '.' or '-' is refused: with text "1.5",
        /// pressing '.' sets Handled to true.
        /// </summary>
        private void tb_slope_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (e.KeyChar == '.') && (tb_slope.Text.Contains("."));
            if (!e.Handled)
            {
                e.Handled = (e.KeyChar == '-') && (tb_slope.Text.Contains("-"));
            }
            char ch = e.KeyChar;
            // This check can only set Handled to true, so a rejection made above is never undone.
            if ((ch < '0' || ch > '9') && ch != 8 && ch != '.' && ch != '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// An empty slope box is filled with the default "-42.5443" once validation has passed.
        /// </summary>
        private void tb_slope_Validated(object sender, EventArgs e)
        {
            if (tb_slope.Text == "")
            {
                tb_slope.Text = "-42.5443";
            }
        }

        /// <summary>
        /// Same key rules as the slope box: digits, backspace, and at most one '.' and one '-'.
        /// </summary>
        private void tb_shift_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (e.KeyChar == '.') && (tb_shift.Text.Contains("."));
            if (!e.Handled)
            {
                e.Handled = (e.KeyChar == '-') && (tb_shift.Text.Contains("-"));
            }
            char ch = e.KeyChar;
            if ((ch < '0' || ch > '9') && ch != 8 && ch != '.' && ch != '-')
            {
                e.Handled = true;
            }
        }




        /// <summary>
        /// An empty shift box is set back to "0" after validation.
        /// </summary>
        private void tb_shift_Validated(object sender, EventArgs e)
        {
            if (tb_shift.Text == "")
            {
                tb_shift.Text = "0";
            }
        }

        private void tb_slope_TextChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void tb_shift_TextChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion
    }
}
