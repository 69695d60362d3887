/*
 * Provides an SpO2 settings window that does no device work itself and leaves reading and applying
 * settings to subscribers of its events. When the window loads, it raises eight query events in a
 * fixed order so that handlers can fill its controls. Apply raises OnApplyClicked and leaves the
 * window open, while Cancel and Close both raise OnCancelClicked and then close it. The slot combo
 * box is filled in code, and its selection changes are passed on through
 * cb_SelectionChanged_event.
 */
using MaterialDesignThemes.Wpf;
using MultimodeView_APP.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace MultimodeView_APP.Settings
{
    /// <summary>
    /// Interaction logic for SPO2_Configuration.xaml
    /// </summary>
    public partial class SPO2_Configuration : Window
    {
        public event EventHandler getSpo2_AGCStatus_event;
        public event EventHandler getInputMuxConfig_event;
        public event EventHandler getMuxSelection_event;
        public event EventHandler getLed12Config_event;
        public event EventHandler getLed34Config_event;
        public event EventHandler getTiaCh1GainConfig_event;
        public event EventHandler getTiaCh2GainConfig_event;
        public event EventHandler getCh2Enabled_event;
        /// <summary>
        /// Refers to the SettingModel singleton instance rather than creating a model of its own.
        /// </summary>
        MultimodeView_APP.Model.SettingModel m_setting = MultimodeView_APP.Model.SettingModel.Instance;

        public SPO2_Configuration()
        {
            InitializeComponent();
        }
        /// <summary>
        /// User event trigger to sent to cotnroller, then to model
        /// for application specific details, over here.
        /// </summary>

        public event EventHandler OnApplyClicked;
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            // Only raises the event, so the window stays open after Apply.
            OnApplyClicked?.Invoke(this, e);
        }


        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
            // Subscribers run before Close, while the window's controls still exist.
            Close();
        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is pressed, so presses of other buttons are
            // ignored.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
            Close();
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each query event is null-checked, so any that has no subscriber is skipped.
            getSpo2_AGCStatus_event?.Invoke(this, EventArgs.Empty);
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
            comboBox.Items.Add("Red");
            comboBox.Items.Add("Green");
            comboBox.Items.Add("IR");
            comboBox.Items.Add("Blue");

            // Setting index 0 selects "Red" and raises SelectionChanged, so subscribers also hear
            // the initial slot.
            comboBox.SelectedIndex = 0;
        }

        public event EventHandler cb_SelectionChanged_event;

        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            // An index of -1 means nothing is selected, and such changes are not passed on.
            if (comboBox.SelectedIndex != -1)
            {
                cb_SelectionChanged_event?.Invoke(sender, e);
            }
        }
    }

}
