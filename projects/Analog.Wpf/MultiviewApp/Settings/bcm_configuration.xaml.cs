/*
 * Hosts a settings window that does no configuration work itself. Its buttons, slot picker, popup
 * and window lifecycle are each turned into an event that an outside controller subscribes to. On
 * load it raises its get events so subscribers can fill the controls with current values, and then
 * it raises SetDefaultConfigSettings. It shares the SettingModel singleton with other settings
 * windows and stores its close routine there, so code holding the model can dismiss the window.
 */
using Analog.Generic;
using MultiviewApp.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for BCM_Configuration.xaml
    /// </summary>
    public partial class BCM_Configuration : Window
    {
        public event EventHandler getEDA_AGCStatus_event;
        public event EventHandler getInputMuxConfig_event;
        public event EventHandler getMuxSelection_event;
        public event EventHandler getLed12Config_event;
        public event EventHandler getLed34Config_event;
        public event EventHandler getTiaCh1GainConfig_event;
        public event EventHandler getTiaCh2GainConfig_event;
        public event EventHandler getCh2Enabled_event;

        private SettingModel m_setting = SettingModel.Instance;
        public BCM_Configuration()
        {
            InitializeComponent();
            // CloseConfig on the singleton holds one delegate, so the model closes whichever
            // window was constructed last; BCM_UserProfile assigns the same slot.
            m_setting.CloseConfig = CloseConfig; //Event Creation
        }

        public event EventHandler OnApplyClicked;
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            ExceptionPrint.PrintAction("BIA Setting Apply Clicked");
            OnApplyClicked?.Invoke(this, e);
        }

        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            ExceptionPrint.PrintAction("BIA Setting cancel Clicked");
            // Subscribers are notified of the cancel while the window is still open.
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

        //Window controls
        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            this.Close();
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
        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {

        }
        
        public event EventHandler SetDefaultConfigSettings;
        public void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each get event is raised in this fixed order, and only if it has a subscriber.
            getEDA_AGCStatus_event?.Invoke(this, EventArgs.Empty);
            getInputMuxConfig_event?.Invoke(this, EventArgs.Empty);
            getMuxSelection_event?.Invoke(this, EventArgs.Empty);
            getLed12Config_event?.Invoke(this, EventArgs.Empty);
            getLed34Config_event?.Invoke(this, EventArgs.Empty);
            getTiaCh1GainConfig_event?.Invoke(this, EventArgs.Empty);
            getTiaCh2GainConfig_event?.Invoke(this, EventArgs.Empty);
            getCh2Enabled_event?.Invoke(this, EventArgs.Empty);

            // Raised last, after every get event, and without a null check, so the window expects
            // a subscriber to be attached before it loads.
            SetDefaultConfigSettings.Invoke(this, e);
        }

        private void SlotSelComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox LED = sender as ComboBox;
            // Incrementing the char walks the alphabet, so the twelve passes add Slot A through
            // Slot L, and then the first entry is selected.
            char c = 'A';
            for (int i = 1; i <= 12; i++)
            {
                LED.Items.Add("Slot " + c);
                c++;
            }
            LED.SelectedIndex = 0;
        }

        public event EventHandler cb_SelectionChanged_event;
        private void SlotSelComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBox SlotSelComboBox = sender as ComboBox;
            // An index of -1 means the selection was cleared, and that is not forwarded. The combo
            // box itself, not the window, is passed as sender so subscribers can read its
            // selection.
            if (SlotSelComboBox.SelectedIndex != -1)
            {
                cb_SelectionChanged_event?.Invoke(sender, e);
            }
        }

        public event EventHandler OnConfigClicked;
        private void btn_EDA_Config_Click(object sender, RoutedEventArgs e)
        {
            ExceptionPrint.PrintAction("BCM config Clicked");
            OnConfigClicked?.Invoke(this, e);
        }

        public event EventHandler OnBIASweepClicked;
        private void btn_BIA_Sweep_Click(object sender, RoutedEventArgs e)
        {
            ExceptionPrint.PrintAction("BIA Sweep Clicked");
            OnBIASweepClicked?.Invoke(this, e);
        }

        private void BcmConfig_PopupBox_Opened(object sender, EventArgs e)
        {
            // Opening the popup raises the same event as the config button.
            OnConfigClicked?.Invoke(this, e);
        }

        private void BCMConfigWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reports a cancel when the window is closing, whatever started the close. The Cancel
            // and Close buttons also raise OnCancelClicked themselves before calling Close.
            OnCancelClicked?.Invoke(this, e);
        }
    }
}
