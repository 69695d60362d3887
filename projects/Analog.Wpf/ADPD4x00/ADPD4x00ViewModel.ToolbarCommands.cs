/*
 * Backs the ADPD4x00 view model's toolbar commands. It pauses and resumes streaming, clearing
 * chart series on resume. It toggles logging and UDP forwarding through the data handler and flags
 * on the shared uarttransferclass object. It opens and closes the statistics, math-operation and
 * math-plot windows; each is created on the UI dispatcher and held in a field that close methods
 * set to null so the next open builds a new one. Opening the configuration loads the register
 * definitions once. CalculateStatistics is a polling loop that runs until
 * IsCalculateStatisticsTaskAlive is cleared by closeStatistics or ResetStatisticsParams.
 */
using System;
using System.Collections.Generic;
using LiveCharts;
using System.Linq;
using System.Reflection;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.Register;
using Analog.NetworkDataTransfer;
using MVVM_Framework;
using DataHandler;
using Analog.DataClass;
using DataHandler.Util;
using System.Runtime.CompilerServices;
using System.Data.SqlTypes;
using System.Security.Cryptography;
using System.Configuration;
using TemplateView;
using ADPD4x00.View;
using NetworkTransferClass;
using System.Windows.Threading;
using LiveCharts.Wpf;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;
using System.Windows.Shapes;
using ADPD4x00.Util;
using Xceed.Wpf.Toolkit;
using System.Linq.Expressions;
using TemplateView.MathOperation;
using Brushes = System.Windows.Media.Brushes;
using TemplateView.Statistics;
using Point = System.Windows.Point;
using Shape = System.Windows.Shapes.Shape;
using SlotSelection = TemplateView.Statistics.SlotSelection;

namespace ADPD4x00
{
    public partial class ADPD4x00ViewModel : BaseViewModel
    {
        #region RelayCommands
        /// <summary>
        /// Toggles e_appState: any state other than Stop, logging included, becomes Stop, and Stop
        /// becomes Start. Only the resume branch clears data, so plotting restarts from empty
        /// collections instead of continuing from the samples shown before the pause.
        /// </summary>
        public void OnClickPause(object obj)
        {
            if (e_appState != ViewCommand.Stop)
            {
                e_appState = ViewCommand.Stop;
            }
            else
            {
                e_appState = ViewCommand.Start;

                #region Clear Chart Values
                // Each call empties every slot's inner list in place; the outer per-slot lists
                // keep their length, so slot indices used elsewhere stay valid.
                ClearChartValues(lst_ChartValuesX_D1);
                ClearChartValues(lst_ChartValuesX_S1);
                ClearChartValues(lst_ChartValuesX_L1);

                ClearChartValues(lst_ChartValuesX_D2);
                ClearChartValues(lst_ChartValuesX_S2);
                ClearChartValues(lst_ChartValuesX_L2);

                ClearChartValues(lst_plotValues_S1);

                // The null-conditional calls skip expression collections that have not been
                // created.
                Expr_1?.Clear();
                Expr_2?.Clear();
                Expr_3?.Clear();

                Expr_1?.Clear();
                #endregion Clear Chart Values
            }

            // The tooltip follows IsPauseClicked, which this method never changes, not the
            // e_appState value just set above.
            if (IsPauseClicked)
            {
                PauseToolTip = "Resume Stream";
            }
            else
            {
                PauseToolTip = "Pause Stream";
            }

            // Both branches end with Play disabled and Stop enabled, whether the stream was paused
            // or resumed.
            IsBtnPlayEnabled = false;
            IsBtnStopEnabled = true;
        }

