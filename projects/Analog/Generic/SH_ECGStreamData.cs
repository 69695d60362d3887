/*
 * Holds one timestamped, sequence-numbered sample with a lead-status byte and an unsigned 32-bit
 * value, both stored as the constructor receives them.
 */
using System;

namespace Analog.Generic
{
    public class SH_ECGStreamData
    {
        public double timeStamp { get; set; }
        public double seqNo { get; set; }
        public byte leadStatus { get; set; }
        public UInt32 ecgData { get; set; }

        public SH_ECGStreamData(double ts, double _seqNo, byte _leadStatus, UInt32 _ecgData)
        {
            timeStamp = ts;
            seqNo = _seqNo;
            leadStatus = _leadStatus;
            ecgData = _ecgData;
        }
    }
}
