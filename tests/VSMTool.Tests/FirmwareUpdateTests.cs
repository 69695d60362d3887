using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FTD2XX_NET;
using VSM_Tool;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// Firmware Update (VSM_Tool.FlashProgrammer, started by the main window's upgradeGen3firmware): the
    /// images are read by the project's Intel HEX reader and sent over the ADuCM302x serial downloader to
    /// the board stand-in in boot mode (--bootloader), whose CBUS0 line, set through the FTDI stand-in,
    /// chooses the sensor board (PS) or the motherboard (PM). The board writes each processor's flash to a file.
    /// </summary>
    public class FirmwareUpdateTests : IDisposable
    {
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        const string Serial = "VSMFT001";
        readonly string dir = Path.Combine(Path.GetTempPath(), "fwtest-" + Guid.NewGuid().ToString("N"));
        readonly string firmwareDir = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "etc", "Firmware");
        readonly List<string> boxes = new List<string>();
        Process board;
        string port;

        public FirmwareUpdateTests()
        {
            Directory.CreateDirectory(dir);
            Directory.CreateDirectory(firmwareDir);
            FlashProgrammer.is_PSflash_completed = FlashProgrammer.is_PMflash_completed = false;
            FlashProgrammer.is_firmwareUpgrade_completed = FlashProgrammer.is_bootmode_notset = false;
        }

        public void Dispose()
        {
            if (board != null)
            {
                Process.Start("kill", board.Id.ToString()).WaitForExit();
                board.WaitForExit(5000);
            }
            Environment.SetEnvironmentVariable("VSM_FTDI_DEVICE", null);
            Environment.SetEnvironmentVariable("VSM_FTDI_PINS", null);
            Directory.Delete(dir, true);
            foreach (string hex in Directory.GetFiles(firmwareDir, "*.hex"))
                File.Delete(hex);
        }

        /// <summary>One Intel HEX line: length, address, type, data and the two's-complement checksum.</summary>
        static string Rec(int type, int address, byte[] data)
        {
            byte[] b = new byte[] { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type }.Concat(data).ToArray();
            return ":" + BitConverter.ToString(b).Replace("-", "") + ((byte)-b.Sum(x => x)).ToString("X2");
        }

        static byte[] Bytes(int n, int seed)
        {
            return Enumerable.Range(0, n).Select(i => (byte)(seed + 7 * i)).ToArray();
        }

        /// <summary>Writes a hex file of 16-byte data records from a 16-aligned 32-bit address (an extended linear address record starts each 64 KB).</summary>
        void WriteHex(string name, uint address, byte[] data, Func<string, string> mangle = null)
        {
            List<string> lines = new List<string>();
            for (int o = 0; o < data.Length; o += 16)
            {
                uint a = (uint)(address + o);
                if (o == 0 || (a & 0xFFFF) == 0)
                    lines.Add(Rec(4, 0, new byte[] { (byte)(a >> 24), (byte)(a >> 16) }));
                lines.Add(Rec(0, (int)(a & 0xFFFF), data.Skip(o).Take(16).ToArray()));
            }
            lines.Add(Rec(1, 0, new byte[0]));
            string text = string.Join("\r\n", lines) + "\r\n";
            File.WriteAllText(Path.Combine(firmwareDir, name), mangle == null ? text : mangle(text));
        }

        void StartBoard(bool bootMode)
        {
            string pins = Path.Combine(dir, "pins");
            board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 59 " + Path.Combine(dir, "board.log")
                + (bootMode ? " --bootloader --flash-image " + Path.Combine(dir, "img-%s.bin") + " --cbus-pins " + pins : ""))
            { UseShellExecute = false, RedirectStandardOutput = true });
            string ready = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", ready);
            port = ready.Substring("BOARD READY ".Length).Trim();
            Environment.SetEnvironmentVariable("VSM_FTDI_DEVICE", Serial + ":" + port);
            Environment.SetEnvironmentVariable("VSM_FTDI_PINS", pins);
        }

        /// <summary>
        /// Sets the adapter as the main window's PS path does (CBUS0 to I/O mode in the EEPROM, CBUS0 driven
        /// high), then runs FlashProgrammer.firmware_PS on the UI thread as the main window does, answering OK
        /// to each message box, until the programmer reports completion or no boot mode.
        /// </summary>
        void RunUpgrade()
        {
            FTDI ftdi = new FTDI();
            Assert.Equal(FTDI.FT_STATUS.FT_OK, ftdi.OpenBySerialNumber(Serial));
            FTDI.FT_XSERIES_EEPROM_STRUCTURE eeprom = new FTDI.FT_XSERIES_EEPROM_STRUCTURE();
            ftdi.ReadXSeriesEEPROM(eeprom);
            eeprom.Cbus0 = 0x8;
            ftdi.WriteXSeriesEEPROM(eeprom);
            ftdi.CyclePort();
            byte pins = 0;
            ftdi.GetPinStates(ref pins);
            Assert.Equal(FTDI.FT_STATUS.FT_OK, ftdi.SetBitMode((byte)(pins | 0x11), FTDI.FT_BIT_MODES.FT_BIT_MODE_CBUS_BITBANG));
            ftdi.Close();

            // On the test's own thread, where the other tests make their windows (under Mono a second window thread
            // makes the windows of the first wait for their map events); the programmer's Invoke calls are served here,
            // its message boxes among them (shown inside DoEvents, so a timer answers them).
            FlashProgrammer programmer = new FlashProgrammer();
            programmer.firmware_PS(port, Serial, new MainWindow());
            using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                answer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                    {
                        lock (boxes) boxes.Add(box.Text);
                        box.Invoke((Action)(() => box.DialogResult = DialogResult.OK));
                    }
                };
                answer.Start();
                for (int i = 0; i < 600 && !FlashProgrammer.is_firmwareUpgrade_completed && !FlashProgrammer.is_bootmode_notset; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            // The programmer then closes its window (an Invoke onto this thread).
            for (int i = 0; i < 50 && !programmer.IsDisposed; i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            Assert.True(FlashProgrammer.is_firmwareUpgrade_completed || FlashProgrammer.is_bootmode_notset, "the firmware update did not finish");
        }

        static void AssertFlashed(byte[] expected, string imageFile)
        {
            byte[] image = File.ReadAllBytes(imageFile);
            Assert.Equal(expected, image.Take(expected.Length).ToArray());
            Assert.All(image.Skip(expected.Length), b => Assert.Equal(0xFF, b));   // the programmer pads each chunk to 248 bytes
        }

        /// <summary>
        /// The job: the loader, then the sensor board image with CBUS0 high, then the motherboard image with
        /// CBUS0 low (PM_FTDI_init) reach the bootloader; the motherboard image crosses 64 KB, so its second
        /// half comes after an extended linear address record.
        /// </summary>
        [Fact]
        public void FirmwareUpdate_SendsTheSensorBoardAndMotherboardImages()
        {
            byte[] ps = Bytes(300, 2), pm = Bytes(40, 3);
            WriteHex("ADuCM302x-FlashProgrammer.hex", 0, Bytes(64, 1));
            WriteHex("WatchV2-PS.hex", 0, ps);
            WriteHex("WatchV2-PM.hex", 0xFFF0, pm);
            StartBoard(true);

            RunUpgrade();

            Assert.True(FlashProgrammer.is_firmwareUpgrade_completed);
            Assert.Contains("Firmware Upgraded Successfully", boxes);
            AssertFlashed(ps, Path.Combine(dir, "img-PS.bin"));
            AssertFlashed(pm, Path.Combine(dir, "img-PM.bin"));
            string log = File.ReadAllText(Path.Combine(dir, "board.log"));
            Assert.Contains("boot: PM W 0x0000FFF0 248 bytes", log);
            Assert.Equal("0e", File.ReadAllText(Path.Combine(dir, "pins")).Trim());   // PM_FTDI_init left CBUS0 low
        }

        /// <summary>
        /// A record whose checksum does not match fails the update (IHEX.Read_hex passes the error on): no part
        /// of the image is written after the erase, the motherboard is not flashed and no success is reported.
        /// </summary>
        [Fact]
        public void CorruptHex_FailsTheUpdateAndFlashesNoPartOfTheImage()
        {
            byte[] ps = Bytes(64, 5);
            WriteHex("ADuCM302x-FlashProgrammer.hex", 0, Bytes(16, 1));
            WriteHex("WatchV2-PS.hex", 0, ps, text =>
            {
                string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
                lines[3] = lines[3].Substring(0, lines[3].Length - 2) + "00";      // the third data record
                return string.Join("\r\n", lines);
            });
            WriteHex("WatchV2-PM.hex", 0, Bytes(16, 6));
            StartBoard(true);

            RunUpgrade();

            Assert.True(FlashProgrammer.is_bootmode_notset);
            Assert.DoesNotContain("Firmware Upgraded Successfully", boxes);
            Assert.Empty(File.ReadAllBytes(Path.Combine(dir, "img-PS.bin")));
            Assert.False(File.Exists(Path.Combine(dir, "img-PM.bin")));
        }

        /// <summary>
        /// Records that do not follow each other make separate areas, each written from its own address (the gap
        /// between them stays erased); a record after the end-of-file record is not read (IHEX.Read_hex).
        /// </summary>
        [Fact]
        public void HexAreas_AreWrittenAtTheirAddressesAndNothingAfterTheEndRecord()
        {
            byte[] first = Bytes(16, 7), second = Bytes(16, 9);
            WriteHex("ADuCM302x-FlashProgrammer.hex", 0, Bytes(16, 1));
            WriteHex("WatchV2-PS.hex", 0, first, text => text.Replace(Rec(1, 0, new byte[0]) + "\r\n",
                Rec(0, 0x100, second) + "\r\n" + Rec(1, 0, new byte[0]) + "\r\n" + Rec(0, 0x200, Bytes(16, 11)) + "\r\n"));
            WriteHex("WatchV2-PM.hex", 0, Bytes(16, 6));
            StartBoard(true);

            RunUpgrade();

            byte[] image = File.ReadAllBytes(Path.Combine(dir, "img-PS.bin"));
            Assert.Equal(first, image.Take(16).ToArray());
            Assert.All(image.Skip(16).Take(0x100 - 16), b => Assert.Equal(0xFF, b));
            Assert.Equal(second, image.Skip(0x100).Take(16).ToArray());
            Assert.Equal(0x100 + 248, image.Length);    // the second area's chunk is the last written
        }

        /// <summary>
        /// An extended segment address record (type 2) sets the base of the records after it to the segment
        /// times 16 (IHEX.Read_hex): with segment 0x1000 the record at address 0 is written at 0x10000 (the image
        /// file begins at the lowest address written).
        /// </summary>
        [Fact]
        public void ExtendedSegmentAddress_PlacesTheFollowingRecordsAtTheSegmentBase()
        {
            byte[] ps = Bytes(16, 4);
            WriteHex("ADuCM302x-FlashProgrammer.hex", 0, Bytes(16, 1));
            File.WriteAllText(Path.Combine(firmwareDir, "WatchV2-PS.hex"),
                Rec(2, 0, new byte[] { 0x10, 0x00 }) + "\r\n" + Rec(0, 0, ps) + "\r\n" + Rec(1, 0, new byte[0]) + "\r\n");
            WriteHex("WatchV2-PM.hex", 0, Bytes(16, 6));
            StartBoard(true);

            RunUpgrade();

            Assert.Contains("boot: PS W 0x00010000 248 bytes", File.ReadAllText(Path.Combine(dir, "board.log")));
            AssertFlashed(ps, Path.Combine(dir, "img-PS.bin"));
        }

        /// <summary>
        /// A board that is not in boot mode does not answer the downloader's identification: the programmer
        /// says so, sets is_bootmode_notset (the main window's wait then calls PS_Failed) and sends no image.
        /// </summary>
        [Fact]
        public void BoardNotInBootMode_ReportsItAndSendsNothing()
        {
            WriteHex("ADuCM302x-FlashProgrammer.hex", 0, Bytes(16, 1));
            WriteHex("WatchV2-PS.hex", 0, Bytes(16, 2));
            StartBoard(false);

            RunUpgrade();

            Assert.True(FlashProgrammer.is_bootmode_notset);
            Assert.False(FlashProgrammer.is_firmwareUpgrade_completed);
            Assert.Contains("Firmware upgrade failed", boxes);
            Assert.False(File.Exists(Path.Combine(dir, "img-PS.bin")));
        }
    }
}
