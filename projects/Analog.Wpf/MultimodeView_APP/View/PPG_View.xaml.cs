/*
 * Displays the PPG heart rate and lets the user change PPG settings. The view gives two callbacks
 * to the shared SettingModel singleton, so the model can push heart-rate text and a waiting state
 * into the view. Both callbacks run their UI changes on the dispatcher thread. The settings button
 * opens a modal PPG_Configuration dialog bound to that same model, and each dialog event becomes a
 * model call tagged with the "PPG" mode string. A small Refresh extension forces a render pass, so
 * a label update is drawn at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MultimodeView_APP.Model;
using Analog.Register;
using LiveCharts.Wpf;
using MultimodeView_APP.Settings;
using Analog.Generic;

namespace MultimodeView_APP.View
{
    /// <summary>
    /// Interaction logic for PPG_View.xaml
    /// </summary>
    public partial class PPG_View : UserControlBase
    {
        // Initialize MVVM View Model - Multimode View
        private SettingModel m_setting = SettingModel.Instance;

        public RegisterClass m_rc = RegisterClass.ADPDRegInstance;

        public PPG_View()
        {
            this.InitializeComponent();

            ViewName = AppName.PPG;

            // update hr value view
            m_setting.Update_PPG_HR = new Action<string>(Set_PPG_BPM);
            m_setting.Update_PPG_Progress = new Action<bool>(Update_PPG_Progress);

            // Start in the idle state, showing "--" under the "BPM" title with the spinner hidden,
            // until the model reports a value.
            Set_PPG_BPM("--");
            Update_PPG_Progress(false);
        }

        public void Set_PPG_BPM(string PPG_HR)
        {
            // Dispatcher.Invoke runs the update synchronously on the UI thread, so the model can
            // call this from a background thread, and that caller waits until the label has been
            // set.
            this.Dispatcher.Invoke(new Action(() =>
            {
                lbl_PPG_HR.Text = PPG_HR;
                // Forces a render pass so the new number appears even if the UI thread stays busy
                // afterwards.
                lbl_PPG_HR.Refresh();
            }));
        }

        public void Update_PPG_Progress(bool status)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // True means a reading is pending: the title changes and the spinner shows. False
                // restores "BPM" and collapses the spinner so it takes no layout space.
                if (status)
                {
                    lbl_HR_Title.Text = "Waiting for HR";
                    Spinner.Visibility = Visibility.Visible;
                }
                else
                {
                    lbl_HR_Title.Text = "BPM";
                    Spinner.Visibility = Visibility.Collapsed;
                }
            }));
        }

        public override event EventHandler OnNavigationClicked;

        #region Navigation Tab
        private void Btn_OnNavigationClick(object sender, RoutedEventArgs e)
        {
            OnNavigationClicked?.Invoke(this, e);
            UpdateNavigationStatus();
        }
        public override void UpdateNavigationStatus()
        {
            // The button's Tag holds the current pop state as "Out" or "In". Each call flips the
            // tag, tooltip and icon together, so they must start out consistent in the XAML.
            if (btn_PPG_PopOut.Tag.ToString() == "Out")
            {
                btn_PPG_PopOut.Tag = "In";
                btn_PPG_PopOut.ToolTip = "Pop In";
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.ArrowEnter;
            }
            else
            {
                btn_PPG_PopOut.Tag = "Out";
                btn_PPG_PopOut.ToolTip = "Pop Out";
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.OpenInApp;
            }
        }
        #endregion

        #region PPG subview settings  
        private void cb_ADPD_Click(object sender, RoutedEventArgs e)
        {
           
        }

        // =====================================
        // Settings Tab button
        // ====================================
        private void btn_Settings_Click(object sender, RoutedEventArgs e)
        {
            // Any exception from building or showing the dialog is written to the console and
            // swallowed, so the view stays usable.
            try
            {
                // Initialize ppg configuration window under subview settings tab
                PPG_Configuration ppgConfig = new PPG_Configuration();

                // Disable popup message when performing configuration
                m_setting.SNACKBAR_VISIBLE = false;

                // wire VM with ppg settings tab
                ppgConfig.DataContext = m_setting;

                // A fresh dialog is created on each click, so these handlers are attached once per
                // dialog and never pile up across openings.
                ppgConfig.OnApplyClicked += new EventHandler(PpgConfig_OnApplyClicked);//apply setttings
                ppgConfig.OnCancelClicked += new EventHandler(PpgConfig_OnCancelClicked);  //reset settings

                ppgConfig.cb_SelectionChanged_event += new EventHandler(PpgConfig_cb_SelectionChanged_event);
                ppgConfig.getPPG_AGCStatus_event += new EventHandler(PpgConfig_getAGCStatus_event);
                ppgConfig.getInputMuxConfig_event += new EventHandler(PpgConfig_getInputMuxConfig_event);
                ppgConfig.getCh2Enabled_event += new EventHandler(PpgConfig_getCh2Enabled_event);
                ppgConfig.getMuxSelection_event += new EventHandler(PpgConfig_getMuxSelection_event);
                ppgConfig.getLed12Config_event += new EventHandler(PpgConfig_getLed12Config_event);
                ppgConfig.getLed34Config_event += new EventHandler(PpgConfig_getLed34Config_event);

                ppgConfig.getTiaCh1GainConfig_event += new EventHandler(PpgConfig_getTiaCh1GainConfig_event);
                ppgConfig.getTiaCh2GainConfig_event += new EventHandler(PpgConfig_getTiaCh2GainConfig_event);

                // ShowDialog blocks until the dialog closes. All the handlers below fire while it
                // is open.
                ppgConfig.ShowDialog();       // bring window in front
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in PPG btn_Settings_Click API = " + ex);
            }
        }

        // cancel button
        private void PpgConfig_OnCancelClicked(object sender, EventArgs e)
        {
            // Cancel discards the pending edits held in the model.
            m_setting.ResetSettings();
        }

        // apply button
        private void PpgConfig_OnApplyClicked(object sender, EventArgs e)
        {
            // Validation gates everything: if it fails, no group is applied and no message is
            // shown.
            bool retval = m_setting.ValidateSettingsInput("PPG");

            if (retval)
            {
                // The groups are applied in a fixed order: input mux, mux selection, LED 1/2, LED
                // 3/4, then the TIA gain for channel 1 and channel 2.
                m_setting.ApplyMuxValue("PPG");
                m_setting.ApplyMuxSelection("PPG");
                m_setting.ApplyLed12SettingsValue("PPG");
                m_setting.ApplyLed34SettingsValue("PPG");
                m_setting.ApplyTiaGainCH1Value("PPG");
                m_setting.ApplyTiaGainCH2Value("PPG");
                // The confirmation appears only when the model has flagged a real change.
                if (m_setting.isSettingModified)
                {
                    m_setting.DisplayMessage("Settings applied", null, (int)GenericEventID.SettingApplied);
                }
            }
        }

        /// <summary>
        /// Combo Box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PpgConfig_cb_SelectionChanged_event(object sender, EventArgs e)
        {
            // The sender must be the slot ComboBox with a selected item, because both
            // SelectedIndex and SelectedItem are read straight away.
            ComboBox comboBox = sender as ComboBox;

            // After the slot changes, every per-slot group is reloaded for PPG so the dialog shows
            // the new slot's values. The AGC status is not reloaded here.
            m_setting.Update_SlotSelect(comboBox.SelectedIndex, comboBox.SelectedItem.ToString());

            m_setting.Update_InputMuxSelection("PPG");
            m_setting.Update_MuxSelection("PPG");
            m_setting.Update_Ch2Enable("PPG");
            m_setting.Update_Led12SettingsValue("PPG");
            m_setting.Update_Led34SettingsValue("PPG");

            m_setting.Update_TiaCh1GainValue("PPG");
            m_setting.Update_TiaCh2GainValue("PPG");
        }

        /// <summary>
        /// Each single-purpose handler reloads just one group from the model when the dialog asks
        /// for it.
        /// </summary>
        private void PpgConfig_getAGCStatus_event(object sender, EventArgs e)
        {
            m_setting.Get_AGC("PPG");
        }

        private void PpgConfig_getInputMuxConfig_event(object sender, EventArgs e)
        {
            m_setting.Update_InputMuxSelection("PPG");
        }
        private void PpgConfig_getMuxSelection_event(object sender, EventArgs e)
        {
            m_setting.Update_MuxSelection("PPG");
        }
        private void PpgConfig_getCh2Enabled_event(object sender, EventArgs e)
        {
            m_setting.Update_Ch2Enable("PPG");
        }

        private void PpgConfig_getLed12Config_event(object sender, EventArgs e)
        {
            m_setting.Update_Led12SettingsValue("PPG");
        }
        private void PpgConfig_getLed34Config_event(object sender, EventArgs e)
        {
            m_setting.Update_Led34SettingsValue("PPG");
        }

        private void PpgConfig_getTiaCh1GainConfig_event(object sender, EventArgs e)
        {
            m_setting.Update_TiaCh1GainValue("PPG");
        }
        private void PpgConfig_getTiaCh2GainConfig_event(object sender, EventArgs e)
        {
            m_setting.Update_TiaCh2GainValue("PPG");
        }

        private void popUpSettingsPPG_Closed(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        private void UserControlBase_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
    #region Extension
    // The next class is used to force a screen Refresh()
    public static class ExtensionMethods
    {
        /// <summary>
        /// One shared no-op delegate is reused for every Refresh call.
        /// </summary>
        private static Action EmptyDelegate = delegate () { };

        public static void Refresh(this UIElement uiElement)
        {
            // Invoking a no-op at Render priority blocks until the dispatcher reaches that
            // priority, so pending higher-priority work such as layout and rendering runs first.
            uiElement.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, EmptyDelegate);
        }
    }
    #endregion
}
