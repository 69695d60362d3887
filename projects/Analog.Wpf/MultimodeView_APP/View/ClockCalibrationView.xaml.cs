/*
 * User control for choosing a calibration clock frequency and asking for a calibration. The
 * ClockFrequency dependency property and the two radio buttons keep each other in step. Checking a
 * radio button writes the property from that button's Tag. A change to the property, whether from
 * a binding or from code, checks the matching radio button. The Calibrate button only forwards its
 * click through OnCalibrateClick, and whoever subscribes decides what calibration does.
 */
using MultimodeView_APP.Util;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MultimodeView_APP.View
{
    /// <summary>
    /// Interaction logic for ClockCalibrationView.xaml
    /// </summary>
    public partial class ClockCalibrationView : UserControl
    {
        /// <summary>
        /// WPF calls the change callback only when the stored value actually changes, so the
        /// radio-to-property-to-radio round trip ends after one pass.
        /// </summary>
        public static readonly DependencyProperty ClockFrequencyProperty = DependencyProperty.Register("ClockFrequency",
                    typeof(CLOCK_FREQUENCY),
                    typeof(ClockCalibrationView),
                    new PropertyMetadata(new PropertyChangedCallback(OnClockFrequency_Changed)));
        /// <summary>
        /// Calibration clock frequency. 32Khz or 1Mhz
        /// </summary>
        public CLOCK_FREQUENCY ClockFrequency
        {
            get
            {
                return (CLOCK_FREQUENCY)GetValue(ClockFrequencyProperty);
            }
            set
            {
                SetValue(ClockFrequencyProperty, value);
            }
        }
        private static void OnClockFrequency_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ClockCalibrationView view = d as ClockCalibrationView;
            view.OnClockFrequency_Changed(e);
        }
        private void OnClockFrequency_Changed(DependencyPropertyChangedEventArgs e)
        {
            // Every value other than _32Khz selects the 1Mhz radio button.
            if (ClockFrequency == CLOCK_FREQUENCY._32Khz)
            {
                rb_32Khz.IsChecked = true;
            }
            else
            {
                rb_1Mhz.IsChecked = true;
            }
        }
        public event EventHandler OnCalibrateClick;
        public ClockCalibrationView()
        {
            InitializeComponent();
        }
        private void btn_Calibrate_Clicked(object sender, RoutedEventArgs e)
        {
            // The event is raised with the button as sender, and with no subscriber the click does
            // nothing.
            if (OnCalibrateClick != null)
                OnCalibrateClick(sender, e);
        }

        private void Rb_ClockFreq_CheckedChanged(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // A Tag matching neither string leaves ClockFrequency unchanged.
            if(rb.Tag.ToString() == "32Khz")
            {
                ClockFrequency = CLOCK_FREQUENCY._32Khz;
            }
            else if(rb.Tag.ToString() == "1Mhz")
            {
                ClockFrequency = CLOCK_FREQUENCY._1Mhz;
            }
        }
    }
}
