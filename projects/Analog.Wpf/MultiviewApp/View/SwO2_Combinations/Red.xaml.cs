/*
 * Code-behind for a WPF user control whose whole appearance and behavior come from its XAML
 * markup.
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
    /// Interaction logic for Red.xaml
    /// </summary>
    public partial class Red : UserControl
    {
        public Red()
        {
            // Loads the markup, so named elements exist only after this call returns.
            InitializeComponent();
        }
    }
}
