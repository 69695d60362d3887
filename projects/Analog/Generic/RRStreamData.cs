/*
 * Holds one RR stream sample: a timestamp, a ushort algostatus, and rr and rqi values as doubles.
 */
namespace Analog.Generic
{
    public class RRStreamData { 

        public double timeStamp { get; set; }
        public ushort algostatus { get; set; }
        public double rr { get; set; }
        public double rqi { get; set; }


        /// <summary>
        /// Values go straight into the properties without checks.
        /// </summary>
        public RRStreamData(double ts, ushort AlgoStatus , double RR, double RQI ) {
            this.timeStamp = ts;
            this.algostatus = AlgoStatus;
            this.rr = RR;
            this.rqi = RQI;
        }
    }
}
