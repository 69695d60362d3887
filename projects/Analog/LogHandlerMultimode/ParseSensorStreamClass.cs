/*
 * Decodes binary M2M2 sensor packets into Newtonsoft JObject trees, with one parser per stream
 * kind: multimode slot data, synchronized ADPD/ADXL, AGC, PPG and SPO2 debug, accelerometer,
 * pedometer, battery, temperature, reference heart rate and interrupt status. Each parser reads
 * fields at fixed payload offsets and turns a 32-bit device tick count into a rising absolute
 * count, using a base and a previous value kept per stream in DisassemblePacket. It divides that
 * count by a frequency factor to get a timestamp, and most parsers set
 * ParseM2M2headerClass.isFilteredSamples when the epoch delta is negative. The multimode parser
 * also fills static plot lists and a 12-slot by 6-channel store that GetChannelData and
 * MinChannelDataCount read for math operations, so Init_MathOper_List must run before samples
 * arrive. All state is static, so packets of one stream must be parsed in arrival order for the
 * tick bookkeeping to hold.
 */
using System;
using M2M2toJSON;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static LogHandlerMultimode.PacketStructureClass;
using System.Configuration;

namespace LogHandlerMultimode
{
    /// <summary>
    /// Every member is static, and the parsers share tick bookkeeping in DisassemblePacket and
    /// flags in ParseM2M2headerClass. A call's result therefore depends on which packets were
    /// parsed before it, not only on its own packet.
    /// </summary>
    class ParseSensorStreamClass
    {
        /// <summary>
        /// Used with PRM_SIGN_EXTENSION_MASK to widen a 14-bit field to 16 bits: bits 0-13 are kept
        /// and bits 12-13 are copied into bits 14-15. For example 0x3FFF becomes 0xFFFF, which is
        /// -1 as a short, while 0x0123 has bits 12-13 clear and stays 0x0123.
        /// </summary>
        private const short PRM_DATA_VALUE_MASK = 0x3FFF; /*!< Data value mask */
        /// <summary>
        /// Picks bits 12-13; shifting them left by 2 lands them on bits 14-15, the top two bits of
        /// a short.
        /// </summary>
        private const short PRM_SIGN_EXTENSION_MASK = 0x3000;  /*!< Bit location of signextension bit in a data field with dataformat bit. */

        /// <summary>
        /// Substrings that GetSlot searches for in a plot name. PLOT_OFF maps to 0, and SLOT_A
        /// through SLOT_L map to 1 through 12.
        /// </summary>
        private const string strSlotNone = "PLOT_OFF";
        private const string strSlotA = "SLOT_A";
        private const string strSlotB = "SLOT_B";
        private const string strSlotC = "SLOT_C";
        private const string strSlotD = "SLOT_D";
        private const string strSlotE = "SLOT_E";
        private const string strSlotF = "SLOT_F";
        private const string strSlotG = "SLOT_G";
        private const string strSlotH = "SLOT_H";
        private const string strSlotI = "SLOT_I";
        private const string strSlotJ = "SLOT_J";
        private const string strSlotK = "SLOT_K";
        private const string strSlotL = "SLOT_L";

        static uint previouspsticksBcm = 0;
        /// <summary>
        /// Payload cursor for the ADXL parser, which resets it to 4 on each call. The other parsers
        /// declare a local i that hides this field.
        /// </summary>
        static int i = 4;

        /// <summary>
        /// Working values of the ADXL parser, all reset on entry: absolute ticks of the latest
        /// sample, the running tick count, the first sample's timestamp and the latest sample's
        /// timestamp.
        /// </summary>
        static double previousTimestamp = 0;
        static uint currPsticks = 0;
        static uint currentAbsAdxl = 0;
        static double initialTs = 0;
        static double ts = 0;

        /// <summary>
        /// Added to a device timestamp in GetEpochDeltaTime before
        /// ParseM2M2headerClass.epochdatetime is subtracted. Being nullable, it would turn every
        /// result null if set to null.
        /// </summary>
        public static double? epochTS = Convert.ToDouble(946684800000);
        private static readonly int[] qOffsetLength = { 58, 56, 60, 52 };
        /// <summary>
        /// Packet lengths that take the trailing-byte path at the start of the multimode parser.
        /// </summary>
        private static readonly int[] qOffsetLengthADPDCL = { 46 };

        public static List<PacketStructureClass.AdpdCl_Pair> unitData_cl;

        public static List<double> listA_ADPDSum = new System.Collections.Generic.List<double>();
        public static List<double> listB_ADPDSum = new System.Collections.Generic.List<double>();
        public static List<double> listA_ADPD1 = new System.Collections.Generic.List<double>();
        public static List<double> listA_ADPD2 = new System.Collections.Generic.List<double>();
        public static List<double> listA_ADPD3 = new System.Collections.Generic.List<double>();
        public static List<double> listA_ADPD4 = new System.Collections.Generic.List<double>();
        public static List<double> listB_ADPD1 = new System.Collections.Generic.List<double>();
        public static List<double> listB_ADPD2 = new System.Collections.Generic.List<double>();
        public static List<double> listB_ADPD3 = new System.Collections.Generic.List<double>();
        public static List<double> listB_ADPD4 = new System.Collections.Generic.List<double>();

        public static List<double> listADPDCL_D_S1_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S1_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S1_CH1 = new List<double>();
        public static List<double> listADPDCL_D_S2_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S2_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S2_CH1 = new List<double>();
        public static List<double> listADPDCL_D_S1_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S1_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S1_CH2 = new List<double>();
        public static List<double> listADPDCL_D_S2_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S2_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S2_CH2 = new List<double>();
        public static List<double> listADPDCL_D_S3_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S3_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S3_CH1 = new List<double>();
        public static List<double> listADPDCL_D_S3_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S3_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S3_CH2 = new List<double>();
        public static List<double> listADPDCL_D_S4_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S4_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S4_CH1 = new List<double>();
        public static List<double> listADPDCL_D_S4_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S4_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S4_CH2 = new List<double>();
        public static List<double> listADPDCL_D_S5_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S5_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S5_CH1 = new List<double>();
        public static List<double> listADPDCL_D_S5_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S5_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S5_CH2 = new List<double>();
        public static List<double> listADPDCL_D_S6_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S6_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S6_CH1 = new List<double>();
        public static List<double> listADPDCL_D_S6_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S6_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S6_CH2 = new List<double>();
        public static List<double> listADPDCL_D_S7_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S7_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S7_CH1 = new List<double>();
        public static List<double> listADPDCL_D_S7_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S7_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S7_CH2 = new List<double>();
        public static List<double> listADPDCL_D_S8_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S8_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S8_CH1 = new List<double>();
        public static List<double> listADPDCL_D_S8_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S8_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S8_CH2 = new List<double>();
        public static List<double> listADPDCL_D_S9_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S9_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S9_CH1 = new List<double>();
        public static List<double> listADPDCL_D_S9_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S9_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S9_CH2 = new List<double>();
        public static List<double> listADPDCL_D_S10_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S10_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S10_CH1 = new List<double>();
        public static List<double> listADPDCL_D_S10_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S10_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S10_CH2 = new List<double>();
        public static List<double> listADPDCL_D_S11_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S11_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S11_CH1 = new List<double>();
        public static List<double> listADPDCL_D_S11_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S11_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S11_CH2 = new List<double>();
        public static List<double> listADPDCL_D_S12_CH1 = new List<double>();
        public static List<double> listADPDCL_S_S12_CH1 = new List<double>();
        public static List<double> listADPDCL_L_S12_CH1 = new List<double>();
        public static List<double> listADPDCL_D_S12_CH2 = new List<double>();
        public static List<double> listADPDCL_S_S12_CH2 = new List<double>();
        public static List<double> listADPDCL_L_S12_CH2 = new List<double>();

        public static List<double> listECG_S_CH1 = new List<double>();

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
        /// <summary>
        /// Plot indices that GetSlot returns for ParseM2M2headerClass.plotA and plotB. They are
        /// read once, on the first multimode packet parsed while isSourceCheck is true. Setting
        /// isSourceCheck back to true makes the next packet read them again.
        /// </summary>
        public static int Source1 = 0;
        public static int Source2 = 0;
        public static bool isSourceCheck = true;


        /// <summary>
        /// Per-plot sample lists filled by the multimode parser while math logging is on. P1 lists
        /// take samples whose source equals Source1, and P2 lists take samples whose source equals
        /// Source2. CH1 lists take channel-number 1 packets and CH2 lists take channel-number 2
        /// packets. D, S and L hold the three decoded values of each sample. Filtered samples are
        /// not appended, and nothing in this class clears these lists, so they grow with every
        /// accepted sample.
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

        /// <summary>
        /// Sample count of the most recent multimode packet, taken after the impulse-mode
        /// multiplication, so it matches the number of loop iterations rather than the count byte.
        /// </summary>
        public static double samplecountADPCL = 0;
        /// <summary>
        /// Last decoded values per plot and channel. They are written for every sample of a
        /// matching source, even a filtered one that is kept out of the lists above.
        /// </summary>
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
        /// <summary>
        /// Last impulse value seen in channel-number 1 and channel-number 2 packets respectively.
        /// Written only while math logging is on; in non-impulse packets they receive the last
        /// value decoded in impulse mode, or 0.
        /// </summary>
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


        private static double OprVal;
        /// <summary>
        /// Store for math operations: one MathList per slot index 0 to 11, built by
        /// Init_MathOper_List and filled by AddSlotData.
        /// </summary>
        private static List<MathList> mathOpr_Lst = new List<MathList>();
        public static int inc = 0;
        /// <summary>
        /// Top-level JSON property name of the multimode output. Get_AppStream overwrites it on
        /// every multimode packet, so it reflects only the last packet's slot.
        /// </summary>
        public static string appStreamHeader = "ADPDCLAppStream";
        public static bool sboolECGfromFile = false;
  
