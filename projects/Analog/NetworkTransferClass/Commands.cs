/*
 * Defines the numeric codes shared across this namespace as plain enumerations: command, stream
 * and file-system status results, chip, sensor and stream identifiers, slot modes, data rates and
 * alert messages. There are no methods and no state; each enum only fixes the integer behind each
 * name. Any code that casts between these enums and raw integers therefore depends on these exact
 * numbers. Most members carry explicit values, so reordering them changes nothing, but
 * SENSOR_AD5940_DATARATE and SYS_ALERT_MESSAGE are numbered implicitly by position. Several enums
 * start at 1 or higher, so their default value 0 matches no named member.
 */
namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// Values run without gaps from 0 to 13, so default(APP_COMMON_STATUS) is APP_COMMON_STATUS_OK.
    /// A cast from an integer above 13 still compiles and yields an unnamed value.
    /// </summary>
    public enum APP_COMMON_STATUS
    {
        APP_COMMON_STATUS_OK = 0,
        APP_COMMON_STATUS_ERROR = 1,
        APP_COMMON_STATUS_STREAM_STARTED = 2,
        APP_COMMON_STATUS_STREAM_STOPPED = 3,
        APP_COMMON_STATUS_STREAM_IN_PROGRESS = 4,
        APP_COMMON_STATUS_STREAM_DEACTIVATED = 5,
        APP_COMMON_STATUS_STREAM_COUNT_DECREMENT = 6,
        APP_COMMON_STATUS_STREAM_NOT_STARTED = 7,
        APP_COMMON_STATUS_STREAM_NOT_STOPPED = 8,
        APP_COMMON_STATUS_SUBSCRIBER_ADDED = 9,
        APP_COMMON_STATUS_SUBSCRIBER_REMOVED = 10,
        APP_COMMON_STATUS_SUBSCRIBER_COUNT_DECREMENT = 11,
        APP_COMMON_STATUS_STREAM_NOT_STARTED_BATTERY_LOW = 12,
        APP_COMMON_STATUS_SUBSCRIBER_ADDED_NOT_STARTED_BATTERY_LOW = 13
    }

    /// <summary>
    /// The values are sparse (0, 1, 4, 17, 20), so an integer such as 2 casts without error but
    /// names no mode. Enum.IsDefined tells the named values apart from the rest.
    /// </summary>
    public enum ADPD_SLOT_MODE_ENUM
    {
        SLOTMODE_DISABLED = 0,
        SLOTMODE_4CH_16b = 1,
        SLOTMODE_4CH_32b = 4,
        /// <summary>
        /// 0x11 is hex for 17, while its neighbours are written in decimal.
        /// </summary>
        SLOTMODE_SUM16b = 0x11,
        SLOTMODE_SUM32b = 20
    }

    /// <summary>
    /// STREAM1 to STREAM12 take 1 to 12 and ADPD_INTERRUPT_STREAM takes 13. Each ADPD4k_STREAMn
    /// then takes n + 13, so ADPD4k_STREAM1 is 14 and ADPD4k_STREAM12 is 25.
    /// </summary>
    public enum ADPD4XXX_SOURCE : int
    {
        STREAM1 = 1,
        STREAM2 = 2,
        STREAM3 = 3,
        STREAM4 = 4,
        STREAM5 = 5,
        STREAM6 = 6,
        STREAM7 = 7,
        STREAM8 = 8,
        STREAM9 = 9,
        STREAM10 = 10,
        STREAM11 = 11,
        STREAM12 = 12,
        ADPD_INTERRUPT_STREAM = 13,
        ADPD4k_STREAM1 = 14,
        ADPD4k_STREAM2 = 15,
        ADPD4k_STREAM3 = 16,
        ADPD4k_STREAM4 = 17,
        ADPD4k_STREAM5 = 18,
        ADPD4k_STREAM6 = 19,
        ADPD4k_STREAM7 = 20,
        ADPD4k_STREAM8 = 21,
        ADPD4k_STREAM9 = 22,
        ADPD4k_STREAM10 = 23,
        ADPD4k_STREAM11 = 24,
        ADPD4k_STREAM12 = 25,
    }

    /// <summary>
    /// The members hold 0 to 3 in order, so the default value is DCB_APPLICATION_LCFG_ENABLE.
    /// </summary>
    public enum DCB_DATA_FLAG
    {
        DCB_APPLICATION_LCFG_ENABLE = 0,
        DCB_APPLICATION_DCFG_ENABLE = 1,
        DCB_MAX_APPLICATION_BLOCK_IDX = 2,
        DCB_APPLICATION_INVALID = 3
    }

    /// <summary>
    /// Codes start at 64 rather than 0 and run without gaps to 89, then jump to 255. FS_STATUS_OK
    /// is 65, so default(FSSTATUS), which is 0, names no member at all.
    /// </summary>
    public enum FSSTATUS
    {
        FS_SYS_ERR_LOWEST = 64,
        FS_STATUS_OK = 65,
        FS_STATUS_ERROR = 66,
        FS_END_OF_FILE = 67,
        FS_END_OF_DIR = 68,
        FS_ERR_INVALID = 69,
        FS_ERR_ARGS = 70,
        FS_ERR_FORMAT = 71,
        FS_ERR_MEMORY_FULL = 72,
        FS_ERR_LOG_FORCE_STOPPED = 73,
        FS_ERR_MAX_FILE_COUNT = 74,
        FS_CONFIG_FILE_FOUND = 75,
        FS_CONFIG_FILE_NOT_FOUND = 76,
        FS_STATUS_LOGGING_STOPPED = 77,
        FS_STATUS_LOGGING_IN_PROGRESS = 78,
        FS_STATUS_LOGGING_ERROR = 79,
        FS_STATUS_LOGGING_NOT_STARTED = 80,
        FS_ERR_BATTERY_LOW = 81,
        FS_ERR_POWER_STATE_SHUTDOWN = 82,
        FS_ERR_CONFIG_FILE_POSITION = 83,
        FS_STATUS_BLOCKS_WRITE_ERROR = 84,
        FS_NO_FILE_TO_APPEND = 85,
        FS_STREAM_ONGOING = 86,
        FS_STREAM_INVALID_TOOL = 87,
        FS_SUB_FAILED_BATTERY_LOW = 88,
        FS_CMD_SUBSCRIBER_ADDED = 89,
        /// <summary>
        /// 255 is the largest value an unsigned byte can hold. It is the only gap in the series,
        /// leaving 90 to 254 unnamed.
        /// </summary>
        FS_ERR_NOT_CHKD = 255
    }

    /// <summary>
    /// Although the literals mix decimal and hex, the values form one unbroken run from 0 to 32.
    /// For example, 0x10 is 16, 20 follows 0x13 (19), 30 follows 0x1d (29) and 0x20 is 32. The
    /// default value, 0, is OPERATION_NOT_SUPPORTED_FOR_THIS_DEVICE.
    /// </summary>
    public enum L2_COMMAND_STATUS
    {
        OPERATION_NOT_SUPPORTED_FOR_THIS_DEVICE = 0,
        UNKNOWN_DEVICE = 1,
        LOAD_CFG_FAILED = 2,
        CLOCK_CALIBRATE_FAILED = 3,
        SET_SLOT_FAILED = 4,
        SUBSCRIBE_FAILED = 5,
        SUBSCRIBED = 6,
        STREAM_START_FAILED = 7,
        STREAM_STARTED = 8,
        STREAM_STOP_FAILED = 9,
        STREAM_STOPPED = 10,
        UNSUBSCRIBE_FAILED = 11,
        UNSUBSCRIBED = 12,
        PPG_LOAD_LCFG_FAILED = 13,
        LCFG_WRITE_FAILED = 14,
        AD7689_START_FAILED = 15,
        AD7689_STOP_FAILED = 0x10,
        AD5940_START_FAILED = 0x11,
        AD5940_STOP_FAILED = 0x12,
        SET_FREQ_FAILED = 0x13,
        FS_SUBSCRIBE_FAILED = 20,
        FS_UNSUBSCRIBE_FAILED = 0x15,
        FS_STATUS_ERROR = 0x16,
        APP_COMMON_ERROR = 0x17,
        FS_ERR_INVALID = 0x18,
        FS_ERR_CONFIG_FILE_POSITION = 0x19,
        FS_ERR_MAX_FILE_COUNT = 0x1a,
        LOGGING_NOT_STARTED = 0x1b,
        LOGGING_STARTED = 0x1c,
        LOGGING_STOPPED = 0x1d,
        FILE_NOT_CLOSED = 30,
        FILE_NOT_OPENED = 0x1f,
        STREAM_IN_PROGRESS = 0x20
    }

    /// <summary>
    /// Numbering starts at 1, so default(PM_SYS_CHIP_ID_ENUM) is 0 and names no chip.
    /// </summary>
    public enum PM_SYS_CHIP_ID_ENUM
    {
        PM_SYS_ADXL362 = 1,
        PM_SYS_ADPD4K = 2,
        PM_SYS_ADP5360 = 3,
        PM_SYS_AD5940 = 4,
        PM_SYS_NAND_FLASH = 5,
        PM_SYS_AD7156 = 6
    }

    /// <summary>
    /// The values run 0 to 2 in order, and PM_SYS_DG2502_8233_SW is the default value.
    /// </summary>
    public enum PM_SYS_DG2502_SELECT_ENUM
    {
        PM_SYS_DG2502_8233_SW = 0,
        PM_SYS_DG2502_5940_SW = 1,
        PM_SYS_DG2502_4K_SW = 2
    }

    /// <summary>
    /// The values are 1 to 12 with no zero member, the same numbering as PSMID, TEMPERATURE_SOURCE
    /// and the first twelve ADPD4XXX_SOURCE members. An integer cast between any of these keeps the
    /// stream number.
    /// </summary>
    public enum PSM_SOURCE_STREAM_ENUM
    {
        PSM_SENSOR_STREAM1 = 1,
        PSM_SENSOR_STREAM2 = 2,
        PSM_SENSOR_STREAM3 = 3,
        PSM_SENSOR_STREAM4 = 4,
        PSM_SENSOR_STREAM5 = 5,
        PSM_SENSOR_STREAM6 = 6,
        PSM_SENSOR_STREAM7 = 7,
        PSM_SENSOR_STREAM8 = 8,
        PSM_SENSOR_STREAM9 = 9,
        PSM_SENSOR_STREAM10 = 10,
        PSM_SENSOR_STREAM11 = 11,
        PSM_SENSOR_STREAM12 = 12,
    }
    /// <summary>
    /// A single zero-based list of 56 streams (0 to 55) whose numbered blocks follow fixed offsets.
    /// ADPDn_STREAM is n + 15, TEMPn_STREAM is n + 28 and ADPD4k_STREAMn is n + 43.
    /// </summary>
    public enum fs_ENUM_STREAM : int
    {
        ADPD_Stream = 0,
        ADXL_Stream = 1,
        PPG_Stream = 2,
        SYNCPPG_Stream = 3,
        ECG_Stream = 4,
        EDA_Stream = 5,
        TEMPERATURE_Stream = 6,
        PEDOMETER_Stream = 7,
        BIA_Stream = 8,
        BIA_ALGO_Stream = 9,
        HRV_Stream = 10,
        BATTERY_Stream = 11,
        STATIC_AGC_Stream = 12,
        DYNAMIC_AGC_Stream = 13,
        SQI_Stream = 14,
        AD7156_Stream = 15,
        ADPD1_STREAM = 16,
        ADPD2_STREAM = 17,
        ADPD3_STREAM = 18,
        ADPD4_STREAM = 19,
        ADPD5_STREAM = 20,
        ADPD6_STREAM = 21,
        ADPD7_STREAM = 22,
        ADPD8_STREAM = 23,
        ADPD9_STREAM = 24,
        ADPD10_STREAM = 25,
        ADPD11_STREAM = 26,
        ADPD12_STREAM = 27,
        ADPD_OPTIONAL_STREAM = 28,
        TEMP1_STREAM = 29,
        TEMP2_STREAM = 30,
        TEMP3_STREAM = 31,
        TEMP4_STREAM = 32,
        TEMP5_STREAM = 33,
        TEMP6_STREAM = 34,
        TEMP7_STREAM = 35,
        TEMP8_STREAM = 36,
        TEMP9_STREAM = 37,
        TEMP10_STREAM = 38,
        TEMP11_STREAM = 39,
        TEMP12_STREAM = 40,
        SWO2_STREAM = 41,
        MD_STREAM = 42,
        RR_STREAM = 43,
        /// <summary>
        /// These names also appear in ADPD4XXX_SOURCE but with different values: ADPD4k_STREAM1 is
        /// 44 here and 14 there. A direct integer cast of ADPD4XXX_SOURCE.ADPD4k_STREAM1 into this
        /// enum lands on SQI_Stream (14).
        /// </summary>
        ADPD4k_STREAM1 = 44,
        ADPD4k_STREAM2 = 45,
        ADPD4k_STREAM3 = 46,
        ADPD4k_STREAM4 = 47,
        ADPD4k_STREAM5 = 48,
        ADPD4k_STREAM6 = 49,
        ADPD4k_STREAM7 = 50,
        ADPD4k_STREAM8 = 51,
        ADPD4k_STREAM9 = 52,
        ADPD4k_STREAM10 = 53,
        ADPD4k_STREAM11 = 54,
        ADPD4k_STREAM12 = 55,
    }

    /// <summary>
    /// PSM1 to PSM12 equal 1 to 12 with no zero member, so default(PSMID) names nothing.
    /// </summary>
    public enum PSMID : int
    {
        PSM1 = 1,
        PSM2 = 2,
        PSM3 = 3,
        PSM4 = 4,
        PSM5 = 5,
        PSM6 = 6,
        PSM7 = 7,
        PSM8 = 8,
        PSM9 = 9,
        PSM10 = 10,
        PSM11 = 11,
        PSM12 = 12,
    }

    /// <summary>
    /// The values run 0 to 4, and SDK_OK, at 0, is the default value.
    /// </summary>
    public enum SDKStatus : int
    {
        SDK_OK = 0,
        SDK_ERR = 1,
        SDK_ERR_INVALID = 2,
        SDK_DEVICE_ERR = 3,
        SDK_PACKET_TIMEOUT = 4
    }

    /// <summary>
    /// Twenty-two members are numbered 0 to 21 without gaps, and PM at 0 is the default.
    /// </summary>
    public enum Sensors
    {
        PM = 0,
        ADXL = 1,
        ADPD = 2,
        ADPD4000 = 3,
        PPG = 4,
        SYNCPPG = 5,
        ECG = 6,
        EDA = 7,
        AD5940 = 8,
        TEMPERATURE = 9,
        BIA = 10,
        PEDOMETER = 11,
        AGC = 12,
        HRV = 13,
        AD7689 = 14,
        SQI = 15,
        LOW_TOUCH = 16,
        NANDFLASH = 17,
        USER_CONFIG_0 = 18,
        AD7156 = 19,
        GEN_BLOCK = 20,
        ADP5360 = 21
    }

    /// <summary>
    /// The values run 0 to 9 without gaps. Only value 0 reports success, and each named value from
    /// 1 to 8 is an error status.
    /// </summary>
    public enum UICR_CUST_REG_ACCESS_STATUS
    {
        PM_UICR_CUST_REG_ACCESS_STATUS_OK = 0,
        PM_UICR_CUST_REG_ACCESS_STATUS_ERROR = 1,
        PM_UICR_CUST_REG_ACCESS_STATUS_ERROR_NULL_PTR = 2,
        PM_UICR_CUST_REG_ACCESS_STATUS_ERROR_LOGGING_IN_PROGRESS = 3,
        PM_UICR_CUST_REG_ACCESS_STATUS_ERROR_LOW_BATT = 4,
        PM_UICR_CUST_REG_ACCESS_STATUS_ERROR_ALREADY_WRITTEN = 5,
        PM_UICR_CUST_REG_ACCESS_STATUS_ERROR_NOTHING_WRITTEN = 6,
        PM_UICR_CUST_REG_ACCESS_STATUS_ERROR_ARGS = 7,
        PM_UICR_CUST_REG_ACCESS_STATUS_ERROR_CRC_MISMATCH = 8,
        /// <summary>
        /// At 9 it is one above the last error code,
        /// PM_UICR_CUST_REG_ACCESS_STATUS_ERROR_CRC_MISMATCH (8).
        /// </summary>
        PM__UICR_CUST_REG_ACCESS_STATUS_ENUM_t__UICR_CUST_REG_ACCESS_STATUS_STATUS_HIGHEST = 9
    }
    #region SDK enums
    /// <summary>
    /// SDK_PLATFORM list all the platform are being used for communication with device
    /// </summary> 
    public enum SDK_PLATFORM
    {
        /// <summary>
        /// UART takes 0, so it is the default value of SDK_PLATFORM.
        /// </summary>
        UART = 0x00, /* Physical Layer - UART*/
        BLE = 0x01, /* Physical Layer - BLE*/
    }

    /// <summary>
    /// SENSOR_ADPD_DEVICE_ID
    /// </summary>
    public enum SENSOR_ADPD_DEVICE_ID
    {
        /// <summary>
        /// IDs 0x02 to 0x0B run without gaps, then jump to 0x28 (40) for the last member. Since
        /// 0x00 and 0x01 are not named, the default value names no device.
        /// </summary>
        ADPD_DEVICE_107 = 0x02,            /* ADPD107 */
        ADPD_DEVICE_185 = 0x03,            /* ADPD185 */
        ADPD_DEVICE_ECG_PPG_185 = 0x04,    /* ADPD185 ECG PPG */
        ADPD_DEVICE_ECG_185 = 0x05,        /* ADPD185 ECG */
        ADPD_DEVICE_105 = 0x06,            /* ADPD105 */
        ADPD_DEVICE_188 = 0x07,            /* ADPD188 */
        ADPD_DEVICE_108 = 0x08,            /* ADPD108 */
        ADPD_DEVICE_188F = 0x09,           /* ADPD188F */
        ADPD_DEVICE_ECG_PPG_188 = 0x0A, /* ADPD188 ECG PPG */
        ADPD_DEVICE_ECG_188 = 0x0B,        /* ADPD188 ECG */
        ADPDCL_DEVICE_4000 = 0x28, /* ADPD4000 */
    }

    /// <summary>
    /// SENSOR_PPG_LCFG_ID
    /// </summary>
    public enum SENSOR_PPG_LCFG_ID
    {
        /// <summary>
        /// These five values are not in ascending order: 0x6B (107), 0xB9 (185), 0x6C (108), 0xBC
        /// (188) and 0x28 (40).
        /// </summary>
        PPG_LCFG_ID_ADPD107 = 0x6B, /* ADPD107 */
        PPG_LCFG_ID_ADPD185 = 0xB9, /* ADPD185 */
        PPG_LCFG_ID_ADPD108 = 0x6C, /* ADPD108 */
        PPG_LCFG_ID_ADPD188 = 0xBC, /* ADPD188 */
        /// <summary>
        /// 0x28 is the same number as SENSOR_ADPD_DEVICE_ID.ADPDCL_DEVICE_4000, so an integer cast
        /// between the two enums maps these two members onto each other. No other pair across the
        /// two enums shares a value.
        /// </summary>
        PPG_LCFG_ID_ADPD4000 = 0x28, /* ADPD4000 */
    }
    /// <summary>
    /// SENSOR_AD5940_DATARATE
    /// </summary>
    public enum SENSOR_AD5940_DATARATE
    {
        /// <summary>
        /// Members carry no explicit values, so each holds its position rather than its rate:
        /// DATARATE_25 is 0 and DATARATE_500 is 4. Inserting a new rate in the middle shifts every
        /// later value.
        /// </summary>
        SENSOR_AD5940_DATARATE_25,          /* AD5940 25Hz Data rate*/
        SENSOR_AD5940_DATARATE_50,          /* AD5940 50Hz Data rate */
        SENSOR_AD5940_DATARATE_100,         /* AD5940 100Hz Data rate */
        SENSOR_AD5940_DATARATE_200,         /* AD5940 200Hz Data rate*/
        SENSOR_AD5940_DATARATE_500,         /*AD5940 500Hz Data rate */
    }

    /// <summary>
    /// Numbered implicitly from 0 in declaration order: BATTERY_LEVEL_LOW is 0,
    /// USER_CONFIG_LOG_ENABLED (after the block comment) is 3 and FS_MEMORY_FULL is 16. Adding or
    /// removing a member shifts the value of every member after it.
    /// </summary>
    public enum SYS_ALERT_MESSAGE
    {
        COMMON_ALARM_STATUS_BATTERY_LEVEL_LOW,
        COMMON_ALARM_STATUS_BATTERY_LEVEL_CRITICAL,
        COMMON_ALARM_STATUS_BATTERY_LEVEL_FULL,
        /* Low Touch Status Codes */
        COMMON_ALARM_STATUS_USER_CONFIG_LOG_ENABLED,
        COMMON_ALARM_STATUS_ENABLE_USER_CONFIG_LOG_FAILED,
        COMMON_ALARM_STATUS_USER_CONFIG_LOG_DISABLED,
        COMMON_ALARM_STATUS_DISABLE_USER_CONFIG_LOG_FAILED,
        COMMON_ALARM_STATUS_DCB_CONFIG_LOG_ENABLED,
        COMMON_ALARM_STATUS_ENABLE_DCB_CONFIG_LOG_FAILED,
        COMMON_ALARM_STATUS_DCB_CONFIG_LOG_DISABLED,
        COMMON_ALARM_STATUS_DISABLE_DCB_CONFIG_LOG_FAILED,
        COMMON_ALARM_STATUS_LOW_TOUCH_LOGGING_ALREADY_STARTED,
        COMMON_ALARM_STATUS_CONFIG_FILE_NOT_FOUND,
        COMMON_ALARM_STATUS_CONFIG_FILE_READ_ERR,
        COMMON_ALARM_STATUS_LOW_TOUCH_MEMORY_FULL_ERR,
        COMMON_ALARM_STATUS_LOW_TOUCH_MAX_FILE_ERR,
        COMMON_ALARM_STATUS_FS_MEMORY_FULL,
        COMMON_ALARM_STATUS_FS_LOG_STOP_BATTERY_CRITICAL,
        COMMON_ALARM_STATUS_FS_LOG_DOWNLOAD_STOP_BATTERY_CRITICAL,
        COMMON_ALARM_STATUS_FS_PWR_STATE_SHUTDOWN,
        COMMON_ALARM_STATUS_BLE_PKT_MISS,
        COMMON_ALARM_STATUS_FS_FILE_CLOSE_ERROR,
        COMMON_ALARM_STATUS_FS_FILE_WRITE_ERROR,
        /// <summary>
        /// The last member holds 23.
        /// </summary>
        RALDAREN_SDK_PACKET_TIMED_OUT
    }
    /// <summary>
    /// Temperature -  sensor list
    /// IMPORTANT - PLEASE ADD THE STREAM NUMBER BASED ON ORDER
    /// </summary>
    public enum TEMPERATURE_SOURCE
    {
        /// <summary>
        /// Each value equals its position in the list, 1 to 12, as the summary asks.
        /// default(TEMPERATURE_SOURCE) is 0 and names no stream.
        /// </summary>
        TEMP_STREAM1 = 1,
        TEMP_STREAM2 = 2,
        TEMP_STREAM3 = 3,
        TEMP_STREAM4 = 4,
        TEMP_STREAM5 = 5,
        TEMP_STREAM6 = 6,
        TEMP_STREAM7 = 7,
        TEMP_STREAM8 = 8,
        TEMP_STREAM9 = 9,
        TEMP_STREAM10 = 10,
        TEMP_STREAM11 = 11,
        TEMP_STREAM12 = 12
    }
    #endregion SDK enums
}
