/*
 * Builds, sizes and reconfigures the multi-slot ZedGraph plots of this view, which sit inside
 * flowLayoutPanel1 and are tracked in graphcontrol_list together with their pane, slot list, axis
 * flags and rolling buffer size. Curve data lives in per-slot arrays (MultiSlot_lineItem_* and
 * MultiSlot_plist_*), indexed by slot and shared by every graph. create_graphControl attaches the
 * same context-menu handlers to every graph. Each handler scans graphcontrol_list, acts on the
 * graphs whose changed flag the menu set, and then clears that flag. MS_GraphDeinit empties the
 * curves and restores the default scale, then calls SetYAxisIndex to put back the axis chosen for
 * each slot.
 */
namespace Analog.Views
{
    using Analog.DriverClasses;
    using Analog.NetworkTransferClass;
    using MetroFramework;
    using MetroFramework.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Configuration;
    using System.Drawing;
    using System.IO.Ports;
    using System.Windows.Forms;
    using ZedGraph;

    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Maps a GRAPH_CONTROLS value to one of twelve designer ZedGraphControl fields and returns
        /// it with its GraphPane through the ref parameters.
        /// </summary>
        private void getGraphControlElement(GRAPH_CONTROLS e_graphcontrol,
            ref ZedGraphControl graphcontrol,
            ref GraphPane graphPane)
        {
            switch (e_graphcontrol)
            {
                case GRAPH_CONTROLS.GRAPH_CONTROL_1:
                    graphcontrol = zedGraphControl1;
                    // The pane is also stored in the matching graphpaneN field, so later code that
                    // reads that field sees the same pane object that the caller received.
                    graphPane = graphpane1 = zedGraphControl1.GraphPane;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_2:
                    graphcontrol = zedGraphControl2;
                    graphPane = graphpane2 = zedGraphControl2.GraphPane;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_3:
                    graphcontrol = zedGraphControl3;
                    graphPane = graphpane3 = zedGraphControl3.GraphPane;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_4:
                    graphcontrol = zedGraphControl4;
                    graphPane = graphpane4 = zedGraphControl4.GraphPane;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_5:
                    graphcontrol = zedGraphControl5;
                    graphPane = graphpane5 = zedGraphControl5.GraphPane;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_6:
                    graphcontrol = zedGraphControl6;
                    graphPane = graphpane6 = zedGraphControl6.GraphPane;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_7:
                    graphcontrol = zedGraphControl7;
                    graphPane = graphpane7 = zedGraphControl7.GraphPane;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_8:
                    graphcontrol = zedGraphControl8;
                    graphPane = graphpane8 = zedGraphControl8.GraphPane;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_9:
                    graphcontrol = zedGraphControl9;
                    graphPane = graphpane9 = zedGraphControl9.GraphPane;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_10:
                    graphcontrol = zedGraphControl10;
                    graphPane = graphpane10 = zedGraphControl10.GraphPane;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_11:
                    graphcontrol = zedGraphControl11;
                    graphPane = graphpane11 = zedGraphControl11.GraphPane;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_12:
                    graphcontrol = zedGraphControl12;
                    graphPane = graphpane12 = zedGraphControl12.GraphPane;
                    break;
                // For a value outside the twelve listed cases, both outputs are set to null, so
                // callers must check before using them.
                default:
                    graphcontrol = null;
                    graphPane = null;
                    break;
            }
        }