        /// <summary>
        /// Defaults for Calculate_SweepFrequency: sweep indices 0 to sWEEPPOINTS-1 are spaced
        /// evenly on a logarithmic scale between the start and stop values.
        /// </summary>
        private static double sWEEPSTART = 1000; // Default start frequency in Hertz
        private static double sWEEPSTOP = 200000; // Default stop frequency in Hertz
        private static int sWEEPPOINTS = 5; // Default points in the sweep
        /// <summary>
        /// Per-slot container. Its dictionary keys 0 to 5 hold, in order, dark, signal and lit of
        /// channel-number 1 packets, then dark, signal and lit of channel-number 2 packets, which
        /// are the keys AddSlotData receives from the multimode parser.
        /// </summary>
        private class MathList
        {
            public int slot;
            public Dictionary<int, List<double>> lst_ChData;
        }
        /// <summary>
        /// To initialize channel data list for slots and preserve
        /// the value that needs to be used for operation
        /// </summary>
        public static void Init_MathOper_List()
        {
            // Clearing first drops every value gathered so far, so each call starts all slots
            // empty. Every slot gets all six channel lists up front, so AddSlotData and
            // GetChannelData can index them without existence checks.
            mathOpr_Lst.Clear();
            for (int idx = 0; idx < 12; idx++)
            {
                mathOpr_Lst.Add(new MathList
                {
                    slot = idx,
                    lst_ChData = new Dictionary<int, List<double>>(),
                });
                for (int ch = 0; ch < 6; ch++)
                {
                    mathOpr_Lst[idx].lst_ChData.Add(ch, new List<double>());
                }
            }
        }
            /// <summary>
            /// To add data based on slot and channel for mathematical operations
            /// </summary>
            /// <param name="slot"></param>
            /// <param name="Channel"></param>
            /// <param name="data"></param>
            private static void AddSlotData(int slot, int Channel, double data)
            {
                try
                {
                    // Before Init_MathOper_List has run, or for a slot outside 0 to 11 or a
                    // channel outside 0 to 5, this lookup throws. The catch writes the message to
                    // the console and the value is dropped, so the caller keeps going.
                    List<double> tempdata = mathOpr_Lst[slot].lst_ChData[Channel];
                    tempdata.Add(data);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception in AddSlotData: " + e.Message);
                }
            }


            /// <summary>
            /// To get channel data for mathematical operations
            /// </summary>
            /// <param name="slot"></param>
            /// <param name="Channel"></param>
            /// <returns></returns>
            public static List<double> GetChannelData(int slot, int Channel)
        {
            // Returns the stored list itself, not a copy, so later AddSlotData calls show up in a
            // list already handed out. There is no catch here, so an out-of-range slot or channel
            // throws to the caller.
            List<double> tempdata = mathOpr_Lst[slot].lst_ChData[Channel];
            return tempdata;

        }

        /// <summary>
        /// To find minimum channel data count
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static int MinChannelDataCount(int i)
        {
            // For each configured row of math_list[i], the source name becomes a slot through
            // getSlotIndex and a data index through getSourceDataIndex, and the length of that
            // stored list is collected. The smallest length is the number of samples every source
            // can supply. Example: lists of 120, 96 and 110 values give 96. With no rows, Min on
            // the empty list throws InvalidOperationException.
            int slot = 0, datachnl_idx = 0, xchnl_idx = 0;
            List<int> minCount = new List<int>();
            for (int j = 0; j < MathOperation.math_list[i].no_of_rows; j++)
            {
                // The indices are reset for each row because getSourceDataIndex leaves them
                // untouched when the name matches none of its patterns. Such a name therefore
                // reads data index 0 instead of carrying over the previous row's index.
                slot = 0; datachnl_idx = 0; xchnl_idx = 0;
                slot = ParseM2M2headerClass.getSlotIndex(MathOperation.math_list[i].sourceSelected_lst[j]);
                getSourceDataIndex(MathOperation.math_list[i].sourceSelected_lst[j], ref datachnl_idx, ref xchnl_idx);

                List<double> Channel_tempData = GetChannelData(slot, datachnl_idx);
                minCount.Add(Channel_tempData.Count);
            }
            int result = minCount.Min();
            return result;
        }

        /// <summary>
        /// Performs substring tests in order, so the first pattern found wins. dataIndex is the
        /// MathList key: 0 to 2 for dark, signal and lit of channel number 1, and 3 to 5 for
        /// channel number 2. channelIndex is 0, 1 or 2 for D, S or L whichever channel. Example: a
        /// name containing S2 gives dataIndex 4 and channelIndex 1. A name matching nothing leaves
        /// both refs unchanged.
        /// </summary>
        public static void getSourceDataIndex(string sourceSelected, ref int dataIndex, ref int channelIndex)
        {
            if (sourceSelected.Contains("D1"))
            {
                dataIndex = 0;
                channelIndex = 0;
            }
            else if (sourceSelected.Contains("S1"))
            {
                dataIndex = 1;
                channelIndex = 1;
            }
            else if (sourceSelected.Contains("L1"))
            {
                dataIndex = 2;
                channelIndex = 2;
            }
            else if (sourceSelected.Contains("D2"))
            {
                dataIndex = 3;
                channelIndex = 0;
            }
            else if (sourceSelected.Contains("S2"))
            {
                dataIndex = 4;
                channelIndex = 1;
            }
            else if (sourceSelected.Contains("L2"))
            {
                dataIndex = 5;
                channelIndex = 2;
            }
        }

        /// <summary>
        /// Uses lifted nullable arithmetic: a null ts gives a null result, and a null result
        /// compares false against 0 in either direction. The parsers in this class call
        /// ParseM2M2headerClass.GetEpochDeltaTime rather than this method.
        /// </summary>
        public static double? GetEpochDeltaTime(double? ts)
        {
            double? value = (ts + epochTS) - ParseM2M2headerClass.epochdatetime;
            return value;
        }

