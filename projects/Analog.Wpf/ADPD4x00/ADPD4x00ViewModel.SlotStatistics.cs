/*
 * Computes per-slot statistics (mean, minimum, maximum and population standard deviation) from
 * concurrent sample queues for twelve slots and an optional math channel. It also drives a timed
 * snack-bar notification, opens the most recently written log directory and holds properties for
 * the math-operation plot. calculateSD walks the slots from A to L in order and calls
 * CalculateStatistics for each slot that has a checked channel. It copies each result into both a
 * field (sc_1 … sc_12) and the matching ref parameter, and records overall success in
 * SDCalculated. DisplayMessage shows the snack-bar and starts statusUpdateTimer, and timer_Tick
 * later hides the bar and unhooks itself.
 */
using Analog.Generic;
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Wpf;
using MaterialDesignThemes.Wpf;
using MVVM_Framework;
using NetworkTransferClass;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Forms;
using TemplateView;
using TemplateView.MathOperation;

namespace ADPD4x00
{
    public partial class ADPD4x00ViewModel : BaseViewModel
    {




        #region CalculateSD
        /// <summary>
        /// This method Calculates Standard Deviation & Mean Value for selected Slots.
        /// </summary>
        private StatsClass calculateSD(ref StatsClass sc_A, ref StatsClass sc_B, ref StatsClass sc_C, ref StatsClass sc_D,
            ref StatsClass sc_E, ref StatsClass sc_F, ref StatsClass sc_G, ref StatsClass sc_H, ref StatsClass sc_I,
            ref StatsClass sc_J, ref StatsClass sc_K, ref StatsClass sc_L, ref StatsClass sc_MathOp)
        {
            // Entry 0 of lst_SlotSelectionInfo belongs to the A queues. When none of its six
            // checkboxes is set, the slot is skipped and sc_A keeps whatever the caller passed in.
            // Later slots are still processed.
            if (lst_SlotSelectionInfo[0].D1_IsChecked == false && lst_SlotSelectionInfo[0].S1_IsChecked == false
                && lst_SlotSelectionInfo[0].D2_IsChecked == false && lst_SlotSelectionInfo[0].S2_IsChecked == false
                && lst_SlotSelectionInfo[0].L1_IsChecked == false && lst_SlotSelectionInfo[0].L2_IsChecked == false)
            {
            }
            else
            {
                // All six queues are checked for data before they are read. If any of them is
                // empty, the method stops early and no later slot or the math channel is updated
                // in this call.
                if ((cqA_D1.IsEmpty == false) && (cqA_S1.IsEmpty == false) && (cqA_D2.IsEmpty == false) && (cqA_S2.IsEmpty == false) && (cqA_L1.IsEmpty == false) && (cqA_L2.IsEmpty == false))
                {
                    // The field sc_1 holds the result between calls and is also handed back
                    // through sc_A. A slot that is skipped or not reached therefore keeps its
                    // previous statistics in the field.
                    sc_1 = CalculateStatistics(sc_1, cqA_D1, cqA_S1, cqA_D2, cqA_S2, cqA_L1, cqA_L2);
                    sc_A = sc_1;
                }
                else
                {
                    // This exit returns the slot's own field, not sc_12 as the success path does.
                    // Slots before this one have already been updated in this call, and the slots
                    // after it have not.
                    SDCalculated = false;
                    return sc_1;
                }
            }
            // Entry 1 pairs with the B queues. Each block below repeats the same
            // test-then-calculate pattern for the next slot letter, up to L.
            if (lst_SlotSelectionInfo[1].D1_IsChecked == false && lst_SlotSelectionInfo[1].S1_IsChecked == false
                                              && lst_SlotSelectionInfo[1].D2_IsChecked == false && lst_SlotSelectionInfo[1].S2_IsChecked == false
                                              && lst_SlotSelectionInfo[1].L1_IsChecked == false && lst_SlotSelectionInfo[1].L2_IsChecked == false)
            {
            }
            else
            {
                // As with slot A, one empty queue in a checked slot stops the whole call, even if
                // that channel's own checkbox is off.
                if ((cqB_D1.IsEmpty == false) && (cqB_S1.IsEmpty == false) && (cqB_D2.IsEmpty == false) && (cqB_S2.IsEmpty == false) && (cqB_L1.IsEmpty == false) && (cqB_L2.IsEmpty == false))
                {
                    sc_2 = CalculateStatistics(sc_2, cqB_D1, cqB_S1, cqB_D2, cqB_S2, cqB_L1, cqB_L2);
                    sc_B = sc_2;
                }
                else
                {
                    SDCalculated = false;
                    // Slot A's results were already written to sc_1 and sc_A before this exit, so
                    // a caller sees a partial update along with SDCalculated false.
                    return sc_2;
                }
            }
            if (lst_SlotSelectionInfo[2].D1_IsChecked == false && lst_SlotSelectionInfo[2].S1_IsChecked == false
                                              && lst_SlotSelectionInfo[2].D2_IsChecked == false && lst_SlotSelectionInfo[2].S2_IsChecked == false
                                              && lst_SlotSelectionInfo[2].L1_IsChecked == false && lst_SlotSelectionInfo[2].L2_IsChecked == false)
            {
            }
            else
            {
                if ((cqC_D1.IsEmpty == false) && (cqC_S1.IsEmpty == false) && (cqC_D2.IsEmpty == false) && (cqC_S2.IsEmpty == false) && (cqC_L1.IsEmpty == false) && (cqC_L2.IsEmpty == false))
                {
                    sc_3 = CalculateStatistics(sc_3, cqC_D1, cqC_S1, cqC_D2, cqC_S2, cqC_L1, cqC_L2);
                    sc_C = sc_3;
                }
                else
                {
                    SDCalculated = false;
                    return sc_3;
                }
            }
            if (lst_SlotSelectionInfo[3].D1_IsChecked == false && lst_SlotSelectionInfo[3].S1_IsChecked == false
                                              && lst_SlotSelectionInfo[3].D2_IsChecked == false && lst_SlotSelectionInfo[3].S2_IsChecked == false
                                              && lst_SlotSelectionInfo[3].L1_IsChecked == false && lst_SlotSelectionInfo[3].L2_IsChecked == false)
            {
            }
            else
            {
                if ((cqD_D1.IsEmpty == false) && (cqD_S1.IsEmpty == false) && (cqD_D2.IsEmpty == false) && (cqD_S2.IsEmpty == false) && (cqD_L1.IsEmpty == false) && (cqD_L2.IsEmpty == false))
                {
                    sc_4 = CalculateStatistics(sc_4, cqD_D1, cqD_S1, cqD_D2, cqD_S2, cqD_L1, cqD_L2);
                    sc_D = sc_4;
                }
                else
                {
                    SDCalculated = false;
                    return sc_4;
                }
            }
            if (lst_SlotSelectionInfo[4].D1_IsChecked == false && lst_SlotSelectionInfo[4].S1_IsChecked == false
                                              && lst_SlotSelectionInfo[4].D2_IsChecked == false && lst_SlotSelectionInfo[4].S2_IsChecked == false
                                              && lst_SlotSelectionInfo[4].L1_IsChecked == false && lst_SlotSelectionInfo[4].L2_IsChecked == false)
            {
            }
            else
            {
                if ((cqE_D1.IsEmpty == false) && (cqE_S1.IsEmpty == false) && (cqE_D2.IsEmpty == false) && (cqE_S2.IsEmpty == false) && (cqE_L1.IsEmpty == false) && (cqE_L2.IsEmpty == false))
                {
                    sc_5 = CalculateStatistics(sc_5, cqE_D1, cqE_S1, cqE_D2, cqE_S2, cqE_L1, cqE_L2);
                    sc_E = sc_5;
                }
                else
                {
                    SDCalculated = false;
                    return sc_5;
                }
            }
            if (lst_SlotSelectionInfo[5].D1_IsChecked == false && lst_SlotSelectionInfo[5].S1_IsChecked == false
                                              && lst_SlotSelectionInfo[5].D2_IsChecked == false && lst_SlotSelectionInfo[5].S2_IsChecked == false
                                              && lst_SlotSelectionInfo[5].L1_IsChecked == false && lst_SlotSelectionInfo[5].L2_IsChecked == false)
            {
            }
            else
            {
                if ((cqF_D1.IsEmpty == false) && (cqF_S1.IsEmpty == false) && (cqF_D2.IsEmpty == false) && (cqF_S2.IsEmpty == false) && (cqF_L1.IsEmpty == false) && (cqF_L2.IsEmpty == false))
                {
                    sc_6 = CalculateStatistics(sc_6, cqF_D1, cqF_S1, cqF_D2, cqF_S2, cqF_L1, cqF_L2);
                    sc_F = sc_6;
                }
                else
                {
                    SDCalculated = false;
                    return sc_6;
                }
            }
            if (lst_SlotSelectionInfo[6].D1_IsChecked == false && lst_SlotSelectionInfo[6].S1_IsChecked == false
                                              && lst_SlotSelectionInfo[6].D2_IsChecked == false && lst_SlotSelectionInfo[6].S2_IsChecked == false
                                              && lst_SlotSelectionInfo[6].L1_IsChecked == false && lst_SlotSelectionInfo[6].L2_IsChecked == false)
            {
            }
            else
            {
                if ((cqG_D1.IsEmpty == false) && (cqG_S1.IsEmpty == false) && (cqG_D2.IsEmpty == false) && (cqG_S2.IsEmpty == false) && (cqG_L1.IsEmpty == false) && (cqG_L2.IsEmpty == false))
                {
                    sc_7 = CalculateStatistics(sc_7, cqG_D1, cqG_S1, cqG_D2, cqG_S2, cqG_L1, cqG_L2);
                    sc_G = sc_7;
                }
                else
                {
                    SDCalculated = false;
                    return sc_7;
                }
            }
            if (lst_SlotSelectionInfo[7].D1_IsChecked == false && lst_SlotSelectionInfo[7].S1_IsChecked == false
                                              && lst_SlotSelectionInfo[7].D2_IsChecked == false && lst_SlotSelectionInfo[7].S2_IsChecked == false
                                              && lst_SlotSelectionInfo[7].L1_IsChecked == false && lst_SlotSelectionInfo[7].L2_IsChecked == false)
            {
            }
            else
            {
                if ((cqH_D1.IsEmpty == false) && (cqH_S1.IsEmpty == false) && (cqH_D2.IsEmpty == false) && (cqH_S2.IsEmpty == false) && (cqH_L1.IsEmpty == false) && (cqH_L2.IsEmpty == false))
                {
                    sc_8 = CalculateStatistics(sc_8, cqH_D1, cqH_S1, cqH_D2, cqH_S2, cqH_L1, cqH_L2);
                    sc_H = sc_8;
                }
                else
                {
                    SDCalculated = false;
                    return sc_8;
                }
            }
            if (lst_SlotSelectionInfo[8].D1_IsChecked == false && lst_SlotSelectionInfo[8].S1_IsChecked == false
                                              && lst_SlotSelectionInfo[8].D2_IsChecked == false && lst_SlotSelectionInfo[8].S2_IsChecked == false
                                              && lst_SlotSelectionInfo[8].L1_IsChecked == false && lst_SlotSelectionInfo[8].L2_IsChecked == false)
            {
            }
            else
            {
                if ((cqI_D1.IsEmpty == false) && (cqI_S1.IsEmpty == false) && (cqI_D2.IsEmpty == false) && (cqI_S2.IsEmpty == false) && (cqI_L1.IsEmpty == false) && (cqI_L2.IsEmpty == false))
                {
                    sc_9 = CalculateStatistics(sc_9, cqI_D1, cqI_S1, cqI_D2, cqI_S2, cqI_L1, cqI_L2);
                    sc_I = sc_9;
                }
                else
                {
                    SDCalculated = false;
                    return sc_9;
                }
            }
            if (lst_SlotSelectionInfo[9].D1_IsChecked == false && lst_SlotSelectionInfo[9].S1_IsChecked == false
                                              && lst_SlotSelectionInfo[9].D2_IsChecked == false && lst_SlotSelectionInfo[9].S2_IsChecked == false
                                              && lst_SlotSelectionInfo[9].L1_IsChecked == false && lst_SlotSelectionInfo[9].L2_IsChecked == false)
            {
            }
            else
            {
                if ((cqJ_D1.IsEmpty == false) && (cqJ_S1.IsEmpty == false) && (cqJ_D2.IsEmpty == false) && (cqJ_S2.IsEmpty == false) && (cqJ_L1.IsEmpty == false) && (cqJ_L2.IsEmpty == false))
                {
                    sc_10 = CalculateStatistics(sc_10, cqJ_D1, cqJ_S1, cqJ_D2, cqJ_S2, cqJ_L1, cqJ_L2);
                    sc_J = sc_10;
                }
                else
                {
                    SDCalculated = false;
                    return sc_10;
                }
            }
            // Slots K and L are indexed through the constants BIT_POSITION_10 and BIT_POSITION_11
            // rather than literal numbers. They must point at the entries that pair with the cqK
            // and cqL queues.
            if (lst_SlotSelectionInfo[BIT_POSITION_10].D1_IsChecked == false && lst_SlotSelectionInfo[BIT_POSITION_10].S1_IsChecked == false
                                              && lst_SlotSelectionInfo[BIT_POSITION_10].D2_IsChecked == false && lst_SlotSelectionInfo[BIT_POSITION_10].S2_IsChecked == false
                                              && lst_SlotSelectionInfo[BIT_POSITION_10].L1_IsChecked == false && lst_SlotSelectionInfo[BIT_POSITION_10].L2_IsChecked == false)
            {
            }
            else
            {
                if ((cqK_D1.IsEmpty == false) && (cqK_S1.IsEmpty == false) && (cqK_D2.IsEmpty == false) && (cqK_S2.IsEmpty == false) && (cqK_L1.IsEmpty == false) && (cqK_L2.IsEmpty == false))
                {
                    // Same flow as the earlier slots. The K queues feed sc_11, which is also
                    // copied to sc_K.
                    sc_11 = CalculateStatistics(sc_11, cqK_D1, cqK_S1, cqK_D2, cqK_S2, cqK_L1, cqK_L2);
                    sc_K = sc_11;
                }
                else
                {
                    SDCalculated = false;
                    return sc_11;
                }
            }
            if (lst_SlotSelectionInfo[BIT_POSITION_11].D1_IsChecked == false && lst_SlotSelectionInfo[BIT_POSITION_11].S1_IsChecked == false
                                              && lst_SlotSelectionInfo[BIT_POSITION_11].D2_IsChecked == false && lst_SlotSelectionInfo[BIT_POSITION_11].S2_IsChecked == false
                                              && lst_SlotSelectionInfo[BIT_POSITION_11].L1_IsChecked == false && lst_SlotSelectionInfo[BIT_POSITION_11].L2_IsChecked == false)
            {
            }
            else
            {
                if ((cqL_D1.IsEmpty == false) && (cqL_S1.IsEmpty == false) && (cqL_D2.IsEmpty == false) && (cqL_S2.IsEmpty == false) && (cqL_L1.IsEmpty == false) && (cqL_L2.IsEmpty == false))
                {
                    // The last slot; sc_12 is also what the method returns when it completes
                    // without an early exit.
                    sc_12 = CalculateStatistics(sc_12, cqL_D1, cqL_S1, cqL_D2, cqL_S2, cqL_L1, cqL_L2);
                    sc_L = sc_12;
                }
                else
                {
                    SDCalculated = false;
                    return sc_12;
                }
            }

            // The math channel is handled only when uarttransferclass.is_Math is set, and only
            // after every checked slot had data. It fills just the X1 fields of sc_MathOperation.
            if (uarttransferclass.is_Math)
            {
                double avg = 0, sum = 0;
                // Only one queue is involved here, so the empty check covers cqMath_ADPDCL alone.
                if ((cqMath_ADPDCL.IsEmpty == false))
                {
                    //calculate statistics if available data 
                    sc_MathOperation.Avg_X1 = cqMath_ADPDCL.Average();
                    sc_MathOperation.Min_X1 = cqMath_ADPDCL.Min();
                    sc_MathOperation.Max_X1 = cqMath_ADPDCL.Max();
                    // This is the sum of squared deviations from the mean. For samples 2, 4, 6 the
                    // mean is 4 and the sum is 4+0+4 = 8.
                    sum = cqMath_ADPDCL.Select(val => (val - sc_MathOperation.Avg_X1) * (val - sc_MathOperation.Avg_X1)).Sum();
                    // Dividing by Count rather than Count-1 gives the population deviation. For
                    // the example, 8/3 ≈ 2.667, whose square root is about 1.633.
                    sc_MathOperation.SD_X1 = Math.Sqrt((sum) / cqMath_ADPDCL.Count);
                    sc_MathOp = sc_MathOperation;
                }
                else
                {
                    // The slot statistics computed above stay in place, but the call reports
                    // failure and returns the math object instead of sc_12.
                    SDCalculated = false;
                    return sc_MathOperation;
                }
            }
            // Reached only when every checked slot, and the math channel if enabled, had data. The
            // returned value is always sc_12, whichever slots were actually updated.
            SDCalculated = true;
            return sc_12;
        }
        /// <summary>
        /// Computes mean, max, min and population standard deviation for each of the six queues of
        /// one slot and writes them into sc_X, which is returned. Every queue must be non-empty:
        /// Average, Max and Min throw InvalidOperationException on an empty sequence, so the
        /// caller checks all six queues first.
        /// </summary>
        private StatsClass CalculateStatistics(StatsClass sc_X, ConcurrentQueue<double> cqD1, ConcurrentQueue<double> cqS1, ConcurrentQueue<double> cqD2, ConcurrentQueue<double> cqS2, ConcurrentQueue<double> cqL1, ConcurrentQueue<double> cqL2)
        {
            // A single accumulator is reused; it is overwritten, not added to, for each queue.
            double sum = 0;
            //Slot Channel 1 Details
            sc_X.Avg_X1 = cqD1.Average();
            sc_X.Max_X1 = cqD1.Max();
            sc_X.Min_X1 = cqD1.Min();
            // Each squared deviation is taken against the mean just stored in Avg_X1, so the mean
            // must be assigned before this line.
            sum = cqD1.Select(val => (val - sc_X.Avg_X1) * (val - sc_X.Avg_X1)).Sum();
            sc_X.SD_X1 = Math.Sqrt((sum) / cqD1.Count);

            // The S1 queue fills the X2 fields, pairing with D1 in X1. Likewise D2 maps to Y1 and
            // S2 to Y2.
            sc_X.Avg_X2 = cqS1.Average();
            sc_X.Max_X2 = cqS1.Max();
            sc_X.Min_X2 = cqS1.Min();
            sum = cqS1.Select(val => (val - sc_X.Avg_X2) * (val - sc_X.Avg_X2)).Sum();
            sc_X.SD_X2 = Math.Sqrt((sum) / cqS1.Count);

            //Slot Channel 2 Details
            sc_X.Avg_Y1 = cqD2.Average();
            sc_X.Max_Y1 = cqD2.Max();
            sc_X.Min_Y1 = cqD2.Min();
            sum = cqD2.Select(val => (val - sc_X.Avg_Y1) * (val - sc_X.Avg_Y1)).Sum();
            sc_X.SD_Y1 = Math.Sqrt((sum) / cqD2.Count);


            sc_X.Avg_Y2 = cqS2.Average();
            sc_X.Max_Y2 = cqS2.Max();
            sc_X.Min_Y2 = cqS2.Min();
            sum = cqS2.Select(val => (val - sc_X.Avg_Y2) * (val - sc_X.Avg_Y2)).Sum();
            sc_X.SD_Y2 = Math.Sqrt((sum) / cqS2.Count);


            //Slot L- Modality
            sc_X.Avg_L1 = cqL1.Average();
            sc_X.Max_L1 = cqL1.Max();
            sc_X.Min_L1 = cqL1.Min();
            sum = cqL1.Select(val => (val - sc_X.Avg_L1) * (val - sc_X.Avg_L1)).Sum();
            sc_X.SD_L1 = Math.Sqrt((sum) / cqL1.Count);

            //Slot L|| - Modality
            sc_X.Avg_L2 = cqL2.Average();
            sc_X.Max_L2 = cqL2.Max();
            sc_X.Min_L2 = cqL2.Min();
            sum = cqL2.Select(val => (val - sc_X.Avg_L2) * (val - sc_X.Avg_L2)).Sum();
            sc_X.SD_L2 = Math.Sqrt((sum) / cqL2.Count);


            // The object passed in is filled in place and returned. The caller assigns the result
            // back to the same field, so either way the field ends up holding the new values.
            return sc_X;
        }


