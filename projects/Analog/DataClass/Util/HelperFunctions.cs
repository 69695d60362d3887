using System.Collections.Concurrent;

namespace DataClass.Util
{
    /// <summary>The queue helper the WPF applications' view-side data handlers call (ADXL367, AD7156, ADPD, ADPD4x00, ADXL).</summary>
    public static partial class HelperFunctions
    {
        /// <summary>Takes every value out of the queue, so no stale sample is plotted after a start or stop.</summary>
        public static void EmptyQueueValues<T>(ConcurrentQueue<T> queue)
        {
            T item;
            while (queue != null && queue.TryDequeue(out item))
            {
            }
        }
    }
}
