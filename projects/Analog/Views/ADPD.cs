/*
 * A Windows Forms view for an ADPD device, exported through MEF as an IViewsInterface and built on
 * TemplateViewClass. The constructor builds the designer controls, shrinks the view to fit the
 * primary screen, turns on calibration and reads FFT and averaging settings from the application
 * configuration. It then fills several integer lists with consecutive values. FFT_Pane_initialize
 * sets up two ZedGraph panes for the slot A and slot B FFT plots. The many fields hold shared
 * device and transfer objects, per-slot per-channel FFT data, ZedGraph line and text objects, and
 * the view's mode and filter state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DotNETRoutines;
using System.ComponentModel.Composition;
using System.Configuration;
using Analog.DriverClasses;
using Analog.Register;
using Analog.CfgSupport;
using Analog.NetworkTransferClass;
using Analog.NetworkDataTransfer;
using Accord.Math;
using ZedGraph;
using MetroFramework.Controls;

namespace Analog.Views
{
    [Export(typeof(IViewsInterface))]
    public partial class ADPD : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Each of these fields stores the object returned by a static member of its class when the
        /// view is constructed, so the view works through those objects rather than its own copies;
        /// the readonly ones cannot be pointed elsewhere afterwards.
        /// </summary>
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        /// <summary>
        /// Unlike the neighbouring fields, this one is created fresh for every view instance
        /// instead of coming from a static member.
        /// </summary>
        protected BitValuesClass m_bvc = new BitValuesClass();
        private HighLevel highlevelwindow = HighLevel.Instance;
        /// <summary>
        /// Taken from RegisterClass.ADPDRegInstance rather than a general Instance member, so it
        /// refers to the ADPD register set.
        /// </summary>
        protected RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        private readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        
        //Internal variables on view initialization
        #region

        private float line_width = 1.5f;

        private readonly string m_viewName = "ADPD Device";
        public bool is_highlevelopen = false;
        public bool is_formclosed = true;
        private bool is_play_started = false; // "Streaming" has been started
        #endregion

        //private variables
        #region   

        private GraphPane DataXYPane;
        private GraphPane DataXYPane_Double_Slot;
       
        private GraphPane FFT_Pane_A;
        private GraphPane FFT_Pane_B;

        private int RollingBufferSize = 300;

        private PowerCalculation powercalc;
        private bool m_finalDestroy = false;

        public int value = 0;

        private double SUM_SlotA = 0.0;
        private double SUM_SlotB = 0.0;
        public int dim_enableA = 0;
        public int dim_enableB = 0;
        public int afe_trimA = 0;
        public int afe_trimB = 0;
        public int ch_gain34_a = 0;
        public int ch_gain34_b = 0;
        public int fgl_pulse_maskA = 0;
        public int fgl_pulse_maskB = 0;
        private ErrorProvider errorprovider = new ErrorProvider();
        private ErrorProvider errorprovider_f1 = new ErrorProvider();
        private ErrorProvider errorprovider_f2 = new ErrorProvider();

        /// <summary>
        /// Both count lists hold the same ten values, from 25 up to 100000 in increasing order.
        /// </summary>
        private int[] Graphxy_CountList = new int[] { 25,50,100,200,300, 400, 500, 1000, 10000, 100000 };
        private int[] GraphIt_CountList = new int[] { 25,50,100, 200, 300, 400, 500, 1000, 10000, 100000 };
        /// <summary>
        /// Each colour list has nine entries, and every entry is a known System.Drawing colour
        /// name.
        /// </summary>
        private string[] Graph_ColorList = new string[] {"Black", "Blue", "Green","Magenta", "Pink", "Orange", "Red", "Tomato", "Violet" };
        private string[] Graph_BgColorList = new string[] {"Aqua","LightGray", "LightCoral", "LightSeaGreen", "LightSkyBlue", "LightSlateGray", "LightSteelBlue", "LightYellow", "Olive" };
        /// <summary>
        /// GraphNames and YAxisNames each have four entries in matching order, so the same index
        /// selects a graph title and its Y-axis label.
        /// </summary>
        private string[] GraphNames = new string[] { "Intensity", "X Ratio", "Y Ratio", "dI/dt" };
        private string[] YAxisNames = new string[] { "I Value", "X Value", "Y Value", "dI Value" };
        private string[] GraphModes = new string[] { "Basic", "Advanced" };

        private double OprVal = 0;

        #region FFT List 

        /// <summary>
        /// There is one FFT buffer for each of the four channels in slot A and slot B, plus a
        /// summed buffer per slot in FFT_ListA_Sum and FFT_ListB_Sum.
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
        #endregion


        private string strSampleAverage = "";
        private string strSAMPLECOUNT = "";
        private string strTIMEGRAPH_COUNT = "";
        private List<int> cb64Values1 = new List<int>();
        private List<int> cb64Values2 = new List<int>();
        private List<int> cb256Values1 = new List<int>();
        private List<int> cb256Values2 = new List<int>();

        private int SAMPLE_AVERAGE = 10;
        private List<int> minLengthValues = new List<int>();
        private List<int> cb16Values1 = new List<int>();
        private int timeX1X2Y1Y2_A = 0;
        private int timeX1X2Y1Y2_B = 0;
        private int timeX1X2Y1Y2_slot_b = 0;
        private int XAxisScale = 0;
        private int YAxisScale = 1;
        private bool y2axis = false;

        private List<double> listX1_A = new List<double>();
        private List<double> listX2_A = new List<double>();
        private List<double> listY1_A = new List<double>();
        private List<double> listY2_A = new List<double>();
       
        private List<double> listX1_B = new List<double>();
        private List<double> listX2_B = new List<double>();
        private List<double> listY1_B = new List<double>();
        private List<double> listY2_B = new List<double>();
       
        public double dc_X1 = 0;
        public double dc_X2 = 0;
        public double dc_Y1 = 0;
        public double dc_Y2 = 0;
        public double dc_X3 = 0;
        public double dc_X4 = 0;
        public double dc_Y3 = 0;
        public double dc_Y4 = 0;

        /// <summary>
        /// Channels 1 and 2 of a slot use the x and y lines for 1 and 2, and the lines named 3 and
        /// 4 give the matching set for the other channels.
        /// </summary>
        private LineItem x1Line;
        private LineItem x2Line;
        private LineItem y1Line;
        private LineItem y2Line;
        
        private LineItem x3Line;
        private LineItem x4Line;
        private LineItem y3Line;
        private LineItem y4Line;
        
        
        private LineItem OprLine;
        private LineItem SumLine_A;
        private LineItem SumLine_B;

        /// <summary>
        /// The FFT curve handles are laid out in the same way as the FFT lists: four channels and a
        /// sum for each slot.
        /// </summary>
        private LineItem FFT_LineA_Ch1;
        private LineItem FFT_LineA_Ch2;
        private LineItem FFT_LineA_Ch3;
        private LineItem FFT_LineA_Ch4;
        private LineItem FFT_Line_SumA;

        private LineItem FFT_LineB_Ch1;
        private LineItem FFT_LineB_Ch2;
        private LineItem FFT_LineB_Ch3;
        private LineItem FFT_LineB_Ch4;
        private LineItem FFT_Line_SumB;
       
        public bool fft_view = false;

        private string m_CurrentTabName = "Time View";
        private MathOperation m_Operation = MathOperation.Instance;
        public double source0 = 0.0;
        public double source1 = 0.0;
        public double source2 = 0.0;
         
        public string current_mode = ""; //"FULL" or "SINGLE" or "DOUBLE"  //Monitoring both slot

        public string current_modeA = "4CH";//"SINGLE" or "DOUBLE"
        public string current_modeB = "4CH";//"SINGLE" or "DOUBLE"
        public int samplesize = 8;
        public int samplesizeA = 0;
        public int samplesizeB = 0;
        
        /// <summary>
        /// Because these flags are volatile, a value written on one thread is seen by reads on
        /// another thread without being cached.
        /// </summary>
        public volatile bool SlotgbUpdated = false;
        public volatile bool SlotfrUpdated = false;
        private int SAMPLECOUNT = 0;
        private int RATE_FFT = 0;
        private string strRATE_FFT = "";
        private int dec_rate;
        private double Effective_SF=0;
        public double SAMP_FREQUENCY = 0;
        /// <summary>
        /// The eight decimation rates are powers of two, so index i gives 2 to the power i; for
        /// example index 3 gives 8 and index 7 gives 128.
        /// </summary>
        private int[] decimationRate = new int[] { 1, 2, 4, 8, 16, 32, 64, 128 };
        /// <summary>
        /// Each of these text objects starts as null, so any code that uses them has to create them
        /// or check for null first.
        /// </summary>
        private ZedGraph.TextObj textA_ch1 = null;
        private ZedGraph.TextObj textA_ch2 = null;
        private ZedGraph.TextObj textA_ch3 = null;
        private ZedGraph.TextObj textA_ch4 = null;
        private ZedGraph.TextObj textA_Sum = null;

        private ZedGraph.TextObj textB_ch1 = null;
        private ZedGraph.TextObj textB_ch2 = null;
        private ZedGraph.TextObj textB_ch3 = null;
        private ZedGraph.TextObj textB_ch4 = null;
        private ZedGraph.TextObj textB_Sum = null;
        /// <summary>
        /// Each of these three arrays is allocated at 1000 elements, and every element starts at
        /// zero.
        /// </summary>
        private double[] FFT_3hz = new double[1000];
        private double[] FFT_10hz = new double[1000];
        private double[] FFT_20hz = new double[1000];

        private int cnt = 1;
        private double[] positiveFreq = null;
        private object m_lock = new object();
       
        private int sample_value = 0;
        private int dec_value = 0;
        private int gest_freq = 100;
        private int samp_rate = 0;
        private double[] dv2 = new double[9];
        private double[] dv3 = null;
        private double Scalfac = 0;
        private double[] b_a = new double[8];

        private ClosingView m_closingDelegate = null;
        private ToolTip toolTip1;
        private ViewsMEFHandler k;

        //Mode Changed Tracking Benchmark Values
        private int previous_index_A = 0;
        private int previous_index_B = 0;
        private string PrevFFTcount;
        private bool is_both_slot_off = false;
        /// <summary>
        /// The initial cut-off values are stored as strings, "0.6" for the lower one and "25" for
        /// the upper one.
        /// </summary>
        private string OldCutofffreq1 = "0.6";
        private string OldCutofffreq2 = "25";
        private int DecRate = 0;

        private bool exporttoclipboard = false;
        private bool export_Clip_Opr = false;
        private string datatoexport = "";
        
        private bool exporttoclipboard_FFT = false;
        private string datatoexport_FFT = "";
       
        public bool is_overlap_enabled = false;
        public bool OprSelect = false;
        private bool is_leave_triggers = false;
        #endregion

        //Controls
        #region
        private System.ComponentModel.IContainer components;
        public TableLayoutPanel tableLayoutPanel3;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private Panel panel2;
        private GroupBox groupBox2;
        private ComboBox cmb_slotmode;
        private NumericUpDown num_samplecount;
        private System.Windows.Forms.Label label4;
        private ComboBox cmb_sensorselect;
        private TableLayoutPanel tlp_graph_slot;
        private ZedGraphControl zedGraph_ADPD;
        private ZedGraphControl zedGraph_double_slot;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tlp_fft;
        private ZedGraphControl zedGraphControl_FFT_SlotA;
        private ZedGraphControl zedGraphControl_FFT_SlotB;
        private TableLayoutPanel tableLayoutPanel19;
        private GroupBox gb_frslotA;
        private TableLayoutPanel tableLayoutPanel20;
        private GroupBox gb_frslotB;
        private TableLayoutPanel tableLayoutPanel21;
        private TableLayoutPanel tableLayoutPanel4;
        private GroupBox gb_fftsamples;
        private TableLayoutPanel tableLayoutPanel12;
        private NumericUpDown num_FFTSamples;
        private GroupBox gb_HPF;
        private TableLayoutPanel tableLayoutPanel17;
        private GroupBox Scale;
        private TableLayoutPanel tableLayoutPanel16;
        private IPointListEdit pFFTListA_Ch1;
        private IPointListEdit pFFTListA_Ch2;
        private IPointListEdit pFFTListA_Ch3;
        private IPointListEdit pFFTListA_Ch4;
        private IPointListEdit pFFTList_SumA;
        private IPointListEdit pFFTListB_Ch1;
        private IPointListEdit pFFTListB_Ch2;
        private IPointListEdit pFFTListB_Ch3;
        private IPointListEdit pFFTListB_Ch4;
        private IPointListEdit pFFTList_SumB;
        public MetroPanel panel1;
        public MetroTabControl tabXYIGraphControl;
        public MetroTabPage tabPage1;
        public MetroTabPage tabPage2;
        private MetroCheckBox cb_Sum_B;
        private MetroCheckBox cb_Sum_A;
        private MetroCheckBox cb_ch4_B;
        private MetroCheckBox cb_ch4_A;
        private MetroCheckBox cb_ch3_B;
        private MetroCheckBox cb_ch3_A;
        private MetroCheckBox cb_ch2_B;
        private MetroCheckBox cb_ch2_A;
        private MetroCheckBox cb_ch1_B;
        private MetroCheckBox cb_ch1_A;
        private MetroCheckBox cb_enableSlotB;
        private MetroCheckBox cb_enableSlotA;
        private MetroLabel lbl_modeB;
        private MetroLabel lbl_modeA;
        private MetroLabel label3;
        private MetroLabel label2;
        private MetroComboBox cmb_SlotModeB;
        private MetroComboBox cmb_SlotModeA;
        private MetroButton btn_setslotmode;
        private MetroComboBox cmbOverlapOpr;
        private MetroCheckBox cb_DC_Control;
        private MetroButton btn_switchview;
        private MetroCheckBox cb_NullOffset;
        private MetroCheckBox cb_ADPD_UDPTransfer;
        private MetroTextBox tb_HigherCutOffFreq;
        private MetroCheckBox cb_frslotA_Sum;
        private MetroCheckBox cb_fr4slotA;
        private MetroCheckBox cb_fr3slotA;
        private MetroCheckBox cb_fr2slotA;
        private MetroCheckBox cb_fr1slotA;
        private MetroCheckBox cb_frslotB_Sum;
        private MetroCheckBox cb_fr4slotB;
        private MetroCheckBox cb_fr3slotB;
        private MetroCheckBox cb_fr2slotB;
        private MetroCheckBox cb_fr1slotB;
        private MetroLabel LowerCutOffFreq;
        private MetroTextBox tb_LowerCutOffFreq;
        private MetroLabel UpperCutOffFreq;
        private MetroCheckBox cb_HPF;
        private MetroLabel label46;
        private MetroComboBox cmb_ScaleType;
        private MetroComboBox cmb_AxisType;
        private MetroComboBox cmb_thickness;
        private MetroLabel lbl_Thickness;
        public MetroCheckBox cb_AdpdLogging;
        private MetroButton btn_apply;
        private MetroLabel lbl_SampleCount;
        #endregion

        public ADPD()
        {
            // Both properties are cleared before InitializeComponent runs, so the view begins with
            // no closing delegate and no view handler attached.
            ClosingDelegate = null;
            ViewHandler = null;
            // InitializeComponent creates the designer controls. It has to run before any later
            // line reads the view's Width and Height or sets num_FFTSamples.
            InitializeComponent();
            int DesktopWidth = Screen.PrimaryScreen.Bounds.Width;
            int DesktopHeight = Screen.PrimaryScreen.Bounds.Height;

            // if the screen is smaller than the view, the view is shrunk to fit it
            if (DesktopWidth < this.Width) this.Width = DesktopWidth;
            // Only a dimension larger than the screen is clamped. For example, a view 1600 pixels
            // wide on a 1366-pixel-wide screen becomes 1366 wide, while a view that already fits
            // keeps its size.
            if (DesktopHeight < this.Height) this.Height = DesktopHeight;

            m_AllowCalibration = true;                                         // Calibration Enabled

            // AppSettings returns null for a missing key, and Convert.ToInt32 turns a null string
            // into 0. A value that is not numeric makes Convert.ToInt32 throw a FormatException,
            // which stops the constructor.
            strSAMPLECOUNT = System.Configuration.ConfigurationManager.AppSettings["NPOINT_FFT"];

            SAMPLECOUNT = System.Convert.ToInt32(strSAMPLECOUNT);
            // A count of zero leaves the FFT sample control at its designer value. A nonzero count
            // outside the control's Minimum and Maximum makes the NumericUpDown throw an
            // ArgumentOutOfRangeException.
            if (SAMPLECOUNT != 0) num_FFTSamples.Value = SAMPLECOUNT;

            strRATE_FFT = System.Configuration.ConfigurationManager.AppSettings["RATE_FFT"];
            RATE_FFT = System.Convert.ToInt32(strRATE_FFT);

            strSampleAverage = System.Configuration.ConfigurationManager.AppSettings["SAMPLE_AVERAGE"];
            // The result replaces the field's initial value of 10, so a missing SAMPLE_AVERAGE key
            // sets the average to 0.
            SAMPLE_AVERAGE = System.Convert.ToInt32(strSampleAverage);

            // This setting is kept only as a string and is not converted here; it is null when the
            // key is missing.
            strTIMEGRAPH_COUNT = System.Configuration.ConfigurationManager.AppSettings["TIMEGRAPH_COUNT"];

            int i;
            // The lists start empty and are filled once per view instance, so each one ends up
            // holding consecutive integers from 0. minLengthValues and both 256-value lists end
            // with 255, cb16Values1 holds 0 through 8 (nine entries), and both 64-value lists end
            // with 63.
            for (i = 0; i < 256; i++)
            {
                minLengthValues.Add(i);
            }

            for (i = 0; i < 9; i++)
            {
                cb16Values1.Add(i);
            }

            for (i = 0; i < 256; i++)
            {
                cb256Values1.Add(i);
            }
            for (i = 0; i < 256; i++)
            {
                cb256Values2.Add(i);
            }

            for (i = 0; i < 64; i++)
            {
                cb64Values1.Add(i);
            }
            for (i = 0; i < 64; i++)
            {
                cb64Values2.Add(i);
            }
        }

        /// <summary>
        /// Takes the GraphPane owned by each FFT ZedGraphControl and stores it in FFT_Pane_A and
        /// FFT_Pane_B, so code that runs later can work with the panes directly. This depends on
        /// InitializeComponent having already created both controls. The two panes get identical
        /// axis, font and colour settings and differ only in their titles.
        /// </summary>
        private void FFT_Pane_initialize()
        {
            //Initialization for FFT slotA GraphPane
            FFT_Pane_A = zedGraphControl_FFT_SlotA.GraphPane;
            FFT_Pane_A.Title.Text = "ADPD Graph Slot-A";
            // A linear X axis spaces the plotted frequencies evenly, which is what the
            // "Samples(Hz)" title describes.
            FFT_Pane_A.XAxis.Type = AxisType.Linear;
            FFT_Pane_A.XAxis.Title.Text = "Samples(Hz)";
            FFT_Pane_A.XAxis.Title.FontSpec.Size = 13;
            FFT_Pane_A.YAxis.Title.FontSpec.Size = 13;
            FFT_Pane_A.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            FFT_Pane_A.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            FFT_Pane_A.Title.FontSpec.FontColor = Color.SteelBlue;
            FFT_Pane_A.XAxis.Scale.FontSpec.Size = 13;
            FFT_Pane_A.YAxis.Scale.FontSpec.Size = 13;
            FFT_Pane_A.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
            FFT_Pane_A.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
            // With font scaling turned off, ZedGraph keeps the 13-point title and scale fonts at a
            // fixed size instead of resizing them as the pane changes size.
            FFT_Pane_A.IsFontsScaled = false;
            FFT_Pane_A.YAxis.Title.Text = "Amplitude";


            //Initialization for FFT slotB GraphPane
            FFT_Pane_B = zedGraphControl_FFT_SlotB.GraphPane;
            FFT_Pane_B.Title.Text = "ADPD Graph Slot-B";
            FFT_Pane_B.XAxis.Type = AxisType.Linear;
            FFT_Pane_B.XAxis.Title.Text = "Samples(Hz)";
            FFT_Pane_B.XAxis.Title.FontSpec.Size = 13;
            FFT_Pane_B.YAxis.Title.FontSpec.Size = 13;
            FFT_Pane_B.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            FFT_Pane_B.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            FFT_Pane_B.Title.FontSpec.FontColor = Color.SteelBlue;
            FFT_Pane_B.XAxis.Scale.FontSpec.Size = 13;
            FFT_Pane_B.YAxis.Scale.FontSpec.Size = 13;
            FFT_Pane_B.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
            FFT_Pane_B.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
            FFT_Pane_B.IsFontsScaled = false;
            FFT_Pane_B.YAxis.Title.Text = "Amplitude";

        }            
    }
}
