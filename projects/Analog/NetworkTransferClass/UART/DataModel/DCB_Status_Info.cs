/*
 * Holds one flag per block kind telling whether a DCB is present for it, from the general block
 * through the sensor blocks to the BIA and EDA configuration blocks.
 */
namespace NetworkTransferClass.UART.DataModel
{
    public class DCB_Status_Info
    {
        /// <summary>
        /// Each flag is a plain auto-property with no default or check, so an unset flag reads
        /// false, the same as absent.
        /// </summary>
        public bool is_DCB_Present_General_Block { get; set; }
        public bool is_DCB_Present_AD5940 { get; set; }
        public bool is_DCB_Present_ADPD { get; set; }
        public bool is_DCB_Present_ADXL { get; set; }
        public bool is_DCB_Present_PPG { get; set; }
        public bool is_DCB_Present_ECG { get; set; }
        public bool is_DCB_Present_EDA { get; set; }
        public bool is_DCB_Present_AD7156 { get; set; }
        public bool is_DCB_Present_PEDOMETER { get; set; }
        public bool is_DCB_Present_TEMP { get; set; }
        public bool is_DCB_Present_WRIST_DETECT { get; set; }
        public bool is_DCB_Present_USER0 { get; set; }
        public bool is_DCB_Present_BIA { get; set; }
        public bool is_DCB_Present_BIADCFG { get; set; }
        public bool is_DCB_Present_EDADCFG { get; set; }
    }
}
