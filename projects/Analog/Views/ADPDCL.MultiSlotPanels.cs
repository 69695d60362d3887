/*
 * Tracks which slot and channel pairs each multi-slot graph panel plots, and creates, styles and
 * removes the ZedGraph panels and their per-slot curves. Add_slotToList records a slot in a
 * panel's x1 or x2 list for one channel. HandleGraphControlCreation then walks every panel: it
 * creates the control once, rebuilds the pane through InitGraphControl, and adds or removes the
 * curve through updateCurveList. RemovefromGraphList drops a slot from the x1 lists and removes a
 * panel from the layout once all its x1 lists are empty. Curves live in per-channel LineItem
 * arrays indexed by slot, which the two line-width setters also write to.
 */
using Analog.NetworkTransferClass;
using System;
using System.Collections.Generic;
using System.Drawing;
using ZedGraph;
namespace Analog.Views
{
    #region InstrumentsSocket_CONTROL
    /// <summary>
    /// The views plugin 
    /// </summary>
    public partial class ADPDCL
    {

        #region Multi-Slot Graph Panel Controls
        /// <summary>
        /// Picks one of twelve lists on the panel: the channel type selects D1, D2, S1, S2, L1 or
        /// L2, and the axis index selects the x1 or x2 variant. The Contains checks keep each list
        /// free of duplicates, so a repeated enable leaves the list unchanged. A channel or axis
        /// value that matches no branch adds nothing. For example, channel S2 with X2AXIS touches
        /// only x2_slots_S2.
        /// </summary>
        private void Add_slotToList(GraphControlProperties graph_prop_inst, HighLevelADPDCL.SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType, XAXIS_INDEX e_AxisType)
        {
            if (e_channelType == SLOT_CHANNEL_TYPE.D1)
            {
                if (e_AxisType == XAXIS_INDEX.X1AXIS)
                {
                    if (!graph_prop_inst.x1_slots_D1.Contains(slottype))
                    {

                        graph_prop_inst.x1_slots_D1.Add(slottype);

                    }
                }
                else if (e_AxisType == XAXIS_INDEX.X2AXIS)
                {
                    if (!graph_prop_inst.x2_slots_D1.Contains(slottype))
                    {

                        graph_prop_inst.x2_slots_D1.Add(slottype);

                    }
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.D2)
            {
                if (e_AxisType == XAXIS_INDEX.X1AXIS)
                {
                    if (!graph_prop_inst.x1_slots_D2.Contains(slottype))
                    {

                        graph_prop_inst.x1_slots_D2.Add(slottype);

                    }
                }
                else if (e_AxisType == XAXIS_INDEX.X2AXIS)
                {
                    if (!graph_prop_inst.x2_slots_D2.Contains(slottype))
                    {

                        graph_prop_inst.x2_slots_D2.Add(slottype);

                    }
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.S1)
            {
                if (e_AxisType == XAXIS_INDEX.X1AXIS)
                {
                    if (!graph_prop_inst.x1_slots_S1.Contains(slottype))
                    {

                        graph_prop_inst.x1_slots_S1.Add(slottype);

                    }
                }
                else if (e_AxisType == XAXIS_INDEX.X2AXIS)
                {
                    if (!graph_prop_inst.x2_slots_S1.Contains(slottype))
                    {

                        graph_prop_inst.x2_slots_S1.Add(slottype);

                    }
                }
            }

            else if (e_channelType == SLOT_CHANNEL_TYPE.S2)
            {
                if (e_AxisType == XAXIS_INDEX.X1AXIS)
                {
                    if (!graph_prop_inst.x1_slots_S2.Contains(slottype))
                    {

                        graph_prop_inst.x1_slots_S2.Add(slottype);

                    }
                }
                else if (e_AxisType == XAXIS_INDEX.X2AXIS)
                {
                    if (!graph_prop_inst.x2_slots_S2.Contains(slottype))
                    {

                        graph_prop_inst.x2_slots_S2.Add(slottype);

                    }
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.L1)
            {
                if (e_AxisType == XAXIS_INDEX.X1AXIS)
                {
                    if (!graph_prop_inst.x1_slots_L1.Contains(slottype))
                    {

                        graph_prop_inst.x1_slots_L1.Add(slottype);

                    }
                }
                else if (e_AxisType == XAXIS_INDEX.X2AXIS)
                {
                    if (!graph_prop_inst.x2_slots_L1.Contains(slottype))
                    {

                        graph_prop_inst.x2_slots_L1.Add(slottype);

                    }
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.L2)
            {
                if (e_AxisType == XAXIS_INDEX.X1AXIS)
                {
                    if (!graph_prop_inst.x1_slots_L2.Contains(slottype))
                    {

                        graph_prop_inst.x1_slots_L2.Add(slottype);

                    }
                }
                else if (e_AxisType == XAXIS_INDEX.X2AXIS)
                {
                    if (!graph_prop_inst.x2_slots_L2.Contains(slottype))
                    {

                        graph_prop_inst.x2_slots_L2.Add(slottype);

                    }
                }
            }


        }
        /// <summary>
        /// Reads the slot's rate string from the high-level window, using the SLOTX value as the
        /// index into SampleRates_AtoL, and truncates it to an int. If the string does not parse,
        /// TryParse leaves sampleRate at 0, so the method logs and returns 0.
        /// </summary>
        private int getSampleRate(HighLevelADPDCL.SLOTX slottype)
        {
            float sampleRate = 0;
            // The window reference is fetched from the singleton only the first time; later calls
            // reuse the field.
            if (highlevelwindow == null)
                highlevelwindow = HighLevelADPDCL.Instance;
            // The SLOTX value must be a valid index into SampleRates_AtoL, or this line throws
            // before the parse.
            if (float.TryParse(highlevelwindow.SampleRates_AtoL[(int)slottype], out sampleRate))
            {
            }
            else
            {
                Console.WriteLine("String to Int Conversion failed in getSampleRate API");
            }
            // The cast truncates toward zero, so "50.7" returns 50 and "0.9" returns 0.
            return (int)sampleRate;

        }
        /// <summary>
        /// Scans the panels in order and removes the first occurrence of the slot from each panel's
        /// x1 list for the given channel. A panel whose six x1 lists are now all empty gets a
        /// sample rate of 0 and a disabled x1 axis. When a panel that lost the slot ends up
        /// disabled, it is torn down and the scan stops. The channel's check flag in
        /// lst_channel_status is cleared at the end, even if no panel held the slot.
        /// </summary>
        private void RemovefromGraphList(HighLevelADPDCL.SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {

            bool is_slot_removed = false;
            for (int i = 0; i < graphcontrol_list.Count; i++)
            {
                // Reset for each panel, so teardown is driven only by a removal from this panel
                // and not from an earlier one.
                is_slot_removed = false;

                if (e_channelType == SLOT_CHANNEL_TYPE.D1)
                {
                    int item_cnt = graphcontrol_list[i].x1_slots_D1.Count;
                    // Breaking after the first match is enough because Add_slotToList never stores
                    // a slot twice in one list; the cached item_cnt is also never read after the
                    // RemoveAt.
                    for (int j = 0; j < item_cnt; j++)
                    {
                        if (graphcontrol_list[i].x1_slots_D1[j] == slottype)
                        {
                            graphcontrol_list[i].x1_slots_D1.RemoveAt(j);
                            is_slot_removed = true;
                            break;
                        }

                    }
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.D2)
                {
                    int item_cnt = graphcontrol_list[i].x1_slots_D2.Count;
                    for (int j = 0; j < item_cnt; j++)
                    {
                        if (graphcontrol_list[i].x1_slots_D2[j] == slottype)
                        {
                            graphcontrol_list[i].x1_slots_D2.RemoveAt(j);
                            is_slot_removed = true;
                            break;
                        }

                    }
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.S1)
                {
                    int item_cnt = graphcontrol_list[i].x1_slots_S1.Count;
                    for (int j = 0; j < item_cnt; j++)
                    {
                        if (graphcontrol_list[i].x1_slots_S1[j] == slottype)
                        {
                            graphcontrol_list[i].x1_slots_S1.RemoveAt(j);
                            is_slot_removed = true;
                            break;
                        }

                    }
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.S2)
                {
                    int item_cnt = graphcontrol_list[i].x1_slots_S2.Count;
                    for (int j = 0; j < item_cnt; j++)
                    {
                        if (graphcontrol_list[i].x1_slots_S2[j] == slottype)
                        {
                            graphcontrol_list[i].x1_slots_S2.RemoveAt(j);
                            is_slot_removed = true;
                            break;
                        }

                    }
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.L1)
                {
                    int item_cnt = graphcontrol_list[i].x1_slots_L1.Count;
                    for (int j = 0; j < item_cnt; j++)
                    {
                        if (graphcontrol_list[i].x1_slots_L1[j] == slottype)
                        {
                            graphcontrol_list[i].x1_slots_L1.RemoveAt(j);
                            is_slot_removed = true;
                            break;
                        }

                    }
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.L2)
                {
                    int item_cnt = graphcontrol_list[i].x1_slots_L2.Count;
                    for (int j = 0; j < item_cnt; j++)
                    {
                        if (graphcontrol_list[i].x1_slots_L2[j] == slottype)
                        {
                            graphcontrol_list[i].x1_slots_L2.RemoveAt(j);
                            is_slot_removed = true;
                            break;
                        }

                    }
                }
                // This check runs for every panel visited, so a panel whose x1 lists were already
                // empty is marked disabled here even when nothing was removed from it.
                if (graphcontrol_list[i].x1_slots_D1.Count == 0 &&
                    graphcontrol_list[i].x1_slots_D2.Count == 0 && 
                    graphcontrol_list[i].x1_slots_S1.Count == 0 &&
                    graphcontrol_list[i].x1_slots_S2.Count == 0 && 
                    graphcontrol_list[i].x1_slots_L1.Count == 0 &&
                    graphcontrol_list[i].x1_slots_L2.Count == 0 )
                {
                    graphcontrol_list[i].x1_samplerate = 0;
                    graphcontrol_list[i].is_x1Axis_enabled = false;
                }


                // Only a panel that has just lost the slot, and is now disabled, is taken out of
                // the layout.
                if (is_slot_removed)
                {
                    if (!graphcontrol_list[i].is_x1Axis_enabled)
                    {
                        ZedGraphControl dataZedGraphControl = null;
                        ZedGraph.GraphPane DataXYPane = null;
                        // Matches the panel to its status entry through the shared GRAPH_CONTROLS
                        // value, and marks that entry disabled before the panel is torn down.
                        for (int j = 0; j < lst_graphcontrol_status.Count; j++)
                        {
                            if (graphcontrol_list[i].e_graphcontrol == lst_graphcontrol_status[j].e_graphcontrol)
                            {
                                lst_graphcontrol_status[j].is_enabled = false;
                                GRAPH_CONTROLS graphcontrol = graphcontrol_list[i].e_graphcontrol;
                                // The ref arguments receive the control and pane that belong to
                                // this panel's GRAPH_CONTROLS value.
                                getGraphControlElement(graphcontrol, ref dataZedGraphControl, ref DataXYPane);

                                // If no control was resolved, curve clearing and layout removal
                                // are skipped, but the panel entry is still dropped from
                                // graphcontrol_list below.
                                if (dataZedGraphControl != null)
                                {
                                    DataXYPane.CurveList.Clear();
                                    remove_graphcontrol(dataZedGraphControl);
                                }
                                // Removing at i inside the loop is sound only because both loops
                                // break right after. Going on would skip the panel that shifts
                                // into index i.
                                graphcontrol_list.RemoveAt(i);
                                ResizeGraphControl();
                                break;
                            }
                        }
                        // Once a disabled panel that lost the slot is reached, the outer scan ends
                        // whether or not a status entry matched. Later panels keep the slot in
                        // their lists.
                        break;
                    }
                }
            }

            // The flag is cleared after the panel work, so lst_channel_status reflects the
            // unchecked state whatever the scan found.
            update_channelStatusList(slottype, e_channelType, false);

        }
        /// <summary>
        /// Removes the control by its position in flowLayoutPanel1. The control must be a current
        /// child: IndexOf gives -1 otherwise, and RemoveAt(-1) throws.
        /// </summary>
        private void remove_graphcontrol(ZedGraphControl graphcontrol)
        {
            int graph_ctrl_index = flowLayoutPanel1.Controls.IndexOf(graphcontrol);
            flowLayoutPanel1.Controls.RemoveAt(graph_ctrl_index);
        }
        /// <summary>
        /// Finds the first Channel_Status whose slot matches and sets the flag for the given
        /// channel, then stops. If no entry matches the slot, nothing changes. A channel value that
        /// matches no branch leaves the entry's flags unchanged.
        /// </summary>
        private void update_channelStatusList(HighLevelADPDCL.SLOTX e_slot, SLOT_CHANNEL_TYPE e_channelType, bool is_checked)
        {
            foreach (Channel_Status ch in lst_channel_status)
            {
                if (ch.e_slotstatus == e_slot)
                {
                    if (e_channelType == SLOT_CHANNEL_TYPE.D1)
                    {
                        ch.is_D1_checked = is_checked;
                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.D2)
                    {
                        ch.is_D2_checked = is_checked;
                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.S1)
                    {
                        ch.is_S1_checked = is_checked;
                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.S2)
                    {
                        ch.is_S2_checked = is_checked;
                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.L1)
                    {
                        ch.is_L1_checked = is_checked;
                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.L2)
                    {
                        ch.is_L2_checked = is_checked;
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// For each panel it resolves the control and pane, creates the control on the first
        /// enable, and rebuilds the pane's axes and title. It then adds the curve (on check) or
        /// removes it (on uncheck), applies the line width and redraws. Any exception is logged and
        /// swallowed, so a failure on one panel also skips every panel after it for this call.
        /// </summary>
        private void HandleGraphControlCreation(HighLevelADPDCL.SLOTX e_slot, SLOT_CHANNEL_TYPE e_channelType, bool is_checked)
        {
            try
            {
                ZedGraphControl dataZedGraphControl = null;
                ZedGraph.GraphPane DataXYPane = null;
                int line_width = 2;   // 2: Medium , 1: Thin , 3: Thick
                // The two ref locals are shared across iterations; each getGraphControlElement
                // call overwrites them with the current panel's control and pane.
                for (int i = 0; i < graphcontrol_list.Count; i++)
                {
                    GRAPH_CONTROLS graphcontrol = graphcontrol_list[i].e_graphcontrol;
                    getGraphControlElement(graphcontrol, ref dataZedGraphControl, ref DataXYPane);
                    // Creation runs at most once per panel, guarded by is_graphControlCreated, and
                    // only on a check; an uncheck never creates a control.
                    if (!graphcontrol_list[i].is_graphControlCreated)
                    {
                        if (dataZedGraphControl != null && is_checked)
                        {
                            create_graphControl(ref dataZedGraphControl);
                            graphcontrol_list[i].is_graphControlCreated = true;
                            graphcontrol_list[i].graphControlX = dataZedGraphControl;
                            graphcontrol_list[i].graphpaneX = DataXYPane;
                            // The control's sample count is seeded from the panel's rolling buffer
                            // size at creation only. Later changes to rollingBufferSize_MultiSlot
                            // are not applied here.
                            dataZedGraphControl.SampleCountValue = (decimal)graphcontrol_list[i].rollingBufferSize_MultiSlot;
                            ResizeGraphControl();
                        }
                    }
                    // Runs on every call, on uncheck too, so the x-axis title and slotList always
                    // reflect the panel's current x1 lists.
                    InitGraphControl(ref DataXYPane, graphcontrol_list[i]);
                    if (is_checked)
                    {
                        // A curve is added only to panels whose x1 list for this channel holds the slot.
                        // Add_slotToList must have run first, or the new curve is silently not
                        // drawn.
                        if ((e_channelType == SLOT_CHANNEL_TYPE.D1 && graphcontrol_list[i].x1_slots_D1.Contains(e_slot)) || (e_channelType == SLOT_CHANNEL_TYPE.D2 && graphcontrol_list[i].x1_slots_D2.Contains(e_slot))
                            || (e_channelType == SLOT_CHANNEL_TYPE.S1 && graphcontrol_list[i].x1_slots_S1.Contains(e_slot)) || (e_channelType == SLOT_CHANNEL_TYPE.S2 && graphcontrol_list[i].x1_slots_S2.Contains(e_slot))
                            || (e_channelType == SLOT_CHANNEL_TYPE.L1 && graphcontrol_list[i].x1_slots_L1.Contains(e_slot)) || (e_channelType == SLOT_CHANNEL_TYPE.L2 && graphcontrol_list[i].x1_slots_L2.Contains(e_slot)))
                        {
                            // The curve is added before the width is chosen and applied below, so
                            // the new LineItem already exists in its array when the width loop
                            // reaches its slot.
                            updateCurveList(ref DataXYPane, graphcontrol_list[i], e_slot, e_channelType, is_checked);
                            int coolidge_slot = 0;
                            string slot_val = ((ZedGraph.Label)graphcontrol_list[i].graphpaneX.XAxis.Title).Text;
                            // The width comes from the control's flags: medium gives 2, thin gives
                            // 1, and anything else gives 3.
                            if (!graphcontrol_list[i].graphControlX.IsLineMedium)
                            {
                                if (graphcontrol_list[i].graphControlX.IsLineThin)
                                {
                                    line_width = 1;
                                }
                                else
                                {
                                    line_width = 3;
                                }
                            }
                            else
                            {
                                line_width = 2;
                            }
                            // slotList was rebuilt by InitGraphControl just above, so the width is
                            // applied to the curves of every slot on this panel, not only the new
                            // one.
                            List<HighLevelADPDCL.SLOTX> slot = graphcontrol_list[i].slotList;
                            foreach (HighLevelADPDCL.SLOTX sltx in slot)
                            {
                                slot_val = sltx.ToString();
                                // The last character of the enum name is the key passed to
                                // GetSlot. For a name ending in "C" the key is "C".
                                slot_val = slot_val.Substring(slot_val.Length - 1);
                                M2M2UARTTransferClass.COOLIDGE_SLOT slot_type = m2muarttransferclass.GetSlot(slot_val);

                                // The array index comes from the driver's slot index, while
                                // AddtoCurveList stores curves at (int)SLOTX. The two numberings
                                // must agree for the width to reach the curve just added.
                                coolidge_slot = m_driverclass.GetSlotIndex(slot_type);
                                SetLineWidthMultislotGraph(line_width, coolidge_slot);
                            }

                        }
                    }
                    else
                    {
                        // On uncheck the curve is removed by label from every panel's pane,
                        // whether or not that panel's lists held the slot.
                        updateCurveList(ref DataXYPane, graphcontrol_list[i], e_slot, e_channelType, is_checked);
                    }
                    // AxisChange recomputes the scale ranges after the curve list changed, and
                    // Invalidate queues a repaint.
                    dataZedGraphControl.AxisChange();
                    dataZedGraphControl.Invalidate();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in HandleGraphControlCreation API = " + e);
            }
        }

        /// <summary>
        /// Sets the pane title. If the x1 axis is enabled, it merges the six x1 lists into one
        /// ordered list without duplicates, stores it as slotList, builds the x-axis title from it
        /// and styles both axes; otherwise it hides the x axis. The first time on a panel it also
        /// adds two extra Y axes, hides the primary one and styles the new pair. Setting
        /// is_y2Axis_enabled keeps that step from running again.
        /// </summary>
        private void InitGraphControl(ref GraphPane DataXYPane, GraphControlProperties graphProperties)
        {
            // A fresh list on each call means slots removed from the x1 lists disappear from
            // slotList and the title.
            List<HighLevelADPDCL.SLOTX> slot_list = new List<HighLevelADPDCL.SLOTX>();
            DataXYPane.Title.Text = "SlotData vs Time";
            DataXYPane.Title.FontSpec.FontColor = Color.SteelBlue;
            DataXYPane.IsFontsScaled = false;
            if (graphProperties.is_x1Axis_enabled)
            {
                // The append order D1, D2, S1, S2, L1, L2 fixes the title order: a slot first seen
                // in D1 is listed before one seen only in L2.
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_D1);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_D2);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_S1);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_S2);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_L1);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_L2);

                DataXYPane.XAxis.Type = ZedGraph.AxisType.Linear;
                DataXYPane.XAxis.Title.Text = createTitle(slot_list);
                // Replaces the list that HandleGraphControlCreation walks when applying line
                // widths.
                graphProperties.slotList = slot_list;
                DataXYPane.XAxis.Title.FontSpec.Size = 13;
                DataXYPane.YAxis.Title.FontSpec.Size = 13;
                DataXYPane.YAxis.Title.IsOmitMag = false;
                DataXYPane.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane.YAxis.Scale.FontSpec.Size = 15;
                DataXYPane.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane.YAxis.Scale.FontSpec.FontColor = Color.Black;
                DataXYPane.YAxis.Scale.FontSpec.IsBold = true;

                DataXYPane.YAxis.Title.Text = strAmp;
                DataXYPane.XAxis.IsVisible = true;

                DataXYPane.YAxis.Scale.MaxAuto = true;
                DataXYPane.YAxis.Scale.MinAuto = true;
                DataXYPane.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane.XAxis.MajorTic.IsOpposite = false;
                DataXYPane.XAxis.MinorTic.IsOpposite = false;
                DataXYPane.XAxis.MinorTic.IsAllTics = false;
                DataXYPane.XAxis.MajorTic.IsAllTics = false;
                DataXYPane.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane.YAxisList[0].MinorTic.IsAllTics = true;
            }
            else
            {
                DataXYPane.XAxis.IsVisible = false;
            }
            // The flag makes the extra-axis setup run once per panel properties object.
            if (!graphProperties.is_y2Axis_enabled)
            {
                // The count check stops a second pair of axes from being added if the flag is
                // false but the pane already has its three Y axes.
                if (DataXYPane.YAxisList.Count == 1)
                {
                    DataXYPane.AddYAxis(strAmp);
                    DataXYPane.AddYAxis(strAmp);
                }
                // With the primary Y axis hidden, YAxisList[1] and YAxisList[2] are the visible
                // value axes; both use strAmp as their title.
                DataXYPane.YAxis.IsVisible = false;
                DataXYPane.YAxisList[1].IsVisible = true;
                DataXYPane.YAxisList[2].IsVisible = true;
                DataXYPane.YAxisList[1].Title.Text = strAmp;
                DataXYPane.YAxisList[2].Title.Text = strAmp;
                DataXYPane.YAxisList[1].Scale.FontSpec.FontColor = Color.DarkBlue;
                DataXYPane.YAxisList[2].Scale.FontSpec.FontColor = Color.Black;
                DataXYPane.YAxisList[1].Title.FontSpec.Family = "Calibri";
                DataXYPane.YAxisList[2].Title.FontSpec.Family = "Calibri";
                DataXYPane.YAxisList[1].Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane.YAxisList[2].Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane.YAxisList[1].Scale.FontSpec.IsBold = true;
                DataXYPane.YAxisList[2].Scale.FontSpec.IsBold = true;
                DataXYPane.YAxisList[1].Scale.FontSpec.Size = 15;
                DataXYPane.YAxisList[2].Scale.FontSpec.Size = 15;
                graphProperties.is_y2Axis_enabled = true;
            }

        }

        /// <summary>
        /// Appends each slot from the source list that is not yet present, keeping first-seen
        /// order. The target list is changed in place.
        /// </summary>
        private void AppendselectedSlots(ref List<HighLevelADPDCL.SLOTX> slot_list, List<HighLevelADPDCL.SLOTX> graph_prop_slot_list)
        {
            foreach (HighLevelADPDCL.SLOTX slotx in graph_prop_slot_list)
            {
                if (!slot_list.Contains(slotx))
                {
                    slot_list.Add(slotx);
                }
            }
        }
        /// <summary>
        /// Joins the last character of each slot name into the x-axis label. The first slot gets
        /// the "SLOT - " prefix and later ones are comma-separated. For example, slots whose names
        /// end in "A" and "C" give "Samples (SLOT - A,C)", and an empty list gives "Samples ()".
        /// </summary>
        private string createTitle(List<HighLevelADPDCL.SLOTX> slot_list)
        {
            string slot_val = "";
            int slot_counter = 0;
            foreach (HighLevelADPDCL.SLOTX sltx in slot_list)
            {
                string sltx_val = sltx.ToString();
                if (slot_counter > 0)
                {
                    slot_val = slot_val + "," + sltx_val.Substring(sltx_val.Length - 1);
                }
                else
                {
                    slot_val = "SLOT - " + sltx_val.Substring(sltx_val.Length - 1);
                }
                slot_counter++;
            }
            slot_val = "Samples (" + slot_val + ")";
            return slot_val;
        }
        /// <summary>
        /// Resets every panel's line-width flags to medium and sets the given width on every
        /// non-null curve in all six channel arrays. The arrays must hold at least NO_OF_SLOTS
        /// entries, or the loop throws.
        /// </summary>
        private void SetDefaultLineWidth(int width)
        {
            for (int i = 0; i < graphcontrol_list.Count; i++)
            {
                // These flags are what HandleGraphControlCreation reads to choose the width for
                // curves added later.
                graphcontrol_list[i].graphControlX.IsLineMedium = true;
                graphcontrol_list[i].graphControlX.IsLineThin = false;
                graphcontrol_list[i].graphControlX.IsLineThick = false;
            }
            for (int i = 0; i < NO_OF_SLOTS; i++)    // No. of slots are 12 
            {
                // A null entry means that slot and channel pair never had a curve added, so it is
                // skipped.
                if (MultiSlot_lineItem_D1[i] != null)
                {
                    MultiSlot_lineItem_D1[i].Line.Width = width;
                }
                if (MultiSlot_lineItem_D2[i] != null)
                {
                    MultiSlot_lineItem_D2[i].Line.Width = width;
                }
                if (MultiSlot_lineItem_S1[i] != null)
                {
                    MultiSlot_lineItem_S1[i].Line.Width = width;
                }
                if (MultiSlot_lineItem_S2[i] != null)
                {
                    MultiSlot_lineItem_S2[i].Line.Width = width;
                }
                if (MultiSlot_lineItem_L1[i] != null)
                {
                    MultiSlot_lineItem_L1[i].Line.Width = width;
                }

                if (MultiSlot_lineItem_L2[i] != null)
                {
                    MultiSlot_lineItem_L2[i].Line.Width = width;
                }

            }
        }
        /// <summary>
        /// Sets the width on the six channel curves stored at one slot index and skips null
        /// entries. The index must be within the arrays' bounds, or the first access throws.
        /// </summary>
        private void SetLineWidthMultislotGraph(int width, int slot_list)
        {
            if (MultiSlot_lineItem_D1[slot_list] != null)
            {
                MultiSlot_lineItem_D1[slot_list].Line.Width = width;
            }
            if (MultiSlot_lineItem_D2[slot_list] != null)
            {
                MultiSlot_lineItem_D2[slot_list].Line.Width = width;
            }
            if (MultiSlot_lineItem_S1[slot_list] != null)
            {
                MultiSlot_lineItem_S1[slot_list].Line.Width = width;
            }
            if (MultiSlot_lineItem_S2[slot_list] != null)
            {
                MultiSlot_lineItem_S2[slot_list].Line.Width = width;
            }
            if (MultiSlot_lineItem_L1[slot_list] != null)
            {
                MultiSlot_lineItem_L1[slot_list].Line.Width = width;
            }
            if (MultiSlot_lineItem_L2[slot_list] != null)
            {
                MultiSlot_lineItem_L2[slot_list].Line.Width = width;
            }

        }
        /// <summary>
        /// Dispatches on the channel. A check adds a curve through the matching AddtoCurveList
        /// method. An uncheck removes one by the label that method builds: the slot name's last
        /// character plus an underscore and the channel name. For example, a slot name ending in
        /// "B" on S1 gives "B_S1". Both sides must build the label the same way, or the removal
        /// finds nothing.
        /// </summary>
        private void updateCurveList(ref GraphPane DataXYPane, GraphControlProperties graphProperties, HighLevelADPDCL.SLOTX e_slot, SLOT_CHANNEL_TYPE e_channelType, bool is_checked)
        {
            if (e_channelType == SLOT_CHANNEL_TYPE.D1)
            {
                if (is_checked)
                {
                    AddtoCurveList_graphPane_D1(ref DataXYPane, e_slot, ref graphProperties);
                }
                else
                {
                    string slot_val = e_slot.ToString();
                    string label = slot_val.Substring(slot_val.Length - 1) + "_D1";
                    RemoveFromCurvelist(ref DataXYPane, label);
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.D2)
            {
                if (is_checked)
                {
                    AddtoCurveList_graphPane_D2(ref DataXYPane, e_slot, ref graphProperties);
                }
                else
                {
                    string slot_val = e_slot.ToString();
                    string label = slot_val.Substring(slot_val.Length - 1) + "_D2";
                    RemoveFromCurvelist(ref DataXYPane, label);
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.S1)
            {
                if (is_checked)
                {
                    AddtoCurveList_graphPane_S1(ref DataXYPane, e_slot, ref graphProperties);
                }
                else
                {
                    string slot_val = e_slot.ToString();
                    string label = slot_val.Substring(slot_val.Length - 1) + "_S1";
                    RemoveFromCurvelist(ref DataXYPane, label);
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.S2)
            {
                if (is_checked)
                {
                    AddtoCurveList_graphPane_S2(ref DataXYPane, e_slot, ref graphProperties);
                }
                else
                {
                    string slot_val = e_slot.ToString();
                    string label = slot_val.Substring(slot_val.Length - 1) + "_S2";
                    RemoveFromCurvelist(ref DataXYPane, label);
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.L1)
            {
                if (is_checked)
                {
                    AddtoCurveList_graphPane_L1(ref DataXYPane, e_slot, ref graphProperties);
                }
                else
                {
                    string slot_val = e_slot.ToString();
                    string label = slot_val.Substring(slot_val.Length - 1) + "_L1";
                    RemoveFromCurvelist(ref DataXYPane, label);
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.L2)
            {
                if (is_checked)
                {
                    AddtoCurveList_graphPane_L2(ref DataXYPane, e_slot, ref graphProperties);
                }
                else
                {
                    string slot_val = e_slot.ToString();
                    string label = slot_val.Substring(slot_val.Length - 1) + "_L2";
                    RemoveFromCurvelist(ref DataXYPane, label);
                }
            }

        }
        /// <summary>
        /// CurveList.IndexOf(label) returns the first curve with that label, or -1. An absent label
        /// is a no-op, and only the first match is removed.
        /// </summary>
        private void RemoveFromCurvelist(ref GraphPane DataXYPane, string label)
        {
            int graph_curve_index = DataXYPane.CurveList.IndexOf(label);
            if (graph_curve_index != -1)
            {
                if (DataXYPane.CurveList.Count >= graph_curve_index)
                {
                    DataXYPane.CurveList.RemoveAt(graph_curve_index);
                }
            }
        }
        /// <summary>
        /// Builds the "&lt;last char&gt;_D1" label and adds a symbol-free curve from the slot's D1
        /// point list and colour. The resulting LineItem is stored in MultiSlot_lineItem_D1 at
        /// (int)e_slotX, replacing any earlier reference there. Errors such as an out-of-range
        /// index are logged and swallowed, so no curve is added.
        /// </summary>
        private void AddtoCurveList_graphPane_D1(ref GraphPane graphPane, HighLevelADPDCL.SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                string slot_val = e_slotX.ToString();
                string label = slot_val.Substring(slot_val.Length - 1) + "_D1";
                int enum_index = (int)e_slotX;
                MultiSlot_lineItem_D1[enum_index] = graphPane.AddCurve(label, MultiSlot_rplist_D1[enum_index], Multislot_Curve_Color_D1[enum_index], ZedGraph.SymbolType.None);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + e);
            }

        }
        /// <summary>
        /// D2 counterpart of the D1 method: uses the D2 point list, colour table and LineItem
        /// array, with the "_D2" label suffix.
        /// </summary>
        private void AddtoCurveList_graphPane_D2(ref GraphPane graphPane, HighLevelADPDCL.SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                string slot_val = e_slotX.ToString();
                string label = slot_val.Substring(slot_val.Length - 1) + "_D2";
                int enum_index = (int)e_slotX;
                MultiSlot_lineItem_D2[enum_index] = graphPane.AddCurve(label, MultiSlot_rplist_D2[enum_index], Multislot_Curve_Color_D2[enum_index], ZedGraph.SymbolType.None);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + e);
            }

        }

        /// <summary>
        /// S1 counterpart: uses the S1 point list, colour table and LineItem array, with the "_S1"
        /// suffix that updateCurveList uses for removal.
        /// </summary>
        private void AddtoCurveList_graphPane_S1(ref GraphPane graphPane, HighLevelADPDCL.SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                string slot_val = e_slotX.ToString();
                string label = slot_val.Substring(slot_val.Length - 1) + "_S1";
                int enum_index = (int)e_slotX;
                MultiSlot_lineItem_S1[enum_index] = graphPane.AddCurve(label, MultiSlot_rplist_S1[enum_index], Multislot_Curve_Color_S1[enum_index], ZedGraph.SymbolType.None);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + e);
            }

        }

        /// <summary>
        /// S2 counterpart: uses the S2 point list, colour table and LineItem array, with the "_S2"
        /// suffix.
        /// </summary>
        private void AddtoCurveList_graphPane_S2(ref GraphPane graphPane, HighLevelADPDCL.SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                string slot_val = e_slotX.ToString();
                string label = slot_val.Substring(slot_val.Length - 1) + "_S2";
                int enum_index = (int)e_slotX;
                MultiSlot_lineItem_S2[enum_index] = graphPane.AddCurve(label, MultiSlot_rplist_S2[enum_index], Multislot_Curve_Color_S2[enum_index], ZedGraph.SymbolType.None);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + e);
            }

        }

        /// <summary>
        /// L1 counterpart: uses the L1 point list, colour table and LineItem array, with the "_L1"
        /// suffix.
        /// </summary>
        private void AddtoCurveList_graphPane_L1(ref GraphPane graphPane, HighLevelADPDCL.SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                string slot_val = e_slotX.ToString();
                string label = slot_val.Substring(slot_val.Length - 1) + "_L1";
                int enum_index = (int)e_slotX;
                MultiSlot_lineItem_L1[enum_index] = graphPane.AddCurve(label, MultiSlot_rplist_L1[enum_index], Multislot_Curve_Color_L1[enum_index], ZedGraph.SymbolType.None);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + e);
            }
        }
        /// <summary>
        /// L2 counterpart: uses the L2 point list, colour table and LineItem array, with the "_L2"
        /// suffix.
        /// </summary>
        private void AddtoCurveList_graphPane_L2(ref GraphPane graphPane, HighLevelADPDCL.SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                string slot_val = e_slotX.ToString();
                string label = slot_val.Substring(slot_val.Length - 1) + "_L2";
                int enum_index = (int)e_slotX;
                MultiSlot_lineItem_L2[enum_index] = graphPane.AddCurve(label, MultiSlot_rplist_L2[enum_index], Multislot_Curve_Color_L2[enum_index], ZedGraph.SymbolType.None);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + e);
            }
        }
        #endregion
    }


}
#endregion
