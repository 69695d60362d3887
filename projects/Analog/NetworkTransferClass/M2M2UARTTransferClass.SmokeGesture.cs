namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Set while the smoke / gesture high-level window is open (the views and the main window read them).</summary>
        public bool is_smoke_highlevel_opened, is_gesture_highlevel_opened;

        // m_slotmode_A/B, setslot_ctr, is_LogADPDEnable_Stop, DataPackets/m_currentDataPacket: M2M2UARTTransferClass.AdpdViews.cs;
        // is_reconnect_device: M2M2UARTTransferClass.ViewStreams.cs.

        /// <summary>Set when the gesture view was closed, so its high-level window reloads the registers when opened again.</summary>
        public bool is_gesture_formclosed;
    }
}
