/*
 * Names the two chart axis kinds, X as 0 and Y as 1.
 */
namespace ADPD4x00.Util
{
    public enum AXIS_TYPE
    {
        X_AXIS = 0,
        Y_AXIS = 1,
    }
}
