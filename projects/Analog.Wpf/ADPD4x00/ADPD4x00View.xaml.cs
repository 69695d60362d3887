/*
 * Hosts a device's multi-slot graph view: it shows graph panels in a scrolling stack, along with
 * slot-selection and saturation pop-ups, and passes user actions on to the view model and to a
 * MultiSlotGraphHandler. On load it links the view model and the handler to each other, then sets
 * callbacks so they can add or remove graph views and ask for a refresh. Graph heights come from
 * the scroll viewer's height divided by the slider value, so every add, remove, resize or slider
 * change recomputes them. The load handler needs DataContext to be an ADPD4x00ViewModel; the other
 * handlers mostly look it up again on each event.
 */
using Analog.NetworkTransferClass;
using MaterialDesignThemes.Wpf;
using MVVM_Framework;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using ADPD4x00;
using System.Windows.Input;

namespace ADPD4x00
{
    /// <summary>
    /// Interaction logic for ADPD4x00View.xaml
    /// </summary>
    public partial class ADPD4x00View : UserControl
    {
        /// <summary>
        /// Created in the constructor and given to the view model on load, so both share one
        /// handler instance.
        /// </summary>
        private MultiSlotGraphHandler graphHandler_inst { get; set; }
        private View.SlotSelection uc_slotselection { get; set; }
        private View.SaturationControl uc_slotsaturationselection { get; set; }

        /// <summary>
        /// Shared singleton; its e_vsmtype is read on load to decide whether the DCB status check
        /// runs.
        /// </summary>
        Analog.NetworkTransferClass.M2M2UARTTransferClass uarttransferclass = Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance;

        private RowDefinition nParamRow;
        private static int rowidx = 0;
        private static int sub_A_idx = 0;
        private static int sub_B_idx = 0;
        private LiveCharts.Wpf.CartesianChart chart1 { get; set; }
        private LiveCharts.Wpf.CartesianChart chart2 { get; set; }
        private LiveCharts.Wpf.CartesianChart chart3 { get; set; }

        public ADPD4x00View()
        {
            InitializeComponent();

            // Init MultiSlotGraphhandler
            graphHandler_inst = new MultiSlotGraphHandler();
            // The handler can call back through this to add or remove a GraphControlView in
            // sp_GraphContent.
            this.graphHandler_inst.UpdateGraphCollection_callback = new Action<View.GraphControlView, Util.OPERATION, bool>(UpdateGraphControlToView);

            chart1 = new LiveCharts.Wpf.CartesianChart();
            chart1.DisableAnimations = true;
            chart1.DataTooltip = null;
            chart1.Hoverable = false;
            chart1.HorizontalAlignment = HorizontalAlignment.Stretch;
            chart1.VerticalAlignment = VerticalAlignment.Stretch;
            chart1.Background = Brushes.White;

            chart2 = new LiveCharts.Wpf.CartesianChart();
            chart2.DisableAnimations = true;
            chart2.DataTooltip = null;
            chart2.Hoverable = false;
            chart2.HorizontalAlignment = HorizontalAlignment.Stretch;
            chart2.VerticalAlignment = VerticalAlignment.Stretch;
            chart2.Background = Brushes.White;

            chart3 = new LiveCharts.Wpf.CartesianChart();
            chart3.DisableAnimations = true;
            chart3.DataTooltip = null;
            chart3.Hoverable = false;
            chart3.HorizontalAlignment = HorizontalAlignment.Stretch;
            chart3.VerticalAlignment = VerticalAlignment.Stretch;
            chart3.Background = Brushes.White;
        }

        /// <summary>
        /// The checkbox Tag holds the slot key the handler expects, and IsChecked is passed through
        /// as a nullable value.
        /// </summary>
        private void SlotXChannel_CheckedChanged(object sender, RoutedEventArgs e)
        {
            CheckBox slotSelected = sender as CheckBox;
            bool? boolNullable = slotSelected.IsChecked;
            graphHandler_inst.SloSelectionChanged(slotSelected.Tag.ToString(), boolNullable, false);
        }

