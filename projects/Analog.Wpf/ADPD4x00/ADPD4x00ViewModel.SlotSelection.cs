/*
 * Keeps the twelve-slot checkbox state of the ADPD4x00 view in step with the multi-slot graph
 * handler and the transfer class's active-slot map. It also builds the per-slot selection and
 * saturation models, picks default slots at start-up, and enables channels from the high-level
 * register parameters. InitADPD4x00ViewModel runs start-up in a fixed order: unsubscribe, build
 * the models, read device settings, apply them, select default slots, resubscribe. XAxisUpdate
 * rebuilds the chart by snapshotting and clearing every checkbox and restoring it afterwards, with
 * IsResettingDefaultSlots silencing the empty-selection warning meanwhile. List index i maps to
 * COOLIDGE_SLOT i+1 and to SLOTX i.
 */
using Analog;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.IO;
using System.Threading;
using System.Windows.Input;
using ADPD4x00.Model;
using ADPD4x00.Util;
using Analog.DataClass;
using MVVM_Framework;
using System.Reflection;
using System.Windows;
using DataHandler;
using DataHandler.ADPD4x00;

namespace ADPD4x00
{
    public partial class ADPD4x00ViewModel : BaseViewModel
    {
        #region External_Interface_Methods
        /// <summary>
        /// Stores the given handler and points its CommandRequestParserAPI at this view model's
        /// CommandRequestParser. It then creates a DataHandler whose graph callback is
        /// UpdateGraphView1 and hands it the same ADPD4x00 handler.
        /// </summary>
        public void InitADPDCLViewCallback(ADPD4x00DataHandler _adpd4x00DataHandler_inst)
        {

            this.adpd4x00DataHandler_Inst = _adpd4x00DataHandler_inst;

            this.adpd4x00DataHandler_Inst.CommandRequestParserAPI = CommandRequestParser;

            // A new DataHandler is created on every call, so calling this again replaces the
            // previous instance and its callback wiring.
            datahandler_Inst = new DataHandler();
            datahandler_Inst.UpdateGraphView_CallBack = UpdateGraphView1;
            datahandler_Inst.Set_ADPD4x00DataHandlerInst(this.adpd4x00DataHandler_Inst);
        }
        public void XAxisUpdate(bool Status)
        {
            try
            {
                // Both skip flags are held true while the chart is rebuilt, so math-plot resets
                // are not triggered partway through; they are cleared and one reset is run at the
                // end.
                skipResetMathPlotDataParams = true;
                mathOperationViewModel.skipResetMathOperationParams = true;

                if (Status)
                {
                    // True selects a time axis (label "Seconds", XAxisSelection 1); false selects
                    // a sample-count axis (label "Samples", XAxisSelection 0). Without a graph
                    // handler only these fields change.
                    this.X_AxisLabel = "Seconds";
                    this.XAxisSelection = 1;
                    isTimeAxisEnabled = true;
                    if (this.ms_graphhandler != null)
                    {
                        MultiSlotGraphHandler.isTimeAxisEnabled = true;
                        // ClearSlotSelection must run before RestoreSlotSelection, because it
                        // fills the D1_IsChecked…L2_IsChecked snapshot that Restore reads back
                        // once the buffer size and chart controls have been rebuilt.
                        ClearSlotSelection();
                        this.ms_graphhandler.UpdateRollingBufferSize(GraphControlProperties.isSkipSampleEnabled);
                        this.ms_graphhandler.Update_ChartControls();
                        RestoreSlotSelection();
                    }
                }
                else
                {
                    this.X_AxisLabel = "Samples";
                    this.XAxisSelection = 0;
                    isTimeAxisEnabled = false;
                    if (this.ms_graphhandler != null)
                    {
                        MultiSlotGraphHandler.isTimeAxisEnabled = false;
                        ClearSlotSelection();
                        this.ms_graphhandler.UpdateRollingBufferSize(GraphControlProperties.isSkipSampleEnabled);
                        this.ms_graphhandler.Update_ChartControls();
                        RestoreSlotSelection();
                    }
                }
                // The flags are lowered before ResetMathDataPlotParams so that this single reset
                // is not itself skipped.
                skipResetMathPlotDataParams = false;
                mathOperationViewModel.skipResetMathOperationParams = false;
                ResetMathDataPlotParams();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Copies each slot's six checkbox values into the snapshot collections, then drives every
        /// checkbox to false; UpdateSlotList is then called with the cleared list. The snapshot
        /// collections need at least as many entries as lst_SlotSelectionInfo, or the loop throws
        /// and the exception is only logged.
        /// </summary>
        public void ClearSlotSelection()
        {
            try
            {
                // While this flag is true, CheckListSlotSelection stays silent and skips
                // ResetParams even though no slot is checked.
                IsResettingDefaultSlots = true;
                for (int index = 0; index < lst_SlotSelectionInfo.Count; index++)
                {
                    // The snapshot is taken before any checkbox changes, so true, false and null
                    // (indeterminate) are all preserved for RestoreSlotSelection.
                    D1_IsChecked[index] = lst_SlotSelectionInfo[index].D1_IsChecked;
                    S1_IsChecked[index] = lst_SlotSelectionInfo[index].S1_IsChecked;
                    L1_IsChecked[index] = lst_SlotSelectionInfo[index].L1_IsChecked;
                    D2_IsChecked[index] = lst_SlotSelectionInfo[index].D2_IsChecked;
                    S2_IsChecked[index] = lst_SlotSelectionInfo[index].S2_IsChecked;
                    L2_IsChecked[index] = lst_SlotSelectionInfo[index].L2_IsChecked;

                    // A true checkbox is set to null and then to false, so it passes through two
                    // assignments; a null one gets a single false; one already false is left
                    // untouched.
                    if (lst_SlotSelectionInfo[index].D1_IsChecked == true)
                    {
                        lst_SlotSelectionInfo[index].D1_IsChecked = null;
                        lst_SlotSelectionInfo[index].D1_IsChecked = false;
                    }
                    else if (lst_SlotSelectionInfo[index].D1_IsChecked != true && lst_SlotSelectionInfo[index].D1_IsChecked != false)
                    {
                        lst_SlotSelectionInfo[index].D1_IsChecked = false;
                    }

                    if (lst_SlotSelectionInfo[index].S1_IsChecked == true)
                    {
                        lst_SlotSelectionInfo[index].S1_IsChecked = null;
                        lst_SlotSelectionInfo[index].S1_IsChecked = false;
                    }
                    else if (lst_SlotSelectionInfo[index].S1_IsChecked != true && lst_SlotSelectionInfo[index].S1_IsChecked != false)
                    {
                        lst_SlotSelectionInfo[index].S1_IsChecked = false;
                    }

                    if (lst_SlotSelectionInfo[index].L1_IsChecked == true)
                    {
                        lst_SlotSelectionInfo[index].L1_IsChecked = null;
                        lst_SlotSelectionInfo[index].L1_IsChecked = false;
                    }
                    else if (lst_SlotSelectionInfo[index].L1_IsChecked != true && lst_SlotSelectionInfo[index].L1_IsChecked != false)
                    {
                        lst_SlotSelectionInfo[index].L1_IsChecked = false;
                    }

                    if (lst_SlotSelectionInfo[index].D2_IsChecked == true)
                    {
                        lst_SlotSelectionInfo[index].D2_IsChecked = null;
                        lst_SlotSelectionInfo[index].D2_IsChecked = false;
                    }
                    else if (lst_SlotSelectionInfo[index].D2_IsChecked != true && lst_SlotSelectionInfo[index].D2_IsChecked != false)
                    {
                        lst_SlotSelectionInfo[index].D2_IsChecked = false;
                    }

                    if (lst_SlotSelectionInfo[index].S2_IsChecked == true)
                    {
                        lst_SlotSelectionInfo[index].S2_IsChecked = null;
                        lst_SlotSelectionInfo[index].S2_IsChecked = false;
                    }
                    else if (lst_SlotSelectionInfo[index].S2_IsChecked != true && lst_SlotSelectionInfo[index].S2_IsChecked != false)
                    {
                        lst_SlotSelectionInfo[index].S2_IsChecked = false;
                    }

                    if (lst_SlotSelectionInfo[index].L2_IsChecked == true)
                    {
                        lst_SlotSelectionInfo[index].L2_IsChecked = null;
                        lst_SlotSelectionInfo[index].L2_IsChecked = false;
                    }
                    else if (lst_SlotSelectionInfo[index].L2_IsChecked != true && lst_SlotSelectionInfo[index].L2_IsChecked != false)
                    {
                        lst_SlotSelectionInfo[index].L2_IsChecked = false;
                    }
                }
                // Pushes the fully cleared list in one call after the loop, rather than once per
                // slot.
                UpdateSlotList(lst_SlotSelectionInfo);
                IsResettingDefaultSlots = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Reads the snapshot written by ClearSlotSelection and re-applies it: saved true becomes
        /// true, saved null is set to true and then to null, and saved false stays as cleared.
        /// Example: a slot saved as S1 true and S2 null ends with S1 true and S2 null again.
        /// </summary>
        public void RestoreSlotSelection()
        {
            try
            {
                for (int index = 0; index < lst_SlotSelectionInfo.Count; index++)
                {
                    // Only true and null are written back; false needs no write because
                    // ClearSlotSelection already left every checkbox false.
                    if (D1_IsChecked[index] == true)
                    {
                        lst_SlotSelectionInfo[index].D1_IsChecked = true;
                    }
                    else if (D1_IsChecked[index] != true && D1_IsChecked[index] != false)
                    {
                        lst_SlotSelectionInfo[index].D1_IsChecked = true;
                        lst_SlotSelectionInfo[index].D1_IsChecked = null;
                    }

                    if (S1_IsChecked[index] == true)
                    {
                        lst_SlotSelectionInfo[index].S1_IsChecked = true;
                    }
                    else if (S1_IsChecked[index] != true && S1_IsChecked[index] != false)
                    {
                        lst_SlotSelectionInfo[index].S1_IsChecked = true;
                        lst_SlotSelectionInfo[index].S1_IsChecked = null;
                    }

                    if (L1_IsChecked[index] == true)
                    {
                        lst_SlotSelectionInfo[index].L1_IsChecked = true;
                    }
                    else if (L1_IsChecked[index] != true && L1_IsChecked[index] != false)
                    {
                        lst_SlotSelectionInfo[index].L1_IsChecked = true;
                        lst_SlotSelectionInfo[index].L1_IsChecked = null;
                    }

                    if (D2_IsChecked[index] == true)
                    {
                        lst_SlotSelectionInfo[index].D2_IsChecked = true;
                    }
                    else if (D2_IsChecked[index] != true && D2_IsChecked[index] != false)
                    {
                        lst_SlotSelectionInfo[index].D2_IsChecked = true;
                        lst_SlotSelectionInfo[index].D2_IsChecked = null;
                    }

                    if (S2_IsChecked[index] == true)
                    {
                        lst_SlotSelectionInfo[index].S2_IsChecked = true;
                    }
                    else if (S2_IsChecked[index] != true && S2_IsChecked[index] != false)
                    {
                        lst_SlotSelectionInfo[index].S2_IsChecked = true;
                        lst_SlotSelectionInfo[index].S2_IsChecked = null;
                    }

                    if (L2_IsChecked[index] == true)
                    {
                        lst_SlotSelectionInfo[index].L2_IsChecked = true;
                    }
                    else if (L2_IsChecked[index] != true && L2_IsChecked[index] != false)
                    {
                        lst_SlotSelectionInfo[index].L2_IsChecked = true;
                        lst_SlotSelectionInfo[index].L2_IsChecked = null;
                    }
                }
                // The rebuilt chart receives the restored selection here in one update.
                UpdateSlotList(lst_SlotSelectionInfo);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Start-up sequence for the ADPD4x00 view. The order matters: the selection models must
        /// exist before UpdateADPD4x00Settings enables their channels, and default slots are chosen
        /// only after device settings have been read into cl_settings.
        /// </summary>
        public void InitADPD4x00ViewModel()
        {
            int DELAYTIMEMS = 20;

            // For every device type except VSM_L12, slot streams are unsubscribed here and
            // subscribed again at the end, bracketing the whole reinitialisation.
            if (uarttransferclass.e_vsmtype != M2M2UARTTransferClass.VSM_TYPE.VSM_L12)
            {
                uarttransferclass.SubscribeCooligeSlots(M2M2UARTTransferClass.SUBSCRIBEMODE.UNSUBSCRIBE_ADPD_SLOTS);
            }
            InitRegisterUpdate();
            generateM2M2CommandInst = GenerateM2M2Commands.Instance;
            // Both lists are rebuilt from scratch, so any earlier checkbox state is discarded on
            // each call.
            PopulateSlotSelectionModel();
            PopulateSlotSaturationSelectionModel();
            uarttransferclass.Init_CLSettings();
            uarttransferclass.Coolidge_getSlot();
            // A fixed 20 ms pause follows each device request before the next request or settings
            // update.
            System.Threading.Thread.Sleep(DELAYTIMEMS);

            if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_L12)
            {
                uarttransferclass.get_Slot_Power();
            }
            System.Threading.Thread.Sleep(DELAYTIMEMS);
            UpdateADPD4x00Settings();
            // SkipInitialControlAddition stays false only while the default slots below are
            // selected, then becomes true again.
            ms_graphhandler.InitializeSubscribeCount();
            MultiSlotGraphHandler.SkipInitialControlAddition = false;

            // Index 5 is the sixth slot, named "Slot F" by PopulateSlotSelectionModel; its
            // activity alone decides the VSM_L12 test-mode branch. If that branch is taken but
            // TEST_MODE is neither mode below, no slot is selected.
            int startIndex = 5;
            if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_L12 && uarttransferclass.cl_settings.active_slot[startIndex])
            {
                // In TESTCASE mode only channel 1 (S1) of slot index 5 is selected, and the
                // active-slot map marks COOLIDGE_SLOT 6.
                if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.TESTCASE)
                {
                    ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[startIndex].S1_Slot_ID, true);
                    // The active-slot map is keyed one-based: list index 5 becomes COOLIDGE_SLOT
                    // 6, and the value 1 marks the slot as active.
                    uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)(startIndex + 1)] = 1;
                    lst_SlotSelectionInfo[startIndex].S1_IsChecked = true;
                }
                else if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.LOGGTESTER)
                {
                    // In LOGGTESTER mode a test-case dcfg is loaded first, then a JSON file
                    // describes which slots to select.
                    string ADPDTestcaseConfig_file = @"TestCase\testcase1_slotABC.dcfg";
                    m_highlevelParams.load_dcfg(autoModeTest: true, disableMessage: false, ADPDTestcaseConfig_file);
                    // The JSON is read from ADPDTestcaseConfigPath, not from the dcfg path given
                    // above.
                    using var reader = new StreamReader(ADPDTestcaseConfigPath);
                    var json = reader.ReadToEnd();
                    testcase_jsoninfo = JsonConvert.DeserializeObject<SolreRelTestCases>(json);
                    // Only the first test case in the file is used; an empty list makes ElementAt
                    // throw, and this method has no catch.
                    var testcase_info = testcase_jsoninfo.RENNEZO_Testcases.ElementAt(0);
                    foreach (var slotinfo in testcase_info.SlotInfo)
                    {
                        ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotinfo.index].S1_Slot_ID, true);
                        uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)(slotinfo.index + 1)] = 1;
                        lst_SlotSelectionInfo[slotinfo.index].S1_IsChecked = true;
                        // Channel 2 is checked only when the entry says it is available; channel 1
                        // is always checked for each listed slot.
                        if (slotinfo.isCh2Available)
                        {
                            lst_SlotSelectionInfo[slotinfo.index].S2_IsChecked = true;
                        }
                    }
                }
            }
            else
            {
                // Default path: S1 of the first slot is selected and COOLIDGE_SLOT 1 is marked
                // active.
                ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[0].S1_Slot_ID, true);
                uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)1] = 1;
                lst_SlotSelectionInfo[0].S1_IsChecked = true;
            }
            // The loaded configuration's file name is shown next, and the slot list is pushed once
            // with the default selection.
            MultiSlotGraphHandler.SkipInitialControlAddition = true;
            m_highlevelParams.LBL_LOADEDDCFG = uarttransferclass.cfg_file;
            UpdateSlotList(lst_SlotSelectionInfo);
            IsResettingDefaultSlots = false;
            // Slot streams are resubscribed only after the defaults are in place, matching the
            // unsubscribe at the start.
            if (uarttransferclass.e_vsmtype != M2M2UARTTransferClass.VSM_TYPE.VSM_L12)
            {
                uarttransferclass.SubscribeCooligeSlots(M2M2UARTTransferClass.SUBSCRIBEMODE.SUBSCRIBE_ADPD_SLOTS);
            }
            uarttransferclass.is_Math = false;
            mathOperationViewModel.ResetMathOperation();
            ResetMathDataPlotParams();
            m_driverclass.m_currentview = DriverClass.CurrentView.ADPD4x00;
        }

        /// <summary>
        /// Returns false without changing anything when the slot is not active in cl_settings.
        /// Otherwise it returns true, even if no graph handler exists and nothing was updated.
        /// slotIndex is zero-based and must be inside active_slot and lst_SlotSelectionInfo.
        /// </summary>
        public bool SetSlotSelection(int slotIndex, bool channel1Status, bool channel2Status)
        {
            if (uarttransferclass.cl_settings.active_slot[slotIndex])
            {

                if (ms_graphhandler != null)
                {
                    ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].S1_Slot_ID, channel1Status);
                    // The map value follows channel 1 only: Convert.ToInt32 turns true into 1 and
                    // false into 0.
                    uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)(slotIndex + 1)] = Convert.ToInt32(channel1Status);
                    lst_SlotSelectionInfo[slotIndex].S1_IsChecked = channel1Status;

                    // Channel 2 reaches the graph handler only when the slot's channel count
                    // equals Channel2_ID; its checkbox S2_IsChecked is not changed here.
                    if (uarttransferclass.cl_settings.channel_num[slotIndex] == uarttransferclass.Channel2_ID)
                    {
                        ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].S2_Slot_ID, channel2Status);
                    }
                }
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Targets ADPD device A, loads the configuration, and then runs clock calibration with a
        /// wait chosen by chip: 6 for CHIP400x, otherwise 2.
        /// </summary>
        public void LoadConfiguration()
        {
            try
            {
                int wait_time = 6;
                m2m2_class.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEV_A;
                if (m_driverclass.chipid == uarttransferclass.CHIP400x)
                {
                    wait_time = 6;
                }
                else
                {
                    wait_time = 2;
                }
                uarttransferclass.Load_configuration();
                // A 50 ms pause separates loading the configuration from the start of clock
                // calibration.
                Thread.Sleep(50);
                uarttransferclass.Clock_calibration_Watch(wait_time);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in LoadConfiguration : " + ex.Message);
            }
        }

        /// <summary>
        /// Loads testcase1_slotABC.dcfg from the cfg\TestCase folder under the application base
        /// directory. Returns true only when the file's first line is not tagged for PPG or ADXL,
        /// the file passes IsValidFile, and LoadDevCfg succeeds. Any exception is logged and the
        /// current ret is returned.
        /// </summary>
        public bool OnLoadDCFG(int testcase = 0)
        {
            bool ret = false;
            string FileName = "testcase1_slotABC.dcfg";
            try
            {
                Console.WriteLine("Dcfg File : " + FileName);
                // The path is built by plain string concatenation, so BaseDirectory must already
                // end with a separator.
                var filepath = AppContext.BaseDirectory + @"cfg\TestCase\" + FileName;
                var extension = Path.GetExtension(filepath);
                if (extension.ToLower() == ".dcfg")
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    using (StreamReader file = new StreamReader(filepath))
                    {
                        string ln;
                        // Only the first line is read to decide the file's type: "#PPG" or "#ADXL"
                        // rejects it, and any other first line (including "#ADPD") lets loading
                        // continue.
                        if ((ln = file.ReadLine()) != null)
                        {
                            if (ln.Contains("#ADPD"))
                            {
                                Console.WriteLine("##########################");

                            }
                            else if (ln.Contains("#PPG") || ln.Contains("#ADXL"))
                            {
                                ret = false;
                                return ret;
                            }
                            else
                            {
                                Console.WriteLine("##########################");
                            }
                        }
                    }
                    // Validation runs on the whole file after the header check.
                    if (!m_cfgsupport.IsValidFile(filepath))
                    {
                        ret = false;
                        return ret;
                    }
                    if (m_cfgsupport.LoadDevCfg(filepath) == true)
                    {
                        m_cfgsupport.ApplyDevCfg(m_rc, M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION);
                        // ret becomes true before the register view is refreshed, so an exception
                        // thrown by the later steps still returns true.
                        ret = true;

                        m_rc.UpdateRegisterView("All", true);
                        uarttransferclass.cfg_file = FileName;
                        m_highlevelParams.LBL_LOADEDDCFG = uarttransferclass.cfg_file;
                    }
                    else
                    {
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                        ret = false;
                    }
                    Mouse.OverrideCursor = null;
                }
                else
                {
                    ret = false;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// UpdateSlotSelectionControl must run before EnDisSlotSelectionChannels, because it
        /// rebuilds lst_SlotInfo, which the second call reads.
        /// </summary>
        public void UpdateADPD4x00Settings()
        {
            UpdateSlotSelectionControl();
            EnDisSlotSelectionChannels();
            UpdateDecimationValues();
            dataPatternInst.UpdateDataPatternSettings();
        }

        #endregion External_Interface_Methods
        /// <summary>
        /// For each of the 12 slots, copies the decimation factor to the transfer class and stores
        /// SAMPLING_FREQ / factor as the slot's graph sample rate. Integer division truncates: 100
        /// / 3 gives 33. A zero factor throws; the exception is logged and the remaining slots are
        /// skipped.
        /// </summary>
        private void UpdateDecimationValues()
        {
            try
            {
                // Clearing first keeps Add from throwing on keys already present from an earlier
                // call.
                ms_graphhandler.dict_slotx_SampleRate.Clear();
                for (int i = 0; i < 12; i++)
                {
                    uarttransferclass.decimationADPDCL[i] = m_highlevelParams.lst_highlevelParams[i].DECIMATIONFACTOR_X;
                    int sampleRate = m_highlevelParams.SAMPLING_FREQ / m_highlevelParams.lst_highlevelParams[i].DECIMATIONFACTOR_X;
                    ms_graphhandler.dict_slotx_SampleRate.Add((SLOTX)i, sampleRate);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Replaces lst_SlotInfo with 12 entries, each taking slot-active and channel-2 flags from
        /// the high-level parameters at the same index.
        /// </summary>
        private void UpdateSlotSelectionControl()
        {
            this.lst_SlotInfo = new List<SlotXInfo>();
            for (int i = 0; i < 12; i++)
            {
                lst_SlotInfo.Add(new SlotXInfo { IsSlotActive = m_highlevelParams.lst_highlevelParams[i].SLOTCONTROL_X, IsCH2Enabled = m_highlevelParams.lst_highlevelParams[i].CHANNEL2CONTROL_X });
            }

        }
        /// <summary>
        /// Creates the 12 selection rows with every checkbox unchecked and both channels enabled;
        /// EnDisSlotSelectionChannels later disables channels for inactive slots.
        /// </summary>
        private void PopulateSlotSelectionModel()
        {
            char SLOT_A = 'A';

            try
            {
                lst_SlotSelectionInfo = new List<SlotSelectionModel>();
                // Letters run from 'A' to 'L' because the loop stops at 'A' + 12. Example: the
                // third pass uses 'C', giving "Slot C" and IDs such as "SlotC_S1" and "SlotC_L2".
                for (char SLOT_X = SLOT_A; SLOT_X < SLOT_A + 12; SLOT_X++)
                {
                    lst_SlotSelectionInfo.Add(new SlotSelectionModel
                    {
                        SlotName = "Slot " + SLOT_X,
                        D1_Slot_ID = "Slot" + SLOT_X + "_D1",
                        S1_Slot_ID = "Slot" + SLOT_X + "_S1",
                        L1_Slot_ID = "Slot" + SLOT_X + "_L1",
                        D2_Slot_ID = "Slot" + SLOT_X + "_D2",
                        S2_Slot_ID = "Slot" + SLOT_X + "_S2",
                        L2_Slot_ID = "Slot" + SLOT_X + "_L2",
                        D1_IsChecked = false,
                        S1_IsChecked = false,
                        L1_IsChecked = false,
                        D2_IsChecked = false,
                        S2_IsChecked = false,
                        L2_IsChecked = false,
                        CH1_IsEnabled = true,
                        CH2_IsEnabled = true,
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PopulateSlotSelectionModel API = " + ex);
            }
        }
        /// <summary>
        /// Creates 12 saturation rows named "Slot A" to "Slot L", each unchecked and disabled until
        /// ChangeEnDisSlotSaturationSelection enables them.
        /// </summary>
        private void PopulateSlotSaturationSelectionModel()
        {
            char SLOT_A = 'A';
            try
            {
                lst_SlotSaturationSelectionInfo = new List<SlotSaturationSelectionModel>();
                for (char SLOT_X = SLOT_A; SLOT_X < SLOT_A + 12; SLOT_X++)
                {
                    lst_SlotSaturationSelectionInfo.Add(new SlotSaturationSelectionModel
                    {
                        SlotName = "Slot " + SLOT_X,
                        IsSlotSaturationChecked = false,
                        IsSlotSaturationEnabled = false,
                    });
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PopulateSlotSaturationSelectionModel API = " + ex);
            }
        }
        public void CheckListSlotSaturationSelection()
        {
        }

        /// <summary>
        /// The saturation button is shown only for VSM_L12 devices and collapsed for all others.
        /// </summary>
        public void updateSaturationBtnVisibility()
        {
            if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_L12)
            {
                this.IsSaturationBtn_Visible = Visibility.Visible;
            }
            else
            {
                this.IsSaturationBtn_Visible = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Sets the enabled state (not the checked state) of every saturation row; a null value
        /// leaves all rows unchanged.
        /// </summary>
        public void ChangeEnDisSlotSaturationSelection(bool? isChecked)
        {
            try
            {
                for (int index = 0; index < lst_SlotSaturationSelectionInfo.Count; index++)
                {
                    if (isChecked == true)
                    {
                        lst_SlotSaturationSelectionInfo[index].IsSlotSaturationEnabled = true;
                    }
                    else if (isChecked == false)
                    {
                        lst_SlotSaturationSelectionInfo[index].IsSlotSaturationEnabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ChangeEnDisSlotSaturationSelection API = " + ex);
            }
        }
        /// <summary>
        /// Returns true as soon as any checkbox of any slot is not false, so null (indeterminate)
        /// counts as selected. When nothing is selected and no reset is in progress, it shows a
        /// message and calls ResetParams before returning false.
        /// </summary>
        public bool CheckListSlotSelection()
        {
            bool graphStatus = false;
            for (int i = 0; i < lst_SlotSelectionInfo.Count; i++)
            {
                // Within a slot the order of checks does not change the result; the first
                // non-false box ends the search.
                if (lst_SlotSelectionInfo[i].D1_IsChecked != false)
                {
                    graphStatus = true;
                    break;
                }
                if (lst_SlotSelectionInfo[i].D2_IsChecked != false)
                {
                    graphStatus = true;
                    break;
                }
                if (lst_SlotSelectionInfo[i].S1_IsChecked != false)
                {
                    graphStatus = true;
                    break;
                }
                if (lst_SlotSelectionInfo[i].S2_IsChecked != false)
                {
                    graphStatus = true;
                    break;
                }
                if (lst_SlotSelectionInfo[i].L1_IsChecked != false)
                {
                    graphStatus = true;
                    break;
                }
                if (lst_SlotSelectionInfo[i].L2_IsChecked != false)
                {
                    graphStatus = true;
                    break;
                }
            }
            // During ClearSlotSelection the flag is true, so the temporary all-unchecked state
            // does not show the message or reset parameters.
            if (graphStatus == false && !IsResettingDefaultSlots)
            {
                var message = $"Select any Slot to display Graph Signal ";
                DisplayMessage(message, null, SnackBarShowTime);
                ResetParams();
            }
            return graphStatus;
        }

        /// <summary>
        /// Returns false, after showing a message, when any slot marked active in
        /// dict_MS_activeSlots has a signal size of zero; otherwise true.
        /// </summary>
        public bool CheckSelectedSlotSignalSize()
        {
            bool ret = true;
            for (int slotIndex = 1; slotIndex <= this.slotCount; slotIndex++)
            {
                // Keys are one-based and signal_size is zero-based: slotIndex 3 checks
                // COOLIDGE_SLOT 3 against signal_size[2].
                if (uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)slotIndex] > 0 && (uarttransferclass.cl_settings.signal_size[slotIndex - 1] == 0))
                {
                    ret = false;
                    break;
                }
            }
            if (!ret)
            {
                string message = "Please set the proper signal size in selected slots";
                // Dispatcher.Invoke runs the message on the UI thread and waits for it, so the
                // check can be called from other threads.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    DisplayMessage(message, null, SnackBarShowTime);
                });
                return false;
            }
            else
                return ret;
        }

        /// <summary>
        /// For each of the 12 slots, disables both channel checkboxes when the slot is inactive;
        /// otherwise enables channel 1 and enables channel 2 only if it is turned on in
        /// lst_SlotInfo. Both lists must hold at least 12 entries, or the exception is logged
        /// partway through.
        /// </summary>
        private void EnDisSlotSelectionChannels()
        {
            try
            {
                for (int index = 0; index < 12; index++)
                {
                    if (!lst_SlotInfo[index].IsSlotActive)
                    {
                        lst_SlotSelectionInfo[index].CH1_IsEnabled = false;
                        lst_SlotSelectionInfo[index].CH2_IsEnabled = false;
                    }
                    else
                    {
                        lst_SlotSelectionInfo[index].CH1_IsEnabled = true;
                        if (!lst_SlotInfo[index].IsCH2Enabled)
                        {
                            lst_SlotSelectionInfo[index].CH2_IsEnabled = false;
                        }
                        else
                        {
                            lst_SlotSelectionInfo[index].CH2_IsEnabled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
