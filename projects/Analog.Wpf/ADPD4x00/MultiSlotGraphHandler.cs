/*
 * Manages up to twelve LiveCharts graphs for a multi-slot sensor view, grouping checked slot
 * channels (D1, D2, S1, S2, L1, L2 for slots A to L) onto shared charts by sample rate. A checkbox
 * change enters through SloSelectionChanged under m_lock. It adjusts the per-slot subscription
 * count held by the transfer singleton, updates the list of graph property records, then creates
 * chart views and adds or removes the matching line series. Chart, series, axis and view objects
 * are preallocated in parallel lists indexed 0 to 11, and each graph record borrows one of them
 * through a pool of graph-control flags. Showing and removing views and clearing plotted values
 * are handed to two callbacks, and each slot's sample rate must be in dict_slotx_SampleRate before
 * that slot is selected.
 */
using Analog.NetworkTransferClass;
using DataHandler.Util;
using DataClass.Util;
using System;
using System.Globalization;
using System.Windows.Media;

namespace ADPD4x00
{
    using ADPD4x00.Util;
    using ADPD4x00.View;
    using LiveCharts;
    using LiveCharts.Wpf;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    /// <summary>
    /// Turns slot and channel checkbox events into grouped charts: one GraphControlProperties
    /// record per distinct sample rate, each bound to one preallocated chart.
    /// </summary>
    public class MultiSlotGraphHandler
    {
        /// <summary>
        /// Size of every per-slot list built here; loops over 0 to 11 index them by slot ordinal or
        /// graph-control ordinal.
        /// </summary>
        private const int MAX_SLOT = 12;
        /// <summary>
        /// Static, so it is shared by every instance; update_graphlist resets it and sets it when a
        /// slot joins an existing graph.
        /// </summary>
        private static bool is_graphlist_updated = false;
        private M2M2UARTTransferClass m2m2UartTransferClass;
        private ADPD4x00ViewModel vm_adpd4x00 = null;
        /// <summary>
        /// Compared verbatim with the ENABLE_TIME_AXIS app setting; only an exact match turns the
        /// seconds-based X axis on.
        /// </summary>
        private const string TimeAxisEnableGUID = "c475a148-8fd4-4bb7-8eca-c4c583a7fafa";
        private const string Y1AxisBrushColor = "#BA142A";
        private const string Y2AxisBrushColor = "#1F66AC";
        /// <summary>
        /// Public so outside code can hold the same lock that SloSelectionChanged takes while it
        /// changes the graph lists.
        /// </summary>
        public readonly object m_lock = new object();
        /// <summary>
        /// Raised with (view, ADD, true) when a view should be shown and (view, REMOVE, false) when
        /// it should be taken away; the handler owns the actual UI container.
        /// </summary>
        public Action<GraphControlView, Util.OPERATION, bool> UpdateGraphCollection_callback;
        /// <summary>
        /// Raised with the slot ordinal and channel after a series leaves a pane, so the owner can
        /// clear the values bound to that series.
        /// </summary>
        public Action<int, SLOT_CHANNEL_TYPE> ClearChartValue_Callback;
        /// <summary>
        /// Marks slots whose count was held at 1 instead of dropping to 0 outside READ state;
        /// UnSubscribeDictSlots consumes and resets these flags.
        /// </summary>
        public Dictionary<M2M2UARTTransferClass.COOLIDGE_SLOT, bool> UnSub_dict_MS_activeSlots = new Dictionary<M2M2UARTTransferClass.COOLIDGE_SLOT, bool>();

        // For storing chart related properties
        List<GraphControlView> GraphControlViewCollection = new List<GraphControlView>();
        /// <summary>
        /// Parallel lists: entry i of the chart, series and axis lists belongs to graph-control
        /// ordinal i, and Init_ChartControls ties them together.
        /// </summary>
        List<CartesianChart> ChartControlCollection = new List<CartesianChart>();
        List<SeriesCollection> SeriesCollection = new List<SeriesCollection>();
        List<AxesCollection> YaxisCollection = new List<AxesCollection>();
        List<AxesCollection> XaxisCollection = new List<AxesCollection>();
        /// <summary>
        /// One LineSeries per slot per channel, indexed by SLOTX ordinal; the same instance is
        /// moved between panes instead of being recreated.
        /// </summary>
        List<LineSeries> LineSeriesCollection_D1 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_S1 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_L1 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_D2 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_S2 = new List<LineSeries>();
        List<LineSeries> LineSeriesCollection_L2 = new List<LineSeries>();

        /// <summary>
        /// Stroke colour per slot for each channel, read by index 0 to 11 in PopulateLineSeries, so
        /// each list needs at least twelve entries.
        /// </summary>
        List<SolidColorBrush> LineColor_D1 = new List<SolidColorBrush> { Brushes.SlateGray, Brushes.DarkGoldenrod, Brushes.DarkTurquoise, Brushes.DarkCyan, Brushes.Magenta, Brushes.IndianRed, Brushes.Green, Brushes.Black, Brushes.MediumVioletRed, Brushes.Brown, Brushes.Red, Brushes.Blue };
        List<SolidColorBrush> LineColor_S1 = new List<SolidColorBrush> { Brushes.Blue, Brushes.Red, Brushes.Brown, Brushes.MediumVioletRed, Brushes.Black, Brushes.Green, Brushes.IndianRed, Brushes.Magenta, Brushes.DarkSeaGreen, Brushes.DarkTurquoise, Brushes.DarkGoldenrod, Brushes.SlateGray };
        List<SolidColorBrush> LineColor_L1 = new List<SolidColorBrush> { Brushes.OliveDrab, Brushes.DodgerBlue, Brushes.Green, Brushes.Orange, Brushes.Magenta, Brushes.Blue, Brushes.Olive, Brushes.BlueViolet, Brushes.Magenta, Brushes.Red, Brushes.Orange, Brushes.Blue };
        List<SolidColorBrush> LineColor_D2 = new List<SolidColorBrush> { Brushes.DodgerBlue, Brushes.Indigo, Brushes.DarkSalmon, Brushes.DarkOrange, Brushes.DarkMagenta, Brushes.DeepSkyBlue, Brushes.BlueViolet, Brushes.DarkSlateGray, Brushes.DarkTurquoise, Brushes.Gray, Brushes.DarkViolet, Brushes.DeepPink };
        List<SolidColorBrush> LineColor_S2 = new List<SolidColorBrush> { Brushes.DeepPink, Brushes.DarkViolet, Brushes.Gray, Brushes.DarkTurquoise, Brushes.DarkSlateGray, Brushes.BlueViolet, Brushes.DeepSkyBlue, Brushes.DarkMagenta, Brushes.DarkOrange, Brushes.DarkSalmon, Brushes.Indigo, Brushes.DodgerBlue };
        List<SolidColorBrush> LineColor_L2 = new List<SolidColorBrush> { Brushes.MediumOrchid, Brushes.Magenta, Brushes.Blue, Brushes.BlueViolet, Brushes.Orange, Brushes.Magenta, Brushes.Blue, Brushes.SkyBlue, Brushes.Blue, Brushes.Magenta, Brushes.Blue, Brushes.DarkOrange };

        /// <summary>
        /// Binding paths such as ChartValues_SLOT_D1_A, one per slot, that each line series binds
        /// its Values to.
        /// </summary>
        List<string> BindingNameCollection_D1 = new List<string>();
        List<string> BindingNameCollection_S1 = new List<string>();
        List<string> BindingNameCollection_L1 = new List<string>();
        List<string> BindingNameCollection_D2 = new List<string>();
        List<string> BindingNameCollection_S2 = new List<string>();
        List<string> BindingNameCollection_L2 = new List<string>();

        /// <summary>
        /// Cleared on each PopulateBindingNameList call, so they end up holding only the twelve
        /// names AxisMin_0..11 and AxisMax_0..11.
        /// </summary>
        List<string> lst_AxisMin_BindingName = new List<string>();
        List<string> lst_AxisMax_BindingName = new List<string>();
        //Graph management
        public List<GraphControlProperties> lst_graphcontrolProp = new List<GraphControlProperties>();
        /// <summary>
        /// Pool of twelve graph-control flags; create_newlist claims the first free one and
        /// RemovefromGraphList frees it again.
        /// </summary>
        List<GraphControl_Status> lst_graphcontrol_status = new List<GraphControl_Status>();
        /// <summary>
        /// Per-slot record of which channel checkboxes are ticked, kept current by
        /// update_channelStatusList.
        /// </summary>
        List<Channel_Status> lst_channel_status = new List<Channel_Status>();
        /// <summary>
        /// Sample rate per slot, read by getSampleRate with the indexer, so a slot missing here
        /// makes selection throw KeyNotFoundException.
        /// </summary>
        public Dictionary<SLOTX, int> dict_slotx_SampleRate = new Dictionary<SLOTX, int>();
        /// <summary>
        /// Static and read by Init_AxisCollection, so it must be set before any axis collection is
        /// built.
        /// </summary>
        public static bool isTimeAxisEnabled = true;

