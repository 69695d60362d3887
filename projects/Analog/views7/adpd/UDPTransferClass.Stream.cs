namespace Analog.NetworkDataTransfer
{
    /// <summary>
    /// The view's stream control as the UDP remote control hands it on: the view registers a
    /// callback that starts (1) or stops (0) its stream when the remote host asks.
    /// </summary>
    public partial class UDPTransferClass
    {
        public delegate void CallStreamData(byte state);
        public CallStreamData StreamDelValue;
    }
}
