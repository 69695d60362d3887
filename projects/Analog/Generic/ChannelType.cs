namespace Analog.Generic
{
    /// <summary>
    /// The channel keys of the multiview SwO2 view model's slot tables: a slot's channel 1, channel 2, or both. The
    /// tables are filled under CH1Type/CH2Type/EnableSlotsType and read back under CHANNEL_1/CHANNEL_2/BOTH_CHANNELS and
    /// SAMPLE1_OUTPUT (the BLE enabled slots); the slot controls are set with CHANNEL_n and told apart as CHANNELn_OUTPUT.
    /// </summary>
    public enum ChannelType
    {
        CHANNEL_1,
        CHANNEL_2,
        BOTH_CHANNELS,
        CH1Type = CHANNEL_1,
        CH2Type = CHANNEL_2,
        EnableSlotsType = BOTH_CHANNELS,
        CHANNEL1_OUTPUT = CHANNEL_1,
        CHANNEL2_OUTPUT = CHANNEL_2,
        SAMPLE1_OUTPUT = BOTH_CHANNELS
    }
}
