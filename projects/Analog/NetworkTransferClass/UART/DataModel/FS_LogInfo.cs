using System;

namespace NetworkTransferClass.UART.DataModel
{
    /// <summary>
    /// Plain holder of file-system memory figures; no relation between total, used, free and
    /// available is enforced here, so callers must not assume they sum.
    /// </summary>
    public class FS_LogInfo
    {
        //! FS File_Count holds File Format Count on the device
        public int FS_File_Count { get; set; }
        //! FS TOTAL MEMORY is total memory
        public Int64 FS_TOTAL_MEMORY { get; set; }
        //! FS USED MEMORY is total used memory
        public Int64 FS_USED_MEMORY { get; set; }
        //! FS FREE MEMORY is total free memory
        public Int64 FS_FREE_MEMORY { get; set; }
        //! FS AVAILABLE MEMORY total availability memory
        public Int64 FS_AVAILABLE_MEMORY { get; set; }
    }
}
