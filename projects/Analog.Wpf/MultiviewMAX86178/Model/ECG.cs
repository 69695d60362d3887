/*
 * Holds the bindable state for the ECG plot: a queue of sample values that can be filled and
 * drained from different threads, an x counter, and heart-rate, axis-label and lead-brush
 * properties that raise PropertyChanged so bindings refresh.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows.Annotations;
using System.Windows.Media;

namespace MultiviewMAX86178.Model
{
    public class ECG : INotifyPropertyChanged
    {
        /// <summary>
        /// ConcurrentQueue lets one thread enqueue samples while another dequeues them, with no
        /// extra locking.
        /// </summary>
        public ConcurrentQueue<double> ECG_Queue = new ConcurrentQueue<double>();
        public double ecg_Xcounter;

        /// <summary>
        /// Placeholder text that ECG_HR returns until a heart-rate value is assigned.
        /// </summary>
        private string _ecg_HR = "-- ";
        public ECG() { }
        public string ECG_HR
        {
            get { return _ecg_HR; }
            set
            {
                _ecg_HR = value;
                OnPropertyChanged("ECG_HR");
            }
        }

        private string xaxisECGLabel;
        public string X_Axis_ECGLabel
        {
            get { return xaxisECGLabel; }
            set
            {
                xaxisECGLabel = value;
                OnPropertyChanged("X_Axis_ECGLabel");
            }
        }

        private double xaxis_separator;
        public double X_AxisSeparator
        {
            get { return xaxis_separator; }
            // This setter raises no PropertyChanged, so a binding only shows a new value when it
            // rereads the property for another reason.
            set
            {
                xaxis_separator = value;
            }
        }

        private string _yAxisLabel;
        public string YAxisLabel
        {
            get { return _yAxisLabel; }
            set { _yAxisLabel = value; OnPropertyChanged("YAxisLabel"); }
        }

        private SolidColorBrush leadBrush;
        public SolidColorBrush LEAD_Brush
        {
            get { return leadBrush; }
            set { leadBrush = value; OnPropertyChanged("LEAD_Brush"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event fires only when at least one handler is attached. The string must match the
        /// property name exactly for a binding to react.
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
