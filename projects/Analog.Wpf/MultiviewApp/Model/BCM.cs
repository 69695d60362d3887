/*
 * Backs a bound view with the FFM, FP and BMI text results and their visibilities, a lead brush,
 * axis labels, algorithm and user-profile flags, and the unit of the plotted magnitude. Each
 * property setter stores its value and raises PropertyChanged under the property's name, except
 * Y_Axis_Magnitude, which raises nothing. Setting BCM_UNIT also rewrites the magnitude label to
 * match the unit. The text results start as "--" and their visibilities as Collapsed until callers
 * fill and show them.
 */
using MultiviewApp.Util;
using System.ComponentModel;

namespace MultiviewApp.Model
{
    public class BCM : INotifyPropertyChanged
    {
        /// <summary>
        /// A plain field rather than a property, so a view bound to it is not told when it changes.
        /// </summary>
        public double bcm_Counter = 0.0f;
        private string xaxisLabel;

        private double xaxis_separator;

        /// <summary>
        /// Shown until a result is assigned; FFM, FP and BMI all start with this same placeholder.
        /// </summary>
        private string _FFM = "--";
        private string _FP = "--";
        private string _BMI = "--";
        /// <summary>
        /// Starts as the shared Brushes.Red instance, which WPF keeps frozen, so callers change the
        /// colour by assigning a new brush rather than editing this one.
        /// </summary>
        private System.Windows.Media.SolidColorBrush leadBrush = System.Windows.Media.Brushes.Red;
        /// <summary>
        /// Matches the label that the BCM_UNIT setter picks for IMPEDANCE, so the field and the
        /// unit agree before the constructor runs.
        /// </summary>
        private string yaxisMagnitude = "Module (Ohms)";
        private EDA_TYPE bcm_type = EDA_TYPE.IMPEDANCE;
        private bool _is_BCM_Algo_Checked = false;

        private bool _isAlgoEnabled = false;
        private bool _isUserProfileEnabled = false;

        private System.Windows.Visibility _is_FFMVisible = System.Windows.Visibility.Collapsed;
        private System.Windows.Visibility _is_FPVisible = System.Windows.Visibility.Collapsed;
        private System.Windows.Visibility _is_BMIVisible = System.Windows.Visibility.Collapsed;

        /// <summary>
        /// Assigning through the property rather than the field runs the unit setter, so the
        /// magnitude label is set by the same rule used later.
        /// </summary>
        public BCM()
        {
            BCM_UNIT = EDA_TYPE.IMPEDANCE;
        }

        public string FFM
        {
            get
            {
                return _FFM;
            }
            set
            {
                _FFM = value;
                this.OnPropertyChanged("FFM");
            }
        }

        public string FP
        {
            get
            {
                return _FP;
            }
            set
            {
                _FP = value;
                this.OnPropertyChanged("FP");
            }
        }

        public string BMI
        {
            get
            {
                return _BMI;
            }
            set
            {
                _BMI = value;
                this.OnPropertyChanged("BMI");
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

        public string X_Axis_Label
        {
            get
            {
                return xaxisLabel;
            }
            set
            {
                xaxisLabel = value;
                this.OnPropertyChanged("X_Axis_Label");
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
                this.OnPropertyChanged("X_AxisSeparator");
            }
        }

        public string Y_Axis_Magnitude
        {
            get { return yaxisMagnitude; }
            // Setting this raises no PropertyChanged; it changes together with the unit, and
            // BCM_UNIT raises only its own name.
            set
            {
                yaxisMagnitude = value;
            }
        }

        public EDA_TYPE BCM_UNIT
        {
            get { return bcm_type; }
            set
            {
                bcm_type = value;
                // Only IMPEDANCE maps to Ohms: setting IMPEDANCE yields "Module (Ohms)", and any
                // other EDA_TYPE value yields "Module (Siemens)".
                if (BCM_UNIT == EDA_TYPE.IMPEDANCE)
                {
                    Y_Axis_Magnitude = "Module (Ohms)";
                }
                else
                {
                    Y_Axis_Magnitude = "Module (Siemens)";
                }
                // Raised after the label is updated, so a handler reacting to BCM_UNIT already
                // sees the new Y_Axis_Magnitude.
                this.OnPropertyChanged("BCM_UNIT");
            }
        }

        public bool Is_BCM_Algo_Checked
        {
            get { return _is_BCM_Algo_Checked; }
            set
            {
                _is_BCM_Algo_Checked = value;
                this.OnPropertyChanged("Is_BCM_Algo_Checked");
            }
        }

        public bool IsAlgoEnabled
        {
            get { return _isAlgoEnabled; }
            set
            {
                _isAlgoEnabled = value;
                this.OnPropertyChanged("IsAlgoEnabled");
            }
        }

        public bool IsUserProfileEnabled
        {
            get { return _isUserProfileEnabled; }
            set
            {
                _isUserProfileEnabled = value;
                this.OnPropertyChanged("IsUserProfileEnabled");
            }
        }

        /// <summary>
        /// Starts Collapsed, so the FFM text stays hidden until a caller sets Visible; FPVisible
        /// and BMIVisible follow the same pattern.
        /// </summary>
        public System.Windows.Visibility FFMVisible
        {
            get { return _is_FFMVisible; }
            set
            {
                _is_FFMVisible = value;
                this.OnPropertyChanged("FFMVisible");
            }
        }

        public System.Windows.Visibility FPVisible
        {
            get { return _is_FPVisible; }
            set
            {
                _is_FPVisible = value;
                this.OnPropertyChanged("FPVisible");
            }
        }

        public System.Windows.Visibility BMIVisible
        {
            get { return _is_BMIVisible; }
            set
            {
                _is_BMIVisible = value;
                this.OnPropertyChanged("BMIVisible");
            }
        }

        public void UpdateBCMAlgoStatus(bool bcmAlgoStatus)
        {

        }

        public new event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
}
