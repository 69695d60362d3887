/*
 * A settings window that leaves reading and writing of values to its subscribers. On load it
 * raises one request event per setting group in a fixed order, and it forwards Apply, Cancel,
 * close and slot-selection actions as events. It registers its close method on the shared
 * SettingModel singleton and clears isHRVSettingsModified once loading is done. Subscribers must
 * attach before the window loads, because each request fires only from Window_Loaded or when the
 * RMSSD window-length field is cleared.
 */
using MahApps.Metro.Controls;
using MultiviewApp.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for HRV_Configuration.xaml
    /// </summary>
    public partial class HRV_Configuration : Window
    {

        public event EventHandler getPPG_AGCStatus_event;
        public event EventHandler getInputMuxConfig_event;
        public event EventHandler getMuxSelection_event;
        public event EventHandler getLed12Config_event;
        public event EventHandler getLed34Config_event;
        public event EventHandler getTiaCh1GainConfig_event;
        public event EventHandler getTiaCh2GainConfig_event;
        public event EventHandler getCh2Enabled_event;
        public event EventHandler getRMSSD_WindowLength_event;
        SettingModel m_setting = SettingModel.Instance;
        public HRV_Configuration()
        {
            InitializeComponent();
            // This overwrites any earlier delegate, so the shared CloseConfig closes the most
            // recently constructed configuration window.
            m_setting.CloseConfig = CloseConfig;
        }
        public event EventHandler OnApplyClicked;
        /// <summary>
        /// This raises OnApplyClicked but leaves the window open, unlike Cancel and Close.
        /// </summary>
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            OnApplyClicked?.Invoke(this,e);
        }

        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
            this.Close();
        }

        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, hence the check.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }



        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
            this.Close();
        }
        /// <summary>
        /// This is called through the delegate stored in SettingModel; an exception from Close is
        /// written to the console instead of reaching the caller.
        /// </summary>
        public void CloseConfig()
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {
        }

        public void Window_Loaded(object sender, RoutedEventArgs e)
        {
            getPPG_AGCStatus_event?.Invoke(this, EventArgs.Empty);
            getInputMuxConfig_event?.Invoke(this, EventArgs.Empty);
            getMuxSelection_event?.Invoke(this, EventArgs.Empty);
            getLed12Config_event?.Invoke(this, EventArgs.Empty);
             getLed34Config_event?.Invoke(this, EventArgs.Empty);
            getTiaCh1GainConfig_event?.Invoke(this, EventArgs.Empty);
           getTiaCh2GainConfig_event?.Invoke(this, EventArgs.Empty);
            getCh2Enabled_event?.Invoke(this, EventArgs.Empty);
            getRMSSD_WindowLength_event?.Invoke(this, EventArgs.Empty);
            // The flag is cleared after every request handler has run, so anything those handlers
            // do to it while filling in values is overwritten.
            m_setting.isHRVSettingsModified = false;
        }
        public event EventHandler cb_SelectionChanged_event;
        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cB = sender as ComboBox;
            // Index -1 means nothing is selected, so only real selections are forwarded, with the
            // combo box as sender and the original arguments.
            if (cB.SelectedIndex != -1)// initilizing
            {
                cb_SelectionChanged_event?.Invoke(sender, e);
            }

        }

        private void SlotSelComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox cB = sender as ComboBox;
            char slotRef = 'A';
            // Twelve passes step the char from 'A' to 'L', giving the items Slot A through Slot L.
            for (int i = 1; i <= 12; i++)
            {
                cB.Items.Add("Slot " + slotRef.ToString());
                slotRef++;

            }
            cB.SelectedIndex = 0;
        }

        private void num_RMSSDWindowLength_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // A null value means the field was emptied, so the stored length is requested
                // again and the flag is cleared. Non-null values are not handled here.
                if (e.NewValue == null)
                {
                    getRMSSD_WindowLength_event?.Invoke(this, EventArgs.Empty);
                    m_setting.isHRVSettingsModified = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
