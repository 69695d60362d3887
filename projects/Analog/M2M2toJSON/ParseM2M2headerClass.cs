/*
 * Turns a device log's header packets into JSON and loads the static settings that later sample
 * parsing reads: CTR values, offsets, gains, filters, math expressions, flags and time references.
 * Each Parse_ method reads its payload at fixed byte positions and stores the values in statics.
 * The CTR, ECG, math, offset and eFuse parsers emit JSON only when byte 0 equals HEADER_MODE. The
 * system PM and PS parsers reset per-log state, so they must come first. The twelve-slot CTR
 * header fills SlotFreq and appType, which the ECG header needs for per-slot filters, and the math
 * headers fill MathOperation entries through ParseExpression.
 */
using LogHandlerSpO2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

using Analog.QRSDetector;

namespace M2M2toJSON
{
    /// <summary>
    /// Every field and method is static, so the parsed settings are process-wide. A value stays
    /// until a later header overwrites it, or until a reset routine such as ClearQoffsetAverage or
    /// the PM and PS parsers clears it.
    /// </summary>
    class ParseM2M2headerClass
    {
        /// <summary>
        /// Six sources per slot in the fixed order D1, S1, L1, D2, S2, L2, for slots A to L, with
        /// NoSource taking 0. A value is slotIndex * 6 + position + 1: for example S2_B is 1 * 6 +
        /// 4 + 1 = 11. Inserting or reordering a member shifts every value after it.
        /// </summary>
        public enum MULTISLOT_SOURCE
        {
            /// <summary>
            /// NoSource is 0, so default(MULTISLOT_SOURCE) and a zero-initialized field of this
            /// type both mean no source; the real sources start at 1.
            /// </summary>
            NoSource = 0,
            D1_A, S1_A, L1_A, D2_A, S2_A, L2_A,
            D1_B, S1_B, L1_B, D2_B, S2_B, L2_B,
            D1_C, S1_C, L1_C, D2_C, S2_C, L2_C,
            D1_D, S1_D, L1_D, D2_D, S2_D, L2_D,
            D1_E, S1_E, L1_E, D2_E, S2_E, L2_E,
            D1_F, S1_F, L1_F, D2_F, S2_F, L2_F,
            D1_G, S1_G, L1_G, D2_G, S2_G, L2_G,
            D1_H, S1_H, L1_H, D2_H, S2_H, L2_H,
            D1_I, S1_I, L1_I, D2_I, S2_I, L2_I,
            D1_J, S1_J, L1_J, D2_J, S2_J, L2_J,
            D1_K, S1_K, L1_K, D2_K, S2_K, L2_K,
            /// <summary>
            /// L2_L is the last member: slot index 11 and position 5 give 11 * 6 + 5 + 1 = 72, the
            /// highest value.
            /// </summary>
            D1_L, S1_L, L1_L, D2_L, S2_L, L2_L
        };

        /// <summary>
        /// Compared with payload byte 0. The two CTR parsers store nothing unless it matches. The
        /// ECG, math, offset and eFuse parsers store their values either way and only skip the
        /// JSON.
        /// </summary>
        private const int HEADER_MODE = 112;
        /// <summary>
        /// Selects the timestamp branch of the system PM parser, the one branch whose output
        /// depends on SerializeDateTimeInfo returning a property.
        /// </summary>
        private const int PM_SYSTEM_MODE = 83;
        /// <summary>
        /// Selects the status branch of the system PM parser, which emits four trailing flags and
        /// is the only mode that updates is_CombineADXL.
        /// </summary>
        private const int PM_SYSTEM_MODE_V3 = 89;
        /// <summary>
        /// Selects the board-information branch of the system PM parser, which reads the address
        /// bytes, hardware, BOM, patch and watch type.
        /// </summary>
        private const int DEVICE_BOARD_INFO_MODE = 75;
        /// <summary>
        /// Used only by the PS parser, to choose the board-information layout over the
        /// firmware-version layout.
        /// </summary>
        private const int PS_SYSTEM_MODE_V3 = 79;

        /// <summary>
        /// Singleton instance; both math parsers call InitFilterProperty on it and then walk
        /// FilterPropertyList to rebuild filterName.
        /// </summary>
        private static readonly FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;

        public static IEnumerable<IECG> ecgPlugins;
        public static IECG currentEcgPlugin;

        /// <summary>
        /// The four Opr fields and the four SourceSelect fields are written only by UpdateLabel.
        /// Each SourceSelect is one term with a trailing space, or empty, and each Opr is that term
        /// plus the operator that follows it.
        /// </summary>
        public static string Opr1 = null;
        public static string Opr2 = null;
        public static string Opr3 = null;
        public static string Opr4 = null;
        public static string Source0Select = null;
        public static string Source1Select = null;
        public static string Source2Select = null;
        public static string Source3Select = null;
        /// <summary>
        /// Set from payload byte 27 by the board-information branches of the PM and PS parsers; the
        /// two branches turn it into different text for 0 and for values above 4.
        /// </summary>
        public static int WatchType = 0;

        /// <summary>
        /// Written by both UpdateLabel and UpdateLabel_Multislot, so it holds the text from
        /// whichever math header was parsed last.
        /// </summary>
        public static string OprEqn;
        /// <summary>
        /// Each single-stream filter is replaced only when the ECG or PPG header selects its type,
        /// so a filter of another type keeps the instance built by an earlier header.
        /// </summary>
        public static BandPassFiter bandPassFilterPPG;
        public static BandPassFiter bandPassFilter;
        public static BandStopFilter bandStopFilter;
        public static LPF lowPassFilter;
        public static MovingAverage movingAverageFilter;
        public static MovingAverage movingAverageFilterPPG;
        public static Delay delayFilter;
        public static IFilter activeFilter;
        /* Stats Offsets */
        public static double chA1StatsOffset = 0, chA2StatsOffset = 0, chA3StatsOffset = 0, chA4StatsOffset = 0, sumAoffset = 0;
        /// <summary>
        /// With the A line above, these are filled by the stats-offset header in A1-A4, B1-B4 order
        /// and set back to 0 by ClearQoffsetAverage.
        /// </summary>
        public static double chB1StatsOffset = 0, chB2StatsOffset = 0, chB3StatsOffset = 0, chB4StatsOffset = 0, sumBoffset = 0;
        public static double MathOffset = 0;
        //Offsets for ADPDCL
        public static double chC1offset = 0, chC2offset = 0, chC3offset = 0, chC4offset = 0;
        public static double chD1offset = 0, chD2offset = 0, chD3offset = 0, chD4offset = 0;
        public static double chE1offset = 0, chE2offset = 0, chE3offset = 0, chE4offset = 0;
        public static double chF1offset = 0, chF2offset = 0, chF3offset = 0, chF4offset = 0;
        public static double chG1offset = 0, chG2offset = 0, chG3offset = 0, chG4offset = 0;
        public static double chH1offset = 0, chH2offset = 0, chH3offset = 0, chH4offset = 0;
        public static double chI1offset = 0, chI2offset = 0, chI3offset = 0, chI4offset = 0;
        public static double chJ1offset = 0, chJ2offset = 0, chJ3offset = 0, chJ4offset = 0;
        public static double chK1offset = 0, chK2offset = 0, chK3offset = 0, chK4offset = 0;
        public static double chL1offset = 0, chL2offset = 0, chL3offset = 0, chL4offset = 0;

        // dark offsets
        public static double chA_L1offset = 0, chA_L2offset = 0;
        public static double chB_L1offset = 0, chB_L2offset = 0;
        public static double chC_L1offset = 0, chC_L2offset = 0;
        public static double chD_L1offset = 0, chD_L2offset = 0;
        public static double chE_L1offset = 0, chE_L2offset = 0;
        public static double chF_L1offset = 0, chF_L2offset = 0;
        public static double chG_L1offset = 0, chG_L2offset = 0;
        public static double chH_L1offset = 0, chH_L2offset = 0;
        public static double chI_L1offset = 0, chI_L2offset = 0;
        public static double chJ_L1offset = 0, chJ_L2offset = 0;
        public static double chK_L1offset = 0, chK_L2offset = 0;
        public static double chL_L1offset = 0, chL_L2offset = 0;

        /// <summary>
        /// Indexed by COOLIDGE_SLOT. The multislot math header only ever sets entries to true,
        /// never back to false, so slots used by an earlier math setup stay marked.
        /// </summary>
        public static bool[] Activeslots = new bool[12];


        /* Q Offsets */
        public static double chA1QOffset = 0, chA2QOffset = 0, chA3QOffset = 0, chA4QOffset = 0;
        /// <summary>
        /// With the A line above, these are filled from the Q-offset header in A1-A4, B1-B4 order
        /// and cleared by ClearQoffsetAverage.
        /// </summary>
        public static double chB1QOffset = 0, chB2QOffset = 0, chB3QOffset = 0, chB4QOffset = 0;

        /// <summary>
        /// 1 is the neutral gain; it is kept until an eFuse gain header provides values.
        /// </summary>
        public static double GainCalibration_A = 1, GainCalibration_B = 1;
        /// <summary>
        /// Per-slot Q offsets in the D1, S1, L1, D2, S2, L2 order of MULTISLOT_SOURCE. The
        /// twelve-slot Q-offset header fills them, and ClearQoffsetAverage sets them back to 0.
        /// </summary>
        public static double qOffsetD1_A = 0, qOffsetS1_A = 0, qOffsetL1_A = 0;
        public static double qOffsetD2_A = 0, qOffsetS2_A = 0, qOffsetL2_A = 0;
        public static double qOffsetD1_B = 0, qOffsetS1_B = 0, qOffsetL1_B = 0;
        public static double qOffsetD2_B = 0, qOffsetS2_B = 0, qOffsetL2_B = 0;
        public static double qOffsetD1_C = 0, qOffsetS1_C = 0, qOffsetL1_C = 0;
        public static double qOffsetD2_C = 0, qOffsetS2_C = 0, qOffsetL2_C = 0;
        public static double qOffsetD1_D = 0, qOffsetS1_D = 0, qOffsetL1_D = 0;
        public static double qOffsetD2_D = 0, qOffsetS2_D = 0, qOffsetL2_D = 0;
        public static double qOffsetD1_E = 0, qOffsetS1_E = 0, qOffsetL1_E = 0;
        public static double qOffsetD2_E = 0, qOffsetS2_E = 0, qOffsetL2_E = 0;
        public static double qOffsetD1_F = 0, qOffsetS1_F = 0, qOffsetL1_F = 0;
        public static double qOffsetD2_F = 0, qOffsetS2_F = 0, qOffsetL2_F = 0;
        public static double qOffsetD1_G = 0, qOffsetS1_G = 0, qOffsetL1_G = 0;
        public static double qOffsetD2_G = 0, qOffsetS2_G = 0, qOffsetL2_G = 0;
        public static double qOffsetD1_H = 0, qOffsetS1_H = 0, qOffsetL1_H = 0;
        public static double qOffsetD2_H = 0, qOffsetS2_H = 0, qOffsetL2_H = 0;
        public static double qOffsetD1_I = 0, qOffsetS1_I = 0, qOffsetL1_I = 0;
        public static double qOffsetD2_I = 0, qOffsetS2_I = 0, qOffsetL2_I = 0;
        public static double qOffsetD1_J = 0, qOffsetS1_J = 0, qOffsetL1_J = 0;
        public static double qOffsetD2_J = 0, qOffsetS2_J = 0, qOffsetL2_J = 0;
        public static double qOffsetD1_K = 0, qOffsetS1_K = 0, qOffsetL1_K = 0;
        public static double qOffsetD2_K = 0, qOffsetS2_K = 0, qOffsetL2_K = 0;
        public static double qOffsetD1_L = 0, qOffsetS1_L = 0, qOffsetL1_L = 0;
        public static double qOffsetD2_L = 0, qOffsetS2_L = 0, qOffsetL2_L = 0;

        /// <summary>
        /// Row 0 holds common-year month lengths and row 1 holds leap-year lengths. The date
        /// routines index this as [leap ? 1 : 0, month - 1].
        /// </summary>
        private static int[,] daysInMonth = new int[,] { { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 }, { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 } };
        /// <summary>
        /// Milliseconds from the Unix epoch to 2000-01-01 00:00 UTC. The date routines count days
        /// from 2000, so adding this turns a device-relative value into a Unix-millisecond value.
        /// </summary>
        public static double? epochTS = 946684800000;
        /// <summary>
        /// Indexed like the rows of daysInMonth, with leap ? 1 : 0, so index 1 gives 366 days.
        /// </summary>
        private static int[] daysInYear = new int[] { 365, 366 };
        /// <summary>
        /// Plot A and plot B come from the last two 9-byte strings of the four-row math header;
        /// this class only prints them to the console.
        /// </summary>
        public static string plotA = "";
        public static string plotB = "";

        /// <summary>
        /// Set from byte 1 of the multislot math header. The loops in this file use no_of_rows,
        /// which ParseExpression takes from the number of constants, so the two counts can differ.
        /// </summary>
        public static int NumberofRows_Math = 4;

        /// <summary>
        /// The four fixed-row constants start at 1, the neutral multiplier. The four-row math
        /// header overwrites all of them, and the multislot header sets rows 2 and 3 back to 1 when
        /// its expression has fewer rows.
        /// </summary>
        public static double mathConstant0 = 1, mathConstant1 = 1, mathConstant2 = 1, mathConstant3 = 1;
        public static double[] mathConstant = new double[15];
        public static double[] mathExponent = new double[15];
        /// <summary>
        /// Tap counts for rows 0-3 and, in mathtapCount4, for the final combined result; the
        /// four-row header reads them as single bytes and stores them as doubles.
        /// </summary>
        public static double mathtapCount0 = 1, mathtapCount1 = 1, mathtapCount2 = 1, mathtapCount3 = 1, mathtapCount4 = 1;
        public static double[] mathtapCount = new double[15];
        public static double mathtapCountFinal = 1;
        public static string mathSource0 = "", mathSource1 = "", mathSource2 = "", mathSource3 = "";
        public static string[] mathSource = new string[15];

        /// <summary>
        /// Indexes into filterName read from the four-row header, where 0 picks "NONE";
        /// mathFilter0-4 hold the names they resolve to.
        /// </summary>
        public static int mathSourceFilter0 = 1, mathSourceFilter1 = 1, mathSourceFilter2 = 1, mathSourceFilter3 = 1, mathSourceFilter4 = 1;
        public static int[] mathSourceFilter = new int[15];
        public static int mathSourceFilterFinal = 1;
        /// <summary>
        /// Single-character operators between rows 0-1, 1-2 and 2-3; an empty string means no
        /// operator text was given.
        /// </summary>
        public static string mathOperation0 = "", mathOperation1 = "", mathOperation2 = "";
        public static string[] mathOperation = new string[15];

        /// <summary>
        /// Filter names used by the math settings. Each math header rebuilds the list with "NONE"
        /// at index 0, so payload indexes for real filters start at 1.
        /// </summary>
        public static List<string> filterName = new List<string>();

        /// <summary>
        /// Names resolved from the filter indexes, with mathFilter4 applying to the combined
        /// result. The multislot header fills mathFilter2 and mathFilter3 with "" when its
        /// expression lacks those rows.
        /// </summary>
        public static string mathFilter0 = "", mathFilter1 = "", mathFilter2 = "", mathFilter3 = "", mathFilter4 = "";
        public static string[] mathFilter = new string[15];
        public static string mathFilterFinal = "";


        /// <summary>
        /// Set to 1 by either math header and back to 0 by the system PM header.
        /// </summary>
        public static int MathLogged = 0;
        /// <summary>
        /// ECGLogged comes from ECG header byte 1, and a value of 1 makes that header build
        /// filters; the PM header resets it to 0.
        /// </summary>
        public static int ECGLogged = 0;
        public static int ECGType = 0;
        /// <summary>
        /// Overwritten by the ECG header and by both math headers, so later code sees the rate from
        /// whichever of these came last.
        /// </summary>
        public static UInt32 SampleFreq = 0;
        /// <summary>
        /// Read only from an 80-byte ECG header; otherwise it keeps its earlier value, which starts
        /// at 0.
        /// </summary>
        public static UInt32 SampleFreqPPG = 0;
        public static UInt32 ECGMedian = 0;
        /// <summary>
        /// Defaults are type 1 with 8 taps for both ECG and PPG. The ECG header replaces them, and
        /// the PM header sets filterTypePPG to 0.
        /// </summary>
        public static UInt32 filterTypeECG = 1;
        public static UInt32 filterTapECG = 8;
        public static UInt32 unitTypeECG = 0;
        public static UInt32 filterTypePPG = 1;
        public static UInt32 filterTapPPG = 8;

        /// <summary>
        /// Read from the ECG header as a raw integer, then scaled by 1e-12 in place. For example
        /// 470 becomes 4.7e-10.
        /// </summary>
        public static double uVCap = 470;
        /// <summary>
        /// Read from ECG header byte 9 and stored without scaling.
        /// </summary>
        public static UInt32 Kadj = 1;
        /// <summary>
        /// Reset to 0.92 at the start of every ECG header parse and then scaled by 1e-15. The reset
        /// keeps the scaling from compounding when more than one ECG header is seen.
        /// </summary>
        public static double uVCons = 0.92;

        /// <summary>
        /// Tap counters set to 0 whenever filters are rebuilt. The ECG and four-row math headers
        /// reset the PPG, A and B counters, while the multislot header leaves filtertapCountPPG as
        /// it is.
        /// </summary>
        public static UInt32 filtertapCountPPG = 0;
        public static UInt32 filtertapCountADPDCL_ch1 = 0;
        public static UInt32 filtertapCountADPDCL_ch2 = 0;
        public static UInt32 filtertapCount = 0;
        public static UInt32 filtertapCountB = 0;

        /// <summary>
        /// ECG cutoffs replaced by bytes 13-28 of the ECG header; the moving-average PPG filter is
        /// also built with these.
        /// </summary>
        public static double lowerCutOff = 0.5, upperCutOff = 4;
        /// <summary>
        /// PPG cutoffs, read only from an 80-byte ECG header at bytes 34-41 and 42-49.
        /// </summary>
        public static double lowerCutOffPPG = 0.4, upperCutOffPPG = 5;

        /// <summary>
        /// epochdatetime is the base subtracted in GetEpochDeltaTime, in the same unit as ts plus
        /// epochTS.
        /// </summary>
        public static DateTime datetime;
        public static double epochdatetime;
        /// <summary>
        /// Overall sampling rate from the twelve-slot CTR header. SlotFreq holds that rate divided
        /// by each slot's decimation, with index 0 for A through 11 for L.
        /// </summary>
        public static double SampleFrequency = 0;
        public static double[] SlotFreq = new double[12];
        public const string TIME_STAMP = "Epoch Delta TS";

        /// <summary>
        /// Set to 0 by the PM and PS headers, then to the byte from the twelve-slot CTR header, and
        /// to PERSEUS when the PM firmware branch finds that name in the board id. It is compared
        /// against HC, OPTICAL and PERSEUS below.
        /// </summary>
        public static int appType = 0;

        /// <summary>
        /// Cleared by the PS header.
        /// </summary>
        public static bool isFilteredSamples = false;

        /// <summary>
        /// The Q-offset, math, stats, LIT, multislot and eFuse flags are set from the trailing
        /// bytes of the system PM header. is_UnitConversionEnabled comes from the CTR status
        /// instead, and the PS header clears five of these flags.
        /// </summary>
        public static bool is_QoffsetEnabled = false;
        public static bool is_MathOpEnabled = false;
        public static bool is_StatsOffsetEnabled = false;
        public static bool is_UnitConversionEnabled = false;
        public static bool is_LitSupported = false;
        public static bool is_MultislotView = false;
        /// <summary>
        /// Both are set to false by the system PM header.
        /// </summary>
        public static bool isBiQuadInitialized = false;
        public static bool isBiQuadInitializedECG = false;
        public static bool is_EfuseEnabled = false;
        /// <summary>
        /// Updated only by the V3 status branch of the PM header.
        /// </summary>
        public static bool is_CombineADXL = false;
        /// <summary>
        /// True only after a PM firmware-version packet; the PM header sets it to false before
        /// checking the mode.
        /// </summary>
        public static bool is_NandLogged = false;

