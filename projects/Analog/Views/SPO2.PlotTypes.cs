/*
 * The partial SPO2 view rebuilds the multislot plot buffers for one group of six slot checkboxes.
 * It then replays every checkbox state in that group through cb_SlotX_CheckedChanged, and applies
 * the line width read from a chosen graph control. It also pauses and resumes three graph panes by
 * swapping each pane title with "Paused" and restoring the saved title. It resets all four graph
 * controls to medium lines and declares the callback delegates and data holders used for plotting.
 * Checkboxes sit in slot_List as consecutive blocks of six, so group index times six plus element
 * picks one checkbox.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using ZedGraph;
using System.Collections.Concurrent;
using Analog.Generic;
using System.Collections.Generic;
using Analog.Register;
using Analog.DriverClasses;
using Analog.CfgSupport;
using Analog.NetworkTransferClass;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        /*********************************************** Global and Static Variable **********************************************************/        
        private static readonly object padlock = new object();
        public static SPO2 m_instance = null;
        private static bool is_graphlist_updated = false;
        /// <summary>
        /// Each of these three static arrays holds two entries and starts at zero.
        /// </summary>
        private static double[] CutOffFreq = new double[2];
        private static double[] PrevNormFreq = new double[2];
        private static double[] NormFreq = new double[2];

        /// <summary>
        /// The index parameter picks the slot group and its entry in each MultiSlot_rplist array.
        /// Each new buffer holds bufferSize points. Any exception is written to the console and
        /// swallowed, so the steps after the failing one are left undone.
        /// </summary>
        public void RefreshMultiSlotCurvelist(int index, int bufferSize, List<GraphControlProperties> graphcontrol_list, int graphControlIndex)
        {
            // Six checkboxes per group. SlotSelectionControl uses the same value, and the two must
            // stay equal or the groups are addressed wrongly.
            const int mux = 6;

            // The lowest count of checked slots the replay runs with untouched. Below this count,
            // one unchecked slot is checked white for the duration of the replay.
            const int CO_numofslot = 2;
            int linewidth = 1;

            try
            {
                // The old buffers are dropped here, so all earlier points for this group are lost.
                // A ZedGraph RollingPointPairList overwrites its oldest point once it holds
                // bufferSize points.
                MultiSlot_rplist_D1[index] = new RollingPointPairList(bufferSize);
                MultiSlot_rplist_D2[index] = new RollingPointPairList(bufferSize);
                MultiSlot_rplist_S1[index] = new RollingPointPairList(bufferSize);
                MultiSlot_rplist_S2[index] = new RollingPointPairList(bufferSize);
                MultiSlot_rplist_L1[index] = new RollingPointPairList(bufferSize);
                MultiSlot_rplist_L2[index] = new RollingPointPairList(bufferSize);
                MultiSlot_rplist_S1_Filter[index] = new RollingPointPairList(bufferSize);
                MultiSlot_rplist_S2_Filter[index] = new RollingPointPairList(bufferSize);

                // This snapshot must be taken before the replay loop, because that loop overwrites
                // every CheckboxState in the group.
                int[] curr_slot_List = new int[mux];
                bool[] checkArray;

                int checkCount;
                int index_notIncheckArray;
                for (int i = 0; i < mux; i++)
                {
                    curr_slot_List[i] = (int)slot_List[(index * mux) + i].CheckboxState;
                }

                // Both white and black states count as checked here. Only cb_unchecked counts as
                // off.
                checkArray = new bool[mux];
                checkCount = 0;
                for (int i = 0; i < mux; i++)
                {
                    if (slot_List[(index * mux) + i].CheckboxState != bitmapeditor.CheckBox_ThreeState.CheckBox_State.cb_unchecked)
                    {
                        checkArray[i] = true;
                        checkCount++;
                    }
                    else
                    {
                        checkArray[i] = false;
                    }
                }
                // This finds the first unchecked slot. If slot 0 is the only checked slot,
                // checkCount is 1 and this becomes 1. If no slot is checked, it becomes 0.
                index_notIncheckArray = 0;
                if (checkCount < CO_numofslot)
                {
                    for (int j = 0; j < checkArray.Length; j++)
                    {
                        if (checkArray[j] == false)
                        {
                            index_notIncheckArray = j;
                            break;
                        }
                    }
                }

                // This raises the checked count by one: from 1 to 2, or from 0 to 1. The same slot
                // is skipped in the replay and unchecked again after it.
                if (checkCount < CO_numofslot)
                    SlotSelectionControl(index, index_notIncheckArray, bitmapeditor.CheckBox_ThreeState.CheckBox_State.cb_checked_white);

                // Each slot except the temporary one is forced unchecked and then returned to its
                // saved state, and the handler is called after every change.
                for (int i = 0; i < mux; i++)
                {
                    if (checkCount < CO_numofslot && i == index_notIncheckArray)//skip slot of which index is index_notIncheckArray
                    {
                        continue;
                    }
                    slot_List[(index * mux) + i].CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.cb_unchecked;
                    cb_SlotX_CheckedChanged(slot_List[(index * mux) + i]);
                    // A slot saved as black goes unchecked, then white, then black, with the
                    // handler called at each step. It is never moved straight from unchecked to
                    // black.
                    if (curr_slot_List[i] == (int)bitmapeditor.CheckBox_ThreeState.CheckBox_State.cb_checked_black)
                    {
                        uint CB_white = (int)bitmapeditor.CheckBox_ThreeState.CheckBox_State.cb_checked_white;
                        uint CB_black = (int)bitmapeditor.CheckBox_ThreeState.CheckBox_State.cb_checked_black;

                        slot_List[(index * mux) + i].CheckboxState = (bitmapeditor.CheckBox_ThreeState.CheckBox_State)CB_white;
                        cb_SlotX_CheckedChanged(slot_List[(index * mux) + i]);

                        slot_List[(index * mux) + i].CheckboxState = (bitmapeditor.CheckBox_ThreeState.CheckBox_State)CB_black;
                        cb_SlotX_CheckedChanged(slot_List[(index * mux) + i]);
                    }
                    else
                    {
                        // White and unchecked states are restored directly. An unchecked slot
                        // therefore reaches the handler as unchecked twice.
                        slot_List[(index * mux) + i].CheckboxState = (bitmapeditor.CheckBox_ThreeState.CheckBox_State)curr_slot_List[i];
                        cb_SlotX_CheckedChanged(slot_List[(index * mux) + i]);
                    }
                }
                // This undoes the temporary white check, so the group ends with the same states it
                // had before the call.
                if (checkCount < CO_numofslot)
                    SlotSelectionControl(index, index_notIncheckArray, bitmapeditor.CheckBox_ThreeState.CheckBox_State.cb_unchecked);

                // Thin maps to 1, medium to 2, and anything else to 3. That includes a control
                // with none of the flags set.
                if (graphcontrol_list[graphControlIndex].graphControlX.IsLineThin)
                {
                    linewidth = 1;
                }
                else if (graphcontrol_list[graphControlIndex].graphControlX.IsLineMedium)
                {
                    linewidth = 2;
                }
                else
                {
                    linewidth = 3;
                }

                SetLineWidthMultislotGraph(linewidth, index);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// This sets one checkbox and notifies the handler. For example, index 2 and element 3
        /// address slot_List[15]. Element must stay within 0 to 5, or a checkbox in a neighbouring
        /// group is changed.
        /// </summary>
        public void SlotSelectionControl(int index, int element, bitmapeditor.CheckBox_ThreeState.CheckBox_State checkedState)
        {
            const int mux = 6;

            slot_List[(index * mux) + element].CheckboxState = checkedState;
            cb_SlotX_CheckedChanged(slot_List[(index * mux) + element]);
        }
        /// <summary>
        /// Holds four channel plot flags, all false at construction. The type is passed to
        /// UpdateGraphViewADPDCL_Callback.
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
        /// This clears thin and thick on all four controls. Width 2 matches the medium mapping used
        /// in RefreshMultiSlotCurvelist.
        /// </summary>
        private void ZedgraphDefaultThickness()
        {
            try
            {
                zedGraph_ADPD.IsLineMedium = true;
                zedGraph_double_slot.IsLineMedium = true;
                zedGraph_multislot.IsLineMedium = true;
                zedGraph_ROR.IsLineMedium = true;
                zedGraph_ADPD.IsLineThin = false;
                zedGraph_ADPD.IsLineThick = false;

                zedGraph_double_slot.IsLineThin = false;
                zedGraph_double_slot.IsLineThick = false;

                zedGraph_multislot.IsLineThin = false;
                zedGraph_multislot.IsLineThick = false;

                zedGraph_ROR.IsLineThin = false;
                zedGraph_ROR.IsLineThick = false;

                GraphLineWidth(width: 2);
                GraphLineWidthMultiGraph(width: 2);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void zedGraph_double_slot_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Parses the log file at uarttransferclass.save_rawdata_path with the stored password and
        /// versions, passing false as the final argument.
        /// </summary>
        void w() => uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);

        /// <summary>
        /// Each call flips the pause flag. When pausing, the current title is saved before "Paused"
        /// replaces it. When resuming, the saved title is written back, so a title set while paused
        /// is overwritten.
        /// </summary>
        private void zedGraph_multislot_Pause()
        {
            is_plotMultislot_paused = !(is_plotMultislot_paused);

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
        /// Toggles pause for DataXYPane, saving and restoring its title through Graph_A_Title in
        /// the same order as the multislot pause.
        /// </summary>
        private void zedGraph_Pause()
        {
            is_plot1_paused = !(is_plot1_paused);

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
        /// Toggles pause for DataXYPane_Double_Slot, with Graph_B_Title holding its saved title.
        /// </summary>
        private void secondary_zedGraph_Pause()
        {
            is_plot2_paused = !(is_plot2_paused);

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
        
        /// <summary>
        /// Writes the "All" register dump to uarttransferclass.save_rawdata_path with the "ADPDCL"
        /// tag.
        /// </summary>
        void z() => m_rc.LogRegisterDump("All", uarttransferclass.save_rawdata_path, "ADPDCL");
        private delegate int CalculateODRCallback();
        public delegate bool LogConversion_Delegate(string filename);
        private delegate void SetMotionStatusCallback(bool status);
        private delegate void SetTextCallback(string text);
        private delegate void UpdateGraphViewADPDCL_Callback(CoolidgeDataPacket adpdclData, PlotData plotData, TemplateViewClass.IntStatusData intStatusData);
        /// <summary>
        /// The four data arrays are passed by reference. Multi_plotData carries one flag per
        /// plotted series, and SPO2Stream carries the debug values.
        /// </summary>
        private delegate void UpdateMultislotGraphADPDCL_Callback(ref double[] CL_data_CH1, ref double[] CL_data_CH2, ref double[] SPO2_data_CH1, ref double[] SPO2_data_CH2, bool[] Multi_plotData, SPO2_DebugStream SPO2Stream);

    /// <summary>
    /// Every numeric field starts at zero. DEBUG_INFO starts as ten zeroed entries.
    /// </summary>
    public class SPO2_DebugStream
    {
        public SPO2_DebugStream()
        {
            TIMESTAMP = 0;
            ADPD_LIBSTATE = 0;
            HR = 0;
            SPO2 = 0;
            RR_INTERVEL = 0;
            DEBUG_INFO = new UInt16[10];
        }
        public UInt32 TIMESTAMP { get; set; }
        public UInt16 ADPD_LIBSTATE { get; set; }
        public UInt16 HR { get; set; }
        public Double SPO2 { get; set; }
        public Double RR_INTERVEL { get; set; }
        public UInt16[] DEBUG_INFO { get; set; }
    }



    /// <summary>
    /// Holds one graph control's settings: the slot lists for each series on the x1 and x2 axes,
    /// the sample rates, the rolling counters and the axis switches.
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
        public List<HighLevelADPDCL.SLOTX> x1_slots_S1_Filter { get; set; }
        public List<HighLevelADPDCL.SLOTX> x2_slots_S1_Filter { get; set; }
        public List<HighLevelADPDCL.SLOTX> x1_slots_S2_Filter { get; set; }
        public List<HighLevelADPDCL.SLOTX> x2_slots_S2_Filter { get; set; }
        public List<HighLevelADPDCL.SLOTX> x1_slots_L1 { get; set; }
        public List<HighLevelADPDCL.SLOTX> x2_slots_L1 { get; set; }
        public List<HighLevelADPDCL.SLOTX> x1_slots_L2 { get; set; }
        public List<HighLevelADPDCL.SLOTX> x2_slots_L2 { get; set; }
        public List<HighLevelADPDCL.SLOTX> slotList { get; set; }
        public int x1_samplerate { get; set; }
        public int x2_samplerate { get; set; }

        public double x1_RollingCounter { get; set; }
        public double x2_RollingCounter { get; set; }
        /// <summary>
        /// This is a public field rather than a property, and the constructor sets it to 300.
        /// </summary>
        public int rollingBufferSize_MultiSlot;

        public bool is_x1Axis_enabled { get; set; }
        public bool is_x2Axis_enabled { get; set; }
        public bool is_y2Axis_enabled { get; set; }

        public bool is_convertMulti_x1 { get; set; }
        public bool is_convertMulti_x2 { get; set; }

        public bool is_ExportToClipBoard_enabled { get; set; }

        public GRAPH_CONTROLS e_graphcontrol { get; set; }

        public bool is_graphControlCreated { get; set; }

        public double timeinsec_inc { get; set; }

        /// <summary>
        /// Every list starts empty and non-null, and graphControlX starts null. Until graphControlX
        /// is assigned, reading its line flags in RefreshMultiSlotCurvelist throws, and that method
        /// catches the exception.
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
            x1_slots_S1_Filter = new List<HighLevelADPDCL.SLOTX>();
            x2_slots_S1_Filter = new List<HighLevelADPDCL.SLOTX>();
            x1_slots_S2_Filter = new List<HighLevelADPDCL.SLOTX>();
            x2_slots_S2_Filter = new List<HighLevelADPDCL.SLOTX>();
            x1_slots_L1 = new List<HighLevelADPDCL.SLOTX>();
            x2_slots_L1 = new List<HighLevelADPDCL.SLOTX>();
            x1_slots_L2 = new List<HighLevelADPDCL.SLOTX>();
            x2_slots_L2 = new List<HighLevelADPDCL.SLOTX>();
            slotList = new List<HighLevelADPDCL.SLOTX>();
            x1_samplerate = 0;
            x2_samplerate = 0;
            x1_RollingCounter = 0; ;
            x2_RollingCounter = 0; ;
            rollingBufferSize_MultiSlot = 300;
            is_x1Axis_enabled = false;
            is_x2Axis_enabled = false;
            is_y2Axis_enabled = false;
            is_convertMulti_x1 = true;
            is_convertMulti_x2 = true;
            is_ExportToClipBoard_enabled = false;

            graphControlX = null;

            is_graphControlCreated = false;

            timeinsec_inc = 0;
        }
    }

    }
}
