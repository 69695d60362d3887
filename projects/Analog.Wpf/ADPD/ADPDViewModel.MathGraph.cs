/*
 * Builds and resets the chart state for a math-expression graph, and removes a per-slot offset
 * from incoming sensor samples. ResetMathDataPlotParams and InitMathOperationGraph both rebuild
 * the X and Y axis collections from the time-axis flag and the Count/CTR/PTR flags.
 * InitMathOperationGraph also creates fresh value collections and the slot list.
 * ResetMathDataPlotParams derives series titles, checks each expression's sources against the
 * available slots and swaps in a new series collection. It adds to SlotsUsedMathOperation without
 * a null check, so that list must already exist, as InitMathOperationGraph creates it;
 * ApplyQOffset_Slot first collects a fixed number of per-pulse readings per slot, then subtracts
 * their scaled average from later samples.
 */
using System;
using System.Collections.Generic;
using DataHandler.Util;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Linq;
using MVVM_Framework;
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Wpf;

using NetworkTransferClass;
using HighLevelADPD;
using TemplateView.MathOperation;
using System.Windows.Media.TextFormatting;
using System.Security.RightsManagement;

using System.Timers;
using Analog.NetworkTransferClass;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;

//Add the below namespaces, to access them
using Timer = System.Timers.Timer;
using Analog.DriverClasses;
using System.Windows.Controls.Primitives;
using static HighLevelADPD.HighlevelParamModel;
using static HighLevelADPD.HighlevelParam;
using System.Numerics;
using System.Linq.Expressions;

