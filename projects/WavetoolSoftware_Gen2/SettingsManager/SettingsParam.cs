using MVVM_Framework;
using System.Windows;

namespace WavetoolSoftware_Gen2.SettingsManager
{
    /// <summary>
    /// The settings the Gen2 settings pages and the log converter window bind to (one shared instance).
    /// </summary>
    public class SettingsParam : BaseViewModel
    {
        private static readonly SettingsParam m_instance = new SettingsParam();
        private Visibility progressVisible = Visibility.Hidden;
        private string m2m2_path = string.Empty;
        private bool isM2M2toJSON = false;
        private bool isJSONtoCSV = false;

        public static SettingsParam Instance
        {
            get { return m_instance; }
        }

        public Visibility ProgressVisible
        {
            get { return progressVisible; }
            set { progressVisible = value; OnPropertyChanged("ProgressVisible"); }
        }

        public string M2M2_PATH
        {
            get { return m2m2_path; }
            set { m2m2_path = value; OnPropertyChanged("M2M2_PATH"); }
        }

        public bool IsM2M2toJSON
        {
            get { return isM2M2toJSON; }
            set { isM2M2toJSON = value; OnPropertyChanged("IsM2M2toJSON"); }
        }

        public bool IsJSONtoCSV
        {
            get { return isJSONtoCSV; }
            set { isJSONtoCSV = value; OnPropertyChanged("IsJSONtoCSV"); }
        }

        /// <summary>
        /// True while a conversion runs; the log converter window does not close meanwhile.
        /// </summary>
        public bool IsJsonConvert { get; set; }
        public bool IsCSVConvert { get; set; }
    }
}
