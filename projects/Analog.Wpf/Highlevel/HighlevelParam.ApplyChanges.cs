/*
 * Writes the user's pending register edits to the sensor device when Apply is clicked, and decides
 * whether the chip view may open. ApplyButtonClicked first works out which groups of pending
 * changes may go out. That depends on device type, whether a daughter card is present, playback
 * and NAND flash logging. It tells the user the outcome and trims or drops the pending
 * collections, then either returns or falls through to a write phase. The write phase pauses
 * streaming when needed and writes per-slot settings, bitmapped registers and the register grid.
 * It records every written address in registersToSave, reloads from the device and restarts
 * streaming. Pending state is shared through regControlList, bitMapControlList, regNamesList,
 * regValue, RegisterDataGrid and three change flags, and InitRegLists resets all of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MVVM_Framework;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;
using System.Threading;
using Analog.NetworkTransferClass;
using Newtonsoft.Json;
using System.Linq.Expressions;
using Analog.Generic;
using Analog.DataClass;
using System.Windows;



using static HighlevelMAX86178.HighlevelMAX86178Param;
using static Highlevel.MainWindow;
using static Analog.Register.RegisterClass;
namespace Highlevel
{
    public partial class HighlevelParam : BaseViewModel, INotifyPropertyChanged
    {
        #region PublicAPI
        /// <summary>
        /// Works in two phases: a gate that decides for each state which pending groups survive,
        /// then a try block that writes whatever is still pending. The flags IsHighLevelChanged,
        /// IsHighlevelRegisterValueChanged and IsOtherRegisterValueChanged are tested from the most
        /// combined case down, so branch order matters: with all three true only the first branch
        /// of a group runs. The obj argument is not read.
        /// </summary>
        public void ApplyButtonClicked(object obj)
        {
            /*Added below constraints to not allow changes when daughter card is attached.*/
            if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ADPD)
            {
                // With a daughter card present in the multiview setup, every pending change is
                // discarded whatever the flags say, and the method returns before any write.
                if (uarttransferclass.isMultiView 
                    && uarttransferclass.isDCBPresentADPD)
                {
                    string strMessage;
                    strMessage = "Note: DCB is present. Configuration changes are not allowed.";
                    AlertDialog.MessageBoxShow(strMessage, "Changes not applied",
                    AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                    // All five pending collections are emptied before the device values are
                    // reloaded; InitRegLists then also resets the change flags and turns Apply
                    // off.
                    RegisterDataGrid.Clear();
                    bitMapControlList.Clear();
                    regControlList.Clear();
                    regNamesList.Clear();
                    regValue.Clear();
                    UpdateDeviceRegisters();
                    InitRegLists();

                    return;
                }
                else if (m_driverclass.is_adpd_playclicked || 
                m_driverclass.is_ppg_playclicked || 
                m_driverclass.is_ecg_playclicked || 
                m_driverclass.is_ppg_ecg_playclicked ||
                m_driverclass.is_adxl_playclicked ||
                m_driverclass.is_spo2_playclicked)
                {
                    // During playback only registers outside the high-level set may be written.
                    // Branches that carry on clear regControlList and bitMapControlList, which
                    // skips the per-slot and bitmapped writes further down. Where high-level
                    // register values are also pending, ClearHighlevelRegChanges strips them from
                    // RegisterDataGrid so only the other registers reach the grid loop. Branches
                    // with nothing allowed left reload from the device, reset pending state and
                    // return.
                    if (IsHighLevelChanged && IsHighlevelRegisterValueChanged && IsOtherRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Stop playback to change any Highlevel configuration or associated register changes. Other register changes are applied successfully.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes not applied",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        // Example: with all three flags true, only the non-high-level entries of
                        // RegisterDataGrid survive and are written; the high-level settings and
                        // high-level registers are dropped.
                        regControlList.Clear();
                        bitMapControlList.Clear();
                        ClearHighlevelRegChanges();

                    }
                    else if (IsHighLevelChanged && IsOtherRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Stop playback to change any Highlevel configuration. Other register changes are applied successfully.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes not applied",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        regControlList.Clear();
                        bitMapControlList.Clear();
                    }
                    else if (IsHighLevelChanged && IsHighlevelRegisterValueChanged)
                    {
                        // High-level settings plus high-level registers with no other edits leave
                        // nothing that may be written, so the grid is emptied too and the method
                        // returns before the write phase.
                        string strMessage;
                        strMessage = "Stop playback to change any Highlevel configuration or associated register changes.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes not applied",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                        regControlList.Clear();
                        bitMapControlList.Clear();
                        RegisterDataGrid.Clear();
                        UpdateDeviceRegisters();
                        InitRegLists();

                        return;
                    }
                    else if (IsHighlevelRegisterValueChanged && IsOtherRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Stop playback to change any Highlevel regsiters. Other register changes are applied successfully.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes not applied",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        regControlList.Clear();
                        bitMapControlList.Clear();
                        ClearHighlevelRegChanges();
                    }
                    else if (IsHighLevelChanged)
                    {
                        // RegisterDataGrid is not cleared in this branch, but InitRegLists empties
                        // it before the return anyway.
                        string strMessage;
                        strMessage = "Stop playback to change any Highlevel configuration.";
                        AlertDialog.MessageBoxShow(strMessage, "Changes not applied",
                       AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                        regControlList.Clear();
                        bitMapControlList.Clear();
                        UpdateDeviceRegisters();
                        InitRegLists();

                        return;
                    }
                    else if (IsHighlevelRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Stop playback to change any Highlevel register configuration.";
                        AlertDialog.MessageBoxShow(strMessage, "Changes not applied",
                       AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                        regControlList.Clear();
                        bitMapControlList.Clear();
                        RegisterDataGrid.Clear();
                        UpdateDeviceRegisters();
                        InitRegLists();

                        return;
                    }
                    else if (IsOtherRegisterValueChanged)
                    {
                        // Only other registers are pending: the success message is shown before
                        // the write phase runs, and the write phase then writes RegisterDataGrid
                        // as it stands. If that write fails, the catch block shows an error alert
                        // afterwards.
                        string strMessage;
                        strMessage = "Register changes are successfully applied.";
                        AlertDialog.MessageBoxShow(strMessage, "Changes applied",
                       AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        regControlList.Clear();
                        bitMapControlList.Clear();
                    }
                    else
                    {
                        // No change flag is set, so nothing is written; the view is reloaded from
                        // the device and pending state reset.
                        string msg;
                        msg = "No changes to apply";
                        DisplayMessage(msg, null, 3);
                        UpdateDeviceRegisters();
                        InitRegLists();

                        return;
                    }

                }
                else if (uarttransferclass.isMultiView && uarttransferclass.Multiview_nandflash_enabled_state ||
                uarttransferclass.isADPD4x00_nandflash_enabled_state)
                {
                    // NAND flash logging follows the playback rules branch for branch, with only
                    // the message wording changed. The condition that leads here groups as
                    // (isMultiView && Multiview_nandflash_enabled_state) ||
                    // isADPD4x00_nandflash_enabled_state, since && binds tighter than ||.
                    if (IsHighLevelChanged && IsHighlevelRegisterValueChanged && IsOtherRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Stop NAND Flash logging to change any Highlevel configuration or associated register changes. Other register changes are applied successfully.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes not applied",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        regControlList.Clear();
                        bitMapControlList.Clear();
                        ClearHighlevelRegChanges();

                    }
                    else if (IsHighLevelChanged && IsOtherRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Stop NAND Flash logging to change any Highlevel configuration. Other register changes are applied successfully.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes not applied",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        regControlList.Clear();
                        bitMapControlList.Clear();
                    }
                    else if (IsHighLevelChanged && IsHighlevelRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Stop NAND Flash logging to change any Highlevel configuration or associated register changes.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes not applied",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                        regControlList.Clear();
                        bitMapControlList.Clear();
                        RegisterDataGrid.Clear();
                        UpdateDeviceRegisters();
                        InitRegLists();

                        return;
                    }
                    else if (IsHighlevelRegisterValueChanged && IsOtherRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Stop NAND Flash logging to change any Highlevel regsiters. Other register changes are applied successfully.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes not applied",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        regControlList.Clear();
                        bitMapControlList.Clear();
                        ClearHighlevelRegChanges();
                    }
                    else if (IsHighLevelChanged)
                    {
                        string strMessage;
                        strMessage = "Stop NAND Flash logging to change any Highlevel configuration.";
                        AlertDialog.MessageBoxShow(strMessage, "Changes not applied",
                       AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                        regControlList.Clear();
                        bitMapControlList.Clear();
                        UpdateDeviceRegisters();
                        InitRegLists();

                        return;
                    }
                    else if (IsHighlevelRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Stop NAND Flash logging to change any Highlevel register configuration.";
                        AlertDialog.MessageBoxShow(strMessage, "Changes not applied",
                       AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                        regControlList.Clear();
                        bitMapControlList.Clear();
                        RegisterDataGrid.Clear();
                        UpdateDeviceRegisters();
                        InitRegLists();

                        return;
                    }
                    else if (IsOtherRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Register changes are successfully applied.";
                        AlertDialog.MessageBoxShow(strMessage, "Changes applied",
                       AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        regControlList.Clear();
                        bitMapControlList.Clear();
                    }
                    else
                    {
                        string msg;
                        msg = "No changes to apply";
                        DisplayMessage(msg, null, 3);
                        UpdateDeviceRegisters();
                        InitRegLists();

                        return;
                    }
                }
                else
                {
                    /*ADPD Strictly works in 10 Hz - 4000Hz frequency.. Below 10Hz frequency opens 
                     the door for unwanted behaviour in subsampling and ADPD algorithm fails*/
                    if (SAMPLING_FREQ < BIT_POSITION_10)
                    {
                        // The frequency check runs before any flag is looked at, so a rate below
                        // the threshold blocks every pending change. Pending lists are not cleared
                        // on this return, so the other edits stay pending for another Apply once
                        // the rate is valid.
                        string strMessage;
                        strMessage = "Minimum valid frequency is 10Hz. Changing to previous value";
                        AlertDialog.MessageBoxShow(strMessage, "Invalid value",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        //Strictly restrict the value to be > 10 Hz and change the frequency to the
                        //already set value before confirming
                        SAMPLING_FREQ = (int)SampleRatePrevious;
                        SAMPLEFREQFontColor = Brushes.Black;

                        return;
                    }
                    else if (IsHighLevelChanged && IsHighlevelRegisterValueChanged && IsOtherRegisterValueChanged)
                    {
                        // With neither playback nor logging running, the rule is reversed:
                        // high-level settings and high-level registers are written, and
                        // ClearOtherRegChanges first removes every other entry from
                        // RegisterDataGrid. regControlList and bitMapControlList are kept, so the
                        // per-slot and bitmapped writes go ahead.
                        string strMessage;
                        strMessage = "Highlevel configuration or associated register changes applied successfully. Other register changes are allowed only during playback/NAND flash logging.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes applied",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        ClearOtherRegChanges();
                    }
                    else if (IsHighLevelChanged && IsOtherRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Highlevel configuration changes applied successfully. Other register changes are allowed only during playback/NAND flash logging.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes applied",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        ClearOtherRegChanges();
                    }
                    else if (IsHighLevelChanged && IsHighlevelRegisterValueChanged)
                    {
                        // No other registers are pending here, so RegisterDataGrid needs no
                        // trimming before the write phase.
                        string strMessage;
                        strMessage = "Highlevel configuration or associated register changes applied successfully.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes applied",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                    }
                    else if (IsHighlevelRegisterValueChanged && IsOtherRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Highlevel register changes applied successfully. Other register changes are allowed only during playback/NAND flash logging.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes applied",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        ClearOtherRegChanges();
                    }
                    else if (IsHighLevelChanged)
                    {
                        string strMessage;
                        strMessage = "Highlevel configuration changes applied successfully.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes applied",
                       AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                    }
                    else if (IsHighlevelRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Highlevel register changes applied successfully.";
                        AlertDialog.MessageBoxShow(strMessage, "Highlevel changes applied",
                       AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        // Only this branch turns Apply off before writing; after a successful
                        // write InitRegLists turns it off on every path.
                        IsApplyEnabled = false;
                    }
                    else if (IsOtherRegisterValueChanged)
                    {
                        string strMessage;
                        strMessage = "Registers other than Highlevel registers can only be changed during playback/NAND Flash logging.";
                        AlertDialog.MessageBoxShow(strMessage, "Changes not applied",
                       AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                        // Registers outside the high-level set alone cannot be written while idle,
                        // so the whole pending set is dropped and the method returns.
                        RegisterDataGrid.Clear();
                        UpdateDeviceRegisters();
                        InitRegLists();

                        return;
                    }
                    else
                    {
                        string msg;
                        msg = "No changes to apply";
                        DisplayMessage(msg, null, 3);
                        UpdateDeviceRegisters();
                        InitRegLists();

                        return;
                    }
                }
            }
            else
            { //ADXL362
                // For any other device type the gate is all or nothing: any playback flag rejects
                // every pending change, otherwise everything pending is written with no split by
                // register group.
                if (m_driverclass.is_adpd_playclicked || 
                    m_driverclass.is_ppg_playclicked || 
                    m_driverclass.is_ecg_playclicked || 
                    m_driverclass.is_ppg_ecg_playclicked ||
                    m_driverclass.is_adxl_playclicked ||
                    m_driverclass.is_spo2_playclicked)
                {
                    string strMessage;
                    strMessage = "Stop playback to change any configuration.";
                    AlertDialog.MessageBoxShow(strMessage, "Changes not applied",
                   AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                    RegisterDataGrid.Clear();
                    bitMapControlList.Clear();
                    regControlList.Clear();
                    regNamesList.Clear();
                    regValue.Clear();
                    UpdateDeviceRegisters();
                    InitRegLists();

                    return;
                }
                else
                {
                    // The success alert appears before the write phase runs; if writing then
                    // throws, the catch block shows the error alert as well.
                    string strMessage;
                    strMessage = "Configuration changes applied successfully.";
                    AlertDialog.MessageBoxShow(strMessage, "Changes applied",
                   AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                }
            }

            // Below this point the pending changes are written. On an exception the pending lists
            // are reset from the device, streaming is resumed if it was stopped and the user is told.
            bool streamStopped = false;
            // streamStopped becomes true only after the stop command has been sent and false again
            // after the restart, so an exception between the two makes the catch block restart
            // streaming.
            try
            {
                //Toggle M2M2 Command Application type to ADPD
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                // Shows the Windows Forms wait cursor while registers are written.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // is_applyclicked is set before any command goes out; the catch block sets it back
                // to false when writing fails.
                uarttransferclass.is_applyclicked = true;

                int slotnum;
                // chLetter names the slot inside register names: 'A' for slot 1, 'B' for slot 2,
                // advanced by one character at the end of each pass of the slot loops.
                char chLetter = 'A';
                bool bit_status = false;

                // Streaming is paused around the write only for these four playback flags, and the
                // same four flags decide the restart further down.
                if (m_driverclass.is_adpd_playclicked || 
                    m_driverclass.is_ecg_playclicked || 
                    m_driverclass.is_ppg_playclicked ||
                    m_driverclass.is_spo2_playclicked)
                {
                    //In playback mode, when applying configuration, come out of playback state,
                    //wait for sometime and do readback of all registers that are sent
                    //back to playback state... This ensures that we get updated register
                    //configuration on to GUI.
                    if(m_driverclass.is_ppg_playclicked)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG;
                    }
                    else if(m_driverclass.is_spo2_playclicked)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SPO2_APPLICATION;
                    }
                    else
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                    }

                    // The stop command is sent under the application type of the running playback
                    // (PPG, SpO2 or ADPD). The type is set back to ADPD right after, so the
                    // register commands that follow go out as ADPD.
                    uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.UART_STOP_PERIODIC);
                    streamStopped = true;
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                    // Short pause after the stop before register traffic starts, as the comment
                    // above describes.
                    Thread.Sleep(50);

                    // Visits each slot from 1 up to BIT_POSITION_12 together with its letter; i is
                    // the 1-based slot number and i - 1 the bit index into the slot flags.
                    // Example: i = 3 pairs with 'C' and bit 2.
                    for (int i = 1; i <= BIT_POSITION_12; i++)
                    {
                        // A pending change to any of the slot's OPMODE, counts, timeslot control,
                        // data format or DATA2 controls has two effects. The slot's output format
                        // from check_slotEnable(i) is sent again. Then the common OPMODE register
                        // and the slot's four registers are read with true as the second argument.
                        if (regControlList.Contains("OPMODE_" + chLetter) ||
                         regControlList.Contains(ADPDCL_REG_COUNTS_X + chLetter) ||
                         regControlList.Contains(ADPDCL_REG_TS_CTRL_X + chLetter) ||
                         regControlList.Contains(ADPDCL_REG_DATA_FORMAT_X + chLetter) ||
                         regControlList.Contains(ADPDCL_REG_DATA2_X + chLetter))
                        {
                            string temp = check_slotEnable(i);
                            // Slot numbers are sent as lowercase hex strings: slot 10 becomes "a",
                            // slot 12 becomes "c".
                            uarttransferclass.setSlot_outputFormat(i.ToString("x"), temp);
                            int temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_OPMODE, true);
                            temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_CTRL_X + chLetter, true);
                            temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA_FORMAT_X + chLetter, true);
                            temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA2_X + chLetter, true);//For reset of slots 
                            temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_COUNTS_X + chLetter, true);
                        }

                        if (regControlList.Contains(ADPDCL_REG_TS_CTRL_X + chLetter))
                        {
                            // Reads the slot's subsampling flag from the Slot_selection bitmask at
                            // bit i - 1 and writes it into the slot's timeslot control register as
                            // 1 or 0.
                            bit_status = Get_bit_status(Slot_selection.SubSamp_EnableDisable, (i - 1));

                            if (bit_status)
                            {  //Subsampling enable
                                Update_SubSampEnableDisable_with_GUI(ADPDCL_REG_TS_CTRL_X + chLetter, 1);
                            }
                            else { //Subsampling Disable
                                Update_SubSampEnableDisable_with_GUI(ADPDCL_REG_TS_CTRL_X + chLetter, 0);

                                //Subsampling disabled
                                int dec_temp = System.Convert.ToInt32(lst_highlevelParams[i - 1].DECIMATIONFACTOR_X);
                                // With subsampling off, the slot's decimation factor from
                                // lst_highlevelParams is written minus one, so a factor of 4
                                // writes 3, while Decimation_update receives the factor itself.
                                Update_Decimation_with_GUI(ADPDCL_REG_DECIMATE_X + chLetter, dec_temp - 1);
                                Decimation_update(i, dec_temp);
                            }
                        }

                        chLetter = (char)((int)chLetter + 1);
                    }

                    Thread.Sleep(20);
                }
                else
                {
                    // The same per-slot pass as the playback loop, except that a pending timeslot
                    // control change also sets isChannel2CheckedChanged.
                    for (int i = 1; i <= BIT_POSITION_12; i++)
                    {
                        if (regControlList.Contains("OPMODE_" + chLetter) ||
                         regControlList.Contains(ADPDCL_REG_COUNTS_X + chLetter) ||
                         regControlList.Contains(ADPDCL_REG_TS_CTRL_X + chLetter) ||
                         regControlList.Contains(ADPDCL_REG_DATA_FORMAT_X + chLetter) ||
                         regControlList.Contains(ADPDCL_REG_DATA2_X + chLetter))
                        {
                            string temp = check_slotEnable(i);
                            uarttransferclass.setSlot_outputFormat(i.ToString("x"), temp);
                            //Send OPMODE, DATA_FORMAT and Subsampling register to the device 
                            int temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_OPMODE, true);
                            temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_CTRL_X + chLetter, true);
                            temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA_FORMAT_X + chLetter, true);
                            temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA2_X + chLetter, true);//For reset of slots 
                            temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_COUNTS_X + chLetter, true);
                        }

                        if (regControlList.Contains(ADPDCL_REG_TS_CTRL_X + chLetter))
                        {
                            isChannel2CheckedChanged = true;
                            bit_status = Get_bit_status(Slot_selection.SubSamp_EnableDisable, (i - 1));

                            if (bit_status)
                            {  //Subsampling enable
                                Update_SubSampEnableDisable_with_GUI(ADPDCL_REG_TS_CTRL_X + chLetter, 1);
                            }
                            else
                            { //Subsampling Disable
                                Update_SubSampEnableDisable_with_GUI(ADPDCL_REG_TS_CTRL_X + chLetter, 0);

                                //Subsampling disabled
                                int dec_temp = System.Convert.ToInt32(lst_highlevelParams[i - 1].DECIMATIONFACTOR_X);
                                Update_Decimation_with_GUI(ADPDCL_REG_DECIMATE_X + chLetter, dec_temp - 1);
                                Decimation_update(i, dec_temp);
                            }
                        }

                        chLetter = (char)((int)chLetter + 1);
                    }

                    Thread.Sleep(20);
                }
                // Restarts the letter at 'L' for a downward pass that pairs it with the highest
                // index, BIT_POSITION_11, stepping letter and index down together.
                chLetter = 'L';

                //When slot power is enabled, reset all path related registers in all the enabled slots to begin new logging
                for (int i = BIT_POSITION_11; i >= 0; i--)
                {
                    // The Slot_Power check sits inside the loop, so when that control is not
                    // pending no slot is touched. When it is pending, each index from
                    // BIT_POSITION_11 down to 0 gets its power state sent as "01" or "00" from its
                    // bit. The slot's six path registers are then read.
                    if (regControlList.Contains("Slot_Power"))  //Control enabled
                    {
                        bit_status = Get_bit_status(Slot_selection.Slot_Power_Status, i);

                        if (bit_status)
                        {
                            // slotnum is i + 1 sent in hex, so index 0 sends slot "1" and index 9
                            // sends "a".
                            slotnum = i + 1;
                            uarttransferclass.setSlot_Power(slotnum.ToString("x"), "01");
                        }
                        else
                        {
                            slotnum = i + 1;
                            uarttransferclass.setSlot_Power(slotnum.ToString("x"), "00");
                        }

                        int temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_CTRL_X + chLetter, true);
                        temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_PATH_X + chLetter, true);
                        temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_COUNTS_X + chLetter, true);
                        temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_LED_PULSE_X + chLetter, true);
                        temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_MOD_PULSE_X + chLetter, true);
                        temp1 = m_rc.I2CGetRegisterValue(ADPDCL_REG_DIGINT_LIT_X + chLetter, true);
                    }

                    // The letter steps down in step with i, keeping each register name on the slot
                    // whose power was just sent.
                    chLetter = (char)((int)chLetter - 1);
                }
                UpdateDeviceChanges();

                //Write all the bitmapped register changes to the device
                for (int i = 0; i < bitMapControlList.Count; i++)
                {
                    int regAddr = 0;
                    // bitMapControlList and regValue are parallel lists: name i is written with
                    // value i, so both must be filled in step and regValue must hold at least as
                    // many entries.
                    m_rc.I2CSetRegisterValue(bitMapControlList[i], regValue[i]);

                    //Save register to save config
                    regAddr = m_rc.RegNametoAddress(bitMapControlList[i]);

                    // registersToSave gathers each written register's address once as a UInt16;
                    // the Contains check stops repeated names, or names sharing an address, from
                    // adding duplicates.
                    if (!uarttransferclass.registersToSave.Contains((UInt16)regAddr))
                    {
                        uarttransferclass.registersToSave.Add((UInt16)regAddr);
                    }
                }

                //Write all the other register changes to the device
                for (int i = 0; i < regControlList.Count; i++)
                {
                    // regControlList entries are not written in this loop; it only adds their
                    // addresses to registersToSave.
                    int regAddr = 0;
                    string regName = "";
                    regName = regControlList[i];
                    // Any entry whose name contains the ADPDCL_REG_OPMODE name is saved under that
                    // single register's address rather than under its own name.
                    if (regName.Contains(ADPDCL_REG_OPMODE))
                    {
                        regName = ADPDCL_REG_OPMODE;
                    }
                    regAddr = m_rc.RegNametoAddress(regName);

                    if (!uarttransferclass.registersToSave.Contains((UInt16)regAddr))
                    {
                        uarttransferclass.registersToSave.Add((UInt16)regAddr);
                    }
                }

                // Every remaining RegisterDataGrid entry is written by name, read with true as the
                // second argument and its address recorded. Which entries remain depends on the
                // gate: some branches trim the grid with ClearHighlevelRegChanges or
                // ClearOtherRegChanges, and others leave it untouched.
                for (int i = 0; i < RegisterDataGrid.Count; i++)
                {
                    var kvp = RegisterDataGrid.ElementAt(i);
                    int regAddr = 0;
                    if (kvp.Key == ADPDCL_REG_TS_FREQ)
                    {
                        int regL = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQH);
                    }
                    if (kvp.Key == ADPDCL_REG_TS_FREQH)
                    {
                        int regL = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQ);
                    }
                    m_rc.I2CSetRegisterValue(kvp.Key, kvp.Value);

                    m_rc.I2CGetRegisterValue(kvp.Key, true);
                    regAddr = m_rc.RegNametoAddress(kvp.Key);

                    if (!uarttransferclass.registersToSave.Contains((UInt16)regAddr))
                    {
                        uarttransferclass.registersToSave.Add((UInt16)regAddr);
                    }
                }

                // Init_CLSettings and Coolidge_getSlot run once all writes are done, before the
                // view is reloaded from the device.
                uarttransferclass.Init_CLSettings();
                uarttransferclass.Coolidge_getSlot();

                // The view is reloaded from the device, then InitRegLists empties every pending
                // collection and resets the flags, so a second Apply with no new edits reports
                // nothing to apply.
                UpdateDeviceRegisters();
                Update_SlotEnable();
                UpdateChannel();
                InitRegLists();
                is_internalAvg_changed = false;

                /*Resume playback after the configuration has been applied*/
                if (m_driverclass.is_adpd_playclicked || 
                    m_driverclass.is_ecg_playclicked || 
                    m_driverclass.is_ppg_playclicked ||
                    m_driverclass.is_spo2_playclicked)
                {
                    // The restart mirrors the stop: the same four flags, the same choice of
                    // application type and ADPD restored afterwards. streamStopped returns to
                    // false once the start command has been sent.
                    UpdateGraphSelectionCallback?.Invoke(); //Update GUI selection on operation mode changes - ADPD4100 specific
                    
                    if (m_driverclass.is_ppg_playclicked)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG;
                    }
                    else if (m_driverclass.is_spo2_playclicked)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SPO2_APPLICATION;
                    }
                    else
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                    }
                    uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.UART_START_STREAMING);
                    streamStopped = false;
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                }

                // The syncs and callbacks from here on run only after the writes and any restart
                // have completed without an exception.
                Sync_JsonRegisterSet_ChipView();

                FontColor = Brushes.Black; //Turn Apply button to black

                /*Trigger APPLY button clicked event to chipview to read back the changes*/
                OnRegisterConfigUpdate?.Invoke(true);

                /*ADPD629 specific: update the ODR when no daughter card is connected
                 and neither playback nor logging is running*/
                if (uarttransferclass.isMultiView)
                {
                    // The ODR callback fires only with no daughter card, no playback flag of any
                    // kind and multiview NAND logging off.
                    if (!uarttransferclass.isDCBPresentADPD && 
                        !m_driverclass.is_adpd_playclicked && 
                        !m_driverclass.is_ppg_playclicked &&
                        !m_driverclass.is_ecg_playclicked && 
                        !m_driverclass.is_ppg_ecg_playclicked &&
                        !m_driverclass.is_adxl_playclicked &&
                        !m_driverclass.is_spo2_playclicked &&
                        !uarttransferclass.Multiview_nandflash_enabled_state) //Ensures if logging enabled, ODR not updated.
                    {
                        ODRChangedCallback?.Invoke();
                    }
                }

                // SampleRateChangedCallback is raised with true on every successful apply,
                // whatever was changed.
                SampleRateChangedCallback?.Invoke(true);

                //Set Font color to default black color after applying the settings to device..
                SetDefaultFontColor();

                //ADPD629 Slot WhiteBg overlay Event raising
                if (uarttransferclass.isMultiView && uarttransferclass.selectedUseCase == "Usecase 5")
                {
                    // Raised only in the multiview case when selectedUseCase equals the exact
                    // string "Usecase 5".
                    SlotStatusChangedCallback?.Invoke();
                }

                //To alert when user puts more than 2 slots, more than 17 LED pulses and 1000Hz for ADPD4x00
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ADPD && 
                    !uarttransferclass.isMultiView)
                {
                    // At exactly 1000 a warning follows the successful write. Over BLE it adds
                    // that streaming at this rate is not supported; otherwise it only states the
                    // pulse and slot limits. The values have already been written at this point.
                    if (SAMPLING_FREQ == 1000) //Restrict changing frequency to 1000Hz in BLE
                    {
                        string str = "ADPD at 1000Hz is not supported in streaming over BLE, try NAND flash logging. Maximum 17 pulse and 2 slots are allowed";
                        if (!uarttransferclass.is_BLE_connected)
                        {
                            str = "Maximum 17 pulse and 2 slots are allowed";
                        }                        
                        AlertDialog.MessageBoxShow(str, "Not supported",
                        AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                    }
                }

            }
            catch (Exception ex)
            {
                // On failure, InitRegLists drops the pending edits before the device is read
                // again, so nothing half-applied stays pending in the view.
                Console.WriteLine(ex.Message);
                uarttransferclass.is_applyclicked = false;
                InitRegLists();
                // The reload has its own try, so a second failure still lets streaming restart and
                // the alert appear.
                try
                {
                    UpdateDeviceRegisters();
                }
                catch (Exception readEx)
                {
                    Console.WriteLine(readEx.Message);
                }
                // Streaming restarts only if this call stopped it, under the same application type
                // as the stop; the finally block puts ADPD back even when the start command
                // throws.
                if (streamStopped)
                {
                    try
                    {
                        if (m_driverclass.is_ppg_playclicked)
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PPG;
                        }
                        else if (m_driverclass.is_spo2_playclicked)
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SPO2_APPLICATION;
                        }
                        else
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                        }
                        uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.UART_START_STREAMING);
                    }
                    catch (Exception startEx)
                    {
                        Console.WriteLine(startEx.Message);
                    }
                    finally
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                    }
                }
                // The failing exception's message is appended to the alert text.
                AlertDialog.MessageBoxShow("Configuration could not be applied to the device. " + ex.Message, "Changes not applied",
                AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
            }
        }

        /// <summary>
        /// Removes from RegisterDataGrid every entry whose name contains any of the listed
        /// high-level prefixes, walking from the last index down. Matching is by substring, so a
        /// per-slot name built from ADPDCL_REG_TS_CTRL_X plus a slot letter matches that prefix.
        /// ClearOtherRegChanges tests the same list negated, so both lists must stay identical for
        /// the two methods to split the grid into complementary halves.
        /// </summary>
        public void ClearHighlevelRegChanges()
        {
            int count = RegisterDataGrid.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                var kvp = RegisterDataGrid.ElementAt(i);
                string regName = kvp.Key;
                if (regName.Contains(ADPDCL_REG_OPMODE) ||
                    regName.Contains(ADPDCL_REG_TS_FREQ) ||
                    regName.Contains(ADPDCL_REG_TS_FREQH) ||
                    regName.Contains(ADPDCL_REG_TS_CTRL_X) ||
                    regName.Contains(ADPDCL_REG_AFE_TRIM_X) ||
                    regName.Contains(ADPDCL_REG_LED_POW12_X) ||
                    regName.Contains(ADPDCL_REG_LED_POW34_X) ||
                    regName.Contains(ADPDCL_REG_COUNTS_X) ||
                    regName.Contains(ADPDCL_REG_PERIOD_X) ||
                    regName.Contains(ADPDCL_REG_LED_PULSE_X) ||
                    regName.Contains(ADPDCL400x_REG_INTEG_SETUP_X) ||
                    regName.Contains(ADPDCL410x_REG_INTEG_SETUP_X) ||
                    regName.Contains(ADPDCL400x_REG_INTEG_OS_X) ||
                    regName.Contains(ADPDCL410x_REG_INTEG_OS_X) ||
                    regName.Contains(ADPDCL400x_REG_DATA_FORMAT_X) ||
                    regName.Contains(ADPDCL410x_REG_DATA_FORMAT_X) ||
                    regName.Contains(ADPDCL_REG_DATA2_X) ||
                    regName.Contains(ADPDCL_REG_DECIMATE_X)
                    ) //Highlevel registers are not applied in this state
                {
                    //Remove this profile entry
                    RegisterDataGrid.Remove(regName);
                }
            }
        }

        /// <summary>
        /// Removes exactly the entries ClearHighlevelRegChanges would keep: an entry goes when its
        /// name contains none of the prefixes. Example: a per-slot LED pulse entry stays, while a
        /// name matching no prefix is removed.
        /// </summary>
        public void ClearOtherRegChanges()
        {
            int count = RegisterDataGrid.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                var kvp = RegisterDataGrid.ElementAt(i);
                string regName = kvp.Key;
                if (!regName.Contains(ADPDCL_REG_OPMODE) &&
                    !regName.Contains(ADPDCL_REG_TS_FREQ) &&
                    !regName.Contains(ADPDCL_REG_TS_FREQH) &&
                    !regName.Contains(ADPDCL_REG_TS_CTRL_X) &&
                    !regName.Contains(ADPDCL_REG_AFE_TRIM_X) &&
                    !regName.Contains(ADPDCL_REG_LED_POW12_X) &&
                    !regName.Contains(ADPDCL_REG_LED_POW34_X) &&
                    !regName.Contains(ADPDCL_REG_COUNTS_X) &&
                    !regName.Contains(ADPDCL_REG_PERIOD_X) &&
                    !regName.Contains(ADPDCL_REG_LED_PULSE_X) &&
                    !regName.Contains(ADPDCL400x_REG_INTEG_SETUP_X) &&
                    !regName.Contains(ADPDCL410x_REG_INTEG_SETUP_X) &&
                    !regName.Contains(ADPDCL400x_REG_INTEG_OS_X) &&
                    !regName.Contains(ADPDCL410x_REG_INTEG_OS_X) &&
                    !regName.Contains(ADPDCL400x_REG_DATA_FORMAT_X) &&
                    !regName.Contains(ADPDCL410x_REG_DATA_FORMAT_X) &&
                    !regName.Contains(ADPDCL_REG_DATA2_X) &&
                    !regName.Contains(ADPDCL_REG_DECIMATE_X)
                    ) //Keep only the Highlevel registers
                {
                    //Remove this profile entry
                    RegisterDataGrid.Remove(regName);
                }
            }
        }

        /// <summary>
        /// Resets all pending state: the five collections, the three change flags and Apply. Most
        /// drop-and-return paths in ApplyButtonClicked end here, except the sampling frequency
        /// check, and so do a successful write and a failed one. Exceptions are only written to the
        /// console.
        /// </summary>
        public void InitRegLists()
        {
            try
            {
                //Init all the control lists and data structures
                regControlList.Clear();
                regNamesList.Clear();
                regValue.Clear();
                RegisterDataGrid.Clear();
                bitMapControlList.Clear();

                IsApplyEnabled = false;
                IsHighLevelChanged = false;
                IsHighlevelRegisterValueChanged = false;
                IsOtherRegisterValueChanged = false;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in InitRegLists API " + ex.Message);
            }
        }

        #endregion

        #region PrivateAPI 
        /// <summary>
        /// Opens the chip view only when no playback flag is set, multiview NAND flash logging is
        /// off and an ADPD multiview setup has no daughter card. The checks run in that order, so
        /// only the first blocking reason is shown. In automation test mode a blocked attempt
        /// records chipview as the string "false".
        /// </summary>
        private void ChipViewClicked(Object obj)
        {
            if (m_driverclass.is_adpd_playclicked || 
                m_driverclass.is_ppg_playclicked || 
                m_driverclass.is_ecg_playclicked || 
                m_driverclass.is_ppg_ecg_playclicked ||
                m_driverclass.is_adxl_playclicked ||
                m_driverclass.is_spo2_playclicked)
            {
                string strInfoMsg;
                strInfoMsg = "Stop playback and then try to open Chipview";
                DisplayMessage(strInfoMsg, null, 5);
                if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.TRUE)
                {
                    UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.chipview = "false";
                    
                }
            }
            else if (uarttransferclass.Multiview_nandflash_enabled_state)
            {
                string strInfoMsg;
                strInfoMsg = "Stop logging to open Chipview";
                DisplayMessage(strInfoMsg, null, 3);
                if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.TRUE)
                {
                    UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.chipview = "false";
                    
                }
            }
            else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.ADPD &&
                    uarttransferclass.isMultiView && uarttransferclass.isDCBPresentADPD)
            {
                string strInfoMsg;
                strInfoMsg = "DCB is present. Chipview is not allowed.";
                DisplayMessage(strInfoMsg, null, 5);
                if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.TRUE)
                {
                    UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.chipview = "false";
                    
                }
            }
            else
                OnChipView_Clicked();
        }
        #endregion
    }
}
