/*
 * Holds the state behind the SwO2 monitoring screen: per-slot and per-channel chart collections,
 * vital-sign values shown as text, ADXL motion chart data, and the settings callbacks that let
 * other screens push changes into this view model. The constructor builds empty series
 * collections, picks the default or alternate slot layout from the board's BOM_ID, sets axis
 * labels, reads the rolling buffer size from the app configuration, and stores its own update
 * methods into the shared SettingModel singleton. It then calls Get_SlotSelectionStatus, which
 * turns the slot names of the "Usecase 7" entry into SlotType lists for the USB and BLE layouts.
 * Property setters raise OnPropertyChanged so WPF bindings refresh, and two of them also forward
 * the new value through SettingModel callbacks. Stream handling, charting and timer handlers live
 * in other parts of this partial class and share these fields.
 */
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.NetworkDataTransfer;
using BiQuadFilter;
using CustomMessageBox;
using DataHandler.Util;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Defaults;
using LiveCharts.Wpf;
using MultiviewApp.Model;
using MultiviewApp.Util;
using MultiviewApp.View;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Configuration;
using Analog.Generic;
using Newtonsoft.Json;

namespace MultiviewApp.ViewModel
{
    public partial class SWO2_ViewModel : ViewModelBase, INotifyPropertyChanged
    {

        #region ADXL Public variable
        public bool IsCalculateODR_TaskAlive_ADXL = false;
        #endregion
        #region datamembers

        /// <summary>
        /// Flag for the SpO2 ODR measuring task; the ADXL task has its own flag just above, so the
        /// two are tracked separately.
        /// </summary>
        public bool IsCalculateODR_TaskAlive = false;
        CancellationTokenSource tokenSource;
        /// <summary>
        /// Reads the token of whichever source tokenSource holds at the time, so tokenSource must
        /// be assigned before the first read, and replacing it retargets every later read.
        /// </summary>
        CancellationToken token => tokenSource.Token;

        /// <summary>
        /// Shared settings singleton. The constructor reads the loaded configuration and sample
        /// rates from it and writes its own callbacks into it.
        /// </summary>
        private MultiviewApp.Model.SettingModel m_setting = MultiviewApp.Model.SettingModel.Instance;

        public raldaren_BiquadFilter biquadfilter = new raldaren_BiquadFilter();
        /// <summary>
        /// UART transfer singleton; the constructor reads BOM_ID from it to choose between the
        /// Panache and Default layouts.
        /// </summary>
        Analog.NetworkTransferClass.M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        Analog.NetworkTransferClass.M2M2CommandSerializer m2m2_class = Analog.NetworkTransferClass.M2M2CommandSerializer.Instance;
        readonly DriverClass driverclass = DriverClass.Instance;
        public IntStatusData intStatusData = new IntStatusData();

        private DispatcherTimer TriggerTimer = new DispatcherTimer();
        private DispatcherTimer AlertMessageTimer = new DispatcherTimer();
        private double Previous_TS = 0;
        private double timeStamp = 0;

        private double Previous_TS_ADXL = 0;
        private double timeStamp_ADXL = 0;
        private double Previous_TS_MD = 0;
        private double timeStamp_MD = 0;
        private double Previous_TS_SWO2 = 0;
        private double timeStamp_SWO2 = 0;
        private double timeStamp_Diff = 0;

        private double Previous_SwO2 = 0;
        private double Previous_Confidence = 0;
        private double Previous_RR = 0;

        private double removeChartValue = 0;
        public double ADXL_RollingBufferSize = 500;
        public double ADXL_SampleFreq = 50;
        public double SPO2_RollingBufferSize = 500;
        public double SWO2_RollingBufferSize = 30;
        public double SQI_RollingBufferSize = 10;
        public int triggerTimeDec = 1;

        public int combinationCount = 0;
        int SelectedSlotFirstIndex = 0;
        public bool IsStartInitiated = false;

        public bool IsAlgoStatusInitiated = false;
        int slotcount = 8;
        /// <summary>
        /// Initial length 15 matches the fallback size, but the constructor always reallocates this
        /// array to m_setting.Rolling_Buffer_Size, so its length follows the app setting.
        /// </summary>
        double[] buffer = new double[15];

        public string RRValue = "";

        #region List_ADXL
        List<double> ADXL_Data = new List<double>();
        int NumberOfSamples_ADXL = 5;
        List<int> list_Samplecount_ADXL = new List<int>();
        #endregion 

