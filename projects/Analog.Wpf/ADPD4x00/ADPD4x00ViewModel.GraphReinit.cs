/*
 * Rebuilds the multi-slot graph selection after device settings change, and handles the view
 * model's stream responses, DCB checks and register setup. UpdateMSGraphSelection deselects series
 * for inactive slots and for channel-2 series where the slot's channel number is not Channel2_ID.
 * When a decimation, sample-rate, channel-2 or UDP change is pending, it also clears every slot
 * selection, resets the graph handler and, if enabled, calls reinit to pick one default series.
 * reinit applies that default from either a queued or a direct dispatcher call, using
 * reinit_success so the second path skips it. IsResettingDefaultSlots and the static
 * MultiSlotGraphHandler.SkipInitialControlAddition are shared with the rest of the class.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using ADPD4x00.Model;
using ADPD4x00.Util;
using DataHandler;
using System;
using System.Collections.Generic;
using System.Linq;
using MVVM_Framework;
using System.Threading.Tasks;
using LiveCharts.Wpf;
using Highlevel;
using DataHandler.Util;
using LiveCharts;
using System.Windows;
using static ADPD4x00.Util.ADPD4x00Constants;
using System.Configuration;
using System.Windows.Input;

namespace ADPD4x00
{
    /// <summary>
    /// ADPD4x00ViewModel class is the main interface between view and model
    /// </summary>
    public partial class ADPD4x00ViewModel : BaseViewModel
    {
        /// <summary>
        /// Exceptions from any step, including the awaited reinit, are caught and logged below,
        /// since an async void method gives its caller no task to observe them on.
        /// </summary>
        public async void UpdateMSGraphSelection()
        {
            try
            {
                // IsResettingDefaultSlots stays true for the whole rebuild and is cleared near the
                // end; an exception skips that reset.
                IsResettingDefaultSlots = true;
                // Cleared so that reinit, if called later in this pass, applies the default
                // selection again.
                reinit_success = false;
                // The fixed bound of 12 assumes active_slot, channel_num and lst_SlotSelectionInfo
                // each hold at least 12 entries.
                for (int slotIndex = 0; slotIndex < 12; slotIndex++)
                {
                    // An inactive slot has all six of its series deselected, whatever their
                    // current check state.
                    if (!uarttransferclass.cl_settings.active_slot[slotIndex])
                    {
                        ////Channel 1
                        ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].D1_Slot_ID, false, false);
                        ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].S1_Slot_ID, false, false);
                        ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].L1_Slot_ID, false, false);

                        ////Channel 2
                        ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].D2_Slot_ID, false, false);
                        ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].S2_Slot_ID, false, false);
                        ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].L2_Slot_ID, false, false);
                    }
                    else
                    {
                        ////Channel 2
                        if (uarttransferclass.cl_settings.channel_num[slotIndex] != uarttransferclass.Channel2_ID)
                        {
                            // For an active slot whose channel number is not Channel2_ID, only
                            // channel-2 series that are checked (true) or indeterminate (null) are
                            // deselected; already cleared ones are left alone.
                            if (lst_SlotSelectionInfo[(int)slotIndex].D2_IsChecked != false)
                                ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].D2_Slot_ID, false, true);
                            if (lst_SlotSelectionInfo[(int)slotIndex].S2_IsChecked != false)
                                ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].S2_Slot_ID, false, true);
                            if (lst_SlotSelectionInfo[(int)slotIndex].L2_IsChecked != false)
                                ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].L2_Slot_ID, false, true);
                        }
                    }
                }
                // The full rebuild runs only when at least one change is pending; otherwise the
                // method only resets the flag and the math plot parameters.
                if (m_highlevelParams.Dec_ControlList.Any() || m_highlevelParams.isSampleFreqUpdated || m_highlevelParams.isChannel2CheckedChanged || isUDPCtrlCall)
                {
                    ResetParams();
                    // Each of the six series per slot follows one rule: true is cleared through
                    // null to false, null goes straight to false, and false is left untouched.
                    for (int slotIndex = 0; slotIndex < 12; slotIndex++)
                    {
                        if (lst_SlotSelectionInfo[slotIndex].D1_IsChecked == true)
                        {
                            // Setting null before false makes the property, and then the graph
                            // handler, see an indeterminate step and then the cleared state, not
                            // one direct change.
                            lst_SlotSelectionInfo[slotIndex].D1_IsChecked = null;
                            lst_SlotSelectionInfo[slotIndex].D1_IsChecked = false;
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].D1_Slot_ID, null, false);
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].D1_Slot_ID, false, false);

                        }
                        else if (lst_SlotSelectionInfo[slotIndex].D1_IsChecked == null)
                        {
                            //If the channel settings are faulty the slot should be set to false, set it without invoking any register write callbacks
                            lst_SlotSelectionInfo[slotIndex].D1_IsChecked = false;
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].D1_Slot_ID, false, false);
                        }

                        // Same clearing rule as D1, applied to S1.
                        if (lst_SlotSelectionInfo[slotIndex].S1_IsChecked == true)
                        {
                            lst_SlotSelectionInfo[slotIndex].S1_IsChecked = null;
                            lst_SlotSelectionInfo[slotIndex].S1_IsChecked = false;
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].S1_Slot_ID, null, false);
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].S1_Slot_ID, false, false);
                        }
                        else if (lst_SlotSelectionInfo[slotIndex].S1_IsChecked == null)
                        {
                            //If the channel settings are faulty the slot should be set to false, set it without invoking any register write callbacks
                            lst_SlotSelectionInfo[slotIndex].S1_IsChecked = false;
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].S1_Slot_ID, false, false);
                        }

                        // Same clearing rule, applied to L1.
                        if (lst_SlotSelectionInfo[slotIndex].L1_IsChecked == true)
                        {
                            lst_SlotSelectionInfo[slotIndex].L1_IsChecked = null;
                            lst_SlotSelectionInfo[slotIndex].L1_IsChecked = false;
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].L1_Slot_ID, null, false);
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].L1_Slot_ID, false, false);
                        }
                        else if (lst_SlotSelectionInfo[slotIndex].L1_IsChecked == null)
                        {
                            //If the channel settings are faulty the slot should be set to false, set it without invoking any register write callbacks
                            lst_SlotSelectionInfo[slotIndex].L1_IsChecked = false;
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].L1_Slot_ID, false, false);
                        }

                        // Same clearing rule for the channel-2 series D2, S2 and L2 below.
                        if (lst_SlotSelectionInfo[slotIndex].D2_IsChecked == true)
                        {
                            lst_SlotSelectionInfo[slotIndex].D2_IsChecked = null;
                            lst_SlotSelectionInfo[slotIndex].D2_IsChecked = false;
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].D2_Slot_ID, null, false);
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].D2_Slot_ID, false, false);


                        }
                        else if (lst_SlotSelectionInfo[slotIndex].D2_IsChecked == null)
                        {
                            //If the channel settings are faulty the slot should be set to false, set it without invoking any register write callbacks
                            lst_SlotSelectionInfo[slotIndex].D2_IsChecked = false;
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].D2_Slot_ID, false, false);
                        }

                        if (lst_SlotSelectionInfo[slotIndex].S2_IsChecked == true)
                        {
                            lst_SlotSelectionInfo[slotIndex].S2_IsChecked = null;
                            lst_SlotSelectionInfo[slotIndex].S2_IsChecked = false;
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].S2_Slot_ID, null, false);
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].S2_Slot_ID, false, false);

                        }
                        else if (lst_SlotSelectionInfo[slotIndex].S2_IsChecked == null)
                        {
                            //If the channel settings are faulty the slot should be set to false, set it without invoking any register write callbacks
                            lst_SlotSelectionInfo[slotIndex].S2_IsChecked = false;
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].S2_Slot_ID, false, false);
                        }

                        if (lst_SlotSelectionInfo[slotIndex].L2_IsChecked == true)
                        {
                            lst_SlotSelectionInfo[slotIndex].L2_IsChecked = null;
                            lst_SlotSelectionInfo[slotIndex].L2_IsChecked = false;
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].L2_Slot_ID, null, false);
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].L2_Slot_ID, false, false);
                        }
                        else if (lst_SlotSelectionInfo[slotIndex].L2_IsChecked == null)
                        {
                            //If the channel settings are faulty the slot should be set to false, set it without invoking any register write callbacks
                            lst_SlotSelectionInfo[slotIndex].L2_IsChecked = false;
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[slotIndex].L2_Slot_ID, false, false);
                        }

                    }

                    // Subscribe counts are reset only after every series is cleared, so they start
                    // from a state where nothing is selected.
                    ms_graphhandler.InitializeSubscribeCount();
                    UpdateSlotList(lst_SlotSelectionInfo);
                    // Clearing the pending-change flags stops the next call from rebuilding again
                    // unless a new change is recorded.
                    m_highlevelParams.Dec_ControlList.Clear();
                    m_highlevelParams.isSampleFreqUpdated = false;
                    m_highlevelParams.isChannel2CheckedChanged = false;
                    // Chart controls are rebuilt from the now-empty selection before any default
                    // series is added back.
                    ms_graphhandler.Init_ChartControls();
                    // Without isSetDefaultSlotEnabled, the graph is left with no series selected.
                    if (isSetDefaultSlotEnabled)
                    {
                        await reinit();
                        // Blocks the current thread for 100 ms after reinit's await finishes.
                        System.Threading.Thread.Sleep(100);
                    }
                    Console.WriteLine("Reinit done");
                }
                IsResettingDefaultSlots = false;
                // Runs on every call, whether or not the rebuild branch ran.
                ResetMathDataPlotParams();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateMSGraphSelection API = " + ex);
            }
        }

        /// <summary>
        /// Rebuilds the slot model and settings, empties each graph control's data, then selects
        /// one default S1 series. It has two paths: a ContextIdle BeginInvoke, and a direct
        /// Dispatcher.Invoke used if the queued action has not yet set reinit_success. Task.Run
        /// completes once BeginInvoke has queued the action, not when it has run, so the direct
        /// path can run first; the queued action then finds the flag set and only sets and clears
        /// the wait cursor.
        /// </summary>
        private async Task reinit()
        {
            try
            {
                // Model, settings, subscribe counts and the optional view callback are refreshed
                // before any series is selected, so the default is chosen against current slot
                // data.
                PopulateSlotSelectionModel();
                UpdateADPD4x00Settings();
                ms_graphhandler.InitializeSubscribeCount();
                initSlotSelectionViewCallback?.Invoke();

                // SkipInitialControlAddition is false while the default series is selected in
                // either path and is set back to true right after.
                MultiSlotGraphHandler.SkipInitialControlAddition = false;

                // Zero-based index of the sixth slot; the COOLIDGE_SLOT key is this plus one, so
                // index 5 maps to key 6 and index 0 to key 1.
                int watchSlotIndex = 5;

                // Collected data and all four slot lists of every graph control are emptied so no
                // series from the previous configuration remains.
                for (int i = 0; i < ms_graphhandler.lst_graphcontrolProp.Count; i++)
                {
                    ms_graphhandler.lst_graphcontrolProp[i].dict_DataCollection.Clear();
                    ms_graphhandler.lst_graphcontrolProp[i].slotList.Clear();

                    ms_graphhandler.lst_graphcontrolProp[i].x1_slots_S1.Clear();
                    ms_graphhandler.lst_graphcontrolProp[i].x1_slots_S2.Clear();
                    ms_graphhandler.lst_graphcontrolProp[i].x2_slots_S1.Clear();
                    ms_graphhandler.lst_graphcontrolProp[i].x2_slots_S2.Clear();



                }
               
                await Task.Run(() =>
                {
                   
                    // ContextIdle makes the dispatcher run this action only after higher-priority
                    // work such as layout and input has been processed.
                    Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, new Action(() =>
                    {

                        try
                        {

                            Mouse.OverrideCursor = Cursors.Wait;

                            // The flag is set before the selection, so the direct path below sees
                            // it and does nothing if this action ran first.
                            if (!reinit_success)
                            {
                                reinit_success = true;

                                // The watch default (slot index 5) is used only for a USB_COOLIDGE
                                // device with that slot active; every other case falls back to S1
                                // of slot index 0, whether or not that slot is active.
                                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.USB_COOLIDGE && uarttransferclass.cl_settings.active_slot[watchSlotIndex])
                                {
                                    //Setting default slot6 for watch
                                    ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[watchSlotIndex].S1_Slot_ID, true, false);
                                    // Marks the chosen slot as active in the shared map with a
                                    // one-based key; here 5 + 1 = 6.
                                    uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)(watchSlotIndex + 1)] = 1;
                                    MultiSlotGraphHandler.SkipInitialControlAddition = true;
                                    lst_SlotSelectionInfo[watchSlotIndex].S1_IsChecked = true;
                                }
                                else
                                {
                                    //Setting default slot1 for spo2
                                    ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[0].S1_Slot_ID, true, false);
                                    uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)1] = 1;
                                    MultiSlotGraphHandler.SkipInitialControlAddition = true;
                                    lst_SlotSelectionInfo[0].S1_IsChecked = true;
                                    
                                }
                                Console.WriteLine("Reinit BeginInvoke done");
                               
                            }
                           

                            // Cleared inside the try block, so an exception in the selection
                            // leaves the wait cursor set.
                            Mouse.OverrideCursor = null;

                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Reinit : " + e.Message);
                        }



                    }));


                });

                // Reached as soon as the action is queued; if it has not run yet, the same default
                // selection is applied synchronously on the UI thread.
                if(!reinit_success)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {

                        reinit_success = true;

                        if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.USB_COOLIDGE && uarttransferclass.cl_settings.active_slot[watchSlotIndex])
                        {
                            //Setting default slot6 for watch
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[watchSlotIndex].S1_Slot_ID, true, false);
                            uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)(watchSlotIndex + 1)] = 1;
                            MultiSlotGraphHandler.SkipInitialControlAddition = true;
                            lst_SlotSelectionInfo[watchSlotIndex].S1_IsChecked = true;
                        }
                        else
                        {
                            //Setting default slot1 for spo2
                            ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[0].S1_Slot_ID, true, false);
                            uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)1] = 1;
                            MultiSlotGraphHandler.SkipInitialControlAddition = true;
                            lst_SlotSelectionInfo[0].S1_IsChecked = true;
                        }
                        Console.WriteLine("Reinit Invoke Done");

                    }));

                }

                Console.WriteLine("Reinit Await Exit");


            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Reinit : " + ex.Message);
            }

        }

        /// <summary>
        /// Applies the default selection in one synchronous dispatcher call from a background task.
        /// Unlike reinit, it does not clear graph control data and does not use reinit_success.
        /// Callers get no task and cannot wait for it to finish.
        /// </summary>
        private void reinit1()
        {
            Task.Run(() =>
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    PopulateSlotSelectionModel();
                    UpdateADPD4x00Settings();
                    ms_graphhandler.InitializeSubscribeCount();
                    initSlotSelectionViewCallback?.Invoke();

                    // Same slot index 5, mapped to key 6, as in reinit.
                    int watchSlotIndex = 5;

                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.USB_COOLIDGE && uarttransferclass.cl_settings.active_slot[watchSlotIndex])
                    {
                        MultiSlotGraphHandler.SkipInitialControlAddition = false;
                        //Setting default slot6 for watch
                        ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[watchSlotIndex].S1_Slot_ID, true, false);
                        uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)(watchSlotIndex + 1)] = 1;
                        MultiSlotGraphHandler.SkipInitialControlAddition = true;
                        lst_SlotSelectionInfo[watchSlotIndex].S1_IsChecked = true;
                    }
                    else
                    {
                        MultiSlotGraphHandler.SkipInitialControlAddition = false;
                        //Setting default slot1 for spo2
                        ms_graphhandler.SloSelectionChanged(lst_SlotSelectionInfo[0].S1_Slot_ID, true, false);
                        uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)1] = 1;
                        MultiSlotGraphHandler.SkipInitialControlAddition = true;
                        lst_SlotSelectionInfo[0].S1_IsChecked = true;
                    }


                    Mouse.OverrideCursor = null;
                }));
            });
        }

        /// <summary>
        /// Runs synchronously despite async, since nothing is awaited; it only marks COOLIDGE_SLOT
        /// key 1 as active and does not change any graph or checkbox state.
        /// </summary>
        public async void SetDefaultMSGraph()
        {
            try
            {
                uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)1] = 1;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void RemoveGraphControlOnSampleRateChange()
        {
            
        }

        /// <summary>
        /// For each slot index in SampleRateChangedSlotCollection that is active, toggles
        /// S1_IsChecked away and back. The final value is the same as before, but the property sees
        /// two changes. Slots whose S1 is false are left as is.
        /// </summary>
        private void ReinitSelectedGraphControl(string sender_id, bool? isChecked)
        {
            // Each SLOTX value is cast straight to a zero-based index into active_slot and
            // lst_SlotSelectionInfo.
            foreach (SLOTX index in SampleRateChangedSlotCollection)
            {
                int slot_idx = (int)index;
                if (uarttransferclass.cl_settings.active_slot[slot_idx])
                {
                    // True becomes false and then true again, so whatever the setter does on
                    // deselect runs before it reselects.
                    if (lst_SlotSelectionInfo[slot_idx].S1_IsChecked == true)
                    {
                        lst_SlotSelectionInfo[slot_idx].S1_IsChecked = false;
                        lst_SlotSelectionInfo[slot_idx].S1_IsChecked = true;
                    }
                    else if (lst_SlotSelectionInfo[slot_idx].S1_IsChecked == null)
                    {
                        // Null passes through false and back to null, so it ends indeterminate.
                        lst_SlotSelectionInfo[slot_idx].S1_IsChecked = false;
                        lst_SlotSelectionInfo[slot_idx].S1_IsChecked = null;
                    }
                }
            }
        }

        /// <summary>
        /// Deselects one series by id through the graph handler. Null goes straight to false; true
        /// first goes through null and then to false. False causes no calls.
        /// </summary>
        private void ReinitSelectedGraphControl1(string sender_id, bool? isChecked)
        {
            if (isChecked != false)
            {
                if (isChecked == null)
                {
                    ms_graphhandler.SloSelectionChanged(sender_id, false, true);
                    isChecked = false;
                }
                else if (isChecked == true)
                {
                    ms_graphhandler.SloSelectionChanged(sender_id, null, true);
                    ms_graphhandler.SloSelectionChanged(sender_id, false, true);
                    isChecked = false;
                }
            }

        }


        /// <summary>
        /// Disabling turns off both channel controls only for slots where all six series are
        /// exactly false, so a slot with any checked or null series stays usable. Enabling turns on
        /// CH1 for every active slot, and CH2 only where IsCH2Enabled is set; inactive slots are
        /// not touched. The X-axis scale flag follows the same switch, except when the list is
        /// null, in which case nothing changes.
        /// </summary>
        private void EnDis_SlotSelectionCtrls(bool isEnableCtrls)
        {
            if (lst_SlotSelectionInfo != null)
            {
                if (isEnableCtrls == false)
                {
                    for (int i = 0; i < lst_SlotSelectionInfo.Count; i++)
                    {
                        if (lst_SlotSelectionInfo[i].D1_IsChecked == false && lst_SlotSelectionInfo[i].S1_IsChecked == false && lst_SlotSelectionInfo[i].L1_IsChecked == false &&
                            lst_SlotSelectionInfo[i].D2_IsChecked == false && lst_SlotSelectionInfo[i].S2_IsChecked == false && lst_SlotSelectionInfo[i].L2_IsChecked == false)
                        {
                            lst_SlotSelectionInfo[i].CH1_IsEnabled = false;
                            lst_SlotSelectionInfo[i].CH2_IsEnabled = false;
                        }
                    }
                    XAxisScaleEnabled = false;
                }
                else if (isEnableCtrls == true)
                {
                    for (int i = 0; i < lst_SlotSelectionInfo.Count; i++)
                    {
                        // lst_SlotInfo is read with the same index as lst_SlotSelectionInfo, so it
                        // must have at least as many entries.
                        if (lst_SlotInfo[i].IsSlotActive)
                        {
                            lst_SlotSelectionInfo[i].CH1_IsEnabled = true;

                            if (lst_SlotInfo[i].IsCH2Enabled)
                            {
                                lst_SlotSelectionInfo[i].CH2_IsEnabled = true;
                            }
                        }
                    }
                    XAxisScaleEnabled = true;
                }
            }
        }

        /// <summary>
        /// The first call loads the XML register data, sets the application type, chooses the
        /// register view size and refreshes the register view. Every call then pushes device
        /// registers through m_highlevelParams.
        /// </summary>
        public void InitRegisterUpdate()
        {
            if (uarttransferclass.is_xmlinitialized == false)
            {
                // is_xmlinitialized is set only when loading succeeds, so a failed load is tried
                // again on the next call. The rest of the block still runs after a failure.
                if (initXMLRegData() == false)
                {
                }
                else
                    uarttransferclass.is_xmlinitialized = true;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4x00;
                // Size choice: BLE uses bleSize; a wired USB_COOLIDGE uses usbSize; any other case
                // uses a fixed 50.
                if (uarttransferclass.is_BLE_connected)
                    m_rc.nSize = m_rc.bleSize;
                else
                {
                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.USB_COOLIDGE)
                        m_rc.nSize = m_rc.usbSize;
                    else
                        m_rc.nSize = 50;
                }
                m_rc.UpdateRegisterView("All", true);
                // Resetting the previous sample rate to 0 means the next comparison against it
                // counts as a change.
                m_highlevelParams.SampleRatePrevious = 0;
            }
            m_highlevelParams.UpdateDeviceRegisters();

        }

        /// <summary>
        /// Turns a control name into a zero-based slot number from the single letter after a
        /// four-character prefix and before the first underscore. For example, "SlotC_x" gives
        /// "SlotC", then "C", then 67 − 65 = 2.
        /// </summary>
        private int getSlotNo(string ctrlName)
        {
            // With no underscore, IndexOf returns −1 and Remove(−1) throws
            // ArgumentOutOfRangeException.
            int i = ctrlName.IndexOf('_');
            int j = ctrlName.IndexOf("Slot");
            string result = ctrlName.Remove(i);
            // Convert.ToChar(string) needs exactly one character, so a prefix segment longer or
            // shorter than five characters throws FormatException.
            int charIdx = (Convert.ToInt32(Convert.ToChar(result.Remove(0, 4)))) - 65;
            return charIdx;
        }

        /// <summary>
        /// Must be called before any graph method here uses ms_graphhandler; it also lets the
        /// handler call back into ClearChartValues.
        /// </summary>
        public void Set_MSGraphhandler_Inst(MultiSlotGraphHandler _graphhandlerInst)
        {
            ms_graphhandler = _graphhandlerInst;
            ms_graphhandler.ClearChartValue_Callback = ClearChartValues;
        }

        /// <summary>
        /// Sorts incoming stream packets by StreamType. Sample data goes to the data handler's
        /// queue. PSM packets either trigger start/stop handling or a timeout alert. DCB status
        /// replaces dcb_status. A logging response shows a message on the UI thread. Any failure,
        /// including a receivedObject that is not StreamData, is caught and logged.
        /// </summary>
        public void CommandRequestParser(object receivedObject)
        {
            string sModeofOperation = string.Empty;
            string sMenuToBeEnabled = string.Empty;
            try
            {
                sensorViewInfo_inst = receivedObject as StreamData;
                if (sensorViewInfo_inst.StreamType == StreamType.WHRM_STREAM)
                {
                    // lst_streamValues is expected to be a List<object> whose items are all
                    // ADPD4x00DataModel; Cast throws if any item is not.
                    List<ADPD4x00DataModel> data_to_plot = ((List<object>)sensorViewInfo_inst.lst_streamValues).Cast<ADPD4x00DataModel>().ToList();
                    datahandler_Inst.EnqueueADPD4x00Data(data_to_plot);
                }
                else if (sensorViewInfo_inst.StreamType == StreamType.PSM_STREAM)
                {
                    int counter = 0;
                    // PSM packets are positional: item 0 is the success flag and item 1 is the
                    // command code, read in that order through counter.
                    bool isCmdSuccess = Convert.ToBoolean(((List<object>)sensorViewInfo_inst.lst_streamValues)[counter++]);
                    short received_psmcommand = Convert.ToInt16(((List<object>)sensorViewInfo_inst.lst_streamValues)[counter++]);

                    PSM_REQUEST psm_command = (PSM_REQUEST)received_psmcommand;
                    if (isCmdSuccess == false)
                    {
                        // A failed PSM response of any command type shows the timeout alert, which
                        // also stops handling and leaves the page.
                        string commandType = GetCommandType(psm_command);
                        ShowAlertDialog(commandType);
                    }
                    else
                    {
                        // A successful START sets the handler's response flag before its start
                        // hook and the play response run; a successful command other than START or
                        // STOP is ignored.
                        if (psm_command == PSM_REQUEST.START)
                        {
                            datahandler_Inst.isStartResponseReceived = true;
                            datahandler_Inst.OnPSMStartSuccess();
                            OnPlayRespReceived();
                        }
                        else if (psm_command == PSM_REQUEST.STOP)
                        {
                            datahandler_Inst.isStopResponseReceived = true;
                            OnStopRespReceived();
                        }
                    }
                }
                else if (sensorViewInfo_inst.StreamType == StreamType.DCB_STATUS)
                {
                    dcb_status = new Dictionary<string, int>();
                    List<object> lst_DCB_STATUSInfo = ((List<object>)sensorViewInfo_inst.lst_streamValues).ToList();
                    // Item 0 must be the Dictionary<string, int> status map; it replaces whatever
                    // dcb_status held.
                    dcb_status = (Dictionary<string, int>)lst_DCB_STATUSInfo[0];

                    Console.WriteLine("DCB status Response received in ADPDCL APP");
                }
                else if (sensorViewInfo_inst.StreamType == StreamType.LOGGING_RESPONSE)
                {
                    string message = "Please click to open the log file";
                    string action = "OPEN";

                    // Marshalled to the dispatcher because this parser may run off the UI thread
                    // while DisplayMessage works on the view.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {

                        DisplayMessage(message, action, 10);
                    }));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CommandRequestParser API = " + ex);
            }
        }

        /// <summary>
        /// Reads DCB presence, then, after an OK warning, erases whichever DCBs are present: the
        /// ADPD DCB under the ADPD4x00 application type with a register refresh, and the User0 DCB
        /// under Algo_Generic. Exceptions are reported through ExceptionPrint without a message
        /// box.
        /// </summary>
        public void checkDCBStatus()
        {
            try
            {
                string status = "";
                bool is_USER0_dcb_present = false;
                bool is_ADPD_dcb_present = false;
                DCB_Status(ref is_USER0_dcb_present, ref is_ADPD_dcb_present);

                // Both operands are plain bools, so the non-short-circuit & gives the same result
                // as &&.
                if (is_ADPD_dcb_present == true & is_USER0_dcb_present == true)
                {
                    AlertDialog.MessageBoxShow("User0 and ADPD DCB Present. Click OK to delete the DCB and continue", "User0/ADPD DCB Status", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.WARNING);
                    Mouse.OverrideCursor = Cursors.Wait;
                    // DCB_Erase is called once per application type, so the type is switched
                    // before each call.
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4x00;
                    uarttransferclass.DCB_Erase();
                    ADPD_DCB_Erase_Update();

                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.Algo_Generic;
                    uarttransferclass.DCB_Erase();

                }
                else if (is_USER0_dcb_present == true)
                {
                    // Only User0 present: a single erase under Algo_Generic, with no register
                    // refresh.
                    AlertDialog.MessageBoxShow("User0 DCB Present. Click OK to delete the DCB and continue", "User0 DCB Status", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.WARNING);
                    Mouse.OverrideCursor = Cursors.Wait;
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.Algo_Generic;
                    uarttransferclass.DCB_Erase();
                }
                else if (is_ADPD_dcb_present == true)
                {
                    // Only ADPD present: erase under ADPD4x00, then refresh registers and op mode.
                    AlertDialog.MessageBoxShow("ADPD DCB Present. Click OK to delete the DCB and continue", "ADPD DCB Status", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.WARNING);
                    Mouse.OverrideCursor = Cursors.Wait;
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4x00;
                    uarttransferclass.DCB_Erase();
                    ADPD_DCB_Erase_Update();
                }
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString(), msgbox: false);
            }
        }

        /// <summary>
        /// After an ADPD DCB erase, starts and stops the sensor, reloads all registers into the
        /// view and reapplies the Coolidge op mode, in that order.
        /// </summary>
        public void ADPD_DCB_Erase_Update()
        {
            try
            {
                uarttransferclass.SensorStart_ADPDCL();
                uarttransferclass.Sensor_Stop();
                m_rc.UpdateRegisterView("All", true);
                m_highlevelParams.set_OpmodeCoolidge();

            }
            catch (Exception ex)
            {

                Console.WriteLine("Exception in ADPD_DCB_Erase_Update : " + ex.Message);
            }
        }

        /// <summary>
        /// Fills both flags from dcb_status after requesting the status. A flag is true only when
        /// its key maps to exactly 1. A missing key gives 0 through TryGetValue, so the flag
        /// becomes false. If an exception occurs, the ref arguments keep whatever values the caller
        /// passed.
        /// </summary>
        public void DCB_Status(ref bool is_USER0_dcb_present, ref bool is_ADPD_dcb_present)
        {
            string dcbApp = "ADPD";
            try
            {
                int dcb_present = 0;

                // dcb_status is emptied before the request, so values from an earlier response are
                // never read; the keys are read from whatever the map holds once SendViewCommand
                // returns.
                dcb_status = new Dictionary<string, int>();
                datahandler_Inst.SendViewCommand(ViewCommand.GET_DCB_STATUS);



                dcb_present = 0;
                dcb_status.TryGetValue(dcbApp, out dcb_present);
                // Any value other than 1, including 0 from a missing key, counts as absent.
                if (dcb_present == 1)
                {
                    is_ADPD_dcb_present = true;
                }
                else
                {
                    is_ADPD_dcb_present = false;
                }

                dcb_present = 0;
                dcb_status.TryGetValue("USER0", out dcb_present);
                if (dcb_present == 1)
                {
                    is_USER0_dcb_present = true;
                }
                else
                {
                    is_USER0_dcb_present = false;
                }


            }
            catch (Exception ex)
            {

                Console.WriteLine("Exception in DCB_Status : " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a timeout message from a command type, for example "&lt;type&gt; response
        /// timeout. Please reset the board and restart", then on the UI thread stops streaming,
        /// shows the error and notifies the mediator to go to the welcome page.
        /// </summary>
        private void ShowAlertDialog(string Message, Action<object> disconnectFunc = null)
        {
            try
            {
                Message += " response timeout. Please reset the board and restart";

                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Stop handling runs before the alert so the view reflects the stopped state
                    // while the error is shown.
                    OnStopRespReceived();
                    AlertDialog.MessageBoxShow(Message, "Response Timeout", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.ERROR);
                    Mouse.OverrideCursor = Cursors.Wait;
                    // The wait cursor is held only while the mediator handles GoToWelcomePage,
                    // then cleared.
                    Mediator.Notify("GoToWelcomePage", "");
                    Mouse.OverrideCursor = null;
                }));
            }
                
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ShowAlertDialog API = " + ex);
            }
        }
    }
}
