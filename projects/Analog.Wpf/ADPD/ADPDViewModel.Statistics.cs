/*
 * Collects sensor samples for slots A and B into concurrent queues, works out average, minimum,
 * maximum and population standard deviation for them, and passes the results to a statistics
 * window. AddStaticData is the producer: it appends the first sample of each incoming batch, with
 * or without unit conversion. CalculateStatistics runs as a polling loop that acts on the
 * nSampleUpdate and SDCalculated flags. calculateSD reads the queues for the selected slots, the
 * math queue and the calibrated math queue, and writes its results back into the shared
 * uarttransferclass stats fields by reference. Closing or resetting clears
 * IsCalculateStatisticsTaskAlive, which ends the loop.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ADPD.Model;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.Util;
using HighLevelADPD;
using MVVM_Framework;
using TemplateView.MathOperation;
using TemplateView.Statistics;
using Xceed.Wpf.Toolkit;

namespace ADPD
{
    public partial class ADPDViewModel : BaseViewModel
    {
        /// <summary>
        /// Rebuilds the local slot selection lists and the statistics view model's lists from the
        /// checkbox models, one SlotSelection_Adpd per entry, copying the six check states. Index 0
        /// of lst_slotInfo is slot A and index 1 is slot B, matching how calculateSD reads
        /// lst_SlotSelectionInfo.
        /// </summary>
        private void UpdateSlotList(List<SlotSelectionModelADPD> lst_slotInfo, List<SlotSelectionModelADPD> lst_calibSlotInfo)
        {
            try
            {
                // With no statistics view model there is nothing to update, so the local lists are
                // left untouched as well.
                if (statistics_viewmodel != null)
                {
                    if (statistics_viewmodel.lst_SlotSelection_Adpd != null)
                    {
                        // The view model's calibration list is cleared here whatever the smoke and
                        // efuse state is, but it is refilled only inside the smoke and efuse
                        // branch below.
                        statistics_viewmodel.lst_SlotSelection_Adpd.Clear();
                    }
                    if (statistics_viewmodel.lst_CalibrationSelection_Adpd != null)
                    {
                        statistics_viewmodel.lst_CalibrationSelection_Adpd.Clear();
                    }
                    lstSlotSelect_Adpd.Clear();
                    // Each new object is added to both lstSlotSelect_Adpd and the view model list,
                    // so both lists hold the same instances rather than copies.
                    for (int channelCtr = 0; channelCtr < lst_slotInfo.Count; channelCtr++)
                    {
                        TemplateView.Statistics.SlotSelection_Adpd obj = new TemplateView.Statistics.SlotSelection_Adpd();
                        obj.CH1_IsChecked = lst_slotInfo[channelCtr].CH1_IsChecked;
                        obj.CH2_IsChecked = lst_slotInfo[channelCtr].CH2_IsChecked;
                        obj.CH3_IsChecked = lst_slotInfo[channelCtr].CH3_IsChecked;
                        obj.CH4_IsChecked = lst_slotInfo[channelCtr].CH4_IsChecked;
                        obj.SUM16_IsChecked = lst_slotInfo[channelCtr].SUM16_IsChecked;
                        obj.SUM32_IsChecked = lst_slotInfo[channelCtr].SUM32_IsChecked;
                        lstSlotSelect_Adpd.Add(obj);
                        if (statistics_viewmodel.lst_SlotSelection_Adpd != null)
                        {
                            statistics_viewmodel.lst_SlotSelection_Adpd.Add(obj);
                        }
                    }
                    // Calibration selections are rebuilt only while the smoke view is open and
                    // efuse is enabled; otherwise lstCalibSelect_Adpd keeps its previous contents.
                    if (uarttransferclass.isSmokeOpened && uarttransferclass.is_efuse_enabled)
                    {
                        lstCalibSelect_Adpd.Clear();
                        for (int channelCtr = 0; channelCtr < lst_calibSlotInfo.Count; channelCtr++)
                        {
                            TemplateView.Statistics.SlotSelection_Adpd obj = new TemplateView.Statistics.SlotSelection_Adpd();
                            obj.CH1_IsChecked = lst_calibSlotInfo[channelCtr].CH1_IsChecked;
                            obj.CH2_IsChecked = lst_calibSlotInfo[channelCtr].CH2_IsChecked;
                            obj.CH3_IsChecked = lst_calibSlotInfo[channelCtr].CH3_IsChecked;
                            obj.CH4_IsChecked = lst_calibSlotInfo[channelCtr].CH4_IsChecked;
                            obj.SUM16_IsChecked = lst_calibSlotInfo[channelCtr].SUM16_IsChecked;
                            obj.SUM32_IsChecked = lst_calibSlotInfo[channelCtr].SUM32_IsChecked;
                            lstCalibSelect_Adpd.Add(obj);
                            if (statistics_viewmodel.lst_CalibrationSelection_Adpd != null)
                            {
                                statistics_viewmodel.lst_CalibrationSelection_Adpd.Add(obj);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in UpdateSlotList : " + ex.Message);
            }
        }

        /// <summary>
        /// Forwards one channel's checkbox change to the statistics window, together with whether
        /// the calculation loop is running, so the window can show or hide that slot's rows.
        /// </summary>
        public void updateStatisticsWindow(bool? isChecked, string channel)
        {
            if (statistics_Inst != null)
            {
                statistics_Inst.setSlotVisibleAdpd(isChecked, IsCalculateStatisticsTaskAlive, channel);
            }
        }

        /// <summary>
        /// Same as updateStatisticsWindow but for the math-operation rows, which have no channel
        /// argument.
        /// </summary>
        public void updateStatisticsWindowMath(bool? isChecked)
        {
            if (statistics_Inst != null)
            {
                statistics_Inst.setSlotVisibleMath(isChecked, IsCalculateStatisticsTaskAlive);
            }
        }

        /// <summary>
        /// Tears down the statistics window and stops the calculation loop. The flag is cleared
        /// first so CalculateStatistics leaves its while loop on its next 100 ms check.
        /// </summary>
        public void closeStatistics()
        {
            try
            {
                if (statistics_Inst != null)
                {
                    IsCalculateStatisticsTaskAlive = false;
                    statistics_Inst.IsStatisticsOpened = false;
                    // The window's DataContext is expected to be the StatisticsViewModel it was
                    // built with in CalculateStatistics; its stream reader is closed before the
                    // window is hidden.
                    StatisticsViewModel owner = statistics_Inst.DataContext as StatisticsViewModel;
                    owner.CloseStreamReader();
                    statistics_Inst.Visibility = System.Windows.Visibility.Hidden;
                    statistics_Inst.Hide();
                    // Dropping the reference makes CalculateStatistics create a fresh window and
                    // view model the next time it needs one.
                    statistics_Inst = null;
                    if (uarttransferclass.c_update == true)
                    {
                        uarttransferclass.c_update = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ResetStatisticsParams : " + ex.Message);
            }
        }

        /// <summary>
        /// Hides the math operation window, marks it closed in its view model, and releases the
        /// reference so a new window must be created to show it again.
        /// </summary>
        public void closeMathOperation()
        {
            try
            {
                if (mathop_Inst != null)
                {
                    mathOperationViewModel.isWindowOpen = false;
                    mathop_Inst.Visibility = System.Windows.Visibility.Hidden;
                    mathop_Inst.Hide();
                    mathop_Inst = null;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ResetStatisticsParams : " + ex.Message);
            }
        }

        /// <summary>
        /// Math plot parameters are always reset, but the window is hidden only while AllowedToPlot
        /// is true. Unlike closeMathOperation, mathop_Inst is kept, so the same window can be shown
        /// again.
        /// </summary>
        public void OnMathOperationWindowCloseClicked(object obj)/* This method is for close button clicked event of GUI*/
        {
            ResetMathDataPlotParams(false, false, false);
            if (AllowedToPlot)
            {
                mathOperationViewModel.isWindowOpen = false;
                mathop_Inst.Visibility = System.Windows.Visibility.Hidden;
                mathop_Inst.Hide();
            }
        }

        /// <summary>
        /// Any change to the math expression resets the math plot parameters, so later values are
        /// plotted under the new expression.
        /// </summary>
        public void OnMathExpressionChanged(object obj)
        {
            ResetMathDataPlotParams(false, false, false);
        }

        /// <summary>
        /// Background polling loop that drives the statistics window. Each pass runs up to two
        /// steps: recompute when AddStaticData has queued a new sample, then push the results when
        /// calculateSD reports success. The loop sleeps 100 ms between passes.
        /// </summary>
        public void CalculateStatistics()
        {
            /* task for calculation of standard deviation for a particular set of samples collected. */
            try
            {
                while (this.IsCalculateStatisticsTaskAlive)
                {
                    // nSampleUpdate is set outside this method when a new sample is ready.
                    // AddStaticData skips adding samples while it is true, so the queues stay
                    // unchanged until this block clears it.
                    if(nSampleUpdate)
                    {
                        if(statistics_Inst == null)
                        {
                            // WPF windows have to be created on the UI thread, so creation goes
                            // through the dispatcher. Invoke is synchronous, so
                            // statistics_viewmodel is assigned before the lines below use it.
                            System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                statistics_viewmodel = new StatisticsViewModel();
                                statistics_Inst = new StatisticsWindow(statistics_viewmodel);
                            }));
                        }
                        // The selection lists are refreshed before calculateSD so the new view
                        // model's lists match the current checkboxes.
                        UpdateSlotList(lst_SlotSelectionInfo, lst_CalibSlotSelectionInfo);
                        // calculateSD updates the four uarttransferclass stats fields through ref
                        // and sets SDCalculated. Its return value is stored as the view model's
                        // sc.
                        statistics_viewmodel.sc = calculateSD(ref uarttransferclass.sc_A,  ref uarttransferclass.sc_B,  ref uarttransferclass.sc_C,  ref uarttransferclass.sc_D);
                        nSampleUpdate = false;
                        // Tells the view model it has fresh values to write.
                        statistics_viewmodel.writeBuff = true;
                    }

                    // SDCalculated is true only when every enabled part of calculateSD had data,
                    // which is usually set by the block just above in the same pass.
                    if (SDCalculated == true)
                    {
                        uarttransferclass.boolSDCalculated = true;
                        // In the UNHANDLEDDAI state the boolSDCalculated flag is still raised, but
                        // nothing is sent to the window.
                        if(e_appState != ViewCommand.UNHANDLEDDAI)
                        {
                            if(statistics_Inst == null)
                            {
                                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                                {
                                    statistics_viewmodel = new StatisticsViewModel();
                                    statistics_Inst = new StatisticsWindow(statistics_viewmodel);
                                }));
                            }
                            UpdateSlotList(lst_SlotSelectionInfo, lst_CalibSlotSelectionInfo);
                            // Passes all four stats objects, covering slot A, slot B, math and
                            // calibrated math, for display.
                            statistics_viewmodel.setStatisticsDataAdpd(uarttransferclass.sc_A, uarttransferclass.sc_B, uarttransferclass.sc_C, uarttransferclass.sc_D);
                        }
                        // Cleared so the same results are not pushed again on the next pass unless
                        // calculateSD succeeds again.
                        SDCalculated = false;
                    }
                    // The 100 ms sleep sets how often both flags are polled.
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in CalculateStatistics ****" + ex.Message);
            }
        }

        /// <summary>
        /// Stops the calculation loop, re-enables the window's Run and Update buttons on the UI
        /// thread, and clears c_update so AddStaticData stops adding samples unless
        /// sboolUpdateStats is set.
        /// </summary>
        private void ResetStatisticsParams()
        {
            try
            {
                IsCalculateStatisticsTaskAlive = false;
                if (statistics_Inst != null)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        statistics_Inst.setBtnRunEnable(true);
                        statistics_Inst.setBtnUpdateEnable(true);
                    });
                }
                if (uarttransferclass.c_update == true)
                {
                    uarttransferclass.c_update = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ResetStatisticsParams : " + ex.Message);
            }

        }
        /// <summary>
        /// Computes statistics for each enabled source in order: slot A into sc_1, slot B into
        /// sc_2, math into sc_3, and calibrated math into sc_4. Each is copied into the matching
        /// ref parameter. When an enabled source has an empty queue, the method returns early with
        /// SDCalculated false, and the sources after it are not computed on that call. SDCalculated
        /// becomes true only when all enabled sources succeed.
        /// </summary>
        private StatsClass calculateSD(ref StatsClass sc_A, ref StatsClass sc_B, ref StatsClass sc_C, ref StatsClass sc_D)
        {
            double dTotalSquared = 0;
            // Slot A counts as enabled when any of its six checkboxes is not false. With all six
            // false, slot A is skipped and sc_A keeps its old value.
            if (lst_SlotSelectionInfo[0].CH1_IsChecked != false || lst_SlotSelectionInfo[0].CH2_IsChecked != false || lst_SlotSelectionInfo[0].CH3_IsChecked != false || lst_SlotSelectionInfo[0].CH4_IsChecked != false || lst_SlotSelectionInfo[0].SUM16_IsChecked != false || lst_SlotSelectionInfo[0].SUM32_IsChecked != false)
            {
                // The mode string decides which queues are used. A mode not listed here falls to
                // default and leaves slot A's stats unchanged without stopping the later slots.
                switch (uarttransferclass.current_modeA)
                {
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        // Every queue must hold at least one value, because LINQ Average, Max and
                        // Min throw on an empty sequence.
                        if (cqA_CH1.IsEmpty == false && cqA_CH2.IsEmpty == false && cqA_CH3.IsEmpty == false && cqA_CH4.IsEmpty == false && cqA_SUM16.IsEmpty == false && cqA_SUM32.IsEmpty == false)
                        {
                            // The SUM16 queue is the one passed as the sum source. AddStaticData
                            // puts the same sum into both SUM16 and SUM32.
                            sc_1 = this.CalculateStatistics(sc_1, cqA_CH1, cqA_CH2, cqA_CH3, cqA_CH4 ,cqA_SUM16);
                            sc_A = sc_1;
                        }
                        else
                        {
                            SDCalculated = false;
                            return sc_1;
                        }
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                        ConcurrentQueue<double> cq_SUMA = new ConcurrentQueue<double>();
                        if (cqA_SUM16.IsEmpty == false && cqA_SUM32.IsEmpty == false)
                        {
                            // SUM16 is used when its checkbox is not false, otherwise SUM32. When
                            // both were filled by AddStaticData they hold the same values, so
                            // either gives the same result.
                            if (lst_SlotSelectionInfo[0].SUM16_IsChecked != false)
                            {
                                cq_SUMA = cqA_SUM16;
                            }
                            else
                            {
                                cq_SUMA = cqA_SUM32;
                            }
                            sc_1.AVG_SUM = cq_SUMA.Average();
                            sc_1.MAX_SUM = cq_SUMA.Max();
                            sc_1.MIN_SUM = cq_SUMA.Min();
                            // The standard deviation divides by Count, not Count - 1, which gives
                            // the population form. For example, values 2, 4, 6 have average 4,
                            // squared deviations summing to 8, and SD sqrt(8 / 3) ≈ 1.633.
                            dTotalSquared = cq_SUMA.Select(val => (val - sc_1.AVG_SUM) * (val - sc_1.AVG_SUM)).Sum();
                            sc_1.SD_SUM = Math.Sqrt(dTotalSquared / cq_SUMA.Count);
                            sc_A = sc_1;
                        }
                        else
                        {
                            SDCalculated = false;
                            return sc_1;
                        }
                        break;
                    // Unrecognised modes produce no statistics and no early return.
                    default:
                        break;
                }
            }

            // Slot B repeats slot A's logic with its own queues and current_modeB, writing into
            // sc_2 and then sc_B.
            if (lst_SlotSelectionInfo[1].CH1_IsChecked != false || lst_SlotSelectionInfo[1].CH2_IsChecked != false || lst_SlotSelectionInfo[1].CH3_IsChecked != false || lst_SlotSelectionInfo[1].CH4_IsChecked != false || lst_SlotSelectionInfo[1].SUM16_IsChecked != false || lst_SlotSelectionInfo[1].SUM32_IsChecked != false)
            {
                switch (uarttransferclass.current_modeB)
                {
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        if (cqB_CH1.IsEmpty == false && cqB_CH2.IsEmpty == false && cqB_CH3.IsEmpty == false && cqB_CH4.IsEmpty == false && cqB_SUM16.IsEmpty == false && cqB_SUM32.IsEmpty == false)
                        {
                            sc_2 = this.CalculateStatistics(sc_2, cqB_CH1, cqB_CH2, cqB_CH3, cqB_CH4, cqB_SUM16);
                            sc_B = sc_2;
                        }
                        else
                        {
                            SDCalculated = false;
                            return sc_2;
                        }
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                        ConcurrentQueue<double> cq_SUMB = new ConcurrentQueue<double>();
                        // Both sum queues must be non-empty, even though only one of them is read
                        // below.
                        if (cqB_SUM16.IsEmpty == false && cqB_SUM32.IsEmpty == false)
                        {
                            if (lst_SlotSelectionInfo[1].SUM16_IsChecked != false)
                            {
                                cq_SUMB = cqB_SUM16;
                            }
                            else
                            {
                                cq_SUMB = cqB_SUM32;
                            }
                            sc_2.AVG_SUM = cq_SUMB.Average();
                            sc_2.MAX_SUM = cq_SUMB.Max();
                            sc_2.MIN_SUM = cq_SUMB.Min();
                            dTotalSquared = cq_SUMB.Select(val => (val - sc_2.AVG_SUM) * (val - sc_2.AVG_SUM)).Sum();
                            sc_2.SD_SUM = Math.Sqrt(dTotalSquared / cq_SUMB.Count);
                            sc_B = sc_2;
                        }
                        else
                        {
                            SDCalculated = false;
                            return sc_1;
                        }
                        break;
                    default:
                        break;
                }
            }

            // Math statistics are computed only when the math operation is active. They use the X1
            // fields of sc_3, which then goes to sc_C.
            if (uarttransferclass.is_Math)
            {
                if (cqMath.IsEmpty == false)
                {
                    sc_3.Avg_X1 = cqMath.Average();
                    sc_3.Min_X1 = cqMath.Min();
                    sc_3.Max_X1 = cqMath.Max();
                    dTotalSquared = cqMath.Select(val => (val - sc_3.Avg_X1) * (val - sc_3.Avg_X1)).Sum();
                    sc_3.SD_X1 = Math.Sqrt(dTotalSquared / cqMath.Count);
                    sc_C = sc_3;
                }
                else
                {
                    SDCalculated = false;
                    return sc_3;
                }
            }

            // The calibrated math queue is read only when the smoke view is open and calibrated
            // math is enabled. Results go to sc_4, then sc_D.
            if (uarttransferclass.isSmokeOpened)
            {
                if (uarttransferclass.is_MathCalibrated)
                {
                    if (cqMath_calibrated.IsEmpty == false)
                    {
                        sc_4.Avg_X1 = cqMath_calibrated.Average();
                        sc_4.Min_X1 = cqMath_calibrated.Min();
                        sc_4.Max_X1 = cqMath_calibrated.Max();
                        dTotalSquared = cqMath_calibrated.Select(val => (val - sc_4.Avg_X1) * (val - sc_4.Avg_X1)).Sum();
                        sc_4.SD_X1 = Math.Sqrt(dTotalSquared / cqMath_calibrated.Count);
                        sc_D = sc_4;
                    }
                    else
                    {
                        SDCalculated = false;
                        return sc_4;
                    }
                }
            }
            // Reached only when no enabled source hit an empty queue, so the loop will publish the
            // results.
            SDCalculated = true;
            return sc_2;
        }

        /// <summary>
        /// Fills one stats object from four channel queues and a sum queue. CH1 maps to X1, CH2 to
        /// Y1, CH3 to X2, CH4 to Y2, and the sum to the SUM fields. The caller must make sure every
        /// queue is non-empty.
        /// </summary>
        private StatsClass CalculateStatistics(StatsClass sc_X, ConcurrentQueue<double> cqCH1, ConcurrentQueue<double> cqCH2, ConcurrentQueue<double> cqCH3, ConcurrentQueue<double> cqCH4, ConcurrentQueue<double> cqSUM)
        {
            double dTotalSquared = 0;
            sc_X.Avg_X1 = cqCH1.Average();
            sc_X.Max_X1 = cqCH1.Max();
            sc_X.Min_X1 = cqCH1.Min();
            // The lambda reads the Avg_X1 value assigned two lines above, so the average has to be
            // set before the squared deviations are summed.
            dTotalSquared = cqCH1.Select(val => (val - sc_X.Avg_X1) * (val - sc_X.Avg_X1)).Sum();
            sc_X.SD_X1 = Math.Sqrt(dTotalSquared / cqCH1.Count);

            sc_X.Avg_Y1 = cqCH2.Average();
            sc_X.Max_Y1 = cqCH2.Max();
            sc_X.Min_Y1 = cqCH2.Min();
            dTotalSquared = cqCH2.Select(val => (val - sc_X.Avg_Y1) * (val - sc_X.Avg_Y1)).Sum();
            sc_X.SD_Y1 = Math.Sqrt(dTotalSquared / cqCH2.Count);

            sc_X.Avg_X2 = cqCH3.Average();
            sc_X.Max_X2 = cqCH3.Max();
            sc_X.Min_X2 = cqCH3.Min();
            dTotalSquared = cqCH3.Select(val => (val - sc_X.Avg_X2) * (val - sc_X.Avg_X2)).Sum();
            sc_X.SD_X2 = Math.Sqrt(dTotalSquared / cqCH3.Count);

            sc_X.Avg_Y2 = cqCH4.Average();
            sc_X.Max_Y2 = cqCH4.Max();
            sc_X.Min_Y2 = cqCH4.Min();
            dTotalSquared = cqCH4.Select(val => (val - sc_X.Avg_Y2) * (val - sc_X.Avg_Y2)).Sum();
            sc_X.SD_Y2 = Math.Sqrt(dTotalSquared / cqCH4.Count);

            sc_X.AVG_SUM = cqSUM.Average();
            sc_X.MAX_SUM = cqSUM.Max();
            sc_X.MIN_SUM = cqSUM.Min();
            dTotalSquared = cqSUM.Select(val => (val - sc_X.AVG_SUM) * (val - sc_X.AVG_SUM)).Sum();
            sc_X.SD_SUM = Math.Sqrt(dTotalSquared / cqSUM.Count);

            return sc_X;
        }

        /// <summary>
        /// Adds the first sample of the incoming list, and only that one, to the slot A and slot B
        /// queues. It runs only while an update mode (c_update or sboolUpdateStats) is on and no
        /// recompute is pending.
        /// </summary>
        private void AddStaticData(IList<ADPDStreamData> Adpd_datasamples)
        {
            // index stays 0, so any later samples in Adpd_datasamples are not used here.
            int index = 0;
            try
            {
                if (uarttransferclass.c_update || uarttransferclass.sboolUpdateStats)
                {
                    // Samples are not added while CalculateStatistics still has nSampleUpdate to
                    // handle, so the queues do not change between the flag being set and the
                    // calculation.
                    if (!nSampleUpdate)
                    {
                        if (Adpd_datasamples[index].isDataAvailable)
                        {
                            // Empties any queue that has reached the size limit before the new
                            // value is added, so the statistics cover a batch that starts again
                            // instead of a sliding window.
                            ClearMaxElement_SNR_Adpd(ref cqA_CH1, ref cqA_CH2, ref cqA_CH3, ref cqA_CH4, ref cqA_SUM16, ref cqA_SUM32);
                            // Without count mode, each raw value is converted by CalculateUNIT
                            // using the CTR and PTR settings and the slot. The sum is then built
                            // from the converted channels.
                            if(IsCountChecked == false)
                            {
                                ADPDChannelData settingB = new ADPDChannelData();
                                settingB.CH1Data = CalculateUNIT(Adpd_datasamples[index].SlotA_Data.CH1Data, IsCTRChecked,IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA);
                                settingB.CH2Data = CalculateUNIT(Adpd_datasamples[index].SlotA_Data.CH2Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA);
                                settingB.CH3Data = CalculateUNIT(Adpd_datasamples[index].SlotA_Data.CH3Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA);
                                settingB.CH4Data = CalculateUNIT(Adpd_datasamples[index].SlotA_Data.CH4Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA);
                                settingB.SUM16Data = CalculateUNIT(Adpd_datasamples[index].SlotA_Data.SUM16Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA);
                                settingB.SUM32Data = CalculateUNIT(Adpd_datasamples[index].SlotA_Data.SUM32Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA);
                                cqA_CH1.Enqueue(settingB.CH1Data);
                                cqA_CH2.Enqueue(settingB.CH2Data);
                                cqA_CH3.Enqueue(settingB.CH3Data);
                                cqA_CH4.Enqueue(settingB.CH4Data);
                                // The same sum goes into both the SUM16 and SUM32 queues. The
                                // converted SUM16Data and SUM32Data fields are not what gets
                                // enqueued.
                                double sum = CalculateSum(settingB);
                                cqA_SUM16.Enqueue(sum);
                                cqA_SUM32.Enqueue(sum);
                            }
                            else
                            {
                                // In count mode the raw channel values are queued unchanged, and
                                // the sum comes from the raw slot A data.
                                cqA_CH1.Enqueue(Adpd_datasamples[index].SlotA_Data.CH1Data);
                                cqA_CH2.Enqueue(Adpd_datasamples[index].SlotA_Data.CH2Data);
                                cqA_CH3.Enqueue(Adpd_datasamples[index].SlotA_Data.CH3Data);
                                cqA_CH4.Enqueue(Adpd_datasamples[index].SlotA_Data.CH4Data);
                                double sum = CalculateSum(Adpd_datasamples[index].SlotA_Data);
                                cqA_SUM16.Enqueue(sum);
                                cqA_SUM32.Enqueue(sum);
                            }
                        }
                        // Slot B is gated on the same isDataAvailable flag of the first sample as
                        // slot A, so both slots fill together.
                        if (Adpd_datasamples[index].isDataAvailable)
                        {
                            ClearMaxElement_SNR_Adpd(ref cqB_CH1, ref cqB_CH2, ref cqB_CH3, ref cqB_CH4, ref cqB_SUM16, ref cqB_SUM32);
                            if(IsCountChecked == false)
                            {
                                ADPDChannelData settingB = new ADPDChannelData();
                                settingB.CH1Data = CalculateUNIT(Adpd_datasamples[index].SlotB_Data.CH1Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB);
                                settingB.CH2Data = CalculateUNIT(Adpd_datasamples[index].SlotB_Data.CH2Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB);
                                settingB.CH3Data = CalculateUNIT(Adpd_datasamples[index].SlotB_Data.CH3Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB);
                                settingB.CH4Data = CalculateUNIT(Adpd_datasamples[index].SlotB_Data.CH4Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB);
                                settingB.SUM16Data = CalculateUNIT(Adpd_datasamples[index].SlotB_Data.SUM16Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB);
                                settingB.SUM32Data = CalculateUNIT(Adpd_datasamples[index].SlotB_Data.SUM32Data, IsCTRChecked, IsPTRChecked, UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB);
                                cqB_CH1.Enqueue(settingB.CH1Data);
                                cqB_CH2.Enqueue(settingB.CH2Data);
                                cqB_CH3.Enqueue(settingB.CH3Data);
                                cqB_CH4.Enqueue(settingB.CH4Data);
                                double sum = CalculateSum(settingB);
                                cqB_SUM16.Enqueue(sum);
                                cqB_SUM32.Enqueue(sum);
                            }
                            else
                            {
                                cqB_CH1.Enqueue(Adpd_datasamples[index].SlotB_Data.CH1Data);
                                cqB_CH2.Enqueue(Adpd_datasamples[index].SlotB_Data.CH2Data);
                                cqB_CH3.Enqueue(Adpd_datasamples[index].SlotB_Data.CH3Data);
                                cqB_CH4.Enqueue(Adpd_datasamples[index].SlotB_Data.CH4Data);
                                double sum = CalculateSum(Adpd_datasamples[index].SlotB_Data);
                                cqB_SUM16.Enqueue(sum);
                                cqB_SUM32.Enqueue(sum);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception in StaticDataCalculation API = " + ex.ToString());
            }
        }

        /// <summary>
        /// Checks each of the six queues on its own: one whose Count has reached maxElementsForSNR
        /// is emptied completely. For example, with a limit of 100, a queue holding 100 values
        /// drops to 0 and holds 1 after the next Enqueue, while a queue at 99 is left as it is.
        /// </summary>
        private void ClearMaxElement_SNR_Adpd(ref ConcurrentQueue<double> cq_CH1, ref ConcurrentQueue<double> cq_CH2, ref ConcurrentQueue<double> cq_CH3, ref ConcurrentQueue<double> cq_CH4, ref ConcurrentQueue<double> cq_SUM16, ref ConcurrentQueue<double> cq_SUM32)
        {
            try
            {
                if (cq_CH1.Count >= maxElementsForSNR)
                {
                    // The do-while removes one value at a time until Count is 0. It runs at least
                    // once, which is fine here because the Count check guarantees the queue is not
                    // empty.
                    do
                    {
                        double dTemp;
                        cq_CH1.TryDequeue(out dTemp);
                    } while (cq_CH1.Count > 0);
                }
                if (cq_CH2.Count >= maxElementsForSNR)
                {
                    do
                    {
                        double dTemp;
                        cq_CH2.TryDequeue(out dTemp);
                    } while (cq_CH2.Count > 0);
                }
                if (cq_CH3.Count >= maxElementsForSNR)
                {
                    do
                    {
                        double dTemp;
                        cq_CH3.TryDequeue(out dTemp);
                    } while (cq_CH3.Count > 0);
                }
                if (cq_CH4.Count >= maxElementsForSNR)
                {
                    do
                    {
                        double dTemp;
                        cq_CH4.TryDequeue(out dTemp);
                    } while (cq_CH4.Count > 0);
                }
                if (cq_SUM16.Count >= maxElementsForSNR)
                {
                    do
                    {
                        double dTemp;
                        cq_SUM16.TryDequeue(out dTemp);
                    } while (cq_SUM16.Count > 0);
                }
                if (cq_SUM32.Count >= maxElementsForSNR)
                {
                    do
                    {
                        double dTemp;
                        cq_SUM32.TryDequeue(out dTemp);
                    } while (cq_SUM32.Count > 0);
                }
            } 
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Plain sum of the four channel values, e.g. 10 + 20 + 30 + 40 = 100. The SUM16Data and
        /// SUM32Data fields are not included.
        /// </summary>
        private double CalculateSum(ADPDChannelData adpdData)
        {
            double sum = 0;

            sum = adpdData.CH1Data + adpdData.CH2Data + adpdData.CH3Data + adpdData.CH4Data;

            return sum;
        }

    }
}
