/*
 * Declares the ECG application's message shapes as plain field holders with no logic of their own;
 * nothing here fills, checks or orders them, so the field sizes and types are the only rules they
 * keep.
 */
using LogHandlerSpO2;
using Analog.QRSDetectorLog;

using static LogHandlerSpO2.Common_Packetstructer;

public class Ecg_app_lib_state_t
{
    public byte[] states = new byte[10];
};

public class Ecg_app_lcfg_op_t
{
    public byte field;
    public ushort value;
}

public class Ecg_app_lcfg_op_hdr_t
{
    /// <summary>
    /// As a byte, this count can describe at most 255 config ops.
    /// </summary>
    public byte numOps;
}

public class Ecg_data_set_t1
{
    public ushort timestamp;
    public ushort ecgdata;
};

public class Ecg_app_stream_t
{
    /// <summary>
    /// Same layout as Ad7689_app_stream_t, with only the first ECG sample in the header.
    /// </summary>
    public RALDAREN_MAIL_SENSOR_ECG_RAW_DATA_TYPES_ENUM_t datatype;
    public uint timestamp;
    public byte leadsoff;
    public byte HR;
    public ushort firstecgdata;
}

public class Ecg_app_set_lcfg_req_t
{
    public ushort lcfgid;
}

public class Ecg_app_set_lcfg_resp_t
{

}

public class Ecg_app_sync_t
{
    public byte sync;
}
