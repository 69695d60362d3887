/*
 * Code-behind for the firmware upgrade page; its constructor only loads the XAML markup.
 */
using System.Windows;
using Mainwindow.Views;
using System.Windows.Controls;

namespace Mainwindow.Views
{
    /// <summary>
    /// Interaction logic for FirmwareUpgradePage.xaml
    /// </summary>
    public partial class FirmwareUpgradePage:UserControl
    {
        public FirmwareUpgradePage()
        {
            InitializeComponent();
        }
    }
}
