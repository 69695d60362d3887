using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using Analog.Generic;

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
        const byte ADPDCL_GET_SLOT_POWER_REQ = 0x6E;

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

        /// <summary>Adds the µV conversion settings (capacitance, K adjust) to the open raw-data log.</summary>
        public void ADPDCL_Log_Settings()
        {
            WriteLogSettings(string.Format("uV cap {0} kadjust {1}", uVCap, uVKadjust));
        }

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

        /// <summary>
        /// Asks each slot's power (GET_SLOT_POWER: slot, TIA power, LED power, as slotPower keeps them); a slot
        /// with neither powered is low power.
        /// </summary>
        public void get_Slot_Power()
        {
            for (int slot = 1; slot <= 12; slot++)
            {
                byte[] reply = SlotRequest(ADPDCL_GET_SLOT_POWER_REQ, new byte[] { (byte)slot, 0, 0 });
                if (reply == null || reply.Length < 13)
                    continue;
                slotPower = new byte[] { reply[11], reply[12] };
                cl_settings.low_power[slot - 1] = reply[11] == 0 && reply[12] == 0;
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
            // The slot replies are queued in TestCommand_Queue by the receiver.
            Drain(TestCommand_Queue);
            if (!SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL, command, payload), "ADPDCL SLOT"))
                return null;
            return TakeReply(TestCommand_Queue, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL, (byte)(command + 1));
        }
    
        /// <summary>The slot streams subscribed by the last start, unsubscribed by the stop.</summary>
        private readonly List<ushort> adpdclSubscribed = new List<ushort>();

        /// <summary>True while the ADPD4x00 streams of the last start run.</summary>
        bool ADPDCLStreaming { get { return adpdclSubscribed.Count > 0; } }

        /// <summary>
        /// Start, stop, pause and resume of the ADPD4x00 application: the start starts the application and
        /// subscribes the stream of every active slot that is not low power (0xC211 + slot - 1), as the
        /// driver reads the slots in the pattern of their rates; the stop unsubscribes them and stops it.
        /// </summary>
        bool ADPDCLStreamCommand(UARTCommands command)
        {
            ushort adpdcl = m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL;
            switch (command)
            {
                case UARTCommands.M2M2APP_COMM_START_STREAMING_CMD:
                    adpdclSubscribed.Clear();
                    for (int i = 0; i < 12; i++)
                        if (cl_settings.active_slot[i] && !cl_settings.low_power[i])
                            adpdclSubscribed.Add((ushort)(RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM1 + i));
                    if (!SendAndWait(ViewRequest(adpdcl, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_START_REQ, new byte[0]), "ADPDCL Sensor START"))
                        return false;
                    return ADPDCLSubscribe(M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ);
                case UARTCommands.M2M2APP_COMM_STOP_STREAMING_CMD:
                    ADPDCLSubscribe(M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ);
                    adpdclSubscribed.Clear();
                    return SendAndWait(ViewRequest(adpdcl, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_STOP_REQ, new byte[0]), "ADPDCL Sensor STOP");
                case UARTCommands.M2M2APP_COMM_PAUSE_STREAMING_CMD:
                    return ADPDCLSubscribe(M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ);
                case UARTCommands.M2M2APP_COMM_RESUME_STREAMING_CMD:
                    return ADPDCLSubscribe(M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ);
                default:
                    return false;
            }
        }

        bool ADPDCLSubscribe(byte command)
        {
            bool subscribe = command == M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ;
            foreach (ushort stream in adpdclSubscribed)
            {
                if (!SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL, command, BitConverter.GetBytes(stream)), subscribe ? "ADPDCL Stream SUBSCRIBE" : "ADPDCL Stream UNSUBSCRIBE"))
                    return false;
                if (subscribe)
                    no_of_subscribes++;
                else if (no_of_subscribes > 0)
                    no_of_subscribes--;
            }
            return true;
        }

        static bool IsADPDCLSlotStream(byte[] packet)
        {
            int source = (packet[0] << 8) | packet[1];
            return packet.Length > 20 && source >= 0xC211 && source <= 0xC21C;
        }

        /// <summary>
        /// A frame of an ADPD4x00 slot stream (source 0xC211 + slot - 1): sequence number at 10, then the
        /// signal size (bytes), lit size, channel, the timestamp (u32 at 15), the sample count (at 19) and the
        /// samples from 20. The bytes go into the slot's channel queue one entry each, with the frame's
        /// timestamp, as the driver reads them back (Cl_data_Dequeue puts a value together from its size in bytes).
        /// </summary>
        void parseADPDCLSlotPacket(byte[] packet)
        {
            int slot = ((packet[0] << 8) | packet[1]) - 0xC210;
            int size = packet[12] + packet[13];
            int channel = packet[14];
            double timestamp = ReadUInt32LE(packet, 15);
            int count = packet[19];
            ConcurrentQueue<DataPacketClass.CoolidgeData> queue = CoolidgeQueues()[(slot - 1) * 2 + (channel == 2 ? 1 : 0)];
            for (int at = 20; at < 20 + count * size && at < packet.Length; at++)
            {
                queue?.Enqueue(new DataPacketClass.CoolidgeData { DATA = packet[at], adpd_data = packet[at], Timestamp = timestamp });
            }
        }
    }
}
