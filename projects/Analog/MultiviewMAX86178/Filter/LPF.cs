using MathNet.Filtering;
using MathNet.Filtering.FIR;
using System;

namespace MultiviewMAX86178.Filter
{
    /// <summary>
    /// Implements Lower Pass filter using FIR filter  
    /// </summary>
    public class LPF : IFilter
    {
        /// <summary>
        /// Object to store filter
        /// </summary>
        OnlineFilter lpfFilter;

        /// <summary>
        /// function to create the Low Pass filter using FIR. Filter order will be determined by taps count.
        /// </summary>
        /// <param name="TapCount"> number of taps the filter order will be 2 * (TapCount - 1)</param>
        /// <param name="SampleRate">Sampling frequency</param>
        /// <param name="CutOffLow">3db Cut off frequency</param>
        /// <param name="CutOffHigh">Higher cut off frequency</param>
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            // Negative tap counts are clamped to zero before reaching the MathNet designer.
            if (TapCount < 0)
            {
                TapCount = 0;
            }

            // Only CutOffLow is used as the cutoff; CutOffHigh is ignored for the low-pass.
            lpfFilter = (OnlineFilter)(OnlineFilter.CreateLowpass(ImpulseResponse.Finite, SampleRate, CutOffLow, TapCount));
        }

        /// <summary>
        /// Filter the incoming sample
        /// </summary>
        /// <param name="Sample">incoming sample</param>
        /// <returns></returns>
        public double ProcessSample(double Sample)
        {
            // Returns 0 until CreateFilter has created the filter.
            if (lpfFilter != null)
            {
                return (lpfFilter.ProcessSample(Sample));
            }

            return 0;
        }
    }
}
