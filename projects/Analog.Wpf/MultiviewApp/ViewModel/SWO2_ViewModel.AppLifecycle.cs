/*
 * Drives the SwO2 use case of this view model through selection, start, pause, stop and reset, and
 * feeds its rolling chart series and UDP output. e_appState is the shared gate: while it is Paused
 * the chart append helpers drop samples, and while it is Stop the trigger countdown does nothing.
 * ViewSelect and AppSelect pick a slot configuration from uarttransferclass.BOM_ID and set up the
 * layout. OnStop and ResetParams zero the timestamp trackers so the next run starts from zero.
 * UDPtransferMultiSlot packs the available slot channels into one byte payload using Set and
 * concatData.
 */
using Analog.Generic;
using static Analog.NetworkDataTransfer.UDPTransferClass;
using DataFormat = Analog.NetworkDataTransfer.UDPTransferClass.DataFormat;
using FILTER_PASSTYPE = MultimodeView_APP.ViewModel.FILTER_PASSTYPE;
using DataHandler;
using DataHandler.Util;
using LiveCharts;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using MultiviewApp.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace MultiviewApp.ViewModel
{
    public partial class SWO2_ViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region SWO2 usecase chart API's
        /// <summary>
        /// Appends one point to a capped rolling series, or empties it. A null IsPlot is treated
        /// like true. Only one oldest point is dropped per call, so the series stays at
        /// SPO2_RollingBufferSize only if it was already at or below it. For example, with a cap of
        /// 3 and 3 points, the fourth add gives a count of 4, which is over 3, so index 0 is
        /// removed and the count is back to 3.
        /// </summary>
        private void AddToChartValue(ChartValues<DataPlotModel> chartValue, double data, double X_Value, bool? IsPlot)
        {
            try
            {
                // While paused, incoming samples are discarded rather than queued, so the chart
                // shows a gap in time after resuming.
                if (e_appState != ViewCommand.Paused)
                {
                    if (IsPlot != false)
                    {
                        chartValue.Add(new DataPlotModel { timestamp = X_Value, Value = data });

                        if (chartValue.Count > SPO2_RollingBufferSize)
                            chartValue.RemoveAt(0);
                    }
                    else
                    {
                        // An explicit false wipes the whole series instead of adding a point.
                        chartValue.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, so a dropped point never stops the caller's data
                // loop.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Like AddToChartValue but with a caller-chosen cap that may trim several points at once.
        /// It has no exception guard, so errors reach the caller.
        /// </summary>
        private void AddToChartValueCustomized(ChartValues<DataPlotModel> chartValue, double data, double X_Value, bool? IsPlot, double RollingBufferSize)
        {
            if (e_appState != ViewCommand.Paused)
            {
                if (IsPlot != false)
                {
                    // For a NaN sample, the previous point is first moved to the new X value, so
                    // the NaN point and its predecessor share one timestamp.
                    if (double.IsNaN(data))
                    {
                        if (chartValue.Count > 0)
                        {
                            chartValue[chartValue.Count - 1].timestamp = X_Value;
                        }
                    }

                    chartValue.Add(new DataPlotModel { timestamp = X_Value, Value = data });

                    // removeChartValue is a shared field, not a local. With a cap of 100 and 103
                    // points after the add it is 3, and the loop removes 3 points from the front,
                    // leaving 100.
                    removeChartValue = chartValue.Count - RollingBufferSize;
                    if (removeChartValue > 0)
                    {
                        for (int x = 0; x < removeChartValue; x++)
                        {
                            chartValue.RemoveAt(0);
                        }
                    }
                    if (chartValue.Count > RollingBufferSize)
                        chartValue.RemoveAt(0);
                }
                else
                {
                    chartValue.Clear();
                }
            }
        }

        #endregion

        #region SWO2 usecase update API's 

        public override void UpdateBIAAlgoResult(List<object> biaAlgoResult)
        {
        }

        /// <summary>
        /// API use to update BIA Algo Results.To display on UI
        /// </summary>
        public override void UpdateAlgoResult(object algoResult)
        {
            try
            {
            }
            catch (Exception E)
            {
                Console.WriteLine("Exception in UpdateAlgoResult API = " + E);
            }
        }

        /// <summary>
        /// API used to count the trigger time after the Start button is pressed on UI.
        /// </summary>
        public void timer_Tick(object sender, EventArgs e)
        {
            // A countdown that runs once per tick. It shows the value as two digits, and at zero
            // it reloads to BIT_POSITION_15 and decrements in the same tick, so "00" is
            // immediately replaced on screen by the reload value.
            try
            {
                if (e_appState != ViewCommand.Stop)
                {
                    // Timer ticks may arrive off the UI thread, so the bound property is set
                    // through the dispatcher.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        SwO2_TriggerTime = triggerTimeDec.ToString("00");
                    });

                    // At the reload value the counter text turns brown, and the current motion
                    // brush is stored as the baseline for the new countdown.
                    if (triggerTimeDec == BIT_POSITION_15)
                    {
                        TriggerFontColor = Brushes.Brown;
                        PrevMotionStatus_Brush = MotionStatus_Brush;
                    }
                    else
                    {
                        if (MotionStatus_Brush != PrevMotionStatus_Brush)
                        {
                            PrevMotionStatus_Brush = MotionStatus_Brush;
                        }
                    }

                    if (triggerTimeDec == 0)
                    {
                        triggerTimeDec = BIT_POSITION_15;
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            SwO2_TriggerTime = triggerTimeDec.ToString("00");
                        });

                        if (triggerTimeDec >= BIT_POSITION_15)
                        {
                            TriggerFontColor = Brushes.Brown;
                            PrevMotionStatus_Brush = MotionStatus_Brush;
                        }
                        else
                        {
                            TriggerFontColor = Brushes.Black;
                        }
                    }
                    // Decrementing after the reload means the next tick shows BIT_POSITION_15
                    // minus one, not the reload value again.
                    triggerTimeDec--;
                }
            }
            catch (Exception E)
            {
                Console.WriteLine("time_tick", E.Message);
            }
        }

        /// <summary>
        /// API used to display the message on number of BufferingStates to give user notification when leads status invalid.
        /// </summary>
        public void Alert_timer_Tick(object sender, EventArgs e)
        {
            // Acts as a one-shot timer: it stops itself first, so each time it is started it
            // changes the message only once.
            try
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    AlertMessageTimer.Stop();
                    // This is an exact, case-sensitive string match, so changing the wording of
                    // this literal changes which branch runs.
                    if (AlertMessageSwO2 == "Motion is detected. Please don't move the wrist")
                    {
                        SwO2AlertFontColor = Brushes.Black;
                        string alertMessage = "SwO2 Estimation is in progress";

                        AlertMessageSwO2 = alertMessage;
                        // Leaving the motion warning switches the view back to the in-progress
                        // state and raises IsStartInitiated again.
                        IsStartInitiated = true;
                    }
                    else
                    {
                        // Any other message, including an empty one, is cleared.
                        AlertMessageSwO2 = "";
                    }
                });
            }
            catch (Exception E)
            {
                Console.WriteLine("Alert_timer_Tick", E.Message);
            }
        }

        /// <summary>
        /// API is used to initialize chart UI while a view is changed.
        /// </summary>
        public override void ViewSelect()
        {
            // These IDs are compared with uarttransferclass.BOM_ID to choose the slot
            // configuration. The same pair of values is repeated in AppSelect, so both places must
            // change together.
            int SLOT_EF_IR_RED_BLINK_EF_GREEN_RED_EF_IR_WRT_IR_REPLACE_REQ_Id = 1281;
            int SLOT_DF_IR_RED_BLINK_DF_GREEN_RED_DF_IR_WRT_IR_REPLACE_REQ_Id = 1282;
            try
            {
                // Every axis tick and range mode is reset to AUTO each time the view is entered,
                // which discards any manual axis setting.
                m_SWO2.SWO2_GROUP = GROUP_TYPE_SWO2.IR_RED_SEPARATE;
                m_SWO2.X_AXIS_TICK_TYPE = X_AXIS_TICK.AUTO;
                m_SWO2.Y_AXIS_TICK_TYPE = X_AXIS_TICK.AUTO;
                m_SWO2.Y_AXIS_RANGE_TYPE = X_AXIS_TICK.AUTO;
                m_SWO2.X_AXIS_TICK_TYPE_SWO2 = X_AXIS_TICK.AUTO;
                m_SWO2.Y_AXIS_TICK_TYPE_SWO2 = X_AXIS_TICK.AUTO;

                m_SWO2.Y_AXIS_RANGE_TYPE_SWO2 = X_AXIS_TICK.AUTO;
                m_setting.Is_EnableODR_Control = false;
                UpdateSlotSelection();

                // BOM_ID selects Config1 or Config2. Any other ID applies Config3 to the slots,
                // while LoadedConfig records Config1.
                if (uarttransferclass.BOM_ID == SLOT_EF_IR_RED_BLINK_EF_GREEN_RED_EF_IR_WRT_IR_REPLACE_REQ_Id)
                {
                    UpdateSlotByConfig(SwO2Config.Config1);
                    m_setting.LoadedConfig = SwO2Config.Config1;
                }
                else if (uarttransferclass.BOM_ID == SLOT_DF_IR_RED_BLINK_DF_GREEN_RED_DF_IR_WRT_IR_REPLACE_REQ_Id)
                {
                    UpdateSlotByConfig(SwO2Config.Config2);
                    m_setting.LoadedConfig = SwO2Config.Config2;
                }
                else
                {
                    UpdateSlotByConfig(SwO2Config.Config3);
                    m_setting.LoadedConfig = SwO2Config.Config1;
                }
                // Filters are rebuilt for the chosen sample rate before the charts are cleared in
                // UpdateViewType.
                OnFilterChange(true);
                // The info panel is shown only when connected over BLE and ConfigName does not
                // contain "DVT". When connected with a DVT config, its current visibility is left
                // unchanged.
                if (uarttransferclass.is_BLE_connected)
                {
                    if (!ConfigName.Contains("DVT"))
                    {
                        IsViewInfoVisible = Visibility.Visible;
                    }
                }
                else
                {
                    IsViewInfoVisible = Visibility.Collapsed;
                }
                UpdateViewType();
                // The confidence threshold is forced to 0.9 on every view entry, before the MD,
                // SwO2 and RR settings are loaded and channel selection is applied.
                m_setting.ConfidenceThreshold_SwO2 = 0.9f;
                m_setting.GetMDConfig();
                m_setting.GetSwO2Config();
                m_setting.GetRRConfig();
                m_setting.IsChannelSelectionFlag_SwO2 = true;
                m_setting.SetChannel_Selection_SwO2();
                UpdateChannelSelection(true);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SWO2 ViewSelect API = " + ex);
            }
        }

        /// <summary>
        /// API is used to initialize chart UI.
        /// </summary>
        public override void AppSelect()
        {
            try
            {
                int SLOT_EF_IR_RED_BLINK_EF_GREEN_RED_EF_IR_WRT_IR_REPLACE_REQ_Id = 1281;
                int SLOT_DF_IR_RED_BLINK_DF_GREEN_RED_DF_IR_WRT_IR_REPLACE_REQ_Id = 1282;
                try
                {
                    // The same BOM_ID mapping as ViewSelect, but without the axis, filter and
                    // channel setup.
                    if (uarttransferclass.BOM_ID == SLOT_EF_IR_RED_BLINK_EF_GREEN_RED_EF_IR_WRT_IR_REPLACE_REQ_Id)
                    {
                        UpdateSlotByConfig(SwO2Config.Config1);
                        m_setting.LoadedConfig = SwO2Config.Config1;
                    }
                    else if (uarttransferclass.BOM_ID == SLOT_DF_IR_RED_BLINK_DF_GREEN_RED_DF_IR_WRT_IR_REPLACE_REQ_Id)
                    {
                        UpdateSlotByConfig(SwO2Config.Config2);
                        m_setting.LoadedConfig = SwO2Config.Config2;
                    }
                    else
                    {
                        UpdateSlotByConfig(SwO2Config.Config3);
                        m_setting.LoadedConfig = SwO2Config.Config1;
                    }
                    // When the SwO2 algorithm is among the active multiview apps, the raw graph
                    // spans 2 columns and the algorithm panel fills the rest. Otherwise the graph
                    // takes all 3 columns.
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ALGO_SWO2))
                    {
                        ADPDGraphColumnSpan = 2;
                        IsAlgoVisible = Visibility.Visible;
                    }
                    else
                    {
                        ADPDGraphColumnSpan = 3;
                        IsAlgoVisible = Visibility.Collapsed;
                    }
                    // The SwO2 X axis selection is reset to 1 whenever the app is selected.
                    XAxisSelectionSwO2 = 1;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception in SWO2 ViewSelect API = " + ex);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AppSelect API = " + ex);
            }
        }

        /// <summary>
        /// API is used to initialize chart UI.
        /// </summary>
        public override void AppUnSelect()
        {
            try
            {
                // Layout is recomputed from the active-app dictionary, so unselecting another app
                // can give the raw graph its third column back.
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ALGO_SWO2))
                {
                    ADPDGraphColumnSpan = 2;
                    IsAlgoVisible = Visibility.Visible;
                }
                else
                {
                    ADPDGraphColumnSpan = 3;
                    IsAlgoVisible = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AppSelect API = " + ex);
            }
        }

        /// <summary>
        /// API is use when user select start button on UI.
        /// </summary>
        public override void OnStart()
        {
            try
            {
                {
                    // A new zero-filled buffer is allocated on each start, sized from the current
                    // Rolling_Buffer_Size, so a size change takes effect on the next start.
                    buffer = new double[m_setting.Rolling_Buffer_Size];
                    XAxisScaleEnabledSwO2 = false;
                    IsStartInitiated = true;
                    IsAlgoStatusInitiated = false;
                    UpdateSlotSelectionControl(true);
                    RRValue = "";

                    // The SwO2 LCFG is written only when NAND flash mode is off.
                    if (uarttransferclass.Multiview_nandflash_enabled_state == false)
                    {
                        m_setting.Write_SwO2_LCFG();
                    }
                    RRStream = null;

                    // The UI-bound alert text, its colour and the RR status callback are updated
                    // together on the dispatcher.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        SwO2AlertFontColor = Brushes.Black;

                        AlertMessageSwO2 = "SwO2 Estimation is in progress";
                        m_setting.UpdateRR_Status?.Invoke("(BUFFERING)");
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStart API = " + ex);
            }
        }

        /// <summary>
        /// API is use when user select stop button on UI.
        /// </summary>
        public override void OnStop()
        {
            try
            {
                // UI-bound state is reset on the dispatcher, and both status brushes go back to
                // gray.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    XAxisScaleEnabledSwO2 = true;
                    IsStartInitiated = false;
                    IsAlgoStatusInitiated = false;
                    SwO2_TriggerTime = "--";
                    AlertMessageSwO2 = "";
                    MotionStatus_Brush = Brushes.Gray;
                    SignalStatus_Brush = Brushes.Gray;
                });

                // Both timers are stopped, so no countdown or alert update arrives after stop.
                TriggerTimer.Stop();
                AlertMessageTimer.Stop();
                UpdateSlotSelectionControl(false);
                UpdateChannelSelection(false);

                // Only the timestamp trackers and filterIndex are zeroed here. Chart series, value
                // caches such as Previous_SwO2, and counters are left for ResetParams.
                Previous_TS = 0;
                Previous_TS_MD = 0;
                Previous_TS_SWO2 = 0;
                Previous_TS_ADXL = 0;

                timeStamp = 0;
                timeStamp_MD = 0;
                timeStamp_SWO2 = 0;
                timeStamp_ADXL = 0;

                filterIndex = 0;

                timeStamp_ADXL = 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStop API = " + ex);
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }
        }

        /// <summary>
        /// API is use for reset chart value in rolling buffer.
        /// </summary>
        public override void ResetParams()
        {
            try
            {
                // The pending slot data queue is emptied before the series are cleared, so already
                // queued samples are not drawn into the freshly cleared charts.
                EmptyQueueValues<List<object>>(UsecaseDataHandler.slotDataQueue);

                // Each ChartValuesSlot*_ch* array must hold at least combinationCount entries, or
                // this loop throws and the rest of the reset is skipped.
                for (int i = 0; i < combinationCount; i++)
                {
                    ChartValuesSlotB_ch1[i].Clear();
                    ChartValuesSlotB_ch2[i].Clear();

                    ChartValuesSlotC_ch1[i].Clear();
                    ChartValuesSlotC_ch2[i].Clear();

                    ChartValuesSlotD_ch1[i].Clear();
                    ChartValuesSlotD_ch2[i].Clear();

                    ChartValuesSlotE_ch1[i].Clear();
                    ChartValuesSlotE_ch2[i].Clear();

                    ChartValuesSlotF_ch1[i].Clear();
                    ChartValuesSlotF_ch2[i].Clear();

                    ChartValuesSlotG_ch1[i].Clear();
                    ChartValuesSlotG_ch2[i].Clear();

                    ChartValuesSlotH_ch1[i].Clear();
                    ChartValuesSlotH_ch2[i].Clear();

                    ChartValuesSlotI_ch1[i].Clear();
                    ChartValuesSlotI_ch2[i].Clear();
                }

                ChartValuesROR.Clear();


                ChartValuesSWO2.Clear();
                ChartValuesSWO2_Invalid.Clear();
                ChartValuesMOTION.Clear();
                ChartValuesRR.Clear();
                ChartValuesRR_Invalid.Clear();
                ChartValues_Confidence.Clear();
                ChartValues_Confidence_Invalid.Clear();

                // The m_SWO2 plot counters restart at zero, so the next samples start the X axis
                // over.
                m_SWO2.x_counter = 0.0;
                m_SWO2.swo2_counter = 0.0;
                m_SWO2.sqi_counter = 0.0;
                m_SWO2.motion_counter = 0.0;

                Previous_TS = 0;
                Previous_TS_MD = 0;
                Previous_TS_SWO2 = 0;
                Previous_SwO2 = 0;
                Previous_Confidence = 0;
                Previous_RR = 0;
                Previous_TS_ADXL = 0;

                timeStamp = 0;
                timeStamp_MD = 0;
                timeStamp_SWO2 = 0;
                timeStamp_ADXL = 0;
                // The RoR timestamp restarts at 1, unlike the other timestamps, which restart at
                // 0.
                RoR_timestamp = 1;

                m_SWO2.SPO2_Percentage = "--";
                ConfidenceValue = "--";
                XAxisScaleEnabledSwO2 = true;
                EmptyQueueValues<List<object>>(UsecaseDataHandler.adxl_Queue);
                ChartValues_XData.Clear();
                ChartValues_YData.Clear();
                ChartValues_ZData.Clear();
                ChartValues_MagnitudeData.Clear();

                // The display callbacks are reset to "--", and the RR status is reset to an empty
                // string. Null callbacks are skipped.
                m_setting.UpdateSwO2?.Invoke("--");
                m_setting.UpdateConfidence?.Invoke("--");
                m_setting.UpdateRQI?.Invoke("--");
                m_setting.UpdateRR?.Invoke("--");
                m_setting.UpdateRR_Status?.Invoke("");

                Previous_TS = 0;
                timeStamp = 0;
                m_adxl.adxl_Counter = 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// API is use when user change the view type.
        /// </summary>
        public void UpdateViewType()
        {
            try
            {
                // Only the raw slot series are cleared. Algorithm series such as SwO2, RR and
                // confidence keep their points.
                for (int i = 0; i < combinationCount; i++)
                {
                    ChartValuesSlotB_ch1[i].Clear();
                    ChartValuesSlotB_ch2[i].Clear();

                    ChartValuesSlotC_ch1[i].Clear();
                    ChartValuesSlotC_ch2[i].Clear();

                    ChartValuesSlotD_ch1[i].Clear();
                    ChartValuesSlotD_ch2[i].Clear();

                    ChartValuesSlotE_ch1[i].Clear();
                    ChartValuesSlotE_ch2[i].Clear();

                    ChartValuesSlotF_ch1[i].Clear();
                    ChartValuesSlotF_ch2[i].Clear();

                    ChartValuesSlotG_ch1[i].Clear();
                    ChartValuesSlotG_ch2[i].Clear();

                    ChartValuesSlotH_ch1[i].Clear();
                    ChartValuesSlotH_ch2[i].Clear();

                    ChartValuesSlotI_ch1[i].Clear();
                    ChartValuesSlotI_ch2[i].Clear();
                }

                // The Y axis is recomputed after clearing, for the new view type.
                UpdateYAxis();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// API is use when user select pause button on UI.
        /// </summary>
        public override void OnPause()
        {
            try
            {
                // Pause toggles: it pauses from any other state, and a second call always resumes
                // to Start, whatever the state was before the pause.
                if (e_appState != ViewCommand.Paused)
                {
                    e_appState = ViewCommand.Paused;
                }
                else
                {
                    e_appState = ViewCommand.Start;

                    // On resume the raw slot series are emptied so pre-pause and post-pause points
                    // are not joined. Algorithm series are kept.
                    for (int i = 0; i < combinationCount; i++)
                    {
                        ChartValuesSlotB_ch1[i].Clear();
                        ChartValuesSlotB_ch2[i].Clear();

                        ChartValuesSlotC_ch1[i].Clear();
                        ChartValuesSlotC_ch2[i].Clear();

                        ChartValuesSlotD_ch1[i].Clear();
                        ChartValuesSlotD_ch2[i].Clear();

                        ChartValuesSlotE_ch1[i].Clear();
                        ChartValuesSlotE_ch2[i].Clear();

                        ChartValuesSlotF_ch1[i].Clear();
                        ChartValuesSlotF_ch2[i].Clear();

                        ChartValuesSlotG_ch1[i].Clear();
                        ChartValuesSlotG_ch2[i].Clear();

                        ChartValuesSlotH_ch1[i].Clear();
                        ChartValuesSlotH_ch2[i].Clear();

                        ChartValuesSlotI_ch1[i].Clear();
                        ChartValuesSlotI_ch2[i].Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// API is use to update filter values on UI.
        /// </summary>
        /// <param name="Status"></param>
        public void OnFilterChange(bool Status)
        {
            try
            {
                // Clearing this flag makes the biquad filters initialise again on the next
                // samples.
                isBiquadInitialized = false;
                for (int i = 0; i < slotcount; i++)
                {
                    // Each slot gets fresh CH1 and CH2 filters. The filter type and cutoffs are
                    // shared ref outputs, so the values from the last call are the ones kept.
                    CreateFilter_SingleSource(m_setting.SPO2_Filter, m_setting.SPO2_TapCount, m_setting.adpdSamplerate[m_setting.SpO2_SampleRateIndex], ref activeFilterInstSignalCH1_SPO2[i], ref e_filter_typeSPO2, ref lower_cutoffSPO2, ref higher_cutoffSPO2);
                    CreateFilter_SingleSource(m_setting.SPO2_Filter, m_setting.SPO2_TapCount, m_setting.adpdSamplerate[m_setting.SpO2_SampleRateIndex], ref activeFilterInstSignalCH2_SPO2[i], ref e_filter_typeSPO2, ref lower_cutoffSPO2, ref higher_cutoffSPO2);
                }
                // The axis labels reflect the filter type that was just built: "Amp" when no
                // filter is set, "Amp-Filtered" otherwise.
                if (e_filter_typeSPO2 == FILTER_PASSTYPE.NONE)
                {
                    m_SWO2.Y1AxisLabel = "Amp (Y1)";
                    m_SWO2.Y2AxisLabel = "Amp (Y2)";
                }
                else
                {
                    m_SWO2.Y1AxisLabel = "Amp-Filtered (Y1)";
                    m_SWO2.Y2AxisLabel = "Amp-Filtered (Y2)";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// API is use to get algo status bit for fault logging over UI.
        /// </summary>
        public override void GetAlgoStatus(PSMInfo lstval)
        {
        }

        /// <summary>
        /// API is use to transfer captured data to UI application.
        /// </summary>
        private void UDPtransferMultiSlot(List<ADPD4x00DataModel> lstdata, bool[] IsCH1Available, bool[] IsCH2Available, IntStatusData intrptStatus)
        {
            // The payload is laid out as: a slot bitmap byte per slot, 2 zero bytes, 2 zero bytes,
            // the sample doubles, and, when an interrupt is raised, 7 status doubles followed by 1
            // lead-on byte.
            byte[] packetdata = null;
            byte[] intStatus = null;
            double tempValue = 0;
            double gSensor = 0;
            double envTemp = 0;
            double ambientLight = 0;

            List<string> InputLst = new List<string>();
            selectedSlotData = new List<double>();
            List<double> intData = new List<double>();
            // Only the timestamp of the first slot with any available channel is used, as the
            // single leading double.
            for (int i = 0; i < spO2SlotCount; i++)
            {
                if (IsCH1Available[i] || IsCH2Available[i])
                {
                    selectedSlotData.Add(lstdata[i].TimeStamp);
                    break;
                }
            }

            // Signals are added in slot order, CH1 before CH2. For example, with CH1 and CH2 in
            // slot 0 and CH1 in slot 2, the data is the timestamp, s0ch1, s0ch2 and s2ch1.
            for (int i = 0; i < spO2SlotCount; i++)
            {
                if (IsCH1Available[i])
                {
                    selectedSlotData.Add(lstdata[i].CH1_data.Signal);

                }
                if (IsCH2Available[i])
                {
                    selectedSlotData.Add(lstdata[i].CH2_data.Signal);

                }
            }
            // When no channel is available, nothing is sent, so a packet always has at least a
            // timestamp.
            if (selectedSlotData.Count == 0)
            {
                return;
            }
            // Three zero-valued trailing doubles are appended. In the example above, that gives 7
            // doubles in total.
            selectedSlotData.Add(tempValue);
            selectedSlotData.Add(gSensor);
            selectedSlotData.Add(envTemp);

            byte[] slotInfo = new byte[maxSlotCount];
            // In each slot's byte, bit 0 marks CH1 and bit 1 marks CH2. In the example,
            // slotInfo[0] is 0b11 and slotInfo[2] is 0b01.
            for (int i = 0; i < spO2SlotCount; i++)
            {
                if (IsCH1Available[i])
                {
                    Set(ref slotInfo, 0, i);
                }
                if (IsCH2Available[i])
                {
                    Set(ref slotInfo, 1, i);
                }

            }
            byte[] unitInfoBytes = new byte[2];
            byte[] hexdata = new byte[2];

            int bytecount = 0;
            bytecount = selectedSlotData.Count * doubleSize;
            packetdata = new byte[bytecount];
            for (int i = 0; i < selectedSlotData.Count; i++)
            {
                // Each value is copied as doubleSize bytes in BitConverter's machine byte order,
                // back to back with no separators.
                Array.Copy(BitConverter.GetBytes(selectedSlotData[i]), 0, packetdata, i * doubleSize, doubleSize);
            }


            byte[] leadONinfo = new byte[1];
            if (intrptStatus.isInterruptRaised)
            {
                intData.Add(intrptStatus.intStatus_data);
                intData.Add(intrptStatus.intStatus_lv0);
                intData.Add(intrptStatus.intStatus_lv1);
                intData.Add(intrptStatus.intStatus_seq);
                intData.Add(intrptStatus.intStatus_timestamp);
                intData.Add(intrptStatus.intStatus_ts1);
                intData.Add(intrptStatus.intStatus_ts2);

                // Bit 0 of the single lead-on byte is set only when leads-on was detected.
                // Otherwise the byte is 0.
                if (intrptStatus.isLeadsONdetected)
                {
                    Set(ref leadONinfo, 0, 0);
                }
                int bytecount1 = 0;
                bytecount1 = intData.Count * 8;
                intStatus = new byte[bytecount1];
                for (int i = 0; i < intData.Count; i++)
                {
                    Array.Copy(BitConverter.GetBytes(intData[i]), 0, intStatus, i * doubleSize, doubleSize);
                }
            }
            // intStatus stays null when no interrupt was raised, which makes concatData leave out
            // both the interrupt doubles and the lead-on byte.
            byte[] sentData = concatData(slotInfo, unitInfoBytes, hexdata, packetdata, intStatus, leadONinfo);

            if (selectedSlotData.Count != 0)
            {
                m_udp?.SendPacketThroughUDP(sentData, ambientLight, DataFormat.FLOAT, ViewHeader.MULTIVIEW, numOfSample);
            }
        }

        /// <summary>
        /// Parses every string as a double and returns the largest, truncated to int. For example,
        /// "100", "500.7" and "25" give 500. An empty list or an all-negative list gives 0, and a
        /// parse failure is logged and also gives 0.
        /// </summary>
        public int Calculate_HighDataRate(List<string> samplerates)
        {
            int DataRate = 0;
            try
            {
                string[] myArray = samplerates.ToArray();
                // double.Parse uses the current culture, so decimal separators must match it.
                double[] vs = Array.ConvertAll(myArray, double.Parse);
                Array.Sort(vs);
                Array.Reverse(vs);
                double max_value = 0;
                for (int j = 0; j < vs.Length; j++)
                {
                    if (max_value < vs[j])
                    {
                        max_value = vs[j];
                    }

                }
                DataRate = (int)max_value;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Calculate_HighDataRate API: " + ex.Message);
            }
            return DataRate;
        }

        /// <summary>
        /// Sets bit pos of the byte at index with OR. For example, Set(ref b, 4, 0) turns b[0] from
        /// 0x01 into 0x11. An index outside the array throws.
        /// </summary>
        public static void Set(ref byte[] aByte, int pos, int index)
        {
            aByte[index] = (byte)(aByte[index] | (1 << pos));
        }
        /// <summary>
        /// Clears bit pos of the byte at index with AND-NOT, leaving the other bits unchanged.
        /// </summary>
        public static void Clear(ref byte[] aByte, int pos, int index)
        {
            aByte[index] = (byte)(aByte[index] & ~(1 << pos));
        }

        /// <summary>
        /// Joins the parts in the fixed order slotInfo, viewInfo, unitInfo, Data, then interrupt
        /// data and leadONinfo. leadONinfo must not be null whenever intrptData is not null.
        /// </summary>
        public byte[] concatData(byte[] slotInfo, byte[] viewInfo, byte[] unitInfo, byte[] Data, byte[] intrptData, byte[] leadONinfo)
        {
            int intrptlength = 0;
            int leadONinfolength = 0;
            if (intrptData != null)
            {
                intrptlength = intrptData.Length;
                leadONinfolength = leadONinfo.Length;
            }
            // This pre-sized array is replaced by the stream contents on success. If writing
            // fails, the zero-filled array of the expected length is returned.
            byte[] IRcurrentcode_adperrorcode = new byte[slotInfo.Length + viewInfo.Length + unitInfo.Length + Data.Length + intrptlength + leadONinfolength];
            try
            {
                using (var stream = new MemoryStream())
                {
                    stream.Write(slotInfo, 0, slotInfo.Length);
                    stream.Write(viewInfo, 0, viewInfo.Length);
                    stream.Write(unitInfo, 0, unitInfo.Length);
                    stream.Write(Data, 0, Data.Length);

                    if (intrptData != null)
                    {
                        stream.Write(intrptData, 0, intrptData.Length);
                        stream.Write(leadONinfo, 0, leadONinfo.Length);
                    }
                    IRcurrentcode_adperrorcode = stream.ToArray();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($" Error in concat byte array = {ex}");
            }
            return IRcurrentcode_adperrorcode;
        }

        /// <summary>
        /// Returns one byte with bit 0 always set and bit 4 set when an interrupt was raised,
        /// giving 0x01 or 0x11. It returns null only if an exception occurs.
        /// </summary>
        public byte[] viewInfo(bool is_intrp_raised)
        {
            byte[] viewInfoByte = new byte[1];
            try
            {
                Set(ref viewInfoByte, 0, 0);
                if (is_intrp_raised)
                {
                    Set(ref viewInfoByte, 4, 0);
                }
                return viewInfoByte;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error in m2m_PM_SYS_COMMAND_SET_DATE_TIME_REQ() = {ex}");
            }
            return null;
        }

        /// <summary>
        /// Returns two zero bytes.
        /// </summary>
        public byte[] unitInfo()
        {
            byte[] unitInfoBytes = new byte[2];
            return unitInfoBytes;
        }

        /// <summary>
        /// API is use to calculate ODR rate on UI.
        /// </summary>
        public override void ODRCalculation(bool isStart)
        {
            try
            {
                // The flag is set before the counting task starts, so the task sees the current
                // value when it begins.
                IsCalculateODR_TaskAlive = isStart;
                if (isStart)
                {
                    // The task is started and not awaited, so exceptions inside StartOdRCount are
                    // not caught here.
                    Task.Run(() => StartOdRCount());
                }
                // The measurement is reset on both start and stop, right after the task may have
                // been launched.
                Reset_ODRMeasurement();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ODRCalculation : " + ex.Message);
            }
        }

        #endregion
    }
}
