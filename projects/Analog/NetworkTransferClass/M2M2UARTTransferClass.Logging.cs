using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Analog.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The state the logging handlers, the log download window and the multi-view handler share
    /// through the transport: log folders and conversion settings, the board's file list, the
    /// file-system requests, and the multi-view stream queues.
    /// </summary>
    public partial class M2M2UARTTransferClass : IDisposable
    {
        #region PC logging and conversion
        /// <summary>Folder the PC logs and the downloaded board logs go to.</summary>
        public string LogDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "VSM_Logs");
        public string TempDir = Path.GetTempPath();
        public string fsout1 = "";
        public string FS_Out_FilePath1 = "";
        /// <summary>Converter of the logs to JSON (and from there to CSV).</summary>
        public M2M2toJSON.LogParser jsonLog = new M2M2toJSON.LogParser();
        /// <summary>
        /// Converter of the SpO2 / multi-view logs: the M2M2toJSON log converter (LogHandlerSpO2's own
        /// parser is left out of the build).
        /// </summary>
        public M2M2toJSON.LogParser jsonLogSpO2 = new M2M2toJSON.LogParser();
        /// <summary>Password of protected logs; empty for plain ones.</summary>
        public string Enc_Password = "";
        public string JSON_Version = "1.0";
        public string App_Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public bool Keep_CSVSubFiles = false;
        public bool DisableCloud = false;
        public string adpd_logStatus = "";
        public bool is_LogPPGEnable_Stop = false;
        public bool is_LogADXLEnable_Stop = false;
        public bool is_log_convertion_progress = false;
        /// <summary>The view's CSV writers, run after a log was converted to JSON.</summary>
        public Action csv_Adpd;
        public Action csv_Adpdcl;

        public delegate void AdpdCsvDelegate();
        public delegate void AdpdCLCsvDelegate();
        public delegate void AdxlCsvDelegate(string view);

        /// <summary>The main window's ADPD CSV writer: the one the logging handlers run (csv_Adpd).</summary>
        public AdpdCsvDelegate csv_AdpdDelValue
        {
            get { return csv_Adpd == null ? null : new AdpdCsvDelegate(csv_Adpd); }
            set { csv_Adpd = value == null ? null : new Action(value); }
        }

        /// <summary>The main window's ADPDCL CSV writer: the one the multi-view handler runs (csv_Adpdcl).</summary>
        public AdpdCLCsvDelegate csv_AdpdclDelValue
        {
            get { return csv_Adpdcl == null ? null : new AdpdCLCsvDelegate(csv_Adpdcl); }
            set { csv_Adpdcl = value == null ? null : new Action(value); }
        }

        /// <summary>The main window's handler that sets a view's CSV controls.</summary>
        public AdxlCsvDelegate csv_AdxlDelValue;
        #endregion

        #region Board file system
        public List<string> fsFileName = new List<string>();
        public List<double> fsFileSize = new List<double>();
        public List<string> fs_file_name = new List<string>();
        /// <summary>The board's log files: name and size in bytes.</summary>
        public Dictionary<string, long> fileInfo = new Dictionary<string, long>();
        public int filecount;
        public int lines_count;
        public int Selected_File;
        public bool is_GetLogOpen = false;
        public bool is_log_window_open = false;
        public bool IsForceCloseLogWindow = false;
        public bool is_fs_eof_reached = false;
        public bool Multiview_nandflash_enabled_state = false;
        public bool IsDebugRegConfigEnabled = false;
        public bool is_subscribe_battery_low = false;
        public bool is_sub_lowbattery_alert_shown = false;
        public bool is_fs_lowbattery_alert_shown = false;
        /// <summary>Pedometer window state the main window and the window share.</summary>
        public bool is_pedo_opened = false;
        public bool is_pedometer_close = false;
        public bool IsADXLStopped = false;

        /// <summary>Waits of the file-system requests (ms).</summary>
        public const int WaitTime_FS = 5000;
        public const int WaitTime_FS_Format = 20000;
        int sdkTimeOut = 1000;

        /// <summary>The wait a request sent through the SDK path allows (ms).</summary>
        public void setSDKTimeOut(int timeout = 1000)
        {
            sdkTimeOut = timeout;
        }

        public bool Waiting_for_Response_FS_Format()
        {
            return WaitForReply(WaitTime_FS_Format);
        }

        /// <summary>A request the SDK sent itself: true when its reply arrived within the wait.</summary>
        public bool checkForSDKResponse()
        {
            return WaitForReply(sdkTimeOut);
        }

        /// <summary>True when the file list reply arrived within the wait.</summary>
        public bool checkForFsLSResponse()
        {
            return WaitForReply(sdkTimeOut);
        }

        /// <summary>Reads the board's file-system volume: total, used and free memory (bytes).</summary>
        public bool FS_Vol_Info(ref long total, ref long used, ref long free)
        {
            Drain(fsVolumeInfoQueue);
            if (!COMMAND_REQ_API(APP_REQUEST.APP_REQ_FS_VOL_INFO))
            {
                return false;
            }
            byte[] reply;
            // total and used (u32), free in % (u16), as the SDK's fsapp_volume_info hands them
            if (!fsVolumeInfoQueue.TryDequeue(out reply) || reply.Length < 20)
            {
                return false;
            }
            total = BitConverter.ToUInt32(reply, 10);
            used = BitConverter.ToUInt32(reply, 14);
            free = BitConverter.ToUInt16(reply, 18);
            return true;
        }

        /// <summary>Formats the board's file system.</summary>
        public bool FS_Format()
        {
            return multiviewHandler_Inst.Multiview_REQ_API(MULTIVIEW_REQUEST.FS_FORMAT);
        }

        /// <summary>Whether the SDK has the link: its requests go out through Send_EncodedCmd, the frames received go to it.</summary>
        bool is_sdk_linked;

        /// <summary>Hands the link to the SDK (initialize_sdk), once, before its first file-system request.</summary>
        void Link_SDK()
        {
            if (is_sdk_linked)
                return;
            sdk_inst.initialize_sdk(packet => Send_EncodedCmd(packet, "SDK"), alert => Console.WriteLine("SDK alert " + alert));
            is_sdk_linked = true;
        }

        /// <summary>Lists the board's files into fileInfo.</summary>
        public bool Get_FS_Files()
        {
            Link_SDK();
            FS_FileList.Clear();
            bool status = m2m_PM_SYS_CMD_GET_FS_FILES_REQ();
            if (status)
            {
                fileInfo.Clear();
                foreach (KeyValuePair<string, uint> file in FS_FileList)
                {
                    fileInfo[file.Key] = file.Value;
                }
            }
            return status;
        }

        /// <summary>Downloads a board file into the log folder (current_FSfilename).</summary>
        public bool Get_FS_Stream(string fileName)
        {
            try
            {
                Link_SDK();
                Directory.CreateDirectory(LogDir);
                // The counters the chunks are counted against start again; a cancel removes this file and its JSON.
                bytescount = 0;
                CancelDownload = false;
                is_fs_eof_reached = false;
                FS_In_FilePath = FS_In_FilePath_Cancel = Path.Combine(LogDir, fileName);
                m2m2Writer = new BinaryWriter(new FileStream(FS_In_FilePath, FileMode.Create));
                is_fs_started = true;
                return m2m_PM_SYS_CMD_GET_FS_STREAM_REQ(fileName);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Get_FS_Stream = " + e.Message);
                return false;
            }
        }

        /// <summary>Cancels the running download: the partial file is closed and removed.</summary>
        public bool FS_STREAM_CANCEL()
        {
            CancelDownload = true;
            if (m2m2Writer != null)
            {
                m2m2Writer.Close();
                m2m2Writer = null;
            }
            is_fs_started = false;
            return true;
        }
        #endregion

        #region Multi-view stream queues
        public ConcurrentQueue<ADXLStreamData> ADXL367_DataQueue = new ConcurrentQueue<ADXLStreamData>();
        public ConcurrentQueue<AMAStreamData> AMA_DataQueue = new ConcurrentQueue<AMAStreamData>();
        public ConcurrentQueue<HRMStreamData> HRM_DataQueue = new ConcurrentQueue<HRMStreamData>();
        public ConcurrentQueue<MAX30208StreamData> MAX30208_DataQueue = new ConcurrentQueue<MAX30208StreamData>();
        public ConcurrentQueue<PRAlgoStreamData> PR_AlgoQueue = new ConcurrentQueue<PRAlgoStreamData>();
        public ConcurrentQueue<RRAlgoStreamData> RR_AlgoQueue = new ConcurrentQueue<RRAlgoStreamData>();
        public ConcurrentQueue<SPO2StreamData> SPO2_DataQueue = new ConcurrentQueue<SPO2StreamData>();
        public ConcurrentQueue<SH_ECGStreamData> SH_ECG_DataQueue = new ConcurrentQueue<SH_ECGStreamData>();
        public ConcurrentQueue<DataPacketClass.CoolidgeData> MAX86178_Slot_Red_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
        public ConcurrentQueue<DataPacketClass.CoolidgeData> MAX86178_Slot_Red_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
        public ConcurrentQueue<DataPacketClass.CoolidgeData> MAX86178_Slot_Green_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
        public ConcurrentQueue<DataPacketClass.CoolidgeData> MAX86178_Slot_Green_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
        public ConcurrentQueue<DataPacketClass.CoolidgeData> MAX86178_Slot_IR_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
        public ConcurrentQueue<DataPacketClass.CoolidgeData> MAX86178_Slot_IR_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
        public WATCH_VIEW e_watch_view = WATCH_VIEW.NONE;

        /// <summary>The Coolidge slot queues (A to L, two channels each) in slot order.</summary>
        ConcurrentQueue<DataPacketClass.CoolidgeData>[] CoolidgeQueues()
        {
            return new[] { ADPDCL_Slot_A_Ch1, ADPDCL_Slot_A_Ch2, ADPDCL_Slot_B_Ch1, ADPDCL_Slot_B_Ch2, ADPDCL_Slot_C_Ch1, ADPDCL_Slot_C_Ch2,
                ADPDCL_Slot_D_Ch1, ADPDCL_Slot_D_Ch2, ADPDCL_Slot_E_Ch1, ADPDCL_Slot_E_Ch2, ADPDCL_Slot_F_Ch1, ADPDCL_Slot_F_Ch2,
                ADPDCL_Slot_G_Ch1, ADPDCL_Slot_G_Ch2, ADPDCL_Slot_H_Ch1, ADPDCL_Slot_H_Ch2, ADPDCL_Slot_I_Ch1, ADPDCL_Slot_I_Ch2,
                ADPDCL_Slot_J_Ch1, ADPDCL_Slot_J_Ch2, ADPDCL_Slot_K_Ch1, ADPDCL_Slot_K_Ch2, ADPDCL_Slot_L_Ch1, ADPDCL_Slot_L_Ch2 };
        }

        /// <summary>Empties the Coolidge slot queues.</summary>
        public void AdpdClDataQueueClear()
        {
            foreach (ConcurrentQueue<DataPacketClass.CoolidgeData> queue in CoolidgeQueues())
            {
                DataPacketClass.CoolidgeData sample;
                while (queue != null && queue.TryDequeue(out sample))
                {
                }
            }
        }

        /// <summary>Gives every Coolidge slot a new, empty queue.</summary>
        public void CreateAdpdClDataQueue()
        {
            ADPDCL_Slot_A_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); ADPDCL_Slot_A_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
            ADPDCL_Slot_B_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); ADPDCL_Slot_B_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
            ADPDCL_Slot_C_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); ADPDCL_Slot_C_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
            ADPDCL_Slot_D_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); ADPDCL_Slot_D_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
            ADPDCL_Slot_E_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); ADPDCL_Slot_E_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
            ADPDCL_Slot_F_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); ADPDCL_Slot_F_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
            ADPDCL_Slot_G_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); ADPDCL_Slot_G_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
            ADPDCL_Slot_H_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); ADPDCL_Slot_H_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
            ADPDCL_Slot_I_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); ADPDCL_Slot_I_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
            ADPDCL_Slot_J_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); ADPDCL_Slot_J_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
            ADPDCL_Slot_K_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); ADPDCL_Slot_K_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
            ADPDCL_Slot_L_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); ADPDCL_Slot_L_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
        }
        #endregion
    }
}
