namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// What the Gen2 program (WavetoolSoftware_Gen2 UDP controller, support e-mail) uses of the transport.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>
        /// The reference log folder a UDP client names (REF_LOGFILENAME) for the logs of its run.
        /// </summary>
        public string FolderName = "";

        /// <summary>
        /// Hands M2M2 packets a UDP client sends in simulation mode to the receive path, as if the board had sent them.
        /// </summary>
        public void raiseAppSerialDataEvent(byte[] data)
        {
            Feed_SerialData(data, data.Length);
        }

        /// <summary>
        /// The connected board's firmware version as the main window shows it (major.minor.patch and the version
        /// string), read from the board when asked; empty while no board is connected or it does not answer.
        /// Read by the Gen2 support e-mail (MailTemplate).
        /// </summary>
        public string FWVersion
        {
            get
            {
                long major = 0, minor = 0, patch = 0;
                string vendor = "", version = "";
                if (comport == null || !comport.IsOpen || !FirmwareStatus(ref major, ref minor, ref patch, ref vendor, ref version))
                {
                    return "";
                }
                return major + "." + minor + "." + patch + version;
            }
        }
    }
}
