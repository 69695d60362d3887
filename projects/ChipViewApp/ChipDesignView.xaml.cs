using System.Windows;

namespace ChipViewApp
{
    /// <summary>
    /// Start window of the chip view program (App.xaml StartupUri).
    /// </summary>
    public partial class ChipDesignView : Window
    {
        public ChipDesignView()
        {
            InitializeComponent();
        }
    }
}
