/// <summary>
/// Shared records for 16-bit register address-value operations, their count header, and a 32-bit
/// timestamp.
/// </summary>
public class Raldaren_mail_sensor_common_reg_op_16_t
{
    public ushort address;
    public ushort value;
}

public class Raldaren_mail_sensor_common_reg_op_16_hdr_t
{
    public byte numOps;
}

public class Raldaren_mail_sensor_common_timestamp_t
{
    public uint timestamp;
}
