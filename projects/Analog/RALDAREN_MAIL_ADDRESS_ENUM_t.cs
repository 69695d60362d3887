/*! RALDAREN_MAIL Address Defines */
public enum RALDAREN_MAIL_ADDRESS_ENUM_t
{
    RALDAREN_MAIL_ADDR_UNDEFINED = 0,
    /// <summary>
    /// Message routing addresses. Entries without an explicit value continue from the previous one,
    /// so reordering lines changes the numbers.
    /// </summary>
    RALDAREN_MAIL_ADDR_POST_OFFICE = 0xC000, /*!< M2m command address for message routing with postoffice */
    RALDAREN_MAIL_ADDR_EXTERNAL = 0xC001, /*!< M2m command address for External communication */

    RALDAREN_MAIL_ADDR_SENSOR_ADPD = 0xC101, /*!< M2m command address for Adpd sensor data */
    /// <summary>
    /// Implicitly 0xC102.
    /// </summary>
    RALDAREN_MAIL_ADDR_SENSOR_ADXL, /*!< M2m command address for ADXL sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_SQI = 0xC80C, /**< M2M2 command address to SQI sensor app */
    /// <summary>
    /// Equal to RALDAREN_MAIL_ADPD_GETSLOT_INFO. C# allows duplicate enum values, so converting
    /// 0xC110 back to a name can give either one.
    /// </summary>
    RALDAREN_MAIL_ADDR_SENSOR_ADPD4X00 = 0xC110, /*!< M2m command address for ADPD4x00 sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_AD7156 = 0xC80B,
    RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM = 0xC201, /*!< M2m stream address for Adpd sensor data */
    /// <summary>
    /// Continues the sequence: ADXL_STREAM is 0xC202 and AD7689_STREAM is 0xC203.
    /// </summary>
    RALDAREN_MAIL_ADDR_SENSOR_ADXL_STREAM, /*!< M2m stream address for Adxl sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_AD7689_STREAM, /*!< M2m stream address for AD7689 (Slot A) sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM1 = 0xC211, /*!< M2m command address for ADPD Configurable/FIFO sensor data */
    /// <summary>
    /// STREAM1 through STREAM12 are 0xC211 to 0xC21C. INTSTATUS is 0xC21D and SPO2_STREAM1 to
    /// SPO2_STREAM12 are 0xC21E to 0xC229.
    /// </summary>
    RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM2, /*!< M2m command address for ADPD Configurable/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM3, /*!< M2m command address for ADPD Configurable/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM4, /*!< M2m command address for ADPD Configurable/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM5, /*!< M2m command address for ADPD Configurable/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM6, /*!< M2m command address for ADPD Configurable/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM7, /*!< M2m command address for ADPD Configurable/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM8, /*!< M2m command address for ADPD Configurable/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM9, /*!< M2m command address for ADPD Configurable/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM10, /*!< M2m command address for ADPD Configurable/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM11, /*!< M2m command address for ADPD Configurable/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM12, /*!< M2m command address for ADPD Configurable/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_INTSTATUS, /*!< M2m command address for ADPD Configurable/FIFO sensor Interrupt status */
    RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM1, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM2, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM3, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM4, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM5, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM6, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM7, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM8, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM9, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM10, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM11, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM12, /*!< M2m command address for Multimode/FIFO sensor data */
    /// <summary>
    /// A separate block: MULTIMODE_STREAM0 to STREAM12 are 0xB000 to 0xB00C.
    /// </summary>
    RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE_STREAM0 = 0xB000, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE_STREAM1, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE_STREAM2, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE_STREAM3, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE_STREAM4, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE_STREAM5, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE_STREAM6, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE_STREAM7, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE_STREAM8, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE_STREAM9, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE_STREAM10, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE_STREAM11, /*!< M2m command address for Multimode/FIFO sensor data */
    RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE_STREAM12, /*!< M2m command address for Multimode/FIFO sensor data */

