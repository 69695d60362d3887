/*
 * Loads, saves, resets and dumps the ADPD device configuration, and turns per-slot settings into
 * the channel flags and output-format string kept on uarttransferclass. Slot data comes from
 * lst_highlevelParams and the parallel status arrays (sbool_slotStatus, sbool_impulseModeStatus,
 * sbool_slotPowerStatus), all indexed from zero. Loading runs load_dcfg, then GetLoadDCFGType,
 * then PromptUserToSelectDCFGFile, then m_cfgsupport validates, loads and applies the file to
 * m_rc. Loading and resetting then refresh the register view, clear the pending-edit lists and
 * fire the update callbacks. Load, save and reset first refuse while playback, logging or a DCB is
 * active, and reset the matching automation flag when automation is off.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Media;
using MVVM_Framework;
using Newtonsoft.Json;
using DataClass;
using Analog.AWSCloud;
using Analog.DataClass;
using Analog.NetworkTransferClass;
using Analog.Generic;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Register;

using static Highlevel.MainWindow;
namespace HighlevelMAX86178
{
    public partial class HighlevelMAX86178Param : BaseViewModel
    {
        /// <summary>
        /// SlotNum is 1-based, so slot 1 reads index 0; a SlotNum of 0 or past the list end throws,
        /// which the catch turns into "00". Returns "01" for an enabled slot and "00" otherwise,
        /// and writes the channel flags and outputformat_DSLX to uarttransferclass as a side
        /// effect.
        /// </summary>
        public string check_slotEnable(int SlotNum)
        {
            string status = "00";
            try
            {
                // Read before the enabled check because the impulse-mode branch below formats it
                // whether or not the slot is enabled.
                var numPoints = lst_highlevelParams[SlotNum - 1].NUMPOINTS_X;
                if (sbool_slotStatus[SlotNum - 1])
                {
                    status = "01";
                    uarttransferclass.sbool_Coolidge_ch1 = lst_highlevelParams[SlotNum - 1].CHANNEL1CONTROL_X;
                    // While any play flag is set, channel 2 may not change, so the new value is
                    // compared against the one saved in prev_channel2_status when playback was not
                    // running.
                    if(m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_spo2_playclicked)
                    {
                        if (!prev_channel2_status[SlotNum - 1].Equals(lst_highlevelParams[SlotNum - 1].CHANNEL2CONTROL_X))
                        {
                            string msg = "Channel change is not supported during Playback";
                            DisplayMessage(msg, null, 5);

                            // Flips the checkbox back; since it differed from the saved value,
                            // flipping restores the value in force when playback started.
                            if (lst_highlevelParams[SlotNum - 1].CHANNEL2CONTROL_X)
                            {
                                lst_highlevelParams[SlotNum - 1].CHANNEL2CONTROL_X = false;
                            }
                            else
                            {
                                lst_highlevelParams[SlotNum - 1].CHANNEL2CONTROL_X = true;
                            }

                            // Sends the reverted value, so the transfer class stays on the
                            // pre-playback channel 2 setting.
                            uarttransferclass.sbool_Coolidge_ch2 = lst_highlevelParams[SlotNum - 1].CHANNEL2CONTROL_X;

                        }
                    }
                    else
                    {
                        uarttransferclass.sbool_Coolidge_ch2 = lst_highlevelParams[SlotNum - 1].CHANNEL2CONTROL_X;

                        // Recorded only outside playback, so this becomes the reference value the
                        // playback branch reverts to.
                        prev_channel2_status[SlotNum - 1] = lst_highlevelParams[SlotNum - 1].CHANNEL2CONTROL_X;
                    }
                    
                }
                else
                {
                    // Disabled slots still push both channel flags so the transfer class mirrors
                    // the UI even when the slot is off.
                    status = "00";
                    uarttransferclass.sbool_Coolidge_ch1 = lst_highlevelParams[SlotNum - 1].CHANNEL1CONTROL_X;
                    uarttransferclass.sbool_Coolidge_ch2 = lst_highlevelParams[SlotNum - 1].CHANNEL2CONTROL_X;
                }

                if (sbool_impulseModeStatus[SlotNum - 1])
                {
                    // Impulse mode encodes the point count as two upper-case hex digits followed
                    // by "01"; for example, 10 points gives "0A01".
                    uarttransferclass.outputformat_DSLX = numPoints.ToString("X2") + "01";
                }
                else
                {
                    // Non-impulse mode concatenates dark, signal and lit selections plus a
                    // trailing "0"; for example, dark 2, signal 3, lit 0 gives "2300".
                    uarttransferclass.outputformat_DSLX = lst_highlevelParams[SlotNum - 1].DARKSELECT_X.ToString() + lst_highlevelParams[SlotNum - 1].SIGNALSELECT_X.ToString() + lst_highlevelParams[SlotNum - 1].LITSELECT_X.ToString() + "0";
                    // When all three selections print as empty strings the format falls back to
                    // "0000" instead of the lone "0" the concatenation would give.
                    if(lst_highlevelParams[SlotNum - 1].DARKSELECT_X.ToString() == "")
                    {
                        if(lst_highlevelParams[SlotNum - 1].SIGNALSELECT_X.ToString() == "")
                        {
                            if (lst_highlevelParams[SlotNum - 1].LITSELECT_X.ToString() == "")
                            {
                                uarttransferclass.outputformat_DSLX = "0000";
                            }
                        }
                    }
                }
                return status;
            }
            catch (Exception err)
            {
                // Any failure, including a bad slot index, reports the slot as disabled.
                Console.WriteLine("exception in check_slotEnable: " + err.Message);
                return "00";
            }
        }
        /// <summary>
        /// Zeroes every per-slot timing, gain, offset, LED and impulse field of Slot_selection,
        /// then rebuilds the subsample enable bits.
        /// </summary>
        private void ClearSlot_GUI_ControlsStatusBit()
        {
            Slot_selection.Number_of_Pulses = 0;
            Slot_selection.SubSamp_EnableDisable = 0;
            Slot_selection.SubSamp_Decimation = 0;
            Slot_selection.Afe_Offset = 0;
            Slot_selection.Afe_FineOffset = 0;
            Slot_selection.Afe_Width = 0;
            Slot_selection.Tia_Gain1 = 0;
            Slot_selection.Tia_Gain2 = 0;
            Slot_selection.Pulse_offset = 0;
            Slot_selection.Pulse_width = 0;
            Slot_selection.Led1_Current = 0;
            Slot_selection.Led2_Current = 0;
            Slot_selection.Led3_Current = 0;
            Slot_selection.Led4_Current = 0;
            Slot_selection.Led1 = 0;
            Slot_selection.Led2 = 0;
            Slot_selection.Led3 = 0;
            Slot_selection.Led4 = 0;
            Slot_selection.Impulse_Offset = 0;
            Slot_selection.Number_Of_Points = 0;
            Slot_selection.Min_Period = 0;
            Slot_selection.LEDPulse_Width = 0;
            Slot_selection.Float1_Time = 0;
            Slot_selection.Float2_Time = 0;
            // Must run after SubSamp_EnableDisable is zeroed, since it rebuilds that field from
            // sbool_sampleStatus instead of leaving it at zero.
            RefreshSubSampleStatus();
        }
        /// <summary>
        /// To prepare SUB_SAMPLE register value based on the selection(increase or decrease) in UI.
        /// </summary>
        public void RefreshSubSampleStatus()
        {
            try
            {
                // Walks each index below BIT_POSITION_12 and passes
                // Slot_selection.SubSamp_EnableDisable by ref, so the field is updated in place
                // one index at a time.
                for (int j = 0; j < BIT_POSITION_12; j++)
                {
                    // Index j of sbool_sampleStatus selects whether position j is set or cleared;
                    // every index in range is touched, so no stale bit survives.
                    if (sbool_sampleStatus[j])
                    {
                        Set_bit_status(ref Slot_selection.SubSamp_EnableDisable, j);
                    }
                    else
                    {
                        Clear_bit_status(ref Slot_selection.SubSamp_EnableDisable, j);
                    }

                }
            }
            catch (Exception e)
            { Console.WriteLine(e.Message); }

        }
        /// <summary>
        /// Copies the selected slot's dark, signal and lit selections into the size arrays,
        /// recomputes totalSize across all slots, and queues the selected slot's data-format
        /// registers for the next apply.
        /// </summary>
        public void UpdateRegisterDataFormat()
        {
            try
            {
                // Slot letters are formed as 'A' plus the slot index, so SELECTEDSLOT 0 maps to
                // "A" and 2 maps to "C".
                char ch = 'A';
                // The old sizes are captured into the *DataSize fields before the arrays are
                // overwritten with the new selections just below.
                darkDataSize = darkSize[SELECTEDSLOT];
                signalDataSize = signalSize[SELECTEDSLOT];
                litDataSize = litSize[SELECTEDSLOT];
                // totalSize is rebuilt from zero on each call, so it reflects the current arrays
                // rather than adding to a previous total.
                totalSize = 0;
                darkSize[SELECTEDSLOT] = lst_highlevelParams[SELECTEDSLOT].DARKSELECT_X;
                signalSize[SELECTEDSLOT] = lst_highlevelParams[SELECTEDSLOT].SIGNALSELECT_X;
                litSize[SELECTEDSLOT] = lst_highlevelParams[SELECTEDSLOT].LITSELECT_X;
                for (int index = 0; index < BIT_POSITION_12; index++)
                {
                    // A slot counts only when it is enabled and its power status flag is false;
                    // for example, an enabled slot with dark 2, signal 2, lit 0 adds 4.
                    if (sbool_slotStatus[index] && !sbool_slotPowerStatus[index])
                    {
                        // Impulse slots contribute impulseSize instead of the dark, signal and lit
                        // sum.
                        if (sbool_impulseModeStatus[index])
                        {
                            totalSize = totalSize + impulseSize[index];
                        }
                        else
                        {
                            totalSize = totalSize + darkSize[index] + signalSize[index] + litSize[index];
                        }

                        // The second-channel check reads the slot being counted. When it is on,
                        // that slot adds its dark + signal + lit sizes a second time.
                        if (lst_highlevelParams[index].CHANNEL2CONTROL_X)
                            totalSize = totalSize + darkSize[index] + signalSize[index] + litSize[index];
                    }
                }
                // The Contains check stops a register name such as DATA_FORMAT plus "A" from being
                // queued twice when the user edits the same slot repeatedly.
                if (!regControlList.Contains(ADPDCL_REG_DATA_FORMAT_X + ((char)(ch + (char)SELECTEDSLOT)).ToString()))
                {
                    regControlList.Add(ADPDCL_REG_DATA_FORMAT_X + ((char)(ch + (char)SELECTEDSLOT)).ToString());
                }
                // The second data register is queued only for devices that report lit support.
                if (uarttransferclass.IsLitSupported)
                {
                    if (!regControlList.Contains(ADPDCL_REG_DATA2_X + ((char)(ch + (char)SELECTEDSLOT)).ToString()))
                    {
                        regControlList.Add(ADPDCL_REG_DATA2_X + ((char)(ch + (char)SELECTEDSLOT)).ToString());
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Loads a .dcfg either from the cfgFilePath given, looked up under a relative "cfg"
        /// folder, or from a file the user picks locally or from the cloud. Any guard failure,
        /// cancelled selection, wrong extension, invalid file or failed load returns without
        /// changing the caches.
        /// </summary>
        public void load_dcfg(bool isLocalDCFG, bool isCloudDCFG, string cfgFilePath = "")
        {
            string selFilePath = string.Empty;
            try
            {
                // The playback check here also covers the PPG-ECG and ADXL play flags.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ENC)
                {
                    if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked
                   || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked || m_driverclass.is_adxl_playclicked || m_driverclass.is_spo2_playclicked)
                    {
                        string msg = "Stop playback and then try to load the config";
                        DisplayMessage(msg, null, 5);
                        return;
                    }
                }
                else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_M2M2)
                {
                    // For M2M2 the checks run in order: NAND logging, then playback, then a DCB in
                    // multi-view; only the first one that matches is reported.
                    if (uarttransferclass.Multiview_nandflash_enabled_state == true)
                    {
                        string msg = "Stop logging and then try to load the configuration";
                        DisplayMessage(msg, null, 5);
                        // Under automation the accessibility flag is left alone; otherwise it is
                        // reset to "false" so the UI reflects the refused load.
                        if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.AUTOMATION_OFF)
                        {
                            UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.load_dcfg = "false";
                        }
                        return;
                    }
                    else if (uarttransferclass.Multiview_playing_state == true || m_driverclass.is_adpd_playclicked)
                    {
                        string msg = "Stop playback and then try to load the config";
                        DisplayMessage(msg, null, 5);
                        if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.AUTOMATION_OFF)
                        {
                            UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.load_dcfg = "false";
                        }
                        return;
                    }
                    else if (uarttransferclass.isMultiView && uarttransferclass.isDCBPresentADPD)
                    {
                        string msg = "DCB is present. Configuration changes not allowed";
                        DisplayMessage(msg, null, 5);
                        if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.AUTOMATION_OFF)
                        {
                            UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.load_dcfg = "false";
                        }
                        return;
                    }
                }

                // An empty path means interactive use: the radio-button booleans pick the dialog,
                // and a cancel yields an empty string that skips the rest.
                if (cfgFilePath == "")
                {
                    selFilePath = PromptUserToSelectDCFGFile(GetLoadDCFGType(isLocalDCFG, isCloudDCFG));
                }
                else
                {
                    // Given names are joined onto a relative "cfg" folder, so they resolve against
                    // the working directory, not AppContext.BaseDirectory as the dialogs use.
                    selFilePath = "cfg" + "\\" + cfgFilePath;
                }
                if (selFilePath != string.Empty)
                {
                    string fileName = selFilePath;
                    string filename = Path.GetFileName(fileName);
                    string ext = Path.GetExtension(fileName);

                    // cfg_file is set before the extension check, so a non-.dcfg selection still
                    // updates it even though nothing is loaded.
                    uarttransferclass.cfg_file = filename;
                    // ToLower makes the check case-insensitive, so "SETUP.DCFG" is accepted.
                    if (ext.ToLower() == ".dcfg")
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                        if (!m_cfgsupport.IsValidFile(fileName))
                        {
                            return;
                        }
                        // A failed LoadDevCfg restores the cursor and returns before the label
                        // update, the cache clears and the "Loaded Successfully" message.
                        if (m_cfgsupport.LoadDevCfg(fileName))
                        {
                            // ApplicationType is set before ApplyDevCfg so the register writes it
                            // triggers are serialized as ADPD commands.
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                            m_cfgsupport.ApplyDevCfg(m_rc, M2M2CommandSerializer.APPLICATION_TYPE.ADPD);
                            m_rc.UpdateRegisterView("All", true);
                            // SampleRatePrevious is zeroed before UpdateDeviceRegisters, so that
                            // call starts with no previous rate, and isSampleFreqUpdated marks the
                            // rate as refreshed afterwards.
                            SampleRatePrevious = 0;
                            UpdateDeviceRegisters();
                            isSampleFreqUpdated = true;
                        }
                        else
                        {
                            System.Windows.Forms.Cursor.Current = Cursors.Default;
                            return;
                        }
                        LBL_LOADEDDCFG = uarttransferclass.cfg_file;
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        return;
                    }
                    uarttransferclass.Reg_ADPD = true;
                    // Loading replaces every register value, so the pending-edit lists and grid
                    // are emptied and Apply is disabled; edits made before the load are discarded.
                    Dec_ControlList.Clear();
                    RegisterDataGrid.Clear();
                    regValue.Clear();
                    regNamesList.Clear();
                    regControlList.Clear();
                    bitMapControlList.Clear();
                    is_internalAvg_changed = false;
                    IsApplyEnabled = false;
                    FontColor = Brushes.Black;

                    // Subscribers are told the register set changed before the rate callbacks run;
                    // ODRChangedCallback fires only in multi-view, and SampleRateChangedCallback
                    // always fires.
                    OnRegisterConfigUpdate?.Invoke(true);

                    if (uarttransferclass.isMultiView)
                    {
                        ODRChangedCallback?.Invoke();
                    }
                    SampleRateChangedCallback?.Invoke(true);

                    SetDefaultFontColor();
                    string msg = "DCFG Loaded Successfully";
                    DisplayMessage(msg, null, 3);

                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintError(ex.Message);
            }
        }
        /// <summary>
        /// Returns the chosen file path, or an empty string on cancel, on LOADCFG_TYPE.NONE or on
        /// any exception; the caller treats empty as "do nothing".
        /// </summary>
        private string PromptUserToSelectDCFGFile(LOADCFG_TYPE loadCfgType)
        {
            string selectDCFG = string.Empty;
            try
            {
                // The cfg folder under the application base directory is created on demand so the
                // dialog has an initial directory to open in.
                string selDCFGFilePath = AppContext.BaseDirectory + "cfg";
                if (!System.IO.Directory.Exists(selDCFGFilePath))
                {
                    System.IO.Directory.CreateDirectory(selDCFGFilePath);
                }

                if (loadCfgType == LOADCFG_TYPE.LOCAL)
                {
                    OpenFileDialog dlg = new OpenFileDialog();
                    // The "*.dcfg*" pattern also lists extensions that only begin with dcfg, but
                    // load_dcfg accepts exactly ".dcfg".
                    dlg.Filter = "Device Cfg files (*.dcfg)|*.dcfg*";
                    dlg.FilterIndex = 1;
                    dlg.RestoreDirectory = true;
                    dlg.DefaultExt = "dcfg";
                    dlg.InitialDirectory = System.AppContext.BaseDirectory + "cfg";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        return dlg.FileName;
                    }
                    else
                    {
                        return selectDCFG;
                    }


                }
                else if (loadCfgType == LOADCFG_TYPE.REMOTE)
                {
                    // The cloud window reports its result through a static property, so it is
                    // cleared first; otherwise closing the window without a choice would return
                    // the previous selection.
                    CloudConfiguration.SelecetedConfigFilePath = string.Empty;
                    CloudConfiguration cloudConfigWindow = new CloudConfiguration();
                    cloudConfigWindow.ShowDialog();

                    return CloudConfiguration.SelecetedConfigFilePath;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }


            return selectDCFG;
        }
        /// <summary>
        /// Saves the current m_rc register state to a .dcfg chosen in a save dialog, after the same
        /// DCB, logging and playback guards used for loading.
        /// </summary>
        public void SaveConfig()
        {
            // Unlike load_dcfg and ResetConfig, these checks do not depend on the VSM type.
            if (uarttransferclass.isMultiView && uarttransferclass.isDCBPresentADPD)
            {
                string msg = "DCB is present. Save config not allowed.";
                DisplayMessage(msg, null, 3);
                if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.AUTOMATION_OFF)
                {
                    UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.save_dcfg = "false";
                }
                return;
            }
            else if (uarttransferclass.Multiview_nandflash_enabled_state == true)
            {
                string msg = "Stop logging and then try to save config";
                DisplayMessage(msg, null, 3);
                if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.AUTOMATION_OFF)
                {
                    UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.save_dcfg = "false";
                }
                return;
            }
            if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked
               || m_driverclass.is_ecg_playclicked || m_driverclass.is_adxl_playclicked || m_driverclass.is_spo2_playclicked)
            {
                string msg = "Stop playback and then try to save the config";
                DisplayMessage(msg, null, 5);
                if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.AUTOMATION_OFF)
                {
                    UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.save_dcfg = "false";
                }
                return;
            }
            // ApplicationType is set to ADPD before SaveDevCfg reads registers through m_rc.
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
            saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Device Cfg files (*.dcfg)|*.dcfg*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.DefaultExt = "dcfg";
            saveFileDialog1.InitialDirectory = System.AppContext.BaseDirectory + "cfg";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // A failed save shows an error and skips the success message; a cancelled dialog
                // shows nothing.
                if (!m_cfgsupport.SaveDevCfg(m_rc, saveFileDialog1.FileName))
                {
                    DisplayMessage("Unable to Save Device Configuration File", null, 3);
                    return;
                }

                string msg = "DCFG Saved Successfully";
                DisplayMessage(msg, null, 3);
            }
        }
        /// <summary>
        /// Saves the configuration to the given path with no dialog, guards or success message;
        /// failures are reported only through ExceptionPrint.
        /// </summary>
        public void SaveDCFG_Timer(string path)
        {
            try
            {
                // Dispatcher.Invoke runs the save on the WPF UI thread and blocks the calling
                // thread until it finishes, so callers on other threads may use this.
                System.Windows.Application.Current.Dispatcher.Invoke((Action)delegate
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    if (!m_cfgsupport.SaveDevCfg(m_rc, path))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Save Device Configuration File", true);
                    }
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// To reset the the register values i.e equal to Power On Reset values
        /// </summary>
        public bool ResetConfig()
        {
            // value stays false on every guarded early return and otherwise takes the result of
            // the SYS_CTL write.
            bool value = false;
            int MAX_SOFT_RESET_VALUE;
            int softreset_status;
            bool loaddcfg_param = false;
            try
            {
                // Guards run only for M2M2 and ENC; any other VSM type goes straight to the reset.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_M2M2)
                {
                    if (uarttransferclass.isMultiView && uarttransferclass.isDCBPresentADPD)
                    {
                        string msg = "DCB is present. Reset config not allowed.";
                        DisplayMessage(msg, null, 3);
                        if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.AUTOMATION_OFF)
                        {
                            UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.reset = "false";
                        }
                        return loaddcfg_param;
                    }
                    else if (uarttransferclass.Multiview_nandflash_enabled_state == true)
                    {
                        string msg = "Stop logging and then try to Reset the configuration";
                        DisplayMessage(msg, null, 3);
                        if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.AUTOMATION_OFF)
                        {
                            UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.reset = "false";
                        }
                        return loaddcfg_param;
                    }
                    else if (uarttransferclass.Multiview_playing_state == true || m_driverclass.is_adpd_playclicked)
                    {
                        string msg = "Stop playback and then try to Reset the config";
                        DisplayMessage(msg, null, 5);
                        if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.AUTOMATION_OFF)
                        {
                            UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.load_dcfg = "false";
                        }
                        return loaddcfg_param;
                    }
                }
                else if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_ENC)
                {

                    if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked
                      || m_driverclass.is_ecg_playclicked || m_driverclass.is_adxl_playclicked || m_driverclass.is_spo2_playclicked)
                    {
                        string msg = "Stop playback and then try to reset the config";
                        DisplayMessage(msg, null, 5);
                        if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.AUTOMATION_OFF)
                        {
                            UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.reset = "false";
                        }
                        return loaddcfg_param;
                    }
                }
                // 0x8000 is 32768, the value with only bit 15 set.
                MAX_SOFT_RESET_VALUE = 0x8000;//2^15
                softreset_status = 1;
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;

                int value_16bit = m_rc.I2CGetRegisterValue("SYS_CTL", true);
                value_16bit = (ushort)m_bvc.setBitValues(value_16bit, softreset_status, BIT_POSITION_15, BIT_POSITION_15);
                // The write result becomes the method's return value, so a rejected write returns
                // false even though the UI refresh below still runs.
                value = m_rc.I2CSetRegisterValue(ADPDCL_REG_SYS_CTL, (object)MAX_SOFT_RESET_VALUE);

                // After the reset the register view is re-read and the pending-edit caches are
                // cleared in the same order as a successful load.
                m_rc.UpdateRegisterView("All", true);
                SampleRatePrevious = 0;
                UpdateDeviceRegisters();
                isSampleFreqUpdated = true;
                Dec_ControlList.Clear();
                RegisterDataGrid.Clear();
                regValue.Clear();
                regNamesList.Clear();
                regControlList.Clear();
                bitMapControlList.Clear();
                is_internalAvg_changed = false;
                IsApplyEnabled = false;
                FontColor = Brushes.Black;

                OnRegisterConfigUpdate?.Invoke(true);

                string msg1 = "Software reset completed successfully";
                DisplayMessage(msg1, null, 3);

                System.Windows.Forms.Cursor.Current = Cursors.Default;
                SetDefaultFontColor();
                // A reset leaves no loaded file, so the label is set to "No File Selected".
                uarttransferclass.cfg_file = "No File Selected";
                LBL_LOADEDDCFG = uarttransferclass.cfg_file;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return value;
        }
        /// <summary>
        /// Writes a text dump of every register in m_rc: a header line naming the chip family and
        /// cfgpath, then one line per register with address and value as hex, each as the bytes
        /// returned for it, high byte first.
        /// </summary>
        public void Dump_Register(string cfgpath)
        {
            string regValue = "";
            string str_value = "";
            string regname = "";
            string[] regnamesplitString = new string[2];
            byte[] bytes = new byte[2];
            byte[] regbytes = new byte[2];

            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // The StreamWriter creates or overwrites the file at cfgpath.
                StreamWriter H_file = new StreamWriter(cfgpath);
                if (H_file == null)
                {
                    Console.WriteLine("Cannot open file");
                    return;
                }
                // The header says ADPD400x only when chipid equals CHIP400x; every other chip ID
                // is written as ADPD410x.
                if (m_driverclass.chipid == uarttransferclass.CHIP400x)
                {
                    H_file.WriteLine("#ADPD400x " + cfgpath);
                }
                else
                {
                    H_file.WriteLine("#ADPD410x " + cfgpath);
                }

                // The view is refreshed first so m_regBindingListAll holds current values before
                // they are written.
                m_rc.UpdateRegisterView("All", true);
                if (m_rc.m_regBindingListAll.Count != 0)
                {
                    for (int i = 0; i < m_rc.m_regBindingListAll.Count; i++)
                    {
                        // Only the text before the first space of the binding name is used as the
                        // register name for the address lookup.
                        regnamesplitString = m_rc.m_regBindingListAll[i].Name.Split(' ');
                        regname = regnamesplitString[0];
                        regbytes = m_rc.I2CGetRegisterAddress(regname);

                        // The value text is parsed as hex after removing "0x" and then narrowed to
                        // 16 bits; for example, "0x1234" gives 4660 and "0x8000" wraps to -32768,
                        // but both keep their bit pattern.
                        bytes = BitConverter.GetBytes((Int16)Convert.ToInt32(m_rc.m_regBindingListAll[i].Value.ToString().Replace("0x", ""), 16));
                        // GetBytes is low byte first on little-endian hosts, so the bytes are
                        // reversed to write the high byte first; 4660 gives {0x34,0x12}, reversed
                        // to {0x12,0x34}.
                        if (BitConverter.IsLittleEndian)
                        {
                            Array.Reverse(bytes);
                        }
                        else
                        {
                            if (!BitConverter.IsLittleEndian)
                            {
                                Array.Reverse(bytes);
                            }
                        }


                        // Each byte is written as two upper-case hex digits, so 4660 becomes
                        // "1234" and -32768 becomes "8000".
                        StringBuilder sbvalue = new StringBuilder(bytes.Length);
                        foreach (byte b in bytes)
                            sbvalue.Append(string.Format("{0:X2}", b));
                        regValue = sbvalue.ToString();



                        // The address bytes are reversed the same way on little-endian hosts
                        // before being written as hex.
                        if (BitConverter.IsLittleEndian)
                        {
                            Array.Reverse(regbytes);
                        }
                        else
                        {
                            if (!BitConverter.IsLittleEndian)
                            {
                                Array.Reverse(regbytes);
                            }
                        }
                        StringBuilder sb = new StringBuilder(regbytes.Length);
                        foreach (byte b in regbytes)
                            sb.Append(string.Format("{0:X2}", b));
                        str_value = sb.ToString();

                        // Each line is the address, one space, then the value, for example "0123
                        // 1234".
                        H_file.WriteLine("{0} {1}", str_value, regValue);

                    }
                }
                H_file.Close();
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                string msg = "Register dumped successfully";
                DisplayMessage(msg, null, 3);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        /// <summary>
        /// Maps the two radio-button flags to a load type; local wins when both are true, and
        /// neither gives NONE, for which PromptUserToSelectDCFGFile returns an empty path.
        /// </summary>
        private LOADCFG_TYPE GetLoadDCFGType(bool isLocalCfgChecked, bool isRemoteCfgChecked)
        {
            try
            {
                if (isLocalCfgChecked)
                {
                    return LOADCFG_TYPE.LOCAL;
                }
                else if (isRemoteCfgChecked)
                {
                    return LOADCFG_TYPE.REMOTE;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetLoadDCFGType API = " + ex);
            }


            return LOADCFG_TYPE.NONE;
        }
    }
}
