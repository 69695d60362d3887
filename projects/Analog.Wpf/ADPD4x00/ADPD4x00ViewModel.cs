/*
 * Holds the fields and constructor of a view model that streams and charts sensor data for twelve
 * slots, A to L, each with six channel kinds: D1, S1, D2, S2, L1 and L2. For each slot and channel
 * the class keeps a concurrent sample queue, a chart value collection, a checked state and a
 * statistics object, and these sit side by side in index order 0 to 11. The constructor links the
 * passed data handler to a new DataHandler, builds the chart collections and axis lists, and only
 * then initialises the graph and the math-operation graph. It then subscribes to Mediator messages
 * for the toolbar actions and registers callbacks on the shared high-level parameter object. Later
 * code that indexes the per-slot lists depends on this setup having run.
 */
using System;
using System.Windows;
using DataHandler;
using DataHandler.ADPD4x00;
using System.Windows.Media;
using Analog.CfgSupport;
using Analog.Register;
using Analog.DriverClasses;
using System.Windows.Threading;
using Analog.Generic;
using Analog.NetworkTransferClass;
using LiveCharts;
using System.Collections.Generic;
using DataHandler.Util;
using Analog.NetworkDataTransfer;
using System.IO;
using System.Collections.Concurrent;
using LiveCharts.Defaults;
using MaterialDesignThemes.Wpf;
using MVVM_Framework;
using LiveCharts.Geared;
using System.Windows.Forms;
using Newtonsoft.Json;
using ADPD4x00.Util;
using TemplateView.MathOperation;
using TemplateView.Statistics;
using LiveCharts.Wpf;
using Highlevel;

namespace ADPD4x00
{
    // ViewModel class
    public partial class ADPD4x00ViewModel : BaseViewModel
    {
        #region Constructor
        /// <summary>
        /// The path is built by plain string concatenation, so it relies on BaseDirectory ending in
        /// a directory separator, which it normally does. The result is the JSON test-case config
        /// under the application folder.
        /// </summary>
        string ADPDTestcaseConfigPath = AppDomain.CurrentDomain.BaseDirectory + @"IntegrationTestCaseConfig\adpd4x00_testcase_config.json";
        /// <summary>
        /// Holds a singleton, and the constructor assigns it again from the same Instance property,
        /// so both assignments refer to the same object.
        /// </summary>
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// These are process-wide singletons, so any state they hold is shared with every other
        /// view that uses them, not owned by this view model.
        /// </summary>
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        /// <summary>
        /// Uses the register set exposed by RegisterClass.ADPDRegInstance. It is protected, so
        /// other parts of the partial class or subclasses can reach it.
        /// </summary>
        protected RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        Highlevel.HighlevelParam m_highlevelParams = Highlevel.HighlevelParam.Instance;
        MathOperationViewModel mathOperationViewModel = MathOperationViewModel.Instance;

