/*
 * Plain record of one slot and whether each of its entries D1, S1, L1, D2, S2 and L2 is checked;
 * the constructor sets nothing, so flags start false and the slot SLOTA.
 */
namespace ADPD4x00.Util
{
    class Channel_Status
    {
        public SLOTX e_slotstatus { get; set; }

        public bool is_D1_checked { get; set; }

        public bool is_S1_checked { get; set; }

        public bool is_L1_checked { get; set; }

        public bool is_D2_checked { get; set; }

        public bool is_S2_checked { get; set; }

        public bool is_L2_checked { get; set; }

        public Channel_Status()
        {

        }
    }
}
