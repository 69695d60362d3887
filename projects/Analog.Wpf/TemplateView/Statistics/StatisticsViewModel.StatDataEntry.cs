/*
 * Fills the statistics grid with per-channel mean, standard deviation, SNR, minimum and maximum
 * built from StatsClass results, plus an offset row in multimode. Callers use setStatisticsData
 * for the twelve-slot and math path, or setStatisticsDataAdpd for the two-slot ADPD path. Each
 * starts a thread-pool task that then marshals every grid write back onto the WPF dispatcher.
 * Flags on the shared UART transfer singleton pick the update: c_update refreshes on each call and
 * may save to file, while sboolUpdateStats refreshes once, clears itself and re-enables the Run
 * and Update buttons. Row and column positions are fixed integer fields that must match the header
 * order AddStatisticsGrid builds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.IO;
using System.Collections.ObjectModel;

using MVVM_Framework;
using Analog.DriverClasses;
using NetworkTransferClass = Analog.NetworkTransferClass;
using Generic = Analog.Generic;
using System.Windows.Controls;

namespace TemplateView.Statistics
{
    public partial class StatisticsViewModel : BaseViewModel
    {
        #region public variable
        public bool btn_runstatistics_start = false;

        #endregion

        #region public String
        private int samplesize = 0;

        #endregion

        /// <summary>
        /// Field initializers have already run, so uarttransferclass and settings_stat point at
        /// their singletons before the sensor checks and delegate assignments below use them.
        /// </summary>
        public StatisticsViewModel()
        {
            // Registers Btn_Save_Clicked under the "OnBtn_Save_Clicked" key, so a save click
            // raised through the mediator reaches this view model.
            Mediator.Subscribe("OnBtn_Save_Clicked", this.Btn_Save_Clicked);


            btn_runstatistics_start = true;

            Statistics_GridWidth = 200;

            // The window starts 50 wider than the grid: 200 + 50 = 250.
            Stat_Window_Width = Statistics_GridWidth + 50;
            // Gives the settings singleton delegates into this view model, so settings code can
            // resize this grid and window later.
            settings_stat.Set_Stat_GridWidth = SetStatisticsGridWidth;
            settings_stat.Set_Stat_WindowWidth = SetStatisticsWindowWidth;

            // ADPD or smoke sessions get the 400-high window and the six-row grid without
            // StatsOffset; any other session gets 450 and seven rows.
            if(uarttransferclass.isADPDOpened || uarttransferclass.isSmokeOpened)
            {
                Stat_Window_Height = 400;
                AddStatisticsGrid("ADPD");
            }
            else
            {
                Stat_Window_Height = 450;
                AddStatisticsGrid("Multimode");
            }

            // The selection lists start empty, so SetStatDataAdpd writes no slot or calibration
            // cells until they are filled.
            lst_SlotSelection_Adpd = new List<SlotSelection_Adpd>();

            lst_CalibrationSelection_Adpd = new List<SlotSelection_Adpd>();
            
            lst_SlotSelection = new List<SlotSelection>();
        }

        /// <summary>
        /// Rebuilds the row-header collection from scratch. Insertion order fixes each row's index
        /// and must stay in step with row_channel through row_offset: Channel 0, Mean 1, STD 2, SNR
        /// 3, Minimum 4, Maximum 5, StatsOffset 6.
        /// </summary>
        private void AddStatisticsGrid(string sensor)
        {
            _statisticsValue = null;
            _statisticsValue = new ObservableCollection<StatValueHeader>();

            _statisticsValue.Add(new StatValueHeader() { Slots = "Channel" });
            _statisticsValue.Add(new StatValueHeader() { Slots = "Mean" });
            _statisticsValue.Add(new StatValueHeader() { Slots = "STD" });
            _statisticsValue.Add(new StatValueHeader() { Slots = "SNR" });
            _statisticsValue.Add(new StatValueHeader() { Slots = "Minimum" });
            _statisticsValue.Add(new StatValueHeader() { Slots = "Maximum" });
            // Only multimode adds the seventh row, which is why the math path checks row_offset
            // against Count before writing it.
            if (sensor == "Multimode")
            {
                _statisticsValue.Add(new StatValueHeader() { Slots = "StatsOffset" });
            }
        }

        /// <summary>
        /// Fire-and-forget entry for the twelve-slot path; as an async void method no caller can
        /// await it, so exceptions from the awaited task must be caught and logged here.
        /// </summary>
        public async void setStatisticsData(Generic.StatsClass sc_A, Generic.StatsClass sc_B, Generic.StatsClass sc_C, Generic.StatsClass sc_D,
                                            Generic.StatsClass sc_E, Generic.StatsClass sc_F, Generic.StatsClass sc_G, Generic.StatsClass sc_H,
                                            Generic.StatsClass sc_I, Generic.StatsClass sc_J, Generic.StatsClass sc_K, Generic.StatsClass sc_L, Generic.StatsClass sc_MathOp)
        {
            try
            {
                await SetStatAsynchronously(sc_A, sc_B, sc_C, sc_D,sc_E, sc_F, sc_G, sc_H,sc_I, sc_J, sc_K, sc_L, sc_MathOp);
            }
            catch (Exception ex)
            { 
                Console.WriteLine(ex.Message);
                Generic.ExceptionPrint.PrintError("Exception in Statistics setStatisticsData");
            }            
        }

        /// <summary>
        /// Moves the work onto a thread-pool task; SetStatData then marshals back to the UI thread,
        /// so the original caller does not wait on the dispatcher.
        /// </summary>
        private async Task SetStatAsynchronously(Generic.StatsClass sc_A, Generic.StatsClass sc_B, Generic.StatsClass sc_C, Generic.StatsClass sc_D,
                                                Generic.StatsClass sc_E, Generic.StatsClass sc_F, Generic.StatsClass sc_G, Generic.StatsClass sc_H,
                                                Generic.StatsClass sc_I, Generic.StatsClass sc_J, Generic.StatsClass sc_K, Generic.StatsClass sc_L, Generic.StatsClass sc_MathOp)
        {
            try
            {
                await Task.Run(() => { SetStatData(sc_A, sc_B, sc_C, sc_D, sc_E, sc_F, sc_G, sc_H, sc_I, sc_J, sc_K, sc_L, sc_MathOp); });            
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Generic.ExceptionPrint.PrintError("Exception in Statistics SetStatAsynchronously");
            }
        }

        /// <summary>
        /// ADPD counterpart taking four result sets: A and B feed the measurement columns, C and D
        /// the calibration columns.
        /// </summary>
        public async void setStatisticsDataAdpd(Generic.StatsClass sc_A, Generic.StatsClass sc_B, Generic.StatsClass sc_C, Generic.StatsClass sc_D)
        {
            try
            {
                await SetStatAdpdAsynchronously(sc_A, sc_B, sc_C, sc_D);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Generic.ExceptionPrint.PrintError("Exception in Statistics setStatisticsData");
            }
        }

        private async Task SetStatAdpdAsynchronously(Generic.StatsClass sc_A, Generic.StatsClass sc_B, Generic.StatsClass sc_C, Generic.StatsClass sc_D)
        {
            try
            {
                await Task.Run(() =>
                {
                    // When neither slot A nor slot B is checked the whole update is skipped and
                    // the grid keeps its previous values.
                    if (uarttransferclass.is_SlotA_checked || uarttransferclass.is_SlotB_checked)
                        SetStatDataAdpd(sc_A, sc_B, sc_C, sc_D);
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Generic.ExceptionPrint.PrintError("Exception in Statistics SetStatAsynchronously");
            }
        }

        #region Statistics Data
        /// <summary>
        /// All grid writes run inside Dispatcher.Invoke because the collection is bound to the
        /// view; the calling worker blocks until the UI thread has finished them.
        /// </summary>
        public void SetStatData(Generic.StatsClass sc_A, Generic.StatsClass sc_B, Generic.StatsClass sc_C, Generic.StatsClass sc_D, 
                                 Generic.StatsClass sc_E, Generic.StatsClass sc_F, Generic.StatsClass sc_G, Generic.StatsClass sc_H, 
                                 Generic.StatsClass sc_I, Generic.StatsClass sc_J, Generic.StatsClass sc_K, Generic.StatsClass sc_L, Generic.StatsClass sc_MathOp)
        {
            try
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // c_update is the repeating path: it refreshes the grid on each call and may
                    // also write to file.
                    if (uarttransferclass.c_update)
                    {
                        Update_SD_Mean(sc_A, sc_B, sc_C, sc_D, sc_E, sc_F, sc_G, sc_H, sc_I, sc_J, sc_K, sc_L);
                        // Shows or hides the math column at col_Slot_Math according to is_Math
                        // before its cells are filled.
                        setSlotVisibility_Math(uarttransferclass.is_Math, false, col_Slot_Math);

                        if (uarttransferclass.is_Math)
                        {
                            double tmp = 0;
                            // The math mean is shifted by MathOffset and SNR is recomputed from
                            // that shifted mean, overwriting sc_MathOp.SNR_X1; for example Avg_X1
                            // 100 with MathOffset 20 shows a mean of 120, and SNR comes from 120
                            // and SD_X1.
                            tmp = sc_MathOp.Avg_X1 + uarttransferclass.MathOffset;
                            sc_MathOp.SNR_X1 = Calculate_SNR(tmp, sc_MathOp.SD_X1);
                            _statisticsValue[row_channel].MathData = "Math";
                            _statisticsValue[row_mean].MathData = significant_digits(tmp);
                            _statisticsValue[row_sd].MathData = significant_digits(sc_MathOp.SD_X1);
                            _statisticsValue[row_snr].MathData = significant_digits(sc_MathOp.SNR_X1);
                            _statisticsValue[row_max].MathData = significant_digits(sc_MathOp.Max_X1);
                            _statisticsValue[row_min].MathData = significant_digits(sc_MathOp.Min_X1);
                            // The offset row exists only in the multimode grid; in the six-row
                            // ADPD grid Count is 6, so row_offset 6 is skipped. The value shows
                            // one decimal, so 12 becomes "12.0".
                            if (row_offset < _statisticsValue.Count)
                                _statisticsValue[row_offset].MathData = sc_MathOp.Offset.ToString("F1");
                        }

                        // Reassigns the same collection to the bound property after its cells have
                        // been changed.
                        StatisticsValue = _statisticsValue;

                        // writeBuff limits saving to one SaveDataToFile call; clearing it
                        // afterwards means later refreshes write nothing until writeBuff is set
                        // true again.
                        if (settings_stat.isSave_Checked)
                        {
                            if (writeBuff)
                            {
                                SaveDataToFile();
                                writeBuff = false;
                            }
                        }
                    }
                    else if (uarttransferclass.sboolUpdateStats)
                    {
                        // One-shot path taken when c_update is false: the same grid fill, but no
                        // file save, and it ends by clearing its own trigger.
                        Update_SD_Mean(sc_A, sc_B, sc_C, sc_D, sc_E, sc_F, sc_G, sc_H, sc_I, sc_J, sc_K, sc_L);

                        uarttransferclass.StatsUpdated = true;

                        setSlotVisibility_Math(uarttransferclass.is_Math, false, col_Slot_Math);

                        if (uarttransferclass.is_Math)
                        {
                            double tmp = 0;
                            tmp = sc_MathOp.Avg_X1 + uarttransferclass.MathOffset;
                            sc_MathOp.SNR_X1 = Calculate_SNR(tmp, sc_MathOp.SD_X1);
                            _statisticsValue[row_channel].MathData = "Math";
                            _statisticsValue[row_mean].MathData = significant_digits(tmp);
                            _statisticsValue[row_sd].MathData = significant_digits(sc_MathOp.SD_X1);
                            _statisticsValue[row_snr].MathData = significant_digits(sc_MathOp.SNR_X1);
                            _statisticsValue[row_max].MathData = significant_digits(sc_MathOp.Max_X1);
                            _statisticsValue[row_min].MathData = significant_digits(sc_MathOp.Min_X1);
                            if (row_offset < _statisticsValue.Count)
                                _statisticsValue[row_offset].MathData = sc_MathOp.Offset.ToString("F1");
                        }

                        StatisticsValue = _statisticsValue;

                        

                        // StatsUpdated was set just above, so this block clears both flags, which
                        // stops the next call from repeating the one-shot update, and re-enables
                        // the Run and Update buttons.
                        if (uarttransferclass.StatsUpdated)
                        {
                            uarttransferclass.sboolUpdateStats = false;
                            uarttransferclass.StatsUpdated = false;

                            // This already runs on the dispatcher thread, so the inner Invoke
                            // executes the button calls directly instead of queueing them.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                settings_stat.Set_Btn_Run_Enable(true);
                                settings_stat.Set_Btn_Update_Enable(true);
                            });
                        }
                    }
                });
            }
            catch (Exception ex)
            { Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// ADPD counterpart. Channels CH1–CH6 go to the slot A column, CH7–CH12 to slot B, and
        /// calibration entries go to the calibration columns with a "Cal_" prefix, the first entry
        /// of the calibration list to slot A's and the second to slot B's. Every selected
        /// entry in a group receives the same sc_* values, so the cell shows the last matching
        /// entry's name.
        /// </summary>
        public void SetStatDataAdpd(Generic.StatsClass sc_A, Generic.StatsClass sc_B, Generic.StatsClass sc_C, Generic.StatsClass sc_D)
        {
            try
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // avg holds the baseline-restored mean for whichever group is being written.
                    double avg = 0;
                    // Same split as SetStatData: c_update refreshes on each call and may save,
                    // sboolUpdateStats refreshes once and then clears itself.
                    if (uarttransferclass.c_update)
                    {
                        // Only sc_A and sc_B go through Update_SD_Mean_Adpd; the calibration sets
                        // C and D are written straight from their fields.
                        Update_SD_Mean_Adpd(sc_A, sc_B);

                        foreach (var chkSlt in lst_SlotSelection_Adpd)
                        {
                            // Channel names outside CH1 to CH12 match neither group and leave the
                            // slot cells untouched.
                            if ((chkSlt.Channel == "CH1") ||
                                (chkSlt.Channel == "CH2") ||
                                (chkSlt.Channel == "CH3") ||
                                (chkSlt.Channel == "CH4") ||
                                (chkSlt.Channel == "CH5") ||
                                (chkSlt.Channel == "CH6"))
                            {
                                // The mean adds the slot's baseline back, e.g. Avg_X1 500 with
                                // sc_A_BaseLine 8000 shows 8500. SD, SNR, minimum and maximum are
                                // shown as they arrive, with no baseline added and no SNR
                                // recomputed.
                                avg = (double)sc_A.Avg_X1 + uarttransferclass.sc_A_BaseLine;
                                _statisticsValue[row_channel].SlotAData_Adpd = chkSlt.Channel;
                                _statisticsValue[row_mean].SlotAData_Adpd = significant_digits(avg);
                                _statisticsValue[row_sd].SlotAData_Adpd = significant_digits(sc_A.SD_X1);
                                _statisticsValue[row_snr].SlotAData_Adpd = significant_digits(sc_A.SNR_X1);
                                _statisticsValue[row_max].SlotAData_Adpd = significant_digits(sc_A.Max_X1);
                                _statisticsValue[row_min].SlotAData_Adpd = significant_digits(sc_A.Min_X1);
                            }
                            else if ((chkSlt.Channel == "CH7") ||
                                    (chkSlt.Channel == "CH8") ||
                                    (chkSlt.Channel == "CH9") ||
                                    (chkSlt.Channel == "CH10") ||
                                    (chkSlt.Channel == "CH11") ||
                                    (chkSlt.Channel == "CH12"))
                            {
                                avg = (double)sc_B.Avg_X1 + uarttransferclass.sc_B_BaseLine;
                                _statisticsValue[row_channel].SlotBData_Adpd = chkSlt.Channel;
                                _statisticsValue[row_mean].SlotBData_Adpd = significant_digits(avg);
                                _statisticsValue[row_sd].SlotBData_Adpd = significant_digits(sc_B.SD_X1);
                                _statisticsValue[row_snr].SlotBData_Adpd = significant_digits(sc_B.SNR_X1);
                                _statisticsValue[row_max].SlotBData_Adpd = significant_digits(sc_B.Max_X1);
                                _statisticsValue[row_min].SlotBData_Adpd = significant_digits(sc_B.Min_X1);
                            }
                        }

                        foreach (var chkSlt in lst_CalibrationSelection_Adpd)
                        {
                            // Position in the list, not the channel name, picks the column: index
                            // slotA (0) fills slot A's calibration cells and slotB (1) fills slot
                            // B's. Entries at index 2 or above, or named other than Fs and Fd1 to
                            // Fd4, are not shown. IndexOf returns the first equal entry's
                            // position, so an entry equal to an earlier one takes that earlier
                            // index.
                            if ((lst_CalibrationSelection_Adpd.IndexOf(chkSlt) == slotA) &&
                                ((chkSlt.Channel == "Fs") ||
                                (chkSlt.Channel == "Fd1") ||
                                (chkSlt.Channel == "Fd2") ||
                                (chkSlt.Channel == "Fd3") ||
                                (chkSlt.Channel == "Fd4")))
                            {
                                // Calibration means add the C and D baselines the same way, e.g.
                                // Avg_X1 -10 with sc_C_BaseLine 1000 shows 990.
                                avg = (double)sc_C.Avg_X1 + uarttransferclass.sc_C_BaseLine;
                                _statisticsValue[row_channel].SlotAData_Calib = "Cal_" + chkSlt.Channel;
                                _statisticsValue[row_mean].SlotAData_Calib = significant_digits(avg);
                                _statisticsValue[row_sd].SlotAData_Calib = significant_digits(sc_C.SD_X1);
                                _statisticsValue[row_snr].SlotAData_Calib = significant_digits(sc_C.SNR_X1);
                                _statisticsValue[row_max].SlotAData_Calib = significant_digits(sc_C.Max_X1);
                                _statisticsValue[row_min].SlotAData_Calib = significant_digits(sc_C.Min_X1);
                            }
                            else if ((lst_CalibrationSelection_Adpd.IndexOf(chkSlt) == slotB) &&
                                    ((chkSlt.Channel == "Fs") ||
                                    (chkSlt.Channel == "Fd1") ||
                                    (chkSlt.Channel == "Fd2") ||
                                    (chkSlt.Channel == "Fd3") ||
                                    (chkSlt.Channel == "Fd4")))
                            {
                                avg = (double)sc_D.Avg_X1 + uarttransferclass.sc_D_BaseLine;
                                _statisticsValue[row_channel].SlotBData_Calib = "Cal_" + chkSlt.Channel;
                                _statisticsValue[row_mean].SlotBData_Calib = significant_digits(avg);
                                _statisticsValue[row_sd].SlotBData_Calib = significant_digits(sc_D.SD_X1);
                                _statisticsValue[row_snr].SlotBData_Calib = significant_digits(sc_D.SNR_X1);
                                _statisticsValue[row_max].SlotBData_Calib = significant_digits(sc_D.Max_X1);
                                _statisticsValue[row_min].SlotBData_Calib = significant_digits(sc_D.Min_X1);
                            }
                        }

                        // The ADPD grid has no offset row, so unlike the math path nothing is
                        // written at row_offset.
                        StatisticsValue = _statisticsValue;

                        // Saves once per writeBuff request, as in SetStatData.
                        if (settings_stat.isSave_Checked)
                        {
                            if (writeBuff)
                            {
                                SaveDataToFile();
                                writeBuff = false;
                            }
                        }
                    }
                    else if (uarttransferclass.sboolUpdateStats)
                    {
                        // One-shot branch: the fill is identical, but there is no file save.
                        Update_SD_Mean_Adpd(sc_A, sc_B);

                        foreach (var chkSlt in lst_SlotSelection_Adpd)
                        {
                            if ((chkSlt.Channel == "CH1") ||
                                (chkSlt.Channel == "CH2") ||
                                (chkSlt.Channel == "CH3") ||
                                (chkSlt.Channel == "CH4") ||
                                (chkSlt.Channel == "CH5") ||
                                (chkSlt.Channel == "CH6"))
                            {
                                avg = (double)sc_A.Avg_X1 + uarttransferclass.sc_A_BaseLine;
                                _statisticsValue[row_channel].SlotAData_Adpd = chkSlt.Channel;
                                _statisticsValue[row_mean].SlotAData_Adpd = significant_digits(avg);
                                _statisticsValue[row_sd].SlotAData_Adpd = significant_digits(sc_A.SD_X1);
                                _statisticsValue[row_snr].SlotAData_Adpd = significant_digits(sc_A.SNR_X1);
                                _statisticsValue[row_max].SlotAData_Adpd = significant_digits(sc_A.Max_X1);
                                _statisticsValue[row_min].SlotAData_Adpd = significant_digits(sc_A.Min_X1);
                            }
                            else if ((chkSlt.Channel == "CH7") ||
                                    (chkSlt.Channel == "CH8") ||
                                    (chkSlt.Channel == "CH9") ||
                                    (chkSlt.Channel == "CH10") ||
                                    (chkSlt.Channel == "CH11") ||
                                    (chkSlt.Channel == "CH12"))
                            {
                                avg = (double)sc_B.Avg_X1 + uarttransferclass.sc_B_BaseLine;
                                _statisticsValue[row_channel].SlotBData_Adpd = chkSlt.Channel;
                                _statisticsValue[row_mean].SlotBData_Adpd = significant_digits(avg);
                                _statisticsValue[row_sd].SlotBData_Adpd = significant_digits(sc_B.SD_X1);
                                _statisticsValue[row_snr].SlotBData_Adpd = significant_digits(sc_B.SNR_X1);
                                _statisticsValue[row_max].SlotBData_Adpd = significant_digits(sc_B.Max_X1);
                                _statisticsValue[row_min].SlotBData_Adpd = significant_digits(sc_B.Min_X1);
                            }
                        }

                        foreach (var chkSlt in lst_CalibrationSelection_Adpd)
                        {
                            if ((lst_CalibrationSelection_Adpd.IndexOf(chkSlt) == slotA) &&
                                ((chkSlt.Channel == "Fs") ||
                                (chkSlt.Channel == "Fd1") ||
                                (chkSlt.Channel == "Fd2") ||
                                (chkSlt.Channel == "Fd3") ||
                                (chkSlt.Channel == "Fd4")))
                            {
                                avg = (double)sc_C.Avg_X1 + uarttransferclass.sc_C_BaseLine;
                                _statisticsValue[row_channel].SlotAData_Calib = "Cal_" + chkSlt.Channel;
                                _statisticsValue[row_mean].SlotAData_Calib = significant_digits(avg);
                                _statisticsValue[row_sd].SlotAData_Calib = significant_digits(sc_C.SD_X1);
                                _statisticsValue[row_snr].SlotAData_Calib = significant_digits(sc_C.SNR_X1);
                                _statisticsValue[row_max].SlotAData_Calib = significant_digits(sc_C.Max_X1);
                                _statisticsValue[row_min].SlotAData_Calib = significant_digits(sc_C.Min_X1);
                            }
                            else if ((lst_CalibrationSelection_Adpd.IndexOf(chkSlt) == slotB) &&
                                    ((chkSlt.Channel == "Fs") ||
                                    (chkSlt.Channel == "Fd1") ||
                                    (chkSlt.Channel == "Fd2") ||
                                    (chkSlt.Channel == "Fd3") ||
                                    (chkSlt.Channel == "Fd4")))
                            {
                                avg = (double)sc_D.Avg_X1 + uarttransferclass.sc_D_BaseLine;
                                _statisticsValue[row_channel].SlotBData_Calib = "Cal_" + chkSlt.Channel;
                                _statisticsValue[row_mean].SlotBData_Calib = significant_digits(avg);
                                _statisticsValue[row_sd].SlotBData_Calib = significant_digits(sc_D.SD_X1);
                                _statisticsValue[row_snr].SlotBData_Calib = significant_digits(sc_D.SNR_X1);
                                _statisticsValue[row_max].SlotBData_Calib = significant_digits(sc_D.Max_X1);
                                _statisticsValue[row_min].SlotBData_Calib = significant_digits(sc_D.Min_X1);
                            }
                        }

                        // Here StatsUpdated is set after the fill, so the check just below clears
                        // the trigger and re-enables the buttons.
                        uarttransferclass.StatsUpdated = true;
                        StatisticsValue = _statisticsValue;

                        if (uarttransferclass.StatsUpdated)
                        {
                            uarttransferclass.sboolUpdateStats = false;
                            uarttransferclass.StatsUpdated = false;

                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                settings_stat.Set_Btn_Run_Enable(true);
                                settings_stat.Set_Btn_Update_Enable(true);
                            });
                        }
                    }
                });
            }
            catch (Exception ex)
            { Console.WriteLine(ex.Message); }
        }
        #endregion

        #region Private members
        /// <summary>
        /// Raw-data capture state held publicly: comment text, a collect flag, the current raw file
        /// path and its StreamWriter, which starts null.
        /// </summary>
        public string comment_text = "";
        public bool collectRawData = false;
        public string currentRawfilePath = null;
        public System.IO.StreamWriter SaveRawDataBuffer = null;

        //Local Variables
        private string[] slot= 
            { "SA", "SB", "SC", "SD", "SE", "SF", "SG", "SH", "SI", "SJ","SK","SL"};

        /// <summary>
        /// Positions in lst_CalibrationSelection_Adpd that map to the slot A and slot B calibration
        /// columns.
        /// </summary>
        private int slotA = 0;
        private int slotB = 1;

        /// <summary>
        /// Shared UART transfer singleton. Its flags (c_update, sboolUpdateStats, is_Math, slot
        /// checks), offsets and baselines decide what the grid shows, and the one-shot flags are
        /// written back to it from here.
        /// </summary>
        public NetworkTransferClass::M2M2UARTTransferClass uarttransferclass = NetworkTransferClass::M2M2UARTTransferClass.Instance;
        private readonly DriverClass driverclass = DriverClass.Instance;
        /// <summary>
        /// Settings singleton that supplies isSave_Checked and the button-enable calls, and
        /// receives the width delegates in the constructor.
        /// </summary>
        private Settings settings_stat = Settings.Instance;

        public bool savedata_initial = false;
        /// <summary>
        /// Public so other code can request a save; the stat methods consume the request by
        /// clearing it after SaveDataToFile.
        /// </summary>
        public bool writeBuff = false;

        private double columnWidth = 80;
        private double columnWidth_SumAdpd = 90;
        private double columnWidth_EFuse = 100;
        private double columnWidth_EFuseSum = 120;
        private double channel_ColWidth = 100;
        private double max_window_width = 600;
        private double grid_offset = 30;

        private bool initial_width_set = false;
        //Row index
        private int row_channel = 0;
        /// <summary>
        /// Together with row_channel 0, these follow the header order AddStatisticsGrid uses;
        /// reordering either side puts values under the wrong header.
        /// </summary>
        private int row_mean = 1;
        private int row_sd = 2;
        private int row_snr = 3;
        private int row_min = 4;
        private int row_max = 5;
        /// <summary>
        /// This row exists only in the seven-row multimode grid, hence the Count check before it is
        /// written.
        /// </summary>
        private int row_offset = 6;
        //Column index
        private int col_SlotA = 1;
        /// <summary>
        /// Slot columns are spaced six apart from col_SlotA 1: 1, 7, 13, up to 67 for slot L.
        /// </summary>
        private int col_SlotB = 7;
        private int col_SlotC = 13;
        private int col_SlotD = 19;
        private int col_SlotE = 25;
        private int col_SlotF = 31;
        private int col_SlotG = 37;
        private int col_SlotH = 43;
        private int col_SlotI = 49;
        private int col_SlotJ = 55;
        private int col_SlotK = 61;
        private int col_SlotL = 67;

        /// <summary>
        /// The ADPD and calibration columns continue the same spacing of six after slot L: 73, 79,
        /// 85, 91.
        /// </summary>
        private int col_SlotA_Adpd = 73;
        private int col_SlotA_Calib = 79;
        private int col_SlotB_Adpd = 85;
        private int col_SlotB_Calib = 91;

        /// <summary>
        /// col_Slot_Math 97 is the column passed to setSlotVisibility_Math to show or hide the math
        /// values.
        /// </summary>
        private int col_Slot_Math = 97;
        private int col_Slot_Calib = 98;

        /// <summary>
        /// Backing fields for button, save-check and sample-window state: the buttons start
        /// enabled, save starts unchecked, and the text value starts at "200".
        /// </summary>
        private bool _IsBtnUpdateEnabled = true;
        private bool _IsBtnRunEnabled = true;
        private bool _IsBtnSaveEnabled = true;
        private bool _IsSaveChecked = false;
        private bool _IsSampleWindowEnabled = true;
        private string _tbValue = "200";
        private string _comments = "";
        #endregion

    }
}
