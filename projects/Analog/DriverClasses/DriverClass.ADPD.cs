namespace Analog.DriverClasses
{
    public partial class DriverClass
    {
        /// <summary>
        /// The WPF ADPD view's name of what checkASICRevision reads as the chip id: the ADPD's
        /// register-read packet at the chip id register 0x08, the driver's default m_checkRevision.
        /// </summary>
        public enum USB_PACKET_TYPE : byte
        {
            USB_REG_RW = 0x08
        }
    }
}
