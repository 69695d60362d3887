/*
 * Code-behind for the SpO2 user control. It flips the pop-out button between its In and Out states
 * and opens a modal settings dialog bound to the shared SettingModel. Each dialog event is passed
 * on to a SettingModel call tagged "SPO2". Changing the slot combo box first records the chosen
 * slot and then runs every field refresh together. Apply validates the input before writing the
 * mux, LED and TIA gain values, and Cancel resets the settings.
 */
using Analog.Generic;
using CustomMessageBox;
using LiveCharts;
using MultimodeView_APP.Model;
using MultimodeView_APP.Settings;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace MultimodeView_APP.View
{
    /// <summary>
    /// Interaction logic for SpO2_View.xaml
    /// </summary>
    public partial class SpO2_View : UserControlBase
    {
        /// <summary>
        /// SPO2_View of the class
        /// </summary>
        public SpO2_View()
        {
            InitializeComponent();
            // Matches the AppName that ViewFactory uses to create this control.
            ViewName = AppName.SpO2;
        }
        /// <summary>
        /// The dialog's DataContext is set to this same object, so the dialog binds to the model
        /// that the handlers below update.
        /// </summary>
        SettingModel m_setting = SettingModel.Instance;

        /// <summary>
        /// OnNavigationClicked Event is created  to navigate between views
        /// </summary>
        public override event EventHandler OnNavigationClicked;
        private void Btn_OnNavigationClick(object sender, RoutedEventArgs e)
        {
            OnNavigationClicked?.Invoke(this, e);

            // Subscribers run before the button flips, so during the event they still see the Tag
            // value from the time of the click.
            UpdateNavigationStatus();
        }

        /// <summary>
        /// UpdateNavigationStatus method is used to toggle pop-in and pop-out buttons
        /// </summary>
        public override void UpdateNavigationStatus()
        {
            // The Tag holds the text "Out" or "In". Any value other than "Out" takes the else
            // branch and becomes "Out".
            if (btn_SPO2_PopOut.Tag.ToString() == "Out")
            {
                btn_SPO2_PopOut.Tag = "In";
                btn_SPO2_PopOut.ToolTip = "Pop In";
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.ArrowCollapseDown;
            }
            else
            {
                btn_SPO2_PopOut.Tag = "Out";
                btn_SPO2_PopOut.ToolTip = "Pop Out";
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.ArrowCollapseUp;
            }
        }
        /// <summary>
        /// Expanded event is created for expanded group box 
        /// </summary>
        private void SpO2PlotControl_Expanded(object sender, RoutedEventArgs e)
        {

        }

        private void btn_Settings_Click(object sender, RoutedEventArgs e)
        {
            SPO2_Configuration configuration = new SPO2_Configuration();
            m_setting.SNACKBAR_VISIBLE = false;
            configuration.DataContext = m_setting;
            // Each click creates a new dialog, so these handlers are attached once per opening and
            // do not build up on a single object.
            configuration.OnApplyClicked += SPO2Config_OnApplyClicked;
            configuration.OnCancelClicked += SPO2Config_OnCancelClicked;
            configuration.cb_SelectionChanged_event += SPO2Config_cb_SelectionChanged_event;
            configuration.getSpo2_AGCStatus_event += Spo2Config_getSpo2_AGCStatus_event;
            configuration.getInputMuxConfig_event += Spo2Config_getInputMuxConfig_event;
            configuration.getMuxSelection_event += Spo2Config_getMuxSelection_event;
            configuration.getCh2Enabled_event += Spo2Config_getCh2Enabled_event;
            configuration.getLed12Config_event += Spo2Config_getLed12Config_event;
            configuration.getLed34Config_event += Spo2Config_getLed34Config_event;
            configuration.getTiaCh1GainConfig_event += Spo2Config_getTiaCh1GainConfig_event;
            configuration.getTiaCh2GainConfig_event += Spo2Config_getTiaCh2GainConfig_event;         
            // ShowDialog blocks until the dialog closes, and the handlers attached above fire
            // while it is open.
            configuration.ShowDialog();
        }


        /// <summary>
        /// Maps an LED name to an entry of the list from GetSlot("SPO2"): Red reads index 0, Green
        /// 1, IR 2 and Blue 3, so Blue needs at least four entries. Any other name returns an empty
        /// string.
        /// </summary>
        public string GetSelectedSlot(string LEDName)
        {
            string CH = "";
            List<string> slotNumber = m_setting.GetSlot("SPO2");
            switch (LEDName)
            {
                case "Red":
                    CH = slotNumber[0];
                    break;
                case "Green":
                    CH = slotNumber[1];
                    break;
                case "IR":
                    CH = slotNumber[2];
                    break;
                case "Blue":
                    CH = slotNumber[3];
                    break;

            }
            return CH;
        }
        /// <summary>
        /// The sender is cast to a ComboBox. Its selected index and the slot for its selected text
        /// are stored first, and then all eight refresh calls from the individual get handlers run
        /// in sequence.
        /// </summary>
        private void SPO2Config_cb_SelectionChanged_event(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            // The selected item's text must be "Red", "Green", "IR" or "Blue" for GetSelectedSlot
            // to return a slot; otherwise an empty string is stored with the index.
            m_setting.Update_SlotSelect(cb.SelectedIndex, GetSelectedSlot(cb.SelectedItem.ToString()));
            m_setting.Update_InputMuxSelection("SPO2");
            m_setting.Update_MuxSelection("SPO2");
            m_setting.Update_Ch2Enable("SPO2");
            m_setting.Update_Led12SettingsValue("SPO2");
            m_setting.Update_Led34SettingsValue("SPO2");
            m_setting.Update_TiaCh1GainValue("SPO2");
            m_setting.Update_TiaCh2GainValue("SPO2");
        }

        /// <summary>
        /// Each get handler below answers one request from the dialog by calling the matching
        /// SettingModel method for SPO2.
        /// </summary>
        private void Spo2Config_getSpo2_AGCStatus_event(object sender, EventArgs e)
        {
            m_setting.Get_AGC("SPO2");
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
            // Cancel writes nothing; it only calls ResetSettings on the shared model.
            m_setting.ResetSettings();
        }

        private void SPO2Config_OnApplyClicked(object sender, EventArgs e)
        {
            // If validation fails, none of the apply calls run and no message is shown.
            bool status = m_setting.ValidateSettingsInput("SPO2");
            if (status)
            {
                // The values are written in this order: mux value, mux selection, LED 1/2, LED
                // 3/4, TIA channel 1 gain, then channel 2 gain.
                m_setting.ApplyMuxValue("SPO2");
                m_setting.ApplyMuxSelection("SPO2");
                m_setting.ApplyLed12SettingsValue("SPO2");
                m_setting.ApplyLed34SettingsValue("SPO2");
                m_setting.ApplyTiaGainCH1Value("SPO2");
                m_setting.ApplyTiaGainCH2Value("SPO2");
                // The confirmation appears only when the model reports a change, so applying
                // unchanged settings shows no message.
                if (m_setting.isSettingModified)
                {
                    m_setting.DisplayMessage("Settings applied", null, 3);
                }
            }
        }
        private void popUpSettingsSPO2_Closed(object sender, RoutedEventArgs e)
        {

        }
    }
}
