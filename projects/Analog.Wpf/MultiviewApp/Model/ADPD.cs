/*
 * Holds the ADPD_XAxisLabel, ADPD_XAxisSeparator and YAxisLabel values that a view binds to. Every
 * set raises PropertyChanged with the property's name, even when the value is unchanged. The two
 * counters are plain public fields, so changing them raises nothing.
 */
using System.ComponentModel;

namespace MultiviewApp.Model
{
    public class ADPD : INotifyPropertyChanged
    {
        private string _adpd_XaxisLabel;
        public string ADPD_XAxisLabel
        {
            get { return _adpd_XaxisLabel; }
            set
            {
                _adpd_XaxisLabel = value;
                this.OnPropertyChanged("ADPD_XAxisLabel");
            }
        }

        private double _adpd_XaxisSeparator;
        public double ADPD_XAxisSeparator
        {
            get { return _adpd_XaxisSeparator; }
            set
            {
                _adpd_XaxisSeparator = value;
                this.OnPropertyChanged("ADPD_XAxisSeparator");
            }
        }


        private string _yAxisLabel;
        public string YAxisLabel
        {
            get
            {
                return _yAxisLabel;
            }
            set
            {
                _yAxisLabel = value;
                this.OnPropertyChanged("YAxisLabel");
            }
        }

        public new event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The name passed must match the property name exactly, because a binding only re-reads
        /// the property whose name arrives in the event.
        /// </summary>
        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        public double adpd_Counter = 0.0f;
        public double adxl_Counter = 0.0f;
        public ADPD() { }
    }
}
