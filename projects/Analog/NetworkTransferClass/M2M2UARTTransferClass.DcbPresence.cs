namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The configuration windows ask whether a sensor's DCB is on the device by these names; the transport keeps
    /// it in dcb_status_info (Update_DCBStatus). Also the AD7156 view's state the LCFG window reads.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        public bool isDCBPresentADXL
        {
            get { return dcb_status_info.is_DCB_Present_ADXL; }
        }

        public bool isDCBPresentEDA
        {
            get { return dcb_status_info.is_DCB_Present_EDA; }
        }

        public bool isDCBPresentBCM
        {
            get { return dcb_status_info.is_DCB_Present_BIA; }
        }

        public bool isDCBPresentAD7156
        {
            get { return dcb_status_info.is_DCB_Present_AD7156; }
        }

        /// <summary>The AD7156 view is open (the view sets it), its NAND flash logging runs, its stream plays (its data handler sets it).</summary>
        public bool isAD7156ViewOpen, isAD7156_nandflash_enabled_state, isAD7156_playing_state;
    }
}