        /// <summary>
        /// Gives an added chart the same non-interactive, stretched, white-background settings as
        /// the constructor's charts, then updates the slider range and the heights.
        /// </summary>
        private void UpdateGraphControlToView(LiveCharts.Wpf.CartesianChart graphcontrol, Util.OPERATION e_action)
        {
            if (e_action == Util.OPERATION.ADD)
            {
                graphcontrol.DisableAnimations = true;
                graphcontrol.DataTooltip = null;
                graphcontrol.Hoverable = false;
                graphcontrol.HorizontalAlignment = HorizontalAlignment.Stretch;
                graphcontrol.VerticalAlignment = VerticalAlignment.Stretch;
                graphcontrol.Background = Brushes.White;
                this.sp_GraphContent.Children.Add(graphcontrol);
            }
            else if (e_action == Util.OPERATION.REMOVE)
            {
                 this.sp_GraphContent.Children.Remove(graphcontrol);
            }
            // The slider's upper limit follows the number of graphs, so the user can't pick more
            // visible rows than there are graphs; with no graphs the maximum becomes 0.
            SliderViewCount.Maximum = this.sp_GraphContent.Children.Count;
            ResizeGraphControl();
        }

        /// <summary>
        /// Only attaches the view's DataContext when asked to, which lets a caller keep a
        /// DataContext it has already set.
        /// </summary>
        private void UpdateGraphControlToView(View.GraphControlView graphcontrol, Util.OPERATION e_action, bool setDataContext)
        {
            if (e_action == Util.OPERATION.ADD)
            {
                if (setDataContext)
                {
                    graphcontrol.DataContext = this.DataContext;
                }
                this.sp_GraphContent.Children.Add(graphcontrol);
            }
            else if (e_action == Util.OPERATION.REMOVE)
            {
                // Matches on GraphControl_ID rather than on the reference, so a different instance
                // with the same ID still removes the displayed control; only the first match is
                // removed.
                for (int x = 0; x < this.sp_GraphContent.Children.Count; x++)
                {
                    //we are searching the proper user control to remove by using its GraphControl_ID
                    if ((this.sp_GraphContent.Children[x] as View.GraphControlView).GraphControl_ID == graphcontrol.GraphControl_ID)
                    {
                        this.sp_GraphContent.Children.RemoveAt(x);
                        break;
                    }
                }
            }
            SliderViewCount.Maximum = this.sp_GraphContent.Children.Count;
            ResizeGraphControl();
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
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
        /// Splits the scroll viewer's height evenly across the number of rows set on the slider;
        /// for example, 600 px with the slider at 3 gives each graph 200 px.
        /// </summary>
        private void ResizeGraphControl()
        {
            try
            {
                double actualHeight = scrollViewer.ActualHeight;
                // When there are fewer graphs than the slider value (for example 2 graphs at 3),
                // heights are left as they are rather than shrunk to a fraction meant for more
                // rows.
                if (this.sp_GraphContent.Children.Count >= SliderViewCount.Value)
                {
                    for (int i = 0; i < this.sp_GraphContent.Children.Count; i++)
                    {
                        UserControl us = this.sp_GraphContent.Children[i] as UserControl;
                        us.Height = actualHeight / SliderViewCount.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ResizeGraphControl API = " + ex);
            }
        }

        /// <summary>
        /// Sets up the view in order: slider, pop-up views, handler and view model links, view
        /// model initialisation, callbacks, then default X-axis and saturation state. Any failure
        /// restores the cursor and reports an unsuccessful open.
        /// </summary>
        private async void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ADPD4x00ViewModel vm_Adpd4x00 = null;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The value is set before ValueChanged is subscribed, so this first assignment
                // does not run Slider_ValueChanged.
                SliderViewCount.Value = 3;
                SliderViewCount.ValueChanged += Slider_ValueChanged;
                initSlotSelectionView();
                initSlotSaturationSelectionView();
                vm_Adpd4x00 = this.DataContext as ADPD4x00ViewModel;
                // The handler must be given to the view model before InitADPD4x00ViewModel runs.
                vm_Adpd4x00.Set_MSGraphhandler_Inst(this.graphHandler_inst);
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_DV_V2)
                {
                    vm_Adpd4x00.checkDCBStatus();
                }
                vm_Adpd4x00.InitADPD4x00ViewModel();
                this.graphHandler_inst.Set_ADPD4000ViewModel_Inst(vm_Adpd4x00);

                // The view model can rebuild the slot-selection pop-up and ask for a refresh
                // through these callbacks.
                vm_Adpd4x00.initSlotSelectionViewCallback = initSlotSelectionView;
                vm_Adpd4x00.RefreshUICallback = RefreshUI;

                // Assigning 1 and then 0 means the final value 0 always differs from the previous
                // one, so the setter sees a change to 0 even when it was already 0.
                vm_Adpd4x00.XAxisSelection = 1;
                vm_Adpd4x00.XAxisSelection = 0;

                vm_Adpd4x00?.udpOpenViewStatusCallback(true, true);
                vm_Adpd4x00.updateSaturationBtnVisibility();
                vm_Adpd4x00.IsSaturation_Enabled = false;
                vm_Adpd4x00.Enable_SaturationCtrl = true;
                Mouse.OverrideCursor = null;                
            }
            catch (Exception mevent)
            {
                Mouse.OverrideCursor = null;
                Console.WriteLine("Exception in ADPD4xoo onloaded event = " + mevent);
                // vm_Adpd4x00 is still null here if the failure happened before the DataContext
                // cast, hence the null-conditional call.
                vm_Adpd4x00?.udpOpenViewStatusCallback(true, false);
            }
        }