    RALDAREN_MAIL_ADPD_GETSLOT_INFO = 0xC110,	/*!< M2m command address for getting ADPD4x00 slot info */
    RALDAREN_MAIL_ADDR_MED_SQI_STREAM = 0xC80D, /*!< M2M2 stream address to SQI sensor app */
    RALDAREN_MAIL_ADDR_MED_PPG = 0xC300, /*!<Medical algo PPG address base */
    /// <summary>
    /// ECG is 0xC301 through SYNC_ADPD_ADXL at 0xC305, and the GET_ALGO_VENDOR_VERSION aliases
    /// below reuse these values.
    /// </summary>
    RALDAREN_MAIL_ADDR_MED_ECG, /*!<Medical algo ECG address */
    RALDAREN_MAIL_ADDR_MED_EDA, /*!<Medical algo EDA address */
    RALDAREN_MAIL_ADDR_MED_MC, /*!<Medical algo Motion class address */
    RALDAREN_MAIL_ADDR_MED_PED, /*!<Medical algo Pedometer address */
    RALDAREN_MAIL_ADDR_MED_SYNC_ADPD_ADXL, /*!<Medical algo Synchronization address - ADPD + ADXL */
    RALDAREN_MAIL_ADDR_MED_MD = 0xC810, /*!< M2M2 Medical algo MD address */
    RALDAREN_MAIL_ADDR_MED_SWO2 = 0xC812, /*!< M2M2 Medical SWO2 address base*/
    /// <summary>
    /// 0xC408 is also RALDAREN_MAIL_ADDR_MED_SPO2_STREAM, so the two names share one value.
    /// </summary>
    RALDAREN_MAIL_ADDR_MED_RR = 0xC408, /*!<  Medical algo RR Address */
    RALDAREN_MAIL_ADDR_MED_PPG_STREAM = 0xC400, /*!<Medical stream PPG address base */
    /// <summary>
    /// ECG_STREAM is 0xC401 through SYNC_ADPD_ADXL_STREAM at 0xC405, just below TEMP_STREAM at
    /// 0xC406.
    /// </summary>
    RALDAREN_MAIL_ADDR_MED_ECG_STREAM, /*!<Medical stream ECG address */
    RALDAREN_MAIL_ADDR_MED_EDA_STREAM, /*!<Medical stream EDA address */
    RALDAREN_MAIL_ADDR_MED_MC_STREAM, /*!<Medical stream Motion class address */
    RALDAREN_MAIL_ADDR_MED_PED_STREAM, /*!<Medical stream Pedometer address */
    RALDAREN_MAIL_ADDR_MED_SYNC_ADPD_ADXL_STREAM, /*!<Medical stream Synchronization address - ADPD + ADXL */
    RALDAREN_MAIL_ADDR_MED_BAT_STREAM = 0xC691, /*!< Medical stream battery address */
    RALDAREN_MAIL_ADDR_MED_TEMP_STREAM = 0xC406, /*!< Medical stream Temperature address */
    RALDAREN_MAIL_ADDR_MED_AD7156_STREAM = 0xC815, /*!< Medical stream address for encoded CTL */
    RALDAREN_MAIL_ADDR_MED_SPO2_STREAM = 0xC408, /*!< Medical stream SPO2 address */
    RALDAREN_MAIL_ADDR_SLOTC_TEMPERATURE_STREAM = 0xC818, /*!< Medical stream temperature slot C address */
    RALDAREN_MAIL_ADDR_SLOTJ_TEMPERATURE_STREAM = 0xC81F, /*!< Medical stream temperature slot J address */
    /// <summary>
    /// Slot K is 0xC820 and slot L is 0xC821, continuing from slot J at 0xC81F.
    /// </summary>
    RALDAREN_MAIL_ADDR_SLOTK_TEMPERATURE_STREAM, /*!< Medical stream temperature slot K address */
    RALDAREN_MAIL_ADDR_SLOTL_TEMPERATURE_STREAM, /*!< Medical stream temperature slot L address */

    RALDAREN_MAIL_ADDR_SYS_PM = 0xC500, /*!< M2M2 System Power Manager address */
    RALDAREN_MAIL_ADDR_SYS_FS, /*!<System Flash Write address */
    RALDAREN_MAIL_ADDR_SYS_LED_0, /*!<System LED address */
    RALDAREN_MAIL_ADDR_SYS_PS = 0xC580, /*!< M2M2 System Power Status address */
    RALDAREN_MAIL_ADDR_SYS_WDT = 0xC590, /**< M2M2 System WDT feed address */
    /// <summary>
    /// Aliases that share the medical algo base addresses, so they are equal to MED_PPG, MED_ECG
    /// and MED_PED.
    /// </summary>
    RALDAREN_MAIL_PPG_APP_CMD_GET_ALGO_VENDOR_VERSION = RALDAREN_MAIL_ADDR_MED_PPG,
    RALDAREN_MAIL_ECG_APP_CMD_GET_ALGO_VENDOR_VERSION = RALDAREN_MAIL_ADDR_MED_ECG,
    RALDAREN_MAIL_PED_APP_CMD_GET_ALGO_VENDOR_VERSION = RALDAREN_MAIL_ADDR_MED_PED,

