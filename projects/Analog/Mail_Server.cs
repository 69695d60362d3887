/*
 * Declares plain data holders for mail messages and ADXL sensor payloads. They carry no logic, so
 * whatever builds or reads them must fill every field consistently.
 */
using System;

public class Raldaren_mail_t
{ 
    public RALDAREN_MAIL_ADDRESS_ENUM_t src;
    public RALDAREN_MAIL_ADDRESS_ENUM_t dest;
    public UInt16 length;
    public UInt16 checksum;
    /// <summary>
    /// Starts as an empty array rather than null, so a mail with no payload can be read without a
    /// null check.
    /// </summary>
    public Byte[] data = new Byte[0];
}

public class Raldaren_mail_sensor_adxl_resp_t
{
    public UInt16 deviceid;
};

public class Raldaren_mail_sensor_adxl_data_format_t
{
    public Int16 xdata;                   
    public Int16 ydata;                   
    public Int16 zdata;                   
    public SByte x1delta;                 
    public SByte y1delta;                 
    public SByte z1delta;                 
    public SByte x2delta;                 
    public SByte y2delta;                 
    public SByte z2delta;                 
};

public class Raldaren_mail_sensor_adxl_data_stream_t
{
    public RALDAREN_MAIL_SENSOR_ADXL_RAW_DATA_TYPES_ENUM_t dataType;
    public UInt32 timestamp;
};
