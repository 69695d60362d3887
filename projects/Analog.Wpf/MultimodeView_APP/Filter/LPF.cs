/*
 * Lowpass IFilter backed by a MathNet.Filtering finite impulse response OnlineFilter. CutOffLow is
 * the cutoff and CutOffHigh is not used.
 */
using MathNet.Filtering;

namespace MultimodeView_APP.Filter
{
    public class LPF : IFilter
    {
        private OnlineFilter lpfFilter;

        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            // A negative tap count is clamped to 0.
            if (TapCount < 0)
            {
                TapCount = 0;
            }
            lpfFilter = OnlineFilter.CreateLowpass(ImpulseResponse.Finite, SampleRate, CutOffLow, TapCount);
        }

        public double ProcessSample(double Sample)
        {
            // Until CreateFilter has run, every sample yields 0.
            if (lpfFilter != null)
            {
                return lpfFilter.ProcessSample(Sample);
            }
            else return 0;
        }
    }
}