    RALDAREN_MAIL_ADDR_SYS_PM_STREAM = 0xC600, /*!< M2M2 System PM stream address */
    RALDAREN_MAIL_ADDR_SYS_FS_STREAM, /*!<System FS stream address */
    RALDAREN_MAIL_ADDR_SYS_LED_0_STREAM, /*!<System LED stream address */
    RALDAREN_MAIL_ADDR_SYS_PS_STREAM = 0xC680, /*!< M2M2 System PS stream address */
    RALDAREN_MAIL_ADDR_SYS_WDT_STREAM = 0xC690, /**< M2M2 System WDT stream address */
    RALDAREN_MAIL_ADDR_SYS_AGC_STREAM = 0xC6B0, /*!<System Adaptive AGC stream address */
    RALDAREN_MAIL_ADDR_SYS_STATIC_AGC_STREAM = 0xC6B1, /*!<System Adaptive AGC stream address */
    RALDAREN_MAIL_ADDR_SYS_HRV_STREAM = 0xC6C0, /*!<System cvHRV stream address */
    RALDAREN_MAIL_ADDR_SYS_BCM_STREAM = 0xC407, /*!<System Body Composition stream address */
    RALDAREN_MAIL_ADDR_SYS_BIAALGO_STREAM = 0xC814, /*!< M2m stream address for BIA sensor algo */
    RALDAREN_MAIL_ADDR_APP_DROID = 0xC700, /*!<Application Address for Android App */
    /// <summary>
    /// The app addresses continue up to CLI at 0xC705; the stream equivalents start at 0xC800 and
    /// continue up to 0xC805.
    /// </summary>
    RALDAREN_MAIL_ADDR_APP_IOS, /*!<Application Address for iOS App */
    RALDAREN_MAIL_ADDR_APP_VS, /*!<Application Address for VS Sensor App */
    RALDAREN_MAIL_ADDR_APP_WT, /*!<Application Address for Wrist temp App */
    RALDAREN_MAIL_ADDR_APP_NFE, /*!<Application Address for NFE App */
    RALDAREN_MAIL_ADDR_APP_CLI, /*!< Application Address for CLI */
    RALDAREN_MAIL_ADDR_APP_DROID_STREAM = 0xC800, /*!<Application Stream Address for Android App */
    RALDAREN_MAIL_ADDR_APP_IOS_STREAM, /*!<Application Stream Address for iOS App */
    RALDAREN_MAIL_ADDR_APP_VS_STREAM, /*!<Application Stream Address for VS App */
    RALDAREN_MAIL_ADDR_APP_WT_STREAM, /*!<Application Stream Address for Wrist Temp App */
    RALDAREN_MAIL_ADDR_APP_NFE_STREAM, /*!<Application Stream Address for NFE App */
    RALDAREN_MAIL_ADDR_APP_CLI_STREAM, /*!< Application Stream Address for CLI */
    RALDAREN_MAIL_ADDR_SYS_MD_STREAM = 0xC811, /*!< M2M2 MD Stream address */
    RALDAREN_MAIL_ADDR_SYS_SWO2_STREAM = 0xC813, /*!< M2M2 Stream SWO2stream address*/

    RALDAREN_MAIL_ADDR_MED_RR_STREAM = 0xC409, /*!< RR stream address */
    /// <summary>
    /// All bits of a 16-bit address are set.
    /// </summary>
    RALDAREN_MAIL_ADDR_GLOBAL = 0xFFFF,
    RALDAREN_MAIL_ADDR_WTLOG = 0xD100, /*!< WT Log Message address */
    RALDAREN_MAIL_ADDR_LOG_FILE = 0xD200, /*!< Log File Message address */
    RALDAREN_MAIL_ADDR_ECGLOG = 0xD300, /*!< ECG Log Message address */
    RALDAREN_MAIL_ADDR_ECGLOG_FILE = 0xD400, /*!< ECG Log File Message address */
    RALDAREN_MAIL_ADDR_ADPDCLWTLOG = 0xD500, /*!< ADPDCL WT Log Message address */
    RALDAREN_MAIL_ADDR_MATH_OP_LOG = 0xD700, /*!< Operation-Based Math Log Message address */
    RALDAREN_MAIL_ADDR_STATS_OFFSET_LOG = 0xD900, /*!< Mean/Median-Based Offset Log Message address */
    RALDAREN_MAIL_ADDR_Q_OFFSET_LOG = 0xDB00, /*!< Q-factor-Based Offset Log Message address */
    RALDAREN_MAIL_ADDR_Q_OFFSET_ADPDCL_LOG = 0xDD00, /*!< ADPDCL Q-factor-Based Offset Log Message address */
    RALDAREN_MAIL_ADDR_MATH_OP_LOG_MULTISLOT = 0xE100, /*!< Operation-Based Math Log message address for multislot */
    RALDAREN_MAIL_ADDR_EFUSE_LOG = 0xE300, /*!<Configuration Log Message (include EFuse Info) */

}
