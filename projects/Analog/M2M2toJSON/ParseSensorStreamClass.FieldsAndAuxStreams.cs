/*
 * Holds the static state of the sensor-stream parser and turns AD7156, SQI, reference heart-rate
 * and ADPD interrupt-status packets into Newtonsoft JObjects. Each parser reads values from fixed
 * byte offsets in packet.Payload. It builds a timestamp by adding a per-stream accumulated offset
 * to a 32-bit tick count and, in most cases, dividing by FreqFactor. It then wraps the values,
 * together with the SerializeRawPacket output, under one named property. The AD7156 and SQI
 * parsers compare each tick with the last one seen for that stream and raise the offset when it
 * drops, so packets of one stream must be parsed in arrival order. All fields are static, so every
 * caller and every instance share the same lists, counters and filters.
 */
using LogHandlerSpO2;
using M2M2toJSON;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using static M2M2toJSON.DisassemblePacket;

namespace M2M2toJSON
{
    partial class ParseSensorStreamClass
    {
        /// <summary>
        /// Static, so each of these values survives between parser calls and is shared by every
        /// caller.
        /// </summary>
        static UInt32 previouspsticksBcm = 0;
        static UInt32 previouspsticksBiaAlgo = 0;
        /// <summary>
        /// Methods below that declare their own local i hide this field, so their index arithmetic
        /// never reads or changes it.
        /// </summary>
        static int i = 4;
        static double previousTimestamp = 0;
        static UInt32 currPsticks = 0;
        static UInt32 currentAbsAdxl = 0;

        static double initialTs = 0;
        /// <summary>
        /// Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_INTSTATUS declares a local ts, which hides this
        /// field inside that method.
        /// </summary>
        static double ts = 0;


        /// <summary>
        /// Nullable and public, so any caller can replace or clear it, and code reading it has to
        /// allow for null.
        /// </summary>
        public static double? epochTS = 946684800000; // Jan 1,2000 00:00

        #region ADPD

        /// <summary>
        /// readonly fixes only the array reference; the element values can still be overwritten at
        /// run time.
        /// </summary>
        static readonly int[] qOffsetLength = new int[] { 58, 56, 60, 52 };// ADPD43
        static readonly int[] qOffsetLengthADPDCL = new int[] { 46 };

        /// <summary>
        /// Public static lists live for the whole process and are shared by every caller; they keep
        /// their contents across captures until something clears them.
        /// </summary>
        public static List<double> listA_ADPDSum = new List<double>();
        public static List<double> listB_ADPDSum = new List<double>();

        public static List<double> listA_ADPD1 = new List<double>();
        public static List<double> listA_ADPD2 = new List<double>();
        public static List<double> listA_ADPD3 = new List<double>();
        public static List<double> listA_ADPD4 = new List<double>();

        public static List<double> listB_ADPD1 = new List<double>();
        public static List<double> listB_ADPD2 = new List<double>();
        public static List<double> listB_ADPD3 = new List<double>();
        public static List<double> listB_ADPD4 = new List<double>();


        //ADPD CL, Section 1, CH 1           
        public static List<double> listADPDCL_D_S1_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S1_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S1_CH1 = new List<double>();

        //ADPD CL, Section 2, CH 1           
        public static List<double> listADPDCL_D_S2_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S2_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S2_CH1 = new List<double>();

        //ADPD CL, Section 1, CH 2           
        public static List<double> listADPDCL_D_S1_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S1_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S1_CH2 = new List<double>();

        //ADPD CL, Section 2, CH 2           
        public static List<double> listADPDCL_D_S2_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S2_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S2_CH2 = new List<double>();




        //ADPD CL, Section 3, CH 1           
        public static List<double> listADPDCL_D_S3_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S3_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S3_CH1 = new List<double>();

        //ADPD CL, Section 3, CH 2           
        public static List<double> listADPDCL_D_S3_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S3_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S3_CH2 = new List<double>();



