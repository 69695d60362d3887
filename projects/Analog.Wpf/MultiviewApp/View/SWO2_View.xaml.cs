/*
 * Plots SwO2, motion (MD) and respiration rate (RR) data on one shared LiveCharts chart. SwO2 and
 * RR each have a solid series and a dashed "Invalid" series, and each of the three signals has its
 * own Y axis that is added or removed as its checkbox changes state. The constructor builds the
 * series with path-only bindings, installs a single X axis, and then checks all three boxes so the
 * Checked handlers create the Y axes. Each series finds its axis through a ScalesYAt position,
 * which is taken from a static counter when the axis is added and recomputed from axis titles when
 * one is removed. Callbacks registered on the SettingModel singleton let settings changes update
 * axis titles, ranges and row heights. The SwO2 and ADXL configuration dialogs forward their
 * events to that singleton using the keys "SWO2" and "ADXL".
 */
using LiveCharts;
using LiveCharts.Wpf;
using MultiviewApp.Model;
using MultiviewApp.Settings;
using MultiviewApp.Util;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Input.StylusPlugIns;
using System.Windows.Media;

namespace MultiviewApp.View
{
    /// <summary>
    /// Interaction logic for SwO2_View.xaml
    /// </summary>
    public partial class SwO2_View : UserControlBase
    {
        /// <summary>
        /// Holds the most recently opened ADXL dialog; popUpSettingsADXL_Opened replaces it each
        /// time, so it never refers to more than one instance.
        /// </summary>
        private MultiviewApp.Settings.ADXL_Configuration adxlConfig = null;
        

        /// All Graph axes
        private Axis MD_X { get; set; }
        /// <summary>
        /// Replaced by a new Axis on every MD check; removal on uncheck passes this reference to
        /// AxisY.Remove, so it must point to the axis currently on the chart.
        /// </summary>
        private Axis MD_Y { get; set; }
        
        /// <summary>
        /// Created once in the constructor and the only X axis placed on GraphSWO2;
        /// Update_XAxis_SwO2 and Update_Axis_SwO2 change its title and separator step in place.
        /// </summary>
        private Axis SWO2_X { get; set; }
        /// <summary>
        /// Null until the SwO2 checkbox is first checked, then replaced with a fresh axis on every
        /// check.
        /// </summary>
        private Axis SWO2_Y { get; set; }

        private Axis RR_X { get; set; }
        /// <summary>
        /// Rebuilt on each RR check with fixed limits; like MD_Y, it is the reference used to
        /// remove the RR axis.
        /// </summary>
        private Axis RR_Y { get; set; }

        /// All graph series
        public SeriesCollection chartSeriesCollection { get; set; }
        /// <summary>
        /// Values come from the ChartValuesRR binding set in the constructor. This series and
        /// lineseries_RR_Invalid always share one ScalesYAt value.
        /// </summary>
        public LineSeries lineseries_RR { get; set; }
        public LineSeries lineseries_RR_Invalid { get; set; }
        /// <summary>
        /// A step series, so motion values are drawn as level changes; its axis is pinned to a
        /// fixed range in cb_MOTION_Checked.
        /// </summary>
        public StepLineSeries lineseries_MD { get; set; }
        public LineSeries lineseries_SWO2 { get; set; }
        public LineSeries lineseries_SWO2_Invalid { get; set; }

        /// <summary>
        /// Holds the settings singleton. The constructor and cb_SWO2_Checked read
        /// SettingModel.Instance again, so this field always refers to that same shared object.
        /// </summary>
        private Model.SettingModel m_setting = SettingModel.Instance;


        /// X-Axis Scale sample by default
        private Util.HelperClass.XAXIS_SCALE X_AxisScale = Util.HelperClass.XAXIS_SCALE.SAMPLE;

        /// <summary>
        /// Recomputed by ResizeGraphControl as the number of visible GraphGrid children; it is
        /// reset to 0 at the start of each call, so values do not accumulate.
        /// </summary>
        public int GraphCount = 0;

        /// <summary>
        /// Counts the Y axes added so far. After an add, scaleIndex - 1 is used as the new axis's
        /// position, which is correct only while this counter equals GraphSWO2.AxisY.Count.
        /// </summary>
        private static int scaleIndex = 0;

        /// <summary>
        /// Read once in the constructor while it is still empty, so the X axis starts without a
        /// title until Update_XAxis_SwO2 sets "Samples" or "Seconds".
        /// </summary>
        private string X_Axis_Title = "";

