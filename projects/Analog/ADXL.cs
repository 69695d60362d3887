/*
 * Data records for accelerometer messages: a device-id response, a sample holding one signed
 * 16-bit value per axis plus two signed 8-bit delta fields per axis, and a stream header with type
 * and 32-bit timestamp.
 */
using LogHandlerSpO2;
public class Raldaren_mail_sensor_adxl_resp_t
{
    public ushort deviceid;
}


public class Raldaren_mail_sensor_adxl_data_format_t   
{
    public short xdata;
    public short ydata;
    public short zdata;
    public sbyte x1delta;
    public sbyte y1delta;
    public sbyte z1delta;
    public sbyte x2delta;
    public sbyte y2delta;
    public sbyte z2delta;
}

public class Raldaren_mail_sensor_adxl_data_stream_t
{
    public RALDAREN_MAIL_SENSOR_ADXL_RAW_DATA_TYPES_ENUM_t dataType;
    public uint timestamp;  // 32 bit timestamp field
}
