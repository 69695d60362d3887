/*
 * Holds one timestamped, sequence-numbered sample whose value is an unsigned 32-bit integer,
 * stored as given.
 */
using System;

namespace Analog.Generic
{
    public class SH_BIOZStreamData
    {
        public double timeStamp { get; set; }
        public double seqNo { get; set; }
        /// <summary>
        /// Because the value is unsigned, it is never negative.
        /// </summary>
        public UInt32 biozData { get; set; }

        public SH_BIOZStreamData(double ts, double _seqNo, UInt32 _biozData)
        {
            timeStamp = ts;
            seqNo = _seqNo;
            biozData = _biozData;
        }
    }
}