        public SwO2_View()
        {
            
            // Must run first, because it creates GraphSWO2, GraphGrid, scrollViewer and the three
            // checkboxes that the rest of the constructor uses.
            InitializeComponent();
            ViewName = Analog.Generic.AppName.SpO2_Paces;

            // This collection is assigned to GraphSWO2.Series below, so adding a series to it or
            // removing one from it directly shows or hides that series on the chart.
            chartSeriesCollection = new SeriesCollection();

            // Drawn with straight segments (LineSmoothness 0) and no point markers; its stroke
            // brush comes from the settings model rather than being fixed here.
            lineseries_SWO2 = new LiveCharts.Wpf.LineSeries
            {
                Name = "lineseries_SWO2",
                LineSmoothness = 0,
                StrokeThickness = 2,
                PointGeometry = null,
                Stroke = m_setting.SwO2_Line_Brush,
                Fill = System.Windows.Media.Brushes.Transparent,
            };
            // The binding has only a path, so the values are read from a ChartValuesSWO2 property
            // on whatever data context the series resolves.
            lineseries_SWO2.SetBinding(LineSeries.ValuesProperty, new Binding { Path = new PropertyPath("ChartValuesSWO2") });

            // Drawn dashed (dash array 3) and thinner than the main SwO2 line, using the same
            // color string as the SwO2 Y axis foreground so both read as one signal.
            lineseries_SWO2_Invalid = new LiveCharts.Wpf.LineSeries
            {
                Name = "lineseries_SWO2_Invalid",
                LineSmoothness = 0,
                StrokeDashArray = new System.Windows.Media.DoubleCollection() { 3 },
                StrokeThickness = 1.5,
                PointGeometry = null,
                Stroke = (Brush)new BrushConverter().ConvertFrom("#FF165A9E"),
                Fill = System.Windows.Media.Brushes.Transparent,

            };
            lineseries_SWO2_Invalid.SetBinding(LineSeries.ValuesProperty, new Binding { Path = new PropertyPath("ChartValuesSWO2_Invalid") });

            // Drawn as a thick Tomato line, matching the foreground of the MD axis created in
            // cb_MOTION_Checked.
            lineseries_MD = new LiveCharts.Wpf.StepLineSeries
            {
                Name = "lineseries_MD",
                AlternativeStroke = System.Windows.Media.Brushes.Transparent,
                StrokeThickness = 3.5,
                PointGeometry = null,
                Stroke = System.Windows.Media.Brushes.Tomato,
                Fill = System.Windows.Media.Brushes.Transparent,

            };
            // Bound to ChartValuesMOTION. The series is named MD, but the binding path uses the
            // MOTION name.
            lineseries_MD.SetBinding(LineSeries.ValuesProperty, new Binding { Path = new PropertyPath("ChartValuesMOTION") });




            // Drawn in DarkViolet, matching the RR axis foreground, so the series and its
            // right-hand scale can be told apart from SwO2.
            lineseries_RR = new LiveCharts.Wpf.LineSeries
            {
                Name = "lineseries_RR",
                LineSmoothness = 0,
                StrokeThickness = 2,
                PointGeometry = null,
                Stroke = System.Windows.Media.Brushes.DarkViolet,
                Fill = System.Windows.Media.Brushes.Transparent,

            };
            lineseries_RR.SetBinding(LineSeries.ValuesProperty, new Binding { Path = new PropertyPath("ChartValuesRR") });

            // The dashed RR series uses the same color as the solid one; only the dash pattern and
            // the thinner stroke distinguish invalid RR segments.
            lineseries_RR_Invalid = new LiveCharts.Wpf.LineSeries
            {
                Name = "lineseries_RR_Invalid",
                LineSmoothness = 0,
                StrokeDashArray = new System.Windows.Media.DoubleCollection() { 3 },
                StrokeThickness = 1.5,
                PointGeometry = null,
                Stroke = System.Windows.Media.Brushes.DarkViolet,
                Fill = System.Windows.Media.Brushes.Transparent,
            };
            lineseries_RR_Invalid.SetBinding(LineSeries.ValuesProperty, new Binding { Path = new PropertyPath("ChartValuesRR_Invalid") });

            // Reads the same singleton as the field initializer, so this assignment does not
            // change which settings object is used.
            m_setting = SettingModel.Instance;

            // Labels use "G4" with the invariant culture, so 0.123456 shows as "0.1235" and 100000
            // as "1E+05", whatever the system locale.
            SWO2_X = new Axis()
            {
                Title = X_Axis_Title,
                Foreground = System.Windows.Media.Brushes.Black,
                FontSize = 13,
                LabelFormatter = val => val.ToString("G4", System.Globalization.CultureInfo.InvariantCulture),
                Separator = new LiveCharts.Wpf.Separator() { Step = m_setting.X_AxisSeparator_SWO2, StrokeThickness = 1, IsEnabled = true }
            };
            // Clearing first removes any X axis the chart already had, so SWO2_X is the only one
            // and sits at index 0.
            GraphSWO2.AxisX.Clear();
            GraphSWO2.AxisX.Add(SWO2_X);
            // The series collection starts empty. The three IsChecked assignments below raise the
            // Checked handlers, which add each Y axis and its series. The axis order is set by the
            // order of these assignments (SwO2, MD, RR), not by the checkbox order in XAML.
            GraphSWO2.Series = chartSeriesCollection;
            // Resetting the counter before the three checks gives the axes positions 0, 1 and 2.
            // Checking SwO2 raises it to 1 (ScalesYAt 0), MD to 2 (ScalesYAt 1), and RR to 3
            // (ScalesYAt 2).
            scaleIndex = 0;

            cb_SWO2.IsChecked = true;
            cb_MOTION.IsChecked = true;
            cb_RR.IsChecked = true;
            // Callbacks are handed to the settings singleton so settings changes can update this
            // view's axes and layout. The last view constructed replaces the delegates registered
            // by any earlier instance.
            m_setting.Update_XAxis_SwO2 = Update_XAxis_SwO2;
            m_setting.Update_Axis_SwO2 = Update_Axis_SwO2;
            m_setting.SwO2_GroupByChanged_ViewUpdate = ResizeGraphControl;
            m_setting.Open_SwO2_Setting = btn_Settings_Click;
        }

