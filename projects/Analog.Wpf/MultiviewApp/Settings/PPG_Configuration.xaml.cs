/*
 * A PPG settings window that works like the HRV one. On load it raises eight request events in a
 * fixed order so subscribers can fill in current values, and it forwards Apply, Cancel, close and
 * slot-selection actions as events. It registers its close method on the shared SettingModel
 * singleton and logs Apply and Cancel clicks through ExceptionPrint. It has no RMSSD request and
 * does not reset any modified flag after loading.
 */
using MahApps.Metro.Controls;
using Analog.Generic;
using MultiviewApp.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for PPG_Configuration.xaml
    /// </summary>
    public partial class PPG_Configuration : Window
    {

        public event EventHandler getPPG_AGCStatus_event;
        public event EventHandler getInputMuxConfig_event;
        public event EventHandler getMuxSelection_event;
        public event EventHandler getLed12Config_event;
        public event EventHandler getLed34Config_event;
        public event EventHandler getTiaCh1GainConfig_event;
        public event EventHandler getTiaCh2GainConfig_event;
        public event EventHandler getCh2Enabled_event;
        SettingModel m_setting = SettingModel.Instance;
        public PPG_Configuration()
        {
            InitializeComponent();
            // This replaces whatever close delegate was stored before, including one set by
            // another configuration window.
            m_setting.CloseConfig = CloseConfig;
        }
        public event EventHandler OnApplyClicked;
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            // The window stays open after Apply; only Cancel and the close button close it.
            ExceptionPrint.PrintAction("PPG Setting Apply Clicked");
            OnApplyClicked?.Invoke(this, e);
        }

        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            ExceptionPrint.PrintAction("PPG Setting cancel Clicked");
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

        /// <summary>
        /// This raises the same OnCancelClicked event as Cancel, so subscribers cannot tell the two
        /// apart, but it writes no log line.
        /// </summary>
        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
            this.Close();
        }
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

        }
        public event EventHandler cb_SelectionChanged_event;
        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cB = sender as ComboBox;
            // It forwards only when a slot is selected; index -1 is the empty state.
            if (cB.SelectedIndex != -1)// initilizing
            {
                cb_SelectionChanged_event?.Invoke(sender, e);
            }

        }

        private void SlotSelComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox cB = sender as ComboBox;
            char slotRef = 'A';
            // This adds Slot A through Slot L, advancing the char one letter per pass, then
            // selects the first item.
            for (int i = 1; i <= 12; i++)
            {
                cB.Items.Add("Slot " + slotRef.ToString());
                slotRef++;

            }
            cB.SelectedIndex = 0;
        }
    }
}
