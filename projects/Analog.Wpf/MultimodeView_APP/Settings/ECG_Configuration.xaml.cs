/*
 * Serves as the ECG settings window: it asks its host for current device values and reports user
 * actions through events instead of doing that work itself. On load it raises eight request events
 * in a fixed order so subscribers can fill in the controls. Apply, Cancel and Close are forwarded
 * as events. The slot combo box is filled from the shared SettingModel, and only real selections
 * are passed on.
 */
using MultimodeView_APP.Util;
using MultimodeView_APP.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace MultimodeView_APP.Settings
{
    /// <summary>
    /// Interaction logic for ECG_Configuration.xaml
    /// </summary>
    public partial class ECG_Configuration : Window
    {
        /// <summary>
        /// A shared singleton, so the slot list comes from the same settings object other views
        /// use.
        /// </summary>
        private SettingModel m_setting = SettingModel.Instance;
       public event EventHandler getECG_AGCStatus_event;
        public event EventHandler getInputMuxConfig_event;
        public event EventHandler getMuxSelection_event;
        public event EventHandler getLed12Config_event;
        public event EventHandler getLed34Config_event;
        public event EventHandler getTiaCh1GainConfig_event;
        public event EventHandler getTiaCh2GainConfig_event;
        public event EventHandler getCh2Enabled_event;

        public ECG_Configuration()
        {
            InitializeComponent();
        }
        public event EventHandler OnApplyClicked;
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            // Apply only raises the event and does not close the window.
            OnApplyClicked?.Invoke(this, e);
        }
        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel is raised before Close, so handlers run while the window is still open.
            OnCancelClicked?.Invoke(this, e);
            this.Close();
        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking the toggle closes the window without raising OnCancelClicked, unlike the
            // Cancel and Close buttons.
            this.Close();
        }
        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a left-button press starts DragMove, which lets the custom title bar move the
            // window.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
            this.Close();
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {
           
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Handlers must be attached before the window loads or these requests go unheard; the
            // null-conditional invoke skips events that have no subscriber.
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
            ComboBox obj = sender as ComboBox;
            // Slots are looked up by the text of the enum name, "ECG".
            List<string> list = m_setting.GetSlot(PSM_TYPE.ECG.ToString());
            foreach(string s in list)
            {
                obj.Items.Add(s);
            }
            // Selecting the first entry raises SelectionChanged, so cb_SelectionChanged_event
            // fires during loading if a handler is attached by then.
            obj.SelectedIndex = 0;
        }
        public event EventHandler cb_SelectionChanged_event;
        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox obj = sender as ComboBox;
            // Index -1 means nothing is selected, for example after the selection is cleared, and
            // is not forwarded.
            if(obj.SelectedIndex != -1)
            {
                cb_SelectionChanged_event?.Invoke(sender, e);
            }
        }
    }
}
