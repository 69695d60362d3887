/*
 * Code-behind for a WPF user control; its constructor only loads the layout declared in XAML.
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
    /// Interaction logic for Red_Green_Both.xaml
    /// </summary>
    public partial class Red_Green_Both : UserControl
    {
        public Red_Green_Both()
        {
            // Creates the elements declared in XAML, so code touching named elements belongs after
            // this line.
            InitializeComponent();
        }
    }
}
