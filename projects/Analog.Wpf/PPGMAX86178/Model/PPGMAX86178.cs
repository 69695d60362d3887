/*
 * A WPF binding model for a PPG display. It holds heart-rate text, its margin, a spinner's
 * visibility and a status label, and raises PropertyChanged on each change so bound controls
 * refresh. It also exposes three thread-safe queues of 16-bit values named for X, Y and Z. The
 * X-axis label and separator are plain settable values that raise no notification.
 */
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using DataHandler.MAX86178;
using Newtonsoft.Json;
using PPGMAX86178;
using PPGMAX86178.View;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows.Threading;
using static Analog.Generic.AlertBoxForm;
using Cursor = System.Windows.Input.Cursor;
using Cursors = System.Windows.Input.Cursors;
using ExceptionPrint = Analog.Generic.ExceptionPrint;
namespace PPGMAX86178.Model
{
    public class PPGMAX86178 : INotifyPropertyChanged
    {

        /// <summary>
        /// ConcurrentQueue lets one thread enqueue while another dequeues without extra locking.
        /// </summary>
        public ConcurrentQueue<short> PPG_Adxl_X_Queue = new ConcurrentQueue<short>();
        public ConcurrentQueue<short> PPG_Adxl_Y_Queue = new ConcurrentQueue<short>();
        public ConcurrentQueue<short> PPG_Adxl_Z_Queue = new ConcurrentQueue<short>();
        private string _ppg_HR="";

        private System.Windows.Visibility _spinnerVisibility = System.Windows.Visibility.Collapsed;

        public double x_counter;
        /// <summary>
        /// Shown as the status text until HR_Status is assigned.
        /// </summary>
        private string hr_status = "BPM";



        public PPGMAX86178()
        {
            // Uses the property setter, so PropertyChanged is raised, but nothing can be
            // subscribed yet during construction.
            HR_Margin = new System.Windows.Thickness(10);
        }
        public string PPG_HR
        {
            get { return _ppg_HR; }
            set
            {
                _ppg_HR = value;
                OnPropertyChanged("PPG_HR");
            }
        }
        private System.Windows.Thickness _hrMargin;

        public System.Windows.Thickness HR_Margin
        {
            get { return _hrMargin; }
            set
            {
                _hrMargin = value;
                OnPropertyChanged("HR_Margin");
            }
        }
        public System.Windows.Visibility SpinnerVisibility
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

        // Label for X-axis
        private string xaxisLabel;
        /// <summary>
        /// The setter raises no PropertyChanged, so a change made after binding is not pushed to
        /// the view.
        /// </summary>
        public string X_AxisLabel
        {
            get { return xaxisLabel; }
            set { xaxisLabel = value; }
        }

        // Separator interval for X-axis
        private double xaxis_separator;
        public double X_AxisSeparator
        {
            get { return xaxis_separator; }
            set { xaxis_separator = value; }
        }


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional invoke makes this a no-op when nothing is subscribed. The name
        /// passed must match the bound property's name, or the binding will not refresh.
        /// </summary>
        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this,new PropertyChangedEventArgs(property));
        }


        #endregion
    }
}
