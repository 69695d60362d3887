/*
 * Band-pass filter built on MathNet's finite impulse response online filter; until CreateFilter
 * runs, ProcessSample returns 0 for every input.
 */
using MathNet.Filtering;
using MathNet.Filtering.IIR;

namespace TemplateView.Filter
{
    public class BandPassFiter : IFilter
    {
        private OnlineFilter bpfFilter; 
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            // Negative tap counts are raised to 0; the count is passed as the filter order.
            if(TapCount < 0)
            {
                TapCount = 0;
            }
            bpfFilter = OnlineFilter.CreateBandpass(ImpulseResponse.Finite,SampleRate, CutOffLow, CutOffHigh, TapCount);
        }

        public double ProcessSample(double Sample)
        {
            if (bpfFilter != null)
            {
                return bpfFilter.ProcessSample(Sample);
            }
            return 0;
        }
    }
}
