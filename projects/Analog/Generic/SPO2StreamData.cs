/*
 * Holds one SPO2 algorithm sample in nineteen public settable properties. The constructor fills
 * them in one pass from positional arguments, with no conversion or checks. The values mix ushort
 * readings, byte flags and one signed short, so each keeps the width its sender gives it, and
 * readers interpret each field themselves.
 */
namespace Analog.Generic
{
    public class SPO2StreamData
    {
        #region SPO2 Variables
        public ushort sequence_number { get; set; }
        public double timestamp { get; set; }
        public byte op_mode_id { get; set; }
        /// <summary>
        /// r is the only signed value here, so it may be negative. spo2, spo2ptr, redPi, irPi, ptr
        /// and ptr_quality are unsigned and cover 0 to 65535.
        /// </summary>
        public short r { get; set; }
        public ushort spo2 { get; set; }
        public ushort spo2ptr { get; set; }
        public byte spo2_conf { get; set; }
        public byte is_spo2_cal { get; set; }
        /// <summary>
        /// percentComplete is a byte, so it can hold up to 255, and nothing here limits it to 100.
        /// </summary>
        public byte percentComplete { get; set; }
        /// <summary>
        /// The flag properties are whole bytes, not booleans, so any value from 0 to 255 is kept as
        /// given.
        /// </summary>
        public byte lowSignalQualityFlag { get; set; }
        public byte lowPiFlag { get; set; }
        public byte unreliableRFlag { get; set; }
        public byte spo2State { get; set; }
        public byte motionFlag { get; set; }
        public byte orientationFlag { get; set; }
        public ushort redPi { get; set; }
        public ushort irPi { get; set; }
        public ushort ptr { get; set; }
        public ushort ptr_quality { get; set; }




        #endregion
        #region Constructor
        /// <summary>
        /// Several neighbouring parameters share a type (byte flags, ushort values), so a swapped
        /// argument still compiles; keep the call order matched to this signature.
        /// </summary>
        public SPO2StreamData(ushort _sequence_number, double _timestamp, byte _op_mode_id, short _r,
                ushort _spo2, ushort _spo2ptr, byte _spo2_conf,byte _is_spo2_cal, byte _percentComplete,
                byte _lowSignalQualityFlag, byte _lowPiFlag, byte _unreliableRFlag, byte _spo2State,
                byte _motionFlag, byte _orientationFlag, ushort _redPi, ushort _irPi, ushort _ptr, ushort _ptr_quality)
        {
            // The assignments follow the parameter order. A new property needs a matching
            // parameter here, or it stays at its default of zero.
            sequence_number = _sequence_number;
            timestamp = _timestamp;
            op_mode_id = _op_mode_id;
            r = _r;
            spo2 = _spo2;
            spo2ptr = _spo2ptr;
            spo2_conf = _spo2_conf;
            is_spo2_cal = _is_spo2_cal;
            percentComplete = _percentComplete;
            lowSignalQualityFlag = _lowSignalQualityFlag;
            lowPiFlag = _lowPiFlag;
            unreliableRFlag = _unreliableRFlag;
            spo2State = _spo2State;
            motionFlag = _motionFlag;
            orientationFlag = _orientationFlag;
            redPi = _redPi;
            irPi = _irPi;
            ptr = _ptr;
            ptr_quality = _ptr_quality;

        }
        #endregion
    }
}
