/*
 * Wraps a MathNet finite-impulse-response band-pass OnlineFilter behind IFilter. CreateFilter
 * builds it from a sample rate, two cutoffs and a tap count, and ProcessSample then filters one
 * sample per call.
 */
namespace Analog.Views
{
    using System.Collections.Concurrent;
    using MathNet.Filtering;

    public class BandPassFiter : IFilter
    {
        private OnlineFilter bpfFilter;
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            // Negative tap counts are clamped to zero before they reach MathNet.
            if (TapCount < 0)
            {
                TapCount = 0;
            }
            bpfFilter = OnlineFilter.CreateBandpass(ImpulseResponse.Finite, SampleRate, CutOffLow, CutOffHigh, TapCount);
        }

        public double ProcessSample(double Sample)
        {
            if (bpfFilter != null)
            {
                return bpfFilter.ProcessSample(Sample);
            }
            // Returns 0 for every sample until CreateFilter has been called.
            return 0;
        }
    }
}
