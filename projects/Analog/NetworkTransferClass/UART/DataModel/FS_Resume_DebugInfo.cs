namespace NetworkTransferClass.UART.DataModel
{
    /// <summary>
    /// Holds where a file transfer stopped, by file name, page and chunk within that page.
    /// </summary>
    public class FS_Resume_DebugInfo
    {
        //! FS File_Page_chunk_number holds file page chunk numbers
        public int Page_chunk_number { get; set; }
        //! FS File_Page_number holds file page number
        public int Page_number { get; set; }
        //! FS File_names holds file page names
        public string File_name { get; set; }
    }
}
