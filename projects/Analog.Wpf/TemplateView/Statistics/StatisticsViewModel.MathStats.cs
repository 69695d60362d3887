/*
 * Formats statistics results as strings for a grid of rows and columns. ApplyStatisticsUpdate
 * receives four StatsClass results. It passes the first two to Update_SD_Mean_Adpd and the last
 * two to UpdateMathStatistics, which fills the Math and Calib cells of the _statisticsValue rows.
 * Flags on uarttransferclass choose the path: c_update drives repeated refreshes with an optional
 * one-time save, and sboolUpdateStats drives a single refresh that clears its flags and turns the
 * Run and Update buttons back on. StatValueHeader is one grid row of string cells, and
 * StatsColumn_Value groups formatted strings by statistic.
 */
using System.Windows;
using System;
using System.Windows.Threading;
using BaseViewModel = MVVM_Framework.BaseViewModel;
using Analog.Generic;

namespace TemplateView.Statistics
{
    public partial class StatisticsViewModel : BaseViewModel
    {
        /// <summary>
        /// Both delegate types have the same parameter list as ApplyStatisticsUpdate, so either can
        /// wrap it for a dispatcher call.
        /// </summary>
        private delegate void SetStatDataCallback(StatsClass sc_A, StatsClass sc_B, StatsClass sc_C, StatsClass sc_D);
        private delegate void SetStatDataAdpdCallback(StatsClass sc_A, StatsClass sc_B, StatsClass sc_C, StatsClass sc_D);

