/*
 * Decodes configuration and system records from a binary log into shared static settings, and
 * returns a JSON object for each record or null when that record is not reported. Most Parse_
 * methods read fixed byte offsets from packet.Payload and store the values in this class's public
 * statics (conversion settings, offsets, filter instances, math rows, feature flags). They build
 * their JSON through SerializeM2M2Packets, and other classes, such as the math CSV writer, read
 * the statics afterwards. Record order matters: the system response clears offsets and flags, the
 * ADPDCL record supplies SlotFreq and appType before the ECG record builds filters, and each math
 * record rebuilds filterName before it resolves filter indexes. DateTime_TS and
 * DateTime_ReferenceTS turn a logged local date into time bases counted from the year 2000, and
 * GetEpochDeltaTime later shifts such values onto Unix time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace LogHandlerSpO2
{
    class ParseM2M2headerClass
    {
        /// <summary>
        /// Shared filter catalogue. Its list order decides which name a filter index in a math
        /// record maps to.
        /// </summary>
        private static readonly FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;

        /// <summary>
        /// UpdateLabel fills these four pieces, one for each fixed math row, and joins them into
        /// OprEqn. Opr1 to Opr3 end with their row's operator and a space whenever the row produced
        /// text. Opr4 never carries an operator because row 3 is the last row. An empty string
        /// means that row is left out of the label entirely.
        /// </summary>
        public static string Opr1 = null;
        public static string Opr2 = null;
        public static string Opr3 = null;
        public static string Opr4 = null;

        /// <summary>
        /// Per-row terms that UpdateLabel builds from a row's constant and source before any
        /// operator is attached. Each non-empty term ends with a space, for example "2 D1_A ", so
        /// the operator can follow it directly. An empty string marks a row that has been dropped
        /// from the label because its constant is 0.
        /// </summary>
        public static string Source0Select = null;
        public static string Source1Select = null;
        public static string Source2Select = null;
        public static string Source3Select = null;

        /// <summary>
        /// Equation label for the math output. UpdateLabel sets it for the fixed four-row record
        /// and UpdateLabel_Multislot sets it for the multislot record, so the math record parsed
        /// last decides its text. The math CSV writer prints it as the column header in the
        /// single-slot layout, and the fixed-row JSON reports it under the key MathOperation.
        /// </summary>
        public static string OprEqn;

        /// <summary>
        /// Set from payload byte 27 of a board-info response. Always overwritten there, so it holds
        /// the last board info parsed.
        /// </summary>
        public static int WatchType = 0;
        // Firmware version response
        static int watchString_Index = 8;
        /// <summary>
        /// Byte offsets and lengths of the watch and build strings in version responses. Every
        /// version parser in this class sets all four values, choosing one of two layouts by packet
        /// length, before it reads them. These initial values therefore match the old layout but
        /// are never read before a parser has set them.
        /// </summary>
        static int buildString_Index = 18;
        static int watchString_Length = 10;
        static int buildString_Length = 40;
        /// <summary>
        /// Declared but never compared here; only the 66-byte old layout is tested, and any other
        /// length takes the new layout.
        /// </summary>
        static int firmwareVersionLength_New = 72;
        /// <summary>
        /// This is the only length that is compared. A 66-byte packet reads the watch name at 8 for
        /// 10 bytes and the build string at 18 for 40 bytes. Any other length reads 13 bytes at 8
        /// and 43 bytes at 21.
        /// </summary>
        static int firmwareVersionLength_Old = 66;

        /// <summary>
        /// One filter per slot A–L, indexed by COOLIDGE_SLOT. The ECG settings parser replaces
        /// these arrays each time, so references held elsewhere go stale after a new ECG record.
        /// </summary>
        public static IFilter[] activeFilterInstSignalCH1 = new IFilter[slotCount];
        /// <summary>
        /// Second-channel partner of the array above. Every filter case fills both arrays in the
        /// same loop with the same type, taps, rate and cutoffs. The two channels of a slot
        /// therefore stay matched while each keeps its own filter instance.
        /// </summary>
        public static IFilter[] activeFilterInstSignalCH2 = new IFilter[slotCount];

        /// <summary>
        /// Filled only for band-pass setups; for other filter types the entries stay null after the
        /// arrays are reallocated.
        /// </summary>
        public static IFilter[] activeFilterInstSignalCH1_SPO2 = new IFilter[slotCount];
        /// <summary>
        /// Second-channel SPO2 array. It is filled in the same loop as its CH1 partner, and only by
        /// the band-pass cases of the ECG and PPG switches.
        /// </summary>
        public static IFilter[] activeFilterInstSignalCH2_SPO2 = new IFilter[slotCount];

        /// <summary>
        /// Reallocated by the ECG settings parser but never filled here, so these remain arrays of
        /// nulls.
        /// </summary>
        public static IFilter[] activeFilterInstSignalCH1_PPG = new IFilter[slotCount];
        public static IFilter[] activeFilterInstSignalCH2_PPG = new IFilter[slotCount];

        /// <summary>
        /// Single-channel PPG band-pass filter, rebuilt only when filterTypePPG selects band-pass.
        /// It runs at SampleFreqPPG with the PPG cutoffs. It is replaced for every app type, while
        /// the per-slot PPG filters are built only for PERSEUS.
        /// </summary>
        public static BandPassFiter bandPassFilterPPG;

        /// <summary>
        /// Single-channel ECG filters, one field for each filter type. The ECG parser rebuilds only
        /// the field that matches filterTypeECG, at SampleFreq. The other fields keep whatever
        /// instance an earlier record left in them.
        /// </summary>
        public static BandPassFiter bandPassFilter;
        public static BandStopFilter bandStopFilter;
        public static LPF lowPassFilter;
        public static MovingAverage movingAverageFilter;
        public static MovingAverage movingAverageFilterPPG;
        public static Delay delayFilter;
        public static IFilter activeFilter;

        #region--Stats and Labels----------------------------------------

        /// <summary>
        /// Stats offsets for channels 1–4 of A and B, read from the stats-offset record and reset
        /// to 0 by ClearQoffsetAverage.
        /// </summary>
        public static double chA1StatsOffset = 0;
        public static double chA2StatsOffset = 0;
        public static double chA3StatsOffset = 0;
        public static double chA4StatsOffset = 0;
        public static double sumAoffset = 0;

        public static double chB1StatsOffset = 0;
        public static double chB2StatsOffset = 0;
        public static double chB3StatsOffset = 0;
        public static double chB4StatsOffset = 0;
        public static double sumBoffset = 0;

        public static double MathOffset = 0;

        public static double chC1offset = 0;
        public static double chC2offset = 0;
        public static double chC3offset = 0;
        public static double chC4offset = 0;

        public static double chD1offset = 0;
        public static double chD2offset = 0;
        public static double chD3offset = 0;
        public static double chD4offset = 0;

        public static double chE1offset = 0;
        public static double chE2offset = 0;
        public static double chE3offset = 0;
        public static double chE4offset = 0;

        public static double chF1offset = 0;
        public static double chF2offset = 0;
        public static double chF3offset = 0;
        public static double chF4offset = 0;

        public static double chG1offset = 0;
        public static double chG2offset = 0;
        public static double chG3offset = 0;
        public static double chG4offset = 0;

        public static double chH1offset = 0;
        public static double chH2offset = 0;
        public static double chH3offset = 0;
        public static double chH4offset = 0;

        public static double chI1offset = 0;
        public static double chI2offset = 0;
        public static double chI3offset = 0;
        public static double chI4offset = 0;

        public static double chJ1offset = 0;
        public static double chJ2offset = 0;
        public static double chJ3offset = 0;
        public static double chJ4offset = 0;

        public static double chK1offset = 0;
        public static double chK2offset = 0;
        public static double chK3offset = 0;
        public static double chK4offset = 0;

        public static double chL1offset = 0;
        public static double chL2offset = 0;
        public static double chL3offset = 0;
        public static double chL4offset = 0;

        public static double chA_L1offset = 0;
        public static double chA_L2offset = 0;

        public static double chB_L1offset = 0;
        public static double chB_L2offset = 0;

        public static double chC_L1offset = 0;
        public static double chC_L2offset = 0;

        public static double chD_L1offset = 0;
        public static double chD_L2offset = 0;

        public static double chE_L1offset = 0;
        public static double chE_L2offset = 0;

        public static double chF_L1offset = 0;
        public static double chF_L2offset = 0;

        public static double chG_L1offset = 0;
        public static double chG_L2offset = 0;

        public static double chH_L1offset = 0;
        public static double chH_L2offset = 0;

        public static double chI_L1offset = 0;
        public static double chI_L2offset = 0;

        public static double chJ_L1offset = 0;
        public static double chJ_L2offset = 0;

        public static double chK_L1offset = 0;
        public static double chK_L2offset = 0;

        public static double chL_L1offset = 0;
        public static double chL_L2offset = 0;

        // Q-offset

        public static double chA1QOffset = 0;
        /// <summary>
        /// A and B Q-offsets decoded from the Q-offset record, in record order A1–A4 then B1–B4.
        /// </summary>
        public static double chA2QOffset = 0;
        public static double chA3QOffset = 0;
        public static double chA4QOffset = 0;

        public static double chB1QOffset = 0;
        public static double chB2QOffset = 0;
        public static double chB3QOffset = 0;
        public static double chB4QOffset = 0;

        /// <summary>
        /// Calibration gains read from the efuse record. The defaults are 0 and 1 so the two
        /// channels start different until a record arrives.
        /// </summary>
        public static double GainCalibration_A = 0;
        public static double GainCalibration_B = 1;

        /// <summary>
        /// Per-slot ADPDCL Q-offsets. D, S and L each come in two sets, 1 and 2, and they are
        /// filled in that order, six doubles per slot.
        /// </summary>
        public static double qOffsetD1_A = 0;
        public static double qOffsetS1_A = 0;
        public static double qOffsetL1_A = 0;
        public static double qOffsetD2_A = 0;
        public static double qOffsetS2_A = 0;
        public static double qOffsetL2_A = 0;

        public static double qOffsetD1_B = 0;
        public static double qOffsetS1_B = 0;
        public static double qOffsetL1_B = 0;
        public static double qOffsetD2_B = 0;
        public static double qOffsetS2_B = 0;
        public static double qOffsetL2_B = 0;

        public static double qOffsetD1_C = 0;
        public static double qOffsetS1_C = 0;
        public static double qOffsetL1_C = 0;
        public static double qOffsetD2_C = 0;
        public static double qOffsetS2_C = 0;
        public static double qOffsetL2_C = 0;

        public static double qOffsetD1_D = 0;
        public static double qOffsetS1_D = 0;
        public static double qOffsetL1_D = 0;
        public static double qOffsetD2_D = 0;
        public static double qOffsetS2_D = 0;
        public static double qOffsetL2_D = 0;

        public static double qOffsetD1_E = 0;
        public static double qOffsetS1_E = 0;
        public static double qOffsetL1_E = 0;
        public static double qOffsetD2_E = 0;
        public static double qOffsetS2_E = 0;
        public static double qOffsetL2_E = 0;

        public static double qOffsetD1_F = 0;
        public static double qOffsetS1_F = 0;
        public static double qOffsetL1_F = 0;
        public static double qOffsetD2_F = 0;
        public static double qOffsetS2_F = 0;
        public static double qOffsetL2_F = 0;

        public static double qOffsetD1_G = 0;
        public static double qOffsetS1_G = 0;
        public static double qOffsetL1_G = 0;
        public static double qOffsetD2_G = 0;
        public static double qOffsetS2_G = 0;
        public static double qOffsetL2_G = 0;

        public static double qOffsetD1_H = 0;
        public static double qOffsetS1_H = 0;
        public static double qOffsetL1_H = 0;
        public static double qOffsetD2_H = 0;
        public static double qOffsetS2_H = 0;
        public static double qOffsetL2_H = 0;

        public static double qOffsetD1_I = 0;
        public static double qOffsetS1_I = 0;
        public static double qOffsetL1_I = 0;
        public static double qOffsetD2_I = 0;
        public static double qOffsetS2_I = 0;
        public static double qOffsetL2_I = 0;

        public static double qOffsetD1_J = 0;
        public static double qOffsetS1_J = 0;
        public static double qOffsetL1_J = 0;
        public static double qOffsetD2_J = 0;
        public static double qOffsetS2_J = 0;
        public static double qOffsetL2_J = 0;

        public static double qOffsetD1_K = 0;
        public static double qOffsetS1_K = 0;
        public static double qOffsetL1_K = 0;
        public static double qOffsetD2_K = 0;
        public static double qOffsetS2_K = 0;
        public static double qOffsetL2_K = 0;

        public static double qOffsetD1_L = 0;
        public static double qOffsetS1_L = 0;
        public static double qOffsetL1_L = 0;
        public static double qOffsetD2_L = 0;
        public static double qOffsetS2_L = 0;
        public static double qOffsetL2_L = 0;


        #endregion

        // For Math Operation
        private static readonly int[] qOffsetLength = new int[4] { 16, 17, 18, 15 };

        /// <summary>
        /// Marks each slot A–L used as a source in a multislot math expression. Entries are only
        /// set, never cleared, in this class.
        /// </summary>
        public static bool[] Activeslots = new bool[12];

        public static int NumberofRows_Math = 4;

        // constant
        public static double mathConstant0 = 1;
        /// <summary>
        /// The fixed-row constants start at 1, a neutral multiplier, and are overwritten from the
        /// doubles at bytes 8–39 of the fixed-row record. The multislot parser also copies its
        /// first rows into these fields, and writes 1 for rows 2 and 3 when the expression has
        /// fewer rows.
        /// </summary>
        public static double mathConstant1 = 1;
        public static double mathConstant2 = 1;
        public static double mathConstant3 = 1;

        /// <summary>
        /// The 15-entry arrays here are never written in this class. The per-row math data lives in
        /// MathOperation.math_list.
        /// </summary>
        public static double[] mathConstant = new double[15];

        public static double[] mathExponent = new double[15];

        // tapcounts
        public static double mathtapCount0 = 1;
        /// <summary>
        /// Tap counts for the fixed rows and for the final result start at 1. The fixed-row parser
        /// reads them as single bytes at 3–7. The multislot parser copies them from the parsed rows
        /// and uses 1 for any row that does not exist.
        /// </summary>
        public static double mathtapCount1 = 1;
        public static double mathtapCount2 = 1;
        public static double mathtapCount3 = 1;
        public static double mathtapCount4 = 1;

        public static double[] mathtapCount = new double[15];

        /// <summary>
        /// The "Final" tap count and filter apply to the combined result rather than to any single
        /// row.
        /// </summary>
        public static double mathtapCountFinal = 1;

        // source
        public static string mathSource0 = "";
        /// <summary>
        /// Source names for the fixed rows, each nine bytes wide in the fixed-row record.
        /// UpdateLabel compares them with the exact text "No source" to decide whether a row
        /// contributes only its constant and no source name.
        /// </summary>
        public static string mathSource1 = "";
        public static string mathSource2 = "";
        public static string mathSource3 = "";

        public static string[] mathSource = new string[15];

        // filter
        public static int mathSourceFilter0 = 1;
        /// <summary>
        /// Filter index bytes of the fixed-row record. Each one is used as a position in
        /// filterName, where position 0 is "NONE". The resolved names are stored in mathFilter0 to
        /// mathFilter4 and reported in the JSON instead of the raw numbers.
        /// </summary>
        public static int mathSourceFilter1 = 1;
        public static int mathSourceFilter2 = 1;
        public static int mathSourceFilter3 = 1;
        public static int mathSourceFilter4 = 1;

        public static int[] mathSourceFilter = new int[15];

        public static int mathSourceFilterFinal = 1;

        // operation
        public static string mathOperation0 = "";
        /// <summary>
        /// One-character operators that sit between neighbouring rows, so three of them join four
        /// rows. mathOperation0 follows row 0, mathOperation1 follows row 1 and mathOperation2
        /// follows row 2. The last row has no operator after it.
        /// </summary>
        public static string mathOperation1 = "";
        public static string mathOperation2 = "";

        public static string[] mathOperation = new string[15];

        // filters
        public static List<string> filterName = new List<string>();

        /// <summary>
        /// Resolved filter names for the fixed rows, with mathFilter4 belonging to the final
        /// result. The math CSV writer prints these five in its single-slot header, labelled
        /// sourceFilter0 to sourceFilter3 and sourceFilterFinal, so both math parsers must keep
        /// them current.
        /// </summary>
        public static string mathFilter0 = "";
        public static string mathFilter1 = "";
        public static string mathFilter2 = "";
        public static string mathFilter3 = "";
        public static string mathFilter4 = "";

        public static string[] mathFilter = new string[15];

        public static string mathFilterFinal = "";

        /// <summary>
        /// Set to 1 by either math parser, and reset to 0 only by the system response parser.
        /// </summary>
        public static int MathLogged = 0;
        /// <summary>
        /// Byte 1 of the ECG record. A value of 1 is one of the conditions that make the ECG parser
        /// build ECG filters. The system response parser resets it to 0 at the start of each
        /// session.
        /// </summary>
        public static int ECGLogged = 0;
        /// <summary>
        /// Byte 2 of the ECG record, stored as read. The system response parser does not reset it,
        /// so it keeps the last ECG record's value until another ECG record arrives.
        /// </summary>
        public static int ECGType = 0;

        /// <summary>
        /// Sample rate for the single-channel filters. The ECG record and both math records
        /// overwrite it, so whichever of them is parsed last holds the value. The ECG parser uses
        /// the value it has just read when it builds its filters.
        /// </summary>
        public static uint SampleFreq = 0;
        /// <summary>
        /// PPG sample rate, read from bytes 29–30 only when the ECG record is 80 bytes long. With
        /// any other length the previous value stays in place.
        /// </summary>
        public static uint SampleFreqPPG = 0;
        /// <summary>
        /// Byte 5 of the ECG record, stored as read and not used elsewhere in this class.
        /// </summary>
        public static uint ECGMedian = 0;
        /// <summary>
        /// Byte 7 of the ECG record. It is compared against FilterProperty values to choose the ECG
        /// filter case. The default 1 applies until the first ECG record, and the system response
        /// parser does not reset it.
        /// </summary>
        public static uint filterTypeECG = 1;
        /// <summary>
        /// Byte 6 of the ECG record. It is passed to every ECG filter the parser builds, both the
        /// single-channel one and the per-slot pairs.
        /// </summary>
        public static uint filterTapECG = 8;
        /// <summary>
        /// Byte 8 of the ECG record, reported as ECGUnitType in the ECG JSON.
        /// </summary>
        public static uint unitTypeECG = 0;
        /// <summary>
        /// 1 matches the "Moving_Average" case in the PPG switch, provided FilterProperty keeps the
        /// numbering the switches assume.
        /// </summary>
        public static uint filterTypePPG = 1;   // FAST
        /// <summary>
        /// PPG taps from byte 31 of an 80-byte ECG record. The single-channel PPG filter uses this
        /// count, and so do all the slot filters when the app type is PERSEUS.
        /// </summary>
        public static uint filterTapPPG = 8;
        /// <summary>
        /// Raw value in pF as logged. The ECG parser scales it by 1e-12, so after parsing it holds
        /// farads; for example 470 becomes 4.7e-10.
        /// </summary>
        public static double uVCap = 470;
        /// <summary>
        /// Byte 9 of the ECG record, stored as read.
        /// </summary>
        public static uint Kadj = 1;
        /// <summary>
        /// Always reset to 0.92 at the start of the ECG parse and then scaled by 1e-15, so repeated
        /// parses do not compound the scaling.
        /// </summary>
        public static double uVCons = 0.92;
        /// <summary>
        /// Filter tap counter, zeroed by the ECG parser and by the fixed-row math parser before new
        /// filters are built. The multislot math parser zeroes filtertapCount and filtertapCountB
        /// but leaves this counter alone.
        /// </summary>
        public static uint filtertapCountPPG = 0;
        public static uint filtertapCountADPDCL_ch1 = 0;
        public static uint filtertapCountADPDCL_ch2 = 0;

        public static uint filtertapCount = 0;
        public static uint filtertapCountB = 0;

        /// <summary>
        /// ECG cutoffs, replaced from the doubles at 13–20 and 21–28 on every ECG record. The
        /// defaults 0.5 and 4 apply only until the first ECG record. Every ECG filter case passes
        /// both values, whatever its filter type.
        /// </summary>
        public static double lowerCutOff = 0.5;
        public static double upperCutOff = 4;

        /// <summary>
        /// PPG cutoffs, read from the doubles at 34–41 and 42–49 of an 80-byte ECG record. They
        /// feed the PPG band-pass filters and the PERSEUS per-slot PPG filters. The single-channel
        /// PPG moving-average filter does not use them.
        /// </summary>
        public static double lowerCutOffPPG = 0.4;
        public static double upperCutOffPPG = 5;

        /// <summary>
        /// Column header used for the epoch-delta timestamp.
        /// </summary>
        public const string TIME_STAMP = "Epoch Delta TS";

        /// <summary>
        /// Static copy of the sampling frequency decoded from the ADPDCL record. The per-slot rates
        /// in SlotFreq are derived from the same value by dividing it by each slot's decimation.
        /// </summary>
        public static double SampleFrequency = 0;
        /// <summary>
        /// Per-slot sample rate, computed as the sampling frequency divided by that slot's
        /// decimation. The ECG parser uses it when it builds each slot's filters, so the ADPDCL
        /// record has to be parsed first for those rates to be set.
        /// </summary>
        public static double[] SlotFreq = new double[12];

        // 1: HC watch 2: Optical

        public static int appType = 0;      
        /// <summary>
        /// App type codes compared with appType. Only PERSEUS is tested in this class. appType is
        /// read from the ADPDCL record or set from a firmware build name, and the PERSEUS value
        /// changes the timestamp setup and which filters fill the slot arrays.
        /// </summary>
        public static int HC = 1;
        public static int OPTICAL = 2;
        public static int PERSEUS = 3;
        /// <summary>
        /// Cleared by the PS system parser at the start of each of its responses.
        /// </summary>
        public static bool isFilteredSamples = false;

        #region flags -----
        // Q-offset flags
        public static bool is_QoffsetEnabled = false;

        // MathOperation flags
        public static bool is_MathOpEnabled = false;

        //StatsOffset flags
        public static bool is_StatsOffsetEnabled = false;

        // Unit conversion flags
        public static bool is_UnitConversionEnabled = false;

        // LIT Finger Detection flags
        public static bool is_LitSupported = false;

        //Mutli slot width
        public static bool is_MultislotView = false;
              
        /// <summary>
        /// Cleared by the PM system parser at the start of every response, together with the ECG
        /// variant below.
        /// </summary>
        public static bool isBiQuadInitialized = false;
        public static bool isBiQuadInitializedECG = false;

        /// <summary>
        /// Row 0 holds the days per month in a common year, row 1 in a leap year, indexed by month
        /// - 1.
        /// </summary>
        private static int[,] daysInMonth = new int[2, 12] { { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 }, { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 } };
        /// <summary>
        /// Milliseconds from the Unix epoch to 2000-01-01 00:00 UTC. The date parsers count days
        /// from the year 2000, so this value converts their results back to Unix time.
        /// </summary>
        public static Nullable<double> epochTS = 946684800000; // (Jan 1 2000 12:00:00 AM)
        /// <summary>
        /// Day counts for a common year and a leap year. They are indexed like the rows of
        /// daysInMonth, 0 for common and 1 for leap, and are used when whole years from 2000 are
        /// added.
        /// </summary>
        private static int[] daysInYear = new int[] { 365, 366 };
        
        // efuse flag
        public static bool is_EfuseEnabled = false;

        // Combined ADXL flags
        public static bool is_CombineADXL = false;

        public static bool is_NandLogged = false;

        // Plot A : Plot B log
        public static string plotA = "";
        /// <summary>
        /// Nine-byte names read after the four sources in the fixed-row math record. They are
        /// printed to the console only, and the JSON for that record does not include them.
        /// </summary>
        public static string plotB = "";

        /// <summary>
        /// Local date and time printed in the math CSV preamble. It is formatted once as
        /// day-month-year and once as 12-hour time with AM/PM.
        /// </summary>
        public static DateTime datetime;
        /// <summary>
        /// Reference time subtracted in GetEpochDeltaTime, so epoch-delta timestamps are measured
        /// from it. The math CSV writer prints it under its Linux Epoch (ms) label.
        /// </summary>
        public static double epochdatetime;

        #endregion Flags


        #region--Multichannel logging

        /*Only for Perseus Optical Tester */

        public static bool is_thermal_compensation_enabled = false;
        public static double thermal_slope = 1;
        public static double thermal_correction_factor = 0;

        #region -- NEW CTR Param

        /// <summary>
        /// Per-channel A/B conversion settings taken from the WTLOG record. IntegRegVal and
        /// TiaFeedbackReg hold the logged value times 1000.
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
        /// Channel A settings from the A/B conversion record. They are updated only for SET
        /// records, so a non-SET record leaves the values from the previous log in place.
        /// </summary>
        public static CTR_PARAM ctrA;
        public static CTR_PARAM ctrB;

        /// <summary>
        /// Per-slot conversion settings for slots A–L taken from the ADPDCL record. IntReg and both
        /// TIA gains hold the logged value times 1000.
        /// </summary>
        public struct CTR_PARAM_ADPDCL
        {
            public int PulseNumber;            
            public int IntReg;            
            public int TiaGainCH1; //either TiaGainA or TiaGainD
            public int TiaGainCH2;
            public int PulseWidth;
            public int LedSelect;
            public double BPFGainValue;
            public double FinalLedCurrent;     // updated from RALDAREN_MAIL_ADDR_ADPDCLWTLOG
            /// <summary>
            /// Divisor of the ADPDCL sampling frequency that gives this slot's rate in SlotFreq.
            /// For example, a frequency of 100 with a decimation of 4 gives 25.
            /// </summary>
            public int Decimation;
        }
        /// <summary>
        /// Slot A settings from the ADPDCL record. All twelve slot structs are written only for SET
        /// records, field by field, directly into these static fields.
        /// </summary>
        public static CTR_PARAM_ADPDCL ctrSlotA;
        public static CTR_PARAM_ADPDCL ctrSlotB;
        public static CTR_PARAM_ADPDCL ctrSlotC;
        public static CTR_PARAM_ADPDCL ctrSlotD;
        public static CTR_PARAM_ADPDCL ctrSlotE;
        public static CTR_PARAM_ADPDCL ctrSlotF;
        public static CTR_PARAM_ADPDCL ctrSlotG;
        public static CTR_PARAM_ADPDCL ctrSlotH;
        public static CTR_PARAM_ADPDCL ctrSlotI;
        public static CTR_PARAM_ADPDCL ctrSlotJ;
        public static CTR_PARAM_ADPDCL ctrSlotK;
        public static CTR_PARAM_ADPDCL ctrSlotL;

        #endregion

        /// <summary>
        /// Bounds every per-slot filter loop in the ECG parser and sizes the arrays that parser
        /// allocates, so the loops and arrays always agree on the number of slots.
        /// </summary>
        public static int slotCount = 12;


        /// <summary>
        /// Raw CTR/PTR byte from the most recent A/B or ADPDCL conversion record, or 0 when that
        /// byte was 0. Test its bits against CTR_PTR_STATUS to see which channels use CTR or PTR.
        /// </summary>
        public static int logCtrPtrStatus = 0;

        /// <summary>
        /// Bit flags. The CTR bits are 1 and 2, the PTR bits are 4 and 8, so 3 and 12 mean both
        /// channels, and the raw byte can combine CTR and PTR bits.
        /// </summary>
        public enum CTR_PTR_STATUS
        {
            None = 0,
            CTR_A = 1,
            CTR_B = 2,
            CTR_AB = 3,
            PTR_A = 4,
            PTR_B = 8,
            PTR_AB = 12
        }

        #endregion

        #region Multislot

        /// <summary>
        /// The enum values are used directly as indexes into the 12-entry slot arrays, so the A–L
        /// order must not change.
        /// </summary>
        public enum COOLIDGE_SLOT
        {
            A = 0,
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
            L
        }

        /// <summary>
        /// Six sources per slot in the order D1, S1, L1, D2, S2, L2. Source n of slot k (both
        /// counted from 0) has the value 1 + 6k + n.
        /// </summary>
        public enum MULTISLOT_SOURCE
        {
            /// <summary>
            /// This reverses the numbering: (value − 1) / 6 gives the slot and (value − 1) % 6
            /// gives the source. For example, S2_C is 1 + 12 + 4 = 17, and (17 − 1) / 6 = 2, slot
            /// C, with remainder 4, source S2.
            /// </summary>
            NoSource = 0x00,
            D1_A,
            S1_A,
            L1_A,
            D2_A,
            S2_A,
            L2_A,
            D1_B,
            S1_B,
            L1_B,
            D2_B,
            S2_B,
            L2_B,
            D1_C,
            S1_C,
            L1_C,
            D2_C,
            S2_C,
            L2_C,
            D1_D,
            S1_D,
            L1_D,
            D2_D,
            S2_D,
            L2_D,
            D1_E,
            S1_E,
            L1_E,
            D2_E,
            S2_E,
            L2_E,
            D1_F,
            S1_F,
            L1_F,
            D2_F,
            S2_F,
            L2_F,
            D1_G,
            S1_G,
            L1_G,
            D2_G,
            S2_G,
            L2_G,
            D1_H,
            S1_H,
            L1_H,
            D2_H,
            S2_H,
            L2_H,
            D1_I,
            S1_I,
            L1_I,
            D2_I,
            S2_I,
            L2_I,
            D1_J,
            S1_J,
            L1_J,
            D2_J,
            S2_J,
            L2_J,
            D1_K,
            S1_K,
            L1_K,
            D2_K,
            S2_K,
            L2_K,
            D1_L,
            S1_L,
            L1_L,
            D2_L,
            S2_L,
            L2_L
        };

        #endregion

        #region Parse Functions

        /// <summary>
        /// Converts a logged local date into seconds since 2000-01-01 and stores it, multiplied by
        /// frequencyResolution, as the base tick for every stream. Returns -1 when the time-zone
        /// correction would go below zero. Exceptions are logged and the method returns 0.
        /// </summary>
        public static int DateTime_TS(int tzsec, int year, int month, int day,int hour, int minute, int second)
        {
            try
            {
                // A month value above 12 drives the month loop past the end of daysInMonth. The
                // resulting index exception is caught below, and no tick base is updated because
                // every assignment comes after the loops.
                UInt16 month_count = 1;

                // Days elapsed before the given date, counted from 0; for example 2 March 2001
                // gives 1 + 59 + 366 = 426 days.
                int resultant_ts_day = day - 1;
                bool isLeap;

                // Computed for the target year before the year loop reuses isLeap for each earlier
                // year. The month loop must therefore stay ahead of the year loop, or it would use
                // the leap status of the year before the target.
                isLeap = DateTime.IsLeapYear(year);

                // Only for the PERSEUS type, the time of day is kept separately as ticks. The date
                // ticks themselves never include hour, minute or second.
                if (appType == PERSEUS)
                {
                    // Time of day in ticks, meaning seconds since midnight times
                    // frequencyResolution. For example, 01:02:03 is 3723 s, giving 3723 ×
                    // frequencyResolution. The uint cast drops any fractional part.
                    DisassemblePacket.GPMTimeTicks = (uint)(DisassemblePacket.frequencyResolution * ((hour * 3600) + (minute * 60) + second));
                }

                /** Number of Days Elapsed */
                for (month_count = 1; month_count < month; month_count++)
                {
                    // Uses whether the target year is a leap year, because the months being added
                    // all fall within that year.
                    if (isLeap == true)
                    {
                        // Adds every whole month before the target month. In a leap year month = 3
                        // adds 31 + 29 = 60 days, and in a common year it adds 31 + 28 = 59.
                        resultant_ts_day = resultant_ts_day + daysInMonth[1, month_count - 1];
                    }
                    else
                    {
                        resultant_ts_day = resultant_ts_day + daysInMonth[0, month_count - 1];
                    }
                }

                // Adds whole years from 2000 up to the year before the target year. A year before
                // 2000 adds nothing.
                for (UInt16 year_count = 2000; year_count < year; year_count++)
                {
                    // Each earlier year is tested on its own. For example, year = 2005 adds 366
                    // for 2000 and for 2004 and 365 for each of the three years between, 1827 days
                    // in total.
                    isLeap = DateTime.IsLeapYear(year_count);

                    if (isLeap == true)
                    {
                        resultant_ts_day = resultant_ts_day + daysInYear[1];
                    }
                    else
                    {
                        resultant_ts_day = resultant_ts_day + daysInYear[0];
                    }
                }

                /** Seconds Corrosponding to the Date */
                double resultant_ts_sec = resultant_ts_day * 60 * 60 * 24;

                // Magnitude of the zone offset; the branches below apply its sign.
                int TimeZonesec = Math.Abs(tzsec);

                // A negative zone offset is added and a positive one subtracted, converting local
                // time to UTC. BatTimeZone_sec is stored with the opposite sign of tzsec.
                if (tzsec < 0)
                {
                    // For example, tzsec = −3600 adds 3600 s to the date part.
                    resultant_ts_sec += TimeZonesec;
                    DisassemblePacket.BatTimeZone_sec = TimeZonesec;

                    // After a non-negative amount has been added, this can hold only when the date
                    // part itself was negative. For example, day = 0 in month 1 gives −1 day.
                    if (resultant_ts_sec < TimeZonesec)
                    {
                        return -1  ;
                    }
                }
                else
                {
                    // For a positive offset, returns -1 instead of producing a negative time
                    // before 2000.
                    if (resultant_ts_sec < TimeZonesec) 
                    {
                        return -1;
                    }

                    // For example, a date part of 86400 s with tzsec = 3600 leaves 82800 s.
                    resultant_ts_sec -= TimeZonesec;
                    DisassemblePacket.BatTimeZone_sec = -TimeZonesec;
                }

                // Every stream's date base is reset to the same value, so all streams in one log
                // share a single starting point.
                DisassemblePacket.GPMDateTimeTicks = (resultant_ts_sec * DisassemblePacket.frequencyResolution);
                // Each per-stream base is a copy of the combined value. A stream that is not
                // listed here keeps whatever base it had before this call, so a new stream needs
                // its own line.
                DisassemblePacket.GPMDateTimeTicksAdpdA = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksAdpdB = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksAdpdcl = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksAdxl = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksShEcg = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksShBioz = DisassemblePacket.GPMDateTimeTicks;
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
                DisassemblePacket.GPMDateTimeTicksHrm = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksRRAlgo = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksPRAlgo = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksSpO2 = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksMAX30208 = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksAMA = DisassemblePacket.GPMDateTimeTicks;
                DisassemblePacket.GPMDateTimeTicksDebugRegConfig = DisassemblePacket.GPMDateTimeTicks;                
                                                                          

                // Only for the PERSEUS type, the previous-tick trackers start at the time of day,
                // so the first sample's delta is taken from the logged clock time.
                if (appType == PERSEUS)
                {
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
                    DisassemblePacket.previouspsticksHrm = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksRRAlgo = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksPRAlgo = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksSpO2 = DisassemblePacket.GPMTimeTicks;

                    DisassemblePacket.previouspsticksMAX30208 = DisassemblePacket.GPMTimeTicks;
                    DisassemblePacket.previouspsticksAMA = DisassemblePacket.GPMTimeTicks;
                }

            }
            catch (Exception e)
            {
                // Only the message is printed, so the stack trace is not shown. Any assignments
                // made before the failure keep their new values.
                Console.WriteLine(e.Message);
            }
            // A success and a caught exception both return 0. Only the two zone checks return −1,
            // so callers can detect that case and nothing else.
            return 0;
        }

        /// <summary>
        /// Same day arithmetic as DateTime_TS, but this version includes the time of day and stores
        /// milliseconds in GPMDateTimeTicksRef, which is cleared first. For example, 426 days plus
        /// 01:00:00 with tz 0 gives (36806400 + 3600) × 1000.
        /// </summary>
        public static int DateTime_ReferenceTS(int tzsec, int year, int month, int day, int hour, int minute, int second)
        {
            try
            {
                UInt16 month_count = 1;

                int resultant_ts_day = day - 1;

                // Cleared before any check, so a −1 return or an exception leaves the reference at
                // 0 instead of the previous log's value.
                DisassemblePacket.GPMDateTimeTicksRef = 0;

                bool isLeap;

                isLeap = DateTime.IsLeapYear(year);

                /** Number of Days Elapsed */

                for (month_count = 1; month_count < month; month_count++)
                {
                    if (isLeap == true)
                    {
                        resultant_ts_day = resultant_ts_day + daysInMonth[1, month_count - 1];
                    }
                    else
                    {
                        resultant_ts_day = resultant_ts_day + daysInMonth[0, month_count - 1];
                    }
                }

                // Same year accumulation as DateTime_TS. For example, year = 2002 adds 366 + 365 =
                // 731 days.
                for (UInt16 year_count = 2000; year_count < year; year_count++)
                {
                    isLeap = DateTime.IsLeapYear(year_count);

                    if (isLeap == true)
                    {
                        resultant_ts_day = resultant_ts_day + daysInYear[1];
                    }
                    else
                    {
                        resultant_ts_day = resultant_ts_day + daysInYear[0];
                    }
                }

                /** Seconds Corrosponding to the Date */
                double resultant_ts_sec = resultant_ts_day * 60 * 60 * 24;


                // Unlike DateTime_TS, this version sets neither BatTimeZone_sec nor any per-stream
                // tick base, and it does not scale by frequencyResolution.
                int TimeZonesec = Math.Abs(tzsec);

                if (tzsec < 0)
                {
                    resultant_ts_sec += TimeZonesec;

                    if (resultant_ts_sec < TimeZonesec)
                    {
                        return -1;
                    }
                }
                else
                {
                    if (resultant_ts_sec < TimeZonesec)
                    {
                        return -1;
                    }

                    // For example, a zero-day date passes with tzsec = 0 but returns −1 with tzsec
                    // = 60, because 0 < 60.
                    resultant_ts_sec -= TimeZonesec;
                }

                // The time of day is added after the zone correction, so the -1 check only covers
                // the date part.
                resultant_ts_sec += hour * 3600.0;
                resultant_ts_sec += minute * 60.0;
                resultant_ts_sec += second;

                // Stored in milliseconds, not in frequencyResolution ticks. The subject-ID parser
                // reports this value as _TimeStamp, so that field shows whatever this method last
                // stored, or 0 after a failed call.
                DisassemblePacket.GPMDateTimeTicksRef = (resultant_ts_sec * 1000);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return 0;
        }

        public static double? GetEpochDeltaTime(double? ts)
        {
           
            double? eTs = ts + epochTS;           
            double? eDelta = eTs - epochdatetime;
            // Rounds to three decimal places. With millisecond inputs this keeps microsecond
            // precision and drops anything finer.
            eDelta = Math.Round(Convert.ToDouble(eDelta),3);

            return eDelta;
        }

        /// <summary>
        /// Reads the participant record: a 16-bit marker at payload bytes 2–3 and 16 ASCII bytes at
        /// bytes 4–19. The ID is the text before the first NUL.
        /// </summary>
        internal static JObject Parse_SUBJECT_ID(LogHandlerSpO2.M2M2Packet packet)
        {
            try
            {
                JObject jo = null;

                byte[] _string = new byte[16];

                int index = 2;
                
                // Both post-increments run left to right, so bytes 2 and 3 are passed in that
                // order. index ends at 4, which is where the ID copy below starts.
                int val = Utils.Assemble_int(packet.Payload[index++], packet.Payload[index++]);

                // A payload shorter than 20 bytes makes this copy throw. The catch prints the
                // exception and the method returns null.
                Array.Copy(packet.Payload, 4, _string, 0, 16);

                char[] splitchar = { '\0' };
                // Encoding.ASCII turns any byte above 127 into '?'. With no NUL in the 16 bytes,
                // words[0] holds all 16 characters.
                string[] words = Encoding.ASCII.GetString(_string).Split(splitchar); 
               
                // Returns null for any other marker. For the marker, a failed serialization marks
                // the timestamp as invalid.
                if (val == 49407)  // 0xC0FF
                {
                 
                    // The serializer's result is the only validity check here. A null from it
                    // means this record produces no JSON.
                    JProperty x = SerializeM2M2Packets.Serialize_SubID_Info(packet);
                    if (x != null)
                    {
                        // M2M2Packet.isTimestampInvalid is a shared static, so this success clears
                        // a flag that an earlier failed record may have set.
                        M2M2Packet.isTimestampInvalid = false;
                        // _TimeStamp is whatever GPMDateTimeTicksRef currently holds, the
                        // millisecond value last stored by DateTime_ReferenceTS.
                        jo = new JObject(
                                  new JProperty("ParticipantInfo",
                                        new JObject(
                                            SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                            new JProperty("ParticipantID", words[0]),
                                            x,
                                            new JProperty("_TimeStamp", DisassemblePacket.GPMDateTimeTicksRef)
                                  )));
                    }
                    else
                    {
                        jo = null;
                        M2M2Packet.isTimestampInvalid = true;
                    }

                }
                // Null for any other marker, and in that case the timestamp flag is left as it
                // was.
                return jo;
            }
            catch (Exception e)
            {
                // Printing e itself shows the exception type and stack trace, unlike the
                // message-only logging in the date methods.
                Console.WriteLine("Exception in Parse_SUBJECT_ID = " + e);
            }

            return null;
        }

        /// <summary>
        /// Clears every running Q-offset average, list and accumulated offset so that one log's
        /// values do not carry into the next. The system response parser calls it at the start of
        /// each session.
        /// </summary>
        public static void ClearQoffsetAverage()
        {
            // The A and B lists for channels 1–4 and their sums are emptied, so the next log's
            // averages start from no samples.
            ParseSensorStreamClass.listA_ADPDSum.Clear();
            ParseSensorStreamClass.listB_ADPDSum.Clear();
            ParseSensorStreamClass.listA_ADPD1.Clear();
            ParseSensorStreamClass.listA_ADPD2.Clear();
            ParseSensorStreamClass.listA_ADPD3.Clear();
            ParseSensorStreamClass.listA_ADPD4.Clear();
            ParseSensorStreamClass.listB_ADPD1.Clear();
            ParseSensorStreamClass.listB_ADPD2.Clear();
            ParseSensorStreamClass.listB_ADPD3.Clear();
            ParseSensorStreamClass.listB_ADPD4.Clear();


            ParseSensorStreamClass.listECG_S_CH1.Clear();

            // new q offset
            ParseSensorStreamClass.listADPDCL_D_S1_CH1.Clear();
            // Per-slot ADPDCL lists for slots 1–12 are emptied: the D and S values for both
            // channels.
            ParseSensorStreamClass.listADPDCL_S_S1_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_D_S2_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_S_S2_CH1.Clear();
            ParseSensorStreamClass.listADPDCL_D_S1_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S1_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_D_S2_CH2.Clear();
            ParseSensorStreamClass.listADPDCL_S_S2_CH2.Clear();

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

            // The last decoded sample values are set back to 0 rather than left over from the
            // previous log.
            ParseSensorStreamClass.adpddata_D_CH1_P1 = 0;
            ParseSensorStreamClass.adpddata_S_CH1_P1 = 0;
            ParseSensorStreamClass.adpddata_D_CH2_P1 = 0;
            ParseSensorStreamClass.adpddata_S_CH2_P1 = 0;
            ParseSensorStreamClass.adpddata_D_CH1_P2 = 0;
            ParseSensorStreamClass.adpddata_S_CH1_P2 = 0;
            ParseSensorStreamClass.adpddata_D_CH2_P2 = 0;
            ParseSensorStreamClass.adpddata_S_CH2_P2 = 0;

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

            // Stats offsets are cleared here too. A stats-offset record parsed before the system
            // response is therefore wiped by it, and the offsets survive only when their record
            // comes afterwards.
            chA1StatsOffset = 0;
            chA2StatsOffset = 0;
            chA3StatsOffset = 0;
            chA4StatsOffset = 0;
            chB1StatsOffset = 0;
            chB2StatsOffset = 0;
            chB3StatsOffset = 0;
            chB4StatsOffset = 0;

            // Q-offset
            chA1QOffset = 0;
            // The same applies to the A/B Q-offsets. A Q-offset record parsed before the next
            // system response does not carry into the new session.
            chA2QOffset = 0;
            chA3QOffset = 0;
            chA4QOffset = 0;

            chB1QOffset = 0;
            chB2QOffset = 0;
            chB3QOffset = 0;
            chB4QOffset = 0;

            // ADPDCL Q-offset A

            qOffsetD1_A = 0;
            // All 72 ADPDCL Q-offsets, six per slot across twelve slots, return to 0. A session
            // without the ADPDCL Q-offset record therefore uses 0 for every slot.
            qOffsetS1_A = 0;
            qOffsetL1_A = 0;
            qOffsetD2_A = 0;
            qOffsetS2_A = 0;
            qOffsetL2_A = 0;

            // ADPDCL Q-offset B

            qOffsetD1_B = 0;
            qOffsetS1_B = 0;
            qOffsetL1_B = 0;
            qOffsetD2_B = 0;
            qOffsetS2_B = 0;
            qOffsetL2_B = 0;

            // ADPDCL Q-offset C

            qOffsetD1_C = 0;
            qOffsetS1_C = 0;
            qOffsetL1_C = 0;
            qOffsetD2_C = 0;
            qOffsetS2_C = 0;
            qOffsetL2_C = 0;

            // ADPDCL Q-offset D

            qOffsetD1_D = 0;
            qOffsetS1_D = 0;
            qOffsetL1_D = 0;
            qOffsetD2_D = 0;
            qOffsetS2_D = 0;
            qOffsetL2_D = 0;

            // ADPDCL Q-offset E

            qOffsetD1_E = 0;
            qOffsetS1_E = 0;
            qOffsetL1_E = 0;
            qOffsetD2_E = 0;
            qOffsetS2_E = 0;
            qOffsetL2_E = 0;

            // ADPDCL Q-offset F

            qOffsetD1_F = 0;
            qOffsetS1_F = 0;
            qOffsetL1_F = 0;
            qOffsetD2_F = 0;
            qOffsetS2_F = 0;
            qOffsetL2_F = 0;

            // ADPDCL Q-offset G

            qOffsetD1_G = 0;
            qOffsetS1_G = 0;
            qOffsetL1_G = 0;
            qOffsetD2_G = 0;
            qOffsetS2_G = 0;
            qOffsetL2_G = 0;

            // ADPDCL Q-offset H

            qOffsetD1_H = 0;
            qOffsetS1_H = 0;
            qOffsetL1_H = 0;
            qOffsetD2_H = 0;
            qOffsetS2_H = 0;
            qOffsetL2_H = 0;

            // ADPDCL Q-offset I

            qOffsetD1_I = 0;
            qOffsetS1_I = 0;
            qOffsetL1_I = 0;
            qOffsetD2_I = 0;
            qOffsetS2_I = 0;
            qOffsetL2_I = 0;

            // ADPDCL Q-offset J

            qOffsetD1_J = 0;
            qOffsetS1_J = 0;
            qOffsetL1_J = 0;
            qOffsetD2_J = 0;
            qOffsetS2_J = 0;
            qOffsetL2_J = 0;

            // ADPDCL Q-offset K

            qOffsetD1_K = 0;
            qOffsetS1_K = 0;
            qOffsetL1_K = 0;
            qOffsetD2_K = 0;
            qOffsetS2_K = 0;
            qOffsetL2_K = 0;

            // ADPDCL Q-offset L

            qOffsetD1_L = 0;
            qOffsetS1_L = 0;
            qOffsetL1_L = 0;
            qOffsetD2_L = 0;
            qOffsetS2_L = 0;
            qOffsetL2_L = 0;

            // ADPDCL
            ParseSensorStreamClass.adpdlist_D_CH1_P1.Clear();
            // The math CSV writer checks these lists before it writes a single-slot row. Emptying
            // them stops math rows until new samples arrive.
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
        /// Reads the A/B conversion record. Channel A's fields are at bytes 3–26 and channel B's at
        /// 27–50, with LED selects at 51–54. A payload longer than 55 bytes adds two doubles at
        /// 55–70. Returns null unless the first byte is SET.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_WTLOG(M2M2Packet packet)
        {
            JObject jo = null;
               

            // Byte 0 decides SET, and every value below is stored only for SET records.
            byte reg_type = packet.Payload[0];
            int ctr_ptr_on = packet.Payload[2];
            if (reg_type == (byte)M2MMAILADDR.SET)
            {
                // Any nonzero byte turns unit conversion on. The raw value is kept so its CTR and
                // PTR bits can be tested separately.
                if (ctr_ptr_on > 0)   // CTR = 1, PTR = 4
                {
                    is_UnitConversionEnabled = true;
                    logCtrPtrStatus = ctr_ptr_on;
                }
                else
                {
                    is_UnitConversionEnabled = false;
                    logCtrPtrStatus = 0;
                }

                // Channel A block: pulses at 3–4, integration at 5–6, TIA feedback at 7–8, pulse
                // width at 9–10, then two doubles at 11–18 and 19–26.
                int pulseNumA = Utils.Assemble_int(packet.Payload[3], packet.Payload[4]);
                // Integration and TIA values are stored times 1000. For example, a logged 50 is
                // stored as 50000.
                int integRegValA = (Utils.Assemble_int(packet.Payload[5], packet.Payload[6])) * 1000;
                int tiaFeedBackRegValA = (Utils.Assemble_int(packet.Payload[7], packet.Payload[8])) * 1000;
                // Pulse counts and widths are stored as read, without the ×1000 scaling applied to
                // the integration and TIA values.
                int pulseWidthA = Utils.Assemble_int(packet.Payload[9], packet.Payload[10]);
                byte[] buffA = new byte[8];
                byte[] buffB = new byte[8];
                // ConvertByteArrayToDouble turns each 8-byte slice into a double. The byte order
                // is whatever that helper assumes.
                Buffer.BlockCopy(packet.Payload, 11, buffA, 0, 8);
                double bpfGainValA = Utils.ConvertByteArrayToDouble(buffA);
                Buffer.BlockCopy(packet.Payload, (11 + 8), buffB, 0, 8);
                double finalLedCurrentA = Utils.ConvertByteArrayToDouble(buffB);
                // Channel A's LED select sits after channel B's block, at 51–52, not next to A's
                // other fields.
                int ledSelectA = Utils.Assemble_int(packet.Payload[51], packet.Payload[52]); 
                // Channel B repeats A's layout 24 bytes later: pulses at 27 instead of 3,
                // integration at 29 instead of 5, and the doubles at 35 instead of 11.
                int pulseNumB = Utils.Assemble_int(packet.Payload[27], packet.Payload[28]);
                int integRegValB = (Utils.Assemble_int(packet.Payload[29], packet.Payload[30])) * 1000;
                int tiaFeedBackRegValB = (Utils.Assemble_int(packet.Payload[31], packet.Payload[32])) * 1000;
                int pulseWidthB = Utils.Assemble_int(packet.Payload[33], packet.Payload[34]);
                byte[] buffC = new byte[8];
                byte[] buffD = new byte[8];
                Buffer.BlockCopy(packet.Payload, 35, buffC, 0, 8);
                double bpfGainValB = Utils.ConvertByteArrayToDouble(buffC);
                Buffer.BlockCopy(packet.Payload, (35 + 8), buffD, 0, 8);
                double finalLedCurrentB = Utils.ConvertByteArrayToDouble(buffD);
                int ledSelectB = Utils.Assemble_int(packet.Payload[53], packet.Payload[54]);


                // The trailing pair is optional and is passed on only when present, so shorter
                // records skip that step and cause no out-of-range read.
                if (packet.Payload.Length > 55)
                {
                    byte[] buffw = new byte[8];
                    byte[] buffDCw = new byte[8];
                    Buffer.BlockCopy(packet.Payload, 55, buffw, 0, 8);
                    double wt = Utils.ConvertByteArrayToDouble(buffw);
                    Buffer.BlockCopy(packet.Payload, (8+55), buffDCw, 0, 8);
                    double DC = Utils.ConvertByteArrayToDouble(buffDCw);

                    // The two trailing doubles go to CalculatePTR in the order they were read, the
                    // one at 55–62 first and the one at 63–70 second.
                    CalculatePTR.SetPartToPartScalerValue(wt, DC);

                }

                // The statics are written only after every read has succeeded. A payload too short
                // to read therefore leaves ctrA and ctrB unchanged, although the unit-conversion
                // flags above have already been updated.
                ctrA.PulseNumber = pulseNumA;
                ctrA.IntegRegVal = integRegValA;
                ctrA.TiaFeedbackReg = tiaFeedBackRegValA;
                ctrA.PulseWidth = pulseWidthA;
                ctrA.BPFGainValue = bpfGainValA;
                ctrA.FinalLedCurrent = finalLedCurrentA;
                ctrA.LedSelect = ledSelectA;

                ctrB.PulseNumber = pulseNumB;
                ctrB.IntegRegVal = integRegValB;
                ctrB.TiaFeedbackReg = tiaFeedBackRegValB;
                ctrB.PulseWidth = pulseWidthB;
                ctrB.BPFGainValue = bpfGainValB;
                ctrB.FinalLedCurrent = finalLedCurrentB;
                ctrB.LedSelect = ledSelectB;

                // Only the raw packet and the CTR byte are reported. The decoded settings are kept
                // only in ctrA and ctrB.
                jo = new JObject(new JProperty("CTRSettings",
                          new JObject(
                              SerializeM2M2Packets.SerializeRawPacket(packet,false),
                               new JProperty("CTREnabled", ctr_ptr_on)
                    )));
            }

            // Null for non-SET records. In that case ctrA, ctrB, the unit-conversion flag and the
            // status keep their previous values.
            return jo;
        }

        /// <summary>
        /// Reads the 12-slot ADPDCL conversion record. Each slot takes a 26-byte block (five 16-bit
        /// values and two doubles) starting at 3 + 26·slot. After the blocks come LED selects at
        /// 315–338, decimations at 339–362, the sampling frequency double at 363–370, and the app
        /// type at 371. Returns null unless the first byte is SET, and nothing is stored in that
        /// case.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_ADPDCLWTLOG(M2M2Packet packet)
        {
            JObject jo = null;
            byte reg_type = packet.Payload[0];
            int ctr_ptr_on = packet.Payload[2];
            // Stays 0 unless a SET record sets it. The static SampleFrequency is also assigned
            // only inside the SET branch.
            double SamplingFrequency = 0;
            if (reg_type == (byte)M2MMAILADDR.SET)
            {
                if (ctr_ptr_on > 0)   // CTR = 1, PTR = 4
                {
                    // Same handling as the A/B record, so whichever conversion record is parsed
                    // last sets is_UnitConversionEnabled and logCtrPtrStatus.
                    is_UnitConversionEnabled = true;
                    logCtrPtrStatus = ctr_ptr_on;
                }
                else
                {
                    is_UnitConversionEnabled = false;
                    logCtrPtrStatus = 0;
                }

                // Slot A block: pulses at 3–4, integration at 5–6, first TIA gain at 7–8, second
                // TIA gain at 9–10, pulse width at 11–12, BPF gain at 13–20 and LED current at
                // 21–28.
                int pulseNum_A = Utils.Assemble_int(packet.Payload[3], packet.Payload[4]);
                int intReg_A = Utils.Assemble_int(packet.Payload[5], packet.Payload[6]) * 1000;
                int tiaGain_A = Utils.Assemble_int(packet.Payload[7], packet.Payload[8]) * 1000;
                // The second TIA gain is scaled by 1000 like the first and ends up in TiaGainCH2.
                int tiaGain_A_CH2 = Utils.Assemble_int(packet.Payload[9], packet.Payload[10]) * 1000;
                int pulseWidth_A = Utils.Assemble_int(packet.Payload[11], packet.Payload[12]);
                byte[] bpfGain_A = new byte[8];
                byte[] DcCurrent_A = new byte[8];
                Buffer.BlockCopy(packet.Payload, 13, bpfGain_A, 0, 8);
                double bpfGainValIntoA = Utils.ConvertByteArrayToDouble(bpfGain_A);
                Buffer.BlockCopy(packet.Payload, (13+8), DcCurrent_A, 0, 8);
                double finalLedCurrentValInto_A = Utils.ConvertByteArrayToDouble(DcCurrent_A);

                // Slot B's block starts at 29, 26 bytes after A's. Each later slot shifts by
                // another 26, so slot L begins at 289.
                int pulseNum_B = Utils.Assemble_int(packet.Payload[29], packet.Payload[30]);
                int intReg_B = Utils.Assemble_int(packet.Payload[31], packet.Payload[32]) * 1000;
                int tiaGain_B = Utils.Assemble_int(packet.Payload[33], packet.Payload[34]) * 1000;
                int tiaGain_B_CH2 = Utils.Assemble_int(packet.Payload[35], packet.Payload[36]) * 1000;
                int pulseWidth_B = Utils.Assemble_int(packet.Payload[37], packet.Payload[38]);
                byte[] bpfGain_B = new byte[8];
                byte[] DcCurrent_B = new byte[8];
                Buffer.BlockCopy(packet.Payload, 39, bpfGain_B, 0, 8);
                double bpfGainValIntoB = Utils.ConvertByteArrayToDouble(bpfGain_B);
                Buffer.BlockCopy(packet.Payload, (39+8), DcCurrent_B, 0, 8);
                double finalLedCurrentValInto_B = Utils.ConvertByteArrayToDouble(DcCurrent_B);

                int pulseNum_C = Utils.Assemble_int(packet.Payload[55], packet.Payload[56]);
                int intReg_C = Utils.Assemble_int(packet.Payload[57], packet.Payload[58]) * 1000;
                int tiaGain_C = Utils.Assemble_int(packet.Payload[59], packet.Payload[60]) * 1000;
                int tiaGain_C_CH2 = Utils.Assemble_int(packet.Payload[61], packet.Payload[62]) * 1000;
                int pulseWidth_C = Utils.Assemble_int(packet.Payload[63], packet.Payload[64]);
                byte[] bpfGain_C = new byte[8];
                byte[] DcCurrent_C = new byte[8];
                Buffer.BlockCopy(packet.Payload, 65, bpfGain_C, 0, 8);
                double bpfGainValIntoC = Utils.ConvertByteArrayToDouble(bpfGain_C);              
                Buffer.BlockCopy(packet.Payload, (65+8), DcCurrent_C, 0, 8);
                double finalLedCurrentValInto_C = Utils.ConvertByteArrayToDouble(DcCurrent_C);

                int pulseNum_D = Utils.Assemble_int(packet.Payload[81], packet.Payload[82]);
                int intReg_D = Utils.Assemble_int(packet.Payload[83], packet.Payload[84]) * 1000;
                int tiaGain_D = Utils.Assemble_int(packet.Payload[85], packet.Payload[86]) * 1000;
                int tiaGain_D_CH2 = Utils.Assemble_int(packet.Payload[87], packet.Payload[88]) * 1000;
                int pulseWidth_D = Utils.Assemble_int(packet.Payload[89], packet.Payload[90]);
                byte[] bpfGain_D = new byte[8];
                byte[] DcCurrent_D = new byte[8];
                Buffer.BlockCopy(packet.Payload, 91, bpfGain_D, 0, 8);
                double bpfGainValIntoD = Utils.ConvertByteArrayToDouble(bpfGain_D);
                Buffer.BlockCopy(packet.Payload, (91+8), DcCurrent_D, 0, 8);
                double finalLedCurrentValInto_D = Utils.ConvertByteArrayToDouble(DcCurrent_D);

                int pulseNum_E = Utils.Assemble_int(packet.Payload[107], packet.Payload[108]);
                int intReg_E = Utils.Assemble_int(packet.Payload[109], packet.Payload[110]) * 1000;
                int tiaGain_E = Utils.Assemble_int(packet.Payload[111], packet.Payload[112]) * 1000;
                int tiaGain_E_CH2 = Utils.Assemble_int(packet.Payload[113], packet.Payload[114]) * 1000;
                int pulseWidth_E = Utils.Assemble_int(packet.Payload[115], packet.Payload[116]);
                byte[] bpfGain_E = new byte[8];
                byte[] DcCurrent_E = new byte[8];
                Buffer.BlockCopy(packet.Payload, 117, bpfGain_E, 0, 8);
                double bpfGainValIntoE = Utils.ConvertByteArrayToDouble(bpfGain_E);
                Buffer.BlockCopy(packet.Payload, (117+8), DcCurrent_E, 0, 8);
                double finalLedCurrentValInto_E = Utils.ConvertByteArrayToDouble(DcCurrent_E);

                int pulseNum_F = Utils.Assemble_int(packet.Payload[133], packet.Payload[134]);
                int intReg_F = Utils.Assemble_int(packet.Payload[135], packet.Payload[136]) * 1000;
                int tiaGain_F = Utils.Assemble_int(packet.Payload[137], packet.Payload[138]) * 1000;
                int tiaGain_F_CH2 = Utils.Assemble_int(packet.Payload[139], packet.Payload[140]) * 1000;
                int pulseWidth_F = Utils.Assemble_int(packet.Payload[141], packet.Payload[142]);
                byte[] bpfGain_F = new byte[8];
                byte[] DcCurrent_F = new byte[8];
                Buffer.BlockCopy(packet.Payload, 143, bpfGain_F, 0, 8);
                double bpfGainValIntoF = Utils.ConvertByteArrayToDouble(bpfGain_F);
                Buffer.BlockCopy(packet.Payload, (143+8), DcCurrent_F, 0, 8);
                double finalLedCurrentValInto_F = Utils.ConvertByteArrayToDouble(DcCurrent_F);

                int pulseNum_G = Utils.Assemble_int(packet.Payload[159], packet.Payload[160]);
                int intReg_G = Utils.Assemble_int(packet.Payload[161], packet.Payload[162]) * 1000;
                int tiaGain_G = Utils.Assemble_int(packet.Payload[163], packet.Payload[164]) * 1000;
                int tiaGain_G_CH2 = Utils.Assemble_int(packet.Payload[165], packet.Payload[166]) * 1000;
                int pulseWidth_G = Utils.Assemble_int(packet.Payload[167], packet.Payload[168]);
                byte[] bpfGain_G = new byte[8];
                byte[] DcCurrent_G = new byte[8];
                Buffer.BlockCopy(packet.Payload, 169, bpfGain_G, 0, 8);
                double bpfGainValIntoG = Utils.ConvertByteArrayToDouble(bpfGain_G);
                Buffer.BlockCopy(packet.Payload, (169+8), DcCurrent_G, 0, 8);
                double finalLedCurrentValInto_G = Utils.ConvertByteArrayToDouble(DcCurrent_G);

                int pulseNum_H = Utils.Assemble_int(packet.Payload[185], packet.Payload[186]);
                int intReg_H = Utils.Assemble_int(packet.Payload[187], packet.Payload[188]) * 1000;
                int tiaGain_H = Utils.Assemble_int(packet.Payload[189], packet.Payload[190]) * 1000;
                int tiaGain_H_CH2 = Utils.Assemble_int(packet.Payload[191], packet.Payload[192]) * 1000;
                int pulseWidth_H = Utils.Assemble_int(packet.Payload[193], packet.Payload[194]);
                byte[] bpfGain_H = new byte[8];
                byte[] DcCurrent_H = new byte[8];
                Buffer.BlockCopy(packet.Payload, 195, bpfGain_H, 0, 8);
                double bpfGainValIntoH = Utils.ConvertByteArrayToDouble(bpfGain_H);
                Buffer.BlockCopy(packet.Payload, (195+8), DcCurrent_H, 0, 8);
                double finalLedCurrentValInto_H = Utils.ConvertByteArrayToDouble(DcCurrent_H);

                int pulseNum_I = Utils.Assemble_int(packet.Payload[211], packet.Payload[212]);
                int intReg_I = Utils.Assemble_int(packet.Payload[213], packet.Payload[214]) * 1000;
                int tiaGain_I = Utils.Assemble_int(packet.Payload[215], packet.Payload[216]) * 1000;
                int tiaGain_I_CH2 = Utils.Assemble_int(packet.Payload[217], packet.Payload[218]) * 1000;
                int pulseWidth_I = Utils.Assemble_int(packet.Payload[219], packet.Payload[220]);
                byte[] bpfGain_I = new byte[8];
                byte[] DcCurrent_I = new byte[8];
                Buffer.BlockCopy(packet.Payload, 221, bpfGain_I, 0, 8);
                double bpfGainValIntoI = Utils.ConvertByteArrayToDouble(bpfGain_I);
                Buffer.BlockCopy(packet.Payload, (221+8), DcCurrent_I, 0, 8);
                double finalLedCurrentValInto_I = Utils.ConvertByteArrayToDouble(DcCurrent_I);

                int pulseNum_J = Utils.Assemble_int(packet.Payload[237], packet.Payload[238]);
                int intReg_J = Utils.Assemble_int(packet.Payload[239], packet.Payload[240]) * 1000;
                int tiaGain_J = Utils.Assemble_int(packet.Payload[241], packet.Payload[242]) * 1000;
                int tiaGain_J_CH2 = Utils.Assemble_int(packet.Payload[243], packet.Payload[244]) * 1000;
                int pulseWidth_J = Utils.Assemble_int(packet.Payload[245], packet.Payload[246]);
                byte[] bpfGain_J = new byte[8];
                byte[] DcCurrent_J = new byte[8];
                Buffer.BlockCopy(packet.Payload, 247, bpfGain_J, 0, 8);
                double bpfGainValIntoJ = Utils.ConvertByteArrayToDouble(bpfGain_J);
                Buffer.BlockCopy(packet.Payload, (247+8), DcCurrent_J, 0, 8);
                double finalLedCurrentValInto_J = Utils.ConvertByteArrayToDouble(DcCurrent_J);

                int pulseNum_K = Utils.Assemble_int(packet.Payload[263], packet.Payload[264]);
                int intReg_K = Utils.Assemble_int(packet.Payload[265], packet.Payload[266]) * 1000;
                int tiaGain_K = Utils.Assemble_int(packet.Payload[267], packet.Payload[268]) * 1000;
                int tiaGain_K_CH2 = Utils.Assemble_int(packet.Payload[269], packet.Payload[270]) * 1000;
                int pulseWidth_K = Utils.Assemble_int(packet.Payload[271], packet.Payload[272]);
                byte[] bpfGain_K = new byte[8];
                byte[] DcCurrent_K = new byte[8];
                Buffer.BlockCopy(packet.Payload, 273, bpfGain_K, 0, 8);
                double bpfGainValIntoK = Utils.ConvertByteArrayToDouble(bpfGain_K);
                Buffer.BlockCopy(packet.Payload, (273+8), DcCurrent_K, 0, 8);
                double finalLedCurrentValInto_K = Utils.ConvertByteArrayToDouble(DcCurrent_K);

                // Slot L's block runs from 289 to 314, ending just before the LED selects at 315.
                int pulseNum_L = Utils.Assemble_int(packet.Payload[289], packet.Payload[290]);
                int intReg_L = Utils.Assemble_int(packet.Payload[291], packet.Payload[292]) * 1000;
                int tiaGain_L = Utils.Assemble_int(packet.Payload[293], packet.Payload[294]) * 1000;
                int tiaGain_L_CH2 = Utils.Assemble_int(packet.Payload[295], packet.Payload[296]) * 1000;
                int pulseWidth_L = Utils.Assemble_int(packet.Payload[297], packet.Payload[298]);
                byte[] bpfGain_L = new byte[8];
                byte[] DcCurrent_L = new byte[8];
                Buffer.BlockCopy(packet.Payload, 299, bpfGain_L, 0, 8);
                double bpfGainValIntoL = Utils.ConvertByteArrayToDouble(bpfGain_L);
                Buffer.BlockCopy(packet.Payload, (299+8), DcCurrent_L, 0, 8);
                double finalLedCurrentValInto_L = Utils.ConvertByteArrayToDouble(DcCurrent_L);

                // LED select
                int ledSelect_A = Utils.Assemble_int(packet.Payload[315], packet.Payload[316]);
                // Each LED select is two bytes, and slot k's sits at 315 + 2k, so B is at 317 and
                // L is at 337.
                int ledSelect_B = Utils.Assemble_int(packet.Payload[317], packet.Payload[318]);
                int ledSelect_C = Utils.Assemble_int(packet.Payload[319], packet.Payload[320]);
                int ledSelect_D = Utils.Assemble_int(packet.Payload[321], packet.Payload[322]);
                int ledSelect_E = Utils.Assemble_int(packet.Payload[323], packet.Payload[324]);
                int ledSelect_F = Utils.Assemble_int(packet.Payload[325], packet.Payload[326]);
                int ledSelect_G = Utils.Assemble_int(packet.Payload[327], packet.Payload[328]);
                int ledSelect_H = Utils.Assemble_int(packet.Payload[329], packet.Payload[330]);
                int ledSelect_I = Utils.Assemble_int(packet.Payload[331], packet.Payload[332]);
                int ledSelect_J = Utils.Assemble_int(packet.Payload[333], packet.Payload[334]);
                int ledSelect_K = Utils.Assemble_int(packet.Payload[335], packet.Payload[336]);
                int ledSelect_L = Utils.Assemble_int(packet.Payload[337], packet.Payload[338]);

                // decimation
                int decimation_A = Utils.Assemble_int(packet.Payload[339], packet.Payload[340]);
                // Decimations follow at 339 + 2k. SlotFreq divides a double by these values, so a
                // decimation of 0 gives an infinite rate, or NaN when the frequency is also 0,
                // rather than an exception.
                int decimation_B = Utils.Assemble_int(packet.Payload[341], packet.Payload[342]);
                int decimation_C = Utils.Assemble_int(packet.Payload[343], packet.Payload[344]);
                int decimation_D = Utils.Assemble_int(packet.Payload[345], packet.Payload[346]);
                int decimation_E = Utils.Assemble_int(packet.Payload[347], packet.Payload[348]);
                int decimation_F = Utils.Assemble_int(packet.Payload[349], packet.Payload[350]);
                int decimation_G = Utils.Assemble_int(packet.Payload[351], packet.Payload[352]);
                int decimation_H = Utils.Assemble_int(packet.Payload[353], packet.Payload[354]);
                int decimation_I = Utils.Assemble_int(packet.Payload[355], packet.Payload[356]);
                int decimation_J = Utils.Assemble_int(packet.Payload[357], packet.Payload[358]);
                int decimation_K = Utils.Assemble_int(packet.Payload[359], packet.Payload[360]);
                int decimation_L = Utils.Assemble_int(packet.Payload[361], packet.Payload[362]);

                byte[] SamplingFrequencyBuf = new byte[8];
                // The frequency double occupies 363–370. Together with the app-type byte at 371,
                // the record needs at least 372 bytes.
                Buffer.BlockCopy(packet.Payload, 363, SamplingFrequencyBuf, 0, 8);

                SamplingFrequency = Utils.ConvertByteArrayToDouble(SamplingFrequencyBuf);
                // Kept in the static after the method returns; the local copy is the value the
                // JSON reports.
                SampleFrequency = SamplingFrequency;

                // The app type comes from this record, so filter setup that depends on PERSEUS
                // must run after this record has been parsed.
                appType = Utils.Assemble_int(packet.Payload[371]);

                // for genericCTRLSettings
                ctrSlotA.PulseNumber = pulseNum_A;
                // Assigning members of a static struct field updates the shared copy in place.
                // Copying ctrSlotA into a local first would leave the static unchanged.
                ctrSlotA.IntReg = intReg_A;
                ctrSlotA.TiaGainCH1 = tiaGain_A;
                ctrSlotA.TiaGainCH2 = tiaGain_A_CH2;
                ctrSlotA.PulseWidth = pulseWidth_A;
                ctrSlotA.BPFGainValue = bpfGainValIntoA;
                ctrSlotA.FinalLedCurrent = finalLedCurrentValInto_A;
                ctrSlotA.LedSelect = ledSelect_A;
                // Decimation is stored here and also used below for SlotFreq, so the stored value
                // and the slot rate come from the same number.
                ctrSlotA.Decimation = decimation_A;

                ctrSlotB.PulseNumber = pulseNum_B;
                ctrSlotB.IntReg = intReg_B;
                ctrSlotB.TiaGainCH1 = tiaGain_B;
                ctrSlotB.TiaGainCH2 = tiaGain_B_CH2;
                ctrSlotB.PulseWidth = pulseWidth_B;
                ctrSlotB.BPFGainValue = bpfGainValIntoB;
                ctrSlotB.FinalLedCurrent = finalLedCurrentValInto_B;
                ctrSlotB.LedSelect = ledSelect_B;
                ctrSlotB.Decimation = decimation_B;

                ctrSlotC.PulseNumber = pulseNum_C;
                ctrSlotC.IntReg = intReg_C;
                ctrSlotC.TiaGainCH1 = tiaGain_C;
                ctrSlotC.TiaGainCH2 = tiaGain_C_CH2;
                ctrSlotC.PulseWidth = pulseWidth_C;
                ctrSlotC.BPFGainValue = bpfGainValIntoC;
                ctrSlotC.FinalLedCurrent = finalLedCurrentValInto_C;
                ctrSlotC.LedSelect = ledSelect_C;
                ctrSlotC.Decimation = decimation_C;

                ctrSlotD.PulseNumber = pulseNum_D;
                ctrSlotD.IntReg = intReg_D;
                ctrSlotD.TiaGainCH1 = tiaGain_D;
                ctrSlotD.TiaGainCH2 = tiaGain_D_CH2;
                ctrSlotD.PulseWidth = pulseWidth_D;
                ctrSlotD.BPFGainValue = bpfGainValIntoD;
                ctrSlotD.FinalLedCurrent = finalLedCurrentValInto_D;
                ctrSlotD.LedSelect = ledSelect_D;
                ctrSlotD.Decimation = decimation_D;

                ctrSlotE.PulseNumber = pulseNum_E;
                ctrSlotE.IntReg = intReg_E;
                ctrSlotE.TiaGainCH1 = tiaGain_E;
                ctrSlotE.TiaGainCH2 = tiaGain_E_CH2;
                ctrSlotE.PulseWidth = pulseWidth_E;
                ctrSlotE.BPFGainValue = bpfGainValIntoE;
                ctrSlotE.FinalLedCurrent = finalLedCurrentValInto_E;
                ctrSlotE.LedSelect = ledSelect_E;
                ctrSlotE.Decimation = decimation_E;

                ctrSlotF.PulseNumber = pulseNum_F;
                ctrSlotF.IntReg = intReg_F;
                ctrSlotF.TiaGainCH1 = tiaGain_F;
                ctrSlotF.TiaGainCH2 = tiaGain_F_CH2;
                ctrSlotF.PulseWidth = pulseWidth_F;
                ctrSlotF.BPFGainValue = bpfGainValIntoF;
                ctrSlotF.FinalLedCurrent = finalLedCurrentValInto_F;
                ctrSlotF.LedSelect = ledSelect_F;
                ctrSlotF.Decimation = decimation_F;

                ctrSlotG.PulseNumber = pulseNum_G;
                ctrSlotG.IntReg = intReg_G;
                ctrSlotG.TiaGainCH1 = tiaGain_G;
                ctrSlotG.TiaGainCH2 = tiaGain_G_CH2;
                ctrSlotG.PulseWidth = pulseWidth_G;
                ctrSlotG.BPFGainValue = bpfGainValIntoG;
                ctrSlotG.FinalLedCurrent = finalLedCurrentValInto_G;
                ctrSlotG.LedSelect = ledSelect_G;
                ctrSlotG.Decimation = decimation_G;

                ctrSlotH.PulseNumber = pulseNum_H;
                ctrSlotH.IntReg = intReg_H;
                ctrSlotH.TiaGainCH1 = tiaGain_H;
                ctrSlotH.TiaGainCH2 = tiaGain_H_CH2;
                ctrSlotH.PulseWidth = pulseWidth_H;
                ctrSlotH.BPFGainValue = bpfGainValIntoH;
                ctrSlotH.FinalLedCurrent = finalLedCurrentValInto_H;
                ctrSlotH.LedSelect = ledSelect_H;
                ctrSlotH.Decimation = decimation_H;

                ctrSlotI.PulseNumber = pulseNum_I;
                ctrSlotI.IntReg = intReg_I;
                ctrSlotI.TiaGainCH1 = tiaGain_I;
                ctrSlotI.TiaGainCH2 = tiaGain_I_CH2;
                ctrSlotI.PulseWidth = pulseWidth_I;
                ctrSlotI.BPFGainValue = bpfGainValIntoI;
                ctrSlotI.FinalLedCurrent = finalLedCurrentValInto_I;
                ctrSlotI.LedSelect = ledSelect_I;
                ctrSlotI.Decimation = decimation_I;

                ctrSlotJ.PulseNumber = pulseNum_J;
                ctrSlotJ.IntReg = intReg_J;
                ctrSlotJ.TiaGainCH1 = tiaGain_J;
                ctrSlotJ.TiaGainCH2 = tiaGain_J_CH2;
                ctrSlotJ.PulseWidth = pulseWidth_J;
                ctrSlotJ.BPFGainValue = bpfGainValIntoJ;
                ctrSlotJ.FinalLedCurrent = finalLedCurrentValInto_J;
                ctrSlotJ.LedSelect = ledSelect_J;
                ctrSlotJ.Decimation = decimation_J;

                ctrSlotK.PulseNumber = pulseNum_K;
                ctrSlotK.IntReg = intReg_K;
                ctrSlotK.TiaGainCH1 = tiaGain_K;
                ctrSlotK.TiaGainCH2 = tiaGain_K_CH2;
                ctrSlotK.PulseWidth = pulseWidth_K;
                ctrSlotK.BPFGainValue = bpfGainValIntoK;
                ctrSlotK.FinalLedCurrent = finalLedCurrentValInto_K;
                ctrSlotK.LedSelect = ledSelect_K;
                ctrSlotK.Decimation = decimation_K;

                ctrSlotL.PulseNumber = pulseNum_L;
                ctrSlotL.IntReg = intReg_L;
                ctrSlotL.TiaGainCH1 = tiaGain_L;
                ctrSlotL.TiaGainCH2 = tiaGain_L_CH2;
                ctrSlotL.PulseWidth = pulseWidth_L;
                ctrSlotL.BPFGainValue = bpfGainValIntoL;
                ctrSlotL.FinalLedCurrent = finalLedCurrentValInto_L;
                ctrSlotL.LedSelect = ledSelect_L;
                ctrSlotL.Decimation = decimation_L;


                // Slot frequencies
                SlotFreq[(int)COOLIDGE_SLOT.A] = SamplingFrequency / decimation_A;
                // For example, a sampling frequency of 100 with decimation_B = 4 gives SlotFreq[B]
                // = 25, the rate at which slot B's filters are built later.
                SlotFreq[(int)COOLIDGE_SLOT.B] = SamplingFrequency / decimation_B;
                SlotFreq[(int)COOLIDGE_SLOT.C] = SamplingFrequency / decimation_C;
                SlotFreq[(int)COOLIDGE_SLOT.D] = SamplingFrequency / decimation_D;
                SlotFreq[(int)COOLIDGE_SLOT.E] = SamplingFrequency / decimation_E;
                SlotFreq[(int)COOLIDGE_SLOT.F] = SamplingFrequency / decimation_F;
                SlotFreq[(int)COOLIDGE_SLOT.G] = SamplingFrequency / decimation_G;
                SlotFreq[(int)COOLIDGE_SLOT.H] = SamplingFrequency / decimation_H;
                SlotFreq[(int)COOLIDGE_SLOT.I] = SamplingFrequency / decimation_I;
                SlotFreq[(int)COOLIDGE_SLOT.J] = SamplingFrequency / decimation_J;
                SlotFreq[(int)COOLIDGE_SLOT.K] = SamplingFrequency / decimation_K;
                SlotFreq[(int)COOLIDGE_SLOT.L] = SamplingFrequency / decimation_L;


                // Reports the sampling frequency and all twelve decimations. The per-slot gains,
                // currents and pulse settings go only into the ctrSlot statics.
                jo = new JObject(new JProperty("CTRSettingsADPDCL",
                          new JObject(
                              SerializeM2M2Packets.SerializeRawPacket(packet,false),
                               new JProperty("CTREnabled", ctr_ptr_on),
                               new JProperty("Sampling_Frequency", SamplingFrequency),
                               new JProperty("Decimation_A", decimation_A),
                               new JProperty("Decimation_B", decimation_B),
                               new JProperty("Decimation_C", decimation_C),
                               new JProperty("Decimation_D", decimation_D),
                               new JProperty("Decimation_E", decimation_E),
                               new JProperty("Decimation_F", decimation_F),
                               new JProperty("Decimation_G", decimation_G),
                               new JProperty("Decimation_H", decimation_H),
                               new JProperty("Decimation_I", decimation_I),
                               new JProperty("Decimation_J", decimation_J),
                               new JProperty("Decimation_K", decimation_K),
                               new JProperty("Decimation_L", decimation_L)
                    )));
            }

            return jo;
        }

        /// <summary>
        /// Reads the ECG/PPG filter record and rebuilds every filter. The layout is: 0 reg type, 1
        /// enabled, 2 type, 3–4 frequency, 5 median, 6 taps, 7 filter type, 8 unit, 9 Kadj, 10–11
        /// capacitance, 12 skipped, then the low cutoff at 13–20 and the high cutoff at 21–28.
        /// Globals are updated even when the record is not a SET.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_ECGLOG(M2M2Packet packet)
        {
            JObject jo = null;
            // i walks through the payload. Post-increments inside one argument list run left to
            // right, so each two-byte read consumes its bytes in order.
            int i = 0;
            byte[] buff = new byte[8];
            byte[] buff_PPG = new byte[8];
            byte reg_type = packet.Payload[i++];

            uVCons = 0.92;

            // Byte 1. A value of 1 is one of the conditions for building the ECG filters below.
            ECGLogged = packet.Payload[i++];

            ECGType = packet.Payload[i++];

            // Bytes 3–4, the rate used by the single-channel ECG filters built below.
            SampleFreq = Utils.Assemble_uint(packet.Payload[i++], packet.Payload[i++]);

            ECGMedian = packet.Payload[i++];

            filterTapECG = packet.Payload[i++];

            filterTypeECG = packet.Payload[i++];

            unitTypeECG = packet.Payload[i++];

            Kadj = packet.Payload[i++];

            // Two bytes at 10–11, held in the double uVCap until the scaling below; i ends at 12.
            uVCap = Utils.Assemble_int(packet.Payload[i++], packet.Payload[i++]);

            // Byte 12 is skipped so the cutoff doubles start at byte 13.
            i = i + 1;

            // The post-increment leaves i at 14, so i + 7 = 21 is where the second double starts,
            // right after the first.
            Buffer.BlockCopy(packet.Payload, i++, buff, 0, 8);
            Buffer.BlockCopy(packet.Payload, i + 7, buff_PPG, 0, 8);

            // Both ECG cutoffs are replaced on every ECG record, whatever filter type is selected.
            lowerCutOff = Utils.ConvertByteArrayToDouble(buff);
            upperCutOff = Utils.ConvertByteArrayToDouble(buff_PPG);

            // Only an 80-byte record has the PPG block: frequency at 29–30, taps at 31, type at
            // 32, byte 33 skipped, then cutoffs at 34–41 and 42–49. Otherwise the previous PPG
            // values are kept.
            if (packet.Length == 80)
            {
                // i is 14 here, so 14 + 7 + 8 = 29, the first byte after the ECG high cutoff.
                i = i + 7 + buff_PPG.Length;
                SampleFreqPPG = Utils.Assemble_uint(packet.Payload[i++], packet.Payload[i++]);
                filterTapPPG = packet.Payload[i++];
                filterTypePPG = packet.Payload[i++];
                i = i + 1;
                Buffer.BlockCopy(packet.Payload, i++, buff, 0, 8);
                // Same pattern as the ECG cutoffs: the low cutoff is read at 34, then i is 35, so
                // the high cutoff is read at 35 + 7 = 42.
                Buffer.BlockCopy(packet.Payload, i + 7, buff_PPG, 0, 8);

                lowerCutOffPPG = Utils.ConvertByteArrayToDouble(buff);
                upperCutOffPPG = Utils.ConvertByteArrayToDouble(buff_PPG);
            }

            // Scales the constants into SI units: 0.92 becomes 0.92e-15, and the logged pF value
            // becomes farads.
            uVCons = uVCons * Math.Pow(10, -15);
            // uVCap was reloaded from bytes 10–11 above, so this scaling is applied once per
            // record and does not build up across records.
            uVCap = uVCap * Math.Pow(10, -12);
            

            // The tap counters are zeroed before the new filters are created. The math parsers
            // zero them as well.
            filtertapCount = 0;          
            filtertapCountPPG = 0;
            filtertapCountB = 0;         
           
            // Fresh arrays drop the filters from any previous log. Slots that the chosen filter
            // type does not fill stay null.
            activeFilterInstSignalCH1 = new IFilter[slotCount];
            // The arrays are reallocated before the switch. When the ECG type is None or matches
            // no case, every slot filter stays null unless the PPG switch fills it.
            activeFilterInstSignalCH2 = new IFilter[slotCount];

            activeFilterInstSignalCH1_SPO2 = new IFilter[slotCount];
            activeFilterInstSignalCH2_SPO2 = new IFilter[slotCount];

            activeFilterInstSignalCH1_PPG = new IFilter[slotCount];
            activeFilterInstSignalCH2_PPG = new IFilter[slotCount];


            // Built when ECG is logged, the app is PERSEUS, or any ECG filter type is set. The
            // last condition alone already covers every case except None.
            if ((ECGLogged == 1 || appType == PERSEUS) || (filterTypeECG != 0)) 
            {
                // Each case builds one single-channel filter at SampleFreq and a CH1/CH2 pair for
                // every slot at SlotFreq, all with the ECG taps and the ECG cutoffs.
                switch (filterTypeECG)
                {
                    case (uint)FilterProperty.None:
                        // None leaves the slot arrays as the fresh, empty allocations above and
                        // keeps every single-channel filter built by earlier records.
                        break;
                    // The single-channel filter runs at SampleFreq, and each slot's filter runs at
                    // its own SlotFreq.
                    case (uint)FilterProperty.Moving_Average:
                        // for Single Channel 
                        movingAverageFilter = new MovingAverage();
                        // Only this type's single-channel field is replaced. A single-channel
                        // filter of another type built by an earlier record stays in its field.
                        movingAverageFilter.CreateFilter((int)filterTapECG, SampleFreq, lowerCutOff, upperCutOff);

                        // For Multislot
                        for (int s = 0; s < slotCount; s++)
                        {
                            // Separate instances for each slot and channel keep each stream's
                            // filter state apart.
                            activeFilterInstSignalCH1[s] = new MovingAverage();
                            activeFilterInstSignalCH2[s] = new MovingAverage();

                            // Until the ADPDCL record has set it, SlotFreq holds 0 or an earlier
                            // record's rate for each slot.
                            activeFilterInstSignalCH1[s].CreateFilter((int)filterTapECG, SlotFreq[s], lowerCutOff, upperCutOff);
                            activeFilterInstSignalCH2[s].CreateFilter((int)filterTapECG, SlotFreq[s], lowerCutOff, upperCutOff);
                        }

                        break;
                    case (uint)FilterProperty.Delay:
                        // Delay follows the same pattern as the moving average, with Delay
                        // instances for the single channel and for every slot.
                        delayFilter = new Delay();
                        delayFilter.CreateFilter((int)filterTapECG, SampleFreq, lowerCutOff, upperCutOff);

                        // For Multislot
                        for (int s = 0; s < slotCount; s++)
                        {
                            activeFilterInstSignalCH1[s] = new Delay();
                            activeFilterInstSignalCH2[s] = new Delay();

                            activeFilterInstSignalCH1[s].CreateFilter((int)filterTapECG, SlotFreq[s], lowerCutOff, upperCutOff);
                            activeFilterInstSignalCH2[s].CreateFilter((int)filterTapECG, SlotFreq[s], lowerCutOff, upperCutOff);
                        }


                        break;
                    // Only the band-pass case also fills the SPO2 arrays.
                    case (uint)FilterProperty.Band_Pass_Filter:
                        bandPassFilter = new BandPassFiter();
                        bandPassFilter.CreateFilter((int)filterTapECG, SampleFreq, lowerCutOff, upperCutOff);

                        // For Multislot
                        for (int s = 0; s < slotCount; s++)
                        {                           
                                activeFilterInstSignalCH1[s] = new BandPassFiter();
                                activeFilterInstSignalCH2[s] = new BandPassFiter();

                                // The SPO2 pair gets the same settings as the main pair but
                                // separate instances, so each pair keeps its own state.
                                activeFilterInstSignalCH1_SPO2[s] = new BandPassFiter();
                                activeFilterInstSignalCH2_SPO2[s] = new BandPassFiter();

                                activeFilterInstSignalCH1[s].CreateFilter((int)filterTapECG, SlotFreq[s], lowerCutOff, upperCutOff);
                                activeFilterInstSignalCH2[s].CreateFilter((int)filterTapECG, SlotFreq[s], lowerCutOff, upperCutOff);

                                activeFilterInstSignalCH1_SPO2[s].CreateFilter((int)filterTapECG, SlotFreq[s], lowerCutOff, upperCutOff);
                                activeFilterInstSignalCH2_SPO2[s].CreateFilter((int)filterTapECG, SlotFreq[s], lowerCutOff, upperCutOff);
                            
                        }


                        break;
                    case (uint)FilterProperty.Low_Pass_Filter:
                        // Low-pass case: the same structure with LPF instances.
                        lowPassFilter = new LPF();
                        lowPassFilter.CreateFilter((int)filterTapECG, SampleFreq, lowerCutOff, upperCutOff);

                        // For Multislot
                        for (int s = 0; s < slotCount; s++)
                        {
                                activeFilterInstSignalCH1[s] = new LPF();
                                activeFilterInstSignalCH2[s] = new LPF();

                                activeFilterInstSignalCH1[s].CreateFilter((int)filterTapECG, SlotFreq[s], lowerCutOff, upperCutOff);
                                activeFilterInstSignalCH2[s].CreateFilter((int)filterTapECG, SlotFreq[s], lowerCutOff, upperCutOff);
                            
                        }

                        break;
                    case (uint)FilterProperty.Band_Stop_Filter:
                        // Band-stop case: the same structure with BandStopFilter instances.
                        bandStopFilter = new BandStopFilter();
                        bandStopFilter.CreateFilter((int)filterTapECG, SampleFreq, lowerCutOff, upperCutOff);

                        // For Multislot
                        for (int s = 0; s < slotCount; s++)
                        {
                            activeFilterInstSignalCH1[s] = new BandStopFilter();
                            activeFilterInstSignalCH2[s] = new BandStopFilter();

                            activeFilterInstSignalCH1[s].CreateFilter((int)filterTapECG, SlotFreq[s], lowerCutOff, upperCutOff);
                            activeFilterInstSignalCH2[s].CreateFilter((int)filterTapECG, SlotFreq[s], lowerCutOff, upperCutOff);
                        }


                        break;
                    default:
                                    // An unrecognised ECG type builds nothing, the same as None.
                                    break;
                }
            }

            // For PERSEUS, a PPG filter overwrites the slot filters the ECG switch just built.
            // That makes the PPG settings take precedence for slots.
            switch (filterTypePPG)
            {
                // filterTypePPG holds its default of 1 until a system response resets it to 0.
                // After that, only an 80-byte ECG record sets it again.
                case (uint)FilterProperty.Moving_Average:
                    movingAverageFilterPPG = new MovingAverage();
                    // This single-channel PPG filter is built with the ECG cutoffs, not the PPG
                    // cutoffs.
                    movingAverageFilterPPG.CreateFilter((int)filterTapPPG, SampleFreqPPG, lowerCutOff, upperCutOff);

                    // For Multislot
                    if (appType == PERSEUS)
                    {
                        for (int s = 0; s < slotCount; s++)
                        {                           
                                activeFilterInstSignalCH1[s] = new MovingAverage();
                                activeFilterInstSignalCH2[s] = new MovingAverage();

                                activeFilterInstSignalCH1[s].CreateFilter((int)filterTapPPG, SlotFreq[s], lowerCutOffPPG, upperCutOffPPG);
                                activeFilterInstSignalCH2[s].CreateFilter((int)filterTapPPG, SlotFreq[s], lowerCutOffPPG, upperCutOffPPG);
                            
                        }
                    }

                    
                    break;

                case (uint)FilterProperty.Band_Pass_Filter:
                    // Unlike the moving-average case, this single-channel PPG filter uses the PPG
                    // cutoffs.
                    bandPassFilterPPG = new BandPassFiter();
                    bandPassFilterPPG.CreateFilter((int)filterTapPPG, SampleFreqPPG, lowerCutOffPPG, upperCutOffPPG);

                    if (appType == PERSEUS)
                    {
                        for (int s = 0; s < slotCount; s++)
                        {                            
                                activeFilterInstSignalCH1[s] = new BandPassFiter();
                                activeFilterInstSignalCH2[s] = new BandPassFiter();

                                // The SPO2 arrays are filled only here and in the ECG band-pass
                                // case.
                                activeFilterInstSignalCH1_SPO2[s] = new BandPassFiter();
                                activeFilterInstSignalCH2_SPO2[s] = new BandPassFiter();

                                activeFilterInstSignalCH1[s].CreateFilter((int)filterTapPPG, SlotFreq[s], lowerCutOffPPG, upperCutOffPPG);
                                activeFilterInstSignalCH2[s].CreateFilter((int)filterTapPPG, SlotFreq[s], lowerCutOffPPG, upperCutOffPPG);

                                activeFilterInstSignalCH1_SPO2[s].CreateFilter((int)filterTapPPG, SlotFreq[s], lowerCutOffPPG, upperCutOffPPG);
                                activeFilterInstSignalCH2_SPO2[s].CreateFilter((int)filterTapPPG, SlotFreq[s], lowerCutOffPPG, upperCutOffPPG);
                            
                        }
                    }
                                        
                    break;

                // There is no default case, so an unknown PPG type builds nothing and leaves the
                // slot filters as the ECG switch set them.
                case (uint)FilterProperty.None:
                    break;
            }

            // Odd tap counts are rounded up to even (7 becomes 8) only after the filters are
            // created. The filters keep the logged count, and only later readers see the even
            // value.
            if (filterTapPPG % 2 != 0)
            {
                filterTapPPG++;
            }

            if (filterTapECG % 2 != 0)
            {
                filterTapECG++;
            }

            if (reg_type == (byte)M2MMAILADDR.SET)
            {
                // The JSON reports the ECG enable byte, both filter types and the unit type. The
                // taps, rates and cutoffs are not included.
                jo = new JObject(new JProperty("ECGSettings",
                      new JObject(
                         SerializeM2M2Packets.SerializeRawPacket(packet,false),
                         new JProperty("ECGEnabled", ECGLogged),
                         new JProperty("ECGFilterType", filterTypeECG),
                         new JProperty("ECGUnitType", unitTypeECG),
                         new JProperty("PPGFilterType", filterTypePPG)

                         )));
            }
            return jo;
        }

        /// <summary>
        /// Reads the fixed four-row math record. The layout is: 0 reg, 1–2 frequency, 3–7 five tap
        /// counts, 8–39 four constant doubles, 40–44 five filter indexes, 45–47 three one-byte
        /// operators, then four 9-byte sources and the plot A and B names.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_MATH_OP_LOG(M2M2Packet packet)
        {
            JObject jo = null;
            int i = 0;
            int j = 0;
            // size is the width of one double, and lastchar is the nine-byte width of each source
            // and plot name.
            int size = 8;
            int lastchar = 9;
            // These buffers receive the four doubles at bytes 8–39 that become mathConstant0 to
            // mathConstant3.
            byte[] _tapCountDbl0 = new byte[size];
            byte[] _tapCountDbl1 = new byte[size];
            byte[] _tapCountDbl2 = new byte[size];
            byte[] _tapCountDbl3 = new byte[size];


            // Unlike the multislot parser, this one also zeroes filtertapCountPPG.
            filtertapCount = 0;
            filtertapCountPPG = 0;
            filtertapCountB = 0;
            byte regtype = packet.Payload[i++];
            // Bytes 1–2. This overwrites the SampleFreq set by the ECG record.
            SampleFreq = Utils.Assemble_uint(packet.Payload[i++], packet.Payload[i++]);


            // Five one-byte taps at 3–7; the fifth is reported as tapCountFinal.
            mathtapCount0 = packet.Payload[i++];
            mathtapCount1 = packet.Payload[i++];
            mathtapCount2 = packet.Payload[i++];
            mathtapCount3 = packet.Payload[i++];
            mathtapCount4= packet.Payload[i++];

            // double count
            Buffer.BlockCopy(packet.Payload, i, _tapCountDbl0, 0, size); i = i + size;
            // i advances 8 → 16 → 24 → 32 → 40 as the constants are copied.
            Buffer.BlockCopy(packet.Payload, i, _tapCountDbl1, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _tapCountDbl2, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _tapCountDbl3, 0, size); i = i + size;

            mathConstant0 = Utils.ConvertByteArrayToDouble(_tapCountDbl0);
            mathConstant1 = Utils.ConvertByteArrayToDouble(_tapCountDbl1);
            mathConstant2 = Utils.ConvertByteArrayToDouble(_tapCountDbl2);
            mathConstant3 = Utils.ConvertByteArrayToDouble(_tapCountDbl3);

            // Filter index bytes at 40–44. They are resolved against filterName once that list is
            // rebuilt below.
            mathSourceFilter0 = packet.Payload[i++];
            mathSourceFilter1 = packet.Payload[i++];
            mathSourceFilter2 = packet.Payload[i++];
            mathSourceFilter3 = packet.Payload[i++];
            mathSourceFilter4 = packet.Payload[i++];

            // j continues from 45 for the strings, and i is not advanced again.
            j = i;

            // Each operator is a one-byte string, at 45, 46 and 47, placed directly into the
            // label.
            mathOperation0 = Utils.Assesmble_string(packet.Payload, j, j + 1); j = j + 1;
            mathOperation1 = Utils.Assesmble_string(packet.Payload, j, j + 1); j = j + 1;
            mathOperation2 = Utils.Assesmble_string(packet.Payload, j, j + 1); j = j + 1;

            // Sources start at 48 and are nine bytes apart: 48, 57, 66 and 75.
            mathSource0 = Utils.Assesmble_string(packet.Payload, j, j + lastchar); j = j + lastchar;
            mathSource1 = Utils.Assesmble_string(packet.Payload, j, j + lastchar); j = j + lastchar;
            mathSource2 = Utils.Assesmble_string(packet.Payload, j, j + lastchar); j = j + lastchar;
            mathSource3 = Utils.Assesmble_string(packet.Payload, j, j + lastchar); j = j + lastchar;


            // The plot names follow the sources, at 84 and 93.
            plotA = Utils.Assesmble_string(packet.Payload, j, j + lastchar); j = j + lastchar;
            plotB = Utils.Assesmble_string(packet.Payload, j, j + lastchar); j = j + lastchar;

            Console.WriteLine("Plot A: " + plotA);
            Console.WriteLine("Plot B: " + plotB);


            // Set before the filter lookups, so it is 1 even if an index lookup below throws.
            MathLogged = 1;

            #region Filter Names

            // The catalogue is reloaded before the names are listed, so filterName follows the
            // current catalogue.
            filter_property_inst.InitFilterProperty();
            filterName.Clear();
            // Index 0 is "NONE", so a filter index of n chooses the n-th non-empty catalogue name.
            // Names containing "PPG_BP" are skipped here, which shifts later indexes compared with
            // the multislot parser.
            filterName.Add("NONE");
            // For example, catalogue names "X", "" and "Y" give NONE, X, Y, so index 2 picks Y.
            for (int c = 0; c < filter_property_inst.FilterPropertyList.Count; c++)
            {
                string FilterName_str = filter_property_inst.FilterPropertyList[c].FilterProperty.FilterName;
                if (FilterName_str != "" && !FilterName_str.Contains("PPG_BP"))
                {
                    filterName.Add(FilterName_str);
                }
            }

            #endregion


            // A filter index past the end of the list throws, because nothing here catches it.
            mathFilter0 = filterName[(int)mathSourceFilter0];
            mathFilter1 = filterName[(int)mathSourceFilter1];
            mathFilter2 = filterName[(int)mathSourceFilter2];
            mathFilter3 = filterName[(int)mathSourceFilter3];
            mathFilter4 = filterName[(int)mathSourceFilter4];

            // The label has to be built before the filter instances are created. OprEqn must also
            // be set before the JSON below reads it.
            UpdateLabel();
            MathOperation.CreateAllFilterTypeInstance(); // Math Filter instance


            if (regtype == (byte)M2MMAILADDR.SET)
            {
                // Reports the taps, constants, filter names, operators, sources and the built
                // label. plotA and plotB are printed to the console but not reported.
                jo = new JObject(new JProperty("MathOperationSettings",
                          new JObject(
                              SerializeM2M2Packets.SerializeRawPacket(packet,false),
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
                              new JProperty("MathOperation", OprEqn)
                    )));
            }
            return jo;
        }


        /// <summary>
        /// Reads a variable-row math record. The layout is: 0 reg, 1 row count, 2–3 frequency, and
        /// the rest is an ASCII expression parsed by ParseExpression.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_MATH_OP_LOG_MULTISLOT(M2M2Packet packet)
        {
            JObject jo = null;
            int i = 0;

            filtertapCount = 0;
            filtertapCountB = 0;

            // Resets the stream parser's counter so that multislot math starts counting again from
            // this record.
            ParseSensorStreamClass.inc = 0;

            byte reg_type = packet.Payload[i++];

            // ParseExpression counts the rows from the constants section instead of using this
            // byte.
            NumberofRows_Math = packet.Payload[i++];    // get the number of rows in math settings

            // Collects the per-row properties in group order: taps, constants, operators, sources,
            // exponents, then filters.
            List<JProperty> mathElements = new List<JProperty>();

            #region DECODE PACKET 

            // Bytes 2–3, so the expression text starts at byte 4.
            SampleFreq = Utils.Assemble_uint(packet.Payload[i++], packet.Payload[i++]);

                                                                                              
            // Everything after the frequency is taken as the expression, including any trailing
            // NULs, which ParseExpression strips from the last field.
            int dataLength = packet.Payload.Count() - i;
            // For example, a 30-byte payload gives a 26-byte expression.
            byte[] _dataStream = new byte[dataLength];
            Buffer.BlockCopy(packet.Payload, i, _dataStream, 0, dataLength);
                       
            string expression = Encoding.ASCII.GetString(_dataStream);
            

            // for genericMathConfig
            MathOperation.MathParameters inst = new MathOperation.MathParameters();
            // The new entry is added before math_count is incremented. All later code addresses
            // math_list[math_count], so the list and the counter have to stay in step.
            MathOperation.math_list.Add(inst);
            MathOperation.math_count++;

            #endregion

            // Set before parsing, so it is 1 even when the expression fails to parse.
            MathLogged = 1;

            #region Filter Names

            filter_property_inst.InitFilterProperty();
            filterName.Clear();
            filterName.Add("NONE");
            // Unlike the fixed-row parser, this keeps the PPG_BP names, so filter indexes in this
            // record count them.
            for (int c = 0; c < filter_property_inst.FilterPropertyList.Count; c++)
            {
                string FilterName_str = filter_property_inst.FilterPropertyList[c].FilterProperty.FilterName;
                // Empty catalogue names are skipped, so the indexes count only named filters.
                if (FilterName_str != "")
                {
                    filterName.Add(FilterName_str);
                }
            }

            #endregion

            // Must run before the loops below, which read no_of_rows and the per-row lists this
            // call fills.
            ParseExpression(expression);


            string mathTap = "tapCount";
            // The names run from tapCount0 to tapCountN−1, then tapCountFinal. For example, three
            // rows give tapCount0 to tapCount2 and tapCountFinal.
            for (int i1 = 0; i1 < MathOperation.math_list[MathOperation.math_count].no_of_rows; i1++)
            {
                mathElements.Add(new JProperty(mathTap + i1.ToString(), MathOperation.math_list[MathOperation.math_count].filterTapCount_lst[i1]));
            }
            mathElements.Add(new JProperty(mathTap + "Final", MathOperation.math_list[MathOperation.math_count].filterTapCount_final));

            for (int i2 = 0; i2 < MathOperation.math_list[MathOperation.math_count].no_of_rows; i2++)
            {
                string constant = "constant";
                mathElements.Add(new JProperty(constant + i2.ToString(), MathOperation.math_list[MathOperation.math_count].constantInput_lst[i2]));
            }

            // There are rows - 1 operators, one between each pair of neighbouring rows.
            for (int i3 = 0; i3 < MathOperation.math_list[MathOperation.math_count].no_of_rows - 1; i3++)
            {
                string operation = "operation";
                mathElements.Add(new JProperty(operation + i3.ToString(), MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst[i3]));
            }

            for (int i4 = 0; i4 < MathOperation.math_list[MathOperation.math_count].no_of_rows; i4++)
            {
                string source = "source";

                // The slot is the last character of the source name, for example "S1_C" gives slot
                // C, index 2. An unknown letter maps to A.
                var slotIndex = getSlotIndex(MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[i4]);
                // For example, sources D1_A and S1_C mark indexes 0 and 2.
                Activeslots[slotIndex] = true;

                mathElements.Add(new JProperty(source + i4.ToString(), MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[i4]));
            }

            for (int i5 = 0; i5 < MathOperation.math_list[MathOperation.math_count].no_of_rows; i5++)
            {
                string _exponent = "exponent";
                mathElements.Add(new JProperty(_exponent + i5.ToString(), MathOperation.math_list[MathOperation.math_count].powerInput_lst[i5]));
            }

            string sourceFilter = "sourceFilter";
            for (int i6 = 0; i6 < MathOperation.math_list[MathOperation.math_count].no_of_rows; i6++)
            {
                mathElements.Add(new JProperty(sourceFilter + i6.ToString(), MathOperation.math_list[MathOperation.math_count].mathFilter[i6]));
            }
            // The final filter name comes last, after the per-row names.
            mathElements.Add(new JProperty(sourceFilter + "Final", MathOperation.math_list[MathOperation.math_count].mathFilter_final));

            // Builds the label from the rows just parsed, reading the same per-row lists as the
            // loops above.
            UpdateLabel_Multislot();

            // The filter instances are created after the label, in the same order as in the
            // fixed-row parser.
            MathOperation.CreateAllFilterTypeInstance_Multislot(); // Math Filter instance

            // General Math Config for Multislot 

            // quick fix for mathelement adding
            mathtapCount0 = MathOperation.math_list[MathOperation.math_count].filterTapCount_lst[0];
            // Rows 0 and 1 are read without a count check, so this path needs at least two rows.
            // Rows 2 and 3 fall back to 1 when they are absent.
            mathtapCount1 = MathOperation.math_list[MathOperation.math_count].filterTapCount_lst[1];
            mathtapCount2 = MathOperation.math_list[MathOperation.math_count].filterTapCount_lst.Count > 2 ? MathOperation.math_list[MathOperation.math_count].filterTapCount_lst[2] : 1;
            mathtapCount3 = MathOperation.math_list[MathOperation.math_count].filterTapCount_lst.Count > 3 ? MathOperation.math_list[MathOperation.math_count].filterTapCount_lst[3] : 1;
            mathtapCount4 = MathOperation.math_list[MathOperation.math_count].filterTapCount_final;
            mathConstant0 = MathOperation.math_list[MathOperation.math_count].constantInput_lst[0];
            mathConstant1 = MathOperation.math_list[MathOperation.math_count].constantInput_lst[1];
            mathConstant2 = MathOperation.math_list[MathOperation.math_count].constantInput_lst.Count > 2 ? MathOperation.math_list[MathOperation.math_count].constantInput_lst[2] : 1;
            mathConstant3 = MathOperation.math_list[MathOperation.math_count].constantInput_lst.Count > 3 ? MathOperation.math_list[MathOperation.math_count].constantInput_lst[3] : 1;

            mathFilter0 = MathOperation.math_list[MathOperation.math_count].mathFilter[0];
            mathFilter1 = MathOperation.math_list[MathOperation.math_count].mathFilter[1];
            // Missing rows give empty filter names, unlike the default of 1 used for taps and
            // constants.
            mathFilter2 = MathOperation.math_list[MathOperation.math_count].mathFilter.Count > 2 ? MathOperation.math_list[MathOperation.math_count].mathFilter[2] : "";
            mathFilter3 = MathOperation.math_list[MathOperation.math_count].mathFilter.Count > 3 ? MathOperation.math_list[MathOperation.math_count].mathFilter[3] : "";
            mathFilter4 = MathOperation.math_list[MathOperation.math_count].mathFilter_final;

            mathOperation0 = MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst[0];
            // arithmeticOpr_lst has one entry per row, with the last entry left empty, so two rows
            // give an empty mathOperation1.
            mathOperation1 = MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst[1];
            // With three rows Count is 3, so index 2 is the empty last entry.
            mathOperation2 = MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst.Count > 2 ? MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst[2] : "";
            mathSource0 = MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[0];
            mathSource1 = MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[1];
            mathSource2 = MathOperation.math_list[MathOperation.math_count].sourceSelected_lst.Count > 2 ? MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[2] : "";
            mathSource3 = MathOperation.math_list[MathOperation.math_count].sourceSelected_lst.Count > 3 ? MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[3] : "";

            if (reg_type == (byte)M2MMAILADDR.SET)
            {
                // Reports only the expression label and the per-row properties, not the fixed
                // fields set above.
                jo = new JObject(new JProperty("MathOperationSettings",
                          new JObject(
                              SerializeM2M2Packets.SerializeRawPacket(packet,false),
                              new JProperty("MathOperation", MathOperation.math_list[MathOperation.math_count].math_expression),
                              mathElements.ToArray()
                    )));
            }
            return jo;
        }

        /// <summary>
        /// Splits the expression on ';' into eight sections, in order: constants, opening brackets,
        /// sources, closing brackets, exponents, filter indexes, tap counts, and operators. Each
        /// section is split on ','. For example "2,1;(,;D1_A,S1_B;,);1,1;0,0,0;8,8,8;+" gives two
        /// rows with a final filter of 0 and a final tap count of 8. Any parse error is logged and
        /// the entry is left partly filled.
        /// </summary>
        public static void ParseExpression(string exp)
        {

            try
            {
                // These locals shadow the static mathSource, mathConstant and mathExponent arrays;
                // only the local lists are used below.
                List<string> mathSource = new List<string>();
                List<string> arthOperation = new List<string>();
                List<double> mathConstant = new List<double>();
                List<double> mathExponent = new List<double>();
                List<string> open = new List<string>();
                List<string> closing = new List<string>();
                List<double> filterInst = new List<double>();
                List<double> mathTap = new List<double>();


                char[] split = { ';' };
                // Fewer than eight sections leave the later lists empty, and indexing them further
                // down throws into the catch.
                string[] expMathDataString = exp.Split(split);

                for (int i = 0; i < expMathDataString.Length; i++)
                {
                    char[] splitParam = { ',' };
                    string[] mathDataString = expMathDataString[i].Split(splitParam);

                    if (i == 0)
                    {
                        double[] _constant_D = new double[mathDataString.Length];

                        for (int j = 0; j < mathDataString.Length; j++)
                        {
                            _constant_D[j] = Convert.ToDouble(mathDataString[j]);
                        }

                        // The number of constants becomes the row count below.
                        mathConstant = _constant_D.ToList();
                    }
                    else if (i == 1)
                    {
                        // Bracket entries stay as text, for example "(" or "", and go straight
                        // into the label.
                        open = mathDataString.ToList();
                    }
                    else if (i == 2)
                    {
                        mathSource = mathDataString.ToList();
                    }
                    else if (i == 3)
                    {
                        closing = mathDataString.ToList();
                    }
                    else if (i == 4)
                    {
                        double[] _mathExponent_D = new double[mathDataString.Length];

                        for (int j = 0; j < mathDataString.Length; j++)
                        {
                            _mathExponent_D[j] = Convert.ToDouble(mathDataString[j]);
                        }

                        mathExponent = _mathExponent_D.ToList();
                    }
                    else if (i == 5)
                    {
                        double[] _filterInst_D = new double[mathDataString.Length];

                        for (int j = 0; j < mathDataString.Length; j++)
                        {
                            // Filter indexes are parsed as doubles and cast to int when looked up,
                            // so 2.7 would pick index 2.
                            _filterInst_D[j] = Convert.ToDouble(mathDataString[j]);
                        }

                        filterInst = _filterInst_D.ToList();
                    }
                    else if (i == 6)
                    {
                        double[] _mathTap_D = new double[mathDataString.Length];

                        for (int j = 0; j < mathDataString.Length; j++)
                        {
                            _mathTap_D[j] = Convert.ToDouble(mathDataString[j]);
                        }

                        mathTap = _mathTap_D.ToList();
                    }
                    else if (i == 7)
                    {
                        arthOperation = mathDataString.ToList();
                        // The record's trailing NUL padding ends up in the last operator and is
                        // removed here.
                        arthOperation[arthOperation.Count - 1] = arthOperation[arthOperation.Count - 1].Replace("\0", String.Empty);  // deletes null spaces 
                    }

                }

                #region Math Params

                // No of rows in math
                MathOperation.math_list[MathOperation.math_count].no_of_rows = mathConstant.Count;

                // Each per-row list is first padded with a default, so the assignments that follow
                // can index by row.
                for (int j = 0; j < MathOperation.math_list[MathOperation.math_count].no_of_rows; j++)
                {
                    // The defaults are: constant and exponent 1, empty text, no filter instance,
                    // pass type NONE, 8 taps and 0 cutoffs.
                    MathOperation.math_list[MathOperation.math_count].constantInput_lst.Add(1);
                    MathOperation.math_list[MathOperation.math_count].powerInput_lst.Add(1);
                    MathOperation.math_list[MathOperation.math_count].open_Par.Add("");
                    MathOperation.math_list[MathOperation.math_count].close_Par.Add("");
                    MathOperation.math_list[MathOperation.math_count].sourceSelected_lst.Add("");
                    MathOperation.math_list[MathOperation.math_count].mathFilter.Add("");
                    MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst.Add("");

                    MathOperation.math_list[MathOperation.math_count].iFilter_lst.Add(null); // for genericMathConfig
                    MathOperation.math_list[MathOperation.math_count].filter_passtype_lst.Add(MathOperation.FILTER_PASSTYPE.NONE); // for genericMathConfig
                    MathOperation.math_list[MathOperation.math_count].filterTapCount_lst.Add(8); // for genericMathConfig
                    MathOperation.math_list[MathOperation.math_count].lower_CutOffFreq_lst.Add(0); // for genericMathConfig
                    MathOperation.math_list[MathOperation.math_count].higher_CutOffFre_lst.Add(0); // for genericMathConfig

                }

                for (int j = 0; j < MathOperation.math_list[MathOperation.math_count].no_of_rows; j++)
                {
                    // Each section needs at least no_of_rows entries. A shorter section throws
                    // here, and the rows before it have already been copied.
                    MathOperation.math_list[MathOperation.math_count].constantInput_lst[j] = mathConstant[j]; // for genericMathConfig
                    MathOperation.math_list[MathOperation.math_count].powerInput_lst[j] = mathExponent[j]; // for genericMathConfig
                    MathOperation.math_list[MathOperation.math_count].open_Par[j] = open[j]; // for genericMathConfig
                    MathOperation.math_list[MathOperation.math_count].close_Par[j] = closing[j]; // for genericMathConfig
                    MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[j] = mathSource[j]; // for genericMathConfig
                    // For example, filter index 1 picks filterName[1], the first named catalogue
                    // filter.
                    MathOperation.math_list[MathOperation.math_count].mathFilter[j] = filterName[(int)filterInst[j]]; // for genericMathConfig

                    // The pass type is derived from the filter's name, so renaming a catalogue
                    // entry changes it.
                    MathOperation.math_list[MathOperation.math_count].filter_passtype_lst[j] = MathOperation.GetFilterType(MathOperation.math_list[MathOperation.math_count].mathFilter[j]);

                    MathOperation.math_list[MathOperation.math_count].filterTapCount_lst[j] = mathTap[j]; // for genericMathConfig

                    // The last row has no operator after it, so its slot keeps the empty default.
                    if (j != MathOperation.math_list[MathOperation.math_count].no_of_rows - 1)
                    {
                        MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst[j] = arthOperation[j]; // for genericMathConfig
                    }

                }

                // The filter and tap sections hold one more entry than the rows. That last entry
                // applies to the final result.
                MathOperation.math_list[MathOperation.math_count].mathFilter_final = filterName[(int)filterInst[filterInst.Count - 1]]; // for genericMathConfig
                // For example, two rows with taps 8,8,16 give per-row taps 8 and 8 and a final tap
                // count of 16.
                MathOperation.math_list[MathOperation.math_count].filterTapCount_final = mathTap[mathTap.Count - 1]; // for genericMathConfig

                #endregion

            }
            catch (Exception e)
            {
                // Only the message is printed, and the partly filled entry stays in math_list.
                Console.WriteLine("Exception in Log ParseExpression : " + e.Message);
            }
        }

        /// <summary>
        /// Takes the last character of a source name as the slot letter. An empty string throws.
        /// </summary>
        public static int getSlotIndex(string slot)
        {
            // For example, "S1_C" gives "C" and index 2, and "D2_L" gives index 11.
            var slotN = slot.Substring(slot.Length - 1);

            return GetSlot(slotN);
        }

        /// <summary>
        /// Maps the letters A–L to slot indexes 0–11. Any other string falls back to A (0).
        /// </summary>
        public static int GetSlot(string slotName)
        {
            // Starts at A, so any unmatched text, including a lower-case letter, returns 0.
            COOLIDGE_SLOT retVal = ParseM2M2headerClass.COOLIDGE_SLOT.A;

            switch (slotName)
            {
                case "A":
                    retVal = ParseM2M2headerClass.COOLIDGE_SLOT.A;
                    break;
                case "B":
                    retVal = ParseM2M2headerClass.COOLIDGE_SLOT.B;
                    break;
                case "C":
                    retVal = ParseM2M2headerClass.COOLIDGE_SLOT.C;
                    break;
                case "D":
                    retVal = ParseM2M2headerClass.COOLIDGE_SLOT.D;
                    break;
                case "E":
                    retVal = ParseM2M2headerClass.COOLIDGE_SLOT.E;
                    break;
                case "F":
                    retVal = ParseM2M2headerClass.COOLIDGE_SLOT.F;
                    break;
                case "G":
                    retVal = ParseM2M2headerClass.COOLIDGE_SLOT.G;
                    break;
                case "H":
                    retVal = ParseM2M2headerClass.COOLIDGE_SLOT.H;
                    break;
                case "I":
                    retVal = ParseM2M2headerClass.COOLIDGE_SLOT.I;
                    break;
                case "J":
                    retVal = ParseM2M2headerClass.COOLIDGE_SLOT.J;
                    break;
                case "K":
                    retVal = ParseM2M2headerClass.COOLIDGE_SLOT.K;
                    break;
                case "L":
                    retVal = ParseM2M2headerClass.COOLIDGE_SLOT.L;
                    break;
            }

            return (int)retVal;
        }

        /// <summary>
        /// To update math operation label as string
        /// </summary>
        public static void UpdateLabel_Multislot()
        {
            // c, o and cl index the operators, opening brackets and closing brackets. They advance
            // together, also across empty terms.
            int c = 0, o = 0, cl = 0;
            string eqn = string.Empty;
            // total counts the non-empty terms, and modCount counts the terms already joined with
            // an operator.
            int total = 0;
            int modCount = 0;

            try
            {
                List<string> _eqnStr = new List<string>();

                for (int c2 = 0; c2 < MathOperation.math_list[MathOperation.math_count].no_of_rows; c2++)
                {
                    eqn = string.Empty;

                    // Rows whose source contains "No source" contribute only their constant.
                    if (!MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[c2].Contains("No source"))
                    {
                        // A constant above 1 is printed with a trailing space, so 2 and D1_A give
                        // "2 D1_A". A constant of exactly 1 prints nothing before the source.
                        if (MathOperation.math_list[MathOperation.math_count].constantInput_lst[c2] > 1)
                        {
                            eqn += MathOperation.math_list[MathOperation.math_count].constantInput_lst[c2].ToString() + " ";
                        }
                        else if (MathOperation.math_list[MathOperation.math_count].constantInput_lst[c2] == 0)
                        {
                            // A zero constant prints "0" and drops the source, so the term is "0".
                            eqn += MathOperation.math_list[MathOperation.math_count].constantInput_lst[c2].ToString();
                        }

                        if (MathOperation.math_list[MathOperation.math_count].constantInput_lst[c2] != 0)
                        {
                            eqn += MathOperation.math_list[MathOperation.math_count].sourceSelected_lst[c2];

                            // Exponents above 1 add "^n", for example "D1_A^2"; an exponent of 1
                            // or less adds nothing.
                            if (MathOperation.math_list[MathOperation.math_count].powerInput_lst[c2] > 1)
                            {
                                eqn += "^" + MathOperation.math_list[MathOperation.math_count].powerInput_lst[c2].ToString();
                            }
                        }
                    }
                    else
                    {
                        // The constant is printed even when it is 1, so a no-source row with
                        // constant 1 gives the term "1".
                        eqn += MathOperation.math_list[MathOperation.math_count].constantInput_lst[c2].ToString();
                    }

                    // _eqnStr keeps one entry per row, empty or not, so its positions match the
                    // bracket and operator lists.
                    _eqnStr.Add(eqn);

                    // Only non-empty terms are counted. The count decides which term is last and
                    // gets no trailing operator.
                    if (eqn != string.Empty)
                    {
                        // A term is empty only when its source text is empty and its constant is
                        // neither 0 nor above 1.
                        total = total + 1;
                    }
                }

                // Reused as the accumulator for the joined label.
                eqn = string.Empty;
                foreach (var _eqn in _eqnStr)
                {
                    // An empty term still uses up its bracket and operator index, which keeps
                    // those indexes lined up with the rows.
                    if (_eqn == string.Empty)
                    {
                        c = c + 1;
                        o = o + 1;
                        cl = cl + 1;
                    }
                    else if (total > modCount + 1)
                    {
                        // Every non-empty term except the last gets its brackets, a space, the
                        // operator at index c and another space, for example "(2 D1_A) + ".
                        eqn = eqn + MathOperation.math_list[MathOperation.math_count].open_Par[o++] + _eqn + MathOperation.math_list[MathOperation.math_count].close_Par[cl++] + " "
                          + MathOperation.math_list[MathOperation.math_count].arithmeticOpr_lst[c++] + " ";

                        modCount = modCount + 1;
                    }
                    else
                    {
                        // The last non-empty term ends the label without an operator, for example
                        // "(2 D1_A) + S1_B" when the brackets around S1_B are empty.
                        eqn = eqn + MathOperation.math_list[MathOperation.math_count].open_Par[o++] + _eqn + MathOperation.math_list[MathOperation.math_count].close_Par[cl++];

                    }
                }

                // Stored in two places: OprEqn for replay and math_expression for the logged
                // config.
                OprEqn = eqn; // for Replay
                MathOperation.math_list[MathOperation.math_count].math_expression = eqn; // for GenericLogConfig

                Console.WriteLine("Output math Expression for Log = " + eqn);


            }
            catch (Exception e)
            {
                // On an exception OprEqn and math_expression keep their earlier values, because
                // both are assigned only at the end.
                Console.WriteLine("Exception in UpdateLabel_Multislot API = " + e.Message);
            }
        }


        /// <summary>
        /// To update math operation label as string
        /// </summary>
        public static void UpdateLabel()
        {
                        

            // Compared exactly with "No source", whereas the multislot label uses Contains.
            if (mathSource0 == "No source")
            {
                if (mathConstant0 == 0)
                {
                    // A zero constant with no source drops the whole row from the label.
                    Source0Select = "";
                }
                else
                {
                    // Without a source the constant alone is the term, for example "3 ".
                    Source0Select = mathConstant0.ToString() + " ";
                }
            }
            else
            {
                if (mathConstant0 == 1)
                {
                    // A constant of exactly 1 is left out, for example "D1_A ".
                    Source0Select = mathSource0 + " ";
                }
                else if (mathConstant0 == 0)
                {
                    Source0Select = "";
                }
                else
                {
                    // Otherwise the term is the constant and the source, so 2 and D1_A give "2
                    // D1_A ".
                    Source0Select = mathConstant0.ToString() + " " + mathSource0 + " ";
                }
            }


            // Rows 1–3 follow the row 0 rules, each with its own constant and source.
            if (mathSource1 == "No source")
            {
                if (mathConstant1 == 0)
                {
                    Source1Select = "";
                }
                else
                {
                    Source1Select = mathConstant1.ToString() + " ";
                }
            }
            else
            {
                if (mathConstant1 == 1)
                {
                    Source1Select = mathSource1 + " ";
                }
                else if (mathConstant1 == 0)
                {
                    Source1Select = "";
                }
                else
                {
                    Source1Select = mathConstant1.ToString() + " " + mathSource1 + " ";
                }
            }

            if (mathSource2 == "No source")
            {
                if (mathConstant2 == 0)
                {
                    Source2Select = "";
                }
                else
                {
                    Source2Select = mathConstant2.ToString() + " ";
                }
            }
            else
            {
                if (mathConstant2 == 1)
                {
                    Source2Select = mathSource2 + " ";
                }
                else if (mathConstant2 == 0)
                {
                    Source2Select = "";
                }
                else
                {
                    Source2Select = mathConstant2.ToString() + " " + mathSource2 + " ";
                }
            }


            if (mathSource3 == "No source")
            {
                if (mathConstant3 == 0)
                {
                    Source3Select = "";
                }
                else
                {
                    Source3Select = mathConstant3.ToString() + " ";
                }
            }
            else
            {
                if (mathConstant3 == 1)
                {
                    Source3Select = mathSource3 + " ";
                }
                else if (mathConstant3 == 0)
                {
                    Source3Select = "";
                }
                else
                {
                    Source3Select = mathConstant3.ToString() + " " + mathSource3 + " ";
                }
            }


            if (Source0Select != "")
            {
                // The operator after a row is appended only when that row produced text, so "2
                // D1_A " becomes "2 D1_A + ".
                Opr1 = Source0Select + mathOperation0 + " ";
            }
            else
            {
                Opr1 = "";
            }

            if (Source1Select != "")
            {
                Opr2 = Source1Select + mathOperation1 + " ";
            }
            else
            {
                Opr2 = "";
            }

            if (Source2Select != "")
            {
                Opr3 = Source2Select + mathOperation2 + " ";
            }
            else
            {
                Opr3 = "";
            }

            if (Source3Select != "")
            {
                // Row 3 is the last row, so no operator is appended after it.
                Opr4 = Source3Select;
            }
            else
            {
                Opr4 = "";
            }


            // For example, rows "2 D1_A " and "S1_B " with + and - give "2 D1_A + S1_B - ". The
            // check below removes the final "- ", leaving "2 D1_A + S1_B " with its trailing
            // space.
            OprEqn = Opr1 + Opr2 + Opr3 + Opr4;

            // Only a single trailing operator plus space is removed. An operator left dangling
            // before an empty middle term stays.
            if ((OprEqn.EndsWith("+ ")) | (OprEqn.EndsWith("- ")) | (OprEqn.EndsWith("* ")) | (OprEqn.EndsWith("/ ")) | (OprEqn.EndsWith("^ ")))
            {
                OprEqn = OprEqn.Remove(OprEqn.Length - 2, 2);

            }
        }

        /// <summary>
        /// Reads eight stats-offset doubles, A1–A4 then B1–B4, from bytes 1–64. The offsets are
        /// stored whether or not the record is a SET; JSON is produced only for SET.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_STATS_OFFSET_LOG(M2M2Packet packet)
        {
            JObject jo = null;
            int i = 0;

            int size = 8;
            byte[] _chA1StatsOffset = new byte[size];
            byte[] _chA2StatsOffset = new byte[size];
            byte[] _chA3StatsOffset = new byte[size];
            byte[] _chA4StatsOffset = new byte[size];

            byte[] _chB1StatsOffset = new byte[size];
            byte[] _chB2StatsOffset = new byte[size];
            byte[] _chB3StatsOffset = new byte[size];
            byte[] _chB4StatsOffset = new byte[size];
           

            byte reg_type = packet.Payload[i++];

            Buffer.BlockCopy(packet.Payload, i, _chA1StatsOffset, 0, size); 
            i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chA2StatsOffset, 0, size); 
            i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chA3StatsOffset, 0, size); 
            i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chA4StatsOffset, 0, size); 
            i = i + size;

            Buffer.BlockCopy(packet.Payload, i, _chB1StatsOffset, 0, size); 
            i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chB2StatsOffset, 0, size); 
            i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chB3StatsOffset, 0, size); 
            i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chB4StatsOffset, 0, size); 
            i = i + size;
           

            // The values go into the statics before the SET check and stay until the next such
            // record or ClearQoffsetAverage.
            chA1StatsOffset = Utils.ConvertByteArrayToDouble(_chA1StatsOffset);
            chA2StatsOffset = Utils.ConvertByteArrayToDouble(_chA2StatsOffset);
            chA3StatsOffset = Utils.ConvertByteArrayToDouble(_chA3StatsOffset);
            chA4StatsOffset = Utils.ConvertByteArrayToDouble(_chA4StatsOffset);
            chB1StatsOffset = Utils.ConvertByteArrayToDouble(_chB1StatsOffset);
            chB2StatsOffset = Utils.ConvertByteArrayToDouble(_chB2StatsOffset);
            chB3StatsOffset = Utils.ConvertByteArrayToDouble(_chB3StatsOffset);
            chB4StatsOffset = Utils.ConvertByteArrayToDouble(_chB4StatsOffset);
            

            if (reg_type == (byte)M2MMAILADDR.SET)
            {
                jo = new JObject(new JProperty("StatsOffsetSettings",
                         new JObject(
                             SerializeM2M2Packets.SerializeRawPacket(packet,false),
                             new JProperty("chA1offset", chA1StatsOffset),
                             new JProperty("chA2offset", chA2StatsOffset),
                             new JProperty("chA3offset", chA3StatsOffset),
                             new JProperty("chA4offset", chA4StatsOffset),
                             new JProperty("chB1offset", chB1StatsOffset),
                             new JProperty("chB2offset", chB2StatsOffset),
                             new JProperty("chB3offset", chB3StatsOffset),
                             new JProperty("chB4offset", chB4StatsOffset)
                        )));
            }
            return jo;
        }

        /// <summary>
        /// Same 8-double layout as the stats-offset record, filling the A/B Q-offsets. They are
        /// stored even for non-SET records.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_Q_OFFSET_LOG(M2M2Packet packet)
        {
            JObject jo = null;
            int i = 0;
            int size = 8;
            byte[] _chA1QOffset = new byte[size];
            byte[] _chA2QOffset = new byte[size];
            byte[] _chA3QOffset = new byte[size];
            byte[] _chA4QOffset = new byte[size];

            byte[] _chB1QOffset = new byte[size];
            byte[] _chB2QOffset = new byte[size];
            byte[] _chB3QOffset = new byte[size];
            byte[] _chB4QOffset = new byte[size];
            
            byte reg_type = packet.Payload[i++];

            Buffer.BlockCopy(packet.Payload, i, _chA1QOffset, 0, size); 
            i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chA2QOffset, 0, size); 
            i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chA3QOffset, 0, size); 
            i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chA4QOffset, 0, size); 
            i = i + size;

            Buffer.BlockCopy(packet.Payload, i, _chB1QOffset, 0, size); 
            i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chB2QOffset, 0, size); 
            i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chB3QOffset, 0, size); 
            i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chB4QOffset, 0, size); 
            i = i + size;
            

            chA1QOffset = Utils.ConvertByteArrayToDouble(_chA1QOffset);
            chA2QOffset = Utils.ConvertByteArrayToDouble(_chA2QOffset);
            chA3QOffset = Utils.ConvertByteArrayToDouble(_chA3QOffset);
            chA4QOffset = Utils.ConvertByteArrayToDouble(_chA4QOffset);
            chB1QOffset = Utils.ConvertByteArrayToDouble(_chB1QOffset);
            chB2QOffset = Utils.ConvertByteArrayToDouble(_chB2QOffset);
            chB3QOffset = Utils.ConvertByteArrayToDouble(_chB3QOffset);
            chB4QOffset = Utils.ConvertByteArrayToDouble(_chB4QOffset);
          

            // The JSON reuses the stats-offset key names chA1offset to chB4offset under a
            // different parent key.
            if (reg_type == (byte)M2MMAILADDR.SET)
            {
                jo = new JObject(new JProperty("QOffsetSettings",
                         new JObject(
                             SerializeM2M2Packets.SerializeRawPacket(packet,false),
                             new JProperty("chA1offset", chA1QOffset),
                             new JProperty("chA2offset", chA2QOffset),
                             new JProperty("chA3offset", chA3QOffset),
                             new JProperty("chA4offset", chA4QOffset),
                             new JProperty("chB1offset", chB1QOffset),
                             new JProperty("chB2offset", chB2QOffset),
                             new JProperty("chB3offset", chB3QOffset),
                             new JProperty("chB4offset", chB4QOffset)
                        )));
            }

            return jo;
        }

        /// <summary>
        /// Q-Offset - Json Parse for ADPDCL
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_Q_OFFSET_ADPDCL_LOG(M2M2Packet packet)
        {
            JObject jo = null;
            int i = 0;
            int size = 8;
            // Seventy-two 8-byte buffers, six per slot in the order D1, S1, L1, D2, S2, L2, the
            // same order as MULTISLOT_SOURCE.
            byte[] _chD1_ON_A = new byte[size];
            byte[] _chS1_ON_A = new byte[size];
            byte[] _chL1_ON_A = new byte[size];
            byte[] _chD2_ON_A = new byte[size];
            byte[] _chS2_ON_A = new byte[size];
            byte[] _chL2_ON_A = new byte[size];

            byte[] _chD1_ON_B = new byte[size];
            byte[] _chS1_ON_B = new byte[size];
            byte[] _chL1_ON_B = new byte[size];
            byte[] _chD2_ON_B = new byte[size];
            byte[] _chS2_ON_B = new byte[size];
            byte[] _chL2_ON_B = new byte[size];

            byte[] _chD1_ON_C = new byte[size];
            byte[] _chS1_ON_C = new byte[size];
            byte[] _chL1_ON_C = new byte[size];
            byte[] _chD2_ON_C = new byte[size];
            byte[] _chS2_ON_C = new byte[size];
            byte[] _chL2_ON_C = new byte[size];

            byte[] _chD1_ON_D = new byte[size];
            byte[] _chS1_ON_D = new byte[size];
            byte[] _chL1_ON_D = new byte[size];
            byte[] _chD2_ON_D = new byte[size];
            byte[] _chS2_ON_D = new byte[size];
            byte[] _chL2_ON_D = new byte[size];

            byte[] _chD1_ON_E = new byte[size];
            byte[] _chS1_ON_E = new byte[size];
            byte[] _chL1_ON_E = new byte[size];
            byte[] _chD2_ON_E = new byte[size];
            byte[] _chS2_ON_E = new byte[size];
            byte[] _chL2_ON_E = new byte[size];

            byte[] _chD1_ON_F = new byte[size];
            byte[] _chS1_ON_F = new byte[size];
            byte[] _chL1_ON_F = new byte[size];
            byte[] _chD2_ON_F = new byte[size];
            byte[] _chS2_ON_F = new byte[size];
            byte[] _chL2_ON_F = new byte[size];

            byte[] _chD1_ON_G = new byte[size];
            byte[] _chS1_ON_G = new byte[size];
            byte[] _chL1_ON_G = new byte[size];
            byte[] _chD2_ON_G = new byte[size];
            byte[] _chS2_ON_G = new byte[size];
            byte[] _chL2_ON_G = new byte[size];

            byte[] _chD1_ON_H = new byte[size];
            byte[] _chS1_ON_H = new byte[size];
            byte[] _chL1_ON_H = new byte[size];
            byte[] _chD2_ON_H = new byte[size];
            byte[] _chS2_ON_H = new byte[size];
            byte[] _chL2_ON_H = new byte[size];

            byte[] _chD1_ON_I = new byte[size];
            byte[] _chS1_ON_I = new byte[size];
            byte[] _chL1_ON_I = new byte[size];
            byte[] _chD2_ON_I = new byte[size];
            byte[] _chS2_ON_I = new byte[size];
            byte[] _chL2_ON_I = new byte[size];

            byte[] _chD1_ON_J = new byte[size];
            byte[] _chS1_ON_J = new byte[size];
            byte[] _chL1_ON_J = new byte[size];
            byte[] _chD2_ON_J = new byte[size];
            byte[] _chS2_ON_J = new byte[size];
            byte[] _chL2_ON_J = new byte[size];

            byte[] _chD1_ON_K = new byte[size];
            byte[] _chS1_ON_K = new byte[size];
            byte[] _chL1_ON_K = new byte[size];
            byte[] _chD2_ON_K = new byte[size];
            byte[] _chS2_ON_K = new byte[size];
            byte[] _chL2_ON_K = new byte[size];

            byte[] _chD1_ON_L = new byte[size];
            byte[] _chS1_ON_L = new byte[size];
            byte[] _chL1_ON_L = new byte[size];
            byte[] _chD2_ON_L = new byte[size];
            byte[] _chS2_ON_L = new byte[size];
            byte[] _chL2_ON_L = new byte[size];


            // Byte 0 is the register type. The doubles start at byte 1 and take 48 bytes per slot,
            // so slot A covers 1–48 and slot L ends at 576.
            byte reg_type = packet.Payload[i++];

            Buffer.BlockCopy(packet.Payload, i, _chD1_ON_A, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS1_ON_A, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL1_ON_A, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chD2_ON_A, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS2_ON_A, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL2_ON_A, 0, size); i = i + size;

            // Slot B starts at 49; slot k starts at 1 + 48k.
            Buffer.BlockCopy(packet.Payload, i, _chD1_ON_B, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS1_ON_B, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL1_ON_B, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chD2_ON_B, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS2_ON_B, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL2_ON_B, 0, size); i = i + size;

            Buffer.BlockCopy(packet.Payload, i, _chD1_ON_C, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS1_ON_C, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL1_ON_C, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chD2_ON_C, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS2_ON_C, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL2_ON_C, 0, size); i = i + size;

            Buffer.BlockCopy(packet.Payload, i, _chD1_ON_D, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS1_ON_D, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL1_ON_D, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chD2_ON_D, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS2_ON_D, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL2_ON_D, 0, size); i = i + size;

            Buffer.BlockCopy(packet.Payload, i, _chD1_ON_E, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS1_ON_E, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL1_ON_E, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chD2_ON_E, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS2_ON_E, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL2_ON_E, 0, size); i = i + size;

            Buffer.BlockCopy(packet.Payload, i, _chD1_ON_F, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS1_ON_F, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL1_ON_F, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chD2_ON_F, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS2_ON_F, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL2_ON_F, 0, size); i = i + size;

            Buffer.BlockCopy(packet.Payload, i, _chD1_ON_G, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS1_ON_G, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL1_ON_G, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chD2_ON_G, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS2_ON_G, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL2_ON_G, 0, size); i = i + size;

            Buffer.BlockCopy(packet.Payload, i, _chD1_ON_H, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS1_ON_H, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL1_ON_H, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chD2_ON_H, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS2_ON_H, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL2_ON_H, 0, size); i = i + size;

            Buffer.BlockCopy(packet.Payload, i, _chD1_ON_I, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS1_ON_I, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL1_ON_I, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chD2_ON_I, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS2_ON_I, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL2_ON_I, 0, size); i = i + size;


            Buffer.BlockCopy(packet.Payload, i, _chD1_ON_J, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS1_ON_J, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL1_ON_J, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chD2_ON_J, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS2_ON_J, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL2_ON_J, 0, size); i = i + size;

            Buffer.BlockCopy(packet.Payload, i, _chD1_ON_K, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS1_ON_K, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL1_ON_K, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chD2_ON_K, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS2_ON_K, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL2_ON_K, 0, size); i = i + size;

            // Slot L starts at 529.
            Buffer.BlockCopy(packet.Payload, i, _chD1_ON_L, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS1_ON_L, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL1_ON_L, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chD2_ON_L, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chS2_ON_L, 0, size); i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chL2_ON_L, 0, size); i = i + size;
            

            // All 72 statics are overwritten, even for non-SET records.
            qOffsetD1_A = Utils.ConvertByteArrayToDouble(_chD1_ON_A);
            qOffsetS1_A = Utils.ConvertByteArrayToDouble(_chS1_ON_A);
            qOffsetL1_A = Utils.ConvertByteArrayToDouble(_chL1_ON_A);
            qOffsetD2_A = Utils.ConvertByteArrayToDouble(_chD2_ON_A);
            qOffsetS2_A = Utils.ConvertByteArrayToDouble(_chS2_ON_A);
            qOffsetL2_A = Utils.ConvertByteArrayToDouble(_chL2_ON_A);

            qOffsetD1_B = Utils.ConvertByteArrayToDouble(_chD1_ON_B);
            qOffsetS1_B = Utils.ConvertByteArrayToDouble(_chS1_ON_B);
            qOffsetL1_B = Utils.ConvertByteArrayToDouble(_chL1_ON_B);
            qOffsetD2_B = Utils.ConvertByteArrayToDouble(_chD2_ON_B);
            qOffsetS2_B = Utils.ConvertByteArrayToDouble(_chS2_ON_B);
            qOffsetL2_B = Utils.ConvertByteArrayToDouble(_chL2_ON_B);

            qOffsetD1_C = Utils.ConvertByteArrayToDouble(_chD1_ON_C);
            qOffsetS1_C = Utils.ConvertByteArrayToDouble(_chS1_ON_C);
            qOffsetL1_C = Utils.ConvertByteArrayToDouble(_chL1_ON_C);
            qOffsetD2_C = Utils.ConvertByteArrayToDouble(_chD2_ON_C);
            qOffsetS2_C = Utils.ConvertByteArrayToDouble(_chS2_ON_C);
            qOffsetL2_C = Utils.ConvertByteArrayToDouble(_chL2_ON_C);

            qOffsetD1_D = Utils.ConvertByteArrayToDouble(_chD1_ON_D);
            qOffsetS1_D = Utils.ConvertByteArrayToDouble(_chS1_ON_D);
            qOffsetL1_D = Utils.ConvertByteArrayToDouble(_chL1_ON_D);
            qOffsetD2_D = Utils.ConvertByteArrayToDouble(_chD2_ON_D);
            qOffsetS2_D = Utils.ConvertByteArrayToDouble(_chS2_ON_D);
            qOffsetL2_D = Utils.ConvertByteArrayToDouble(_chL2_ON_D);

            qOffsetD1_E = Utils.ConvertByteArrayToDouble(_chD1_ON_E);
            qOffsetS1_E = Utils.ConvertByteArrayToDouble(_chS1_ON_E);
            qOffsetL1_E = Utils.ConvertByteArrayToDouble(_chL1_ON_E);
            qOffsetD2_E = Utils.ConvertByteArrayToDouble(_chD2_ON_E);
            qOffsetS2_E = Utils.ConvertByteArrayToDouble(_chS2_ON_E);
            qOffsetL2_E = Utils.ConvertByteArrayToDouble(_chL2_ON_E);

            qOffsetD1_F = Utils.ConvertByteArrayToDouble(_chD1_ON_F);
            qOffsetS1_F = Utils.ConvertByteArrayToDouble(_chS1_ON_F);
            qOffsetL1_F = Utils.ConvertByteArrayToDouble(_chL1_ON_F);
            qOffsetD2_F = Utils.ConvertByteArrayToDouble(_chD2_ON_F);
            qOffsetS2_F = Utils.ConvertByteArrayToDouble(_chS2_ON_F);
            qOffsetL2_F = Utils.ConvertByteArrayToDouble(_chL2_ON_F);

            qOffsetD1_G = Utils.ConvertByteArrayToDouble(_chD1_ON_G);
            qOffsetS1_G = Utils.ConvertByteArrayToDouble(_chS1_ON_G);
            qOffsetL1_G = Utils.ConvertByteArrayToDouble(_chL1_ON_G);
            qOffsetD2_G = Utils.ConvertByteArrayToDouble(_chD2_ON_G);
            qOffsetS2_G = Utils.ConvertByteArrayToDouble(_chS2_ON_G);
            qOffsetL2_G = Utils.ConvertByteArrayToDouble(_chL2_ON_G);

            qOffsetD1_H = Utils.ConvertByteArrayToDouble(_chD1_ON_H);
            qOffsetS1_H = Utils.ConvertByteArrayToDouble(_chS1_ON_H);
            qOffsetL1_H = Utils.ConvertByteArrayToDouble(_chL1_ON_H);
            qOffsetD2_H = Utils.ConvertByteArrayToDouble(_chD2_ON_H);
            qOffsetS2_H = Utils.ConvertByteArrayToDouble(_chS2_ON_H);
            qOffsetL2_H = Utils.ConvertByteArrayToDouble(_chL2_ON_H);

            qOffsetD1_I = Utils.ConvertByteArrayToDouble(_chD1_ON_I);
            qOffsetS1_I = Utils.ConvertByteArrayToDouble(_chS1_ON_I);
            qOffsetL1_I = Utils.ConvertByteArrayToDouble(_chL1_ON_I);
            qOffsetD2_I = Utils.ConvertByteArrayToDouble(_chD2_ON_I);
            qOffsetS2_I = Utils.ConvertByteArrayToDouble(_chS2_ON_I);
            qOffsetL2_I = Utils.ConvertByteArrayToDouble(_chL2_ON_I);

            qOffsetD1_J = Utils.ConvertByteArrayToDouble(_chD1_ON_J);
            qOffsetS1_J = Utils.ConvertByteArrayToDouble(_chS1_ON_J);
            qOffsetL1_J = Utils.ConvertByteArrayToDouble(_chL1_ON_J);
            qOffsetD2_J = Utils.ConvertByteArrayToDouble(_chD2_ON_J);
            qOffsetS2_J = Utils.ConvertByteArrayToDouble(_chS2_ON_J);
            qOffsetL2_J = Utils.ConvertByteArrayToDouble(_chL2_ON_J);

            qOffsetD1_K = Utils.ConvertByteArrayToDouble(_chD1_ON_K);
            qOffsetS1_K = Utils.ConvertByteArrayToDouble(_chS1_ON_K);
            qOffsetL1_K = Utils.ConvertByteArrayToDouble(_chL1_ON_K);
            qOffsetD2_K = Utils.ConvertByteArrayToDouble(_chD2_ON_K);
            qOffsetS2_K = Utils.ConvertByteArrayToDouble(_chS2_ON_K);
            qOffsetL2_K = Utils.ConvertByteArrayToDouble(_chL2_ON_K);

            qOffsetD1_L = Utils.ConvertByteArrayToDouble(_chD1_ON_L);
            qOffsetS1_L = Utils.ConvertByteArrayToDouble(_chS1_ON_L);
            qOffsetL1_L = Utils.ConvertByteArrayToDouble(_chL1_ON_L);
            qOffsetD2_L = Utils.ConvertByteArrayToDouble(_chD2_ON_L);
            qOffsetS2_L = Utils.ConvertByteArrayToDouble(_chS2_ON_L);
            qOffsetL2_L = Utils.ConvertByteArrayToDouble(_chL2_ON_L);

            if (reg_type == (byte)M2MMAILADDR.SET)
            {
                // Unlike the A/B Q-offset JSON, no values are listed here, only the raw packet.
                jo = new JObject(new JProperty("QOffsetSettingsADPDCL",
                         new JObject(
                             SerializeM2M2Packets.SerializeRawPacket(packet,false)
                        )));
            }

            return jo;
        }

        /// <summary>
        /// Reads the two gain doubles at bytes 1–16. The JSON always reports EfuseEnabled as 1 for
        /// a SET, whatever the efuse flag is.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_EFUSE_GAIN_LOG(M2M2Packet packet)
        {
            JObject jo = null;
            int i = 0;
            int size = 8;

            byte[] _chA = new byte[size];
            byte[] _chB = new byte[size];
            byte reg_type = packet.Payload[i++];           
            Buffer.BlockCopy(packet.Payload, i, _chA, 0, size);
            i = i + size;
            Buffer.BlockCopy(packet.Payload, i, _chB, 0, size);
            i = i + size;

            // Overwrites the 0 and 1 defaults, even for non-SET records. is_EfuseEnabled comes
            // from the system response flags, not from this record.
            GainCalibration_A = Utils.ConvertByteArrayToDouble(_chA);
            GainCalibration_B = Utils.ConvertByteArrayToDouble(_chB);
            

            if (reg_type == (byte)M2MMAILADDR.SET)
            {
                jo = new JObject(new JProperty("EfuseGainSettings",
                         new JObject(
                             SerializeM2M2Packets.SerializeRawPacket(packet,false),
                             new JProperty("EfuseEnabled", 1),
                             new JProperty("CalibrationGainA", GainCalibration_A),
                             new JProperty("CalibrationGainB", GainCalibration_B)
                        )));
            }
            return jo;
        }

        /// <summary>
        /// Parse sys PM API (Applicable for Bawe, Konark, Coolidge)
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SYS_PM(M2M2Packet packet)
        {
            JObject jo = null;

            // reset 'Q-offset average' for component based architecture

            ClearQoffsetAverage();
            // Re-arms the stream parser's source check and clears its recorded sources and info
            // strings.
            ParseSensorStreamClass.isSourceCheck = true;
            ParseSensorStreamClass.Source1 = 0;
            ParseSensorStreamClass.Source2 = 0;
            ParseSensorStreamClass.Info1 = "";
            ParseSensorStreamClass.Info2 = "";

            // The ECG flag, PPG filter type, math flag and app type are reset before any flag is
            // read, so later records in this log set them fresh.
            ECGLogged = 0;
            filterTypePPG = 0;
            MathLogged = 0;
            // appType is set again by the ADPDCL record or, in this method, by a matching firmware
            // build name.
            appType = 0;
            // Byte 0 selects which kind of response is handled further down.
            byte val = packet.Payload[0];
            isBiQuadInitialized = false;
            isBiQuadInitializedECG = false;
            is_NandLogged = false;
          

            // for combined packet size from TestEVAL    Q-offset Size = 17/15    Q-offset Flag byte 1 =  16/14 
            
            int Qoffset_Enable = 0;
            // All flags start at 0, so a response without trailing flag bytes turns every feature
            // off.
            int mathop_Enable = 0;
            int statoffset_Enable = 0;
            int lit_Enable = 0;
            int multislot = 0;
            int efuse = 0;
            int combine_adxl = 0;

            // The flags are read from the end of Payload. Length is reduced by one, so the later
            // comparisons against 17/18 add the 1 back, and the firmware branch below sees the
            // reduced length.
            if (qOffsetLength.Contains(packet.Length))
            {
                packet.Length = packet.Length - 1;
                Qoffset_Enable = packet.Payload.Last();                                     // Qoffsetflag- 0/1
                // Counting from the end: the last byte is the Q-offset flag, and the math, stats
                // and LIT flags sit at −2, −3 and −4.
                mathop_Enable = packet.Payload[Enumerable.Count(packet.Payload) - 2];        // mathop flag - 0/1 
                statoffset_Enable = packet.Payload[Enumerable.Count(packet.Payload) - 3];    // statoffset flag 0/1 
                lit_Enable = packet.Payload[Enumerable.Count(packet.Payload) - 4];          // Fat point flag- 0/1;


                // Lengths 15 and 16 carry only the four basic flags. Length 17 adds multislot and
                // efuse at −5 and −6, and length 18 also adds combined ADXL at −7.
                if (packet.Length + 1 == 17)
                {
                    multislot = packet.Payload[Enumerable.Count(packet.Payload) - 5];
                    efuse = packet.Payload[Enumerable.Count(packet.Payload) - 6];
                }
                else if (packet.Length + 1 == 18)
                {
                    multislot = packet.Payload[Enumerable.Count(packet.Payload) - 5];
                    efuse = packet.Payload[Enumerable.Count(packet.Payload) - 6];
                    combine_adxl = packet.Payload[Enumerable.Count(packet.Payload) - 7];
                }
            }

            // A 12-byte response carries only the Q-offset flag in its last byte.
            if (packet.Length == 12)
            {
                // Length 12 is not in qOffsetLength, so this check and the one above never both
                // apply.
                packet.Length = packet.Length - 1;
                Qoffset_Enable = packet.Payload.Last();                          // Qoffsetflag
            }            

            // Only a value of exactly 1 enables a feature; any other byte value leaves it off.
            if (Qoffset_Enable == 1)
            {
                is_QoffsetEnabled = true;
            }
            else
            {
                is_QoffsetEnabled = false;
            }

            if (mathop_Enable == 1)
            {
                is_MathOpEnabled = true;
            }
            else
            {
                is_MathOpEnabled = false;
            }
            if (statoffset_Enable == 1)
            {
                is_StatsOffsetEnabled = true;
            }
            else
            {
                is_StatsOffsetEnabled = false;
            }

            if (lit_Enable == 1)
            {
                is_LitSupported = true;
            }
            else
            {
                is_LitSupported = false;
            }
            if (multislot == 1)
            {
                // The multislot view decides which layout the math CSV writer uses.
                is_MultislotView = true;
            }
            else
            {
                is_MultislotView = false;
            }

            if (efuse == 1)
            {
                // With efuse on, the single-slot math CSV gets the Opr_Calib column.
                is_EfuseEnabled = true;
            }
            else
            {
                is_EfuseEnabled = false;
            }

            // The combined-ADXL flag is changed only by a firmware-version response. Other
            // responses keep its previous value.
            if (val == (byte)PM_SYSTEM.FIRMWAREVERSION) // 89
            {
                if (combine_adxl == 1)
                {
                    is_CombineADXL = true;
                }
                else
                {
                    is_CombineADXL = false;
                }
            }


            #region rev firm

            if (val == (byte)PM_SYSTEM.DATETIME) // 83
            {
                // The serializer's result decides both the JSON and the timestamp-invalid flag.
                JProperty x = SerializeM2M2Packets.SerializeDateTimeInfo(packet);
                if (x != null)
                {
                    M2M2Packet.isTimestampInvalid = false;
                    jo = new JObject(
                              new JProperty("PMSystem",
                                    new JObject(
                                        SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                        x
                              )));
                }
                else
                {
                    jo = null;
                    M2M2Packet.isTimestampInvalid = true;
                }
            }
            else if (val == (byte)PM_SYSTEM.GETBOARDINFO) // 75
            {
                // The six MAC bytes at payload 4–9 are shown as dash-separated hex pairs, for
                // example "00-1A-2B-3C-4D-5E".
                byte[] _macAddress = new byte[6];
                Array.Copy(packet.Payload, 4, _macAddress, 0, 6);

                // A capacity of 18 covers twelve hex digits and up to six separators; five
                // separators are used.
                StringBuilder hex = new StringBuilder(_macAddress.Length * 2 + _macAddress.Length);
                for (int m = 0; m < _macAddress.Length; m++)
                {
                    hex.AppendFormat("{0:X2}", _macAddress[m]);
                    if (m != _macAddress.Length - 1)
                        hex.Append("-");
                }
                string mac_address = hex.ToString();

                // Two-byte values at 18–19 and 20–21, reported in hex with a 0x prefix, so 258
                // becomes "0x102".
                int hardwareversion = Utils.Assemble_int(packet.Payload[18], packet.Payload[19]);
                int bomversion = Utils.Assemble_int(packet.Payload[20], packet.Payload[21]);
                // The batch is the single byte 22, reported in decimal.
                int batchnumber = Utils.Assemble_int(packet.Payload[22]);
                WatchType = Utils.Assemble_int(packet.Payload[27]);

                string WatchType_str = "UNKNOWN";
                // This switch lists two more watch types than the PS parser's switch.
                switch (WatchType)
                {
                    case (byte)WATCH_TYPE.WATCH_TYPE_HC_WATCH:
                        WatchType_str = "ADPD107 HC watch";
                        break;
                    case (byte)WATCH_TYPE.WATCH_TYPE_HC_CHEST:
                        WatchType_str = "ADPD107 HC Chest Strap";
                        break;
                    case (byte)WATCH_TYPE.WATCH_TYPE_ADPD185_HC_WATCH:
                        WatchType_str = "ADPD185 HC watch";
                        break;
                    case (byte)WATCH_TYPE.WATCH_TYPE_ADPD188_HC_WATCH:
                        WatchType_str = "ADPD188 HC watch";
                        break;
                    case (byte)WATCH_TYPE.WATCH_TYPE_STUDY_WATCH:
                        WatchType_str = "STUDY WATCH";
                        break;
                    case (byte)WATCH_TYPE.WATCH_TYPE_VSM_WATCH:
                        WatchType_str = "VSM WATCH";
                        break;
                    // Any watch type not listed is reported as "STUDYWATCH 4.5" here, while the PS
                    // board-info parser reports "UNKNOWN".
                    default:
                        WatchType_str = "STUDYWATCH 4.5";
                        break;
                }

                jo = new JObject(
                            new JProperty("PSBoardInfo",
                                  new JObject(
                                      SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                      new JProperty("Watch_Type", WatchType_str),
                                      new JProperty("mac_address", mac_address),
                                      new JProperty("hardware", "0x" + hardwareversion.ToString("X")),
                                      new JProperty("bom", "0x" + bomversion.ToString("X")),
                                      new JProperty("batch", batchnumber)
                  )));
            }
            else if (val == (byte)PM_SYSTEM.FIRMWAREVERSION) // 89
            {
                // The firmware response reports the four basic flags, not the multislot, efuse or
                // combined ADXL flags.
                jo = new JObject(
                              new JProperty("PMSystem",
                                    new JObject(
                                        SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                        SerializeM2M2Packets.SerializeMcuInfo(packet),
                                        new JProperty("QoffsetStatus", Qoffset_Enable),
                                        new JProperty("MathOpStatus", mathop_Enable),
                                        new JProperty("StatsOffsetStatus", statoffset_Enable),
                                        new JProperty("LitStatus", lit_Enable)
                              )));
            }
            else
            {
                // FIRMWARE VERSION 
                // Firmware version not in Question mark symbols.  Perseus firmware version only.
                // The added reserved field at the end causes shifts in the build-type specific variables and hence the length fields.
                if (packet.Length == firmwareVersionLength_Old) // 66
                {
                    watchString_Index = 8;
                    buildString_Index = 18;
                    watchString_Length = 10;
                    buildString_Length = 40;
                }
                else
                {
                    // Any other length reads 13 bytes at 8 for the watch name and 43 bytes at 21
                    // for the build string.
                    watchString_Index = 8;
                    buildString_Index = 21;
                    watchString_Length = 13;
                    buildString_Length = 43;
                }

                // FIRMWARE VERSION RESPONSE DATA PACKET :        
                // ------------------------
                //
                // | Byte   | API Status | Major | Minor | Patch |                  Watch             |      Build                |
                // |  Index |     (1)    |  (2)  |  (3)  |  (4)  |<----------------(6)--------------->|<--------------(39)------->|
                // ======================================================================================================================
                // |  0     |   0xA0     |  V1   |  V2   |  V3   | NULL | Watch | Undefined | NULL | 00 | Buildversion | " " | multiple | NULL | 00 |
                // ======================================================================================================================        
                //         
                int firmware_major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
                // Major, minor and patch are two-byte values at 2–3, 4–5 and 6–7.
                int firmware_minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
                int firmware_patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
                // The watch field becomes the build name and the build field becomes the version;
                // the JSON joins them as the version followed by the name.
                string firmware_buildname = Utils.Cstr_to_string(packet.Payload, watchString_Index, watchString_Length, (int)Parse_Type.ENCODING);
                string firmware_version = Utils.Cstr_to_string(packet.Payload, buildString_Index, buildString_Length, (int)Parse_Type.ENCODING);

                // Reaching this branch marks the log as coming from NAND storage. Every system
                // response clears the flag first.
                is_NandLogged = true;

                // Matching either name switches the app type to PERSEUS. This affects timestamp
                // and filter setup in later parses.
                if (firmware_buildname.Contains("Perseus") || firmware_buildname.Contains("SpO2"))
                {
                    appType = PERSEUS;
                }

                jo = new JObject(
                          new JProperty("PMFirmwareVersion",
                                new JObject(
                                    SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                    new JProperty("major", firmware_major),
                                    new JProperty("minor", firmware_minor),
                                    new JProperty("patch", firmware_patch),
                                    new JProperty("buildversion", firmware_version + firmware_buildname)  // swapped to display in evaltool
                                
                    )));
            }

            #endregion

            // Null is returned only by the DATETIME branch when serialization fails; every other
            // branch builds JSON.
            return jo;
        }

        /// <summary>
        /// Dispatches sensor-hub info on the command byte. Versions are single bytes at 2–4
        /// followed by a 10-byte SHA string. The config dumps keep the whole payload as
        /// dash-separated hex. Unknown commands return null.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SH_INFO(M2M2Packet packet)
        {
            JObject jo = null;
            int i = 0;
            byte val = packet.Payload[i++];

            // Local command codes compared against byte 0.
            byte GETSHECGFWVER = 95;  //0x5F
            byte GETSHECGALGOVER = 121;  //0x79 
            byte GETSHMAX86178DCFG = 151;  //0x97 
            byte GETSHADXL367DCFG = 153;  //0x99 
            byte GETWASLOGCFG = 19;  //0x13 

            if (val == GETSHECGFWVER)
            {
                int major = Utils.Assemble_int(packet.Payload[2]);
                int minor = Utils.Assemble_int(packet.Payload[3]);
                int patch = Utils.Assemble_int(packet.Payload[4]);

                // The SHA field is 10 bytes starting at 5, decoded with the same C-string helper
                // as the firmware names.
                string sha = Utils.Cstr_to_string(packet.Payload, 5, 10, (int)Parse_Type.ENCODING);

                // An empty SHA is reported as "0" so the field always holds a value.
                if (sha == "" || sha == null)
                {
                    sha = "0";
                }

                jo = new JObject(
                              new JProperty("Firmware_Version",
                                    new JObject(
                                        SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                        new JProperty("major", major),
                                        new JProperty("minor", minor),
                                        new JProperty("patch", patch),
                                        new JProperty("sha", sha)
                              )));
            }
            else if (val == GETSHECGALGOVER)
            {
                int major = Utils.Assemble_int(packet.Payload[2]);
                int minor = Utils.Assemble_int(packet.Payload[3]);
                int patch = Utils.Assemble_int(packet.Payload[4]);

                string sha = Utils.Cstr_to_string(packet.Payload, 5, 10, (int)Parse_Type.ENCODING);

                if (sha == "" || sha == null)
                {
                    sha = "0";
                }

                jo = new JObject(
                              new JProperty("Algo_Version",
                                    new JObject(
                                        SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                        new JProperty("major", major),
                                        new JProperty("minor", minor),
                                        new JProperty("patch", patch),
                                        new JProperty("sha", sha)
                              )));
            }
            else if (val == GETSHMAX86178DCFG)
            {
                // num_ops and num_tx_pkts are bytes 2 and 3. DCFGData repeats the whole payload,
                // those two bytes included.
                int num_ops = ((int)packet.Payload[2]);
                int num_tx_pkts = ((int)packet.Payload[3]);
                // BitConverter.ToString gives dash-separated hex pairs such as "01-02-0A".
                string DCFGData = BitConverter.ToString(packet.Payload);

                jo = new JObject(
                              new JProperty("MAX86178_DCFG",
                                    new JObject(
                                        SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                        new JProperty("DCFG_Info",
                                            new JObject(
                                                new JProperty("num_ops", num_ops),
                                                new JProperty("num_tx_pkts", num_tx_pkts),
                                                new JProperty("DCFGData", DCFGData)
                                    )))));
            }
            else if (val == GETSHADXL367DCFG)
            {
                int num_ops = ((int)packet.Payload[2]);
                int num_tx_pkts = ((int)packet.Payload[3]);
                string DCFGData = BitConverter.ToString(packet.Payload);

                jo = new JObject(
                              new JProperty("ADXL367_DCFG",
                                    new JObject(
                                        SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                        new JProperty("DCFG_Info",
                                            new JObject(
                                                new JProperty("num_ops", num_ops),
                                                new JProperty("num_tx_pkts", num_tx_pkts),
                                                new JProperty("DCFGData", DCFGData)
                                    )))));
            }
            else if (val == GETWASLOGCFG)
            {
                int num_ops = ((int)packet.Payload[2]);
                int num_tx_pkts = ((int)packet.Payload[3]);
                // The LCFG form adds a device ID from byte 4.
                int DeviceId = ((int)packet.Payload[4]);
                string LCFGData = BitConverter.ToString(packet.Payload);

                jo = new JObject(
                               new JProperty("WAS_LCFG",
                                     new JObject(
                                         SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                         new JProperty("LCFG_Info",
                                             new JObject(
                                                 new JProperty("num_ops", num_ops),
                                                 new JProperty("num_tx_pkts", num_tx_pkts),
                                                 new JProperty("deviceid", DeviceId),
                                                 new JProperty("LCFGData", LCFGData)
                                 )))));
            }

            return jo;
        }

        /// <summary>
        /// Raw config dump: the size comes from byte 2 and the full payload is kept as hex. The
        /// JSON key is prefixed with sensorType.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_DCFG(M2M2Packet packet, string sensorType)
        {
            // size is read from byte 2 and only reported; the hex dump is not trimmed to that
            // size.
            int size = ((int)packet.Payload[2]);
            string DCFGData = BitConverter.ToString(packet.Payload);

            // For example, sensorType "X" gives the key "XDCFG".
            JObject jo = new JObject(
                                    new JProperty(sensorType + "DCFG",
                                        new JObject(
                                            SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                            new JProperty("DCFGInfo",
                                                new JObject(
                                                    new JProperty("size", size),
                                                    new JProperty("dcfgdata", DCFGData)
                                        )))));
            return jo;
        }

        /// <summary>
        /// Same shape as the DCFG dump: byte 2 as the size and the full payload as hex, under the
        /// key sensorType + "GETSLOT".
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_ADPD_GETSLOT(M2M2Packet packet, string sensorType)
        {
            int size = ((int)packet.Payload[2]);
            string DCFGData = BitConverter.ToString(packet.Payload);

            JObject jo = new JObject(
                              new JProperty(sensorType + "GETSLOT",
                                    new JObject(
                                        SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                        new JProperty("SlotInfo",
                                            new JObject(
                                                new JProperty("size", size),
                                                new JProperty("slotInfo", DCFGData)
                                    )))));
            return jo;
        }

        /// <summary>
        /// Same as the DCFG dump, with the keys LCFG, LCFGInfo and Lcfgdata; the size comes from
        /// byte 2.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SENSOR_LCFG(M2M2Packet packet, string sensorType)
        {
            int size = ((int)packet.Payload[2]);
            string DCFGData = BitConverter.ToString(packet.Payload);

            JObject jo = new JObject(
                                   new JProperty(sensorType + "LCFG",
                                         new JObject(
                                             SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                             new JProperty("LCFGInfo",
                                                 new JObject(
                                                     new JProperty("size", size),
                                                     new JProperty("Lcfgdata", DCFGData)
                                     )))));

            return jo;
        }

        /// <summary>
        /// Resets the feature flags, app type and CTR status, then parses either board info or a
        /// firmware version. Unlike the PM parser, it reads no trailing flag bytes.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SYS_PS(M2M2Packet packet)
        {
            JObject jo = null;
            byte val = packet.Payload[0];

            // Unlike the PM parser, this leaves the Q-offset averages and the multislot and efuse
            // flags alone, but it clears isFilteredSamples and unit conversion.
            isFilteredSamples = false;
            is_QoffsetEnabled = false;
            is_MathOpEnabled = false;
            is_StatsOffsetEnabled = false;
            is_UnitConversionEnabled = false;
            is_LitSupported = false;
            appType = 0;
            // CtrStatus lives in CommonLogSystem and is cleared here.
            CommonLogSystem.CtrStatus = 0;

            if (val == (byte)PS_SYSTEM.GETBOARDINFO)
            {
                // Only three MAC bytes (7–9) are used, shown as hex with the "ADIVSM_" prefix, for
                // example "ADIVSM_3C4D5E".
                byte[] _macAddress = new byte[3];
                // Bytes 7–9, the last three bytes of the six-byte range 4–9 that the PM parser
                // reads.
                Array.Copy(packet.Payload, 7, _macAddress, 0, 3);

                StringBuilder hex = new StringBuilder(_macAddress.Length * 2);
                foreach (byte t in _macAddress)
                {
                    hex.AppendFormat("{0:X2}", t);
                }
                string mac_address = hex.ToString();
                mac_address = "ADIVSM_" + mac_address;

                int hardwareversion = Utils.Assemble_int(packet.Payload[18], packet.Payload[19]);
                int bomversion = Utils.Assemble_int(packet.Payload[20], packet.Payload[21]);
                int batchnumber = Utils.Assemble_int(packet.Payload[22]);
                WatchType = Utils.Assemble_int(packet.Payload[27]);

                string WatchType_str = "UNKNOWN";
                switch (WatchType)
                {
                    case (byte)WATCH_TYPE.WATCH_TYPE_HC_WATCH:
                        WatchType_str = "ADPD107 HC watch";
                        break;
                    case (byte)WATCH_TYPE.WATCH_TYPE_HC_CHEST:
                        WatchType_str = "ADPD107 HC Chest Strap";
                        break;
                    case (byte)WATCH_TYPE.WATCH_TYPE_ADPD185_HC_WATCH:
                        WatchType_str = "ADPD185 HC watch";
                        break;
                    case (byte)WATCH_TYPE.WATCH_TYPE_ADPD188_HC_WATCH:
                        WatchType_str = "ADPD188 HC watch";
                        break;
                    default:
                        WatchType_str = "UNKNOWN";
                        break;
                }

                jo = new JObject(
                            new JProperty("PSBoardInfo",
                                  new JObject(
                                      SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                      new JProperty("Watch_Type", WatchType_str),
                                      new JProperty("mac_address", mac_address),
                                      new JProperty("hardware", "0x" + hardwareversion.ToString("X")),
                                      new JProperty("bom", "0x" + bomversion.ToString("X")),
                                      new JProperty("patch", batchnumber)
                  )));
            }
            else
            {
                // FIRMWARE VERSION 
                // Firmware version not in Question mark symbols.  Perseus firmware version only.
                // The added reserved field at the end causes shifts in the build-type specific variables and hence the length fields.
                if (packet.Length == firmwareVersionLength_Old) // 66
                {
                    watchString_Index = 8;
                    buildString_Index = 18;
                    watchString_Length = 10;
                    buildString_Length = 40;
                }
                else
                {
                    watchString_Index = 8;
                    buildString_Index = 21;
                    watchString_Length = 13;
                    buildString_Length = 43;
                }

                int firmware_major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
                int firmware_minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
                int firmware_patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
                string firmware_buildname = Utils.Cstr_to_string(packet.Payload, watchString_Index, watchString_Length, (int)Parse_Type.ENCODING);
                string firmware_version = Utils.Cstr_to_string(packet.Payload, buildString_Index, buildString_Length, (int)Parse_Type.ENCODING);

                // Same fields as the PM firmware response, under the key PSFirmwareVersion, but
                // without setting is_NandLogged or appType.
                jo = new JObject(
                          new JProperty("PSFirmwareVersion",
                                new JObject(
                                    SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                    new JProperty("major", firmware_major),
                                    new JProperty("minor", firmware_minor),
                                    new JProperty("patch", firmware_patch),
                                    new JProperty("buildversion", firmware_version + firmware_buildname)  // swapped to display in evaltool
                                
                    )));
            }
            return jo;
        }

        /// <summary>
        /// Algorithm version records use the same layout as the firmware version, switching on
        /// length 66. The layout offsets are shared statics, so parsing one record changes them for
        /// the next.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_PPG_ALGO(M2M2Packet packet)
        {
            #region    // distiguishing old vs new firmware
            // firmware version not in question mark symbols.  Perseus firmware version only.
            // the added reserved field at the end causes shifts in the build-type specific variables and hence the length fields.
            if (packet.Length == firmwareVersionLength_Old) // 66
            {
                watchString_Index = 8;
                buildString_Index = 18;
                watchString_Length = 10;
                buildString_Length = 40;
            }
            else
            {
                watchString_Index = 8;
                buildString_Index = 21;
                watchString_Length = 13;
                buildString_Length = 43;
            }
            #endregion

            // The version numbers are read the same way as in the firmware responses.
            int firmware_major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            int firmware_minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            int firmware_patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string firmware_buildname = Utils.Cstr_to_string(packet.Payload, watchString_Index, watchString_Length, (int)Parse_Type.ENCODING);
            string firmware_version = Utils.Cstr_to_string(packet.Payload, buildString_Index, buildString_Length, (int)Parse_Type.ENCODING);

            // Never returns null, because the record's register type is not checked.
            return new JObject(
                      new JProperty("PPGAlgoVersion",
                            new JObject(
                                SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                new JProperty("major", firmware_major),
                                new JProperty("minor", firmware_minor),
                                new JProperty("patch", firmware_patch),
                                new JProperty("buildversion", firmware_version + firmware_buildname)  // swapped to display in evaltool
                            
                )));
        }

        /// <summary>
        /// Same layout and reading as the PPG algorithm version; only the JSON key, ECGAlgoVersion,
        /// differs. It also rewrites the shared layout offsets.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_ECG_ALGO(M2M2Packet packet)
        {
            #region    // distiguishing old vs new firmware
            // firmware version not in question mark symbols.  Perseus firmware version only.
            // the added reserved field at the end causes shifts in the build-type specific variables and hence the length fields.
            if (packet.Length == firmwareVersionLength_Old) // 66
            {
                watchString_Index = 8;
                buildString_Index = 18;
                watchString_Length = 10;
                buildString_Length = 40;
            }
            else
            {
                watchString_Index = 8;
                buildString_Index = 21;
                watchString_Length = 13;
                buildString_Length = 43;
            }
            #endregion

            int firmware_major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            int firmware_minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            int firmware_patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string firmware_buildname = Utils.Cstr_to_string(packet.Payload, watchString_Index, watchString_Length, (int)Parse_Type.ENCODING);
            string firmware_version = Utils.Cstr_to_string(packet.Payload, buildString_Index, buildString_Length, (int)Parse_Type.ENCODING);

            return new JObject(
                      new JProperty("ECGAlgoVersion",
                            new JObject(
                                SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                new JProperty("major", firmware_major),
                                new JProperty("minor", firmware_minor),
                                new JProperty("patch", firmware_patch),
                                new JProperty("buildversion", firmware_version + firmware_buildname)  // swapped to display in evaltool
                            
                )));
        }

        /// <summary>
        /// Same layout and reading as the PPG algorithm version; only the JSON key,
        /// PedoAlgoVersion, differs. It also rewrites the shared layout offsets.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_PEDO_ALGO(M2M2Packet packet)
        {
            #region    // distiguishing old vs new firmware
            // firmware version not in question mark symbols.  Perseus firmware version only.
            // the added reserved field at the end causes shifts in the build-type specific variables and hence the length fields.
            if (packet.Length == firmwareVersionLength_Old) // 66
            {
                watchString_Index = 8;
                buildString_Index = 18;
                watchString_Length = 10;
                buildString_Length = 40;
            }
            else
            {
                watchString_Index = 8;
                buildString_Index = 21;
                watchString_Length = 13;
                buildString_Length = 43;
            }
            #endregion

            int firmware_major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            int firmware_minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            int firmware_patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string firmware_buildname = Utils.Cstr_to_string(packet.Payload, watchString_Index, watchString_Length, (int)Parse_Type.ENCODING);
            string firmware_version = Utils.Cstr_to_string(packet.Payload, buildString_Index, buildString_Length, (int)Parse_Type.ENCODING);

            return new JObject(
                      new JProperty("PedoAlgoVersion",
                            new JObject(
                                SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                new JProperty("major", firmware_major),
                                new JProperty("minor", firmware_minor),
                                new JProperty("patch", firmware_patch),
                                new JProperty("buildversion", firmware_version + firmware_buildname)  // swapped to display in evaltool
                            
                )));
        }

        /// <summary>
        /// Same layout and reading as the PPG algorithm version; only the JSON key, SQIAlgoVersion,
        /// differs. It also rewrites the shared layout offsets.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SQI_ALGO(M2M2Packet packet)
        {
            #region    // distiguishing old vs new firmware
            // firmware version not in question mark symbols.  Perseus firmware version only.
            // the added reserved field at the end causes shifts in the build-type specific variables and hence the length fields.
            if (packet.Length == firmwareVersionLength_Old) // 66
            {
                watchString_Index = 8;
                buildString_Index = 18;
                watchString_Length = 10;
                buildString_Length = 40;
            }
            else
            {
                watchString_Index = 8;
                buildString_Index = 21;
                watchString_Length = 13;
                buildString_Length = 43;
            }
            #endregion

            int firmware_major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            int firmware_minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            int firmware_patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string firmware_buildname = Utils.Cstr_to_string(packet.Payload, watchString_Index, watchString_Length, (int)Parse_Type.ENCODING);
            string firmware_version = Utils.Cstr_to_string(packet.Payload, buildString_Index, buildString_Length, (int)Parse_Type.ENCODING);

            return new JObject(
                      new JProperty("SQIAlgoVersion",
                            new JObject(
                                SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                new JProperty("major", firmware_major),
                                new JProperty("minor", firmware_minor),
                                new JProperty("patch", firmware_patch),
                                new JProperty("buildversion", firmware_version + firmware_buildname)  // swapped to display in evaltool
                            
                )));
        }

        /// <summary>
        /// Same layout and reading as the PPG algorithm version; only the JSON key, MDAlgoVersion,
        /// differs. It also rewrites the shared layout offsets.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_MD_ALGO(M2M2Packet packet)
        {
            #region    // distiguishing old vs new firmware
            // firmware version not in question mark symbols.  Perseus firmware version only.
            // the added reserved field at the end causes shifts in the build-type specific variables and hence the length fields.
            if (packet.Length == firmwareVersionLength_Old) // 66
            {
                watchString_Index = 8;
                buildString_Index = 18;
                watchString_Length = 10;
                buildString_Length = 40;
            }
            else
            {
                watchString_Index = 8;
                buildString_Index = 21;
                watchString_Length = 13;
                buildString_Length = 43;
            }
            #endregion

            int firmware_major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            int firmware_minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            int firmware_patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string firmware_buildname = Utils.Cstr_to_string(packet.Payload, watchString_Index, watchString_Length, (int)Parse_Type.ENCODING);
            string firmware_version = Utils.Cstr_to_string(packet.Payload, buildString_Index, buildString_Length, (int)Parse_Type.ENCODING);

            return new JObject(
                      new JProperty("MDAlgoVersion",
                            new JObject(
                                SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                new JProperty("major", firmware_major),
                                new JProperty("minor", firmware_minor),
                                new JProperty("patch", firmware_patch),
                                new JProperty("buildversion", firmware_version + firmware_buildname)  // swapped to display in evaltool
                            
                )));
        }

        /// <summary>
        /// Same layout and reading as the PPG algorithm version; only the JSON key,
        /// SWO2AlgoVersion, differs. It also rewrites the shared layout offsets.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_SWO2_ALGO(M2M2Packet packet)
        {
            #region    // distiguishing old vs new firmware
            // firmware version not in question mark symbols.  Perseus firmware version only.
            // the added reserved field at the end causes shifts in the build-type specific variables and hence the length fields.
            if (packet.Length == firmwareVersionLength_Old) // 66
            {
                watchString_Index = 8;
                buildString_Index = 18;
                watchString_Length = 10;
                buildString_Length = 40;
            }
            else
            {
                watchString_Index = 8;
                buildString_Index = 21;
                watchString_Length = 13;
                buildString_Length = 43;
            }
            #endregion

            int firmware_major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            int firmware_minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            int firmware_patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string firmware_buildname = Utils.Cstr_to_string(packet.Payload, watchString_Index, watchString_Length, (int)Parse_Type.ENCODING);
            string firmware_version = Utils.Cstr_to_string(packet.Payload, buildString_Index, buildString_Length, (int)Parse_Type.ENCODING);

            return new JObject(
                      new JProperty("SWO2AlgoVersion",
                            new JObject(
                                SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                new JProperty("major", firmware_major),
                                new JProperty("minor", firmware_minor),
                                new JProperty("patch", firmware_patch),
                                new JProperty("buildversion", firmware_version + firmware_buildname)  // swapped to display in evaltool
                            
                )));
        }

        /// <summary>
        /// Same layout and reading as the PPG algorithm version; only the JSON key, RRAlgoVersion,
        /// differs. It also rewrites the shared layout offsets.
        /// </summary>
        internal static JObject Parse_RALDAREN_MAIL_ADDR_RR_ALGO(M2M2Packet packet)
        {
            #region    // distiguishing old vs new firmware
            // firmware version not in question mark symbols.  Perseus firmware version only.
            // the added reserved field at the end causes shifts in the build-type specific variables and hence the length fields.
            if (packet.Length == firmwareVersionLength_Old) // 66
            {
                watchString_Index = 8;
                buildString_Index = 18;
                watchString_Length = 10;
                buildString_Length = 40;
            }
            else
            {
                watchString_Index = 8;
                buildString_Index = 21;
                watchString_Length = 13;
                buildString_Length = 43;
            }
            #endregion

            int firmware_major = Utils.Assemble_int(packet.Payload[2], packet.Payload[3]);
            int firmware_minor = Utils.Assemble_int(packet.Payload[4], packet.Payload[5]);
            int firmware_patch = Utils.Assemble_int(packet.Payload[6], packet.Payload[7]);
            string firmware_buildname = Utils.Cstr_to_string(packet.Payload, watchString_Index, watchString_Length, (int)Parse_Type.ENCODING);
            string firmware_version = Utils.Cstr_to_string(packet.Payload, buildString_Index, buildString_Length, (int)Parse_Type.ENCODING);

            return new JObject(
                      new JProperty("RRAlgoVersion",
                            new JObject(
                                SerializeM2M2Packets.SerializeRawPacket(packet,false),
                                new JProperty("major", firmware_major),
                                new JProperty("minor", firmware_minor),
                                new JProperty("patch", firmware_patch),
                                new JProperty("buildversion", firmware_version + firmware_buildname)  // swapped to display in evaltool
                            
                )));
        }


        #endregion
    }
}
