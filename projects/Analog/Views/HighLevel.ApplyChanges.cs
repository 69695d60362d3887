/*
 * Handles the Apply, Refresh and Power Calculation actions of the high-level ADPD form. Apply
 * first writes every high-level control that differs from its cached value. It then writes each
 * pending register name in regNamesList with the value at the same index in regValue, reads it
 * back and adds its address to uarttransferclass.registersToSave. Last, it rebuilds the LED
 * current readouts, clears the pending lists and refreshes the views and derived rates. Refresh
 * instead reads the pending registers back from the device and discards the edits. Both keep their
 * progress in the shared pending lists and cache fields of the form.
 */
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;
using System;
using System.Windows.Forms;
using System.Linq;
using Accord.Math;


namespace Analog.Views
{
    public partial class HighLevel : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// The whole apply runs inside one try. An exception writes its message to the console and
        /// skips every later step, including the list clearing and the cursor reset at the end.
        /// </summary>
        private void OnApplyClicked()
        {
            try
            {
                int regAddr = 0;
                // Selects the ADPD sensor application on the serializer before any register
                // traffic in this method.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                Cursor.Current = Cursors.WaitCursor;
                // Both apply flags are raised for the length of the write. The transfer class flag
                // is lowered again near the end, once all writes and readbacks are done.
                is_applyclick = true;
                uarttransferclass.is_applyclicked = true;
                // OP_MODE_CFG counts as pending whether it came in as a raw register name or as a
                // control register.
                if (regNamesList.Contains("OP_MODE_CFG") || regControlList.Contains("OP_MODE_CFG"))
                {
                    is_slotmode_change = true;
                }
                // Passes the current slot A and slot B selection texts to the optional delegate.
                if (VirtualMethod!=null)
                {
                    VirtualMethod?.Invoke(cmb_slotAselect.Text.ToString(), cmb_slotBselect.Text.ToString());
                }
                // Control-driven writes happen before the pending register loop, so a register
                // edited directly in the grid is written after any high-level control that touches
                // it.
                UpdateDeviceRegisters();
                dgRegistersUpdate(fieldrowIndex);
                Reset_ODRMeasurement();

                // Names gathered by bitmap controls are merged into regNamesList without
                // duplicates so the main loop writes them too.
                for (int i = 0; i < bitMapControlList.Count; i++)
                {
                    if (!regNamesList.Contains(bitMapControlList[i]))
                    {
                        regNamesList.Add(bitMapControlList[i]);
                    }

                }
                // Control registers are not written in the main loop. Their addresses are only
                // recorded once each, as ushort, so they are still saved.
                for (int i = 0; i < regControlList.Count; i++)
                {

                    regAddr = m_rc.RegNametoAddress(regControlList[i]);
                    if(!uarttransferclass.registersToSave.Contains((ushort)regAddr))
                        uarttransferclass.registersToSave.Add((ushort)regAddr);
                }
                // regNamesList[i] pairs with regValue[i]. Each register is checked, written, read
                // back, shown and then recorded for saving.
                for (int i = 0; i < regNamesList.Count; i++)
                {
                    if (regNamesList[i] == "SAMPLING_FREQ")
                    {
                        // A zero sampling frequency is changed to 1 in the pending value. The
                        // write then goes ahead with 1 after the warning.
                        if (regValue[i] == 0)
                        {
                            regValue[i] = 1;
                            MetroFramework.MetroMessageBox.Show(this, "Do not set SAMPLING_FREQ Register to ZERO");
                        }
                    }
                    if (regNamesList[i] == "OP_MODE_CFG")
                    {
                        // While a log file is open and ADPD is being logged, only OP_MODE_CFG is
                        // skipped. The view is refreshed from the device, and the loop moves on,
                        // so the other pending registers are still written.
                        if (uarttransferclass.is_LogfileOpen && uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION"))
                        {
                            MetroFramework.MetroMessageBox.Show(this, "Some of the ADPD Configuration cannot be changed during logging is in progress.\nPlease uncheck the ADPD in logging to change the ADPD configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            btn_Refresh_Click(null, null);
                            tbl_HighLevelControls.Select();
                            continue;
                        }
                    }
                    if ((regNamesList[i] == "PULSE_PERIOD_A") || (regNamesList[i] == "PULSE_PERIOD_B"))
                    {
                        // A pulse period below 256 aborts the whole apply. Registers earlier in
                        // the list are already written, and all four pending lists are emptied.
                        // For example, with [SAMPLING_FREQ, PULSE_PERIOD_A=200], SAMPLING_FREQ
                        // reaches the device and nothing after it does. The return also skips the
                        // cursor reset at the end.
                        if (regValue[i] < 256)
                        {
                            btn_Refresh_Click(null, null);
                            regValue.Clear();
                            regNamesList.Clear();
                            regControlList.Clear();
                            bitMapControlList.Clear();                            
                            MetroFramework.MetroMessageBox.Show(this, "Do not set PULSE_PERIOD Register to below HUNDRED");
                            tbl_HighLevelControls.Select();
                            return;
                        }
                    }
                    // These registers make the operating mode be recomputed before the register
                    // itself is written.
                    if ((regNamesList[i] == "AFE_TEST_A") || (regNamesList[i] == "AFE_TEST_B") || (regNamesList[i] == "CALIBRATE") || (regNamesList[i] == "TIMING_OPTIONS") || (regNamesList[i] == "CH_GAIN34_A") || (regNamesList[i] == "CH_GAIN34_B"))
                    {
                        is_operatingmode_change = true;
                        set_operatingmode(); 
                    }
                    
                    // Writes the pending value and then reads the register back through the same
                    // register object.
                    m_rc.I2CSetRegisterValue(regNamesList[i], regValue[i]);
                    m_rc.I2CGetRegisterValue(regNamesList[i]);
                 
                    UpdateHighLevelView(regNamesList[i]);
                    // Float width is only rewritten when the high-level configuration panel is
                    // shown.
                    if (!is_HighLevelConfig_hidden)
                    {
                        if (regNamesList[i] == "AFE_FGL_A")
                            write_FloatWidthA();
                        if (regNamesList[i] == "AFE_FGL_B")
                            write_FloatWidthB();
                    }
                    // A change to a slot's pulse offset or QRESET_VCM makes that slot's float-1
                    // time be recomputed.
                    if (regNamesList[i] == "PULSE_OFFSET_A" || regNamesList[i] == "QRESET_VCM_A")
                        set_Float1TimeA();
                    if (regNamesList[i] == "PULSE_OFFSET_B" || regNamesList[i] == "QRESET_VCM_B")
                        set_Float1TimeB();
                    regAddr = m_rc.RegNametoAddress(regNamesList[i]);
                    if (!uarttransferclass.registersToSave.Contains((ushort)regAddr))
                        uarttransferclass.registersToSave.Add((ushort)regAddr);
                }
               
                uarttransferclass.Reg_ADPD = true;

                // Every grid row goes back to black text once the writes are done.
                for (int j = 0; j < dgRegisters.RowCount; j++)
                {
                    dgRegisters.Rows[j].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                }

                Calculate_power();
                // These flags tell later code that the slot mode or the FFT sample rate changed
                // with this apply.
                if (regNamesList.Contains("OP_MODE_CFG"))
                {
                    is_slotmode_change = true;
                }
                if (regNamesList.Contains("OP_MODE_CFG") || regNamesList.Contains("INT_AVG_MODE") || regNamesList.Contains("SAMPLING_FREQ"))
                {
                    is_fft_sample_changed = true;
                }
                int SampFreqRest;
                double sabFreqQuo;
                SampFreqRest = 0;
                // The output rate is the sampling frequency divided by the selected decimation,
                // computed in integers before it is stored as a double. For example, 1000 Hz with
                // decimation 4 gives 250. The limit is 500 Hz over BLE and 1000 Hz otherwise, so
                // 2000 with decimation 2 (1000) warns only over BLE. The check only warns and
                // changes no value.
                sabFreqQuo = (int)num_sampfrequency.Value /Convert.ToInt32(cmb_decrate.SelectedItem);
                if (uarttransferclass.is_BLE_connected)
                {
                    SampFreqRest = 500;
                }
                else
                {
                    SampFreqRest = 1000;
                }
                if (sabFreqQuo > SampFreqRest)
                { 
                    MetroFramework.MetroMessageBox.Show(this, "Sampling frequency should not higher than " + SampFreqRest +"Hz", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // The pending edits are consumed, so the next apply starts from empty lists and
                // empty address and value boxes.
                regValue.Clear();
                regNamesList.Clear();
                bitMapControlList.Clear();
                regControlList.Clear();
                tb_RegAddress.Clear();
                tb_RegValue.Clear();
                extension = "";

                // When both slots drive the same LED, the coarse and scale selections of the slot
                // tab on display (0 = A, 1 = B) are copied to the other slot.
                if (cmb_LedSelect_A.Text == cmb_LedSelect_B.Text)
                {
                    if (mtbSlotControl.SelectedIndex == 0)
                    {
                        cmb_ledcoarse_slotB.SelectedIndex = cmb_ledcoarse_slotA.SelectedIndex;
                        cmb_scale_factor_B.SelectedIndex = cmb_scale_factor_A.SelectedIndex;
                    }
                    else if(mtbSlotControl.SelectedIndex == 1)
                    {
                        cmb_ledcoarse_slotA.SelectedIndex = cmb_ledcoarse_slotB.SelectedIndex;
                        cmb_scale_factor_A.SelectedIndex = cmb_scale_factor_B.SelectedIndex;
                    }
                }
                // LED select index 0 means no LED. Otherwise index n reads the fields of LED n
                // from LEDn_DRV and LED_TRIM.
                if (cmb_LedSelect_A.SelectedIndex != 0)
                {
                    
                    string s;
                    s = "LED" + cmb_LedSelect_A.SelectedIndex + "_DRV";
                    int current_coarse = m_rc.I2CGetRegisterFieldValue(s, "ILED" + cmb_LedSelect_A.SelectedIndex + "_COARSE");
                    int current_fine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED" + cmb_LedSelect_A.SelectedIndex + "_FINE");
                    int current_scale = m_rc.I2CGetRegisterFieldValue(s, "ILED" + cmb_LedSelect_A.SelectedIndex + "_SCALE");

                    // Current = (50.3 + 19.8·coarse) × (0.74 + 0.022·fine) × scale. For example,
                    // coarse 3, fine 10, scale 1 on chipid 2326 gives 109.7 × 0.96 × 1.0 = 105.31.
                    float current_imax = (float)50.3 + (float)19.8 * (float)current_coarse;
                    float final_cur_fine = (float)0.74 + (float)0.022 * (float)current_fine;
                    float scale_factor = 0;
                    // The scale factor formula depends on the chip id: 0.1 + 0.9·scale from 2326
                    // upward and 0.4 + 0.6·scale below it.
                    if (m_driverclass.chipid >= 2326)
                    {
                        scale_factor = (float)0.1 + (float)0.9 * (float)current_scale;
                    }
                    else
                    {
                        scale_factor = (float)0.4 + (float)0.6 * (float)current_scale;
                    }
                    // The controls and their cached copies are set from the device values, so
                    // UpdateDeviceRegisters sees no difference for them on the next apply.
                    trb_ledA.Value = current_fine;
                    Track_Led1 = current_fine;
                    cmb_ledcoarse_slotA.SelectedIndex = current_coarse;
                    cmb_scale_factor_A.SelectedIndex = current_scale;
                    tb_final_led1.Text = (current_imax * final_cur_fine * scale_factor).ToString("F2");

                    Ledcurrent1_index = cmb_ledcoarse_slotA.SelectedIndex;
                    LedPercent1_index = cmb_scale_factor_A.SelectedIndex;
                }

                // Slot B repeats the slot A readout with the B controls and caches.
                if (cmb_LedSelect_B.SelectedIndex != 0)
                {
                    
                    string s;
                    s = "LED" + cmb_LedSelect_B.SelectedIndex + "_DRV";
                    int current_coarse = m_rc.I2CGetRegisterFieldValue(s, "ILED" + cmb_LedSelect_B.SelectedIndex + "_COARSE");
                    int current_fine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED" + cmb_LedSelect_B.SelectedIndex + "_FINE");
                    int current_scale = m_rc.I2CGetRegisterFieldValue(s, "ILED" + cmb_LedSelect_B.SelectedIndex + "_SCALE");

                    float current_imax = (float)50.3 + (float)19.8 * (float)current_coarse;
                    float final_cur_fine = (float)0.74 + (float)0.022 * (float)current_fine;
                    float scale_factor = 0;
                    if (m_driverclass.chipid >= 2326)
                    {
                        scale_factor = (float)0.1 + (float)0.9 * (float)current_scale;
                    }
                    else
                    {
                        scale_factor = (float)0.4 + (float)0.6 * (float)current_scale;
                    }
                    trb_ledB.Value = current_fine;
                    Track_Led1_B = current_fine;
                    cmb_ledcoarse_slotB.SelectedIndex = current_coarse;
                    cmb_scale_factor_B.SelectedIndex = current_scale;
                    tb_final_B_ILed.Text = (current_imax * final_cur_fine * scale_factor).ToString("F2");


                    Ledcurrent1_slotB_index = cmb_ledcoarse_slotB.SelectedIndex;
                    LedPercent1_slotB_index = cmb_scale_factor_B.SelectedIndex;
                }

                // The Apply button stays disabled until another edit enables it again.
                colorchange_black(false);
                uarttransferclass.is_applyclicked = false;
                btn_apply.Enabled = false;
                btn_apply.BackColor = System.Drawing.SystemColors.Control;
                // The device view is redrawn according to the current view name, "ADPD" or
                // "SMOKE".
                if (m_driverclass.m_currentview.ToString() == "ADPD")
                {
                    m_views.Update("ADPD Device", true);
                }
                if (m_driverclass.m_currentview.ToString() == "SMOKE")
                {
                    m_views.Update("Smoke Device", true);
                }
                Reset();
                dgRegistersUpdate(fieldrowIndex);
                tbl_HighLevelControls.Select();
                b_slotmodechange = false;
                // The optional parameter delegates run only after the registers and the grid are
                // settled.
                if (UpdateCTRParameter != null)
                    UpdateCTRParameter();
                if (UpdateuVParameter != null)
                    UpdateuVParameter();
                // The sample rate, pulse count and sampling frequency are recomputed from the new
                // register state before the filter instances are rebuilt.
                updateSampleRate();
                UpdateNumOfPulse();
                UpdateSamplingFrequency();
                mathOperationInst.CreateAllFilterTypeInstance();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }
        /// <summary>
        /// Reads the pending registers back from the device, redraws their fields and then discards
        /// the pending edits. The focus goes back to the control table even when an exception
        /// occurs.
        /// </summary>
        private void OnRefreshClicked()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                // Control registers are only read, with no field view update.
                for (int i = 0; i < regControlList.Count; i++)
                {
                    m_rc.I2CGetRegisterValue(regControlList[i]);
                }
                int valueRead = 0;
                // valueRead keeps the value of the last register read, and the field loop below
                // uses it.
                for (int i = 0; i < regNamesList.Count; i++)
                {
                    valueRead = m_rc.I2CGetRegisterValue(regNamesList[i]);
                    m_rc.UpdateFieldView(regNamesList[i]);
                }
                if (b_slotmodechange)
                {
                    slotmode_change();
                    b_slotmodechange = false;
                }
                if (regNamesList.Count > 0)
                {
                    
                    // All 16 entries of position_validate are reset to 1 before the cached fields
                    // are drawn.
                    for (int i = 0; i < 16; i++)
                    {
                        position_validate[i] = 1;
                    }
                    // Each cached field is drawn from its start and width. A field is editable
                    // when it is not read-only.
                    for (int i = 0; i < m_rc.cache_read_only.Length; i++)
                    {
                        Field_view_update(m_rc.cache_start[i], m_rc.cache_width[i], (UInt16)valueRead, !m_rc.cache_read_only[i]);
                    }
                }
                for (int i = 0; i < dgRegisters.RowCount; i++)
                {
                    dgRegisters.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                }
                Cursor.Current = Cursors.Default;
                // The non-short-circuit | evaluates both counts. The view controls are refreshed
                // only when at least one list has entries.
                if (regNamesList.Count != 0 | regControlList.Count != 0)
                {
                    RefreshViewControl();
                }

                colorchange_black(false);
                regControlList.Clear();
                regNamesList.Clear();
                tb_RegValue.Clear();
                btn_apply.Enabled = false;
                is_applyclick = false;
                // The field caches are cleared together with the pending lists.
                m_rc.cache_read_only = null;
                m_rc.cache_start = null;
                m_rc.cache_width = null;
                // The grid is redrawn for the row of the current cell.
                dgRegistersUpdate(dgRegisters.CurrentCell.RowIndex);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            tbl_HighLevelControls.Select();
        }
        /// <summary>
        /// Gets the power calculation window lazily from its Instance, marks it open, hands it the
        /// delegate, runs the calculation and shows it. The boost group is visible only when the
        /// window's is_opened flag is set.
        /// </summary>
        private void OnPowerCalculationClicked()
        {
            try
            {
                if(powerCalc == null)
                {
                    powerCalc = PowerCalculation.Instance;
                }
                powerCalc.IsWindowOpen = true;
                powerCalc.AssignDelegate(PowerCalculationDelegate);
                powerCalc.PowerCalc();
                powerCalc.KeyPreview = true;
                powerCalc.BringToFront();
                powerCalc.Show();
                if (!powerCalc.is_opened)
                {
                    powerCalc.groupBox_Boost.Visible = false;
                }
                else
                {
                    powerCalc.groupBox_Boost.Visible = true;
                }
            }
            catch (Exception num)
            {

                System.Console.WriteLine("ex " + num);
            }
            tbl_HighLevelControls.Select();
        }
        /// <summary>
        /// Copies the calculated output data rate from its label into the transfer class. An empty
        /// label leaves the old rate as it was. Any fraction is truncated, so "62.5" becomes 62. A
        /// parse failure is only written to the console.
        /// </summary>
        public void updateSampleRate()
        {
            try
            {
                if(lblCalcODR.Text.ToString() != "")
                uarttransferclass.sampling_frequency_rate = (UInt32)double.Parse(lblCalcODR.Text);
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }
        }
        /// <summary>
        /// Compares each high-level control with its cached value and calls the writer for that
        /// setting only when they differ. Unchanged settings cause no device traffic.
        /// </summary>
        public void UpdateDeviceRegisters()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A change of sampling frequency or decimation also marks the FFT sample rate as
                // changed.
                if (Samp_Frequency != num_sampfrequency.Value)
                {
                   
                    Write_Sampling_Frequency();
                    is_fft_sample_changed = true;
                    UpdateSamplingFrequency();

                }
                if (dec_rate != cmb_decrate.SelectedIndex)
                {
                    
                    Write_DecRate();
                     is_fft_sample_changed = true;
                    UpdateSamplingFrequency();
                }
               
                if (Led_selectA != cmb_LedSelect_A.SelectedIndex)
                {
                    LEDselectA();

                }
                
                if (Led_selectB != cmb_LedSelect_B.SelectedIndex)
                {
                    LEDselectB();
                }

                // The fine trim goes straight into the ILEDn_FINE field of LED_TRIM for the
                // selected LED, and its cache is updated first.
                if (Track_Led1 != trb_ledA.Value)
                {
                    Track_Led1 = trb_ledA.Value;
                    m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED" + cmb_LedSelect_A.SelectedIndex + "_FINE", Track_Led1);
                }

                if (Track_Led1_B != trb_ledB.Value)
                {
                    Track_Led1_B = trb_ledB.Value;
                    m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED" + cmb_LedSelect_B.SelectedIndex + "_FINE", Track_Led1_B);
                }

                // A coarse or scale change is written only when an LED is selected for the slot.
                if (Ledcurrent1_index != cmb_ledcoarse_slotA.SelectedIndex || LedPercent1_index != cmb_scale_factor_A.SelectedIndex)
                {
                    if (cmb_LedSelect_A.SelectedIndex != 0)
                    {
                        LEDCurrent_SlotA("LED" + cmb_LedSelect_A.SelectedIndex + "_DRV");
                    }


                }

                if (Ledcurrent1_slotB_index != cmb_ledcoarse_slotB.SelectedIndex || LedPercent1_slotB_index != cmb_scale_factor_B.SelectedIndex)
                {
                    if (cmb_LedSelect_B.SelectedIndex != 0)
                    {
                        LEDCurrent_SlotB("LED" + cmb_LedSelect_B.SelectedIndex + "_DRV");
                    }


                }

                if (Led_statusA != cmb_ledstatus_A.SelectedIndex)
                {
                    LEDStatusA();
                }

                if (Led_statusB != cmb_ledstatus_B.SelectedIndex)
                {
                    LEDStatusB();
                }
                
                if (Pulse_PeriodA != num_pulseA.Value)
                {
                    Write_PulsePeriod_A();
                }
                if (Pulse_PeriodB != num_pulseB.Value)
                {
                    Write_PulsePeriod_B();
                }

                
                if (Pulse_WidthA != num_pulsewidthA.Value || Pulse_OffsetA != num_pulseOffsetA.Value)
                {
                    write_pulsewidth_offset_A();                    
                }
                if (Pulse_WidthB != num_pulsewidthB.Value || Pulse_OffsetB != num_pulseOffsetB.Value)
                {
                    write_pulsewidth_offset_B();                    
                }


                if (AFE_FineOffsetA != (int)num_AFEfineOffsetA.Value || AFE_WidthA != num_AFEwidthA.Value)
                {
                    write_AFEcontrols_A();                    
                }

                if (AFE_FineOffsetB != num_AFEfineOffsetB.Value || AFE_WidthB != num_AFEwidthB.Value)
                {
                    write_AFEcontrols_B();                    
                }
                // The float width and float time settings are written only while the configuration
                // panel is shown.
                if (!is_HighLevelConfig_hidden)
                {
                    if (FloatwidthA != num_floatwidthA.Value)
                    {
                        write_FloatWidthA();
                    }
                    if (FloatwidthB != num_floatwidthB.Value)
                    {
                        write_FloatWidthB();
                    }



                    if (Float1timeA != num_float1timeA.Value)
                    {
                        write_Float1timeA();
                    }
                    if (Float1timeB != num_float1timeB.Value)
                    {
                        write_Float1timeB();
                    }


                    if (Float2timeA != num_float2timeA.Value)
                    {
                        write_Float2timeA();
                    }

                    if (Float2timeB != num_float2timeB.Value)
                    {
                        write_Float2timeB();
                    }
                }


                if (TIA_selectedGain_A != cmb_TIAgain_A.SelectedIndex)
                {
                    TIAgainA();
                }

                if (TIA_selectedGain_B != cmb_TIAgain_B.SelectedIndex)
                {
                    TIAgainB();
                }

                // The sampling frequency is compared again after all other writes, and it is
                // written a second time only if it still differs then.
                if (Samp_Frequency != num_sampfrequency.Value)
                {
                    Write_Sampling_Frequency();
                    UpdateSamplingFrequency();
                }

                // The power calculation has its own catch, so a failure there is logged with an
                // "Exception" prefix.
                try
                {
                    Calculate_power();

                }
                catch (Exception num)
                {
                    Console.WriteLine("Exception " + num);
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

            }
            // The cursor reset sits outside the try, so it also runs after a write throws.
            Cursor.Current = Cursors.Default;
        }

    }
}