        /// <summary>
        /// These are plain static ints rather than constants, so every appType == PERSEUS test
        /// reads whatever value PERSEUS holds, 3 unless something assigns it.
        /// </summary>
        public static int HC = 1;
        public static int OPTICAL = 2;
        public static int PERSEUS = 3;
        public static bool is_thermal_compensation_enabled = false;
        public static double thermal_slope = 1;
        public static double thermal_correction_factor = 0;

        /// <summary>
        /// Calibration values for one slot of the two-slot sensor. IntegRegVal and TiaFeedbackReg
        /// hold the header value times 1000, and the two-slot CTR parser does not set Decimation.
        /// </summary>
        public struct CTR_PARAM
        {
            public int PulseNumber;
            public int IntegRegVal;
            public int TiaFeedbackReg;
            public int TiaFeedbackRegCH2;
            public int PulseWidth;
            public int LedSelect;
            public double BPFGainValue;
            public double FinalLedCurrent;
            public int Decimation;
        }
        /// <summary>
        /// Static fields of a struct type are variables, so statements like ctrA.PulseNumber = ...
        /// change these fields in place rather than a copy.
        /// </summary>
        public static CTR_PARAM ctrA = new CTR_PARAM();
        public static CTR_PARAM ctrB = new CTR_PARAM();

        /// <summary>
        /// Per-slot calibration for the twelve-slot sensor; IntReg, TiaGainCH1 and TiaGainCH2 hold
        /// the header value times 1000.
        /// </summary>
        public struct CTR_PARAM_ADPDCL
        {
            public int PulseNumber;
            public int IntReg;
            public int TiaGainCH1;
            public int TiaGainCH2;
            public int PulseWidth;
            public int LedSelect;
            public double BPFGainValue;
            public double FinalLedCurrent;
            public int Decimation;
        }
        /// <summary>
        /// Slot 1 of the twelve-slot CTR payload fills ctrSlotA, and slot 12 fills ctrSlotL.
        /// </summary>
        public static CTR_PARAM_ADPDCL ctrSlotA = new CTR_PARAM_ADPDCL();
        public static CTR_PARAM_ADPDCL ctrSlotB = new CTR_PARAM_ADPDCL();
        public static CTR_PARAM_ADPDCL ctrSlotC = new CTR_PARAM_ADPDCL();
        public static CTR_PARAM_ADPDCL ctrSlotD = new CTR_PARAM_ADPDCL();
        public static CTR_PARAM_ADPDCL ctrSlotE = new CTR_PARAM_ADPDCL();
        public static CTR_PARAM_ADPDCL ctrSlotF = new CTR_PARAM_ADPDCL();
        public static CTR_PARAM_ADPDCL ctrSlotG = new CTR_PARAM_ADPDCL();
        public static CTR_PARAM_ADPDCL ctrSlotH = new CTR_PARAM_ADPDCL();
        public static CTR_PARAM_ADPDCL ctrSlotI = new CTR_PARAM_ADPDCL();
        public static CTR_PARAM_ADPDCL ctrSlotJ = new CTR_PARAM_ADPDCL();
        public static CTR_PARAM_ADPDCL ctrSlotK = new CTR_PARAM_ADPDCL();
        public static CTR_PARAM_ADPDCL ctrSlotL = new CTR_PARAM_ADPDCL();

        /// <summary>
        /// CTR values take the low two bits (1 = A, 2 = B, 3 = both) and PTR values take bits 2 and
        /// 3 (4, 8, 12), so a status byte can carry one of each. For example 3 | 8 = 11 means CTR
        /// on both slots and PTR on slot B.
        /// </summary>
        public enum CTR_PTR_STATUS
        {
            None,
            CTR_A,
            CTR_B,
            /// <summary>
            /// CTR_AB is 3, the same as CTR_A | CTR_B.
            /// </summary>
            CTR_AB,
            PTR_A = 4,
            PTR_B = 8,
            /// <summary>
            /// PTR_AB is 12, the same as PTR_A | PTR_B.
            /// </summary>
            PTR_AB = 12
        }
        /// <summary>
        /// Holds the raw status byte from the latest CTR header, or 0 when that header reports no
        /// CTR. It can be tested against the CTR_PTR_STATUS bits.
        /// </summary>
        public static int logCtrPtrStatus;

        /// <summary>
        /// Packet lengths of the system PM header that carry trailing status flags. Only these
        /// lengths, plus 12, cause flag bytes to be read from the end of the payload.
        /// </summary>
        private static readonly int[] qOffsetLength = new int[] { 16, 17, 18, 15 };
        /// <summary>
        /// Static field initializers run in textual order, and slotCount is declared further down,
        /// so when these six arrays are built slotCount still reads 0 and they start with length
        /// zero. Parse_RALDAREN_MAIL_ADDR_ECGLOG replaces them with twelve-entry arrays before any
        /// filter is placed in them.
        /// </summary>
        public static IFilter[] activeFilterInstSignalCH1 = new IFilter[slotCount];
        public static IFilter[] activeFilterInstSignalCH2 = new IFilter[slotCount];
        public static IFilter[] activeFilterInstSignalCH1_SPO2 = new IFilter[slotCount];
        public static IFilter[] activeFilterInstSignalCH2_SPO2 = new IFilter[slotCount];
        public static IFilter[] activeFilterInstSignalCH1_PPG = new IFilter[slotCount];
        public static IFilter[] activeFilterInstSignalCH2_PPG = new IFilter[slotCount];
        /// <summary>
        /// A to L take the values 0 to 11. GetSlot returns these as ints, and Activeslots, SlotFreq
        /// and the per-slot filter arrays use the same numbering.
        /// </summary>
        public enum COOLIDGE_SLOT
        {
            A,
            B,
            C,
            D,
            E,
            F,
            G,
            H,
            I,
            J,
            K,
            L,
        }
        /// <summary>
        /// Twelve slots, A to L, matching COOLIDGE_SLOT, Activeslots, SlotFreq and the twelve
        /// ctrSlot fields. Filter arrays are sized from this value when the ECG log header is
        /// parsed, not when they are declared.
        /// </summary>
        public static int slotCount = 12;

        /// <summary>
        /// Converts a device date and time-zone offset into tick counts that seed every stream's
        /// timestamp reference. The day count starts at 2000-01-01. For example, 2001-02-01 gives
        /// 366 days for 2000 plus 31 days for January, which is 397 days.
        /// </summary>
        public static int DateTime_TS(int tzsec, int year, int month, int day, int hour, int minute, int second)
        {
            // Every step is inside the try, so an exception prints its message and the method
            // still returns 0. A return of 0 does not tell a caller that the ticks were updated,
            // and -1 only means the zone offset was rejected.
            try
            {
                ushort i;
                Boolean leap;
                // Day 1 adds nothing, so 2000-01-01 counts as day 0 and the 15th of a month counts
                // as 14.
                int JulianDayCount = day - 1;
                // The target year's leap status picks the month row. For 2004-03-01, January and
                // February add 31 + 29 = 60 days.
                leap = DateTime.IsLeapYear(year);
                // Only Perseus logs keep the time of day separately, in ticks of
                // frequencyResolution. The hour, minute and second never enter fullSeconds in this
                // method.
                if (appType == PERSEUS)
                    DisassemblePacket.GPMTimeTicks = (UInt32)(DisassemblePacket.frequencyResolution * (((hour * 3600) + (minute * 60) + (second))));

                // Month 1 adds nothing. A month above 12 indexes past the table; the exception is
                // caught below, so the method still returns 0 and leaves the tick fields unset.
                for (i = 1; i < month; i++)
                {
                    if (leap)
                    {
                        JulianDayCount += daysInMonth[1, i - 1];
                    }
                    else
                    {
                        JulianDayCount += daysInMonth[0, i - 1];
                    }
                }
                // Adds whole years from 2000 up to the year before the given one. A year before
                // 2000 adds nothing, so such dates collapse onto year 2000.
                for (i = 2000; i < year; i++)
                {
                    // This reuses leap, which is why the month loop has to run before the year
                    // loop; with the loops swapped, the month lengths would follow the last year
                    // in this loop.
                    leap = DateTime.IsLeapYear((int)i);
                    if (leap)
                    {
                        // The years 2000, 2004 and 2008 add 366 days and the years between them
                        // 365, so a date in 2010 gets 3653 days from this loop.
                        JulianDayCount += daysInYear[1];
                    }
                    else
                    {
                        JulianDayCount += daysInYear[0];
                    }
                }

                // Int multiplication that is then widened to double. For example 397 days gives
                // 34,300,800 s.
                double fullSeconds = JulianDayCount * 86400;

                int abs_value;
                // A negative offset is added and a positive one subtracted, which moves local time
                // to the reference. The battery time zone is stored with the opposite sign to
                // tzsec.
                if (tzsec < 0)
                {
                    // For tzsec -18000, this adds 18,000 s and BatTimeZone_sec becomes 18000.
                    abs_value = Math.Abs(tzsec);
                    fullSeconds = fullSeconds + abs_value;
                    DisassemblePacket.BatTimeZone_sec = abs_value;
                    if (fullSeconds < abs_value)
                    {
                        return -1;
                    }
                }
                else
                {
                    // For tzsec 19800, this subtracts 19,800 s and BatTimeZone_sec becomes -19800.
                    // A date whose seconds are below the offset, such as 2000-01-01 with any
                    // positive offset, is rejected instead.
                    abs_value = Math.Abs(tzsec);

                    // Returning -1 here leaves every stream's tick reference at its previous
                    // value.
                    if (fullSeconds < abs_value)
                    {
                        return -1;
                    }

                    fullSeconds = fullSeconds - abs_value;
                    DisassemblePacket.BatTimeZone_sec = -abs_value;
                }

                // One shared reference is copied into each stream below, so all streams start from
                // the same instant. A stream added later needs its own assignment here, or it
                // keeps a stale reference.
                DisassemblePacket.GPMDateTimeTicks = fullSeconds * (DisassemblePacket.frequencyResolution);

                DisassemblePacket.GPMDateTimeTicksAdpdA = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksAdpdB = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksAdpdcl = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksAdxl = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksEcg = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksHrv = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksBcm = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksBiaAlgo = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksEda = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksSyncAdpd = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksSyncAdxl = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksPpg = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksPedo = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksAgc = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksStaticAgc = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksTemp = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksAD7156 = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksSqi = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksBat = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksMD = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksSWO2 = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksRR = DisassemblePacket.GPMDateTimeTicks;

                // For Perseus the per-stream previous ticks start at the time-of-day value, so the
                // first packet of each stream is measured against the header time rather than
                // zero.
                if(appType == PERSEUS)
                {
                    // GPMTimeTicks was set at the top of this method only for PERSEUS, so here it
                    // holds this header's time of day.
                    DisassemblePacket.previouspsticksPed = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksBat = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksTemp = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksAD7156 = DisassemblePacket.GPMTimeTicks;

                    DisassemblePacket.previouspsticksAdpdA = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksAdpdB = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksAdpdcl = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksSPO2 = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksAdxl = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksHrv = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksBcm = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksEcg = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksEda = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksAd7689 = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksSyncAdpd = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksSyncAdxl = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksAgc = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksStaticAgc = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksPpg = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksSQI = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksSWO2 = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksMD = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksRR = DisassemblePacket.GPMTimeTicks;
                }
            }
            catch (Exception e)
            {
                // Only the message is written. An exception from the month loop or from Math.Abs
                // comes after GPMTimeTicks may have been set for PERSEUS, but before
                // BatTimeZone_sec or any date tick is written.
                Console.WriteLine(e.Message);
            }

            return 0;
        }

