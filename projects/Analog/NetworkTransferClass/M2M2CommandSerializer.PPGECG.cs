namespace Analog.NetworkTransferClass
{
    public partial class M2M2CommandSerializer
    {
        /// <summary>
        /// The chip ids DriverClass reads from the ADPD's chip-id register, as the PPG-ECG view compares them:
        /// the ADPD4000 family reads 0xC0 (the transport's CHIP400x), the ADPD10x parts end in 0x16.
        /// </summary>
        public enum M2M2_ADPD_DEVICE_ID_ENUM_t : int
        {
            M2M2_SENSOR_ADPD105_DEVICE_ID = 0x0416,
            M2M2_SENSOR_ADPD4000_DEVICE_ID = 0xC0
        }

        /// <summary>
        /// Fields of the PPG application's configuration (LCFG) the views read and write: the ADPD chip id (0x08)
        /// and the HRM input rate (0x06: 25 or 50 Hz).
        /// </summary>
        public enum REG_CONFIG_ADDR_ENUM_t : byte
        {
            BOS_STAT_HRMINFREQ_REG_ADDR = 0x06,
            ADPD_CHIP_ID_REG_ADDR = 0x08
        }

        /// <summary>The items of the HRM input-rate box, in its order.</summary>
        public enum M2M2_SENSOR_ADPD_HRM_INPUT_RATE_ENUM_t
        {
            M2M2_SENSOR_ADPD_HRM_INPUT_RATE_25HZ = 0,
            M2M2_SENSOR_ADPD_HRM_INPUT_RATE_50HZ = 1
        }

        /// <summary>The items of the ECG type box, in its order.</summary>
        public enum ECG_Type
        {
            SPORT = 0,
            MONITOR = 1
        }

        /// <summary>
        /// The clients the PPG view addresses (cast to APPLICATION_TYPE): the physical sensors (the ADPD, whose
        /// register it reads) and the system (the PM, through which logging runs).
        /// </summary>
        public enum APPLICATION_CLIENT_TYPE
        {
            PHYSICAL_SENSORS = APPLICATION_TYPE.SENSORADPD_APPLICATION,
            SYSTEM = APPLICATION_TYPE.PM_APPLICATION
        }
    }
}
