/*
 * Keeps the plotted channels of two ADPD slots in step with checkbox events and lays them out on a
 * pool of two LiveCharts panels, plus an optional math-operation panel. SloSelectionChanged and
 * CalibSlotSelectionChanged hold m_lock while they turn a control name and check state into a
 * channel and a slot. They then run three steps in order: HandleSlotSelection edits the
 * GraphControlProperties list and its per-slot data queues, UpdateSubscribeCount writes the slot's
 * subscription count into the shared transfer instance, and HandleGraphControlCreation builds
 * panels and adds or removes prebuilt LineSeries. Each channel owns two series whose Values are
 * bound by property name, the first to the "_A" name and the second to the "_B" name. Panels reach
 * the screen only through UpdateGraphCollection_callback, and series changes are reported through
 * ClearChartValue_Callback. GraphSelectionCheckedChanged switches between separate, overlapped and
 * math-operation layouts.
 */
using DataClass.Util;
using DataHandler.Util;
using LiveCharts;
using LiveCharts.Definitions.Series;
using LiveCharts.Wpf;
using LiveCharts.Wpf.Charts.Base;
using Analog.Generic;
using Analog.NetworkTransferClass;
using ADPD.Util;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows;
using System.Windows.Media;
using ADPD.View;
using System.Collections.Concurrent;
using System.Windows.Data;
using System.Globalization;

namespace ADPD
{
    public class ADPDGraphHandler
    {
        #region Variables
        /// <summary>
        /// Colour of the first Y axis (index 0), the one titled "Y2-Axis". BrushConverter parses it
        /// again each time an axis set is built.
        /// </summary>
        private const string Y1AxisBrushColor = "#BA142A";
        /// <summary>
        /// Colour of the second Y axis (index 1), titled "Y1-Axis". Series with ScalesYAt = 1 plot
        /// against this axis.
        /// </summary>
        private const string Y2AxisBrushColor = "#1F66AC";
        /// <summary>
        /// Static, so every instance shares it. update_graphlist resets it at the start of each
        /// call and sets it once the channel has been placed in an existing or a new graph entry.
        /// </summary>
        private static bool is_graphlist_updated = false;

        /// <summary>
        /// Process-wide transfer instance. The handler reads isSmokeOpened and is_efuse_enabled
        /// from it and writes is_Math, is_MathCalibrated and dict_adpd_activeSlots.
        /// </summary>
        M2M2UARTTransferClass m2m2UartTransferClass;
        /// <summary>
        /// Current layout. Series titles, panel grouping, panel labels and the math panel all
        /// branch on it. GraphSelectionCheckedChanged does not assign it; it reports the new choice
        /// through UpdateGraphSelection_Callback.
        /// </summary>
        public GRAPH_SELECTION adpd_graphSelection { get; set; }

        /// <summary>
        /// While this is true, GraphSelectionCheckedChanged and RemoveGraphElement leave the
        /// existing graph entries and panels untouched.
        /// </summary>
        public bool isGraphSelectInitialized = true;

        /// <summary>
        /// Serialises the two selection-change entry points against each other; the other public
        /// methods run without it.
        /// </summary>
        public readonly object m_lock = new object();
        /// <summary>
        /// Static flags shared by all instances. isTimeAxisEnabled picks the seconds or samples X
        /// axis. The other three choose the Y axis titles and are tested in the order count, CTR,
        /// PTR, so the first true one wins.
        /// </summary>
        public static bool isTimeAxisEnabled = true, isCountEnabled = true, isCTREnabled = false, isPTREnabled = false;
        public static bool SkipInitialControlAddition_SlotA = false, SkipInitialControlAddition_SlotB = false;
        /// <summary>
        /// One-shot guards read by SloSelectionChanged. A set flag swallows the next event for that
        /// channel and is cleared at the same time. Either the A flag or the B flag of a channel
        /// suppresses the event, whichever slot the control name carries.
        /// </summary>
        public bool SkipCtrlAddition_Ch1A = false,
            SkipCtrlAddition_Ch2A = false,
            SkipCtrlAddition_Ch3A = false,
            SkipCtrlAddition_Ch4A = false,
            SkipCtrlAddition_Sum16A = false,
            SkipCtrlAddition_Sum32A = false,
            SkipCtrlAddition_Ch1B = false,
            SkipCtrlAddition_Ch2B = false,
            SkipCtrlAddition_Ch3B = false,
            SkipCtrlAddition_Ch4B = false,
            SkipCtrlAddition_Sum16B = false,
            SkipCtrlAddition_Sum32B = false;

        /// <summary>
        /// Pool of two containers, charts, series panes and axis sets. Element i belongs to the
        /// graph control whose enum value is i. Init_ChartControls replaces every element with a
        /// fresh object.
        /// </summary>
        List<GraphControlView> GraphControlViewCollection = new List<GraphControlView>();
        List<CartesianChart> ChartControlCollection = new List<CartesianChart>();
        List<SeriesCollection> SeriesCollection = new List<SeriesCollection>();
        List<AxesCollection> YaxisCollection = new List<AxesCollection>();
        List<AxesCollection> XaxisCollection = new List<AxesCollection>();

        /// <summary>
        /// Two series per channel, built by PopulateLineSeries. Element 0 binds the "_A" name and
        /// element 1 the "_B" name. AddtoCurveList_graphPane picks one by casting the slot to int.
        /// </summary>
        List<LineSeries> LineSeriesCollection_CH1 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_CH2 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_CH3 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_CH4 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_SUM16 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_SUM32 = new List<LineSeries>();
        /// <summary>
        /// Efuse series are only built when the transfer instance reports isSmokeOpened. Otherwise
        /// these lists stay empty, and indexing them in AddtoCurveList_graphPane throws an index
        /// error that its catch logs.
        /// </summary>
        List<LineSeries> LineSeriesCollection_EFuseCH1 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_EFuseCH2 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_EFuseCH3 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_EFuseCH4 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_EFuseSUM16 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_EFuseSUM32 = new List<LineSeries>();

        /// <summary>
        /// Stroke brushes for each channel's pair: the first brush goes to the slot A series and
        /// the second to the slot B series.
        /// </summary>
        List<SolidColorBrush> LineColor_CH1 = new List<SolidColorBrush>() { Brushes.SlateGray, Brushes.DarkGoldenrod };
        List<SolidColorBrush> LineColor_CH2 = new List<SolidColorBrush>() { Brushes.Blue, Brushes.Red };
        List<SolidColorBrush> LineColor_CH3 = new List<SolidColorBrush>() { Brushes.Green, Brushes.SkyBlue };
        List<SolidColorBrush> LineColor_CH4 = new List<SolidColorBrush>() { Brushes.DarkOrange, Brushes.Violet };
        List<SolidColorBrush> LineColor_SUM16 = new List<SolidColorBrush>() { Brushes.DeepPink, Brushes.Magenta };
        List<SolidColorBrush> LineColor_SUM32 = new List<SolidColorBrush>() { Brushes.Brown, Brushes.Chocolate };
        List<SolidColorBrush> LineColor_EFUSECH1 = new List<SolidColorBrush>() { Brushes.BlueViolet, Brushes.CornflowerBlue };
        List<SolidColorBrush> LineColor_EFUSECH2 = new List<SolidColorBrush>() { Brushes.DarkTurquoise, Brushes.DarkSlateGray };
        List<SolidColorBrush> LineColor_EFUSECH3 = new List<SolidColorBrush>() { Brushes.DarkSalmon, Brushes.DeepSkyBlue };
        List<SolidColorBrush> LineColor_EFUSECH4 = new List<SolidColorBrush>() { Brushes.MediumOrchid, Brushes.Orange };
        List<SolidColorBrush> LineColor_EFUSESUM16 = new List<SolidColorBrush>() { Brushes.Gray, Brushes.Green };
        List<SolidColorBrush> LineColor_EFUSESUM32 = new List<SolidColorBrush>() { Brushes.MediumVioletRed, Brushes.Black };

        /// <summary>
        /// Binding paths such as "ChartValues_CH1_A" and "ChartValues_CH1_B".
        /// PopulateBindingNameList appends without clearing, and readers only use elements 0 and 1.
        /// </summary>
        List<string> BindingNameCollection_CH1 = new List<string>();
        List<string> BindingNameCollection_CH2 = new List<string>();
        List<string> BindingNameCollection_CH3 = new List<string>();
        List<string> BindingNameCollection_CH4 = new List<string>();
        List<string> BindingNameCollection_SUM16 = new List<string>();
        List<string> BindingNameCollection_SUM32 = new List<string>();
        List<string> BindingNameCollection_EfuseCH1 = new List<string>();
        List<string> BindingNameCollection_EfuseCH2 = new List<string>();
        List<string> BindingNameCollection_EfuseCH3 = new List<string>();
        List<string> BindingNameCollection_EfuseCH4 = new List<string>();
        List<string> BindingNameCollection_EfuseSUM16 = new List<string>();
        List<string> BindingNameCollection_EfuseSUM32 = new List<string>();

        /// <summary>
        /// After any PopulateBindingNameList call these hold exactly "AxisMin_0", "AxisMin_1" and
        /// "AxisMax_0", "AxisMax_1", because that method clears them on every call.
        /// </summary>
        List<string> lst_AxisMin_BindingName = new List<string>();
        List<string> lst_AxisMax_BindingName = new List<string>();


        /// <summary>
        /// The math-operation panel lives outside the two-element pool. Both fields are null until
        /// createMathOperationGraphView runs, and removeMathOperationGraphView sets them back to
        /// null.
        /// </summary>
        private GraphControlView GraphControlViewMathOperation;
        private CartesianChart ChartControlMathOperation;

        /// <summary>
        /// One entry per visible panel. It holds the slots shown per channel, the per-slot data
        /// queues, the sample rate, the rolling buffer size and the pooled control it occupies.
        /// </summary>
        public List<GraphControlProperties> lst_graphcontrolProp = new List<GraphControlProperties>();
        /// <summary>
        /// Slots unchecked while not streaming. A later check while still not streaming removes one
        /// occurrence.
        /// </summary>
        private List<Analog.NetworkTransferClass.M2M2UARTTransferClass.ADPDSLOT> lst_PendingUnsubSlot = new List<Analog.NetworkTransferClass.M2M2UARTTransferClass.ADPDSLOT>();
        /// <summary>
        /// Two-entry pool that records whether GRAPH_CONTROL_1 and GRAPH_CONTROL_2 are in use.
        /// create_newlist claims the first free entry, and the removal paths free it again.
        /// </summary>
        List<GraphControl_Status> lst_graphcontrol_status = new List<GraphControl_Status>();
        /// <summary>
        /// Per-slot record of which regular channels are checked, maintained by
        /// update_channelStatusList.
        /// </summary>
        List<Channel_Status> lst_channel_status = new List<Channel_Status>();

        /// <summary>
        /// Sample rate per slot, read by create_newlist. It must hold a slot before the first
        /// channel of that slot is checked; otherwise the lookup throws KeyNotFoundException.
        /// </summary>
        public Dictionary<SLOTX, decimal> dict_slotx_SampleRate = new Dictionary<SLOTX, decimal>();

        #endregion

        #region Events and Callback

        /// <summary>
        /// Receives a panel with ADD and true when the panel is built, and with REMOVE and false
        /// when it is torn down. The handler never places views on screen itself.
        /// </summary>
        public Action<GraphControlView, OPERATION, bool> UpdateGraphCollection_callback;
        /// <summary>
        /// Called with the series index (0 for the "_A" series, 1 for the "_B" series) and the
        /// channel each time a series is added to or removed from a pane.
        /// </summary>
        public Action<int, ADPD_CHANNEL_TYPE> ClearChartValue_Callback;
        /// <summary>
        /// Receives the layout chosen in GraphSelectionCheckedChanged, which invokes it without a
        /// null check.
        /// </summary>
        public Action<GRAPH_SELECTION> UpdateGraphSelection_Callback;
        #endregion

        #region Constructor, Setter and Getter

