/*
 * Code-behind for a WPF user control that adds no code beyond loading its XAML-declared layout.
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
    /// Interaction logic for Red_Green_CH1.xaml
    /// </summary>
    public partial class Red_Green_CH1 : UserControl
    {
        public Red_Green_CH1()
        {
            // Instantiates the XAML content, so any later constructor code can use the named
            // elements.
            InitializeComponent();
        }
    }
}
