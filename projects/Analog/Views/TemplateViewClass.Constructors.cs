/*
 * Holds the state and start-up logic of a measurement view form, plus the background loop that
 * turns sample updates into statistics. The constructors read application settings: one decides
 * whether the calibration and operation controls are visible, the other marks the lead-status
 * slot. PowerCalculationThreadStart creates one background thread that runs PowerCalculationThread
 * every 100 ms until PowerCalculationThreadStop clears its flag, resets the statistics window
 * controls and joins with a one-second limit. The loop and the rest of the class hand work over
 * through flags: the driver's nSampleUpdate and the private SDCalculated. Results go into the
 * transfer object's stats fields and the Statistics singleton. The finalizer stops and closes the
 * view only when it has a window handle and shutdown has not begun.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZedGraph;
using MathNet.Filtering.FIR;
using MathNet.Filtering;
using System.Threading;
using System.Numerics;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using Analog.CfgSupport;
using Analog.Generic;
using Analog.NetworkDataTransfer;
using System.Dynamic;
using System.Collections.Concurrent;
using MetroFramework.Forms;
using System.Reflection;
using System.Linq;
using System.Configuration;

namespace Analog.Views
{ 
    public partial class TemplateViewClass : MetroForm
    {
        #region Enum
        /// <summary>
        /// Starts in STOP, so a new view counts as not acquiring until its state is changed
        /// elsewhere in the class.
        /// </summary>
        public TemplateViewClass.STATE m_state = TemplateViewClass.STATE.STOP;
        private DriverClass.CurrentView m_currentview = DriverClass.CurrentView.NONE;
        #endregion

        #region Local Connections and Thread Variables
        protected object m_lock = new object();
        protected readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        UDPTransferClass m_udp = UDPTransferClass.Instance;
        #endregion

        #region Local Objects
        public M2M2UARTTransferClass m2muarttransferclass = M2M2UARTTransferClass.Instance;
        protected BitValuesClass m_bvc = new BitValuesClass();
        #endregion

        #region Local Variables
        public double SAMP_FREQUENCY = 0;
        public double[] positiveFreq = null;
        public double[] dv2 = new double[9];
        public double[] dv3 = null;
        public double Scalfac = 0;
        public double[] b_a = new double[8];

        /// <summary>
        /// Default of 1 applies only until the constructor overwrites it from the LeadStatusSlot
        /// setting.
        /// </summary>
        private int slotLeadStatus = 1;
        /// <summary>
        /// Starts at zero, so after the constructor the only bits set are the ones written by the
        /// setBitValues call.
        /// </summary>
        private UInt16 setLeadSlot = 0;
        #endregion

        #region Local Event Objects
        protected readonly DriverClass m_driverclass = DriverClass.Instance;
        #endregion

        #region Constructor/Destructor

        public CTRCalculation ctr_Instant = CTRCalculation.CTRInstance;
        readonly protected CTRCalculation m_CTRCalc = CTRCalculation.CTRInstance;

        readonly protected UVCalculation m_UVCalc = UVCalculation.UVInstance;

        /// <summary>
        /// Runs for `new TemplateViewClass()` with no argument, because C# prefers this overload to
        /// the bool one that needs a default filled in. It is the only constructor that applies the
        /// configuration settings; any exception is printed and the rest of the body is skipped.
        /// </summary>
        public TemplateViewClass()
        {
            try
            {
                InitializeComponent();

                // The combined sample size is the sum of the two per-slot sizes held on the
                // transfer object, e.g. 50 + 50 gives 100.
                m2muarttransferclass.samplesize = (m2muarttransferclass.samplesize_A + m2muarttransferclass.samplesize_B);


                uarttransferclass = M2M2UARTTransferClass.Instance;


                //--------------- Vsm Type Adding-------------------------
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                    // The AppSettings comparison is ordinal and case-sensitive, so only the exact
                    // value "OPTICAL" shows these five controls; a missing key gives null and
                    // takes the else branch.
                    toolStripModeCal.Visible = true;
                    btn_cal_selection.Visible = true;
                    btn_Opr_selection.Visible = true;
                    btn_test_command.Visible = true;
                    btn_stat.Visible = true;
                }
                else
                {
                    toolStripModeCal.Visible = false;
                    btn_cal_selection.Visible = false;
                    btn_Opr_selection.Visible = false;
                    btn_test_command.Visible = false;
                    btn_stat.Visible = false;
                }

                /*Setting for Lead ON/OFF Status*/
                string getLeadStatusSlot = ConfigurationManager.AppSettings["LeadStatusSlot"];
                // A missing key makes Convert.ToInt32 return 0, while a non-numeric value throws
                // FormatException, which jumps to the catch and leaves the two toolstrip texts
                // below unchanged.
                slotLeadStatus = Convert.ToInt32(getLeadStatusSlot);
                int valueSetBit = 1;
                // The one-based slot number is turned into a zero-based bit index and passed as
                // both bounds, so a LeadStatusSlot of 3 calls setBitValues(0, 1, 2, 2).
                setLeadSlot = (UInt16)m_bvc.setBitValues(setLeadSlot, valueSetBit, slotLeadStatus - 1, slotLeadStatus - 1);

                toolStripLoggingStatus.Text = "";
                toolStripLoggingOpen.Text = "";

            }
            catch (Exception exception1)
            {
                Console.WriteLine(exception1.Message);
            }
        }
        /// <summary>
        /// Converts two gain register values into multiplicative scalers and hands both to
        /// PTRCalculation together. The formula is 1 + (gain - 176) / 256, so 176 gives 1.0, 432
        /// gives 2.0 and 48 gives 0.5.
        /// </summary>
        public void Calculate_PartToPartScalar(int Blue_gain, int IR_gain)
        {
            double blue_partScaler = 1;
            double ir_partScaler = 1;
            try
            {
                // A gain of 0 is treated as "not given" and leaves that scaler at 1, so one
                // channel can be set without changing the other.
                if (Blue_gain != 0)
                {
                    blue_partScaler = (double)(1 + ((Blue_gain - 176.00) / 256.00));
                }
                if (IR_gain != 0)
                {
                    ir_partScaler = (double)(1 + ((IR_gain - 176.00) / 256.00));
                }
                // Both scalers are always passed, including any that stayed at the default 1; an
                // exception here is only printed.
                PTRCalculation.SetPartToPartScalerValue(blue_partScaler, ir_partScaler);
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Exception in Calculate_PartToPartScalar API = " + Ex);
            }
        }

        #region Constructor/Destructor
        /// <summary>
        /// Runs only when a bool argument is passed explicitly. It records the data-handler-only
        /// flag and skips all of the configuration work done by the parameterless constructor.
        /// </summary>
        public TemplateViewClass(bool datahandleronly = false)
        {
            try
            {
                InitializeComponent();
                m_datahandleronly = datahandleronly;
            }
            catch (Exception exception1)
            {
                Console.WriteLine(exception1.Message);
            }
        }

        ~TemplateViewClass()
        {
            // A view whose window was never made (one the host built and never showed) has nothing to stop or
            // close, and its controls cannot be reached from this thread. At exit a shown view is left as well: its
            // close hides it through the host, which under Mono waits on this thread for the stopped UI thread.
            if (!IsHandleCreated || Environment.HasShutdownStarted)
                return;
            InvokeStop();
            OnClosing();
        }
        #endregion

        /// <summary>
        /// Polls every 100 ms while PowerCalculationThreadActive is true. Each pass first handles a
        /// pending sample update, then pushes finished results to the Statistics window, then
        /// redraws. Any exception ends the loop and the thread, but PowerCalculationThreadInstance
        /// keeps its value, so Start will not create a new thread until Stop has cleared the field.
        /// </summary>
        public void PowerCalculationThread()
        {
            try
            {
                while (PowerCalculationThreadActive)
                {
                    // nSampleUpdate is a handshake with the driver. It is cleared only after the
                    // SD results are stored and writeBuff is raised, so the next update is not
                    // picked up until this one is fully handled.
                    if (m_driverclass.nSampleUpdate)
                    {
                        // Stats is fetched lazily at each use point because any of the three
                        // methods that touch it may run first.
                        if (Stats == null)
                        {
                            Stats = Statistics.Instance;
                        }
                        // The twelve-slot calculation, which includes the math-operation stats, is
                        // used only when the ADPD CL window is open and its current tab is exactly
                        // "MultiSlot View". Every other case uses only the four A–D stat objects.
                        if (m_driverclass.is_adpdclopen && uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
                        {
                            // The stat objects are passed by ref, so calculateSDMultiSlot can
                            // replace the instances held on the transfer object as well as fill
                            // them.
                            Stats.sc = calculateSDMultiSlot(ref uarttransferclass.sc_A, ref uarttransferclass.sc_B, ref uarttransferclass.sc_C, ref uarttransferclass.sc_D, ref uarttransferclass.sc_E, ref uarttransferclass.sc_F, ref uarttransferclass.sc_G, ref uarttransferclass.sc_H, ref uarttransferclass.sc_I,
                                                ref uarttransferclass.sc_J, ref uarttransferclass.sc_K, ref uarttransferclass.sc_L, ref uarttransferclass.sc_MathOp);
                        }
                        else
                        {
                            Stats.sc = calculateSD(ref uarttransferclass.sc_A, ref uarttransferclass.sc_B, ref uarttransferclass.sc_C, ref uarttransferclass.sc_D);
                        }
                        m_driverclass.writeBuff = true;
                        m_driverclass.nSampleUpdate = false;
                    }
                    // SDCalculated is cleared even while paused, so results produced during a
                    // pause are dropped rather than shown later.
                    if (SDCalculated)
                    {
                        // boolSDCalculated is raised on the transfer object before the pause
                        // check, so it is set whether or not the window is updated.
                        uarttransferclass.boolSDCalculated = true;
                        if (!m_Pause)
                        {
                            if (Stats == null)
                            {
                                Stats = Statistics.Instance;
                            }
                            if (m_driverclass.is_adpdclopen && uarttransferclass.m_AdpdClCurrentTabName == "MultiSlot View")
                            {
                                // Must match the slot set used by the calculation above; the same
                                // tab and open-window test picks the multi-slot setter.
                                Stats.setStatisticsDataMultiSlot(uarttransferclass.sc_A, uarttransferclass.sc_B, uarttransferclass.sc_C, uarttransferclass.sc_D, uarttransferclass.sc_E,
                                                    uarttransferclass.sc_F, uarttransferclass.sc_G, uarttransferclass.sc_H, uarttransferclass.sc_I, uarttransferclass.sc_J,
                                                    uarttransferclass.sc_K, uarttransferclass.sc_L, uarttransferclass.sc_MathOp);
                            }
                            else
                            {
                                Stats.setStatisticsData(uarttransferclass.sc_A, uarttransferclass.sc_B, uarttransferclass.sc_C, uarttransferclass.sc_D);
                            }
                        }
                        SDCalculated = false;
                    }
                    // Called on every pass, whether or not new data arrived, so the redraw rate
                    // follows the 100 ms sleep.
                    GraphRedraw();
                    Thread.Sleep(100);
                }
            }
            catch (Exception exception1)
            {
                Console.WriteLine("**** Exception occurred in PowerCalculationThread ****" + exception1.Message);
            }
        }
        /// <summary>
        /// Creates and starts the worker only when no thread object exists, so repeated calls do
        /// not start a second loop.
        /// </summary>
        protected void PowerCalculationThreadStart()
        {
            try
            {
                if (PowerCalculationThreadInstance == null)
                {
                    PowerCalculationThreadInstance = new Thread(() => PowerCalculationThread());
                    PowerCalculationThreadInstance.Priority = ThreadPriority.Normal;
                    PowerCalculationThreadInstance.Name = "PowerCalculationThreadInstance";
                    // The flag is set before Start; otherwise the loop's while test could see
                    // false and the thread would exit at once.
                    PowerCalculationThreadActive = true;
                    // As a background thread it does not keep the process alive at exit.
                    PowerCalculationThreadInstance.IsBackground = true;
                    PowerCalculationThreadInstance.Start();
                }
            }
            catch (Exception exception1)
            {
                Console.WriteLine(exception1.Message);
            }
        }

        /// <summary>
        /// Does nothing unless the loop flag is still true, so a second call is harmless. Clearing
        /// the flag first lets the worker finish its current pass, up to about 100 ms of sleep plus
        /// the work, before the join.
        /// </summary>
        protected void PowerCalculationThreadStop()
        {
            try
            {
                int TimeoutMS = m_ThreadKillTimeoutMS;
                if (PowerCalculationThreadActive)
                {
                    PowerCalculationThreadActive = false;

                    if (Stats == null)
                    {
                        Stats = Statistics.Instance;
                    }
                    if (m_sweep == null)
                    {
                        m_sweep = SweepMeasurement.Instance;
                    }

                    // When the Statistics window is open, the Run button is clicked once if its
                    // back colour equals enabledClr. Then the update flags are cleared and the
                    // sample-window, grab and sweep-layout controls are re-enabled, so those
                    // controls are usable after acquisition stops.
                    if (Stats.IsWindowOpen)
                    {
                        if (Stats.btn_Run.BackColor == enabledClr)
                        {
                            Stats.btn_Run_Click(null, null);
                        }
                        uarttransferclass.sboolUpdateStats = false;
                        if (uarttransferclass.c_update)
                            uarttransferclass.c_update = false;
                        Stats.btn_Run.Enabled = true;
                        Stats.btn_Update.Enabled = true;
                        Stats.nudSampleWindow.Enabled = true;
                        m_sweep.nudGrab.Enabled = true;

                        // Both null and open checks are needed, because the sweep window may never
                        // have been created or may already be closed.
                        if (Stats.m_sweep != null)
                            if (Stats.m_sweep.IsWindowOpen)
                                Stats.m_sweep.gb_sweepwindow_layout.Enabled = true;
                    }

                    try
                    {
                        // Waits m_ThreadKillTimeoutMS (1000 ms). On timeout the attempt is logged,
                        // the thread is aborted and then joined without a limit.
                        if (PowerCalculationThreadInstance.Join(TimeoutMS) == false)
                        {
                            ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "Power Thread.Join(TO) == false");
                            PowerCalculationThreadInstance.Abort();
                            PowerCalculationThreadInstance.Join();
                        }
                        // Clearing the field lets a later PowerCalculationThreadStart create a
                        // fresh thread. It is skipped if the join or abort throws, which leaves
                        // the old reference in place.
                        PowerCalculationThreadInstance = null;
                    }
                    catch (Exception ex)
                    {
                        ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                    }
                }
            }
            catch (Exception exception1)
            {
                Console.WriteLine("**** Exception occurred in PowerCalculationThreadStop ****" + exception1.Message);
            }
        }
        #endregion



        #region Local functions
        #region Local functions
        /// <summary>
        /// Returns the result of OnReset. If OnReset throws, the message is printed and true is
        /// returned, because bRetVal keeps its initial value.
        /// </summary>
        protected bool InvokeReset()
        {
            bool bRetVal = true;
            try
            {
                bRetVal = OnReset();
            }
            catch (Exception exception1)
            {
                Console.WriteLine(exception1.Message);
            }
            return bRetVal;
        }
        #endregion

        /// <summary>
        /// Axis titles and tab names used as labels. m_CurrentTabName starts on "Time View".
        /// </summary>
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



        public IntStatusData intStatusData = new IntStatusData();
        public ADPDCLData adpdclData = new ADPDCLData();
        #region SumXY
        /// <summary>
        /// One stats accumulator per slot (twelve) plus one for the math operation, matching the
        /// twelve-slot layout used by the multi-slot path.
        /// </summary>
        private StatsClass sc_1 = new StatsClass();
        private StatsClass sc_2 = new StatsClass();
        private StatsClass sc_3 = new StatsClass();
        private StatsClass sc_4 = new StatsClass();

        private StatsClass sc_5 = new StatsClass();
        private StatsClass sc_6 = new StatsClass();
        private StatsClass sc_7 = new StatsClass();
        private StatsClass sc_8 = new StatsClass();

        private StatsClass sc_9 = new StatsClass();
        private StatsClass sc_10 = new StatsClass();
        private StatsClass sc_11 = new StatsClass();
        private StatsClass sc_12 = new StatsClass();
        private StatsClass sc_MathOperation = new StatsClass();
        #endregion
        public double source3 = 0;
        public bool is_convertA = true;
        public bool is_convertB = true;
        public bool is_convertOpr = true;
        public bool isUVEnabledOpMode = false;
        public int Led_selectB = 0;
        public int Led_selectA = 0;
        /// <summary>
        /// Protected, so subclasses share the same offset value.
        /// </summary>
        protected int sampleQOffset = 5; // Dropped Samples Offset
        protected bool exporttoclipboard = false;
        protected bool export_Clip_Opr = false;
        protected string datatoexport = "";
        protected bool exporttoclipboard_FFT = false;
        protected string datatoexport_FFT = "";

        protected bool OprSelect = false; //Graph View for Operational Mode


        /// <summary>
        /// Option tables for graph settings; the colour arrays hold System.Drawing colour names as
        /// strings.
        /// </summary>
        private int[] Graphxy_CountList = { 25, 50, 100, 200, 300, 400, 500, 1000, 10000, 100000 };
        private int[] GraphIt_CountList = { 25, 50, 100, 200, 300, 400, 500, 1000, 10000, 100000 };
        private string[] Graph_ColorList = { "Black", "Blue", "Green", "Magenta", "Pink", "Orange", "Red", "Tomato", "Violet" };
        private string[] Graph_BgColorList = { "Aqua", "LightGray", "LightCoral", "LightSeaGreen", "LightSkyBlue", "LightSlateGray", "LightSteelBlue", "LightYellow", "Olive" };
        private string[] GraphNames = { "Intensity", "X Ratio", "Y Ratio", "dI/dt" };
        private string[] YAxisNames = { "I Value", "X Value", "Y Value", "dI Value" };
        private string[] GraphModes = { "Basic", "Advanced" };

        protected bool y2axis = false;
        protected bool y2axisPPG = false;
        protected int XAxisScale = 0;
        protected int YAxisScale = 1;
        protected int RollingBufferSize = 300;
        protected double HIGHER_CUTOFF = 4;


        public List<double> FFT_ListA_Ch1 = new List<double>();
        public List<double> FFT_ListA_Ch2 = new List<double>();
        public List<double> FFT_ListA_Ch3 = new List<double>();
        public List<double> FFT_ListA_Ch4 = new List<double>();
        public List<double> FFT_ListB_Ch1 = new List<double>();
        public List<double> FFT_ListB_Ch2 = new List<double>();
        public List<double> FFT_ListB_Ch3 = new List<double>();
        public List<double> FFT_ListB_Ch4 = new List<double>();
        public List<double> FFT_ListA_Sum = new List<double>();
        public List<double> FFT_ListB_Sum = new List<double>();


        public bool is_ch1_Achecked = false;
        public bool is_ch2_Achecked = false;
        public bool is_ch3_Achecked = false;
        public bool is_ch4_Achecked = false;
        public bool is_chSum_Achecked = false;

        public bool is_ch1_Bchecked = false;
        public bool is_ch2_Bchecked = false;
        public bool is_ch3_Bchecked = false;
        public bool is_ch4_Bchecked = false;
        public bool is_chSum_Bchecked = false;

        public bool is_formclosed = false;

        private bool IsConfigFileAvailable = false;
        private bool IsCloudConfigFileAvailable = false;
        private bool IsSlotSet = false;
        private bool IsChannelSet = false;
        private bool IsTabViewAvailable = false;
        private bool IsWriteDone = false;
        private string[] cloudConfigList = new string[] { };
        // Calibration Enable Flag
        protected bool m_AllowCalibration = false;
        /// <summary>
        /// Read from AppSettings when each instance is created, because field initializers run
        /// before the constructor body. It is null when the key is absent.
        /// </summary>
        public string log_register_dump = ConfigurationManager.AppSettings["LOG_REGISTER_DUMP"];

        public bool is_SecondsClickedA = false;
        public bool is_SecondsClickedB = false;
        public bool is_SecondsClickedMultislot = false;

        /// <summary>
        /// Private handshake flag. PowerCalculationThread consumes it and clears it after each push
        /// to the Statistics window.
        /// </summary>
        private bool SDCalculated = false;
        public bool isLogEnabled = false;

        public bool isLeadON = false;
        private bool isInterruptRaised = false;

        public int maxElementsForSNR = 200;

        /// <summary>
        /// Upper bound on the graceful join in PowerCalculationThreadStop before the thread is
        /// aborted.
        /// </summary>
        private readonly int m_ThreadKillTimeoutMS = 1000;

        public int samplesize = 0;
        public int samplesizeA = 0;
        public int samplesizeB = 0;
        private readonly long[] minRaw = new long[8];
        #region cq
        /// <summary>
        /// ConcurrentQueue lets one thread enqueue samples while another dequeues them for plotting
        /// without an extra lock.
        /// </summary>
        public ConcurrentQueue<double> cqSumA = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqX1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqX2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqY1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqY2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqSumB = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqX3 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqX4 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqY3 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqY4 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqMath = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqMath_calibrated = new ConcurrentQueue<double>();

        /// <summary>
        /// Twelve groups A to L, each with the same six queues (D1, S1, D2, S2, L1, L2), one group
        /// per slot, in line with MAX_SLOT.
        /// </summary>
        public ConcurrentQueue<double> cqA_D1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqA_S1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqA_D2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqA_S2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqA_L1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqA_L2 = new ConcurrentQueue<double>();

        public ConcurrentQueue<double> cqB_D1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqB_S1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqB_D2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqB_S2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqB_L1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqB_L2 = new ConcurrentQueue<double>();

        public ConcurrentQueue<double> cqC_D1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqC_S1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqC_D2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqC_S2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqC_L1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqC_L2 = new ConcurrentQueue<double>();

        public ConcurrentQueue<double> cqD_D1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqD_S1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqD_D2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqD_S2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqD_L1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqD_L2 = new ConcurrentQueue<double>();

        public ConcurrentQueue<double> cqE_D1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqE_S1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqE_D2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqE_S2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqE_L1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqE_L2 = new ConcurrentQueue<double>();

        public ConcurrentQueue<double> cqF_D1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqF_S1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqF_D2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqF_S2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqF_L1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqF_L2 = new ConcurrentQueue<double>();

        public ConcurrentQueue<double> cqG_D1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqG_S1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqG_D2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqG_S2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqG_L1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqG_L2 = new ConcurrentQueue<double>();

        public ConcurrentQueue<double> cqH_D1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqH_S1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqH_D2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqH_S2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqH_L1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqH_L2 = new ConcurrentQueue<double>();

        public ConcurrentQueue<double> cqI_D1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqI_S1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqI_D2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqI_S2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqI_L1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqI_L2 = new ConcurrentQueue<double>();

        public ConcurrentQueue<double> cqJ_D1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqJ_S1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqJ_D2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqJ_S2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqJ_L1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqJ_L2 = new ConcurrentQueue<double>();

        public ConcurrentQueue<double> cqK_D1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqK_S1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqK_D2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqK_S2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqK_L1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqK_L2 = new ConcurrentQueue<double>();

        public ConcurrentQueue<double> cqL_D1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqL_S1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqL_D2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqL_S2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqL_L1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqL_L2 = new ConcurrentQueue<double>();
        #endregion
        List<double> listDI = new List<double>();

        public string statsRawData = "";

        public string statsRawX1 = "";
        public string statsRawX2 = "";
        public string statsRawY1 = "";
        public string statsRawY2 = "";
        public string statsRawX3 = "";
        public string statsRawX4 = "";
        public string statsRawY3 = "";
        public string statsRawY4 = "";

        public string current_mode = "";
        public string current_modeA = "";
        public string current_modeB = "";

        public string stasMathOperation = "";

        public string OffsetSlotA = "Slot A";
        public string OffsetSlotB = "Slot B";
        public string OffsetBothSlot = "Slot A & B";


        /// <summary>
        /// PowerCalculationThreadStop compares the Run button's back colour with this value to
        /// decide whether to click it.
        /// </summary>
        Color enabledClr = Color.LightSkyBlue;

        Color disabledClr = Color.White;

        public string statON = "ON";
        public string statOFF = "OFF";
        Color colorON = Color.LightGreen;
        Color colorOFF = Color.Tomato;

        readonly Analog.DriverClasses.DriverClass m_driver = DriverClass.Instance;

        M2M2CommandSerializer GenerateM2M2Commands = M2M2CommandSerializer.Instance;

        /// <summary>
        /// Row 0 holds common-year month lengths and row 1 leap-year ones, indexed by [leap ? 1 :
        /// 0, month - 1]; for example [1, 1] gives 29 for February in a leap year.
        /// </summary>
        protected int[,] DaysInMonth =
       {
		    { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 },
            { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 }
    };
        /// <summary>
        /// Indexed the same way as the rows of DaysInMonth: 0 for a common year and 1 for a leap
        /// year.
        /// </summary>
        protected int[] DaysInYear = { 365, 366 };

        protected ADPD_SAMPLE adpdSample = default(ADPD_SAMPLE);

        protected CHANNEL_SELECTION channelSelection = default(CHANNEL_SELECTION);

        private Dictionary<string, Color> ChannelColorProperty = new Dictionary<string, Color>();

        public DataPacketClass m_datapacket = new DataPacketClass();
        public DataPacketClass m_datapacket_CL = new DataPacketClass();
        public DataPacketClass m_datapacket_S = new DataPacketClass();
        public DataPacketClass m_datapacket_I = new DataPacketClass();

        /// <summary>
        /// Twelve, matching the A–L queue groups and the twelve slot stats objects.
        /// </summary>
        private int MAX_SLOT = 12;

        int SLOT_NUM = 12;

        #region Logging
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can touch controls
        /// directly, unlike PowerCalculationThread.
        /// </summary>
        System.Windows.Forms.Timer logTimer = new System.Windows.Forms.Timer();
        #endregion

        #endregion

        uint nLcmValue = 0;

        private uint highest_slot_num = 0;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

    }
}
