/*
 * Shows a configuration window for the ADXL app. It offers two slots and passes user actions to an
 * owner through events, without holding device state itself. Its constructor registers its close
 * method on the shared settings singleton so other code can close it. Loading raises a fixed
 * series of query events, and changing the slot only passes the selection on.
 */
using MultiviewApp.Model;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for ADXL_Configuration.xaml
    /// </summary>
    public partial class ADXL_Configuration : Window
    {
        private SettingModel m_setting = SettingModel.Instance;
        public ADXL_Configuration()
        {
            InitializeComponent();
            // The shared close action is overwritten, so the config window constructed last is the
            // one SettingModel closes.
            m_setting.CloseConfig = new Action(CloseConfig);
        }



        public event EventHandler OnApplyClicked;
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            OnApplyClicked?.Invoke(this, e);
        }

        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
            this.Close();

        }
        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public void CloseConfig()
        {
            // Exceptions from Close are logged to the console and never reach the caller of the
            // shared action.
            try { this.Close(); }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }

        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only the left button starts a drag, since DragMove needs it held down.
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
            this.Close();
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {

        }
        public event EventHandler getECG_AGCStatus_event;
        public event EventHandler getInputMuxConfig_event;
        public event EventHandler getMuxSelection_event;
        public event EventHandler getLed12Config_event;
        public event EventHandler getLed34Config_event;
        public event EventHandler getTiaCh1GainConfig_event;
        public event EventHandler getTiaCh2GainConfig_event;
        public event EventHandler getCh2Enabled_event;
        /// <summary>
        /// Raises each query event once, in declaration order, with empty arguments. Events with no
        /// subscribers are skipped.
        /// </summary>
        public void Window_Loaded(object sender, RoutedEventArgs e)
        {
            getECG_AGCStatus_event?.Invoke(this, EventArgs.Empty);
            getInputMuxConfig_event?.Invoke(this, EventArgs.Empty);
            getMuxSelection_event?.Invoke(this, EventArgs.Empty);
            getLed12Config_event?.Invoke(this, EventArgs.Empty);
            getLed34Config_event?.Invoke(this, EventArgs.Empty);
            getTiaCh1GainConfig_event?.Invoke(this, EventArgs.Empty);
            getTiaCh2GainConfig_event?.Invoke(this, EventArgs.Empty);
            getCh2Enabled_event?.Invoke(this, EventArgs.Empty);
        }

        private void SlotSelComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            // Only Slot A and Slot B are offered. Selecting index 0 makes Slot A the default.
            comboBox.Items.Add("Slot A");
            comboBox.Items.Add("Slot B");
            comboBox.SelectedIndex = 0;
        }

        public event EventHandler cb_SelectionChanged_event;
        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            // A cleared selection (-1) raises nothing.
            if (comboBox.SelectedIndex == -1)
            {
                return;
            }
            else
            {
                // No slot index is stored here, unlike the ADPD window. The sender passed on is
                // the ComboBox, not the window.
                cb_SelectionChanged_event?.Invoke(sender, e);
            }


        }
        public event EventHandler OnConfigClicked;
        private void btn_ADXL_Config_Click(object sender, RoutedEventArgs e)
        {
            OnConfigClicked?.Invoke(this, e);
        }
        /// <summary>
        /// With this handler on Closing, Cancel and Close clicks raise OnCancelClicked twice: once
        /// from the button and once here.
        /// </summary>
        private void ADXLConfigWindow_Closing(object sender, CancelEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
        }
    }
}
