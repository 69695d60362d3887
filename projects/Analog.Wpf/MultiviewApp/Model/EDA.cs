/*
 * Holds the X-axis label, X-axis separator and EDA_TYPE unit for a view bound to it, raising
 * PropertyChanged under each property's name on set; eda_Counter is a plain field that raises
 * nothing.
 */
using MultiviewApp.Util;
using System.ComponentModel;

namespace MultiviewApp.Model
{
    public class EDA : INotifyPropertyChanged
    {
        public double eda_Counter = 0.0f;
        private string xaxisEDALabel;

        private double xaxis_separator;
        /// <summary>
        /// Defaults to IMPEDANCE; unlike BCM_UNIT, setting EDA_UNIT changes no axis label and only
        /// raises its own name.
        /// </summary>
        private EDA_TYPE eda_type = EDA_TYPE.IMPEDANCE;

        public EDA() { }

        public string X_Axis_EDALabel
        {
            get
            {
                return xaxisEDALabel;
            }
            set
            {
                xaxisEDALabel = value;
                this.OnPropertyChanged("X_Axis_EDALabel");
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

        public EDA_TYPE EDA_UNIT
        {
            get { return eda_type; }
            set
            {
                eda_type = value;
                this.OnPropertyChanged("EDA_UNIT");
            }
        }


        public new event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The name must match the bound property exactly, because the binding matches on it.
        /// </summary>
        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
}
