/*
 * Holds the state shown by the PPG view: three ConcurrentQueue<short> sample queues for X, Y and
 * Z, the heart-rate text with its status label and margin, a spinner visibility, and a label and
 * separator for the streaming grid's X axis. The heart-rate, margin, spinner and status properties
 * raise PropertyChanged on every set, so WPF bindings refresh. The two axis properties are plain
 * fields and notify nothing.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows;

namespace PPG.Model
{
    public class PPG:INotifyPropertyChanged
    {
        public PPG()
        {
            // Setting the margin through the property gives a uniform margin of 10 on all sides.
            // No handler can be attached yet inside the constructor, so the notification it raises
            // reaches no one.
            HR_Margin = new Thickness(10);
        }
        /// <summary>
        /// ConcurrentQueue lets one thread enqueue samples while another dequeues them, with no
        /// extra locking.
        /// </summary>
        public ConcurrentQueue<short> PPG_Adxl_X_Queue = new ConcurrentQueue<short>();
        public ConcurrentQueue<short> PPG_Adxl_Y_Queue = new ConcurrentQueue<short>();
        public ConcurrentQueue<short> PPG_Adxl_Z_Queue = new ConcurrentQueue<short>();

        //Caliberator
        public double x_counter = 0.0;

        private string _ppg_HR = "";
        public string PPG_HR
        {
            get
            {
                return _ppg_HR;
            }
            set
            {
                _ppg_HR = value;
                OnPropertyChanged("PPG_HR");
            }
        }

        private Thickness _hrMargin;
        public Thickness HR_Margin
        {
            get
            {
                return this._hrMargin;
            }

            set
            {
                this._hrMargin = value;
                OnPropertyChanged("HR_Margin");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string property)
        {
            // With no subscribers no event is raised. Every setter that calls this raises the
            // event even when the new value equals the old one.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        private Visibility _spinnerVisibility = Visibility.Collapsed;
        public Visibility SpinnerVisibility
        {
            get
            {
                return this._spinnerVisibility;
            }

            set
            {
                this._spinnerVisibility = value;
                OnPropertyChanged("SpinnerVisibility");
            }
        }

        string hr_status = "BPM";
        public string HR_Status
        {
            get
            {
                return this.hr_status;
            }
            set
            {
                this.hr_status = value;
                OnPropertyChanged("HR_Status");
            }
        }
        string xaxisLabel;
        //Getter and Setter for Label to be displayed on XAxis of Streaming Grid
        public string X_AxisLabel
        {
            // Setting this raises no PropertyChanged, so a binding picks up a new value only when
            // the binding is evaluated again.
            get { return this.xaxisLabel; }
            set { this.xaxisLabel = value; }
        }

        //Getter and Setter for Separation to be displayed on XAxis of Streaming Grid
        double xaxis_separator;
        public double X_AxisSeparator
        {
            get { return this.xaxis_separator; }
            set { this.xaxis_separator = value; }
        }
    }
}
