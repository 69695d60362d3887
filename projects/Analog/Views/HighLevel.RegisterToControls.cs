/*
 * Refreshes the high-level form's controls from one register that changed in the register grid
 * dgRegisters. UpdateHighLevelView takes a register name and finds the first grid row whose name
 * cell contains it. It parses that row's value as hex when the text holds "0x" and as decimal
 * otherwise, then splits it into bit fields with m_bvc.getBitValues. Each field goes into a combo
 * box, numeric box or text box and into a matching form field, so other code can read the last
 * value without the controls. Cases that end in return stop there; the rest, and names that match
 * no case, fall through to a shared tail that re-reads the selected LED's coarse, fine and scale
 * fields through m_rc.I2CGetRegisterFieldValue and shows a computed product for slots A and B. The
 * LED drive cases only act for a slot whose LED select combo already shows that LED, and PD_SELECT
 * and the AFE_FGL cases are where that combo is set.
 */
using System;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.CfgSupport;
using MetroFramework.Forms;
using TestView = Analog.Views;
using System.Linq;
using ZedGraph;
using DotNETRoutines;
using MathNet.Filtering.FIR;
using System.IO.Pipes;
using NetworkTransferClass;
using Analog.Views;
using Accord.Math;
using MetroFramework.Controls;

namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {
        /// <summary>
        /// The name is matched against grid rows with Contains, so the first row whose name merely
        /// includes regName is the one read. A name that matches no case skips the switch and goes
        /// straight to the LED display tail.
        /// </summary>
        public void UpdateHighLevelView(string regName)
        {
            
            // Any exception in here ends the method early and skips the LED tail as well. Causes
            // include a value cell that is not a number, a null cell value, or a value outside a
            // control's range. Only the message is printed, and the controls updated before the
            // failure keep their new values.
            try
            {

                // These locals are reset on every call, and each case uses only its own few of
                // them.
                int tiaCtrl_Data = 0;
                int decimationRate_data = 0;
                int LEDSlotPower = 0;
                int pulse_data = 0;
                int AFE_FineOffset_data = 0;
                int decrateVal = 0;
                int PD_Select = 0;
                int operating_mode = 0;
                int calibrate = 0;
                bool mode = false, cali = false;
                int opModeField = 0;
                int AFE_CoarseOffset_Datacal=0, AFE_CoarseOffset_Dataint=0;

                // i and j are shared loop indexes; the cases differ only in which one they use.
                int i = 0, j = 0;
                switch (regName)
                {
                    // OP_MODE_CFG and CALIBRATE share one case because the update needs both rows
                    // present in the grid, whichever of the two changed.
                    case "OP_MODE_CFG":
                    case "CALIBRATE":
                        operating_mode = 0;
                        calibrate = 0;
                        mode = false;
                        cali = false;
                        // The loop only breaks after a CALIBRATE match with both flags set. If the
                        // CALIBRATE row comes before the OP_MODE_CFG row, the loop runs to the
                        // last row, but both flags still end up true.
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("OP_MODE_CFG"))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    // Convert.ToInt32 with base 16 accepts an optional 0x prefix,
                                    // so "0x1A" gives 26. Text without "0x" is read as base 10, so
                                    // "26" gives the same value.
                                    operating_mode = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    operating_mode = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                mode = true;
                            }
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("CALIBRATE"))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    calibrate = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    calibrate = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                cali = true;
                                if (mode && cali)
                                    break;
                            }
                        }

                        // Nothing happens unless both rows were found. When they were, the values
                        // parsed from the grid are replaced by fresh reads of both registers from
                        // the device.
                        if (mode && cali)
                        {
                            operating_mode = (ushort)m_rc.I2CGetRegisterValue("OP_MODE_CFG", false);
                            calibrate = (ushort)m_rc.I2CGetRegisterValue("CALIBRATE", false);
                            // The bit slices are taken from the device values just read, not from
                            // the grid text.
                            opModeField = m_bvc.getBitValues(operating_mode, 0, BIT_POSITION_11);
                            AFE_CoarseOffset_Datacal = m_bvc.getBitValues(calibrate, BIT_POSITION_12, BIT_POSITION_12);
                            AFE_CoarseOffset_Dataint = m_bvc.getBitValues(calibrate, BIT_POSITION_13, BIT_POSITION_13);
                            // UpdateDeviceRegisters runs only on this path, after both registers
                            // have been re-read.
                            UpdateDeviceRegisters();
                        }
                        break;
                    case "SAMPLING_FREQ":
                        // After the matching row is parsed, the case returns, so the LED tail
                        // never runs for SAMPLING_FREQ.
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    decimationRate_data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    decimationRate_data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                // This inner try keeps a divide failure local. A value of 0 throws
                                // DivideByZeroException, and the frequency is shown as 0 instead
                                // of the outer catch skipping UpdateSamplingFrequency.
                                try
                                {
                                    // The result uses integer division. A value of 10 gives 32000
                                    // / 40 = 800. A value of 3 gives 32000 / 12 = 2666, because
                                    // the fraction is dropped.
                                    int samp_freq = 32000 / (decimationRate_data * 4);

                                    num_sampfrequency.Text = samp_freq.ToString();
                                    Samp_Frequency = samp_freq;
                                }
                                catch (Exception ex)
                                {
                                    num_sampfrequency.Text = "0";
                                    Samp_Frequency = 0;
                                    Console.WriteLine("ex " + ex);
                                }
                                // This call runs on both the success and the failure path, so
                                // after a failure it sees Samp_Frequency at 0.
                                UpdateSamplingFrequency();
                                // Returning here skips the LED display tail.
                                return;
                            }
                        }
                        break;
                    case "INT_AVG_MODE":
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    tiaCtrl_Data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(),16);
                                }
                                else
                                {
                                    tiaCtrl_Data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                // The value passed to getBitValues with bounds 4 and 6 is the
                                // combo index for the decimation rate.
                                decrateVal = m_bvc.getBitValues(tiaCtrl_Data, 4,6);
                                // An index past the end of decimationRate is clamped to the last
                                // entry. With five entries and a field value of 6, index 4 is
                                // shown.
                                if (decrateVal >= decimationRate.Length)
                                {
                                    cmb_decrate.SelectedItem = decimationRate[decimationRate.Length - 1];
                                    cmb_decrate.SelectedIndex = decimationRate.Length - 1;
                                }
                                else
                                {
                                    cmb_decrate.SelectedItem = decimationRate[decrateVal];
                                    cmb_decrate.SelectedIndex = decrateVal;
                                }
                                // dec_rate keeps the raw field value, not the clamped index. So it
                                // can differ from cmb_decrate.SelectedIndex when clamping
                                // happened.
                                dec_rate = decrateVal;

                                // The sampling frequency display is refreshed after the decimation
                                // rate changes, then the method returns without running the LED
                                // tail.
                                UpdateSamplingFrequency();

                                return;
                            }
                        }
                        break;
                    case "PULSE_OFFSET_A":
                        for (j = 0; j < dgRegisters.RowCount; j++)
                        {
                            if (dgRegisters.Rows[j].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[j].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    pulse_data = Convert.ToInt32(dgRegisters.Rows[j].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    pulse_data = Convert.ToInt32(dgRegisters.Rows[j].Cells[1].Value.ToString());
                                }
                                // The offset comes from bits 0 to 7, and the width from bit 8 up
                                // to BIT_POSITION_12.
                                Pulse_OffsetA = m_bvc.getBitValues(pulse_data, 0, 7);
                                Pulse_WidthA = m_bvc.getBitValues(pulse_data, 8, BIT_POSITION_12);
                                // Both form fields are assigned before the controls. If
                                // NumericUpDown.Value rejects a number outside Minimum/Maximum,
                                // the fields keep the new values while the boxes do not.
                                num_pulseOffsetA.Value = Pulse_OffsetA;
                                num_pulsewidthA.Value = Pulse_WidthA;
                                // Returning here skips the LED tail, as in every pulse and AFE
                                // case.
                                return;
                            }
                        }
                        break;
                    case "PULSE_OFFSET_B":
                        for (j = 0; j < dgRegisters.RowCount; j++)
                        {
                            if (dgRegisters.Rows[j].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[j].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    pulse_data = Convert.ToInt32(dgRegisters.Rows[j].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    pulse_data = Convert.ToInt32(dgRegisters.Rows[j].Cells[1].Value.ToString());
                                }
                                // This decodes slot B with the same layout as slot A: offset in
                                // bits 0 to 7, and width from bit 8 up to BIT_POSITION_12.
                                Pulse_OffsetB = m_bvc.getBitValues(pulse_data, 0, 7);
                                Pulse_WidthB = m_bvc.getBitValues(pulse_data, 8, BIT_POSITION_12);
                                // The same range rule as slot A applies: a value outside the box's
                                // Minimum/Maximum throws, and the outer catch takes over.
                                num_pulseOffsetB.Value = Pulse_OffsetB;
                                num_pulsewidthB.Value = Pulse_WidthB;
                                return;
                            }
                        }
                        break;
                    case "AFE_CTRL_A":
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    AFE_FineOffset_data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    AFE_FineOffset_data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                // The fine offset field is scaled by 31.25 as a decimal, so a raw
                                // field of 4 shows 125.00. The width comes from BIT_POSITION_11 up
                                // to BIT_POSITION_15, unscaled.
                                AFE_FineOffsetA = m_bvc.getBitValues(AFE_FineOffset_data, 0, BIT_POSITION_10) * 31.25M;
                                AFE_WidthA=m_bvc.getBitValues(AFE_FineOffset_data, BIT_POSITION_11, BIT_POSITION_15);
                                // If the scaled offset is outside the box's range, the assignment
                                // throws before the width box is set.
                                num_AFEfineOffsetA.Value =  AFE_FineOffsetA;
                                num_AFEwidthA.Value = AFE_WidthA;
                                return;
                            }
                        }
                        
                        break;
                    case "AFE_CTRL_B":
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    AFE_FineOffset_data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    AFE_FineOffset_data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                // This scales slot B's fine offset the same way as slot A's: raw 2
                                // gives 62.50.
                                AFE_FineOffsetB = (m_bvc.getBitValues(AFE_FineOffset_data, 0, BIT_POSITION_10)) * (31.25M);
                                AFE_WidthB = m_bvc.getBitValues(AFE_FineOffset_data, BIT_POSITION_11, BIT_POSITION_15);
                                num_AFEfineOffsetB.Value =  AFE_FineOffsetB;
                                num_AFEwidthB.Value = AFE_WidthB;
                                
                                return;
                            }
                        }
                        break;
                    case "PD_SELECT":
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    PD_Select = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    PD_Select = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                // Bits 0 and 1 hold slot A's LED choice; bits 2 and 3, read below,
                                // hold slot B's.
                                int Led_Select_A = m_bvc.getBitValues(PD_Select, 0, 1);

                                // The grid value is only applied when slot A's mode string is
                                // exactly "Normal". In modes containing "Float", the AFE_FGL_A
                                // case sets the LED select instead.
                                if (operating_modeA == "Normal")
                                {
                                    // Values 0 to 3 map to the same combo index; any other value
                                    // leaves the combo as it was.
                                    if (Led_Select_A == 0)
                                        cmb_LedSelect_A.SelectedIndex = 0;
                                    else if (Led_Select_A == 1)
                                        cmb_LedSelect_A.SelectedIndex = 1;
                                    else if (Led_Select_A == 2)
                                        cmb_LedSelect_A.SelectedIndex = 2;
                                    else if (Led_Select_A == 3)
                                        cmb_LedSelect_A.SelectedIndex = 3;
                                    // Led_selectA is read back from the combo, so it always
                                    // matches what the combo shows, even when no branch fired.
                                    Led_selectA = cmb_LedSelect_A.SelectedIndex;
                                }

                                // Slot B is handled independently: it is updated even if slot A's
                                // mode is not "Normal", and the reverse also holds.
                                int Led_Select_B = m_bvc.getBitValues(PD_Select, 2, 3);

                                if (operating_modeB == "Normal")
                                {
                                    if (Led_Select_B == 0)
                                        cmb_LedSelect_B.SelectedIndex = 0;
                                    else if (Led_Select_B == 1)
                                        cmb_LedSelect_B.SelectedIndex = 1;
                                    else if (Led_Select_B == 2)
                                        cmb_LedSelect_B.SelectedIndex = 2;
                                    else if (Led_Select_B == 3)
                                        cmb_LedSelect_B.SelectedIndex = 3;
                                    Led_selectB = cmb_LedSelect_B.SelectedIndex;
                                }

                                // PD_SELECT returns here, so the LED tail does not refresh the
                                // current display after a selection change.
                                return;
                            }
                        }
                        break;
                    case "PULSE_PERIOD_A":
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    pulse_data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    pulse_data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                // The period comes from bit 8 up to BIT_POSITION_15, and the low
                                // byte is the float-to time.
                                Pulse_PeriodA = m_bvc.getBitValues(pulse_data, 8, BIT_POSITION_15);
                                Float2timeA = m_bvc.getBitValues(pulse_data, 0, 7);
                                // A value outside either numeric box's range throws, and the outer
                                // catch leaves the float-to box unchanged.
                                num_pulseA.Value = Pulse_PeriodA;
                                num_float2timeA.Value = Float2timeA;
                                return;
                            }
                        }
                        break;
                    case "PULSE_PERIOD_B":
                        for (j = 0; j < dgRegisters.RowCount; j++)
                        {
                            if (dgRegisters.Rows[j].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[j].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    pulse_data = Convert.ToInt32(dgRegisters.Rows[j].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    pulse_data = Convert.ToInt32(dgRegisters.Rows[j].Cells[1].Value.ToString());
                                }

                                // Slot B uses the same split as slot A: period in the upper field,
                                // float-to time in bits 0 to 7.
                                Pulse_PeriodB = m_bvc.getBitValues(pulse_data, 8, BIT_POSITION_15);
                                Float2timeB = m_bvc.getBitValues(pulse_data, 0, 7);
                                num_pulseB.Value = Pulse_PeriodB;
                                num_float2timeB.Value = Float2timeB;
                                return;
                            }
                        }
                        break;
                    case "AFE_TRIM_A":
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    tiaCtrl_Data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    tiaCtrl_Data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                // Bits 0 and 1 select the TIA gain; values 0 to 3 map straight to
                                // the combo index.
                                int tiaGainA = m_bvc.getBitValues(tiaCtrl_Data, 0, 1);

                                if (tiaGainA == 0) cmb_TIAgain_A.SelectedIndex = 0;
                                else if (tiaGainA == 1) cmb_TIAgain_A.SelectedIndex = 1;
                                else if (tiaGainA == 2) cmb_TIAgain_A.SelectedIndex = 2;
                                else if (tiaGainA == 3) cmb_TIAgain_A.SelectedIndex = 3;
                                // The stored gain is read back from the combo, so an unmatched
                                // value keeps the previous selection.
                                TIA_selectedGain_A = cmb_TIAgain_A.SelectedIndex;

                                return;
                            }
                        }
                        break;
                    case "AFE_TRIM_B":
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    tiaCtrl_Data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    tiaCtrl_Data = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                // Slot B's gain uses the same two-bit field as slot A, but from
                                // the AFE_TRIM_B row.
                                int tiaGainB = m_bvc.getBitValues(tiaCtrl_Data, 0, 1);

                                if (tiaGainB == 0)
                                    cmb_TIAgain_B.SelectedIndex = 0;
                                else if (tiaGainB == 1)
                                    cmb_TIAgain_B.SelectedIndex = 1;
                                else if (tiaGainB == 2)
                                    cmb_TIAgain_B.SelectedIndex = 2;
                                else if (tiaGainB == 3)
                                    cmb_TIAgain_B.SelectedIndex = 3;
                                // This keeps TIA_selectedGain_B in step with what the combo shows.
                                TIA_selectedGain_B = cmb_TIAgain_B.SelectedIndex;

                                return;
                            }
                        }
                        break;
                    case "LED1_DRV":
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    LEDSlotPower = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    LEDSlotPower = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                // The scale comes from the single bit BIT_POSITION_13, and the
                                // coarse current index from bits 0 to 3.
                                int Led1_scale = m_bvc.getBitValues(LEDSlotPower, BIT_POSITION_13, BIT_POSITION_13);
                                int Led1cur = m_bvc.getBitValues(LEDSlotPower, 0, 3);
                                // Only a slot whose LED select index is 1 shows this register. If
                                // both slots select LED 1, both are updated from the same value.
                                if (cmb_LedSelect_A.SelectedIndex == 1)
                                {
                                    // Scale bit 1 picks the second scale entry, and bit 0 picks
                                    // the first.
                                    if (Led1_scale == 1)
                                    {
                                        cmb_scale_factor_A.SelectedIndex = 1;
                                    }
                                    else if (Led1_scale == 0)
                                    {
                                        cmb_scale_factor_A.SelectedIndex = 0;
                                    }
                                    // The coarse current field indexes both LEDCurrentValues_1 and
                                    // the combo's items, so it must fall inside both.
                                    cmb_ledcoarse_slotA.SelectedItem = LEDCurrentValues_1[Led1cur];
                                    cmb_ledcoarse_slotA.SelectedIndex = Led1cur;
                                    // The stored indexes are the slot A fields, the same ones the
                                    // LED2 and LED3 cases write for slot A.
                                    LedPercent1_index = cmb_scale_factor_A.SelectedIndex;
                                    Ledcurrent1_index = Led1cur;
                                }
                                if (cmb_LedSelect_B.SelectedIndex == 1)
                                {
                                    if (Led1_scale == 1)
                                    {
                                        cmb_scale_factor_B.SelectedIndex = 1;
                                    }
                                    else if (Led1_scale == 0)
                                    {
                                        cmb_scale_factor_B.SelectedIndex = 0;
                                    }
                                    cmb_ledcoarse_slotB.SelectedItem = LEDCurrentValues_1[Led1cur];
                                    cmb_ledcoarse_slotB.SelectedIndex = Led1cur;
                                    LedPercent1_slotB_index = cmb_scale_factor_B.SelectedIndex;
                                    Ledcurrent1_slotB_index = Led1cur;
                                }
                                // This break leaves only the for loop. The case's own break then
                                // lets the LED tail re-read the drive fields from the device and
                                // refresh the computed current.
                                break;
                            }
                        }
                        break;
                    case "LED2_DRV":
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    LEDSlotPower = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    LEDSlotPower = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                int Led2_scale = m_bvc.getBitValues(LEDSlotPower, BIT_POSITION_13, BIT_POSITION_13);
                                int Led2cur = m_bvc.getBitValues(LEDSlotPower, 0, 3);
                                // This is the same logic as LED1_DRV, but it applies when a slot's
                                // LED select index is 2. It writes the same slot fields and looks
                                // up the same LEDCurrentValues_1 table.
                                if (cmb_LedSelect_A.SelectedIndex == 2)
                                {
                                    if (Led2_scale == 1)
                                    {
                                        cmb_scale_factor_A.SelectedIndex = 1;
                                    }
                                    else if (Led2_scale == 0)
                                    {
                                        cmb_scale_factor_A.SelectedIndex = 0;
                                    }
                                    cmb_ledcoarse_slotA.SelectedItem = LEDCurrentValues_1[Led2cur];
                                    cmb_ledcoarse_slotA.SelectedIndex = Led2cur;
                                    LedPercent1_index = cmb_scale_factor_A.SelectedIndex;
                                    Ledcurrent1_index = Led2cur;
                                }
                                // Slot B is checked independently, so both slots can take the LED2
                                // values at once.
                                if (cmb_LedSelect_B.SelectedIndex == 2)
                                {
                                    if (Led2_scale == 1)
                                    {
                                        cmb_scale_factor_B.SelectedIndex = 1;
                                    }
                                    else if (Led2_scale == 0)
                                    {
                                        cmb_scale_factor_B.SelectedIndex = 0;
                                    }
                                    cmb_ledcoarse_slotB.SelectedItem = LEDCurrentValues_1[Led2cur];
                                    cmb_ledcoarse_slotB.SelectedIndex = Led2cur;
                                    LedPercent1_slotB_index = cmb_scale_factor_B.SelectedIndex;
                                    Ledcurrent1_slotB_index = Led2cur;
                                }
                                // Leaving only the loop lets the LED tail run for this register
                                // too.
                                break;
                            }
                        }
                        break;
                    case "LED3_DRV":
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    LEDSlotPower = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    LEDSlotPower = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                int Led3_scale = m_bvc.getBitValues(LEDSlotPower, BIT_POSITION_13, BIT_POSITION_13);
                                int Led3cur = m_bvc.getBitValues(LEDSlotPower, 0, 3);
                                // Here a slot takes the LED3 values only when its select index is
                                // 3; the decoding is unchanged.
                                if (cmb_LedSelect_A.SelectedIndex == 3)
                                {
                                    if (Led3_scale == 1)
                                    {
                                        cmb_scale_factor_A.SelectedIndex = 1;
                                    }
                                    else if (Led3_scale == 0)
                                    {
                                        cmb_scale_factor_A.SelectedIndex = 0;
                                    }
                                    cmb_ledcoarse_slotA.SelectedItem = LEDCurrentValues_1[Led3cur];
                                    cmb_ledcoarse_slotA.SelectedIndex = Led3cur;
                                    LedPercent1_index = cmb_scale_factor_A.SelectedIndex;
                                    Ledcurrent1_index = Led3cur;
                                }
                                // Slot B is checked against index 3 in the same way.
                                if (cmb_LedSelect_B.SelectedIndex == 3)
                                {
                                    if (Led3_scale == 1)
                                    {
                                        cmb_scale_factor_B.SelectedIndex = 1;
                                    }
                                    else if (Led3_scale == 0)
                                    {
                                        cmb_scale_factor_B.SelectedIndex = 0;
                                    }
                                    cmb_ledcoarse_slotB.SelectedItem = LEDCurrentValues_1[Led3cur];
                                    cmb_ledcoarse_slotB.SelectedIndex = Led3cur;
                                    LedPercent1_slotB_index = cmb_scale_factor_B.SelectedIndex;
                                    Ledcurrent1_slotB_index = Led3cur;
                                }
                                // As in the other drive cases, this exits the loop and then falls
                                // through to the LED tail.
                                break;
                            }
                        }
                        break;
                    case "LED_DISABLE":
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    LEDSlotPower = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    LEDSlotPower = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                // Bit 8 is slot A's LED status, and bit 9 is slot B's; each maps
                                // directly to a combo index of 0 or 1.
                                int Ledstatus_A = m_bvc.getBitValues(LEDSlotPower, 8, 8);
                                if (Ledstatus_A == 0)
                                    cmb_ledstatus_A.SelectedIndex = 0;
                                else if (Ledstatus_A == 1)
                                    cmb_ledstatus_A.SelectedIndex = 1;
                                int Ledstatus_B = m_bvc.getBitValues(LEDSlotPower, 9, 9);
                                if (Ledstatus_B == 0)
                                    cmb_ledstatus_B.SelectedIndex = 0;
                                else if (Ledstatus_B == 1)
                                    cmb_ledstatus_B.SelectedIndex = 1;

                                // Both stored statuses are read back from the combos, so a combo
                                // left unchanged keeps its earlier value.
                                Led_statusA = cmb_ledstatus_A.SelectedIndex;
                                Led_statusB = cmb_ledstatus_B.SelectedIndex;

                                // Exiting only the loop lets the LED tail refresh the display
                                // after this update.
                                break;

                            }
                        }
                        break;
                    case "AFE_FGL_A":
                        // These locals are declared inside the case. Switch sections share one
                        // scope in C#, which is why the B case uses different names.
                        int afe_fgl_A = 0, cal_A = 0;
                        bool afe_fgl_a = false, cal_a=false;
                        // Both the AFE_FGL_A and CALIBRATE rows are needed. The loop breaks early
                        // only when the CALIBRATE row is the later of the two.
                        for ( i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("AFE_FGL_A"))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    afe_fgl_A = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    afe_fgl_A = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                afe_fgl_a = true; 
                            }
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("CALIBRATE"))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    cal_A = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    cal_A = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                cal_a = true;
                                if (afe_fgl_a && cal_a)
                                    break;
                            }
                        }
                        // Nothing is updated unless both rows were found in the grid.
                        if (afe_fgl_a && cal_a)
                        {
                            // The float width comes from bit 8 up to BIT_POSITION_12, and the
                            // float-mode LED choice from BIT_POSITION_14 up to BIT_POSITION_15.
                            FloatwidthA = m_bvc.getBitValues(afe_fgl_A, 8, BIT_POSITION_12);
                            int floatmoda_fgl_A = m_bvc.getBitValues(afe_fgl_A, BIT_POSITION_14, BIT_POSITION_15);
                            // Slot A tests the CALIBRATE bit at BIT_POSITION_12, while slot B
                            // tests BIT_POSITION_13.
                            int caldone_A = m_bvc.getBitValues(cal_A, BIT_POSITION_12, BIT_POSITION_12);
                            // The width box is enabled and filled only while that bit is clear.
                            // When it is set, the box's state is left as it was.
                            if (caldone_A == 0)
                            {
                                num_floatwidthA.Enabled = true;
                                num_floatwidthA.Value = FloatwidthA;
                            }
                            // Any mode string containing "Float" qualifies. The field is used
                            // directly as the LED select index, so it must be within the combo's
                            // item count.
                            if ((operating_modeA.Contains("Float")))
                            {
                                cmb_LedSelect_A.SelectedIndex = floatmoda_fgl_A;
                                Led_selectA = cmb_LedSelect_A.SelectedIndex;
                            }
                        }
                        break;
                    case "AFE_FGL_B":
                        int afe_fgl_B = 0, cal_B = 0;
                        bool afe_fgl_b = false, cal_b = false;
                        for (i = 0; i < dgRegisters.RowCount; i++)
                        {
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("AFE_FGL_B"))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    afe_fgl_B = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    afe_fgl_B = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                afe_fgl_b = true;
                            }
                            if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("CALIBRATE"))
                            {
                                if ((dgRegisters.Rows[i].Cells[1].Value.ToString()).Contains("0x"))
                                {
                                    cal_B = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                                }
                                else
                                {
                                    cal_B = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString());
                                }
                                cal_b = true;
                                if (afe_fgl_b && cal_b)
                                    break;
                            }
                        }
                        // Slot B needs both of its rows before anything changes, just as slot A
                        // does.
                        if (afe_fgl_b && cal_b)
                        {
                            FloatwidthB = m_bvc.getBitValues(afe_fgl_B, 8, BIT_POSITION_12);
                            int floatmodA_fgl_B = m_bvc.getBitValues(afe_fgl_B, BIT_POSITION_14, BIT_POSITION_15);
                            // Slot B's float width is gated on the BIT_POSITION_13 bit of
                            // CALIBRATE.
                            int caldone_B = m_bvc.getBitValues(cal_B, BIT_POSITION_13, BIT_POSITION_13);
                            if (caldone_B == 0)
                            {
                                num_floatwidthB.Enabled = true;
                                num_floatwidthB.Value = FloatwidthB;
                            }
                            // In a float mode, slot B's LED select follows the float-mode field,
                            // and Led_selectB mirrors the combo.
                            if ((operating_modeB.Contains("Float")))
                            {
                                cmb_LedSelect_B.SelectedIndex = floatmodA_fgl_B;
                                Led_selectB = cmb_LedSelect_B.SelectedIndex;
                            }
                        }
                        break;
                }
                // This tail runs only after cases ending in break, or when no case matched. Index
                // 0 means no LED is selected, so the slot is skipped.
                if (cmb_LedSelect_A.SelectedIndex != 0)
                {
                    // Register and field names are built from the select index. Index 2 reads
                    // field "ILED2_COARSE" of "LED2_DRV" and field "ILED2_FINE" of "LED_TRIM".
                    int led_drv = m_rc.I2CGetRegisterFieldValue("LED" + cmb_LedSelect_A.SelectedIndex + "_DRV", "ILED" + cmb_LedSelect_A.SelectedIndex + "_COARSE", false);
                    int led_trim = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED" + cmb_LedSelect_A.SelectedIndex + "_FINE", false);
                    int scale_factor = m_rc.I2CGetRegisterFieldValue("LED" + cmb_LedSelect_A.SelectedIndex + "_DRV", "ILED" + cmb_LedSelect_A.SelectedIndex + "_SCALE", false);

                    // Worked example: coarse 2 gives 50.3 + 39.6 = 89.9, and trim 10 gives 0.74 +
                    // 0.22 = 0.96.
                    float lsbdrv = 50.3F + 19.8F * led_drv;
                    float lsbtrim = 0.74F + 0.022F * led_trim;
                    float scale = 0F;
                    // chipid selects between two scale formulas. A scale field of 1 gives 1.0
                    // under both, while 0 gives 0.1 for chipid 2326 and up and 0.4 below.
                    if (m_driverclass.chipid >= 2326)
                    {
                        scale = 0.1F + 0.9F * scale_factor;
                    }
                    else
                    {
                        scale = 0.4F + 0.6F * scale_factor;
                    }
                    
                    // A trim value outside the track bar's range throws here, and the outer catch
                    // leaves the text box unchanged.
                    trb_ledA.Value = led_trim;
                    // With the example above and a scale of 1.0, 89.9 × 0.96 × 1.0 = 86.304 is
                    // shown as "86.30".
                    tb_final_led1.Text = ((lsbdrv) * (lsbtrim) * (scale)).ToString("F2");
                    // Track_Led1 keeps the trim value as it was last shown on the slot A track
                    // bar.
                    Track_Led1 = led_trim;
                }
                // Slot B repeats the calculation for its own selected LED, even when that is the
                // same LED as slot A's.
                if (cmb_LedSelect_B.SelectedIndex != 0)
                {
                    int led_drv = m_rc.I2CGetRegisterFieldValue("LED" + cmb_LedSelect_B.SelectedIndex + "_DRV", "ILED" + cmb_LedSelect_B.SelectedIndex + "_COARSE", false);
                    int led_trim = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED" + cmb_LedSelect_B.SelectedIndex + "_FINE", false);
                    int scale_factor = m_rc.I2CGetRegisterFieldValue("LED" + cmb_LedSelect_B.SelectedIndex + "_DRV", "ILED" + cmb_LedSelect_B.SelectedIndex + "_SCALE", false);

                    float lsbdrv = 50.3F + 19.8F * led_drv;
                    float lsbtrim = 0.74F + 0.022F * led_trim;
                    float scale = 0F;
                    if (m_driverclass.chipid >= 2326)
                    {
                        scale = 0.1F + 0.9F * scale_factor;
                    }
                    else
                    {
                        scale = 0.4F + 0.6F * scale_factor;
                    }
                    
                    // The slot B results go to trb_ledB, tb_final_B_ILed and Track_Led1_B, with
                    // the same range rule for the track bar.
                    trb_ledB.Value = led_trim;
                    tb_final_B_ILed.Text = ((lsbdrv) * (lsbtrim) * (scale)).ToString("F2");
                    Track_Led1_B = led_trim;
                }

            }
            catch (Exception vcv)
            {
                // Only the message is printed. Controls and fields set before the failure keep
                // their new values, and the rest of the update is skipped.
                Console.WriteLine(vcv.Message);
            }

        }
    }
}
