/*
 * Sets up the PPG view, a user control that refuses to open while conflicting sensor subscriptions
 * or other sensor views are active, and otherwise prepares the device, the command serializer, the
 * registers and the graphs. CreateView drives the sequence. It checks the transfer and driver
 * objects, then picks the sensor application type, device ID and calibration clock from the chip
 * ID. It then loads the default configuration and register XML, and finally sets up the filters
 * and graph scales. ZedGraph_Setting gives the seven chart panes a common tick, fill and autoscale
 * style. The constructor reads its HRV limits from the application settings file.
 */
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using static Analog.Views.HR_Applications;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;

namespace HR_Applications.PPG
{
    public partial  class PPG : UserControl, HRApplicationsInterface
    {

        private string datatoexport = String.Empty;
        private string datatoexportHR = String.Empty;
        private string datatoexportPoincare = String.Empty;
        private string datatoexportHistogram = String.Empty;
        private bool exporttoclipboardHR = false;
        private bool exporttoclipboard = false;
        private bool exportToClipboardPoincare = false;
        private bool exportToClipboardHistogram = false;
        private bool collectRawData = false;
        public bool is_convert = true;
        public bool is_convert_hr = true;

        #region"ZedGraph Unit Setting"

        /// <summary>
        /// Styles the panes in a fixed order: tick placement per axis, then a solid background
        /// fill, then AxisChange to recompute scales, then auto minimum and maximum on the Y axis
        /// so later redraws rescale. All steps share one try block, so the first failing step ends
        /// the method. For example, if the ADPD pane had only one Y axis, the YAxisList[1] access
        /// would throw and be logged, and the HR, ADPD HRV, ADXL, Poincare and histogram panes
        /// would get no styling at all.
        /// </summary>
        private void ZedGraph_Setting()
        {
            try {
                // Used for every chart-area fill through Color.FromName, so it has to stay a known
                // color name.
                string backgroundColor = "white";

                #region "ADPDPOSConnect"
                
            if(System.Configuration.ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE"){
                dataXYPaneADPD.YAxis.MajorGrid.IsVisible = true;
                dataXYPaneADPD.XAxis.MajorGrid.IsVisible = true;
                dataXYPaneADPD.XAxis.MinorGrid.IsVisible = true;
                dataXYPaneADXL.XAxis.MajorGrid.IsVisible = true;
                dataXYPaneADXL.YAxis.MajorGrid.IsVisible = true;
                dataXYPaneADXL.XAxis.MinorGrid.IsVisible = true;
                dataXYPaneHR.XAxis.MajorGrid.IsVisible = true;
                dataXYPaneHR.YAxis.MajorGrid.IsVisible = true;
                dataXYPaneHR.XAxis.MinorGrid.IsVisible = true;
            }
            // IsOpposite false keeps ticks on the axis side only, without mirroring them on the
            // opposite chart edge. The ADPD pane is the only one here that also styles a second Y
            // axis.
            dataXYPaneADPD.YAxisList[0].MajorTic.IsOpposite = false;
            dataXYPaneADPD.YAxisList[0].MinorTic.IsOpposite = false;
            dataXYPaneADPD.YAxisList[1].MajorTic.IsOpposite = false;
            dataXYPaneADPD.YAxisList[1].MinorTic.IsOpposite = false;
            dataXYPaneADPD.XAxis.MajorTic.IsOpposite = false;
            dataXYPaneADPD.XAxis.MinorTic.IsOpposite = false;
            // X-axis tick sets get IsAllTics false while the Y-axis sets get true. The ADPD HRV,
            // ADXL, HR and HR HRV panes below repeat this exact pattern.
            dataXYPaneADPD.XAxis.MinorTic.IsAllTics = false;
            dataXYPaneADPD.XAxis.MajorTic.IsAllTics = false;
            dataXYPaneADPD.YAxisList[0].MajorTic.IsAllTics = true;
            dataXYPaneADPD.YAxisList[0].MinorTic.IsAllTics = true;
                #endregion
                #region "ADPDHRViewChart"
                dataXYPaneADPDHRV.YAxisList[0].MajorTic.IsOpposite = false;
            dataXYPaneADPDHRV.YAxisList[0].MinorTic.IsOpposite = false;
            dataXYPaneADPDHRV.XAxis.MajorTic.IsOpposite = false;
            dataXYPaneADPDHRV.XAxis.MinorTic.IsOpposite = false;
            dataXYPaneADPDHRV.XAxis.MinorTic.IsAllTics = false;
            dataXYPaneADPDHRV.XAxis.MajorTic.IsAllTics = false;
            dataXYPaneADPDHRV.YAxisList[0].MajorTic.IsAllTics = true;
            dataXYPaneADPDHRV.YAxisList[0].MinorTic.IsAllTics = true;
            #endregion
            #region "ADXL036"
            
            dataXYPaneADXL.YAxisList[0].MajorTic.IsOpposite = false;
            dataXYPaneADXL.YAxisList[0].MinorTic.IsOpposite = false;
            dataXYPaneADXL.XAxis.MajorTic.IsOpposite = false;
            dataXYPaneADXL.XAxis.MinorTic.IsOpposite = false;
            dataXYPaneADXL.XAxis.MinorTic.IsAllTics = false;
            dataXYPaneADXL.XAxis.MajorTic.IsAllTics = false;
            dataXYPaneADXL.YAxisList[0].MajorTic.IsAllTics = true;
            dataXYPaneADXL.YAxisList[0].MinorTic.IsAllTics = true;

            #endregion
            #region "HRRate"
            dataXYPaneHR.YAxisList[0].MajorTic.IsOpposite = false;
            dataXYPaneHR.YAxisList[0].MinorTic.IsOpposite = false;
            dataXYPaneHR.XAxis.MajorTic.IsOpposite = false;
            dataXYPaneHR.XAxis.MinorTic.IsOpposite = false;
            dataXYPaneHR.XAxis.MinorTic.IsAllTics = false;
            dataXYPaneHR.XAxis.MajorTic.IsAllTics = false;
            dataXYPaneHR.YAxisList[0].MajorTic.IsAllTics = true;
            dataXYPaneHR.YAxisList[0].MinorTic.IsAllTics = true;
            #endregion
            #region "HRVView"
            dataXYPaneHRHRV.YAxisList[0].MajorTic.IsOpposite = false;
            dataXYPaneHRHRV.YAxisList[0].MinorTic.IsOpposite = false;
            dataXYPaneHRHRV.XAxis.MajorTic.IsOpposite = false;
            dataXYPaneHRHRV.XAxis.MinorTic.IsOpposite = false;
            dataXYPaneHRHRV.XAxis.MinorTic.IsAllTics = false;
            dataXYPaneHRHRV.XAxis.MajorTic.IsAllTics = false;
            dataXYPaneHRHRV.YAxisList[0].MajorTic.IsAllTics = true;
            dataXYPaneHRHRV.YAxisList[0].MinorTic.IsAllTics = true;
            #endregion
            #region"HRVPOncAREAView"
            // The Poincare pane differs from the time panes only in turning IsAllTics on for the X
            // major ticks.
            dataXYPaneHRVdata.YAxisList[0].MajorTic.IsOpposite = false;
            dataXYPaneHRVdata.YAxisList[0].MinorTic.IsOpposite = false;
            dataXYPaneHRVdata.XAxis.MajorTic.IsOpposite = false;
            dataXYPaneHRVdata.XAxis.MinorTic.IsOpposite = false;
            dataXYPaneHRVdata.XAxis.MinorTic.IsAllTics = false;
            dataXYPaneHRVdata.XAxis.MajorTic.IsAllTics = true;
            dataXYPaneHRVdata.YAxisList[0].MajorTic.IsAllTics = true;
            dataXYPaneHRVdata.YAxisList[0].MinorTic.IsAllTics = true; 
            #endregion
            #region !HRVHistogramView
                // On the histogram pane both X tick sets use IsAllTics true, and the Y minor ticks
                // are the only set switched off.
                dataXYPaneHRVhistogram.YAxisList[0].MajorTic.IsOpposite = false;
                dataXYPaneHRVhistogram.YAxisList[0].MinorTic.IsOpposite = false;
                dataXYPaneHRVhistogram.XAxis.MajorTic.IsOpposite = false;
                dataXYPaneHRVhistogram.XAxis.MinorTic.IsOpposite = false;
                dataXYPaneHRVhistogram.XAxis.MajorTic.IsAllTics = true;
                dataXYPaneHRVhistogram.XAxis.MinorTic.IsAllTics = true;
                dataXYPaneHRVhistogram.YAxisList[0].MajorTic.IsAllTics = true;
                dataXYPaneHRVhistogram.YAxisList[0].MinorTic.IsAllTics = false;
            #endregion

            
                // Both colors of each Fill are the same, so the angle argument has no visible
                // effect and the result is solid. The chart area and the surrounding pane are
                // filled separately.
                dataXYPaneHR.Chart.Fill = new ZedGraph.Fill(Color.FromName(backgroundColor), Color.FromName(backgroundColor), 50);
                dataXYPaneHR.Fill = new ZedGraph.Fill(Color.White, Color.White, 45);
                // AxisChange recalculates scale ranges from the curves currently in the pane. The
                // auto flags set afterwards take effect on later rescales.
                zedGraphHR.AxisChange();
                zedGraphHR.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphHR.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneHR.YAxis.Scale.MaxAuto = true;
                dataXYPaneHR.YAxis.Scale.MinAuto = true;

                // The HR HRV, ADPD, ADPD HRV, ADXL, Poincare and histogram panes repeat the same
                // fill, AxisChange and autoscale steps.
                dataXYPaneHRHRV.Chart.Fill = new ZedGraph.Fill(Color.FromName(backgroundColor), Color.FromName(backgroundColor), 50);
                dataXYPaneHRHRV.Fill = new ZedGraph.Fill(Color.White, Color.White, 45);
                zedGraphHRHRV.AxisChange();
                zedGraphHRHRV.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphHRHRV.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneHRHRV.YAxis.Scale.MaxAuto = true;
                dataXYPaneHRHRV.YAxis.Scale.MinAuto = true;

                dataXYPaneADPD.Chart.Fill = new ZedGraph.Fill(Color.FromName(backgroundColor), Color.FromName(backgroundColor), 50);
                dataXYPaneADPD.Fill = new ZedGraph.Fill(Color.White, Color.White, 45);
                zedGraphADPD.AxisChange();
                zedGraphADPD.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphADPD.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneADPD.YAxis.Scale.MaxAuto = true;
                dataXYPaneADPD.YAxis.Scale.MinAuto = true;
                
                dataXYPaneADPDHRV.Chart.Fill = new ZedGraph.Fill(Color.FromName(backgroundColor), Color.FromName(backgroundColor), 50);
                dataXYPaneADPDHRV.Fill = new ZedGraph.Fill(Color.White, Color.White, 45);
                zedGraphADPDHRV.AxisChange();
                zedGraphADPDHRV.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphADPDHRV.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneADPDHRV.YAxis.Scale.MaxAuto = true;
                dataXYPaneADPDHRV.YAxis.Scale.MinAuto = true;

               

                dataXYPaneADXL.Chart.Fill = new ZedGraph.Fill(Color.FromName(backgroundColor), Color.FromName(backgroundColor), 50);
                dataXYPaneADXL.Fill = new ZedGraph.Fill(Color.White, Color.White, 45);
                zedGraphADXL.AxisChange();
                zedGraphADXL.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphADXL.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneADXL.YAxis.Scale.MaxAuto = true;
                dataXYPaneADXL.YAxis.Scale.MinAuto = true;

                // Draws the RR interval curve as blue filled symbols with no connecting line,
                // which gives a scatter plot.
                lineRRinterval.Symbol.Fill = new Fill(Color.Blue, false);
                lineRRinterval.Line.IsVisible = false;

                dataXYPaneHRVdata.Chart.Fill = new ZedGraph.Fill(Color.FromName(backgroundColor), Color.FromName(backgroundColor), 50);
                dataXYPaneHRVdata.Fill = new ZedGraph.Fill(Color.White, Color.White, 45);
                zedGraphPoincare.AxisChange();
                zedGraphPoincare.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphPoincare.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneHRVdata.YAxis.Scale.MaxAuto = true;
                dataXYPaneHRVdata.YAxis.Scale.MinAuto = true;

                dataXYPaneHRVhistogram.Chart.Fill = new ZedGraph.Fill(Color.FromName(backgroundColor), Color.FromName(backgroundColor), 50);
                dataXYPaneHRVhistogram.Fill = new ZedGraph.Fill(Color.White, Color.White, 45);
                zedGraphHistogram.AxisChange();
                zedGraphHistogram.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphHistogram.GraphPane.YAxis.Scale.MinAuto = true;
                dataXYPaneHRVdata.YAxis.Scale.MaxAuto = true;
                dataXYPaneHRVdata.YAxis.Scale.MinAuto = true;


            }
            catch (Exception Ex) 
            {
                // Failure is only written to the console. Panes keep whatever settings were
                // applied before the step that threw.
                Console.WriteLine(Ex.Message);
            }

        }
        #endregion

