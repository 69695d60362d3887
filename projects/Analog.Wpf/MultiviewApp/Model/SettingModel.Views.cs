using System;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Analog.CfgSupport;
using Analog.Register;
using MultiviewApp.Util;

namespace MultiviewApp.Model
{
    /// <summary>
    /// The members of the multiview settings model the SwO2 and SpO2 (MultiLED) views use, as their counterparts in the
    /// multimode settings model (MultimodeView_APP.Model.SettingModel): the selected slot's LED/TIA/mux values read from
    /// the ADPD register set, apply/cancel of the edited settings, the snackbar, the high-level configuration windows
    /// (opened as the ADPD4x00 and ADXL views' data handlers open them), the views' hooks.
    /// </summary>
    public partial class SettingModel
    {
        RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        BitValuesClass m_bvc = new BitValuesClass();

        /// <summary>The slot the settings popup selected: its combo index and its name ("Slot D").</summary>
        public string Slot_Name = "";
        public int SlotSel;

        int pair_x_value, mux_selection, isCh2_Enabled, led12_value, led34_value, tia_ch1_Value, tia_ch2_Value;
        public int PAIR_X_Value { get { return pair_x_value; } set { pair_x_value = value; OnPropertyChanged("PAIR_X_Value"); } }
        public int MUX_Selection { get { return mux_selection; } set { mux_selection = value; OnPropertyChanged("MUX_Selection"); } }
        public int IsCH2_Enabled { get { return isCh2_Enabled; } set { isCh2_Enabled = value; OnPropertyChanged("IsCH2_Enabled"); } }
        public int LED12_Value { get { return led12_value; } set { led12_value = value; OnPropertyChanged("LED12_Value"); } }
        public int LED34_Value { get { return led34_value; } set { led34_value = value; OnPropertyChanged("LED34_Value"); } }
        public int TIA_CH1_Value { get { return tia_ch1_Value; } set { tia_ch1_Value = value; OnPropertyChanged("TIA_CH1_Value"); } }
        public int TIA_CH2_Value { get { return tia_ch2_Value; } set { tia_ch2_Value = value; OnPropertyChanged("TIA_CH2_Value"); } }

        public void Update_SlotSelect(int index, string slotName)
        {
            SlotSel = index;
            Slot_Name = slotName;
        }

        /// <summary>
        /// Reads the register of the selected slot ("Slot D" + "LED_POW12_" reads LED_POW12_D); no slot selected, none read.
        /// The popup of the app (psmName) lists only that app's slots, so the selected slot is one of them.
        /// </summary>
        bool ReadSlotRegister(string regPrefix, out int value)
        {
            value = 0;
            if (!Slot_Name.StartsWith("Slot "))
                return false;
            value = m_rc.m_regBindingList.GetValueInt32(regPrefix + Slot_Name.Remove(0, 5));
            return true;
        }

        public void Update_InputMuxSelection(string psmName)
        {
            int value;
            if (ReadSlotRegister(ADPDCL_REG_INPUTS_X, out value))
                PAIR_X_Value = value;
        }

        public void Update_MuxSelection(string psmName)
        {
            if (Slot_Name.StartsWith("Slot "))
                MUX_Selection = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_INPUT_CFG);
        }

        public void Update_Ch2Enable(string psmName)
        {
            int value;
            if (ReadSlotRegister(ADPDCL_REG_TS_CTRL_X, out value))
                IsCH2_Enabled = value;
        }

        public void Update_Led12SettingsValue(string psmName)
        {
            int value;
            if (ReadSlotRegister(ADPDCL_REG_LED_POW12_X, out value))
                LED12_Value = value;
        }

        public void Update_Led34SettingsValue(string psmName)
        {
            int value;
            if (ReadSlotRegister(ADPDCL_REG_LED_POW34_X, out value))
                LED34_Value = value;
        }

        /// <summary>The TIA gains: bits 0-2 (channel 1) and 3-5 (channel 2) of the slot's AFE_TRIM register.</summary>
        public void Update_TiaCh1GainValue(string psmName)
        {
            int value;
            if (ReadSlotRegister(ADPDCL_REG_AFE_TRIM_X, out value))
                TIA_CH1_Value = m_bvc.getBitValues(value, 0, 2);
        }

