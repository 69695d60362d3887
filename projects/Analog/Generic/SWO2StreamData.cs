/*
 * Holds one SWO2 stream sample with a timestamp, a sequence number held as a double, ror, swo2,
 * filtered swo2 and a ushort status word.
 */
namespace Analog.Generic
{
    public class SWO2StreamData    {

        public double timeStamp { get; set; }
        public double seqNo { get; set; }

        public double ror { get; set; }
        public double swo2 { get; set; }
        public double swo2_filtered { get; set; }

        public ushort multiOutput { get; set; }

        public SWO2StreamData(double ts, double seq, ushort AlgoStatus, double ROR, double SWO2, double SWO2_Filtered)
        {
            this.timeStamp = ts;
            this.seqNo = seq;
            this.ror = ROR;
            this.swo2 = SWO2;
            this.swo2_filtered = SWO2_Filtered;
            // The AlgoStatus argument lands in multiOutput, so code reading that status must use
            // this property.
            this.multiOutput = AlgoStatus;


        }
    }
}
