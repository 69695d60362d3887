/*
 * Defines plain per-slot records of checkbox states, which Settings fills as fixed-size lists of
 * 12 SlotSelection and 2 SlotSelection_Adpd entries. Every flag is bool?, matching the WPF
 * CheckBox IsChecked type, so null is a third, indeterminate state next to true and false. The
 * properties only read and write their backing fields and raise no change notification, so a bound
 * view does not see values changed in code after binding.
 */
namespace TemplateView.Statistics
{
    public class SlotSelection
    {
        /// <summary>
        /// Unset fields default to null; Settings explicitly sets each one to false when it builds
        /// entries.
        /// </summary>
        private bool? d1_isChecked;
        private bool? s1_isChecked;
        private bool? l1_isChecked;
        private bool? d2_isChecked;
        private bool? s2_isChecked;
        private bool? l2_isChecked;

        public bool? D1_IsChecked
        {
            get { return d1_isChecked; }
            set { d1_isChecked = value; }
        }

        public bool? S1_IsChecked
        {
            get { return s1_isChecked; }
            set { s1_isChecked = value; }
        }

        public bool? L1_IsChecked
        {
            get { return l1_isChecked; }
            set { l1_isChecked = value; }
        }

        public bool? D2_IsChecked
        {
            get { return d2_isChecked; }
            set { d2_isChecked = value; }
        }

        public bool? S2_IsChecked
        {
            get { return s2_isChecked; }
            set { s2_isChecked = value; }
        }

        public bool? L2_IsChecked
        {
            get { return l2_isChecked; }
            set { l2_isChecked = value; }
        }
    }

    public class SlotSelection_Adpd
    {
        private bool? ch1_isChecked;
        private bool? ch2_isChecked;
        private bool? ch3_isChecked;
        private bool? ch4_isChecked;
        private bool? sum16_isChecked;
        private bool? sum32_isChecked;

        public bool? CH1_IsChecked
        {
            get { return ch1_isChecked; }
            set { ch1_isChecked = value; }
        }

        public bool? CH2_IsChecked
        {
            get { return ch2_isChecked; }
            set { ch2_isChecked = value; }
        }

        public bool? CH3_IsChecked
        {
            get { return ch3_isChecked; }
            set { ch3_isChecked = value; }
        }

        public bool? CH4_IsChecked
        {
            get { return ch4_isChecked; }
            set { ch4_isChecked = value; }
        }

        public bool? SUM16_IsChecked
        {
            get { return sum16_isChecked; }
            set { sum16_isChecked = value; }
        }

        public bool? SUM32_IsChecked
        {
            get { return sum32_isChecked; }
            set { sum32_isChecked = value; }
        }

        /// <summary>
        /// The channel this entry puts in the statistics grid ("CH1".."CH12") and its column offset.
        /// </summary>
        public string Channel { get; set; }
        /// <summary>
        /// Neither class assigns id or Channel, so entries built by Settings leave Channel null and
        /// id 0.
        /// </summary>
        public int id { get; set; }

    }
}
