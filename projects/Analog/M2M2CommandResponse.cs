/*
 * Command and response records shared across applications: a command paired with a status, a ping
 * sequence number, a version with three 16-bit parts and a 40-byte text buffer, subscriber and
 * start counts for a stream, a subscribe target, and configuration buffers with a size byte.
 */
using LogHandlerSpO2;
public class Raldaren_mail_application_common_cmd_t
{
    public RALDAREN_MAIL_APPLICATION_COMMON_CMD_ENUM_t command;
    public RALDAREN_MAIL_APPLICATION_COMMON_STATUS_ENUM_t status;
}

public class Raldaren_mail_application_common_ping_t
{
    public uint sequenceNum;
}

public class Raldaren_mail_application_common_version_t
{
    public ushort major;
    public ushort minor;
    public ushort patch;
    public byte[] str = new byte[40];
}

public class Raldaren_mail_application_common_status_t
{
    public byte numSubscribers;
    public byte numStartReqs;
    /// <summary>
    /// Starts as the undefined address until a stream is assigned.
    /// </summary>
    public RALDAREN_MAIL_ADDRESS_ENUM_t stream = RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_UNDEFINED;
}

public class Raldaren_mail_application_common_sub_op_t
{
    public RALDAREN_MAIL_ADDRESS_ENUM_t stream = RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_UNDEFINED;
};

public class Raldaren_mail_sensor_dcfg_data_t
{
    public byte size;
    public byte[] dcfgdata = new byte[104];
}

public class Raldaren_mail_application_lcfg_data_t
{
    public byte size;
    /// <summary>
    /// The buffer is 184 bytes, while the size byte beside it can hold at most 255.
    /// </summary>
    public byte[] lcfgdata = new byte[184];
} 
