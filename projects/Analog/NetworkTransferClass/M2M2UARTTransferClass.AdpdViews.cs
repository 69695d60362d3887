namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The transport state the ADPD and long-range proximity views share: which of their windows are
    /// open or were closed, the slot modes picked on the view, the packet kind the view expects, and
    /// the operating-mode calibration their calibration step runs.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        public bool setslot_ctr, is_formclosed_LRP = true, is_lrp_highlevelopen, is_adpd_highlevel_opened;

        /// <summary>The ADPD view's state: the board's ADPD is the 107 device, its form was closed, its logging
        /// (and a stop request of it), register logging, and a board without the PS application.</summary>
        public bool is_ADPD107_device, is_adpd_formclosed = true, is_LogADPDEnable_Stop, Log_Reg_ADPD, is_no_ps;

        /// <summary>The view's ADPD logging option: the flag the receive path reads (LogLocal.IsADPD) to write the
        /// ADPD frames to the PC log.</summary>
        public bool is_LogADPDEnable
        {
            get { return LogLocal.IsADPD; }
            set { LogLocal.IsADPD = value; }
        }

        public SLOT_MODE m_slotmode_A = SLOT_MODE.SLOTA_4CH_16bit, m_slotmode_B = SLOT_MODE.NONE;

        /// <summary>The kind of data packet the open view expects.</summary>
        public enum DataPackets { None, ADPD107DataPacket, ClockCalibration, DEFAULT_PACKET }
        public DataPackets m_currentDataPacket = DataPackets.None;

        // Mode_calibration (the float-mode configuration request): M2M2UARTTransferClass.ModeCalibration.cs.
    }
}
