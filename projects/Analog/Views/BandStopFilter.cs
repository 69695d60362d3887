/*
 * Wraps a MathNet band-stop OnlineFilter behind IFilter and passes samples through it one at a
 * time. The filter is built with an infinite impulse response, while the band-pass and low-pass
 * wrappers use a finite one.
 */
namespace Analog.Views
{
    using System.Collections.Concurrent;
    using MathNet.Filtering;

    public class BandStopFilter : IFilter
    {
        private OnlineFilter bsfFilter;
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            if (TapCount < 0)
            {
                TapCount = 0;
            }
            // Each call builds a new filter object, so the previous filter and its internal state
            // are dropped.
            bsfFilter = OnlineFilter.CreateBandstop(ImpulseResponse.Infinite, SampleRate, CutOffLow, CutOffHigh, TapCount);
        }

        public double ProcessSample(double Sample)
        {
            if (bsfFilter != null)
            {
                return bsfFilter.ProcessSample(Sample);
            }
            return 0;
        }
    }

}
