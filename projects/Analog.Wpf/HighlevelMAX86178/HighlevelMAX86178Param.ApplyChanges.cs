/*
 * Applies pending register and high-level configuration edits from the GUI to the device when
 * Apply is clicked. ApplyButtonClicked first sends the chosen output data rate. It then decides
 * which of three change groups may go through: high-level configuration, high-level registers and
 * other registers. The decision depends on the device type, on whether a stream is playing and on
 * whether multi-view NAND flash logging is on. Refused edits are dropped either by pruning the
 * pending lists or by reloading from the device and returning; accepted edits are written slot by
 * slot, then as bit-map and data-grid registers, with their addresses collected into a save list
 * and a running stream paused before and restarted after. ClearHighlevelRegChanges and
 * ClearOtherRegChanges prune RegisterDataGrid by one shared set of register-name patterns, each
 * keeping the complement of the other, and InitRegLists resets every pending list and change flag
 * when a pass ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MVVM_Framework;
using Analog.Generic;
using Analog.Register;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using System.Windows.Media;
using System.Threading;
using System.Windows.Controls.Primitives;
using static Analog.Register.RegisterClass;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;
using static Analog.NetworkTransferClass.M2M2CommandSerializer;

using static Highlevel.MainWindow;
namespace HighlevelMAX86178
{
    // <summary>
    // Handles all events intiated fromGUI via user.
    // </summary>
    // <seealso cref="ADPD_GUI.BaseViewModel" />
    public partial class HighlevelMAX86178Param : BaseViewModel, INotifyPropertyChanged
    {
        #region event handler
        /// <summary>
        /// handlers for Apply button on registers tab
        /// 
        /// </summary>
        public void ApplyButtonClicked(object obj)
        {
            {
                // Maps the ODR combo index to a rate: 0 gives 25, 1 gives 50 and 2 gives 100. Any
                // other index leaves SAMP_FREQUENCY_MAX86178 at its previous value.
                if (SelectedIndexODR == 0)
                {
                    uarttransferclass.SAMP_FREQUENCY_MAX86178 = 25;
                }
                else if(SelectedIndexODR == 1)
                {
                    uarttransferclass.SAMP_FREQUENCY_MAX86178 = 50;
                }
                else if (SelectedIndexODR == 2)
                {
                    uarttransferclass.SAMP_FREQUENCY_MAX86178 = 100;
                }

                // The rate is sent on every Apply, before any of the checks below, so it reaches
                // the device even when the rest of the edits are later refused. For example, index
                // 1 sends 50 cast to ushort.
                uarttransferclass.m2m2_SENSOR_SH_SET_FREQUENCY((ushort)uarttransferclass.SAMP_FREQUENCY_MAX86178, SH_DEVICE_ENUM.SH_DEVICE_MAX86178);

                var out_message = "";
                // Only the VSM_COOLIDGE_V2 path splits edits into the three groups flagged by
                // IsHighLevelChanged, IsHighlevelRegisterValueChanged and
                // IsOtherRegisterValueChanged. Every other VSM type uses the all-or-nothing rule
                // in the outer else branch.
                if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_COOLIDGE_V2)
                {
                    // In multi-view with a DCB present, every edit is refused. All pending lists
                    // are emptied, values are reloaded from the device and the flags are reset
                    // before returning, so nothing below runs.
                    if (uarttransferclass.isMultiView && uarttransferclass.isDCBPresentADPD)
                    {
                        out_message = "Note: DCB is present. Configuration changes are not allowed.";
                        AlertDialog.MessageBoxShow(out_message, "Changes not applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                        RegisterDataGrid.Clear();
                        bitMapControlList.Clear();
                        regControlList.Clear();
                        regNamesList.Clear();
                        regValue.Clear();
                        UpdateDeviceRegisters();
                        InitRegLists();
                        return;
                    }
                    // While any of the six play flags is set, high-level configuration and
                    // high-level register edits are refused and only other register edits may
                    // pass. The branches run from three flags combined down to single flags, so
                    // the first matching combination wins.
                    if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked || m_driverclass.is_adxl_playclicked || m_driverclass.is_spo2_playclicked)
                    {
                        // Emptying regControlList and bitMapControlList drops the slot and bit-map
                        // control edits, and ClearHighlevelRegChanges strips the high-level
                        // entries from RegisterDataGrid. Only other registers are left for the
                        // apply block below.
                        if (IsHighLevelChanged && IsHighlevelRegisterValueChanged && IsOtherRegisterValueChanged)
                        {
                            var meg = "Stop playback to change any Highlevel configuration or associated register changes. " +
                            "Other register changes are applied successfully.";
                            AlertDialog.MessageBoxShow(meg, "Stop playback", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                            ClearHighlevelRegChanges();
                        }
                        else if (IsHighLevelChanged && IsOtherRegisterValueChanged)
                        {
                            // The high-level register flag is clear here, so only the control
                            // lists are emptied and RegisterDataGrid is written as it stands.
                            var meg = "Stop playback to change any Highlevel configuration. " +
                            "Other register changes are applied successfully.";
                            AlertDialog.MessageBoxShow(meg, "Stop playback", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                        }
                        else if (IsHighLevelChanged && IsHighlevelRegisterValueChanged)
                        {
                            // With no other register edit to keep, the whole pass is abandoned.
                            // The grid is cleared, device values are reloaded and InitRegLists
                            // resets the flags before returning.
                            out_message = "Stop playback to change any Highlevel configuration or associated register changes.";
                            AlertDialog.MessageBoxShow(out_message, "Stop playback", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                            RegisterDataGrid.Clear();
                            UpdateDeviceRegisters();
                            InitRegLists();
                            return;
                        }
                        else if (IsHighlevelRegisterValueChanged && IsOtherRegisterValueChanged)
                        {
                            var meg = "Stop playback to change any Highlevel regsiters. " +
                            "Other register changes are applied successfully.";
                            AlertDialog.MessageBoxShow(meg, "Stop playback", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                            ClearHighlevelRegChanges();
                        }
                        else if (IsHighLevelChanged)
                        {
                            // RegisterDataGrid is not cleared in this branch, but InitRegLists
                            // empties it anyway, so the end state matches the other refusal
                            // branches.
                            out_message = "Stop playback to change any Highlevel configuration.";
                            AlertDialog.MessageBoxShow(out_message, "Changes not applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                            UpdateDeviceRegisters();
                            InitRegLists();
                            return;
                        }
                        else if (IsHighlevelRegisterValueChanged)
                        {
                            out_message = "Stop playback to change any Highlevel register configuration.";
                            AlertDialog.MessageBoxShow(out_message, "Changes not applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                            RegisterDataGrid.Clear();
                            UpdateDeviceRegisters();
                            InitRegLists();
                            return;
                        }
                        else if (IsOtherRegisterValueChanged)
                        {
                            // Only other register edits are pending, so they fall through to the
                            // apply block untouched. The success message is shown before the
                            // writes actually run.
                            var meg = "Register changes are successfully applied.";
                            AlertDialog.MessageBoxShow(meg, "Changes applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                        }
                        else
                        {
                            // DisplayMessage is given 3 as its last argument. Nothing is written,
                            // and the tracking state is reset before returning.
                            var msg = "No changes to apply";
                            DisplayMessage(msg, null, 3);
                            UpdateDeviceRegisters();
                            InitRegLists();
                            return;
                        }
                    }
                    else if (uarttransferclass.isMultiView && uarttransferclass.Multiview_nandflash_enabled_state)
                    {
                        // Multi-view NAND flash logging gets the same branch structure and
                        // outcomes as playback, with the messages worded for logging instead.
                        if (IsHighLevelChanged && IsHighlevelRegisterValueChanged && IsOtherRegisterValueChanged)
                        {
                            var meg = "Stop NAND Flash logging to change any Highlevel configuration or associated register changes. " +
                            "Other register changes are applied successfully.";
                            AlertDialog.MessageBoxShow(meg, "Stop logging", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                            ClearHighlevelRegChanges();
                        }
                        else if (IsHighLevelChanged && IsOtherRegisterValueChanged)
                        {
                            var meg = "Stop NAND Flash logging to change any Highlevel configuration. " +
                            "Other register changes are applied successfully.";
                            AlertDialog.MessageBoxShow(meg, "Stop logging", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                        }
                        else if (IsHighLevelChanged && IsHighlevelRegisterValueChanged)
                        {
                            out_message = "Stop NAND Flash logging to change any Highlevel configuration or associated register changes.";
                            AlertDialog.MessageBoxShow(out_message, "Stop logging", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                            RegisterDataGrid.Clear();
                            UpdateDeviceRegisters();
                            InitRegLists();
                            return;
                        }
                        else if (IsHighlevelRegisterValueChanged && IsOtherRegisterValueChanged)
                        {
                            var meg = "Stop NAND Flash logging to change any Highlevel regsiters. " +
                            "Other register changes are applied successfully.";
                            AlertDialog.MessageBoxShow(meg, "Stop logging", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                            ClearHighlevelRegChanges();
                        }
                        else if (IsHighLevelChanged)
                        {
                            out_message = "Stop NAND Flash logging to change any Highlevel configuration.";
                            AlertDialog.MessageBoxShow(out_message, "Changes not applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                            UpdateDeviceRegisters();
                            InitRegLists();
                            return;
                        }
                        else if (IsHighlevelRegisterValueChanged)
                        {
                            out_message = "Stop NAND Flash logging to change any Highlevel register configuration.";
                            AlertDialog.MessageBoxShow(out_message, "Changes not applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                            RegisterDataGrid.Clear();
                            UpdateDeviceRegisters();
                            InitRegLists();
                            return;
                        }
                        else if (IsOtherRegisterValueChanged)
                        {
                            var meg = "Register changes are successfully applied.";
                            AlertDialog.MessageBoxShow(meg, "Changes applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            regControlList.Clear();
                            bitMapControlList.Clear();
                        }
                        else
                        {
                            var msg = "No changes to apply";
                            DisplayMessage(msg, null, 3);
                            UpdateDeviceRegisters();
                            InitRegLists();
                            return;
                        }
                    }
                    else
                    {
                        // With no stream and no logging the rule is reversed. High-level edits are
                        // applied, and other register edits are removed from RegisterDataGrid by
                        // ClearOtherRegChanges, matching the message that those are only accepted
                        // during playback or logging.
                        if (IsHighLevelChanged && IsHighlevelRegisterValueChanged && IsOtherRegisterValueChanged)
                        {
                            var meg = "Highlevel configuration or associated register changes applied successfully. " +
                            "Other register changes are allowed only during playback/NAND flash logging.";
                            AlertDialog.MessageBoxShow(meg, "Highlevel changes applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            ClearOtherRegChanges();
                        }
                        else if (IsHighLevelChanged && IsOtherRegisterValueChanged)
                        {
                            var meg = "Highlevel configuration changes applied successfully. " +
                            "Other register changes are allowed only during playback/NAND flash logging.";
                            AlertDialog.MessageBoxShow(meg, "Highlevel changes applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            ClearOtherRegChanges();
                        }
                        else if (IsHighLevelChanged && IsHighlevelRegisterValueChanged)
                        {
                            // Both high-level groups pass and there are no other register edits,
                            // so nothing is pruned.
                            var meg = "Highlevel configuration or associated register changes applied successfully.";
                            AlertDialog.MessageBoxShow(meg, "Highlevel changes applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        }
                        else if (IsHighlevelRegisterValueChanged && IsOtherRegisterValueChanged)
                        {
                            var meg = "Highlevel register changes applied successfully. " +
                            "Other register changes are allowed only during playback/NAND flash logging.";
                            AlertDialog.MessageBoxShow(meg, "Highlevel changes applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            ClearOtherRegChanges();
                        }
                        else if (IsHighLevelChanged)
                        {
                            var meg = "Highlevel configuration changes applied successfully.";
                            AlertDialog.MessageBoxShow(meg, "Highlevel changes applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        }
                        else if (IsHighlevelRegisterValueChanged)
                        {
                            var meg = "Highlevel register changes applied successfully.";
                            AlertDialog.MessageBoxShow(meg, "Highlevel changes applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            IsApplyEnabled = false;
                        }
                        else if (IsOtherRegisterValueChanged)
                        {
                            // Only other register edits are pending and none are allowed in this
                            // state, so the grid is cleared, values are reloaded and the pass ends
                            // without writing.
                            var meg = "Registers other than Highlevel registers can only be changed during playback/NAND Flash logging.";
                            AlertDialog.MessageBoxShow(meg, "Changes not applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
                            RegisterDataGrid.Clear();
                            UpdateDeviceRegisters();
                            InitRegLists();
                            return;
                        }
                        else
                        {
                            // No change flag is set. The message reports success, but only
                            // InitRegLists runs before returning, so nothing is sent to the
                            // device.
                            var meg = "Register changes are successfully applied.";
                            AlertDialog.MessageBoxShow(meg, "Changes applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            InitRegLists();
                            return;
                        }
                    }
                }
                else
                {
                    // For any VSM type other than VSM_COOLIDGE_V2, a running stream blocks every
                    // edit. All pending collections are emptied and values are reloaded from the
                    // device.
                    if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked || m_driverclass.is_adxl_playclicked || m_driverclass.is_spo2_playclicked)
                    {
                        out_message = "Stop playback to change any configuration.";
                        AlertDialog.MessageBoxShow(out_message, "Changes not applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Error);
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
                        // Without a running stream, everything falls through to the apply block.
                        // The success message appears before the writes are made.
                        var meg = "Configuration changes applied successfully.";
                        AlertDialog.MessageBoxShow(meg, "Changes applied", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                    }
                }

                // Any exception below is printed and swallowed. The steps after the failing one
                // are skipped, including the InitRegLists reset and the stream restart.
                try
                {
                    // ApplicationType is held at TEMPERATURE_APPLICATION and is switched to the
                    // streaming application only around each SendCommand, then set back.
                    m2m2_class.ApplicationType = APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    uarttransferclass.is_applyclicked = true;
                    int slot_bitmap;
                    // asciichar tracks the slot letter. It starts at 'A' and advances once per
                    // loop pass, so slot i uses letter 'A' + i - 1; for example, i = 3 gives 'C'.
                    char asciichar = 'A';
                    // Only these four play flags pause and resume the stream.
                    // is_ppg_ecg_playclicked and is_adxl_playclicked still block high-level edits
                    // above but do not trigger the pause here.
                    if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_spo2_playclicked)
                    {
                        if (m_driverclass.is_ppg_playclicked)
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.PPG_APPLICATION;
                        }
                        else if(m_driverclass.is_spo2_playclicked)
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SPO2_APPLICATION;
                        }
                        else
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                        }
                        // The pause request goes out with ApplicationType set to PPG or SPO2 when
                        // those are playing, and TEMPERATURE otherwise. ApplicationType is
                        // restored right after, and the code waits 50 ms before the register
                        // traffic starts.
                        uarttransferclass.SendCommand(UARTCommands.M2M2_APP_COMMON_CMD_STREAM_PAUSE_REQ);
                        m2m2_class.ApplicationType = APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                        Thread.Sleep(50);
                        //update subsample and decimation changes for ADPD

                        for (int i = 1; i <= BIT_POSITION_12; i++)
                        {
                            // A slot is reconfigured when any of its opmode, counts, timeslot
                            // control, data format or DATA2 names is in regControlList. Each name
                            // is a base name plus the slot letter, for example "OPMODE_C" for slot
                            // 3.
                            if (regControlList.Contains("OPMODE_" + asciichar.ToString()) || regControlList.Contains(ADPDCL_REG_COUNTS_X + asciichar.ToString()) ||
                            regControlList.Contains(ADPDCL_REG_TS_CTRL_X + asciichar.ToString()) || regControlList.Contains(ADPDCL_REG_DATA_FORMAT_X + asciichar.ToString()) ||
                                regControlList.Contains(ADPDCL_REG_DATA2_X + asciichar.ToString()))
                            {
                                // The slot number is passed in lowercase hex together with the
                                // check_slotEnable result; for example, slot 10 becomes "a". Five
                                // I2CGetRegisterValue calls then follow: one on the shared OPMODE
                                // register and four on this slot's registers.
                                string slotEN_Contddl = check_slotEnable(i);
                                uarttransferclass.setSlot_outputFormat(i.ToString("x"), slotEN_Contddl);
                                m_rc.I2CGetRegisterValue(ADPDCL_REG_OPMODE, true);
                                m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_CTRL_X + asciichar.ToString(), true);
                                m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA_FORMAT_X + asciichar.ToString(), true);
                                m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA2_X + asciichar.ToString(), true);
                                m_rc.I2CGetRegisterValue(ADPDCL_REG_COUNTS_X + asciichar.ToString(), true);
                            }
                            // When this slot's timeslot control changed, bit i - 1 of
                            // SubSamp_EnableDisable picks the mode. A set bit writes 1 to the
                            // subsample field. A clear bit writes 0 and also programs decimation
                            // from lst_highlevelParams[i - 1].
                            if (regControlList.Contains(ADPDCL_REG_TS_CTRL_X + asciichar.ToString()))
                            {
                                if (Get_bit_status(Slot_selection.SubSamp_EnableDisable, i - 1))
                                {
                                    Update_SubSampEnableDisable_with_GUI(ADPDCL_REG_TS_CTRL_X + asciichar.ToString(), 1);
                                }
                                else
                                {
                                    Update_SubSampEnableDisable_with_GUI(ADPDCL_REG_TS_CTRL_X + asciichar.ToString(), 0);
                                    // The decimate register is given the factor minus one; for
                                    // example, a DECIMATIONFACTOR_X of 4 writes 3.
                                    // Decimation_update receives the unreduced factor.
                                    int decimationFactor = Convert.ToInt32(lst_highlevelParams[i - 1].DECIMATIONFACTOR_X);
                                    Update_Decimation_with_GUI(ADPDCL_REG_DECIMATE_X + asciichar.ToString(), decimationFactor - 1);
                                    Decimation_update(i, decimationFactor);
                                }
                            }
                            asciichar++;
                        }
                        // Waits 20 ms after the per-slot pass, before the slot power loop begins.
                        Thread.Sleep(20);
                    }
                    else
                    {
                        // This is the same per-slot pass as in the streaming branch, but with no
                        // pause. It also sets isChannel2CheckedChanged whenever a slot's timeslot
                        // control changed.
                        for (int i = 1; i <= BIT_POSITION_12; i++)
                        {
                            if (regControlList.Contains("OPMODE_" + asciichar.ToString()) || regControlList.Contains(ADPDCL_REG_COUNTS_X + asciichar.ToString()) ||
                            regControlList.Contains(ADPDCL_REG_TS_CTRL_X + asciichar.ToString()) || regControlList.Contains(ADPDCL_REG_DATA_FORMAT_X + asciichar.ToString()) ||
                                regControlList.Contains(ADPDCL_REG_DATA2_X + asciichar.ToString()))
                            {
                                string slotEN_Cont = check_slotEnable(i);
                                uarttransferclass.setSlot_outputFormat(i.ToString("x"), slotEN_Cont);
                                m_rc.I2CGetRegisterValue(ADPDCL_REG_OPMODE, true);
                                m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_CTRL_X + asciichar.ToString(), true);
                                m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA_FORMAT_X + asciichar.ToString(), true);
                                m_rc.I2CGetRegisterValue(ADPDCL_REG_DATA2_X + asciichar.ToString(), true);
                                m_rc.I2CGetRegisterValue(ADPDCL_REG_COUNTS_X + asciichar.ToString(), true);
                            }
                            if (regControlList.Contains(ADPDCL_REG_TS_CTRL_X + asciichar.ToString()))
                            {
                                isChannel2CheckedChanged = true;
                                if (Get_bit_status(Slot_selection.SubSamp_EnableDisable, i - 1))
                                {
                                    Update_SubSampEnableDisable_with_GUI(ADPDCL_REG_TS_CTRL_X + asciichar.ToString(), 1);
                                }
                                else
                                {
                                    Update_SubSampEnableDisable_with_GUI(ADPDCL_REG_TS_CTRL_X + asciichar.ToString(), 0);
                                    int decimationFactor = Convert.ToInt32(lst_highlevelParams[i - 1].DECIMATIONFACTOR_X);
                                    Update_Decimation_with_GUI(ADPDCL_REG_DECIMATE_X + asciichar.ToString(), decimationFactor - 1);
                                    Decimation_update(i, decimationFactor);
                                }
                            }
                            asciichar++;
                        }
                        Thread.Sleep(20);
                    }

                    //update slot enable/disable
                    asciichar = 'L';
                    // Slot power runs from bit BIT_POSITION_11 down to 0 while the letter counts
                    // down from 'L'. slot_bitmap = i + 1 turns the bit index into a 1-based slot
                    // number in hex: bit 0 gives "1" and bit 9 gives "a". The slot is sent with
                    // "01" when its Slot_Power_Status bit is set and "00" otherwise.
                    for (int i = BIT_POSITION_11; i >= 0; i--)
                    {
                        // This check does not depend on i. Either every slot in the loop is
                        // processed or none is, depending on whether "Slot_Power" is among the
                        // changed controls.
                        if (regControlList.Contains("Slot_Power"))
                        {
                            if (Get_bit_status(Slot_selection.Slot_Power_Status, i))
                            {
                                slot_bitmap = i + 1;
                                uarttransferclass.setSlot_Power(slot_bitmap.ToString("x"), "01");
                            }
                            else
                            {
                                slot_bitmap = i + 1;
                                uarttransferclass.setSlot_Power(slot_bitmap.ToString("x"), "00");
                            }
                            // After each power write, I2CGetRegisterValue runs on six of that
                            // slot's registers, named by base plus the current letter.
                            m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_CTRL_X + asciichar.ToString(), true);
                            m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_PATH_X + asciichar.ToString(), true);
                            m_rc.I2CGetRegisterValue(ADPDCL_REG_COUNTS_X + asciichar.ToString(), true);
                            m_rc.I2CGetRegisterValue(ADPDCL_REG_LED_PULSE_X + asciichar.ToString(), true);
                            m_rc.I2CGetRegisterValue(ADPDCL_REG_MOD_PULSE_X + asciichar.ToString(), true);
                            m_rc.I2CGetRegisterValue(ADPDCL_REG_DIGINT_LIT_X + asciichar.ToString(), true);
                        }
                        asciichar--;
                    }
                    UpdateDeviceChanges();
                    //update bit map registers
                    for (int i = 0; i < bitMapControlList.Count; i++)
                    {
                        int registerAddr = 0;
                        // bitMapControlList and regValue are read at the same index, so the two
                        // lists must stay the same length and in matching order. Each register
                        // written here has its address added to registersToSave.
                        m_rc.I2CSetRegisterValue(bitMapControlList[i], regValue[i]);
                        registerAddr = m_rc.RegNametoAddress(bitMapControlList[i]);
                        // The Contains check keeps registersToSave free of duplicates when several
                        // edits land on one address.
                        if (!uarttransferclass.registersToSave.Contains((ushort)registerAddr))
                        {
                            uarttransferclass.registersToSave.Add((ushort)registerAddr);
                        }

                    }
                    //update control registers
                    for (int i = 0; i < regControlList.Count; i++)
                    {
                        int registerAddr = 0;
                        string regName = regControlList[i];
                        // Every per-slot opmode name such as "OPMODE_A" contains the OPMODE base
                        // name, so all of them collapse to the single ADPDCL_REG_OPMODE address.
                        // Control registers are only added to the save list in this loop, not
                        // written.
                        if (regName.Contains(ADPDCL_REG_OPMODE))
                        {
                            regName = ADPDCL_REG_OPMODE;
                        }
                        registerAddr = m_rc.RegNametoAddress(regName);
                        if (!uarttransferclass.registersToSave.Contains((ushort)registerAddr))
                        {
                            uarttransferclass.registersToSave.Add((ushort)registerAddr);
                        }

                    }
                    //update highlevel registers under datagrid
                    for (int i = 0; i < RegisterDataGrid.Count; i++)
                    {
                        // Each data-grid entry maps a register name to a value. It is written with
                        // I2CSetRegisterValue, then passed to I2CGetRegisterValue, and its address
                        // is added to registersToSave once.
                        KeyValuePair<string, int> d = RegisterDataGrid.ElementAt(i);
                        int registerAddr = 0;
                        if (d.Key == ADPDCL_REG_TS_FREQ)
                        {
                            m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQH);
                        }
                        if (d.Key == ADPDCL_REG_TS_FREQH)
                        {
                            m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_FREQ);
                        }
                        m_rc.I2CSetRegisterValue(d.Key, d.Value);
                        m_rc.I2CGetRegisterValue(d.Key, true);
                        registerAddr = m_rc.RegNametoAddress(d.Key);
                        if (!uarttransferclass.registersToSave.Contains((ushort)registerAddr))
                        {
                            uarttransferclass.registersToSave.Add((ushort)registerAddr);
                        }

                    }
                    // After all writes, the settings and slots are refreshed through the transfer
                    // class, device values are reloaded and the slot-enable and channel state is
                    // rebuilt. InitRegLists comes last so the pending lists are not emptied before
                    // the loops above have used them.
                    uarttransferclass.Init_CLSettings();
                    uarttransferclass.Coolidge_getSlot();
                    UpdateDeviceRegisters();
                    Update_SlotEnable();
                    UpdateChannel();
                    InitRegLists();
                    is_internalAvg_changed = false;

                    // Restarts a stream paused earlier, using the same ApplicationType choice as
                    // the pause request, after UpdateGraphSelectionCallback has run.
                    if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_spo2_playclicked)
                    {
                        UpdateGraphSelectionCallback?.Invoke();
                        if (m_driverclass.is_ppg_playclicked)
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.PPG_APPLICATION;
                        }
                        else if (m_driverclass.is_spo2_playclicked)
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SPO2_APPLICATION;
                        }
                        else
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                        }
                        uarttransferclass.SendCommand(UARTCommands.M2M2_APP_COMMON_CMD_STREAM_START_REQ);
                        m2m2_class.ApplicationType = APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                    }

                    FontColor = Brushes.Black;
                    OnRegisterConfigUpdate?.Invoke(true);
                    // ODRChangedCallback fires only in multi-view with no DCB, none of the six
                    // play flags set and no NAND logging. SampleRateChangedCallback, below it,
                    // fires on every pass that reaches this point.
                    if (uarttransferclass.isMultiView && !uarttransferclass.isDCBPresentADPD && !m_driverclass.is_adpd_playclicked && !m_driverclass.is_ppg_playclicked && !m_driverclass.is_ecg_playclicked
                    && !m_driverclass.is_ppg_ecg_playclicked && !m_driverclass.is_adxl_playclicked && !m_driverclass.is_spo2_playclicked && !uarttransferclass.Multiview_nandflash_enabled_state)
                    {
                        ODRChangedCallback?.Invoke();
                    }
                    SampleRateChangedCallback?.Invoke(true);
                    SetDefaultFontColor();
                    // SlotStatusChangedCallback fires only in multi-view when the selected use
                    // case tag equals "Usecase 5" exactly.
                    if (uarttransferclass.isMultiView && uarttransferclass.selectedUseCaseTag == "Usecase 5")
                    {
                        SlotStatusChangedCallback?.Invoke();
                    }
                }
                catch (Exception ex)
                {
                    // The exception message goes both to the console and to ExceptionPrint.
                    Console.WriteLine(ex.Message);
                    ExceptionPrint.PrintError(ex.Message);
                }
            }
        }
        #endregion
        /// <summary>
        /// Removes every RegisterDataGrid entry whose name contains one of the high-level base
        /// names: OPMODE, the two TS_FREQ names, and the per-slot control, trim, LED, counts,
        /// period, integrator, data format, DATA2 and decimate names for both 400x and 410x.
        /// Substring matching catches the per-slot names built from those bases.
        /// </summary>
        public void ClearHighlevelRegChanges()
        {
            // Walks from the last index down while removing entries, so the loop bound is not
            // thrown off by the shrinking count.
            for (int i = RegisterDataGrid.Count - 1; i >= 0; i--)
            {
                KeyValuePair<string, int> d = RegisterDataGrid.ElementAt(i);
                string key = d.Key;
                if (key.Contains(ADPDCL_REG_OPMODE) || key.Contains(ADPDCL_REG_TS_FREQ) ||
                key.Contains(ADPDCL_REG_TS_FREQH) || key.Contains(ADPDCL_REG_TS_CTRL_X) || key.Contains(ADPDCL_REG_AFE_TRIM_X) ||
                key.Contains(ADPDCL_REG_LED_POW12_X) || key.Contains(ADPDCL_REG_LED_POW34_X) || key.Contains(ADPDCL_REG_COUNTS_X) ||
                key.Contains(ADPDCL_REG_PERIOD_X) || key.Contains(ADPDCL_REG_LED_PULSE_X) || key.Contains(ADPDCL400x_REG_INTEG_SETUP_X) ||
                key.Contains(ADPDCL410x_REG_INTEG_SETUP_X) || key.Contains(ADPDCL400x_REG_INTEG_OS_X) ||
                key.Contains(ADPDCL410x_REG_INTEG_OS_X) || key.Contains(ADPDCL400x_REG_DATA_FORMAT_X) ||
                key.Contains(ADPDCL410x_REG_DATA_FORMAT_X) || key.Contains(ADPDCL_REG_DATA2_X) ||
                key.Contains(ADPDCL_REG_DECIMATE_X))
                {
                    RegisterDataGrid.Remove(key);
                }
            }
        }

        /// <summary>
        /// Exact complement of ClearHighlevelRegChanges. It uses the same base names but keeps the
        /// matching entries and removes all others, so running both in turn would empty
        /// RegisterDataGrid.
        /// </summary>
        public void ClearOtherRegChanges()
        {
            for (int i = RegisterDataGrid.Count - 1; i >= 0; i--)
            {
                KeyValuePair<string, int> d = RegisterDataGrid.ElementAt(i);
                string key = d.Key;
                if (!key.Contains(ADPDCL_REG_OPMODE) && !key.Contains(ADPDCL_REG_TS_FREQ) &&
                !key.Contains(ADPDCL_REG_TS_FREQH) && !key.Contains(ADPDCL_REG_TS_CTRL_X) && !key.Contains(ADPDCL_REG_AFE_TRIM_X) &&
                !key.Contains(ADPDCL_REG_LED_POW12_X) && !key.Contains(ADPDCL_REG_LED_POW34_X) && !key.Contains(ADPDCL_REG_COUNTS_X) &&
                !key.Contains(ADPDCL_REG_PERIOD_X) && !key.Contains(ADPDCL_REG_LED_PULSE_X) && !key.Contains(ADPDCL400x_REG_INTEG_SETUP_X) &&
                !key.Contains(ADPDCL410x_REG_INTEG_SETUP_X) && !key.Contains(ADPDCL400x_REG_INTEG_OS_X) && !key.Contains(ADPDCL410x_REG_INTEG_OS_X) &&
                !key.Contains(ADPDCL400x_REG_DATA_FORMAT_X) && !key.Contains(ADPDCL410x_REG_DATA_FORMAT_X) && !key.Contains(ADPDCL_REG_DATA2_X) &&
                !key.Contains(ADPDCL_REG_DECIMATE_X))
                {
                    RegisterDataGrid.Remove(key);
                }
            }
        }

        /// <summary>
        /// Resets all pending edit state after a pass. It empties the control, name, value, grid
        /// and bit-map collections, disables Apply, clears the three change flags and sets the
        /// address and value fields to empty strings. A failure is only written to the console.
        /// </summary>
        public void InitRegLists()
        {
            try
            {
                regControlList.Clear();
                regNamesList.Clear();
                regValue.Clear();
                RegisterDataGrid.Clear();
                bitMapControlList.Clear();
                IsApplyEnabled = false;
                IsHighLevelChanged = false;
                IsHighlevelRegisterValueChanged = false;
                IsOtherRegisterValueChanged = false;
                REGISTERADDRESS = "";
                REGISTERVALUE = "";
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in InitRegLists API " + ex.Message);
            }
        }
    }
}
