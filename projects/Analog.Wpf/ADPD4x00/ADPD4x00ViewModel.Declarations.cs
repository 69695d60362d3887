/*
 * Holds the ADPD4x00 view model's handler instances, bound button and axis properties, 72 named
 * chart series and 12 axis limit pairs. It also holds the per-packet plotting path and the
 * output-data-rate counter. Each packet list reaches UpdateGraphView1, which sorts the records
 * into one array indexed by slot. It then counts them in slotSampleCount, copies channel values
 * into MemoryBuffer and, under the graph handler's lock, appends one point per selected slot to
 * each graph's series. The series are then trimmed to the rolling buffer size. StartOdRCount runs
 * on its own thread and drains slotSampleCount each second with Interlocked.Exchange, so those
 * counters are shared between the plotting and counting threads. slotCount, the lst_ChartValuesX
 * lists, lst_AxisMin/lst_AxisMax and MemoryBuffer must be filled before plotting or resetting the
 * graphs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using ADPD4x00.Util;
using ADPD4x00.Model;
using ADPD4x00.View;
using DataHandler.ADPD4x00;
using DataHandler.Util;
using LiveCharts;
using MVVM_Framework;
using TemplateView.MathOperation;
using TemplateView.Statistics;

namespace ADPD4x00
{
    /// <summary>
    /// The declarations part of the ADPD4x00 view model: the instances it joins, the bound properties
    /// over the fields of ADPD4x00ViewModel.cs, the chart series, the view's callbacks, the plotting core
    /// (UpdateGraphView1) and the output data rate counting.
    /// </summary>
    public partial class ADPD4x00ViewModel : BaseViewModel
    {
        private const int BIT_POSITION_10 = RegisterClass.BIT_POSITION_10;
        private const int BIT_POSITION_11 = RegisterClass.BIT_POSITION_11;
        // The app settings that turn the time axis, the default slot selection and the file write on (the values the MAX86178 view models compare with).
        private const string TimeAxisEnableGUID = "c475a148-8fd4-4bb7-8eca-c4c583a7fafa";
        private const string FileWriteEnableGUID = "f721ee14-67d4-433b-b538-4d1466151c60";
        private const string SetDefaultSlotGUID = "0c7b1e52-3f0a-4c4e-9d0b-6a5e2f3c8d11";

        public ADPD4x00DataHandler adpd4x00DataHandler_Inst;
        public DataHandler datahandler_Inst;
        public DataPatternClass dataPatternInst;
        private GenerateM2M2Commands generateM2M2CommandInst;
        /// <summary>
        /// Holds lst_graphcontrolProp and m_lock. While it is null, UpdateGraphView1 plots nothing
        /// and Reset_ODRMeasurement stops after clearing its counters.
        /// </summary>
        public MultiSlotGraphHandler ms_graphhandler;
        public List<SlotSelectionModel> lst_SlotSelectionInfo = new List<SlotSelectionModel>();
        public List<SlotSaturationSelectionModel> lst_SlotSaturationSelectionInfo = new List<SlotSaturationSelectionModel>();
        public List<SlotXInfo> lst_SlotInfo = new List<SlotXInfo>();
        private StatisticsWindow statistics_Inst;
        private StatisticsViewModel statistics_viewmodel;
        private MathOperationWindow mathop_Inst;
        /// <summary>
        /// When this is non-null, every packet's slot array is also passed to
        /// UpdateMathExpressionGraph.
        /// </summary>
        private MathExpressionGraph mathDataPlot_Inst;
        private StreamData sensorViewInfo_inst;
        private List<double> selectedSlotData = new List<double>();
        private SolreRelTestCases testcase_jsoninfo;
        public bool IsCalculateStatisticsTaskAlive;
        /// <summary>
        /// Clearing this flag ends StartOdRCount, at the latest after the current one-second sleep.
        /// </summary>
        public bool IsCalculateODR_TaskAlive;
        // Samples plotted per slot since the last output data rate reading.
        private int[] slotSampleCount = new int[12];

        // The view's hooks.
        public Action initSlotSelectionViewCallback;
        public Action RefreshUICallback;
        public Action<bool, bool> udpOpenViewStatusCallback;
        public Action<ObservableCollection<ExpressionClass>> ReloadExpressions;

        public bool IsBtnPlayEnabled { get { return _IsBtnPlayEnabled; } set { _IsBtnPlayEnabled = value; OnPropertyChanged("IsBtnPlayEnabled"); } }
        public bool IsBtnStopEnabled { get { return _IsBtnStopEnabled; } set { _IsBtnStopEnabled = value; OnPropertyChanged("IsBtnStopEnabled"); } }
        public bool IsBtnPauseEnabled { get { return _IsBtnPauseEnabled; } set { _IsBtnPauseEnabled = value; OnPropertyChanged("IsBtnPauseEnabled"); } }
        public string PauseToolTip { get { return _PauseToolTip; } set { _PauseToolTip = value; OnPropertyChanged("PauseToolTip"); } }
        /// <summary>
        /// While true, UpdateGraphView1 drops whole packets and StartOdRCount shows no rate, but
        /// the counters are still drained every second.
        /// </summary>
        public bool IsPauseClicked { get { return _isPauseClicked; } set { _isPauseClicked = value; OnPropertyChanged("IsPauseClicked"); } }
        public bool IsLoggingON { get { return _isLoggingON; } set { _isLoggingON = value; OnPropertyChanged("IsLoggingON"); } }
        public bool IsSaturation_Enabled { get { return _saturation_Enabled; } set { _saturation_Enabled = value; OnPropertyChanged("IsSaturation_Enabled"); } }
        public Visibility IsSaturationBtn_Visible { get { return _is_saturationBtn_Visible; } set { _is_saturationBtn_Visible = value; OnPropertyChanged("IsSaturationBtn_Visible"); } }
        public bool Enable_SaturationCtrl { get { return _enable_SaturationCtrl; } set { _enable_SaturationCtrl = value; OnPropertyChanged("Enable_SaturationCtrl"); } }
        public int SampleCount { get { return _SampleCount; } set { _SampleCount = value; OnPropertyChanged("SampleCount"); } }
        public int SecondsCount { get { return _SecondsCount; } set { _SecondsCount = value; OnPropertyChanged("SecondsCount"); } }
        public int XAxisSelection { get { return _XAxisSelection; } set { _XAxisSelection = value; OnPropertyChanged("XAxisSelection"); } }
        public bool XAxisScaleEnabled { get { return _XAxisEnabled; } set { _XAxisEnabled = value; OnPropertyChanged("XAxisScaleEnabled"); } }
        /// <summary>
        /// Starts as "Seconds", matching SecondsEnabled, which starts true.
        /// </summary>
        private string _X_AxisLabel = "Seconds";
        public string X_AxisLabel { get { return _X_AxisLabel; } set { _X_AxisLabel = value; OnPropertyChanged("X_AxisLabel"); } }
        private bool _SecondsEnabled = true;
        public bool SecondsEnabled { get { return _SecondsEnabled; } set { _SecondsEnabled = value; OnPropertyChanged("SecondsEnabled"); } }

        // The series the graph handler binds by name ("ChartValues_D1_A" ... "ChartValues_L2_L") and the axis limits ("AxisMin_0" ... "AxisMax_11").
        public ChartValues<DataPlotModel> ChartValues_D1_A { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D1_B { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D1_C { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D1_D { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D1_E { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D1_F { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D1_G { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D1_H { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D1_I { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D1_J { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D1_K { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D1_L { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S1_A { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S1_B { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S1_C { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S1_D { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S1_E { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S1_F { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S1_G { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S1_H { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S1_I { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S1_J { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S1_K { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S1_L { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L1_A { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L1_B { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L1_C { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L1_D { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L1_E { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L1_F { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L1_G { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L1_H { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L1_I { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L1_J { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L1_K { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L1_L { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D2_A { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D2_B { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D2_C { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D2_D { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D2_E { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D2_F { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D2_G { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D2_H { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D2_I { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D2_J { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D2_K { get; set; }
        public ChartValues<DataPlotModel> ChartValues_D2_L { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S2_A { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S2_B { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S2_C { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S2_D { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S2_E { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S2_F { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S2_G { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S2_H { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S2_I { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S2_J { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S2_K { get; set; }
        public ChartValues<DataPlotModel> ChartValues_S2_L { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L2_A { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L2_B { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L2_C { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L2_D { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L2_E { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L2_F { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L2_G { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L2_H { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L2_I { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L2_J { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L2_K { get; set; }
        public ChartValues<DataPlotModel> ChartValues_L2_L { get; set; }

        public double AxisMin_0 { get { return _axisMin_0; } set { _axisMin_0 = value; OnPropertyChanged("AxisMin_0"); } }
        public double AxisMax_0 { get { return _axisMax_0; } set { _axisMax_0 = value; OnPropertyChanged("AxisMax_0"); } }
        public double AxisMin_1 { get { return _axisMin_1; } set { _axisMin_1 = value; OnPropertyChanged("AxisMin_1"); } }
        public double AxisMax_1 { get { return _axisMax_1; } set { _axisMax_1 = value; OnPropertyChanged("AxisMax_1"); } }
        public double AxisMin_2 { get { return _axisMin_2; } set { _axisMin_2 = value; OnPropertyChanged("AxisMin_2"); } }
        public double AxisMax_2 { get { return _axisMax_2; } set { _axisMax_2 = value; OnPropertyChanged("AxisMax_2"); } }
        /// <summary>
        /// Limits 3..11 start at 0 and 3 until InitGraphControl copies lst_AxisMin/lst_AxisMax into
        /// them.
        /// </summary>
        private double _axisMin_3 = 0;
        public double AxisMin_3 { get { return _axisMin_3; } set { _axisMin_3 = value; OnPropertyChanged("AxisMin_3"); } }
        private double _axisMax_3 = 3;
        public double AxisMax_3 { get { return _axisMax_3; } set { _axisMax_3 = value; OnPropertyChanged("AxisMax_3"); } }
        private double _axisMin_4 = 0;
        public double AxisMin_4 { get { return _axisMin_4; } set { _axisMin_4 = value; OnPropertyChanged("AxisMin_4"); } }
        private double _axisMax_4 = 3;
        public double AxisMax_4 { get { return _axisMax_4; } set { _axisMax_4 = value; OnPropertyChanged("AxisMax_4"); } }
        private double _axisMin_5 = 0;
        public double AxisMin_5 { get { return _axisMin_5; } set { _axisMin_5 = value; OnPropertyChanged("AxisMin_5"); } }
        private double _axisMax_5 = 3;
        public double AxisMax_5 { get { return _axisMax_5; } set { _axisMax_5 = value; OnPropertyChanged("AxisMax_5"); } }
        private double _axisMin_6 = 0;
        public double AxisMin_6 { get { return _axisMin_6; } set { _axisMin_6 = value; OnPropertyChanged("AxisMin_6"); } }
        private double _axisMax_6 = 3;
        public double AxisMax_6 { get { return _axisMax_6; } set { _axisMax_6 = value; OnPropertyChanged("AxisMax_6"); } }
        private double _axisMin_7 = 0;
        public double AxisMin_7 { get { return _axisMin_7; } set { _axisMin_7 = value; OnPropertyChanged("AxisMin_7"); } }
        private double _axisMax_7 = 3;
        public double AxisMax_7 { get { return _axisMax_7; } set { _axisMax_7 = value; OnPropertyChanged("AxisMax_7"); } }
        private double _axisMin_8 = 0;
        public double AxisMin_8 { get { return _axisMin_8; } set { _axisMin_8 = value; OnPropertyChanged("AxisMin_8"); } }
        private double _axisMax_8 = 3;
        public double AxisMax_8 { get { return _axisMax_8; } set { _axisMax_8 = value; OnPropertyChanged("AxisMax_8"); } }
        private double _axisMin_9 = 0;
        public double AxisMin_9 { get { return _axisMin_9; } set { _axisMin_9 = value; OnPropertyChanged("AxisMin_9"); } }
        private double _axisMax_9 = 3;
        public double AxisMax_9 { get { return _axisMax_9; } set { _axisMax_9 = value; OnPropertyChanged("AxisMax_9"); } }
        private double _axisMin_10 = 0;
        public double AxisMin_10 { get { return _axisMin_10; } set { _axisMin_10 = value; OnPropertyChanged("AxisMin_10"); } }
        private double _axisMax_10 = 3;
        public double AxisMax_10 { get { return _axisMax_10; } set { _axisMax_10 = value; OnPropertyChanged("AxisMax_10"); } }
        private double _axisMin_11 = 0;
        public double AxisMin_11 { get { return _axisMin_11; } set { _axisMin_11 = value; OnPropertyChanged("AxisMin_11"); } }
        private double _axisMax_11 = 3;
        public double AxisMax_11 { get { return _axisMax_11; } set { _axisMax_11 = value; OnPropertyChanged("AxisMax_11"); } }

        /// <summary>The graphs start empty, each at the axis limits made in the constructor (lst_AxisMin/lst_AxisMax by slot).</summary>
        void InitGraphControl()
        {
            // Every series in all six channel lists is emptied, whichever slots are selected.
            List<ChartValues<DataPlotModel>>[] channels = { lst_ChartValuesX_D1, lst_ChartValuesX_S1, lst_ChartValuesX_L1, lst_ChartValuesX_D2, lst_ChartValuesX_S2, lst_ChartValuesX_L2 };
            foreach (var channel in channels)
                foreach (var values in channel)
                    values.Clear();
            // The limits are found by name through reflection, so AxisMin_i and AxisMax_i must
            // exist for each i below slotCount. With slotCount above 12, GetProperty returns null
            // and SetValue throws; for i = 3, AxisMin_3 takes lst_AxisMin[3].
            for (int i = 0; i < slotCount; i++)
            {
                GetType().GetProperty("AxisMin_" + i).SetValue(this, lst_AxisMin[i]);
                GetType().GetProperty("AxisMax_" + i).SetValue(this, lst_AxisMax[i]);
            }
        }

        /// <summary>
        /// The plotting core: the slot records of one stream packet (from the view's DataHandler) go to the series
        /// of every graph that shows that slot's channel (dark, signal, lit of channel 1 and 2), each series keeping
        /// the graph's rolling buffer size; the x value is the graph's time in seconds (time axis) or its sample
        /// count. The records are counted per slot for the output data rate, kept in MemoryBuffer, sent on UDP when
        /// it is on and handed to the math operation plot.
        /// </summary>
        public void UpdateGraphView1(IList<ADPD4x00DataModel> ADPD4x00Data)
        {
            // A paused packet is dropped entirely: nothing is counted, buffered, sent on UDP or
            // plotted.
            if (ADPD4x00Data == null || IsPauseClicked)
                return;
            try
            {
                // One record per slot, by the slot of its stream address; slots without data stay empty.
                ADPD4x00DataModel[] slotData = new ADPD4x00DataModel[slotCount];
                // Later code reads isDataAvailable for every slot, so each entry must be a
                // non-null object before any record is placed.
                for (int i = 0; i < slotCount; i++)
                    slotData[i] = new ADPD4x00DataModel();
                foreach (ADPD4x00DataModel data in ADPD4x00Data)
                {
                    // The slot index is Slot_UID minus
                    // DataHandler.RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM1, so a record whose
                    // Slot_UID is that value plus 2 goes to slot 2.
                    int slot = data.Slot_UID - DataHandler.RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM1;
                    // Out-of-range slots and records without data are skipped. If two records
                    // share a slot, the later one replaces the earlier, but both are counted.
                    if (slot < 0 || slot >= slotCount || !data.isDataAvailable)
                        continue;
                    slotData[slot] = data;
                    slotSampleCount[slot]++;
                    // The MemoryBuffer columns per slot are: 0 CH1 dark, 1 CH1 signal, 2 CH2 dark,
                    // 3 CH2 signal, 4 CH1 lit, 5 CH2 lit. A slot with no data in this packet keeps
                    // its previous values.
                    MemoryBuffer[slot, 0] = data.CH1_data.Dark;
                    MemoryBuffer[slot, 1] = data.CH1_data.Signal;
                    MemoryBuffer[slot, 2] = data.CH2_data.Dark;
                    MemoryBuffer[slot, 3] = data.CH2_data.Signal;
                    MemoryBuffer[slot, 4] = data.CH1_data.Lit;
                    MemoryBuffer[slot, 5] = data.CH2_data.Lit;
                }

                if (ms_graphhandler != null)
                {
                    // The lock is held for the whole pass over all graphs, so other holders of
                    // m_lock wait until every series has been updated.
                    lock (ms_graphhandler.m_lock)
                    {
                        foreach (GraphControlProperties graphProp in ms_graphhandler.lst_graphcontrolProp)
                        {
                            // The union of the six channel selections gives the slots shown on
                            // this graph; Union also drops duplicates.
                            List<SLOTX> slots = graphProp.x1_slots_D1.Union(graphProp.x1_slots_S1).Union(graphProp.x1_slots_L1)
                                .Union(graphProp.x1_slots_D2).Union(graphProp.x1_slots_S2).Union(graphProp.x1_slots_L2).ToList();
                            // The first selected slot with data in this packet sets the x value. A
                            // graph with no such slot gets no point, and its time or sample count
                            // does not move.
                            ADPD4x00DataModel first = slots.Select(s => slotData[(int)s]).FirstOrDefault(d => d.isDataAvailable);
                            if (first == null)
                                continue;
                            double x;
                            // On the time axis, x adds up the gaps between successive stamps, so
                            // stamps of 1000 then 1040 add 0.04 s. While prev_timestamp is 0 the
                            // stamp is only stored. The stamp comes from whichever selected slot
                            // has data first, which can change from packet to packet.
                            if (isTimeAxisEnabled)
                            {
                                // Stream timestamps are in ms.
                                if (graphProp.prev_timestamp != 0)
                                    graphProp.timeStamp += (first.TimeStamp - graphProp.prev_timestamp) / 1000.0;
                                graphProp.prev_timestamp = first.TimeStamp;
                                x = graphProp.timeStamp;
                            }
                            else
                            {
                                // On the sample-count axis, x is the count before the increment,
                                // so a graph's first point sits at 0.
                                x = graphProp.sampleCount++;
                            }
                            // A size of 0 or less leaves the series untrimmed.
                            int bufferSize = graphProp.rollingBufferSize_MultiSlot;
                            // Each call adds only to the series of the slots selected for that
                            // channel, so a slot can appear on some channel plots of a graph and
                            // not on others.
                            AddPoints(graphProp.x1_slots_D1, lst_ChartValuesX_D1, slotData, d => d.CH1_data.Dark, x, bufferSize);
                            AddPoints(graphProp.x1_slots_S1, lst_ChartValuesX_S1, slotData, d => d.CH1_data.Signal, x, bufferSize);
                            AddPoints(graphProp.x1_slots_L1, lst_ChartValuesX_L1, slotData, d => d.CH1_data.Lit, x, bufferSize);
                            AddPoints(graphProp.x1_slots_D2, lst_ChartValuesX_D2, slotData, d => d.CH2_data.Dark, x, bufferSize);
                            AddPoints(graphProp.x1_slots_S2, lst_ChartValuesX_S2, slotData, d => d.CH2_data.Signal, x, bufferSize);
                            AddPoints(graphProp.x1_slots_L2, lst_ChartValuesX_L2, slotData, d => d.CH2_data.Lit, x, bufferSize);
                        }
                    }
                }

                // UDP and the math plot get the whole slot array, empty placeholders included.
                if (_IsUDPON)
                    UDPtransferMultiSlot(slotData, intStatusData);
                if (mathDataPlot_Inst != null)
                    UpdateMathExpressionGraph(slotData);
            }
            catch (Exception e)
            {
                // A failure stops the rest of this packet and is only written to the console.
                // Points already added stay in their series.
                Console.WriteLine("Exception in UpdateGraphView1 API = " + e);
            }
        }

        /// <summary>
        /// For each selected slot with data, this appends (x, value) to series[slot], then drops
        /// the oldest points until the count is within bufferSize. With bufferSize 500 and 500
        /// points present, the add makes 501 and one point is removed.
        /// </summary>
        void AddPoints(List<SLOTX> slots, List<ChartValues<DataPlotModel>> series, ADPD4x00DataModel[] slotData, Func<ADPD4x00DataModel, double> value, double x, int bufferSize)
        {
            foreach (SLOTX slot in slots)
            {
                ADPD4x00DataModel data = slotData[(int)slot];
                if (!data.isDataAvailable)
                    continue;
                ChartValues<DataPlotModel> values = series[(int)slot];
                values.Add(new DataPlotModel { timestamp = x, Value = value(data) });
                // This is a while rather than an if, so if the buffer size shrinks between
                // packets, the whole excess is removed at once.
                while (bufferSize > 0 && values.Count > bufferSize)
                    values.RemoveAt(0);
            }
        }

        /// <summary>
        /// Runs on a worker thread while IsCalculateODR_TaskAlive: about once a second the samples counted per slot
        /// go to UpdateODR (not while paused) and the counters start again.
        /// </summary>
        public void StartOdRCount()
        {
            try
            {
                while (IsCalculateODR_TaskAlive)
                {
                    // Each counter is read and zeroed in one atomic step. A sample counted during
                    // the swap lands in this reading or the next one, never in neither.
                    int[] c = new int[12];
                    for (int i = 0; i < 12; i++)
                        c[i] = Interlocked.Exchange(ref slotSampleCount[i], 0);
                    // Counts drained while paused are thrown away, so the first reading after
                    // resuming covers only time since then.
                    if (!IsPauseClicked)
                        UpdateODR(c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7], c[8], c[9], c[10], c[11]);
                    // The interval is the sleep plus the time UpdateODR takes, so readings come a
                    // little more than a second apart.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception exp)
            {
                // Any exception ends the loop, and no more readings are made until StartOdRCount
                // runs again.
                Console.WriteLine(exp.Message);
            }
        }

        /// <summary>Clears the averaging windows and counters, and shows "0.00" on every graph.</summary>
        public void Reset_ODRMeasurement()
        {
            List<int>[] lists = { list_SlotA, list_SlotB, list_SlotC, list_SlotD, list_SlotE, list_SlotF, list_SlotG, list_SlotH, list_SlotI, list_SlotJ, list_SlotK, list_SlotL };
            foreach (List<int> list in lists)
                list.Clear();
            for (int i = 0; i < 12; i++)
                slotSampleCount[i] = 0;
            // Without a graph handler or a running WPF application, only the lists and counters
            // are cleared.
            if (ms_graphhandler == null || Application.Current == null)
                return;
            // Invoke runs on the UI thread and blocks the caller until every graph's value has
            // been set.
            Application.Current.Dispatcher.Invoke(() =>
            {
                foreach (GraphControlProperties graphProp in ms_graphhandler.lst_graphcontrolProp)
                    if (graphProp.uc_GraphContainer != null)
                        graphProp.uc_GraphContainer.MeasuredODRValue = "0.00";
            });
        }
    }
}
