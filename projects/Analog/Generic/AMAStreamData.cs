/*
 * Holds one timestamped record of two byte-sized codes and three unsigned 32-bit running totals,
 * all copied unchanged from the constructor's arguments.
 */
using System;

namespace Analog.Generic
{
    public class AMAStreamData
    {
        public double timeStamp { get; set; }
        /// <summary>
        /// As bytes, op_mode_id and activity_class range from 0 to 255, and the three UInt32 totals
        /// cannot hold negative values.
        /// </summary>
        public byte op_mode_id { get; set; }
        public byte activity_class { get; set; }
        public UInt32 total_activity_time { get; set; }
        public UInt32 total_walk_steps { get; set; }
        public UInt32 total_distance { get; set; }

        public AMAStreamData(double ts, byte _op_mode_id, byte _activity_class, UInt32 _total_activity_time, UInt32 _total_walk_steps, UInt32 _total_distance)
        {
            timeStamp = ts;
            op_mode_id = _op_mode_id;
            activity_class = _activity_class;
            total_activity_time = _total_activity_time;
            total_walk_steps = _total_walk_steps;
            total_distance = _total_distance;
        }
    }
}
