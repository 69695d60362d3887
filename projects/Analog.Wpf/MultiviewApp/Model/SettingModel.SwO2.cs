using System;
using System.Collections.Generic;
using MultiviewApp.Util;

namespace MultiviewApp.Model
{
    /// <summary>
    /// The members of the multiview settings model the view models (MultiviewApp.ViewModel) use: the apps' sample rate
    /// choices and the chosen ones, the SwO2 graph and algorithm settings, the SwO2 view model's handlers the settings
    /// call, the SwO2 LCFG writes.
    /// </summary>
    public partial class SettingModel
    {
        /// <summary>The sample rate choices (Hz): ADPD as the ADPD4x00 high-level view model's, ADXL and ECG as the tool's logging window offers them.</summary>
        public double[] adpdSamplerate = { 50, 100, 200, 250, 300, 400, 500, 1000 };
        public double[] adxlSampleRate = { 12.5, 25, 50, 100, 200, 400 };
        public double[] ecgSampleRate = { 50, 100, 150, 200, 250, 300, 350, 400, 450, 500 };

        /// <summary>The chosen sample rate of each app: an index into its choices (ADPD/SpO2 50 Hz, ADXL 50 Hz, ECG 100 Hz at first).</summary>
        public int Adpd_SampleRateIndex, SpO2_SampleRateIndex, Adxl_SamplingRateIndex = 2, Ecg_SampleRateIndex = 1;

        /// <summary>The graphs' window: in samples, in seconds (0: the ROLLING_PLOT_SEC setting, else 3 s).</summary>
        public int SampleCount = 500, SecondsCount;

        /// <summary>The SpO2 slots' filter (a name of the filter list) and its tap count.</summary>
        public string SPO2_Filter = "";
        public int SPO2_TapCount = 1;

        /// <summary>The SwO2 board's slot configuration in use.</summary>
        public SwO2Config LoadedConfig = SwO2Config.Default;

        /// <summary>The SwO2 shown as the algorithm gives it or as a rolling window.</summary>
        public int SwO2_FilterIndex;
        public HelperClass.SWO2_FILTER SwO2Filter;

        /// <summary>The ODR measurement controls shown.</summary>
        public bool Is_EnableODR_Control;

        /// <summary>The SwO2 algorithm's confidence threshold (0..1) and its channel selection flag, written by the LCFG writes below.</summary>
        public float ConfidenceThreshold_SwO2;
        public bool IsChannelSelectionFlag_SwO2;

        /// <summary>The rolling buffer of the SwO2 values (samples).</summary>
        public int Rolling_Buffer_Size;

        /// <summary>The multiview use cases (etc\UsecaseConfig\MultiViewInfo.json; none without the file).</summary>
        public List<MultiviewInfo> usecaseInfoInst = new UsecaseHandler().GetUsecaseInfoInstance() ?? new List<MultiviewInfo>();

        /// <summary>The SwO2 results shown outside the view (the algorithm settings put their displays here).</summary>
        public Action<string> UpdateSwO2, UpdateConfidence, UpdateRQI, UpdateRR, UpdateRR_Status;

        /// <summary>The SwO2 view model's handlers of the settings' changes (the view model puts them here).</summary>
        public Action<double> OnSWO2SampleRateChanged, OnSWO2ADXLSampleRateChanged, SWO2RollingBufferChanged, SWO2ADXLRollingBufferChanged;
        public Action<int> SWO2XAxisChanged, SWO2ADXLXAxisChanged;
        public Action<bool> OnSWO2FilterChanged, SWO2_OnChannelSelection_Changed;
        public Action SWO2_OnReCalibrationClicked;

        /// <summary>
        /// Shows the board's MD, SwO2 and RR settings in their settings windows when the SwO2 view opens: the window that
        /// shows them puts its reader here (none does; until one does, there is nothing to show).
        /// </summary>
        public Action GetMDConfig = () => { }, GetSwO2Config = () => { }, GetRRConfig = () => { };

        /// <summary>The SwO2 application's LCFG fields (as the SwO2 log parser, LogHandlerSpO2's SWO2_LCFG, names them).</summary>
        const byte SWO2_LCFG_CONFIDENCE_THRESHOLD = 18, SWO2_LCFG_CHANNEL_SELECTION_FLAG = 19;

        /// <summary>Writes the confidence threshold (in percent) to the SwO2 application.</summary>
        public bool Write_SwO2_LCFG()
        {
            return uarttransferclass.multiviewHandler_Inst.Write_LCFG_SWO2(new List<byte[]> { new[] { SWO2_LCFG_CONFIDENCE_THRESHOLD } },
                new List<byte[]> { BitConverter.GetBytes((uint)Math.Round(ConfidenceThreshold_SwO2 * 100)) });
        }

        /// <summary>Writes the channel selection flag to the SwO2 application.</summary>
        public bool SetChannel_Selection_SwO2()
        {
            return uarttransferclass.multiviewHandler_Inst.Write_LCFG_SWO2(new List<byte[]> { new[] { SWO2_LCFG_CHANNEL_SELECTION_FLAG } },
                new List<byte[]> { BitConverter.GetBytes(IsChannelSelectionFlag_SwO2 ? 1u : 0u) });
        }
    }
}
