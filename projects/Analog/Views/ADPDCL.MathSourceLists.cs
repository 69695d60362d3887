/*
 * Rebuilds the math source drop-down lists for the Time View from the slots assigned to two data
 * streams, and keeps each list's previous choice where it still exists. It also reports whether a
 * named slot is active from a shared power-status array, shows or hides the second plot's status
 * bar items, and rescales and repaints the graph controls for the current tab. The data comes from
 * shared state held outside these methods: `uarttransferclass` supplies the tab name, both stream
 * slot numbers and the per-slot channel settings, and `highlevelwindow.sbool_slotPowerStatus`
 * supplies the power flags. `RefreshList_math` checks `uarttransferclass.m_AdpdClCurrentTabName`,
 * while `GraphRedraw` checks the class's own `m_CurrentTabName`, so the two methods can disagree
 * about which tab is current.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using Analog.NetworkTransferClass;
using System.Linq;
using ZedGraph;
#pragma warning disable 67,169
namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        /* Function to refresh Source list based on Num of Activated Slots */
        public void RefreshList_math()
        {
            // The whole refresh only runs when the tab name is exactly "Time View". On any other
            // tab the four source lists and the math settings are left as they are.
            if (uarttransferclass.m_AdpdClCurrentTabName == "Time View")
            {
                // Saves the text of all four source combo boxes before the lists are rebuilt. Each
                // saved value is later restored to the box at the same index: 0 and 1 are filled
                // by the plot 1 switch, and 2 and 3 by the plot 2 switch.
                string Ch1Pt1Value = m_Operation.Cmb_Source[0].Text;
                string Ch2Pt1Value = m_Operation.Cmb_Source[1].Text;
                string Ch1Pt2Value = m_Operation.Cmb_Source[2].Text;
                string Ch2Pt2Value = m_Operation.Cmb_Source[3].Text;
                // Blanks the displayed text of all four boxes before the lists are cleared and
                // filled again.
                m_Operation.Cmb_Source[0].Text = "";
                m_Operation.Cmb_Source[1].Text = "";
                m_Operation.Cmb_Source[2].Text = "";
                m_Operation.Cmb_Source[3].Text = "";

                // Runs before any of the Add calls below, so the plot 1 and plot 2 entries are
                // added after this clearing step.
                m_Operation.SourceClear_Timeview();

                // The lists are only built when at least one stream has a nonzero slot number. If
                // both are 0, the else branch shows no source and applies the default math
                // settings, and the saved selections are not restored.
                if (uarttransferclass.CoolidgeStream1_SlotNum != 0 || uarttransferclass.CoolidgeStream2_SlotNum != 0)
                {
                    /* Refresh Plot1 i.e Graph plot :1 */
                    switch (uarttransferclass.CoolidgeStream1_SlotNum)
                    {
                        // Each slot case from A to L reads `channel_num` at that slot's position:
                        // A uses index 0, B uses 1, and so on up to L with 11. A value of exactly
                        // 3 adds the CH2 sources to plot 1, and any other value adds the CH1
                        // sources. For example, stream 1 on SLOT_C with `channel_num[2] == 3`
                        // calls `AddSource_CH2_plot1`.
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A:
                            if (uarttransferclass.cl_settings.channel_num[0] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B:
                            if (uarttransferclass.cl_settings.channel_num[1] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_C:
                            if (uarttransferclass.cl_settings.channel_num[2] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_D:
                            if (uarttransferclass.cl_settings.channel_num[3] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_E:
                            if (uarttransferclass.cl_settings.channel_num[4] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_F:
                            if (uarttransferclass.cl_settings.channel_num[5] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_G:
                            if (uarttransferclass.cl_settings.channel_num[6] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_H:
                            if (uarttransferclass.cl_settings.channel_num[7] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_I:
                            if (uarttransferclass.cl_settings.channel_num[8] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_J:
                            if (uarttransferclass.cl_settings.channel_num[9] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_K:
                            if (uarttransferclass.cl_settings.channel_num[10] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_L:
                            if (uarttransferclass.cl_settings.channel_num[11] != 3)
                            {
                                m_Operation.AddSource_CH1_plot1();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot1();
                            }
                            break;
                        // Handles a stream 1 slot number that matches none of A to L. This
                        // includes 0 when only stream 2 has a slot. In that case it shows no
                        // source and resets the math settings, and the plot 2 switch below still
                        // runs afterwards.
                        default:
                            m_Operation.Add_NoSource();
                            m_Operation.Default_MathSettings();
                            break;
                    }

                    /* Refresh Source list for 2nd plot i.e plot :2 */
                    switch (uarttransferclass.CoolidgeStream2_SlotNum)
                    {
                        // Uses the same slot-to-index and value-3 rule as the plot 1 switch, but
                        // calls the plot 2 Add methods. This switch has no default case, so a
                        // stream 2 slot number outside A to L, such as 0, adds nothing for plot 2.
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A:
                            if (uarttransferclass.cl_settings.channel_num[0] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B:
                            if (uarttransferclass.cl_settings.channel_num[1] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_C:
                            if (uarttransferclass.cl_settings.channel_num[2] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_D:
                            if (uarttransferclass.cl_settings.channel_num[3] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_E:
                            if (uarttransferclass.cl_settings.channel_num[4] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_F:
                            if (uarttransferclass.cl_settings.channel_num[5] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_G:
                            if (uarttransferclass.cl_settings.channel_num[6] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_H:
                            if (uarttransferclass.cl_settings.channel_num[7] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_I:
                            if (uarttransferclass.cl_settings.channel_num[8] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_J:
                            if (uarttransferclass.cl_settings.channel_num[9] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_K:
                            if (uarttransferclass.cl_settings.channel_num[10] != 3)
                            {
                                m_Operation.AddSource_CH1_plot2();
                            }
                            else
                            {
                                m_Operation.AddSource_CH2_plot2();
                            }
                            break;
                        case (int)NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_L:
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

                    // Restores each box's earlier choice. `Items.Contains` checks for an item
                    // equal to the saved text, and `FindString` then returns the first item that
                    // begins with that text, ignoring case. For example, a saved "CH1" could
                    // select an earlier "ch1 + ch2" item if one existed. Setting `SelectedIndex`
                    // raises the combo box's `SelectedIndexChanged` event.
                    int index = 0;
                    if (m_Operation.Cmb_Source[0].Items.Contains(Ch1Pt1Value))
                    {
                        index = m_Operation.Cmb_Source[0].FindString(Ch1Pt1Value);
                        m_Operation.Cmb_Source[0].SelectedIndex = index;
                    }
                    else
                    {
                        // If the saved text is no longer in the rebuilt list, the first entry is
                        // selected instead. This relies on the list having at least one item,
                        // because setting `SelectedIndex` to 0 on an empty ComboBox throws.
                        m_Operation.Cmb_Source[0].SelectedIndex = 0;
                    }
                    // Does the same restore for box 1 as for box 0, using its own saved text.
                    if (m_Operation.Cmb_Source[1].Items.Contains(Ch2Pt1Value))
                    {
                        index = m_Operation.Cmb_Source[1].FindString(Ch2Pt1Value);
                        m_Operation.Cmb_Source[1].SelectedIndex = index;
                    }
                    else
                    {
                        m_Operation.Cmb_Source[1].SelectedIndex = 0;
                    }
                    // Box 2 belongs to the plot 2 lists. It falls back to index 0 in the same way
                    // when its saved text is missing.
                    if (m_Operation.Cmb_Source[2].Items.Contains(Ch1Pt2Value))
                    {
                        index = m_Operation.Cmb_Source[2].FindString(Ch1Pt2Value);
                        m_Operation.Cmb_Source[2].SelectedIndex = index;
                    }
                    else
                    {
                        m_Operation.Cmb_Source[2].SelectedIndex = 0;
                    }
                    // Box 3 is restored last, and the same non-empty list requirement applies to
                    // it.
                    if (m_Operation.Cmb_Source[3].Items.Contains(Ch2Pt2Value))
                    {
                        index = m_Operation.Cmb_Source[3].FindString(Ch2Pt2Value);
                        m_Operation.Cmb_Source[3].SelectedIndex = index;
                    }
                    else
                    {
                        m_Operation.Cmb_Source[3].SelectedIndex = 0;
                    }
                }
                else
                {
                    // Reached when neither stream has a slot. Only the no-source entry and the
                    // default math settings are applied, and the earlier texts stay blanked.
                    m_Operation.Add_NoSource();
                    m_Operation.Default_MathSettings();
                }
            }
        }

        /// <summary>
        /// Returns the slot name unchanged when that slot's entry in `sbool_slotPowerStatus` is
        /// false, and an empty string otherwise. A false flag is the case that counts as active
        /// here. For example, "SLOT_D" with `sbool_slotPowerStatus[3] == false` returns "SLOT_D",
        /// while the same flag set to true returns "".
        /// </summary>
        private string getActiveSlot(string slot)
        {
            string str = "";
            // Matching uses exact case-sensitive strings "SLOT_A" to "SLOT_L", mapped to indexes 0
            // to 11. Any other input, including "slot_a", returns "".
            switch (slot)
            {
                case "SLOT_A":
                    if (!highlevelwindow.sbool_slotPowerStatus[0]) str = slot;
                    break;
                case "SLOT_B":
                    if (!highlevelwindow.sbool_slotPowerStatus[1]) str = slot;
                    break;
                case "SLOT_C":
                    if (!highlevelwindow.sbool_slotPowerStatus[2]) str = slot;
                    break;
                case "SLOT_D":
                    if (!highlevelwindow.sbool_slotPowerStatus[3]) str = slot;
                    break;
                case "SLOT_E":
                    if (!highlevelwindow.sbool_slotPowerStatus[4]) str = slot;
                    break;
                case "SLOT_F":
                    if (!highlevelwindow.sbool_slotPowerStatus[5]) str = slot;
                    break;
                case "SLOT_G":
                    if (!highlevelwindow.sbool_slotPowerStatus[6]) str = slot;
                    break;
                case "SLOT_H":
                    if (!highlevelwindow.sbool_slotPowerStatus[7]) str = slot;
                    break;
                case "SLOT_I":
                    if (!highlevelwindow.sbool_slotPowerStatus[8]) str = slot;
                    break;
                case "SLOT_J":
                    if (!highlevelwindow.sbool_slotPowerStatus[9]) str = slot;
                    break;
                case "SLOT_K":
                    if (!highlevelwindow.sbool_slotPowerStatus[10]) str = slot;
                    break;
                case "SLOT_L":
                    if (!highlevelwindow.sbool_slotPowerStatus[11]) str = slot;
                    break;
            }
            return str;
        }

        /// <summary>
        /// Gives all six status-strip items for plot 2 the same visibility. These are three pairs,
        /// each made of a label item and a value item, for dropped samples, expected ODR and
        /// measured ODR. Passing false hides all three pairs together.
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

        /*
         * This function is used to rescale and
         * redraw graph according to mode selected
         */
        protected override void GraphRedraw()
        {
            // Every redraw step is inside this try, so an exception from any graph control is
            // caught below and never reaches the caller. Tabs other than the two named ones redraw
            // nothing.
            try
            {
                // Uses `string.Equals` with an exact, case-sensitive match against "Time View".
                // This compares the class's `m_CurrentTabName`, not the tab field that
                // `RefreshList_math` checks.
                if (string.Equals(m_CurrentTabName, "Time View"))
                {
                    // `AxisChange` recalculates the axis ranges from the curves' current data, and
                    // `Invalidate` then asks Windows Forms to repaint the control. The rescale
                    // comes first so that the repaint draws with the new ranges.
                    zedGraph_ADPD.AxisChange();
                    zedGraph_ADPD.Invalidate();

                    //double-slot plot
                    zedGraph_double_slot.AxisChange();
                    // The second Time View graph gets the same rescale-then-repaint sequence, so
                    // both Time View graphs are refreshed on every redraw.
                    zedGraph_double_slot.Invalidate();
                }
                else if (string.Equals(m_CurrentTabName, "MultiSlot View"))
                {
                    // to resize and replot zed graph
                    zedGraph_multislot.AxisChange();
                    // In MultiSlot View the combined graph is rescaled and repainted first, then
                    // each per-slot graph in `graphcontrol_list` is handled in list order.
                    zedGraph_multislot.Invalidate();

                    for (int i = 0; i < graphcontrol_list.Count; i++)
                    {
                        // The null check is on the entry's pane (`graphpaneX`), but the calls
                        // below go to its control (`graphControlX`). Entries whose pane is null
                        // are skipped with a console message and are not rescaled.
                        if (graphcontrol_list[i].graphpaneX != null)
                        {
                            graphcontrol_list[i].graphControlX.AxisChange();
                            graphcontrol_list[i].graphControlX.Invalidate();
                        }
                        else
                        {
                            // Writes a line for each skipped entry, so a list containing several
                            // entries with null panes prints the message several times in one
                            // redraw.
                            Console.WriteLine("Graphredraw failed");
                        }
                    }
                    // Called after the per-slot loop finishes, so it runs whether or not any
                    // entries were skipped.
                    m_MSoperation.MSOprGraph_Redraw();

                }
            }
            catch (Exception e)
            {
                // Only the exception message goes to the console, and the stack trace is not
                // written. If an exception is thrown partway through, any graphs later in the
                // sequence are not rescaled or repainted during this call.
                Console.WriteLine(e.Message);
            }
        }
    }
}
