namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Set while the smoke / gesture high-level window is open (the views and the main window read them).</summary>
        public bool is_smoke_highlevel_opened, is_gesture_highlevel_opened;

        /// <summary>The slot modes the gesture view and the logging window last chose, beside their names in current_modeA/B.</summary>
        public SLOT_MODE m_slotmode_A = SLOT_MODE.NONE, m_slotmode_B = SLOT_MODE.NONE;

        /// <summary>Set when logging stopped on its own (a logging time limit), so the views clear their log boxes.</summary>
        public bool is_LogADPDEnable_Stop;

        /// <summary>Set when the gesture view was closed, so its high-level window reloads the registers when opened again.</summary>
        public bool is_gesture_formclosed;

        /// <summary>Set when the slot modes are to be sent to the board at the next start (set_slot), then cleared.</summary>
        public bool setslot_ctr;

        /// <summary>Which stream the views expect (the gesture view sets DEFAULT_PACKET when it closes).</summary>
        public enum DataPackets { DEFAULT_PACKET, ClockCalibration }
        public DataPackets m_currentDataPacket = DataPackets.DEFAULT_PACKET;
    }
}
