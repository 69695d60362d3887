/*
 * Code-behind for the EDA view. It hands two of its private handlers to the shared SettingModel
 * singleton so other code can open or apply EDA settings, and it builds an EDA_Configuration
 * dialog on demand. The dialog's button events are routed back into SettingModel calls. The
 * pop-out button raises OnNavigationClicked for the host and then flips its own Tag, tooltip and
 * icon, so the Tag string is the view's only record of whether it is popped out.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MultiviewMAX86178.View;
using MultiviewMAX86178.View.ViewControls;
using MultiviewMAX86178.Settings;
using MultiviewMAX86178.Model;
using LiveCharts;
using LiveCharts.Wpf;
using System.Windows.Threading;
using MultiviewMAX86178.Util;
using Analog.Generic;



namespace MultiviewMAX86178.View
{
    public partial class EDA_View : UserControlBase
    {

        EDA_Configuration edaConfig;
        /// <summary>
        /// Shared singleton; every handler here reads or writes settings state through it.
        /// </summary>
        private SettingModel m_setting = SettingModel.Instance;
        public EDA_View()
        {
            InitializeComponent();
            ViewName = AppName.Electrodermal_App;
            // Code holding only the model can invoke these delegates to open or apply EDA
            // settings, passing whatever sender and arguments it has.
            m_setting.Open_EDA_Setting = btn_Settings_Click;
            m_setting.Apply_EDA_Setting = EDAConfig_OnApplyClicked;
        }

        public override event EventHandler OnNavigationClicked;

        public override void UpdateNavigationStatus()
        {
            // Tag works as a string toggle: "Out" means the button currently offers pop-out, so
            // this branch switches it to offer pop-in. Any other value takes the else branch. Tag
            // must be non-null, or ToString throws.
            if (btn_EDA_PopOut.Tag.ToString() == "Out")
            {
                ExceptionPrint.PrintAction("EDA Pop Out");
                btn_EDA_PopOut.Tag = "In";
                btn_EDA_PopOut.ToolTip = "Pop In";
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.PlaylistRemove;
            }
            else
            {
                ExceptionPrint.PrintAction("EDA Pop In");
                btn_EDA_PopOut.Tag = "Out";
                btn_EDA_PopOut.ToolTip = "Pop Out";
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.PlaylistPlus;
            }
        }
        private void btn_Settings_Click(object sender, RoutedEventArgs e)
        {
            ExceptionPrint.PrintAction("EDA settings clicked");
            // Low-touch mode stops the dialog from opening, and no settings window is marked
            // active.
            if (m_setting.IsLowTouchEnabled())
            {
                return;
            }
            // The active window is recorded on the model before the dialog is built or shown.
            m_setting.e_ActiveSettingsWindow = SettingModel.ACTIVE_SETTINGWINDOW.EDA;
            edaConfig = new EDA_Configuration();
            m_setting.SNACKBAR_VISIBLE = false;
            // The dialog binds to the shared model instance itself, not to a separate object.
            edaConfig.DataContext = m_setting;

            edaConfig.OnApplyClicked += new EventHandler(EDAConfig_OnApplyClicked);
            edaConfig.OnCancelClicked += new EventHandler(EDAConfig_OnCancelClicked);
            edaConfig.getEDA_AGCStatus_event += new EventHandler(EDAConfig_getAGCStatus_event);
            edaConfig.OnConfigClicked += new EventHandler(EDA_OnConfigClicked);
            edaConfig.OnEditImpedanceClicked += new EventHandler(EDA_OnEditImpedanceClicked);
            edaConfig.OnRTIACalib_Clicked += new EventHandler(EDA_RTIACalibrationClicked);

            // Only when automation is stopped does the dialog run modally, blocking until it is
            // closed. In any other mode, only its Window_Loaded logic runs, with null arguments,
            // and no window is shown.
            if (Analog.DataClass.UDPStateManager.TEST_MODE == Analog.DataClass.AUTOMATION_MODE.TEST_MODE_STOP)
            {
                edaConfig.ShowDialog();
            }
            else
            {
                edaConfig.Window_Loaded(null, null);
            }
        }
        private void EDA_OnConfigClicked(object sender, EventArgs e)
        {
            ExceptionPrint.PrintAction("EDA Open Config clicked");
            m_setting.OpenEdaConfig(AppName.Electrodermal_App);
        }
        private void EDA_OnEditImpedanceClicked(object sender, EventArgs e)
        {
            ExceptionPrint.PrintAction("EDA Edit Impedance clicked");
            m_setting.OpenEDAImpedance();
        }
        private void EDA_RTIACalibrationClicked(object sender, EventArgs e)
        {
            ExceptionPrint.PrintAction("EDA RTIA calibration cliked");
        }
        private void EDAConfig_OnCancelClicked(object sender, EventArgs e)
        {
            ExceptionPrint.PrintAction("EDA settings cancel clicked");
            m_setting.ResetSettings();
        }
        private void EDAConfig_OnApplyClicked(object sender, EventArgs e)
        {
            ExceptionPrint.PrintAction("EDA Settings applied");
            // The confirmation appears only when the EDA inputs validate and the model reports a
            // modification; otherwise applying shows nothing here.
            if(m_setting.ValidateSettingsInput("EDA") && m_setting.isSettingModified)
            {
                m_setting.DisplayMessage("Settings applied", null, 3);
            }
            
        }
        private void EDAConfig_getAGCStatus_event(object sender, EventArgs e)
        {
        }
        private void EDAConfig_cb_SelectionChanged_event(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            // Passes both the selected index and the string form of the selected item to the
            // model.
            m_setting.Update_SlotSelect(comboBox.SelectedIndex, comboBox.SelectedItem.ToString());
        }
        private void popUpSettingsEDA_Closed(object sender, RoutedEventArgs e)
        {
            // After each close, StaysOpen is set back to true and the model is told that no
            // settings window is active.
            popUpSettingsEDA.StaysOpen = true;
            m_setting.e_ActiveSettingsWindow = SettingModel.ACTIVE_SETTINGWINDOW.NONE;
        }
        private void popUpSettingsEDA_Opened(object sender, RoutedEventArgs e)
        {
        }
        private void btn_EDA_PopOut_Click(object sender, RoutedEventArgs e)
        {
            // The host is notified before the button flips, so its handlers still see the
            // pre-toggle Tag.
            OnNavigationClicked?.Invoke(this, e);
            UpdateNavigationStatus();
        }
    }
}
