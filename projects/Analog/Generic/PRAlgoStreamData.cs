/*
 * Holds one sample of pulse-rate algorithm output as a plain data object. The constructor copies
 * ten positional values into settable properties and does nothing else, so any scaling or reading
 * of the short fields is up to the code that builds or reads the object.
 */
namespace Analog.Generic
{
    public class PRAlgoStreamData
    {
        #region PR Variables
        public ushort sequence_number { get; set; }
        /// <summary>
        /// timestamp is a double, while sequence_number is a ushort that can only hold 0 to 65535.
        /// </summary>
        public double timestamp { get; set; }
        public byte op_mode_id { get; set; }
        public short ppgIirHeartBeatFidIndex { get; set; }
        public short ppgFirIirHeartBeatPeakIndex { get; set; }
        public short ppgIbiRaw { get; set; }
        /// <summary>
        /// Despite the name, ppgIbiCorrectedFloat is a 16-bit integer, so any fractional part must
        /// be dropped or scaled before the value is stored here.
        /// </summary>
        public short ppgIbiCorrectedFloat { get; set; }
        public short greenHr { get; set; }
        public short ppgIbiQualityFlag { get; set; }
        public short peakIndex { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// All seven algorithm fields are short, so the compiler cannot catch a swapped argument;
        /// keep the callers' order matched to this signature.
        /// </summary>
        public PRAlgoStreamData(ushort _sequence_number, double _timestamp, byte _op_mode_id,
            short _ppgIirHeartBeatFidIndex, short _ppgFirIirHeartBeatPeakIndex,
            short _ppgIbiRaw, short _ppgIbiCorrectedFloat, short _greenHr,
            short _ppgIbiQualityFlag, short _peakIndex)
        {
            sequence_number = _sequence_number;
            timestamp = _timestamp;
            op_mode_id = _op_mode_id;
            ppgIirHeartBeatFidIndex = _ppgIirHeartBeatFidIndex;
            ppgFirIirHeartBeatPeakIndex = _ppgFirIirHeartBeatPeakIndex;
            ppgIbiRaw = _ppgIbiRaw;
            ppgIbiCorrectedFloat = _ppgIbiCorrectedFloat;
            greenHr = _greenHr;
            ppgIbiQualityFlag = _ppgIbiQualityFlag;
            peakIndex = _peakIndex;

        }
        #endregion
    }
}
