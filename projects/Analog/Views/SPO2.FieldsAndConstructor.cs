/*
 * Holds the state of the SPO2 view and builds it. The fields cover per-slot sample lists, DC
 * values, curve arrays, filter settings and plot flags. The constructor sizes the form to the
 * primary screen, reads FFT and averaging settings from the application configuration, and fills
 * value lists used by selection controls. It registers the slot checkboxes and colour panels with
 * the slot selection and statistics objects, and hands this view's own sample lists to the UART
 * transfer object. Channels use one fixed order throughout, D1, S1, L1, D2, S2, L2 for each slot,
 * so the same position in slot_List, slotcolorstable_List (slots A to H) and listX_slot (slots A
 * to L) names the same channel.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Configuration;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Collections.Generic;
using System.Collections.Concurrent;

using ZedGraph;

using Analog.DriverClasses;
using Analog.Register;
using Analog.NetworkTransferClass;
using Analog.NetworkDataTransfer;
using Analog.CfgSupport;
using BiQuadFilter;

using static BiQuadFilter.raldaren_BiquadFilter;
using System.Diagnostics.Eventing.Reader;
using System.Media;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

namespace Analog.Views
{
    [Export(typeof(IViewsInterface))]
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Shared helper objects are taken from their static Instance properties at field
        /// initialisation, so they exist before the constructor body runs. Anything this view
        /// changes on them is seen by every other holder of the same instance.
        /// </summary>
        public PlotData plotData = new PlotData();
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        protected BitValuesClass m_bvc = new BitValuesClass();
        private HighLevelADPDCL highlevelwindow = HighLevelADPDCL.Instance;
        protected RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        private readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        public SlotSelection m_slotselection = SlotSelection.Instance;
        MathOperation m_Operation = MathOperation.Instance;
        ClosingView m_closingDelegate = null;
        MSGraphMath m_MSoperation = MSGraphMath.Instance;
        /// <summary>
        /// Private object used only as a lock target. Being private, outside code cannot lock on it
        /// and block this view.
        /// </summary>
        private object m_lock = new object();
        /// <summary>
        /// Holds an IAsyncResult so an asynchronous call started elsewhere in the class can be
        /// checked or completed later. It starts as null, meaning no call is pending yet.
        /// </summary>
        IAsyncResult R = null;

        /// <summary>
        /// Plot-state flags. Each starts false, so a new view opens in the time view with no plot
        /// paused and playback not started.
        /// </summary>
        public bool fft_view = false;
        bool is_plot1_paused = false;
        bool is_plot2_paused = false;
        bool is_plotMultislot_paused = false;
        public bool is_highlevelopen = false;
        bool is_play_started = false;

        /// <summary>
        /// Two separate BindingSource objects, so two controls can each be bound to their own data
        /// without sharing a current position.
        /// </summary>
        BindingSource bs1 = new BindingSource();
        BindingSource bs2 = new BindingSource();

        PPG_DebugStream ppgStream = new PPG_DebugStream();
        PPG_DebugView ppgDebugview = new PPG_DebugView();
        SPO2_DebugStream SPO2Stream = new SPO2_DebugStream();
        FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;
        /// <summary>
        /// Biquad filter instance owned by this view. It is public, so code outside this class can
        /// reach the same filter object and change its state.
        /// </summary>
        public raldaren_BiquadFilter biquadfilter = new raldaren_BiquadFilter();
        
        /// <summary>
        /// Sampling frequency starts at 0 and must be set before anything divides by it. A division
        /// by this value while it is still 0 would give infinity or NaN, not an exception, because
        /// it is a double.
        /// </summary>
        public double SAMP_FREQUENCY = 0;
        
        double Scalfac = 0;
        
        private readonly string m_viewName = "SPO2";
        public string current_FSfilename = null;
        public string TempDir = null;
        public string current_mode = "";
        public string current_modeA = "4CH";
        public string current_modeB = "4CH";
        string m_CurrentTabName = "Time View";
        string date = null;
        string time = null;
        /// <summary>
        /// Filter cutoff values kept as text ("0.6" and "25"). They hold the previous input, which
        /// can be put back when new text in a cutoff box is rejected.
        /// </summary>
        string OldCutofffreq1 = "0.6";
        string OldCutofffreq2 = "25";
        String strRATE_FFT = "";
        /// <summary>
        /// Three fixed 1000-element buffers. An index of 1000 or more throws
        /// IndexOutOfRangeException, so writers must stay below that length.
        /// </summary>
        double[] FFT_3hz = new double[1000];
        double[] FFT_10hz = new double[1000];
        double[] FFT_20hz = new double[1000];
        String LogDir = null;
        String CfgDir = null;
        String cfg_filename = null;
        String prev_index_getSlot_A = "";
        String prev_index_getSlot_B = "";

        /// <summary>
        /// Marked volatile so a write from one thread, such as a data thread, is seen by the UI
        /// thread reading it without extra locking. Volatile makes each read and write visible but
        /// does not make a read-modify-write atomic.
        /// </summary>
        public volatile bool SlotgbUpdated = false;
        public volatile bool SlotfrUpdated = false;
        double[] positiveFreq = null;
        
        public bool is_overlap_enabled = false;
        public bool OprSelect = false;
        bool is_leave_triggers = false;
        bool y2axis = false;
        bool multi_y2axis = false;
        bool is_both_slot_off = false;
        public bool isUVEnabledOpMode = false;
        bool isLogEnabled = false;
        bool isUDPEnabled = false;
        /// <summary>
        /// Axis scale selectors start at 0 for X and 1 for Y. They are plain ints, so each meaning
        /// depends on how the plotting code branches on them.
        /// </summary>
        int XAxisScale = 0;
        int YAxisScale = 1;
        /// <summary>
        /// dv2 is created with nine slots while dv3 stays null until assigned. Code reading dv3
        /// must check it or assign it first.
        /// </summary>
        double[] dv2 = new double[9];
        double[] dv3 = null;
        double[] b_a = new double[8];
        public float MultiSlotWidth = 2f;
        /// <summary>
        /// Last Y-axis range, starting at 500 to 10000. Keeping it lets the axis go back to its old
        /// limits, not auto-scale, when a new range is not applied.
        /// </summary>
        double PreviousMaxScale = 10000; 
        double PreviousMinScale = 500;
        public double source3 = 0;
        public double dc_X1 = 0;
        public double dc_X2 = 0;
        public double dc_Y1 = 0;
        public double dc_Y2 = 0;
        public double dc_X3 = 0;
        public double dc_X4 = 0;
        public double dc_Y3 = 0;
        public double dc_Y4 = 0;

        /// <summary>
        /// One DC value per slot (A to L) for the dark and signal channels of channel 1 and channel
        /// 2. All start at 0, so until a slot has produced data any result built on its DC value
        /// uses zero.
        /// </summary>
        public double dc_D1_A = 0;
        public double dc_S1_A = 0;
        public double dc_D2_A = 0;
        public double dc_S2_A = 0;
        public double dc_D1_B = 0;
        public double dc_S1_B = 0;
        public double dc_D2_B = 0;
        public double dc_S2_B = 0;
        public double dc_D1_C = 0;
        public double dc_S1_C = 0;
        public double dc_D2_C = 0;
        public double dc_S2_C = 0;
        public double dc_D1_D = 0;
        public double dc_S1_D = 0;
        public double dc_D2_D = 0;
        public double dc_S2_D = 0;
        public double dc_D1_E = 0;
        public double dc_S1_E = 0;
        public double dc_D2_E = 0;
        public double dc_S2_E = 0;
        public double dc_D1_F = 0;
        public double dc_S1_F = 0;
        public double dc_D2_F = 0;
        public double dc_S2_F = 0;
        public double dc_D1_G = 0;
        public double dc_S1_G = 0;
        public double dc_D2_G = 0;
        public double dc_S2_G = 0;
        public double dc_D1_H = 0;
        public double dc_S1_H = 0;
        public double dc_D2_H = 0;
        public double dc_S2_H = 0;
        public double dc_D1_I = 0;
        public double dc_S1_I = 0;
        public double dc_D2_I = 0;
        public double dc_S2_I = 0;
        public double dc_D1_J = 0;
        public double dc_S1_J = 0;
        public double dc_D2_J = 0;
        public double dc_S2_J = 0;
        public double dc_D1_K = 0;
        public double dc_S1_K = 0;
        public double dc_D2_K = 0;
        public double dc_S2_K = 0;
        public double dc_D1_L = 0;
        public double dc_S1_L = 0;
        public double dc_D2_L = 0;
        public double dc_S2_L = 0;

        private float line_width = 1.5f;
        /// <summary>
        /// Rolling buffers for the single-slot and multi-slot plots both hold 300 points. With a
        /// rolling list the oldest point is dropped once the count is reached, so at 100 Hz the
        /// plot shows 3 seconds.
        /// </summary>
        int RollingBufferSize = 300;
        int multi_RollingBufferSize = 300;
        double timeX1X2Y1Y2_Opr = 0;

        double time_counter_Multislot = 0;
        double timeX1X2Y1Y2_B = 0;

        
        String strSAMPLECOUNT ="";
        int SAMPLECOUNT = 0;

        public int value = 0;
        public int dim_enableA = 0;
        public int dim_enableB = 0;
        public int afe_trimA = 0;
        public int afe_trimB = 0;
        public int ch_gain34_a = 0;
        public int ch_gain34_b = 0;
        public int fgl_pulse_maskA = 0;
        public int fgl_pulse_maskB = 0;

        String strSampleAverage = "";
        int sample_value = 0;
        int dec_value = 0;
        int gest_freq = 100;
        int samp_rate = 0;
        int DecRate = 0;
        int SAMPLE_AVERAGE = 10;
        /// <summary>
        /// Allowed decimation factors, powers of two. Index i maps to 2^i, e.g. index 3 gives 8, so
        /// a control index can be turned into a factor without arithmetic.
        /// </summary>
        int[] decimationRate = new int[] { 1, 2, 4, 8, 16, 32, 64, 128 };

        int StatCH1Count = 0;
        int StatCH2Count = 0;

        int dataRatePlot1 = 1;
        int dataRatePlot2 = 1;

        bool isGraphControlNull = false;
        /// <summary>
        /// A WinForms timer raises Tick on the UI thread. Its handler can touch controls directly,
        /// but long work there would freeze the window.
        /// </summary>
        System.Windows.Forms.Timer saveDCFGTimer = new System.Windows.Forms.Timer();
        
        /// <summary>
        /// Thread-safe queues, so one thread can enqueue samples while another dequeues them
        /// without a lock. TryDequeue returns false when a queue is empty.
        /// </summary>
        public ConcurrentQueue<double> cq_X1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cq_X2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cq_X3 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cq_X4 = new ConcurrentQueue<double>();
        string Graph_A_Title = "";
        string Graph_B_Title = "";
        string Graph_Multislot_Title = "";

        /// <summary>
        /// Axis title strings kept in fields, so the axis can switch between samples and seconds,
        /// raw LSBs, CTR, PTR and µV by assigning the matching string. Slot-specific versions are
        /// used when slots A and B have separate axes.
        /// </summary>
        string strSeconds = "Seconds ";
        string strSamples = "Samples ";
        string strSlotBAmp = "Slot B Amplitude (LSBs)";
        string strSlotAAmp = "Slot A Amplitude (LSBs)";
        string strAmp = "Amplitude (LSBs)";
        string strFilteredAmp = "Filtered Amplitude (LSBs)";
        string strAmp_nounits = "Amplitude ";

        string strCTR = "CTR (nA/mA)";
        string strSlotACTR = "Slot A CTR (nA/mA)";
        string strSlotBCTR = "Slot B CTR (nA/mA)";

        string strPTR = "PTR (nW/mW)";
        string strSlotAPTR = "Slot A PTR (nW/mW)";
        string strSlotBPTR = "Slot B PTR (nW/mW)";

        string struV = "Volt (µV)";
        string strSlotAuV = "Slot A Volt (µV)";
        string strSlotBuV = "Slot B Volt (µV)";
        int icount = 0;
        double timeinsec_inc_spo2 = 0;

        String strQOffset = "";
        /// <summary>
        /// Queue offset defaults to 5 here and the constructor resets it to 5 whenever the setting
        /// is missing or fails to parse. It is 5 unless the configuration gives a valid integer.
        /// </summary>
        int sampleQOffset = 5;

        public List<string> lowPowerGetslot_List = new List<string>();
        public List<string> lowPowerImpulseGetslot_List = new List<string>();

        int motionThreshold = 0;

        ushort pdSelect = 0;

        ushort windowSize = 0;

        ushort initialSpO2 = 0;

        /// <summary>
        /// Counters and file state for saving raw data. SaveRawDataBuffer is null until a file is
        /// opened, and savedata_initial starts true so the first save can be handled differently
        /// from later ones.
        /// </summary>
        int clock = 6;
        bool collectRawData = false;
        StreamWriter SaveRawDataBuffer = null;
        string currentRawfilePath = null;
        int SAVE_SAMPLECOUNT = 0;
        bool savedata_initial = true;

        //Variables for List of Data
        private List<double> offsetListD1_A = new List<double>();
        /// <summary>
        /// Offset lists for slots A and B. The constructor puts offsetListL1_A, offsetListL2_A,
        /// offsetListL1_B and offsetListL2_B in the L1/L2 positions of listX_slot, where the other
        /// slots use their listL1_x and listL2_x lists.
        /// </summary>
        private List<double> offsetListS1_A = new List<double>();
        private List<double> offsetListD2_A = new List<double>();
        private List<double> offsetListS2_A = new List<double>();
        private List<double> offsetListL1_A = new List<double>();
        private List<double> offsetListL2_A = new List<double>();
        private List<double> offsetListD1_B = new List<double>();
        private List<double> offsetListS1_B = new List<double>();
        private List<double> offsetListD2_B = new List<double>();
        private List<double> offsetListS2_B = new List<double>();
        private List<double> offsetListL1_B = new List<double>();
        private List<double> offsetListL2_B = new List<double>();
        public List<string> channels = new List<string>();
        /// <summary>
        /// Per-channel sample lists for each slot. These exact objects are added to the transfer
        /// object's listX_slot, so data added through listX_slot is the same data read from these
        /// fields.
        /// </summary>
        private List<double> listD1_A = new List<double>();
        private List<double> listS1_A = new List<double>();
        private List<double> listD2_A = new List<double>();
        private List<double> listS2_A = new List<double>();
        private List<double> listD1_B = new List<double>();
        private List<double> listS1_B = new List<double>();
        private List<double> listD2_B = new List<double>();
        private List<double> listS2_B = new List<double>();
        private List<double> listD1_C = new List<double>();
        private List<double> listS1_C = new List<double>();
        private List<double> listD2_C = new List<double>();
        private List<double> listS2_C = new List<double>();
        private List<double> listD1_D = new List<double>();
        private List<double> listS1_D = new List<double>();
        private List<double> listD2_D = new List<double>();
        private List<double> listS2_D = new List<double>();
        private List<double> listD1_E = new List<double>();
        private List<double> listS1_E = new List<double>();
        private List<double> listD2_E = new List<double>();
        private List<double> listS2_E = new List<double>();
        private List<double> listD1_F = new List<double>();
        private List<double> listS1_F = new List<double>();
        private List<double> listD2_F = new List<double>();
        private List<double> listS2_F = new List<double>();
        private List<double> listD1_G = new List<double>();
        private List<double> listS1_G = new List<double>();
        private List<double> listD2_G = new List<double>();
        private List<double> listS2_G = new List<double>();
        private List<double> listD1_H = new List<double>();
        private List<double> listS1_H = new List<double>();
        private List<double> listD2_H = new List<double>();
        private List<double> listS2_H = new List<double>();
        private List<double> listD1_I = new List<double>();
        private List<double> listS1_I = new List<double>();
        private List<double> listD2_I = new List<double>();
        private List<double> listS2_I = new List<double>();
        private List<double> listD1_J = new List<double>();
        private List<double> listS1_J = new List<double>();
        private List<double> listD2_J = new List<double>();
        private List<double> listS2_J = new List<double>();
        private List<double> listD1_K = new List<double>();
        private List<double> listS1_K = new List<double>();
        private List<double> listD2_K = new List<double>();
        private List<double> listL1_C = new List<double>();
        private List<double> listL1_D = new List<double>();
        private List<double> listL1_E = new List<double>();
        private List<double> listL1_F = new List<double>();
        private List<double> listL1_G = new List<double>();
        private List<double> listL1_H = new List<double>();
        private List<double> listL1_I = new List<double>();
        private List<double> listL1_J = new List<double>();
        private List<double> listL1_K = new List<double>();
        private List<double> listL1_L = new List<double>();
        private List<double> listL2_C = new List<double>();
        private List<double> listL2_D = new List<double>();
        private List<double> listL2_E = new List<double>();
        private List<double> listL2_F = new List<double>();
        private List<double> listL2_G = new List<double>();
        private List<double> listL2_H = new List<double>();
        private List<double> listL2_I = new List<double>();
        private List<double> listL2_J = new List<double>();
        private List<double> listL2_K = new List<double>();
        private List<double> listL2_L = new List<double>();
        /// <summary>
        /// Row indices into the ODR status grid, matching the order the constructor adds rows "A"
        /// to "L". If the row order changes, these constants must change with it.
        /// </summary>
        private int row_A = 0;
        private int row_B = 1;
        private int row_C = 2;
        private int row_D = 3;
        private int row_E = 4;
        private int row_F = 5;
        private int row_G = 6;
        private int row_H = 7;
        private int row_I = 8;
        private int row_J = 9;
        private int row_K = 10;
        private int row_L = 11;
        /// <summary>
        /// Column indices in the ODR status grid for calculated rate, measured rate and dropped
        /// samples. Column 0 holds the slot letter added with each row.
        /// </summary>
        private int col_calc = 1;
        private int col_meas = 2;
        private int col_drop = 3;
        String measuredODR = "";
        String calcODR = "";
        String droppedSamples = "";
        private List<double> listS2_K = new List<double>();
        private List<double> listD1_L = new List<double>();
        private List<double> listS1_L = new List<double>();
        private List<double> listD2_L = new List<double>();
        private List<double> listS2_L = new List<double>();
        /// <summary>
        /// Integer value lists filled in the constructor with 0..63, 0..255 and 0..8, so the counts
        /// are set there rather than here.
        /// </summary>
        private List<int> cb64Values1 = new List<int>();
        private List<int> cb64Values2 = new List<int>();
        private List<int> cb256Values1 = new List<int>();
        private List<int> cb256Values2 = new List<int>();
        private List<int> cb16Values1 = new List<int>();
      
        String strKadjust = "";
        private List<int> minLengthValues = new List<int>();

        LogConversion_Delegate d = null;
        Dictionary<TabPage, Color> TabColors = new Dictionary<TabPage, Color>();

        public int[] SaveDCFGList = new int[] { 261, 293, 326, 358};
        double dataDark1 = 0;
        double dataSignal1 = 0;
        double dataLit1 = 0;
        double dataDark2 = 0;
        double dataSignal2 = 0;
        double dataLit2 = 0;
        double data2Dark1 = 0;
        uint seqNo = 0;
        double data2Signal1 = 0;
        double data2Lit1 = 0;
        double data2Dark2 = 0;
        double data2Signal2 = 0;
        /// <summary>
        /// These three results start at -1 instead of 0, so a value of -1 shows that no result has
        /// been written yet.
        /// </summary>
        double data_A = -1;
        double data_Spo2 = -1;
        double data_HPF = -1;
        bool motionActivity = false;
        bool motionActivityPrev = false;
        double data2Lit2 = 0;
        double dataImpulse1 = 0;
        double dataImpulse2 = 0;


        bool[] Multi_plotData = new bool[48];
        bool[] Multi_plotDataSPO2 = new bool[48];
        double ppg_r_raw = 0;
        double ppg_ir_raw = 0;
        double[] result_spo2 = new double[2];
        double result = 0;
        int iMotion = 0;
        // Defining the Curve colors list for the respective channels
        List<Color> Dark1_Curve_Color = new List<Color>();
        List<Color> Dark2_Curve_Color = new List<Color>();
        List<Color> Signal1_Curve_Color = new List<Color>();
        List<Color> Signal2_Curve_Color = new List<Color>();
        List<Color> Lit1_Curve_Color = new List<Color>();
        List<Color> Lit2_Curve_Color = new List<Color>();
        List<Color> Signal1_Curve_Color_Filter = new List<Color>();
        List<Color> Signal2_Curve_Color_Filter = new List<Color>();

        // Array of curve for the respective channels
        LineItem[] Dark_ch1 = new LineItem[12];
        LineItem[] Dark_ch2 = new LineItem[12];
        LineItem[] Signal_ch1 = new LineItem[12];
        LineItem[] Signal_ch2 = new LineItem[12];
        LineItem[] Lit_ch1 = new LineItem[12];
        LineItem[] Lit_ch2 = new LineItem[12];
        LineItem[] Signal_ch1_Filter = new LineItem[12];
        LineItem[] Signal_ch2_Filter = new LineItem[12];

        ErrorProvider errorprovider = new ErrorProvider();
        ErrorProvider errorprovider_f1 = new ErrorProvider();
        ErrorProvider errorprovider_f2 = new ErrorProvider();

        private bool is_conversion_started = false;

        System.Windows.Forms.Timer timer_status = new System.Windows.Forms.Timer();

        private readonly CTRCalculation m_CTRCalc = CTRCalculation.CTRInstance;
        private readonly UVCalculation m_UVCalc = UVCalculation.UVInstance;

        private double qdataADarkCH1 = 0;
        private double qdataASignalCH1 = 0;
        private double qdataALitCH1 = 0;
        private double qdataADarkCH2 = 0;
        private double qdataASignalCH2 = 0;
        private double qdataALitCH2 = 0;
        private double qdataBDarkCH1 = 0;
        private double qdataBSignalCH1 = 0;
        private double qdataBLitCH1 = 0;
        private double qdataBDarkCH2 = 0;
        private double qdataBSignalCH2 = 0;
        private double qdataBLitCH2 = 0;
        private double qdataDarkCH1 = 0;
        private double qdataSignalCH1 = 0;
        private double qdataLitCH1 = 0;
        private double qdataDarkCH2 = 0;
        private double qdataSignalCH2 = 0;
        private double qdataLitCH2 = 0;
        private bool exporttoclipboard = false;
        private bool export_Clip_Opr = false;
        private bool exporttoclipboard_FFT = false;
        private bool exporttoclipboardROR = false;
        private string datatoexport = "";
        private string datatoexport_FFT = "";
        private string datatoexportROR = string.Empty;
        private MathOperation mathOperationInst = MathOperation.Instance;
        public bool is_convertA = true;
        public bool is_convertB = true;
        public bool is_convertOpr = true;

        int plistCount = 0;
        int plot1 = 1;
        int plot2 = 2;
        int line_Count = 0;
        private int higherdataSlot = 0;

        /// <summary>
        /// Declared as object but each holds an object[12], so reading an entry needs a cast back
        /// to an array first.
        /// </summary>
        object Dark_ch1_plist = new object[12];
        object Dark_ch2_plist = new object[12];
        object Signal_ch1_plist = new object[12];
        object Signal_ch2_plist = new object[12];
        object Signal_ch1_plist_Filter = new object[12];
        object Signal_ch2_plist_Filter = new object[12];
        object Lit_ch1_plist = new object[12];
        object Lit_ch2_plist = new object[12];
        int d1_count = 0;
        int d2_count = 0;
        int s1_count = 0;
        int s2_count = 0;
        int l1_count = 0;
        int l2_count = 0;
        int Slotdata_index = 0;
        Boolean is_ch_data_available = false;
        public List<GraphControlProperties> graphcontrol_list = new List<GraphControlProperties>();
        GraphControlProperties graph_prop_inst = null;
        List<GraphControl_Status> lst_graphcontrol_status = new List<GraphControl_Status>();
        List<Channel_Status> lst_channel_status = new List<Channel_Status>();

        public bool IsSampleCountChanging = false;

         // Defining the Curve colors list for the respective channels for multislotview
        ZedGraph.RollingPointPairList[] MultiSlot_rplist_D1 = new ZedGraph.RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_D1 = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_D1 = new LineItem[12];
        List<Color> Multislot_Curve_Color_D1 = new List<Color>();

        // Defining the Curve colors list for the respective channels for multislotview
        ZedGraph.RollingPointPairList[] MultiSlot_rplist_D2 = new ZedGraph.RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_D2 = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_D2 = new LineItem[12];
        List<Color> Multislot_Curve_Color_D2 = new List<Color>();

        // Defining the Curve colors list for the respective channels for multislotview
        ZedGraph.RollingPointPairList[] MultiSlot_rplist_S1 = new ZedGraph.RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_S1 = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_S1 = new LineItem[12];
        List<Color> Multislot_Curve_Color_S1 = new List<Color>();

        // Defining the Curve colors list for the respective channels for multislotview
        ZedGraph.RollingPointPairList[] MultiSlot_rplist_S2 = new ZedGraph.RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_S2 = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_S2 = new LineItem[12];
        List<Color> Multislot_Curve_Color_S2 = new List<Color>();

        // Defining the Curve colors list for the respective channels for multislotview
        ZedGraph.RollingPointPairList[] MultiSlot_rplist_S1_Filter = new ZedGraph.RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_S1_Filter = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_S1_Filter = new LineItem[12];
        List<Color> Multislot_Curve_Color_S1_Filter = new List<Color>();

        // Defining the Curve colors list for the respective channels for multislotview
        ZedGraph.RollingPointPairList[] MultiSlot_rplist_S2_Filter = new ZedGraph.RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_S2_Filter = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_S2_Filter = new LineItem[12];
        List<Color> Multislot_Curve_Color_S2_Filter = new List<Color>();

       // Defining the Curve colors list for the respective channels for multislotview
        ZedGraph.RollingPointPairList[] MultiSlot_rplist_L1 = new ZedGraph.RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_L1 = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_L1 = new LineItem[12];
        List<Color> Multislot_Curve_Color_L1 = new List<Color>();

       // Defining the Curve colors list for the respective channels for multislotview
        ZedGraph.RollingPointPairList[] MultiSlot_rplist_L2 = new ZedGraph.RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_L2 = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_L2 = new LineItem[12];
        List<Color> Multislot_Curve_Color_L2 = new List<Color>();
        /// <summary>
        /// Separate rolling-buffer sizes, 300 points for the general plots and 50 for the ROR plot.
        /// The ROR plot therefore shows a shorter span of history.
        /// </summary>
        int rollingBufferSize = 300;
        int rollingBufferSizeROR = 50;
        /// <summary>
        /// Decimal limits, both 0 until set. A range check against them before they are assigned
        /// treats every positive value as out of range.
        /// </summary>
        decimal maxSampleCount = 0;
        decimal maxYaxis = 0;
        public SPO2()
        {
            // Both delegates are cleared before InitializeComponent, so nothing raised while the
            // designer builds controls can call a handler left over from before.
            ClosingDelegate = null;
            ViewHandler = null;
            InitializeComponent();
          
            // Only the primary screen is read. On a multi-monitor setup the form is sized to fit
            // that screen, not the one it opens on.
            var os = Environment.OSVersion;
            int MajorVersion = os.Version.Major;
            int MinorVersion = os.Version.Minor;
            int ScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            int ScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            // Shrinks the form to the screen size when the designer size is larger, e.g. a
            // 1400-pixel-wide form on a 1366-pixel screen becomes 1366 wide. Smaller forms keep
            // their size.
            if (base.Width > ScreenWidth) base.Width = ScreenWidth;
            if (base.Height > ScreenHeight) base.Height = ScreenHeight;
            // Statistics is filled lazily, so a value set before this point is kept and only a
            // null one is replaced with the shared instance.
            if (Stats == null)
            {
                Stats = Statistics.Instance;
            }
            // Calibration is allowed for this view from construction onward.
            m_AllowCalibration = true;

            // These three settings are read without a try block. Convert.ToInt32 on a null string
            // returns 0, so a missing key leaves the value at 0. Text that is not a number throws
            // FormatException out of the constructor.
            strSAMPLECOUNT = ConfigurationManager.AppSettings["NPOINT_FFT"];
            SAMPLECOUNT = Convert.ToInt32(strSAMPLECOUNT);
            strRATE_FFT = ConfigurationManager.AppSettings["RATE_FFT"];
            RATE_FFT = Convert.ToInt32(strRATE_FFT);
            strSampleAverage = ConfigurationManager.AppSettings["SAMPLE_AVERAGE"];
            SAMPLE_AVERAGE = Convert.ToInt32(strSampleAverage);

            //Suppq Queue offset calulation
            try
            {
                strQOffset = System.Configuration.ConfigurationManager.AppSettings["SAMPLE_Q_OFFSET"];
                if (strQOffset != null)
                {
                    sampleQOffset = Convert.ToInt32(strQOffset);
                }
                else
                {
                    sampleQOffset = 5;
                }
            }
            catch (Exception e)
            {
                sampleQOffset = 5;
                Console.WriteLine(e.Message);
            }

            // Fills the value lists used by selection controls. minLengthValues and both 256-lists
            // hold 0..255, cb16Values1 holds the nine values 0..8, and both 64-lists hold 0..63.
            for (int index = 0; index < 256; index++)
            {
                minLengthValues.Add(index);
            }
            for (int index = 0; index < 9; index++)
            {
                cb16Values1.Add(index);
            }
            for (int index = 0; index < 256; index++)
            {
                cb256Values1.Add(index);
            }
            for (int index = 0; index < 256; index++)
            {
                cb256Values2.Add(index);
            }
            for (int index = 0; index < 64; index++)
            {
                cb64Values1.Add(index);
            }
            for (int index = 0; index < 64; index++)
            {
                cb64Values2.Add(index);
            }
            // m_slotselection is set at field initialisation but is public and could be null by
            // here. This check fetches the shared instance again so the checkbox reads below do
            // not throw.
            if (m_slotselection == null)
            {
                m_slotselection = SlotSelection.Instance;
            }
            // A new slot_List is created on every construction, so entries from an earlier build
            // are not carried over. Entries go in per slot in the order D1, S1, L1, D2, S2, L2.
            slot_List = new List<bitmapeditor.CheckBox_ThreeState>();

            // Position = slot index × 6 + channel position, with A = 0 and channels D1, S1, L1,
            // D2, S2, L2 = 0..5. For example S2 of slot C is 2 × 6 + 4 = 16.
            slot_List.Add(m_slotselection.Cb_D1_A);
            slot_List.Add(m_slotselection.Cb_S1_A);
            slot_List.Add(m_slotselection.Cb_L1_A);
            slot_List.Add(m_slotselection.Cb_D2_A);
            slot_List.Add(m_slotselection.Cb_S2_A);
            slot_List.Add(m_slotselection.Cb_L2_A);
            slot_List.Add(m_slotselection.Cb_D1_B);
            slot_List.Add(m_slotselection.Cb_S1_B);
            slot_List.Add(m_slotselection.Cb_L1_B);
            slot_List.Add(m_slotselection.Cb_D2_B);
            slot_List.Add(m_slotselection.Cb_S2_B);
            slot_List.Add(m_slotselection.Cb_L2_B);
            slot_List.Add(m_slotselection.Cb_D1_C);
            slot_List.Add(m_slotselection.Cb_S1_C);
            slot_List.Add(m_slotselection.Cb_L1_C);
            slot_List.Add(m_slotselection.Cb_D2_C);
            slot_List.Add(m_slotselection.Cb_S2_C);
            slot_List.Add(m_slotselection.Cb_L2_C);
            slot_List.Add(m_slotselection.Cb_D1_D);
            slot_List.Add(m_slotselection.Cb_S1_D);
            slot_List.Add(m_slotselection.Cb_L1_D);
            slot_List.Add(m_slotselection.Cb_D2_D);
            slot_List.Add(m_slotselection.Cb_S2_D);
            slot_List.Add(m_slotselection.Cb_L2_D);
            slot_List.Add(m_slotselection.Cb_D1_E);
            slot_List.Add(m_slotselection.Cb_S1_E);
            slot_List.Add(m_slotselection.Cb_L1_E);
            slot_List.Add(m_slotselection.Cb_D2_E);
            slot_List.Add(m_slotselection.Cb_S2_E);
            slot_List.Add(m_slotselection.Cb_L2_E);
            slot_List.Add(m_slotselection.Cb_D1_F);
            slot_List.Add(m_slotselection.Cb_S1_F);
            slot_List.Add(m_slotselection.Cb_L1_F);
            slot_List.Add(m_slotselection.Cb_D2_F);
            slot_List.Add(m_slotselection.Cb_S2_F);
            slot_List.Add(m_slotselection.Cb_L2_F);
            slot_List.Add(m_slotselection.Cb_D1_G);
            slot_List.Add(m_slotselection.Cb_S1_G);
            slot_List.Add(m_slotselection.Cb_L1_G);
            slot_List.Add(m_slotselection.Cb_D2_G);
            slot_List.Add(m_slotselection.Cb_S2_G);
            slot_List.Add(m_slotselection.Cb_L2_G);
            slot_List.Add(m_slotselection.Cb_D1_H);
            slot_List.Add(m_slotselection.Cb_S1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_D2_H);
            slot_List.Add(m_slotselection.Cb_S2_H);
            slot_List.Add(m_slotselection.Cb_L2_H);
          
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            if (Stats == null)
            {
                Stats = Statistics.Instance;
            }
            // The statistics object gets this same list, not a copy, so checkbox changes it reads
            // match what this view reads.
            Stats.slot_List = slot_List;

            // Colour panels are listed in the same order as slot_List, so the panel at index i
            // belongs to the checkbox at index i.
            slotcolorstable_List = new List<TableLayoutPanel>();

            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_A);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_A);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_A);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_A);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_A);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_A);
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_B);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_B);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_B);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_B);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_B);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_B);
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_C);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_C);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_C);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_C);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_C);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_C);
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_D);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_D);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_D);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_D);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_D);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_D);
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_E);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_E);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_E);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_E);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_E);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_E);
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_F);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_F);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_F);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_F);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_F);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_F);
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_G);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_G);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_G);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_G);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_G);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_G);
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_H);
           
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            // Adds one row per slot, A to L, with the letter in the first cell. Row index 0 is A
            // and 11 is L, matching row_A to row_L. dgODRStatus is a control, so this relies on
            // InitializeComponent having run above.
            dgODRStatus.Rows.Add("A");
            dgODRStatus.Rows.Add("B");
            dgODRStatus.Rows.Add("C");
            dgODRStatus.Rows.Add("D");
            dgODRStatus.Rows.Add("E");
            dgODRStatus.Rows.Add("F");
            dgODRStatus.Rows.Add("G");
            dgODRStatus.Rows.Add("H");
            dgODRStatus.Rows.Add("I");
            dgODRStatus.Rows.Add("J");
            dgODRStatus.Rows.Add("K");
            dgODRStatus.Rows.Add("L");
            // Every row is set read-only after it is added, so the user cannot edit the status
            // values that code writes into them.
            foreach (DataGridViewRow dataGridViewRowA in dgODRStatus.Rows)
            {
                dataGridViewRowA.ReadOnly = true;
            }

            // Registers this view's lists with the transfer object, slot A to L and six per slot
            // in D1, S1, L1, D2, S2, L2 order, which makes 72 entries from this constructor. The
            // list for slot s, channel c sits at index s × 6 + c, e.g. L2 of slot L is 11 × 6 + 5
            // = 71.
            uarttransferclass.listX_slot.Add(listD1_A);
            uarttransferclass.listX_slot.Add(listS1_A);
            uarttransferclass.listX_slot.Add(offsetListL1_A);
            uarttransferclass.listX_slot.Add(listD2_A);
            uarttransferclass.listX_slot.Add(listS2_A);
            uarttransferclass.listX_slot.Add(offsetListL2_A);
            uarttransferclass.listX_slot.Add(listD1_B);
            uarttransferclass.listX_slot.Add(listS1_B);
            uarttransferclass.listX_slot.Add(offsetListL1_B);
            uarttransferclass.listX_slot.Add(listD2_B);
            uarttransferclass.listX_slot.Add(listS2_B);
            uarttransferclass.listX_slot.Add(offsetListL2_B);
            uarttransferclass.listX_slot.Add(listD1_C);
            uarttransferclass.listX_slot.Add(listS1_C);
            uarttransferclass.listX_slot.Add(listL1_C);
            uarttransferclass.listX_slot.Add(listD2_C);
            uarttransferclass.listX_slot.Add(listS2_C);
            uarttransferclass.listX_slot.Add(listL2_C);
            uarttransferclass.listX_slot.Add(listD1_D);
            uarttransferclass.listX_slot.Add(listS1_D);
            uarttransferclass.listX_slot.Add(listL1_D);
            uarttransferclass.listX_slot.Add(listD2_D);
            uarttransferclass.listX_slot.Add(listS2_D);
            uarttransferclass.listX_slot.Add(listL2_D);
            uarttransferclass.listX_slot.Add(listD1_E);
            uarttransferclass.listX_slot.Add(listS1_E);
            uarttransferclass.listX_slot.Add(listL1_E);
            uarttransferclass.listX_slot.Add(listD2_E);
            uarttransferclass.listX_slot.Add(listS2_E);
            uarttransferclass.listX_slot.Add(listL2_E);
            uarttransferclass.listX_slot.Add(listD1_F);
            uarttransferclass.listX_slot.Add(listS1_F);
            uarttransferclass.listX_slot.Add(listL1_F);
            uarttransferclass.listX_slot.Add(listD2_F);
            uarttransferclass.listX_slot.Add(listS2_F);
            uarttransferclass.listX_slot.Add(listL2_F);
            uarttransferclass.listX_slot.Add(listD1_G);
            uarttransferclass.listX_slot.Add(listS1_G);
            uarttransferclass.listX_slot.Add(listL1_G);
            uarttransferclass.listX_slot.Add(listD2_G);
            uarttransferclass.listX_slot.Add(listS2_G);
            uarttransferclass.listX_slot.Add(listL2_G);
            uarttransferclass.listX_slot.Add(listD1_H);
            uarttransferclass.listX_slot.Add(listS1_H);
            uarttransferclass.listX_slot.Add(listL1_H);
            uarttransferclass.listX_slot.Add(listD2_H);
            uarttransferclass.listX_slot.Add(listS2_H);
            uarttransferclass.listX_slot.Add(listL2_H);
            uarttransferclass.listX_slot.Add(listD1_I);
            uarttransferclass.listX_slot.Add(listS1_I);
            uarttransferclass.listX_slot.Add(listL1_I);
            uarttransferclass.listX_slot.Add(listD2_I);
            uarttransferclass.listX_slot.Add(listS2_I);
            uarttransferclass.listX_slot.Add(listL2_I);
            uarttransferclass.listX_slot.Add(listD1_J);
            uarttransferclass.listX_slot.Add(listS1_J);
            uarttransferclass.listX_slot.Add(listL1_J);
            uarttransferclass.listX_slot.Add(listD2_J);
            uarttransferclass.listX_slot.Add(listS2_J);
            uarttransferclass.listX_slot.Add(listL2_J);
            uarttransferclass.listX_slot.Add(listD1_K);
            uarttransferclass.listX_slot.Add(listS1_K);
            uarttransferclass.listX_slot.Add(listL1_K);
            uarttransferclass.listX_slot.Add(listD2_K);
            uarttransferclass.listX_slot.Add(listS2_K);
            uarttransferclass.listX_slot.Add(listL2_K);
            uarttransferclass.listX_slot.Add(listD1_L);
            uarttransferclass.listX_slot.Add(listS1_L);
            uarttransferclass.listX_slot.Add(listL1_L);
            uarttransferclass.listX_slot.Add(listD2_L);
            uarttransferclass.listX_slot.Add(listS2_L);
            uarttransferclass.listX_slot.Add(listL2_L);

            // Adds one new empty list to listX_slotSpO2 for each entry in listX_slot, counted when
            // the loop starts, including any entries already there. That keeps the two lists the
            // same length so one index can be used in both.
            for (int index = 0; index < uarttransferclass.listX_slot.Count; index++)
            {
                List<double> list = new List<double>();
                uarttransferclass.listX_slotSpO2.Add(list);
            }
            
            // Multi-slot graph setup runs last, after the slot, colour and data lists above have
            // been built.
            Init_MSGraphSettings();
        }
       
    }
}
