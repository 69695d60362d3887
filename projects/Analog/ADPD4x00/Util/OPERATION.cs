/*
 * Two list operations, ADD as 0 and REMOVE as 1.
 */
namespace ADPD4x00.Util
{
    public enum OPERATION
    {
        ADD = 0,
        REMOVE = 1,
    }
}
