namespace Analog.NetworkDataTransfer
{
    public partial class UDPTransferClass
    {
        /// <summary>The ADPD and ADPD4x00 views' datagram count, set back to 0 when a view turns UDP on (the datagram layout carries none).</summary>
        public int UDPSequenceNumberADPD;
    }
}
