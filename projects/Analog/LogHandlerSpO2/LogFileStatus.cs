namespace LogHandlerSpO2
{
    /// <summary>
    /// A record of the "Logfilestatus" collection in LiteDB.db: whether a device log was
    /// downloaded and uploaded. logname is stored without the ".LOG" extension.
    /// </summary>
    public class LogFileStatus
    {
        public int Id { get; set; }
        public string logname { get; set; }
        public bool is_downloaded { get; set; }
        public bool is_uploaded { get; set; }
    }
}
