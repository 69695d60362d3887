/*
 * Code-behind for a WPF user control that relies entirely on its XAML markup for content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MultiviewApp.Properties;
using BiQuadFilter;
using System.Windows.Controls.Primitives;
using MahApps.Metro;

namespace MultiviewApp.View.SwO2_Combinations
{
    /// <summary>
    /// Interaction logic for Red_Green_CH2.xaml
    /// </summary>
    public partial class Red_Green_CH2 : UserControl
    {
        public Red_Green_CH2()
        {
            // Loads the XAML content, so named elements are available only after this call.
            InitializeComponent();
        }
    }
}