        #region chartvalues
        public ChartValues<DataPlotModel>[] ChartValuesSlotB_ch1 { get; set; }
        public ChartValues<DataPlotModel>[] ChartValuesSlotB_ch2 { get; set; }
        public ChartValues<DataPlotModel>[] ChartValuesSlotC_ch1 { get; set; }
        public ChartValues<DataPlotModel>[] ChartValuesSlotC_ch2 { get; set; }

        public ChartValues<DataPlotModel>[] ChartValuesSlotD_ch1 { get; set; }
        public ChartValues<DataPlotModel>[] ChartValuesSlotD_ch2 { get; set; }
        public ChartValues<DataPlotModel>[] ChartValuesSlotE_ch1 { get; set; }
        public ChartValues<DataPlotModel>[] ChartValuesSlotE_ch2 { get; set; }

        public ChartValues<DataPlotModel>[] ChartValuesSlotF_ch1 { get; set; }
        public ChartValues<DataPlotModel>[] ChartValuesSlotF_ch2 { get; set; }
        public ChartValues<DataPlotModel>[] ChartValuesSlotG_ch1 { get; set; }
        public ChartValues<DataPlotModel>[] ChartValuesSlotG_ch2 { get; set; }

        public ChartValues<DataPlotModel>[] ChartValuesSlotH_ch1 { get; set; }
        public ChartValues<DataPlotModel>[] ChartValuesSlotH_ch2 { get; set; }
        public ChartValues<DataPlotModel>[] ChartValuesSlotI_ch1 { get; set; }
        public ChartValues<DataPlotModel>[] ChartValuesSlotI_ch2 { get; set; }

        public ChartValues<DataPlotModel> ChartValuesSWO2 { get; set; }
        public ChartValues<DataPlotModel> ChartValuesSWO2_Invalid { get; set; }
        public ChartValues<DataPlotModel> ChartValuesSQI { get; set; }
        public ChartValues<DataPlotModel> ChartValuesMOTION { get; set; }
        public ChartValues<DataPlotModel> ChartValuesRR { get; set; }
        public ChartValues<DataPlotModel> ChartValuesRR_Invalid { get; set; }
        public ChartValues<DataPlotModel> ChartValues_XData { get; set; }
        public ChartValues<DataPlotModel> ChartValues_YData { get; set; }
        public ChartValues<DataPlotModel> ChartValues_ZData { get; set; }
        public ChartValues<DataPlotModel> ChartValues_MagnitudeData { get; set; }
        public ChartValues<DataPlotModel> ChartValues_Confidence { get; set; }
        public ChartValues<DataPlotModel> ChartValues_Confidence_Invalid { get; set; }
        public Func<double, string> FormatterADXL { get; set; }

        public Func<double, string> Formatter { get; set; }
        public Func<double, string> FormatterSwO2 { get; set; }
        public Func<double, string> FormatterSQI { get; set; }
        public Func<double, string> FormatterConfidence { get; set; }
        public Func<double, string> FormatterRR { get; set; }
        /// <summary>
        /// Each layout dictionary has three keys: CH1Type and CH2Type list the slots mapped to each
        /// channel, and EnableSlotsType lists the enabled slots. All four are rebuilt from scratch
        /// by Get_SlotSelectionStatus.
        /// </summary>
        private Dictionary<Analog.Generic.ChannelType, List<Analog.Generic.SlotType>> dic_DefaultConfigSlots { get; set; }
        private Dictionary<Analog.Generic.ChannelType, List<Analog.Generic.SlotType>> dic_AlternateConfigSlots { get; set; }
        private Dictionary<Analog.Generic.ChannelType, List<Analog.Generic.SlotType>> dic_BLE_DefaultConfigSlots { get; set; }
        private Dictionary<Analog.Generic.ChannelType, List<Analog.Generic.SlotType>> dic_BLE_AlternateConfigSlots { get; set; }
        /// <summary>
        /// Every SlotType from SLOT01TYPE up to, but not including, DEFAULTSLOTTYPE, in enum order.
        /// </summary>
        public List<Analog.Generic.SlotType> SlotList { get; set; }
        public ChartValues<DataPlotModel> ChartValuesROR { get; set; }
        public MultiviewApp.Model.SwO2 m_SWO2 { get; set; }
        public MultiviewApp.Model.ADXL m_adxl { get; set; }

        #endregion

        public double RoR_timestamp = 1;

        #region chart data member
        public SeriesCollection seriesCollectionSWO2 { get; set; }
        public SeriesCollection seriesCollectionSQI { get; set; }

        public SeriesCollection seriesCollection { get; set; }
        #endregion
        #region ADXL chart member
        public SeriesCollection seriesCollection_ADXL { get; set; }
        #endregion 

        #region Confidence Members
        public SeriesCollection seriesCollection_Confidence { get; set; }
        #endregion

