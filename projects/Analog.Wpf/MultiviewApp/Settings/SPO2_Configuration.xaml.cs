/*
 * Hosts a draggable configuration window that holds no configuration logic itself: Apply, Cancel,
 * Config, Recalibration and slot changes are raised as events, and on load it asks subscribers,
 * one event per setting group, to fill in current values. The constructor registers CloseConfig on
 * the shared SettingModel so other code can close the window through that singleton. Cancel, the
 * title-bar close button and the Closing handler all raise OnCancelClicked.
 */
using MaterialDesignThemes.Wpf;
using MultiviewApp.Model;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for SPO2_Configuration.xaml
    /// </summary>
    public partial class SPO2_Configuration : System.Windows.Window
    {
        private SettingModel m_setting = SettingModel.Instance;
        public SPO2_Configuration()
        {
            InitializeComponent();
            // A single slot on the singleton: a later SPO2_Configuration or SWO2_Configuration
            // constructor overwrites it, so SettingModel.CloseConfig then reaches only the most
            // recently created window.
            m_setting.CloseConfig = CloseConfig;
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

        }

        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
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

        public void CloseConfig()
        {
            try
            {
                // Wrapped so a failing Close is only logged instead of throwing into whatever code
                // invoked it through SettingModel.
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

        public event EventHandler getSpo2_AGCStatus_event;
        public event EventHandler getInputMuxConfig_event;
        public event EventHandler getMuxSelection_event;
        public event EventHandler getLed12Config_event;
        public event EventHandler getLed34Config_event;
        public event EventHandler getTiaCh1GainConfig_event;
        public event EventHandler getTiaCh2GainConfig_event;
        public event EventHandler getCh2Enabled_event;
        public void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Order is fixed, AGC status first and channel 2 enable state last; events with no
            // subscriber are skipped.
            getSpo2_AGCStatus_event?.Invoke(this, EventArgs.Empty);
            getInputMuxConfig_event?.Invoke(this, EventArgs.Empty);
            getMuxSelection_event?.Invoke(this, EventArgs.Empty);
            getLed12Config_event?.Invoke(this, EventArgs.Empty);
            getLed34Config_event?.Invoke(this, EventArgs.Empty);
            getTiaCh1GainConfig_event?.Invoke(this, EventArgs.Empty);
            getTiaCh2GainConfig_event?.Invoke(this, EventArgs.Empty);
            getCh2Enabled_event?.Invoke(this, EventArgs.Empty);
        }

        #region Slot Selection
        private void SlotSelComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            var tmpcb = sender as ComboBox;
            // Subscribers reading SelectedIndex get 0 for Red, 1 for Green, 2 for IR and 3 for
            // Blue, so this order must stay in step with them.
            tmpcb.Items.Add("Red");
            tmpcb.Items.Add("Green");
            tmpcb.Items.Add("IR");
            tmpcb.Items.Add("Blue");
            // Moving from no selection to index 0 raises SelectionChanged, so
            // cb_SelectionChanged_event also fires once for the initial Red slot.
            tmpcb.SelectedIndex = 0;
        }

        public event EventHandler cb_SelectionChanged_event;

        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tmpcb = sender as ComboBox;
            // Index -1 means the selection was cleared; that change is not forwarded.
            if (tmpcb.SelectedIndex != -1)
            {
                // Unlike the window's other events, the sender passed on is the ComboBox, not the
                // window.
                cb_SelectionChanged_event?.Invoke(sender, e);
            }
        }
        #endregion

        public event EventHandler OnConfigClicked;
        private void btn_SPO2_Config_Click(object sender, RoutedEventArgs e)
        {
            OnConfigClicked?.Invoke(this, e);
        }

        private void AGC_Ctrl_Checked(object sender, RoutedEventArgs e)
        {

        }

        public event EventHandler OnRecalibrationClicked;
        private void Btn_ReCalib_Click(object sender, RoutedEventArgs e)
        {
            OnRecalibrationClicked?.Invoke(this, e);
        }

        private void SPO2ConfigWindow_Closing(object sender, CancelEventArgs e)
        {
            // As a Closing handler this notifies cancel listeners on every close path, including
            // CloseConfig; after the Cancel or Close button, listeners can therefore hear
            // OnCancelClicked twice.
            OnCancelClicked?.Invoke(this, e);
        }
    }
}
