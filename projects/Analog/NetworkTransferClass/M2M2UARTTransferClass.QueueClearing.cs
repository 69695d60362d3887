using System.Collections.Concurrent;
using Analog.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>The transfer calls the WPF applications' data parsers make.</summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Empties the stream queues the data parsers read, so no stale sample reaches the next session.</summary>
        public void ClearDataQueue_Buffers()
        {
            DrainQueue(PPG_Queue);
            DrainQueue(PPG_DebugInfo_Queue);
            DrainQueue(PPG_AdxlQueue);
            DrainQueue(ADXL_Queue);
            DrainQueue(ADXL_DataQueue);
        }

        static void DrainQueue<T>(ConcurrentQueue<T> queue)
        {
            T item;
            while (queue != null && queue.TryDequeue(out item))
            {
            }
        }
    }
}
