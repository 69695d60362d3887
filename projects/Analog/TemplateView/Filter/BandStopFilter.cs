/*
 * Band-stop filter using MathNet's infinite impulse response online filter between CutOffLow and
 * CutOffHigh; ProcessSample returns 0 until CreateFilter has run.
 */
using MathNet.Filtering;
using MathNet.Filtering.IIR;

namespace TemplateView.Filter
{
    public class BandStopFilter : IFilter
    {
        private OnlineFilter bsfFilter;
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            if(TapCount < 0)
            {
                TapCount = 0;
            }
            // Unlike the band-pass filter, this uses ImpulseResponse.Infinite; TapCount, clamped
            // at 0 above, is the order.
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
