using System.ComponentModel;

namespace MultimodeView_APP.Settings
{
    /// <summary>
    /// One input pair of the input mux (INx1, INx2): which of its two inputs go to channel 1 (top) and channel 2 (bottom).
    /// The enhanced settings turn the four corners into an INPUT_PAIR value and back.
    /// </summary>
    public class PairXX : INotifyPropertyChanged
    {
        private bool top_left, top_right, bottom_left, bottom_right;

        public bool TOP_LEFT { get { return top_left; } set { top_left = value; OnPropertyChanged("TOP_LEFT"); } }
        public bool TOP_RIGHT { get { return top_right; } set { top_right = value; OnPropertyChanged("TOP_RIGHT"); } }
        public bool BOTTOM_LEFT { get { return bottom_left; } set { bottom_left = value; OnPropertyChanged("BOTTOM_LEFT"); } }
        public bool BOTTOM_RIGHT { get { return bottom_right; } set { bottom_right = value; OnPropertyChanged("BOTTOM_RIGHT"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }

    /// <summary>The input mux control's model: its four input pairs, and whether channel 2 (AFE CH2) is enabled.</summary>
    public class InputConfig : INotifyPropertyChanged
    {
        public PairXX m_pair12 { get; } = new PairXX();
        public PairXX m_pair34 { get; } = new PairXX();
        public PairXX m_pair56 { get; } = new PairXX();
        public PairXX m_pair78 { get; } = new PairXX();

        private bool is_ch2_enabled;
        public bool IS_CH2_ENABLED
        {
            get { return is_ch2_enabled; }
            set { is_ch2_enabled = value; OnPropertyChanged("IS_CH2_ENABLED"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
}

namespace MultimodeView_APP.Settings
{
    /// <summary>One input pair's row of the input mux (its corner check boxes) with the pair's mode, "Single" or "Differential".</summary>
    public class InputPair : System.Windows.Controls.StackPanel
    {
        public string PairMode { get; set; }
    }
}
