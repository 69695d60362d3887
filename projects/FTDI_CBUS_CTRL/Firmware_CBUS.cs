/*
 * Drives a firmware update through an FTDI X-series chip: the Flash button finds the attached
 * device, sets up its CBUS0 pin through the EEPROM, drives CBUS pins in bit-bang mode, and then
 * hands the COM port to a command-line flasher. Flashing runs in two stages that share the
 * ftdi_cbus handle, getportname and ftdi_cbus_state. firmware_cmd sends the pm_ps image through
 * cmd.exe. When the output reports completion, cmd_DataReceived starts second_flash on a new
 * thread, which re-runs portconnect, selects PM and calls firmware_cmd1 for the pm_ps1 image. The
 * D2XX handle is closed before each flasher run, and UI work from background threads goes through
 * Invoke.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace FTDI_CBUS_CTRL
{
    public partial class Firmware_CBUS : Form
    {
        /// <summary>
        /// One D2XX handle is shared by every method: portconnect opens it, the toggle button uses
        /// it while open, and the flash path closes it before cmd.exe starts.
        /// </summary>
        FTD2XX_NET.FTDI ftdi_cbus = new FTD2XX_NET.FTDI();
        /// <summary>
        /// Reused buffer: ReadXSeriesEEPROM fills it, and portconnect writes it back only when
        /// Cbus0 differs from 8.
        /// </summary>
        FTD2XX_NET.FTDI.FT_XSERIES_EEPROM_STRUCTURE eeprom_data = new FTD2XX_NET.FTDI.FT_XSERIES_EEPROM_STRUCTURE();
        /// <summary>
        /// True after PS was selected (PS box green) and false after PM; the toggle button switches
        /// between the two.
        /// </summary>
        bool ftdi_cbus_state = false;

        /// <summary>
        /// Serial number that portconnect opens; Btn_Flash_Click sets it to the last serial in the
        /// device list.
        /// </summary>
        public string name = "";
        /// <summary>
        /// Holds the serial after a successful open, then the COM port name from GetCOMPort, which
        /// goes to ccsfp after -p.
        /// </summary>
        public string getportname = "";

        /// <summary>
        /// Shell for the first stage; firmware_cmd attaches cmd_DataReceived to it.
        /// </summary>
        Process cmdProcess = new Process();
        readonly object m_lock = new object();

        /// <summary>
        /// Image sent in the second stage by firmware_cmd1, while pm_ps is sent in the first.
        /// </summary>
        public string pm_ps1 = "WatchV2-PM.hex";
        public string pm_ps = "WatchV2-PS.hex";

        /// <summary>
        /// Shell for the second stage; firmware_cmd1 attaches cmd_DataReceived1 to it.
        /// </summary>
        Process cmdProcess1 = new Process();

        public Firmware_CBUS()
        {
            InitializeComponent();
        }

        private void btn_ListDevices_Click(object sender, EventArgs e)
        {

        }

        private void btn_Open_Click(object sender, EventArgs e)
        {

        }

        private void btn_Close_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the current pin byte and writes it back with SetBitMode mode 0x20, the CBUS
        /// bit-bang mode, in which the high nibble marks pins as outputs and the low nibble sets
        /// their levels. PS ORs in 0x11; PM sets 0x10 and clears 0x01. Example: pins 0x02 give 0x13
        /// for PS and 0x12 for PM. ftdi_cbus_state flips first, but colours and labels change only
        /// when SetBitMode succeeds.
        /// </summary>
        private void btn_FTDI_CBUS_Click(object sender, EventArgs e)
        {
            byte temp = 0;

            {
                if (ftdi_cbus_state == false)
                {
                    ftdi_cbus_state = true;

                    // If the read fails, temp stays 0, so the mask becomes exactly 0x11.
                    if (ftdi_cbus.GetPinStates(ref temp) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                    {
                        Console.WriteLine("Get Bit Mode:" + temp.ToString("x"));
                        toolStripStatusLabel2.Text = "Prev :0x" + temp.ToString("x");
                    }
                    temp |= 0x11;

                    if (ftdi_cbus.SetBitMode(temp, 0x20) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                    {
                        Console.WriteLine("Bit Mode not set for PS");
                    }
                    else
                    {
                        Console.WriteLine("Bit Mode:" + temp.ToString("x"));
                        text_PS.BackColor = Color.Green;
                        text_PM.BackColor = Color.Red;
                        toolStripStatusLabel3.Text = "Curr :0x" + temp.ToString("x");
                    }
                }

                else
                {
                    ftdi_cbus_state = false;
                    if (ftdi_cbus.GetPinStates(ref temp) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                    {
                        Console.WriteLine("Get Bit Mode:" + temp.ToString("x"));
                    }
                    // Bit 4 keeps CBUS0 an output and clearing bit 0 drives it low; the other bits
                    // read from the pins are kept.
                    temp |= 0x10;
                    temp &= 0xfe;

                    if (ftdi_cbus.SetBitMode(temp, 0x20) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                    {
                        Console.WriteLine("Bit Mode not set for PM");
                    }
                    else
                    {
                        Console.WriteLine("Bit Mode:" + temp.ToString("x"));
                        text_PS.BackColor = Color.Red;
                        text_PM.BackColor = Color.Green;
                        toolStripStatusLabel3.Text = "Curr :0x" + temp.ToString("x");
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as the PS branch of the toggle, but it also resets pm_ps to the PS image
        /// name.
        /// </summary>
        public void switch_ps()
        {
            byte temp = 0;
            ftdi_cbus_state = true;
            pm_ps = "WatchV2-PS.hex";

            if (ftdi_cbus.GetPinStates(ref temp) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("Get Bit Mode:" + temp.ToString("x"));
                toolStripStatusLabel2.Text = "Prev :0x" + temp.ToString("x");
            }
            temp |= 0x11;

            if (ftdi_cbus.SetBitMode(temp, 0x20) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("Bit Mode not set for PS");
            }
            else
            {
                Console.WriteLine("Bit Mode:" + temp.ToString("x"));
                text_PS.BackColor = Color.Green;
                text_PM.BackColor = Color.Red;
                toolStripStatusLabel3.Text = "Curr :0x" + temp.ToString("x");
            }
        }

        /// <summary>
        /// Same steps as the PM branch of the toggle; the Prev label is left unchanged.
        /// </summary>
        public void switch_pm()
        {
            byte temp = 0;
            ftdi_cbus_state = false;
            if (ftdi_cbus.GetPinStates(ref temp) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("Get Bit Mode:" + temp.ToString("x"));
            }
            temp |= 0x10;
            temp &= 0xfe;

            if (ftdi_cbus.SetBitMode(temp, 0x20) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("Bit Mode not set for PM");
            }
            else
            {
                Console.WriteLine("Bit Mode:" + temp.ToString("x"));
                text_PS.BackColor = Color.Red;
                text_PM.BackColor = Color.Green;
                toolStripStatusLabel3.Text = "Curr :0x" + temp.ToString("x");
            }
        }

        /// <summary>
        /// Opens the device named by name, swaps getportname for its COM port, and sets Cbus0 to 8
        /// in the EEPROM if needed, cycling the port afterwards. It then reads the pins. If bit 4
        /// is clear, CBUS0 is not yet an output, so it forces PM. Otherwise it only mirrors bit 0
        /// into ftdi_cbus_state and the colours.
        /// </summary>
        public void portconnect()
        {
            byte temp = 0;

            if (ftdi_cbus.OpenBySerialNumber(name) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                getportname = name;

                btn_ListDevices.Enabled = false;
                btn_Open.Enabled = false;
                btn_Close.Enabled = true;

                btn_Close.Enabled = true;
                btn_FTDI_CBUS.Enabled = true;
            }

            // Overwrites the serial stored above with the COM port name that firmware_cmd passes
            // to ccsfp.
            ftdi_cbus.GetCOMPort(out getportname);

            if (ftdi_cbus.ReadXSeriesEEPROM(eeprom_data) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("EEPROM status:" + eeprom_data.Cbus0);
            }

            // 8 is the value the log line below reports as GPIO. It is written only when
            // different, so later runs skip both the EEPROM write and the port cycle.
            if (eeprom_data.Cbus0 != 8)
            {
                eeprom_data.Cbus0 = 8;

                if (ftdi_cbus.WriteXSeriesEEPROM(eeprom_data) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("EEPROM status CBUS updated to GPIO");
                }

                // after writing a new setting, we need to force a Cycle for it to take effect
                if (ftdi_cbus.CyclePort() == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("FTDI cycle ports succesfull");
                }

            }

            if (ftdi_cbus.GetPinStates(ref temp) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("Get Bit Mode:" + temp.ToString("x"));
                toolStripStatusLabel2.Text = "Prev :NA";
                toolStripStatusLabel3.Text = "Curr :0x" + temp.ToString("x");

                // Example: pins 0x03 become 0x13 and then 0x12, selecting PM. Pins 0x11 skip this
                // branch and, since bit 0 is set, show PS.
                if ((temp & 0x10) == 0)
                {

                    temp |= 0x10;
                    temp &= 0xfe;

                    if (ftdi_cbus.SetBitMode(temp, 0x20) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                    {
                        Console.WriteLine("Bit Mode not set for PM");
                    }
                    else
                    {
                        ftdi_cbus_state = false;
                        Console.WriteLine("Bit Mode:" + temp.ToString("x"));
                        text_PS.BackColor = Color.Red;
                        text_PM.BackColor = Color.Green;
                        // Here the Prev label gets the written byte without a prefix.
                        toolStripStatusLabel2.Text = temp.ToString("x");
                    }


                } // PM
                else
                {
                    if ((temp & 0x1) == 0)
                    {
                        ftdi_cbus_state = false;
                        text_PS.BackColor = Color.Red;
                        text_PM.BackColor = Color.Green;

                    }
                    else
                    {
                        ftdi_cbus_state = true;

                        text_PS.BackColor = Color.Green;
                        text_PM.BackColor = Color.Red;

                    }
                }
            }

        }       // FTDI Enable Port

        /// <summary>
        /// Lists attached devices into the hidden combo box, keeping the last serial in name; with
        /// no devices it returns before touching the port. It then configures the pins, closes the
        /// D2XX handle, and starts the first flasher stage.
        /// </summary>
        private void Btn_Flash_Click(object sender, EventArgs e)
        {
            uint numDevs = 0;
            ftdi_cbus.GetNumberOfDevices(ref numDevs);
            FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[] devList =
                new FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[numDevs];
            if (ftdi_cbus.GetDeviceList(devList) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                combo_Devices.Items.Clear();

                for (int count = 0; count < numDevs; count++)
                {
                    combo_Devices.Items.Add(devList[count].SerialNumber);
                    name = devList[count].SerialNumber;
                }
            }

            if (combo_Devices.Items.Count == 0)
            {
                return;
            }

            combo_Devices.SelectedIndex = 0;
            // Fixed 100 ms pauses between steps; they block the UI thread.
            System.Threading.Thread.Sleep(100);
            portconnect();
            System.Threading.Thread.Sleep(100);
            ftdi_cbus.Close();
            System.Threading.Thread.Sleep(100);
            firmware_cmd();
        }

        /// <summary>
        /// Runs on the UI thread. After a 1 s pause and a prompt whose result is not checked, it
        /// starts a hidden cmd.exe with redirected streams and types one ccsfp line. For example,
        /// with getportname COM5 the line is ccsfp -a -p COM5 -b 115200 WatchV2-PS.hex. It returns
        /// once the line is written; completion is detected in cmd_DataReceived.
        /// </summary>
        public void firmware_cmd()
        {
            System.Threading.Thread.Sleep(1000);
            MessageBox.Show("Please set the BOOT Mode", "Set Boot Mode", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            // Start the child process.

            ProcessStartInfo start = new ProcessStartInfo();
            start.FileName = "cmd.exe";
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.RedirectStandardInput = true;
            start.UseShellExecute = false;
            start.CreateNoWindow = true;

            cmdProcess.StartInfo = start;
            // Only standard output has a handler; BeginErrorReadLine reads stderr without one.
            cmdProcess.OutputDataReceived += new DataReceivedEventHandler(cmd_DataReceived);
            cmdProcess.EnableRaisingEvents = true;

            cmdProcess.Start();
            cmdProcess.BeginOutputReadLine();
            cmdProcess.BeginErrorReadLine();
            Cursor.Current = Cursors.WaitCursor;

            bool lockTaken = false;
            try
            {
                // firmware_cmd1 takes m_lock around its own write to the second shell.
                Monitor.Enter(m_lock, ref lockTaken);
                try
                {
                    cmdProcess.StandardInput.WriteLine("ccsfp -a -p" + " " + getportname + " -b 115200" + " " + pm_ps);
                }
                catch (InvalidOperationException ex)
                {
                    throw ex;
                }

            }
            finally
            {
                if (lockTaken) Monitor.Exit(m_lock);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Runs on a thread-pool thread for each line of first-stage output; null marks the end of
        /// the stream. On "Flash completed" it starts second_flash, then stops reading and closes
        /// this process. On "No autobaud response" it closes the process if still running and shows
        /// the error on the UI thread through Invoke.
        /// </summary>
        public void cmd_DataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
            {
                return;
            }

            if (e.Data.Contains("Flash completed"))
            {
                Cursor.Current = Cursors.WaitCursor;
                // A separate thread is used because second_flash sleeps and calls Invoke, which
                // would block this output callback.
                Thread second_flash_thread = new Thread(new ThreadStart(second_flash));
                second_flash_thread.Start();
                cmdProcess.CancelOutputRead();
                cmdProcess.CancelErrorRead();
                cmdProcess.Close();

                System.Threading.Thread.Sleep(1000);
                Cursor.Current = Cursors.Default;
            }
            else if (e.Data.Contains("No autobaud response"))
            {
                if (!cmdProcess.HasExited)
                {
                    cmdProcess.CancelOutputRead();
                    cmdProcess.CancelErrorRead();
                    cmdProcess.Close();
                }

                Invoke(new Action(() => MessageBox.Show("Device is not in BOOT Mode. Please Try Again", "Flashing Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand)));
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Second stage, run on a background thread. portconnect goes through Invoke because it
        /// updates controls. Then the pins are set to PM, the handle is closed, and firmware_cmd1
        /// sends the pm_ps1 image.
        /// </summary>
        public void second_flash()
        {
            System.Threading.Thread.Sleep(500);
            Invoke(new Action(portconnect));
            System.Threading.Thread.Sleep(100);
            ftdi_cbus.OpenBySerialNumber(getportname);
            byte temp = 0;
            ftdi_cbus_state = false;
            if (ftdi_cbus.GetPinStates(ref temp) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("Get Bit Mode:" + temp.ToString("x"));
            }
            // Same PM mask as switch_pm; for example, 0x13 becomes 0x12. The colour and label
            // update is marshalled with Invoke.
            temp |= 0x10;
            temp &= 0xfe;

            if (ftdi_cbus.SetBitMode(temp, 0x20) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("Bit Mode not set for PM");
            }
            else
            {
                Console.WriteLine("Bit Mode:" + temp.ToString("x"));
                Invoke(new Action(() =>
                {
                    text_PS.BackColor = Color.Red;
                    text_PM.BackColor = Color.Green;
                    toolStripStatusLabel3.Text = "Curr :0x" + temp.ToString("x");
                }));
            }
            System.Threading.Thread.Sleep(100);
            ftdi_cbus.Close();

            System.Threading.Thread.Sleep(100);
            firmware_cmd1();
        }

        /// <summary>
        /// Mirrors firmware_cmd for the second image. Because it runs on the background thread, the
        /// prompt goes through Invoke and blocks this thread until it is dismissed.
        /// </summary>
        public void firmware_cmd1()
        {
            System.Threading.Thread.Sleep(1000);
            Invoke(new Action(() => MessageBox.Show("Please set the BOOT Mode", "Set Boot Mode", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk)));
            // Start the child process.

            ProcessStartInfo start = new ProcessStartInfo();
            start.FileName = "cmd.exe";
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.RedirectStandardInput = true;
            start.UseShellExecute = false;
            start.CreateNoWindow = true;

            cmdProcess1.StartInfo = start;
            cmdProcess1.OutputDataReceived += new DataReceivedEventHandler(cmd_DataReceived1);
            cmdProcess1.EnableRaisingEvents = true;

            cmdProcess1.Start();
            cmdProcess1.BeginOutputReadLine();
            cmdProcess1.BeginErrorReadLine();
            Cursor.Current = Cursors.WaitCursor;

            bool lockTaken = false;
            try
            {
                Monitor.Enter(m_lock, ref lockTaken);
                try
                {
                    cmdProcess1.StandardInput.WriteLine("ccsfp -a -p" + " " + getportname + " -b 115200" + " " + pm_ps1);
                }
                catch (InvalidOperationException ex)
                {
                    throw ex;
                }

            }
            finally
            {
                if (lockTaken) Monitor.Exit(m_lock);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Handles second-stage output. On success it closes the shell and asks for a reset, which
        /// ends the sequence. On "No autobaud response" it reports the failure the same way
        /// cmd_DataReceived does.
        /// </summary>
        public void cmd_DataReceived1(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
            {
                return;
            }

            if (e.Data.Contains("Flash completed"))
            {
                Cursor.Current = Cursors.WaitCursor;

                cmdProcess1.CancelOutputRead();
                cmdProcess1.CancelErrorRead();
                cmdProcess1.Close();

                Invoke(new Action(() => MessageBox.Show("Please Press Reset Button and then click OK", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk)));
                System.Threading.Thread.Sleep(1000);
                Cursor.Current = Cursors.Default;
            }
            else if (e.Data.Contains("No autobaud response"))
            {
                if (!cmdProcess1.HasExited)
                {
                    cmdProcess1.CancelOutputRead();
                    cmdProcess1.CancelErrorRead();
                    cmdProcess1.Close();
                }

                Invoke(new Action(() => MessageBox.Show("Device is not in BOOT Mode. Please Try Again", "Flashing Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand)));
                System.Threading.Thread.Sleep(1000);
            }
        }
    }
}
