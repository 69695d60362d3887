/*
 * Hosts the ECG view as a user control that holds shared singleton handles to the driver, UART
 * transfer, command serializer, configuration and register helpers, plus many fields for graphs,
 * filters and sample data. The constructor reads the FFT point count and FFT rate from the
 * application settings. Update is called with a checked/unchecked flag for the view. When the view
 * is checked, it advances the log status text, queues the HRM application for play, and pushes the
 * per-slot output format. On every call it clears the log-stop flags and refreshes the seconds
 * scale if needed. For the OLD VSM type it also locks or unlocks the ECG setting combo boxes and
 * rereads the ECG registers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Design;
using System.IO.Ports;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Remoting.Lifetime;

using ZedGraph;
using Analog.NetworkTransferClass;
using bitmapeditor;

using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.QRSDetector;
using Analog.Register;

using Analog.Views;
using MetroFramework.Controls;

namespace HR_Applications.ECG
{
    public partial class ECG : UserControl, Analog.Views.HR_Applications.HRApplicationsInterface
    {
        /// <summary>
        /// Returns the stored m_instance field without creating anything, so callers get null until
        /// that field has been assigned.
        /// </summary>
        public static ECG Instance
        {
            get
            {
                return m_instance;
            }
        }

        #region Access the Driver, Transfer class and Views

        /// <summary>
        /// Driver class instance
        /// </summary>
        readonly DriverClass m_driverclass = DriverClass.Instance;

        /// <summary>
        /// NetworkTransffer class instance
        /// </summary>
        readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        /// <summary>
        ///  M2M2CommandSerializer class instance
        /// </summary>
        readonly M2M2CommandSerializer GenerateM2M2Commands = M2M2CommandSerializer.Instance;

        /// <summary>
        /// ViewsMEFHandler class instance
        /// </summary>
        readonly ViewsMEFHandler views = ViewsMEFHandler.Instance;

        /// <summary>
        /// ConfigSetting class instance
        /// </summary>
        readonly ConfigSettingManager m_configmanager = ConfigSettingManager.Instance;

        /// <summary>
        /// MathOperation class instance
        /// </summary>
        MathOperation mathOperationInst = MathOperation.Instance;

        /// <summary>
        /// Cfg class instance
        /// </summary>
        readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;


        /// <summary>
        /// HighLevelADPDCL class instance
        /// </summary>
        HighLevelADPDCL highlevelwindow = HighLevelADPDCL.Instance;
        ViewsMEFHandler m_views = ViewsMEFHandler.Instance;

        /// <summary>
        /// RegisterClass class instance
        /// </summary>
        protected RegisterClass m_rc = RegisterClass.ADPDRegInstance;

        /// <summary>
        /// BitValuesClass class instance
        /// </summary>
        protected BitValuesClass m_bvc = new BitValuesClass();

        #endregion

        #region ECG Variable Declaration

        public MathOperation m_Operation;
        public Statistics Stats;
        private double Effective_SF;
        private double hr_sport;
        private double hr_monitor;
        private bool m_finalDestroy;
        public bool m_Pause;
        public byte Second_Byte_ADC;
        public byte First_Byte_detect;
        public byte Second_Byte_detect;
        public byte First_Byte_filter;
        public byte Second_Byte_filter;
        public byte First_Byte;
        public byte Second_Byte;
        private string OldCutofffreq1;
        private string OldCutofffreq2;
        private IEnumerable<IECG> ecgPlugins;
        private IECG currentEcgPlugin;
        /// <summary>
        /// Register width constant of 2; being const, it is fixed at compile time and shared by all
        /// instances.
        /// </summary>
        public const int regWidth = 2;
        private CoolidgeDataPacket CL_datasamples;

        /// <summary>
        /// Private object reserved for lock statements, so the lock is never taken on the control
        /// itself.
        /// </summary>
        private object m_lock = new object();
        /// <summary>
        /// SampleQOffset is assiocated to remove the offset
        /// </summary>
        public int sampleQOffset = 5;
        /// <summary>
        /// Icount variable initialization for indexing.
        /// </summary>
        int icount = 0;
        /// <summary>
        /// cfg_address variable initialization assiocated to ECG configuration address.
        /// </summary>
        uint cfg_address = 1;
        /// <summary>
        /// cfg_value variable initialization.
        /// </summary>
        uint cfg_value = 8;
        /// <summary>
        /// value variable initialization
        /// </summary>
        uint value = 10;
        /// <summary>
        /// rr variable initalization for updating x-axis for fft plot
        /// </summary>
        uint rr = 0;
        /// <summary>
        /// intialization median fiter value as 3
        /// </summary>
        uint ECG_MEDIAN = 3;
        /// <summary>
        /// Rolling buffer length of 500 entries.
        /// </summary>
        int RollingBufferSize = 500;
        int SAVE_SAMPLECOUNT = 0;
        int previous_fs_index = 1;
        int m_X1X2Y1Y2RefreshCnt = 0; //for refresh X1,X2,Y1,Y2 value.
        int SAMPLECOUNT = 0;
        int SAMPLE_AVERAGE = 10;
        int XAxisScale = 0;
        int YAxisScale = 1;
        /// <summary>
        /// Starts at 2 and is stored as uint, so it can never hold a negative value.
        /// </summary>
        uint Prev_HR_Info = 2;
        float line_width = 2f;

        public ushort SAMP_FREQUENCY = 0;
        public ushort ADC = 0;
        public ushort FS = 0; //sec
        public uint ECG_TYPE = 0;
        public uint ECG_DETECT = 0;
        public uint ECG_FILTER = 0;
        public uint ECG_FS = 0;
        public uint ecgElectrodType = 0;
        public double CUT_OFF_FS2 = 0;
        private double ecg_info = 0;
        bool is_play_started = false;
        private bool WriteStatus = false;
        private bool ReadStatus = false;
        public bool is_fft_sample_changed = false;
        private System.Drawing.Point location;
        public bool is_highlevelopen = false;
        public bool isApplyECGSimulation = false; //To enable apply algo
        public bool is_QoffsetOFF = false;
        byte RegAddr = 0;
        public bool is_SecondsClickedA = false;
        public bool is_SecondsClickedB = false;
        private readonly string m_viewName = "ECG App";
        //For ecg sports and monitoring type
        private const string  ECG_TYPE_SPORT  = "SPORT";
        private const string ECG_TYPE_MONITOR = "MONITOR";
        string m_CurrentTabName = "Time View";
        string strSampleAverage = "";
        string strSAMPLECOUNT = "";
        string strRATE_FFT = "";
        string datatoexport = "";
        /// <summary>
        /// The three FFT arrays are allocated at a fixed 1000 entries each and never resized here,
        /// so any index must stay in 0 to 999.
        /// </summary>
        double[] FFT_3hz = new double[1000];
        double[] FFT_10hz = new double[1000];
        double[] FFT_20hz = new double[1000];
       
        /// <summary>
        /// Fixed 12-entry array; valid indexes are 0 to 11.
        /// </summary>
        double[] positiveFreq = new double[12];

        private double timeX1X2Y1Y2 = 0;
        private int time_HR = 0; // required for calculate 2 secs x1,x2,y1,y2 value;
        private int RATE_FFT = 0;
        private List<Color> Dark1_Curve_Color = new List<Color>();
        private List<Color> Dark2_Curve_Color = new List<Color>();
        private List<Color> Signal1_Curve_Color = new List<Color>();
        private List<Color> Signal2_Curve_Color = new List<Color>();
        string prev_index_getSlot_A = "";
        string prev_index_getSlot_B = "";

        public List<string> lowPowerGetslot_List = new List<string>();
        private List<bitmapeditor.CheckBox_ThreeState> slot_List;
        private List<TableLayoutPanel> slotcolorstable_List;

        string measuredODR = "";
        string calcODR = "";
        string droppedSamples = "";
        
        
        /// <summary>
        /// dv2 starts with 9 zeroed entries, while dv3 stays null until assigned, so code must
        /// check dv3 for null before use.
        /// </summary>
        double[] dv2 = new double[9];
        double[] dv3 = null;

        double Scalfac = 0;

        List<int> minLengthValues = new List<int>();
        List<int> cb16Values1 = new List<int>();
        List<int> cb64Values1 = new List<int>();
        List<int> cb64Values2 = new List<int>();
        List<int> cb256Values1 = new List<int>();
        List<int> cb256Values2 = new List<int>();

        /// <summary>
        /// Row 0 holds month lengths for a common year and row 1 for a leap year; only February
        /// differs. For example, DaysInMonth[1, 1] is 29 and DaysInMonth[0, 1] is 28.
        /// </summary>
        int[,] DaysInMonth = new int[,] { { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 }, { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 } };
        /// <summary>
        /// Indexed the same way as DaysInMonth's rows: index 0 gives 365 days and index 1 gives
        /// 366.
        /// </summary>
        int[] DaysInYear = new int[] { 365, 366 };
        double[] b_a = new double[8];

        private ZedGraph.GraphPane DataXYPane;
        private ZedGraph.GraphPane DataXYPane_HR;
        private ZedGraph.GraphPane DataXYPane_FFT;
        ZedGraph.LineItem ECGLine;
        ZedGraph.LineItem ECGLine_SPORT;
        ZedGraph.LineItem HRLine;
        ZedGraph.LineItem HRLine_1;
        ZedGraph.LineItem FFTLine;

        List<double> FFT_List_Ch1 = new List<double>();   

        #region Sensor Data Variables
        FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;

        double qdataDark1 = 0;
        double qdataSignal1 = 0;
        double qdataLit1 = 0;

        double dataDark1 = 0;
        double dataSignal1 = 0;
        double dataDark2 = 0;
        double dataSignal2 = 0;
        double dataLit1 = 0;
        double dataLit2 = 0;
        public Analog.Views.TemplateViewClass.IntStatusData intStatusData = new Analog.Views.TemplateViewClass.IntStatusData();
        public bool isLeadON = false;
        bool isIntStatus = false;
        int slotLeadStatus = 1;
        ushort setLeadSlot = 0;

        /// <summary>
        /// Fixed series of 62 values made of the same 31 numbers written twice; index below starts
        /// at 0.
        /// </summary>
        double[] samp_arr = new double[] { 43670, 43302, 43436, 43337, 43073, 43076, 43265, 43426, 43446, 43285, 43341, 43270, 43257, 43196, 43045, 43135, 43001, 43057, 43236, 43123, 43181, 43022, 42913, 42869, 42982, 42720, 42978, 42964, 42908, 43236, 43162, 43670, 43302, 43436, 43337, 43073, 43076, 43265, 43426, 43446, 43285, 43341, 43270, 43257, 43196, 43045, 43135, 43001, 43057, 43236, 43123, 43181, 43022, 42913, 42869, 42982, 42720, 42978, 42964, 42908, 43236, 43162 };
        private int index = 0;
        #endregion


        #region CTR,UV Variables and Objects

        readonly CTRCalculation m_CTRCalc = CTRCalculation.CTRInstance;   
        readonly UVCalculation m_UVCalc = UVCalculation.UVInstance;

        
        string strKadjust = "";


        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ECG"/> class.
        /// </summary>
        public ECG()
        {
            // Must run first so the designer-created controls exist before any other setup touches
            // them.
            InitializeComponent();  //Initialize components
            // If the NPOINT_FFT key is missing, AppSettings yields null and Convert.ToInt32 turns
            // that into 0; a non-numeric value throws a FormatException out of the constructor.
            strSAMPLECOUNT = ConfigurationManager.AppSettings["NPOINT_FFT"];
            SAMPLECOUNT = Convert.ToInt32(strSAMPLECOUNT);
            // RATE_FFT is parsed the same way: a missing key gives 0, and bad text makes
            // construction fail.
            strRATE_FFT = ConfigurationManager.AppSettings["RATE_FFT"];
            RATE_FFT = Convert.ToInt32(strRATE_FFT);
        }

        #endregion

        /// <summary>
        /// Designer component container; it stays null unless the designer code creates it.
        /// </summary>
        private IContainer components = null;
        #region CTR Variable
        /// <summary>
        /// Axis title texts, one each for the amplitude, CTR, PTR, voltage, seconds and
        /// sample-count units.
        /// </summary>
        string strAmp = "Amplitude (LSBs)";
        string strCTR = "CTR (nA/mA)";
        string strPTR = "PTR (nW/mW)";
        string struV = "Volt (µV)";
        string strSeconds = "Seconds ";
        string strSamples = "Samples ";
        #endregion

        #region Others
        private bool isLogEnabled = false;
        private List<double> qoffsetECG = new List<double>();
        string strQOffset = "";
        /// <summary>
        /// Created at field initialization, so it exists before the constructor body runs; its
        /// interval and handler are not set in these lines.
        /// </summary>
        private System.Windows.Forms.Timer timerEnabledLogging = new System.Windows.Forms.Timer();
        bool exporttoclipboard_HR = false;
        bool exporttoclipboard_FFT = false;
        bool exporttoclipboard = false;
        string datatoexport_FFT = "";
        string datatoexport_HR = "";
        bool collectRawData = false;
       public bool is_convert = true;

        #endregion 

        #region Controls
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox gb_hr;
        private MetroFramework.Controls.MetroComboBox cb_fs_selection;
        private MetroFramework.Controls.MetroLabel lbl_SamplingFrequency;
        private System.Windows.Forms.Label lbl_electrode_info;
        private System.Windows.Forms.PictureBox pb_hr_waiting;
        private System.Windows.Forms.Label lbl_hr;
        private MetroFramework.Controls.MetroComboBox cb_ECG_ADC_Selection;
        private MetroFramework.Controls.MetroLabel lbl_ADCSelection;
        private ZedGraph.ZedGraphControl zedGraph_HR;
        private System.Windows.Forms.GroupBox gb_ecg;
        private System.Windows.Forms.GroupBox gb_ECGType;
        private MetroFramework.Controls.MetroComboBox cb_ecgtype;
        private System.Windows.Forms.GroupBox gb_Slot;
        public MetroFramework.Controls.MetroComboBox cmb_getSlot_A;
        private System.Windows.Forms.GroupBox gb_filterSetting;
        private MetroFramework.Controls.MetroLabel lbl_filterType;
        private MetroFramework.Controls.MetroComboBox cmb_Filter;
        private MetroFramework.Controls.MetroLabel lbl_TabCount;
        private System.Windows.Forms.NumericUpDown nud_filtertap;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private ZedGraph.ZedGraphControl zedGraph_ECG;
        private System.Windows.Forms.PictureBox pb_Lead;
        private System.Windows.Forms.GroupBox gb_ECGSettings;
        private MetroFramework.Controls.MetroComboBox cmb_electrode_type;
        private System.Windows.Forms.GroupBox gb_Electrodetype;
        #endregion

        /// <summary>
        /// Receives the view's checked state as an object; all work runs inside one try block, so a
        /// failure stops the remaining steps without reaching the caller.
        /// </summary>
        public void Update(object obj)
        {
            try
            {
                // Convert.ToBoolean turns null into false, which hides the view; a string other
                // than "True" or "False" throws and lands in the catch below.
                bool IsViewChecked = Convert.ToBoolean(obj);
                if (IsViewChecked)
                {
                    
                    // With the NEW VSM type, each checked call moves the status one step: "Adxl
                    // logging in progress" becomes the conversion-completed text, and a later call
                    // clears it to empty. The else-if keeps it to one step per call.
                    if ((uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.NEW) && (uarttransferclass.adpd_logStatus == "Adxl logging in progress"))
                    {
                        this.uarttransferclass.adpd_logStatus = "JSON TO CSV Conversion Completed.";
                    }
                    else if ((uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.NEW) && (uarttransferclass.adpd_logStatus == "JSON TO CSV Conversion Completed."))
                    {
                        this.uarttransferclass.adpd_logStatus = "";
                    }

                    
                    // After a device reconnect, the control is made visible again.
                    if (uarttransferclass.is_reconnect_device)
                    {
                        this.Visible = true;
                    }
                    if (uarttransferclass.isGetControl)
                    {
                        // Only when ECG play has been clicked does a get-control pass select HRM
                        // and record its name in the play list.
                        if (m_driverclass.is_ecg_playclicked == true)
                        {
                            GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                            // Appends the name with no check for an existing entry in this method,
                            // so repeated calls can add it more than once.
                            uarttransferclass.viewplayList.Add(GenerateM2M2Commands.ApplicationType.ToString());
                            

                        }
                    }

                    if (uarttransferclass.isSetControl)
                    {
                        //DCB CFG Slot Enable
                        for (byte slot = 1; slot <= 12; slot++)
                        {
                            // Asks the high-level window for each slot's enable setting, for slots
                            // 1 through 12 inclusive.
                            string slotEnable = highlevelwindow.check_slotEnable(slot);
                            // The slot number is sent as lowercase hex text, so slots 10, 11 and
                            // 12 go out as "a", "b" and "c".
                            uarttransferclass.setSlot_outputFormat(slot.ToString("x"), slotEnable);
                            // Pauses 2 ms after each slot, so the loop blocks the calling thread
                            // for at least 24 ms in total.
                            System.Threading.Thread.Sleep(2);

                        }

                        // Sets the application type back to HRM only if the play list already
                        // holds the HRM name from an earlier get-control pass.
                        if (uarttransferclass.viewplayList.Contains(M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM.ToString()))
                            GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                       
                    }
                }
                else
                {
                    
                    // An unchecked view (including a null argument) is just hidden; the remaining
                    // steps below still run.
                    this.Visible = false;
                }

                // Runs whether or not the view is checked; after it, the ADPD and ECG log-stop
                // flags are both false.
                if (uarttransferclass.LogStopLocal.IsADPD == true)
                {
                    uarttransferclass.LogStopLocal.IsADPD = false;
                }
                if (uarttransferclass.LogStopLocal.IsECG == true)
                {
                    uarttransferclass.LogStopLocal.IsECG = false;
                }

                // Handles the high-level window's FFT change flag once, then clears it so later
                // calls skip this block.
                if (highlevelwindow.is_fft_sample_changed)
                {
                    highlevelwindow.is_fft_sample_changed = false;
                     
                    // Only when the ECG graph is in seconds scale: calls the scale context-menu
                    // handler directly with a new RadioButton named "Seconds" and null event args,
                    // in place of a real menu click.
                    if (zedGraph_ECG.IsScaleSeconds)
                    {
                        RadioButton rs = new RadioButton();
                        rs.Name = "Seconds";
                        zedGraph_ECG_ContextMenuScaleSamples(rs, null);
                    }

                }

                // The block below applies only to the OLD VSM type.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.OLD)
                {

                    // While the ECG application is subscribed for file logging and the log file is
                    // open, the four ECG setting combo boxes are locked.
                    if (uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION") == true && (uarttransferclass.is_LogfileOpen == true))
                    {
                        cb_ecgtype.Enabled = false;
                        cb_fs_selection.Enabled = false;
                        cb_ECG_ADC_Selection.Enabled = false;
                        cmb_electrode_type.Enabled = false;
                    }
                    else
                    {
                        // Unlocking happens only while play is not clicked; during play the boxes
                        // keep whatever enabled state they already had.
                        if (m_driverclass.is_ecg_playclicked == false)
                        {
                            cb_ecgtype.Enabled = true;
                            cb_fs_selection.Enabled = true;
                            cb_ECG_ADC_Selection.Enabled = true;
                            cmb_electrode_type.Enabled = true;

                        }       

                    }

                    if (m_driverclass.is_ecg_playclicked == false)
                    {
                    

                        // Checks this control's own is_fft_sample_changed field, not the
                        // high-level window's flag cleared above; registers are reread only when
                        // play is off and this flag is false.
                        if (is_fft_sample_changed == false)
                        {
                            ECG_ReadReg();
                        }
                    }
                  
                }
            }
            catch (Exception ex)
            {
                // Any exception is written to the console and swallowed, so the view can be left
                // with only part of the steps above applied.
                Console.WriteLine("**** Exception occurred in Update ****" + ex.Message);
            }
        }

        
    }

}
