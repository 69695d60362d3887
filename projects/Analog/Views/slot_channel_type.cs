namespace Analog.Views
{
    /// <summary>
    /// Enumerations for Slot Channel Types
    /// </summary>
    public enum SLOT_CHANNEL_TYPE
    {
        /// <summary>
        /// Data element.
        /// </summary>
        D1,

        /// <summary>
        /// Slow element.
        /// </summary>
        S1,

        /// <summary>
        /// List slot.
        /// </summary>
        L1,
        /// <summary>
        /// Data element.
        /// </summary>
        D2,
        /// <summary>
        /// Slow slot.
        /// </summary>
        S2,
        /// <summary>
        /// List slot.
        /// </summary>
        L2,
        /// <summary>
        /// Slow Filtered element.
        /// </summary>
        S1_F,
        /// <summary>
        /// 2nd Slow Filtered slot.
        /// </summary>
        S2_F,
        /// <summary>
        /// Invalid/Error element.
        /// </summary>
        NONE
    }
}
