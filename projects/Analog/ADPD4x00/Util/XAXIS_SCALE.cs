/*
 * X-axis units: counted samples as 0, or seconds as 1.
 */
namespace ADPD4x00.Util
{
    public enum XAXIS_SCALE
    {
        SAMPLE = 0,
        SECONDS = 1,
    }
}
