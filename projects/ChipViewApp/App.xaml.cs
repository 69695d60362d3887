/*
 * WPF application class whose constructor loads its companion App.xaml markup.
 */
using System.Windows;

namespace ChipViewApp
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // Applies the App.xaml definitions to this application instance.
            InitializeComponent();
        }
    }
}
