/*
 * Holds one MAX30208 stream sample: a ushort sequence number, a double timestamp and a temp
 * reading, each stored unchanged from the constructor arguments.
 */
namespace Analog.Generic
{
    public class MAX30208StreamData
    {
        #region MAX30208 Variables
        public ushort sequence_number { get; set; }
        public double timestamp { get; set; }
        public double temp { get; set; }
        #endregion
        #region Constructor
        public MAX30208StreamData(ushort _sequence_number, double _timestamp, double _temp)
        {
            sequence_number = _sequence_number;
            timestamp = _timestamp;
            temp = _temp;
        }
        #endregion
    }
}
