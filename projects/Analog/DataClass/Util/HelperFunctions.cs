using System.Collections.Concurrent;

namespace DataClass.Util
{
    /// <summary>The queue helper the WPF applications' view-side data handlers call (008, 001, 002, 003, 007).</summary>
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
