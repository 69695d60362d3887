/*
 * Shows a slot-selection window for the ADPD9000 app. It offers Slot A to F, keeps the chosen slot
 * in a static index shared by every instance, and passes it as a 1-based number to the UART
 * transfer singleton. Button clicks and loading are passed on as events for an owner to handle,
 * and the window only closes itself. Its constructor also registers its close method on the shared
 * settings singleton and puts the current slot into the multiview active-app table.
 */
using Analog.NetworkTransferClass;
using CustomMessageBox;
using MultiviewApp.Model;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static MultiviewApp.MultiView;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for ADPD_Configuration.xaml
    /// </summary>
    public partial class ADPD_Configuration : Window
    {
        private SettingModel m_setting = SettingModel.Instance;
        /// <summary>
        /// This is static, so the last chosen slot is kept when the window is closed and reopened.
        /// Index 5 is the sixth entry, Slot F.
        /// </summary>
        public static int SelectedSlotIndex = 5;
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        public ADPD_Configuration()
        {
            InitializeComponent();

            for (char ch = 'A'; ch <= 'F'; ch++)
            {
                SlotSel.Items.Add($"Slot {ch}");
            }

            // The enum cast binds before the addition, so index 5 becomes SlotType value 6. This
            // is the same 1-based numbering that is sent to the UART class.
            SlotSel.SelectedIndex = SelectedSlotIndex;
            MultiView.dict_activeApps_multiview[Analog.Generic.AppName.ADPD9000] = new Analog.Generic.SlotType[] { (Analog.Generic.SlotType)SelectedSlotIndex + 1 };

            // This overwrites the shared close action, so SettingModel closes whichever config
            // window was constructed last.
            m_setting.CloseConfig = new Action(CloseConfig);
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
        public void CloseConfig ()
        {
            // Any exception from Close is written to the console and swallowed, so callers of the
            // shared action never see it.
            try { this.Close(); }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }
        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            Close();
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
        public event EventHandler get_AGCStatus_event;
        public event EventHandler getInputMuxConfig_event;
        public event EventHandler getMuxSelection_event;
        public event EventHandler getLed12Config_event;
        public event EventHandler getLed34Config_event;
        public event EventHandler getTiaCh1GainConfig_event;
        public event EventHandler getTiaCh2GainConfig_event;
        public event EventHandler getCh2Enabled_event;
        /// <summary>
        /// Raises each query event once, in declaration order, with empty arguments. Events with no
        /// subscribers are skipped.
        /// </summary>
        public void Window_Loaded(object sender, RoutedEventArgs e)
        {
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
            ComboBox comboBox = sender as ComboBox;
            // An index of -1 means the selection was cleared, and the remembered and UART slots
            // stay unchanged.
            if (comboBox.SelectedIndex == -1)
            {
                return;
            }
            else
            {
                SelectedSlotIndex = comboBox.SelectedIndex;
                // Slot A, at index 0, becomes 1.
                uarttransferclass.SelectedSlot = SelectedSlotIndex + 1;
                // Unlike the other events, this one passes the ComboBox as sender, not the window.
                cb_SelectionChanged_event?.Invoke(sender, e);
            }


        }
        public event EventHandler OnConfigClicked;
        private void btn_ADPD_Config_Click(object sender, RoutedEventArgs e)
        {
            OnConfigClicked?.Invoke(this, e);
        }
        /// <summary>
        /// Cancel and Close clicks raise OnCancelClicked before Close, so with this handler on
        /// Closing they raise it a second time here. Other ways of closing raise it only here.
        /// </summary>
        private void ADPDConfigWindow_Closing(object sender, CancelEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);
        }
    }
}
