// Stand-in for Nordic's nRF DFU library (Nordic.nRF.DFU): the zip is read, the bootloader is pinged; the image transfer is not done here.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.Ports;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Nordic.nRF.DFU
{
    /// <summary>The serial link to a board in DFU mode (SLIP-framed requests).</summary>
    public class DfuTransportSerial
    {
        private readonly string portName;

        public DfuTransportSerial(string portName)
        {
            this.portName = portName;
        }

        /// <summary>Sends one SLIP-framed request and returns the unframed response; throws on a timeout.</summary>
        internal byte[] Request(byte[] request, int timeoutMs)
        {
            using (SerialPort port = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One))
            {
                port.ReadTimeout = timeoutMs;
                port.Open();
                List<byte> frame = new List<byte>();
                foreach (byte b in request)
                {
                    if (b == 0xC0) frame.AddRange(new byte[] { 0xDB, 0xDC });
                    else if (b == 0xDB) frame.AddRange(new byte[] { 0xDB, 0xDD });
                    else frame.Add(b);
                }
                frame.Add(0xC0);
                port.Write(frame.ToArray(), 0, frame.Count);
                List<byte> response = new List<byte>();
                try
                {
                    for (int b = port.ReadByte(); b != 0xC0; b = port.ReadByte())
                    {
                        if (b == 0xDB)
                            b = port.ReadByte() == 0xDC ? 0xC0 : 0xDB;
                        response.Add((byte)b);
                    }
                }
                catch (TimeoutException)
                {
                    throw new TimeoutException("Timeout while reading from serial transport");
                }
                return response.ToArray();
            }
        }
    }

    /// <summary>The init packets and images of an update zip, in the order its manifest.json lists them.</summary>
    public class DfuUpdates
    {
        public List<KeyValuePair<byte[], byte[]>> Images = new List<KeyValuePair<byte[], byte[]>>();

        public static Task<DfuUpdates> FromZipFile(string path)
        {
            return Task.Run(() =>
            {
                DfuUpdates updates = new DfuUpdates();
                using (ZipArchive zip = ZipFile.OpenRead(path))
                {
                    JObject manifest;
                    using (StreamReader reader = new StreamReader(zip.GetEntry("manifest.json").Open()))
                        manifest = JObject.Parse(reader.ReadToEnd());
                    foreach (JProperty image in ((JObject)manifest["manifest"]).Properties())
                    {
                        updates.Images.Add(new KeyValuePair<byte[], byte[]>(
                            ReadEntry(zip, (string)image.Value["dat_file"]), ReadEntry(zip, (string)image.Value["bin_file"])));
                    }
                }
                return updates;
            });
        }

        private static byte[] ReadEntry(ZipArchive zip, string name)
        {
            using (Stream s = zip.GetEntry(name).Open())
            using (MemoryStream m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }
    }

    /// <summary>One update run: pings the bootloader, then reports that the transfer is not available in this stand-in.</summary>
    public class DfuOperation
    {
        private readonly DfuUpdates updates;
        private readonly DfuTransportSerial transport;
        private readonly Action<uint, uint> progress;

        public DfuOperation(DfuUpdates updates, DfuTransportSerial transport, Action<uint, uint> progress)
        {
            this.updates = updates;
            this.transport = transport;
            this.progress = progress;
        }

        public Task Start()
        {
            return Task.Run(() =>
            {
                // Ping (opcode 0x09, id 1): a board in DFU mode answers 0x60 0x09 0x01 <id>.
                byte[] response = transport.Request(new byte[] { 0x09, 0x01 }, 1000);
                if (response.Length < 3 || response[0] != 0x60 || response[1] != 0x09 || response[2] != 0x01)
                    throw new IOException("Unexpected response from the DFU bootloader");
                throw new NotSupportedException("The Nordic DFU stand-in does not transfer images (" + updates.Images.Count + " in the zip)");
            });
        }
    }
}
