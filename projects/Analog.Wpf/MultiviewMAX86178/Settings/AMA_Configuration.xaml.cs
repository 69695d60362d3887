/*
 * Code-behind for a settings window that passes user actions on to outside subscribers through
 * events instead of acting on them itself. On load it raises eight query events in a fixed order
 * and, unless the shared SettingModel reports Idle, asks it to update the configuration. Apply,
 * Cancel and the close button raise their events and then close. The Closing handler uses
 * m_applied to tell Apply apart from the other ways of closing. A keystroke filter limits text
 * boxes to digits, a two-digit decimal part and an upper bound.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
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
    /// Interaction logic for AMA_Configuration.xaml
    /// </summary>
    public partial class AMA_Configuration : Window
    {
        public AMA_Configuration()
        {
            InitializeComponent();
            // The singleton holds one CloseConfig delegate, and this assignment replaces it.
            // Calling it from outside closes whichever configuration window was constructed last.
            m_setting.CloseConfig = new Action(CloseConfig);
        }
        SettingModel m_setting = SettingModel.Instance;
        /// <summary>
        /// Set only by Apply. The Closing handler reads it to tell Apply apart from every other way
        /// the window closes.
        /// </summary>
        private bool m_applied;
        public event EventHandler OnApplyClicked;
        /// <summary>
        /// Close() raises Closing, whose handler skips OnCancelClicked after Apply, so subscribers
        /// see OnApplyClicked only.
        /// </summary>
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            OnApplyClicked?.Invoke(this, e);
            m_applied = true;
            this.Close();
        }
        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // m_applied stays false, so the Closing handler raises OnCancelClicked again and
            // subscribers get it twice on this path.
            OnCancelClicked?.Invoke(this, e);
            this.Close();
        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            // This raises no event directly, but Closing still raises OnCancelClicked because
            // m_applied is false.
            this.Close();
        }
        public void CloseConfig()
        {
            // Any exception from Close, such as one from calling it while the window is already
            // closing, is only written to the console.
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void GridTitleBar_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, so other buttons are ignored.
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
            // Subscribers run synchronously in this order before the settings model is consulted.
            getECG_AGCStatus_event?.Invoke(this, EventArgs.Empty);
            getInputMuxConfig_event?.Invoke(this, EventArgs.Empty);
            getMuxSelection_event?.Invoke(this, EventArgs.Empty);
            getLed12Config_event?.Invoke(this, EventArgs.Empty);
            getLed34Config_event?.Invoke(this, EventArgs.Empty);
            getTiaCh1GainConfig_event?.Invoke(this, EventArgs.Empty);
            getTiaCh2GainConfig_event?.Invoke(this, EventArgs.Empty);
            getCh2Enabled_event?.Invoke(this, EventArgs.Empty);

            // Only a view state other than Idle triggers the model update. In Idle, only the query
            // events run.
            if (m_setting.e_viewState != AppState.Idle)
            {
                m_setting.Update_AMA_Config();
            }
        }

        private void SlotSelComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            var cb = sender as ComboBox;
            cb.Items.Add("Slot A");
            cb.Items.Add("Slot B");
            // Selecting index 0 raises SelectionChanged, so cb_SelectionChanged_event fires for
            // Slot A as soon as the combo box loads.
            cb.SelectedIndex = 0;
        }

        public event EventHandler cb_SelectionChanged_event;
        private void SlotSelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cb = sender as ComboBox;
            // An index of -1 means the selection was cleared, and that case is not forwarded. The
            // combo box, not the window, is passed as sender.
            if (cb.SelectedIndex != -1)
            {
                cb_SelectionChanged_event?.Invoke(sender, e);
            }
        }
        public event EventHandler OnConfigClicked;
        private void btn_ADXL_Config_Click(object sender, RoutedEventArgs e)
        {
            OnConfigClicked?.Invoke(this, e);
        }

        /// <summary>
        /// Every close path reaches this handler; all but Apply invoke OnCancelClicked.
        /// </summary>
        private void ADXLConfigWindow_Closing(object sender, CancelEventArgs e)
        {
            if (!m_applied)
                OnCancelClicked?.Invoke(this, e);
        }



        #region Text Box 
        private void IsTextAllowed(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            var txtbox = sender as TextBox;
            var text = txtbox.Text;
            // Matches input that ends in one or more characters other than digits, '.' and '-'.
            // For a single keystroke, that means any letter or symbol except those three.
            Regex regex = new Regex("[^0-9.-]+$");
            try
            {
                // Once the box already holds two digits after a '.', a keystroke after the '.' or
                // a non-numeric one is rejected unless the checks below allow it to replace a selection.
                if (!System.Text.RegularExpressions.Regex.IsMatch(text, "\\.\\d\\d"))
                {

                    if (regex.IsMatch(e.Text))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    e.Handled = regex.IsMatch(e.Text) || txtbox.CaretIndex > text.IndexOf('.');
                }
                // Zaznaczona wartoœæ do zast¹pienia
                if (txtbox.SelectionLength > 0 && !regex.IsMatch(e.Text)) // wpisany tekst jest ¿¹danymi znakami
                {
                    e.Handled = false;
                }
                else
                {
                    if (txtbox.SelectionLength > 0)
                    {
                        if (regex.IsMatch(e.Text))
                            e.Handled = true;
                    }
                    else
                    {
                        // The bound applies only to whole numbers. Typing '.' or editing text that
                        // already has one skips it. Example: text "25" plus "0" gives 250, which
                        // passes the limit of 300 but exceeds 120 in a box whose name contains
                        // "age".
                        if (e.Text != "." && !text.Contains("."))
                        {
                            try
                            {
                                int thresholdvalue = 0;
                                if (txtbox.Name.Contains("age"))
                                {
                                    thresholdvalue = 120;
                                }
                                else
                                {
                                    thresholdvalue = 300;
                                }
                                // Convert.ToUInt32 throws on a lone '-' or on a value beyond uint
                                // range, and the catch rejects the keystroke. For example, '-'
                                // typed into an empty box becomes "-" and is refused.
                                if (Convert.ToUInt32(text + e.Text) > thresholdvalue)
                                {
                                    AlertDialog.MessageBoxShow("Enter values less than " + thresholdvalue, "Warning", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                                    e.Handled = true;
                                }
                            }
                            catch
                            {
                                e.Handled = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the checks rejects the keystroke and is logged to the
                // console.
                e.Handled = true;
                Console.WriteLine("Exception in IsTextAllowed : " + ex);
            }
        }
        #endregion

    }
}
