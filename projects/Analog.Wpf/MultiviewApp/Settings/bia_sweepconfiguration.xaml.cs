/*
 * Shows the sweep settings window with the SettingModel singleton as its DataContext, so XAML
 * bindings read and write the shared settings. Apply, Cancel, Close and the sweep check box are
 * forwarded as events to an outside controller. DisplayMessage shows a snackbar, and when given a
 * positive number of seconds, a WinForms timer hides it again through time_Tick.
 */
using Analog.Generic;
using MultiviewApp.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for BIA_SweepConfiguration.xaml
    /// </summary>
    public partial class BIA_SweepConfiguration : Window
    {
        private SettingModel m_setting = SettingModel.Instance;
        System.Windows.Forms.Timer timer_status = new System.Windows.Forms.Timer();
        public BIA_SweepConfiguration()
        {
            InitializeComponent();
            m_setting = SettingModel.Instance;
            // Bindings in the window's markup resolve against this shared instance rather than a
            // per-window copy.
            this.DataContext = m_setting;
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

        public event EventHandler Sweep_SelectionChanged;
        private void cb_Sweep_Checked(object sender, RoutedEventArgs e)
        {
            // The check box, not the window, is forwarded as sender so subscribers can tell which
            // box changed and read its state.
            Sweep_SelectionChanged?.Invoke(sender, EventArgs.Empty);
        }

        public void DisplayMessage(string content, string action, int timerSec)
        {
            SnackbarContentBIA.Content = content;
            SnackbarContentBIA.ActionContent = action;
            SnackbarSettingsBIA.IsActive = true;
            // Zero or negative seconds leave the snackbar open and leave the timer untouched.
            if (timerSec > 0)
            {
                // Seconds become milliseconds, so 3 gives an interval of 3000. Stopping first and
                // removing the handler before adding it keeps exactly one subscription and
                // restarts the countdown, so a new message gets its full time.
                timerSec = timerSec * 1000;
                timer_status.Stop();
                timer_status.Tick -= time_Tick;
                timer_status.Tick += time_Tick;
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
                SnackbarSettingsBIA.IsActive = false;
                // Stopping here makes the timer fire once per message.
                timer_status.Stop();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("time_tick", ex.Message);
            }
        }
    }
}
