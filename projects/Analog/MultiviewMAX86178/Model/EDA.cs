/*
 * Holds the bindable state for the EDA plot: a plain sample counter, an x-axis label and
 * separator, and the selected EDA_TYPE exposed as EDA_UNIT. Everything except the counter raises
 * PropertyChanged when set.
 */
using MultiviewMAX86178.Util;
using System.Collections.Concurrent;
using System.ComponentModel;


namespace MultiviewMAX86178.Model
{
    public class EDA : INotifyPropertyChanged
    {
        public double eda_Counter;

        private string xaxisEDALabel;
        public string X_Axis_EDALabel
        {
            get { return xaxisEDALabel; }
            set
            {
                xaxisEDALabel = value;
                OnPropertyChanged("X_Axis_EDALabel");
            }
        }

        private double xaxis_separator;
        public double X_AxisSeparator
        {
            get { return xaxis_separator; }
            set { xaxis_separator = value; OnPropertyChanged("X_AxisSeparator"); }
        }

        /// <summary>
        /// Defaults to IMPEDANCE. The notification uses the public property name EDA_UNIT, not the
        /// field name.
        /// </summary>
        private EDA_TYPE eda_type = EDA_TYPE.IMPEDANCE;
        public EDA_TYPE EDA_UNIT
        {
            get { return eda_type; }
            set
            {
                // Only the local value changes and observers are notified; no other state is
                // touched here.
                eda_type = value; OnPropertyChanged("EDA_UNIT");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