        /// <summary>
        /// c_update is tested first, so if both flags are set only the repeated-refresh branch runs
        /// and sboolUpdateStats stays set. With neither flag set the call does nothing.
        /// </summary>
        private void ApplyStatisticsUpdate(StatsClass sc_A, StatsClass sc_B, StatsClass sc_C, StatsClass sc_D)
        {
            if (uarttransferclass.c_update)
            {
                Update_SD_Mean_Adpd(sc_A, sc_B);
                UpdateMathStatistics(sc_C, sc_D);

                if (settings_stat.isSave_Checked)
                {
                    Console.WriteLine("Save Checked for Statistics");
                    // writeBuff is cleared after SaveDataToFile, so one file write happens each
                    // time writeBuff is set, however often this branch runs.
                    if (writeBuff)
                    {
                        SaveDataToFile();
                        writeBuff = false;
                    }
                }
            }
            else if (uarttransferclass.sboolUpdateStats)
            {
                Update_SD_Mean_Adpd(sc_A, sc_B);
                // StatsUpdated is set before UpdateMathStatistics runs and tested after it, so the
                // clean-up below depends on its value at that moment.
                uarttransferclass.StatsUpdated = true;
                UpdateMathStatistics(sc_C, sc_D);

                if (uarttransferclass.StatsUpdated)
                {
                    // Clearing sboolUpdateStats makes this a one-shot refresh: later calls skip
                    // this branch until the flag is set again.
                    uarttransferclass.sboolUpdateStats = false;
                    uarttransferclass.StatsUpdated = false;
                    // Dispatcher.Invoke runs the button changes on the UI thread and blocks until
                    // they finish, because this method may be called from another thread.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        settings_stat.Set_Btn_Run_Enable(true);
                        settings_stat.Set_Btn_Update_Enable(true);
                    }));
                }
            }
        }

        /// <summary>
        /// Each column is written only when is_Math and its own flag are both set; otherwise its
        /// cells keep their earlier text. StatisticsValue is reassigned on every call, whether or
        /// not any cell changed.
        /// </summary>
        private void UpdateMathStatistics(StatsClass sc_C, StatsClass sc_D)
        {
            double avg;

            if (uarttransferclass.is_Math)
            {
                // Column visibility is set from the same two flags before any values are written.
                setSlotVisibility_Math(uarttransferclass.is_MathRawdata, uarttransferclass.is_MathCalibrated, col_Slot_Math);
            }

            if (uarttransferclass.is_Math)
            {
                if (uarttransferclass.is_MathRawdata)
                {
                    // The offset is added before the SNR is computed. For example, Avg_X1 = 100
                    // and MathOffset = 20 give avg = 120. That value is shown as the mean and
                    // passed with SD_X1 to Calculate_SNR.
                    avg = sc_C.Avg_X1 + uarttransferclass.MathOffset;
                    // The SNR is stored back into sc_C, so the caller's object is changed as well
                    // as the display.
                    sc_C.SNR_X1 = Calculate_SNR(avg, sc_C.SD_X1);
                    // The row_* indices pick which row receives each statistic. Every row gets
                    // only its MathData cell set here, and each value passes through
                    // significant_digits first.
                    _statisticsValue[row_channel].MathData = "Math";
                    _statisticsValue[row_mean].MathData = significant_digits(avg);
                    _statisticsValue[row_sd].MathData = significant_digits(sc_C.SD_X1);
                    _statisticsValue[row_snr].MathData = significant_digits(sc_C.SNR_X1);
                    _statisticsValue[row_max].MathData = significant_digits(sc_C.Max_X1);
                    _statisticsValue[row_min].MathData = significant_digits(sc_C.Min_X1);
                }

                if (uarttransferclass.is_MathCalibrated)
                {
                    // This mirrors the raw branch but uses sc_D and MathOffset_calibrated, and it
                    // writes the CalibData cells instead.
                    avg = sc_D.Avg_X1 + uarttransferclass.MathOffset_calibrated;
                    sc_D.SNR_X1 = Calculate_SNR(avg, sc_D.SD_X1);
                    _statisticsValue[row_channel].CalibData = "Calib";
                    _statisticsValue[row_mean].CalibData = significant_digits(avg);
                    _statisticsValue[row_sd].CalibData = significant_digits(sc_D.SD_X1);
                    _statisticsValue[row_snr].CalibData = significant_digits(sc_D.SNR_X1);
                    _statisticsValue[row_max].CalibData = significant_digits(sc_D.Max_X1);
                    _statisticsValue[row_min].CalibData = significant_digits(sc_D.Min_X1);
                }
            }

            // Reassigning StatisticsValue after all writes hands the updated rows to whatever
            // reads the property.
            StatisticsValue = _statisticsValue;
        }
    }

    /// <summary>
    /// One grid row in which every property is a string cell for one column, so numbers must
    /// already be formatted when stored. Only MathData and CalibData are written in this file.
    /// </summary>
    public class StatValueHeader
    {
        public string Slots { get; set; }

        public string SlotA_S1 { get; set; }
        public string SlotA_D1 { get; set; }
        public string SlotA_S2 { get; set; }
        public string SlotA_D2 { get; set; }
        public string SlotA_L1 { get; set; }
        public string SlotA_L2 { get; set; }

        public string SlotB_S1 { get; set; }
        public string SlotB_D1 { get; set; }
        public string SlotB_S2 { get; set; }
        public string SlotB_D2 { get; set; }
        public string SlotB_L1 { get; set; }
        public string SlotB_L2 { get; set; }

        public string SlotC_S1 { get; set; }
        public string SlotC_D1 { get; set; }
        public string SlotC_S2 { get; set; }
        public string SlotC_D2 { get; set; }
        public string SlotC_L1 { get; set; }
        public string SlotC_L2 { get; set; }

        public string SlotD_S1 { get; set; }
        public string SlotD_D1 { get; set; }
        public string SlotD_S2 { get; set; }
        public string SlotD_D2 { get; set; }
        public string SlotD_L1 { get; set; }
        public string SlotD_L2 { get; set; }

        public string SlotE_S1 { get; set; }
        public string SlotE_D1 { get; set; }
        public string SlotE_S2 { get; set; }
        public string SlotE_D2 { get; set; }
        public string SlotE_L1 { get; set; }
        public string SlotE_L2 { get; set; }

        public string SlotF_S1 { get; set; }
        public string SlotF_D1 { get; set; }
        public string SlotF_S2 { get; set; }
        public string SlotF_D2 { get; set; }
        public string SlotF_L1 { get; set; }
        public string SlotF_L2 { get; set; }

        public string SlotG_S1 { get; set; }
        public string SlotG_D1 { get; set; }
        public string SlotG_S2 { get; set; }
        public string SlotG_D2 { get; set; }
        public string SlotG_L1 { get; set; }
        public string SlotG_L2 { get; set; }

        public string SlotH_S1 { get; set; }
        public string SlotH_D1 { get; set; }
        public string SlotH_S2 { get; set; }
        public string SlotH_D2 { get; set; }
        public string SlotH_L1 { get; set; }
        public string SlotH_L2 { get; set; }

        public string SlotI_S1 { get; set; }
        public string SlotI_D1 { get; set; }
        public string SlotI_S2 { get; set; }
        public string SlotI_D2 { get; set; }
        public string SlotI_L1 { get; set; }
        public string SlotI_L2 { get; set; }

        public string SlotJ_S1 { get; set; }
        public string SlotJ_D1 { get; set; }
        public string SlotJ_S2 { get; set; }
        public string SlotJ_D2 { get; set; }
        public string SlotJ_L1 { get; set; }
        public string SlotJ_L2 { get; set; }

        public string SlotK_S1 { get; set; }
        public string SlotK_D1 { get; set; }
        public string SlotK_S2 { get; set; }
        public string SlotK_D2 { get; set; }
        public string SlotK_L1 { get; set; }
        public string SlotK_L2 { get; set; }

        public string SlotL_S1 { get; set; }
        public string SlotL_D1 { get; set; }
        public string SlotL_S2 { get; set; }
        public string SlotL_D2 { get; set; }
        public string SlotL_L1 { get; set; }
        public string SlotL_L2 { get; set; }

        public string SlotAData_Adpd { get; set; }
        public string SlotBData_Adpd { get; set; }
        public string SlotAData_Calib { get; set; }
        public string SlotBData_Calib { get; set; }

        /// <summary>
        /// The CH, SUM and EFUSE cells for slots A and B are separate properties from the S, D and
        /// L cells above; each is its own column.
        /// </summary>
        public string SlotA_CH1 { get; set; }
        public string SlotA_CH2 { get; set; }
        public string SlotA_CH3 { get; set; }
        public string SlotA_CH4 { get; set; }
        public string SlotA_SUM16 { get; set; }
        public string SlotA_SUM32 { get; set; }
        public string SlotA_EFUSECH1 { get; set; }
        public string SlotA_EFUSECH2 { get; set; }
        public string SlotA_EFUSECH3 { get; set; }
        public string SlotA_EFUSECH4 { get; set; }
        public string SlotA_EFUSESUM16 { get; set; }
        public string SlotA_EFUSESUM32 { get; set; }

        public string SlotB_CH1 { get; set; }
        public string SlotB_CH2 { get; set; }
        public string SlotB_CH3 { get; set; }
        public string SlotB_CH4 { get; set; }
        public string SlotB_SUM16 { get; set; }
        public string SlotB_SUM32 { get; set; }
        public string SlotB_EFUSECH1 { get; set; }
        public string SlotB_EFUSECH2 { get; set; }
        public string SlotB_EFUSECH3 { get; set; }
        public string SlotB_EFUSECH4 { get; set; }
        public string SlotB_EFUSESUM16 { get; set; }
        public string SlotB_EFUSESUM32 { get; set; }

        public string MathData { get; set; }
        public string CalibData { get; set; }
    }

    /// <summary>
    /// Holds one formatted string per statistic, with its members named by statistic rather than by
    /// slot.
    /// </summary>
    public class StatsColumn_Value
    {
        public string Mean_Value { get; set; }
        public string SD_Value { get; set; }
        public string SNR_Value { get; set; }
        public string Minimum_Value { get; set; }
        public string Maximum_Value { get; set; }
        public string StatsOffset_Value { get; set; }
    }

}