        //ADPD CL, Section 4, CH 1           
        public static List<double> listADPDCL_D_S4_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S4_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S4_CH1 = new List<double>();

        //ADPD CL, Section 4, CH 2           
        public static List<double> listADPDCL_D_S4_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S4_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S4_CH2 = new List<double>();



        //ADPD CL, Section 5, CH 1           
        public static List<double> listADPDCL_D_S5_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S5_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S5_CH1 = new List<double>();

        //ADPD CL, Section 5, CH 2           
        public static List<double> listADPDCL_D_S5_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S5_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S5_CH2 = new List<double>();




        //ADPD CL, Section 6, CH 1           
        public static List<double> listADPDCL_D_S6_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S6_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S6_CH1 = new List<double>();

        //ADPD CL, Section 6, CH 2           
        public static List<double> listADPDCL_D_S6_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S6_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S6_CH2 = new List<double>();



        //ADPD CL, Section 7, CH 1           
        public static List<double> listADPDCL_D_S7_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S7_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S7_CH1 = new List<double>();

        //ADPD CL, Section 7, CH 2           
        public static List<double> listADPDCL_D_S7_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S7_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S7_CH2 = new List<double>();




        //ADPD CL, Section 8, CH 1           
        public static List<double> listADPDCL_D_S8_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S8_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S8_CH1 = new List<double>();

        //ADPD CL, Section 8, CH 2          
        public static List<double> listADPDCL_D_S8_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S8_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S8_CH2 = new List<double>();



        //ADPD CL, Section 9, CH 1           
        public static List<double> listADPDCL_D_S9_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S9_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S9_CH1 = new List<double>();

        //ADPD CL, Section 9, CH 2           
        public static List<double> listADPDCL_D_S9_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S9_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S9_CH2 = new List<double>();


        //ADPD CL, Section 10, CH 1           
        public static List<double> listADPDCL_D_S10_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S10_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S10_CH1 = new List<double>();

        //ADPD CL, Section 10, CH 2           
        public static List<double> listADPDCL_D_S10_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S10_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S10_CH2 = new List<double>();




        //ADPD CL, Section 11, CH 1           
        public static List<double> listADPDCL_D_S11_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S11_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S11_CH1 = new List<double>();

        //ADPD CL, Section 11, CH 2           
        public static List<double> listADPDCL_D_S11_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S11_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S11_CH2 = new List<double>();



        //ADPD CL, Section 12, CH 1           
        public static List<double> listADPDCL_D_S12_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S12_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S12_CH1 = new List<double>();

        //ADPD CL, Section 12, CH 2           
        public static List<double> listADPDCL_D_S12_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S12_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S12_CH2 = new List<double>();


        #endregion ADPD


        #region ECG
        public static List<double> listECG_S_CH1 = new List<double>();
        #endregion ECG

        #region PPG
        public static List<double> listADPDCL_D_P1_CH1 = new List<double>();
        public static List<double> listADPDCL_S_P1_CH1 = new List<double>();
        public static List<double> listADPDCL_L_P1_CH1 = new List<double>();
        public static List<double> listADPDCL_D_P1_CH2 = new List<double>();
        public static List<double> listADPDCL_S_P1_CH2 = new List<double>();
        public static List<double> listADPDCL_L_P1_CH2 = new List<double>();

        public static List<double> listADPDCL_D_P2_CH1 = new List<double>();
        public static List<double> listADPDCL_S_P2_CH1 = new List<double>();
        public static List<double> listADPDCL_L_P2_CH1 = new List<double>();
        public static List<double> listADPDCL_D_P2_CH2 = new List<double>();
        public static List<double> listADPDCL_S_P2_CH2 = new List<double>();
        public static List<double> listADPDCL_L_P2_CH2 = new List<double>();