        public SeriesCollection seriesCollectionRed { get; set; }
        public SeriesCollection seriesCollectionGreen { get; set; }
        public SeriesCollection seriesCollectionIR { get; set; }
        public SeriesCollection seriesCollectionRed_Green { get; set; }
        public SeriesCollection seriesCollectionRed_IR { get; set; }
        public SeriesCollection seriesCollectionGreen_IR { get; set; }

        public SeriesCollection seriesCollectionRed_Green_CH1 { get; set; }
        public SeriesCollection seriesCollectionRed_IR_CH1 { get; set; }
        public SeriesCollection seriesCollectionGreen_IR_CH1 { get; set; }
        public SeriesCollection seriesCollectionRed_Green_CH2 { get; set; }
        public SeriesCollection seriesCollectionRed_IR_CH2 { get; set; }
        public SeriesCollection seriesCollectionGreen_IR_CH2 { get; set; }

        private string _measuredODR = "--";
        private string _measuredODR_ADXL = "";
        private string _swo2Value = "--";
        private string _sqiValue = "--";
        private string _confidenceValue = "--";
        private string _configName = "";
        /// <summary>
        /// Default hint text; it stays hidden until IsViewInfoVisible is set to Visible.
        /// </summary>
        private string _viewInfo = "Slot B,C and I only enabled for better result";
        private Visibility _isViewInfoVisible = Visibility.Collapsed;
        private string _aertMessageSwO2 = "";
        private Brush _swo2AlertFontColor = Brushes.Tomato;
        private Brush _swo2fontColor = Brushes.Black;

        public SolidColorBrush PrevMotionStatus_Brush = Brushes.Gray;
        private SolidColorBrush motionStatusBrush = Brushes.Gray;
        private SolidColorBrush signalStatusBrush = Brushes.Gray;
        private SolidColorBrush _swo2ValueBrush = Brushes.Gray;
        private int _ADPDGraphColumnSpan = 3;
        private Visibility _isAlgoVisible = Visibility.Collapsed;

        private Visibility _isDefaultConfigVisible = Visibility.Visible;
        /// <summary>
        /// Plain auto-properties with no OnPropertyChanged call. The constructor sets them once, so
        /// a later change is not pushed to bindings already made.
        /// </summary>
        public Visibility IsDefaultConfigVisible { get; set; }
        private Visibility _isAlternateConfigVisible = Visibility.Collapsed;
        public Visibility IsAlternateConfigVisible { get; set; }
        private string _swo2TriggerTime = "--";
        private Brush _triggerfontColor = Brushes.Brown;
        public string[] Labels { get; set; }
        public Func<double, string> YFormatter { get; set; }
        public IEnumerable<LineSeries> LegendSeries { get; set; }
        #endregion

        #region slot and channel status
        private bool? _b1_Checked;
        private bool? _b2_Checked;
        private bool? _c1_Checked;
        private bool? _c2_Checked;
        private bool? _d1_Checked;
        private bool? _d2_Checked;
        private bool? _e1_Checked;
        private bool? _e2_Checked;
        private bool? _f1_Checked;
        private bool? _f2_Checked;
        private bool? _g1_Checked;
        private bool? _g2_Checked;
        private bool? _h1_Checked;
        private bool? _h2_Checked;
        private bool? _i1_Checked;
        private bool? _i2_Checked;
        private bool? _sqi_Checked;
        private bool? _motion_Checked;
        private bool? _rr_Checked;
        private bool _xValue_Checked;
        private bool _yValue_Checked;
        private bool _zValue_Checked;
        private bool _MagnitudeValue_Checked;

        private bool _b1_Enabled = false;
        private bool _b2_Enabled = false;
        private bool _c1_Enabled = false;
        private bool _c2_Enabled = false;
        private bool _d1_Enabled = false;
        private bool _d2_Enabled = false;
        private bool _e1_Enabled = false;
        private bool _e2_Enabled = false;
        private bool _f1_Enabled = false;
        private bool _f2_Enabled = false;
        private bool _g1_Enabled = false;
        private bool _g2_Enabled = false;
        private bool _h1_Enabled = false;
        private bool _h2_Enabled = false;
        private bool _i1_Enabled = false;
        private bool _i2_Enabled = false;


