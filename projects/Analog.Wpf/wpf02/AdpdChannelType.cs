namespace DataHandler.Util
{
    /// <summary>
    /// The ADPD view's channels (was missing; written from 002's view model and graph handler). The graph handler
    /// builds the series names from CH1..EFUSE_SUM32 (ChartValues_CH1_A); the view model's other spellings name the same channels.
    /// </summary>
    public enum ADPD_CHANNEL_TYPE
    {
        INVALID,
        CH1,
        CH2,
        CH3,
        CH4,
        SUM16,
        SUM32,
        EFUSE_CH1,
        EFUSE_CH2,
        EFUSE_CH3,
        EFUSE_CH4,
        EFUSE_SUM16,
        EFUSE_SUM32,
        CH1_64HZ = CH1, CH2_32HZ = CH2, CH3_128HZ = CH3, CH4_256HZ = CH4,
        EFUSECH1 = EFUSE_CH1, EFUSECH2 = EFUSE_CH2, EFUSECH3 = EFUSE_CH3, EFUSECH4 = EFUSE_CH4, EFUSESUM16 = EFUSE_SUM16, EFUSESUM32 = EFUSE_SUM32,
        ADPD_CH1 = CH1, ADPD_CH2 = CH2, ADPD_CH3 = CH3, ADPD_CH4 = CH4, ADPD_SUM16 = SUM16, ADPD_SUM32 = SUM32,
        ADPD_EFUSE_CH1 = EFUSE_CH1, ADPD_EFUSE_CH2 = EFUSE_CH2, ADPD_EFUSE_CH3 = EFUSE_CH3, ADPD_EFUSE_CH4 = EFUSE_CH4,
        ADPD_EFUSE_SUM16 = EFUSE_SUM16, ADPD_EFUSE_SUM32 = EFUSE_SUM32,
        CHANNEL_1 = CH1, CHANNEL_2 = CH2, CHANNEL_3 = CH3, CHANNEL_4 = CH4, CHANNEL_SUM16 = SUM16, CHANNEL_SUM32 = SUM32,
        CHANNEL_5 = EFUSE_CH1, CHANNEL_6 = EFUSE_CH2, CHANNEL_7 = EFUSE_CH3, CHANNEL_8 = EFUSE_CH4,
        CHANNEL_SUM16EFUSE = EFUSE_SUM16, CHANNEL_SUM32EFUSE = EFUSE_SUM32,
    }
}
