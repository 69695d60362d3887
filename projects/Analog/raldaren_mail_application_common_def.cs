using LogHandlerSpO2;
/// <summary>
/// command and status hold the zero value of their enums until set.
/// </summary>
public class __raldaren_mail_application_common_cmd_t
{
    public RALDAREN_MAIL_APPLICATION_COMMON_CMD_ENUM_t command;
    public RALDAREN_MAIL_APPLICATION_COMMON_STATUS_ENUM_t status;
}

/// <summary>
/// Application common ping command response
/// </summary>
public class _raldaren_mail_application_common_ping_t
{
    /// <summary>The sequence number received by the sensor</summary>
    public uint sequence_num;
}

/// <summary>
/// Application common get version command response
/// </summary>
public class _raldaren_mail_application_common_version_t
{
    /// <summary>Major version number</summary>
    public ushort major;
    /// <summary>Minor version number</summary>
    public ushort minor;
    /// <summary>Patch number</summary>
    public ushort patch;

    /// <summary>Version string</summary>
    public byte[] str = new byte[40];
}

/// <summary>
/// Application common get stream status command response
/// </summary>
public class _raldaren_mail_application_common_status_t
{
    /// <summary>Number of subscribers of the specified stream</summary>
    public byte num_subscribers;
    /// <summary>Number of requests to start the sensor streaming data</summary>
    public byte num_start_reqs;
    /// <summary>The status query for stream.</summary>
    public RALDAREN_MAIL_ADDRESS_ENUM_t stream = RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_UNDEFINED;
}

/// <summary>
/// Application common subscribe/unsubscribe command operand
/// </summary>
public class _raldaren_mail_application_common_sub_op_t
{
    /// <summary>The sub/unsub stream</summary>
    public RALDAREN_MAIL_ADDRESS_ENUM_t stream = RALDAREN_MAIL_ADDRESS_ENUM_t.RALDAREN_MAIL_ADDR_UNDEFINED;
}

public class _raldaren_mail_sensor_dcfg_data_t
{
    public byte size;
    /// <summary>
    /// Always allocated at 104 bytes; size is a separate field and does not resize the array.
    /// </summary>
    public byte[] dcfgdata = new byte[104];
}

public class _raldaren_mail_application_lcfg_data_t
{
    public byte size;
    /// <summary>
    /// Always allocated at 184 bytes; size is a separate field and does not resize the array.
    /// </summary>
    public byte[] lcfgdata = new byte[184];
}

/// <summary>
/// Sensor common 16-bit register operand
/// </summary>
public class _raldaren_mail_sensor_common_reg_op_16_t
{
    public ushort address;
    public ushort value;
}

/// <summary>
/// Sensor common read/write 16-bit register command operand
/// </summary>
public class _raldaren_mail_sensor_common_reg_op_16_hdr_t
{
    public byte num_ops;
}

public class _raldaren_mail_sensor_common_timestamp_t
{
    public uint timestamp;
}
