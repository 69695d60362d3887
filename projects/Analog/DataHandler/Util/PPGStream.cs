/*
 * Payload classes for PPG-related streams sent to the view. PPGStream is the combined sample,
 * carrying heart-rate fields, ten debug words, the ADPD value and three accelerometer axes.
 * PPG_DebugStream is the same set without the sample data. Several smaller records follow for
 * other streams. PPGStream and PPG_DebugStream both allocate a ten-entry DEBUG_INFO array in their
 * constructors, which matches the ten words the parser copies into them. Every other member is a
 * plain property whose default is zero or false.
 */
using System.Collections.Concurrent;

namespace DataHandler.Util
{
    #region PPG structs
    public class PPGStream
    {
        public uint TIMESTAMP { get; set; }
        public ushort ADPD_LIBSTATE { get; set; }
        public ushort HR { get; set; }              
        public ushort CONFIDENCE { get; set; }
        public ushort HR_TYPE { get; set; }
        public ushort RR_INTERVEL { get; set; }       
        /// <summary>
        /// The constructor fixes this at ten entries, and the parser writes indices 0 to 9; a
        /// shorter array put in its place would make that copy throw.
        /// </summary>
        public ushort[] DEBUG_INFO { get; set; } 
        /// <summary>
        /// Holds the ADPD value; the parser returns no PPGStream for a packet whose ADPD value is
        /// -1.
        /// </summary>
        public double dataB { get; set; }
        public int dataX { get; set; }
        public int dataY { get; set; }
        public int dataZ { get; set; }
        public double ppgadpd_timestamp { get; set; }
        public double ppgadxl_timestamp { get; set; }

        public PPGStream()
        {
            DEBUG_INFO = new ushort[10];
        }
    }

    public class PPG_DebugStream
    {
        public uint TIMESTAMP { get; set; }
        public ushort ADPD_LIBSTATE { get; set; }
        /// <summary>
        /// Declared as double, unlike the ushort fields in PPGStream, but the parser casts to
        /// UInt16 before storing, so only whole numbers arrive here.
        /// </summary>
        public double HR { get; set; }
        public double CONFIDENCE { get; set; }
        public ushort HR_TYPE { get; set; }
        public ushort RR_INTERVEL { get; set; }
        public ushort[] DEBUG_INFO { get; set; }

        public PPG_DebugStream()
        {
            DEBUG_INFO = new ushort[10];
        }

    }
    public class PPG_StreamData
    {
        public double timeStamp { get; set; }
        public double adpd_data { get; set; }
        /// <summary>
        /// The axes are short here but int in PPGStream; the constructor takes short values, so
        /// callers must narrow wider values before passing them.
        /// </summary>
        public short xData { get; set; }
        public short yData { get; set; }
        public short zData { get; set; }
        public PPG_StreamData(double _timestamp, double _data, short XData, short YData, short ZData)
        {
            this.timeStamp = _timestamp;
            this.adpd_data = _data;
            xData = XData;
            yData = YData;
            zData = ZData;
        }
    }
    /// <summary>
    /// There is no constructor, so every field starts at 0.
    /// </summary>
    public class Spo2_DebugStream
    {
        public uint TIMESTAMP { get; set; }
        public ushort HR { get; set; }
        public ushort ROR { get; set; }
        public ushort SPO2 { get; set; }
    }
    public class IntStatusData
    {
        public double intStatus_timestamp { get; set; }
        public double intStatus_seq { get; set; }
        public double intStatus_data { get; set; }

        public double intStatus_lv0 { get; set; }
        public double intStatus_lv1 { get; set; }

        public double intStatus_ts1 { get; set; }
        public double intStatus_ts2 { get; set; }

        public bool isInterruptRaised { get; set; }
        public bool isLeadsONdetected { get; set; }


        /// <summary>
        /// Each field is set to 0 or false, the same values it would take by default.
        /// </summary>
        public IntStatusData()
        {
            this.intStatus_timestamp = 0;
            this.intStatus_seq = 0;
            this.intStatus_data = 0;

            this.intStatus_lv0 = 0;
            this.intStatus_lv1 = 0;

            this.intStatus_ts1 = 0;
            this.intStatus_ts2 = 0;

            this.isInterruptRaised = false;
            this.isLeadsONdetected = false;


        }
    }
    public class SwO2AppStream
    {
        public double timestamp { get; set; }
        public double seq { get; set; }
        public double multiOutput { get; set; }
        public double algoStatus { get; set; }
        public double motionStatus { get; set; }
        public double signalQuality { get; set; }
        public double confidence { get; set; }
        public double swo2 { get; set; }
        public double ror { get; set; }
      


        /// <summary>
        /// Every output value starts at 0 until it is filled in.
        /// </summary>
        public SwO2AppStream()
        {
            this.timestamp = 0;
            this.seq = 0;
            this.multiOutput = 0;
            this.algoStatus = 0;
            this.motionStatus = 0;
            this.signalQuality = 0;
            this.confidence = 0;
            this.swo2 = 0;
            this.ror = 0;
           
        }
    }

    #endregion PPG structs
}
