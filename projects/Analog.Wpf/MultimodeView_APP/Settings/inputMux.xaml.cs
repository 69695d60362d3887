/*
 * User control whose XAML bindings work on an InputConfig instance that the constructor creates
 * and sets as the DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace MultimodeView_APP.Settings
{
    /// <summary>
    /// Interaction logic for inputMux.xaml
    /// </summary>
    public partial class InputMux : UserControl
    {
        public InputConfig m_inputConfig_inst { get; set; }
        public InputMux()
        {
            InitializeComponent();
            m_inputConfig_inst = new InputConfig();
            this.DataContext = m_inputConfig_inst;
        }
    }
}
