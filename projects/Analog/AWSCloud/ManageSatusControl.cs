/*
 * Bundles one status view: grid enabled, wait-indicator visibility, status text and grid colour.
 */
using System.Drawing;

namespace Analog.AWSCloud
{
    public class ManageSatusControl
    {
        public bool isDataGridEnabled { get; set; }
        public bool isWaitProgressVisible { get; set; }
        public string statusLabelText { get; set; }

        public Color dataGridBackColor { get; set; }
    }
}
