/*
 * Turns batches of sensor samples into chart points, measures the received output data rate, and
 * handles the start, stop, pause, log, UDP, configuration, statistics and math-operation commands
 * of the view. For plotting, Calculate_XCounter produces one x value per sample from state kept in
 * GraphControlProperties, then PlotSelectedSlot pairs those values with channel readings from
 * GetData, and AddRangeToChartValue appends them to the matching per-slot series and trims it to a
 * rolling window. e_appState is shared by all of these: Stop blocks plotting, pause blocks
 * appending, and the log command is ignored once Stop is set. The rate measurement is a background
 * loop, started by OnClickStartAsync and ended by OnStopRespReceived through
 * IsCalculateODR_TaskAlive, feeding one-second sample counts into ten-entry windows averaged by
 * UpdateODR.
 */
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler;
using DataHandler.Util;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Defaults;
using LiveCharts.Wpf;
using MVVM_Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using static ADPD.UnitConversion.CTRCalculation;
using ADPD.Util;
using ADPD.UnitConversion;
using TemplateView.Statistics;

namespace ADPD
{
    public partial class ADPDViewModel : BaseViewModel
    {
        #region Calculate X_Counter Functions
        /// <summary>
        /// Builds one x value per sample in adpdData and continues from the timestamp and counter
        /// state stored in graphProp, so successive batches of the same graph join into one growing
        /// axis.
        /// </summary>
        private List<double> Calculate_XCounter(GraphControlProperties graphProp, List<ADPDChannelData> adpdData, double slottimestamp)
        {
            double elapsedtime = 0.0, timestamp = 0.0;
            List<double> sampleNo = new List<double>();
            bool isNegativeElapsedTime = false;
            try
            {
                if (isTimeAxisEnabled)
                {
                    double prevTimeStamp = graphProp.prev_timestamp;
                    double timestampSec = graphProp.timeStamp;
                    // Time-axis mode uses each sample's own TimeStamp: tick differences are
                    // divided by 32000 and added to the running seconds value, e.g. previous 64000
                    // and current 96000 give elapsed 32000 and add 1.0.
                    foreach (var e in adpdData)
                    {
                        timestamp = e.TimeStamp;
                        // A stored previous timestamp of 0.0 marks the first sample since the
                        // graph state was reset, so this sample anchors the axis at zero seconds
                        // instead of producing a huge elapsed time.
                        if (prevTimeStamp == 0.0)
                        {
                            prevTimeStamp = timestamp;
                            timestampSec = 0.0;
                            graphProp.AxisMin = 0.0;
                            graphProp.AxisMax = graphProp.AxisMin - graphProp.historicalTimePeriod;
                        }
                        else
                        {
                            elapsedtime = timestamp - prevTimeStamp;
                            timestampSec = timestampSec + (elapsedtime / (32000.0));
                            prevTimeStamp = timestamp;
                        }
                        sampleNo.Add(timestampSec);
                    }
                    // Writing the running values back to graphProp lets the next batch continue
                    // where this one ended.
                    graphProp.timeStamp = timestampSec;
                    graphProp.prev_timestamp = prevTimeStamp;
                    // The visible window slides with the newest sample, e.g. timeStamp 12.5 and
                    // historicalTimePeriod 10 give an axis from 2.5 to 12.5.
                    graphProp.AxisMin = graphProp.timeStamp - graphProp.historicalTimePeriod;
                    graphProp.AxisMax = graphProp.timeStamp;
                }
                else
                {
                    // Counter mode ignores per-sample timestamps: every sample in the batch shares
                    // slottimestamp, so only the first sample can see a non-zero elapsed time and
                    // the rest see zero and just advance the counter by one.
                    double prevTimeStamp = graphProp.prev_timestamp;
                    double timestampSec = graphProp.timeStamp;
                    foreach (var e in adpdData)
                    {
                        timestamp = slottimestamp;
                        if (prevTimeStamp == 0.0)
                        {

                            prevTimeStamp = timestamp;
                            timestampSec = 0.0;
                        }
                        else
                        {
                            elapsedtime = timestamp - prevTimeStamp;
                            timestampSec = timestampSec + (elapsedtime / 1000.0);
                            // A backwards step in the slot timestamp first pulls the counter back
                            // by the batch size, then the batch is numbered from there, e.g.
                            // counter 100 and a batch of 4 give 97, 98, 99, 100.
                            if (elapsedtime < 0)
                            {
                                // isNegativeElapsedTime is local to this call, so the pull-back
                                // happens at most once per batch.
                                if (!isNegativeElapsedTime)
                                {
                                    graphProp.x1_RollingCounter = graphProp.x1_RollingCounter - (adpdData.Count);
                                    isNegativeElapsedTime = true;
                                }
                                graphProp.x1_RollingCounter = graphProp.x1_RollingCounter + 1.0;
                            }
                            else
                            {
                                graphProp.x1_RollingCounter = graphProp.x1_RollingCounter + 1.0;
                            }
                            prevTimeStamp = timestamp;

                        }
                        // The very first sample after a reset takes the counter unchanged; every
                        // later sample takes it after the increment.
                        sampleNo.Add(graphProp.x1_RollingCounter);
                    }
                    graphProp.timeStamp = timestampSec;
                    graphProp.prev_timestamp = prevTimeStamp;
                }

            }
            catch (Exception exp)
            {
                // On an exception the partly filled list is returned, so it may be shorter than
                // adpdData.
                Console.WriteLine("Exception in Calculate_XCounter API = " + exp);
            }

            return sampleNo;
        }
        #endregion