        public void Update_TiaCh2GainValue(string psmName)
        {
            int value;
            if (ReadSlotRegister(ADPDCL_REG_AFE_TRIM_X, out value))
                TIA_CH2_Value = m_bvc.getBitValues(value, 3, 5);
        }

        /// <summary>Set when an Apply changed something (and so shows "Settings applied"); set when it changed the filters.</summary>
        public bool isSettingModified = true;
        public bool isConfigSettingsModified;

        /// <summary>The settings last applied: Apply commits the edited ones here, Cancel goes back to them.</summary>
        int active_spo2_rate, active_adxl_rate = 2, active_spo2_tap = 1, active_swo2_filter;
        string active_spo2_filter = "";
        float active_confidence;
        bool active_chsel;

        /// <summary>
        /// Applies the settings of an app's popup ("MultiLED", "SWO2", "ADXL") that differ from those last applied: a new
        /// sample rate or filter goes to the SwO2 view model, a new confidence threshold or channel selection to the board.
        /// </summary>
        public bool ValidateSettingsInput(string appName)
        {
            bool rateChanged = false;
            isConfigSettingsModified = false;
            if (appName == "ADXL")
            {
                rateChanged = Adxl_SamplingRateIndex != active_adxl_rate;
                if (rateChanged)
                    OnSWO2ADXLSampleRateChanged?.Invoke(adxlSampleRate[Adxl_SamplingRateIndex]);
                active_adxl_rate = Adxl_SamplingRateIndex;
                isSettingModified = rateChanged;
                return true;
            }
            rateChanged = SpO2_SampleRateIndex != active_spo2_rate;
            if (rateChanged)
                OnSWO2SampleRateChanged?.Invoke(adpdSamplerate[SpO2_SampleRateIndex]);
            isConfigSettingsModified = SPO2_Filter != active_spo2_filter || SPO2_TapCount != active_spo2_tap || SwO2_FilterIndex != active_swo2_filter;
            if (isConfigSettingsModified)
            {
                SwO2Filter = (HelperClass.SWO2_FILTER)SwO2_FilterIndex;
                OnSWO2FilterChanged?.Invoke(true);
            }
            bool boardChanged = false;
            if (appName == "SWO2" && ConfidenceThreshold_SwO2 != active_confidence)
                boardChanged = Write_SwO2_LCFG();
            if (appName == "SWO2" && IsChannelSelectionFlag_SwO2 != active_chsel)
            {
                boardChanged |= SetChannel_Selection_SwO2();
                SWO2_OnChannelSelection_Changed?.Invoke(true);
            }
            active_spo2_rate = SpO2_SampleRateIndex;
            active_spo2_filter = SPO2_Filter;
            active_spo2_tap = SPO2_TapCount;
            active_swo2_filter = SwO2_FilterIndex;
            active_confidence = ConfidenceThreshold_SwO2;
            active_chsel = IsChannelSelectionFlag_SwO2;
            isSettingModified = rateChanged || isConfigSettingsModified || boardChanged;
            return true;
        }

        /// <summary>Goes back to the settings last applied.</summary>
        public void ResetSettings()
        {
            SpO2_SampleRateIndex = active_spo2_rate;
            Adxl_SamplingRateIndex = active_adxl_rate;
            SPO2_Filter = active_spo2_filter;
            SPO2_TapCount = active_spo2_tap;
            SwO2_FilterIndex = active_swo2_filter;
            ConfidenceThreshold_SwO2 = active_confidence;
            IsChannelSelectionFlag_SwO2 = active_chsel;
        }

        bool snackbarVisible;
        string snackContent, snackAction;
        Timer snackbarTimer;
        public bool SNACKBAR_VISIBLE { get { return snackbarVisible; } set { snackbarVisible = value; OnPropertyChanged("SNACKBAR_VISIBLE"); } }
        public string SNACKBAR_CONTENT { get { return snackContent; } set { snackContent = value; OnPropertyChanged("SNACKBAR_CONTENT"); } }
        public string SNACKBAR_ACTION { get { return snackAction; } set { snackAction = value; OnPropertyChanged("SNACKBAR_ACTION"); } }