namespace ADPD
{
    public partial class ADPDViewModel : BaseViewModel
    {
        #region Methods
        /// <summary>
        /// Rebuilds titles, axes and series for the math graph. With clearData, both value
        /// collections and the sample and timestamp counters are emptied. Otherwise raw_data or
        /// calib_data clears only the matching collection, and only when its checkbox is false.
        /// AllowedToPlot and NotAllowedPopupMessage are set from the expression checks, but a
        /// failed check does not stop the series from being built.
        /// </summary>
        public void ResetMathDataPlotParams(bool clearData, bool raw_data = false,bool calib_data = false)
        {
            // Only the first expression names the graph, so further entries in Lst_Expr change no
            // title; an empty Lst_Expr throws here, outside the try block.
            MathOperation_Title = mathOperationViewModel.Lst_Expr[0].ExpressionString;
            MathOperation_Title_Raw = "Raw Data(" + MathOperation_Title + ")";
            MathOperation_Title_Calib = "Calibrated Data(" + MathOperation_Title + ")";
            // The raw and calibrated titles wrap the expression text, and the placeholder SUM_A in
            // them is replaced by the LED name of the first high-level parameter entry. With that
            // entry on IR_3, a title such as "Raw Data(SUM_A+SUM_B)" becomes "Raw Data(IR+SUM_B)";
            // a value that matches no case leaves SUM_A in place.
            switch (m_highlevelParams.lst_highlevelParams[0].LED_Name)
            {
                case (int)ePD_Name.Unknown_0:
                    MathOperation_Title_Raw = MathOperation_Title_Raw.Replace("SUM_A", "Unknown");
                    MathOperation_Title_Calib = MathOperation_Title_Calib.Replace("SUM_A", "Unknown");
                    break;
                case (int)LED_Name.Blue_1:
                    MathOperation_Title_Raw = MathOperation_Title_Raw.Replace("SUM_A", "Blue");
                    MathOperation_Title_Calib = MathOperation_Title_Calib.Replace("SUM_A", "Blue");
                    break;
                case (int)LED_Name.Unknown_2:
                    MathOperation_Title_Raw = MathOperation_Title_Raw.Replace("SUM_A", "Unknown");
                    MathOperation_Title_Calib = MathOperation_Title_Calib.Replace("SUM_A", "Unknown");
                    break;
                case (int)LED_Name.IR_3:
                    MathOperation_Title_Raw = MathOperation_Title_Raw.Replace("SUM_A", "IR");
                    MathOperation_Title_Calib = MathOperation_Title_Calib.Replace("SUM_A", "IR");
                    break;

            }
            // Same substitution for SUM_B from the second entry, so lst_highlevelParams needs at
            // least two items here.
            switch (m_highlevelParams.lst_highlevelParams[1].LED_Name)
            {
                case (int)ePD_Name.Unknown_0:
                    MathOperation_Title_Raw = MathOperation_Title_Raw.Replace("SUM_B", "Unknown");
                    MathOperation_Title_Calib = MathOperation_Title_Calib.Replace("SUM_B", "Unknown");
                    break;
                case (int)LED_Name.Blue_1:
                    MathOperation_Title_Raw = MathOperation_Title_Raw.Replace("SUM_B", "Blue");
                    MathOperation_Title_Calib = MathOperation_Title_Calib.Replace("SUM_B", "Blue");
                    break;
                case (int)LED_Name.Unknown_2:
                    MathOperation_Title_Raw = MathOperation_Title_Raw.Replace("SUM_B", "Unknown");
                    MathOperation_Title_Calib = MathOperation_Title_Calib.Replace("SUM_B", "Unknown");
                    break;
                case (int)LED_Name.IR_3:
                    MathOperation_Title_Raw = MathOperation_Title_Raw.Replace("SUM_B", "IR");
                    MathOperation_Title_Calib = MathOperation_Title_Calib.Replace("SUM_B", "IR");
                    break;
            }


            // The X axis is rebuilt on every call, with a gridline step of 1 on a seconds axis or
            // 50 on a samples axis. XAxisMathOperation must already exist, since the Add calls
            // below are not null-guarded.
            XAxisMathOperation?.Clear();

            if (isTimeAxisEnabled)
            {
                var sep_XAxis1 = new Separator
                {
                    Step = 1
                };
                var XAxis1 = new Axis
                {
                    Title = "Seconds",
                    Separator = sep_XAxis1,
                    DisableAnimations = true,
                    Foreground = Brushes.Black
                };
                XAxisMathOperation.Add(XAxis1);
            }
            else
            {
                var sep_XAxis2 = new Separator
                {
                    Step = 50
                };
                var XAxis2 = new Axis
                {
                    Title = "Samples",
                    Separator = sep_XAxis2,
                    DisableAnimations = true,
                    Foreground = Brushes.Black
                };
                XAxisMathOperation.Add(XAxis2);
            }


            // Y axes are added Y2 first, so index 0 is the Y2 axis and index 1 is the Y1 axis, and
            // the ScalesYAt values of the series below depend on that order. If none of Count, CTR
            // or PTR is checked, the Y axis collection is left empty.
            YAxisMathOperation?.Clear();

            if (IsCountChecked)
            {
                // G7 with the invariant culture shows at most seven significant digits with a dot
                // separator on any locale; for example, 1234.56789 is shown as 1234.568.
                var YAxis1 = new Axis
                {
                    Title = "Amplitude (Y1-Axis)",
                    LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                    DisableAnimations = true,
                    Foreground = new BrushConverter().ConvertFrom(Y1AxisBrushColor) as SolidColorBrush
                };
                var YAxis2 = new Axis
                {
                    Title = "Amplitude (Y2-Axis)",
                    LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                    DisableAnimations = true,
                    Foreground = new BrushConverter().ConvertFrom(Y2AxisBrushColor) as SolidColorBrush
                };
                YAxisMathOperation?.Add(YAxis2);
                YAxisMathOperation?.Add(YAxis1);
            }
            else if (IsCTRChecked)
            {
                var YAxis1 = new Axis
                {
                    Title = "CTR (Y1-Axis)",
                    LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                    DisableAnimations = true,
                    Foreground = new BrushConverter().ConvertFrom(Y1AxisBrushColor) as SolidColorBrush
                };
                var YAxis2 = new Axis
                {
                    Title = "CTR (Y2-Axis)",
                    LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                    DisableAnimations = true,
                    Foreground = new BrushConverter().ConvertFrom(Y2AxisBrushColor) as SolidColorBrush
                };
                YAxisMathOperation?.Add(YAxis2);
                YAxisMathOperation?.Add(YAxis1);
            }
            else if (IsPTRChecked)
            {
                var YAxis1 = new Axis
                {
                    Title = "PTR (Y1-Axis)",
                    LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                    DisableAnimations = true,
                    Foreground = new BrushConverter().ConvertFrom(Y1AxisBrushColor) as SolidColorBrush
                };
                var YAxis2 = new Axis
                {
                    Title = "PTR (Y2-Axis)",
                    LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                    DisableAnimations = true,
                    Foreground = new BrushConverter().ConvertFrom(Y2AxisBrushColor) as SolidColorBrush
                };
                YAxisMathOperation?.Add(YAxis2);
                YAxisMathOperation?.Add(YAxis1);
            }

            // A full reset also zeroes the counters, so the X positions of later points start
            // again from zero.
            if (clearData)
            {
                ChartValues_MathOperation?.Clear();
                ChartValues_MathOperation_Calib?.Clear();
                SampleCountMathOperation = 0;
                currentTimeStampMathOperation = 0;
                prevTimeStampMathOperation = 0;
            }
            else
            {
                // Without clearData, a series whose checkbox is now false loses its buffered
                // points, while a checked or null box keeps them.
                if (raw_data && IsRawdataChecked == false)
                {
                   ChartValues_MathOperation?.Clear();
                }
                if (calib_data && IsCalibDataChecked == false)
                {
                    ChartValues_MathOperation_Calib?.Clear();
                }
            }

            // Permission is reset to allowed before validation, so a failure from an earlier call
            // does not persist once the expressions are valid again.
            AllowedToPlot = true;
            NotAllowedPopupMessage = "";
            // The used-slot list is rebuilt from scratch on each call from the current
            // expressions.
            SlotsUsedMathOperation?.Clear();


            SeriesCollection tempSeriesCollection = new SeriesCollection();
            try
            {
                // Sources that are active must name one of the slots returned here to be
                // plottable.
                var slotList = checkAvailableSlotList();

                // The loop stops at the first invalid or unplottable expression, so only that
                // problem's message is kept and no slots of later expressions are recorded.
                foreach (var expr in mathOperationViewModel.Lst_Expr)
                {
                    if (!expr.ValidExpression)
                    {
                        AllowedToPlot = false;
                        NotAllowedPopupMessage = "Invalid Math Expression.";
                        break;
                    }
                    // Only segments 0, 2 and 4 of the ';'-split formulation are read, each as a
                    // comma list indexed by source. Fewer than five segments throws an
                    // IndexOutOfRangeException, which the catch below logs, and the previous
                    // series collection then stays in place.
                    string[] splitSemiColon = expr.ExpressionFormulationString.Split(';');
                    string[] splitComma0 = splitSemiColon[0].Split(','); //PD + .. or - pd
                    string[] splitComma1 = splitSemiColon[2].Split(','); //SLOT SOURCE
                    string[] splitComma2 = splitSemiColon[4].Split(','); //0, 1 or +, -
                    bool tempBool = true;
                    // ExpressionSourceCount sets how many entries each comma list must have;
                    // shorter lists throw and end the same way as above.
                    for (int i = 0; i < expr.ExpressionSourceCount; i++)
                    {
                        // A source is treated as active only when both its segment-4 entry and its
                        // segment-0 entry differ from "0". With segment 4 as "1,0", for example,
                        // source 1 is not checked even if its slot is unavailable.
                        if (splitComma2[i] != "0" && splitComma0[i] != "0")
                        {
                            if (splitComma1[i] != "No source" && !slotList.Contains(splitComma1[i]))
                            {
                                tempBool = false;
                                break;
                            }
                        }
                        // Each named slot is recorded once, whether or not its source is active.
                        // Because of the break above, slots from the failing source onward are not
                        // recorded.
                        if (splitComma1[i] != "No source")
                        {
                            if (!SlotsUsedMathOperation.Contains(splitComma1[i]))
                                SlotsUsedMathOperation.Add(splitComma1[i]);
                        }
                    }
                    // Any one unavailable active source blocks the whole graph, not just that
                    // expression.
                    if (!tempBool)
                    {
                        AllowedToPlot = false;
                        NotAllowedPopupMessage = "Math Expression has some unselected slot as source.";
                        break;
                    }

                }


                {
                    //check if smoke or hub
                    if(uarttransferclass.isSmokeOpened)
                    {
                        // Tri-state checkbox: true puts the raw series on index 1 (the Y1 axis),
                        // null puts it on index 0 (the Y2 axis), and false adds no raw series.
                        if (IsRawdataChecked==true)
                        {
                            var line1 = new LineSeries
                            {
                                Name = "raw_data",
                                LineSmoothness = 1,
                                StrokeThickness = 1,
                                PointGeometry = null,
                                Stroke = Brushes.Brown,
                                Fill = Brushes.Transparent,
                                ScalesYAt = 1
                            };
                            // These bindings name no source, so they resolve against the series'
                            // data context. The series therefore reads its title and points from
                            // these view-model properties rather than holding its own values.
                            line1.SetBinding(Series.TitleProperty, new Binding("MathOperation_Title_Raw"));
                            line1.SetBinding(Series.ValuesProperty, new Binding("ChartValues_MathOperation"));
                            tempSeriesCollection?.Add(line1);
                        }
                        else if(IsRawdataChecked == null)
                        {
                            var line1 = new LineSeries
                            {
                                Name = "raw_data",
                                Title = "Raw Data",
                                LineSmoothness = 1,
                                StrokeThickness = 1,
                                PointGeometry = null,
                                Stroke = Brushes.Brown,
                                Fill = Brushes.Transparent,
                                ScalesYAt = 0
                            };
                            // This binding overrides the fixed Title set in the initializer above.
                            line1.SetBinding(Series.TitleProperty, new Binding("MathOperation_Title_Raw"));
                            line1.SetBinding(Series.ValuesProperty, new Binding("ChartValues_MathOperation"));
                            tempSeriesCollection?.Add(line1);
                        }

                        //calib data is only available for the smoke and not for hub
                        if (isEfuseEnabled)
                        {
                            // A calibrated series is added only when isEfuseEnabled is set, in
                            // black. It follows the same tri-state mapping as the raw series: true
                            // goes to the Y1 axis, null to the Y2 axis, and false adds nothing.
                            if (IsCalibDataChecked == true)
                            {
                                var line2 = new LineSeries
                                {
                                    Name = "calibrated_data",
                                    Title ="Calibrated data",
                                    LineSmoothness = 1,
                                    StrokeThickness = 1,
                                    PointGeometry = null,
                                    Stroke = Brushes.Black,
                                    Fill = Brushes.Transparent,
                                    ScalesYAt = 1
                                };
                                line2.SetBinding(Series.TitleProperty, new Binding("MathOperation_Title_Calib"));
                                line2.SetBinding(Series.ValuesProperty, new Binding("ChartValues_MathOperation_Calib"));
                                tempSeriesCollection?.Add(line2);
                            }
                            else if(IsCalibDataChecked == null)
                            {
                                var line2 = new LineSeries
                                {
                                    Name = "calibrated_data",
                                    Title = "Calibrated data",
                                    LineSmoothness = 1,
                                    StrokeThickness = 1,
                                    PointGeometry = null,
                                    Stroke = Brushes.Black,
                                    Fill = Brushes.Transparent,
                                    ScalesYAt = 0
                                };
                                line2.SetBinding(Series.TitleProperty, new Binding("MathOperation_Title_Calib"));
                                line2.SetBinding(Series.ValuesProperty, new Binding("ChartValues_MathOperation_Calib"));
                                tempSeriesCollection?.Add(line2);
                            }
                        }

                    }
                    else
                    {
                        // When isSmokeOpened is false there is exactly one raw series on the Y1
                        // axis and no calibrated series.
                        var line1 = new LineSeries
                        {
                            Name = "raw_data",
                            LineSmoothness = 1,
                            StrokeThickness = 1,
                            PointGeometry = null,
                            Stroke = Brushes.Brown,
                            Fill = Brushes.Transparent,
                            ScalesYAt = 1
                        };
                        line1.SetBinding(Series.ValuesProperty, new Binding("ChartValues_MathOperation"));
                        // The title is bound to MathOperation_Title, which has no LED-name
                        // substitution, rather than to the Raw title.
                        line1.SetBinding(Series.TitleProperty, new Binding("MathOperation_Title"));
                        tempSeriesCollection?.Add(line1);
                    }
                }
               
                // The new collection replaces the old one in a single assignment, and only after
                // every series has been built.
                SeriesCollectionMathOperation = tempSeriesCollection;
            }
            catch (Exception ex)
            {
                // A failure is only written to the console. Axes and titles changed before the
                // throw stay changed, the old series collection is kept, and AllowedToPlot may
                // still be true.
                Console.WriteLine("Exception in ResetMathDataPlotParams : " + ex.Message);
            }
        }

