/*
 * Defines only enumerations: explicit hexadecimal byte-sized codes for commands, status results
 * and applications, plus implicitly numbered sets for views, run state, calibration progress and
 * tool-strip entries. No methods or shared state live here, so meaning comes only from the code
 * that casts these values to and from numbers. Because most sets pin their values explicitly,
 * reordering members is harmless there but changing a number alters the wire or stored value.
 */
namespace WavetoolSoftware_Gen2.UDP
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly, unlike the public enums below;
    /// every value fits in one byte, from 0x00 to 0xFF.
    /// </summary>
    enum UDPCOMMANDS
    {
        /// <summary>
        /// Listed first but valued 0xFF, so default(UDPCOMMANDS) is READ (0x00), not GENERIC.
        /// </summary>
        GENERIC = 0xFF,
        // general commands
        READ              = 0x00,
        WRITE             = 0x01,
        PLAY              = 0x02,
        STOP              = 0x03,
        CLOCK_CALIBRATE   = 0x04,
        OFFSETS_CALIBRATE = 0x05,
        STREAM_RAWDATA    = 0x06,
        SEND_SEQUENCE_NUM = 0x07,
        GET_STATISTICS    = 0x08,
        SAVE_LOG          = 0x09,
        CONNECT           = 0x0A,
        DISCONNECT        = 0x0B,
        OPEN_VIEW         = 0x0C,
        LOAD_CONFIG       = 0x0D,
        LOCAL_LOG         = 0x0E,
        NAND_LOG          = 0x0F,
        SLOT_SELECT       = 0x10,
        UDP_TRANSFER      = 0x11,
        SOFTWARE_RESET    = 0x12,
        RESET_SLOT_SELECT = 0x13,
        CHANNEL_SELECT    = 0x16,
        USECASE_CHANGE    = 0x17,
        SEND_M2M2         = 0x18,
        REF_LOGFILENAME   = 0x19,
        GESTURE_EVENT     = 0x1A,
        LOG_REG_OPERATIONS = 0x1C,

        // ping - pong 
        PINGPONG = 0x7f,
        // simulation
        SIMULATION = 0xf1,
        //APP
        APP_SELECTION = 0x20,
        
        //File System 
        FS_LIST = 0x30,
        FS_RESET = 0x31,
        FS_CLEAR = 0x32,
        GET_NANDLOG = 0x33,

        DCB = 0x3A,
        MULTIVIEW_SETTING_SET = 0x40,
        HIGHLEVEL_SETTING_SET = 0x41,
        HIGHLEVEL_ADPD = 0x42,
        HIGHLEVEL_ADXL = 0x43,
        ACCESSIBILITY_STATUS = 0x44,
        MULTIVIEW_SETTING = 0x45,
        TESTING_MODE = 0x46,
        FILTER_SETTING = 0x47,
        STATS_WINDOW = 0x48,
    }

    /// <summary>
    /// Values are explicit and deliberately not in numeric order, so sorting or renumbering members
    /// would change decoded meanings; default(StatusByte) is PASS (0).
    /// </summary>
    public enum StatusByte
    {
        PASS                       = 0x00,
        FAIL                       = 0x01,
        FAIL_OFFSET_CALIB          = 0x02,
        FAIL_CLOCK_CALIB           = 0x03,
        /// <summary>
        /// Sits among the low values but is 0x1D, between FAIL_LOADCONFIG_PLAYMODE (0x1B) and
        /// FAIL_ALREADY_STREAM_ON (0x1E).
        /// </summary>
        FAIL_LED_CALIB             = 0x1D,
        FAIL_NOVIEW_AVAILABLE      = 0x04,
        FAIL_ALREADY_PLAY_STATE    = 0x05,
        FAIL_ALREADY_STOP_STATE    = 0x06,
        FAIL_NOT_IN_STOP_STATE     = 0x07,
        FAIL_RESET_MUST            = 0x08,
        FAIL_NOT_APPLICABLE        = 0x09,
        FAIL_INVALID_CMD           = 0x0A,
        FAIL_CONNECTION            = 0x0B,
        FAIL_OPENVIEW              = 0x0C,
        FAIL_LOADCONFIG            = 0x0D,
        FAIL_INVALID_PARAM         = 0x0E,
        FAIL_NOPLUGIN_AVAILABLE    = 0x0F,
        FAIL_NOVIEWPLUGIN_AVAILABLE= 0xA0,
        FAIL_NOCONFIGFILE          = 0xB0,
        FAIL_NOTCONNECTED          = 0xC0,
        PASS_CONFIGFILES           = 0xD0,
        FAIL_CONFIGFILES           = 0xE0,
        FAIL_READ_WRITE            = 0xF0,
        FAIL_DISCONNECTION = 0x1A,
        FAIL_LOADCONFIG_PLAYMODE   = 0x1B,
        FAIL_ALREADY_STREAM_ON     = 0x1E,
        FAIL_ALREADY_STREAM_OFF    = 0x1F,
        FAIL_NOCFGFILES_LOADED     = 0x2A,
        FAIL_ALREADY_LOGGING_ON    = 0x2B,
        FAIL_ALREADY_LOGGING_OFF   = 0x2C,
        FAIL_SLOT_NOT_ENABLED      = 0x2D,
        FAIL_SLOTSELECT_PLAYMODE   = 0x2E,
        FAIL_NORESET_PLAYMODE      = 0x2F,
        FAIL_NOTSUPPORTED          = 0x11,
        FAIL_CHANNELSELECT_PLAYMODE= 0x12,
        FAIL_CHANNEL_NOT_ENABLED   = 0x13,
    }

    /// <summary>
    /// Numbering starts at 0x01, so a zero value cast to this type matches no member.
    /// </summary>
    public enum APPLICATIONS
    {
        ADPD = 0x01,
        ADXL = 0x02,
        EDA = 0x03,
        SQI = 0x04,
        TEMP = 0x05,
        PPG = 0x06,
        ECG = 0x07,
        HRV = 0x08,
        BIA = 0x09
    }

    /// <summary>
    /// Implicit numbering gives ADPD4x00 = 0 through NONE = 4; inserting a member shifts every
    /// later value.
    /// </summary>
    public enum VIEWS
    {
        ADPD4x00,
        MULTIMODE,
        MULTIVIEW,
        ADPD1x8,
        NONE
    }

    public enum State
    {
        Stop,
        Pause,
        Play
    }

    /// <summary>
    /// This enum and the two calibration enums after it share the same order, so each maps Success
    /// = 0, InProgress = 1, Failure = 2.
    /// </summary>
    public enum OffsetCalibStatus
    {
        Success,
        InProgress,
        Failure
    }

    public enum ClockCalibStatus
    {
        Success,
        InProgress,
        Failure
    }

    public enum LedCalibStatus
    {
        Success,
        InProgress,
        Failure
    }

    public enum ToolStripControl
    {
        VIEW_LOG,
        NAND_LOG,
        UDP_TRANSFER,
    }

}
