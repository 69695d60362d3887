using MathNet.Filtering;
using MathNet.Filtering.FIR;
using System.Collections.Concurrent;

namespace MultiviewMAX86178.Filter
{
    /// <summary>
    /// Implements a delay unit that outputs samples delayed by the tap count
    /// </summary>
    public class DelayUnit : IFilter
    {
        /// <summary>
        /// keep track of the delay length in samples
        /// </summary>
        double tapCount;

        /// <summary>
        /// source data of sample count = delay length
        /// </summary>
        ConcurrentQueue<double> src;

        /// <summary>
        /// Keeps the dequeued value between calls and is reset to 0 on each sample, so the first
        /// tapCount outputs are 0.
        /// </summary>
        double dataSample;

        /// <summary>
        /// function to create the delay unit.
        /// Sets the delay length in samples
        /// </summary>
        /// <param name="TapCount">Delay length in samples</param>
        /// <param name="SampleRate">Drop down</param>
        /// <param name="CutOffLow">Drop down</param>
        /// <param name="CutOffHigh">Drop down</param>
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            src = new ConcurrentQueue<double>();
            tapCount = TapCount;
        }

        /// <summary>
        /// Filter the incoming samples
        /// </summary>
        /// <param name="Sample">Incoming sample</param>
        /// <returns>delayed sample</returns>
        public double ProcessSample(double Sample)
        {
            // Zero is returned while the queue is still filling or when CreateFilter has not been
            // called.
            dataSample = 0;

            if (src != null)
            {

                // The queue holds at most tapCount items. With TapCount 3, input 1,2,3,4 gives
                // 0,0,0,1. With TapCount 0 each sample is dequeued straight away, so the output
                // equals the input.
                src.Enqueue(Sample);
                if (src.Count > tapCount)
                {
                    src.TryDequeue(out dataSample);
                }


            }

            return dataSample;
        }
    }
}