        public static string Info1 = "";
        public static string Info2 = "";
        public static int Source1 = 0;
        public static int Source2 = 0;
        public static bool isSourceCheck = true;
        /// <summary>
        /// Two separate filter instances, so any state one of them holds is not shared with the
        /// other.
        /// </summary>
        public static BiQuadFilter.raldaren_BiquadFilter biquadfilter = new BiQuadFilter.raldaren_BiquadFilter();
        public static BiQuadFilter.raldaren_BiquadFilter biquadfilterECG = new BiQuadFilter.raldaren_BiquadFilter();

        /// <summary>
        /// The adpddata_ doubles declared further down use the same D/S/L, channel and P1/P2
        /// suffixes as these lists.
        /// </summary>
        public static List<double> adpdlist_D_CH1_P1 = new List<double>();

        public static List<double> adpdlist_S_CH1_P1 = new List<double>();

        public static List<double> adpdlist_L_CH1_P1 = new List<double>();

        public static List<double> adpdlist_D_CH2_P1 = new List<double>();

        public static List<double> adpdlist_S_CH2_P1 = new List<double>();

        public static List<double> adpdlist_L_CH2_P1 = new List<double>();



        public static List<double> adpdlist_D_CH1_P2 = new List<double>();

        public static List<double> adpdlist_S_CH1_P2 = new List<double>();

        public static List<double> adpdlist_L_CH1_P2 = new List<double>();

        public static List<double> adpdlist_D_CH2_P2 = new List<double>();

        public static List<double> adpdlist_S_CH2_P2 = new List<double>();

        public static List<double> adpdlist_L_CH2_P2 = new List<double>();



        public static double samplecountADPCL = 0;

        public static double adpddata_D_CH1_P1 = 0;
        public static double adpddata_S_CH1_P1 = 0;
        public static double adpddata_L_CH1_P1 = 0;
        public static double adpddata_D_CH2_P1 = 0;
        public static double adpddata_S_CH2_P1 = 0;
        public static double adpddata_L_CH2_P1 = 0;

        public static double adpddata_D_CH1_P2 = 0;
        public static double adpddata_S_CH1_P2 = 0;
        public static double adpddata_L_CH1_P2 = 0;
        public static double adpddata_D_CH2_P2 = 0;
        public static double adpddata_S_CH2_P2 = 0;
        public static double adpddata_L_CH2_P2 = 0;


        public static double dataImpulse1 = 0;

        public static double dataImpulse2 = 0;

        public static double adpddata_CH1_P1 = 0;
        public static double adpddata_CH2_P1 = 0;
        public static double adpddata_CH3_P1 = 0;
        public static double adpddata_CH4_P1 = 0;
        public static double adpddata_SUM_P1 = 0;
        public static double adpddata_CH1_P2 = 0;
        public static double adpddata_CH2_P2 = 0;
        public static double adpddata_CH3_P2 = 0;
        public static double adpddata_CH4_P2 = 0;
        public static double adpddata_SUM_P2 = 0;

        public static List<double> adpdlist_CH1_P1 = new List<double>();
        public static List<double> adpdlist_CH2_P1 = new List<double>();
        public static List<double> adpdlist_CH3_P1 = new List<double>();
        public static List<double> adpdlist_CH4_P1 = new List<double>();
        public static List<double> adpdlist_SUM_P1 = new List<double>();

        public static List<double> adpdlist_CH1_P2 = new List<double>();
        public static List<double> adpdlist_CH2_P2 = new List<double>();
        public static List<double> adpdlist_CH3_P2 = new List<double>();
        public static List<double> adpdlist_CH4_P2 = new List<double>();
        public static List<double> adpdlist_SUM_P2 = new List<double>();
        #endregion PPG


        /// <summary>
        /// Pairs a slot number with a dictionary from an integer key to a list of values; the
        /// parameterless constructor leaves lst_ChData null, so it has to be assigned before any
        /// lookup.
        /// </summary>
        private class MathList
        {
            public int slot;
            public Dictionary<int, List<double>> lst_ChData;
            public MathList() { }

        }
        /// <summary>
        /// Private and static, so every MathList added here is visible to all methods of this class
        /// for the life of the process.
        /// </summary>
        private static List<MathList> mathOpr_Lst = new List<MathList>();
        public static int inc = 0;

