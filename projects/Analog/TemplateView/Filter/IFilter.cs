/*
 * Common contract: build the filter with CreateFilter, then feed it samples one at a time.
 */
namespace TemplateView.Filter
{
    public interface IFilter
    {
        void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0);
        double ProcessSample(double Sample);
    }
}