        #region OnClick Methods one being handled by the Sub class and others by the View Model
        /// <summary>
        /// This button handles the enable/disable of Sensor logging
        /// </summary>
        /// <param name="obj">True - Open the dialog box / False - Close the Dialog Box</param>
        public void OnClickLog(object obj)
        {

            // The PPG filter type is reset to 0 on every click, before the state check, so it
            // happens even while logging is in progress.
            uarttransferclass.filterTypePPG = 0;
            // While logging is in progress the click does nothing beyond the filter reset above.
            if (e_appState != ViewCommand.LoggingInProgress)
            {
                // Get the object value
                bool is_logchecked = false;
                // A null or non-bool argument counts as unchecked, which leads to the conversion
                // message rather than the start message.
                if (obj is bool) { is_logchecked = (bool)obj; }

                // Log Enable
                Console.WriteLine("OnClickLog");
                // The data handler is called for both checked and unchecked clicks; the flag only
                // chooses which message is shown.
                datahandler_Inst.OnClickLog();

                if (is_logchecked)
                {
                    string msg = "Logging has started";
                    // Dispatcher.Invoke runs the snackbar call on the UI thread and blocks this
                    // method until it returns.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage(msg, null, SnackBarShowTime);
                    });
                }
                else
                {
                    string msg = "Logging conversion is in progress";
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // Passes BIT_POSITION_10 as the display-time argument instead of
                        // SnackBarShowTime.
                        DisplayMessage(msg, null, BIT_POSITION_10);
                    });
                }
            }
        }

        /// <summary>
        /// Unlike OnClickLog, there is no app-state guard, and DisplayMessage is called directly
        /// rather than through the dispatcher. A null or non-bool argument takes the stop branch.
        /// </summary>
        public void OnClickUDP(object obj)
        {
            // Get the object value
            bool is_udpchecked = false;
            if (obj is bool) { is_udpchecked = (bool)obj; }

            // UDP Enable
            Console.WriteLine("OnClickUDP");
            datahandler_Inst.OnClickUDP();

            if (is_udpchecked)
            {
                string msg = "UDP Transfer has started";
                // The ADPD UDP sequence number restarts at 0 on every start, so each new UDP
                // stream numbers its packets from zero.
                m_udp.UDPSequenceNumberADPD = 0;

                uarttransferclass.is_UDPstreamEnable = true;
                // The delegate receives false on start and true on stop; with no subscriber the
                // null-conditional call does nothing.
                m_udp.delegate_udptransfercontrols_enable?.Invoke(false);
                DisplayMessage(msg, null, SnackBarShowTime);
            }
            else
            {
                string msg = "UDP Transfer has stopped";
                uarttransferclass.is_UDPstreamEnable = false;
                m_udp.delegate_udptransfercontrols_enable?.Invoke(true);
                DisplayMessage(msg, null, SnackBarShowTime);
            }
        }

        /// <summary>
        /// Any existing statistics window is discarded first: its view model's stream reader is
        /// closed, it is hidden and c_update is cleared. Each click therefore ends up showing a
        /// newly built window seeded with the current slot selection.
        /// </summary>
        public void OnClickStatistics(object obj)
        {
            try
            {
                if (statistics_Inst != null)
                {
                    statistics_Inst.IsStatisticsOpened = false;

                    StatisticsViewModel statisticsViewModel = statistics_Inst.DataContext as StatisticsViewModel;
                    statisticsViewModel.CloseStreamReader();
                    statistics_Inst.Visibility = Visibility.Hidden;
                    statistics_Inst.Hide();
                    statistics_Inst = null;
                    uarttransferclass.c_update = false;
                }

                // Always true at this point, because the block above set statistics_Inst to null
                // if it was set.
                if (statistics_Inst == null)
                {
                    // WPF windows must be created on the UI thread; Invoke is synchronous, so
                    // statistics_Inst is set before the lines below use it.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        statistics_viewmodel = new StatisticsViewModel();
                        statistics_Inst = new StatisticsWindow(statistics_viewmodel);
                    });
                }

                // Must run before setSlotInitOnLoaded, because it refills lstSlotSelect from the
                // current slot check states.
                UpdateSlotList(lst_SlotSelectionInfo);
                statistics_Inst.setSlotInitOnLoaded(lstSlotSelect);
                statistics_Inst.IsStatisticsOpened = true;
                statistics_Inst.Visibility = Visibility.Visible;
                statistics_Inst.Activate();
                statistics_Inst.Show();
            }
            catch (Exception exp)
            {
                // Failures are only logged, so the window can be left created but not shown.
                Console.WriteLine("Exception in OnClickStatistics : " + exp.Message);
            }
        }

        /// <summary>
        /// Unlike the statistics window, an existing math-operation window is only hidden and then
        /// shown again, keeping its state. ResetMathOperation runs only when a new window is built,
        /// which happens after closeMathOperation has set mathop_Inst to null.
        /// </summary>
        public void OnClickMathOperation(object obj)
        {
            if (mathop_Inst != null)
            {
                mathOperationViewModel.isWindowOpen = false;
                mathop_Inst.Visibility = Visibility.Hidden;
                mathop_Inst.Hide();
            }

            if (mathop_Inst == null)
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    mathop_Inst = new MathOperationWindow(mathOperationViewModel);
                });

                mathOperationViewModel.ResetMathOperation();
            }

            // Sends the currently selectable slot names on every open, so the window's slot
            // choices match the current slot settings.
            MVVM_Framework.Mediator.Notify("MathOperationSlotSelectionChanged", checkAvailableSlotList());

            mathOperationViewModel.isWindowOpen = true;
            mathop_Inst.Visibility = Visibility.Visible;
            mathop_Inst.Activate();
            mathop_Inst.Show();
        }

        /// <summary>
        /// Walks the first 12 entries of lst_SlotSelectionInfo, so that list must hold at least 12
        /// items or indexing throws. For each slot, names are added in the order D1, D2, S1, S2,
        /// L1, L2. Channel 1 gates D1, S1 and L1, and channel 2 gates D2, S2 and L2. A check state
        /// of true or null both count as selected; only false excludes the name.
        /// </summary>
        public List<string> checkAvailableSlotList()
        {
            List<string> lstSlotAvailable = new List<string>();
            for (int slotIndex = 0; slotIndex < 12; slotIndex++)
            {
                if (lst_SlotSelectionInfo[slotIndex].CH1_IsEnabled && (lst_SlotSelectionInfo[slotIndex].D1_IsChecked == true || lst_SlotSelectionInfo[slotIndex].D1_IsChecked == null))
                {
                    // The slot letter comes from adding the index to 'A': index 0 gives "D1_A" and
                    // index 11 gives "D1_L". For example, slot 2 with CH1 enabled, D1 true, S1
                    // null, L1 false and CH2 disabled yields "D1_C" and "S1_C".
                    lstSlotAvailable.Add("D1_" + ((char)(slotIndex + (int)'A')));
                }

                if (lst_SlotSelectionInfo[slotIndex].CH2_IsEnabled && (lst_SlotSelectionInfo[slotIndex].D2_IsChecked == true || lst_SlotSelectionInfo[slotIndex].D2_IsChecked == null))
                {
                    lstSlotAvailable.Add("D2_" + ((char)(slotIndex + (int)'A')));
                }

                if (lst_SlotSelectionInfo[slotIndex].CH1_IsEnabled && (lst_SlotSelectionInfo[slotIndex].S1_IsChecked == true || lst_SlotSelectionInfo[slotIndex].S1_IsChecked == null))
                {
                    lstSlotAvailable.Add("S1_" + ((char)(slotIndex + (int)'A')));
                }

                if (lst_SlotSelectionInfo[slotIndex].CH2_IsEnabled && (lst_SlotSelectionInfo[slotIndex].S2_IsChecked == true || lst_SlotSelectionInfo[slotIndex].S2_IsChecked == null))
                {
                    lstSlotAvailable.Add("S2_" + ((char)(slotIndex + (int)'A')));
                }

                if (lst_SlotSelectionInfo[slotIndex].CH1_IsEnabled && (lst_SlotSelectionInfo[slotIndex].L1_IsChecked == true || lst_SlotSelectionInfo[slotIndex].L1_IsChecked == null))
                {
                    lstSlotAvailable.Add("L1_" + ((char)(slotIndex + (int)'A')));
                }

                if (lst_SlotSelectionInfo[slotIndex].CH2_IsEnabled && (lst_SlotSelectionInfo[slotIndex].L2_IsChecked == true || lst_SlotSelectionInfo[slotIndex].L2_IsChecked == null))
                {
                    lstSlotAvailable.Add("L2_" + ((char)(slotIndex + (int)'A')));
                }
            }
            return lstSlotAvailable;
        }

        /// <summary>
        /// Rebuilds lstSlotSelect and the statistics view model's lst_SlotSelection from
        /// lst_slotInfo. Each entry gets one new SlotSelection that is added to both lists, so the
        /// two lists share the same instances. Only the six check states are copied. When
        /// statistics_viewmodel is null, nothing is done and lstSlotSelect keeps its old contents.
        /// </summary>
        private void UpdateSlotList(List<Model.SlotSelectionModel> lst_slotInfo)
        {
            try
            {
                if (statistics_viewmodel != null)
                {
                    if (statistics_viewmodel.lst_SlotSelection != null)
                        statistics_viewmodel.lst_SlotSelection.Clear();

                    lstSlotSelect.Clear();

                    for (int i = 0; i < lst_slotInfo.Count; i++)
                    {
                        SlotSelection slotSelection = new SlotSelection();

                        slotSelection.D1_IsChecked = lst_slotInfo[i].D1_IsChecked;
                        slotSelection.D2_IsChecked = lst_slotInfo[i].D2_IsChecked;
                        slotSelection.S1_IsChecked = lst_slotInfo[i].S1_IsChecked;
                        slotSelection.S2_IsChecked = lst_slotInfo[i].S2_IsChecked;
                        slotSelection.L1_IsChecked = lst_slotInfo[i].L1_IsChecked;
                        slotSelection.L2_IsChecked = lst_slotInfo[i].L2_IsChecked;

                        lstSlotSelect.Add(slotSelection);

                        if (statistics_viewmodel.lst_SlotSelection != null)
                            statistics_viewmodel.lst_SlotSelection.Add(slotSelection);
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in UpdateSlotList : " + exp.Message);
            }
        }

        /// <summary>
        /// Does nothing when no statistics window exists. Otherwise it passes the check state along
        /// with whether the statistics loop is currently running.
        /// </summary>
        public void updateStatisticsWindow(bool? isChecked)
        {
            if (statistics_Inst != null)
            {
                statistics_Inst.setSlotVisible(isChecked, IsCalculateStatisticsTaskAlive);
            }
        }

        /// <summary>
        /// The graph window is built once and reused; it receives this view model.
        /// ResetMathDataPlotParams runs on every click, even when the window was already open.
        /// </summary>
        public void OnClickPlotMathData(Object obj)
        {
            if (mathDataPlot_Inst == null)
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    mathDataPlot_Inst = new MathExpressionGraph(this);
                });
            }

            // Invoke is synchronous, so a newly constructed window is already assigned when this
            // check runs.
            if (mathDataPlot_Inst != null)
            {
                IsMathDataPlotWindowOpen = true;

                mathDataPlot_Inst.Visibility = Visibility.Visible;
                mathDataPlot_Inst.Activate();
                mathDataPlot_Inst.Show();
            }

            ResetMathDataPlotParams();
        }

        /// <summary>
        /// Clearing IsCalculateStatisticsTaskAlive makes CalculateStatistics leave its loop at the
        /// next pass. Setting statistics_Inst to null makes the next OnClickStatistics build a new
        /// window.
        /// </summary>
        public void closeStatistics()
        {
            try
            {
                if (statistics_Inst != null)
                {
                    //Exit the CalculateStatisticsTask thread and calculations
                    IsCalculateStatisticsTaskAlive = false;

                    // Have to handle the closing of the window explicitly as
                    // when you try to close the window by clicking the close button
                    // it doesn't close the window.
                    statistics_Inst.IsStatisticsOpened = false;
                    StatisticsViewModel statisticsViewModel = statistics_Inst.DataContext as StatisticsViewModel;
                    statisticsViewModel.CloseStreamReader();
                    statistics_Inst.Visibility = Visibility.Collapsed;
                    statistics_Inst.Hide();
                    statistics_Inst = null;

                    if (uarttransferclass.c_update)
                    {
                        uarttransferclass.c_update = false;
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in ResetStatisticsParams : " + exp.Message);
            }
        }

        /// <summary>
        /// Only hides the window and keeps mathop_Inst, so the next OnClickMathOperation reuses it
        /// without calling ResetMathOperation, unlike after closeMathOperation.
        /// </summary>
        public void OnMathOperationWindowCloseClicked(Object obj)
        {
            // Have to handle the closing of the window explicitly as
            // when you try to close the window by clicking the close button
            // it doesn't close the window.
            mathOperationViewModel.isWindowOpen = false;
            mathop_Inst.Visibility = Visibility.Collapsed;
            mathop_Inst.Hide();
        }

        /// <summary>
        /// Routes every expression change to ResetMathDataPlotParams, the same reset that runs when
        /// the plot window is opened.
        /// </summary>
        public void OnMathOperationExpressionChanged(Object obj)
        {
            ResetMathDataPlotParams();
        }

        /// <summary>
        /// Streaming is stopped before the data handler is told the configuration is closing. Any
        /// exception is logged with its full text rather than only its message.
        /// </summary>
        public void closeConfig()
        {
            try
            {
                // Stop View Streaming happening on LCB end.
                OnStopRespReceived();
                datahandler_Inst?.OnCloseConfig();
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in ADPD4x00 Close Config = " + exp);
            }
        }

        /// <summary>
        /// Besides hiding the window, it resets SelectedEqn to 0 and sets mathop_Inst to null, so
        /// the next open builds a new window and resets the math operation.
        /// </summary>
        public void closeMathOperation()
        {
            try
            {
                if (mathop_Inst != null)
                {
                    // Have to handle the closing of the window explicitly as
                    // when you try to close the window by clicking the close button
                    // it doesn't close the window.
                    mathOperationViewModel.isWindowOpen = false;
                    mathOperationViewModel.SelectedEqn = 0;
                    mathop_Inst.Visibility = Visibility.Collapsed;
                    mathop_Inst.Hide();
                    mathop_Inst = null;
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in closeMathOperation : " + exp.Message);
            }
        }

        /// <summary>
        /// Setting mathDataPlot_Inst to null makes the next OnClickPlotMathData construct a new
        /// graph window.
        /// </summary>
        public void closeMathPlotWindow()
        {
            try
            {
                if (mathDataPlot_Inst != null)
                {
                    // Have to handle the closing of the window explicitly as
                    // when you try to close the window by clicking the close button
                    // it doesn't close the window.
                    IsMathDataPlotWindowOpen = false;
                    mathDataPlot_Inst.Visibility = Visibility.Collapsed;
                    mathDataPlot_Inst.Hide();
                    mathDataPlot_Inst = null;
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in closeMathPlotWindow : " + exp.Message);
            }
        }

        public void OnClickDefaultConfig(object obj)
        {
            try
            {}
            catch (Exception exp)
            {
                Console.WriteLine("Exception in Close__Config = " + exp);
            }
        }

        /// <summary>
        /// The block runs until is_xmlinitialized is set. If register loading fails the flag stays
        /// false and the next click retries, but the application type, read size and register view
        /// update still run on the failed attempt. The data handler is called on every click.
        /// </summary>
        public void OnClickConfig(object obj)
        {
            if (uarttransferclass.is_xmlinitialized == false)
            {
                if (false == initXMLRegData())
                {
                }
                else
                {
                    uarttransferclass.is_xmlinitialized = true;
                }

                //Default mode for ADPD App
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4X00_RALDAREN;
                // Read size depends on the connection: BLE uses bleSize, a USB VSM uses usbSize,
                // and any other VSM type uses a fixed 50.
                if (uarttransferclass.is_BLE_connected == true)
                {
                    m_rc.nSize = m_rc.bleSize;
                }
                else
                {
                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_USB)
                    {
                        m_rc.nSize = m_rc.usbSize;
                    }
                    else
                    {
                        m_rc.nSize = 50;
                    }
                }
                // Runs after nSize is assigned, so it sees the size chosen for the current
                // connection.
                m_rc.UpdateRegisterView("All", true);

            }
            datahandler_Inst.OnClickConfig();
        }

        /// <summary>
        /// This method initalizes the Register List for the ADPD Application
        /// </summary>
        /// <returns>True  - If Successfully initialized</returns>
        /// <returns>False - If Not successfully initialized</returns>
        public bool initXMLRegData()
        {
            // m_checkRevision is set to 8 before loading, whatever the chip. A chipid equal to
            // CHIP400x selects COOLIDGE4000, and any other id selects COOLIDGE4100. On failure the
            // error is printed and false is returned without the info line below.
            m_driverclass.m_checkRevision = 8;
            string register_setting;

            if (m_driverclass.chipid == uarttransferclass.CHIP400x)
            {
                register_setting = "COOLIDGE4000";
                if (false == m_rc.Initialize(InitializeRegisters.COOLIDGE4000))
                {
                    Analog.Generic.ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "COOLIDGE4000"), true);
                    return false;
                }
            }
            else
            {
                register_setting = "COOLIDGE4100";
                if (false == m_rc.Initialize(InitializeRegisters.COOLIDGE4100))
                {
                    Analog.Generic.ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "COOLIDGE4100"), true);
                    return false;
                }
            }

            string strInfo = "ADPDCL Loaded RegisterClass:- " + register_setting;
            Analog.Generic.ExceptionPrint.PrintInfo(strInfo);

            return true;
        }

        /// <summary>
        /// The following method resets the Axis and chartValue collection.
        /// This happens to be called when user clicks "Clear" from top menu
        /// </summary>
        public void ResetParams()
        {
            // Everything here, chart values and the view-level timestamp counters included, is
            // reset only when ms_graphhandler is non-null; otherwise the method changes nothing.
            try
            {
                // Reset all Slot Related params
                if (ms_graphhandler != null)
                {
                    foreach (var gp in ms_graphhandler.lst_graphcontrolProp)
                    {
                        gp.prev_timestamp = 0;
                        gp.timeStamp = 0;
                        gp.prev_sampleCount = 0;
                        gp.sampleCount = 0;
                        gp.x1_RollingCounter = 0;

                        gp.AxisMin = 0;
                        // Each graph control's axis restarts at the range 0 to 3 along with zeroed
                        // timestamps, sample counts and rolling counter.
                        gp.AxisMax = 3;

                        // Iterates SLOTX values from SLOTA up to and including the value
                        // BIT_POSITION_11. Slots with no entry in dict_DataCollection are skipped,
                        // so a missing key never throws.
                        for (SLOTX x = SLOTX.SLOTA; (int)x <= BIT_POSITION_11; x++)
                        {
                            if (false == gp.dict_DataCollection.ContainsKey(x))
                            {
                                continue;
                            }

                            DataClass.Util.HelperFunctions.EmptyQueueValues<ADPD4x00DataModel>(gp.dict_DataCollection[x]);
                        }
                    }

                    ClearChartValues(lst_ChartValuesX_D1);
                    ClearChartValues(lst_ChartValuesX_S1);
                    ClearChartValues(lst_ChartValuesX_L1);

                    ClearChartValues(lst_ChartValuesX_D2);
                    ClearChartValues(lst_ChartValuesX_S2);
                    ClearChartValues(lst_ChartValuesX_L2);

                    ClearChartValues(lst_plotValues_S1);

                    // These view-level counters reset together with the charts, so timestamp
                    // tracking starts over with the first new sample.
                    Previous_TS = 0;
                    timeStamp = 0;
                    isTS1 = true;
                    x_counter = 0;
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in ResetParams API = " + exp);
            }
        }

        /// <summary>
        /// T is constrained to IList&lt;DataPlotModel&gt;, so each inner series is cleared in place
        /// while the outer list keeps its entries. Null entries are skipped. An exception is logged
        /// and stops the loop, leaving the remaining series uncleared.
        /// </summary>
        private void ClearChartValues<T>(IList<T> _ValuesCollection) where T : IList<DataPlotModel>
        {
            try
            {
                foreach(var item in _ValuesCollection)
                {
                    if(item == null)
                        continue;
                    item.Clear();
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in ClearChartValues API = " + exp);
            }
        }

        /// <summary>
        /// Clears the Chart Values from the ChartValues Collection.
        /// </summary>
        /// <param name="slotIndex">Specifies the slot and the index holds the collection object</param>
        private void ClearChartValues(int slotIndex, SLOT_CHANNEL_TYPE e_channelType)
        {
            // Clears one slot's series for one channel type. SIGNAL_1 also clears
            // lst_plotValues_S1 at the same index. Channel types not listed do nothing, and an
            // out-of-range slotIndex throws and is only logged.
            try
            {
                if (e_channelType == SLOT_CHANNEL_TYPE.DATA_1)
                {
                    lst_ChartValuesX_D1[slotIndex]?.Clear();
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.SIGNAL_1)
                {
                    lst_ChartValuesX_S1[slotIndex]?.Clear();
                    lst_plotValues_S1[slotIndex]?.Clear();
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.LED_1)
                {
                    lst_ChartValuesX_L1[slotIndex]?.Clear();
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.DATA_2)
                {
                    lst_ChartValuesX_D2[slotIndex]?.Clear();
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.SIGNAL_2)
                {
                    lst_ChartValuesX_S2[slotIndex]?.Clear();
                }
                else if (e_channelType == SLOT_CHANNEL_TYPE.LED_2)
                {
                    lst_ChartValuesX_L2[slotIndex]?.Clear();
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in ClearChartValues API = " + exp);
            }
        }
        #endregion OnClick Methods
        #endregion RelayCommands

        #region Register Property Change callbacks

        /// <summary>
        /// This method is used to get the status whether setting default slot selection is enabled or not
        /// </summary>
        private bool GetDefaultSlotSelectionStaus()
        {
            // Reads the SET_DEFAULT_ADPD_SLOT setting and returns true only when it equals
            // SetDefaultSlotGUID exactly. The string comparison is ordinal and case-sensitive, so
            // any difference in case or whitespace reads as disabled.
            string isTimeAxisEnabled = ConfigurationManager.AppSettings["SET_DEFAULT_ADPD_SLOT"];
            if (isTimeAxisEnabled == SetDefaultSlotGUID)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method is used to get the status whether timeAxis is enabled or not
        /// </summary>
        private bool GetTimeAxisEnabledStaus()
        {
            // Uses the same exact-match rule as the slot setting, here against TimeAxisEnableGUID.
            string isTimeAxisEnabled = ConfigurationManager.AppSettings["ENABLE_TIME_AXIS"];
            if (isTimeAxisEnabled == TimeAxisEnableGUID)
            {
                return true;
            }

            return false;
        }

        private bool GetFileWriteEnableStatus()
        {
            // Uses the same exact-match rule, against FileWriteEnableGUID.
            string isFileWriteEnabled = ConfigurationManager.AppSettings["ENABLE_FILE_WRITE"];
            if (isFileWriteEnabled == FileWriteEnableGUID)
            {
                return true;
            }

            return false;
        }
        #endregion PropertyChange callbacks

        #region Statistics Calculation

        /// <summary>
        /// Polling loop that keeps running while IsCalculateStatisticsTaskAlive is true and sleeps
        /// 50 ms per pass. nSampleUpdate asks it to compute statistics into statistics_viewmodel.sc
        /// from the thirteen sc_ fields via calculateSD. SDCalculated asks it to set
        /// boolSDCalculated and, unless e_appState is Stop, push those fields to the view model.
        /// Any exception ends the loop for good after logging.
        /// </summary>
        public void CalculateStatistics()
        {
            try
            {
                while (IsCalculateStatisticsTaskAlive == true)
                {
                    if (nSampleUpdate == true)
                    {
                        // stat_lock keeps this window creation and calculation from running
                        // together with other code holding the same lock. The window itself is
                        // built through the dispatcher because WPF requires the UI thread.
                        lock (stat_lock)
                        {
                            if (statistics_Inst == null)
                            {
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    statistics_viewmodel = new StatisticsViewModel();
                                    statistics_Inst = new StatisticsWindow(statistics_viewmodel);
                                });
                            }
                            UpdateSlotList(lst_SlotSelectionInfo);
                            statistics_viewmodel.sc = calculateSD(ref uarttransferclass.sc_A, ref uarttransferclass.sc_B, ref uarttransferclass.sc_C, ref uarttransferclass.sc_D,
                            ref uarttransferclass.sc_E, ref uarttransferclass.sc_F, ref uarttransferclass.sc_G, ref uarttransferclass.sc_H,
                            ref uarttransferclass.sc_I, ref uarttransferclass.sc_J, ref uarttransferclass.sc_K, ref uarttransferclass.sc_L, ref uarttransferclass.sc_MathOp);

                            // The request flag is cleared only after the result is stored, and
                            // writeBuff is then set on the view model.
                            nSampleUpdate = false;
                            statistics_viewmodel.writeBuff = true;
                        }
                    }

                    if (SDCalculated == true)
                    {
                        uarttransferclass.boolSDCalculated = true;

                        // When stopped, the SDCalculated request is still consumed and
                        // boolSDCalculated still set, but the view model receives no new data.
                        if (e_appState != ViewCommand.Stop)
                        {
                            lock (stat_lock)
                            {
                                if (statistics_Inst == null)
                                {
                                    Application.Current.Dispatcher.Invoke(() =>
                                    {
                                        statistics_viewmodel = new StatisticsViewModel();
                                        statistics_Inst = new StatisticsWindow(statistics_viewmodel);
                                    });
                                }
                            }
                            // In this branch UpdateSlotList and setStatisticsData run after the
                            // lock is released.
                            UpdateSlotList(lst_SlotSelectionInfo);
                            statistics_viewmodel.setStatisticsData(uarttransferclass.sc_A, uarttransferclass.sc_B, uarttransferclass.sc_C, uarttransferclass.sc_D,
                                            uarttransferclass.sc_E, uarttransferclass.sc_F, uarttransferclass.sc_G, uarttransferclass.sc_H,
                                            uarttransferclass.sc_I, uarttransferclass.sc_J, uarttransferclass.sc_K, uarttransferclass.sc_L, uarttransferclass.sc_MathOp);
                        }
                        SDCalculated = false;
                    }
                    // The sleep bounds the polling rate, so after the alive flag is cleared the
                    // loop can take up to one sleep period to end.
                    Thread.Sleep(50);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in CalculateStatistics ****" + ex.Message);
            }
        }
        #endregion Statistics Calculation

        #region Reset
        /// <summary>
        /// Stops the statistics loop and clears c_update like closeStatistics, but leaves the
        /// statistics window and its stream reader untouched.
        /// </summary>
        private void ResetStatisticsParams()
        {
            try
            {
                IsCalculateStatisticsTaskAlive = false;

                if (uarttransferclass.c_update)
                {
                    uarttransferclass.c_update = false;
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in ResetStatisticsParams : " + exp.Message);
            }
        }
        #endregion Reset
    }
}