        #region Plot SelectedSlot_ADPD

        /// <summary>
        /// timeStamp must hold at least ADPDData.Count values because it is indexed in step with
        /// the samples; the slot enum value is used directly as the index into each per-slot series
        /// array, and gainCalc only affects the EFUSE channel types.
        /// </summary>
        private void PlotSelectedSlot(List<double> timeStamp, IList<ADPDChannelData> ADPDData, SLOTX slot, GraphControlProperties graphProp, ADPD_CHANNEL_TYPE e_channelType, double gainCalc = 1)
        {
            List<DataPlotModel> lst_XYdata = new List<DataPlotModel>();
            try
            {
                int slot_index = (int)slot;
                // Nothing is built while stopped; the pause check is left to AddRangeToChartValue.
                if (e_appState != ViewCommand.Stop)
                {
                    for (int i = 0; i < ADPDData.Count; i++)
                    {
                        lst_XYdata.Add(new DataPlotModel { timestamp = timeStamp[i], Value = GetData(e_channelType, ADPDData[i], gainCalc) });
                    }

                    // The channel type picks which series family receives the points; a type not
                    // listed here plots nothing.
                    switch (e_channelType)
                    {
                        case ADPD_CHANNEL_TYPE.CH1:
                            AddRangeToChartValue(lst_ChartValuesX_CH1[slot_index], lst_XYdata, graphProp.rollingBufferSize_adpd);
                            break;
                        case ADPD_CHANNEL_TYPE.CH2:
                            AddRangeToChartValue(lst_ChartValuesX_CH2[slot_index], lst_XYdata, graphProp.rollingBufferSize_adpd);
                            break;
                        case ADPD_CHANNEL_TYPE.CH3:
                            AddRangeToChartValue(lst_ChartValuesX_CH3[slot_index], lst_XYdata, graphProp.rollingBufferSize_adpd);
                            break;
                        case ADPD_CHANNEL_TYPE.CH4:
                            AddRangeToChartValue(lst_ChartValuesX_CH4[slot_index], lst_XYdata, graphProp.rollingBufferSize_adpd);
                            break;
                        case ADPD_CHANNEL_TYPE.SUM16:
                            AddRangeToChartValue(lst_ChartValuesX_SUM16[slot_index], lst_XYdata, graphProp.rollingBufferSize_adpd);
                            break;
                        case ADPD_CHANNEL_TYPE.SUM32:
                            AddRangeToChartValue(lst_ChartValuesX_SUM32[slot_index], lst_XYdata, graphProp.rollingBufferSize_adpd);
                            break;
                        case ADPD_CHANNEL_TYPE.EFUSE_CH1:
                            AddRangeToChartValue(lst_ChartValuesX_EFUSECH1[slot_index], lst_XYdata, graphProp.rollingBufferSize_adpd);
                            break;
                        case ADPD_CHANNEL_TYPE.EFUSE_CH2:
                            AddRangeToChartValue(lst_ChartValuesX_EFUSECH2[slot_index], lst_XYdata, graphProp.rollingBufferSize_adpd);
                            break;
                        case ADPD_CHANNEL_TYPE.EFUSE_CH3:
                            AddRangeToChartValue(lst_ChartValuesX_EFUSECH3[slot_index], lst_XYdata, graphProp.rollingBufferSize_adpd);
                            break;
                        case ADPD_CHANNEL_TYPE.EFUSE_CH4:
                            AddRangeToChartValue(lst_ChartValuesX_EFUSECH4[slot_index], lst_XYdata, graphProp.rollingBufferSize_adpd);
                            break;
                        case ADPD_CHANNEL_TYPE.EFUSE_SUM16:
                            AddRangeToChartValue(lst_ChartValuesX_EFUSESUM16[slot_index], lst_XYdata, graphProp.rollingBufferSize_adpd);
                            break;
                        case ADPD_CHANNEL_TYPE.EFUSE_SUM32:
                            AddRangeToChartValue(lst_ChartValuesX_EFUSESUM32[slot_index], lst_XYdata, graphProp.rollingBufferSize_adpd);
                            break;
                    }

                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in PlotSelectedSlot API = " + exp);
            }
        }
        /// <summary>
        /// Appends a batch to a series and trims old points from the front so the series holds at
        /// most rollingBufferSize plus the batch size after each call.
        /// </summary>
        private void AddRangeToChartValue(ChartValues<DataPlotModel> chartValue, List<DataPlotModel> lst_XYdata, double rollingBufferSize)
        {
            if (e_appState != ViewCommand.pause && e_appState != ViewCommand.Stop)
            {
                chartValue.AddRange(lst_XYdata);

                // Trimming starts only once the series reaches buffer plus one batch. With buffer
                // 100 and a batch of 10, a series of 115 gives removeChartValue 115 - 120 = -5, so
                // only the final loop runs and leaves 105; a series of 210 first drops 90 to reach
                // 120, then 10 more to end at 110.
                if (chartValue.Count >= (rollingBufferSize + lst_XYdata.Count))
                {
                    // removeChartValue is a field, so its value stays visible to other members
                    // after this call.
                    removeChartValue = chartValue.Count - (rollingBufferSize + (2 * lst_XYdata.Count));

                    if (removeChartValue > 0)
                    {
                        for (int i = 0; i < removeChartValue; i++)
                        {
                            // Points are removed one at a time from the front, oldest first, which
                            // keeps the remaining points in time order.
                            chartValue.RemoveAt(0);
                        }
                    }
                    for (int i = 0; i < lst_XYdata.Count; i++)
                    {
                        chartValue.RemoveAt(0);
                    }
                }
            }
        }

        #endregion

        #region Calculate UNIT
        /// <summary>
        /// CTR takes priority over PTR when both flags are set; PTR is computed by first converting
        /// to CTR and then converting that result, and with neither flag the sample is returned
        /// unchanged.
        /// </summary>
        private double CalculateUNIT(double Sample, bool isCTREnabled, bool isPTREnabled, CTRCalculation.ENABLED_SLOT ActiveSlot)
        {
            try
            {
                if (isCTREnabled)
                {
                    Sample = CTRCalculation.CalculateCTRParameters(Sample, ActiveSlot);
                }
                else if (isPTREnabled)
                {
                    Sample = CTRCalculation.CalculateCTRParameters(Sample, ActiveSlot);
                    Sample = UnitConversion.PTRCalculation.CTR_TO_PTR_CONVERSION(Sample, ActiveSlot);
                }
            }
            catch (Exception exp)
            {
                // If the PTR step throws after the CTR step succeeded, the CTR-converted value is
                // returned.
                Console.WriteLine("Exception in CalculateCTR_PTR API in Smoke Graph plotter Class = " + exp);
            }
            return Sample;
        }
        #endregion

        #region Update ODR
        /// <summary>
        /// Runs on a background task for the whole stream; each pass takes the counts received
        /// since the previous pass and then zeroes them, so with the one-second sleep each count is
        /// roughly samples per second.
        /// </summary>
        public void StartOdRCount()
        {
            try
            {
                // The flag is checked once per second, so the loop exits within about a second
                // after OnStopRespReceived clears it.
                while (IsCalculateODR_TaskAlive)
                {
                    int SamplesA = uarttransferclass.SamplesRcvd_A;
                    int SamplesB = uarttransferclass.SamplesRcvd_B;
                    // While paused the counts are still zeroed, so paused seconds are dropped
                    // instead of being added to the next reading.
                    if (e_appState != ViewCommand.pause)
                    {
                        UpdateODR(SamplesA, SamplesB);
                    }
                    uarttransferclass.SamplesRcvd_A = 0;
                    uarttransferclass.SamplesRcvd_B = 0;
                    Thread.Sleep(1000);
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        /// <summary>
        /// Empties both averaging windows and the raw counters and shows "0.00" on every graph.
        /// </summary>
        public void Reset_ODRMeasurement()
        {
            list_SlotA.Clear();
            list_SlotB.Clear();
            uarttransferclass.SamplesRcvd_A = 0;
            uarttransferclass.SamplesRcvd_B = 0;
            for (int iter = 0; iter < adpd_graphhandler.lst_graphcontrolProp.Count; iter++)
            {
                // Dispatcher.Invoke is synchronous, so the lambda reads iter before the loop moves
                // on and each graph gets its own update.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    adpd_graphhandler.lst_graphcontrolProp[iter].uc_GraphContainer.AdpdMeasuredODRValue = "0.00";
                }));
            }
        }

        /// <summary>
        /// Converts one second of raw counts into a ten-second moving average and shows it on every
        /// graph.
        /// </summary>
        public void UpdateODR(int SlotACount, int SlotBCount)
        {
            try
            {
                double MeasODR = (double)0.0, avgA = (double)0.0, avgB = (double)0.0;
                if (!driverclass.is_ppgopen)
                {
                    // Outside PPG mode a slot whose mode name contains 4CH has its count divided
                    // by 4 with integer division, e.g. 402 raw counts become 100.
                    if (uarttransferclass.current_modeA.Contains("4CH")) SlotACount = SlotACount / 4;
                    if (uarttransferclass.current_modeB.Contains("4CH")) SlotBCount = SlotBCount / 4;
                }
                // Formula Used
                // ODR = Tota_num of Samples Received in X sec, lets take x=1 sec //
                // ODR is avg over 10 Sec hence remove the older values if size is 10

                RemoveElementsForODR();
                // RemoveElementsForODR runs before each add, so the window keeps at most the ten
                // newest one-second counts.
                list_SlotA.Add(SlotACount);
                list_SlotB.Add(SlotBCount);
                // Do the averaging here
                avgA = list_SlotA.Average();
                avgB = list_SlotB.Average();

                // In PPG mode only slot B is reported; otherwise both active slots are averaged,
                // e.g. 100 and 50 give 75, a single active slot is reported alone, and with both
                // slots off the value stays 0.0.
                if (driverclass.is_ppgopen)
                {
                    MeasODR = avgB;
                }
                else
                {
                    if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                    {
                        MeasODR = (avgA + avgB) / 2;
                    }
                    else if (uarttransferclass.current_modeA == "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                    {
                        MeasODR = avgB;
                    }
                    else if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB == "ADPDDrv_SLOT_OFF")
                    {
                        MeasODR = avgA;
                    }
                }


                // This method is called from the background loop, so the labels are updated
                // through the dispatcher; F2 formatting shows e.g. 99.5 as "99.50".
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    for (int iter = 0; iter < adpd_graphhandler.lst_graphcontrolProp.Count; iter++)
                    {
                        adpd_graphhandler.lst_graphcontrolProp[iter].uc_GraphContainer.AdpdMeasuredODRValue = MeasODR.ToString("F2");
                    }
                }));
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        /// <summary>
        /// Drops the oldest count only when a window holds exactly ten entries; because each
        /// UpdateODR call removes at most one and adds one, a window never grows past ten.
        /// </summary>
        public void RemoveElementsForODR()
        {
            if (list_SlotA.Count == 10)
            {
                list_SlotA.RemoveAt(0);
            }
            if (list_SlotB.Count == 10)
            {
                list_SlotB.RemoveAt(0);
            }
        }

