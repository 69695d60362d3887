/*
 * Code-behind for a graph settings control. It re-raises the X-axis combo box selection and the
 * unit radio button changes as plain EventHandler events. Each passes the original sender with
 * empty args, so listeners read the new choice from the sender.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ADPD.Model;


namespace ADPD.View
{
    /// <summary>
    /// Interaction logic for GraphSettings.xaml
    /// </summary>
    public partial class GraphSettings : UserControl
    {
        public GraphSettings()
        {
            InitializeComponent();
        }

        #region Event_handler
        public event EventHandler XAxis_selectionChanged;
        private void cmb_XAxis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            XAxis_selectionChanged?.Invoke(sender, EventArgs.Empty);
        }


        public event EventHandler Unit_selectionChanged;
        private void Rb_UnitSettings_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // Raised for every checked-change of the unit buttons, so listeners may see more than
            // one call per switch.
            Unit_selectionChanged?.Invoke(sender, EventArgs.Empty);
        }

         #endregion

    }
}
