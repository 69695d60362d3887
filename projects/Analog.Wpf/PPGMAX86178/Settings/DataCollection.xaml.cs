/*
 * Code-behind for a settings window whose title-bar grid can be dragged to move it. Apply and
 * Cancel do no work here; they only raise events for whoever owns the window. Cancel then closes
 * the window, while Apply leaves it open. The close button closes the window without raising
 * either event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Newtonsoft.Json;
using Microsoft.Win32;
namespace PPGMAX86178.Settings
{
    /// <summary>
    /// Interaction logic for PPGSettings.xaml
    /// </summary>
    public partial class PPGSettings : System.Windows.Window
    {
        public PPGSettings()
        {
            InitializeComponent();
        }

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
        private void GridTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left mouse button is down, which is why both the button
            // and its state are checked first.
            if (e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Pressed)
                this.DragMove();
        }
        /// <summary>
        /// Raised with the window as sender. The window stays open, so a subscriber decides whether
        /// to close it.
        /// </summary>
        public event EventHandler OnApplyClicked;
        private void Btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            if (OnApplyClicked != null)
                OnApplyClicked(this, e);
        }

        public event EventHandler OnCancelClicked;
        /// <summary>
        /// Subscribers run before Close, so they can still read the window's controls.
        /// </summary>
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (OnCancelClicked != null)
                OnCancelClicked(this, e);
            this.Close();
        }

    }
}
