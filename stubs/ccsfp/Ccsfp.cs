// Stand-in for the serial flash programmer ccsfp: writes an Intel hex file through the ADuCM302x UART downloader.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;

namespace CcsfpStandIn
{
    /// <summary>
    /// "ccsfp -a -p PORT -b BAUD FILE": reads FILE (Intel hex, relative to the current directory), sends '\r' for
    /// the autobaud until the downloader identifies itself ("ADuC..."), erases the flash ('A'), writes the data in
    /// frames of up to 248 bytes ('W'), each acknowledged with 0x06, and prints "Flash completed". A board that
    /// does not identify itself gets "No autobaud response".
    /// </summary>
    static class Ccsfp
    {
        const int Chunk = 248;

        public static int Run(List<string> args)
        {
            string port = null, file = null;
            int baud = 115200;
            for (int i = 1; i < args.Count; i++)
            {
                if (args[i] == "-p" && i + 1 < args.Count)
                    port = args[++i];
                else if (args[i] == "-b" && i + 1 < args.Count)
                    baud = int.Parse(args[++i]);
                else if (!args[i].StartsWith("-"))
                    file = args[i];
            }
            if (port == null || file == null)
            {
                Console.WriteLine("Usage: ccsfp -a -p <port> -b <baud> <file.hex>");
                return 1;
            }
            SortedDictionary<uint, byte> image;
            try
            {
                image = ReadHex(file);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + file + ": " + e.Message);
                return 1;
            }
            try
            {
                using (SerialPort link = new SerialPort(port, baud, Parity.None, 8, StopBits.One))
                {
                    link.ReadTimeout = 1000;
                    link.Open();
                    string id = Autobaud(link);
                    if (id == null)
                    {
                        Console.WriteLine("Error: No autobaud response from " + port);
                        return 1;
                    }
                    Console.WriteLine("Connected: " + id);
                    Console.WriteLine("Erasing flash");
                    Send(link, 'A', 0, new byte[0]);
                    Console.WriteLine("Writing " + image.Count + " bytes from " + file);
                    foreach (KeyValuePair<uint, byte[]> frame in Frames(image))
                        Send(link, 'W', frame.Key, frame.Value);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
                return 1;
            }
            Console.WriteLine("Flash completed");
            return 0;
        }

        /// <summary>The data of the records up to the end-of-file record, by address (extended segment and linear addresses applied).</summary>
        static SortedDictionary<uint, byte> ReadHex(string path)
        {
            SortedDictionary<uint, byte> image = new SortedDictionary<uint, byte>();
            uint upper = 0;
            int number = 0;
            foreach (string raw in File.ReadAllLines(path))
            {
                number++;
                string line = raw.Trim();
                if (line.Length == 0)
                    continue;
                if (line[0] != ':' || line.Length < 11 || line.Length % 2 == 0)
                    throw new FormatException("line " + number + " is not a hex record");
                byte[] rec = Enumerable.Range(0, (line.Length - 1) / 2).Select(i => Convert.ToByte(line.Substring(1 + 2 * i, 2), 16)).ToArray();
                if (rec.Length != rec[0] + 5)
                    throw new FormatException("line " + number + ": wrong record length");
                if (rec.Sum(b => b) % 256 != 0)
                    throw new FormatException("line " + number + ": checksum error");
                uint offset = (uint)(rec[1] << 8 | rec[2]);
                switch (rec[3])
                {
                    case 0:
                        for (int i = 0; i < rec[0]; i++)
                            image[upper + offset + (uint)i] = rec[4 + i];
                        break;
                    case 1:
                        return image;
                    case 2:
                        upper = (uint)(rec[4] << 8 | rec[5]) << 4;
                        break;
                    case 4:
                        upper = (uint)(rec[4] << 8 | rec[5]) << 16;
                        break;
                }
            }
            return image;
        }

        /// <summary>The image cut into runs of consecutive addresses of at most Chunk bytes.</summary>
        static IEnumerable<KeyValuePair<uint, byte[]>> Frames(SortedDictionary<uint, byte> image)
        {
            List<byte> data = new List<byte>();
            uint start = 0;
            foreach (KeyValuePair<uint, byte> b in image)
            {
                if (data.Count > 0 && (b.Key != start + data.Count || data.Count == Chunk))
                {
                    yield return new KeyValuePair<uint, byte[]>(start, data.ToArray());
                    data.Clear();
                }
                if (data.Count == 0)
                    start = b.Key;
                data.Add(b.Value);
            }
            if (data.Count > 0)
                yield return new KeyValuePair<uint, byte[]>(start, data.ToArray());
        }

        /// <summary>Sends '\r' up to three times; the identification line when one starting with "ADuC" comes back, else null.</summary>
        static string Autobaud(SerialPort link)
        {
            for (int attempt = 0; attempt < 3; attempt++)
            {
                link.DiscardInBuffer();
                link.Write("\r");
                string line = "";
                try
                {
                    for (int c = link.ReadByte(); c != '\n'; c = link.ReadByte())
                        line += (char)c;
                }
                catch (TimeoutException)
                {
                }
                if (line.StartsWith("ADuC"))
                    return line.TrimEnd('\r');
            }
            return null;
        }

        /// <summary>One downloader frame: 07 0E n cmd addr(4, big-endian) data checksum (the bytes from n on sum to 0); 06 is the acknowledge.</summary>
        static void Send(SerialPort link, char command, uint address, byte[] data)
        {
            List<byte> frame = new List<byte> { 0x07, 0x0E, (byte)(5 + data.Length), (byte)command,
                (byte)(address >> 24), (byte)(address >> 16), (byte)(address >> 8), (byte)address };
            frame.AddRange(data);
            frame.Add((byte)(-frame.Skip(2).Sum(b => b)));
            link.Write(frame.ToArray(), 0, frame.Count);
            int reply;
            try
            {
                reply = link.ReadByte();
            }
            catch (TimeoutException)
            {
                throw new IOException("no response to '" + command + "' at 0x" + address.ToString("X8"));
            }
            if (reply != 0x06)
                throw new IOException("'" + command + "' at 0x" + address.ToString("X8") + " not acknowledged (0x" + reply.ToString("X2") + ")");
        }
    }
}
