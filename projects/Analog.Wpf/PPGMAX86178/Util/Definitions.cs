/*
 * Declares enums shared by the PPG code for clock choices, signal types, list actions, view states
 * and input-pair routings.
 */
using System.Runtime.CompilerServices;

namespace PPGMAX86178.Util
{
    public enum CLOCK_FREQUENCY
    {
        //32Khz
        _32Khz = 1,
        //1Mhz
        _1Mhz = 2
    }

    public enum PSM_TYPE
    {
        /// <summary>
        /// PPG and SPO2 take 0xA001 and 0xA002 implicitly, so NONE at 0xA003 keeps the run
        /// contiguous.
        /// </summary>
        ECG = 0xA000,
        PPG,
        SPO2,
        NONE = 0xA003
    }

    public enum LIST_TASK
    {
        ADD = 0,
        REMOVE
    }

    public enum ViewState
    {
        POP_IN = 0,
        POP_OUT,
        NONE
    }

    public enum INPUT_PAIR
    {
        INPUT_PAIR_DISABLED,
        INx1_CH1__INx2_DISCONNECTED,
        INx1_CH2__INx2_DISCONNECTED,
        INx1_DISCONNECTED__INx2_CH1,
        INx1_DISCONNECTED__INx2_CH2,
        INx1_CH1__INx2_CH2,
        INx1_CH2__INx2_CH1,
        INx1__INx2_CH1,
        INx1__INx2_CH2,
    }
}
