/*
 * Three checkbox states numbered 0 to 2, checked first, unchecked last.
 */
namespace ADPD4x00.Util
{
    public enum CHECKBOX_STATE
    {
        CHECKED = 0,
        INTERMEDIATE = 1,
        UNCHECKED = 2,
    }
}