        /// <summary>
        /// Channel 1 and channel 2 of each slot start with the same label.
        /// </summary>
        private string _slotB_CH1 = "B(IR1)";
        private string _slotB_CH2 = "B(IR1)";
        private string _slotC_CH1 = "C(R1)";
        private string _slotC_CH2 = "C(R1)";
        private string _slotD_CH1 = "D(IR2)";
        private string _slotD_CH2 = "D(IR2)";
        private string _slotE_CH1 = "E(R1)";
        private string _slotE_CH2 = "E(R1)";
        private string _slotF_CH1 = "F(IR1)";
        private string _slotF_CH2 = "F(IR1)";
        private string _slotG_CH1 = "G(R2)";
        private string _slotG_CH2 = "G(R2)";
        private string _slotH_CH1 = "H(G1)";
        private string _slotH_CH2 = "H(G1)";
        private string _slotI_CH1 = "I(G2)";
        private string _slotI_CH2 = "I(G2)";

        #endregion
        #region chart Buffer size members
        /// <summary>
        /// Default chart window: 30 samples or 30 seconds, depending on the X-axis mode.
        /// </summary>
        private int _SampleCount = 30;
        private int _SecondsCount = 30;
        private bool _samplesEnabled;
        private bool _secondsEnabled;
        private Visibility samplesVisibility;
        private Visibility secondsVisibility;
        private List<double> selectedSlotData;
        #endregion
        #region X_Axis Labels
        private int _XAxisSelection = 0;// 1-Seconds 0 - Samples
        private bool _XAxisEnabled = true;
        #endregion 

        /// <summary>
        /// One flag per SpO2 slot, sized 8 to match slotcount and spO2SlotCount.
        /// </summary>
        bool[] IsCH1Available = new bool[8];
        bool[] IsCH2Available = new bool[8];

        /// <summary>
        /// Latest packet of each stream type, null until one is stored. Each matching *_status flag
        /// below starts false.
        /// </summary>
        Analog.Generic.ADXLStreamData adxlData = null;
        Analog.Generic.SWO2StreamData SwO2Stream = null;
        Analog.Generic.MDStreamData MDStream = null;
        Analog.Generic.RRStreamData RRStream = null;
        List<Analog.Generic.SQIStreamData> sqiPacket = null;
        bool sqi_status = false;
        bool swo2_status = false;
        bool rr_status = false;
        bool md_status = false;
        List<object> sqidataList = null;
        #region constant values

        /// <summary>
        /// Each constant equals its own bit index, so a mask is built by shifting; for example, 1
        /// &lt;&lt; BIT_POSITION_5 gives 32 (0x20).
        /// </summary>
        public const int BIT_POSITION_0 = (0),
             BIT_POSITION_1 = (1),
             BIT_POSITION_2 = (2),
             BIT_POSITION_3 = (3),
             BIT_POSITION_4 = (4),
             BIT_POSITION_5 = (5),
             BIT_POSITION_6 = (6),
             BIT_POSITION_7 = (7),
             BIT_POSITION_8 = (8),
             BIT_POSITION_9 = (9),
             BIT_POSITION_10 = (10),
             BIT_POSITION_11 = (11),
             BIT_POSITION_12 = (12),
             BIT_POSITION_13 = (13),
             BIT_POSITION_14 = (14),
             BIT_POSITION_15 = (15);
        /// <summary>
        /// Twelve slots in total, the same count as maxSlotCount and the twelve list_Slot lists (A
        /// to L) below.
        /// </summary>
        const int MAX_SLOT = 12;
        #endregion

        /// <summary>
        /// Read-only lock object; code that locks on it shares this single instance for the life of
        /// the view model.
        /// </summary>
        readonly object m_lock = new object();
        /// <summary>
        /// A parameterless DateTime constructor gives DateTime.MinValue, not the current time.
        /// </summary>
        System.DateTime dt = new System.DateTime();
        /// <summary>
        /// Starts false, so the biquad filter is treated as not yet set up until other code sets
        /// this flag.
        /// </summary>
        private bool isBiquadInitialized = false;

        readonly UDPTransferClass m_udp = UDPTransferClass.Instance;

