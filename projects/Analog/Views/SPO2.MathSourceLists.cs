
/*
 * Rebuilds the source lists of the SPO2 view's math-operation combo boxes and redraws its graphs.
 * RefreshList_math saves the four source selections, clears and refills the lists from the slot
 * numbers of the two streams and each slot's channel_num entry, then reselects the saved choices
 * where they still exist. getActiveSlot turns a slot name into itself or an empty string,
 * depending on that slot's power-status flag. UpdatePlot2ODRStatusBar shows or hides the plot-2
 * status-bar items as one group. GraphRedraw rescales and repaints the ZedGraph controls of
 * whichever tab is current, and catches any exception it hits.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using Analog.DataClass;


namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Refills the math source lists. The first stream's slot fills the plot-1 sources and the
        /// second stream's slot fills the plot-2 sources. It must run after the stream slot numbers
        /// and cl_settings.channel_num are up to date, since it reads both directly.
        /// </summary>
        public void RefreshList_math()
        {
            // The check is an exact, case-sensitive string match on the tab name held by
            // uarttransferclass. On any other tab the method changes nothing.
            if (uarttransferclass.m_AdpdClCurrentTabName == "Time View")
            {
                // The four texts are captured before the boxes are blanked and refilled. These
                // saved values are the only way the earlier choices can be reselected at the end.
                String p_Text1 = m_Operation.Cmb_Source[0].Text;
                String p_Text2 = m_Operation.Cmb_Source[1].Text;
                String p_Text3 = m_Operation.Cmb_Source[2].Text;
                String p_Text4 = m_Operation.Cmb_Source[3].Text;

                m_Operation.Cmb_Source[0].Text = "";
                m_Operation.Cmb_Source[1].Text = "";
                m_Operation.Cmb_Source[2].Text = "";
                m_Operation.Cmb_Source[3].Text = "";

                // The time-view sources are cleared before the AddSource calls below, so each call
                // starts from an empty list rather than adding to the old entries.
                m_Operation.SourceClear_Timeview();

                // Sources are built if either stream has a slot. When both slot numbers are 0, the
                // else branch shows "no source" and resets the math settings, and the saved
                // selections are not restored.
                if (uarttransferclass.CoolidgeStream1_SlotNum != 0 || uarttransferclass.CoolidgeStream2_SlotNum != 0)
                {
                    // Each case reads the channel_num entry for its own slot: SLOT_A uses index 0,
                    // SLOT_B uses index 1, and so on up to SLOT_L at index 11. If stream 1 is on
                    // SLOT_C and channel_num[2] is 3, plot 1 gets the CH2 sources. Any other value
                    // gives it the CH1 sources.
                    switch ((UInt32)uarttransferclass.CoolidgeStream1_SlotNum)
                    {
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A:
                            
                            // Only the value 3 selects the CH2 list. Every other channel_num
                            // value, including 0, falls through to the CH1 list.
                            if (uarttransferclass.cl_settings.channel_num[0] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B:
                            if (uarttransferclass.cl_settings.channel_num[1] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_C:
                            if (uarttransferclass.cl_settings.channel_num[2] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_D:
                            if (uarttransferclass.cl_settings.channel_num[3] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_E:
                            if (uarttransferclass.cl_settings.channel_num[4] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_F:
                            if (uarttransferclass.cl_settings.channel_num[5] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_G:
                            if (uarttransferclass.cl_settings.channel_num[6] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_H:
                            if (uarttransferclass.cl_settings.channel_num[7] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_I:
                            if (uarttransferclass.cl_settings.channel_num[8] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_J:
                            if (uarttransferclass.cl_settings.channel_num[9] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_K:
                            if (uarttransferclass.cl_settings.channel_num[10] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_L:
                            if (uarttransferclass.cl_settings.channel_num[11] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();

                            }
                            break;
                        // This runs when stream 1's slot number matches none of SLOT_A through
                        // SLOT_L, for example when only stream 2 is set. The lists then get the
                        // no-source entry and the math settings go back to their defaults before
                        // stream 2 is handled.
                        default:
                            m_Operation.Add_NoSource();
                            m_Operation.Default_MathSettings();
                            break;
                    }
                    // Stream 2 follows the same slot-to-index and channel_num rule, but it feeds
                    // the plot-2 lists. This switch has no default case, so an unmatched slot
                    // number adds nothing for plot 2.
                    switch ((UInt32)uarttransferclass.CoolidgeStream2_SlotNum)
                    {
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A:
                            if (uarttransferclass.cl_settings.channel_num[0] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B:
                            if (uarttransferclass.cl_settings.channel_num[1] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_C:
                            if (uarttransferclass.cl_settings.channel_num[2] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_D:
                            if (uarttransferclass.cl_settings.channel_num[3] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_E:
                            if (uarttransferclass.cl_settings.channel_num[4] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_F:
                            if (uarttransferclass.cl_settings.channel_num[5] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_G:
                            if (uarttransferclass.cl_settings.channel_num[6] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_H:
                            if (uarttransferclass.cl_settings.channel_num[7] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_I:
                            if (uarttransferclass.cl_settings.channel_num[8] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_J:
                            if (uarttransferclass.cl_settings.channel_num[9] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_K:
                            if (uarttransferclass.cl_settings.channel_num[10] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();

                            }
                            break;
                        case (UInt32)M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_L:
                            if (uarttransferclass.cl_settings.channel_num[11] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();

                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();

                            }
                            break;
                    }
                    // Each box is restored on its own. For example, if the first box held a source
                    // name that is still among its new items, that item is selected again. If the
                    // name is gone, the first item (index 0) is selected instead.
                    int selectedIndex = 0;
                    // Items.Contains needs an exact item match. FindString then returns the index
                    // of the first item whose text starts with the saved text, ignoring case, and
                    // that index becomes the selection.
                    if (m_Operation.Cmb_Source[0].Items.Contains(p_Text1) == true)
                    {
                        selectedIndex = m_Operation.Cmb_Source[0].FindString(p_Text1);
                        m_Operation.Cmb_Source[0].SelectedIndex = selectedIndex;
                    }
                    else
                    {
                        m_Operation.Cmb_Source[0].SelectedIndex = 0;
                    }

                    if (m_Operation.Cmb_Source[1].Items.Contains(p_Text2) == true)
                    {
                        selectedIndex = m_Operation.Cmb_Source[1].FindString(p_Text2);
                        m_Operation.Cmb_Source[1].SelectedIndex = selectedIndex;
                    }
                    else
                    {
                        m_Operation.Cmb_Source[1].SelectedIndex = 0;
                    }

                    if (m_Operation.Cmb_Source[2].Items.Contains(p_Text3) == true)
                    {
                        selectedIndex = m_Operation.Cmb_Source[2].FindString(p_Text3);
                        m_Operation.Cmb_Source[2].SelectedIndex = selectedIndex;
                    }
                    else
                    {
                        m_Operation.Cmb_Source[2].SelectedIndex = 0;
                    }

                    if (m_Operation.Cmb_Source[3].Items.Contains(p_Text4) == true)
                    {
                        selectedIndex = m_Operation.Cmb_Source[3].FindString(p_Text4);
                        m_Operation.Cmb_Source[3].SelectedIndex = selectedIndex;
                    }
                    else
                    {
                        m_Operation.Cmb_Source[3].SelectedIndex = 0;
                    }
                }
                else
                {
                    // Neither stream has a slot, so the lists get only the no-source entry and the
                    // math settings are reset. The combo boxes keep the empty text set above.
                    m_Operation.Add_NoSource();
                    m_Operation.Default_MathSettings();
                }
            }
        }

        /**
         * @fn 
         * getActiveSlot(string slot)
         * @brief 
         * This function is used to get the SLot name and checks whether the slot is active or not So 
         * depending upon the value it will return the slot name and lable it in View grapgh controls.
         * @param
         * slot (string): this parameter contains the slot name 
         * @return
         * string : slot name is returned if the slot is activated
         */
        private string getActiveSlot(string slot)
        {
            // An empty string is returned when the slot's flag is true or when the name is not one
            // of the twelve cases.
            string slot_name = "";

            // The switch matches the exact, case-sensitive names SLOT_A through SLOT_L. Each name
            // maps to sbool_slotPowerStatus at indexes 0 through 11, in letter order. For example,
            // "SLOT_D" is returned as is only when sbool_slotPowerStatus[3] is false.
            switch (slot)
            {
                case "SLOT_A":
                    if (highlevelwindow.sbool_slotPowerStatus[0] == false) slot_name = slot;
                    break;
                case "SLOT_B":
                    if (highlevelwindow.sbool_slotPowerStatus[1] == false) slot_name = slot;
                    break;
                case "SLOT_C":
                    if (highlevelwindow.sbool_slotPowerStatus[2] == false) slot_name = slot;
                    break;
                case "SLOT_D":
                    if (highlevelwindow.sbool_slotPowerStatus[3] == false) slot_name = slot;
                    break;
                case "SLOT_E":
                    if (highlevelwindow.sbool_slotPowerStatus[4] == false) slot_name = slot;
                    break;
                case "SLOT_F":
                    if (highlevelwindow.sbool_slotPowerStatus[5] == false) slot_name = slot;
                    break;
                case "SLOT_G":
                    if (highlevelwindow.sbool_slotPowerStatus[6] == false) slot_name = slot;
                    break;
                case "SLOT_H":
                    if (highlevelwindow.sbool_slotPowerStatus[7] == false) slot_name = slot;
                    break;
                case "SLOT_I":
                    if (highlevelwindow.sbool_slotPowerStatus[8] == false) slot_name = slot;
                    break;
                case "SLOT_J":
                    if (highlevelwindow.sbool_slotPowerStatus[9] == false) slot_name = slot;
                    break;
                case "SLOT_K":
                    if (highlevelwindow.sbool_slotPowerStatus[10] == false) slot_name = slot;
                    break;
                case "SLOT_L":
                    if (highlevelwindow.sbool_slotPowerStatus[11] == false) slot_name = slot;
                    break;
            }
            return slot_name;
        }

        /// <summary>
        /// Sets the Visible property of six plot-2 status items to the same value: the
        /// dropped-sample, expected ODR and measured ODR label and value pairs. Passing false hides
        /// all six together.
        /// </summary>
        public void UpdatePlot2ODRStatusBar(bool status)
        {
            toolStripDroppedSamples_P2.Visible = status;
            statusDroppedSamples_P2.Visible = status;
            toolStripExpODR_P2.Visible = status;
            statusExpODR_P2.Visible = status;
            toolStripMeasuredODR_P2.Visible = status;
            statusMeasuredODR_P2.Visible = status;
        }

        /// <summary>
        /// Recalculates axis scales with AxisChange and then calls Invalidate to queue a repaint.
        /// Unlike RefreshList_math, this uses the view's own m_CurrentTabName. Tab names other than
        /// the two handled here cause no redraw.
        /// </summary>
        protected override void GraphRedraw()
        {
         
            try
            {
                // The Time View tab has two graph controls, the ADPD graph and the double-slot
                // graph, and both are rescaled before being repainted.
                if (String.Equals(m_CurrentTabName, "Time View"))
                {
                    this.zedGraph_ADPD.AxisChange();
                    this.zedGraph_ADPD.Invalidate();

                    this.zedGraph_double_slot.AxisChange();
                    this.zedGraph_double_slot.Invalidate();
                }
                else if (String.Equals(m_CurrentTabName, "MultiSlot View"))
                {
                    // The MultiSlot view redraws its main graph first. It then redraws each
                    // per-slot control in graphcontrol_list, then the graphs owned by
                    // m_MSoperation, and finally the ROR graph.
                    this.zedGraph_multislot.AxisChange();
                    this.zedGraph_multislot.Invalidate();
                    for (int i = 0; i < graphcontrol_list.Count; i++)
                    {
                        // An entry whose graphpaneX is null is skipped and a message is written to
                        // the console. The loop then carries on with the remaining entries.
                        if (graphcontrol_list[i].graphpaneX != null)
                        {
                            graphcontrol_list[i].graphControlX.AxisChange();
                            graphcontrol_list[i].graphControlX.Invalidate();
                        }
                        else
                        {
                            Console.WriteLine("Graphredraw failed");
                        }
                    }
                    m_MSoperation.MSOprGraph_Redraw();
                    this.zedGraph_ROR.AxisChange();
                    this.zedGraph_ROR.Invalidate();
                }
            }
            catch (Exception e)
            {
                // Any exception from the redraw is written to the console and not rethrown. When
                // that happens, the controls after the failing call in the same branch are not
                // redrawn on this pass.
                Console.WriteLine(e.Message);
            }
        }
    }

}
