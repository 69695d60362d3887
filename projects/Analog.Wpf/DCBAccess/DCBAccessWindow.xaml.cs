using System.ComponentModel;
using System.IO;
using System.Windows;
using Analog.NetworkTransferClass;
using Microsoft.Win32;

namespace DCBAccess
{
    /// <summary>
    /// The DCB (device configuration block) window the WPF applications open from their toolbar: a single shared
    /// window titled with the application whose block it reads, writes (from a chosen file) or erases through
    /// the DcbManager. Closing only hides it.
    /// </summary>
    public partial class DCBAccessWindow : Window
    {
        private static readonly DCBAccessWindow m_instance = new DCBAccessWindow();
        public static DCBAccessWindow Instance
        {
            get { return m_instance; }
        }

        private readonly DcbManager dcbManager = DcbManager.Instance;

        public DCBAccessWindow()
        {
            InitializeComponent();
        }

        /// <summary>Titles the window with the current application type.</summary>
        public void set_applicationText()
        {
            Lbl_Application.Text = "Application: " + M2M2CommandSerializer.Instance.ApplicationType;
            Title = "DCB - " + M2M2CommandSerializer.Instance.ApplicationType;
        }

        private void Btn_Read_Click(object sender, RoutedEventArgs e)
        {
            dcbManager.ReadDCB();
        }

        private void Btn_Write_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = "DCB files (*.dcb;*.dcfg)|*.dcb;*.dcfg|All files (*.*)|*.*" };
            if (dialog.ShowDialog(this) == true)
            {
                dcbManager.WriteDCB(File.ReadAllBytes(dialog.FileName));
            }
        }

        private void Btn_Erase_Click(object sender, RoutedEventArgs e)
        {
            dcbManager.EraseDCB();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }
    }
}
