namespace Analog
{
    namespace NetworkTransferClass
    {
        /// <summary>
        /// Single shared settings object reached through Instance; fields are public and mutable,
        /// so any caller's change is seen everywhere.
        /// </summary>
        public class ConfigSettingManager
        {
            private static readonly ConfigSettingManager m_instance = new ConfigSettingManager();

            public bool is_configSettings_applied = true;

            public enum ECG_TYPE
            {
               SPORT,
               MONITOR,
               NONE,
               // the ECG and EDA front ends the logging window selects
               AD8232_ECG, ECG, EDA, RALDAREN_ECG,
               // the AD7689 view's stream choices: ECG alone, ECG with EDA
               ECG_ONLY, ECG_EDA,
               // the HR Apps view's ECG front-end modes: the AD8233 (advanced), normal and high frequency
               ECG_AD8233, NORMAL_FREQUENCY, HIGH_FREQUENCY
            }

            /// <summary>
            /// NONE takes the value 61, one past SIXTY_HZ, because it follows an explicitly
            /// numbered member.
            /// </summary>
            public enum EDA_FILTER
            {
              FIFTY_HZ = 50,
              SIXTY_HZ = 60,
              NONE,
              EDA50hz = FIFTY_HZ, EDA_FILTER_50 = FIFTY_HZ, EDA_FILTER_50hz = FIFTY_HZ,
              EDA60hz = SIXTY_HZ, EDA_FILTER_60 = SIXTY_HZ, EDA_FILTER_60hz = SIXTY_HZ,
              // the AD7689 view's names
              FREQ_50HZ = FIFTY_HZ, FREQ_60HZ = SIXTY_HZ
            }

            public bool is_logging_inprogress = false;

            public bool is_EDA_enabled = false;
            public bool is_ECG_enabled = false;

            public ECG_TYPE m_ecgtype = ECG_TYPE.NONE;
            public EDA_FILTER m_edafilter = EDA_FILTER.NONE;

            public static ConfigSettingManager Instance
            {
                get
                {
                    return m_instance;
                }
            }

            /// <summary>
            /// ECG sample-rate choices in steps of 50, from 50 to 500.
            /// </summary>
            public int[] arr_ECG_FS_T1 = new int[] { 50, 100, 150, 200, 250, 300, 350, 400, 450, 500 };

            /// <summary>
            /// ECG sample-rate choices in steps of 60, from 60 to 240.
            /// </summary>
            public int[] arr_ECG_FS_T2 = new int[] { 60, 120, 180, 240 };

            public int ECG_FS = 0;


        }
    }
}
