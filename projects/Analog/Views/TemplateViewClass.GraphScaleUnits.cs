/*
 * Sets up and resets the form's ZedGraph panes, records the user's axis-scale and unit choices,
 * and applies tooltips to the form's controls. ZedgraphScaleUnitInitialize writes the default
 * flags and scale limits on all four graph controls, and ZedGraph_Setting styles the panes.
 * ChangeScale_State, UpdateGraph_XAxis and ChangeUnit_State store choices in instance fields and
 * in static flags on CTRCalculation and UVCalculation. changeXAxis_Title and SetGraphTitle read
 * the controls' flags back to set axis titles. CTR setup runs once, through
 * initCTROnUnitSelectEvent and UpdateCTRParameter, guarded by CTRCalculation.isCTRInitDone.
 * Tooltip text comes from a two-step ToolTipHandler lookup, applied over the whole control tree
 * for every category.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;
using NetworkTransferClass;
using Analog.DriverClasses;
using System.Configuration;
using System.Windows;
using System.IO;
using System.Collections;
using Accord.Math;

using Microsoft.Win32;
using Newtonsoft.Json;

using ADPDServices;




namespace Analog.Views
{
    public partial class TemplateViewClass : MetroFramework.Forms.MetroForm
    {
        #region Variable declaration

        /// <summary>
        /// Styles the two time-domain panes and both FFT panes: tic placement per axis, symbol
        /// fills for the ten curves, and a background colour from configuration. Only the two
        /// time-domain controls are passed in, so only they get AxisChange at the end; the FFT
        /// panes are styled through fields but their scales are not recalculated here.
        /// </summary>
        protected void ZedGraph_Setting(ZedGraphControl zedGraph_ADPD, ZedGraphControl zedGraph_double_slot)
        {
            // The BG_COLOR value is passed to Color.FromName below, so it has to be a known colour
            // name to give a visible colour.
            string BG_COLOR_TEMP = ConfigurationManager.AppSettings["BG_COLOR"];
            /* code to set BG color in smoke */
            /* Code changes to set property for Ch2 & Ch4 marker, scale & value for ADPD graph Plot */
            this.DataXYPane.YAxisList[0].MajorTic.IsOpposite = false;
            this.DataXYPane.YAxisList[0].MinorTic.IsOpposite = false;
            this.DataXYPane.YAxisList[1].MajorTic.IsOpposite = false;
            this.DataXYPane.YAxisList[1].MinorTic.IsOpposite = false;
            // IsOpposite false keeps tics off the far edge of the chart, so each axis marks only
            // its own side.
            this.DataXYPane.XAxis.MajorTic.IsOpposite = false;
            this.DataXYPane.XAxis.MinorTic.IsOpposite = false;

            /* Code changes to remove ticks for Ch1 graph Plot */
            this.DataXYPane.XAxis.MinorTic.IsAllTics = false;
            // In ZedGraph, IsAllTics writes every tic flag at once, including IsOpposite. The
            // x-axis tics are hidden completely, and setting true on the first y-axis overrides
            // the IsOpposite false written just above, so these lines must stay after the
            // IsOpposite block.
            this.DataXYPane.XAxis.MajorTic.IsAllTics = false;
            this.DataXYPane.YAxisList[0].MajorTic.IsAllTics = true;
            this.DataXYPane.YAxisList[0].MinorTic.IsAllTics = true;

            // Grids are switched on only when SHOW_GRAPH_GRID is exactly "DISABLE"
            // (case-sensitive). Any other value, or a missing key (null), skips this block and
            // leaves grid visibility as it was.
            if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
            {
                this.DataXYPane.XAxis.MajorGrid.IsVisible = true;
                // Only the x-axis has its minor grid set; the y-axis gets just its major grid in
                // each of the four panes.
                this.DataXYPane.YAxis.MajorGrid.IsVisible = true;
                this.DataXYPane.XAxis.MinorGrid.IsVisible = true;

                //For double slot graph
                this.DataXYPane_Double_Slot.XAxis.MajorGrid.IsVisible = true;
                this.DataXYPane_Double_Slot.YAxis.MajorGrid.IsVisible = true;
                this.DataXYPane_Double_Slot.XAxis.MinorGrid.IsVisible = true;

                //FFT Graph Plot
                this.FFT_Pane_A.XAxis.MajorGrid.IsVisible = true;
                this.FFT_Pane_A.YAxis.MajorGrid.IsVisible = true;
                this.FFT_Pane_A.XAxis.MinorGrid.IsVisible = true;

                this.FFT_Pane_B.XAxis.MajorGrid.IsVisible = true;
                this.FFT_Pane_B.YAxis.MajorGrid.IsVisible = true;
                this.FFT_Pane_B.XAxis.MinorGrid.IsVisible = true;
            }

            /* code to set property for Ch2 & Ch4 marker, scale & value for Dual slot graph Plot */
            this.DataXYPane_Double_Slot.YAxisList[0].MajorTic.IsOpposite = false;
            this.DataXYPane_Double_Slot.YAxisList[0].MinorTic.IsOpposite = false;
            this.DataXYPane_Double_Slot.XAxis.MajorTic.IsOpposite = false;
            this.DataXYPane_Double_Slot.XAxis.MinorTic.IsOpposite = false;

            /* Code changes to remove ticks for Dual slot graph Plot */
            this.DataXYPane_Double_Slot.XAxis.MinorTic.IsAllTics = false;
            // Same pattern as the first pane: x-axis tics all off, first y-axis tics all on, and
            // IsAllTics again overrides the IsOpposite lines above it.
            this.DataXYPane_Double_Slot.XAxis.MajorTic.IsAllTics = false;
            this.DataXYPane_Double_Slot.YAxisList[0].MajorTic.IsAllTics = true;
            this.DataXYPane_Double_Slot.YAxisList[0].MinorTic.IsAllTics = true;

            /* Code changes to remove ticks for FFT graph Plot */
            this.FFT_Pane_A.YAxisList[0].MajorTic.IsOpposite = false;
            this.FFT_Pane_A.YAxisList[0].MinorTic.IsOpposite = false;
            this.FFT_Pane_A.XAxis.MajorTic.IsOpposite = false;
            this.FFT_Pane_A.XAxis.MinorTic.IsOpposite = false;

            // The FFT panes repeat the same tic scheme, so all four panes look alike.
            this.FFT_Pane_A.XAxis.MinorTic.IsAllTics = false;
            this.FFT_Pane_A.XAxis.MajorTic.IsAllTics = false;
            this.FFT_Pane_A.YAxisList[0].MajorTic.IsAllTics = true;
            this.FFT_Pane_A.YAxisList[0].MinorTic.IsAllTics = true;

            this.FFT_Pane_B.YAxisList[0].MajorTic.IsOpposite = false;
            this.FFT_Pane_B.YAxisList[0].MinorTic.IsOpposite = false;
            this.FFT_Pane_B.XAxis.MajorTic.IsOpposite = false;
            this.FFT_Pane_B.XAxis.MinorTic.IsOpposite = false;

            this.FFT_Pane_B.XAxis.MinorTic.IsAllTics = false;
            this.FFT_Pane_B.XAxis.MajorTic.IsAllTics = false;
            this.FFT_Pane_B.YAxisList[0].MajorTic.IsAllTics = true;
            this.FFT_Pane_B.YAxisList[0].MinorTic.IsAllTics = true;

            // The ten curves, four channels plus a sum for each of the two slots, all get the same
            // Bisque symbol fill.
            this.x1Line.Symbol.Fill = new Fill(System.Drawing.Color.Bisque, false);
            this.x2Line.Symbol.Fill = new Fill(System.Drawing.Color.Bisque, false);
            this.y1Line.Symbol.Fill = new Fill(System.Drawing.Color.Bisque, false);
            this.y2Line.Symbol.Fill = new Fill(System.Drawing.Color.Bisque, false);
            this.SumLine_A.Symbol.Fill = new Fill(System.Drawing.Color.Bisque, false);
            this.x3Line.Symbol.Fill = new Fill(System.Drawing.Color.Bisque, false);
            this.x4Line.Symbol.Fill = new Fill(System.Drawing.Color.Bisque, false);
            this.y3Line.Symbol.Fill = new Fill(System.Drawing.Color.Bisque, false);
            this.y4Line.Symbol.Fill = new Fill(System.Drawing.Color.Bisque, false);
            this.SumLine_B.Symbol.Fill = new Fill(System.Drawing.Color.Bisque, false);

            // The Fill(colour, colour, angle) form makes a linear gradient. With both colours
            // equal it is effectively solid. The chart area uses angle 50 and the outer pane 45.
            this.DataXYPane.Chart.Fill = new Fill(System.Drawing.Color.FromName(BG_COLOR_TEMP), System.Drawing.Color.FromName(BG_COLOR_TEMP), 50);
            this.DataXYPane.Fill = new Fill(System.Drawing.Color.FromName(BG_COLOR_TEMP), System.Drawing.Color.FromName(BG_COLOR_TEMP), 45);

            this.DataXYPane_Double_Slot.Chart.Fill = new Fill(System.Drawing.Color.FromName(BG_COLOR_TEMP), System.Drawing.Color.FromName(BG_COLOR_TEMP), 50);
            this.DataXYPane_Double_Slot.Fill = new Fill(System.Drawing.Color.FromName(BG_COLOR_TEMP), System.Drawing.Color.FromName(BG_COLOR_TEMP), 45);

            /* Function to update of data in graph Plot */
            zedGraph_ADPD.AxisChange();
            // AxisChange makes ZedGraph recalculate scale ranges after the property changes above.
            zedGraph_double_slot.AxisChange();
        }

        /// <summary>
        /// Empties the curves on all four controls, removes extra graph objects from the FFT panes,
        /// and clears every point list that feeds them. One try covers every step, so an exception
        /// part way is only logged and the lists after that point stay filled.
        /// </summary>
        protected void ClearGraphPoints(ZedGraphControl zedGraph_ADPD, ZedGraphControl zedGraph_double_slot, ZedGraphControl zedGraphControl_FFT_SlotA, ZedGraphControl zedGraphControl_FFT_SlotB)
        {
            try
            {
                /*Clearing curve list for Raw data graph*/
                zedGraph_ADPD.GraphPane.CurveList.Clear();
                // Invalidate schedules a repaint, so the emptied graph is shown without waiting
                // for new data.
                zedGraph_ADPD.Invalidate();

                /*Clearing curve list for Double slot data graph*/
                zedGraph_double_slot.GraphPane.CurveList.Clear();
                zedGraph_double_slot.Invalidate();

                /*clearing curve list for FFT Slot A graph*/
                zedGraphControl_FFT_SlotA.GraphPane.CurveList.Clear();
                zedGraphControl_FFT_SlotA.Invalidate();
                // GraphObjList holds items drawn on a pane apart from curves. It is cleared only
                // for the two FFT panes.
                this.FFT_Pane_A.GraphObjList.Clear();

                /*clearing curve list for FFT Slot B graph*/
                zedGraphControl_FFT_SlotB.GraphPane.CurveList.Clear();
                zedGraphControl_FFT_SlotB.Invalidate();
                this.FFT_Pane_B.GraphObjList.Clear();

                /*Clearing Lists for Graphs at 'stop' functionality*/
                pFFTListA_Ch1.Clear();
                pFFTListA_Ch2.Clear();
                pFFTListA_Ch3.Clear();
                pFFTListA_Ch4.Clear();
                pFFTList_SumA.Clear();

                pFFTListB_Ch1.Clear();
                pFFTListB_Ch2.Clear();
                pFFTListB_Ch3.Clear();
                pFFTListB_Ch4.Clear();
                pFFTList_SumB.Clear();

                /*Clearing Lists for FFT for dynamic values at 'start' functionality*/
                FFT_ListA_Ch1.Clear();
                FFT_ListA_Ch2.Clear();
                FFT_ListA_Ch3.Clear();
                FFT_ListA_Ch4.Clear();

                FFT_ListB_Ch1.Clear();
                FFT_ListB_Ch2.Clear();
                FFT_ListB_Ch3.Clear();
                FFT_ListB_Ch4.Clear();

                FFT_ListA_Sum.Clear();
                FFT_ListB_Sum.Clear();
            }
            catch (Exception e1)
            {
                // The error is written to the console and not rethrown, so callers cannot tell the
                // clear was incomplete.
                Console.WriteLine("Exception in ClearGraphPoints API in ADPD.cs File = " + e1);
            }
        }

        /// <summary>
        /// Records whether each slot's x-axis uses seconds. NO_OVERLAP and OPERATION update only
        /// the slot named by eGraphType, and any other graph type changes nothing. OVERLAP sets
        /// both slots. An unmatched mode string changes nothing. For example, OVERLAP with
        /// isSecEnable true leaves both is_SecondsClickedA and is_SecondsClickedB true whatever
        /// eGraphType is.
        /// </summary>
        protected void ChangeScale_State(string overLapMode, GraphType eGraphType, bool isSecEnable)
        {
            try
            {
                switch (overLapMode)
                {
                    // A switch on a string needs constant case labels, so NO_OVERLAP, OPERATION
                    // and OVERLAP must be const strings.
                    case NO_OVERLAP:
                    case OPERATION:
                        if (eGraphType == GraphType.SlotA_NoOverlap)
                        {
                            this.is_SecondsClickedA = isSecEnable;
                        }
                        else if (eGraphType == GraphType.SlotB_NoOverlap)
                        {
                            this.is_SecondsClickedB = isSecEnable;
                        }
                        break;
                    case OVERLAP:
                        this.is_SecondsClickedA = isSecEnable;
                        this.is_SecondsClickedB = isSecEnable;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ChangeScaleState in Smoke" + e);
            }
        }

        /// <summary>
        /// Sets each time-domain x-axis title from that control's own IsScaleSeconds flag. The two
        /// controls are handled separately, so one can show seconds while the other shows samples.
        /// </summary>
        protected void changeXAxis_Title(ZedGraphControl zedGraph_ADPD, ZedGraphControl zedGraph_double_slot)
        {
            try
            {
                /* Render scale of Graph - Samples/Seconds_Initialization */
                if (zedGraph_ADPD.IsScaleSeconds)
                {
                    this.DataXYPane.XAxis.Title.Text = strSeconds;
                }
                else
                {
                    this.DataXYPane.XAxis.Title.Text = strSamples;
                }

                /* Render scale of Graph - Samples/Seconds_Initialization */
                if (zedGraph_double_slot.IsScaleSeconds)
                {
                    this.DataXYPane_Double_Slot.XAxis.Title.Text = strSeconds;
                }
                else
                {
                    this.DataXYPane_Double_Slot.XAxis.Title.Text = strSamples;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in changeXAxis_Title in ADPD/Smoke" + e);
            }

        }

        /// <summary>
        /// Writes the same two fields as ChangeScale_State, but keyed by different graph types:
        /// Raw_data_Graph sets slot A and HR_Graph sets slot B. Whichever method runs last decides
        /// the value, and any other graph type is ignored.
        /// </summary>
        protected void UpdateGraph_XAxis(GraphType eGraphType, bool Enabled)
        {
            if (eGraphType == GraphType.Raw_data_Graph)
            {
                this.is_SecondsClickedA = Enabled;
            }
            else if (eGraphType == GraphType.HR_Graph)
            {
                this.is_SecondsClickedB = Enabled;
            }

        }

        /// <summary>
        /// Chooses a y-axis title from the unit flags on the matching control. Slot A tests PTR
        /// before CTR, while slot B tests CTR before PTR; this order only matters when both flags
        /// are set. If no unit flag is set, the amplitude title is used, and slot B uses
        /// strAmp_nounits when GraphSelectedIndex is 2. Other graph types leave both titles
        /// unchanged.
        /// </summary>
        protected void SetGraphTitle(GraphType eGraphType, ZedGraphControl zedGraph_ADPD, ZedGraphControl zedGraph_double_slot, int GraphSelectedIndex)
        {
            if (eGraphType == GraphType.SlotA_NoOverlap)
            {
                if (zedGraph_ADPD.IsUnitPTR)
                {
                    this.DataXYPane.YAxis.Title.Text = strPTR;
                }
                else if (zedGraph_ADPD.IsUnitCTR)
                {
                    this.DataXYPane.YAxis.Title.Text = strCTR;
                }
                else if (zedGraph_ADPD.IsUnituV)
                {
                    this.DataXYPane.YAxis.Title.Text = struV;
                }
                else
                {
                    this.DataXYPane.YAxis.Title.Text = strAmp;
                }
            }
            else if (eGraphType == GraphType.SlotB_NoOverlap)
            {
                if (zedGraph_double_slot.IsUnitCTR)
                {
                    this.DataXYPane_Double_Slot.YAxis.Title.Text = strCTR;
                }
                else if (zedGraph_double_slot.IsUnitPTR)
                {
                    this.DataXYPane_Double_Slot.YAxis.Title.Text = strPTR;
                }
                else if (zedGraph_double_slot.IsUnituV)
                {
                    this.DataXYPane_Double_Slot.YAxis.Title.Text = struV;
                }
                else
                {
                    if (GraphSelectedIndex == 2)
                    {
                        this.DataXYPane_Double_Slot.YAxis.Title.Text = strAmp_nounits;
                    }
                    else
                    {
                        this.DataXYPane_Double_Slot.YAxis.Title.Text = strAmp;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the unit choice into flags shared across the program: the static calculation
        /// flags, isUVEnabledOpMode, and the logging flags on uarttransferclass. Which slots get
        /// each flag depends on the mode. For example, OPERATION with SlotB_NoOverlap and CTR on
        /// leaves the CTRCalculation and UVCalculation flags untouched, sets isUVEnabledOpMode, and
        /// turns on CTR logging for both slots.
        /// </summary>
        protected void ChangeUnit_State(string overLapMode, GraphType eGraphType, bool isCTRenabled, bool isPTRenabled, bool isuVenabled)
        {
            try
            {
                switch (overLapMode)
                {
                    case NO_OVERLAP:
                        if (eGraphType == GraphType.SlotA_NoOverlap)
                        {
                            // CTRCalculation and UVCalculation flags are reached through the type
                            // name, so they are static and shared by every instance. NO_OVERLAP
                            // changes only the selected slot's copies here.
                            CTRCalculation.isCTREnabled_A = isCTRenabled;
                            CTRCalculation.isPTREnabled_A = isPTRenabled;
                            UVCalculation.isuVEnabled_A = isuVenabled;

                            this.isUVEnabledOpMode = isuVenabled;
                            uarttransferclass.isCTR_LogEnabled_A = isCTRenabled;
                            uarttransferclass.isPTR_LogEnabled_A = isPTRenabled;
                        }
                        else if (eGraphType == GraphType.SlotB_NoOverlap)
                        {
                            CTRCalculation.isCTREnabled_B = isCTRenabled;
                            CTRCalculation.isPTREnabled_B = isPTRenabled;
                            UVCalculation.isuVEnabled_B = isuVenabled;

                            this.isUVEnabledOpMode = isuVenabled;
                            uarttransferclass.isCTR_LogEnabled_B = isCTRenabled;
                            uarttransferclass.isPTR_LogEnabled_B = isPTRenabled;
                        }
                        break;
                    case OPERATION:
                        if (eGraphType == GraphType.SlotA_NoOverlap)
                        {
                            // In OPERATION mode a slot A request sets the calculation flags for
                            // both slots at once.
                            CTRCalculation.isCTREnabled_A = isCTRenabled;
                            CTRCalculation.isCTREnabled_B = isCTRenabled;
                            CTRCalculation.isPTREnabled_A = isPTRenabled;
                            CTRCalculation.isPTREnabled_B = isPTRenabled;
                            UVCalculation.isuVEnabled_A = isuVenabled;
                            UVCalculation.isuVEnabled_B = isuVenabled;
                        }
                        else if (eGraphType == GraphType.SlotB_NoOverlap)
                        {
                            this.isUVEnabledOpMode = isuVenabled;
                        }
                        // These logging flags are set for both slots on every OPERATION call,
                        // whatever eGraphType is.
                        uarttransferclass.isCTR_LogEnabled_A = isCTRenabled;
                        uarttransferclass.isCTR_LogEnabled_B = isCTRenabled;
                        uarttransferclass.isPTR_LogEnabled_A = isPTRenabled;
                        uarttransferclass.isPTR_LogEnabled_B = isPTRenabled;
                        break;
                    case OVERLAP:
                        // OVERLAP applies the same choice to every flag for both slots, with no
                        // check on the graph type.
                        CTRCalculation.isCTREnabled_A = isCTRenabled;
                        CTRCalculation.isCTREnabled_B = isCTRenabled;
                        CTRCalculation.isPTREnabled_A = isPTRenabled;
                        CTRCalculation.isPTREnabled_B = isPTRenabled;
                        UVCalculation.isuVEnabled_A = isuVenabled;
                        UVCalculation.isuVEnabled_B = isuVenabled;

                        this.isUVEnabledOpMode = isuVenabled;
                        uarttransferclass.isCTR_LogEnabled_A = isCTRenabled;
                        uarttransferclass.isCTR_LogEnabled_B = isCTRenabled;
                        uarttransferclass.isPTR_LogEnabled_A = isPTRenabled;
                        uarttransferclass.isPTR_LogEnabled_B = isPTRenabled;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in EnableCTR API in Smoke.cs " + e);
            }
        }

        protected void SetGraphYAxisLabel(string yAxisA, string yAxisB)
        {
            // Set left and right Axis titles for overlap mode
            // Right Axis - for lastSelectedSlot data
            // Left Axis - for InitialSelectedSlot data
            this.DataXYPane.YAxisList[1].Title.Text = yAxisB;
            // The pane must hold at least three y-axes here; with fewer, the index throws, and
            // nothing in this method catches it.
            this.DataXYPane.YAxisList[2].Title.Text = yAxisA;
        }

        /// <summary>
        /// Returns false and puts both time-domain controls back to the count unit when no slot is
        /// enabled, or when CTR setup fails. The failure case also shows an error box. Setup is
        /// tried only until CTRCalculation.isCTRInitDone is set, so later unit selections skip it.
        /// </summary>
        protected bool initCTROnUnitSelectEvent(ZedGraphControl zedGraph_ADPD, ZedGraphControl zedGraph_double_slot)
        {
            try
            {
                HighLevel.SLOT_ENABLED_STATE eSlotType = this.highlevelwindow.getEnabledSlotType();
                if (eSlotType == HighLevel.SLOT_ENABLED_STATE.NONE)
                {
                    // IsUnitCount is switched on and CTR and uV are switched off on both controls,
                    // so the unit the user picked does not stay selected.
                    zedGraph_ADPD.IsUnitCTR = false;
                    zedGraph_ADPD.IsUnitCount = true;
                    zedGraph_ADPD.IsUnituV = false;

                    zedGraph_double_slot.IsUnitCTR = false;
                    zedGraph_double_slot.IsUnitCount = true;
                    zedGraph_double_slot.IsUnituV = false;
                    return false;
                }

                // isCTRInitDone is static and is set only by a successful UpdateCTRParameter, so
                // one success covers every later call.
                if (!CTRCalculation.isCTRInitDone) // Updating CTR calculation parameters
                {
                    bool status = UpdateCTRParameter();
                    if (!status)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Failed to update CTR parameters", "CTR Init Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        zedGraph_ADPD.IsUnitCTR = false;
                        zedGraph_ADPD.IsUnitCount = true;
                        zedGraph_ADPD.IsUnituV = false;

                        zedGraph_double_slot.IsUnitCTR = false;
                        zedGraph_double_slot.IsUnitCount = true;
                        zedGraph_double_slot.IsUnituV = false;
                        return false;
                    }
                }
            }
            catch(Exception e)
            {
                Console.WriteLine("EXception in initCTROnUnitSelectEvent API in Smoke Class = " + e);
            }
            // Also reached after a caught exception, which is logged, so an exception inside the
            // try still returns true.
            return true;
        }

        /// <summary>
        /// Puts all four graph controls back to their defaults: count unit, auto scale, scale
        /// limits of 500 and 10000, and no offsets. The two time-domain controls also get the
        /// samples x-axis and their unit-menu options. All flags are written before RestoreScale is
        /// called on each control's pane.
        /// </summary>
        protected void ZedgraphScaleUnitInitialize(ZedGraphControl zedGraph_ADPD, ZedGraphControl zedGraph_double_slot, ZedGraphControl zedGraphControl_FFT_SlotA, ZedGraphControl zedGraphControl_FFT_SlotB)
        {
            this.isUVEnabledOpMode = false;

            // Only the two time-domain controls get the cap, uV and CTR menu options. The CTR unit
            // is offered, while the cap and uV options are not.
            zedGraph_ADPD.IsCapOptionEnabled = false;
            zedGraph_double_slot.IsCapOptionEnabled = false;

            zedGraph_ADPD.IsuVUnitEnabled = false;
            zedGraph_double_slot.IsuVUnitEnabled = false;

            zedGraph_ADPD.IsCTRUnitEnabled = true;
            zedGraph_double_slot.IsCTRUnitEnabled = true;

            zedGraph_ADPD.IsUnitEnabled = true;
            zedGraph_double_slot.IsUnitEnabled = true;
            // Auto scale on and manual scale off are set as a pair, so exactly one scale mode is
            // active.
            zedGraph_ADPD.IsAutoScaleEnabled = true;
            zedGraph_ADPD.IsManualScaleEnabled = false;
            zedGraph_ADPD.IsUnitCount = true;
            zedGraph_ADPD.IsUnitCTR = false;
            zedGraph_ADPD.IsUnitPTR = false;
            zedGraph_ADPD.IsUnituV = false;
            // The FFT controls below get no samples/seconds flags; only the time-domain graphs use
            // them.
            zedGraph_ADPD.IsScaleSamples = true;
            zedGraph_ADPD.IsScaleSeconds = false;

            /* For Double slot graph */
            zedGraph_double_slot.IsAutoScaleEnabled = true;
            zedGraph_double_slot.IsManualScaleEnabled = false;
            zedGraph_double_slot.IsUnitCount = true;
            zedGraph_double_slot.IsUnitCTR = false;
            zedGraph_double_slot.IsUnitPTR = false;
            zedGraph_double_slot.IsUnituV = false;
            zedGraph_double_slot.IsScaleSamples = true;
            zedGraph_double_slot.IsScaleSeconds = false;

            /*for FFT Slot A graph*/
            zedGraphControl_FFT_SlotA.IsAutoScaleEnabled = true;
            zedGraphControl_FFT_SlotA.IsManualScaleEnabled = false;
            zedGraphControl_FFT_SlotA.IsUnitCount = true;
            zedGraphControl_FFT_SlotA.IsUnitCTR = false;
            zedGraphControl_FFT_SlotA.IsUnitPTR = false;
            zedGraphControl_FFT_SlotA.IsUnituV = false;

            /*for FFT Slot B graph*/
            zedGraphControl_FFT_SlotB.IsAutoScaleEnabled = true;
            zedGraphControl_FFT_SlotB.IsManualScaleEnabled = false;
            zedGraphControl_FFT_SlotB.IsUnitCount = true;
            zedGraphControl_FFT_SlotB.IsUnitCTR = false;
            zedGraphControl_FFT_SlotB.IsUnitPTR = false;
            zedGraphControl_FFT_SlotB.IsUnituV = false;

            /* Initialize Samples scale min & Max values*/
            zedGraph_ADPD.ScaleMinValue = 500;
            zedGraph_ADPD.ScaleMaxValue = 10000;

            /* Initialize Samples scale min & Max values*/
            zedGraph_double_slot.ScaleMinValue = 500;
            zedGraph_double_slot.ScaleMaxValue = 10000;

            /* Initialize scale min & Max values*/
            zedGraphControl_FFT_SlotA.ScaleMinValue = 500;
            zedGraphControl_FFT_SlotA.ScaleMaxValue = 10000;

            /* Initialize scale min & Max values*/
            zedGraphControl_FFT_SlotB.ScaleMinValue = 500;
            zedGraphControl_FFT_SlotB.ScaleMaxValue = 10000;

            /* Disable Q-off and Stats Off */
            zedGraph_ADPD.IsQoffset = false;
            zedGraph_ADPD.IsStatsOffset = false;

            /* For Double slot graph */
            zedGraph_double_slot.IsQoffset = false;
            zedGraph_double_slot.IsStatsOffset = false;

            // Each control is paired with its own pane field, matching the panes styled in
            // ZedGraph_Setting.
            zedGraph_ADPD.RestoreScale(DataXYPane);
            zedGraph_double_slot.RestoreScale(DataXYPane_Double_Slot);

            zedGraphControl_FFT_SlotA.RestoreScale(FFT_Pane_A);
            zedGraphControl_FFT_SlotB.RestoreScale(FFT_Pane_B);
        }

        /// <summary>
        /// Asks the high-level window which slots are enabled and, unless the answer is NONE, sets
        /// up CTR parameters for that slot set. Only a successful setup sets the static
        /// isCTRInitDone and returns true. NONE, a failed setup or an exception returns false.
        /// </summary>
        protected bool UpdateCTRParameter()
        {
            bool status = false;
            try
            {
                HighLevel.SLOT_ENABLED_STATE eSlotType = highlevelwindow.getEnabledSlotType();
                if (eSlotType != HighLevel.SLOT_ENABLED_STATE.NONE)
                {
                    // The enabled-slot state is passed straight to initCTRParameters, so the setup
                    // matches the slots enabled at the time of the call.
                    bool bret = m_CTRCalc.initCTRParameters(eSlotType);
                    if (bret)
                    {
                        CTRCalculation.isCTRInitDone = true;
                        status = true;
                    }
                    else
                    {
                        Console.WriteLine("CTR Init Failed in UpdateCTRParameter API in smoke.cs ");
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in UpdateCTRParameter API in Smoke view class " + e );
            }
            return status;
        }

        /// <summary>
        /// Same pattern as UpdateCTRParameter, but for m_UVCalc, and on success it sets the static
        /// UVCalculation.isuVInitDone. NONE, a failed setup or an exception returns false.
        /// </summary>
        protected bool UpdateUVParameter()
        {
            bool status = false;
            try
            {
                HighLevel.SLOT_ENABLED_STATE eSlotType = highlevelwindow.getEnabledSlotType();
                if (eSlotType != HighLevel.SLOT_ENABLED_STATE.NONE)
                {
                    bool bret = m_UVCalc.initUVParameters(eSlotType);
                    if (bret)
                    {
                        UVCalculation.isuVInitDone = true;
                        status = true;
                    }
                    else
                    {
                        Console.WriteLine("CTR Init Failed in UpdateCTRParameter API in smoke.cs ");
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in UpdateCTRParameter API in Smoke view class " + e);
            }
            return status;
        }

        #region APIs

        /// <summary>
        /// Maps the control's line-style flags to a width: 1 for thin, 2 for medium, 3 otherwise.
        /// Thin is tested first, so it wins if both flags are set.
        /// </summary>
        public int GetGraphThickness(ZedGraphControl zedGraphControl)
        {
            int lineThickness = 0;
            if (zedGraphControl.IsLineThin)
            {
                lineThickness = 1;
            }
            else if (zedGraphControl.IsLineMedium)
            {
                lineThickness = 2;
            }
            else
            {
                lineThickness = 3;
            }
            return lineThickness;
        }

        /// <summary>
        /// Two lookups in the same category: the control name is mapped to a key through
        /// CONTROL_NAMEMAP, and that key is looked up in CONTROL_TOOLTIP for the text. The values
        /// are held in static fields, so every instance shares them.
        /// </summary>
        public static string GetToolTipName(string ControlName, Analog.AWSCloud.ToolTipHandler.CATEGORY category)
        {
            ToolTipName = String.Empty;
            ControlMapName = Analog.AWSCloud.ToolTipHandler.GetToolTipInfo(ControlName, AWSCloud.ToolTipHandler.JSON_TYPE.CONTROL_NAMEMAP, category);
            ToolTipName = Analog.AWSCloud.ToolTipHandler.GetToolTipInfo(ControlMapName, AWSCloud.ToolTipHandler.JSON_TYPE.CONTROL_TOOLTIP, category);
            return ToolTipName;
        }
        #endregion
        /// <summary>
        /// Makes one full pass over the form's control tree for each CATEGORY value. A later
        /// category with non-empty text for the same control replaces the text set by an earlier
        /// one.
        /// </summary>
        public void ApplyToolTips()
        {
            foreach (Analog.AWSCloud.ToolTipHandler.CATEGORY category in System.Enum.GetValues(typeof(Analog.AWSCloud.ToolTipHandler.CATEGORY)))
            {
                this.ApplyTooltips(this, category);
            }
        }

        /// <summary>
        /// Controls with an empty Name are skipped because the lookup is by name. The "is
        /// ToolStrip" test also catches subclasses, which are sent to the strip handler.
        /// </summary>
        private void ApplyTooltips(Control form, Analog.AWSCloud.ToolTipHandler.CATEGORY category)
        {
            var controls = GetControls(form);
            foreach (Control ctrl in controls)
            {
                // Name is compared with string.Empty, so a name of only spaces still goes through
                // the lookup.
                if (ctrl.Name != string.Empty)
                {
                    if (ctrl is ToolStrip)
                    {
                        SetToolTip_ToolStrip(ctrl, category);
                    }
                    else
                    {
                        SetToolTip_Controls(ctrl, category);
                    }
                }
            }
        }

        /// <summary>
        /// Only the exact types ToolStrip, MenuStrip and StatusStrip are handled. Other ToolStrip
        /// subclasses that reach here get no tooltips, since they are not passed to
        /// SetToolTip_Controls either. Only top-level items are visited, not drop-down children.
        /// </summary>
        private void SetToolTip_ToolStrip(Control ctrl, Analog.AWSCloud.ToolTipHandler.CATEGORY category)
        {
            if (ctrl.GetType() == typeof(ToolStrip) || ctrl.GetType() == typeof(MenuStrip) || ctrl.GetType() == typeof(StatusStrip))
            {
                foreach (ToolStripItem item in ((ToolStrip)ctrl).Items)
                {
                    string ToolTipString = GetToolTipName(item.Name, category);
                    // An empty lookup result leaves any existing item tooltip as it is.
                    if (ToolTipString != string.Empty)
                    {
                        item.ToolTipText = ToolTipString;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the form's ToolTip component. An empty lookup result skips SetToolTip, so text set
        /// earlier for the control stays.
        /// </summary>
        private void SetToolTip_Controls(Control ctrl, Analog.AWSCloud.ToolTipHandler.CATEGORY category)
        {
            string ToolTipString = GetToolTipName(ctrl.Name, category);
            if (ToolTipString != string.Empty)
            {
                toolTipTemplateView.SetToolTip(ctrl, ToolTipString);
            }
        }

        /// <summary>
        /// Lazy depth-first walk: a control's descendants are yielded before the control itself,
        /// and the root is never yielded. For example, form &gt; panel &gt; button yields button,
        /// then panel.
        /// </summary>
        public static IEnumerable<Control> GetControls(Control form)
        {
            foreach (Control childControl in form.Controls)
            {
                foreach (Control grandChild in GetControls(childControl))
                    yield return grandChild;
                yield return childControl;
            }
        }

        /// <summary>
        /// Eager version of GetControls that returns the same order in a List, built by recursion
        /// before returning.
        /// </summary>
        public static List<Control> GetListControls(Control form)
        {
            List<Control> controlList = new List<Control>();
            foreach (Control childControl in form.Controls)
            {
                controlList.AddRange(GetListControls(childControl));
                controlList.Add(childControl);
            }
            return controlList;
        }
        #region ToolTips
        /// <summary>
        /// To display tool tips for menu items
        /// </summary>
        /// 
        private void SetToolTip_TemplateView()
        {
            // Uses only the GenericControl category. The lookup result is assigned even when
            // empty, so an earlier tooltip on these controls can be cleared, unlike in the
            // tree-wide pass.
            toolStripPlay.ToolTipText = GetToolTipName(toolStripPlay.Name, AWSCloud.ToolTipHandler.CATEGORY.GenericControl);
            toolStripStop.ToolTipText = GetToolTipName(toolStripStop.Name, AWSCloud.ToolTipHandler.CATEGORY.GenericControl);
            toolStripButtonPause.ToolTipText = GetToolTipName(toolStripButtonPause.Name, AWSCloud.ToolTipHandler.CATEGORY.GenericControl);
            toolStripLog.ToolTipText = GetToolTipName(toolStripLog.Name, AWSCloud.ToolTipHandler.CATEGORY.GenericControl);
            toolTipTemplateView.SetToolTip(btn_stat, GetToolTipName(btn_stat.Name, AWSCloud.ToolTipHandler.CATEGORY.GenericControl));
            toolTipTemplateView.SetToolTip(btn_cal_selection, GetToolTipName(btn_cal_selection.Name, AWSCloud.ToolTipHandler.CATEGORY.GenericControl));
            toolTipTemplateView.SetToolTip(btn_Opr_selection, GetToolTipName(btn_Opr_selection.Name, AWSCloud.ToolTipHandler.CATEGORY.GenericControl));
        }

        #endregion

        #endregion

    }
}
