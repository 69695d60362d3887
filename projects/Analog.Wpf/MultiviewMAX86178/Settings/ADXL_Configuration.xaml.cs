/*
 * Hosts a settings window that changes no settings itself and instead turns its buttons into
 * public events for other code to handle. On load it raises a fixed series of request events, and
 * the slot combo box forwards its selection changes. Apply, Cancel and Close each raise their
 * event and then close the window. The m_applied flag links Apply to the Closing handler, so
 * closing after Apply does not also raise OnCancelClicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using MultiviewMAX86178.Model;

namespace MultiviewMAX86178.Settings
{
    /// <summary>
    /// Interaction logic for ADXL_Configuration.xaml
    /// </summary>
    public partial class ADXL_Configuration : Window
    {
        public event EventHandler getECG_AGCStatus_event, getInputMuxConfig_event, getMuxSelection_event, getLed12Config_event,
            getLed34Config_event, getTiaCh1GainConfig_event, getTiaCh2GainConfig_event, getCh2Enabled_event;
        /// <summary>
        /// Shared SettingModel instance, used here only to publish this window's CloseConfig
        /// method.
        /// </summary>
        SettingModel m_setting = SettingModel.Instance;
        /// <summary>
        /// Set only by Apply, just before Close, and read by ADXLConfigWindow_Closing; once set it
        /// stays true for the life of the window.
        /// </summary>
        private bool m_applied;
        public ADXL_Configuration()
        {
            InitializeComponent();
            // Assigning replaces any close delegate that an earlier window stored in the shared
            // model.
            m_setting.CloseConfig = CloseConfig;
        }


        /// <summary>
        /// Delegate to inform client modules to Apply new settings
        /// </summary>
        public event EventHandler OnApplyClicked;
        /// <summary>
        /// Close raises Closing; ADXLConfigWindow_Closing skips OnCancelClicked after Apply.
        /// Subscribers see Apply only.
        /// </summary>
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            // fire event
            OnApplyClicked?.Invoke(this, e);
            // Must be set before Close, because Close raises Closing synchronously and the Closing
            // handler reads this flag.
            m_applied = true;
            this.Close();
        }


        /// <summary>
        /// Delegate to inform client modules when Cancel button is clicked
        /// </summary>
        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // fire event
            OnCancelClicked?.Invoke(this, e);
            this.Close();
        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public void CloseConfig()
        {
            // Any exception from Close is written to the console instead of reaching whoever
            // invoked the shared delegate.
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, so presses of other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            // fire event
            OnCancelClicked?.Invoke(this, e);
            this.Close();
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {

        }

        public void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Raised in this fixed order; an event with no subscriber is skipped.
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
            ComboBox cb = sender as ComboBox;
            cb.Items.Add("Slot A");
            cb.Items.Add("Slot B");
            // Selecting the first item raises SelectionChanged, so cb_SelectionChanged_event fires
            // with Slot A as soon as the box loads.
            cb.SelectedIndex = 0;
        }

        public event EventHandler cb_SelectionChanged_event;
        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared, and that case is not forwarded;
            // the ComboBox, not the window, is passed as sender.
            if ((sender as ComboBox).SelectedIndex != -1)
            {
                cb_SelectionChanged_event?.Invoke(sender, e);
            }
        }
        public event EventHandler OnConfigClicked;
        private void btn_ADXL_Config_Click(object sender, RoutedEventArgs e)
        {
            OnConfigClicked?.Invoke(this, e);
        }

        private void ADXLConfigWindow_Closing(object sender, CancelEventArgs e)
        {
            // Runs for every close, including the toggle and CloseConfig; without a prior Apply it
            // reports a cancel.
            if (!m_applied)
                OnCancelClicked?.Invoke(this, e);
        }
    }
}
