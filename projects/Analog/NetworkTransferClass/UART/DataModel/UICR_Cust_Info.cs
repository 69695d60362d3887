/*
 * Groups a register access status with customer identity text: manufacturer, model, hardware
 * revision, serial number, manufacturing date and CRC, all as strings.
 */
using Analog.NetworkTransferClass;

namespace NetworkTransferClass.UART.DataModel
{
    public class UICR_Cust_Info
    {
        public UICR_CUST_REG_ACCESS_STATUS status { get; set; }
        public string Manufacturer_Name { get; set; }
        public string Model_Number { get; set; }
        public string Hardware_Revision { get; set; }
        public string Serial_Number { get; set; }
        public string Manufacturing_Date { get; set; }
        public string CRC { get; set; }
    }
}
