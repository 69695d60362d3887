/*
 * Carries one sample of algorithm output in seventeen public settable properties. The constructor
 * copies its arguments straight into them, with no conversion, validation or shared state, and any
 * property can be changed afterwards. Most values share the short type, so their meaning and scale
 * come only from the property each one lands in.
 */
namespace Analog.Generic
{
    public class RRAlgoStreamData
    {
        #region RR Variables
        /// <summary>
        /// sequence_number is unsigned 16-bit, so it can only hold 0 to 65535.
        /// </summary>
        public ushort sequence_number { get; set; }
        public double timestamp { get; set; }
        public byte op_mode_id { get; set; }
        public short irCardiacRespRmsRatio{ get; set; }
        public short irRangeRmsRatio{ get; set; }
        public short irGreenCorrCoefficient{ get; set; }
        public short greenRrFromIbi{ get; set; }
        public short irBaselineRr{ get; set; }
        public short avgHrBpm{ get; set; }
        /// <summary>
        /// Like the other algorithm values, stdIbiMSec is a signed short covering -32768 to 32767,
        /// so a larger value must be reduced before construction.
        /// </summary>
        public short stdIbiMSec{ get; set; }
        public short greenRrFromIbiQuality{ get; set; }
        public short irBaselineHighRr{ get; set; }
        public short irBaselineSqi{ get; set; }
        public short signalProcessingRr{ get; set; }
        public short signalProcessingSqi{ get; set; }
        public short rr_mlp{ get; set; }
        /// <summary>
        /// motionFlag is the only byte among the algorithm values, and it is taken as the final
        /// constructor argument.
        /// </summary>
        public byte motionFlag{ get; set; }
        #endregion
        #region Constructor
        /// <summary>
        /// The constructor takes seventeen positional values, fourteen of them short; swapping two
        /// neighbours still compiles, so callers must match this exact order.
        /// </summary>
        public RRAlgoStreamData(ushort _sequence_number, double _timestamp, byte _op_mode_id, 
            short _irCardiacRespRmsRatio, short _irRangeRmsRatio, 
            short _irGreenCorrCoefficient, short _greenRrFromIbi, short _irBaselineRr, 
            short _avgHrBpm, short _stdIbiMSec, short _greenRrFromIbiQuality, 
            short _irBaselineHighRr, short _irBaselineSqi, 
            short _signalProcessingRr, short _signalProcessingSqi, 
            short _rr_mlp, byte _motionFlag)
        {
            // Each assignment pairs a parameter with the property of the same name minus its
            // underscore. Adding a property means changing the signature, this body and every
            // caller together.
            sequence_number = _sequence_number;
            timestamp = _timestamp;
            op_mode_id = _op_mode_id;
            irCardiacRespRmsRatio = _irCardiacRespRmsRatio;
            irRangeRmsRatio = _irRangeRmsRatio;
            irGreenCorrCoefficient = _irGreenCorrCoefficient;
            greenRrFromIbi = _greenRrFromIbi;
            irBaselineRr = _irBaselineRr;
            avgHrBpm = _avgHrBpm;
            stdIbiMSec = _stdIbiMSec;
            greenRrFromIbiQuality = _greenRrFromIbiQuality;
            irBaselineHighRr = _irBaselineHighRr;
            irBaselineSqi = _irBaselineSqi;
            signalProcessingRr = _signalProcessingRr;
            signalProcessingSqi = _signalProcessingSqi;
            rr_mlp = _rr_mlp;
            motionFlag = _motionFlag;
        }
        #endregion
    }
}
