/*
 * Splash window that shows the tool version read from the TOOL_VERSION app setting; if the setting
 * is missing, the text stays empty.
 */
using System.Configuration;
using System.Windows;

namespace WavetoolSoftware_Gen2.View
{
    /// <summary>
    /// Interaction logic for SplashscreenWindow.xaml
    /// </summary>
    public partial class SplashScreenWindow : Window
    {
        public SplashScreenWindow()
        {
            InitializeComponent();
            var version = System.Configuration.ConfigurationManager.AppSettings["TOOL_VERSION"];
            tb_ToolVersion.Text = version;
        }
    }
}
