/*
 * Code-behind for the flash programmer page; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace Mainwindow.Views
{
    public partial class FirmwareUpdateFlashProgrammerPage : UserControl
    {
        public FirmwareUpdateFlashProgrammerPage()
        {
            InitializeComponent();
        }
    }
}