        public static string appStreamHeader = "ADPDCLAppStream";
        public static bool sboolECGfromFile = false;

        /// <summary>
        /// These are mutable statics rather than constants, so a change made anywhere in the class
        /// affects every later reader.
        /// </summary>
        static double sWEEPSTART = 1000;
        static double sWEEPSTOP = 200000;
        static int sWEEPPOINTS = 5;


        /// <summary>
        /// All state is static, so creating an instance neither resets nor copies any of it.
        /// </summary>
        public ParseSensorStreamClass()
        {

        }

        /// <summary>
        /// Decodes an AD7156 packet: a 32-bit tick count at payload bytes 4-7 and two 16-bit
        /// capacitance values at bytes 8-11. It returns them with a timestamp under "AD7156Stream",
        /// or null if building the JSON throws.
        /// </summary>
        internal static JObject Parse_AD7156(M2M2Packet packet)
        {
            JObject jobj = null;
            double preCal = 0;
            double postCal = 0;
            UInt32 _psticks = 0;
            UInt32 psticksDiff = 0;
            // C# evaluates arguments left to right, so the four iter++ reads take bytes 4, 5, 6
            // and 7 in that order and leave iter at 8 for the capacitance reads.
            int iter = 4;
            _psticks = Utils.Assemble_unsignedint(packet.Payload[iter++], packet.Payload[iter++], packet.Payload[iter++], packet.Payload[iter++]);
            // There are two rollover rules. For PERSEUS, any drop in ticks counts as a wrap and
            // adds the fixed amount 2764800000 to the offset. For other apps, a drop counts only
            // when the difference exceeds 0x4000000, and then it adds 4294967296, one full UInt32
            // range.
            if (ParseM2M2headerClass.appType == ParseM2M2headerClass.PERSEUS)
            {
                // Special case to abstract any (old) perseus firmware builds, which were sending psticks at 32.768kHz, i.e. not common for other chips
                if (_psticks < previouspsticksAD7156) GPMDateTimeTicksAD7156 += 2764800000;
            }
            else
            {
                // The absolute difference is taken by subtracting the smaller value from the
                // larger, because UInt32 subtraction of a larger value would wrap around. For
                // example, previous 4294967000 and now 200 give a difference of 4294966800, above
                // the threshold, so the offset grows by 2^32. A small step back such as 1000 to
                // 900 (difference 100) is not treated as a wrap.
                psticksDiff = _psticks > previouspsticksAD7156 ? _psticks - previouspsticksAD7156 : previouspsticksAD7156 - _psticks;
                if (_psticks < previouspsticksAD7156 && psticksDiff > 0x4000000) GPMDateTimeTicksAD7156 += 4294967296;
            }
            // The accumulated offset plus the raw tick gives a count that keeps growing across
            // wraps; dividing by FreqFactor yields the value written as "ts".
            preCal = GPMDateTimeTicksAD7156 + _psticks;
            postCal = preCal / FreqFactor;
            // Saved before the try block, so the next packet is compared with this tick even if
            // building the JSON below fails.
            previouspsticksAD7156 = _psticks;
            // Bytes 8-9 and 10-11 are combined by Utils.Assemble_int into the two capacitance
            // readings.
            int _ch1Cap = Utils.Assemble_int((int)packet.Payload[iter++], (int)packet.Payload[iter++]);
            int _ch2Cap = Utils.Assemble_int((int)packet.Payload[iter++], (int)packet.Payload[iter++]);

            // Any exception while building the JSON is written to the console and the method
            // returns null instead of throwing.
            try
            {
                jobj = new JObject(new JProperty("AD7156Stream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.TEMPERATURE),
                     new JProperty("seqno", packet.Seqno.ToString()),
                     new JProperty("ts", postCal),
                     new JProperty("ch1Cap", _ch1Cap),
                     new JProperty("ch2Cap", _ch2Cap))));
            }
            catch (Exception exp)
            {
                Console.WriteLine("exception in Parse_AD7156 = " + exp);
            }

