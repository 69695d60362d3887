/*
 * Holds the state of the ADPDCL view and builds it. The constructor fits the form to the primary
 * screen, reads the FFT point count, FFT rate, sample average and Q offset from the application
 * settings, and fills fixed lists of integer choices. It then gathers 72 slot check boxes and 72
 * colour panels from the SlotSelection instance, six per slot in order A to L, and adds one
 * read-only status row per slot. Next it appends 72 per-channel data lists to the UART transfer
 * instance in that same order. The multi-slot graph is set up last, once those collections are
 * complete.
 */
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Register;
using BiQuadFilter;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;

namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface 
    {        
        public PlotData plotData = new PlotData();
        //========================================================================
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        /// <summary>
        /// These collaborators come from static Instance accessors. Field initialisers run before
        /// the constructor body, so all of them are already set when InitializeComponent is called.
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        /// <summary>
        /// m_bvc is a new BitValuesClass for each view, unlike the neighbouring fields, which are
        /// fetched through Instance accessors.
        /// </summary>
        protected BitValuesClass m_bvc = new BitValuesClass();       
        /// <summary>
        /// HighLevelADPDCL.Instance is read once here, and the field holds that object for the life
        /// of the view. The is_highlevelopen flag further down starts false independently of it.
        /// </summary>
        private HighLevelADPDCL highlevelwindow = HighLevelADPDCL.Instance;
        /// <summary>
        /// The register set is the one RegisterClass exposes as ADPDRegInstance, not an object
        /// created by this view.
        /// </summary>
        protected RegisterClass m_rc = Analog.Register.RegisterClass.ADPDRegInstance;
        private readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        public SlotSelection m_slotselection = SlotSelection.Instance;
        private MathOperation m_Operation = MathOperation.Instance;
        /// <summary>
        /// Starts null and the constructor does not assign it. It is a separate member from the
        /// ClosingDelegate property that the constructor clears.
        /// </summary>
        private ClosingView m_closingDelegate = null;        
        /// <summary>
        /// m_MSoperation sits beside m_Operation, and both come from Instance accessors. The
        /// constructor body touches neither of them directly.
        /// </summary>
        private MSGraphMath m_MSoperation = MSGraphMath.Instance;
        /// <summary>
        /// This name identifies the view to the host.
        /// </summary>
        private readonly string m_viewName = "ADPDCL Device";
        /// <summary>
        /// Single lock object for code in this class that must not run at the same time.
        /// </summary>
        private object m_lock = new object();       

        /// <summary>
        /// R starts null, and the constructor starts no asynchronous call that would set it. Code
        /// that reads it must therefore allow for null.
        /// </summary>
        IAsyncResult R = null;
        //========================================================================     
       
        BindingSource bs1 = new BindingSource();
        BindingSource bs2 = new BindingSource();
        /// <summary>
        /// The filter properties come from FilterPropertyClass.Instance. The biquad filter on the
        /// next line is a new object owned by this view alone.
        /// </summary>
        FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;
        public BiQuadFilter.raldaren_BiquadFilter biquadfilter = new BiQuadFilter.raldaren_BiquadFilter();
        //========================================================================
        public string current_FSfilename = null;
        /// <summary>
        /// TempDir and current_FSfilename both start null. Any path built from them needs a value
        /// assigned first.
        /// </summary>
        public string TempDir = null;
        /// <summary>
        /// Both slot modes start as "4CH".
        /// </summary>
        public string current_mode = "",current_modeA = "4CH", current_modeB = "4CH";
        //========================================================================
        private string m_CurrentTabName = "Time View";
        /// <summary>
        /// date and time start null rather than empty, unlike most string fields in this class,
        /// which start as empty strings.
        /// </summary>
        private string date = null;
        private string time = null;
        /// <summary>
        /// Filter cutoffs are kept as the strings last accepted, 0.6 and 25, so an invalid entry
        /// can be restored to them.
        /// </summary>
        private string OldCutofffreq1 = "0.6";
        private string OldCutofffreq2 = "25";
        /// <summary>
        /// strRATE_FFT, strSampleAverage and strSAMPLECOUNT keep the raw text the constructor reads
        /// from the RATE_FFT, SAMPLE_AVERAGE and NPOINT_FFT settings. AppSettings returns null for
        /// a missing key, so each can become null even though it starts empty.
        /// </summary>
        private string strRATE_FFT = "";
        private string LogDir = null;
        private string prev_index_getSlot_A = "";
        private string prev_index_getSlot_B = "";
        private string strSampleAverage = "";
        private string strSAMPLECOUNT = "";
        /// <summary>
        /// All three graph titles start empty, and the constructor does not set them.
        /// </summary>
        private string Graph_A_Title = "",Graph_B_Title = "",Graph_Multislot_Title = "";
        /// <summary>
        /// Axis label texts. Amplitude, CTR, PTR and volt each have a general label plus per-slot A
        /// and B labels, and strAmp_nounits leaves the unit out.
        /// </summary>
        private string strSeconds = "Seconds ";
        private string strSamples = "Samples ";
        private string strSlotBAmp = "Slot B Amplitude (LSBs)", strSlotAAmp = "Slot A Amplitude (LSBs)", strAmp = "Amplitude (LSBs)", strAmp_nounits = "Amplitude ";
        private string strCTR = "CTR (nA/mA)", strSlotACTR = "Slot A CTR (nA/mA)", strSlotBCTR = "Slot B CTR (nA/mA)";
        private string strPTR = "PTR (nW/mW)", strSlotAPTR = "Slot A PTR (nW/mW)", strSlotBPTR = "Slot B PTR (nW/mW)";
        private string struV = "Volt (µV)", strSlotAuV = "Slot A Volt (µV)", strSlotBuV = "Slot B Volt (µV)";         
        //========================================================================                          

        public float MultiSlotWidth = 2.0f;
        private float line_width = 1.5f;
        //========================================================================
        private string strQOffset = "";
        /// <summary>
        /// The Q offset defaults to 5 and is also the fallback when SAMPLE_Q_OFFSET is missing or
        /// invalid.
        /// </summary>
        private int sampleQOffset = 5;                       
       
        /// <summary>
        /// Both flags are volatile because they are set and read on different threads, and a cached
        /// read would miss an update.
        /// </summary>
        public volatile bool SlotgbUpdated = false;
        public volatile bool SlotfrUpdated = false;

        /// <summary>
        /// None of these flags is set in the constructor body. Every paused flag, and the logging
        /// and UDP flags, therefore begins false.
        /// </summary>
        public bool fft_view = false;
        private bool is_plot1_paused = false;
        private bool is_plot2_paused = false;
        private bool is_plotMultislot_paused = false;
        public bool is_highlevelopen = false;
        private bool is_play_started = false;
        public bool is_overlap_enabled = false;
        public bool OprSelect = false;
        private bool is_leave_triggers = false;
        private bool y2axis = false;
        private bool multi_y2axis = false;
        private bool is_both_slot_off = false;
        public bool isUVEnabledOpMode = false;
        private bool isLogEnabled = false;
        private bool isUDPEnabled = false;        
        //========================================================================
        public double SAMP_FREQUENCY = 0;
        /// <summary>
        /// Scalfac and SAMP_FREQUENCY both start at 0. Dividing a double by either one before it is
        /// set gives infinity or NaN rather than an exception, so a wrong result would pass
        /// silently.
        /// </summary>
        private double Scalfac = 0;
        /// <summary>
        /// Each FFT buffer has a fixed 1000 entries and is not resized here.
        /// </summary>
        private double[] FFT_3hz = new double[1000];
        private double[] FFT_10hz = new double[1000];
        private double[] FFT_20hz = new double[1000];
        /// <summary>
        /// positiveFreq starts null, unlike the three fixed 1000-entry FFT buffers above, so it
        /// must be assigned before anything indexes it.
        /// </summary>
        private double[] positiveFreq = null;
        //========================================================================       
        private double[] dv2 = new double[9];
        /// <summary>
        /// dv2 and b_a are allocated with 9 and 8 zeroed entries, while dv3 stays null until it is
        /// assigned.
        /// </summary>
        private double[] dv3 = null;
        private double[] b_a = new double[8];
        /// <summary>
        /// The starting Y-axis range is 500 to 10000 LSBs until a new range is chosen.
        /// </summary>
        private double PreviousMaxScale = 10000, PreviousMinScale = 500;
        
        public double source3 = 0;
        public double dc_X1 = 0, dc_X2 = 0;
        public double dc_Y1 = 0, dc_Y2 = 0;
        public double dc_X3 = 0, dc_X4 = 0;
        public double dc_Y3 = 0, dc_Y4 = 0;
        /// <summary>
        /// Per-slot values for slots A to L, four per slot for D1, S1, D2 and S2, all zero at the
        /// start. No L1 or L2 counterparts are declared among them. The dc_X and dc_Y pairs above
        /// also start at zero.
        /// </summary>
        public double dc_D1_A = 0, dc_S1_A= 0, dc_D2_A= 0, dc_S2_A= 0;
        public double dc_D1_B= 0, dc_S1_B= 0, dc_D2_B= 0, dc_S2_B= 0;
        public double dc_D1_C= 0, dc_S1_C= 0, dc_D2_C= 0, dc_S2_C = 0;
        public double dc_D1_D= 0, dc_S1_D= 0, dc_D2_D= 0, dc_S2_D = 0;
        public double dc_D1_E= 0, dc_S1_E= 0, dc_D2_E= 0, dc_S2_E = 0;
        public double dc_D1_F= 0, dc_S1_F= 0, dc_D2_F= 0, dc_S2_F = 0;
        public double dc_D1_G= 0, dc_S1_G= 0, dc_D2_G= 0, dc_S2_G = 0;
        public double dc_D1_H= 0, dc_S1_H= 0, dc_D2_H= 0, dc_S2_H = 0;
        public double dc_D1_I= 0, dc_S1_I= 0, dc_D2_I= 0, dc_S2_I = 0;
        public double dc_D1_J= 0, dc_S1_J= 0, dc_D2_J= 0, dc_S2_J = 0;
        public double dc_D1_K= 0, dc_S1_K= 0, dc_D2_K= 0, dc_S2_K = 0;
        public double dc_D1_L= 0, dc_S1_L= 0, dc_D2_L= 0, dc_S2_L= 0;
        /// <summary>
        /// The three time accumulators start at 0 for each new view, and the constructor does not
        /// change them.
        /// </summary>
        private double timeX1X2Y1Y2_Opr = 0;
        private double time_counter_Multislot = 0;
        private double timeX1X2Y1Y2_B = 0;

        //========================================================================       
        private int RollingBufferSize = 300;
        private int multi_RollingBufferSize = 300;
        /// <summary>
        /// These public integers start at 0. The trim, gain, pulse-mask and enable values come as
        /// one field each for slots A and B.
        /// </summary>
        public int value = 0, dim_enableA = 0, dim_enableB = 0;                
        public int afe_trimA = 0, afe_trimB = 0;
        public int ch_gain34_a = 0, ch_gain34_b = 0;
        public int fgl_pulse_maskA = 0, fgl_pulse_maskB = 0;
        private int XAxisScale = 0;
        private int YAxisScale = 1;
        /// <summary>
        /// The constructor replaces SAMPLECOUNT with the parsed NPOINT_FFT value. The 0 here
        /// remains only when that setting is missing.
        /// </summary>
        private int SAMPLECOUNT = 0;
        private int sample_value = 0;
        private int dec_value = 0;
        /// <summary>
        /// gest_freq starts at 100, while samp_rate, DecRate, sample_value and dec_value all start
        /// at 0.
        /// </summary>
        private int gest_freq = 100;
        private int samp_rate = 0;
        private int DecRate = 0;
        /// <summary>
        /// Default of 10, but the constructor overwrites it from SAMPLE_AVERAGE, and a missing key
        /// sets it to 0.
        /// </summary>
        private int SAMPLE_AVERAGE = 10;
        /// <summary>
        /// Decimation factors are powers of two from 1 to 128, so an index of 0 to 7 maps to
        /// 2^index; for example, index 3 gives a factor of 8.
        /// </summary>
        private int[] decimationRate = { 1, 2, 4, 8, 16, 32, 64, 128 };
        
        private int StatCH1Count = 0;
        private int StatCH2Count = 0;
        //========================================================================

        private int dataRatePlot1 = 1;
        private int dataRatePlot2 = 1;


        //Raw data collection
        private bool collectRawData = false;
        /// <summary>
        /// SaveRawDataBuffer stays null until a StreamWriter is assigned, so writing or flushing
        /// through it must check for null first. currentRawfilePath is likewise null until set.
        /// </summary>
        private StreamWriter SaveRawDataBuffer = null;
        private string currentRawfilePath = null;        
        private int SAVE_SAMPLECOUNT = 0;
        private bool savedata_initial = true;
        //========================================================================
        private decimal maxSampleCount = 0;
        private decimal maxYaxis = 0;
        //========================================================================
        public ConcurrentQueue<double> cq_X1 = new ConcurrentQueue<double>();
        /// <summary>
        /// The four X queues are ConcurrentQueue&lt;double&gt;, which lets one thread enqueue while
        /// another dequeues without taking m_lock. All four start empty.
        /// </summary>
        public ConcurrentQueue<double> cq_X2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cq_X3 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cq_X4 = new ConcurrentQueue<double>();
        /// <summary>
        /// The conversion delegate starts null. Invoking it before it is assigned would throw
        /// NullReferenceException.
        /// </summary>
        LogConversion_Delegate d = null;
        //========================================================================               
      
        //========================================================================
        public List<string> lowPowerGetslot_List = new List<string>();

       
        /// <summary>
        /// Both get-slot string lists start empty and are public, so code outside this class can
        /// fill or read them.
        /// </summary>
        public List<string> lowPowerImpulseGetslot_List = new List<string>();
        //========================================================================
        List<double> offsetListD1_A = new List<double>();
        List<double> offsetListS1_A = new List<double>();
        List<double> offsetListD2_A = new List<double>();
        List<double> offsetListS2_A = new List<double>();
        /// <summary>
        /// Of the offset lists, only the L1 and L2 lists of slots A and B are appended to
        /// listX_slot in the constructor. The D1, S1, D2 and S2 offset lists are not registered
        /// there.
        /// </summary>
        List<double> offsetListL1_A = new List<double>();
        List<double> offsetListL2_A = new List<double>();

        List<double> offsetListD1_B = new List<double>();
        List<double> offsetListS1_B = new List<double>();
        List<double> offsetListD2_B = new List<double>();
        List<double> offsetListS2_B = new List<double>();
        List<double> offsetListL1_B = new List<double>();
        List<double> offsetListL2_B = new List<double>();
        //========================================================================       
        List<double> listD1_A = new List<double>();
        /// <summary>
        /// Per-slot channel lists for D1, S1, D2 and S2, declared in slot order A to L. The
        /// constructor appends every one of them to listX_slot. listS2_K and the slot L lists are
        /// declared further down but belong to this same set.
        /// </summary>
        List<double> listS1_A = new List<double>();
        List<double> listD2_A = new List<double>();
        List<double> listS2_A = new List<double>();
        List<double> listD1_B = new List<double>();
        List<double> listS1_B = new List<double>();
        List<double> listD2_B = new List<double>();
        List<double> listS2_B = new List<double>();
        List<double> listD1_C = new List<double>();
        List<double> listS1_C = new List<double>();
        List<double> listD2_C = new List<double>();
        List<double> listS2_C = new List<double>();
        List<double> listD1_D = new List<double>();
        List<double> listS1_D = new List<double>();
        List<double> listD2_D = new List<double>();
        List<double> listS2_D = new List<double>();
        List<double> listD1_E = new List<double>();
        List<double> listS1_E = new List<double>();
        List<double> listD2_E = new List<double>();
        List<double> listS2_E = new List<double>();
        List<double> listD1_F = new List<double>();
        List<double> listS1_F = new List<double>();
        List<double> listD2_F = new List<double>();
        List<double> listS2_F = new List<double>();
        List<double> listD1_G = new List<double>();
        List<double> listS1_G = new List<double>();
        List<double> listD2_G = new List<double>();
        List<double> listS2_G = new List<double>();
        List<double> listD1_H = new List<double>();
        List<double> listS1_H = new List<double>();
        List<double> listD2_H = new List<double>();
        List<double> listS2_H = new List<double>();
        List<double> listD1_I = new List<double>();
        List<double> listS1_I = new List<double>();
        List<double> listD2_I = new List<double>();
        List<double> listS2_I = new List<double>();
        List<double> listD1_J = new List<double>();
        List<double> listS1_J = new List<double>();
        List<double> listD2_J = new List<double>();
        List<double> listS2_J = new List<double>();
        List<double> listD1_K = new List<double>();
        List<double> listS1_K = new List<double>();
        List<double> listD2_K = new List<double>();
        /// <summary>
        /// L1 and L2 lists are declared only for slots C to L. Slots A and B register
        /// offsetListL1_x and offsetListL2_x in those positions instead.
        /// </summary>
        List<double> listL1_C = new List<double>();
        List<double> listL1_D = new List<double>();
        List<double> listL1_E = new List<double>();
        List<double> listL1_F = new List<double>();
        List<double> listL1_G = new List<double>();
        List<double> listL1_H = new List<double>();
        List<double> listL1_I = new List<double>();
        List<double> listL1_J = new List<double>();
        List<double> listL1_K = new List<double>();
        List<double> listL1_L = new List<double>();
        List<double> listL2_C = new List<double>();
        List<double> listL2_D = new List<double>();
        List<double> listL2_E = new List<double>();
        List<double> listL2_F = new List<double>();
        List<double> listL2_G = new List<double>();
        List<double> listL2_H = new List<double>();
        List<double> listL2_I = new List<double>();
        List<double> listL2_J = new List<double>();
        List<double> listL2_K = new List<double>();
        List<double> listL2_L = new List<double>();

        //========================================================================
        //STAT
        private int row_A = 0;
        /// <summary>
        /// These row indices match the order in which the constructor adds rows A to L to
        /// dgODRStatus. For example, row_K is 10 because K is the eleventh row added.
        /// </summary>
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
        /// Column 0 holds the slot letter, so the statistics start at column 1.
        /// </summary>
        private int col_calc = 1;
        /// <summary>
        /// col_meas and col_drop follow col_calc. Each row therefore holds calculated, measured and
        /// dropped values in columns 1, 2 and 3.
        /// </summary>
        private int col_meas = 2;
        private int col_drop = 3;

        /// <summary>
        /// The three ODR status texts all start empty and are not set in the constructor.
        /// </summary>
        private string measuredODR = "";
        private string calcODR = "";
        private string droppedSamples = "";

        //========================================================================
        List<double> listS2_K = new List<double>();

        List<double> listD1_L = new List<double>();
        List<double> listS1_L = new List<double>();
        List<double> listD2_L = new List<double>();
        List<double> listS2_L = new List<double>();

        /// <summary>
        /// The constructor fills these lists with ascending integers starting at 0. Until it runs,
        /// all of them are empty.
        /// </summary>
        List<int> cb64Values1 = new List<int>();
        List<int> cb64Values2 = new List<int>();
        List<int> cb256Values1 = new List<int>();
        List<int> cb256Values2 = new List<int>();
        List<int> cb16Values1 = new List<int>();
        private string strKadjust = "";
        List<int> minLengthValues = new List<int>();        

        /// <summary>
        /// These two come from the CTRInstance and UVInstance accessors rather than an accessor
        /// named Instance.
        /// </summary>
        private readonly CTRCalculation m_CTRCalc = CTRCalculation.CTRInstance;
        private readonly UVCalculation m_UVCalc = UVCalculation.UVInstance;
        /// <summary>
        /// Maps a tab page to a colour. It starts empty, and the constructor adds no entries.
        /// </summary>
        Dictionary<TabPage, Color> TabColors = new Dictionary<TabPage, Color>();
        //========================================================================       
        private double dataDark1= 0, dataSignal1= 0, dataLit1= 0;
        /// <summary>
        /// The dark, signal and lit values for two channels, plus their data2 counterparts, all
        /// start at 0.
        /// </summary>
        private double dataDark2 = 0, dataSignal2 = 0, dataLit2 = 0;
        private double data2Dark1 = 0, data2Signal1 = 0, data2Lit1 = 0;
        private double data2Dark2 = 0, data2Signal2 = 0;
        //========================================================================
        private int sampleRate = 0;
        private double data_HPF = 0;
        private double data2Lit2 = 0;
        private double dataImpulse1 = 0, dataImpulse2 = 0;
        
        /// <summary>
        /// 48 entries, one flag per plotted series.
        /// </summary>
        private bool[] Multi_plotData = new bool[48];
        //========================================================================               
        List<Color> Dark1_Curve_Color = new List<Color>();
        /// <summary>
        /// The six curve colour lists start empty, and the constructor adds no colours to them.
        /// </summary>
        List<Color> Dark2_Curve_Color = new List<Color>();
        List<Color> Signal1_Curve_Color = new List<Color>();
        List<Color> Signal2_Curve_Color = new List<Color>();
        List<Color> Lit1_Curve_Color = new List<Color>();
        List<Color> Lit2_Curve_Color = new List<Color>();       

        /// <summary>
        /// Each curve array has 12 entries, one per slot A to L, indexed 0 to 11 in the same slot
        /// order as the ODR rows.
        /// </summary>
        LineItem[] Dark_ch1 = new LineItem[12];
        LineItem[] Dark_ch2 = new LineItem[12];
        LineItem[] Signal_ch1 = new LineItem[12];
        LineItem[] Signal_ch2 = new LineItem[12];
        LineItem[] Lit_ch1 = new LineItem[12];
        LineItem[] Lit_ch2 = new LineItem[12];
        //========================================================================
        ErrorProvider errorprovider = new ErrorProvider();
        /// <summary>
        /// Three separate ErrorProvider objects. Each keeps its own set of errors, so clearing the
        /// errors of one does not clear those of the others.
        /// </summary>
        ErrorProvider errorprovider_f1 = new ErrorProvider();
        ErrorProvider errorprovider_f2 = new ErrorProvider();
        bool is_conversion_started = false;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread. This one is created disabled, and
        /// the constructor neither starts it nor attaches a handler.
        /// </summary>
        System.Windows.Forms.Timer timer_status = new System.Windows.Forms.Timer();

        /// <summary>
        /// Eighteen values: dark, signal and lit for two channels, in one group each for slot A,
        /// slot B and a group with no slot letter. All start at 0.
        /// </summary>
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
        
        /// <summary>
        /// All three export flags start false, and both export texts start empty.
        /// </summary>
        private bool exporttoclipboard = false;
        private bool export_Clip_Opr = false;
        private bool exporttoclipboard_FFT = false;
        private string datatoexport = "";
        private string datatoexport_FFT = "";

        /// <summary>
        /// FFT lists for slots A and B, with four channel lists and one sum list per slot. All of
        /// them start empty.
        /// </summary>
        private List<double> FFT_ListA_Ch1 = new List<double>();
        private List<double> FFT_ListA_Ch2 = new List<double>();
        private List<double> FFT_ListA_Ch3 = new List<double>();
        private List<double> FFT_ListA_Ch4 = new List<double>();
        private List<double> FFT_ListB_Ch1 = new List<double>();
        private List<double> FFT_ListB_Ch2 = new List<double>();
        private List<double> FFT_ListB_Ch3 = new List<double>();
        private List<double> FFT_ListB_Ch4 = new List<double>();
        private List<double> FFT_ListA_Sum = new List<double>();
        private List<double> FFT_ListB_Sum = new List<double>();

        /// <summary>
        /// Fetched from the same MathOperation.Instance accessor that m_Operation uses.
        /// </summary>
        private MathOperation mathOperationInst = MathOperation.Instance;

        /// <summary>
        /// These three conversion flags start true, unlike most flags in this class.
        /// </summary>
        public bool is_convertA = true;
        public bool is_convertB = true;
        public bool is_convertOpr = true;
        private int plistCount = 0;
        /// <summary>
        /// plot1 and plot2 hold 1 and 2.
        /// </summary>
        int plot1 = 1;
        int plot2 = 2;
        private int line_Count = 0;
        int higherdataSlot = 0;

        /// <summary>
        /// These fields are typed as object but hold object[12] arrays, so they must be cast back
        /// to an array before indexing.
        /// </summary>
        object Dark_ch1_plist = new object[12];
        object Dark_ch2_plist = new object[12];
        object Signal_ch1_plist = new object[12];
        object Signal_ch2_plist = new object[12];
        object Lit_ch1_plist = new object[12];
        object Lit_ch2_plist = new object[12];
        
        /// <summary>
        /// Six counters, one per channel kind D1, D2, S1, S2, L1 and L2, all starting at 0.
        /// </summary>
        private int d1_count = 0;
        private int d2_count = 0;
        private int s1_count = 0;
        private int s2_count = 0;
        private int l1_count = 0;
        private int l2_count = 0;

        private int Slotdata_index = 0;
        private bool is_ch_data_available = false;
        /// <summary>
        /// graphcontrol_list is public and starts empty, while graph_prop_inst starts null.
        /// </summary>
        public List<GraphControlProperties> graphcontrol_list = new List<GraphControlProperties>();
        private GraphControlProperties graph_prop_inst = null;
        List<GraphControl_Status> lst_graphcontrol_status = new List<GraphControl_Status>();
        List<Channel_Status> lst_channel_status = new List<Channel_Status>();
        public List<string> channels = new List<string>();
        public bool IsSampleCountChanging = false;


        /// <summary>
        /// The multi-slot graph keeps, for each channel kind, a rolling list, an editable view of
        /// it, a curve and a colour list. All are sized 12, one per slot, and the same index must
        /// refer to the same slot in all four.
        /// </summary>
        RollingPointPairList[] MultiSlot_rplist_D1 = new RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_D1 = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_D1 = new LineItem[12];
        List<Color> Multislot_Curve_Color_D1 = new List<Color>();

        RollingPointPairList[] MultiSlot_rplist_D2 = new RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_D2 = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_D2 = new LineItem[12];
        List<Color> Multislot_Curve_Color_D2 = new List<Color>();

        RollingPointPairList[] MultiSlot_rplist_S1 = new RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_S1 = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_S1 = new LineItem[12];
        List<Color> Multislot_Curve_Color_S1 = new List<Color>();

        RollingPointPairList[] MultiSlot_rplist_S2 = new RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_S2 = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_S2 = new LineItem[12];
        List<Color> Multislot_Curve_Color_S2 = new List<Color>();

        RollingPointPairList[] MultiSlot_rplist_L1 = new RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_L1 = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_L1 = new LineItem[12];
        List<Color> Multislot_Curve_Color_L1 = new List<Color>();

        RollingPointPairList[] MultiSlot_rplist_L2 = new RollingPointPairList[12];
        IPointListEdit[] MultiSlot_plist_L2 = new IPointListEdit[12];
        LineItem[] MultiSlot_lineItem_L2 = new LineItem[12];
        List<Color> Multislot_Curve_Color_L2 = new List<Color>();

        /// <summary>
        /// This sets how many points each rolling list keeps before the oldest are dropped. It is
        /// separate from RollingBufferSize and multi_RollingBufferSize even though all three start
        /// at 300.
        /// </summary>
        private int rollingBufferSize = 300;


        //========================================================================
        public ADPDCL()
        {                  
            

            // ClosingDelegate and ViewHandler are cleared before InitializeComponent and are
            // assigned only after construction, by whoever hosts the view.
            ClosingDelegate = null;
            ViewHandler = null;
            // InitializeComponent must run before anything below touches num_FFTSamples,
            // dgODRStatus or this.Width, because it creates those controls and sets their
            // design-time sizes.
            InitializeComponent();
           
            int osMajorVersion = System.Environment.OSVersion.Version.Major;
            int osMinorVersion = System.Environment.OSVersion.Version.Minor;

            int width, height;

            // The form is shrunk to the primary screen bounds so it opens fully visible on a
            // smaller display. Each dimension is only reduced, never enlarged; for example, a
            // 1920-wide form on a 1366-wide screen becomes 1366 wide.
            width = Screen.PrimaryScreen.Bounds.Width;
            height = Screen.PrimaryScreen.Bounds.Height;

            if (width < this.Width) this.Width = width;
            if (height < this.Height) this.Height = height;


            // Stats is shared through Statistics.Instance and is only assigned when no instance
            // has been attached yet.
            if (Stats == null)
            {
                Stats = Statistics.Instance;
            }
          

            //====================================================================
            m_AllowCalibration = true;

            //---GetDataAvgSamplesFFT---
            strSAMPLECOUNT = ConfigurationManager.AppSettings["NPOINT_FFT"];
            // If NPOINT_FFT is "512", SAMPLECOUNT becomes 512 and num_FFTSamples is set to it. If
            // the key is missing, Convert.ToInt32(null) gives 0 and the control keeps its
            // design-time value. Non-numeric text throws FormatException, which nothing here
            // catches, so construction stops.
            SAMPLECOUNT = Convert.ToInt32(strSAMPLECOUNT);
            // Only a non-zero setting is copied into the control. A value outside the control's
            // Minimum and Maximum makes NumericUpDown throw ArgumentOutOfRangeException.
            if (SAMPLECOUNT != 0) this.num_FFTSamples.Value = SAMPLECOUNT;

            // Read without any try block, so a failure while parsing RATE_FFT ends the constructor
            // before the slot lists below are built.
            strRATE_FFT = ConfigurationManager.AppSettings["RATE_FFT"];
            // RATE_FFT has the same rules as NPOINT_FFT: a missing key gives 0 and a non-numeric
            // value throws.
            RATE_FFT = Convert.ToInt32(strRATE_FFT);

            // Like NPOINT_FFT and RATE_FFT, this read is outside any try block. A non-numeric
            // SAMPLE_AVERAGE therefore throws out of the constructor.
            strSampleAverage = ConfigurationManager.AppSettings["SAMPLE_AVERAGE"];
            // A missing SAMPLE_AVERAGE key sets SAMPLE_AVERAGE to 0 and replaces the field default
            // of 10.
            SAMPLE_AVERAGE = Convert.ToInt32(strSampleAverage);
            //---GetCtrUVSamples---
            try
            {
                // The try covers both the read and the parse. A bad SAMPLE_Q_OFFSET therefore
                // falls back to 5 instead of throwing like the settings above.
                strQOffset = ConfigurationManager.AppSettings["SAMPLE_Q_OFFSET"];
                if (strQOffset != null) 
                {
                    // A value of "8" gives 8. Text such as "x" throws FormatException, and the
                    // catch below turns that into 5.
                    sampleQOffset = Convert.ToInt32(strQOffset);
                }
                else
                {
                    // A missing key lands here and keeps the value the field already started with.
                    sampleQOffset = 5;
                }
                    
            }
            catch (Exception ex)
            {
                // Only the message is written to the console, and construction carries on with the
                // default.
                sampleQOffset = 5;
                Console.WriteLine(ex.Message);
            }
            //--------------------


            //len64, sadj64, cb16, cb256,-minlength
            for (int i = 0; i < 256; i++)
            {
                // minLengthValues ends up with 256 entries, 0 to 255.
                minLengthValues.Add(i);
            }
            // The loop bound is 9, so this list ends at 8 and not at 15.
            for (int i = 0; i < 9; i++)
            {
                cb16Values1.Add(i);
            }
            // cb256Values1 and cb256Values2 get the same contents, 0 to 255. They stay separate
            // list objects, so changing one leaves the other as it is.
            for (int i = 0; i < 256; i++)
            {
                cb256Values1.Add(i);
            }
            for (int i = 0; i < 256; i++)
            {
                cb256Values2.Add(i);
            }
            // Each cb64 list gets 64 entries, 0 to 63.
            for (int i = 0; i < 64; i++)
            {
                cb64Values1.Add(i);
            }
            for (int i = 0; i < 64; i++)
            {
                cb64Values2.Add(i);
            }


            // The singleton is fetched again if the field initialiser left it null, because every
            // check box and colour panel below is read from it.
            if (m_slotselection == null)
            {
                m_slotselection = SlotSelection.Instance;
            }
           
            //Gest Slot list A and B
            slot_List = new List<bitmapeditor.CheckBox_ThreeState>();
            // A new list replaces any previous slot_List. Each slot adds six boxes in the order
            // D1, S1, L1, D2, S2, L2, so a box sits at index slot × 6 + channel. For example,
            // Cb_S2_C is at 2 × 6 + 4 = 16, and the list ends with 72 entries.
            slot_List.Add(m_slotselection.Cb_D1_A);
            slot_List.Add(m_slotselection.Cb_S1_A);
            slot_List.Add(m_slotselection.Cb_L1_A);
            slot_List.Add(m_slotselection.Cb_D2_A);
            slot_List.Add(m_slotselection.Cb_S2_A);
            slot_List.Add(m_slotselection.Cb_L2_A);
            //LIST B            
            slot_List.Add(m_slotselection.Cb_D1_B);
            slot_List.Add(m_slotselection.Cb_S1_B);
            slot_List.Add(m_slotselection.Cb_L1_B);
            slot_List.Add(m_slotselection.Cb_D2_B);
            slot_List.Add(m_slotselection.Cb_S2_B);
            slot_List.Add(m_slotselection.Cb_L2_B);
            //LIST C
            slot_List.Add(m_slotselection.Cb_D1_C);
            slot_List.Add(m_slotselection.Cb_S1_C);
            slot_List.Add(m_slotselection.Cb_L1_C);
            slot_List.Add(m_slotselection.Cb_D2_C);
            slot_List.Add(m_slotselection.Cb_S2_C);
            slot_List.Add(m_slotselection.Cb_L2_C);
            //LIST D
            slot_List.Add(m_slotselection.Cb_D1_D);
            slot_List.Add(m_slotselection.Cb_S1_D);
            slot_List.Add(m_slotselection.Cb_L1_D);
            slot_List.Add(m_slotselection.Cb_D2_D);
            slot_List.Add(m_slotselection.Cb_S2_D);
            slot_List.Add(m_slotselection.Cb_L2_D);
            //LIST E
            slot_List.Add(m_slotselection.Cb_D1_E);
            slot_List.Add(m_slotselection.Cb_S1_E);
            slot_List.Add(m_slotselection.Cb_L1_E);
            slot_List.Add(m_slotselection.Cb_D2_E);
            slot_List.Add(m_slotselection.Cb_S2_E);
            slot_List.Add(m_slotselection.Cb_L2_E);
            //LIST F
            slot_List.Add(m_slotselection.Cb_D1_F);
            slot_List.Add(m_slotselection.Cb_S1_F);
            slot_List.Add(m_slotselection.Cb_L1_F);
            slot_List.Add(m_slotselection.Cb_D2_F);
            slot_List.Add(m_slotselection.Cb_S2_F);
            slot_List.Add(m_slotselection.Cb_L2_F);
            //LIST G
            slot_List.Add(m_slotselection.Cb_D1_G);
            slot_List.Add(m_slotselection.Cb_S1_G);
            slot_List.Add(m_slotselection.Cb_L1_G);
            slot_List.Add(m_slotselection.Cb_D2_G);
            slot_List.Add(m_slotselection.Cb_S2_G);
            slot_List.Add(m_slotselection.Cb_L2_G);
            //LIST H
            slot_List.Add(m_slotselection.Cb_D1_H);
            slot_List.Add(m_slotselection.Cb_S1_H);
            slot_List.Add(m_slotselection.Cb_L1_H);
            slot_List.Add(m_slotselection.Cb_D2_H);
            slot_List.Add(m_slotselection.Cb_S2_H);
            slot_List.Add(m_slotselection.Cb_L2_H);
            //LIST I
            slot_List.Add(m_slotselection.Cb_D1_I);
            slot_List.Add(m_slotselection.Cb_S1_I);
            slot_List.Add(m_slotselection.Cb_L1_I);
            slot_List.Add(m_slotselection.Cb_D2_I);
            slot_List.Add(m_slotselection.Cb_S2_I);
            slot_List.Add(m_slotselection.Cb_L2_I);
            //LIST J
            slot_List.Add(m_slotselection.Cb_D1_J);
            slot_List.Add(m_slotselection.Cb_S1_J);
            slot_List.Add(m_slotselection.Cb_L1_J);
            slot_List.Add(m_slotselection.Cb_D2_J);
            slot_List.Add(m_slotselection.Cb_S2_J);
            slot_List.Add(m_slotselection.Cb_L2_J);
            //LIST K
            slot_List.Add(m_slotselection.Cb_D1_K);
            slot_List.Add(m_slotselection.Cb_S1_K);
            slot_List.Add(m_slotselection.Cb_L1_K);
            slot_List.Add(m_slotselection.Cb_D2_K);
            slot_List.Add(m_slotselection.Cb_S2_K);
            slot_List.Add(m_slotselection.Cb_L2_K);
            //LIST L
            slot_List.Add(m_slotselection.Cb_D1_L);
            slot_List.Add(m_slotselection.Cb_S1_L);
            slot_List.Add(m_slotselection.Cb_L1_L);
            slot_List.Add(m_slotselection.Cb_D2_L);
            slot_List.Add(m_slotselection.Cb_S2_L);
            slot_List.Add(m_slotselection.Cb_L2_L);
            //--------------------------------------
            if (Stats == null)
            {
                Stats = Statistics.Instance;
            }
            // Statistics keeps a reference to this list rather than building its own, so both
            // objects see the same 72 check boxes in the same order.
            Stats.slot_List = slot_List;

            //slot color tablelayout
            slotcolorstable_List = new List<TableLayoutPanel>();
            // Colour panels are added in exactly the same slot and channel order as slot_List. The
            // same index therefore pairs a check box with its colour panel; index 16, for example,
            // is tlp_S2Color_C.
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_A);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_A);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_A);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_A);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_A);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_A);
            //----------
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_B);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_B);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_B);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_B);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_B);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_B);
            //--------
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_C);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_C);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_C);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_C);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_C);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_C);
            //------
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_D);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_D);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_D);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_D);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_D);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_D);
            //---
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_E);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_E);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_E);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_E);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_E);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_E);
            //---
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_F);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_F);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_F);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_F);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_F);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_F);
            //---
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_G);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_G);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_G);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_G);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_G);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_G);
            //---
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_H);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_H);
            //---
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_I);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_I);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_I);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_I);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_I);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_I);
            //---
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_J);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_J);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_J);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_J);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_J);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_J);
            //---
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_K);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_K);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_K);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_K);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_K);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_K);
            //---
            slotcolorstable_List.Add(m_slotselection.tlp_D1Color_L);
            slotcolorstable_List.Add(m_slotselection.tlp_S1Color_L);
            slotcolorstable_List.Add(m_slotselection.tlp_L1Color_L);
            slotcolorstable_List.Add(m_slotselection.tlp_D2Color_L);
            slotcolorstable_List.Add(m_slotselection.tlp_S2Color_L);
            slotcolorstable_List.Add(m_slotselection.tlp_L2Color_L);

            //STAT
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
            // Marking every row read-only stops users from editing the slot letters and statistics
            // cells.
            foreach (DataGridViewRow row in dgODRStatus.Rows)
            {
                row.ReadOnly = true;
            }
            //-------

            //Get Slot List in UARTDeviceControl
            uarttransferclass.listX_slot.Add(listD1_A);
            uarttransferclass.listX_slot.Add(listS1_A);
            // Slots A and B register the offsetListL1/L2 lists in the L1 and L2 positions, unlike
            // slots C to L, which register listL1_x and listL2_x. Whatever reads listX_slot[2],
            // [5], [8] and [11] therefore reads the offset lists.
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
            // Runs last because the graph setup can rely on the slot check boxes, colour panels
            // and slot lists registered above; calling it earlier would leave those collections
            // empty or partly filled.
            Init_MSGraphSettings();
        }

    }
}