        /// <summary>
        /// Registered as the group-by callback. It makes one pass to count the visible graphs and a
        /// second pass to assign row heights, because the height calculation needs the count before
        /// any row is set.
        /// </summary>
        private void ResizeGraphControl()
        {
            try
            {
                // The layout is forced first so ActualHeight reflects the current size before it
                // is divided among the rows.
                scrollViewer.UpdateLayout();
                double availableSpaceHeight = scrollViewer.ActualHeight;
                // Reset before counting so repeated resizes start from zero.
                GraphCount = 0;
                foreach (UIElement control in GraphGrid.Children)
                {
                    if (control.Visibility == System.Windows.Visibility.Visible)
                    {
                        GraphCount++;
                    }
                }
                int index = 0;
                // This relies on the Nth child of GraphGrid occupying RowDefinitions[N]. In XAML,
                // children are declared in row order, one per row.
                foreach (UIElement control in GraphGrid.Children)
                {
                    if (control.Visibility == System.Windows.Visibility.Visible)
                    {
                        // Each visible row gets an equal share of the viewport. With fewer views
                        // than graphs, rows are sized by ViewCount, so the graphs overflow and the
                        // ScrollViewer scrolls. For example, at 600 px with 3 visible graphs and
                        // ViewCount 2, each row is 300 px and 900 px in total. A ViewCount of 0
                        // gives infinite heights, which GridLength rejects; that error is caught
                        // below.
                        if (MultiViewModel.ViewCount > GraphCount)
                        {
                            // This branch applies when there are more views than visible graphs,
                            // so the visible rows fill the viewport exactly. For example,
                            // ViewCount 4 with 2 visible graphs at 600 px gives two 300 px rows.
                            // When the two counts are equal, the else branch produces the same
                            // result.
                            this.GraphGrid.RowDefinitions[index].Height = new GridLength(availableSpaceHeight / GraphCount, GridUnitType.Pixel);
                        }
                        else
                        {
                            this.GraphGrid.RowDefinitions[index].Height = new GridLength(availableSpaceHeight / MultiViewModel.ViewCount, GridUnitType.Pixel);
                        }
                         
                    }
                    else
                    {
                        // Hidden graphs get a zero-height row, so they take no space and the
                        // visible rows keep their full share.
                        this.GraphGrid.RowDefinitions[index].Height = new GridLength(0, GridUnitType.Pixel);
                    }
                    index++;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the method stops; rows already set in this pass keep
                // their new heights.
                Console.WriteLine("Exception in ResizeGraphControl API = " + ex);
            }
        }



        public override event EventHandler OnNavigationClicked;

        /// <summary>
        /// Subscribers run before UpdateNavigationStatus toggles the button, so during the event
        /// they still see the Tag, tooltip and icon from before the click.
        /// </summary>
        private void Btn_OnNavigationClick(object sender, RoutedEventArgs e)
        {
            // The routed event args are passed on as plain EventArgs, and this view is the sender.
            OnNavigationClicked?.Invoke(this, e);
            UpdateNavigationStatus();
        }

        public override void UpdateNavigationStatus()
        {
            // The Tag works as a two-state flag, "Out" or "In", that is toggled after each
            // navigation click. It must start as "Out" in XAML, and a null Tag would throw here.
            if (btn_SPO2_PopOut.Tag.ToString() == "Out")
            {
                btn_SPO2_PopOut.Tag = "In";
                btn_SPO2_PopOut.ToolTip = "Pop In";
                // The icon and tooltip change together with the Tag, so all three always describe
                // the same state.
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.PageLast;
            }
            else
            {
                btn_SPO2_PopOut.Tag = "Out";
                btn_SPO2_PopOut.ToolTip = "Pop Out";
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.FinanceChart;
            }
        }

        private void SpO2PlotControl_Expanded(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Also reachable through m_setting.Open_SwO2_Setting, which the constructor sets to this
        /// method; in that case the sender and args may be whatever the settings model passes.
        /// </summary>
        private void btn_Settings_Click(object sender, RoutedEventArgs e)
        {

            // In low-touch mode the settings dialog is never opened.
            if (m_setting.IsLowTouchEnabled())
            {
                return;
            }

            // Marks SwO2 as the active settings window before the dialog is built;
            // popUpSettingsSPO2_Closed sets it back to NONE.
            m_setting.e_ActiveSettingsWindow = SettingModel.ACTIVE_SETTINGWINDOW.SWO2;
            // The AGC UI state is refreshed before the dialog is created, so the dialog's bindings
            // see current values when it loads.
            m_setting.update_AGC_UI();
            // A new dialog is created on every call, so the handlers below are attached once to a
            // fresh instance and never stack on an old one.
            SWO2_Configuration swo2Config = new SWO2_Configuration();
            m_setting.SNACKBAR_VISIBLE = false;
            // The dialog binds directly to the shared settings singleton, so its edits change the
            // model that the Apply and Cancel handlers then validate or reset.
            swo2Config.DataContext = m_setting;
            swo2Config.OnApplyClicked += new EventHandler(SwO2Config_OnApplyClicked);
            swo2Config.OnCancelClicked += new EventHandler(SwO2Config_OnCancelClicked);
            // The selection event is handled by this view, which turns the chosen combo-box label
            // into a slot number and a slot name.
            swo2Config.cb_SelectionChanged_event += new EventHandler(SwO2Config_cb_SelectionChanged_event);
            // Each get...event below is connected to a handler here that forwards to a
            // SettingModel method; the AGC status handler has an empty body.
            swo2Config.getSpo2_AGCStatus_event += new EventHandler(SwO2Config_getSpo2_AGCStatus_event);
            swo2Config.getInputMuxConfig_event += new EventHandler(SwO2Config_getInputMuxConfig_event);
            swo2Config.getMuxSelection_event += new EventHandler(SwO2Config_getMuxSelection_event);
            swo2Config.getCh2Enabled_event += new EventHandler(SwO2Config_getCh2Enabled_event);
            swo2Config.getLed12Config_event += new EventHandler(SwO2Config_getLed12Config_event);
            swo2Config.getLed34Config_event += new EventHandler(SwO2Config_getLed34Config_event);
            swo2Config.getTiaCh1GainConfig_event += new EventHandler(SwO2Config_getTiaCh1GainConfig_event);
            swo2Config.getTiaCh2GainConfig_event += new EventHandler(SwO2Config_getTiaCh2GainConfig_event);
            swo2Config.OnConfigClicked += new EventHandler(SwO_OnConfigClicked);
            // The dialog is shown modally only in data-load mode. In other modes only its load
            // handler is run, and no window is shown.
            if (Analog.DataClass.UDPStateManager.TEST_MODE == Analog.DataClass.AUTOMATION_MODE.DATALOAD)
            {
                swo2Config.ShowDialog();
            }
            else
            {
                // When no window is shown, only the load logic runs. Window_Loaded receives null
                // for both arguments, so it must not use its sender or event args.
                swo2Config.Window_Loaded(null, null);
            }
        }
        private void SwO_OnConfigClicked(object sender, EventArgs e)
        {
            // The config action is handled entirely by the settings model; this view only passes
            // the click on.
            m_setting.OpenConfig();
        }

        /// <summary>
        /// Maps a combo-box LED label to its slot name. Matching is exact and includes the spaces.
        /// Any other label, including one not listed, returns an empty string.
        /// </summary>
        public string GetSelectedSlot(string LEDName)
        {
            // The result stays empty unless one of the labels below matches.
            string selectedSlot = "";
            switch (LEDName)
            {

                // The slot letter is the first character of each label, for example "B (IR1)"
                // gives "Slot B". Labels with the same bracket text, such as "C (R1)" and "E
                // (R1)", differ only by that letter.
                case "B (IR1)":
                    selectedSlot = "Slot B";
                    break;
                case "C (R1)":
                    selectedSlot = "Slot C";
                    break;
                case "D (IR2)":
                    selectedSlot = "Slot D";
                    break;
                case "E (R1)":
                    selectedSlot = "Slot E";
                    break;
                case "F (IR1)":
                    selectedSlot = "Slot F";
                    break;
                case "G (R2)":
                    selectedSlot = "Slot G";
                    break;
                case "H (G1)":
                    selectedSlot = "Slot H";
                    break;
                case "I (G2)":
                    selectedSlot = "Slot I";
                    break;
            }
            return selectedSlot;
        }
        private void SwO2Config_cb_SelectionChanged_event(object sender, EventArgs e)
        {
            // The sender must be a ComboBox with a selected item, or the next statement throws,
            // because this handler has no try block.
            System.Windows.Controls.ComboBox cb = sender as System.Windows.Controls.ComboBox;
            // SelectedIndex is offset by 2 before being sent as the slot number. The item text
            // must match one of the GetSelectedSlot labels exactly, otherwise an empty slot name
            // is passed.
            m_setting.Update_SlotSelect(cb.SelectedIndex + 2, GetSelectedSlot(cb.SelectedItem.ToString()));
        }

        private void SwO2Config_getSpo2_AGCStatus_event(object sender, EventArgs e)
        {
        }

        private void SwO2Config_getInputMuxConfig_event(object sender, EventArgs e)
        {
            // This handler and the other get...config handlers below each pass the "SWO2" key to a
            // SettingModel update method; the work happens in the model.
            m_setting.Update_InputMuxSelection("SWO2");
        }
        private void SwO2Config_getMuxSelection_event(object sender, EventArgs e)
        {
            m_setting.Update_MuxSelection("SWO2");
        }
        private void SwO2Config_getCh2Enabled_event(object sender, EventArgs e)
        {
            m_setting.Update_Ch2Enable("SWO2");
        }

        private void SwO2Config_getLed12Config_event(object sender, EventArgs e)
        {
            m_setting.Update_Led12SettingsValue("SWO2");
        }

        private void SwO2Config_getLed34Config_event(object sender, EventArgs e)
        {
            m_setting.Update_Led34SettingsValue("SWO2");
        }
        private void SwO2Config_getTiaCh1GainConfig_event(object sender, EventArgs e)
        {
            m_setting.Update_TiaCh1GainValue("SWO2");
        }

        private void SwO2Config_getTiaCh2GainConfig_event(object sender, EventArgs e)
        {
            m_setting.Update_TiaCh2GainValue("SWO2");
        }
        private void SwO2Config_OnCancelClicked(object sender, EventArgs e)
        {
            // Cancel only calls ResetSettings. Unlike the ADXL cancel handler, it does not call
            // CloseHighlevelConfig.
            m_setting.ResetSettings();
        }

        /// <summary>
        /// Only validated and actually modified settings trigger the 3-unit "Settings applied"
        /// message.
        /// </summary>
        private void SwO2Config_OnApplyClicked(object sender, EventArgs e)
        {
            // Validation for the "SWO2" key is done by the model. A false result ends here with no
            // message from this view.
            bool result = m_setting.ValidateSettingsInput("SWO2");
            if (result)
            {
                if (m_setting.isSettingModified)
                {
                    m_setting.DisplayMessage("Settings applied", null, 3);
                }
            }
        }

        private void popUpSettingsSPO2_Closed(object sender, RoutedEventArgs e)
        {
            // Pairs with the assignment in btn_Settings_Click, so no settings window is marked
            // active after the popup closes.
            m_setting.e_ActiveSettingsWindow = SettingModel.ACTIVE_SETTINGWINDOW.NONE;
        }

        public void Update_XAxis_SwO2(Util.HelperClass.XAXIS_SCALE Scale)
        {
            try
            {
                // This can be called from non-UI threads through the settings callback, so the
                // axis updates are marshalled to the dispatcher. The null checks cover axes whose
                // series have not yet been checked; MD_X and RR_X are never assigned in this view.
                this.Dispatcher.Invoke(() =>
                {
                    // The scale is stored so that later checkbox handlers can choose the matching
                    // X title.
                    X_AxisScale = Scale;
                    if (Scale == Util.HelperClass.XAXIS_SCALE.SAMPLE)
                    {
                        if (SWO2_X != null)
                        {
                            SWO2_X.Title = "Samples";
                        }
                        if (MD_X != null)
                        {
                            MD_X.Title = "Samples";
                        }
                        if (RR_X != null)
                        {
                            RR_X.Title = "Samples";
                        }
                        // ConfidenceXAxis is set in both branches without a null check, so it must
                        // exist once InitializeComponent has run.
                        ConfidenceXAxis.Title = "Samples";
                    }
                    else
                    {
                        if (SWO2_X != null)
                        {
                            SWO2_X.Title = "Seconds";
                        }
                        if (MD_X != null)
                        {
                            MD_X.Title = "Seconds";
                        }
                        if (RR_X != null)
                        {
                            RR_X.Title = "Seconds";
                        }
                        ConfidenceXAxis.Title = "Seconds";
                    }
                });
            }
            catch (Exception ex)
            {
                // Errors are written to the console only; no axis title is rolled back.
                Console.WriteLine(ex.Message);
            }
        }
        public void Update_Axis_SwO2()
        {
            try
            {
                // SWO2_Y exists only after the SwO2 checkbox has been checked once. An earlier
                // call throws a NullReferenceException, which is caught and logged.
                this.Dispatcher.Invoke(() =>
                {
                    // The X separator step is refreshed along with the Y settings, so both axes
                    // follow the current settings values.
                    SWO2_X.Separator.Step = m_setting.X_AxisSeparator_SWO2;
                    SWO2_Y.Separator.Step = m_setting.Y_AxisSeparator_SWO2;
                    SWO2_Y.MinValue = m_setting.Y_Axis_MinValue_SWO2;
                    SWO2_Y.MaxValue = m_setting.Y_Axis_MaxValue_SWO2;
                    // Same title rule as in cb_SWO2_Checked. Either title keeps the "SwO2"
                    // substring that the unchecking handlers use to find this axis.
                    if (m_setting.SwO2Filter == HelperClass.SWO2_FILTER.ROLLING_WINDOW)
                    {
                        SWO2_Y.Title = "SwO2 (Filtered)";
                    }
                    else
                    {
                        SWO2_Y.Title = "SwO2 (Raw)";
                    }
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// One handler serves both states by reading IsChecked from the sender; the uncheck branch
        /// removes the series and axis and then re-indexes the rest.
        /// </summary>
        private void cb_SWO2_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                CheckBox cb_selected_series = sender as CheckBox;
                string yAxisTitle = "";

                // Reads the singleton again so the axis limits and filter title below come from
                // current settings.
                m_setting = SettingModel.Instance;

                if (cb_selected_series.IsChecked == true)
                {
                    // X_Axis_Title is recomputed from X_AxisScale on every check.
                    X_Axis_Title = "";

                    if (X_AxisScale == HelperClass.XAXIS_SCALE.SAMPLE)
                    {
                        X_Axis_Title = "Samples";
                    }
                    else
                    {
                        X_Axis_Title = "Seconds";
                    }
                    if (m_setting.SwO2Filter == HelperClass.SWO2_FILTER.ROLLING_WINDOW)
                    {
                        yAxisTitle = "SwO2 (Filtered)";
                    }
                    else
                    {
                        yAxisTitle = "SwO2 (Raw)";
                    }

                    // A new axis object is built on every check, so the axis reference removed on
                    // uncheck is always the most recent one.
                    SWO2_Y = new Axis()
                    {
                        Title = yAxisTitle,
                        Foreground = new BrushConverter().ConvertFrom("#FF165A9E") as SolidColorBrush,
                        FontSize = 13,
                        FontWeight = FontWeights.DemiBold,
                        MinValue = m_setting.Y_Axis_MinValue_SWO2,
                        MaxValue = m_setting.Y_Axis_MaxValue_SWO2,
                        LabelFormatter = val => val.ToString("G4", System.Globalization.CultureInfo.InvariantCulture),
                        Separator = new LiveCharts.Wpf.Separator() { Step = m_setting.Y_AxisSeparator_SWO2, StrokeThickness = 1, IsEnabled = true }
                    };
                    // The axis is appended at the end. If SwO2 is re-checked after MD and RR are
                    // present, the axes become [MD, RR, SwO2] and scaleIndex goes from 2 to 3, so
                    // the SwO2 series get ScalesYAt 2.
                    this.GraphSWO2.AxisY.Add(SWO2_Y);
                    if (scaleIndex >= 0)
                        scaleIndex++;
                    // Both SwO2 series point to the axis just appended, and ScalesYAt is set
                    // before each series is added to the collection.
                    this.lineseries_SWO2.ScalesYAt = scaleIndex - 1;
                    this.chartSeriesCollection.Add(lineseries_SWO2);
                    this.lineseries_SWO2_Invalid.ScalesYAt = scaleIndex - 1;
                    this.chartSeriesCollection.Add(lineseries_SWO2_Invalid);
                }
                else
                {
                    // Removing the series from the shared collection takes them off the chart;
                    // both SwO2 series go together so the invalid line never remains alone.
                    this.chartSeriesCollection.Remove(lineseries_SWO2);
                    this.chartSeriesCollection.Remove(lineseries_SWO2_Invalid);
                    // Removal is by reference, which is why SWO2_Y must still be the axis that the
                    // last check added.
                    this.GraphSWO2.AxisY.Remove(SWO2_Y);

                    int index = 0;
                    // Removing an axis shifts every later axis down one position, so each
                    // remaining series is re-pointed by matching its axis title. The "SwO2", "MD"
                    // and "RR" substrings must stay in the axis titles or the affected series keep
                    // a stale ScalesYAt index.
                    foreach (var axis in this.GraphSWO2.AxisY)
                    {
                        if (axis.Title != null)
                        {
                            // Each remaining axis title is written to the console while
                            // re-indexing.
                            Console.WriteLine(axis.Title);
                            if (axis.Title.Contains("SwO2"))
                            {
                                this.lineseries_SWO2.ScalesYAt = index;
                                this.lineseries_SWO2_Invalid.ScalesYAt = index;
                            }
                            else if (axis.Title.Contains("MD"))
                            {
                                this.lineseries_MD.ScalesYAt = index;
                            }
                            else if (axis.Title.Contains("RR"))
                            {
                                this.lineseries_RR.ScalesYAt = index;
                                this.lineseries_RR_Invalid.ScalesYAt = index;
                            }
                        }
                        index++;
                    }


                    // scaleIndex is static and shared by every instance of this view, and the
                    // constructor resets it to 0. A second instance therefore changes the indices
                    // the first one uses when it adds axes.
                    if (scaleIndex > 0)
                        scaleIndex--;


                    // At least one series must stay visible. Unchecking the last one re-checks all
                    // three, and each re-check raises its Checked handler, which appends a fresh
                    // axis and series.
                    if (cb_MOTION.IsChecked == false && cb_SWO2.IsChecked == false && cb_RR.IsChecked == false)
                    {
                        cb_SWO2.IsChecked = true;
                        cb_MOTION.IsChecked = true;
                        cb_RR.IsChecked = true;

                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        private void cb_MOTION_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same structure as cb_SWO2_Checked, applied to the single MD series and its
                // axis.
                CheckBox cb_selected_series = sender as CheckBox;

                if (cb_selected_series.IsChecked == true)
                {
                    X_Axis_Title = "";

                    if (X_AxisScale == HelperClass.XAXIS_SCALE.SAMPLE)
                    {
                        X_Axis_Title = "Samples";
                    }
                    else
                    {
                        X_Axis_Title = "Seconds";
                    }

                    // The MD axis is pinned to the 1–2 range with step 1 and drawn on the right.
                    MD_Y = new Axis()
                    {
                        Title = "MD",
                        Foreground = System.Windows.Media.Brushes.Tomato,
                        Position = AxisPosition.RightTop,
                        Margin = new System.Windows.Thickness(0, 0, 5, 0),
                        FontSize = 13,
                        FontWeight = FontWeights.DemiBold,
                        MinValue = 1,
                        MaxValue = 2,
                        LabelFormatter = val => val.ToString("G2", System.Globalization.CultureInfo.InvariantCulture),
                        Separator = new LiveCharts.Wpf.Separator() { Step = 1, StrokeThickness = 1, IsEnabled = true }
                    };
                    // Appended after any existing axes; scaleIndex - 1 below is its position only
                    // while the counter matches AxisY.Count.
                    this.GraphSWO2.AxisY.Add(MD_Y);
                    if (scaleIndex >= 0)
                        scaleIndex++;
                    // With SwO2 already present (scaleIndex 1), checking MD makes scaleIndex 2 and
                    // ScalesYAt 1.
                    this.lineseries_MD.ScalesYAt = scaleIndex - 1;
                    this.chartSeriesCollection.Add(lineseries_MD);
                }
                else
                {
                    // The series is removed first, then its axis; re-indexing then corrects every
                    // series that remains.
                    this.chartSeriesCollection.Remove(lineseries_MD);
                    this.GraphSWO2.AxisY.Remove(MD_Y);

                    int index = 0;
                    // Example: with axes [SwO2, MD, RR], removing MD leaves [SwO2, RR]. SwO2 stays
                    // at 0, RR moves from 2 to 1, and scaleIndex falls from 3 to 2.
                    foreach (var axis in this.GraphSWO2.AxisY)
                    {
                        if (axis.Title != null)
                        {
                            Console.WriteLine(axis.Title);
                            if (axis.Title.Contains("SwO2"))
                            {
                                this.lineseries_SWO2.ScalesYAt = index;
                                this.lineseries_SWO2_Invalid.ScalesYAt = index;
                            }
                            else if (axis.Title.Contains("MD"))
                            {
                                this.lineseries_MD.ScalesYAt = index;
                            }
                            else if (axis.Title.Contains("RR"))
                            {
                                this.lineseries_RR.ScalesYAt = index;
                                this.lineseries_RR_Invalid.ScalesYAt = index;
                            }
                        }
                        index++;
                    }
                    // Decrementing only when positive keeps the counter from going below zero.
                    if (scaleIndex > 0)
                        scaleIndex--;

                    // Re-checking all three raises each Checked handler, so the axes are rebuilt
                    // in SwO2, MD, RR order after any that still remain.
                    if (cb_MOTION.IsChecked == false && cb_SWO2.IsChecked == false && cb_RR.IsChecked == false)
                    {
                        cb_SWO2.IsChecked = true;
                        cb_MOTION.IsChecked = true;
                        cb_RR.IsChecked = true;

                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void cb_RR_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same structure as the other handlers, applied to the RR pair, which shares
                // one axis.
                CheckBox cb_selected_series = sender as CheckBox;

                if (cb_selected_series.IsChecked == true)
                {
                    X_Axis_Title = "";

                    if (X_AxisScale == HelperClass.XAXIS_SCALE.SAMPLE)
                    {
                        X_Axis_Title = "Samples";
                    }
                    else
                    {
                        X_Axis_Title = "Seconds";
                    }

                    // RR is fixed at 5–45 rpm with 5-rpm gridlines, and its axis is not tied to
                    // any settings.
                    RR_Y = new Axis()
                    {
                        Title = "RR (rpm)",
                        Foreground = System.Windows.Media.Brushes.DarkViolet,
                        FontSize = 13,
                        FontWeight = FontWeights.DemiBold,
                        MinValue = 5,
                        MaxValue = 45,
                        LabelFormatter = val => val.ToString("G2", System.Globalization.CultureInfo.InvariantCulture),
                        Separator = new LiveCharts.Wpf.Separator() { Step = 5, StrokeThickness = 1, IsEnabled = true }
                    };
                    // Added after the existing axes; both RR series take scaleIndex - 1 below.
                    this.GraphSWO2.AxisY.Add(RR_Y);
                    if (scaleIndex >= 0)
                        scaleIndex++;
                    this.lineseries_RR.ScalesYAt = scaleIndex - 1;
                    // The solid and dashed RR series must share an index so both are drawn on the
                    // 5–45 rpm scale.
                    this.lineseries_RR_Invalid.ScalesYAt = scaleIndex - 1;
                    this.chartSeriesCollection.Add(lineseries_RR);
                    this.chartSeriesCollection.Add(lineseries_RR_Invalid);
                }
                else
                {
                    this.chartSeriesCollection.Remove(lineseries_RR);
                    this.chartSeriesCollection.Remove(lineseries_RR_Invalid);
                    // Removal is by reference to RR_Y, the axis created on the most recent RR
                    // check.
                    this.GraphSWO2.AxisY.Remove(RR_Y);

                    int index = 0;
                    // Only titles containing "SwO2", "MD" or "RR" update a series; an axis without
                    // one of these substrings is counted by index but changes no series.
                    foreach (var axis in this.GraphSWO2.AxisY)
                    {
                        if (axis.Title != null)
                        {
                            Console.WriteLine(axis.Title);
                            if (axis.Title.Contains("SwO2"))
                            {
                                this.lineseries_SWO2.ScalesYAt = index;
                                this.lineseries_SWO2_Invalid.ScalesYAt = index;
                            }
                            else if (axis.Title.Contains("MD"))
                            {
                                this.lineseries_MD.ScalesYAt = index;
                            }
                            else if (axis.Title.Contains("RR"))
                            {
                                this.lineseries_RR.ScalesYAt = index;
                                this.lineseries_RR_Invalid.ScalesYAt = index;
                            }
                        }
                        index++;
                    }
                    if (scaleIndex > 0)
                        scaleIndex--;

                    // If RR was the last checked series, all three boxes are re-checked here; that
                    // raises the RR Checked handler from within its own uncheck branch.
                    if (cb_MOTION.IsChecked == false && cb_SWO2.IsChecked == false && cb_RR.IsChecked == false)
                    {
                        cb_SWO2.IsChecked = true;
                        cb_MOTION.IsChecked = true;
                        cb_RR.IsChecked = true;

                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        private void cmb_XAxis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }



        /// <summary>
        /// Low-touch mode returns before any dialog is created, so adxlConfig keeps its previous
        /// value.
        /// </summary>
        private void popUpSettingsADXL_Opened(object sender, RoutedEventArgs e)
        {


            if (m_setting.IsLowTouchEnabled())
            {
                return;
            }

            // Each opening builds a new modal dialog instance and handler set, so handlers are not
            // stacked on one dialog.
            adxlConfig = new ADXL_Configuration();
            m_setting.SNACKBAR_VISIBLE = false;
            adxlConfig.DataContext = m_setting;
            adxlConfig.OnApplyClicked += new EventHandler(ADXLConfig_OnApplyClicked);
            adxlConfig.OnCancelClicked += new EventHandler(ADXLConfig_OnCancelClicked);
            adxlConfig.OnConfigClicked += new EventHandler(ADXL_OnConfigClicked);
            // ShowDialog blocks until the dialog closes. Unlike the SwO2 dialog, this one is shown
            // modally regardless of the automation mode.
            adxlConfig.ShowDialog();
        }

        private void ADXL_OnConfigClicked(object sender, EventArgs e)
        {
            // The settings model handles the ADXL config action; this view only passes the click
            // on.
            m_setting.OpenAdxlConfig();
        }

        private void popUpSettingsADXL_Closed(object sender, RoutedEventArgs e)
        {
        }

        private void ADXLConfig_OnApplyClicked(object sender, EventArgs e)
        {
            // Validation uses the "ADXL" key. "Settings applied" appears only when validation
            // passes and the model reports a modification.
            bool result = m_setting.ValidateSettingsInput("ADXL");
            if (result)
            {
                if (m_setting.isSettingModified)
                {
                    m_setting.DisplayMessage("Settings applied", null, 3);
                }
            }

        }

        /// <summary>
        /// Cancel rolls back pending edits and then closes the high-level configuration.
        /// </summary>
        private void ADXLConfig_OnCancelClicked(object sender, EventArgs e)
        {
            m_setting.ResetSettings();
            m_setting.CloseHighlevelConfig();
        }

        /// <summary>
        /// Forces the clicked item to checked, so this handler never unchecks a menu item. The
        /// sender must be a MenuItem, or the cast yields null and the assignment throws.
        /// </summary>
        private void MenuItem_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            (sender as System.Windows.Controls.MenuItem).IsChecked = true;
        }

        /// <summary>
        /// Copies the clicked submenu item's IsChecked onto its parent. The parent must be a
        /// MenuItem, or the cast yields null and the assignment throws.
        /// </summary>
        private void SubMenuMenuItem_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            (sender as System.Windows.Controls.MenuItem).IsChecked = (sender as System.Windows.Controls.MenuItem).IsChecked;
            ((sender as System.Windows.Controls.MenuItem).Parent as System.Windows.Controls.MenuItem).IsChecked = (sender as System.Windows.Controls.MenuItem).IsChecked;
        }

        private void MenuItem_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {

        }

        private void NumericUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double?> e)
        {

        }
    }
}