        //Pending Unsub
        List<M2M2UARTTransferClass.COOLIDGE_SLOT> lst_PendingUnsubSlot = new List<M2M2UARTTransferClass.COOLIDGE_SLOT>();
        List<M2M2UARTTransferClass.COOLIDGE_SLOT> lst_PendingsubSlot = new List<M2M2UARTTransferClass.COOLIDGE_SLOT>();
        /// <summary>
        /// One-shot flag: when set, the next S1 event for SlotA or SlotF is swallowed and the flag
        /// cleared.
        /// </summary>
        public static bool SkipInitialControlAddition = false;
        /// <summary>
        /// Constructor
        /// </summary>
        public MultiSlotGraphHandler()
        {
            // Subscription counts live in this singleton's dict_MS_activeSlots, so they are shared
            // with every other user of the transfer class.
            m2m2UartTransferClass = M2M2UARTTransferClass.Instance;
            // Set before Init_ChartControls, which builds the X axes from this flag.
            isTimeAxisEnabled = GetTimeAxisEnabledStaus();

            // Binding names come first because PopulateLineSeries reads them by index to name and
            // bind each series.
            PopulateBindingNameList(BindingNameCollection_D1, SLOT_CHANNEL_TYPE.SLOT_D1);
            PopulateBindingNameList(BindingNameCollection_S1, SLOT_CHANNEL_TYPE.SLOT_S1);
            PopulateBindingNameList(BindingNameCollection_L1, SLOT_CHANNEL_TYPE.SLOT_L1);
            PopulateBindingNameList(BindingNameCollection_D2, SLOT_CHANNEL_TYPE.SLOT_D2);
            PopulateBindingNameList(BindingNameCollection_S2, SLOT_CHANNEL_TYPE.SLOT_S2);
            PopulateBindingNameList(BindingNameCollection_L2, SLOT_CHANNEL_TYPE.SLOT_L2);


            // Allocates the twelve charts, series collections and axes and links chart i to series
            // collection i.
            Init_ChartControls();

            //Initial chart setup
            PopulateLineSeries(BindingNameCollection_D1, LineSeriesCollection_D1, LineColor_D1);
            PopulateLineSeries(BindingNameCollection_S1, LineSeriesCollection_S1, LineColor_S1);
            PopulateLineSeries(BindingNameCollection_L1, LineSeriesCollection_L1, LineColor_L1);
            PopulateLineSeries(BindingNameCollection_D2, LineSeriesCollection_D2, LineColor_D2);
            PopulateLineSeries(BindingNameCollection_S2, LineSeriesCollection_S2, LineColor_S2);
            PopulateLineSeries(BindingNameCollection_L2, LineSeriesCollection_L2, LineColor_L2);

            //Graph control intialization
            lst_graphcontrol_status.Clear();
            // Twelve free graph controls; create_newlist hands them out in list order, so the
            // first graph gets GRAPH_CONTROL_1.
            lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_1, is_enabled = false });
            lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_2, is_enabled = false });
            lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_3, is_enabled = false });
            lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_4, is_enabled = false });
            lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_5, is_enabled = false });
            lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_6, is_enabled = false });
            lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_7, is_enabled = false });
            lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_8, is_enabled = false });
            lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_9, is_enabled = false });
            lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_10, is_enabled = false });
            lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_11, is_enabled = false });
            lst_graphcontrol_status.Add(new GraphControl_Status() { e_graphcontrol = GRAPH_CONTROLS.GRAPH_CONTROL_12, is_enabled = false });


            // One entry per slot with all channels unchecked, matching the initial UI state.
            lst_channel_status.Clear();
            lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTA, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
            lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTB, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
            lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTC, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
            lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTD, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
            lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTE, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
            lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTF, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
            lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTG, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
            lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTH, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
            lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTI, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
            lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTJ, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
            lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTK, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });
            lst_channel_status.Add(new Channel_Status() { e_slotstatus = SLOTX.SLOTL, is_D1_checked = false, is_S1_checked = false, is_L1_checked = false, is_D2_checked = false, is_S2_checked = false, is_L2_checked = false });

        }

        /// <summary>
        /// Null is ignored, so an already-stored view model cannot be cleared here; once set,
        /// rolling-plot seconds and buffer sizes come from it.
        /// </summary>
        public void Set_ADPD4000ViewModel_Inst(ADPD4x00ViewModel _viewModelInst)
        {
            if (_viewModelInst != null)
                vm_adpd4x00 = _viewModelInst;
        }
        /// <summary>
        /// Rebuilds only the axes (for example after the time-axis mode changes) on the existing
        /// charts and series, so plotted series stay in their panes.
        /// </summary>
        public void Update_ChartControls()
        {
            try
            {

                Init_AxisCollection(XaxisCollection, (int)Util.AXIS_TYPE.X_AXIS);
                Init_AxisCollection(YaxisCollection, (int)Util.AXIS_TYPE.Y_AXIS);
                for (int i = 0; i < MAX_SLOT; i++)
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
        /// Replaces every view, series collection, axis collection and chart with new instances, so
        /// series held in the old panes are no longer displayed.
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
    
                Init_AxisCollection(XaxisCollection, (int)Util.AXIS_TYPE.X_AXIS);
                Init_AxisCollection(YaxisCollection, (int)Util.AXIS_TYPE.Y_AXIS);

                for (int i = 0; i < MAX_SLOT; i++)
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
        /// Clears first because Add throws on a duplicate key; afterwards every slot A to L is
        /// present and unflagged.
        /// </summary>
        public void Init_UnSubDictSlots()
        {
            UnSub_dict_MS_activeSlots.Clear();
            UnSub_dict_MS_activeSlots.Add(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A, false);
            UnSub_dict_MS_activeSlots.Add(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B, false);
            UnSub_dict_MS_activeSlots.Add(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_C, false);
            UnSub_dict_MS_activeSlots.Add(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_D, false);
            UnSub_dict_MS_activeSlots.Add(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_E, false);
            UnSub_dict_MS_activeSlots.Add(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_F, false);
            UnSub_dict_MS_activeSlots.Add(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_G, false);
            UnSub_dict_MS_activeSlots.Add(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_H, false);
            UnSub_dict_MS_activeSlots.Add(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_I, false);
            UnSub_dict_MS_activeSlots.Add(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_J, false);
            UnSub_dict_MS_activeSlots.Add(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_K, false);
            UnSub_dict_MS_activeSlots.Add(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_L, false);
        }
        // Generic handler to allocate list memory

        void PopulateListItems<T>(IList<T> List_Items) where T : new()
        {
            // Each call discards the old items and allocates MAX_SLOT new ones, so references kept
            // to earlier items stop matching these lists.
            List_Items.Clear();
            for (int i = 0; i < MAX_SLOT; i++)
            {
                List_Items.Add(new T());
            }
        }

        /// <summary>
        /// Builds twelve names from the channel enum name and a letter; for SLOT_D1 and letter 'A'
        /// this yields ChartValues_SLOT_D1_A.
        /// </summary>
        void PopulateBindingNameList(IList<string> bindingNameCollection, SLOT_CHANNEL_TYPE e_channelType)
        {

            char Chr_Start = 'A';
            string StartName = "ChartValues_";
            string ChartName = Enum.GetName(typeof(SLOT_CHANNEL_TYPE), e_channelType);
            lst_AxisMin_BindingName.Clear();
            lst_AxisMax_BindingName.Clear();
            // Char arithmetic walks 'A' to 'L', giving one name per slot in SLOTX order.
            for (char i = Chr_Start; i < Chr_Start + MAX_SLOT; i++)
            {
                string bindingName = StartName + ChartName + "_" + i;
                bindingNameCollection.Add(bindingName);
                // i - 65 turns the letter into a zero-based slot number, so 'C' becomes AxisMin_2.
                lst_AxisMin_BindingName.Add("AxisMin_" + (int)(i - 65));//65 is ASCII for A
                lst_AxisMax_BindingName.Add("AxisMax_" + (int)(i - 65));//65 is ASCII for A

            }

            return;
        }

        // Added for Optimization
        void Init_AxisCollection(IList<AxesCollection> _lst_AxisCollection, int axis)
        {
            // Fills existing axis collections in place, so the charts that already reference them
            // pick up the new axes.
            for (int i = 0; i < MAX_SLOT; i++)
            {
                if (axis == (int)Util.AXIS_TYPE.X_AXIS)
                {
                    AddXAxisToCollection(_lst_AxisCollection[i], i, isTimeAxisEnabled);
                }
                else
                {
                    AddYAxisToCollection(_lst_AxisCollection[i]);
                }
            }
        }

        /// <summary>
        /// Creates one series per slot, titled by the last four characters of its binding name,
        /// e.g. ChartValues_SLOT_D1_A gives title D1_A and name lineseries_D1_A.
        /// </summary>
        void PopulateLineSeries(IList<string> bindingNameCollection, IList<LineSeries> lineSeriesCollection, IList<SolidColorBrush> lineColorCollection)
        {
            lineSeriesCollection.Clear();
            for (int i = 0; i < MAX_SLOT; i++)
            {
                // Relies on the binding names ending in a two-character channel, an underscore and
                // one slot letter.
                string SlotIndex = bindingNameCollection[i].Substring(bindingNameCollection[i].Length - 4, 4);
                var lineSeries = new LineSeries()
                {
                    Name = "lineseries_" + SlotIndex,
                    Title = SlotIndex,
                    LineSmoothness = 1, //0.0 => sharp lines
                    StrokeThickness = 1.0,
                    PointGeometry = null,   // => set {null} for performance
                    Stroke = lineColorCollection[i],
                    Fill = Brushes.Transparent,
                    ScalesYAt = 1
                };
                // Values come from a binding path rather than a direct assignment, so the data
                // context that owns these chart value properties supplies the points.
                lineSeries.SetBinding(LineSeries.ValuesProperty, new System.Windows.Data.Binding() { Path = new System.Windows.PropertyPath(bindingNameCollection[i]) });
                //Y1 axis is hidden Y2 axis is the visible one For dual axis as point of wheel rolling is mouse position.
                // hence considering the visible y axis as y1 axis

                lineSeriesCollection.Add(lineSeries);
            }
        }
        /// <summary>
        /// A missing key yields null, which never equals the constant, so time mode is off unless
        /// the setting matches exactly.
        /// </summary>
        public bool GetTimeAxisEnabledStaus()
        {
            string isTimeAxisEnable = System.Configuration.ConfigurationManager.AppSettings["ENABLE_TIME_AXIS"];

            if (isTimeAxisEnable == TimeAxisEnableGUID)
            {
                //Enable Time Axis
                return true;
            }

            return false;
        }

        /// <summary>
        /// The view model's SecondsCount takes priority; the ROLLING_PLOT_SEC setting is only a
        /// fallback when no view model is stored.
        /// </summary>
        public int GetRollingPlotValue()
        {
            string plotValue;

            try
            {
                if (vm_adpd4x00 != null)
                {
                    return vm_adpd4x00.SecondsCount;
                }
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
            }

            plotValue = System.Configuration.ConfigurationManager.AppSettings["ROLLING_PLOT_SEC"];
            // A missing key gives null, which passes this check, and Convert.ToInt32(null) returns
            // 0; non-numeric text throws FormatException here, outside the try.
            if (plotValue != string.Empty)
            {
                return Convert.ToInt32(plotValue);
            }

            return 0;
        }

        /// <summary>
        /// Order matters: the Y2-titled axis is index 0 and the Y1-titled axis is index 1, and a
        /// series picks one through ScalesYAt.
        /// </summary>
        void AddYAxisToCollection(AxesCollection axisCollection)
        {
            axisCollection.Clear();
            var _axis_2 = new Axis()
            {
                Title = "Amplitude (Y2-Axis)",
                LabelFormatter = val => val.ToString("G7", CultureInfo.InvariantCulture),
                DisableAnimations = true,
                Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(Y1AxisBrushColor)
            };

            Axis _axis_1 = new Axis()
            {
                Title = "Amplitude (Y1-Axis)",
                LabelFormatter = val => val.ToString("G7", CultureInfo.InvariantCulture),
                DisableAnimations = true,
                Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(Y2AxisBrushColor)
            };
            axisCollection.Add(_axis_2);
            axisCollection.Add(_axis_1);


        }

        /// <summary>
        /// Time mode labels every step (Step 1) under "Seconds"; sample mode labels every 50th
        /// point under "Samples".
        /// </summary>
        void AddXAxisToCollection(AxesCollection axisCollection, int slotIndex, bool isTimeAxisEnabled = true)
        {
            axisCollection.Clear();
            if (isTimeAxisEnabled)
            {
                Separator separator = new Separator()
                {
                    Step = 1,                            //Step X to keep the text in axsis unsparsed
                };
                Axis _axis_1 = new Axis()
                {
                    Title = "Seconds",                        //Axis Title for X axsis is enable
                    Separator = separator,
                    DisableAnimations = true,
                    Foreground = Brushes.Black
                };

                axisCollection.Add(_axis_1);
            }
            else
            {
                Separator separator = new Separator()
                {
                    Step = 50,
                };
                Axis _axis_1 = new Axis()
                {
                    Title = "Samples",
                    Separator = separator,
                    DisableAnimations = true,
                    Foreground = Brushes.Black
                };

                axisCollection.Add(_axis_1);
            }
        }

        /// <summary>
        /// Recomputes each graph's rolling buffer from its rate and the rolling seconds, and in
        /// seconds mode keeps the view model's shared size at the largest value over all graphs.
        /// </summary>
        public void UpdateRollingBufferSize(bool isSkipSampleEnabled)
        {
            try
            {
                int i = 0;

                {
                    // i counts graphs, so i == 0 marks the first graph and lets it overwrite the
                    // running maximum from a previous call.
                    foreach (GraphControlProperties graphPropertiesInstance in lst_graphcontrolProp)
                    {
                        if (vm_adpd4x00 != null)
                        {
                            //if Sample Mode Enabled Samples wont be dependent on Sample Rate
                            if (vm_adpd4x00.XAxisSelection == 0)
                            {
                                //Concern: suppose slot a has only 50 Hz and slot m has only 32 hz
                                //only 82 samples can be captured if 4 seconds is given
                                graphPropertiesInstance.rollingBufferSize_MultiSlot = vm_adpd4x00.SampleCount;
                                vm_adpd4x00.RollingBufferSize_MathExpr_ADPD = graphPropertiesInstance.rollingBufferSize_MultiSlot;
                            }
                            //For Seconds Mode Sample rolling buffer size will be dependent on sample rate time
                            else
                            {
                                if (isSkipSampleEnabled)
                                {
                                    // Example: 50 Hz, PlotPercentage 0.5 and 4 seconds give
                                    // (int)(50 * 0.5 * 4) = 100 points; without skipping it is 50
                                    // * 4 = 200.
                                    graphPropertiesInstance.rollingBufferSize_MultiSlot = (int)(graphPropertiesInstance.x1_samplerate * graphPropertiesInstance.PlotPercentage * GetRollingPlotValue());
                                }
                                else
                                {
                                    graphPropertiesInstance.rollingBufferSize_MultiSlot = graphPropertiesInstance.x1_samplerate * GetRollingPlotValue();
                                }

                                //Logic for selecting the max plot size of different slot
                                if (i == 0)
                                {
                                    vm_adpd4x00.RollingBufferSize_MathExpr_ADPD = graphPropertiesInstance.rollingBufferSize_MultiSlot;
                                }
                                else
                                {
                                    // Keeps the largest buffer so one shared size can hold the
                                    // fastest-rate graph, e.g. 50 Hz and 100 Hz at 4 s leave 400.
                                    if (graphPropertiesInstance.rollingBufferSize_MultiSlot > vm_adpd4x00.RollingBufferSize_MathExpr_ADPD)
                                    {
                                        vm_adpd4x00.RollingBufferSize_MathExpr_ADPD = graphPropertiesInstance.rollingBufferSize_MultiSlot;
                                    }
                                }
                                //Logic ends
                            }
                        }
                        else
                        {
                            // No view model: each graph gets its own size, and no shared maximum
                            // is tracked.
                            if (isSkipSampleEnabled)
                            {
                                graphPropertiesInstance.rollingBufferSize_MultiSlot = (int)(graphPropertiesInstance.x1_samplerate * graphPropertiesInstance.PlotPercentage * GetRollingPlotValue());
                            }
                            else
                            {
                                graphPropertiesInstance.rollingBufferSize_MultiSlot = graphPropertiesInstance.x1_samplerate * GetRollingPlotValue();
                            }
                        }

                        i++;

                    }
                }
            }
            catch (Exception ee)
            {
                Console.WriteLine("Exception in UpdateRollingBufferSize API = " + ee);
            }
        }

        //called from ContentControl Checked changed
        public void SloSelectionChanged(string controlName, bool? is_checked, bool implicitCall = false)
        {

            // INTERMEDIATE = null,
            //        CHECKED = true,
            //        UNCHECKED = false
            lock (m_lock)
            {
                // Stays SLOT_INVALID if the control name holds none of the six channel tags.
                SLOT_CHANNEL_TYPE e_channelType = SLOT_CHANNEL_TYPE.SLOT_INVALID;
                Util.CHECKBOX_STATE e_checkboxState = Util.CHECKBOX_STATE.UNCHECKED;

                // Identifying the D1 or S1 Radio button 
                if (controlName.Contains("D1"))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.SLOT_D1;
                }
                else if (controlName.Contains("D2"))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.SLOT_D2;
                }
                else if (controlName.Contains("S1"))
                {
                    // Consumes the one-shot flag and returns before counts or graphs change, so
                    // that single S1 event for slot A or F has no effect.
                    if ((controlName.Contains("SlotA") || controlName.Contains("SlotF")) && SkipInitialControlAddition)
                    {
                        SkipInitialControlAddition = false;
                        return;
                    }
                    e_channelType = SLOT_CHANNEL_TYPE.SLOT_S1;
                }
                else if (controlName.Contains("S2"))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.SLOT_S2;
                }
                else if (controlName.Contains("L1"))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.SLOT_L1;

                }
                else if (controlName.Contains("L2"))
                {
                    e_channelType = SLOT_CHANNEL_TYPE.SLOT_L2;
                }

                // by default it will be unchecked state
                if (!is_checked.HasValue)
                {
                    e_checkboxState = Util.CHECKBOX_STATE.INTERMEDIATE;
                }
                else if (is_checked == true)
                {
                    e_checkboxState = Util.CHECKBOX_STATE.CHECKED;
                }

                // Control names are matched by substring; a name matching no slot letter leaves
                // everything unchanged.
                if (controlName.Contains("SlotA"))
                {
                    // Order per slot: the subscription count is updated before the graph lists,
                    // because AddtoCurveList_graphPane later reads that count to decide whether to
                    // add the series.
                    UpdateSubscribeCount(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A, is_checked, implicitCall);
                    // Graph records must be updated before creation, since
                    // HandleGraphControlCreation iterates the list this call just changed.
                    HandleSlotSelection(e_checkboxState, SLOTX.SLOTA, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOTA, e_channelType, e_checkboxState);
                }
                else if (controlName.Contains("SlotB"))
                {
                    UpdateSubscribeCount(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B, is_checked, implicitCall);
                    HandleSlotSelection(e_checkboxState, SLOTX.SLOTB, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOTB, e_channelType, e_checkboxState);
                }
                else if (controlName.Contains("SlotC"))
                {
                    UpdateSubscribeCount(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_C, is_checked, implicitCall);
                    HandleSlotSelection(e_checkboxState, SLOTX.SLOTC, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOTC, e_channelType, e_checkboxState);
                }
                else if (controlName.Contains("SlotD"))
                {
                    UpdateSubscribeCount(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_D, is_checked, implicitCall);
                    HandleSlotSelection(e_checkboxState, SLOTX.SLOTD, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOTD, e_channelType, e_checkboxState);
                }
                else if (controlName.Contains("SlotE"))
                {
                    UpdateSubscribeCount(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_E, is_checked, implicitCall);
                    HandleSlotSelection(e_checkboxState, SLOTX.SLOTE, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOTE, e_channelType, e_checkboxState);
                }
                else if (controlName.Contains("SlotF"))
                {
                    UpdateSubscribeCount(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_F, is_checked, implicitCall);
                    HandleSlotSelection(e_checkboxState, SLOTX.SLOTF, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOTF, e_channelType, e_checkboxState);
                }
                else if (controlName.Contains("SlotG"))
                {
                    UpdateSubscribeCount(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_G, is_checked, implicitCall);
                    HandleSlotSelection(e_checkboxState, SLOTX.SLOTG, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOTG, e_channelType, e_checkboxState);
                }
                else if (controlName.Contains("SlotH"))
                {
                    UpdateSubscribeCount(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_H, is_checked, implicitCall);
                    HandleSlotSelection(e_checkboxState, SLOTX.SLOTH, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOTH, e_channelType, e_checkboxState);
                }
                else if (controlName.Contains("SlotI"))
                {
                    UpdateSubscribeCount(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_I, is_checked, implicitCall);
                    HandleSlotSelection(e_checkboxState, SLOTX.SLOTI, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOTI, e_channelType, e_checkboxState);
                }
                else if (controlName.Contains("SlotJ"))
                {
                    UpdateSubscribeCount(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_J, is_checked, implicitCall);
                    HandleSlotSelection(e_checkboxState, SLOTX.SLOTJ, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOTJ, e_channelType, e_checkboxState);
                }
                else if (controlName.Contains("SlotK"))
                {
                    UpdateSubscribeCount(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_K, is_checked, implicitCall);
                    HandleSlotSelection(e_checkboxState, SLOTX.SLOTK, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOTK, e_channelType, e_checkboxState);
                }
                else if (controlName.Contains("SlotL"))
                {
                    UpdateSubscribeCount(M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_L, is_checked, implicitCall);
                    HandleSlotSelection(e_checkboxState, SLOTX.SLOTL, e_channelType);
                    HandleGraphControlCreation(SLOTX.SLOTL, e_channelType, e_checkboxState);
                }
            }
        }

        /// <summary>
        /// Applies only to explicit checked or unchecked events; intermediate states and implicit
        /// calls leave the count alone.
        /// </summary>
        void UpdateSubscribeCount(M2M2UARTTransferClass.COOLIDGE_SLOT e_slot, bool? is_checked, bool implicitCall)
        {
            if (is_checked.HasValue && implicitCall == false)
            {
                // The key must already exist, since the indexer read throws for a missing slot;
                // InitializeSubscribeCount creates all twelve.
                int value = m2m2UartTransferClass.dict_MS_activeSlots[e_slot];
                value = (is_checked == true) ? value + 1 : value - 1;

                // Clamped to the range 0 to 2, so repeated checks or unchecks never move it
                // outside that range.
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 2)
                {
                    value = 2;
                }

                // Outside READ state the count is not allowed to reach 0: e.g. 1 unchecked gives
                // 0, which is held at 1 and the slot flagged for UnSubscribeDictSlots.
                if ((ADPD4x00ViewModel.e_appState != Analog.Generic.ViewCommand.READ))
                {
                    if (value == 0)
                    {
                        value = 1;
                        UnSub_dict_MS_activeSlots[e_slot] = true;
                    }
                }

                m2m2UartTransferClass.dict_MS_activeSlots[e_slot] = value;
            }
        }

        /// <summary>
        /// Keys 1 to 12 are cast to COOLIDGE_SLOT, the same numbering AddtoCurveList_graphPane
        /// reaches with slot ordinal + 1.
        /// </summary>
        public void InitializeSubscribeCount()
        {
            try
            {
                for (int i = 1; i < 13; i++)
                {
                    m2m2UartTransferClass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)i] = 0;
                }

            }
            catch (Exception ee)
            {
                Console.WriteLine("Exception in InitializeSubscribeCount : " + ee.Message);
            }
        }

        /// <summary>
        /// Lowers the count of each pending slot by one, never below 0, then empties the pending
        /// list so a later call does not repeat it.
        /// </summary>
        public void UpdateSubscribeCount()    //Called from Disconnect
        {
            foreach (M2M2UARTTransferClass.COOLIDGE_SLOT e_slot in lst_PendingUnsubSlot)
            {
                int value = m2m2UartTransferClass.dict_MS_activeSlots[e_slot];
                value--;
                if (value < 0)
                {
                    value = 0;
                }

                m2m2UartTransferClass.dict_MS_activeSlots[e_slot] = value;
            }

            lst_PendingUnsubSlot.Clear();
        }

        /// <summary>
        /// CHECKED and INTERMEDIATE both keep the channel on a graph; only UNCHECKED removes it.
        /// </summary>
        void HandleSlotSelection(Util.CHECKBOX_STATE e_checkboxState, SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {
            if (e_checkboxState != Util.CHECKBOX_STATE.UNCHECKED)
            {
                update_graphlist(slottype, e_channelType);
            }

            else
            {
                RemovefromGraphList(slottype, e_channelType);
            }
        }

        /// <summary>
        /// Puts the slot on the first graph whose rate equals the slot's rate, or opens a new
        /// graph: A at 50 Hz and B at 50 Hz share one, C at 100 Hz gets its own.
        /// </summary>
        void update_graphlist(SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {
            is_graphlist_updated = false;
            if (lst_graphcontrolProp.Count == 0)
            {
                GraphControlProperties graph_inst = create_newlist(slottype, e_channelType);

                if (!lst_graphcontrolProp.Contains(graph_inst))
                {
                    lst_graphcontrolProp.Add(graph_inst);
                }
            }

            else
            {
                for (int i = 0; i < lst_graphcontrolProp.Count; i++)
                {
                    //for x1 Axis
                    if (lst_graphcontrolProp[i].x1_samplerate == getSampleRate(slottype))
                    {
                        Add_slotToList(lst_graphcontrolProp[i], slottype, e_channelType, Util.XAXIS_INDEX.X1AXIS);
                        is_graphlist_updated = true;
                        break;
                    }
                }

                if (!is_graphlist_updated)
                {
                    GraphControlProperties graph_inst = create_newlist(slottype, e_channelType);

                    if (!lst_graphcontrolProp.Contains(graph_inst))
                    {
                        lst_graphcontrolProp.Add(graph_inst);
                    }
                }
            }

            // Runs on both paths, so the channel status reflects the selection whether the slot
            // joined an existing graph or a new one.
            update_channelStatusList(slottype, e_channelType, true);
        }

        /// <summary>
        /// Builds a graph record holding this one channel, sizes its rolling buffer and claims the
        /// first free graph control from the pool.
        /// </summary>
        GraphControlProperties create_newlist(SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {
            GraphControlProperties newgraph_property = new GraphControlProperties();

            //for x1 Axis
            Add_slotToList(newgraph_property, slottype, e_channelType, Util.XAXIS_INDEX.X1AXIS);
            newgraph_property.is_x1Axis_enabled = true;
            newgraph_property.x1_samplerate = getSampleRate(slottype);

            // For setting slower sample rate 0.5 hz issue
            if (newgraph_property.x1_samplerate == 0)
            {
                newgraph_property.x1_samplerate = 1;
            }

            //Based on Sample Tag 
            if (vm_adpd4x00 != null)
            {
                //if Sample Mode Enabled Samples wont be dependent on Sample Rate
                if (vm_adpd4x00.XAxisSelection == 0)
                {
                    //Concern: suppose slot a has only 50 Hz and slot m has only 32 hz
                    //only 82 samples can be captured if 4 seconds is given
                    newgraph_property.rollingBufferSize_MultiSlot = vm_adpd4x00.SampleCount;
                }
                //For Seconds Mode Sample rolling buffer size will be dependent on sample rate time
                else
                {
                    // Multiplies first and truncates after applying PlotPercentage, e.g. 100 Hz *
                    // 4 s = 400, then 400 * 0.25 = 100.
                    newgraph_property.rollingBufferSize_MultiSlot = newgraph_property.x1_samplerate * GetRollingPlotValue();

                    if (GraphControlProperties.isSkipSampleEnabled)
                    {
                        newgraph_property.rollingBufferSize_MultiSlot = (int)(newgraph_property.rollingBufferSize_MultiSlot * newgraph_property.PlotPercentage);
                    }
                }
            }
            else
            {
                newgraph_property.rollingBufferSize_MultiSlot = newgraph_property.x1_samplerate * GetRollingPlotValue();
                if (GraphControlProperties.isSkipSampleEnabled)
                {
                    newgraph_property.rollingBufferSize_MultiSlot = (int)(newgraph_property.rollingBufferSize_MultiSlot * newgraph_property.PlotPercentage);
                }
            }


            // Physical Time in seconds
            newgraph_property.historicalTimePeriod = GetRollingPlotValue();

            //graph_control configuration
            for (int i = 0; i < lst_graphcontrol_status.Count; i++)
            {
                if (lst_graphcontrol_status[i].is_enabled == false)
                {
                    newgraph_property.e_graphcontrol = lst_graphcontrol_status[i].e_graphcontrol;
                    lst_graphcontrol_status[i].is_enabled = true;
                    break;
                }
            }
            return newgraph_property;
        }

        /// <summary>
        /// Adds the slot to the list for this channel only if absent, and creates its data queue at
        /// the same time.
        /// </summary>
        void Add_slotToList(GraphControlProperties graph_prop_inst, SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType, Util.XAXIS_INDEX e_AxisType)
        {
            //for x1 Axis
            if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_D1)
            {
                if (!graph_prop_inst.x1_slots_D1.Contains(slottype))
                {
                    graph_prop_inst.x1_slots_D1.Add(slottype);
                    UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, Util.OPERATION.ADD);
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_D2)
            {
                if (!graph_prop_inst.x1_slots_D2.Contains(slottype))
                {
                    graph_prop_inst.x1_slots_D2.Add(slottype);
                    UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, Util.OPERATION.ADD);
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_S1)
            {
                if (!graph_prop_inst.x1_slots_S1.Contains(slottype))
                {
                    graph_prop_inst.x1_slots_S1.Add(slottype);
                    UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, Util.OPERATION.ADD);
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_S2)
            {
                if (!graph_prop_inst.x1_slots_S2.Contains(slottype))
                {
                    graph_prop_inst.x1_slots_S2.Add(slottype);
                    UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, Util.OPERATION.ADD);
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_L1)
            {
                if (!graph_prop_inst.x1_slots_L1.Contains(slottype))
                {
                    graph_prop_inst.x1_slots_L1.Add(slottype);
                    UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, Util.OPERATION.ADD);
                }
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_L2)
            {
                if (!graph_prop_inst.x1_slots_L2.Contains(slottype))
                {
                    graph_prop_inst.x1_slots_L2.Add(slottype);
                    UpdateItemsToDataCollectionDict(graph_prop_inst, slottype, Util.OPERATION.ADD);
                }
            }
        }

        /// <summary>
        /// One queue per slot per graph, shared by all of that slot's channels there; ADD is
        /// idempotent and REMOVE drains the queue before deleting its key.
        /// </summary>
        void UpdateItemsToDataCollectionDict(GraphControlProperties graph_prop, SLOTX slottype, Util.OPERATION e_task)
        {
            if (e_task == Util.OPERATION.ADD)
            {
                if (!graph_prop.dict_DataCollection.ContainsKey(slottype))
                {
                    graph_prop.dict_DataCollection.Add(slottype, new ConcurrentQueue<ADPD4x00DataModel>());
                }
            }
            else if (e_task == Util.OPERATION.REMOVE)
            {
                if (graph_prop.dict_DataCollection.ContainsKey(slottype))
                {
                    HelperFunctions.EmptyQueueValues(graph_prop.dict_DataCollection[slottype]);
                    graph_prop.dict_DataCollection.Remove(slottype);
                }
            }
        }

        /// <summary>
        /// Indexer read: throws KeyNotFoundException if the slot's rate was never stored.
        /// </summary>
        public int getSampleRate(SLOTX slottype)
        {
            return dict_slotx_SampleRate[slottype];
        }


        /// <summary>
        /// Walks every graph, takes the slot off this channel's list, and tears down the first
        /// graph left empty once a removal has happened.
        /// </summary>
        void RemovefromGraphList(SLOTX slottype, SLOT_CHANNEL_TYPE e_channelType)
        {
            bool is_removed = false;
            for (int i = 0; i < lst_graphcontrolProp.Count; i++)
            {
                if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_D1)
                {
                    // count is fixed before the loop, which is sound here because the loop breaks
                    // right after its single RemoveAt.
                    for (int j = 0, count = lst_graphcontrolProp[i].x1_slots_D1.Count; j < count; j++)
                    {
                        if (lst_graphcontrolProp[i].x1_slots_D1[j] == slottype)
                        {
                            lst_graphcontrolProp[i].x1_slots_D1.RemoveAt(j);
                            is_removed = true;
                            break;
                        }
                    }

                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_D2)
                {
                    for (int j = 0, count = lst_graphcontrolProp[i].x1_slots_D2.Count; j < count; j++)
                    {
                        if (lst_graphcontrolProp[i].x1_slots_D2[j] == slottype)
                        {
                            lst_graphcontrolProp[i].x1_slots_D2.RemoveAt(j);
                            is_removed = true;
                            break;
                        }
                    }

                }

                else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_S1)
                {
                    for (int j = 0, count = lst_graphcontrolProp[i].x1_slots_S1.Count; j < count; j++)
                    {
                        if (lst_graphcontrolProp[i].x1_slots_S1[j] == slottype)
                        {
                            lst_graphcontrolProp[i].x1_slots_S1.RemoveAt(j);
                            is_removed = true;
                            break;
                        }
                    }

                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_S2)
                {
                    for (int j = 0, count = lst_graphcontrolProp[i].x1_slots_S2.Count; j < count; j++)
                    {
                        if (lst_graphcontrolProp[i].x1_slots_S2[j] == slottype)
                        {
                            lst_graphcontrolProp[i].x1_slots_S2.RemoveAt(j);
                            is_removed = true;
                            break;
                        }
                    }

                }

                else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_L1)
                {
                    for (int j = 0, count = lst_graphcontrolProp[i].x1_slots_L1.Count; j < count; j++)
                    {
                        if (lst_graphcontrolProp[i].x1_slots_L1[j] == slottype)
                        {
                            lst_graphcontrolProp[i].x1_slots_L1.RemoveAt(j);
                            is_removed = true;
                            break;
                        }
                    }
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_L2)
                {
                    for (int j = 0, count = lst_graphcontrolProp[i].x1_slots_L2.Count; j < count; j++)
                    {
                        if (lst_graphcontrolProp[i].x1_slots_L2[j] == slottype)
                        {
                            lst_graphcontrolProp[i].x1_slots_L2.RemoveAt(j);
                            is_removed = true;
                            break;
                        }
                    }
                }



                //to disable the graph control if all the channels are not in use
                if (lst_graphcontrolProp[i].x1_slots_D1.Count == 0 && lst_graphcontrolProp[i].x1_slots_D2.Count == 0 && lst_graphcontrolProp[i].x1_slots_S1.Count == 0 && lst_graphcontrolProp[i].x1_slots_S2.Count == 0 && lst_graphcontrolProp[i].x1_slots_L1.Count == 0 && lst_graphcontrolProp[i].x1_slots_L2.Count == 0)
                {
                    lst_graphcontrolProp[i].x1_samplerate = 0;
                    lst_graphcontrolProp[i].is_x1Axis_enabled = false;
                }


                //to remove the slot from the dictionary if the slot is not being used by the any of the graph controls.
                if (lst_graphcontrolProp[i].x1_slots_D1.Contains(slottype) == false && lst_graphcontrolProp[i].x1_slots_D2.Contains(slottype) == false && lst_graphcontrolProp[i].x1_slots_S1.Contains(slottype) == false && lst_graphcontrolProp[i].x1_slots_S2.Contains(slottype) == false && lst_graphcontrolProp[i].x1_slots_L1.Contains(slottype) == false && lst_graphcontrolProp[i].x1_slots_L2.Contains(slottype) == false)
                {
                    UpdateItemsToDataCollectionDict(lst_graphcontrolProp[i], slottype, Util.OPERATION.REMOVE);
                }

                // is_removed is not reset per graph, so after one removal any later disabled graph
                // in this scan is torn down.
                if (is_removed)
                {
                    //to remove the duplicate of graphs that are plotted with same sample rate.
                    if (lst_graphcontrolProp[i].is_x1Axis_enabled == false)
                    {
                        GraphControlView uc_GraphContainer = null;
                        CartesianChart graphcontrol = null;
                        SeriesCollection graphpane = null;

                        for (int j = 0; j < lst_graphcontrol_status.Count; j++)
                        {
                            // Frees the pool entry so create_newlist can reuse this graph control
                            // for another sample rate.
                            if (lst_graphcontrolProp[i].e_graphcontrol == lst_graphcontrol_status[j].e_graphcontrol)
                            {
                                lst_graphcontrol_status[j].is_enabled = false;
                                GRAPH_CONTROLS e_graphcontrol = lst_graphcontrolProp[i].e_graphcontrol;

                                getGraphControlElement(e_graphcontrol, ref uc_GraphContainer, ref graphcontrol, ref graphpane);

                                if (uc_GraphContainer != null)
                                {
                                    // Clears the series before the view is removed, so the shared
                                    // LineSeries instances are free to join another pane.
                                    graphpane.Clear();
                                    remove_graphcontrol(uc_GraphContainer);
                                }

                                // The list shrinks here, so the outer break stops the scan before
                                // indices shift under it.
                                lst_graphcontrolProp.RemoveAt(i);
                                break;
                            }
                        }

                        break;
                    }

                }
            }

            update_channelStatusList(slottype, e_channelType, false);

        }

        void remove_graphcontrol(GraphControlView uc_GraphContainer)
        {
            UpdateGraphCollection_callback?.Invoke(uc_GraphContainer, Util.OPERATION.REMOVE, false);
        }

        /// <summary>
        /// Updates only the first matching slot entry; the list holds one entry per slot.
        /// </summary>
        void update_channelStatusList(SLOTX e_slot, SLOT_CHANNEL_TYPE e_channelType, bool is_checked)
        {
            foreach (Channel_Status channelstatus in lst_channel_status)
            {
                if (channelstatus.e_slotstatus == e_slot)
                {
                    if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_D1)
                    {
                        channelstatus.is_D1_checked = is_checked;
                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_D2)
                    {
                        channelstatus.is_D2_checked = is_checked;
                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_S1)
                    {
                        channelstatus.is_S1_checked = is_checked;
                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_S2)
                    {
                        channelstatus.is_S2_checked = is_checked;
                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_L1)
                    {
                        channelstatus.is_L1_checked = is_checked;
                    }
                    else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_L2)
                    {
                        channelstatus.is_L2_checked = is_checked;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Walks every graph record, creating its view on first use, then adds or removes this
        /// slot's series for the given channel.
        /// </summary>
        void HandleGraphControlCreation(SLOTX e_slot, SLOT_CHANNEL_TYPE e_channelType, Util.CHECKBOX_STATE e_checkboxState)
        {
            try
            {
                GraphControlView uc_GraphContainer = null;
                CartesianChart graphcontrol = null;
                SeriesCollection graphpane = null;

                // An intermediate state rebuilds all charts, series collections and axes before
                // the graphs are walked.
                if (e_checkboxState == Util.CHECKBOX_STATE.INTERMEDIATE)
                {
                    Init_ChartControls();
                }

                for (int i = 0; i < lst_graphcontrolProp.Count; i++)
                {
                    GRAPH_CONTROLS e_graphcontrol = lst_graphcontrolProp[i].e_graphcontrol;
                    // Fetches the preallocated chart, its series and view for this graph's control
                    // ordinal.
                    getGraphControlElement(e_graphcontrol, ref uc_GraphContainer, ref graphcontrol, ref graphpane);

                    if (lst_graphcontrolProp[i].is_graphControlCreated == false)
                    {
                        if (uc_GraphContainer != null && graphcontrol != null && e_checkboxState != Util.CHECKBOX_STATE.UNCHECKED)
                        {
                            // The ref argument is replaced by the new view that CreateUserControl
                            // builds, so the record below stores that view, not the preallocated
                            // one.
                            create_graphControl(e_graphcontrol, ref uc_GraphContainer, ref graphcontrol, lst_graphcontrolProp[i].x1_samplerate.ToString());

                            lst_graphcontrolProp[i].is_graphControlCreated = true;
                            lst_graphcontrolProp[i].uc_GraphContainer = uc_GraphContainer;
                            lst_graphcontrolProp[i].graphControlX = graphcontrol;
                            lst_graphcontrolProp[i].graphpaneX = graphpane;
                        }
                    }

                    // Refreshes the graph's combined slot list after the channel lists changed.
                    InitGraphControl(ref graphpane, lst_graphcontrolProp[i]);

                    if (e_checkboxState != Util.CHECKBOX_STATE.UNCHECKED)
                    {
                        // Checked or intermediate: only graphs that hold the slot in some channel
                        // get its series.
                        if ((lst_graphcontrolProp[i].x1_slots_D1.Contains(e_slot) == true) || (lst_graphcontrolProp[i].x1_slots_D2.Contains(e_slot) == true) || (lst_graphcontrolProp[i].x1_slots_S1.Contains(e_slot) == true) || (lst_graphcontrolProp[i].x1_slots_S2.Contains(e_slot) == true) || (lst_graphcontrolProp[i].x1_slots_L1.Contains(e_slot) == true) || (lst_graphcontrolProp[i].x1_slots_L2.Contains(e_slot) == true))
                        {
                            updateCurveList(ref graphpane, lst_graphcontrolProp[i], e_slot, e_channelType, e_checkboxState);
                        }
                    }

                    else   //adding the curve without condition to call the remove graph list logic.
                    {
                        // Unchecked: every graph is asked to drop the series, since the slot may
                        // already be gone from the record that used to hold it.
                        updateCurveList(ref graphpane, lst_graphcontrolProp[i], e_slot, e_channelType, e_checkboxState);
                    }
                }
            }
            catch (Exception ee)
            {
                Console.WriteLine("Exception in HandleGraphControlCreation API = " + ee);
            }
        }
        /// <summary>
        /// Joins slots from D1, D2, S1, S2, L1, L2 in that order without repeats, e.g. D1 [A, C]
        /// and S1 [C, B] give [A, C, B]; disabled graphs are left as they are.
        /// </summary>
        void InitGraphControl(ref SeriesCollection DataXYPane, GraphControlProperties graphProperties)
        {
            List<SLOTX> slot_list = new List<SLOTX>();

            if (graphProperties.is_x1Axis_enabled)
            {
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_D1);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_D2);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_S1);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_S2);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_L1);
                AppendselectedSlots(ref slot_list, graphProperties.x1_slots_L2);

                graphProperties.slotList = slot_list;
            }
        }

        void AppendselectedSlots(ref List<SLOTX> slot_list, List<SLOTX> graph_prop_slot_list)
        {
            foreach (SLOTX graphpropslotx in graph_prop_slot_list)
            {
                if (!slot_list.Contains(graphpropslotx))
                {
                    slot_list.Add(graphpropslotx);
                }
            }
        }

        /// <summary>
        /// Takes the last letter of each slot name: [SLOTA, SLOTC] gives "Samples (SLOT - A,C)",
        /// and an empty list gives "Samples ()".
        /// </summary>
        String createTitle(List<SLOTX> slot_list)
        {
            String graph_title = "";
            int count = 0;
            foreach (SLOTX slot_x in slot_list)
            {
                String curr_slot = slot_x.ToString();
                if (count > 0)
                {
                    graph_title = graph_title + "," + curr_slot.Substring(curr_slot.Length - 1);

                }
                else
                {
                    graph_title = "SLOT - " + curr_slot.Substring(curr_slot.Length - 1);
                }
                count++;
            }
            graph_title = "Samples (" + graph_title + ")";
            return graph_title;
        }

        /// <summary>
        /// Picks the shared series list for the channel and routes to add or remove; an unknown
        /// channel throws, which HandleGraphControlCreation catches and logs.
        /// </summary>
        void updateCurveList(ref SeriesCollection DataXYPane, GraphControlProperties graphProperties, SLOTX e_slot, SLOT_CHANNEL_TYPE e_channelType, Util.CHECKBOX_STATE e_checkboxState)
        {
            IList<LineSeries> _lineSeriesCollectio = null;

            if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_D1)
            {
                _lineSeriesCollectio = LineSeriesCollection_D1;
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_D2)
            {
                _lineSeriesCollectio = LineSeriesCollection_D2;
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_S1)
            {
                _lineSeriesCollectio = LineSeriesCollection_S1;
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_S2)
            {
                _lineSeriesCollectio = LineSeriesCollection_S2;
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_L1)
            {
                _lineSeriesCollectio = LineSeriesCollection_L1;
            }
            else if (e_channelType == SLOT_CHANNEL_TYPE.SLOT_L2)
            {
                _lineSeriesCollectio = LineSeriesCollection_L2;
            }

            if (_lineSeriesCollectio != null)
            {
                if (e_checkboxState != Util.CHECKBOX_STATE.UNCHECKED)
                {
                    AddtoCurveList_graphPane(ref graphProperties, _lineSeriesCollectio, e_slot, e_channelType, e_checkboxState);
                }
                else
                {
                    RemoveFromCurvelist(ref graphProperties, _lineSeriesCollectio, e_slot, e_channelType);
                }
            }
            else
            {
                throw new Exception("LineSeries Collection is Null");
            }
        }


        /// <summary>
        /// The SLOTX ordinal indexes the series list, and ordinal + 1 selects the COOLIDGE_SLOT
        /// entry in the subscription counts.
        /// </summary>
        void AddtoCurveList_graphPane(ref GraphControlProperties graphProperties, IList<LineSeries> _lineSeriesCollection, SLOTX e_slotX, SLOT_CHANNEL_TYPE e_channelType, Util.CHECKBOX_STATE e_checkboxState)
        {
            try
            {
                int index = (int)e_slotX;
                // Intermediate moves the series onto axis 0 (the Y2-titled one) after taking it
                // out of the pane and clearing its values, so it is re-added fresh below.
                if (e_checkboxState == Util.CHECKBOX_STATE.INTERMEDIATE)
                {
                    graphProperties.graphpaneX.Remove(_lineSeriesCollection[index]);
                    ClearChartValue_Callback?.Invoke(index, e_channelType);
                    _lineSeriesCollection[index].ScalesYAt = 0;
                }
                else
                {
                    // Checked places the series on axis 1, the Y1-titled axis in
                    // AddYAxisToCollection.
                    _lineSeriesCollection[index].ScalesYAt = 1;
                    // With a count above 1 the series may already be shown, so it is not added a
                    // second time.
                    if (m2m2UartTransferClass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)(index + 1)] > 1)
                    {
                        if (graphProperties.graphpaneX.Contains(_lineSeriesCollection[index]))
                        {
                            return;
                        }
                    }
                }

                // A count of 0 means the slot is not subscribed, so nothing is added.
                if (m2m2UartTransferClass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)(index + 1)] > 0)
                {
                    graphProperties.graphpaneX.Add(_lineSeriesCollection[index]);
                }


            }
            catch (Exception ee)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + ee);
            }
        }
        /// <summary>
        /// Takes the series off the pane and asks the owner to clear its bound values through
        /// ClearChartValue_Callback.
        /// </summary>
        void RemoveFromCurvelist(ref GraphControlProperties graphProperties, IList<LineSeries> _lineSeriesCollectio, SLOTX e_slotX, SLOT_CHANNEL_TYPE e_channelType)
        {
            int index = (int)e_slotX;
            graphProperties.graphpaneX.Remove(_lineSeriesCollectio[index]);
            ClearChartValue_Callback?.Invoke(index, e_channelType);
        }

        void RemoveFromCurvelist(ref SeriesCollection DataXYPane, String label)
        {

        }

        void AddtoCurveList_graphPane_D1(ref LiveCharts.SeriesCollection graphPane, SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                String val = e_slotX.ToString();
                String label = val.Substring(val.Length - 1) + "_D1";
                int index = (int)e_slotX;
            }
            catch (Exception ee)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + ee);
            }
        }

        void AddtoCurveList_graphPane_D2(ref LiveCharts.SeriesCollection graphPane, SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                String val = e_slotX.ToString();
                String label = val.Substring(val.Length - 1) + "_D2";
                int index = (int)e_slotX;
            }
            catch (Exception ee)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + ee);
            }
        }

        /// <summary>
        /// Handles only S1: intermediate takes the series off its pane and moves it to axis 0,
        /// checked moves it to axis 1, and both then add it with no count check.
        /// </summary>
        void AddtoCurveList_graphPane_S1(ref LiveCharts.SeriesCollection graphPane, SLOTX e_slotX, ref GraphControlProperties graphProperties, Util.CHECKBOX_STATE e_checkboxState)
        {
            try
            {
                //max limit of 12 possible chart values is created - 12 slots * 2 sets (D1 & S1) * 2 subset(Ch1 & Ch2)
                int index = (int)e_slotX;
                if (e_checkboxState == Util.CHECKBOX_STATE.INTERMEDIATE)
                {
                    graphProperties.graphpaneX.Remove(LineSeriesCollection_S1[index]);
                    LineSeriesCollection_S1[index].ScalesYAt = 0;
                }
                else
                {
                    LineSeriesCollection_S1[index].ScalesYAt = 1;
                }

                graphProperties.graphpaneX.Add(LineSeriesCollection_S1[index]);
            }
            catch (Exception ee)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + ee);
            }

        }

        void AddtoCurveList_graphPane_S2(ref LiveCharts.SeriesCollection graphPane, SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                String val = e_slotX.ToString();
                String label = val.Substring(val.Length - 1) + "_S2";
                int index = (int)e_slotX;
            }
            catch (Exception ee)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + ee);
            }
        }

        void AddtoCurveList_graphPane_L1(ref LiveCharts.SeriesCollection graphPane, SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                String val = e_slotX.ToString();
                String label = val.Substring(val.Length - 1) + "_L1";
                int index = (int)e_slotX;
            }
            catch (Exception ee)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + ee);
            }
        }

        void AddtoCurveList_graphPane_L2(ref LiveCharts.SeriesCollection graphPane, SLOTX e_slotX, ref GraphControlProperties graphProperties)
        {
            try
            {
                String val = e_slotX.ToString();
                String label = val.Substring(val.Length - 1) + "_L2";
                int index = (int)e_slotX;
            }
            catch (Exception ee)
            {
                Console.WriteLine("Exception in AddtoCurveList_graphPane API = " + ee);
            }
        }
        /// <summary>
        /// (int)e_graphcontrol must be 0 to 11, the size PopulateListItems gives each list; the
        /// preallocated view is stamped with this control ID before it is returned.
        /// </summary>
        void getGraphControlElement(GRAPH_CONTROLS e_graphcontrol, ref GraphControlView uc_graphContainer, ref CartesianChart graphcontrol, ref SeriesCollection graphPane)
        {
            int e_controlIndex = (int)e_graphcontrol;
            graphcontrol = ChartControlCollection[e_controlIndex];
            graphPane = ChartControlCollection[e_controlIndex].Series;
            GraphControlViewCollection[e_controlIndex].GraphControl_ID = e_graphcontrol;
            uc_graphContainer = GraphControlViewCollection[e_controlIndex];

        }
        /// <summary>
        /// Sets the chart to stretch with a white background and no tooltips, then wraps it in a
        /// new view; on an exception the caller's view is left unchanged.
        /// </summary>
        void create_graphControl(GRAPH_CONTROLS e_graphControl, ref GraphControlView uc_graphContainer, ref CartesianChart graphcontrol, string str_sampleRate)
        {
            try
            {
                graphcontrol.DisableAnimations = true;

                graphcontrol.DataTooltip = null;
                graphcontrol.Hoverable = false;

                graphcontrol.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                graphcontrol.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

                graphcontrol.Background = Brushes.White;

                uc_graphContainer = CreateUserControl(e_graphControl, graphcontrol, str_sampleRate);
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);

            }
        }
        /// <summary>
        /// Content, ID and click handler are set before the ADD callback so the receiver gets a
        /// complete view; the ODR text starts at "0.00 Hz".
        /// </summary>
        GraphControlView CreateUserControl(GRAPH_CONTROLS e_graphControl, CartesianChart graphcontrol, string str_sampleRate)
        {

            GraphControlView uc_graphContainer = new GraphControlView
            {
                SampleRateCategory = str_sampleRate,
                MeasuredODRValue = "0.00 Hz"
            };
            uc_graphContainer.graphContainer.Content = graphcontrol;

            uc_graphContainer.GraphControl_ID = e_graphControl;
            uc_graphContainer.OnNavigationClicked += Uc_graphContainer_OnNavigationClicked;
            uc_graphContainer.ViewState = Util.ViewState.POP_IN;

            UpdateGraphCollection_callback?.Invoke(uc_graphContainer, Util.OPERATION.ADD, true);

            return uc_graphContainer;
        }
        /// <summary>
        /// Toggles a graph between the main panel and a floating window; sender must be a
        /// GraphControlView, and its control ID locates the graph record.
        /// </summary>
        private void Uc_graphContainer_OnNavigationClicked(object sender, EventArgs e)
        {
            GraphControlProperties graphControlProperties = null;
            CartesianChart cChart = null;
            GraphControlView uc_graphContainer = sender as GraphControlView;

            //get the graph properties of the control id.
            graphControlProperties = GetGraphControlProperties(uc_graphContainer.GraphControl_ID);

            if (graphControlProperties != null)
            {
                if (graphControlProperties.floatingWindow == null)
                {
                    graphControlProperties.floatingWindow = new FloatingWindow();
                }


                // Pop out: remove the view from the panel first, then host it in the floating
                // window.
                if (uc_graphContainer.ViewState == Util.ViewState.POP_IN)
                {
                    //Pop out graph control from  the wrap panel
                    uc_graphContainer.ViewState = Util.ViewState.POP_OUT;

                    UpdateGraphCollection_callback?.Invoke(uc_graphContainer, Util.OPERATION.REMOVE, false);

                    //dock the unpinned cotrol to floating window 
                    graphControlProperties.floatingWindow.contentControl.Content = uc_graphContainer;
                    graphControlProperties.floatingWindow.Show();

                }
                else if (uc_graphContainer.ViewState == Util.ViewState.POP_OUT)
                {
                    //pin the control
                    //for double pin bug fix
                    graphControlProperties.floatingWindow.contentControl.Content = null;
                    graphControlProperties.floatingWindow.Close();
                    graphControlProperties.floatingWindow = null;

                    // For having different instances for ucgraph container need to initialise here
                    GraphControlView uc_graphPinContainer = new GraphControlView();


                    //get the current uccontainer.

                    uc_graphPinContainer.ViewState = Util.ViewState.POP_IN;
                    uc_graphPinContainer.SampleRateCategory = uc_graphContainer.SampleRateCategory;
                    uc_graphPinContainer.graphContainer.Content = graphControlProperties.graphControlX;
                    uc_graphPinContainer.GraphControl_ID = uc_graphContainer.GraphControl_ID;
                    uc_graphPinContainer.OnNavigationClicked += Uc_graphContainer_OnNavigationClicked;
                    UpdateGraphCollection_callback?.Invoke(uc_graphPinContainer, Util.OPERATION.ADD, true);
                    graphControlProperties.uc_GraphContainer = uc_graphPinContainer;
                }
            }
        }
        /// <summary>
        /// Linear search returning the first record with this control ID, or null when none
        /// matches; the two lookups below search the same way.
        /// </summary>
        GraphControlProperties GetGraphControlProperties(GRAPH_CONTROLS e_graphcontrol)
        {
            foreach (GraphControlProperties graphProperties in lst_graphcontrolProp)
            {
                if (graphProperties.e_graphcontrol == e_graphcontrol)
                {
                    return graphProperties;
                }
            }
            return null;
        }
        CartesianChart GetChartControl(GRAPH_CONTROLS e_graphcontrol)
        {
            foreach (GraphControlProperties graphProperties in lst_graphcontrolProp)
            {
                if (graphProperties.e_graphcontrol == e_graphcontrol)
                {
                    return graphProperties.graphControlX;
                }
            }
            return null;
        }
        FloatingWindow GetFloatingWindow(GRAPH_CONTROLS e_graphcontrol)
        {
            foreach (GraphControlProperties graphProperties in lst_graphcontrolProp)
            {
                if (graphProperties.e_graphcontrol == e_graphcontrol)
                {
                    return graphProperties.floatingWindow;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the smallest SLOTX ordinal in the list, e.g. [SLOTC, SLOTB] gives SLOTB's
        /// ordinal; a null or empty list gives SLOTL's ordinal.
        /// </summary>
        int getLowestSlotIndex(List<SLOTX> lst_slotX)
        {
            int lowest_slot_index = (int)SLOTX.SLOTL;

            if (lst_slotX != null)
            {
                foreach (SLOTX slotX in lst_slotX)
                {
                    int curr_index = (int)slotX;
                    if (lowest_slot_index > curr_index)
                    {
                        lowest_slot_index = curr_index;
                    }
                }
            }
            return lowest_slot_index;
        }

        /// <summary>
        /// Finishes deferred unsubscribes: each flagged slot drops from 2 to 1, or to 0 from any
        /// other count, and then all flags are cleared.
        /// </summary>
        public void UnSubscribeDictSlots()
        {
            try
            {
                // The loop reads only the flag dictionary and writes the counts, because changing
                // the dictionary being enumerated would throw.
                foreach (KeyValuePair<M2M2UARTTransferClass.COOLIDGE_SLOT, bool> keyValuepair in UnSub_dict_MS_activeSlots)
                {
                    if (keyValuepair.Value == true)
                    {
                        if (m2m2UartTransferClass.dict_MS_activeSlots[keyValuepair.Key] == 2)
                        {
                            m2m2UartTransferClass.dict_MS_activeSlots[keyValuepair.Key] = 1;
                        }
                        else
                        {
                            m2m2UartTransferClass.dict_MS_activeSlots[keyValuepair.Key] = 0;
                        }
                    }
                }
                // Resetting after the loop lets the same slot be flagged again by later unchecks.
                Init_UnSubDictSlots();
                Console.WriteLine("UnSubscribeDictSlots Success");
            }
            catch (Exception ee)
            {
                Console.WriteLine("Exception in UnSubscribeDictSlots : " + ee.Message);
            }
        }
    }
}
