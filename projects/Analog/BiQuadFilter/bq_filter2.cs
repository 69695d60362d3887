namespace BiQuadFilter
{
    /// <summary>
    /// The filter kinds the SpO2 view resets its biquad states with: the value is the reset mode of
    /// raldaren_biquad_filter_reset, as the ADPDCL view resets the same states (high pass second order,
    /// low pass first order).
    /// </summary>
    public static class bq_filter2
    {
        public enum BQ_FILTER_TYPE : uint
        {
            RALDAREN_BQ_LPF = 1,
            RALDAREN_BQ_HPF = 2
        }
    }
}
