/*
 * Describes a slot by name and index, and whether Ch2 is available.
 */
namespace ADPD4x00.Util
{
    public class SlotInfo
    {

        public string slot { get; set; }

        public int index { get; set; }

        public bool isCh2Available { get; set; }

    }
}