        /// <summary>
        /// Decodes one multimode packet for a single slot. As read here, the payload holds the
        /// sequence number at offset 2, and byte 4 gives the dark and signal widths. Byte 5 gives
        /// the lit width and impulse flag, byte 6 the channel number, offsets 7 to 10 a 32-bit tick
        /// count and byte 11 the sample count, followed by the samples. The method updates the
        /// shared tick base, the filter flag, the plot lists and the math store, and returns the
        /// JSON.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_MultiMode_Stream(M2M2Packet packet, int source)
        {
            JObject Object = null;
            OprVal = 0;

            uint prevTimestampAdpdcl = 0;
            int index = 0;
            int bytesproccessed;
            int ADPDsample_count;

            ushort seqNum;
            short SampleSetSubtype;
            short impulseMode;
            uint sampleCount;
            uint temp_sample_count;
            short dResolution;
            short sResolution;
            short lResolution;

            int adpdDark = 0, adpdSig = 0, adpdLit = 0;
            int dataImpulse = 0;
            double timeStampAdpdcl = 0;
            double absoluteTicks = 0;
            double? adpdEpochDeltaTime = 0;

            string qOffsetAPP_SAMPLE_COUNT = "";
            int qOffsetSampleCount = 5;
            List<PacketStructureClass.AdpdCl_Pair> adpdcl_pair_list;

            try
            {
                // When the key is absent the default 5 is kept. A non-numeric setting makes
                // Convert.ToInt32 throw FormatException, which the outer catch turns into a null
                // result.
                qOffsetAPP_SAMPLE_COUNT = ConfigurationManager.AppSettings["SAMPLE_Q_OFFSET"];
                if (qOffsetAPP_SAMPLE_COUNT != null)
                {
                    qOffsetSampleCount = Convert.ToInt32(qOffsetAPP_SAMPLE_COUNT);
                }

                adpdcl_pair_list = new List<PacketStructureClass.AdpdCl_Pair>();

                // For a packet whose Length is in qOffsetLengthADPDCL, Length is reduced by one
                // and the last two payload bytes are read as a tick value. That value is replaced
                // when the header tick count is read further down.
                if (qOffsetLengthADPDCL.Contains(packet.Length))
                {
                    packet.Length -= 1;
                    prevTimestampAdpdcl = (ushort)Utils.Assemble_uint(packet.Payload[packet.Payload.Length - 2],
                       packet.Payload[packet.Payload.Length - 1]);
                }

                // Only the low four bits select the slot; for example 0x1B gives 11. The result
                // indexes previouspsticksMultimode, Activeslots and the math store, and
                // Get_AppStream maps 0 to 11 onto Slot A to Slot L.
                source = 0x0F & source;

                appStreamHeader = Get_AppStream(source);
                if (isSourceCheck)
                {
                    Source1 = GetSlot(ParseM2M2headerClass.plotA);
                    Source2 = GetSlot(ParseM2M2headerClass.plotB);
                    isSourceCheck = false;
                }
                index = 02;
                seqNum = (ushort)Utils.Assemble_uint(packet.Payload[index++], packet.Payload[index++]);
                timeStampAdpdcl = Utils.Assemble_int((int)packet.Payload[index++], (int)packet.Payload[index++]);
                index = 04;

                // Byte 4 holds two 4-bit widths: the high nibble is the dark width and the low
                // nibble the signal width. Only the signal read advances index, so both come from
                // the same byte. Example: 0x23 gives dark width 2 and signal width 3.
                dResolution = (short)Utils.Assemble_int((int)packet.Payload[index]);
                dResolution = (short)((dResolution & 0xF0) >> 4);
                sResolution = (short)Utils.Assemble_int((int)packet.Payload[index++]);
                sResolution = (short)(sResolution & 0x0F);

                // Byte 5 is split the same way: the high nibble is the lit width and the low
                // nibble the impulse flag. For example 0x41 gives lit width 4 with impulse mode
                // on.
                lResolution = (short)Utils.Assemble_int((int)packet.Payload[index]);
                lResolution = (short)((lResolution & 0xF0) >> 4);
                impulseMode = (short)Utils.Assemble_int((int)packet.Payload[index++]);
                impulseMode = (short)(impulseMode & 0x0F);

                // Channel number. Only values 1 and 2 lead to decoding; any other value reads no
                // sample bytes, but the loop still appends one pair per sample holding the initial
                // zeros.
                SampleSetSubtype = (short)Utils.Assemble_int((int)packet.Payload[index++]);
                prevTimestampAdpdcl = (uint)Utils.Assemble_int((int)packet.Payload[index++],
                (int)packet.Payload[index++],
                (int)packet.Payload[index++],
                (int)packet.Payload[index++]);

                // A tick count lower than the previous one is taken as a counter restart. The
                // previous count is added to the running base, so absolute ticks keep rising. For
                // example, previous 4000 and current 100 move the base up by 4000, and the
                // absolute value becomes base + 100. The previous value is stored per source, but
                // the counter and the base are shared: the first slot to see the restart clears
                // every slot's previous value, so the base moves once for all of them.
                if (prevTimestampAdpdcl < DisassemblePacket.previouspsticksMultimode[source])
                {
                    DisassemblePacket.GPMDateTimeTicksAdpdcl += DisassemblePacket.previouspsticksMultimode[source];
                    Array.Clear(DisassemblePacket.previouspsticksMultimode, 0, DisassemblePacket.previouspsticksMultimode.Length);
                }
                // The restart-adjusted absolute count divided by FreqFactor gives the packet
                // timestamp. For example, a base of 4000 plus 100 ticks with a factor of 1000
                // gives 4.1.
                absoluteTicks = DisassemblePacket.GPMDateTimeTicksAdpdcl + prevTimestampAdpdcl;
                timeStampAdpdcl = (absoluteTicks / DisassemblePacket.FreqFactor);

                // While ECG logging is flagged, the filter flag is not recomputed here and keeps
                // whatever the last parser set. Otherwise a negative delta from the logging epoch
                // marks this packet's samples as filtered. Filtered samples stay out of the plot
                // lists and math store but still appear in the JSON.
                if (ParseM2M2headerClass.ECGLogged != 1)
                {
                    adpdEpochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(timeStampAdpdcl);
                    if (adpdEpochDeltaTime < 0)
                    {
                        ParseM2M2headerClass.isFilteredSamples = true;
                    }
                    else
                    {
                        ParseM2M2headerClass.isFilteredSamples = false;
                    }
                }

                // Stored only after the restart check, so the check compares against this slot's
                // previous packet. Storing it earlier would make every comparison see the current
                // count and never detect a restart.
                DisassemblePacket.previouspsticksMultimode[source] = prevTimestampAdpdcl;

                // Rebuilds byte 4 from its two nibbles; in impulse mode this value multiplies the
                // sample count. Example: widths 0 and 2 give 2, so a count byte of 3 runs 6
                // iterations. For channel number 1, each iteration reads one 2-byte impulse value.
                bytesproccessed = (dResolution << 4) | sResolution;
                temp_sample_count = (uint)Utils.Assemble_int((int)packet.Payload[index++]);
                if (impulseMode == 1)
                {
                    sampleCount = temp_sample_count * (uint)bytesproccessed;

                }
                else
                {
                    sampleCount = temp_sample_count;
                }
                samplecountADPCL = sampleCount;
                // Runs one iteration per sample. Each iteration consumes the bytes its widths call
                // for and always appends one dark/signal/lit pair. When nothing is read, the pair
                // repeats the last values, which are 0 before any read.
                for (ADPDsample_count = 1; ADPDsample_count <= sampleCount; ADPDsample_count++)
                {
                    if (SampleSetSubtype == 1)
                    {
                        // In impulse mode only a 2-byte impulse value is read, and dark, signal
                        // and lit keep their previous values.
                        if (impulseMode == 1)
                        {
                            dataImpulse = Utils.Assemble_int((int)packet.Payload[index++],
                                (int)packet.Payload[index++]);
                        }
                        else
                        {
                            // Widths 1 to 4 give the number of bytes for the value; width 3 uses
                            // Assemble_signedint and the others use Assemble_int. Width 0 reads
                            // nothing and keeps the previous value. Any other width only logs a
                            // message and does not move index, so the following fields are read
                            // from where this one would have started. The signal and lit reads
                            // below follow the same rule.
                            if (dResolution == 1)
                            {
                                adpdDark = Utils.Assemble_int((int)packet.Payload[index++]);
                            }
                            else if (dResolution == 2)
                            {
                                adpdDark = Utils.Assemble_int((int)packet.Payload[index++],
                                    (int)packet.Payload[index++]);
                            }
                            else if (dResolution == 3)
                            {
                                adpdDark = Utils.Assemble_signedint(packet.Payload[index++],
                                    packet.Payload[index++],
                                    packet.Payload[index++]);
                            }
                            else if (dResolution == 4)
                            {
                                adpdDark = Utils.Assemble_int((int)packet.Payload[index++],
                                    (int)packet.Payload[index++],
                                    (int)packet.Payload[index++],
                                    (int)packet.Payload[index++]);
                            }
                            else if (dResolution != 0)
                            {
                                Console.WriteLine("Unexpected Case -dark (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                            }

                            if (sResolution == 1)
                            {
                                adpdSig = Utils.Assemble_int((int)packet.Payload[index++]);
                            }
                            else if (sResolution == 2)
                            {
                                adpdSig = Utils.Assemble_int((int)packet.Payload[index++],
                                    (int)packet.Payload[index++]);
                            }
                            else if (sResolution == 3)
                            {
                                adpdSig = Utils.Assemble_signedint(packet.Payload[index++],
                                    packet.Payload[index++],
                                    packet.Payload[index++]);
                            }
                            else if (sResolution == 4)
                            {
                                adpdSig = Utils.Assemble_int((int)packet.Payload[index++],
                                    (int)packet.Payload[index++],
                                    (int)packet.Payload[index++],
                                    (int)packet.Payload[index++]);
                            }
                            else if (sResolution != 0)
                            {
                                Console.WriteLine("Unexpected Case -signal (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                            }

                            if (lResolution == 1)
                            {
                                adpdLit = Utils.Assemble_int((int)packet.Payload[index++]);
                            }
                            else if (lResolution == 2)
                            {
                                adpdLit = Utils.Assemble_int((int)packet.Payload[index++],
                                    (int)packet.Payload[index++]);
                            }
                            else if (lResolution == 3)
                            {
                                adpdLit = Utils.Assemble_signedint(packet.Payload[index++],
                                    packet.Payload[index++],
                                    packet.Payload[index++]);
                            }
                            else if (lResolution == 4)
                            {
                                adpdLit = Utils.Assemble_int((int)packet.Payload[index++],
                                    (int)packet.Payload[index++],
                                    (int)packet.Payload[index++],
                                    (int)packet.Payload[index++]);
                            }
                            else if (lResolution != 0)
                            {
                                Console.WriteLine("Unexpected Case -signal (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                            }
                        }
                        #region Logging Samples, Adding to plot list and filtering samples - Multi-mode
                        // Samples are copied into the plot lists and the math store only while
                        // math logging is on. A source that equals both Source1 and Source2 fills
                        // both plots.
                        if (ParseM2M2headerClass.MathLogged == 1)
                        {
                            if (Source1 == source)
                            {
                                adpddata_D_CH1_P1 = adpdDark;
                                adpddata_S_CH1_P1 = adpdSig;
                                adpddata_L_CH1_P1 = adpdLit;
                                // The scalars above are updated even for filtered samples; only
                                // the list append is skipped.
                                if (!ParseM2M2headerClass.isFilteredSamples)
                                {
                                    adpdlist_D_CH1_P1.Add(adpddata_D_CH1_P1);
                                    adpdlist_S_CH1_P1.Add(adpddata_S_CH1_P1);
                                    adpdlist_L_CH1_P1.Add(adpddata_L_CH1_P1);
                                }

                            }
                            if (Source2 == source)
                            {
                                adpddata_D_CH1_P2 = adpdDark;
                                adpddata_S_CH1_P2 = adpdSig;
                                adpddata_L_CH1_P2 = adpdLit;
                                if (!ParseM2M2headerClass.isFilteredSamples)
                                {
                                    adpdlist_D_CH1_P2.Add(adpddata_D_CH1_P2);
                                    adpdlist_S_CH1_P2.Add(adpddata_S_CH1_P2);
                                    adpdlist_L_CH1_P2.Add(adpddata_L_CH1_P2);
                                }
                            }
                            dataImpulse1 = dataImpulse;

                            // Activeslots gates the math store per slot. Channel-number 1 samples
                            // go to keys 0, 1 and 2 of that slot, matching the D1, S1 and L1
                            // indices of getSourceDataIndex.
                            if (ParseM2M2headerClass.Activeslots[source])
                            {
                                if (!ParseM2M2headerClass.isFilteredSamples)
                                {
                                    AddSlotData(slot: source, 0, adpdDark);
                                    AddSlotData(slot: source, 1, adpdSig);
                                    AddSlotData(slot: source, 2, adpdLit);
                                }
                            }
                        }
                        #endregion
                    }
                    else if (SampleSetSubtype == 2)
                    {
                        // Channel number 2 reads values only when impulse mode is off. With
                        // impulse mode on, nothing is read and the pair appended below repeats the
                        // previous values.
                        if (impulseMode != 1)
                        {
                            if (dResolution == 1)
                            {
                                adpdDark = Utils.Assemble_int((int)packet.Payload[index++]);
                            }
                            else if (dResolution == 2)
                            {
                                adpdDark = Utils.Assemble_int((int)packet.Payload[index++],
                                    (int)packet.Payload[index++]);
                            }
                            else if (dResolution == 3)
                            {
                                adpdDark = Utils.Assemble_signedint(packet.Payload[index++],
                                    packet.Payload[index++],
                                    packet.Payload[index++]);
                            }
                            else if (dResolution == 4)
                            {
                                adpdDark = Utils.Assemble_int((int)packet.Payload[index++],
                                    (int)packet.Payload[index++],
                                    (int)packet.Payload[index++],
                                    (int)packet.Payload[index++]);
                            }
                            else if (dResolution != 0)
                            {
                                Console.WriteLine("Unexpected Case -dark (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                            }

                            if (sResolution == 1)
                            {
                                adpdSig = Utils.Assemble_int((int)packet.Payload[index++]);
                            }
                            else if (sResolution == 2)
                            {
                                adpdSig = Utils.Assemble_int((int)packet.Payload[index++],
                                    (int)packet.Payload[index++]);
                            }
                            else if (sResolution == 3)
                            {
                                adpdSig = Utils.Assemble_signedint(packet.Payload[index++],
                                    packet.Payload[index++],
                                    packet.Payload[index++]);
                            }
                            else if (sResolution == 4)
                            {
                                adpdSig = Utils.Assemble_int((int)packet.Payload[index++],
                                    (int)packet.Payload[index++],
                                    (int)packet.Payload[index++],
                                    (int)packet.Payload[index++]);
                            }
                            else if (sResolution != 0)
                            {
                                Console.WriteLine("Unexpected Case -dark (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                            }

                            if (lResolution == 1)
                            {
                                adpdLit = Utils.Assemble_int((int)packet.Payload[index++]);
                            }
                            else if (lResolution == 2)
                            {
                                adpdLit = Utils.Assemble_int((int)packet.Payload[index++],
                                    (int)packet.Payload[index++]);
                            }
                            else if (lResolution == 3)
                            {
                                adpdLit = Utils.Assemble_signedint(packet.Payload[index++],
                                    packet.Payload[index++],
                                    packet.Payload[index++]);
                            }
                            else if (lResolution == 4)
                            {
                                adpdLit = Utils.Assemble_int((int)packet.Payload[index++],
                                    (int)packet.Payload[index++],
                                    (int)packet.Payload[index++],
                                    (int)packet.Payload[index++]);
                            }
                            else if (lResolution != 0)
                            {
                                Console.WriteLine("Unexpected Case -dark (Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_Stream) ");
                            }
                        }

                        #region Logging Samples, Adding to plot list and filtering samples - Multi-mode
                        if (ParseM2M2headerClass.MathLogged == 1)
                        {
                            if (Source1 == source)
                            {
                                adpddata_D_CH2_P1 = adpdDark;
                                adpddata_S_CH2_P1 = adpdSig;
                                adpddata_L_CH2_P1 = adpdLit;
                                if (!ParseM2M2headerClass.isFilteredSamples)
                                {
                                    adpdlist_D_CH2_P1.Add(adpddata_D_CH2_P1);
                                    adpdlist_S_CH2_P1.Add(adpddata_S_CH2_P1);
                                    adpdlist_L_CH2_P1.Add(adpddata_L_CH2_P1);
                                }
                            }
                            if (Source2 == source)
                            {
                                adpddata_D_CH2_P2 = adpdDark;
                                adpddata_S_CH2_P2 = adpdSig;
                                adpddata_L_CH2_P2 = adpdLit;
                                if (!ParseM2M2headerClass.isFilteredSamples)
                                {
                                    adpdlist_D_CH2_P2.Add(adpddata_D_CH2_P2);
                                    adpdlist_S_CH2_P2.Add(adpddata_S_CH2_P2);
                                    adpdlist_L_CH2_P2.Add(adpddata_L_CH2_P2);
                                }
                            }
                            dataImpulse2 = dataImpulse;

                            // Channel-number 2 samples go to keys 3, 4 and 5, the data indices
                            // getSourceDataIndex returns for D2, S2 and L2.
                            if (ParseM2M2headerClass.Activeslots[source])
                            {
                                if (!ParseM2M2headerClass.isFilteredSamples)
                                {
                                    AddSlotData(slot: source, 3, adpdDark);
                                    AddSlotData(slot: source, 4, adpdSig);
                                    AddSlotData(slot: source, 5, adpdLit);
                                }
                            }
                        }
                        #endregion
                    }
                    // Added on every iteration regardless of channel number, math setting or
                    // filter flag, so the JSON lists every sample of the packet.
                    adpdcl_pair_list.Add(new AdpdCl_Pair(adpdDark, adpdSig, adpdLit));
                }

                // The output is a property named by appStreamHeader. It holds the raw packet
                // fields, the slot number and a MULTIMODE array. The array's first element is the
                // sequence number and the second holds the channel number, timestamp and the count
                // byte before impulse scaling, followed by one object per sample. The lit value is
                // emitted only when is_LitSupported is set.
                if (ParseM2M2headerClass.is_LitSupported)
                {
                    Object = new JObject(new JProperty(appStreamHeader, new JObject(
                    SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                    new JProperty("Source", source.ToString()),
                    new JProperty("MULTIMODE", new JArray(
                        new JObject(new JProperty("seqno", seqNum.ToString())),
                        new JObject(
                        new JProperty("Channel_num", SampleSetSubtype),
                        new JProperty("Timestamp", timeStampAdpdcl),
                        new JProperty("Sample_num", temp_sample_count)
                        ),
                        from adpdcl_data in adpdcl_pair_list
                        select new JObject(
                                new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                                new JProperty("Adpddata_S", adpdcl_data.signal_Cl),
                                new JProperty("Adpddata_L", adpdcl_data.lit_Cl))
                    )))));
                }
                else
                {
                    Object = new JObject(new JProperty(appStreamHeader, new JObject(
                    SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.ADPDCL),
                    new JProperty("Source", source.ToString()),
                    new JProperty("MULTIMODE", new JArray(
                        new JObject(new JProperty("seqno", seqNum.ToString())),
                        new JObject(
                        new JProperty("Channel_num", SampleSetSubtype),
                        new JProperty("Timestamp", timeStampAdpdcl),
                        new JProperty("Sample_num", temp_sample_count)
                        ),
                        from adpdcl_data in adpdcl_pair_list
                        select new JObject(
                                new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                                new JProperty("Adpddata_S", adpdcl_data.signal_Cl))
                    )))));
                }
            }

            catch (Exception ex)
            {
                // Any exception, such as a payload shorter than the widths require, is written to
                // the console, and null is returned. Static state updated before the failure,
                // including tick values and list entries, stays updated.
                Console.WriteLine(ex.Message);
            }

            return Object;
        }

        /// <summary>
        /// Performs substring tests in order, so the first match wins. A name matching none of the
        /// patterns gives 0, the same as PLOT_OFF. For example, a name containing SLOT_C gives 3.
        /// </summary>
        public static int GetSlot(string SlotName)
        {
            int result = 0;
            if (SlotName.Contains(strSlotNone))
            {
                result = 0;
            }
            else if (SlotName.Contains(strSlotA))
            {
                result = 1;
            }
            else if (SlotName.Contains(strSlotB))
            {
                result = 2;
            }
            else if (SlotName.Contains(strSlotC))
            {
                result = 3;
            }
            else if (SlotName.Contains(strSlotD))
            {
                result = 4;
            }
            else if (SlotName.Contains(strSlotE))
            {
                result = 5;
            }
            else if (SlotName.Contains(strSlotF))
            {
                result = 6;
            }
            else if (SlotName.Contains(strSlotG))
            {
                result = 7;
            }
            else if (SlotName.Contains(strSlotH))
            {
                result = 8;
            }
            else if (SlotName.Contains(strSlotI))
            {
                result = 9;
            }
            else if (SlotName.Contains(strSlotJ))
            {
                result = 10;
            }
            else if (SlotName.Contains(strSlotK))
            {
                result = 11;
            }
            else if (SlotName.Contains(strSlotL))
            {
                result = 12;
            }

            return result;
        }

         
        private static JProperty SerializeADPDCLUnitData(List<PacketStructureClass.AdpdCl_Pair> unitData_cl)
        {
            JProperty result = null;

            // A UnitData array is returned only when ECG logging is off and unitTypeECG is
            // non-zero. In every other case the property is still present, holding an empty
            // string, so the result is never null. Each element carries dark and signal, plus lit
            // when is_LitSupported is set.
            if (ParseM2M2headerClass.ECGLogged == 0)
            {
                if (ParseM2M2headerClass.unitTypeECG != 0)
                {
                    if (ParseM2M2headerClass.is_LitSupported)
                    {
                        result = new JProperty("UnitData",
                        new JArray(
                            from adpdcl_data in unitData_cl
                            select new JObject(
                                    new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                                    new JProperty("Adpddata_S", adpdcl_data.signal_Cl),
                            new JProperty("Adpddata_L", adpdcl_data.lit_Cl))));
                    }
                    else
                    {
                        result = new JProperty("UnitData",
                       new JArray(
                           from adpdcl_data in unitData_cl
                           select new JObject(
                                   new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                                   new JProperty("Adpddata_S", adpdcl_data.signal_Cl))));
                    }
                }
                else
                {
                    result = new JProperty("UnitData", "");
                }
            }
            else
            {
                result = new JProperty("UnitData", "");
            }
            return result;
        }       

        
        private static JProperty SerializeADPDCLFilteredData(List<PacketStructureClass.AdpdClFilter_Pair> filteredData_cl)
        {
            JProperty result = null;
            // Follows the same shape as SerializeADPDCLUnitData but is gated on filterTypePPG and
            // produces a property named FilteredData. It is never null either.
            if (ParseM2M2headerClass.ECGLogged == 0)
            {
                if (ParseM2M2headerClass.filterTypePPG != 0)
                {
                    if (ParseM2M2headerClass.is_LitSupported)
                    {
                        result = new JProperty("FilteredData",
                   new JArray(
                       from adpdcl_data in filteredData_cl
                       select new JObject(
                               new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                               new JProperty("Adpddata_S", adpdcl_data.signal_Cl),
                       new JProperty("Adpddata_L", adpdcl_data.lit_Cl))));
                    }
                    else
                    {
                        result = new JProperty("FilteredData",
                   new JArray(
                       from adpdcl_data in filteredData_cl
                       select new JObject(
                               new JProperty("Adpddata_D", adpdcl_data.dark_Cl),
                               new JProperty("Adpddata_S", adpdcl_data.signal_Cl))));
                    }
                
                }
                else
                {
                    result = new JProperty("FilteredData", "");
                }
            }
            else
            {
                result = new JProperty("FilteredData", "");
            }
            return result;
        }



        

        internal static JProperty SerializeQoffsetPacket(List<PacketStructureClass.EcgQoffset_Pair> ecgdataQoffset)
        {
            JProperty result = null;

            // Produces one object with a Qoffset value per list entry, in list order; an empty
            // list gives an empty array.
            result = new JProperty("QoffsetData", new JArray(from ecgData in ecgdataQoffset
                                                             select new JObject(new JProperty("Qoffset", ecgData.signalQoffset))));
            return result;
        }

    
        public static int Get_MultimodeSource(int sourceAddress)
        {
            int source = 1;
            try
            {
                // Maps addresses 0xB000 to 0xB00B to 1 to 12 in order. Any other address falls
                // through to the default and keeps the initial value 1.
                switch (sourceAddress)
                {
                    case 0xB000:
                        source = 1;
                        break;
                    case 0xB001:
                        source = 2;
                        break;
                    case 0xB002:
                        source = 3;
                        break;
                    case 0xB003:
                        source = 4;
                        break;
                    case 0xB004:
                        source = 5;
                        break;
                    case 0xB005:
                        source = 6;
                        break;
                    case 0xB006:
                        source = 7;
                        break;
                    case 0xB007:
                        source = 8;
                        break;
                    case 0xB008:
                        source = 9;
                        break;
                    case 0xB009:
                        source = 10;
                        break;
                    case 0xB00A:
                        source = 11;
                        break;
                    case 0xB00B:
                        source = 12;
                        break;

                    default: //Adding due to switch case default warning
                        break;

                }
            }
            catch (Exception e)

            {
                Console.WriteLine(e.Message);
            }
            return source;
        }
        /// <summary>
        /// To Get AppStama header based on source address
        /// </summary>
        /// <param name="sourceAddress"></param>
        /// <returns></returns>
        public static string Get_AppStream(int sourceAddress)
        {
            // In multi-slot view, sources 0 to 11 stand for Slot A to Slot L. The CSV writer
            // singleton's slot lists are checked in the order ECG, PPG, SPO2, so a slot listed
            // under several takes the first. A slot in none of them, or a source outside 0 to 11,
            // leaves the name empty. Outside multi-slot view every source gets ADPDCLAppStream.
            string headerName = "";
            Csv_writerClassMultimode obj_csv = Csv_writerClassMultimode.Instance;
            try
            {
                if (ParseM2M2headerClass.is_MultislotView)
                {
                    switch (sourceAddress)
                    {
                        case 0:
                            if (obj_csv.ECG_Slots.Contains("Slot A"))
                            {
                                headerName = "ECGAppStream";
                            }
                            else if (obj_csv.PPG_Slots.Contains("Slot A"))
                            {
                                headerName = "PPGAppStream";
                            }
                            else if (obj_csv.SPO2_Slots.Contains("Slot A"))
                            {
                                headerName = "SPO2AppStream";
                            }
                            break;
                        case 1:
                            if (obj_csv.ECG_Slots.Contains("Slot B"))
                            {
                                headerName = "ECGAppStream";
                            }
                            else if (obj_csv.PPG_Slots.Contains("Slot B"))
                            {
                                headerName = "PPGAppStream";
                            }
                            else if (obj_csv.SPO2_Slots.Contains("Slot B"))
                            {
                                headerName = "SPO2AppStream";
                            }
                            break;
                        case 2:
                            if (obj_csv.ECG_Slots.Contains("Slot C"))
                            {
                                headerName = "ECGAppStream";
                            }
                            else if (obj_csv.PPG_Slots.Contains("Slot C"))
                            {
                                headerName = "PPGAppStream";
                            }
                            else if (obj_csv.SPO2_Slots.Contains("Slot C"))
                            {
                                headerName = "SPO2AppStream";
                            }
                            break;
                        case 3:
                            if (obj_csv.ECG_Slots.Contains("Slot D"))
                            {
                                headerName = "ECGAppStream";
                            }
                            else if (obj_csv.PPG_Slots.Contains("Slot D"))
                            {
                                headerName = "PPGAppStream";
                            }
                            else if (obj_csv.SPO2_Slots.Contains("Slot D"))
                            {
                                headerName = "SPO2AppStream";
                            }
                            break;
                        case 4:
                            if (obj_csv.ECG_Slots.Contains("Slot E"))
                            {
                                headerName = "ECGAppStream";
                            }
                            else if (obj_csv.PPG_Slots.Contains("Slot E"))
                            {
                                headerName = "PPGAppStream";
                            }
                            else if (obj_csv.SPO2_Slots.Contains("Slot E"))
                            {
                                headerName = "SPO2AppStream";
                            }
                            break;
                        case 5:
                            if (obj_csv.ECG_Slots.Contains("Slot F"))
                            {
                                headerName = "ECGAppStream";
                            }
                            else if (obj_csv.PPG_Slots.Contains("Slot F"))
                            {
                                headerName = "PPGAppStream";
                            }
                            else if (obj_csv.SPO2_Slots.Contains("Slot F"))
                            {
                                headerName = "SPO2AppStream";
                            }
                            break;
                        case 6:
                            if (obj_csv.ECG_Slots.Contains("Slot G"))
                            {
                                headerName = "ECGAppStream";
                            }
                            else if (obj_csv.PPG_Slots.Contains("Slot G"))
                            {
                                headerName = "PPGAppStream";
                            }
                            else if (obj_csv.SPO2_Slots.Contains("Slot G"))
                            {
                                headerName = "SPO2AppStream";
                            }
                            break;
                        case 7:
                            if (obj_csv.ECG_Slots.Contains("Slot H"))
                            {
                                headerName = "ECGAppStream";
                            }
                            else if (obj_csv.PPG_Slots.Contains("Slot H"))
                            {
                                headerName = "PPGAppStream";
                            }
                            else if (obj_csv.SPO2_Slots.Contains("Slot H"))
                            {
                                headerName = "SPO2AppStream";
                            }
                            break;
                        case 8:
                            if (obj_csv.ECG_Slots.Contains("Slot I"))
                            {
                                headerName =  "ECGAppStream";
                            }
                            else if (obj_csv.PPG_Slots.Contains("Slot I")) 
                            { 
                                headerName =  "PPGAppStream"; 
                            }
                            else if (obj_csv.SPO2_Slots.Contains("Slot I"))
                            {
                                headerName = "SPO2AppStream";
                            }
                            break;
                        case 9:
                            if (obj_csv.ECG_Slots.Contains("Slot J"))
                            {
                                headerName =  "ECGAppStream";
                            }
                            else if (obj_csv.PPG_Slots.Contains("Slot J"))
                            {
                                headerName = "PPGAppStream"; 
                            }
                            else if (obj_csv.SPO2_Slots.Contains("Slot J"))
                            {
                                headerName = "SPO2AppStream";
                            }
                            break;
                        case 10:
                            if (obj_csv.ECG_Slots.Contains("Slot K"))
                            {
                                headerName = "ECGAppStream";
                            }
                            else if (obj_csv.PPG_Slots.Contains("Slot K"))
                            {
                                headerName = "PPGAppStream";
                            }
                            else if (obj_csv.SPO2_Slots.Contains("Slot K"))
                            {
                                headerName = "SPO2AppStream";
                            }
                            break;
                        case 11:
                            if (obj_csv.ECG_Slots.Contains("Slot L"))
                            {
                                headerName = "ECGAppStream";
                            }
                            else if (obj_csv.PPG_Slots.Contains("Slot L"))
                            {
                                headerName = "PPGAppStream";
                            }
                            else if (obj_csv.SPO2_Slots.Contains("Slot L"))
                            {
                                headerName = "SPO2AppStream";
                            }
                            break;

                        default://Adding due to switch case default warning
                            break;
                    }

                }
                else
                    headerName = "ADPDCLAppStream";
            }
            catch (Exception e)

            {
                // Errors such as a missing slot list are logged, and whatever name was set so far,
                // possibly empty, is returned.
                Console.WriteLine(e.Message);
            }
            return headerName;
        }

        //Logic to calculate sweep frequency in eclipse
        internal static double Calculate_SweepFrequency(byte gSweepIndex)
        {
            try
            {
                double data = 0;
                // The formula is frequency = start * 10^(index * log10(stop/start) / (points-1)).
                // With the defaults, index 0 gives 1000, 1 about 3760.6, 2 gives 14142.14, 3 about
                // 53182.96 and 4 gives 200000. The result is rounded to two decimals and also
                // written to the console.
                if (gSweepIndex != (byte)0xFF)
                {
                    data = sWEEPSTART * (Math.Pow(10, (gSweepIndex * (Math.Log10(sWEEPSTOP / sWEEPSTART)) / (sWEEPPOINTS - 1))));
                    data = Math.Round(data, 2);
                    Console.WriteLine(string.Empty + data);
                }
                else
                {
                    data = 50000; //For GND connect case
                }
                return data;
            }
            catch(Exception e)
            {
                Console.WriteLine("Exception in calculate sweep frequency = " + e);
            }
            // Reached only after an exception has been logged, so callers see 0 for a failed
            // calculation.
            return 0.0;
        }

        /// <summary>
        /// Decodes one synchronized packet into exactly four samples. As read, the payload holds a
        /// 32-bit ADPD tick count at 4 and a 32-bit ADXL tick count at 8. Three 2-byte ADPD tick
        /// increments follow at 12 and three ADXL increments at 18, then four 4-byte slot values at
        /// 24. After those come three blocks of four 2-byte values at 40, 48 and 56, which become
        /// x, y and z after 14-bit widening.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_SYNC_ADPD_AXL_Stream(M2M2Packet packet)
        {
            JObject Object = null;
            int i = 4;
            uint currTimestampAdpd = 0;
            uint currTimestampAdxl = 0;
            double[] tAdxl = new double[3];
            int[] slotB = new Int32[4];
            int[] slotA = new Int32[4];
            short[] SlotB = new short[4];
            short[] xData = new short[4];
            short[] yData = new short[4];
            int numSamples = 4;
            int m2m2packet_sizeadpd_axl = 3;
            double availble_timestampadpdvalue = 0; //2chnages
            uint currentAbsAdpd = 0;
            uint currentAbsAdxl = 0;
            double[] currtAdpd = new double[4]; //2chnages
            double[] tADXL = new double[4];//2chnages
            float Data=0;
            double? epochDeltaTime = 0;
            /* ADPD and ADXL Timestamp calculation */
            /* Assuming that only one freq paket of ADPD/ADXL will be received */
            List<SyncADPDADXLPair> syncadpdadxl_pair_list = new List<SyncADPDADXLPair>();

            // The loop uses fixed offsets and ends with i at 64, so it runs once and ends with a
            // break; bytes past offset 64 are not read.
            while (i < packet.Payload.Length)
            {
                currTimestampAdpd = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                currentAbsAdpd = ((currTimestampAdpd > DisassemblePacket.previouspsticksSyncAdpd) ?
                    (currTimestampAdpd - DisassemblePacket.previouspsticksSyncAdpd) : (DisassemblePacket.previouspsticksSyncAdpd - currTimestampAdpd));

                // A count lower than the previous one is treated as a restart, and the previous
                // count is added to the ADPD base, as in the multimode parser. ADPD and ADXL keep
                // separate bases and previous values, so a restart on one does not shift the
                // other.
                if (currTimestampAdpd < DisassemblePacket.previouspsticksSyncAdpd)
                {
                    DisassemblePacket.GPMDateTimeTicksSyncAdpd += DisassemblePacket.previouspsticksSyncAdpd;
                }
                availble_timestampadpdvalue = DisassemblePacket.GPMDateTimeTicksSyncAdpd + currTimestampAdpd;
                currtAdpd[0] = availble_timestampadpdvalue / DisassemblePacket.FreqFactor; //2chnages
                DisassemblePacket.previouspsticksSyncAdpd = currTimestampAdpd;

                currTimestampAdxl = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
                currentAbsAdxl = ((currTimestampAdxl > DisassemblePacket.previouspsticksSyncAdxl) ? 
                    (currTimestampAdxl - DisassemblePacket.previouspsticksSyncAdxl) : (DisassemblePacket.previouspsticksSyncAdxl - currTimestampAdxl));

                if (currTimestampAdxl < DisassemblePacket.previouspsticksSyncAdxl)
                {
                    DisassemblePacket.GPMDateTimeTicksSyncAdxl += DisassemblePacket.previouspsticksSyncAdxl;
                }
                availble_timestampadpdvalue = DisassemblePacket.GPMDateTimeTicksSyncAdxl + currTimestampAdxl;
                tADXL[0] = availble_timestampadpdvalue / DisassemblePacket.FreqFactor; //2chnages
                DisassemblePacket.previouspsticksSyncAdxl = currTimestampAdxl;

                // Timestamp slot adjustment
                epochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(currtAdpd[0]);
                // The ADPD delta is checked first. Only when it is not negative is epochDeltaTime
                // replaced by the ADXL delta, so the tap check further down sees the ADXL delta in
                // that case and the negative ADPD delta otherwise.
                if (epochDeltaTime < 0)
                {
                    ParseM2M2headerClass.isFilteredSamples = true;
                }
                else
                {
                    epochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(tADXL[0]);
                    if (epochDeltaTime < 0)
                    {
                        ParseM2M2headerClass.isFilteredSamples = true;
                    }
                    else
                    {
                        ParseM2M2headerClass.isFilteredSamples = false;
                    }
                }

                // before - 6 (4SlotB + 2SlotA)
                i = 12;
                // Each increment is added to the running count, giving the times of samples 2 to
                // 4. Example: a start of 1000 with increments 20, 20 and 20 gives 1020, 1040 and
                // 1060 ticks. If an addition wraps the unsigned count below the previous value,
                // the restart rule adds the previous count to the base.
                for (int j = 0; j < m2m2packet_sizeadpd_axl; j++)
                {
                    currTimestampAdpd += (uint)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
                    currentAbsAdpd = ((currTimestampAdpd > DisassemblePacket.previouspsticksSyncAdpd) ? (currTimestampAdpd - DisassemblePacket.previouspsticksSyncAdpd) : (DisassemblePacket.previouspsticksSyncAdpd - currTimestampAdpd));

                    if (currTimestampAdpd < DisassemblePacket.previouspsticksSyncAdpd)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdpd += DisassemblePacket.previouspsticksSyncAdpd;
                    }
                    availble_timestampadpdvalue = DisassemblePacket.GPMDateTimeTicksSyncAdpd + currTimestampAdpd;
                    currtAdpd[j + 1] = availble_timestampadpdvalue / DisassemblePacket.FreqFactor;//2chnages
                    DisassemblePacket.previouspsticksSyncAdpd = currTimestampAdpd;
                }

                // before - 16
                i = 18;
                // The ADXL increments follow the same cumulative scheme, using their own base and
                // previous value.
                for (int j = 0; j < m2m2packet_sizeadpd_axl; j++)
                {
                    currTimestampAdxl += (uint)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
                    currentAbsAdxl = ((currTimestampAdxl > DisassemblePacket.previouspsticksSyncAdxl) ? (currTimestampAdxl - DisassemblePacket.previouspsticksSyncAdxl) : (DisassemblePacket.previouspsticksSyncAdxl - currTimestampAdxl));

                    if (currTimestampAdxl < DisassemblePacket.previouspsticksSyncAdxl)
                    {
                        DisassemblePacket.GPMDateTimeTicksSyncAdxl += DisassemblePacket.previouspsticksSyncAdxl;
                    }
                    availble_timestampadpdvalue = DisassemblePacket.GPMDateTimeTicksSyncAdxl + currTimestampAdxl;
                    tADXL[j + 1] = availble_timestampadpdvalue / DisassemblePacket.FreqFactor; //2chnages
                    DisassemblePacket.previouspsticksSyncAdxl = currTimestampAdxl;
                }

                // Timestamp fflter filter
                if (ParseM2M2headerClass.filterTypePPG != 0)
                {
                    // The tap check runs only for a positive delta, so samples already flagged by
                    // a negative delta stay flagged. A delta of exactly 0 skips the check and
                    // leaves the flag false. When the check runs, the flag is set while
                    // filterTapPPG still exceeds filtertapCountPPG.
                    if (epochDeltaTime > 0)
                    {
                        if (ParseM2M2headerClass.filterTapPPG > ParseM2M2headerClass.filtertapCountPPG)
                        {
                            ParseM2M2headerClass.isFilteredSamples = true;
                        }
                        else
                        {
                            ParseM2M2headerClass.isFilteredSamples = false;
                        }
                    }
                }

                //before - 24
                i = 24;
                // Four 4-byte values fill slotB and are output as the slotB field of each sample.
                for (int j = 0; j < numSamples; j++)
                {
                    slotB[j] = (Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++], (int)packet.Payload[i++], (int)packet.Payload[i++]));
                }

                // before - 40
                i = 40;
                // The three blocks of 2-byte values use the same 14-bit widening as the ADXL
                // parser. The block at 40 is output as x, the one at 48 as y and the one at 56 as
                // z.
                for (int j = 0; j < numSamples; j++)
                {
                    SlotB[j] = (short)(Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]));
                    SlotB[j] = (short)((SlotB[j] & PRM_DATA_VALUE_MASK) | ((SlotB[j] & PRM_SIGN_EXTENSION_MASK) << 2));
                }
                for (int j = 0; j < numSamples; j++)
                {
                    xData[j] = (short)(Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]));
                    xData[j] = (short)((xData[j] & PRM_DATA_VALUE_MASK) | ((xData[j] & PRM_SIGN_EXTENSION_MASK) << 2));
                }
                // Only the last block is guarded. A payload too short for it logs the exception
                // and leaves the unread entries at 0, while a shortfall in any earlier block
                // throws out of the method.
                try
                {
                    for (int j = 0; j < numSamples; j++)
                    {
                        yData[j] = (short)(Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]));
                        yData[j] = (short)((yData[j] & PRM_DATA_VALUE_MASK) | ((yData[j] & PRM_SIGN_EXTENSION_MASK) << 2));
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Ex: " + e);
                }
                break;
            }

            int Avalue = 0;
            int Bvalue = 0;
            short x = 0;
            short y = 0;
            short z = 0;
            double timestampadpdvalue = 0;
            double timestampadxlvalue = 0;

            // Each of the four samples pairs an ADPD timestamp with the ADXL timestamp at the same
            // position. A payload of four bytes or fewer skips the loop above, and four samples
            // with zero timestamps and values are still emitted.
            for (int j = 0; j < numSamples; j++)
            {
                timestampadpdvalue = currtAdpd[j];
                timestampadxlvalue = tADXL[j];
                Avalue = slotA[j];
                Bvalue = slotB[j];
                x = SlotB[j];
                y = xData[j];
                z = yData[j];
                syncadpdadxl_pair_list.Add(new SyncADPDADXLPair(timestampadpdvalue, Bvalue, Avalue,
                    timestampadxlvalue, x, y, z));
            }

            try
            {
                // The SyncPPG array begins with the sequence number, followed by one object per
                // sample. A serialization error is logged and the method returns null.
                Object = new JObject(new JProperty("SyncPPGAppStream", new JObject(
                SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.SYNCPPG),
                new JProperty("SyncPPG", new JArray(
                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                    from l in syncadpdadxl_pair_list
                    select new JObject(
                        new JProperty("tsadpd", l.Tadpd),
                        new JProperty("slotB", l.SlotB),
                        new JProperty("FilteredData", l.SlotBFiltered),
                        new JProperty("tsadxl", l.Tadxl),
                    new JProperty("x", l.X),
                    new JProperty("y", l.Y),
                    new JProperty("z", l.Z)
                )
                )))));
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in sync ppg = " + e);
            }

            return Object;
        }

