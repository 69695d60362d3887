/*
 * Drives an FTDI chip's CBUS0 pin to pick which of two targets, PM or PS, is connected, and runs a
 * command-line flasher to load a hex file into each in turn. Opening first makes sure the chip's
 * EEPROM sets CBUS0 to GPIO mode, then reads the pins to restore or choose the current target. The
 * field ftdi_cbus_state records the choice: false for PM, true for PS. Flashing runs in a chain:
 * Btn_Flash_Click opens the chip, closes it, and flashes pm_ps through cmd.exe. When the flasher
 * reports "Flash completed", cmd_DataReceived starts second_flash, which switches to PM and
 * flashes pm_ps1.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using FTD2XX_NET;

#endregion

namespace VSM_Tool
{
    // FTDI CBUS Control Form
    public partial class Firmware_CBUS : System.Windows.Forms.Form
    {
        /// <summary>
        /// One D2XX handle shared by every method here; each flash step opens it for the pin work
        /// and closes it before the flasher starts.
        /// </summary>
        private FTDI ftdi_cbus = new FTD2XX_NET.FTDI();
        /// <summary>
        /// Reused buffer: ReadXSeriesEEPROM fills it and the whole struct is written back, so if
        /// the read fails the Cbus0 check uses whatever the struct already holds.
        /// </summary>
        private FTDI.FT_XSERIES_EEPROM_STRUCTURE eeprom_data = new FTDI.FT_XSERIES_EEPROM_STRUCTURE();
        /// <summary>
        /// False means PM is selected (CBUS0 driven low), true means PS (driven high);
        /// btn_FTDI_CBUS_Click picks its branch from this flag.
        /// </summary>
        private bool ftdi_cbus_state = false;
        /// <summary>
        /// Serial number that portconnect opens; set by btn_Open_Click or by the device scan in
        /// Btn_Flash_Click.
        /// </summary>
        public String name = "";
        /// <summary>
        /// Holds a serial number only briefly; GetCOMPort then overwrites it with the COM port name
        /// that is passed to the flasher command.
        /// </summary>
        public String getportname = "";
        /// <summary>
        /// Shell for the first flash step; its output is handled by cmd_DataReceived.
        /// </summary>
        private Process cmdProcess = new Process();
        /// <summary>
        /// Held while a command line is written to a shell's standard input.
        /// </summary>
        private readonly object m_lock = new object();
        /// <summary>
        /// Hex file for the second flash step, which runs after the target has been switched to PM.
        /// </summary>
        public string pm_ps1 ="WatchV2-PM.hex";
        /// <summary>
        /// Hex file for the first flash step; switch_ps sets it again to the same name.
        /// </summary>
        public string pm_ps = "WatchV2-PS.hex";
        private Process cmdProcess1 = new Process();

        public Firmware_CBUS()
        {
            InitializeComponent();
        }

        // Clicking ListDevice button - Display all FTDI devices available 
        private void btn_ListDevices_Click(object sender, EventArgs e)
        {
            // GetNumberOfDevices fills this count, and it sizes the array below.
            uint number = 0;
            FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList;

            // Get the number of FTDI Devices

            ftdi_cbus.GetNumberOfDevices(ref number);
            ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[number];

            // Get the Device List 

            FTDI.FT_STATUS status = ftdi_cbus.GetDeviceList(ftdiDeviceList);

            // The combo box is rebuilt only when the list read succeeds; otherwise it keeps its
            // earlier entries.
            if (status == FTDI.FT_STATUS.FT_OK)
            {
                // Add device serial number to combobox

                combo_Devices.Items.Clear();
                for (UInt32 i = 0; i < number; i++)
                {
                    combo_Devices.Items.Add(ftdiDeviceList[i].SerialNumber);
                }
            }
            // Selects the first serial so that combo_Devices.Text gives btn_Open_Click a device to
            // open.
            combo_Devices.SelectedIndex = 0;

        }

        // Clicking open button
        //to cycle port if eeprom setting does not matches

        private void btn_Open_Click(object sender, EventArgs e)
        {
            
            byte pin_state = 0x00;
            // Opens the device whose serial number is the combo box's current text.
            FTDI.FT_STATUS status = ftdi_cbus.OpenBySerialNumber(combo_Devices.Text);
            if (status == FTDI.FT_STATUS.FT_OK)
            {
                getportname = combo_Devices.Text;
                name = getportname;
                MessageBox.Show(name.ToString());
                btn_ListDevices.Enabled = false;
                btn_Open.Enabled = false;
                btn_Close.Enabled = true;
                btn_Close.Enabled = true;
                btn_FTDI_CBUS.Enabled = true;
            }
            // Runs whether or not the open succeeded, and replaces the serial in getportname with
            // the COM port name.
            status=ftdi_cbus.GetCOMPort(out getportname);
            MessageBox.Show(getportname.ToString());
            //  0x08 - GPIO
            //  EEPROM programming
            if (ftdi_cbus.ReadXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("EEPROM status:" + eeprom_data.Cbus0);
            }
            // Only a mismatch causes a write, so later opens do not rewrite the EEPROM; CyclePort
            // then re-enumerates the device so the new CBUS setting takes effect.
            if (0x08 != eeprom_data.Cbus0)
            {
                eeprom_data.Cbus0 = 0x08;
                if (ftdi_cbus.WriteXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("EEPROM status CBUS updated to GPIO");
                }
                if (ftdi_cbus.CyclePort() == FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("FTDI cycle ports succesfull");
                }
            }

            // Get Pin States of FTDI CBUS

            if (ftdi_cbus.GetPinStates(ref pin_state) == FTDI.FT_STATUS.FT_OK)
            {

                // GetPinStates gives the live CBUS levels, which decide below whether PM or PS is
                // the current target.
                Console.WriteLine("Get Bit Mode:" + pin_state.ToString("x"));
                toolStripStatusLabel2.Text = "Prev :NA";
                toolStripStatusLabel3.Text = "Curr :0x" + pin_state.ToString("x");
                // CBUS_Cntrl PIN- PM device
                if ((pin_state & 0x10) == 0)
                {
                    // Example: a read of 0x01 becomes 0x11, then 0x10. Bit 4 is set and bit 0 is
                    // cleared, so in mode 0x20 (CBUS bit-bang) CBUS0 becomes an output driven low,
                    // which selects PM.
                    pin_state |= 0x10;
                    pin_state &= 0xFE;
                    // If this call fails, the method returns before the flag and colours change.
                    if (ftdi_cbus.SetBitMode(pin_state, 0x20) != FTDI.FT_STATUS.FT_OK)
                    {
                        Console.WriteLine("Bit Mode not set for PM");
                        return;
                    }
                    ftdi_cbus_state = false;
                    Console.WriteLine("Bit Mode:" + pin_state.ToString("x"));

                    // Enable PM

                    text_PS.BackColor = Color.Red;
                    text_PM.BackColor = Color.Green;
                    // Writes the new value without a prefix into the label that otherwise shows
                    // the previous value.
                    toolStripStatusLabel2.Text = pin_state.ToString("x");
                }
                // Check the device status
                else if ((pin_state & 0x01) == 0)
                {
                    // Bit 4 is already set, so CBUS0 is already an output; a low bit 0 means PM is
                    // active. Only the UI and flag are updated, and nothing is written to the
                    // chip.
                    ftdi_cbus_state = false;

                    // Enable PM

                    text_PS.BackColor = Color.Red;
                    text_PM.BackColor = Color.Green;
                }
                else
                {
                    // Bit 4 and bit 0 are both set, so CBUS0 is driven high and PS is active.
                    ftdi_cbus_state = true;

                    // Enable PS

                    text_PS.BackColor = Color.Green;
                    text_PM.BackColor = Color.Red;

                }
            }


        }

        // Clicking close button
        // Closes the FTDI device and resets the FTDI CBUS control buttons

        private void btn_Close_Click(object sender, EventArgs e)
        {

            // Close the FTDI device

            FTDI.FT_STATUS status = ftdi_cbus.Close();
            // Buttons and colours are reset only if the close succeeds.
            if (status == FTDI.FT_STATUS.FT_OK)
            {

                // Update Buttons
                btn_Close.Enabled = false;
                btn_FTDI_CBUS.Enabled = false;
                btn_ListDevices.Enabled = true;
                btn_Open.Enabled = true;
                text_PM.BackColor = SystemColors.Control;
                text_PS.BackColor = SystemColors.Control;
            }
        }

        // Clicking FTDI CBUS button - Switching between PS_HOLD and PS_DETECT
        //to switch bw PM and PS.
        private void btn_FTDI_CBUS_Click(object sender, EventArgs e)
        {
            byte pin_state = 0x00;

            // Check the device status
            // PM
            if (!ftdi_cbus_state)
            {
                // The flag is flipped before the chip is touched.
                ftdi_cbus_state = true;
                // Get Pin States of FTDI CBUS CONTROL

                if (ftdi_cbus.GetPinStates(ref pin_state) == FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("Get Bit Mode:" + pin_state.ToString("x"));
                    // If the read fails, pin_state stays 0 and the value written below is 0x11.
                    toolStripStatusLabel2.Text = "Prev :0x" + pin_state.ToString("x");
                }

                // Set PIN for FTDI
                // 0x11 - detect,power
                pin_state |= 0x11;

                // Set CBUS_Control to PS_DETECT
               if (ftdi_cbus.SetBitMode(pin_state, 0x20) != FTDI.FT_STATUS.FT_OK)
                    {
                        Console.WriteLine("Bit Mode not set for PS");
                        return;
                    }
                    // Example: a read of 0x10 ORed with 0x11 gives 0x11, so CBUS0 stays an output
                    // but is now driven high, which selects PS.
                    Console.WriteLine("Bit Mode:" + pin_state.ToString("x"));

                    // Enable PS
                    text_PS.BackColor = Color.Green;
                    text_PM.BackColor = Color.Red;
                    toolStripStatusLabel3.Text = "Curr :0x" + pin_state.ToString("x");
                
            }
            else
            {
                // The flag is cleared before the chip is touched.
                ftdi_cbus_state = false;
                // PS
                // Get Pin States of FTDI CBUS

                if (ftdi_cbus.GetPinStates(ref pin_state) == FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("Get Bit Mode:" + pin_state.ToString("x"));
                }

                // Set PIN for FTDI 
                pin_state |= 0x10;
                // Example: 0x11 becomes 0x10; CBUS0 stays an output but is now driven low, which
                // selects PM.
                pin_state &= 0xFE;
                    if (ftdi_cbus.SetBitMode(pin_state, 0x20) != FTDI.FT_STATUS.FT_OK)
                    {
                        Console.WriteLine("Bit Mode not set for PM");
                        return;
                    }
                    Console.WriteLine("Bit Mode:" + pin_state.ToString("x"));

                    // Enable PM
                    text_PS.BackColor = Color.Red;
                    text_PM.BackColor = Color.Green;
                    toolStripStatusLabel3.Text = "Curr :0x" + pin_state.ToString("x");
            }

        }
        // Enable PS
        public void switch_ps()
        {
            // Does the same as the PS half of btn_FTDI_CBUS_Click but can be called from outside;
            // it expects the device to be open already.
            byte pin_state = 0x00;
            ftdi_cbus_state = true;
            pm_ps = "WatchV2-PS.hex";

                // Get Pin States of FTDI CBUS CONTROL

                if (ftdi_cbus.GetPinStates(ref pin_state) == FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("Get Bit Mode:" + pin_state.ToString("x"));
                    toolStripStatusLabel2.Text = "Prev :0x" + pin_state.ToString("x");
                }

                // Set PIN for FTDI
                // 0x11 - detect,power
                pin_state |= 0x11;

                // Set CBUS_Control to PS_DETECT
                if (ftdi_cbus.SetBitMode(pin_state, 0x20) != FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("Bit Mode not set for PS");
                    return;
                }
                Console.WriteLine("Bit Mode:" + pin_state.ToString("x"));
                //Enable PS
                text_PS.BackColor = Color.Green;
                text_PM.BackColor = Color.Red;
                toolStripStatusLabel3.Text = "Curr :0x" + pin_state.ToString("x"); 
        }
        //Enable PM
        public void switch_pm()
        {
            // Does the same as the PM half of btn_FTDI_CBUS_Click, except that it does not update
            // the "Prev" label.
            byte pin_state = 0x00;
            ftdi_cbus_state = false;
            // Get Pin States of FTDI CBUS

            if (ftdi_cbus.GetPinStates(ref pin_state) == FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("Get Bit Mode:" + pin_state.ToString("x"));
            }

            // Set PIN for FTDI 
            pin_state |= 0x10;
            pin_state &= 0xFE;
            if (ftdi_cbus.SetBitMode(pin_state, 0x20) != FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("Bit Mode not set for PM");
                return;
            }
            Console.WriteLine("Bit Mode:" + pin_state.ToString("x"));

            // Enable PM
            text_PS.BackColor = Color.Red;
            text_PM.BackColor = Color.Green;
            toolStripStatusLabel3.Text = "Curr :0x" + pin_state.ToString("x"); ;
        }
        //port connection to flash new hex file to PM/PS.
        public void portconnect()
        {
            // Works like btn_Open_Click, but opens by the name field and shows no message boxes,
            // so it can run inside the flash chain.
            byte pin_state = 0x00;
            FTDI.FT_STATUS status = ftdi_cbus.OpenBySerialNumber(name);
            if (status == FTDI.FT_STATUS.FT_OK)
            {
                getportname = name;

                btn_ListDevices.Enabled = false;
                btn_Open.Enabled = false;
                btn_Close.Enabled = true;
                btn_Close.Enabled = true;
                btn_FTDI_CBUS.Enabled = true;
            }
            // Leaves the COM port name in getportname for the flasher command.
            status=ftdi_cbus.GetCOMPort(out getportname);

            //  EEPROM programming

            if (ftdi_cbus.ReadXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("EEPROM status:" + eeprom_data.Cbus0);
            }
            // Same EEPROM check as btn_Open_Click: CBUS0 must be in mode 0x08 before the pins can
            // be driven.
            if (0x08 != eeprom_data.Cbus0)
            {
                eeprom_data.Cbus0 = 0x08;
                if (ftdi_cbus.WriteXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("EEPROM status CBUS updated to GPIO");
                }
                if (ftdi_cbus.CyclePort() == FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("FTDI cycle ports succesfull");
                }
            }

            // Get Pin States of FTDI CBUS

            if (ftdi_cbus.GetPinStates(ref pin_state) == FTDI.FT_STATUS.FT_OK)
            {

                Console.WriteLine("Get Bit Mode:" + pin_state.ToString("x"));
                toolStripStatusLabel2.Text = "Prev :NA";
                toolStripStatusLabel3.Text = "Curr :0x" + pin_state.ToString("x");
                // CBUS_Cntrl PIN- PM device
                if ((pin_state & 0x10) == 0)
                {
                    // Same selection as btn_Open_Click: a CBUS0 that is not yet an output is set
                    // up for PM; otherwise bit 0 gives the current target.
                    pin_state |= 0x10;
                    pin_state &= 0xFE;
                    if (ftdi_cbus.SetBitMode(pin_state, 0x20) != FTDI.FT_STATUS.FT_OK)
                    {
                        Console.WriteLine("Bit Mode not set for PM");
                        return;
                    }
                    ftdi_cbus_state = false;
                    Console.WriteLine("Bit Mode:" + pin_state.ToString("x"));

                    // Enable PM

                    text_PS.BackColor = Color.Red;
                    text_PM.BackColor = Color.Green;
                    toolStripStatusLabel2.Text = pin_state.ToString("x");
                }
                // Check the device status
                else if ((pin_state & 0x01) == 0)
                {
                    ftdi_cbus_state = false;

                    // Enable PM

                    text_PS.BackColor = Color.Red;
                    text_PM.BackColor = Color.Green;
                }
                else
                {
                    ftdi_cbus_state = true;

                    // Enable PS

                    text_PS.BackColor = Color.Green;
                    text_PM.BackColor = Color.Red;

                }
            }
        }

        /// <summary>
        /// Enumerates the devices, configures the chip, releases it, and starts the first flash
        /// step.
        /// </summary>
        private void Btn_Flash_Click(object sender, EventArgs e)
        {
            //Flashing new firmware to PM/PS

            uint number = 0;
            FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList;

            // Get the number of FTDI Devices

            ftdi_cbus.GetNumberOfDevices(ref number);
            ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[number];

            // Get the Device List 

            FTDI.FT_STATUS status = ftdi_cbus.GetDeviceList(ftdiDeviceList);

            if (status == FTDI.FT_STATUS.FT_OK)
            {
                // Add device serial number to combobox

                combo_Devices.Items.Clear();
                for (UInt32 i = 0; i < number; i++)
                {
                    combo_Devices.Items.Add(ftdiDeviceList[i].SerialNumber);
                    // The loop overwrites name each time, so the last device listed is the one
                    // that portconnect opens.
                    name = ftdiDeviceList[i].SerialNumber;
                }
            }
            // Keeps combo_Devices.Text pointing at the first entry.
            combo_Devices.SelectedIndex = 0;
            System.Threading.Thread.Sleep(100);
            portconnect();
            System.Threading.Thread.Sleep(100);
            // Releases the D2XX handle before the flasher opens the COM port; the short sleeps
            // space out the driver calls.
            ftdi_cbus.Close();
            System.Threading.Thread.Sleep(100);
            firmware_cmd();
        }

        // Quotes a command argument so shell metacharacters in it are not interpreted
        private static string QuoteArg(string value)
        {
            // Strips every double quote and percent sign, then wraps the result in quotes.
            // Example: COM"5% becomes "COM5", and null becomes "".
            return "\"" + (value ?? "").Replace("\"", "").Replace("%", "") + "\"";
        }

        /// <summary>
        /// Starts a hidden cmd.exe and types the first flasher command into it; completion is
        /// detected asynchronously by cmd_DataReceived.
        /// </summary>
        public void firmware_cmd()
        {
            System.Threading.Thread.Sleep(1000);
            // Blocks until the user dismisses the dialog, whichever button is pressed, which gives
            // time to put the target into boot mode.
            MessageBox.Show("Please set the BOOT Mode", "Set Boot Mode", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            /* Create a New Process */

            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = "cmd.exe";
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.RedirectStandardInput = true;
            // Must be false for the standard streams to be redirected.
            info.UseShellExecute = false;
            info.CreateNoWindow = true;

            cmdProcess.StartInfo = info;
            // Each call adds this subscription to the shared cmdProcess object.
            cmdProcess.OutputDataReceived += new DataReceivedEventHandler(cmd_DataReceived);
            cmdProcess.EnableRaisingEvents = true;

            /* Start the process */
            cmdProcess.Start();

            // Starts asynchronous reading; error lines are drained, but only standard output has a
            // handler.
            cmdProcess.BeginOutputReadLine();
            cmdProcess.BeginErrorReadLine();
            Cursor.Current = Cursors.WaitCursor;

            bool lockTaken = false;
            try
            {
                // The lockTaken pattern releases the monitor in finally only if it was actually
                // acquired.
                Monitor.Enter(m_lock, ref lockTaken);
#pragma warning disable 0168
                try
                {
                    // Example: with getportname COM5, the shell receives: ccsfp -a -p "COM5" -b
                    // 115200 "WatchV2-PS.hex". WriteLine returns without waiting for the flasher.
                    cmdProcess.StandardInput.WriteLine("ccsfp -a -p " + QuoteArg(getportname) + " -b 115200 " + QuoteArg(pm_ps));
                }
                catch (System.InvalidOperationException ex)
                {
                    throw ex;
                }
#pragma warning restore 0168
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_lock);
                }
            }

            // Resets at once, because the flash runs on after this method returns.
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Raised on a background thread for each output line of the first shell.
        /// </summary>
        public void cmd_DataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data.Contains("Flash completed"))
            {
                Cursor.Current = Cursors.WaitCursor;
                // Starts second_flash on its own thread, then stops reading and releases the
                // process object. Process.Close frees the component and does not end cmd.exe.
                System.Threading.Thread firmware = new System.Threading.Thread(second_flash);
                firmware.Start();
                cmdProcess.CancelOutputRead();
                cmdProcess.CancelErrorRead();
                cmdProcess.Close();
                System.Threading.Thread.Sleep(1000);
                Cursor.Current = Cursors.Default;
            }
            else if (e.Data.Contains("No autobaud response"))
            {
                // Output reading is cancelled only while the shell is still running.
                if (!cmdProcess.HasExited)
                {
                    cmdProcess.CancelOutputRead();
                    cmdProcess.CancelErrorRead();
                    cmdProcess.Close();
                }
                // The chain stops here, and Btn_Flash_Click must be clicked again to retry.
                MessageBox.Show("Device is not in BOOT Mode. Please Try Again", "Flashing Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Threading.Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Second flash step: reconfigures the chip, drives CBUS0 low to select PM, releases the
        /// handle, and flashes pm_ps1.
        /// </summary>
        public void second_flash()
        {
            System.Threading.Thread.Sleep(500);
            // Reopens the chip and refreshes getportname and the EEPROM check before the pins are
            // driven.
            portconnect();
            System.Threading.Thread.Sleep(100);
            ftdi_cbus.OpenBySerialNumber(getportname);
            byte pin_state = 0x00;

            // Same bit math as switch_pm: set bit 4, clear bit 0.
            ftdi_cbus_state = false;
            // PS
            // Get Pin States of FTDI CBUS

            if (ftdi_cbus.GetPinStates(ref pin_state) == FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("Get Bit Mode:" + pin_state.ToString("x"));
            }

            // Set PIN for FTDI 
            pin_state |= 0x10;
            pin_state &= 0xFE;
            // Unlike switch_pm, a failure here only logs, and the flash still goes ahead.
            if (ftdi_cbus.SetBitMode(pin_state, 0x20) != FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("Bit Mode not set for PM");
            }
            else
            {
                Console.WriteLine("Bit Mode:" + pin_state.ToString("x"));

                // Enable PM
                text_PS.BackColor = Color.Red;
                text_PM.BackColor = Color.Green;
                toolStripStatusLabel3.Text = "Curr :0x" + pin_state.ToString("x"); ;
            }
            System.Threading.Thread.Sleep(100);
            // Frees the device before the second flasher run opens the COM port.
            ftdi_cbus.Close();
            System.Threading.Thread.Sleep(100);
            firmware_cmd1();
        }
        /// <summary>
        /// Same as firmware_cmd, but it uses cmdProcess1, cmd_DataReceived1 and the file named by
        /// pm_ps1.
        /// </summary>
        public void firmware_cmd1()
        {
            System.Threading.Thread.Sleep(1000);
            MessageBox.Show("Please set the BOOT Mode", "Set Boot Mode", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            /* Create a New Process */

            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = "cmd.exe";
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.RedirectStandardInput = true;
            info.UseShellExecute = false;
            info.CreateNoWindow = true;

            cmdProcess1.StartInfo = info;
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
#pragma warning disable 0168
                try
                {
                    // Example: ccsfp -a -p "COM5" -b 115200 "WatchV2-PM.hex".
                    cmdProcess1.StandardInput.WriteLine("ccsfp -a -p " + QuoteArg(getportname) + " -b 115200 " + QuoteArg(pm_ps1));
                }
                catch (System.InvalidOperationException ex)
                {
                    throw ex;
                }
#pragma warning restore 0168
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_lock);
                }
            }

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Ends the chain: on success it releases the second shell and asks for a target reset, and
        /// on an autobaud failure it reports that boot mode is needed.
        /// </summary>
        public void cmd_DataReceived1(object sender, DataReceivedEventArgs e)
        {
            if (e.Data.Contains("Flash completed"))
            {
                Cursor.Current = Cursors.WaitCursor;
                cmdProcess1.CancelOutputRead();
                cmdProcess1.CancelErrorRead();
                cmdProcess1.Close();
                // Shown after the shell is released, so the user can reset the target once both
                // images are written.
                MessageBox.Show("Please Press Reset Button and then click OK", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
                MessageBox.Show("Device is not in BOOT Mode. Please Try Again", "Flashing Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Threading.Thread.Sleep(1000);
            }
        }

    }
}
