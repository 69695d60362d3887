/*
 * Holds the display state of an HRV view as bindable values. Each property setter stores its value
 * and then raises PropertyChanged under that property's own name, so a bound WPF view redraws. The
 * event fires on every set, even when the new value equals the old one. The public x_counter field
 * raises no event, so views cannot follow its changes. Text fields start as dashes and the two
 * Visibility values start collapsed, so the view shows placeholders until a caller supplies
 * readings.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace MultiviewApp.Model
{
    public class HRV : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for imageSource. It stays null until a caller assigns an image.
        /// </summary>
        private ImageSource BitmapImage;
        private Thickness _hrMargin;
        private string xaxisLabel;
        private double xaxis_separator;
        /// <summary>
        /// This is a plain field, not a property, so writing to it never raises PropertyChanged.
        /// </summary>
        public double x_counter = 0;
        /// <summary>
        /// Placeholder texts shown until the first reading is set.
        /// </summary>
        private string _RR_Interval = "-- msec";
        private string _ppg_HR = "--";
        private string _RMSSD = "--";
        /// <summary>
        /// Brushes.Red is a shared frozen brush. Assign a new brush through LEAD_Brush rather than
        /// changing this one's Color.
        /// </summary>
        private SolidColorBrush leadBrush = Brushes.Red;
        /// <summary>
        /// Collapsed hides the element and frees its layout space until a caller sets it to
        /// Visible.
        /// </summary>
        private Visibility _spinnerVisibility = Visibility.Collapsed;
        private Visibility _ValidHRVVisibility = Visibility.Collapsed;
        private string hr_status = "BPM";

        public HRV()
        {
            // This goes through the setter, so the event fires here too, but nothing can have
            // subscribed yet.
            this.HR_Margin = new Thickness(10);
        }

        public string RR_Interval
        {
            get {
                return this._RR_Interval;
            }
            set {
                this._RR_Interval = value;
                this.OnPropertyChanged("RR_Interval");
            }
        }

        public string PPG_HR
        {
            get {
                return this._ppg_HR;
            }
            set {
                this._ppg_HR = value;
                this.OnPropertyChanged("PPG_HR");
            }
        }

        public string RMSSD
        {
            get {
                return this._RMSSD;
            }
            set {
                this._RMSSD = value;
                this.OnPropertyChanged("RMSSD");
            }
        }

        public ImageSource imageSource
        {
            get {
                return this.BitmapImage;
            }
            set {
                this.BitmapImage = value;
                // The raised name is lowercase to match this property exactly. Bindings look
                // properties up by this text.
                this.OnPropertyChanged("imageSource");
            }
        }

        public SolidColorBrush LEAD_Brush
        {
            get {
                return this.leadBrush;
            }
            set {
                this.leadBrush = value;
                this.OnPropertyChanged("LEAD_Brush");
            }
        }

        public Thickness HR_Margin
        {
            get {
                return this._hrMargin;
            }
            set {
                this._hrMargin = value;
                this.OnPropertyChanged("HR_Margin");
            }
        }

        public Visibility SpinnerVisibility
        {
            get {
                return this._spinnerVisibility;
            }
            set {
                this._spinnerVisibility = value;
                this.OnPropertyChanged("SpinnerVisibility");
            }
        }

        public Visibility ValidHRVVisibility
        {
            get {
                return this._ValidHRVVisibility;
            }
            set {
                this._ValidHRVVisibility = value;
                this.OnPropertyChanged("ValidHRVVisibility");
            }
        }

        public string HR_Status
        {
            get {
                return this.hr_status;
            }
            set {
                this.hr_status = value;
                this.OnPropertyChanged("HR_Status");
            }
        }

        public string X_AxisLabel
        {
            get {
                return this.xaxisLabel;
            }
            set {
                this.xaxisLabel = value;
                this.OnPropertyChanged("X_AxisLabel");
            }
        }

        public double X_AxisSeparator
        {
            get {
                return this.xaxis_separator;
            }
            set {
                this.xaxis_separator = value;
                this.OnPropertyChanged("X_AxisSeparator");
            }
        }

public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

/// <summary>
/// The ?. call reads the event once, so raising it with no subscribers does nothing instead of
/// throwing.
/// </summary>
protected void OnPropertyChanged(string property)
{
    this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(property));
}
    }
}