        #endregion

        #region Get Data

        /// <summary>
        /// Plain channel types return the raw reading; EFUSE types divide it by gainCalc, e.g.
        /// CH1Data 2000 with gainCalc 4 gives 500, and the default gainCalc of 1 leaves it
        /// unchanged.
        /// </summary>
        private double GetData(ADPD_CHANNEL_TYPE e_channelType, ADPDChannelData slotData, double gainCalc)
        {
            switch (e_channelType)
            {
                case ADPD_CHANNEL_TYPE.CH1:
                    return slotData.CH1Data;
                case ADPD_CHANNEL_TYPE.CH2:
                    return slotData.CH2Data;
                case ADPD_CHANNEL_TYPE.CH3:
                    return slotData.CH3Data;
                case ADPD_CHANNEL_TYPE.CH4:
                    return slotData.CH4Data;
                case ADPD_CHANNEL_TYPE.SUM16:
                    return slotData.SUM16Data;
                case ADPD_CHANNEL_TYPE.SUM32:
                    return slotData.SUM32Data;
                case ADPD_CHANNEL_TYPE.EFUSE_CH1:
                    // gainCalc is a double, so this is floating-point division and a gain of 0
                    // yields infinity or NaN rather than an exception.
                    return slotData.CH1Data / gainCalc;
                case ADPD_CHANNEL_TYPE.EFUSE_CH2:
                    return slotData.CH2Data / gainCalc;
                case ADPD_CHANNEL_TYPE.EFUSE_CH3:
                    return slotData.CH3Data / gainCalc;
                case ADPD_CHANNEL_TYPE.EFUSE_CH4:
                    return slotData.CH4Data / gainCalc;
                case ADPD_CHANNEL_TYPE.EFUSE_SUM16:
                    return slotData.SUM16Data / gainCalc;
                case ADPD_CHANNEL_TYPE.EFUSE_SUM32:
                    return slotData.SUM32Data / gainCalc;
            }
            // A channel type with no case yields 0, which is still plotted as a point.
            return 0;
        }
        #endregion

