/*
 * Turns the multiview data handler's records into chart points for the SwO2 window and keeps the
 * controls that steer them. UpdateGraphView passes all slot records of a batch to UpdateSlotGraphs
 * at one shared x step. That method filters each channel, adds it to the chart of the current
 * group and sends the batch over UDP. UpdateGraphView then handles ADXL, SwO2, MD and RR records
 * one by one, each with its own counter. The x-axis and rolling-buffer handlers read m_setting and
 * SPO2_SampleFreq to size the window in samples or seconds, and they empty the slot charts when
 * the unit changes. SlotCharts and SlotChecked list slots B..I in the same order, so their
 * positions line up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Analog.Generic;
using DataHandler.Util;
using MultiviewApp.Util;
using FILTER_PASSTYPE = MultimodeView_APP.ViewModel.FILTER_PASSTYPE;

namespace MultiviewApp.ViewModel
{
    /// <summary>
    /// The part of the SwO2 view model the other SWO2_ViewModel files call: the slot and channel controls, the status
    /// and layout properties, the slot of an index, the settings' handlers of the SwO2 graph (rolling buffer, x axis,
    /// y axis, recalibration), the slots a board configuration selects, and the graph update (the slot records, ADXL,
    /// SwO2, MD and RR records of the multiview data handler turned into chart points).
    /// </summary>
    public partial class SWO2_ViewModel
    {
        /// <summary>
        /// Used for every zero test below. With doubles the comparison is exact, so 0.0001 counts
        /// as nonzero and does not take a fallback.
        /// </summary>
        const int THRESHOLD_VALUE_ZERO = 0;

        /// <summary>The SpO2 slots' sample rate (Hz), for the seconds axis.</summary>
        double SPO2_SampleFreq = 50;

        /// <summary>
        /// Nullable so that a check box can be three-state. The value goes unchanged through
        /// SlotChecked into AddToChartValue. Names are passed as string literals, so renaming a
        /// property means changing its string too.
        /// </summary>
        public bool? Is_B_CH1_Checked { get { return _b1_Checked; } set { _b1_Checked = value; OnPropertyChanged("Is_B_CH1_Checked"); } }
        public bool Is_B_CH1_Enabled { get { return _b1_Enabled; } set { _b1_Enabled = value; OnPropertyChanged("Is_B_CH1_Enabled"); } }
        public bool? Is_B_CH2_Checked { get { return _b2_Checked; } set { _b2_Checked = value; OnPropertyChanged("Is_B_CH2_Checked"); } }
        public bool Is_B_CH2_Enabled { get { return _b2_Enabled; } set { _b2_Enabled = value; OnPropertyChanged("Is_B_CH2_Enabled"); } }
        public bool? Is_C_CH1_Checked { get { return _c1_Checked; } set { _c1_Checked = value; OnPropertyChanged("Is_C_CH1_Checked"); } }
        public bool Is_C_CH1_Enabled { get { return _c1_Enabled; } set { _c1_Enabled = value; OnPropertyChanged("Is_C_CH1_Enabled"); } }
        public bool? Is_C_CH2_Checked { get { return _c2_Checked; } set { _c2_Checked = value; OnPropertyChanged("Is_C_CH2_Checked"); } }
        public bool Is_C_CH2_Enabled { get { return _c2_Enabled; } set { _c2_Enabled = value; OnPropertyChanged("Is_C_CH2_Enabled"); } }
        public bool? Is_D_CH1_Checked { get { return _d1_Checked; } set { _d1_Checked = value; OnPropertyChanged("Is_D_CH1_Checked"); } }
        public bool Is_D_CH1_Enabled { get { return _d1_Enabled; } set { _d1_Enabled = value; OnPropertyChanged("Is_D_CH1_Enabled"); } }
        public bool? Is_D_CH2_Checked { get { return _d2_Checked; } set { _d2_Checked = value; OnPropertyChanged("Is_D_CH2_Checked"); } }
        public bool Is_D_CH2_Enabled { get { return _d2_Enabled; } set { _d2_Enabled = value; OnPropertyChanged("Is_D_CH2_Enabled"); } }
        public bool? Is_E_CH1_Checked { get { return _e1_Checked; } set { _e1_Checked = value; OnPropertyChanged("Is_E_CH1_Checked"); } }
        public bool Is_E_CH1_Enabled { get { return _e1_Enabled; } set { _e1_Enabled = value; OnPropertyChanged("Is_E_CH1_Enabled"); } }
        public bool? Is_E_CH2_Checked { get { return _e2_Checked; } set { _e2_Checked = value; OnPropertyChanged("Is_E_CH2_Checked"); } }
        public bool Is_E_CH2_Enabled { get { return _e2_Enabled; } set { _e2_Enabled = value; OnPropertyChanged("Is_E_CH2_Enabled"); } }
        public bool? Is_F_CH1_Checked { get { return _f1_Checked; } set { _f1_Checked = value; OnPropertyChanged("Is_F_CH1_Checked"); } }
        public bool Is_F_CH1_Enabled { get { return _f1_Enabled; } set { _f1_Enabled = value; OnPropertyChanged("Is_F_CH1_Enabled"); } }
        public bool? Is_F_CH2_Checked { get { return _f2_Checked; } set { _f2_Checked = value; OnPropertyChanged("Is_F_CH2_Checked"); } }
        public bool Is_F_CH2_Enabled { get { return _f2_Enabled; } set { _f2_Enabled = value; OnPropertyChanged("Is_F_CH2_Enabled"); } }
        public bool? Is_G_CH1_Checked { get { return _g1_Checked; } set { _g1_Checked = value; OnPropertyChanged("Is_G_CH1_Checked"); } }
        public bool Is_G_CH1_Enabled { get { return _g1_Enabled; } set { _g1_Enabled = value; OnPropertyChanged("Is_G_CH1_Enabled"); } }
        public bool? Is_G_CH2_Checked { get { return _g2_Checked; } set { _g2_Checked = value; OnPropertyChanged("Is_G_CH2_Checked"); } }
        public bool Is_G_CH2_Enabled { get { return _g2_Enabled; } set { _g2_Enabled = value; OnPropertyChanged("Is_G_CH2_Enabled"); } }
        public bool? Is_H_CH1_Checked { get { return _h1_Checked; } set { _h1_Checked = value; OnPropertyChanged("Is_H_CH1_Checked"); } }
        public bool Is_H_CH1_Enabled { get { return _h1_Enabled; } set { _h1_Enabled = value; OnPropertyChanged("Is_H_CH1_Enabled"); } }
        public bool? Is_H_CH2_Checked { get { return _h2_Checked; } set { _h2_Checked = value; OnPropertyChanged("Is_H_CH2_Checked"); } }
        public bool Is_H_CH2_Enabled { get { return _h2_Enabled; } set { _h2_Enabled = value; OnPropertyChanged("Is_H_CH2_Enabled"); } }
        public bool? Is_I_CH1_Checked { get { return _i1_Checked; } set { _i1_Checked = value; OnPropertyChanged("Is_I_CH1_Checked"); } }
        public bool Is_I_CH1_Enabled { get { return _i1_Enabled; } set { _i1_Enabled = value; OnPropertyChanged("Is_I_CH1_Enabled"); } }
        public bool? Is_I_CH2_Checked { get { return _i2_Checked; } set { _i2_Checked = value; OnPropertyChanged("Is_I_CH2_Checked"); } }
        public bool Is_I_CH2_Enabled { get { return _i2_Enabled; } set { _i2_Enabled = value; OnPropertyChanged("Is_I_CH2_Enabled"); } }
        public bool? Is_SQI_Checked { get { return _sqi_Checked; } set { _sqi_Checked = value; OnPropertyChanged("Is_SQI_Checked"); } }
        /// <summary>
        /// Is_MOTION_Checked and Is_RR_Checked are passed to AddToChartValueCustomized as they are,
        /// as the show flag of their charts.
        /// </summary>
        public bool? Is_MOTION_Checked { get { return _motion_Checked; } set { _motion_Checked = value; OnPropertyChanged("Is_MOTION_Checked"); } }
        public bool? Is_RR_Checked { get { return _rr_Checked; } set { _rr_Checked = value; OnPropertyChanged("Is_RR_Checked"); } }
        /// <summary>
        /// Plain bools for the ADXL axes and the magnitude. Each one is the show flag of its own
        /// chart in UpdateGraphView.
        /// </summary>
        public bool Is_XAxis_Checked { get { return _xValue_Checked; } set { _xValue_Checked = value; OnPropertyChanged("Is_XAxis_Checked"); } }
        public bool Is_YAxis_Checked { get { return _yValue_Checked; } set { _yValue_Checked = value; OnPropertyChanged("Is_YAxis_Checked"); } }
        public bool Is_ZAxis_Checked { get { return _zValue_Checked; } set { _zValue_Checked = value; OnPropertyChanged("Is_ZAxis_Checked"); } }
        public bool Is_Magnitude_Checked { get { return _MagnitudeValue_Checked; } set { _MagnitudeValue_Checked = value; OnPropertyChanged("Is_Magnitude_Checked"); } }
        /// <summary>
        /// Set from each MD record: red for a nonzero motion status and green for zero.
        /// </summary>
        public SolidColorBrush MotionStatus_Brush { get { return motionStatusBrush; } set { motionStatusBrush = value; OnPropertyChanged("MotionStatus_Brush"); } }
        public SolidColorBrush SignalStatus_Brush { get { return signalStatusBrush; } set { signalStatusBrush = value; OnPropertyChanged("SignalStatus_Brush"); } }
        public Brush TriggerFontColor { get { return _triggerfontColor; } set { _triggerfontColor = value; OnPropertyChanged("TriggerFontColor"); } }
        public string SwO2_TriggerTime { get { return _swo2TriggerTime; } set { _swo2TriggerTime = value; OnPropertyChanged("SwO2_TriggerTime"); } }
        public int ADPDGraphColumnSpan { get { return _ADPDGraphColumnSpan; } set { _ADPDGraphColumnSpan = value; OnPropertyChanged("ADPDGraphColumnSpan"); } }
        public Visibility IsAlgoVisible { get { return _isAlgoVisible; } set { _isAlgoVisible = value; OnPropertyChanged("IsAlgoVisible"); } }
        public int XAxisSelectionSwO2 { get { return _XAxisSelection; } set { _XAxisSelection = value; OnPropertyChanged("XAxisSelectionSwO2"); } }
        public bool XAxisScaleEnabledSwO2 { get { return _XAxisEnabled; } set { _XAxisEnabled = value; OnPropertyChanged("XAxisScaleEnabledSwO2"); } }

        /// <summary>The slot of a slot index (0 slot A .. 11 slot L); SLOT_INVALID past them.</summary>
        SlotType GetSlot(int slotIndex)
        {
            // Adds the index to SLOT_A, so 3 gives the enum value three past SLOT_A. Negative
            // indices and anything from MAX_SLOT up give SLOT_INVALID instead of an out-of-range
            // enum value.
            return slotIndex >= 0 && slotIndex < MAX_SLOT ? SlotType.SLOT_A + slotIndex : SlotType.SLOT_INVALID;
        }

        /// <summary>Selects the channels the configuration's slot table names (CH1/CH2 selection), the others unselected; Config3 has no table: the slots stay as the board's settings set them.</summary>
        void UpdateSlotByConfig(SwO2Config config)
        {
            // Config3 returns before any slot is touched, so the current selections stay as they
            // are.
            if (config == SwO2Config.Config3)
                return;
            // There are four tables. The config chooses alternate or default, and a BLE connection
            // chooses the BLE version of either. Every config other than Alternate, apart from the
            // Config3 case above, uses a default table.
            Dictionary<ChannelType, List<SlotType>> table = config == SwO2Config.Alternate
                ? (uarttransferclass.is_BLE_connected ? dic_BLE_AlternateConfigSlots : dic_AlternateConfigSlots)
                : (uarttransferclass.is_BLE_connected ? dic_BLE_DefaultConfigSlots : dic_DefaultConfigSlots);
            List<SlotType> ch1, ch2;
            // A missing channel key leaves the list null, which the loop treats as no slot
            // selected for that channel.
            table.TryGetValue(ChannelType.CHANNEL_1, out ch1);
            table.TryGetValue(ChannelType.CHANNEL_2, out ch2);
            // Steps the enum from SLOT_B through SLOT_I inclusive and sets both channels of every
            // slot, so earlier choices do not survive. For example, if CHANNEL_1 lists only
            // SLOT_C, then C's CH1 is selected and every other CH1 in the range is cleared.
            for (SlotType slot = SlotType.SLOT_B; slot <= SlotType.SLOT_I; slot++)
            {
                Select_Slots_Control(slot, ChannelType.CHANNEL_1, ch1 != null && ch1.Contains(slot));
                Select_Slots_Control(slot, ChannelType.CHANNEL_2, ch2 != null && ch2.Contains(slot));
            }
        }

        /// <summary>The settings' SwO2 axes on the SwO2 graph.</summary>
        void UpdateYAxis()
        {
            // Copies the x separator along with the y-axis values. All four are taken as set, with
            // no check that the minimum lies below the maximum.
            m_SWO2.X_AxisSeparator_SWO2 = m_setting.X_AxisSeparator_SWO2;
            m_SWO2.Y_AxisSeparator_SWO2 = m_setting.Y_AxisSeparator_SWO2;
            m_SWO2.Y_Axis_MinValue_SWO2 = m_setting.Y_Axis_MinValue_SWO2;
            m_SWO2.Y_Axis_MaxValue_SWO2 = m_setting.Y_Axis_MaxValue_SWO2;
        }

        /// <summary>A new SpO2 sample rate: kept for the seconds axis; in seconds the window is resized and the slot graphs emptied (as its ADXL counterpart).</summary>
        void UpdateRollingBufferSize(double sampleRate)
        {
            // Rates of zero or below leave the previous rate in place (50 at start), which keeps
            // the divisor of the seconds axis nonzero.
            if (sampleRate > THRESHOLD_VALUE_ZERO)
                SPO2_SampleFreq = sampleRate;
            if (m_setting.XAxisSelection == (int)X_AXIS_STATUS.SECONDS)
            {
                // The window length falls back in order: SecondsCount if nonzero, else
                // GetRollingPlotValue() if nonzero, else 3. For example, SecondsCount 0 with a
                // rolling-plot value of 5 gives 5 seconds.
                int seconds = m_setting.SecondsCount != THRESHOLD_VALUE_ZERO ? m_setting.SecondsCount : GetRollingPlotValue() != THRESHOLD_VALUE_ZERO ? GetRollingPlotValue() : 3;
                changeRollingBufferSizeTimeScale(seconds, SPO2_SampleFreq);
                // ClearSlotCharts walks every slot array, and slot B's CH1 array is the test that
                // the arrays have been created. If it is null, the clear is skipped.
                if (ChartValuesSlotB_ch1 != null)
                    ClearSlotCharts();
            }
        }

        /// <summary>A new SpO2 window: samples as given (0 ignored), seconds converted (0: the rolling-plot setting, else 3 s).</summary>
        void UpdateRollingBuffer(double rollingBuffer)
        {
            if (m_setting.XAxisSelection == (int)X_AXIS_STATUS.SAMPLES)
            {
                // In samples mode a zero leaves the old window size unchanged.
                if (rollingBuffer != THRESHOLD_VALUE_ZERO)
                    SPO2_RollingBufferSize = rollingBuffer;
            }
            else
            {
                // The cast cuts seconds to whole numbers, so 2.9 becomes 2. A zero uses the
                // rolling-plot value and then 3, without trying SecondsCount.
                int seconds = rollingBuffer != THRESHOLD_VALUE_ZERO ? (int)rollingBuffer : GetRollingPlotValue() != THRESHOLD_VALUE_ZERO ? GetRollingPlotValue() : 3;
                // Unlike UpdateRollingBufferSize, this leaves the slot charts as they are.
                changeRollingBufferSizeTimeScale(seconds, SPO2_SampleFreq);
            }
        }

        /// <summary>The SpO2 x axis in samples or seconds: its spacing, label and window together (as its ADXL counterpart).</summary>
        void UpdateXAxis(int status)
        {
            if (status == (int)X_AXIS_STATUS.SAMPLES)
            {
                // Grid line every 50 samples. The window is SampleCount taken as it is, with no
                // zero fallback.
                m_SWO2.X_AxisSeparator = 50;
                m_SWO2.X_AxisLabel = "Samples";
                SPO2_RollingBufferSize = m_setting.SampleCount;
            }
            else
            {
                // Grid line every half second. SecondsCount goes straight to the time-scale
                // change, here without the zero fallback the buffer handlers use.
                m_SWO2.X_AxisSeparator = 0.5;
                m_SWO2.X_AxisLabel = "Seconds";
                changeRollingBufferSizeTimeScale(m_setting.SecondsCount, SPO2_SampleFreq);
            }
            // Points already plotted carry x values in the old unit, so all slot charts are
            // emptied whenever the axis is switched.
            ClearSlotCharts();
        }

        /// <summary>Recalibration: the graphs and results start again, the trigger countdown from its start.</summary>
        void UpdateReCalibration()
        {
            // ResetParams runs first and triggerTimeDec is set after it, so the countdown starts
            // from BIT_POSITION_15 whatever ResetParams leaves behind.
            ResetParams();
            triggerTimeDec = BIT_POSITION_15;
        }

        void ClearSlotCharts()
        {
            // Clears every group's chart on both channels, not only the current group, so no stale
            // points remain in a group the user switches to later.
            foreach (var values in SlotCharts(1).Concat(SlotCharts(2)))
                foreach (var chart in values)
                    chart.Clear();
        }

        /// <summary>The chart values of slots B..I of one channel, in slot order.</summary>
        LiveCharts.ChartValues<DataPlotModel>[][] SlotCharts(int channel)
        {
            // Each element is one slot's per-group chart array, with index 0 for slot B through 7
            // for slot I, and UpdateSlotGraphs indexes it as [slot][group]. A new array is built
            // on every call, so it always reflects the current fields.
            return channel == 1
                ? new[] { ChartValuesSlotB_ch1, ChartValuesSlotC_ch1, ChartValuesSlotD_ch1, ChartValuesSlotE_ch1, ChartValuesSlotF_ch1, ChartValuesSlotG_ch1, ChartValuesSlotH_ch1, ChartValuesSlotI_ch1 }
                : new[] { ChartValuesSlotB_ch2, ChartValuesSlotC_ch2, ChartValuesSlotD_ch2, ChartValuesSlotE_ch2, ChartValuesSlotF_ch2, ChartValuesSlotG_ch2, ChartValuesSlotH_ch2, ChartValuesSlotI_ch2 };
        }

        bool?[] SlotChecked(int channel)
        {
            // Uses the same slot order as SlotCharts, so index n means the same slot in both. The
            // bool? values are copied at call time and do not track later changes.
            return channel == 1
                ? new[] { Is_B_CH1_Checked, Is_C_CH1_Checked, Is_D_CH1_Checked, Is_E_CH1_Checked, Is_F_CH1_Checked, Is_G_CH1_Checked, Is_H_CH1_Checked, Is_I_CH1_Checked }
                : new[] { Is_B_CH2_Checked, Is_C_CH2_Checked, Is_D_CH2_Checked, Is_E_CH2_Checked, Is_F_CH2_Checked, Is_G_CH2_Checked, Is_H_CH2_Checked, Is_I_CH2_Checked };
        }

        /// <summary>
        /// The multiview data handler's records into the graphs: a slot record (slots B..I) adds its channels' signals,
        /// filtered when a filter is chosen, to the slot's charts of the current grouping (a channel unchecked empties its
        /// chart) and goes out over UDP when UDP streaming is on; ADXL records add X, Y, Z and the magnitude; SwO2, MD and
        /// RR records add the algorithm's values and show them. The x value counts samples, or seconds at the sample rate.
        /// </summary>
        public override void UpdateGraphView(List<object> lstdata, AppName appName)
        {
            try
            {
                // Slot records are pulled out and plotted as one batch before the loop, wherever
                // they sit in the list, so they share one x step. The loop below passes over them
                // because none of its type tests match.
                var slots = lstdata.OfType<ADPD4x00DataModel>().ToList();
                if (slots.Count > 0)
                    UpdateSlotGraphs(slots);
                foreach (object record in lstdata)
                {
                    if (record is ADXLStreamData)
                    {
                        adxlData = (ADXLStreamData)record;
                        // x is taken before the counter steps, so the first point sits at 0. For
                        // example, a counter of 100 with a rate of 50 gives x 2 in seconds mode
                        // and 100 in samples mode. All four ADXL charts share that x.
                        double x = m_setting.XAxisSelection == (int)X_AXIS_STATUS.SECONDS ? m_adxl.adxl_Counter / ADXL_SampleFreq : m_adxl.adxl_Counter;
                        m_adxl.adxl_Counter++;
                        AddToChartValueCustomized(ChartValues_XData, adxlData.xData, x, Is_XAxis_Checked, ADXL_RollingBufferSize);
                        AddToChartValueCustomized(ChartValues_YData, adxlData.yData, x, Is_YAxis_Checked, ADXL_RollingBufferSize);
                        AddToChartValueCustomized(ChartValues_ZData, adxlData.zData, x, Is_ZAxis_Checked, ADXL_RollingBufferSize);
                        // The cast makes each product a double, so large integer readings cannot
                        // overflow. For example, readings 3, 4 and 12 give a magnitude of 13.
                        double magnitude = Math.Sqrt((double)adxlData.xData * adxlData.xData + (double)adxlData.yData * adxlData.yData + (double)adxlData.zData * adxlData.zData);
                        AddToChartValueCustomized(ChartValues_MagnitudeData, magnitude, x, Is_Magnitude_Checked, ADXL_RollingBufferSize);
                    }
                    else if (record is SWO2StreamData)
                    {
                        SwO2Stream = (SWO2StreamData)record;
                        // SwO2 is always plotted (its flag is fixed to true), and its counter
                        // steps after use. The text shows one decimal, so 97.26 is shown as 97.3.
                        AddToChartValueCustomized(ChartValuesSWO2, SwO2Stream.swo2, m_SWO2.swo2_counter++, true, SWO2_RollingBufferSize);
                        SwO2Value = SwO2Stream.swo2.ToString("F1");
                        Previous_SwO2 = SwO2Stream.swo2;
                    }
                    else if (record is MDStreamData)
                    {
                        MDStream = (MDStreamData)record;
                        AddToChartValueCustomized(ChartValuesMOTION, MDStream.motionstatus, m_SWO2.motion_counter++, Is_MOTION_Checked, SWO2_RollingBufferSize);
                        MotionStatus_Brush = MDStream.motionstatus != 0 ? Brushes.Red : Brushes.Green;
                    }
                    else if (record is RRStreamData)
                    {
                        RRStream = (RRStreamData)record;
                        AddToChartValueCustomized(ChartValuesRR, RRStream.rr, m_SWO2.sqi_counter++, Is_RR_Checked, SWO2_RollingBufferSize);
                        RRValue = RRStream.rr.ToString("F1");
                        // The null-conditional invoke skips each callback that is not assigned.
                        // RQI is formatted the same way but is only passed on, never stored.
                        m_setting.UpdateRR?.Invoke(RRValue);
                        m_setting.UpdateRQI?.Invoke(RRStream.rqi.ToString("F1"));
                        Previous_RR = RRStream.rr;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the batch here. Records after the failing one are not plotted,
                // and the error goes only to the console.
                Console.WriteLine("Exception in SWO2 UpdateGraphView API = " + ex);
            }
        }

        void UpdateSlotGraphs(List<ADPD4x00DataModel> slots)
        {
            // The current group chooses which chart of each slot receives the point. The charts of
            // the other groups are left untouched.
            int group = (int)m_SWO2.SWO2_GROUP;
            // One x per call: every slot record in the batch gets the same x, and the counter
            // steps once however many records arrive.
            double x = m_setting.XAxisSelection == (int)X_AXIS_STATUS.SECONDS ? m_SWO2.x_counter / SPO2_SampleFreq : m_SWO2.x_counter;
            m_SWO2.x_counter++;
            var ch1Charts = SlotCharts(1);
            var ch2Charts = SlotCharts(2);
            var ch1Checked = SlotChecked(1);
            var ch2Checked = SlotChecked(2);
            // the UDP packet's places: slots B..I, with the channels each record has
            var perSlot = new List<ADPD4x00DataModel>(new ADPD4x00DataModel[spO2SlotCount]);
            for (int i = 0; i < spO2SlotCount; i++)
            {
                // The flags are reset on every call so they describe this batch only. They go to
                // UDPtransferMultiSlot to mark which channels are present.
                IsCH1Available[i] = false;
                IsCH2Available[i] = false;
            }
            foreach (var record in slots)
            {
                // Slot_UID 1 lands at index 0, the slot B entry. Records whose UID falls outside
                // 1..spO2SlotCount are skipped rather than throwing.
                int index = record.Slot_UID - 1;
                if (index < 0 || index >= spO2SlotCount)
                    continue;
                double ch1 = record.CH1_data.Signal, ch2 = record.CH2_data.Signal;
                // Each slot and channel has its own filter instance, so filter state never mixes
                // between slots. A missing instance leaves the raw value.
                if (e_filter_typeSPO2 != FILTER_PASSTYPE.NONE)
                {
                    if (activeFilterInstSignalCH1_SPO2[index] != null)
                        ch1 = activeFilterInstSignalCH1_SPO2[index].ProcessSample(ch1);
                    // CH2 is filtered only when the record has it enabled, so a disabled channel's
                    // filter does not advance on unused data.
                    if (activeFilterInstSignalCH2_SPO2[index] != null && record.isCh2Enabled)
                        ch2 = activeFilterInstSignalCH2_SPO2[index].ProcessSample(ch2);
                }
                // CH1 is added for every valid record, CH2 only when enabled, and the slot's check
                // value is passed along with each point.
                AddToChartValue(ch1Charts[index][group], ch1, x, ch1Checked[index]);
                IsCH1Available[index] = true;
                if (record.isCh2Enabled)
                {
                    AddToChartValue(ch2Charts[index][group], ch2, x, ch2Checked[index]);
                    IsCH2Available[index] = true;
                }
                // perSlot was built from a null-filled array rather than a capacity, so it already
                // holds one place per slot and this indexed set works. A later record with the
                // same UID overwrites the earlier one.
                perSlot[index] = record;
            }
            // The packet is sent only while UDP streaming is on. Slots with no record in this
            // batch are sent as null places.
            if (uarttransferclass.is_UDPstreamEnable)
                UDPtransferMultiSlot(perSlot, IsCH1Available, IsCH2Available, intStatusData);
        }
    }
}
