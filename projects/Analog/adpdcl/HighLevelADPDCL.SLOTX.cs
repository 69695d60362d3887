namespace Analog.Views
{
    public partial class HighLevelADPDCL
    {
        /// <summary>
        /// The twelve time slots of the ADPD4x00 (ADPDCL) device, numbered from 0 as the views index
        /// their per-slot arrays; NONE comes after the last slot.
        /// </summary>
        public enum SLOTX
        {
            SLOTA = 0,
            SLOTB,
            SLOTC,
            SLOTD,
            SLOTE,
            SLOTF,
            SLOTG,
            SLOTH,
            SLOTI,
            SLOTJ,
            SLOTK,
            SLOTL,
            NONE
        }
    }
}
