/*
 * Picks the first or second x-axis, or NONE as 2.
 */
namespace ADPD4x00.Util
{
    public enum XAXIS_INDEX
    {
        X1AXIS = 0,
        X2AXIS = 1,
        NONE = 2,
    }
}
