/*
 * Code-behind for a WPF user control where each of two button click handlers sets IsChecked on its
 * paired control from the XAML, so either control selects the same option.
 */
using MVVM_Framework;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Threading;

namespace Mainwindow.Views
{
    /// <summary>
    /// Interaction logic for SpO2FirmwareUpdateSelection.xaml
    /// </summary>
    public partial class SpO2FirmwareUpdateSelection : UserControl
    {

        public SpO2FirmwareUpdateSelection()
        {
            InitializeComponent();
        }

        private void btn_Host_SH_Click(object sender, RoutedEventArgs e)
        {
            // Assigning true instead of toggling keeps the option checked when the button is
            // clicked again.
            Rb_Host_SH.IsChecked = true;
        }

        private void btn_SH_Click(object sender, RoutedEventArgs e)
        {
            Rb_SH.IsChecked = true;
        }
    }
}
