namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass
    {
        /// <summary>
        /// The connected board's firmware version as the main window shows it (major.minor.patch and the version
        /// string), read from the board when asked; empty while no board is connected or it does not answer.
        /// Read by the Gen2 support e-mail (056 MailTemplate).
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
