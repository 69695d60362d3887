namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Set while the smoke / gesture high-level window is open (the views and the main window read them).</summary>
        public bool is_smoke_highlevel_opened, is_gesture_highlevel_opened;
    }
}
