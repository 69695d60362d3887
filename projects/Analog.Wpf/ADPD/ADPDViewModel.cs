/*
 * Drives a math-expression chart and a timed status message for the view. Each incoming sample
 * goes through UpdateMathExpressionGraph. It copies the selected slot A/B channel values and sums
 * into the two-row MemoryBuffer, then evaluates the first configured expression, both plain and
 * with gains. EvaluateExpression reads MemoryBuffer, so the buffer must be filled first on every
 * pass. Results go into rolling chart collections bounded by RollingBufferSize_MathExpr and into
 * the statistics queues, and the shared time and sample counters are advanced for the next point.
 * DisplayMessage and timer_Tick show a snack-bar message and hide it after a delay, and
 * OpenLogFolder opens the newest log directory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;
using System.IO;
using System.Linq;
using System.Windows;
using System.Diagnostics;
using System.Collections.Concurrent;

using MVVM_Framework;
using DataHandler.Util;
using TemplateView.MathOperation;
using Analog.NetworkTransferClass;
using HighLevelADPD;
using Analog.DriverClasses;
using ADPD.Model;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Definitions.Charts;
using LiveCharts.Defaults;
using LiveCharts.Helpers;
using LiveCharts.Wpf;

namespace ADPD
{
    public partial class ADPDViewModel : BaseViewModel
    {
        /// <summary>
        /// Hex color strings for the two vertical axes, in #RRGGBB form.
        /// </summary>
        const string Y1AxisBrushColor = "#1F66AC"; //Blue
        const string Y2AxisBrushColor = "#BA142A"; //Red

        public Action<object> ReloadExpressions;

        #region Variables
        public double qCH1;
        public double qCH2;
        public double qCH3;
        public double qCH4;
        public double qSUM16;
        public double qSUM32;

        private List<double> selectedSlotData;

        /// <summary>
        /// Sixteen named bit indexes, each equal to its own suffix, from 0 through 15.
        /// </summary>
        public const int BIT_POSITION_0 = 0;
        public const int BIT_POSITION_1 = 1;
        public const int BIT_POSITION_2 = 2;
        public const int BIT_POSITION_3 = 3;
        public const int BIT_POSITION_4 = 4;
        public const int BIT_POSITION_5 = 5;
        public const int BIT_POSITION_6 = 6;
        public const int BIT_POSITION_7 = 7;
        public const int BIT_POSITION_8 = 8;
        public const int BIT_POSITION_9 = 9;
        public const int BIT_POSITION_10 = 10;
        public const int BIT_POSITION_11 = 11;
        public const int BIT_POSITION_12 = 12;
        public const int BIT_POSITION_13 = 13;
        public const int BIT_POSITION_14 = 14;
        public const int BIT_POSITION_15 = 15;

        public CalculateGainandInterrupt gainCalcInst;

        public bool IsCalculateODR_TaskAlive;

        public Action initSlotSelectionViewCallback;

        public bool IsCalculateStatisticsTaskAlive;

        private List<SlotSelectionModelADPD> _slotSelectionInfoList;

        private List<SlotSelectionModelADPD> _calibslotSelectionInfoList;
        #endregion

        #region ADPD GraphHandler variables
        private ADPDGraphHandler adpd_graphhandler;

        private string xaxisLabel, yaxisLabel;
        private double xaxis_separator;

        private bool _skipSample;

        private bool _samplesEnabled;
        private bool _secondsEnabled;

        private Visibility samplesVisibility;
        private Visibility secondsVisibility;

        private bool _isCountChecked;
        private bool _isNullOffsetChecked;
        private bool _isCTRChecked;
        private bool _isPTRChecked;

        /// <summary>
        /// Nullable check states. The math plotting treats null the same as true, so a null raw or
        /// calibrated flag still lets that series be plotted.
        /// </summary>
        private bool? _isRawdataChecked;
        private bool? _isCalibDataChecked;

        // UI interaction Event handlers
        private ICommand _onPlayClick;
        private ICommand _onStopClick;
        private ICommand _onPauseClick;
        private ICommand _onConfigClick;
        private ICommand _onDefaultConfigClick;
        private ICommand _onLogClick;
        private ICommand _onUDPClick;
        private ICommand _onADPD1080_StatisticsClick;
        private ICommand _onMathOperationClick;
        #endregion

        Analog.Generic.StreamData sensorViewInfo_inst;

        /// <summary>
        /// Each snack-bar setter raises PropertyChanged with its own property name so the bound
        /// snack bar updates; the name strings must match the property names exactly.
        /// </summary>
        public bool IsSnackBarActive
        {
            get
            {
                return _IsSnackBarActive;
            }
            set
            {
                _IsSnackBarActive = value;
                OnPropertyChanged("IsSnackBarActive");
            }
        }
        public string SnackBarContent
        {
            get
            {
                return _SnackBarContent;
            }
            set
            {
                _SnackBarContent = value;
                OnPropertyChanged("SnackBarContent");
            }
        }
        public string SnackBarActionContent
        {
            get
            {
                return _SnackBarActionContent;
            }
            set
            {
                _SnackBarActionContent = value;
                OnPropertyChanged("SnackBarActionContent");
            }
        }
        /// <summary>
        /// Shows content with an optional action label for timerSec seconds, 3 by default. The text
        /// and visibility are set before the timer starts, so the message is in place before any
        /// tick can hide it.
        /// </summary>
        public void DisplayMessage(string content, string action = null, int timerSec = 3)
        {
            SnackBarContent = content;
            SnackBarActionContent = action;
            IsSnackBarActive = true;
            // The interval is set on every call, so a later message with another timerSec also
            // changes the delay of a timer that is already running.
            statusUpdateTimer.Interval = TimeSpan.FromSeconds(timerSec);
            statusUpdateTimer.Tick += timer_Tick;
            statusUpdateTimer.IsEnabled = true;
        }
        /// <summary>
        /// Runs on the first timer tick after DisplayMessage. It hides the snack bar, stops the
        /// timer and detaches itself, so the timer stays idle until the next message attaches the
        /// handler again. Exceptions are only written to the console.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                IsSnackBarActive = false;
                statusUpdateTimer.IsEnabled = false;
                statusUpdateTimer.Tick -= timer_Tick;
            }
            catch (Exception ex)
            {
                Console.WriteLine("time_tick", ex.Message);
            }
        }

        /// <summary>
        /// Opens the most recently written subdirectory of the transfer object's log directory.
        /// Each subdirectory's last-write time is compared against a running maximum that starts at
        /// a fixed early value, so any real directory beats it.
        /// </summary>
        public void OpenLogFolder()
        {
            try
            {
                string m_dir = AppDomain.CurrentDomain.BaseDirectory + @"\log\";

                m_dir = this.uarttransferclass.LogDir;

                DateTime LastModified = new DateTime(1900, 1, 1);
                string LastModifiedDir = "";
                // The comparison is strict, so when two subdirectories share the same last-write
                // time the one listed first stays selected.
                foreach (string dir in Directory.GetDirectories(m_dir))
                {
                    DirectoryInfo df = new DirectoryInfo(dir);
                    DateTime dtt = df.LastWriteTime;
                    if (dtt > LastModified)
                    {
                        LastModifiedDir = dir;
                        LastModified = dtt;
                    }
                }

                m_dir = LastModifiedDir;

                // With no subdirectories the chosen path is still empty and the directory calls
                // throw; the catch below logs the message and nothing is opened.
                if (!Directory.Exists(m_dir))
                {
                    Directory.CreateDirectory(m_dir);
                }
                // Process.Start with a directory path hands the path to the shell, which opens the
                // folder.
                Process.Start(m_dir);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OpenLogFolder : " + ex.Message);
            }
        }

        #region Plot Options
        public bool AllowedToPlot { get; set; }

        public int SampleCountMathOperation { get; set; }

        public string NotAllowedPopupMessage { get; set; }
        #endregion

        #region Math Operation Variables
        /// <summary>
        /// Raw math-expression points. This setter raises no PropertyChanged, unlike
        /// SeriesCollectionMathOperation.
        /// </summary>
        public LiveCharts.ChartValues<DataPlotModel> ChartValues_MathOperation
        {
            get
            {
                return _chartValuesMathOperation;
            }
            set
            {
                _chartValuesMathOperation = value;
            }
        }
        /// <summary>
        /// Calibrated counterpart of ChartValues_MathOperation. It is filled only on a connection
        /// with isSmokeOpened set, when isEfuseEnabled is set and the calibrated series is checked.
        /// </summary>
        public LiveCharts.ChartValues<DataPlotModel> ChartValues_MathOperation_Calib
        {
            get
            {
                return _chartValues_MathOperation_Calib;
            }
            set
            {
                _chartValues_MathOperation_Calib = value;
            }
        }

        /// <summary>
        /// Slot/channel keys such as "Ch1_A" or "SUM_B". UpdateMathExpressionGraph splits each key
        /// on '_' and refreshes only the MemoryBuffer cells these keys name.
        /// </summary>
        public List<string> SlotsUsedMathOperation { get; set; }

        /// <summary>
        /// Maximum number of points kept in each math-expression collection. Shrinking it trims the
        /// oldest points from both collections at once; growing it only stores the new limit, and
        /// later samples fill up to it.
        /// </summary>
        public int RollingBufferSize_MathExpr
        {
            get
            {
                return rollingBufferSize_MathExpr;
            }
            set
            {
                // Example: with 500 points and a new limit of 200, the first 300 points are
                // removed and the newest 200 kept. Both collections must exist when shrinking,
                // because their Count is read without a null check.
                if (value < rollingBufferSize_MathExpr)
                {
                    if (ChartValues_MathOperation.Count > value)
                    {
                        List<DataPlotModel> vals = ChartValues_MathOperation.ToList();
                        vals.RemoveRange(0, ChartValues_MathOperation.Count - value);
                        // The collection is rebuilt with one Clear and one AddRange rather than
                        // one removal per dropped point.
                        ChartValues_MathOperation.Clear();
                        ChartValues_MathOperation.AddRange(vals);
                    }
                    if (ChartValues_MathOperation_Calib.Count > value)
                    {
                        List<DataPlotModel> vals = ChartValues_MathOperation_Calib.ToList();
                        vals.RemoveRange(0, ChartValues_MathOperation_Calib.Count - value);
                        ChartValues_MathOperation_Calib.Clear();
                        ChartValues_MathOperation_Calib.AddRange(vals);
                    }
                }
                rollingBufferSize_MathExpr = value;
                OnPropertyChanged("RollingBufferSize_MathExpr");
            }
        }
        public LiveCharts.SeriesCollection SeriesCollectionMathOperation
        {
            get
            {
                return _seriesCollection;
            }
            set
            {
                _seriesCollection = value;
                OnPropertyChanged("SeriesCollectionMathOperation");
            }
        }
        public string MathOperation_Title { get; set; }
        public string MathOperation_Title_Raw { get; set; }
        public string MathOperation_Title_Calib { get; set; }

        public LiveCharts.Wpf.AxesCollection XAxisMathOperation
        {
            get
            {
                return _xAxisMathOperation;
            }
            set
            {
                _xAxisMathOperation = value;
            }
        }

        public LiveCharts.Wpf.AxesCollection YAxisMathOperation
        {
            get
            {
                return _yAxisMathOperation;
            }
            set
            {
                _yAxisMathOperation = value;
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Processes one incoming sample for the math-expression chart. Only ADPDData[0] is read;
        /// if the list is empty the outer catch logs the error and the sample is dropped. gainA and
        /// gainB are used only for the calibrated value. The steps run in a fixed order: fill
        /// MemoryBuffer, evaluate, plot at the current x value, queue for statistics, then advance
        /// the timestamp and sample counter for the next call.
        /// </summary>
        public void UpdateMathExpressionGraph(IList<ADPDStreamData> ADPDData, double gainA, double gainB)
        {
            try
            {
                double value ;
                double value_calib ;

                try
                {
                    // Each key is split on '_'. The first part picks the column: Ch1 to Ch4 map to
                    // 0 to 3 and SUM maps to 4. A second part of "A" picks row 0, and anything
                    // else picks row 1. Cells for keys that are not listed keep their previous
                    // values.
                    for (int iCount = 0; iCount < SlotsUsedMathOperation.Count; iCount++)
                    {
                        string[] words = SlotsUsedMathOperation[iCount].Split('_');
                        if (words[0] == "Ch1")
                        {
                            if (words[1] == "A")
                            {
                                MemoryBuffer[0, 0] = ADPDData[0].SlotA_Data.CH1Data;
                            }
                            else
                            {
                                MemoryBuffer[1, 0] = ADPDData[0].SlotB_Data.CH1Data;
                            }
                        }
                        else if (words[0] == "Ch2")
                        {
                            if (words[1] == "A")
                            {
                                MemoryBuffer[0, 1] = ADPDData[0].SlotA_Data.CH2Data;
                            }
                            else
                            {
                                MemoryBuffer[1, 1] = ADPDData[0].SlotB_Data.CH2Data;
                            }
                        }
                        else if (words[0] == "Ch3")
                        {
                            if (words[1] == "A")
                            {
                                MemoryBuffer[0, 2] = ADPDData[0].SlotA_Data.CH3Data;
                            }
                            else
                            {
                                MemoryBuffer[1, 2] = ADPDData[0].SlotB_Data.CH3Data;
                            }
                        }
                        else if (words[0] == "Ch4")
                        {
                            if (words[1] == "A")
                            {
                                MemoryBuffer[0, 3] = ADPDData[0].SlotA_Data.CH4Data;
                            }
                            else
                            {
                                MemoryBuffer[1, 3] = ADPDData[0].SlotB_Data.CH4Data;
                            }
                        }
                        else if (words[0] == "SUM")
                        {
                            if (words[1] == "A")
                            {
                                // The SUM column holds the four channels added together; for
                                // example, channels 10, 20, 30 and 40 give 100.
                                MemoryBuffer[0, 4] = ADPDData[0].SlotA_Data.CH1Data + ADPDData[0].SlotA_Data.CH2Data + ADPDData[0].SlotA_Data.CH3Data + ADPDData[0].SlotA_Data.CH4Data;
                            }
                            else
                            {
                                MemoryBuffer[1, 4] = ADPDData[0].SlotB_Data.CH1Data + ADPDData[0].SlotB_Data.CH2Data + ADPDData[0].SlotB_Data.CH3Data + ADPDData[0].SlotB_Data.CH4Data;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A key such as "Ch1" with no '_' part throws while reading words[1]. The
                    // error is only logged, and evaluation still runs on whatever the buffer
                    // holds.
                    Console.WriteLine("Exception in Slot Channel : " + ex.Message);
                }

                // Only the first expression in Lst_Expr is evaluated. The calibrated value comes
                // from the same expression with the two gains applied.
                value = EvaluateExpression(mathOperationViewModel.Lst_Expr[0]);
                value_calib = EvaluateExpressionWithGain(mathOperationViewModel.Lst_Expr[0],gainA,gainB);

                // When isSmokeOpened is set, each series follows its own check box. Otherwise the
                // raw value is always plotted and the calibrated series is left untouched.
                if (this.uarttransferclass.isSmokeOpened)
                {
                    if (IsRawdataChecked == null || IsRawdataChecked == true)
                    {
                        // The x value is either the accumulated time or the sample count. Both
                        // counters are advanced only at the end of this method, so each point
                        // carries the value reached after the previous sample.
                        if (isTimeAxisEnabled)
                        {
                            ChartValues_MathOperation?.Add(new DataPlotModel {
                                timestamp = currentTimeStampMathOperation,
                                Value = value
                            });
                        }
                        else
                        {
                            ChartValues_MathOperation?.Add(new DataPlotModel {
                                timestamp = SampleCountMathOperation,
                                Value = value
                            });
                        }
                        // One add followed by at most one removal keeps the count at the limit
                        // once it is reached. A null collection compares as false here and skips
                        // the removal.
                        if (ChartValues_MathOperation?.Count > RollingBufferSize_MathExpr)
                        {
                            ChartValues_MathOperation?.RemoveAt(0);
                        }
                    }

                    // The calibrated series is touched only when isEfuseEnabled is set.
                    // IsCalibDataChecked then works like the raw check, with null counting as
                    // checked.
                    if (this.isEfuseEnabled)
                    {
                        if (IsCalibDataChecked == null || IsCalibDataChecked == true)
                        {
                            // Sets is_MathCalibrated on the transfer object each time a calibrated
                            // point is about to be added.
                            this.uarttransferclass.is_MathCalibrated = true;
                            if (isTimeAxisEnabled)
                            {
                                ChartValues_MathOperation_Calib?.Add(new DataPlotModel {
                                    timestamp = currentTimeStampMathOperation,
                                    Value = value_calib
                                });
                            }
                            else
                            {
                                ChartValues_MathOperation_Calib?.Add(new DataPlotModel {
                                    timestamp = SampleCountMathOperation,
                                    Value = value_calib
                                });
                            }
                            if (ChartValues_MathOperation_Calib?.Count > RollingBufferSize_MathExpr)
                            {
                                ChartValues_MathOperation_Calib?.RemoveAt(0);
                            }
                        }
                    }
                }
                else
                {
                    if (isTimeAxisEnabled)
                    {
                        ChartValues_MathOperation?.Add(new DataPlotModel {
                            timestamp = currentTimeStampMathOperation,
                            Value = value
                        });
                    }
                    else
                    {
                        ChartValues_MathOperation?.Add(new DataPlotModel {
                            timestamp = SampleCountMathOperation,
                            Value = value
                        });
                    }
                    if (ChartValues_MathOperation?.Count > RollingBufferSize_MathExpr)
                    {
                        ChartValues_MathOperation?.RemoveAt(0);
                    }
                }

                // The statistics queues are fed only while either update flag on the transfer
                // object is set and the driver's nSampleUpdate flag is clear.
                if (uarttransferclass.sboolUpdateStats || this.uarttransferclass.c_update)
                {

                    if (!driverclass.nSampleUpdate)
                    {
                        // When the queue has reached maxElementsForSNR, it is emptied completely
                        // before the new value goes in, so it fills in batches rather than
                        // sliding. With a limit of 100, the 101st value finds 100 queued, clears
                        // them, and starts a new batch of one.
                        if (cqMath.Count >= maxElementsForSNR)
                        {
                            while (cqMath.Count > 0)
                            {
                                double DP;
                                cqMath.TryDequeue(out DP);
                            }
                        }
                        cqMath.Enqueue(value);
                        if (this.isEfuseEnabled)
                        {
                            if (IsCalibDataChecked == null || IsCalibDataChecked == true)
                            {
                                // The calibrated queue follows the same batch rule, but only while
                                // the calibrated series is enabled and checked.
                                if (cqMath_calibrated.Count >= maxElementsForSNR)
                                {
                                    while (cqMath_calibrated.Count > 0)
                                    {
                                        double DP;
                                        cqMath_calibrated.TryDequeue(out DP);
                                    }
                                }
                                cqMath_calibrated.Enqueue(value_calib);
                            }
                        }
                    }
                }

                // Time is taken from slot A's timestamp unless that timestamp is zero or the first
                // high-level parameter set has SlotFormat 4; in either case slot B's timestamp is
                // used.
                if (ADPDData[0].slotATimeStamp != 0 && this.m_highlevelParams.lst_highlevelParams[0].SlotFormat != 4)
                {
                    // A stored value of 0.0 means no timestamp has been seen yet, so the first
                    // usable timestamp only seeds prevTimeStampMathOperation and adds nothing to
                    // the running time.
                    if (prevTimeStampMathOperation == 0.0)
                    {
                        prevTimeStampMathOperation = ADPDData[0].slotATimeStamp;
                    }
                    else
                    {
                        // Each difference is divided by 32000 before it is added; for example, a
                        // previous value of 10000 and a new one of 74000 add 64000 / 32000 = 2.0.
                        // A smaller new value gives a negative step.
                        double timediffMathOperation = ADPDData[0].slotATimeStamp - prevTimeStampMathOperation;
                        currentTimeStampMathOperation += (timediffMathOperation / 32000);
                        prevTimeStampMathOperation = ADPDData[0].slotATimeStamp;
                    }
                }
                else
                {
                    // The slot B path uses the same seeding and accumulation and shares
                    // prevTimeStampMathOperation with the slot A path.
                    if (prevTimeStampMathOperation == 0.0)
                    {
                        prevTimeStampMathOperation = ADPDData[0].slotBTimeStamp;
                    }
                    else
                    {
                        double timediffMathOperation = ADPDData[0].slotBTimeStamp - prevTimeStampMathOperation;
                        currentTimeStampMathOperation += (timediffMathOperation / 32000);
                        prevTimeStampMathOperation = ADPDData[0].slotBTimeStamp;
                    }
                }
                // Counts processed samples for the sample-number x axis. The count is skipped when
                // any earlier step throws, because the catch below jumps past it.
                SampleCountMathOperation++;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateMathExpressionGraph : " + ex.Message);
            }
        }

        /// <summary>
        /// Turns one expression definition into a number for the current sample. The formulation
        /// string holds semicolon-separated fields, each a comma-separated list with one entry per
        /// source. Field 0 gives the coefficient or constant, field 2 the source channel, and field
        /// 7 the operator placed after that source. Each source becomes a number string, optionally
        /// passed through its own filter. The strings are then joined with the operators and
        /// parsed, and the expression's own filter is applied to the result when one is set.
        /// </summary>
        public double EvaluateExpression(ExpressionClass expressionObj)
        {
            char[] delimiterSemiColon = { ';' };
            char[] delimeterComma = { ',' };
            // The string needs at least eight fields, or the indexing below throws. Sources and
            // ActiveSourceFilterList need at least ExpressionSourceCount entries, and FilterOper
            // needs one fewer.
            string[] iterationArray = expressionObj.ExpressionFormulationString.Split(delimiterSemiColon);
            string[] Sources = iterationArray[0].Split(delimeterComma);
            string[] SourceType = iterationArray[1].Split(delimeterComma);
            string[] SourceChannelType = iterationArray[2].Split(delimeterComma);
            string[] SourceSlot = iterationArray[3].Split(delimeterComma);
            string[] SourceFilterType = iterationArray[4].Split(delimeterComma);
            string[] MergeType = iterationArray[5].Split(delimeterComma);
            string[] FilterOption = iterationArray[6].Split(delimeterComma);
            string[] FilterOper = iterationArray[7].Split(delimeterComma);
            // One term per source. Each term ends in a space so that terms and operators stay
            // separated in the joined string.
            string[] precomputedExpression = new string[expressionObj.ExpressionSourceCount];
            // Per-source filters, indexed like the sources; a null entry means the value is used
            // unfiltered. ProcessSample is called once per source on each evaluation, including
            // for sources that contribute zero.
            List<TemplateView.Filter.IFilter> ActiveSourceList = expressionObj.ActiveSourceFilterList;
            for (int iCount = 0; iCount < expressionObj.ExpressionSourceCount; iCount++)
            {
                if (Sources[iCount] == "" || Convert.ToDouble(Sources[iCount]) == 0)
                {
                    if (ActiveSourceList[iCount] != null)
                    {
                        // The filter still receives a sample of 0 on this evaluation, even though
                        // the source is off.
                        precomputedExpression[iCount] = ActiveSourceList[iCount].ProcessSample(0) + " ";
                    }
                    else
                    {
                        precomputedExpression[iCount] = 0 + " ";
                    }
                    continue;
                }
                // With a "No source" channel, the entry itself becomes a constant term; for
                // example, entry 5 gives "5 ", or the filter's output for 5 when a filter is set.
                if (SourceChannelType[iCount] == "No source")
                {
                    if (ActiveSourceList[iCount] != null)
                    {
                        precomputedExpression[iCount] = ActiveSourceList[iCount].ProcessSample(Convert.ToDouble(Sources[iCount])) + " ";
                    }
                    else
                    {
                        precomputedExpression[iCount] = Sources[iCount] + " ";
                    }

                }
                else
                {
                    // A coefficient of exactly 1 uses the channel value as it is; any other
                    // non-zero coefficient is handled in the else branch below.
                    if (Convert.ToDouble(Sources[iCount]) == 1)
                    {
                        // Channel names map to MemoryBuffer cells: row 0 for slot A, row 1 for
                        // slot B, columns 0 to 3 for Ch1 to Ch4, and column 4 for SUM. A name
                        // outside this set leaves the term null, which the joining loop adds as
                        // empty text.
                        if (SourceChannelType[iCount] == "Ch1_A")
                        {
                            double newval = MemoryBuffer[0, 0];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = ActiveSourceList[iCount].ProcessSample(newval) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = newval + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch2_A")
                        {
                            double newval = MemoryBuffer[0, 1];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = ActiveSourceList[iCount].ProcessSample(newval) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = newval + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch3_A")
                        {
                            double newval = MemoryBuffer[0, 2];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = ActiveSourceList[iCount].ProcessSample(newval) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = newval + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch4_A")
                        {
                            double newval = MemoryBuffer[0, 3];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = ActiveSourceList[iCount].ProcessSample(newval) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = newval + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "SUM_A")
                        {
                            double newval = MemoryBuffer[0, 4];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = ActiveSourceList[iCount].ProcessSample(newval) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = newval + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch1_B")
                        {
                            double newval = MemoryBuffer[1, 0];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = ActiveSourceList[iCount].ProcessSample(newval) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = newval + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch2_B")
                        {
                            double newval = MemoryBuffer[1, 1];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = ActiveSourceList[iCount].ProcessSample(newval) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = newval + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch3_B")
                        {
                            double newval = MemoryBuffer[1, 2];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = ActiveSourceList[iCount].ProcessSample(newval) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = newval + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch4_B")
                        {
                            double newval = MemoryBuffer[1, 3];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = ActiveSourceList[iCount].ProcessSample(newval) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = newval + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "SUM_B")
                        {
                            double newval = MemoryBuffer[1, 4];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = ActiveSourceList[iCount].ProcessSample(newval) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = newval + " ";
                                }
                            }
                        }
                    }
                    else
                    {
                        // With a coefficient other than 1, the term is the coefficient times the
                        // channel value or its filtered value. For example, entry 0.5 with Ch2_A
                        // at 40 and no filter gives "20 ".
                        if (SourceChannelType[iCount] == "Ch1_A")
                        {
                            double newval = MemoryBuffer[0, 0];

                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * ActiveSourceList[iCount].ProcessSample(newval)) + " ";
                            }
                            else
                            {
                                // A zero reading with no filter is written as "0 " without
                                // multiplying. With a filter set, the term is the coefficient
                                // times the filter output even when the reading is zero.
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * newval) + " ";
                                }

                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch2_A")
                        {
                            double newval = MemoryBuffer[0, 1];

                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount])* ActiveSourceList[iCount].ProcessSample(newval)) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * newval) + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch3_A")
                        {
                            double newval = MemoryBuffer[0, 2];

                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * ActiveSourceList[iCount].ProcessSample(newval)) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * newval) + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch4_A")
                        {
                            double newval = MemoryBuffer[0, 3];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * ActiveSourceList[iCount].ProcessSample(newval)) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * newval) + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "SUM_A")
                        {
                            double newval = MemoryBuffer[0, 4];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * ActiveSourceList[iCount].ProcessSample(newval)) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * newval) + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch1_B")
                        {
                            double newval = MemoryBuffer[1, 0];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * ActiveSourceList[iCount].ProcessSample(newval)) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * newval) + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch2_B")
                        {
                            double newval = MemoryBuffer[1, 1];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * ActiveSourceList[iCount].ProcessSample(newval)) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * newval) + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch3_B")
                        {
                            double newval = MemoryBuffer[1, 2];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * ActiveSourceList[iCount].ProcessSample(newval)) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * newval) + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "Ch4_B")
                        {
                            double newval = MemoryBuffer[1, 3];
                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * ActiveSourceList[iCount].ProcessSample(newval)) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * newval) + " ";
                                }
                            }
                        }
                        else if (SourceChannelType[iCount] == "SUM_B")
                        {
                            double newval = MemoryBuffer[1, 4];

                            if (ActiveSourceList[iCount] != null)
                            {
                                precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * ActiveSourceList[iCount].ProcessSample(newval)) + " ";
                            }
                            else
                            {
                                if (newval == 0)
                                {
                                    precomputedExpression[iCount] = 0 + " ";
                                }
                                else
                                {
                                    precomputedExpression[iCount] = (Convert.ToDouble(Sources[iCount]) * newval) + " ";
                                }
                            }
                        }
                    }
                }
            }
            // Joins the terms with the operators. Example: two sources with entries "2,5",
            // channels "Ch1_A,No source", operator "+", slot A Ch1 at 100 and no filters give "200
            // + 5 ".
            string strNewExpression = "";
            for (int iCount = 0; iCount < expressionObj.ExpressionSourceCount; iCount++)
            {
                // The last term gets no operator after it, so FilterOper is read only for the
                // first ExpressionSourceCount - 1 sources.
                if (iCount < expressionObj.ExpressionSourceCount - 1)
                {
                    strNewExpression = strNewExpression + precomputedExpression[iCount] + FilterOper[iCount] + " ";
                }
                else
                {
                    strNewExpression = strNewExpression + precomputedExpression[iCount];
                }
            }

            // TrimEnd with an empty character array removes trailing white space, so "200 + 5 "
            // becomes "200 + 5".
            strNewExpression = strNewExpression.TrimEnd(new Char[] { });
            // parseExpression turns the joined text into the numeric result, which then goes
            // through the whole-expression filter when ActiveFilterInst is set.
            double retval = parseExpression(strNewExpression);
            if (expressionObj.ActiveFilterInst != null)
            {
                double tmpRetVal = expressionObj.ActiveFilterInst.ProcessSample(retval);
                return tmpRetVal;
            }
            else
            {
                return retval;
            }
        }
        #endregion
    }
}
