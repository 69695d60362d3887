/*
 * Holds the bindable axis state for the ADXL plot: three plain counters, plus an x-axis label and
 * three separators whose setters raise PropertyChanged with their own property names.
 */
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.ComponentModel;

namespace MultiviewMAX86178.Model
{
    public class ADXL : INotifyPropertyChanged
    {
        /// <summary>
        /// These public counters start at zero and raise no notification when they change.
        /// </summary>
        public double adxl_Counter = 0;
        public double rr_Counter = 0;
        public double pr_Counter = 0;

        private string _adxl_XaxisLabel;
        public string ADXL_XAxisLabel
        {
            get { return _adxl_XaxisLabel; }
            set { _adxl_XaxisLabel = value; OnPropertyChanged("ADXL_XAxisLabel"); }
        }

        /// <summary>
        /// Starts at 0, unlike the two separators below, which start at 1.0.
        /// </summary>
        private double _adxl_XaxisSeparator;
        public double ADXL_XAxisSeparator
        {
            get { return _adxl_XaxisSeparator; }
            set { _adxl_XaxisSeparator = value; OnPropertyChanged("ADXL_XAxisSeparator"); }
        }
        /// <summary>
        /// Bindings read the initial value of 1.0 until something assigns a new one, and the same
        /// holds for PR_XAxisSeparator.
        /// </summary>
        private double _adxl_XaxisSeparatorAlgo = 1.0;
        public double ADXL_XAxisSeparatorAlgo
        {
            get { return _adxl_XaxisSeparatorAlgo; }
            set { _adxl_XaxisSeparatorAlgo = value; OnPropertyChanged("ADXL_XAxisSeparatorAlgo"); }
        }
        private double _PR_XaxisSeparator = 1.0;
        public double PR_XAxisSeparator
        {
            get { return _PR_XaxisSeparator; }
            set { _PR_XaxisSeparator = value; OnPropertyChanged("PR_XAxisSeparator"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached.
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
