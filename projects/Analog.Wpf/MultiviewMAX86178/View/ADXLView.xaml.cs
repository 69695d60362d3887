/*
 * Code-behind for the ADXL panel of the multiview. The constructor puts this view's handlers into
 * delegates on the shared SettingModel singleton, so other code can open or apply ADXL settings
 * and trigger a relayout through them. The pop-out button raises OnNavigationClicked, flips its
 * own In/Out state, and then builds visibility flags from the multiview's active-app dictionary.
 * Those flags are passed through the RRAlgoEnabled delegate, which resizes the ALGO rows and the
 * Plot columns. Opening settings creates a new ADXL_Configuration bound to the same SettingModel;
 * Apply validates and reports, and Cancel resets and closes.
 */
using Analog.Generic;
using MultiviewMAX86178.Model;
using MultiviewMAX86178.Settings;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MultiviewMAX86178.View
{
    /// <summary>
    /// Interaction logic for ADXL_View.xaml
    /// </summary>
    public partial class ADXL_View : UserControlBase
    {
        #region Variable Declaration
        /// <summary>
        /// Shared singleton that holds the settings state, the registered callbacks and the
        /// dialog's DataContext, so every view using SettingModel.Instance sees the same values.
        /// </summary>
        SettingModel m_setting = SettingModel.Instance;
        ADXL_Configuration adxlConfig;
        #endregion
        #region Contructor
        public ADXL_View()
        {
            InitializeComponent();
            ViewName = AppName.ADXL_MULTIVIEW;
            // Plain assignment replaces any handler registered earlier, so if several ADXL_View
            // instances are built, the last one gets these callbacks.
            m_setting.Open_ADXL_Setting = popUpSettingsADXL_Opened;
            m_setting.Apply_ADXL_Setting = ADXLConfig_OnApplyClicked;
            m_setting.RRAlgoEnabled = UpdateAlgoVisibility;
        }
        #endregion
        #region PopOut
        public override event EventHandler OnNavigationClicked;
        /// <summary>
        /// Tag holds the state and must not be null: "Out" becomes "In" with the close icon and the
        /// "Pop In" tooltip, and any other value becomes "Out" with the maximize icon.
        /// </summary>
        public override void UpdateNavigationStatus()
        {
            if (btn_ADXL_PopOut.Tag.ToString() == "Out")
            {
                ExceptionPrint.PrintAction("ADXL Pop In");
                btn_ADXL_PopOut.Tag = "In";
                btn_ADXL_PopOut.ToolTip = "Pop In";
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.WindowClose;
            }
            else
            {
                ExceptionPrint.PrintAction("ADXL Pop Out");
                btn_ADXL_PopOut.Tag = "Out";
                btn_ADXL_PopOut.ToolTip = "Pop Out";
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.WindowMaximize;
            }
        }
        #endregion
        #region Update RR Visibility
        /// <summary>
        /// Star sizes are relative shares of the space, so 50* on every row splits ALGO evenly and
        /// 100* against 0* gives one row all of it; the middle branches index rows 0 and 1, so ALGO
        /// needs at least two rows.
        /// </summary>
        public void UpdateAlgoVisibility(Visibility isRREnabled, Visibility isPREnabled, Visibility isADXLEnabled)
        {
            double actualALGOHeight = ALGO.ActualHeight;
            double actualAppWidth = Plot.ActualWidth;
            if (isRREnabled == Visibility.Collapsed && isPREnabled == Visibility.Collapsed)
            {
                for (int i = 0; i < ALGO.RowDefinitions.Count; i++)
                {
                    ALGO.RowDefinitions[i].Height = new GridLength(50, GridUnitType.Star);
                }
            }
            else if (isRREnabled == Visibility.Collapsed)
            {
                ALGO.RowDefinitions[0].Height = new GridLength(100, GridUnitType.Star);
                ALGO.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Star);
            }
            else if (isPREnabled == Visibility.Collapsed)
            {
                // Example: RR active and PR collapsed leads here, giving row 0 a size of 0* and
                // row 1 a size of 100*.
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
            if (isADXLEnabled == Visibility.Collapsed)
            {
                // With ADXL collapsed and at least one of RR or PR collapsed, the columns split
                // 70% to 30%; with both active, column 0 takes everything.
                if (isRREnabled == Visibility .Collapsed || isPREnabled == Visibility.Collapsed)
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
                if (isRREnabled == Visibility.Collapsed || isPREnabled == Visibility.Collapsed)
                {
                    Plot.ColumnDefinitions[1].Width = new GridLength(100, GridUnitType.Star);
                }
                else
                {
                    Plot.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);
                }
            }
        }
        #endregion
        #region RR Settings Events
        /// <summary>
        /// Order: OnNavigationClicked subscribers run first, then the button flips, then the flags
        /// are rebuilt, where a key missing from the active-app dictionary means Collapsed.
        /// </summary>
        private void btn_ADXL_PopOut_Click(object sender, RoutedEventArgs e)
        {
            OnNavigationClicked?.Invoke(this, e);
            UpdateNavigationStatus();
            Visibility isRREnabled = Visibility.Visible, isPREnabled = Visibility.Visible, isADXLEnabled = Visibility.Visible;
            if (!MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL_MULTIVIEW)) isADXLEnabled = Visibility.Collapsed;
            if (!MultiView.dict_activeApps_multiview.ContainsKey(AppName.RR_VIEW)) isRREnabled = Visibility.Collapsed;
            if (!MultiView.dict_activeApps_multiview.ContainsKey(AppName.PR_VIEW)) isPREnabled = Visibility.Collapsed;
            // The arguments go in the order RR, PR, ADXL; whichever handler is currently
            // registered receives them, and nothing runs if none is.
            m_setting.RRAlgoEnabled?.Invoke(isRREnabled, isPREnabled, isADXLEnabled);
        }
        #endregion
        #region RR Settings
        public void popUpSettingsADXL_Opened(object sender, RoutedEventArgs e)
        {
            ExceptionPrint.PrintAction("ADXL Settings Opened");
            m_setting.e_ActiveSettingsWindow = SettingModel.ACTIVE_SETTINGWINDOW.ADXL;
            // A new dialog is built on every opening, so the handlers below attach to a new
            // instance instead of piling up on an old one.
            adxlConfig = new ADXL_Configuration();
            m_setting.SNACKBAR_VISIBLE = false;
            adxlConfig.DataContext = m_setting;
            adxlConfig.OnApplyClicked += ADXLConfig_OnApplyClicked;
            adxlConfig.OnCancelClicked += ADXLConfig_OnCancelClicked;
            adxlConfig.OnConfigClicked += ADXL_OnConfigClicked;
            // In EXE test mode the dialog is modal and this call blocks until it closes; otherwise
            // only its load handler is called, with null arguments.
            if (Analog.DataClass.UDPStateManager.TEST_MODE == Analog.DataClass.AUTOMATION_MODE.EXE)
                adxlConfig.ShowDialog();
            else
                adxlConfig.Window_Loaded(null, null);
        }
        private void ADXL_OnConfigClicked(object sender, EventArgs e)
        {
            ExceptionPrint.PrintAction("ADXL Open Config clicked");
            m_setting.OpenAdxlConfig();
        }
        private void popUpSettingsADXL_Closed(object sender, RoutedEventArgs e)
        {
            m_setting.e_ActiveSettingsWindow = SettingModel.ACTIVE_SETTINGWINDOW.NONE;
        }
        /// <summary>
        /// Also registered as Apply_ADXL_Setting, so it runs without the dialog too; the message
        /// appears only if validation under "ADXL367" passes and isSettingModified is set.
        /// </summary>
        private void ADXLConfig_OnApplyClicked(object sender, EventArgs e)
        {
            ExceptionPrint.PrintAction("ADXL Settings Applied");
            if (m_setting.ValidateSettingsInput("ADXL367"))
            {
                if (m_setting.isSettingModified)
                {
                    m_setting.DisplayMessage("Settings applied");
                }
            }
        }
        private void ADXLConfig_OnCancelClicked(object sender, EventArgs e)
        {
            ExceptionPrint.PrintAction("ADXL Settings cancel clicked");
            m_setting.ResetSettings();
            m_setting.CloseHighlevelConfig();
        }
        #endregion

        /// <summary>
        /// WPF can raise Loaded more than once, so the pedometer value is cleared each time the
        /// control loads.
        /// </summary>
        private void UserControlBase_Loaded(object sender, RoutedEventArgs e)
        {
            m_setting.UpdatePedometerCheckedValue(false);
        }
    }
}
