namespace DataHandler.Util
{
    /// <summary>
    /// The channels of an ADPD4x00 slot that the ADPD4x00 view's graphs and view model pick: the D/S/L streams of
    /// channel 1 and 2 (their names are also the chart names), the signal/dark/lit values and the data/signal/LED
    /// values of each channel.
    /// </summary>
    public enum SLOT_CHANNEL_TYPE
    {
        SLOT_D1,
        SLOT_S1,
        SLOT_L1,
        SLOT_D2,
        SLOT_S2,
        SLOT_L2,
        SLOT_CH1_SIGNAL,
        SLOT_CH1_DARK,
        SLOT_CH1_LIT,
        SLOT_CH2_SIGNAL,
        SLOT_CH2_DARK,
        SLOT_CH2_LIT,
        DATA_1,
        SIGNAL_1,
        LED_1,
        DATA_2,
        SIGNAL_2,
        LED_2,
        SLOT_INVALID
    }
}