        /// <summary>
        /// Builds the binding names first, because PopulateLineSeries splits them into titles and
        /// binding paths. Then it builds the chart pool, the series, and finally both status pools.
        /// An exception is logged and leaves every later step undone.
        /// </summary>
        public ADPDGraphHandler()
        {
            try
            {
                // Fetched before anything else because isSmokeOpened, checked below, decides
                // whether the efuse channels get names and series at all.
                m2m2UartTransferClass = M2M2UARTTransferClass.Instance;
                adpd_graphSelection = GRAPH_SELECTION.NO_OVERLAP;

                PopulateBindingNameList(BindingNameCollection_CH1, ADPD_CHANNEL_TYPE.CH1);
                PopulateBindingNameList(BindingNameCollection_CH2, ADPD_CHANNEL_TYPE.CH2);
                PopulateBindingNameList(BindingNameCollection_CH3, ADPD_CHANNEL_TYPE.CH3);
                PopulateBindingNameList(BindingNameCollection_CH4, ADPD_CHANNEL_TYPE.CH4);
                PopulateBindingNameList(BindingNameCollection_SUM16, ADPD_CHANNEL_TYPE.SUM16);
                PopulateBindingNameList(BindingNameCollection_SUM32, ADPD_CHANNEL_TYPE.SUM32);
                if (m2m2UartTransferClass.isSmokeOpened)
                {
                    PopulateBindingNameList(BindingNameCollection_EfuseCH1, ADPD_CHANNEL_TYPE.EFUSE_CH1);
                    PopulateBindingNameList(BindingNameCollection_EfuseCH2, ADPD_CHANNEL_TYPE.EFUSE_CH2);
                    PopulateBindingNameList(BindingNameCollection_EfuseCH3, ADPD_CHANNEL_TYPE.EFUSE_CH3);
                    PopulateBindingNameList(BindingNameCollection_EfuseCH4, ADPD_CHANNEL_TYPE.EFUSE_CH4);
                    PopulateBindingNameList(BindingNameCollection_EfuseSUM16, ADPD_CHANNEL_TYPE.EFUSE_SUM16);
                    PopulateBindingNameList(BindingNameCollection_EfuseSUM32, ADPD_CHANNEL_TYPE.EFUSE_SUM32);
                }

                // Must run before any selection change, since getGraphControlElement indexes the
                // two-element pool lists this call fills.
                Init_ChartControls();

                PopulateLineSeries(BindingNameCollection_CH1, LineSeriesCollection_CH1, LineColor_CH1, adpd_graphSelection);
                PopulateLineSeries(BindingNameCollection_CH2, LineSeriesCollection_CH2, LineColor_CH2, adpd_graphSelection);
                PopulateLineSeries(BindingNameCollection_CH3, LineSeriesCollection_CH3, LineColor_CH3, adpd_graphSelection);
                PopulateLineSeries(BindingNameCollection_CH4, LineSeriesCollection_CH4, LineColor_CH4, adpd_graphSelection);
                PopulateLineSeries(BindingNameCollection_SUM16, LineSeriesCollection_SUM16, LineColor_SUM16, adpd_graphSelection);
                PopulateLineSeries(BindingNameCollection_SUM32, LineSeriesCollection_SUM32, LineColor_SUM32, adpd_graphSelection);
                if (m2m2UartTransferClass.isSmokeOpened)
                {
                    PopulateLineSeries(BindingNameCollection_EfuseCH1, LineSeriesCollection_EFuseCH1, LineColor_EFUSECH1, adpd_graphSelection);
                    PopulateLineSeries(BindingNameCollection_EfuseCH2, LineSeriesCollection_EFuseCH2, LineColor_EFUSECH2, adpd_graphSelection);
                    PopulateLineSeries(BindingNameCollection_EfuseCH3, LineSeriesCollection_EFuseCH3, LineColor_EFUSECH3, adpd_graphSelection);
                    PopulateLineSeries(BindingNameCollection_EfuseCH4, LineSeriesCollection_EFuseCH4, LineColor_EFUSECH4, adpd_graphSelection);
                    PopulateLineSeries(BindingNameCollection_EfuseSUM16, LineSeriesCollection_EFuseSUM16, LineColor_EFUSESUM16, adpd_graphSelection);
                    PopulateLineSeries(BindingNameCollection_EfuseSUM32, LineSeriesCollection_EFuseSUM32, LineColor_EFUSESUM32, adpd_graphSelection);
                }

                // Both pooled controls start free, so the first two new entries get
                // GRAPH_CONTROL_1 and then GRAPH_CONTROL_2.
                lst_graphcontrol_status.Clear();
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_1, is_enabled = false });
                lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_2, is_enabled = false });

                lst_channel_status.Clear();
                // Both slots start with every regular channel unchecked.
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTA, is_CH1_checked = false, is_CH2_checked = false, is_CH3_checked = false, is_CH4_checked = false, is_SUM16_checked = false, is_SUM32_checked = false });
                lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTB, is_CH1_checked = false, is_CH2_checked = false, is_CH3_checked = false, is_CH4_checked = false, is_SUM16_checked = false, is_SUM32_checked = false });
            }
            catch (Exception ex)
            {
                // The failure is only logged. Later calls may then find the pool, series or status
                // lists partly built.
                Console.WriteLine("Exception in ADPDGraphHandler : " + ex.Message);
            }
        }

        /// <summary>
        /// Retitles the existing series after a layout change without rebuilding them, so their
        /// bindings and stroke colours stay as they are.
        /// </summary>
        public void Update_Lineseries_Legend()
        {
            UpdateLineSeries(BindingNameCollection_CH1, LineSeriesCollection_CH1, adpd_graphSelection);
            UpdateLineSeries(BindingNameCollection_CH2, LineSeriesCollection_CH2, adpd_graphSelection);
            UpdateLineSeries(BindingNameCollection_CH3, LineSeriesCollection_CH3, adpd_graphSelection);
            UpdateLineSeries(BindingNameCollection_CH4, LineSeriesCollection_CH4, adpd_graphSelection);
            UpdateLineSeries(BindingNameCollection_SUM16, LineSeriesCollection_SUM16, adpd_graphSelection);
            UpdateLineSeries(BindingNameCollection_SUM32, LineSeriesCollection_SUM32, adpd_graphSelection);
            if (m2m2UartTransferClass.isSmokeOpened)
            {
                UpdateLineSeries(BindingNameCollection_EfuseCH1, LineSeriesCollection_EFuseCH1, adpd_graphSelection);
                UpdateLineSeries(BindingNameCollection_EfuseCH2, LineSeriesCollection_EFuseCH2, adpd_graphSelection);
                UpdateLineSeries(BindingNameCollection_EfuseCH3, LineSeriesCollection_EFuseCH3, adpd_graphSelection);
                UpdateLineSeries(BindingNameCollection_EfuseCH4, LineSeriesCollection_EFuseCH4, adpd_graphSelection);
                UpdateLineSeries(BindingNameCollection_EfuseSUM16, LineSeriesCollection_EFuseSUM16, adpd_graphSelection);
                UpdateLineSeries(BindingNameCollection_EfuseSUM32, LineSeriesCollection_EFuseSUM32, adpd_graphSelection);
            }
        }

        /// <summary>
        /// Recomputes the titles of elements 0 and 1 with the same split PopulateLineSeries uses.
        /// With fewer than two names or two series, the loop throws and the catch logs it.
        /// </summary>
        public void UpdateLineSeries(IList<string> bindingNameCollection, IList<LineSeries> lineSeriesCollection, GRAPH_SELECTION graphSelection)
        {
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    string displayTitle;
                    // Example: "ChartValues_CH1_B" splits into ChartValues, CH1 and B. That gives
                    // the title "CH1_B" in OVERLAP or OPERATION and "CH1" otherwise.
                    // "ChartValues_EFUSE_CH1_A" gives "EFUSE_CH1" and "EFUSE".
                    string[] values = bindingNameCollection[i].Split('_');
                    string colorCode = values[1] + "_" + values[2];

                    // OVERLAP and OPERATION show both slots in one panel, labelled "SlotA and
                    // SlotB", so their titles keep the slot suffix.
                    if (graphSelection == GRAPH_SELECTION.OVERLAP || graphSelection == GRAPH_SELECTION.OPERATION)
                    {
                        displayTitle = colorCode;
                    }
                    else
                    {
                        displayTitle = values[1];
                    }
                    lineSeriesCollection[i].Title = displayTitle;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PopulateLineSeries : " + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds only the axis sets from the current static axis flags and re-applies them,
        /// keeping the existing chart and pane objects.
        /// </summary>
        public void Update_ChartControls()
        {
            try
            {
                // The axes are cleared and refilled inside the same AxesCollection objects, so
                // charts that already hold those collections get the new axes.
                Init_AxisCollection(XaxisCollection, AXIS_TYPE.X_AXIS);
                Init_AxisCollection(YaxisCollection, AXIS_TYPE.Y_AXIS);
                for (int i = 0; i < 2; i++)
                {
                    ChartControlCollection[i].Series = SeriesCollection[i];
                    ChartControlCollection[i].AxisX = XaxisCollection[i];
                    ChartControlCollection[i].AxisY = YaxisCollection[i];
                    ChartControlCollection[i].LegendLocation = LegendLocation.Top;
                    ChartControlCollection[i].DisableAnimations = true;
                    ChartControlCollection[i].DataTooltip = null;
                    ChartControlCollection[i].Hoverable = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Init_ChartControls API = " + ex);
            }
        }

        /// <summary>
        /// Replaces every pooled view, pane, axis set and chart with a new object and wires them
        /// together. Graph entries that already stored a pane or a view keep pointing to the
        /// previous objects.
        /// </summary>
        public void Init_ChartControls()
        {
            try
            {
                PopulateListItems(GraphControlViewCollection);
                PopulateListItems(SeriesCollection);
                PopulateListItems(XaxisCollection);
                PopulateListItems(YaxisCollection);
                PopulateListItems(ChartControlCollection);

                Init_AxisCollection(XaxisCollection, AXIS_TYPE.X_AXIS);
                Init_AxisCollection(YaxisCollection, AXIS_TYPE.Y_AXIS);
                // Chart i gets pane i and axis sets i, matching the index getGraphControlElement
                // derives from the control enum.
                for (int i = 0; i < 2; i++)
                {
                    ChartControlCollection[i].Series = SeriesCollection[i];
                    ChartControlCollection[i].AxisX = XaxisCollection[i];
                    ChartControlCollection[i].AxisY = YaxisCollection[i];
                    ChartControlCollection[i].LegendLocation = LegendLocation.Top;
                    ChartControlCollection[i].DisableAnimations = true;
                    ChartControlCollection[i].DataTooltip = null;
                    ChartControlCollection[i].Hoverable = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Init_ChartControls API = " + ex.Message);
            }
        }

        /// <summary>
        /// Each call appends two more names to every list. Readers only use the first two, so
        /// repeated calls leave titles and bindings as they were.
        /// </summary>
        public void Init_BindingNameList()
        {
            PopulateBindingNameList(BindingNameCollection_CH1, ADPD_CHANNEL_TYPE.CH1);
            PopulateBindingNameList(BindingNameCollection_CH2, ADPD_CHANNEL_TYPE.CH2);
            PopulateBindingNameList(BindingNameCollection_CH3, ADPD_CHANNEL_TYPE.CH3);
            PopulateBindingNameList(BindingNameCollection_CH4, ADPD_CHANNEL_TYPE.CH4);
            PopulateBindingNameList(BindingNameCollection_SUM16, ADPD_CHANNEL_TYPE.SUM16);
            PopulateBindingNameList(BindingNameCollection_SUM32, ADPD_CHANNEL_TYPE.SUM32);
            if (m2m2UartTransferClass.isSmokeOpened)
            {
                PopulateBindingNameList(BindingNameCollection_EfuseCH1, ADPD_CHANNEL_TYPE.EFUSE_CH1);
                PopulateBindingNameList(BindingNameCollection_EfuseCH2, ADPD_CHANNEL_TYPE.EFUSE_CH2);
                PopulateBindingNameList(BindingNameCollection_EfuseCH3, ADPD_CHANNEL_TYPE.EFUSE_CH3);
                PopulateBindingNameList(BindingNameCollection_EfuseCH4, ADPD_CHANNEL_TYPE.EFUSE_CH4);
                PopulateBindingNameList(BindingNameCollection_EfuseSUM16, ADPD_CHANNEL_TYPE.EFUSE_SUM16);
                PopulateBindingNameList(BindingNameCollection_EfuseSUM32, ADPD_CHANNEL_TYPE.EFUSE_SUM32);
            }
        }

        /// <summary>
        /// Recreates both series of every channel. Panes that hold the old series objects keep them
        /// until those series are removed.
        /// </summary>
        public void Init_LineSeries()
        {
            PopulateLineSeries(BindingNameCollection_CH1, LineSeriesCollection_CH1, LineColor_CH1, adpd_graphSelection);
            PopulateLineSeries(BindingNameCollection_CH2, LineSeriesCollection_CH2, LineColor_CH2, adpd_graphSelection);
            PopulateLineSeries(BindingNameCollection_CH3, LineSeriesCollection_CH3, LineColor_CH3, adpd_graphSelection);
            PopulateLineSeries(BindingNameCollection_CH4, LineSeriesCollection_CH4, LineColor_CH4, adpd_graphSelection);
            PopulateLineSeries(BindingNameCollection_SUM16, LineSeriesCollection_SUM16, LineColor_SUM16, adpd_graphSelection);
            PopulateLineSeries(BindingNameCollection_SUM32, LineSeriesCollection_SUM32, LineColor_SUM32, adpd_graphSelection);
            if (m2m2UartTransferClass.isSmokeOpened)
            {
                PopulateLineSeries(BindingNameCollection_EfuseCH1, LineSeriesCollection_EFuseCH1, LineColor_CH1, adpd_graphSelection);
                PopulateLineSeries(BindingNameCollection_EfuseCH2, LineSeriesCollection_EFuseCH2, LineColor_CH2, adpd_graphSelection);
                PopulateLineSeries(BindingNameCollection_EfuseCH3, LineSeriesCollection_EFuseCH3, LineColor_CH3, adpd_graphSelection);
                PopulateLineSeries(BindingNameCollection_EfuseCH4, LineSeriesCollection_EFuseCH4, LineColor_CH4, adpd_graphSelection);
                PopulateLineSeries(BindingNameCollection_EfuseSUM16, LineSeriesCollection_EFuseSUM16, LineColor_SUM16, adpd_graphSelection);
                PopulateLineSeries(BindingNameCollection_EfuseSUM32, LineSeriesCollection_EFuseSUM32, LineColor_SUM32, adpd_graphSelection);
            }
        }

        ADPDViewModel vm_adpd = null;
        /// <summary>
        /// A null argument is ignored and any earlier view model stays in place. With no view
        /// model, buffer sizes use the ROLLING_PLOT_SEC setting instead of the view model's values.
        /// </summary>
        public void Set_ADPDViewModel_Inst(ADPDViewModel _viewModelInst)
        {
            if (_viewModelInst != null)
            {
                vm_adpd = _viewModelInst;
            }
        }
        #endregion

        #region Core Functionalities

        /// <summary>
        /// Clears the list and adds two default-constructed items. The count of two matches the two
        /// graph controls and the two slots.
        /// </summary>
        private void PopulateListItems<T>(IList<T> List_Items) where T : new()
        {
            try
            {
                List_Items.Clear();
                for (int i = 0; i < 2; i++)
                {
                    List_Items.Add(new T());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PopulateListItems : " + ex.Message);
            }
        }

        /// <summary>
        /// Adds the "_A" and "_B" path names for one channel. The middle part is the enum
        /// identifier, so EFUSE_CH1 yields "ChartValues_EFUSE_CH1_A".
        /// </summary>
        private void PopulateBindingNameList(IList<string> bindingNameCollection, ADPD_CHANNEL_TYPE e_channelType)
        {
            try
            {
                char start = 'A';
                string bindingErrorName = "ChartValues_";
                string values = Enum.GetName(typeof(ADPD_CHANNEL_TYPE), e_channelType);

                lst_AxisMin_BindingName.Clear();
                lst_AxisMax_BindingName.Clear();

                // The bound is int arithmetic: 'A' is 65, so start + 2 is 67 and the loop runs
                // only for 'A' and 'B'.
                for (char i = start; i < start + 2; i++)
                {
                    string concatValues = bindingErrorName + values + "_" + i;
                    bindingNameCollection.Add(concatValues);
                    // i - 65 maps 'A' to 0 and 'B' to 1.
                    lst_AxisMin_BindingName.Add("AxisMin_" + (i - 65));
                    lst_AxisMax_BindingName.Add("AxisMax_" + (i - 65));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PopulateBindingNameList : " + ex.Message);
            }
        }

        /// <summary>
        /// Fills both axis sets of one kind, reading the static flags as they are at the time of
        /// the call.
        /// </summary>
        private void Init_AxisCollection(IList<AxesCollection> _lst_AxisCollection, AXIS_TYPE axis)
        {
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    if (axis == AXIS_TYPE.X_AXIS)
                    {
                        AddXAxisToCollection(_lst_AxisCollection[i], i, isTimeAxisEnabled);
                    }
                    else
                    {
                        AddYAxisToCollection(_lst_AxisCollection[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Init_AxisCollection : " + ex.Message);
            }
        }

        /// <summary>
        /// Clears the target list and builds two series from names 0 and 1 and brushes 0 and 1.
        /// With fewer than two of either, it throws partway and leaves a partial list; the catch
        /// logs it.
        /// </summary>
        private void PopulateLineSeries(IList<string> bindingNameCollection, IList<LineSeries> lineSeriesCollection, IList<SolidColorBrush> lineColorCollection, GRAPH_SELECTION graphSelection)
        {
            try
            {
                lineSeriesCollection.Clear();
                for (int i = 0; i < 2; i++)
                {
                    string displayTitle;
                    string[] values = bindingNameCollection[i].Split('_');
                    // colorCode is the middle two parts of the name, for example "CH2_A", and also
                    // forms the series Name.
                    string colorCode = values[1] + "_" + values[2];

                    if (graphSelection == GRAPH_SELECTION.OVERLAP || graphSelection == GRAPH_SELECTION.OPERATION)
                    {
                        displayTitle = colorCode;
                    }
                    else
                    {
                        displayTitle = values[1];
                    }

                    LineSeries lineSeries = new LineSeries() { Name = "lineseries_" + colorCode };
                    lineSeries.Title = displayTitle;
                    lineSeries.LineSmoothness = 1;
                    lineSeries.StrokeThickness = 1;
                    lineSeries.PointGeometry = null;
                    lineSeries.Stroke = lineColorCollection[i];
                    lineSeries.Fill = Brushes.Transparent;
                    // Index 1 is the second axis that AddYAxisToCollection adds.
                    // AddtoCurveList_graphPane later moves series in the intermediate state to
                    // index 0.
                    lineSeries.ScalesYAt = 1;
                    // The path resolves against whatever DataContext the series ends up with; this
                    // class assigns none.
                    lineSeries.SetBinding(LineSeries.ValuesProperty, new Binding { Path = new PropertyPath(bindingNameCollection[i]) });
                    lineSeriesCollection.Add(lineSeries);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PopulateLineSeries : " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the view model's SecondsCount when a view model is attached. Otherwise it
        /// returns the ROLLING_PLOT_SEC setting, or 0.
        /// </summary>
        public int GetRollingPlotValue()
        {
            try
            {
                if (vm_adpd != null)
                {
                    return vm_adpd.SecondsCount;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SecondsCount : " + ex.Message);
            }

            // An absent key yields null, which differs from string.Empty, and Convert.ToInt32 of a
            // null string returns 0. An empty value also returns 0. A non-numeric value throws out
            // of this method to the caller.
            var retrieveValue = ConfigurationManager.AppSettings["ROLLING_PLOT_SEC"];
            if (retrieveValue != string.Empty)
            {
                return Convert.ToInt32(retrieveValue);
            }
            return 0;
        }

        /// <summary>
        /// Replaces the contents with two axes: index 0 titled Y2 in Y1AxisBrushColor, and index 1
        /// titled Y1 in Y2AxisBrushColor. Count takes precedence over CTR, and CTR over PTR. When
        /// all three flags are false, the set is left empty.
        /// </summary>
        private void AddYAxisToCollection(AxesCollection axisCollection)
        {
            try
            {
                axisCollection.Clear();
                if (isCountEnabled)
                {
                    // G7 with the invariant culture prints up to seven significant digits: 1234.5
                    // shows as "1234.5", and 123456789 as "1.234568E+08".
                    Axis yAxis1 = new Axis()
                    {
                        Title = "Amplitude (Y2-Axis)",
                        LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                        DisableAnimations = true,
                        Foreground = (Brush)(new BrushConverter().ConvertFrom(Y1AxisBrushColor))
                    };


                    Axis yAxis2 = new Axis()
                    {
                        Title = "Amplitude (Y1-Axis)",
                        LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                        DisableAnimations = true,
                        Foreground = (Brush)(new BrushConverter().ConvertFrom(Y2AxisBrushColor))
                    };

                    axisCollection.Add(yAxis1);
                    axisCollection.Add(yAxis2);
                }
                else if (isCTREnabled)
                {
                    Axis yAxis1 = new Axis()
                    {
                        Title = "CTR (Y2-Axis)",
                        LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                        DisableAnimations = true,
                        Foreground = (Brush)(new BrushConverter().ConvertFrom(Y1AxisBrushColor))
                    };


                    Axis yAxis2 = new Axis()
                    {
                        Title = "CTR (Y1-Axis)",
                        LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                        DisableAnimations = true,
                        Foreground = (Brush)(new BrushConverter().ConvertFrom(Y2AxisBrushColor))
                    };

                    axisCollection.Add(yAxis1);
                    axisCollection.Add(yAxis2);
                }
                else if (isPTREnabled)
                {
                    Axis yAxis1 = new Axis()
                    {
                        Title = "PTR (Y2-Axis)",
                        LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                        DisableAnimations = true,
                        Foreground = (Brush)(new BrushConverter().ConvertFrom(Y1AxisBrushColor))
                    };


                    Axis yAxis2 = new Axis()
                    {
                        Title = "PTR (Y1-Axis)",
                        LabelFormatter = val => val.ToString("G7", System.Globalization.CultureInfo.InvariantCulture),
                        DisableAnimations = true,
                        Foreground = (Brush)(new BrushConverter().ConvertFrom(Y2AxisBrushColor))
                    };

                    axisCollection.Add(yAxis1);
                    axisCollection.Add(yAxis2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AddYAxisToCollection : " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces the contents with one axis: seconds with a separator every 1 unit, or samples
        /// with a separator every 50. The parameter shadows the static isTimeAxisEnabled, and
        /// Init_AxisCollection passes in the static value.
        /// </summary>
        private void AddXAxisToCollection(AxesCollection axisCollection, int slotIndex, bool isTimeAxisEnabled = true)
        {
            try
            {
                axisCollection.Clear();
                if (isTimeAxisEnabled)
                {
                    Separator secondsSeparator = new Separator()
                    {
                        Step = 1
                    };
                    Axis secondsAxis = new Axis()
                    {
                        Title = "Seconds",
                        Separator = secondsSeparator,
                        DisableAnimations = true,
                        Foreground = Brushes.Black
                    };
                    axisCollection.Add(secondsAxis);
                }
                else
                {
                    Separator samplesSeparator = new Separator()
                    {
                        Step = 50
                    };
                    Axis samplesAxis = new Axis()
                    {
                        Title = "Samples",
                        Separator = samplesSeparator,
                        DisableAnimations = true,
                        Foreground = Brushes.Black
                    };
                    axisCollection.Add(samplesAxis);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AddXAxisToCollection : " + ex.Message);
            }
        }

        /// <summary>
        /// Entry point for slot and channel checkboxes. The channel comes from a substring of
        /// controlName (CH1 to CH4, SUM16, SUM32) and the slot from "SlotA" or "SlotB". A name with
        /// neither slot token changes nothing. A name with no channel token carries on with
        /// INVALID.
        /// </summary>
        public void SloSelectionChanged(string controlName, bool? is_checked, bool implicitCall = false)
        {
            try
            {
                // Held across all three steps, so two selection changes cannot interleave their
                // edits to lst_graphcontrolProp and the pools.
                lock (m_lock)
                {
                    ADPD_CHANNEL_TYPE e_channelType = ADPD_CHANNEL_TYPE.INVALID;
                    CHECKBOX_STATE e_checkboxState = CHECKBOX_STATE.UNCHECKED;

                    #region Skip UnCheck / Check on SLO screen
                    // The checks run in this order and stop at the first match. A name containing
                    // "CH1" never reaches the SUM tests.
                    if (controlName.Contains("CH1"))
                    {
                        // The A flag is tested before the B flag, and only one flag is consumed
                        // per event. If both are set, the remaining one swallows the following
                        // event too.
                        if (SkipCtrlAddition_Ch1A)
                        {
                            SkipCtrlAddition_Ch1A = false;
                            return;
                        }
                        if (SkipCtrlAddition_Ch1B)
                        {
                            SkipCtrlAddition_Ch1B = false;
                            return;
                        }
                        e_channelType = ADPD_CHANNEL_TYPE.CH1;
                    }
                    else if (controlName.Contains("CH2"))
                    {
                        if (SkipCtrlAddition_Ch2A)
                        {
                            SkipCtrlAddition_Ch2A = false;
                            return;
                        }
                        if (SkipCtrlAddition_Ch2B)
                        {
                            SkipCtrlAddition_Ch2B = false;
                            return;
                        }
                        e_channelType = ADPD_CHANNEL_TYPE.CH2;
                    }
                    else if (controlName.Contains("CH3"))
                    {
                        if (SkipCtrlAddition_Ch3A)
                        {
                            SkipCtrlAddition_Ch3A = false;
                            return;
                        }
                        if (SkipCtrlAddition_Ch3B)
                        {
                            SkipCtrlAddition_Ch3B = false;
                            return;
                        }
                        e_channelType = ADPD_CHANNEL_TYPE.CH3;
                    }
                    else if (controlName.Contains("CH4"))
                    {
                        if (SkipCtrlAddition_Ch4A)
                        {
                            SkipCtrlAddition_Ch4A = false;
                            return;
                        }
                        if (SkipCtrlAddition_Ch4B)
                        {
                            SkipCtrlAddition_Ch4B = false;
                            return;
                        }
                        e_channelType = ADPD_CHANNEL_TYPE.CH4;
                    }
                    else if (controlName.Contains("SUM16"))
                    {
                        if (SkipCtrlAddition_Sum16A)
                        {
                            SkipCtrlAddition_Sum16A = false;
                            return;
                        }
                        if (SkipCtrlAddition_Sum16B)
                        {
                            SkipCtrlAddition_Sum16B = false;
                            return;
                        }
                        e_channelType = ADPD_CHANNEL_TYPE.SUM16;
                    }
                    else if (controlName.Contains("SUM32"))
                    {
                        if (SkipCtrlAddition_Sum32A)
                        {
                            SkipCtrlAddition_Sum32A = false;
                            return;
                        }
                        if (SkipCtrlAddition_Sum32B)
                        {
                            SkipCtrlAddition_Sum32B = false;
                            return;
                        }
                        e_channelType = ADPD_CHANNEL_TYPE.SUM32;
                    }
                    #endregion

                    #region Update checkbox state
                    // Three-state mapping: null becomes INTERMEDIATE, true becomes CHECKED, and
                    // false stays UNCHECKED. INTERMEDIATE still counts as shown, but its series
                    // plots against Y axis 0.
                    if (is_checked == null)
                    {
                        e_checkboxState = CHECKBOX_STATE.INTERMEDIATE;
                    }
                    else if (is_checked == true)
                    {
                        e_checkboxState = CHECKBOX_STATE.CHECKED;
                    }
                    #endregion

                    #region Compare control name and update 
                    // The order is list bookkeeping first, then subscription count, then the
                    // panels. The count and HandleGraphControlCreation read the
                    // lst_graphcontrolProp entries that HandleSlotSelection has just added or removed.
                    if (controlName.Contains("SlotA"))
                    {
                        HandleSlotSelection(e_checkboxState, SLOTX.SLOTA, e_channelType);
                        UpdateSubscribeCount(Analog.NetworkTransferClass.M2M2UARTTransferClass.ADPDSLOT.SLOTA, is_checked, implicitCall);
                        HandleGraphControlCreation(SLOTX.SLOTA, e_channelType, e_checkboxState);
                    }
                    else if (controlName.Contains("SlotB"))
                    {
                        HandleSlotSelection(e_checkboxState, SLOTX.SLOTB, e_channelType);
                        UpdateSubscribeCount(Analog.NetworkTransferClass.M2M2UARTTransferClass.ADPDSLOT.SLOTB, is_checked, implicitCall);
                        HandleGraphControlCreation(SLOTX.SLOTB, e_channelType, e_checkboxState);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SloSelectionChanged : " + ex.Message);
            }
        }

        /// <summary>
        /// Same flow as SloSelectionChanged for calibration controls. Here the tokens map to the
        /// EFUSE_ channel types, and no skip flags are consulted.
        /// </summary>
        public void CalibSlotSelectionChanged(string controlName, bool? is_checked, bool implicitCall = false)
        {
            try
            {
                lock (m_lock)
                {
                    ADPD_CHANNEL_TYPE e_channelType = ADPD_CHANNEL_TYPE.INVALID;
                    CHECKBOX_STATE e_checkboxState = CHECKBOX_STATE.UNCHECKED;

                    #region Update channel type
                    if (controlName.Contains("CH1"))
                    {
                        e_channelType = ADPD_CHANNEL_TYPE.EFUSE_CH1;
                    }
                    else if (controlName.Contains("CH2"))
                    {
                        e_channelType = ADPD_CHANNEL_TYPE.EFUSE_CH2;
                    }
                    else if (controlName.Contains("CH3"))
                    {
                        e_channelType = ADPD_CHANNEL_TYPE.EFUSE_CH3;
                    }
                    else if (controlName.Contains("CH4"))
                    {
                        e_channelType = ADPD_CHANNEL_TYPE.EFUSE_CH4;
                    }
                    else if (controlName.Contains("SUM16"))
                    {
                        e_channelType = ADPD_CHANNEL_TYPE.EFUSE_SUM16;
                    }
                    else if (controlName.Contains("SUM32"))
                    {
                        e_channelType = ADPD_CHANNEL_TYPE.EFUSE_SUM32;
                    }
                    #endregion

                    #region Update checkbox state
                    if (is_checked == null)
                    {
                        e_checkboxState = CHECKBOX_STATE.INTERMEDIATE;
                    }
                    else if (is_checked == true)
                    {
                        e_checkboxState = CHECKBOX_STATE.CHECKED;
                    }
                    #endregion

                    #region Compare control name and update 
                    // Same three-step order as SloSelectionChanged, for the same reason: each step
                    // reads what the previous one changed.
                    if (controlName.Contains("SlotA"))
                    {
                        HandleSlotSelection(e_checkboxState, SLOTX.SLOTA, e_channelType);
                        UpdateSubscribeCount(Analog.NetworkTransferClass.M2M2UARTTransferClass.ADPDSLOT.SLOTA, is_checked, implicitCall);
                        HandleGraphControlCreation(SLOTX.SLOTA, e_channelType, e_checkboxState);
                    }
                    else if (controlName.Contains("SlotB"))
                    {
                        HandleSlotSelection(e_checkboxState, SLOTX.SLOTB, e_channelType);
                        UpdateSubscribeCount(Analog.NetworkTransferClass.M2M2UARTTransferClass.ADPDSLOT.SLOTB, is_checked, implicitCall);
                        HandleGraphControlCreation(SLOTX.SLOTB, e_channelType, e_checkboxState);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SloSelectionChanged : " + ex.Message);
            }
        }

        /// <summary>
        /// Takes the selection as an int compared with the GRAPH_SELECTION values. Anything other
        /// than OVERLAP or OPERATION means NO_OVERLAP. Panels are only torn down and rebuilt while
        /// isGraphSelectInitialized is false.
        /// </summary>
        public void GraphSelectionCheckedChanged(int selectedGraphSelectionMode)
        {
            try
            {
                GRAPH_SELECTION newGraphSelection;
                if (!isGraphSelectInitialized)
                {
                    // Marking every entry disabled makes RemoveGraphElement free all pooled
                    // controls and remove every entry's view.
                    for (int i = 0; i < lst_graphcontrolProp.Count; i++)
                    {
                        lst_graphcontrolProp[i].x1_samplerate = 0;
                        lst_graphcontrolProp[i].is_x1Axis_enabled = false;
                    }
                }
                RemoveGraphElement();
                // Both math flags are reset on every call; only OPERATION sets is_Math back to
                // true.
                m2m2UartTransferClass.is_Math = false;
                m2m2UartTransferClass.is_MathCalibrated = false;
                if (selectedGraphSelectionMode == (int)GRAPH_SELECTION.OVERLAP)
                {
                    newGraphSelection = GRAPH_SELECTION.OVERLAP;
                }
                else if (selectedGraphSelectionMode == (int)GRAPH_SELECTION.OPERATION)
                {
                    newGraphSelection = GRAPH_SELECTION.OPERATION;
                    m2m2UartTransferClass.is_Math = true;
                }
                else
                {
                    newGraphSelection = GRAPH_SELECTION.NO_OVERLAP;
                }

                if (!isGraphSelectInitialized)
                {
                    // Titles are computed from adpd_graphSelection as it stands at this point.
                    // newGraphSelection only reaches the rest of the program through the callback
                    // afterwards.
                    Update_Lineseries_Legend();
                    // Fresh pooled objects for the panels that the next checkbox event will build.
                    Init_ChartControls();
                    // With no callback assigned, this call throws. The catch logs it after the
                    // teardown and rebuild above have already happened.
                    UpdateGraphSelection_Callback(newGraphSelection);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GraphSelectionCheckedChanged : " + ex.Message);
            }
        }

        /// <summary>
        /// While not streaming, only pending changes are recorded. While streaming, an explicit
        /// check sets the slot's count to 2 and an uncheck sets it to 0, unless another channel
        /// of the slot is still plotted. Implicit calls and intermediate states leave the count
        /// untouched.
        /// </summary>
        private void UpdateSubscribeCount(Analog.NetworkTransferClass.M2M2UARTTransferClass.ADPDSLOT e_slot, bool? is_checked, bool implicitCall)
        {
            try
            {
                if (ADPDViewModel.e_appState != ViewCommand.AppStream)
                {
                    if (is_checked == false)
                    {
                        // Duplicates are kept, so two unchecks need two checks before the slot
                        // leaves the pending list.
                        lst_PendingUnsubSlot.Add(e_slot);
                    }
                    else if (is_checked == true)
                    {
                        lst_PendingUnsubSlot.Remove(e_slot);
                    }
                    return;
                }

                // Starting from 1, a check gives 1 + 1 = 2 and an uncheck gives 1 - 1 = 0, or 2
                // while another channel of the slot is still plotted. The previous value in the
                // dictionary is not read.
                if (is_checked != null && implicitCall == false)
                {
                    int noOfAdpdSubs = 1;
                    // Maps the transfer enum to SLOTX by testing only for SLOTA; any other value
                    // counts as slot B.
                    SLOTX e_slotx = (e_slot == Analog.NetworkTransferClass.M2M2UARTTransferClass.ADPDSLOT.SLOTA) ? SLOTX.SLOTA : SLOTX.SLOTB;
                    noOfAdpdSubs = (is_checked == true || IsSlotPlotted(e_slotx)) ? noOfAdpdSubs + 1 : noOfAdpdSubs - 1;
                    if (noOfAdpdSubs < 0) { noOfAdpdSubs = 0; }
                    m2m2UartTransferClass.dict_adpd_activeSlots[e_slot] = noOfAdpdSubs;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateSubscribeCount : " + ex.Message);
            }

        }

        /// <summary>
        /// True when any graph entry still has a data queue for the slot. It runs after
        /// HandleSlotSelection, so an uncheck that removed the slot's last channel from an entry
        /// has already dropped that entry's queue.
        /// </summary>
        private bool IsSlotPlotted(SLOTX slottype)
        {
            foreach (GraphControlProperties graph_prop in lst_graphcontrolProp)
            {
                if (graph_prop.dict_DataCollection.ContainsKey(slottype))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// CHECKED and INTERMEDIATE both add the channel; only UNCHECKED removes it.
        /// </summary>
        private void HandleSlotSelection(CHECKBOX_STATE e_checkboxState, SLOTX slottype, ADPD_CHANNEL_TYPE e_channelType)
        {
            try
            {

                if (e_checkboxState != CHECKBOX_STATE.UNCHECKED)
                {
                    update_graphlist(slottype, e_channelType);
                }
                else
                {
                    RemovefromGraphList(slottype, e_channelType);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in HandleSlotSelection : " + ex.Message);
            }
        }

        /// <summary>
        /// Places the channel in a graph entry. Empty list: a new entry is made. NO_OVERLAP: the
        /// entry whose slotName matches takes it, otherwise a new entry is made, one per slot.
        /// OVERLAP or OPERATION: every existing entry takes it. Example in NO_OVERLAP: CH1 on SlotA
        /// creates the first entry, CH2 on SlotB creates the second, and CH3 on SlotA joins the
        /// first.
        /// </summary>
        private void update_graphlist(SLOTX slottype, ADPD_CHANNEL_TYPE e_channelType)
        {
            try
            {
                is_graphlist_updated = false;

                /*Check if List have any elements else create a new list for the clicked channel*/
                if (lst_graphcontrolProp.Count == 0)
                {
                    GraphControlProperties graph_prop = create_newlist(slottype, e_channelType);
                    lst_graphcontrolProp.Add(graph_prop);
                }
                else
                {
                    // Only the first entry whose slotName matches is used; the break stops the
                    // search there.
                    if (adpd_graphSelection == GRAPH_SELECTION.NO_OVERLAP)
                    {
                        for (int i = 0; i < lst_graphcontrolProp.Count; i++)
                        {
                            if (lst_graphcontrolProp[i].slotName == slottype)
                            {
                                Add_slotToList(lst_graphcontrolProp[i], slottype, e_channelType, XAXIS_INDEX.X1AXIS);
                                is_graphlist_updated = true;
                                break;
                            }
                        }
                        if (!is_graphlist_updated)
                        {
                            GraphControlProperties graph_prop = create_newlist(slottype, e_channelType);
                            lst_graphcontrolProp.Add(graph_prop);
                            is_graphlist_updated = true;
                        }
                    }
                    else if (adpd_graphSelection == GRAPH_SELECTION.OVERLAP || adpd_graphSelection == GRAPH_SELECTION.OPERATION)
                    {
                        for (int i = 0; i < lst_graphcontrolProp.Count; i++)
                        {
                            Add_slotToList(lst_graphcontrolProp[i], slottype, e_channelType, XAXIS_INDEX.X1AXIS);
                            is_graphlist_updated = true;
                        }
                    }
                }
                // Marks the channel as checked in the per-slot status, whichever branch ran above.
                update_channelStatusList(slottype, e_channelType, true);
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in update_graphlist : " + ex.Message);
            }
        }

        /// <summary>
        /// Recomputes every entry's rolling buffer. With a view model and XAxisSelection 0, the
        /// buffer is SampleCount. Otherwise it is rate × seconds, times PlotPercentage when
        /// skipping samples; a result below 3 becomes 3, and any other result is truncated and
        /// increased by 1. RollingBufferSize_MathExpr ends up holding the last entry's value.
        /// </summary>
        public void UpdateRollingBufferSize(bool isSkipSampleEnabled)
        {
            try
            {
                foreach (GraphControlProperties graphControlProps_inst in lst_graphcontrolProp)
                {
                    if (vm_adpd != null)
                    {
                        if (vm_adpd.XAxisSelection == 0)
                        {
                            graphControlProps_inst.rollingBufferSize_adpd = vm_adpd.SampleCount;
                            vm_adpd.RollingBufferSize_MathExpr = vm_adpd.SampleCount;
                        }
                        else
                        {
                            if (isSkipSampleEnabled)
                            {
                                // Example: 50 samples/s, PlotPercentage 0.2 and 10 s give 100.0,
                                // so the buffer is 101. A rate of 0.1 samples/s with the same
                                // settings gives 0.2, so the buffer is 3.
                                double bufferSize = (double)(graphControlProps_inst.x1_samplerate) * graphControlProps_inst.PlotPercentage * GetRollingPlotValue();

                                if (bufferSize < 3)
                                {
                                    graphControlProps_inst.rollingBufferSize_adpd = 3;
                                    vm_adpd.RollingBufferSize_MathExpr = 3;
                                }
                                else
                                {
                                    graphControlProps_inst.rollingBufferSize_adpd = (int)bufferSize + 1;
                                    vm_adpd.RollingBufferSize_MathExpr = (int)bufferSize + 1;
                                }
                            }
                            else
                            {
                                // Example: 100 samples/s over 5 s gives 500, stored as 501. A rate
                                // of 0 gives 0, stored as 3.
                                double bufferSize = (int)((double)(graphControlProps_inst.x1_samplerate) * GetRollingPlotValue());
                                if (bufferSize < 3)
                                {
                                    graphControlProps_inst.rollingBufferSize_adpd = 3;
                                    vm_adpd.RollingBufferSize_MathExpr = 3;
                                }
                                else
                                {
                                    graphControlProps_inst.rollingBufferSize_adpd = (int)bufferSize + 1;
                                    vm_adpd.RollingBufferSize_MathExpr = (int)bufferSize + 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (isSkipSampleEnabled)
                        {
                            // Same arithmetic when no view model is attached; the seconds then
                            // come from ROLLING_PLOT_SEC.
                            double bufferSize = (int)((double)(graphControlProps_inst.x1_samplerate) * graphControlProps_inst.PlotPercentage * GetRollingPlotValue());
                            if (bufferSize < 3)
                            {
                                graphControlProps_inst.rollingBufferSize_adpd = 3;
                            }
                            else
                            {
                                graphControlProps_inst.rollingBufferSize_adpd = (int)bufferSize + 1;
                            }
                        }
                        else
                        {
                            double bufferSize = (int)((double)(graphControlProps_inst.x1_samplerate) * GetRollingPlotValue());
                            if (bufferSize < 3)
                            {
                                graphControlProps_inst.rollingBufferSize_adpd = 3;
                            }
                            else
                            {
                                graphControlProps_inst.rollingBufferSize_adpd = (int)bufferSize + 1;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateRollingBufferSize API = " + ex);
            }
        }

        /// <summary>
        /// Builds a new entry for one channel and slot and claims a pooled control. If the slot has
        /// no stored rate, the lookup throws after the channel and is_x1Axis_enabled are set. The
        /// catch logs it, and that partial entry is still returned and added by the caller.
        /// </summary>
        private GraphControlProperties create_newlist(SLOTX slottype, ADPD_CHANNEL_TYPE e_channelType)
        {
            GraphControlProperties graph_prop = new GraphControlProperties();

            try
            {
                Add_slotToList(graph_prop, slottype, e_channelType, XAXIS_INDEX.X1AXIS);

                // New entries start enabled. RemovefromGraphList and RemoveGraphElement read this
                // flag to decide whether to tear an entry down.
                graph_prop.is_x1Axis_enabled = true;
                graph_prop.x1_samplerate = getSampleRate(slottype);
                graph_prop.slotName = slottype;
                graph_prop.isGraphCreated = true;
                // A zero rate becomes 1, so the buffer below comes out as seconds × 1 instead of
                // 0.
                if (graph_prop.x1_samplerate == 0)
                {
                    graph_prop.x1_samplerate = 1;
                }
                if (vm_adpd != null)
                {
                    if (vm_adpd.XAxisSelection == 0)
                    {
                        // Sample-count X axis: the buffer equals the view model's SampleCount.
                        graph_prop.rollingBufferSize_adpd = vm_adpd.SampleCount;
                    }
                    else
                    {
                        //Set rolling buffer size based on sample rate
                        graph_prop.rollingBufferSize_adpd = (int)((double)graph_prop.x1_samplerate * GetRollingPlotValue());
                        // Example: 100 samples/s and 5 s give 500; with skipping enabled and
                        // PlotPercentage 0.1, that becomes 50. Unlike UpdateRollingBufferSize, no
                        // +1 and no minimum of 3 apply here.
                        if (GraphControlProperties.isSkipSampleEnabled)
                        {
                            graph_prop.rollingBufferSize_adpd = (int)((double)graph_prop.rollingBufferSize_adpd * graph_prop.PlotPercentage);
                        }
                    }
                }
                else
                {
                    graph_prop.rollingBufferSize_adpd = (int)((double)graph_prop.x1_samplerate * GetRollingPlotValue());
                    if (GraphControlProperties.isSkipSampleEnabled)
                    {
                        graph_prop.rollingBufferSize_adpd = (int)((double)graph_prop.rollingBufferSize_adpd * graph_prop.PlotPercentage);
                    }
                }
                // Stored in seconds, taken from the same source as the buffer size.
                graph_prop.historicalTimePeriod = GetRollingPlotValue();

                //Assign available graph control from pool
                for (int idx = 0; idx < lst_graphcontrol_status.Count; idx++)
                {
                    // The first free control wins, so with both free the entry gets
                    // GRAPH_CONTROL_1. With both taken, e_graphcontrol keeps its default value and
                    // no pool entry is claimed.
                    if (lst_graphcontrol_status[idx].is_enabled == false)
                    {
                        graph_prop.e_graphcontrol = lst_graphcontrol_status[idx].e_graphcontrol;
                        lst_graphcontrol_status[idx].is_enabled = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in create_newlist : " + ex.Message);
            }

            return graph_prop;
        }

        /// <summary>
        /// Adds the slot to the channel's slot list once and ignores duplicates. A new membership
        /// also ensures a data queue exists for the slot. INVALID or unknown channels add nothing.
        /// </summary>
        private void Add_slotToList(GraphControlProperties graph_prop_inst, SLOTX slottype, ADPD_CHANNEL_TYPE e_channelType, XAXIS_INDEX e_AxisType)
        {
            try
            {
                if (e_channelType == ADPD_CHANNEL_TYPE.CH1)
                {
                    if (!graph_prop_inst.x1_slots_CH1.Contains(slottype))
                    {
                        graph_prop_inst.x1_slots_CH1.Add(slottype);
                        UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, OPERATION.ADD);
                    }
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.CH2)
                {
                    if (!graph_prop_inst.x1_slots_CH2.Contains(slottype))
                    {
                        graph_prop_inst.x1_slots_CH2.Add(slottype);
                        UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, OPERATION.ADD);
                    }
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.CH3)
                {
                    if (!graph_prop_inst.x1_slots_CH3.Contains(slottype))
                    {
                        graph_prop_inst.x1_slots_CH3.Add(slottype);
                        UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, OPERATION.ADD);
                    }
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.CH4)
                {
                    if (!graph_prop_inst.x1_slots_CH4.Contains(slottype))
                    {
                        graph_prop_inst.x1_slots_CH4.Add(slottype);
                        UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, OPERATION.ADD);
                    }
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.SUM16)
                {
                    if (!graph_prop_inst.x1_slots_SUM16.Contains(slottype))
                    {
                        graph_prop_inst.x1_slots_SUM16.Add(slottype);
                        UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, OPERATION.ADD);
                    }
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.SUM32)
                {
                    if (!graph_prop_inst.x1_slots_SUM32.Contains(slottype))
                    {
                        graph_prop_inst.x1_slots_SUM32.Add(slottype);
                        UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, OPERATION.ADD);
                    }
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH1)
                {
                    if (!graph_prop_inst.x1_slots_EFUSECH1.Contains(slottype))
                    {
                        graph_prop_inst.x1_slots_EFUSECH1.Add(slottype);
                        UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, OPERATION.ADD);
                    }
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH2)
                {
                    if (!graph_prop_inst.x1_slots_EFUSECH2.Contains(slottype))
                    {
                        graph_prop_inst.x1_slots_EFUSECH2.Add(slottype);
                        UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, OPERATION.ADD);
                    }
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH3)
                {
                    if (!graph_prop_inst.x1_slots_EFUSECH3.Contains(slottype))
                    {
                        graph_prop_inst.x1_slots_EFUSECH3.Add(slottype);
                        UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, OPERATION.ADD);
                    }
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH4)
                {
                    if (!graph_prop_inst.x1_slots_EFUSECH4.Contains(slottype))
                    {
                        graph_prop_inst.x1_slots_EFUSECH4.Add(slottype);
                        UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, OPERATION.ADD);
                    }
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_SUM16)
                {
                    if (!graph_prop_inst.x1_slots_EFUSESUM16.Contains(slottype))
                    {
                        graph_prop_inst.x1_slots_EFUSESUM16.Add(slottype);
                        UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, OPERATION.ADD);
                    }
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_SUM32)
                {
                    if (!graph_prop_inst.x1_slots_EFUSESUM32.Contains(slottype))
                    {
                        graph_prop_inst.x1_slots_EFUSESUM32.Add(slottype);
                        UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, OPERATION.ADD);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Add_slotToList : " + ex.Message);
            }
        }

        /// <summary>
        /// Data queues are keyed by slot, not by channel. ADD creates a queue only when none
        /// exists, so all channels of one slot in an entry share it. REMOVE drains the queue
        /// through the helper before dropping the key.
        /// </summary>
        private void UpdateItemsToDataCollectionDict(GraphControlProperties graph_prop, SLOTX slottype, OPERATION e_task)
        {
            try
            {
                if (e_task == OPERATION.ADD)
                {
                    if (!graph_prop.dict_DataCollection.ContainsKey(slottype))
                    {
                        graph_prop.dict_DataCollection.Add(slottype, new ConcurrentQueue<ADPDChannelData>());
                    }
                }
                else if (e_task == OPERATION.REMOVE)
                {
                    if (graph_prop.dict_DataCollection.ContainsKey(slottype))
                    {
                        HelperFunctions.EmptyQueueValues<ADPDChannelData>(graph_prop.dict_DataCollection[slottype]);
                        graph_prop.dict_DataCollection.Remove(slottype);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateItemsToDataCollectionDict : " + ex.Message);
            }
        }

        /// <summary>
        /// Indexer lookup: a slot with no stored rate throws KeyNotFoundException to the caller.
        /// </summary>
        public decimal getSampleRate(SLOTX slottype)
        {
            return dict_slotx_SampleRate[slottype];
        }

        /// <summary>
        /// Removes the first occurrence of the slot from the channel's list in each entry, then
        /// tidies that entry. foundElement stays true once any entry has matched. At most one entry
        /// is removed per call: the first one, reached after a match, whose x1 axis is now off.
        /// After that the outer loop breaks.
        /// </summary>
        private void RemovefromGraphList(SLOTX slottype, ADPD_CHANNEL_TYPE e_channelType)
        {
            try
            {
                bool foundElement = false;
                for (int i = 0; i < lst_graphcontrolProp.Count; i++)
                {
                    if (e_channelType == ADPD_CHANNEL_TYPE.CH1)
                    {
                        // The inner loop stops right after RemoveAt, so the count read before it
                        // is never used on the shortened list.
                        int slot_count = lst_graphcontrolProp[i].x1_slots_CH1.Count;
                        for (int idx = 0; idx < slot_count; idx++)
                        {
                            if (lst_graphcontrolProp[i].x1_slots_CH1[idx] == slottype)
                            {
                                lst_graphcontrolProp[i].x1_slots_CH1.RemoveAt(idx);
                                foundElement = true;
                                break;
                            }
                        }
                    }
                    else if (e_channelType == ADPD_CHANNEL_TYPE.CH2)
                    {
                        int slot_count = lst_graphcontrolProp[i].x1_slots_CH2.Count;
                        for (int idx = 0; idx < slot_count; idx++)
                        {
                            if (lst_graphcontrolProp[i].x1_slots_CH2[idx] == slottype)
                            {
                                lst_graphcontrolProp[i].x1_slots_CH2.RemoveAt(idx);
                                foundElement = true;
                                break;
                            }
                        }
                    }
                    else if (e_channelType == ADPD_CHANNEL_TYPE.CH3)
                    {
                        int slot_count = lst_graphcontrolProp[i].x1_slots_CH3.Count;
                        for (int idx = 0; idx < slot_count; idx++)
                        {
                            if (lst_graphcontrolProp[i].x1_slots_CH3[idx] == slottype)
                            {
                                lst_graphcontrolProp[i].x1_slots_CH3.RemoveAt(idx);
                                foundElement = true;
                                break;
                            }
                        }
                    }
                    else if (e_channelType == ADPD_CHANNEL_TYPE.CH4)
                    {
                        int slot_count = lst_graphcontrolProp[i].x1_slots_CH4.Count;
                        for (int idx = 0; idx < slot_count; idx++)
                        {
                            if (lst_graphcontrolProp[i].x1_slots_CH4[idx] == slottype)
                            {
                                lst_graphcontrolProp[i].x1_slots_CH4.RemoveAt(idx);
                                foundElement = true;
                                break;
                            }
                        }
                    }
                    else if (e_channelType == ADPD_CHANNEL_TYPE.SUM16)
                    {
                        int slot_count = lst_graphcontrolProp[i].x1_slots_SUM16.Count;
                        for (int idx = 0; idx < slot_count; idx++)
                        {
                            if (lst_graphcontrolProp[i].x1_slots_SUM16[idx] == slottype)
                            {
                                lst_graphcontrolProp[i].x1_slots_SUM16.RemoveAt(idx);
                                foundElement = true;
                                break;
                            }
                        }
                    }
                    else if (e_channelType == ADPD_CHANNEL_TYPE.SUM32)
                    {
                        int slot_count = lst_graphcontrolProp[i].x1_slots_SUM32.Count;
                        for (int idx = 0; idx < slot_count; idx++)
                        {
                            if (lst_graphcontrolProp[i].x1_slots_SUM32[idx] == slottype)
                            {
                                lst_graphcontrolProp[i].x1_slots_SUM32.RemoveAt(idx);
                                foundElement = true;
                                break;
                            }
                        }
                    }
                    else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH1)
                    {
                        int slot_count = lst_graphcontrolProp[i].x1_slots_EFUSECH1.Count;
                        for (int idx = 0; idx < slot_count; idx++)
                        {
                            if (lst_graphcontrolProp[i].x1_slots_EFUSECH1[idx] == slottype)
                            {
                                lst_graphcontrolProp[i].x1_slots_EFUSECH1.RemoveAt(idx);
                                foundElement = true;
                                break;
                            }
                        }
                    }
                    else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH2)
                    {
                        int slot_count = lst_graphcontrolProp[i].x1_slots_EFUSECH2.Count;
                        for (int idx = 0; idx < slot_count; idx++)
                        {
                            if (lst_graphcontrolProp[i].x1_slots_EFUSECH2[idx] == slottype)
                            {
                                lst_graphcontrolProp[i].x1_slots_EFUSECH2.RemoveAt(idx);
                                foundElement = true;
                                break;
                            }
                        }
                    }
                    else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH3)
                    {
                        int slot_count = lst_graphcontrolProp[i].x1_slots_EFUSECH3.Count;
                        for (int idx = 0; idx < slot_count; idx++)
                        {
                            if (lst_graphcontrolProp[i].x1_slots_EFUSECH3[idx] == slottype)
                            {
                                lst_graphcontrolProp[i].x1_slots_EFUSECH3.RemoveAt(idx);
                                foundElement = true;
                                break;
                            }
                        }
                    }
                    else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH4)
                    {
                        int slot_count = lst_graphcontrolProp[i].x1_slots_EFUSECH4.Count;
                        for (int idx = 0; idx < slot_count; idx++)
                        {
                            if (lst_graphcontrolProp[i].x1_slots_EFUSECH4[idx] == slottype)
                            {
                                lst_graphcontrolProp[i].x1_slots_EFUSECH4.RemoveAt(idx);
                                foundElement = true;
                                break;
                            }
                        }
                    }
                    else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_SUM16)
                    {
                        int slot_count = lst_graphcontrolProp[i].x1_slots_EFUSESUM16.Count;
                        for (int idx = 0; idx < slot_count; idx++)
                        {
                            if (lst_graphcontrolProp[i].x1_slots_EFUSESUM16[idx] == slottype)
                            {
                                lst_graphcontrolProp[i].x1_slots_EFUSESUM16.RemoveAt(idx);
                                foundElement = true;
                                break;
                            }
                        }
                    }
                    else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_SUM32)
                    {
                        int slot_count = lst_graphcontrolProp[i].x1_slots_EFUSESUM32.Count;
                        for (int idx = 0; idx < slot_count; idx++)
                        {
                            if (lst_graphcontrolProp[i].x1_slots_EFUSESUM32[idx] == slottype)
                            {
                                lst_graphcontrolProp[i].x1_slots_EFUSESUM32.RemoveAt(idx);
                                foundElement = true;
                                break;
                            }
                        }
                    }
                    // With no channel left, the entry is marked empty (rate 0, axis off). The
                    // removal step below and RemoveGraphElement both test this state.
                    if (lst_graphcontrolProp[i].x1_slots_CH1.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_CH2.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_CH3.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_CH4.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_SUM16.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_SUM32.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_EFUSECH1.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_EFUSECH2.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_EFUSECH3.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_EFUSECH4.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_EFUSESUM16.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_EFUSESUM32.Count == 0)
                    {
                        lst_graphcontrolProp[i].x1_samplerate = 0;
                        lst_graphcontrolProp[i].is_x1Axis_enabled = false;
                    }

                    // Drops the slot's data queue only when no channel of this entry still shows
                    // that slot, because the queue is shared per slot.
                    if (!lst_graphcontrolProp[i].x1_slots_CH1.Contains(slottype) &&
                        !lst_graphcontrolProp[i].x1_slots_CH2.Contains(slottype) &&
                        !lst_graphcontrolProp[i].x1_slots_CH3.Contains(slottype) &&
                        !lst_graphcontrolProp[i].x1_slots_CH4.Contains(slottype) &&
                        !lst_graphcontrolProp[i].x1_slots_SUM16.Contains(slottype) &&
                        !lst_graphcontrolProp[i].x1_slots_SUM32.Contains(slottype) &&
                        !lst_graphcontrolProp[i].x1_slots_EFUSECH1.Contains(slottype) &&
                        !lst_graphcontrolProp[i].x1_slots_EFUSECH2.Contains(slottype) &&
                        !lst_graphcontrolProp[i].x1_slots_EFUSECH3.Contains(slottype) &&
                        !lst_graphcontrolProp[i].x1_slots_EFUSECH4.Contains(slottype) &&
                        !lst_graphcontrolProp[i].x1_slots_EFUSESUM16.Contains(slottype) &&
                        !lst_graphcontrolProp[i].x1_slots_EFUSESUM32.Contains(slottype))

                    {
                        UpdateItemsToDataCollectionDict(lst_graphcontrolProp[i], slottype, OPERATION.REMOVE);
                    }
                    // In OPERATION, the math panel is removed as soon as the entry shows no
                    // regular channel, even if efuse channels remain.
                    if (lst_graphcontrolProp[i].x1_slots_CH1.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_CH2.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_CH3.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_CH4.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_SUM16.Count == 0 &&
                        lst_graphcontrolProp[i].x1_slots_SUM32.Count == 0
                        && adpd_graphSelection == GRAPH_SELECTION.OPERATION)
                    {
                        removeMathOperationGraphView();
                    }

                    if (foundElement)
                    {
                        // Only entries emptied by this call are torn down: the pooled control is
                        // freed, its pane cleared, the view reported as REMOVE, and the entry
                        // removed from the list.
                        if (lst_graphcontrolProp[i].is_x1Axis_enabled == false)
                        {

                            GraphControlView uc_GraphContainer = null;
                            CartesianChart graphcontrol = null;
                            SeriesCollection DataXYPane = null;

                            for (int idx = 0; idx < lst_graphcontrol_status.Count; idx++)
                            {
                                // The entry's control is looked up in the pool by enum. If none
                                // matches, nothing is freed, but the outer break below still ends
                                // the scan.
                                if (lst_graphcontrolProp[i].e_graphcontrol == lst_graphcontrol_status[idx].e_graphcontrol)
                                {
                                    lst_graphcontrol_status[idx].is_enabled = false;
                                    GRAPH_CONTROLS e_graphControl = lst_graphcontrolProp[i].e_graphcontrol;
                                    getGraphControlElement(e_graphControl, ref uc_GraphContainer, ref graphcontrol, ref DataXYPane);
                                    if (uc_GraphContainer != null)
                                    {
                                        // The pooled pane is cleared before the view is reported
                                        // removed, which drops every series it held.
                                        DataXYPane.Clear();
                                        remove_graphcontrol(uc_GraphContainer);
                                    }
                                    lst_graphcontrolProp.RemoveAt(i);
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                // Runs on every call, even when no entry contained the slot.
                update_channelStatusList(slottype, e_channelType, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in RemovefromGraphList : " + ex.Message);
            }
        }

        /// <summary>
        /// Hands removal to the owner of the panel list. If no callback is assigned, the view is
        /// not removed from anywhere.
        /// </summary>
        private void remove_graphcontrol(GraphControlView uc_GraphContainer)
        {
           
            UpdateGraphCollection_callback?.Invoke(uc_GraphContainer, OPERATION.REMOVE, false);
        }

        /// <summary>
        /// Sets the flag for a regular channel on the record of the matching slot. Efuse channels
        /// reach the else branch and break out of the loop, so they are not recorded.
        /// </summary>
        private void update_channelStatusList(SLOTX e_slot, ADPD_CHANNEL_TYPE e_channelType, bool is_checked)
        {
            try
            {
                foreach (Channel_Status channel_status_inst in lst_channel_status)
                {
                    if (channel_status_inst.e_slotstatus == e_slot)
                    {
                        if (e_channelType == ADPD_CHANNEL_TYPE.CH1)
                        {
                            channel_status_inst.is_CH1_checked = is_checked;
                        }
                        else if (e_channelType == ADPD_CHANNEL_TYPE.CH2)
                        {
                            channel_status_inst.is_CH2_checked = is_checked;
                        }
                        else if (e_channelType == ADPD_CHANNEL_TYPE.CH3)
                        {
                            channel_status_inst.is_CH3_checked = is_checked;
                        }
                        else if (e_channelType == ADPD_CHANNEL_TYPE.CH4)
                        {
                            channel_status_inst.is_CH4_checked = is_checked;
                        }
                        else if (e_channelType == ADPD_CHANNEL_TYPE.SUM16)
                        {
                            channel_status_inst.is_SUM16_checked = is_checked;
                        }
                        else if (e_channelType == ADPD_CHANNEL_TYPE.SUM32)
                        {
                            channel_status_inst.is_SUM32_checked = is_checked;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in update_channelStatusList : " + ex.Message);
            }
        }

        /// <summary>
        /// Only acts while isGraphSelectInitialized is false. It first frees the pooled controls
        /// and removes the views of entries whose x1 axis is off, then removes the entries from
        /// lst_graphcontrolProp.
        /// </summary>
        private void RemoveGraphElement()
        {
            try
            {
                if (!isGraphSelectInitialized)
                {
                    for (int idx = 0; idx < lst_graphcontrolProp.Count; idx++)
                    {
                        // Only disabled entries have their views torn down here. The loops below
                        // remove entries whether or not they are disabled.
                        if (!lst_graphcontrolProp[idx].is_x1Axis_enabled)
                        {

                            GraphControlView uc_GraphContainer = null;
                            CartesianChart graphcontrol = null;
                            SeriesCollection DataXYPane = null;

                            for (int j = 0; j < lst_graphcontrol_status.Count; j++)
                            {
                                if (lst_graphcontrolProp[idx].e_graphcontrol == lst_graphcontrol_status[j].e_graphcontrol)
                                {
                                    lst_graphcontrol_status[j].is_enabled = false;
                                    GRAPH_CONTROLS e_graphControl = lst_graphcontrolProp[idx].e_graphcontrol;
                                    getGraphControlElement(e_graphControl, ref uc_GraphContainer, ref graphcontrol, ref DataXYPane);
                                    if (uc_GraphContainer != null)
                                    {
                                        DataXYPane.Clear();
                                        remove_graphcontrol(uc_GraphContainer);

                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // With two entries, RemoveAt(0) leaves one, idx 1 then ends the loop, and the
                    // Count == 1 check below removes the last entry.
                    for (int idx = 0; idx < lst_graphcontrolProp.Count; idx++)
                    {
                        lst_graphcontrolProp.RemoveAt(idx);
                    }
                    if (lst_graphcontrolProp.Count == 1)
                    {
                        lst_graphcontrolProp.RemoveAt(0);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in RemoveGraphElement : " + ex.Message);
            }
        }

        /// <summary>
        /// Brings panels and curves in line after a selection change. For each entry it builds the
        /// panel the first time it is needed and refreshes the slot list. It then adds the
        /// channel's series for the slot when checked or intermediate, or removes it from every
        /// entry when unchecked. In OPERATION it also builds the math panel once a regular channel
        /// is shown.
        /// </summary>
        private void HandleGraphControlCreation(SLOTX e_slot, ADPD_CHANNEL_TYPE e_channelType, CHECKBOX_STATE e_checkboxState)
        {
            try
            {
                {
                    // Declared outside the loop, so if the lookup fails for one entry these still
                    // hold the previous entry's objects.
                    GraphControlView uc_GraphContainer = null;
                    CartesianChart graphcontrol = null;
                    SeriesCollection graphpane = null;

                    // An intermediate state rebuilds the whole chart pool first, so
                    // getGraphControlElement below returns new charts. Entries that were already
                    // created keep their stored pane.
                    if (e_checkboxState == CHECKBOX_STATE.INTERMEDIATE)
                    {

                        Init_ChartControls();
                    }

                    for (int idx = 0; idx < lst_graphcontrolProp.Count; idx++)
                    {
                        GRAPH_CONTROLS e_graphControl = lst_graphcontrolProp[idx].e_graphcontrol;
                        getGraphControlElement(e_graphControl, ref uc_GraphContainer, ref graphcontrol, ref graphpane);

                        if (lst_graphcontrolProp[idx].is_graphControlCreated == false)
                        {
                            // Nothing is built for an unchecked event, so a removal never creates
                            // a panel.
                            if (uc_GraphContainer != null && graphcontrol != null && e_checkboxState != CHECKBOX_STATE.UNCHECKED)
                            {
                                // The rate is shown with N2, for example 100 becomes "100.00",
                                // with separators from the current culture. The slot passed is the
                                // one just clicked, and it labels the panel in NO_OVERLAP.
                                create_graphControl(e_graphControl, ref uc_GraphContainer, ref graphcontrol, lst_graphcontrolProp[idx].x1_samplerate.ToString("N2"), e_slot);
                                // Later pane edits use these stored references. A later
                                // Init_ChartControls call does not update them.
                                lst_graphcontrolProp[idx].is_graphControlCreated = true;
                                lst_graphcontrolProp[idx].uc_GraphContainer = uc_GraphContainer;
                                lst_graphcontrolProp[idx].graphControlX = graphcontrol;
                                lst_graphcontrolProp[idx].graphpaneX = graphpane;
                            }
                        }
                        // Runs for every entry and every state, keeping slotList in step with the
                        // channel lists.
                        InitGraphControl(ref graphpane, lst_graphcontrolProp[idx]);

                        if (e_checkboxState != CHECKBOX_STATE.UNCHECKED)
                        {
                            // The series is only added to entries that now list the slot under
                            // some channel. In NO_OVERLAP that leaves out the other slot's panel.
                            if (lst_graphcontrolProp[idx].x1_slots_CH1.Contains(e_slot) ||
                                lst_graphcontrolProp[idx].x1_slots_CH2.Contains(e_slot) ||
                                lst_graphcontrolProp[idx].x1_slots_CH3.Contains(e_slot) ||
                                lst_graphcontrolProp[idx].x1_slots_CH4.Contains(e_slot) ||
                                lst_graphcontrolProp[idx].x1_slots_SUM16.Contains(e_slot) ||
                                lst_graphcontrolProp[idx].x1_slots_SUM32.Contains(e_slot) ||
                                lst_graphcontrolProp[idx].x1_slots_EFUSECH1.Contains(e_slot) ||
                                lst_graphcontrolProp[idx].x1_slots_EFUSECH2.Contains(e_slot) ||
                                lst_graphcontrolProp[idx].x1_slots_EFUSECH3.Contains(e_slot) ||
                                lst_graphcontrolProp[idx].x1_slots_EFUSECH4.Contains(e_slot) ||
                                lst_graphcontrolProp[idx].x1_slots_EFUSESUM16.Contains(e_slot) ||
                                lst_graphcontrolProp[idx].x1_slots_EFUSESUM32.Contains(e_slot))
                            {
                                updateCurveList(ref graphpane, lst_graphcontrolProp[idx], e_slot, e_channelType, e_checkboxState);
                            }

                            // Only regular channels can trigger the math panel; efuse channels
                            // never do.
                            bool isMathCtrlCreationReq = false;
                            switch (e_channelType)
                            {
                                case ADPD_CHANNEL_TYPE.CH1:
                                case ADPD_CHANNEL_TYPE.CH2:
                                case ADPD_CHANNEL_TYPE.CH3:
                                case ADPD_CHANNEL_TYPE.CH4:
                                case ADPD_CHANNEL_TYPE.SUM16:
                                case ADPD_CHANNEL_TYPE.SUM32:
                                    isMathCtrlCreationReq = true;
                                    break;
                                default:
                                    break;
                            }
                            // The null test on ChartControlMathOperation allows only one math
                            // panel until removeMathOperationGraphView clears the field.
                            if (adpd_graphSelection == GRAPH_SELECTION.OPERATION
                                && ChartControlMathOperation == null
                                && isMathCtrlCreationReq)
                                createMathOperationGraphView();
                        }
                        else
                        {
                            // Unchecked: removal is attempted on every entry's stored pane.
                            updateCurveList(ref graphpane, lst_graphcontrolProp[idx], e_slot, e_channelType, e_checkboxState);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in HandleGraphControlCreation API = " + ex);
            }
        }

        /// <summary>
        /// Collects the distinct slots shown by an enabled entry into slotList. Efuse lists count
        /// only when smoke mode and efuse are both on. A disabled entry keeps its previous
        /// slotList.
        /// </summary>
        private void InitGraphControl(ref SeriesCollection DataXYPane, GraphControlProperties graphProperties)
        {
            try
            {
                //Get enabled slots
                var selectedSlots = new List<SLOTX>();
                if (graphProperties.is_x1Axis_enabled == true)
                {
                    AppendselectedSlots(ref selectedSlots, graphProperties.x1_slots_CH1);
                    AppendselectedSlots(ref selectedSlots, graphProperties.x1_slots_CH2);
                    AppendselectedSlots(ref selectedSlots, graphProperties.x1_slots_CH3);
                    AppendselectedSlots(ref selectedSlots, graphProperties.x1_slots_CH4);
                    AppendselectedSlots(ref selectedSlots, graphProperties.x1_slots_SUM16);
                    AppendselectedSlots(ref selectedSlots, graphProperties.x1_slots_SUM32);
                    if (m2m2UartTransferClass.isSmokeOpened)
                    {
                        if (m2m2UartTransferClass.is_efuse_enabled)
                        {
                            AppendselectedSlots(ref selectedSlots, graphProperties.x1_slots_EFUSECH1);
                            AppendselectedSlots(ref selectedSlots, graphProperties.x1_slots_EFUSECH2);
                            AppendselectedSlots(ref selectedSlots, graphProperties.x1_slots_EFUSECH3);
                            AppendselectedSlots(ref selectedSlots, graphProperties.x1_slots_EFUSECH4);
                            AppendselectedSlots(ref selectedSlots, graphProperties.x1_slots_EFUSESUM16);
                            AppendselectedSlots(ref selectedSlots, graphProperties.x1_slots_EFUSESUM32);
                        }
                    }

                    graphProperties.slotList = selectedSlots;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in InitGraphControl API = " + ex.Message);
            }
        }

        /// <summary>
        /// Appends slots that are not yet present, keeping first-seen order. Example: CH1 [SLOTA]
        /// followed by CH2 [SLOTB, SLOTA] gives [SLOTA, SLOTB].
        /// </summary>
        private void AppendselectedSlots(ref List<SLOTX> slot_list, List<SLOTX> graph_prop_slot_list)
        {
            try
            {
                foreach (SLOTX slot in graph_prop_slot_list)
                {
                    if (!slot_list.Contains(slot))
                    {
                        slot_list.Add(slot);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AppendselectedSlots API = " + ex.Message);
            }
        }

        /// <summary>
        /// Picks the channel's series pair and adds or removes the slot's series. The pane that
        /// changes is graphProperties.graphpaneX, not the DataXYPane argument.
        /// </summary>
        private void updateCurveList(ref SeriesCollection DataXYPane,
            GraphControlProperties graphProperties, SLOTX e_slot, ADPD_CHANNEL_TYPE e_channelType, CHECKBOX_STATE e_checkboxState)
        {
            try
            {
                IList<LineSeries> _lineSeriesCollection = null;

                if (e_channelType == ADPD_CHANNEL_TYPE.CH1)
                {
                    _lineSeriesCollection = LineSeriesCollection_CH1;
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.CH2)
                {
                    _lineSeriesCollection = LineSeriesCollection_CH2;
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.CH3)
                {
                    _lineSeriesCollection = LineSeriesCollection_CH3;
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.CH4)
                {
                    _lineSeriesCollection = LineSeriesCollection_CH4;
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.SUM16)
                {
                    _lineSeriesCollection = LineSeriesCollection_SUM16;
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.SUM32)
                {
                    _lineSeriesCollection = LineSeriesCollection_SUM32;
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH1)
                {
                    _lineSeriesCollection = LineSeriesCollection_EFuseCH1;
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH2)
                {
                    _lineSeriesCollection = LineSeriesCollection_EFuseCH2;
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH3)
                {
                    _lineSeriesCollection = LineSeriesCollection_EFuseCH3;
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH4)
                {
                    _lineSeriesCollection = LineSeriesCollection_EFuseCH4;
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_SUM16)
                {
                    _lineSeriesCollection = LineSeriesCollection_EFuseSUM16;
                }
                else if (e_channelType == ADPD_CHANNEL_TYPE.EFUSE_SUM32)
                {
                    _lineSeriesCollection = LineSeriesCollection_EFuseSUM32;
                }
                if (_lineSeriesCollection != null)
                {
                    if (e_checkboxState != CHECKBOX_STATE.UNCHECKED)
                    {
                        AddtoCurveList_graphPane(ref graphProperties, _lineSeriesCollection, e_slot, e_channelType, e_checkboxState);
                    }
                    else
                    {
                        RemoveFromCurvelist(ref graphProperties, _lineSeriesCollection, e_slot, e_channelType);
                    }
                }
                else
                {
                    // INVALID or unknown channels end here, and the catch below only logs them.
                    throw new Exception("LineSeries Collection is Null");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in updateCurveList API = " + ex.Message);
            }
        }

        /// <summary>
        /// Puts this channel's series for the slot on the entry's stored pane, with the Y axis
        /// matching the checkbox state, then notifies ClearChartValue_Callback.
        /// </summary>
        private void AddtoCurveList_graphPane(ref GraphControlProperties graphProperties, IList<LineSeries> _lineSeriesCollection,
            SLOTX e_slotX, ADPD_CHANNEL_TYPE e_channelType, CHECKBOX_STATE e_checkboxState)
        {
            try
            {
                // The slot's integer value indexes the two-series pair, so it must be 0 or 1.
                int index = (int)e_slotX;
                // Removing before adding keeps the pane from holding the series twice, and lets a
                // change between checked and intermediate move it to the other Y axis.
                graphProperties.graphpaneX.Remove(_lineSeriesCollection[index]);
                if (e_checkboxState == CHECKBOX_STATE.INTERMEDIATE)
                {
                    // Intermediate series plot against axis 0 (titled Y2); checked series plot
                    // against axis 1 (titled Y1).
                    _lineSeriesCollection[index].ScalesYAt = 0;
                }
                else
                {
                    _lineSeriesCollection[index].ScalesYAt = 1;
                }
                graphProperties.graphpaneX.Add(_lineSeriesCollection[index]);
                // Notifies the listener with the same index and channel once the pane has changed.
                ClearChartValue_Callback?.Invoke(index, e_channelType);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + ex);
            }
        }

        /// <summary>
        /// Removes the slot's series from the entry's stored pane and notifies
        /// ClearChartValue_Callback with the same index.
        /// </summary>
        private void RemoveFromCurvelist(ref GraphControlProperties graphProperties, IList<LineSeries> _lineSeriesCollectio, SLOTX e_slotX, ADPD_CHANNEL_TYPE e_channelType)
        {
            try
            {
                int index = (int)e_slotX;
                graphProperties.graphpaneX.Remove(_lineSeriesCollectio[index]);
                ClearChartValue_Callback?.Invoke(index, e_channelType);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in RemoveFromCurvelist API = " + ex.Message);
            }
        }

        /// <summary>
        /// Looks up the pooled objects, using the control's enum value as an index into the
        /// two-element lists, and stamps that ID on the pooled view. An index outside 0 to 1 throws
        /// before any ref is assigned, so the caller's values are left in place.
        /// </summary>
        private void getGraphControlElement(GRAPH_CONTROLS e_graphcontrol, ref GraphControlView uc_graphContainer, ref CartesianChart graphcontrol, ref SeriesCollection graphPane)
        {
            try
            {
                int index = (int)(e_graphcontrol);
                graphcontrol = ChartControlCollection[index];
                graphPane = ChartControlCollection[index].Series;
                GraphControlViewCollection[index].GraphControl_ID = e_graphcontrol;
                uc_graphContainer = GraphControlViewCollection[index];
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in getGraphControlElement API = " + ex.Message);
            }
        }

        /// <summary>
        /// Configures the pooled chart and replaces the ref view with a newly built container that
        /// wraps the chart. The pooled GraphControlView itself is not the one that gets shown.
        /// </summary>
        private void create_graphControl(GRAPH_CONTROLS e_graphControl, ref GraphControlView uc_graphContainer, ref CartesianChart graphcontrol, string str_sampleRate, SLOTX slot)
        {
            try
            {
                graphcontrol.DisableAnimations = true;
                graphcontrol.DataTooltip = null;
                graphcontrol.Hoverable = false;
                graphcontrol.HorizontalAlignment = HorizontalAlignment.Stretch;
                graphcontrol.VerticalAlignment = VerticalAlignment.Stretch;
                graphcontrol.Background = System.Windows.Media.Brushes.White;
                uc_graphContainer = CreateUserControl(e_graphControl, graphcontrol, str_sampleRate, slot.ToString());
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in create_graphControl API = " + ex.Message);
            }
        }

        /// <summary>
        /// Builds and announces a panel. In OVERLAP and OPERATION it is labelled "SlotA and SlotB",
        /// otherwise with the slot's enum name. The measured ODR starts at "0.00".
        /// </summary>
        private GraphControlView CreateUserControl(GRAPH_CONTROLS e_graphControl, CartesianChart graphcontrol, string str_sampleRate, string slotName)
        {
            GraphControlView uc_graphContainer = new GraphControlView();
            try
            {
                if (adpd_graphSelection == GRAPH_SELECTION.OVERLAP ||
                    adpd_graphSelection == GRAPH_SELECTION.OPERATION)
                {
                    uc_graphContainer.SlotNameCategory = "SlotA and SlotB";
                }
                else
                {
                    uc_graphContainer.SlotNameCategory = slotName;
                }
                uc_graphContainer.AdpdSampleRateCategory = str_sampleRate;
                uc_graphContainer.AdpdMeasuredODRValue = "0.00";
                uc_graphContainer.adpd_graphContainer.Content = graphcontrol;
                uc_graphContainer.GraphControl_ID = e_graphControl;
                uc_graphContainer.ViewState = ViewState.POP_IN;
                // The panel is announced just before the return. If a setter above throws, the
                // view is returned without being announced.
                UpdateGraphCollection_callback?.Invoke(uc_graphContainer, OPERATION.ADD, true);
                return uc_graphContainer;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CreateUserControl API = " + ex.Message);
            }
            return uc_graphContainer;
        }

        /// <summary>
        /// Same as CreateUserControl, but the label is slotName as given. The exact title "Math
        /// Operation" selects the GraphControlView(true) constructor.
        /// </summary>
        private GraphControlView CreateUserControlCustom(GRAPH_CONTROLS e_graphControl, CartesianChart graphcontrol, string str_sampleRate, string slotName)
        {
            GraphControlView uc_graphContainer;
            if (slotName == "Math Operation")
            {
                uc_graphContainer = new GraphControlView(true);
            }
            else
            {
                uc_graphContainer = new GraphControlView(false);
            }

            try
            {


                uc_graphContainer.SlotNameCategory = slotName;
                uc_graphContainer.AdpdSampleRateCategory = str_sampleRate;
                uc_graphContainer.AdpdMeasuredODRValue = "0.00";
                uc_graphContainer.adpd_graphContainer.Content = graphcontrol;
                uc_graphContainer.GraphControl_ID = e_graphControl;
                uc_graphContainer.ViewState = ViewState.POP_IN;
                UpdateGraphCollection_callback?.Invoke(uc_graphContainer, OPERATION.ADD, true);
                return uc_graphContainer;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CreateUserControl API = " + ex.Message);
            }
            return uc_graphContainer;
        }

        /// <summary>
        /// A container is only built when the ref is null. If a math view already exists it is
        /// kept, and the newly configured chart is not placed in it.
        /// </summary>
        private void create_graphControl_mathOperation(GRAPH_CONTROLS e_graphControl, ref GraphControlView uc_graphContainer, ref CartesianChart graphcontrol, string str_sampleRate, string titlename)
        {
            try
            {
                graphcontrol.DisableAnimations = true;
                graphcontrol.Hoverable = false;
                graphcontrol.DataTooltip = null;
                graphcontrol.LegendLocation = LegendLocation.Top;
                graphcontrol.HorizontalAlignment = HorizontalAlignment.Stretch;
                graphcontrol.VerticalAlignment = VerticalAlignment.Stretch;
                graphcontrol.Background = System.Windows.Media.Brushes.White;
                if (uc_graphContainer == null)
                {
                    uc_graphContainer = CreateUserControlCustom(e_graphControl, graphcontrol, str_sampleRate, titlename);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in create_graphControl API = " + ex.Message);
            }
        }

        /// <summary>
        /// The first call with at least one graph entry builds the math chart, binds its axes and
        /// series to the XAxisMathOperation, YAxisMathOperation and SeriesCollectionMathOperation
        /// paths, and announces it. If a math chart already exists, it is removed and rebuilt. With
        /// no chart and no entries, nothing happens.
        /// </summary>
        public void createMathOperationGraphView()
        {
            if (ChartControlMathOperation == null && lst_graphcontrolProp.Count > 0)
            {

                ChartControlMathOperation = new CartesianChart();

                // These paths resolve against the chart's DataContext; this class assigns none.
                ChartControlMathOperation.SetBinding(CartesianChart.AxisXProperty, new Binding { Path = new PropertyPath("XAxisMathOperation") });
                ChartControlMathOperation.SetBinding(CartesianChart.AxisYProperty, new Binding { Path = new PropertyPath("YAxisMathOperation") });
                ChartControlMathOperation.SetBinding(CartesianChart.SeriesProperty, new Binding { Path = new PropertyPath("SeriesCollectionMathOperation") });


                create_graphControl_mathOperation(GRAPH_CONTROLS.GRAPH_CONTROL_MathOperation, ref this.GraphControlViewMathOperation, ref ChartControlMathOperation, "0.0", "Math Operation");
            }
            else if (ChartControlMathOperation != null)
            {
                // Removal sets GraphControlViewMathOperation to null, so
                // create_graphControl_mathOperation below builds a new container.
                removeMathOperationGraphView();

                ChartControlMathOperation = new CartesianChart();
                ChartControlMathOperation.SetBinding(CartesianChart.AxisXProperty, new Binding { Path = new PropertyPath("XAxisMathOperation") });
                ChartControlMathOperation.SetBinding(CartesianChart.AxisYProperty, new Binding { Path = new PropertyPath("YAxisMathOperation") });
                ChartControlMathOperation.SetBinding(CartesianChart.SeriesProperty, new Binding { Path = new PropertyPath("SeriesCollectionMathOperation") });


                create_graphControl_mathOperation(GRAPH_CONTROLS.GRAPH_CONTROL_MathOperation, ref this.GraphControlViewMathOperation, ref ChartControlMathOperation, "0.0", "Math Operation");
            }
        }

        /// <summary>
        /// Announces REMOVE and clears both math fields, which lets HandleGraphControlCreation
        /// build a new math panel later. With no math view, the chart field is left as it is.
        /// </summary>
        public void removeMathOperationGraphView()
        {
            if (GraphControlViewMathOperation != null)
            {
                UpdateGraphCollection_callback?.Invoke(GraphControlViewMathOperation, OPERATION.REMOVE, false);
                GraphControlViewMathOperation = null;
                ChartControlMathOperation = null;
            }
        }
        #endregion
    }
}
