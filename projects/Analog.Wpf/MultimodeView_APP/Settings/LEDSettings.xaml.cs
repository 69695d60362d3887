/*
 * User control that shows, for each of four LED coarse-setting spinners, the resulting current in
 * milliamps. The constructor creates a LedConfig and makes it the DataContext, so the XAML
 * bindings work on that one instance. Each ValueChanged handler passes its spinner's integer
 * through LED_Current_Calculation and writes the result with an " mA" suffix to the matching
 * label.
 */
using System.Windows;
using System.Windows.Controls;

namespace MultimodeView_APP.Settings
{
    /// <summary>
    /// Interaction logic for LEDSettings.xaml
    /// </summary>
    public partial class LEDSettings : UserControl
    {
        /// <summary>
        /// Only the instance made in the constructor becomes the DataContext; assigning a new one
        /// through this setter does not rebind the view.
        /// </summary>
        public LedConfig m_LedConfig_inst { get; set; }

        /// <summary>
        /// Slope in mA per coarse step, for example 10 steps give 15 mA.
        /// </summary>
        private double LED_phase1_constant = 1.5;

        public LEDSettings()
        {
            InitializeComponent();
            m_LedConfig_inst = new LedConfig();
            this.DataContext = m_LedConfig_inst;
        }

        private void num_LED1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // An empty spinner has no value, and the label then keeps its previous text.
            if (num_LED1.Value.HasValue)
            {
                double led_curr_mA = LED_Current_Calculation(num_LED1.Value.Value);
                // Formatting follows the current culture, so 7 shows as "10.5 mA" or with a comma
                // separator.
                lbl_LED1.Text = led_curr_mA.ToString() + " mA";
            }
        }
        private void num_LED2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (num_LED2.Value.HasValue)
            {
                double led_curr_mA = LED_Current_Calculation(num_LED2.Value.Value);
                lbl_LED2.Text = led_curr_mA.ToString() + " mA";
            }
        }
        private void num_LED3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (num_LED3.Value.HasValue)
            {
                double led_curr_mA = LED_Current_Calculation(num_LED3.Value.Value);
                lbl_LED3.Text = led_curr_mA.ToString() + " mA";
            }
        }
        private void num_LED4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (num_LED4.Value.HasValue)
            {
                double led_curr_mA = LED_Current_Calculation(num_LED4.Value.Value);
                lbl_LED4.Text = led_curr_mA.ToString() + " mA";
            }
        }

        /// <summary>
        /// Multiplies the code by the slope. Zero returns 0, the same as the formula. Negative
        /// codes are not clamped, so -2 gives -3.
        /// </summary>
        public double LED_Current_Calculation(int led_coarse)
        {
            double LED_curr_mA = 0;

            if (led_coarse == 0)
            {
                LED_curr_mA = 0;
            }
            else
            {
                //Base phase 1 :y = 1.5x
                LED_curr_mA = LED_phase1_constant * led_coarse;
            }

            return LED_curr_mA;
        }
    }
}
