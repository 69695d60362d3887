/*
 * Plain data records for the AD7689 application's messages: library state bytes, configuration
 * operations with a count header, timestamp and ECG sample pairs, a stream header, a
 * configuration-id request, an empty response and a sync byte. No parsing or logic lives here.
 */
using LogHandlerSpO2;
using Analog.QRSDetectorLog;

using static LogHandlerSpO2.Common_Packetstructer;

public class Ad7689_app_lib_state_t
{
    /// <summary>
    /// The length is fixed at ten when each object is created.
    /// </summary>
    public byte[] states = new byte[10];
}

public class Ad7689_app_lcfg_op_t
{
    public byte field;
    public ushort value;
}

public class Ad7689_app_lcfg_op_hdr_t
{
    public byte numOps;
}

public class Ad7689_data_set_t
{
    public ushort timestamp;
    public ushort ecgdata;
}

public class Ad7689_app_stream_t
{
    public RALDAREN_MAIL_SENSOR_AD7689_RAW_DATA_TYPES_ENUM_t datatype;
    public uint timestamp;
    public byte leadsoff;
    public byte HR;
    public ushort firstecgdata;
}

public class Ad7689_app_set_lcfg_req_t
{
    public ushort lcfgid;
}

public class Ad7689_app_set_lcfg_resp_t
{

}

public class Ad7689_app_sync_t
{
    public byte sync;
}
