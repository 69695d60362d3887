/*
 * Declares the ADPD view model's bound state and joins it to the streaming side. InitADPDViewModel
 * must run before the series lists, slot rows or data handlers are used. It creates the two data
 * handlers, sends samples from ADPDDataHandler into DataHandler's queue, which hands them back
 * through UpdateGraphView, and moves start and stop answers onto the UI thread. It also pairs each
 * channel type's slot A and slot B series into lists indexed by slot. The axis and unit methods
 * write static flags shared with ADPDGraphHandler, and the transport's current slot modes and
 * sample sizes drive SlotInfoData and the UDP packet layout.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using ADPD.Model;
using ADPD.UnitConversion;
using ADPD.Util;
using DataHandler.ADPD;
using DataHandler.Util;
using HighLevelADPD;
using LiveCharts;
using MVVM_Framework;
using TemplateView.MathOperation;
using TemplateView.Statistics;

namespace ADPD
{
    /// <summary>
    /// The declarations part of the ADPD view model: the instances it joins, the bound properties over the fields of
    /// ADPDViewModel.cs, the chart series the graph handler binds by name (ChartValues_CH1_A ... ChartValues_EFUSE_SUM32_B,
    /// AxisMin_0/1, AxisMax_0/1), the statistics queues, and the join of the view-side DataHandler to
    /// DataHandler.ADPD.ADPDDataHandler (InitADPDViewModel).
    /// </summary>
    public partial class ADPDViewModel : BaseViewModel
    {
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly DriverClass driverclass = DriverClass.Instance;
        /// <summary>
        /// These are process-wide instances, so a setting written through one of them stays in
        /// force for every other user of it until some caller overwrites it.
        /// </summary>
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        /// <summary>
        /// InitXMLRegData loads the ADPD register map into this instance, and only after the ASIC
        /// revision check returns R0.
        /// </summary>
        private readonly Analog.Register.RegisterClass m_rc = Analog.Register.RegisterClass.ADPDRegInstance;
        private readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        private readonly BitValuesClass m_bvc = new BitValuesClass();
        private readonly HighlevelParam m_highlevelParams = HighlevelParam.Instance;
        private readonly MathOperationViewModel mathOperationViewModel = MathOperationViewModel.Instance;
        private readonly CTRCalculation ctrCalculation = new CTRCalculation();

        /// <summary>
        /// Both handlers stay null until InitADPDViewModel creates them. Each call of it replaces
        /// them with fresh instances and wires their callbacks again.
        /// </summary>
        public DataHandler dataHandlerInst;
        public ADPDDataHandler adpdDataHandlerInst;
        private StatisticsWindow statistics_Inst;
        private StatisticsViewModel statistics_viewmodel;
        private MathOperationWindow mathop_Inst;
        /// <summary>
        /// Created with the view model, so its Tick events run on the dispatcher of the thread that
        /// constructs the view model.
        /// </summary>
        private readonly DispatcherTimer statusUpdateTimer = new DispatcherTimer();
        /// <summary>
        /// Passed as the display time to DisplayMessage when no slot channel is selected.
        /// </summary>
        public int SnackBarShowTime = 3;

        private bool _IsSnackBarActive;
        private string _SnackBarContent, _SnackBarActionContent;
        private ChartValues<DataPlotModel> _chartValuesMathOperation = new ChartValues<DataPlotModel>();
        private ChartValues<DataPlotModel> _chartValues_MathOperation_Calib = new ChartValues<DataPlotModel>();
        private int rollingBufferSize_MathExpr = 500;
        private SeriesCollection _seriesCollection;
        private LiveCharts.Wpf.AxesCollection _xAxisMathOperation, _yAxisMathOperation;

        // The slot selection rows (slots A and B), the calibration rows and what the statistics window is given of them.
        public List<SlotSelectionModelADPD> lst_SlotSelectionInfo { get { return _slotSelectionInfoList; } set { _slotSelectionInfoList = value; OnPropertyChanged("lst_SlotSelectionInfo"); OnPropertyChanged("SlotXchannel"); } }
        // What the slot selection grid (View/SlotSelection.xaml) lists: one row per slot.
        public List<SlotSelectionModelADPD> SlotXchannel { get { return _slotSelectionInfoList; } }
        /// <summary>
        /// Unlike lst_SlotSelectionInfo, whose setter also notifies SlotXchannel because both read
        /// the same field, this setter raises only its own name.
        /// </summary>
        public List<SlotSelectionModelADPD> lst_CalibSlotSelectionInfo { get { return _calibslotSelectionInfoList; } set { _calibslotSelectionInfoList = value; OnPropertyChanged("lst_CalibSlotSelectionInfo"); } }
        /// <summary>
        /// The references are read-only: the lists are created once with the view model, and only
        /// their contents can change.
        /// </summary>
        private readonly List<SlotSelection_Adpd> lstSlotSelect_Adpd = new List<SlotSelection_Adpd>();
        private readonly List<SlotSelection_Adpd> lstCalibSelect_Adpd = new List<SlotSelection_Adpd>();
        public bool SlotSelectionClicked { get; set; }
        public bool CalibSlotSelectionClicked { get; set; }
        public bool SlotfrUpdated { get; set; }
        private int previous_index_A, previous_index_B;
        private Util.GRAPH_SELECTION prev_GraphSelection = Util.GRAPH_SELECTION.NO_OVERLAP;

        // The buttons and choices the view binds.
        private bool _IsBtnPlayEnabled = true, _IsBtnStopEnabled, _IsBtnPauseEnabled, _IsClockEnabled = true, _IsGraphSelectionEnabled = true;
        private bool _isPauseClicked, _isLoggingON, _XAxisScaleEnabled = true;
        /// <summary>
        /// The defaults give a 500-sample or 3-second x window. The 3 matches the initial AxisMax_0
        /// and AxisMax_1 and the axis maximum that ResetParams restores.
        /// </summary>
        private int _SampleCount = 500, _SecondsCount = 3, _XAxisSelection, _SelectedGraphSelectionIndex;
        public bool IsBtnPlayEnabled { get { return _IsBtnPlayEnabled; } set { _IsBtnPlayEnabled = value; OnPropertyChanged("IsBtnPlayEnabled"); } }
        public bool IsBtnStopEnabled { get { return _IsBtnStopEnabled; } set { _IsBtnStopEnabled = value; OnPropertyChanged("IsBtnStopEnabled"); } }
        public bool IsBtnPauseEnabled { get { return _IsBtnPauseEnabled; } set { _IsBtnPauseEnabled = value; OnPropertyChanged("IsBtnPauseEnabled"); } }
        public bool IsClockEnabled { get { return _IsClockEnabled; } set { _IsClockEnabled = value; OnPropertyChanged("IsClockEnabled"); } }
        public bool IsGraphSelectionEnabled { get { return _IsGraphSelectionEnabled; } set { _IsGraphSelectionEnabled = value; OnPropertyChanged("IsGraphSelectionEnabled"); } }
        public bool IsPauseClicked { get { return _isPauseClicked; } set { _isPauseClicked = value; OnPropertyChanged("IsPauseClicked"); } }
        public bool IsLoggingON { get { return _isLoggingON; } set { _isLoggingON = value; OnPropertyChanged("IsLoggingON"); } }
        public bool XAxisScaleEnabled { get { return _XAxisScaleEnabled; } set { _XAxisScaleEnabled = value; OnPropertyChanged("XAxisScaleEnabled"); } }
        public int SampleCount { get { return _SampleCount; } set { _SampleCount = value; OnPropertyChanged("SampleCount"); } }
        public int SecondsCount { get { return _SecondsCount; } set { _SecondsCount = value; OnPropertyChanged("SecondsCount"); } }
        public int XAxisSelection { get { return _XAxisSelection; } set { _XAxisSelection = value; OnPropertyChanged("XAxisSelection"); } }
        public int SelectedGraphSelectionIndex { get { return _SelectedGraphSelectionIndex; } set { _SelectedGraphSelectionIndex = value; OnPropertyChanged("SelectedGraphSelectionIndex"); } }
        public bool SecondsEnabled { get { return _secondsEnabled; } set { _secondsEnabled = value; OnPropertyChanged("SecondsEnabled"); } }
        public bool IsCountChecked { get { return _isCountChecked; } set { _isCountChecked = value; OnPropertyChanged("IsCountChecked"); } }
        public bool IsNullOffsetChecked { get { return _isNullOffsetChecked; } set { _isNullOffsetChecked = value; OnPropertyChanged("IsNullOffsetChecked"); } }
        public bool IsCTRChecked { get { return _isCTRChecked; } set { _isCTRChecked = value; OnPropertyChanged("IsCTRChecked"); } }
        public bool IsPTRChecked { get { return _isPTRChecked; } set { _isPTRChecked = value; OnPropertyChanged("IsPTRChecked"); } }
        /// <summary>
        /// Nullable so the bound check box can hold a third, null state. The setter stores null
        /// unchanged.
        /// </summary>
        public bool? IsRawdataChecked { get { return _isRawdataChecked; } set { _isRawdataChecked = value; OnPropertyChanged("IsRawdataChecked"); } }
        public bool? IsCalibDataChecked { get { return _isCalibDataChecked; } set { _isCalibDataChecked = value; OnPropertyChanged("IsCalibDataChecked"); } }
        /// <summary>
        /// Read from the transport at every access and never set here. ResetParams and the
        /// slot-based clear therefore gate their fuse-series clearing on the transport's current
        /// flag.
        /// </summary>
        public bool isEfuseEnabled { get { return uarttransferclass.is_efuse_enabled; } }

        // The commands the view binds.
        public ICommand OnPlayClick { get { return _onPlayClick ?? (_onPlayClick = new BindCommand(OnClickStart)); } }
        /// <summary>
        /// Each command is built on its first read and cached in its backing field, so every later
        /// read returns the same instance.
        /// </summary>
        public ICommand OnStopClick { get { return _onStopClick ?? (_onStopClick = new BindCommand(OnClickStop)); } }
        public ICommand OnPauseClick { get { return _onPauseClick ?? (_onPauseClick = new BindCommand(OnClickPause)); } }
        public ICommand OnConfigClick { get { return _onConfigClick ?? (_onConfigClick = new BindCommand(OnClickConfig)); } }
        public ICommand OnDefaultConfigClick { get { return _onDefaultConfigClick ?? (_onDefaultConfigClick = new BindCommand(OnClickDefaultConfig)); } }
        public ICommand OnLogClick { get { return _onLogClick ?? (_onLogClick = new BindCommand(OnClickLog)); } }
        public ICommand OnUDPClick { get { return _onUDPClick ?? (_onUDPClick = new BindCommand(OnClickUDP)); } }
        public ICommand OnADPD1080_StatisticsClick { get { return _onADPD1080_StatisticsClick ?? (_onADPD1080_StatisticsClick = new BindCommand(OnClickStatistics)); } }
        public ICommand OnMathOperationClick { get { return _onMathOperationClick ?? (_onMathOperationClick = new BindCommand(OnClickMathOperation)); } }

        // The series the graph handler binds by name: "ChartValues_" + channel + "_" + slot (A, B); the axis limits of graphs 0 and 1.
        public ChartValues<DataPlotModel> ChartValues_CH1_A { get; set; } = new ChartValues<DataPlotModel>();
        /// <summary>
        /// Every series property starts with its own empty collection. InitADPDViewModel copies
        /// these references into the per-channel lists, so a collection assigned through a setter
        /// afterwards is not in those lists, and clearing through them still empties the old one.
        /// </summary>
        public ChartValues<DataPlotModel> ChartValues_CH1_B { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_CH2_A { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_CH2_B { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_CH3_A { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_CH3_B { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_CH4_A { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_CH4_B { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_SUM16_A { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_SUM16_B { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_SUM32_A { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_SUM32_B { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_EFUSE_CH1_A { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_EFUSE_CH1_B { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_EFUSE_CH2_A { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_EFUSE_CH2_B { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_EFUSE_CH3_A { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_EFUSE_CH3_B { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_EFUSE_CH4_A { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_EFUSE_CH4_B { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_EFUSE_SUM16_A { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_EFUSE_SUM16_B { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_EFUSE_SUM32_A { get; set; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValues_EFUSE_SUM32_B { get; set; } = new ChartValues<DataPlotModel>();
        /// <summary>
        /// The axes start at the same 0 to 3 window that ResetParams gives each graph control.
        /// </summary>
        private double _AxisMin_0, _AxisMin_1, _AxisMax_0 = 3, _AxisMax_1 = 3;
        public double AxisMin_0 { get { return _AxisMin_0; } set { _AxisMin_0 = value; OnPropertyChanged("AxisMin_0"); } }
        public double AxisMin_1 { get { return _AxisMin_1; } set { _AxisMin_1 = value; OnPropertyChanged("AxisMin_1"); } }
        public double AxisMax_0 { get { return _AxisMax_0; } set { _AxisMax_0 = value; OnPropertyChanged("AxisMax_0"); } }
        public double AxisMax_1 { get { return _AxisMax_1; } set { _AxisMax_1 = value; OnPropertyChanged("AxisMax_1"); } }

        // Per channel type, its slot A and slot B series (index = slot).
        private List<ChartValues<DataPlotModel>> lst_ChartValuesX_CH1, lst_ChartValuesX_CH2, lst_ChartValuesX_CH3, lst_ChartValuesX_CH4,
            lst_ChartValuesX_SUM16, lst_ChartValuesX_SUM32, lst_ChartValuesX_EFUSECH1, lst_ChartValuesX_EFUSECH2, lst_ChartValuesX_EFUSECH3,
            lst_ChartValuesX_EFUSECH4, lst_ChartValuesX_EFUSESUM16, lst_ChartValuesX_EFUSESUM32, lst_plotValues_CH1;
        private double removeChartValue;

        /// <summary>
        /// Slots A and B as their modes (the transport's current_modeA/B) make them: four channels, and which sum goes with them
        /// (with 4CH 32 bit the 16-bit sum, with 4CH 16 bit the 32-bit one, as SetSlotSelectionChannels enables them), or one sum.
        /// </summary>
        private List<SlotInfoData> lst_SlotInfoData
        {
            // A new list is built on each read, so it always reflects the transport's current
            // modes, and changes made to the returned list are lost. Index 0 is slot A and index 1
            // is slot B.
            get { return new List<SlotInfoData> { new SlotInfoData(uarttransferclass.current_modeA), new SlotInfoData(uarttransferclass.current_modeB) }; }
        }

        // The statistics: each slot's channel and sum windows, the math expression's raw and calibrated windows, and their results.
        private ConcurrentQueue<double> cqA_CH1 = new ConcurrentQueue<double>(), cqA_CH2 = new ConcurrentQueue<double>(), cqA_CH3 = new ConcurrentQueue<double>(),
            cqA_CH4 = new ConcurrentQueue<double>(), cqA_SUM16 = new ConcurrentQueue<double>(), cqA_SUM32 = new ConcurrentQueue<double>();
        /// <summary>
        /// ConcurrentQueue lets one thread add samples while another reads or drains them, without
        /// a lock.
        /// </summary>
        private ConcurrentQueue<double> cqB_CH1 = new ConcurrentQueue<double>(), cqB_CH2 = new ConcurrentQueue<double>(), cqB_CH3 = new ConcurrentQueue<double>(),
            cqB_CH4 = new ConcurrentQueue<double>(), cqB_SUM16 = new ConcurrentQueue<double>(), cqB_SUM32 = new ConcurrentQueue<double>();
        private ConcurrentQueue<double> cqMath = new ConcurrentQueue<double>(), cqMath_calibrated = new ConcurrentQueue<double>();
        private StatsClass sc_1 = new StatsClass(), sc_2 = new StatsClass(), sc_3 = new StatsClass(), sc_4 = new StatsClass();
        private bool SDCalculated, nSampleUpdate;
        private int data_count = 1, maxElementsForSNR = 100;
        // The null offset's learning window (samples per channel).
        private int sampleQOffset = 100;
        private double currentTimeStampMathOperation, prevTimeStampMathOperation;
        // The samples per second of slots A and B, averaged over up to ten seconds.
        private readonly List<double> list_SlotA = new List<double>(), list_SlotB = new List<double>();

        /// <summary>
        /// ResetParams walks this handler's graph controls. XAxisUpdate and YAxisUpdate skip their
        /// rebuild while it is null.
        /// </summary>
        public void Set_ADPDGraphhandler_Inst(ADPDGraphHandler graphHandler)
        {
            adpd_graphhandler = graphHandler;
        }

        /// <summary>
        /// Joins the view-side DataHandler to the stream side (DataHandler.ADPD.ADPDDataHandler): the view's commands go to it, its samples to the
        /// plotter queue (plotted by UpdateGraphView), its start answer starts the plotter and switches the buttons (OnPlayRespReceived),
        /// its stop answer OnStopRespReceived. Builds the slot selection rows and the series lists.
        /// </summary>
        public void InitADPDViewModel()
        {
            adpdDataHandlerInst = new ADPDDataHandler();
            dataHandlerInst = new DataHandler();
            dataHandlerInst.Set_ADPDDataHandlerInst(adpdDataHandlerInst);
            dataHandlerInst.UpdateGraphView_CallBack = UpdateGraphView;
            adpdDataHandlerInst.ADPDData_CallBack = dataHandlerInst.EnqueueADPDData;
            // Commands other than start and stop are ignored. Dispatcher.Invoke runs the UI
            // handlers on the UI thread and blocks the calling thread until they return.
            adpdDataHandlerInst.CommandResponse_CallBack = (result, command) =>
            {
                if (command == ViewCommand.ADPD_START)
                {
                    // The start flag is recorded for every answer, but the plotter start and the
                    // button switch happen only when result is true. A refused start therefore
                    // changes nothing on screen.
                    dataHandlerInst.isStartResponseReceived = result;
                    if (result)
                    {
                        dataHandlerInst.OnPSMStartSuccess();
                        Application.Current.Dispatcher.Invoke(new Action(OnPlayRespReceived));
                    }
                }
                else if (command == ViewCommand.ADPD_STOP)
                {
                    // Unlike start, a stop answer updates the view whether or not result is true.
                    dataHandlerInst.isStopResponseReceived = result;
                    Application.Current.Dispatcher.Invoke(new Action(OnStopRespReceived));
                }
            };
            // Each list holds slot A at index 0 and slot B at index 1, the order the slot-based
            // ClearChartValues indexes by. The elements are the bound series themselves, so
            // clearing through a list clears what the chart shows.
            lst_ChartValuesX_CH1 = Pair(ChartValues_CH1_A, ChartValues_CH1_B);
            lst_ChartValuesX_CH2 = Pair(ChartValues_CH2_A, ChartValues_CH2_B);
            lst_ChartValuesX_CH3 = Pair(ChartValues_CH3_A, ChartValues_CH3_B);
            lst_ChartValuesX_CH4 = Pair(ChartValues_CH4_A, ChartValues_CH4_B);
            lst_ChartValuesX_SUM16 = Pair(ChartValues_SUM16_A, ChartValues_SUM16_B);
            lst_ChartValuesX_SUM32 = Pair(ChartValues_SUM32_A, ChartValues_SUM32_B);
            lst_ChartValuesX_EFUSECH1 = Pair(ChartValues_EFUSE_CH1_A, ChartValues_EFUSE_CH1_B);
            lst_ChartValuesX_EFUSECH2 = Pair(ChartValues_EFUSE_CH2_A, ChartValues_EFUSE_CH2_B);
            lst_ChartValuesX_EFUSECH3 = Pair(ChartValues_EFUSE_CH3_A, ChartValues_EFUSE_CH3_B);
            lst_ChartValuesX_EFUSECH4 = Pair(ChartValues_EFUSE_CH4_A, ChartValues_EFUSE_CH4_B);
            lst_ChartValuesX_EFUSESUM16 = Pair(ChartValues_EFUSE_SUM16_A, ChartValues_EFUSE_SUM16_B);
            lst_ChartValuesX_EFUSESUM32 = Pair(ChartValues_EFUSE_SUM32_A, ChartValues_EFUSE_SUM32_B);
            // This is the same list object, so when ResetParams clears it after
            // lst_ChartValuesX_CH1 it empties the same two series a second time.
            lst_plotValues_CH1 = lst_ChartValuesX_CH1;
            List<SlotSelectionModelADPD> slots = new List<SlotSelectionModelADPD>();
            // The loop makes two passes, 'A' then 'B'. Concatenating a string with a char appends
            // the letter, so pass B yields SlotName "Slot B" and CH1_Slot_ID "SlotB_CH1".
            for (char slot = 'A'; slot <= 'B'; slot++)
            {
                slots.Add(new SlotSelectionModelADPD
                {
                    SlotName = "Slot " + slot,
                    CH1_Slot_ID = "Slot" + slot + "_CH1",
                    CH2_Slot_ID = "Slot" + slot + "_CH2",
                    CH3_Slot_ID = "Slot" + slot + "_CH3",
                    CH4_Slot_ID = "Slot" + slot + "_CH4",
                    SUM16_Slot_ID = "Slot" + slot + "_SUM16",
                    SUM32_Slot_ID = "Slot" + slot + "_SUM32",
                });
            }
            // Assigned through the property so that both lst_SlotSelectionInfo and SlotXchannel
            // notify the view.
            lst_SlotSelectionInfo = slots;
            PopulateCalibrationSlotSelectionModel();
        }

        /// <summary>
        /// Keeps the references as given, with no copies or null checks.
        /// </summary>
        static List<ChartValues<DataPlotModel>> Pair(ChartValues<DataPlotModel> slotA, ChartValues<DataPlotModel> slotB)
        {
            return new List<ChartValues<DataPlotModel>> { slotA, slotB };
        }

        /// <summary>True when a channel of slot A or B is selected (null, indeterminate, counts); else the user is told to select one.</summary>
        public bool CheckListSlotSelection()
        {
            // Returns at the first slot with any selection. An empty list reaches the message and
            // returns false.
            foreach (SlotSelectionModelADPD slot in lst_SlotSelectionInfo)
            {
                if (slot.CH1_IsChecked != false || slot.CH2_IsChecked != false || slot.CH3_IsChecked != false || slot.CH4_IsChecked != false
                    || slot.SUM16_IsChecked != false || slot.SUM32_IsChecked != false)
                {
                    return true;
                }
            }
            DisplayMessage("Select any Slot to display Graph Signal ", null, SnackBarShowTime);
            return false;
        }

        /// <summary>The calibration grid's twin of SetSlotSelectionChannels: the same formats ("0".."4") on lst_CalibSlotSelectionInfo.</summary>
        private void SetCalibSlotSelectionChannels(int slot, string slotFormat)
        {
            // The main field is swapped for the calibration list so SetSlotSelectionChannels works
            // on the calibration rows, and the finally block restores it even if that call throws.
            // The swap writes the field directly, so it raises no change notification. Any read of
            // lst_SlotSelectionInfo or SlotXchannel during the call returns the calibration rows.
            List<SlotSelectionModelADPD> list = _slotSelectionInfoList;
            _slotSelectionInfoList = _calibslotSelectionInfoList;
            try
            {
                SetSlotSelectionChannels(slot, slotFormat);
            }
            finally
            {
                _slotSelectionInfoList = list;
            }
        }

        /// <summary>The x axis in seconds (true) or samples: the graph handler rebuilds its axes and rolling buffers.</summary>
        public void XAxisUpdate(bool status)
        {
            // Both statics are written before the rebuild, so anything the rebuild reads from them
            // already holds the new mode. XAxisSelection becomes 1 for seconds and 0 for samples.
            isTimeAxisEnabled = status;
            ADPDGraphHandler.isTimeAxisEnabled = status;
            XAxisSelection = status ? 1 : 0;
            if (adpd_graphhandler != null)
            {
                adpd_graphhandler.UpdateRollingBufferSize(GraphControlProperties.isSkipSampleEnabled);
                adpd_graphhandler.Update_ChartControls();
            }
        }

        /// <summary>The y axis unit ("Counts", "CTR", "PTR"): the graph handler's axis titles follow it.</summary>
        public void YAxisUpdate(string unit)
        {
            // Each flag needs an exact, case-sensitive match. A recognized unit sets exactly one
            // flag, while any other string, such as "counts", clears all three.
            ADPDGraphHandler.isCountEnabled = unit == "Counts";
            ADPDGraphHandler.isCTREnabled = unit == "CTR";
            ADPDGraphHandler.isPTREnabled = unit == "PTR";
            adpd_graphhandler?.Update_ChartControls();
        }

        /// <summary>Reads the CTR conversion's parameters (LED currents, gains) from the device for this play.</summary>
        private void UpdateCTRParameter()
        {
            ctrCalculation.initCTRParameters();
        }

        /// <summary>The configuration window (the data handler shows it) works on the ADPD's registers: the ADPD application and view.</summary>
        private void OnSwitchConfigurationView()
        {
            // The serializer's application type is shared by every sender, so commands sent later
            // from anywhere go to the sensor ADPD application until another caller resets it, as
            // LogManager's subscribe step does.
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
            driverclass.m_currentview = DriverClass.CurrentView.ADPD;
        }

        /// <summary>The clock calibration popup's Calibrate: the board calibrates the clock it runs on.</summary>
        public void OnCalibrationClick()
        {
            uarttransferclass.Clock_calibration();
        }

        /// <summary>
        /// One UDP packet per sample, as the Windows Forms ADPD view sends it: the unit byte (0 counts, 1 CTR, 2 PTR), then slot A's
        /// values and slot B's (four channels or the sum, by the slot sizes), each as a 32-bit unsigned integer.
        /// </summary>
        private void UDPtransferAdpd(IList<ADPDStreamData> ADPDData, int unit)
        {
            // The first byte is the unit cast to byte, so only its low eight bits are kept. For
            // each sample, slot A's values come before slot B's. With both slots at size 4 and
            // three samples, the packet is 1 + 3 × 8 × 4 = 97 bytes.
            List<byte> packet = new List<byte> { (byte)unit };
            foreach (ADPDStreamData sample in ADPDData)
            {
                AddSlot(packet, sample.SlotA_Data, uarttransferclass.samplesize_A, uarttransferclass.current_modeA);
                AddSlot(packet, sample.SlotB_Data, uarttransferclass.samplesize_B, uarttransferclass.current_modeB);
            }
            // The first sample's slot A timestamp stamps the whole packet. An empty list still
            // sends the single unit byte, with timestamp 0.
            m_udp.SendPacketThroughUDP(packet.ToArray(), ADPDData.Count > 0 ? ADPDData[0].slotATimeStamp : 0, UDPTransferClass.DataFormat.REGULAR, UDPTransferClass.ViewHeader.VIEW_HEADER);
        }

        static void AddSlot(List<byte> packet, ADPDChannelData data, int size, string mode)
        {
            // Size 4 sends all four channels, and size 1 sends one sum chosen by whether the mode
            // contains "SUM_16". Any other size adds nothing. With size 1 the mode must not be
            // null, since Contains is called on it.
            double[] values = size == 4 ? new[] { data.CH1Data, data.CH2Data, data.CH3Data, data.CH4Data }
                : size == 1 ? new[] { mode.Contains("SUM_16") ? data.SUM16Data : data.SUM32Data } : new double[0];
            foreach (double value in values)
            {
                // The cast drops any fraction toward zero, so 1234.9 becomes 1234. BitConverter
                // writes the four bytes in the machine's byte order.
                packet.AddRange(BitConverter.GetBytes((uint)value));
            }
        }
    }

    /// <summary>One slot's channels by its mode ("ADPDDrv_4CH_16", "ADPDDrv_SUM_32", ...).</summary>
    public class SlotInfoData
    {
        /// <summary>
        /// These are public mutable fields, set once by the constructor from the mode text.
        /// </summary>
        public bool is_4Ch_Enabled, is_SUM16_checked, is_SUM32_checked;

        public SlotInfoData(string mode)
        {
            // A null mode is read as empty, which leaves all three flags false.
            mode = mode ?? "";
            is_4Ch_Enabled = mode.Contains("4CH");
            // The sum flags need an exact mode, while the channel flag only needs "4CH" in the
            // text. "ADPDDrv_4CH_32" gives four channels with SUM16 true and SUM32 false, and
            // "ADPDDrv_SUM_32" gives no channels and SUM32 only. A 4CH mode not listed here gets
            // channels and no sum.
            is_SUM16_checked = mode == "ADPDDrv_SUM_16" || mode == "ADPDDrv_4CH_32";
            is_SUM32_checked = mode == "ADPDDrv_SUM_32" || mode == "ADPDDrv_4CH_16";
        }
    }
}
