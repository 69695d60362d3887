/*
 * Small enums naming axes, x-axis scale, ADC display format and add/remove operations; each starts
 * at zero.
 */
using System.Windows;


namespace AD7156.Util
{
    public enum AXIS_TYPE
    {
        X_AXIS = 0,
        Y_AXIS = 1
    }
    public enum XAXIS_SCALE
    {
        SAMPLE = 0,
        SECONDS
    }

    public enum ADC_Format
    {
        DEC = 0,
        HEX = 1
    }

    public enum OPERATION
    {
        ADD = 0,
        REMOVE = 1
    }
}
