using Analog.Generic;

namespace Analog.DriverClasses
{
    /// <summary>The driver calls the WPF applications' data handlers make in a form of their own.</summary>
    public partial class DriverClass
    {
        /// <summary>
        /// One ADXL sample (three consecutive entries of the driver's ADXL queue) into the handler's
        /// stream record, refilled in place.
        /// </summary>
        public bool ReadDriverDataqueue_ADXL(ref ADXLStreamData datapacket)
        {
            DataPacketClass sample = new DataPacketClass();
            if (!ReadDriverDataqueue_ADXL(ref sample))
            {
                return false;
            }
            datapacket.timeStamp = sample.adxlTimestamp;
            datapacket.xData = (short)sample.ADXL_DATA[0];
            datapacket.yData = (short)sample.ADXL_DATA[1];
            datapacket.zData = (short)sample.ADXL_DATA[2];
            return true;
        }
    }
}