        //Object to store D1 ON status of slots - to check ON status of D sub slots
        public IntStatusData intStatusData = new IntStatusData();
        /// <summary>
        /// Starts empty and the constructor never fills it, so code that indexes it must add
        /// entries first.
        /// </summary>
        public List<SlotSelection> lstSlotSelect = new List<SlotSelection>();
        public double PPG_RollingBufferSize = 900;
        /// <summary>
        /// Plain bool flags with no locking. Code on a background thread that reads them must
        /// tolerate a stale value.
        /// </summary>
        private bool SDCalculated = false;
        private bool IsResettingDefaultSlots = false;
        public int maxElementsForSNR = 200;
        public bool nSampleUpdate = false;
        private double data_count = 0;
        private List<string> measured_odr = new List<string>();
        public int SnackBarShowTime = 3;
        /// <summary>
        /// Starts false and the constructor sets it to false again, so a new view model always
        /// begins with no successful reinitialisation recorded.
        /// </summary>
        private bool reinit_success = false;
        private bool is_dcb_present = false;
        /// <summary>
        /// Keyed by string. Code that adds an existing key with Add would throw, so writers should
        /// use the indexer when they update an entry.
        /// </summary>
        private Dictionary<string, int> dcb_status = new Dictionary<string, int>();
        /// <summary>
        /// There is one integer list per slot, A to L, twelve in all, and each starts empty.
        /// </summary>
        private List<int> list_SlotA = new List<int>();
        private List<int> list_SlotB = new List<int>();
        private List<int> list_SlotC = new List<int>();
        private List<int> list_SlotD = new List<int>();
        private List<int> list_SlotE = new List<int>();
        private List<int> list_SlotF = new List<int>();
        private List<int> list_SlotG = new List<int>();
        private List<int> list_SlotH = new List<int>();
        private List<int> list_SlotI = new List<int>();
        private List<int> list_SlotJ = new List<int>();
        private List<int> list_SlotK = new List<int>();
        private List<int> list_SlotL = new List<int>();
        /// <summary>
        /// Starts with slots D, E and F only. The list is mutable, so code that tracks sample-rate
        /// changes may add or remove slots.
        /// </summary>
        private List<SLOTX> SampleRateChangedSlotCollection = new List<SLOTX>() { SLOTX.SLOTD, SLOTX.SLOTE, SLOTX.SLOTF };
        /// <summary>
        /// Stays empty until the constructor adds twelve collections in slot order. After that,
        /// index 0 is slot A and index 11 is slot L, and the same holds for the S1, D2, S2, L1 and
        /// L2 lists.
        /// </summary>
        private List<ChartValues<DataPlotModel>> lst_ChartValuesX_D1 = new List<ChartValues<DataPlotModel>>();
        private List<ChartValues<DataPlotModel>> lst_ChartValuesX_D2 = new List<ChartValues<DataPlotModel>>();
        private List<ChartValues<DataPlotModel>> lst_ChartValuesX_S1 = new List<ChartValues<DataPlotModel>>();
        /// <summary>
        /// The constructor fills this with twelve empty inner lists, one per slot index, so
        /// lst_plotValues_S1[i] is safe for i from 0 to 11.
        /// </summary>
        private List<List<DataPlotModel>> lst_plotValues_S1 = new List<List<DataPlotModel>>();
        /// <summary>
        /// There are twelve statistics objects, sc_1 to sc_12, plus a separate one for
        /// math-operation data. Their numbering starts at 1, while the slot lists start at index 0.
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
        /// <summary>
        /// There are 72 queues, twelve slots times six channels, plus one for math results.
        /// ConcurrentQueue lets a receiving thread enqueue while another thread dequeues, without
        /// an explicit lock.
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
        /// <summary>
        /// Keeps math-expression samples apart from the per-slot queues, so clearing slot data
        /// leaves it untouched.
        /// </summary>
        public ConcurrentQueue<double> cqMath_ADPDCL = new ConcurrentQueue<double>();
        /// <summary>
        /// The S2, L1 and L2 chart lists follow the same slot order, 0 for A through 11 for L, once
        /// the constructor has filled them.
        /// </summary>
        private List<ChartValues<DataPlotModel>> lst_ChartValuesX_S2 = new List<ChartValues<DataPlotModel>>();
        private List<ChartValues<DataPlotModel>> lst_ChartValuesX_L1 = new List<ChartValues<DataPlotModel>>();
        private List<ChartValues<DataPlotModel>> lst_ChartValuesX_L2 = new List<ChartValues<DataPlotModel>>();
        /// <summary>
        /// Only three of the backing fields for the axis minimum and maximum are declared here,
        /// with defaults of 0 and 3. The constructor reads twelve AxisMin_n and AxisMax_n
        /// properties.
        /// </summary>
        private double _axisMin_0 = 0;
        private double _axisMin_1 = 0;
        private double _axisMin_2 = 0;
        /// <summary>
        /// This holds double values, so each Add copies the current property value. Changing
        /// AxisMin_n later does not update this list unless the code writes to it again.
        /// </summary>
        private List<double> lst_AxisMin = new List<double>();
        private double _axisMax_0 = 3;
        private double _axisMax_1 = 3;
        private double _axisMax_2 = 3;
        private List<double> lst_AxisMax = new List<double>();
        /// <summary>
        /// The saturation button starts hidden and saturation starts off, while the saturation
        /// control itself starts enabled.
        /// </summary>
        private bool _saturation_Enabled = false;
        private Visibility _is_saturationBtn_Visible = Visibility.Hidden;
        private bool _enable_SaturationCtrl = true;
        /// <summary>
        /// Starts in the idle state: Play is enabled, while Stop and Pause are disabled until
        /// streaming begins.
        /// </summary>
        private bool _IsBtnPlayEnabled = true;
        private bool _IsBtnStopEnabled = false;
        private bool _IsBtnPauseEnabled = false;
        /// <summary>
        /// Starts empty, and the constructor sets the pause tooltip text as its last step.
        /// </summary>
        private string _PauseToolTip = "";
        private bool _isPauseClicked = false;
        private bool _isLoggingON = false;
        private bool _IsUDPON = false;
        /// <summary>
        /// The defaults are a 500-sample window, a 3-second window and x-axis selection 0. Which
        /// window applies depends on the x-axis mode chosen at construction.
        /// </summary>
        private int _SampleCount = 500;
        private int _SecondsCount = 3;
        private int _XAxisSelection = 0;
        private bool _XAxisEnabled = true;
        /// <summary>
        /// Public flag with no synchronisation. Callers set it to mark that an action came from the
        /// UDP control path.
        /// </summary>
        public bool isUDPCtrlCall = false;
        public string NotAllowedPopupMessage = string.Empty;
        /// <summary>
        /// Each array has twelve entries, one per slot, and every entry starts as null. A nullable
        /// bool gives three states: unset, unchecked and checked.
        /// </summary>
        private bool?[] D1_IsChecked = new bool?[12];
        private bool?[] S1_IsChecked = new bool?[12];
        private bool?[] L1_IsChecked = new bool?[12];
        private bool?[] D2_IsChecked = new bool?[12];
        private bool?[] S2_IsChecked = new bool?[12];
        private bool?[] L2_IsChecked = new bool?[12];
        private double removeChartValue = 0;
        /// <summary>
        /// A dedicated lock object for statistics work. Any code that updates the statistics
        /// objects from more than one thread should lock on this same instance.
        /// </summary>
        private readonly object stat_lock = new object();
        private bool _IsSnackBarActive = false;
        private string _SnackBarContent = "";
        private string _SnackBarActionContent = "";
        /// <summary>
        /// A DispatcherTimer ticks on the dispatcher of the thread that creates it, so building
        /// this view model on the UI thread keeps its ticks on the UI thread.
        /// </summary>
        private DispatcherTimer statusUpdateTimer = new DispatcherTimer();
        private bool skipResetMathPlotDataParams = false;
        /// <summary>
        /// There are four colours. An index of 4 or more into this list would throw, so callers
        /// need to keep within 0 to 3 or wrap the index.
        /// </summary>
        private List<SolidColorBrush> LineColor_D1 = new List<SolidColorBrush>() { Brushes.Green, Brushes.Brown, Brushes.Red, Brushes.Blue };
        private AxesCollection _xAxisMathOperation = new AxesCollection();
        private Random random = new Random();
        /// <summary>
        /// The math-expression plot keeps its own buffer length of 500, separate from the slot
        /// sample count and from PPG_RollingBufferSize.
        /// </summary>
        private int rollingBufferSize_MathExpr = 500;
        /// <summary>
        /// These start at 0 and hold the current and previous math-operation timestamps, so the
        /// code can compare consecutive samples.
        /// </summary>
        private double currentTimeStampMathOperation = 0;
        private double prevTimeStampMathOperation = 0;
        /// <summary>
        /// Sized 12 by 6, matching the twelve slots and the six channel queues per slot. Every cell
        /// starts at 0.0.
        /// </summary>
        public double[,] MemoryBuffer = new double[12, 6];
        private readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        /// <summary>
        /// Set to 12, the same as the number of chart collections and checked-state entries per
        /// channel.
        /// </summary>
        private int slotCount = 12;
        private int numberOfSamples = 1;
        /// <summary>
        /// Starts null. Code that reads CombinedPkt before it is assigned must check for null.
        /// </summary>
        private byte[] CombinedPkt = null;
        /// <summary>
        /// Both start at 0, so before any data arrives the highest slot reads as 0 and the highest
        /// timestamp as 0.0.
        /// </summary>
        public int higherdataSlot = 0;
        public double higherTimeStamp = 0;

