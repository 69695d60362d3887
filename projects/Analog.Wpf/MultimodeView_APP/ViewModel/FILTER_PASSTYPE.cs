/*
 * Filter kinds with implicit values 0 to 7; MOVING_AVG is the default.
 */
namespace MultimodeView_APP.ViewModel
{
    //FILTER PASS TYPE
    public enum FILTER_PASSTYPE
    {
        MOVING_AVG,
        DELAY,
        BPF,
        LPF,
        BSF,
        HPF,
        BIQUAD,
        NONE
    }
}