        private int spO2SlotCount = 8;
        private int maxSlotCount = 12;
        private int doubleSize = 8;
        /// <summary>
        /// One sample list per slot letter A through L, twelve in all.
        /// </summary>
        List<int> list_SlotA = new List<int>();
        List<int> list_SlotB = new List<int>();
        List<int> list_SlotC = new List<int>();
        List<int> list_SlotD = new List<int>();
        List<int> list_SlotE = new List<int>();
        List<int> list_SlotF = new List<int>();
        List<int> list_SlotG = new List<int>();
        List<int> list_SlotH = new List<int>();
        List<int> list_SlotI = new List<int>();
        List<int> list_SlotJ = new List<int>();
        List<int> list_SlotK = new List<int>();
        List<int> list_SlotL = new List<int>();
        private int numOfSample = 1;
        private int filterIndex = 0;
        private CustomMessageBox.AlertMessage alertDialog
        {
            get;
            set;
        }
        /// <summary>
        /// Order matters here. The series collections must exist before Init_GraphControl runs, and
        /// the loaded configuration must be decided before the visibility flags are set. Each
        /// callback is stored only after the initial UpdateRollingBufferSize call has set up the
        /// buffers for the current rate.
        /// </summary>
        public SWO2_ViewModel()
        {
            // The chart models are created first because the axis-label code below writes into
            // m_SWO2 and m_adxl.
            m_SWO2 = new MultiviewApp.Model.SwO2();
            m_adxl = new MultiviewApp.Model.ADXL();
            // Every collection starts empty, so bindings see valid objects before any series is
            // added.
            seriesCollection_ADXL = new SeriesCollection { };
            seriesCollection_Confidence = new SeriesCollection { };
            seriesCollection = new SeriesCollection { };
            seriesCollectionIR = new SeriesCollection { };
            seriesCollectionRed = new SeriesCollection { };
            seriesCollectionGreen = new SeriesCollection { };
            seriesCollectionRed_IR = new SeriesCollection { };
            seriesCollectionRed_IR_CH1 = new SeriesCollection { };
            seriesCollectionRed_IR_CH2 = new SeriesCollection { };
            seriesCollectionGreen_IR = new SeriesCollection { };
            seriesCollectionGreen_IR_CH1 = new SeriesCollection { };
            seriesCollectionGreen_IR_CH2 = new SeriesCollection { };
            seriesCollectionRed_Green = new SeriesCollection { };
            seriesCollectionRed_Green_CH1 = new SeriesCollection { };
            seriesCollectionRed_Green_CH2 = new SeriesCollection { };
            seriesCollectionSWO2 = new SeriesCollection { };
            seriesCollectionSQI = new SeriesCollection { };
            // The "C" format string uses the current culture's currency format; for example, 3.5
            // becomes "$3.50" under en-US.
            YFormatter = value => value.ToString("C");
            // The layout is chosen only from the BOM_ID. A value of 1282 selects
            // SwO2Config.Panache, and any other value, including 0, falls back to
            // SwO2Config.Default.
            var loadedAppConfig = uarttransferclass.BOM_ID;
            if(loadedAppConfig == 1282)
            {
                m_setting.LoadedConfig = SwO2Config.Panache;
            }
            else
            {
                m_setting.LoadedConfig = SwO2Config.Default;
            }

            // Exactly one of the two layout panels is made visible, based on the configuration
            // chosen above.
            if (m_setting.LoadedConfig == SwO2Config.Default)
            {
                IsDefaultConfigVisible = Visibility.Visible;
                IsAlternateConfigVisible = Visibility.Collapsed;
            }
            else
            {
                IsDefaultConfigVisible = Visibility.Collapsed;
                IsAlternateConfigVisible = Visibility.Visible;
            }
            
            // Runs after the series collections exist and before the axis labels are set.
            Init_GraphControl();
            // An XAxisSelection of 1 means seconds, with ticks every 0.5. Any other value means
            // samples, with ticks every 50 on the SwO2 charts and every 100 on the ADXL chart.
            if (m_setting.XAxisSelection == 1)
            {
                m_SWO2.X_AxisLabel = "Seconds";
                m_SWO2.X_AxisSeparator = 0.5;
                m_adxl.ADXL_XAxisLabel = "Seconds";
                m_adxl.ADXL_XAxisSeparator = 0.5;
            }
            else
            {
                m_SWO2.X_AxisLabel = "Samples";
                m_SWO2.X_AxisSeparator = 50;
                m_adxl.ADXL_XAxisLabel = "Samples";
                m_adxl.ADXL_XAxisSeparator = 100;
            }
            // Axis captions are fixed here for both Y axes of the main chart and of the SQI/Motion
            // chart.
            m_SWO2.Y1AxisLabel = "Amp (Y1-Axis)";
            m_SWO2.Y2AxisLabel = "Amp (Y2-Axis)";
            m_SWO2.Y2AxisLabelSQI = "Amp (SQI)";
            m_SWO2.Y1AxisLabelSQI = "Amp (Motion)";

            // Read once at construction, so a later change to the underlying setting is not picked
            // up by this instance.
            isFileWriteEnabled = GetFileWriteEnableStatus();

            // The current SpO2 rate is looked up by index, so SpO2_SampleRateIndex must fall
            // inside adpdSamplerate or the indexer throws. This first call sizes the buffers
            // before the same method is stored as the rate-change callback.
            UpdateRollingBufferSize(m_setting.adpdSamplerate[m_setting.SpO2_SampleRateIndex]);
            // Plain assignment replaces any callback stored earlier, so if a second SWO2_ViewModel
            // is created, later settings changes reach only the newest instance.
            m_setting.OnSWO2SampleRateChanged = UpdateRollingBufferSize;

            // Filter, X-axis, recalibration and channel-selection changes made elsewhere are
            // routed into this view model through these stored delegates.
            m_setting.OnSWO2FilterChanged = OnFilterChange;
            m_setting.SWO2XAxisChanged = UpdateXAxis;
            m_setting.SWO2_OnReCalibrationClicked = UpdateReCalibration;
            m_setting.SWO2_OnChannelSelection_Changed = UpdateChannelSelection;
            //ADXL
            m_setting.OnSWO2ADXLSampleRateChanged = UpdateRollingBufferSize_ADXL;
            // The ADXL buffer, ADXL axis and SpO2 rolling-buffer changes are wired in the same
            // way, each replacing any earlier delegate.
            m_setting.SWO2ADXLRollingBufferChanged = UpdateRollingBuffer_ADXL;
            m_setting.SWO2ADXLXAxisChanged = UpdateXAxis_ADXL;
            m_setting.SWO2RollingBufferChanged = UpdateRollingBuffer;
            // The timers are created here but not started; their Interval and Tick handler are set
            // up for later Start calls.
            TriggerTimer = new DispatcherTimer();
            // Removing the handler before adding it keeps the subscription count at one. On a new
            // timer the removal does nothing.
            TriggerTimer.Tick -= timer_Tick;
            TriggerTimer.Tick += new System.EventHandler(timer_Tick);
            TriggerTimer.Interval = System.TimeSpan.FromMilliseconds(1028); //1.028 second
            AlertMessageTimer = new DispatcherTimer();
            AlertMessageTimer.Tick -= Alert_timer_Tick;
            AlertMessageTimer.Tick += new System.EventHandler(Alert_timer_Tick);
            // The alert timer fires every 4 seconds once started.
            AlertMessageTimer.Interval = System.TimeSpan.FromMilliseconds(4000);
            // ROLLING_BUFFER_SIZE_DEFAULT is read from the app configuration; a missing or empty
            // value uses 15.
            var rollingSize = System.Configuration.ConfigurationManager.AppSettings["ROLLING_BUFFER_SIZE_DEFAULT"];
            if (!string.IsNullOrEmpty(rollingSize))
            {
                // A non-numeric value makes Convert.ToInt32 throw FormatException, and a negative
                // value makes the array allocation throw, so either one stops construction.
                m_setting.Rolling_Buffer_Size = Convert.ToInt32(rollingSize);
                buffer = new double[m_setting.Rolling_Buffer_Size];
            }
            else
            {
                m_setting.Rolling_Buffer_Size = 15;
                buffer = new double[m_setting.Rolling_Buffer_Size];
            }

            // Always resets the filter to index 1 on construction, whatever was selected before.
            // The cast picks the SWO2_FILTER member whose underlying value is 1.
            m_setting.SwO2_FilterIndex = 1;
            m_setting.SwO2Filter = (HelperClass.SWO2_FILTER)m_setting.SwO2_FilterIndex;
            // The group-by callback is stored last, just before the slot lists are built.
            m_setting.SwO2_GroupByChanged_ViewModelUpdate = UpdateViewType;

            // Must run after the settings singleton holds usecaseInfoInst, because the slot
            // dictionaries are built from it.
            Get_SlotSelectionStatus();
        }

