/*
 * Drives firmware upgrades from a small progress form along three paths that the caller chooses.
 * For the M3 platform it opens a 115200-baud serial port and loads a flash-loader image into the
 * ADuCM302x bootloader. It then streams an Intel-hex image in 248-byte checksummed W packets from
 * a worker delegate started with BeginInvoke. For M4 it runs DfuseCommand.exe through cmd.exe and
 * turns the tool's output lines into progress and status; for the nRF52840 it runs a Nordic DFU
 * operation from a zip package over a serial transport. Workers report their outcome through
 * static flags that FlashCompleted reads: a finished sensor-board (PS) flash reprograms an FTDI
 * CBUS pin and chains into the motherboard (PM) flash, while a finished PM flash or a failure
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing.Text;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MetroFramework.Forms;
using FTD2XX_NET;
using Nordic.nRF.DFU;
using Analog.NetworkTransferClass;
using System.Drawing;
using System.Management;

namespace Wavetool_Software
{
    public partial class FlashProgrammer : MetroForm
    {
        // Specifies WhichTarget Platform to programming
        public enum FlashTarget
        {
            /// <summary>
            /// PM is 0, PS is 1 and NONE is 2; write_to_flash uses the value only to pick its
            /// status label texts.
            /// </summary>
            PM = 0,
            PS,
            NONE
        }
        /// <summary>
        /// Set by Flash_PM and Flash_PS before a flash starts, then passed to the M3 worker as the
        /// label selector.
        /// </summary>
        public FlashTarget e_FlashTarget = FlashTarget.NONE;
        /// <summary>
        /// Verdict of classifying one line of DfuseCommand output; NONE means the line carried no
        /// final result.
        /// </summary>
        enum UPGRADE_STATUS
        {
            PASS,
            FAIL,
            NONE
        };
        /// <summary>
        /// Overwritten for every output line in M4_LoadDevice, so after the read loop it holds the
        /// verdict of the last line read, or FAIL when the loop broke early.
        /// </summary>
        private UPGRADE_STATUS eUpgradeStatus = UPGRADE_STATUS.NONE;

        

        #region UI Update Constants
        /// <summary>
        /// M3_BAUDRATE is display text only; open_serialport sets 115200 on the port itself.
        /// </summary>
        private const string M3_TARGET_NAME = "ADuCM302x";
        private const string M4_TARGET_NAME = "STM32F4xx";
        private const string PERSEUS_TARGET_NAME = "nRF52840";
        private const string M3_BAUDRATE = "115200";
        /// <summary>
        /// These texts are matched with Contains against each DfuseCommand output line; download
        /// and erase lines drive the progress bar, success and verify lines yield PASS.
        /// </summary>
        private const string ResponseIdentifier_OnUpgrade = "Target 00: Upgrading - Download Phase";
        private const string ResponseIdentifier_OnErase = "Target 00: Upgrading - Erase Phase";
        private const string ResponseIdentifier_OnSuccess = "Upgrade successful !";
        private const string ResponseIdentifier_OnVerified = "Verify successful !";
        /// <summary>
        /// Seeing this line shows the boot-mode error and stops reading further tool output.
        /// </summary>
        private const string ResponseIdentifier_OnDeviceNotFound = "0 Device(s) found. Plug your DFU Device !";
        private const string CommandPrompt = "cmd.exe";
        private const string DFUSE_EXT = ".dfu";
        /// <summary>
        /// Compared with the exception message from the Nordic DFU operation to tell a serial
        /// timeout apart from other failures.
        /// </summary>
        private const string ResponseIdentifier_SerialTimeout = "Timeout while reading from serial transport";
        #endregion UI Update Constants

        #region PM/PS MAXIMEFW Variables

        /// <summary>
        /// Paths are built by plain concatenation, so ApplicationDirectory must end with a
        /// separator. The static field is initialised before any instance field initialiser runs,
        /// so its later position in the class does not matter.
        /// </summary>
        private string PMhex_path = (ApplicationDirectory + "etc\\Firmware\\WatchV2-PM.hex");
        /// <summary>
        /// Points at the same file as PMhex_path, so both sensor-board branches of the
        /// parameterless Flash_PM load the same image.
        /// </summary>
        private string muska_PMhex_path = (ApplicationDirectory + "etc\\Firmware\\WatchV2-PM.hex");
        private string PMonly_hex_path = (ApplicationDirectory + "etc\\Firmware\\WatchV2-PM_Only.hex");
        private string M4Firmware_Dfuse_path = (ApplicationDirectory + "etc\\Firmware\\Adpd_M4_uC.dfu");
        private string DfuseCommand_EXEPath = (ApplicationDirectory + "etc\\Firmware\\DfuseCommand\\DfuseCommand.exe");
        /// <summary>
        /// Placed between the quoted DfuseCommand path and the quoted .dfu path when M4_LoadDevice
        /// builds the command line.
        /// </summary>
        private string DfuseCommand_Arguments = "-c --de 0 -d --v --fn";
        private string SB2_hex_path = (ApplicationDirectory + "etc\\Firmware\\WatchV2-PS.hex");
        private string SB3_hex_path = (ApplicationDirectory + "etc\\Firmware\\WatchV3-PS.hex");
        private string Perseus_Dfu_path = (ApplicationDirectory + "etc\\Firmware\\RALDAREN_project.zip");
        /// <summary>
        /// Port used by the M3 path; SerialFlashprogrammer overwrites it with each caller's port,
        /// and the parameterless Flash_PM reuses the last value when it chains the PM flash after a
        /// PS flash.
        /// </summary>
        private string current_comport = "COM1";
        public static string ApplicationDirectory = AppContext.BaseDirectory;

        /// <summary>
        /// Flash-loader image written by connection_preamble before the target image, while
        /// is_binloaded is still false, so only the loading label is shown for it.
        /// </summary>
        private string loader_bin_path = (ApplicationDirectory + @"etc\Firmware\ADuCM302x-FlashProgrammer.hex");
        private ihex m_ihex;

        /// <summary>
        /// These static flags outlive any single form instance and are how the worker threads
        /// report their outcome to FlashCompleted, which tests PS first, then PM, then the failure
        /// flags.
        /// </summary>
        public static bool is_PSflash_completed { get; set; }
        public static bool is_PMflash_completed { get; set; }
        /// <summary>
        /// Set true once a PM or nRF upgrade has been confirmed in the completion dialog; nothing
        /// in this class sets it back.
        /// </summary>
        public static bool is_firmwareUpgrade_completed = false;
        public static bool is_bootmode_notset = false;
        public static bool is_CommandExecutionFailed = false;
        /// <summary>
        /// False while the flash-loader image is written and true for the target image;
        /// write_to_flash reads it to choose between byte progress and the loading label.
        /// </summary>
        private static bool is_binloaded { get; set; }
        /// <summary>
        /// Number of carriage-return probes connect makes before giving up.
        /// </summary>
        private int MAX_ATTEMPT = 3;
        /// <summary>
        /// Created by open_serialport on the M3 path only; if only the M4 or nRF path has run it is
        /// still null, and the resulting exception in close_connection is caught and logged.
        /// </summary>
        private SerialPort ComPort = null;
        /// <summary>
        /// Bytes sent so far for the current image, counted in padded 248-byte chunks and capped at
        /// bin_loader_size.
        /// </summary>
        private int written = 0;
        public bool ftdi_cbus_state = false;
        /// <summary>
        /// Used by PS_Failed and PM_FTDI_init to open the USB bridge by serial number, adjust its
        /// EEPROM and drive a CBUS pin; each of them closes the handle before returning.
        /// </summary>
        private FTDI ftdi_cbus = new FTDI();
        /// <summary>
        /// Filled by ReadXSeriesEEPROM and written back with only Cbus0 changed.
        /// </summary>
        private FTDI.FT_XSERIES_EEPROM_STRUCTURE eeprom_data = new FTDI.FT_XSERIES_EEPROM_STRUCTURE();
        /// <summary>
        /// FTDI serial number of the device being upgraded, stored by Flash_PS and the
        /// parameterised Flash_PM and used by PM_FTDI_init to reopen the bridge after the PS flash.
        /// </summary>
        private string current_serial_ID { get; set; }
        readonly M2M2UARTTransferClass uarttransferclass;
        List<String> Viewnamelist = new List<string>();
        List<String> PortList = new System.Collections.Generic.List<string>();
        List<string> viewlist = new List<string>();

        #endregion PM/PS MAXIMEFW Variables

        #region M4 Variables
        /// <summary>
        /// One-shot flag: a DfuseCommand line containing .dfu sets it, and the next check clears it
        /// again while starting the stopwatch.
        /// </summary>
        private bool isCommandExecuted = false;
        /// <summary>
        /// Becomes true on the first Nordic progress callback; the error handler uses it to tell a
        /// timeout during transfer from a failure to connect.
        /// </summary>
        public bool is_perseusDFU_started = false;
        /// <summary>
        /// Measures time from the first .dfu line to the end of DfuseCommand output; a run with no
        /// verdict that ends within timeout milliseconds (2000) counts as a failed command.
        /// </summary>
        private Stopwatch stopWatch = new Stopwatch();
        private int timeout = 2000;
        private string commandResponse = "";
        #endregion M4 Variables

        /// <summary>
        /// Builds the designer controls; the progress bar and byte label start hidden and appear
        /// once flashing reports progress.
        /// </summary>
        public FlashProgrammer()
        {
            InitializeComponent();
            
            uarttransferclass = Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance;
        }
        /// <summary>
        /// Sensor-board revision stored by firmware_PS; it selects the hex files in Flash_PS and in
        /// the parameterless Flash_PM, and while it is NONE neither of them starts a flash.
        /// </summary>
        private FlashSettings.SENSORBOARD_INFO e_sensorinfo = FlashSettings.SENSORBOARD_INFO.NONE;

        /// <summary>
        /// Signature of M3_loadDevice, which is run through BeginInvoke so the form stays
        /// responsive while flashing.
        /// </summary>
        private delegate void M3_SerialFlash_Delegate(String binPath,FlashTarget p_target);
        /// <summary>
        /// Signature of M4_LoadDevice: executable path, fixed arguments and .dfu path.
        /// </summary>
        private delegate void M4_SerialFlash_Delegate(string command, string Argument, string binpath);

        #region Function to Load the Target Binaries depending upon the TargetPlatform & FlashTarget

        /// <summary>
        /// Handle of the running worker; FlashCompleted is registered as its completion callback
        /// and runs on a thread-pool thread once the worker returns.
        /// </summary>
        IAsyncResult flash_R = null;
        M3_SerialFlash_Delegate flash_m3 = null;
        M4_SerialFlash_Delegate flash_m4 = null;
        /// <summary>
        /// Starts the worker for the chosen platform and returns at once. For M3 the port is opened
        /// here on the calling thread before the worker starts, so the worker finds ComPort ready.
        /// The M4 branch ignores hexpath and serialPort_name and uses the fixed DfuseCommand paths
        /// instead. Only exceptions thrown before a worker starts are caught here; worker failures
        /// travel through the static flags.
        /// </summary>
        public void SerialFlashprogrammer(FlashPlatformSelection.TARGET_PLATFORM p_targetPlatform, FlashTarget p_target, String hexpath, string serialPort_name)
        {
           
            try
            {
                if (p_targetPlatform == FlashPlatformSelection.TARGET_PLATFORM.M3)
                {
                    Console.WriteLine("Opening serial port for Flashing M3 Platform");
                    current_comport = serialPort_name;
                    // open_serialport only logs a failed Open, so a busy or missing port surfaces
                    // later as failed probes in connect.
                    open_serialport(current_comport);

                    flash_m3 = new M3_SerialFlash_Delegate(M3_loadDevice);
                    flash_R = flash_m3.BeginInvoke(hexpath, p_target, FlashCompleted, null);

                    
                }
                else if (p_targetPlatform == FlashPlatformSelection.TARGET_PLATFORM.M4)
                {
                    Console.WriteLine("Flash M4 Platform Called");
                    flash_m4 = new M4_SerialFlash_Delegate(M4_LoadDevice);                   
                    flash_R = flash_m4.BeginInvoke(DfuseCommand_EXEPath, DfuseCommand_Arguments, M4Firmware_Dfuse_path, FlashCompleted, null);
                }
                else
                {
                    Console.WriteLine("Unable to perform Firmware upgrade.Platform not set to neither M3 nor M4");
                }
            }
            catch (Exception)
            {
                string Message = "Exception in SerialFlashprogrammer";
                Analog.Generic.ExceptionPrint.PrintInfo(Message);
            }
          

        }
        /// <summary>
        /// Completion callback for both serial workers, running on a pool thread. After a PS flash
        /// it resets the progress UI and calls PM_FTDI_init, which starts the PM flash and
        /// registers this method again. After a PM flash it confirms with the user and closes the
        /// form; after a failure it only closes. If no flag is set, nothing happens and the form
        /// stays open.
        /// </summary>
        public void FlashCompleted(IAsyncResult R)
        {
            Console.WriteLine("Serial Flash programmer completed");
            if (is_PSflash_completed)
            {
                close_connection();
                Invoke(new Action(() => {
                    pb_flashprogress.Value = 0;
                    lbl_flashedBytes.Text =  "";
                }));
                PM_FTDI_init();
            }
            else if (is_PMflash_completed)
            {
                close_connection();
                Invoke(new Action(() => {
                    lbl_flashTarget.Text = "Firmware upgrade completed";
                    lbl_flashedBytes.Text = ""; }));
                // Gives the completion label time to be seen before the modal dialog appears.
                Thread.Sleep(1500);
                // The dialog blocks this pool thread until OK, so the completed flag is set and
                // the form closed only after the user confirms.
                MetroFramework.MetroMessageBox.Show(new FlashProgrammer(), "Please Reset the Device and Wait until Green LED on device blinks before clicking OK", "Firmware Upgraded Successfully", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                is_firmwareUpgrade_completed = true;
                form_close();
            }
            else if (is_bootmode_notset || is_CommandExecutionFailed)
            {
                // Boot-mode failures have already shown their error dialog in the worker; a
                // DfuseCommand run without a verdict closes the form without one.
                close_connection();
                form_close();
            }
        }

        /// <summary>
        /// Closes the M3 port if it is open; any exception, including the one raised while ComPort
        /// is still null, is only logged.
        /// </summary>
        private void close_connection()
        {
            try
            {
                if (ComPort.IsOpen)
                {
                    ComPort.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Close must run on the UI thread, so it is marshalled with Invoke; callers on worker
        /// threads block until the form has handled it.
        /// </summary>
        private void form_close()
        {
            Invoke(new Action(() => {
                Close();
            }));
        }

        #endregion Function to Load the Target Binaries depending upon the TargetPlatform & FlashTarget

        #region Function to Flash PS


        /// <summary>
        /// Entry point for a sensor-board flash. Storing the revision in the field matters because
        /// the parameterless Flash_PM reads it later to pick the PM hex file when the chain
        /// continues.
        /// </summary>
        public void firmware_PS(string portname,string serial_ID, MainWindow m_inst, FlashSettings.SENSORBOARD_INFO p_sensorinfo)
        {
           
            e_sensorinfo = p_sensorinfo;
            Flash_PS(portname, serial_ID, m_inst, e_sensorinfo);
           

        }

        #endregion Function to Flash PS

        #region Function to Flash PM



        /// <summary>
        /// Chooses between the two PM routes by the VSM_TYPE app setting. A missing setting reads
        /// as null and takes the else branch, which depends on e_sensorinfo and current_comport
        /// left by an earlier PS flash in this same instance.
        /// </summary>
        public void firmware_pm(string portname, string serial_ID, MainWindow m_inst, FlashPlatformSelection.TARGET_PLATFORM e_TargetPlatform)
        {
            if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
            {
                Flash_PM(portname, serial_ID, m_inst, e_TargetPlatform);
            }
            else
            {
                Flash_PM();
            }
        }

        #endregion Function to Flash PM

        #region Function to close the form if binary loading completes/failed
        /// <summary>
        /// Puts the FTDI bridge into CBUS bit-bang with the same pin pattern as PM_FTDI_init, but
        /// starts no flash afterwards, and shows a wait cursor meanwhile. Unlike PM_FTDI_init, it
        /// changes the bit mode only when the pin state could be read.
        /// </summary>
        public void PS_Failed()
        {
            Cursor.Current = Cursors.WaitCursor;
            ftdi_cbus.OpenBySerialNumber(current_comport);                          //open the device with serial number of port connected
            FTDI.FT_STATUS ftStatus = ftdi_cbus.ReadXSeriesEEPROM(eeprom_data);     //check EEPROM status
            if(ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("EEPROM status:" + eeprom_data.Cbus0);
            }
            if (!(8 == eeprom_data.Cbus0))                                         //if eeprom cbus0 status is not 8 then write 8 in EEPROM.
            {
                eeprom_data.Cbus0 = 8;
                ftStatus = ftdi_cbus.WriteXSeriesEEPROM(eeprom_data);
                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("EEPROM status CBUS updated to GPIO");
                }

                // CyclePort makes the device re-enumerate, so the EEPROM change just written takes
                // effect.
                ftStatus = ftdi_cbus.CyclePort();
                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("FTDI cycle ports succesfull");
                }
            }
            ftdi_cbus_state = false;

            byte mask = 0;
            ftStatus = ftdi_cbus.GetPinStates(ref mask);                              //read back the bit mask
            if (ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                // In mode 0x20 (D2XX CBUS bit-bang), the high nibble of the mask marks CBUS0–3 as
                // outputs and the low nibble sets their levels. Setting 0x10 and clearing 0x01
                // therefore makes CBUS0 an output driven low; a read-back of 0x0F becomes 0x1F and
                // then 0x1E.
                mask = (byte)((mask | (byte)0x10));
                mask = (byte)(mask & ~(1));
                if (ftdi_cbus.SetBitMode(mask, 0x20) != FTDI.FT_STATUS.FT_OK)         //CBUS pin Configuration to Set CBUS4 bit of the Port
                {
                    Console.WriteLine("Bit Mode not set for PM");
                }
                else
                {
                    Console.WriteLine("Bit Mode:" + mask.ToString("x"));
                }
                Console.WriteLine("Get Bit Mode:" + mask.ToString("x"));
            }                                                                       //Close the FTDI connection
            ftdi_cbus.Close();
            Cursor.Current = Cursors.Default;
        }
        #endregion Function to close the form if binary loading completes/failed

        #region Function to Initialize FTDI Connection for PM
        /// <summary>
        /// Runs on the pool thread from FlashCompleted after a PS flash. It reopens the bridge by
        /// current_serial_ID, makes sure Cbus0 holds 8 in EEPROM and drives CBUS0 low. It then
        /// closes the handle and starts the PM flash, in that order.
        /// </summary>
        public void PM_FTDI_init()
        {
            ftdi_cbus.OpenBySerialNumber(current_serial_ID);                            //open the device with serial number of port connected
            FTDI.FT_STATUS ftStatus = ftdi_cbus.ReadXSeriesEEPROM(eeprom_data);         //check EEPROM status
            if (ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("EEPROM status:" + eeprom_data.Cbus0);
            }
            if (!(8 == eeprom_data.Cbus0))                                             //if eeprom cbus0 status is not 8 then write 8 in EEPROM.
            {
                eeprom_data.Cbus0 = 8;
                ftStatus = ftdi_cbus.WriteXSeriesEEPROM(eeprom_data);
                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("EEPROM status CBUS updated to GPIO");
                }

                ftStatus = ftdi_cbus.CyclePort();
                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                {
                    Console.WriteLine("FTDI cycle ports succesfull");
                }
            }

            ftdi_cbus_state = false;

            byte mask = 0;
            ftStatus = ftdi_cbus.GetPinStates(ref mask);                                            //read back the bit mask
            if (ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                Console.WriteLine("Get Bit Mode:" + mask.ToString("x"));
            }
         
            // Applied even when GetPinStates failed; the mask then stays 0 and becomes 0x10, which
            // still makes CBUS0 a low output.
            mask = (byte)((mask | (byte)0x10));
            mask = (byte)(mask & ~(1));
            if (ftdi_cbus.SetBitMode(mask, 0x20) != FTDI.FT_STATUS.FT_OK)           //CBUS pin Configuration to Set CBUS4 bit of the Port
            {
                Console.WriteLine("Bit Mode not set for PM");
            }
            else
            {
                Console.WriteLine("Bit Mode:" + mask.ToString("x"));
            }
            ftdi_cbus.Close();
            Kickstart_PM_Flash();
        }
        #endregion Function to Initialize FTDI Connection for PM

        #region Function to Execute kickstart PM Flash after FTDI connection is established
        /// <summary>
        /// Starts the PM flash with the sensor-board revision and port already stored in this
        /// instance.
        /// </summary>
        public void Kickstart_PM_Flash()                                                                //Kickstart PM Flash after FTDI Init is Successful
        {
            Flash_PM();
        }
        #endregion Function to Execute kickstart PM Flash after FTDI connection is established

        #region Function For Flash_PM
        /// <summary>
        /// Starts the PM flash on the M3 path using current_comport, the port the PS flash used;
        /// the form is already shown. Does nothing when e_sensorinfo is neither sensor board 2 nor
        /// 3.
        /// </summary>
        private void Flash_PM()
        {
            Console.WriteLine("Flash PM called");
            e_FlashTarget = FlashTarget.PM;
            if (e_sensorinfo == FlashSettings.SENSORBOARD_INFO.SENSORBOARD_2)
            {
                SerialFlashprogrammer(FlashPlatformSelection.TARGET_PLATFORM.M3, e_FlashTarget, PMhex_path, current_comport);
            }
            else if (e_sensorinfo == FlashSettings.SENSORBOARD_INFO.SENSORBOARD_3)
            {
                SerialFlashprogrammer(FlashPlatformSelection.TARGET_PLATFORM.M3, e_FlashTarget, muska_PMhex_path, current_comport);
            }
        }
        /// <summary>
        /// Route for the optical VSM: shows the form centred on the main window and flashes the
        /// PM-only image on the caller's platform. M3_loadDevice recognises the WatchV2-PM_Only
        /// file name and reports a PM completion.
        /// </summary>
        private void Flash_PM(string portname, string serial_ID, MainWindow m_inst, FlashPlatformSelection.TARGET_PLATFORM e_TargetPlatform)
        {
            Console.WriteLine("Flash PM called");
            current_serial_ID = serial_ID;
            StartPosition = FormStartPosition.Manual;
            // Centres over the main window with integer division; a window at X=100 that is 1000
            // wide with a 480-wide form gives X = 100 + 520/2 = 360.
            Location = new System.Drawing.Point(m_inst.Location.X + (m_inst.Width - this.Width) / 2, m_inst.Location.Y + (m_inst.Height - this.Height) / 2);
            Show();
            lbl_serial_port.Text = portname;
            e_FlashTarget = FlashTarget.PM;
            SerialFlashprogrammer(e_TargetPlatform, e_FlashTarget, PMonly_hex_path, portname);
        }

        /// <summary>
        /// Shows the form on top, centred on the main window, and starts the PS image flash for
        /// sensor board 2 or 3. The parameter e_sensorinfo hides the field of the same name, which
        /// firmware_PS has already set.
        /// </summary>
        private void Flash_PS(string portname, string serial_ID,MainWindow m_inst, FlashSettings.SENSORBOARD_INFO e_sensorinfo)
        {
            current_serial_ID = serial_ID;
            StartPosition = FormStartPosition.Manual;
            Location = new System.Drawing.Point(m_inst.Location.X + (m_inst.Width - this.Width) / 2, m_inst.Location.Y + (m_inst.Height - this.Height) / 2);
            TopMost = true;
            Show();
            lbl_serial_port.Text = portname;
            e_FlashTarget = FlashTarget.PS;
            if (e_sensorinfo == FlashSettings.SENSORBOARD_INFO.SENSORBOARD_2)
            {
                SerialFlashprogrammer(FlashPlatformSelection.TARGET_PLATFORM.M3, e_FlashTarget, SB2_hex_path, portname);
            }
            else if (e_sensorinfo == FlashSettings.SENSORBOARD_INFO.SENSORBOARD_3)
            {
                SerialFlashprogrammer(FlashPlatformSelection.TARGET_PLATFORM.M3, e_FlashTarget, SB3_hex_path, portname);
            }
        }

        #endregion Function For Flash_PM

        #region M3 Flash Programmer API
        /// <summary>
        /// Set by read_until when a line ending was seen; reset at the start of each call.
        /// </summary>
        private bool found = false;
        /// <summary>
        /// End address (start plus length) of each hex area in the file being written; only its
        /// maximum is used, for the log line.
        /// </summary>
        private List<uint> addresses = new List<uint>();

        public double percentage = 0;
        public string Flash_status = "";

        /// <summary>
        /// Line endings accepted by read_until; either order of CR and LF ends a reply.
        /// </summary>
        private string[] eols = new string[] { "\r\n", "\n\r" };

        /// <summary>
        /// Creates a new port object on each call, with 115200 baud, 8 data bits, one stop bit, the
        /// default of no parity and a 10000-byte read buffer. Open failures are logged and not
        /// rethrown.
        /// </summary>
        public void open_serialport(string comport)
        {
            try
            {
                ComPort = new SerialPort()
                {
                    PortName = comport,
                    BaudRate = (int)115200,
                    DataBits = 8,
                    StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One"),
                    ReadBufferSize = 10000,
                };

                if (!ComPort.IsOpen)
                {
                    try
                    {
                        Debug.WriteLine("comport opened ...");
                        ComPort.Open();
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(e);
                    }
                }
                else
                {
                    Debug.WriteLine("comport already opened ...");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Worker body for the M3 path. It handshakes and loads the flash loader, marks the target
        /// image as loaded, sends A at address 0 and writes the image. It then sets the static
        /// outcome flags from the image's file name, so FlashCompleted knows whether PS or PM just
        /// finished. An exception from the preamble or the A command leads to the not-in-boot-mode
        /// dialog.
        /// </summary>
        public void M3_loadDevice(String bin_path, FlashTarget p_target)
        {
            Debug.WriteLine("Loading M3 Platform Device ...");
            
            Invoke(new Action(() => {
                lbl_baudrate.Text = M3_BAUDRATE;
                lbl_targetName.Text = M3_TARGET_NAME;
            }));

            bool status = false;
            try
            {
                status = connection_preamble();
                if (status)
                {
                    // Set before the A command so that the following write_to_flash reports byte
                    // progress instead of the loading label.
                    is_binloaded = true;
                    send_command("A", 0x00000000, 5, "", 1, 6);
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                is_binloaded = false;
                status = false;
            }
            if (status)
            {
                bool w_status = write_to_flash(bin_path, p_target);

                if (w_status)
                {
                    // The outcome is chosen by file name, so an image with any other name is still
                    // flashed but sets neither completion flag.
                    if (Path.GetFileNameWithoutExtension(bin_path) == "WatchV2-PS" || Path.GetFileNameWithoutExtension(bin_path) == "WatchV3-PS")
                    {
                        is_PSflash_completed = true;
                        is_PMflash_completed = false;
                        is_binloaded = false;
                    }
                    else if (Path.GetFileNameWithoutExtension(bin_path) == "WatchV2-PM_Only")
                    {
                        is_PSflash_completed = false;
                        is_PMflash_completed = true;
                        is_binloaded = false;
                    }
                    else if (Path.GetFileNameWithoutExtension(bin_path) == "WatchV2-PM" || Path.GetFileNameWithoutExtension(bin_path) == "WatchV3-PM")
                    {
                        is_PSflash_completed = false;
                        is_PMflash_completed = true;
                        is_binloaded = false;
                    }
                    Debug.WriteLine("Device load complete");
                }
                else
                {
                    // write_to_flash returns false for any caught exception, so this branch covers
                    // a rejected W command as well as an unreadable file.
                    Debug.WriteLine("Device not in boot mode");

                    MetroFramework.MetroMessageBox.Show(new FlashProgrammer(), "Binary file not found", "Firmware upgrade failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    is_bootmode_notset = true;
                    is_PSflash_completed = false;
                    is_PMflash_completed = false;
                }
            }
            else
            {
                Debug.WriteLine("Device not in boot mode");
                MetroFramework.MetroMessageBox.Show(new FlashProgrammer(), "Couldn't connect to the device!\nDevice is not in BOOT Mode.Please Try Again ", "Firmware upgrade failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                is_bootmode_notset = true;
                is_PSflash_completed = false;
                is_PMflash_completed = false;
            }

        }
        #endregion M3 Flash Programmer API

        #region M4 Flash Programmer API
        /// <summary>
        /// Python-style range used by chunked: start is inclusive and stop exclusive, counting up
        /// for a positive step or down for a negative one. A step that points away from stop yields
        /// nothing; for example (0, 10, -1) is empty.
        /// </summary>
        public static class EnumerableUtilities
        {
            public static IEnumerable<int> RangePython(int start, int stop, int step = 1)
            {
                // Because this is an iterator, the zero-step exception is thrown on the first
                // MoveNext, not when RangePython is called.
                if (step == 0) throw new ArgumentException("Parameter step cannot equal zero.");
                if ((start < stop) && (step > 0))
                {
                    for (int i = start;       //Starting Count
                             i < stop;       //Ending Count
                             i += step)
                        yield return i;
                }
                else if ((start > stop) && (step < 0))
                {
                    for (int i = start;
                            i > stop;
                            i += step)
                        yield return i;
                }
            }

            // overload method
            public static IEnumerable<int> RangePython(int stop)
            {
                // RangePython(3) yields 0, 1 and 2.
                return RangePython(0, stop, 1);
            }
        }

        /// <summary>
        /// Worker body for the M4 path. It hides the port and baud-rate rows and starts cmd.exe
        /// with redirected input and output. It types the quoted DfuseCommand line, closes input
        /// and reads output line by line until end of stream, passing each line to
        /// UpdateM4FlashingProgress. In finally, the shell process is disposed and any DfuSeCommand
        /// processes are killed, whether the run succeeded or threw.
        /// </summary>
        public void M4_LoadDevice(string command,string Argument, string binPath)
        {
            Debug.WriteLine("Loading M4 Platform Device ...");
            Process proc = new Process();
            
            try
            {
                Invoke(new Action(() => {
                    ClientSize = new Size(471, 235);
                    // Setting these two rows to 0 percent collapses the serial-port and baud-rate
                    // rows, which this path leaves empty.
                    tableLayoutPanel2.RowStyles[1].SizeType = SizeType.Percent;
                    tableLayoutPanel2.RowStyles[1].Height = 0f;
                    tableLayoutPanel2.RowStyles[2].SizeType = SizeType.Percent;
                    tableLayoutPanel2.RowStyles[2].Height = 0f;
                    lbl_serial_port.Text = "--";
                    lbl_baudrate.Text = "--";
                    lbl_targetName.Text = M4_TARGET_NAME;
                }));

              
                // Both paths are wrapped in double quotes so that spaces in the application
                // directory do not split them into separate arguments.
                binPath = String.Format("\"{0}\"", binPath);
                command = String.Format("\"{0}\"", command);
                string Q_Command = command + " " + Argument + " " + binPath;

                proc.StartInfo.FileName = "cmd.exe";
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardInput = true;

                proc.Start();
               
                proc.StandardInput.WriteLine(Q_Command);
                proc.StandardInput.Flush();
                // Closing standard input makes cmd.exe exit after the single command, so the
                // output stream reaches end-of-file and the loop below can finish.
                proc.StandardInput.Close();

                Invoke(new Action(() => {
                    lbl_flashTarget.Text = "Loading firmware binary";
                }));
                // ReadLine blocks until the tool writes a line, so progress updates follow its
                // output as it appears.
                while (!proc.StandardOutput.EndOfStream)
                {
                    commandResponse = proc.StandardOutput.ReadLine();

                    eUpgradeStatus = UpdateM4FlashingProgress(commandResponse);
                    if (eUpgradeStatus == UPGRADE_STATUS.FAIL)
                    {
                        break;
                    }

                    if (commandResponse.Contains(DFUSE_EXT))
                    {
                        isCommandExecuted = true;
                    }

                    // The stopwatch starts on the first .dfu line; later calls to Start on a
                    // running Stopwatch do not restart it.
                    if (isCommandExecuted)
                    {
                        isCommandExecuted = false;
                        InitStopWatch(stopWatch);
                    }
                }

                // When the last line gave no verdict, the run counts as a failed command if it
                // ended less than 2000 ms after the first .dfu line, or if no such line appeared
                // and the elapsed time stayed 0. A longer run keeps the flags that
                // UpdateM4FlashingProgress set.
                if (eUpgradeStatus == UPGRADE_STATUS.NONE)
                {
                    if (stopWatch.ElapsedMilliseconds < timeout)
                    {
                        is_CommandExecutionFailed = true;
                        is_bootmode_notset = false;
                        is_PSflash_completed = false;
                        is_PMflash_completed = false;
                    }
                }
           
                // Stopping and resetting the shared stopwatch lets the next run time from zero.
                DeinitStopWatch(stopWatch);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in M4LoadDevice API = " + e);
            }
            finally
            {
                // Runs after an exception too, so no DfuSeCommand process outlives this run.
                KillProcess(ref proc);
            }
        }
        private void KillProcess(ref Process proc)
        {
            try
            {
                proc.Dispose();
                // Kills every process with this name, not only the one started here.
                Process[] allProcesses = Process.GetProcessesByName("DfuSeCommand");
                foreach (Process alpr in allProcesses)
                {
                    alpr.Kill();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Killprocess API = " + e);
            }
        }
        /// <summary>
        /// Classifies one DfuseCommand output line. Download and erase lines update the label and
        /// progress bar and return NONE. Success and verify lines return PASS, and success also
        /// marks PM as completed for FlashCompleted. The device-not-found line shows the boot-mode
        /// error, sets the failure flags and returns FAIL; other lines and parse errors return
        /// NONE.
        /// </summary>
        private UPGRADE_STATUS UpdateM4FlashingProgress(string response)
        {
            int Percentage =0;

            try
            {
                Debug.WriteLine("Original Response = " + response);
                Debug.WriteLine("");

                if (response.Contains(ResponseIdentifier_OnUpgrade) || response.Contains(ResponseIdentifier_OnErase))
                {

                    // Each space-separated token that contains '(' is taken as the percentage
                    // field.
                    string[] words = response.Split(' ');

                    foreach (string ss in words)
                    {
                        if (ss.Contains('('))
                        {
                            // Drops the first character and the last four, so only the characters
                            // between them are converted. A token of any other shape makes Convert
                            // throw; the catch below logs it, the bar stays unchanged and NONE is
                            // returned.
                            string perc = ss.Substring(1);
                            perc = perc.Substring(0, perc.Length - 4);
                            Percentage = Convert.ToInt32(perc);

                            // Invoke runs synchronously, so the lambda sees the Percentage just
                            // parsed.
                            Invoke(new Action(() => {
                                if (response.Contains(ResponseIdentifier_OnUpgrade))
                                {
                                    lbl_flashTarget.Text = "Flashing firmware";
                                }
                                else if (response.Contains(ResponseIdentifier_OnErase))
                                {
                                    lbl_flashTarget.Text = "Erasing firmware";
                                }
                                lbl_flashedBytes.Visible = false;
                                pb_flashprogress.Visible = true;
                                pb_flashprogress.Value = Percentage;
                            }));

                            Debug.WriteLine("Flash Completed Percentage... " + Percentage);
                        }
                    }
                }
                else if (response.Contains(ResponseIdentifier_OnSuccess))
                {
                    Debug.WriteLine("Upgraded Successfully !");
                    is_PSflash_completed = false;
                    // Marking PM rather than PS sends FlashCompleted into its PM branch, which
                    // shows the reset prompt and closes the form.
                    is_PMflash_completed = true;
               
                      pb_flashprogress.Value = 100;
                return UPGRADE_STATUS.PASS;
                }
                else if (response.Contains(ResponseIdentifier_OnVerified))
                {
                    Debug.WriteLine("verified Success !");
                   
                    return UPGRADE_STATUS.PASS;

                }
                else if (response.Contains(ResponseIdentifier_OnDeviceNotFound))
                {
                    Debug.WriteLine("Device not in boot mode");
                    MetroFramework.MetroMessageBox.Show(new FlashProgrammer(), "Couldn't connect to the device!\nDevice is not in BOOT Mode.Please Try Again ", "Firmware upgrade failed", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    is_bootmode_notset = true;
                    is_PSflash_completed = false;
                    is_PMflash_completed = false;
                    return UPGRADE_STATUS.FAIL;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in UpdateM4FlashingProgress = " + e);
            }

         
            return UPGRADE_STATUS.NONE;
        }
        

        private void InitStopWatch(Stopwatch stopWatch)
        {
            if(stopWatch!=null)
            {
                stopWatch.Start();
            }
        }

        /// <summary>
        /// Reset clears the elapsed time, so a later run that never sees a .dfu line reads zero.
        /// </summary>
        private void DeinitStopWatch(Stopwatch stopWatch)
        {
            if(stopWatch!=null)
            {
                stopWatch.Stop();
                stopWatch.Reset();
            }
        }
        /// <summary>
        /// Performs the same handshake, loader load and A command at address 0 as M3_loadDevice,
        /// without writing an image; exceptions from send_command reach the caller.
        /// </summary>
        public void Erase_device()
        {
            Debug.WriteLine("Erasing device ...");

            connection_preamble();
            send_command("A", 0x00000000, 5, "", 1, 6);

            Debug.WriteLine("Flash erase complete");
        }
        /// <summary>
        /// Total characters of all hex areas in the image being written, reset to 0 at the start of
        /// each write_to_flash call; progress and the cap on written use it.
        /// </summary>
        int bin_loader_size
        {
            get;
            set;
        }
        /// <summary>
        /// Handshakes with the bootloader, writes the flash-loader hex, sends R at the given
        /// address and handshakes again. The returned status depends only on the first connect. A
        /// rejected R command throws out to the caller.
        /// </summary>
        private bool connection_preamble()
        {
            bool status = false;

            Debug.WriteLine("In connection_preamble");

            bool device_data = connect();
            if (device_data)
            {
                // Called without a target; M3_loadDevice sets is_binloaded true only after this
                // preamble returns, so on a first run the loader is written with the loading
                // label.
                write_to_flash(loader_bin_path);

                send_command("R", 0x10000C05, 5, "", 1, 6);

                // Repeats the ADuC banner handshake after the R command before the caller
                // continues.
                connect();

                status = true;
            }
            else
            {
                status = false;
            }

            return status;
        }
        /// <summary>
        /// Makes up to MAX_ATTEMPT (3) probes. Each probe clears both buffers, sends one carriage
        /// return, waits 100 ms and reads up to 200 characters or one line; a reply starting with
        /// ADuC counts as connected. An exception in an attempt is logged and the next attempt
        /// follows.
        /// </summary>
        private bool connect()
        {
            int Attempt = 1;
            while (Attempt <= MAX_ATTEMPT)
            {
                try
                {
                    Debug.WriteLine("In connect Attempt = " + Attempt);

                    // Clearing first keeps stale bytes from an earlier reply from being read as
                    // this probe's answer.
                    clear_serialport_buffer();

                    //2.2.1 Dummy packets for comms authentication
                    char[] dummy_packet = new char[1];
                    dummy_packet[0] = '\r';
                    ComPort.Write(dummy_packet, 0, dummy_packet.Length);

                    Thread.Sleep(100);
                    string response = read_until(200, eols);
                    if (response.StartsWith("ADuC"))
                    {
                        Debug.WriteLine("Connected to device");
                        return true;
                    }
                }
                catch (Exception e)
                {
                    Debug.WriteLine("Exception in connect = " + e.Message);
                }

                Attempt += 1;
            }

            return false;
        }
        /// <summary>
        /// Polls ReadExisting and appends to the reply until a line ending from eols appears or the
        /// reply reaches size characters. It also stops after ten polls in total return nothing.
        /// The empty polls need not be consecutive and run back to back, which is why connect
        /// sleeps 100 ms before calling this.
        /// </summary>
        private string read_until(int size, string[] eols)
        {

            var line = "";
            int status = 0;
            found = false;

            Debug.WriteLine("In read_until");
            while (true)
            {
                var read_bytes = ComPort.ReadExisting();
                line += read_bytes;
                Debug.WriteLine("In read_until line = " + line);

                if (read_bytes == "")
                {
                    status += 1;
                }
                if (status >= 10)
                {
                    break;
                }
                foreach (var eol in eols)
                {
                    if (line.Contains(eol))
                    {
                        found = true;
                        break;
                    }
                }
                if (found || (line.Length >= size))
                {
                    break;
                }

            }

            Debug.WriteLine("Device revision = " + line);
            return line;

        }
        /// <summary>
        /// Drops unread input and unsent output on ComPort; connect calls it before each probe.
        /// </summary>
        public void clear_serialport_buffer()
        {
            ComPort.DiscardInBuffer();
            ComPort.DiscardOutBuffer();
        }
        /// <summary>
        /// Builds and sends one bootloader packet, then waits for a one-byte reply that must equal
        /// expect (6 by default), or throws Command Failed. The layout is 0x07 0x0E, a length byte,
        /// the command character, the address with its most significant byte first, the data chunk
        /// and a checksum. With p_length 0, the length byte is 5 plus the chunk length; with other
        /// values except 3 it is 5.
        /// </summary>
        private void send_command(string s_char, uint addrs, int p_length = 0, string p_chunk = "", double timeout = 1, int expect = 6)
        {
            try
            {
                int cksum = 0;
                byte[] packet = null;
                if (!((s_char.Length == 1) && (addrs >= 0)) || addrs > 0xffffffff)
                {
                    throw (new Exception("Value Error"));
                }
                else if (p_chunk.Length > (0xff - 5))
                {
                    // The limit 0xff - 5 = 250 keeps 5 plus the chunk length within the one-byte
                    // length field; a 248-character W chunk gives 253 (0xFD).
                    throw (new Exception("Too much data"));
                }
                else if (p_length == 0)
                {
                    packet = new byte[8];
                    packet[0] = 0x07;
                    packet[1] = 0x0e;
                    packet[2] = (byte)(5 + p_chunk.Length);
                    var arr = stringToASCII8(s_char);
                    packet[3] = arr[0];
                    // BitConverter yields the host's byte order; on a little-endian PC the reverse
                    // puts the most significant byte first, so address 0x10000C05 goes out as 10
                    // 00 0C 05.
                    var arr2 = BitConverter.GetBytes(addrs);
                    Array.Reverse(arr2);
                    Array.Copy(arr2, 0, packet, 4, arr2.Length);
                }
                else if (p_length != 3)
                {
                    packet = new byte[8];
                    packet[0] = 0x07;
                    packet[1] = 0x0e;
                    packet[2] = 0x05;
                    var arr = stringToASCII8(s_char);
                    packet[3] = arr[0];
                    var arr2 = BitConverter.GetBytes(addrs);
                    Array.Reverse(arr2);
                    Array.Copy(arr2, 0, packet, 4, arr2.Length);
                }

                if (!(packet == null))
                {
                    string packetString = ASCII8ToString(packet);
                    packetString = packetString + p_chunk;

                    // The checksum covers everything after the two header bytes: length, command,
                    // address and data.
                    string checksumgenpacket = packetString.Substring(2, packetString.Length - 2);

                    byte[] packet1 = stringToASCII8(checksumgenpacket);
                    foreach (byte b in packet1)
                    {
                        cksum += b;
                        
                    }
                    // Two's-complement checksum, so those bytes plus the checksum sum to a
                    // multiple of 256. For A at address 0 with p_length 5: 5 + 0x41 = 70, and (256
                    // - 70) % 256 = 186 (0xBA). The outer % 256 turns a sum that is already a
                    // multiple of 256 into 0 instead of 256.
                    cksum = (256 - cksum % 256) % 256;

                    // A char below 256 becomes the same single byte under ISO-8859-1, so appending
                    // it and re-encoding sends exactly that checksum byte.
                    char chksum = (char)(cksum);
                    packetString = packetString + chksum;
                    byte[] __packet = stringToASCII8(packetString);


                    ComPort.Write(__packet, 0, __packet.Length);

                    // ReadByte waits at most 3000 ms and then throws TimeoutException, which
                    // reaches the caller like a failed command.
                    ComPort.ReadTimeout = 3000;
                    DateTime dt_new = DateTime.Now;
                    int buffer = 0;
                    // Zero bytes are skipped, and the first nonzero byte is taken as the reply.
                    while ((dt_new - DateTime.Now).TotalSeconds < timeout)
                    {
                        buffer = (int)ComPort.ReadByte();

                        if (buffer != 0)
                        {
                            break;
                        }
                    }

                    if (buffer != expect)
                    {
                        throw (new Exception("Command Failed"));
                    }

                }

            }
            catch (Exception)
            {
                throw;
            }
        }
       
        /// <summary>
        /// ISO-8859-1 maps each byte 0–255 to the character with the same code and back. This
        /// helper and the next one therefore convert packets and padding without changing their
        /// length or values, and send_command and write_to_flash rely on that.
        /// </summary>
        private string ASCII8ToString(byte[] ASCIIData)
        {
            Encoding iso = Encoding.GetEncoding("iso-8859-1");
            
            return iso.GetString(ASCIIData);
        }

        private byte[] stringToASCII8(string p_str)
        {
            Encoding iso_89591 = Encoding.GetEncoding("iso-8859-1");
            return iso_89591.GetBytes(p_str);
        }
        /// <summary>
        /// Splits data into consecutive pieces of size characters and yields each piece with its
        /// offset. For 600 characters and size 248, the offsets are 0, 248 and 496, and the last
        /// piece shrinks to 104. Data shorter than size is yielded once, whole, and empty data
        /// yields nothing.
        /// </summary>
        IEnumerable<KeyValuePair<int, string>> chunked(string data, int size)
        {

            var data_length = data.Length;
            var i_data = "";
            foreach (int i in EnumerableUtilities.RangePython(0, data_length, size))
            {
                if (data_length >= size)
                {
                    if ((data_length - i) < size)
                    {
                        // Changing size only trims the last piece; the range's step was fixed when
                        // RangePython was called.
                        size = data_length - i;
                    }
                    i_data = data.Substring(i, size);
                }
                else
                {
                    i_data = data;
                }
                yield return new KeyValuePair<int, string>(i, i_data);
            }
        }
        /// <summary>
        /// Parses an Intel-hex file with ihex and programs every area in 248-character chunks. Each
        /// chunk is padded with 0xFF to full length and sent as a W command to the area start plus
        /// the chunk offset. While is_binloaded is true it reports byte progress and a completion
        /// label for p_target; otherwise it only shows which binary is loading. Returns true when
        /// every chunk is acknowledged and false on any exception, such as a missing file or a
        /// rejected command.
        /// </summary>
        private bool write_to_flash(string p_loader_bin_path,FlashTarget p_target = FlashTarget.NONE, int length = 0)
        {
            bin_loader_size = 0;
            written = 0;
            try
            {
                using (FileStream m_file = File.OpenRead(p_loader_bin_path))
                {
                    Debug.WriteLine("Reading hex file");
                    addresses.Clear();
                    m_ihex = new ihex();
                    m_ihex.Read_hex(m_file);

                    Debug.WriteLine("Reading hex file completed");
                    // Sums area lengths into bin_loader_size and records each area's end address;
                    // an area at 0x1000 holding 600 characters ends at 0x1258.
                    foreach (KeyValuePair<uint?, string> pair in m_ihex.areas)
                    {
                        bin_loader_size += (pair.Value.Length);
                        uint? Addr = pair.Key;
                        long? ff = Addr + pair.Value.Length;
                        uint min = (uint)ff;

                        addresses.Add(min);



                    }

                    // An empty file is only logged here, and processing continues.
                    if (bin_loader_size <= 0)
                    {
                        Debug.WriteLine("Skipping empty file");
                    }

                    var Minimum = m_ihex.areas.Keys.Min();
                    // Get first address to program
                    uint start = (uint)Minimum;
                    // start and end feed only the log line below; chunk addresses come from each
                    // area's own key.
                    uint end = addresses.Max();

                    Debug.WriteLine("File : {0} ({1} bytes , 0x{2} - 0x{3} ", Path.GetFileName(p_loader_bin_path), bin_loader_size, start.ToString("X"), end.ToString("X"));
                    var padded_data = "";
                    // This local and the percentage in the lambda below hide the public fields of
                    // the same names, which this method leaves unchanged.
                    string Flash_status = "";
                    // A single 0xFF byte, turned into one padding character per loop pass.
                    byte[] __packet = { 0xFF };

                    foreach (KeyValuePair<uint?, string> pair in m_ihex.areas)
                    {
                        foreach (KeyValuePair<int, string> dpair in chunked(pair.Value, 248))
                        {

                            if (is_binloaded)
                            {
                                Flash_status = "Flashed  " + written + " / " + bin_loader_size + " bytes";

                                Invoke(new Action(() => {
                                    if (p_target == FlashTarget.PM)
                                    {
                                        lbl_flashTarget.Text = "Flashing firmware";
                                    }
                                    else if (p_target == FlashTarget.PS)
                                    {
                                        lbl_flashTarget.Text = "Flashing Sensorboard";
                                    }

                                lbl_flashedBytes.Visible = true;
                                    pb_flashprogress.Visible = true;
                                    lbl_flashedBytes.Text = Flash_status;
                                    // Invoke runs synchronously, so this uses written as it stands
                                    // before the current chunk is sent; 496 of 600 shows 82
                                    // percent.
                                    double percentage = ((double)(written) / (double)(bin_loader_size));
                                    pb_flashprogress.Value = (int)(percentage * 100);
                                }));

                            }
                            else
                            {
                                // While the loader loads, the label names the board about to be
                                // flashed: the motherboard after a finished PS image, the sensor
                                // board when neither flag is set.
                                Invoke(new Action(() => {
                                    if (is_PSflash_completed == true && is_PMflash_completed == false)
                                    {
                                        lbl_flashTarget.Text = "Loading Motherboard binary";
                                    }
                                    else if (is_PSflash_completed == false && is_PMflash_completed == false)
                                    {
                                        lbl_flashTarget.Text = "Loading Sensorboard binary";
                                    }

                                }));
                            }

                            padded_data = dpair.Value;
                            if (length == 0)
                            {
                         
                                // Pads with 0xFF up to 248 characters; the loop stops as soon as
                                // that length is reached, so full chunks get no padding.
                                foreach (var _ in Enumerable.Range(0, 248))
                                {
                                    if (padded_data.Length == 248)
                                    {
                                        break;
                                    }
                                    padded_data += ASCII8ToString(__packet);
                                }

                                // With length 0 the packet length byte is 5 + 248 = 253, and the
                                // address is the area key plus the chunk offset.
                                send_command("W", (uint)(pair.Key + dpair.Key), 0, padded_data);
                            }
                            else
                            {
                                send_command("W", (uint)(pair.Key + dpair.Key), 3, padded_data);
                            }

                            

                            // written counts padded bytes, so it can pass the real size and is
                            // capped; for one 600-character area it goes 248, 496, then 744 capped
                            // to 600.
                            written += padded_data.Length;
                            if (written > bin_loader_size)
                            {
                                written = bin_loader_size;
                            }
                        }
                    }
                    // The final update sets the bar to 100 and shows the completion text for the
                    // target board.
                    if (is_binloaded)
                    {
                        Flash_status = "Flashed  " + written + " / " + bin_loader_size + " bytes";
                        Invoke(new Action(() => {
                            if (p_target ==FlashTarget.PM)
                            {
                                lbl_flashTarget.Text = "Motherboard upgrade Completed";
                            }
                            else if (p_target == FlashTarget.PS)
                            {
                                lbl_flashTarget.Text = "Sensorboard upgrade Completed";
                            }
                            lbl_flashedBytes.Text = Flash_status;
                            pb_flashprogress.Value = 100;
                        }));
                    }
                    Debug.WriteLine("Flashing... {0}/{1} OK", written, bin_loader_size);

                    return true;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

          
        } 
        #endregion M4 Flash Programmer API

        #region PERSEUS DFU FUNCTIONALITY

        /// <summary>
        /// Entry point for the nRF52840 path: shows the form on top, centred on the main window,
        /// hides the baud-rate row and awaits DoUpdate. Being async void, it returns to its caller
        /// once DoUpdate first yields, and the caller cannot observe its exceptions, so they are
        /// handled here. A serial-transport timeout shows a message and closes the form; any other
        /// exception is only logged and the form stays open. m_inst.update_connectionstatus runs
        /// after either outcome.
        /// </summary>
        public async void updateFirmware_perseus(string serialPort, MainWindow m_inst)
        {
            StartPosition = FormStartPosition.Manual;
            Location = new System.Drawing.Point(m_inst.Location.X + (m_inst.Width - this.Width) / 2, m_inst.Location.Y + (m_inst.Height - this.Height) / 2);
            TopMost = true;
            Show();
            lbl_serial_port.Text = serialPort;

            Invoke(new Action(() => {
                ClientSize = new Size(471, 235);
                tableLayoutPanel2.RowStyles[2].SizeType = SizeType.Percent;
                tableLayoutPanel2.RowStyles[2].Height = 0f;

                lbl_serial_port.Text = serialPort;
                lbl_flashTarget.Text = "Loading firmware";
                lbl_targetName.Text = PERSEUS_TARGET_NAME;
            }));

            try
            {
                await DoUpdate(serialPort);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Exception in updateFirmware {ex.Message}");
                if (ex.Message.Contains(ResponseIdentifier_SerialTimeout))
                {
                    string resp_msg = "";
                    // A timeout after progress has started is reported as a transport timeout; one
                    // before any progress means the device never answered, reported as not in boot
                    // mode.
                    if(is_perseusDFU_started == true)
                    {
                        resp_msg = "Timeout in serial transport.Please Try Again ";
                    }
                    else
                    {
                        resp_msg = "Couldn't connect to the device!\nDevice is not in BOOT Mode.Please Try Again ";
                    }
                    MetroFramework.MetroMessageBox.Show(new FlashProgrammer(), resp_msg, "Firmware upgrade failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    form_close();
                    resp_msg = null;
                }
            }
            m_inst.update_connectionstatus();


        }

        /// <summary>
        /// Builds a serial DFU transport on the given port, loads the update package from
        /// Perseus_Dfu_path and runs the DFU operation with ReceiveProgress as its progress
        /// callback. Once Start completes it calls the parameterless FlashCompleted; exceptions
        /// propagate to updateFirmware_perseus.
        /// </summary>
        public async Task DoUpdate(string serialPort)
        {
            var file = Perseus_Dfu_path;

            Console.WriteLine($"Setting up serial transport on {serialPort}...");
            DfuTransportSerial transport = new DfuTransportSerial(serialPort);


            Console.WriteLine($"Reading firmware update file at {file}...");
            var updates = await DfuUpdates.FromZipFile(file);

            Console.WriteLine("Starting DFU operation, please ensure the device is plugged in and in DFU mode");
            var operation = new DfuOperation(updates, transport, ReceiveProgress);

            await operation.Start();

            Console.WriteLine("DFU operation complete...");
            FlashCompleted();
        }

        /// <summary>
        /// Progress callback from the DFU operation. The first call switches the label to flashing
        /// and shows the bar and byte label. Every call shows flashed over total and sets the bar;
        /// 30000 of 120000 gives 25.
        /// </summary>
        public void ReceiveProgress(uint flashed, uint totalsize)
        {
            if (is_perseusDFU_started == false)
            {
                lbl_flashTarget.Text = "Flashing firmware";
                lbl_flashedBytes.Visible = true;
                pb_flashprogress.Visible = true;
                is_perseusDFU_started = true;
            }

          
            
            lbl_flashedBytes.Text = "Flashed  " + flashed + " / " + totalsize + " bytes";
            pb_flashprogress.Value = (int)(((double)flashed / totalsize) * 100);
        }

        /// <summary>
        /// Completion for the nRF path: sets the bar to 100 and waits 1.5 s so the label is seen,
        /// then shows a blocking success dialog. After that it sets the static completed flag and
        /// clears is_perseusDFU_started, so a later run goes through the first-progress setup
        /// again, and closes the form.
        /// </summary>
        public void FlashCompleted()
        {
            Invoke(new Action(() => {
                pb_flashprogress.Value = 100;
                lbl_flashTarget.Text = "Firmware upgrade completed";
                lbl_flashedBytes.Text = "";
            }));
            Thread.Sleep(1500);
            MetroFramework.MetroMessageBox.Show(new FlashProgrammer(), "Firmware Upgraded Successfully", "Firmware Upgraded Successfully", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            is_firmwareUpgrade_completed = true;
            is_perseusDFU_started = false;
            form_close();
        }

        #endregion PERSEUS DFU FUNCTIONALITY
    }
}
