/*
 * Turns a selection change in the X-axis combo box into a plain event that hosting code can
 * subscribe to.
 */
using System;
using System.Windows.Controls;

namespace ADPD4x00.View
{
    public partial class GraphSettings : UserControl
    {
        public GraphSettings()
        {
            InitializeComponent();
        }

        public event EventHandler XAxis_selectionChanged;
        private void cmb_XAxis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Passes the combo box as the sender but drops the selection details, so listeners
            // must read the new choice from the sender.
            XAxis_selectionChanged?.Invoke(sender, EventArgs.Empty);
        }
    }
}
