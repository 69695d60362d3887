namespace HighLevelADPD.Utils
{
    public enum CL_LFOSC_ENUM
    {
        /// <summary>
        /// Each member's value is the oscillator rate in hertz, so casting gives the frequency
        /// directly, for example 32000 for LF_32KHZ.
        /// </summary>
        LF_1MHZ = 1000000,
        LF_32KHZ = 32000,
    }
    /// <summary>
    /// Selecting up to 5 bytes to access parameters in the block.
    /// </summary>
    public enum SELECTED_BYTES
    {
        /// <summary>
        /// Each value equals its byte index, from 0 through 4.
        /// </summary>
        BYTES0 = 0,
        BYTES1 = 1,
        BYTES2 = 2,
        BYTES3 = 3,
        BYTES4 = 4
    }
    public enum SLOTX
    {
        SLOTA,
        SLOTB,
        NONE
    }
}
