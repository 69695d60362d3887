/*
 * Holds the shared static state of ParseSensorStreamClass: tick and timestamp counters, an epoch
 * base, offset tables, scalar per-sample values, and many public lists of doubles grouped by slot,
 * channel and a D, S or L prefix. Every field is static, so the class and any outside code that
 * reads the public members share one copy for the life of the process. Values left by one parse
 * stay in place for the next unless code reassigns them. Lists start empty and scalars start at
 * zero. The nested MathList type pairs a slot number with per-channel lists, and mathOpr_Lst
 * collects those records.
 */
using System.Collections.Generic;

namespace LogHandlerSpO2
{
    partial class ParseSensorStreamClass
    {
        /// <summary>
        /// These previous-tick values are uint and start at zero, so in an unchecked context
        /// subtraction on them wraps around instead of going negative.
        /// </summary>
        static uint previouspsticksBcm = 0;
        static uint previouspsticksBiaAlgo = 0;
        /// <summary>
        /// Starts at 4 rather than 0, and because it is static it keeps whatever value it was last
        /// given across calls.
        /// </summary>
        static int i = 4;
        /// <summary>
        /// Nullable and public, so callers can replace it or set it to null, and readers must
        /// handle the null case. A double holds this integer exactly because it is far below 2^53.
        /// </summary>
        public static double? epochTS = 946684800000;
        static double previousTimestamp = 0;
        /// <summary>
        /// currPsticks and currentAbsAdxl begin at zero, the same baseline as the previous-tick
        /// fields above.
        /// </summary>
        static uint currPsticks = 0;
        static uint currentAbsAdxl = 0;

        /// <summary>
        /// initialTs and ts both start at zero and, being static, carry over from one stream to the
        /// next unless reassigned.
        /// </summary>
        static double initialTs = 0;
        static double ts = 0;

        /// <summary>
        /// readonly fixes only the array reference, and code in the class can still change the four
        /// elements. Indexes 0 to 3 are valid; index 4 throws IndexOutOfRangeException.
        /// </summary>
        readonly static int[] qOffsetLength = { 58, 56, 60, 52 };

        /// <summary>
        /// This table has one element, so only index 0 is valid.
        /// </summary>
        readonly static int[] qOffsetLengthADPDCL = { 46 };
        /// <summary>
        /// These public lists are mutable, so outside code can add to, clear or replace them.
        /// Anything still holding an old reference keeps the old list after a replacement.
        /// </summary>
        public static List<double> listA_ADPDSum = new List<double>();
        public static List<double> listB_ADPDSum = new List<double>();

        /// <summary>
        /// Four numbered A lists, matched by four B lists below, each separate from the A and B sum
        /// lists.
        /// </summary>
        public static List<double> listA_ADPD1 = new List<double>();
        public static List<double> listA_ADPD2 = new List<double>();
        public static List<double> listA_ADPD3 = new List<double>();
        public static List<double> listA_ADPD4 = new List<double>();

        public static List<double> listB_ADPD1 = new List<double>();
        public static List<double> listB_ADPD2 = new List<double>();
        public static List<double> listB_ADPD3 = new List<double>();
        public static List<double> listB_ADPD4 = new List<double>();

        #region ADPDCL List
        /// <summary>
        /// For each slot S1 to S12 and channel CH1 or CH2 there is one D, one S and one L list, 72
        /// in all. An empty collection initializer creates the same empty list as a plain
        /// constructor call.
        /// </summary>
        public static List<double> listADPDCL_D_S1_CH1 = new List<double> { };
        public static List<double> listADPDCL_S_S1_CH1 = new List<double> { };
        public static List<double> listADPDCL_L_S1_CH1 = new List<double> { };

        public static List<double> listADPDCL_D_S2_CH1 = new List<double> { };
        public static List<double> listADPDCL_S_S2_CH1 = new List<double> { };
        public static List<double> listADPDCL_L_S2_CH1 = new List<double> { };

        public static List<double> listADPDCL_D_S1_CH2 = new List<double> { };
        public static List<double> listADPDCL_S_S1_CH2 = new List<double> { };
        public static List<double> listADPDCL_L_S1_CH2 = new List<double> { };

        public static List<double> listADPDCL_D_S2_CH2 = new List<double> { };
        public static List<double> listADPDCL_S_S2_CH2 = new List<double> { };
        public static List<double> listADPDCL_L_S2_CH2 = new List<double> { };


        /// <summary>
        /// Slots 3 to 12 use the new List&lt;double&gt;() { } form, which behaves the same as the
        /// form above.
        /// </summary>
        public static List<double> listADPDCL_D_S3_CH1 = new List<double>() { };
        public static List<double> listADPDCL_S_S3_CH1 = new List<double>() { };
        public static List<double> listADPDCL_L_S3_CH1 = new List<double>() { };

