namespace DataHandler.Util
{
    /// <summary>
    /// The ADPD view's channels. The graph handler (ADPDGraphHandler) builds the
    /// series names from these names (ChartValues_CH1_A), so each channel has one name.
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
        EFUSE_SUM32
    }
}
