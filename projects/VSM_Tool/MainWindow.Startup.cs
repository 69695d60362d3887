using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.ASICBridge;
using Analog.ASICBridge.UartBridge;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using FTD2XX_NET;
using MetroFramework.Forms;

namespace VSM_Tool
{
    /// <summary>
    /// The window's start: the objects it works with, its constructor and the Connect handler.
    /// </summary>
    public partial class MainWindow : MetroForm
    {
        #region FIELDS

        private readonly M2M2CommandSerializer m2m2_cmd = M2M2CommandSerializer.Instance;
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        private readonly RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        private ViewsMEFHandler m_views = ViewsMEFHandler.Instance;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        private readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        private OptionsWindowClass m_udpoptions;
        private CloudOption m_options;
        private readonly M2M2toJSON.Cloud.JalnoVik m_jalnovik = M2M2toJSON.Cloud.JalnoVik.Instance;
        private M2M2toJSON.csv_writerClass m_csvwriter = null;
        private readonly M2M2toJSONForm converter = new M2M2toJSONForm();
        private readonly Connect connect = Connect.Instance;
        private readonly AutoUpdate au = new AutoUpdate();
        private readonly ReleaseNote releasenote = new ReleaseNote();
        private DebugInfo Debuginfo;
        private readonly EEPROMWindow m_EEPROM = new EEPROMWindow();

        // Windows the views open and the main window hides or resets on disconnect.
        private readonly TestCommand m_TestCommand = TestCommand.Instance;
        // The calibration window: Analog.DriverClasses.Calibration.
        private readonly Calibration m_calibration = Calibration.Instance;
        private readonly MathOperation m_operation = MathOperation.Instance;
        private readonly Statistics Stats = Statistics.Instance;
        private readonly HighLevel highlevelwindow = HighLevel.Instance;
        // The long range proximity, gesture and smoke views open the ADPD high-level window HighLevel
        // (HighLevel_Smoke/HighLevel_Gesture are older partial copies, left out of the build).
        private readonly HighLevel highlevelwindow_LRP = HighLevel.Instance;
        private readonly HighLevel highlevelwindow_gesture = HighLevel.Instance;
        private readonly HighLevel highlevelwindow_smoke = HighLevel.Instance;
        private readonly HighLevel SmokeHighlevel = HighLevel.Instance;
        // In place of the angle and ADXL high-level windows the window hides the ADPD high-level window
        // (HighLevel_Angle is left out of the build: its pieces overlap).
        private readonly HighLevel AngleHighlevel = HighLevel.Instance;
        private readonly HighLevel ADXL_highlevel = HighLevel.Instance;
        private readonly PowerCalculation powercalc = PowerCalculation.Instance;
        // The long range proximity and gesture boards are ADPD boards: they share the ADPD
        // power calculator and register dump.
        private readonly PowerCalculation powercalc_LRP = PowerCalculation.Instance;
        // The one power calculator serves the angle, smoke and gesture boards too.
        private readonly PowerCalculation powercalc_angle = PowerCalculation.Instance;
        private readonly PowerCalculation powercalc_smoke = PowerCalculation.Instance;
        private readonly PowerCalculation powercalc_gesture = PowerCalculation.Instance;
        private readonly Register_Dump Reg_Dump = Register_Dump.Instance;
        // Register_Dump_Angle is left out of the build: the ADPD register dump serves the angle, long range proximity, smoke and gesture boards.
        private readonly Register_Dump reg_dump_angle = Register_Dump.Instance;
        private readonly Register_Dump reg_dump_lrp = Register_Dump.Instance;
        private readonly Register_Dump reg_dump_smoke = Register_Dump.Instance;
        private readonly Register_Dump reg_dump_gesture = Register_Dump.Instance;
        private readonly ADPD m_adpdView = ADPD.Instance;
        private readonly LongRangeProximity m_lrpView = LongRangeProximity.Instance;
        private readonly SMOKE m_smokeView = SMOKE.Instance;
        // There is no Windows Forms ADXL view (only the WPF Adxlview): its high-level window is never open.
        private readonly bool m_adxlView_is_highlevelopen = false;