        #endregion

        #region SnackBarMessageControl
        /// <summary>
        /// This property enables snack-bar notification.
        /// </summary>
        public bool IsSnackBarActive
        {
            get { return _IsSnackBarActive; }
            // The name passed to OnPropertyChanged must match the property name exactly for the
            // snack-bar binding to update.
            set { _IsSnackBarActive = value; OnPropertyChanged("IsSnackBarActive"); }
        }
        /// <summary>
        /// string that contains content of the snack-bar.
        /// </summary>
        public string SnackBarContent
        {
            get { return _SnackBarContent; }
            // Set by DisplayMessage before the bar is activated, so the text is in place when it
            // appears.
            set { _SnackBarContent = value; OnPropertyChanged("SnackBarContent"); }
        }
        /// <summary>
        /// string that contain text for snack-bar action button.
        /// </summary>
        public string SnackBarActionContent
        {
            get { return _SnackBarActionContent; }
            // A null value, which is DisplayMessage's default, leaves the action button without
            // text.
            set { _SnackBarActionContent = value; OnPropertyChanged("SnackBarActionContent"); }
        }
        /// <summary>
        /// This event opens the log folder.
        /// </summary>
        public void actionEvent(object sender, System.Windows.RoutedEventArgs e)
        {
            // OpenLogFolder
            OpenLogFolder();
        }
        /// <summary>
        /// This event displays message to be displayed on snack-bar.
        /// </summary>
        public void DisplayMessage(string content, string action = null, int timerSec = 3)
        {
            // Content and action text are set before IsSnackBarActive so the bar shows the new
            // message rather than the old one.
            SnackBarContent = content;
            SnackBarActionContent = action;
            IsSnackBarActive = true;
            // The bar stays visible for timerSec seconds, 3 by default, counted from this call.
            statusUpdateTimer.Interval = TimeSpan.FromSeconds(timerSec);
            // A handler is added here on every call; timer_Tick removes it when it fires.
            statusUpdateTimer.Tick += timer_Tick;
            // Enabling the timer starts the countdown, and the first Tick hides the bar.
            statusUpdateTimer.IsEnabled = true;
        }
        /// <summary>
        /// This event fires when the statusUpdateTimer elapses and hides the snack-bar.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The bar is hidden first. Stopping the timer then prevents further ticks, and
                // removing the handler undoes the subscription made in DisplayMessage.
                IsSnackBarActive = false;
                statusUpdateTimer.IsEnabled = false;
                statusUpdateTimer.Tick -= timer_Tick;
            }
            catch (Exception ex)
            {
                Console.WriteLine("time_tick", ex.Message);
            }
        }
        #endregion

        #region Generic
        //open log folder
        public void OpenLogFolder()
        {
            // Any exception from the directory scan or Process.Start is swallowed, so a failure
            // leaves nothing visible to the user.
            try
            {
                string path;
                path = (uarttransferclass.LogDir);
                // Starting from a date far in the past means the first subdirectory with a real
                // write time replaces it.
                DateTime lastTime = new DateTime(1900, 1, 1);
                string latestDirectory = "";
                // Only the immediate subdirectories of LogDir are compared, by LastWriteTime. With
                // equal times, the first one enumerated wins because the comparison is strictly
                // greater.
                foreach (string directory in Directory.GetDirectories(path))
                {
                    var di = new DirectoryInfo(directory);
                    var diTime = di.LastWriteTime;
                    if (diTime > lastTime)
                    {
                        latestDirectory = directory;
                        lastTime = diTime;
                    }

                }
                // When LogDir has no subdirectories, latestDirectory stays empty and LogDir itself
                // is opened.
                if (latestDirectory != "")
                {
                    path = latestDirectory;
                }
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                // Process.Start is given a folder path, which the Windows shell opens in a
                // file-explorer window.
                Process.Start(path);
            }
            catch (Exception)
            {

            }


        }

        /// <summary>
        /// Flag 
        /// </summary>
        public bool IsMathDataPlotWindowOpen { get; set; }

        /// <summary>
        /// object for data handler class
        /// </summary>
        public DataHandler dataHandler { get; set; }
        /// <summary>
        /// flag to enable plotting
        /// </summary>
        public bool AllowedToPlot { get; set; }
        /// <summary>
        /// Unlike the snack-bar properties, these auto-properties raise no OnPropertyChanged. A
        /// view bound to them is not told when one is replaced, only of changes inside observable
        /// collections.
        /// </summary>
        public int SampleCountMathOperation { get; set; }

        /// <summary>
        /// SeriesCollection is the whole data stored to plot.
        /// </summary>
        public SeriesCollection LineSeriesCollectionMathOperation { get; set; }
        public List<CHECKBOX_STATE> ExprMathOperationChecked { get; set; }

        /// <summary>
        /// List of expressions plot values
        /// </summary>
        public ChartValues<DataPlotModel> Expr_1
        {
            get; set;
        }
        public ChartValues<DataPlotModel> Expr_2
        {
            get; set;
        }
        public ChartValues<DataPlotModel> Expr_3
        {
            get; set;
        }
        public ChartValues<DataPlotModel> Expr_4
        {
            get; set;
        }

        /// <summary>
        /// Like the other members in this region, it is a plain auto-property with no change
        /// notification.
        /// </summary>
        public List<string> SlotsUsedMathOperation { get; set; }
        #endregion
    }
}
