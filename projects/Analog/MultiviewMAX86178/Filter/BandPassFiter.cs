using MathNet.Filtering;
using MathNet.Filtering.IIR;
using System;

namespace MultiviewMAX86178.Filter
{
    /// <summary>
    /// Implements Band Pass filter using FIR filter  
    /// </summary>
    public class BandPassFiter : IFilter
    {
        /// <summary>
        /// Object to store filter
        /// </summary>
        OnlineFilter bpfFilter;

        /// <summary>
        /// function to create the Band Pass filter using FIR. Filter order will be determined by taps count.
        /// </summary>
        /// <param name="TapCount"> number of taps the filter order will be 2 * (TapCount - 1)</param>
        /// <param name="SampleRate">Sampling frequency</param>
        /// <param name="CutOffLow">Lower cut off frequency</param>
        /// <param name="CutOffHigh">Higher cut off frequency</param>
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            // Negative tap counts are clamped to zero before being passed to the MathNet designer.
            if (TapCount < 0)
            {
                TapCount = 0;
            }

            // The cast relies on CreateBandpass returning an OnlineFilter-derived object, which
            // the MathNet factory does.
            bpfFilter = (OnlineFilter)(OnlineFilter.CreateBandpass(ImpulseResponse.Finite, SampleRate, CutOffLow, CutOffHigh, TapCount));
        }

        /// <summary>
        /// Filter the incoming sample
        /// </summary>
        /// <param name="Sample">incoming sample</param>
        /// <returns></returns>
        public double ProcessSample(double Sample)
        {
            // Before CreateFilter has run, every sample maps to 0 instead of throwing.
            if (bpfFilter != null)
            {
                return (bpfFilter.ProcessSample(Sample));
            }

            return 0;
        }
    }
}
