/*
 * Keeps ECG settings (rate index, lead status, packetization) in one shared state object, created
 * once and reached through Instance.
 */
namespace Analog.NetworkTransferClass
{
    public class VSM_Settings_State
    {
        public VSM_ECG_Settings ecg_settings { get; set; }

        private static readonly VSM_Settings_State m_instance = new VSM_Settings_State();

        public static VSM_Settings_State Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Public, so other code can still build separate copies besides Instance.
        /// </summary>
        public VSM_Settings_State()
        {
            ecg_settings = new VSM_ECG_Settings();
        }
    }

    public class VSM_ECG_Settings
    {
        public int odr_index { get; set; }
        public bool lead_status { get; set; }
        public bool packetization { get; set; }
    }
}
