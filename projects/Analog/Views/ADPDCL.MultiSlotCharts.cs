/*
 * Manages the multi-slot chart area of the ADPDCL view. It maps chart identifiers to ZedGraph
 * controls and creates, sizes and resets the charts in flowLayoutPanel1. It also reacts to each
 * chart's context menu: scale, unit, sample count, offset, line width and capacitance. Several
 * menu events share one handler, which loops over graphcontrol_list and acts only on charts whose
 * matching "changed" flag is set, then clears that flag. Shared state includes graphcontrol_list,
 * the per-slot MultiSlot_lineItem_* and MultiSlot_plist_* arrays, slot_List (six entries per
 * slot), highlevelwindow and uarttransferclass. Most handlers catch exceptions and only write them
 * to the console.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Linq;
using ZedGraph;
using Analog.DriverClasses;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Register;
using Accord.Math;

namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        #region UI GRAPH CONTROLS

        /// <summary>
        /// Returns the control for one of the twelve chart identifiers and its GraphPane through
        /// the ref parameters. It also caches that pane in the matching graphpaneN field. Any other
        /// enum value sets both outputs to null and caches nothing, so callers must null-check
        /// before use.
        /// </summary>
        private void getGraphControlElement(GRAPH_CONTROLS e_graphcontrol, ref ZedGraphControl graphcontrol, ref GraphPane graphPane)
        {
            switch (e_graphcontrol)
            {
                case GRAPH_CONTROLS.GRAPH_CONTROL_1:
                    graphcontrol = zedGraphControl1;
                    // The chained assignment gives the ref parameter and the cached field the same
                    // pane object.
                    this.graphpane1 = graphPane = zedGraphControl1.GraphPane;
                    break;

                case GRAPH_CONTROLS.GRAPH_CONTROL_2:
                    graphcontrol = zedGraphControl2;
                    this.graphpane2 = graphPane = zedGraphControl2.GraphPane;
                    break;

                case GRAPH_CONTROLS.GRAPH_CONTROL_3:
                    graphcontrol = zedGraphControl3;
                    this.graphpane3 = graphPane = zedGraphControl3.GraphPane;
                    break;

                case GRAPH_CONTROLS.GRAPH_CONTROL_4:
                    graphcontrol = zedGraphControl4;
                    this.graphpane4 = graphPane = zedGraphControl4.GraphPane;
                    break;

                case GRAPH_CONTROLS.GRAPH_CONTROL_5:
                    graphcontrol = zedGraphControl5;
                    this.graphpane5 = graphPane = zedGraphControl5.GraphPane;
                    break;

                case GRAPH_CONTROLS.GRAPH_CONTROL_6:
                    graphcontrol = zedGraphControl6;
                    this.graphpane6 = graphPane = zedGraphControl6.GraphPane;
                    break;

                case GRAPH_CONTROLS.GRAPH_CONTROL_7:
                    graphcontrol = zedGraphControl7;
                    this.graphpane7 = graphPane = zedGraphControl7.GraphPane;
                    break;

                case GRAPH_CONTROLS.GRAPH_CONTROL_8:
                    graphcontrol = zedGraphControl8;
                    this.graphpane8 = graphPane = zedGraphControl8.GraphPane;
                    break;

                case GRAPH_CONTROLS.GRAPH_CONTROL_9:
                    graphcontrol = zedGraphControl9;
                    this.graphpane9 = graphPane = zedGraphControl9.GraphPane;
                    break;

                case GRAPH_CONTROLS.GRAPH_CONTROL_10:
                    graphcontrol = zedGraphControl10;
                    this.graphpane10 = graphPane = zedGraphControl10.GraphPane;
                    break;

                case GRAPH_CONTROLS.GRAPH_CONTROL_11:
                    graphcontrol = zedGraphControl11;
                    this.graphpane11 = graphPane = zedGraphControl11.GraphPane;
                    break;

                case GRAPH_CONTROLS.GRAPH_CONTROL_12:
                    graphcontrol = zedGraphControl12;
                    this.graphpane12 = graphPane = zedGraphControl12.GraphPane;
                    break;

                default:
                    graphcontrol = null;
                    graphPane = null;
                    break;
            }

        }
        #endregion
        /// <summary>
        /// Adds the control to flowLayoutPanel1 and then sets its defaults: auto scale, X axis in
        /// samples, count unit, medium line, sample count 1000, manual range 500 to 10000 and
        /// capacitance 470. It then subscribes the multi-slot menu handlers. An exception part-way
        /// through is only logged, and the control stays in the panel.
        /// </summary>
        private void create_graphControl(ref ZedGraphControl graphcontrol)
        {
            try
            {
                flowLayoutPanel1.Controls.Add(graphcontrol);

                // The decimal(int[]) constructor takes lo, mid, hi and flags words, so {470, 0, 0,
                // 0} is the value 470 with scale 0. The same pattern gives 1000, 10000 and 500
                // below.
                graphcontrol.CapacitanceValue = new decimal(new int[]
                {
                     470,
                     0,
                     0,
                     0
                 });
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
                graphcontrol.IsStatsOffsetEnabled = true;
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
                // Every control configured here gets this same Name, so the charts cannot be told
                // apart by Name.
                graphcontrol.Name = "zedGraphControl1";

                graphcontrol.SampleCountValue = new decimal(new int[]
                {
                    1000,
                    0,
                    0,
                    0
                });
                graphcontrol.ScaleMaxValue = new decimal(new int[]
                    {
                    10000,
                    0,
                    0,
                    0
                    });
                graphcontrol.ScaleMinValue = new decimal(new int[]
                {
                    500,
                     0,
                     0,
                     0
                });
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
                // Sample and seconds share one handler, as do count and uV, the three line widths,
                // and the two offsets. Each handler therefore works out the choice from the sender
                // and the chart flags, not from which event fired.
                graphcontrol.ContextMenuExportToClipboard +=
                    new ZedGraphControl.ContextMenuClipBoardEventHandler(zedGraph_multislot_ContextMenuExportToClipboard);
                graphcontrol.ContextMenuScaleSamples +=
                    new ZedGraphControl.ContextMenuScaleSamplesEventHandler(zedGraph_Multislot_ContextMenuScaleChanged);
                graphcontrol.ContextMenuScaleSeconds +=
                    new ZedGraphControl.ContextMenuScaleSecondsEventHandler(zedGraph_Multislot_ContextMenuScaleChanged);
                graphcontrol.ContextMenuUnitCount +=
                    new ZedGraphControl.ContextMenuUnitCountEventHandler(zedGraph_Multislot_ContextMenuUnitChanged);
                graphcontrol.ContextMenuUnituV +=
                    new ZedGraphControl.ContextMenuUnituVEventHandler(zedGraph_Multislot_ContextMenuUnitChanged);
                graphcontrol.ContextMenuSampleCount +=
                    new ZedGraphControl.ContextMenuSampleCountEventHandler(zedGraph_Multislot_ContextMenuSampleCountChanged);
                graphcontrol.ContextMenuLineThin +=
                    new ZedGraphControl.ContextMenuLineThinEventHandler(zedGraph_MultiSlot_ContextMenuLineWidth);
                graphcontrol.ContextMenuLineMedium +=
                    new ZedGraphControl.ContextMenuLineMediumEventHandler(zedGraph_MultiSlot_ContextMenuLineWidth);
                graphcontrol.ContextMenuLineThick +=
                    new ZedGraphControl.ContextMenuLineThickEventHandler(zedGraph_MultiSlot_ContextMenuLineWidth);
                graphcontrol.ContextMenuQoffset +=
                    new ZedGraphControl.ContextMenuQoffsetEventHandler(zedGraph_MultiSlot_ContextMenuOffset);
                graphcontrol.ContextMenuStatsOffset +=
                    new ZedGraphControl.ContextMenuStatsoffsetEventHandler(zedGraph_MultiSlot_ContextMenuOffset);
                graphcontrol.ContextMenuCapacitance +=
                    new ZedGraphControl.ContextMenuCapacitanceEventHandler(zedGraph_MultiSlot_ContextMenuCapacitance);

                // The line-width menu starts enabled only if m_driverclass.is_adpd_playclicked is
                // set. SetLineWidthEnabled sets the same property on every chart in
                // graphcontrol_list.
                if(m_driverclass.is_adpd_playclicked)
                {
                    graphcontrol.IsLineWidthEnabled = true;
                }
                else
                {
                    graphcontrol.IsLineWidthEnabled = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Gives every control in the panel the panel's client width less 10. The height is shared
        /// among the charts: maximized, it fits up to three charts per panel height; otherwise it
        /// fits two when there is more than one chart. Example: maximized with client height 910
        /// and five charts gives (910 - 10) / 3 = 300 each. In the normal state with one chart,
        /// each gets 900.
        /// </summary>
        private void ResizeGraphControl()
        {
            int clientWidth = this.flowLayoutPanel1.ClientSize.Width - 10;
            int clientHeight = this.flowLayoutPanel1.ClientSize.Height - 10;
            try
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    // With an empty graphcontrol_list in the maximized state, this divides by
                    // zero. The catch logs it and no sizes change.
                    if (this.graphcontrol_list.Count <= 3)
                    {
                        clientHeight = clientHeight / this.graphcontrol_list.Count;
                    }
                    else
                    {
                        clientHeight = clientHeight / 3;
                    }
                }
                else
                {
                    if (this.graphcontrol_list.Count > 1)
                    {
                        clientHeight = clientHeight / 2;
                    }
                }

                // Layout is suspended so the flow panel reflows once after all sizes are set,
                // instead of once per control.
                this.flowLayoutPanel1.SuspendLayout();
                foreach (Control graphcontrol in this.flowLayoutPanel1.Controls)
                {
                    graphcontrol.Width = clientWidth;
                    graphcontrol.Height = clientHeight;
                }

                this.flowLayoutPanel1.ResumeLayout();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ResizeGraphControl API = " + ex);
            }
        }

        /// <summary>
        /// Returns the smallest integer value among the SLOTX entries, starting from 11. A null or
        /// empty list returns 11, and no value above 11 can be returned. Example: {5, 2, 9} gives
        /// 2.
        /// </summary>
        private int getLowestSlotIndex(List<HighLevelADPDCL.SLOTX> lst_slotX)
        {
            int index = 11;

            if (null != lst_slotX)
            {
                foreach (var slot in lst_slotX)
                {
                    var slotIndex = (int)slot;
                    if (index > slotIndex)
                    {
                        index = slotIndex;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Resets every chart: it clears each curve's points and the per-slot line items and point
        /// lists, and zeroes both rolling counters. It sets the manual range back to 500 to 10000,
        /// reapplies Y-axis assignment, restores the scale and redraws. Entries that are null in
        /// the per-slot arrays are skipped by the null-conditional calls.
        /// </summary>
        private void MS_GraphDeinit()
        {
            try
            {
                for (int gCount = 0; gCount < graphcontrol_list.Count; gCount++)
                {
                    for (int cCount = 0; cCount < this.graphcontrol_list[gCount].graphpaneX.CurveList.Count; cCount++)
                    {
                        this.graphcontrol_list[gCount].graphpaneX.CurveList[cCount].Clear();
                    }
                    // The per-slot arrays are shared across charts, not held per chart, so these
                    // loops touch every slot on each pass of gCount.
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
                        MultiSlot_lineItem_L1[i]?.Clear();
                        MultiSlot_plist_L1[i]?.Clear();
                        MultiSlot_lineItem_L2[i]?.Clear();
                        MultiSlot_plist_L2[i]?.Clear();
                    }
                     graphcontrol_list[gCount].x1_RollingCounter = 0;
                     graphcontrol_list[gCount].x2_RollingCounter = 0;
                     // These values match the defaults set in create_graphControl.
                     graphcontrol_list[gCount].graphControlX.ScaleMinValue = 500;
                     graphcontrol_list[gCount].graphControlX.ScaleMaxValue = 10000;
                    // Every curve is first put on axis 1 because SetYAxisIndex only overrides
                    // curves whose slot_List state is non-zero. Curves with state 0 therefore end
                    // on axis 1.
                    for (int i = 0; i < NO_OF_SLOTS; i++)
                    {
                        if (null != this.MultiSlot_lineItem_D1[i])
                        {
                            this.MultiSlot_lineItem_D1[i].YAxisIndex = 1;
                        }
                        if (null != this.MultiSlot_lineItem_D2[i])
                        {
                            this.MultiSlot_lineItem_D2[i].YAxisIndex = 1;
                        }
                        if (null != this.MultiSlot_lineItem_S1[i])
                        {
                            this.MultiSlot_lineItem_S1[i].YAxisIndex = 1;
                        }
                        if (null != this.MultiSlot_lineItem_S2[i])
                        {
                            this.MultiSlot_lineItem_S2[i].YAxisIndex = 1;
                        }
                        if (null != this.MultiSlot_lineItem_L1[i])
                        {
                            this.MultiSlot_lineItem_L1[i].YAxisIndex = 1;
                        }
                        if (null != this.MultiSlot_lineItem_L2[i])
                        {
                            this.MultiSlot_lineItem_L2[i].YAxisIndex = 1;
                        }
                    }
                    SetYAxisIndex();
                    // The scale is restored before AxisChange so the axes are recomputed from the
                    // restored range. Invalidate then repaints.
                    graphcontrol_list[gCount].graphControlX.RestoreScale(graphcontrol_list[gCount].graphpaneX);
                     graphcontrol_list[gCount].graphControlX.AxisChange();
                     graphcontrol_list[gCount].graphControlX.Invalidate();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GraphDeinit API = " + ex);
            }
        }

        /// <summary>
        /// Recomputes axis ranges and repaints each chart in graphcontrol_list without touching
        /// curve data.
        /// </summary>
        private void RefreshGraphAxis()
        {
            for (int gCount = 0; gCount < graphcontrol_list.Count; gCount++)
            {
                this.graphcontrol_list[gCount].graphControlX.AxisChange();
                this.graphcontrol_list[gCount].graphControlX.Invalidate();
            }
        }
        #region UI EVENTS

        private void zedGraph_Multislot_ContextMenuScaleChanged(object sender, EventArgs e)
        {
            try
            {
                // By the time this handler runs, the control's IsScaleSeconds already holds the
                // new choice, so only the axis titles need changing here.
                initXAxisOnzedgraphMultiSlotMenuClicked(sender, GraphType.None);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// For every chart with the x1 axis enabled, not only the one clicked, this swaps the word
        /// "Samples" for "Seconds" in the X-axis title, or back, to match IsScaleSeconds. Replace
        /// is case-sensitive, so a title without the exact word is left unchanged.
        /// </summary>
        private void initXAxisOnzedgraphMultiSlotMenuClicked(object sender, GraphType eGraphType)
        {
            string title;
            for (int gCount = 0; gCount < graphcontrol_list.Count; gCount++)
            {
                if (graphcontrol_list[gCount].is_x1Axis_enabled)
                {
                    if (graphcontrol_list[gCount].graphControlX.IsScaleSeconds)
                    {
                        title = graphcontrol_list[gCount].graphpaneX.XAxis.Title.Text;
                        title = title.Replace("Samples", "Seconds");
                        graphcontrol_list[gCount].graphpaneX.XAxis.Title.Text = title;
                    }
                    else
                    {
                        title = graphcontrol_list[gCount].graphpaneX.XAxis.Title.Text;
                        title = title.Replace("Seconds", "Samples");
                        graphcontrol_list[gCount].graphpaneX.XAxis.Title.Text = title;
                    }
                }
            }
        }

        private void zedGraph_Multislot_ContextMenuUnitChanged(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor covers the title and flag updates. The default cursor is
                // restored only on the normal path.
                Cursor.Current = Cursors.WaitCursor;
                initUnitsOnzedgraphMultislotMenuClicked(sender, GraphType.None);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// For charts with the y2 axis enabled, it sets the titles of Y axes 1 and 2 to struV or
        /// strAmp, depending on IsUnituV. This needs at least three axes in YAxisList; with fewer,
        /// the index throws and the exception is logged.
        /// </summary>
        private void initUnitsOnzedgraphMultislotMenuClicked(object sender, GraphType eGraphType)
        {
            try
            {
                for (int gCount = 0; gCount < graphcontrol_list.Count; gCount++)
                {
                    if (graphcontrol_list[gCount].is_y2Axis_enabled)
                    {
                        if (graphcontrol_list[gCount].graphControlX.IsUnituV)
                        {
                            graphcontrol_list[gCount].graphpaneX.YAxisList[1].Title.Text = struV;
                            graphcontrol_list[gCount].graphpaneX.YAxisList[2].Title.Text = struV;
                        }
                        else
                        {
                            graphcontrol_list[gCount].graphpaneX.YAxisList[1].Title.Text = strAmp;
                            graphcontrol_list[gCount].graphpaneX.YAxisList[2].Title.Text = strAmp;
                        }
                    }
                }
                // Reset before the scan so the flag reflects the current charts. It becomes 1 if
                // any chart is in uV; for example, three charts with only the second in uV give 1.
                uarttransferclass.unitTypeECG = 0;
                for (int gCount = 0; gCount < graphcontrol_list.Count; gCount++)
                {
                    if (graphcontrol_list[gCount].graphControlX.IsUnituV)
                    {
                        uarttransferclass.unitTypeECG = 1;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// The sender is the NumericUpDown, and its value is truncated to int. Each chart with
        /// IsSampleCountChanged set takes the new buffer size, syncs the control's value, clears
        /// its flag and rebuilds the curve list of each slot it shows.
        /// </summary>
        private void zedGraph_Multislot_ContextMenuSampleCountChanged(object sender, EventArgs e)
        {
            int graph_slot_count = 0;
            int index = 0;
            try
            {
                // Raised for the duration of the update and lowered on both the normal and the
                // exception path.
                IsSampleCountChanging = true;
                int requestedBufferSize = (int)((NumericUpDown)sender).Value;
                for (int gCount = 0; gCount < graphcontrol_list.Count; gCount++)
                {
                    int rollingBufferSize = requestedBufferSize;
                    // This check runs for every chart scaled in seconds, whether or not its flag
                    // is set, so several such charts can each show the message.
                    if (graphcontrol_list[gCount].graphControlX.IsScaleSeconds)
                    {
                        // The count must exceed the data rate. Example: with datarate 100, a
                        // request of 100 or less is refused and 101 is accepted.
                        if (rollingBufferSize <= highlevelwindow.datarate)
                        {
                            MetroFramework.MetroMessageBox.Show(this, "Sample count should be higher than the ODR for Scaling in Seconds",
                                                    "Invalid Sample Count");
                            // The fallback only changes this chart's value.
                            rollingBufferSize = graphcontrol_list[gCount].rollingBufferSize_MultiSlot;
                        }
                    }
                    // Clearing the flag after use keeps the next sample-count event from
                    // re-applying this size to the same chart.
                    if (graphcontrol_list[gCount].graphControlX.IsSampleCountChanged)
                    {
                        graphcontrol_list[gCount].rollingBufferSize_MultiSlot = rollingBufferSize;
                        graphcontrol_list[gCount].graphControlX.SampleCountValue = graphcontrol_list[gCount].rollingBufferSize_MultiSlot;
                        graphcontrol_list[gCount].graphControlX.IsSampleCountChanged = false;
                        // The curve lists are rebuilt while holding the lock on this view
                        // instance, so other code that locks the same instance cannot run at the
                        // same time.
                        lock(this)
                        {
                            foreach (HighLevelADPDCL.SLOTX item in graphcontrol_list[gCount].slotList)
                            {
                                graph_slot_count = (int)item;
                                RefreshMultiSlotCurvelist(graph_slot_count, rollingBufferSize, graphcontrol_list, gCount);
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
            }
        }

        /// <summary>
        /// The sender is the offset CheckBox, and its Name picks the action. The handler applies
        /// only to charts with IsOffsetCheckedChanged set, and it clears that flag afterwards.
        /// </summary>
        private void zedGraph_MultiSlot_ContextMenuOffset(object sender, EventArgs e)
        {
            try
            {
                CheckBox cb = (CheckBox)sender;
                ZedGraphControl zedgraphcontrolx = null;
                for (int gCount = 0; gCount < graphcontrol_list.Count; gCount++)
                {
                    if (graphcontrol_list[gCount].graphControlX.IsOffsetCheckedChanged)
                    {
                        string title;
                        title = graphcontrol_list[gCount].graphpaneX.XAxis.Title.Text;
                        // The slot letter is the character just before the first ')' in the X-axis
                        // title; for example, a title ending "Slot A)" yields "A". With no ')', or
                        // a ')' at position 0, Substring throws, and the catch logs it.
                        int IndexPos = title.IndexOf(')');
                        title = title.Substring(IndexPos - 1, 1);
                        // Qoffset mirrors the checkbox into IsQoffset and passes the chart, the
                        // state and the slot letter to QOffsetEnabledForMultiSlot.
                        if (cb.Name == "Qoffset")
                        {
                            if (cb.Checked)
                            {
                                graphcontrol_list[gCount].graphControlX.IsQoffset = true;
                            }
                            else
                            {
                                graphcontrol_list[gCount].graphControlX.IsQoffset = false;
                            }
                            zedgraphcontrolx = graphcontrol_list[gCount].graphControlX;
                            QOffsetEnabledForMultiSlot(ref zedgraphcontrolx, cb.Checked, title);
                        }
                        else if (cb.Name == "statsOffset")
                        {
                            // statsOffset forwards only the checkbox state to
                            // updateNullOffsetStatus, once per flagged chart. The chart's
                            // IsStatsOffset is not changed on this branch.
                            if (cb.Checked)
                            {
                                updateNullOffsetStatus (true);
                            }
                            else
                            {
                                updateNullOffsetStatus(false);
                            }
                        }
                        else
                        {
                            // Any other checkbox name turns both offsets off for the chart.
                            graphcontrol_list[gCount].graphControlX.IsQoffset = false;
                            graphcontrol_list[gCount].graphControlX.IsStatsOffset = false;
                        }
                        graphcontrol_list[gCount].graphControlX.IsOffsetCheckedChanged = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Maps the RadioButton's Name to a width: "Thin" is 1, "Medium" is 2 and anything else is
        /// 3. It applies only to charts with IsLineWidthCheckedChanged set. If the button is not
        /// checked, Width stays 0, all three flags end false, and 0 is still passed on to
        /// SetLineWidthMultislotGraph.
        /// </summary>
        private void zedGraph_MultiSlot_ContextMenuLineWidth(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            int Width = 0;
            int m_Slot = 0;
            try
            {
                for (int gCount = 0; gCount < graphcontrol_list.Count; gCount++)
                {
                    if (graphcontrol_list[gCount].graphControlX.IsLineWidthCheckedChanged)
                    {
                       
						// All three flags are cleared first so that at most one is set afterwards.
						graphcontrol_list[gCount].graphControlX.IsLineThin = false;
                        graphcontrol_list[gCount].graphControlX.IsLineMedium = false;
                        graphcontrol_list[gCount].graphControlX.IsLineThick = false;
                        if (rb.Name == "Thin")
                        {
                            if (rb.Checked)
                            {
                                Width = 1;
                                graphcontrol_list[gCount].graphControlX.IsLineThin = true;
                            }
                        }
                        else if (rb.Name == "Medium")
                        {
                            if (rb.Checked)
                            {
                                Width = 2;
                                graphcontrol_list[gCount].graphControlX.IsLineMedium = true;
                            }
                        }
                        else
                        {
                            if (rb.Checked)
                            {
                                Width = 3;
                                graphcontrol_list[gCount].graphControlX.IsLineThick = true;
                            }
                        }
                        graphcontrol_list[gCount].graphControlX.IsLineWidthCheckedChanged = false;
                        // For each slot on the chart, the last character of the SLOTX member name
                        // is mapped through GetSlot to a COOLIDGE_SLOT. That is turned into a slot
                        // index, and the width is applied to it. For example, a member whose name
                        // ends in "B" yields "B".
                        if (graphcontrol_list[gCount].is_x1Axis_enabled)
                        {
                            string SlotString = "";

                            foreach (HighLevelADPDCL.SLOTX item in graphcontrol_list[gCount].slotList)
                            {
                                SlotString = item.ToString();
                                SlotString = SlotString.Substring(SlotString.Length - 1);
                                Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT eSlot =
                                            m2muarttransferclass.GetSlot(SlotString);

                                m_Slot = m_driverclass.GetSlotIndex(eSlot);
                                SetLineWidthMultislotGraph(Width, m_Slot);
                            }
                        }

                        // This repeats the x1 block, so a chart with both X axes enabled applies
                        // the same width to each of its slots twice.
                        if (graphcontrol_list[gCount].is_x2Axis_enabled)
                        {
                            string SlotString = "";
                            foreach (HighLevelADPDCL.SLOTX item in graphcontrol_list[gCount].slotList)
                            {
                                SlotString = item.ToString();
                                SlotString = SlotString.Substring(SlotString.Length - 1);
                                Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT eSlot =
                                            m2muarttransferclass.GetSlot(SlotString);
                                 m_Slot = m_driverclass.GetSlotIndex(eSlot);
                                 SetLineWidthMultislotGraph(Width, m_Slot);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

		/// <summary>
		/// Takes the character before the first ')' in slotName and maps it to a COOLIDGE_SLOT. It
		/// divides that slot's sample index by 6, matching the six entries per slot in slot_List.
		/// Example: sample index 18 gives 3. If anything throws, the result stays 0, the same value
		/// as slot 0.
		/// </summary>
		private int GetSlotIndex(string slotName)
        {
            int slotindex = 0;
            try
            {
                int IndexPos = slotName.IndexOf(')');
                slotName = slotName.Substring(IndexPos - 1, 1);
                string SlOt_Str = "SLOT_" + slotName;

                Analog.NetworkTransferClass.M2M2UARTTransferClass.COOLIDGE_SLOT eSlot = uarttransferclass.GetSlot(slotName);
                slotindex = (m_driverclass.GetCoolidgeSampleIndex(eSlot)) / 6;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return slotindex;
        }

        /// <summary>
        /// Applies the same enabled state to the line-width option of every chart in
        /// graphcontrol_list.
        /// </summary>
        private void SetLineWidthEnabled(bool enable)
        {
            for (int gCount = 0; gCount < graphcontrol_list.Count; gCount++)
            {
                graphcontrol_list[gCount].graphControlX.IsLineWidthEnabled = enable;
            }
        }

        private void zedGraph_MultiSlot_ContextMenuCapacitance(object sender, EventArgs e)
        {

            // The sender cast sits outside the try, so a sender that is not a NumericUpDown throws
            // to the caller.
            decimal Capacitance = ((NumericUpDown)sender).Value;
            try
            {
                // Stores the capacitance on the HighLevelADPDCL singleton and on
                // uarttransferclass.uVCap, and caches the singleton in highlevelwindow.
                highlevelwindow = HighLevelADPDCL.Instance;
                highlevelwindow.constantCap = (double)Capacitance;
                uarttransferclass.uVCap = highlevelwindow.constantCap;

                strKadjust = ConfigurationManager.AppSettings["uV_K_ADJUST"];
                uarttransferclass.uVKadjust = Convert.ToDouble(strKadjust);

                // Every chart gets the new value, so all capacitance fields stay in sync whichever
                // chart was edited.
                for (int gCount = 0; gCount < graphcontrol_list.Count; gCount++)
                {
                    graphcontrol_list[gCount].graphControlX.CapacitanceValue = Capacitance;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// slot_List holds six entries per slot in the order D1, S1, L1, D2, S2, L2, at offsets 0
        /// to 5 from slot * 6. A non-zero CheckboxState becomes that curve's Y-axis index. Example:
        /// slot 2 with entry 16 at state 2 puts slot 2's S2 curve on axis 2. A state of 0 leaves
        /// the index unchanged. slot_List must hold at least 6 * NO_OF_SLOTS entries.
        /// </summary>
        private void SetYAxisIndex()
        {
            for (int gCount = 0; gCount < NO_OF_SLOTS; gCount++)
            {
                if ((int)slot_List[gCount * 6].CheckboxState != 0)
                {
                    if (null != MultiSlot_lineItem_D1[gCount])
                    {
                        MultiSlot_lineItem_D1[gCount].YAxisIndex = (int)slot_List[gCount * 6].CheckboxState;
                    }
                }
                if ((int)slot_List[gCount * 6 + 1].CheckboxState != 0)
                {
                    if (null != MultiSlot_lineItem_S1[gCount])
                    {
                        MultiSlot_lineItem_S1[gCount].YAxisIndex = (int)slot_List[gCount * 6 + 1].CheckboxState;
                    }
                }

                if ((int)slot_List[gCount * 6 + 2].CheckboxState != 0)
                {
                    if (null != MultiSlot_lineItem_L1[gCount])
                    {
                        MultiSlot_lineItem_L1[gCount].YAxisIndex = (int)slot_List[gCount * 6 + 2].CheckboxState;
                    }
                }
                if ((int)slot_List[gCount * 6 + 3].CheckboxState != 0)
                {
                    if (null != MultiSlot_lineItem_D2[gCount])
                    {
                        MultiSlot_lineItem_D2[gCount].YAxisIndex = (int)slot_List[gCount * 6 + 3].CheckboxState;
                    }
                }
                if ((int)slot_List[gCount * 6 + 4].CheckboxState != 0)
                {
                    if (null != MultiSlot_lineItem_S2[gCount])
                    {
                        MultiSlot_lineItem_S2[gCount].YAxisIndex = (int)slot_List[gCount * 6 + 4].CheckboxState;
                    }
                }
                if ((int)slot_List[gCount * 6 + 5].CheckboxState != 0)
                {
                    if (null != MultiSlot_lineItem_L2[gCount])
                    {
                        MultiSlot_lineItem_L2[gCount].YAxisIndex = (int)slot_List[gCount * 6 + 5].CheckboxState;
                    }
                }

            }
        }

        /// <summary>
        /// Removes every chart control from the panel. The WinForms Clear does not dispose the
        /// controls, and graphcontrol_list is left as it is.
        /// </summary>
        public void RemoveflowLayout_GraphControls()
        {
            flowLayoutPanel1?.Controls?.Clear();
        }

        private void StreamRawDataUDP(byte state)
        {
            // When a marshal is needed, the update is invoked on the UI thread.
            if (ssTemplateView.InvokeRequired)
            {
                // Invoke is synchronous, so the calling thread waits until m_udp.StreamDelValue
                // has run on the UI thread.
                this.Invoke(m_udp.StreamDelValue, state);
            }
            else
            {
                UDP_UIUpdate(state);
            }
        }

        /// <summary>
        /// Forwards the register write to highlevelwindow. If the write left entries in
        /// Dec_ControlList, del_OnSampleRateChanged fires once. The list is then always cleared so
        /// the next write starts empty, and the method always reports success.
        /// </summary>
        protected override bool udp_write_update(ref Analog.DriverClasses.DriverClass.CurrentView currentview, int address, int value)
        {
            string test = address.ToString("X");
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
