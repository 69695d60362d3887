/*
 * User-control code-behind that only loads its XAML layout; the numeric value-changed handler here
 * does nothing, so no logic in this class reacts to the value.
 */
using System.Windows.Controls;
using System.Windows;
using Xceed.Wpf.Toolkit;
using LogHandlerMultimode;

namespace MultimodeView_APP.Settings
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

        private void num_SysSample_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
        }

        } 
    }
