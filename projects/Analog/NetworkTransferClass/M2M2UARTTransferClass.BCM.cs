using Analog.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The BCM stream parser of the BCM view: it fills the queue DriverClass reads for the view with the 0xC407
    /// frames, which Data_splitter also hands to the SDK (multi-view).
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>
        /// BCM stream frame (0xC407): type at 12, info at 13, then per measurement the timestamp u32, the
        /// real and imaginary parts i32 (1/1024 ohm) and the sweep frequency index i32 (0xFF: no sweep),
        /// as the log parsers read it. Each measurement is queued for the BCM view.
        /// </summary>
        void parseBCMPacket(byte[] packet)
        {
            for (int i = 14; i + 16 <= packet.Length; i += 16)
            {
                BCMData_Queue?.Enqueue(new DataPacketClass.BCMData
                {
                    timestamp = ReadUInt32LE(packet, i),
                    real = (int)ReadUInt32LE(packet, i + 4),
                    imaginary = (int)ReadUInt32LE(packet, i + 8),
                    index = (int)ReadUInt32LE(packet, i + 12)
                });
            }
        }
    }
}
