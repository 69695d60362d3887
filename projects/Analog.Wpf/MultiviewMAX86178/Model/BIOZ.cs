/*
 * Holds the bindable state for the BIOZ plot: an x-axis label and separator that raise change
 * notifications, a public sample counter, and the selected BIOZ_TYPE, which is also copied into
 * the shared SettingModel instance.
 */
using MultiviewMAX86178.Util;
using System.Collections.Concurrent;
using System.ComponentModel;


namespace MultiviewMAX86178.Model
{
    public class BIOZ : INotifyPropertyChanged
    {
        public double bioz_Counter;

        SettingModel m_setting = SettingModel.Instance;
        private string xaxisBIOZLabel;
        public string X_Axis_BIOZLabel
        {
            get { return xaxisBIOZLabel; }
            set
            {
                xaxisBIOZLabel = value;
                OnPropertyChanged("X_Axis_BIOZLabel");

            }
        }

        private double xaxis_separator;
        public double X_AxisSeparator
        {
            get { return xaxis_separator; }
            set { xaxis_separator = value; OnPropertyChanged("X_AxisSeparator"); }
        }

        private BIOZ_TYPE bioz_type = BIOZ_TYPE.RESPIRATION;
        public BIOZ_TYPE BIOZ_TYPE
        {
            get { return bioz_type; }
            set
            {
                // The new type is stored in the shared settings before the notification fires, so
                // handlers that read m_setting.BioZType see the new value. Choosing BIOZ also
                // calls the optional GetDCBStatus callback, which is skipped when none is
                // assigned.
                bioz_type = value; m_setting.BioZType = bioz_type; OnPropertyChanged("BIOZ_TYPE");
                // The property has the same name as the enum type, so the left side reads the
                // property and the right side names the enum member.
                if (BIOZ_TYPE == BIOZ_TYPE.BIOZ)
                {
                    m_setting.GetDCBStatus?.Invoke();
                }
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
