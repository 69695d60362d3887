namespace Analog.NetworkTransferClass
{
    /// <summary>What the ECG view (021) uses of the transport and no file held: the ECG type it picked.</summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>ECG type of the ECG view's combo: 1, 2 or 3 for its first, second and other entry.</summary>
        public int ecgType = 1;
    }
}
