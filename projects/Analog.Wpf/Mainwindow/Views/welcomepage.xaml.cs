/*
 * Code-behind for the welcome page, which only loads its XAML markup; the base type is fully
 * qualified because the imported System.Windows.Forms also defines UserControl.
 */
using System.Windows;
using System.Management;
using MahApps.Metro.Controls;
using System.Windows.Forms;
using Screen = System.Windows.Forms.Screen;
using System.Windows.Controls;

namespace Mainwindow.Views
{
    /// <summary>
    /// Interaction logic for WelcomePage.xaml
    /// </summary>
    public partial class WelcomePage : System.Windows.Controls.UserControl
    {
        public WelcomePage()
        {
            InitializeComponent();
        }
    }
}
