/*
 * Code-behind for a control that exposes two index values, cmb_CH1_Index and cmb_CH2_Index, for
 * bindings to read and write; each set raises PropertyChanged with the property's name, even when
 * the value is unchanged.
 */
using MultiviewApp.Util;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for TIA_Gain.xaml
    /// </summary>
    public partial class TIA_Gain : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Both indices start at 0 until a binding or caller assigns another value.
        /// </summary>
        private int cmb_ch1_index = 0;

        public int cmb_CH1_Index
        {
            get { return cmb_ch1_index; }
            set
            {
                cmb_ch1_index = value;
                this.OnPropertyChanged("cmb_CH1_Index");
            }
        }

        private int cmb_ch2_index = 0;

        public int cmb_CH2_Index
        {
            get { return cmb_ch2_index; }
            set
            {
                cmb_ch2_index = value;
                this.OnPropertyChanged("cmb_CH2_Index");
            }
        }



        public new event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
        public TIA_Gain()
        {
            // Must run before anything touches the elements declared in the XAML, because this
            // call creates them.
            InitializeComponent();
        }

    }
}
