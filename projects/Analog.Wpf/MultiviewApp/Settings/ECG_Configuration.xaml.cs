using MaterialDesignThemes.Wpf;
using MultiviewApp.Model;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using MultiviewApp.Settings;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for ECG_Configuration.xaml
    /// </summary>
    public partial class ECG_Configuration : Window
    {
        public event EventHandler getECG_AGCStatus_event;       // custom event or delegate in UI
        public event EventHandler getInputMuxConfig_event;           // custom event or delegate in UI
        public event EventHandler getMuxSelection_event;             // custom event or delegate in UI
        public event EventHandler getLed12Config_event;       // custom event or delegate in UI
        public event EventHandler getLed34Config_event;           // custom event or delegate in UI
        public event EventHandler getTiaCh1GainConfig_event;             // custom event or delegate in UI
        public event EventHandler getTiaCh2GainConfig_event;             // custom event or delegate in UI
        public event EventHandler getCh2Enabled_event;             // custom event or delegate in UI
        

        private readonly SettingModel m_setting = SettingModel.Instance;

        public ECG_Configuration()
        {
            InitializeComponent();
            // The shared model's CloseConfig now points at this window, replacing whatever
            // configuration window set it before.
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
            // Hosts are told about the cancel before the window closes.
            OnCancelClicked?.Invoke(this, e);              // invoking event from UI 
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
            // Unlike the EDA window this one has no Closing handler, so closing by other means
            // does not raise OnCancelClicked.
            OnCancelClicked?.Invoke(this, e);               // invoking event from UI 
            this.Close();
        }


        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {

        }

        public void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each request is raised once on load so the host can fill the controls; handlers that
            // are not attached are skipped.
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
            var combobox = sender as ComboBox;
            // Twelve entries, Slot A through Slot L, built by advancing the character code.
            var index = 'A';
            for (int i = 1; i <= 12; i++)
            {
                combobox.Items.Add("Slot " + index.ToString());
                index += (char)1;

            }
            // Setting index 0 raises SelectionChanged, so the host is asked for slot A as soon as
            // the list loads.
            combobox.SelectedIndex = 0;     // assigning default index
        }

        
        public event EventHandler cb_SelectionChanged_event;            // custom event or delegate in UI
        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedcbox = sender as ComboBox;
            // -1 means no selection, which happens on an empty or cleared list; those changes are
            // not passed on.
            if (selectedcbox.SelectedIndex != -1)
            {
                cb_SelectionChanged_event?.Invoke(sender, e);           // invoking event from UI  
            }
        }

        /// <summary>
        /// The XAML wires this handler to both Checked and Unchecked, so it runs on every toggle of
        /// the lead-on control.
        /// </summary>
        private void LEADON_Ctrl_Checked(object sender, RoutedEventArgs e)
        {
            var selectedctrl = sender as ToggleButton;
            
            
        }
    }
}
