/*
 * Feeds the math-expression chart of the ADPD4x00 view model. Each call to
 * UpdateMathExpressionGraph advances a shared time and sample counter, copies the selected slot
 * channel signals into MemoryBuffer, evaluates each enabled expression, and appends the result to
 * its Expr_1 to Expr_4 point list. Those lists are then trimmed to
 * RollingBufferSize_MathExpr_ADPD. ExpressionCheckboxCheckChanged records each expression's
 * checkbox state, which gates that evaluation, and replaces the chart series: a checked expression
 * plots on the first Y axis, an indeterminate one on the second, and an unchecked one becomes an
 * empty unbound series. Shrinking the rolling buffer size trims the existing lists at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using DataHandler.Util;
using MVVM_Framework;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using System.Collections.Concurrent;
using System.Windows.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LiveCharts;
using System.IO;
using LiveCharts.Wpf;
using WF_Application = System.Windows.Forms.Application;
using Analog.DataClass;
using System.Windows.Threading;

namespace ADPD4x00
{
    public partial class ADPD4x00ViewModel:BaseViewModel
    {
        #region Math Operation Common Properties
        /// <summary>
        /// Maximum number of points kept in each Expr list. Growing it only stores the new limit.
        /// Shrinking it also drops the oldest points from every longer list, e.g. a list of 500
        /// points with a new size of 300 keeps its newest 300.
        /// </summary>
        public int RollingBufferSize_MathExpr_ADPD
        {
            get => rollingBufferSize_MathExpr;
            set
            {
                if (value < rollingBufferSize_MathExpr)
                {
                    if (Expr_1.Count > value)
                    {
                        // Copies the list, removes the leading Count - value items and refills the
                        // same list object. The points keep their order, and a series bound to the
                        // list still sees the same instance.
                        var remove = Expr_1.ToList();
                        remove.RemoveRange(0, Expr_1.Count - value);
                        Expr_1.Clear();
                        Expr_1.AddRange(remove);
                    }
                    if (Expr_2.Count > value)
                    {
                        var remove = Expr_2.ToList();
                        remove.RemoveRange(0, Expr_2.Count - value);
                        Expr_2.Clear();
                        Expr_2.AddRange(remove);
                    }
                    if (Expr_3.Count > value)
                    {
                        var remove = Expr_3.ToList();
                        remove.RemoveRange(0, Expr_3.Count - value);
                        Expr_3.Clear();
                        Expr_3.AddRange(remove);
                    }
                    if (Expr_4.Count > value)
                    {
                        var remove = Expr_4.ToList();
                        remove.RemoveRange(0, Expr_4.Count - value);
                        Expr_4.Clear();
                        Expr_4.AddRange(remove);
                    }
                }
                // Stored after the trimming, so the per-call trim in UpdateMathExpressionGraph
                // compares against the new limit from its next call.
                rollingBufferSize_MathExpr = value;
                OnPropertyChanged(nameof(RollingBufferSize_MathExpr_ADPD));
            }
        }

        /// <summary>
        /// Plain wrapper over _xAxisMathOperation; assigning it does not call OnPropertyChanged,
        /// unlike RollingBufferSize_MathExpr_ADPD.
        /// </summary>
        public LiveCharts.Wpf.AxesCollection XAxisMathOperation
        {
            get => _xAxisMathOperation;
            set => _xAxisMathOperation = value;
        }

        public Func<double, string> YFormatterMathOperation { get; set; }
        #endregion

        #region Math Expression Graph
        /// <summary>
        /// Handles a checkbox change for one expression. Index selects the entry in
        /// ExprMathOperationChecked, LineSeriesCollectionMathOperation and LineColor_D1; for 0 to 3
        /// it also selects the matching Expr list.
        /// </summary>
        public void ExpressionCheckboxCheckChanged(Object obj)
        {
            TemplateView.MathOperation.ExpressionCheckedData Data = obj as TemplateView.MathOperation.ExpressionCheckedData;

            // Stored first because UpdateMathExpressionGraph reads this list to decide which
            // expressions to evaluate, plot and trim.
            ExprMathOperationChecked[Data.Index] = Data.CurrentState;

            if (Data.CurrentState == TemplateView.MathOperation.CHECKBOX_STATE.UNCHECKED)
            {
                // While the series collection is empty, an uncheck only records the state; no list
                // is cleared and no series is replaced.
                if (LineSeriesCollectionMathOperation.Count > 0)
                {
                    switch (Data.Index)
                    {
                        case 0:
                            Expr_1.Clear();
                            break;
                        case 1:
                            Expr_2.Clear();
                            break;
                        case 2:
                            Expr_3.Clear();
                            break;
                        case 3:
                            Expr_4.Clear();
                            break;
                    }

                    string namestr = "Expr_" + (Data.Index + 1).ToString();
                    // The replacement series has no Values binding, so the unchecked expression
                    // disappears from the chart while keeping its name, colour and position in the
                    // collection.
                    LineSeriesCollectionMathOperation[Data.Index] = new LineSeries
                    {
                        Name = "lineseries_" + namestr,
                        Title = namestr,
                        LineSmoothness = 1,
                        StrokeThickness = 1,
                        PointGeometry = null,
                        Stroke = LineColor_D1[Data.Index],
                        Fill = System.Windows.Media.Brushes.Transparent,
                        ScalesYAt = 0
                    };

                    // flag becomes 1 as soon as any expression is still checked or indeterminate.
                    int flag = 0;
                    for (int i = 0; i < ExprMathOperationChecked.Count; i++)
                    {
                        if ((ExprMathOperationChecked[i] == TemplateView.MathOperation.CHECKBOX_STATE.CHECKED) || (ExprMathOperationChecked[i] == TemplateView.MathOperation.CHECKBOX_STATE.INDETERMINATE))
                        {
                            flag = 1;
                            break;
                        }
                    }

                    // With every expression unchecked, the time accumulator, reference timestamp
                    // and sample count restart at 0, so the next run plots from the start of the X
                    // axis. Zeroing prevTimeStampMathOperation also makes the next nonzero
                    // timestamp a fresh reference rather than a delta.
                    if(flag == 0)
                    {
                        currentTimeStampMathOperation = 0;
                        prevTimeStampMathOperation = 0;
                        SampleCountMathOperation = 0;
                    }
                }
            }
            else
            {
                // CHECKED plots on the first Y axis (ScalesYAt = 0). Any other state that is not
                // UNCHECKED, such as INDETERMINATE, takes the else branch and plots on the second
                // axis (ScalesYAt = 1).
                if (Data.CurrentState == TemplateView.MathOperation.CHECKBOX_STATE.CHECKED)
                {
                    string namestr = "Expr_" + (Data.Index + 1).ToString();
                    LineSeries exprSeries = new LineSeries
                    {
                        Name = "lineseries_" + namestr,
                        Title = namestr,
                        LineSmoothness = 1,
                        StrokeThickness = 1,
                        PointGeometry = null,
                        Stroke = LineColor_D1[Data.Index],
                        Fill = System.Windows.Media.Brushes.Transparent,
                        ScalesYAt = 0
                    };

                    // The binding has only a path, so Expr_N is resolved against the series' data
                    // context. For example, Index 2 binds to Expr_3, and points later added to
                    // that list show on this series.
                    Binding exprBinding = new Binding();
                    exprBinding.Path = new PropertyPath("Expr_" + (Data.Index + 1).ToString());
                    exprSeries.SetBinding(LiveCharts.Wpf.Series.ValuesProperty, exprBinding);
                    LineSeriesCollectionMathOperation[Data.Index] = exprSeries;
                }
                else
                {
                    string namestr = "Expr_" + (Data.Index + 1).ToString();
                    LineSeries exprSeries = new LineSeries
                    {
                        Name = "lineseries_" + namestr,
                        Title = namestr,
                        LineSmoothness = 1,
                        StrokeThickness = 1,
                        PointGeometry = null,
                        Stroke = LineColor_D1[Data.Index],
                        Fill = System.Windows.Media.Brushes.Transparent,
                        ScalesYAt = 1
                    };

                    Binding exprBinding = new Binding();
                    exprBinding.Path = new PropertyPath("Expr_" + (Data.Index + 1).ToString());
                    exprSeries.SetBinding(LiveCharts.Wpf.Series.ValuesProperty, exprBinding);
                    LineSeriesCollectionMathOperation[Data.Index] = exprSeries;
                }
            }
        }
        #endregion

        /// <summary>
        /// Called once per batch of samples, where ADPD4x00Data is indexed by slot with A at 0 and
        /// must hold at least seven entries for the timestamp loop. Any exception is written to the
        /// console, which skips the rest of this call but leaves later calls unaffected.
        /// </summary>
        public void UpdateMathExpressionGraph(IList<ADPD4x00DataModel> ADPD4x00Data)
        {
            try
            {
                // Adds the gap between successive nonzero timestamps, divided by 1000, to
                // currentTimeStampMathOperation. The first nonzero timestamp only sets the
                // reference. For example, a reference of 1000 and a slot stamped 1250 add 0.25 and
                // make 1250 the new reference. Zero stamps are skipped, and the reference carries
                // over between calls.
                for (int i = 0; i < 7; i++)
                {
                    if (ADPD4x00Data[i].TimeStamp != 0)
                    {
                        if (prevTimeStampMathOperation == 0)
                        {
                            prevTimeStampMathOperation = ADPD4x00Data[i].TimeStamp;
                        }
                        else
                        {
                            if (prevTimeStampMathOperation != 0)
                            {
                                double deltaval = ADPD4x00Data[i].TimeStamp - prevTimeStampMathOperation;
                                currentTimeStampMathOperation = currentTimeStampMathOperation + (deltaval / 1000.0);
                                prevTimeStampMathOperation = ADPD4x00Data[i].TimeStamp;
                            }
                        }
                    }
                }

                // Counts calls, not slots; it is the X value when the time axis is off.
                SampleCountMathOperation += 1;

                try
                {
                    // Each entry has the form PREFIX_LETTER. The letter minus 65 ('A') gives the
                    // slot index, so "S2_C" reads slot 2. The prefix picks the MemoryBuffer
                    // column: D1 0, L1 1 and S1 2 from CH1_data, then D2 3, L2 4 and S2 5 from
                    // CH2_data. Any other prefix is ignored.
                    for (int i = 0; i < SlotsUsedMathOperation.Count; i++)
                    {
                        char[] delimiter = { '_' };
                        string[] temp = SlotsUsedMathOperation[i].Split(delimiter);
                        if (temp[0] == "D1")
                        {
                            int arraynb = temp[1][0] - 65;
                            // Slots from C on need both a nonzero timestamp and a nonzero signal,
                            // while slots A and B need only the timestamp. When the condition
                            // fails, the buffer cell keeps its previous value.
                            if (arraynb > 1)
                            {
                                if ((ADPD4x00Data[arraynb].TimeStamp != 0) && (ADPD4x00Data[arraynb].CH1_data.Signal != 0))
                                {
                                // Shifting the Dc value by 200 so that it can be visible in the plot
                                MemoryBuffer[arraynb, 0] = ADPD4x00Data[arraynb].CH1_data.Signal + 200;
                                }
                            }
                            else
                            {
                                if (ADPD4x00Data[arraynb].TimeStamp != 0)
                                {
                                // Shifting the Dc value by 200 so that it can be visible in the plot
                                MemoryBuffer[arraynb, 0] = ADPD4x00Data[arraynb].CH1_data.Signal + 200;
                                }
                            }
                        }
                        else if (temp[0] == "L1")
                        {
                            int arraynb = temp[1][0] - 65;
                            if (arraynb > 1)
                            {
                                if ((ADPD4x00Data[arraynb].TimeStamp != 0) && (ADPD4x00Data[arraynb].CH1_data.Signal != 0))
                                {
                                    // Shifting the LED2 value by 100 so that it can be visible in the plot
                                    MemoryBuffer[arraynb, 1] = ADPD4x00Data[arraynb].CH1_data.Signal + 100;
                                }
                            }
                            else
                            {
                                if (ADPD4x00Data[arraynb].TimeStamp != 0)
                                {
                                    // Shifting the LED2 value by 100 so that it can be visible in the plot
                                    MemoryBuffer[arraynb, 1] = ADPD4x00Data[arraynb].CH1_data.Signal + 100;
                                }
                            }
                        }
                        else if (temp[0] == "S1")
                        {
                            int arraynb = temp[1][0] - 65;
                            if (arraynb > 1)
                            {
                                if ((ADPD4x00Data[arraynb].TimeStamp != 0) && (ADPD4x00Data[arraynb].CH1_data.Signal != 0))
                                {
                                    // S1 is stored without an offset, unlike D1 and L1.
                                    MemoryBuffer[arraynb, 2] = ADPD4x00Data[arraynb].CH1_data.Signal;
                                }
                            }
                            else
                            {
                                if (ADPD4x00Data[arraynb].TimeStamp != 0)
                                {
                                    MemoryBuffer[arraynb, 2] = ADPD4x00Data[arraynb].CH1_data.Signal;
                                }
                            }
                        }
                        else if (temp[0] == "D2")
                        {
                            int arraynb = temp[1][0] - 65;
                            if (arraynb > 1)
                            {
                                if ((ADPD4x00Data[arraynb].TimeStamp != 0) && (ADPD4x00Data[arraynb].CH2_data.Signal != 0))
                                {
                                    // Shifting the Dc value by 200 so that it can be visible in the plot
                                    MemoryBuffer[arraynb, 3] = ADPD4x00Data[arraynb].CH2_data.Signal + 200;
                                }
                            }
                            else
                            {
                                if (ADPD4x00Data[arraynb].TimeStamp != 0)
                                {
                                    // Shifting the Dc value by 200 so that it can be visible in the plot
                                    MemoryBuffer[arraynb, 3] = ADPD4x00Data[arraynb].CH2_data.Signal + 200;
                                }
                            }
                        }
                        else if (temp[0] == "L2")
                        {
                            int arraynb = temp[1][0] - 65;
                            if (arraynb > 1)
                            {
                                if ((ADPD4x00Data[arraynb].TimeStamp != 0) && (ADPD4x00Data[arraynb].CH2_data.Signal != 0))
                                {
                                    // Shifting the LED2 value by 100 so that it can be visible in the plot
                                    MemoryBuffer[arraynb, 4] = ADPD4x00Data[arraynb].CH2_data.Signal + 100;
                                }
                            }
                            else
                            {
                                if (ADPD4x00Data[arraynb].TimeStamp != 0)
                                {
                                    // Shifting the LED2 value by 100 so that it can be visible in the plot
                                    MemoryBuffer[arraynb, 4] = ADPD4x00Data[arraynb].CH2_data.Signal + 100;
                                }
                            }
                        }
                        else if (temp[0] == "S2")
                        {
                            int arraynb = temp[1][0] - 65;
                            if (arraynb > 1)
                            {
                                if ((ADPD4x00Data[arraynb].TimeStamp != 0) && (ADPD4x00Data[arraynb].CH2_data.Signal != 0))
                                {
                                    MemoryBuffer[arraynb, 5] = ADPD4x00Data[arraynb].CH2_data.Signal;
                                }
                            }
                            else
                            {
                                if (ADPD4x00Data[arraynb].TimeStamp != 0)
                                {
                                    MemoryBuffer[arraynb, 5] = ADPD4x00Data[arraynb].CH2_data.Signal;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An entry that cannot be parsed, e.g. one without '_', lands here and skips
                    // the remaining entries for this call. The expression evaluation below still
                    // runs on whatever MemoryBuffer holds.
                    Console.WriteLine("Exception in Slot Channel : " + ex.Message);
                }

                // Evaluates each checked or indeterminate expression and appends one point to its
                // list. Only indices 0 to 3 have Expr lists; a later expression is evaluated only
                // for the statistics queue. ExprMathOperationChecked needs at least as many
                // entries as Lst_Expr.
                for (int i = 0; i < mathOperationViewModel.Lst_Expr.Count; i++)
                {
                    if ((ExprMathOperationChecked[i] == TemplateView.MathOperation.CHECKBOX_STATE.CHECKED) || (ExprMathOperationChecked[i] == TemplateView.MathOperation.CHECKBOX_STATE.INDETERMINATE))
                    {
                        double evaluated = EvaluateExpression(mathOperationViewModel.Lst_Expr[i]);
                        if(i == 0)
                        {
                            // The X value is the accumulated timestamp when the time axis is on,
                            // and otherwise the call count, e.g. the fifth call plots at x = 5.
                            if(isTimeAxisEnabled)
                            {
                                Expr_1?.Add(new DataPlotModel { timestamp = (double)currentTimeStampMathOperation, Value = (double)evaluated });
                            }
                            else
                            {
                                Expr_1?.Add(new DataPlotModel { timestamp = (double)SampleCountMathOperation, Value = (double)evaluated });
                            }
                        }
                        else if(i == 1)
                        {
                            if (isTimeAxisEnabled)
                            {
                                Expr_2?.Add(new DataPlotModel { timestamp = (double)currentTimeStampMathOperation, Value = (double)evaluated });
                            }
                            else
                            {
                                Expr_2?.Add(new DataPlotModel { timestamp = (double)SampleCountMathOperation, Value = (double)evaluated });
                            }
                        }
                        else if (i == 2)
                        {
                            if (isTimeAxisEnabled)
                            {
                                Expr_3?.Add(new DataPlotModel { timestamp = (double)currentTimeStampMathOperation, Value = (double)evaluated });
                            }
                            else
                            {
                                Expr_3?.Add(new DataPlotModel { timestamp = (double)SampleCountMathOperation, Value = (double)evaluated });
                            }
                        }
                        else if (i == 3)
                        {
                            if (isTimeAxisEnabled)
                            {
                                Expr_4?.Add(new DataPlotModel { timestamp = (double)currentTimeStampMathOperation, Value = (double)evaluated });
                            }
                            else
                            {
                                Expr_4?.Add(new DataPlotModel { timestamp = (double)SampleCountMathOperation, Value = (double)evaluated });
                            }
                        }

                        // While statistics updates are on and nSampleUpdate is false, every
                        // enabled expression's value goes into the single shared queue
                        // cqMath_ADPDCL.
                        if (uarttransferclass.sboolUpdateStats || uarttransferclass.c_update)
                        {
                            if (m_driverclass.nSampleUpdate == false)
                            {
                                // Once the queue holds maxElementsForSNR values, it is emptied
                                // completely rather than shifted by one, so it restarts from the
                                // current value.
                                if (cqMath_ADPDCL.Count >= maxElementsForSNR)
                                {
                                    double result;
                                    // Dequeues until the queue is empty or TryDequeue returns
                                    // false.
                                    do { } while (cqMath_ADPDCL.Count > 0 && cqMath_ADPDCL.TryDequeue(out result));
                                }
                                cqMath_ADPDCL.Enqueue((double)evaluated);
                            }
                        }
                    }
                }

                // Trims only after all appends are done. Each call adds one point per enabled
                // expression, so removing at most one oldest point holds a list at
                // RollingBufferSize_MathExpr_ADPD, e.g. 301 points with a size of 300 drop back to
                // 300. A null list makes the ?. comparison false, so nothing is removed.
                for (int i = 0; i < mathOperationViewModel.Lst_Expr.Count; i++)
                {
                    if ((ExprMathOperationChecked[i] == TemplateView.MathOperation.CHECKBOX_STATE.CHECKED) || (ExprMathOperationChecked[i] == TemplateView.MathOperation.CHECKBOX_STATE.INDETERMINATE))
                    {
                        double evaluated = EvaluateExpression(mathOperationViewModel.Lst_Expr[i]);
                        if (i == 0)
                        {
                            if (Expr_1?.Count > RollingBufferSize_MathExpr_ADPD)
                            {
                                Expr_1?.RemoveAt(0);
                            }
                        }
                        else if (i == 1)
                        {
                            if (Expr_2?.Count > RollingBufferSize_MathExpr_ADPD)
                            {
                                Expr_2?.RemoveAt(0);
                            }
                        }
                        else if (i == 2)
                        {
                            if (Expr_3?.Count > RollingBufferSize_MathExpr_ADPD)
                            {
                                Expr_3?.RemoveAt(0);
                            }
                        }
                        else if (i == 3)
                        {
                            if (Expr_4?.Count > RollingBufferSize_MathExpr_ADPD)
                            {
                                Expr_4?.RemoveAt(0);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures anywhere in the call, such as fewer than seven entries in
                // ADPD4x00Data, and only logs the message.
                Console.WriteLine("Exception in UpdateMathExpressionGraph : " + e.Message);
            }
        }
    }
}
