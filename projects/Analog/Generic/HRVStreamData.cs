/*
 * Holds one HRV stream sample with a double timestamp, the rrinterval and hrvvalid shorts and a
 * double rmssd value, all set once in the constructor.
 */
namespace Analog.Generic
{
    public class HRVStreamData    {

        public double timeStamp { get; set; }
        public short rrinterval { get; set; }
        public short hrvvalid { get; set; }
        public double rmssd { get; set; }

        /// <summary>
        /// Arguments are stored in their given order with no checks.
        /// </summary>
        public HRVStreamData(double ts, short RRinterval, short HRVvalid, double RMSSD)
        {
            this.timeStamp = ts;
            this.rrinterval = RRinterval;
            this.hrvvalid = HRVvalid;
            this.rmssd = RMSSD;
        }

    }
}
