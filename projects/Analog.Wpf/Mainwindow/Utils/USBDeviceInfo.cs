namespace Mainwindow.Utils
{
    /// <summary>
    /// A serial port device as the firmware update lists them (FlashProgramming's GetPortDevices): the device's
    /// instance ID, its Plug and Play ID and its description.
    /// </summary>
    public class USBDeviceInfo
    {
        public USBDeviceInfo(string deviceID, string pnpDeviceID, string description)
        {
            DeviceID = deviceID;
            PnpDeviceID = pnpDeviceID;
            Description = description;
        }

        public string DeviceID { get; private set; }
        public string PnpDeviceID { get; private set; }
        public string Description { get; private set; }
    }
}
