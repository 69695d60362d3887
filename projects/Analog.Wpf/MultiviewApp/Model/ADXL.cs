/*
 * Holds the ADXL_XAxisLabel and ADXL_XAxisSeparator values that a view binds to, and raises
 * PropertyChanged with the property's name on every set; adxl_Counter is a public field, so
 * changing it raises no event.
 */
using System.ComponentModel;

namespace MultiviewApp.Model
{
    public class ADXL : INotifyPropertyChanged
    {
        private string _adxl_XaxisLabel;
        public string ADXL_XAxisLabel
        {
            get { return _adxl_XaxisLabel; }
            set
            {
                _adxl_XaxisLabel = value;
                this.OnPropertyChanged("ADXL_XAxisLabel");
            }
        }

        private double _adxl_XaxisSeparator;
        public double ADXL_XAxisSeparator
        {
            get { return _adxl_XaxisSeparator; }
            set
            {
                _adxl_XaxisSeparator = value;
                this.OnPropertyChanged("ADXL_XAxisSeparator");
            }
        }

        
        public new event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Invoking through ?. makes a raise with no subscribers do nothing instead of
        /// dereferencing null.
        /// </summary>
        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
        
        public double adxl_Counter = 0.0f;
        public ADXL() { }
    }
}
