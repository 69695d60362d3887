/*
 * Code-behind for a clock calibration control that keeps a CLOCK_FREQUENCY dependency property in
 * step with a pair of radio buttons and raises an event when its calibrate button is clicked.
 * Changing a radio button sets the property from that button's Tag. The property's change callback
 * then checks the matching radio button, so bindings and buttons agree in both directions. This
 * round trip ends because WPF runs a dependency property's change callback only when the value
 * actually changes.
 */
using ADPD.Util;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ADPD.View
{
    /// <summary>
    /// Interaction logic for ClockCalibrationView.xaml
    /// </summary>
    public partial class ClockCalibrationView : UserControl
    {
        public static readonly DependencyProperty ClockFrequencyProperty =
            DependencyProperty.Register("ClockFrequency", typeof(CLOCK_FREQUENCY),
                typeof(ClockCalibrationView), new PropertyMetadata(OnClockFrequency_Changed));

        public CLOCK_FREQUENCY ClockFrequency
        {
            get { return (CLOCK_FREQUENCY)GetValue(ClockFrequencyProperty);  }
            set { SetValue(ClockFrequencyProperty, value); }
        }

        /// <summary>
        /// The static callback that the metadata requires, which hands the change to the instance
        /// overload.
        /// </summary>
        private static void OnClockFrequency_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as ClockCalibrationView;
            view.OnClockFrequency_Changed(e);
        }
        private void OnClockFrequency_Changed(DependencyPropertyChangedEventArgs e)
        {
            // Any value other than _32Khz checks the 1 MHz button, so a value outside these two
            // also lands there.
            if(ClockFrequency == CLOCK_FREQUENCY._32Khz)
            {
                rb_32Khz.IsChecked = true;
            }
            else
            {
                rb_1Mhz.IsChecked = true;
            }
        }

        public ClockCalibrationView()
        {
            InitializeComponent();
        }

        #region Events

        public event EventHandler OnCalibrateClick;
        private void btn_Calibrate_Clicked(object sender, RoutedEventArgs e)
        {
            // The routed event args are passed through unchanged as the EventArgs.
            OnCalibrateClick?.Invoke(sender, e);
        }

        private void Rb_ClockFreq_CheckedChanged(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            // A Tag that matches neither string leaves ClockFrequency as it was.
            if (rb.Tag.ToString() == "32Khz")
            {
                ClockFrequency = CLOCK_FREQUENCY._32Khz;
            }
            else if (rb.Tag.ToString() == "1Mhz")
            {
                ClockFrequency = CLOCK_FREQUENCY._1Mhz;
            }
        }

        #endregion
    }
}
