using System.IO;
using System.Linq;

namespace LogHandlerSpO2
{
    /// <summary>
    /// Shared pieces of the CSV writers: the row format strings, the CSV file of each stream and
    /// the register addresses the configuration tables look for.
    /// </summary>
    public static class Common_Packetstructer
    {
        /// <summary>
        /// CommonLogSystem.SepatorType values: 0 writes commas, 1 semicolons.
        /// </summary>
        public enum SeperatorType
        {
            Comma = 0,
            Semicolon = 1
        }

        /// <summary>
        /// formatArg_N is a row of N + 1 values, "{0},{1},...,{N}", with the separator chosen by
        /// CommonLogSystem.SepatorType at the time the row is written.
        /// </summary>
        static string FormatArg(int lastIndex)
        {
            string separator = CommonLogSystem.SepatorType == (int)SeperatorType.Semicolon ? ";" : ",";
            return string.Join(separator, Enumerable.Range(0, lastIndex + 1).Select(i => "{" + i + "}"));
        }

        public static string formatArg_0 { get { return FormatArg(0); } }
        public static string formatArg_1 { get { return FormatArg(1); } }
        public static string formatArg_2 { get { return FormatArg(2); } }
        public static string formatArg_3 { get { return FormatArg(3); } }
        public static string formatArg_4 { get { return FormatArg(4); } }
        public static string formatArg_5 { get { return FormatArg(5); } }
        public static string formatArg_6 { get { return FormatArg(6); } }
        public static string formatArg_7 { get { return FormatArg(7); } }
        public static string formatArg_8 { get { return FormatArg(8); } }
        public static string formatArg_9 { get { return FormatArg(9); } }
        public static string formatArg_10 { get { return FormatArg(10); } }
        public static string formatArg_11 { get { return FormatArg(11); } }
        public static string formatArg_12 { get { return FormatArg(12); } }
        public static string formatArg_13 { get { return FormatArg(13); } }
        public static string formatArg_14 { get { return FormatArg(14); } }
        public static string formatArg_15 { get { return FormatArg(15); } }
        public static string formatArg_16 { get { return FormatArg(16); } }
        public static string formatArg_17 { get { return FormatArg(17); } }
        public static string formatArg_18 { get { return FormatArg(18); } }
        public static string formatArg_19 { get { return FormatArg(19); } }
        public static string formatArg_20 { get { return FormatArg(20); } }
        public static string formatArg_62 { get { return FormatArg(62); } }

        /// <summary>
        /// Opens (and replaces) the CSV file of one stream: the output prefix followed by the
        /// packet name, e.g. "C:\logs\CSV\run1_" and "ADXLAppStream" give run1_ADXLAppStream.csv.
        /// </summary>
        public static StreamWriter GetFileStreamObject(string output_csv_path, string packetName)
        {
            return new StreamWriter(output_csv_path + packetName + ".csv", false);
        }

        /// <summary>
        /// Time in ticks since the previous sample: the difference the caller worked out, or null
        /// when either value is missing or the timestamp went backwards.
        /// </summary>
        public static double? TickCalculation(double? timestamp, double? tsDiff)
        {
            if (timestamp == null || tsDiff == null || tsDiff < 0)
                return null;
            return tsDiff;
        }

        /// <summary>
        /// One output CSV file of a stream.
        /// </summary>
        public class PacketInformation
        {
            public StreamWriter FileCsvWrite { get; set; }
        }

        /// <summary>
        /// The "RawPacket" object that SerializeRawPacket writes in front of a stream packet.
        /// </summary>
        public class RawPacket
        {
            public string Src { get; set; }
            public string Dst { get; set; }
            public string Len { get; set; }
            public string Chksum { get; set; }
            public string Payload { get; set; }
        }

        /// <summary>
        /// ADPD4000 register addresses: time-slot frequency low/high words and the low-frequency
        /// oscillator control.
        /// </summary>
        public enum ADPD4000_DCFG
        {
            TS_FL = 0x0D,
            TS_FH = 0x0E,
            LFOSCCTRL = 0x0F
        }

        /// <summary>
        /// ADXL register holding the output data rate.
        /// </summary>
        public enum ADXL370_DCFG
        {
            ODR = 0x2C
        }

        public enum PPG_LCFG
        {
            PREF_RATE = 7
        }

        public enum ECG_LCFG
        {
            PREF_RATE = 0
        }

        /// <summary>
        /// Motion-detect LCFG fields.
        /// </summary>
        public enum RR_LCFG
        {
            ODR = 0,
            THRESHOLD = 1,
            SAMPLEPERIOD = 2
        }

        /// <summary>
        /// The ECG filter and unit settings of a log made by the Android app (no filter, ADC unit).
        /// </summary>
        public static class FilterTypeLog
        {
            public const int AndroidLogFormat = 0;
        }

        public static class UnitTypeLog
        {
            public const int AndroidLogFormat = 0;
        }
    }
}