        private readonly FTDI ftdi_cbus = new FTDI();
        private FTDI.FT_XSERIES_EEPROM_STRUCTURE eeprom_data = new FTDI.FT_XSERIES_EEPROM_STRUCTURE();
        private bool ftdi_cbus_state = false;

        private readonly List<string> PortList = new List<string>();
        private readonly List<string> Viewnamelist = new List<string>();
        // The views the firmware offers: the transport's list, which a disconnect clears.
        private List<string> viewlist => uarttransferclass.viewlist;

        private Thread UART_IsAlive_ThreadInstance = null;
        private bool UART_IsAlive_ThreadActive = false;
        private Thread reconnect_Thread = null;
        private bool reconnect_ThreadActive = false;

        private bool m_initalized = false;
        private bool m_exiting = false;
        private bool Connection_Established = false;
        private bool is_FWupdate_selected = false;
        private bool is_FWflash_completed = false;
        private bool is_pm_failed = false;
        private bool cable_removed = false;
        private bool is_getview_valid = false;

        private int Bat_level = 0;
        private long FS_TOTAL_MEMORY = 0;
        private long FS_USED_MEMORY = 0;
        private long FS_FREE_MEMORY = 0;

        // The bridge the Connect item connects through; UART Bridge is the one the tool ships.
        private string bridgeName = "UART Bridge";
        public string m_connectedBridgeName;
        private string m_currentView = "";
        private string strResetTime = "";
        private string File_Name = "";
        private string LogDir = null;
        public string getportname = "";
        private string portname = "";
        public string serial_ID = "";
        private string String_name = "";
        private string Watch_name = "";
        private string Watch_name_PM = "";
        private string ps_version = "";

        #endregion FIELDS

        public MainWindow()
        {
            try
            {
                InitializeComponent();
                uarttransferclass = M2M2UARTTransferClass.Instance;
                // The tool's message log (ExceptionPrint writes to it) goes to a new file per session.
                LoggingFileClass.CreateSystemLogFile();
                //Add all the views to the list
                AddToViewsList();
                //Add the bridges; Connect connects through them
                AddToASICBridgeList(BridgeMEFHandler.Instance.BridgeNames);
                m_initalized = true;
            }
            catch (Exception e)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message, false);
            }
            finally
            {
                SplashScreenClass.CloseForm();
            }
        }

        /// <summary>
        /// Connect: opens the bridge (its dialog picks the port), then runs the window's
        /// post-connect sequence: link restart, configuration, battery timer, the status labels,
        /// the device set-up and the views.
        /// </summary>
        void BridgeConnectHandler(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            toolStripStatusLabel1.Text = "Connecting...";
            statusStrip1.Refresh();
            // Connect always asks for the port: reconnect() set connectshow for its own reconnection.
            uarttransferclass.connectshow = false;
            if (!m_rc.ConnectBridge(bridgeName))
            {
                toolStripStatusLabel1.Text = "Not Connected";
                Cursor.Current = Cursors.Default;
                return;
            }
            m_connectedBridgeName = bridgeName;
            lbl_Bridge.Text = bridgeName;
            lbl_Comport.Text = Connect.Connected_comport;
            connectToolStripMenuItem.Enabled = false;
            disconnectToolStripMenuItem.Enabled = true;
            cloudUploadToolStripMenuItem.Enabled = true;
            optionsToolStripMenuItem1.Enabled = true;
            // The items Disconnect turns off (they need the board): on again for this connection.
            turnOFFWatchToolStripMenuItem.Enabled = true;
            removeCableToolStripMenuItem.Enabled = true;
            fSToolStripMenuItem.Enabled = true;
            startLoggingToolStripMenuItem.Enabled = true;
            getLogFileToolStripMenuItem1.Enabled = true;
            consoleViewToolStripMenuItem.Enabled = true;
            EEPROMToolStripMenuItem.Enabled = true;
            debugInfoToolStripMenuItem.Enabled = true;

            reconnect();

            Device_Intialization();

            ts_lbldeviceID.Text = MAC_ID;
            ts_copy.Enabled = true;
            Connection_Established = true;
            uarttransferclass.is_UART_connected = true;
            m_udp.isconnected = true;
            foreach (ToolStripItem ts in viewToolStripMenuItem.DropDownItems)
                ts.Enabled = true;
            Enable_Controls();
            Cursor.Current = Cursors.Default;
        }
    }
}
