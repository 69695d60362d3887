/*
 * Feeds streamed ADPD samples into the per-graph plots and keeps the slot and channel selection
 * models in step with the slot formats. UpdateGraphView runs once per incoming stream packet while
 * holding the graph handler's lock. It queues the first packet's slot data into each graph
 * control's per-slot queues. Once the driving slot's queue holds Bulk_Update_Threshold samples, it
 * drains a batch per slot, converts units, applies the null offset, builds one X axis and plots
 * each selected channel. The same call also feeds statistics, the math-operation graph, UDP
 * forwarding and an SNR sample counter. The EnDis methods and
 * PopulateCalibrationSlotSelectionModel build and refresh the two-entry Slot A and Slot B
 * selection lists from lst_SlotInfoData and the slot_formats_changed flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Analog.Generic;
using ADPD.Model;
using Analog.NetworkTransferClass;
using DataHandler.Util;
using LiveCharts;
using SLOTX = ADPD.Util.SLOTX;

namespace ADPD
{
    public partial class ADPDViewModel : MVVM_Framework.BaseViewModel
    {
        #region Enable and Disable channels
        /// <summary>
        /// Refreshes the checkbox state of the main slot selection list for indexes 0 and 1. It
        /// touches only slots whose slot_formats_changed flag is set, and it reads those flags
        /// without clearing them. lst_SlotInfoData and the flag array must hold at least two
        /// entries, or the indexing throws.
        /// </summary>
        private void EnDisSlotSelectionChannels()
        {
            // Nothing is updated before the selection list has been built; lst_SlotInfoData is not
            // checked for null here.
            if (lst_SlotSelectionInfo == null) return;

            for (int slots = 0; slots < 2; slots++)
            {
                if (m_highlevelParams.slot_formats_changed[slots])
                {
                    // With four-channel output, the four channel boxes become usable and are all
                    // selected. Otherwise they are disabled and cleared, so no per-channel series
                    // is selected for that slot.
                    if (lst_SlotInfoData[slots].is_4Ch_Enabled)
                    {
                        lst_SlotSelectionInfo[slots].CH1_IsEnabled = true;
                        lst_SlotSelectionInfo[slots].CH2_IsEnabled = true;
                        lst_SlotSelectionInfo[slots].CH3_IsEnabled = true;
                        lst_SlotSelectionInfo[slots].CH4_IsEnabled = true;
                        lst_SlotSelectionInfo[slots].CH1_IsChecked = true;
                        lst_SlotSelectionInfo[slots].CH2_IsChecked = true;
                        lst_SlotSelectionInfo[slots].CH3_IsChecked = true;
                        lst_SlotSelectionInfo[slots].CH4_IsChecked = true;
                    }
                    else
                    {
                        lst_SlotSelectionInfo[slots].CH1_IsEnabled = false;
                        lst_SlotSelectionInfo[slots].CH2_IsEnabled = false;
                        lst_SlotSelectionInfo[slots].CH3_IsEnabled = false;
                        lst_SlotSelectionInfo[slots].CH4_IsEnabled = false;
                        lst_SlotSelectionInfo[slots].CH1_IsChecked = false;
                        lst_SlotSelectionInfo[slots].CH2_IsChecked = false;
                        lst_SlotSelectionInfo[slots].CH3_IsChecked = false;
                        lst_SlotSelectionInfo[slots].CH4_IsChecked = false;
                    }
                    // A sum box is enabled whenever its format is on, but it starts checked only
                    // when the four channels are off, so a slot in four-channel mode defaults to
                    // showing channels rather than the sum. For example, 4Ch on and SUM16 on gives
                    // SUM16 enabled but unchecked, while 4Ch off and SUM16 on gives it enabled and
                    // checked.
                    if (lst_SlotInfoData[slots].is_SUM16_checked)
                    {
                        lst_SlotSelectionInfo[slots].SUM16_IsEnabled = true;
                        if (lst_SlotInfoData[slots].is_4Ch_Enabled)
                        {
                            lst_SlotSelectionInfo[slots].SUM16_IsChecked = false;
                        }
                        else
                        {
                            lst_SlotSelectionInfo[slots].SUM16_IsChecked = true;
                        }
                    }
                    else
                    {
                        lst_SlotSelectionInfo[slots].SUM16_IsEnabled = false;
                        lst_SlotSelectionInfo[slots].SUM16_IsChecked = false;
                    }

                    // Same rule as SUM16, applied to the SUM32 box.
                    if (lst_SlotInfoData[slots].is_SUM32_checked)
                    {
                        lst_SlotSelectionInfo[slots].SUM32_IsEnabled = true;
                        if (lst_SlotInfoData[slots].is_4Ch_Enabled)
                        {
                            lst_SlotSelectionInfo[slots].SUM32_IsChecked = false;
                        }
                        else
                        {
                            lst_SlotSelectionInfo[slots].SUM32_IsChecked = true;
                        }
                    }
                    else
                    {
                        lst_SlotSelectionInfo[slots].SUM32_IsEnabled = false;
                        lst_SlotSelectionInfo[slots].SUM32_IsChecked = false;
                    }
                }
            }
        }
        /// <summary>
        /// Same refresh as EnDisSlotSelectionChannels, but for the calibration list and with one
        /// difference: in four-channel mode all four channels are enabled, yet only CH1 starts
        /// checked.
        /// </summary>
        private void EnDisCalibSlotSelectionChannels()
        {
            if (lst_CalibSlotSelectionInfo == null) return;

            // Only indexes 0 and 1 are visited, so both lists must hold at least two entries.
            for (int slots = 0; slots < 2; slots++)
            {
                if (m_highlevelParams.slot_formats_changed[slots])
                {
                    if (lst_SlotInfoData[slots].is_4Ch_Enabled)
                    {
                        lst_CalibSlotSelectionInfo[slots].CH1_IsEnabled = true;
                        lst_CalibSlotSelectionInfo[slots].CH2_IsEnabled = true;
                        lst_CalibSlotSelectionInfo[slots].CH3_IsEnabled = true;
                        lst_CalibSlotSelectionInfo[slots].CH4_IsEnabled = true;
                        // Only CH1 is preselected for calibration; the other channels stay
                        // selectable but unchecked.
                        lst_CalibSlotSelectionInfo[slots].CH1_IsChecked = true;
                        lst_CalibSlotSelectionInfo[slots].CH2_IsChecked = false;
                        lst_CalibSlotSelectionInfo[slots].CH3_IsChecked = false;
                        lst_CalibSlotSelectionInfo[slots].CH4_IsChecked = false;
                    }
                    else
                    {
                        lst_CalibSlotSelectionInfo[slots].CH1_IsEnabled = false;
                        lst_CalibSlotSelectionInfo[slots].CH2_IsEnabled = false;
                        lst_CalibSlotSelectionInfo[slots].CH3_IsEnabled = false;
                        lst_CalibSlotSelectionInfo[slots].CH4_IsEnabled = false;
                        lst_CalibSlotSelectionInfo[slots].CH1_IsChecked = false;
                        lst_CalibSlotSelectionInfo[slots].CH2_IsChecked = false;
                        lst_CalibSlotSelectionInfo[slots].CH3_IsChecked = false;
                        lst_CalibSlotSelectionInfo[slots].CH4_IsChecked = false;
                    }
                    if (lst_SlotInfoData[slots].is_SUM16_checked)
                    {
                        lst_CalibSlotSelectionInfo[slots].SUM16_IsEnabled = true;
                        if (lst_SlotInfoData[slots].is_4Ch_Enabled)
                        {
                            lst_CalibSlotSelectionInfo[slots].SUM16_IsChecked = false;
                        }
                        else
                        {
                            lst_CalibSlotSelectionInfo[slots].SUM16_IsChecked = true;
                        }
                    }
                    else
                    {
                        lst_CalibSlotSelectionInfo[slots].SUM16_IsEnabled = false;
                        lst_CalibSlotSelectionInfo[slots].SUM16_IsChecked = false;
                    }

                    if (lst_SlotInfoData[slots].is_SUM32_checked)
                    {
                        lst_CalibSlotSelectionInfo[slots].SUM32_IsEnabled = true;
                        if (lst_SlotInfoData[slots].is_4Ch_Enabled)
                        {
                            lst_CalibSlotSelectionInfo[slots].SUM32_IsChecked = false;
                        }
                        else
                        {
                            lst_CalibSlotSelectionInfo[slots].SUM32_IsChecked = true;
                        }
                    }
                    else
                    {
                        lst_CalibSlotSelectionInfo[slots].SUM32_IsEnabled = false;
                        lst_CalibSlotSelectionInfo[slots].SUM32_IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a slot format index string to the outputs it carries: "0" gives channels plus
        /// SUM16, "1" gives channels plus SUM32, "2" gives SUM16 only and "3" gives SUM32 only. Any
        /// other string, including null, clears all three flags. Every branch assigns all three ref
        /// arguments, so their incoming values never affect the result.
        /// </summary>
        private void getSlotFormatStatus(string slotIndex, ref bool ch_status, ref bool sum16_status, ref bool sum32_status)
        {
            switch (slotIndex)
            {
                case "0":
                    ch_status = true;
                    sum16_status = true;
                    sum32_status = false;
                    break;
                case "1":
                    ch_status = true;
                    sum32_status = true;
                    sum16_status = false;
                    break;
                case "2":
                    ch_status = false;
                    sum16_status = true;
                    sum32_status = false;
                    break;
                case "3":
                    ch_status = false;
                    sum16_status = false;
                    sum32_status = true;
                    break;
                default:
                    ch_status = false;
                    sum16_status = false;
                    sum32_status = false;
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Rebuilds the calibration selection list with one entry for Slot A and one for Slot B.
        /// All boxes start unchecked, and only CH1 and SUM16 are explicitly enabled.
        /// EnDisCalibSlotSelectionChannels later adjusts these per slot format.
        /// </summary>
        private void PopulateCalibrationSlotSelectionModel()
        {
            char SlotChar = 'A';
            try
            {
                // The old list is cleared in place before being replaced, so any other holder of
                // that same list instance sees it empty.
                lst_CalibSlotSelectionInfo?.Clear();
                List<SlotSelectionModelADPD> lstslots = new List<SlotSelectionModelADPD>();
                // The loop runs for 'A' and 'B', stopping at the int value of 'C'. It yields names
                // like "Slot A" and ids like "SlotA_CH1" and "SlotB_SUM32".
                for (char ichar = SlotChar; ichar < (SlotChar + 2); ichar++)
                {
                    lstslots.Add(new SlotSelectionModelADPD()
                    {
                        SlotName = "Slot " + ichar,
                        CH1_Slot_ID = "Slot" + ichar + "_CH1",
                        CH2_Slot_ID = "Slot" + ichar + "_CH2",
                        CH3_Slot_ID = "Slot" + ichar + "_CH3",
                        CH4_Slot_ID = "Slot" + ichar + "_CH4",
                        SUM16_Slot_ID = "Slot" + ichar + "_SUM16",
                        SUM32_Slot_ID = "Slot" + ichar + "_SUM32",
                        CH1_IsChecked = false,
                        CH2_IsChecked = false,
                        CH3_IsChecked = false,
                        CH4_IsChecked = false,
                        SUM16_IsChecked = false,
                        SUM32_IsChecked = false,
                        CH1_IsEnabled = true,
                        SUM16_IsEnabled = true,
                    });
                }
                // The field is assigned only after both entries are built, so a failure during
                // construction never publishes a half-filled new list.
                lst_CalibSlotSelectionInfo = lstslots;
            }
            catch (Exception e)
            {
                // If construction fails, lst_CalibSlotSelectionInfo keeps the instance that was
                // already cleared above.
                Console.WriteLine("Exception in PopulateSlotSelectionModel API = " + e);
            }
        }

        /// <summary>
        /// Handles one incoming stream packet, but only ADPDData[0] is read, so the list must hold
        /// at least one element or the indexing throws and is only logged by the catch. Samples are
        /// buffered per graph control and slot and plotted in blocks of Bulk_Update_Threshold, so
        /// the plot can trail the stream by up to one block.
        /// </summary>
        public void UpdateGraphView(IList<ADPDStreamData> ADPDData)
        {
            // While idle or during DAC calibration the packet is dropped without touching the
            // queues, statistics, UDP forwarding or the SNR counter.
            if (e_appState == ViewCommand.Idle || e_appState == ViewCommand.DacCalibration)
            {
                return;
            }
            // This bit-coded unit mode is sent with the UDP packet and is built only after every
            // graph control has been processed.
            int returnResult = 0;
            try
            {
                // Holding adpd_graphhandler.m_lock for the whole pass keeps the control list and
                // its queues from changing under code that takes the same lock.
                lock (adpd_graphhandler.m_lock)
                {
                    // Each graph control has its own per-slot queues and series selections, so the
                    // pipeline below runs separately per control, and each control queues the same
                    // packet.
                    for (var index = 0; index < adpd_graphhandler.lst_graphcontrolProp.Count; index++)
                    {
                        var controlProperties = adpd_graphhandler.lst_graphcontrolProp[index];

                        // Defaults that stay in effect when no slot is picked below: timestamp 0,
                        // slot A and a gain of 1.
                        double timestamp = 0;
                        double extra_gain = 1;

                        Util.SLOTX currentSlotEvent = Util.SLOTX.SLOTA;
                        UnitConversion.CTRCalculation.ENABLED_SLOT CTR_Cal_Slot = UnitConversion.CTRCalculation.ENABLED_SLOT.NONE;

                        // eventSlots is the set of slots that feed at least one selected series of
                        // this control. Union removes duplicates, so a slot chosen for both CH1
                        // and SUM16 appears once and is processed once below.
                        List<SLOTX> eventSlots;
                        // The EFUSE series lists are included only when the smoke window is open
                        // with eFuse enabled, which matches the condition for plotting them
                        // further down.
                        if (uarttransferclass.isSmokeOpened && isEfuseEnabled)
                        {
                            eventSlots = controlProperties.x1_slots_CH1
                              .Union(controlProperties.x1_slots_CH2)
                              .Union(controlProperties.x1_slots_CH3)
                              .Union(controlProperties.x1_slots_CH4)
                              .Union(controlProperties.x1_slots_SUM16)
                              .Union(controlProperties.x1_slots_SUM32)
                              .Union(controlProperties.x1_slots_EFUSECH1)
                              .Union(controlProperties.x1_slots_EFUSECH2)
                              .Union(controlProperties.x1_slots_EFUSECH3)
                              .Union(controlProperties.x1_slots_EFUSECH4)
                              .Union(controlProperties.x1_slots_EFUSESUM16)
                              .Union(controlProperties.x1_slots_EFUSESUM32).ToList();
                        }
                        else
                        {
                            eventSlots = controlProperties.x1_slots_CH1.Union(controlProperties.x1_slots_CH2)
                                   .Union(controlProperties.x1_slots_CH3)
                                   .Union(controlProperties.x1_slots_CH4)
                                   .Union(controlProperties.x1_slots_SUM16)
                                   .Union(controlProperties.x1_slots_SUM32).ToList();

                        }


                        // In no-overlap mode one slot drives the control: slot A if it is selected
                        // at all, otherwise slot B. The sample is queued only when the packet
                        // flags its data as available.
                        if (adpd_graphhandler.adpd_graphSelection == Util.GRAPH_SELECTION.NO_OVERLAP)
                        {
                            if (eventSlots.Contains(SLOTX.SLOTA))
                            {
                                if (ADPDData[0].isDataAvailable)
                                {
                                    controlProperties.dict_DataCollection[SLOTX.SLOTA]?.Enqueue(ADPDData[0].SlotA_Data);
                                }
                                timestamp = ADPDData[0].slotATimeStamp;
                                currentSlotEvent = SLOTX.SLOTA;
                                CTR_Cal_Slot = UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA;
                            }
                            else
                            {
                                // This branch is also taken when slot B is not in eventSlots, so
                                // slot B's queue still fills and its timestamp is still used.
                                if (ADPDData[0].isDataAvailable)
                                {
                                    controlProperties.dict_DataCollection[SLOTX.SLOTB]?.Enqueue(ADPDData[0].SlotB_Data);
                                }
                                timestamp = ADPDData[0].slotBTimeStamp;
                                currentSlotEvent = SLOTX.SLOTB;
                                CTR_Cal_Slot = UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB;
                            }
                        }
                        else
                        {
                            // In overlap mode, each slot whose driver mode is not the off string
                            // and that is selected gets its sample queued; isDataAvailable is not
                            // consulted here.
                            if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF")
                            {
                                if (eventSlots.Contains(SLOTX.SLOTA))
                                {
                                    controlProperties.dict_DataCollection[SLOTX.SLOTA]?.Enqueue(ADPDData[0].SlotA_Data);
                                }
                            }
                            if (uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                            {
                                if (eventSlots.Contains(SLOTX.SLOTB))
                                {
                                    controlProperties.dict_DataCollection[SLOTX.SLOTB]?.Enqueue(ADPDData[0].SlotB_Data);
                                }
                            }
                            // Chooses the slot whose queue count and timestamp drive the bulk
                            // update. That is the only active slot when the other is off,
                            // otherwise slot A when it is selected, otherwise slot B. If no branch
                            // matches, the defaults of slot A and timestamp 0 remain.
                            if (uarttransferclass.current_modeA == "ADPDDrv_SLOT_OFF")
                            {
                                if (eventSlots.Contains(SLOTX.SLOTB))
                                {
                                    timestamp = ADPDData[0].slotBTimeStamp;
                                    currentSlotEvent = SLOTX.SLOTB;
                                    CTR_Cal_Slot = UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB;
                                }
                            }
                            else if (uarttransferclass.current_modeB == "ADPDDrv_SLOT_OFF")
                            {
                                if (eventSlots.Contains(SLOTX.SLOTA))
                                {
                                    timestamp = ADPDData[0].slotATimeStamp;
                                    currentSlotEvent = SLOTX.SLOTA;
                                    CTR_Cal_Slot = UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA;
                                }
                            }
                            else
                            {
                                // If both are Enabled, then TIA Gain of slot A  will be used
                                if (eventSlots.Contains(SLOTX.SLOTA))
                                {
                                    timestamp = ADPDData[0].slotATimeStamp;
                                    currentSlotEvent = SLOTX.SLOTA;
                                    CTR_Cal_Slot = UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA;
                                }
                                else if (eventSlots.Contains(SLOTX.SLOTB))
                                {
                                    timestamp = ADPDData[0].slotBTimeStamp;
                                    currentSlotEvent = SLOTX.SLOTB;
                                    CTR_Cal_Slot = UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB;

                                }
                            }
                        }

                        // Per-slot gain factors. Non-positive results are replaced by 1, so
                        // scaling by them never zeroes or flips a series. Both values are also
                        // stored on uarttransferclass.
                        double gainCalc_A = gainCalcInst.get_GAIN_CALC_X(HighLevelADPD.ENABLED_SLOT.SLOTA);
                        double gainCalc_B = gainCalcInst.get_GAIN_CALC_X(HighLevelADPD.ENABLED_SLOT.SLOTB);

                        if (gainCalc_A <= 0)
                        {
                            gainCalc_A = 1;
                        }
                        if (gainCalc_B <= 0)
                        {
                            gainCalc_B = 1;
                        }
                        uarttransferclass.gainCalc_A = gainCalc_A;
                        uarttransferclass.gainCalc_B = gainCalc_B;

                        ADPDChannelData temp;
                        List<double> tempAxis = null;

                        // A control without a queue dictionary ends the whole call, not just this
                        // control. Later controls, statistics, UDP forwarding and the SNR counter
                        // are then skipped for this packet.
                        if (controlProperties.dict_DataCollection == null)
                            return;
                        // Processing waits until the driving slot's queue reaches the threshold,
                        // and a null queue makes the lifted comparison false. For example, with a
                        // threshold of 10 and 12 queued samples, 10 are drained and plotted and 2
                        // wait for a later call.
                        if (controlProperties.dict_DataCollection[currentSlotEvent]?.Count >= controlProperties.Bulk_Update_Threshold)
                        {
                            // Ensures the X axis is computed only once per block, from the first
                            // slot processed, and then shared by every slot's plots.
                            bool enqueuecheck = false;
                            foreach (var i_EventType in eventSlots)
                            {
                                // extra_gain and the CTR slot follow the slot currently being
                                // plotted. extra_gain is applied only to the EFUSE series.
                                if (i_EventType == SLOTX.SLOTA)
                                {
                                    extra_gain = gainCalc_A;
                                    CTR_Cal_Slot = UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA;
                                }
                                else if (i_EventType == SLOTX.SLOTB)
                                {
                                    extra_gain = gainCalc_B;
                                    CTR_Cal_Slot = UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB;
                                }

                                List<ADPDChannelData> OriginalDataLst = new List<ADPDChannelData>();
                                List<ADPDChannelData> CalculatedDataList = new List<ADPDChannelData>();
                                bool isDequeued;
                                // Drains up to Bulk_Update_Threshold samples, and a failed
                                // TryDequeue just skips that step, so the list can be shorter than
                                // the threshold. In no-overlap mode every pass reads the driving
                                // slot's queue; in overlap mode each slot reads its own queue.
                                for (int ispl = 0; ispl < controlProperties.Bulk_Update_Threshold; ispl++)
                                {
                                    if (adpd_graphhandler.adpd_graphSelection == Util.GRAPH_SELECTION.NO_OVERLAP)
                                    {
                                        isDequeued = controlProperties.dict_DataCollection[currentSlotEvent].TryDequeue(out temp);
                                    }
                                    else
                                    {
                                        isDequeued = controlProperties.dict_DataCollection[i_EventType].TryDequeue(out temp);
                                    }

                                    if (isDequeued)
                                    {
                                        // Both sum fields are overwritten with the sum of the
                                        // sample's four channel values before any conversion.
                                        temp.SUM16Data = temp.CH1Data + temp.CH2Data + temp.CH3Data + temp.CH4Data;
                                        temp.SUM32Data = temp.CH1Data + temp.CH2Data + temp.CH3Data + temp.CH4Data;
                                        OriginalDataLst.Add(temp);

                                    }

                                }

                                // Outside raw-count mode, each value is converted by CalculateUNIT
                                // using the CTR and PTR flags and this slot. The converted list
                                // then replaces the raw one.
                                if (IsCountChecked == false)
                                {
                                    for (int i = 0; i < OriginalDataLst.Count; i++)
                                    {
                                        ADPDChannelData calc_temp = new ADPDChannelData();
                                        calc_temp.CH1Data = CalculateUNIT(OriginalDataLst[i].CH1Data, IsCTRChecked, IsPTRChecked, CTR_Cal_Slot);
                                        calc_temp.CH2Data = CalculateUNIT(OriginalDataLst[i].CH2Data, IsCTRChecked, IsPTRChecked, CTR_Cal_Slot);
                                        calc_temp.CH3Data = CalculateUNIT(OriginalDataLst[i].CH3Data, IsCTRChecked, IsPTRChecked, CTR_Cal_Slot);
                                        calc_temp.CH4Data = CalculateUNIT(OriginalDataLst[i].CH4Data, IsCTRChecked, IsPTRChecked, CTR_Cal_Slot);
                                        calc_temp.SUM16Data = CalculateUNIT(OriginalDataLst[i].SUM16Data, IsCTRChecked, IsPTRChecked, CTR_Cal_Slot);
                                        calc_temp.SUM32Data = CalculateUNIT(OriginalDataLst[i].SUM32Data, IsCTRChecked, IsPTRChecked, CTR_Cal_Slot);
                                        calc_temp.TimeStamp = OriginalDataLst[i].TimeStamp; //This Timestamp is just to satisfy the struct
                                        CalculatedDataList.Add(calc_temp);
                                    }
                                    OriginalDataLst.Clear();
                                    OriginalDataLst = CalculatedDataList;
                                }

                                // The null offset runs after unit conversion, so it works on
                                // converted values unless counts are being shown.
                                if (IsNullOffsetChecked)
                                {
                                    for (int i = 0; i < OriginalDataLst.Count; i++)
                                    {
                                        OriginalDataLst[i] = ApplyQOffset_Slot(OriginalDataLst[i], CTR_Cal_Slot);
                                    }
                                }

                                // Calculate_XCounter receives this control, the first slot's
                                // samples and the driving timestamp. Later slots in the same block
                                // reuse tempAxis as it is.
                                if (!enqueuecheck)
                                {
                                    tempAxis = Calculate_XCounter(controlProperties, OriginalDataLst, timestamp);
                                    enqueuecheck = true;
                                }

                                #region PlotGraph

                                // Each selected standard series is plotted with a gain of 1. A
                                // slot reaches this loop only if at least one of these lists or
                                // the EFUSE lists contains it.
                                if (controlProperties.x1_slots_CH1.Contains(i_EventType))
                                {
                                    PlotSelectedSlot(tempAxis, OriginalDataLst, i_EventType, controlProperties, ADPD_CHANNEL_TYPE.CH1, 1);
                                }
                                if (controlProperties.x1_slots_CH2.Contains(i_EventType))
                                {
                                    PlotSelectedSlot(tempAxis, OriginalDataLst, i_EventType, controlProperties, ADPD_CHANNEL_TYPE.CH2, 1);
                                }
                                if (controlProperties.x1_slots_CH3.Contains(i_EventType))
                                {
                                    PlotSelectedSlot(tempAxis, OriginalDataLst, i_EventType, controlProperties, ADPD_CHANNEL_TYPE.CH3, 1);
                                }
                                if (controlProperties.x1_slots_CH4.Contains(i_EventType))
                                {
                                    PlotSelectedSlot(tempAxis, OriginalDataLst, i_EventType, controlProperties, ADPD_CHANNEL_TYPE.CH4, 1);
                                }
                                if (controlProperties.x1_slots_SUM16.Contains(i_EventType))
                                {
                                    PlotSelectedSlot(tempAxis, OriginalDataLst, i_EventType, controlProperties, ADPD_CHANNEL_TYPE.SUM16, 1);
                                }
                                if (controlProperties.x1_slots_SUM32.Contains(i_EventType))
                                {
                                    PlotSelectedSlot(tempAxis, OriginalDataLst, i_EventType, controlProperties, ADPD_CHANNEL_TYPE.SUM32, 1);
                                }

                                // EFUSE series use the slot's gain factor as their scale, and they
                                // are drawn only while the smoke window is open with eFuse
                                // enabled.
                                if (uarttransferclass.isSmokeOpened)
                                {
                                    if (isEfuseEnabled)
                                    {
                                        if (controlProperties.x1_slots_EFUSECH1.Contains(i_EventType))
                                        {
                                            PlotSelectedSlot(tempAxis, OriginalDataLst, i_EventType, controlProperties, ADPD_CHANNEL_TYPE.EFUSE_CH1, extra_gain);
                                        }
                                        if (controlProperties.x1_slots_EFUSECH2.Contains(i_EventType))
                                        {
                                            PlotSelectedSlot(tempAxis, OriginalDataLst, i_EventType, controlProperties, ADPD_CHANNEL_TYPE.EFUSE_CH2, extra_gain);
                                        }
                                        if (controlProperties.x1_slots_EFUSECH3.Contains(i_EventType))
                                        {
                                            PlotSelectedSlot(tempAxis, OriginalDataLst, i_EventType, controlProperties, ADPD_CHANNEL_TYPE.EFUSE_CH3, extra_gain);
                                        }
                                        if (controlProperties.x1_slots_EFUSECH4.Contains(i_EventType))
                                        {
                                            PlotSelectedSlot(tempAxis, OriginalDataLst, i_EventType, controlProperties, ADPD_CHANNEL_TYPE.EFUSE_CH4, extra_gain);
                                        }
                                        if (controlProperties.x1_slots_EFUSESUM16.Contains(i_EventType))
                                        {
                                            PlotSelectedSlot(tempAxis, OriginalDataLst, i_EventType, controlProperties, ADPD_CHANNEL_TYPE.EFUSE_SUM16, extra_gain);
                                        }
                                        if (controlProperties.x1_slots_EFUSESUM32.Contains(i_EventType))
                                        {
                                            PlotSelectedSlot(tempAxis, OriginalDataLst, i_EventType, controlProperties, ADPD_CHANNEL_TYPE.EFUSE_SUM32, extra_gain);
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        #region Update StatisticsData

                        // Statistics receive the raw packet on every call and once per graph
                        // control, not only when a block is plotted.
                        if (statistics_Inst != null)
                        {

                            if (statistics_Inst.IsStatisticsOpened)
                            {
                                AddStaticData(ADPDData);
                            }
                        }

                        #endregion
                        #region Update MathOperationGraph for Slots

                        // The math-operation graph is fed on every packet while streaming with the
                        // operation view as the previous selection; like statistics, this happens
                        // once per graph control.
                        if (prev_GraphSelection == Util.GRAPH_SELECTION.OPERATION && e_appState == ViewCommand.Stream)
                        {
                            ADPDStreamData temp_ADPDdata = new ADPDStreamData();
                            temp_ADPDdata = ADPDData[0];

                            // Each slot's fields are converted only when that slot carries a
                            // nonzero timestamp, and each slot uses its own CTR setting.
                            if (IsCountChecked == false)
                            {
                                //Hacky method to remove Garbage data creeping after VCSEL data is disabled.
                                if (temp_ADPDdata.slotATimeStamp != 0)
                                {
                                    temp_ADPDdata.SlotA_Data.CH1Data = CalculateUNIT(temp_ADPDdata.SlotA_Data.CH1Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA);
                                    temp_ADPDdata.SlotA_Data.CH2Data = CalculateUNIT(temp_ADPDdata.SlotA_Data.CH2Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA);
                                    temp_ADPDdata.SlotA_Data.CH3Data = CalculateUNIT(temp_ADPDdata.SlotA_Data.CH3Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA);
                                    temp_ADPDdata.SlotA_Data.CH4Data = CalculateUNIT(temp_ADPDdata.SlotA_Data.CH4Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA);
                                    temp_ADPDdata.SlotA_Data.SUM16Data = CalculateUNIT(temp_ADPDdata.SlotA_Data.SUM16Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA);
                                    temp_ADPDdata.SlotA_Data.SUM32Data = CalculateUNIT(temp_ADPDdata.SlotA_Data.SUM32Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA);
                                }
                                if (temp_ADPDdata.slotBTimeStamp != 0)
                                {
                                    temp_ADPDdata.SlotB_Data.CH1Data = CalculateUNIT(temp_ADPDdata.SlotB_Data.CH1Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB);
                                    temp_ADPDdata.SlotB_Data.CH2Data = CalculateUNIT(temp_ADPDdata.SlotB_Data.CH2Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB);
                                    temp_ADPDdata.SlotB_Data.CH3Data = CalculateUNIT(temp_ADPDdata.SlotB_Data.CH3Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB);
                                    temp_ADPDdata.SlotB_Data.CH4Data = CalculateUNIT(temp_ADPDdata.SlotB_Data.CH4Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB);
                                    temp_ADPDdata.SlotB_Data.SUM16Data = CalculateUNIT(temp_ADPDdata.SlotB_Data.SUM16Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB);
                                    temp_ADPDdata.SlotB_Data.SUM32Data = CalculateUNIT(temp_ADPDdata.SlotB_Data.SUM32Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB);
                                }
                            }
                            // The math-op variant of the null offset follows the same
                            // nonzero-timestamp rule per slot.
                            if (IsNullOffsetChecked)
                            {
                                if (temp_ADPDdata.slotATimeStamp != 0)
                                {
                                    temp_ADPDdata.SlotA_Data = ApplyQOffset_Slot_MATHOP(temp_ADPDdata.SlotA_Data, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA);
                                }
                                if (temp_ADPDdata.slotBTimeStamp != 0)
                                {
                                    temp_ADPDdata.SlotB_Data = ApplyQOffset_Slot_MATHOP(temp_ADPDdata.SlotB_Data, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB);
                                }
                            }

                            // The math graph gets a one-element list together with both clamped
                            // gain factors.
                            List<ADPDStreamData> temp_list = new List<ADPDStreamData>();
                            temp_list.Add(temp_ADPDdata);
                            UpdateMathExpressionGraph(temp_list, gainCalc_A, gainCalc_B);
                        }
                        #endregion
                    }

                    #region UDP Packet Tranfer for ADPD

                    // Encodes the display unit for the UDP packet: mode value 0 for counts, 1 for
                    // CTR and 2 for PTR, with CTR taking precedence over PTR. In unit mode with
                    // neither flag set, setBitValues is not called and returnResult stays 0.
                    if (IsCountChecked == false)
                    {
                        if (IsCTRChecked)
                        {
                            returnResult = m_bvc.setBitValues(returnResult, 1, 0, 1);
                        }
                        else if (IsPTRChecked)
                        {
                            returnResult = m_bvc.setBitValues(returnResult, 2, 0, 1);
                        }
                    }
                    else
                    {
                        returnResult = m_bvc.setBitValues(returnResult, 0, 0, 1);
                    }

                    // Forwarding passes the raw ADPDData list, not the converted values.
                    if (uarttransferclass.is_UDPstreamEnable)
                    {
                        UDPtransferAdpd(ADPDData, returnResult);
                    }

                    #endregion
                    // Counts packets for the SNR window. When data_count reaches sampleWindow,
                    // nSampleUpdate is raised and the count is reset to 1, which the following
                    // increment makes 2. With a window of 100, the flag rises at a count of 100
                    // and then every 99 calls. nSampleUpdate is only set here, never cleared.
                    if (uarttransferclass.c_update || uarttransferclass.sboolUpdateStats)
                    {
                        maxElementsForSNR = uarttransferclass.sampleWindow;
                        if (data_count >= maxElementsForSNR)
                        {
                            nSampleUpdate = true;
                            data_count = 1;
                        }
                        data_count++;
                    }
                } //Lock End
            }
            catch (Exception e)
            {
                // Any exception, including one from an empty ADPDData list, is only logged; the
                // lock is released as the lock block exits.
                Console.WriteLine("Exception in UpdateGraphView API = " + e);
            }
        }
    }
}
