namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The configuration windows ask whether a sensor's DCB is on the device by these names; the transport keeps
    /// it in dcb_status_info (Update_DCBStatus).
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        public bool isDCBPresentADXL
        {
            get { return dcb_status_info.is_DCB_Present_ADXL; }
        }
    }
}
