/*
 * Data records for the BCM application: library state bytes, a configuration operation, timestamp
 * and sample pairs, a stream record with timestamp and real and imaginary parts as doubles, and a
 * sync byte.
 */
using LogHandlerSpO2;
using Analog.QRSDetectorLog;
using static LogHandlerSpO2.Common_Packetstructer;

public class BCM_app_lib_state_t
{
    public byte[] states = new byte[10];
}

public class BCM_app_lcfg_op_t
{
    public byte field;
    public ushort value;
}
public class BCM_data_set_t
{
    public ushort timestamp;
    public ushort BCMdata;
}

public class BCM_app_stream_t
{
    public RALDAREN_MAIL_SENSOR_BCM_RAW_DATA_TYPES_ENUM_t datatype;
    public double timestamp;
    public double real;
    public double imaginary;
}



public class BCM_app_sync_t
{
    public byte sync;
}
