namespace Analog.NetworkTransferClass
{
    /// <summary>What the ECG view uses of the transport: the ECG type it picked.</summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>ECG type of the ECG view's combo: 1, 2 or 3 for its first, second and other entry.</summary>
        public int ecgType = 1;
    }
}
