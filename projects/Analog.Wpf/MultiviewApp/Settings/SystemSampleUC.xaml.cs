/*
 * Code-behind for the SystemSampleUC control; its constructor calls InitializeComponent, which
 * loads the layout defined in XAML and connects the handlers that the XAML names.
 */
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for SystemSampleUC.xaml
    /// </summary>
    public partial class SystemSampleUC : UserControl
    {
        public SystemSampleUC()
        {
            InitializeComponent();
        }

        private void num_SysSample_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }
    }
}
