/*
 * Runs a draggable configuration window with the same event-only pattern as SPO2_Configuration:
 * buttons, a slot ComboBox and the load step raise events that subscribers handle, and the
 * constructor registers CloseConfig on the shared SettingModel. Unlike that window, no Closing
 * handler raises OnCancelClicked here, so a close through CloseConfig notifies no one. It adds its
 * own input guards: the motion threshold text box blocks non-digit typing and the confidence
 * threshold falls back to 0.9 when left without a decimal value.
 */
using MaterialDesignThemes.Wpf;
using MultiviewApp.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for SWO2_Configuration.xaml
    /// </summary>
    public partial class SWO2_Configuration : Window
    {
        private SettingModel m_setting = SettingModel.Instance;
        private static string INTERNAL_ONLY_KEY = "<INTERNAL_ONLY_KEY>";
        private string swo2_only = "";
        public SWO2_Configuration()
        {
            InitializeComponent();
            // Overwrites any CloseConfig registered earlier, including one from an open
            // SPO2_Configuration, so SettingModel.CloseConfig then closes only this window.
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
                // Wrapped so a failing Close is only logged instead of throwing into the code that
                // called it through SettingModel.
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
            // Same fixed order as the other configuration window: AGC status first, channel 2
            // enable state last; events without subscribers are skipped.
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
            // Eight entries, indices 0 to 7 in this order; subscribers reading SelectedIndex
            // depend on it.
            tmpcb.Items.Add("B (IR1)");
            tmpcb.Items.Add("C (R1)");
            tmpcb.Items.Add("D (IR2)");
            tmpcb.Items.Add("E (R1)");
            tmpcb.Items.Add("F (IR1)");
            tmpcb.Items.Add("G (R2)");
            tmpcb.Items.Add("H (G1)");
            tmpcb.Items.Add("I (G2)");
            // Defaults to index 6, the "H (G1)" entry, and that first change from no selection
            // also raises cb_SelectionChanged_event.
            tmpcb.SelectedIndex = 6;
        }

        public event EventHandler cb_SelectionChanged_event;

        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tmpcb = sender as ComboBox;
            // Index -1 means the selection was cleared; that change is not forwarded, and a
            // forwarded event carries the ComboBox as sender.
            if (tmpcb.SelectedIndex != -1)
            {
                cb_SelectionChanged_event?.Invoke(sender, e);
            }
        }
        #endregion

        public event EventHandler OnConfigClicked;
        private void btn_SPO2_Config_Click(object sender, RoutedEventArgs e)
        {
            OnConfigClicked?.Invoke(this, e);
        }

        private void TxtMotionThroshold_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches when the typed text ends in one or more non-digits, and setting
            // Handled blocks that input: "7" passes, "a" or "7a" is rejected.
            System.Text.RegularExpressions.Regex InputAllowed = new System.Text.RegularExpressions.Regex("[^0-9]+$");
            e.Handled = InputAllowed.IsMatch(e.Text);
        }

        private void Num_ConfidenceThroshold_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A NewValue that is null or not a decimal, such as a cleared field, becomes null
            // here.
            var item = e.NewValue as decimal?;
            if (item == null)
            {
                // Writing Value raises ValueChanged again, but 0.9 is not null, so the reset does
                // not repeat.
                num_ConfidenceThroshold.Value = 0.9M;
            }
        }
    }
}
