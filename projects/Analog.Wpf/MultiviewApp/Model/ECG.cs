/*
 * Holds the state behind an ECG view: a concurrent queue of double values, an X counter, axis
 * labels and a separator, the ECG_HR text and a lead brush. ECG_HR, YAxisLabel and LEAD_Brush
 * raise PropertyChanged on set, while X_Axis_ECGLabel and X_AxisSeparator only store their value.
 */
using System.ComponentModel;

namespace MultiviewApp.Model
{
    public class ECG : INotifyPropertyChanged
    {
        /// <summary>
        /// ConcurrentQueue lets one thread enqueue while another dequeues without external locking;
        /// as a public field it is shared by reference with every caller.
        /// </summary>
        public System.Collections.Concurrent.ConcurrentQueue<double> ECG_Queue = new System.Collections.Concurrent.ConcurrentQueue<double>();

        public double ecg_Xcounter = 0.0f;

        private string xaxisECGLabel;

        private double xaxis_separator;

        private string _yAxisLabel;

        /// <summary>
        /// Starts as a dash placeholder with a trailing space until a value is assigned.
        /// </summary>
        private string _ecg_HR = "-- ";
        /// <summary>
        /// Null until assigned, unlike the brush in BCM, so a binding has no brush before
        /// LEAD_Brush is set.
        /// </summary>
        private System.Windows.Media.SolidColorBrush leadBrush;

        public ECG() { }


        public string ECG_HR
        {
            get
            {
                return _ecg_HR;
            }
            set
            {
                _ecg_HR = value;
                this.OnPropertyChanged("ECG_HR");
            }
        }

        public string X_Axis_ECGLabel
        {
            get
            {
                return xaxisECGLabel;
            }
            set
            {
                xaxisECGLabel = value;
            }
        }

        public double X_AxisSeparator
        {
            get
            {
                return xaxis_separator;
            }
            set
            {
                xaxis_separator = value;
            }
        }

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

        public System.Windows.Media.SolidColorBrush LEAD_Brush
        {
            get
            {
                return leadBrush;
            }
            set
            {
                leadBrush = value;
                this.OnPropertyChanged("LEAD_Brush");
            }
        }

        public new event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

    }
}
