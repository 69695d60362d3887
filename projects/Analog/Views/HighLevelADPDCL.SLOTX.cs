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
            NONE,
            // the names the views of the older generation use
            SLOT_A = SLOTA, SLOT_B = SLOTB, SLOT_C = SLOTC, SLOT_D = SLOTD, SLOT_E = SLOTE, SLOT_F = SLOTF,
            SLOT_G = SLOTG, SLOT_H = SLOTH, SLOT_I = SLOTI, SLOT_J = SLOTJ, SLOT_K = SLOTK, SLOT_L = SLOTL
        }
    }
}
