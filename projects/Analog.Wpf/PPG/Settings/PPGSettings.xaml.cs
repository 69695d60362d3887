/*
 * Code-behind for a PPG settings window that reports Apply and Cancel to its owner through events.
 * Apply only raises OnApplyClicked and leaves the window open. Cancel raises OnCancelClicked and
 * then closes. The close button closes the window without raising either event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PPG.Settings
{
    /// <summary>
    /// Interaction logic for PPGSettings.xaml
    /// </summary>
    public partial class PPGSettings : Window
    {
        public PPGSettings()
        {
            InitializeComponent();
        }

        //close window
        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }
        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {

        }


        /// <summary>
        /// Use drag
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridTitleBar_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove requires the left mouse button to be held down, so presses of other buttons
            // are ignored.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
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
            Close();
        }
    }
}
