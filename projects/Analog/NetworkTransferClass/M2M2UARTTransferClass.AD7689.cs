namespace Analog.NetworkTransferClass
{
    /// <summary>The streams the AD7689 view has ticked besides the ECG: EDA and temperature.</summary>
    public partial class M2M2UARTTransferClass
    {
        public bool is_eda_enable, is_temp_enable;
    }
}
