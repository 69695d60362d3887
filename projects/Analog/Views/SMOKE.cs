/*
 * Builds a Windows Forms view for a smoke device, exported through MEF as an IViewsInterface. It
 * holds handles to driver, transfer, serializer, configuration and register objects, plus ZedGraph
 * panes, curves, point lists and labels for time and FFT plots of slot A and slot B. The
 * constructor lays out the controls, shrinks the form to fit the primary screen, reads FFT and
 * averaging settings from the application config, and fills fixed integer lookup lists.
 * FFT_Pane_initialize styles the two FFT panes and must run only after the FFT ZedGraph controls
 * exist, since it reads their GraphPane.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Collections.Generic;

// DLL
using ZedGraph;
using Analog.DriverClasses;
using Analog.CfgSupport;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.DataClass;
using Analog.Register;
using MetroFramework;
using Accord.Math;
using MetroFramework.Controls;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ListView;

namespace Analog.Views
{
    [Export(typeof(IViewsInterface))]
    public partial class SMOKE : TemplateViewClass, IViewsInterface
    {
        #region Variables     
        #region Objects
        /// <summary>
        /// Each of these readonly fields is taken once from a static Instance property when the
        /// view is built and can't be reassigned later, so the view keeps whatever object the
        /// property returned at that moment.
        /// </summary>
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        /// <summary>
        /// Unlike m_rc, which comes from the static ADPDRegInstance, m_bvc is a new object for each
        /// view instance.
        /// </summary>
        protected BitValuesClass m_bvc = new BitValuesClass();
        protected RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        private readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        /// <summary>
        /// Set in the constructor from HighLevel.Instance; it stays null until the constructor
        /// reaches that step.
        /// </summary>
        private HighLevel highlevelwindow_smoke;
        private PowerCalculation powercalc;
        private ViewsMEFHandler m_viewsHandler;
        #endregion
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The closed flag starts true and the play flag starts false, so a freshly built view
        /// reads as closed and not playing.
        /// </summary>
        public bool is_highlevelopen = false;
        private bool m_finalDestroy;
        private readonly string m_viewName = "Smoke Device";
        public bool is_formclosed = true;
        private bool is_play_started = false;

        /// <summary>
        /// Default rolling window of 300 points, the same as the fallback value of SAMPLECOUNT.
        /// </summary>
        int RollingBufferSize = 300;
        #region GraphPanes and curves
        /// <summary>
        /// Two panes plot time data (single and double slot) and two plot FFT data; FFT_Pane_A and
        /// FFT_Pane_B get assigned only in FFT_Pane_initialize, so they are null until that call.
        /// </summary>
        private GraphPane DataXYPane;
        private GraphPane DataXYPane_Double_Slot;
        private GraphPane FFT_Pane_A;
        private GraphPane FFT_Pane_B;
        #region PointLineObjects
        /// <summary>
        /// Time-domain curves: four channel lines for each slot, one per-slot sum line and one line
        /// for the overlap operation result.
        /// </summary>
        LineItem x1Line, x2Line, y1Line, y2Line, x3Line, x4Line, y3Line, y4Line, OprLine, SumLine_A, SumLine_B;
        /// <summary>
        /// FFT curves: four channels plus a sum for each slot, matched one to one with the point
        /// lists and text labels declared below.
        /// </summary>
        LineItem FFT_LineA_Ch1, FFT_LineA_Ch2, FFT_LineA_Ch3, FFT_LineA_Ch4, FFT_Line_SumA;
        LineItem FFT_LineB_Ch1, FFT_LineB_Ch2, FFT_LineB_Ch3, FFT_LineB_Ch4, FFT_Line_SumB;
        /// <summary>
        /// ZedGraph editable point lists, each feeding the FFT curve with the same slot and channel
        /// suffix.
        /// </summary>
        IPointListEdit pFFTListA_Ch1, pFFTListA_Ch2, pFFTListA_Ch3, pFFTListA_Ch4, pFFTList_SumA;
        IPointListEdit pFFTListB_Ch1, pFFTListB_Ch2, pFFTListB_Ch3, pFFTListB_Ch4, pFFTList_SumB;
        /// <summary>
        /// Text labels on the FFT panes, one per channel and sum for each slot.
        /// </summary>
        TextObj textA_ch1, textA_ch2, textA_ch3, textA_ch4, textA_Sum;
        TextObj textB_ch1, textB_ch2, textB_ch3, textB_ch4, textB_Sum;
        /*Averages of X1 big list Data*/
        double SUM_SlotA, SUM_SlotB, OprVal;
        /*Min Max Points*/
        int timeX1X2Y1Y2_A, timeX1X2Y1Y2_B, timeX1X2Y1Y2_slot_b;

        #endregion
        #endregion
        #region Controls
        private TableLayoutPanel tableLayoutPanel3;
        private GroupBox groupBox1;
        private Panel panel2;
        private GroupBox groupBox2;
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
        private TableLayoutPanel tableLayoutPanel4;
        private CheckBox cb_ADPD_UDPTransfer;
        private MetroTabControl tabXYIGraphControl;
        private MetroTabPage tabPage1;
        private MetroTabPage tabPage2;
        private MetroComboBox cmb_thickness;
        private MetroLabel lbl_Thickness;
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
        private GroupBox groupBox3;
        private MetroLabel lbl_modeB;
        private MetroLabel lbl_modeA;
        private MetroLabel label3;
        private MetroLabel label2;
        private MetroComboBox cmb_SlotModeB;
        private MetroComboBox cmb_SlotModeA;
        private MetroButton btn_setslotmode;
        private MetroComboBox cmbOverlapOpr;
        private MetroLabel label1;
        private MetroButton btn_switchview;
        public MetroCheckBox cb_AdpdLogging;
        private MetroCheckBox cb_NullOffset;
        private MetroCheckBox cb_DC_Control;
        private MetroCheckBox cb_autoscale;
        private MetroLabel lbl_min;
        private MetroLabel lbl_max;
        private MetroTextBox tb_min;
        private MetroTextBox tb_max;
        private MetroCheckBox cb_Mov_Avg;
        private TableLayoutPanel tableLayoutPanel19;
        private GroupBox gb_frslotB;
        private TableLayoutPanel tableLayoutPanel21;
        private MetroCheckBox cb_frslotB_Sum;
        private MetroCheckBox cb_fr4slotB;
        private MetroCheckBox cb_fr3slotB;
        private MetroCheckBox cb_fr2slotB;
        private MetroCheckBox cb_fr1slotB;
        private GroupBox gb_frslotA;
        private TableLayoutPanel tableLayoutPanel20;
        private MetroCheckBox cb_frslotA_Sum;
        private MetroCheckBox cb_fr4slotA;
        private MetroCheckBox cb_fr3slotA;
        private MetroCheckBox cb_fr2slotA;
        private MetroCheckBox cb_fr1slotA;
        private GroupBox Scale;
        private TableLayoutPanel tableLayoutPanel16;
        private MetroComboBox cmb_ScaleType;
        private MetroComboBox cmb_AxisType;
        private GroupBox gb_fftsamples;
        private TableLayoutPanel tableLayoutPanel12;
        private NumericUpDown num_FFTSamples;
        private MetroLabel label46;
        private GroupBox gb_HPF;
        private TableLayoutPanel tableLayoutPanel17;
        private MetroLabel LowerCutOffFreq;
        private MetroTextBox tb_LowerCutOffFreq;
        private MetroTextBox tb_HigherCutOffFreq;
        private MetroLabel UpperCutOffFreq;
        private MetroCheckBox cb_HPF;
        private MetroButton btn_apply;
        private Panel panel1;
        #endregion
        /// <summary>
        /// These public ints all start at zero and can be read or written by any code holding the
        /// view.
        /// </summary>
        public int value = 0;

        public int dim_enableA = 0;
        public int dim_enableB = 0;
        public int afe_trimA = 0;
        public int afe_trimB = 0;
        public int ch_gain34_a = 0;
        public int ch_gain34_b = 0;
        public int fgl_pulse_maskA = 0;
        public int fgl_pulse_maskB = 0;

        /// <summary>
        /// Y-axis limits start at 0 to 4 before any user entry replaces them.
        /// </summary>
        double PreviousMaxScale = 4;
        double PreviousMinScale = 0;
        ErrorProvider errorprovider = new ErrorProvider();
        ErrorProvider errorprovider_f1 = new ErrorProvider();
        ErrorProvider errorprovider_f2 = new ErrorProvider();
        #region Constant Values
        /// <summary>
        /// Both count lists hold the same ten values, from 25 up to 100000.
        /// </summary>
        private int[] Graphxy_CountList = new int[] { 25, 50, 100, 200, 300, 400, 500, 1000, 10000, 100000 };
        private int[] GraphIt_CountList = new int[] { 25, 50, 100, 200, 300, 400, 500, 1000, 10000, 100000 };
        /// <summary>
        /// Each colour list holds nine names of known System.Drawing colours.
        /// </summary>
        private string[] Graph_ColorList = new string[] { "Black", "Blue", "Green", "Magenta", "Pink", "Orange", "Red", "Tomato", "Violet" };
        private string[] Graph_BgColorList = new string[] { "Aqua", "LightGray", "LightCoral", "LightSeaGreen", "LightSkyBlue", "LightSlateGray", "LightSteelBlue", "LightYellow", "Olive" };
        /// <summary>
        /// GraphNames and YAxisNames line up by index; index 1 pairs "X Ratio" with "X Value".
        /// </summary>
        private string[] GraphNames = new string[] { "Intensity", "X Ratio", "Y Ratio", "dI/dt" };
        private string[] YAxisNames = new string[] { "I Value", "X Value", "Y Value", "dI Value" };
        private string[] GraphModes = new string[] { "Basic", "Advanced" };
        #endregion
        #region List Objects
        /*X1 A slot*/
        List<double> FFT_ListA_Ch1 = new List<double>();
        /*X2 A slot*/
        List<double> FFT_ListA_Ch2 = new List<double>();
        /*Y1 A slot*/
        List<double> FFT_ListA_Ch3 = new List<double>();
        /*Y2 A slot*/
        List<double> FFT_ListA_Ch4 = new List<double>();

        /*X1 B slot*/
        List<double> FFT_ListB_Ch1 = new List<double>();
        /*X2 B slot*/
        List<double> FFT_ListB_Ch2 = new List<double>();
        /*Y1 B slot*/
        List<double> FFT_ListB_Ch3 = new List<double>();
        /*Y2 B slot*/
        List<double> FFT_ListB_Ch4 = new List<double>();
        /// <summary>
        /// Sum lists for the FFT of each slot, kept beside the per-channel lists.
        /// </summary>
        List<double> FFT_ListA_Sum = new List<double>();
        List<double> FFT_ListB_Sum = new List<double>();
        /* LIst of min lengths Slot-A and Slot-B */
        public int samplesize = 8;
        /// <summary>
        /// Per-slot sample sizes start at 0, while the shared samplesize starts at 8.
        /// </summary>
        public int samplesizeA = 0;
        public int samplesizeB = 0;
        #endregion

        /// <summary>
        /// Marked volatile so a write on one thread is seen by reads on another thread without a
        /// lock.
        /// </summary>
        public volatile bool SlotgbUpdated = false;
        public volatile bool SlotfrUpdated = false;

        private string strSampleAverage = "";
        /// <summary>
        /// Fallback of 10; the constructor overwrites it with the SAMPLE_AVERAGE setting.
        /// </summary>
        private int SAMPLE_AVERAGE = 10;
        private string strSAMPLECOUNT = "";
        private string strTIMEGRAPH_COUNT = "";
        /// <summary>
        /// Fallback of 300; the constructor overwrites it with the NPOINT_FFT setting, which
        /// becomes 0 when the key is absent.
        /// </summary>
        private int SAMPLECOUNT = 300;

        /// <summary>
        /// The constructor fills both 64-entry lists with 0 to 63 and both 256-entry lists with 0
        /// to 255.
        /// </summary>
        private List<int> cb64Values1 = new List<int>();
        private List<int> cb64Values2 = new List<int>();

        private List<int> cb256Values1 = new List<int>();
        private List<int> cb256Values2 = new List<int>();

        private List<int> cb16Values1 = new List<int>();

        private List<int> minLengthValues = new List<int>();
        int count = 0;

        private string strRATE_FFT = "";
        /// <summary>
        /// Set in the constructor from RATE_FFT; it is 0 if that setting is missing.
        /// </summary>
        private int RATE_FFT;

        List<double> list_dataX1 = new List<double>();
        List<double> list_dataX2 = new List<double>();
        List<double> list_dataY1 = new List<double>();
        List<double> list_dataY2 = new List<double>();
        List<double> list_dataX3 = new List<double>();
        List<double> list_dataX4 = new List<double>();
        List<double> list_dataY3 = new List<double>();
        List<double> list_dataY4 = new List<double>();
        List<double> listX1_A = new List<double>();
        List<double> listX2_A = new List<double>();
        List<double> listY1_A = new List<double>();
        List<double> listY2_A = new List<double>();
        List<double> listX1_B = new List<double>();
        List<double> listX2_B = new List<double>();
        List<double> listY1_B = new List<double>();
        List<double> listY2_B = new List<double>();
        private int XAxisScale = 0;
        /// <summary>
        /// Three fixed arrays of 1000 doubles, all zero until written.
        /// </summary>
        double[] FFT_3hz = new double[1000];
        double[] FFT_10hz = new double[1000];
        double[] FFT_20hz = new double[1000];
        private int YAxisScale = 1;

        private int cnt = 1;



        /// <summary>
        /// Entry i equals 2 to the power i, so index 3 gives 8 and index 7 gives 128.
        /// </summary>
        private int[] decimationRate = new int[] { 1, 2, 4, 8, 16, 32, 64, 128 };

        private double Effective_SF;

        /// <summary>
        /// Null until assigned, so any reader must handle the null case.
        /// </summary>
        private double[] positiveFreq = null;


        bool exporttoclipboard = false;

        bool export_Clip_Opr = false;

        String datatoexport = "";


        bool exporttoclipboard_FFT = false;

        String datatoexport_FFT = "";

        /// <summary>
        /// Private lock object, so lock statements on it can't collide with outside code locking
        /// the view instance itself.
        /// </summary>
        private object m_lock = new object();

        private int sample_value = 0;
        private int dec_value = 0;

        int gest_freq = 100;
        private int samp_rate = 0;

        public double source0;
        public double source1;
        private bool y2axis = false;
        public double dc_X1 = 0;
        public double dc_X2 = 0;
        public double dc_Y1 = 0;
        public double dc_Y2 = 0;
        public double dc_X3 = 0;
        public double dc_X4 = 0;
        public double dc_Y3 = 0;
        public double dc_Y4 = 0;
        /// <summary>
        /// dv2 is nine zeros from the start, while dv3 stays null until something assigns it.
        /// </summary>
        double[] dv2 = new double[9];
        private double[] dv3 = null;


        private double Scalfac = 0;
        double[] b_a = new double[8];

        private ClosingView m_closingDelegate = null;
        public bool fft_view = false;
        private int previous_index_A = 0;
        private int previous_index_B = 0;
        /// <summary>
        /// The view starts on the time tab name rather than the FFT tab.
        /// </summary>
        private string m_CurrentTabName = "Time View";
        private bool is_both_slot_off = false;


        MathOperation m_Operation = MathOperation.Instance;
        public double source2 = 0;

        /// <summary>
        /// Default cutoff frequencies are held as text, in the same string form as the cutoff text
        /// boxes.
        /// </summary>
        string OldCutofffreq1 = "0.6";
        string OldCutofffreq2 = "25";


        private ToolTip toolTip1;
        private int DecRate = 0;
        private string PrevFFTcount;
        private int dec_rate;


        public double SAMP_FREQUENCY = 0;
        public string current_mode = "";
        /// <summary>
        /// Both slots default to the "4CH" mode string.
        /// </summary>
        public string current_modeA = "4CH";
        public string current_modeB = "4CH";

        public bool is_overlap_enabled = false;
        public bool OprSelect = false;
        private bool is_leave_triggers = false;

        #endregion

        /// <summary>
        /// Builds the controls, fits the form to the primary screen, loads numeric settings from
        /// app config and fills the integer lookup lists; a non-numeric setting value makes
        /// Convert.ToInt32 throw FormatException here, so the view fails to construct.
        /// </summary>
        public SMOKE()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            ClosingDelegate = null;
            // The closing delegate and view handler are cleared before InitializeComponent, so
            // they start null.
            ViewHandler = null;
            InitializeComponent();
            // Each dimension is clamped on its own; a 1600-pixel-wide form on a 1366-pixel screen
            // becomes 1366 wide, and its height changes only if it is also too tall.
            int screen_width = Screen.PrimaryScreen.Bounds.Width;
            int screen_height = Screen.PrimaryScreen.Bounds.Height;
            if (screen_width < this.Width)
                this.Width = screen_width;
            if (screen_height < this.Height)
                this.Height = screen_height;
            // Check for calibration
            this.m_AllowCalibration = true;
            this.highlevelwindow_smoke = HighLevel.Instance;
            // AppSettings returns null for a missing key and Convert.ToInt32(null) returns 0, so a
            // missing NPOINT_FFT gives SAMPLECOUNT 0 and the control keeps its designer value.
            strSAMPLECOUNT = ConfigurationManager.AppSettings["NPOINT_FFT"];
            SAMPLECOUNT = Convert.ToInt32(strSAMPLECOUNT);
            // NumericUpDown throws ArgumentOutOfRangeException if the value is outside its Minimum
            // to Maximum range, so the configured count has to fit that range.
            if (SAMPLECOUNT != 0) num_FFTSamples.Value = SAMPLECOUNT;
            strRATE_FFT = ConfigurationManager.AppSettings["RATE_FFT"];
            // A missing RATE_FFT or SAMPLE_AVERAGE key also yields 0 through the same null-to-zero
            // conversion.
            RATE_FFT = Convert.ToInt32(strRATE_FFT);
            strSampleAverage = ConfigurationManager.AppSettings["SAMPLE_AVERAGE"];
            SAMPLE_AVERAGE = Convert.ToInt32(strSampleAverage);
            strTIMEGRAPH_COUNT = ConfigurationManager.AppSettings["TIMEGRAPH_COUNT"];

            #region Lists Filling

            // Holds 256 values, 0 through 255, one for each possible byte value.
            for (int i = 0; i < 256; i++)
            {
                minLengthValues.Add(i);
            }

            // Holds nine values, 0 through 8.
            for (int i = 0; i < 9; i++)
            {
                cb16Values1.Add(i);
            }

            for (int i = 0; i < 256; i++)
            {
                cb256Values1.Add(i);
            }

            for (int i = 0; i < 256; i++)
            {
                cb256Values2.Add(i);
            }

            for (int i = 0; i < 64; i++)
            {
                cb64Values1.Add(i);
            }

            for (int i = 0; i < 64; i++)
            {
                cb64Values2.Add(i);
            }

            #endregion
        }

        /// <summary>
        /// Sets titles, fonts and colours for both FFT panes; it dereferences the FFT ZedGraph
        /// controls, so calling it before they are assigned throws NullReferenceException.
        /// </summary>
        private void FFT_Pane_initialize()
        {
            FFT_Pane_A = zedGraphControl_FFT_SlotA.GraphPane;
            FFT_Pane_A.Title.Text = "ADPD Graph Slot-A";
            // Linear X axis, so frequency bins are spaced evenly rather than on a log scale.
            FFT_Pane_A.XAxis.Type = AxisType.Linear;

            FFT_Pane_A.XAxis.Title.Text = "Samples(Hz)";
            FFT_Pane_A.XAxis.Title.FontSpec.Size = 13.0F;
            FFT_Pane_A.YAxis.Title.FontSpec.Size = 13.0F;

            FFT_Pane_A.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            FFT_Pane_A.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            FFT_Pane_A.Title.FontSpec.FontColor = Color.SteelBlue;
            FFT_Pane_A.XAxis.Scale.FontSpec.Size = 13.0F;
            FFT_Pane_A.YAxis.Scale.FontSpec.Size = 13.0F;
            FFT_Pane_A.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
            FFT_Pane_A.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;

            // Turning off font scaling keeps the 13-point text fixed when the control is resized,
            // instead of growing or shrinking with the pane.
            FFT_Pane_A.IsFontsScaled = false;
            // Set the title 
            FFT_Pane_A.YAxis.Title.Text = "Amplitude";

            // Slot B repeats the slot A styling exactly, and only the title text differs.
            FFT_Pane_B = zedGraphControl_FFT_SlotB.GraphPane;
            FFT_Pane_B.Title.Text = "ADPD Graph Slot-B";
            FFT_Pane_B.XAxis.Type = AxisType.Linear;

            FFT_Pane_B.XAxis.Title.Text = "Samples(Hz)";
            FFT_Pane_B.XAxis.Title.FontSpec.Size = 13.0F;
            FFT_Pane_B.YAxis.Title.FontSpec.Size = 13.0F;
            FFT_Pane_B.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            FFT_Pane_B.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
            FFT_Pane_B.Title.FontSpec.FontColor = Color.SteelBlue;
            FFT_Pane_B.XAxis.Scale.FontSpec.Size = 13.0F;
            FFT_Pane_B.YAxis.Scale.FontSpec.Size = 13.0F;
            FFT_Pane_B.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
            FFT_Pane_B.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;

            FFT_Pane_B.IsFontsScaled = false;
            // Set the title 
            FFT_Pane_B.YAxis.Title.Text = "Amplitude";
        }
    }
}