        /// <summary>
        /// Same day count as DateTime_TS, but hour, minute and second are included and the result
        /// is in milliseconds. For example, 2000-03-01 00:00:00 with tzsec 0 gives 60 days (31 +
        /// 29, since 2000 is a leap year), which is 5,184,000 s and so 5,184,000,000 ms.
        /// </summary>
        public static int DateTime_ReferenceTS(int tzsec, int year, int month, int day, int hour, int minute, int second)
        {
            // As in DateTime_TS, any exception is caught and the method returns 0; only a rejected
            // zone offset returns -1.
            try
            {
                ushort i;
                Boolean leap;
                int JulianDayCount = day - 1;
              
                // Cleared first, so an early -1 return or an exception leaves the reference at 0
                // rather than at the previous log's value.
                DisassemblePacket.GPMDateTimeTicksRef = 0;

                //Calculate Julian Date
                leap = DateTime.IsLeapYear(year);
                // Same month and year loops as DateTime_TS, with the same need for the month loop
                // to run first, because the year loop reuses leap.
                for (i = 1; i < month; i++)
                {
                    if (leap)
                    {
                        JulianDayCount += daysInMonth[1, i - 1];
                    }
                    else
                    {
                        JulianDayCount += daysInMonth[0, i - 1];
                    }
                }
                for (i = 2000; i < year; i++)
                {
                    leap = DateTime.IsLeapYear((int)i);
                    if (leap)
                    {
                        JulianDayCount += daysInYear[1];
                    }
                    else
                    {
                        JulianDayCount += daysInYear[0];
                    }
                }

                // For 2000-03-01 this is 60 * 86400 = 5,184,000 s.
                double fullSeconds = JulianDayCount * 86400;

                uint abs_value;
                // abs_value is uint here, unlike in DateTime_TS. The sign handling is the same: a
                // negative offset is added and a positive one subtracted.
                if (tzsec < 0)
                {
                    // The cast keeps the offset's magnitude. A tzsec of int.MinValue makes
                    // Math.Abs throw OverflowException, and the catch then leads to a return of 0
                    // with the reference still 0.
                    abs_value = (uint)Math.Abs(tzsec);
                    fullSeconds = fullSeconds + abs_value;

                    if (fullSeconds < abs_value)
                    {
                        return -1;
                    }
                }
                else
                {
                    abs_value = (uint)Math.Abs(tzsec);

                    if (fullSeconds < abs_value)
                    {
                        return -1;
                    }

                    // For 2000-03-01 with tzsec 3600, this leaves 5,184,000 - 3,600 = 5,180,400 s
                    // before the time of day is added.
                    fullSeconds = fullSeconds - abs_value;
                }

                // Time of day is added after the zone shift. For example 01:02:03 adds 3600 + 120
                // + 3 = 3723 s.
                fullSeconds += (hour * 60 * 60);
                fullSeconds += (minute * 60);
                fullSeconds += second;

                // Milliseconds, the unit the ParticipantInfo _TimeStamp field carries.
                DisassemblePacket.GPMDateTimeTicksRef = fullSeconds * 1000;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return 0;
        }


        public static double? GetEpochDeltaTime(double? ts)
        {
            double? time = null;
            time = ts + epochTS;

            time = time - epochdatetime;
            time = Math.Round(Convert.ToDouble(time), 3);

            return time;
        }

        /// <summary>
        /// Payload layout: bytes 2-3 hold the id, and bytes 4-19 hold a 16-byte ASCII participant
        /// id padded with NULs. Only id 49407 produces output; every other id returns null without
        /// touching isTimestampInvalid.
        /// </summary>
        internal static JObject Parse_SUBJECT_ID(M2M2Packet packet)
        {
            JObject obj = null;
            byte[] guid_bytes;
            int offset, sId;
            string subID;
            try
            {
                guid_bytes = new byte[16];
                offset = 2;

                // offset++ is used twice in one argument list. C# evaluates arguments left to
                // right, so bytes 2 and 3 are passed in that order and offset ends at 4.
                sId = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                // Always copies 16 bytes from offset 4, so a payload shorter than 20 bytes throws.
                // That exception is caught below and the method returns null.
                Array.Copy(packet.Payload, 4, guid_bytes, 0, 16);

                // ASCII decoding turns any byte above 127 into '?'.
                subID = System.Text.Encoding.ASCII.GetString(guid_bytes);
                // Text after the first NUL is padding; only splitSubID[0] is emitted.
                string[] splitSubID = subID.Split('\0');
                //
                // Send Subject_ID structure to Client.
                //
                if (sId == 49407)
                {
                    // SerializeM2M2Packets builds the time-stamp property from the same packet; a
                    // null result is the only sign of an invalid time in this method.
                    JProperty TimeStampInfo = SerializeM2M2Packets.Serialize_SubID_Info(packet);
                    // A null time-stamp property marks the whole log's timestamps invalid through
                    // the shared M2M2Packet flag, not just this packet's.
                    if(TimeStampInfo != null)
                    {
                        // Set back to false on a good header, so an invalid header earlier in the
                        // log does not keep the flag set.
                        M2M2Packet.isTimestampInvalid = false;
                        // _TimeStamp carries GPMDateTimeTicksRef, in milliseconds, as last stored
                        // by DateTime_ReferenceTS; it is 0 if that routine cleared it and then
                        // failed.
                        obj = new JObject(
                            new JProperty("ParticipantInfo", new JObject(
                                SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                new JProperty("ParticipantID", splitSubID[0]),
                                TimeStampInfo,
                                new JProperty("_TimeStamp", DisassemblePacket.GPMDateTimeTicksRef))));
                    }
                    else
                    {
                        obj = null;
                        M2M2Packet.isTimestampInvalid = true;
                    }
                }
            }
            catch(Exception e)
            {
                // A short payload or an exception from the serializer calls lands here and the
                // method returns null. isTimestampInvalid is left as last set, which may already
                // be false if the exception came while building the JSON.
                Console.WriteLine("Exception in Parse_SUBJECT_ID = " + e);
                return null;
            }
            
            return obj;
        }

        /// <summary>
        /// Resets every running list, sample holder and offset used for Q-offset and stats-offset
        /// averaging, so values from one log are not averaged into the next. It runs at the start
        /// of each system PM header.
        /// </summary>
        public static void ClearQoffsetAverage()
        {
            /* SIG_ADPD_SUM normalization */

            ParseSensorStreamClass.listA_ADPDSum.Clear();
            ParseSensorStreamClass.listB_ADPDSum.Clear();

            /* SIG_ADPD normalization */

            ParseSensorStreamClass.listA_ADPD1.Clear();
            // Running lists for the four channels of slot A, and below for slot B.
            ParseSensorStreamClass.listA_ADPD2.Clear();
            ParseSensorStreamClass.listA_ADPD3.Clear();
            ParseSensorStreamClass.listA_ADPD4.Clear();

            ParseSensorStreamClass.listB_ADPD1.Clear();
            ParseSensorStreamClass.listB_ADPD2.Clear();
            ParseSensorStreamClass.listB_ADPD3.Clear();
            ParseSensorStreamClass.listB_ADPD4.Clear();

            /* SIG_ECG normalization */
            ParseSensorStreamClass.listECG_S_CH1.Clear();

            /* SIG_ADPDCL normalization  */
            ParseSensorStreamClass.listADPDCL_D_S1_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_S_S1_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_D_S2_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_S_S2_CH1.Clear();

            ParseSensorStreamClass.listADPDCL_D_S1_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S1_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_D_S2_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S2_CH2.Clear();

            // Slots 3 to 12 repeat the same pattern, one D list and one S list per channel. A list
            // left out of this method would carry samples from one log into the next.
            ParseSensorStreamClass.listADPDCL_D_S3_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_S_S3_CH1.Clear();

            ParseSensorStreamClass.listADPDCL_D_S3_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S3_CH2.Clear();

            ParseSensorStreamClass.listADPDCL_D_S4_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_S_S4_CH1.Clear();

            ParseSensorStreamClass.listADPDCL_D_S4_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S4_CH2.Clear();

            ParseSensorStreamClass.listADPDCL_D_S5_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_S_S5_CH1.Clear();

            ParseSensorStreamClass.listADPDCL_D_S5_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S5_CH2.Clear();

            ParseSensorStreamClass.listADPDCL_D_S6_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_S_S6_CH1.Clear();

            ParseSensorStreamClass.listADPDCL_D_S6_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S6_CH2.Clear();

            ParseSensorStreamClass.listADPDCL_D_S7_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_S_S7_CH1.Clear();

            ParseSensorStreamClass.listADPDCL_D_S7_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S7_CH2.Clear();

            ParseSensorStreamClass.listADPDCL_D_S8_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_S_S8_CH1.Clear();

            ParseSensorStreamClass.listADPDCL_D_S8_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S8_CH2.Clear();

            ParseSensorStreamClass.listADPDCL_D_S9_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_S_S9_CH1.Clear();

            ParseSensorStreamClass.listADPDCL_D_S9_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S9_CH2.Clear();

            ParseSensorStreamClass.listADPDCL_D_S10_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_S_S10_CH1.Clear();

            ParseSensorStreamClass.listADPDCL_D_S10_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S10_CH2.Clear();

            ParseSensorStreamClass.listADPDCL_D_S11_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_S_S11_CH1.Clear();

            ParseSensorStreamClass.listADPDCL_D_S11_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S11_CH2.Clear();

            ParseSensorStreamClass.listADPDCL_D_S12_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_S_S12_CH1.Clear();

            ParseSensorStreamClass.listADPDCL_D_S12_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S12_CH2.Clear();


            // Holders for the previous sample; zeroing them makes the first sample of a new log
            // start without history.
            ParseSensorStreamClass.adpddata_D_CH1_P1 = 0;
            ParseSensorStreamClass.adpddata_S_CH1_P1 = 0;

            ParseSensorStreamClass.adpddata_D_CH2_P1 = 0;
            ParseSensorStreamClass.adpddata_S_CH2_P1 = 0;

            ParseSensorStreamClass.adpddata_D_CH1_P2 = 0;
            ParseSensorStreamClass.adpddata_S_CH1_P2 = 0;

            ParseSensorStreamClass.adpddata_D_CH2_P2 = 0;
            ParseSensorStreamClass.adpddata_S_CH2_P2 = 0;

            // The two impulse values are zeroed together with the sample holders.
            ParseSensorStreamClass.dataImpulse1 = 0;
            ParseSensorStreamClass.dataImpulse2 = 0;

            ParseSensorStreamClass.adpddata_CH1_P1 = 0;
            ParseSensorStreamClass.adpddata_CH2_P1 = 0;
            ParseSensorStreamClass.adpddata_CH3_P1 = 0;
            ParseSensorStreamClass.adpddata_CH4_P1 = 0;
            ParseSensorStreamClass.adpddata_SUM_P1 = 0;

            ParseSensorStreamClass.adpddata_CH1_P2 = 0;
            ParseSensorStreamClass.adpddata_CH2_P2 = 0;
            ParseSensorStreamClass.adpddata_CH3_P2 = 0;
            ParseSensorStreamClass.adpddata_CH4_P2 = 0;
            ParseSensorStreamClass.adpddata_SUM_P2 = 0;

            /* StatsOffset */
            chA1StatsOffset = 0;
            chA2StatsOffset = 0;
            chA3StatsOffset = 0;
            chA4StatsOffset = 0;

            chB1StatsOffset = 0;
            chB2StatsOffset = 0;
            chB3StatsOffset = 0;
            chB4StatsOffset = 0;

            /* Qoffset */
            chA1QOffset = 0;
            chA2QOffset = 0;
            chA3QOffset = 0;
            chA4QOffset = 0;

            chB1QOffset = 0;
            chB2QOffset = 0;
            chB3QOffset = 0;
            chB4QOffset = 0;

            // The twelve-slot offsets are cleared as well. Because the PM header calls this first,
            // offset headers parsed after it keep their values, and any parsed before it lose
            // them.
            qOffsetD1_A = 0;
            qOffsetS1_A = 0;
            qOffsetL1_A = 0;
            qOffsetD2_A = 0;
            qOffsetS2_A = 0;
            qOffsetL2_A = 0;
            qOffsetD1_B = 0;
            qOffsetS1_B = 0;
            qOffsetL1_B = 0;
            qOffsetD2_B = 0;
            qOffsetS2_B = 0;
            qOffsetL2_B = 0;
            qOffsetD1_C = 0;
            qOffsetS1_C = 0;
            qOffsetL1_C = 0;
            qOffsetD2_C = 0;
            qOffsetS2_C = 0;
            qOffsetL2_C = 0;
            qOffsetD1_D = 0;
            qOffsetS1_D = 0;
            qOffsetL1_D = 0;
            qOffsetD2_D = 0;
            qOffsetS2_D = 0;
            qOffsetL2_D = 0;
            qOffsetD1_E = 0;
            qOffsetS1_E = 0;
            qOffsetL1_E = 0;
            qOffsetD2_E = 0;
            qOffsetS2_E = 0;
            qOffsetL2_E = 0;
            qOffsetD1_F = 0;
            qOffsetS1_F = 0;
            qOffsetL1_F = 0;
            qOffsetD2_F = 0;
            qOffsetS2_F = 0;
            qOffsetL2_F = 0;
            qOffsetD1_G = 0;
            qOffsetS1_G = 0;
            qOffsetL1_G = 0;
            qOffsetD2_G = 0;
            qOffsetS2_G = 0;
            qOffsetL2_G = 0;
            qOffsetD1_H = 0;
            qOffsetS1_H = 0;
            qOffsetL1_H = 0;
            qOffsetD2_H = 0;
            qOffsetS2_H = 0;
            qOffsetL2_H = 0;
            qOffsetD1_I = 0;
            qOffsetS1_I = 0;
            qOffsetL1_I = 0;
            qOffsetD2_I = 0;
            qOffsetS2_I = 0;
            qOffsetL2_I = 0;
            qOffsetD1_J = 0;
            qOffsetS1_J = 0;
            qOffsetL1_J = 0;
            qOffsetD2_J = 0;
            qOffsetS2_J = 0;
            qOffsetL2_J = 0;
            qOffsetD1_K = 0;
            qOffsetS1_K = 0;
            qOffsetL1_K = 0;
            qOffsetD2_K = 0;
            qOffsetS2_K = 0;
            qOffsetL2_K = 0;
            qOffsetD1_L = 0;
            qOffsetS1_L = 0;
            qOffsetL1_L = 0;
            qOffsetD2_L = 0;
            qOffsetS2_L = 0;
            qOffsetL2_L = 0;


            // streaming
            ParseSensorStreamClass.adpdlist_D_CH1_P1.Clear();
            // D, S and L lists for two channels under both P groups.
            ParseSensorStreamClass.adpdlist_S_CH1_P1.Clear();
            ParseSensorStreamClass.adpdlist_L_CH1_P1.Clear();

            ParseSensorStreamClass.adpdlist_D_CH2_P1.Clear();
            ParseSensorStreamClass.adpdlist_S_CH2_P1.Clear();
            ParseSensorStreamClass.adpdlist_L_CH2_P1.Clear();

            ParseSensorStreamClass.adpdlist_D_CH1_P2.Clear();
            ParseSensorStreamClass.adpdlist_S_CH1_P2.Clear();
            ParseSensorStreamClass.adpdlist_L_CH1_P2.Clear();

            ParseSensorStreamClass.adpdlist_D_CH2_P2.Clear();
            ParseSensorStreamClass.adpdlist_S_CH2_P2.Clear();
            ParseSensorStreamClass.adpdlist_L_CH2_P2.Clear();

        }

        /// <summary>
        /// CTR header for the two-slot sensor. Layout: byte 0 mode; byte 2 CTR status; bytes 3-10
        /// four 16-bit fields for slot A; bytes 11-18 and 19-26 two 8-byte doubles for A; bytes
        /// 27-50 the same fields for slot B; bytes 51-54 the two LED selects; and, only if longer
        /// than 55 bytes, two 8-byte part-to-part scalers at 55 and 63. Nothing is stored unless
        /// mode is HEADER_MODE.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_WTLOG(M2M2Packet packet)
        {
            JObject obj = null;
            // Mode is read first but only decides whether anything is stored and emitted; the
            // status byte is read from byte 2 regardless.
            int mode = packet.Payload[0];
            int ctr_status = packet.Payload[2];
            double partToPartScalerA = 1;
            double partToPartScalerB = 1;

            if (mode == HEADER_MODE)
            {
                //CTR = Cal Test Report, enabled if more than 0
                if (ctr_status > 0)
                {
                    // Any non-zero status turns unit conversion on and keeps the raw byte, so both
                    // the CTR bits and the PTR bits stay available in logCtrPtrStatus.
                    is_UnitConversionEnabled = true;
                    logCtrPtrStatus = ctr_status;
                }
                else
                {
                    is_UnitConversionEnabled = false;
                    logCtrPtrStatus = 0;
                }

                // A payload shorter than 55 bytes makes one of these index reads throw
                // IndexOutOfRangeException, which this method does not catch.
                int A_PULSE_COUNT = Utils.Assemble_int(packet.Payload[3], packet.Payload[4]);
                // The integration and TIA fields are multiplied by 1000 when read; consumers of
                // ctrA and ctrB see the scaled value.
                int A_INTEG_REG = Utils.Assemble_int(packet.Payload[5], packet.Payload[6]) * 1000;
                int A_TIA_FR = Utils.Assemble_int(packet.Payload[7], packet.Payload[8]) * 1000;
                int A_TIA_PULSEW = Utils.Assemble_int(packet.Payload[9], packet.Payload[10]);
                byte[] A_BPF_GAIN = new byte[8];
                byte[] A_LED_CURRENT = new byte[8];
                // Each double is copied into its own 8-byte array before conversion, so the source
                // offset alone ties a value to its field: 11 for gain and 19 for LED current.
                Buffer.BlockCopy(packet.Payload, 11, A_BPF_GAIN, 0, 8);
                double A_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(A_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, 19, A_LED_CURRENT, 0, 8);
                double A_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(A_LED_CURRENT);

                // Slot B repeats slot A's layout 24 bytes later, since 27 is 3 + 24.
                int B_PULSE_COUNT = Utils.Assemble_int(packet.Payload[27], packet.Payload[28]);
                int B_INTEG_REG = Utils.Assemble_int(packet.Payload[29], packet.Payload[30]) * 1000;
                int B_TIA_FR = Utils.Assemble_int(packet.Payload[31], packet.Payload[32]) * 1000;
                int B_TIA_PULSEW = Utils.Assemble_int(packet.Payload[33], packet.Payload[34]);
                byte[] B_BPF_GAIN = new byte[8];
                byte[] B_LED_CURRENT = new byte[8];
                Buffer.BlockCopy(packet.Payload, 35, B_BPF_GAIN, 0, 8);
                double B_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(B_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, 43, B_LED_CURRENT, 0, 8);
                double B_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(B_LED_CURRENT);

                // The LED selects sit after both slot blocks rather than inside them.
                int A_LED_SEL = Utils.Assemble_int(packet.Payload[51], packet.Payload[52]);
                int B_LED_SEL = Utils.Assemble_int(packet.Payload[53], packet.Payload[54]);

                // Older headers end at byte 54. When the scalers are absent,
                // SetPartToPartScalerValue is not called, so it keeps whatever scalers were set
                // before.
                if (packet.Payload.Length > 55)
                {
                    // A payload of 56 to 70 bytes passes the length test but is too short for both
                    // scalers, and Buffer.BlockCopy then throws ArgumentException.
                    byte[] scalerABytes = new byte[8];
                    Buffer.BlockCopy(packet.Payload, 55, scalerABytes, 0, 8);
                    partToPartScalerA = Utils.ConvertByteArrayToDouble(scalerABytes);
                    byte[] scalerBBytes = new byte[8];
                    Buffer.BlockCopy(packet.Payload, 63, scalerBBytes, 0, 8);
                    partToPartScalerB = Utils.ConvertByteArrayToDouble(scalerBBytes);
                    CalculatePTR.SetPartToPartScalerValue(partToPartScalerA, partToPartScalerB);
                }

                /* CTR values */
                ctrA.PulseNumber = A_PULSE_COUNT;
                ctrA.IntegRegVal = A_INTEG_REG;
                ctrA.TiaFeedbackReg = A_TIA_FR;
                ctrA.PulseWidth = A_TIA_PULSEW;
                ctrA.BPFGainValue = A_BPF_GAIN_double;
                ctrA.FinalLedCurrent = A_LED_CURRENT_double;
                ctrA.LedSelect = A_LED_SEL;

                ctrB.PulseNumber = B_PULSE_COUNT;
                ctrB.IntegRegVal = B_INTEG_REG;
                ctrB.TiaFeedbackReg = B_TIA_FR;
                ctrB.PulseWidth = B_TIA_PULSEW;
                ctrB.BPFGainValue = B_BPF_GAIN_double;
                ctrB.FinalLedCurrent = B_LED_CURRENT_double;
                ctrB.LedSelect = B_LED_SEL;

                // Only the status is emitted; the slot values are kept only in ctrA and ctrB.
                obj = new JObject(new JProperty("CTRSettings", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                            new JProperty("CTREnabled", ctr_status))));
            }//end of mode check Header_Mode

            return obj;
        }

        /// <summary>
        /// CTR header for the twelve-slot sensor. After byte 0 (mode), byte 1 (skipped) and byte 2
        /// (status), each slot takes 26 bytes: five 16-bit fields plus two doubles. Twelve slots
        /// therefore fill bytes 3-314. Twelve LED selects follow at 315-338, twelve decimations at
        /// 339-362, the sampling frequency double at 363-370, and the app type byte at 371.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_ADPDCLWTLOG(M2M2Packet packet)
        {
            JObject obj = null;
            int offset;
            double SAMPLING_FREQ;
            offset = 0;

            // Mode and status are read before the mode check, but nothing is stored when mode is
            // not HEADER_MODE.
            int mode = packet.Payload[offset++];
            // Byte 1 is skipped; only byte 0 (mode) and byte 2 (CTR status) are used before the
            // slot blocks.
            offset++;
            int ctr_status = packet.Payload[offset++];
            SAMPLING_FREQ = 0;

            if (mode == HEADER_MODE)
            {
                //CTR = Cal Test Report, enabled if more than 0
                if (ctr_status > 0)
                {
                    // Same status handling as the two-slot header, so whichever CTR header comes
                    // last decides is_UnitConversionEnabled.
                    is_UnitConversionEnabled = true;
                    logCtrPtrStatus = ctr_status;
                }
                else
                {
                    is_UnitConversionEnabled = false;
                    logCtrPtrStatus = 0;
                }

                // Each offset++ pair is evaluated left to right, so Assemble_int gets the lower
                // byte index first.
                int S1_PULSE_COUNT = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                // The * 1000 applies to the assembled value, so a field of 25 is stored as 25,000.
                int S1_INTEG_REG = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S1_TIA_FR = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                // Unlike the two-slot layout, each slot carries a second TIA field, for channel 2.
                int S1_TIA_FR_CH2 = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S1_TIA_PULSEW = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                byte[] S1_BPF_GAIN = new byte[8];
                byte[] S1_LED_CURRENT = new byte[8];
                // Both doubles are read relative to offset and offset is advanced once by 16
                // afterwards. If the read order changes, that advance has to stay in step.
                Buffer.BlockCopy(packet.Payload, offset, S1_BPF_GAIN, 0, 8);
                double S1_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(S1_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, offset + 8, S1_LED_CURRENT, 0, 8);
                double S1_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(S1_LED_CURRENT);
                // Each slot block is 10 bytes of fields plus 16 bytes of doubles. Slot n begins at
                // byte 3 + 26 * (n - 1), so slot 2 starts at 29 and slot 12 at 289.
                offset = offset + 16;

                int S2_PULSE_COUNT = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S2_INTEG_REG = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S2_TIA_FR = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S2_TIA_FR_CH2 = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S2_TIA_PULSEW = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                byte[] S2_BPF_GAIN = new byte[8];
                byte[] S2_LED_CURRENT = new byte[8];
                Buffer.BlockCopy(packet.Payload, offset, S2_BPF_GAIN, 0, 8);
                double S2_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(S2_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, offset + 8, S2_LED_CURRENT, 0, 8);
                double S2_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(S2_LED_CURRENT);
                offset = offset + 16;

                int S3_PULSE_COUNT = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S3_INTEG_REG = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S3_TIA_FR = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S3_TIA_FR_CH2 = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S3_TIA_PULSEW = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                byte[] S3_BPF_GAIN = new byte[8];
                byte[] S3_LED_CURRENT = new byte[8];
                Buffer.BlockCopy(packet.Payload, offset, S3_BPF_GAIN, 0, 8);
                double S3_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(S3_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, offset + 8, S3_LED_CURRENT, 0, 8);
                double S3_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(S3_LED_CURRENT);
                offset = offset + 16;

                int S4_PULSE_COUNT = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S4_INTEG_REG = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S4_TIA_FR = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S4_TIA_FR_CH2 = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S4_TIA_PULSEW = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                byte[] S4_BPF_GAIN = new byte[8];
                byte[] S4_LED_CURRENT = new byte[8];
                Buffer.BlockCopy(packet.Payload, offset, S4_BPF_GAIN, 0, 8);
                double S4_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(S4_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, offset + 8, S4_LED_CURRENT, 0, 8);
                double S4_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(S4_LED_CURRENT);
                offset = offset + 16;

                int S5_PULSE_COUNT = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S5_INTEG_REG = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S5_TIA_FR = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S5_TIA_FR_CH2 = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S5_TIA_PULSEW = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                byte[] S5_BPF_GAIN = new byte[8];
                byte[] S5_LED_CURRENT = new byte[8];
                Buffer.BlockCopy(packet.Payload, offset, S5_BPF_GAIN, 0, 8);
                double S5_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(S5_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, offset + 8, S5_LED_CURRENT, 0, 8);
                double S5_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(S5_LED_CURRENT);
                offset = offset + 16;

                int S6_PULSE_COUNT = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S6_INTEG_REG = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S6_TIA_FR = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S6_TIA_FR_CH2 = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S6_TIA_PULSEW = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                byte[] S6_BPF_GAIN = new byte[8];
                byte[] S6_LED_CURRENT = new byte[8];
                Buffer.BlockCopy(packet.Payload, offset, S6_BPF_GAIN, 0, 8);
                double S6_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(S6_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, offset + 8, S6_LED_CURRENT, 0, 8);
                double S6_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(S6_LED_CURRENT);
                offset = offset + 16;

                int S7_PULSE_COUNT = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S7_INTEG_REG = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S7_TIA_FR = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S7_TIA_FR_CH2 = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S7_TIA_PULSEW = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                byte[] S7_BPF_GAIN = new byte[8];
                byte[] S7_LED_CURRENT = new byte[8];
                Buffer.BlockCopy(packet.Payload, offset, S7_BPF_GAIN, 0, 8);
                double S7_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(S7_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, offset + 8, S7_LED_CURRENT, 0, 8);
                double S7_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(S7_LED_CURRENT);
                offset = offset + 16;

                int S8_PULSE_COUNT = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S8_INTEG_REG = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S8_TIA_FR = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S8_TIA_FR_CH2 = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S8_TIA_PULSEW = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                byte[] S8_BPF_GAIN = new byte[8];
                byte[] S8_LED_CURRENT = new byte[8];
                Buffer.BlockCopy(packet.Payload, offset, S8_BPF_GAIN, 0, 8);
                double S8_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(S8_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, offset + 8, S8_LED_CURRENT, 0, 8);
                double S8_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(S8_LED_CURRENT);
                offset = offset + 16;

                int S9_PULSE_COUNT = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S9_INTEG_REG = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S9_TIA_FR = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S9_TIA_FR_CH2 = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S9_TIA_PULSEW = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                byte[] S9_BPF_GAIN = new byte[8];
                byte[] S9_LED_CURRENT = new byte[8];
                Buffer.BlockCopy(packet.Payload, offset, S9_BPF_GAIN, 0, 8);
                double S9_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(S9_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, offset + 8, S9_LED_CURRENT, 0, 8);
                double S9_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(S9_LED_CURRENT);
                offset = offset + 16;

                int S10_PULSE_COUNT = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S10_INTEG_REG = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S10_TIA_FR = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S10_TIA_FR_CH2 = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S10_TIA_PULSEW = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                byte[] S10_BPF_GAIN = new byte[8];
                byte[] S10_LED_CURRENT = new byte[8];
                Buffer.BlockCopy(packet.Payload, offset, S10_BPF_GAIN, 0, 8);
                double S10_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(S10_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, offset + 8, S10_LED_CURRENT, 0, 8);
                double S10_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(S10_LED_CURRENT);
                offset = offset + 16;

                int S11_PULSE_COUNT = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S11_INTEG_REG = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S11_TIA_FR = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S11_TIA_FR_CH2 = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S11_TIA_PULSEW = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                byte[] S11_BPF_GAIN = new byte[8];
                byte[] S11_LED_CURRENT = new byte[8];
                Buffer.BlockCopy(packet.Payload, offset, S11_BPF_GAIN, 0, 8);
                double S11_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(S11_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, offset + 8, S11_LED_CURRENT, 0, 8);
                double S11_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(S11_LED_CURRENT);
                offset = offset + 16;

                int S12_PULSE_COUNT = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S12_INTEG_REG = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S12_TIA_FR = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S12_TIA_FR_CH2 = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]) * 1000;
                int S12_TIA_PULSEW = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                byte[] S12_BPF_GAIN = new byte[8];
                byte[] S12_LED_CURRENT = new byte[8];
                Buffer.BlockCopy(packet.Payload, offset, S12_BPF_GAIN, 0, 8);
                double S12_BPF_GAIN_double = Utils.ConvertByteArrayToDouble(S12_BPF_GAIN);
                Buffer.BlockCopy(packet.Payload, offset + 8, S12_LED_CURRENT, 0, 8);
                double S12_LED_CURRENT_double = Utils.ConvertByteArrayToDouble(S12_LED_CURRENT);
                offset = offset + 16;

