/*
 * Three bindable model classes hold sensor readings for display, and each raises PropertyChanged
 * when a shown value is set so that WPF bindings refresh. Each class also exposes public
 * concurrent queues that one thread can fill while another drains them. Public x counters, axis
 * labels and axis separators are plain storage with no notification, so a view bound to them does
 * not see later changes.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using LiveCharts;

namespace MultimodeView_APP.Model
{
    public class SpO2 : INotifyPropertyChanged
    {

        /// <summary>
        /// ConcurrentQueue lets a producer enqueue and a consumer dequeue on different threads
        /// without extra locking.
        /// </summary>
        public ConcurrentQueue<double> SPO2_Queue = new ConcurrentQueue<double>();

        /// <summary>
        /// This is a public field that callers read and write directly; changing it raises no
        /// notification.
        /// </summary>
        public double x_counter = 0;

        string xaxisLabel;

        double xaxis_separator;

        /// <summary>
        /// "--" is the text shown until the first reading is assigned.
        /// </summary>
        string _spo2 = "--";

        public SpO2()
        {
        }

        public string SPO2_Percentage
        {
            get { return _spo2; }
            set
            {
                _spo2 = value;
                // The name passed here must match the property name exactly, or bound views will
                // not refresh.
                OnPropertyChanged("SPO2_Percentage");
            }
        }

        public string X_AxisLabel
        {
            get { return xaxisLabel; }
            set
            {
                xaxisLabel = value;
            }
        }

        public double X_AxisSeparator
        {
            get { return xaxis_separator; }
            set
            {
                xaxis_separator = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string property)
        {
            // The null-conditional call makes raising the event a no-op when nothing has
            // subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

    }

    public class ECG : INotifyPropertyChanged
    {

        public ConcurrentQueue<double> ECG_Queue = new ConcurrentQueue<double>();

        /// <summary>
        /// The lead axis and the ECG axis each keep their own counter, so advancing one does not
        /// move the other.
        /// </summary>
        public double lead_Xcounter = 0;
        public double ecg_Xcounter = 0;
        string xaxisLeadLabel;
        string xaxisECGLabel;

        double xaxis_separator;

        string _ecg_HR = "-- ";

        /// <summary>
        /// This stays null until LEAD_Brush is first set.
        /// </summary>
        SolidColorBrush leadBrush;

        public ECG()
        {
        }

        public string ECG_HR
        {
            get { return _ecg_HR; }
            set
            {
                _ecg_HR = value;
                // The literal must stay equal to the property name for the binding to update.
                OnPropertyChanged("ECG_HR");
            }
        }

        public string X_Axis_LeadLabel
        {
            get { return xaxisLeadLabel; }
            set
            {
                xaxisLeadLabel = value;
            }
        }

        public string X_Axis_ECGLabel
        {
            get { return xaxisECGLabel; }
            set
            {
                xaxisECGLabel = value;
            }
        }

        public double X_AxisSeparator
        {
            get { return xaxis_separator; }
            set
            {
                xaxis_separator = value;
            }
        }

        public SolidColorBrush LEAD_Brush
        {
            get { return leadBrush; }
            set
            {
                leadBrush = value;
                OnPropertyChanged("LEAD_Brush");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

    }

    public class PPG : INotifyPropertyChanged
    {

        /// <summary>
        /// Each accelerometer axis has its own queue, so nothing here keeps the three in step; a
        /// consumer must dequeue them together to pair the samples.
        /// </summary>
        public ConcurrentQueue<Int16> PPG_Adxl_X_Queue = new ConcurrentQueue<Int16>();

        public ConcurrentQueue<Int16> PPG_Adxl_Y_Queue = new ConcurrentQueue<Int16>();

        public ConcurrentQueue<Int16> PPG_Adxl_Z_Queue = new ConcurrentQueue<Int16>();

        public double x_counter = 0;

        Thickness _hrMargin;

        /// <summary>
        /// Unlike ECG and SpO2, the heart-rate text starts empty rather than as a placeholder.
        /// </summary>
        string _ppg_HR = "";

        string xaxisLabel;

        double xaxis_separator;

        /// <summary>
        /// Collapsed hides the spinner and also frees its layout space until SpinnerVisibility is
        /// changed.
        /// </summary>
        Visibility _spinnerVisibility = Visibility.Collapsed;

        string hr_status = "BPM";

        public PPG()
        {
            // Assigning through the property also raises HR_Margin, but inside the constructor no
            // handler is attached yet, so only the field is set.
            HR_Margin = new Thickness(10, 10, 10, 10);
        }

        public string PPG_HR
        {
            get { return _ppg_HR; }
            set
            {
                // A notification is raised here, so a display bound to PPG_HR picks up
                // new values.
                _ppg_HR = value;
                OnPropertyChanged("PPG_HR");
            }
        }

        public Thickness HR_Margin
        {
            get { return _hrMargin; }
            set
            {
                _hrMargin = value;
                OnPropertyChanged("HR_Margin");
            }
        }

        public Visibility SpinnerVisibility
        {
            get { return _spinnerVisibility; }
            set
            {
                _spinnerVisibility = value;
                OnPropertyChanged("SpinnerVisibility");
            }
        }

        public string HR_Status
        {
            get { return hr_status; }
            set
            {
                hr_status = value;
                OnPropertyChanged("HR_Status");
            }
        }

        public string X_AxisLabel
        {
            get { return xaxisLabel; }
            set
            {
                xaxisLabel = value;
            }
        }

        public double X_AxisSeparator
        {
            get { return xaxis_separator; }
            set
            {
                xaxis_separator = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

    }
}
