/*
 * Bindable selection row for one slot, holding ids and check states for its D1, S1, L1, D2, S2 and
 * L2 entries plus two enable flags. Every flag and check-state setter raises a change notice
 * through the base view model, even when the value is unchanged. SlotName and the six id strings
 * are plain properties, so views bound to them are not told of later changes.
 */
namespace ADPD4x00.Model
{
    public class SlotSelectionModel : MVVM_Framework.BaseViewModel
    {

        public string SlotName { get; set; }

        public string D1_Slot_ID { get; set; }

        public string S1_Slot_ID { get; set; }

        public string L1_Slot_ID { get; set; }

        public string D2_Slot_ID { get; set; }

        public string S2_Slot_ID { get; set; }

        public string L2_Slot_ID { get; set; }

        private bool _ch1_IsEnabled;

        public bool CH1_IsEnabled
        {
            set
            {
                // The notice names the property by a string literal, so renaming the property
                // without this string stops bound views from updating.
                _ch1_IsEnabled = value; OnPropertyChanged("CH1_IsEnabled");
            }

            get { return _ch1_IsEnabled; }
        }

        private bool _ch2_IsEnabled;

        public bool CH2_IsEnabled
        {
            set
            {
                _ch2_IsEnabled = value; OnPropertyChanged("CH2_IsEnabled");
            }

            get { return _ch2_IsEnabled; }
        }

        /// <summary>
        /// The six check states are nullable and can hold null besides true and false; nothing in
        /// this class gives null a meaning.
        /// </summary>
        private bool? d1_isChecked;
        public bool? D1_IsChecked
        {
            set
            {
                d1_isChecked = value; OnPropertyChanged("D1_IsChecked");
            }

            get { return d1_isChecked; }
        }

        private bool? s1_isChecked;
        public bool? S1_IsChecked
        {
            set
            {
                s1_isChecked = value; OnPropertyChanged("S1_IsChecked");
            }

            get { return s1_isChecked; }
        }

        private bool? l1_isChecked;
        public bool? L1_IsChecked
        {
            set
            {
                l1_isChecked = value; OnPropertyChanged("L1_IsChecked");
            }

            get { return l1_isChecked; }
        }

        private bool? d2_isChecked;
        public bool? D2_IsChecked
        {
            set
            {
                d2_isChecked = value; OnPropertyChanged("D2_IsChecked");
            }

            get { return d2_isChecked; }
        }

        private bool? s2_isChecked;
        public bool? S2_IsChecked
        {
            set
            {
                s2_isChecked = value; OnPropertyChanged("S2_IsChecked");
            }

            get { return s2_isChecked; }
        }

        private bool? l2_isChecked;
        public bool? L2_IsChecked
        {
            set
            {
                l2_isChecked = value; OnPropertyChanged("L2_IsChecked");
            }

            get { return l2_isChecked; }
        }
    }
}
