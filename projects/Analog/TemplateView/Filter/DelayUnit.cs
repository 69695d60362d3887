/*
 * Delays a sample stream by a fixed number of samples through a queue, ignoring the rate and
 * cutoff arguments.
 */
using System.Collections.Concurrent;

namespace TemplateView.Filter
{
    public class DelayUnit : IFilter
    {
        private double tapCount;
        private double dataSample = 0;
        private ConcurrentQueue<double> src;
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            // A new queue on each call drops any samples still held from before.
            src = new ConcurrentQueue<double>();
            tapCount = TapCount;
        }

        /// <summary>
        /// With TapCount 2, inputs a,b,c,d give 0,0,a,b. TapCount 0 or less passes each sample
        /// straight through.
        /// </summary>
        public double ProcessSample(double Sample)
        {
            // Reset on every call, so a call that dequeues nothing returns 0; before CreateFilter
            // runs, the unit returns 0.
            dataSample = 0;
            if(src != null)
            {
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