        /// <summary>
        /// Rebuilds all four layout dictionaries and SlotList from scratch on every call, so
        /// calling it again does not stack duplicate entries from earlier calls.
        /// </summary>
        public void Get_SlotSelectionStatus()
        {
            dic_DefaultConfigSlots = new Dictionary<ChannelType, List<SlotType>>();
            dic_AlternateConfigSlots = new Dictionary<ChannelType, List<SlotType>>();
            dic_BLE_DefaultConfigSlots = new Dictionary<ChannelType, List<SlotType>>();
            dic_BLE_AlternateConfigSlots = new Dictionary<ChannelType, List<SlotType>>();
            SlotList = new List<SlotType>();
            // Only entries whose CaseInfo.Name is exactly "Usecase 7" are read; if none matches,
            // all four dictionaries stay empty but SlotList is still filled.
            foreach (var item in m_setting.usecaseInfoInst)
            {
                if (item.CaseInfo.Name == "Usecase 7")
                {
                    // Each key is added with Dictionary.Add, which throws ArgumentException on a
                    // repeated key. So each config collection can hold at most one SlotInfo, and
                    // only one usecase entry can match the name.
                    foreach (SlotInfo _slotInfo in item.DefaultConfig_USB)
                    {
                        List<SlotType> enumCH1_Selection = new List<SlotType>();
                        List<SlotType> enumCH2_Selection = new List<SlotType>();
                        List<SlotType> enumEnableSlots = new List<SlotType>();
                        foreach (string slotName_ch1 in _slotInfo.CH1_Selection)
                        {
                            // Slot names become SlotType values one by one, keeping their order.
                            // For example, a CH1 selection of two names gives a two-element list
                            // in the same order.
                            enumCH1_Selection.Add(MultiViewModel.GetSlotType_ByString(slotName_ch1));
                        }
                        foreach (string slotName_ch2 in _slotInfo.CH2_Selection)
                        {
                            enumCH2_Selection.Add(MultiViewModel.GetSlotType_ByString(slotName_ch2));
                        }
                        foreach (string slotName_enableSlots in _slotInfo.Enabled_Slots)
                        {
                            enumEnableSlots.Add(MultiViewModel.GetSlotType_ByString(slotName_enableSlots));
                        }
                        // These three keys fill the USB default layout; the blocks below repeat
                        // the same conversion for the USB alternate, BLE default and BLE alternate
                        // layouts.
                        dic_DefaultConfigSlots.Add(ChannelType.CH1Type, enumCH1_Selection);
                        dic_DefaultConfigSlots.Add(ChannelType.CH2Type, enumCH2_Selection);
                        dic_DefaultConfigSlots.Add(ChannelType.EnableSlotsType, enumEnableSlots);

                    }

                    // Same conversion as above, applied to the alternate USB layout.
                    foreach (SlotInfo _slotInfo in item.AlternateConfig_USB)
                    {
                        List<SlotType> enumCH1_Selection = new List<SlotType>();
                        List<SlotType> enumCH2_Selection = new List<SlotType>();
                        List<SlotType> enumEnableSlots = new List<SlotType>();
                        foreach (string slotName_ch1 in _slotInfo.CH1_Selection)
                        {
                            enumCH1_Selection.Add(MultiViewModel.GetSlotType_ByString(slotName_ch1));
                        }
                        foreach (string slotName_ch2 in _slotInfo.CH2_Selection)
                        {
                            enumCH2_Selection.Add(MultiViewModel.GetSlotType_ByString(slotName_ch2));
                        }
                        foreach (string slotName_enableSlots in _slotInfo.Enabled_Slots)
                        {
                            enumEnableSlots.Add(MultiViewModel.GetSlotType_ByString(slotName_enableSlots));
                        }
                        dic_AlternateConfigSlots.Add(ChannelType.CH1Type, enumCH1_Selection);
                        dic_AlternateConfigSlots.Add(ChannelType.CH2Type, enumCH2_Selection);
                        dic_AlternateConfigSlots.Add(ChannelType.EnableSlotsType, enumEnableSlots);

                    }


                    // The BLE layouts are kept apart from the USB ones, so each transport can map
                    // channels and enabled slots differently.
                    foreach (SlotInfo _slotInfo in item.DefaultConfig_BLE)
                    {
                        List<SlotType> enumCH1_Selection = new List<SlotType>();
                        List<SlotType> enumCH2_Selection = new List<SlotType>();
                        List<SlotType> enumEnableSlots = new List<SlotType>();
                        foreach (string slotName_ch1 in _slotInfo.CH1_Selection)
                        {
                            enumCH1_Selection.Add(MultiViewModel.GetSlotType_ByString(slotName_ch1));
                        }
                        foreach (string slotName_ch2 in _slotInfo.CH2_Selection)
                        {
                            enumCH2_Selection.Add(MultiViewModel.GetSlotType_ByString(slotName_ch2));
                        }
                        foreach (string slotName_enableSlots in _slotInfo.Enabled_Slots)
                        {
                            enumEnableSlots.Add(MultiViewModel.GetSlotType_ByString(slotName_enableSlots));
                        }
                        dic_BLE_DefaultConfigSlots.Add(ChannelType.CH1Type, enumCH1_Selection);
                        dic_BLE_DefaultConfigSlots.Add(ChannelType.CH2Type, enumCH2_Selection);
                        dic_BLE_DefaultConfigSlots.Add(ChannelType.EnableSlotsType, enumEnableSlots);

                    }

                    // The BLE alternate layout, filled with the same three keys.
                    foreach (SlotInfo _slotInfo in item.AlternateConfig_BLE)
                    {
                        List<SlotType> enumCH1_Selection = new List<SlotType>();
                        List<SlotType> enumCH2_Selection = new List<SlotType>();
                        List<SlotType> enumEnableSlots = new List<SlotType>();
                        foreach (string slotName_ch1 in _slotInfo.CH1_Selection)
                        {
                            enumCH1_Selection.Add(MultiViewModel.GetSlotType_ByString(slotName_ch1));
                        }
                        foreach (string slotName_ch2 in _slotInfo.CH2_Selection)
                        {
                            enumCH2_Selection.Add(MultiViewModel.GetSlotType_ByString(slotName_ch2));
                        }
                        foreach (string slotName_enableSlots in _slotInfo.Enabled_Slots)
                        {
                            enumEnableSlots.Add(MultiViewModel.GetSlotType_ByString(slotName_enableSlots));
                        }
                        dic_BLE_AlternateConfigSlots.Add(ChannelType.CH1Type, enumCH1_Selection);
                        dic_BLE_AlternateConfigSlots.Add(ChannelType.CH2Type, enumCH2_Selection);
                        dic_BLE_AlternateConfigSlots.Add(ChannelType.EnableSlotsType, enumEnableSlots);

                    }
                }
            }
            // Walks the enum by its integer values. If SLOT01TYPE were 0 and DEFAULTSLOTTYPE were
            // 12, this would add twelve entries.
            for (int i = (int)SlotType.SLOT01TYPE; i < (int)SlotType.DEFAULTSLOTTYPE; i++)
            {
                SlotType slotType = (SlotType)i;
                SlotList.Add(slotType);
            }
        }
        #region Properties
        /// <summary>
        /// The measured SpO2 output data rate is shown as text and starts as "--".
        /// </summary>
        public string MeasuredODR
        {
            get { return _measuredODR; }
            set { _measuredODR = value; OnPropertyChanged("MeasuredODR"); }
        }

