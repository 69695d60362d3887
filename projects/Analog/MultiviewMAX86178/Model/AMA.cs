/*
 * Holds a reduced form of the ADXL axis state: two plain counters, plus an x-axis label and
 * separator that raise PropertyChanged when set.
 */
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.ComponentModel;

namespace MultiviewMAX86178.Model
{
    public class AMA : INotifyPropertyChanged
    {
        /// <summary>
        /// Both counters start at zero and are changed directly by callers, with no notification.
        /// </summary>
        public double adxl_Counter = 0;
        public double rr_Counter = 0;

        private string _adxl_XaxisLabel;
        public string ADXL_XAxisLabel
        {
            get { return _adxl_XaxisLabel; }
            set { _adxl_XaxisLabel = value; OnPropertyChanged("ADXL_XAxisLabel"); }
        }

        private double _adxl_XaxisSeparator;
        /// <summary>
        /// The event names match those in ADXL, so one binding path works against either model.
        /// </summary>
        public double ADXL_XAxisSeparator
        {
            get { return _adxl_XaxisSeparator; }
            set { _adxl_XaxisSeparator = value; OnPropertyChanged("ADXL_XAxisSeparator"); }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
