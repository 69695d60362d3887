/*
 * Backs a window for editing impedance-related values bound to the shared SettingModel, and turns
 * its Apply, Reset and Close clicks into public events. DisplayMessage shows a snackbar message;
 * when given a positive number of seconds, it arms a timer whose tick hides the message again.
 * Three text-input filters reject typed characters that fall outside a chosen set.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Text.RegularExpressions;
using MultiviewMAX86178.Model;

namespace MultiviewMAX86178.Settings
{
    /// <summary>
    /// Interaction logic for EDA_BaseLineImpedance.xaml
    /// </summary>
    public partial class EDA_BaseLineImpedance : Window
    {
        SettingModel m_setting = SettingModel.Instance;
        /// <summary>
        /// Windows Forms timer used as a one-shot: time_Tick stops it after its first tick.
        /// </summary>
        System.Windows.Forms.Timer timer_status = new System.Windows.Forms.Timer();

        public EDA_BaseLineImpedance()
        {
            InitializeComponent();
            // Bindings in the window's markup resolve against the shared settings singleton.
            this.DataContext = m_setting;
        }

        /// <summary>
        /// Delegate to inform client modules to Apply new settings
        /// </summary>
        public event EventHandler OnEDAImpApplyClicked;
        /// <summary>
        /// Unlike Close, Apply and Reset leave the window open.
        /// </summary>
        private void Btn_EDAImp_Apply_Click(object sender, RoutedEventArgs e)
        {
            // fire event
            OnEDAImpApplyClicked?.Invoke(this, e);
        }
        /// <summary>
        /// Delegate to inform client modules to Set to recommended settings
        /// </summary>
        /// 
        public event EventHandler OnEDAImpResetClicked;
        private void Btn_EDAImp_Reset_Click(object sender, RoutedEventArgs e)
        {
            // fire event
            OnEDAImpResetClicked?.Invoke(this, e);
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

        /// <summary>
        /// Delegate to inform client modules when Cancel button is clicked
        /// </summary>
        public event EventHandler OnCancelClicked;
        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            // fire event
            OnCancelClicked?.Invoke(this, e);
            this.Close();
        }

        public void DisplayMessage(string content, string action, int timerSec)
        {
            SnackbarContentEDA.Content = content;
            SnackbarContentEDA.ActionContent = action;

            SnackbarSettingsEDA.IsActive = true;
            // With zero or a negative value the snackbar stays active and no timer is started.
            if (timerSec > 0)
            {
                // Converts seconds to milliseconds for Interval; for example, 3 becomes 3000.
                timerSec *= 1000;
                timer_status.Stop();
                // Removing the handler before adding it keeps exactly one time_Tick subscription
                // however often DisplayMessage is called; stopping first restarts the countdown
                // for a new message.
                timer_status.Tick -= new EventHandler(this.time_Tick);
                timer_status.Tick += new EventHandler(this.time_Tick);
                timer_status.Interval = timerSec;
                timer_status.Start();
            }
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {

        }

        public void time_Tick(Object sender, EventArgs e)
        {
            try
            {
                // Hides the message and stops the timer so it does not fire again.
                SnackbarSettingsEDA.IsActive = false;
                timer_status.Stop();
            }
            catch (Exception ex)
            {
                Console.WriteLine("time_tick", ex.Message);
            }
        }

        private void IsTextAllowed(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9.]+");
            // Setting Handled to true drops the typed text, which happens when it holds any
            // character other than digits and a dot; "7" passes and "a" is rejected.
            e.Handled = regex.IsMatch(e.Text);
        }

        private void IsNegativeTextAllowed(object sender, TextCompositionEventArgs e)
        {
            // Same check as above, except that a minus sign is also accepted.
            Regex regex = new Regex("[^0-9.-]+");
            e.Handled = regex.IsMatch(e.Text);
        }
        private void IsFloatTextAllowed(object sender, TextCompositionEventArgs e)
        {
            // Only digits pass here; a dot or a minus sign is rejected.
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
    }
}
