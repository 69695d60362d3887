/*
 * Backs a settings window that changes no settings itself and instead exposes its buttons as
 * public events. On load it raises a fixed series of request events. The slot combo box is filled
 * with twelve slots and forwards selection changes, and further buttons raise events for
 * configuration, impedance editing and RTIA calibration. Every close raises OnCancelClicked
 * through the Closing handler, and Apply leaves the window open.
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
    /// Interaction logic for EDA_Configuration.xaml
    /// </summary>
    public partial class EDA_Configuration : Window
    {
        public event EventHandler getEDA_AGCStatus_event, getInputMuxConfig_event, getMuxSelection_event, getLed12Config_event, 
            getLed34Config_event, getTiaCh1GainConfig_event, getTiaCh2GainConfig_event, getCh2Enabled_event;
        SettingModel m_setting = SettingModel.Instance;

        public EDA_Configuration()
        {
            InitializeComponent();
            // Replaces any close delegate held by the shared model with this window's own, so
            // invoking that delegate closes the window constructed last.
            m_setting.CloseConfig = CloseConfig;            
        }

      

        /// <summary>
        /// Delegate to inform client modules to Apply new settings
        /// </summary>
        public event EventHandler OnApplyClicked;
        /// <summary>
        /// The window stays open after Apply, and no flag is set, so a later close still reports a
        /// cancel.
        /// </summary>
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            // fire event
            OnApplyClicked?.Invoke(this, e);
        }


        /// <summary>
        /// Delegate to inform client modules when Cancel button is clicked
        /// </summary>
        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // fire event
            OnCancelClicked?.Invoke(this, e);
            // Close raises Closing, and the Closing handler raises OnCancelClicked as well.
            this.Close();
        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public void CloseConfig()
        {
            try
            {
                // Exceptions from Close are written to the console rather than propagated.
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
            getEDA_AGCStatus_event?.Invoke(this, EventArgs.Empty);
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
            char s = 'A';
            // The char is incremented once per pass, so i = 1 adds "Slot A" and i = 12 adds "Slot
            // L".
            for (int i = 1; i <= 12; i++)
            {
                cb.Items.Add("Slot " + s);
                s++;
            }
            // Selecting the first slot raises SelectionChanged, and so cb_SelectionChanged_event
            // fires with Slot A.
            cb.SelectedIndex = 0;
        }

        public event EventHandler cb_SelectionChanged_event;
        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection (-1) is not forwarded; the ComboBox is passed as the sender.
            if ((sender as ComboBox).SelectedIndex != -1)
            {
                cb_SelectionChanged_event?.Invoke(sender, e);
            }
        }

        public event EventHandler OnConfigClicked;
        private void btn_EDA_Config_Click(object sender, RoutedEventArgs e)
        {
            OnConfigClicked?.Invoke(this, e);
        }

        public event EventHandler OnEditImpedanceClicked;
        private void btn_EDA_Impedance_Click(object sender, RoutedEventArgs e)
        {
            OnEditImpedanceClicked?.Invoke(this, e);
        }

        public event EventHandler OnRTIACalib_Clicked;
        private void btn_RTIA_Calibration_Click(object sender, RoutedEventArgs e)
        {
            OnRTIACalib_Clicked?.Invoke(this, e);
        }

        private void EDAConfigWindow_Closing(object sender, CancelEventArgs e)
        {
            // Nothing here tells Apply apart from Cancel, so every close, including through
            // CloseConfig or the toggle, raises OnCancelClicked.
            OnCancelClicked?.Invoke(this, e);
        }
    }
}
