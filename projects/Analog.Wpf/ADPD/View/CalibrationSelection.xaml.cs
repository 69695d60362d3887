/*
 * Code-behind for a calibration selection control. It forwards two checkbox events wired in XAML
 * to outside listeners as plain EventHandler events. Each event passes on the original sender but
 * replaces the routed event arguments with EventArgs.Empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ADPD.Model;


namespace ADPD.View
{
    /// <summary>
    /// Interaction logic for CalibrationSelection.xaml
    /// </summary>
    public partial class CalibrationSelection : UserControl
    {
        public CalibrationSelection()
        {
            InitializeComponent();
        }


        #region event handlers
        public event EventHandler calibrate_CheckedChanged;
        private void Calibrate_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // Subscribers get no routed data, so any new state must be read from the sender
            // itself.
            calibrate_CheckedChanged?.Invoke(sender, EventArgs.Empty);
        }


        public event EventHandler Calibration_selectionChanged;
        private void Cb_Calibrate_CheckedChanged(object sender, RoutedEventArgs e)
        {
            Calibration_selectionChanged?.Invoke(sender, EventArgs.Empty);
        }

        #endregion
    }
}