        /// <summary>
        /// Builds a new SlotSelection each time it is called, both on load and through the view
        /// model callback. Clearing the panel first keeps only the newest instance in it.
        /// </summary>
        private void initSlotSelectionView()
        {
            try
            {
                uc_slotselection = new View.SlotSelection();
                uc_slotselection.DataContext = this.DataContext;
                uc_slotselection.slotXchannel_checkedChanged += SlotSelection_slotXchannel_checkedChanged;
                uc_slotselection.slotSelection_Window_CloseClicked += SlotSelection_CloseClicked;
                sp_slotselection.Children.Clear();
                sp_slotselection.Children.Add(uc_slotselection);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in initSlotSelectionView API = " + e);
            }
        }

        /// <summary>
        /// Same pattern as the slot-selection pop-up, with one extra handler for the saturation
        /// enable toggle.
        /// </summary>
        private void initSlotSaturationSelectionView()
        {
            try
            {
                uc_slotsaturationselection = new View.SaturationControl();
                uc_slotsaturationselection.DataContext = this.DataContext;
                uc_slotsaturationselection.slotXSaturation_CheckedChanged += SlotSaturationSelection_checkedChanged;
                uc_slotsaturationselection.saturation_EnableChanged += SaturationEnable_Changed;
                uc_slotsaturationselection.saturation_Window_CloseClicked += Saturation_CloseClicked;
                sp_slotsaturationselection.Children.Clear();
                sp_slotsaturationselection.Children.Add(uc_slotsaturationselection);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in initSlotSelectionView API = " + e);
            }
        }

        private void RefreshUI()
        {
            // BeginInvoke queues the work on the UI thread, so a caller on another thread can use
            // this; ContextIdle lets higher-priority dispatcher work finish before the resize and
            // layout pass.
            this.Dispatcher.BeginInvoke(
                  System.Windows.Threading.DispatcherPriority.ContextIdle,
                  new Action(delegate ()
                  {
                      ResizeGraphControl();
                      this.sp_GraphContent.InvalidateVisual();
                      this.sp_GraphContent.UpdateLayout();
                  }));
        }
        /// <summary>
        /// Order matters: the handler updates the graphs for the slot named by the checkbox Tag
        /// first, then the view model updates its slot list and statistics. Finally the currently
        /// available slots are broadcast to Mediator subscribers of
        /// "MathOperationSlotSelectionChanged".
        /// </summary>
        private void SlotSelection_slotXchannel_checkedChanged(object sender, EventArgs e)
        {
            ADPD4x00ViewModel vm_Adpd4x00 = this.DataContext as ADPD4x00ViewModel;
            CheckBox slotSelected = sender as CheckBox;
            bool? boolNullable = slotSelected.IsChecked;
            graphHandler_inst.SloSelectionChanged(slotSelected.Tag.ToString(), boolNullable, false);

            vm_Adpd4x00.CheckListSlotSelection();
            vm_Adpd4x00.updateStatisticsWindow(boolNullable);

            Mediator.Notify("MathOperationSlotSelectionChanged", vm_Adpd4x00.checkAvailableSlotList());

        }

