using System.Windows.Forms;

namespace Analog.Views
{
    public partial class HighLevelADPDCL
    {
        /// <summary>The internal-average setting of the window, locked with the sample rate while the HR Apps ECG panel plays.</summary>
        public NumericUpDown num_internalAvg = new NumericUpDown();
    }
}
