namespace Analog.Generic
{
    /// <summary>
    /// The commands a view or its model hands to the data layer, under the names each of them uses.
    /// </summary>
    public enum ViewCommand
    {
        IDLE, Idle, DacCalibration, Stream, Stop, pause, Start, AppStream, UNHANDLEDDAI, ADPD_START, ADPD_STOP,
        LOGFILE, CMD_STOP, CMD_START, CMD_CLOCK_CALI, CMD_LOG, CMD_WINCLOSE, STOP, START, LOG_TOGGLE, STOP_CMD,
        START_CMD, LOG_CMD, ClockCalib, Log, ViewClosing, PAUSE, COMMAND_CLOCK_CAL,
        COMMAND_DOWNLOAD_MAX86178_LOG, SHUTDOWN_SYSTEM, GET_LOG, SMP_DECIMATION_REQ, SET_AGC, GET_AGC, Paused,
        Pause, LOGGING_START, CONNECT_STATUS, CALIBRATION, RAW_DATA_START, RAW_DATA_STOP, LOGGING_STOP,
        CMD_REQ_ADXL367_MODE_EXIT, CMD_REQ_ADXL367_MODE_END, CMD_REQ_ADXL367_CLOCK_CAL,
        CMD_REQ_ADXL367_MODE_START, CMD_REQ_ADXL367_MODE_STOP, CMD_REQ_ADXL367_DRY_RUN,
        CMD_REQ_ADXL367_DCB_READ, CMD_REQ_ADXL367_DCB_WRITE, CMD_REQ_ADXL367_DCB_ERASE,
        CMD_REQ_ADXL367_MODE_DCB_STATUS, dcb_read_command, dcb_write_command, dcb_erase_command,
        dcb_status_command, MultimodeDisconnect, ChangeBaudrate_NotResponding, ClockCal_Request,
        Start_psm_streaming, Stop_psm_streaming, MultimodeXLogs_Save, SetSysFreq, SetPsmSamplingRate,
        Set_AGC_Params, Get_AGC_Params, Set_DCFG_default, GUI_PSM_STATE_IS_UNKNOWN, SET_CLOCK_CALIBRATION_VALUE,
        STOP_SESSION, DUMP_FILE, DEVICE_CONNECT, DEVICE_DISCONNECT, PLAY_CMD_APP, STOP_CMD_APP, PLAY, READ,
        GET_DCB_STATUS, GET_DEVICE_INFO, LOG_CLICK, DO_CLOCK, LoggingInProgress
    }

    /// <summary>
    /// What a <see cref="StreamData"/> carries from the model to the view model.
    /// </summary>
    public enum StreamType
    {
        PPG_Data, PPG_DEBUG_Data, PPG_ClockCalibration, PPG_Log_ConversionCompleted, COMMAND_RESPONSE,
        STREAM_ADXL367_DATA, STREAM_ADXL367_LOG_DATA_CBWRITE, STREAM_ADXL367_CMD_RESPONSE,
        STREAM_ADXL367_DCB_STATUS, DCB_Status_Stream, MAX86178_PPG_STREAM, ClockCalibStatusStream,
        CONVERSION_COMPLETION_INFORMATION, Command_Response, HOST_ALG_DATA_OUT, HOST_ADXL_DATA_OUT,
        HOST_DEBUG_OUT, PSM_INFO, PSM_Decimation_INFO, PSM_CLOCK_CALIB_INFO, PSM_AGC_INFO,
        PSM_LOG_COMPLETION_INFO, PSM_CMD_RESPONSE_INFO, PSM_SystemFreq_INFO, STREAM_ADXL, STREAM_LOGSTATUS,
        STREAM_COMMAND_RESPONSE, WHRM_STREAM, PSM_STREAM, DCB_STATUS, LOGGING_RESPONSE, STREAM_AD7156,
        // the multiview MAX86178 handler's streams
        AMA_STREAM, SH_ECG_STREAM, SH_BIOZ_STREAM, SPO2_DEBUG_STREAM, TEMP_STREAM, PEDOMETER_STREAM, SQI_STREAM, EDA_STREAM,
        MD_STREAM, SWO2_STREAM, RR_STREAM
    }

