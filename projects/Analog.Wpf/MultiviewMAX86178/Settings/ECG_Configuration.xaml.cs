/*
 * Code-behind for a settings window that forwards Apply, Cancel and close-button clicks as events
 * and then closes. On load it raises eight query events in a fixed order and then always asks the
 * shared SettingModel for the ECG configuration state. A slot combo box is filled with twelve
 * entries and forwards each selection change that leaves an item selected. Closing through the
 * toggle or the shared delegate raises no event from this code.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using Analog.NetworkTransferClass;
using Newtonsoft.Json;
using System.Windows.Controls.Primitives;
using Xceed.Wpf.Toolkit;
using MultiviewMAX86178.Model;
using Analog.Generic;
namespace MultiviewMAX86178.Settings
{
    /// <summary>
    /// Interaction logic for ECG_Configuration.xaml
    /// </summary>
    public partial class ECG_Configuration : Window
    {
        public ECG_Configuration()
        {
            InitializeComponent();
            // This replaces the singleton's CloseConfig delegate, so the configuration window
            // constructed last is the one closed through it.
            m_setting.CloseConfig = new Action(CloseConfig);
        }

        SettingModel m_setting = SettingModel.Instance;
        public event EventHandler OnApplyClicked;
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            OnApplyClicked?.Invoke(this, e);
            this.Close();
        }
        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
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
                // Exceptions from Close are only logged, so the caller of the shared delegate
                // never sees them.
                Close();
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void GridTitleBar_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
                this.DragMove();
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
            // Unlike the AMA window, this call runs whatever the view state is, after all eight
            // query subscribers have run.
            m_setting.Get_ECG_Config_State();
        }

        private void SlotSelComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            char SlotLabel = 'A';
            // The loop runs twelve times, incrementing the char from 'A' (i = 1) to 'L' (i = 12).
            for (int i = 1; i <= 12; i++)
            {
                cb.Items.Add("Slot " + SlotLabel);
                SlotLabel++;
            }
            // This raises SelectionChanged, so subscribers see Slot A first.
            cb.SelectedIndex = 0;
        }

        public event EventHandler cb_SelectionChanged_event;
        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cb = sender as ComboBox;
            // -1 is a cleared selection and is not forwarded.
            if (cb.SelectedIndex != -1)
            {
                cb_SelectionChanged_event?.Invoke(sender, e);
            }
        }

        private void LEADON_Ctrl_Checked(object sender, RoutedEventArgs e)
        {
           
        }

    }
}
