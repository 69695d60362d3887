/*
 * Twelve slots, SLOTA to SLOTL, numbered 0 to 11, with NONE as 12; GraphControlProperties keys its
 * data queues by these values.
 */
namespace ADPD4x00.Util
{
    public enum SLOTX
    {
        SLOTA = 0,
        SLOTB = 1,
        SLOTC = 2,
        SLOTD = 3,
        SLOTE = 4,
        SLOTF = 5,
        SLOTG = 6,
        SLOTH = 7,
        SLOTI = 8,
        SLOTJ = 9,
        SLOTK = 10,
        SLOTL = 11,
        NONE = 12,
    }
}
