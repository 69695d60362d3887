/*
 * Runs the firmware upgrade for a connected board and maps board IDs to display names.
 * upgradeGen3firmware first refuses to start while a version check says the firmware is current,
 * BLE is in use, a log file is open or streams are subscribed. It then tears down every window and
 * the bridge, finds an FTDI device and its COM port, and asks the user for a target platform. On
 * the optical path it shows boot-mode steps and hands off to the PM flasher, the Perseus updater
 * or the PS flasher; the PS route ends by starting a reconnect thread. GetDeviceName fills the
 * shared DebugInfo instance, which the debug-info menu handler also shows.
 */
using Analog.ASICBridge.UartBridge;
using Analog.Views;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.Register;
using Analog.NetworkTransferClass;
using FTD2XX_NET;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VSM_Tool;
using System.Management;
using System.IO.Ports;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;
using static Analog.NetworkTransferClass.M2M2CommandSerializer;
using static Analog.DriverClasses.DriverClass;
using System.Diagnostics;
using System.IO;
using System.Configuration;
using MetroFramework.Forms;
using MetroFramework;
using System.Linq;
using static Wavetool_Software.FlashSettings;
using static Analog.Views.ViewsMEFHandler;

namespace Wavetool_Software
{
    /// <summary>
    /// Controls the Connected Device Type
    /// </summary>
    public partial class MainWindow : MetroForm
    {
        /// <summary>
        /// Bridge Type that gives the Type of bridge connected
        /// </summary>

        /// <summary>
        /// HW_ID :: The Hardware ID
        /// </summary>
        private enum HWID
        {
            /// <summary>
            /// Board hardware IDs that GetDeviceName compares against HW_ID, always together with a
            /// BOM_ID check, to choose a board name.
            /// </summary>
            HWID_TYPE_A = 36880, // For EVAL-ADPD188Z-PPG Device
            HWID_TYPE_B = 36881,
            HWID_TYPE_C = 36896, // For EVAL-ADPD1080Z-TRNG Device
            HWID_TYPE_D = 36912, // For EVAL-ADPD1080Z-PPG Device
            HWID_TYPE_E = 36913, // For EVAL-ADPD1081Z-PPG Device
            HWID_TYPE_F = 36928, // For EVAL-ADPD1080Z-GEN Device
            HWID_TYPE_G = 36944, // For EVAL-ADPD1080Z-LPGB Device
            HWID_TYPE_H = 36945, // For EVAL-ADPD1080Z-LPGB Device
            HWID_TYPE_I = 36960, // For EVAL-ADPD1080Z-PROX Device
            HWID_TYPE_J = 36976, // For EVAL-ADPD188Z-SMOK Device
            HWID_TYPE_K = 36992,
            HWID_TYPE_L = 39184,
            HWID_TYPE_M = 37168,
            HWID_TYPE_N = 37169,
            HWID_TYPE_O = 37137,
            HWID_TYPE_P = 37136,
            HWID_TYPE_Q = 37392,
            HWID_TYPE_R = 37393,
        };

        #region Public variables 
        /// <summary>
        /// Provides the current Application Information
        /// </summary>
        public static string ApplicationDirectory = AppContext.BaseDirectory;

        /// <summary>
        /// Control configuration file (Which will have all the supported Control)
        /// </summary>
        static string ControlMapName = string.Empty;


        /// <summary>
        /// Starts as an empty string, like ControlMapName above.
        /// </summary>
        static string ToolTipName = string.Empty;


        /// <summary>
        /// Internal only mode key
        /// </summary>
        static string INTERNAL_ONLY_KEY = "9d01458c-a7b9-4d96-8da4-c38e4a3b9b65";


        static string LIT_SUPPORT_KEY = "6bf30e5d-558b-4947-aaf4-3fa28a6f1bdb";
        #endregion
        /// <summary>
        /// Documents Directory
        /// </summary>
        private static String DocumentDir = AppContext.BaseDirectory + "doc";
        /// <summary>
        /// Getting Started Guide document path
        /// </summary>
        private static string gettingStartedGuidePath = DocumentDir + @"\GettingStarted\GettingStarted.rtf";


        /// <summary>
        /// First time application launched
        /// </summary>
        static private bool is_initial = true;

        /// <summary>
        /// Checks for new Document Online
        /// </summary>
        public static bool isUpdatedDocumentAvailable = false;


        /// Connected device as string
        public static string Connected_String = "Not Connected";

        #region Main window declaration and initialization     
        /// <summary>
        /// Delegate Method for EnableControlsCallback
        /// </summary>
        private delegate void EnableControlsCallback();


        /// <summary>
        /// Delegate Method for DisableControlsCallback
        /// </summary>
        private delegate void DisableControlsCallback();

