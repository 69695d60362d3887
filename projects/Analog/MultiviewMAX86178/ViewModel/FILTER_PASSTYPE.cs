using System.Collections.Concurrent;

namespace MultiviewMAX86178.ViewModel
{
    /// <summary>
    /// FILTER_PASSTYPE enum used to keep track of the filter pass type
    /// </summary>
    public enum FILTER_PASSTYPE
    {
        /// <summary>
        /// Values are implicit from 0, so reordering members changes any stored numeric pass type.
        /// </summary>
        MOVING_AVG = 0,
        DELAY,
        BPF,
        LPF,
        BSF,
        HPF,
        BIQUAD,
        NONE,
    }
}
