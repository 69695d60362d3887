namespace Analog.NetworkDataTransfer
{
    public partial class UDPTransferClass
    {
        /// <summary>Set by the ADPDCL view while it plays with none of its slots plotted.</summary>
        public bool is_ADPDCL_SlotsOFF;
    }
}
