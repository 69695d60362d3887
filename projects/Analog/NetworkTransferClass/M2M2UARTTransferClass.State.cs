using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Analog.Generic;
using Analog.NetworkDataTransfer;
using NetworkTransferClass.UART.DataModel;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The state the partial files of the transport share: the receive buffers and offsets
    /// Data_splitter uses, the reply queues it fills, the flags the command methods and the
    /// windows read, and the shared helpers (packet builders, SDK, UDP).
    /// </summary>
    public partial class M2M2UARTTransferClass : IDisposable
    {
        #region Singleton
        private static readonly M2M2UARTTransferClass m_instance = new M2M2UARTTransferClass();

        public static M2M2UARTTransferClass Instance { get { return m_instance; } }

        M2M2UARTTransferClass()
        {
            generateM2M2CommandInst = GenerateM2M2Commands.Instance;
            psmHandler_Inst = new PSMHandler(this);
            loggingHandler_Inst = new LoggingHandler(this);
            ppgLogging_Inst = new PPGLoggingHandler(this);
            adxlLogging_Inst = new ADXLLoggingHandler(this);
            adxl367Logging_Inst = new ADXL367LoggingHandler(this);
            max86178Logging_Inst = new MAX86178LoggingHandler(this);
            ad7156Logging_Inst = new AD7156LoggingHandler(this);
            multiviewHandler_Inst = new MultiviewSpO2Handler(this);
        }
        #endregion

        #region Builders and helpers
        public M2M2_Class m2m2_inst = M2M2_Class.Instance;
        public M2M2CommandSerializer m2m2_cmd = M2M2CommandSerializer.Instance;
        public M2M2CommandSerializer m2m2CommandSerializerInst = M2M2CommandSerializer.Instance;
        public GenerateM2M2Commands generateM2M2CommandInst;
        public CSharpSdkWrapper sdk_inst = CSharpSdkWrapper.Instance;
        public UDPTransferClass m_udp = UDPTransferClass.Instance;
        #endregion

        #region Receive path (Data_splitter)
        /// <summary>Raw bytes read from the serial port, in arrival order.</summary>
        public ConcurrentQueue<byte> serialDataQueue = new ConcurrentQueue<byte>();
        /// <summary>The frame being rebuilt; a frame's length field is 16 bits, so it never exceeds this.</summary>
        byte[] serialData = new byte[65536];
        byte outdata;
        int buff_cnt;
        bool is_packetfound;
        bool is_source_fail = false;
        public byte[] m2m2Packet;
        public byte[] printM2M2Packet;
        /// <summary>Offsets in a frame: src (0, 1), dest (2, 3), length (4, 5), command (8), status (9).</summary>
        const int src_msb = 0;
        const int src_lsb = 1;
        const int len_index = 5;
        int cmd_index = 8;
        const int stat_index = 9;
        public ushort SourceType;
        public bool EQ_Enabled = false;
        readonly object expectedEchoLock = new object();
        /// <summary>Command byte of a stream data frame (M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_COMMON_CMD_STREAM_DATA).</summary>
        const byte m_RAW_DATA_RESP = M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_COMMON_CMD_STREAM_DATA;
        /// <summary>Command byte of an ECG sensor raw-data frame: the code after the common stream-data code.</summary>
        const byte ECG_RAW_DATA_RESP = M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_COMMON_CMD_STREAM_DATA + 1;
        /// <summary>Number of active stream subscriptions; stream frames are dropped while it is 0.</summary>
        public static int no_of_subscribes = 0;
        public int Start_byte = 17;
        public int Start_byte_ts = 13;
        public bool collectRawData = false;
        #endregion

        #region Request/response wait
        public AutoResetEvent expectedEchoReceived = new AutoResetEvent(false);
        public AutoResetEvent expectedEchoReceived_Log = new AutoResetEvent(false);
        public AutoResetEvent expectedEchoReceived_Battery = new AutoResetEvent(false);
        /// <summary>
        /// Requests and the watchdog's ping wait on the one reply signal (expectedEchoReceived). Until replyAwaitedUntil a
        /// request awaits its reply and no ping goes out; a ping that is out holds replyWaitLock, so that no request
        /// clears or waits on the signal before it is answered.
        /// </summary>
        readonly object replyWaitLock = new object();
        DateTime replyAwaitedUntil = DateTime.MinValue;
        /// <summary>Tries of a request before the board counts as not responding.</summary>
        public int RetryCount = 3;
        public int RetryCount_FS = 3;
        /// <summary>Time a request waits for its reply, in milliseconds.</summary>
        public int ResponseTimeout = 1000;
        public int ResponseTimeout_FS = 5000;
        public bool is_not_responding = false;
        public bool is_turnedoff = false;
        public bool is_force_stop = false;
        public bool is_status_failed = false;
        public bool is_status_error = false;
        public string Response = "";
        public string StatusName = "";
        byte[] reg_parse = new byte[256];
        public byte[] reg_date_time = new byte[256];
        public byte[] adpdInfo = new byte[256];
        #endregion

        #region Reply queues
        public ConcurrentQueue<byte[]> Info_DataQueue = new ConcurrentQueue<byte[]>();
        public ConcurrentQueue<byte[]> adpdInfoQueue = new ConcurrentQueue<byte[]>();
        public ConcurrentQueue<byte[]> psInfoDataQueue = new ConcurrentQueue<byte[]>();
        public ConcurrentQueue<byte[]> registerDataQueue = new ConcurrentQueue<byte[]>();
        public ConcurrentQueue<byte[]> calibrationInfoQueue = new ConcurrentQueue<byte[]>();
        public ConcurrentQueue<byte[]> eepromDataQueue = new ConcurrentQueue<byte[]>();
        public ConcurrentQueue<byte[]> EFUSE_EEPROM_DataQueue = new ConcurrentQueue<byte[]>();
        public ConcurrentQueue<byte[]> DCBDataQueue = new ConcurrentQueue<byte[]>();
        public ConcurrentQueue<byte[]> TestCommand_Queue = new ConcurrentQueue<byte[]>();
        public ConcurrentQueue<byte[]> fsInfoQueue = new ConcurrentQueue<byte[]>();
        // The FS requests read the queue the receiver fills with the FS replies.
        public ConcurrentQueue<byte[]> FS_InfoQueue { get { return fsInfoQueue; } }
        public ConcurrentQueue<byte[]> fsVolumeInfoQueue = new ConcurrentQueue<byte[]>();
        public ConcurrentQueue<byte[]> subcriberStatusQueue = new ConcurrentQueue<byte[]>();
        public ConcurrentQueue<byte[]> unsubsciberInfoQueue = new ConcurrentQueue<byte[]>();
        public ConcurrentQueue<byte[]> UnSub_InfoQueue = new ConcurrentQueue<byte[]>();
        public ConcurrentQueue<byte[]> Sub_Status_Queue = new ConcurrentQueue<byte[]>();
        public List<byte[]> lst_getSlotInfoQueue = new List<byte[]>();
        #endregion

        #region Application lists
        public List<string> Subscribe_List = new List<string>();
        public List<string> UnSub_List = new List<string>();
        public List<string> Play_List = new List<string>();
        public List<string> sensor_list = new List<string>();
        public List<string> FS_SUB_Status_List = new List<string>();
        public List<string> viewlist = new List<string>();
        #endregion

        #region Device and link state
        /// <summary>The board kind the appSetting VSM_TYPE names (HC, OPTICAL, CHIPBIO, ...); HC when it names none.</summary>
        public VSM_TYPE e_vsmtype = Enum.TryParse(System.Configuration.ConfigurationManager.AppSettings["VSM_TYPE"], out VSM_TYPE vsmtype) ? vsmtype : VSM_TYPE.HC;
        public bool isMultiView = false;
        public bool is_sensorboard3 = false;
        public bool is_Cheststrap_device = false;
        public bool is_Optical = false;
        public bool is_BLE_connected = false;
        public bool is_cable_connected = false;
        public bool is_low_touch_support = false;
        public bool UDP_Connect = false;
        public bool connectshow = false;
        public byte m_PM_PS_REQ = 0x00;
        public int HW_ID;
        public int BOM_ID;
        public int BATCH;
        public int WATCH_TYPE;
        public int MCU_Type;
        public double M4_PowerVoltage;
        public int ECGHR;
        public string result = "";
        public bool is_RSSI_PlayClicked = false;
        public bool is_ecg_enable = false;
        public bool isQOffsetEnabled = false;
        public bool is_stream_battery_low = false;
        public bool is_fs_sub_battery_low = false;
        public bool is_fs_start_battery_low = false;
        /// <summary>Battery level (%) of the last battery reply; -1 until one arrived.</summary>
        int batteryLevel = -1;
        public string current_modeA = "";
        public string current_modeB = "";
        public uint activeSlots;
        #endregion

        #region Logging and files
        public bool is_save_enabled = false;
        public bool is_save_rawdata = false;
        public string save_rawdata_path = "";
        public BinaryWriter rawdataFileWriter;
        string rawdataFilePath; // the file rawdataFileWriter was opened on (Save_Rawdata_Pkts)
        public BinaryWriter m2m2Writer;
        public LogStatus LogLocal = new LogStatus();
        public LogStatus LogStopLocal = new LogStatus();
        public bool is_log_started = false;
        public bool is_log_stopped = false;
        public bool is_log_stop_btn_A = false;
        public bool is_LogfileOpen = false;
        public bool is_max_file_create = false;
        public bool is_fs_started = false;
        public bool is_fs_not_started = false;
        public bool is_FileSystem_Error = false;
        public bool is_lt_file_found = false;
        public bool is_LTFileDeleted = false;
        public bool CancelDownload = false;
        public string FS_In_FilePath = "";
        public string FS_In_FilePath_Cancel = "";
        public string current_FSfilename = "";
        public string Json_DeviceInfoPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceInfo.json");
        public byte[] m2m2BlockCopy;
        public byte[] m2m2Block_QOffset;
        public byte[] m2m2Packet_MDConfig;
        public byte[] m2m2Packet_SWO2Config;
        public byte[] m2m2Packet_RRConfig;
        public Stopwatch sw = new Stopwatch();
        #endregion

        #region UDP forwarding
        public bool is_UDPstreamEnable = false;
        public bool is_UDPstreamEnable_ECG = false;
        public bool is_UDPstreamEnable_ADXL = false;
        public bool is_UDPSendM2M2 = false;
        public int NumOfSampleM2M2 = 0;
        #endregion

        #region DCB, FS and UICR models
        public DCB_Status_Info dcb_status_info = new DCB_Status_Info();
        public FS_LogInfo fs_logInfo = new FS_LogInfo();
        public FS_Resume_DebugInfo fs_resume_debuginfo = new FS_Resume_DebugInfo();
        public UICR_Cust_Info uicr_cust_info = new UICR_Cust_Info();
        public UICR_Cust_Info uicr_cust_info_write = new UICR_Cust_Info();
        public Dictionary<int, int> regread_data = new Dictionary<int, int>();
        int regAddr;
        public int dcb_read_iteration;
        int dcb_read_iteration_count;
        int dcb_read_count;
        int dcbApplicationState;
        /// <summary>
        /// Q-offset samples: six lists per slot (d1, s1, l1, d2, s2, l2), slot A first, in the order
        /// the ADPDCL view adds them.
        /// </summary>
        public List<List<double>> listX_slot = new List<List<double>>();
        #endregion

        /// <summary>Which streams are being logged on the PC (LogLocal) or are stopping (LogStopLocal).</summary>
        public class LogStatus
        {
            public bool IsADPD;
            public bool IsADXL;
            public bool IsPPG;
            public bool IsECG;
            public bool IsAD7689;
            public bool IsAD7156;
            public bool IsSWO2;
            public bool IsBCM;
            public bool IsSQI;
            public bool IsBIAAlgo;
            public bool IsAGC;
            // the EDA and pedometer logs the Wavetool_Software main window starts
            public bool IsEDA;
            public bool IsPEDO;
        }
    }
}