        public string MeasuredODR_ADXL
        {
            get { return _measuredODR_ADXL; }
            set
            {
                _measuredODR_ADXL = value;
                OnPropertyChanged("MeasuredODR_ADXL");
            }
        }

        /// <summary>
        /// Setting a value first forwards it to m_setting.UpdateSwO2, which is skipped when no
        /// callback is stored, and then raises the binding notification.
        /// </summary>
        public string SwO2Value
        {
            get { return _swo2Value; }
            set
            {
                this._swo2Value = value;
                m_setting.UpdateSwO2?.Invoke(this._swo2Value);
                OnPropertyChanged("SwO2Value");
            }
        }
        public string SQIValue
        {
            get { return _sqiValue; }
            set { _sqiValue = value; OnPropertyChanged("SQIValue"); }
        }

        public string ConfidenceValue
        {
            get { return _confidenceValue; }
            // Like SwO2Value, the setter forwards the new text through m_setting.UpdateConfidence
            // before notifying bindings.
            set { this._confidenceValue = value; m_setting.UpdateConfidence?.Invoke(this._confidenceValue); OnPropertyChanged("ConfidenceValue"); }
        }
        public string ConfigName
        {
            get { return _configName; }
            set { this._configName = value; OnPropertyChanged("ConfigName"); }
        }

