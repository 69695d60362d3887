/*
 * Shows a read-only expression text box beside a round check box.
 */
using System.Windows.Forms;

namespace Analog.Views
{
    public partial class MathExpression : UserControl
    {
        public MathExpression()
        {
            InitializeComponent();
        }
    }
}
