/*
 * Runs a draggable dialog whose controls bind to the shared SettingModel singleton and which
 * reports Apply and Cancel to its owner through events, leaving the recalibration work to
 * subscribers. DisplayMessage shows a snackbar and, given a positive duration, arms a Windows
 * Forms timer whose single tick hides it again.
 */
using MultiviewApp.Model;
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Timer = System.Windows.Forms.Timer;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for RTIA_ReCalibration.xaml
    /// </summary>
    public partial class RTIA_ReCalibration : Window
    {
        private SettingModel m_setting = SettingModel.Instance;
        /// <summary>
        /// Shared by all DisplayMessage calls, so a new message restarts one countdown instead of
        /// starting a second timer.
        /// </summary>
        private Timer timer_status = new Timer();
        public RTIA_ReCalibration()
        {
            InitializeComponent();
            this.DataContext = m_setting;
        }

        public event EventHandler OnRtiaReCalibApplyClicked;
        /// <summary>
        /// Apply only notifies listeners and leaves the window open, unlike Cancel and Close.
        /// </summary>
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            OnRtiaReCalibApplyClicked?.Invoke(this, e);
        }

        public event EventHandler OnRtiaReCalibCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            OnRtiaReCalibCancelClicked?.Invoke(this, e);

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
            OnRtiaReCalibCancelClicked?.Invoke(this, e);

            Close();
        }

        public void DisplayMessage(string content, string action, int timerSec)
        {
            RtiaReCalibSnackbarContent.Content = content;
            RtiaReCalibSnackbarContent.ActionContent = action;
            RtiaReCalibSnackbarSettings.IsActive = true;

            // With zero or a negative duration the snackbar stays active until something else
            // clears it.
            if (timerSec > 0)
            {
                // Seconds to milliseconds: a timerSec of 3 gives an Interval of 3000.
                timerSec = timerSec * 1000;
                timer_status.Stop();
                // Removing before adding keeps exactly one time_Tick subscription however often
                // this runs, and the Stop above makes a repeat call restart the full interval.
                timer_status.Tick -= new EventHandler(time_Tick);
                timer_status.Tick += new EventHandler(time_Tick);
                timer_status.Interval = timerSec;
                timer_status.Start();
            }
            return;
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {

        }

        public void time_Tick(object sender, EventArgs e)
        {
            try
            {
                RtiaReCalibSnackbarSettings.IsActive = false;
                // Stopping here makes the timer fire once per DisplayMessage call.
                timer_status.Stop();
            }
            catch (Exception ex)
            {
                Console.WriteLine("time_tick", ex.Message);
            }
        }
    }
}