        public static List<double> listADPDCL_D_S4_CH1 = new List<double>() { };
        public static List<double> listADPDCL_S_S4_CH1 = new List<double>() { };
        public static List<double> listADPDCL_L_S4_CH1 = new List<double>() { };

        public static List<double> listADPDCL_D_S3_CH2 = new List<double>() { };
        public static List<double> listADPDCL_S_S3_CH2 = new List<double>() { };
        public static List<double> listADPDCL_L_S3_CH2 = new List<double>() { };

        public static List<double> listADPDCL_D_S4_CH2 = new List<double>() { };
        public static List<double> listADPDCL_S_S4_CH2 = new List<double>() { };
        public static List<double> listADPDCL_L_S4_CH2 = new List<double>() { };


        public static List<double> listADPDCL_D_S5_CH1 = new List<double>() { };
        public static List<double> listADPDCL_S_S5_CH1 = new List<double>() { };
        public static List<double> listADPDCL_L_S5_CH1 = new List<double>() { };

        public static List<double> listADPDCL_D_S6_CH1 = new List<double>() { };
        public static List<double> listADPDCL_S_S6_CH1 = new List<double>() { };
        public static List<double> listADPDCL_L_S6_CH1 = new List<double>() { };

        public static List<double> listADPDCL_D_S5_CH2 = new List<double>() { };
        public static List<double> listADPDCL_S_S5_CH2 = new List<double>() { };
        public static List<double> listADPDCL_L_S5_CH2 = new List<double>() { };

        public static List<double> listADPDCL_D_S6_CH2 = new List<double>() { };
        public static List<double> listADPDCL_S_S6_CH2 = new List<double>() { };
        public static List<double> listADPDCL_L_S6_CH2 = new List<double>() { };


        public static List<double> listADPDCL_D_S7_CH1 = new List<double>() { };
        public static List<double> listADPDCL_S_S7_CH1 = new List<double>() { };
        public static List<double> listADPDCL_L_S7_CH1 = new List<double>() { };

        public static List<double> listADPDCL_D_S8_CH1 = new List<double>() { };
        public static List<double> listADPDCL_S_S8_CH1 = new List<double>() { };
        public static List<double> listADPDCL_L_S8_CH1 = new List<double>() { };

        public static List<double> listADPDCL_D_S7_CH2 = new List<double>() { };
        public static List<double> listADPDCL_S_S7_CH2 = new List<double>() { };
        public static List<double> listADPDCL_L_S7_CH2 = new List<double>() { };

        public static List<double> listADPDCL_D_S8_CH2 = new List<double>() { };
        public static List<double> listADPDCL_S_S8_CH2 = new List<double>() { };
        public static List<double> listADPDCL_L_S8_CH2 = new List<double>() { };


        public static List<double> listADPDCL_D_S9_CH1 = new List<double>() { };
        public static List<double> listADPDCL_S_S9_CH1 = new List<double>() { };
        public static List<double> listADPDCL_L_S9_CH1 = new List<double>() { };

        public static List<double> listADPDCL_D_S10_CH1 = new List<double>() { };
        public static List<double> listADPDCL_S_S10_CH1 = new List<double>() { };
        public static List<double> listADPDCL_L_S10_CH1 = new List<double>() { };

        public static List<double> listADPDCL_D_S9_CH2 = new List<double>() { };
        public static List<double> listADPDCL_S_S9_CH2 = new List<double>() { };
        public static List<double> listADPDCL_L_S9_CH2 = new List<double>() { };

        public static List<double> listADPDCL_D_S10_CH2 = new List<double>() { };
        public static List<double> listADPDCL_S_S10_CH2 = new List<double>() { };
        public static List<double> listADPDCL_L_S10_CH2 = new List<double>() { };



        public static List<double> listADPDCL_D_S11_CH1 = new List<double>() { };
        public static List<double> listADPDCL_S_S11_CH1 = new List<double>() { };
        public static List<double> listADPDCL_L_S11_CH1 = new List<double>() { };

        public static List<double> listADPDCL_D_S12_CH1 = new List<double>() { };
        public static List<double> listADPDCL_S_S12_CH1 = new List<double>() { };
        public static List<double> listADPDCL_L_S12_CH1 = new List<double>() { };

        public static List<double> listADPDCL_D_S11_CH2 = new List<double>() { };
        public static List<double> listADPDCL_S_S11_CH2 = new List<double>() { };
        public static List<double> listADPDCL_L_S11_CH2 = new List<double>() { };

        public static List<double> listADPDCL_D_S12_CH2 = new List<double>() { };
        public static List<double> listADPDCL_S_S12_CH2 = new List<double>() { };
        public static List<double> listADPDCL_L_S12_CH2 = new List<double>() { };

        /// <summary>
        /// This ECG list stands alone, with no D or L counterpart and no CH2 list.
        /// </summary>
        public static List<double> listECG_S_CH1 = new List<double>() { };

