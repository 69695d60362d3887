/*
 * Data records for two applications. The EDA records pair a 32-bit timestamp with signed real and
 * imaginary parts and carry configuration operations with a 32-bit value. The PPG records add a
 * heart-rate stream, a debug stream, state information and a power state. None holds logic, and
 * every array is sized when its object is created.
 */
using LogHandlerSpO2;
using Analog.QRSDetectorLog;

using static LogHandlerSpO2.Common_Packetstructer;

public class Eda_app_lib_state_t
{
    public byte[] states = new byte[10];
}

public class Eda_app_lcfg_op_t
{
    public byte field;
    public uint value;
}

public class Eda_app_lcfg_op_hdr_t
{
    public byte numOps;
}

public class Eda_data_set_t
{
    public uint timestamp;
    public short realdata;
    public short imgdata;
}

public class Eda_app_stream_t
{
    public RALDAREN_MAIL_SENSOR_EDA_RAW_DATA_TYPES_ENUM_t datatype;
}

public class Eda_app_set_lcfg_req_t
{
    public ushort lcfgid;
}

public class Eda_app_set_lcfg_resp_t
{

}

public class Eda_app_sync_t
{
    public byte sync;
}


// PPG Application structure
public class Ppg_app_lib_state_t
{
    public byte[] states = new byte[10];
}



public class Ppg_app_lcfg_op_t
{
    public byte field;
    public uint value;
}

public class Ppg_app_hr_stream_t
{
    public ushort hr;
    public ushort confidence;
    public ushort hrType;
    public ushort activity;
    public ushort stepCount;
    public ushort rrInterval;
};

public class Ppg_app_debug_stream_t
{
    public ushort state;
    /// <summary>
    /// Five 16-bit debug words sit beside the single state word.
    /// </summary>
    public ushort[] debugInfo = new ushort[5];
};


public class Ppg_app_state_info_t
{
    public byte state;
    /// <summary>
    /// Twenty bytes of information follow the one-byte state.
    /// </summary>
    public byte[] info = new byte[20];
};


public class Ppg_app_cmd_t
{
};

public class Ppg_app_set_lcfg_req_t
{
    public ushort lcfgid;
}

public class Ppg_app_set_lcfg_resp_t
{

}

public class Ppg_app_sync_t
{
    public byte sync;
}

public class Ppg_app_set_pwr_state_t
{
    public byte pwrstate;
}
