using System.Windows;
using System.Windows.Controls;

namespace MultimodeView_APP.View
{
    /// <summary>
    /// Interaction logic for HomePage.xaml
    /// </summary>
    public partial class HomePage : UserControl
    {
        /// <summary>
        /// The XAML gives img_homescreen no Source, so it shows nothing until one is assigned.
        /// </summary>
        public HomePage()
        {
            InitializeComponent();
        }
    }
}
