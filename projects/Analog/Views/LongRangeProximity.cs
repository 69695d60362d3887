/*
 * Defines a Windows Forms view for long-range proximity data. It is exported through MEF as an
 * IViewsInterface so a composition catalog can load it at run time. The class holds the view's
 * state: on/off threshold pairs, rolling-buffer sizes, averages shown as text, raw and corrected
 * X/Y values, and the ZedGraph panes and curves that plot them. The driver, register, UDP, UART,
 * serializer and HighLevel objects are reached through their singleton Instance properties, so
 * this view shares their state with any other code that uses them. The constructor builds the
 * controls first, then adjusts the XY range track bar, enables calibration and stops the mouse
 * wheel from changing the sample count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;
using ZedGraph;

using Analog.NetworkDataTransfer;



namespace Analog.Views {
    //The export attribute is used to let the other classes and the composable catalogs know
    //that this is the dynamically loadable view.
    [Export(typeof(IViewsInterface))]
    public partial class LongRangeProximity : TemplateViewClass, IViewsInterface {
        /// <summary>
        /// Default XY graph range, kept as a compile-time constant.
        /// </summary>
        private const double m_xyRangeDefault = 0.2;
        private bool m_finalDestroy;
        private HighLevel highlevelwindow_LRP;
        private ViewsMEFHandler m_viewsHandler;

        private readonly String m_viewName = "Long Range Proximity"; //This is the name of the view. Do not initialize this again in any functions.
        private ClosingView m_closingDelegate = null;


        private bool is_play_started = false;
        public bool is_highlevelopen = false;
        public bool is_lrpopen = false;

        /// <summary>
        /// Fixed at 6 and 100; no code in this class changes either value.
        /// </summary>
        int  bufferCapacity = 6;
        int RollingBufferSize = 100;


        /// <summary>
        /// Two default threshold pairs. The first pair's on value is 100 above its off value (1000
        /// vs 900). The second pair's on value is 150 above its off value (100 vs -50).
        /// </summary>
        int mrpProxThresOn1 = 1000;
        int mrpProxThresOff1 = 900;
        int mrpProxThresOn2 = 100;
        int mrpProxThresOff2 = -50;
        int minCorrectedValue = 0;
        int mrp_timeX = 0;
        int mrp_dtditimeX = 0;

        /// <summary>
        /// Both strings start as "N/A" so the average text has a value before any average is set.
        /// </summary>
        public string strAvg = "N/A";
        public string strAvgdt = "N/A";
        bool mrp_plotXY = false;

        /// <summary>
        /// Queue of integer samples; it is empty when the view is constructed.
        /// </summary>
        Queue<int> dIBuffer = new Queue<int>();
        int m_XYRefreshCnt = 0;

        public int mvsample = 50;

        int mrp_intensityAvg = 0;
        int mrp_didtAvg = 0;

        public bool flag_cbZeroOffset = true;
        /// <summary>
        /// The serializer and UART transfer objects are singletons, so settings made through them
        /// reach every other user of the same instances.
        /// </summary>
        readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;


		#region singleton instantiation

		/// <summary>
		/// Returns the static m_instance reference so other code can reach this view without a
		/// reference passed in.
		/// </summary>
		public static LongRangeProximity Instance {
			get {
				return m_instance;
			}
        }
		#endregion

        readonly DriverClass m_driverclass = DriverClass.Instance;

        /// <summary>
        /// Protected, so derived views can use or replace the ADPD register instance.
        /// </summary>
        protected Analog.Register.RegisterClass m_rc = Register.RegisterClass.ADPDRegInstance;


        readonly UDPTransferClass m_udp = UDPTransferClass.Instance;



        /// <summary>
        /// Eight raw values: four X and four Y, numbered 1 to 4.
        /// </summary>
        double X1 = 0;
        double X2 = 0;
        double Y1 = 0;
        double Y2 = 0;
         double X3 = 0;
        double X4 = 0;
        double Y3 = 0;
        double Y4 = 0;
        double targetvalue = 250.0;

        /// <summary>
        /// Corrected counterparts of the eight raw X/Y fields, kept alongside them under the same
        /// numbering.
        /// </summary>
        double corrected_X1 = 0;
        double corrected_X2 = 0;
        double corrected_Y1 = 0;
        double corrected_Y2 = 0;
         double corrected_X3 = 0;
        double corrected_X4 = 0;
        double corrected_Y3 = 0;
        double corrected_Y4 = 0;

        /// <summary>
        /// Holds eight entries, the same count as the raw X1 to Y4 fields.
        /// </summary>
        public double[] minRaw = new double[8];

        /// <summary>
        /// Set from HighLevel.Instance when the view is built, while highlevelwindow_LRP stays
        /// unassigned in the code shown.
        /// </summary>
        HighLevel LRP_highlevel = HighLevel.Instance;

        private ZedGraph.ZedGraphControl zedGraph_ADPD;
        private ZedGraph.ZedGraphControl zedGraph_double_slot;
        private ZedGraph.ZedGraphControl zedGraphControl_FFT_SlotA;
        private ZedGraph.ZedGraphControl zedGraphControl_FFT_SlotB;

        private ZedGraph.GraphPane DataXYPane;
        private ZedGraph.GraphPane DataXYPane_Double_Slot;
        private ZedGraph.GraphPane FFT_Pane_A;
        private ZedGraph.GraphPane FFT_Pane_B;
        private System.Windows.Forms.CheckBox cb_Zero_offsets_and_Min_signal;


        /// <summary>
        /// The three rolling-buffer sizes start at the default value 0 because they have no
        /// initializer here.
        /// </summary>
        int mrpXYRollingBufferSize;
        int mrpITRollingBufferSize;
        int mrpDIDTRollingBufferSize;

        ZedGraph.LineItem mrp_xyLine;
        ZedGraph.LineItem mrp_timeLine;
        ZedGraph.LineItem mrp_dtimeLine;

        ZedGraph.GraphPane mrptimePane;
        ZedGraph.GraphPane mrpdtimePane;

        private System.ComponentModel.IContainer components = null;
        private ZedGraph.GraphPane mrpXYPane;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown nupMRP_intensityMaxScale;
        private System.Windows.Forms.NumericUpDown nupMRP_di_dtMaxScale;
        private System.Windows.Forms.NumericUpDown nupMRP_di_dtMinScale;
        private System.Windows.Forms.NumericUpDown nupMRP_intensityMinScale;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox gb_SlotSelect;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private ZedGraph.ZedGraphControl zedGraphMRP_It;
        private ZedGraph.ZedGraphControl zedGraphMRP_didt;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown nupMRP_mincorrected;
        private ZedGraph.ZedGraphControl zedGraphMRP_XY;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.NumericUpDown num_samplecount;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;

        

        public System.Windows.Forms.NumericUpDown msample;
        private MetroFramework.Controls.MetroButton button2;
        public MetroFramework.Controls.MetroTextBox tbProxiTH2Off;
        public MetroFramework.Controls.MetroTextBox tbProxiTH2On;
        private MetroFramework.Controls.MetroButton btn_switchview;
        private MetroFramework.Controls.MetroLabel lbProxiTH2Off;
        private MetroFramework.Controls.MetroLabel lbProxiTh2On;
        private MetroFramework.Controls.MetroRadioButton radioButton1;
        private MetroFramework.Controls.MetroRadioButton radioButton2;
        private MetroFramework.Controls.MetroLabel label11;
        private MetroFramework.Controls.MetroTrackBar trbMRP_xyGraphRange;
        private MetroFramework.Controls.MetroLabel label9;
        private MetroFramework.Controls.MetroLabel label8;
        private MetroFramework.Controls.MetroCheckBox chkbMRPzeroOffset;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroLabel label5;
        private MetroFramework.Controls.MetroLabel label4;
        private MetroFramework.Controls.MetroCheckBox chkbMRPdi_dt_verticalAutoScale;
        private MetroFramework.Controls.MetroCheckBox chkbMRP_IntensityverticalAutoScale;
        private MetroFramework.Controls.MetroLabel label1;
        private MetroFramework.Controls.MetroLabel label2;
        private MetroFramework.Controls.MetroLabel label3;
        private MetroFramework.Controls.MetroLabel label6;
        private MetroFramework.Controls.MetroLabel label10;
        private MetroFramework.Controls.MetroLabel label7;
        private MetroFramework.Controls.MetroTextBox tbMRPavgdidt;
        private MetroFramework.Controls.MetroTextBox tBMRP_PeakI;
        private MetroFramework.Controls.MetroTextBox tbMRP_Avg_I;
        public MetroFramework.Controls.MetroTextBox tbProxiTH1Off;
        public MetroFramework.Controls.MetroTextBox tbProxiTH1On;
        private MetroFramework.Controls.MetroLabel lbProxiTh1Off;
        private MetroFramework.Controls.MetroLabel lbProxiTh1On;
        private MetroFramework.Controls.MetroLabel btProxiXYI2;
        private MetroFramework.Controls.MetroLabel btProxiXYI1;


        /// <summary>
        /// InitializeComponent must run first because it creates the track bar and msample. Setting
        /// Value or subscribing to MouseWheel before that would dereference null fields.
        /// </summary>
        public LongRangeProximity() {
            InitializeComponent();
            trbMRP_xyGraphRange.Value = 20;
            // Inherited flag; setting it to true marks this view as one that allows calibration.
            m_AllowCalibration = true;

            // Subscribes the handler below only to msample, so scrolling over the other numeric
            // boxes still changes their values.
            msample.MouseWheel += new MouseEventHandler(DoNothing_MouseWheel);
        }
        /// <summary>
        /// Takes plain EventArgs but casts it to HandledMouseEventArgs, which Windows Forms
        /// supplies for MouseWheel events. Setting Handled stops NumericUpDown from applying its
        /// own wheel step. Any other EventArgs type passed in would throw InvalidCastException.
        /// </summary>
        void DoNothing_MouseWheel(object sender, EventArgs e)
        {
            HandledMouseEventArgs ex = (HandledMouseEventArgs)e;
            ex.Handled = true; // Prevent scroll from changing the value
        }


    }
}
