/*
 * Holds four nullable integer LED values and raises PropertyChanged with the matching property
 * name after each assignment, so bound views can refresh.
 */
using System.ComponentModel;

namespace MultimodeView_APP.Settings
{
    public class LedConfig : INotifyPropertyChanged
    {
        private int? led1_value;
        private int? led2_value;
        private int? led3_value;
        private int? led4_value;

        public int? LED1_Value
        {
            get { return led1_value; }
            set
            {
                led1_value = value;
                // The event fires on every assignment, even when the new value equals the old one
                // or is null.
                OnPropertyChanged("LED1_Value");
            }
        }
        public int? LED2_Value
        {
            get { return led2_value; }
            set
            {
                led2_value = value;
                OnPropertyChanged("LED2_Value");
            }
        }
        public int? LED3_Value
        {
            get { return led3_value; }
            set
            {
                led3_value = value;
                OnPropertyChanged("LED3_Value");
            }
        }
        public int? LED4_Value
        {
            get { return led4_value; }
            set
            {
                led4_value = value;
                OnPropertyChanged("LED4_Value");
            }
        }

        /// <summary>
        /// Writes the backing fields directly, so values start at zero instead of null and no
        /// change events fire during construction.
        /// </summary>
        public LedConfig()
        {
            led1_value = 0;
            led2_value = 0;
            led3_value = 0;
            led4_value = 0;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            // The null-conditional call skips raising when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
}
