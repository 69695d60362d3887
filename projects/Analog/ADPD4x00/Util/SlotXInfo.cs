/*
 * Two flags for a slot: whether it is active and whether CH2 is enabled.
 */
namespace ADPD4x00.Util
{
    public class SlotXInfo
    {
        public bool IsSlotActive { get; set; }
        public bool IsCH2Enabled { get; set; }
    }
}
