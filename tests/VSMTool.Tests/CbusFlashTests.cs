using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FTDI_CBUS_CTRL;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The CBUS window (FTDI_CBUS_CTRL.Firmware_CBUS), Flash: it opens the FTDI stand-in's adapter, sets CBUS0 to
    /// I/O mode and drives it, starts cmd.exe (the stand-in in the program folder, the test's current directory) and
    /// types "ccsfp -a -p PORT -b 115200 WatchV2-PS.hex" into it, then WatchV2-PM.hex; the hex files are read from
    /// the current directory and written over the ADuCM302x downloader of the board stand-in.
    /// </summary>
    public class CbusFlashTests : IDisposable
    {
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        readonly string dir = Path.Combine(Path.GetTempPath(), "cbustest-" + Guid.NewGuid().ToString("N"));
        readonly List<string> boxes = new List<string>();
        Process board;
        byte[] firstImage;

        public CbusFlashTests()
        {
            Directory.CreateDirectory(dir);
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
            File.Delete("WatchV2-PS.hex");
            File.Delete("WatchV2-PM.hex");
            Directory.Delete(dir, true);
        }

        static byte[] Bytes(int n, int seed)
        {
            return Enumerable.Range(0, n).Select(i => (byte)(seed + 5 * i)).ToArray();
        }

        /// <summary>Writes an Intel hex file of 16-byte data records at a 32-bit address (extended linear address records) into the current directory.</summary>
        static void WriteHex(string name, uint address, byte[] data)
        {
            Func<int, int, byte[], string> rec = (type, a, d) =>
            {
                byte[] b = new byte[] { (byte)d.Length, (byte)(a >> 8), (byte)a, (byte)type }.Concat(d).ToArray();
                return ":" + BitConverter.ToString(b).Replace("-", "") + ((byte)-b.Sum(x => x)).ToString("X2");
            };
            List<string> lines = new List<string>();
            for (int o = 0; o < data.Length; o += 16)
            {
                uint a = (uint)(address + o);
                if (o == 0 || (a & 0xFFFF) == 0)
                    lines.Add(rec(4, 0, new byte[] { (byte)(a >> 24), (byte)(a >> 16) }));
                lines.Add(rec(0, (int)(a & 0xFFFF), data.Skip(o).Take(16).ToArray()));
            }
            lines.Add(rec(1, 0, new byte[0]));
            File.WriteAllText(name, string.Join("\r\n", lines) + "\r\n");
        }

        void StartBoard(bool bootMode)
        {
            string pins = Path.Combine(dir, "pins");
            board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " 147 " + Path.Combine(dir, "board.log")
                + (bootMode ? " --bootloader" : "") + " --flash-image " + Path.Combine(dir, "img-%s.bin") + " --cbus-pins " + pins)
            { UseShellExecute = false, RedirectStandardOutput = true });
            string ready = board.StandardOutput.ReadLine();
            Assert.StartsWith("BOARD READY", ready);
            Environment.SetEnvironmentVariable("VSM_FTDI_DEVICE", "VSMFT001:" + ready.Substring("BOARD READY ".Length).Trim());
            Environment.SetEnvironmentVariable("VSM_FTDI_PINS", pins);
        }

        /// <summary>
        /// Clicks Flash and answers OK to each message box (the window's own and those its output threads show)
        /// until a box titled endTitle has come; at the second "Set Boot Mode" the board's PM flash is kept.
        /// </summary>
        void Flash(string endTitle)
        {
            using (Firmware_CBUS window = new Firmware_CBUS())
            using (System.Windows.Forms.Timer clicker = new System.Windows.Forms.Timer { Interval = 200 })
            {
                window.Show();
                // The window's status texts are set on its own thread only, by the second flash's thread too.
                List<int> textThreads = new List<int>();
                foreach (ToolStripItem item in ((StatusStrip)window.Controls.Find("statusStrip1", true)[0]).Items)
                    item.TextChanged += (s, e) => { lock (textThreads) textThreads.Add(Thread.CurrentThread.ManagedThreadId); };
                clicker.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        lock (boxes)
                        {
                            if (box.Tag != null)
                                continue;
                            box.Tag = boxes.Count;
                            boxes.Add(box.Text);
                            if (box.Text == "Set Boot Mode" && boxes.Count(t => t == box.Text) == 2)
                                firstImage = File.ReadAllBytes(Path.Combine(dir, "img-PM.bin"));
                        }
                        box.BeginInvoke((Action)(() => box.DialogResult = DialogResult.OK));
                    }
                };
                clicker.Start();
                ((Button)window.Controls.Find("Btn_Flash", true)[0]).PerformClick();
                for (int i = 0; i < 300 && !boxes.Contains(endTitle); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                Thread.Sleep(300);
                Application.DoEvents();
                lock (textThreads)
                    Assert.All(textThreads, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
            }
        }

        /// <summary>
        /// The job: the first image, then the second, each programmed by the ccsfp stand-in and acknowledged with
        /// "Flash completed"; the window leaves CBUS0 low (PM) for both passes, so both reach the PM flash in turn.
        /// </summary>
        [Fact]
        public void Flash_ProgramsBothImagesThroughTheShell()
        {
            byte[] ps = Bytes(300, 4), pm = Bytes(40, 9);
            WriteHex("WatchV2-PS.hex", 0, ps);
            WriteHex("WatchV2-PM.hex", 0xFFF0, pm);
            StartBoard(true);

            Flash("Info");

            Assert.Equal(new[] { "Set Boot Mode", "Set Boot Mode", "Info" }, boxes);
            Assert.Equal(ps, firstImage);
            Assert.Equal(pm, File.ReadAllBytes(Path.Combine(dir, "img-PM.bin")));
            Assert.Equal("0e", File.ReadAllText(Path.Combine(dir, "pins")).Trim());
            string log = File.ReadAllText(Path.Combine(dir, "board.log"));
            Assert.Contains("boot: PM W 0x000000F8 52 bytes", log);
            Assert.Contains("boot: PM W 0x0000FFF0 40 bytes", log);
        }

        /// <summary>A board that is not in boot mode does not answer the autobaud: the window says so and nothing more is flashed.</summary>
        [Fact]
        public void BoardNotInBootMode_ShowsTheBootModeError()
        {
            WriteHex("WatchV2-PS.hex", 0, Bytes(16, 2));
            StartBoard(false);

            Flash("Flashing Failed");

            Assert.Equal(new[] { "Set Boot Mode", "Flashing Failed" }, boxes);
            Assert.False(File.Exists(Path.Combine(dir, "img-PM.bin")));
        }
    }
}
