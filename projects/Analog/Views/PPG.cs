/*
 * Implements the PPG view, a MEF-exported form that plots optical (ADPD), accelerometer (X/Y/Z),
 * heart-rate and HRV data in ZedGraph panes. CreateView runs the open sequence. It first rejects
 * the request if another view or a file-stream subscription conflicts. It then picks the
 * command-serializer application type and device ID for the detected chip family, loads
 * configuration and the chip's LCFG file, initializes registers, opens the matching high-level
 * window, and sets the graph scales. DestroyView shuts the device down, closes the child windows
 * and hides the form. The context-menu export methods reset the header buffers and flags used for
 * clipboard capture, and Plot_HRVhistogram accumulates HRV values on the UI thread into a rolling
 * list that is binned once it is full.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using ZedGraph;
using System.IO;
using System.Linq;
using System.Threading;
using System.ComponentModel.Composition;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Components;

using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Register;

namespace Analog.Views
{
    [Export(typeof(IViewsInterface))]
    public partial class PPG : TemplateViewClass, IViewsInterface, IDisposable
    {
        /// <summary>
        /// Clipboard export buffers. Each export method resets its buffer to one tab-separated
        /// header row ending in a newline. The matching flag is raised only while playback is
        /// running and not paused.
        /// </summary>
        private string datatoexport = string.Empty;
        private string datatoexportHR = string.Empty;
        private string datatoexportPoincare = string.Empty;
        private string datatoexportHistogram = string.Empty;
        private bool exporttoclipboardHR = false;
        private bool exporttoclipboard = false;
        private bool exportToClipboardPoincare = false;
        private bool exportToClipboardHistogram = false;
        /// <summary>
        /// Private flag, initialized to false; the methods here never change it.
        /// </summary>
        private bool collectRawData = false;
        public bool is_convert = true;
        public bool is_convert_hr = true;
        #region Public properties

        /// <summary>
        /// Instance field that shadows nothing in this class; CreateView declares local ViewName
        /// variables that hide it.
        /// </summary>
        public readonly string ViewName = "PPG View";

        //Object intialization 
        private readonly Pedometer pedo = Pedometer.Instance;
        private readonly DriverClass driverclass = DriverClass.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer generateM2M2Commands = M2M2CommandSerializer.Instance;
        private readonly ViewsMEFHandler views = ViewsMEFHandler.Instance;
        private readonly M2M2CommandSerializer m2m2Cmd = M2M2CommandSerializer.Instance;
        private readonly DevCfgClass cfgSupport = DevCfgClass.Instance;
        public readonly M2M2CommandSerializer GenerateM2M2Commands = M2M2CommandSerializer.Instance;
        /// <summary>
        /// Register table creation
        /// </summary>
        protected RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        #endregion 
        public bool isHighlevelopen = false;

        /// <summary>
        /// Doubles as the 100-step scale of the HRV progress bar in Plot_HRVhistogram.
        /// </summary>
        const int FrameUpdateRate = 100;
        /// <summary>
        /// Form position captured right after InitializeComponent. CreateView moves the form back
        /// here if it was moved before reopening.
        /// </summary>
        private Point location;
        readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        private System.Windows.Forms.Timer dataCheckTimer = new System.Windows.Forms.Timer();
        private double timeADPD = 0;
        private double timeHR = 0;
        private int timeADXL = 0;
        /// <summary>
        /// Replaced by PPG_DebugView.Instance in loadLCFG, so the object created here is the one in
        /// use only until the first CreateView.
        /// </summary>
        PPG_DebugStream ppgStream = new PPG_DebugStream();
        PPG_DebugView ppgDebugview = new PPG_DebugView();
        private bool finalDestroy = false;
        private ClosingView closingDelegate = null;

        private LineItem lineA;
        private LineItem lineB;
        private LineItem lineXdata;
        private LineItem lineYdata;
        private LineItem lineZdata;
        private LineItem hRLine;
        private LineItem lineRRinterval;
        private LineItem lineBHRV;
        private LineItem hRLineHRV;
        private GraphPane dataXYPaneADPD;
        private GraphPane dataXYPaneADXL;
        private GraphPane dataXYPaneHR;
        private GraphPane dataXYPaneHRVdata;
        private GraphPane dataXYPaneHRVhistogram;
        private GraphPane dataXYPaneADPDHRV;
        private GraphPane dataXYPaneHRHRV;

        /// <summary>
        /// Declared here; none of the methods shown assign or read it.
        /// </summary>
        private RollingPointPairList rplistPoincare = null;
        private float lineWidth = 1.5f;
        /// <summary>
        /// Passed to zedGraphADPD as its sample count before the panes are cleared and rebuilt.
        /// </summary>
        private int rollingBufferSize = 300;
        /// <summary>
        /// Passed to Clock_calibration1 in LoadDefaultConfiguration. CreateView sets it to 6 for
        /// the 400x/410x chip family and to 5 otherwise, and does so before calling
        /// LoadDefaultConfiguration.
        /// </summary>
        private int clock = 5;
        private bool isPlayStarted = false;
        public bool is_HRStage_registers_updated = false;
        private bool isDataAvailable = false;
        private string currentTabName = "PPG Graphs";
        /// <summary>
        /// One ErrorProvider each for PPG, pedometer and AGC input; Dispose releases all three.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorproviderPPG = new System.Windows.Forms.ErrorProvider();
        private System.Windows.Forms.ErrorProvider errorproviderPEDO = new System.Windows.Forms.ErrorProvider();
        private System.Windows.Forms.ErrorProvider errorproviderAGC = new System.Windows.Forms.ErrorProvider();
        private bool is_conversion_started = false;
        private LogConversion_Delegate d = null;
        private IAsyncResult R = null;
        private System.Windows.Forms.Timer logTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Register address that CreateView reads to decide the HRM input-rate selection.
        /// </summary>
        private byte regAddress = 0;

        /// <summary>
        /// Builds the form and loads HRV histogram sizing from app settings. Convert.ToInt32
        /// returns 0 when a setting is missing (null). A non-numeric value throws FormatException,
        /// which is logged, and the fields assigned after that point keep their defaults.
        /// </summary>
        public PPG()
        {
            try
            {
                ClosingDelegate = null;
                ViewHandler = null;
                InitializeComponent();
                // Taken after InitializeComponent so it holds the designer position, not the
                // default.
                location = this.Location;

                // MAXIMUM_HRV becomes hrvMaxData, the number of HRV values gathered before a
                // histogram is drawn. REMOVE_HRV becomes removeHRVcount, the number of oldest
                // values dropped once that limit is reached.
                hrvCount = ConfigurationManager.AppSettings["MAXIMUM_HRV"];
                hrvMaxData = Convert.ToInt32(hrvCount);
                removeHrv = ConfigurationManager.AppSettings["REMOVE_HRV"];
                removeHRVcount = Convert.ToInt32(removeHrv);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        #region Public methods 
        /// <summary>
        /// Instance of the PPG view singleton
        /// </summary>
        public static PPG Instance
        {
            get { return InstanceValue; }
        }
        /// <summary>
        /// Calling dispose function in order to clean the resources used by the PPG class objects.
        /// To avoid an additional call to the garbage collector for resources clean up suppress GC.
        /// </summary>
        public void Dispose()
        {
            errorproviderPPG.Dispose();
            errorproviderPEDO.Dispose();
            errorproviderAGC.Dispose();
            ppgDebugview.Dispose();
            GC.SuppressFinalize(this);
        }

        public void FocusView()
        {
            this.BringToFront();
        }

        /// <summary>
        /// Opens the view; returns false when a conflicting view, logging state or file-stream
        /// subscription is found, and true otherwise. The checks run before any device
        /// configuration, so a refusal leaves the device untouched. Exceptions inside the body are
        /// logged and the method still returns true.
        /// </summary>
        public bool CreateView(Form owner, RegisterClass rc, int x, int y)
        {
            try
            {
                // The HRV tab page is taken out of the tab control each time the view opens.
                ppgTabcontrol.TabPages.Remove(tabHRVgraphs);
                if (location != this.Location)
                    this.Location = location;


                // Sensor board 3 path. Logging must be stopped, several views must be closed, and
                // ADPD/ADXL/BCM file-stream subscriptions must be absent. After that it selects
                // device ID 2, loads the configuration, and runs the ASIC revision check with
                // m_checkRevision set first, because checkASICRevision runs after that assignment.
                if (uarttransferclass.is_sensorboard3)
                {
                    // Uses non-short-circuit |, so both logging flags are always read.
                    if (uarttransferclass.is_Logging_opened | uarttransferclass.is_LogfileOpen)
                    {
                        MetroMessageBox.Show(this, "Logging window should be closed/Logging should be stopped", "Warning", MessageBoxButtons.OK,
                               MessageBoxIcon.Warning);
                        return false;
                    }
                    // The name of the currently open view, used only in the warning text.
                    String ViewName = driverclass.GetOpenedView();
                    if (driverclass.is_ecgopen || driverclass.is_ecg_edaopen || driverclass.is_adpdopen ||
                        driverclass.is_adxlopen || driverclass.is_ppg_ecgopen || driverclass.is_bcmopen)
                    {
                        MetroMessageBox.Show(this, ViewName + " View should be closed", "Incompatible view", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return false;
                    }
                    // Unlike the general check further down, this one also rejects a BCM
                    // subscription, and it applies only to sensor board 3.
                    if (uarttransferclass.fsSubscriberList.Contains("SENSORADPD_APPLICATION") ||
                        uarttransferclass.fsSubscriberList.Contains("SENSORADXL_APPLICATION") ||
                        uarttransferclass.fsSubscriberList.Contains("BCM_APPLICATION"))
                    {
                        MetroMessageBox.Show(this, "ADPD/ADXL/BCM FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    tabHRVgraphs.Text = "HRV";
                    tlpHrv.Visible = true;
                    generateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_2;
                    // The result is stored but not read again in this method.
                    bool is_hr_config_updated = uarttransferclass.Load_configuration();

                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_TYPE_IS_ALGO;
                    driverclass.m_checkRevision = 0x08;
                    driverclass.checkASICRevision();
                }

                tabHRVgraphs.Text = "HRV";
                tlpHrv.Visible = true;
                pb_HR.Visible = false;
                string InernalOnly = ConfigurationManager.AppSettings["INTERNAL_ONLY"];
                // The internal LCFG toolstrip item appears only when the INTERNAL_ONLY setting
                // equals INTERNAL_ONLY_KEY. A missing setting returns null and fails the
                // comparison.
                if (InernalOnly != "" && InernalOnly == INTERNAL_ONLY_KEY)
                {
                    toolStripLCFGConfig.Visible = true;
                }

                // Runs for every board. Any ADPD or ADXL file-stream subscriber blocks the view,
                // because this view drives both sensors.
                if (uarttransferclass.fsSubscriberList.Contains("SENSORADPD_APPLICATION") ||
                    uarttransferclass.fsSubscriberList.Contains("SENSORADXL_APPLICATION"))
                {
                    MetroMessageBox.Show(this, "ADPD/ADXL FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }
                // These open-view flags are the mutual-exclusion scheme between views. This view
                // sets is_ppgopen further down, which other views can check in the same way.
                if (driverclass.is_adpdopen || driverclass.is_adxlopen || driverclass.is_ppg_ecgopen ||
                    driverclass.is_angleopen || driverclass.is_lrpopen || driverclass.is_smokeopen ||
                    driverclass.is_gestureopen)
                {
                    String ViewName = driverclass.GetOpenedView();
                    MetroMessageBox.Show(this, ViewName + " View should be closed", "Incompatible view", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }


                // The 400x/410x chip family also conflicts with the ADPD-CL and ECG views.
                if ((driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    if (driverclass.is_adpdclopen || driverclass.is_ecgopen)
                    {
                        String ViewName = driverclass.GetOpenedView();
                        MetroMessageBox.Show(this, ViewName + " View should be closed", "Incompatible view", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // On ADPD185/188 devices, plain ECG conflicts with PPG. The message points users
                // to the combined PPG+ECG view instead, and an ECG file-stream subscription is
                // rejected too.
                if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {
                    if (driverclass.is_ecgopen)
                    {
                        MetroMessageBox.Show(this, "ECG View should be closed. If you want to open ECG View, open the PPG+ECG view", "Incompatible view", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return false;
                    }
                    else if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                    {
                        MetroMessageBox.Show(this, "ECG FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return false;
                    }
                }
                Cursor.Current = Cursors.WaitCursor;
                // Temporary value. The chip-family branch below overwrites ApplicationType before
                // any configuration is loaded.
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_TYPE_IS_VSM;



                // VSM14 hides calibration, test, operation-mode and stat controls and exposes log,
                // config and UDP controls.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_TYPE_VSM14)
                {
                    btn_cal_selection.Visible = false;
                    btn_test_command.Visible = false;
                    toolStripModeCal.Visible = false;
                    btn_Opr_selection.Visible = false;
                    btn_stat.Visible = false;
                    toolStripLog.Visible = true;
                    toolStripConfig.Visible = true;
                    toolStripUDP.Visible = true;
                }

                // Instance of Register Class 
                if (rc is null)
                {
                    return false;
                }

                // Base delegates are assigned first. The UDP stream callback is then pointed at
                // this view so that streamed raw data reaches StreamRawDataUDP.
                base.AssignDelegatesUDP();
                m_udp.StreamDelValue = StreamRawDataUDP;

                Thread.Sleep(1);
                this.Show();

                if (WindowState == FormWindowState.Minimized)
                    WindowState = FormWindowState.Normal;

                lblHr.Visible = true;
                pbHrWaiting.Visible = false;

                // All four traces start enabled so every line is drawn when streaming begins.
                cb_ADPD.Checked = true;
                cb_X.Checked = true;
                cb_Y.Checked = true;
                cb_Z.Checked = true;

                this.ppgTabcontrol.SelectedIndex = 0;
                currentTabName = "PPG";

                // The sample count is set before the lines are cleared and re-initialized, so
                // ZedGraph_Initialize builds the panes with the 300-sample window.
                zedGraphADPD.IsMoreOptionEnabled = true;
                zedGraphADPD.SampleCountValue = rollingBufferSize;
                ClearZedgraphListItems();
                ZedGraph_Initialize();
                ssTemplateViewText.Text = String.Empty;
                // Marked open only after every conflict check has passed.
                driverclass.is_ppgopen = true;
                this.ppgTabcontrol.SelectedIndex = 0;

                //Function to create a high level window
                if ((driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_TYPE_IS_FEATURE;
                    GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_4_2;
                    highlevelwindow_CL = HighLevelADPDCL.Instance;
                    if (driverclass.chipid == uarttransferclass.CHIP400x)
                        cb_ADPD.Text = "ADPD400x";
                    else cb_ADPD.Text = "ADPD4100";
                    clock = 6;
                }
                else
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_TYPE_IS_ALGO;
                    GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_3;
                    highlevelwindow = HighLevel.Instance;
                    cb_ADPD.Text = "ADPD";
                    clock = 5;
                }

                // Loads the UART configuration, calibrates the clock and applies the PPG LCFG,
                // then loads the chip-specific LCFG file into the debug view.
                LoadDefaultConfiguration();
                loadLCFG();
                Cursor.Current = Cursors.WaitCursor;
                // Boards other than sensor board 3 re-assert the family's application type and
                // initialize register data from XML. This happens only on the first open in the
                // session, as tracked by is_xmlinitialized; the register view is refreshed on
                // every open.
                if (!uarttransferclass.is_sensorboard3)
                {
                    if ((driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                    {
                        generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_TYPE_IS_FEATURE;
                    }
                    else
                    {
                        generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION_TYPE_IS_ALGO;
                    }

                    if (!uarttransferclass.is_xmlinitialized)
                    {
                        if (!initXMLRegData())
                        {
                            MetroMessageBox.Show(this, "Register Load Failed");
                        }
                        else
                        {
                            uarttransferclass.is_xmlinitialized = true;
                        }
                        // nSize is 14 over BLE and 50 otherwise. It is set only on the first XML
                        // initialization, so a later change of connection type does not update it
                        // here.
                        if (uarttransferclass.is_BLE_connected)
                        {
                            m_rc.nSize = 14;
                        }
                        else
                        {
                            m_rc.nSize = 50;
                        }
                    }
                    m_rc.UpdateRegisterView("All", true);

                }



                // The 400x/410x family opens the high-level window and synchronizes its active
                // slot from the device; other chips go through slotmode_change.
                if ((driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    highlevelwindow_CL.CreateView();
                    Coolidge_getSlot_Update();
                    highlevelwindow_CL.UpdateActiveSlot();
                }
                else
                {
                    slotmode_change();
                }
                // On ADPD188, PPG initialization is skipped while a log file is open.
                if (uarttransferclass.is_ADPD188_device)
                {
                    if (!uarttransferclass.is_LogfileOpen)
                        uarttransferclass.PPG_INITIALIZE();
                }        
                // When PPG is already subscribed, the input rate is read back from the device at
                // regAddress and the combo is locked. Register value 0x19 selects index 0 and 0x32
                // selects index 1. Any other value leaves the selection as it was, and the
                // fallback below then picks index 1 if nothing was selected.
                if (uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION"))
                {
                    regAddress = 0x06;
                    regReadValue = GetRegisterValue(regAddress);
                    if (regReadValue == 0x19)
                        cmbHrmInputRate.SelectedIndex = 0;
                    else if (regReadValue == 0x32)
                        cmbHrmInputRate.SelectedIndex = 1;
                    cmbHrmInputRate.Enabled = false;
                    
                }
                else
                {
                    //default input rate of sensor board2.
                    cmbHrmInputRate.SelectedIndex = 1;
                }
                // Falls back to index 1 only when no selection was made above.
                if (cmbHrmInputRate.SelectedIndex < 0)
                    cmbHrmInputRate.SelectedIndex = 1;
                // Logging with PPG subscribed only triggers a warning; the view still opens.
                if(uarttransferclass.is_LogfileOpen && uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION"))
                    MetroMessageBox.Show(this,"PPG Configuration cannot be changed during logging is in progress.\nPlease uncheck the PPG in logging to change the ppg configuration","Warning",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                
                // Redraws and sets the default scale modes after all configuration, so the panes
                // reflect the final state.
                GraphRedraw();
                ZedgraphScaleUnitInitialize();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ppg createview = " + e);
            }
            return true;
        }
        /// <summary>
        /// Depends on clock having been set for the chip family first; CreateView calls it after
        /// that assignment.
        /// </summary>
        void LoadDefaultConfiguration()
        {
            uarttransferclass.Load_configuration();
            uarttransferclass.Clock_calibration1(clock);
            uarttransferclass.SetPpgLcfg();
        }
        /// <summary>
        /// Builds the LCFG path as the executable's folder plus "\cfg\" plus a file name chosen by
        /// chip ID, with EVAL-ADPD108.lcfg as the default. It then makes sure the high-level window
        /// objects exist before handing the path to the shared debug view.
        /// </summary>
        void loadLCFG()
        {
            string config_path = Path.GetDirectoryName(Application.ExecutablePath) + "\\cfg\\"; // path till cfg folder
            string FileName = "EVAL-ADPD108.lcfg";

            if (driverclass.chipid == 0xA16)
            {
                FileName = "EVAL-ADPD108.lcfg";
            }
            else if (driverclass.chipid == 0x516)
            {
                FileName = "EVAL-ADPD107.lcfg";
            }
            else if ((driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
            {
                FileName = "EVAL-ADPD4000.lcfg";
            }
            config_path += FileName;
            // Recreates the family's high-level window singleton reference if it is null or
            // disposed before the debug view is used.
            VerifyChildObject();
            ppgDebugview = PPG_DebugView.Instance;
            ppgDebugview.load_ppg_LCFG(config_path, FileName);
        }

        /// <summary>
        /// Disables the capacitance, CTR, unit and offset menu options on the ADPD and HR graphs.
        /// The ADPD graph is set to auto-scale in counts over samples and the HR graph to
        /// auto-scale over seconds, each with a stored manual range of 500 to 10000. RestoreScale
        /// runs last so that it applies these flags to the panes.
        /// </summary>
        protected void ZedgraphScaleUnitInitialize()
        {
            isUVEnabledOpMode = false;

            zedGraphADPD.IsCapOptionEnabled = false;
            zedGraphADPD.IsCTRUnitEnabled = false;
            zedGraphADPD.IsUnitEnabled = false;
            zedGraphADPD.IsOffsetEnabled = false;
            zedGraphHR.IsCapOptionEnabled = false;
            zedGraphHR.IsCTRUnitEnabled = false;
            zedGraphHR.IsUnitEnabled = false;
            zedGraphHR.IsOffsetEnabled = false;

            // PPG graph: auto scale, counts over samples
            zedGraphADPD.IsAutoScaleEnabled = true;
            zedGraphADPD.IsManualScaleEnabled = false;
            zedGraphADPD.IsUnitCount = true;
            zedGraphADPD.IsUnitCTR = false;
            zedGraphADPD.IsUnitPTR = false;
            zedGraphADPD.IsUnituV = false;
            zedGraphADPD.IsScaleSamples = true;
            zedGraphADPD.IsScaleSeconds = false;

            // HR graph: auto scale over seconds
            zedGraphHR.IsAutoScaleEnabled = true;
            zedGraphHR.IsManualScaleEnabled = false;
            zedGraphHR.IsUnitCount = false;
            zedGraphHR.IsUnitCTR = false;
            zedGraphHR.IsUnitPTR = false;
            zedGraphHR.IsUnituV = false;
            zedGraphHR.IsScaleSamples = false;
            zedGraphHR.IsScaleSeconds = true;

            zedGraphADPD.ScaleMinValue = 500;
            zedGraphADPD.ScaleMaxValue = 10000;
            zedGraphHR.ScaleMinValue = 500;
            zedGraphHR.ScaleMaxValue = 10000;

            zedGraphADPD.IsQoffset = false;
            zedGraphADPD.IsStatsOffset = false;
            zedGraphHR.IsQoffset = false;
            zedGraphHR.IsStatsOffset = false;

            zedGraphADPD.RestoreScale(dataXYPaneADPD);
            zedGraphHR.RestoreScale(dataXYPaneHR);
        }

        /// <summary>
        /// Shuts the device down first, then closes whichever high-level window matches the chip
        /// family, closes the debug view and hides the form. The form is hidden rather than
        /// disposed. is_ppgopen is cleared after the try block, so it resets even if a step throws,
        /// and the method always returns true.
        /// </summary>
        public bool DestroyView(bool final = false)
        {
            try
            {
                ShutDownDevice();
                if ((driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    if (uarttransferclass.is_adpd_highlevel_opened && highlevelwindow_CL != null)
                        highlevelwindow_CL.Close();
                }
                else if (highlevelwindow != null && highlevelwindow.IsWindowOpen)
                {
                    highlevelwindow.Close();
                }

                if (ppgDebugview.isDebugOpen)
                    ppgDebugview.Close();

                this.Hide();
                // Records whether this was a final destroy; CreateView does not read it.
                finalDestroy = final;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            driverclass.is_ppgopen = false;
            return true;
        }

        /// <summary>
        /// Refreshes only the high-level window reference for the current chip family, taking it
        /// from the singleton's Instance property when the reference is null or disposed.
        /// </summary>
        private void VerifyChildObject()
        {
            if ((driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
            {
                if (highlevelwindow_CL == null || highlevelwindow_CL.IsDisposed)
                    highlevelwindow_CL = HighLevelADPDCL.Instance;
            }
            else
            {
                if (highlevelwindow == null || highlevelwindow.IsDisposed)
                    highlevelwindow = HighLevel.Instance;
            }
        }
        #endregion

        #region EXPORT TO CLIPBORD
        /// <summary>
        /// Resets the PPG export header. Outside the HRV tab it has one shared Time column followed
        /// by Slot B and X, Y, Z. On the HRV tab it has only Slot B with its own time column.
        /// </summary>
        void ZedGraphAdpdContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                if (driverclass.is_ppg_playclicked && m_Pause == false)
                {
                    exporttoclipboard = true;
                }
                datatoexport = string.Empty;
                // Matches the literal "HRV". CreateView sets currentTabName to "PPG", and the
                // field starts as "PPG Graphs".
                if(currentTabName != "HRV")
                {
                    datatoexport += "Time\tSlot B\t";
                    datatoexport += " X\t";
                    datatoexport += " Y\t";
                    datatoexport += " Z\t";
                    
                }
                else
                {
                    datatoexport += "Time(Slot B)\tSlot B\t";


                }
                
                datatoexport = datatoexport + Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ADPD_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }
        /// <summary>
        /// ADXL export header with a separate time column per channel. It writes to the same buffer
        /// and flag as the ADPD export, so whichever export runs last decides the header.
        /// </summary>
        void ZedGraphAdxlContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                if (driverclass.is_ppg_playclicked && m_Pause == false)
                {
                    exporttoclipboard = true;
                }
                datatoexport = string.Empty;

                datatoexport += "Time(Slot B)\tSlot B\t";
                datatoexport += "Time(X)\t X\t";
                datatoexport += "Time(Y)\t Y\t";
                datatoexport += "Time(Z)\t Z\t";

                datatoexport = datatoexport + Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ADXL_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }
        /// <summary>
        /// HR export uses its own buffer and flag, so it can run alongside the PPG/ADXL export.
        /// </summary>
        void ZedGraphHrContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                if (driverclass.is_ppg_playclicked && m_Pause == false)
                {
                    exporttoclipboardHR = true;
                }
                datatoexportHR = string.Empty;
                datatoexportHR += "Time(HR)\t HR\t";
                datatoexportHR = datatoexportHR + Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_HR_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        /// <summary>
        /// Clears the system clipboard before resetting the Poincare header of previous and current
        /// RR intervals.
        /// </summary>
        void ZedGraphPoincareContextMenuExportToClipboard()
        {
            try
            {
                Clipboard.Clear();
                Console.WriteLine("Export to clipboard");
                if (driverclass.is_ppg_playclicked && m_Pause == false)
                {
                    exportToClipboardPoincare = true;
                }
                datatoexportPoincare = string.Empty;
                datatoexportPoincare += "RR Previous\t RR Current\t";
                datatoexportPoincare = datatoexportPoincare + Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ADXL_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        /// <summary>
        /// Clears the system clipboard and resets the histogram header of RR interval bins and
        /// their counts.
        /// </summary>
        void ZedGraphHistogramContextMenuExportToClipboard()
        {
            try
            {
                Clipboard.Clear();
                Console.WriteLine("Export to clipboard");
                if (driverclass.is_ppg_playclicked && m_Pause == false)
                {
                    exportToClipboardHistogram = true;
                }
                datatoexportHistogram = String.Empty;
                datatoexportHistogram += "RR intervals\t Number of Intervals\t";
                datatoexportHistogram = datatoexportHistogram + Environment.NewLine;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ADXL_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }
        #endregion

        private int x1x2y1y2RefreshCnt = 0;

        /// <summary>
        /// Converts a value with 4 fractional bits to float by dividing by 16; for example, 1000
        /// becomes 62.5.
        /// </summary>
        private static float FIXED16Q4_TO_FLOAT(int x)
        {
            float y;
            y = ((float)x) / ((float)16.0);
            return y;
        }

        /// <summary>
        /// Shows an HR value on the UI thread. When called from another thread it re-invokes itself
        /// through Invoke. It hides the waiting image, shows the HR image and label, formats the
        /// value with two decimals (72.456 becomes "72.46" in the current culture), and sets
        /// dcfgAccess on the debug view.
        /// </summary>
        private void SetZeroCount(float hr)
        {
            try
            {
                if (lblHr.InvokeRequired)
                {
                    SetZeroCountCallback callback = new SetZeroCountCallback(SetZeroCount);
                    this.Invoke(callback, new object[] { hr });
                }
                else
                {
                    pbHrWaiting.Visible = false;
                    pb_HR.Visible = true;
                    lblHr.Visible = true;
                    lblHr.Text = hr.ToString("F2");
                    ppgDebugview.dcfgAccess = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in SetZeroCount ****" + ex.Message);
            }
        }
        
        #region HRV Histogram        

        /// <summary>
        /// Sizes loaded in the constructor. hrvMaxData is the list length that triggers a
        /// histogram, and removeHRVcount is how many oldest values are trimmed once that length is
        /// reached.
        /// </summary>
        private int hrvMaxData = 0;
        private int removeHRVcount = 0;
        private string hrvCount = string.Empty;
        private string removeHrv = string.Empty;
        Histo histoObj = null;
          
        /// <summary>
        /// Rolling HRV samples; only Plot_HRVhistogram changes it, on the UI thread.
        /// </summary>
        List<double> hrvHistolist = new List<double>(); 
        
        /// <summary>
        /// Runs synchronously on the UI thread through Invoke, so the list and controls are touched
        /// from one thread only. Below the limit, the value is appended. At the limit, the oldest
        /// removeHRVcount entries are removed and the incoming value is not added. For example,
        /// with 60 and 5: the 60th call plots, the 61st trims to 55 and shows progress 91, and the
        /// next five calls refill to 60 and plot again.
        /// </summary>
        private void Plot_HRVhistogram(double hRVdata)
        {
            try
            {

                this.Invoke(new Action(() =>
                {
                    if (hrvHistolist.Count < hrvMaxData)
                    {
                        hrvHistolist.Add(hRVdata);
                        Console.WriteLine("Collecting HRV data");
                    }
                    else
                    {
                        hrvHistolist.RemoveRange(0, removeHRVcount);
                        Console.WriteLine("Removing old 5 HRV data");
                    }
                    // Progress as a percentage using integer division, so 55 of 60 gives 5500 / 60
                    // = 91. It is capped at 100 in case the list is longer than hrvMaxData.
                    int progressvalue = (hrvHistolist.Count * FrameUpdateRate) / hrvMaxData;
                    if (progressvalue > FrameUpdateRate)
                        hrvProgressbar.Value = FrameUpdateRate;
                    else
                        hrvProgressbar.Value = progressvalue;
                    // The histogram is drawn only when the count equals hrvMaxData exactly; the
                    // progress bar and status label are hidden at that point.
                    if (hrvHistolist.Count == hrvMaxData)
                    {
                        hrvProgressbar.Visible = false;
                        lblHistostatus.Visible = false;
                        Console.WriteLine("Plotting HRV data");
                        double[] dataArray = hrvHistolist.ToArray();
                        double Xmin = hrvHistolist.Min();
                        double Xmax = hrvHistolist.Max();                       
                        //create a new histogram with 10 bins spanning the range of the data
                        histoObj = new Histo(10, Xmin, Xmax);
                        //add our data           
                        histoObj.AddData(dataArray);
                        dataXYPaneHRVhistogram.XAxis.Scale.MajorStep = 10;
                        dataXYPaneHRVhistogram.XAxis.Scale.Min = Xmin;
                        dataXYPaneHRVhistogram.XAxis.Scale.Max = Xmax;
                        dataXYPaneHRVhistogram.YAxis.Scale.Min = 0;
                        CreateBoxobject(histoObj);


                    }
                }));
               
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Plot_HRVhistogram = " + e);
            }
        }
        #endregion

        /// <summary>
        /// Designer-created controls filled in by InitializeComponent. CreateView toggles the
        /// visibility, text and selection of several of them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MetroFramework.Controls.MetroTabPage tabHRVgraphs;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.TableLayoutPanel tlpHrv;
        private ZedGraph.ZedGraphControl zedGraphADPDHRV;
        private ZedGraph.ZedGraphControl zedGraphHRHRV;
        private System.Windows.Forms.PictureBox pbHRVvalid;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private MetroFramework.Controls.MetroProgressBar hrvProgressbar;
        private MetroFramework.Controls.MetroLabel lblHrvstatus;
        private MetroFramework.Controls.MetroLabel lblHistostatus;
        private System.Windows.Forms.Panel panel3;
        private MetroFramework.Controls.MetroLabel lblRRinterval;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroTabPage tabPPGgraphs;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tlpPpg;
        private ZedGraph.ZedGraphControl zedGraphADPD;
        private ZedGraph.ZedGraphControl zedGraphPoincare;
        private ZedGraph.ZedGraphControl zedGraphHistogram;
        private ZedGraph.ZedGraphControl zedGraphADXL;
        private ZedGraph.ZedGraphControl zedGraphHR;
        private System.Windows.Forms.Label lblHr;
        private System.Windows.Forms.PictureBox pbHrWaiting;
        private System.Windows.Forms.CheckBox cb_X;
        private System.Windows.Forms.CheckBox cb_ADPD;
        private System.Windows.Forms.CheckBox cb_Z;
        private System.Windows.Forms.CheckBox cb_Y;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pb_HR;
        private System.Windows.Forms.GroupBox gb_HR;
        private MetroFramework.Controls.MetroTabControl ppgTabcontrol;
        private System.Windows.Forms.Panel panel2;
        private MetroFramework.Controls.MetroComboBox cmbHrmInputRate;
        private MetroFramework.Controls.MetroLabel lblHrmInputRate;

        private ViewsMEFHandler m_views;
        /// <summary>
        /// Holds the last value read from regAddress in CreateView; it decides the initial HRM
        /// input-rate index.
        /// </summary>
        private uint regReadValue;
    }
}
