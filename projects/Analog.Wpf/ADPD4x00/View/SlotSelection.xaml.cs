/*
 * Exposes two events for the slot-selection panel, one for a slot channel check box changing and
 * one for its close button. Each one passes the original sender on with empty args.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ADPD4x00.View
{
    public partial class SlotSelection : UserControl
    {
        public SlotSelection()
        {
            InitializeComponent();
        }

        public event EventHandler slotXchannel_checkedChanged;
        private void SlotXChannel_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // The checked and unchecked changes raise the same event, so listeners must read the
            // check box through the sender.
            slotXchannel_checkedChanged?.Invoke(sender, EventArgs.Empty);
        }

        public event EventHandler slotSelection_Window_CloseClicked;
        private void Btn_Close_SlotSelection_Window_Click(object sender, RoutedEventArgs e)
        {
            slotSelection_Window_CloseClicked?.Invoke(sender, EventArgs.Empty);
        }
    }
}
