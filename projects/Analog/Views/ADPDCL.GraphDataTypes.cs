/*
 * Supports the ADPDCL view's graphs. RefreshMultiSlotCurvelist clears the six rolling point lists
 * for one multi-slot group. It then replays each of that group's six slot checkbox states through
 * cb_SlotX_CheckedChanged, and finally reapplies the line width chosen on the given graph control.
 * SlotSelectionControl is the single-slot form of that replay. The pause helpers toggle a paused
 * flag per graph and swap the pane title with "Paused", keeping the old title for resume. The
 * remaining classes are plain holders for graph settings, slot selections and sample values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using ZedGraph;
using bitmapeditor;
using Analog.Register;
using Analog;
using global::System.Runtime.CompilerServices;
using Analog.Generic;
using global::System.Windows.Input;


namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {

        private delegate void SetTextCallback(string text);
        private delegate void PrintLabelCallback1(double val);
        private static readonly object padlock = new object();
        /// <summary>
        /// Static, so these two-element arrays are shared by every ADPDCL instance rather than held
        /// per view.
        /// </summary>
        private static double[] CutOffFreq = new double[2];
        private static double[] PrevNormFreq = new double[2];
        private static double[] NormFreq = new double[2];

        private static ADPDCL m_instance = null;
        private static bool is_graphlist_updated = false;
        /// <summary>
        /// Members take the implicit values 0, 1 and 2, with None last.
        /// </summary>
        private enum GraphType
        {
            SlotA_NoOverlap,
            SlotB_NoOverlap,
            None,
        }

        public delegate bool LogConversion_Delegate(string filename);

        /// <summary>
        /// Signature for marshalling a graph update that carries a data packet, the plot selection
        /// flags and interrupt status.
        /// </summary>
        private delegate void UpdateGraphViewADPDCL_Callback(CoolidgeDataPacket adpdclData, PlotData plotData, IntStatusData intStatusData);
        /// <summary>
        /// The two channel arrays are passed by ref, so a target method can replace or resize the
        /// caller's arrays.
        /// </summary>
        private delegate void UpdateMultislotGraphADPDCL_Callback(ref double[] CL_data_CH1, ref double[] CL_data_CH2, bool[] Multi_plotData);

        /// <summary>
        /// Four independent flags choose which of slot A/B on channel 1/2 are plotted; all start
        /// false, so nothing is plotted until a flag is set.
        /// </summary>
        public class PlotData
        {
            public bool isPlotA_CH1 { get; set; }
            public bool isPlotB_CH1 { get; set; }
            public bool isPlotA_CH2 { get; set; }
            public bool isPlotB_CH2 { get; set; }

            public PlotData()
            {
                isPlotA_CH1 = false;
                isPlotB_CH1 = false;
                isPlotA_CH2 = false;
                isPlotB_CH2 = false;

            }
        }

        /// <summary>
        /// Rebuilds one multi-slot group's curves: index picks the group, bufferSize sets the
        /// capacity of each new rolling list, and graphControlIndex picks the control whose
        /// thickness flags are applied. Any exception is written to the console and swallowed,
        /// which can leave the group only partly refreshed.
        /// </summary>
        public void RefreshMultiSlotCurvelist(int index, int bufferSize, List<GraphControlProperties> graphcontrol_list, int graphControlIndex)
        {

            // slot_List is a flat list with six entries per group, so group index, slot i sits at
            // index*6+i; for example group 2, slot 3 is entry 15.
            int total_slotx = 6;
            int min_no_of_slotx = 2;
            int lineThickness = 1;
            try
            {
                // Replacing the lists drops every point already plotted for this group; the replay
                // below re-registers the curves.
                MultiSlot_rplist_D1[index] = new RollingPointPairList(bufferSize);
                MultiSlot_rplist_D2[index] = new RollingPointPairList(bufferSize);
                MultiSlot_rplist_S1[index] = new RollingPointPairList(bufferSize);
                MultiSlot_rplist_S2[index] = new RollingPointPairList(bufferSize);
                MultiSlot_rplist_L1[index] = new RollingPointPairList(bufferSize);
                MultiSlot_rplist_L2[index] = new RollingPointPairList(bufferSize);

                /*** derive previous state **/
                int[] prev_slotx_markerindex = new int[total_slotx];
                // The states are snapshotted first because the replay loop overwrites each slot
                // with Unchecked before restoring it.
                for (int i = 0; i < total_slotx; i++)
                {
                    prev_slotx_markerindex[i] = (int)slot_List[(index * total_slotx) + i].CheckboxState;
                }

                // Any state other than Unchecked (Check, Plus, Cross or the combined state) counts
                // as selected.
                bool[] checked_slotlist = new bool[total_slotx];
                int checked_slotcount = 0;
                for (int i = 0; i < total_slotx; i++)
                {
                    if (slot_List[(index * total_slotx) + i].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                    {
                        checked_slotlist[i] = true;
                        checked_slotcount++;
                    }
                    else
                    {
                        checked_slotlist[i] = false;
                    }
                }
                // With fewer than two selected, the first unselected slot is chosen; e.g. only
                // slot 0 selected gives 1, none selected gives 0. At least four of six are
                // unselected in that case, so a slot is always found.
                int default_slotposition = 0;
                if (checked_slotcount < min_no_of_slotx)
                {
                    for (int i = 0; i < checked_slotlist.Length; i++)
                    {
                        if (!checked_slotlist[i])
                        {
                            default_slotposition = i;
                            break;
                        }
                    }
                }
                if (checked_slotcount < min_no_of_slotx)
                {
                    // This slot is set to Cross and fired through the handler before the others
                    // are replayed, then skipped in the loop.
                    SlotSelectionControl(index, default_slotposition, CheckBox_ThreeState.CheckBox_State.Cross);
                }

                /*** end ***/

                for (int i = 0; i < total_slotx; i++)
                {
                    // Skipping the temporary slot keeps its Cross state in place while the other
                    // five are cycled.
                    if (checked_slotcount < min_no_of_slotx && i == default_slotposition)
                    {
                        continue;
                    }
                    // Each slot is first forced to Unchecked and fired, so the restore below
                    // always reaches the handler as a change from Unchecked.
                    slot_List[(index * total_slotx) + i].CheckboxState = CheckBox_ThreeState.CheckBox_State.Unchecked;
                    cb_SlotX_CheckedChanged(slot_List[(index * total_slotx) + i]);
                    // The combined Check_or_Plus state is not assigned directly; it is replayed as
                    // Check and then Plus, with two separate handler calls.
                    if (prev_slotx_markerindex[i] == (int)CheckBox_ThreeState.CheckBox_State.Check_or_Plus)
                    {
                        int check_state = (int)CheckBox_ThreeState.CheckBox_State.Check;
                        int plus_state = (int)CheckBox_ThreeState.CheckBox_State.Plus;
                        slot_List[(index * total_slotx) + i].CheckboxState = (CheckBox_ThreeState.CheckBox_State)(check_state);
                        cb_SlotX_CheckedChanged(slot_List[(index * total_slotx) + i]);
                        slot_List[(index * total_slotx) + i].CheckboxState = (CheckBox_ThreeState.CheckBox_State)(plus_state);
                        cb_SlotX_CheckedChanged(slot_List[(index * total_slotx) + i]);
                    }
                    else
                    {
                        // Other states, Unchecked included, are restored exactly as saved, with
                        // one more handler call.
                        slot_List[(index * total_slotx) + i].CheckboxState = (CheckBox_ThreeState.CheckBox_State)prev_slotx_markerindex[i];
                        cb_SlotX_CheckedChanged(slot_List[(index * total_slotx) + i]);
                    }
                }
                if (checked_slotcount < min_no_of_slotx)
                {
                    // Returns the temporary slot to Unchecked, which was its state in the
                    // snapshot.
                    SlotSelectionControl(index, default_slotposition, CheckBox_ThreeState.CheckBox_State.Unchecked);
                }

                // Thin takes precedence over Medium; if neither flag is set, Thick is used.
                if (graphcontrol_list[graphControlIndex].graphControlX.IsLineThin)
                {
                    lineThickness = (int)Line_Thickness.Thin;
                }
                else if (graphcontrol_list[graphControlIndex].graphControlX.IsLineMedium)
                {
                    lineThickness = (int)Line_Thickness.Medium;
                }
                else
                {
                    lineThickness = (int)Line_Thickness.Thick;
                }
                SetLineWidthMultislotGraph(lineThickness, index);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Sets one slot's state and fires the change handler. It uses the same six-per-group
        /// stride, so element must be 0 to 5.
        /// </summary>
        public void SlotSelectionControl(int index, int element, CheckBox_ThreeState.CheckBox_State checkedState)
        {
            slot_List[(index * 6) + element].CheckboxState = checkedState;
            cb_SlotX_CheckedChanged(slot_List[(index * 6) + element]);
        }

        /// <summary>
        /// Resets all three graph controls to the medium flag, with thin and thick cleared, then
        /// applies width 2 to both the single-slot and multi-slot graphs. Errors are logged to the
        /// console and ignored.
        /// </summary>
        private void ZedgraphDefaultThickness()
        {
            try
            {
                zedGraph_ADPD.IsLineMedium = true;
                zedGraph_double_slot.IsLineMedium = true;
                zedGraph_multislot.IsLineMedium = true;
                zedGraph_ADPD.IsLineThin = false;
                zedGraph_ADPD.IsLineThick = false;
                zedGraph_double_slot.IsLineThin = false;
                zedGraph_double_slot.IsLineThick = false;
                zedGraph_multislot.IsLineThin = false;
                zedGraph_multislot.IsLineThick = false;
                GraphLineWidth(2);
                GraphLineWidthMultiGraph(2);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        private void zedGraph_double_slot_Load(object sender, EventArgs e)
        {


        }

        #region RIGHT_CLICK_PAUSE_FUNCTION

        /// <summary>
        /// Each call flips the multi-slot pause flag. On pausing, the current title is saved and
        /// replaced with "Paused"; on resuming, the saved title is written back, replacing any
        /// title set while paused.
        /// </summary>
        private void zedGraph_multislot_Pause()
        {
            is_plotMultislot_paused = !is_plotMultislot_paused;
            if (is_plotMultislot_paused)
            {
                Graph_Multislot_Title = Multislot_Pane.Title.Text;
                Multislot_Pane.Title.Text = "Paused";
            }
            else
            {
                Multislot_Pane.Title.Text = Graph_Multislot_Title;
            }
        }

        /// <summary>
        /// Same toggle as the multi-slot version, applied to the primary pane with its own flag and
        /// saved title.
        /// </summary>
        private void zedGraph_Pause()
        {
            is_plot1_paused = !is_plot1_paused;
            if (is_plot1_paused)
            {
                Graph_A_Title = DataXYPane.Title.Text;
                DataXYPane.Title.Text = "Paused";
            }
            else
            {
                DataXYPane.Title.Text = Graph_A_Title;
            }
        }
        /// <summary>
        /// Same toggle for the double-slot pane, tracked by is_plot2_paused and Graph_B_Title.
        /// </summary>
        private void secondary_zedGraph_Pause()
        {
            is_plot2_paused = !is_plot2_paused;
            if (is_plot2_paused)
            {
                Graph_B_Title = DataXYPane_Double_Slot.Title.Text;
                DataXYPane_Double_Slot.Title.Text = "Paused";
            }
            else
            {
                DataXYPane_Double_Slot.Title.Text = Graph_B_Title;
            }
        }
        #endregion



        #region IVIEWSINTERFACE
        /// <summary>
        /// Converts the raw log into JSON using the password, raw-data path, JSON version and app
        /// version held by uarttransferclass, writing to FS_Out_FilePath; the final argument is
        /// passed as false.
        /// </summary>
        private void ConvertLogFileToJson() => uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);
        /// <summary>
        /// Dumps every register ("All") to the raw-data path under the "ADPDCL" tag.
        /// </summary>
        private void DumpRegisterLog() => m_rc.LogRegisterDump("All", uarttransferclass.save_rawdata_path, "ADPDCL");

        #endregion

    }

    class ADPDCLSource7{}
    class ADPDCLSource1{}
    class ADPDCLSource2{}
    class ADPDCLSource3{}

    /// <summary>
    /// Holds one update's sample values: dark, signal and lit for two channels, a second set of the
    /// same (data2*), and two impulse values.
    /// </summary>
    class UpdateGraphData
    {
        public double dataDark1;
        public double dataSignal1;
        public double dataLit1;
        public double dataDark2;
        public double dataSignal2;
        public double dataLit2;
        public double data2Dark1;
        public double data2Signal1;
        public double data2Lit1;
        public double data2Dark2;
        public double data2Signal2;
        public double data2Lit2;
        public double dataImpulse1;
        public double dataImpulse2;
        int[] Graphxy_CountList = new int[] { 25, 50, 100, 200, 300, 400, 500, 1000, 10000, 100000 };
        int[] GraphIt_CountList = new int[] { 25, 50, 100, 200, 300, 400, 500, 1000, 10000, 100000 };
        string[] Graph_ColorList = new string[] { "Black", "Blue", "Green","Magenta", "Pink", "Orange", "Red","Indigo","Violet" };
        string[] Graph_BgColorList = new string[] { "Aqua", "LightGray", "LightCoral", "LightSeaGreen", "LightSkyBlue", "LightSlateGray", "LightSteelBlue", "LightYellow","Olive" };
        string[] GraphNames = new string[] { "Intensity", "X Ratio", "Y Ratio", "dI/dt" };
        string[] YAxisNames = new string[] { "I Value", "X Value", "Y Value", "dI Value" };
        string[] GraphModes = new string[] { "Basic", "Advanced" };

        /// <summary>
        /// Zeroes all fourteen values, so fields not yet filled plot as 0.0.
        /// </summary>
        public UpdateGraphData()
        {
            dataDark1 = 0.0;
            dataSignal1 = 0.0;
            dataLit1 = 0.0;
            dataDark2 = 0.0;
            dataSignal2 = 0.0;
            dataLit2 = 0.0;
            data2Dark1 = 0.0;
            data2Signal1 = 0.0;
            data2Lit1 = 0.0;
            data2Dark2 = 0.0;
            data2Signal2 = 0.0;
            data2Lit2 = 0.0;
            dataImpulse1 = 0.0;
            dataImpulse2 = 0.0;
        }
    }

    /// <summary>
    /// Per-graph settings bundle: the control and pane, an x1 and x2 slot list for each of D1, D2,
    /// S1, S2, L1 and L2, sample rates, rolling counters and axis and export flags.
    /// </summary>
    public class GraphControlProperties
    {
        public ZedGraphControl graphControlX { get; set; }
        public GraphPane graphpaneX { get; set; }

        public List<HighLevelADPDCL.SLOTX> x1_slots_D1 { get; set; }
        public List<HighLevelADPDCL.SLOTX> x2_slots_D1 { get; set; }

        public List<HighLevelADPDCL.SLOTX> x1_slots_D2 { get; set; }
        public List<HighLevelADPDCL.SLOTX> x2_slots_D2 { get; set; }

        public List<HighLevelADPDCL.SLOTX> x1_slots_S1 { get; set; }
        public List<HighLevelADPDCL.SLOTX> x2_slots_S1 { get; set; }

        public List<HighLevelADPDCL.SLOTX> x1_slots_S2 { get; set; }
        public List<HighLevelADPDCL.SLOTX> x2_slots_S2 { get; set; }

        public List<HighLevelADPDCL.SLOTX> x1_slots_L1 { get; set; }
        public List<HighLevelADPDCL.SLOTX> x2_slots_L1 { get; set; }

        public List<HighLevelADPDCL.SLOTX> x1_slots_L2 { get; set; }
        public List<HighLevelADPDCL.SLOTX> x2_slots_L2 { get; set; }

        public List<HighLevelADPDCL.SLOTX> slotList { get; set; }
        public int x1_samplerate { get; set; }
        public int x2_samplerate { get;set; }
        public double x1_RollingCounter { get; set; }
        public double x2_RollingCounter { get; set; }
        /// <summary>
        /// A public field rather than a property; it defaults to 300 points.
        /// </summary>
        public int rollingBufferSize_MultiSlot;
        public bool is_x1Axis_enabled { get; set; }
        public bool is_x2Axis_enabled { get; set; }
        public bool is_y2Axis_enabled { get;set; }
        public bool is_convertMulti_x1 { get; set; }
        public bool is_convertMulti_x2 { get; set; }
        public bool is_ExportToClipBoard_enabled { get; set; }
        public GRAPH_CONTROLS e_graphcontrol { get; set; }
        public bool is_graphControlCreated { get; set; }
        public double timeinsec_inc { get; set; }
        
        /// <summary>
        /// Every list starts empty rather than null, so callers can add without checks.
        /// graphControlX stays null and is_graphControlCreated stays false until a control is
        /// assigned; both conversion flags start true and every other flag false.
        /// </summary>
        public GraphControlProperties()
        {
            e_graphcontrol = GRAPH_CONTROLS.NONE;

            x1_slots_D1 = new List<HighLevelADPDCL.SLOTX>();
            x2_slots_D1 = new List<HighLevelADPDCL.SLOTX>();

            x1_slots_D2 = new List<HighLevelADPDCL.SLOTX>();
            x2_slots_D2 = new List<HighLevelADPDCL.SLOTX>();

            x1_slots_S1 = new List<HighLevelADPDCL.SLOTX>();
            x2_slots_S1 = new List<HighLevelADPDCL.SLOTX>();

            x1_slots_S2 = new List<HighLevelADPDCL.SLOTX>();
            x2_slots_S2 = new List<HighLevelADPDCL.SLOTX>();

            x1_slots_L1 = new List<HighLevelADPDCL.SLOTX>();
            x2_slots_L1 = new List<HighLevelADPDCL.SLOTX>();

            x1_slots_L2 = new List<HighLevelADPDCL.SLOTX>();
            x2_slots_L2 = new List<HighLevelADPDCL.SLOTX>();

            slotList = new List<HighLevelADPDCL.SLOTX>();
            x1_samplerate = 0;
            x2_samplerate = 0;
            x1_RollingCounter = 0.0;
            x2_RollingCounter = 0.0;
            rollingBufferSize_MultiSlot = 300;
            is_x1Axis_enabled = false;
            is_x2Axis_enabled = false;
            is_y2Axis_enabled = false;
            is_convertMulti_x1 = true;
            is_convertMulti_x2 = true;
            is_ExportToClipBoard_enabled = false;
            graphControlX = null;
            is_graphControlCreated = false;
            timeinsec_inc = 0.0;
        }
    }

    /// <summary>
    /// Pairs a graph control identifier with whether it is enabled.
    /// </summary>
    class GraphControl_Status
    {
        public GRAPH_CONTROLS e_graphcontrol { get; set; }
        public bool is_enabled { get;set; }
    }

    /// <summary>
    /// Records one slot's identity and which of its six channel signals (D, S and L on channels 1
    /// and 2) are checked.
    /// </summary>
    class Channel_Status
    {
        public HighLevelADPDCL.SLOTX e_slotstatus { get; set; }
        public bool is_D1_checked { get; set; }
        public bool is_S1_checked { get; set; }
        public bool is_L1_checked { get; set; }
        public bool is_D2_checked { get; set; }
        public bool is_S2_checked { get; set; }
        public bool is_L2_checked { get; set; }
    }
}
