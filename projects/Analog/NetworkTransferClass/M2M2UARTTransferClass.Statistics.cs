namespace Analog.NetworkTransferClass
{
    /// <summary>The transfer's state the WPF statistics window and the ADPD views share.</summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Set when the statistics grid took a new set of values, cleared when they are shown.</summary>
        public bool StatsUpdated;

        /// <summary>The device's e-fuse calibration is on: the statistics and their file carry the calibrated columns too.</summary>
        public bool is_efuse_enabled;

        /// <summary>The statistics file open for saving (null when none), the raw-data collection on while it is, and whether its header is still to be written.</summary>
        public System.IO.StreamWriter SaveRawDataBuffer;
        public bool collectRawDataStatistics;
        public bool savedata_initial;

        /// <summary>The baselines added to the mean of slots A..D.</summary>
        public double sc_A_BaseLine, sc_B_BaseLine, sc_C_BaseLine, sc_D_BaseLine;

        /// <summary>Which WPF ADPD view is open (the ADPD view, its smoke form).</summary>
        public bool isADPDOpened, isSmokeOpened;
    }
}
