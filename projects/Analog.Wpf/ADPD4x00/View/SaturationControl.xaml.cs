/*
 * Exposes three events for the saturation panel, for a slot's check box changing, the enable
 * setting changing and the close button. Each private handler passes its sender on with empty
 * event args, so subscribers must read any state from the sender.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ADPD4x00.View
{
    public partial class SaturationControl : UserControl
    {
        public SaturationControl()
        {
            InitializeComponent();
        }

        public event EventHandler slotXSaturation_CheckedChanged;
        private void SlotXSaturation_CheckedChanged(object sender, RoutedEventArgs e)
        {
            slotXSaturation_CheckedChanged?.Invoke(sender, EventArgs.Empty);
        }

        public event EventHandler saturation_EnableChanged;
        private void Saturation_EnableChanged(object sender, RoutedEventArgs e)
        {
            saturation_EnableChanged?.Invoke(sender, EventArgs.Empty);
        }

        public event EventHandler saturation_Window_CloseClicked;
        private void Btn_Close_Saturation_Window_Click(object sender, RoutedEventArgs e)
        {
            // This only raises the event; the control does not hide or close itself.
            saturation_Window_CloseClicked?.Invoke(sender, EventArgs.Empty);
        }
    }
}
