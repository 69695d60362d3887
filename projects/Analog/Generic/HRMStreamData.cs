/*
 * Holds one HRM stream sample: a sequence number, a double timestamp, an op_mode_id byte, a signed
 * hr value and two byte-sized fields, hr_conf and activity_class, all set through the constructor.
 */
namespace Analog.Generic
{
    public class HRMStreamData
    {
        #region HRM Variables
        public ushort sequence_number { get; set; }
        public double timestamp { get; set; }
        public byte op_mode_id { get; set; }
        public short hr { get; set; }
        public byte hr_conf { get; set; }
        public byte activity_class { get; set; }

        #endregion
        #region Constructor
        /// <summary>
        /// Arguments map one-to-one, in order, to the properties, and no value is range-checked.
        /// </summary>
        public HRMStreamData(ushort _sequence_number, double _timestamp, byte _op_mode_id, short _hr, byte _hr_conf, byte _activity_class)
        {
            sequence_number = _sequence_number;
            timestamp = _timestamp;
            op_mode_id = _op_mode_id;
            hr = _hr;
            hr_conf = _hr_conf;
            activity_class = _activity_class;
        }
        #endregion
    }
}
