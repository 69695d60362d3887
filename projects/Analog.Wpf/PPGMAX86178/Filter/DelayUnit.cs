using System.Collections.Concurrent;

namespace PPGMAX86178.Filter
{
    /// <summary>
    /// Delays samples by a fixed number of taps
    /// </summary>
    public class DelayUnit : IFilter
    {
        /// <summary>
        /// Samples are held in a FIFO. Once it holds TapCount samples, each call returns the oldest
        /// sample. Until then, it returns 0.
        /// </summary>
        private double tapCount;
        private ConcurrentQueue<double> src;
        private double dataSample;

        /// <summary>
        /// Creates a delay unit
        /// </summary>
        /// <param name="TapCount">Number of samples to delay</param>
        /// <param name="SampleRate">Not used</param>
        /// <param name="CutOffLow">Not used</param>
        /// <param name="CutOffHigh">Not used</param>
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            src = new ConcurrentQueue<double>();
            tapCount = TapCount;
        }

        /// <summary>
        /// Processes a sample. Used for realtime processing only
        /// </summary>
        /// <param name="Sample">Input sample</param>
        /// <returns>Delayed sample</returns>
        public double ProcessSample(double Sample)
        {
            // Zeroed on every call so that the warm-up samples are output as 0 rather than as a
            // stale value.
            dataSample = 0;
            if (src != null)
            {
                // The sample is queued first, so the queue never holds more than tapCount samples
                // between calls, and a tap count of zero passes the input straight through.
                src.Enqueue(Sample);
                if (src.Count > tapCount)
                {
                    src.TryDequeue(out dataSample);
                }
            };

            return dataSample;
        }
    }
}
