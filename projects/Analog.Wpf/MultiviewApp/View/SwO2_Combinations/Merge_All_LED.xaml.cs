/*
 * Code-behind for a WPF user control with no logic beyond loading the layout its XAML markup
 * defines.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using LiveCharts;
using LiveCharts.Wpf;
using MultiviewApp.Properties;
using BiQuadFilter;
using System.Windows.Controls.Primitives;
using MahApps.Metro;

namespace MultiviewApp.View.SwO2_Combinations
{
    /// <summary>
    /// Interaction logic for Merge_All_LED.xaml
    /// </summary>
    public partial class Merge_All_LED : UserControl
    {
        public Merge_All_LED()
        {
            // Builds the XAML-defined elements, so constructor code that uses named elements must
            // follow this call.
            InitializeComponent();
        }
    }
}