        /// <summary>
        /// Prepares a blank math graph: fresh value collections and slot list, zeroed counters,
        /// AllowedToPlot set to true, and axes rebuilt the same way as in ResetMathDataPlotParams.
        /// It builds no series and sets neither the raw nor the calibrated title, so
        /// ResetMathDataPlotParams is needed before any series appears.
        /// </summary>
        public void InitMathOperationGraph()
        {
            SeriesCollectionMathOperation?.Clear();
            
            MathOperation_Title = mathOperationViewModel.Lst_Expr[0].ExpressionString;
            // New instances are created rather than cleared, so any earlier instance still
            // referenced elsewhere keeps its points.
            ChartValues_MathOperation = new ChartValues<DataPlotModel>();
            ChartValues_MathOperation_Calib = new ChartValues<DataPlotModel>();
            SampleCountMathOperation = 0;
            currentTimeStampMathOperation = 0;
            prevTimeStampMathOperation = 0;
            // This creates the list that ResetMathDataPlotParams later fills without a null check.
            SlotsUsedMathOperation = new List<string>();
            AllowedToPlot = true;
            XAxisMathOperation?.Clear();

            if (isTimeAxisEnabled)
            {
                var sep_XAxis1 = new Separator
                {
                    Step = 1
                };
                var XAxis1 = new Axis
                {
                    Title = "Seconds",
                    Separator = sep_XAxis1,
                    DisableAnimations = true,
                    Foreground = Brushes.Black
                };
                XAxisMathOperation.Add(XAxis1);
            }
            else
            {
                var sep_XAxis2 = new Separator
                {
                    Step = 50
                };
                var XAxis2 = new Axis
                {
                    Title = "Samples",
                    Separator = sep_XAxis2,
                    DisableAnimations = true,
                    Foreground = Brushes.Black
                };
                XAxisMathOperation.Add(XAxis2);
            }

            YAxisMathOperation?.Clear();

            if (IsCountChecked)
            {
                var YAxis1 = new Axis
                {
                    Title = "Amplitude (Y1-Axis)",
                    LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                    DisableAnimations = true,
                    Foreground = new BrushConverter().ConvertFrom(Y1AxisBrushColor) as SolidColorBrush
                };
                var YAxis2 = new Axis
                {
                    Title = "Amplitude (Y2-Axis)",
                    LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                    DisableAnimations = true,
                    Foreground = new BrushConverter().ConvertFrom(Y2AxisBrushColor) as SolidColorBrush
                };
                YAxisMathOperation?.Add(YAxis2);
                YAxisMathOperation?.Add(YAxis1);
            }
            else if (IsCTRChecked)
            {
                var YAxis1 = new Axis
                {
                    Title = "CTR (Y1-Axis)",
                    LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                    DisableAnimations = true,
                    Foreground = new BrushConverter().ConvertFrom(Y1AxisBrushColor) as SolidColorBrush
                };
                var YAxis2 = new Axis
                {
                    Title = "CTR (Y2-Axis)",
                    LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                    DisableAnimations = true,
                    Foreground = new BrushConverter().ConvertFrom(Y2AxisBrushColor) as SolidColorBrush
                };
                YAxisMathOperation?.Add(YAxis2);
                YAxisMathOperation?.Add(YAxis1);
            }
            else if (IsPTRChecked)
            {
                var YAxis1 = new Axis
                {
                    Title = "PTR (Y1-Axis)",
                    LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                    DisableAnimations = true,
                    Foreground = new BrushConverter().ConvertFrom(Y1AxisBrushColor) as SolidColorBrush
                };
                var YAxis2 = new Axis
                {
                    Title = "PTR (Y2-Axis)",
                    LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                    DisableAnimations = true,
                    Foreground = new BrushConverter().ConvertFrom(Y2AxisBrushColor) as SolidColorBrush
                };
                YAxisMathOperation?.Add(YAxis2);
                YAxisMathOperation?.Add(YAxis1);
            }
        }
     
       

