/*
 * A settings panel that binds to the shared SettingsParam singleton. Mouse-hover handlers replace
 * named brush resources by key. A text-input handler filters what can be typed into numeric
 * fields.
 */
using Analog.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WavetoolSoftware_Gen2.SettingsManager
{
    /// <summary>
    /// Interaction logic for UDP_Settings.xaml
    /// </summary>
    public partial class UDP_Settings : UserControl
    {
        SettingsParam settingsParam = SettingsParam.Instance;
        public UDP_Settings()
        {
            InitializeComponent();
            this.DataContext = settingsParam;
        }

        /// <summary>
        /// Assigning into Resources swaps the entry stored under this key, and elements that look
        /// the brush up dynamically pick up the new one.
        /// </summary>
        private void btn_Connect_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["Connect_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void btn_Connect_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Resources["Connect_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void btn_RawDataApply_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Resources["Apply_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void btn_RawDataApply_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["Apply_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // This matches one or more characters other than digits, '.' or '-' at the end of the
            // text. For example, "a" matches and "5" or "-" does not.
            Regex regex = new Regex("[^0-9.-]+$"); //regex that matches disallowed text
            // Setting Handled to true stops the typed text from reaching the box, so a match
            // rejects the keystroke.
            e.Handled = regex.IsMatch(e.Text);
        }

    }
}
