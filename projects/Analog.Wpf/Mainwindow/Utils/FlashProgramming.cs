/*
 * Runs firmware upgrades for two device families from a WPF app. For the EVAL-ADPDUCZ board, it
 * finds the board's COM port through the FTDI driver and runs the DfuseCommand executable through
 * cmd.exe on a delegate's asynchronous thread. It turns that tool's output lines into progress and
 * status, then reconfigures an FTDI CBUS pin. For the PERSEUS and VSM targets, it lists candidate
 * COM ports through WMI and the registry, then runs a packaged DFU utility twice: first with a
 * bootloader package, then with the application package once that run reports success or a
 * retryable error. UI updates go only through delegate and Action fields the caller assigns
 * beforehand, while static and instance flags carry the outcome between process handlers and
 * completion routines.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using FTD2XX_NET;
using Microsoft.Win32;
using MultimodeView_APP;
using MVVM_Framework;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using static Analog.Generic.AlertBoxForm;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;

namespace Mainwindow.Utils
{
    /// <summary>
    /// Reached as one shared object through Instance. Its mutable fields are shared by UI-thread
    /// calls, thread-pool flashing work and process-output handlers, so the order of the calls
    /// below matters.
    /// </summary>
    public class FlashProgramming
    {
        /// <summary>
        /// These identifiers are matched with Contains against each line the DfuseCommand tool
        /// prints, so a line only has to include the text, not equal it.
        /// </summary>
        private const string ResponseIdentifier_OnUpgrade = "Target 00: Upgrading - Download Phase";
        private const string ResponseIdentifier_OnErase = "Target 00: Upgrading - Erase Phase";
        private const string ResponseIdentifier_OnSuccess = "Upgrade successful !";
        private const string ResponseIdentifier_OnVerified = "Verify successful !";
        /// <summary>
        /// Seeing this text makes UpdateM4FlashingProgress report FAIL, which stops M4_LoadDevice
        /// from reading further output.
        /// </summary>
        private const string ResponseIdentifier_OnDeviceNotFound = "0 Device(s) found. Plug your DFU Device !";
        private const string CommandPrompt = "cmd.exe";
        private const string DFUSE_EXT = ".dfu";
        /// <summary>
        /// Compared with exception messages caught in updateFirmware_perseus; the matching branch
        /// picks its alert text from is_perseusDFU_started.
        /// </summary>
        private const string ResponseIdentifier_SerialTimeout = "Timeout while reading from serial transport";
        /// <summary>
        /// Placed between the quoted tool path and the quoted .dfu path when M4_LoadDevice builds
        /// its command line.
        /// </summary>
        private const string DfuseCommand_Arguments = "-c --de 0 -d --v --fn";
        /// <summary>
        /// Sent to the target display callback for both the PERSEUS and VSM selections instead of
        /// the selection string itself.
        /// </summary>
        private const string PERSEUS_TARGET_NAME = "nRF52840";

        /// <summary>
        /// Used only when the PERSEUS/VSM flow completes, to run the UICR read callback and destroy
        /// the transfer clients.
        /// </summary>
        M2M2UARTTransferClass m2m2UartTransferClass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Every firmware, tool and script path below is this base directory plus a relative path,
        /// so the paths resolve next to the running application regardless of the working
        /// directory.
        /// </summary>
        public static string ApplicationDirectory = System.AppContext.BaseDirectory;
        /// <summary>
        /// Set to true only after a successful finish: after a 1.5 s pause on the M4 path, or a 5 s
        /// pause on the PERSEUS/VSM path. This class never sets it back to false.
        /// </summary>
        public static bool is_firmwareUpgrade_completed = false;
        /// <summary>
        /// Set when the M4 tool reports no DFU device, or when a stage-one PERSEUS/VSM error line
        /// contains "TypeError"; on that path the user is sent back to the instructions page
        /// instead of a retry.
        /// </summary>
        public static bool is_bootmode_notset = false;
        /// <summary>
        /// Set by M4_LoadDevice when the tool's output ends without a PASS or FAIL verdict while
        /// the stopwatch still reads under timeout.
        /// </summary>
        public static bool is_CommandExecutionFailed = false;
        /// <summary>
        /// Records the selection given to DoUpdate, so that DoFirmwareUpdate, started later from a
        /// process handler, loads the matching application package.
        /// </summary>
        public static string TargetPlatform = "";
        /// <summary>
        /// Created once at type initialization and handed out through Instance.
        /// </summary>
        private static readonly FlashProgramming m_instance = new FlashProgramming();

        /// <summary>
        /// One FTDI handle shared by port discovery and PM_FTDI_init; each of them closes it when
        /// done so the next call can open a device again.
        /// </summary>
        private readonly FTDI ftdi_cbus = new FTDI();
        /// <summary>
        /// Filled by ReadXSeriesEEPROM and written back with only Cbus0 changed.
        /// </summary>
        private FTDI.FT_XSERIES_EEPROM_STRUCTURE eeprom_data = new FTDI.FT_XSERIES_EEPROM_STRUCTURE();
        /// <summary>
        /// FTDI serial numbers from the latest enumeration; cleared only when GetDeviceList
        /// succeeds, so a failed read leaves the earlier list in place.
        /// </summary>
        private readonly List<string> PortList = new List<string>();
        /// <summary>
        /// After getADPDUCZPorts runs, these hold the COM name and FTDI serial number of the device
        /// it opened, or of the last one tried; Upgrade_Firmware passes serial_ID on to the PM
        /// flash.
        /// </summary>
        public string getportname = "";
        public string serial_ID = "";
        private string PMonly_hex_path = ApplicationDirectory + "etc\\Firmware\\WatchV2-PM_Only.hex";
        /// <summary>
        /// Latest line read from the DfuseCommand output.
        /// </summary>
        private string commandResponse = "";
        /// <summary>
        /// Set when an output line mentions a .dfu file and cleared on the same pass, after the
        /// stopwatch is started.
        /// </summary>
        private bool isCommandExecuted = false;
        private string M4Firmware_Multimode_Dfuse_path = ApplicationDirectory + "etc\\Firmware\\Multimode_M4_uC.dfu";
        private string M4Firmware_Adpd_Dfuse_path = ApplicationDirectory + "etc\\Firmware\\Adpd_M4_uC.dfu";
        private string DfuseCommand_EXEPath = ApplicationDirectory + "etc\\Firmware\\DfuseCommand\\DfuseCommand.exe";
        /// <summary>
        /// Created by open_serialport and closed by close_connection; null until open_serialport
        /// has run.
        /// </summary>
        private SerialPort ComPort = null;
        /// <summary>
        /// Executable started for both PERSEUS/VSM DFU runs; the dfu sub-command and its options go
        /// on its command line.
        /// </summary>
        private string pythonUtilScript = ApplicationDirectory + "etc\\Scripts\\FirmwareUpdate\\__main__.exe";
        public bool ftdi_cbus_state = false;
        /// <summary>
        /// Becomes true at the first progress line and false again in FlashCompleted(). The error
        /// handlers use it to tell a transport timeout during the transfer from a device that never
        /// answered.
        /// </summary>
        public bool is_perseusDFU_started = false;
        /// <summary>
        /// Set by the error handlers when a recognized error line arrives and cleared once that
        /// error has been acted on, so each error leads to one alert or one retry.
        /// </summary>
        private bool is_error_in_process = false;
        /// <summary>
        /// The bootloader package is flashed first by DoUpdate; afterwards DoFirmwareUpdate flashes
        /// one of the two application packages, chosen by TargetPlatform.
        /// </summary>
        private string Perseus_bootloader_path = ApplicationDirectory + "etc\\Firmware\\RALDAREN_bootloader.zip";
        private string Perseus_Dfu_path = ApplicationDirectory + "etc\\Firmware\\RALDAREN_project.zip";
        private string VSM_Dfu_path = ApplicationDirectory + "etc\\Firmware\\RALDAREN_project_VSM.zip";
        private string script_path = ApplicationDirectory + "etc\\Scripts\\FirmwareUpgrade\\__main__.py";
        /// <summary>
        /// Started when the tool echoes a .dfu path, compared with timeout once the output ends,
        /// then stopped and reset.
        /// </summary>
        private Stopwatch stopWatch = new Stopwatch();
        private string SensorType = "";
        /// <summary>
        /// Message chosen by the error handlers and shown in the alert they raise.
        /// </summary>
        private string fw_error_msg = "";
        /// <summary>
        /// Milliseconds compared with the stopwatch in M4_LoadDevice.
        /// </summary>
        private int timeout = 2000;
        /// <summary>
        /// Byte counters parsed from the utility's output: totalLength is the announced size and
        /// percent_data the running sum of progress chunks. Both are set to zero before each run
        /// and after each finish or error.
        /// </summary>
        public uint percent_data = 0;
        public uint totalLength = 0;
        /// <summary>
        /// Raw config text appended after -t on the utility's command line; a missing setting
        /// yields null, which concatenates as an empty string.
        /// </summary>
        private string FW_UPDATE_TIMEOUT = "";
        public bool isBootLoadSuccess = false;
        /// <summary>
        /// Set to true by DoUpdate; ErrorFirmwareDataReceived checks it before choosing between a
        /// retry with the application package and an alert.
        /// </summary>
        private bool isBootMode = false;
        /// <summary>
        /// Public so outside code can set them. DoFirmwareUpdate reads isFirmwarePresent,
        /// isFSFilesPresent and isConfigsPresent right after invoking ConnectPort, CheckFSFileCount
        /// and CheckDCBPresence.
        /// </summary>
        public bool isFirmwarePresent = false;
        public bool isFSFilesPresent = false;
        public bool isDCBPresent = false;
        public bool isLTConfigFilePresent = false;
        public bool isConfigsPresent = false;
        /// <summary>
        /// Saved by updateFirmware_perseus so the stage-one handlers can start the application run
        /// on the same port.
        /// </summary>
        private string serial_port = "";
        private string target_name = "";
        public string battery_percent = "";
        public FlashTarget e_FlashTarget = FlashTarget.NONE;
        private UPGRADE_STATUS eUpgradeStatus = UPGRADE_STATUS.NONE;
        /// <summary>
        /// Hold the asynchronous M4 delegate call; FlashCompleted(IAsyncResult) is its completion
        /// callback.
        /// </summary>
        private IAsyncResult flash_R = null;
        private M4_SerialFlash_Delegate flash_m4 = null;
        public double percentage = 0;
        public string Flash_status = "";

        public enum FlashTarget
        {
            PM = 0,
            PS = 1,
            NONE = 2,
        }

        /// <summary>
        /// Verdict for one output line from UpdateM4FlashingProgress; NONE means the line decided
        /// nothing.
        /// </summary>
        private enum UPGRADE_STATUS
        {
            PASS = 0,
            FAIL = 1,
            NONE = 2,
        }

        /// <summary>
        /// Matches M4_LoadDevice so it can be started with BeginInvoke on a thread-pool thread.
        /// </summary>
        private delegate void M4_SerialFlash_Delegate(string command, string Argument, string binpath);

        /// <summary>
        /// Read by FlashCompleted(IAsyncResult) to pick its branch; UpdateM4FlashingProgress sets
        /// is_PMflash_completed when the tool reports success.
        /// </summary>
        public static bool is_PSflash_completed { get; set; }
        public static bool is_PMflash_completed { get; set; }
        /// <summary>
        /// Serial number copied by Flash_PM so PM_FTDI_init can reopen the same FTDI device.
        /// </summary>
        private string current_serial_ID { get; set; }
        private MultimodeView_APP.View.ProgressWindow messageWindow { get; set; }

        public static FlashProgramming Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Each delegate below is a UI callback wired through its property. Invoking one that was
        /// never set throws NullReferenceException at that call.
        /// </summary>
        public delegate void UpdateBaudRate(string baudRate_value);
        private UpdateBaudRate SetBaudRate = default(UpdateBaudRate);

        /// <summary>
        /// The setter stores the callback; a call such as UpdateBaudRateDelValue(x) invokes the
        /// stored delegate through the getter.
        /// </summary>
        public UpdateBaudRate UpdateBaudRateDelValue
        {
            set { SetBaudRate = value; }
            get { return SetBaudRate; }
        }

        public delegate void UpdateTarget(string target_value);
        private UpdateTarget SetTargetValue = default(UpdateTarget);

        public UpdateTarget UpdateTargetDelValue
        {
            set { SetTargetValue = value; }
            get { return SetTargetValue; }
        }

        public delegate void UpdateSerialPort(string port);
        private UpdateSerialPort Serial_Port = default(UpdateSerialPort);

        public UpdateSerialPort UpdateSerialPortDelValue
        {
            set { Serial_Port = value; }
            get { return Serial_Port; }
        }

        /// <summary>
        /// Receives progress as text: "0" at start, whole percentages while flashing and "100" at
        /// the end.
        /// </summary>
        public delegate void UpdateLoaderValue(string loader_value);
        private UpdateLoaderValue SetLoaderValue = default(UpdateLoaderValue);

        public UpdateLoaderValue UpdateLoaderValueDelValue
        {
            set { SetLoaderValue = value; }
            get { return SetLoaderValue; }
        }

        public delegate void UpdateFirmwareStatus(string status);
        private UpdateFirmwareStatus SetFirmwareStatus = default(UpdateFirmwareStatus);

        public UpdateFirmwareStatus UpdateFirmwareStatusDelValue
        {
            set { SetFirmwareStatus = value; }
            get { return SetFirmwareStatus; }
        }

        /// <summary>
        /// Used by the PERSEUS/VSM flow. UpdateIndeterminateVal and UpdateFirmwareUpgradeStatus are
        /// called without null checks and must be assigned first. ConnectPort, CheckFSFileCount,
        /// CheckDCBPresence and EnterBootLoader are called with ?.Invoke and may stay null.
        /// </summary>
        public Action<bool> UpdateIndeterminateVal;
        public Action<bool> UpdateFirmwareUpgradeStatus;
        public Action<bool> EnterBootLoader;
        public Action GetBatteryPercent;
        public Action ConnectPort;
        public Action CheckFSFileCount;
        public Action CheckDCBPresence;


        /// <summary>
        /// Disabled when an upgrade starts and re-enabled on the UI thread when it completes.
        /// </summary>
        public delegate void UpdateFinishButton(bool enable);
        private UpdateFinishButton SetFinishButtonEnable = default(UpdateFinishButton);

        public UpdateFinishButton UpdateFinishButtonDelValue
        {
            set { SetFinishButtonEnable = value; }
            get { return SetFinishButtonEnable; }
        }

        public delegate void UpdateInstructions(string port);
        private UpdateInstructions Instructions = default(UpdateInstructions);

        public UpdateInstructions UpdateInstructionsDelValue
        {
            set { Instructions = value; }
            get { return Instructions; }
        }

        public delegate void UpdateInstructions_Finished(string port);
        private UpdateInstructions_Finished Instructions_finished = default(UpdateInstructions_Finished);

        public UpdateInstructions_Finished UpdateInstructionsFinishedDelValue
        {
            set { Instructions_finished = value; }
            get { return Instructions_finished; }
        }

        /// <summary>
        /// Logic to retrieve the ADPDUCZ COMPort
        /// </summary>
        /// <returns></returns>
        public List<string> getADPDUCZPorts()
        {
            // Enumerates FTDI devices and records their serial numbers, then tries to open them
            // one by one and returns the COM port of the first that opens. The result holds at
            // most one port name, or the single entry "No Ports".
            List<string> avail_com_ports = new List<string>();
            uint numDevs = 0;
            if (ftdi_cbus.GetNumberOfDevices(ref numDevs) != FTDI.FT_STATUS.FT_OK)
            {
            }

            // Sized from numDevs so the driver can fill one info node per attached device.
            FTDI.FT_DEVICE_INFO_NODE[] Devicelist = new FTDI.FT_DEVICE_INFO_NODE[(Int32)numDevs];

            if (ftdi_cbus.GetDeviceList(Devicelist) == FTDI.FT_STATUS.FT_OK)
            {
                PortList.Clear();
                //Loop through the list and adding all the autheticated UCZs detected through FTDI library  to list
                for (int i = 0; i < numDevs; i++)
                    PortList.Add(Devicelist[i].SerialNumber);
            }

            try
            {
                string comPort = "";
                //loop through the UCZ serial number list
                for (int i = 0; i < PortList.Count; i++ )
                {
                    //pass each serial number so that we get the correspoding  COMPORT
                    getportname = PortList[i];
                    // serial_ID keeps the number under test, while getportname is overwritten with
                    // the COM name below.
                    serial_ID = getportname;
                    ftdi_cbus.GetCOMPort(out getportname);

                    // Opening by serial number is the test: the first device that opens is used
                    // and the loop stops. The handle stays open so GetCOMPort can read its port.
                    if(ftdi_cbus.OpenBySerialNumber(serial_ID) == FTDI.FT_STATUS.FT_OK)
                    {
                        ftdi_cbus.GetCOMPort(out getportname);
                        comPort = getportname;
                        //Add to the list that will be returned to the mainwindow
                        avail_com_ports.Add(comPort);
                        Console.WriteLine("Port Name : " + comPort);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("exception in firmware update when getting COMPort : " + ex);
            }

            // Close the FTDI handler
            if (ftdi_cbus.IsOpen)
                ftdi_cbus.Close();
            // A sentinel entry replaces an empty result, so callers get a non-empty list and must
            // compare against "No Ports" rather than check Count.
            if (avail_com_ports?.Count == 0)
            {
                avail_com_ports.Add("No Ports");
            }
            return avail_com_ports;
        }

        /// <summary>
        /// Logic to get available Perseus ComPort
        /// </summary>
        /// <returns></returns>
        public List<string> getPerseusComport()
        {
            // Builds the PERSEUS/VSM port list from WMI devices whose caption names a COM port.
            // Bluetooth-enumerated entries and entries matching the configured BLE vendor ID are
            // set aside, and two descriptions are excluded. Only the remaining names are returned,
            // sorted.
            List<string> COMportList = new List<string>();
            List<string> PerseusComPortList = new List<string>();
            List<string> BLEComPortList = new List<string>();
            List<string> noports = new List<string>();
            string[] ComList = null;

            List<USBDeviceInfo> devices = GetPortDevices();

            // An empty device set returns the sentinel at once.
            if (devices?.Count == 0)
            {
                noports.Add("No Ports");
                return noports;
            }
            else
            {
                foreach (USBDeviceInfo device in devices)
                {
                    // DeviceID is compare and find the corresponding port name
                    string regKey = @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Enum\" + device.DeviceID + @"\Device Parameters";
                    // Reads the PortName value from the device's registry key under Enum; a
                    // missing value yields the default empty string.
                    string comPortName = Registry.GetValue(regKey, "PortName", "").ToString();
                    // DeviceIDs containing BTHENUM come from the Bluetooth enumerator; their names
                    // go into COMportList without duplicates and are not returned.
                    if (!device.DeviceID.Contains("BTHENUM"))
                    {
                        if (comPortName != " ")
                        {
                            string vid_ = "";
                            string BLE_Vid = ConfigurationManager.AppSettings["BLE_VID"];
                            // Builds the text matched in DeviceID from the BLE_VID setting; for
                            // example, "0x1234" becomes "VID_1234".
                            vid_ =  "VID_" + BLE_Vid.Replace("0x", "");
                            // Ports from the configured vendor go to BLEComPortList and are not
                            // part of this method's result.
                            if (device.DeviceID.Contains(vid_))
                            {
                                BLEComPortList.Add(comPortName.Trim());
                            }
                            else
                            {
                                // Ports whose description contains either excluded word are
                                // dropped; every other port becomes a candidate.
                                if (!device.Description.Contains("Intel") && !device.Description.Contains("Communications Port"))
                                {
                                    PerseusComPortList.Add(comPortName.Trim());
                                }
                            }
                        }
                        Console.WriteLine(comPortName);
                    }
                    else
                    {
                        if( !COMportList.Contains(comPortName.Trim()))
                        {
                            COMportList.Add(comPortName.Trim());
                        }
                        Console.WriteLine(comPortName);
                    }
                }
                ComList = PerseusComPortList.ToArray();
                // Default string ordering compares text, not port numbers, so "COM10" sorts before
                // "COM3".
                Array.Sort<string>(ComList);
                foreach (string item in ComList)
                {
                    noports.Add(item);
                }
                // Same sentinel rule as getADPDUCZPorts, for when filtering left nothing.
                if(noports?.Count == 0)
                {
                    noports.Add("No Ports");
                    return noports;
                }
                else
                {
                    return noports;
                }
            }
        }

        /// <summary>
        /// Logic to get Used ComPort
        /// </summary>
        /// <returns></returns>
        private List<USBDeviceInfo> GetPortDevices()
        {
            // Queries WMI's Win32_PnPEntity class for devices whose caption contains "(COM".
            // DeviceID, PNPDeviceID and Description of each are copied into a USBDeviceInfo, in
            // the order WMI returns them.
            List<USBDeviceInfo> devices = new List<USBDeviceInfo>();
            ManagementObjectCollection objCollection;
            ///using for loop here to return one or more connected Port devices
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE Caption like '%(COM%'"))
            {
                objCollection = searcher.Get();
            }

            foreach (var device in objCollection)
            {
                devices.Add(new USBDeviceInfo((string)device.GetPropertyValue("DeviceID"),
                                              (string)device.GetPropertyValue("PNPDeviceID"),
                                              (string)device.GetPropertyValue("Description")));
            }

            // Disposing the collection frees the WMI objects once their properties have been
            // copied out.
            objCollection.Dispose();
            return devices;
        }

        /// <summary>
        /// Logic to Upgrade firmware Watch (Perseus & ADPDUCZ)
        /// </summary>
        /// <param name="selectedTarget"></param>
        /// <param name="sensor"></param>
        /// <param name="comport"></param>
        public void Upgrade_Firmware(string selectedTarget, string sensor, string comport)
        {
            // Entry point for both families. It pushes fixed UI settings, then starts either the
            // asynchronous M4 flash for EVAL-ADPDUCZ or the two-stage DFU for PERSEUS/VSM, and
            // returns before either finishes. Any other selection only updates the UI fields. A
            // callback left unset throws here, and the catch ends the run.
            string portname = "";
            try
            {
                UpdateFinishButtonDelValue(false);
                // Clearing both flags first means FlashCompleted(IAsyncResult) cannot act on a
                // result from an earlier run.
                is_PSflash_completed = false;
                is_PMflash_completed = false;

                // Set baud rate
                SetBaudRate("115200");

                // Set Serial Port
                Serial_Port(comport);

                //set target
                if (selectedTarget == "PERSEUS" || selectedTarget == "VSM")
                {
                    SetTargetValue(PERSEUS_TARGET_NAME);
                }
                else
                {
                    SetTargetValue(selectedTarget);
                }

                portname = comport;

                //set sensortype
                SensorType = sensor;

                //  Update COMPORT details for ADPDUCZ used by PM channels
                if (selectedTarget == "EVAL-ADPDUCZ")
                {
                    // Stores the chosen port on the bridge connection used by other code for this
                    // board.
                    Analog.ASICBridge.UartBridge.Connect.connectedComport = comport;
                }

                if (selectedTarget == "EVAL-ADPDUCZ")
                {
                    // serial_ID is the field left by getADPDUCZPorts, so that method must run
                    // first for the PM step to reopen the right FTDI device. The call returns once
                    // flashing has been started, not when it ends.
                    bool isPMFlash_initiated = firmware_pm(portname, serial_ID, selectedTarget);
                    Console.WriteLine("PM Flash Finished");

                    //If the target not present, then exit
                    if (!isPMFlash_initiated)
                    {
                        Console.WriteLine("Target not found.\nCheck connections or Reset target");

                        //Close FTDI device if open
                        if (ftdi_cbus.IsOpen)
                            ftdi_cbus.Close();

                        string content = "Target not found.\nCheck connections or Reset target";
                        // Dispatcher.Invoke runs the alert and the page change on the UI thread
                        // and waits for them to return.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            AlertDialog.MessageBoxShow(content, "Target Not Found", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                            Mediator.Notify("GoToFirmwareUpdateInstructionsPage", null);
                        }));
                        return;
                    }
                }

                if (selectedTarget == "PERSEUS" || selectedTarget == "VSM")
                {
                    // updateFirmware_perseus is async void, so this call returns at its first
                    // incomplete await; that method's own catch handles its failures.
                    updateFirmware_perseus(portname, selectedTarget);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Upgrade_Firmware : " + ex.Message);
            }
        }

        /// <summary>
        /// Logic to Flash PM Chip used in ADPDUCZ module
        /// </summary>
        /// <returns></returns>
        public bool firmware_pm(string portname, string serial_ID, string e_TargetPlatform)
        {
            // Returns true once Flash_PM has been called for EVAL-ADPDUCZ. Any other platform
            // string, or an exception escaping Flash_PM, gives false.
            try
            {
                //  M4 Platform - ADPDUCZ
                if (e_TargetPlatform == "EVAL-ADPDUCZ")
                {
                    Flash_PM(portname, serial_ID, e_TargetPlatform);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in firmware_pm : " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Logic to Flash just PM chip of ADPDUCZ
        /// </summary>
        /// <param name="portname"></param>
        private void Flash_PM(string portname, string serial_ID, string e_TargetPlatform)
        {
            try
            {
                // Records the serial number that PM_FTDI_init reopens later, then starts the
                // platform flasher with the PM target.
                Console.WriteLine("Flash PM called");

                //Serial flash require this PM only case scenario for FTDI library configuration of bit modes
                current_serial_ID = serial_ID;
                // Set bootloader as by default
                e_FlashTarget = FlashTarget.PM;
                SerialFlashprogrammer(e_TargetPlatform, e_FlashTarget, PMonly_hex_path, portname);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Flash_PM : " + ex.Message);
            }
        }

        /// <summary>
        /// Logic to invoke the correct flasher function based on the Platform
        /// </summary>
        /// <param name="p_targetPlatform"></param>
        public void SerialFlashprogrammer(string p_targetPlatform, FlashTarget p_target, string hexpath, string serialPort_name)
        {
            try
            {
                // Dispatches on the platform string. EVAL-ADPDM3Z only logs. EVAL-ADPDUCZ starts
                // M4_LoadDevice on a thread-pool thread through BeginInvoke, with
                // FlashCompleted(IAsyncResult) as the callback. Any other value only logs.
                if (p_targetPlatform == "EVAL-ADPDM3Z")
                {
                    Console.WriteLine("Opening serial port for Flashing M3 Platform");
                }
                else if (p_targetPlatform == "EVAL-ADPDUCZ")
                {
                    Console.WriteLine("Flash M4 Platform Called");
                    //  M4 Platform - ADPDUCZ
                    flash_m4 = new M4_SerialFlash_Delegate(M4_LoadDevice);
                    //Load M4firmware for specific sensor module
                    if (SensorType == "ADPD")
                    {
                        // SensorType, set by Upgrade_Firmware, picks the binary: exactly "ADPD"
                        // loads the ADPD image, and any other value, including empty, loads the
                        // multimode image.
                        flash_R = flash_m4.BeginInvoke(DfuseCommand_EXEPath, DfuseCommand_Arguments, M4Firmware_Adpd_Dfuse_path, new AsyncCallback(FlashCompleted), null);
                    }
                    else
                    {
                        flash_R = flash_m4.BeginInvoke(DfuseCommand_EXEPath, DfuseCommand_Arguments, M4Firmware_Multimode_Dfuse_path, new AsyncCallback(FlashCompleted), null);
                    }
                }
                else
                {
                    Console.WriteLine("Unable to perform Firmware upgrade.Platform not set to neither M3 nor M4");
                }
            }
            catch (Exception)
            {
                // The exception detail is dropped; only this fixed text is logged.
                string error_msg = "Exception in SerialFlashprogrammer";
                ExceptionPrint.PrintInfo(error_msg);
            }
        }

        /// <summary>
        /// Logic that is executed as a callback that is invoked on PM chip flash completion
        /// </summary>
        /// <param name="R"></param>
        public void FlashCompleted(IAsyncResult R)
        {
            // Runs after M4_LoadDevice returns, on the thread that ran it. It branches on the
            // static flags that UpdateM4FlashingProgress and M4_LoadDevice left behind; the checks
            // are ordered, so only the first true flag acts.
            try
            {
                //set the Flash completion phase
                Console.WriteLine("Serial Flash programmer completed");
                if (is_PSflash_completed)
                {
                    // Closes the port, resets the loader on the UI thread and goes on to the FTDI
                    // PM configuration.
                    close_connection();
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        SetLoaderValue("0");
                    }));
                    PM_FTDI_init();
                }
                else if (is_PMflash_completed)
                {
                    // A success line from the tool sets is_PMflash_completed, which leads here.
                    // The UI shows completion on the dispatcher, and after 1.5 s the static
                    // completion flag is raised.
                    close_connection();
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        SetFirmwareStatus("Firmware upgrade completed");
                        UpdateFinishButtonDelValue(true);
                    }));
                    Thread.Sleep(1500);
                    Console.WriteLine("Please Reset the Device and Wait until Green LED on device blinks before clicking OK");
                    is_firmwareUpgrade_completed = true;
                }
                //Boot mode not set if this command execution failed and M4 boot mode is not set
                else if (is_bootmode_notset || is_CommandExecutionFailed)
                {
                    // On a boot-mode or execution failure only the serial port is closed; any
                    // alert was already raised while output was parsed.
                    close_connection();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Flash Completed : " + ex.Message);
            }
        }

        /// <summary>
        /// Logic to invoke DFUSeCommand to Load firmware for M4 based Platform
        /// </summary>
        /// <param name="command"></param>
        /// <param name="Argument"></param>
        /// <param name="binPath"></param>
        public void M4_LoadDevice(string command, string Argument, string binPath)
        {
            // Runs DfuseCommand through cmd.exe and reads its output to the end, turning each line
            // into UI progress and a verdict. Afterwards it flags a run that ended without a
            // verdict, and the finally block disposes the shell and kills DfuseCommand processes.
            Console.WriteLine("Loading M4 Platform Device ...");
            Process proc = new Process();

            try
            {
                // Both paths are quoted so directories with spaces stay single arguments for
                // cmd.exe; for example, C:\App Dir\x.exe becomes "C:\App Dir\x.exe".
                binPath = string.Format("\"{0}\"", binPath);
                command = string.Format("\"{0}\"", command);
                // To wrap arguments with space in CMD.exe 
                string cmd = command + " " + Argument + " " + binPath;

                // Use ProcessStartInfo class
                proc.StartInfo.FileName = CommandPrompt;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardInput = true;
                proc.Start();
                // The command is typed into cmd.exe's standard input. Closing the input afterwards
                // makes cmd.exe exit once the command finishes, which lets the read loop below
                // reach end of stream.
                proc.StandardInput.WriteLine(cmd);
                proc.StandardInput.Flush();
                proc.StandardInput.Close();

                // Resets the bar and status on the UI thread before output parsing starts.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    SetLoaderValue("0");

                    SetFirmwareStatus("Loading firmware binary");
                }));

                // Update the status
                while (!proc.StandardOutput.EndOfStream)
                {
                    commandResponse = proc.StandardOutput.ReadLine();
                    // Each line updates the bar. A FAIL verdict stops reading at once, while PASS
                    // or NONE keep the loop going until the output ends, so the verdict kept is
                    // the last line's.
                    eUpgradeStatus = UpdateM4FlashingProgress(commandResponse);
                    if (eUpgradeStatus == UPGRADE_STATUS.FAIL)
                    {
                        break;
                    }
                    // An echoed .dfu path starts the stopwatch; a stopwatch that is already
                    // running keeps counting.
                    if (commandResponse.Contains(DFUSE_EXT))
                    {
                        isCommandExecuted = true;
                    }
                    if (isCommandExecuted)
                    {
                        isCommandExecuted = false;
                        InitStopWatch(stopWatch);
                    }
                }

                // Upgrade_status == none , means Stopwatch ran out in between DfuseCommand
                if (eUpgradeStatus == UPGRADE_STATUS.NONE)
                {
                    // Cli got response time 
                    if (stopWatch.ElapsedMilliseconds < timeout)
                    {
                        //Upgrade is not started, System time out failure.  
                        is_CommandExecutionFailed = true;
                        // Reached when the last parsed line gave no verdict and under 2000 ms have
                        // elapsed, for example 800 ms, or 0 ms if the stopwatch never started.
                        // These flags steer FlashCompleted(IAsyncResult) to its close-only branch.
                        is_bootmode_notset = false;
                        is_PSflash_completed = false;
                        is_PMflash_completed = false;
                    }
                }
                // Stopping and resetting returns the shared stopwatch to zero for the next run.
                DeinitStopWatch(stopWatch);

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in M4LoadDevice API = " + ex);
            }
            finally
            {
                // Runs even after an exception, so the cmd.exe object is released and no
                // DfuseCommand process outlives the run.
                KillProcess(ref proc);
            }
        }

        /// <summary>
        /// Logic to handle DFuseCommand responses and update firmware process bar
        /// </summary>
        /// <param name="response"></param>
        /// <returns> Firmware download phase or erase phase success or fail</returns>
        private UPGRADE_STATUS UpdateM4FlashingProgress(string response)
        {

            // Maps one output line to a verdict. Erase or download lines update status and bar and
            // give NONE. The success line sets is_PMflash_completed and gives PASS; the verify
            // line gives PASS. The no-device line raises an alert, sets is_bootmode_notset and
            // gives FAIL. Any other line, or any exception, gives NONE.
            int PercentValue = 0;

            try
            {
                Debug.WriteLine("Original Response = " + response);
                Debug.WriteLine("");

                if (response.Contains(ResponseIdentifier_OnUpgrade) || response.Contains(ResponseIdentifier_OnErase))
                {
                    // Only words containing '(' carry the percentage.
                    string[] WordsInString = response.Split(' ');
                    {
                        foreach (string word in WordsInString)
                        {
                           // Check for the special character "("
                           if (word.Contains('('))
                            {
                                // The word loses its first character and its last four, so for a
                                // word of n characters positions 1 to n-5 remain and must form an
                                // integer. Otherwise Substring or Convert throws, the catch logs
                                // it, and the line counts as NONE.
                                string percentString = word.Substring(1);
                                percentString = percentString.Substring(0, percentString.Length - 4);
                                PercentValue = Convert.ToInt32(percentString);

                                // Solution - Invoke to prevent "the calling thread cannot access this object because a different thread owns it" 
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    // Runs on the UI thread; the status text depends on which
                                    // phase identifier the line contains, and percentString goes
                                    // to the loader unchanged.
                                    if (response.Contains(ResponseIdentifier_OnUpgrade))
                                    {
                                        SetFirmwareStatus("Flashing firmware");
                                    }
                                    else if (response.Contains(ResponseIdentifier_OnErase))
                                    {
                                        SetFirmwareStatus("Erasing firmware");
                                    }
                                    SetLoaderValue(percentString);
                                }));
                                
                                Debug.WriteLine("Flash Completed Percentage... " + PercentValue.ToString());
                            }
                        }
                    }
                }
                else if (response.Contains(ResponseIdentifier_OnSuccess))
                {

                    Debug.WriteLine("Upgraded Successfully !");

                    is_PSflash_completed = false;
                    is_PMflash_completed = true;

                    // Reports 100 directly before returning PASS.
                    SetLoaderValue("100");
                    return UPGRADE_STATUS.PASS;
                }
                else if (response.Contains(ResponseIdentifier_OnVerified))
                {
                    Debug.WriteLine("verified Success !");
                    return UPGRADE_STATUS.PASS;
                }
                else if (response.Contains(ResponseIdentifier_OnDeviceNotFound))
                {
                    string content = "Couldn't connect to the device!\nDevice is not in BOOT Mode.Please Try Again ";
                    Debug.WriteLine("Device not in boot mode");
                    Console.WriteLine("Couldn't connect to the device!\nDevice is not in BOOT Mode.Please Try Again ");
                    // Invoke blocks this reading thread until the alert call and the page change
                    // return on the UI thread.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        AlertDialog.MessageBoxShow(content, "Unable to Connect", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                        Mediator.Notify("GoToFirmwareUpdateInstructionsPage", null);
                    }));

                    is_bootmode_notset = true;
                    is_PSflash_completed = false;
                    is_PMflash_completed = false;

                    return UPGRADE_STATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateM4FlashingProgress = " + ex);
            }

            return UPGRADE_STATUS.NONE;
        }

        /// <summary>
        /// Logic to Initilize the FTDIDevice ADPDUCZ
        /// </summary>
        public void PM_FTDI_init()
        {
   
            try
            {
                // Reopens the device by the serial number saved in Flash_PM, then makes sure CBUS0
                // is configured for I/O before driving it.
                ftdi_cbus.OpenBySerialNumber(current_serial_ID);
                // EEPROM read cbus0
                if (ftdi_cbus.ReadXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
                    Console.WriteLine("EEPROM status:" + eeprom_data.Cbus0.ToString());

                // Cbus0 value 8 is the FTDI X-series CBUS I/O-mode option. The EEPROM is rewritten
                // only when it differs, and CyclePort then re-enumerates the device so the new
                // setting takes effect.
                if (8 != eeprom_data.Cbus0)
                {
                    eeprom_data.Cbus0 = 0x8;
                    if (ftdi_cbus.WriteXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
                        Console.WriteLine("EEPROM status CBUS updated to GPIO");

                    if (ftdi_cbus.CyclePort() == FTDI.FT_STATUS.FT_OK)
                        Console.WriteLine("FTDI cycle ports succesfull");
                }

                ftdi_cbus_state = false;

                
                // In CBUS bit-bang mode (bit-mode value 0x20), the high nibble selects output pins
                // and the low nibble their levels. Setting 0x10 and clearing 0x01 makes CBUS0 an
                // output driven low; for example, pins read as 0x03 become (0x03 | 0x10) & 0xFE =
                // 0x12.
                byte mode = 0;
                if (ftdi_cbus.GetPinStates(ref mode) == FTDI.FT_STATUS.FT_OK)
                    Console.WriteLine("Get Bit Mode:" + mode.ToString("x"));
                //To bring PM mode and pull down the CS by default 
                mode = (byte)((mode | 0x10) & 0xFE);

                if (ftdi_cbus.SetBitMode(mode, 0x20) != FTDI.FT_STATUS.FT_OK)
                    Console.WriteLine("Bit Mode not set for PM");
                else
                    Console.WriteLine("Bit Mode:" + mode.ToString("x"));
                // The handle is closed before Kickstart_PM_Flash so later calls can reopen the
                // device.
                ftdi_cbus.Close();
                Kickstart_PM_Flash();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PM_FTDI_init : " + ex.Message);
            }
        }

        /// <summary>
        /// Calls the parameterless Flash_PM, which only records PM as the flash target and starts
        /// no transfer.
        /// </summary>
        public void Kickstart_PM_Flash()
        {
            Flash_PM();
        }

        /// <summary>
        /// Logic to Flash PM chip of ADPDUCZ
        /// </summary>
        private void Flash_PM()
        {
            Console.WriteLine("Flash PM called");
            e_FlashTarget = FlashTarget.PM;
        }

        /// <summary>
        /// Logic to init stopwatch
        /// </summary>
        /// <param name="stopWatch"></param>
        private void InitStopWatch(Stopwatch stopWatch)
        {
            // Null guard only; Start on a running Stopwatch continues the current count.
            if (stopWatch != null)
            {
                stopWatch.Start();
            }
        }

        /// <summary>
        /// /Logic to destroy stop watch
        /// </summary>
        /// <param name="stopWatch"></param>
        private void DeinitStopWatch(Stopwatch stopWatch)
        {
            // Reset zeroes the elapsed time so the next run measures from scratch.
            if (stopWatch != null)
            {
                stopWatch.Stop();
                stopWatch.Reset();
            }
        }

        /// <summary>
        /// Logic to open serial port 
        /// </summary>
        /// <param name="comport"></param>
        public void open_serialport(string comport)
        {
            // Creates a new SerialPort on each call, at 115200 baud with 8 data bits, one stop bit
            // and default parity, and replaces any earlier ComPort reference. An open failure is
            // written only to debug output, so callers get no exception.
            ComPort = new SerialPort();
            ComPort.PortName = comport;
            ComPort.BaudRate = 115200;
            ComPort.DataBits = 8;
            ComPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
            ComPort.ReadBufferSize = 10000;
           
            if (!ComPort.IsOpen) //if port is not open then open
            {
                try
                {
                    Debug.WriteLine("comport opened ...");
                    ComPort.Open();
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex);
                }
            }
            else
            {
                Debug.WriteLine("comport already opened ...");
            }

        }

        /// <summary>
        /// Logic to close serial port 
        /// </summary>
        private void close_connection()
        {
            try
            {
                // Does nothing when open_serialport never ran or the port is already closed;
                // errors on close are logged, not rethrown.
                if (ComPort != null)
                {
                    if (ComPort.IsOpen)
                    {
                        ComPort.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Close Connection Error : " + ex.Message);
            }
        }

        /// <summary>
        /// Logic to kill DFuseCommand process
        /// </summary>
        /// <param name="proc"></param>
        private void KillProcess(ref Process proc)
        {
            try
            {
                // Disposes the cmd.exe Process object, then kills every process named DfuSeCommand
                // on the machine, not only the one this run started. An exception stops the loop
                // and is logged.
                proc.Dispose();
                Process[] myLocalAll = Process.GetProcessesByName("DfuSeCommand");
                foreach (Process myProc in myLocalAll)
                    myProc.Kill();
                Console.WriteLine("DFuseCommand Process Killed");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Killprocess API = " + ex);
            }
        }

        public async void updateFirmware_perseus(string serialPort, string targetPlatform)
        {
            try
            {
                // Stores port and target for the output handlers, which start the second stage
                // later, and shows a wait cursor that DoUpdate clears once the UI is prepared.
                serial_port = serialPort;
                target_name = targetPlatform;
                Mouse.OverrideCursor = Cursors.Wait;
                await DoUpdate(serialPort, targetPlatform);

            }
            catch (Exception ex)
            {
                string ex_msg = "Exception in updateFirmware " + ex.Message;
                Console.WriteLine(ex_msg);
                ExceptionPrint.PrintError(ex_msg);
                Mouse.OverrideCursor = null;
                // Only timeout messages get an alert; is_perseusDFU_started separates a timeout
                // during the transfer from a device that never entered boot mode.
                if (ex.Message.Contains(ResponseIdentifier_SerialTimeout))
                {
                    string message = "";
                    string title = "";
                    if (is_perseusDFU_started)
                    {
                        message = "Timeout in serial transport.Please Try Again ";
                        title = "Response Timeout";
                    }
                    else
                    {
                        message = "Couldn't connect to the device!\nDevice is not in BOOT Mode.Please Try Again ";
                        title = "Unable to Connect";
                    }
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        AlertDialog.MessageBoxShow(message, title, AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        Mediator.Notify("GoToFirmwareUpdateInstructionsPage", null);
                    }));
                }
            }
        }

        public async Task DoUpdate(string serialPort, string targetPlatform)
        {
            try
            {
                // Stage one of the PERSEUS/VSM upgrade: both selections flash the bootloader
                // package and set isBootMode, which routes the stage-one handlers toward a retry
                // with the application package. The returned task completes when the utility
                // exits. Progress, success and errors arrive meanwhile through
                // OutputFirmwareDataReceived and ErrorFirmwareDataReceived.
                string file = "";
                // TargetPlatform is static and is read later by DoFirmwareUpdate.
                TargetPlatform = targetPlatform;
                if (targetPlatform == "VSM")
                {
                    file = Perseus_bootloader_path;
                    isBootMode = true;
                }
                else
                {
                    file = Perseus_bootloader_path;
                    isBootMode = true;
                }
                string connection = "usb-serial";
                string msg = "Setting up serial transport on " + serialPort + "...";
                ExceptionPrint.PrintInfo(msg);
                UpdateFirmwareUpgradeStatus(true);
                // Counters restart at zero because progress lines are summed into percent_data.
                percent_data = 0;
                totalLength = 0;
                FW_UPDATE_TIMEOUT = ConfigurationManager.AppSettings["FIRMWARE_UPDATE_TIMEDELAY"];
                SetFirmwareStatus("Please wait for a while");
                UpdateIndeterminateVal(true);
                Mouse.OverrideCursor = null;
                Console.WriteLine("Firmware Update Delay : " + FW_UPDATE_TIMEOUT);
                await Task.Run(() =>
                {
                    Process proc = new Process();
                    // Example with port COM5 and a setting of 10: dfu usb-serial -pkg "<bootloader
                    // zip path>" -p "COM5" -t 10.
                    string cmd_arg = "dfu " + connection + " -pkg \"" + file + "\" -p \"" + serialPort + "\" -t " + FW_UPDATE_TIMEOUT;
                    proc.StartInfo.FileName = pythonUtilScript;
                    proc.StartInfo.Arguments = cmd_arg;
                    proc.StartInfo.RedirectStandardInput = true;
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.StartInfo.RedirectStandardError = true;
                    proc.EnableRaisingEvents = true;
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.CreateNoWindow = true;
                    proc.Start();
                    ExceptionPrint.PrintInfo("pytho util command : " + cmd_arg);

                    // Handlers are attached before BeginOutputReadLine and BeginErrorReadLine, so
                    // each line has a subscriber. They run on thread-pool threads while
                    // WaitForExit blocks the Task.Run thread.
                    proc.OutputDataReceived += OutputFirmwareDataReceived;
                    proc.ErrorDataReceived += ErrorFirmwareDataReceived;
                    proc.BeginOutputReadLine();
                    proc.BeginErrorReadLine();
                    proc.WaitForExit();
                });
            }
            catch (Exception ex)
            {
                // Errors are only logged; the awaiting caller does not see them.
                string error_msg = "Exception in DoUpdate = " + ex?.ToString();
                ExceptionPrint.PrintError(error_msg);
            }
        }

        private async void ErrorFirmwareDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                // Handles stage-one error lines. The first marker leaves is_bootmode_notset false
                // and leads to a retry with the application package after 5 s. "TypeError" sets it
                // true and leads to an alert and the instructions page. "Errno" keeps its previous
                // value. Lines without a marker change only the indeterminate state.
                Process p = sender as Process;
                if (p != null)
                {
                    // At end of stream e.Data is null; Contains then throws and the catch logs it.
                    string error_msg = e.Data;
                    ExceptionPrint.PrintError("Python util Error Message : " + error_msg);
                    if (error_msg.Contains("NordicSemiException"))
                    {
                        if (is_perseusDFU_started)
                        {
                            fw_error_msg = "Timeout in serial transport.Please Try Again ";
                        }
                        else
                        {
                            fw_error_msg = "Couldn't connect to the device!\nDevice is not in BOOT Mode.Please Try Again ";
                        }
                        is_bootmode_notset = false;
                        is_error_in_process = true;
                    }
                    else if (error_msg.Contains("TypeError"))
                    {
                        if (is_perseusDFU_started)
                        {
                            fw_error_msg = "Timeout in serial transport.Please Try Again ";
                        }
                        else
                        {
                            fw_error_msg = "Couldn't connect to the device!\nDevice is not in BOOT Mode.Please Try Again ";
                        }
                        is_bootmode_notset = true;
                        is_error_in_process = true;
                    }
                    else if (error_msg.Contains("Errno"))
                    {
                        Console.WriteLine("Error : " + error_msg);
                        fw_error_msg = "File Not found. File not present in the directory";
                        is_error_in_process = true;
                    }
                    Console.WriteLine("Error : " + error_msg);
                    // Called for every error line, recognized or not.
                    UpdateIndeterminateVal(false);
                    if (is_error_in_process)
                    {
                        // isBootMode is true once DoUpdate has run, so in this flow the choice
                        // rests on is_bootmode_notset.
                        if (isBootMode)
                        {
                            if (is_bootmode_notset)
                            {
                                UpdateFirmwareUpgradeStatus(false);
                                percent_data = 0;
                                totalLength = 0;
                                is_error_in_process = false;
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    AlertDialog.MessageBoxShow(fw_error_msg, "Alert", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                                    Mediator.Notify("GoToFirmwareUpdateInstructionsPage", null);
                                }));
                            }
                            else
                            {
                                percent_data = 0;
                                totalLength = 0;
                                is_error_in_process = false;
                                UpdateIndeterminateVal(true);
                                // Waits 5 s without blocking, then starts stage two on the saved
                                // port. DoFirmwareUpdate is async void, so this handler does not
                                // wait for it.
                                await Task.Delay(5000);
                                DoFirmwareUpdate(serial_port);
                            }
                        }
                        else
                        {
                            UpdateFirmwareUpgradeStatus(false);
                            percent_data = 0;
                            totalLength = 0;
                            is_error_in_process = false;
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                AlertDialog.MessageBoxShow(fw_error_msg, "Alert", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                                Mediator.Notify("GoToFirmwareUpdateInstructionsPage", null);
                            }));
                        }
                    }
                }
                else
                {
                    ExceptionPrint.PrintError("p == null in Error data received from python util");
                }
            }
            catch (Exception ex)
            {
                string error_msg = "Exception in ErrorFirmwareDataReceived = " + ex?.ToString();
                Console.WriteLine(error_msg);
                ExceptionPrint.PrintError(error_msg);
            }
        }

        private async void OutputFirmwareDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                // Handles stage-one output. A line with "Length" sets the total, and lines with
                // "Progress" add to the running sum and refresh the bar. "Device programmed"
                // resets the counters and starts stage two after 5 s.
                Process p = sender as Process;
                if (p != null)
                {
                    Console.WriteLine("Output : " + e.Data);
                    string data = e.Data;
                    ExceptionPrint.PrintInfo("python util data : " + data);
                    if (data.Contains("Length"))
                    {
                        // The number must start at index 9 and fill the rest of the line; anything
                        // else makes Substring or Convert throw into the catch.
                        string strLength = data.Substring(9, data.Length - 9);
                        totalLength = Convert.ToUInt32(strLength);
                        Console.WriteLine(totalLength);
                    }

                    if (data.Contains("Progress"))
                    {
                        string strProgress = data.Substring(11, data.Length - 11);
                        // Progress values are added, not assigned: after chunks of 4096 and 4096
                        // with a total of 16384, percent_data is 8192 and the bar reads 50.
                        this.percent_data += Convert.ToUInt32(strProgress);
                        UpdateIndeterminateVal(false);
                        ReceiveProgress(percent_data, totalLength);
                    }
                    if (data.Contains("Device programmed"))
                    {
                        percent_data = 0;
                        totalLength = 0;
                        UpdateIndeterminateVal(true);
                        await Task.Delay(5000);
                        DoFirmwareUpdate(serial_port);
                    }
                }
                else
                {
                    ExceptionPrint.PrintInfo("p == null in OutputFirmwareDataReceived");
                }
            }
            catch (Exception ex)
            {
                string error_msg = "Exception in OutputFirmwareDataReceived = " + ex?.ToString();
                Console.WriteLine(error_msg);
                ExceptionPrint.PrintError(error_msg);
            }
        }

        public void ReceiveProgress(uint flashed, uint totalsize)
        {

            try
            {
                // The first progress update switches the status text once and marks the transfer
                // as started, which changes the messages the error handlers choose.
                if (!is_perseusDFU_started)
                {
                    SetFirmwareStatus("Flashing firmware");
                    is_perseusDFU_started = true;
                }
                // Computed in floating point and truncated: 2048 of 8192 gives 25, and 8191 of
                // 8192 gives 99.
                Int32 flashed_percent = (Int32)(((double)flashed / (double)totalsize) * 100);
                string percentage = flashed_percent.ToString();

                SetLoaderValue(percentage);
            }
            catch (Exception ex)
            {
                string error = "Exception in ReceiveProgress = " + ex;
                Console.WriteLine(error);
                ExceptionPrint.PrintError(error);
            }
        }

        public void FlashCompleted()
        {
            // Final step of the PERSEUS/VSM upgrade, called from the stage-two output handler. It
            // resets transfer and error flags, closes the port and shows completion on the UI
            // thread. Then it waits 5 s on the handler's thread, raises the completion flag,
            // reconnects, runs the UICR read callback and destroys the transfer clients.
            Console.WriteLine("Flash Completed");
            ExceptionPrint.PrintInfo("Flash Completed");
            SetLoaderValue("100");
            is_perseusDFU_started = false;
            is_error_in_process = false;
            is_bootmode_notset = false;
            UpdateFirmwareUpgradeStatus(false);
            close_connection();
 
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                SetFirmwareStatus("Firmware upgrade completed");
                UpdateFinishButtonDelValue(true);
            }));
            Thread.Sleep(5000);
            is_firmwareUpgrade_completed = true;
            ConnectPort?.Invoke();
            m2m2UartTransferClass.ReadUICR_Callback?.Invoke();
            m2m2UartTransferClass.DestroyClients();
        }

        public async void DoFirmwareUpdate(string serialPort)
        {
            // Stage two: picks the VSM or standard application package from TargetPlatform,
            // reconnects, and checks what the device holds before flashing.
            string file = "";
            if (TargetPlatform == "VSM")
            {
                file = VSM_Dfu_path;
            }
            else
            {
                file = Perseus_Dfu_path;
            }
            string connection = "usb-serial";
            string msg = "Setting up serial transport on " + serialPort + "...";
            ExceptionPrint.PrintInfo(msg);
            battery_percent = "0";
            ConnectPort?.Invoke();
            // isFirmwarePresent is read right after ConnectPort. When it is true, the run stops
            // and returns to the welcome page if isFSFilesPresent or isConfigsPresent is true
            // after their checks; otherwise EnterBootLoader(true) is called and flashing continues
            // below.
            if (isFirmwarePresent)
            {
                CheckFSFileCount?.Invoke();
                if (!isFSFilesPresent)
                {
                    // The DCB check runs only when no file-system files were reported.
                    CheckDCBPresence?.Invoke();
                }
                else
                {
                    UpdateFirmwareUpgradeStatus(false);
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Mediator.Notify("GoToWelcomePage", null);
                        m2m2UartTransferClass.DestroyClients();
                    }));
                    return;
                }
                if (!isConfigsPresent)
                {
                    EnterBootLoader?.Invoke(true);
                }
                else
                {
                    UpdateFirmwareUpgradeStatus(false);
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Mediator.Notify("GoToWelcomePage", null);
                        m2m2UartTransferClass.DestroyClients();
                    }));
                    return;
                }
            }
            else
            {
                // With no firmware present, a short utility run with a 3 s timeout is started and
                // the thread sleeps (3 + 2) * 1000 = 5000 ms. Close then releases the Process
                // object without waiting for or killing the process.
                Process proc = new Process();
                int waitTime = 3;
                string cmd_arg = "dfu " + connection + " -pkg \"" + file + "\" -p \"" + serialPort + "\" -t " + waitTime;
                proc.StartInfo.FileName = pythonUtilScript;
                proc.StartInfo.Arguments = cmd_arg;
                proc.StartInfo.RedirectStandardInput = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardError = true;
                proc.EnableRaisingEvents = true;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.CreateNoWindow = true;
                proc.Start();
                Thread.Sleep((waitTime + 2) * 1000);
                proc.Close();
            }

            // From here the flow mirrors DoUpdate but wires the stage-two handlers, whose success
            // path ends in FlashCompleted().
            UpdateFirmwareUpgradeStatus(true);
            percent_data = 0;
            totalLength = 0;
            FW_UPDATE_TIMEOUT = ConfigurationManager.AppSettings["FIRMWARE_UPDATE_TIMEDELAY"];
            SetFirmwareStatus("Please wait for a while");
            UpdateIndeterminateVal(true);
            Console.WriteLine("Firmware Update Delay : " + FW_UPDATE_TIMEOUT);
            // Runs the utility on a thread-pool thread; because the method is async void, callers
            // regain control at this await.
            await Task.Run(() =>
            {
                Process proc = new Process();
                string cmd_arg = "dfu " + connection + " -pkg \"" + file + "\" -p \"" + serialPort + "\" -t " + FW_UPDATE_TIMEOUT;
                proc.StartInfo.FileName = pythonUtilScript;
                proc.StartInfo.Arguments = cmd_arg;
                proc.StartInfo.RedirectStandardInput = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardError = true;
                proc.EnableRaisingEvents = true;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.CreateNoWindow = true;
                proc.Start();
                ExceptionPrint.PrintInfo("pytho util command : " + cmd_arg);

                proc.OutputDataReceived += OutputFirmwareUpdateDataReceived;
                proc.ErrorDataReceived += ErrorFirmwareUpdateDataReceived;
                proc.BeginOutputReadLine();
                proc.BeginErrorReadLine();
                proc.WaitForExit();
            });
        }

        private void ErrorFirmwareUpdateDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                // Stage-two error-line handler: each recognized error ends the run with an alert
                // and never retries. A first-marker line before any progress that reports the
                // firmware version as too low sends the user to the welcome page. Every other
                // recognized error goes to the instructions page.
                Process p = sender as Process;
                if (p != null)
                {
                    string error_msg = e.Data;
                    ExceptionPrint.PrintError("Python util Error Message : " + error_msg);
                    // Unlike the stage-one handler, this one does not touch is_bootmode_notset.
                    if (error_msg.Contains("NordicSemiException"))
                    {
                        if (is_perseusDFU_started)
                        {
                            fw_error_msg = "Timeout in serial transport.Please Try Again ";
                        }
                        else
                        {
                            if (error_msg.Contains("The firmware version is too low"))
                            {
                                fw_error_msg = "Firmware update failed.\nWatch firmware is already updated to the latest!";
                            }
                            else
                            {
                                fw_error_msg = "Couldn't connect to the device!\nDevice is not in BOOT Mode.Please Try Again ";
                            }
                        }                     
                        is_error_in_process = true;
                    }
                    else if (error_msg.Contains("TypeError"))
                    {
                        if (is_perseusDFU_started)
                        {
                            fw_error_msg = "Timeout in serial transport.Please Try Again ";
                        }
                        else
                        {
                            fw_error_msg = "Couldn't connect to the device!\nDevice is not in BOOT Mode.Please Try Again ";
                        }                     
                        is_error_in_process = true;
                    }
                    else if (error_msg.Contains("Errno"))
                    {
                        Console.WriteLine("Error : " + error_msg);
                        fw_error_msg = "File Not found. File not present in the directory";
                        is_error_in_process = true;
                    }
                    Console.WriteLine("Error : " + error_msg);
                    UpdateIndeterminateVal(false);
                    if (is_error_in_process)
                    {
                        UpdateFirmwareUpgradeStatus(false);
                        percent_data = 0;
                        totalLength = 0;
                        is_error_in_process = false;
                        // The inner Dispatcher.Invoke calls already run on the UI thread, so they
                        // execute immediately.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            AlertDialog.MessageBoxShow(fw_error_msg, "Alert", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                            if (fw_error_msg.Contains("Firmware update failed"))
                            {
                                Application.Current.Dispatcher.Invoke(() => { Mediator.Notify("GoToWelcomePage", null); });
                            }
                            else
                            {
                                Application.Current.Dispatcher.Invoke(() => { Mediator.Notify("GoToFirmwareUpdateInstructionsPage", null); });
                            }
                        }));
                    }
                }
                else
                {
                    ExceptionPrint.PrintError("p == null in Error data received from python util");
                }
            }
            catch (Exception ex)
            {
                string error_msg = "Exception in ErrorFirmwareDataReceived = " + ex?.ToString();
                Console.WriteLine(error_msg);
                ExceptionPrint.PrintError(error_msg);
            }
        }

        private void OutputFirmwareUpdateDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                // Parses output like OutputFirmwareDataReceived, with the same index-9 and
                // index-11 rules, but a "Device programmed" line ends the upgrade through
                // FlashCompleted() instead of starting another stage.
                Process p = sender as Process;
                if (p != null)
                {
                    Console.WriteLine("Output : " + e.Data);
                    string data = e.Data;
                    ExceptionPrint.PrintInfo("python util data : " + data);
                    if (data.Contains("Length"))
                    {
                        string strLength = data.Substring(9, data.Length - 9);
                        totalLength = Convert.ToUInt32(strLength);
                        Console.WriteLine(totalLength);
                    }

                    if (data.Contains("Progress"))
                    {
                        string strProgress = data.Substring(11, data.Length - 11);
                        this.percent_data += Convert.ToUInt32(strProgress);
                        UpdateIndeterminateVal(false);
                        ReceiveProgress(percent_data, totalLength);
                    }
                    if (data.Contains("Device programmed"))
                    {
                        percent_data = 0;
                        totalLength = 0;
                        // FlashCompleted() blocks this handler thread for 5 s before it returns.
                        FlashCompleted();
                    }
                }
                else
                {
                    ExceptionPrint.PrintInfo("p == null in OutputFirmwareDataReceived");
                }
            }
            catch (Exception ex)
            {
                string error_msg = "Exception in OutputFirmwareDataReceived = " + ex?.ToString();
                Console.WriteLine(error_msg);
                ExceptionPrint.PrintError(error_msg);
            }
        }
    }
}