        /// <summary>
        /// The control is added to flowLayoutPanel1 before any setting is applied, so it is already
        /// parented when its defaults and event handlers are set.
        /// </summary>
        private void create_graphControl(ref ZedGraphControl graphcontrol)
        {
            try
            {
                flowLayoutPanel1.Controls.Add(graphcontrol);
                // The decimal(int[]) constructor takes the low, middle and high 32-bit parts plus
                // a flags word. With zero middle, high and flags, this value is exactly 470. The
                // same form gives 1000, 10000 and 500 below.
                graphcontrol.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
                // The flag defaults set here choose auto scaling, a medium line, count units and a
                // sample-based X scale. All "changed" flags start false, because the shared
                // handlers treat a true flag as the sign that this control's menu was used.
                graphcontrol.IsAutoScaleEnabled = true;
                graphcontrol.IsCapacitanceEnabled = true;
                graphcontrol.IsCapacitanceValueChanged = false;
                graphcontrol.IsCapOptionEnabled = true;
                graphcontrol.IsCTRUnitEnabled = false;
                graphcontrol.IsLineMedium = true;
                graphcontrol.IsLineThick = false;
                graphcontrol.IsLineThin = false;
                graphcontrol.IsLineWidthEnabled = false;
                graphcontrol.IsLineWidthCheckedChanged = false;
                graphcontrol.IsManualScaleEnabled = false;
                graphcontrol.IsMoreOptionEnabled = true;
                graphcontrol.IsOffsetEnabled = true;
                graphcontrol.IsQoffset = false;
                graphcontrol.IsOffsetCheckedChanged = false;
                graphcontrol.IsSampleCountEnabled = true;
                graphcontrol.IsSampleCountChanged = false;
                graphcontrol.IsScaleAuto = true;
                graphcontrol.IsScaleManual = false;
                graphcontrol.IsScaleSamples = true;
                graphcontrol.IsScaleSeconds = false;
                graphcontrol.IsStatsOffset = false;
                graphcontrol.IsStatsOffsetEnabled = false;
                graphcontrol.IsUnitCount = true;
                graphcontrol.IsUnitCTR = false;
                graphcontrol.IsUnitEnabled = true;
                graphcontrol.IsUnitPTR = false;
                graphcontrol.IsUnituV = false;
                graphcontrol.IsuVUnitEnabled = true;
                graphcontrol.IsXAxisEnabled = true;
                graphcontrol.IsYAxisEnabled = true;
                graphcontrol.IsExportToClipBoard = false;
                graphcontrol.Location = new System.Drawing.Point(3, 3);
                // Every control configured here gets the same Name.
                graphcontrol.Name = "zedGraphControl1";
                graphcontrol.SampleCountValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
                graphcontrol.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
                graphcontrol.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
                graphcontrol.ScrollGrace = 0;
                graphcontrol.ScrollMaxX = 0;
                graphcontrol.ScrollMaxY = 0;
                graphcontrol.ScrollMaxY2 = 0;
                graphcontrol.ScrollMinX = 0;
                graphcontrol.ScrollMinY = 0;
                graphcontrol.ScrollMinY2 = 0;
                graphcontrol.showOffset = true;
                graphcontrol.showUnit = true;
                graphcontrol.Size = new System.Drawing.Size(824, 260);
                graphcontrol.TabIndex = 0;

                // All controls share these handlers. A handler cannot tell from its arguments
                // which graph raised the event, so it finds the graph through the per-control
                // changed flags instead. Calling this method twice on the same control subscribes
                // each handler twice.
                graphcontrol.ContextMenuExportToClipboard += zedGraph_multislot_ContextMenuExportToClipboard;
                // Both the samples and the seconds scale items go to one handler, which reads
                // IsScaleSeconds on each graph to decide which title to show.
                graphcontrol.ContextMenuScaleSamples += zedGraph_Multislot_ContextMenuScaleChanged;
                graphcontrol.ContextMenuScaleSeconds += zedGraph_Multislot_ContextMenuScaleChanged;

                graphcontrol.ContextMenuUnitCount += zedGraph_Multislot_ContextMenuUnitChanged;
                graphcontrol.ContextMenuUnituV += zedGraph_Multislot_ContextMenuUnitChanged;

                graphcontrol.ContextMenuSampleCount += zedGraph_Multislot_ContextMenuSampleCountChanged;

                graphcontrol.ContextMenuLineThin += new ZedGraphControl.ContextMenuLineThinEventHandler(this.zedGraph_MultiSlot_ContextMenuLineWidth);
                graphcontrol.ContextMenuLineMedium += new ZedGraphControl.ContextMenuLineMediumEventHandler(this.zedGraph_MultiSlot_ContextMenuLineWidth);
                graphcontrol.ContextMenuLineThick += new ZedGraphControl.ContextMenuLineThickEventHandler(this.zedGraph_MultiSlot_ContextMenuLineWidth);

                graphcontrol.ContextMenuQoffset += new ZedGraphControl.ContextMenuQoffsetEventHandler(this.zedGraph_MultiSlot_ContextMenuOffset);
                graphcontrol.ContextMenuStatsOffset += new ZedGraphControl.ContextMenuStatsoffsetEventHandler(this.zedGraph_MultiSlot_ContextMenuOffset);
                graphcontrol.ContextMenuCapacitance += new ZedGraphControl.ContextMenuCapacitanceEventHandler(this.zedGraph_MultiSlot_ContextMenuCapacitance);

                // The line width menu is only usable when the driver reports that play has been
                // clicked. SetLineWidthEnabled changes this later for all graphs at once.
                if (m_driverclass.is_spo2_playclicked)
                {
                    graphcontrol.IsLineWidthEnabled = true;
                }
                else
                {
                    graphcontrol.IsLineWidthEnabled = false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return;
            }
        }

        /// <summary>
        /// Gives every control in the panel the same size. The width is the panel's client width
        /// minus 10. The height depends on the window state and on how many graphs exist.
        /// </summary>
        private void ResizeGraphControl()
        {
            int width = flowLayoutPanel1.ClientSize.Width - 10;
            int height = flowLayoutPanel1.ClientSize.Height - 10;


            try
            {
                // When maximized, up to three graphs share the height. For a client height of 910,
                // the base height is 900: with 5 graphs each is 300, and with 2 graphs each is
                // 450.
                if (WindowState == FormWindowState.Maximized)
                {
                    if (graphcontrol_list.Count > 3)
                    {
                        height = height / 3;
                    }
                    else
                    {
                        height = height / graphcontrol_list.Count;
                    }
                }
                else
                {
                    // When not maximized, two or more graphs each take half the height, so some
                    // may need scrolling. A single graph keeps the full height.
                    if (graphcontrol_list.Count > 1)
                    {
                        height = height / 2;
                    }
                }
                // Layout is suspended during the loop so the panel lays out once, after all sizes
                // are set, instead of once per control.
                flowLayoutPanel1.SuspendLayout();
                // The loop resizes every control in flowLayoutPanel1, not only the entries in
                // graphcontrol_list, although the row count comes from graphcontrol_list.Count.
                foreach (Control graphControl in flowLayoutPanel1.Controls)
                {
                    graphControl.Width = width;
                    graphControl.Height = height;
                }
                flowLayoutPanel1.ResumeLayout();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ResizeGraphControl API = " + e);
            }
        }

        /// <summary>
        /// Returns the smallest integer value among the given SLOTX enum entries. For entries with
        /// values 4 and 2, the result is 2. A null or empty list returns the starting value 11.
        /// </summary>
        private int getLowestSlotIndex(List<HighLevelADPDCL.SLOTX> lst_slotX)
        {
            int lowestindex = 11;
            if (lst_slotX != null)
            {
                foreach (HighLevelADPDCL.SLOTX slotX in lst_slotX)
                {
                    int m_index = (int)slotX;
                    if (lowestindex > m_index)
                    {
                        lowestindex = m_index;
                    }
                }
            }
            return lowestindex;
        }

        /// <summary>
        /// Clears all plotted data and returns every graph to its default scale of 500 to 10000. It
        /// then sends each curve back to axis 1 before reapplying the axis chosen for each slot.
        /// </summary>
        private void MS_GraphDeinit()
        {
            try
            {
                for (int index = 0; index < graphcontrol_list.Count; index++)
                {
                    // The count is read once before the loop. Clear on a curve empties its points
                    // but leaves the curve in the list, so the count stays the same.
                    for (int listindex = 0, count = graphcontrol_list[index].graphpaneX.CurveList.Count; listindex < count; listindex++)
                    {
                        graphcontrol_list[index].graphpaneX.CurveList[listindex].Clear();
                    }

                    // The per-slot curve and point-list arrays are shared by all graphs, so they
                    // are cleared again on every pass of the outer loop. Null-conditional calls
                    // skip slots that never got a curve.
                    for (int i = 0; i < NO_OF_SLOTS; i++)
                    {
                        MultiSlot_lineItem_D1[i]?.Clear();
                        MultiSlot_plist_D1[i]?.Clear();

                        MultiSlot_lineItem_D2[i]?.Clear();
                        MultiSlot_plist_D2[i]?.Clear();

                        MultiSlot_lineItem_S1[i]?.Clear();
                        MultiSlot_plist_S1[i]?.Clear();

                        MultiSlot_lineItem_S2[i]?.Clear();
                        MultiSlot_plist_S2[i]?.Clear();

                        MultiSlot_lineItem_S1_Filter[i]?.Clear();
                        MultiSlot_plist_S1_Filter[i]?.Clear();

                        MultiSlot_lineItem_S2_Filter[i]?.Clear();
                        MultiSlot_plist_S2_Filter[i]?.Clear();

                        MultiSlot_lineItem_L1[i]?.Clear();
                        MultiSlot_plist_L1[i]?.Clear();

                        MultiSlot_lineItem_L2[i]?.Clear();
                        MultiSlot_plist_L2[i]?.Clear();
                    }

                    // Resetting both rolling counters makes new samples start again from the left
                    // edge of the X axis.
                    graphcontrol_list[index].x1_RollingCounter = 0;
                    graphcontrol_list[index].x2_RollingCounter = 0;

                    graphcontrol_list[index].graphControlX.ScaleMinValue = 500;
                    graphcontrol_list[index].graphControlX.ScaleMaxValue = 10000;

                    // Every existing curve is first moved to Y axis index 1. SetYAxisIndex then
                    // moves back only the curves whose slot checkbox is not OFF.
                    for (int slotindex = 0; slotindex < NO_OF_SLOTS; slotindex++)
                    {
                        if (MultiSlot_lineItem_D1[slotindex] != null)
                        {
                            MultiSlot_lineItem_D1[slotindex].YAxisIndex = 1;
                        }

                        if (MultiSlot_lineItem_D2[slotindex] != null)
                        {
                            MultiSlot_lineItem_D2[slotindex].YAxisIndex = 1;
                        }

                        if (MultiSlot_lineItem_S1[slotindex] != null)
                        {
                            MultiSlot_lineItem_S1[slotindex].YAxisIndex = 1;
                            // The filtered S1 and S2 curves are moved together with their raw
                            // curve. Only the raw curve's array entry is null-checked.
                            MultiSlot_lineItem_S1_Filter[slotindex].YAxisIndex = 1;
                        }

                        if (MultiSlot_lineItem_S2[slotindex] != null)
                        {
                            MultiSlot_lineItem_S2[slotindex].YAxisIndex = 1;
                            MultiSlot_lineItem_S2_Filter[slotindex].YAxisIndex = 1;
                        }

                        if (MultiSlot_lineItem_L1[slotindex] != null)
                        {
                            MultiSlot_lineItem_L1[slotindex].YAxisIndex = 1;
                        }

                        if (MultiSlot_lineItem_L2[slotindex] != null)
                        {
                            MultiSlot_lineItem_L2[slotindex].YAxisIndex = 1;
                        }
                    }
                    // SetYAxisIndex works on all slots, not on this graph alone, so it runs once
                    // for each graph in the list.
                    SetYAxisIndex();

                    // RestoreScale returns the pane to its stored scale. AxisChange then
                    // recalculates the axes for the new data range, and Invalidate asks for a
                    // repaint.
                    graphcontrol_list[index].graphControlX.RestoreScale(graphcontrol_list[index].graphpaneX);
                    graphcontrol_list[index].graphControlX.AxisChange();
                    graphcontrol_list[index].graphControlX.Invalidate();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GraphDeinit API = " + e);
            }
        }

        /// <summary>
        /// Recalculates the axes of every graph and marks each one for repaint. Data is not
        /// changed.
        /// </summary>
        private void RefreshGraphAxis()
        {
            for (int index = 0; index < graphcontrol_list.Count; index++)
            {
                graphcontrol_list[index].graphControlX.AxisChange();
                graphcontrol_list[index].graphControlX.Invalidate();
            }
        }

        /// <summary>
        /// Handler for both scale menu items. It only updates the X axis titles, and any exception
        /// is written to the console.
        /// </summary>
        private void zedGraph_Multislot_ContextMenuScaleChanged(object sender, EventArgs e)
        {
            try
            {
                initXAxisOnzedgraphMultiSlotMenuClicked(sender, GraphType.None);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return;
            }
        }

        /// <summary>
        /// For every graph with the x1 axis enabled, swaps the word in the X axis title to match
        /// its IsScaleSeconds flag. String.Replace leaves the title unchanged if the word is
        /// missing. The sender and graph type arguments are not used.
        /// </summary>
        private void initXAxisOnzedgraphMultiSlotMenuClicked(object sender, GraphType eGraphType)
        {
            string strXAxisTitle;
            for (int index = 0; index < graphcontrol_list.Count; index++)
            {
                if (graphcontrol_list[index].is_x1Axis_enabled == true)
                {
                    if (graphcontrol_list[index].graphControlX.IsScaleSeconds)
                    {
                        strXAxisTitle = graphcontrol_list[index].graphpaneX.XAxis.Title.Text;
                        strXAxisTitle = strXAxisTitle.Replace("Samples", "Seconds");
                        graphcontrol_list[index].graphpaneX.XAxis.Title.Text = strXAxisTitle;
                    }
                    else
                    {
                        strXAxisTitle = graphcontrol_list[index].graphpaneX.XAxis.Title.Text;
                        strXAxisTitle = strXAxisTitle.Replace("Seconds", "Samples");
                        graphcontrol_list[index].graphpaneX.XAxis.Title.Text = strXAxisTitle;
                    }
                }
            }
        }

        /// <summary>
        /// The wait cursor is shown while the Y axis titles and the transfer unit type are updated
        /// for all graphs.
        /// </summary>
        private void zedGraph_Multislot_ContextMenuUnitChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                initUnitsOnzedgraphMultislotMenuClicked(sender, GraphType.None);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Relabels the Y axes of every graph with y2 enabled. In uV mode, axes 1 and 2 both get
        /// struV. Otherwise axis 1 gets strAmp and axis 2 gets strFilteredAmp.
        /// </summary>
        private void initUnitsOnzedgraphMultislotMenuClicked(object sender, GraphType eGraphType)
        {
            try
            {
                for (int index = 0; index < graphcontrol_list.Count; index++)
                {
                    if (graphcontrol_list[index].is_y2Axis_enabled == true)
                    {
                        if (graphcontrol_list[index].graphControlX.IsUnituV)
                        {
                            graphcontrol_list[index].graphpaneX.YAxisList[1].Title.Text = struV;
                            graphcontrol_list[index].graphpaneX.YAxisList[2].Title.Text = struV;
                        }
                        else
                        {
                            graphcontrol_list[index].graphpaneX.YAxisList[1].Title.Text = strAmp;
                            graphcontrol_list[index].graphpaneX.YAxisList[2].Title.Text = strFilteredAmp;
                        }
                    }
                }

                // The shared unit type is reset to 0, then set to 1 if any graph is in uV mode.
                // One uV graph is enough to switch the transfer class for all graphs.
                uarttransferclass.unitTypeECG = 0;
                for (int index = 0; index < graphcontrol_list.Count; index++)
                {
                    if (graphcontrol_list[index].graphControlX.IsUnituV)
                    {
                        uarttransferclass.unitTypeECG = 1;
                        break;
                    }
                }
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
                return;
            }
        }

        /// <summary>
        /// Applies a new sample count from the menu's NumericUpDown to each graph that asked for
        /// it, then rebuilds that graph's curves. IsSampleCountChanging is raised for the whole
        /// update and also cleared in the catch, so it does not stay set after a failure.
        /// </summary>
        private void zedGraph_Multislot_ContextMenuSampleCountChanged(object sender, EventArgs e)
        {
            int m_index = 0, m_RollingBufferSize = 0;
            try
            {
                IsSampleCountChanging = true;
                // Get the value of the NumericUpDown control.
                int requestedSampleCount = (int)(sender as NumericUpDown).Value;
                for (int index = 0; index < graphcontrol_list.Count; index++)
                {
                    int sampleCount = requestedSampleCount;
                    // In seconds scaling, the count must be above the data rate. With a data rate
                    // of 100, a request of 50 shows the message, and the graph keeps its current
                    // rolling buffer size.
                    if (graphcontrol_list[index].graphControlX.IsScaleSeconds)
                    {
                        if (sampleCount <= highlevelwindow.datarate)
                        {
                            MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds", "Invalid Sample Count");
                            sampleCount = graphcontrol_list[index].rollingBufferSize_MultiSlot;
                        }
                    }

                    // Only graphs whose menu set IsSampleCountChanged are changed. The flag is
                    // cleared right away so that a later event does not apply to this graph again.
                    if (graphcontrol_list[index].graphControlX.IsSampleCountChanged == true)
                    {
                        graphcontrol_list[index].rollingBufferSize_MultiSlot = sampleCount;
                        graphcontrol_list[index].graphControlX.SampleCountValue = graphcontrol_list[index].rollingBufferSize_MultiSlot;
                        graphcontrol_list[index].graphControlX.IsSampleCountChanged = false;

                        // The curve lists are rebuilt under a lock on this view, for m_index 0
                        // through 3 of the selected graph.
                        lock (this)
                        {
                            for (m_index = 0; m_index < 4; m_index++)
                            {
                                RefreshMultiSlotCurvelist(m_index, sampleCount, graphcontrol_list, index);
                            }
                        }
                    }
                }
                IsSampleCountChanging = false;
            }
            catch (Exception ex)
            {
                IsSampleCountChanging = false;
                Console.WriteLine(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Handles both offset checkboxes. The checkbox Name tells which option changed, and
        /// IsOffsetCheckedChanged tells which graphs asked for it.
        /// </summary>
        private void zedGraph_MultiSlot_ContextMenuOffset(object sender, EventArgs e)
        {
            try
            {
                CheckBox checkBox = (CheckBox)sender;
                for (int index = 0; index < graphcontrol_list.Count; index++)
                {
                    if (graphcontrol_list[index].graphControlX.IsOffsetCheckedChanged == true)
                    {
                        string strSlotId = "";
                        List<HighLevelADPDCL.SLOTX> lst_SlotX = graphcontrol_list[index].slotList;
                        foreach (HighLevelADPDCL.SLOTX slotX in lst_SlotX)
                        {
                            strSlotId = slotX.ToString();
                            // The slot id is the last character of the SLOTX member's name, which
                            // is the form QOffsetEnabledForMultiSlot receives.
                            strSlotId = strSlotId.Substring(strSlotId.Length - 1);
                            if (checkBox.Name == "Qoffset")
                            {
                                if (checkBox.Checked == true)
                                {
                                    graphcontrol_list[index].graphControlX.IsQoffset = true;
                                }
                                else
                                {
                                    graphcontrol_list[index].graphControlX.IsQoffset = false;
                                }
                                ZedGraphControl zedgraphcontrol = graphcontrol_list[index].graphControlX;
                                QOffsetEnabledForMultiSlot(ref zedgraphcontrol, checkBox.Checked, strSlotId);
                            }
                            else if (checkBox.Name == "statsOffset")
                            {
                                // updateNullOffsetStatus gets no graph or slot, so it runs once
                                // for each slot in the list with the same value.
                                if (checkBox.Checked == true)
                                {
                                    updateNullOffsetStatus(true);
                                }
                                else
                                {
                                    updateNullOffsetStatus(false);
                                }
                            }
                            else
                            {
                                graphcontrol_list[index].graphControlX.IsQoffset = false;
                                graphcontrol_list[index].graphControlX.IsStatsOffset = false;
                            }
                            // The flag is cleared inside the slot loop. The outer check has
                            // already passed at that point, so the remaining slots of this graph
                            // are still handled.
                            graphcontrol_list[index].graphControlX.IsOffsetCheckedChanged = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Applies the chosen line width to every slot of each graph that asked for it. The width
        /// starts at 0 and is only set when the radio button that raised the event is checked.
        /// </summary>
        private void zedGraph_MultiSlot_ContextMenuLineWidth(object sender, EventArgs e)
        {
            int lineWidth = 0; int m_SlotIndex = 0;
            RadioButton radioButton = (RadioButton)sender;
            try
            {
                for (int index = 0; index < graphcontrol_list.Count; index++)
                {
                    if (graphcontrol_list[index].graphControlX.IsLineWidthCheckedChanged == true)
                    {
                        // All three width flags are cleared first, so at most one is true after
                        // the radio button is checked below.
                        graphcontrol_list[index].graphControlX.IsLineThin = false;
                        graphcontrol_list[index].graphControlX.IsLineMedium = false;
                        graphcontrol_list[index].graphControlX.IsLineThick = false;

                        if (radioButton.Name == "Thin")
                        {
                            if (radioButton.Checked == true)
                            {
                                lineWidth = (int)linewidth.Thin; //1
                                graphcontrol_list[index].graphControlX.IsLineThin = true;
                            }
                        }
                        else if (radioButton.Name == "Medium")
                        {
                            if (radioButton.Checked == true)
                            {
                                lineWidth = (int)linewidth.Medium; //2
                                graphcontrol_list[index].graphControlX.IsLineMedium = true;
                            }
                        }
                        else
                        {
                            if (radioButton.Checked == true)
                            {
                                lineWidth = (int)linewidth.Thick; //3
                                graphcontrol_list[index].graphControlX.IsLineThick = true;
                            }
                        }
                        graphcontrol_list[index].graphControlX.IsLineWidthCheckedChanged = false;

                        // For each slot of the graph, the slot enum is turned into a driver slot
                        // index through GetSlot and GetSlotIndex, and the width is applied to that
                        // slot's curves.
                        if (graphcontrol_list[index].is_x1Axis_enabled == true)
                        {

                            string strSlotId = "";
                            List<HighLevelADPDCL.SLOTX> lst_SlotX = graphcontrol_list[index].slotList;
                            foreach (HighLevelADPDCL.SLOTX slotX in lst_SlotX)
                            {
                                strSlotId = slotX.ToString();
                                strSlotId = strSlotId.Substring(strSlotId.Length - 1);
                                M2M2UARTTransferClass.COOLIDGE_SLOT slot = m2muarttransferclass.GetSlot(strSlotId);
                                m_SlotIndex = m_driverclass.GetSlotIndex(slot);
                                SetLineWidthMultislotGraph(lineWidth, m_SlotIndex);
                            }
                        }
                        // If both x1 and x2 are enabled, each slot gets the same width twice.
                        if (graphcontrol_list[index].is_x2Axis_enabled == true)
                        {
                            string strSlotId = "";
                            List<HighLevelADPDCL.SLOTX> lst_SlotX = graphcontrol_list[index].slotList;
                            foreach (HighLevelADPDCL.SLOTX slotX in lst_SlotX)
                            {
                                strSlotId = slotX.ToString();
                                strSlotId = strSlotId.Substring(strSlotId.Length - 1);
                                M2M2UARTTransferClass.COOLIDGE_SLOT slot = m2muarttransferclass.GetSlot(strSlotId);
                                m_SlotIndex = m_driverclass.GetSlotIndex(slot);
                                SetLineWidthMultislotGraph(lineWidth, m_SlotIndex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Reads the character just before the first ')' in the slot name, maps it to a driver
        /// slot, and divides that slot's sample index by 6. For a name ending in "(3)", the
        /// character used is "3".
        /// </summary>
        private int GetSlotIndex(string slotName)
        {
            Int32 positionOfChar = 0;
            int slotId = 0;
            try
            {
                // If there is no ')', IndexOf returns -1 and Substring gets -2, which throws. The
                // exception is caught, and the method returns 0.
                positionOfChar = slotName.IndexOf(')');
                slotName = slotName.Substring(positionOfChar - 1, 1);
                String strSlotId = "SLOT_" + slotName;

                M2M2UARTTransferClass.COOLIDGE_SLOT slot = uarttransferclass.GetSlot(slotName);
                slotId = m_driverclass.GetCoolidgeSampleIndex(slot) / 6;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return slotId;
        }

        /// <summary>
        /// Sets the line width menu state on every graph in the list, matching the play-state check
        /// made in create_graphControl.
        /// </summary>
        private void SetLineWidthEnabled(bool enable)
        {
            for (int index = 0; index < graphcontrol_list.Count; index++)
            {
                graphcontrol_list[index].graphControlX.IsLineWidthEnabled = enable;
            }
        }

        /// <summary>
        /// Pushes the capacitance chosen in the menu into the high-level window and the UART
        /// transfer class, re-reads the uV adjustment setting, and then shows the new value on
        /// every graph.
        /// </summary>
        private void zedGraph_MultiSlot_ContextMenuCapacitance(object sender, EventArgs e)
        {
            // Get the value of the NumericUpDown control.
            decimal Capacitancevalue = (sender as NumericUpDown).Value;
            try
            {
                highlevelwindow = HighLevelADPDCL.Instance;
                highlevelwindow.constantCap = (double)(double)Capacitancevalue;
                uarttransferclass.uVCap = highlevelwindow.constantCap;

                strKadjust = ConfigurationManager.AppSettings["uV_K_ADJUST"];
                uarttransferclass.uVKadjust = Convert.ToDouble(strKadjust);

                for (int index = 0; index < graphcontrol_list.Count; index++)
                {
                    graphcontrol_list[index].graphControlX.CapacitanceValue = Capacitancevalue;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Each slot owns six consecutive checkboxes in slot_List: D1, S1, L1, D2, S2 and L2, at
        /// offsets 0 to 5. For slot index 2, these are entries 12 to 17. A curve whose checkbox is
        /// not OFF gets the Y axis index given by the checkbox state's integer value.
        /// </summary>
        private void SetYAxisIndex()
        {
            for (int index = 0; index < NO_OF_SLOTS; index++)
            {
                if (slot_List[index * 6].CheckboxState != bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF)
                {
                    if (MultiSlot_lineItem_D1[index] != null)
                        MultiSlot_lineItem_D1[index].YAxisIndex = (int)slot_List[index * 6].CheckboxState;
                }
                if (slot_List[index * 6 + 1].CheckboxState != bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF)
                {
                    if (MultiSlot_lineItem_S1[index] != null)
                    {
                        // Plot selection 1 leaves the raw S1 curve unchanged. The filtered curve
                        // is positioned instead.
                        if (cmb_plotSelection.SelectedIndex != 1)
                        {
                            MultiSlot_lineItem_S1[index].YAxisIndex = (int)slot_List[index * 6 + 1].CheckboxState;
                        }
                    }
                }
                if (slot_List[index * 6 + 1].CheckboxState != bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF)
                {
                    if (MultiSlot_lineItem_S1_Filter[index] != null)
                    {
                        // With selection 1, the filtered curve takes the checkbox axis, and it is
                        // taken off Y2 unless the state is ON. Selection 2 always puts it on axis
                        // 2. Any other selection leaves it unchanged.
                        if (cmb_plotSelection.SelectedIndex == 1)
                        {
                            if (slot_List[index * 6 + 1].CheckboxState != bitmapeditor.CheckBox_ThreeState.CheckBox_State.ON)
                            {
                                MultiSlot_lineItem_S1_Filter[index].IsY2Axis = false;
                            }
                            MultiSlot_lineItem_S1_Filter[index].YAxisIndex = (int)slot_List[index * 6 + 1].CheckboxState;
                        }
                        else if (cmb_plotSelection.SelectedIndex == 2)
                        {
                            MultiSlot_lineItem_S1_Filter[index].YAxisIndex = 2;
                        }
                    }
                }

                if (slot_List[index * 6 + 2].CheckboxState != bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF)
                {
                    if (MultiSlot_lineItem_L1[index] != null)
                        MultiSlot_lineItem_L1[index].YAxisIndex = (int)slot_List[index * 6 + 2].CheckboxState;
                }
                if (slot_List[index * 6 + 3].CheckboxState != bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF)
                {
                    if (MultiSlot_lineItem_D2[index] != null)
                        MultiSlot_lineItem_D2[index].YAxisIndex = (int)slot_List[index * 6 + 3].CheckboxState;
                }
                if (slot_List[index * 6 + 4].CheckboxState != bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF)
                {
                    if (MultiSlot_lineItem_S2[index] != null)
                    {
                        // S2 and its filtered curve follow the same plot selection rules as S1,
                        // using checkbox offset 4.
                        if (cmb_plotSelection.SelectedIndex != 1)
                        {
                            MultiSlot_lineItem_S2[index].YAxisIndex = (int)slot_List[index * 6 + 4].CheckboxState;
                        }
                    }

                }

                if (slot_List[index * 6 + 4].CheckboxState != bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF)
                {
                    if (MultiSlot_lineItem_S2_Filter[index] != null)
                    {
                        if (cmb_plotSelection.SelectedIndex == 1)
                        {
                            if (slot_List[index * 6 + 4].CheckboxState != bitmapeditor.CheckBox_ThreeState.CheckBox_State.ON)
                            {
                                MultiSlot_lineItem_S2_Filter[index].IsY2Axis = false;
                            }
                            MultiSlot_lineItem_S2_Filter[index].YAxisIndex = (int)slot_List[index * 6 + 4].CheckboxState;
                        }
                        else if (cmb_plotSelection.SelectedIndex == 2)
                        {
                            MultiSlot_lineItem_S2_Filter[index].YAxisIndex = 2;
                        }
                    }
                }


                if (slot_List[index * 6 + 5].CheckboxState != bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF)
                {
                    if (MultiSlot_lineItem_L2[index] != null)
                        MultiSlot_lineItem_L2[index].YAxisIndex = (int)slot_List[index * 6 + 5].CheckboxState;
                }

            }
        }

        /// <summary>
        /// Removes all graph controls from the panel. The null-conditional operators make this a
        /// no-op when the panel or its collection is absent.
        /// </summary>
        public void RemoveflowLayout_GraphControls()
        {
            flowLayoutPanel1?.Controls?.Clear();
        }

        /// <summary>
        /// Runs the UDP UI update with the given state on the thread that owns the view.
        /// </summary>
        private void StreamRawDataUDP(byte state)
        {
            if (ssTemplateView.InvokeRequired)
            {
                // Off the UI thread the update is marshalled through the stream delegate.
                Invoke(m_udp.StreamDelValue, new object[] { state });
            }
            else
            {
                UDP_UIUpdate(state);
            }
        }

        /// <summary>
        /// Forwards a register write to the high-level window, and raises the sample-rate-changed
        /// delegate only if the write left entries in Dec_ControlList. The list is then emptied so
        /// the next write starts from an empty list. The method returns true in every case that
        /// completes.
        /// </summary>
        protected override bool udp_write_update(ref DriverClass.CurrentView currentview, int address, int value)
        {
            var reg = address.ToString("X");
            highlevelwindow.udp_write_update(address, value);
            if (highlevelwindow.Dec_ControlList.Count != 0)
            {
                highlevelwindow.del_OnSampleRateChanged?.Invoke();
            }
            highlevelwindow.Dec_ControlList.Clear();
            return true;
        }
    }
}
