using MathNet.Filtering;

namespace PPGMAX86178.Filter
{
    /// <summary>
    /// Band pass filter
    /// </summary>
    public class BandPassFilter : IFilter
    {
        /// <summary>
        /// BandPass Filter object
        /// </summary>
        OnlineFilter bpfFilter;

        /// <summary>
        /// Creates a band pass filter
        /// </summary>
        /// <param name="TapCount">Number of filter coefficients</param>
        /// <param name="SampleRate">Sample Rate in Hz</param>
        /// <param name="CutOffLow">Lower Cutoff frequency in Hz.</param>
        /// <param name="CutOffHigh">Higher Cutoff frequency in Hz.</param>
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            // A negative tap count is clamped to 0 before the filter is built.
            if (TapCount < 0)
                TapCount = 0;

            bpfFilter = OnlineFilter.CreateBandpass(ImpulseResponse.Finite, SampleRate, CutOffLow, CutOffHigh, TapCount);
        }

        /// <summary>
        /// Processes a sample. Used for realtime processing only
        /// </summary>
        /// <param name="Sample">Input sample</param>
        /// <returns>Band pass filtered sample</returns>
        public double ProcessSample(double Sample)
        {
            if (bpfFilter != null)
            {
                return bpfFilter.ProcessSample(Sample);
            }
            // Returns 0 until CreateFilter has been called.
            return 0;
        }
    }
}
