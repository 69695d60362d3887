namespace LogHandlerSpO2
{
    /// <summary>
    /// Mode byte (payload[0]) of a log header packet that carries settings.
    /// </summary>
    internal enum M2MMAILADDR
    {
        SET = 112
    }

    /// <summary>
    /// Mode byte of a PM system record in the log.
    /// </summary>
    internal enum PM_SYSTEM
    {
        GETBOARDINFO = 75,
        DATETIME = 83,
        FIRMWAREVERSION = 89
    }

    /// <summary>
    /// Mode byte of a PS system record in the log.
    /// </summary>
    internal enum PS_SYSTEM
    {
        GETBOARDINFO = 79
    }

    /// <summary>
    /// Watch type byte of the board information.
    /// </summary>
    public enum WATCH_TYPE
    {
        WATCH_TYPE_HC_WATCH = 1,
        WATCH_TYPE_HC_CHEST = 2,
        WATCH_TYPE_ADPD185_HC_WATCH = 3,
        WATCH_TYPE_ADPD188_HC_WATCH = 4,
        WATCH_TYPE_STUDY_WATCH = 5,
        WATCH_TYPE_VSM_WATCH = 6
    }

    /// <summary>
    /// Code page of the strings in a packet.
    /// </summary>
    internal enum Parse_Type
    {
        ENCODING = 1252
    }

    /// <summary>
    /// Filter type numbers of the ECG/PPG filter settings in the log header.
    /// </summary>
    internal enum FilterProperty
    {
        None = 0,
        Moving_Average = 1,
        Delay = 2,
        Band_Pass_Filter = 3,
        Low_Pass_Filter = 4,
        Band_Stop_Filter = 5
    }
}
