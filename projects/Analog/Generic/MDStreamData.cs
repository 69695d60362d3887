/*
 * Pairs a double timestamp with the ushort motionstatus value for one MD stream sample.
 */
namespace Analog.Generic
{
    public class MDStreamData
    {

        public double timeStamp { get; set; }

        public ushort motionstatus { get; set; }

        public MDStreamData(double ts, ushort MotionStatus)
        {
            this.timeStamp = ts;
            this.motionstatus = MotionStatus;
        }
    }
}
