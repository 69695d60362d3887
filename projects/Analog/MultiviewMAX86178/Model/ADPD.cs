/*
 * Holds the bindable axis state for the ADPD plot: the x-axis label, x-axis separator and y-axis
 * label raise PropertyChanged when set, while the two sample counters are plain public fields that
 * callers update directly.
 */
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.ComponentModel;

namespace MultiviewMAX86178.Model
{
    public class ADPD : INotifyPropertyChanged
    {
        /// <summary>
        /// Both counters start at zero and change without notification, so no binding follows them.
        /// </summary>
        public double adpd_Counter = 0;
        public double adxl_Counter = 0;

        private string _adpd_XaxisLabel;
        public string ADPD_XAxisLabel
        {
            get { return _adpd_XaxisLabel; }
            set { _adpd_XaxisLabel = value; OnPropertyChanged("ADPD_XAxisLabel"); }
        }

        private double _adpd_XaxisSeparator;
        public double ADPD_XAxisSeparator
        {
            get { return _adpd_XaxisSeparator; }
            set { _adpd_XaxisSeparator = value; OnPropertyChanged("ADPD_XAxisSeparator"); }
        }

        private string _yAxisLabel;
        public string YAxisLabel
        {
            get { return _yAxisLabel; }
            set { _yAxisLabel = value; OnPropertyChanged("YAxisLabel"); }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only if a handler is attached.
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
