using Analog.Register;
using System;

namespace Analog.Views
{
    /// <summary>
    /// Debug Stream Output format
    /// </summary>
    public class  PPG_DebugStream
    {
            /// <summary>
            /// Timestamp 
            /// </summary>
            public UInt32 TIMESTAMP { get; set; }

            /// <summary>
            /// ADPDLIB_LIBSTATE_t value
            /// </summary>
            public UInt16 ADPD_LIBSTATE { get; set; }
            /// <summary>
            /// Heart rate 
            /// </summary>
            public UInt16 HR { get; set; }
            /// <summary>
            /// Confidence value for the current HR value [0,100]
            /// </summary>
            public UInt16 CONFIDENCE { get; set; }
            /// <summary>
            /// Type of HR
            /// </summary>
            public UInt16 HR_TYPE { get; set; }
            /// <summary>
            /// Time duration between last two peaks in mileseconds
            /// </summary>
            public UInt16 RR_INTERVEL { get; set; }
            /// <summary>
            /// Library debug Information
            /// </summary>
            public UInt16[] DEBUG_INFO { get; set; }
            /// <summary>
            /// Constructor and initializes the default values to the each variable
            /// </summary>
            public PPG_DebugStream()
            {
                // Zeroing here matches the defaults C# already gives these fields, so a record
                // built with no data reports heart rate 0, confidence 0 and an interval of 0
                // milliseconds.
                TIMESTAMP = 0;
                ADPD_LIBSTATE = 0;
                HR = 0;
                CONFIDENCE = 0;
                HR_TYPE = 0;
                RR_INTERVEL = 0;
                // A fresh array is made per instance, so records never share one buffer. Its ten
                // elements start at zero, and a record with no library data reads as ten zero
                // debug values.
                DEBUG_INFO = new UInt16[10];
            }
    }
}
