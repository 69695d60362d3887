using System;
using System.Collections.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The transport state and calls the VSM_Tool main window and its logging window use: which windows are open,
    /// which streams are logged or registered for logging, the watch's file-system and battery state, and the calls
    /// that hand the pedometer and get-log windows on and clear the reply queues.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Windows open (the main window closes or hides them on disconnect).</summary>
        public bool is_Logging_opened, is_adxl_highlevel_opened, is_ppg_highlevel_opened, is_Angle_highlevelopen;

        /// <summary>The USB cable: removal asked for from the menu, the cable gone, the UART link up.</summary>
        public bool is_remove_initiated, is_cable_removed, is_UART_connected, is_Disconnect;

        /// <summary>Which ADPD the board carries (the ADPD107 flag stands with the ADPD view's state).</summary>
        public bool is_ADPD108_device, is_ADPD188_device, Is188ConfigChange, Is188EnableConfig;

        /// <summary>The power boost and its over-voltage protection setting (1..3) the main window's menu picks.</summary>
        public bool is_powerboost_enable;
        public byte OVP_Settting;

        /// <summary>Streams logged on the PC (and asked to stop), and their register logging.</summary>
        public bool is_LogADXLEnable, is_LogPPGEnable, is_LogECGEnable, is_LogEDAEnable, is_LogAGCEnable, is_LogAD7689Enable, is_LogPEDOEnable;
        public bool is_LogECGEnable_Stop, is_LogEDAEnable_Stop, is_LogAGCEnable_Stop, is_LogAD7689Enable_Stop, is_LogPEDOEnable_Stop;
        public bool Reg_ADXL, Reg_PPG, Reg_ECG, Reg_EDA, Log_Reg_ADXL, Log_Reg_PPG, Log_Reg_ECG, Log_Reg_EDA;
        public bool is_ADC_AD7689Enabled, is_ppg_started, is_save, is_retry;
        public double SAMP_FREQUENCY_ADXL;

        /// <summary>Streams logged to the watch's flash (NAND) and asked to stop there.</summary>
        public LogStatus LogNAND = new LogStatus();
        public LogStatus LogStopNAND = new LogStatus();

        /// <summary>The watch's file system: the log's state, low-touch logging, memory and battery stops.</summary>
        public bool is_Remove_Log, is_FS_error, is_LT_Enabled, is_lt_started, is_lt_auto_started, is_lt_auto_stopped;
        public bool is_mem_full, is_bat_low, is_low_touch, is_config_startcommand, firmware_status;
        public int LowTouchSize;
        public int m_no_of_subscribe;
        public int _currentbatterylevel = -1;

        /// <summary>The streams subscribed to the file system (FS_SUB_List) and their subscribe status lines.</summary>
        public List<string> FS_SUB_List = new List<string>();
        public List<string> fsSubscriberStatusList = new List<string>();
        public List<string> subscriberList = new List<string>();
        public List<string> RegistersToSave = new List<string>();

        /// <summary>The start and stop commands saved for the low-touch user configuration file.</summary>
        public List<byte[]> saveconfigStartCommands = new List<byte[]>();
        public List<byte[]> saveconfigStopCommands = new List<byte[]>();

        public string save_data_path = "";
        public string m_GettingView_Response = "";

        GetLogWindowClass getLogWindow;
        /// <summary>The log window with the cloud upload (opened while the cloud is enabled).</summary>
        Filelog_Progress_new filelogWindow;

        /// <summary>The log window open now: the cloud one while the cloud is enabled, else the local one.</summary>
        System.Windows.Forms.Form LogWindow
        {
            get
            {
                if (filelogWindow != null && !filelogWindow.IsDisposed)
                    return filelogWindow;
                if (getLogWindow != null && !getLogWindow.IsDisposed)
                    return getLogWindow;
                return null;
            }
        }

        /// <summary>Opens the window that fetches log files from the watch (with the cloud upload unless DisableCloud).</summary>
        public void open_Getlog_window()
        {
            if (!DisableCloud)
            {
                if (filelogWindow == null || filelogWindow.IsDisposed)
                    filelogWindow = new Filelog_Progress_new();
                filelogWindow.Show();
                return;
            }
            if (getLogWindow == null || getLogWindow.IsDisposed)
                getLogWindow = new GetLogWindowClass();
            getLogWindow.Show();
        }

        public void Close_Getlog_window()
        {
            LogWindow?.Close();
            is_log_window_open = false;
            is_GetLogOpen = false;
        }

        public void log_window_hide()
        {
            LogWindow?.Hide();
        }

        public void log_window_unhide()
        {
            LogWindow?.Show();
        }

        /// <summary>A status line of the open log window (update's label numbers: 3 the status strip, 4 the transfer line).</summary>
        void LogWindow_Update(string data, int lblnumber)
        {
            if (LogWindow == filelogWindow && filelogWindow != null)
                filelogWindow.update(data, lblnumber);
            else
                getLogWindow?.update(data, lblnumber);
        }

        /// <summary>The download's progress (%) in the open log window.</summary>
        void LogWindow_Progress(int percent)
        {
            if (LogWindow == filelogWindow && filelogWindow != null)
                filelogWindow.updateprogress(percent);
            else if (LogWindow != null)
                getLogWindow.updateprogress(percent);
        }

        /// <summary>The pedometer window: shown with the PPG view, hidden with it, closed when the pedometer stops.</summary>
        public void visible_on_pedometer()
        {
            Pedometer.Instance.Show();
        }

        public void visible_off_pedometer()
        {
            Pedometer.Instance.Hide();
        }

        public void close_pedometerwindow()
        {
            Pedometer.Instance.Hide();
        }

        /// <summary>Stops the pedometer application on the watch.</summary>
        public void Pedometer_Stop()
        {
            ADXL_Stop_Pedometer();
        }

        /// <summary>Closes the raw-data file the ADPD logging wrote.</summary>
        public void closerawdata()
        {
            if (rawdataFileWriter != null)
            {
                rawdataFileWriter.Close();
                rawdataFileWriter = null;
            }
            is_save_rawdata = false;
        }

        /// <summary>Drops the replies still queued (a reconnect starts without the old session's replies).</summary>
        public void Clear_ResponseQueue()
        {
            foreach (var queue in new[] { Info_DataQueue, adpdInfoQueue, psInfoDataQueue, registerDataQueue, calibrationInfoQueue, eepromDataQueue, EFUSE_EEPROM_DataQueue, DCBDataQueue, TestCommand_Queue, fsInfoQueue, fsVolumeInfoQueue, subcriberStatusQueue, unsubsciberInfoQueue, UnSub_InfoQueue, Sub_Status_Queue })
                Drain(queue);
        }

        /// <summary>Drops the bytes received and not yet split into frames, and the queued replies.</summary>
        public void clear_buffers()
        {
            byte b;
            while (serialDataQueue.TryDequeue(out b)) { }
            Clear_ResponseQueue();
        }

        /// <summary>Asks the PM for its MCU type (GET_MCU_VERSION; the reply, 0x59, goes to adpdInfoQueue) and keeps it in MCU_Type.</summary>
        public bool GetMcuType()
        {
            if (is_not_responding)
                return false;
            ushort pm = m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM;
            if (!SendAndWait(m2m2_inst.m2m_PM_SYS_COMMAND_GET_MCU_TYPE_REQ(), "GET MCU TYPE", () => HasReply(adpdInfoQueue, pm, GET_MCU_VERSION_RESP)))
                return false;
            // The type (byte 10) is kept in MCU_Type, which the boost settings read; the reply stays queued.
            foreach (byte[] packet in adpdInfoQueue)
                if (IsReply(packet, pm, GET_MCU_VERSION_RESP))
                    MCU_Type = packet[10];
            return true;
        }

        /// <summary>Unsubscribes the battery stream (STREAM_UNSUBSCRIBE to the PM for RALDAREN_MAIL_ADDR_SYS_BATT_STREAM) and waits for the
        /// reply, whose signal would otherwise end the next request's wait (the log window's volume read came back empty).</summary>
        public void Bat_UnSub()
        {
            if (is_not_responding)
                return;
            // The stream's address goes little-endian in the payload, as serialize_Other_COMMON_APPLICATION_TASK writes it.
            List<byte> unsub = new List<byte>(m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, 12, 0));
            unsub.Add(M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ);
            unsub.Add(m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            unsub.AddRange(BitConverter.GetBytes(RALDAREN_MAIL_ADDR_SYS_BATT_STREAM));
            WaitHandle_Reset();
            Send_EncodedCmd(unsub.ToArray(), "BATTERY UNSUBSCRIBE");
            Waiting_for_Response();
        }

        /// <summary>Asks the watch whether logging runs (FS_STATUS, into is_fs_started/is_fs_not_started); true when it answered.</summary>
        public bool FS_Status()
        {
            Link_SDK();
            return m2m_FS_STATUS_REQ();
        }

        /// <summary>Asks the watch whether it holds a low-touch configuration file (into is_lt_file_found); true when it answered.</summary>
        public bool FS_LT_File_Found()
        {
            Link_SDK();
            return m2m_FS_LT_FILE_FOUND_REQ();
        }
    }
}
