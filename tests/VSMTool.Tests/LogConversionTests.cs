using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// Log conversion (part 041): a raw .m2m2 log to JSON (M2M2toJSON.LogParser) and the JSON to
    /// CSV files (M2M2toJSON.csv_writerClass), called as the Log Converter form and the end of PC
    /// logging call them.
    /// </summary>
    public class LogConversionTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "logconv_" + Guid.NewGuid().ToString("N"));
        static readonly DateTime Start = new DateTime(2024, 3, 5, 10, 20, 30);
        /// <summary>The board counts 32 ticks per ms from midnight; T0 is the log start, plus 100 ms.</summary>
        static readonly uint T0 = (uint)(Start.TimeOfDay.TotalMilliseconds * 32) + 3200;

        public LogConversionTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        // ---- the log: M2M2 packets as the board writes them ----

        /// <summary>Header: source, destination, total length (all big-endian), checksum.</summary>
        static byte[] Packet(int src, int dst, byte[] payload)
        {
            int len = payload.Length + 8;
            var b = new List<byte> { (byte)(src >> 8), (byte)src, (byte)(dst >> 8), (byte)dst, (byte)(len >> 8), (byte)len, 0x12, 0x34 };
            b.AddRange(payload);
            return b.ToArray();
        }

        static void Le(List<byte> b, long value, int bytes)
        {
            for (int i = 0; i < bytes; i++)
                b.Add((byte)(value >> (8 * i)));
        }

        /// <summary>PM system date-time record (0xC500, mode 83), in the machine's time zone.</summary>
        static byte[] PmDateTime(DateTime t)
        {
            var p = new List<byte> { 83, 0 };
            Le(p, t.Year, 2);
            p.AddRange(new[] { (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute, (byte)t.Second });
            Le(p, (long)TimeZoneInfo.Local.GetUtcOffset(t).TotalSeconds, 4);
            return Packet(0xC500, 0xC501, p.ToArray());
        }

        /// <summary>ADXL stream (0xC202): 5 samples, the first with absolute ticks, then tick deltas.</summary>
        static byte[] Adxl(int seq, uint ticks, ushort delta, short[,] xyz)
        {
            var p = new List<byte> { 0, 0 };
            Le(p, seq, 2);
            p.Add(0);
            Le(p, ticks, 4);
            for (int s = 0; s < 5; s++)
            {
                if (s > 0) Le(p, delta, 2);
                for (int a = 0; a < 3; a++) Le(p, xyz[s, a], 2);
            }
            return Packet(0xC202, 0xC700, p.ToArray());
        }

        /// <summary>ADPD slot A sum, 32 bit (0xC201, type 3): 7 samples.</summary>
        static byte[] AdpdSum32(int seq, uint ticks, ushort delta, int[] sums)
        {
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

        static short[,] Xyz(int k)
        {
            var xyz = new short[5, 3];
            for (int s = 0; s < 5; s++) { xyz[s, 0] = (short)(10 * k + s); xyz[s, 1] = (short)(-20 - s); xyz[s, 2] = (short)(1000 + s); }
            return xyz;
        }

        static int[] Sums(int k) => Enumerable.Range(0, 7).Select(s => 50000 + 100 * k + s).ToArray();

        string WriteLog(string name, params byte[][] packets)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, packets.SelectMany(p => p).ToArray());
            return path;
        }

        string StandardLog(string name) => WriteLog(name,
            PmDateTime(Start),
            AdpdSum32(1, T0, 1600, Sums(0)),
            Adxl(1, T0, 320, Xyz(0)),
            AdpdSum32(2, T0 + 7 * 1600, 1600, Sums(1)),
            Adxl(2, T0 + 5 * 320, 320, Xyz(1)),
            AdpdSum32(3, T0 + 14 * 1600, 1600, Sums(2)),
            Adxl(3, T0 + 10 * 320, 320, Xyz(2)));

        /// <summary>The form's M2M2 to JSON step: output goes to &lt;dir&gt;/&lt;name&gt;/&lt;name&gt;.m2m2.</summary>
        static int ConvertToJson(string path, out string outputfile)
        {
            string variable = Path.GetFileName(path);
            string output_dir = Path.Combine(Path.GetDirectoryName(path), variable.Replace(".m2m2", ""));
            Directory.CreateDirectory(output_dir);
            outputfile = Path.Combine(output_dir, variable);
            var lp = new M2M2toJSON.LogParser();
            lp.ConverterEnable = true;
            return lp.ParseM2M2LogFile("<PASSWORD>", path, outputfile, "1.5.0", "", 0, 0, false, true);
        }

        static List<JObject> JsonRecords(string file) => File.ReadAllLines(file).Select(JObject.Parse).ToList();

        [Fact]
        public void Dump()
        {
            string log = StandardLog("run1.m2m2");
            Assert.Equal(0, ConvertToJson(log, out string outputfile));
            foreach (var l in File.ReadAllLines(outputfile + ".json")) Console.WriteLine(l);
            var csv = new M2M2toJSON.csv_writerClass();
            csv.converterEnable = true;
            Assert.True(csv.Compute_Json(outputfile + ".json"));
            foreach (var f in Directory.GetFiles(Path.GetDirectoryName(outputfile), "*", SearchOption.AllDirectories))
            {
                Console.WriteLine("== " + f);
                if (f.EndsWith(".csv")) Console.WriteLine(File.ReadAllText(f));
            }
        }
    }
}
