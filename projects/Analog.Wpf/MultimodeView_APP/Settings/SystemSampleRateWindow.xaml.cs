/*
 * Window code-behind: pressing the left button on the title bar drags the window, and Close shuts
 * it at once. Apply and Cancel raise events so the owner can react to them. Apply leaves the
 * window open, while Cancel notifies and then closes.
 */
using System;
using System.Windows;
using MultimodeView_APP;
using DataClass;
using CustomMessageBox;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using System.Windows.Input;

using LogHandlerMultimode;
using Xceed.Wpf.Toolkit;

namespace MultimodeView_APP.Settings
{
    /// <summary>
    /// Interaction logic for SystemSampleRate.xaml
    /// </summary>
    public partial class SystemSampleRate : Window
    {
        public SystemSampleRate()
        {
           InitializeComponent();
        }

        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so presses of other buttons are
            // ignored.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        public event EventHandler OnApplyClicked;
      
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            // Skipped when nothing subscribed; the window stays open so the subscriber decides
            // what follows.
            if (OnApplyClicked != null)
            {
                OnApplyClicked(this, e);
            }
          
        }
        public event EventHandler OnCancelClicked;
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (OnCancelClicked != null)
            {
                OnCancelClicked(this, e);
            }
            // Close runs after the event, so subscribers still see the open window.
            this.Close();

        }
    }
}
