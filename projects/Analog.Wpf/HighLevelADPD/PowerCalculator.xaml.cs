/*
 * Shows a power calculator window bound to its view model, runs the view model's initial
 * calculation on load, and asks it to recalculate whenever an LED voltage, the external current or
 * an LED checkbox changes. Key releases on the window and in the boost text box go to two separate
 * view-model key handlers. Closing is cancelled and the window is only hidden, so the same
 * instance and its view model survive to be shown again. Hovering the store button swaps a brush
 * resource between black and white.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MahApps.Metro.Controls;
using Xceed.Wpf.Toolkit;

namespace HighLevelADPD
{
    /// <summary>
    /// Interaction logic for PowerCalculator.xaml
    /// </summary>
    public partial class PowerCalculator : MetroWindow
    {
        PowerCalculatorViewModel m_powerCalc = new PowerCalculatorViewModel();

        public PowerCalculator()
        {
            InitializeComponent();
            m_powerCalc = new PowerCalculatorViewModel();
            // Every handler below reaches the view model only through DataContext with an "as"
            // cast, so if DataContext is null or of another type, the calls are silently skipped.
            DataContext = m_powerCalc;
        }

        private void PowerCalcWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as PowerCalculatorViewModel;
            viewModel?.PowerCalc();
        }

        private void PowerCalcWindow_Closing(object sender, CancelEventArgs e)
        {
            // Hiding keeps the window object reusable; a closed WPF window cannot be shown again,
            // so a later Show on this instance would otherwise fail.
            e.Cancel = true;
            Hide();
        }

        private void V_LedA_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var viewModel = DataContext as PowerCalculatorViewModel;
            // Each value and checkbox handler sends the same "CalculatePower" command name, so
            // they differ only in which control triggered them.
            viewModel?.PowerCalculation("CalculatePower");
        }

        private void V_LedB_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var viewModel = DataContext as PowerCalculatorViewModel;
            viewModel?.PowerCalculation("CalculatePower");
        }

        private void Ext_Current_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var viewModel = DataContext as PowerCalculatorViewModel;
            viewModel?.PowerCalculation("CalculatePower");
        }

        private void Cb_LedA_CheckedChanged(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as PowerCalculatorViewModel;
            viewModel?.PowerCalculation("CalculatePower");
        }

        private void Cb_LedB_CheckedChanged(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as PowerCalculatorViewModel;
            viewModel?.PowerCalculation("CalculatePower");
        }

        private void PowerCalcWindow_KeyUp(object sender, KeyEventArgs e)
        {
            var viewModel = DataContext as PowerCalculatorViewModel;
            viewModel?.PowerCalculation_KeyUp(sender, e);
        }

        private void btn_StoreEEPROM_MouseLeave(object sender, MouseEventArgs e)
        {
            // The dictionary entry is replaced with a new brush rather than recoloured in place;
            // elements that look the key up dynamically pick up the change.
            Resources["StoreEEPROM_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void btn_StoreEEPROM_MouseEnter(object sender, MouseEventArgs e)
        {
            Resources["StoreEEPROM_HighlightBrush"] = new SolidColorBrush(Colors.Black);
        }


        private void tb_BoostVal_KeyUp(object sender, KeyEventArgs e)
        {
            var viewModel = DataContext as PowerCalculatorViewModel;
            // Boost box key releases go to their own view-model handler, with the sender and args
            // unchanged.
            viewModel?.BoostValue_KeyUp(sender, e);
        }
    }
}
