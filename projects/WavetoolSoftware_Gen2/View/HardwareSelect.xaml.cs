/*
 * Hardware selection window that exposes three events, raised when a radio button is checked or
 * unchecked, when OK is clicked and when the window is closing. Each event passes the originating
 * control as sender with empty args, so subscribers read the selection themselves.
 */
using MahApps.Metro.Controls;

using System;


namespace WavetoolSoftware_Gen2.View
{
    /// <summary>
    /// Interaction logic for HardwareSelect.xaml
    /// </summary>
    public partial class HardwareSelect : MetroWindow
    {
        public HardwareSelect()
        {
            InitializeComponent();
        }

        public event EventHandler hardware_selectionChanged;

        private void Rb_hardwareSelect_CheckedChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            hardware_selectionChanged?.Invoke(sender, EventArgs.Empty);
        }

        public event EventHandler hardware_selected;

        private void btn_Ok_Clicked(object sender, System.Windows.RoutedEventArgs e)
        {
            hardware_selected?.Invoke(sender, EventArgs.Empty);
        }

        public event EventHandler OnWindowClosing;

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Subscribers get EventArgs.Empty, not the CancelEventArgs, so they cannot stop the
            // close.
            OnWindowClosing?.Invoke(sender, EventArgs.Empty);
        }
    }
}
