using System;
using System.Collections.Concurrent;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The stream parsers of the temperature, ECG and PPG views: Data_splitter handed these frames
    /// only to the SDK (multi-view), so nothing filled the queues DriverClass reads for the views.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Set by the main window when the link comes back after a cable removal; the views show again.</summary>
        public bool is_reconnect_device = false;

        /// <summary>
        /// Temperature stream frame (0xC406): timestamp u32 at 12, then the NTC1 (body) and NTC2 (PCB)
        /// ADC counts u16, queued in Celsius as one pair.
        /// </summary>
        void parseTemperaturePacket(byte[] packet)
        {
            if (packet.Length < 20)
                return;
            TEMP_DataQueue_1?.Enqueue(M2M2toJSON.Utils.Adc2Celsius((ushort)ReadInt16LE(packet, 16)));
            TEMP_DataQueue_1?.Enqueue(M2M2toJSON.Utils.Adc2Celsius((ushort)ReadInt16LE(packet, 18)));
        }
    }
}
