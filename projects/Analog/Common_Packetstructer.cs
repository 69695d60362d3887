/*
 * Plain data-holder classes with public fields and no methods, which other code fills and reads. A
 * mail header class carries source and destination address enums, a length, a checksum and a byte
 * payload. The remaining classes describe payloads for each sensor or application: library state
 * arrays, configuration operations given as field/value or address/value pairs with separate count
 * headers, stream headers, per-sample data sets, sync bytes, and common commands such as ping,
 * version, status and subscribe. Each array and nested object is allocated when the instance is
 * created, so a new instance never holds null in those fields.
 */
using System;
using RegisterClass;

  /// <summary>
  /// The payload starts as an empty array rather than null, so reading data.Length on a new
  /// instance gives 0 until a real payload is assigned.
  /// </summary>
  public class Raldaren_mail_t
  {
    public RALDAREN_MAIL_ADDRESS_ENUM_t src;
    public RALDAREN_MAIL_ADDRESS_ENUM_t dest;
    public UInt16 length;
    public UInt16 checksum;
    public byte[] data = new byte[]{};
  }

  public class Ad7689_app_lib_state_t
  {
    /// <summary>
    /// The state buffer holds a fixed 10 bytes from construction; assigning a new array replaces
    /// that length.
    /// </summary>
    public byte[] states = new byte[10];
  }

  public class Ad7689_app_lcfg_op_t
  {
    public byte field;
    public UInt16 value;
  }

  /// <summary>
  /// Holds only an operation count; nothing in this class links it to the Ad7689_app_lcfg_op_t
  /// entries.
  /// </summary>
  public class Ad7689_app_lcfg_op_hdr_t
  {
    public byte numOps;
  }

  public class Ad7689_data_set_t
  {
    public UInt16 timestamp;
    public UInt16 ecgdata;
  }

  /// <summary>
  /// The stream header uses a 32-bit timestamp, while Ad7689_data_set_t samples carry only a 16-bit
  /// timestamp.
  /// </summary>
  public class Ad7689_app_stream_t
  {
    public RALDAREN_MAIL_SENSOR_AD7689_RAW_DATA_TYPES_ENUM_t datatype;
    public UInt32 timestamp;
    public byte leadsoff;
    public byte HR;
    public UInt16 firstecgdata;
  }

  public class Ad7689_app_set_lcfg_req_t
  {
    public UInt16 lcfgid;
  }

  /// <summary>
  /// Has no fields; an instance carries no data of its own.
  /// </summary>
  public class Ad7689_app_set_lcfg_resp_t
  {
  }
  public class Ad7689_app_sync_t
  {
    public byte sync;
  }
  public class BCM_app_lib_state_t
  {
    public byte[] states = new byte[10];
  }

  public class BCM_app_lcfg_op_t
  {
    public byte field;
    public UInt16 value;
  }

  public class BCM_data_set_t
  {
    public UInt16 timestamp;
    public UInt16 BCMdata;
  }

  /// <summary>
  /// Unlike the integer-based stream classes, the timestamp and both value components here are
  /// doubles.
  /// </summary>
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

  public class Raldaren_mail_application_common_cmd_t
  {
    public RALDAREN_MAIL_APPLICATION_COMMON_CMD_ENUM_t command;
    public RALDAREN_MAIL_APPLICATION_COMMON_STATUS_ENUM_t status;
  }

  public class Raldaren_mail_application_common_ping_t
  {
    public uint sequenceNum;
  }

  /// <summary>
  /// Three 16-bit version numbers plus a 40-byte text buffer allocated at construction.
  /// </summary>
  public class Raldaren_mail_application_common_version_t
  {
    public UInt16 major;
    public UInt16 minor;
    public UInt16 patch;
    public byte[] str = new byte[40];
  }

  public class Raldaren_mail_application_common_status_t
  {
    public RALDAREN_MAIL_ADDRESS_ENUM_t stream;
    public byte numSubscribers;
    public byte numStartReqs;
  }

  public class Raldaren_mail_application_common_sub_op_t
  {
    public RALDAREN_MAIL_ADDRESS_ENUM_t stream;
  }

  /// <summary>
  /// The size byte is stored separately from the fixed 104-byte buffer and is not tied to its
  /// length.
  /// </summary>
  public class Raldaren_mail_sensor_dcfg_data_t
  {
    public byte size;
    public byte[] dcfgdata = new byte[104];
  }

  /// <summary>
  /// Same layout as the sensor configuration data, but the buffer is 184 bytes.
  /// </summary>
  public class Raldaren_mail_application_lcfg_data_t
  {
    public byte size;
    public byte[] lcfgdata = new byte[184];
  }

  /// <summary>
  /// A register operation is a 16-bit address paired with a 16-bit value.
  /// </summary>
  public class Raldaren_mail_sensor_common_reg_op_16_t
  {
    public UInt16 address;
    public UInt16 value;
  }

  public class Raldaren_mail_sensor_common_reg_op_16_hdr_t
  {
    public byte numOps;
  }

  public class Raldaren_mail_sensor_common_timestamp_t
  {
    public uint timestamp;
  }

  public class Ecg_app_lib_state_t
  {
    public byte[] states = new byte[10];
  }

  public class Ecg_app_lcfg_op_t
  {
    public byte field;
    public UInt16 value;
  }

  public class Ecg_app_lcfg_op_hdr_t
  {
    public byte numOps;
  }

  /// <summary>
  /// Has the same shape as Ad7689_data_set_t: a 16-bit timestamp and a 16-bit sample.
  /// </summary>
  public class Ecg_data_set_t1
  {
    public UInt16 timestamp;
    public UInt16 ecgdata;
  }

  public class Ecg_app_stream_t
  {
    public RALDAREN_MAIL_SENSOR_ECG_RAW_DATA_TYPES_ENUM_t datatype;
    public uint timestamp;
    public byte leadsoff;
    public byte HR;
    public UInt16 firstecgdata;
  }

  public class Ecg_app_set_lcfg_req_t
  {
    public UInt16 lcfgid;
  }

  public class Ecg_app_set_lcfg_resp_t
  {
  }
  public class Ecg_app_sync_t
  {
    public byte sync;
  }

  public class Eda_app_lib_state_t
  {
    public byte[] states = new byte[10];
  }

  /// <summary>
  /// The value here is a 32-bit uint, whereas the Ecg and Ad7689 operation values are 16-bit.
  /// </summary>
  public class Eda_app_lcfg_op_t
  {
    public byte field;
    public uint value;
  }

  public class Eda_app_lcfg_op_hdr_t
  {
    public byte numOps;
  }

  /// <summary>
  /// A 32-bit timestamp with a signed 16-bit pair.
  /// </summary>
  public class Eda_data_set_t
  {
    public uint timestamp;
    public Int16 realdata;
    public Int16 imgdata;
  }

  public class Eda_app_stream_t
  {
    public RALDAREN_MAIL_SENSOR_EDA_RAW_DATA_TYPES_ENUM_t datatype;
  }

  public class Eda_app_set_lcfg_req_t
  {
    public UInt16 lcfgid;
  }

  public class Eda_app_set_lcfg_resp_t
  {
  }
  public class Eda_app_sync_t
  {
    public byte sync;
  }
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
    public UInt16 hr;
    public UInt16 confidence;
    public UInt16 hrType;
    public UInt16 activity;
    public UInt16 stepCount;
    public UInt16 rrInterval;
  }

  public class Ppg_app_debug_stream_t
  {
    public UInt16 state;
    /// <summary>
    /// Five 16-bit debug words follow the state word.
    /// </summary>
    public UInt16[] debugInfo = new UInt16[5];
  }

  public class Ppg_app_state_info_t
  {
    public byte state;
    public byte[] info = new byte[20];
  }

  public class Ppg_app_cmd_t
  {
  }

  public class Ppg_app_set_lcfg_req_t
  {
    public UInt16 lcfgid;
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

  public class Raldaren_mail_sensor_adpd_resp_t
  {
    public UInt16 deviceid;
  }

  public class Adpd_data_header_t
  {
    public RALDAREN_MAIL_SENSOR_ADPD_RAW_DATA_TYPES_ENUM_t dataType;
    public uint timestamp;
  }

  /// <summary>
  /// Four unsigned 32-bit channel values; Adpd_4ch16_data_set_t is the 16-bit counterpart.
  /// </summary>
  public class Adpd_4ch32_data_set_t
  {
    public uint ch1;
    public uint ch2;
    public uint ch3;
    public uint ch4;
  }

  public class Adpd_4ch16_data_set_t
  {
    public UInt16 ch1;
    public UInt16 ch2;
    public UInt16 ch3;
    public UInt16 ch4;
  }

  public class Adpd_sum32_data_no_compress_format_t
  {
    public UInt16 incTS;
    public uint sum32data;
  }

  /// <summary>
  /// The nested channel set is created eagerly, so ch32data is never null on a new instance.
  /// </summary>
  public class Adpd_4ch32_data_no_compress_format_t
  {
    public UInt16 incTS;
    public Adpd_4ch32_data_set_t ch32data = new Adpd_4ch32_data_set_t();
  }
  public class Adpd_sum16_data_no_compress_format_t
  {
    public UInt16 incTS;
    public UInt16 sum16data;
  }

  public class Adpd_4ch16_data_no_compress_format_t
  {
    public UInt16 incTS;
    public Adpd_4ch16_data_set_t ch16data = new Adpd_4ch16_data_set_t();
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
    public UInt16 firstAdpddata;
  }

  public class Raldaren_mail_sensor_adpd_data_4ch16_no_compress_stream_t
  {
    public Adpd_4ch16_data_set_t firstAdpddata = new Adpd_4ch16_data_set_t();
  }

  /// <summary>
  /// Three raw bytes for the first value, then 21 signed 16-bit entries.
  /// </summary>
  public class Raldaren_mail_sensor_adpd_data_sum32_compress_stream_t
  {
    public byte[] firstAdpddata = new byte[3];
    public Int16[] incSum = new Int16[21];
  }

  public class Raldaren_mail_sensor_adpd_slot_resp_t
  {
    public RALDAREN_MAIL_SENSOR_ADPD_SLOTMODE_ENUM_t slotA;
    public RALDAREN_MAIL_SENSOR_ADPD_SLOTMODE_ENUM_t slotB;
  }

  public class Raldaren_mail_sensor_adxl_resp_t
  {
    public UInt16 deviceid;
  }

  /// <summary>
  /// Three signed 16-bit values followed by six signed 8-bit values.
  /// </summary>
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
  }

  public class Raldaren_mail_sensor_adxl_data_stream_t
  {
    public RALDAREN_MAIL_SENSOR_ADXL_RAW_DATA_TYPES_ENUM_t dataType;
    public uint timestamp;
  }

  /// <summary>
  /// Two independent 32-bit timestamps.
  /// </summary>
  public class Sync_data_adpdadxl_stream_t
  {
    public uint adpdTimestamp;
    public uint adxlTimestamp;
  }

  public class Sync_data_app_cmd_t
  {
  }