        public string ViewInfo
        {
            get { return _viewInfo; }
            set { _viewInfo = value; OnPropertyChanged("ViewInfo"); }
        }
        /// <summary>
        /// Controls whether the ViewInfo hint is shown; it starts as Collapsed.
        /// </summary>
        public Visibility IsViewInfoVisible
        {
            get { return _isViewInfoVisible; }
            set
            {
                _isViewInfoVisible = value;
                OnPropertyChanged("IsViewInfoVisible");
            }
        }

        /// <summary>
        /// The alert text is backed by _aertMessageSwO2; the setter raises the notification on
        /// every assignment, even when the value has not changed.
        /// </summary>
        public string AlertMessageSwO2
        {
            get { return _aertMessageSwO2; }
            set { _aertMessageSwO2 = value; OnPropertyChanged("AlertMessageSwO2"); }
        }

        /// <summary>
        /// Alert text starts in Tomato, while the main SwO2 value below starts in Black.
        /// </summary>
        public Brush SwO2AlertFontColor
        {
            get
            {
                return _swo2AlertFontColor;
            }

            set
            {
                _swo2AlertFontColor = value;
                OnPropertyChanged("SwO2AlertFontColor");
            }
        }

        public Brush SwO2FontColor
        {
            get
            {
                return _swo2fontColor;
            }

            set
            {
                _swo2fontColor = value;
                OnPropertyChanged("SwO2FontColor");
            }
        }
        #endregion
    }

}
