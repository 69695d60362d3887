/// <summary>
/// Pairs 32-bit ADPD and ADXL timestamps. The command record is empty.
/// </summary>
public class Sync_data_adpdadxl_stream_t
{
    public uint adpdTimestamp;
    public uint adxlTimestamp;
}

public class Sync_data_app_cmd_t
{
}
