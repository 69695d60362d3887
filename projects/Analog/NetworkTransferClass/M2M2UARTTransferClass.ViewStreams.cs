using System;
using System.Collections.Concurrent;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The stream parsers of the temperature, ECG and PPG views: they fill the queues DriverClass reads for the
    /// views with the frames Data_splitter also hands to the SDK (multi-view).
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Set by the main window when the link comes back after a cable removal; the views show again.</summary>
        public bool is_reconnect_device = false;

        /// <summary>
        /// Temperature stream frame (0xC406): timestamp u32 at 12, then the NTC1 (body) and NTC2 (PCB)
        /// ADC counts u16, queued as one pair of counts (the AD7689 view turns them into degrees with its
        /// own divider and beta equation, the temperature view's graph update with the log converter's).
        /// </summary>
        void parseTemperaturePacket(byte[] packet)
        {
            if (packet.Length < 20)
                return;
            TEMP_DataQueue_1?.Enqueue((ushort)ReadInt16LE(packet, 16));
            TEMP_DataQueue_1?.Enqueue((ushort)ReadInt16LE(packet, 18));
        }

        /// <summary>
        /// EDA stream frame (0xC402): data type at 12, then per sample a timestamp u32 and the real and
        /// imaginary parts i16; each sample's two parts go to EDA_Queue_1, the pair DriverClass takes as EDA_DATA.
        /// </summary>
        void parseEDAPacket(byte[] packet)
        {
            for (int i = 13; i + 8 <= packet.Length; i += 8)
            {
                EDA_Queue_1?.Enqueue(ReadInt16LE(packet, i + 4));
                EDA_Queue_1?.Enqueue(ReadInt16LE(packet, i + 6));
            }
        }
            /// <summary>
        /// ECG stream frame (0xC401): type at 12 (0 monitor, 1 sport: the sport queues), timestamp u32 at 13, lead status at 17 (1: the electrodes
        /// are touched), heart rate at 18, the first sample u16 at 19, then per sample a tick step u16 and the
        /// sample u16. Each sample is queued for the ECG views, with the lead status as its ECG info (DriverClass
        /// hands the views a sample and an info together); the heart rate and lead status once a frame.
        /// </summary>
        void parseECGPacket(byte[] packet)
        {
            if (packet.Length < 21)
                return;
            bool sport = packet[12] == 1;
            ConcurrentQueue<double> samples = sport ? ECG_DataQueue_SPORT : ECG_DataQueue;
            ECG_LOQueue?.Enqueue(packet[17]);
            (sport ? ECG_HR_SPORTQueue : ECG_HR_MONITORQueue)?.Enqueue(packet[18]);
            samples?.Enqueue((ushort)ReadInt16LE(packet, 19));
            ECG_Info_Queue?.Enqueue(packet[17]);
            for (int i = 23; i + 2 <= packet.Length; i += 4)
            {
                samples?.Enqueue((ushort)ReadInt16LE(packet, i));
                ECG_Info_Queue?.Enqueue(packet[17]);
            }
        }

        /// <summary>
        /// PPG (heart-rate algorithm) stream frame (0xC400): timestamp u32 at 12, library state u16, heart
        /// rate u16 in Q4 (bpm * 16) at 18, confidence u16 in Q10, heart-rate type u16, RR interval u16 (ms) at 24,
        /// ten debug words u16 from 26. The 16 values go to PPG_HRQueue in this order, as DriverClass reads them
        /// in blocks of 16 for the PPG views (the heart rate as sent, in Q4); the RR interval and its validity to HRV_Queue_1.
        /// </summary>
        void parsePPGPacket(byte[] packet)
        {
            if (packet.Length < 26)
                return;
            PPG_HRQueue?.Enqueue(ReadUInt32LE(packet, 12));
            for (int i = 16; i < 46; i += 2)
                PPG_HRQueue?.Enqueue(i + 2 <= packet.Length ? (ushort)ReadInt16LE(packet, i) : 0);
            // The RR interval and whether it holds one (1) or not (0): DriverClass takes the pair as HRV_DATA.
            ushort rr = (ushort)ReadInt16LE(packet, 24);
            HRV_Queue_1?.Enqueue(rr);
            HRV_Queue_1?.Enqueue(rr != 0 ? 1 : 0);
        }
    }
}
