using MaterialDesignThemes.Wpf;
using MultiviewApp.Model;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using MultiviewApp.Settings;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for EDA_Configuration.xaml
    /// </summary>
    public partial class EDA_Configuration : Window
    {
        public event EventHandler getEDA_AGCStatus_event;       // custom event or delegate in UI
        public event EventHandler getInputMuxConfig_event;           // custom event or delegate in UI
        public event EventHandler getMuxSelection_event;             // custom event or delegate in UI
        public event EventHandler getLed12Config_event;       // custom event or delegate in UI
        public event EventHandler getLed34Config_event;           // custom event or delegate in UI
        public event EventHandler getTiaCh1GainConfig_event;             // custom event or delegate in UI
        public event EventHandler getTiaCh2GainConfig_event;             // custom event or delegate in UI
        public event EventHandler getCh2Enabled_event;             // custom event or delegate in UI

        private readonly SettingModel m_setting = SettingModel.Instance;

        public EDA_Configuration()
        {
            InitializeComponent();
            // The shared model's CloseConfig now points at this window, so the host can close it
            // through the model; the most recently created configuration window replaces any
            // earlier one.
            m_setting.CloseConfig = CloseConfig;
        }

        public event EventHandler OnApplyClicked;          // custom event or delegate in UI

        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            OnApplyClicked?.Invoke(this, e);              // invoking event from UI 
        }
        public event EventHandler OnCancelClicked;          // custom event or delegate in UI
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);              // invoking event from UI 
            // Hosts are told about the cancel before the window closes, while its controls still
            // hold their values.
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
                this.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e);               // invoking event from UI 
            this.Close();
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {
        }

        public void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each request is raised once when the window loads so the host can fill the controls
            // with current device values; a handler that is not attached is simply skipped.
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
            var combobox = sender as ComboBox;
            // Fills the list with twelve entries, Slot A through Slot L, by stepping the character
            // code by one each time.
            var index = 'A';
            for (int i = 1; i <= 12; i++)
            {
                combobox.Items.Add("Slot " + index.ToString());
                index += (char)1;
            }
            // Selecting index 0 here raises SelectionChanged, so the host is asked for slot A as
            // soon as the list loads.
            combobox.SelectedIndex = 0;     // assigning default index
        }

        public event EventHandler cb_SelectionChanged_event;            // custom event or delegate in UI
        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedcbox = sender as ComboBox;
            // SelectedIndex is -1 while the list is empty or cleared; the host is not told about
            // such changes.
            if (selectedcbox.SelectedIndex != -1)
            {
                // The combo box is passed as sender rather than this window, so handlers can tell
                // which list changed.
                cb_SelectionChanged_event?.Invoke(sender, e);           // invoking event from UI  
            }
        }



        public event EventHandler OnConfigClicked;      // custom event or delegate in UI
        private void btn_EDA_Config_Click(object sender, RoutedEventArgs e)
        {
            OnConfigClicked?.Invoke(this, e);           // invoking event from UI 
        }

        public event EventHandler OnEditImpedanceClicked;        // custom event or delegate in UI
        private void btn_EDA_Impedance_Click(object sender, RoutedEventArgs e)
        {
            OnEditImpedanceClicked?.Invoke(this, e);                 // invoking event from UI 
        }

        public event EventHandler OnRTIACalib_Clicked;         // custom event or delegate in UI
        private void btn_RTIA_Calibration_Click(object sender, RoutedEventArgs e)
        {
            OnRTIACalib_Clicked?.Invoke(this, e);                   // invoking event from UI 
        }

        /// <summary>
        /// Closing raises OnCancelClicked as well, so the close and cancel buttons notify the host
        /// twice: once in their own handler and again here.
        /// </summary>
        private void EDAConfigWindow_Closing(object sender, CancelEventArgs e)
        {
            OnCancelClicked?.Invoke(this, e); // invoking event from UI 
        }
    }
}