        /// <summary>
        /// Clears the points and counters when plotting stops, but keeps the collections, axes and
        /// series so plotting can resume with the same setup.
        /// </summary>
        public void OnMathGraphPlottingClosed()
        {
            SampleCountMathOperation = 0;
            currentTimeStampMathOperation = 0;
            prevTimeStampMathOperation = 0;
            ChartValues_MathOperation?.Clear();
            ChartValues_MathOperation_Calib?.Clear();

        }

        /// <summary>
        /// Removes an offset per slot in two phases, keyed on the count of that slot's CH1 list.
        /// While the list holds fewer than sampleQOffset entries, the sample is only measured and
        /// returned unchanged. Once the list holds exactly sampleQOffset entries, each channel has
        /// its averaged per-pulse value times the pulse count subtracted.
        /// </summary>
        protected ADPDChannelData ApplyQOffset_Slot(ADPDChannelData adpdSample, UnitConversion.CTRCalculation.ENABLED_SLOT activeSlot)
        {
            
            // This is set from the slot's own pulse count before any division.
            int numofPulse = 0;
            try
            {
                // Slots other than SLOTA and SLOTB match no case, so the sample is returned
                // unchanged.
                switch (activeSlot)
                {
                    case UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTA:
                        numofPulse = uarttransferclass.numOfPulseA;
                        // The six lists are filled together, so the CH1 count stands for all of
                        // them. They are held by uarttransferclass and therefore persist across
                        // calls to this method.
                        if (uarttransferclass.offsetlistCH1_A.Count < sampleQOffset)
                        {
                            // Each reading is divided by the pulse count so that a per-pulse value
                            // is stored. The q fields are class fields and are overwritten on
                            // every collecting call.
                            qCH1 = (adpdSample.CH1Data / numofPulse);
                            qCH2 = (adpdSample.CH2Data / numofPulse);
                            qCH3 = (adpdSample.CH3Data / numofPulse);
                            qCH4 = (adpdSample.CH4Data / numofPulse);
                            qSUM16 = (adpdSample.SUM16Data / numofPulse);
                            qSUM32 = (adpdSample.SUM32Data / numofPulse);
                            uarttransferclass.offsetlistCH1_A.Add(qCH1);
                            uarttransferclass.offsetlistCH2_A.Add(qCH2);
                            uarttransferclass.offsetlistCH3_A.Add(qCH3);
                            uarttransferclass.offsetlistCH4_A.Add(qCH4);
                            uarttransferclass.offsetlistSUM16_A.Add(qSUM16);
                            uarttransferclass.offsetlistSUM32_A.Add(qSUM32);

                            //To calculate offset from QOffset only if data log is on
                            if (IsLoggingON==true)
                            {
                                // QOffset_Settings runs only on the call that brings the lists to
                                // sampleQOffset, and only if logging is on at that moment.
                                if (uarttransferclass.offsetlistCH1_A.Count == sampleQOffset)
                                {
                                    uarttransferclass.QOffset_Settings();
                                }
                            }
                            // Samples used for collection are returned as read, with no offset
                            // removed.
                            return adpdSample;
                        }

                        else if (uarttransferclass.offsetlistCH1_A.Count == sampleQOffset)
                        {
                           // Example with numOfPulseA 4 and sampleQOffset 3: CH1 readings of 400,
                           // 440 and 480 store 100, 110 and 120. A later CH1 reading of 1000 then
                           // becomes 1000 − 110 × 4 = 560.
                           adpdSample.CH1Data = adpdSample.CH1Data - ((uarttransferclass.offsetlistCH1_A.Average()) * (numofPulse));
                           adpdSample.CH2Data = adpdSample.CH2Data - ((uarttransferclass.offsetlistCH2_A.Average()) * (numofPulse));
                           adpdSample.CH3Data = adpdSample.CH3Data - ((uarttransferclass.offsetlistCH3_A.Average()) * (numofPulse));
                           adpdSample.CH4Data = adpdSample.CH4Data - ((uarttransferclass.offsetlistCH4_A.Average()) * (numofPulse));
                           adpdSample.SUM16Data = adpdSample.SUM16Data - ((uarttransferclass.offsetlistSUM16_A.Average()) * (numofPulse));
                           adpdSample.SUM32Data = adpdSample.SUM32Data - ((uarttransferclass.offsetlistSUM32_A.Average()) * (numofPulse));

                        }
                        // If the list count ever exceeds sampleQOffset, neither branch runs and
                        // the sample passes through unchanged.
                        break;

                    // Slot B repeats the same steps with its own pulse count and its own six
                    // lists, so the two slots collect and correct independently.
                    case UnitConversion.CTRCalculation.ENABLED_SLOT.SLOTB:
                        numofPulse = uarttransferclass.numOfPulseB;
                        if (uarttransferclass.offsetlistCH1_B.Count < sampleQOffset)
                        {
                            qCH1 = (adpdSample.CH1Data / numofPulse);
                            qCH2 = (adpdSample.CH2Data / numofPulse);
                            qCH3 = (adpdSample.CH3Data / numofPulse);
                            qCH4 = (adpdSample.CH4Data / numofPulse);
                            qSUM16 = (adpdSample.SUM16Data / numofPulse);
                            qSUM32 = (adpdSample.SUM32Data / numofPulse);
                            uarttransferclass.offsetlistCH1_B.Add(qCH1);
                            uarttransferclass.offsetlistCH2_B.Add(qCH2);
                            uarttransferclass.offsetlistCH3_B.Add(qCH3);
                            uarttransferclass.offsetlistCH4_B.Add(qCH4);
                            uarttransferclass.offsetlistSUM16_B.Add(qSUM16);
                            uarttransferclass.offsetlistSUM32_B.Add(qSUM32);
                            if (IsLoggingON == true)
                            {
                                if (uarttransferclass.offsetlistCH1_B.Count == sampleQOffset)
                                {
                                    uarttransferclass.QOffset_Settings();
                                }
                            }
                            return adpdSample;
                        }


                        else if (uarttransferclass.offsetlistCH1_B.Count == sampleQOffset)
                        {
                            // The averages are recomputed from the stored lists on every corrected
                            // sample.
                            adpdSample.CH1Data = adpdSample.CH1Data -((uarttransferclass.offsetlistCH1_B.Average())* (numofPulse));
                            adpdSample.CH2Data = adpdSample.CH2Data -((uarttransferclass.offsetlistCH2_B.Average()) * (numofPulse));
                            adpdSample.CH3Data = adpdSample.CH3Data -((uarttransferclass.offsetlistCH3_B.Average()) * (numofPulse));
                            adpdSample.CH4Data = adpdSample.CH4Data -((uarttransferclass.offsetlistCH4_B.Average()) * (numofPulse));
                            adpdSample.SUM16Data = adpdSample.SUM16Data -((uarttransferclass.offsetlistSUM16_B.Average())* (numofPulse));
                            adpdSample.SUM32Data = adpdSample.SUM32Data -((uarttransferclass.offsetlistSUM32_B.Average()) * (numofPulse));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, and the sample is returned with whatever channel
                // values had been updated before the throw.
                Console.WriteLine("Exception in applyQOffset API = " + ex?.ToString());
            }
            return adpdSample;
        }


        #endregion

    }
}
