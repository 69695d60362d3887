/*
 * Code-behind for the connection page, a WPF user control whose constructor only loads its XAML
 * markup.
 */
using System.IO.Ports;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace Mainwindow.Views
{
    /// <summary>
    /// Interaction logic for ConnectionPage.xaml
    /// </summary>
    public partial class ConnectionPage : UserControl
    {
        public ConnectionPage()
        {
            InitializeComponent();
        }
    }
}
