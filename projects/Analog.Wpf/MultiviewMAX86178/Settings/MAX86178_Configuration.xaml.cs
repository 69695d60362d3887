/*
 * Code-behind for a settings window whose slot choice is kept in a static field shared by every
 * instance. The field starts at index 5, the last of six slots. The constructor fills the slot
 * list, restores that index and records the matching stream value, the index plus one, for the
 * MAXWAVE entry of MultiView's active-app map. Each selection change that leaves an item selected
 * updates the static index and the UART transfer singleton's 1-based slot before forwarding the
 * event. Apply, Cancel and the close button raise events and then close. The Closing handler
 * raises OnCancelClicked on every close, Apply included.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using Analog.NetworkTransferClass;
using Newtonsoft.Json;
using Analog.Generic;
using MultiviewMAX86178.Model;

namespace MultiviewMAX86178.Settings
{
    /// <summary>
    /// Interaction logic for MAX86178_Configuration.xaml
    /// </summary>
    public partial class MAX86178_Configuration : Window
    {
        /// <summary>
        /// The field is static, so the last chosen slot carries over between windows. It is a
        /// 0-based index into the six entries, Slot A through Slot F.
        /// </summary>
        public static int SelectedSlotIndex = 5;

		public MAX86178_Configuration()
        {
            InitializeComponent();

            // 'A' through 'F' inclusive gives six items, at indices 0 to 5.
            for (char SlotLabel = 'A'; SlotLabel <= 'F'; SlotLabel++)
            {
                SlotSel.Items.Add("Slot " + SlotLabel);
            }
            SlotSel.SelectedIndex = SelectedSlotIndex;
            // The stream value is the index plus one, so index 5 gives 6. Only the constructor
            // writes this entry; later selection changes update the transfer class but not this
            // map.
            MultiView.dict_activeApps_multiview[AppName.MAXWAVE] = new StreamInfo[] { (StreamInfo)(SelectedSlotIndex + 1) };
            // This replaces the singleton's delegate, so the configuration window constructed last
            // is the one closed through it.
            m_setting.CloseConfig = new Action(CloseConfig);
		}

        SettingModel m_setting = SettingModel.Instance;
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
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
        public void CloseConfig()
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            this.Close();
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


        public event EventHandler get_AGCStatus_event;
        public event EventHandler getInputMuxConfig_event;
        public event EventHandler getMuxSelection_event;
        public event EventHandler getLed12Config_event;
        public event EventHandler getLed34Config_event;
        public event EventHandler getTiaCh1GainConfig_event;
        public event EventHandler getTiaCh2GainConfig_event;
        public event EventHandler getCh2Enabled_event;
        

        public void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Unlike the other two windows, no settings-model call follows these eight events.
            get_AGCStatus_event?.Invoke(this, EventArgs.Empty);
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
           
        }

        public event EventHandler cb_SelectionChanged_event;
        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cb = sender as ComboBox;
            if (cb.SelectedIndex != -1)
            {
                SelectedSlotIndex = cb.SelectedIndex;
                // The transfer class counts slots from 1, so Slot A (index 0) sets 1 and Slot F
                // (index 5) sets 6.
                uarttransferclass.SelectedSlot = SelectedSlotIndex + 1;
                cb_SelectionChanged_event?.Invoke(sender, e);
            }
        }

        public event EventHandler OnConfigClicked;
        private void btn_ADPD_Config_Click(object sender, RoutedEventArgs e)
        {
            OnConfigClicked?.Invoke(this, e);
        }

        private void ADPDConfigWindow_Closing(object sender, CancelEventArgs e)
        {
            // No flag is checked here. Apply therefore raises OnApplyClicked and then
            // OnCancelClicked, and Cancel raises OnCancelClicked twice.
            OnCancelClicked?.Invoke(this, e);
        }

    }
}