        #region Update Register
        /// <summary>
        /// Points the serializer and driver at the ADPD application, loads the register description
        /// once per connection flag, and refreshes the device registers on every call.
        /// </summary>
        public void InitRegisterUpdate()
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                driverclass.m_currentview = DriverClass.CurrentView.ADPD;
                // The flag is set only when the load succeeds, so a failed load is tried again on
                // the next call, although the register view below is still rebuilt.
                if (!uarttransferclass.is_xmlinitialized)
                {
                    if (!InitXMLRegData())
                    {
                        Console.WriteLine("Register Load Failed");
                    }
                    else
                    {
                        uarttransferclass.is_xmlinitialized = true;
                    }
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    // The register view size depends on the link: 14 over BLE, 50 for the VSMPACE
                    // board type and 23 for other wired boards.
                    if (uarttransferclass.is_BLE_connected)
                    {
                        m_rc.nSize = 14;
                    }
                    else
                    {
                        if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSMPACE)
                        {
                            m_rc.nSize = 50;
                        }
                        else
                        {
                            m_rc.nSize = 23;
                        }
                    }
                    m_rc.UpdateRegisterView("All", true);
                    // Zeroing the previous sample rate makes the following register update treat
                    // the rate as changed.
                    m_highlevelParams.SampleRatePrevious = 0;
                }
                // Runs even when the register data was already loaded, so device registers are
                // refreshed each time the view initialises.
                m_highlevelParams.UpdateDeviceRegisters();

            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in ADPDViewModel : " + exp.Message);
            }
        }
        #endregion

        #region Start
        /// <summary>
        /// async void wrapper so a command binding can invoke the Task-returning start logic.
        /// </summary>
        public async void OnClickStart(object obj)
        {
            await OnClickStartAsync();
        }
        /// <summary>
        /// Nothing happens unless CheckListSlotSelection accepts the current slot selection.
        /// </summary>
        public async Task OnClickStartAsync()
        {
            if (CheckListSlotSelection())
            {
                XAxisScaleEnabled = false;
                // The state is set to Start before streaming begins so that incoming batches are
                // not rejected by the Stop checks in the plotting path.
                e_appState = ViewCommand.Start;
                Mouse.OverrideCursor = Cursors.Wait;
                // The data handler start runs on the thread pool and is awaited, so the UI thread
                // stays responsive while the wait cursor is shown.
                await Application.Current.Dispatcher.Invoke(async () =>
                {
                    await Task.Run(() =>
                    {
                        dataHandlerInst.OnClickStart();
                    });
                });
                // The flag must be true before the loop starts, otherwise StartOdRCount would exit
                // immediately; the loop task is not awaited.
                IsCalculateODR_TaskAlive = true;
                Task.Run(() => StartOdRCount());
                Reset_ODRMeasurement();
                IsGraphSelectionEnabled = false;
                Mouse.OverrideCursor = null;
            }
        }
        /// <summary>
        /// Switches the buttons to the streaming state, starts the statistics loop with its flag
        /// set first, and starts logging if it was switched on before playback.
        /// </summary>
        private void OnPlayRespReceived()
        {
            IsBtnPlayEnabled = false;
            IsBtnStopEnabled = true;
            IsBtnPauseEnabled = true;
            IsClockEnabled = false;
            Console.WriteLine("OnPlayRespReceived");
            IsCalculateStatisticsTaskAlive = true;
            Task.Run(() => CalculateStatistics());
            UpdateCTRParameter();
            if (IsLoggingON)
            {
                string message = "Logging has started";
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    DisplayMessage(message, null, SnackBarShowTime);
                }));
                // Logging is started on the thread pool so this handler does not wait for it.
                Task.Run(() => dataHandlerInst.OnClickLog());
            }

            driverclass.is_adpd_playclicked = true;
            driverclass.is_playclicked = true;
        }
        #endregion

        #region Stop
        /// <summary>
        /// async void wrapper so a command binding can invoke the Task-returning stop logic.
        /// </summary>
        public async void OnClickStop(object obj)
        {
            await OnClickStopAsync();
        }

        /// <summary>
        /// Only asks the data handler to stop; button states, loop flags and resets are left to
        /// OnStopRespReceived.
        /// </summary>
        public async Task OnClickStopAsync()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            OnMathGraphPlottingClosed();
            await Application.Current.Dispatcher.Invoke(async () =>
            {
                await Task.Run(() =>
                {
                    dataHandlerInst.OnClickStop();
                });

            });
            IsGraphSelectionEnabled = true;
            Mouse.OverrideCursor = null;

        }
        /// <summary>
        /// Ends the rate and statistics loops by clearing their flags, restores the idle button
        /// state and resets the plotting, statistics, rate and null-offset state.
        /// </summary>
        private void OnStopRespReceived()
        {
            Console.WriteLine("OnStopRespReceived");
            IsBtnPlayEnabled = true;
            IsBtnStopEnabled = false;
            IsBtnPauseEnabled = false;
            IsClockEnabled = true;
            IsCalculateODR_TaskAlive = false;
            IsCalculateStatisticsTaskAlive = false;
            XAxisScaleEnabled = true;

            if (IsLoggingON)
            {
                // Must run before e_appState becomes Stop, because OnClickLog does nothing in the
                // Stop state; passing false selects the conversion-in-progress message.
                OnClickLog(false);
                IsLoggingON = false;
            }
            if (IsPauseClicked)
            {
                IsPauseClicked = false;
            }
            ResetParams();
            ResetStatisticsParams();

            driverclass.is_adpd_playclicked = false;
            driverclass.is_playclicked = false;
            Reset_ODRMeasurement();
            Clear_NullOffsetQueues();
            OnMathGraphPlottingClosed();

            // Setting Stop last keeps the earlier steps, the log stop in particular, working with
            // the previous state.
            if (e_appState != ViewCommand.Stop)
            {
                e_appState = ViewCommand.Stop;
            }
        }
        #endregion

        #region Pause
        /// <summary>
        /// Toggles between pause and Start; resuming clears every series so the charts restart
        /// empty instead of joining points across the paused gap.
        /// </summary>
        public void OnClickPause(object obj)
        {
            if (e_appState != ViewCommand.pause)
            {
                e_appState = ViewCommand.pause;
            }
            else
            {
                e_appState = ViewCommand.Start;

                ClearChartValues(lst_ChartValuesX_CH1);
                ClearChartValues(lst_ChartValuesX_CH2);
                ClearChartValues(lst_ChartValuesX_CH3);
                ClearChartValues(lst_ChartValuesX_CH4);
                ClearChartValues(lst_ChartValuesX_SUM16);
                ClearChartValues(lst_ChartValuesX_SUM32);
                ClearChartValues(lst_plotValues_CH1);
                // The EFUSE series are cleared only when the smoke view is open and EFUSE is
                // enabled.
                if (uarttransferclass.isSmokeOpened)
                {
                    if (isEfuseEnabled)
                    {
                        ClearChartValues(lst_ChartValuesX_EFUSECH1);
                        ClearChartValues(lst_ChartValuesX_EFUSECH2);
                        ClearChartValues(lst_ChartValuesX_EFUSECH3);
                        ClearChartValues(lst_ChartValuesX_EFUSECH4);
                        ClearChartValues(lst_ChartValuesX_EFUSESUM16);
                        ClearChartValues(lst_ChartValuesX_EFUSESUM32);
                    }
                }
                // The math-operation series may not exist, so they are cleared only when set.
                ChartValues_MathOperation?.Clear();
                ChartValues_MathOperation_Calib?.Clear();

            }
            // Both pause and resume leave Play disabled and Stop enabled.
            IsBtnPlayEnabled = false;
            IsBtnStopEnabled = true;
        }
        #endregion

        #region Log
        /// <summary>
        /// Ignored when stopped; the data handler is called in both directions, and only a boolean
        /// true argument shows the started message, while any other argument, including a
        /// non-boolean one, shows the conversion message for 10 instead of SnackBarShowTime.
        /// </summary>
        public void OnClickLog(object obj)
        {
            if (e_appState != ViewCommand.Stop)
            {
                bool isBtnStarArg = false;
                if (obj is bool)
                {
                    isBtnStarArg = (bool)obj;
                }
                Console.WriteLine("OnClickLog");
                dataHandlerInst.OnClickLog();
                if (isBtnStarArg)
                {
                    string message = "Logging has started";
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        DisplayMessage(message, null, SnackBarShowTime);
                    }));
                }
                else
                {
                    string message = "Logging conversion is in progress";
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        DisplayMessage(message, null, 10);
                    }));
                }
            }
        }
        #endregion

        #region UDP
        /// <summary>
        /// Unlike logging there is no application-state check here, and the message is shown
        /// directly rather than through the dispatcher.
        /// </summary>
        public void OnClickUDP(object obj)
        {
            bool isBtnStarArg = false;
            if (obj is bool)
            {
                isBtnStarArg = (bool)obj;
            }
            Console.WriteLine("OnClickUDP");
            dataHandlerInst.OnClickUDP();
            if (isBtnStarArg)
            {
                string message = "UDP Transfer has started";
                // Starting UDP restarts the ADPD sequence numbering at 0 and disables the UDP
                // settings controls through the delegate, if one is attached, until the transfer
                // stops.
                m_udp.UDPSequenceNumberADPD = 0;
                uarttransferclass.is_UDPstreamEnable = true;
                m_udp.delegate_udptransfercontrols_enable?.Invoke(false);
                DisplayMessage(message, null, SnackBarShowTime);
            }
            else
            {
                string message = "UDP Transfer has stopped";
                uarttransferclass.is_UDPstreamEnable = false;
                m_udp.delegate_udptransfercontrols_enable?.Invoke(true);
                DisplayMessage(message, null, SnackBarShowTime);
            }

        }
        #endregion

        #region Default Config
        public void OnClickDefaultConfig(object obj)
        {
            try
            {

            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in Close Config = " + exp);
            }
        }
        #endregion

        #region Config
        /// <summary>
        /// Loads the register data on first use like InitRegisterUpdate, but every non-BLE link
        /// gets size 50 here with no board-type distinction; the configuration view is then shown
        /// and the data handler notified.
        /// </summary>
        public void OnClickConfig(object obj)
        {
            if (!uarttransferclass.is_xmlinitialized)
            {
                if (!InitXMLRegData())
                {
                    Console.WriteLine("Register Load Failed");
                }
                else
                {
                    uarttransferclass.is_xmlinitialized = true;
                }
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                if (uarttransferclass.is_BLE_connected)
                {
                    m_rc.nSize = 14;
                }
                else
                {
                    m_rc.nSize = 50;
                }
                m_rc.UpdateRegisterView("All", true);
            }

            OnSwitchConfigurationView();
            dataHandlerInst.OnClickConfig();
        }

        #endregion

        #region Statistics
        /// <summary>
        /// Each click discards any existing statistics window, closing its stream reader and
        /// clearing c_update, and builds a new window and view model on the UI thread, so it always
        /// opens with fresh state.
        /// </summary>
        public void OnClickStatistics(object obj)
        {
            try
            {
                if (statistics_Inst != null)
                {
                    statistics_Inst.IsStatisticsOpened = false;
                    (statistics_Inst.DataContext as StatisticsViewModel).CloseStreamReader();
                    statistics_Inst.Visibility = Visibility.Hidden;
                    statistics_Inst.Hide();
                    statistics_Inst = null;
                    uarttransferclass.c_update = false;
                }
                if (statistics_Inst == null)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        statistics_viewmodel = new StatisticsViewModel();
                        statistics_Inst = new StatisticsWindow(statistics_viewmodel);
                    }));
                }
                // The slot lists are rebuilt before being handed to the window so it starts with
                // the current selection.
                UpdateSlotList(lst_SlotSelectionInfo, lst_CalibSlotSelectionInfo);
                statistics_Inst.setSlotInitOnLoadedAdpd(lstSlotSelect_Adpd, lstCalibSelect_Adpd);
                statistics_Inst.IsStatisticsOpened = true;
                statistics_Inst.Visibility = Visibility.Visible;
                statistics_Inst.Activate();
                statistics_Inst.Show();
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in OnClickStatistics : " + exp.Message);
            }
        }
        #endregion

        #region Math Operation
        /// <summary>
        /// Unlike statistics, the math-operation window is created once and reused: an open window
        /// is hidden and then shown again with the same view model.
        /// </summary>
        public void OnClickMathOperation(object obj)
        {
            if (mathop_Inst != null)
            {
                mathOperationViewModel.isWindowOpen = false;
                mathop_Inst.Visibility = Visibility.Hidden;
                mathop_Inst.Hide();
            }
            if (mathop_Inst == null)
            {
                mathop_Inst = new TemplateView.MathOperation.MathOperationWindow(mathOperationViewModel);
            }
            // Subscribers receive the current list of available channels before the window becomes
            // visible.
            Mediator.Notify("MathOperationSlotSelectionChanged", checkAvailableSlotList());
            mathOperationViewModel.isWindowOpen = true;
            mathop_Inst.Visibility = Visibility.Visible;
            mathop_Inst.Activate();
            mathop_Inst.Show();
        }
        #endregion

        #region Available Slot's

        /// <summary>
        /// Returns labels for the enabled channels that are checked or indeterminate (null) in the
        /// first two slot entries, e.g. CH1 of the first slot gives "Ch1_A"; an empty selection
        /// list gives an empty result.
        /// </summary>
        public List<string> checkAvailableSlotList()
        {
            List<string> strlist = new List<string>();
            if (lst_SlotSelectionInfo.Count == 0)
                return strlist;
            for (int i = 0; i < 2; i++)
            {
                if (lst_SlotSelectionInfo[i].CH1_IsEnabled && (lst_SlotSelectionInfo[i].CH1_IsChecked == true || lst_SlotSelectionInfo[i].CH1_IsChecked == null))
                {
                    // The slot letter is derived from the index, 0 + 65 giving 'A' and 1 + 65
                    // giving 'B'.
                    strlist.Add("Ch1_" + ((char)(i + 65)).ToString());
                }
                if (lst_SlotSelectionInfo[i].CH2_IsEnabled && (lst_SlotSelectionInfo[i].CH2_IsChecked == true || lst_SlotSelectionInfo[i].CH2_IsChecked == null))
                {
                    strlist.Add("Ch2_" + ((char)(i + 65)).ToString());
                }
                if (lst_SlotSelectionInfo[i].CH3_IsEnabled && (lst_SlotSelectionInfo[i].CH3_IsChecked == true || lst_SlotSelectionInfo[i].CH3_IsChecked == null))
                {
                    strlist.Add("Ch3_" + ((char)(i + 65)).ToString());
                }
                if (lst_SlotSelectionInfo[i].CH4_IsEnabled && (lst_SlotSelectionInfo[i].CH4_IsChecked == true || lst_SlotSelectionInfo[i].CH4_IsChecked == null))
                {
                    strlist.Add("Ch4_" + ((char)(i + 65)).ToString());
                }
                if (lst_SlotSelectionInfo[i].SUM16_IsEnabled && (lst_SlotSelectionInfo[i].SUM16_IsChecked == true || lst_SlotSelectionInfo[i].SUM16_IsChecked == null))
                {
                    strlist.Add("SUM_" + ((char)(i + 65)).ToString());
                }
                // SUM32 uses the same "SUM_" label as SUM16, so selecting both in one slot adds
                // the same string twice.
                if (lst_SlotSelectionInfo[i].SUM32_IsEnabled && (lst_SlotSelectionInfo[i].SUM32_IsChecked == true || lst_SlotSelectionInfo[i].SUM32_IsChecked == null))
                {
                    strlist.Add("SUM_" + ((char)(i + 65)).ToString());
                }

            }
            return strlist;
        }
        #endregion

        #region Close Config
        /// <summary>
        /// Forwards the close to the data handler; any exception is only written to the console.
        /// </summary>
        public void closeConfig()
        {
            try
            {
                dataHandlerInst.OnCloseConfig();
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in ADPD Close Config = " + exp);
            }
        }
        #endregion

        #region Update Slot AND  CTR PTR
        /// <summary>
        /// Rebuilds the slot lists from the current selection and calibration selection info.
        /// </summary>
        public void UpdateSlot()
        {
            UpdateSlotList(lst_SlotSelectionInfo, lst_CalibSlotSelectionInfo);
        }
        #endregion

    }
}