        public readonly string ViewName = "PPG View";
        public bool isHighlevelopen = false;
        readonly Pedometer pedo = Pedometer.Instance;
        readonly DriverClass driverclass = DriverClass.Instance;
        readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// generateM2M2Commands, m2m2Cmd and GenerateM2M2Commands are all read from
        /// M2M2CommandSerializer.Instance. CreateView sets ApplicationType through the first and
        /// Dev_ID through the last.
        /// </summary>
        readonly M2M2CommandSerializer generateM2M2Commands = M2M2CommandSerializer.Instance;
        readonly ViewsMEFHandler views = ViewsMEFHandler.Instance;
        readonly M2M2CommandSerializer m2m2Cmd = M2M2CommandSerializer.Instance;
        readonly DevCfgClass cfgSupport = DevCfgClass.Instance;
        public readonly M2M2CommandSerializer GenerateM2M2Commands = M2M2CommandSerializer.Instance;
        protected RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        readonly UDPTransferClass m_udp = UDPTransferClass.Instance; 
        /// <summary>
        /// Not readonly because CreateView reassigns it from HighLevelADPDCL.Instance for the 400x
        /// and 410x chips, just as it reassigns highlevelwindow for other chips.
        /// </summary>
        HighLevelADPDCL highlevelwindow_CL = HighLevelADPDCL.Instance;
        HighLevel highlevelwindow = HighLevel.Instance;
        public string m_CurrentTabName = "Time View";
        public string strSeconds = "Seconds ";
        public string strSamples = "Samples ";
        public string strSlotBAmp = "Slot B Amplitude (LSBs)";
        public string strSlotAAmp = "Slot A Amplitude (LSBs)";
        public string strAmp = "Amplitude (LSBs)";
        public string strAmp_nounits = "Amplitude ";
        public string strCTR = "CTR (nA/mA)";
        public string strSlotACTR = "Slot A CTR (nA/mA)";
        public string strSlotBCTR = "Slot B CTR (nA/mA)";
        public string strPTR = "PTR (nW/mW)";
        public string strSlotAPTR = "Slot A PTR (nW/mW)";
        public string strSlotBPTR = "Slot B PTR (nW/mW)";
        public string struV = "Volt (µV)";
        public string strSlotAuV = "Slot A Volt (µV)";
        public string strSlotBuV = "Slot B Volt (µV)";

