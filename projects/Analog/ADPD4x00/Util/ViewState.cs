/*
 * Three view states: POP_IN as 0, POP_OUT as 1, NONE as 2.
 */
namespace ADPD4x00.Util
{
    public enum ViewState
    {
        POP_IN = 0,
        POP_OUT = 1,
        NONE = 2,
    }
}
