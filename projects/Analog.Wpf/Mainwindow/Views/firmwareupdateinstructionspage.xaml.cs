/*
 * Code-behind for the firmware update instructions page; its constructor only loads the XAML
 * markup.
 */
using System.Windows.Controls;

namespace Mainwindow.Views
{
    public partial class FirmwareUpdateInstructionsPage : UserControl
    {
        public FirmwareUpdateInstructionsPage()
        {
            InitializeComponent();
        }
    }
}
