using System;
using Analog.Generic;
using MultiviewMAX86178.Util;

namespace MultiviewMAX86178.Model
{
    /// <summary>
    /// The MAX86178 multiview application's shared settings model: the one hub the windows and the application's view
    /// models meet at. A window registers how it is closed (CloseConfig); the view model that owns a configuration
    /// registers how a window is filled when it opens (Update_Temp_Config, Update_AMA_Config, Get_ECG_Config_State) and
    /// how the DCB status is asked (GetDCBStatus).
    /// </summary>
    public partial class SettingModel
    {
        private static readonly SettingModel m_instance = new SettingModel();

        public static SettingModel Instance
        {
            get { return m_instance; }
        }

        /// <summary>Closes the settings window opened last.</summary>
        public Action CloseConfig;

        /// <summary>Fills the temperature window from the slots' settings; called as the window is built.</summary>
        public Action Update_Temp_Config;

        /// <summary>Fills the AMA window from the running application's settings; called when it loads, unless idle.</summary>
        public Action Update_AMA_Config;

        /// <summary>Reads the stored ECG state back into the ECG window; called when it loads.</summary>
        public Action Get_ECG_Config_State;

        /// <summary>Asks the board for its DCB status (the BIOZ model does when switched to BIOZ).</summary>
        public Action GetDCBStatus;

        /// <summary>The state of the application the windows configure.</summary>
        public AppState e_viewState = AppState.NONE;

        /// <summary>The sample rate choices (Hz): ADPD as the ADPD4x00 high-level view model's, ADXL as the tool's logging window offers them (as the multiview app's settings model).</summary>
        public double[] adpdSamplerate = { 50, 100, 200, 250, 300, 400, 500, 1000 };
        public double[] adxlSampleRate = { 12.5, 25, 50, 100, 200, 400 };

        /// <summary>The chosen sample rate of each app: an index into its choices (ADPD/SpO2 50 Hz, ADXL 50 Hz at first).</summary>
        public int Adpd_SampleRateIndex, SpO2_SampleRateIndex, Adxl_SamplingRateIndex = 2;

        /// <summary>The BIOZ model's measurement type, as last chosen.</summary>
        public BIOZ_TYPE BioZType = BIOZ_TYPE.RESPIRATION;
    }
}