        /// <summary>
        /// Reads the tick count at 4, then six 2-byte values at 8 and ten 2-byte values at 20,
        /// which go to SerializeMtsData and SerializeSettingsData. Unlike the ADPD-based parsers,
        /// this one leaves isFilteredSamples alone.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_AGC_Stream(M2M2Packet packet)
        {
            JObject Object = null;
            int[] mtsdata = new int[6];
            int[] settingsdata = new int[10];

            int i = 4;
            uint currTimestampAgc = 0;
            double availble_timestampAGC = 0;
            uint currentAbsAGC = 0;
            currTimestampAgc = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
            currentAbsAGC = ((currTimestampAgc > DisassemblePacket.previouspsticksAgc) ? (currTimestampAgc - DisassemblePacket.previouspsticksAgc) : (DisassemblePacket.previouspsticksAgc - currTimestampAgc));

            // This restart rule differs from the ADPD streams: the base grows by 2^32 (4294967296)
            // only when the count dropped by more than 2^26 (67108864). Example: previous
            // 4294960000 and current 500 move the base by 2^32, so the absolute count continues at
            // base + 500. A step from 1000 down to 900 leaves the base unchanged.
            if ((currTimestampAgc < DisassemblePacket.previouspsticksAgc) && (currentAbsAGC > (67108864/*FIXED_16Q16_TO_FLOAT*/)))
            {
                DisassemblePacket.GPMDateTimeTicksAgc += (4294967296/*FIXED_32Q0_TO_FLOAT*/);
            }
            availble_timestampAGC = DisassemblePacket.GPMDateTimeTicksAgc + currTimestampAgc;
            double ts = availble_timestampAGC / DisassemblePacket.FreqFactor; //2chnages
            DisassemblePacket.previouspsticksAgc = currTimestampAgc;

            //before = 4(6of mts and 10 of settings data)
            for (int j = 0; j < mtsdata.Length; j++)
            {
                mtsdata[j] = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            }

            //before = 16
            for (int j = 0; j < settingsdata.Length; j++)
            {
                settingsdata[j] = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            }
            try
            {
                Object = new JObject(new JProperty("AGCAppStream", new JObject(
                    SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.AGC),
                        new JProperty("AGCInfo", new JObject(
                            new JProperty("seqno", packet.Seqno.ToString()),
                            new JProperty("ts", ts),
                            SerializeM2M2Packets.SerializeMtsData(mtsdata),
                            SerializeM2M2Packets.SerializeSettingsData(settingsdata))
                       ))));
            }

