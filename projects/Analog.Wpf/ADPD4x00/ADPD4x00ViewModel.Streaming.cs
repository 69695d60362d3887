/*
 * Tracks streaming for the view model across twelve slots, A to L. The start and stop handlers run
 * the device start and stop calls on background tasks. The play and stop response handlers then
 * switch the button states, raise or clear the two task-alive flags, start or stop logging and
 * reset state. While streaming, UpdateODR turns per-slot sample counts into running averages and
 * writes one rate label per graph control on the UI thread. AddStaticData feeds each available
 * slot sample's dark, signal and lit readings for both channels into that slot's concurrent
 * queues, and ClearMaxElement_SNR empties a queue once it reaches maxElementsForSNR.
 */
using MVVM_Framework;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Analog.DriverClasses;
using System.Threading.Tasks;
using ADPD4x00.Util;
using System.Windows.Controls;
using System.Linq;
using Analog.Generic;
using System.Windows;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using System.Linq.Expressions;
using System.Collections;
using System.Windows.Documents;
using LiveCharts;
using System.Runtime.InteropServices;
using Analog.NetworkTransferClass;
using SLOT_CHANNEL_TYPE = DataHandler.Util.SLOT_CHANNEL_TYPE;

namespace ADPD4x00
{
    public partial class ADPD4x00ViewModel : BaseViewModel
    {
        
