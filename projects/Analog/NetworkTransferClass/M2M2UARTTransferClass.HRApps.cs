namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The state of the HR Apps view that it keeps on the transport: which of its applications the main
    /// window asked for, and the PPG, ECG and temperature streams its check boxes choose.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>The revision register the views read before choosing a register set.</summary>
        public enum REVID
        {
            NEMOSENS = 0x08
        }

        /// <summary>The HR application the view opens with (its PPG, ECG or PPG-ECG panel).</summary>
        public HR_APPLICATIONS e_HRview = HR_APPLICATIONS.PPG;

        public bool isPPGEnabled, isECGEnabled, isTemperatureEnabled;

        /// <summary>Set while another window stops the running view; the view then skips its own stop commands.</summary>
        public bool isForceStopView;

        /// <summary>Subscribes the ECG application's stream (the PPG-ECG panel, once its HR registers are set).</summary>
        public void Stream_Sub_ECG()
        {
            M2M2CommandSerializer.APPLICATION_TYPE application = m2m2_cmd.ApplicationType;
            m2m2_cmd.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION;
            Stream_Sub();
            m2m2_cmd.ApplicationType = application;
        }
    }
}
