using System;
using System.Collections.Generic;
using System.Linq;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The state and requests of the ADPD4x00 (ADPDCL) application the ADPDCL view uses: the slot layout
    /// the device reports (GET_SLOT per slot), the slot output format it sets (SET_SLOT), the plotted slots,
    /// the per-slot channel values of the last sample, and the µV and unit settings of its log.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        public partial class CoolidgeSettings
        {
            /// <summary>Dark, signal and lit value of each slot's channel 1 / channel 2 (slot * 3 + 0..2).</summary>
            public double[] data_CH1 = new double[36];
            public double[] data_CH2 = new double[36];
            public double[] data_CH1_SPO2 = new double[36];
            public double[] data_CH2_SPO2 = new double[36];
            public int[] impulse_size = new int[12];
        }

        const byte ADPDCL_GET_SLOT_REQ = 0x48, ADPDCL_SET_SLOT_REQ = 0x46;
        const byte ADPDCL_GET_SLOT_ACTIVE_REQ = 0x4A;

        public int CoolidgeImpuleStream1_SlotNum;
        public bool[] isBiquadInitializedArr = new bool[12];
        public bool isBiquadInitialized;
        public uint unitTypeECG;
        public string plot_a = "", plot_b = "", plot_I = "";
        /// <summary>The slots of the two plots as the log names them.</summary>
        public string slotA = "", slotB = "";
        public string prev_plotA_CL = "", prev_plotB_CL = "";
        public bool Stats_track_A, Stats_track_B;
        /// <summary>The views that were playing when another window took control of the device.</summary>
        public List<string> viewplayList = new List<string>();
        public double uVKadjust;
        public double uVCap = 470;
        public bool isADPD400x;
        public bool isSetControl, isGetControl;

        /// <summary>A timestamp in 32 kHz ticks as milliseconds.</summary>
        public string tickCalculation(double ticks)
        {
            return (ticks / 32.0).ToString("F3");
        }

        /// <summary>
        /// Asks the ADPDCL application for the layout of each of the twelve slots (GET_SLOT: slot number,
        /// enable, format u16 = dark, signal, lit size and impulse in its four nibbles, channel count) and
        /// keeps it in cl_settings and in the serializer's slot lists the view fills its selectors from.
        /// </summary>
        public void Coolidge_getSlot()
        {
            for (int slot = 1; slot <= 12; slot++)
            {
                byte[] reply = SlotRequest(ADPDCL_GET_SLOT_REQ, new byte[] { (byte)slot, 0, 0, 0, 0 });
                if (reply == null || reply.Length < 15)
                    continue;
                int i = slot - 1;
                bool enabled = reply[11] != 0;
                int format = BitConverter.ToUInt16(reply, 12);
                int dark = (format >> 12) & 0xF, signal = (format >> 8) & 0xF, lit = (format >> 4) & 0xF, impulse = format & 0xF;
                cl_settings.active_slot[i] = enabled;
                cl_settings.dark_size[i] = dark;
                cl_settings.signal_size[i] = signal;
                cl_settings.lit_size[i] = lit;
                cl_settings.impulse[i] = impulse;
                cl_settings.channel_num[i] = reply[14];
                if (!enabled)
                    continue;
                string name = "SLOT_" + (char)('A' + i);
                if (impulse != 0)
                    m2m2_cmd.GetImpulseSlot_List.Add(name);
                else
                    m2m2_cmd.GetSlot_List.Add(name);
            }
        }

        /// <summary>Asks which slots are powered (GET_SLOT_ACTIVE: slot, active); an unpowered slot is low power.</summary>
        public void get_Slot_Power()
        {
            for (int slot = 1; slot <= 12; slot++)
            {
                byte[] reply = SlotRequest(ADPDCL_GET_SLOT_ACTIVE_REQ, new byte[] { (byte)slot, 0 });
                if (reply != null && reply.Length >= 12)
                    cl_settings.low_power[slot - 1] = reply[11] == 0;
            }
        }

        /// <summary>Sets a slot's output (slot number in hex, "01" enabled / "00" off) with SET_SLOT; the format is kept.</summary>
        public void setSlot_outputFormat(string slot, string format)
        {
            int number = Convert.ToInt32(slot, 16);
            if (number < 1 || number > 12)
                return;
            int i = number - 1;
            ushort layout = (ushort)((cl_settings.dark_size[i] << 12) | (cl_settings.signal_size[i] << 8) | (cl_settings.lit_size[i] << 4) | cl_settings.impulse[i]);
            List<byte> payload = new List<byte> { (byte)number, Convert.ToByte(format, 16) };
            payload.AddRange(BitConverter.GetBytes(layout));
            payload.Add((byte)cl_settings.channel_num[i]);
            SlotRequest(ADPDCL_SET_SLOT_REQ, payload.ToArray());
        }

        byte[] SlotRequest(byte command, byte[] payload)
        {
            if (is_not_responding)
                return null;
            Drain(registerDataQueue);
            if (!SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL, command, payload), "ADPDCL SLOT"))
                return null;
            return TakeReply(registerDataQueue, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL, (byte)(command + 1));
        }
    }
}
