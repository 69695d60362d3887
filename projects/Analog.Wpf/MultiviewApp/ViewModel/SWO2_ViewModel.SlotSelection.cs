/*
 * Measures a once-a-second sample rate for each of twelve slots and shows a rolling average for
 * one chosen slot. It also sets the enabled and checked state of the per-slot, per-channel
 * controls for slots B through I. StartOdRCount runs as a blocking loop: each second it takes and
 * zeroes the counters kept on uarttransferclass, then passes the counts to UpdateODR. UpdateODR
 * pushes each count into a fixed-size history list (list_SlotA to list_SlotL) and shows the
 * average for the slot registered under the SpO2 maintenance tile. Reset_ODRMeasurement clears
 * that same shared state. The control flags come either from the tile's live slot list or from the
 * loaded slot settings, and a BLE connection can narrow them further.
 */
using CustomMessageBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Analog.Generic;
using Analog.NetworkTransferClass;
using static Analog.CfgSupport.DevCfgClass;
using MultiviewApp.Model;
using static MultiviewApp.MultiView;
using System.Windows.Input;

namespace MultiviewApp.ViewModel
{
    public partial class SWO2_ViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region CountFunction
        //Every One Second
        //With Average Of Maintenance Slot Count
        public void StartOdRCount()
        {
            // Any exception thrown inside the loop leaves the loop for good, so the measurement
            // stops and only the exception message is printed.
            try
            {
                // The flag is checked once per pass, so clearing it stops the loop after at most
                // about one sleep period; the method blocks its caller until then and is meant to
                // run on a worker thread.
                while (IsCalculateODR_TaskAlive)
                {
                    // Snapshot every counter before zeroing it, so each value holds the samples
                    // counted since the previous pass, roughly one second's worth.
                    int SlotACount = uarttransferclass.SamplesRcvd_A;
                    int SlotBCount = uarttransferclass.SamplesRcvd_B;
                    int SlotCCount = uarttransferclass.SamplesRcvd_C;
                    int SlotDCount = uarttransferclass.SamplesRcvd_D;
                    int SlotECount = uarttransferclass.SamplesRcvd_E;
                    int SlotFCount = uarttransferclass.SamplesRcvd_F;
                    int SlotGCount = uarttransferclass.SamplesRcvd_G;
                    int SlotHCount = uarttransferclass.SamplesRcvd_H;
                    int SlotICount = uarttransferclass.SamplesRcvd_I;
                    int SlotJCount = uarttransferclass.SamplesRcvd_J;
                    int SlotKCount = uarttransferclass.SamplesRcvd_K;
                    int SlotLCount = uarttransferclass.SamplesRcvd_L;

                    //Reset intial number to start next counting
                    uarttransferclass.SamplesRcvd_A = 0;
                    uarttransferclass.SamplesRcvd_B = 0;
                    uarttransferclass.SamplesRcvd_C = 0;
                    uarttransferclass.SamplesRcvd_D = 0;
                    uarttransferclass.SamplesRcvd_E = 0;
                    uarttransferclass.SamplesRcvd_F = 0;
                    uarttransferclass.SamplesRcvd_G = 0;
                    uarttransferclass.SamplesRcvd_H = 0;
                    uarttransferclass.SamplesRcvd_I = 0;
                    uarttransferclass.SamplesRcvd_J = 0;
                    uarttransferclass.SamplesRcvd_K = 0;
                    uarttransferclass.SamplesRcvd_L = 0;

                    // The period between snapshots is the 1000 ms sleep plus the time UpdateODR
                    // takes, so each count spans slightly more than one second.
                    UpdateODR(SlotACount, SlotBCount, SlotCCount, SlotDCount, SlotECount, SlotFCount, SlotGCount, SlotHCount, SlotICount, SlotJCount, SlotKCount, SlotLCount);
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        //Reset All Variable
        public void Reset_ODRMeasurement()
        {
            // Emptying the histories makes the next UpdateODR average start again from a single
            // entry instead of mixing in values from before the reset.
            list_SlotA.Clear();
            list_SlotB.Clear();
            list_SlotC.Clear();
            list_SlotD.Clear();
            list_SlotE.Clear();
            list_SlotF.Clear();
            list_SlotG.Clear();
            list_SlotH.Clear();
            list_SlotI.Clear();
            list_SlotJ.Clear();
            list_SlotK.Clear();
            list_SlotL.Clear();
            
            // Zeroing the counters here keeps samples received before the reset out of the first
            // snapshot that StartOdRCount takes afterwards.
            uarttransferclass.SamplesRcvd_A = 0;
            uarttransferclass.SamplesRcvd_B = 0;
            uarttransferclass.SamplesRcvd_C = 0;
            uarttransferclass.SamplesRcvd_D = 0;
            uarttransferclass.SamplesRcvd_E = 0;
            uarttransferclass.SamplesRcvd_F = 0;
            uarttransferclass.SamplesRcvd_G = 0;
            uarttransferclass.SamplesRcvd_H = 0;
            uarttransferclass.SamplesRcvd_I = 0;
            uarttransferclass.SamplesRcvd_J = 0;
            uarttransferclass.SamplesRcvd_K = 0;
            uarttransferclass.SamplesRcvd_L = 0;

            // Dispatcher.Invoke runs the block on the UI thread and waits for it, so the bound
            // display values are reset before this method returns.
            Application.Current.Dispatcher.Invoke(delegate
            {
                MeasuredODR = "--";
                SwO2Value = "--";
                ConfidenceValue = "--";
                SQIValue = "--";
                MotionStatus_Brush = Brushes.Gray;
                SignalStatus_Brush = Brushes.Gray;
            });
        }

        /// <summary>
        /// Turns one second's raw counts into per-slot rates, adds them to the sliding histories
        /// and shows the averaged rate of the maintenance slot. The parameters are in slot order A
        /// to L and must line up with the channelState indexes 0 to 11.
        /// </summary>
        public void UpdateODR(int SlotACount, int SlotBCount, int SlotCCount, int SlotDCount, int SlotECount, int SlotFCount, int SlotGCount,
           int SlotHCount, int SlotICount, int SlotJCount, int SlotKCount, int SlotLCount)
        {
            try
            {
                List<double> maintenanceAverageslot = new List<double>() { };
                // Divisor per slot: 1 by default, 2 when that slot's channel_num setting equals 3,
                // so the raw count is split between the slot's two channels.
                int[] channelState = new int[12];
                int counter = 0;
                for (int slot = 0; slot < 12; slot++)
                {
                    channelState[slot] = 1;
                    // channel_num is indexed 0 to 11 here, so the settings array must have at
                    // least twelve entries or the catch below ends this pass.
                    if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                    {
                        channelState[slot]++;
                    }
                }
                // Trimming comes before adding, so each list ends this call with at most
                // BIT_POSITION_10 entries.
                RemoveElementsForODR();
                // Integer division drops the remainder: 101 samples on a slot whose channel_num is
                // 3 is stored as 101 / 2 = 50. counter walks through channelState in the same A to
                // L order as the parameters.
                list_SlotA.Add(SlotACount / channelState[counter++]);
                list_SlotB.Add(SlotBCount / channelState[counter++]);
                list_SlotC.Add(SlotCCount / channelState[counter++]);
                list_SlotD.Add(SlotDCount / channelState[counter++]);
                list_SlotE.Add(SlotECount / channelState[counter++]);
                list_SlotF.Add(SlotFCount / channelState[counter++]);
                list_SlotG.Add(SlotGCount / channelState[counter++]);
                list_SlotH.Add(SlotHCount / channelState[counter++]);
                list_SlotI.Add(SlotICount / channelState[counter++]);
                list_SlotJ.Add(SlotJCount / channelState[counter++]);
                list_SlotK.Add(SlotKCount / channelState[counter++]);
                list_SlotL.Add(SlotLCount / channelState[counter++]);

                //Average for 10 seconds
                maintenanceAverageslot.Add(list_SlotA.Average());
                // Average never sees an empty list here, because every list received an entry just
                // above; the result is the mean over the current window.
                maintenanceAverageslot.Add(list_SlotB.Average());
                maintenanceAverageslot.Add(list_SlotC.Average());
                maintenanceAverageslot.Add(list_SlotD.Average());
                maintenanceAverageslot.Add(list_SlotE.Average());
                maintenanceAverageslot.Add(list_SlotF.Average());
                maintenanceAverageslot.Add(list_SlotG.Average());
                maintenanceAverageslot.Add(list_SlotH.Average());
                maintenanceAverageslot.Add(list_SlotI.Average());
                maintenanceAverageslot.Add(list_SlotJ.Average());
                maintenanceAverageslot.Add(list_SlotK.Average());
                maintenanceAverageslot.Add(list_SlotL.Average());

                SlotType[] activeSlot = null;
                // If the tile has no entry, activeSlot stays null and the next line throws; the
                // catch prints the message and MeasuredODR keeps its last text.
                dict_activeApps_multiview.TryGetValue(AppName.SpO2MaintenanceTile, out activeSlot);
                // Only the first slot listed for the tile is used, taken as its underlying integer
                // value.
                int SpO2MaintenanceSlot = (int)activeSlot[0];

                double ODR;
                // The slot value is treated as 1-based: a value of 1 selects the slot A average at
                // index 0, and a value of 2 selects slot B. A value of 0 or above 12 is out of
                // range and lands in the catch.
                ODR = maintenanceAverageslot[SpO2MaintenanceSlot - 1];

                // The histories keep updating while paused; only the on-screen text is frozen.
                if (e_appState != ViewCommand.Pause)
                {
                    Application.Current.Dispatcher.Invoke(delegate
                    {
                        // "F0" rounds to a whole number, so an average of 49.6 is shown as "50
                        // Hz".
                        MeasuredODR = ODR.ToString("F0") + " Hz";
                    });
                }
            }
            catch (Exception ex)
            {
                // Failures are printed and swallowed, so one bad pass does not stop the
                // StartOdRCount loop.
                Console.WriteLine(ex.Message);
            }
        }

        //Remove Unwanted Elements From the List
        public void RemoveElementsForODR()
        {
            // Turns each list into a sliding window by dropping the oldest entry once the list
            // reaches BIT_POSITION_10. The test is for equality, so it relies on UpdateODR adding
            // exactly one entry per call after each trim.
            if (list_SlotA.Count == BIT_POSITION_10)
            {
                list_SlotA.RemoveAt(0);
            }
            if (list_SlotB.Count == BIT_POSITION_10)
            {
                list_SlotB.RemoveAt(0);
            }
            if (list_SlotC.Count == BIT_POSITION_10)
            {
                list_SlotC.RemoveAt(0);
            }
            if (list_SlotD.Count == BIT_POSITION_10)
            {
                list_SlotD.RemoveAt(0);
            }
            if (list_SlotE.Count == BIT_POSITION_10)
            {
                list_SlotE.RemoveAt(0);
            }
            if (list_SlotF.Count == BIT_POSITION_10)
            {
                list_SlotF.RemoveAt(0);
            }
            if (list_SlotG.Count == BIT_POSITION_10)
            {
                list_SlotG.RemoveAt(0);
            }
            if (list_SlotH.Count == BIT_POSITION_10)
            {
                list_SlotH.RemoveAt(0);
            }
            if (list_SlotI.Count == BIT_POSITION_10)
            {
                list_SlotI.RemoveAt(0);
            }
            if (list_SlotJ.Count == BIT_POSITION_10)
            {
                list_SlotJ.RemoveAt(0);
            }
            if (list_SlotK.Count == BIT_POSITION_10)
            {
                list_SlotK.RemoveAt(0);
            }
            if (list_SlotL.Count == BIT_POSITION_10)
            {
                list_SlotL.RemoveAt(0);
            }

        }
        /// <summary>
        /// Shows a modal informational message on the UI thread. Dispatcher.Invoke waits for the
        /// delegate, and ShowDialog blocks until the user closes the dialog, so the caller is held
        /// until the message is dismissed.
        /// </summary>
        private void ShowAlertDialog_Info(String Message) 
        {
            try
            {
                Application.Current.Dispatcher.Invoke(delegate
                {
                    // The alertDialog field records whether a dialog is already tracked; the two
                    // branches decide whether an existing one must be ended first.
                    if (alertDialog == null)
                    {
                        alertDialog = new AlertMessage();
                        alertDialog.SetProgressTextMessage(MessageType.INFO, Message);
                        alertDialog.Topmost = true;
                        // Clearing the override cursor gets rid of any busy cursor that was set,
                        // so the user can work the modal dialog.
                        Mouse.OverrideCursor = null;
                        // ShowDialog returns only when the dialog closes, so the field is cleared
                        // only after the user has dismissed it.
                        alertDialog.ShowDialog();
                        alertDialog = null;
                    }
                    else
                    {
                        // The dialog being tracked is ended before it is replaced, so two of these
                        // dialogs are not shown at once.
                        alertDialog.TerminateProgress();
                        alertDialog = new AlertMessage();
                        alertDialog.SetProgressTextMessage(MessageType.INFO, Message);
                        alertDialog.Topmost = true;
                        // In this branch the field is not cleared after the dialog closes, so the
                        // next call also goes through this branch and calls TerminateProgress on
                        // the closed dialog.
                        alertDialog.ShowDialog(); ;
                    }
                });
            }
            catch (Exception ex)
            {
                // The full exception, with its stack trace, is printed; the caller is not told
                // that the dialog failed.
                Console.WriteLine(@"Exception in ShowAlertDialog API = " + ex);
            }
        }
        #endregion

        #region Property Changed 
        /// <summary>
        /// Raised by OnPropertyChanged so that WPF bindings refresh the displayed values and
        /// control states.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string property)
        {
            // With no subscribers the event is null, and this check skips raising it instead of
            // throwing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        /// <summary>
        /// Returns bits startBit through endBit, both inclusive, of the low 16 bits of x, shifted
        /// down to bit 0. It needs 0 &lt;= startBit &lt;= endBit &lt;= 15.
        /// </summary>
        public int getBitValues(int x, int startBit, int endBit)
        {
            ushort num = (ushort)x;
            // The compound shift is cast back to ushort, so every bit above endBit is pushed out
            // of the 16-bit value. For x = 0xB0 with endBit 7, shifting left by 8 gives 0xB000.
            num <<= 15 - endBit;
            // Shifting right by 15 - endBit + startBit undoes the left shift and also drops the
            // bits below startBit: 0xB000 shifted by 12 (startBit 4) gives 0xB, which is 11.
            num >>= 15 - endBit + startBit;
            return num;
        }
        public void UpdateSlotSelectionControl(bool IsPlaying)
        {
            try
            {
                SlotType[] activeSlot = null;
                dict_activeApps_multiview.TryGetValue(AppName.SpO2MaintenanceTile, out activeSlot);
                // The lookup above happens in both cases but is used only in the playing branch.
                if (!IsPlaying)
                {
                    UpdateSlotSelection();
                }
                else
                {
                    {
                        // The loop index is a slot position (1 is slot B), but only positions 1 to
                        // 8 have cases; 9 to 11 fall through to default and change nothing.
                        for (int slot = 1; slot < 12; slot++)
                        {
                            switch (slot)
                            {
                                case 1:
                                    // If the tile has no entry, activeSlot is null and LINQ
                                    // Contains throws ArgumentNullException, so the catch below
                                    // ends the whole update.
                                    if (activeSlot.Contains(GetSlot(slot)))
                                    {
                                        Is_B_CH1_Enabled = true;
                                        // CH2 is switched on only for slots whose channel_num is
                                        // 3. When the slot is active and channel_num is something
                                        // else, CH2 keeps the value it had before.
                                        if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                        {
                                            Is_B_CH2_Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        // A slot that is not in the tile's list has both of its
                                        // channels disabled, whatever its channel count.
                                        Is_B_CH1_Enabled = false;
                                        Is_B_CH2_Enabled = false;
                                    }
                                    break;
                                case 2:
                                    if (activeSlot.Contains(GetSlot(slot)))
                                    {
                                        Is_C_CH1_Enabled = true;
                                        if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                        {
                                            Is_C_CH2_Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        Is_C_CH1_Enabled = false;
                                        Is_C_CH2_Enabled = false;
                                    }
                                    break;
                                case 3:
                                    if (activeSlot.Contains(GetSlot(slot)))
                                    {
                                        Is_D_CH1_Enabled = true;
                                        if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                        {
                                            Is_D_CH2_Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        Is_D_CH1_Enabled = false;
                                        Is_D_CH2_Enabled = false;
                                    }
                                    break;
                                case 4:
                                    if (activeSlot.Contains(GetSlot(slot)))
                                    {
                                        Is_E_CH1_Enabled = true;
                                        if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                        {
                                            Is_E_CH2_Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        Is_E_CH1_Enabled = false;
                                        Is_E_CH2_Enabled = false;
                                    }
                                    break;
                                case 5:
                                    if (activeSlot.Contains(GetSlot(slot)))
                                    {
                                        Is_F_CH1_Enabled = true;
                                        if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                        {
                                            Is_F_CH2_Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        Is_F_CH1_Enabled = false;
                                        Is_F_CH2_Enabled = false;
                                    }
                                    break;
                                case 6:
                                    if (activeSlot.Contains(GetSlot(slot)))
                                    {
                                        Is_G_CH1_Enabled = true;
                                        if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                        {
                                            Is_G_CH2_Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        Is_G_CH1_Enabled = false;
                                        Is_G_CH2_Enabled = false;
                                    }
                                    break;
                                case 7:
                                    if (activeSlot.Contains(GetSlot(slot)))
                                    {
                                        Is_H_CH1_Enabled = true;
                                        if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                        {
                                            Is_H_CH2_Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        Is_H_CH1_Enabled = false;
                                        Is_H_CH2_Enabled = false;
                                    }
                                    break;
                                case 8:
                                    if (activeSlot.Contains(GetSlot(slot)))
                                    {
                                        Is_I_CH1_Enabled = true;
                                        if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                        {
                                            Is_I_CH2_Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        Is_I_CH1_Enabled = false;
                                        Is_I_CH2_Enabled = false;
                                    }
                                    break;
                                // Positions 9 to 11 have no controls in this view model.
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Flags set before the exception stay as they are, so a failure can leave only
                // part of the controls updated.
                Console.WriteLine(ex.Message);
            }
        }

        //Enable Disable the debug control for only selected slot.
        public void UpdateSlotSelection()
        {
            try
            {
                // Same position-to-slot mapping as UpdateSlotSelectionControl, but driven by the
                // active_slot flags in the settings instead of by the tile's slot list.
                for (int slot = 1; slot < 12; slot++)
                {
                    switch (slot)
                    {
                        case 1:
                            // active_slot and channel_num are indexed by the same position, so
                            // both arrays must cover indexes 1 to 8.
                            if (uarttransferclass.cl_settings.active_slot[slot])
                            {
                                Is_B_CH1_Enabled = true;
                                // As in the playing branch, an active slot whose channel_num is
                                // not 3 keeps its previous CH2 state.
                                if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                {
                                    Is_B_CH2_Enabled = true;
                                }
                            }
                            else
                            {
                                // An inactive slot always has both of its channel controls
                                // disabled.
                                Is_B_CH1_Enabled = false;
                                Is_B_CH2_Enabled = false;
                            }
                            break;
                        case 2:
                            if (uarttransferclass.cl_settings.active_slot[slot])
                            {
                                Is_C_CH1_Enabled = true;
                                if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                {
                                    Is_C_CH2_Enabled = true;
                                }
                            }
                            else
                            {
                                Is_C_CH1_Enabled = false;
                                Is_C_CH2_Enabled = false;
                            }
                            break;
                        case 3:
                            if (uarttransferclass.cl_settings.active_slot[slot])
                            {
                                Is_D_CH1_Enabled = true;
                                if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                {
                                    Is_D_CH2_Enabled = true;
                                }
                            }
                            else
                            {
                                Is_D_CH1_Enabled = false;
                                Is_D_CH2_Enabled = false;
                            }
                            break;
                        case 4:
                            if (uarttransferclass.cl_settings.active_slot[slot])
                            {
                                Is_E_CH1_Enabled = true;
                                if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                {
                                    Is_E_CH2_Enabled = true;
                                }
                            }
                            else
                            {
                                Is_E_CH1_Enabled = false;
                                Is_E_CH2_Enabled = false;
                            }
                            break;
                        case 5:
                            if (uarttransferclass.cl_settings.active_slot[slot])
                            {
                                Is_F_CH1_Enabled = true;
                                if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                {
                                    Is_F_CH2_Enabled = true;
                                }
                            }
                            else
                            {
                                Is_F_CH1_Enabled = false;
                                Is_F_CH2_Enabled = false;
                            }
                            break;
                        case 6:
                            if (uarttransferclass.cl_settings.active_slot[slot])
                            {
                                Is_G_CH1_Enabled = true;
                                if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                {
                                    Is_G_CH2_Enabled = true;
                                }
                            }
                            else
                            {
                                Is_G_CH1_Enabled = false;
                                Is_G_CH2_Enabled = false;
                            }
                            break;
                        case 7:
                            if (uarttransferclass.cl_settings.active_slot[slot])
                            {
                                Is_H_CH1_Enabled = true;
                                if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                {
                                    Is_H_CH2_Enabled = true;
                                }
                            }
                            else
                            {
                                Is_H_CH1_Enabled = false;
                                Is_H_CH2_Enabled = false;
                            }
                            break;
                        case 8:
                            if (uarttransferclass.cl_settings.active_slot[slot])
                            {
                                Is_I_CH1_Enabled = true;
                                if (uarttransferclass.cl_settings.channel_num[slot] == 3)
                                {
                                    Is_I_CH2_Enabled = true;
                                }
                            }
                            else
                            {
                                Is_I_CH1_Enabled = false;
                                Is_I_CH2_Enabled = false;
                            }
                            break;
                        default:
                            break;
                    }

                    // This block sits inside the for loop, so it runs after every position's case.
                    // Its last run comes after position 11, so on a BLE link its result replaces
                    // all the enables set above.
                    if (uarttransferclass.is_BLE_connected)
                    {
                                List<SlotType> GSRSlot = null;
                                // The BLE restriction is skipped when ConfigName contains "DVT",
                                // and the enables from the settings then stand as set.
                                if (!ConfigName.Contains("DVT"))
                                {
                                    // Every control is disabled first because Enable_Slots can
                                    // only turn controls on. If LoadedConfig is neither Alternate
                                    // nor Default, everything stays disabled and ViewInfo is left
                                    // unchanged.
                                    EnableControl_AllSlot(false);
                                    // The Alternate and Default configurations each have their own
                                    // table of slots allowed over BLE, keyed by channel type; only
                                    // the SAMPLE1_OUTPUT entry is read.
                                    if (m_setting.LoadedConfig == SwO2Config.Alternate)
                                    {
                                        // When the key is missing, no slot is re-enabled, yet the
                                        // informational message below is still set.
                                        if (dic_BLE_AlternateConfigSlots.ContainsKey(ChannelType.SAMPLE1_OUTPUT))
                                        {
                                            dic_BLE_AlternateConfigSlots.TryGetValue(ChannelType.SAMPLE1_OUTPUT, out GSRSlot);

                                            // Both channel controls are enabled for each listed
                                            // slot, whatever its channel_num, unlike the
                                            // settings-based enable above.
                                            foreach (var sl in GSRSlot)
                                            {
                                                Enable_Slots(sl, ChannelType.CHANNEL1_OUTPUT);
                                                Enable_Slots(sl, ChannelType.CHANNEL2_OUTPUT);
                                            }
                                        }
                                        // The message is fixed text and does not change with the
                                        // slots found in the table.
                                        ViewInfo = "Slot B,C,I only enabled for better result in BLE connection";
                                    }
                                    // A separate if and not else-if; one LoadedConfig value cannot
                                    // match both, so at most one table is applied.
                                    if (m_setting.LoadedConfig == SwO2Config.Default)
                                    {
                                        if (dic_BLE_DefaultConfigSlots.ContainsKey(ChannelType.SAMPLE1_OUTPUT))
                                        {
                                            dic_BLE_DefaultConfigSlots.TryGetValue(ChannelType.SAMPLE1_OUTPUT, out GSRSlot);

                                            foreach (var sl in GSRSlot)
                                            {
                                                Enable_Slots(sl, ChannelType.CHANNEL1_OUTPUT);
                                                Enable_Slots(sl, ChannelType.CHANNEL2_OUTPUT);
                                            }
                                        }
                                        // Fixed text for the Default configuration, also set
                                        // whether or not the table had the key.
                                        ViewInfo = "Slot B,C,H only enabled for better result in BLE connection";
                                    }
                                }
                            
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Sets the checked flag of one channel control for slots B to I. Any other slot, or a
        /// channel other than CHANNEL1_OUTPUT or CHANNEL2_OUTPUT, is ignored without error.
        /// </summary>
        public override void Select_Slots_Control(SlotType slot, ChannelType channel, bool CheckedStatus)
        {
            // The two channel tests in each case are separate ifs, but one channel value can match
            // only one of them.
            switch (slot)
            {
                case SlotType.SLOT_B:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_B_CH1_Checked = CheckedStatus;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_B_CH2_Checked = CheckedStatus;
                    break;
                case SlotType.SLOT_C:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_C_CH1_Checked = CheckedStatus;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_C_CH2_Checked = CheckedStatus;
                    break;
                case SlotType.SLOT_D:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_D_CH1_Checked = CheckedStatus;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_D_CH2_Checked = CheckedStatus;
                    break;
                case SlotType.SLOT_E:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_E_CH1_Checked = CheckedStatus;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_E_CH2_Checked = CheckedStatus;
                    break;
                case SlotType.SLOT_F:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_F_CH1_Checked = CheckedStatus;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_F_CH2_Checked = CheckedStatus;
                    break;
                case SlotType.SLOT_G:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_G_CH1_Checked = CheckedStatus;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_G_CH2_Checked = CheckedStatus;
                    break;
                case SlotType.SLOT_H:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_H_CH1_Checked = CheckedStatus;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_H_CH2_Checked = CheckedStatus;
                    break;
                case SlotType.SLOT_I:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_I_CH1_Checked = CheckedStatus;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_I_CH2_Checked = CheckedStatus;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only ever switches a channel control on. Callers that need other controls off must
        /// disable them first, as UpdateSlotSelection does with EnableControl_AllSlot(false).
        /// </summary>
        public void Enable_Slots(SlotType slot, ChannelType channel)
        {
            // Unknown slots and other channel types change nothing, matching Select_Slots_Control.
            switch (slot)
            {
                case SlotType.SLOT_B:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_B_CH1_Enabled = true;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_B_CH2_Enabled = true;
                    break;
                case SlotType.SLOT_C:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_C_CH1_Enabled = true;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_C_CH2_Enabled = true;
                    break;
                case SlotType.SLOT_D:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_D_CH1_Enabled = true;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_D_CH2_Enabled = true;
                    break;
                case SlotType.SLOT_E:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_E_CH1_Enabled = true;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_E_CH2_Enabled = true;
                    break;
                case SlotType.SLOT_F:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_F_CH1_Enabled = true;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_F_CH2_Enabled = true;
                    break;
                case SlotType.SLOT_G:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_G_CH1_Enabled = true;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_G_CH2_Enabled = true;
                    break;
                case SlotType.SLOT_H:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_H_CH1_Enabled = true;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_H_CH2_Enabled = true;
                    break;
                case SlotType.SLOT_I:
                    if (channel == ChannelType.CHANNEL1_OUTPUT)
                        Is_I_CH1_Enabled = true;
                    if (channel == ChannelType.CHANNEL2_OUTPUT)
                        Is_I_CH2_Enabled = true;
                    break;
                default:
                    break;
            }
        }

        public void UnSelect_AllSlot()
        {
            // Clears all sixteen checked flags, two channels for each of slots B to I, through
            // their property setters.
            this.Is_B_CH1_Checked = false;
            this.Is_B_CH2_Checked = false;
            this.Is_C_CH1_Checked = false;
            this.Is_C_CH2_Checked = false;
            this.Is_D_CH1_Checked = false;
            this.Is_D_CH2_Checked = false;
            this.Is_E_CH1_Checked = false;
            this.Is_E_CH2_Checked = false;
            this.Is_F_CH1_Checked = false;
            this.Is_F_CH2_Checked = false;
            this.Is_G_CH1_Checked = false;
            this.Is_G_CH2_Checked = false;
            this.Is_H_CH1_Checked = false;
            this.Is_H_CH2_Checked = false;
            this.Is_I_CH1_Checked = false;
            this.Is_I_CH2_Checked = false;
        }

        public void EnableControl_AllSlot(bool Status)
        {
            this.Is_B_CH1_Enabled = Status;
            this.Is_B_CH2_Enabled = Status;
            this.Is_C_CH1_Enabled = Status;
            this.Is_C_CH2_Enabled = Status;
            this.Is_D_CH1_Enabled = Status;
            this.Is_D_CH2_Enabled = Status;
            this.Is_E_CH1_Enabled = Status;
            this.Is_E_CH2_Enabled = Status;
            this.Is_F_CH1_Enabled = Status;
            this.Is_F_CH2_Enabled = Status;
            this.Is_G_CH1_Enabled = Status;
            this.Is_G_CH2_Enabled = Status;
            this.Is_H_CH1_Enabled = Status;
            this.Is_H_CH2_Enabled = Status;
            this.Is_I_CH1_Enabled = Status;
            this.Is_I_CH2_Enabled = Status;
        }
        #endregion
    }
}
