/*
 * Hosts the multi-LED (SpO2) view and opens its settings window, routing every window event to the
 * shared SettingModel singleton. The constructor stores the settings opener on the model. When it
 * runs, the opener binds a new settings window to the model and subscribes handlers. Each handler
 * calls the matching Update_ method with the "SPO2" key. The window is then shown modally or only
 * has its load handler run, depending on the automation mode. Apply, cancel and close handlers
 * report results, reset the model or clear its active-window marker.
 */
using Analog.Generic;
using Analog.DataClass;
using MaterialDesignThemes.Wpf;
using MultiviewApp.Model;
using MultiviewApp.Util;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MultiviewApp.View
{
    /// <summary>
    /// Interaction logic for SpO2_View.xaml
    /// </summary>
    public partial class SpO2_View : UserControlBase
    {
        /// <summary>
        /// Singleton instance; all settings reads and writes made by this view go through it.
        /// </summary>
        SettingModel m_setting = SettingModel.Instance;
        public SpO2_View()
        {
            InitializeComponent();
            ViewName = AppName.MULTILED;

            // Exposes the opener through the model as well as the button. The handler ignores its
            // sender and event arguments, so any values may be passed.
            m_setting.Open_MultiLED_Setting = btn_Settings_Click;

        }
        public override event EventHandler OnNavigationClicked;
        /// <summary>
        /// Subscribers are notified before the pop-out icon and tooltip toggle, so they still see
        /// the old Tag value.
        /// </summary>
        private void Btn_OnNavigationClick(object sender, RoutedEventArgs e)
        {
            if (OnNavigationClicked != null)
                OnNavigationClicked(this, e);
            UpdateNavigationStatus();
        }

        public override void UpdateNavigationStatus()
        {
            // Tag must be non-null or ToString throws. "Out" becomes "In" with the pop-in icon,
            // and any other value becomes "Out".
            if (btn_SPO2_PopOut.Tag.ToString() == "Out")
            {
                btn_SPO2_PopOut.Tag = "In";
                btn_SPO2_PopOut.ToolTip = "Pop In";
                PopOut.Kind = PackIconKind.CallIn;
            }
            else
            {
                btn_SPO2_PopOut.Tag = "Out";
                btn_SPO2_PopOut.ToolTip = "Pop Out";
                PopOut.Kind = PackIconKind.Call;
            }
        }
        private void SpO2PlotControl_Expanded(object sender, RoutedEventArgs e)
        {
        }


        private void btn_Settings_Click(object sender, RoutedEventArgs e)
        {
            // In low-touch mode nothing is subscribed, marked active or shown.
            if (m_setting.IsLowTouchEnabled())
                return;

            m_setting.update_AGC_UI();
            // Cleared back to NONE by popUpSettingsSPO2_Closed.
            m_setting.e_ActiveSettingsWindow = SettingModel.ACTIVE_SETTINGWINDOW.MULTILED;

            // A new window is built on each call, so the subscriptions below belong to this
            // instance only and do not pile up across openings.
            Settings.SPO2_Configuration spO2_Settings = new Settings.SPO2_Configuration();
            m_setting.SNACKBAR_VISIBLE = false;
            spO2_Settings.DataContext = m_setting;
            spO2_Settings.OnApplyClicked += new EventHandler(SPO2Config_OnApplyClicked);
            spO2_Settings.OnCancelClicked += new EventHandler(SPO2Config_OnCancelClicked);
            spO2_Settings.cb_SelectionChanged_event += new EventHandler(SPO2Config_cb_SelectionChanged_event);
            spO2_Settings.getSpo2_AGCStatus_event += new EventHandler(Spo2Config_getSpo2_AGCStatus_event);
            spO2_Settings.getInputMuxConfig_event += new EventHandler(Spo2Config_getInputMuxConfig_event);
            spO2_Settings.getMuxSelection_event += new EventHandler(Spo2Config_getMuxSelection_event);
            spO2_Settings.getCh2Enabled_event += new EventHandler(Spo2Config_getCh2Enabled_event);
            spO2_Settings.getLed12Config_event += new EventHandler(Spo2Config_getLed12Config_event);
            spO2_Settings.getLed34Config_event += new EventHandler(Spo2Config_getLed34Config_event);
            spO2_Settings.getTiaCh1GainConfig_event += new EventHandler(Spo2Config_getTiaCh1GainConfig_event);
            spO2_Settings.getTiaCh2GainConfig_event += new EventHandler(Spo2Config_getTiaCh2GainConfig_event);
            spO2_Settings.OnConfigClicked += new EventHandler(ADPD_OnConfigClicked);
            spO2_Settings.OnRecalibrationClicked += new EventHandler(SpO2_OnRecalibrationClicked);

            // In automation test mode the window is shown modally and blocks until closed.
            // Otherwise only its load handler is called directly here.
            if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.AUTOMATION)
            {
                spO2_Settings.ShowDialog();
            }
            else
            {
                spO2_Settings.Window_Loaded(null, null);
            }
        }

        private void ADPD_OnConfigClicked(object sender, EventArgs e)
        {
            m_setting.OpenConfig();
        }

        private void SpO2_OnRecalibrationClicked(object sender, EventArgs e)
        {
            m_setting.OnRecalibration();
        }

        /// <summary>
        /// Exact, case-sensitive mapping: Red→Slot D, Green→Slot E, IR→Slot F, Blue→Slot G. Any
        /// other name, such as "red", returns an empty string.
        /// </summary>
        public string GetSelectedSlot(string LEDName)
        {
            string selectedSlot = "";
            switch (LEDName)
            {
                case "Red":
                    selectedSlot = "Slot D";
                    break;

                case "Green":
                    selectedSlot = "Slot E";
                    break;

                case "IR":
                    selectedSlot = "Slot F";
                    break;

                case "Blue":
                    selectedSlot = "Slot G";
                    break;

            }
            return selectedSlot;
        }

        private void SPO2Config_cb_SelectionChanged_event(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            // sender must be a ComboBox with a selected item, or this throws. The item's ToString
            // must equal an LED name, otherwise an empty slot name is passed alongside the index.
            m_setting.Update_SlotSelect(comboBox.SelectedIndex, GetSelectedSlot(comboBox.SelectedItem.ToString()));
            // After the slot changes, each per-slot SPO2 value is refreshed in the same order as
            // the single-value handlers below.
            m_setting.Update_InputMuxSelection("SPO2");
            m_setting.Update_MuxSelection("SPO2");
            m_setting.Update_Ch2Enable("SPO2");
            m_setting.Update_Led12SettingsValue("SPO2");
            m_setting.Update_Led34SettingsValue("SPO2");
            m_setting.Update_TiaCh1GainValue("SPO2");
            m_setting.Update_TiaCh2GainValue("SPO2");

        }
        private void Spo2Config_getSpo2_AGCStatus_event(object sender, EventArgs e)
        {
        }
        private void Spo2Config_getInputMuxConfig_event(object sender, EventArgs e)
        {
            m_setting.Update_InputMuxSelection("SPO2");
        }
        private void Spo2Config_getMuxSelection_event(object sender, EventArgs e)
        {
            m_setting.Update_MuxSelection("SPO2");
        }
        private void Spo2Config_getCh2Enabled_event(object sender, EventArgs e)
        {
            m_setting.Update_Ch2Enable("SPO2");
        }
        private void Spo2Config_getLed12Config_event(object sender, EventArgs e)
        {
            m_setting.Update_Led12SettingsValue("SPO2");
        }
        private void Spo2Config_getLed34Config_event(object sender, EventArgs e)
        {
            m_setting.Update_Led34SettingsValue("SPO2");
        }
        private void Spo2Config_getTiaCh1GainConfig_event(object sender, EventArgs e)
        {
            m_setting.Update_TiaCh1GainValue("SPO2");
        }
        private void Spo2Config_getTiaCh2GainConfig_event(object sender, EventArgs e)
        {
            m_setting.Update_TiaCh2GainValue("SPO2");
        }
        private void SPO2Config_OnCancelClicked(object sender, EventArgs e)
        {
            // The model is reset before the high-level config is closed.
            m_setting.ResetSettings();
            m_setting.CloseHighlevelConfig();

        }

        private void SPO2Config_OnApplyClicked(object sender, EventArgs e)
        {
            // Apply only reports a message; validation is done by the model. No message appears if
            // validation fails or nothing was modified. A config change takes precedence and gives
            // the filter message.
            var input = m_setting.ValidateSettingsInput("MultiLED");

            if (input == true)
            {
                if (m_setting.isSettingModified)
                {
                    if (m_setting.isConfigSettingsModified)
                    {
                        m_setting.DisplayMessage("Filter Settings applied.");
                    }
                    else
                    {
                        m_setting.DisplayMessage("Settings applied");
                    }
                }
            }

        }

        private void popUpSettingsSPO2_Closed(object sender, RoutedEventArgs e)
        {
            m_setting.e_ActiveSettingsWindow = SettingModel.ACTIVE_SETTINGWINDOW.NONE;
        }
    }
}
