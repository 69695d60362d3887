namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass
    {
        /// <summary>The pedometer is logged with the ADXL streams (the ADXL367 and multiview log managers subscribe it then).</summary>
        public bool isPedoChecked;
    }
}
