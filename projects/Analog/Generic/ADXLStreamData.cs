/*
 * Holds one timestamped sample of three signed 16-bit values, which the constructor stores without
 * conversion.
 */
using System;

namespace Analog.Generic
{
    public class ADXLStreamData
    {
        public double timeStamp { get; set; }
        /// <summary>
        /// Int16 limits each axis value to the range -32768 through 32767.
        /// </summary>
        public Int16 xData { get; set; }
        public Int16 yData { get; set; }
        public Int16 zData { get; set; }

        public ADXLStreamData(double ts, Int16 XData, Int16 YData, Int16 ZData)
        {
            timeStamp = ts;
            xData = XData;
            yData = YData;
            zData = ZData;
        }
    }
}