            catch (Exception e)
            {
                Console.WriteLine("Exception in AGC parsing = " + e);
            }
            return Object;
        }

        /// <summary>
        /// As read, the payload holds the tick count at 4, then 2-byte library state, heart rate,
        /// confidence, HR type and RR at 8, 10, 12, 14 and 16. Every byte from 18 to the end is
        /// output as hyphen-separated hex in dbginfo. Heart rate and confidence go through the
        /// Utils fixed-point conversions and are written as strings with two decimals; confidence
        /// is multiplied by 100 first.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_PPG_Stream(M2M2Packet packet)
        {
            JObject Object = null;
            int i = 4;
            uint currTimestampPpg = 0;
            double availble_timestampppgvalue = 0;
            uint currentAbsPpg = 0;
            double? epochDeltaTime = 0;

            currTimestampPpg = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
            // The PPG and SPO2 parsers share previouspsticksPpg and GPMDateTimeTicksPpg, so a
            // packet of either stream affects the other's restart check. A lower count adds the
            // previous count to the base, as in the multimode parser.
            if (currTimestampPpg < DisassemblePacket.previouspsticksPpg)
            {
                DisassemblePacket.GPMDateTimeTicksPpg += DisassemblePacket.previouspsticksPpg;
            }
            availble_timestampppgvalue = DisassemblePacket.GPMDateTimeTicksPpg + currTimestampPpg;
            double ts = availble_timestampppgvalue / DisassemblePacket.FreqFactor;//2chnages
            epochDeltaTime= ParseM2M2headerClass.GetEpochDeltaTime(ts);
            if (epochDeltaTime < 0)
            {
                ParseM2M2headerClass.isFilteredSamples = true;
            }
            else
            {
                ParseM2M2headerClass.isFilteredSamples = false;
            }
            DisassemblePacket.previouspsticksPpg = currTimestampPpg;

            int libState, hr, confidence, hrType, rr;
            string hrString, confidenceString;
            float hrFloat, confidenceFloat;
            libState = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);

