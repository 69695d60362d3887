/*
 * Builds the byte packets for board requests, one public method per request, each taking an object
 * argument so every builder has the same shape. A method either forwards to the matching
 * M2M2_Class builder, usually ignoring the argument, or calls Build with a destination address and
 * a command code, where the argument becomes the payload only when it is a byte array. Build gets
 * the header and the command/status pair from M2M2CommandSerializer and joins them with the
 * payload through M2M2_Class.concatbytearray. No builder changes any field, so calls need no
 * particular order.
 */
using System;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// Builds the request packets the transport sends through COMMAND_REQ_API (one builder per
    /// APP_REQUEST, each taking the request's argument). Where M2M2_Class holds a builder it is
    /// used; the others write header, command and status, and the argument's bytes as payload.
    /// The command codes are one below the reply codes Data_splitter handles.
    /// </summary>
    public partial class GenerateM2M2Commands
    {
        /// <summary>
        /// Created once by the static initializer; together with the private constructor this makes
        /// Instance the only object of this class.
        /// </summary>
        private static readonly GenerateM2M2Commands m_instance = new GenerateM2M2Commands();

        public static GenerateM2M2Commands Instance { get { return m_instance; } }

        /// <summary>Which stream the PSM switch-to mode sends to the SDK first.</summary>
        public enum SWITCH_TO_TYPE
        {
            NONE,
            ADPD
        }

        /// <summary>
        /// Starts as NONE; nothing in this class reads or writes it after that, so it holds
        /// whatever other code last set.
        /// </summary>
        public SWITCH_TO_TYPE eSwithToType = SWITCH_TO_TYPE.NONE;

        /// <summary>
        /// Both shared instances are fetched when the singleton is built, so every builder here
        /// uses the same M2M2_Class and serializer objects.
        /// </summary>
        readonly M2M2_Class m2m2_inst = M2M2_Class.Instance;
        readonly M2M2CommandSerializer m2m2_cmd = M2M2CommandSerializer.Instance;

        /// <summary>
        /// Request codes for the command byte that Build passes to get_cmd_status, for requests the
        /// serializer does not name.
        /// </summary>
        const byte DCB_READ_REQ = 0x97;
        const byte DCB_WRITE_REQ = 0x99;
        const byte DCB_ERASE_REQ = 0x9B;
        const byte DCB_STATUS_REQ = 0x9D;
        const byte FS_START_LOG_REQ = 0x64;
        const byte FS_START_APPEND_LOG_REQ = 0x66;
        const byte FS_VOLUME_INFO_REQ = 0x4E;
        const byte LOAD_ADP5360_CONFIG_REQ = 0x42;
        /// <summary>
        /// Destination addresses passed to Build where the serializer has no named address for the
        /// target.
        /// </summary>
        const ushort ADDR_USER0 = 0xC80A;
        const ushort ADDR_ADP5360 = 0xC691;

        /// <summary>
        /// Private so that Instance stays the only object.
        /// </summary>
        GenerateM2M2Commands()
        {
        }

        /// <summary>Header (whole length), command and status OK, then the payload.</summary>
        byte[] Build(ushort destination, byte command, object argument)
        {
            // Any argument that is not a byte array, including null, an int or a string, gives an
            // empty payload. This is why some builders below convert an int or a string to bytes
            // before calling Build.
            byte[] payload = argument as byte[] ?? new byte[0];
            // The length field is 10 plus the payload length: an empty payload gives 10, and a
            // 4-byte payload gives 14. It is cast to ushort, so a payload over 65525 bytes wraps
            // the value.
            byte[] header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, destination, (ushort)(10 + payload.Length), 0);
            byte[] cmd_status = m2m2_cmd.get_cmd_status(command, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            // The order is header, then command and status, then payload; the length written in
            // the header counts all three.
            return m2m2_inst.concatbytearray(header, cmd_status, payload);
        }

        /// <summary>
        /// The argument is ignored; the packet comes entirely from M2M2_Class, as in the other
        /// builders that forward to m2m2_inst.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_START_REQ(object argument)
        {
            return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_START_REQ();
        }

        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_STOP_REQ(object argument)
        {
            return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_STOP_REQ();
        }

        /// <summary>
        /// DCB read, write, erase and status all go to the PM address; the caller's byte array is
        /// the whole payload, and any other argument sends none.
        /// </summary>
        public byte[] m2m2_DCB_READ_REQ(object argument)
        {
            return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, DCB_READ_REQ, argument);
        }

        public byte[] m2m2_DCB_WRITE_REQ(object argument)
        {
            return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, DCB_WRITE_REQ, argument);
        }

        public byte[] m2m2_DCB_ERASE_REQ(object argument)
        {
            return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, DCB_ERASE_REQ, argument);
        }

        public byte[] m2m2_PM_SYS_COMMAND_DCB_STATUS_REQ(object argument)
        {
            return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, DCB_STATUS_REQ, argument);
        }

        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_FS_SUBSCRIBE_REQ(object argument)
        {
            return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_SUBSCRIBE_REQ();
        }

        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_FS_UNSUBSCRIBE_REQ(object argument)
        {
            return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_UNSUBSCRIBE_REQ();
        }

        /// <summary>
        /// Start and start-append differ only in the command code; both go to the file-system
        /// address with the caller's bytes as payload.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_REQ(object argument)
        {
            return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_START_LOG_REQ, argument);
        }

        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_APPEND_REQ(object argument)
        {
            return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_START_APPEND_LOG_REQ, argument);
        }

        /// <summary>
        /// Stop uses the M2M2_Class builder, not FS_STOP_LOG_REQ; m2m_PM_SYS_CMD_STOP_LOG_REQ below
        /// is the Build form of that request.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_FS_STOP_REQ(object argument)
        {
            return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_STOP_REQ();
        }

        public byte[] m2m_APPLICATION_COMMON_CMD_GET_FILE_COUNT_REQ(object argument)
        {
            return m2m2_inst.m2m_APPLICATION_COMMON_CMD_GET_FILE_COUNT_REQ();
        }

        public byte[] m2m_PM_SYS_CMD_FS_VOLUME_INFO_REQ(object argument)
        {
            return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_VOLUME_INFO_REQ, argument);
        }

        /// <summary>
        /// LCFG read and write for the USER0 address use the serializer's common read and write
        /// codes, so only the destination sets them apart from the other LCFG requests.
        /// </summary>
        public byte[] m2m2_USER0_APP_CMD_READ_LCFG_REQ(object argument)
        {
            return Build(ADDR_USER0, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_READ_LCFG_REQ, argument);
        }

        public byte[] m2m2_USER0_APP_CMD_WRITE_LCFG_REQ(object argument)
        {
            return Build(ADDR_USER0, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_WRITE_LCFG_REQ, argument);
        }

        /// <summary>
        /// Sent to ADDR_ADP5360 with code 0x42, the same value as USER0_SET_STATE_REQ; the
        /// destination is what separates the two requests.
        /// </summary>
        public byte[] m2m2_LOAD_ADP5360_CONFIG_REQ(object argument)
        {
            return Build(ADDR_ADP5360, LOAD_ADP5360_CONFIG_REQ, argument);
        }

        #region Builders of the multi-view requests (MultiviewSpO2Handler.Get_REQ_Delegate)
        // Codes the serializer names are used by name; the others are the request codes one below
        // the replies Data_splitter handles for them.
        const byte LT_READ_CH2_CAP_REQ = 0x44;
        /// <summary>
        /// Same value as LT_READ_CH2_CAP_REQ; it goes to ADDR_USER0 and the other goes to the
        /// low-touch address, so the destination decides which request the board receives.
        /// </summary>
        const byte USER0_GET_STATE_REQ = 0x44;
        const byte USER0_SET_STATE_REQ = 0x42;
        const byte UC_HR_ENABLE_REQ = 0x4A;
        const byte FS_FORMAT_REQ = 0x46;
        const byte FS_RESET_REQ = 0x5A;
        const byte FS_FIND_CONFIG_REQ = 0x6C;
        const byte FS_CONFIG_DELETE_REQ = 0x6E;
        const byte FS_STOP_LOG_REQ = 0x68;
        const byte FS_GET_STREAM_REQ = 0x4C;
        const byte FS_RESUME_REQ = 0x7A;
        const byte FS_RESUME_DEBUG_INFO_REQ = 0x84;
        const byte FS_PKT_RETRANSMIT_REQ = 0xA4;
        const byte FS_SEND_STREAM_REQ = 0x60;
        const byte FS_SEND_STREAM_EOF_REQ = 0x62;
        /// <summary>
        /// Destination used only by m2m2_SET_SLOT_SQI_REQ.
        /// </summary>
        const ushort ADDR_SQI = 0xC80C;

        /// <summary>
        /// These WATCH builders ignore the argument and return the M2M2_Class packet.
        /// </summary>
        public byte[] m2m2_CLOCK_CAL_REQ_WATCH(object argument) { return m2m2_inst.m2m2_SENSOR_ADPD_COMMAND_CLOCK_CAL_REQ(); }
        public byte[] m2m_STREAM_START_REQ_WATCH(object argument) { return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_START_REQ(); }
        public byte[] m2m_STREAM_STOP_REQ_WATCH(object argument) { return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_STOP_REQ(); }
        public byte[] m2m_STREAM_SUBSCRIBE_REQ_WATCH(object argument) { return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ(); }
        public byte[] m2m_STREAM_UNSUBSCRIBE_REQ_WATCH(object argument) { return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ(); }
        /// <summary>
        /// The ADPD and MAX86178 subscribe and unsubscribe builders return the same packets as the
        /// generic ones above, since none of them reads its argument.
        /// </summary>
        public byte[] m2m_ADPD_STREAM_SUBSCRIBE_REQ_WATCH(object argument) { return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ(); }
        public byte[] m2m_ADPD_STREAM_UNSUBSCRIBE_REQ_WATCH(object argument) { return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ(); }
        public byte[] m2m_MAX86178_STREAM_SUBSCRIBE_REQ_WATCH(object argument) { return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ(); }
        public byte[] m2m_MAX86178_STREAM_UNSUBSCRIBE_REQ_WATCH(object argument) { return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ(); }
        /// <summary>
        /// Unlike the other subscribe builders, temperature subscribe and unsubscribe use Build
        /// with the temperature address, so a byte-array argument becomes the payload.
        /// </summary>
        public byte[] m2m_TEMP_STREAM_SUBSCRIBE_REQ_WATCH(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_TEMP, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ, argument); }
        public byte[] m2m_TEMP_STREAM_UNSUBSCRIBE_REQ_WATCH(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_TEMP, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ, argument); }
        public byte[] m2m_TEMP_STREAM_FS_SUBSCRIBE_REQ_WATCH(object argument) { return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_SUBSCRIBE_REQ(); }
        public byte[] m2m_TEMP_STREAM_FS_UNSUBSCRIBE_REQ_WATCH(object argument) { return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_UNSUBSCRIBE_REQ(); }
        public byte[] m2m2_SET_SLOT_SQI_REQ(object argument) { return Build(ADDR_SQI, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SET_LCFG_REQ, argument); }
        public byte[] m2m2_PPG_WRITE_LCFG_REQ(object argument) { return m2m2_inst.m2m2_PPG_APP_CMD_WRITE_LCFG_REQ(); }
        /// <summary>
        /// A byte-array argument is passed on as it is; anything else becomes a one-byte array from
        /// the serializer's Dev_ID.
        /// </summary>
        public byte[] m2m2_PPG_APP_CMD_SET_LCFG_REQ(object argument) { return m2m2_inst.m2m2_PPG_APP_CMD_SET_LCFG_REQ(argument as byte[] ?? new byte[] { (byte)m2m2_cmd.Dev_ID }); }
        /// <summary>
        /// PPG multi read and write use the PPG-specific LCFG codes and the caller's bytes as
        /// payload, while m2m2_PPG_WRITE_LCFG_REQ above ignores its argument.
        /// </summary>
        public byte[] m2m2_PPG_APP_CMD_MULTI_READ_LCFG_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, M2M2CommandSerializer.RALDAREN_MAIL_PPG_APP_CMD_READ_LCFG_REQ, argument); }
        public byte[] m2m2_PPG_APP_CMD_MULTI_WRITE_LCFG_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, M2M2CommandSerializer.RALDAREN_MAIL_PPG_APP_CMD_WRITE_LCFG_REQ, argument); }
        public byte[] m2m2_TEMPERATURE_READ_LCFG_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_TEMP, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_READ_LCFG_REQ, argument); }
        public byte[] m2m2_TEMPERATURE_WRITE_LCFG_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_TEMP, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_WRITE_LCFG_REQ, argument); }
        public byte[] m2m2_EDA_WRITE_LCFG_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_WRITE_LCFG_REQ, argument); }
        /// <summary>
        /// The EDA, ECG, BCM and temperature set-LCFG builders share one command code and differ
        /// only in destination.
        /// </summary>
        public byte[] m2m2_SET_EDA_DCB_LCFG_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SET_LCFG_REQ, argument); }
        public byte[] m2m2_SET_ECG_DCB_LCFG_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SET_LCFG_REQ, argument); }
        public byte[] m2m2_SET_BCM_DCB_LCFG_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_BCM, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SET_LCFG_REQ, argument); }
        public byte[] m2m2_SET_TEMP_DCB_LCFG_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_TEMP, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SET_LCFG_REQ, argument); }
        /// <summary>
        /// Sent to the PPG address with a code that the serializer does not name.
        /// </summary>
        public byte[] m2m2_SET_UC_HR_ENABLE_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, UC_HR_ENABLE_REQ, argument); }
        /// <summary>
        /// An int is cast to a single byte, keeping its low 8 bits, so 3 gives {0x03} and 260 gives
        /// {0x04}. Any other argument goes to Build unchanged, and Build drops it unless it is a
        /// byte array.
        /// </summary>
        public byte[] m2m2_SENSOR_ADPD_COMMAND_GET_SLOT_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_ADPD_COMMAND_GET_SLOT_REQ, argument is int ? new byte[] { (byte)(int)argument } : argument); }
        public byte[] m2m2_USER0_APP_CMD_GET_STATE_REQ(object argument) { return Build(ADDR_USER0, USER0_GET_STATE_REQ, argument); }
        public byte[] m2m2_USER0_APP_CMD_SET_STATE_REQ(object argument) { return Build(ADDR_USER0, USER0_SET_STATE_REQ, argument); }
        public byte[] m2m2_LT_APP_CMD_READ_LCFG_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_LOWTOUCH, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_READ_LCFG_REQ, argument); }
        public byte[] m2m2_LT_APP_CMD_WRITE_LCFG_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_LOWTOUCH, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_WRITE_LCFG_REQ, argument); }
        /// <summary>
        /// Uses the code 0x44 at the low-touch address, the same value as the USER0 get-state
        /// request.
        /// </summary>
        public byte[] m2m2_LT_APP_CMD_READ_CH2_CAP_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_LOWTOUCH, LT_READ_CH2_CAP_REQ, argument); }
        public byte[] m2m_APPLICATION_COMMON_CMD_GET_LOW_TOUCH_STATUS_REQ(object argument) { return m2m2_inst.m2m_APPLICATION_COMMON_CMD_GET_LOW_TOUCH_STATUS_REQ(); }
        /// <summary>
        /// Activate and deactivate low touch go to the PM address with serializer-named codes,
        /// while the low-touch status request is built entirely by M2M2_Class.
        /// </summary>
        public byte[] m2m_APPLICATION_COMMON_CMD_ACTIVATE_LOW_TOUCH_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, M2M2CommandSerializer.RALDAREN_MAIL_PM_SYS_COMMAND_ACTIVATE_LOW_TOUCH_REQ, argument); }
        public byte[] m2m_APPLICATION_COMMON_CMD_DEACTIVATE_LOW_TOUCH_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, M2M2CommandSerializer.RALDAREN_MAIL_PM_SYS_COMMAND_DEACTIVATE_LOW_TOUCH_REQ, argument); }
        public byte[] m2m_PM_SYS_CMD_FS_FORMAT_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_FORMAT_REQ, argument); }
        public byte[] m2m_PM_SYS_CMD_FS_RESET_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_RESET_REQ, argument); }
        public byte[] m2m_PM_SYS_CMD_FS_LT_FILE_FOUND_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_FIND_CONFIG_REQ, argument); }
        public byte[] m2m_PM_SYS_CMD_FS_LT_FILE_DELETE_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_CONFIG_DELETE_REQ, argument); }
        /// <summary>
        /// Starts a log with the same code and destination as
        /// m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_REQ, so the two build identical packets for
        /// the same argument.
        /// </summary>
        public byte[] m2m_PM_SYS_CMD_START_LOG_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_START_LOG_REQ, argument); }
        public byte[] m2m_PM_SYS_CMD_STOP_LOG_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_STOP_LOG_REQ, argument); }
        public byte[] m2m_PM_SYS_CMD_GET_FS_FILES_REQ(object argument) { return m2m2_inst.m2m_PM_SYS_FILE_SYS_COMMAND_LS_REQ(); }
        /// <summary>
        /// A string is sent as its ASCII bytes, so "AB" gives the payload {0x41, 0x42}. A byte
        /// array goes through unchanged, and any other type gives an empty payload.
        /// </summary>
        public byte[] m2m_PM_SYS_CMD_GET_FS_STREAM_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_GET_STREAM_REQ, argument is string ? System.Text.Encoding.ASCII.GetBytes((string)argument) : argument); }
        public byte[] m2m_PM_SYS_CMD_FS_RESUME_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_RESUME_REQ, argument); }
        public byte[] m2m_PM_SYS_CMD_FS_RESUME_DEBUG_INFO_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_RESUME_DEBUG_INFO_REQ, argument); }
        /// <summary>
        /// The caller's bytes become the payload as they are; this builder does not check their
        /// layout.
        /// </summary>
        public byte[] m2m_FILE_SYS_PKT_RETRANSMIT_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_PKT_RETRANSMIT_REQ, argument); }
        public byte[] m2m_PM_SYS_CMD_SEND_STREAM_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_SEND_STREAM_REQ, argument); }
        public byte[] m2m_PM_SYS_CMD_SEND_STREAM_REQ_EOF(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_SEND_STREAM_EOF_REQ, argument); }
        /// <summary>
        /// The cast throws InvalidCastException for anything other than a byte array or null; null
        /// is passed on to M2M2_Class.
        /// </summary>
        public byte[] m2m_SENSOR_COMMON_CMD_READ_REG_16_REQ(object argument) { return m2m2_inst.m2m_SENSOR_COMMON_CMD_READ_REG_16_REQ((byte[])argument); }
        /// <summary>argument: the register address, then the value high byte first.</summary>
        public byte[] m2m_SENSOR_COMMON_CMD_WRITE_REG_16_REQ(object argument)
        {
            // Needs at least three bytes, or indexing throws IndexOutOfRangeException; bytes after
            // the third are ignored. For example, {0x11, 0x30, 0x05} writes 0x3005 to address byte
            // 0x11.
            byte[] data = (byte[])argument;
            // Only one address byte is passed, so this form covers addresses that fit in one byte;
            // the multiple-register builder below takes 16-bit addresses in its payload.
            return m2m2_inst.m2m_SENSOR_COMMON_CMD_WRITE_REG_16_REQ(new byte[] { data[0] }, new byte[] { data[1], data[2] });
        }
        /// <summary>argument: count, then 16-bit addresses (and zero values), as the serializer lays out a read.</summary>
        public byte[] m2m_SENSOR_COMMON_CMD_READ_MULTILIPLE_REG_16_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_COMMON_CMD_READ_REG_16_REQ, argument); }
        /// <summary>argument: count, then 16-bit address and value pairs.</summary>
        public byte[] m2m_SENSOR_COMMON_CMD_WRITE_MULTILIPLE_REG_16_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD, M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_COMMON_CMD_WRITE_REG_16_REQ, argument); }
        #endregion
    }
}
