/*
 * Builds and runs the startup side of the main window, and switches its views and status when a
 * device connects or drops. The main constructor reads app settings, hooks the UART and UDP
 * transfer singletons' callbacks to handlers on this window, checks that the FTDI driver loaded,
 * starts UDP, and picks the CSV separator from the user's culture. Enable_Controls and
 * Disable_Controls are called around connection changes and share the cable_removed flag:
 * Disable_Controls sets it, and Enable_Controls clears it once no log retrieval is running.
 * Refresh_mainwindow reads firmware and board details over the open port. The static async void
 * helpers check online services without blocking the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Configuration;
using System.Timers;
using System.Linq;
using System.Globalization;
using TemplateView;
using Analog.CfgSupport;
using Analog.Register;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Views;
using M2M2toJSON;
using Analog.ASICBridge.UartBridge;
using System.Net.Sockets;
using Analog.NetworkDataTransfer;
using MetroFramework.Forms;
using MetroFramework.Controls;
using FTD2XX_NET;
using Wavetool_Software.Properties;
using System.Runtime.Serialization.Json;
using Analog.AWSCloud;
using VSM_Tool;
namespace Wavetool_Software
{
    public partial class MainWindow : MetroForm
    {
        /// <summary>
        /// Main startup constructor. Any exception is caught at the end, so the form is still
        /// created, but every step after the throwing line is skipped.
        /// </summary>
        public MainWindow()
        {
            // One try covers every startup step, so an early failure (for example in
            // InitializeComponent) also leaves the UDP, CSV and BLE settings unset.
            try
            {
                // The region name and list separator are read before the thread culture is forced
                // to en-US; read afterwards, the separator would always be the en-US comma and the
                // user's own setting would be lost.
                RegionName = RegionInfo.CurrentRegion.DisplayName;
                separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                // Forcing en-US on the UI thread makes number and date formatting independent of
                // the user's locale from here on.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                InitializeComponent();
                var logdir = Wavetool_Software.Properties.Settings.Default.LogPath;
                // An empty LogPath setting falls back to a "log" folder under the application's
                // base directory.
                if (logdir == String.Empty)
                {
                    logdir = System.AppContext.BaseDirectory + "log";
                }
                m2m2UartTransferClass.LogDir = logdir;
                this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                // The title is set only for the exact values "OPTICAL" and "HC". Any other
                // VSM_TYPE, or a missing key, leaves the designer's title in place.
                if (System.Configuration.ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                    this.Text = " Applications Wavetool";
                }
                if (System.Configuration.ConfigurationManager.AppSettings["VSM_TYPE"] == "HC")
                {
                    this.Text = " VSM WaveTool";
                }
                //Add all the views to the list
                AddToViewsList();
                this.lblPlatform.Text = "";
                // These three delegates let the UART transfer singleton call back into this window
                // for ADPDCL, ADPD and ADXL CSV handling.
                m2m2UartTransferClass.csv_AdpdclDelValue = new M2M2UARTTransferClass.AdpdCLCsvDelegate(Csv_Control);
                this.m2m2UartTransferClass.csv_AdpdDelValue = new M2M2UARTTransferClass.AdpdCsvDelegate(Adpd_Csv_Control);
                this.m2m2UartTransferClass.csv_AdxlDelValue = new M2M2UARTTransferClass.AdxlCsvDelegate(Set_View_Csv_Control);
                // The flag is set part-way through startup, so isInitialized reads true even when
                // a later step such as the FTDI check or UDP start throws. It stays false only if
                // something above this line fails.
                isMainWindowInitalized = true;
                string strSkipSensorBoard = System.Configuration.ConfigurationManager.AppSettings["SKIP_SENSORBOARD"];

                // The comparison is exact and case-sensitive with "ENABLE". Any other value,
                // including a missing key (null), leaves skipSensorBoard false.
                if (strSkipSensorBoard == strEnable)
                {
                    skipSensorBoard = true;
                }
                else
                {
                    skipSensorBoard = false;
                }
                firmwareSupportVersion = System.Configuration.ConfigurationManager.AppSettings["CURRENT_FIRMWARE_SUPPORT"];
                // A zero handle means FTD2XX.DLL did not load. The user is warned, the
                // getting-started guide is offered, and the failure is logged. Startup then
                // carries on without the driver.
                if (ftdi_cbus.hFTD2XXDLL_Check == IntPtr.Zero)
                {
                    Form frm = new Form();
                    frm.TopMost = true;
                    // The message box is owned by this window. The temporary top-most form is only
                    // disposed when the using block ends.
                    using (frm)
                    {
                      MetroFramework.MetroMessageBox.Show(this, "Failed to load FTD2XX.DLL." + "\nAre the FTDI drivers installed?", "FTDI driver not found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                      bool res = OpenGettingStartedGuide();
                      if (res)
                      {
                          Console.WriteLine("GettingStartedGuide opened");
                      }
                      LogMsg = "Failed to load FTD2XX.DLL";
                      Analog.Generic.ExceptionPrint.PrintInfo(LogMsg);
                    }
                }
                // The splash screen is closed after the driver check, so the warning box can
                // appear while the splash is still up.
                Analog.Generic.SplashScreenClass.CloseForm();
                DisableViews();
//UDP Implementation 
                Update_AWT_Software();
                // Start's result drives the settings panel. On success the UDP box is ticked, the
                // controller port controls are disabled and the button offers "Disconnect". On
                // failure the reverse state is shown, so the user can connect by hand.
                bool UDP_status = m_udp.Start();
                if (UDP_status)
                {
                    settings.cb_enableUDP.Checked = true;
                    settings.Set_ControllerportsEnable(false);
                    settings.btn_connect.Text = "Disconnect";
                }
                else
                {
                    settings.cb_enableUDP.Checked = false;
                    settings.Set_ControllerportsEnable(true);
                    settings.btn_connect.Text = "Connect";
                }
                // With these delegates the UDP transfer class can trigger connect and disconnect,
                // push M2M2 packet settings, log register operations, and toggle transfer controls
                // on the settings panel.
                m_udp.ConnectDelValue = new UDPTransferClass.CallConnect(AutoConnect);
                m_udp.DisConnectDelValue = new UDPTransferClass.CallConnect(AutoDisConnect);
                m_udp.m2m2PacketsDelValue = new UDPTransferClass.SetSendM2M2Packets(AutoViewSettings);
                m_udp.RegoperationsDelValue = new UDPTransferClass.LogRegOperations(Enable_Reg_Operations);
                m_udp.delegate_udptransfercontrols_enable = new UDPTransferClass.UDP_TransferControlsEnable(settings.Set_TransferControlsEnable);
                // LIT support is on only when the LIT_SUPPORT setting equals LIT_SUPPORT_KEY
                // exactly. Otherwise it is set false.
                litSupportStatus = System.Configuration.ConfigurationManager.AppSettings["LIT_SUPPORT"];
                if (litSupportStatus == LIT_SUPPORT_KEY)
                {
                    m2m2UartTransferClass.IsLitSupported = true;
                }
                else
                {
                    m2m2UartTransferClass.IsLitSupported = false;
                }
                m_csvwriter = csv_writerClass.Instance;
                // The CSV writer follows the user's list separator read above. A semicolon culture
                // writes semicolon-separated files, and every other separator, tabs included,
                // falls back to comma.
                if (separator == ";")
                {
                    m_csvwriter.SeparatorType = csv_writerClass.SEPARATOR_TYPE.SEMICOLON;
                }
                else
                {
                    m_csvwriter.SeparatorType = csv_writerClass.SEPARATOR_TYPE.COMMA;
                }
                //ChipviewApp
                //Close opened Chipview app process
                Kill_ChipViewProcess();
                int MaxWaitTime = 0;
                string BLE_SensorWaitTime = System.Configuration.ConfigurationManager.AppSettings["BLE_SENSOR_WAIT_TIME"];
                // Convert.ToInt16 returns 0 for a missing key (null). A non-numeric value throws
                // FormatException, and a value above 32767 throws OverflowException. Either throw
                // lands in the catch below and skips the register wait time as well.
                MaxWaitTime = Convert.ToInt16(BLE_SensorWaitTime);
                m2m2UartTransferClass.WaitTimeSensor_BLE = MaxWaitTime;
                string BLE_RegisterWaitTime = System.Configuration.ConfigurationManager.AppSettings["BLE_REGISTER_WAIT_TIME"];
                MaxWaitTime = Convert.ToInt16(BLE_RegisterWaitTime);
                m2m2UartTransferClass.WaitTimeRegister_BLE = MaxWaitTime;

            }
            catch (Exception e)
            {
                // Only NullReference, ObjectDisposed and OutOfMemory get their own log line. Every
                // exception still reaches PrintException below.
                if (e is NullReferenceException)
                {
                    LogMsg = "NullReference Exception in MainWindows";
                    Analog.Generic.ExceptionPrint.PrintInfo(LogMsg);
                }
                if (e is ObjectDisposedException)
                {
                    LogMsg = "ObjectDisposed Exception in MainWindows";
                    Analog.Generic.ExceptionPrint.PrintInfo(LogMsg);
                }
                if (e is OutOfMemoryException)
                {
                    LogMsg = "OutOfMemory Exception in MainWindows";
                    Analog.Generic.ExceptionPrint.PrintInfo(LogMsg);
                }
                if (Analog.Generic.LoggingFileClass.LogType == "v2")
                {
                    string functionStr = "Main Windows Constructor";
                    Analog.Generic.ExceptionPrint.PrintInfo(functionStr);
                }
                // The last frame of the exception's trace is the one where it was caught. Its file
                // name and line come from debug symbols; without them GetFileName returns null and
                // GetFileLineNumber returns 0.
                StackTrace st = new StackTrace(e, true);
                StackFrame frame = st.GetFrames().Last();
                int line = frame.GetFileLineNumber();
                string filename = frame.GetFileName();
                string str = "Exception in " + filename + "and Linenumber: " + line + "\n";
                Analog.Generic.ExceptionPrint.PrintException(str, this.GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message, false);
            }
        }
        /// <summary>
        /// Kills every process named ChipViewApp. If one Kill throws, the loop stops there, the
        /// remaining processes are left running, and the error only goes to the console.
        /// </summary>
        private void Kill_ChipViewProcess()
        {
            try
            {
                foreach (Process proc in Process.GetProcessesByName("ChipViewApp"))
                {
                    proc.Kill();
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in ChipviewProcess API = " + exp.Message);
            }
        }
        /// <summary>
        /// This overload skips InitializeComponent and all startup steps, so the form has no
        /// designer controls, and none of the settings, callbacks or UDP handling are set up.
        /// </summary>
        public MainWindow(string constructorParam)
        {
            Console.WriteLine("Mainwindow construtor called on Firmware update click");
        }

        /// <summary>
        /// Starts the config-file-list download and awaits it. Because the method is async void,
        /// callers cannot wait for it or see its result, and any failure is only written to the
        /// console and the exception log.
        /// </summary>
        public static async void DownloadConfigFileListJSON()
        {
            try
            {
                // The task is started before the "Trying to Download" message, so the download may
                // already be running when that line prints.
                var downloadTask = CloudConfigList.DownloadADPD_ConfigFileListJSON();
                Console.WriteLine("Trying to Download ConfigFileList JSON file from ADPD Services");
                var downloadStatus = await downloadTask;
                if (downloadStatus)
                {
                    Console.WriteLine("Downloaded ConfigFileList JSON file from ADPD Services");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DownloadConfigFileListJSON API = " + ex);
                Analog.Generic.ExceptionPrint.PrintInfo("Exception in DownloadConfigFileListJSON API");
            }
        }

        public static async void DownloadToolTipSettingJSON()
        {
            try
            {
                // Downloads the control tooltip JSON, then reloads tooltip data whether or not the
                // download succeeded, so the tooltips from the last saved copy are still applied.
                var downloadTask = ToolTipHandler.Download_ControlToolTipJSON(ToolTipHandler.JSON_TYPE.CONTROL_TOOLTIP);
                Console.WriteLine("Trying to Download ToolTipSetting JSON file from ADPD Services");
                var downloadStatus = await downloadTask;
                if (downloadStatus)
                {
                    Console.WriteLine("Downloaded ToolTipSetting JSON file from ADPD Services");
                }
                ToolTipHandler.UpdateToolTipInfo_Instance();
                // The continuation after await may not be on the UI thread, so ApplyToolTips is
                // marshalled through Invoke. Before the main form exists, tooltips are reloaded
                // but not applied.
                if (Program.m_FormMainWindow != null)
                {
                    Program.m_FormMainWindow.Invoke((Action)(() => { Program.m_FormMainWindow.ApplyToolTips(); }));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DownloadToolTipSettingJSON API = " + ex);
                Analog.Generic.ExceptionPrint.PrintInfo("Exception in DownloadToolTipSettingJSON API");
            }
        }

        public static async void CheckForDocumentUpdate()
        {
            // The flag is cleared first, so it ends true only when the document folder is missing
            // or the service reports a newer document. A failed check leaves it false.
            isUpdatedDocumentAvailable = false;
            try
            {
                bool isDocumentFolderAvailable = UserManualUpdateClass.isDocDirExist();
                // With no local document folder, an update is flagged straight away and the
                // service is not contacted.
                if (!isDocumentFolderAvailable)
                {
                    isUpdatedDocumentAvailable = true;
                    Console.WriteLine("AWT Document not available in Doc Dir");
                    return;
                }
                var DocStatusTask = UserManualUpdateClass.GetDocumentStatus();
                var isDocDownloadable = await DocStatusTask;
                if (isDocDownloadable)
                {
                    isUpdatedDocumentAvailable = true;
                    Console.WriteLine("New Version of Document Update available in ADPD Services");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Download_AWT_Documents API = " + ex);
                Analog.Generic.ExceptionPrint.PrintInfo("Exception in Download_AWT_Documents API");
            }
        }

        /// <summary>
        /// Checks for a newer tool version and waits for the result. Only RESTART_APP is logged as
        /// an update in progress; every other status, including a skipped update, is logged as no
        /// update.
        /// </summary>
        public static async void Update_AWT_Software()
        {
            try
            {
                var CheckForUpdateTask = ToolUpdateManager.CheckForSoftwareUpdate();
                Console.WriteLine("Checking for AWT Software Upadte from ADPD Services");
                var UpadteStatus = await CheckForUpdateTask;
                if (UpadteStatus == ToolUpdateManager.SOFTWARE_UPDATE_STATUS.RESTART_APP)
                {
                    Console.WriteLine("An upadate available and downloading AWT Software from ADPD Services");
                }
                else
                {
                    Console.WriteLine("No Updates available / User skipped the update");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Download_AWT_Software API = " + ex);
                Analog.Generic.ExceptionPrint.PrintInfo("Exception in Download_AWT_Software API");
            }
        }

        /// <summary>
        /// Runs the UDP class's high-level update delegate on the UI thread. It does something only
        /// when called from another thread; on the UI thread it does nothing.
        /// </summary>
        private void AutoRefreshViewControl()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(m_udp.updatehighlevelDelValue, new object[] { });
            }
        }

        #region FIELDS

        /// <summary>
        /// Most fields below hold shared singleton instances, so state changed through them is seen
        /// by every other user of the same instance.
        /// </summary>
        readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        public bool isFWUpdateSelected = false;
        private  readonly RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        private readonly RegisterClass rc_adxl = RegisterClass.ADXLRegInstance;
        
        private string MAC_ID = "";
        private string String_name = "";
        private string Watch_name = "";
        private string Watch_name_PM = "";
        private string ps_version = "";
        /// <summary>
        /// pm_version and ps_version are plain strings. Enable_Controls treats a ps_version of
        /// "0.0.0" as no sensor board processor found.
        /// </summary>
        private string pm_version = "";
        private readonly M2M2toJSONForm converter = new M2M2toJSONForm();
        private readonly ConfigSettingManager m_configsetting = ConfigSettingManager.Instance;
        string LogDir = null;
        public M2M2toJSON.csv_writerClass m_csvwriter = null;
        /// <summary>
        /// reconnect_Thread and reconnect_ThreadActive track a background reconnect worker
        /// alongside isReconnectInitiated below.
        /// </summary>
        private Thread reconnect_Thread = null;
        private readonly FTDI ftdi_cbus = new FTDI();
        private readonly ReleaseNote releasenote = new ReleaseNote();
        FTD2XX_NET.FTDI.FT_XSERIES_EEPROM_STRUCTURE eeprom_data = new FTD2XX_NET.FTDI.FT_XSERIES_EEPROM_STRUCTURE();
        private readonly List<string> PortList = new List<string>();
        SaveFileDialog saveFileDialog1 = null;
        public string serial_ID = "";
        string strResetTime = "";
        public string getportname = "";
        private string portname = "";
        public bool IsSensorBoard3 = false;
        public bool IsSensorBoard2 = false;
        bool reconnect_ThreadActive = false;

        private Analog.Views.ViewsMEFHandler m_views = Analog.Views.ViewsMEFHandler.Instance;
        private List<string> viewlist = new List<string>();
        /// <summary>
        /// UI-thread timer. Its Tick handler, GettingViews_Thread, updates the status label while
        /// is_getview_valid stays true.
        /// </summary>
        private readonly System.Windows.Forms.Timer getview_timer = new System.Windows.Forms.Timer();
        public bool is_getview_valid = false;
        private string Sensor_Name = "";
        public string bridgeName = "UART Bridge";
        private string portType = "";
        private string EvalBoard_Name = "";
        private int clock = 5;
        private string ADPDView_Text = "";
        string setBootMode_Instruction = string.Empty;
        #endregion FIELDS

        readonly private M2M2UARTTransferClass m2m2UartTransferClass = M2M2UARTTransferClass.Instance;
        readonly private M2M2CommandSerializer m2m2CommandSerializer = M2M2CommandSerializer.Instance;
        readonly private DriverClass driverClass = DriverClass.Instance;
        private Analog.Views.ADPDCL adpdclView = null;
        public EEPROMWindow eepromInfoClass = new EEPROMWindow();
        public Efuse m_efuse = Efuse.Instance;
        private Analog.Views.ADXL_Highlevel adxlHighLevel = Analog.Views.ADXL_Highlevel.Instance;
        private Analog.Views.ADXL adxlView = Analog.Views.ADXL.Instance;
        private Connect connect = Connect.Instance;
        private SettingsManager settings = SettingsManager.Instance;
        readonly private UDPTransferClass m_udp = UDPTransferClass.Instance;
        private readonly List<string> Viewnamelist = new List<string>();
        /// <summary>
        /// Both monitor timers are Windows Forms timers. Disable_Controls stops
        /// timerFSVolumeMonitor when the cable is removed or log retrieval starts.
        /// </summary>
        System.Windows.Forms.Timer timerBatteryMonitor = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer timerFSVolumeMonitor = new System.Windows.Forms.Timer();
        string appConfigFWUpdateStatus = "";
        string firmwareSupportVersion = "";
        string startDebugData = "";
        string litSupportStatus = "";
        /// <summary>
        /// Compared against the SKIP_SENSORBOARD setting in the constructor.
        /// </summary>
        string strEnable = "ENABLE";
        string strDisable = "DISABLE";
        bool is_M3PowerBoost_off = false;
        bool IsViewPluginAvailable = false;
        /// <summary>
        /// Set by Disable_Controls and read by Enable_Controls to tell a reconnect apart from a
        /// plain refresh.
        /// </summary>
        public bool cable_removed = false;
        public bool isMainWindowInitalized = false;
        bool IsConfigFileAvailable = false;
        public bool is_pm_failed = false;
        bool is_bat_alert = false;
        public bool skipSensorBoard = false;
        int Bat_level = 0;
        public int MCU_M4 = 2;
        public int MCU_M3 = 1;
        int MESSAGE_PAUSE = 2600;
        /// <summary>
        /// Holds the user's own list separator, captured before the thread culture is switched to
        /// en-US. It decides the CSV separator.
        /// </summary>
        string separator = "";
        string RegionName = "";
        public bool isReconnectInitiated = false;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Re-enables the views and windows for whatever the driver reports as open. Calls from
        /// other threads are re-run on the UI thread through a synchronous Invoke, and exceptions
        /// are logged rather than thrown.
        /// </summary>
        public void Enable_Controls()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    EnableControlsCallback d = new EnableControlsCallback(Enable_Controls);
                    this.Invoke(d, new object[] { });
                }
                else
                {
                    // The views handler is fetched again so the updates go to the current
                    // singleton instance.
                    m_views = Analog.Views.ViewsMEFHandler.Instance;
                    // Each open-device flag enables its view by name. Several flags (ECG, PPG,
                    // PPG+ECG) all map to "HR Apps", so that view may be updated more than once.
                    if (driverClass.is_adpdopen)
                    {
                        m_views.Update("ADPD Device", true);
                    }
                    if (driverClass.is_adpdclopen)
                    {
                        m_views.Update("ADPDCL Device", true);
                    }
                    if (driverClass.is_lrpopen)
                    {
                        m_views.Update("Long Range Proximity", true);
                    }
                    if (driverClass.is_angleopen)
                    {
                        m_views.Update("Angle Device", true);
                    }
                    if (driverClass.is_smokeopen)
                    {
                        m_views.Update("Smoke Device", true);
                    }
                    if (driverClass.is_gestureopen)
                    {
                        m_views.Update("Gesture Device", true);
                    }
                    if (driverClass.is_adxlopen)
                    {
                        m_views.Update("ADXL Device", true);
                        // When the pedometer is open, it is made visible again together with the
                        // ADXL (and, below, the PPG) view.
                        if (m2m2UartTransferClass.is_pedo_opened)
                        {
                            m2m2UartTransferClass.visible_on_pedometer();
                        }
                    }
                    if(driverClass.is_ecgopen)
                    {
                        m_views.Update("HR Apps", true);
                    }
                    if (driverClass.is_edaopen)
                    {
                        m_views.Update("EDA App", true);
                    }
                    if (driverClass.is_ppgopen)
                    {
                        m_views.Update("HR Apps", true);
                        if (m2m2UartTransferClass.is_pedo_opened)
                        {
                            m2m2UartTransferClass.visible_on_pedometer();
                        }
                    }
                    if(driverClass.is_ppg_ecgopen)
                    {
                        m_views.Update("HR Apps", true);
                    }
                    if(driverClass.is_ecg_edaopen)
                    {
                        m_views.Update("AD7689 View", true);
                    }
                    if(driverClass.is_spo2open)
                    {
                        m_views.Update("SPO2", true);
                    }
                    if (m2m2UartTransferClass.is_Logging_opened)
                    {
                        loggingWindow.Show();
                    }
                    // A failure to show the release note is logged with its file and line, but the
                    // rest of the method still runs.
                    if (m2m2UartTransferClass.is_releaseNote_Opened)
                    {
                        try
                        {
                            releasenote.Show();
                        }
                        catch (Exception ex)
                        {
                            var str1 = "Exception in release note ";
                            Console.WriteLine(str1 + ex);
                            if (Analog.Generic.LoggingFileClass.LogType == "v2")
                            {
                                Analog.Generic.ExceptionPrint.PrintInfo(str1);
                            }
                            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(ex, true);
                            System.Diagnostics.StackFrame frame = st.GetFrames().Last();
                            int line = frame.GetFileLineNumber();
                            string filename = frame.GetFileName();
                            string str = "Exception in " + filename + " and Linenumber: " + line + "\n";
                            Analog.Generic.ExceptionPrint.PrintException(str, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                    }
                    // Both logging flags are one-shot signals and are cleared here once consumed.
                    if (m2m2UartTransferClass.is_log_started)
                    {
                        m2m2UartTransferClass.is_log_started = false;
                    }
                    if (m2m2UartTransferClass.is_log_stopped)
                    {
                        m2m2UartTransferClass.is_log_stopped = false;
                    }
                    // This path runs only after Disable_Controls has marked the cable removed. A
                    // ps_version other than "0.0.0" shows Connected; with "0.0.0", the HC build
                    // reports the missing sensor board processor, and other builds leave the label
                    // unchanged.
                    if (this.cable_removed)
                    {
                        if (ps_version != "0.0.0")
                        {
                            toolStripStatusLabel1.Text = "Connected";
                        }
                        else
                        {
                            if (System.Configuration.ConfigurationManager.AppSettings["VSM_TYPE"] == "HC")
                            {
                                toolStripStatusLabel1.Text = "Sensor board processor is not connected";
                            }
                        }
                        {
                            // The removed state is cleared only when no log retrieval is open.
                            // Otherwise cable_removed stays true, and a later call tries this path
                            // again.
                            if (!m2m2UartTransferClass.is_GetLogOpen)
                            {
                                is_initial = true;
                                this.cable_removed = false;
                                m2m2UartTransferClass.is_reconnect_device = false;
                            }
                        }
                    }
                    // When the stop-log button or LT mode is flagged, the logging window is
                    // refreshed. In LT mode every control in both sensor panels is also disabled.
                    // Both flags are then reset.
                    if (m2m2UartTransferClass.is_log_stop_btn_A || m2m2UartTransferClass.is_LT_Enabled)
                    {
                        loggingWindow = LoggingWindow.Instance;
                        loggingWindow.Logging_Update();
                        if (m2m2UartTransferClass.is_LT_Enabled)
                        {
                            var controls = this.FlowPanel_Sensors.Controls.OfType<Control>();
                            foreach (var cntrl in controls)
                            {
                                cntrl.Enabled = false;
                            }
                            var controls1 = this.flowLayoutPanel1.Controls.OfType<Control>();
                            foreach (var cntrl in controls1)
                            {
                                cntrl.Enabled = false;
                            }
                        }
                        m2m2UartTransferClass.is_log_stop_btn_A = false;
                        m2m2UartTransferClass.is_LT_Enabled = false;
                    }
                    // After an LT file deletion, options are re-enabled and the file system
                    // contents are read again. The flag itself is not cleared here.
                    if (m2m2UartTransferClass.is_LTFileDeleted)
                    {
                        EnableOptions();
                        loggingWindow.FS_Retrieve();
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Enable Controls: {0}", e.Message);
                string functionStr = "Exception in Enable Controls";
                Analog.Generic.ExceptionPrint.PrintInfo(functionStr);
            }
        }
        /// <summary>
        /// Runs when the link drops or log retrieval starts. It shows the reason in the status bar,
        /// stops the file-system volume timer, hides the log and release-note windows, and updates
        /// the open device views. Like Enable_Controls, it re-runs on the UI thread when called
        /// from another thread.
        /// </summary>
        public void Disable_Controls()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    DisableControlsCallback d = new DisableControlsCallback(Disable_Controls);
                    this.Invoke(d, new object[] { });
                }
                else
                {
                    m_views = Analog.Views.ViewsMEFHandler.Instance;
                    // A removed cable takes precedence over an open log retrieval, and the BLE
                    // flag picks which removal message is shown.
                    if (m2m2UartTransferClass.is_cable_removed)
                    {
                        if (!m2m2UartTransferClass.is_BLE_connected)
                        {
                            toolStripStatusLabel1.Text = "CABLE REMOVED";
                        }
                        else
                        {
                            toolStripStatusLabel1.Text = "BLE Dongle REMOVED";
                        }
                        if (timerFSVolumeMonitor.Enabled)
                        {
                            timerFSVolumeMonitor.Stop();
                            Console.WriteLine("Disable_Controls 1");
                        }
                    }
                    else if (m2m2UartTransferClass.is_GetLogOpen)
                    {
                        toolStripStatusLabel1.Text = "Get log is in progress";
                        if (timerFSVolumeMonitor.Enabled)
                        {
                            timerFSVolumeMonitor.Stop();
                            Console.WriteLine("Disable_Controls 2");
                        }
                    }
                    // The log window is hidden only when the cable is removed during a log
                    // retrieval.
                    if (m2m2UartTransferClass.is_cable_removed && m2m2UartTransferClass.is_GetLogOpen)
                    {
                        m2m2UartTransferClass.log_window_hide();
                    }
                    if (m2m2UartTransferClass.is_releaseNote_Opened)
                    {
                        try
                        {
                            releasenote.Hide();
                        }						
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception in release note " + ex);
                        }
                    }
                    // Set on every call, so the next Enable_Controls goes through its reconnect
                    // branch.
                    this.cable_removed = true;
                    // Only the ADPD, ADPDCL, ECG, EDA, PPG, PPG+ECG and AD7689 paths are touched
                    // here. The proximity, angle, smoke, gesture, ADXL and SpO2 views keep their
                    // state.
                    if (driverClass.is_adpdopen)
                    {
                        m_views.Update("ADPD Device", false);
                    }
                    if (driverClass.is_adpdclopen)
                    {
                        m_views.Update("ADPDCL Device", false);
                    }
                    if(driverClass.is_ecgopen)
                    {
                        m_views.Update("HR Apps", true);
                    }
                    if(driverClass.is_edaopen)
                    {
                        m_views.Update("EDA App", false);
                    }
                    if (driverClass.is_ppgopen)
                    {
                        m_views.Update("HR Apps", true);
                        if (m2m2UartTransferClass.is_pedo_opened)
                        {
                            m2m2UartTransferClass.visible_off_pedometer();
                        }
                    }
                    if (driverClass.is_ppg_ecgopen)
                    {
                        m_views.Update("HR Apps", true);
                    }
                    if (driverClass.is_ecg_edaopen)
                    {
                        m_views.Update("AD7689 View", false);
                    }
                    if (m2m2UartTransferClass.is_Logging_opened)
                    {
                        loggingWindow.Hide();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Disable Controls: {0}", ex.Message);
                LogMsg = "Exception in Disable Controls";
                Analog.Generic.ExceptionPrint.PrintInfo(LogMsg);
            }
        }
        /// <summary>
        /// Re-reads firmware versions and board IDs over the connected port. The whole body runs
        /// synchronously on the UI thread through Invoke, so the UI stays blocked until the device
        /// replies.
        /// </summary>
        public void Refresh_mainwindow()
        {
            try
            {
                this.Invoke(new Action(() =>
                {
                    // An empty port name means no connection, and only the status label is
                    // updated.
                    if (Connect.connectedComport != "")
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // The request target is set to 0 for the first firmware query and to 128
                        // for the second. The two values are used exactly as written.
                        m2m2UartTransferClass.m_PM_PS_REQ = (byte)0;
                        try
                        {
                            m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_TYPE_STREAMING;
                            m2m2UartTransferClass.FirmwareStatus(ref Major, ref Minor, ref Patch, ref String_name, ref Watch_name);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Ex: " + ex);
                        }
                        // The version string is formed as "Major.Minor.Patch". "0.0.0" means no
                        // version was obtained, and then the low-touch flag keeps its previous
                        // value.
                        string expected = Major + "." + Minor + "." + Patch;
                        m2m2UartTransferClass.version_pm = expected;
                        if (expected != "0.0.0")
                        {
                            // Low-touch is supported from 3.4.1 up. For example, 3.4.0 fails
                            // (Minor is 4 but Patch 0 < 1), 3.4.1 passes, 3.5.0 passes on Minor >
                            // 4, and 4.0.0 passes on Major > 3.
                            if (Major > 3 || (Major == 3 && (Minor > 4 || (Minor == 4 && Patch >= 1))))
                            {
                                m2m2UartTransferClass.is_low_touch_support = true;
                            }
                            else
                            {
                                m2m2UartTransferClass.is_low_touch_support = false;
                            }
                        }
                        // The version fields are zeroed so the second query starts clean.
                        // Non-optical builds skip that query and keep the zeros.
                        Major = 0;
                        Minor = 0;
                        Patch = 0;
                        m2m2UartTransferClass.m_PM_PS_REQ = (byte)128;
                        if (m2m2UartTransferClass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_OPTICAL)
                        {
                            try
                            {
                                m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION;
                                m2m2UartTransferClass.FirmwareStatus(ref Major, ref Minor, ref Patch, ref String_name, ref Watch_name);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Ex: " + ex);
                            }
                        }
                        string expected_ps = Major + "." + Minor + "." + Patch;
                        // Board information is read into the shared fields, then copied onto the
                        // transfer singleton under both its short and longer property names.
                        m2m2UartTransferClass.PS_BoardInfo(ref HW_ID, ref BOM_ID, ref BATCH, ref CHIP_ID, ref MAC_ID);
                        m2m2UartTransferClass.HW_ID = HW_ID;
                        m2m2UartTransferClass.BOM_ID = BOM_ID;
                        m2m2UartTransferClass.BATCH = BATCH;
                        m2m2UartTransferClass.hardware_ID = HW_ID;
                        m2m2UartTransferClass.ByteOrderMarker_ID = BOM_ID;
                        if (m2m2UartTransferClass.is_sensorboard3 != true)
                        {
                            m2m2UartTransferClass.set_slot();
                        }
                        // Comes after the version check on purpose: a board reporting hardware ID
                        // 32770 has low-touch support turned off whatever the firmware version.
                        if (HW_ID == 32770)
                        {
                            m2m2UartTransferClass.is_low_touch_support = false;
                        }
                        Cursor.Current = Cursors.Default;
                    }
                    // Runs inside the Invoke whether or not a port is connected, so the label is
                    // updated on the UI thread.
                    update_connectionstatus();
                }));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Refresh Main Window: {0}", ex.Message);
                LogMsg = "Exception in Refresh Main Window";
                Analog.Generic.ExceptionPrint.PrintInfo(LogMsg);
            }
        }
        /// <summary>
        /// Shows Connected or Not Connected from the shared connected-port name alone. It touches a
        /// UI control, so it must run on the UI thread.
        /// </summary>
        public void update_connectionstatus()
        {
            try
            {
                if (Connect.connectedComport != "")
                {
                    toolStripStatusLabel1.Text = "Connected";
                }
                else
                {
                    toolStripStatusLabel1.Text = "Not Connected";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Update connection status: {0}", ex.Message);
                LogMsg = "Exception in Update connection status";
                Analog.Generic.ExceptionPrint.PrintInfo(LogMsg);
            }
        }
        /// <summary>
        /// Tick handler for getview_timer. While a view fetch is valid, it copies the transfer
        /// class's progress text into the status bar every 100 ms and repaints the strip at once.
        /// When the fetch ends it stops the timer.
        /// </summary>
        private void GettingViews_Thread(object sender, EventArgs e)
        {
            try
            {
                if (is_getview_valid)
                {
                    toolStripStatusLabel1.Text = m2m2UartTransferClass.m_GettingView_Response;
                    getview_timer.Interval = 100;
                    statusStrip1.Refresh();
                }
                else
                {
                    getview_timer.Stop();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Getting Views Thread: {0}", ex.Message);
                LogMsg = "Exception in Getting Views Thread";
                Analog.Generic.ExceptionPrint.PrintInfo(LogMsg);
            }
        }
        /// <summary>
        /// Hands cleanup to the views handler. A failure is logged and not rethrown, so callers
        /// carry on.
        /// </summary>
        public void CleanUp()
        {
            try
            {
                m_views.CleanUp();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Cleanup: {0}", ex.Message);
                LogMsg = "Exception in Cleanup";
                Analog.Generic.ExceptionPrint.PrintInfo(LogMsg);
            }
        }
        /// <summary>
        /// Reuses the parameterless EnableControlsCallback delegate type to marshal onto the UI
        /// thread, then activates the window before raising it.
        /// </summary>
        public void BringToFrontMainWindow()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    EnableControlsCallback d = new EnableControlsCallback(BringToFrontMainWindow);
                    this.Invoke(d, new object[] { });
                }
                else
                {
                    this.Activate();
                    this.BringToFront();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in BringToFrontMainWindow: {0}", ex.Message);
                string functionStr = "Exception in BringToFrontMainWindow";
                Analog.Generic.ExceptionPrint.PrintInfo(functionStr);
            }
        }
        /// <summary>
        /// Reports whether the constructor got past wiring the views and CSV callbacks. Later
        /// startup failures do not reset it.
        /// </summary>
        public bool isInitialized
        {
            get
            {
                return isMainWindowInitalized;
            }
        }
    }
}
