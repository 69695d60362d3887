/*
 * Maintains the SPO2 view's multi-slot plots by adding or removing one slot's channel curve on the
 * ZedGraph panes listed in graphcontrol_list, creating a graph control when a channel is first
 * checked and taking it off flowLayoutPanel1 once its slot lists are empty.
 * HandleGraphControlCreation does the adding and removing: it calls InitGraphControl to rebuild
 * axes and titles, then updateCurveList, which hands off to the per-channel AddtoCurveList helpers
 * or to RemoveFromCurvelist. RemovefromGraphList prunes slot lists, tears down emptied graphs and
 * clears the matching flag in lst_channel_status. Curve labels are built from the last character
 * of the SLOTX name, and S1 and S2 labels go through GetSensorName, so a curve can only be removed
 * if its label is rebuilt exactly the way it was added. The LineItems returned by AddCurve are
 * kept in per-slot arrays so the line-width methods can restyle them later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Forms;
using MetroFramework.Controls;
using ZedGraph;
using BiQuadFilter;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using Analog.CfgSupport;
using Analog.Register;
using static Analog.Views.HighLevelADPDCL;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Removes slottype from the list for e_channelType in each graph entry, and tears down a
        /// graph whose six channel lists have all become empty. Entries are scanned in order, and
        /// the scan stops after the first graph is removed. The channel-status flag for the slot
        /// and channel is cleared at the end whether or not anything was found.
        /// </summary>
        private void RemovefromGraphList(SLOTX slottype,SLOT_CHANNEL_TYPE e_channelType)
        {
            // Once set, this stays true for the rest of the scan, not just for the graph where the
            // removal happened.
            bool is_removed = false;
            for (int i = 0; i < graphcontrol_list.Count; i++)
            {
                if(e_channelType == SLOT_CHANNEL_TYPE.D1)
                {
                    // Only the first match is removed and the inner loop then breaks, so stopping
                    // at the count read before removal never indexes past the shortened list.
                    int count = graphcontrol_list[i].x1_slots_D1.Count;
                    for (int j = 0; j < count; j++)
                    {
                        if(graphcontrol_list[i].x1_slots_D1[j] == slottype)
                        {
                            graphcontrol_list[i].x1_slots_D1.RemoveAt(j);
                            is_removed = true;
                            break;
                        }
                    }
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.D2)
                {
                    int count = graphcontrol_list[i].x1_slots_D2.Count;
                    for (int j = 0; j < count; j++)
                    {
                        if (graphcontrol_list[i].x1_slots_D2[j] == slottype)
                        {
                            graphcontrol_list[i].x1_slots_D2.RemoveAt(j);
                            is_removed = true;
                            break;
                        }
                    }
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.S1)
                {
                    int count = graphcontrol_list[i].x1_slots_S1.Count;
                    for (int j = 0; j < count; j++)
                    {
                        if (graphcontrol_list[i].x1_slots_S1[j] == slottype)
                        {
                            graphcontrol_list[i].x1_slots_S1.RemoveAt(j);
                            // The S1 filter list is kept parallel to x1_slots_S1, so the entry at
                            // the same index j is removed to keep the two lists aligned.
                            graphcontrol_list[i].x1_slots_S1_Filter.RemoveAt(j);
                            is_removed = true;
                            break;
                        }
                    }

                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.S2)
                {
                    int count = graphcontrol_list[i].x1_slots_S2.Count;
                    for (int j = 0; j < count; j++)
                    {
                        if (graphcontrol_list[i].x1_slots_S2[j] == slottype)
                        {
                            graphcontrol_list[i].x1_slots_S2.RemoveAt(j);
                            // As with S1, the S2 filter list is trimmed at the same index so both
                            // lists keep matching positions.
                            graphcontrol_list[i].x1_slots_S2_Filter.RemoveAt(j);
                            is_removed = true;
                            break;
                        }
                    }
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.L1)
                {
                    int count = graphcontrol_list[i].x1_slots_L1.Count;
                    for (int j = 0; j < count; j++)
                    {
                        if (graphcontrol_list[i].x1_slots_L1[j] == slottype)
                        {
                            graphcontrol_list[i].x1_slots_L1.RemoveAt(j);
                            is_removed = true;
                            break;
                        }
                    }
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.L2)
                {
                    int count = graphcontrol_list[i].x1_slots_L2.Count;
                    for (int j = 0; j < count; j++)
                    {
                        if (graphcontrol_list[i].x1_slots_L2[j] == slottype)
                        {
                            graphcontrol_list[i].x1_slots_L2.RemoveAt(j);
                            is_removed = true;
                            break;
                        }
                    }


                }


                // The filter lists are not part of this check; the graph counts as empty only when
                // all six channel lists are empty. It then loses its sample rate and x1 axis, and
                // that is what lets the block below tear it down.
                if (graphcontrol_list[i].x1_slots_D1.Count == 0 && graphcontrol_list[i].x1_slots_D2.Count == 0 && graphcontrol_list[i].x1_slots_S1.Count == 0 && graphcontrol_list[i].x1_slots_S2.Count == 0 && graphcontrol_list[i].x1_slots_L1.Count == 0 && graphcontrol_list[i].x1_slots_L2.Count == 0)
                {
                    graphcontrol_list[i].x1_samplerate = 0;
                    graphcontrol_list[i].is_x1Axis_enabled = false;

                }
                if (is_removed)
                {
                    // Only a graph that was just emptied gets torn down. A graph that still holds
                    // other slots keeps its control and the scan moves on.
                    if (!graphcontrol_list[i].is_x1Axis_enabled)
                    {
                        ZedGraph.ZedGraphControl graphcontrol = null;
                        ZedGraph.GraphPane graphpane = null;
                        for (int k = 0; k < lst_graphcontrol_status.Count; k++)
                        {
                            // The status entry is found through the shared GRAPH_CONTROLS enum
                            // value, and it is marked disabled before the control is taken apart.
                            if (graphcontrol_list[i].e_graphcontrol == lst_graphcontrol_status[k].e_graphcontrol)
                            {
                                lst_graphcontrol_status[k].is_enabled = false;
                                GRAPH_CONTROLS graphcontrol_element = graphcontrol_list[i].e_graphcontrol;
                                // getGraphControlElement fills graphcontrol and graphpane through
                                // the ref arguments. If it leaves graphcontrol null, the panel is
                                // not touched, but the entry is still dropped from
                                // graphcontrol_list.
                                getGraphControlElement(graphcontrol_element, ref graphcontrol, ref graphpane);

                                if (graphcontrol != null)
                                {
                                    graphpane.CurveList.Clear();
                                    remove_graphcontrol(graphcontrol);
                                }
                                // Removing entry i shifts later entries down, so both loops break
                                // right after this instead of going on with stale indexes.
                                graphcontrol_list.RemoveAt(i);
                                ResizeGraphControl();
                                break;
                            }
                        }
                        // Leaves the outer loop even when no status entry matched, so at most one
                        // graph is torn down per call.
                        break;
                    }

                }
            }
          
            // Runs on every path, so the checkbox state is cleared even when no graph list held
            // the slot.
            update_channelStatusList(slottype, e_channelType, false);
           
        }
        /// <summary>
        /// Takes a graph control off flowLayoutPanel1 by looking up its position in the panel's
        /// Controls collection and removing the control at that position.
        /// </summary>
        private void remove_graphcontrol(ZedGraph.ZedGraphControl graphcontrol)
        {
            int foundIndex;
            foundIndex = flowLayoutPanel1.Controls.IndexOf(graphcontrol);
            flowLayoutPanel1.Controls.RemoveAt(foundIndex);
        }
        /// <summary>
        /// Sets the checked flag for one channel on the first lst_channel_status entry whose slot
        /// equals e_slot. The loop breaks after that entry, so later entries with the same slot are
        /// never changed. Channel types outside D1, D2, S1, S2, L1 and L2, such as S1_F, change no
        /// flag but still end the search.
        /// </summary>
        private void update_channelStatusList(SLOTX e_slot, SLOT_CHANNEL_TYPE e_channelType, bool is_checked)
        {
            foreach (Channel_Status channel_status in lst_channel_status)
            {
                if (channel_status.e_slotstatus == e_slot)
                {
                    if (e_channelType == SLOT_CHANNEL_TYPE.D1)
                    {
                        channel_status.is_D1_checked = is_checked;

                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.D2)
                    {
                        channel_status.is_D2_checked = is_checked;

                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.S1)
                    {
                        channel_status.is_S1_checked = is_checked;

                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.S2)
                    {
                        channel_status.is_S2_checked = is_checked;
                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.L1)
                    {
                        channel_status.is_L1_checked = is_checked;

                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.L2)
                    {
                        channel_status.is_L2_checked = is_checked;
                    }
                    break;
                }

            }
        }
        /// <summary>
        /// Walks every graph entry, creates its ZedGraph control on first use when a channel is
        /// checked, then rebuilds its axes and either adds the slot's curves and restyles line
        /// widths (checked) or removes the slot's curve (unchecked). Each pane is then rescaled and
        /// redrawn. Any exception is written to the console and ends the walk, so graphs after the
        /// failing one are left untouched.
        /// </summary>
        private void HandleGraphControlCreation(SLOTX e_slot, SLOT_CHANNEL_TYPE e_channelType, bool is_checked)
        {
            try
            {
                ZedGraph.ZedGraphControl graphcontrol = null;
                ZedGraph.GraphPane graphpane = null;
                // Placeholder only; it is overwritten below before SetLineWidthMultislotGraph
                // reads it.
                int width = 2;
                for (int i = 0; i < graphcontrol_list.Count; i++)
                {
                    GRAPH_CONTROLS graphcontrol_element = graphcontrol_list[i].e_graphcontrol;
                    // Looks up the control and pane for this entry's GRAPH_CONTROLS value. The two
                    // ref locals are reused across iterations, so they hold whatever this lookup
                    // returned.
                    getGraphControlElement(graphcontrol_element, ref graphcontrol, ref graphpane);
                    // A control is created only once per entry, and only when a channel is being
                    // checked, so unchecking never builds a new graph.
                    if (!graphcontrol_list[i].is_graphControlCreated)
                    {
                        if (graphcontrol != null && is_checked)
                        {
                            create_graphControl(ref graphcontrol);
                            graphcontrol_list[i].is_graphControlCreated = true;
                            graphcontrol_list[i].graphControlX = graphcontrol;
                            graphcontrol_list[i].graphpaneX = graphpane;

                            // The control's sample-count box starts from the entry's rolling
                            // buffer size for multi-slot display.
                            graphcontrol_list[i].graphControlX.SampleCountValue = (decimal)graphcontrol_list[i].rollingBufferSize_MultiSlot;
                            ResizeGraphControl();
                        }
                    }

                    // Runs for every entry on every call, so titles and slotList are recomputed
                    // from the current slot lists before curves are added or removed.
                    InitGraphControl(ref graphpane, graphcontrol_list[i]);
                    if (is_checked)
                    {
                        // The curve is added only to graphs whose lists, filter lists included,
                        // already hold e_slot. The removal branch below has no such check and runs
                        // on every graph.
                        if (graphcontrol_list[i].x1_slots_D1.Contains(e_slot) || graphcontrol_list[i].x1_slots_D2.Contains(e_slot) || graphcontrol_list[i].x1_slots_S1.Contains(e_slot) || graphcontrol_list[i].x1_slots_S2.Contains(e_slot) || graphcontrol_list[i].x1_slots_S1_Filter.Contains(e_slot) || graphcontrol_list[i].x1_slots_S2_Filter.Contains(e_slot) ||
                            graphcontrol_list[i].x1_slots_L1.Contains(e_slot) || graphcontrol_list[i].x1_slots_L2.Contains(e_slot))
                        {
                            updateCurveList(ref graphpane, graphcontrol_list[i], e_slot, e_channelType, is_checked);
                            int curvelist_size = 0;
                            string graph_title = graphcontrol_list[i].graphpaneX.XAxis.Title.Text;


                            // Maps the control's line-size flags to a pen width: medium gives 2,
                            // thin gives 1 and anything else gives 3. For example, IsLineMedium
                            // false with IsLineThin true gives width 1.
                            if (!graphcontrol_list[i].graphControlX.IsLineMedium)
                            {
                                if (graphcontrol_list[i].graphControlX.IsLineThin)
                                    width = 1;
                                else
                                {
                                    width = 3;
                                }
                            }
                            else
                            {
                                width = 2;
                            }
                            // slotList was just set by InitGraphControl, so every slot on this
                            // graph, not only e_slot, has its line width reapplied.
                            System.Collections.Generic.List<SLOTX> slot_list = graphcontrol_list[i].slotList;
                            foreach (SLOTX slot in slot_list)
                            {
                                graph_title = slot.ToString();
                                // graph_title is reused here to hold the last character of the
                                // slot name. GetSlot turns that character into a COOLIDGE_SLOT,
                                // and GetSlotIndex turns that into the array index passed on as
                                // curvelist_size.
                                graph_title = graph_title.Substring(graph_title.Length - 1);
                                M2M2UARTTransferClass.COOLIDGE_SLOT sss = m2muarttransferclass.GetSlot(graph_title);
                                curvelist_size = m_driverclass.GetSlotIndex(sss);

                                SetLineWidthMultislotGraph(width, curvelist_size);
                            }
                        }
                    }
                    else
                    {
                        // For unchecking, the curve label is rebuilt and removed from this pane.
                        // If the pane does not hold that label, the pane is left as it is.
                        updateCurveList(ref graphpane, graphcontrol_list[i], e_slot, e_channelType, is_checked);
                    }

                    // AxisChange recomputes the scale ranges after the curve list has changed, and
                    // Invalidate asks the control to repaint. If graphcontrol is null, the
                    // exception ends up in the catch below.
                    graphcontrol.AxisChange();
                    graphcontrol.Invalidate();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in HandleGraphControlCreation API = " + e);

            }

        }
        /// <summary>
        /// Sets up the fonts, grids and titles of one pane from its GraphControlProperties, and
        /// stores the merged slot list back into graphProperties.slotList for the width loop in
        /// HandleGraphControlCreation. The pane is changed in place through its reference, so every
        /// caller holding it sees the new settings.
        /// </summary>
        private void InitGraphControl(ref ZedGraph.GraphPane DataXYPane, GraphControlProperties graphProperties)
        {
            List<SLOTX> slot_list = new List<SLOTX>();
            DataXYPane.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
            DataXYPane.IsFontsScaled = false;

            if (graphProperties.is_x1Axis_enabled)
            {
                // Builds a list of distinct slots in this fixed order: D1, D2, S1, S2, L1, L2,
                // then the two filter lists. A slot listed under several channels therefore
                // appears once, at its first position.
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_D1);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_D2);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_S1);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_S2);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_L1);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_L2);

                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_S1_Filter);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_S2_Filter);

                DataXYPane.XAxis.Type = ZedGraph.AxisType.Linear;
                DataXYPane.XAxis.Title.Text = createTitle(slot_list);
                // With slots whose names end in A and C, the pane title becomes "R,IR vs Time".
                DataXYPane.Title.Text = createGraphTitle(slot_list);
                graphProperties.slotList = slot_list;
                DataXYPane.XAxis.Title.FontSpec.Size = 13;
                DataXYPane.YAxis.Title.FontSpec.Size = 13;
                DataXYPane.YAxis.Title.IsOmitMag = false;
                DataXYPane.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane.YAxis.Scale.FontSpec.Size = 15;
                DataXYPane.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
                DataXYPane.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.Black;
                DataXYPane.YAxis.Scale.FontSpec.IsBold = true;
                DataXYPane.YAxis.Title.Text = strAmp;
                DataXYPane.XAxis.IsVisible = true;
                DataXYPane.YAxis.Scale.MaxAuto = true;
                DataXYPane.YAxis.Scale.MinAuto = true;
                DataXYPane.XAxis.MajorGrid.IsVisible = true;
                DataXYPane.YAxis.MajorGrid.IsVisible = true;
                DataXYPane.XAxis.MinorGrid.IsVisible = true;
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
                // For a graph whose x1 axis is disabled, only the x axis is hidden; titles and
                // slotList keep their earlier values.
                DataXYPane.XAxis.IsVisible = false;
            }
            // Runs once per properties object, because the flag is set at the end. It needs
            // YAxisList[1] and [2] to exist, which the two AddYAxis calls guarantee when the pane
            // has only its default Y axis.
            if (!graphProperties.is_y2Axis_enabled)
            {
                if (DataXYPane.YAxisList.Count == 1)
                {
                    DataXYPane.AddYAxis(strAmp);
                    DataXYPane.AddYAxis(strAmp);
                }
                // The primary Y axis is hidden and the two added axes are shown and styled, one
                // with dark blue scale text and one with black.
                DataXYPane.YAxis.IsVisible = false;
                DataXYPane.YAxisList[1].IsVisible = true;
                DataXYPane.YAxisList[2].IsVisible = true;
                DataXYPane.YAxisList[1].Title.Text = strAmp;
                DataXYPane.YAxisList[2].Title.Text = strAmp;
                DataXYPane.YAxisList[1].Scale.FontSpec.FontColor = System.Drawing.Color.DarkBlue;
                DataXYPane.YAxisList[2].Scale.FontSpec.FontColor = System.Drawing.Color.Black;
                DataXYPane.YAxisList[1].Title.FontSpec.Family = "Calibri";
                DataXYPane.YAxisList[2].Title.FontSpec.Family = "Calibri";
                DataXYPane.YAxisList[1].Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane.YAxisList[2].Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane.YAxisList[1].Scale.FontSpec.IsBold = true;
                DataXYPane.YAxisList[2].Scale.FontSpec.IsBold = true;
                DataXYPane.YAxisList[1].Scale.FontSpec.Size = 15;
                DataXYPane.YAxisList[2].Scale.FontSpec.Size = 15;
                graphProperties.is_y2Axis_enabled = true;
            }
        }

        /// <summary>
        /// Appends each slot from graph_prop_slot_list that slot_list does not already hold, so
        /// first-seen order is kept and duplicates are skipped. The ref is not required, since only
        /// the list's contents change.
        /// </summary>
        private void AppendselectedSlots(ref List<SLOTX> slot_list, List<SLOTX> graph_prop_slot_list)
        {
            foreach (SLOTX slot in graph_prop_slot_list)
            {
                if (!slot_list.Contains(slot))
                {
                    slot_list.Add(slot);
                }
            }
        }

        /// <summary>
        /// Walks the slot list building a "SLOT - A,C" style string from each name's last
        /// character. The value returned as the x-axis title is the fixed text "Samples".
        /// </summary>
        private string createTitle(List<SLOTX> slot_list)
        {
            string title = "";
            int index = 0;
            foreach (SLOTX slot in slot_list)
            {
                string x1_title = slot.ToString();
                if (index > 0)
                {
                    title = title + "," + x1_title.Substring(x1_title.Length - 1);
                }
                else
                {
                    title = "SLOT - " + x1_title.Substring(x1_title.Length - 1);

                }
                index++;

            }
            title = "Samples";
            return title;

        }
        /// <summary>
        /// Maps slot letters to sensor names by chained replacement: A to R, B to G, C to IR, D to
        /// B. The order matters: D is replaced last, so "D" ends as "B" instead of being carried on
        /// to "G". Any other input is returned unchanged, so "E" stays "E".
        /// </summary>
        public string GetSensorName(string slot)
        {
            try
            {
                slot=slot.Replace("A", "R");
                slot=slot.Replace("B", "G");
                slot=slot.Replace("C", "IR");
                slot=slot.Replace("D", "B");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return slot;
        }
        /// <summary>
        /// Joins the sensor name of each slot's last character with commas and adds " vs Time". For
        /// an empty list the result is just " vs Time".
        /// </summary>
        private string createGraphTitle(List<SLOTX> slot_list)
        {
            string title = "";
            int index = 0;
            foreach (SLOTX slot in slot_list)
            {
                string x1_title = slot.ToString();
                if (index > 0)
                {
                    title = title + "," + GetSensorName(x1_title.Substring(x1_title.Length - 1));
                }
                else
                {
                    title =GetSensorName(x1_title.Substring(x1_title.Length - 1));

                }
                index++;

            }
            title += " vs Time";
            return title;

        }
        /// <summary>
        /// Resets every graph's line-size flags to medium, then applies width to each non-null
        /// raw-channel LineItem for all NO_OF_SLOTS indexes. The S1 and S2 filter items are not
        /// touched here, and every graph entry must already have its graphControlX set.
        /// </summary>
        private void SetDefaultLineWidth(int width)
        {
            for (int i = 0; i < graphcontrol_list.Count(); i++) { graphcontrol_list[i].graphControlX.IsLineMedium = true; graphcontrol_list[i].graphControlX.IsLineThin = false; graphcontrol_list[i].graphControlX.IsLineThick = false; }
            for (int k = 0; k < NO_OF_SLOTS; k++)
            {
                if (MultiSlot_lineItem_D1[k] != null)
                    MultiSlot_lineItem_D1[k].Line.Width = width;
                if (MultiSlot_lineItem_D2[k] != null)
                    MultiSlot_lineItem_D2[k].Line.Width = width;
                if (MultiSlot_lineItem_S1[k] != null)
                    MultiSlot_lineItem_S1[k].Line.Width = width;
                if (MultiSlot_lineItem_S2[k] != null)
                    MultiSlot_lineItem_S2[k].Line.Width = width;
                if (MultiSlot_lineItem_L1[k] != null)
                    MultiSlot_lineItem_L1[k].Line.Width = width;
                if (MultiSlot_lineItem_L2[k] != null)
                    MultiSlot_lineItem_L2[k].Line.Width = width;
            }
        }
        /// <summary>
        /// slot_list is an index into the per-slot LineItem arrays, not a list, and it must be
        /// below each array's length or the access throws. A null entry means that channel's curve
        /// for the slot has not been added, so it is skipped.
        /// </summary>
        private void SetLineWidthMultislotGraph(int width, int slot_list)
        {
            if (MultiSlot_lineItem_D1[slot_list] != null)
                MultiSlot_lineItem_D1[slot_list].Line.Width = width;
            if (MultiSlot_lineItem_D2[slot_list] != null)
                MultiSlot_lineItem_D2[slot_list].Line.Width = width;
            if (MultiSlot_lineItem_S1[slot_list] != null)
                MultiSlot_lineItem_S1[slot_list].Line.Width = width;
            if (MultiSlot_lineItem_S2[slot_list] != null)
                MultiSlot_lineItem_S2[slot_list].Line.Width = width;
            if (MultiSlot_lineItem_L1[slot_list] != null)
                MultiSlot_lineItem_L1[slot_list].Line.Width = width;
            if (MultiSlot_lineItem_L2[slot_list] != null)
                MultiSlot_lineItem_L2[slot_list].Line.Width = width;
            // When plot selection index 2 is chosen, the filter curves are drawn at width 1
            // whatever width the raw curves get. For example, width 3 gives raw lines of 3 and
            // filter lines of 1.
            if (cmb_plotSelection.SelectedIndex == 2)
                width = 1;
            if (MultiSlot_lineItem_S1_Filter[slot_list] != null)
                MultiSlot_lineItem_S1_Filter[slot_list].Line.Width = width;
            if (MultiSlot_lineItem_S2_Filter[slot_list] != null)
                MultiSlot_lineItem_S2_Filter[slot_list].Line.Width = width;

        }
        /// <summary>
        /// Routes one slot and channel to the matching add helper when checked, or to
        /// RemoveFromCurvelist with a rebuilt label when unchecked. S1_F and S2_F are handled like
        /// S1 and S2, so they add or remove the raw and filter curves as a pair.
        /// </summary>
        private void updateCurveList(ref ZedGraph.GraphPane DataXYPane, GraphControlProperties graphProperties, SLOTX e_slot, SLOT_CHANNEL_TYPE e_channelType, bool is_checked)
        {
            if (e_channelType == SLOT_CHANNEL_TYPE.D1)
                if (is_checked)
                {
                    AddtoCurveList_graphPane_D1(ref DataXYPane, e_slot, ref graphProperties);
                }
                else
                {

                    string slot_str = e_slot.ToString();
                    // Must build the same label as AddtoCurveList_graphPane_D1, for example "B_D1"
                    // for a slot whose name ends in B, or the lookup finds nothing.
                    string label_str = slot_str.Substring(slot_str.Length - 1) + "_D1";
                    RemoveFromCurvelist(ref DataXYPane, label_str);

                }
            else if (e_channelType == SLOT_CHANNEL_TYPE.D2)
            {
                if (is_checked)
                {
                    AddtoCurveList_graphPane_D2(ref DataXYPane, e_slot, ref graphProperties);
                }
                else
                {

                    string slot_str = e_slot.ToString();
                    string label_str = slot_str.Substring(slot_str.Length - 1) + "_D2";
                    RemoveFromCurvelist(ref DataXYPane, label_str);

                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.S1 || e_channelType == SLOT_CHANNEL_TYPE.S1_F)
            {
                if (is_checked)
                {
                    AddtoCurveList_graphPane_S1(ref DataXYPane, e_slot, ref graphProperties);
                }
                else
                {
                    string slot_str = e_slot.ToString();
                    // S labels go through GetSensorName, so a slot ending in B is looked up as
                    // "G_S1", matching the label given when the curve was added.
                    string label_str = GetSensorName(slot_str.Substring(slot_str.Length - 1)) + "_S1"; ;
                    RemoveFromCurvelist(ref DataXYPane, label_str);
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.S2 || e_channelType == SLOT_CHANNEL_TYPE.S2_F)
            {
                if (is_checked)
                {
                    AddtoCurveList_graphPane_S2(ref DataXYPane, e_slot, ref graphProperties);
                }
                else
                {
                    string slot_str = e_slot.ToString();
                    string label_str = GetSensorName(slot_str.Substring(slot_str.Length - 1)) + "_S2";
                    RemoveFromCurvelist(ref DataXYPane, label_str);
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

                    string slot_str = e_slot.ToString();
                    string label_str = slot_str.Substring(slot_str.Length - 1) + "_L1";
                    RemoveFromCurvelist(ref DataXYPane, label_str);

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

                    string slot_str = e_slot.ToString();
                    string label_str = slot_str.Substring(slot_str.Length - 1) + "_L2";
                    RemoveFromCurvelist(ref DataXYPane, label_str);

                }
            }
        }
        /// <summary>
        /// Finds the first curve whose label equals label, removes it, then also removes the curve
        /// that moves into that position if its label is empty. That second removal takes out the
        /// unlabelled filter curve that the S1 and S2 add helpers place right after the labelled
        /// one. A missing label (index -1) does nothing, and any exception is only logged.
        /// </summary>
        private void RemoveFromCurvelist(ref ZedGraph.GraphPane DataXYPane, string label)
        {
            try
            {
                int curve_index = DataXYPane.CurveList.IndexOf(label);
                if (curve_index != -1)
                {
                    if (DataXYPane.CurveList.Count >= curve_index)
                    {
                        DataXYPane.CurveList.RemoveAt(curve_index);
                        if (DataXYPane.CurveList[curve_index].Label.Text == "")
                        { DataXYPane.CurveList.RemoveAt(curve_index); }
                    }
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }

        }
        /// <summary>
        /// Adds slot e_slotX's D1 point list as a curve labelled by the last character plus "_D1".
        /// The SLOTX value itself is used as the index into the point-list, color and LineItem
        /// arrays, and the stored LineItem is what the width methods change later. Exceptions, such
        /// as an index past the arrays, are logged and leave the pane unchanged.
        /// </summary>
        private void AddtoCurveList_graphPane_D1(ref ZedGraph.GraphPane graphPane, SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                string slot_str = e_slotX.ToString();
                string label_str = slot_str.Substring(slot_str.Length - 1) + "_D1";
                int index = (int)e_slotX;

                MultiSlot_lineItem_D1[index] = graphPane.AddCurve(label_str,
                                                                      MultiSlot_rplist_D1[index], Multislot_Curve_Color_D1[index], SymbolType.None);

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + e);

            }
        }
        /// <summary>
        /// Same as the D1 helper, but uses the D2 arrays and a "_D2" label suffix.
        /// </summary>
        private void AddtoCurveList_graphPane_D2(ref ZedGraph.GraphPane graphPane, SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                string slot_str = e_slotX.ToString();
                string label_str = slot_str.Substring(slot_str.Length - 1) + "_D2";
                int index = (int)e_slotX;

                MultiSlot_lineItem_D2[index] = graphPane.AddCurve(label_str,
                                                                      MultiSlot_rplist_D2[index], Multislot_Curve_Color_D2[index], SymbolType.None);

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + e);

            }
        }
        /// <summary>
        /// Adds the labelled raw S1 curve and then an unlabelled filter curve with the same color.
        /// This order and the empty label are what RemoveFromCurvelist depends on to remove both
        /// with a single label.
        /// </summary>
        private void AddtoCurveList_graphPane_S1(ref ZedGraph.GraphPane graphPane, SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                string slot_str = e_slotX.ToString();
                string label_str = GetSensorName(slot_str.Substring(slot_str.Length - 1))+"_S1";
                int index = (int)e_slotX;

                MultiSlot_lineItem_S1[index] = graphPane.AddCurve(label_str,
                                                                      MultiSlot_rplist_S1[index], Multislot_Curve_Color_S1[index], SymbolType.None);
                // The empty label keeps the filter curve out of label lookups. It can only be
                // found as the neighbour of its raw curve.
                MultiSlot_lineItem_S1_Filter[index] = graphPane.AddCurve("",
                                                                      MultiSlot_rplist_S1_Filter[index], Multislot_Curve_Color_S1[index], SymbolType.None);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + e);

            }
        }
        /// <summary>
        /// Same pairing as S1: the labelled raw S2 curve first, then its unlabelled filter curve
        /// with the same color, so removing "&lt;sensor&gt;_S2" also removes the filter curve that
        /// follows it.
        /// </summary>
        private void AddtoCurveList_graphPane_S2(ref ZedGraph.GraphPane graphPane, SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                string slot_str = e_slotX.ToString();
                string label_str = GetSensorName(slot_str.Substring(slot_str.Length - 1)) + "_S2";
                int index = (int)e_slotX;

                MultiSlot_lineItem_S2[index] = graphPane.AddCurve(label_str,
                                                                      MultiSlot_rplist_S2[index], Multislot_Curve_Color_S2[index], SymbolType.None);
                MultiSlot_lineItem_S2_Filter[index] = graphPane.AddCurve("",
                                                                      MultiSlot_rplist_S2_Filter[index], Multislot_Curve_Color_S2[index], SymbolType.None);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + e);

            }
        }
        /// <summary>
        /// Adds slot e_slotX's L1 curve labelled by the last character plus "_L1", stores its
        /// LineItem by SLOTX index and logs any failure.
        /// </summary>
        private void AddtoCurveList_graphPane_L1(ref ZedGraph.GraphPane graphPane, SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                string slot_str = e_slotX.ToString();
                string label_str = slot_str.Substring(slot_str.Length - 1) + "_L1";
                int index = (int)e_slotX;

                MultiSlot_lineItem_L1[index] = graphPane.AddCurve(label_str,
                                                                      MultiSlot_rplist_L1[index], Multislot_Curve_Color_L1[index], SymbolType.None);

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + e);

            }
        }
        /// <summary>
        /// Same as the L1 helper, but uses the L2 arrays and a "_L2" label suffix.
        /// </summary>
        private void AddtoCurveList_graphPane_L2(ref ZedGraph.GraphPane graphPane, SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                string slot_str = e_slotX.ToString();
                string label_str = slot_str.Substring(slot_str.Length - 1) + "_L2";
                int index = (int)e_slotX;

                MultiSlot_lineItem_L2[index] = graphPane.AddCurve(label_str,
                                                                      MultiSlot_rplist_L2[index], Multislot_Curve_Color_L2[index], SymbolType.None);

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + e);

            }
        }

    }
}
