namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The requests COMMAND_REQ_API sends; Get_REQ_Delegate maps each to its packet builder in
    /// GenerateM2M2Commands.
    /// </summary>
    public enum APP_REQUEST
    {
        APP_REQ_START,
        APP_REQ_STOP,
        APP_REQ_DCB_READ,
        APP_REQ_DCB_WRITE,
        APP_REQ_DCB_ERASE,
        APP_REQ_FS_SUBSCRIBE,
        APP_REQ_FS_UNSUBSCRIBE,
        APP_REQ_FS_START,
        APP_REQ_FS_START_APPEND,
        APP_REQ_FS_STOP,
        APP_REQ_FS_STREAM_FILE_COUNT_GET,
        APP_REQ_FS_VOL_INFO,
        APP_REQ_PM_SYS_DCB_STATUS,
        APP_READ_LT_USER0_LCFG,
        APP_WRITE_LT_USER0_LCFG,
        APP_REQ_LOAD_ADP5360_CONFIG
    }
}
