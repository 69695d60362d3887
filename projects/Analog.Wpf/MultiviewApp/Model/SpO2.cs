/*
 * Holds the display state bound to an SpO2 view: the percentage text, axis labels and an x-axis
 * separator. Each setter stores its value and raises PropertyChanged with the property's name so
 * WPF bindings refresh. It also exposes a thread-safe queue of double samples and a running x
 * counter as public fields.
 */
using System.Collections.Concurrent;
using System.ComponentModel;

namespace MultiviewApp.Model
{
    public class SpO2 : INotifyPropertyChanged
    {
        private string xaxisLabel;
        private double xaxis_separator;
        private string _y1AxisLabel;
        private string _y2AxisLabel;

        /// <summary>
        /// A ConcurrentQueue, so samples can be added and removed from different threads without
        /// extra locking.
        /// </summary>
        public ConcurrentQueue<double> SPO2_Queue = new ConcurrentQueue<double>();
        public double x_counter = 0;

        /// <summary>
        /// Shown as "--" until SPO2_Percentage is assigned a reading.
        /// </summary>
        private string _spo2 = "--";
        public string SPO2_Percentage
        {
            get { return _spo2; }
            set
            {
                _spo2 = value;
                OnPropertyChanged("SPO2_Percentage");
            }
        }

        public string X_AxisLabel
        {
            get { return xaxisLabel; }
            set
            {
                xaxisLabel = value;
                OnPropertyChanged("X_AxisLabel");
            }
        }
        public double X_AxisSeparator
        {
            get { return xaxis_separator; }
            set
            {
                xaxis_separator = value;
                OnPropertyChanged("X_AxisSeparator");
            }
        }
        public string Y1AxisLabel
        {
            get { return _y1AxisLabel; }
            set
            {
                _y1AxisLabel = value;
                OnPropertyChanged("Y1AxisLabel");
            }
        }

        public string Y2AxisLabel
        {
            get { return _y2AxisLabel; }
            set
            {
                _y2AxisLabel = value;
                OnPropertyChanged("Y2AxisLabel");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; the string passed must equal the
        /// bound property's name for controls to update.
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
