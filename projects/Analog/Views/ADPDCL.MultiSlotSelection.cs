/*
 * Handles the multi-slot part of the view: which slot and channel curves are selected, how they
 * are grouped into graphs, and how samples reach those curves. A checkbox change goes through
 * cb_SlotX_CheckedChanged into HandleSlotSelection and then HandleGraphControlCreation.
 * update_graphlist and create_newlist put each selected slot into the first graph whose
 * x1_samplerate matches that slot's rate, and take a free entry from the twelve-entry pool that
 * Init_MSGraphSettings builds. On a sample rate change, every checked selection is removed, added
 * again and given a new buffer size. AddDataToPlist then appends each sample to the curve of every
 * active, plotted slot.
 */
#region IMPORTS

using static Analog.Views.HighLevelADPDCL;


using BiQuadFilter;

using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Timers;
using ZedGraph;
using bitmapeditor;


using Color = System.Drawing.Color;
using Label = System.Windows.Forms.Label;
using Timer = System.Windows.Forms.Timer;

#endregion IMPORTS


namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        private void SetSourceType_2(string s2Type, UpdateGraphData CoolidgeData)
        {
            try
            {
                // Maps a source name to one of the twelve data fields of CoolidgeData. A name that
                // matches no case leaves source2 unchanged.
                switch (s2Type)
                {
                    // "No source" stores the constant 1 and never reads CoolidgeData, so this case
                    // also works when CoolidgeData is null. Any other case with a null
                    // CoolidgeData throws, and the catch below logs it.
                    case "No source":
                        source2 = 1;
                        break;
                    // Names follow P<n>_<kind><m>: P1 reads the data… fields and P2 reads the
                    // data2… fields. D, S and L pick the Dark, Signal and Lit fields, and the
                    // trailing digit picks the first or second set. For example, "P2_S1" reads
                    // data2Signal1.
                    case "P1_D1":
                        source2 = CoolidgeData.dataDark1;
                        break;
                    case "P1_S1":
                        source2 = CoolidgeData.dataSignal1;
                        break;
                    case "P1_L1":
                        source2 = CoolidgeData.dataLit1;
                        break;

                    case "P1_D2":
                        source2 = CoolidgeData.dataDark2;
                        break;
                    case "P1_S2":
                        source2 = CoolidgeData.dataSignal2;
                        break;
                    case "P1_L2":
                        source2 = CoolidgeData.dataLit2;
                        break;

                    case "P2_D1":
                        source2 = CoolidgeData.data2Dark1;
                        break;
                    case "P2_S1":
                        source2 = CoolidgeData.data2Signal1;
                        break;
                    case "P2_L1":
                        source2 = CoolidgeData.data2Lit1;
                        break;

                    case "P2_D2":
                        source2 = CoolidgeData.data2Dark2;
                        break;
                    case "P2_S2":
                        source2 = CoolidgeData.data2Signal2;
                        break;
                    case "P2_L2":
                        source2 = CoolidgeData.data2Lit2;
                        break;
                }

            }
            catch (Exception e)
            {
                // The exception is only written to the console and is not rethrown, so the caller
                // cannot tell whether source2 was updated.
                Console.WriteLine("Exception in SetSourceType_0 API = " + e.ToString());
            }


        }//SetSourceType_2
        private void SetSourceType_3(string s3Type, UpdateGraphData CoolidgeData)
        {
            try
            {
                // Uses the same name-to-field table as SetSourceType_2 but writes source3. Names
                // that match no case leave source3 as it was.
                switch (s3Type)
                {
                    // As in SetSourceType_2, this case assigns 1 without touching CoolidgeData.
                    case "No source":
                        source3 = 1;
                        break;
                    case "P1_D1":
                        source3 = CoolidgeData.dataDark1;
                        break;
                    case "P1_S1":
                        source3 = CoolidgeData.dataSignal1;
                        break;
                    case "P1_L1":
                        source3 = CoolidgeData.dataLit1;
                        break;

                    case "P1_D2":
                        source3 = CoolidgeData.dataDark2;
                        break;
                    case "P1_S2":
                        source3 = CoolidgeData.dataSignal2;
                        break;
                    case "P1_L2":
                        source3 = CoolidgeData.dataLit2;
                        break;

                    case "P2_D1":
                        source3 = CoolidgeData.data2Dark1;
                        break;
                    case "P2_S1":
                        source3 = CoolidgeData.data2Signal1;
                        break;
                    case "P2_L1":
                        source3 = CoolidgeData.data2Lit1;
                        break;

                    case "P2_D2":
                        source3 = CoolidgeData.data2Dark2;
                        break;
                    case "P2_S2":
                        source3 = CoolidgeData.data2Signal2;
                        break;
                    case "P2_L2":
                        source3 = CoolidgeData.data2Lit2;
                        break;
                }

            }
            catch (Exception e)
            {
                // Failures are logged and swallowed here as well, so source3 keeps its previous
                // value.
                Console.WriteLine("Exception in SetSourceType_0 API = " + e.ToString());
            }


        }//SetSourceType_3

        private void CalculateUNIT(ref double Sample, bool isCTREnabled, bool isPTREnabled, bool isUVEnabled, string ActiveSlot, UVCalculation.ENABLED_CHANNEL enabledChannel)
        {
            try
            {
                
                // Sample is a ref parameter, so the UV result replaces the caller's value in
                // place. When isUVEnabled is false the value comes back unchanged, whatever the
                // other flags are.
                if (isUVEnabled)
                {
                    // The conversion takes the active slot, the enabled channel and the constant
                    // capacitance from highlevelwindow.constantCap. Any exception it throws is
                    // caught below, and Sample then keeps its input value.
                    Sample = UVCalculation.CalculateuVParameters(Sample, ActiveSlot, enabledChannel, highlevelwindow.constantCap);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CalculateCTR_PTR API in Smoke Graph plotter Class = " + ex);
            }
        }//CalculateUNIT

        private void AddDataToPlist(List<SLOTX> slot_list, ref LineItem[] lineitem, ref IPointListEdit[] pList, 
                                                                        bool isX2Axis_active, SLOT_CHANNEL_TYPE e_channelType, double XAxis_counter,
                                                                        double[] CL_data_CH_X)
        {
            // slot_chtype (0 to 5) selects one of six plot flags per slot in Multi_plotData.
            // CL_data_Index (0 to 2) selects one of three values per slot in CL_data_CH_X. D1 and
            // D2 both read index 0, S1 and S2 index 1, and L1 and L2 index 2. So channel 1 and
            // channel 2 are told apart only by which array the caller passes in.
            int slot_chtype = 0;
            int CL_data_Index = 0;

            // If e_channelType is none of the six listed values, both indices stay 0. The D1 plot
            // flag and the first value of each slot are then used.
            if (e_channelType == SLOT_CHANNEL_TYPE.D1)
            {
                slot_chtype = 0;
                CL_data_Index = 0;
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.S1)
            {
                slot_chtype = 1;
                CL_data_Index = 1;
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.L1)
            {
                slot_chtype = 2;
                CL_data_Index = 2;
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.D2)
            {
                slot_chtype = 3;
                CL_data_Index = 0;
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.S2)
            {
                slot_chtype = 4;
                CL_data_Index = 1;
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.L2)
            {
                slot_chtype = 5;
                CL_data_Index = 2;
            }

            // Only the slots named in slot_list are visited. Duplicates in that list would append
            // the same point twice to the same curve.
            foreach (SLOTX slot_index in slot_list)
            {
                int temp = (int)slot_index;
                // A slot is plotted only when it is active and not in low-power mode. Both arrays
                // are indexed by the slot's integer value.
                if (uarttransferclass.cl_settings.active_slot[temp] && !uarttransferclass.cl_settings.low_power[temp])
                {
                    // The flag index is slot * 6 + channel. For example, a slot with integer value
                    // 2 and channel S2 checks Multi_plotData[2*6+4] = [16], and the next line
                    // reads CL_data_CH_X[2*3+1] = [7].
                    if (Multi_plotData[temp * 6 + slot_chtype])
                    {
                        // A slot without a curve is skipped. Curves are created elsewhere, so a
                        // checked slot whose curve does not exist yet gets no points.
                        if (lineitem[temp] != null)
                        {
                            // pList[temp] is refreshed from the curve on every call, so it always
                            // points to the curve's current point list. The IsX2Axis flag is also
                            // reapplied each time, so a curve can move between axes from one
                            // sample to the next.
                            pList[temp] = lineitem[temp].Points as IPointListEdit;
                            lineitem[temp].IsX2Axis = isX2Axis_active;
                            // XAxis_counter is the X value shared by every slot in this call, so
                            // all plotted slots get points at the same X position.
                            pList[temp].Add(XAxis_counter, CL_data_CH_X[temp * 3 + CL_data_Index]);
                        }
                    }
                }
            }
        }//AddDataToPlist

        /// <summary>
        /// Invoker for setting the value in the print label
        /// </summary>
        /// <param name="val"></param>
        private void PrintLable1(double val)
        {
            try
            {
                // When called from a non-UI thread, the method re-invokes itself through the
                // delegate on the control's thread. In that second call InvokeRequired is false
                // and the label is set directly. Invoke waits for the UI thread to run the
                // delegate.
                if (lblPrint1.InvokeRequired)
                {
                    PrintLabelCallback1 d = PrintLable1;
                    Invoke(d, new object[] { val });
                }
                else
                {
                    // The value is formatted with double.ToString() under the current culture,
                    // with no rounding or unit applied.
                    lblPrint1.Text = val.ToString();
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. A failed Invoke, for example while the form is
                // closing, leaves the label as it was.
                Console.WriteLine(ex.Message);
            }
        }//PrintLable1

        private void Init_MSGraphSettings()
        {
            try
            {
                // Twelve new graph controls replace the existing ones. Calling this method again
                // drops any previous instances held in these fields.
                zedGraphControl1 = new ZedGraphControl();
                zedGraphControl2 = new ZedGraphControl();
                zedGraphControl3 = new ZedGraphControl();
                zedGraphControl4 = new ZedGraphControl();
                zedGraphControl5 = new ZedGraphControl();
                zedGraphControl6 = new ZedGraphControl();
                zedGraphControl7 = new ZedGraphControl();
                zedGraphControl8 = new ZedGraphControl();
                zedGraphControl9 = new ZedGraphControl();
                zedGraphControl10 = new ZedGraphControl();
                zedGraphControl11 = new ZedGraphControl();
                zedGraphControl12 = new ZedGraphControl();

                // The status list is the pool of graph control slots. Every entry starts as not in
                // use, and create_newlist claims the first free one in this order.
                lst_graphcontrol_status.Clear();
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_1, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_2, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_3, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_4, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_5, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_6, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_7, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_8, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_9, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_10, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_11, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_12, is_enabled = false });

                //list of colors for curves
                Multislot_Curve_Color_D1.Add(Color.SlateGray);
                // Twelve colours per list, added in order. Unlike the S and L lists below, the D1
                // and D2 lists are not cleared first, so a second call appends another twelve
                // after the existing ones.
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

                Multislot_Curve_Color_S1.Clear();
                // The S1 list holds the D1 colours in reverse order, and the S2 list below holds
                // the D2 colours in reverse.
                Multislot_Curve_Color_S1.Add(Color.Blue);
                Multislot_Curve_Color_S1.Add(Color.Red);
                Multislot_Curve_Color_S1.Add(Color.Brown);

                Multislot_Curve_Color_S1.Add(Color.MediumVioletRed);
                Multislot_Curve_Color_S1.Add(Color.Black);
                Multislot_Curve_Color_S1.Add(Color.Green);

                Multislot_Curve_Color_S1.Add(Color.IndianRed);
                Multislot_Curve_Color_S1.Add(Color.Magenta);
                Multislot_Curve_Color_S1.Add(Color.DarkCyan);

                Multislot_Curve_Color_S1.Add(Color.DarkTurquoise);
                Multislot_Curve_Color_S1.Add(Color.DarkGoldenrod);
                Multislot_Curve_Color_S1.Add(Color.SlateGray);

                Multislot_Curve_Color_S2.Clear();
                Multislot_Curve_Color_S2.Add(Color.DeepPink);
                Multislot_Curve_Color_S2.Add(Color.DarkViolet);
                Multislot_Curve_Color_S2.Add(Color.Gray);

                Multislot_Curve_Color_S2.Add(Color.DarkTurquoise);
                Multislot_Curve_Color_S2.Add(Color.DarkSlateGray);
                Multislot_Curve_Color_S2.Add(Color.BlueViolet);

                Multislot_Curve_Color_S2.Add(Color.DeepSkyBlue);
                Multislot_Curve_Color_S2.Add(Color.DarkMagenta);
                Multislot_Curve_Color_S2.Add(Color.DarkOrange);

                Multislot_Curve_Color_S2.Add(Color.DarkSalmon);
                Multislot_Curve_Color_S2.Add(Color.Indigo);
                Multislot_Curve_Color_S2.Add(Color.DodgerBlue);

                Multislot_Curve_Color_L1.Clear();
                // The L1 and L2 lists repeat some colours (Magenta, Orange and Blue in L1; Blue
                // and Magenta in L2), so colours alone do not tell all L curves apart.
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

                // A zero buffer size is raised to 1, so every rolling list below is created with a
                // capacity of at least one point.
                if (rollingBufferSize == 0)//for MultiSlot
                {
                    rollingBufferSize = 1;
                }

                // Each of the six channel types gets one rolling list per slot (NO_OF_SLOTS per
                // array). Any points held in the old lists are lost.
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    MultiSlot_rplist_D1[i] = new RollingPointPairList(rollingBufferSize);
                }

                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    MultiSlot_rplist_D2[i] = new RollingPointPairList(rollingBufferSize);
                }

                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    MultiSlot_rplist_S1[i] = new RollingPointPairList(rollingBufferSize);
                }

                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    MultiSlot_rplist_S2[i] = new RollingPointPairList(rollingBufferSize);
                }

                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    MultiSlot_rplist_L1[i] = new RollingPointPairList(rollingBufferSize);
                }

                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    MultiSlot_rplist_L2[i] = new RollingPointPairList(rollingBufferSize);
                }

                // The channel status list is rebuilt with twelve entries, slot A to slot L, and
                // every channel unchecked. It is filled again as update_graphlist records
                // selections.
                lst_channel_status.Clear();
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_A, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_B, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_C, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_D, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_E, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_F, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_G, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_H, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_I, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_J, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_K, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOT_L, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Init_MSGraphSettings API = " + ex);
            }
        }//Init_MSGraphSettings

        private void OnSampleRateChanged()
        {
            try
            {
                // First pass: every checked selection is removed from its graph, because the graph
                // groups depend on each slot's sample rate.
                RefreshControlList(false,SLOT_CHANNEL_TYPE.D1);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.D2);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.S1);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.S2);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.L1);
                RefreshControlList(false, SLOT_CHANNEL_TYPE.L2);

                // Second pass: every checked selection is added again, so update_graphlist
                // regroups each slot by its new rate. Running the add pass before the remove pass
                // would leave slots in graphs that no longer match their rate.
                RefreshControlList(true, SLOT_CHANNEL_TYPE.D1);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.D2);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.S1);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.S2);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.L1);
                RefreshControlList(true, SLOT_CHANNEL_TYPE.L2);

                // Runs after regrouping, so buffer sizes are applied to the rebuilt graph list.
                RefreshBufferSizeOnFreqChange();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Builds the checkbox name from the channel and the last character of the slot enum name.
        /// For example, SLOT_C with S2 gives "Cb_S2_C".
        /// </summary>
        private string formatControlName(SLOTX e_slot, SLOT_CHANNEL_TYPE e_channelType)
        {
            string controlproperty = "Cb_";
            controlproperty += e_channelType.ToString() + "_" + e_slot.ToString().Substring(e_slot.ToString().Length - 1);

            return controlproperty;
        }

        private bool getControlState(string controlName)
        {
            bool is_checked = false;

            // The slot selection instance is fetched the first time it is needed and then cached
            // in m_slotselection.
            if (m_slotselection == null) m_slotselection = SlotSelection.Instance;

            IEnumerable<Control> cbslots = GetControls(m_slotselection);

            // The first control whose name matches decides the result. When no control matches,
            // the method returns false.
            foreach (Control ctrl in cbslots)
            {
                if (ctrl is CheckBox_ThreeState && ctrl.Name == controlName)
                {
                    CheckBox_ThreeState cbX = ctrl as CheckBox_ThreeState;
                    // Every state other than UNCHECKED counts as checked, including
                    // UNCHECKED_INVISIBLE.
                    if (cbX.CheckboxState == CheckBox_ThreeState.CheckBox_State.UNCHECKED)
                    {
                        is_checked = false;
                    }
                    else
                    {
                        is_checked = true;
                    }
                    break;
                }

            }
            return is_checked;
        }

        /// <summary>
        /// is_checked is the action to apply (true adds, false removes), not the state of the box.
        /// Only slots whose checkbox is currently not UNCHECKED are processed, and the rest are
        /// skipped in both passes.
        /// </summary>
        private void RefreshControlList(bool is_checked, SLOT_CHANNEL_TYPE e_channelType)
        {
            // Only the slots in highlevelwindow.Dec_ControlList are visited.
            foreach (SLOTX slotname in highlevelwindow.Dec_ControlList)
            {

                string controlname = formatControlName(slotname, e_channelType);

                if (getControlState(controlname))
                {
                    // The slot is added to or removed from the graph list before the graph control
                    // is created or updated, matching the order used in cb_SlotX_CheckedChanged.
                    HandleSlotSelection(is_checked, slotname, e_channelType);
                    HandleGraphControlCreation(slotname, e_channelType, is_checked);
                }

            }

        }
  
        public void RefreshBufferSizeOnFreqChange()
        {

            int sample_rate = 0;
            int slot_index = 0;

            try
            {
                foreach (SLOTX slot in highlevelwindow.Dec_ControlList)
                {
                    slot_index = (int)slot;
                    // The buffer holds twice the slot's sample rate in points. For example, a rate
                    // of 50 gives 100 points.
                    sample_rate = getSampleRate(slot) * 2;

                    // Every graph is checked for this slot. When one graph holds several slots,
                    // the slot that comes last in Dec_ControlList sets that graph's buffer size.
                    for (int i = 0; i < graphcontrol_list.Count; i++)
                    {
                        // The lock on this form covers each graph's slot scan and buffer update,
                        // serialising it with other code that locks the same object.
                        lock (this)
                        {
                            foreach (SLOTX slot_name in graphcontrol_list[i].slotList)
                            {
                                if (slot_index == (int)slot_name)
                                {
                                    // A zero rate becomes a buffer of 2 points. Because
                                    // sample_rate is not recomputed inside the loop, the replaced
                                    // value also applies to later graphs for the same slot.
                                    if (sample_rate == 0)
                                    {
                                        sample_rate = 2;
                                    }
                                    graphcontrol_list[i].rollingBufferSize_MultiSlot = sample_rate;
                                    // The graph's sample count and its stored buffer size are kept
                                    // equal.
                                    graphcontrol_list[i].graphControlX.SampleCountValue = graphcontrol_list[i].rollingBufferSize_MultiSlot;
                                    slot_index = (int)slot_name;
                                    // The graph's curve lists for this slot are rebuilt with the
                                    // new size.
                                    RefreshMultiSlotCurvelist(slot_index, sample_rate, graphcontrol_list, i);
                                }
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

        public void Update_mathsource(string control_name, bool is_checked)
        {
            bool has_change = false;

            // Drops the first three characters, which for names built by formatControlName is the
            // "Cb_" prefix. For example, "Cb_S2_C" becomes "S2_C". A name shorter than three
            // characters throws.
            control_name = control_name.Substring(3);

            if (is_checked)
            {
                // The name is added without checking for duplicates. Unchecking removes one
                // occurrence.
                m_Operation.Source_Multislot.Add(control_name);
            }
            else
            {
                m_Operation.Source_Multislot.Remove(control_name);
                has_change = true;
            }

            // Sorting keeps the source entries in name order, whichever order the boxes were
            // checked in.
            m_Operation.Source_Multislot.Sort();

            // Refreshes the combo box items but keeps their current selections, because tab
            // switching is passed as false.
            set_mathsource(false);

            // handling mathdata source changes for checkbox disable condition
            if (has_change)
            {
                // After a removal, any source combo box still showing the removed name is reset to
                // its first item, so no combo box keeps pointing at a source that is gone.
                foreach (MetroFramework.Controls.MetroComboBox source in m_Operation.Cmb_Source)
                {
                    if (source.Text == control_name)
                    {
                        source.SelectedIndex = 0;
                    }
                }
            }

        }

        public void set_mathsource(bool is_TabSwitched)
        {
            // Does nothing unless the current tab is named exactly "MultiSlot View".
            if (uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
            {
                foreach (MetroFramework.Controls.MetroComboBox item in m_Operation.Cmb_Source)
                {
                    // Each combo box is refilled from the multi-slot source list. Only on a tab
                    // switch is its selection also reset to the first item.
                    m_Operation.AddSource_Multislot(item);

                    if (is_TabSwitched)
                    {
                        item.SelectedIndex = 0;
                    }

                }
            }
        }


        private void cb_SlotX_CheckedChanged(object sender)
        {
            try
            {
                // If sender is not a CheckBox_ThreeState, cb_slotX is null. The first Text access
                // then throws, and the catch below logs it.
                CheckBox_ThreeState cb_slotX = sender as CheckBox_ThreeState;
                SLOT_CHANNEL_TYPE e_channelType = SLOT_CHANNEL_TYPE.NONE;

                // Getting the channeltype
                if (cb_slotX.Text.Contains(SLOT_CHANNEL_TYPE.D1.ToString()))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.D1;
                }
                else if (cb_slotX.Text.Contains(SLOT_CHANNEL_TYPE.D2.ToString()))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.D2;
                }
                else if (cb_slotX.Text.Contains(SLOT_CHANNEL_TYPE.S1.ToString()))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.S1;
                }
                else if (cb_slotX.Text.Contains(SLOT_CHANNEL_TYPE.S2.ToString()))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.S2;
                }
                else if (cb_slotX.Text.Contains(SLOT_CHANNEL_TYPE.L1.ToString()))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.L1;
                }
                else if (cb_slotX.Text.Contains(SLOT_CHANNEL_TYPE.L2.ToString()))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.L2;
                }

                // A hidden box is ignored entirely: no selection or graph change is made for it.
                if (cb_slotX.CheckboxState==CheckBox_ThreeState.CheckBox_State.UNCHECKED_INVISIBLE)
                {
                    return;
                }

                bool is_checked = false;

                // Any visible state other than UNCHECKED counts as checked, the same rule
                // getControlState uses.
                if (cb_slotX.CheckboxState != CheckBox_ThreeState.CheckBox_State.UNCHECKED)
                {
                    is_checked = true;
                }


                // The slot comes from the text "SlotA" to "SlotL". If no slot name is found,
                // nothing is changed.
                if (cb_slotX.Text.Contains("SlotA"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_A, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_A, e_channelType, is_checked);

                }
                else if (cb_slotX.Text.Contains("SlotB"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_B, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_B, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotC"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_C, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_C, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotD"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_D, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_D, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotE"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_E, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_E, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotF"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_F, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_F, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotG"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_G, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_G, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotH"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_H, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_H, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotI"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_I, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_I, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotJ"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_J, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_J, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotK"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_K, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_K, e_channelType, is_checked);
                }
                else if (cb_slotX.Text.Contains("SlotL"))
                {
                    HandleSlotSelection(is_checked, SLOTX.SLOT_L, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOT_L, e_channelType, is_checked);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PlotX checked changed event = " + ex);
            }

        }//cb_SlotX_CheckedChanged


        private void HandleSlotSelection(bool is_checked, SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {

            // Checking adds the slot and channel to a graph group, and unchecking removes it. The
            // graph control itself is handled by the caller afterwards.
            if (is_checked)
            {
                update_graphlist(slottype, e_channelType);
            }
            else
            {
                RemovefromGraphList(slottype, e_channelType);
            }
        }//HandleSlotSelection

        private void update_graphlist(SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {
            // This flag records whether an existing graph took the slot. It is reset on each call
            // before the search.
            is_graphlist_updated = false;

            // With no graphs yet, the first selection always starts a new graph.
            if (graphcontrol_list.Count == 0)
            {
                GraphControlProperties graph_prop = create_newlist(slottype, e_channelType);
                graphcontrol_list.Add(graph_prop);
            }
            else
            {
                for (int i = 0; i < graphcontrol_list.Count; i++)
                {
                    // Graphs are grouped by sample rate: the slot joins the first graph whose X1
                    // rate equals its own, on the X1 axis. For example, if graphs exist at 100 and
                    // 50, a slot at 50 joins the second one.
                    if (graphcontrol_list[i].x1_samplerate == getSampleRate(slottype))
                    {
                        Add_slotToList(graphcontrol_list[i], slottype, e_channelType, XAXIS_INDEX.X1AXIS);
                        is_graphlist_updated = true;
                        break;
                    }

                }

                // No graph with a matching rate was found, so a new graph is started, which claims
                // another free control from the pool.
                if (!is_graphlist_updated)
                {
                    GraphControlProperties graph_prop = create_newlist(slottype, e_channelType);
                    graphcontrol_list.Add(graph_prop);
                }

            }

            // The channel is marked as checked in the status list in every case, whether the slot
            // joined an existing graph or a new one.
            update_channelStatusList(slottype, e_channelType, true);

        }

        private GraphControlProperties create_newlist(SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {
            // The new object is also stored in the graph_prop_inst field. The returned object and
            // the field are the same instance until the next call replaces it.
            graph_prop_inst = new GraphControlProperties();

            Add_slotToList(graph_prop_inst, slottype, e_channelType, XAXIS_INDEX.X1AXIS);
            graph_prop_inst.is_x1Axis_enabled = true;
            graph_prop_inst.x1_samplerate = getSampleRate(slottype);
            // A zero rate is stored as 1, so the buffer below is 2 points. A later slot whose rate
            // reads 0 does not equal this stored 1 when update_graphlist compares rates.
            if (graph_prop_inst.x1_samplerate == 0)
            {
                graph_prop_inst.x1_samplerate = 1;
            }
            // The buffer holds two times the rate in points. For example, a rate of 100 gives 200.
            graph_prop_inst.rollingBufferSize_MultiSlot = graph_prop_inst.x1_samplerate * 2;

            // The first unused entry of the twelve-entry pool becomes this graph's control and is
            // marked as in use. If all twelve are taken, e_graphcontrol keeps its default value.
            for (int i = 0; i < lst_graphcontrol_status.Count; i++)
            {
                if (!lst_graphcontrol_status[i].is_enabled)
                {
                    graph_prop_inst.e_graphcontrol = lst_graphcontrol_status[i].e_graphcontrol;
                    lst_graphcontrol_status[i].is_enabled = true;
                    break;
                }

            }

            return graph_prop_inst;
        }



    }//coolidge class
}
