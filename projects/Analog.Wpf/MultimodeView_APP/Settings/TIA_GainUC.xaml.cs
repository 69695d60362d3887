/*
 * Gain settings control that exposes two bindable integer index properties. Each setter stores the
 * value and raises PropertyChanged with the property's name, so XAML bindings pick up the change.
 */
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel;

using LogHandlerMultimode;
using DataClass;

namespace MultimodeView_APP.Settings
{
    /// <summary>
    /// Interaction logic for TIA_Gain.xaml
    /// </summary>
    public partial class TIA_Gain : UserControl, INotifyPropertyChanged
    {

        /// <summary>
        /// Backing fields for the two public index properties; both start at 0.
        /// </summary>
        int cmb_ch1_index = 0;
        int cmb_ch2_index = 0;


        public TIA_Gain()
        {
            InitializeComponent();
           
        }

        public int cmb_CH1_Index
        {
            get { return cmb_ch1_index; }
            // Notifies on every set, even when the value is unchanged.
            set
            {
                cmb_ch1_index = value;
                OnPropertyChanged("cmb_CH1_Index");
            }
        }

        public int cmb_CH2_Index
        {
            get { return cmb_ch2_index; }
            set
            {
                cmb_ch2_index = value;
                OnPropertyChanged("cmb_CH2_Index");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name passed must match the property exactly or bindings ignore it; with no
        /// subscribers nothing is raised.
        /// </summary>
        protected void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

    }
}
