/*
 * Builds and parses the byte payloads of M2M2 packets through one shared M2M2CommandSerializer
 * object whose public fields serve as the inputs and outputs of each call. header() and
 * serialize_Header() turn src, dest, length and checksum into eight big-endian bytes, and
 * deserialize_Header() reads them back. get_cmd_status() stores the command and status bytes that
 * the later serialize_ methods branch on. Each serialize_ method picks its layout from m_command
 * or command, and several also from dest, ApplicationType or the HRV and AGC flags, so those
 * fields must be set before the call. The deserialize_ methods fill fields and static arrays
 * instead of returning values, and they log their failures rather than rethrow them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Analog.NetworkTransferClass;

namespace Analog.NetworkTransferClass
{
    public partial class M2M2CommandSerializer
    {
        /// <summary>
        /// Members without an initializer are numbered from 0 in order, so PPG_APPLICATION is 0 and
        /// each later unassigned member is one more than the member before it. Inserting a member
        /// into that run shifts the value of every member after it. Every member from
        /// PPG_CFG_APPLICATION on has an explicit initializer that names an earlier member, so
        /// those names compare equal to it, and ToString on a shared value may return any of its
        /// names. A new member with no initializer placed after the aliases would take an alias's
        /// value plus one and collide with an existing member: after APP_AD7156 it would equal
        /// GEN_BLOCK_APPLICATION.
        /// </summary>
        public enum APPLICATION_TYPE { PPG_APPLICATION, SENSORADPD_APPLICATION, SENSORADPDCL_APPLICATION, SENSORADXL_APPLICATION, SENSOREDA_APPLICATION, SYNC_DATA_ADXL_APPLICATION, PM_APPLICATION, PS_APPLICATION, SENSORECG_APPLICATION, FILESYSTEM_APPLICATION, SENSORSMOKE_APPLICATION, PPG_ECG_APPLICATION, ECG_EDA_APPLICATION, AD7689_APPLICATION, AD5940_APPLICATION, LONG_RANGE_PROXIMITY, AGC_APPLICATION, STATIC_AGC_APPLICATION, ADP_APPLICATION, TEMPERATURE_APPLICATION, PEDO_APPLICATION, HRV_APPLICATION, BCM_APPLICATION, BCM_ALGO_APPLICATION, SENSORSPO2_APPLICATION, SENSORSWO2_APPLICATION, MULTIVIEW_APPLICATION, LOWTOUCH_APPLICATION, SQI_APPLICATION, MD_APPLICATION, RR_APPLICATION, USER0_CONFIG_APPLICATION, AD7156_APPLICATION, GEN_BLOCK_APPLICATION, ADP5360_APPLICATION, NONE, STANDALONE, Coolidge, GESTURE, HRM_APPLICATION, MAX30208_TEMPERATURE_APPLICATION, MAX86178_APPLICATION, SENSORADXL367_APPLICATION, SENSORBIOZ_APPLICATION, SENSOR_AMA_APPLICATION, SH_DEBUG_REG_APPLICATION, SH_ECG_APPLICATION, SH_PR_APPLICATION, SH_REG_APPLICATION, SH_RR_APPLICATION, SPO2_APPLICATION,
            // the ECG view's: its ECG play/stop pass and the system application of its register reads
            ECG, APP_ID_SYSTEM_APP,
            // the AD7689 view's board-logging subscriptions of its ADPD streams
            ADPD_185_APP, ADPD_107_APP, ADPD_2x7_APP,
            // the application names the VSM_Tool main window sets (the watch firmware's applications)
            BIO_APP, BOOTLOADER_APP, HRS_APP, AD5940_WEARABLE_APP, DATA_LOGGER_APPLICATION,
            // the Wavetool_Software main window's (the older firmware's: the glance, off-mode, generic, analog, OptRhythm,
            // streaming, memory-access, bridge and register-set applications)
            APP_GLANCE, OFF_MODE_PS_APPLICATION, GENERIC_APPLICATION, ANALOG_APP, M2M2_APP_TYPE_OPTRHYTHM, M2M2_APP_TYPE_OPTRHYTHM_GEN2,
            M2M2_APP_TYPE_ADPD107_1081_DUAL_MODE_BP, APP_TYPE_STREAMING, ADPDAPP, MEM_ACCESS, BRIDGE_APP, APPLICATION1, APPLICATION2,
            // the application and register-set names the logging window gives (the older firmware's)
            ADPD1080_SINGLEIF, ADPD4000, ADPD4000_APP_EN, ADPD_APP, ADPD_APP_EN, ADXL, ADXL_APP, ADXL_APP_EN,
            /// <summary>
            /// None of the names in these groups is an alias, so each has its own value.
            /// serialize_FileSystem's stream branches compare against SENSORECG_APPLICATION,
            /// PPG_APPLICATION and the like. Setting ApplicationType to ECG, ECG_APPLICATION or PPG
            /// from these groups therefore matches none of those branches and yields an empty
            /// payload.
            /// </summary>
            AEC_DATA_APP_EN, AGC, AGC_APP_EN, APP_ADPD107, APP_ADPD1080, APP_ADXL362, APP_ECG, APP_HR_ALGO,
            APP_ID_AGC, APP_ID_ECG, APP_ID_EDA, APP_ID_HR_AGC, APP_TYPE_ADXL_AGC_NORESET, BCM_APP_EN, BIO_FREQ, DFT,
            ECG_APPLICATION, ECG_APP_EN, ECG_PPG_APPLICATION, EDA_APP_EN, FLASH_LOGGING_STATUS,
            FLASH_LOGGING_SUBSCRIBE, FUB_TYPE_CMD_APP_ADD_ECG, HRV_APP_EN, HR_HRV_ALGO, LOG_APPLICATION,
            M2M2_APP_DCFG_SET_ADPD_CONFIG, M2M2_APP_DCFG_SET_BCM_CONFIG, M2M2_APP_DCFG_SET_ECG_CONFIG,
            M2M2_APP_DCFG_SET_EDA_CONFIG, M2M2_APP_DCFG_SET_TEMP_CONFIG, PEDOMETER, PEDO_APP_EN, PPG, PPG_APP,
            PPG_APP_EN, SYNC_DATA_ADXL_EN, TEMPERATURE, TEMPERATURE_APP_EN, USBEVAL, VSM,
            // the application names the ADPDCL view sets and compares with (ADPD also the WPF ADPD applications')
            ADPD, ADPDCL_VSM, ADPD_DETECTOR, APP_HRM, M2M2_APP_MODE_ADPD_DCL,
            // the WPF ADPD applications' names (the math-operation and statistics windows ask for them)
            ADPD1080,
            // the SpO2 view's names of the application it sets on opening and loading registers, and for calibration
            APP_MSBAND2, CALIBRATION_APP,
            // the multimode (ADPD4x00 PSM: its ADPD4x00 is the ADPD4x00 view's name below), multiview and multiview-SpO2 data handlers
            COOLIDGE_RAW_MULTIVIEW, APP_COOL_MULTIVIEW, ADPD_BIOZ_APP_SELECT,
            // the multiview settings before their EDA RTIA auto-scale write
            DEFAULT_APP,
            // the PPG-ECG view's names: the PPG application's configuration (LCFG), and the recording it plays (the PPG
            // and ECG applications together: the transport's SendCommand starts and subscribes both)
            PPG_CFG_APPLICATION = PPG_APPLICATION, RECORD_APPLICATION = PPG_ECG_APPLICATION,
            // the PPG view's names: the application it plays and configures (the PPG application: its algorithm,
            // feature and VSM settings, its LCFG and mode), the ADPD sensor its high-level windows and DCFG address
            APPLICATION_NONE = PPG_APPLICATION, APPLICATION_TYPE_IS_ALGO = PPG_APPLICATION, APPLICATION_TYPE_IS_FEATURE = PPG_APPLICATION,
            /// <summary>
            /// APPLICATION_NONE, M2M2_APP_STOP and M2M2_APP_DISABLE all equal PPG_APPLICATION, so
            /// serialize_FileSystem sends the PPG stream address for any of them. TINY_SENSOR_APP,
            /// REFDES and DCFG_PURPOSE take the ADPD stream branch together with
            /// SENSORADPD_APPLICATION.
            /// </summary>
            APPLICATION_TYPE_IS_VSM = PPG_APPLICATION, LCFG_PURPOSE = PPG_APPLICATION, M2M2_APP_MODE = PPG_APPLICATION,
            M2M2_APP_STOP = PPG_APPLICATION, M2M2_APP_DISABLE = PPG_APPLICATION, TINY_SENSOR_APP = SENSORADPD_APPLICATION,
            TINY_SENSOR_APP_ADPD = SENSORADPD_APPLICATION, REFDES = SENSORADPD_APPLICATION, DCFG_PURPOSE = SENSORADPD_APPLICATION,
            // the ADPD4x00 view's names: its application (the ADPD4x00 and its slot streams, as the ADPDCL view's), the USER0
            // DCB it erases
            ADPD4x00 = APP_HRM, ADPD4X00_RALDAREN = APP_HRM, SIMULATION_3SLOTA = APP_HRM,
            Algo_Generic = USER0_CONFIG_APPLICATION,
            // the SpO2 view's names: the SpO2 application it configures and logs, the ADPD4000 acquisition it streams
            // (what the ADPDCL view plays as APP_HRM), its stop naming no application (as the ADPDCL view's)
            APP_SPO2 = SENSORSPO2_APPLICATION, SPO2 = SENSORSPO2_APPLICATION, SPO2_APP = SENSORSPO2_APPLICATION,
            /// <summary>
            /// APP_SPO2, SPO2 and SPO2_APP equal SENSORSPO2_APPLICATION, which has no branch in
            /// serialize_FileSystem, so a stream command under any of them gives an empty payload.
            /// APP_ACQUISITION and the ADPD4x00 names equal APP_HRM, which has no branch either.
            /// ECG_ADPD_SD_APP equals NONE.
            /// </summary>
            APP_ACQUISITION = APP_HRM, ECG_ADPD_SD_APP = NONE,
            // the ADPDCL view's name of its application as its log sets it before the start (what its Play sets)
            USB_APPLICATION = APP_HRM,
            // the AD7156 view's flash-log names: the system application, its own application
            APP_OSAL = APP_ID_SYSTEM_APP, APP_AD7156 = AD7156_APPLICATION };
        /// <summary>
        /// serialize_PS_SENSOR_ADPD sends Dev_ID through a (byte) cast, so only the low eight bits
        /// of a value reach the payload. Several names share 0x28 and several share 0x29, and a
        /// comparison on Dev_ID cannot tell names with one value apart. A switch that gives two
        /// such names as separate case labels does not compile, because C# rejects duplicate case
        /// values.
        /// </summary>
        public enum M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t : int
        {
            M2M2_SENSOR_ADPD_DEVICE_107 = 0x02,
            M2M2_SENSOR_ADPD_DEVICE_185 = 0x03,
            M2M2_SENSOR_ADPD_DEVICE_ECG_PPG_185 = 0x04,
            M2M2_SENSOR_ADPD_DEVICE_ECG_185 = 0x05,
            M2M2_SENSOR_ADPD_DEVICE_105 = 0x06,
            M2M2_SENSOR_ADPD_DEVICE_188 = 0x07,
            M2M2_SENSOR_ADPD_DEVICE_108 = 0x08,
            M2M2_SENSOR_ADPD_DEVICE_188F = 0x09,
            M2M2_SENSOR_ADPD_DEVICE_ECG_PPG_188 = 0x0A,
            M2M2_SENSOR_ADPD_DEVICE_ECG_188 = 0x0B,
            // the HR Apps view's ADPD4x00 family (DeviceID.ADPD4000, 40) and no device
            ADPD400x = 0x28, Dev0 = 0x00,
            M2M2_SENSOR_ADPD4000_DEVICE = 0x28,
            M2M2_SENSOR_ADPD4100_DEVICE = 0x29,
            // The logging window's names for the device ids its DCB block 0 holds.
            DCB0_ADPD4000_DEVICE = M2M2_SENSOR_ADPD4000_DEVICE,
            DCB0_ADPD4100_DEVICE = M2M2_SENSOR_ADPD4100_DEVICE,
            // The names the VSM_Tool main window gives these ids (the older firmware's names); the ADPD1080 is an ADPD108
            // family part and the ADPD4100/4101 boards send the ADPD4100 id.
            M2M2_SENSOR_ADPD_DEVICE_ID_ADPD107 = M2M2_SENSOR_ADPD_DEVICE_107,
            M2M2_SENSOR_ADPD_DEVICE_ID_ADPD185 = M2M2_SENSOR_ADPD_DEVICE_185,
            M2M2_SENSOR_ADPD_DEVICE_ID_ADPD105 = M2M2_SENSOR_ADPD_DEVICE_105,
            M2M2_SENSOR_ADPD_DEVICE_ID_ADPD188 = M2M2_SENSOR_ADPD_DEVICE_188,
            M2M2_SENSOR_ADPD_DEVICE_ID_ADPD108 = M2M2_SENSOR_ADPD_DEVICE_108,
            M2M2_SENSOR_ADPD_DEVICE_ID_ADPD1080 = M2M2_SENSOR_ADPD_DEVICE_108,
            RALDAREN_ADPD4100_DEVICE_ID = M2M2_SENSOR_ADPD4100_DEVICE,
            RALDAREN_ADPD4100_8_DEVICE_ID = M2M2_SENSOR_ADPD4100_DEVICE,
            ADPD4100_185_2C_DEV_ID = M2M2_SENSOR_ADPD4100_DEVICE,
            ADPD410D_185_1d_DEV_ID = M2M2_SENSOR_ADPD4100_DEVICE,
            ADPD410E_185_1E_DEV_ID = M2M2_SENSOR_ADPD4100_DEVICE,
            ADPD4101_1_188_DEV_ID = M2M2_SENSOR_ADPD4100_DEVICE,
            // the PPG-ECG view's names of the ADPD4000 and ADPD105 ids
            M2M2_SENSOR_ADPD4000_DEVICE_ID = M2M2_SENSOR_ADPD4000_DEVICE,
            M2M2_SENSOR_ADPD105_DEVICE_ID = M2M2_SENSOR_ADPD_DEVICE_105,
            // the PPG view's names: the ADPD4000 (4_2, ADPD4000, ADPD4000_0xa0), ADPD107 (2) and ADPD185 (3) ids
            M2M2_SENSOR_ADPD_DEVICE_ID_2 = M2M2_SENSOR_ADPD_DEVICE_107, M2M2_SENSOR_ADPD_DEVICE_ID_3 = M2M2_SENSOR_ADPD_DEVICE_185,
            M2M2_SENSOR_ADPD_DEVICE_ID_4_2 = M2M2_SENSOR_ADPD4000_DEVICE, ADPD4000 = M2M2_SENSOR_ADPD4000_DEVICE,
            ADPD4000_0xa0 = M2M2_SENSOR_ADPD4000_DEVICE, ADPD107 = M2M2_SENSOR_ADPD_DEVICE_107,
            // the ADPD4x00 view's name of the ADPD4000 id
            M2M2_SENSOR_ADPD_DEV_A = M2M2_SENSOR_ADPD4000_DEVICE
        };
        /// <summary>
        /// Numbered 0 to 4 in order, and SPO2ActionType starts at INITIAL_SPO2 (0). This NONE
        /// belongs to a different type from APPLICATION_TYPE.NONE, so the two cannot be compared
        /// without a cast.
        /// </summary>
        public enum SPO2_ACTION_TYPE { INITIAL_SPO2, WINDOW_SIZE, MOTION_THRESHOLD, PD_SELECT, NONE };

        public UInt16 length = 12; // length is 12 beacause payload data has fixed length of 2 bytes and header length is 10 bytes
        /// <summary>
        /// serialize_PS_SENSOR_ADPD pads its LOAD_CFG payload using these two fields. With length
        /// 12 and header_length 10 it writes the device-id byte plus 12 - 10 - 1 = 1 zero byte. If
        /// length - header_length is 1 or less, no zero byte is written.
        /// </summary>
        public UInt16 header_length = 10;

        /// <summary>
        /// Created once when the type is initialized, and Instance returns this same object every
        /// time. Every caller that goes through Instance shares its command, address and flag
        /// fields. Calls from two threads can therefore overwrite each other's settings between
        /// setting the fields and serializing them.
        /// </summary>
        private static readonly M2M2CommandSerializer m_instance = new M2M2CommandSerializer();
        public static M2M2CommandSerializer Instance
        {
            get
            {
                return m_instance;
            }
        }
        /// <summary>
        /// command is read by serialize_LedTask. It is also the selector for serialize_PS_PPG,
        /// serialize_PS_ECG, serialize_AppendZero, deserialize_PS_PPG, deserialize_PS_ECG, and the
        /// sync and set-LCFG branches of Serialize_PS_SENSOR_EDA. The other methods branch on
        /// m_command instead, so setting the wrong one of the two leaves the intended branch
        /// unmatched. command's default 0 equals GET_VERSION_REQ, so serialize_PS_PPG called with
        /// command untouched returns the six-byte version payload.
        /// </summary>
        public byte command;
        public byte priority;
        public byte r_pattern;
        public byte g_pattern;
        public byte b_pattern;
        /// <summary>
        /// header() and deserialize_Header() set these fields. serialize_PM's decimation branch and
        /// serialize_Other_COMMON_APPLICATION_TASK read dest to choose which stream address goes
        /// into the payload, so header() has to run before either of them for the branch to match.
        /// </summary>
        public UInt16 src;
        public UInt16 dest;
        public UInt16 Pkt_length;
        public UInt16 checksum;
        private byte[] responsepkt = new byte[20];
        /// <summary>
        /// Byte values for the command, priority and pattern fields that serialize_LedTask writes
        /// in that order. Priority runs from LOW (0) up to CRITICAL (3). These are static, so every
        /// instance sees the same values.
        /// </summary>
        public static byte RALDAREN_MAIL_LED_PATTERN_OFF = (byte)0x00;
        public static byte RALDAREN_MAIL_LED_PATTERN_ON = (byte)0xFF;
        public static byte RALDAREN_MAIL_LED_PATTERN_FAST_BLINK = (byte)0xAA;
        public static byte RALDAREN_MAIL_LED_PATTERN_MED_BLINK = (byte)0xCC;
        public static byte RALDAREN_MAIL_LED_PATTERN_SLOW_BLINK = (byte)0xF0;
        public static byte RALDAREN_MAIL_LED_PRIORITY_LOW = (byte)0x00;
        public static byte RALDAREN_MAIL_LED_PRIORITY_MED = (byte)0x01;
        public static byte RALDAREN_MAIL_LED_PRIORITY_HIGH = (byte)0x02;
        public static byte RALDAREN_MAIL_LED_PRIORITY_CRITICAL = (byte)0x03;
        public static byte RALDAREN_MAIL_LED_COMMAND_GET = (byte)0x00;
        public static byte RALDAREN_MAIL_LED_COMMAND_SET = (byte)0x01;

        /// <summary>
        /// These codes are instance fields rather than constants, so they cannot serve as switch
        /// case labels and must be compared with ==. MOUNT_REQ shares 0x42 with the PM
        /// set-date-time request and the ADPD and ADXL load-config requests. Which layout a code
        /// gets therefore depends on the method that is called.
        /// </summary>
        public byte RALDAREN_MAIL_FILE_SYS_COMMAND_MOUNT_REQ = (byte)0x42;
        public byte RALDAREN_MAIL_FILE_SYS_COMMAND_FORMAT_REQ = (byte)0x46;
        public byte RALDAREN_MAIL_FILE_SYS_COMMAND_LS_REQ = (byte)0x48;
        public byte RALDAREN_MAIL_FILE_SYS_COMMAND_GET_REQ = (byte)0x4C;
        public byte RALDAREN_MAIL_FILE_SYS_CMD_DCFG_START_LOG_REQ = (byte)0x66;
        public byte RALDAREN_MAIL_FILE_SYS_CMD_DCFG_STOP_LOG_REQ = (byte)0x68;
        public byte RALDAREN_MAIL_FILE_SYS_CMD_LOG_USER_CONFIG_DATA_REQ = (byte)0x6A;
        public byte RALDAREN_MAIL_FILE_SYS_CMD_LOG_USER_CONFIG_DATA_RESP = (byte)0x6B;

        public byte RALDAREN_MAIL_FILE_SYS_CMD_CHUNK_RETRANSMIT_REQ = (byte)0x84;
        public byte RALDAREN_MAIL_FILE_SYS_CMD_CHUNK_RETRANSMIT_RESP = (byte)0x6D;

        /// <summary>
        /// Requests are even and responses one higher across 0x72 to 0x85. LOG_STREAM_REQ and
        /// STOP_STREAM_REQ are among the commands for which serialize_FileSystem writes a stream
        /// address chosen from ApplicationType.
        /// </summary>
        public byte M2M2_FILE_SYS_CMD_LOG_STREAM_REQ = (byte)0x72;
        public byte M2M2_FILE_SYS_CMD_LOG_STREAM_RESP = (byte)0x73;
        public byte M2M2_FILE_SYS_CMD_STOP_STREAM_REQ = (byte)0x74;
        public byte M2M2_FILE_SYS_CMD_STOP_STREAM_RESP = (byte)0x75;
        public byte M2M2_FILE_SYS_CMD_START_LOGGING_REQ = (byte)0x76;
        public byte M2M2_FILE_SYS_CMD_START_LOGGING_RESP = (byte)0x77;
        public byte M2M2_FILE_SYS_CMD_STOP_LOGGING_REQ = (byte)0x78;
        public byte M2M2_FILE_SYS_CMD_STOP_LOGGING_RESP = (byte)0x79;
		public byte M2M2_FILE_SYS_CMD_DOWNLOAD_LOG_REQ = (byte)0x7A;
        public byte M2M2_FILE_SYS_CMD_DOWNLOAD_LOG_RESP = (byte)0x7B;
		public byte M2M2_FILE_SYS_CMD_CANCEL_DOWNLOAD_LOG_REQ = (byte)0x7C;
        public byte M2M2_FILE_SYS_CMD_CANCEL_DOWNLOAD_LOG_RESP = (byte)0x7D;
        public byte M2M2_FILE_SYS_CMD_GET_BAD_BLOCKS_REQ = (byte)0x7E;
        public byte M2M2_FILE_SYS_CMD_GET_BAD_BLOCKS_RESP = (byte)0x7F;
        public byte M2M2_FILE_SYS_CMD_DISPLAY_VOL_INFO_REQ = (byte)0x82;
        public byte M2M2_FILE_SYS_CMD_DISPLAY_VOL_INFO_RESP = (byte)0x83;
        public byte M2M2_FILE_SYS_CMD_CHUNK_RETRANSMIT_REQ = (byte)0x84;
        public byte M2M2_FILE_SYS_CMD_CHUNK_RETRANSMIT_RESP = (byte)0x85;
        public byte M2M2_FILE_SYS_CMD_START_LOGGING_APPEND_REQ = (byte)0xA0;
        /// <summary>
        /// The user0 config state requests reuse 0x42 and 0x44. Those are the same bytes as the
        /// file-system mount request and the PM set-date-time and get-battery requests, so only the
        /// method called tells them apart.
        /// </summary>
        public byte M2M2_CMD_SET_USER0_CONFIG_APP_STATE_REQ = (byte)0x42;
        public byte M2M2_CMD_GET_USER0_CONFIG_APP_STATE_REQ = (byte)0x44;

        /// <summary>
        /// Declared const, unlike the mailbox addresses further down. serialize_PM and
        /// serialize_Other_COMMON_APPLICATION_TASK compare dest with it to choose the sync stream
        /// address 0xC405.
        /// </summary>
        public const UInt16 RALDAREN_MAIL_ADDR_MED_SYNC_ADPD_ADXL = (UInt16)0xC305;

        public const byte RALDAREN_MAIL_PM_SYS_COMMAND_GET_LOW_TOUCH_STATUS_RESP = (byte)0x66;
        public const byte RALDAREN_MAIL_PM_SYS_COMMAND_DISABLE_USER_CONFIG_LOG_REQ = (byte)0x62;
        public const byte RALDAREN_MAIL_PM_SYS_COMMAND_ACTIVATE_LOW_TOUCH_REQ = (byte)0x86;
        public const byte RALDAREN_MAIL_PM_SYS_COMMAND_ACTIVATE_LOW_TOUCH_RESP = (byte)0x87;
        public const byte RALDAREN_MAIL_PM_SYS_COMMAND_DEACTIVATE_LOW_TOUCH_REQ = (byte)0x88;
        public const byte RALDAREN_MAIL_PM_SYS_COMMAND_DEACTIVATE_LOW_TOUCH_RESP = (byte)0x89;
        public const byte M2M2_LT_COMMAND_RD_CH2_CAP_REQ = (byte)0x46;
        public const byte M2M2_LT_COMMAND_RD_CH2_CAP_RESP = (byte)0x47;

        /// <summary>
        /// get_cmd_status() and deserialize_commandstatus() set these fields. serialize_PM, the
        /// COMMON_APPLICATION_TASK methods, the sensor and EDA serializers, and
        /// serialize_FileSystem all branch on m_command. One code is reused across families: 0x42
        /// is the PM set-date-time, ADPD and ADXL load-config, and EDA dynamic-scale request. The
        /// method that is called decides how the code is read.
        /// </summary>
        public byte m_command;
        public byte m_status;
        public UInt16 referencehr;
        /// <summary>
        /// The date-time fields go out little-endian without swapping. year takes two bytes, month
        /// through second one byte each, and TZ_sec four bytes as an int. That makes 11 bytes in
        /// serialize_PM and 13 in serialize_FileSystem, which writes referencehr first; a year of
        /// 0x1234 goes out as 34 12.
        /// </summary>
        public UInt16 year;
        public byte month;
        public byte day;
        public byte hour;
        public byte minute;
        public byte second;
        public int TZ_sec;
        /// <summary>
        /// boost_enable and boost_ovp are the two payload bytes of the boost and OVP-setting
        /// requests. power_value follows a zero byte in the power-control and AD5110 write
        /// requests. power_enable alone forms the store-RDAC payload.
        /// </summary>
        public byte boost_enable;
        public byte boost_ovp;
        public byte power_enable;
        public byte power_value;
        private UInt16 bat_temp;
        /// <summary>
        /// bat_low_thr_mv is the only PM field passed through swapshort before writing, so it goes
        /// out high byte first.
        /// </summary>
        public UInt16 bat_low_thr_mv;
        private UInt16 bat_mv;
        /// <summary>
        /// One byte each, carried as the whole payload of the EEPROM read and write requests, so a
        /// length above 255 cannot be expressed.
        /// </summary>
        public byte EEPROM_readlength;
        public byte EEPROM_writelength;

        /// <summary>
        /// Most common requests are even, with the response one higher. GET_VERSION_REQ is 0, the
        /// same as command's default and as the LED GET command. GET_MCU_VERSION_REQ and
        /// STREAM_START_REQ share 0x04, so a comparison on the command byte cannot tell those two
        /// apart.
        /// </summary>
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_VERSION_REQ = (byte)0x00;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_VERSION_RESP = (byte)0x01;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_STATUS_REQ = (byte)0x02;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_STATUS_RESP = (byte)0x03;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_MCU_VERSION_REQ = (byte)0x04;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_START_REQ = (byte)0x04;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_START_RESP = (byte)0x05;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_STOP_REQ = (byte)0x06;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_STOP_RESP = (byte)0x07;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_NUMBER_OF_FILE_REQ = (byte)0x70;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_PAUSE_REQ = (byte)0x08;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_PAUSE_RESP = (byte)0x09;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNPAUSE_REQ = (byte)0x0A;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNPAUSE_RESP = (byte)0x0B;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ = (byte)0x0C;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_RESP = (byte)0x0D;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ = (byte)0x0E;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_RESP = (byte)0x0F;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SENSOR_STATUS_QUERY_REQ = (byte)0x10;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SENSOR_STATUS_QUERY_RESP = (byte)0x11;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_KEY_VALUE_PAIR_REQ = (byte)0x64;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_KEY_VALUE_PAIR_RESP = (byte)0x65;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_STATUS_REQ = (byte)0x52;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_GET_LCFG_REQ = (byte)0x12;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_GET_LCFG_RESP = (byte)0x13;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SET_LCFG_REQ = (byte)0x14;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SET_LCFG_RESP = (byte)0x15;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_READ_LCFG_REQ = (byte)0x16;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_READ_LCFG_RESP = (byte)0x17;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_WRITE_LCFG_REQ = (byte)0x18;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_WRITE_LCFG_RESP = (byte)0x19;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_PING_REQ = (byte)0x1A;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_PING_RESP = (byte)0x1B;
        /// <summary>
        /// Range markers rather than commands. The common application codes above stay below 0x20.
        /// The 16-bit register read/write and stream timestamp/data codes fall between 0x20 and the
        /// 0x40 marker, and the ADPD, ADXL and EDA families start at 0x40.
        /// </summary>
        public const byte __RALDAREN_MAIL_APPLICATION_COMMON_CMD_HIGHEST = (byte)0x20;
        public const byte __RALDAREN_MAIL_SENSOR_COMMON_CMD_LOWEST = (byte)0x20;
        public const byte RALDAREN_MAIL_SENSOR_COMMON_CMD_READ_REG_16_REQ = (byte)0x21;
        public const byte RALDAREN_MAIL_SENSOR_COMMON_CMD_READ_REG_16_RESP = (byte)0x22;
        public const byte RALDAREN_MAIL_SENSOR_COMMON_CMD_WRITE_REG_16_REQ = (byte)0x23;
        public const byte RALDAREN_MAIL_SENSOR_COMMON_CMD_WRITE_REG_16_RESP = (byte)0x24;
        /// <summary>
        /// The RESET_EDA_IMPEDANCE response 0x4F equals the BIA LOAD_DCFG request below.
        /// </summary>
        public const byte RALDAREN_MAIL_SENSOR_RESET_EDA_IMPEDANCE_CMD_REQ = (byte)0x4E;
        public const byte RALDAREN_MAIL_SENSOR_RESET_EDA_IMPEDANCE_CMD_RESP = (byte)0x4F;
        public const byte RALDAREN_MAIL_SENSOR_EDA_APP_CMD_LOAD_DCFG_REQ = (byte)0x50;
        public const byte RALDAREN_MAIL_SENSOR_EDA_APP_CMD_LOAD_DCFG_RESP = (byte)0x51;
        public const byte RALDAREN_MAIL_SENSOR_APP_EDA_CMD_WRITE_DCFG_REQ = (byte)0x52;
        public const byte RALDAREN_MAIL_SENSOR_APP_EDA_CMD_WRITE_DCFG_RESP = (byte)0x53;
        public const byte RALDAREN_MAIL_SENSOR_APP_EDA_CMD_READ_DCFG_REQ = (byte)0x54;
        public const byte RALDAREN_MAIL_SENSOR_APP_EDA_CMD_READ_DCFG_RESP = (byte)0x55;
        /// <summary>
        /// Each BIA code is one below the EDA code of the same name: LOAD 0x4F against 0x50, WRITE
        /// 0x51 against 0x52, READ 0x53 against 0x54. As a result, every BIA response equals the
        /// matching EDA request, and 0x50 is both the BIA LOAD_DCFG response and the EDA LOAD_DCFG
        /// request.
        /// </summary>
        public const byte RALDAREN_MAIL_SENSOR_BIA_APP_CMD_LOAD_DCFG_REQ = (byte)0x4F;
        public const byte RALDAREN_MAIL_SENSOR_BIA_APP_CMD_LOAD_DCFG_RESP = (byte)0x50;
        public const byte RALDAREN_MAIL_SENSOR_APP_BIA_CMD_WRITE_DCFG_REQ = (byte)0x51;
        public const byte RALDAREN_MAIL_SENSOR_APP_BIA_CMD_WRITE_DCFG_RESP = (byte)0x52;
        public const byte RALDAREN_MAIL_SENSOR_APP_BIA_CMD_READ_DCFG_REQ = (byte)0x53;
        public const byte RALDAREN_MAIL_SENSOR_APP_BIA_CMD_READ_DCFG_RESP = (byte)0x54;
        public const byte RALDAREN_MAIL_SENSOR_COMMON_CMD_STREAM_TIMESTAMP = (byte)0x26;
        public const byte RALDAREN_MAIL_SENSOR_COMMON_CMD_STREAM_DATA = (byte)0x27;
        /// <summary>
        /// The SpO2 action codes are even values from 0x50 to 0x5A. They overlap the EDA load/write
        /// DCFG requests and the EDA RTIA read codes, so equality tests on the command byte cannot
        /// separate them.
        /// </summary>
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_INITIAL_SPO2_REQ = (byte)0x50;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_BUFFER_SIZE_REQ = (byte)0x52;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_MOTION_THRESHOLD_REQ = (byte)0x54;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_PD_SELECT_REQ = (byte)0x56;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_CALIBRATION_SLOPE_REQ = (byte)0x58;
        public const byte RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_CALIBRATION_SHIFT_REQ = (byte)0x5A;
        public const byte _RALDAREN_MAIL_SENSOR_COMMON_CMD_HIGHEST_ = (byte)0x40;

        /// <summary>
        /// These arrays are static and therefore shared by every instance. deserialize_PS_PPG and
        /// deserialize_PS_ECG write into address and PPG_Regvalue by index without allocating them.
        /// Both arrays must already exist with room for the response's count plus one entries. If
        /// either is null, the NullReferenceException is caught and logged, and reading stops
        /// there.
        /// </summary>
        public static short[] address;
        public static short[] value;
        public static int[] PPG_Regvalue;

        public const byte RALDAREN_MAIL_BCM_APP_CMD_WRITE_LCFG_REQ = (byte)0x46;
        /// <summary>
        /// The PPG LCFG codes 0x16 to 0x19 are the common READ/WRITE_LCFG codes, so
        /// serialize_PS_PPG's WRITE_LCFG branch matches the common WRITE_LCFG request. The BCM
        /// write code 0x46 equals the DFT-number and PPG vendor-version requests.
        /// </summary>
        public const byte RALDAREN_MAIL_PPG_APP_CMD_WRITE_LCFG_REQ = (byte)0x18;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_WRITE_LCFG_RESP = (byte)0x19;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_READ_LCFG_REQ = (byte)0x16;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_READ_LCFG_RESP = (byte)0x17;
        public const byte RALDAREN_MAIL_AD5940_APP_CMD_WRITE_DCFG_REQ = (byte)0x2F;
        /// <summary>
        /// The EDA impedance and RTIA codes share values with other families. 0x4A and 0x4C are
        /// also PPG debug and counter requests, and 0x58 and 0x5A are the SpO2 calibration slope
        /// and shift requests.
        /// </summary>
        public const byte RALDAREN_MAIL_EDA_APP_CMD_UPDATE_DCFG_REQ = (byte)0x18;
        public const byte RALDAREN_MAIL_EDA_IMPEDANCE_CMD_WRITE_LCFG_REQ = (byte)0x4C;
        public const byte RALDAREN_MAIL_EDA_IMPEDANCE_CMD_READ_LCFG_REQ = (byte)0x56;
        public const byte RALDAREN_MAIL_EDA_RTIA_FLASH_READ_LCFG_REQ = (byte)0x58;
        public const byte RALDAREN_MAIL_EDA_RTIA_RAM_READ_LCFG_REQ = (byte)0x5A;
        public const byte RALDAREN_MAIL_EDA_RTIA_RECAL_WRITE_LCFG_REQ = (byte)0x4A;
        public const byte RALDAREN_MAIL_EDA_RTIA_DELETE_LCFG_REQ = (byte)0x5C;
        public const byte RALDAREN_MAIL_BCM_APP_CMD_READ_LCFG_REQ = (byte)0x2D;
        /// <summary>
        /// The sweep-frequency pairs 0x42 to 0x45 reuse the PPG last-states and states-info codes
        /// below. SET_DFT_NUM_REQ 0x46 equals M2M2_EDA_APP_CMD_SET_DFTNUM_REQ.
        /// </summary>
        public const byte RALDAREN_MAIL_APPLICATION_CMD_SWEEP_FREQ_ENABLE_REQ = (byte)0x42;
        public const byte RALDAREN_MAIL_APPLICATION_CMD_SWEEP_FREQ_ENABLE_RESP = (byte)0x43;
        public const byte RALDAREN_MAIL_APPLICATION_CMD_SWEEP_FREQ_DISABLE_REQ = (byte)0x44;
        public const byte RALDAREN_MAIL_APPLICATION_CMD_SWEEP_FREQ_DISABLE_RESP = (byte)0x45;
        public const byte RALDAREN_MAIL_APPLICATION_CMD_SET_DFT_NUM_REQ = (byte)0x46;
        public const byte RALDAREN_MAIL_APPLICATION_CMD_SET_DFT_NUM_RESP = (byte)0x47;
        /// <summary>
        /// Request and response codes pair as even and odd values from 0x42 to 0x4F. The
        /// states-info request carries cmd_stateinfo as its only byte. The last-states (0x43) and
        /// states-info (0x45) responses are parsed into the private states and info arrays.
        /// </summary>
        public const byte RALDAREN_MAIL_PPG_APP_CMD_GET_LAST_STATES_REQ = (byte)0x42;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_GET_LAST_STATES_RESP = (byte)0x43;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_GET_STATES_INFO_REQ = (byte)0x44;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_GET_STATES_INFO_RESP = (byte)0x45;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_GET_ALGO_VENDOR_VERSION_REQ = (byte)0x46;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_GET_ALGO_VENDOR_VERSION_RESP = (byte)0x47;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_SYNC_DATA_REQ = (byte)0x48;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_SYNC_DATA_RESP = (byte)0x49;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_DEBUG_DATA_REQ = (byte)0x4A;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_DEBUG_DATA_RESP = (byte)0x4B;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_GET_CTRVALUE_REQ = (byte)0x4C;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_GET_CTRVALUE_RESP = (byte)0x4D;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_GET_SMETRICS_REQ = (byte)0x4E;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_GET_SMETRICS_RESP = (byte)0x4F;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_SET_LCFG_REQ = (byte)0x14;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_SET_LCFG_RESP = (byte)0x59;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_SET_SYNC_REQ = (byte)0x5A;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_SET_SYNC_RESP = (byte)0x5B;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_GET_SYNC_REQ = (byte)0x5C;
        public const byte RALDAREN_MAIL_PPG_APP_CMD_GET_SYNC_RESP = (byte)0x5D;
        /// <summary>
        /// The SET_SYNC and GET_SYNC serializers write NO_HW_SYNCH, whose value 0 equals
        /// SOFTWARE_SYNC.
        /// </summary>
        public const byte RALDAREN_MAIL_PPG_APP_SOFTWARE_SYNC = (byte)0x00;
        public const byte RALDAREN_MAIL_PPG_APP_HARDWARE_SYNC = (byte)0x03;

        /// <summary>
        /// cmd_stateinfo is static and defaults to 0. It is the single payload byte of the
        /// states-info request in both serialize_PS_PPG and serialize_PS_ECG.
        /// </summary>
        public static byte cmd_stateinfo;
        /// <summary>
        /// Holds the unswapped id from setsensortype() after the last set-LCFG serialization.
        /// </summary>
        private UInt16 lcfgid;

        public const byte RALDAREN_MAIL_ECG_APP_CMD_GET_ALGO_VENDOR_VERSION_REQ = (byte)0x5E;

        /// <summary>
        /// The SLOTMODE values are slot-mode bytes and the RAW_DATA values are data-type bytes;
        /// neither group is a command code. GET_SLOT_REQ and LOAD_EDA_CFG_REQ share 0x48.
        /// </summary>
        public const byte _RALDAREN_MAIL_SENSOR_ADPD_COMMAND_LOWEST = (byte)0x40;
        public const byte RALDAREN_MAIL_SENSOR_ADPD_COMMAND_LOAD_CFG_REQ = (byte)0x42;
        public const byte RALDAREN_MAIL_SENSOR_ADPD_COMMAND_LOAD_CFG_RESP = (byte)0x43;
        public const byte RALDAREN_MAIL_SENSOR_ADPD_COMMAND_CLOCK_CAL_REQ = (byte)0x44;
        public const byte RALDAREN_MAIL_SENSOR_ADPD_COMMAND_CLOCK_CAL_RESP = (byte)0x45;
        public const byte RALDAREN_MAIL_SENSOR_ADPD_COMMAND_SET_SLOT_REQ = (byte)0x46;
        public const byte RALDAREN_MAIL_SENSOR_ADPD_COMMAND_SET_SLOT_RESP = (byte)0x47;
        public const byte RALDAREN_MAIL_SENSOR_ADPD_COMMAND_LOAD_EDA_CFG_REQ = (byte)0x48;
        public const byte RALDAREN_MAIL_SENSOR_ADPD_SLOTMODE_DISABLED = (byte)0x00;
        public const byte RALDAREN_MAIL_SENSOR_ADPD_SLOTMODE_4CH_16b = (byte)0x01;
        public const byte RALDAREN_MAIL_SENSOR_ADPD_SLOTMODE_SUM_16b = (byte)0x11;
        public const byte RALDAREN_MAIL_SENSOR_ADPD_SLOTMODE_SUM_32b = (byte)0x14;
        /// <summary>
        /// Each slot B code is the slot A code of the same name plus 8, from 0x00 to 0x08 up to
        /// 0x03 to 0x0B.
        /// </summary>
        public const byte RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_16b = (byte)0x00;
        public const byte RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_4CH_32b = (byte)0x01;
        public const byte RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_16b = (byte)0x02;
        public const byte RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_A_SUM_32b = (byte)0x03;
        public const byte RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b = (byte)0x08;
        public const byte RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_32b = (byte)0x09;
        public const byte RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_16b = (byte)0x0A;
        public const byte RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_SUM_32b = (byte)0x0B;
        public const byte RALDAREN_MAIL_SENSOR_ADPD_COMMAND_GET_SLOT_REQ = (byte)0x48;
        /// <summary>
        /// Two request codes, 0x6D and 0x6C (the GEN4 form), ask for the same power reading, and
        /// they sit next to the PM AD5110 write codes 0x6C and 0x6D.
        /// </summary>
        public const byte RALDAREN_MAIL_SENSOR_ADPD_COMMAND_GET_POWER_REQ = (byte)0x6D;
        public const byte RALDAREN_MAIL_SENSOR_ADPD_COMMAND_GET_POWER_REQ_GEN4 = (byte)0x6C;

        /// <summary>
        /// The ADXL load-config request uses 0x42, the same code as ADPD. serialize_PS_SENSOR_ADXL
        /// answers it with a two-byte device id, where the ADPD serializer writes one byte plus
        /// padding.
        /// </summary>
        public const byte _RALDAREN_MAIL_SENSOR_ADXL_COMMAND_LOWEST = (byte)0x40;
        public const byte RALDAREN_MAIL_SENSOR_ADXL_COMMAND_LOAD_CFG_REQ = (byte)0x42;
        public const byte RALDAREN_MAIL_SENSOR_ADXL_COMMAND_LOAD_CFG_RESP = (byte)0x43;
        public const byte RALDAREN_MAIL_SENSOR_RAW_DATA_ADXL = (byte)0x00;
        public const byte RALDAREN_MAIL_SENSOR_ECG_DATA = (byte)0x00;

        /// <summary>
        /// The EDA LCFG and sync codes pair as even requests and odd responses from 0x60 to 0x69.
        /// Serialize_PS_SENSOR_EDA serializes the read and write LCFG requests from field_eda and
        /// value_eda.
        /// </summary>
        public const byte _RALDAREN_MAIL_EDA_APP_CMD_LOWEST = (byte)0x40;
        public const byte RALDAREN_MAIL_EDA_APP_CMD_WRITE_LCFG_REQ = (byte)0x60;
        public const byte RALDAREN_MAIL_EDA_APP_CMD_WRITE_LCFG_RESP = (byte)0x61;
        public const byte RALDAREN_MAIL_EDA_APP_CMD_READ_LCFG_REQ = (byte)0x62;
        public const byte RALDAREN_MAIL_EDA_APP_CMD_READ_LCFG_RESP = (byte)0x63;
        public const byte RALDAREN_MAIL_EDA_APP_CMD_SET_LCFG_REQ = (byte)0x64;
        public const byte RALDAREN_MAIL_EDA_APP_CMD_SET_LCFG_RESP = (byte)0x65;
        public const byte RALDAREN_MAIL_EDA_APP_CMD_SET_SYNC_REQ = (byte)0x66;
        public const byte RALDAREN_MAIL_EDA_APP_CMD_SET_SYNC_RESP = (byte)0x67;
        public const byte RALDAREN_MAIL_EDA_APP_CMD_GET_SYNC_REQ = (byte)0x68;
        public const byte RALDAREN_MAIL_EDA_APP_CMD_GET_SYNC_RESP = (byte)0x69;
        public const byte RALDAREN_MAIL_SENSOR_EDA_NSAMPLES = (byte)0x06;
        public const byte RALDAREN_MAIL_SENSOR_EDA_DATA = (byte)0x00;
        public const byte RALDAREN_MAIL_EDA_APP_SOFTWARE_SYNC = (byte)0x00;
        public const byte RALDAREN_MAIL_EDA_APP_HARDWARE_SYNC = (byte)0x03;
        /// <summary>
        /// Sizes field_eda and value_eda. An op index of 100 or more throws
        /// IndexOutOfRangeException.
        /// </summary>
        public const int EDA_APP_MAX_LCFG_OPS = 100;

        /// <summary>
        /// These arrays are static, so every instance shares them. The LCFG read request overwrites
        /// slot 0 before sending it.
        /// </summary>
        public static byte[] field_eda = new byte[EDA_APP_MAX_LCFG_OPS];
        public static int[] value_eda = new int[EDA_APP_MAX_LCFG_OPS];
        /// <summary>
        /// Count of EDA LCFG ops, defaulting to 0. At that value a read request is six bytes (count
        /// 01, field 03, value 00 00 00 00), and a write request is the lone count byte 00.
        /// </summary>
        private byte num_ops_eda;

        public const byte RALDAREN_MAIL_PED_APP_CMD_GET_ALGO_VENDOR_VERSION_REQ = (byte)0x5B;
        public const byte RALDAREN_MAIL_TEMPERATURE_APP_CMD_LOWEST = (byte)0x60;
        public const byte RALDAREN_MAIL_TEMPERATURE_APP_CMD_SET_FS_REQ = (byte)0x62;
        public const byte RALDAREN_MAIL_TEMPERATURE_APP_CMD_SET_FS_RESP = (byte)0x63;

        /// <summary>
        /// Several PSM codes repeat common ones. PSM_START_CMD 0x04 and PSM_STOP_CMD 0x06 equal
        /// STREAM_START_REQ and STREAM_STOP_REQ, and PSM_SUB_CMD 0x0C and PSM_UNSUB_CMD 0x0E equal
        /// the stream subscribe and unsubscribe requests.
        /// </summary>
        public const byte SWITCH_TO_ADPD_PSM_CMD = (byte)0x40;
        public const byte GET_PSM_COUNT_CMD = (byte)0x1C;
        public const byte GET_PSM_INFO_CMD = (byte)0x1E;
        public const byte SET_PSM_INFO_CMD = (byte)0x20;
        public const byte CLK_CALIB_CMD = (byte)0x2C;
        public const byte PSM_SUB_CMD = (byte)0x0C;
        public const byte PSM_START_CMD = (byte)0x04;
        public const byte PSM_UNSUB_CMD = (byte)0x0E;
        public const byte PSM_STOP_CMD = (byte)0x06;
        public const byte PSM_GET_DEC_CMD = (byte)0x2A;
        public const byte PSM_SET_DEC_CMD = (byte)0x28;
        public const byte SYS_GET_SAMPLE_FREQ_CMD = (byte)0x26;
        public const byte SYS_SET_SAMPLE_FREQ_CMD = (byte)0x24;
        public const byte SYS_SET_AGC_STATE_CMD = (byte)0x2E;
        public const byte SYS_GET_AGC_STATE_CMD = (byte)0x30;
        public const byte PSM_SET_REVERT_DEFAULT_DCFG_CMD = (byte)0x32;

        public List<string> GetSlot_List = new List<string>();
        public List<string> GetImpulseSlot_List = new List<string>();

        public int GetI_A = 0;
        public int GetI_B = 0;
        public int GetI_C = 0;
        public int GetI_D = 0;
        public int GetI_E = 0;
        public int GetI_F = 0;
        public int GetI_G = 0;
        public int GetI_H = 0;
        public int GetI_I = 0;
        public int GetI_J = 0;
        public int GetI_K = 0;
        public int GetI_L = 0;
        public int GetD_A = 0;
        public int GetD_B = 0;
        public int GetD_C = 0;
        public int GetD_D = 0;
        public int GetD_E = 0;
        public int GetD_F = 0;
        public int GetD_G = 0;
        public int GetD_H = 0;
        public int GetD_I = 0;
        public int GetD_J = 0;
        public int GetD_K = 0;
        public int GetD_L = 0;
        public int GetS_A = 0;
        public int GetS_B = 0;
        public int GetS_C = 0;
        public int GetS_D = 0;
        public int GetS_E = 0;
        public int GetS_F = 0;
        public int GetS_G = 0;
        public int GetS_H = 0;
        public int GetS_I = 0;
        public int GetS_J = 0;
        public int GetS_K = 0;
        public int GetS_L = 0;
        public int GetCH_A = 0;
        public int GetCH_B = 0;
        public int GetCH_C = 0;
        public int GetCH_D = 0;
        public int GetCH_E = 0;
        public int GetCH_F = 0;
        public int GetCH_G = 0;
        public int GetCH_H = 0;
        public int GetCH_I = 0;
        public int GetCH_J = 0;
        public int GetCH_K = 0;
        public int GetCH_L = 0;

        /// <summary>
        /// These are one-shot selectors for serialize_Other_COMMON_APPLICATION_TASK when dest is
        /// the PPG or ADPDCL address. The branch that uses a flag resets it to false after writing,
        /// so the flag must be set again before each call. If both flags are true with the PPG
        /// address, the HRV branch comes first, and is_AGCenabled stays true for the next call.
        /// </summary>
        public bool is_HRVenabled = false;
        public bool is_AGCenabled = false;
        public byte Boost_status = 0;
        public byte Boost_setting = 0;
        public byte power_status = 0;
        public byte power_setting = 0;
        public byte M3_power_setting = (byte)0x7F;

        /// <summary>
        /// Selects the stream address that serialize_FileSystem writes for stream commands, and the
        /// dynamic or static AGC stream in serialize_Other_COMMON_APPLICATION_TASK. The default,
        /// SENSORADPD_APPLICATION, gives the ADPD stream 0xC201.
        /// </summary>
        public APPLICATION_TYPE ApplicationType = APPLICATION_TYPE.SENSORADPD_APPLICATION;
        /// <summary>
        /// Sent as one byte by the ADPD load-config request; the default 0x02 gives the payload 02
        /// 00.
        /// </summary>
        public M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;
        public APPLICATION_TYPE ApplicationTypeCopy = APPLICATION_TYPE.SENSORADPD_APPLICATION;
        public SPO2_ACTION_TYPE SPO2ActionType = SPO2_ACTION_TYPE.INITIAL_SPO2;

        /// <summary>
        /// These addresses are instance fields, so they cannot be switch case labels, and each
        /// instance could hold different values. Most sensor addresses are 0xC1xx with their
        /// streams at 0xC2xx, and most MED addresses are 0xC3xx with their streams at 0xC4xx. In
        /// the header they go out big-endian through swapshort. Written into a payload they are
        /// unswapped, so 0xC201 becomes 01 C2.
        /// </summary>
        public UInt16 RALDAREN_MAIL_ADDR_UNDEFINED = (UInt16)0x0000;
        public UInt16 RALDAREN_MAIL_ADDR_POST_OFFICE = (UInt16)0xC000;
        public UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPD = (UInt16)0xC101;
        public UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL = (UInt16)0xC110;
        public UInt16 RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE = (UInt16)0xC111;
        public UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADXL = (UInt16)0xC102;
        public UInt16 RALDAREN_MAIL_ADDR_SENSOR_AD7689 = (UInt16)0xC103;
        public UInt16 RALDAREN_MAIL_ADDR_SENSOR_AD5940 = (UInt16)0xC104;
        public UInt16 RALDAREN_MAIL_ADDR_SENSOR_SPO2 = (UInt16)0xC308;
        public UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM = (UInt16)0xC201;
        public UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADXL_STREAM = (UInt16)0xC202;
        public UInt16 RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM = (UInt16)0xC216;
        public UInt16 RALDAREN_MAIL_ADDR_SENSOR_AD7156_STREAM = (UInt16)0xC815;
        public UInt16 RALDAREN_MAIL_ADDR_MED_PPG = (UInt16)0xC300;
        public UInt16 RALDAREN_MAIL_ADDR_MED_ECG = (UInt16)0xC301;
        public UInt16 RALDAREN_MAIL_ADDR_MED_EDA = (UInt16)0xC302;
        public UInt16 RALDAREN_MAIL_ADDR_MED_MC = (UInt16)0xC303;
        public UInt16 RALDAREN_MAIL_ADDR_MED_PED = (UInt16)0xC304;
        public UInt16 RALDAREN_MAIL_ADDR_MED_TEMP = (UInt16)0xC306;
        public UInt16 RALDAREN_MAIL_ADDR_MED_BCM = (UInt16)0xC307;
        /// <summary>
        /// Has the same value as RALDAREN_MAIL_ADDR_MED_BIAALGO_STREAM. The algorithm and its stream
        /// share one address.
        /// </summary>
        public UInt16 RALDAREN_MAIL_ADDR_MED_BIAALGO = (UInt16)0xC814;
        public UInt16 RALDAREN_MAIL_ADDR_SENSOR_AD7156 = (UInt16)0xC80B;
        public UInt16 RALDAREN_MAIL_ADDR_MED_PPG_STREAM = (UInt16)0xC400;
        public UInt16 RALDAREN_MAIL_ADDR_MED_ECG_STREAM = (UInt16)0xC401;
        public UInt16 RALDAREN_MAIL_ADDR_MED_EDA_STREAM = (UInt16)0xC402;
        public UInt16 RALDAREN_MAIL_ADDR_MED_MC_STREAM = (UInt16)0xC403;
        public UInt16 RALDAREN_MAIL_ADDR_MED_PED_STREAM = (UInt16)0xC404;
        public UInt16 RALDAREN_MAIL_ADDR_MED_TEMP_STREAM = (UInt16)0xC406;
        public UInt16 RALDAREN_MAIL_ADDR_MED_BCM_STREAM = (UInt16)0xC407;
        public UInt16 RALDAREN_MAIL_ADDR_MED_SYNC_ADPD_ADXL_STREAM = (UInt16)0xC405;
        public UInt16 RALDAREN_MAIL_ADDR_MED_AGC_STREAM_DYNAMIC = (UInt16)0xC6B0;
        public UInt16 RALDAREN_MAIL_ADDR_MED_AGC_STREAM_STATIC = (UInt16)0xC6B1;
        public UInt16 RALDAREN_MAIL_ADDR_MED_HRV_STREAM = (UInt16)0xC6C0;
        public UInt16 RALDAREN_MAIL_ADDR_MED_SQI_STREAM = (UInt16)0xC80D;
        public UInt16 RALDAREN_MAIL_ADDR_MED_MD_STREAM = (UInt16)0xC811;
        public UInt16 RALDAREN_MAIL_ADDR_MED_RR_STREAM = (UInt16)0xC409;
        public UInt16 RALDAREN_MAIL_ADDR_MED_SWO2_STREAM = (UInt16)0xC813;
        public UInt16 RALDAREN_MAIL_ADDR_MED_BIAALGO_STREAM = (UInt16)0xC814;
        public UInt16 RALDAREN_MAIL_ADDR_SYS_PM = (UInt16)0xC500;
        public UInt16 RALDAREN_MAIL_ADDR_SYS_PS = (UInt16)0xC580;
        public UInt16 RALDAREN_MAIL_ADDR_SYS_FS = (UInt16)0xC501;
        public UInt16 RALDAREN_MAIL_ADDR_SYS_LED_0 = (UInt16)0xC502;
        public UInt16 RALDAREN_MAIL_ADDR_SYS_ADP = (UInt16)0xC691;
        public UInt16 RALDAREN_MAIL_ADDR_APP_DROID = (UInt16)0xC700;
        public UInt16 RALDAREN_MAIL_ADDR_APP_IOS = (UInt16)0xC701;
        public UInt16 RALDAREN_MAIL_ADDR_APP_VS = (UInt16)0xC702;
        public UInt16 RALDAREN_MAIL_ADDR_APP_WT = (UInt16)0xC703;
        public UInt16 RALDAREN_MAIL_ADDR_MED_AGC = (UInt16)0xC705;
        public UInt16 RALDAREN_MAIL_ADDR_MED_LOWTOUCH = (UInt16)0xC80A;
        public UInt16 RALDAREN_MAIL_ADDR_MED_SQI = (UInt16)0xC80C;
        public UInt16 RALDAREN_MAIL_ADDR_MED_MD = (UInt16)0xC810;
        public UInt16 RALDAREN_MAIL_ADDR_MED_RR = (UInt16)0xC408;
        public UInt16 RALDAREN_MAIL_ADDR_MED_SWO2 = (UInt16)0xC812;
        public UInt16 RALDAREN_MAIL_ADDR_MED_USER0_LOWTOUCH = (UInt16)0xC80F;
        public UInt16 RALDAREN_MAIL_ADDR_SLOTC_TEMPERATURE_STREAM = (UInt16)0xC818;
        public UInt16 RALDAREN_MAIL_ADDR_SLOTJ_TEMPERATURE_STREAM = (UInt16)0xC81F;
        public UInt16 RALDAREN_MAIL_ADDR_SLOTK_TEMPERATURE_STREAM = (UInt16)0xC820;
        public UInt16 RALDAREN_MAIL_ADDR_SLOTL_TEMPERATURE_STREAM = (UInt16)0xC821;

        /// <summary>
        /// OK and FIRMWARE are both 0x00, so a status byte of 0 matches either name. The stream and
        /// subscriber statuses run from 0x05 to 0x0E.
        /// </summary>
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK = (byte)0x00;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_FIRMWARE = (byte)0x00;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_ERROR = (byte)0x01;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_PKT_ERROR = (byte)0x02;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_PKT_NO_READY = (byte)0x03;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_PKT_READY = (byte)0x04;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_STREAM_STARTED = (byte)0x05;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_STREAM_STOPPED = (byte)0x06;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_STREAM_IN_PROGRESS = (byte)0x07;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_STREAM_DEACTIVATED = (byte)0x08;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_STREAM_COUNT_DECREMENT = (byte)0x09;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_STREAM_NOT_STARTED = (byte)0x0A;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_STREAM_NOT_STOPPED = (byte)0x0B;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_SUBSCRIBER_ADDED = (byte)0x0C;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_SUBSCRIBER_REMOVED = (byte)0x0D;
        public byte RALDAREN_MAIL_APPLICATION_COMMON_STATUS_SUBSCRIBER_COUNT_DECREMENT = (byte)0x0E;

        /// <summary>
        /// Most PM requests are even, with the response one higher. Some share values with other
        /// families: EEPROM_R_REQ 0x6A is also the file-system LOG_USER_CONFIG_DATA_REQ, and
        /// EFUSE_EEPROM_R_REQ 0x70 equals ADP5258_READ_RDAC_REQ.
        /// </summary>
        public byte __RALDAREN_MAIL_PM_SYS_COMMAND_LOWEST = (byte)0x40;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_SET_DATE_TIME_REQ = (byte)0x42;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_SET_DATE_TIME_RESP = (byte)0x43;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_GET_BAT_INFO_REQ = (byte)0x44;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_GET_BAT_INFO_RESP = (byte)0x45;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_SET_BAT_THR_REQ = (byte)0x46;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_SET_BAT_THR_RESP = (byte)0x47;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_GET_SYS_INFO_REQ = (byte)0x4A;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_GET_SYS_INFO_RESP = (byte)0x4B;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_GET_MCU_VERSION_REQ = (byte)0x58;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_GET_MCU_VERSION_RESP = (byte)0x59;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_EEPROM_W_REQ = (byte)0x68;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_EEPROM_W_RESP = (byte)0x69;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_EEPROM_R_REQ = (byte)0x6A;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_EEPROM_R_RESP = (byte)0x6B;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_EFUSE_EEPROM_R_REQ = (byte)0x70;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_EFUSE_EEPROM_R_RESP = (byte)0x71;
        public byte DCB_COMMAND_READ_CONFIG_REQ = (byte)0x97;
        public byte DCB_COMMAND_WRITE_CONFIG_REQ = (byte)0x99;
        public byte DCB_COMMAND_ERASE_CONFIG_REQ = (byte)0x9B;
        /// <summary>
        /// PM status bytes start above the 0x20 marker, so they never equal the common application
        /// statuses 0x00 to 0x0E. ERR_NOT_CHKD stands alone at 0xFF.
        /// </summary>
        public byte RALDAREN_MAIL_PM_SYS_STATUS_LOWEST = (byte)0x20;
        public byte RALDAREN_MAIL_PM_SYS_STATUS_OK = (byte)0x21;
        public byte RALDAREN_MAIL_PM_SYS_STATUS_ERR_ARGS = (byte)0x22;
        public byte RALDAREN_MAIL_PM_SYS_STATUS_ERR_NOT_CHKD = (byte)0xFF;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_SET_PWR_STATE_REQ = (byte)0x48;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_SET_PWR_STATE_RESP = (byte)0x49;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_GET_DATE_TIME_REQ = (byte)0x52;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_GET_DATE_TIME_RESP = (byte)0x53;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_BOOST_REQ = (byte)0x5A;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_BOOST_RESP = (byte)0x5B;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_POWERCONTROL_REQ = (byte)0x5C;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_POWERCONTROL_RESP = (byte)0x5D;
        public byte M2M2_EDA_APP_CMD_DYNAMIC_SCALE_REQ = (byte)0x42;
        public byte M2M2_EDA_APP_CMD_DYNAMIC_SCALE_RESP = (byte)0x43;
        public byte M2M2_PM_SYS_COMMAND_AD5110_WRITE_RDAC_REQ = (byte)0x6C;
        public byte M2M2_PM_SYS_COMMAND_AD5110_WRITE_RDAC_RESP = (byte)0x6D;
        public byte M2M2_PM_SYS_COMMAND_AD5110_READ_RDAC_REQ = (byte)0x6E;
        public byte M2M2_PM_SYS_COMMAND_AD5110_READ_RDAC_RESP = (byte)0x6F;
        public byte M2M2_PM_SYS_COMMAND_ADP5258_READ_RDAC_REQ = (byte)0x70;
        public byte M2M2_PM_SYS_COMMAND_ADP5258_READ_RDAC_RESP = (byte)0x71;
        public byte M2M2_PM_SYS_COMMAND_ADP5350_OVP_SETTING_REQ = (byte)0x72;
        public byte M2M2_PM_SYS_COMMAND_ADP5350_OVP_SETTING_RESP = (byte)0x73;
        public byte M2M2_PM_SYS_COMMAND_SYSTEM_RESET_REQ = (byte)0x76;
        public byte M2M2_PM_SYS_COMMAND_SYSTEM_RESET_RESP = (byte)0x77;
        public byte M2M2_PM_SYS_COMMAND_DUT_POWER_ON_REQ = (byte)0x78;
        public byte M2M2_PM_SYS_COMMAND_DUT_POWER_ON_RESP = (byte)0x79;
        public byte M2M2_PM_SYS_COMMAND_DUT_POWER_OFF_REQ = (byte)0x7A;
        public byte M2M2_PM_SYS_COMMAND_DUT_POWER_OFF_RESP = (byte)0x7B;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_BLUETOOTH_REQ = (byte)0x5E;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_STORE_RDAC_TOEEPROM_REQ = (byte)0x64;
        public byte RALDAREN_MAIL_PM_SYS_COMMAND_STORE_RDAC_TOEEPROM_RESP = (byte)0x65;
        /// <summary>
        /// Power states 0 to 3. serialize_PM's set-power-state branch writes only SHUTDOWN and
        /// reads none of the others.
        /// </summary>
        public byte RALDAREN_MAIL_PM_SYS_PWR_STATE_ACTIVE = (byte)0x00;
        public byte RALDAREN_MAIL_PM_SYS_PWR_STATE_FLEXI = (byte)0x01;
        public byte RALDAREN_MAIL_PM_SYS_PWR_STATE_HIBERNATE = (byte)0x02;
        public byte RALDAREN_MAIL_PM_SYS_PWR_STATE_SHUTDOWN = (byte)0x03;
        public byte RALDAREN_MAIL_APPLICATION_SET_DECIMATION_REQ = (byte)0x2B;
        public byte RALDAREN_MAIL_APPLICATION_SET_DECIMATION_RESP = (byte)0x2C;
        public byte RALDAREN_MAIL_SENSOR_COMMAND_GET_COMMUNICATION_REQ = (byte)0x69;
        public byte DCB_COMMAND_STATUS_REQ = (byte)0x9D;
        /// <summary>
        /// Several of these reuse PM codes. AGC_ONOFF 0x76 equals SYSTEM_RESET_REQ, and
        /// ECG_ELECTRODE_SWITCH 0x78 equals DUT_POWER_ON_REQ and the file-system STOP_LOGGING_REQ.
        /// </summary>
        public byte M2M2_CMD_SET_AGC_ONOFF_REQ = (byte)0x76;
        public byte M2M2_CMD_SET_AGC_STATUS_REQ = (byte)0x7C;
        public byte M2M2_CMD_CONFIG_STATUS_OK = (byte)0x41;
        public byte M2M2_CMD_CONFIG_END_OF_STREAM = (byte)0x43;
        public byte M2M2_CMD_SET_SLOT_SQI_REQ = (byte)0x5E;
        public byte M2M2_EDA_APP_CMD_SET_DFTNUM_REQ = (byte)0x46;
        public byte M2M2_PM_SYS_SET_ECG_ELECTRODE_SWITCH_REQ = (byte)0x78;
        public byte M2M2_CMD_SET_UC_HR_ENABLE_REQ = (byte)0x82;

        /// <summary>
        /// Record the decimation last sent for each stream. serialize_PM sets the field that
        /// matches dest to 1 before writing it, and the sync ADPD/ADXL case stores its value in
        /// mPPGGraphDecimationValue.
        /// </summary>
        public int mADPDGraphDecimationValue = 0;
        public int mADXLGraphDecimationValue = 0;
        public int mEDAGraphDecimationValue = 0;
        public int mECGGraphDecimationValue = 0;
        public int mPPGGraphDecimationValue = 0;
        public int mBCMGraphDecimationValue = 0;

        /// <summary>
        /// Shared op count for the register, LCFG, AD5940 and dynamic-scale payloads. It starts at
        /// 1 and is replaced by the count byte of a WRITE_LCFG response read in deserialize_PS_PPG
        /// or deserialize_PS_ECG. From then on, every serializer that writes num_ops uses the new
        /// count.
        /// </summary>
        private byte num_ops = 1;
        private byte append_zero = 0;
        /// <summary>
        /// Two zero bytes. BinaryWriter.Write(byte[]) writes every element with no length prefix,
        /// so each use adds exactly two padding bytes.
        /// </summary>
        private byte[] arr_append_zero = new byte[2];
        /// <summary>
        /// states receives the ten last-states bytes. Only the first ten of info's twenty entries
        /// are filled by a states-info response.
        /// </summary>
        private byte[] states = new byte[10];
        private byte[] info = new byte[20];
        /// <summary>
        /// Always 0, the software-sync value, and the single payload byte of the PPG and EDA sync
        /// requests.
        /// </summary>
        private byte NO_HW_SYNCH = 0;
        private byte appendzero = 0;
        /// <summary>
        /// Backs Deviceid; the default 2 goes out as 00 02 in the ADXL load-config payload.
        /// </summary>
        private byte deviceid = 2;

        /// <summary>
        /// Exchanges the two bytes of a 16-bit value, so 0xC101 becomes 0x01C1. BinaryWriter writes
        /// little-endian, so writing the swapped value puts the high byte first (C1 01); this is
        /// how the header and the few swapped fields reach big-endian order. Swapping twice
        /// restores the original, which deserialize_Header relies on.
        /// </summary>
        public UInt16 swapshort(UInt16 value)
        {
            int lobyte = value & 0xFF;
            int hibyte = (value >> 8) & 0xFF;
            return (UInt16)(((lobyte) << 8) | hibyte);
        }

        /// <summary>
        /// Stores cmd and status in m_command and m_status, where later serialize_ methods read
        /// them, and returns them as two bytes, command first. The array created before the try is
        /// returned only if serialization throws, and then it holds two zero bytes.
        /// </summary>
        public byte[] get_cmd_status(byte cmd, byte status)
        {
            byte[] serialized_command = new byte[2];
            try
            {
                this.m_command = cmd;
                this.m_status = status;
                serialized_command = this.serialize_commandstatus();
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in get cmd status = " + e);
            }
            return serialized_command;
        }
        /// <summary>
        /// Stores the four header values and returns them as eight big-endian bytes. The length and
        /// checksum are used as given; nothing here computes them. For src 0xC101, dest 0xC300,
        /// length 14 and checksum 0, the result is C1 01 C3 00 00 0E 00 00.
        /// </summary>
        public byte[] header(UInt16 H_src, UInt16 H_dest, UInt16 H_length, UInt16 H_checksum)
        {
            byte[] serialized_Header = new byte[8];
            try
            {
                this.src = H_src;
                this.dest = H_dest;
                this.Pkt_length = H_length;
                this.checksum = H_checksum;
                serialized_Header = this.serialize_Header();
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in header() = " + e);
            }
            return serialized_Header;
        }
        public byte[] serialize_Header()
        {
            MemoryStream memorybuffer = new MemoryStream();
            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                b1.Write(swapshort(this.src));
                b1.Write(swapshort(this.dest));
                b1.Write(swapshort(this.Pkt_length));
                b1.Write(swapshort(this.checksum));
                // Close also closes the MemoryStream, but ToArray still returns the bytes of a
                // closed MemoryStream. The same holds in every serializer below that closes its
                // writer before ToArray.
                b1.Close();
                return memorybuffer.ToArray();
            }
        }

        /// <summary>
        /// Reads four 16-bit values and swaps each back, so the input is taken big-endian: C1 01 C3
        /// 00 00 0E 00 00 sets src 0xC101, dest 0xC300, Pkt_length 14 and checksum 0. Bytes after
        /// the eighth are ignored. A shorter input ends in an EndOfStreamException, which the
        /// IOException handler logs after the fields read so far have been overwritten. Null input
        /// makes the MemoryStream constructor throw, and the general handler logs that.
        /// </summary>
        public void deserialize_Header(byte[] bytedata)
        {
            try
            {
                if ((bytedata != null) && (bytedata.Length != 0))
                {
                    var hex = new StringBuilder(responsepkt.Length);
                    foreach (byte b in bytedata)
                    {
                        hex.Append($"{b:X}");
                    }
                }
                using (MemoryStream stream = new MemoryStream(bytedata))
                {
                    using (BinaryReader sr = new BinaryReader(stream))
                    {
                        this.src = swapshort(sr.ReadUInt16());
                        this.dest = swapshort(sr.ReadUInt16());
                        this.Pkt_length = swapshort(sr.ReadUInt16());
                        this.checksum = swapshort(sr.ReadUInt16());
                        sr.Close();
                    }
                }
            }
            catch (IOException e)
            {
                Console.WriteLine("BLECommands deserialize class not found error5 {0}", e);
            }
            catch (Exception exri)
            {
                Console.WriteLine("BLECommands deserialize io error6 {0}", exri);
            }
        }

        //SLOT UID
        public Byte[] Serialize_SlotUID(List<UInt16> lst_slotUID)
        {
            // Always yields eight bytes: four 16-bit UIDs in little-endian order, with slots past
            // the list's count left at 0xFFFF. A list of 0x0001 and 0x0002 gives 01 00 02 00 FF FF
            // FF FF, and an empty list gives eight FF bytes. A fifth entry overruns slotQueue and
            // throws IndexOutOfRangeException, and a null list throws on Count; nothing here
            // catches either exception.
            MemoryStream memorybuffer = new MemoryStream();
            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                UInt16[] slotQueue = new UInt16[4] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                for (int id = 0; id < lst_slotUID.Count; id++)
                    slotQueue[id] = lst_slotUID[id];
                foreach (UInt16 slotUID in slotQueue)
                    b1.Write(slotUID);
                b1.Close();
                return memorybuffer.ToArray();
            }
        }
        /// <summary>
        /// Writes five bytes in the order deserialize_LedTask reads them back: command, priority,
        /// then the red, green and blue pattern bytes, none of them swapped.
        /// </summary>
        public byte[] serialize_LedTask()
        {
            MemoryStream memorybuffer = new MemoryStream();
            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                b1.Write(command);
                b1.Write(priority);
                b1.Write(r_pattern); // supports red
                b1.Write(g_pattern); // supports green
                b1.Write(b_pattern); // supports blue
                b1.Close();
                return memorybuffer.ToArray();
            }
        }
        /// <summary>
        /// Fills the five LED fields from the first five bytes. A shorter array stops at an
        /// EndOfStreamException, which the IOException handler logs, leaving the fields read so far
        /// updated and the rest unchanged.
        /// </summary>
        public void deserialize_LedTask(byte[] bytedata)
        {
            try
            {
                if ((bytedata != null) && (bytedata.Length != 0))
                {
                    var hex = new StringBuilder(responsepkt.Length);
                    foreach (byte b in bytedata)
                    {
                        hex.Append($"{b:X}");
                    }
                }
                using (MemoryStream stream = new MemoryStream(bytedata))
                {
                    using (BinaryReader sr = new BinaryReader(stream))
                    {
                        this.command = sr.ReadByte();
                        this.priority = sr.ReadByte();
                        this.r_pattern = sr.ReadByte();
                        this.g_pattern = sr.ReadByte();
                        this.b_pattern = sr.ReadByte();
                        sr.Close();
                    }
                }
            }
            catch (IOException e)
            {
                Console.WriteLine("BLECommandsdeserialize class not found error5 {0}", e);
            }
            catch (Exception exri)
            {
                Console.WriteLine("BLECommandsdeserialize io error6 {0}", exri);
            }
        }

        public byte[] serialize_commandstatus()
        {
            MemoryStream memorybuffer = new MemoryStream();
            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                b1.Write(m_command);
                b1.Write(m_status);
                b1.Close();
                return memorybuffer.ToArray();
            }
        }
        /// <summary>
        /// Reads the first two bytes into m_command and m_status, which then steer every serialize_
        /// method that branches on m_command. With fewer than two bytes the read fails and is
        /// logged, and m_command may already hold the new value.
        /// </summary>
        public void deserialize_commandstatus(byte[] bytedata)
        {

            try
            {
                if ((bytedata != null) && (bytedata.Length != 0))
                {
                    var hex = new StringBuilder(responsepkt.Length);
                    foreach (byte b in bytedata)
                    {
                        hex.Append($"{b:X}");
                    }
                }
                using (MemoryStream stream = new MemoryStream(bytedata))
                {
                    using (BinaryReader sr = new BinaryReader(stream))
                    {
                        this.m_command = sr.ReadByte();
                        this.m_status = sr.ReadByte();
                        sr.Close();
                    }
                }
            }
            catch (IOException e)
            {
                Console.WriteLine("Error = " + e);
            }
            catch (Exception exri)
            {
                Console.WriteLine("Error = " + exri);
            }
        }
        /// <summary>
        /// Builds the power-management payload for m_command, one fixed layout per branch. Commands
        /// without a branch give an empty array, as do those whose branch writes nothing
        /// (GET_VERSION_REQ and the battery-info, system-info and MCU-version requests). The
        /// EEPROM, store-RDAC and set-power-state branches write one byte, and the read-RDAC,
        /// boost, OVP, power-control and AD5110-write branches write two.
        /// </summary>
        public byte[] serialize_PM()
        {

            MemoryStream memorybuffer = new MemoryStream();

            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {

                if (m_command == RALDAREN_MAIL_PM_SYS_COMMAND_SET_DATE_TIME_REQ)
                {
                    // Eleven bytes, all little-endian and unswapped: two for year, one each for
                    // month, day, hour, minute and second, and four for TZ_sec.
                    b1.Write(year);
                    b1.Write(month);
                    b1.Write(day);
                    b1.Write(hour);
                    b1.Write(minute);
                    b1.Write(second);
                    b1.Write(TZ_sec);
                    b1.Close();
                }
                else if (m_command == RALDAREN_MAIL_SENSOR_COMMAND_GET_COMMUNICATION_REQ)
                {
                    b1.Write(append_zero);
                    b1.Close();
                }
                else if (m_command == RALDAREN_MAIL_PM_SYS_COMMAND_SET_BAT_THR_REQ)
                {
                    // The threshold goes out high byte first, so 3300 (0x0CE4) becomes 0C E4.
                    b1.Write(swapshort(this.bat_low_thr_mv));
                    b1.Close();
                }
                else if (m_command == RALDAREN_MAIL_PM_SYS_COMMAND_GET_BAT_INFO_REQ)
                {
                    b1.Close();
                }
                else if (m_command == RALDAREN_MAIL_PM_SYS_COMMAND_GET_SYS_INFO_REQ)
                {
                    b1.Close();
                }
                else if (m_command == RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_VERSION_REQ)
                {

                }
                else if (m_command == RALDAREN_MAIL_PM_SYS_COMMAND_GET_MCU_VERSION_REQ)
                {
                    b1.Close();
                }
                else if (m_command == RALDAREN_MAIL_PM_SYS_COMMAND_EEPROM_R_REQ)
                {
                    b1.Write(EEPROM_readlength);
                    b1.Close();
                }
                else if (m_command == RALDAREN_MAIL_PM_SYS_COMMAND_EEPROM_W_REQ)
                {
                    b1.Write(EEPROM_writelength);
                    b1.Close();
                }
                else if ((m_command == M2M2_PM_SYS_COMMAND_ADP5258_READ_RDAC_REQ) || (m_command == M2M2_PM_SYS_COMMAND_AD5110_READ_RDAC_REQ))
                {
                    // Both read-RDAC requests carry two zero bytes and no register data.
                    b1.Write(append_zero);
                    b1.Write(append_zero);
                    b1.Close();
                }
                else if ((m_command == RALDAREN_MAIL_PM_SYS_COMMAND_BOOST_REQ) || (m_command == M2M2_PM_SYS_COMMAND_ADP5350_OVP_SETTING_REQ))
                {
                    b1.Write(boost_enable);
                    b1.Write(boost_ovp);
                    b1.Close();
                }
                else if ((m_command == RALDAREN_MAIL_PM_SYS_COMMAND_POWERCONTROL_REQ) || (m_command == M2M2_PM_SYS_COMMAND_AD5110_WRITE_RDAC_REQ))
                {
                    // A zero byte comes first, then the value, so power_value 0x40 gives 00 40.
                    b1.Write(append_zero);
                    b1.Write(power_value);
                    b1.Close();
                }
                else if (m_command == RALDAREN_MAIL_PM_SYS_COMMAND_STORE_RDAC_TOEEPROM_REQ)
                {
                    b1.Write(power_enable);
                    b1.Close();
                }
                //power down state = 3
                else if (m_command == RALDAREN_MAIL_PM_SYS_COMMAND_SET_PWR_STATE_REQ)
                {
                    // Whatever state is wanted, the payload is the single SHUTDOWN byte 0x03; the
                    // ACTIVE, FLEXI and HIBERNATE fields are not read here.
                    b1.Write(RALDAREN_MAIL_PM_SYS_PWR_STATE_SHUTDOWN);
                    b1.Close();
                }
                else if (m_command == RALDAREN_MAIL_APPLICATION_SET_DECIMATION_REQ)
                {
                    // Chooses the stream from dest, which header() set. The payload is that
                    // stream's address, unswapped and so little-endian, followed by a decimation
                    // byte fixed at 1. For dest 0xC300, the result is 00 C4 01. A dest not listed
                    // below writes nothing, and the payload is empty.
                    if (dest == RALDAREN_MAIL_ADDR_MED_EDA)
                    {
                        mEDAGraphDecimationValue = 1;
                        byte mGraphDec = (byte)mEDAGraphDecimationValue;
                        b1.Write(RALDAREN_MAIL_ADDR_MED_EDA_STREAM);
                        b1.Write(mGraphDec);
                    }
                    else if (dest == RALDAREN_MAIL_ADDR_MED_ECG)
                    {
                        mECGGraphDecimationValue = 1;
                        byte mGraphDec = (byte)(mECGGraphDecimationValue );
                        b1.Write(RALDAREN_MAIL_ADDR_MED_ECG_STREAM);
                        b1.Write(mGraphDec);
                    }
                    else if (dest == RALDAREN_MAIL_ADDR_SENSOR_ADPD)
                    {
                        mADPDGraphDecimationValue = 1;
                        byte mGraphDec = (byte)(mADPDGraphDecimationValue ) ;
                        b1.Write(RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM);
                        b1.Write(mGraphDec);
                    }
                    else if (dest == RALDAREN_MAIL_ADDR_SENSOR_ADXL)
                    {
                        mADXLGraphDecimationValue = 1;
                        byte mGraphDec = (byte)(mADXLGraphDecimationValue);
                        b1.Write(RALDAREN_MAIL_ADDR_SENSOR_ADXL_STREAM);
                        b1.Write(mGraphDec);
                    }
                    else if (dest == RALDAREN_MAIL_ADDR_MED_PPG)
                    {
                        mPPGGraphDecimationValue = 1;
                        byte mGraphDec = (byte)(mPPGGraphDecimationValue);
                        b1.Write(RALDAREN_MAIL_ADDR_MED_PPG_STREAM);
                        b1.Write(mGraphDec);
                    }
                    else if (dest == RALDAREN_MAIL_ADDR_MED_SYNC_ADPD_ADXL)
                    {
                        // The sync ADPD/ADXL stream records its value in mPPGGraphDecimationValue,
                        // because there is no separate field for it.
                        mPPGGraphDecimationValue = 1;
                        byte mGraphDec = (byte)(mPPGGraphDecimationValue);
                        b1.Write(RALDAREN_MAIL_ADDR_MED_SYNC_ADPD_ADXL_STREAM);
                        b1.Write(mGraphDec);
                    }
                    else if (dest == RALDAREN_MAIL_ADDR_MED_BCM)
                    {
                        mBCMGraphDecimationValue = 1;
                        byte mGraphDec = (byte)(mBCMGraphDecimationValue);
                        b1.Write(RALDAREN_MAIL_ADDR_MED_BCM_STREAM);
                        b1.Write(mGraphDec);
                    }

                    b1.Close();
                }
                return memorybuffer.ToArray();
            }

        }

        /// <summary>
        /// Used only for the AD5940 WRITE_DCFG request (0x2F): num_ops as one byte, then the
        /// address and value arrays copied byte for byte in the caller's order with no swapping.
        /// Any other m_command gives an empty array. The parameters hide the static address and
        /// value arrays of the same names.
        /// </summary>
        public byte[] serialize_COMMON_APPLICATION_TASK32bit(byte[] address, byte[] value)
        {

            MemoryStream memorybuffer = new MemoryStream();
            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                if (this.m_command == RALDAREN_MAIL_AD5940_APP_CMD_WRITE_DCFG_REQ)
                {
                    b1.Write(this.num_ops);
                    b1.Write(address);
                    b1.Write(value);
                    b1.Close();
                }
                return memorybuffer.ToArray();
            }

        }

        /// <summary>
        /// Used only for the WRITE_LCFG request (0x18): the num_ops byte followed by the address
        /// array as raw bytes. The caller's array must therefore already hold every op in wire
        /// order. Other commands give an empty array.
        /// </summary>
        public byte[] serialize_COMMON_APPLICATION_TASK64bit(byte[] address)
        {

            MemoryStream memorybuffer = new MemoryStream();
            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                if (this.m_command == RALDAREN_MAIL_PPG_APP_CMD_WRITE_LCFG_REQ)
                {
                    b1.Write(this.num_ops);
                    b1.Write(address);
                    b1.Close();
                }
                return memorybuffer.ToArray();
            }

        }


        /// <summary>
        /// Lays out 16-bit register operations for m_command. address and value are read by index
        /// up to num_ops, so each must hold at least num_ops entries, or the
        /// IndexOutOfRangeException reaches the caller. The subscribe branch reads neither array,
        /// so both may be null there. Register numbers and values go out little-endian, without
        /// swapshort.
        /// </summary>
        public byte[] serialize_COMMON_APPLICATION_TASK(short[] address, short[] value)
        {

            MemoryStream memorybuffer = new MemoryStream();
            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                if (this.m_command == RALDAREN_MAIL_SENSOR_COMMON_CMD_WRITE_REG_16_REQ)
                {
                    // With num_ops 1, address[0] 0x0012 and value[0] 0x1234, the payload is 01 12
                    // 00 34 12: the count, then each address/value pair.
                    b1.Write(this.num_ops);
                    for (int n = 0; n < this.num_ops; n++)
                    {
                        b1.Write(address[n]);
                        b1.Write(value[n]);
                    }
                    b1.Close();
                }
                else if (this.m_command == RALDAREN_MAIL_SENSOR_COMMON_CMD_READ_REG_16_REQ)
                {
                    // Same layout as the write, except that each value slot is two zero bytes from
                    // arr_append_zero. num_ops 1 gives five bytes.
                    b1.Write(this.num_ops);
                    for (int n = 0; n < this.num_ops; n++)
                    {
                        b1.Write(address[n]);
                        b1.Write(arr_append_zero);
                    }
                    b1.Close();
                }

                else if (this.m_command == RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ)
                {
                    // Always names the ADPD stream, whatever dest holds.
                    // serialize_Other_COMMON_APPLICATION_TASK is the subscribe serializer that
                    // picks the stream from dest.
                    b1.Write(RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM);
                    b1.Close();

                }
                else if (this.m_command == RALDAREN_MAIL_BCM_APP_CMD_READ_LCFG_REQ)
                {
                    // Each op is the 16-bit address followed by four zero bytes from two
                    // arr_append_zero writes, six bytes per op after the count.
                    b1.Write(this.num_ops);
                    for (int n = 0; n < this.num_ops; n++)
                    {
                        b1.Write(address[n]);
                        b1.Write(arr_append_zero);
                        b1.Write(arr_append_zero);
                    }
                    b1.Close();

                }

                return memorybuffer.ToArray();
            }

        }

        /// <summary>
        /// Payload for subscribe, unsubscribe and EDA dynamic-scale requests: the address of the
        /// stream that belongs to dest, as two little-endian bytes. The branches are tried in order
        /// and the first match wins, so an EDA-bound dynamic-scale request gets the EDA stream
        /// address rather than the int from the last branch. Other commands, or a dest with no
        /// branch, give an empty array.
        /// </summary>
        public byte[] serialize_Other_COMMON_APPLICATION_TASK()
        {

            MemoryStream memorybuffer = new MemoryStream();
            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                if ((this.m_command == RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ) || (this.m_command == RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ) || (this.m_command == M2M2_EDA_APP_CMD_DYNAMIC_SCALE_REQ))
                {
                    if (this.dest == RALDAREN_MAIL_ADDR_MED_EDA)
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_MED_EDA_STREAM);
                        b1.Close();
                    }
                    else if (this.dest == RALDAREN_MAIL_ADDR_SENSOR_ADPD)
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM);
                        b1.Close();
                    }
                    else if (this.dest == RALDAREN_MAIL_ADDR_SENSOR_ADXL)
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_SENSOR_ADXL_STREAM);
                        b1.Close();
                    }
                    else if (this.dest == RALDAREN_MAIL_ADDR_SENSOR_AD7156)
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_SENSOR_AD7156_STREAM);
                        b1.Close();
                    }
                    else if ((this.dest == RALDAREN_MAIL_ADDR_MED_PPG) && (!is_HRVenabled && !is_AGCenabled))
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_MED_PPG_STREAM);
                        b1.Close();
                    }
                    else if ((this.dest == RALDAREN_MAIL_ADDR_MED_PPG) && (is_HRVenabled))
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_MED_HRV_STREAM);
                        b1.Close();
                        is_HRVenabled = false;
                    }
                    else if ((this.dest == RALDAREN_MAIL_ADDR_SENSOR_ADPDCL || this.dest == RALDAREN_MAIL_ADDR_MED_PPG) && (is_AGCenabled))
                    {
                        if (ApplicationType == APPLICATION_TYPE.AGC_APPLICATION)
                            b1.Write(RALDAREN_MAIL_ADDR_MED_AGC_STREAM_DYNAMIC);
                        else if (ApplicationType == APPLICATION_TYPE.STATIC_AGC_APPLICATION)
                            b1.Write(RALDAREN_MAIL_ADDR_MED_AGC_STREAM_STATIC);
                        b1.Close();
                        is_AGCenabled = false;
                    }
                    else if (this.dest == RALDAREN_MAIL_ADDR_MED_ECG)
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_MED_ECG_STREAM);
                        b1.Close();
                    }
                    else if (this.dest == RALDAREN_MAIL_ADDR_MED_SYNC_ADPD_ADXL)
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_MED_SYNC_ADPD_ADXL_STREAM);
                        b1.Close();
                    }
                    else if (this.dest == RALDAREN_MAIL_ADDR_MED_TEMP)
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_MED_TEMP_STREAM);
                        b1.Close();
                    }
                    else if (this.dest == RALDAREN_MAIL_ADDR_MED_PED)
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_MED_PED_STREAM);
                        b1.Close();
                    }
                    else if (this.dest == RALDAREN_MAIL_ADDR_MED_BCM)
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_MED_BCM_STREAM);
                        b1.Close();
                    }
                    else if (this.dest == RALDAREN_MAIL_ADDR_MED_SQI)
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_MED_SQI_STREAM);
                        b1.Close();
                    }
                    else if (this.dest == RALDAREN_MAIL_ADDR_MED_MD)
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_MED_MD_STREAM);
                        b1.Close();
                    }
                    else if (this.dest == RALDAREN_MAIL_ADDR_MED_RR)
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_MED_RR_STREAM);
                        b1.Close();
                    }
                    else if (this.dest == RALDAREN_MAIL_ADDR_MED_SWO2)
                    {
                        b1.Write(RALDAREN_MAIL_ADDR_MED_SWO2_STREAM);
                        b1.Close();
                    }
                    else if ((this.m_command == M2M2_EDA_APP_CMD_DYNAMIC_SCALE_REQ))
                    {
                        b1.Write(1);
                        b1.Close();
                    }
                }
                return memorybuffer.ToArray();
            }

        }

        /// <summary>
        /// Branches on command, not m_command, and get_cmd_status does not set command. Each branch
        /// writes a short fixed payload, and a command with no branch gives an empty array.
        /// </summary>
        public byte[] serialize_PS_PPG()
        {

            MemoryStream memorybuffer = new MemoryStream();

            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                if (command == RALDAREN_MAIL_PPG_APP_CMD_GET_STATES_INFO_REQ)
                {
                    // The static cmd_stateinfo is the whole payload; it is 0 unless it has been
                    // assigned.
                    b1.Write(cmd_stateinfo);
                    b1.Close();
                }
                else if (command == RALDAREN_MAIL_PPG_APP_CMD_SET_SYNC_REQ)
                {
                    // Both sync requests carry NO_HW_SYNCH, which is 0, so GET_SYNC sends the same
                    // byte as SET_SYNC.
                    b1.Write(this.NO_HW_SYNCH);
                    b1.Close();
                }
                else if (command == RALDAREN_MAIL_PPG_APP_CMD_GET_SYNC_REQ)
                {
                    b1.Write(this.NO_HW_SYNCH);
                    b1.Close();
                }
                else if (command == RALDAREN_MAIL_PPG_APP_CMD_SET_LCFG_REQ)
                {
                    // lcfgid keeps the unswapped id, and the swapped value goes out high byte
                    // first, so the 0x6900 from setsensortype is sent as 69 00.
                    lcfgid = setsensortype();
                    b1.Write(swapshort(lcfgid));
                    b1.Close();
                }
                else if (command == RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_VERSION_REQ)
                {
                    // b1.Write(0) writes an int, which is four zero bytes, and the two appendzero
                    // bytes follow, six zero bytes in all. serialize_PS_ECG sends only the four.
                    b1.Write(0);
                    b1.Write(this.appendzero);
                    b1.Write(this.appendzero);
                    b1.Close();
                }
                else if (command == RALDAREN_MAIL_PPG_APP_CMD_WRITE_LCFG_REQ)
                {
                    // num_ops is written as one byte, then the int 3 (1 + 2) once per op as four
                    // little-endian bytes. With num_ops 1, the payload is 01 03 00 00 00.
                    b1.Write(this.num_ops);
                    {
                        for (int i = 0; i < num_ops; i++)
                            b1.Write(1 + 2);
                    }
                    b1.Close();
                }
                return memorybuffer.ToArray();
            }
        }

        /// <summary>
        /// Parses a PPG response selected by command, which must hold the response code before the
        /// call. Results land in the private states and info arrays, in num_ops, and in the static
        /// address and PPG_Regvalue arrays; nothing is returned. A read past the end, or into a
        /// null or short array, is caught and logged, and the values read up to that point stay in
        /// place.
        /// </summary>
        public void deserialize_PS_PPG(byte[] bytedata)
        {
            try
            {

                if ((bytedata != null) && (bytedata.Length != 0))
                {
                    var hex = new StringBuilder(responsepkt.Length);
                    foreach (byte b in bytedata)
                    {
                        hex.Append($"{b:X}");
                    }

                }

                // Deserializes the Status response.
                using (MemoryStream stream = new MemoryStream(bytedata))
                {
                    using (BinaryReader sr = new BinaryReader(stream))
                    {
                        if (command == RALDAREN_MAIL_PPG_APP_CMD_GET_LAST_STATES_RESP)
                        {

                            // Exactly ten bytes are read, so a response must carry at least ten or
                            // the read stops partway.
                            states[0] = sr.ReadByte();
                            states[1] = sr.ReadByte();
                            states[2] = sr.ReadByte();
                            states[3] = sr.ReadByte();
                            states[4] = sr.ReadByte();
                            states[5] = sr.ReadByte();
                            states[6] = sr.ReadByte();
                            states[7] = sr.ReadByte();
                            states[8] = sr.ReadByte();
                            states[9] = sr.ReadByte();
                        }
                        else if (command == RALDAREN_MAIL_PPG_APP_CMD_GET_STATES_INFO_RESP)
                        {

                            info[0] = sr.ReadByte();
                            info[1] = sr.ReadByte();
                            info[2] = sr.ReadByte();
                            info[3] = sr.ReadByte();
                            info[4] = sr.ReadByte();
                            info[5] = sr.ReadByte();
                            info[6] = sr.ReadByte();
                            info[7] = sr.ReadByte();
                            info[8] = sr.ReadByte();
                            info[9] = sr.ReadByte();

                        }
                        else if (command == RALDAREN_MAIL_PM_SYS_COMMAND_GET_BAT_INFO_RESP)
                        {
                        }
                        else if (command == RALDAREN_MAIL_PPG_APP_CMD_WRITE_LCFG_RESP)
                        {
                            // The count byte replaces num_ops, which later serializers then send.
                            // The loop reads num_ops + 1 entries, each a one-byte address widened
                            // into the short array followed by a four-byte little-endian int. A
                            // count of 1 therefore needs 1 + 2 × 5 = 11 bytes.
                            num_ops = sr.ReadByte();
                            for (int i = 0; i <= num_ops; i++)
                            {
                                address[i] = sr.ReadByte();
                                PPG_Regvalue[i] = sr.ReadInt32();
                            }
                        }
                    }
                }
            }

            catch (IOException e)
            {
                Console.WriteLine("Error in  deserialize_PS_PPG() = " + e);
            }
            catch (Exception exri)
            {
                Console.WriteLine("Error in  deserialize_PS_PPG() = " + exri);
            }
        }
        /// <summary>
        /// Same layouts as serialize_PS_PPG, keyed on command and the PPG command codes, except
        /// that the version request carries only the four-byte int 0.
        /// </summary>
        public byte[] serialize_PS_ECG()
        {

            MemoryStream memorybuffer = new MemoryStream();

            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                if (command == RALDAREN_MAIL_PPG_APP_CMD_GET_STATES_INFO_REQ)
                {
                    b1.Write(cmd_stateinfo);
                    b1.Close();
                }
                else if (command == RALDAREN_MAIL_PPG_APP_CMD_SET_SYNC_REQ)
                {
                    b1.Write(this.NO_HW_SYNCH);
                    b1.Close();
                }
                else if (command == RALDAREN_MAIL_PPG_APP_CMD_GET_SYNC_REQ)
                {
                    b1.Write(this.NO_HW_SYNCH);
                    b1.Close();
                }
                else if (command == RALDAREN_MAIL_PPG_APP_CMD_SET_LCFG_REQ)
                {
                    lcfgid = setsensortype();
                    b1.Write(swapshort(lcfgid));
                    b1.Close();
                }
                else if (command == RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_VERSION_REQ)
                {
                    b1.Write(0);
                    b1.Close();
                }
                else if (command == RALDAREN_MAIL_PPG_APP_CMD_WRITE_LCFG_REQ)
                {
                    b1.Write(num_ops);
                    {
                        for (int i = 0; i < num_ops; i++)
                            b1.Write(1 + 2);
                    }
                    b1.Close();
                }
                return memorybuffer.ToArray();
            }
        }

        /// <summary>
        /// Produces count zero bytes when command is GET_VERSION_REQ (0), which is also command's
        /// default. A count of zero or less, or any other command, gives an empty array.
        /// </summary>
        public byte[] serialize_AppendZero(int count)
        {

            MemoryStream memorybuffer = new MemoryStream();

            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                if (command == RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_VERSION_REQ)
                {
                    for (int i = 0; i < count; i++)
                    {
                        b1.Write(appendzero);
                    }

                    b1.Close();
                }
                return memorybuffer.ToArray();
            }
        }

        /// <summary>
        /// Same parsing as deserialize_PS_PPG, into the same states, info, num_ops and static
        /// arrays, so each overwrites the other's results.
        /// </summary>
        public void deserialize_PS_ECG(byte[] bytedata)
        {
            try
            {

                if ((bytedata != null) && (bytedata.Length != 0))
                {
                    var hex = new StringBuilder(responsepkt.Length);
                    foreach (byte b in bytedata)
                    {
                        hex.Append($"{b:X}");
                    }

                }

                // Deserializes the Status response.
                using (MemoryStream stream = new MemoryStream(bytedata))
                {
                    using (BinaryReader sr = new BinaryReader(stream))
                    {
                        if (command == RALDAREN_MAIL_PPG_APP_CMD_GET_LAST_STATES_RESP)
                        {

                            states[0] = sr.ReadByte();
                            states[1] = sr.ReadByte();
                            states[2] = sr.ReadByte();
                            states[3] = sr.ReadByte();
                            states[4] = sr.ReadByte();
                            states[5] = sr.ReadByte();
                            states[6] = sr.ReadByte();
                            states[7] = sr.ReadByte();
                            states[8] = sr.ReadByte();
                            states[9] = sr.ReadByte();
                        }
                        else if (command == RALDAREN_MAIL_PPG_APP_CMD_GET_STATES_INFO_RESP)
                        {

                            info[0] = sr.ReadByte();
                            info[1] = sr.ReadByte();
                            info[2] = sr.ReadByte();
                            info[3] = sr.ReadByte();
                            info[4] = sr.ReadByte();
                            info[5] = sr.ReadByte();
                            info[6] = sr.ReadByte();
                            info[7] = sr.ReadByte();
                            info[8] = sr.ReadByte();
                            info[9] = sr.ReadByte();

                        }
                        else if (command == RALDAREN_MAIL_PM_SYS_COMMAND_GET_BAT_INFO_RESP)
                        {
                        }
                        else if (command == RALDAREN_MAIL_PPG_APP_CMD_WRITE_LCFG_RESP)
                        {
                            num_ops = sr.ReadByte();
                            for (int i = 0; i <= num_ops; i++)
                            {
                                address[i] = sr.ReadByte();
                                PPG_Regvalue[i] = sr.ReadInt32();
                            }
                        }
                    }
                }
            }

            catch (IOException e)
            {
                Console.WriteLine("Error in  deserialize_PS_PPG() = " + e);
            }
            catch (Exception exri)
            {
                Console.WriteLine("Error in  deserialize_PS_PPG() = " + exri);
            }
        }

        /// <summary>
        /// Wraps deviceid (default 2), the byte that serialize_PS_SENSOR_ADXL widens and sends as
        /// two bytes.
        /// </summary>
        public byte Deviceid
        {
            get { return deviceid; }
            set { deviceid = value; }
        }
        /// <summary>
        /// Branches on m_command. The load-config request gets the device-id byte plus padding up
        /// to length - header_length bytes, and the slot-parameter request gets the two slot-mode
        /// values; any other code gives an empty array.
        /// </summary>
        public byte[] serialize_PS_SENSOR_ADPD()
        {

            MemoryStream memorybuffer = new MemoryStream();

            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                if (m_command == RALDAREN_MAIL_SENSOR_ADPD_COMMAND_LOAD_CFG_REQ)
                {
                    // The device id is cut to one byte. With the default Dev_ID 0x02, length 12
                    // and header_length 10, the loop runs 12 - 10 - 1 = 1 time, and the payload is
                    // 02 00.
                    b1.Write((byte)Dev_ID);
                    for (int n = 0; n < length - header_length - 1; n++)//remaining is append zero
                        b1.Write(append_zero);
                    b1.Close();
                }
                else if (m_command == RALDAREN_MAIL_APPLICATION_SENSOR_ADPD_CMD_UPDATE_SLOT_PARAM_REQ)
                {
                    // SlotModeA is written before SlotModeB, with no count byte or padding.
                    b1.Write(SlotModeA);
                    b1.Write(SlotModeB);
                }
                return memorybuffer.ToArray();
            }
        }
        public void deserialize_PS_SENSOR_ADPD(byte[] bytedata)
        {
            try
            {

                if ((bytedata != null) && (bytedata.Length != 0))
                {
                    var hex = new StringBuilder(responsepkt.Length);
                    foreach (byte b in bytedata)
                    {
                        hex.Append($"{b:X}");
                    }
                }

                // Deserializes the Status response.
                using (MemoryStream stream = new MemoryStream())
                {
                    using (BinaryReader sr = new BinaryReader(stream))
                    {
                        if (m_command == RALDAREN_MAIL_SENSOR_ADPD_COMMAND_LOAD_CFG_RESP)
                        {

                        }
                    }
                }
            }
            catch (IOException e)
            {
                Console.WriteLine("Error in  deserialize_PS_SENSOR_ADPD() = " + e);
            }
            catch (Exception exri)
            {
                Console.WriteLine("Error in  deserialize_PS_SENSOR_ADPD() = " + exri);
            }
        }

        public byte[] serialize_PS_SENSOR_ADXL()
        {

            MemoryStream memorybuffer = new MemoryStream();

            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                if (m_command == RALDAREN_MAIL_SENSOR_ADXL_COMMAND_LOAD_CFG_REQ)
                {
                    // Deviceid is widened to 16 bits and swapped, so it goes out big-endian as two
                    // bytes, and the default 2 gives 00 02. The same m_command 0x42 gets a
                    // one-byte-plus-padding layout from serialize_PS_SENSOR_ADPD, so the method
                    // called decides the format.
                    b1.Write(swapshort(this.Deviceid));//device id

                    b1.Close();
                }
                return memorybuffer.ToArray();
            }
        }
        public void deserialize_PS_SENSOR_ADXL(byte[] bytedata)
        {
            try
            {

                if ((bytedata != null) && (bytedata.Length != 0))
                {
                    var hex = new StringBuilder(responsepkt.Length);
                    foreach (byte b in bytedata)
                    {
                        hex.Append($"{b:X}");
                    }
                }

                // Deserializes the Status response.
                using (MemoryStream stream = new MemoryStream())
                {
                    using (BinaryReader sr = new BinaryReader(stream))
                    {
                        if (m_command == RALDAREN_MAIL_SENSOR_ADXL_COMMAND_LOAD_CFG_RESP)
                        {

                        }
                    }
                }
            }
            catch (IOException e)
            {
                Console.WriteLine("Error in  deserialize_PS_SENSOR_ADXL() = " + e);
            }
            catch (Exception exri)
            {
                Console.WriteLine("Error in  deserialize_PS_SENSOR_ADXL() = " + exri);
            }
        }

        /// <summary>
        /// Sends num_ops as the single payload byte of the dynamic-scale request; this is 1 unless
        /// a WRITE_LCFG response has changed it. ToArray runs after the using block has disposed
        /// the writer and closed the stream, and a closed MemoryStream still returns its bytes.
        /// </summary>
        public byte[] Serialize_Dynamic_Scaling_EDA()
        {
            MemoryStream memorybuffer = new MemoryStream();
            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                if (this.m_command == M2M2_EDA_APP_CMD_DYNAMIC_SCALE_REQ)
                {
                    b1.Write(num_ops);
                    b1.Close();
                }
            }
            return memorybuffer.ToArray();

        }
        public byte[] Serialize_Dynamic_Scaling_Disable_EDA() // Make Num_ops to 0 
        {
            MemoryStream memorybuffer = new MemoryStream();

            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                if (this.m_command == M2M2_EDA_APP_CMD_DYNAMIC_SCALE_REQ)
                {
                    // A single zero byte as the count, where Serialize_Dynamic_Scaling_EDA sends
                    // num_ops. Any other m_command gives an empty array.
                    b1.Write(append_zero);
                    b1.Close();
                }
            }
            return memorybuffer.ToArray();

        }
        /// <summary>
        /// The LCFG read and write branches test m_command, while the sync and set-LCFG branches
        /// test command. The m_command tests come first, so a matching m_command wins even when
        /// command also holds a matching code.
        /// </summary>
        public byte[] Serialize_PS_SENSOR_EDA()
        {

            MemoryStream memorybuffer = new MemoryStream();

            using (BinaryWriter b1 = new BinaryWriter(memorybuffer))
            {
                if (m_command == RALDAREN_MAIL_EDA_APP_CMD_READ_LCFG_REQ)
                {
                    // The count byte counts the ops written below, one more than num_ops_eda.
                    b1.Write((byte)(num_ops_eda + 1));
                    // The LCFG read always asks for field 0x03 with a zero value, overwriting slot
                    // 0 of the shared static arrays.
                    field_eda[0] = 0x03;
                    value_eda[0] = 0;
                    {
                        // With num_ops_eda 0 the loop runs once, and the payload is 01 03 00 00 00
                        // 00: the count, the field byte and the four-byte value.
                        for (int i = 0; i <= num_ops_eda; i++)
                        {
                            b1.Write(field_eda[0]); b1.Write(value_eda[0]);
                        }

                    }
                    b1.Close();
                }
                else if (m_command == RALDAREN_MAIL_EDA_APP_CMD_WRITE_LCFG_REQ)
                {
                    // Here the count is num_ops_eda itself, and the loop runs that many times,
                    // writing slot 0's field byte and four-byte value each time. At the default 0,
                    // only the count byte 00 is sent.
                    b1.Write(num_ops_eda);
                    {
                        for (int i = 0; i < num_ops_eda; i++)
                        {
                            b1.Write(field_eda[0]); b1.Write(value_eda[0]);
                        }

                    }
                    b1.Close();
                }
                else if (command == RALDAREN_MAIL_EDA_APP_CMD_SET_SYNC_REQ)
                {
                    // Both EDA sync requests carry the single byte NO_HW_SYNCH (0).
                    b1.Write(this.NO_HW_SYNCH);
                    b1.Close();
                }
                else if (command == RALDAREN_MAIL_EDA_APP_CMD_GET_SYNC_REQ)
                {
                    b1.Write(this.NO_HW_SYNCH);
                    b1.Close();
                }
                else if (command == RALDAREN_MAIL_EDA_APP_CMD_SET_LCFG_REQ)
                {
                    // The same fixed id as the PPG set-LCFG request, sent high byte first.
                    lcfgid = setsensortype();
                    b1.Write(swapshort(lcfgid));
                    b1.Close();
                }
                return memorybuffer.ToArray();
            }

        }

        /// <summary>
        /// Builds date-time, key-value and stream-selection payloads for m_command. The try has
        /// only an empty finally, so exceptions here reach the caller instead of being logged; a
        /// null subID, for example, makes BinaryWriter throw ArgumentNullException.
        /// </summary>
        public byte[] serialize_FileSystem(byte[] subID)
        {
            MemoryStream memoryBuffer = new MemoryStream();
            try
            {
                using (BinaryWriter b1 = new BinaryWriter(memoryBuffer))
                {
                    if (m_command == RALDAREN_MAIL_PM_SYS_COMMAND_SET_DATE_TIME_REQ)
                    {
                        //rtc time streaming setting
                        b1.Write(referencehr);
                        //get and set
                        b1.Write(year);
                        // Together with referencehr, the payload is 13 little-endian bytes, two
                        // more than serialize_PM's date-time payload.
                        b1.Write(month);
                        b1.Write(day);
                        b1.Write(hour);
                        b1.Write(minute);
                        b1.Write(second);
                        b1.Write(TZ_sec);
                        b1.Close();
                    }
                    else if (m_command == RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_KEY_VALUE_PAIR_REQ)
                    {
                        // The subID bytes go out exactly as given, with no length prefix, so the
                        // receiver must know their size.
                        b1.Write(subID); //subscribe ID
                        b1.Close();
                    }
                    else if (m_command == RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ || m_command == RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ || m_command == RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_STATUS_REQ || m_command == M2M2_FILE_SYS_CMD_LOG_STREAM_REQ || m_command == M2M2_FILE_SYS_CMD_STOP_STREAM_REQ)
                    {
                        // The stream address comes from ApplicationType, not dest, and is written
                        // unswapped; all five commands get the same layout. An ApplicationType
                        // with no branch, such as SENSORSPO2_APPLICATION or the auto-numbered
                        // older names, leaves the payload empty. Alias names reach the branch of
                        // the member they equal.
                        if (ApplicationType == APPLICATION_TYPE.SENSORADPD_APPLICATION || ApplicationType == APPLICATION_TYPE.GESTURE)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_SENSOR_ADPD_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.SENSORADPDCL_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.SQI_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_SQI_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.MD_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_MD_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.RR_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_RR_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.SENSORSWO2_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_SWO2_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.SENSORADXL_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_SENSOR_ADXL_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.AD7156_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_SENSOR_AD7156_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.SENSOREDA_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_EDA_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.SENSORECG_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_ECG_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.PPG_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_PPG_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_SYNC_ADPD_ADXL_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.AGC_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_AGC_STREAM_DYNAMIC);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.STATIC_AGC_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_AGC_STREAM_STATIC);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.ADP_APPLICATION)
                        {
                            // ADP_APPLICATION sends the system ADP address 0xC691 itself, because
                            // no separate stream address exists for it.
                            b1.Write(RALDAREN_MAIL_ADDR_SYS_ADP);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.TEMPERATURE_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_TEMP_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.PEDO_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_PED_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.HRV_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_HRV_STREAM);
                            b1.Close();
                        }
                        else if (ApplicationType == APPLICATION_TYPE.BCM_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_BCM_STREAM);
                            b1.Close();

                        }
                        else if (ApplicationType == APPLICATION_TYPE.BCM_ALGO_APPLICATION)
                        {
                            b1.Write(RALDAREN_MAIL_ADDR_MED_BIAALGO_STREAM);
                            b1.Close();
                        }
                    }
                    // Reached for every m_command; a command outside the branches above gives an
                    // empty array.
                    return memoryBuffer.ToArray();
                }
            }
            finally
            {
            }
        }
        /// <summary>
        /// Returns a fixed 16-bit LCFG id that takes no input. The PPG, ECG and EDA serializers
        /// store it in lcfgid and send it swapped, high byte first, so every set-LCFG request
        /// carries the same id.
        /// </summary>
        public static UInt16 setsensortype()
        {
            return 0x6900;
        }
    }
}
