/*
 * Code-behind for a graph selection combo box that reports each selection change through the
 * graphSelect_checkedChanged event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ADPD.Model;

namespace ADPD.View
{
    /// <summary>
    /// Interaction logic for GraphSelection.xaml
    /// </summary>
    public partial class GraphSelection : UserControl
    {
        public GraphSelection()
        {
            InitializeComponent();
        }

        public event EventHandler graphSelect_checkedChanged;
        private void cb_GraphSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = (sender as ComboBox).SelectedIndex;
            // The selected index, boxed as an int, is sent in place of the sender. It is -1 when
            // nothing is selected.
            graphSelect_checkedChanged?.Invoke(index, EventArgs.Empty);
        }

    }
}
