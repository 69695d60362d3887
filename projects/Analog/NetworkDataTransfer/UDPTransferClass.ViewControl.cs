using System;

namespace Analog.NetworkDataTransfer
{
    /// <summary>
    /// Remote control of the open view over UDP: the view registers its handlers here (play, stop,
    /// register write, load configuration, logging, slot/channel/tab selection, reset, cloud
    /// configurations) and a UDP command is handed to the registered handler.
    /// </summary>
    public partial class UDPTransferClass
    {
        public enum State
        {
            STOP,
            START
        }

        public delegate void UDP_TransferControlsEnable(bool enable);

        public State state = State.STOP;
        public bool is_LogEnabled;
        public string CurrentViewName = "";
        public string CurrentTabName = "";
        /// <summary>Enables or disables the UDP transfer controls of the main window.</summary>
        public UDP_TransferControlsEnable delegate_udptransfercontrols_enable;

        public EventHandler PlayDelValue;
        public EventHandler StopDelValue;
        public Func<int, int, bool> UDPWriteDelValue;
        public Func<string, bool> LoadConfigDelValue;
        public Action<byte> LoggingDelValue;
        public Func<int, int, bool> SlotSelectDelValue;
        public Func<object, EventArgs, bool> resetDelValue;
        public Func<string, bool> tabViewSelectDelValue;
        public Func<string[]> ListCloudConfigDelValue;
        public Func<string, bool> LojalnoVikConfigDelValue;
        public Func<int, int, bool> ChannelSelectDelValue;

        /// <summary>Stops forwarding stream data: the socket is closed until the next datagram opens it again.</summary>
        public void StopRawDataTransfer()
        {
            if (client != null)
            {
                client.Close();
                client = null;
            }
        }
    }
}
