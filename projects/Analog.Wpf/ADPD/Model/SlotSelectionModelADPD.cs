/*
 * Holds one row of the ADPD channel selection grid: a row label, six channel tag strings, six
 * nullable checked flags and six enabled flags. The checked flags can also be reached through an
 * integer indexer, so grid columns can bind by position. Each checked setter raises its own name
 * and "Item[]", so bindings made through the indexer refresh as well. Enabled setters raise only
 * their own name.
 */
namespace ADPD.Model
{
    /// <summary>
    /// One slot's row of the ADPD view's channel selection: the slot's name,
    /// its channels' ids (the slot selection grid's check box tags), checked and enabled states. Each state set raises a change notification so bound controls update.
    /// </summary>
    public class SlotSelectionModelADPD : MVVM_Framework.BaseViewModel
    {
        /// <summary>
        /// These are plain auto properties, so changing SlotName or any ID tag after binding does
        /// not reach the view.
        /// </summary>
        public string SlotName { get; set; }
        public string CH1_Slot_ID { get; set; }
        public string CH2_Slot_ID { get; set; }
        public string CH3_Slot_ID { get; set; }
        public string CH4_Slot_ID { get; set; }
        public string SUM16_Slot_ID { get; set; }
        public string SUM32_Slot_ID { get; set; }

        /// <summary>
        /// The checked flags are nullable, so a bound check box can show a third, undecided state;
        /// null is the default.
        /// </summary>
        private bool? _ch1_IsChecked, _ch2_IsChecked, _ch3_IsChecked, _ch4_IsChecked, _sum16_IsChecked, _sum32_IsChecked;
        public bool? CH1_IsChecked { get { return _ch1_IsChecked; } set { _ch1_IsChecked = value; OnPropertyChanged("CH1_IsChecked"); OnPropertyChanged("Item[]"); } }
        public bool? CH2_IsChecked { get { return _ch2_IsChecked; } set { _ch2_IsChecked = value; OnPropertyChanged("CH2_IsChecked"); OnPropertyChanged("Item[]"); } }
        public bool? CH3_IsChecked { get { return _ch3_IsChecked; } set { _ch3_IsChecked = value; OnPropertyChanged("CH3_IsChecked"); OnPropertyChanged("Item[]"); } }
        public bool? CH4_IsChecked { get { return _ch4_IsChecked; } set { _ch4_IsChecked = value; OnPropertyChanged("CH4_IsChecked"); OnPropertyChanged("Item[]"); } }
        public bool? SUM16_IsChecked { get { return _sum16_IsChecked; } set { _sum16_IsChecked = value; OnPropertyChanged("SUM16_IsChecked"); OnPropertyChanged("Item[]"); } }
        public bool? SUM32_IsChecked { get { return _sum32_IsChecked; } set { _sum32_IsChecked = value; OnPropertyChanged("SUM32_IsChecked"); OnPropertyChanged("Item[]"); } }

        /// <summary>The slot selection grid's columns 0..5 (View/SlotSelection.xaml binds [0]..[5]): CH1..CH4, SUM16, SUM32 checked.</summary>
        public bool? this[int column]
        {
            // Any column outside 0..4, including negative ones, reads SUM32, so [7] and [-1] both
            // return SUM32_IsChecked.
            get { return column == 0 ? CH1_IsChecked : column == 1 ? CH2_IsChecked : column == 2 ? CH3_IsChecked : column == 3 ? CH4_IsChecked : column == 4 ? SUM16_IsChecked : SUM32_IsChecked; }
            set
            {
                switch (column)
                {
                    case 0: CH1_IsChecked = value; break;
                    case 1: CH2_IsChecked = value; break;
                    case 2: CH3_IsChecked = value; break;
                    case 3: CH4_IsChecked = value; break;
                    case 4: SUM16_IsChecked = value; break;
                    // The default branch also catches out-of-range columns, so writing [9] sets
                    // SUM32_IsChecked.
                    default: SUM32_IsChecked = value; break;
                }
            }
        }

        /// <summary>
        /// These start false, so every channel is disabled until something enables it.
        /// </summary>
        private bool _ch1_IsEnabled, _ch2_IsEnabled, _ch3_IsEnabled, _ch4_IsEnabled, _sum16_IsEnabled, _sum32_IsEnabled;
        public bool CH1_IsEnabled { get { return _ch1_IsEnabled; } set { _ch1_IsEnabled = value; OnPropertyChanged("CH1_IsEnabled"); } }
        public bool CH2_IsEnabled { get { return _ch2_IsEnabled; } set { _ch2_IsEnabled = value; OnPropertyChanged("CH2_IsEnabled"); } }
        public bool CH3_IsEnabled { get { return _ch3_IsEnabled; } set { _ch3_IsEnabled = value; OnPropertyChanged("CH3_IsEnabled"); } }
        public bool CH4_IsEnabled { get { return _ch4_IsEnabled; } set { _ch4_IsEnabled = value; OnPropertyChanged("CH4_IsEnabled"); } }
        public bool SUM16_IsEnabled { get { return _sum16_IsEnabled; } set { _sum16_IsEnabled = value; OnPropertyChanged("SUM16_IsEnabled"); } }
        public bool SUM32_IsEnabled { get { return _sum32_IsEnabled; } set { _sum32_IsEnabled = value; OnPropertyChanged("SUM32_IsEnabled"); } }
    }
}
