using System.Collections.Concurrent;
using Analog.Generic;

namespace Analog.DriverClasses
{
    /// <summary>The driver calls the views and data handlers make under names of their own.</summary>
    public partial class DriverClass
    {
        /// <summary>Set while the AD7156 view streams.</summary>
        public bool is_ad7156_playclicked = false;

        /// <summary>Calibrates the 32 kHz clock (clock code 1 of clock_status).</summary>
        public void clock32k_status()
        {
            clock_status(1);
        }

        /// <summary>Calibrates the 32 MHz clock (clock code 4 of clock_status).</summary>
        public void clock32M_status()
        {
            clock_status(4);
        }

        /// <summary>
        /// One ADXL367 sample (x, y, z) from the transport's ADXL367 queue into ADXL_DATA and
        /// adxlTimestamp; false when the queue is empty.
        /// </summary>
        public bool ReadDriverDataqueue_ADXL367(ref DataPacketClass datapackets)
        {
            ADXLStreamData sample;
            if (m2m_uartTransClassInst.ADXL367_DataQueue == null || !m2m_uartTransClassInst.ADXL367_DataQueue.TryDequeue(out sample))
            {
                return false;
            }
            datapackets.ADXL_DATA[0] = sample.xData;
            datapackets.ADXL_DATA[1] = sample.yData;
            datapackets.ADXL_DATA[2] = sample.zData;
            datapackets.adxlTimestamp = sample.timeStamp;
            return true;
        }

        /// <summary>
        /// One sample of each MAX86178 channel (green, red and IR, channels 1 and 2, in that order)
        /// into MAX86178_DATA and MAX86178_TS; a channel with no sample gets -1. False when no
        /// channel had one.
        /// </summary>
        public bool ReadDriverDataqueue_MAX86178(ref DataPacketClass datapacket,
            ref ConcurrentQueue<DataPacketClass.CoolidgeData> green1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> green2,
            ref ConcurrentQueue<DataPacketClass.CoolidgeData> red1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> red2,
            ref ConcurrentQueue<DataPacketClass.CoolidgeData> ir1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ir2)
        {
            ConcurrentQueue<DataPacketClass.CoolidgeData>[] queues = { green1, green2, red1, red2, ir1, ir2 };
            bool any = false;
            for (int i = 0; i < queues.Length; i++)
            {
                DataPacketClass.CoolidgeData sample;
                if (queues[i] != null && queues[i].TryDequeue(out sample))
                {
                    datapacket.MAX86178_DATA[i] = sample.DATA;
                    datapacket.MAX86178_TS[i] = sample.Timestamp;
                    any = true;
                }
                else
                {
                    datapacket.MAX86178_DATA[i] = -1;
                }
            }
            return any;
        }
    }
}
