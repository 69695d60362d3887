/*
 * Declares an internal list of stream kinds and a public contract for filters that process one
 * sample per call.
 */
namespace LogHandlerSpO2
{
    /// <summary>
    /// Values count up from zero by position, so inserting or reordering members changes their
    /// numbers.
    /// </summary>
    internal enum App_Stream
    {
        ADPD,
        ADPDCL,
        ADXL,
        ECG,
        EDA,
        SYNCPPG,
        PPG,
        PEDOMETER,
        TEMPERATURE,
        STATIC_AGC,
        AGC,
        BCM,
        BIAAlgo,
        UNKNOWN,
        AD7689,
        SPO2,
        SQI,
        MD,
        SWO2,
        RR,
        AD7156,
        BIOZ,
        NONE
    }

    public interface IFilter
    {
        void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0);
        double ProcessSample(double Sample);
    }
}
