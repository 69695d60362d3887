/*
 * Manages the multi-slot plot view, where each of twelve slots (A to L) can show six channel types
 * (D1, D2, S1, S2, L1, L2) chosen with three-state check boxes. Init_MSGraphSettings fills the
 * fixed tables first: twelve graph controls with their claimed flags, per-channel color palettes,
 * per-slot rolling point lists and per-slot channel status. A check box change is turned into a
 * slot and channel from its text. The pair is then added to or removed from graphcontrol_list,
 * where slots with equal sample rates share one entry and each new entry claims the next free
 * graph control. A sample rate change removes and re-adds every checked pair and then resizes each
 * entry's rolling buffer to twice its slot's rate. Each checked pair's name is also kept in
 * m_Operation.Source_Multislot for the math source combo boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;



using ZedGraph;


using System.Linq;
using bitmapeditor;


using System.Drawing.Text;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {

        /// <summary>
        /// All setup runs inside one try block, so an exception part way through leaves the later
        /// tables unfilled, and the error is only written to the console.
        /// </summary>
        private void Init_MSGraphSettings()
        {
            try
            {
                // Each call creates twelve new ZedGraphControl instances; lst_graphcontrol_status
                // below records which of the twelve positions a graph entry has claimed.
                zedGraphControl1 = new ZedGraph.ZedGraphControl();
                zedGraphControl2 = new ZedGraph.ZedGraphControl();
                zedGraphControl3 = new ZedGraph.ZedGraphControl();
                zedGraphControl4 = new ZedGraph.ZedGraphControl();
                zedGraphControl5 = new ZedGraph.ZedGraphControl();
                zedGraphControl6 = new ZedGraph.ZedGraphControl();
                zedGraphControl7 = new ZedGraph.ZedGraphControl();
                zedGraphControl8 = new ZedGraph.ZedGraphControl();
                zedGraphControl9 = new ZedGraph.ZedGraphControl();
                zedGraphControl10 = new ZedGraph.ZedGraphControl();
                zedGraphControl11 = new ZedGraph.ZedGraphControl();
                zedGraphControl12 = new ZedGraph.ZedGraphControl();

                // Graph Control Array
                lst_graphcontrol_status.Clear();
                // Every entry starts unclaimed. create_newlist scans this list in order and takes
                // the first entry still marked false, so the lowest-numbered free control is
                // always the one handed out.
                lst_graphcontrol_status.Add(new GraphControl_Status { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_1, is_enabled = false });    //m_ZedMastergraphcontrol[0]            
                lst_graphcontrol_status.Add(new GraphControl_Status { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_2, is_enabled = false });    //m_ZedMastergraphcontrol[1]            
                lst_graphcontrol_status.Add(new GraphControl_Status { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_3, is_enabled = false });    //m_ZedMastergraphcontrol[2]            
                lst_graphcontrol_status.Add(new GraphControl_Status { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_4, is_enabled = false });    //m_ZedMastergraphcontrol[3]    
                lst_graphcontrol_status.Add(new GraphControl_Status { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_5, is_enabled = false });    //m_ZedMastergraphcontrol[4]            
                lst_graphcontrol_status.Add(new GraphControl_Status { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_6, is_enabled = false });    //m_ZedMastergraphcontrol[5]            
                lst_graphcontrol_status.Add(new GraphControl_Status { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_7, is_enabled = false });    //m_ZedMastergraphcontrol[6]            
                lst_graphcontrol_status.Add(new GraphControl_Status { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_8, is_enabled = false });    //m_ZedMastergraphcontrol[7]    
                lst_graphcontrol_status.Add(new GraphControl_Status { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_9, is_enabled = false });    //m_ZedMastergraphcontrol[8]
                lst_graphcontrol_status.Add(new GraphControl_Status { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_10, is_enabled = false });    //m_ZedMastergraphcontrol[9]            
                lst_graphcontrol_status.Add(new GraphControl_Status { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_11, is_enabled = false });    //m_ZedMastergraphcontrol[10]            
                lst_graphcontrol_status.Add(new GraphControl_Status { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_12, is_enabled = false });    //m_ZedMastergraphcontrol[11]            

                // Used for setting color for D1 channel signal
                Multislot_Curve_Color_D1.Add(Color.SlateGray);
                // Each palette gets twelve colors, one per slot position. Colors may repeat within
                // one palette; for example, S1 lists Black and Green twice.
                Multislot_Curve_Color_D1.Add(Color.DarkGoldenrod);
                Multislot_Curve_Color_D1.Add(Color.DarkTurquoise);
                Multislot_Curve_Color_D1.Add(Color.DarkCyan);
                Multislot_Curve_Color_D1.Add(Color.Magenta);
                Multislot_Curve_Color_D1.Add(Color.IndianRed);
                Multislot_Curve_Color_D1.Add(Color.Green);
                Multislot_Curve_Color_D1.Add(Color.Black);
                Multislot_Curve_Color_D1.Add(Color.MediumVioletRed);
                Multislot_Curve_Color_D1.Add(Color.Brown);
                Multislot_Curve_Color_D1.Add(Color.Red);
                Multislot_Curve_Color_D1.Add(Color.Blue);

                // Used for setting color for D2 channel signal
                Multislot_Curve_Color_D2.Add(Color.DodgerBlue);
                Multislot_Curve_Color_D2.Add(Color.Indigo);
                Multislot_Curve_Color_D2.Add(Color.DarkSalmon);
                Multislot_Curve_Color_D2.Add(Color.DarkOrange);
                Multislot_Curve_Color_D2.Add(Color.DarkMagenta);
                Multislot_Curve_Color_D2.Add(Color.DeepSkyBlue);
                Multislot_Curve_Color_D2.Add(Color.BlueViolet);
                Multislot_Curve_Color_D2.Add(Color.DarkSlateGray);
                Multislot_Curve_Color_D2.Add(Color.DarkTurquoise);
                Multislot_Curve_Color_D2.Add(Color.Gray);
                Multislot_Curve_Color_D2.Add(Color.DarkViolet);
                Multislot_Curve_Color_D2.Add(Color.DeepPink);

                // Used for setting color for S1 channel signal
                Multislot_Curve_Color_S1.Clear();
                Multislot_Curve_Color_S1.Add(Color.Red);
                Multislot_Curve_Color_S1.Add(Color.Green);
                Multislot_Curve_Color_S1.Add(Color.Black);
                Multislot_Curve_Color_S1.Add(Color.Blue);
                Multislot_Curve_Color_S1.Add(Color.Black);
                Multislot_Curve_Color_S1.Add(Color.Green);
                Multislot_Curve_Color_S1.Add(Color.IndianRed);
                Multislot_Curve_Color_S1.Add(Color.Magenta);
                Multislot_Curve_Color_S1.Add(Color.DarkCyan);
                Multislot_Curve_Color_S1.Add(Color.DarkTurquoise);
                Multislot_Curve_Color_S1.Add(Color.DarkGoldenrod);
                Multislot_Curve_Color_S1.Add(Color.SlateGray);

                // Used for setting color for S2 channel signal
                Multislot_Curve_Color_S2.Clear();
                Multislot_Curve_Color_S2.Add(Color.LightSalmon);
                Multislot_Curve_Color_S2.Add(Color.YellowGreen);
                Multislot_Curve_Color_S2.Add(Color.DarkGray);
                Multislot_Curve_Color_S2.Add(Color.LightBlue);
                Multislot_Curve_Color_S2.Add(Color.DarkSlateGray);
                Multislot_Curve_Color_S2.Add(Color.BlueViolet);
                Multislot_Curve_Color_S2.Add(Color.DeepSkyBlue);
                Multislot_Curve_Color_S2.Add(Color.DarkMagenta);
                Multislot_Curve_Color_S2.Add(Color.DarkOrange);
                Multislot_Curve_Color_S2.Add(Color.DarkSalmon);
                Multislot_Curve_Color_S2.Add(Color.Indigo);
                Multislot_Curve_Color_S2.Add(Color.DodgerBlue);

                // Used for setting color for L1 channel signal
                Multislot_Curve_Color_L1.Clear();
                Multislot_Curve_Color_L1.Add(Color.OliveDrab);
                Multislot_Curve_Color_L1.Add(Color.DodgerBlue);
                Multislot_Curve_Color_L1.Add(Color.Green);
                Multislot_Curve_Color_L1.Add(Color.Orange);
                Multislot_Curve_Color_L1.Add(Color.Magenta);
                Multislot_Curve_Color_L1.Add(Color.Blue);
                Multislot_Curve_Color_L1.Add(Color.Olive);
                Multislot_Curve_Color_L1.Add(Color.BlueViolet);
                Multislot_Curve_Color_L1.Add(Color.Magenta);
                Multislot_Curve_Color_L1.Add(Color.Red);
                Multislot_Curve_Color_L1.Add(Color.Orange);
                Multislot_Curve_Color_L1.Add(Color.Blue);

                // Used for setting color for L2 channel signal
                Multislot_Curve_Color_L2.Clear();
                Multislot_Curve_Color_L2.Add(Color.MediumOrchid);
                Multislot_Curve_Color_L2.Add(Color.Magenta);
                Multislot_Curve_Color_L2.Add(Color.Blue);
                Multislot_Curve_Color_L2.Add(Color.BlueViolet);
                Multislot_Curve_Color_L2.Add(Color.Orange);
                Multislot_Curve_Color_L2.Add(Color.Magenta);
                Multislot_Curve_Color_L2.Add(Color.Blue);
                Multislot_Curve_Color_L2.Add(Color.SkyBlue);
                Multislot_Curve_Color_L2.Add(Color.Blue);
                Multislot_Curve_Color_L2.Add(Color.Magenta);
                Multislot_Curve_Color_L2.Add(Color.Blue);
                Multislot_Curve_Color_L2.Add(Color.DarkOrange);

                // This clamps the shared rollingBufferSize field itself, not a local copy, before
                // it sizes every rolling list below.
                if (rollingBufferSize == 0) // To avoid CPU from hanging
                {
                    rollingBufferSize = 1;
                }

                // RollingPointpair List allocation memory for 12 slots during startup of DAQ
                for (int Index = 0; Index < NO_OF_SLOTS; Index++)
                {
                    // The eight per-slot arrays (raw D1, D2, S1, S2, L1, L2 and filtered S1, S2)
                    // each get a fresh list of the same capacity for indices 0 to NO_OF_SLOTS - 1.
                    // The arrays must already exist with at least NO_OF_SLOTS elements.
                    MultiSlot_rplist_D1[Index] = new RollingPointPairList(rollingBufferSize);
                }

                // RollingPointpair List allocation memory for 12 slots during startup of DAQ
                for (int Index = 0; Index < NO_OF_SLOTS; Index++)
                {
                    MultiSlot_rplist_D2[Index] = new RollingPointPairList(rollingBufferSize);
                }

                // RollingPointpair List allocation memory for 12 slots during startup of DAQ
                for (int Index = 0; Index < NO_OF_SLOTS; Index++)
                {
                    MultiSlot_rplist_S1[Index] = new RollingPointPairList(rollingBufferSize);
                }

                // RollingPointpair List allocation memory for 12 slots during startup of DAQ
                for (int Index = 0; Index < NO_OF_SLOTS; Index++)
                {
                    MultiSlot_rplist_S2[Index] = new RollingPointPairList(rollingBufferSize);
                }

                // RollingPointpair List allocation memory for 12 slots during startup of DAQ
                for (int Index = 0; Index < NO_OF_SLOTS; Index++)
                {
                    MultiSlot_rplist_L1[Index] = new RollingPointPairList(rollingBufferSize);
                }

                // RollingPointpair List allocation memory for 12 slots during startup of DAQ
                for (int Index = 0; Index < NO_OF_SLOTS; Index++)
                {
                    MultiSlot_rplist_L2[Index] = new RollingPointPairList(rollingBufferSize);
                }

                // RollingPointpair List allocation memory for 12 slots during startup of DAQ
                for (int Index = 0; Index < NO_OF_SLOTS; Index++)
                {
                    // Filtered lists exist only for S1 and S2. This matches Add_slotToList, which
                    // mirrors only those two channels into the *_Filter slot lists.
                    MultiSlot_rplist_S1_Filter[Index] = new RollingPointPairList(rollingBufferSize);
                }

                // RollingPointpair List allocation memory for 12 slots during startup of DAQ
                for (int Index = 0; Index < NO_OF_SLOTS; Index++)
                {
                    MultiSlot_rplist_S2_Filter[Index] = new RollingPointPairList(rollingBufferSize);
                }

                // One entry per slot, A to L, with all six channels unchecked. update_graphlist
                // later marks a channel through update_channelStatusList when it is selected.
                lst_channel_status.Clear();
                lst_channel_status.Add(new Channel_Status { e_slotstatus = HighLevelADPDCL.SLOTX.SLOTA, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status { e_slotstatus = HighLevelADPDCL.SLOTX.SLOTB, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status { e_slotstatus = HighLevelADPDCL.SLOTX.SLOTC, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status { e_slotstatus = HighLevelADPDCL.SLOTX.SLOTD, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status { e_slotstatus = HighLevelADPDCL.SLOTX.SLOTE, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status { e_slotstatus = HighLevelADPDCL.SLOTX.SLOTF, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status { e_slotstatus = HighLevelADPDCL.SLOTX.SLOTG, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status { e_slotstatus = HighLevelADPDCL.SLOTX.SLOTH, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status { e_slotstatus = HighLevelADPDCL.SLOTX.SLOTI, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status { e_slotstatus = HighLevelADPDCL.SLOTX.SLOTJ, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status { e_slotstatus = HighLevelADPDCL.SLOTX.SLOTK, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status { e_slotstatus = HighLevelADPDCL.SLOTX.SLOTL, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Init_MSGraphSettings API = " + e);
            }
        }

        /// <summary>
        /// Regroups every checked slot and channel after a sample rate change. The first six calls
        /// pass false for all six channel types, so each checked pair is removed from the graph
        /// lists and its graph control handling. The next six pass true, so update_graphlist places
        /// each pair again under the new rates. Every removal runs before any re-add, so the re-add
        /// pass starts from entries with all checked pairs already taken out.
        /// </summary>
        private void OnSampleRateChanged()
        {
            try
            {
                RefreshControlList(false, SLOT_CHANNEL_TYPE.D1);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.D2);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.S1);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.S2);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.L1);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.L2);

                RefreshControlList(true, SLOT_CHANNEL_TYPE.D1);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.D2);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.S1);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.S2);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.L1);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.L2);

                // Buffer sizes are recomputed last because this walks graphcontrol_list as it
                // stands after the regrouping.
                RefreshBufferSizeOnFreqChange();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Builds the check box name from the channel type and the last character of the slot's
        /// enum name. For example, SLOTC with S1 gives "Cb_S1_C". This relies on every slot enum
        /// name ending in its letter.
        /// </summary>
        private string formatControlName(HighLevelADPDCL.SLOTX e_slot, SLOT_CHANNEL_TYPE e_channelType)
        {
            string controlName = "Cb_";
            controlName += e_channelType.ToString() + "_"
                                        + e_slot.ToString().Substring(e_slot.ToString().Length - 1);
            return controlName;
        }

        /// <summary>
        /// Looks up the three-state check box with that exact name among the controls of the
        /// SlotSelection singleton and reports whether it is selected.
        /// </summary>
        private bool getControlState(string controlName)
        {
            bool is_checked = false;
            // The singleton is fetched lazily and cached in m_slotselection for later calls.
            if (m_slotselection == null)
                m_slotselection = SlotSelection.Instance;
            IEnumerable<Control> Controls = GetControls(m_slotselection);
            foreach (Control c in Controls)
            {
                if ((c is CheckBox_ThreeState) && (c.Name == controlName))
                {
                    CheckBox_ThreeState cb = c as CheckBox_ThreeState;
                    // Both CHECKED and INDETERMINATE count as selected here; only UNCHECKED gives
                    // false.
                    if (cb.CheckboxState != CheckBox_ThreeState.CheckBox_State.UNCHECKED)
                    {
                        is_checked = true;
                    }
                    else
                    {
                        is_checked = false;
                    }
                    break;
                }
            }
            // Returns false when no check box has the given name. The first match ends the search.
            return is_checked;
        }

        /// <summary>
        /// For one channel type, applies a select (true) or deselect (false) to every slot in
        /// Dec_ControlList whose check box currently reads as selected. Unselected slots are
        /// skipped in both directions, so only pairs the user has checked are moved.
        /// </summary>
        private void RefreshControlList(bool is_checked, SLOT_CHANNEL_TYPE e_channelType)
        {
            foreach (HighLevelADPDCL.SLOTX  e_slot in highlevelwindow.Dec_ControlList)
            {
                string controlName = formatControlName(e_slot, e_channelType);
                bool is_conChecked = getControlState(controlName);
                if (is_conChecked)
                {
                    HandleSlotSelection(is_checked, e_slot, e_channelType);
                    HandleGraphControlCreation(e_slot, e_channelType, is_checked);
                }
            }
        }

        /// <summary>
        /// Sets each graph entry's rolling buffer to twice the sample rate of the slots it holds,
        /// then rebuilds that entry's curve list through RefreshMultiSlotCurvelist with the slot
        /// number, the new size and the entry index.
        /// </summary>
        public void RefreshBufferSizeOnFreqChange()
        {            
            int TempSR = 0;
            int slotValue = 0;
            try
            {
                foreach (HighLevelADPDCL.SLOTX slot in highlevelwindow.Dec_ControlList)
                {                    
                    slotValue = (int)slot;
                    // For example, a slot whose rate reads as 50 gives TempSR = 100. This is the
                    // same doubling create_newlist uses for a new entry.
                    TempSR = getSampleRate((HighLevelADPDCL.SLOTX)slotValue) * 2;
                    for (int graphlistlocalindex = 0; graphlistlocalindex < graphcontrol_list.Count; graphlistlocalindex++)
                    {
                        // The lock on this instance is held per graph entry. The stored buffer
                        // size, the SampleCountValue shown on that entry's graph control and its
                        // curve list refresh are therefore updated together against any other code
                        // locking the same object.
                        lock (this)
                        {
                            foreach (HighLevelADPDCL.SLOTX tempslot in graphcontrol_list[graphlistlocalindex].slotList)
                            {
                                if (slotValue == (int)tempslot)
                                {
                                    // A rate of 0 (unparsable, or below 1 before truncation) would
                                    // give a zero-size buffer. It is replaced by 2, the size a
                                    // rate of 1 would give.
                                    if (TempSR == 0)
                                        TempSR = 2;
                                    graphcontrol_list[graphlistlocalindex].rollingBufferSize_MultiSlot = TempSR;
                                    graphcontrol_list[graphlistlocalindex].graphControlX.SampleCountValue
                                        = (decimal)graphcontrol_list[graphlistlocalindex].rollingBufferSize_MultiSlot;
                                    slotValue = (int)tempslot;
                                    RefreshMultiSlotCurvelist(slotValue, TempSR, graphcontrol_list, graphlistlocalindex);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Keeps m_Operation.Source_Multislot in step with the check boxes, then repopulates the
        /// math source combo boxes.
        /// </summary>
        public void Update_mathsource(string control_name, bool is_checked)
        {
            bool is_deselected = false;
            // Drops the first three characters, the "Cb_" prefix that formatControlName adds. For
            // example, "Cb_D1_A" becomes "D1_A", which is the text the combo boxes hold.
            control_name = control_name.Substring(3);
            if (is_checked)
            {
                m_Operation.Source_Multislot.Add(control_name);
            }
            else
            {
                m_Operation.Source_Multislot.Remove(control_name);
                is_deselected = true;
            }
            // Sorting after every change keeps the source list in a stable order regardless of the
            // order in which the boxes were checked.
            m_Operation.Source_Multislot.Sort();

            set_mathsource(false);

            // A combo box still showing a source that was just removed is reset to index 0, so it
            // no longer names a deselected pair.
            if (is_deselected == true)
            {
                foreach (MetroFramework.Controls.MetroComboBox combo in m_Operation.Cmb_Source)
                {
                    if (combo.Text == control_name)
                    {
                        combo.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless the current tab name is exactly "MultiSlot View". Otherwise, each
        /// combo box is refilled through AddSource_Multislot. On a tab switch each selection is
        /// also reset to index 0.
        /// </summary>
        public void set_mathsource(bool is_TabSwitched)
        {
            if (uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
            {
                foreach (MetroFramework.Controls.MetroComboBox combo in m_Operation.Cmb_Source)
                {
                    m_Operation.AddSource_Multislot(combo);

                    if (is_TabSwitched == true)
                    {
                        combo.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Check box handler: maps the box's text to a channel type and a slot, updates the math
        /// sources, then adds or removes that pair in the graph lists.
        /// </summary>
        private void cb_SlotX_CheckedChanged(object sender)
        {
            try
            {
                CheckBox_ThreeState cb = sender as CheckBox_ThreeState;

                // When plot selection index 2 is chosen, an indeterminate state is turned into
                // unchecked. In that mode the box therefore acts as two-state and falls through to
                // the deselect path below.
                if (cmb_plotSelection.SelectedIndex == 2)
                {
                    if (cb.CheckboxState == CheckBox_ThreeState.CheckBox_State.INDETERMINATE)
                    {
                        cb.CheckboxState = CheckBox_ThreeState.CheckBox_State.UNCHECKED;
                    }
                }

                SLOT_CHANNEL_TYPE e_channelType = SLOT_CHANNEL_TYPE.NONE;
                // The first channel tag found in the text wins, tested in the order D1, D2, S1,
                // S2, L1, L2. If none is present the type stays NONE, and Add_slotToList then adds
                // nothing.
                if (cb.Text.Contains("D1"))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.D1;
                }
                else if (cb.Text.Contains("D2"))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.D2;
                }
                else if (cb.Text.Contains("S1"))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.S1;
                }
                else if (cb.Text.Contains("S2"))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.S2;
                }
                else if (cb.Text.Contains("L1"))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.L1;
                }
                else if (cb.Text.Contains("L2"))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.L2;
                }

                // Any indeterminate state left at this point ends the handler with no change to
                // graphs or math sources.
                if (cb.CheckboxState == CheckBox_ThreeState.CheckBox_State.INDETERMINATE)
                {
                    return;
                }

                bool is_checked = false;
                if (cb.CheckboxState != CheckBox_ThreeState.CheckBox_State.UNCHECKED)
                {
                    is_checked = true;
                }

                // Math sources are left untouched while IsSampleCountChanging is set. Only the
                // graph lists are updated then.
                if (IsSampleCountChanging == false)
                {
                    Update_mathsource(cb.Name, is_checked);
                }

                // The slot is found by the "SlotA" to "SlotL" tag in the text, while the math
                // source name comes from cb.Name. If no tag matches, only the math source update
                // above takes effect.
                if (cb.Text.Contains("SlotA"))
                {
                    HandleSlotSelection(is_checked, HighLevelADPDCL.SLOTX.SLOTA, e_channelType);                    
                    HandleGraphControlCreation(HighLevelADPDCL.SLOTX.SLOTA, e_channelType, is_checked);
                }
                else if (cb.Text.Contains("SlotB"))
                {
                    HandleSlotSelection(is_checked, HighLevelADPDCL.SLOTX.SLOTB, e_channelType);
                    HandleGraphControlCreation(HighLevelADPDCL.SLOTX.SLOTB, e_channelType, is_checked);
                }
                else if (cb.Text.Contains("SlotC"))
                {
                    HandleSlotSelection(is_checked, HighLevelADPDCL.SLOTX.SLOTC, e_channelType);
                    HandleGraphControlCreation(HighLevelADPDCL.SLOTX.SLOTC, e_channelType, is_checked);
                }
                else if (cb.Text.Contains("SlotD"))
                {
                    HandleSlotSelection(is_checked, HighLevelADPDCL.SLOTX.SLOTD, e_channelType);
                    HandleGraphControlCreation(HighLevelADPDCL.SLOTX.SLOTD, e_channelType, is_checked);
                }
                else if (cb.Text.Contains("SlotE"))
                {
                    HandleSlotSelection(is_checked, HighLevelADPDCL.SLOTX.SLOTE, e_channelType);
                    HandleGraphControlCreation(HighLevelADPDCL.SLOTX.SLOTE, e_channelType, is_checked);
                }
                else if (cb.Text.Contains("SlotF"))
                {
                    HandleSlotSelection(is_checked, HighLevelADPDCL.SLOTX.SLOTF, e_channelType);
                    HandleGraphControlCreation(HighLevelADPDCL.SLOTX.SLOTF, e_channelType, is_checked);
                }
                else if (cb.Text.Contains("SlotG"))
                {
                    HandleSlotSelection(is_checked, HighLevelADPDCL.SLOTX.SLOTG, e_channelType);
                    HandleGraphControlCreation(HighLevelADPDCL.SLOTX.SLOTG, e_channelType, is_checked);
                }
                else if (cb.Text.Contains("SlotH"))
                {
                    HandleSlotSelection(is_checked, HighLevelADPDCL.SLOTX.SLOTH, e_channelType);
                    HandleGraphControlCreation(HighLevelADPDCL.SLOTX.SLOTH, e_channelType, is_checked);
                }
                else if (cb.Text.Contains("SlotI"))
                {
                    HandleSlotSelection(is_checked, HighLevelADPDCL.SLOTX.SLOTI, e_channelType);
                    HandleGraphControlCreation(HighLevelADPDCL.SLOTX.SLOTI, e_channelType, is_checked);
                }
                else if (cb.Text.Contains("SlotJ"))
                {
                    HandleSlotSelection(is_checked, HighLevelADPDCL.SLOTX.SLOTJ, e_channelType);
                    HandleGraphControlCreation(HighLevelADPDCL.SLOTX.SLOTJ, e_channelType, is_checked);
                }
                else if (cb.Text.Contains("SlotK"))
                {
                    HandleSlotSelection(is_checked, HighLevelADPDCL.SLOTX.SLOTK, e_channelType);
                    HandleGraphControlCreation(HighLevelADPDCL.SLOTX.SLOTK, e_channelType, is_checked);
                }
                else if (cb.Text.Contains("SlotL"))
                {
                    HandleSlotSelection(is_checked, HighLevelADPDCL.SLOTX.SLOTL, e_channelType);
                    HandleGraphControlCreation(HighLevelADPDCL.SLOTX.SLOTL, e_channelType, is_checked);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in PlotX checked changed event = " + e);
            }
        }

        /// <summary>
        /// Routes a selection to update_graphlist and a deselection to RemovefromGraphList. Callers
        /// always follow this with HandleGraphControlCreation for the same pair.
        /// </summary>
        private void HandleSlotSelection(bool is_checked, HighLevelADPDCL.SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {
            if (is_checked)
            {
                update_graphlist(slottype, e_channelType);
            }
            else
            {
                RemovefromGraphList(slottype, e_channelType);
            }
        }
            
        /// <summary>
        /// Puts a slot and channel into the first graph entry whose x1_samplerate equals the slot's
        /// current rate, or into a new entry if none matches. For example, slots A and B at 100
        /// share one entry, and slot C at 50 gets its own.
        /// </summary>
        private void update_graphlist(HighLevelADPDCL.SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {
            is_graphlist_updated = false;

            if (graphcontrol_list.Count == 0)
            {
                GraphControlProperties graph_prop_inst = create_newlist(slottype, e_channelType);
                graphcontrol_list.Add(graph_prop_inst);
            }
            else
            {
                for (int i = 0; i < graphcontrol_list.Count; i++)
                {
                    // A slot whose rate reads as 0 never matches here, because create_newlist
                    // stores 1 instead of 0. Each such slot therefore gets a new entry.
                    if (graphcontrol_list[i].x1_samplerate == getSampleRate(slottype)) //Add_slotToList
                    {
                        Add_slotToList(graphcontrol_list[i], slottype, e_channelType, XAXIS_INDEX.X1AXIS);
                        is_graphlist_updated = true;
                        break;
                    }
                }

                if (is_graphlist_updated == false)
                {
                    GraphControlProperties graph_prop_inst = create_newlist(slottype, e_channelType);
                    graphcontrol_list.Add(graph_prop_inst);
                }
            }
            // The slot and channel pair is marked in the channel status list only after it has
            // been placed in a graph entry.
            update_channelStatusList(slottype, e_channelType, true);
        }

        /// <summary>
        /// Builds a graph entry holding one slot and channel on the X1 axis, with the slot's rate
        /// and a rolling buffer of twice that rate, and claims a graph control for it.
        /// </summary>
        private GraphControlProperties create_newlist(HighLevelADPDCL.SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {
            // This assigns the class field graph_prop_inst, so the field also points at the newest
            // entry after the call.
            graph_prop_inst = new GraphControlProperties();
            Add_slotToList(graph_prop_inst, slottype, e_channelType, XAXIS_INDEX.X1AXIS);
            graph_prop_inst.is_x1Axis_enabled = true;
            graph_prop_inst.x1_samplerate = getSampleRate(slottype);

            if (graph_prop_inst.x1_samplerate == 0)
            {
                graph_prop_inst.x1_samplerate = 1;
            }
            // For example, a rate of 25 gives a buffer of 50 points. A rate read as 0 becomes 1
            // first, giving 2.
            graph_prop_inst.rollingBufferSize_MultiSlot = graph_prop_inst.x1_samplerate * 2;

            // Claims the first unclaimed graph control and marks it enabled. If all twelve are
            // already claimed, the loop leaves e_graphcontrol unassigned.
            for (int gc_index = 0; gc_index < lst_graphcontrol_status.Count; gc_index++)
            {
                if (lst_graphcontrol_status[gc_index].is_enabled == false)
                {
                    graph_prop_inst.e_graphcontrol = lst_graphcontrol_status[gc_index].e_graphcontrol;
                    lst_graphcontrol_status[gc_index].is_enabled = true;
                    break;
                }
            }
            return graph_prop_inst;
        }

        /// <summary>
        /// Adds the slot to the list kept for this channel type and X axis. Axis values other than
        /// X1AXIS and X2AXIS, and channel type NONE, change nothing.
        /// </summary>
        private void Add_slotToList(GraphControlProperties graph_prop_inst,
                                        HighLevelADPDCL.SLOTX slottype,
                                        SLOT_CHANNEL_TYPE e_channelType,
                                        XAXIS_INDEX e_AxisType)
        {
            if (e_channelType == SLOT_CHANNEL_TYPE.D1)
            {
                if (e_AxisType == XAXIS_INDEX.X1AXIS)
                {
                    // The Contains check keeps each slot at most once per channel and axis, so
                    // repeated selections do not duplicate curves.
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
                        // S1 (and S2 below) also records the slot in the matching filter list in
                        // the same step. The raw and filtered slot lists therefore stay in step
                        // for those channels.
                        graph_prop_inst.x1_slots_S1_Filter.Add(slottype);
                    }
                }
                else if (e_AxisType == XAXIS_INDEX.X2AXIS)
                {
                    if (!graph_prop_inst.x2_slots_S1.Contains(slottype))
                    {
                        graph_prop_inst.x2_slots_S1.Add(slottype);
                        graph_prop_inst.x2_slots_S1_Filter.Add(slottype);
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
                        graph_prop_inst.x1_slots_S2_Filter.Add(slottype);
                    }
                }
                else if (e_AxisType == XAXIS_INDEX.X2AXIS)
                {
                    if (!graph_prop_inst.x2_slots_S2.Contains(slottype))
                    {
                        graph_prop_inst.x2_slots_S2.Add(slottype);
                        graph_prop_inst.x2_slots_S2_Filter.Add(slottype);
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
        /// Reads the slot's rate from the SampleRates_AtoL strings, indexed by the slot's numeric
        /// enum value, and returns it as a whole number.
        /// </summary>
        private int getSampleRate(HighLevelADPDCL.SLOTX slottype)
        {
            float SampleRate = 0;

            if (highlevelwindow == null)
                highlevelwindow = HighLevelADPDCL.Instance;

            // HighLevelADPDCL.Instance is fetched lazily above. When parsing fails, TryParse
            // leaves SampleRate at 0, so the method returns 0 after writing the console message.
            if (float.TryParse(highlevelwindow.SampleRates_AtoL[(int)slottype], out SampleRate))
            {

            }
            else
            {
                Console.WriteLine("String to Int Conversion failed in getSampleRate API");
            }
            // The cast truncates toward zero, so "12.5" yields 12 and any rate below 1 yields 0.
            return (int)SampleRate;
        }
    }
}
