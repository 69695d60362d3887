using System.Linq;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// Request codes are even and each response is the request plus one; 0x41 is not assigned here.
    /// </summary>
    enum SENSOR_SH_COMMAND
    {
        /// <summary>
        /// Lower bound only; not sent on the wire, and every real command code is above it.
        /// </summary>
        _M2M2_SENSOR_SH_COMMAND_LOWEST = 0x40, /* Lowest Bound (Internal Only,
                                                 not to use in communicaiton */
        M2M2_SENSOR_SH_COMMAND_CONFIG_OP_MODE_REQ = 0x42,		/* To configure device to operate in different modes, generally used in bootloader mode to set up parameters */
        M2M2_SENSOR_SH_COMMAND_CONFIG_OP_MODE_RESP = 0x43,		/* To configure device to operate in different modes, generally used in bootloader mode to set up parameters */
        M2M2_SENSOR_SH_COMMAND_BL_GET_OP_MODE_REQ = 0x44,		/* To retrieve device operating mode, used in bootloader mode */
        M2M2_SENSOR_SH_COMMAND_BL_GET_OP_MODE_RESP = 0x45,		/* To retrieve device operating mode, used in bootloader mode */
        M2M2_SENSOR_SH_COMMAND_BL_SET_MODE_REQ = 0x46,		/* To configure device to different operating modes, generally used in bootloader mode */
        M2M2_SENSOR_SH_COMMAND_BL_SET_MODE_RESP = 0x47,		/* To configure device to different operating modes, generally used in bootloader mode */
        M2M2_SENSOR_SH_COMMAND_BL_SET_NUM_PAGE_REQ = 0x48,  /* To configure total number of firmware upgrade image pages  */
        M2M2_SENSOR_SH_COMMAND_BL_SET_NUM_PAGE_RESP = 0x49,	/* To configure total number of firmware upgrade image pages  */
        M2M2_SENSOR_SH_COMMAND_BL_SET_IV_REQ = 0x4A,		/* To configure Initialization vector for encryption  */
        M2M2_SENSOR_SH_COMMAND_BL_SET_IV_RESP = 0x4B,		/* To configure Initialization vector for encryption  */
        M2M2_SENSOR_SH_COMMAND_BL_SET_AUTH_REQ = 0x4C,		/* To configure authentication data for authentication  */
        M2M2_SENSOR_SH_COMMAND_BL_SET_AUTH_RESP = 0x4D,		/* To configure authentication data for authentication  */
        M2M2_SENSOR_SH_COMMAND_BL_GET_PAGE_SZ_REQ = 0x4E,	/* To retrieve from bootloader what is the flash page size, used in bootloader mode */
        M2M2_SENSOR_SH_COMMAND_BL_GET_PAGE_SZ_RESP = 0x4F,	/* To retrieve from bootloader what is the flash page size, used in bootloader mode */
        M2M2_SENSOR_SH_COMMAND_BL_ERASE_FLASH_REQ = 0x50,	/* Bootloader erase flash bank request(s). This is erases firmware upgrade section */
        M2M2_SENSOR_SH_COMMAND_BL_ERASE_FLASH_RESP = 0x51,	/* Bootloader erase flash bank response(s). This is erases firmware upgrade section */
        M2M2_SENSOR_SH_COMMAND_DOWNLOAD_PAGE_INIT_REQ = 0x52,	/* Place device in firmware download loop, used in bootloader mode */
        M2M2_SENSOR_SH_COMMAND_DOWNLOAD_PAGE_INIT_RESP = 0x53,	/* Place device in firmware download loop, used in bootloader mode */
        M2M2_SENSOR_SH_COMMAND_DOWNLOAD_PAGE_START_REQ = 0x54,	/* To prepare device to receive next page of firmware, generally used in bootloader mode. This is erases firmware upgrade section */
        M2M2_SENSOR_SH_COMMAND_DOWNLOAD_PAGE_START_RESP = 0x55,	/* To prepare device to receive next page of firmware, generally used in bootloader mode */
        M2M2_SENSOR_SH_COMMAND_BL_GET_TEST_DATA_REQ = 0x56,		/* To retrieve secure channel session data, generally used in bootloader mode */
        M2M2_SENSOR_SH_COMMAND_BL_GET_TEST_DATA_RESP = 0x57,		/* To retrieve secure channel session data, generally used in bootloader mode */
        M2M2_SENSOR_SH_COMMAND_BL_EXIT_MODE_REQ = 0x58,		/* To instruct device to exit bootloader mode */
        M2M2_SENSOR_SH_COMMAND_BL_EXIT_MODE_RESP = 0x59,		/* To instruct device to exit bootloader mode */
    };

    /// <summary>
    /// Values are compared as raw numbers, so existing ones must not be renumbered; new states
    /// belong after 8.
    /// </summary>
    public enum LT_MODE4_STATE {
        LT_MODE4_STATE_STANDBY	            = 0,
        LT_MODE4_STATE_CONFIGURED  			= 1,
        LT_MODE4_STATE_LOG_ON     			= 2,
        LT_MODE4_STATE_LOG_OFF    			= 3,
        LT_MODE4_STATE_FS_MEMORY_FULL      	= 4,
        LT_MODE4_STATE_FS_MAX_FILE_COUNT  	= 5,
        LT_MODE4_STATE_SHIPMENT_MODE = 6,
        LT_MODE4_STATE_LOG_OFF_TOOL_CONNECTED = 7,
        LT_MODE4_STATE_LOG_DOWNLOAD = 8
    };

    /// <summary>
    /// These IDs start at 1 and are not the same numbering as SH_DEVICE_ENUM, even where names
    /// overlap.
    /// </summary>
    public enum SENSOR_SH_DEVICE_ID {
        M2M2_SENSOR_SH_MAX86178_DEVICE = 0x01,           /* MAX86178 sensor */
        M2M2_SENSOR_SH_ADXL367_DEVICE = 0x02,            /* ADXL367 sensor */
        M2M2_SENSOR_SH_MAX30208_DEVICE = 0x03,           /* MAX30208 sensor */
        M2M2_SENSOR_SH_ECG_DEVICE = 0x04,                /* ECG on MAX86178 */
    };

    public enum SENSOR_SH_CFG_ID {
        M2M2_SENSORHUB_RAW_MODE = 0,
        M2M2_SENSORHUB_ALGO_MODE = 1,
        M2M2_SENSORHUB_PPG_MODE = 2,
        M2M2_SENSORHUB_ADXL_MODE = 3,
        M2M2_SENSORHUB_ECG_MODE = 4,
        M2M2_SENSORHUB_BIOZ_MODE = 5,
        M2M2_SENSORHUB_AMA_MODE = 6,
    };

    public enum SENSOR_SH_SLOTMODE {
        M2M2_SENSOR_SH_SLOTMODE_DISABLED = 0x00,
        M2M2_SENSOR_SH_SLOTMODE_2CH_G = 0x01,
        M2M2_SENSOR_SH_SLOTMODE_2CH_R_IR = 0x02,
        M2M2_SENSOR_SH_SLOTMODE_2CH_G_R_IR = 0x03,
        M2M2_SENSOR_SH_SLOTMODE_RAW_PPG_ADXL = 0x04,
        M2M2_SENSOR_SH_SLOTMODE_ADXL = 0x05,
        M2M2_SENSOR_SH_SLOTMODE_SPO2 = 0x06,
        M2M2_SENSOR_SH_SLOTMODE_HRM = 0x07,
        M2M2_SENSOR_SH_SLOTMODE_SPO2_HRM = 0x08,
        M2M2_SENSOR_SH_SLOTMODE_PPG_ADXL_SPO2_HRM = 0x09,
    };

    public enum MAX86178_SOURCE {
        STREAM1 = 0x00,
        STREAM2 = 0x01,
        STREAM3 = 0x02,
    };

    /// <summary>
    /// Only the first member is fixed; the rest follow as 2, 3 and 4, so inserting a member shifts
    /// every later value.
    /// </summary>
    public enum SH_DEVICE_ENUM {
        SH_MAX86178_DEVICE = 0x01,
        SH_ADXL367_DEVICE,
        SH_SENSORHUB_DEVICE,
        MAX86178_ECG_DEVICE,
        // the MAX86178 high-level window's name
        SH_DEVICE_MAX86178 = SH_MAX86178_DEVICE,
    };

    /// <summary>
    /// Implicit values make ECG 0x31 and BIOZ 0x32; the order here sets the codes.
    /// </summary>
    public enum SH_MAX86178_DEVICE_ID_ENUM {
        SH_MAX86178_DEVICE_G_R_IR = 0x30,
        SH_MAX86178_DEVICE_ECG,
        SH_MAX86178_DEVICE_BIOZ,
    };

    public enum SH_ALGO_DEVICE_ID_ENUM
    {
        /// <summary>
        /// SH_AMA_ALGO_DEVICE takes the next value, 71.
        /// </summary>
        SH_WAS_ALGO_DEVICE_70 = 70,
        SH_AMA_ALGO_DEVICE    
    };

    /// <summary>
    /// The value matches the part number rather than a small index.
    /// </summary>
    public enum SH_ADXL367_DEVICE_ID_ENUM {
        SH_ADXL_DEVICE_367 = 367,
    };

    /// <summary>
    /// Order gives GREEN, RED, IR as 0, 1, 2, which differs from SH_STREAM_SOURCE, where IR is 1
    /// and RED is 2.
    /// </summary>
    public enum SH_MAX86178_SOURCE_ENUM{
        GREEN=0,
        RED,
        IR,
        STREAM_4,
        STREAM_5,
        STREAM_6,
    };

    /// <summary>
    /// Values run 0 to 3 in declared order; reordering changes the mode codes.
    /// </summary>
    public enum SH_MODE_ENUM{
        SH_APPLICATION_MODE = 0,
        SH_BOOTLOADER_MODE,
        SH_UNKNOWN_MODE,
        SH_ERROR_MODE,
    };

    public enum SH_SPO2_COEFF_TYPE{
        SENSORHUB_SPO2_COEFF_MLP=0,
        SENSORHUB_SPO2_COEFF_PTR,
    };

    /// <summary>
    /// Every member after the first is implicit, so positions are the codes: ADXL_STREAM is 6,
    /// ECG_STREAM 12, DEBUG_REG_STREAM 16. Add new streams only at the end.
    /// </summary>
    public enum SH_STREAM_SOURCE {
        MAX86178_STREAM_GREEN = 0x00,
        /// <summary>
        /// IR before RED here, the reverse of SH_MAX86178_SOURCE_ENUM, so the two cannot be cast
        /// into each other.
        /// </summary>
        MAX86178_STREAM_IR,
        MAX86178_STREAM_RED,
        MAX86178_STREAM_4,
        MAX86178_STREAM_5,
        MAX86178_STREAM_6,
        ADXL_STREAM,
        HRM_STREAM,
        SPO2_STREAM,
        MAX30208_TEMP_STREAM,
        REG_STREAM,
        RR_STREAM,
        ECG_STREAM,
        BIOZ_STREAM,
        AMA_STREAM,
        PR_STREAM,
        DEBUG_REG_STREAM,
    };
}
