/*
 * Code-behind for the MAX86178 PPG panel of the multiview. The constructor puts this view's
 * handlers into the ADPD and SpO2 delegates of the shared SettingModel singleton. Other code can
 * therefore open or apply the settings and relayout the panel without a direct reference. The
 * pop-out button raises OnNavigationClicked, toggles its In/Out state, reads which of the HR, SpO2
 * and MAX86178 apps are active, and hands the flags to UpdateAlgoVisibility through
 * SpO2AlgoEnabled. That method resizes the ALGO rows and Plot columns. Opening settings creates a
 * new MAX86178_Configuration bound to the same model; Apply validates under the "ADPD" key, and
 * Cancel resets and closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MultiviewMAX86178.Model;
using MultiviewMAX86178.Settings;
using Analog.Generic;
using MultiviewMAX86178.Contracts;

namespace MultiviewMAX86178.View
{
    public partial class MAX86178View : UserControlBase
    {
        #region Variable Declaration
        SettingModel m_setting = SettingModel.Instance;
        MAX86178_Configuration adpdConfig;
        #endregion
        #region Constructor
        public MAX86178View()
        {
            InitializeComponent();
            ViewName = AppName.MAX86178_VIEW;
            // Assignment replaces whatever was registered before, so the most recently constructed
            // MAX86178View receives these callbacks.
            m_setting.Open_ADPD_Setting = popUpSettingsADPD_Opened;
            m_setting.Apply_ADPD_Setting = ADPDConfig_OnApplyClicked;
            m_setting.SpO2AlgoEnabled = UpdateAlgoVisibility;
        }
        #endregion
        #region PopOut
        public override event EventHandler OnNavigationClicked;
        public override void UpdateNavigationStatus()
        {
            // Tag holds the state and must be non-null: "Out" becomes "In" with a close icon, and
            // any other value becomes "Out" with a maximize icon.
            if (btn_ADPD_PopOut.Tag.ToString() == "Out")
            {
                ExceptionPrint.PrintAction("PPGMAX86178 Pop In");
                btn_ADPD_PopOut.Tag = "In";
                btn_ADPD_PopOut.ToolTip = "Pop In";
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.WindowClose;
            }
            else
            {
                ExceptionPrint.PrintAction("PPGMAX86178 Pop Out");
                btn_ADPD_PopOut.Tag = "Out";
                btn_ADPD_PopOut.ToolTip = "Pop Out";
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.WindowMaximize;
            }
        }
        /// <summary>
        /// Subscribers are notified before the button flips, and the layout flags are rebuilt last;
        /// each app whose key is missing from the active-app dictionary counts as Collapsed.
        /// </summary>
        private void btn_ADPD_PopOut_Click(object sender, RoutedEventArgs e)
        {
            OnNavigationClicked?.Invoke(this, e);
            UpdateNavigationStatus();   
            Visibility isHRMEnabled = Visibility.Visible, isSpO2Visibility = Visibility.Visible, isPPGEnabled = Visibility.Visible;
            if (!MultiView.dict_activeApps_multiview.ContainsKey(AppName.HR_VIEW)) isHRMEnabled = Visibility.Collapsed;
            if (!MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2_VIEW)) isSpO2Visibility = Visibility.Collapsed;
            if (!MultiView.dict_activeApps_multiview.ContainsKey(AppName.MAX86178_VIEW)) isPPGEnabled = Visibility.Collapsed;
            // The arguments go in the order HR, SpO2, MAX86178, matching the parameters of
            // UpdateAlgoVisibility; nothing runs if no handler is registered.
            m_setting.SpO2AlgoEnabled?.Invoke(isHRMEnabled, isSpO2Visibility, isPPGEnabled);
        }
        #endregion
        #region ADPD Settings Events
        private void ADPDConfig_OnCancelClicked(object sender, EventArgs e)
        {
            ExceptionPrint.PrintAction("MAX86178 settings cancel clicked");
            m_setting.ResetSettings();
            m_setting.CloseHighlevelConfig();
        }
        /// <summary>
        /// Also registered as Apply_ADPD_Setting. After validation passes and isSettingModified is
        /// set, isConfigSettingsModified picks the message: "Filter Settings applied." when it is
        /// true, "Settings applied" otherwise. Nothing is shown if either check fails.
        /// </summary>
        private void ADPDConfig_OnApplyClicked(object sender, EventArgs e)
        {
            if (m_setting.ValidateSettingsInput("ADPD"))
            {
                if (m_setting.isSettingModified) 
                {
                    if (m_setting.isConfigSettingsModified)
                    {
                        ExceptionPrint.PrintAction("MAX86178 Filter settings Applied");
                        m_setting.DisplayMessage("Filter Settings applied.");
                    }
                    else
                    {
                        ExceptionPrint.PrintAction("MAX86178 settings Applied");
                        m_setting.DisplayMessage("Settings applied");
                    }
                }
            }
        }
        private void ADPD_OnConfigClicked(object sender, EventArgs e)
        {
            ExceptionPrint.PrintAction("MAX86178 Open Config clicked");
            m_setting.OpenConfig();
        }
        private void ADPDConfig_getAGCStatus_event(object sender, EventArgs e)
        {
        }
        #endregion
        #region ADPD Settings
        private void popUpSettingsECG_Opened(object sender, RoutedEventArgs e)
        {
        }
        private void popUpSettingsADPD_Opened(object sender, RoutedEventArgs e)
        {
            ExceptionPrint.PrintAction("MAX86178 Settings Opened");
            m_setting.e_ActiveSettingsWindow = SettingModel.ACTIVE_SETTINGWINDOW.ADPD;
            // A new dialog is built on each opening, so the handlers below attach once to a new
            // instance.
            adpdConfig = new MAX86178_Configuration();
            m_setting.SNACKBAR_VISIBLE = false;
            adpdConfig.DataContext = m_setting;
            adpdConfig.OnApplyClicked += ADPDConfig_OnApplyClicked;
            adpdConfig.OnCancelClicked += ADPDConfig_OnCancelClicked;
            adpdConfig.get_AGCStatus_event += ADPDConfig_getAGCStatus_event;
            adpdConfig.OnConfigClicked += ADPD_OnConfigClicked;

            // In EXE test mode the dialog is modal and this call blocks until it closes; otherwise
            // only its load handler runs, with null arguments.
            if (DataClass.UDPStateManager.TEST_MODE == DataClass.AUTOMATION_MODE.EXE)
                adpdConfig.ShowDialog();
            else
                adpdConfig.Window_Loaded(null, null);
        }
        #endregion
        #region Update Algo Visibility
        /// <summary>
        /// Star units are relative shares: 50* on every row splits ALGO evenly, and 100* against 0*
        /// gives one row everything. Example: HR active and SpO2 collapsed reaches the third
        /// branch, so row 0 gets 0* and row 1 gets 100*. The middle branches index rows 0 and 1
        /// directly, so ALGO needs at least two rows.
        /// </summary>
        public void UpdateAlgoVisibility(Visibility isHRMEnabled, Visibility isSpO2Visibility, Visibility isPPGEnabled)
        {
            double actualALGOHeight = ALGO.ActualHeight;
            double actualAppWidth = Plot.ActualWidth;
            if (isHRMEnabled == Visibility.Collapsed && isSpO2Visibility == Visibility.Collapsed)
            {
                for (int i = 0; i < ALGO.RowDefinitions.Count; i++)
                {
                    ALGO.RowDefinitions[i].Height = new GridLength(50, GridUnitType.Star);
                }
            }
            else if (isHRMEnabled == Visibility.Collapsed)
            {
                ALGO.RowDefinitions[0].Height = new GridLength(100, GridUnitType.Star);
                ALGO.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Star);
            }
            else if (isSpO2Visibility == Visibility.Collapsed)
            {
                ALGO.RowDefinitions[0].Height = new GridLength(0, GridUnitType.Star);
                ALGO.RowDefinitions[1].Height = new GridLength(100, GridUnitType.Star);
            }
            else
            {
                for (int i = 0; i < ALGO.RowDefinitions.Count; i++)
                {
                    ALGO.RowDefinitions[i].Height = new GridLength(0, GridUnitType.Star);
                }
            }
            // With PPG collapsed, the columns are 70% and 30% when HR or SpO2 is collapsed, and
            // column 0 takes everything when both are active; with PPG active, column 0 is zero.
            if (isPPGEnabled == Visibility.Collapsed)
            {
                if (isHRMEnabled == Visibility.Collapsed || isSpO2Visibility == Visibility.Collapsed)
                {
                    Plot.ColumnDefinitions[0].Width = new GridLength(70, GridUnitType.Star);
                    Plot.ColumnDefinitions[1].Width = new GridLength(30, GridUnitType.Star);
                }
                else
                {
                    Plot.ColumnDefinitions[0].Width = new GridLength(100, GridUnitType.Star);
                    Plot.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);
                }
            }
            else
            {
                Plot.ColumnDefinitions[0].Width = new GridLength(0, GridUnitType.Star);
                if (isHRMEnabled == Visibility.Collapsed || isSpO2Visibility == Visibility.Collapsed)
                {
                    Plot.ColumnDefinitions[1].Width = new GridLength(100, GridUnitType.Star);
                }
                else
                {
                    Plot.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);
                }
            }
        }
        /// <summary>
        /// Turns the star sizes into fixed pixels based on the current rendered size; for example,
        /// an ALGO height of 400 gives each row 200 px. After that the rows and columns no longer
        /// scale when the grids are resized.
        /// </summary>
        public void UpdateSpO2Visibility(bool isSpO2Enabled)
        {
            double actualALGOHeight = ALGO.ActualHeight;
            double actualAppWidth = Plot.ActualWidth;
            for (int i = 0; i < ALGO.RowDefinitions.Count; i++)
            {
                ALGO.RowDefinitions[i].Height = new GridLength(actualALGOHeight / 2, GridUnitType.Pixel);
            }
            for (int i = 0; i < Plot.ColumnDefinitions.Count; i++)
            {
                Plot.ColumnDefinitions[i].Width = new GridLength(actualAppWidth / 2, GridUnitType.Pixel);
            }
        }
        #endregion
        #region PPG Settings
        /// <summary>
        /// Sets StaysOpen on pBoxMAX86178 to true, then marks that no settings window is active.
        /// </summary>
        private void popUpSettingsADPD_Closed(object sender, RoutedEventArgs e)
        {
            pBoxMAX86178.StaysOpen = true;
            ExceptionPrint.PrintAction("MAX86178 Settings closed");
            m_setting.e_ActiveSettingsWindow = SettingModel.ACTIVE_SETTINGWINDOW.NONE;
        }
        #endregion

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
