/*
 * Delays the input stream by TapCount samples with a queue. Each call enqueues the new sample and,
 * once more than TapCount are held, dequeues and returns the oldest.
 */
namespace Analog.Views
{
    using System.Collections.Concurrent;

    public class DelayUnit : IFilter
    {
        private double tapCount;
        private ConcurrentQueue<double> src;
        double dataSample = 0;
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            src = new ConcurrentQueue<double>();
            tapCount = TapCount;
        }

        public double ProcessSample(double Sample)
        {
            // Example with TapCount 2: inputs s1, s2 and s3 return 0, 0 and s1. TapCount 0 passes
            // each sample straight through.
            dataSample = 0;
            if (src != null)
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
