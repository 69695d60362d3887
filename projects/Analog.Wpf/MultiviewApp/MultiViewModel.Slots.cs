using System;
using Analog.Generic;

namespace MultiviewApp
{
    public partial class MultiViewModel
    {
        /// <summary>The slot a use case names (SLOT_A..SLOT_L, as the enum names it); SLOT_INVALID for any other name.</summary>
        public static SlotType GetSlotType_ByString(string slotName)
        {
            SlotType slot;
            return Enum.TryParse(slotName, out slot) ? slot : SlotType.SLOT_INVALID;
        }
    }
}
