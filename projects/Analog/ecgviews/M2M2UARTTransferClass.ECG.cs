using System;
using System.Collections.Generic;
using System.Linq;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// What the ECG view (021) uses of the transport and no file held: the slots it plots, the ECG
    /// type and unit it picked, the get/set control pass of the remote control, and the ADPD4000
    /// slot queries (which slots are on, their data sizes and channels, which are in low power).
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Slots the ADPD4000 views plot ("SLOT_A".."SLOT_L" or "PLOT_OFF").</summary>
        public string plot_a = "PLOT_OFF", plot_b = "PLOT_OFF";

        /// <summary>ECG type of the ECG view's combo: 1, 2 or 3 for its first, second and other entry.</summary>
        public int ecgType = 1;

        /// <summary>Unit of the ECG plot (M2M2toJSON.EcgUnitType: counts or uV), and the uV conversion's capacitance and K adjust.</summary>
        public int unitTypeECG;
        public double uVCap, uVKadjust;

        /// <summary>
        /// The get/set control pass: with isGetControl the playing views stop and note their
        /// application in viewplayList; with isSetControl they write their slots and play again.
        /// </summary>
        public bool isGetControl, isSetControl;
        public List<string> viewplayList = new List<string>();

        /// <summary>Output format (dark, signal, lit sizes and "0", or points and "01" in impulse mode) the next setSlot_outputFormat sends.</summary>
        public string outputformat_DSLX = "0000";

        const byte ADPD4000_GET_SLOT_REQ = 0x48, ADPD4000_GET_SLOT_RESP = 0x49;
        const byte ADPD4000_SET_SLOT_REQ = 0x46;
        const byte ADPD4000_GET_SLOT_POWER_REQ = 0x6E, ADPD4000_GET_SLOT_POWER_RESP = 0x6F;

        byte[] ADPD4000Request(byte command, byte[] payload)
        {
            byte[] cmd_status = m2m2_cmd.get_cmd_status(command, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL, (ushort)(10 + payload.Length), 0);
            return m2m2_inst.concatbytearray(m2m2_inst.concatbytearray(header, cmd_status), payload);
        }

        /// <summary>
        /// Sets a slot (number as hex text, "1".."c") on or off ("01"/"00") with the output format
        /// of outputformat_DSLX (SET_SLOT: slot, enable, format u16).
        /// </summary>
        public bool setSlot_outputFormat(string slotHex, string enable)
        {
            if (is_not_responding)
                return false;
            byte slot = Convert.ToByte(slotHex, 16);
            ushort format = Convert.ToUInt16(outputformat_DSLX, 16);
            byte[] payload = { slot, Convert.ToByte(enable, 16), (byte)format, (byte)(format >> 8) };
            return SendAndWait(ADPD4000Request(ADPD4000_SET_SLOT_REQ, payload), "SET SLOT");
        }

        /// <summary>
        /// Asks the ADPD4000 for each of its twelve slots (GET_SLOT, reply: slot, enable, format u16
        /// with the dark, signal and lit sizes and the impulse flag as hex digits, channels) and keeps
        /// the enabled ones in the serializer's GetSlot_List ("SLOT_A".."SLOT_L"), their sizes in
        /// GetD_X/GetS_X/GetCH_X/GetI_X and in cl_settings.
        /// </summary>
        public void Coolidge_getSlot()
        {
            for (int slot = 1; slot <= 12; slot++)
            {
                if (is_not_responding)
                    return;
                Drain(TestCommand_Queue);
                ushort sensor = m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL;
                if (!SendAndWait(ADPD4000Request(ADPD4000_GET_SLOT_REQ, new byte[] { (byte)slot, 0, 0, 0, 0 }), "GET SLOT",
                                 () => HasReply(TestCommand_Queue, sensor, ADPD4000_GET_SLOT_RESP)))
                    return;
                byte[] reply = TakeReply(TestCommand_Queue, sensor, ADPD4000_GET_SLOT_RESP);
                if (reply == null || reply.Length < 15)
                    continue;
                int index = reply[10] - 1;
                if (index < 0 || index >= 12)
                    continue;
                int format = reply[12] | (reply[13] << 8);
                bool enabled = reply[11] != 0;
                cl_settings.active_slot[index] = enabled;
                cl_settings.dark_size[index] = (format >> 12) & 0xF;
                cl_settings.signal_size[index] = (format >> 8) & 0xF;
                cl_settings.lit_size[index] = (format >> 4) & 0xF;
                cl_settings.impulse[index] = format & 0xF;
                cl_settings.channel_num[index] = reply[14];
                if (!enabled)
                    continue;
                string letter = ((char)('A' + index)).ToString();
                m2m2_cmd.GetSlot_List.Add("SLOT_" + letter);
                SetSlotSize("GetD_", letter, cl_settings.dark_size[index]);
                SetSlotSize("GetS_", letter, cl_settings.signal_size[index]);
                SetSlotSize("GetCH_", letter, reply[14]);
                SetSlotSize("GetI_", letter, cl_settings.impulse[index]);
            }
        }

        void SetSlotSize(string prefix, string letter, int value)
        {
            System.Reflection.FieldInfo field = typeof(M2M2CommandSerializer).GetField(prefix + letter);
            if (field != null)
                field.SetValue(m2m2_cmd, value);
        }

        /// <summary>
        /// Asks the ADPD4000 which slots are in low power (GET_SLOT_POWER per slot, reply: slot,
        /// state with 0 for low power) and keeps it in cl_settings.low_power.
        /// </summary>
        public void get_Slot_Power()
        {
            ushort sensor = m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL;
            for (int slot = 1; slot <= 12; slot++)
            {
                if (is_not_responding)
                    return;
                Drain(registerDataQueue);
                if (!SendAndWait(ADPD4000Request(ADPD4000_GET_SLOT_POWER_REQ, new byte[] { (byte)slot, 0 }), "GET SLOT POWER",
                                 () => HasReply(registerDataQueue, sensor, ADPD4000_GET_SLOT_POWER_RESP)))
                    return;
                byte[] reply = TakeReply(registerDataQueue, sensor, ADPD4000_GET_SLOT_POWER_RESP);
                if (reply != null && reply.Length >= 12 && reply[10] >= 1 && reply[10] <= 12)
                    cl_settings.low_power[reply[10] - 1] = reply[11] == 0;
            }
        }
    }
}