            return jobj;
        }

        /// <summary>
        /// Decodes an SQI packet: a 4-byte float at payload bytes 4-7 and a 32-bit tick count at
        /// bytes 12-15. It returns them under "SQIStream", or null if building the JSON throws.
        /// </summary>
        internal static JObject Parse_SQI_Stream(M2M2Packet packet)
        {
            JObject jobj = null;
            double preCal = 0;
            double postCal = 0;
            UInt32 _psticks = 0;
            int iter = 12;
            // This local i hides the static field and walks the SQI bytes, while iter walks the
            // tick bytes.
            int i = 4;
            _psticks = Utils.Assemble_unsignedint(packet.Payload[iter++], packet.Payload[iter++], packet.Payload[iter++], packet.Payload[iter++]);
            // Unlike the non-PERSEUS AD7156 branch, any decrease here counts as a wrap with no
            // size threshold, adding 2764800000 to the offset. For example, previous 50000 and now
            // 49990 already triggers it.
            if (_psticks < previouspsticksSQI) GPMDateTimeTicksSqi += 2764800000;
            preCal = GPMDateTimeTicksSqi + _psticks;
            postCal = preCal / FreqFactor;
            previouspsticksSQI = _psticks;

            // BitConverter.ToSingle reads these four bytes in the machine's own byte order.
            byte[] arraySQI = { packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++] };
            float _SQI = BitConverter.ToSingle(arraySQI, 0);
            try
            {
                jobj = new JObject(new JProperty("SQIStream", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.SQI),
                     new JProperty("seqno", packet.Seqno.ToString()),
                     new JProperty("ts", postCal),
                     new JProperty("SQI", _SQI))));
            }
            catch (Exception exp)
            {
                Console.WriteLine("exception in Parse_SQI_Stream = " + exp.Message);
            }
            return jobj;
        }

        /// <summary>
        /// Takes a 16-bit reference heart rate from payload bytes 2-3 and the HR info built by
        /// Serialize_HRInfo. When that info is null, the method returns null and marks the
        /// timestamp invalid. Otherwise it clears the flag and emits "ReferenceHR", with
        /// GPMDateTimeTicksRef written unscaled, without the FreqFactor division the other parsers
        /// apply.
        /// </summary>
        internal static JObject Parse_REF_HR(M2M2Packet packet)
        {
            JObject jobj = null;
            int refHR = 0;
            refHR = Utils.Assemble_int((int)packet.Payload[2], (int)packet.Payload[3]);
            JProperty hrInfo = M2M2toJSON.SerializeM2M2Packets.Serialize_HRInfo(packet);


            if (hrInfo != null)
            {
                // The flag is static on M2M2Packet, so it reflects the most recently parsed REF_HR
                // packet for every reader.
                M2M2Packet.isTimestampInvalid = false;
                jobj = new JObject(new JProperty("ReferenceHR", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                         new JProperty("Ref_HR", refHR),
                         hrInfo,
                         new JProperty("TimeStamp", GPMDateTimeTicksRef))));
            }
            else
            {
                jobj = null;
                M2M2Packet.isTimestampInvalid = true;
            }
            return jobj;
        }


        /// <summary>
        /// Decodes an interrupt-status packet: a tick count at payload bytes 2-5, a sequence byte
        /// at 6, and five 16-bit words at bytes 7-16, each formatted as hex. The tick is added to
        /// GPMDateTimeTicksAdpdcl as it stands; this method neither compares it with an earlier
        /// tick nor changes that offset.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_INTSTATUS(M2M2Packet packet)
        {
            JObject jobj = null;
            int i = 2;
            Int32 Val = 0;
            double ts = 0;

            // Combines the four bytes low byte first. For example, 0x10, 0x00, 0x00, 0x01 give
            // 0x01000010 (16777232). The UInt32 cast keeps the result within 32 bits before it is
            // stored as a double.
            double psticks = (UInt32)(packet.Payload[i++] & 0xff | (packet.Payload[i++] << 8) & 0xff00 | (packet.Payload[i++] << 16) & 0xff0000 | (packet.Payload[i++] << 24) & 0xffffffff);
            double seqNo = packet.Payload[i++];

            //****** For ADPD-Start ********//
            UInt16 dc0k = (UInt16)(packet.Payload[i++] | packet.Payload[i++] << 8);
            // Each 16-bit word is read low byte first, so bytes 0x34, 0x12 give 0x1234.
            UInt16 thrld0 = (UInt16)(packet.Payload[i++] | packet.Payload[i++] << 8);
            UInt16 thrld1 = (UInt16)(packet.Payload[i++] | packet.Payload[i++] << 8);
            UInt16 ts1 = (UInt16)(packet.Payload[i++] | packet.Payload[i++] << 8);
            UInt16 ts2 = (UInt16)(packet.Payload[i++] | packet.Payload[i++] << 8);
            //****** For ADPD-End ********//

            string seqno = string.Format("{0}", Convert.ToInt32(seqNo));
            // Each word is rendered by ToHex as 0x followed by at least four uppercase hex digits,
            // for example 0x1234.
            string dc0k_hexString = ToHex(dc0k);
            string thrld0_hexString = ToHex(thrld0);
            string thrld1_hexString = ToHex(thrld1);
            string ts1_hexString = ToHex(ts1);
            string ts2_hexString = ToHex(ts2);

            // This ts is the local variable, not the static field of the same name.
            ts = GPMDateTimeTicksAdpdcl + psticks;
            ts = ts / FreqFactor;

            // Unlike the AD7156 and SQI parsers, this construction is not inside a try block, so
            // an exception here reaches the caller.
            jobj = new JObject(new JProperty("InterruptStatus", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                     new JProperty("Timestamp", ts),
                     new JProperty("seqno", seqno),
                     new JProperty("lvl0", thrld0_hexString),
                     new JProperty("lvl1", thrld1_hexString),
                     new JProperty("ts1", ts1_hexString),
                     new JProperty("ts2", ts2_hexString))));

            return jobj;
        }

        /// <summary>
        /// Convert.ToInt32 rounds a fractional value to the nearest integer, sending halves to the
        /// even neighbour (2.5 becomes 2), and throws OverflowException outside the Int32 range. X4
        /// pads but never truncates: 255 gives "0x00FF", 70000 gives "0x11170", and -1 prints as
        /// "0xFFFFFFFF".
        /// </summary>
        public static string ToHex(double value)
        {
            // 16 bit Hex format
            return string.Format("0x{0:X4}", Convert.ToInt32(value));
        }

        /// <summary>
        /// Reads the first eight bytes in the machine's byte order; an array shorter than eight
        /// bytes makes BitConverter throw ArgumentException, and a null array throws
        /// ArgumentNullException.
        /// </summary>
        public static double ConvertByteArrayToDouble(byte[] byteArray)
        {
            return BitConverter.ToDouble(byteArray, 0);
        }

        /// <summary>
        /// Returns bits startBit through endBit, inclusive, of the low 16 bits of x, moved down to
        /// bit 0; this assumes 0 &lt;= startBit &lt;= endBit &lt;= 15.
        /// </summary>
        public static int getBitValues(int x, int startBit, int endBit)
        {
            UInt16 value = (UInt16)x;
            // Shifting left by 15 - endBit pushes the bits above endBit out of the value. The
            // compound assignment casts the int result back to UInt16, and that cast does the
            // truncation. For x = 0xABCD and endBit 7, the shift is 8 and 0xABCD00 becomes 0xCD00.
            value <<= 15 - endBit;
            // Shifting right by 15 - endBit + startBit drops the bits below startBit and lands the
            // field at bit 0. With startBit 4, 0xCD00 >> 12 gives 0xC, which is bits 4-7 of
            // 0xABCD.
            value >>= 15 - endBit + startBit;
            return value;
        }
    }
}
