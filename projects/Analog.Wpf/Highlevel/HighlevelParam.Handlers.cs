/*
 * Handles the window's commands and readbacks for the twelve-slot high-level view. An edit handler
 * either sets the selected slot's bit in a Slot_selection mask or adds a register name to
 * regControlList, turns that control red, and enables Apply. The readback helpers copy decoded
 * register values into each slot's entry in lst_highlevelParams, and check_slotEnable turns that
 * slot state into the transport's cl_settings. Most command handlers act only when this object is
 * Instance, so other copies of the view model ignore the shared commands. The register page, the
 * dump, the configuration load and the configuration save all set m2m2_class.ApplicationType
 * before they touch the device.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Analog.Generic;
using MVVM_Framework;
using static Analog.Register.RegisterClass;
using static Highlevel.MainWindow;
using static HighlevelMAX86178.HighlevelMAX86178Param;

namespace Highlevel
{
    /// <summary>
    /// The members of the ADPD4x00 high-level view model its other parts call: the handlers the constructor subscribes
    /// to the window's commands (an edit of a slot control marks that control of the selected slot in Slot_selection,
    /// which UpdateDeviceChanges writes on Apply), the controls' readback from the registers, the slot output format,
    /// the snack bar, the register dump and the configuration load/save/reset. The MAX86178 high-level view model
    /// (HighlevelMAX86178Param) holds the same members for its own class.
    /// </summary>
    public partial class HighlevelParam
    {
        #region Handle Register List
        /// <summary>Records a register written from the window in the transport's list of registers to save.</summary>
        void upadteNameList(string regName)
        {
            // Any exception from the name lookup or from the list is only written to the console.
            // In that case the register is not recorded and the caller goes on unaware.
            try
            {
                ushort regAddr = (ushort)m_rc.RegNametoAddress(regName);
                // The Contains check keeps registersToSave free of duplicates, so a register
                // written many times is listed once.
                if (!uarttransferclass.registersToSave.Contains(regAddr))
                {
                    uarttransferclass.registersToSave.Add(regAddr);
                }
            }
            catch (Exception e)
            {
                Console.Write(e.Message);
            }
        }
        #endregion

        #region Snack bar
        /// <summary>Shows a message in the window's snack bar for the given number of seconds.</summary>
        public void DisplayMessage(string message, object actionContent = null, int seconds = (int)SnackBarMessageNumber.SNACK_BAR_MSG_3)
        {
            // The bound properties are set first and the bar is then made active. A null action
            // content becomes an empty string rather than a null binding value.
            SnackBarContent = message;
            SnackBarActionContent = actionContent == null ? "" : actionContent.ToString();
            IsSnackBarActive = true;
            // The timer is stopped before its Interval changes, so a new message restarts the
            // countdown and gets its full time instead of whatever was left of the previous one.
            timer_status.Stop();
            // Zero or negative seconds are raised to one second. For example, seconds = 0 gives
            // Math.Max(1, 0) * 1000 = 1000 ms.
            timer_status.Interval = Math.Max(1, seconds) * 1000;
            // The handler is removed before it is added, which keeps a single subscription however
            // many messages are shown. Otherwise every message would add another Tick handler.
            timer_status.Tick -= SnackBarTimer_Tick;
            timer_status.Tick += SnackBarTimer_Tick;
            timer_status.Start();
        }

        void SnackBarTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped on its first tick, so it hides the bar once per message rather
            // than ticking on.
            timer_status.Stop();
            IsSnackBarActive = false;
        }
        #endregion

        #region Slot controls
        /// <summary>
        /// The output state of a slot (1..12) for SET_SLOT: "01" when the slot is enabled, else "00"; the slot's layout
        /// that SET_SLOT sends goes to the transport's cl_settings: its channels (bit map: 1, or 3 with channel 2) and data format
        /// (impulse mode: the number of points and the impulse flag, else the dark/signal/lit byte counts). A channel 2
        /// change during playback is refused and the control set back.
        /// </summary>
        public string check_slotEnable(int SlotNum)
        {
            // "00" is the default and is returned for a disabled slot.
            string status = "00";
            try
            {
                // SlotNum is 1-based and i is the shared index into lst_highlevelParams,
                // sbool_slotStatus, prev_channel2_status and the cl_settings arrays. A SlotNum
                // outside the list throws and ends in the catch, which returns "00".
                int i = SlotNum - 1;
                HighlevelParam slot = lst_highlevelParams[i];
                if (sbool_slotStatus[i])
                {
                    status = "01";
                    // While any of the four play modes is running, the channel 2 setting of an
                    // enabled slot must not change. A differing value is reported and put back to
                    // the value last seen while stopped.
                    if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_spo2_playclicked)
                    {
                        if (prev_channel2_status[i] != slot.CHANNEL2CONTROL_X)
                        {
                            DisplayMessage("Channel change is not supported during Playback", null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_5);
                            slot.CHANNEL2CONTROL_X = prev_channel2_status[i];
                        }
                    }
                    else
                    {
                        // When nothing is playing, the current channel 2 state becomes the
                        // reference for the next playback check.
                        prev_channel2_status[i] = slot.CHANNEL2CONTROL_X;
                    }
                }
                // channel_num is written for disabled slots as well. The value 3 is the bit map
                // for channels 1 and 2; 1 is channel 1 alone.
                uarttransferclass.cl_settings.channel_num[i] = slot.CHANNEL2CONTROL_X ? 3 : 1;

                // In impulse mode NUMPOINTS_X carries two 4-bit fields. For example, 0x25 gives
                // dark_size (0x25 >> 4) & 0xF = 2 and signal_size 0x25 & 0xF = 5, with lit_size 0
                // and impulse 1.
                if (sbool_impulseModeStatus[i])
                {
                    uarttransferclass.cl_settings.dark_size[i] = (slot.NUMPOINTS_X >> 4) & 0xF;
                    uarttransferclass.cl_settings.signal_size[i] = slot.NUMPOINTS_X & 0xF;
                    uarttransferclass.cl_settings.lit_size[i] = 0;
                    uarttransferclass.cl_settings.impulse[i] = 1;
                }
                else
                {
                    // Outside impulse mode the three byte counts come straight from the slot's
                    // dark, signal and lit selections, and impulse is 0.
                    uarttransferclass.cl_settings.dark_size[i] = slot.DARKSELECT_X;
                    uarttransferclass.cl_settings.signal_size[i] = slot.SIGNALSELECT_X;
                    uarttransferclass.cl_settings.lit_size[i] = slot.LITSELECT_X;
                    uarttransferclass.cl_settings.impulse[i] = 0;
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("exception in check_slotEnable: " + err.Message);
                // On a failure the slot is reported as "00", even if status was already "01". Any
                // cl_settings entries written before the exception stay as they are.
                return "00";
            }
            return status;
        }

        /// <summary>No slot control is marked as edited; the sub-sampling bits follow the slots' sub-sampling state.</summary>
        private void ClearSlot_GUI_ControlsStatusBit()
        {
            // Each mask is zeroed, so after this no slot is marked as edited for any control. From
            // then on only new edits set bits.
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
            // The sub-sampling mask was just zeroed, so only enabled slots need a set bit here.
            // Slots whose sbool_sampleStatus is false stay clear.
            for (int j = 0; j < BIT_POSITION_12; j++)
            {
                if (sbool_sampleStatus[j])
                    Set_bit_status(ref Slot_selection.SubSamp_EnableDisable, j);
            }
        }

        /// <summary>Reads each slot's sub-sampling enable (TS_CTRL bit 15) into the controls and Slot_selection.</summary>
        private void GetSubSampleStatus()
        {
            // The slot letter advances with j (j = 0 is 'A', j = 1 is 'B'), and the register name
            // is the TS_CTRL prefix with that letter appended.
            char slot = 'A';
            for (int j = 0; j < BIT_POSITION_12; j++, slot++)
            {
                int ctrl = m_rc.m_regBindingList.GetValueInt32(ADPDCL_REG_TS_CTRL_X + slot);
                // getBitValues(ctrl, 15, 15) takes bit 15 alone. For example, ctrl = 0x8001 gives
                // 1, so sub-sampling is on for that slot.
                sbool_sampleStatus[j] = m_bvc.getBitValues(ctrl, BIT_POSITION_15, BIT_POSITION_15) == 1;
                lst_highlevelParams[j].SUBSAMPLINGCONTROL_X = sbool_sampleStatus[j];
                // The bit is both set and cleared here, so the mask mirrors the registers exactly,
                // unlike ClearSlot_GUI_ControlsStatusBit, which only sets bits.
                if (sbool_sampleStatus[j])
                    Set_bit_status(ref Slot_selection.SubSamp_EnableDisable, j);
                else
                    Clear_bit_status(ref Slot_selection.SubSamp_EnableDisable, j);
            }
        }

        /// <summary>A slot's (1..12) decimation factor: shown, and kept in the transport for the driver's read pattern.</summary>
        private void Decimation_update(int slotNum, int decimation)
        {
            // A factor below 1 is raised to 1. For example, 0 or -3 are stored as 1 in the control
            // and in decimationADPDCL.
            if (decimation < 1)
                decimation = 1;
            lst_highlevelParams[slotNum - 1].DECIMATIONFACTOR_X = decimation;
            uarttransferclass.decimationADPDCL[slotNum - 1] = decimation;
            // dec_rate is one value shared by every slot, so it holds the factor of whichever slot
            // was updated last.
            dec_rate = decimation;
        }

        // Readback of a slot's (1..12) controls from its registers.
        private void num_pulses_update(int slotNum, int num_pulses)
        {
            // This helper and the setters below take a 1-based slot number and only assign the
            // bound property. The register decoding happens in their callers.
            lst_highlevelParams[slotNum - 1].NUMPULSE_X = num_pulses;
        }

        private void dark_value_update(int slotNum, int dark)
        {
            lst_highlevelParams[slotNum - 1].DARKSELECT_X = dark;
        }

        private void signal_value_update(int slotNum, int signal)
        {
            lst_highlevelParams[slotNum - 1].SIGNALSELECT_X = signal;
        }

        private void lit_value_update(int slotNum, int lit)
        {
            lst_highlevelParams[slotNum - 1].LITSELECT_X = lit;
        }

        private void afe_width_update(int slotNum, int afe_width)
        {
            lst_highlevelParams[slotNum - 1].AFE_WIDTHX = afe_width;
        }

        /// <summary>TIA gains of channel 1 (AFE_TRIM bits 0..2) and channel 2 (bits 3..5), as indexes into tiaGain_Arr.</summary>
        private void tiaGainUpdate(int slotNum, int tia_ch1, int tia_ch2)
        {
            // The two values are indexes into tiaGain_Arr, not gains, and each channel is stored
            // separately.
            lst_highlevelParams[slotNum - 1].TIAGAINCH1_X = tia_ch1;
            lst_highlevelParams[slotNum - 1].TIAGAINCH2_X = tia_ch2;
        }

        /// <summary>The integration offset (ns) of a slot (0..11) that is not in float mode.</summary>
        private void afe_offset_update(int slotNum, double offset)
        {
            // Unlike the neighbouring setters, this one uses slotNum directly as the list index,
            // so callers pass 0..11.
            lst_highlevelParams[slotNum].AFE_FINEOFFSETX = offset;
        }

        /// <summary>LED current (mA) of a coarse LED setting: 400x in two ranges, 410x linear.</summary>
        public double LED_Current_Calculation(int led_coarse)
        {
            // The result stays 0 mA for a setting of 0, for negative settings, and on 400x for
            // settings above 127.
            double current = 0d;
            // On 400x, settings 1..15 map one to one plus one: for example, 5 gives 6 mA. Settings
            // 16..127 use LED_phase1_constant with an offset of 16 mA.
            if (m_driverclass.chipid == uarttransferclass.CHIP400x)
            {
                if (led_coarse >= 16 && led_coarse <= 127)
                    current = LED_phase1_constant * (led_coarse - BIT_POSITION_15) + 16d;
                else if (led_coarse > 0 && led_coarse < 16)
                    current = led_coarse + 1;
            }
            else if (led_coarse > 0)
            {
                // On any other chip id the current is LED_phase2_constant times the setting, for
                // every positive setting.
                current = LED_phase2_constant * led_coarse;
            }
            return current;
        }

        /// <summary>
        /// Float mode, ambient: the modulation pulse offset from the float 1 time and the path's pre-width, the
        /// integration start from it, and the period from the float 2 time.
        /// </summary>
        private void write_FloatAmbient(char slot, int pos)
        {
            try
            {
                // The float times and the AFE width are doubles on the slot, and casting them to
                // int truncates any fraction.
                int float1Time = (int)lst_highlevelParams[pos].FLOAT1TIME;
                int float2Time = (int)lst_highlevelParams[pos].FLOAT2TIME;
                int afeWidth = (int)lst_highlevelParams[pos].AFE_WIDTHX;
                int regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_TS_PATH_X + slot, false);
                // preWidth is bits 12..15 of the slot's TS_PATH register.
                int preWidth = m_bvc.getBitValues(regData, BIT_POSITION_12, BIT_POSITION_15);
                regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_MOD_PULSE_X + slot, false);
                // modWidth is bits 8..15 of MOD_PULSE; the new offset goes into bits 0..7 of the
                // same value.
                int modWidth = m_bvc.getBitValues(regData, 8, BIT_POSITION_15);
                // Math.Abs keeps the offset non-negative. For example, float1Time 10, preWidth 2
                // and modWidth 20 give |10 + 2 - 20| = 8.
                int modOffset = Math.Abs(float1Time + preWidth - modWidth);
                regData = (ushort)m_bvc.setBitValues(regData, modOffset, 0, 7);
                // A result at or above MAX_VAL is not written and the register keeps its old
                // value. The integration start and the period below are still computed and
                // written.
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_MOD_PULSE_X + slot, regData);
                }
                // The integration start is derived from the new modulation offset less the AFE
                // width and BIT_POSITION_10, made non-negative.
                Write_StartIntegrationTime(slot, Math.Abs(modOffset - afeWidth - BIT_POSITION_10));
                regData = (ushort)m_rc.I2CGetRegisterValue(ADPDCL_REG_PERIOD_X + slot, false);
                // The period goes into bits 0..9: float2Time plus the modulation width. For
                // example, 30 + 20 = 50.
                regData = (ushort)m_bvc.setBitValues(regData, float2Time + modWidth, 0, 9);
                if (regData < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue(ADPDCL_REG_PERIOD_X + slot, regData);
                }
            }
            catch (Exception ex)
            {
                // A failure stops the remaining steps, and any register writes already done stay
                // on the device.
                Console.WriteLine("Exception in the write_FloatAmbient API :" + ex.Message);
            }
        }

        /// <summary>Every control of every slot and the sampling frequency back to black (no pending change).</summary>
        private void SetDefaultFontColor()
        {
            // Black means no pending change; the edit handlers below set red. Each colour is
            // reset, including the sampling frequency's.
            SAMPLEFREQFontColor = Brushes.Black;
            foreach (HighlevelParam slot in lst_highlevelParams)
            {
                slot.FontColor = Brushes.Black;
                slot.CHANNEL1FontColor = slot.CHANNEL2FontColor = slot.SUBSAMPLEFontColor = slot.DECIMATIONFontColor = Brushes.Black;
                slot.NUMPULSEFontColor = slot.DARKSELECTFontColor = slot.SIGNALSELECTFontColor = slot.LITSELECTFontColor = Brushes.Black;
                slot.TIAGAINCH1FontColor = slot.TIAGAINCH2FontColor = Brushes.Black;
                slot.LEDCURRENT1FontColor = slot.LEDCURRENT2FontColor = slot.LEDCURRENT3FontColor = slot.LEDCURRENT4FontColor = Brushes.Black;
                slot.AFEWIDTHFontColor = slot.IMPULSE_OFFSETFontColor = slot.PULSE_WIDTHFontColor = slot.PULSE_OFFSETFontColor = Brushes.Black;
                slot.INTEG_OFFSETFontColor = slot.NUMOF_POINTSFontColor = slot.LED_PULSE_WIDTHFontColor = Brushes.Black;
                slot.FLOAT1TIMEFontColor = slot.FLOAT1WIDTHFontColor = slot.FLOAT2TIMEFontColor = Brushes.Black;
            }
        }
        #endregion

        #region Chip view
        private void OnChipView_Clicked()
        {
            // Activate follows Show so that a window already open but behind others comes to the
            // front.
            chipView_inst.Show();
            chipView_inst.Activate();
        }

        public void CloseChipView()
        {
            // The window is hidden rather than closed, so the same chipView_inst can be shown
            // again. A closed WPF window cannot be shown again.
            chipView_inst.Hide();
        }

        private void CloseChipViewClicked(object obj)
        {
            CloseChipView();
        }

        /// <summary>The chip view (ChipViewApp.ChipDesignView) shows no register values of its own, so after a register set change it is only brought up to date by being shown again.</summary>
        private void Update_ChipDesignView_ControlValues()
        {
            // Only a visible view is redrawn. InvalidateVisual asks WPF to render it again on the
            // next layout pass.
            if (chipView_inst.IsVisible)
                chipView_inst.InvalidateVisual();
        }
        #endregion

        #region Register page
        private int RegisterPageAddress()
        {
            // The text is read as hex with an optional "0x" prefix, and a null box is parsed as an
            // empty string. Text that is not hex throws, and each caller catches that and shows a
            // snack bar message.
            return Convert.ToInt32((REGISTERADDRESS ?? "").Replace("0x", ""), 16);
        }

        /// <summary>Reads the register at the address typed (hex) into the value box.</summary>
        private void ReadButtonClicked(object obj)
        {
            try
            {
                m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                // The value is shown as four upper-case hex digits. For example, 0x1A shows as
                // "001A".
                REGISTERVALUE = m_rc.I2CRawGetRegisterValue((ushort)RegisterPageAddress()).ToString("X4");
            }
            catch (Exception e)
            {
                DisplayMessage("Invalid register address, Please enter valid value", null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_5);
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>Writes the value typed (hex) to the register at the address typed and records it for saving.</summary>
        private void WriteButtonClicked(object obj)
        {
            try
            {
                int address = RegisterPageAddress();
                int value = Convert.ToInt32((REGISTERVALUE ?? "").Replace("0x", ""), 16);
                // A value at or above MAX_VAL is refused before anything is sent to the device.
                if (value >= MAX_VAL)
                {
                    DisplayMessage("Invalid register value, Please enter valid value", null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_5);
                    return;
                }
                m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                m_rc.I2CRawSetRegisterValue((ushort)address, (ushort)value);
                // The written address is recorded once, as upadteNameList does for names, so a
                // later save includes it.
                if (!uarttransferclass.registersToSave.Contains((ushort)address))
                    uarttransferclass.registersToSave.Add((ushort)address);
                // The whole register view is refreshed, and then listeners are told that the
                // register set changed.
                m_rc.UpdateRegisterView("All", true);
                OnRegisterConfigUpdate?.Invoke(true);
            }
            catch (Exception e)
            {
                DisplayMessage("Invalid register address or value, Please enter valid value", null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_5);
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>Writes every register of the set ("All"), read from the device, as "address value" lines in hex.</summary>
        public void Dump_Register(string cfgpath)
        {
            try
            {
                m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                m_rc.UpdateRegisterView("All", true);
                using (StreamWriter file = new StreamWriter(cfgpath))
                {
                    // The first line is a comment naming the chip family and the output path.
                    file.WriteLine((m_driverclass.chipid == uarttransferclass.CHIP400x ? "#ADPD400x " : "#ADPD410x ") + cfgpath);
                    for (int i = 0; i < m_rc.m_regBindingList.Count; i++)
                    {
                        // A binding entry's Name may carry more after a space. Only the first word
                        // is the register name used to look up the address.
                        string regname = m_rc.m_regBindingList[i].Name.Split(' ')[0];
                        // The shown value may carry "0x" and is masked to 16 bits, so each line
                        // has two 4-digit fields. For example, address 0x10 with value 0x3 gives
                        // "0010 0003".
                        int value = Convert.ToInt32(m_rc.m_regBindingList[i].Value.ToString().Replace("0x", ""), 16);
                        file.WriteLine("{0:X4} {1:X4}", m_rc.RegNametoAddress(regname), value & 0xFFFF);
                    }
                }
            }
            catch (Exception e)
            {
                // On an exception the lines written so far stay in the file, because the using
                // block still closes the writer.
                Console.WriteLine("Exception in Dump_Register: " + e.Message);
            }
        }
        #endregion

        #region Configuration files
        /// <summary>Loads a .dcfg file into the device and the window (local file or the cloud's list).</summary>
        private void LoadDcfg(bool fromCloud)
        {
            string path = string.Empty;
            if (fromCloud)
            {
                // The cloud path is cleared before the dialog opens, so closing the list without a
                // choice leaves it empty and the load below is skipped.
                Analog.AWSCloud.CloudConfigList.SelecetedConfigFilePath = string.Empty;
                new Analog.AWSCloud.CloudConfigList().ShowDialog();
                path = Analog.AWSCloud.CloudConfigList.SelecetedConfigFilePath;
            }
            else
            {
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog
                {
                    Filter = "DCFG files (*.dcfg)|*.dcfg|All files (*.*)|*.*",
                    InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "cfg"
                };
                // A cancelled dialog leaves path empty.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    path = dialog.FileName;
            }
            // With no path nothing changes: no message, no device writes.
            if (string.IsNullOrEmpty(path))
                return;
            // An interactive load always reports failures in the snack bar.
            LoadDcfgFile(path, true);
        }

        /// <summary>
        /// Loads a .dcfg file the caller names (the remote control, the ADPD4x00 view's test case: autoModeTest);
        /// without a path, the file dialog's. disableMessage: no snack bar message on a failure.
        /// </summary>
        public void load_dcfg(bool autoModeTest, bool disableMessage, string cfgFilePath = "")
        {
            // The given path is used only when autoModeTest is set and a path is given. Any other
            // case falls back to the interactive file dialog, which ignores disableMessage.
            if (autoModeTest && !string.IsNullOrEmpty(cfgFilePath))
                LoadDcfgFile(cfgFilePath, !disableMessage);
            else
                LoadDcfg(false);
        }

        private void LoadDcfgFile(string path, bool showMessage)
        {
            // The file is validated before loading. An invalid file leaves the device and the
            // window untouched.
            if (!m_cfgsupport.IsValidFile(path))
            {
                if (showMessage)
                    DisplayMessage("Invalid Configuration File", null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_5);
                return;
            }
            if (m_cfgsupport.LoadDevCfg(path))
            {
                // The device and the register view are updated first. After that, the transport's
                // slot settings are reset and read again, the slot controls, channels and register
                // lists are rebuilt, and finally listeners hear of the register and sample rate
                // changes.
                m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                m_cfgsupport.ApplyDevCfg(m_rc);
                m_rc.UpdateRegisterView("All", true);
                // Only the file name is shown, without its folder.
                LBL_LOADEDDCFG = Path.GetFileName(path);
                uarttransferclass.Init_CLSettings();
                uarttransferclass.Coolidge_getSlot();
                UpdateDeviceRegisters();
                Update_SlotEnable();
                UpdateChannel();
                InitRegLists();
                OnRegisterConfigUpdate?.Invoke(true);
                SampleRateChangedCallback?.Invoke(true);
            }
            else
            {
                if (showMessage)
                    DisplayMessage("Unable to Load Device Configuration File", null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_5);
            }
        }

        private void LoadConfigClicked(object obj)
        {
            // Only the active instance opens the local file dialog.
            if (this == Instance)
                LoadDcfg(false);
        }

        /// <summary>
        /// This handler loads from the cloud configuration list instead of a local file, under the
        /// same Instance check.
        /// </summary>
        private void LojalnoVikConfigClicked(object obj)
        {
            if (this == Instance)
                LoadDcfg(true);
        }

        /// <summary>Saves the device's configurable registers as a .dcfg file.</summary>
        private void SaveConfigClicked(object obj)
        {
            if (this != Instance)
                return;
            // The dialog is stored in the saveFileDialog1 field and replaced by a new one on each
            // save.
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog
            {
                Filter = "DCFG files (*.dcfg)|*.dcfg|All files (*.*)|*.*",
                DefaultExt = "dcfg",
                InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "cfg"
            };
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION;
                // Only a failure is reported; a successful save shows no message.
                if (!m_cfgsupport.SaveDevCfg(m_rc, saveFileDialog1.FileName))
                    DisplayMessage("Unable to save the Device Configuration File", null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_5);
            }
        }

        /// <summary>Drops the pending edits and shows the device's registers again.</summary>
        private void ResetConfigClicked(object obj)
        {
            if (this != Instance)
                return;
            // The order of steps is: the edit masks are cleared, the register view is read again,
            // the controls and register lists are rebuilt from it, and then every colour goes back
            // to black.
            ClearSlot_GUI_ControlsStatusBit();
            m_rc.UpdateRegisterView("All", true);
            UpdateDeviceRegisters();
            InitRegLists();
            SetDefaultFontColor();
            OnRegisterConfigUpdate?.Invoke(true);
        }
        #endregion

        #region Slot control edits
        /// <summary>
        /// An edit of a slot control: the selected slot's bit in that control's Slot_selection mask (written by
        /// UpdateDeviceChanges on Apply), the control shown as changed, Apply enabled.
        /// </summary>
        private void MarkSlotControl(ref ushort controlBits, Action<HighlevelParam> markChanged)
        {
            // With no selected slot (for example -1) or an index past the list, the edit is
            // ignored entirely: no bit, no colour, Apply unchanged.
            if (this != Instance || SELECTEDSLOT < 0 || SELECTEDSLOT >= lst_highlevelParams.Count)
                return;
            // The bit index is the 0-based slot. For example, SELECTEDSLOT 2 sets bit 2 for slot
            // C.
            Set_bit_status(ref controlBits, SELECTEDSLOT);
            markChanged(lst_highlevelParams[SELECTEDSLOT]);
            IsApplyEnabled = true;
            IsHighLevelChanged = true;
        }

        /// <summary>An edit that changes the slot's operating mode registers (checked by ApplyButtonClicked by name).</summary>
        private void MarkSlotRegister(string regName, Action<HighlevelParam> markChanged)
        {
            if (this != Instance || SELECTEDSLOT < 0 || SELECTEDSLOT >= lst_highlevelParams.Count)
                return;
            // The register name is the prefix plus the slot letter. For example, index 2 gives the
            // prefix followed by 'C'.
            string name = regName + (char)('A' + SELECTEDSLOT);
            // regControlList holds each name once, however often the control is edited.
            if (!regControlList.Contains(name))
                regControlList.Add(name);
            markChanged(lst_highlevelParams[SELECTEDSLOT]);
            IsApplyEnabled = true;
            IsHighLevelChanged = true;
        }

        private void CH1CheckBoxClicked(object obj)
        {
            MarkSlotRegister(ADPDCL_REG_TS_CTRL_X, s => s.CHANNEL1FontColor = Brushes.Red);
        }

        private void CH2CheckBoxClicked(object obj)
        {
            MarkSlotRegister(ADPDCL_REG_TS_CTRL_X, s => s.CHANNEL2FontColor = Brushes.Red);
        }

        private void SubSampleClicked(object obj)
        {
            if (this == Instance && SELECTEDSLOT >= 0 && SELECTEDSLOT < lst_highlevelParams.Count)
            {
                // The checkbox state is copied into sbool_sampleStatus and the mask is updated
                // both ways before the register is marked.
                sbool_sampleStatus[SELECTEDSLOT] = lst_highlevelParams[SELECTEDSLOT].SUBSAMPLINGCONTROL_X;
                if (sbool_sampleStatus[SELECTEDSLOT])
                    Set_bit_status(ref Slot_selection.SubSamp_EnableDisable, SELECTEDSLOT);
                else
                    Clear_bit_status(ref Slot_selection.SubSamp_EnableDisable, SELECTEDSLOT);
            }
            // This call runs even when the guard above failed, and MarkSlotRegister then applies
            // its own identical guard.
            MarkSlotRegister(ADPDCL_REG_TS_CTRL_X, s => s.SUBSAMPLEFontColor = Brushes.Red);
        }

        private void DecimationChanged(object obj)
        {
            MarkSlotControl(ref Slot_selection.SubSamp_Decimation, s => s.DECIMATIONFontColor = Brushes.Red);
        }

        private void NumberOfPulseChanged(object obj)
        {
            MarkSlotControl(ref Slot_selection.Number_of_Pulses, s => s.NUMPULSEFontColor = Brushes.Red);
        }

        private void DarkByteChanged(object obj)
        {
            // The dark and signal edits both mark the DATA_FORMAT register, while the lit edit
            // marks DATA2.
            MarkSlotRegister(ADPDCL_REG_DATA_FORMAT_X, s => s.DARKSELECTFontColor = Brushes.Red);
        }

        private void SignalByteChanged(object obj)
        {
            MarkSlotRegister(ADPDCL_REG_DATA_FORMAT_X, s => s.SIGNALSELECTFontColor = Brushes.Red);
        }

        private void LitByteChanged(object obj)
        {
            MarkSlotRegister(ADPDCL_REG_DATA2_X, s => s.LITSELECTFontColor = Brushes.Red);
        }

        private void TIAGainCH1Changed(object obj)
        {
            MarkSlotControl(ref Slot_selection.Tia_Gain1, s => s.TIAGAINCH1FontColor = Brushes.Red);
        }

        private void TIAGainCH2Changed(object obj)
        {
            MarkSlotControl(ref Slot_selection.Tia_Gain2, s => s.TIAGAINCH2FontColor = Brushes.Red);
        }

        private void LED1ValueChanged(object obj)
        {
            MarkSlotControl(ref Slot_selection.Led1_Current, s => s.LEDCURRENT1FontColor = Brushes.Red);
        }

        private void LED2ValueChanged(object obj)
        {
            MarkSlotControl(ref Slot_selection.Led2_Current, s => s.LEDCURRENT2FontColor = Brushes.Red);
        }

        private void LED3ValueChanged(object obj)
        {
            MarkSlotControl(ref Slot_selection.Led3_Current, s => s.LEDCURRENT3FontColor = Brushes.Red);
        }

        private void LED4ValueChanged(object obj)
        {
            MarkSlotControl(ref Slot_selection.Led4_Current, s => s.LEDCURRENT4FontColor = Brushes.Red);
        }

        /// <summary>An LED's A/B output: the LEDx_AB bit of the slot follows the selection ("...B" = 1).</summary>
        private void LEDSelectionChanged(ref ushort ledBits, ref ushort abBits, string selection, Action<HighlevelParam> markChanged)
        {
            if (this != Instance || SELECTEDSLOT < 0 || SELECTEDSLOT >= lst_highlevelParams.Count)
                return;
            // A selection ending in "B" sets the slot's A/B bit. Null or any other text clears it.
            if (selection != null && selection.EndsWith("B"))
                Set_bit_status(ref abBits, SELECTEDSLOT);
            else
                Clear_bit_status(ref abBits, SELECTEDSLOT);
            // The LED mask is marked after the A/B bit, and both happen only once the guard has
            // passed.
            MarkSlotControl(ref ledBits, markChanged);
        }

        private void LED1SelectionChanged(object obj)
        {
            LEDSelectionChanged(ref Slot_selection.Led1, ref Slot_selection.Led1_AB, SelectedLed(s => s.LEDSELECTION1X), s => s.LEDSELECTION1FontColor = Brushes.Red);
        }

        private void LED2SelectionChanged(object obj)
        {
            LEDSelectionChanged(ref Slot_selection.Led2, ref Slot_selection.Led2_AB, SelectedLed(s => s.LEDSELECTION2X), s => s.LEDSELECTION2FontColor = Brushes.Red);
        }

        private void LED3SelectionChanged(object obj)
        {
            LEDSelectionChanged(ref Slot_selection.Led3, ref Slot_selection.Led3_AB, SelectedLed(s => s.LEDSELECTION3X), s => s.LEDSELECTION3FontColor = Brushes.Red);
        }

        private void LED4SelectionChanged(object obj)
        {
            LEDSelectionChanged(ref Slot_selection.Led4, ref Slot_selection.Led4_AB, SelectedLed(s => s.LEDSELECTION4X), s => s.LEDSELECTION4FontColor = Brushes.Red);
        }

        private string SelectedLed(Func<HighlevelParam, string> led)
        {
            // With no valid selected slot this returns null, which LEDSelectionChanged treats as
            // an "A" output.
            return SELECTEDSLOT >= 0 && SELECTEDSLOT < lst_highlevelParams.Count ? led(lst_highlevelParams[SELECTEDSLOT]) : null;
        }

        private void AFEWidthChanged(object obj)
        {
            MarkSlotControl(ref Slot_selection.Afe_Width, s => s.AFEWIDTHFontColor = Brushes.Red);
        }

        private void PulseWidthChanged(object obj)
        {
            MarkSlotControl(ref Slot_selection.Pulse_width, s => s.PULSE_WIDTHFontColor = Brushes.Red);
        }

        private void PulseOffsetChanged(object obj)
        {
            MarkSlotControl(ref Slot_selection.Pulse_offset, s => s.PULSE_OFFSETFontColor = Brushes.Red);
        }

        private void AFEFineOffsetChanged(object obj)
        {
            MarkSlotControl(ref Slot_selection.Afe_FineOffset, s => s.INTEG_OFFSETFontColor = Brushes.Red);
        }

        /// <summary>In float mode the min period box is the LED pulse width (min_period_Update shows it there).</summary>
        private void MinPeriodChanged(object obj)
        {
            // This edit sets the LEDPulse_Width mask, not Min_Period.
            MarkSlotControl(ref Slot_selection.LEDPulse_Width, s => s.LED_PULSE_WIDTHFontColor = Brushes.Red);
        }

        private void Float1TimeChanged(object obj)
        {
            MarkSlotControl(ref Slot_selection.Float1_Time, s => s.FLOAT1TIMEFontColor = Brushes.Red);
        }

        private void Float2TimeChanged(object obj)
        {
            MarkSlotControl(ref Slot_selection.Float2_Time, s => s.FLOAT2TIMEFontColor = Brushes.Red);
        }

        /// <summary>A register grid edit (the window's "UpdateADPD4x00ApplyButton"): Apply is enabled.</summary>
        private void UpdateApplyButton(object obj)
        {
            // Only Apply is enabled. No slot mask or register name is recorded for a grid edit.
            if (this == Instance)
                IsApplyEnabled = true;
        }

        /// <summary>The slot's context menu Enable/Disable: toggles the selected slot (the menu text names the next action).</summary>
        private void ContextMenuEnableClicked(object obj)
        {
            if (this != Instance || SELECTEDSLOT < 0 || SELECTEDSLOT >= lst_highlevelParams.Count)
                return;
            try
            {
                HighlevelParam slot = lst_highlevelParams[SELECTEDSLOT];
                // SLOTENABLE_X holds the menu text for the next action. When it reads strDisable
                // the slot is enabled now, so it is turned off and the text becomes strEnable.
                if (slot.SLOTENABLE_X == strDisable)
                {
                    slot.SLOTENABLE_X = strEnable;
                    sbool_slotStatus[SELECTEDSLOT] = false;
                    slot.SLOTCONTROL_X = false;
                    // Only disabling a slot sets isSampleFreqUpdated.
                    isSampleFreqUpdated = true;
                }
                else if (slot.SLOTENABLE_X == strEnable)
                {
                    slot.SLOTENABLE_X = strDisable;
                    sbool_slotStatus[SELECTEDSLOT] = true;
                    slot.SLOTCONTROL_X = true;
                }
                // These follow-up calls and the Apply flags run for either branch, and also when
                // the text matches neither, in which case nothing was toggled.
                SlotEnable_Changed();
                updateSlotStatus(SELECTEDSLOT);
                slotControls_Enable(SELECTEDSLOT);
                IsApplyEnabled = true;
                IsHighLevelChanged = true;
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintError("Exception in Slot enable or disable ToolStripMenuItem : " + ex);
            }
        }

        /// <summary>Copy keeps the slot shown now as the source of the next paste.</summary>
        private void ContextMenuCopyClicked(object obj)
        {
            // Only the slot index is kept, without a range check, so -1 is stored as it is.
            previous_tab_track = SELECTEDSLOT;
        }
        #endregion
    }
}