        //ADPDP1
        public static List<double> listADPDCL_D_P1_CH1 = new List<double>() { };
        /// <summary>
        /// The P1 and P2 sets follow the same D, S, L and CH1, CH2 pattern as the slot lists,
        /// adding 12 more lists.
        /// </summary>
        public static List<double> listADPDCL_S_P1_CH1 = new List<double>() { };
        public static List<double> listADPDCL_L_P1_CH1 = new List<double>() { };

        public static List<double> listADPDCL_D_P1_CH2 = new List<double>() { };
        public static List<double> listADPDCL_S_P1_CH2 = new List<double>() { };
        public static List<double> listADPDCL_L_P1_CH2 = new List<double>() { };

        //ADPDP2
        public static List<double> listADPDCL_D_P2_CH1 = new List<double>() { };
        public static List<double> listADPDCL_S_P2_CH1 = new List<double>() { };
        public static List<double> listADPDCL_L_P2_CH1 = new List<double>() { };

        public static List<double> listADPDCL_D_P2_CH2 = new List<double>() { };
        public static List<double> listADPDCL_S_P2_CH2 = new List<double>() { };
        public static List<double> listADPDCL_L_P2_CH2 = new List<double>() { };


        #endregion




        /// <summary>
        /// Both strings start as empty rather than null, so reading their Length or calling methods
        /// on them does not throw until something assigns null.
        /// </summary>
        public static string Info1 = "";

        public static string Info2 = "";
        /// <summary>
        /// Source1 and Source2 start at zero, and isSourceCheck starts true.
        /// </summary>
        public static int Source1 = 0;
        public static int Source2 = 0;
        public static bool isSourceCheck = true;


        /// <summary>
        /// These lists are separate objects from the listADPDCL_..._P1 and _P2 lists above, even
        /// though the names cover the same D, S, L, channel and P combinations. They put the
        /// channel before the P label in the name.
        /// </summary>
        public static List<double> adpdlist_D_CH1_P1 = new List<double> { };
        public static List<double> adpdlist_S_CH1_P1 = new List<double> { };
        public static List<double> adpdlist_L_CH1_P1 = new List<double> { };
        public static List<double> adpdlist_D_CH2_P1 = new List<double> { };
        public static List<double> adpdlist_S_CH2_P1 = new List<double> { };
        public static List<double> adpdlist_L_CH2_P1 = new List<double> { };

        public static List<double> adpdlist_D_CH1_P2 = new List<double> { };
        public static List<double> adpdlist_S_CH1_P2 = new List<double> { };
        public static List<double> adpdlist_L_CH1_P2 = new List<double> { };
        public static List<double> adpdlist_D_CH2_P2 = new List<double> { };
        public static List<double> adpdlist_S_CH2_P2 = new List<double> { };
        public static List<double> adpdlist_L_CH2_P2 = new List<double> { };



        /// <summary>
        /// A double counter still counts in exact whole steps up to 2^53.
        /// </summary>
        public static double samplecountADPCL = 0;
        /// <summary>
        /// Each scalar here has the same suffix as one of the adpdlist_ lists above, which gives
        /// one single current value per list name.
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
        /// dataImpulse1 and dataImpulse2 are public scalars that start at zero like the others.
        /// </summary>
        public static double dataImpulse1 = 0;
        public static double dataImpulse2 = 0;

        #region NonProfessional

        /// <summary>
        /// This region has CH1 to CH4 plus SUM for both P1 and P2, in scalar and list form: ten
        /// doubles and ten lists.
        /// </summary>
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



        /// <summary>
        /// Like the other lists here, these are public and start empty.
        /// </summary>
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
        #endregion



        /// <summary>
        /// The nested type is private to ParseSensorStreamClass and has no constructor or
        /// initializers.
        /// </summary>
        class MathList
        {
            /// <summary>
            /// The slot number defaults to 0 in a new instance until it is set.
            /// </summary>
            public int slot;

            /// <summary>
            /// This dictionary is never initialized here, so it is null in a new MathList, and
            /// indexing it before assignment throws NullReferenceException.
            /// </summary>
            public Dictionary<int, List<double>> lst_ChData;
        }

        /// <summary>
        /// Static and empty at start, this list collects MathList records, and callers share it
        /// across calls.
        /// </summary>
        static List<MathList> mathOpr_Lst = new List<MathList>();

        /// <summary>
        /// inc is public and mutable, so outside code can change it as well.
        /// </summary>
        public static int inc = 0;

        /// <summary>
        /// This header string is public and not readonly, so any code can reassign it.
        /// </summary>
        public static string appStreamHeader = "MAX86178AppStream";

        /// <summary>
        /// The sweep values are mutable statics: start 1000, stop 200000 (200 times start) and 5
        /// points, with the point count held as an int.
        /// </summary>
        static double sWEEPSTART = 1000;
        static double sWEEPSTOP = 200000;
        static int sWEEPPOINTS = 5;
    }
}
