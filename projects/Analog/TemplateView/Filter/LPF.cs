/*
 * Low-pass filter on MathNet's finite impulse response online filter, cutting off at CutOffLow;
 * CutOffHigh is not used.
 */
using MathNet.Filtering;
using MathNet.Filtering.IIR;

namespace TemplateView.Filter
{
    public class LPF : IFilter
    {
        private OnlineFilter lpfFilter;
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            if(TapCount < 0)
            {
                TapCount = 0;
            }
            // TapCount, raised to 0 if negative, is the order; ProcessSample returns 0 before this
            // runs.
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
