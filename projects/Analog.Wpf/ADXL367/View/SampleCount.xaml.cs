using System.Windows;
using System.Windows.Controls;

namespace ADXL367.View
{
    /// <summary>
    /// Interaction logic for SampleCount.xaml
    /// </summary>
    public partial class SampleCount : UserControl
    {
        public SampleCount()
        {
            // Builds the XAML tree; num_SysSample stays null until this call runs.
            InitializeComponent();
        }
    }
}
