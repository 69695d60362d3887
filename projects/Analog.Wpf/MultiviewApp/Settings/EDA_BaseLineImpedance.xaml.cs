/*
 * Hosts the EDA baseline impedance settings window, with its XAML bound to the
 * SettingModel.Instance object. Apply, reset and close clicks are raised as events, so subscribers
 * do the actual work, and the window itself closes only on close or toggle-off. DisplayMessage
 * shows a snackbar that one reused timer hides later. The three text-input filters reject typed
 * characters outside their allowed set.
 */
using MultiviewApp.Model;
using System;
using System.Windows;
using System.Windows.Input;
using System.Text.RegularExpressions;

using System.Windows.Forms;
using MultiviewApp.Settings;


namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for EDA_BaseLineImpedance.xaml
    /// </summary>
    public partial class EDA_BaseLineImpedance : Window
    {

        public event EventHandler OnEDAImpApplyClicked;       // custom event or delegate in UI
        public event EventHandler OnEDAImpResetClicked;       // custom event or delegate in UI

        private readonly SettingModel m_setting = SettingModel.Instance;
        /// <summary>
        /// A single timer is reused for every snackbar message, so a new message restarts the
        /// countdown instead of adding a second timer.
        /// </summary>
        Timer timer_status = new System.Windows.Forms.Timer();

        public EDA_BaseLineImpedance()
        {
            InitializeComponent();
            // Bindings in the XAML read and write this shared settings object directly.
            DataContext = m_setting;

        }

        private void Btn_EDAImp_Apply_Click(object sender, RoutedEventArgs e)
        {
            OnEDAImpApplyClicked?.Invoke(this, e);                  // invoking event from UI 
        }


        private void Btn_EDAImp_Reset_Click(object sender, RoutedEventArgs e)
        {
            OnEDAImpResetClicked?.Invoke(this, e);                  // invoking event from UI 
        }







        public void CloseConfig()
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                // A failure while closing is only written to the console and is not passed on to
                // the caller.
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
                this.DragMove();
        }

        public event EventHandler OnCancelClicked;          // custom event or delegate in UI
        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {

            // Subscribers are notified before the window closes, while its state is still
            // available.
            OnCancelClicked?.Invoke(this, e);              // invoking event from UI 
            this.Close();
        }
        // handle snackbar message
        public void DisplayMessage(string content, string action, int timerSec)
        {
            SnackbarContentEDA.Content = content;
            SnackbarContentEDA.ActionContent = action;
            SnackbarSettingsEDA.IsActive = true;

            // A timerSec of 0 or less leaves the snackbar showing with no auto-hide; for example,
            // 3 becomes an interval of 3000 ms.
            if (timerSec > 0)
            {
                timerSec = timerSec * 1000;
                timer_status.Stop();
                // Removing the handler before adding it keeps one subscription across repeated
                // calls, so each tick runs time_Tick only once.
                timer_status.Tick -= new EventHandler(time_Tick);
                timer_status.Tick += new EventHandler(time_Tick);
                timer_status.Interval = timerSec;
                timer_status.Start();
            }
        }
        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {
        }

        public void time_Tick(object sender, EventArgs e)
        {
            try
            {
                SnackbarSettingsEDA.IsActive = false;
                // Stopping here makes the timer fire once per message.
                timer_status.Stop();
            }
            catch (Exception ex)
            {
                Console.WriteLine("time_tick", ex.Message);
            }
        }

        // ---------------------Text Allowed ---------------------//
        private void IsTextAllowed(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9.]+");
            // Setting Handled to true rejects the typed text, so only digits and dots get through;
            // each typed piece is checked alone, so the number format itself is not enforced.
            e.Handled = regex.IsMatch(e.Text);
        }


        private void IsNegativeTextAllowed(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Same as above, but a minus sign is also accepted.
            Regex regex = new Regex("[^0-9.-]+");
            e.Handled = regex.IsMatch(e.Text);
        }


        private void IsFloatTextAllowed(object sender, TextCompositionEventArgs e)
        {
            // Only digits are accepted here, so a dot is rejected.
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

    }
}
