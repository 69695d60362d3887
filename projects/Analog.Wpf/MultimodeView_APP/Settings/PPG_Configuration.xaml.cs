/*
 * Code-behind for a draggable PPG settings window that does no device work itself; it raises
 * events so that whoever opens it can read and apply settings. On load it fires eight get…_event
 * requests in a fixed order so that subscribers can fill the controls with current values. The
 * slot combo box is filled from the shared SettingModel's "PPG" slot list, and its selection
 * changes are passed on through cb_SelectionChanged_event. Apply only reports the click, while
 * Cancel and the title-bar close button both report a cancel and then close the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using MultimodeView_APP.Model;
using MultimodeView_APP.Util;

namespace MultimodeView_APP.Settings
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

        /// <summary>
        /// Shared settings singleton; in this window it is read only to list the PPG slot names.
        /// </summary>
        private SettingModel m_setting = SettingModel.Instance;

        #region Constructors

        /// <summary>
        /// Instantiates a new instance of the PPG_Configuration class.
        /// </summary>
        public PPG_Configuration()
        {
            InitializeComponent();
        }

        #endregion

        public event EventHandler OnApplyClicked;
        /// <summary>
        /// Raises OnApplyClicked with the window as sender but leaves the window open, unlike
        /// Cancel and Close.
        /// </summary>
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            if (OnApplyClicked != null)
                OnApplyClicked(this, e);
        }

        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (OnCancelClicked != null)
                OnCancelClicked(this, e);

            Close();
        }

        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a left-button press starts DragMove, which lets the custom title bar move the
            // window.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Handled exactly like Cancel: subscribers get OnCancelClicked before the window closes.
        /// </summary>
        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            if (OnCancelClicked != null)
                OnCancelClicked(this, e);

            Close();
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {
           
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each request runs only if something has subscribed; with no subscriber that control
            // keeps its initial value.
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
        /// <summary>
        /// Called when the  lookup  combo box selection is changed.
        /// </summary>
        /// <param name="sender">The combo box.</param>
        /// <param name="e">The event args.</param>
        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            // An index of -1 means the selection was cleared, and that change is not passed on;
            // note that the combo box, not the window, is forwarded as sender.
            if (cb.SelectedIndex != -1)
            {
                cb_SelectionChanged_event?.Invoke(sender, e);
            }
        }

        private void SlotSelComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;            
            List<string> cfgSettings = m_setting.GetSlot("PPG"); 

            foreach (string setting in cfgSettings)
            {
                cb.Items.Add(setting);
            }

            // Selecting index 0 after filling raises SelectionChanged, so the first PPG slot is
            // announced through cb_SelectionChanged_event as soon as the box loads.
            cb.SelectedIndex = 0;
        }

    }
}
