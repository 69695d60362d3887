using System;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// Builds the request packets the transport sends through COMMAND_REQ_API (one builder per
    /// APP_REQUEST, each taking the request's argument). Where M2M2_Class holds a builder it is
    /// used; the others write header, command and status, and the argument's bytes as payload.
    /// The command codes are one below the reply codes Data_splitter handles.
    /// </summary>
    public class GenerateM2M2Commands
    {
        private static readonly GenerateM2M2Commands m_instance = new GenerateM2M2Commands();

        public static GenerateM2M2Commands Instance { get { return m_instance; } }

        /// <summary>Which stream the PSM switch-to mode sends to the SDK first.</summary>
        public enum SWITCH_TO_TYPE
        {
            NONE,
            ADPD
        }

        public SWITCH_TO_TYPE eSwithToType = SWITCH_TO_TYPE.NONE;

        readonly M2M2_Class m2m2_inst = M2M2_Class.Instance;
        readonly M2M2CommandSerializer m2m2_cmd = M2M2CommandSerializer.Instance;

        const byte DCB_READ_REQ = 0x97;
        const byte DCB_WRITE_REQ = 0x99;
        const byte DCB_ERASE_REQ = 0x9B;
        const byte DCB_STATUS_REQ = 0x9D;
        const byte FS_START_LOG_REQ = 0x64;
        const byte FS_START_APPEND_LOG_REQ = 0x66;
        const byte FS_VOLUME_INFO_REQ = 0x4E;
        const byte LOAD_ADP5360_CONFIG_REQ = 0x42;
        const ushort ADDR_USER0 = 0xC80A;
        const ushort ADDR_ADP5360 = 0xC691;

        GenerateM2M2Commands()
        {
        }

        /// <summary>Header (whole length), command and status OK, then the payload.</summary>
        byte[] Build(ushort destination, byte command, object argument)
        {
            byte[] payload = argument as byte[] ?? new byte[0];
            byte[] header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, destination, (ushort)(10 + payload.Length), 0);
            byte[] cmd_status = m2m2_cmd.get_cmd_status(command, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            return m2m2_inst.concatbytearray(header, cmd_status, payload);
        }

        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_START_REQ(object argument)
        {
            return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_START_REQ();
        }

        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_STOP_REQ(object argument)
        {
            return m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_STOP_REQ();
        }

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

        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_REQ(object argument)
        {
            return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_START_LOG_REQ, argument);
        }

        public byte[] m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_APPEND_REQ(object argument)
        {
            return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_FS, FS_START_APPEND_LOG_REQ, argument);
        }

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

        public byte[] m2m2_USER0_APP_CMD_READ_LCFG_REQ(object argument)
        {
            return Build(ADDR_USER0, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_READ_LCFG_REQ, argument);
        }

        public byte[] m2m2_USER0_APP_CMD_WRITE_LCFG_REQ(object argument)
        {
            return Build(ADDR_USER0, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_WRITE_LCFG_REQ, argument);
        }

        public byte[] m2m2_LOAD_ADP5360_CONFIG_REQ(object argument)
        {
            return Build(ADDR_ADP5360, LOAD_ADP5360_CONFIG_REQ, argument);
        }
    }
}
