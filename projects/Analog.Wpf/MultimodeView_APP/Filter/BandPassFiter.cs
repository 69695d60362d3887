/*
 * Bandpass IFilter backed by a MathNet.Filtering finite impulse response OnlineFilter, built from
 * a sample rate, two cutoffs and a tap count.
 */
using MathNet.Filtering;

namespace MultimodeView_APP.Filter
{
    public class BandPassFiter : IFilter
    {
        private OnlineFilter bpfFilter;

        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            // A negative tap count is clamped to 0.
            if(TapCount < 0)
            {
                TapCount = 0;
            }
            bpfFilter = OnlineFilter.CreateBandpass(ImpulseResponse.Finite, SampleRate, CutOffLow, CutOffHigh, TapCount);
        }

        public double ProcessSample(double Sample)
        {
            // Until CreateFilter has run, every sample yields 0.
            if (bpfFilter != null)
            {
                return bpfFilter.ProcessSample(Sample);
            }
            else return 0;
        }
    }
}
