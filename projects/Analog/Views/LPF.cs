/*
 * Wraps a MathNet finite-impulse-response low-pass OnlineFilter behind IFilter. It filters one
 * sample per ProcessSample call and returns 0 until CreateFilter runs.
 */
namespace Analog.Views
{
    using System.Collections.Concurrent;
    using MathNet.Filtering;
    public class LPF : IFilter
    {
        private OnlineFilter lpfFilter;
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            if (TapCount < 0)
            {
                TapCount = 0;
            }
            // Only CutOffLow is used as the cutoff, and CutOffHigh is ignored.
            lpfFilter = OnlineFilter.CreateLowpass(ImpulseResponse.Finite, SampleRate, CutOffLow, TapCount);

        }

        public double ProcessSample(double Sample)
        {
            if (lpfFilter != null)
            {
                return lpfFilter.ProcessSample(Sample);
            }
            return 0;
        }
    }
}
