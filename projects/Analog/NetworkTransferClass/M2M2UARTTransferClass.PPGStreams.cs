using Analog.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The optical and motion samples of the PPG views: while the PPG application runs (is_ppg_started), the ADPD
    /// (0xC201) and ADXL (0xC202) stream frames also fill the PPG queues DriverClass reads for the PPG and PPG-ECG
    /// views.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>
        /// ADPD frame as parseADPDPacket reads it; each sample's channel values summed (one value in sum mode) go to
        /// PPG_AdpdQueue with the sample's timestamp.
        /// </summary>
        void parsePPGSignal(byte[] packet)
        {
            byte type = packet[12];
            double timestamp = ReadUInt32LE(packet, Start_byte_ts);
            int width = (type & 0x01) != 0 ? 4 : 2;
            int channels = (type & 0x02) != 0 ? 1 : 4;
            int i = Start_byte;
            while (i + width * channels <= packet.Length)
            {
                double sum = 0;
                for (int ch = 0; ch < channels; ch++, i += width)
                    sum += width == 4 ? ReadUInt32LE(packet, i) : (ushort)ReadInt16LE(packet, i);
                PPG_AdpdQueue?.Enqueue(new DataPacketClass.PPGADPDData { PPG_ADPD_DATA = sum, ppgADPDTimestamp = timestamp });
                if (i + 2 > packet.Length)
                    break;
                timestamp += (ushort)ReadInt16LE(packet, i);
                i += 2;
            }
        }

        /// <summary>
        /// ADXL frame as parseADXLPacket reads it; x, y, z of each sample go to PPG_AdxlQueue one after the other
        /// (DriverClass takes them three at a time).
        /// </summary>
        void parsePPGMotion(byte[] packet)
        {
            double timestamp = ReadUInt32LE(packet, Start_byte_ts);
            int i = Start_byte;
            while (i + 6 <= packet.Length)
            {
                for (int axis = 0; axis < 3; axis++, i += 2)
                {
                    short value = (short)(ReadInt16LE(packet, i) & PRM_DATA_VALUE_MASK);
                    if ((value & PRM_SIGN_EXTENSION_MASK) != 0)
                        value = (short)(value | unchecked((short)0xC000));
                    PPG_AdxlQueue?.Enqueue(new DataPacketClass.PPGADXLData { PPG_ADXL_DATA = value, ppgADXLTimestamp = timestamp });
                }
                if (i + 2 > packet.Length)
                    break;
                timestamp += (ushort)ReadInt16LE(packet, i);
                i += 2;
            }
        }
    }
}
