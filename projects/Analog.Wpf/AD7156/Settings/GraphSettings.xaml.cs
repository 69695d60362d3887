/*
 * Code-behind for the graph settings control, which turns the two combo boxes' SelectionChanged
 * events into plain public events. Each handler forwards the original sender with EventArgs.Empty,
 * so subscribers must read the new selection from elsewhere.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace AD7156.Settings
{
    /// <summary>
    /// Interaction logic for GraphSettings.xaml
    /// </summary>
    public partial class GraphSettings : UserControl
    {
        /// <summary>
        /// Constructor. *********************
        /// </summary>
        public GraphSettings()
        {
            InitializeComponent();         
        }

        public event EventHandler XAxis_selectionChanged;
        private void cmb_XAxis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no subscriber attached, the selection change is dropped silently.
            if (XAxis_selectionChanged != null)
                XAxis_selectionChanged(sender, EventArgs.Empty);
        }

         public event EventHandler ADCFormat_selectionChanged;
        private void cmb_ADCFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ADCFormat_selectionChanged != null)
                ADCFormat_selectionChanged(sender, EventArgs.Empty);
        }
    }
}
