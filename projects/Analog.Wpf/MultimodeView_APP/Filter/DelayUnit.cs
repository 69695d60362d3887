/*
 * Delays the signal by TapCount samples using a FIFO queue, and outputs 0 until more than TapCount
 * samples have been queued.
 */
using System.Collections.Concurrent;

namespace MultimodeView_APP.Filter
{
    public class DelayUnit : IFilter
    {
        private double tapCount;
        private ConcurrentQueue<double> src;
        private double dataSample = 0;
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            src = new ConcurrentQueue<double>();
            tapCount = TapCount;
        }

        public double ProcessSample(double Sample)
        {
            dataSample = 0;
            if (src != null)
            {
                src.Enqueue(Sample);
                // Example with TapCount 2: inputs 1, 2, 3 give 0, 0, 1. With TapCount 0 each
                // sample comes straight back.
                if(src.Count > tapCount)
                {
                    src.TryDequeue(out dataSample);
                }
            }
            return dataSample;
        }           
    }
}
