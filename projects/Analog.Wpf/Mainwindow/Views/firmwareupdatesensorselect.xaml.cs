/*
 * Code-behind for the firmware update sensor selection page; its constructor only loads the XAML
 * markup.
 */
using System.Windows;
using Mainwindow.Views;
using System.Windows.Controls;

namespace Mainwindow.Views
{
    /// <summary>
    /// Interaction logic for FirmwareUpdateSensorSelect.xaml
    /// </summary>
    public partial class FirmwareUpdateSensorSelect:UserControl
    {
        public FirmwareUpdateSensorSelect()
        {
            InitializeComponent();
        }
    }
}