        /// <summary>
        /// Each argument is a raw sample count for one slot, in order A to L. Each count goes into
        /// a running list for its slot, and each list is averaged. For each graph, the first
        /// non-zero average among its slots becomes that graph's rate label.
        /// </summary>
        public void UpdateODR(int SlotACount, int SlotBCount, int SlotCCount, int SlotDCount, int SlotECount, int SlotFCount,
            int SlotGCount, int SlotHCount, int SlotICount, int SlotJCount, int SlotKCount, int SlotLCount)
        {
            try
            {
                // Filled for all twelve slots from SLOTA to SLOTL, so lookups for any of those
                // slots always find a key.
                Dictionary<SLOTX, double> dict_odr = new Dictionary<SLOTX, double>();
                
                // Divisor per slot is 1 by default and 2 when that slot's channel_num equals
                // Channel2_ID or Channel2_ID_PERSEUS. The array is indexed in slot order A to L,
                // which the index++ sequence below relies on.
                int[] odrFilterFactor = new int[12];
                int index = 0;
                for (int it = 0; it < 12; it++)
                {
                    odrFilterFactor[it] = 1;
                    if (uarttransferclass.cl_settings.channel_num[it] == uarttransferclass.Channel2_ID || uarttransferclass.cl_settings.channel_num[it] == uarttransferclass.Channel2_ID_PERSEUS)
                    {
                        odrFilterFactor[it]+=1;
                    }
                }
                // Trimming happens before adding. A list that has reached BIT_POSITION_10 entries
                // drops its oldest, so after the Add below each list holds at most that many
                // recent values and Average works over a sliding window.
                RemoveElementsForODR();
                // This is integer division: a count of 101 with divisor 2 stores 50, and a count
                // of 1 with divisor 2 stores 0.
                list_SlotA.Add(SlotACount / odrFilterFactor[index++]);
                list_SlotB.Add(SlotBCount / odrFilterFactor[index++]);
                list_SlotC.Add(SlotCCount / odrFilterFactor[index++]);
                list_SlotD.Add(SlotDCount / odrFilterFactor[index++]);
                list_SlotE.Add(SlotECount / odrFilterFactor[index++]);
                list_SlotF.Add(SlotFCount / odrFilterFactor[index++]);
                list_SlotG.Add(SlotGCount / odrFilterFactor[index++]);
                list_SlotH.Add(SlotHCount / odrFilterFactor[index++]);
                list_SlotI.Add(SlotICount / odrFilterFactor[index++]);
                list_SlotJ.Add(SlotJCount / odrFilterFactor[index++]);
                list_SlotK.Add(SlotKCount / odrFilterFactor[index++]);
                list_SlotL.Add(SlotLCount / odrFilterFactor[index++]);
                // Every list received an entry just above, so Average never runs on an empty list
                // here. For example, stored values 48, 50 and 52 give 50 for that slot.
                dict_odr.Add(SLOTX.SLOTA, list_SlotA.Average());
                dict_odr.Add(SLOTX.SLOTB, list_SlotB.Average());
                dict_odr.Add(SLOTX.SLOTC, list_SlotC.Average());
                dict_odr.Add(SLOTX.SLOTD, list_SlotD.Average());
                dict_odr.Add(SLOTX.SLOTE, list_SlotE.Average());
                dict_odr.Add(SLOTX.SLOTF, list_SlotF.Average());
                dict_odr.Add(SLOTX.SLOTG, list_SlotG.Average());
                dict_odr.Add(SLOTX.SLOTH, list_SlotH.Average());
                dict_odr.Add(SLOTX.SLOTI, list_SlotI.Average());
                dict_odr.Add(SLOTX.SLOTJ, list_SlotJ.Average());
                dict_odr.Add(SLOTX.SLOTK, list_SlotK.Average());
                dict_odr.Add(SLOTX.SLOTL, list_SlotL.Average());

                // Updating Measured ODR Value to Graph Controls
                for (int i = 0; i < ms_graphhandler.lst_graphcontrolProp.Count; i++)
                {
                    GraphControlProperties currentGraphProp = ms_graphhandler.lst_graphcontrolProp[i];
                    // Union keeps first-seen order and drops duplicates. Slots are checked in the
                    // order D1, S1, L1, D2, S2, L2, and a slot on several traces is checked once.
                    List<SLOTX> slotChannelInfo = currentGraphProp.x1_slots_D1.Union(currentGraphProp.x1_slots_S1).Union(currentGraphProp.x1_slots_L1).Union(currentGraphProp.x1_slots_D2).Union(currentGraphProp.x1_slots_S2).Union(currentGraphProp.x1_slots_L2).ToList();

                    foreach (SLOTX slot in slotChannelInfo)
                    {
                        // The first slot with a non-zero average supplies the label, and break
                        // ends the search. A graph whose slots all average zero adds nothing, so
                        // measured_odr can end up shorter than the graph list.
                        if (dict_odr[slot] != 0)
                        {
                            double measuredODR = dict_odr[slot];
                            // F2 keeps two decimals, so an average of 49.5 becomes "49.50".
                            measured_odr.Add(measuredODR.ToString("F2"));
                            break;
                        }
                    }
                }

                
               

                // Invoke runs the label update synchronously on the UI thread. The Clear that
                // follows therefore runs only after the UI has finished reading measured_odr.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    for (int index2 = 0; index2 < ms_graphhandler.lst_graphcontrolProp.Count; index2++)
                    {
                        // Labels are written only when every graph produced a value. If any graph
                        // was skipped above, the count falls short and no label changes on this
                        // call, which also keeps measured_odr[index2] in range.
                        if (measured_odr.Count >= ms_graphhandler.lst_graphcontrolProp.Count)
                        {
                            ms_graphhandler.lst_graphcontrolProp[index2].uc_GraphContainer.MeasuredODRValue = measured_odr[index2] + " Hz";

                        }
                    }

                });
                // Emptied each call so the next call builds its labels again from index 0.
                measured_odr.Clear();
            }
            catch (Exception ex)
            {
                // Failures are written to the console and not rethrown to the caller.
                Console.WriteLine( ex.Message );

            }

        }
        /// <summary>
        /// Drops the oldest entry from each slot list that holds exactly BIT_POSITION_10 entries
        /// and leaves shorter lists alone. UpdateODR calls it right before adding one value per
        /// list. At most one element is removed per list per call.
        /// </summary>
        public void RemoveElementsForODR()
        {
         
            if (list_SlotA.Count == BIT_POSITION_10)
            {
                list_SlotA.RemoveAt(0);
            }
            if (list_SlotB.Count == BIT_POSITION_10)
            {
                list_SlotB.RemoveAt(0);
            }
            if (list_SlotC.Count == BIT_POSITION_10)
            {
                list_SlotC.RemoveAt(0);
            }
            if (list_SlotD.Count == BIT_POSITION_10)
            {
                list_SlotD.RemoveAt(0);
            }
            if (list_SlotE.Count == BIT_POSITION_10)
            {
                list_SlotE.RemoveAt(0);
            }
            if (list_SlotF.Count == BIT_POSITION_10)
            {
                list_SlotF.RemoveAt(0);
            }
            if (list_SlotG.Count == BIT_POSITION_10)
            {
                list_SlotG.RemoveAt(0);
            }
            if (list_SlotH.Count == BIT_POSITION_10)
            {
                list_SlotH.RemoveAt(0);
            }
            if (list_SlotI.Count == BIT_POSITION_10)
            {
                list_SlotI.RemoveAt(0);
            }
            if (list_SlotJ.Count == BIT_POSITION_10)
            {
                list_SlotJ.RemoveAt(0);
            }
            if (list_SlotK.Count == BIT_POSITION_10)
            {
                list_SlotK.RemoveAt(0);
            }
            if (list_SlotL.Count == BIT_POSITION_10)
            {
                list_SlotL.RemoveAt(0);
            }
        }
        /// <summary>
        /// Copies the graph's AxisMin and AxisMax into the numbered axis properties for its
        /// control: GRAPH_CONTROL_1 goes to AxisMin_0/AxisMax_0, and so on up to GRAPH_CONTROL_6
        /// into AxisMin_5/AxisMax_5. Any other control value changes nothing.
        /// </summary>
        private void SetXAxisLimit(GraphControlProperties graphProp)
        {
            switch (graphProp.e_graphcontrol)
            {
                case GRAPH_CONTROLS.GRAPH_CONTROL_1:
                    
                        AxisMin_0 = graphProp.AxisMin;
                        AxisMax_0 = graphProp.AxisMax;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_2:
                    AxisMin_1 = graphProp.AxisMin;
                    AxisMax_1 = graphProp.AxisMax;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_3:
                    AxisMin_2 = graphProp.AxisMin;
                    AxisMax_2 = graphProp.AxisMax;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_4:
                    AxisMin_3 = graphProp.AxisMin;
                    AxisMax_3 = graphProp.AxisMax;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_5:
                    AxisMin_4 = graphProp.AxisMin;
                    AxisMax_4 = graphProp.AxisMax;
                    break;
                case GRAPH_CONTROLS.GRAPH_CONTROL_6:
                    AxisMin_5 = graphProp.AxisMin;
                    AxisMax_5 = graphProp.AxisMax;
                    break;
            }
        }
        /// <summary>
        /// Picks one reading from a slot sample by channel type: channel 1 or 2, then dark, signal
        /// or lit. Any other channel type returns 0, which looks the same as a real zero reading.
        /// </summary>
        private double GetData(SLOT_CHANNEL_TYPE e_channelType, global::DataHandler.Util.ADPD4x00DataModel slotData)
        {
            if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_CH1_DARK) return slotData.CH1_data.Dark;
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_CH1_SIGNAL) return slotData.CH1_data.Signal;
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_CH1_LIT) return slotData.CH1_data.Lit;
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_CH2_DARK) return slotData.CH2_data.Dark;
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_CH2_SIGNAL) return slotData.CH2_data.Signal;
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_CH2_LIT) return slotData.CH2_data.Lit;
            return 0;
        }
        /// <summary>
        /// Runs only when c_update or sboolUpdateStats is set. It treats the first twelve samples
        /// as slots A to L by position, and for each sample flagged isDataAvailable appends its six
        /// readings to that slot's six queues. A sample with isDataAvailable false is skipped but
        /// still advances the position. A list with fewer than twelve samples throws at the first
        /// missing index, and later slots go unqueued for that call.
        /// </summary>
        private void AddStaticData(IList<global::DataHandler.Util.ADPD4x00DataModel> Adpd_datasamples)
        {
            int index = 0;
            try
            {
                if ((uarttransferclass.c_update) || (uarttransferclass.sboolUpdateStats))
                {
                    // Index 0 is slot A, and each index++ below moves to the next slot, so the
                    // sample order must match slot order.
                    if (Adpd_datasamples[index].isDataAvailable)
                    {
                       
                       
                        // Each queue is checked and possibly emptied before the new value goes in,
                        // so afterwards it holds at least that value. When maxElementsForSNR is 3,
                        // a queue holding 3 values is emptied and then holds 1.
                        ClearMaxElement_SNR(ref cqA_D1, ref cqA_S1, ref cqA_D2, ref cqA_S2, ref cqA_L1, ref cqA_L2);
                        cqA_D1.Enqueue(Adpd_datasamples[index].CH1_data.Dark);
                        cqA_S1.Enqueue(Adpd_datasamples[index].CH1_data.Signal);
                        cqA_L1.Enqueue(Adpd_datasamples[index].CH1_data.Lit);
                        cqA_D2.Enqueue(Adpd_datasamples[index].CH2_data.Dark);
                        cqA_S2.Enqueue(Adpd_datasamples[index].CH2_data.Signal);
                        cqA_L2.Enqueue(Adpd_datasamples[index].CH2_data.Lit);
                        // A signal of -1 on either channel prints both signal values to the
                        // console. The values are still queued like any other reading.
                        if(Adpd_datasamples[index].CH1_data.Signal == -1 || Adpd_datasamples[index].CH2_data.Signal == -1)
                        {
                            Console.WriteLine("{0}\t{1}", Adpd_datasamples[index].CH1_data.Signal.ToString(), Adpd_datasamples[index].CH2_data.Signal.ToString());
                        }
                    }
                    index++;
                    // Slot B repeats these steps with the cqB queues, and the blocks after it do
                    // the same for C through L.
                    if (Adpd_datasamples[index].isDataAvailable)
                    {
                       
                        
                        ClearMaxElement_SNR(ref cqB_D1, ref cqB_S1, ref cqB_D2, ref cqB_S2, ref cqB_L1, ref cqB_L2);
                        cqB_D1.Enqueue(Adpd_datasamples[index].CH1_data.Dark);
                        cqB_S1.Enqueue(Adpd_datasamples[index].CH1_data.Signal);
                        cqB_L1.Enqueue(Adpd_datasamples[index].CH1_data.Lit);
                        cqB_D2.Enqueue(Adpd_datasamples[index].CH2_data.Dark);
                        cqB_S2.Enqueue(Adpd_datasamples[index].CH2_data.Signal);
                        cqB_L2.Enqueue(Adpd_datasamples[index].CH2_data.Lit);
                        if (Adpd_datasamples[index].CH1_data.Signal == -1 || Adpd_datasamples[index].CH2_data.Signal == -1)
                        {
                            Console.WriteLine("{0}\t{1}", Adpd_datasamples[index].CH1_data.Signal.ToString(), Adpd_datasamples[index].CH2_data.Signal.ToString());
                        }
                    }
                    index++;
                    if (Adpd_datasamples[index].isDataAvailable)
                    {
                       
                       
                        ClearMaxElement_SNR(ref cqC_D1, ref cqC_S1, ref cqC_D2, ref cqC_S2, ref cqC_L1, ref cqC_L2);
                        cqC_D1.Enqueue(Adpd_datasamples[index].CH1_data.Dark);
                        cqC_S1.Enqueue(Adpd_datasamples[index].CH1_data.Signal);
                        cqC_L1.Enqueue(Adpd_datasamples[index].CH1_data.Lit);
                        cqC_D2.Enqueue(Adpd_datasamples[index].CH2_data.Dark);
                        cqC_S2.Enqueue(Adpd_datasamples[index].CH2_data.Signal);
                        cqC_L2.Enqueue(Adpd_datasamples[index].CH2_data.Lit);
                        if (Adpd_datasamples[index].CH1_data.Signal == -1 || Adpd_datasamples[index].CH2_data.Signal == -1)
                        {
                            Console.WriteLine("{0}\t{1}", Adpd_datasamples[index].CH1_data.Signal.ToString(), Adpd_datasamples[index].CH2_data.Signal.ToString());
                        }
                    }
                    index++;
                    if (Adpd_datasamples[index].isDataAvailable)
                    {
                       
                       
                        ClearMaxElement_SNR(ref cqD_D1, ref cqD_S1, ref cqD_D2, ref cqD_S2, ref cqD_L1, ref cqD_L2);
                        cqD_D1.Enqueue(Adpd_datasamples[index].CH1_data.Dark);
                        cqD_S1.Enqueue(Adpd_datasamples[index].CH1_data.Signal);
                        cqD_L1.Enqueue(Adpd_datasamples[index].CH1_data.Lit);
                        cqD_D2.Enqueue(Adpd_datasamples[index].CH2_data.Dark);
                        cqD_S2.Enqueue(Adpd_datasamples[index].CH2_data.Signal);
                        cqD_L2.Enqueue(Adpd_datasamples[index].CH2_data.Lit);
                        if (Adpd_datasamples[index].CH1_data.Signal == -1 || Adpd_datasamples[index].CH2_data.Signal == -1)
                        {
                            Console.WriteLine("{0}\t{1}", Adpd_datasamples[index].CH1_data.Signal.ToString(), Adpd_datasamples[index].CH2_data.Signal.ToString());
                        }
                    }
                    index++;
                    if (Adpd_datasamples[index].isDataAvailable)
                    {
                       
                       
                        ClearMaxElement_SNR(ref cqE_D1, ref cqE_S1, ref cqE_D2, ref cqE_S2, ref cqE_L1, ref cqE_L2);
                        cqE_D1.Enqueue(Adpd_datasamples[index].CH1_data.Dark);
                        cqE_S1.Enqueue(Adpd_datasamples[index].CH1_data.Signal);
                        cqE_L1.Enqueue(Adpd_datasamples[index].CH1_data.Lit);
                        cqE_D2.Enqueue(Adpd_datasamples[index].CH2_data.Dark);
                        cqE_S2.Enqueue(Adpd_datasamples[index].CH2_data.Signal);
                        cqE_L2.Enqueue(Adpd_datasamples[index].CH2_data.Lit);
                        if (Adpd_datasamples[index].CH1_data.Signal == -1 || Adpd_datasamples[index].CH2_data.Signal == -1)
                        {
                            Console.WriteLine("{0}\t{1}", Adpd_datasamples[index].CH1_data.Signal.ToString(), Adpd_datasamples[index].CH2_data.Signal.ToString());
                        }
                    }
                    index++;
                    if (Adpd_datasamples[index].isDataAvailable)
                    {
                       
                       
                        ClearMaxElement_SNR(ref cqF_D1, ref cqF_S1, ref cqF_D2, ref cqF_S2, ref cqF_L1, ref cqF_L2);
                        cqF_D1.Enqueue(Adpd_datasamples[index].CH1_data.Dark);
                        cqF_S1.Enqueue(Adpd_datasamples[index].CH1_data.Signal);
                        cqF_L1.Enqueue(Adpd_datasamples[index].CH1_data.Lit);
                        cqF_D2.Enqueue(Adpd_datasamples[index].CH2_data.Dark);
                        cqF_S2.Enqueue(Adpd_datasamples[index].CH2_data.Signal);
                        cqF_L2.Enqueue(Adpd_datasamples[index].CH2_data.Lit);
                        if (Adpd_datasamples[index].CH1_data.Signal == -1 || Adpd_datasamples[index].CH2_data.Signal == -1)
                        {
                            Console.WriteLine("{0}\t{1}", Adpd_datasamples[index].CH1_data.Signal.ToString(), Adpd_datasamples[index].CH2_data.Signal.ToString());
                        }
                    }
                    index++;
                    if (Adpd_datasamples[index].isDataAvailable)
                    {
                       
                       
                        ClearMaxElement_SNR(ref cqG_D1, ref cqG_S1, ref cqG_D2, ref cqG_S2, ref cqG_L1, ref cqG_L2);
                        cqG_D1.Enqueue(Adpd_datasamples[index].CH1_data.Dark);
                        cqG_S1.Enqueue(Adpd_datasamples[index].CH1_data.Signal);
                        cqG_L1.Enqueue(Adpd_datasamples[index].CH1_data.Lit);
                        cqG_D2.Enqueue(Adpd_datasamples[index].CH2_data.Dark);
                        cqG_S2.Enqueue(Adpd_datasamples[index].CH2_data.Signal);
                        cqG_L2.Enqueue(Adpd_datasamples[index].CH2_data.Lit);
                        if (Adpd_datasamples[index].CH1_data.Signal == -1 || Adpd_datasamples[index].CH2_data.Signal == -1)
                        {
                            Console.WriteLine("{0}\t{1}", Adpd_datasamples[index].CH1_data.Signal.ToString(), Adpd_datasamples[index].CH2_data.Signal.ToString());
                        }
                    }
                    index++;
                    if (Adpd_datasamples[index].isDataAvailable)
                    {
                       
                       
                        ClearMaxElement_SNR(ref cqH_D1, ref cqH_S1, ref cqH_D2, ref cqH_S2, ref cqH_L1, ref cqH_L2);
                        cqH_D1.Enqueue(Adpd_datasamples[index].CH1_data.Dark);
                        cqH_S1.Enqueue(Adpd_datasamples[index].CH1_data.Signal);
                        cqH_L1.Enqueue(Adpd_datasamples[index].CH1_data.Lit);
                        cqH_D2.Enqueue(Adpd_datasamples[index].CH2_data.Dark);
                        cqH_S2.Enqueue(Adpd_datasamples[index].CH2_data.Signal);
                        cqH_L2.Enqueue(Adpd_datasamples[index].CH2_data.Lit);
                        if (Adpd_datasamples[index].CH1_data.Signal == -1 || Adpd_datasamples[index].CH2_data.Signal == -1)
                        {
                            Console.WriteLine("{0}\t{1}", Adpd_datasamples[index].CH1_data.Signal.ToString(), Adpd_datasamples[index].CH2_data.Signal.ToString());
                        }

                    }
                    index++;
                    if (Adpd_datasamples[index].isDataAvailable)
                    {
                       
                       
                        ClearMaxElement_SNR(ref cqI_D1, ref cqI_S1, ref cqI_D2, ref cqI_S2, ref cqI_L1, ref cqI_L2);
                        cqI_D1.Enqueue(Adpd_datasamples[index].CH1_data.Dark);
                        cqI_S1.Enqueue(Adpd_datasamples[index].CH1_data.Signal);
                        cqI_L1.Enqueue(Adpd_datasamples[index].CH1_data.Lit);
                        cqI_D2.Enqueue(Adpd_datasamples[index].CH2_data.Dark);
                        cqI_S2.Enqueue(Adpd_datasamples[index].CH2_data.Signal);
                        cqI_L2.Enqueue(Adpd_datasamples[index].CH2_data.Lit);
                        if (Adpd_datasamples[index].CH1_data.Signal == -1 || Adpd_datasamples[index].CH2_data.Signal == -1)
                        {
                            Console.WriteLine("{0}\t{1}", Adpd_datasamples[index].CH1_data.Signal.ToString(), Adpd_datasamples[index].CH2_data.Signal.ToString());
                        }
                    }
                    index++;
                    if (Adpd_datasamples[index].isDataAvailable)
                    {
                      
                      
                        ClearMaxElement_SNR(ref cqJ_D1, ref cqJ_S1, ref cqJ_D2, ref cqJ_S2, ref cqJ_L1, ref cqJ_L2);
                        cqJ_D1.Enqueue(Adpd_datasamples[index].CH1_data.Dark);
                        cqJ_S1.Enqueue(Adpd_datasamples[index].CH1_data.Signal);
                        cqJ_L1.Enqueue(Adpd_datasamples[index].CH1_data.Lit);
                        cqJ_D2.Enqueue(Adpd_datasamples[index].CH2_data.Dark);
                        cqJ_S2.Enqueue(Adpd_datasamples[index].CH2_data.Signal);
                        cqJ_L2.Enqueue(Adpd_datasamples[index].CH2_data.Lit);
                        if (Adpd_datasamples[index].CH1_data.Signal == -1 || Adpd_datasamples[index].CH2_data.Signal == -1)
                        {
                            Console.WriteLine("{0}\t{1}", Adpd_datasamples[index].CH1_data.Signal.ToString(), Adpd_datasamples[index].CH2_data.Signal.ToString());
                        }          
                    }
                    index++;
                    if (Adpd_datasamples[index].isDataAvailable)
                    {
                      
                      
                        ClearMaxElement_SNR(ref cqK_D1, ref cqK_S1, ref cqK_D2, ref cqK_S2, ref cqK_L1, ref cqK_L2);
                        cqK_D1.Enqueue(Adpd_datasamples[index].CH1_data.Dark);
                        cqK_S1.Enqueue(Adpd_datasamples[index].CH1_data.Signal);
                        cqK_L1.Enqueue(Adpd_datasamples[index].CH1_data.Lit);
                        cqK_D2.Enqueue(Adpd_datasamples[index].CH2_data.Dark);
                        cqK_S2.Enqueue(Adpd_datasamples[index].CH2_data.Signal);
                        cqK_L2.Enqueue(Adpd_datasamples[index].CH2_data.Lit);
                        if (Adpd_datasamples[index].CH1_data.Signal == -1 || Adpd_datasamples[index].CH2_data.Signal == -1)
                        {
                            Console.WriteLine("{0}\t{1}", Adpd_datasamples[index].CH1_data.Signal.ToString(), Adpd_datasamples[index].CH2_data.Signal.ToString());
                        }
                    }
                    index++;
                    if (Adpd_datasamples[index].isDataAvailable)
                    {
                      
                       
                        ClearMaxElement_SNR(ref cqL_D1, ref cqL_S1, ref cqL_D2, ref cqL_S2, ref cqL_L1, ref cqL_L2);
                        cqL_D1.Enqueue(Adpd_datasamples[index].CH1_data.Dark);
                        cqL_S1.Enqueue(Adpd_datasamples[index].CH1_data.Signal);
                        cqL_L1.Enqueue(Adpd_datasamples[index].CH1_data.Lit);
                        cqL_D2.Enqueue(Adpd_datasamples[index].CH2_data.Dark);
                        cqL_S2.Enqueue(Adpd_datasamples[index].CH2_data.Signal);
                        cqL_L2.Enqueue(Adpd_datasamples[index].CH2_data.Lit);
                        if (Adpd_datasamples[index].CH1_data.Signal == -1 || Adpd_datasamples[index].CH2_data.Signal == -1)
                        {
                            Console.WriteLine("{0}\t{1}", Adpd_datasamples[index].CH1_data.Signal.ToString(), Adpd_datasamples[index].CH2_data.Signal.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, such as an index past the end of a short sample list, stops
                // processing of the remaining slots and is only logged.
                Console.WriteLine("Exception in StaticDataCalculation API = " + ex.ToString());
            }

        }
        /// <summary>
        /// Empties each of the six queues completely once it holds maxElementsForSNR or more
        /// values. Each queue therefore collects values in blocks that restart from empty, not as a
        /// sliding window. Each queue is judged on its own count, so queues with different counts
        /// reset on different calls.
        /// </summary>
        private void ClearMaxElement_SNR(ref ConcurrentQueue<double> cq_D1, ref ConcurrentQueue<double> cq_S1, ref ConcurrentQueue<double> cq_D2, ref ConcurrentQueue<double> cq_S2, ref ConcurrentQueue<double> cq_L1, ref ConcurrentQueue<double> cq_L2)
        {
            try
            {
                if (cq_D1.Count >= maxElementsForSNR)
                {
                    // The do-while repeats TryDequeue until Count is zero. TryDequeue on an
                    // already empty queue just returns false, so the first pass cannot throw.
                    do
                    {
                        cq_D1.TryDequeue(out _);
                    } while(cq_D1.Count>0);
                   
                }
                if (cq_S1.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_S1.TryDequeue(out _);
                    } while(cq_S1.Count>0);
                   
                }
                if (cq_D2.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_D2.TryDequeue(out _);
                    } while(cq_D2.Count>0);
                   
                }
                if (cq_S2.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_S2.TryDequeue(out _);
                    } while(cq_S2.Count>0);
                   
                }
                if (cq_L1.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_L1.TryDequeue(out _);
                    } while(cq_L1.Count>0);
                   
                }
                if (cq_L2.Count >= maxElementsForSNR)
                {
                    do
                    {
                        cq_L2.TryDequeue(out _);
                    } while(cq_L2.Count>0);
                   
                }

            }
            catch(Exception ex)
            {
                // Errors are only logged, and any queue emptied before the failure stays empty.
                Console.WriteLine(ex.Message);
            }

        }
        /// <summary>
        /// async void entry point for the bound start command. OnClickStartAsync does all the work.
        /// </summary>
        public async void OnClickStart(object obj)
        {
            await OnClickStartAsync();
           
        }
        /// <summary>
        /// Acts only when both slot checks pass; otherwise nothing changes. On success the play
        /// button and slot controls stay disabled here, and OnPlayRespReceived sets the final
        /// button states. On failure the catch re-enables them.
        /// </summary>
        public async Task OnClickStartAsync()
        {
            if (CheckListSlotSelection() && CheckSelectedSlotSignalSize())
            {
                
                IsBtnPlayEnabled = false;

                EnDis_SlotSelectionCtrls(false);
                dataPatternInst.UpdatePatternProperties();
               
                e_appState = ViewCommand.PLAY_CMD_APP;
                
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SIMULATION_3SLOTA;
                Mouse.OverrideCursor = Cursors.Wait;
                UInt16 slotSaturationInfo = 0;
                if (IsSaturation_Enabled)
                {
                    // Builds a bitmask where a checked entry i sets bit i, so entries 0 and 2
                    // checked give 1 | 4 = 5. The mask is 16 bits wide, so entries from index 16
                    // on are cut off by the ushort cast and add nothing.
                    for (int i = 0; i < lst_SlotSaturationSelectionInfo.Count; i++)
                    {
                        UInt16 bitVal = (ushort)(lst_SlotSaturationSelectionInfo[i].IsSlotSaturationChecked == true ? 1 : 0);
                        bitVal = (ushort)(bitVal << i);
                        slotSaturationInfo |= bitVal;
                    }

                    uarttransferclass.slotSaturationBitValues = slotSaturationInfo;
                }
                else
                {
                    // With saturation disabled, the stored mask is 0 whatever boxes are checked.
                    uarttransferclass.slotSaturationBitValues = 0;
                }
                Console.WriteLine(slotSaturationInfo.ToString());
                try
                {
                // Invoke with an async lambda returns that lambda's Task, which is awaited here.
                // The start call itself runs on a thread-pool thread through Task.Run, so the UI
                // thread stays free while it runs.
                await Application.Current.Dispatcher.Invoke(async () =>
                {
                    await Task.Run(() =>
                    {
                     datahandler_Inst.OnClickStart();
                    });
                });
                // Saturation controls are locked only when the start call returns without an
                // exception.
                Enable_SaturationCtrl = false;
                }
                catch (Exception ex)
                {
                    // On failure the play button and slot selection controls are re-enabled so
                    // another start can be attempted.
                    Analog.Generic.ExceptionPrint.PrintError($"Exception in OnClickStartAsync : {ex}");
                    IsBtnPlayEnabled = true;
                    EnDis_SlotSelectionCtrls(true);
                }


                // The wait cursor is cleared after the catch, so it is restored even when the
                // start call throws.
                Mouse.OverrideCursor = null;
            } 
            

        }
        /// <summary>
        /// Switches the view into the streaming state: play off, stop and pause on. It then raises
        /// both task-alive flags, queues the ODR counting and statistics work, and starts logging
        /// when it is switched on.
        /// </summary>
        private void OnPlayRespReceived()
        {
            // The button properties are set on the UI thread, and Invoke waits until they are set
            // before continuing.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                IsBtnPlayEnabled = false;
                IsBtnStopEnabled = true;
                IsBtnPauseEnabled = true;
            }));
            Console.WriteLine("OnPlayRespReceived");
            // Both flags are raised before their background tasks are queued; OnStopRespReceived
            // lowers them again.
            IsCalculateStatisticsTaskAlive = true;
            IsCalculateODR_TaskAlive = true;
            Task.Run(() => StartOdRCount());
            Reset_ODRMeasurement();
            // Slots run from 1 to match the COOLIDGE_SLOT cast, while signal_size is indexed from
            // 0, hence slot-1. An active slot (count above zero) with signal size 0 shows the
            // warning, and break limits it to one message per play without stopping the stream.
            for(int slot=1; slot <= slotCount;slot++)
            {
                if (uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)(slot)] > 0)
                {
                    if(uarttransferclass.cl_settings.signal_size[slot-1]==0)
                    {
                        string message = "Please set the proper signal size in selected slots";
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            DisplayMessage(message, null, SnackBarShowTime);
                        }));
                        break;
                    }

                }
            }
           
            Task.Run(() => CalculateStatistics());
            // Logging starts only if it was switched on before play. The message is shown first,
            // then OnClickLog runs on a background task.
            if (IsLoggingON)
            {
                string message = "Logging has started";
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    DisplayMessage(message, null, SnackBarShowTime);
                }));
                Task.Run(() => datahandler_Inst.OnClickLog());
            }
            // Cleared again in OnStopRespReceived.
            m_driverclass.is_adpd_playclicked = true;
        }
        /// <summary>
        /// async void entry point for the bound stop command. OnClickStopAsync does the work.
        /// </summary>
        public async void OnClickStop(object obj)
        {
            await OnClickStopAsync();
            
        }
        /// <summary>
        /// Sends the stop request on a background task while the stop button is disabled and a wait
        /// cursor is shown. Play and slot controls are restored by OnStopRespReceived, not here.
        /// </summary>
        public async Task OnClickStopAsync()
        {
            
            
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SIMULATION_3SLOTA;
                IsBtnStopEnabled = false;
                Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                // Same pattern as the start call: the awaited Task from Invoke wraps a Task.Run,
                // so the stop call runs off the UI thread.
                await Application.Current.Dispatcher.Invoke(async () =>
                {
                    await Task.Run(() =>
                    {
                        datahandler_Inst.OnClickStop();
                    });
                });

                // Statistics are saved only in NORMAL_MODE, after the stop call returns, and only
                // when the statistics object exists and reports its window as open. Checking for
                // null first keeps the IsStatisticsOpened read from throwing.
                if (Analog.DataClass.UDPStateManager.TEST_MODE == Analog.DataClass.AUTOMATION_MODE.NORMAL_MODE)
                {
                    if (statistics_Inst != null)
                    {
                        if (statistics_Inst.IsStatisticsOpened)
                        {

                            statistics_viewmodel.Btn_Save_Clicked("simulation");
                        }
                    }
                }
                // Saturation controls unlock only when the stop call and any save finished without
                // an exception.
                Enable_SaturationCtrl = true;

            }
            catch (Exception ex)
            {
                Analog.Generic.ExceptionPrint.PrintError($"Exception in OnClickStopAsync : {ex}");

            }

            // Reached on both success and failure, so the wait cursor is removed either way.
            Mouse.OverrideCursor = null;


        }
        /// <summary>
        /// Returns the view to the idle state, mirroring OnPlayRespReceived. Play is enabled, stop
        /// and pause are disabled, the task-alive flags are lowered, logging and pause are reset,
        /// slot selection is re-enabled, and the ODR and math data are cleared.
        /// </summary>
        private void OnStopRespReceived()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                IsBtnPlayEnabled = true;
                IsBtnStopEnabled = false;
                IsBtnPauseEnabled = false;

            }));
          
            IsCalculateStatisticsTaskAlive = false;
            IsCalculateODR_TaskAlive = false;
            // Only a run that was logging gets the OnClickLog(false) call, and the flag is cleared
            // afterwards.
            if (IsLoggingON)
            {
                OnClickLog(false);
                IsLoggingON = false;

            }
            if (IsPauseClicked)
                IsPauseClicked = false;
            ResetParams();
            
            EnDis_SlotSelectionCtrls(true);
            m_driverclass.is_adpd_playclicked = false;
            Reset_ODRMeasurement();
            clearMathOperationData();
            // The state ends as STOP_CMD_APP either way; it is written only when it differs.
            if(e_appState!=ViewCommand.STOP_CMD_APP)
                e_appState = ViewCommand.STOP_CMD_APP;
            
            // The null-conditional call skips unsubscribing when there is no graph handler.
            ms_graphhandler?.UnSubscribeDictSlots();
           
        }

        


    }
}