        /// <summary>
        /// Wires the data pipeline, builds all per-slot chart storage, initialises the graphs, and
        /// then subscribes to UI and high-level events. The passed handler must not be null,
        /// because its members are used right away. Subscriptions come last, so no Mediator message
        /// reaches the view model before its collections exist.
        /// </summary>
        public ADPD4x00ViewModel(ADPD4x00DataHandler _adpd4x00DataHandler_inst)
        {
            //Data Handler Instance
            uarttransferclass = M2M2UARTTransferClass.Instance;
            // Stores the handler first, because the next line assigns the parser through this
            // field.
            adpd4x00DataHandler_Inst = _adpd4x00DataHandler_inst;
            // The delegate is assigned, not added, so the handler's previous
            // CommandRequestParserAPI is replaced. If several view models are built, the last one
            // built receives parsed command requests.
            adpd4x00DataHandler_Inst.CommandRequestParserAPI = CommandRequestParser; //Parser initialize

            // Each view model gets its own DataHandler, and its graph callback is
            // UpdateGraphView1. That callback may run before the constructor finishes if data
            // arrives early, while the chart lists are still being filled.
            datahandler_Inst = new DataHandler();
            datahandler_Inst.UpdateGraphView_CallBack = UpdateGraphView1;
                
            // Gives the new DataHandler the same handler instance that received the parser
            // callback, so parsing and graph updates share one source.
            datahandler_Inst.Set_ADPD4x00DataHandlerInst(adpd4x00DataHandler_Inst);

            // Both task flags start false, so the statistics and ODR tasks are seen as not running
            // until something starts them.
            IsCalculateStatisticsTaskAlive = false;
            IsCalculateODR_TaskAlive       = false;

            //Create Data Pattern Instance
            dataPatternInst = new DataPatternClass();

            //Reinitialization control - false by default at the time of loading
            reinit_success = false;

            //Default slot selection check box
            isSetDefaultSlotEnabled = GetDefaultSlotSelectionStaus();
            // The time-axis status is read and XAxisUpdate is applied here, before any chart
            // collection or axis list is filled. At this point lst_ChartValuesX_* and
            // lst_AxisMin/Max are still empty.
            isTimeAxisEnabled = GetTimeAxisEnabledStaus();
            // Cleared again here, so no leftover not-allowed message can show on a new instance.
            NotAllowedPopupMessage = string.Empty;
            XAxisUpdate(isTimeAxisEnabled);

            //Create list to initialize graph control at the time of loading
            for (int i = 0; i < 12; i++)
            {
                // Adds exactly one list per slot, twelve in all, with indices 0 to 11 matching
                // slots A to L.
                lst_plotValues_S1.Add(new List<DataPlotModel>());
            }

            //Chart collection for D1
            // Earlier used single chart value. To enable page navigation - need to redraw the graph just like a new graph
            // Now added new chart collection - to read last value - instead of restoring chart
            ChartValues_D1_A = new ChartValues<DataPlotModel>();
            // The chart collections are created as new empty objects. Bindings to these properties
            // see the new instances only if the setters raise change notification.
            ChartValues_D1_B = new ChartValues<DataPlotModel>();
            ChartValues_D1_C = new ChartValues<DataPlotModel>();
            ChartValues_D1_D = new ChartValues<DataPlotModel>();
            ChartValues_D1_E = new ChartValues<DataPlotModel>();
            ChartValues_D1_F = new ChartValues<DataPlotModel>();
            ChartValues_D1_G = new ChartValues<DataPlotModel>();
            ChartValues_D1_H = new ChartValues<DataPlotModel>();
            ChartValues_D1_I = new ChartValues<DataPlotModel>();
            ChartValues_D1_J = new ChartValues<DataPlotModel>();
            ChartValues_D1_K = new ChartValues<DataPlotModel>();
            ChartValues_D1_L = new ChartValues<DataPlotModel>();
            // The order of Add fixes the index mapping: A at 0, B at 1 and so on. For example,
            // index 3 refers to slot D. Reordering these lines would move data onto the wrong
            // slot's series.
            lst_ChartValuesX_D1.Add(ChartValues_D1_A);
            lst_ChartValuesX_D1.Add(ChartValues_D1_B);
            lst_ChartValuesX_D1.Add(ChartValues_D1_C);
            lst_ChartValuesX_D1.Add(ChartValues_D1_D);
            lst_ChartValuesX_D1.Add(ChartValues_D1_E);
            lst_ChartValuesX_D1.Add(ChartValues_D1_F);
            lst_ChartValuesX_D1.Add(ChartValues_D1_G);
            lst_ChartValuesX_D1.Add(ChartValues_D1_H);
            lst_ChartValuesX_D1.Add(ChartValues_D1_I);
            lst_ChartValuesX_D1.Add(ChartValues_D1_J);
            lst_ChartValuesX_D1.Add(ChartValues_D1_K);
            lst_ChartValuesX_D1.Add(ChartValues_D1_L);

            //Chart collection for S1
            // Earlier used single chart value. To enable page navigation - need to redraw the graph just like a new graph
            // Now added new chart collection - to read last value - instead of restoring chart
            ChartValues_S1_A = new ChartValues<DataPlotModel>();
            ChartValues_S1_B = new ChartValues<DataPlotModel>();
            ChartValues_S1_C = new ChartValues<DataPlotModel>();
            ChartValues_S1_D = new ChartValues<DataPlotModel>();
            ChartValues_S1_E = new ChartValues<DataPlotModel>();
            ChartValues_S1_F = new ChartValues<DataPlotModel>();
            ChartValues_S1_G = new ChartValues<DataPlotModel>();
            ChartValues_S1_H = new ChartValues<DataPlotModel>();
            ChartValues_S1_I = new ChartValues<DataPlotModel>();
            ChartValues_S1_J = new ChartValues<DataPlotModel>();
            ChartValues_S1_K = new ChartValues<DataPlotModel>();
            ChartValues_S1_L = new ChartValues<DataPlotModel>();
            // Same order as D1, so index i means the same slot in both lists. Code that walks
            // several channel lists with one index relies on this.
            lst_ChartValuesX_S1.Add(ChartValues_S1_A);
            lst_ChartValuesX_S1.Add(ChartValues_S1_B);
            lst_ChartValuesX_S1.Add(ChartValues_S1_C);
            lst_ChartValuesX_S1.Add(ChartValues_S1_D);
            lst_ChartValuesX_S1.Add(ChartValues_S1_E);
            lst_ChartValuesX_S1.Add(ChartValues_S1_F);
            lst_ChartValuesX_S1.Add(ChartValues_S1_G);
            lst_ChartValuesX_S1.Add(ChartValues_S1_H);
            lst_ChartValuesX_S1.Add(ChartValues_S1_I);
            lst_ChartValuesX_S1.Add(ChartValues_S1_J);
            lst_ChartValuesX_S1.Add(ChartValues_S1_K);
            lst_ChartValuesX_S1.Add(ChartValues_S1_L);

            //Chart collection for L1
            // Earlier used single chart value. To enable page navigation - need to redraw the graph just like a new graph
            // Now added new chart collection - to read last value - instead of restoring chart
            ChartValues_L1_A = new ChartValues<DataPlotModel>();
            ChartValues_L1_B = new ChartValues<DataPlotModel>();
            ChartValues_L1_C = new ChartValues<DataPlotModel>();
            ChartValues_L1_D = new ChartValues<DataPlotModel>();
            ChartValues_L1_E = new ChartValues<DataPlotModel>();
            ChartValues_L1_F = new ChartValues<DataPlotModel>();
            ChartValues_L1_G = new ChartValues<DataPlotModel>();
            ChartValues_L1_H = new ChartValues<DataPlotModel>();
            ChartValues_L1_I = new ChartValues<DataPlotModel>();
            ChartValues_L1_J = new ChartValues<DataPlotModel>();
            ChartValues_L1_K = new ChartValues<DataPlotModel>();
            ChartValues_L1_L = new ChartValues<DataPlotModel>();
            // L1 also follows the A-to-L order. A mismatch with the other lists would pair one
            // slot's L1 data with another slot's series.
            lst_ChartValuesX_L1.Add(ChartValues_L1_A);
            lst_ChartValuesX_L1.Add(ChartValues_L1_B);
            lst_ChartValuesX_L1.Add(ChartValues_L1_C);
            lst_ChartValuesX_L1.Add(ChartValues_L1_D);
            lst_ChartValuesX_L1.Add(ChartValues_L1_E);
            lst_ChartValuesX_L1.Add(ChartValues_L1_F);
            lst_ChartValuesX_L1.Add(ChartValues_L1_G);
            lst_ChartValuesX_L1.Add(ChartValues_L1_H);
            lst_ChartValuesX_L1.Add(ChartValues_L1_I);
            lst_ChartValuesX_L1.Add(ChartValues_L1_J);
            lst_ChartValuesX_L1.Add(ChartValues_L1_K);
            lst_ChartValuesX_L1.Add(ChartValues_L1_L);

            //Chart collection for D2
            // Earlier used single chart value. To enable page navigation - need to redraw the graph just like a new graph
            // Now added new chart collection - to read last value - instead of restoring chart
            ChartValues_D2_A = new ChartValues<DataPlotModel>();
            ChartValues_D2_B = new ChartValues<DataPlotModel>();
            ChartValues_D2_C = new ChartValues<DataPlotModel>();
            ChartValues_D2_D = new ChartValues<DataPlotModel>();
            ChartValues_D2_E = new ChartValues<DataPlotModel>();
            ChartValues_D2_F = new ChartValues<DataPlotModel>();
            ChartValues_D2_G = new ChartValues<DataPlotModel>();
            ChartValues_D2_H = new ChartValues<DataPlotModel>();
            ChartValues_D2_I = new ChartValues<DataPlotModel>();
            ChartValues_D2_J = new ChartValues<DataPlotModel>();
            ChartValues_D2_K = new ChartValues<DataPlotModel>();
            ChartValues_D2_L = new ChartValues<DataPlotModel>();
            // D2 keeps the A-to-L order, matching D1, S1 and L1.
            lst_ChartValuesX_D2.Add(ChartValues_D2_A);
            lst_ChartValuesX_D2.Add(ChartValues_D2_B);
            lst_ChartValuesX_D2.Add(ChartValues_D2_C);
            lst_ChartValuesX_D2.Add(ChartValues_D2_D);
            lst_ChartValuesX_D2.Add(ChartValues_D2_E);
            lst_ChartValuesX_D2.Add(ChartValues_D2_F);
            lst_ChartValuesX_D2.Add(ChartValues_D2_G);
            lst_ChartValuesX_D2.Add(ChartValues_D2_H);
            lst_ChartValuesX_D2.Add(ChartValues_D2_I);
            lst_ChartValuesX_D2.Add(ChartValues_D2_J);
            lst_ChartValuesX_D2.Add(ChartValues_D2_K);
            lst_ChartValuesX_D2.Add(ChartValues_D2_L);


            //Chart collection for S2
            // Earlier used single chart value. To enable page navigation - need to redraw the graph just like a new graph
            // Now added new chart collection - to read last value - instead of restoring chart
            ChartValues_S2_A = new ChartValues<DataPlotModel>();
            ChartValues_S2_B = new ChartValues<DataPlotModel>();
            ChartValues_S2_C = new ChartValues<DataPlotModel>();
            ChartValues_S2_D = new ChartValues<DataPlotModel>();
            ChartValues_S2_E = new ChartValues<DataPlotModel>();
            ChartValues_S2_F = new ChartValues<DataPlotModel>();
            ChartValues_S2_G = new ChartValues<DataPlotModel>();
            ChartValues_S2_H = new ChartValues<DataPlotModel>();
            ChartValues_S2_I = new ChartValues<DataPlotModel>();
            ChartValues_S2_J = new ChartValues<DataPlotModel>();
            ChartValues_S2_K = new ChartValues<DataPlotModel>();
            ChartValues_S2_L = new ChartValues<DataPlotModel>();
            // S2 keeps the A-to-L order, matching the other channel lists.
            lst_ChartValuesX_S2.Add(ChartValues_S2_A);
            lst_ChartValuesX_S2.Add(ChartValues_S2_B);
            lst_ChartValuesX_S2.Add(ChartValues_S2_C);
            lst_ChartValuesX_S2.Add(ChartValues_S2_D);
            lst_ChartValuesX_S2.Add(ChartValues_S2_E);
            lst_ChartValuesX_S2.Add(ChartValues_S2_F);
            lst_ChartValuesX_S2.Add(ChartValues_S2_G);
            lst_ChartValuesX_S2.Add(ChartValues_S2_H);
            lst_ChartValuesX_S2.Add(ChartValues_S2_I);
            lst_ChartValuesX_S2.Add(ChartValues_S2_J);
            lst_ChartValuesX_S2.Add(ChartValues_S2_K);
            lst_ChartValuesX_S2.Add(ChartValues_S2_L);


            //Chart collection for L2
            // Earlier used single chart value. To enable page navigation - need to redraw the graph just like a new graph
            // Now added new chart collection - to read last value - instead of restoring chart
            ChartValues_L2_A = new ChartValues<DataPlotModel>();
            ChartValues_L2_B = new ChartValues<DataPlotModel>();
            ChartValues_L2_C = new ChartValues<DataPlotModel>();
            ChartValues_L2_D = new ChartValues<DataPlotModel>();
            ChartValues_L2_E = new ChartValues<DataPlotModel>();
            ChartValues_L2_F = new ChartValues<DataPlotModel>();
            ChartValues_L2_G = new ChartValues<DataPlotModel>();
            ChartValues_L2_H = new ChartValues<DataPlotModel>();
            ChartValues_L2_I = new ChartValues<DataPlotModel>();
            ChartValues_L2_J = new ChartValues<DataPlotModel>();
            ChartValues_L2_K = new ChartValues<DataPlotModel>();
            ChartValues_L2_L = new ChartValues<DataPlotModel>();
            // L2 completes the six channel lists, each holding twelve collections in the same slot
            // order.
            lst_ChartValuesX_L2.Add(ChartValues_L2_A);
            lst_ChartValuesX_L2.Add(ChartValues_L2_B);
            lst_ChartValuesX_L2.Add(ChartValues_L2_C);
            lst_ChartValuesX_L2.Add(ChartValues_L2_D);
            lst_ChartValuesX_L2.Add(ChartValues_L2_E);
            lst_ChartValuesX_L2.Add(ChartValues_L2_F);
            lst_ChartValuesX_L2.Add(ChartValues_L2_G);
            lst_ChartValuesX_L2.Add(ChartValues_L2_H);
            lst_ChartValuesX_L2.Add(ChartValues_L2_I);
            lst_ChartValuesX_L2.Add(ChartValues_L2_J);
            lst_ChartValuesX_L2.Add(ChartValues_L2_K);
            lst_ChartValuesX_L2.Add(ChartValues_L2_L);

            // Takes a snapshot of the twelve current axis minimums. Index n holds AxisMin_n, so
            // slot C (index 2) gets AxisMin_2, which starts at 0 by default.
            lst_AxisMin.Add(AxisMin_0);
            lst_AxisMin.Add(AxisMin_1);
            lst_AxisMin.Add(AxisMin_2);
            lst_AxisMin.Add(AxisMin_3);
            lst_AxisMin.Add(AxisMin_4);
            lst_AxisMin.Add(AxisMin_5);
            lst_AxisMin.Add(AxisMin_6);
            lst_AxisMin.Add(AxisMin_7);
            lst_AxisMin.Add(AxisMin_8);
            lst_AxisMin.Add(AxisMin_9);
            lst_AxisMin.Add(AxisMin_10);
            lst_AxisMin.Add(AxisMin_11);

            // Takes a snapshot of the twelve axis maximums. With the defaults, AxisMax_0 to
            // AxisMax_2 start at 3, so entries 0 to 2 begin as 3.
            lst_AxisMax.Add(AxisMax_0);
            lst_AxisMax.Add(AxisMax_1);
            lst_AxisMax.Add(AxisMax_2);
            lst_AxisMax.Add(AxisMax_3);
            lst_AxisMax.Add(AxisMax_4);
            lst_AxisMax.Add(AxisMax_5);
            lst_AxisMax.Add(AxisMax_6);
            lst_AxisMax.Add(AxisMax_7);
            lst_AxisMax.Add(AxisMax_8);
            lst_AxisMax.Add(AxisMax_9);
            lst_AxisMax.Add(AxisMax_10);
            lst_AxisMax.Add(AxisMax_11);
            // Runs only after every chart collection and both axis lists are filled, because graph
            // setup can read them by slot index.
            InitGraphControl(); //Initialize graph control

            // Resets the shared math-operation singleton, which also clears math state seen by any
            // other view that uses the same instance, and only then builds this view's math graph.
            mathOperationViewModel.ResetMathOperation();
            InitMathOperationGraph();

            // Mediator subscriptions are keyed by plain strings, so the publisher's strings must
            // match these exactly. A typo on either side fails silently, and no handler runs.
            Mediator.Subscribe("OnADPD_PlayClicked", OnClickStart);
            Mediator.Subscribe("OnADPD_StopClicked", OnClickStop);
            Mediator.Subscribe("OnADPD_PauseClicked", OnClickPause);
            Mediator.Subscribe("OnADPD_ConfigClicked", OnClickConfig);
            Mediator.Subscribe("OnADPD_DefaultConfigClicked", OnClickDefaultConfig);
            Mediator.Subscribe("OnADPD_LogClicked", OnClickLog);
            Mediator.Subscribe("OnADPD_UDPClicked", OnClickUDP);
            Mediator.Subscribe("OnADPD_StatisticsClicked", OnClickStatistics);
            Mediator.Subscribe("OnADPD_MathOperationClicked", OnClickMathOperation);
            // Math plotting, window collapse and expression changes each have their own message,
            // so those actions can be handled apart from the math-operation toggle.
            Mediator.Subscribe("OnADPD_MathOperationPlottingClicked", OnClickPlotMathData);
            Mediator.Subscribe("OnADPD_MathOperationWindowCollapsed", OnMathOperationWindowCloseClicked);
            Mediator.Subscribe("MathOperationExpressionsChanged", OnMathOperationExpressionChanged);

            //Subscribe to high class callback
            m_highlevelParams.OnConfigModifiedCallback = UpdateADPD4x00Settings;
            // Both callbacks are assigned, not added, on a singleton, so constructing another view
            // model replaces them. Only the most recently built instance receives config-modified
            // and graph-selection updates.
            m_highlevelParams.UpdateGraphSelectionCallback = UpdateMSGraphSelection;

            // Sets the initial pause tooltip to match the idle state, where Pause starts disabled.
            PauseToolTip = "Pause Stream";
        }
        #endregion
    }
}
