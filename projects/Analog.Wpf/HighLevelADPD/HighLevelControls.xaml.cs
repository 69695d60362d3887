/*
 * Hosts a user control whose constructor fills the LED coarse combo box and whose child-control
 * handlers each re-raise their event through a matching public event. A parent subscribes to those
 * public events to react to edits; this control computes nothing from the values itself. Every
 * forwarder passes the original sender and event args unchanged, so subscribers see the inner
 * control, not this UserControl, as the sender. The public highlevelParam field is created along
 * with the control and is exposed for callers to read or replace.
 */
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;

namespace HighLevelADPD
{
    /// <summary>
    /// Interaction logic for HighLevelControls.xaml
    /// </summary>
    public partial class HighLevelControls : UserControl
    {
        /// <summary>
        /// Created once per control instance during construction; as a public field, any holder of
        /// the control can read it or swap in another instance.
        /// </summary>
        public HighlevelParam highlevelParam = new HighlevelParam();
        public HighLevelControls()
        {
            // InitializeComponent has to run first because it assigns the named elements such as
            // cmb_ledcoarse; touching them earlier would find null.
            InitializeComponent();
            AddLedCoarseItems();
        }

        /// <summary>
        /// Appends sixteen string entries from 50 to 350 in steps of 20 and selects the first;
        /// Items is never cleared, so calling this again appends a second copy of the whole list.
        /// </summary>
        public void AddLedCoarseItems()
        {
            cmb_ledcoarse.Items.Add("50");
            cmb_ledcoarse.Items.Add("70");
            cmb_ledcoarse.Items.Add("90");
            cmb_ledcoarse.Items.Add("110");
            cmb_ledcoarse.Items.Add("130");
            cmb_ledcoarse.Items.Add("150");
            cmb_ledcoarse.Items.Add("170");
            cmb_ledcoarse.Items.Add("190");
            cmb_ledcoarse.Items.Add("210");
            cmb_ledcoarse.Items.Add("230");
            cmb_ledcoarse.Items.Add("250");
            cmb_ledcoarse.Items.Add("270");
            cmb_ledcoarse.Items.Add("290");
            cmb_ledcoarse.Items.Add("310");
            cmb_ledcoarse.Items.Add("330");
            cmb_ledcoarse.Items.Add("350");
            // Index 0 is the "50" entry, so the box never starts with nothing selected.
            cmb_ledcoarse.SelectedIndex = 0;
        }

        /// <summary>
        /// Raised when the pulse-count editor changes; the null-conditional call turns the forward
        /// into a no-op while nobody has subscribed, and the same holds for every forwarder below.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> numPulseAdpdValueChanged;
        private void num_pulseX_Adpd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            numPulseAdpdValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> afewidthadpdValueChanged;
        private void num_AFEwidthx_Adpd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            afewidthadpdValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> impulseoffsetadpdValueChanged;
        private void num_ImpulseOffsetx_Adpd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            impulseoffsetadpdValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> pulsewidthadpdValueChanged;
        private void num_pulsewidthX_Adpd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            pulsewidthadpdValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> pulseoffsetadpdValueChanged;
        private void num_pulseOffsetX_Adpd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            pulseoffsetadpdValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> afefineoffsetadpdValueChanged;
        private void num_AFEfineOffsetX_Adpd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            afefineoffsetadpdValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> numofpointsadpdValueChanged;
        private void num_NumOfPointsX_Adpd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            numofpointsadpdValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> minperiodadpdValueChanged;
        private void num_MinPeriodX_Adpd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            minperiodadpdValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> float1timeadpdValueChanged;
        private void num_float1timeX_Adpd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            float1timeadpdValueChanged?.Invoke(sender, e);
        }

        public event RoutedPropertyChangedEventHandler<object> float2timeadpdValueChanged;
        private void num_float2timeX_Adpd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            float2timeadpdValueChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// The selection events forward SelectionChangedEventArgs as received, so subscribers read
        /// the entries from AddedItems and RemovedItems, e.g. "70" added and "50" removed when the
        /// LED coarse box moves from index 0 to 1.
        /// </summary>
        public event SelectionChangedEventHandler LED_SelectionChanged;
        private void cmb_LED_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LED_SelectionChanged?.Invoke(sender, e);
        }

        public event SelectionChangedEventHandler LEDStatus_SelectionChanged;
        private void cmb_ledstatus_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LEDStatus_SelectionChanged?.Invoke(sender, e);
        }

        public event SelectionChangedEventHandler LEDCoarse_SelectionChanged;
        /// <summary>
        /// The LED coarse items are plain strings, so a subscriber gets string values from the args
        /// and has to parse them to use them as numbers.
        /// </summary>
        private void cmb_ledcoarse_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LEDCoarse_SelectionChanged?.Invoke(sender, e);
        }

        public event SelectionChangedEventHandler ScaleFactor_SelectionChanged;
        private void cmb_scaleFactor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ScaleFactor_SelectionChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Unlike the numeric editors, which report object, the slider reports typed double old and
        /// new values.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<double> Slider_ValueChanged;
        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider_ValueChanged?.Invoke(sender, e);
        }

        public event SelectionChangedEventHandler SlotFormatSelectionChanged;
        private void cmb_slotFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SlotFormatSelectionChanged?.Invoke(sender, e);
        }

        public event SelectionChangedEventHandler TIAGainSelectionChanged;
        private void cmb_TIAgain_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TIAGainSelectionChanged?.Invoke(sender, e);
        }

    }
}
