/*
 * A settings user control whose code-behind loads its XAML layout and replaces the
 * ChangeFolder_HighlightBrush resource with a white brush when the pointer enters or leaves the
 * change-log-folder button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;


namespace WavetoolSoftware_Gen2.SettingsManager
{
    public partial class WatchMode_Settings : UserControl
    {
        public WatchMode_Settings()
        {
            InitializeComponent();
        }

        private void btn_ChangeLogFolder_MouseEnter(object sender, MouseEventArgs e)
        {
            // Assigning a new brush to the resource key updates any element that binds it through
            // DynamicResource.
            this.Resources["ChangeFolder_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }

        private void btn_ChangeLogFolder_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Resources["ChangeFolder_HighlightBrush"] = new SolidColorBrush(Colors.White);
        }
    }
}