    /// <summary>
    /// The kind of a <see cref="StatusResponse"/> message.
    /// </summary>
    public enum STATUS_MSG_TYPE
    {
    }

    /// <summary>
    /// The sensor applications a view or a data stream belongs to.
    /// </summary>
    public enum AppName
    {
        ADPD, ADXL, EDAz, ECG, PPG, MultiLed, BCM, ADXL367, MAXIM_HRM, TEMP, PPG_MAX86178, HeartRate, SPO2, RR,
        PR, AMA, BIOZ, EDA, SQI, SWO2, NONE, MAXWAVE, ADPD4x, ADPD4x_Lite, MAX86178, MAX86176, MAX30001,
        MAX30101, MAX30209, ECG_LT, ANALOG_STETHO, Ecg, BioZ, SensorADXL367, SensorMAX86178, HR,
        SpO2Measurement, CChip_Temperature, BR, PulseRate, MAX86178_VIEW, HR_VIEW, SPO2_VIEW, Electrodermal_App,
        ADXL_MULTIVIEW, RR_VIEW, PR_VIEW, CHESTCHESTI2C, HRM, SH_RR_ALGO, SH_PR_ALGO, TEMPERATURE, PEDOMETER,
        SH_REG, SH_DEBUGREG, GESTURE, SpO2, AD7156, ADPD9000, ALGO_SWO2, Tempsensor, SpO2_LED,
        SpO2MaintenanceTile, PulseOX, HRV, ADPD4000_2, SPO2G, MD, PEDO, MULTILED, SpO2_Paces
    }

    /// <summary>
    /// The time slots of a sensor configuration.
    /// </summary>
    public enum SlotType
    {
        SLOT1, SLOT2, SLOT3, SLOT4, SLOT5, SLOT6, SLOT7, SLOT8, SLOT9, SLOT10, SLOT11, SLOT12, INEXISTENT, NA,
        SLOTA, SLOTB, SLOTC, SLOTD, SLOTE, SLOTF, SLOTG, SLOTH, SLOTI, SLOTJ, SLOTK, SLOTL, SLOT_A, SLOT_B,
        SLOT_C, SLOT_D, SLOT_E, SLOT_F, SLOT_G, SLOT_H, SLOT_I, SLOT_J, SLOT_K, SLOT_L, SLOT_INVALID,
        SLOT01TYPE, DEFAULTSLOTTYPE, Slot_A, Slot_B, Slot_C, Slot_D, Slot_E, Slot_F, Slot_G, Slot_H, Slot_I,
        Slot_J, Slot_K, Slot_L, NONE
    }

    /// <summary>
    /// The state of an application view.
    /// </summary>
    public enum AppState
    {
        DisableUI, eSTOPPED, APPMODE, AD5940, Start, DISCONNECTED, STOP, Closed, Paused, Idle, Chip_Replaced,
        NONE, BLE_VIEW_STARTUP, JSON_PLAYBACK_FILE, Hub_Connected_Playing, Recalibration, EXPERIMENT
    }

    /// <summary>
    /// The kind of sample a <see cref="PSMInfo"/> stream delivers.
    /// </summary>
    public enum SampleType
    {
    }

    /// <summary>
    /// The multi-view control commands a data handler receives as a <see cref="ViewCommand"/> (cast), so their
    /// values stand apart from ViewCommand's.
    /// </summary>
    public enum MULTIVIEW_CONTROL_COMMAND
    {
        CPU_RESET = 1000, Discard_Files, MULTIVIEW_CMD_SENSOR_VSM
    }

    /// <summary>
    /// The request a command response answers (the second item of a data handler's command response list).
    /// </summary>
    public enum PSM_REQUEST
    {
        START, STOP, START_REQ, STOP_SESSION_REQ, START_RESP_MULTIMODE, STOP_RESP_MULTIMODE, PSM_START, PSM_STOP,
        StartRequest, StartResp, StopRequest, StopResp, LogSettings, CMD_REQ_ADXL367_MODE_START, CMD_REQ_ADXL367_MODE_STOP
    }
}
