/*
 * Code-behind for a WPF user control that relays user input to outside code. Each private handler
 * takes one element's check, click, value-change or selection-change event and raises a matching
 * public event with the same handler type, passing the sender and arguments through unchanged.
 * Outside code subscribes to these public events, so no handler here changes state or talks to a
 * device. The control also holds one HighlevelParam instance, created along with the control.
 */
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using MVVM_Framework;
using Analog.DataClass;
using ADPDServices;
using Analog.DriverClasses;
using NetworkTransferClass;

namespace Highlevel
{
    /// <summary>
    /// Interaktionslogik für HighlevelControls.xaml
    /// </summary>
    public partial class HighlevelControls : UserControl
    {
        /// <summary>
        /// Created when the control is constructed, so each HighlevelControls has its own instance.
        /// It is public and not readonly, so a caller can replace it, and none of the event
        /// handlers here read or change it.
        /// </summary>
        public HighlevelParam highlevelParam = new HighlevelParam();

        public HighlevelControls()
        {
            // Loads the markup and creates the named elements, hooking up the handlers the markup
            // declares, so no element exists and no handler can fire before this call.
            InitializeComponent();
        }

        #region interface events

        /// <summary>
        /// Subscribers get the element that raised the change as sender, not this user control, so
        /// they can read the element's state from sender directly.
        /// </summary>
        public event RoutedEventHandler CH1CheckedChanged;
        private void cb_CH1X_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // The null-conditional call reads the delegate once, so with no subscriber the change
            // is dropped and not queued; a subscriber added later never sees earlier changes.
            CH1CheckedChanged?.Invoke(sender, e);
        }

        public event RoutedEventHandler CH2CheckedChanged;
        private void cb_CH2X_CheckedChanged(object sender, RoutedEventArgs e)
        {
            CH2CheckedChanged?.Invoke(sender, e);
        }

        public event RoutedEventHandler SubSampleControlChanged;
        private void cb_SubsampleX_CheckedChanged(object sender, RoutedEventArgs e)
        {
            SubSampleControlChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// The value-changed events carry object values, so a subscriber must cast OldValue and
        /// NewValue to whatever type the raising element actually uses.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> decimationValueChanged;
        private void Num_Decimation_X_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The same RoutedPropertyChangedEventArgs instance is passed on, so a subscriber that
            // sets e.Handled marks the original routed event as handled for the rest of its route.
            decimationValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> numPulseValueChanged;
        private void num_pulseX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            numPulseValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> led1ValueChanged;
        private void num_LED1A_X_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            led1ValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> led2ValueChanged;
        private void num_LED2A_X_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            led2ValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> led3ValueChanged;
        private void num_LED3A_X_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            led3ValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> led4ValueChanged;
        private void num_LED4A_X_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            led4ValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> afewidthValueChanged;
        private void num_AFEwidthx_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            afewidthValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> impulseoffsetValueChanged;
        private void num_ImpulseOffsetx_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            impulseoffsetValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> pulsewidthValueChanged;
        private void num_pulsewidthX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            pulsewidthValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> pulseoffsetValueChanged;
        private void num_pulseOffsetX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            pulseoffsetValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> afefineoffsetValueChanged;
        private void num_AFEfineOffsetX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            afefineoffsetValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> numofpointsValueChanged;
        private void num_NumOfPointsX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            numofpointsValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> minperiodValueChanged;
        private void num_MinPeriodX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            minperiodValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> float1timeValueChanged;
        private void num_float1timeX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            float1timeValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> float1widthValueChanged;
        private void num_float1widthX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            float1widthValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> float2timeValueChanged;
        private void num_float2timeX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            float2timeValueChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Each of the four LED buttons has its own event rather than one shared event with an
        /// index, so a subscriber tells the LEDs apart by which event it joined.
        /// </summary>
        public event RoutedEventHandler LED1Clicked;
        private void btn_LED1_Click(object sender, RoutedEventArgs e)
        {
            LED1Clicked?.Invoke(sender, e);
        }

        public event RoutedEventHandler LED2Clicked;
        private void btn_LED2_Click(object sender, RoutedEventArgs e)
        {
            LED2Clicked?.Invoke(sender, e);
        }

        public event RoutedEventHandler LED3Clicked;
        private void btn_LED3_Click(object sender, RoutedEventArgs e)
        {
            LED3Clicked?.Invoke(sender, e);
        }

        public event RoutedEventHandler LED4Clicked;
        private void btn_LED4_Click(object sender, RoutedEventArgs e)
        {
            LED4Clicked?.Invoke(sender, e);
        }

        /// <summary>
        /// Selection events pass SelectionChangedEventArgs through, so subscribers can use
        /// AddedItems and RemovedItems for this change or read the current selection from sender.
        /// </summary>
        public event SelectionChangedEventHandler DarkBytesSelectionChanged;
        private void cmb_SlotXformat_D_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DarkBytesSelectionChanged?.Invoke(sender, e);
        }

        public event SelectionChangedEventHandler SignalBytesSelectionChanged;
        private void cmb_SlotXformat_S_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SignalBytesSelectionChanged?.Invoke(sender, e);
        }

        public event SelectionChangedEventHandler LitBytesSelectionChanged;
        private void cmb_SlotXformat_L_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LitBytesSelectionChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Gain selection is split into one event per channel, CH1 here and CH2 below, so one
        /// handler can serve both only if it subscribes to each.
        /// </summary>
        public event SelectionChangedEventHandler TIAGainCH1SelectionChanged;
        private void cmb_TIAgain_X_CH1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TIAGainCH1SelectionChanged?.Invoke(sender, e);
        }

        public event SelectionChangedEventHandler TIAGainCH2SelectionChanged;
        private void cmb_TIAgain_X_CH2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With several subscribers, the multicast delegate calls them in subscription order,
            // and an exception in one leaves this handler and skips the later ones.
            TIAGainCH2SelectionChanged?.Invoke(sender, e);
        }

        #endregion
    }
}