        /// <summary>
        /// Delegate method for calling the disconnect callback
        /// </summary>
        /// <returns>Returns true if device disconnect was successful else false</returns>
        private delegate bool DisconnectCallback();

        /// <summary>
        /// Tells ChangeControlLocation which way to shift a pressed image button.
        /// </summary>
        public enum EVENT_TYPE
        {
            MOUSE_UP,
            MOUSE_DOWN,
            /// <summary>
            /// Any value other than MOUSE_UP or MOUSE_DOWN, including NONE, matches no case in
            /// ChangeControlLocation, so the button stays where it is.
            /// </summary>
            NONE
        }
        #endregion

        #region Firmware Upgrade Of Gen3 Device
        /// <summary>
        /// Runs the whole upgrade on the UI thread, because its dialogs and message boxes are
        /// modal. Each early return leaves the tool disconnected or unchanged. Any exception is
        /// caught at the bottom and logged rather than rethrown.
        /// </summary>
        private void upgradeGen3firmware()
        {
            try
            {
                // The version comparison runs only when the FIRMWARE_UPGRADE_CHECK app setting
                // equals the fixed key and a COM port is already connected. If pm_version matches
                // firmwareSupportVersion, the upgrade ends before anything is torn down.
                if (ConfigurationManager.AppSettings["FIRMWARE_UPGRADE_CHECK"] == "27c12c73-fc6b-451a-a903-395837133dc4")
                {
                    if (Connect.connectedComport != "")
                    {
                        if (firmwareSupportVersion == pm_version)
                        {
                            MetroMessageBox.Show(this, "Device already upgraded to latest firmware", "Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                }
                // These guards run in order and the first one that matches returns. BLE, an open
                // log file and any active subscription (m_no_of_subscribe other than 0) each block
                // the upgrade.
                if (m2m2UartTransferClass.is_BLE_connected)
                {
                    MetroMessageBox.Show(this, "Connect using cable option to upgrade the firmware", "Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (m2m2UartTransferClass.is_LogfileOpen)
                {
                    MetroMessageBox.Show(this, "Stop Logging to upgrade the firmware", "Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (m2m2UartTransferClass.m_no_of_subscribe!=0)
                {
                    MetroMessageBox.Show(this, "Stop playing to upgrade the firmware", "Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A fresh programmer and platform dialog are made for each run, and the static
                // completion flags are reset. This keeps a previous flash from counting as done.
                // portname is cleared, so it stays empty if no FTDI device opens below.
                mFlashProgrammerInst = new FlashProgrammer();
                FlashProgrammer.is_PSflash_completed = false;
                FlashProgrammer.is_PMflash_completed = false;
                mFlashPlatformSelectionInst = new FlashPlatformSelection();
                portname = "";
                isFWUpdateSelected = true;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // A failure while closing the debug console is only printed, so the rest of the
                // teardown still runs.
                if (DataTrack.is_debug_open)
                {
                    try
                    {
                        m2m2UartTransferClass.close_consolewindow();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Exception in Closing Consolewindow " + e);
                    }
                }

                if (m2m2UartTransferClass.is_Logging_opened)
                {
                    loggingWindow.Hide();
                    m2m2UartTransferClass.is_Logging_opened = false;
                }
                if (m2m2UartTransferClass.is_pedo_opened)
                {
                    m2m2UartTransferClass.close_pedometerwindow();
                    m2m2UartTransferClass.is_pedo_opened = false;
                }

                // Cleans up the views, stops the UART alive thread, disconnects the bridge and
                // stops the event-queue thread. This releases the current session before the FTDI
                // device is queried and opened directly.
                m_views.CleanUp();
                UARTIsAliveThreadStop();
                
                m_rc.DisconnectBridge();

                m2m2UartTransferClass.EQ_Thread_stop();

                if (m2m2UartTransferClass.is_releaseNote_Opened)
                {
                    releasenote.Hide();
                    m2m2UartTransferClass.is_releaseNote_Opened = false;
                }
                if (!adxlView.isHighlevelopen)
                {
                    m2m2UartTransferClass.is_adxl_highlevel_opened = false;
                    adxlHighLevel.Hide();
                }
                // Hides every owned form, so none of them is left showing a device that is about
                // to be disconnected.
                foreach (Form form in OwnedForms)
                    form.Hide();

                // Clears the per-sensor "open" flags and the register and field binding lists, so
                // nothing from the old session survives the upgrade.
                driverClass.is_adpdopen = false;
                driverClass.is_adxlopen = false;
                driverClass.is_ecgopen = false;
                driverClass.is_ppgopen = false;
                driverClass.is_ppg_ecgopen = false;
                driverClass.is_ecg_edaopen = false;
                driverClass.is_bcmopen = false;
                m_rc.m_regBindingList.Clear();
                m_rc.m_fieldBindingList.Clear();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                LogMsg = "Firmware Upgrade is in progress";
                toolStripStatusLabel1.Text = "Firmware Upgrade is in progress";
                ExceptionPrint.PrintInfo(LogMsg);
                // numOfDevices stays 0 if the count call fails. The device array is then empty and
                // PortList ends up empty or holding the previous run's entries.
                uint numOfDevices = 0;
                byte BitMode = 0;
                if (ftdi_cbus.GetNumberOfDevices(ref numOfDevices) != FTDI.FT_STATUS.FT_OK)
                {

                }
                FTDI.FT_DEVICE_INFO_NODE[] devicelist = new FTDI.FT_DEVICE_INFO_NODE[numOfDevices];
                // PortList is rebuilt only when GetDeviceList succeeds. It holds the serial number
                // of each enumerated FTDI device.
                if (ftdi_cbus.GetDeviceList(devicelist) == FTDI.FT_STATUS.FT_OK)
                {
                    PortList.Clear();
                    for (int i = 0; i < numOfDevices; i++)
                    {
                        PortList.Add(devicelist[i].SerialNumber);
                    }
                }
                try
                {
                    // Opens the devices by serial number in list order and stops at the first one
                    // that opens, taking its COM port as portname. If none opens, portname stays
                    // empty and serial_ID holds the last serial tried.
                    for (int i = 0; i < PortList.Count; i++)
                    {
                        getportname = PortList[i];
                        serial_ID = getportname;
                        ftdi_cbus.GetCOMPort(out getportname);
                        if (ftdi_cbus.OpenBySerialNumber(serial_ID) == FTDI.FT_STATUS.FT_OK)
                        {
                            ftdi_cbus.GetCOMPort(out getportname);
                            portname = getportname;
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("exception in firmware update when getting COMPort : " + e);
                }
                // The device is closed again before the dialog appears, so the platform selection
                // starts with no FTDI handle open.
                if (ftdi_cbus.IsOpen) ftdi_cbus.Close();

                mFlashPlatformSelectionInst.StartPosition = FormStartPosition.Manual;
                // Centres the dialog over the main window. For example, a window at X=100 with
                // Width 800 and a dialog 400 wide gives X = 100 + (800 - 400) / 2 = 300, and Y
                // works the same way.
                mFlashPlatformSelectionInst.Location = new Point((this.Location.X + ((this.Width - mFlashPlatformSelectionInst.Width) / 2)), (this.Location.Y + ((this.Height - mFlashPlatformSelectionInst.Height) / 2)));
                mFlashPlatformSelectionInst.TopMost = true;
                // Reset to NONE before the modal dialog, so closing it without a choice leaves
                // NONE and skips every platform-specific branch.
                mFlashPlatformSelectionInst.e_TargetPlatform = FlashPlatformSelection.TARGET_PLATFORM.NONE;
                mFlashPlatformSelectionInst.ShowDialog();

                if (mFlashPlatformSelectionInst.e_TargetPlatform == FlashPlatformSelection.TARGET_PLATFORM.WATCH)
                {
                    #region Target Not Connected
                    // WATCH with no open connection: the tool connects briefly on the discovered
                    // port to read the firmware version and board info. It then tears the
                    // connection down again and reopens the FTDI device by serial for the EEPROM
                    // step.
                    if (Connect.connectedComport == "")
                    {
                        if (ftdi_cbus.IsOpen) ftdi_cbus.Close();
                        Connect.connectedComport = portname;
                        m2m2UartTransferClass.connectdialog();
                        m_rc.ConnectBridge(bridgeName);
                        connect.Port_reconnect();
                        m2m2UartTransferClass.EQ_Thread_start();
                        m2m2UartTransferClass.Discard_serialports();
                        IsSensorBoard2 = false;
                        IsSensorBoard3 = false;

                        if (ConfigurationManager.AppSettings["FIRMWARE_UPGRADE_CHECK"] == "27c12c73-fc6b-451a-a903-395837133dc4")
                        {
                            m2m2CommandSerializer.ApplicationType = APPLICATION_TYPE.APP_GLANCE;
                            m2m2UartTransferClass.FirmwareStatus(ref Major, ref Minor, ref Patch, ref String_name, ref Watch_name);
                            // The version is built as "Major.Minor.Patch", for example 1, 4 and 2
                            // give "1.4.2". If it equals firmwareSupportVersion, the temporary
                            // connection is closed in full and the upgrade stops.
                            if (firmwareSupportVersion == Major.ToString() + "." + Minor.ToString() + "." + Patch.ToString())
                            {
                                MetroMessageBox.Show(this, "Device already upgraded to latest firmware", "Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                connect.PortClose();
                                m_views.CleanUp();
                                UARTIsAliveThreadStop();
                                m_rc.DisconnectBridge();
                                m2m2UartTransferClass.Discard_serialports();
                                m2m2UartTransferClass.connectshow = false;
                                toolStripStatusLabel1.Text = "Disconnected";
                                Connect.connectedComport = "";
                                return;
                            }
                        }

                        // Board info is copied into the transfer class as well, so other code that
                        // reads HW_ID, BOM_ID and BATCH from there sees this board.
                        m2m2UartTransferClass.PS_BoardInfo(ref HW_ID, ref BOM_ID, ref BATCH, ref CHIP_ID, ref MAC_ID);
                        m2m2UartTransferClass.HW_ID = HW_ID;
                        m2m2UartTransferClass.BOM_ID = BOM_ID;
                        m2m2UartTransferClass.BATCH = BATCH;

                        // Picks the board generation from HW_ID: 0x8003 means board 3, 0 means no
                        // info (neither flag set), and any other value means board 2. These flags
                        // decide the PS flash settings further down.
                        if (HW_ID == 0x8003) // Sensor Board 3.0
                        {
                            IsSensorBoard3 = true;
                        }
                        else if (HW_ID == 0) // No board information returned
                        {
                            IsSensorBoard2 = false;
                            IsSensorBoard3 = false;
                        }
                        else // Sensor Board 2.0
                        {
                            IsSensorBoard2 = true;
                        }
                        connect.PortClose();
                        m_views.CleanUp();
                        UARTIsAliveThreadStop();
                        m_rc.DisconnectBridge();
                        m2m2UartTransferClass.Discard_serialports();
                        Connect.connectedComport = "";
                        m2m2UartTransferClass.EQ_Thread_stop();
                        // Reopens the FTDI device with the serial found earlier. Every other
                        // resource from the probe connection has already been released above.
                        ftdi_cbus.OpenBySerialNumber(serial_ID);
                    }
                    #endregion
                }
                // For every target except Perseus, CBUS0 in the FTDI EEPROM is forced to 8, which
                // the log line reports as GPIO. The port is then cycled so the device
                // re-enumerates with the new setting. If the EEPROM read fails, the comparison
                // uses whatever eeprom_data already holds.
                if (mFlashPlatformSelectionInst.e_TargetPlatform != FlashPlatformSelection.TARGET_PLATFORM.PERSEUS)
                {
                    if (ftdi_cbus.ReadXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
                    {
                        Console.WriteLine("EEPROM status:" + eeprom_data.Cbus0);
                    }
                    if (8 != eeprom_data.Cbus0)
                    {
                        eeprom_data.Cbus0 = 8;
                        if (ftdi_cbus.WriteXSeriesEEPROM(eeprom_data) == FTDI.FT_STATUS.FT_OK)
                        {
                            Console.WriteLine("EEPROM status CBUS updated to GPIO");
                        }
                        if (ftdi_cbus.CyclePort() == FTDI.FT_STATUS.FT_OK)
                        {
                            Console.WriteLine("FTDI cycle ports succesfull");
                        }
                    }
                }
                // Flashing happens only inside this branch, which needs the OPTICAL VSM_TYPE
                // setting or a PM watch name containing "-Optical". Otherwise the method reaches
                // its end after the EEPROM step without flashing.
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL" || Watch_name_PM.Contains("-Optical"))
                {
                    // connectedComport is set to portname here, so the check below fails only when
                    // no FTDI device opened, which leaves portname empty.
                    Connect.connectedComport = portname;
                    // If the user did not confirm the update in the platform dialog, the method
                    // stops and the status reads "Not Connected".
                    if (!mFlashPlatformSelectionInst.isUpdateProceed)
                    {
                        toolStripStatusLabel1.Text = "Not Connected";
                        return;
                    }

                    DialogResult result;
                    if (mFlashPlatformSelectionInst.e_TargetPlatform != FlashPlatformSelection.TARGET_PLATFORM.PERSEUS)
                    {
                        if (mFlashPlatformSelectionInst.e_TargetPlatform != FlashPlatformSelection.TARGET_PLATFORM.M4)
                        {
                            // Targets other than M4 and Perseus need at least one enumerated FTDI
                            // device or a known port. M4 skips this check.
                            if (PortList.Count == 0)
                            {
                                if (Connect.connectedComport == "")
                                {
                                    MetroMessageBox.Show(this, "Target not found.\nCheck connections or Reset target", "Target not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    LogMsg = "Target not found in Upgrading Gen3 Firmware";
                                    ExceptionPrint.PrintInfo(LogMsg);
                                    toolStripStatusLabel1.Text = "Not Connected";
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        #region Finding Port_List for Perseus
                        // Lists Perseus ports with WMI. Each name from SerialPort.GetPortNames is
                        // paired with the first Plug and Play caption that contains it, giving
                        // strings such as "COM5 - USB Serial Device (COM5)". Only entries whose
                        // caption mentions "USB Serial Device" or "nRF Connect" are kept.
                        using (var searcher = new ManagementObjectSearcher
                            ("SELECT * FROM Win32_PnPEntity WHERE Caption like '%(COM%'"))
                        {
                            string[] ports = System.IO.Ports.SerialPort.GetPortNames();
                            var portCaptions = searcher.Get().Cast<ManagementBaseObject>()
                            .ToList()
                            .Select(p => p["Caption"].ToString());
                            //Join serial ports and port captions
                            var joined = ports.Select(n => n + " - " + portCaptions.FirstOrDefault(s => s.Contains(n))).ToList();

                            port_list = new List<string>();
                            foreach (var joinedItem in joined)
                            {
                                if (joinedItem.Contains("USB Serial Device") || joinedItem.Contains("nRF Connect"))
                                {
                                    // Splitting on '-' gives the port name in part 0 and the
                                    // caption start in part 1. For example, "COM5 - USB Serial
                                    // Device (COM5)" gives "COM5 " and " USB Serial Device
                                    // (COM5)", and the trimmed "COM5" is stored.
                                    string addName = (joinedItem.Split('-'))[0];
                                    string protName = (joinedItem.Split('-'))[1];
                                    if (protName != " ")
                                    {
                                        port_list.Add(addName.Trim());
                                    }
                                    Console.WriteLine(addName);
                                }
                            }
                        }
                        // With no matching port the Perseus path stops before the boot-mode
                        // prompt.
                        if (port_list.Count == 0)
                        {
                            MetroMessageBox.Show(this, "Target not found.\nCheck connections or Reset target", "Target not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            LogMsg = "Target not found in Upgrading Firmware";
                            ExceptionPrint.PrintInfo(LogMsg);
                            toolStripStatusLabel1.Text = "Not Connected";
                            return;
                        }
                        #endregion
                    }
                    // The boot-mode text depends on the platform. M3 and any unlisted platform get
                    // the same B-button and Reset sequence.
                    if (mFlashPlatformSelectionInst.e_TargetPlatform == FlashPlatformSelection.TARGET_PLATFORM.M4)
                    {
                        setBootMode_Instruction = "Please set the BOOT Mode. \n    1. Plug in the Micro-USB Cable\n    2. Turn device off\n    3. Hold the Boot0 pin\n    4. Turn the device on";
                    }
                    else if (mFlashPlatformSelectionInst.e_TargetPlatform == FlashPlatformSelection.TARGET_PLATFORM.M3)
                    {
                        setBootMode_Instruction = "Please set the BOOT Mode. \n    1. Press and hold B button\n    2. Press and release Reset button\n    3. Release B button";
                    }
                    else if (mFlashPlatformSelectionInst.e_TargetPlatform == FlashPlatformSelection.TARGET_PLATFORM.PERSEUS)
                    {
                        #region Perseus Boot mode instruction
                        setBootMode_Instruction = "Please set the BOOT Mode. \n    1. Press and hold the SELECT and NAVIGATION \n       button together for 5 seconds\n    2. Confirm the bootloader icon in display";
                        #endregion
                    }
                    else
                    {
                        setBootMode_Instruction = "Please set the BOOT Mode. \n    1. Press and hold B button\n    2. Press and release Reset button\n    3. Release B button";
                    }


                    // OK starts the flash for the chosen platform. Cancel goes to the teardown
                    // branch further down.
                    result = MetroMessageBox.Show(this, setBootMode_Instruction, "Set Boot Mode", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        m2m2UartTransferClass.is_response_check = true;
                        m2m2UartTransferClass.is_response_check = false;
                        #region M4_Flash and M3_Flash
                        // M4 and M3 are both flashed through Invoke_PM_FirmwareFlash. A false
                        // result is treated as target not found: a warning appears, the FTDI
                        // handle is closed and the cursor is restored.
                        if (mFlashPlatformSelectionInst.e_TargetPlatform == FlashPlatformSelection.TARGET_PLATFORM.M4
                            || mFlashPlatformSelectionInst.e_TargetPlatform == FlashPlatformSelection.TARGET_PLATFORM.M3)
                        {
                            bool ret = Invoke_PM_FirmwareFlash(mFlashProgrammerInst, mFlashPlatformSelectionInst);
                            if (!ret)
                            {
                                MetroMessageBox.Show(this, "Target not found.\nCheck connections or Reset target", "Target not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                toolStripStatusLabel1.Text = "Not Connected";
                                if (ftdi_cbus.IsOpen) ftdi_cbus.Close();
                                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                return;
                            }
                            LogMsg = "Invoke_PM_FirmwareFlash success";
                            ExceptionPrint.PrintInfo(LogMsg);
                        }
                        #endregion
                        #region Perseus_Flash
                        else if (mFlashPlatformSelectionInst.e_TargetPlatform == FlashPlatformSelection.TARGET_PLATFORM.PERSEUS)
                        {
                            // The Perseus ports are listed again after the boot-mode prompt, and
                            // the earlier list is not reused. The first name in sorted order (for
                            // example "COM3" before "COM7") goes to updateFirmware_perseus. An
                            // empty list makes names[0] throw, and this local catch only prints
                            // the message.
                            try
                            {
                                string[] names = null;
                                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE Caption like '%(COM%'"))
                                {
                                    string[] ports = System.IO.Ports.SerialPort.GetPortNames();
                                    var portCaptions = searcher.Get().Cast<ManagementBaseObject>()
                                        .ToList()
                                        .Select(p => p["Caption"].ToString());
                                    //Join serial ports and port captions
                                    var joined = ports.Select(n => n + " - " + portCaptions.FirstOrDefault(s => s.Contains(n))).ToList();

                                    port_list = new List<string>();
                                    foreach (var joinedItem in joined)
                                    {
                                        if (joinedItem.Contains("USB Serial Device") || joinedItem.Contains("nRF Connect"))
                                        {
                                            string addName = (joinedItem.Split('-'))[0];
                                            string protName = (joinedItem.Split('-'))[1];
                                            if (protName != " ")
                                            {
                                                port_list.Add(addName.Trim());
                                            }
                                            Console.WriteLine(addName);
                                        }
                                    }
                                }
                                names = port_list.ToArray();
                                Array.Sort(names);
                                mFlashProgrammerInst.updateFirmware_perseus(names[0], this);
                            }
                            catch (Exception EX)
                            {
                                Console.WriteLine("Exception in DoUpdate : " + EX.Message);
                            }

                        }
                        #endregion
                        else
                        {
                            // Every platform other than M4, M3 and Perseus is flashed as PS
                            // through the FTDI device and CBUS lines.
                            FlashSettings mFlashSettings = new FlashSettings();
                            // Reads the current pin states, ORs in 0x11 and applies the result in
                            // CBUS bit-bang mode (0x20). For example, a read of 0x02 becomes 0x13.
                            // The FTDI handle is closed afterwards so the flasher can use the
                            // port.
                            if (ftdi_cbus.GetPinStates(ref BitMode) == FTDI.FT_STATUS.FT_OK)
                            {
                                Console.WriteLine("Get Bit Mode:" + BitMode.ToString("x"));
                            }
                            BitMode = (byte)((BitMode) | 0x11);
                            if (ftdi_cbus.SetBitMode(BitMode, 0x20) != FTDI.FT_STATUS.FT_OK)
                            {
                                Console.WriteLine("Bit Mode not set for PS");
                            }
                            else
                            {
                                Console.WriteLine("Bit Mode:" + BitMode.ToString("x"));
                            }
                            if (ftdi_cbus.IsOpen) ftdi_cbus.Close();

                            // The sensor board found during the WATCH probe chooses the flash
                            // settings. If neither flag is set, the FlashSettings dialog lets the
                            // user pick one.
                            if (IsSensorBoard2)
                            {
                                mFlashSettings.e_sensorinfo = SENSORBOARD_INFO.SENSORBOARD_2;
                            }
                            else if (IsSensorBoard3)
                            {
                                mFlashSettings.e_sensorinfo = SENSORBOARD_INFO.SENSORBOARD_3;
                            }
                            else
                            {
                                mFlashSettings.e_sensorinfo = SENSORBOARD_INFO.NONE;
                                mFlashSettings.ShowDialog();
                            }
                            // Flashes the PS over the port and serial found earlier. A background
                            // thread then re-initialises the main window, and the flag marks that
                            // thread as running.
                            mFlashProgrammerInst.firmware_PS(portname, serial_ID, this, mFlashSettings.e_sensorinfo);
                            reconnect_Thread = new Thread(new ThreadStart(re_init_mainwindow));
                            reconnect_Thread.Start();
                            reconnect_ThreadActive = true;
                            reconnect_Thread.IsBackground = true;

                            Console.WriteLine("PS Flash Finished");
                        }
                    }
                    else
                    {
                        // Cancel at the boot-mode prompt closes the FTDI handle and the port and
                        // stops the alive and event-queue threads. The connection status is then
                        // refreshed through Invoke with an empty connectedComport.
                        if (ftdi_cbus.IsOpen) ftdi_cbus.Close();
                        connect.PortClose();
                        Thread.Sleep(20);
                        UARTIsAliveThreadStop();
                        m_rc.DisconnectBridge();
                        m2m2UartTransferClass.Discard_serialports();
                        m2m2UartTransferClass.EQ_Thread_stop();
                        if (m2m2UartTransferClass.e_vsmtype == VSM_TYPE.WATCH)
                        {
                            Connect.connectedComport = "";
                            this.Invoke(new Action(() =>
                            {
                                update_connectionstatus();
                            }));
                        }
                        else
                        {
                            Connect.connectedComport = "";
                            this.Invoke(new Action(() =>
                            {
                                update_connectionstatus();
                            }));
                        }
                    }
                    // Ends the optical path here. Only the non-optical path falls through to the
                    // end of the try block.
                    return;
                }

            }
            catch (Exception ex)
            {
                // Each of these exception types adds a line of its own to the info log, and the v2
                // log type adds a general one. The stack-trace report below is always written.
                if (ex is NullReferenceException)
                {
                    LogMsg = "NullReference Exception in Upgrading Gen3 Firmware";
                    ExceptionPrint.PrintInfo(LogMsg);
                }

                if (ex is ObjectDisposedException)
                {
                    LogMsg = "ObjectDisposed Exception in Upgrading Gen3 Firmware";
                    ExceptionPrint.PrintInfo(LogMsg);
                }

                if (ex is OutOfMemoryException)
                {
                    LogMsg = "OutOfMemory Exception in Upgrading Gen3 Firmware";
                    ExceptionPrint.PrintInfo(LogMsg);
                }

                if (LoggingFileClass.LogType == "v2")
                {
                    string msg = "Exception in Upgrading Gen3 Firmware";
                    ExceptionPrint.PrintInfo(msg);
                }
                // Frames run from the throw site out to the catching method, so Last() is the
                // frame in this method. The file name and line number are filled only when debug
                // symbols are available.
                var trace = new StackTrace(ex, true);
                var frame = trace.GetFrames().Last();
                var lineNumber = frame.GetFileLineNumber();
                var fileName = frame.GetFileName();
                LogMsg = "Exception in " + fileName + "and Linenumber: " + lineNumber + "\n";
                ExceptionPrint.PrintException(LogMsg, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }
        }
        #endregion

        /// <summary>
        /// Gets Device Name
        /// </summary>
        public void GetDeviceName()
        {
            // Chooses Sensor_Name from HW_ID and BOM_ID, testing in order and taking the first
            // match; anything unmatched falls back to "ADPD107 HC watch". For example, HW_ID 36912
            // with BOM_ID 0x101 (257) gives "EVAL-ADPD1080Z-PPG", and 36913 with the same BOM
            // gives the 1081Z name.
            if (HW_ID == 0x8003)
            {
                Sensor_Name = "Sensor Board 3";
            }
            else if (HW_ID == 0x8001) // ADPD107 HC watch
            {
                // For 0x8001, BOM 257 means the chest strap. BOM 1 to 3 and every other BOM give
                // the watch name.
                if (BOM_ID == 1 || BOM_ID == 2 || BOM_ID == 3)
                {
                    Sensor_Name = "ADPD107 HC watch";
                }
                else if (BOM_ID == 257)
                {
                    Sensor_Name = "ADPD107 HC Chest Strap";
                }
                else
                {
                    Sensor_Name = "ADPD107 HC watch";
                }
            }
            else if (HW_ID == 0x8002) // For ADPD185/188 watch HW_TYPE)
            {
                // For 0x8002 the chip ID decides: 0x916 or 0xA16 gives the ADPD188 name and any
                // other value gives ADPD185.
                if (driverClass.chipid == 0x916 || driverClass.chipid == 0xA16)
                {
                    Sensor_Name = "ADPD188 HC watch";
                }
                else
                {
                    Sensor_Name = "ADPD185 HC watch";
                }
            }
            else if (((HW_ID == (int)HWID.HWID_TYPE_A) || (HW_ID == (int)HWID.HWID_TYPE_B)) &&
                           ((BOM_ID == 1 || BOM_ID == 257 || BOM_ID == 513)))
            {
                // 188Z board information
                Sensor_Name = "EVAL-ADPD188Z-PPG";
            }
            else if ((HW_ID == (int)HWID.HWID_TYPE_C) && ((BOM_ID == 0x01) || (BOM_ID == 0x101)))
            {
                // 1080Z-TRNG
                Sensor_Name = "EVAL-ADPD1080Z-TRNG";
            }
            else if ((HW_ID == (int)HWID.HWID_TYPE_D || HW_ID == (int)HWID.HWID_TYPE_E) && ((BOM_ID == 0x01) || (BOM_ID == 0x101))) // 1080_Optical
            {
                // EVAL-ADPD1080Z-PPG
                if (HW_ID == (int)HWID.HWID_TYPE_D)
                    Sensor_Name = "EVAL-ADPD1080Z-PPG";
                else
                    Sensor_Name = "EVAL-ADPD1081Z-PPG";
            }
            else if ((HW_ID == (int)HWID.HWID_TYPE_F) && ((BOM_ID == 0x01) || (BOM_ID == 0x101)))
            {
                Sensor_Name = "EVAL-ADPD1080Z-GEN";
            }
            else if ((HW_ID == (int)HWID.HWID_TYPE_G || HW_ID == (int)HWID.HWID_TYPE_H) && ((BOM_ID == 0x01) || (BOM_ID == 0x101)))
            {
                Sensor_Name = "EVAL-ADPD1080Z-LPGB";
            }
            else if ((HW_ID == (int)HWID.HWID_TYPE_I) && ((BOM_ID == 0x01) || (BOM_ID == 0x101)))
            {
                Sensor_Name = "EVAL-ADPD1080Z-PROX";
            }
            else if ((HW_ID == (int)HWID.HWID_TYPE_J) && ((BOM_ID == 0x01) || (BOM_ID == 0x101)))
            {
                Sensor_Name = "EVAL-ADPD188Z-SMOK";
            }
            else
            {
                Sensor_Name = "ADPD107 HC watch";
            }
            // Takes the shared DebugInfo instance if this form has none yet. The same name then
            // goes into both its sensor and eval-board fields.
            if (debugInfo == null)
            {
                debugInfo = VSM_Tool.DebugInfo.Instance;
            }
            debugInfo.Sensor_Name = Sensor_Name;
            debugInfo.Evalboard_Name = Sensor_Name;
        }

        /// <summary>
        /// Applies settings configuration
        /// </summary>
        private void ConfigureSettings()
        {
            // Gets the settings window singleton if needed, and allows the transfer controls only
            // when none of the three UDP stream flags is set. It then shows the window and marks
            // it as open in the transfer class.
            try
            {
                if (settings == null)
                {
                    settings = SettingsManager.Instance;
                }
                if (m2m2UartTransferClass.is_UDPstreamEnable
                    || m2m2UartTransferClass.is_UDPstreamEnable_ADXL || m2m2UartTransferClass.is_UDPstreamEnable_ECG)
                {
                    settings.Set_TransferControlsEnable(false);
                }
                else
                {
                    settings.Set_TransferControlsEnable(true);
                }
                settings.Show();
                settings.BringToFront();
                settings.Enable_EEPROM();
                settings.ApplyToolTips();
                m2m2UartTransferClass.is_Settingswindow_Opened = true;
            }
            catch (Exception ex)
            {
                LogMsg = "Exception in Toolstrip Settings Click";
                ExceptionPrint.PrintInfo(LogMsg);
                Console.WriteLine(LogMsg + ex);
            }
        }

       
      
        /// <summary>
        /// Debug Info toolStrip_MenuItemClicked Method
        /// </summary>
        private void OnDebugInfoToolStripMenuItemClicked()
        {
            // The about-window flag is set before the modal debug-info dialog opens. The dialog is
            // the shared DebugInfo instance that GetDeviceName also fills. Exceptions are only
            // printed and logged.
            try
            {
                m2m2UartTransferClass.is_about_window_open = true;
                if (debugInfo == null)
                {
                    debugInfo = VSM_Tool.DebugInfo.Instance;
                }
                debugInfo.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMsg = "Exception in Debug ToolStrip MenuItem Click";
                Console.WriteLine(LogMsg + ": {0}", ex.Message);
                ExceptionPrint.PrintInfo(LogMsg);
            }
        }

        /// <summary>
        /// Change The Position of the Control in z axis to press an emulate an button
        /// </summary>
        /// <param name="sender"></param>
        public void ChangeControlLocation(object sender, EVENT_TYPE eventType)
        {
            // Works only for Button senders; any other sender makes control null, and the
            // MOUSE_DOWN and MOUSE_UP cases then throw.
            Button control = sender as Button;
            switch (eventType)
            {
                // A press lifts the button 2 pixels and a release lowers it 2, so one full click
                // leaves it where it started. A down without a matching up leaves it 2 pixels
                // higher.
                case EVENT_TYPE.MOUSE_DOWN:
                    {
                        control.Location = new Point(control.Location.X, control.Location.Y - 2);
                        break;
                    }
                case EVENT_TYPE.MOUSE_UP:
                    {
                        control.Location = new Point(control.Location.X, control.Location.Y + 2);
                        break;
                    }
            }
        }

        /// <summary>
        /// Mouse-down handler for image buttons: lifts the sender 2 pixels through
        /// ChangeControlLocation.
        /// </summary>
        private void ImageButton_MouseDown(object sender, MouseEventArgs e)
        {
            ChangeControlLocation(sender, EVENT_TYPE.MOUSE_DOWN);
        }

        /// <summary>
        /// Mouse-up handler: moves the sender back down 2 pixels, undoing the shift from the
        /// matching mouse-down.
        /// </summary>
        private void ImageButton_MouseUp(object sender, MouseEventArgs e)
        {
            ChangeControlLocation(sender, EVENT_TYPE.MOUSE_UP);
        }
    }
}
