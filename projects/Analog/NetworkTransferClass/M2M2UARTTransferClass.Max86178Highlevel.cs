namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// What the MAX86178 high-level window asks of the transport: the MAX86178 sampling
    /// frequency it sets, the slot state it leaves for the ADPD4x00 path (channels, output format, ADPDCL rate),
    /// the multi-view play state and use-case tag it checks, the MAX86178 slots' channel 1 streams.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>The MAX86178 output data rate (Hz) chosen in the window (25, 50 or 100).</summary>
        public int SAMP_FREQUENCY_MAX86178;

        /// <summary>The last slot's channel 1 / channel 2 enables and output format ("DSL" sizes, or points + "01") set by check_slotEnable.</summary>
        public bool sbool_Coolidge_ch1;
        public bool sbool_Coolidge_ch2;
        public string outputformat_DSLX = "";

        /// <summary>The ADPD4x00 sampling frequency (Hz) the window shows.</summary>
        public int samplingFreqADPDCL;

        /// <summary>Whether the multi-view plays (set by the multi-view page when it starts and stops).</summary>
        public bool Multiview_playing_state;

        /// <summary>The multi-view use case's tag: the use case chosen (selectedUseCase).</summary>
        public string selectedUseCaseTag
        {
            get { return selectedUseCase; }
            set { selectedUseCase = value; }
        }

        public partial class CoolidgeSettings
        {
            /// <summary>MAX86178 slots A to C: whether the slot's channel 1 is streamed.</summary>
            public bool[] is_ch1_enabled = new bool[3];
        }
    }
}
