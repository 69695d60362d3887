using LogHandlerSpO2;
using System.Linq;

public class Raldaren_mail_sensor_adpd_resp_t
{
    public ushort deviceid;
}

public class Adpd_data_header_t
{
    public RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t dataType;
    /// <summary>
    /// Full 32-bit timestamp; the incTS fields in the sample formats are deltas from it.
    /// </summary>
    public uint timestamp;  // 32 bit timestamp field
}



public class Adpd_4ch32_data_set_t
{
    public uint ch1;  // Ch1
    public uint ch2;  // Ch2
    public uint ch3;  // Ch3
    public uint ch4;  // Ch4
}

public class Adpd_4ch16_data_set_t
{
    public ushort ch1;  // Ch1
    public ushort ch2;  // Ch2
    public ushort ch3; // Ch3
    public ushort ch4; // Ch4
}


public class Adpd_sum32_data_no_compress_format_t
{
    /// <summary>
    /// For example, a previous full timestamp of 1000 and an incTS of 25 give 1025 for this sample.
    /// </summary>
    public ushort incTS;     // 16 bit delta TS. Combined with previous complete TS gives current sample TS
    public uint sum32data;  // 32 bit aggregate data set from all enabled pulses
}

public class Adpd_4ch32_data_no_compress_format_t
{
    public ushort incTS; // 16 bit delta TS. Combined with previous complete TS gives current sample TS
    public Adpd_4ch32_data_set_t ch32data = new Adpd_4ch32_data_set_t();  // (Ch1 + Ch2 + Ch3 + Ch4)
} // Data reported after aggregation for 4 channel mode with data in channel differentiated format

public class Adpd_sum16_data_no_compress_format_t
{
    public ushort incTS;  // 16 bit delta TS. Combined with previous complete TS gives current sample TS
    public ushort sum16data;  // 16 bit aggregate data set from all enabled pulses
}

public class Adpd_4ch16_data_no_compress_format_t
{
    public ushort incTS;  // 16 bit delta TS. Combined with previous complete TS gives current sample TS
    public Adpd_4ch16_data_set_t ch16data = new Adpd_4ch16_data_set_t();  // 64 bit ch1,ch2, ch3 and ch4 data set
}



public class Raldaren_mail_sensor_adpd_data_sum32_no_compress_stream_t
{
    public uint firstAdpddata;
}


public class Raldaren_mail_sensor_adpd_data_4ch32_no_compress_stream_t
{
    public Adpd_4ch32_data_set_t firstAdpddata = new Adpd_4ch32_data_set_t();
}

public class Raldaren_mail_sensor_adpd_data_sum16_no_compress_stream_t
{
    public ushort firstAdpddata;
}



public class Raldaren_mail_sensor_adpd_data_4ch16_no_compress_stream_t
{
    public Adpd_4ch16_data_set_t firstAdpddata = new Adpd_4ch16_data_set_t();
};

public class Raldaren_mail_sensor_adpd_data_sum32_compress_stream_t
{
    /// <summary>
    /// Three raw bytes for the first sample, followed by 21 signed 16-bit increments.
    /// </summary>
    public byte[] firstAdpddata = new byte[3];
    public short[] incSum = new short[21];
}




public class Raldaren_mail_sensor_adpd_slot_resp_t
{
    public RALDAREN_MAIL_SENSOR_ADPD_SLOTMODE_ENUM_t slotA;
    public RALDAREN_MAIL_SENSOR_ADPD_SLOTMODE_ENUM_t slotB;
}