            hr = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            hrFloat = Utils.FIXED16Q4_TO_FLOAT(hr);
            hrString = hrFloat.ToString("F2");

            confidence = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            confidenceFloat = 100 * Utils.FIXED16Q10_TO_FLOAT(confidence);
            confidenceString = confidenceFloat.ToString("F2");

            hrType = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            rr = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            // BitConverter.ToString renders each byte as two uppercase hex digits separated by
            // hyphens, for example 01-A0-FF.
            string debugInfo = BitConverter.ToString(packet.Payload, i);


            Object = new JObject(new JProperty("PPGDebugStream", new JObject(
                SerializeM2M2Packets.SerializeRawPacket(packet, true, App_Stream.PPG),
                new JProperty("SyncPPG", new object[] {
                    new JObject(
                        new JProperty("seqno", packet.Seqno.ToString())),
                    new JObject(
                        new JProperty("ts", ts),
                        new JProperty("libstate", libState),
                        new JProperty("hr", hrString),
                        new JProperty("confidence", confidenceString),
                        new JProperty("hrtype", hrType),
                        new JProperty("rr", rr),
                        new JProperty("dbginfo", debugInfo)
                    )
                }))));
            return Object;
        }

        /// <summary>
        /// As read, the payload holds the tick count at 4 and 2-byte library state, heart rate and
        /// SpO2 at 8, 10 and 12. The ten bytes from 14 are output as hex text, and an 8-byte double
        /// at offset 34 becomes rr. A payload shorter than 42 bytes makes Array.Copy throw, and
        /// nothing here catches it.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_SPO2_Stream(M2M2Packet packet)
        {
            JObject Object = null;
            int i = 4;
            uint currTimestampPpg = 0;
            double availble_timestampppgvalue = 0;
            uint currentAbsPpg = 0;
            double? epochDeltaTime = 0;

            currTimestampPpg = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
            // This uses the same shared PPG base and previous value as the PPG parser, with the
            // restart rule of the multimode parser.
            if (currTimestampPpg < DisassemblePacket.previouspsticksPpg)
            {
                DisassemblePacket.GPMDateTimeTicksPpg += DisassemblePacket.previouspsticksPpg;
            }
            availble_timestampppgvalue = DisassemblePacket.GPMDateTimeTicksPpg + currTimestampPpg;
            double ts = availble_timestampppgvalue / DisassemblePacket.FreqFactor; //2chnages
            epochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(ts);
            if (epochDeltaTime < 0)
            {
                ParseM2M2headerClass.isFilteredSamples = true;
            }
            else
            {
                ParseM2M2headerClass.isFilteredSamples = false;
            }
            DisassemblePacket.previouspsticksPpg = currTimestampPpg;

            int libState, hr, spo2;
            string debugInfo;
            libState = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            hr = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            spo2 = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            debugInfo = BitConverter.ToString(packet.Payload, i, 10);
            int bufferEndIndex = 34;
            byte[] byteArray = new byte[8];
            Array.Copy(packet.Payload, bufferEndIndex, byteArray, 0, 8);
            double rr = ConvertByteArrayToDouble(byteArray);

            Object = new JObject(new JProperty("SPO2DebugStream", new JObject(
                SerializeM2M2Packets.SerializeRawPacket(packet,true, App_Stream.PPG),
                new JProperty("DebugStream", new object[] {
                    new JObject(
                        new JProperty("seqno", packet.Seqno.ToString())),
                    new JObject(
                        new JProperty("ts", ts),
                        new JProperty("libstate", libState),
                        new JProperty("hr", hr),
                        new JProperty("spo2", spo2),
                        new JProperty("rr", rr),
                        new JProperty("dbginfo", debugInfo)
                    )
                }))));
            return Object;
        }

        /// <summary>
        /// As read, the payload holds a type byte at 4, which becomes its enum name (null when the
        /// value is not a defined member). The 32-bit tick count sits at 5 to 8 and the first x, y
        /// and z at 9 to 14. Repeated 8-byte groups follow, each a 2-byte tick increment followed
        /// by x, y and z. The filter flag is set from the first sample's time only.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_ADXL_Stream(M2M2Packet packet)
        {
            JObject Object = null;
            i = 4;
            previousTimestamp = 0;
            currPsticks = 0;
            currentAbsAdxl = 0;
            initialTs = 0;
            ts = 0;
            double? epochDeltaTime = 0;
            string Info = Enum.GetName(typeof(RALDAREN_MAIL_SENSOR_ADXL_RAW_DATA_TYPES_ENUM_t), packet.Payload[i++]);

            List<ADXLPair> adxl_pair_list = new List<ADXLPair>();
            currPsticks = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
            if (currPsticks < DisassemblePacket.previouspsticksAdxl)
            {
                DisassemblePacket.GPMDateTimeTicksAdxl += DisassemblePacket.previouspsticksAdxl;
            }
            previousTimestamp = DisassemblePacket.GPMDateTimeTicksAdxl + currPsticks;
            initialTs = previousTimestamp / DisassemblePacket.FreqFactor;
            epochDeltaTime = ParseM2M2headerClass.GetEpochDeltaTime(initialTs);
            if (epochDeltaTime < 0)
            {
                ParseM2M2headerClass.isFilteredSamples = true;
            }
            else
            {
                ParseM2M2headerClass.isFilteredSamples = false;
            }
            DisassemblePacket.previouspsticksAdxl = currPsticks;

            short x = (short)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            short y = (short)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            short z = (short)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);

            x = (short)((x & PRM_DATA_VALUE_MASK) | ((x & PRM_SIGN_EXTENSION_MASK) << 2)); // Sign Extension - x
            y = (short)((y & PRM_DATA_VALUE_MASK) | ((y & PRM_SIGN_EXTENSION_MASK) << 2)); // Sign Extension - y
            z = (short)((z & PRM_DATA_VALUE_MASK) | ((z & PRM_SIGN_EXTENSION_MASK) << 2)); // Sign Extension - z

            // Each group advances the running tick count. With 5000 ticks at the start and
            // increments of 40, samples get 5040, 5080 and so on before division by FreqFactor.
            // The loop expects whole groups; a partial group at the end reads past the payload and
            // throws.
            while (i < packet.Payload.Length)
            {
                currPsticks += (uint)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
                if (currPsticks < DisassemblePacket.previouspsticksAdxl)
                {
                    DisassemblePacket.GPMDateTimeTicksAdxl += DisassemblePacket.previouspsticksAdxl;
                }
                previousTimestamp = DisassemblePacket.GPMDateTimeTicksAdxl + currPsticks; //2chnages
                ts = previousTimestamp / DisassemblePacket.FreqFactor;
                DisassemblePacket.previouspsticksAdxl = currPsticks;

                short xVal = (short)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
                short yVal = (short)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
                short zVal = (short)Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
                xVal = (short)((xVal & PRM_DATA_VALUE_MASK) | ((xVal & PRM_SIGN_EXTENSION_MASK) << 2)); // Sign Extension - x
                yVal = (short)((yVal & PRM_DATA_VALUE_MASK) | ((yVal & PRM_SIGN_EXTENSION_MASK) << 2)); // Sign Extension - y
                zVal = (short)((zVal & PRM_DATA_VALUE_MASK) | ((zVal & PRM_SIGN_EXTENSION_MASK) << 2)); // Sign Extension - z
                adxl_pair_list.Add(new ADXLPair(ts, xVal, yVal, zVal));
            }

            // The accel array begins with the sequence number, then the first sample with the
            // initial timestamp, then one object per later group.
            Object = new JObject(new JProperty("ADXLAppStream", new JObject(
                SerializeM2M2Packets.SerializeRawPacket(packet, true,App_Stream.ADXL),
                new JProperty("Info", Info),
                new JProperty("accel", new JArray(
                    new JObject(new JProperty("seqno", packet.Seqno.ToString())),
                    new JObject(
                        new JProperty("ts", initialTs),
                        new JProperty("x", x),
                        new JProperty("y", y),
                        new JProperty("z", z)),
                        from l in adxl_pair_list
                        select new JObject(
                                new JProperty("ts", l.Timestamp),
                                new JProperty("x", l.X),
                                new JProperty("y", l.Y),
                                new JProperty("z", l.Z))
                    ))
            )));
            return Object;
        }

        /// <summary>
        /// As read, the payload holds a 4-byte step count at 4, a 2-byte algorithm state at 8 and
        /// the 32-bit tick count at 10. Ticks use the same 2^26 restart threshold as the AGC
        /// parser, with the pedometer's own base.
        /// </summary>
        internal static JObject Parse_PED(M2M2Packet packet)
        {
            JObject Object = null;
            int i = 4;
            uint currTimestampPed = 0;
            double availble_timestampADPvalue = 0;
            uint currentAbsPed = 0;

            int steps;
            int algState;

            steps = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++],
                (int)packet.Payload[i++], (int)packet.Payload[i++]);
            algState = Utils.Assemble_int((int)packet.Payload[i++]
                , (int)packet.Payload[i++]);
            currTimestampPed = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++],
                packet.Payload[i++], packet.Payload[i++]);
            currentAbsPed = ((currTimestampPed > DisassemblePacket.previouspsticksPed)
            ? (currTimestampPed - DisassemblePacket.previouspsticksPed) : (DisassemblePacket.previouspsticksPed - currTimestampPed));

            if ((currTimestampPed < DisassemblePacket.previouspsticksPed) && (currentAbsPed > (uint)(67108864)))//*FIXED_16Q16_TO_FLOAT*
            {
                DisassemblePacket.GPMDateTimeTicksPedo += 4294967296;//*FIXED_32Q0_TO_FLOAT*
            }
            availble_timestampADPvalue = DisassemblePacket.GPMDateTimeTicksPedo + currTimestampPed;
            double ts = availble_timestampADPvalue / DisassemblePacket.FreqFactor;//2chnages
            DisassemblePacket.previouspsticksPed = currTimestampPed;

            Object = new JObject(new JProperty("PedometerStream", new JObject(
                                SerializeM2M2Packets.SerializeRawPacket(packet,true, App_Stream.PEDOMETER),
                                new JProperty("seqno", packet.Seqno.ToString()),
                                new JProperty("ts", ts),
                                new JProperty("Steps", steps),
                                new JProperty("AlgorithmStatus", algState))));
            return Object;
        }

        /// <summary>
        /// Reads from offset 2, earlier than the other parsers: the tick count at 2 to 5, two
        /// status bytes at 6 and 7, and two 2-byte values at 8 and 10. The timestamp divides by
        /// BatFreqFactor and multiplies by 1000. Restart handling is the 2^26-threshold rule with a
        /// battery base of its own.
        /// </summary>
        internal static JObject Parse_BAT(M2M2Packet packet)
        {
            double temp = 0;
            uint currTimestampBat = 0;
            JObject Object = null;

            int i = 2;
            uint currentAbsBat = 0;
            currTimestampBat = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
            currentAbsBat = ((currTimestampBat > DisassemblePacket.previouspsticksBat) ? (currTimestampBat - DisassemblePacket.previouspsticksBat) : (DisassemblePacket.previouspsticksBat - currTimestampBat));

            if ((currTimestampBat < DisassemblePacket.previouspsticksBat) && (currentAbsBat > (67108864/*FIXED_16Q16_TO_FLOAT*/)))
            {
                DisassemblePacket.GPMDateTimeTicksBat += (4294967296/*FIXED_32Q0_TO_FLOAT*/);
            }
            temp = DisassemblePacket.GPMDateTimeTicksBat + currTimestampBat;
            double timestamp = temp / DisassemblePacket.BatFreqFactor * 1000;
            DisassemblePacket.previouspsticksBat = currTimestampBat;

            int MEStatus1 = Utils.Assemble_int((int)packet.Payload[i++]);
            int MEStatus2 = Utils.Assemble_int((int)packet.Payload[i++]);

            int vBat = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);

            int vAdp = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            string statusString = string.Empty;
            // Only values 0 to 5 get a name; any other first status byte leaves statusString
            // empty.
            switch (MEStatus1)
            {
                case 0: statusString = "STATE_NOT_AVAIL"; break;
                case 1: statusString = "STATE_NOT_CHARGING"; break;
                case 2: statusString = "STATE_CHARGING"; break;
                case 3: statusString = "STATE_COMPLETE"; break;
                case 4: statusString = "STATE_DETECTION"; break;
                case 5: statusString = "STATE_CHARGE_ERR"; break;
            }
            // In the output, the second status byte appears as Bat, the first 2-byte value as Volt
            // and the second as Temp.
            Object = new JObject(new JProperty("ADPStream", new JObject(
                SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                new JProperty("status1", statusString),
                new JProperty("Bat", MEStatus2),
                new JProperty("Volt", vBat),
                new JProperty("Temp", vAdp),
                new JProperty("Timestamp", timestamp))
                    ));

            return Object;
        }

        /// <summary>
        /// Reads the tick count at 4, then two 2-byte ADC readings at 8 and 10; each reading is
        /// output raw and after Utils.Adc2Celsius. Restart handling is the 2^26-threshold rule with
        /// a temperature base of its own.
        /// </summary>
        internal static JObject Parse_TEMP(M2M2Packet packet)
        {
            JObject Object = null;
            double temp = 0;
            uint currTimestampNtcA = 0;
            int i = 4;
            uint currentAbsNTCA = 0;
            currTimestampNtcA = Utils.Assemble_unsignedint(packet.Payload[i++], packet.Payload[i++], packet.Payload[i++], packet.Payload[i++]);
            currentAbsNTCA = ((currTimestampNtcA > DisassemblePacket.previouspsticksTemp) ? (currTimestampNtcA - DisassemblePacket.previouspsticksTemp) : (DisassemblePacket.previouspsticksTemp - currTimestampNtcA));

            if ((currTimestampNtcA < DisassemblePacket.previouspsticksTemp) && (currentAbsNTCA > (67108864/*FIXED_16Q16_TO_FLOAT*/)))
            {
                DisassemblePacket.GPMDateTimeTicksTemp += (4294967296/*FIXED_32Q0_TO_FLOAT*/);
            }
            temp = DisassemblePacket.GPMDateTimeTicksTemp + currTimestampNtcA;
            double timestamp = temp / DisassemblePacket.FreqFactor;
            DisassemblePacket.previouspsticksTemp = currTimestampNtcA;

            int temp1 = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            float ntc1 = Utils.Adc2Celsius(temp1);
            int temp2 = Utils.Assemble_int((int)packet.Payload[i++], (int)packet.Payload[i++]);
            float ntc2 = Utils.Adc2Celsius(temp2);

            try
            {
                Object = new JObject(
                    new JProperty("TemperatureStream", new JObject(
                        SerializeM2M2Packets.SerializeRawPacket(packet,true, App_Stream.TEMPERATURE),
                        new JProperty("seqno", packet.Seqno.ToString()),
                        new JProperty("ts", timestamp),
                        new JProperty("nTC1", temp1),
                        new JProperty("NTC1C", ntc1),
                        new JProperty("nTC2", temp2),
                        new JProperty("NTC2C", ntc2)))
                        );
            }
            catch(Exception e)
            {
                Console.WriteLine("exception in temp = " + e);
            }


            return Object;
        }

        /// <summary>
        /// The reference heart rate is the 2-byte value at offsets 2 and 3. The output carries the
        /// raw base GPMDateTimeTicksRef as _TimeStamp, not divided by a frequency factor. When
        /// Serialize_HRInfo returns null, the method returns null and sets
        /// M2M2Packet.isTimestampInvalid; otherwise it clears that flag.
        /// </summary>
        internal static JObject Parse_REF_HR(M2M2Packet packet)
        {
            JObject Object = null;
            int ref_HR = Utils.Assemble_int((int)packet.Payload[2], (int)packet.Payload[3]);

            JProperty jProperty = SerializeM2M2Packets.Serialize_HRInfo(packet);
            if (jProperty != null)
            {
                M2M2Packet.isTimestampInvalid = false;
                Object = new JObject(new JProperty("ReferenceHR",
                                    new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                    new JProperty("Ref_HR", ref_HR), jProperty,
                                    new JProperty("_TimeStamp", DisassemblePacket.GPMDateTimeTicksRef))));
            }
            else
            {
                Object = null;
                //Record Timestamp only(This JSON will be empty)
                M2M2Packet.isTimestampInvalid = true;
            }
            return Object;
        }
        /// <summary>
        /// As read, the payload holds a little-endian 32-bit tick count at 2 to 5, a source number
        /// byte at 6, then five little-endian 16-bit words at 7, 9, 11, 13 and 15. The source
        /// number is output as seqno, and four of the words are output as hex.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_INTSTATUS(M2M2Packet packet)
        {
            JObject Object = null;
            int i = 2;
            int index = 0;
            double timestampadpdvalue = 0;

            // The bytes are combined least significant first; for example 01 02 03 04 gives
            // 0x04030201, which is 67305985. The mask after each shift strips the sign bits that
            // an int shift produces when the top byte has its high bit set.
            double prevTimestampAdpdCL = (long)(packet.Payload[i++]) & 0xFF |
                   (long)(packet.Payload[i++] << 8) & 0xFF00 |
                   (long)(packet.Payload[i++] << 16) & 0xFF0000 |
                   (long)(packet.Payload[i++] << 24) & 0xFF000000;

            double INTSTATUS_SOURCE_NUM = (double)(packet.Payload[i++]);
            double INTSTATUS_WORD0 = (double)((packet.Payload[i++] & 0xFF) | (packet.Payload[i++] << 8));
            double INTSTATUS_LVL0 = (double)((packet.Payload[i++] & 0xFF) | (packet.Payload[i++] << 8));
            double INTSTATUS_LVL1 = (double)((packet.Payload[i++] & 0xFF) | (packet.Payload[i++] << 8));
            double INTSTATUS_TIMESTAMP_0 = (double)((packet.Payload[i++] & 0xFF) | (packet.Payload[i++] << 8));
            double INTSTATUS_TIMESTAMP_1 = (double)((packet.Payload[i++] & 0xFF) | (packet.Payload[i++] << 8));

            string convertedSeqno = string.Format("{0}", Convert.ToInt32(INTSTATUS_SOURCE_NUM));
            string convertINTSTATUS_WORD0 = ToHex(INTSTATUS_WORD0);
            string convertINTSTATUS_LVL0 = ToHex(INTSTATUS_LVL0);
            string convertINTSTATUS_LVL1 = ToHex(INTSTATUS_LVL1);
            string convertINTSTATUS_TIMESTAMP2 = ToHex(INTSTATUS_TIMESTAMP_0);
            string convertINTSTATUS_TIMESTAMP1 = ToHex(INTSTATUS_TIMESTAMP_1);

            // This uses the multimode base GPMDateTimeTicksAdpdcl but neither runs a restart check
            // nor stores the count, so it relies on the multimode parser keeping that base
            // current.
            timestampadpdvalue = DisassemblePacket.GPMDateTimeTicksAdpdcl + prevTimestampAdpdCL;
            timestampadpdvalue = (timestampadpdvalue / DisassemblePacket.FreqFactor);

            Object = new JObject(new JProperty("InterruptStatus", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                                new JProperty("Timestamp", timestampadpdvalue),
                                                new JProperty("seqno", convertedSeqno),
                                                new JProperty("lvl0", convertINTSTATUS_LVL0),
                                                new JProperty("lvl1", convertINTSTATUS_LVL1),
                                                new JProperty("ts1", convertINTSTATUS_TIMESTAMP2),
                                                new JProperty("ts2", convertINTSTATUS_TIMESTAMP1))));

            return Object;
        }
        /// <summary>
        /// Rounds to int and prints at least four uppercase hex digits: 255 gives 0x00FF, and 74565
        /// gives 0x12345.
        /// </summary>
        public static string ToHex(double value)
        {
            return string.Format("0x{0:X4}", Convert.ToInt32(value));
        }
        /// <summary>
        /// Reads the first eight bytes in the machine's byte order, as BitConverter.IsLittleEndian
        /// reports. An array shorter than eight bytes throws ArgumentException.
        /// </summary>
        public static double ConvertByteArrayToDouble(byte[] byteArray)
        {
            return BitConverter.ToDouble(byteArray, 0);
        }
    }
}