                // After twelve 26-byte blocks, offset is 3 + 312 = 315, the first LED select.
                int S1_LED_SEL = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S2_LED_SEL = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S3_LED_SEL = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S4_LED_SEL = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S5_LED_SEL = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S6_LED_SEL = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S7_LED_SEL = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S8_LED_SEL = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S9_LED_SEL = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S10_LED_SEL = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S11_LED_SEL = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S12_LED_SEL = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);

                // Decimations follow at 339, two bytes per slot in slot order.
                int S1_DECIMATION = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S2_DECIMATION = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S3_DECIMATION = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S4_DECIMATION = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S5_DECIMATION = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S6_DECIMATION = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S7_DECIMATION = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S8_DECIMATION = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S9_DECIMATION = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S10_DECIMATION = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S11_DECIMATION = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);
                int S12_DECIMATION = Utils.Assemble_int(packet.Payload[offset++], packet.Payload[offset++]);

                byte[] SAMPLING_FREQ_BYTES = new byte[8];
                // Offset is 339 + 24 = 363 here, so the frequency occupies bytes 363-370.
                Buffer.BlockCopy(packet.Payload, offset, SAMPLING_FREQ_BYTES, 0, 8);
                // Like the other doubles, the value is copied into a scratch array before
                // conversion.
                SAMPLING_FREQ = Utils.ConvertByteArrayToDouble(SAMPLING_FREQ_BYTES);
                // Also stored globally as SampleFrequency; only the per-slot rates below are used
                // for the ECG and PPG filter setup.
                SampleFrequency = SAMPLING_FREQ;
                offset = offset + 8;
                // appType is set here from the header, and SYS_PM can later override it to PERSEUS
                // when the board id says so. The filter setup in the ECG header and the timestamp
                // routines branch on it, so this header has to be parsed before those.
                appType = Utils.Assemble_int(packet.Payload[offset++]);

                /* CTR values */
                ctrSlotA.PulseNumber = S1_PULSE_COUNT;
                ctrSlotA.IntReg = S1_INTEG_REG;
                ctrSlotA.TiaGainCH1 = S1_TIA_FR;
                ctrSlotA.TiaGainCH2 = S1_TIA_FR_CH2;
                ctrSlotA.PulseWidth = S1_TIA_PULSEW;
                ctrSlotA.BPFGainValue = S1_BPF_GAIN_double;
                ctrSlotA.FinalLedCurrent = S1_LED_CURRENT_double;
                ctrSlotA.LedSelect = S1_LED_SEL;
                ctrSlotA.Decimation = S1_DECIMATION;

                ctrSlotB.PulseNumber = S2_PULSE_COUNT;
                ctrSlotB.IntReg = S2_INTEG_REG;
                ctrSlotB.TiaGainCH1 = S2_TIA_FR;
                ctrSlotB.TiaGainCH2 = S2_TIA_FR_CH2;
                ctrSlotB.PulseWidth = S2_TIA_PULSEW;
                ctrSlotB.BPFGainValue = S2_BPF_GAIN_double;
                ctrSlotB.FinalLedCurrent = S2_LED_CURRENT_double;
                ctrSlotB.LedSelect = S2_LED_SEL;
                ctrSlotB.Decimation = S2_DECIMATION;

                ctrSlotC.PulseNumber = S3_PULSE_COUNT;
                ctrSlotC.IntReg = S3_INTEG_REG;
                ctrSlotC.TiaGainCH1 = S3_TIA_FR;
                ctrSlotC.TiaGainCH2 = S3_TIA_FR_CH2;
                ctrSlotC.PulseWidth = S3_TIA_PULSEW;
                ctrSlotC.BPFGainValue = S3_BPF_GAIN_double;
                ctrSlotC.FinalLedCurrent = S3_LED_CURRENT_double;
                ctrSlotC.LedSelect = S3_LED_SEL;
                ctrSlotC.Decimation = S3_DECIMATION;

                ctrSlotD.PulseNumber = S4_PULSE_COUNT;
                ctrSlotD.IntReg = S4_INTEG_REG;
                ctrSlotD.TiaGainCH1 = S4_TIA_FR;
                ctrSlotD.TiaGainCH2 = S4_TIA_FR_CH2;
                ctrSlotD.PulseWidth = S4_TIA_PULSEW;
                ctrSlotD.BPFGainValue = S4_BPF_GAIN_double;
                ctrSlotD.FinalLedCurrent = S4_LED_CURRENT_double;
                ctrSlotD.LedSelect = S4_LED_SEL;
                ctrSlotD.Decimation = S4_DECIMATION;

                ctrSlotE.PulseNumber = S5_PULSE_COUNT;
                ctrSlotE.IntReg = S5_INTEG_REG;
                ctrSlotE.TiaGainCH1 = S5_TIA_FR;
                ctrSlotE.TiaGainCH2 = S5_TIA_FR_CH2;
                ctrSlotE.PulseWidth = S5_TIA_PULSEW;
                ctrSlotE.BPFGainValue = S5_BPF_GAIN_double;
                ctrSlotE.FinalLedCurrent = S5_LED_CURRENT_double;
                ctrSlotE.LedSelect = S5_LED_SEL;
                ctrSlotE.Decimation = S5_DECIMATION;

                ctrSlotF.PulseNumber = S6_PULSE_COUNT;
                ctrSlotF.IntReg = S6_INTEG_REG;
                ctrSlotF.TiaGainCH1 = S6_TIA_FR;
                ctrSlotF.TiaGainCH2 = S6_TIA_FR_CH2;
                ctrSlotF.PulseWidth = S6_TIA_PULSEW;
                ctrSlotF.BPFGainValue = S6_BPF_GAIN_double;
                ctrSlotF.FinalLedCurrent = S6_LED_CURRENT_double;
                ctrSlotF.LedSelect = S6_LED_SEL;
                ctrSlotF.Decimation = S6_DECIMATION;

                ctrSlotG.PulseNumber = S7_PULSE_COUNT;
                ctrSlotG.IntReg = S7_INTEG_REG;
                ctrSlotG.TiaGainCH1 = S7_TIA_FR;
                ctrSlotG.TiaGainCH2 = S7_TIA_FR_CH2;
                ctrSlotG.PulseWidth = S7_TIA_PULSEW;
                ctrSlotG.BPFGainValue = S7_BPF_GAIN_double;
                ctrSlotG.FinalLedCurrent = S7_LED_CURRENT_double;
                ctrSlotG.LedSelect = S7_LED_SEL;
                ctrSlotG.Decimation = S7_DECIMATION;

                ctrSlotH.PulseNumber = S8_PULSE_COUNT;
                ctrSlotH.IntReg = S8_INTEG_REG;
                ctrSlotH.TiaGainCH1 = S8_TIA_FR;
                ctrSlotH.TiaGainCH2 = S8_TIA_FR_CH2;
                ctrSlotH.PulseWidth = S8_TIA_PULSEW;
                ctrSlotH.BPFGainValue = S8_BPF_GAIN_double;
                ctrSlotH.FinalLedCurrent = S8_LED_CURRENT_double;
                ctrSlotH.LedSelect = S8_LED_SEL;
                ctrSlotH.Decimation = S8_DECIMATION;

                ctrSlotI.PulseNumber = S9_PULSE_COUNT;
                ctrSlotI.IntReg = S9_INTEG_REG;
                ctrSlotI.TiaGainCH1 = S9_TIA_FR;
                ctrSlotI.TiaGainCH2 = S9_TIA_FR_CH2;
                ctrSlotI.PulseWidth = S9_TIA_PULSEW;
                ctrSlotI.BPFGainValue = S9_BPF_GAIN_double;
                ctrSlotI.FinalLedCurrent = S9_LED_CURRENT_double;
                ctrSlotI.LedSelect = S9_LED_SEL;
                ctrSlotI.Decimation = S9_DECIMATION;

                ctrSlotJ.PulseNumber = S10_PULSE_COUNT;
                ctrSlotJ.IntReg = S10_INTEG_REG;
                ctrSlotJ.TiaGainCH1 = S10_TIA_FR;
                ctrSlotJ.TiaGainCH2 = S10_TIA_FR_CH2;
                ctrSlotJ.PulseWidth = S10_TIA_PULSEW;
                ctrSlotJ.BPFGainValue = S10_BPF_GAIN_double;
                ctrSlotJ.FinalLedCurrent = S10_LED_CURRENT_double;
                ctrSlotJ.LedSelect = S10_LED_SEL;
                ctrSlotJ.Decimation = S10_DECIMATION;

                ctrSlotK.PulseNumber = S11_PULSE_COUNT;
                ctrSlotK.IntReg = S11_INTEG_REG;
                ctrSlotK.TiaGainCH1 = S11_TIA_FR;
                ctrSlotK.TiaGainCH2 = S11_TIA_FR_CH2;
                ctrSlotK.PulseWidth = S11_TIA_PULSEW;
                ctrSlotK.BPFGainValue = S11_BPF_GAIN_double;
                ctrSlotK.FinalLedCurrent = S11_LED_CURRENT_double;
                ctrSlotK.LedSelect = S11_LED_SEL;
                ctrSlotK.Decimation = S11_DECIMATION;

                ctrSlotL.PulseNumber = S12_PULSE_COUNT;
                ctrSlotL.IntReg = S12_INTEG_REG;
                ctrSlotL.TiaGainCH1 = S12_TIA_FR;
                ctrSlotL.TiaGainCH2 = S12_TIA_FR_CH2;
                ctrSlotL.PulseWidth = S12_TIA_PULSEW;
                ctrSlotL.BPFGainValue = S12_BPF_GAIN_double;
                ctrSlotL.FinalLedCurrent = S12_LED_CURRENT_double;
                ctrSlotL.LedSelect = S12_LED_SEL;
                ctrSlotL.Decimation = S12_DECIMATION;

                // Per-slot output rate is the sampling frequency divided by that slot's
                // decimation; for example 100 Hz with decimation 4 gives 25 Hz. A decimation of 0
                // gives Infinity through double division, not an exception, and that value then
                // reaches the per-slot filter setup.
                SlotFreq[0] = SAMPLING_FREQ / ctrSlotA.Decimation;
                SlotFreq[1] = SAMPLING_FREQ / ctrSlotB.Decimation;
                SlotFreq[2] = SAMPLING_FREQ / ctrSlotC.Decimation;
                SlotFreq[3] = SAMPLING_FREQ / ctrSlotD.Decimation;
                SlotFreq[4] = SAMPLING_FREQ / ctrSlotE.Decimation;
                SlotFreq[5] = SAMPLING_FREQ / ctrSlotF.Decimation;
                SlotFreq[6] = SAMPLING_FREQ / ctrSlotG.Decimation;
                SlotFreq[7] = SAMPLING_FREQ / ctrSlotH.Decimation;
                SlotFreq[8] = SAMPLING_FREQ / ctrSlotI.Decimation;
                SlotFreq[9] = SAMPLING_FREQ / ctrSlotJ.Decimation;
                SlotFreq[10] = SAMPLING_FREQ / ctrSlotK.Decimation;
                SlotFreq[11] = SAMPLING_FREQ / ctrSlotL.Decimation;

                // Only the decimations and the rate are emitted; the other slot fields are kept in
                // the ctrSlot statics for unit conversion.
                obj = new JObject(new JProperty("CTRSettingsADPDCL", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                            new JProperty("CTREnabled", ctr_status), new JProperty("Sampling_Frequency", SAMPLING_FREQ),
                                            new JProperty("Decimation_A", S1_DECIMATION),
                                            new JProperty("Decimation_B", S2_DECIMATION),
                                            new JProperty("Decimation_C", S3_DECIMATION),
                                            new JProperty("Decimation_D", S4_DECIMATION),
                                            new JProperty("Decimation_E", S5_DECIMATION),
                                            new JProperty("Decimation_F", S6_DECIMATION),
                                            new JProperty("Decimation_G", S7_DECIMATION),
                                            new JProperty("Decimation_H", S8_DECIMATION),
                                            new JProperty("Decimation_I", S9_DECIMATION),
                                            new JProperty("Decimation_J", S10_DECIMATION),
                                            new JProperty("Decimation_K", S11_DECIMATION),
                                            new JProperty("Decimation_L", S12_DECIMATION))));
            }//end of mode check Header_Mode

            return obj;
        }

        /// <summary>
        /// ECG and PPG filter header. Layout: byte 0 mode, 1 logged flag, 2 ECG type, 3-4 sample
        /// rate, 5 median, 6 tap count, 7 filter type, 8 unit type, 9 Kadj, 10-11 capacitance, 12
        /// padding, 13-20 lower cutoff, 21-28 upper cutoff. Only when the packet length is 80 does
        /// a PPG block follow at 29: rate (2 bytes), taps, type, one padding byte, then two doubles
        /// at 34 and 42. All values are stored even when mode is not HEADER_MODE.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_ECGLOG(M2M2Packet packet)
        {
            JObject obj = null;
            // i walks the payload and ends just past the last field read.
            int i = 0;
            byte[] lowerCutOffBytes = new byte[8];
            byte[] upperCutOffBytes = new byte[8];

            // Mode only gates the JSON at the end; every value below is stored and every filter is
            // rebuilt regardless of it.
            int mode = packet.Payload[i++];
            uVCons = 0.92;

            ECGLogged = packet.Payload[i++];
            ECGType = packet.Payload[i++];
            // Bytes 3 and 4; Assemble_uint decides their order.
            SampleFreq = Utils.Assemble_uint(packet.Payload[i++], packet.Payload[i++]);
            ECGMedian = packet.Payload[i++];
            // Taps, filter type, unit type and Kadj are single bytes at 6, 7, 8 and 9.
            filterTapECG = packet.Payload[i++];
            filterTypeECG = packet.Payload[i++];
            unitTypeECG = packet.Payload[i++];
            Kadj = packet.Payload[i++];
            // The two-byte raw value is held in a double here and scaled further down.
            uVCap = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);
            i = i + 1;//for padding
            // The post-increment makes i one past the lower cutoff's start, so i + 7 points
            // exactly 8 bytes on, at the upper cutoff.
            Buffer.BlockCopy(packet.Payload, (i++), lowerCutOffBytes, 0, 8);
            Buffer.BlockCopy(packet.Payload, i + (8 - 1), upperCutOffBytes, 0, 8);
            lowerCutOff = Utils.ConvertByteArrayToDouble(lowerCutOffBytes);
            upperCutOff = Utils.ConvertByteArrayToDouble(upperCutOffBytes);
            // Other lengths keep the PPG rate, taps, type and cutoffs from earlier headers or from
            // the field defaults (0.4 to 5 Hz, 8 taps).
            if (packet.Length == 80)
            {
                // Steps from one past the lower cutoff's start to just past the upper cutoff: 1 +
                // 7 + 8 = 16 bytes after byte 13, which lands on byte 29.
                i = i + (8 - 1) + upperCutOffBytes.Length;
                // PPG block: rate at 29-30, taps at 31, type at 32 and padding at 33.
                SampleFreqPPG = Utils.Assemble_uint(packet.Payload[i++], packet.Payload[i++]);
                filterTapPPG = packet.Payload[i++];
                filterTypePPG = packet.Payload[i++];
                i = i + 1;
                // i is 34 here. The post-increment makes it 35, and 35 + 7 reads the upper cutoff
                // at 42, the same step as for the ECG cutoffs.
                Buffer.BlockCopy(packet.Payload, (i++), lowerCutOffBytes, 0, 8);
                Buffer.BlockCopy(packet.Payload, i + (8 - 1), upperCutOffBytes, 0, 8);
                lowerCutOffPPG = Utils.ConvertByteArrayToDouble(lowerCutOffBytes);
                // These replace the defaults of 0.4 and 5 only in this 80-byte case.
                upperCutOffPPG = Utils.ConvertByteArrayToDouble(upperCutOffBytes);
            }

            // Scaled in place, which is why both values are re-read or reset on every call;
            // otherwise a second header would scale them again.
            uVCons = uVCons * Math.Pow(10, -15);
            // For example 470 becomes 4.7e-10, and uVCons becomes 0.92e-15, that is 9.2e-16.
            uVCap = uVCap * Math.Pow(10, -12);

            // Tap counters restart so filters built below start with fresh sample counts.
            filtertapCount = 0;
            filtertapCountPPG = 0;
            filtertapCountB = 0;

            // Fresh arrays drop filter instances from an earlier header. Slots left unset by the
            // switch below stay null, and so do the SPO2 arrays for filter types other than
            // band-pass.
            activeFilterInstSignalCH1 = new IFilter[slotCount];
            activeFilterInstSignalCH2 = new IFilter[slotCount];
            activeFilterInstSignalCH1_SPO2 = new IFilter[slotCount];
            activeFilterInstSignalCH2_SPO2 = new IFilter[slotCount];
            activeFilterInstSignalCH1_PPG = new IFilter[slotCount];
            activeFilterInstSignalCH2_PPG = new IFilter[slotCount];



            // Filters are built when ECG is logged, when the log is Perseus, or whenever the ECG
            // filter type is non-zero; type 0 builds nothing in any case.
            if ((ECGLogged == 1 || appType == PERSEUS) || (filterTypeECG != 0))
            {
                // The switch is on a UInt32; the int case labels are constants and convert to it.
                switch (filterTypeECG)
                {
                    case 0:
                        break;
                    // Type 1 builds moving-average filters for the single stream and for both
                    // channels of all twelve slots.
                    case 1:
                        // Each case creates a new single-stream instance, so an instance from an
                        // earlier header is replaced only for the type selected now.
                        movingAverageFilter = new MovingAverage();
                        // The single-stream filter uses the integer sample rate. The per-slot
                        // instances below use SlotFreq, so the CTR header that fills SlotFreq has
                        // to come first.
                        movingAverageFilter.CreateFilter((int)filterTapECG, (int)SampleFreq, lowerCutOff, upperCutOff);
                        for (int slot = 0; slot < slotCount; slot++)
                        {
                            activeFilterInstSignalCH1[slot] = new MovingAverage();
                            activeFilterInstSignalCH2[slot] = new MovingAverage();
                            // Each slot's filter gets its own rate from SlotFreq, so slots with
                            // different decimations get different filters from the same taps and
                            // cutoffs.
                            activeFilterInstSignalCH1[slot].CreateFilter((int)filterTapECG, SlotFreq[slot], lowerCutOff, upperCutOff);
                            activeFilterInstSignalCH2[slot].CreateFilter((int)filterTapECG, SlotFreq[slot], lowerCutOff, upperCutOff);
                        }
                        break;
                    // Type 2 builds delay filters in the same pattern.
                    case 2:
                        delayFilter = new Delay();
                        delayFilter.CreateFilter((int)filterTapECG, (int)SampleFreq, lowerCutOff, upperCutOff);
                        for (int slot = 0; slot < slotCount; slot++)
                        {
                            activeFilterInstSignalCH1[slot] = new Delay();
                            activeFilterInstSignalCH2[slot] = new Delay();
                            activeFilterInstSignalCH1[slot].CreateFilter((int)filterTapECG, SlotFreq[slot], lowerCutOff, upperCutOff);
                            activeFilterInstSignalCH2[slot].CreateFilter((int)filterTapECG, SlotFreq[slot], lowerCutOff, upperCutOff);
                        }
                        break;
                    // Type 3 is the only ECG type that also fills the two SPO2 arrays.
                    case 3:
                        bandPassFilter = new BandPassFiter();
                        bandPassFilter.CreateFilter((int)filterTapECG, (int)SampleFreq, lowerCutOff, upperCutOff);
                        for (int slot = 0; slot < slotCount; slot++)
                        {
                            activeFilterInstSignalCH1[slot] = new BandPassFiter();
                            activeFilterInstSignalCH2[slot] = new BandPassFiter();

                            // The SPO2 arrays get separate instances, so their filter state stays
                            // apart from the CH1 and CH2 filters of the same slot.
                            activeFilterInstSignalCH1_SPO2[slot] = new BandPassFiter();
                            activeFilterInstSignalCH2_SPO2[slot] = new BandPassFiter();

                            activeFilterInstSignalCH1[slot].CreateFilter((int)filterTapECG, SlotFreq[slot], lowerCutOff, upperCutOff);                           
                            activeFilterInstSignalCH2[slot].CreateFilter((int)filterTapECG, SlotFreq[slot], lowerCutOff, upperCutOff);

                            activeFilterInstSignalCH1_SPO2[slot].CreateFilter((int)filterTapECG, SlotFreq[slot], lowerCutOff, upperCutOff);
                            activeFilterInstSignalCH2_SPO2[slot].CreateFilter((int)filterTapECG, SlotFreq[slot], lowerCutOff, upperCutOff);
                        }
                        break;
                    // Type 4 uses LPF; both cutoffs are passed, as for every other type, and LPF
                    // decides which of them it uses.
                    case 4:
                        lowPassFilter = new LPF();
                        lowPassFilter.CreateFilter((int)filterTapECG, (int)SampleFreq, lowerCutOff, upperCutOff);
                        for (int slot = 0; slot < slotCount; slot++)
                        {
                            activeFilterInstSignalCH1[slot] = new LPF();
                            activeFilterInstSignalCH2[slot] = new LPF();
                            activeFilterInstSignalCH1[slot].CreateFilter((int)filterTapECG, SlotFreq[slot], lowerCutOff, upperCutOff);
                            activeFilterInstSignalCH2[slot].CreateFilter((int)filterTapECG, SlotFreq[slot], lowerCutOff, upperCutOff);
                        }
                        break;
                    // Type 5 builds band-stop filters.
                    case 5:
                        bandStopFilter = new BandStopFilter();
                        bandStopFilter.CreateFilter((int)filterTapECG, (int)SampleFreq, lowerCutOff, upperCutOff);
                        for (int slot = 0; slot < slotCount; slot++)
                        {
                            activeFilterInstSignalCH1[slot] = new BandStopFilter();
                            activeFilterInstSignalCH2[slot] = new BandStopFilter();
                            activeFilterInstSignalCH1[slot].CreateFilter((int)filterTapECG, SlotFreq[slot], lowerCutOff, upperCutOff);
                            activeFilterInstSignalCH2[slot].CreateFilter((int)filterTapECG, SlotFreq[slot], lowerCutOff, upperCutOff);
                        }
                        break;
                    // Any other value builds nothing and leaves the per-slot arrays holding nulls.
                    default:
                        break;
                }
            }
            // Runs after the ECG switch. For Perseus with PPG type 1 or 3, it overwrites the
            // per-slot CH1/CH2 filters, so the PPG settings win over the ECG ones there.
            switch (filterTypePPG)
            {
                // The system PM header sets filterTypePPG to 0, so after it this case is taken
                // unless an 80-byte ECG header has set a type since.
                case 0:
                    break;
                case 1:
                    movingAverageFilterPPG = new MovingAverage();
                    // The moving-average PPG filter is given the ECG cutoffs, while the band-pass
                    // case below uses the PPG cutoffs.
                    movingAverageFilterPPG.CreateFilter((int)filterTapPPG, (int)SampleFreqPPG, lowerCutOff, upperCutOff);
                    // Outside PERSEUS only the single-stream PPG filter is built, and the per-slot
                    // filters from the ECG switch stay.
                    if (appType == PERSEUS)
                    {
                        for (int slot = 0; slot < slotCount; slot++)
                        {
                            // These replace any per-slot ECG filters built above, on both
                            // channels.
                            activeFilterInstSignalCH1[slot] = new MovingAverage();
                            activeFilterInstSignalCH2[slot] = new MovingAverage();
                            activeFilterInstSignalCH1[slot].CreateFilter((int)filterTapPPG, SlotFreq[slot], lowerCutOffPPG, upperCutOffPPG);
                            activeFilterInstSignalCH2[slot].CreateFilter((int)filterTapPPG, SlotFreq[slot], lowerCutOffPPG, upperCutOffPPG);
                        }
                    }
                    break;
                // Type 3 builds the band-pass PPG filter with the PPG rate and the PPG cutoffs.
                case 3:
                    bandPassFilterPPG = new BandPassFiter();
                    bandPassFilterPPG.CreateFilter((int)filterTapPPG, (int)SampleFreqPPG, lowerCutOffPPG, upperCutOffPPG);
                    if (appType == PERSEUS)
                    {
                        for (int slot = 0; slot < slotCount; slot++)
                        {
                            activeFilterInstSignalCH1[slot] = new BandPassFiter();
                            activeFilterInstSignalCH2[slot] = new BandPassFiter();

                            // The SPO2 arrays are also replaced with PPG band-pass filters here.
                            activeFilterInstSignalCH1_SPO2[slot] = new BandPassFiter();
                            activeFilterInstSignalCH2_SPO2[slot] = new BandPassFiter();

                            activeFilterInstSignalCH1[slot].CreateFilter((int)filterTapPPG, SlotFreq[slot], lowerCutOffPPG, upperCutOffPPG);
                            activeFilterInstSignalCH2[slot].CreateFilter((int)filterTapPPG, SlotFreq[slot], lowerCutOffPPG, upperCutOffPPG);

                            activeFilterInstSignalCH1_SPO2[slot].CreateFilter((int)filterTapPPG, SlotFreq[slot], lowerCutOffPPG, upperCutOffPPG);
                            activeFilterInstSignalCH2_SPO2[slot].CreateFilter((int)filterTapPPG, SlotFreq[slot], lowerCutOffPPG, upperCutOffPPG);
                        }
                    }
                    break;
                // PPG types other than 1 and 3 build nothing.
                default:
                    break;
            }
            // Rounded up to even only after every filter above has been created with the value as
            // read. For example 7 taps builds filters with 7, and later users of filterTapPPG see
            // 8.
            if (filterTapPPG % 2 != 0) filterTapPPG++;
            // The ECG tap count is rounded after use in the same way: 9 builds filters with 9, and
            // later readers see 10.
            if (filterTapECG % 2 != 0) filterTapECG++;

            // The four emitted values are the stored ones; tap counts and cutoffs are left out of
            // the JSON.
            if (mode == HEADER_MODE)
            {
                obj = new JObject(new JProperty("ECGSettings", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                            new JProperty("ECGEnabled", ECGLogged),
                                            new JProperty("ECGFilterType", filterTypeECG),
                                            new JProperty("ECGUnitType", unitTypeECG),
                                            new JProperty("PPGFilterType", filterTypePPG))));
            }//end of mode check Header_Mode

            return obj;
        }

        /// <summary>
        /// Math-operation header with four fixed rows. Layout: byte 0 mode; 1-2 sample rate; 3-7
        /// five tap counts; 8-39 four 8-byte constants; 40-44 five filter indexes; 45-47 three
        /// one-byte operators; then six 9-byte strings for sources 0-3, plot A and plot B. The
        /// packet therefore runs to at least byte 101.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_MATH_OP_LOG(M2M2Packet packet)
        {
            JObject obj = null;
            int i = 0;
            int off = 0;
            // Constants are 8-byte doubles, and sources and plot names are 9-byte strings.
            int mathConstantSize = 8;
            int mathOperationSize = 9;

            byte[] mathConstant0Bytes = new byte[mathConstantSize];
            byte[] mathConstant1Bytes = new byte[mathConstantSize];
            byte[] mathConstant2Bytes = new byte[mathConstantSize];
            byte[] mathConstant3Bytes = new byte[mathConstantSize];


            // filtertapCountPPG is reset here but not in the multislot variant.
            filtertapCount = 0;
            filtertapCountPPG = 0;
            filtertapCountB = 0;

            // Mode is read first but only gates the JSON; every value below is stored regardless
            // of it.
            int mode = packet.Payload[i++];

            // Bytes 1-2; this replaces the rate set by the ECG header.
            SampleFreq = Utils.Assemble_uint(packet.Payload[i++], packet.Payload[i++]);
            // Tap counts for rows 0-3 and for the final result sit at bytes 3-7.
            mathtapCount0 = packet.Payload[i++];
            mathtapCount1 = packet.Payload[i++];
            mathtapCount2 = packet.Payload[i++];
            mathtapCount3 = packet.Payload[i++];
            mathtapCount4 = packet.Payload[i++];

           
            // Constants occupy bytes 8-15, 16-23, 24-31 and 32-39; i is 40 after the fourth.
            Buffer.BlockCopy(packet.Payload, i, mathConstant0Bytes, 0, mathConstantSize);
            i = i + (mathConstantSize);
            Buffer.BlockCopy(packet.Payload, i, mathConstant1Bytes, 0, mathConstantSize);
            i = i + (mathConstantSize);
            Buffer.BlockCopy(packet.Payload, i, mathConstant2Bytes, 0, mathConstantSize);
            i = i + (mathConstantSize);
            Buffer.BlockCopy(packet.Payload, i, mathConstant3Bytes, 0, mathConstantSize);
            i = i + (mathConstantSize);
            mathConstant0 = Utils.ConvertByteArrayToDouble(mathConstant0Bytes);
            mathConstant1 = Utils.ConvertByteArrayToDouble(mathConstant1Bytes);
            mathConstant2 = Utils.ConvertByteArrayToDouble(mathConstant2Bytes);
            mathConstant3 = Utils.ConvertByteArrayToDouble(mathConstant3Bytes);
            // Filter indexes sit at bytes 40-44 and are used below as positions in filterName.
            mathSourceFilter0 = packet.Payload[i++];
            mathSourceFilter1 = packet.Payload[i++];
            mathSourceFilter2 = packet.Payload[i++];
            mathSourceFilter3 = packet.Payload[i++];
            mathSourceFilter4 = packet.Payload[i++];
            // off is 45 after the five filter bytes.
            off = i;

            // Each operator is a single byte, for example "+", so the next field starts one byte
            // later.
            mathOperation0 = Utils.Assesmble_string(packet.Payload, off, off + 1);
            off++;
            mathOperation1 = Utils.Assesmble_string(packet.Payload, off, off + 1);
            off++;
            mathOperation2 = Utils.Assesmble_string(packet.Payload, off, off + 1);
            off++;
            // Sources start at 48 and take 9 bytes each: 48, 57, 66 and 75; plot A follows at 84
            // and plot B at 93.
            mathSource0 = Utils.Assesmble_string(packet.Payload, off, off + mathOperationSize);
            off = off + mathOperationSize;
            mathSource1 = Utils.Assesmble_string(packet.Payload, off, off + mathOperationSize);
            off = off + mathOperationSize;
            mathSource2 = Utils.Assesmble_string(packet.Payload, off, off + mathOperationSize);
            off = off + mathOperationSize;
            mathSource3 = Utils.Assesmble_string(packet.Payload, off, off + mathOperationSize);
            off = off + mathOperationSize;

            plotA = Utils.Assesmble_string(packet.Payload, off, off + mathOperationSize);
            off = off + mathOperationSize;
            plotB = Utils.Assesmble_string(packet.Payload, off, off + mathOperationSize);
            off = off + mathOperationSize;

            Console.WriteLine("Plot A: " + plotA);
            Console.WriteLine("Plot B: " + plotB);

            // Set before the filter lookup, so it stays 1 even when an index below throws.
            MathLogged = 1;


            // Rebuilt on every math header. Index 0 is "NONE", so a filter index of 0 in the
            // payload means no filter, and index n picks the nth non-empty filter name.
            filter_property_inst.InitFilterProperty();
            // Cleared before refilling, so names from an earlier math header do not remain at
            // higher indexes.
            filterName.Clear();
            filterName.Add("NONE");
            foreach (FilterPropertyClass.FilterProperty_RootObject prop in filter_property_inst.FilterPropertyList)
            {
                string filterName_ = prop.FilterProperty.FilterName;
                // Empty names are skipped and take no index.
                if (filterName_ != "")
                {
                    // Names containing PPG_BP are left out here but kept in the multislot list, so
                    // the same payload index can name different filters in the two header types.
                    if (!filterName_.Contains("PPG_BP"))
                    {
                        filterName.Add(filterName_);
                    }
                }
            }
            // An index past the end of filterName throws ArgumentOutOfRangeException, and nothing
            // in this method catches it.
            mathFilter0 = filterName[mathSourceFilter0];
            mathFilter1 = filterName[mathSourceFilter1];
            mathFilter2 = filterName[mathSourceFilter2];
            mathFilter3 = filterName[mathSourceFilter3];
            mathFilter4 = filterName[mathSourceFilter4];

            // UpdateLabel has to run after the constants, sources and operators are read, because
            // it builds OprEqn from them and OprEqn is emitted below.
            UpdateLabel();

            // Runs after the filter names, constants and tap counts have been set.
            MathOperation.CreateAllFilterTypeInstance();

            // The JSON echoes each value as stored, with filter names instead of indexes and
            // OprEqn as the expression text.
            if (mode == HEADER_MODE)
            {
                obj = new JObject(new JProperty("MathOperationSettings", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                            new JProperty("tapCount0", mathtapCount0),
                                            new JProperty("tapCount1", mathtapCount1),
                                            new JProperty("tapCount2", mathtapCount2),
                                            new JProperty("tapCount3", mathtapCount3),
                                            new JProperty("tapCountFinal", mathtapCount4),
                                            new JProperty("constant0", mathConstant0),
                                            new JProperty("constant1", mathConstant1),
                                             new JProperty("constant2", mathConstant2),
                                              new JProperty("constant3", mathConstant3),
                                               new JProperty("sourceFilter0", mathFilter0),
                                                new JProperty("sourceFilter1", mathFilter1),
                                                 new JProperty("sourceFilter2", mathFilter2),
                                                  new JProperty("sourceFilter3", mathFilter3),
                                                   new JProperty("sourceFilterFinal", mathFilter4),
                                                   new JProperty("operation0", mathOperation0),
                                                   new JProperty("operation1", mathOperation1),
                                                   new JProperty("operation2", mathOperation2),
                                                   new JProperty("source0", mathSource0),
                                                   new JProperty("source1", mathSource1),
                                                   new JProperty("source2", mathSource2),
                                                   new JProperty("source3", mathSource3),
                                                   new JProperty("MathOperation", OprEqn))));

            }//end of mode check Header_Mode
            return obj;
        }

        /// <summary>
        /// Math header carrying a variable number of rows as text. Layout: byte 0 mode, byte 1 row
        /// count, bytes 2-3 sample rate, and from byte 4 to the end an ASCII expression in the
        /// format ParseExpression reads.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_MATH_OP_LOG_MULTISLOT(M2M2Packet packet)
        {
            JObject obj = null;
            int i = 0;
            int off = 0;
            int mathConstantSize = 8;

            // filtertapCountPPG is left as it is here.
            filtertapCount = 0;
            filtertapCountB = 0;
            // Restarts the shared counter ParseSensorStreamClass.inc so the new math setup begins
            // at zero.
            ParseSensorStreamClass.inc = 0;

            int mode = packet.Payload[i++];
            // Byte 1; stored but not used as the loop bound below.
            NumberofRows_Math = packet.Payload[i++];

            List<JProperty> MathInputs = new List<JProperty>();

            // Bytes 2-3, replacing the rate from the ECG or four-row header.
            SampleFreq = Utils.Assemble_uint(packet.Payload[i++], packet.Payload[i++]);

            // Everything after the 4-byte prefix is taken as the expression, including any
            // trailing NULs. ParseExpression strips NULs only from the last operator.
            int MathString_Length = packet.Payload.Count() - 4;
            byte[] MathString = new byte[MathString_Length];
            // Copies from byte 4, since i is 4 after the rate.
            Buffer.BlockCopy(packet.Payload, i, MathString, 0, MathString_Length);

            // Bytes above 127 become '?' under ASCII decoding.
            string s1 = System.Text.Encoding.ASCII.GetString(MathString);
            // Each multislot header appends one new entry to math_list.
            MathOperation.MathParameters item = new MathOperation.MathParameters();
            // After Add and the increment, the new entry is addressed as math_list[math_count].
            // This holds only while math_count equals math_list.Count - 1 before the increment;
            // every later lookup in this method depends on it.
            MathOperation.math_list.Add(item);
            MathOperation.math_count++;
            MathLogged = 1;
            // Built before ParseExpression, because that method resolves filter indexes against
            // filterName.
            filter_property_inst.InitFilterProperty();
            filterName.Clear();
            filterName.Add("NONE");
            // Unlike the four-row header, PPG_BP names are kept, so filter indexes in the
            // expression count them.
            foreach (FilterPropertyClass.FilterProperty_RootObject prop in filter_property_inst.FilterPropertyList)
            {
                string filterName_ = prop.FilterProperty.FilterName;
                if (filterName_ != "")
                {
                    filterName.Add(filterName_);
                }
            }
            // Fills the new math_list entry; a parse failure is caught inside and leaves the row
            // lists partly filled.
            ParseExpression(s1);
            string PropertyName;
            /* tap count  ********************************/
            PropertyName = "tapCount";
            // tapCount0 to tapCountN-1 come from the rows, then tapCountFinal. With three rows the
            // properties are tapCount0, tapCount1, tapCount2 and tapCountFinal.
            for (int j = 0; j < MathOperation.math_list[MathOperation.math_count].no_of_rows; j++)
            {
                MathInputs.Add(new JProperty(PropertyName + j, MathOperation.math_list[MathOperation.math_count].filterTapCount_lst[j]));
            }
            MathInputs.Add(new JProperty(PropertyName + "Final", MathOperation.math_list[MathOperation.math_count].filterTapCount_final));

            /* Log constants ********************************/
            for (int j = 0; j < MathOperation.math_list[MathOperation.math_count].no_of_rows; j++)
            {
                string constant = "constant";
                MathInputs.Add(new JProperty(constant + j, MathOperation.math_list[MathOperation.math_count].constantInput_lst[j]));
            }
            /* Log Operators********************************/
            for (int j = 0; j < MathOperation.math_list[MathOperation.math_count].no_of_rows - 1; j++)
            {
                string operation = "operation";
                MathInputs.Add(new JProperty(operation + j, MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst[j]));
            }

            /* Log source selected ********************************/
            for (int j = 0; j < MathOperation.math_list[MathOperation.math_count].no_of_rows; j++)
            {
                string source = "source";
                // Each row's source name decides which slot is marked active.
                string sourceSelect = MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[j];
                // The slot comes from the last character of the source name, for example "S1_C"
                // gives slot C, index 2.
                int slot = getSlotIndex(sourceSelect);
                Activeslots[slot] = true;
                MathInputs.Add(new JProperty(source + j, MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[j]));
            }

            /* Log Power value ********************************/
            for (int j = 0; j < MathOperation.math_list[MathOperation.math_count].no_of_rows; j++)
            {
                string exponent = "exponent";
                MathInputs.Add(new JProperty(exponent + j, MathOperation.math_list[MathOperation.math_count].powerInput_lst[j]));
            }


            /* Log source filter ********************************/
            PropertyName = "sourceFilter";
            for (int j = 0; j < MathOperation.math_list[MathOperation.math_count].no_of_rows; j++)
            {
                MathInputs.Add(new JProperty(PropertyName + j, MathOperation.math_list[MathOperation.math_count].mathFilter[j]));
            }
            // sourceFilterFinal comes from the last filter index of the expression's filter
            // section.
            MathInputs.Add(new JProperty(PropertyName + "Final", MathOperation.math_list[MathOperation.math_count].mathFilter_final));


            /* Update UI ********************************/
            UpdateLabel_Multislot();

            /* Create Filter Instance ********************************/
            MathOperation.CreateAllFilterTypeInstance_Multislot();

            // Copies the first four rows into the fixed-row fields. A row (or operator) that the
            // expression lacks gives the field's initial value (1 or an empty string).
            mathtapCount0 = MathOperation.math_list[MathOperation.math_count].filterTapCount_lst[0];
            mathtapCount1 = MathOperation.math_list[MathOperation.math_count].filterTapCount_lst[1];
            mathtapCount2 = MathOperation.math_list[MathOperation.math_count].filterTapCount_lst.Count > 2 ? MathOperation.math_list[MathOperation.math_count].filterTapCount_lst[2] : 1;
            mathtapCount3 = MathOperation.math_list[MathOperation.math_count].filterTapCount_lst.Count > 3 ? MathOperation.math_list[MathOperation.math_count].filterTapCount_lst[3] : 1;
            // The final tap count and final filter are copied whatever the row count.
            mathtapCount4 = MathOperation.math_list[MathOperation.math_count].filterTapCount_final;
            mathConstant0 = MathOperation.math_list[MathOperation.math_count].constantInput_lst[0];
            mathConstant1 = MathOperation.math_list[MathOperation.math_count].constantInput_lst[1];
            mathConstant2 = MathOperation.math_list[MathOperation.math_count].constantInput_lst.Count > 2 ? MathOperation.math_list[MathOperation.math_count].constantInput_lst[2] : 1;
            mathConstant3 = MathOperation.math_list[MathOperation.math_count].constantInput_lst.Count > 3 ? MathOperation.math_list[MathOperation.math_count].constantInput_lst[3] : 1;
            mathFilter0 = MathOperation.math_list[MathOperation.math_count].mathFilter[0];
            mathFilter1 = MathOperation.math_list[MathOperation.math_count].mathFilter[1];
            mathFilter2 = MathOperation.math_list[MathOperation.math_count].mathFilter.Count > 2 ? MathOperation.math_list[MathOperation.math_count].mathFilter[2] : "";
            mathFilter3 = MathOperation.math_list[MathOperation.math_count].mathFilter.Count > 3 ? MathOperation.math_list[MathOperation.math_count].mathFilter[3] : "";
            mathFilter4 = MathOperation.math_list[MathOperation.math_count].mathFilter_final;
            // arithmeticOpr_lst has one entry per row and the last stays "", so with two rows
            // mathOperation1 is "" and mathOperation2 falls back to "".
            mathOperation0 = MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst[0];
            mathOperation1 = MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst[1];
            mathOperation2 = MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst.Count > 2 ? MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst[2] : "";
            mathSource0 = MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[0];
            mathSource1 = MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[1];
            mathSource2 = MathOperation.math_list[MathOperation.math_count].sourceSelected_lst.Count > 2 ? MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[2] : "";
            mathSource3 = MathOperation.math_list[MathOperation.math_count].sourceSelected_lst.Count > 3 ? MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[3] : "";

            // The emitted expression is the text UpdateLabel_Multislot built, followed by every
            // MathInputs property in the order it was added.
            if (mode == HEADER_MODE)
            {
                obj = new JObject(new JProperty("MathOperationSettings", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                            new JProperty("MathOperation", MathOperation.math_list[MathOperation.math_count].math_expression),
                                                            MathInputs.ToArray())));
            }//end of mode check Header_Mode
            return obj;
        }

        /// <summary>
        /// Splits a math expression on ';' into positional sections and each section on ',' into
        /// items: constants, opening parentheses, sources, closing parentheses, exponents, filter
        /// indexes, tap counts and operators, in that order. It writes them into
        /// math_list[math_count]. The last filter index and the last tap count apply to the final
        /// result. For example "2,1;,;D1_A,S2_B;,;1,2;0,0,0;8,8,8;+" gives two rows with no filter,
        /// 8 taps each, "+" between them, and the label "2 D1_A + S2_B^2". Failures are caught and
        /// printed.
        /// </summary>
        public static void ParseExpression(string exp)
        {
            try
            {
                List<string> source_lst = new List<string>();
                List<string> operation_lst = new List<string>();
                List<double> constant_lst = new List<double>();
                List<double> exponent_lst = new List<double>();
                List<string> open_Par = new List<string>();
                List<string> close_Par = new List<string>();
                // This local hides the static mathExponent array inside this method.
                List<double> mathExponent = new List<double>();
                List<double> mathTapCount = new List<double>();

                // Splitting "" on ',' gives one empty item and "," gives two, so an empty
                // parenthesis section for two rows is written as a single ','.
                string[] str = exp.Split(';');
                for (int i = 0; i < str.Length; i++)
                {
                    string[] str1 = str[i].Split(',');
                    // Section order is positional; sections beyond index 7 are ignored.
                    if (i == 0)//constant_lst
                    {
                        double[] data = new double[str1.Length];
                        for (int j = 0; j < str1.Length; j++)
                        {
                            // Parsed with the current culture; an empty or non-numeric item throws
                            // FormatException, which is caught below.
                            data[j] = Convert.ToDouble(str1[j]);
                        }
                        constant_lst = data.ToList();
                    }
                    else if (i == 1)// open parenthesis
                    {
                        // Parenthesis items are kept as text, so an empty item adds nothing around
                        // its term.
                        open_Par = str1.ToList();

                    }
                    else if (i == 2)//source
                    {
                        source_lst = str1.ToList();
                    }
                    else if (i == 3)//close parenthasis
                    {
                        close_Par = str1.ToList();

                    }
                    else if (i == 4)//exponent
                    {
                        // Exponents; UpdateLabel_Multislot prints ^n for values above 1.
                        double[] data = new double[str1.Length];
                        for (int j = 0; j < str1.Length; j++)
                        {
                            data[j] = Convert.ToDouble(str1[j]);
                        }
                        exponent_lst = data.ToList();
                    }
                    else if (i == 5)
                    {
                        // This section goes into the local mathExponent, whose entries are later
                        // used as filterName indexes.
                        double[] data = new double[str1.Length];
                        for (int j = 0; j < str1.Length; j++)
                        {
                            data[j] = Convert.ToDouble(str1[j]);
                        }
                        mathExponent = data.ToList();
                    }
                    else if (i == 6)// mathTapCount
                    {
                        // Tap counts; the last entry becomes filterTapCount_final.
                        double[] data = new double[str1.Length];
                        for (int j = 0; j < str1.Length; j++)
                        {
                            data[j] = Convert.ToDouble(str1[j]);
                        }
                        mathTapCount = data.ToList();
                    }

                    else if (i == 7) // operator
                    {
                        // The operator section is last, so it picks up the NUL padding copied from
                        // the end of the payload.
                        operation_lst = str1.ToList();
                        // The expression is copied to the end of the payload, so padding NULs end
                        // up on the last operator and are removed here.
                        operation_lst[operation_lst.Count - 1] = operation_lst[operation_lst.Count - 1].Replace("\0", string.Empty);
                    }

                }

                // The row count comes from the number of constants. Every other per-row section
                // must have at least that many entries, or the loop below throws and leaves the
                // row lists partly filled.
                MathOperation.math_list[MathOperation.math_count].no_of_rows = constant_lst.Count;
                // The lists are grown to the row count with defaults first, so the indexed
                // assignments below are in range.
                for (int i = 0; i < MathOperation.math_list[MathOperation.math_count].no_of_rows; i++)
                {
                    // Defaults: constant and power 1, 8 taps, no filter pass type, empty text and
                    // a null filter instance.
                    MathOperation.math_list[MathOperation.math_count].constantInput_lst.Add(1);
                    MathOperation.math_list[MathOperation.math_count].powerInput_lst.Add(1);
                    MathOperation.math_list[MathOperation.math_count].open_Par.Add("");
                    MathOperation.math_list[MathOperation.math_count].close_Par.Add("");
                    MathOperation.math_list[MathOperation.math_count].sourceSelected_lst.Add("");
                    MathOperation.math_list[MathOperation.math_count].mathFilter.Add("");
                    MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst.Add("");
                    MathOperation.math_list[MathOperation.math_count].iFilter_lst.Add(null);
                    MathOperation.math_list[MathOperation.math_count].filter_passtype_lst.Add(MathOperation.FILTER_PASSTYPE.NONE);
                    MathOperation.math_list[MathOperation.math_count].filterTapCount_lst.Add(8);
                    MathOperation.math_list[MathOperation.math_count].lower_CutOffFreq_lst.Add(0);
                    MathOperation.math_list[MathOperation.math_count].higher_CutOffFre_lst.Add(0);
                }
                for (int i = 0; i < MathOperation.math_list[MathOperation.math_count].no_of_rows; i++)
                {
                    MathOperation.math_list[MathOperation.math_count].constantInput_lst[i] = constant_lst[i];
                    MathOperation.math_list[MathOperation.math_count].powerInput_lst[i] = exponent_lst[i];
                    // open_Par and close_Par are indexed by row, so each parenthesis section needs
                    // an item for every row, even an empty one.
                    MathOperation.math_list[MathOperation.math_count].open_Par[i] = open_Par[i];
                    MathOperation.math_list[MathOperation.math_count].close_Par[i] = close_Par[i];
                    MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[i] = source_lst[i];
                    // The cast truncates the double index, so 1.9 picks filterName[1]; an index
                    // below 0 or at or past filterName.Count throws.
                    MathOperation.math_list[MathOperation.math_count].mathFilter[i] = filterName[(int)mathExponent[i]];
                    // The pass type is derived from the filter name just stored.
                    MathOperation.math_list[MathOperation.math_count].filter_passtype_lst[i] = MathOperation.GetFilterType(MathOperation.math_list[MathOperation.math_count].mathFilter[i]);
                    MathOperation.math_list[MathOperation.math_count].filterTapCount_lst[i] = mathTapCount[i];

                    // The last row has no operator after it, so its operator slot keeps "".
                    if (i != (MathOperation.math_list[MathOperation.math_count].no_of_rows - 1))
                        MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst[i] = operation_lst[i];
                }
                // The final entry of the filter and tap sections applies to the combined result
                // rather than to one row.
                MathOperation.math_list[MathOperation.math_count].mathFilter_final = filterName[(int)mathExponent[mathExponent.Count - 1]];
                // With exactly one tap item per row, the final tap count equals the last row's
                // count.
                MathOperation.math_list[MathOperation.math_count].filterTapCount_final = mathTapCount[mathTapCount.Count - 1];
            }
            catch (Exception e)
            {
                // Only the message is printed. If the failure comes while copying rows, rows
                // already copied stay and the rest keep the defaults; if it comes while splitting,
                // no_of_rows and the lists are left as they were.
                Console.WriteLine("Exception in Log ParseExpression : " + e.Message);
            }
        }
        /// <summary>
        /// Uses only the last character, so any name ending in a slot letter works. An empty string
        /// throws from Substring.
        /// </summary>
        public static int getSlotIndex(string slot)
        {
            // For example "D2_L" gives "L" and so index 11.
            string slot_char = slot.Substring(slot.Length - 1);
            int slot_idx = GetSlot(slot_char);
            return slot_idx;
        }
        public static int GetSlot(string slotName)
        {
            // Any name other than A-L falls back to slot A, index 0.
            COOLIDGE_SLOT selectedSlot = COOLIDGE_SLOT.A;
            // Matching is case-sensitive, so "c" also falls back to slot A.
            switch (slotName)
            {

                case "A":
                    selectedSlot = COOLIDGE_SLOT.A;
                    break;
                case "B":
                    selectedSlot = COOLIDGE_SLOT.B;
                    break;
                case "C":
                    selectedSlot = COOLIDGE_SLOT.C;
                    break;
                case "D":
                    selectedSlot = COOLIDGE_SLOT.D;
                    break;
                case "E":
                    selectedSlot = COOLIDGE_SLOT.E;
                    break;
                case "F":
                    selectedSlot = COOLIDGE_SLOT.F;
                    break;
                case "G":
                    selectedSlot = COOLIDGE_SLOT.G;
                    break;
                case "H":
                    selectedSlot = COOLIDGE_SLOT.H;
                    break;
                case "I":
                    selectedSlot = COOLIDGE_SLOT.I;
                    break;
                case "J":
                    selectedSlot = COOLIDGE_SLOT.J;
                    break;
                case "K":
                    selectedSlot = COOLIDGE_SLOT.K;
                    break;
                case "L":
                    selectedSlot = COOLIDGE_SLOT.L;
                    break;
            }
            return (int)selectedSlot;
        }
        /// <summary>
        /// Builds the readable expression from the current math entry. A constant above 1 is
        /// printed before the source, 0 is printed alone without the source, and exactly 1 is
        /// omitted. A power above 1 is shown as "^n". For example constants 2 and 1, sources D1_A
        /// and S2_B, powers 1 and 2, operator "+" with empty parentheses give "2 D1_A + S2_B^2".
        /// </summary>
        public static void UpdateLabel_Multislot()
        {
            // i walks the operators, j_1 the opening parentheses and l the closing ones, and n
            // counts operators already written.
            int i = 0, j_1 = 0, l = 0;
            String lable = string.Empty;
            int operate_index = 0;
            int n = 0;
            try
            {
                // One text term per row, kept even when empty so positions line up with the row
                // lists.
                List<string> equation_lst = new List<string>();
                for (int k = 0; k < MathOperation.math_list[MathOperation.math_count].no_of_rows; k++)
                {
                    lable = string.Empty;
                    // Any source text that contains "No source" is treated as a bare constant.
                    if (!(MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[k].Contains("No source")))
                    {
                        // A constant between 0 and 1, or below 0, is not printed and is not
                        // treated as 0, so 0.5 with D1_A shows just D1_A.
                        if (MathOperation.math_list[MathOperation.math_count].constantInput_lst[k] > 1)
                        {
                            lable = lable + MathOperation.math_list[MathOperation.math_count].constantInput_lst[k] + " ";
                        }
                        else if ((MathOperation.math_list[MathOperation.math_count].constantInput_lst[k] == 0))
                        {
                            // A zero constant prints "0" alone; the test below skips the source.
                            lable += MathOperation.math_list[MathOperation.math_count].constantInput_lst[k];
                        }
                        if ((MathOperation.math_list[MathOperation.math_count].constantInput_lst[k] != 0))
                        {
                            lable += MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[k];

                            if ((MathOperation.math_list[MathOperation.math_count].powerInput_lst[k] > 1))
                            {
                                // The power is appended only after a source, and only above 1, so
                                // 0.5 or 1 adds nothing.
                                lable = lable + "^" + MathOperation.math_list[MathOperation.math_count].powerInput_lst[k];
                            }
                        }
                    }
                    else
                    {
                        // A bare constant is printed even when it is 1, so "No source" with 1
                        // shows "1".
                        lable += MathOperation.math_list[MathOperation.math_count].constantInput_lst[k];
                    }
                    equation_lst.Add(lable);
                    // Counts non-empty terms, so no operator is placed after the last one that is
                    // shown.
                    if (lable != string.Empty)
                        operate_index++;


                }
                lable = string.Empty;
                foreach (string atom in equation_lst)
                {
                    // An empty term still uses up its parenthesis and operator positions, which
                    // keeps the indexes lined up with the rows.
                    if (atom == string.Empty)
                    {
                        i++;
                        j_1++;
                        l++;
                        continue;
                    }
                    // With three non-empty terms operate_index is 3. The first two terms pass 3 >
                    // 1 and 3 > 2 and get an operator, and the third fails 3 > 3 and ends the
                    // text.
                    if (operate_index > (n + 1))
                    {
                        // i counts every term, including skipped empty ones, so each term uses the
                        // operator stored at its own row.
                        lable = lable + MathOperation.math_list[MathOperation.math_count].open_Par[j_1++] + atom + MathOperation.math_list[MathOperation.math_count].close_Par[l++] + " " + MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst[i++] + " ";
                        n++;
                        continue;
                    }
                    else
                    {
                        // The last shown term gets its parentheses but no operator, so the text
                        // ends without one.
                        lable = lable + MathOperation.math_list[MathOperation.math_count].open_Par[j_1++] + atom + MathOperation.math_list[MathOperation.math_count].close_Par[l++];
                    }
                }
                OprEqn = lable;
                // math_expression becomes the MathOperation value emitted by the multislot header.
                MathOperation.math_list[MathOperation.math_count].math_expression = lable;
                Console.WriteLine("Output math Expression for Log = " + lable);

            }
            catch (Exception e)
            {
                // On an exception, OprEqn and math_expression keep their previous text.
                Console.WriteLine("Exception in UpdateLabel_Multislot API = " + e.Message);
            }
        }
        /// <summary>
        /// Builds OprEqn for the four fixed rows. A constant of 0 drops that row, and 1 shows the
        /// source alone. With "No source" only the constant is shown. For example constants 1, 3,
        /// 0, 0 with sources D1_A and S2_B and "+" between them give "D1_A + 3 S2_B".
        /// </summary>
        public static void UpdateLabel()
        {
            // Exact comparison here, unlike the Contains test in UpdateLabel_Multislot.
            if (mathSource0 == "No source")
            {
                if (mathConstant0 == 0) Source0Select = ""; else Source0Select = mathConstant0.ToString() + " ";
            }
            else
            {
                // A constant of 1 prints the source alone; any other non-zero value, including 0.5
                // or -1, is printed before it.
                if (mathConstant0 == 1) Source0Select = mathSource0 + " ";
                else if (mathConstant0 == 0) Source0Select = "";
                else Source0Select = mathConstant0.ToString() + " " + mathSource0 + " ";
            }

            // Rows 1 to 3 repeat row 0's rules with their own constant and source.
            if (mathSource1 == "No source")
            {
                if (mathConstant1 == 0) Source1Select = ""; else Source1Select = mathConstant1.ToString() + " ";
            }
            else
            {
                if (mathConstant1 == 1) Source1Select = mathSource1 + " ";
                else if (mathConstant1 == 0) Source1Select = "";
                else Source1Select = mathConstant1.ToString() + " " + mathSource1 + " ";
            }

            if (mathSource2 == "No source")
            {
                if (mathConstant2 == 0) Source2Select = ""; else Source2Select = mathConstant2.ToString() + " ";
            }
            else
            {
                if (mathConstant2 == 1) Source2Select = mathSource2 + " ";
                else if (mathConstant2 == 0) Source2Select = "";
                else Source2Select = mathConstant2.ToString() + " " + mathSource2 + " ";
            }

            if (mathSource3 == "No source")
            {
                if (mathConstant3 == 0) Source3Select = ""; else Source3Select = mathConstant3.ToString() + " ";
            }
            else
            {
                if (mathConstant3 == 1) Source3Select = mathSource3 + " ";
                else if (mathConstant3 == 0) Source3Select = "";
                else Source3Select = mathConstant3.ToString() + " " + mathSource3 + " ";
            }

            // The operator after a row is attached to that row, so a dropped row also drops its
            // operator: with row 1 dropped, rows 0 and 2 are joined by mathOperation0.
            if (Source0Select != "") Opr1 = Source0Select + mathOperation0 + " "; else Opr1 = "";
            if (Source1Select != "") Opr2 = Source1Select + mathOperation1 + " "; else Opr2 = "";
            if (Source2Select != "") Opr3 = Source2Select + mathOperation2 + " "; else Opr3 = "";
            // Row 3 has no operator after it.
            if (Source3Select != "") Opr4 = Source3Select; else Opr4 = "";

            // With all four rows dropped, every part is "" and OprEqn is empty.
            OprEqn = Opr1 + Opr2 + Opr3 + Opr4;
            // A dropped last row leaves the previous row's operator dangling; removing the last
            // two characters takes off the operator and its trailing space.
            if (OprEqn.EndsWith("+ ") || OprEqn.EndsWith("- ") || OprEqn.EndsWith("* ") || OprEqn.EndsWith("/ ") || OprEqn.EndsWith("^ "))
            {
                // For constants 1, 1, 0, 0 with sources D1_A and S2_B and operators "+" and "-",
                // OprEqn is "D1_A + S2_B - " before this step and "D1_A + S2_B " after it, with
                // one trailing space kept.
                OprEqn = OprEqn.Remove(OprEqn.Length - 2, 2);
            }
        }

        /// <summary>
        /// Stats offsets: byte 0 mode, then eight 8-byte doubles, A1-A4 followed by B1-B4, for 65
        /// bytes in all. They are stored even when mode is not HEADER_MODE.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_STATS_OFFSET_LOG(M2M2Packet packet)
        {
            JObject obj = null;
            int offset = 0;
            int gainValSize = 8;

            byte[] chA1OffsetBytes = new byte[gainValSize];
            byte[] chA2OffsetBytes = new byte[gainValSize];
            byte[] chA3OffsetBytes = new byte[gainValSize];
            byte[] chA4OffsetBytes = new byte[gainValSize];

            byte[] chB1OffsetBytes = new byte[gainValSize];
            byte[] chB2OffsetBytes = new byte[gainValSize];
            byte[] chB3OffsetBytes = new byte[gainValSize];
            byte[] chB4OffsetBytes = new byte[gainValSize];


            // Byte 0; the eight doubles follow at 1, 9, 17 and 25 for A1-A4 and at 33, 41, 49 and
            // 57 for B1-B4.
            int mode = packet.Payload[offset++];

            Buffer.BlockCopy(packet.Payload, offset, chA1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chA2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chA3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chA4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            Buffer.BlockCopy(packet.Payload, offset, chB1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chB2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chB3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chB4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            // Stored regardless of mode; a later ClearQoffsetAverage call sets them back to 0.
            chA1StatsOffset = Utils.ConvertByteArrayToDouble(chA1OffsetBytes);
            chA2StatsOffset = Utils.ConvertByteArrayToDouble(chA2OffsetBytes);
            chA3StatsOffset = Utils.ConvertByteArrayToDouble(chA3OffsetBytes);
            chA4StatsOffset = Utils.ConvertByteArrayToDouble(chA4OffsetBytes);

            chB1StatsOffset = Utils.ConvertByteArrayToDouble(chB1OffsetBytes);
            chB2StatsOffset = Utils.ConvertByteArrayToDouble(chB2OffsetBytes);
            chB3StatsOffset = Utils.ConvertByteArrayToDouble(chB3OffsetBytes);
            chB4StatsOffset = Utils.ConvertByteArrayToDouble(chB4OffsetBytes);

            // The JSON keys are chA1offset and so on, the same names the Q-offset header uses
            // under a different root.
            if (mode == HEADER_MODE)
            {
                obj = new JObject(new JProperty("StatsOffsetSettings", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                            new JProperty("chA1offset", chA1StatsOffset),
                                            new JProperty("chA2offset", chA2StatsOffset),
                                            new JProperty("chA3offset", chA3StatsOffset),
                                            new JProperty("chA4offset", chA4StatsOffset),
                                            new JProperty("chB1offset", chB1StatsOffset),
                                            new JProperty("chB2offset", chB2StatsOffset),
                                            new JProperty("chB3offset", chB3StatsOffset),
                                            new JProperty("chB4offset", chB4StatsOffset))));

            }//end of mode check Header_Mode
            return obj;
        }

        /// <summary>
        /// Q offsets with the same 65-byte layout as the stats offsets: mode byte, then A1-A4 and
        /// B1-B4 as doubles.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_Q_OFFSET_LOG(M2M2Packet packet)
        {
            JObject obj = null;
            int offset = 0;
            int gainValSize = 8;

            byte[] chA1OffsetBytes = new byte[gainValSize];
            byte[] chA2OffsetBytes = new byte[gainValSize];
            byte[] chA3OffsetBytes = new byte[gainValSize];
            byte[] chA4OffsetBytes = new byte[gainValSize];

            byte[] chB1OffsetBytes = new byte[gainValSize];
            byte[] chB2OffsetBytes = new byte[gainValSize];
            byte[] chB3OffsetBytes = new byte[gainValSize];
            byte[] chB4OffsetBytes = new byte[gainValSize];


            // Same offsets as the stats header: A1 at byte 1 through B4 at 57-64.
            int mode = packet.Payload[offset++];

            Buffer.BlockCopy(packet.Payload, offset, chA1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chA2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chA3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chA4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            Buffer.BlockCopy(packet.Payload, offset, chB1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chB2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chB3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chB4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            // ClearQoffsetAverage also zeroes these fields, so a PM header parsed after this one
            // sets them back to 0.
            chA1QOffset = Utils.ConvertByteArrayToDouble(chA1OffsetBytes);
            chA2QOffset = Utils.ConvertByteArrayToDouble(chA2OffsetBytes);
            chA3QOffset = Utils.ConvertByteArrayToDouble(chA3OffsetBytes);
            chA4QOffset = Utils.ConvertByteArrayToDouble(chA4OffsetBytes);

            chB1QOffset = Utils.ConvertByteArrayToDouble(chB1OffsetBytes);
            chB2QOffset = Utils.ConvertByteArrayToDouble(chB2OffsetBytes);
            chB3QOffset = Utils.ConvertByteArrayToDouble(chB3OffsetBytes);
            chB4QOffset = Utils.ConvertByteArrayToDouble(chB4OffsetBytes);

            if (mode == HEADER_MODE)
            {
                obj = new JObject(new JProperty("QOffsetSettings", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                            new JProperty("chA1offset", chA1QOffset),
                                            new JProperty("chA2offset", chA2QOffset),
                                            new JProperty("chA3offset", chA3QOffset),
                                            new JProperty("chA4offset", chA4QOffset),
                                            new JProperty("chB1offset", chB1QOffset),
                                            new JProperty("chB2offset", chB2QOffset),
                                            new JProperty("chB3offset", chB3QOffset),
                                            new JProperty("chB4offset", chB4QOffset))));

            }//end of mode check Header_Mode

            return obj;
        }

        /// <summary>
        /// Q offsets for twelve slots. Byte 0 is mode, followed by 48 doubles (384 bytes) in slot
        /// order A to L, each slot in the order D1, S1, L1, D2, S2, L2. They are read four at a
        /// time into reused buffers, so the buffer names do not match the slots they fill; only the
        /// order of the assignments defines the mapping.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_Q_OFFSET_ADPDCL_LOG(M2M2Packet packet)
        {
            JObject obj = null;
            int offset = 0;
            int gainValSize = 8;

            byte[] chA1OffsetBytes = new byte[gainValSize];
            byte[] chA2OffsetBytes = new byte[gainValSize];
            byte[] chA3OffsetBytes = new byte[gainValSize];
            byte[] chA4OffsetBytes = new byte[gainValSize];

            byte[] chB1OffsetBytes = new byte[gainValSize];
            byte[] chB2OffsetBytes = new byte[gainValSize];
            byte[] chB3OffsetBytes = new byte[gainValSize];
            byte[] chB4OffsetBytes = new byte[gainValSize];

            byte[] chC1OffsetBytes = new byte[gainValSize];
            byte[] chC2OffsetBytes = new byte[gainValSize];
            byte[] chC3OffsetBytes = new byte[gainValSize];
            byte[] chC4OffsetBytes = new byte[gainValSize];

            byte[] chD1OffsetBytes = new byte[gainValSize];
            byte[] chD2OffsetBytes = new byte[gainValSize];
            byte[] chD3OffsetBytes = new byte[gainValSize];
            byte[] chD4OffsetBytes = new byte[gainValSize];

            byte[] chE1OffsetBytes = new byte[gainValSize];
            byte[] chE2OffsetBytes = new byte[gainValSize];
            byte[] chE3OffsetBytes = new byte[gainValSize];
            byte[] chE4OffsetBytes = new byte[gainValSize];

            byte[] chF1OffsetBytes = new byte[gainValSize];
            byte[] chF2OffsetBytes = new byte[gainValSize];
            byte[] chF3OffsetBytes = new byte[gainValSize];
            byte[] chF4OffsetBytes = new byte[gainValSize];

            byte[] chG1OffsetBytes = new byte[gainValSize];
            byte[] chG2OffsetBytes = new byte[gainValSize];
            byte[] chG3OffsetBytes = new byte[gainValSize];
            byte[] chG4OffsetBytes = new byte[gainValSize];

            byte[] chH1OffsetBytes = new byte[gainValSize];
            byte[] chH2OffsetBytes = new byte[gainValSize];
            byte[] chH3OffsetBytes = new byte[gainValSize];
            byte[] chH4OffsetBytes = new byte[gainValSize];

            byte[] chI1OffsetBytes = new byte[gainValSize];
            byte[] chI2OffsetBytes = new byte[gainValSize];
            byte[] chI3OffsetBytes = new byte[gainValSize];
            byte[] chI4OffsetBytes = new byte[gainValSize];

            byte[] chJ1OffsetBytes = new byte[gainValSize];
            byte[] chJ2OffsetBytes = new byte[gainValSize];
            byte[] chJ3OffsetBytes = new byte[gainValSize];
            byte[] chJ4OffsetBytes = new byte[gainValSize];

            byte[] chK1OffsetBytes = new byte[gainValSize];
            byte[] chK2OffsetBytes = new byte[gainValSize];
            byte[] chK3OffsetBytes = new byte[gainValSize];
            byte[] chK4OffsetBytes = new byte[gainValSize];

            byte[] chL1OffsetBytes = new byte[gainValSize];
            byte[] chL2OffsetBytes = new byte[gainValSize];
            byte[] chL3OffsetBytes = new byte[gainValSize];
            byte[] chL4OffsetBytes = new byte[gainValSize];

            // Eighteen groups of four doubles, 72 in all, fill six offsets for each of the twelve
            // slots. Each slot takes 48 bytes from byte 1: slot A at 1-48, slot B at 49-96, up to
            // slot L at 529-576.
            int mode = packet.Payload[offset++];

            Buffer.BlockCopy(packet.Payload, offset, chA1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chA2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chA3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chA4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            // The first group fills D1, S1, L1 and D2 of slot A.
            qOffsetD1_A = Utils.ConvertByteArrayToDouble(chA1OffsetBytes);
            qOffsetS1_A = Utils.ConvertByteArrayToDouble(chA2OffsetBytes);
            qOffsetL1_A = Utils.ConvertByteArrayToDouble(chA3OffsetBytes);
            qOffsetD2_A = Utils.ConvertByteArrayToDouble(chA4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chB1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chB2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chB3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chB4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            // Groups alternate between slots: this one finishes slot A with S2 and L2 and starts
            // slot B, so every three groups cover two slots.
            qOffsetS2_A = Utils.ConvertByteArrayToDouble(chB1OffsetBytes);
            qOffsetL2_A = Utils.ConvertByteArrayToDouble(chB2OffsetBytes);
            qOffsetD1_B = Utils.ConvertByteArrayToDouble(chB3OffsetBytes);
            qOffsetS1_B = Utils.ConvertByteArrayToDouble(chB4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chC1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chC2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chC3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chC4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            qOffsetL1_B = Utils.ConvertByteArrayToDouble(chC1OffsetBytes);
            qOffsetD2_B = Utils.ConvertByteArrayToDouble(chC2OffsetBytes);
            qOffsetS2_B = Utils.ConvertByteArrayToDouble(chC3OffsetBytes);
            qOffsetL2_B = Utils.ConvertByteArrayToDouble(chC4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chD1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chD2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chD3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chD4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            // Group 4 starts slot C at byte 97, which is 1 + 2 * 48.
            qOffsetD1_C = Utils.ConvertByteArrayToDouble(chD1OffsetBytes);
            qOffsetS1_C = Utils.ConvertByteArrayToDouble(chD2OffsetBytes);
            qOffsetL1_C = Utils.ConvertByteArrayToDouble(chD3OffsetBytes);
            qOffsetD2_C = Utils.ConvertByteArrayToDouble(chD4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chE1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chE2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chE3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chE4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            qOffsetS2_C = Utils.ConvertByteArrayToDouble(chE1OffsetBytes);
            qOffsetL2_C = Utils.ConvertByteArrayToDouble(chE2OffsetBytes);
            qOffsetD1_D = Utils.ConvertByteArrayToDouble(chE3OffsetBytes);
            qOffsetS1_D = Utils.ConvertByteArrayToDouble(chE4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chE1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chE2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chE3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chE4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            // The chE buffers were used by the group above and are filled again here for the rest
            // of slot D.
            qOffsetL1_D = Utils.ConvertByteArrayToDouble(chE1OffsetBytes);
            qOffsetD2_D = Utils.ConvertByteArrayToDouble(chE2OffsetBytes);
            qOffsetS2_D = Utils.ConvertByteArrayToDouble(chE3OffsetBytes);
            qOffsetL2_D = Utils.ConvertByteArrayToDouble(chE4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chF1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chF2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chF3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chF4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            qOffsetD1_E = Utils.ConvertByteArrayToDouble(chF1OffsetBytes);
            qOffsetS1_E = Utils.ConvertByteArrayToDouble(chF2OffsetBytes);
            qOffsetL1_E = Utils.ConvertByteArrayToDouble(chF3OffsetBytes);
            qOffsetD2_E = Utils.ConvertByteArrayToDouble(chF4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chG1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chG2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chG3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chG4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            qOffsetS2_E = Utils.ConvertByteArrayToDouble(chG1OffsetBytes);
            qOffsetL2_E = Utils.ConvertByteArrayToDouble(chG2OffsetBytes);
            qOffsetD1_F = Utils.ConvertByteArrayToDouble(chG3OffsetBytes);
            qOffsetS1_F = Utils.ConvertByteArrayToDouble(chG4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chH1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chH2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chH3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chH4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            qOffsetL1_F = Utils.ConvertByteArrayToDouble(chH1OffsetBytes);
            qOffsetD2_F = Utils.ConvertByteArrayToDouble(chH2OffsetBytes);
            qOffsetS2_F = Utils.ConvertByteArrayToDouble(chH3OffsetBytes);
            qOffsetL2_F = Utils.ConvertByteArrayToDouble(chH4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chI1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chI2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chI3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chI4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            qOffsetD1_G = Utils.ConvertByteArrayToDouble(chI1OffsetBytes);
            qOffsetS1_G = Utils.ConvertByteArrayToDouble(chI2OffsetBytes);
            qOffsetL1_G = Utils.ConvertByteArrayToDouble(chI3OffsetBytes);
            qOffsetD2_G = Utils.ConvertByteArrayToDouble(chI4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chJ1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chJ2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chJ3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chJ4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            qOffsetS2_G = Utils.ConvertByteArrayToDouble(chJ1OffsetBytes);
            qOffsetL2_G = Utils.ConvertByteArrayToDouble(chJ2OffsetBytes);
            qOffsetD1_H = Utils.ConvertByteArrayToDouble(chJ3OffsetBytes);
            qOffsetS1_H = Utils.ConvertByteArrayToDouble(chJ4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chK1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chK2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chK3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chK4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            qOffsetL1_H = Utils.ConvertByteArrayToDouble(chK1OffsetBytes);
            qOffsetD2_H = Utils.ConvertByteArrayToDouble(chK2OffsetBytes);
            qOffsetS2_H = Utils.ConvertByteArrayToDouble(chK3OffsetBytes);
            qOffsetL2_H = Utils.ConvertByteArrayToDouble(chK4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chL1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chL2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chL3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chL4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            qOffsetD1_I = Utils.ConvertByteArrayToDouble(chL1OffsetBytes);
            qOffsetS1_I = Utils.ConvertByteArrayToDouble(chL2OffsetBytes);
            qOffsetL1_I = Utils.ConvertByteArrayToDouble(chL3OffsetBytes);
            qOffsetD2_I = Utils.ConvertByteArrayToDouble(chL4OffsetBytes);

            // The chA to chE buffers are used a second time from here. Each copy overwrites all 8
            // bytes before conversion, so reuse carries no bytes over.
            Buffer.BlockCopy(packet.Payload, offset, chA1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chA2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chA3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chA4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            qOffsetS2_I = Utils.ConvertByteArrayToDouble(chA1OffsetBytes);
            qOffsetL2_I = Utils.ConvertByteArrayToDouble(chA2OffsetBytes);
            qOffsetD1_J = Utils.ConvertByteArrayToDouble(chA3OffsetBytes);
            qOffsetS1_J = Utils.ConvertByteArrayToDouble(chA4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chB1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chB2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chB3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chB4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            qOffsetL1_J = Utils.ConvertByteArrayToDouble(chB1OffsetBytes);
            qOffsetD2_J = Utils.ConvertByteArrayToDouble(chB2OffsetBytes);
            qOffsetS2_J = Utils.ConvertByteArrayToDouble(chB3OffsetBytes);
            qOffsetL2_J = Utils.ConvertByteArrayToDouble(chB4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chC1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chC2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chC3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chC4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            qOffsetD1_K = Utils.ConvertByteArrayToDouble(chC1OffsetBytes);
            qOffsetS1_K = Utils.ConvertByteArrayToDouble(chC2OffsetBytes);
            qOffsetL1_K = Utils.ConvertByteArrayToDouble(chC3OffsetBytes);
            qOffsetD2_K = Utils.ConvertByteArrayToDouble(chC4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chD1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chD2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chD3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chD4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            qOffsetS2_K = Utils.ConvertByteArrayToDouble(chD1OffsetBytes);
            qOffsetL2_K = Utils.ConvertByteArrayToDouble(chD2OffsetBytes);
            qOffsetD1_L = Utils.ConvertByteArrayToDouble(chD3OffsetBytes);
            qOffsetS1_L = Utils.ConvertByteArrayToDouble(chD4OffsetBytes);

            Buffer.BlockCopy(packet.Payload, offset, chE1OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chE2OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chE3OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, chE4OffsetBytes, 0, gainValSize);
            offset = offset + (gainValSize);

            // The eighteenth group ends at byte 576 with L2 of slot L.
            qOffsetL1_L = Utils.ConvertByteArrayToDouble(chE1OffsetBytes);
            qOffsetD2_L = Utils.ConvertByteArrayToDouble(chE2OffsetBytes);
            qOffsetS2_L = Utils.ConvertByteArrayToDouble(chE3OffsetBytes);
            qOffsetL2_L = Utils.ConvertByteArrayToDouble(chE4OffsetBytes);

            if (mode == HEADER_MODE)
            {
                // Only the raw packet is emitted; the offsets are kept in the qOffset statics.
                obj = new JObject(new JProperty("QOffsetSettingsADPDCL", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE))));
            }//end of mode check Header_Mode

            return obj;
        }
        /// <summary>
        /// eFuse gains: byte 0 mode, then 8-byte doubles for slot A and slot B. EfuseEnabled is
        /// always emitted as 1, because this header only appears when the flag is set.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_EFUSE_GAIN_LOG(M2M2Packet packet)
        {
            JObject obj = null;
            int offset = 0;
            int gainValSize = 8;
            byte[] EfuseGainA = new byte[gainValSize];
            byte[] EfuseGainB = new byte[gainValSize];
            int mode = packet.Payload[offset++];
            // Gain A sits at bytes 1-8 and gain B at 9-16.
            Buffer.BlockCopy(packet.Payload, offset, EfuseGainA, 0, gainValSize);
            offset = offset + (gainValSize);
            Buffer.BlockCopy(packet.Payload, offset, EfuseGainB, 0, gainValSize);
            offset = offset + (gainValSize);
            // Stored regardless of mode, replacing the neutral gain of 1.
            GainCalibration_A = Utils.ConvertByteArrayToDouble(EfuseGainA);
            GainCalibration_B = Utils.ConvertByteArrayToDouble(EfuseGainB);

            if (mode == HEADER_MODE)
            {
                obj = new JObject(new JProperty("EfuseGainSettings", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                            new JProperty("EfuseEnabled", 1),
                                            new JProperty("CalibrationGainA", GainCalibration_A),
                                            new JProperty("CalibrationGainB", GainCalibration_B))));

            }//end of mode check Header_Mode

            return obj;
        }

        /// <summary>
        /// System PM header. It resets per-log state and reads feature flags, then branches on mode
        /// into timestamp, board info, V3 status or firmware version.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SYS_PM(M2M2Packet packet)
        {
            JObject obj = null;
            // Runs first so averaging state from the previous log cannot mix with this one.
            ClearQoffsetAverage();
            // Source tracking in the stream parser is reset together with the averaging state.
            ParseSensorStreamClass.isSourceCheck = true;
            ParseSensorStreamClass.Source1 = 0;
            ParseSensorStreamClass.Source2 = 0;
            ParseSensorStreamClass.Info1 = "";
            ParseSensorStreamClass.Info2 = "";
            // ECGLogged, filterTypePPG and MathLogged are cleared here, so the ECG and math
            // headers that set them must come after this one.
            ECGLogged = 0;
            filterTypePPG = 0;
            MathLogged = 0;
            // appType is reset to 0 here and set back to PERSEUS only by the firmware-version
            // branch below when the board id says so.
            appType = 0;
            int mode = packet.Payload[0];
            isBiQuadInitialized = false;
            isBiQuadInitializedECG = false;
            // Flags start at 0 and therefore map to false when the packet length carries no flag
            // bytes.
            int QoffsetStatus = 0, MathOpStatus = 0, StatsOffsetStatus = 0, LitStatus = 0, isMultiSlotView = 0, EfuseMode = 0, CombineADXL = 0;
            // Reset here and set again only by the firmware-version branch below.
            is_NandLogged = false;
            // Flags sit at the end of the payload and are read backwards: last byte Q offset, then
            // math op, stats offset, LIT, multislot view, eFuse, and combined ADXL. Length 17 adds
            // multislot and eFuse; 18 also adds combined ADXL. Flags not present stay 0 and map to
            // false.
            if (qOffsetLength.Contains(packet.Length))
            {
                // Length is reduced by one; the checks below add 1 back to compare against the
                // original length.
                packet.Length = packet.Length - 1;
                // Last() reads the final byte of the payload array. The flag positions count back
                // from the array's end, not from the reduced Length.
                QoffsetStatus = packet.Payload.Last();
                // Count - 2 is the second-to-last payload byte, and each further flag sits one
                // byte earlier.
                MathOpStatus = packet.Payload[packet.Payload.Count() - 2];
                StatsOffsetStatus = packet.Payload[packet.Payload.Count() - 3];
                LitStatus = packet.Payload[packet.Payload.Count() - 4];
                // For lengths 15 and 16 only the four flags above are read; 17 adds multislot view
                // and eFuse at the fifth and sixth bytes from the end.
                if (packet.Length + 1 == 17)
                {
                    isMultiSlotView = packet.Payload[packet.Payload.Count() - 5];
                    EfuseMode = packet.Payload[packet.Payload.Count() - 6];
                }
                else if (packet.Length + 1 == 18)
                {
                    isMultiSlotView = packet.Payload[packet.Payload.Count() - 5];
                    EfuseMode = packet.Payload[packet.Payload.Count() - 6];
                    // Length 18 reads seven flags, with combined ADXL seventh from the end.
                    CombineADXL = packet.Payload[packet.Payload.Count() - 7];
                }
            }
            // Length 12 carries only the Q-offset flag. The decrement above cannot bring 15-18
            // down to 12, so the two cases never both apply.
            if (packet.Length == 12)
            {
                packet.Length = packet.Length - 1;
                // For length 12 the last byte is the Q-offset flag, and the other flags stay 0.
                QoffsetStatus = packet.Payload.Last();
            }

            // Each flag is true only for a byte of exactly 1, so a value of 2 reads as false.
            if (QoffsetStatus == 1)
            {
                is_QoffsetEnabled = true;
            }
            else
            {
                is_QoffsetEnabled = false;
            }
            if (MathOpStatus == 1)
            {
                is_MathOpEnabled = true;
            }
            else
            {
                is_MathOpEnabled = false;
            }
            if (StatsOffsetStatus == 1)
            {
                is_StatsOffsetEnabled = true;
            }
            else
            {
                is_StatsOffsetEnabled = false;
            }
            if (LitStatus == 1)
            {
                is_LitSupported = true;
            }
            else
            {
                is_LitSupported = false;
            }
            if (isMultiSlotView == 1)
            {
                is_MultislotView = true;
            }
            else
            {
                is_MultislotView = false;
            }
            if (EfuseMode == 1)
            {
                is_EfuseEnabled = true;
            }
            else
            {
                is_EfuseEnabled = false;
            }
            // Only V3 packets update is_CombineADXL; other modes keep the value from an earlier
            // header.
            if (mode == PM_SYSTEM_MODE_V3)
            {
                if (CombineADXL == 1)
                {
                    is_CombineADXL = true;
                }
                else
                {
                    is_CombineADXL = false;
                }
            }
            if (mode == PM_SYSTEM_MODE) //get timestamp
            {
                // A null property marks the whole log's timestamps invalid, and the method then
                // returns null.
                JProperty TimeStampInfo = SerializeM2M2Packets.SerializeDateTimeInfo(packet);
                if (TimeStampInfo != null)
                {
                    // A valid timestamp clears an invalid flag left by an earlier header.
                    M2M2Packet.isTimestampInvalid = false;
                    obj = new JObject(new JProperty("PMSystem", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                                TimeStampInfo)));
                }
                else
                {
                    obj = null;
                    M2M2Packet.isTimestampInvalid = true;
                }
            }
            else if (mode == DEVICE_BOARD_INFO_MODE)
            {
                //All arrays are disbursion of data we packed from f/w side.
                //Mac address generated from f/w.
                //hardware and BOM decoded from SID.
                byte[] mac_add_arr = new byte[3];
                // Bytes 7-9 give the last three address bytes, written as six upper-case hex
                // digits after the fixed prefix. Hardware id is at 18-19, BOM at 20-21, patch at
                // 22 and watch type at 27.
                Array.Copy(packet.Payload, 7, mac_add_arr, 0, 3);
                StringBuilder sb = new StringBuilder(mac_add_arr.Length);
                foreach (byte b in mac_add_arr)
                    sb.Append(string.Format("{0:X2}", b));
                string mac_add_str = sb.ToString();
                // A fixed text prefix is put in front of the six digits.
                mac_add_str = "ADIVSM_" + mac_add_str;//By Default, "ADIVSM_" will be added
                // Hardware at 18-19 and BOM at 20-21 are emitted in hex below.
                int hardware = Utils.Assemble_int(packet.Payload[18], packet.Payload[19]);
                int BOM = Utils.Assemble_int(packet.Payload[20], packet.Payload[21]);
                // Patch is one byte, passed alone to Assemble_int.
                int patch = Utils.Assemble_int(packet.Payload[22]);
                WatchType = Utils.Assemble_int(packet.Payload[27]);
                string watch_type = "UNKNOWN";
                switch (WatchType)
                {
                    case 1:
                        watch_type = "ADPD107 HC watch";
                        break;
                    case 2:
                        watch_type = "ADPD107 HC Chest Strap";
                        break;
                    case 3:
                        watch_type = "ADPD185 HC watch";
                        break;
                    case 4:
                        watch_type = "ADPD188 HC watch";
                        break;
                    case 5:
                        watch_type = "STUDY WATCH";
                        break;
                    case 6:
                        watch_type = "VSM WATCH";
                        break;
                    default:
                        // An unknown watch type is decided by BOM: 0 is treated as STUDY WATCH and
                        // anything else as VSM WATCH.
                        if (BOM == 0)
                        {
                            watch_type = "STUDY WATCH";
                        }
                        else
                        {
                            watch_type = "VSM WATCH";
                        }
                        break;
                }

                // This branch emits under PSBoardInfo, the same root the PS parser uses.
                obj = new JObject(new JProperty("PSBoardInfo", new JObject(
                    SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                    new JProperty("Watch_Type", watch_type),
                    new JProperty("mac_address", mac_add_str),
                   new JProperty("hardware", "0x" + hardware.ToString("X")),//Convert int to hex string
                   new JProperty("bom", "0x" + BOM.ToString("X")),//convert int to hex string
                  new JProperty("patch", patch))));
            }

            else if (mode == PM_SYSTEM_MODE_V3)
            {
                // The V3 branch emits the four flags as read, each 0 when the length carried none.
                obj = new JObject(new JProperty("PMSystem", new JObject(
                    SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                    SerializeM2M2Packets.SerializeMcuInfo(packet),
                    new JProperty("QoffsetStatus", QoffsetStatus),
                    new JProperty("MathOpStatus", MathOpStatus),
                    new JProperty("StatsOffsetStatus", StatsOffsetStatus),
                    new JProperty("LitStatus", LitStatus))));
            }
            else
            {
                // Firmware layout shared with the version parsers below: major, minor and patch as
                // 16-bit values at 2-7, board id as 10 bytes at 8, and version text as 40 bytes at
                // 18, both decoded with code page 1252.
                int major, minor, patch;
                // The same layout is read by the PS firmware branch and by the algorithm version
                // parsers.
                major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
                minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
                patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
                string bid = Utils.Cstr_to_string(packet.Payload, 8, 10, 1252);
                string vType = Utils.Cstr_to_string(packet.Payload, 18, 40, 1252);

                // Only a firmware-version packet marks the log as NAND-logged.
                is_NandLogged = true;
                // Board id decides the Perseus path, which changes timestamp seeding and filter
                // construction. This header has to come before those packets.
                if (bid.Contains("Perseus"))
                {
                    appType = PERSEUS;
                }
                // buildversion is the version text followed directly by the board id, with no
                // separator.
                obj = new JObject(new JProperty("PMFirmwareVersion", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                            new JProperty("major", major),
                                            new JProperty("minor", minor),
                                            new JProperty("patch", patch),
                                            new JProperty("buildversion", vType + bid))));
            }

            // obj is null only when the timestamp branch got no time-stamp property.
            return obj;
        }

        /// <summary>
        /// Emits the configuration payload unparsed: byte 2 as size and the whole payload as
        /// dash-separated hex pairs.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_DCFG(M2M2Packet packet, string sensorType)
        {
            JObject obj = null;
            // The size byte is emitted as read; it does not limit how much of the payload is
            // turned into hex.
            int size = packet.Payload[2];
            // BitConverter.ToString writes each byte as two upper-case hex digits joined by '-',
            // for example "70-01-0A".
            string dcfgData = System.BitConverter.ToString(packet.Payload);
            obj = new JObject(new JProperty(sensorType + "DCFG", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                        new JProperty("DCFGInfo", new JObject(
                                            new JProperty("size", size),
                                            new JProperty("dcfgdata", dcfgData))))));
            return obj;
        }
        /// <summary>
        /// Same handling as the DCFG parser, under the GETSLOT name, with the hex emitted as
        /// slotInfo.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_ADPD_GETSLOT(M2M2Packet packet, string sensorType)
        {
            JObject obj = null;
            int size = packet.Payload[2];
            string dcfgData = System.BitConverter.ToString(packet.Payload);
            obj = new JObject(new JProperty(sensorType + "GETSLOT", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                        new JProperty("SlotInfo", new JObject(
                                            new JProperty("size", size),
                                            new JProperty("slotInfo", dcfgData))))));
            return obj;
        }
        /// <summary>
        /// Same handling as the DCFG parser, with the hex emitted as Lcfgdata.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_LCFG(M2M2Packet packet, string sensorType)
        {
            JObject obj = null;
            int size = packet.Payload[2];
            string dcfgData = System.BitConverter.ToString(packet.Payload);
            obj = new JObject(new JProperty(sensorType + "LCFG", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                        new JProperty("LCFGInfo", new JObject(
                                            new JProperty("size", size),
                                            new JProperty("Lcfgdata", dcfgData))))));
            return obj;
        }

        /// <summary>
        /// Resets the same feature flags as the PM header, plus the filtered-sample flag and the
        /// shared CTR status, so a PS header starts the log without settings from an earlier one.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SYS_PS(M2M2Packet packet)
        {
            JObject obj = null;
            int mode = packet.Payload[0];
            isFilteredSamples = false;
            is_QoffsetEnabled = false;
            is_MathOpEnabled = false;
            is_StatsOffsetEnabled = false;
            is_UnitConversionEnabled = false;
            is_LitSupported = false;
            appType = 0;
            /* update reset ctr status ********************************/
            CommonLogSystem.CtrStatus = 0;

            if (mode == PS_SYSTEM_MODE_V3) //Ps board info
            {
                //All arrays are disbursion of data we packed from f/w side.
                //Mac address generated from f/w.
                //hardware and BOM decoded from SID.
                byte[] mac_add_arr = new byte[3];
                Array.Copy(packet.Payload, 7, mac_add_arr, 0, 3);
                StringBuilder sb = new StringBuilder(mac_add_arr.Length);
                foreach (byte b in mac_add_arr)
                    sb.Append(string.Format("{0:X2}", b));
                string mac_add_str = sb.ToString();
                mac_add_str = "ADIVSM_" + mac_add_str;//By Default, "ADIVSM_" will be added
                // Same byte positions as the PM board-info branch: address at 7-9, hardware at
                // 18-19, BOM at 20-21, patch at 22 and watch type at 27.
                int hardware = Utils.Assemble_int(packet.Payload[18], packet.Payload[19]);
                int BOM = Utils.Assemble_int(packet.Payload[20], packet.Payload[21]);
                int patch = Utils.Assemble_int(packet.Payload[22]);
                // Watch types 5 and 6, which the PM branch names, fall to UNKNOWN here.
                WatchType = Utils.Assemble_int(packet.Payload[27]);
                string watch_type = "UNKNOWN";
                switch (WatchType)
                {
                    case 1:
                        watch_type = "ADPD107 HC watch";
                        break;
                    case 2:
                        watch_type = "ADPD107 HC Chest Strap";
                        break;
                    case 3:
                        watch_type = "ADPD185 HC watch";
                        break;
                    case 4:
                        watch_type = "ADPD188 HC watch";
                        break;
                    // Unlike the PM board-info branch, an unknown watch type here stays UNKNOWN
                    // and BOM is not consulted.
                    default:
                        watch_type = "UNKNOWN";
                        break;
                }

                obj = new JObject(new JProperty("PSBoardInfo", new JObject(
                    SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                    new JProperty("Watch_Type", watch_type),
                    new JProperty("mac_address", mac_add_str),
                   new JProperty("hardware", "0x" + hardware.ToString("X")),//Convert int to hex string
                   new JProperty("bom", "0x" + BOM.ToString("X")),//convert int to hex string
                  new JProperty("patch", patch))));
            }
            else
            {
                // Firmware layout as in the PM parser, but this branch neither sets is_NandLogged
                // nor looks for PERSEUS in the board id.
                int major, minor, patch;
                major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
                minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
                patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
                string bid = Utils.Cstr_to_string(packet.Payload, 8, 10, 1252);
                string vType = Utils.Cstr_to_string(packet.Payload, 18, 40, 1252);
                
                obj = new JObject(new JProperty("PSFirmwareVersion", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                            new JProperty("major", major),
                                            new JProperty("minor", minor),
                                            new JProperty("patch", patch),
                                            new JProperty("buildversion", vType + bid))));
            }

            return obj;
        }

        /// <summary>
        /// Same version layout as the PM firmware branch: 16-bit major, minor and patch at 2-7,
        /// board id at 8 and version text at 18.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_PPG_ALGO(M2M2Packet packet)
        {
            JObject obj = null;
            int major, minor, patch;
            major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string bid = Utils.Cstr_to_string(packet.Payload, 8, 10, 1252);
            string vType = Utils.Cstr_to_string(packet.Payload, 18, 40, 1252);
            // The root property name is the only difference among the algorithm version parsers.
            obj = new JObject(new JProperty("PPGAlgoVersion", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                        new JProperty("major", major),
                                        new JProperty("minor", minor),
                                        new JProperty("patch", patch),
                                        new JProperty("buildversion", vType + bid))));

            return obj;
        }

        /// <summary>
        /// Same layout as the PPG algorithm version, emitted under ECGAlgoVersion.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_ECG_ALGO(M2M2Packet packet)
        {
            JObject obj = null;
            int major, minor, patch;
            major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string bid = Utils.Cstr_to_string(packet.Payload, 8, 10, 1252);
            string vType = Utils.Cstr_to_string(packet.Payload, 18, 40, 1252);
            obj = new JObject(new JProperty("ECGAlgoVersion", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                        new JProperty("major", major),
                                        new JProperty("minor", minor),
                                        new JProperty("patch", patch),
                                        new JProperty("buildversion", vType + bid))));

            return obj;
        }

        /// <summary>
        /// Same layout as the PPG algorithm version, emitted under PedoAlgoVersion.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_PEDO_ALGO(M2M2Packet packet)
        {
            JObject obj = null;
            int major, minor, patch;
            major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string bid = Utils.Cstr_to_string(packet.Payload, 8, 10, 1252);
            string vType = Utils.Cstr_to_string(packet.Payload, 18, 40, 1252);
            obj = new JObject(new JProperty("PedoAlgoVersion", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                        new JProperty("major", major),
                                        new JProperty("minor", minor),
                                        new JProperty("patch", patch),
                                        new JProperty("buildversion", vType + bid))));

            return obj;
        }

        /// <summary>
        /// Same layout as the PPG algorithm version, emitted under SQIAlgoVersion.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SQI_ALGO(M2M2Packet packet)
        {
            JObject obj = null;
            int major, minor, patch;
            major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string bid = Utils.Cstr_to_string(packet.Payload, 8, 10, 1252);
            string vType = Utils.Cstr_to_string(packet.Payload, 18, 40, 1252);
            obj = new JObject(new JProperty("SQIAlgoVersion", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                        new JProperty("major", major),
                                        new JProperty("minor", minor),
                                        new JProperty("patch", patch),
                                        new JProperty("buildversion", vType + bid))));

            return obj;
        }
        /// <summary>
        /// Same layout as the PPG algorithm version, emitted under MDAlgoVersion.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_MD_ALGO(M2M2Packet packet)
        {
            JObject obj = null;
            int major, minor, patch;
            major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string bid = Utils.Cstr_to_string(packet.Payload, 8, 10, 1252);
            string vType = Utils.Cstr_to_string(packet.Payload, 18, 40, 1252);
            obj = new JObject(new JProperty("MDAlgoVersion", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                        new JProperty("major", major),
                                        new JProperty("minor", minor),
                                        new JProperty("patch", patch),
                                        new JProperty("buildversion", vType + bid))));

            return obj;
        }

        /// <summary>
        /// Same layout as the PPG algorithm version, emitted under SWO2AlgoVersion.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SWO2_ALGO(M2M2Packet packet)
        {
            JObject obj = null;
            int major, minor, patch;
            major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string bid = Utils.Cstr_to_string(packet.Payload, 8, 10, 1252);
            string vType = Utils.Cstr_to_string(packet.Payload, 18, 40, 1252);
            obj = new JObject(new JProperty("SWO2AlgoVersion", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                        new JProperty("major", major),
                                        new JProperty("minor", minor),
                                        new JProperty("patch", patch),
                                        new JProperty("buildversion", vType + bid))));

            return obj;
        }

        /// <summary>
        /// Same layout as the PPG algorithm version, emitted under RRAlgoVersion.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_RR_ALGO(M2M2Packet packet)
        {
            JObject obj = null;
            int major, minor, patch;
            major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string bid = Utils.Cstr_to_string(packet.Payload, 8, 10, 1252);
            string vType = Utils.Cstr_to_string(packet.Payload, 18, 40, 1252);
            obj = new JObject(new JProperty("RRAlgoVersion", new JObject(SerializeM2M2Packets.SerializeRawPacket(packet, false, App_Stream.NONE),
                                        new JProperty("major", major),
                                        new JProperty("minor", minor),
                                        new JProperty("patch", patch),
                                        new JProperty("buildversion", vType + bid))));

            return obj;
        }
    }
}
