/*
 * Code-behind for the ADPD user control. It hosts the slot, calibration and graph selection
 * sub-views and a vertical stack of graph controls. Their check-box and radio events go to an
 * ADPDGraphHandler and to the ADPDViewModel taken from DataContext. The graph handler calls
 * UpdateGraphControlToView to add or remove graph controls, and each graph is then resized so that
 * SliderViewCount of them fill the scroll viewer's height. The Loaded handler must run before any
 * sub-view event can fire, because it builds the sub-views, links the view model and graph handler
 * to each other, and sets the default axis, unit and data-type choices.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using ADPD.Util;
using ADPD.View;
using System.Windows.Threading;
using LiveCharts;
using LiveCharts.Wpf;
using MVVM_Framework;
using System.Windows.Input;
using Analog.NetworkTransferClass;
using DataClass.Util;
using System.Collections.Concurrent;
using Microsoft.Win32;
using TemplateView.MathOperation;
using HighLevelADPD;
using MaterialDesignThemes.Wpf;

namespace ADPD
{
    public partial class ADPDView : UserControl
    {
        /// <summary>
        /// Created in the constructor and passed to the view model in UserControl_Loaded. It
        /// creates the graph controls and reports each addition or removal through
        /// UpdateGraphCollection_callback.
        /// </summary>
        private ADPDGraphHandler graphHandler_inst { get; set; }

        /// <summary>
        /// Each of these three sub-views is rebuilt whenever its init method runs, and the new
        /// instance replaces the previous one in its panel.
        /// </summary>
        private ADPD.View.SlotSelection uc_adpd_slotselection { get; set; }
        private ADPD.View.CalibrationSelection uc_calib_slotSelection { get; set; }
        private ADPD.View.GraphSelection uc_graphSelection { get; set; }
        //Chart 
        private CartesianChart chart1 { get; set; }
        private CartesianChart chart2 { get; set; }

        /// <summary>
        /// Starts as NO_OVERLAP in the constructor.
        /// </summary>
        public Util.GRAPH_SELECTION graph_selection { get; set; }
        public delegate void PopupSlotSelectionClick(Action<object> action);

        /// <summary>
        /// Shared singleton whose math operations are reset each time the view loads.
        /// </summary>
        TemplateView.MathOperation.MathOperationViewModel mathOperationViewModel = MathOperationViewModel.Instance;

        /// <summary>
        /// Shared UART transfer singleton. Its isSmokeOpened flag picks the default graph layout,
        /// and its is_xmlinitialized flag is cleared on unload.
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        public ADPDView()
        {
            InitializeComponent();
            graphHandler_inst = new ADPDGraphHandler();
            // The callback is wired before any graph can be created, so every graph control the
            // handler produces is routed into adpd_GraphContent.
            graphHandler_inst.UpdateGraphCollection_callback = UpdateGraphControlToView;
            // Both charts are set up with animations, tooltip and hover turned off, stretch
            // alignment and a white background.
            chart1 = new CartesianChart();
            chart1.DisableAnimations = true;
            chart1.DataTooltip = null;
            chart1.Hoverable = false;
            chart1.HorizontalAlignment = HorizontalAlignment.Stretch;
            chart1.VerticalAlignment = VerticalAlignment.Stretch;
            chart1.Background = System.Windows.Media.Brushes.White;
            //Chart 2
            chart2 = new CartesianChart();
            chart2.DisableAnimations = true;
            chart2.DataTooltip = null;
            chart2.Hoverable = false;
            chart2.HorizontalAlignment = HorizontalAlignment.Stretch;
            chart2.VerticalAlignment = VerticalAlignment.Stretch;
            chart2.Background = System.Windows.Media.Brushes.White;

            // Default graph selection mode, set after both charts are configured.
            graph_selection = Util.GRAPH_SELECTION.NO_OVERLAP;
        }

        #region Events 

        #region SlotSelection
        /// <summary>
        /// Checked Changed Event for Slot X Channel selection check box
        /// </summary>
        /// <param name="sender">Sender reference </param>
        /// <param name="e">The RoutedEventArgs instance containing event information</param>
        private void SlotXChannel_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // The sender is expected to be a CheckBox whose Tag names the slot and channel. A null
            // Tag makes the ToString call below throw.
            CheckBox senderCheckBox = sender as CheckBox;
            bool? isChecked = senderCheckBox.IsChecked;

            // Passes the Tag text and the tri-state check value to the graph handler, which adds
            // or removes the matching graph.
            graphHandler_inst.SloSelectionChanged(senderCheckBox.Tag.ToString(),isChecked,false);
           
        }
        #endregion SlotSelection

        #region GraphCotrolHandler

        /// <summary>
        /// Update Graph control to View
        /// </summary>
        /// <param name="graphcontrol">GraphControlview instance</param>
        /// <param name="e_action">Input operation</param>
        /// <param name="setDataContext">Flag indicating whether to set data context to UserControl</param>
        private void UpdateGraphControlToView(GraphControlView graphcontrol, OPERATION e_action,bool setDataContext)
        {
            // ADD appends the control to the end of the stack, so the newest graph appears at the
            // bottom.
            if (e_action == OPERATION.ADD)
            {
                if(setDataContext)
                {
                    // The new graph binds to the same ADPDViewModel as this view only when the
                    // handler asks for it.
                    graphcontrol.DataContext = this.DataContext; // setting data context when adding graph control
                }
                adpd_GraphContent.Children.Add(graphcontrol);
            }
            /*Removing Graphcontrol from stackpanel children*/
            else if (e_action == OPERATION.REMOVE)
            {
                // REMOVE does a linear search by GraphControl_ID and removes only the first match.
                // If no ID matches, the stack is left unchanged.
                for (var x = 0; x < adpd_GraphContent.Children.Count; x++)
                {
                    var data = adpd_GraphContent.Children[x] as GraphControlView;

                    // Controls are matched by ID rather than by reference, so a different instance
                    // that carries the same ID still removes the displayed control.
                    if (data.GraphControl_ID == graphcontrol.GraphControl_ID)
                    {
                        adpd_GraphContent.Children.RemoveAt(x);
                        break;
                    }
                }
            }
            // The slider's maximum follows the number of graphs, so the user can show anywhere up
            // to all of them per screen.
            SliderViewCount.Maximum = adpd_GraphContent.Children.Count;
            // Runs after both ADD and REMOVE so the remaining graphs share the height again.
            ResizeGraphControl();
        }
        
        /// <summary>
        /// Slider value change, resizes the graph controls
        /// </summary>
        /// <param name="sender">Sender reference </param>
        /// <param name="e">The RoutedPropertyChangedEventArgs instance containing event information</param>
        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Exceptions are logged to the console and not rethrown, so a failed resize leaves the
            // previous heights in place.
            try
            {
                ResizeGraphControl();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Resizing the graph control based on Slider value 
        /// </summary>
        private void ResizeGraphControl()
        {
            try
            {
                // The visible height of the scroll area is divided among the number of graphs
                // chosen on the slider.
                var scroll_hieght = scrollViewer.ActualHeight; // scroll vviewer actual ht
                // Heights change only when there are at least as many graphs as the slider value.
                // For example, with the slider at 3 and only 2 graphs, the existing heights are
                // kept.
                if (adpd_GraphContent.Children.Count >= SliderViewCount.Value)
                {
                    for (var x = 0; x < adpd_GraphContent.Children.Count; x++)
                    {
                        var t = adpd_GraphContent.Children[x] as UserControl;
                        // Example: ActualHeight 600 with the slider at 3 gives each graph a height
                        // of 200. Three graphs are visible at a time and the rest are reached by
                        // scrolling.
                        t.Height = scroll_hieght / SliderViewCount.Value; // setting height for graph control using slider value
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Exception in ResizeGraphControl API = {ex}");
            }
        }
        #endregion GraphControlHandler

        #region View 

        /// <summary>
        /// Raised when the control is initialized and assembled into the tree and it is now renderd and ready for interaction.
        /// </summary>
        /// <param name="sender">Sender reference </param>
        /// <param name="e">Event arguments</param>
        private void UserControl_Loaded(Object sender, RoutedEventArgs e)
        {
            // The wait cursor stays in place for the whole initialization and is cleared at the
            // end of this method.
            Mouse.OverrideCursor = Cursors.Wait;
            // The value is set before the handler is attached, so this initial 3 does not reach
            // Slider_ValueChanged through this subscription.
            SliderViewCount.Value = 3;
            SliderViewCount.ValueChanged += Slider_ValueChanged;

            // DataContext must already be an ADPDViewModel here. Every statement below depends on
            // it.
            ADPDViewModel viewModel = DataContext as ADPDViewModel;
            // The popup-opened flags start as false and are set to true by the Popup_*_Opened
            // handlers.
            viewModel.SlotSelectionClicked = false;
            viewModel.CalibSlotSelectionClicked = false;
            // The sub-views are built here, after DataContext is available, because each one
            // copies it.
            initSlotSelectionView();
            initCalibrationSlotSelection();
            initGraphSelection();

            // Order matters: the view model receives the graph handler before InitADPDViewModel
            // runs, and the handler receives the view model afterwards.
            viewModel.Set_ADPDGraphhandler_Inst(graphHandler_inst);
            viewModel.InitADPDViewModel(); // Initializing ADPD View model  object

            graphHandler_inst.Set_ADPDViewModel_Inst(viewModel);

            // Lets the view model rebuild the slot selection panel later. initSlotSelectionView
            // clears the panel first, so the panels do not pile up.
            viewModel.initSlotSelectionViewCallback = initSlotSelectionView;

            mathOperationViewModel.ResetMathOperation();

            /*Toggling XAxisSelection to enable time series trigger*/
            viewModel.XAxisSelection = 1;
            // The value ends at 0, the sample-count X axis, to match SecondsEnabled being false in
            // GraphSettings_XAxis_selectionChanged.
            viewModel.XAxisSelection = 0;
            // Defaults: a 500-sample window, 3 seconds, a 500-entry math rolling buffer, the
            // Counts unit, raw and calibrated data both shown, and null offset off.
            viewModel.SampleCount = 500;
            viewModel.SecondsCount = 3;
            viewModel.RollingBufferSize_MathExpr = 500;
            viewModel.IsCountChecked = true;
            viewModel.IsCTRChecked = false;
            viewModel.IsPTRChecked = false;
            viewModel.IsCalibDataChecked = true;
            viewModel.IsRawdataChecked = true;
            viewModel.IsNullOffsetChecked = false;

            // When isSmokeOpened is set, layout index 2 is chosen. Otherwise index 0 is chosen.
            if (uarttransferclass.isSmokeOpened)
            {
                viewModel.SelectedGraphSelectionIndex = 2; // By Default 2x2 option is selected
            }
            else
            {
                viewModel.SelectedGraphSelectionIndex = 0; // By Default 1x1 option is selected
            }
            Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// Sent when an element has changed its size
        /// </summary>
        /// <param name="sender">Sender reference </param>
        /// <param name="e">Size changed event args</param>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps each graph's height proportional to the new scroll viewer height.
            ResizeGraphControl();
        }

        #endregion View

        #region SlotSelection

        /// <summary>
        /// Initializing Slot selection view
        /// </summary>
        private void initSlotSelectionView()
        {
            try
            {
                // A new instance is created on every call, including calls made through
                // initSlotSelectionViewCallback.
                uc_adpd_slotselection = new SlotSelection();
                uc_adpd_slotselection.DataContext = this.DataContext;
                // Slot check changes from the sub-view are handled by
                // SlotSelection_slotXchannel_checkedChanged.
                uc_adpd_slotselection.slotXchannel_checkedChanged += SlotSelection_slotXchannel_checkedChanged;
                // The panel is cleared before the add, so repeated calls replace the sub-view
                // instead of stacking copies.
                adpd_slotselection.Children.Clear();
                adpd_slotselection.Children.Add(uc_adpd_slotselection);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Exception in initSlotSelectionView API = {ex}");
            }
        }
        /// <summary>
        /// Initialization of Calibration Slot selection
        /// </summary>
        private void initCalibrationSlotSelection()
        {
            try
            {
                uc_calib_slotSelection = new ADPD.View.CalibrationSelection();
                uc_calib_slotSelection.DataContext = this.DataContext;
                uc_calib_slotSelection.calibrate_CheckedChanged += CalibrateSelection_slotXchannel_checkedChanged;
                // Two events are subscribed. One reports per-slot calibration checks and the other
                // reports raw or calibrated data-type changes.
                uc_calib_slotSelection.Calibration_selectionChanged += Calibration_CheckBox_CheckedChanged;
                adpd_calibrationselection.Children.Clear();
                adpd_calibrationselection.Children.Add(uc_calib_slotSelection);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Exception in initCalibrationSlotSelection API = {ex}");
            }
        }
        /// <summary>
        /// Initialize Graph Selection options
        /// </summary>
        private void initGraphSelection()
        {
            // This method has no try/catch, unlike the two other init methods, so an exception
            // here propagates into UserControl_Loaded.
            uc_graphSelection = new ADPD.View.GraphSelection();
            uc_graphSelection.DataContext = this.DataContext;
            uc_graphSelection.graphSelect_checkedChanged += GraphSelection_CheckedChanged;
            adpd_graphselection.Children.Clear();
            adpd_graphselection.Children.Add(uc_graphSelection);
        }

        /// <summary>
        /// Check box click on Slot selection / Calibration Slot selection views
        /// </summary>
        /// <param name="sender">Sender reference </param>
        /// <param name="e">Event args</param>
        private void SlotSelection_slotXchannel_checkedChanged(object sender, EventArgs e)
        {
            var viewModelInst = DataContext as ADPDViewModel;

            // The graph handler is updated first. Then the view model checks the session info,
            // updates the statistics and publishes the slot list.
            CheckBox senderCheckBox = sender as CheckBox;
            bool? isChecked = senderCheckBox.IsChecked;
            string _source = "Channel";
            graphHandler_inst.SloSelectionChanged(senderCheckBox.Tag.ToString(),isChecked,false);

            // Any Tag that contains "SUM" is reported as the SUM source. Every other tag is
            // reported as Channel.
            if(senderCheckBox.Tag.ToString().Contains("SUM"))
            {
                _source = "SUM";
            }
            // Called before the statistics update so that the session info reflects the new
            // selection.
            viewModelInst.CheckListSlotSelection();// For checking whether the session info has to be updated

            viewModelInst.updateStatisticsWindow(isChecked,_source);

            /*Notifying configured slot selection for math operation*/
            Mediator.Notify("MathOperationSlotSelectionChanged", viewModelInst.checkAvailableSlotList());

        }
        #endregion SlotSelection

        #region Calibration

        /// <summary>
        /// Handling Calibration checkbox state changed
        /// </summary>
        /// <param name="sender">Sender reference </param>
        /// <param name="e">Event args</param>
        private void CalibrateSelection_slotXchannel_checkedChanged(object sender, System.EventArgs e)
        {
            var viewModelInst = DataContext as ADPDViewModel;

            // Mirrors the slot handler, but uses the calibration path in the graph handler, EFuse
            // source names and UpdateSlot. It sends no Mediator notification.
            CheckBox senderCheckBox = sender as CheckBox;
            bool? isChecked = senderCheckBox.IsChecked;
            string _source = "EFuseChannel";

            graphHandler_inst.CalibSlotSelectionChanged(senderCheckBox.Tag.ToString(),isChecked,false);
            
            // Tags that contain "SUM" become EFUSESUM. All other tags become EFuseChannel.
            if (senderCheckBox.Tag.ToString().Contains("SUM"))
            {
                _source = "EFUSESUM";
            }
            viewModelInst.UpdateSlot();
            viewModelInst.updateStatisticsWindow(isChecked,_source);
        }
        #endregion


        #region GraphSelection
        /// <summary>
        /// Checked event handler Graph Selection radio buttons
        /// </summary>
        /// <param name="sender">Sender reference </param>
        /// <param name="e">Event args</param>
        private void GraphSelection_CheckedChanged(object sender, EventArgs e)
        {
            var viewModelInst = DataContext as ADPDViewModel;
            // The GraphSelection sub-view raises this event with the selected mode as a boxed int
            // in sender. The unboxing cast throws for any other type.
            int mode_selection = (int)sender;

            graphHandler_inst.GraphSelectionCheckedChanged(mode_selection);
        }


        #endregion GraphSelection

        #region Calibration

        /// <summary>
        /// Checked event handler Data type  - Calibration
        /// </summary>
        /// <param name="sender">Sender reference </param>
        /// <param name="e">Event args</param>
        private void Calibration_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var viewModelInst = DataContext as ADPDViewModel;
            // Both flags start as false. Only the one that matches the clicked checkbox takes the
            // view model's current state.
            bool? isCalibratedChanged = false;
            bool? israwDataChanged = false;

            if (viewModelInst != null)
            {
                CheckBox senderCheckBox = sender as CheckBox;
                // A Tag of exactly "raw" selects the raw branch. Any other tag is treated as the
                // calibrated-data checkbox.
                if (senderCheckBox.Tag.ToString() == "raw")
                {
                    // Resets only the raw math plot parameters. The calibrated branch below resets
                    // only the calibrated ones.
                    viewModelInst.ResetMathDataPlotParams(false, true, false);
                    israwDataChanged = viewModelInst.IsRawdataChecked;
                }
                else
                {
                    viewModelInst.ResetMathDataPlotParams(false,false, true);
                    isCalibratedChanged = viewModelInst.IsCalibDataChecked;
                }

                // Both values are always passed. For example, checking raw on gives a call with
                // true followed by a call with false.
                viewModelInst.updateStatisticsWindowMath(israwDataChanged);
                viewModelInst.updateStatisticsWindowMath(isCalibratedChanged);
            }
        }

        #endregion Calibration
        #endregion Events

        #region GraphSettings
        /// <summary>
        /// It handles the changes for selection of time series options in the view.
        /// It is XAxis check box change  and  it has two options, Sample Count/Seconds. Sample Count is CheckBox.
        /// When user selects the CheckBox, the x axis will be in samples else seconds
        /// </summary>
        /// <param name="sender">Sender reference </param>
        /// <param name="e">Event arguments</param>
        private void GraphSettings_XAxis_selectionChanged(Object sender, EventArgs e)
        {
            var viewModelInst = DataContext as ADPDViewModel;

            if (viewModelInst != null)
            {
                // The check uses the static application state. While streaming is started, the
                // axis is not changed and a message is shown instead.
                if (ADPDViewModel.e_appState == Analog.Generic.ViewCommand.ADPD_START)
                {
                    String _msg = "Stop playback and then change X Axis of the graph";
                    viewModelInst.DisplayMessage(_msg);
                    Console.WriteLine(_msg);
                }
                else
                {
                    // A value of 0 selects the sample-count axis. Any other value selects the
                    // seconds axis and enables the seconds input.
                    if (viewModelInst.XAxisSelection == 0)
                    {
                        viewModelInst.SecondsEnabled = false;
                        viewModelInst.XAxisUpdate(false);
                    }
                    else
                    {
                        viewModelInst.SecondsEnabled = true;
                        viewModelInst.XAxisUpdate(true);
                    }
                }
            }
        }

        /// <summary>
        /// Sets exactly one of the Counts, CTR and PTR flags and updates the Y axis label. Radio
        /// content that matches none of the three is ignored.
        /// </summary>
        private void GraphSettings_Unit_selectionChanged(object sender, EventArgs e)
        {
            var viewModelInst = DataContext as ADPDViewModel;
            RadioButton button = sender as RadioButton; // passing instance

            if (viewModelInst != null)
            {
                // The match is on the radio button's displayed Content text, so the three strings
                // must match the XAML exactly.
                if (button.Content.ToString() == "Counts")
                {
                    viewModelInst.IsCountChecked = true;
                    viewModelInst.IsCTRChecked = false;
                    viewModelInst.IsPTRChecked = false;
                    viewModelInst.YAxisUpdate("Counts");
                }
                else if (button.Content.ToString() == "CTR")
                {
                    viewModelInst.IsCTRChecked = true;
                    viewModelInst.IsCountChecked = false;
                    viewModelInst.IsPTRChecked = false;
                    viewModelInst.YAxisUpdate("CTR");
                }
                else if (button.Content.ToString() == "PTR")
                {
                    viewModelInst.IsPTRChecked = true;
                    viewModelInst.IsCountChecked = false;
                    viewModelInst.IsCTRChecked = false;
                    viewModelInst.YAxisUpdate("PTR");
                }
            }
        }
        #endregion GraphSettings

        #region Popup Events

        private void Popup_GraphSelect_Opened(object sender, RoutedEventArgs e)
        {

        }

        private void Popup_GraphSelect_Closed(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The snackbar action opens the log folder when a view model is present.
        /// </summary>
        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {
            var viewmodelInst = DataContext as ADPDViewModel;
            if(viewmodelInst != null)
            {
                viewmodelInst.OpenLogFolder();
            }
        }

        /// <summary>
        /// Forwards the clock calibration view's calibrate click to the view model.
        /// </summary>
        private void ClockCalibrationView_OnCalibrateClick(object sender, EventArgs e)
        {
            var viewmodelInst = DataContext as ADPDViewModel;
            viewmodelInst.OnCalibrationClick();

        }

        private void popup_ClockCalib_Opened(object sender, RoutedEventArgs e)
        {

        }

        private void popup_ClockCalib_Closed(object sender, RoutedEventArgs e)
        {

        }
        #endregion Popup Events

        #region ADPD4X00View Unloaded Event

        /// <summary>
        /// Handler for UnLoad event of ADPD4X00View
        /// </summary>
        /// <param name="sender">Sender reference </param>
        /// <param name="e">The RoutedEventArgs instance containing event information</param>
        private void OuterGrid_Unloaded(Object sender, RoutedEventArgs e)
        {
            var viewModelInst = DataContext as ADPDViewModel;

            if (viewModelInst != null)
            {
               // Closes the configuration window through the data handler when the view unloads.
               viewModelInst.dataHandlerInst.OnCloseConfig(); // HL close method call
            }

            // Cleared whether or not a view model is present.
            uarttransferclass.is_xmlinitialized = false;
        }
        #endregion

        private void Popup_CalibSlotSelection_Opened(object sender, RoutedEventArgs e)
        {
            var viewModelInst = DataContext as ADPDViewModel;
            // Marks that the calibration slot popup has been opened. UserControl_Loaded resets
            // this to false.
            viewModelInst.CalibSlotSelectionClicked = true;
        }

        private void Popup_SlotSelection_Opened(object sender, RoutedEventArgs e)
        {
            var viewModelInst = DataContext as ADPDViewModel;
            // Marks that the slot selection popup has been opened. UserControl_Loaded resets this
            // to false.
            viewModelInst.SlotSelectionClicked = true;
        }
    }
}
