/*
 * Code-behind for the firmware update finished page; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace Mainwindow.Views
{
    public partial class FirmwareUpdateFinishedPage : UserControl
    {
        public FirmwareUpdateFinishedPage()
        {
            InitializeComponent();
        }
    }
}
