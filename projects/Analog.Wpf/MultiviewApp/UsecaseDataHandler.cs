using System.Collections.Concurrent;
using System.Collections.Generic;

namespace MultiviewApp
{
    /// <summary>
    /// The multiview application's data handler, as far as its callers use it (the MAX86178 multiview's is
    /// MultiviewMAX86178.UsecaseDataHandler): the general settings keep the instance they are given, the SwO2 view model
    /// empties its slot and ADXL record queues. Nothing fills the queues.
    /// </summary>
    public class UsecaseDataHandler
    {
        public static ConcurrentQueue<List<object>> slotDataQueue = new ConcurrentQueue<List<object>>();
        public static ConcurrentQueue<List<object>> adxl_Queue = new ConcurrentQueue<List<object>>();
    }
}