        private void SlotSelection_CloseClicked(object sender, EventArgs e)
        {
            this.popup_SlotSelection_window.IsPopupOpen = false;
        }

        private void SlotSaturationSelection_checkedChanged(object sender, EventArgs e)
        {
            ADPD4x00ViewModel vm_Adpd4x00 = this.DataContext as ADPD4x00ViewModel;
            vm_Adpd4x00.CheckListSlotSaturationSelection();
        }

        /// <summary>
        /// The sender is the saturation toggle; its nullable IsChecked is passed on unchanged.
        /// </summary>
        private void SaturationEnable_Changed(object sender, EventArgs e)
        {
            ToggleButton saturationEnable_Btn = sender as ToggleButton;
            bool? boolNullable = saturationEnable_Btn.IsChecked;

            ADPD4x00ViewModel vm_Adpd4x00 = this.DataContext as ADPD4x00ViewModel;
            vm_Adpd4x00?.ChangeEnDisSlotSaturationSelection(boolNullable);
        }

        private void Saturation_CloseClicked(object sender, EventArgs e)
        {
            this.popup_Saturation_window.IsPopupOpen = false;
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ResizeGraphControl();
        }

        /// <summary>
        /// Runs both when the view is hidden and when it is shown, closing the auxiliary windows
        /// and stopping any active logging.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ADPD4x00ViewModel vm_Adpd4x00 = this.DataContext as ADPD4x00ViewModel;
            vm_Adpd4x00?.closeStatistics();
            vm_Adpd4x00?.closeConfig();
            vm_Adpd4x00?.closeMathOperation();
            vm_Adpd4x00?.closeMathPlotWindow();
			if (vm_Adpd4x00!=null && vm_Adpd4x00.IsLoggingON)
            {
                // Logging is stopped through OnClickLog(false), and the flag is then cleared so a
                // later visibility change does not stop it again.
                vm_Adpd4x00.OnClickLog(false);
                vm_Adpd4x00.IsLoggingON = false;
            }
        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {
            ADPD4x00ViewModel vm_Adpd4x00 = this.DataContext as ADPD4x00ViewModel;
            vm_Adpd4x00?.OpenLogFolder();
        }

        private void GraphSettings_XAxis_selectionChanged(object sender, EventArgs e)
        {
            ADPD4x00ViewModel vm_Adpd4x00 = this.DataContext as ADPD4x00ViewModel;
            if(vm_Adpd4x00 != null)
            {
                // Changing the X axis is refused while playback is running; the user gets a
                // message and the selection is not applied.
                if (ADPD4x00ViewModel.e_appState == Analog.Generic.ViewCommand.PLAY)
                {
                    string msg = "Stop playback and then change X Axis of the graph";
                    vm_Adpd4x00.DisplayMessage(msg);
                }
                else
                {
                    // A selection of 0 turns seconds off; any other value turns them on, and
                    // XAxisUpdate receives the same flag.
                    if(vm_Adpd4x00.XAxisSelection == 0)
                    {
                        vm_Adpd4x00.SecondsEnabled = false;
                        vm_Adpd4x00.XAxisUpdate(false);
                    }
                    else
                    {
                        vm_Adpd4x00.SecondsEnabled = true;
                        vm_Adpd4x00.XAxisUpdate(true);
                    }

                }
            }
        }
    }
}