        /// <summary>
        /// Shows the snackbar message and hides it after timerSec seconds (a thread timer: the model keeps no WPF type,
        /// see RtiaWindows; WPF carries the property change to its thread).
        /// </summary>
        public void DisplayMessage(string content, string action = null, int timerSec = 3)
        {
            SNACKBAR_CONTENT = content;
            SNACKBAR_ACTION = action;
            SNACKBAR_VISIBLE = true;
            snackbarTimer?.Dispose();
            snackbarTimer = new Timer(_ => SNACKBAR_VISIBLE = false, null, timerSec * 1000, Timeout.Infinite);
        }

        /// <summary>Whether the board is logging in low-touch mode: the settings popups stay shut then.</summary>
        public bool IsLowTouchEnabled()
        {
            return uarttransferclass.is_low_touch;
        }

        /// <summary>Shows the AGC state in the settings window about to open: a window that shows it puts its refresh here (none of the built ones does).</summary>
        public Action update_AGC_UI = () => { };

        /// <summary>The SwO2 view's axis updates (the view puts them here).</summary>
        public Action<HelperClass.XAXIS_SCALE> Update_XAxis_SwO2;
        public Action Update_Axis_SwO2;

        /// <summary>Opens the SwO2 / MultiLED settings popup (the view puts its opener here), as the Gen2 UDP controller asks.</summary>
        public RoutedEventHandler Open_SwO2_Setting { get { return ViewHooks.openSwO2; } set { ViewHooks.openSwO2 = value; } }
        public RoutedEventHandler Open_MultiLED_Setting { get { return ViewHooks.openMultiLed; } set { ViewHooks.openMultiLed = value; } }

        /// <summary>The SwO2 line's colour.</summary>
        public Brush SwO2_Line_Brush { get { return ViewHooks.swo2Brush; } set { ViewHooks.swo2Brush = value; } }

        /// <summary>Opens the ADPD4x00 register configuration (Highlevel.MainWindow), its registers read from the board first.</summary>
        public void OpenConfig()
        {
            ViewHooks.adpdConfig = Highlevel.MainWindow.Instance;
            ViewHooks.adpdConfig.UpdateDeviceRegisters();
            ViewHooks.adpdConfig.Show();
            ViewHooks.adpdConfig.Activate();
        }

        /// <summary>Opens the ADXL register configuration (AdxlHighLevelConfiguration), its registers read from the board first.</summary>
        public void OpenAdxlConfig()
        {
            ViewHooks.adxlConfig = HighLevelAdxl.AdxlHighLevelConfiguration.Instance;
            ViewHooks.adxlConfig.UpdateDeviceRegisters();
            ViewHooks.adxlConfig.Show();
            ViewHooks.adxlConfig.Activate();
        }

        /// <summary>Closes the register configuration a settings popup opened.</summary>
        public void CloseHighlevelConfig()
        {
            if (ViewHooks.adpdConfig != null)
            {
                ViewHooks.adpdConfig.CloseChipView();
                ViewHooks.adpdConfig.ResetxmlInitialization();
                ViewHooks.adpdConfig.Hide();
                ViewHooks.adpdConfig = null;
            }
            if (ViewHooks.adxlConfig != null)
            {
                ViewHooks.adxlConfig.ResetxmlInitialization();
                ViewHooks.adxlConfig.Hide();
                ViewHooks.adxlConfig = null;
            }
        }

        /// <summary>The WPF-typed hooks and windows, outside this class's fields (Mono: see RtiaWindows).</summary>
        static class ViewHooks
        {
            internal static RoutedEventHandler openSwO2, openMultiLed;
            internal static Brush swo2Brush = (Brush)new BrushConverter().ConvertFrom("#FF165A9E");
            internal static Highlevel.MainWindow adpdConfig;
            internal static HighLevelAdxl.AdxlHighLevelConfiguration adxlConfig;
        }
    }
}

namespace MultiviewApp
{
    public partial class MultiViewModel
    {
        /// <summary>How many graphs a view shows at once, the rest scrolled to (the ADPD4x00 view's count starts at 3 too).</summary>
        public static int ViewCount = 3;
    }
}