        #region register variable and class 
        protected BitValuesClass m_bvc = new BitValuesClass();
        private PPG_DebugStream ppgStream = new PPG_DebugStream();
        private PPG_DebugView ppgDebugview = new PPG_DebugView();
        ClosingView closingDelegate = null;
        #endregion
        #region "Internal Variable declarations"
        private byte regAddress = 0;
        RollingPointPairList rplistPoincare = null;
        FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;
        MathOperation mathOperationInst = MathOperation.Instance;
        public BiQuadFilter.raldaren_BiquadFilter biquadfilter = new BiQuadFilter.raldaren_BiquadFilter();
        private float lineWidth = 1.5F;
        /// <summary>
        /// CreateView passes this (300) to zedGraphADPD.SampleCountValue as the ADPD graph's sample
        /// count.
        /// </summary>
        private int rollingBufferSize = 300;
        private int x1x2y1y2RefreshCnt = 0;
        /// <summary>
        /// Set from the MAXIMUM_HRV setting in the constructor. It is 0 when the key is missing,
        /// because Convert.ToInt32 turns a null string into 0.
        /// </summary>
        private int hrvMaxData = 0;
        private int removeHRVcount = 0;
        /// <summary>
        /// Calibration value that LoadDefaultConfiguration hands to Clock_calibration1. CreateView
        /// sets it to 6 for the 400x and 410x chips and to 5 otherwise, before that call.
        /// </summary>
        private int clock = 5;
        private bool isPlayStarted = false;
        public bool is_HRStage_registers_updated = false;
        /// <summary>
        /// CreateView overwrites this default with "PPG" each time the view opens.
        /// </summary>
        private string currentTabName = "PPG Graphs";
        private string hrvCount = string.Empty;
        private string removeHrv = string.Empty;
        #endregion
        public bool is_SecondsClickedA = false;
        public bool is_SecondsClickedB = false;
        public bool isUVEnabledOpMode = false;
        bool m_Pause = false;

