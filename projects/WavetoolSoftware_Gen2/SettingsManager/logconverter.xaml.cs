/*
 * A converter window that binds to the shared SettingsParam singleton and resets its conversion
 * options each time it is constructed. Closing is always turned into hiding, and a warning is
 * shown instead while a conversion is running.
 */
using Analog.Generic;
using MahApps.Metro.Controls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WavetoolSoftware_Gen2.SettingsManager
{
    /// <summary>
    /// Interaction logic for LogConverter.xaml
    /// </summary>
    public partial class LogConverter : MetroWindow
    {
        SettingsParam settingsParam = SettingsParam.Instance;
        public LogConverter()
        {
            InitializeComponent();
            this.DataContext = settingsParam;
            // These values live on the singleton and are shared with other views, so a new window
            // clears the path and both conversion choices.
            settingsParam.ProgressVisible = Visibility.Hidden;
            settingsParam.M2M2_PATH = string.Empty;
            settingsParam.IsM2M2toJSON = false;
            settingsParam.IsJSONtoCSV = false;
        }


        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling every close keeps the window object alive, so Hide lets it be shown again
            // later.
            e.Cancel = true;
            // This clears any override cursor in both branches, so a wait cursor does not stay
            // after the window closes.
            Mouse.OverrideCursor = null;
            if (settingsParam.IsJsonConvert || settingsParam.IsCSVConvert)
                Analog.Generic.AlertDialog.MessageBoxShow("Please wait till conversion is completed.", "Conversion is in progress", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Stop);
            else
            Hide();
        }
        
    }
}
