using System;
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;

namespace ADPD.View
{
    /// <summary>
    /// Interaction logic for SlotSelection.xaml
    /// </summary>
    public partial class SlotSelection : UserControl
    {
        public SlotSelection()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sender is the CheckBox that changed, and the args are always empty.
        /// </summary>
        public event EventHandler slotXchannel_checkedChanged;

        /// <summary>
        /// Shared by the Checked, Unchecked and Indeterminate events of all six column check boxes.
        /// </summary>
        private void SlotXChannel_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // Propagate the event to the main window for slots checked change
            slotXchannel_checkedChanged?.Invoke(sender, EventArgs.Empty);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
