/*
 * Holds the display state of a PPG view as bindable values. Each setter stores the value and
 * raises PropertyChanged under the property's name, whether or not the value changed. It keeps a
 * subset of the fields HRV keeps and adds a Y-axis label. Its heart-rate text starts empty, and
 * its margin starts at 1 instead of 10.
 */
using System.ComponentModel;
using System.Windows;

namespace MultiviewApp.Model
{
    public class PPG : INotifyPropertyChanged
    {
        private Thickness _hrMargin;
        private string xaxisLabel;
        private double xaxis_separator;
        private string _yAxisLabel;
        /// <summary>
        /// This is a public field with no notification, so bound views will not update when it
        /// changes.
        /// </summary>
        public double x_counter  = 0;
        /// <summary>
        /// Starts empty rather than "--", so nothing shows until the first value is set.
        /// </summary>
        private string _ppg_HR = "";
        private Visibility _spinnerVisibility = Visibility.Collapsed;
        private string hr_status = "BPM";

        public PPG()
        {
            // Sets a uniform margin of 1 on all four sides through the setter, before any listener
            // can exist.
            this.HR_Margin = new Thickness(1);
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

        public Thickness HR_Margin
        {
            get
            {
                return _hrMargin;
            }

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
            get
            {
                return hr_status;
            }

            set
            {
                hr_status = value;
                OnPropertyChanged("HR_Status");
            }
        }

        public string X_AxisLabel
        {
            get
            {
                return xaxisLabel;
            }

            set
            {
                xaxisLabel = value;
                OnPropertyChanged("X_AxisLabel");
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
                OnPropertyChanged("X_AxisSeparator");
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
                // This string must match YAxisLabel exactly, or bindings to it miss the update.
                OnPropertyChanged("YAxisLabel");
            }
        }

public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

/// <summary>
/// The ?. call makes raising with no subscribers a no-op instead of a null-reference exception.
/// </summary>
protected void OnPropertyChanged(string property)
{
    this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(property));
}
    }
}
