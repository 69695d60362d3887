/*
 * Models temperature settings as a sampling period, a selected-slots value and an lcfg dictionary,
 * with one record each for slots C, D, J, K and L.
 */
using System.Collections.Generic;

namespace NetworkTransferClass.UART.DataModel
{
    public class TemperatureSettings_Info
    {
        public int SamplingPeriod { get; set; }
        public int SlotsSelected { get; set; }
        public Dictionary<uint, uint> lcfg_info { get; set; }
        /// <summary>
        /// The five slot records are created with the object, so they are never null at first, but
        /// their impedence_values dictionaries and lcfg_info start null.
        /// </summary>
        public TemperatureSlot_Info SlotC_Info=new TemperatureSlot_Info();
        public TemperatureSlot_Info SlotD_Info = new TemperatureSlot_Info();
        public TemperatureSlot_Info SlotJ_Info = new TemperatureSlot_Info();
        public TemperatureSlot_Info SlotK_Info = new TemperatureSlot_Info();
        public TemperatureSlot_Info SlotL_Info = new TemperatureSlot_Info();
    }

    public class TemperatureSlot_Info
    {
        //is_Slot_Enable
        public bool is_Slot_Enabled { get; set; }
        //Inputs_reg
        public int inputs { get; set; }
        //impedence_values_register
        public Dictionary<uint,uint> impedence_values { get; set; }
    }
}
