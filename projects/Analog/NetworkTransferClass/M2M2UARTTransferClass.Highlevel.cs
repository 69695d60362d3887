namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// What the ADPD4x00 high-level window asks of the transport: whether a sensor's DCB is on the device
    /// (dcb_status_info), the slots' power as a bit map, the slot layout read again, a slot's power set, and the
    /// multi-view state it checks (the chosen use case, the ADPD4x00 NAND flash logging).
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        const byte ADPDCL_SET_SLOT_POWER_REQ = 0x6A;

        public bool isDCBPresentADPD
        {
            get { return dcb_status_info.is_DCB_Present_ADPD; }
        }

        public bool isDCBPresentECG
        {
            get { return dcb_status_info.is_DCB_Present_ECG; }
        }

        public bool isDCBPresentPPG
        {
            get { return dcb_status_info.is_DCB_Present_PPG; }
        }

        public bool isDCBPresentTEMP
        {
            get { return dcb_status_info.is_DCB_Present_TEMP; }
        }

        /// <summary>No DCB block of the device holds a temperature correction (dcb_status_info names none): never set.</summary>
        public bool isDCBPresentTEMP_CORRECTION;

        /// <summary>The multi-view use case chosen (its tag, e.g. "Usecase 5"), and whether the ADPD4x00 logs to NAND flash.</summary>
        public string selectedUseCase = "";
        public bool isADPD4x00_nandflash_enabled_state;

        /// <summary>Bit i set: slot i + 1 is powered (not low power), as Init_CLSettings read it and setSlot_Power set it.</summary>
        public ushort Slot_Power;

        void UpdateSlotPowerBits()
        {
            ushort bits = 0;
            for (int i = 0; i < 12; i++)
            {
                if (!cl_settings.low_power[i])
                    bits |= (ushort)(1 << i);
            }
            Slot_Power = bits;
        }

        /// <summary>Forgets the slot layout kept in cl_settings and reads each slot's power again (GET_SLOT_POWER).</summary>
        public void Init_CLSettings()
        {
            for (int i = 0; i < 12; i++)
            {
                cl_settings.active_slot[i] = false;
                cl_settings.low_power[i] = false;
                cl_settings.channel_num[i] = 0;
                cl_settings.dark_size[i] = 0;
                cl_settings.signal_size[i] = 0;
                cl_settings.lit_size[i] = 0;
                cl_settings.impulse[i] = 0;
            }
            get_Slot_Power();
            UpdateSlotPowerBits();
        }

        /// <summary>Powers a slot (slot number in hex, "01" on / "00" low power) with SET_SLOT_POWER: slot, TIA power, LED power.</summary>
        public void setSlot_Power(string slot, string power)
        {
            int number = System.Convert.ToInt32(slot, 16);
            if (number < 1 || number > 12)
                return;
            byte state = System.Convert.ToByte(power, 16);
            if (SlotRequest(ADPDCL_SET_SLOT_POWER_REQ, new byte[] { (byte)number, state, state }) != null)
            {
                cl_settings.low_power[number - 1] = state == 0;
                UpdateSlotPowerBits();
            }
        }
    }
}
