/*
 * Contract: configure once with CreateFilter, then stream samples one at a time through
 * ProcessSample.
 */
namespace MultimodeView_APP.Filter
{
    public interface IFilter
    {
        void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0);
        double ProcessSample(double Sample);
    }
}
