/*
 * Builds binary M2M2 logs byte by byte in a temporary folder, runs them through the JSON parser
 * and then the CSV writer, and checks the records, rows and summaries that come out. The packet
 * builders (Packet, Le and the per-stream helpers) produce each log, and WriteLog joins them into
 * one file. ConvertToJson and ConvertToCsv must run in that order, because the CSV step reads the
 * .json file the parser wrote. The expected timestamps all derive from Start and T0 at 32 ticks
 * per millisecond. The date-time records carry this machine's UTC offset, so the expected values
 * hold in any time zone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// Log conversion: a raw .m2m2 log to JSON (M2M2toJSON.LogParser) and the JSON to
    /// CSV files (M2M2toJSON.csv_writerClass), called as the Log Converter form and the end of PC
    /// logging call them.
    /// </summary>
    public class LogConversionTests : IDisposable
    {
        /// <summary>
        /// A ticks gap of 15 * 320 between the second and third packet matches the one missing
        /// packet in time as well as in sequence number.
        /// </summary>
        [Fact]
        public void SequenceWrap_LostPacketAtTheWrapCountsAsOneLossInTheJsonAndTheCsv()
        {
            // ADXL 65533, 65534, then 0: packet 65535 is lost across the 16-bit wrap.
            string log = WriteLog("wrap.m2m2", PmDateTime(Start), Adxl(65533, T0, 320, Xyz(0)), Adxl(65534, T0 + 5 * 320, 320, Xyz(1)), Adxl(0, T0 + 15 * 320, 320, Xyz(2)));

            // A result of 0 is success; the parser writes its JSON to outputfile + ".json", which
            // the next steps read.
            Assert.Equal(0, ConvertToJson(log, out string outputfile));
            // The packet-loss record is expected as the last JSON line, with the count held as a
            // string.
            Assert.Equal("1", (string)JsonRecords(outputfile + ".json").Last()["PacketLoss_Status"]["No. of ADXL PacketLoss"]);
            // The summary CSV takes its name from the log's base name, here "wrap".
            Assert.True(ConvertToCsv(outputfile + ".json"));
            Assert.Contains("ADXL packet loss,1", File.ReadAllLines(Path.Combine(Path.GetDirectoryName(outputfile), "CSV", "wrap_Summary.csv")));
        }

        /// <summary>
        /// Each test uses a fresh folder under the temp path; xUnit makes a new instance per test,
        /// so tests never share files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "logconv_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Any fixed local date works; 10:20:30 gives 37,230 s after midnight, so T0 is
        /// 1,191,360,000 + 3200 ticks, which still fits in a uint.
        /// </summary>
        static readonly DateTime Start = new DateTime(2024, 3, 5, 10, 20, 30);
        /// <summary>The board counts 32 ticks per ms from midnight; T0 is the log start, plus 100 ms.</summary>
        static readonly uint T0 = (uint)(Start.TimeOfDay.TotalMilliseconds * 32) + 3200;

        public LogConversionTests()
        {
            // Every log and every converter output goes under this folder, so Dispose can remove
            // it all at once.
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Only IOException is swallowed, so a file still held open does not fail the test;
            // other exceptions still propagate.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        // ---- the log: M2M2 packets as the board writes them ----

        /// <summary>Header: source, destination, total length (all big-endian), checksum.</summary>
        static byte[] Packet(int src, int dst, byte[] payload)
        {
            // The length counts the 8 header bytes, so a 47-byte ADXL payload gives 55; a value
            // above 65535 would be cut to its low 16 bits.
            int len = payload.Length + 8;
            // Source, destination and length are written high byte first; the two bytes after them
            // fill the checksum slot.
            var b = new List<byte> { (byte)(src >> 8), (byte)src, (byte)(dst >> 8), (byte)dst, (byte)(len >> 8), (byte)len, 0x12, 0x34 };
            b.AddRange(payload);
            return b.ToArray();
        }

        /// <summary>
        /// Writes the low "bytes" bytes of value, low byte first; higher bits are dropped, and a
        /// negative short comes out as two's complement, so -20 gives EC FF.
        /// </summary>
        static void Le(List<byte> b, long value, int bytes)
        {
            for (int i = 0; i < bytes; i++)
                b.Add((byte)(value >> (8 * i)));
        }

        /// <summary>PM system date-time record (0xC500, mode 83), in the machine's time zone.</summary>
        static byte[] PmDateTime(DateTime t)
        {
            // The payload is 13 bytes: mode and a zero byte, a 2-byte year, five single-byte
            // fields, and a 4-byte offset in seconds.
            var p = new List<byte> { 83, 0 };
            Le(p, t.Year, 2);
            p.AddRange(new[] { (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute, (byte)t.Second });
            // The offset is this machine's offset at t, so the board time and the machine time
            // agree unless a test writes a different offset on purpose.
            Le(p, (long)TimeZoneInfo.Local.GetUtcOffset(t).TotalSeconds, 4);
            return Packet(0xC500, 0xC501, p.ToArray());
        }

        /// <summary>Participant record (0xC501, key 0xC0FF): a 16-byte ASCII id, then the date-time.</summary>
        static byte[] Participant(string id, DateTime t)
        {
            // The key is written low byte first after two zero bytes, giving a 31-byte payload
            // with the id and the date-time.
            var p = new List<byte> { 0, 0, 0xFF, 0xC0 };
            // The id is padded with NULs to 16 bytes; an id longer than 16 characters would not be
            // cut and would move the date-time bytes.
            p.AddRange(System.Text.Encoding.ASCII.GetBytes(id.PadRight(16, '\0')));
            Le(p, t.Year, 2);
            p.AddRange(new[] { (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute, (byte)t.Second });
            Le(p, (long)TimeZoneInfo.Local.GetUtcOffset(t).TotalSeconds, 4);
            return Packet(0xC501, 0xC500, p.ToArray());
        }

        /// <summary>ADXL stream (0xC202): 5 samples, the first with absolute ticks, then tick deltas.</summary>
        static byte[] Adxl(int seq, uint ticks, ushort delta, short[,] xyz)
        {
            // Payload layout: two zero bytes, the 2-byte sequence number, a zero byte, the 4-byte
            // first-sample ticks, then 6 bytes per sample and a 2-byte delta before each sample
            // after the first, 47 bytes in all.
            var p = new List<byte> { 0, 0 };
            Le(p, seq, 2);
            p.Add(0);
            Le(p, ticks, 4);
            for (int s = 0; s < 5; s++)
            {
                // With delta 320 (10 ms), the samples of one packet sit 0, 10, 20, 30 and 40 ms
                // after its ticks, so the next packet starts 5 * 320 ticks later.
                if (s > 0) Le(p, delta, 2);
                for (int a = 0; a < 3; a++) Le(p, xyz[s, a], 2);
            }
            return Packet(0xC202, 0xC700, p.ToArray());
        }

        /// <summary>ADPD slot A sum, 32 bit (0xC201, type 3): 7 samples.</summary>
        static byte[] AdpdSum32(int seq, uint ticks, ushort delta, int[] sums)
        {
            // Same layout as Adxl but with type 3 and 4-byte sums; with delta 1600 (50 ms), 7
            // samples span 7 * 1600 ticks per packet.
            var p = new List<byte> { 0, 0 };
            Le(p, seq, 2);
            p.Add(3);
            Le(p, ticks, 4);
            for (int s = 0; s < 7; s++)
            {
                if (s > 0) Le(p, delta, 2);
                Le(p, sums[s], 4);
            }
            return Packet(0xC201, 0xC700, p.ToArray());
        }

        /// <summary>ADPD slot B, four channels of 16 bit (0xC201, type 8): 4 samples.</summary>
        static byte[] AdpdB4Ch16(int seq, uint ticks, ushort delta, int[,] ch)
        {
            // Type 8 gives 4 samples of four 2-byte channels; channel values above 32767 would
            // lose their high bits through Le.
            var p = new List<byte> { 0, 0 };
            Le(p, seq, 2);
            p.Add(8);
            Le(p, ticks, 4);
            for (int s = 0; s < 4; s++)
            {
                if (s > 0) Le(p, delta, 2);
                for (int c = 0; c < 4; c++) Le(p, ch[s, c], 2);
            }
            return Packet(0xC201, 0xC700, p.ToArray());
        }

        /// <summary>
        /// Sample s of packet k has x = 10k + s, y = -20 - s and z = 1000 + s, so each row can be
        /// traced back to its packet and position: Xyz(2) sample 4 is 24, -24, 1004.
        /// </summary>
        static short[,] Xyz(int k)
        {
            var xyz = new short[5, 3];
            for (int s = 0; s < 5; s++) { xyz[s, 0] = (short)(10 * k + s); xyz[s, 1] = (short)(-20 - s); xyz[s, 2] = (short)(1000 + s); }
            return xyz;
        }

        /// <summary>
        /// Sum s of packet k is 50000 + 100k + s, so Sums(2)[6] is 50206.
        /// </summary>
        static int[] Sums(int k) => Enumerable.Range(0, 7).Select(s => 50000 + 100 * k + s).ToArray();

        string WriteLog(string name, params byte[][] packets)
        {
            string path = Path.Combine(dir, name);
            // Packets are joined with no gap or padding between them, as the board writes them.
            File.WriteAllBytes(path, packets.SelectMany(p => p).ToArray());
            return path;
        }

        /// <summary>
        /// ADPD and ADXL packets are interleaved in time order: ADPD at 0, 350 and 700 ms after T0,
        /// ADXL at 0, 50 and 100 ms, all with sequence numbers 1 to 3 and no loss.
        /// </summary>
        string StandardLog(string name) => WriteLog(name,
            PmDateTime(Start),
            Participant("P01", Start),
            AdpdSum32(1, T0, 1600, Sums(0)),
            Adxl(1, T0, 320, Xyz(0)),
            AdpdSum32(2, T0 + 7 * 1600, 1600, Sums(1)),
            Adxl(2, T0 + 5 * 320, 320, Xyz(1)),
            AdpdSum32(3, T0 + 14 * 1600, 1600, Sums(2)),
            Adxl(3, T0 + 10 * 320, 320, Xyz(2)));

        /// <summary>The form's M2M2 to JSON step: output goes to &lt;dir&gt;/&lt;name&gt;/&lt;name&gt;.m2m2.</summary>
        static int ConvertToJson(string path, out string outputfile)
        {
            // For "run1.m2m2" the output folder is dir/run1 and outputfile is dir/run1/run1.m2m2,
            // to which the parser adds ".json".
            string variable = Path.GetFileName(path);
            string output_dir = Path.Combine(Path.GetDirectoryName(path), variable.Replace(".m2m2", ""));
            Directory.CreateDirectory(output_dir);
            outputfile = Path.Combine(output_dir, variable);
            var lp = new M2M2toJSON.LogParser();
            // With ConverterEnable set, the run follows the converter path; the PC logging test
            // calls a shorter overload without it.
            lp.ConverterEnable = true;
            return lp.ParseM2M2LogFile("<PASSWORD>", path, outputfile, "1.5.0", "", 0, 0, false, true);
        }

        /// <summary>
        /// Each line of the JSON output is parsed as its own object; a line that is not a JSON
        /// object makes JObject.Parse throw.
        /// </summary>
        static List<JObject> JsonRecords(string file) => File.ReadAllLines(file).Select(JObject.Parse).ToList();

        /// <summary>The CSV step as the form runs it: CSV files in &lt;json dir&gt;/CSV.</summary>
        static bool ConvertToCsv(string jsonFile)
        {
            var m_csvwriter = new M2M2toJSON.csv_writerClass();
            // With converterEnable set, the CSV folder is expected beside the JSON file; without
            // it, one folder higher (see the PC logging test).
            m_csvwriter.converterEnable = true;
            return m_csvwriter.Compute_Json(jsonFile);
        }

        static string[] CsvRows(string file, string header)
        {
            var lines = File.ReadAllLines(file).ToList();
            // Returns the lines after the header; if the header is missing, IndexOf gives -1 and
            // all lines are returned, which then fails the row-count checks.
            return lines.Skip(lines.IndexOf(header) + 1).ToArray();
        }

        [Fact]
        public void LogConverter_ConvertsLogToJsonAndCsv()
        {
            string log = StandardLog("run1.m2m2");

            // Record 0 carries the JSON version passed in, record 1 the PM date-time, record 2 the
            // participant; stream records follow.
            Assert.Equal(0, ConvertToJson(log, out string outputfile));
            var records = JsonRecords(outputfile + ".json");
            Assert.Equal("1.5.0", (string)records[0]["JSONVersion"]);
            Assert.Equal(2024, (int)records[1]["PMSystem"]["DateTimeInfo"]["year"]);
            Assert.Equal("P01", (string)records[2]["ParticipantInfo"]["ParticipantID"]);
            var adpd = records.Where(r => r["ADPDAppStream"] != null).Select(r => (JArray)r["ADPDAppStream"]["ppg"]).ToList();
            var adxl = records.Where(r => r["ADXLAppStream"] != null).Select(r => (JArray)r["ADXLAppStream"]["accel"]).ToList();
            Assert.Equal(3, adpd.Count);
            Assert.Equal(3, adxl.Count);
            // Element 0 of each sample array holds the sequence number; samples start at element
            // 1, hence the Skip(1) below.
            Assert.Equal("2", (string)adpd[1][0]["seqno"]);
            Assert.Equal(new[] { 50100, 50101, 50102, 50103, 50104, 50105, 50106 }, adpd[1].Skip(1).Select(x => (int)x["adpdsum"]));
            // adxl[2][1] is sample 0 of the third packet: Xyz(2) gives x = 20, y = -20, z = 1000.
            Assert.Equal(new[] { 20, -20, 1000 }, new[] { (int)adxl[2][1]["x"], (int)adxl[2][1]["y"], (int)adxl[2][1]["z"] });

            Assert.True(ConvertToCsv(outputfile + ".json"));
            string csvDir = Path.Combine(Path.GetDirectoryName(outputfile), "CSV");
            string[] accel = CsvRows(Path.Combine(csvDir, "run1_ADXLAppStream.csv"), "Epoch Delta TS,X,Y,Z,Magnitude");
            // Three packets of 5 samples give 15 rows, one per sample.
            Assert.Equal(15, accel.Length);
            // The first sample is 3200 ticks (100 ms) after the log start; magnitude is sqrt(0 +
            // 400 + 1000000) = 1000.19998...
            Assert.Equal("100,0,-20,1000,1000.199980004", accel[0]);
            // Row 14 is 100 + 14 * 10 = 240 ms; Xyz(2) sample 4 gives 24, -24, 1004.
            Assert.Equal("240,24,-24,1004,1004.57354136", accel[14]);
            string[] sum = CsvRows(Path.Combine(csvDir, "run1_ADPDAppStream_slotA_SUM.csv"), ",Epoch Delta TS,Sum");
            // Three packets of 7 sums give 21 rows; row 20 is 100 + 20 * 50 = 1100 ms with
            // Sums(2)[6] = 50206.
            Assert.Equal(21, sum.Length);
            Assert.Equal(",100,50000", sum[0]);
            Assert.Equal(",1100,50206", sum[20]);
            // The summary holds the participant, then one loss line per stream present; ADPD slot
            // A comes before ADXL.
            Assert.Equal(new[] { "Participant Information,=P01", "ADPD Slot A packet loss,0", "ADXL packet loss,0" }, File.ReadAllLines(Path.Combine(csvDir, "run1_Summary.csv")));
        }

        [Fact]
        public void PcLoggingStop_WritesCsvOneFolderAboveTheLog()
        {
            // No_ps_stoplogging: new csv_writerClass().Compute_Json(LogDir + ".json"), without the
            // converter flag, so the CSV folder is made one level above the log's folder.
            Directory.CreateDirectory(Path.Combine(dir, "log"));
            // The log name is an eight-digit name inside a subfolder, so the CSV folder can be
            // checked one level up.
            string log = StandardLog(Path.Combine("log", "07153824.m2m2"));
            var lp = new M2M2toJSON.LogParser();
            // The output path is the log path itself, so the JSON lands next to the log as
            // 07153824.m2m2.json.
            Assert.Equal(0, lp.ParseM2M2LogFile("<PASSWORD>", log, log, "1.5.0", "", false));

            var m_csvwriter = new M2M2toJSON.csv_writerClass();
            // No converterEnable flag is set here, which is what moves the CSV folder above the
            // log's folder.
            Assert.True(m_csvwriter.Compute_Json(log + ".json"));

            string csvFile = Path.Combine(dir, "CSV", "07153824_ADXLAppStream.csv");
            Assert.Equal(15, CsvRows(csvFile, "Epoch Delta TS,X,Y,Z,Magnitude").Length);
            // Checks that nothing was written into the log's own folder.
            Assert.False(Directory.Exists(Path.Combine(dir, "log", "CSV")));
        }

        [Fact]
        public void TruncatedLastPacket_IsLeftOut()
        {
            // The third packet is built whole and then shortened by 9 bytes, so its header
            // promises more bytes than the file holds.
            byte[] last = Adxl(3, T0 + 10 * 320, 320, Xyz(2));
            string log = WriteLog("cut.m2m2", PmDateTime(Start), Adxl(1, T0, 320, Xyz(0)), Adxl(2, T0 + 5 * 320, 320, Xyz(1)), last.Take(last.Length - 9).ToArray());

            Assert.Equal(0, ConvertToJson(log, out string outputfile));
            var records = JsonRecords(outputfile + ".json");
            // Only packets 1 and 2 are expected; the cut packet must not appear as a stream
            // record.
            Assert.Equal(new[] { "1", "2" }, records.Where(r => r["ADXLAppStream"] != null).Select(r => (string)r["ADXLAppStream"]["accel"][0]["seqno"]));
            // The cut tail must not appear as a raw NotParsed record either.
            Assert.DoesNotContain(records, r => r["NotParsed"] != null);

            Assert.True(ConvertToCsv(outputfile + ".json"));
            string[] accel = CsvRows(Path.Combine(Path.GetDirectoryName(outputfile), "CSV", "cut_ADXLAppStream.csv"), "Epoch Delta TS,X,Y,Z,Magnitude");
            // Two whole packets give 10 rows; row 9 is 100 + 90 = 190 ms with x = 14 from Xyz(1)
            // sample 4.
            Assert.Equal(10, accel.Length);
            Assert.StartsWith("190,14,", accel[9]);
        }

        [Fact]
        public void EmptyLog_GivesVersionOnly_MissingLog_Fails()
        {
            // A zero-byte log still converts with result 0.
            string log = WriteLog("empty.m2m2");
            Assert.Equal(0, ConvertToJson(log, out string outputfile));
            // The JSON then holds only the version line.
            Assert.Equal(new[] { "{\"JSONVersion\":\"1.5.0\"}" }, File.ReadAllLines(outputfile + ".json"));
            Assert.True(ConvertToCsv(outputfile + ".json"));
            // The CSV step still writes a summary, and it is the only file in the CSV folder.
            Assert.Equal(new[] { Path.Combine(Path.GetDirectoryName(outputfile), "CSV", "empty_Summary.csv") }, Directory.GetFiles(Path.Combine(Path.GetDirectoryName(outputfile), "CSV")));

            // The form shows "Conversion is FAILED" for any result but 0.
            var lp = new M2M2toJSON.LogParser();
            // A log path that does not exist gives -1.
            Assert.Equal(-1, lp.ParseM2M2LogFile("<PASSWORD>", Path.Combine(dir, "none.m2m2"), Path.Combine(dir, "none.m2m2"), "1.5.0", "", 0, 0, false, true));
            // A null first argument gives -4, even for the existing empty log.
            Assert.Equal(-4, lp.ParseM2M2LogFile(null, log, outputfile, "1.5.0", "", 0, 0, false, true));
            // The CSV step returns false for a JSON file that does not exist.
            Assert.False(new M2M2toJSON.csv_writerClass().Compute_Json(Path.Combine(dir, "none.m2m2.json")));
        }

        [Fact]
        public void PacketHeader_BytesOutsideAPacketAreKeptAsNotParsed()
        {
            // This packet's header is used with a length of 54 instead of 55, and only its 8
            // header bytes go into the log.
            byte[] badLength = Adxl(3, T0 + 10 * 320, 320, Xyz(2));
            badLength[5] = 54;   // 54 is no ADXL packet length
            // Order: date-time, ADXL 1, three stray bytes, ADXL 2, the bad header, ADXL 4.
            string log = WriteLog("junk.m2m2", PmDateTime(Start), Adxl(1, T0, 320, Xyz(0)), new byte[] { 0x01, 0x02, 0x03 },
                Adxl(2, T0 + 5 * 320, 320, Xyz(1)), badLength.Take(8).ToArray(), Adxl(4, T0 + 15 * 320, 320, Xyz(3)));

            // Junk bytes do not make the conversion fail; they are kept as records instead.
            Assert.Equal(0, ConvertToJson(log, out string outputfile));
            var records = JsonRecords(outputfile + ".json");
            // A packet followed by bytes of no packet is kept raw (with its payload); the stray
            // bytes follow as one record.
            Assert.Equal(2024, (int)records[1]["PMSystem"]["DateTimeInfo"]["year"]);
            // ADXL 1 is followed by stray bytes, so it is expected as a raw packet with its header
            // length 55 rather than as stream data.
            Assert.Equal("55", (string)records[2]["NotParsed"]["RawPacket"]["len"]);
            // The payload starts with two zero bytes, sequence 1 low byte first, then the zero
            // byte before the ticks.
            Assert.StartsWith("00-00-01-00-00-", (string)records[2]["NotParsed"]["RawPacket"]["payload"]);
            // The three stray bytes become one record, as a dashed hex string with no header
            // fields.
            Assert.Equal("01-02-03", (string)records[3]["NotParsed"]["RawPacket"]);
            Assert.StartsWith("00-00-02-00-00-", (string)records[4]["NotParsed"]["RawPacket"]["payload"]);
            // The bad header is kept as its 8 raw bytes; 0x36 is the 54 written above.
            Assert.Equal("C2-02-C7-00-00-36-12-34", (string)records[5]["NotParsed"]["RawPacket"]);
            // Parsing picks up again at the next whole packet, ADXL 4.
            Assert.Equal("4", (string)records[6]["ADXLAppStream"]["accel"][0]["seqno"]);
            // Seven records: version, date-time, five from the ADXL and junk packets.
            Assert.Equal(7, records.Count);
        }

        [Fact]
        public void Timestamps_AreBoardTicksFromMidnight_SamplesBeforeLogStartAreDropped()
        {
            // 32000 ticks is 1000 ms, so packet 1 starts one second before the log's start time.
            uint beforeStart = (uint)(Start.TimeOfDay.TotalMilliseconds * 32) - 32000;
            string log = WriteLog("ts.m2m2", PmDateTime(Start), Adxl(1, beforeStart, 320, Xyz(0)), Adxl(2, T0, 320, Xyz(1)));

            Assert.Equal(0, ConvertToJson(log, out string outputfile));
            // Single() requires that the early packet produced no stream record at all.
            var accel = JsonRecords(outputfile + ".json").Where(r => r["ADXLAppStream"] != null).Select(r => (JArray)r["ADXLAppStream"]["accel"]).Single();
            Assert.Equal("2", (string)accel[0]["seqno"]);
            // ms since 2000-01-01 of the log's day, plus ticks / 32.
            double midnight = (Start.Date - new DateTime(2000, 1, 1)).TotalMilliseconds - TimeZoneInfo.Local.GetUtcOffset(Start).TotalMilliseconds;
            // accel[1] is the first sample, at midnight plus T0 / 32 ms.
            Assert.Equal(midnight + T0 / 32.0, (double)accel[1]["ts"]);
            // accel[5] is the fifth sample, 4 deltas of 10 ms later.
            Assert.Equal(midnight + T0 / 32.0 + 40, (double)accel[5]["ts"]);
        }

        [Fact]
        public void BoardInAnotherTimeZone_EpochDeltaStillCountsFromTheLogStart()
        {
            // The board's clock runs an hour behind this machine's zone; its date-time record says so.
            var p = new List<byte> { 83, 0 };
            // The same record as PmDateTime, built by hand so the offset can differ from this
            // machine's.
            Le(p, Start.Year, 2);
            p.AddRange(new[] { (byte)Start.Month, (byte)Start.Day, (byte)Start.Hour, (byte)Start.Minute, (byte)Start.Second });
            // One hour (3600 s) less than this machine's offset at Start.
            Le(p, (long)TimeZoneInfo.Local.GetUtcOffset(Start).TotalSeconds - 3600, 4);
            string log = WriteLog("tz.m2m2", Packet(0xC500, 0xC501, p.ToArray()), Adxl(1, T0, 320, Xyz(0)));

            Assert.Equal(0, ConvertToJson(log, out string outputfile));
            Assert.True(ConvertToCsv(outputfile + ".json"));
            string[] accel = CsvRows(Path.Combine(Path.GetDirectoryName(outputfile), "CSV", "tz_ADXLAppStream.csv"), "Epoch Delta TS,X,Y,Z,Magnitude");
            // The epoch delta is still 100 ms, the same as with a matching offset in
            // LogConverter_ConvertsLogToJsonAndCsv.
            Assert.Equal("100,0,-20,1000,1000.199980004", accel[0]);
        }

        [Fact]
        public void AdpdFourChannelPackets_GiveOneColumnPerChannel()
        {
            var ch = new int[4, 4];
            // Channel c of sample smp is 1000 * (c + 1) + smp, so sample 1 reads 1001, 2001, 3001,
            // 4001.
            for (int smp = 0; smp < 4; smp++)
                for (int c = 0; c < 4; c++)
                    ch[smp, c] = 1000 * (c + 1) + smp;
            // Delta 800 is 25 ms; the second packet starts 4 * 800 ticks (100 ms) later, so the
            // two packets form one even run of 8 samples.
            string log = WriteLog("b4.m2m2", PmDateTime(Start), AdpdB4Ch16(1, T0, 800, ch), AdpdB4Ch16(2, T0 + 4 * 800, 800, ch));

            Assert.Equal(0, ConvertToJson(log, out string outputfile));
            var records = JsonRecords(outputfile + ".json").Where(r => r["ADPDAppStream"] != null).ToList();
            Assert.Equal(2, records.Count);
            Assert.Equal("RALDAREN_MAIL_SENSOR_RAW_DATA_ADPD_B_4CH_16b", (string)records[0]["ADPDAppStream"]["Info"]);
            // ppg[2] is sample 1, since element 0 holds the sequence number.
            var second = records[0]["ADPDAppStream"]["ppg"][2];
            Assert.Equal(new[] { 1001, 2001, 3001, 4001 }, new[] { (int)second["adpdch1"], (int)second["adpdch2"], (int)second["adpdch3"], (int)second["adpdch4"] });

            Assert.True(ConvertToCsv(outputfile + ".json"));
            string csvDir = Path.Combine(Path.GetDirectoryName(outputfile), "CSV");
            string[] rows = CsvRows(Path.Combine(csvDir, "b4_ADPDAppStream_slotB_4CH.csv"), ",Epoch Delta TS,Adpdch1,Adpdch2,Adpdch3,Adpdch4");
            // Eight rows, one per sample of both packets.
            Assert.Equal(8, rows.Length);
            // Row 1 is 100 + 25 = 125 ms; row 7 is 100 + 7 * 25 = 275 ms with sample 3 of the
            // second packet.
            Assert.Equal(",125,1001,2001,3001,4001", rows[1]);
            Assert.Equal(",275,1003,2003,3003,4003", rows[7]);
            Assert.Contains("ADPD Slot B packet loss,0", File.ReadAllLines(Path.Combine(csvDir, "b4_Summary.csv")));
            // With no slot A data, no slot A sum file is written.
            Assert.False(File.Exists(Path.Combine(csvDir, "b4_ADPDAppStream_slotA_SUM.csv")));
        }

        [Fact]
        public void AdxlAxes_SignBitsReplaceTheAxisIdBits_SequenceGapsCountAsLoss()
        {
            // ADXL FIFO words: axis id in bits 15-14, sign extension in 13-12, data in 11-0.
            var xyz = Xyz(0);
            // 0x7FFF: sign bits 11 and data 0xFFF become 0xFFFF, which is -1.
            xyz[0, 0] = 0x7FFF;
            // 0xB000: sign bits 11 and data 0 become 0xF000, which is -4096.
            xyz[0, 1] = unchecked((short)0xB000);
            // 0x87FF: sign bits 00 and data 0x7FF become 0x07FF, which is 2047.
            xyz[0, 2] = unchecked((short)0x87FF);
            // Sequence numbers 1, 2, 5 leave out 3 and 4, two lost packets.
            string log = WriteLog("loss.m2m2", PmDateTime(Start), Adxl(1, T0, 320, xyz), Adxl(2, T0 + 5 * 320, 320, Xyz(1)), Adxl(5, T0 + 10 * 320, 320, Xyz(2)));

            Assert.Equal(0, ConvertToJson(log, out string outputfile));
            var records = JsonRecords(outputfile + ".json");
            var first = records.First(r => r["ADXLAppStream"] != null)["ADXLAppStream"]["accel"][1];
            Assert.Equal(new[] { -1, -4096, 2047 }, new[] { (int)first["x"], (int)first["y"], (int)first["z"] });
            Assert.Equal("2", (string)records.Last()["PacketLoss_Status"]["No. of ADXL PacketLoss"]);

            Assert.True(ConvertToCsv(outputfile + ".json"));
            Assert.Contains("ADXL packet loss,2", File.ReadAllLines(Path.Combine(Path.GetDirectoryName(outputfile), "CSV", "loss_Summary.csv")));
        }

        [Fact]
        public void LogWithoutDateTime_AfterALogWithOne_KeepsItsSamples()
        {
            // A PC log holds no date-time record: the start time of the log converted before it is not its own.
            Assert.Equal(0, ConvertToJson(StandardLog("dated.m2m2"), out string _));
            // Ticks start at 3200 (100 ms after midnight); measured against the first log's start,
            // these samples would fall before it.
            string pcLog = WriteLog("12140608.m2m2", AdpdSum32(1, 3200, 1600, Sums(0)), AdpdSum32(2, 3200 + 7 * 1600, 1600, Sums(1)));

            Assert.Equal(0, ConvertToJson(pcLog, out string outputfile));
            // Both packets must survive, which shows the earlier log's start time is not applied
            // to this one.
            Assert.Equal(2, JsonRecords(outputfile + ".json").Count(r => r["ADPDAppStream"] != null));
        }

        [Fact]
        public void LogStillOpenForWriting_IsConverted()
        {
            string log = StandardLog("open.m2m2");
            // Another handle holds write access with read sharing, so a reader that does not allow
            // write sharing would be refused.
            using (new FileStream(log, FileMode.Open, FileAccess.Write, FileShare.Read))
            {
                Assert.Equal(0, ConvertToJson(log, out string outputfile));
                Assert.Equal(3, JsonRecords(outputfile + ".json").Count(r => r["ADXLAppStream"] != null));
            }
        }

        [Fact]
        public void SyncPpgPacketOfTheLongerLength_KeepsItsSamples()
        {
            // Sync PPG (0xC405): PPG and ADXL ticks, 3 + 3 tick deltas, 4 PPG samples, 4 x, y, z;
            // 7 bytes more make the 79-byte packet length the parser accepts.
            var p = new List<byte> { 0, 0 };
            // Sequence 1, then the PPG ticks and the ADXL ticks, both T0.
            Le(p, 1, 2);
            Le(p, T0, 4);
            Le(p, T0, 4);
            // Six deltas of 320: three for PPG and three for ADXL.
            for (int s = 0; s < 6; s++) Le(p, 320, 2);
            for (int s = 0; s < 4; s++) Le(p, 1000 + s, 4);
            // Twelve 2-byte values: x, y, z for 4 samples.
            for (int s = 0; s < 12; s++) Le(p, s, 2);
            // The 7 extra bytes bring the payload to 71 and the packet to 79.
            p.AddRange(new byte[7]);
            string log = WriteLog("sync.m2m2", PmDateTime(Start), Packet(0xC405, 0xC700, p.ToArray()), Adxl(1, T0, 320, Xyz(0)));

            Assert.Equal(0, ConvertToJson(log, out string outputfile));
            var records = JsonRecords(outputfile + ".json");
            // slotB holds the four PPG values in order, after the sequence-number element.
            Assert.Equal(new[] { 1000, 1001, 1002, 1003 }, records.Single(r => r["SyncPPGAppStream"] != null)["SyncPPGAppStream"]["SyncPPG"].Skip(1).Select(x => (int)x["slotB"]));
            // The ADXL packet after the sync packet must still be parsed.
            Assert.Single(records, r => r["ADXLAppStream"] != null);
        }

        /// <summary>PM firmware version (0xC500, 0x43): major, minor, patch, a 10-byte name, a 40-byte build string.</summary>
        static byte[] PmVersion(int major, int minor, int patch)
        {
            // Payload: mode 0x43 and a zero byte, three 2-byte version parts, then 50 bytes for
            // the name and build string, 58 in all.
            var p = new List<byte> { 0x43, 0 };
            Le(p, major, 2);
            Le(p, minor, 2);
            Le(p, patch, 2);
            p.AddRange(System.Text.Encoding.ASCII.GetBytes("-HC".PadRight(50, '\0')));
            return Packet(0xC500, 0xC501, p.ToArray());
        }

        [Fact]
        public void MathHeader_MovingAverageSource_IsBuiltWithTheLargestTapCount()
        {
            // Math header (0xD700, header mode 112, 112 bytes): rate, 5 tap counts, 4 constants, 5 filter
            // indexes (5 = Moving_Average), 3 operators, 4 sources and 2 plots of 9 bytes.
            var p = new List<byte> { 112 };
            // Header mode 112, then a 2-byte rate of 50.
            Le(p, 50, 2);
            // Tap counts 2 and 4; the largest, 4, sets the filter length.
            p.AddRange(new byte[] { 2, 4, 0, 0, 0 });
            // Four constants as 8-byte doubles.
            foreach (double c in new[] { 1.0, 0, 0, 0 }) p.AddRange(BitConverter.GetBytes(c));
            // Filter index 5 on the first filter, 0 on the rest.
            p.AddRange(new byte[] { 5, 0, 0, 0, 0 });
            p.AddRange(System.Text.Encoding.ASCII.GetBytes("+++"));
            // Four sources and two plots, each NUL-padded to 9 bytes.
            foreach (string name in new[] { "S1_A", "No source", "No source", "No source", "S1_A", "S1_A" })
                p.AddRange(System.Text.Encoding.ASCII.GetBytes(name.PadRight(9, '\0')));
            // Pads the payload to the 112 bytes the header mode names.
            p.AddRange(new byte[112 - p.Count]);
            string log = WriteLog("math.m2m2", PmDateTime(Start), Packet(0xD700, 0xD800, p.ToArray()), Adxl(1, T0, 320, Xyz(0)));

            Assert.Equal(0, ConvertToJson(log, out _));
            // activeFilter0 is static state set during the parse; a moving average of 4 taps gives
            // 1/4 on its first sample of 1.
            Assert.Equal(0.25, M2M2toJSON.MathOperation.activeFilter0.ProcessSample(1));  // the common length: 4 taps of 1/4
        }

        [Fact]
        public void SecondPmVersionRecord_KeepsTheFirstInTheVersionCsv()
        {
            // Two version records, 3.5.2 and then 3.6.0, with an ADXL packet after each.
            string log = WriteLog("ver.m2m2", PmDateTime(Start), PmVersion(3, 5, 2), Adxl(1, T0, 320, Xyz(0)), PmVersion(3, 6, 0), Adxl(2, T0 + 5 * 320, 320, Xyz(1)));

            Assert.Equal(0, ConvertToJson(log, out string outputfile));
            Assert.True(ConvertToCsv(outputfile + ".json"));
            string[] lines = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(outputfile), "CSV", "ver_FirmwareVersion.csv"));
            // Both minor lines are expected, in log order: the first record's 5 before the second
            // record's 6.
            Assert.Equal(new[] { "minor,5", "minor,6" }, lines.Where(l => l.StartsWith("minor,")));
        }

        /// <summary>Multimode slot stream (0xC211 on): 12 signal samples of 16 bit after the ticks.</summary>
        static byte[] MultimodeSlot(int src, int seq, uint ticks)
        {
            // Payload: two zero bytes, the sequence number, three fixed bytes, the ticks, a count
            // of 12, then 12 two-byte values, 36 bytes in all.
            var p = new List<byte> { 0, 0 };
            Le(p, seq, 2);
            p.AddRange(new byte[] { 0x02, 0x00, 1 });
            Le(p, ticks, 4);
            p.Add(12);
            for (int s = 0; s < 12; s++) Le(p, s, 2);
            return Packet(src, 0xC700, p.ToArray());
        }

        [Fact]
        public void MultimodeSlots_TickCounterRestart_MovesTheBaseOnceForAllSlots()
        {
            // A board whose clock was never set logs 2000-01-01 00:00, tz 0; the multimode times are its ticks from then.
            var unset = new List<byte> { 83, 0 };
            // Year 2000, 1 January, midnight, then a zero offset.
            Le(unset, 2000, 2);
            unset.AddRange(new byte[] { 1, 1, 0, 0, 0, 0, 0, 0, 0 });
            byte[] date = Packet(0xC500, 0xC501, unset.ToArray());
            // Each slot runs 4000 then 100 (and 4010 then 110): the counter goes back, which
            // counts as a restart.
            string log = WriteLog("mm1.m2m2", date, MultimodeSlot(0xC211, 1, 4000), MultimodeSlot(0xC212, 1, 4010), MultimodeSlot(0xC211, 2, 100), MultimodeSlot(0xC212, 2, 110));
            // After the restart both slots gain the same 4000, not each their own last tick: 100 +
            // 4000 and 110 + 4000.
            Assert.Equal(new double[] { 4000, 4010, 4100, 4110 }, MultimodeTimestamps(log));
            // the next log counts from its own ticks, not from the last log's
            Assert.Equal(new double[] { 50, 60 }, MultimodeTimestamps(WriteLog("mm2.m2m2", date, MultimodeSlot(0xC211, 1, 50), MultimodeSlot(0xC212, 1, 60))));
        }

        static double[] MultimodeTimestamps(string log)
        {
            // The multimode parser takes fewer arguments and writes log + ".json" beside the log.
            Assert.Equal(0, new LogHandlerMultimode.LogParserMultimode().ParseM2M2LogFile("<PASSWORD>", log, log, "1.5.0", ""));
            // Takes element 1 of each record's MULTIMODE array, in file order.
            return JsonRecords(log + ".json").Where(r => r["ADPDCLAppStream"] != null).Select(r => (double)r["ADPDCLAppStream"]["MULTIMODE"][1]["Timestamp"]).ToArray();
        }
    }
}
