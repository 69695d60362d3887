/*
 * Plain enumerations. PSM_TYPE uses consecutive hex codes from 0xA000 and CLOCK_FREQUENCY starts
 * at 1, so the default value 0 of either type matches no member.
 */
namespace MultimodeView_APP.Util
{
    public enum ViewState
    {
        POP_IN,
        POP_OUT,
        NONE
    }
    public enum PSM_TYPE
    {
        ECG = 0xA000,
        PPG = 0xA001,
        SPO2 = 0xA002,
        NONE = 0xA003
    }
    public enum CLOCK_FREQUENCY
    {
        _32Khz = 1,
        _1Mhz = 2
    }
    public enum LIST_TASK
    {
        ADD = 0,
        REMOVE = 1
    }
    public enum INPUT_PAIR
    {
        INPUT_PAIR_DISABLED = 0,
        INx1_CH1__INx2_DISCONNECTED = 1,
        INx1_CH2__INx2_DISCONNECTED = 2,
        INx1_DISCONNECTED__INx2_CH1 = 3,
        INx1_DISCONNECTED__INx2_CH2 = 4,
        INx1_CH1__INx2_CH2 = 5,
        INx1_CH2__INx2_CH1 = 6,
        INx1__INx2_CH1 = 7,
        INx1__INx2_CH2 = 8
    }
}
