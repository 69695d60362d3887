/*
 * Holds one PPG debug stream record with a 32-bit timestamp and 16-bit state, heart rate and
 * interval fields, all zeroed on construction; the three ADPD source classes declare no members.
 */
using System;
using System.Windows.Forms;

namespace Telritix.Views
{    
    class ADPDSource16
    {
    }

    class ADPDSource19
    {
        

    }



    class ADPDSource15
    {


    }



    public class PPG_DebugStream
    {        
        //Trigger only for ADPD debug stream
        public PPG_DebugStream()
        {
            TIMESTAMP = 0;
            ADPD_LIBSTATE = 0;
            HR = 0;
            CONFIDENCE = 0;
            HR_TYPE = 0;
            RR_INTERVEL = 0;
            // Starts as ten zeros, so indexes 0 to 9 read without a null check until a setter
            // replaces the array.
            DEBUG_INFO = new ushort[10];
        }

        public UInt32 TIMESTAMP { get; set; }
        public UInt16 ADPD_LIBSTATE { get; set; }
        public UInt16 HR { get; set; }
        public UInt16 CONFIDENCE { get; set; }
        public UInt16 HR_TYPE { get; set; }
        public UInt16 RR_INTERVEL { get; set; }
        public UInt16[] DEBUG_INFO { get; set; }
    }
}
