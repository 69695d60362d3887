using System.Windows.Forms;

namespace Analog.Views
{
    public enum ENABLED_SLOT { SLOTA, SLOTB, NONE };

    /// <summary>
    /// Explicit values fix each mode's numeric code, so reordering members keeps the same codes.
    /// </summary>
    public enum OPERATING_MODE { UNKNOWN = 0x00, NORMAL = 0x01, FLOAT = 0x02, DIG_INT = 0x03 };

    public enum FILTER_PASSTYPE { MOVING_AVG, DELAY, BPF, LPF, BSF, HPF, BIQUAD, NONE, IIR2_LOWPASS, ECG_QOffset,
        // the names the ADPDCL and SpO2 views use: no filter (DC), their biquad band pass (BIQUAD)
        FILTER_NONE = NONE, DC = NONE, BAND = BIQUAD };

    /// <summary>
    /// Contract: CreateFilter configures the filter once, then ProcessSample is called per sample,
    /// returning one output for each input.
    /// </summary>
    public interface IFilter
    {
        void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0);
        double ProcessSample(double Sample);
    }
}
