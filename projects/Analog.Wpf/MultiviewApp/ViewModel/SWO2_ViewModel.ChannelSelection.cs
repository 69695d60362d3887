using Analog.CfgSupport;
using Analog.Generic;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Defaults;
using MaterialDesignThemes.Wpf;
using MultiviewApp.Util;
using MultiviewApp.ViewModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MultiviewApp.ViewModel
{
    public partial class SWO2_ViewModel : ViewModelBase
    {
        #region Update Channel Support

        /// <summary>
        /// Sets the Is_*_Enabled and Is_*_Checked flags for slots B to I. With BLE and the
        /// selection flag on, EXPERIMENT state enables slots from the SWO2 active-app list, and
        /// other states enable every slot. With BLE and the flag off, only the BLE scheme slots are
        /// enabled. Without BLE, nothing changes unless IsSettingsApplied is true.
        /// </summary>
        public void UpdateChannelSelection(Boolean IsSettingsApplied = false)
        {
            // Any exception is only written to the console, so a failure partway through leaves
            // whatever flags were already changed.
            try
            {
                if (uarttransferclass.is_BLE_connected)
                {
                    if (m_setting.IsChannelSelectionFlag_SwO2)
                    {
                        if (m_setting.e_viewState == AppState.EXPERIMENT)
                        {
                            // If AppName.SWO2 has no entry, dummyApp stays null,
                            // Enumerable.Contains throws ArgumentNullException on the first case,
                            // and the outer catch ends the whole update.
                            SlotType[] dummyApp = null;

                            MultiView.dict_activeApps_multiview.TryGetValue(AppName.SWO2, out dummyApp);
                            {
                                for (int slot_cnt = 1; slot_cnt < 12; slot_cnt++)
                                {
                                    switch (slot_cnt)
                                    {
                                        case 1:
                                            {
                                                // Example: if GetSlot(1) is in dummyApp and
                                                // channel_num[1] is 3, both B flags become true. If
                                                // channel_num[1] is any other value, only CH1 is set
                                                // and Is_B_CH2_Enabled keeps its previous value.
                                                if (Enumerable.Contains(dummyApp, GetSlot(slot_cnt)))
                                                {
                                                    Is_B_CH1_Enabled = true;
                                                    if (uarttransferclass.cl_settings.channel_num[slot_cnt] == 3)
                                                    {
                                                        Is_B_CH2_Enabled = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // A slot missing from the active-app list loses both
                                                    // channels, whatever channel_num holds.
                                                    Is_B_CH1_Enabled = false;
                                                    Is_B_CH2_Enabled = false;
                                                }

                                                break;
                                            }
                                        // Cases 2 to 8 repeat the case 1 rule for slots C to I,
                                        // each reading channel_num at its own index.
                                        case 2:
                                            {
                                                if (Enumerable.Contains(dummyApp, GetSlot(slot_cnt)))
                                                {
                                                    Is_C_CH1_Enabled = true;
                                                    if (uarttransferclass.cl_settings.channel_num[slot_cnt] == 3)
                                                    {
                                                        Is_C_CH2_Enabled = true;
                                                    }
                                                }
                                                else
                                                {
                                                    Is_C_CH1_Enabled = false;
                                                    Is_C_CH2_Enabled = false;
                                                }

                                                break;
                                            }
                                        case 3:
                                            {
                                                if (Enumerable.Contains(dummyApp, GetSlot(slot_cnt)))
                                                {
                                                    Is_D_CH1_Enabled = true;
                                                    if (uarttransferclass.cl_settings.channel_num[slot_cnt] == 3)
                                                    {
                                                        Is_D_CH2_Enabled = true;
                                                    }
                                                }
                                                else
                                                {
                                                    Is_D_CH1_Enabled = false;
                                                    Is_D_CH2_Enabled = false;
                                                }

                                                break;
                                            }
                                        case 4:
                                            {
                                                if (Enumerable.Contains(dummyApp, GetSlot(slot_cnt)))
                                                {
                                                    Is_E_CH1_Enabled = true;
                                                    if (uarttransferclass.cl_settings.channel_num[slot_cnt] == 3)
                                                    {
                                                        Is_E_CH2_Enabled = true;
                                                    }
                                                }
                                                else
                                                {
                                                    Is_E_CH1_Enabled = false;
                                                    Is_E_CH2_Enabled = false;
                                                }

                                                break;
                                            }
                                        case 5:
                                            {
                                                if (Enumerable.Contains(dummyApp, GetSlot(slot_cnt)))
                                                {
                                                    Is_F_CH1_Enabled = true;
                                                    if (uarttransferclass.cl_settings.channel_num[slot_cnt] == 3)
                                                    {
                                                        Is_F_CH2_Enabled = true;
                                                    }
                                                }
                                                else
                                                {
                                                    Is_F_CH1_Enabled = false;
                                                    Is_F_CH2_Enabled = false;
                                                }
                                                break;
                                            }
                                        case 6:
                                            {
                                                if (Enumerable.Contains(dummyApp, GetSlot(slot_cnt)))
                                                {
                                                    Is_G_CH1_Enabled = true;
                                                    if (uarttransferclass.cl_settings.channel_num[slot_cnt] == 3)
                                                    {
                                                        Is_G_CH2_Enabled = true;
                                                    }
                                                }
                                                else
                                                {
                                                    Is_G_CH1_Enabled = false;
                                                    Is_G_CH2_Enabled = false;
                                                }

                                                break;
                                            }
                                        case 7:
                                            {
                                                if (Enumerable.Contains(dummyApp, GetSlot(slot_cnt)))
                                                {
                                                    Is_H_CH1_Enabled = true;
                                                    if (uarttransferclass.cl_settings.channel_num[slot_cnt] == 3)
                                                    {
                                                        Is_H_CH2_Enabled = true;
                                                    }
                                                }
                                                else
                                                {
                                                    Is_H_CH1_Enabled = false;
                                                    Is_H_CH2_Enabled = false;
                                                }

                                                break;
                                            }
                                        case 8:
                                            {
                                                if (Enumerable.Contains(dummyApp, GetSlot(slot_cnt)))
                                                {
                                                    Is_I_CH1_Enabled = true;
                                                    if (uarttransferclass.cl_settings.channel_num[slot_cnt] == 3)
                                                    {
                                                        Is_I_CH2_Enabled = true;
                                                    }
                                                }
                                                else
                                                {
                                                    Is_I_CH1_Enabled = false;
                                                    Is_I_CH2_Enabled = false;
                                                }

                                                break;
                                            }
                                        case 9:
                                            {
                                                break;
                                            }
                                        case 10:
                                            {
                                                break;
                                            }
                                        case 11:
                                            {
                                                break;
                                            }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Outside EXPERIMENT the active-app list is ignored and the call is
                            // made with true for every slot.
                            EnableControl_AllSlot(true);

                            // Two separate loops: every slot and channel is set false before any
                            // is set true again, so the selection is rebuilt from a cleared state
                            // rather than toggled slot by slot.
                            if (IsSettingsApplied)
                            {
                                foreach (SlotType eachSlot in SlotList)
                                {
                                    Select_Slots_Control(eachSlot, ChannelType.CHANNEL_1, false);
                                    Select_Slots_Control(eachSlot, ChannelType.CHANNEL_2, false);
                                }

                                foreach (SlotType eachSlot in SlotList)
                                {
                                    Select_Slots_Control(eachSlot, ChannelType.CHANNEL_1, true);
                                    Select_Slots_Control(eachSlot, ChannelType.CHANNEL_2, true);
                                }
                            }
                        }

                        // This runs after both the EXPERIMENT branch and the other branch, so it
                        // overrides them. FENRELIA_CONFIG always ends with slot H disabled and
                        // unchecked.
                        if (m_setting.LoadedConfig == SwO2Config.FENRELIA_CONFIG)
                        {
                            Is_H_CH1_Enabled = false;
                            Is_H_CH2_Enabled = false;
                            Is_H_CH1_Checked = false;
                            Is_H_CH2_Checked = false;
                            ViewInfo = "All slots are enabled for Channel selection";
                        }

                        // SWO2_CONFIG does the same for slot I. If the config is neither value,
                        // ViewInfo is not set here.
                        if (m_setting.LoadedConfig == SwO2Config.SWO2_CONFIG)
                        {
                            Is_I_CH1_Enabled = false;
                            Is_I_CH2_Enabled = false;
                            Is_I_CH1_Checked = false;
                            Is_I_CH2_Checked = false;
                            ViewInfo = "All slots are enabled for Channel selection";
                        }
                    }
                    else
                    {
                        // With BLE on and the selection flag off, every slot is first disabled by
                        // passing false. Only the slots listed under BOTH_CHANNELS are then
                        // enabled again.
                        EnableControl_AllSlot(false);

                        if (m_setting.LoadedConfig == SwO2Config.FENRELIA_CONFIG)
                        {
                            // ContainsKey guards the lookup, and TryGetValue replaces the freshly
                            // made list with the stored one. The list is read and never modified.
                            if (dic_BLE_AlternateConfigSlots.ContainsKey(ChannelType.BOTH_CHANNELS))
                            {
                                List<SlotType> activeslot_scheme = new List<SlotType>();
                                dic_BLE_AlternateConfigSlots.TryGetValue(ChannelType.BOTH_CHANNELS, out activeslot_scheme);
                                foreach (SlotType eachSlot in activeslot_scheme)
                                {
                                    // Enable_Slots is called for both channels of each scheme
                                    // slot, so a slot is never left half enabled. These slots are
                                    // enabled but not selected by this code.
                                    Enable_Slots(eachSlot, ChannelType.CHANNEL_1);
                                    Enable_Slots(eachSlot, ChannelType.CHANNEL_2);
                                }

                                // Slots outside the scheme are deselected on both channels. Slots
                                // inside it keep whatever selection they already had.
                                foreach (SlotType eachSlot in SlotList)
                                {
                                    if (!activeslot_scheme.Contains(eachSlot))
                                    {
                                        Select_Slots_Control(eachSlot, ChannelType.CHANNEL_1, false);
                                        Select_Slots_Control(eachSlot, ChannelType.CHANNEL_2, false);
                                    }
                                }
                            }
                            // ViewInfo is set even when the BOTH_CHANNELS key is missing and no
                            // slot was re-enabled.
                            ViewInfo = "Slot B,C,I only enabled for better result in BLE connection";
                        }

                        // SWO2_CONFIG follows the same steps as FENRELIA_CONFIG, but reads
                        // dic_BLE_DefaultConfigSlots instead of dic_BLE_AlternateConfigSlots.
                        if (m_setting.LoadedConfig == SwO2Config.SWO2_CONFIG)
                        {
                            if (dic_BLE_DefaultConfigSlots.ContainsKey(ChannelType.BOTH_CHANNELS))
                            {
                                List<SlotType> activeslot_scheme = new List<SlotType>();
                                dic_BLE_DefaultConfigSlots.TryGetValue(ChannelType.BOTH_CHANNELS, out activeslot_scheme);
                                foreach (SlotType eachSlot in activeslot_scheme)
                                {
                                    Enable_Slots(eachSlot, ChannelType.CHANNEL_1);
                                    Enable_Slots(eachSlot, ChannelType.CHANNEL_2);
                                }

                                foreach (SlotType eachSlot in SlotList)
                                {
                                    if (!activeslot_scheme.Contains(eachSlot))
                                    {
                                        Select_Slots_Control(eachSlot, ChannelType.CHANNEL_1, false);
                                        Select_Slots_Control(eachSlot, ChannelType.CHANNEL_2, false);
                                    }
                                }
                            }
                            ViewInfo = "Slot B,C,H only enabled for better result in BLE connection";
                        }
                        // In this BLE branch the Y axis is updated only when settings are being
                        // applied. The flag-on BLE branch never calls UpdateYAxis.
                        if (IsSettingsApplied)
                        {
                            UpdateYAxis();
                        }
                    }
                }
                else
                {
                    // Without BLE, a call with IsSettingsApplied false changes nothing at all.
                    if (IsSettingsApplied)
                    {
                        if (m_setting.IsChannelSelectionFlag_SwO2)
                        {
                            // The same deselect-all-then-select-all order as the BLE branch. No
                            // Enable flags are touched here.
                            foreach (SlotType eachSlot in SlotList)
                            {
                                Select_Slots_Control(eachSlot, ChannelType.CHANNEL_1, false);
                                Select_Slots_Control(eachSlot, ChannelType.CHANNEL_2, false);
                            }

                            foreach (SlotType eachSlot in SlotList)
                            {
                                Select_Slots_Control(eachSlot, ChannelType.CHANNEL_1, true);
                                Select_Slots_Control(eachSlot, ChannelType.CHANNEL_2, true);
                            }

                            // After every slot has been reselected, slot H (FENRELIA) or slot I
                            // (SWO2) is unchecked again. Its Enable flag is left as it was.
                            if (m_setting.LoadedConfig == SwO2Config.FENRELIA_CONFIG)
                            {
                                Is_H_CH1_Checked = false;
                                Is_H_CH2_Checked = false;
                            }

                            if (m_setting.LoadedConfig == SwO2Config.SWO2_CONFIG)
                            {
                                Is_I_CH1_Checked = false;
                                Is_I_CH2_Checked = false;
                            }
                        }
                        else
                        {
                            #region ChannelSlot_Scheme
                            // With the flag off, each channel has its own scheme list. A slot
                            // missing from the CHANNEL_1 list is deselected only on CHANNEL_1, so
                            // a slot can end up selected on one channel and not the other.
                            if (m_setting.LoadedConfig == SwO2Config.FENRELIA_CONFIG)
                            {
                                if (dic_AlternateConfigSlots.ContainsKey(ChannelType.CHANNEL_1))
                                {
                                    List<SlotType> activeslot_scheme = new List<SlotType>();
                                    dic_AlternateConfigSlots.TryGetValue(ChannelType.CHANNEL_1, out activeslot_scheme);

                                    foreach (SlotType eachSlot in SlotList)
                                    {
                                        if (!activeslot_scheme.Contains(eachSlot))
                                        {
                                            Select_Slots_Control(eachSlot, ChannelType.CHANNEL_1, false);
                                        }
                                    }
                                }

                                // A missing CHANNEL_2 key skips this block, so CHANNEL_2
                                // selections stay untouched.
                                if (dic_AlternateConfigSlots.ContainsKey(ChannelType.CHANNEL_2))
                                {
                                    List<SlotType> activeslot_scheme = new List<SlotType>();
                                    dic_AlternateConfigSlots.TryGetValue(ChannelType.CHANNEL_2, out activeslot_scheme);

                                    foreach (SlotType eachSlot in SlotList)
                                    {
                                        if (!activeslot_scheme.Contains(eachSlot))
                                        {
                                            Select_Slots_Control(eachSlot, ChannelType.CHANNEL_2, false);
                                        }
                                    }
                                }
                            }

                            // SWO2_CONFIG uses dic_DefaultConfigSlots in place of
                            // dic_AlternateConfigSlots. Otherwise the per-channel deselection is
                            // the same.
                            if (m_setting.LoadedConfig == SwO2Config.SWO2_CONFIG)
                            {
                                if (dic_DefaultConfigSlots.ContainsKey(ChannelType.CHANNEL_1))
                                {
                                    List<SlotType> activeslot_scheme = new List<SlotType>();
                                    dic_DefaultConfigSlots.TryGetValue(ChannelType.CHANNEL_1, out activeslot_scheme);

                                    foreach (SlotType eachSlot in SlotList)
                                    {
                                        if (!activeslot_scheme.Contains(eachSlot))
                                        {
                                            Select_Slots_Control(eachSlot, ChannelType.CHANNEL_1, false);
                                        }
                                    }
                                }

                                if (dic_DefaultConfigSlots.ContainsKey(ChannelType.CHANNEL_2))
                                {
                                    List<SlotType> activeslot_scheme = new List<SlotType>();
                                    dic_DefaultConfigSlots.TryGetValue(ChannelType.CHANNEL_2, out activeslot_scheme);

                                    foreach (SlotType eachSlot in SlotList)
                                    {
                                        if (!activeslot_scheme.Contains(eachSlot))
                                        {
                                            Select_Slots_Control(eachSlot, ChannelType.CHANNEL_2, false);
                                        }
                                    }
                                }
                            }
                            #endregion

                            // Runs for every loaded config, including one that matches neither
                            // branch above.
                            UpdateYAxis();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        #endregion

        #region Transform Graph

        /// <summary>
        /// Converts a time window into a point count for SPO2_RollingBufferSize, with a floor of 5
        /// points. The floor test runs before rounding up. Example: 3 s at 25.5 Hz gives 76.5,
        /// which becomes 77. 1 s at 2 Hz gives 2, which becomes 5. A zero or negative rate also
        /// gives 5.
        /// </summary>
        public void changeRollingBufferSizeTimeScale(int secondsVal, double sampleFreq)
        {
            double rollingBufferSize = secondsVal * sampleFreq;
            if (rollingBufferSize < 5)
            {
                SPO2_RollingBufferSize = 5;
            }
            else
            {
                SPO2_RollingBufferSize = Math.Ceiling(rollingBufferSize);
            }
        }

        #region Update ADXL Support

        /// <summary>
        /// Shows the average of the most recent sample counts as MeasuredODR, a moving average
        /// rather than the last reading.
        /// </summary>
        public void UpdateODR(int SamplesCount)
        {
            try
            {
                double MeasODR = THRESHOLD_VALUE_ZERO;
                Double temp_MeasODR = 0.0;

                // The oldest count is dropped when the list is already full, so adding one more
                // keeps its length at BIT_POSITION_10. The list is never empty when Average runs,
                // because Add comes first.
                if (list_Samplecount_ADXL.Count == BIT_POSITION_10)
                {
                    list_Samplecount_ADXL.RemoveAt(0);
                }

                list_Samplecount_ADXL.Add(SamplesCount);
                // Example: if the window holds 98, 101 and 102, the average is 100.33, and F0
                // formats it as "100 Hz".
                temp_MeasODR = list_Samplecount_ADXL.Average();
                MeasODR = temp_MeasODR;

                // Display updates are skipped while e_appState is STOP, but the count is still
                // added to the window.
                if (!(e_appState == ViewCommand.STOP))
                {
                    // Dispatcher.Invoke runs the property set on the UI thread and waits for it,
                    // so this method can be called from a non-UI thread.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MeasuredODR = MeasODR.ToString("F0") + " Hz";
                    }));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Updates the ADXL sample rate and, in seconds mode, resizes the buffer and clears all
        /// four ADXL series.
        /// </summary>
        public void UpdateRollingBufferSize_ADXL(Double sampleRate)
        {
            try
            {
                // A zero or negative rate leaves ADXL_SampleFreq at its previous value. The sizing
                // below uses the sampleRate argument, not ADXL_SampleFreq.
                if (sampleRate > THRESHOLD_VALUE_ZERO)
                {
                    ADXL_SampleFreq = sampleRate;
                }

                if (m_setting.XAxisSelection == (int)X_AXIS_STATUS.SECONDS)
                {
                    // The seconds value is chosen in this order: m_setting.SecondsCount, then
                    // GetRollingPlotValue(), then 3. Example: with both zero at 100 Hz, the buffer
                    // becomes 3 × 100 = 300 points.
                    if (m_setting.SecondsCount == THRESHOLD_VALUE_ZERO)
                    {
                        if (GetRollingPlotValue() != THRESHOLD_VALUE_ZERO)
                        {
                            changeRollingBufferSizeTimeScale_ADXL(GetRollingPlotValue(), sampleRate);
                        }
                        else
                        {
                            changeRollingBufferSizeTimeScale_ADXL(3, sampleRate);
                        }
                    }
                    else
                    {
                        changeRollingBufferSizeTimeScale_ADXL(m_setting.SecondsCount, sampleRate);
                    }

                    // The series are emptied so no points plotted under the old rate or window
                    // stay on the chart. In samples mode they are kept.
                    ChartValues_XData.Clear();
                    ChartValues_YData.Clear();
                    ChartValues_ZData.Clear();
                    ChartValues_MagnitudeData.Clear();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Applies a new window and trims every ADXL series to it. In samples mode, rollingBuffer
        /// is a point count. In seconds mode, it is a number of seconds multiplied by
        /// ADXL_SampleFreq.
        /// </summary>
        public void UpdateRollingBuffer_ADXL(Double rollingBuffer)
        {
            try
            {
                if (m_setting.XAxisSelection == (int)X_AXIS_STATUS.SAMPLES)
                {
                    // A zero point count keeps the previous ADXL_RollingBufferSize.
                    if (rollingBuffer != THRESHOLD_VALUE_ZERO)
                    {
                        ADXL_RollingBufferSize = rollingBuffer;
                    }
                }
                else
                {
                    // In seconds mode a zero value falls back to GetRollingPlotValue(), and then
                    // to 3 s.
                    if (rollingBuffer == THRESHOLD_VALUE_ZERO)
                    {
                        if (GetRollingPlotValue() != THRESHOLD_VALUE_ZERO)
                        {
                            changeRollingBufferSizeTimeScale_ADXL(GetRollingPlotValue(), ADXL_SampleFreq);
                        }
                        else
                        {
                            changeRollingBufferSizeTimeScale_ADXL(3, ADXL_SampleFreq);
                        }
                    }
                    else
                    {
                        // The cast truncates, so 2.7 s is treated as 2 s.
                        changeRollingBufferSizeTimeScale_ADXL((int)rollingBuffer, ADXL_SampleFreq);
                    }
                }

                // Keeps only the newest ADXL_RollingBufferSize points by removing from the front.
                // Example: 350 points with a size of 300 removes the first 50. The list is rebuilt
                // through a copy, Clear and AddRange instead of repeated single removals.
                if (ChartValues_XData.Count > ADXL_RollingBufferSize)
                {
                    List<DataPlotModel> tempValue = ChartValues_XData.ToList();
                    tempValue.RemoveRange(THRESHOLD_VALUE_ZERO, ChartValues_XData.Count - (int)ADXL_RollingBufferSize);
                    ChartValues_XData.Clear();
                    ChartValues_XData.AddRange(tempValue);
                }

                if (ChartValues_YData.Count > ADXL_RollingBufferSize)
                {
                    List<DataPlotModel> tempValue = ChartValues_YData.ToList();
                    tempValue.RemoveRange(THRESHOLD_VALUE_ZERO, ChartValues_YData.Count - (int)ADXL_RollingBufferSize);
                    ChartValues_YData.Clear();
                    ChartValues_YData.AddRange(tempValue);
                }

                if (ChartValues_ZData.Count > ADXL_RollingBufferSize)
                {
                    List<DataPlotModel> tempValue = ChartValues_ZData.ToList();
                    tempValue.RemoveRange(THRESHOLD_VALUE_ZERO, ChartValues_ZData.Count - (int)ADXL_RollingBufferSize);
                    ChartValues_ZData.Clear();
                    ChartValues_ZData.AddRange(tempValue);
                }

                if (ChartValues_MagnitudeData.Count > ADXL_RollingBufferSize)
                {
                    List<DataPlotModel> tempValue = ChartValues_MagnitudeData.ToList();
                    tempValue.RemoveRange(THRESHOLD_VALUE_ZERO, ChartValues_MagnitudeData.Count - (int)ADXL_RollingBufferSize);
                    ChartValues_MagnitudeData.Clear();
                    ChartValues_MagnitudeData.AddRange(tempValue);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Switches the ADXL x axis between samples and seconds, setting its label, separator
        /// spacing and buffer size.
        /// </summary>
        public void UpdateXAxis_ADXL(int status)
        {
            try
            {
                if (status == (int)X_AXIS_STATUS.SAMPLES)
                {
                    m_adxl.ADXL_XAxisSeparator = 100;
                    m_adxl.ADXL_XAxisLabel = "Samples";
                    // In samples mode the buffer size is taken directly from
                    // m_setting.SampleCount, with no floor of 5 applied.
                    ADXL_RollingBufferSize = m_setting.SampleCount;
                }
                else
                {
                    m_adxl.ADXL_XAxisSeparator = 0.5;
                    m_adxl.ADXL_XAxisLabel = "Seconds";
                    // Unlike UpdateRollingBufferSize_ADXL, a SecondsCount of zero has no fallback
                    // here. The result is 0 points, which the 5-point floor then raises to 5.
                    changeRollingBufferSizeTimeScale_ADXL(m_setting.SecondsCount, ADXL_SampleFreq);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Same calculation as changeRollingBufferSizeTimeScale, but it writes
        /// ADXL_RollingBufferSize. Example: 2 s at 52.3 Hz gives 104.6, which becomes 105. Anything
        /// below 5 becomes 5.
        /// </summary>
        public void changeRollingBufferSizeTimeScale_ADXL(int secondsVal, double sampleFreq)
        {
            try
            {
                double rollingBufferSize = secondsVal * sampleFreq;
                if (rollingBufferSize < 5)
                {
                    ADXL_RollingBufferSize = 5;
                }
                else
                {
                    ADXL_RollingBufferSize = Math.Ceiling(rollingBufferSize);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        #endregion

        #endregion

        #region Init_Control

        /// <summary>
        /// Sets up every chart collection, number formatter and default check state the view model
        /// starts with.
        /// </summary>
        private void Init_GraphControl()
        {
            try
            {
                // Charting.For registers this mapper globally for DataPlotModel, so every
                // LiveCharts series of that type plots timestamp on X and Value on Y.
                var datamapper = Mappers.Xy<DataPlotModel>()
                                        .X(model => model.timestamp)
                                        .Y(model => model.Value);

                Charting.For<DataPlotModel>(datamapper);

                // combinationCount is the number of names in GROUP_TYPE_SWO2. Each slot and
                // channel gets an array with one collection per name.
                combinationCount = Enum.GetNames(typeof(GROUP_TYPE_SWO2)).Length;
                ChartValuesSlotB_ch1 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotB_ch2 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotC_ch1 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotC_ch2 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotD_ch1 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotD_ch2 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotE_ch1 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotE_ch2 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotF_ch1 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotF_ch2 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotG_ch1 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotG_ch2 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotH_ch1 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotH_ch2 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotI_ch1 = new ChartValues<DataPlotModel>[combinationCount];
                ChartValuesSlotI_ch2 = new ChartValues<DataPlotModel>[combinationCount];

                // Every array element has to be created here. The arrays start out filled with
                // nulls, and an element left unset would throw NullReferenceException on first
                // use.
                for (int slot_cnt = THRESHOLD_VALUE_ZERO; slot_cnt < combinationCount; slot_cnt++)
                {
                    ChartValuesSlotB_ch1[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotB_ch2[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotC_ch1[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotC_ch2[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotD_ch1[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotD_ch2[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotE_ch1[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotE_ch2[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotF_ch1[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotF_ch2[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotG_ch1[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotG_ch2[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotH_ch1[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotH_ch2[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotI_ch1[slot_cnt] = new ChartValues<DataPlotModel>();
                    ChartValuesSlotI_ch2[slot_cnt] = new ChartValues<DataPlotModel>();
                }

                // These single collections feed the SWO2, SQI, motion, RR and ROR lines. Both SWO2
                // and RR have a separate collection for invalid points.
                ChartValuesSWO2 = new ChartValues<DataPlotModel>();
                ChartValuesSWO2_Invalid = new ChartValues<DataPlotModel>();
                ChartValuesSQI = new ChartValues<DataPlotModel>();
                ChartValuesMOTION = new ChartValues<DataPlotModel>();
                ChartValuesRR = new ChartValues<DataPlotModel>();
                ChartValuesRR_Invalid = new ChartValues<DataPlotModel>();
                ChartValuesROR = new ChartValues<DataPlotModel>();

                // These four collections are the ones UpdateRollingBufferSize_ADXL clears and
                // UpdateRollingBuffer_ADXL trims.
                ChartValues_XData = new ChartValues<DataPlotModel>();
                ChartValues_YData = new ChartValues<DataPlotModel>();
                ChartValues_ZData = new ChartValues<DataPlotModel>();
                ChartValues_MagnitudeData = new ChartValues<DataPlotModel>();

                ChartValues_Confidence = new ChartValues<DataPlotModel>();
                ChartValues_Confidence_Invalid = new ChartValues<DataPlotModel>();

                // Both confidence lines go into seriesCollection_Confidence. The RoyalBlue line is
                // fed from ChartValues_Confidence and the red one from
                // ChartValues_Confidence_Invalid.
                LineSeriesControlCustomized(true, "Confidence",
                        ChartValues_Confidence, seriesCollection_Confidence,
                        Brushes.RoyalBlue, 0, 2, 0, 0);

                LineSeriesControlCustomized(true, "Confidence_Dash",
                        ChartValues_Confidence_Invalid, seriesCollection_Confidence,
                        Brushes.Red, 0, 1, 0,0);


                // InvariantCulture keeps '.' as the decimal separator whatever the system locale.
                // Example: 97.6 shows as "98" with F0, 0.12345 as "0.1235" with G4, and 14.5 as
                // "14.50" with F2.
                Formatter = value => value.ToString("G7", CultureInfo.InvariantCulture);
                FormatterSwO2 = value => value.ToString("F0", CultureInfo.InvariantCulture);
                FormatterSQI = value => value.ToString("G4", CultureInfo.InvariantCulture);
                FormatterConfidence = value => value.ToString("F0", CultureInfo.InvariantCulture);
                FormatterRR = value => value.ToString("F2", CultureInfo.InvariantCulture);

                // Every slot and channel starts unchecked. Slots become selected later through
                // UpdateChannelSelection or the bound controls.
                Is_B_CH1_Checked = false;
                Is_B_CH2_Checked = false;
                Is_C_CH1_Checked = false;
                Is_C_CH2_Checked = false;
                Is_D_CH1_Checked = false;
                Is_D_CH2_Checked = false;
                Is_E_CH1_Checked = false;
                Is_E_CH2_Checked = false;
                Is_F_CH1_Checked = false;
                Is_F_CH2_Checked = false;
                Is_G_CH1_Checked = false;
                Is_G_CH2_Checked = false;
                Is_H_CH1_Checked = false;
                Is_H_CH2_Checked = false;
                Is_I_CH1_Checked = false;
                Is_I_CH2_Checked = false;

                // The SQI, motion, RR and X, Y and Z axis traces start checked, and Magnitude
                // starts unchecked.
                Is_SQI_Checked = true;
                Is_MOTION_Checked = true;
                Is_RR_Checked = true;

                Is_XAxis_Checked = true;
                Is_YAxis_Checked = true;
                Is_ZAxis_Checked = true;
                Is_Magnitude_Checked = false;

            }
            catch (Exception e)
            {
                // Concatenating e writes the exception's full ToString text, including its type
                // and stack trace. The collections created before the failure stay in place.
                Console.WriteLine("Exception in Init_GraphControl API = " + e);
            }
        }

        #endregion
    }
}