        #region dataavailable variable
        bool isDataAvailable = false;
        System.Windows.Forms.Timer dataCheckTimer = new System.Windows.Forms.Timer();
        #endregion

        /// <summary>
        /// Clears the closing delegate and view handler, builds the designer controls, and keeps
        /// the starting location so CreateView can move the control back to it. A missing HRV
        /// setting reads as 0. A non-numeric value throws and is logged: if MAXIMUM_HRV fails, both
        /// limits stay 0 because REMOVE_HRV is never read; if only REMOVE_HRV fails, just that
        /// limit stays 0.
        /// </summary>
        public PPG()        {
            try
            {
                ClosingDelegate = null;
                ViewHandler = null;
                InitializeComponent();
                location = this.Location;
                hrvCount = ConfigurationManager.AppSettings["MAXIMUM_HRV"];
                hrvMaxData = Convert.ToInt32(hrvCount);
                removeHrv = ConfigurationManager.AppSettings["REMOVE_HRV"];
                removeHRVcount = Convert.ToInt32(removeHrv);
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
           
        }
        /// <summary>
        /// Returns the static m_instance field as it stands.
        /// </summary>
        public static PPG Instance
        {
            get
            {
                return m_instance;
            }
        }

        #region RawDataFIle
       
        private bool savedata_initial = true;
        private string currentRawfilePath = null;
        private StreamWriter SaveRawDataBuffer = null;
        
        #endregion

        /// <summary>
        /// Disposes the private debug view object, then tells the garbage collector not to run a
        /// finalizer for this control.
        /// </summary>
        public void Dispose()
        {
            ppgDebugview.Dispose();
            GC.SuppressFinalize(this);
        }
        public void FocusView()
        {
            this.BringToFront();
        }
        private int SAVE_SAMPLECOUNT = 0;
        #region AECMethods
        private float PPG_HR = 0;
        private int icount = 0;
        Boolean y2axisPPG = false;
        Histo histoObj = null;
        List<double> hrvHistolist = new List<double>();
        #endregion
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Returns false after a warning if an ADPD or ADXL application is subscribed, or if
        /// another sensor view is open. On 185 and 188 devices it also does so if the ECG view is
        /// open or the ECG stream is subscribed. A null rc returns false without a warning. Past
        /// these checks it shows the control, resets the graphs and marks the PPG view open. In
        /// evaluation or production mode it also configures the device before filters and scales
        /// are set up. Exceptions in later steps are logged and the method still returns true.
        /// </summary>
        public bool CreateView(Form owner, RegisterClass rc, int x, int y)
        {
            try
            {
                // The HRV tab page is removed on every open, so the view always starts without it.
                ppgTabcontrol.TabPages.Remove(tabHRVgraphs);
                
                // Moves the control back to the position captured in the constructor if it now
                // sits elsewhere.
                if (location != this.Location) 
                {
                    this.Location = location;
                }
                string opencheckviews = "";
                tabHRVgraphs.Text = "HRV";
                tlpHrv.Visible = true;
                pb_HR.Visible = false;
                    
                string isInternalOnly = ConfigurationManager.AppSettings["INTERNAL_ONLY"];
                // These checks run before any driver flag or serializer setting changes, so a
                // refusal here leaves that state as it was.
                if (uarttransferclass.fsSubscriberList.Contains("SENSORADPD_APPLICATION") ||
                    uarttransferclass.fsSubscriberList.Contains("SENSORADXL_APPLICATION"))

                {
                    MetroFramework.MetroMessageBox.Show(this, "ADPD/ADXL FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (driverclass.is_adpdopen || driverclass.is_adxlopen || driverclass.is_angleopen ||
                    driverclass.is_lrpopen || driverclass.is_smokeopen || driverclass.is_gestureopen || driverclass.is_adpdclopen || driverclass.is_spo2open)
                {
                    opencheckviews = driverclass.GetOpenedView();
                    MetroFramework.MetroMessageBox.Show(this, opencheckviews + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {
                    if (driverclass.is_ecgopen)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "ECG View should be closed. If you want to open ECG View, open the PPG+ECG view", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION"))
                    {
                        MetroFramework.MetroMessageBox.Show(this, "ECG FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                // The wait cursor and PPG_APPLICATION type are set before the null rc check, so a
                // null rc returns false with the serializer already switched.
                Cursor.Current = Cursors.WaitCursor;
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                if (rc == null)
                {
                    return false;
                }
                
                
                Thread.Sleep(1);
                this.Show();
                lblHr.Visible = true;
                pbHrWaiting.Visible = false;
                // Each open starts from the same display state, whatever the previous session
                // left: all four checkboxes checked, the first tab selected, graph lists cleared
                // and graphs reinitialized.
                cb_ADPD.Checked = true;
                cb_X.Checked = true;
                cb_Y.Checked = true;
                cb_Z.Checked = true;
                ppgTabcontrol.SelectedIndex = 0;
                currentTabName = "PPG";
                zedGraphADPD.IsMoreOptionEnabled = true;
                zedGraphADPD.SampleCountValue = rollingBufferSize;
                zedGraphADPD.IsLineWidthEnabled = false;
                gb_filterSettingPPG.Enabled = true;
                ClearZedgraphListItems();
                ZedGraph_Initialize();
                // Set before the device is configured, so the driver reports the PPG view as open
                // even if a later step throws.
                driverclass.is_ppgopen = true;
                ppgTabcontrol.SelectedIndex = 0;
                // Device configuration runs only in evaluation or production mode. In any other
                // mode the view opens with filters and graphs set up but without the configuration
                // load, register load or slot update.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.EVALUATION_MODE ||
                        uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.PRODUCTION_MODE)
                {
                    // The 400x and 410x chip IDs use the ADPDCL application with clock 6: chip
                    // 400x gets device ID ADPD400x and both 410x IDs get device 188. Every other
                    // chip uses the ADPD application with device 185 and clock 5. Hardware IDs
                    // 0x9010 and 0x9011 are the exception and switch the device ID to 108.
                    if (driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                    {
                        generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                        GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD400x;
                        highlevelwindow_CL = HighLevelADPDCL.Instance;
                        if (driverclass.chipid == uarttransferclass.CHIP400x)
                        {
                            GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.ADPD400x;
                            cb_ADPD.Text = "ADPD400x";
                        }
                        else
                        {
                            GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_188;
                            cb_ADPD.Text = "ADPD4100";
                        }
                        clock = 6;
                    }
                    else
                    {
                        generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                        GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_185;
                        highlevelwindow = HighLevel.Instance;
                        cb_ADPD.Text = "ADPD";
                        clock = 5;
                        switch(uarttransferclass.hardware_ID)
                        {
                            case 0x9010:
                            case 0x9011:
                                GenerateM2M2Commands.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_108;
                                break;
                        }
                    }
                    // Has to follow the chip branch because it passes the clock value chosen there
                    // to Clock_calibration1.
                    LoadDefaultConfiguration();
                    Thread.Sleep(10);
                    loadLCFG();
                    Cursor.Current = Cursors.WaitCursor;
                    // Sets the application type to the sensor type again, so the register and slot
                    // steps below run with the type chosen in the chip branch.
                    if (driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                    {
                        generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                    }
                    else
                    {
                        generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    }
                    
                    // Register XML is loaded only while is_xmlinitialized is false. If the load
                    // fails the flag stays false and the next CreateView retries. The register
                    // size below is set whenever the flag was false, even after a failed load.
                    if (!uarttransferclass.is_xmlinitialized)
                    {
                        if (!initXMLRegData())
                        {
                            MetroFramework.MetroMessageBox.Show(this, "Register Load Failed");
                        }
                        else
                        {
                            uarttransferclass.is_xmlinitialized = true;
                        }
                        // Over BLE the size is 14 and goes to m_rc. Otherwise it goes to the rc
                        // argument, 50 in evaluation or production mode.
                        if (uarttransferclass.is_BLE_connected)
                        {
                            m_rc.nSize = 14;
                        }
                        else
                        {
                            if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.EVALUATION_MODE)
                            {
                                rc.nSize = 50;
                            }
                            else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.PRODUCTION_MODE)
                            {
                                rc.nSize = 50;
                            }
                            else
                            {
                                rc.nSize = 23;
                            }
                        }
                    }
                    // Refreshes every register view ("All") before the slot update that follows.
                    m_rc.UpdateRegisterView("All", true);
                    // The 400x and 410x chips build the ADPDCL high-level window and update its
                    // active slot. Other chips go through slotmode_change.
                    if (driverclass.chipid == uarttransferclass.CHIP400x || driverclass.chipid == uarttransferclass.CHIP410x || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                    {
                        highlevelwindow_CL.CreateView();
                        Coolidge_getSlot_Update();
                        highlevelwindow_CL.UpdateActiveSlot();
                    }
                    else
                    {
                        slotmode_change();
                    }
                       

                }

                
                // Filter properties are initialized before AddFilterItems runs and before a
                // default filter is selected.
                filter_property_inst.InitFilterProperty();
                AddFilterItems();

                // When the list has items, index 1 becomes the default PPG filter selection.
                if (cmb_FilterPPG.Items.Count > 0)
                    cmb_FilterPPG.SelectedIndex = 1;
                else
                    cmb_FilterPPG.SelectedIndex = 0;
                // Puts the serializer back to PPG_APPLICATION after the sensor-specific setup, so
                // the view leaves it in PPG mode.
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION;
                cmbHrmInputRate.SelectedIndex = 1;
                // If logging is running with the PPG stream subscribed, the user only gets a
                // warning. The view still finishes opening and returns true.
                if (uarttransferclass.is_LogfileOpen && uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION"))
                {
                    MetroFramework.MetroMessageBox.Show(this, "PPG Configuration cannot be changed during logging is in progress.\nPlease uncheck the PPG in logging to change the ppg configuration",
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Redraw and scale-unit setup run last, after the tab, checkbox and filter state
                // is final.
                GraphRedraw();
                ZedgraphScaleUnitInitialize();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ppg createview = " + ex);

            }
            return true;
       }



        /// <summary>
        /// Runs its steps in order: load the default configuration, calibrate with the clock
        /// CreateView chose, wait 10 ms, then call SetPpgLcfg. Exceptions are logged and swallowed,
        /// so CreateView goes on to loadLCFG even if one of these steps failed.
        /// </summary>
        private void LoadDefaultConfiguration()
        {
            try
            {
                uarttransferclass.Load_configuration();
                uarttransferclass.Clock_calibration1(clock);
                Thread.Sleep(10);
                uarttransferclass.SetPpgLcfg();
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
        }

    }
}
