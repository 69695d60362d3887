/*
 * Takes a named register's value from the dgRegisters grid and copies its bit fields into the
 * form's controls and mirror fields, then recomputes the three LED current readouts from values
 * read over I2C. UpdateHighLevelView finds the grid row whose name contains the register name. It
 * parses the value cell as hex when it holds "0x" and as decimal otherwise, slices fields with
 * BitValueReader.getBitValues, and writes them to numeric boxes, combo boxes and fields such as
 * Pulse_OffsetA or Led_selectA. Most cases return right after a match, so only the LED drive
 * cases, LED_DISABLE, the OP_MODE_CFG/CALIBRATE pair, the AFE_FGL cases, unmatched rows and
 * unlisted names reach the LED tracking block at the end. SAMPLING_FREQ and INT_AVG_MODE both
 * finish through UpdateSamplingFrequency, and the OP_MODE_CFG/CALIBRATE pair calls
 * UpdateDeviceRegisters.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Forms;


namespace Analog.Views
{
    public partial class HighLevel_Angle : MetroForm
    {
        /// <summary>
        /// regName is matched exactly by the switch, but rows are found with a substring test on
        /// the name cell. A name outside the cases skips straight to the tracking block. Apart from
        /// OP_MODE_CFG/CALIBRATE and the tracking block, every value comes from the grid rather
        /// than the device, so the controls show whatever the grid currently holds.
        /// </summary>
        public void UpdateHighLevelView(string regName)
        {
            // These locals are per-call scratch. tempVal and Led_fine are reused, first for raw
            // register values and then for fields sliced out of them, so their meaning changes
            // within a case.
            int tempVal = 0, Samp_freq = 0, Led_coarse = 0, Led_fine = 0, Led_scale = 0;
            int led_current = 0, led_stt = 0, led_sttb = 0, fgl_cnfg1=0;
            int FGLwidth = 0, FGLwidthb = 0, dec_set = 0, fgl_set=0;
            int mode, led_select, led_selectb;            
            bool led_enable = false, fgl_enable = false;            
            bool fgl_hide = false, fgl_segb = false;            
           


            // Each case parses its register value in the same way. A case that finds no matching
            // row falls to its break and then runs the tracking block.
            switch (regName)
            {
                #region HandleEvent
                // Both names share one handler because it needs the two registers together. A
                // change to either one refreshes both.
                case "OP_MODE_CFG":
                case "CALIBRATE":


                    // The loop scans for both rows in one pass. Here led_enable and fgl_hide only
                    // act as flags meaning "OP_MODE_CFG row seen" and "CALIBRATE row seen".
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        // This is a substring test, so every row whose name contains OP_MODE_CFG
                        // overwrites tempVal. The last such row scanned wins unless the early
                        // break below stops the scan first.
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("OP_MODE_CFG"))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                // Convert.ToInt32 with base 16 accepts a leading "0x", so "0x1F"
                                // gives 31. Text that is not valid in the chosen base throws a
                                // FormatException, which this method does not catch.
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }
                            led_enable = true;
                        }
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("CALIBRATE"))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                Led_fine = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { Led_fine = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }
                            fgl_hide = true;
                            // The early exit is tested only in the CALIBRATE branch. It fires only
                            // if the OP_MODE_CFG row came first; otherwise the scan runs to the
                            // last row.
                            if (led_enable == true && fgl_hide == true) break; //As OP_MODE_CFG and CALIBRATE updated
                        }
                    }
                    // If either row is absent, nothing in this case is updated, but the tracking
                    // block still runs.
                    if (led_enable == true && fgl_hide == true)
                    {
                        // The grid values are replaced by live reads from the device, so the grid
                        // only decides whether this step runs. The ushort cast keeps the low 16
                        // bits of each read.
                        tempVal = (ushort)RegisterAccess.I2CGetRegisterValue("OP_MODE_CFG");
                        Led_fine = (ushort)RegisterAccess.I2CGetRegisterValue("CALIBRATE");

                        // mode takes the field at bits 0..11 of OP_MODE_CFG. fgl_set and fgl_segb
                        // take the single bits 12 and 13 of CALIBRATE, and bit 13 is turned into a
                        // bool.
                        mode = BitValueReader.getBitValues(tempVal, 0, 11);
                        fgl_set = BitValueReader.getBitValues(Led_fine, 12, 12);
                        fgl_segb = Convert.ToBoolean(BitValueReader.getBitValues(Led_fine, 13, 13));
                        // UpdateDeviceRegisters runs only after both live reads have completed.
                        UpdateDeviceRegisters();

                    }
                    break;

                // This case sets the displayed sampling frequency and Samp_Frequency, then returns
                // before the tracking block.
                case "SAMPLING_FREQ":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }
                            try
                            {
                                // Integer division truncates the result. A raw value of 0x20 (32)
                                // gives 32000 / 128 = 250, and a raw value of 3 gives 32000 / 12 =
                                // 2666. A raw value of 0 raises DivideByZeroException, which the
                                // catch below handles.
                                Samp_freq = 32000 / (tempVal * 4);
                                num_sampfrequency.Text = Samp_freq.ToString();
                                Samp_Frequency = Samp_freq;
                            }
                            catch (Exception ex)
                            {
                                // On failure the box shows 0 and Samp_Frequency is cleared.
                                // UpdateSamplingFrequency, which runs next on both paths, then
                                // works from zero rather than a stale value.
                                num_sampfrequency.Text = "0";
                                Samp_Frequency = 0;
                                Console.WriteLine("ex " + ex);
                            }
                            UpdateSamplingFrequency();
                            // This return ends the method after the first matching row, so later
                            // duplicates and the tracking block are skipped.
                            return;
                        }
                    }
                    break;

                case "INT_AVG_MODE":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }

                            // The field at bits 4..6 can range from 0 to 7. It selects an entry of
                            // the decimationRate table.
                            dec_set = BitValueReader.getBitValues(tempVal, 4, 6);

                            // A field beyond the table is clamped to the last entry. With a
                            // five-entry table, a field of 6 selects index 4.
                            if (dec_set >= decimationRate.Length)
                            {
                                // SelectedItem and SelectedIndex are both set to the same table
                                // position, so the item and index stay consistent.
                                cmb_decrate.SelectedItem = decimationRate[decimationRate.Length - 1];
                                cmb_decrate.SelectedIndex = decimationRate.Length - 1;
                            }
                            else
                            {
                                cmb_decrate.SelectedItem = decimationRate[dec_set];
                                cmb_decrate.SelectedIndex = dec_set;
                            }
                            dec_rate = dec_set;
                            // This recomputes the sampling frequency from the new decimation
                            // setting. It is the same call the SAMPLING_FREQ case ends with.
                            UpdateSamplingFrequency();
                            return;
                        }
                    }
                    break;

                case "PULSE_OFFSET_A":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }

                            // The offset is the low byte (0..255) and the width is the field at
                            // bits 8..12 (0..31). Assigning a NumericUpDown a Value outside its
                            // Minimum..Maximum throws, so both controls must allow these ranges.
                            Pulse_OffsetA = BitValueReader.getBitValues(tempVal, 0, 7);
                            Pulse_WidthA = BitValueReader.getBitValues(tempVal, 8, 12);
                            num_pulseOffsetA.Value = Pulse_OffsetA;
                            numpulsewidth_A.Value = Pulse_WidthA;
                            return;
                        }
                    }
                    break;

                case "PULSE_OFFSET_B":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }

                            // Channel B uses the same bit layout as PULSE_OFFSET_A, feeding the B
                            // fields and controls.
                            Pulse_OffsetB = BitValueReader.getBitValues(tempVal, 0, 7);
                            Pulse_WidthB = BitValueReader.getBitValues(tempVal, 8, 12);
                            num_pulseOffsetB.Value = Pulse_OffsetB;
                            num_PulsewidthB.Value = Pulse_WidthB;
                            return;
                        }
                    }
                    break;

                case "AFE_CTRL_A":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }

                            // The five-bit fine offset field is scaled in steps of 31.25, so a
                            // field of 3 gives 93.75 and the largest field, 31, gives 968.75. The
                            // product is a double and is converted to decimal for the
                            // NumericUpDown.
                            AFE_FineOffsetA = (decimal)(BitValueReader.getBitValues(tempVal, 0, 4) * 31.25);
                            // The coarse offset comes from the field at bits 5..10 (0..63), and
                            // the width from bits 11..15 (0..31).
                            AFE_OffsetA = BitValueReader.getBitValues(tempVal, 5, 10);
                            AFE_WidthA = BitValueReader.getBitValues(tempVal, 11, 15);
                            num_AFEfineOffsetA.Value = AFE_FineOffsetA;
                            num_AFEoffsetA.Value = AFE_OffsetA;
                            numAFEwidth_A.Value = AFE_WidthA;
                            return;
                        }
                    }
                    break;

                case "AFE_CTRL_B":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }

                            // The same three fields and the same 31.25 scaling apply to channel B.
                            AFE_FineOffsetB = (decimal)(BitValueReader.getBitValues(tempVal, 0, 4) * 31.25);
                            AFE_OffsetB = BitValueReader.getBitValues(tempVal, 5, 10);
                            AFE_WidthB = BitValueReader.getBitValues(tempVal, 11, 15);
                            num_AFEfineOffsetB.Value = AFE_FineOffsetB;
                            num_AFEoffsetB.Value = AFE_OffsetB;
                            num_AFEwidthB.Value = AFE_WidthB;
                            return;
                        }
                    }
                    break;

                case "PD_SELECT":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }
                            // Bits 0..1 hold channel A's LED selection, from 0 to 3.
                            led_select = BitValueReader.getBitValues(tempVal, 0, 1);

                            // The exact string compare means channel A's combo is set from this
                            // register only in "Normal" mode. In modes containing "Float", the
                            // AFE_FGL_A case sets it instead.
                            if (operating_modeA == "Normal")
                            {
                                // The chain maps field value n to combo index n, so for 0..3 it
                                // has the same effect as assigning the field directly.
                                if (led_select == 0)
                                    cmb_LedSelect_A.SelectedIndex = 0;
                                else if (led_select == 1)
                                    cmb_LedSelect_A.SelectedIndex = 1;
                                else if (led_select == 2)
                                    cmb_LedSelect_A.SelectedIndex = 2;
                                else if (led_select == 3)
                                    cmb_LedSelect_A.SelectedIndex = 3;
                                // Led_selectA is read back from the combo, so it always matches
                                // what the combo holds.
                                Led_selectA = cmb_LedSelect_A.SelectedIndex;
                            }

                            // Bits 2..3 hold channel B's selection. It is checked against
                            // operating_modeB on its own, whatever channel A's mode is.
                            led_selectb = BitValueReader.getBitValues(tempVal, 2, 3);
                            if (operating_modeB == "Normal")
                            {
                                if (led_selectb == 0)

                                    cmb_LedSelect_B.SelectedIndex = 0;
                                else if (led_selectb == 1)
                                    cmb_LedSelect_B.SelectedIndex = 1;
                                else if (led_selectb == 2)
                                    cmb_LedSelect_B.SelectedIndex = 2;
                                else if (led_selectb == 3)
                                    cmb_LedSelect_B.SelectedIndex = 3;
                                Led_selectB = cmb_LedSelect_B.SelectedIndex;

                            }
                            return;
                        }
                    }
                    break;


                case "PULSE_PERIOD_A":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }
                            // The high byte is the period and the low byte is Float2timeA. A raw
                            // value of 0x0A14 gives a period of 10 and a Float2time of 20.
                            Pulse_PeriodA = BitValueReader.getBitValues(tempVal, 8, 15);
                            Float2timeA = BitValueReader.getBitValues(tempVal, 0, 7);
                            num_pulseA.Value = Pulse_PeriodA;
                            num_float2timeA.Value = Float2timeA;
                            return;
                        }
                    }
                    break;

                case "PULSE_PERIOD_B":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }
                            // Channel B uses the same byte split as PULSE_PERIOD_A.
                            Pulse_PeriodB = BitValueReader.getBitValues(tempVal, 8, 15);
                            Float2timeB = BitValueReader.getBitValues(tempVal, 0, 7);
                            num_pulseB.Value = Pulse_PeriodB;
                            num_float2timeB.Value = Float2timeB;
                            return;
                        }
                    }
                    break;

                case "AFE_TRIM_A":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }
                            // tempVal is overwritten by the two-bit gain field (0..3), which then
                            // serves directly as the gain combo index.
                            tempVal = BitValueReader.getBitValues(tempVal, 0, 1);
                            if (tempVal == 0)
                                cmb_TIAgain_A.SelectedIndex = 0;
                            else if (tempVal == 1)
                                cmb_TIAgain_A.SelectedIndex = 1;
                            else if (tempVal == 2)
                                cmb_TIAgain_A.SelectedIndex = 2;
                            else if (tempVal == 3)
                                cmb_TIAgain_A.SelectedIndex = 3;
                            // The stored gain index is read back from the combo rather than taken
                            // from the field.
                            TIA_selectedGain_A = cmb_TIAgain_A.SelectedIndex;
                            return;
                        }
                    }
                    break;

                case "AFE_TRIM_B":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }
                            // Channel B's gain uses the same two bits and the same one-to-one
                            // index mapping as AFE_TRIM_A.
                            tempVal = BitValueReader.getBitValues(tempVal, 0, 1);
                            if (tempVal == 0)
                                cmb_TIAgain_B.SelectedIndex = 0;
                            else if (tempVal == 1)
                                cmb_TIAgain_B.SelectedIndex = 1;
                            else if (tempVal == 2)
                                cmb_TIAgain_B.SelectedIndex = 2;
                            else if (tempVal == 3)
                                cmb_TIAgain_B.SelectedIndex = 3;
                            TIA_selectedGain_B = cmb_TIAgain_B.SelectedIndex;
                            return;
                        }
                    }
                    break;


                case "LED1_DRV":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }


                            // Bit 13 picks scale-factor combo index 0 or 1. The field at bits 0..3
                            // (0..15) picks the coarse current entry.
                            led_stt = BitValueReader.getBitValues(tempVal, 13, 13);
                            led_current = BitValueReader.getBitValues(tempVal, 0, 3);

                            if (led_stt == 1)
                            {
                                cmb_ledscalefactor1.SelectedIndex = 1;
                            }
                            else if (led_stt == 0)
                            {
                                cmb_ledscalefactor1.SelectedIndex = 0;
                            }

                            // LEDCurrentValues_1 must have an entry for every coarse value that
                            // can appear, up to index 15, or this lookup throws.
                            cmb_ledcoarse1.SelectedItem = LEDCurrentValues_1[led_current];
                            cmb_ledcoarse1.SelectedIndex = led_current;

                            LedPercent1_index = cmb_ledscalefactor1.SelectedIndex;

                            Ledcurrent1_index = led_current;
                            // This break only leaves the row loop. The switch's break follows, so
                            // the LED drive cases, unlike the returning cases, go on to refresh
                            // the tracking readouts.
                            break;
                        }
                    }
                    break;

                case "LED2_DRV":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }


                            // LED2 uses the same bit 13 scale flag and the same four-bit coarse
                            // field as LED1_DRV, with its own table and combos.
                            led_stt = BitValueReader.getBitValues(tempVal, 13, 13);
                            led_current = BitValueReader.getBitValues(tempVal, 0, 3);

                            if (led_stt == 1)
                            {
                                cmb_ledscalefactor2.SelectedIndex = 1;
                            }
                            else if (led_stt == 0)
                            {
                                cmb_ledscalefactor2.SelectedIndex = 0;
                            }

                            cmb_ledcoarse2.SelectedItem = LEDCurrentValues_2[led_current];
                            cmb_ledcoarse2.SelectedIndex = led_current;

                            LedPercent2_index = cmb_ledscalefactor2.SelectedIndex;

                            Ledcurrent2_index = led_current;
                            break;
                        }
                    }
                    break;

                case "LED3_DRV":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }


                            // LED3 uses the same layout again and indexes LEDCurrentValues_3.
                            led_stt = BitValueReader.getBitValues(tempVal, 13, 13);
                            led_current = BitValueReader.getBitValues(tempVal, 0, 3);

                            if (led_stt == 1)
                            {
                                cmb_ledscalefactor3.SelectedIndex = 1;
                            }
                            else if (led_stt == 0)
                            {
                                cmb_ledscalefactor3.SelectedIndex = 0;
                            }

                            cmb_ledcoarse3.SelectedItem = LEDCurrentValues_3[led_current];
                            cmb_ledcoarse3.SelectedIndex = led_current;

                            LedPercent3_index = cmb_ledscalefactor3.SelectedIndex;

                            Ledcurrent3_index = led_current;
                            break;
                        }
                    }
                    break;

                case "LED_DISABLE":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { tempVal = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }

                            // Bit 8 sets channel A's LED status combo to 0 or 1.
                            led_stt = BitValueReader.getBitValues(tempVal, 8, 8);

                            if (led_stt == 0)
                            {
                                cmb_ledstatus_A.SelectedIndex = 0;
                            }
                            else if (led_stt == 1)
                            {
                                cmb_ledstatus_A.SelectedIndex = 1;
                            }

                            // Bit 9 sets channel B's LED status combo the same way.
                            led_sttb = BitValueReader.getBitValues(tempVal, 9, 9);

                            if (led_sttb == 0)
                            {
                                cmb_ledstatus_B.SelectedIndex = 0;
                            }
                            else if (led_sttb == 1)
                            {
                                cmb_ledstatus_B.SelectedIndex = 1;
                            }
                            // Both status fields are read back from the combos after both have
                            // been set.
                            Led_statusA = cmb_ledstatus_A.SelectedIndex;
                            Led_statusB = cmb_ledstatus_B.SelectedIndex;
                            break;
                        }
                    }
                    break;

                #endregion HandleEvent

                case "AFE_FGL_A":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        // This uses the same two-row scan as the OP_MODE_CFG case. fgl_enable and
                        // fgl_hide act as "row seen" flags for AFE_FGL_A and CALIBRATE.
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("AFE_FGL_A"))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                fgl_cnfg1 = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { fgl_cnfg1 = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }
                            fgl_enable = true;
                        }
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("CALIBRATE"))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                Led_fine = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { Led_fine = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }
                            fgl_hide = true;
                            // The early exit fires only when the AFE_FGL_A row precedes the
                            // CALIBRATE row. Otherwise the loop reads every row.
                            if (fgl_enable == true && fgl_hide == true) break; //As AFE_FGL_A and CALIBRATE updated
                        }
                    }
                    // Both rows must be found for any control to change. Here the grid values are
                    // used as read, with no live re-read.
                    if (fgl_enable == true && fgl_hide == true)
                    {
                        // The float width is the field at bits 8..12 (0..31). The field at bits
                        // 14..15 (0..3) becomes the LED selection index.
                        FloatwidthA = BitValueReader.getBitValues(fgl_cnfg1, 8, 12);

                        FGLwidth = BitValueReader.getBitValues(fgl_cnfg1, 14, 15);

                        // Led_fine is overwritten by CALIBRATE bit 12. Channel B's case tests bit
                        // 13 instead.
                        Led_fine = BitValueReader.getBitValues(Led_fine, 12, 12);
                        // Only when that bit is 0 is the float-width box enabled and loaded. When
                        // it is 1, this code leaves the box as it was.
                        if (Led_fine == 0)
                        {
                            num_floatwidthA.Enabled = true;
                            num_floatwidthA.Value = FloatwidthA;
                        }
                        // This is a substring test, so any mode name containing "Float" takes its
                        // LED selection from AFE_FGL_A rather than from PD_SELECT.
                        if (operating_modeA.Contains("Float"))
                        {
                            cmb_LedSelect_A.SelectedIndex = FGLwidth;
                            Led_selectA = cmb_LedSelect_A.SelectedIndex;
                        }
                    }
                    break;

                case "AFE_FGL_B":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("AFE_FGL_B"))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                fgl_cnfg1 = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { fgl_cnfg1 = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }
                            fgl_enable = true;
                        }
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("CALIBRATE"))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                Led_fine = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString(), 16);
                            }
                            else { Led_fine = Convert.ToInt32(dgRegisters.Rows[i].Cells[1].Value.ToString()); }
                            fgl_hide = true;
                            if (fgl_enable == true && fgl_hide == true) break; //As AFE_FGL_B and CALIBRATE updated
                        }
                    }
                    if (fgl_enable == true && fgl_hide == true)
                    {
                        // Channel B takes its float width and LED selection index from the same
                        // bit positions as channel A.
                        FloatwidthB = BitValueReader.getBitValues(fgl_cnfg1, 8, 12);
                        FGLwidthb = BitValueReader.getBitValues(fgl_cnfg1, 14, 15);
                        // Channel B is gated by CALIBRATE bit 13, where channel A is gated by bit
                        // 12.
                        Led_fine = BitValueReader.getBitValues(Led_fine, 13, 13);
                        if (Led_fine == 0)
                        {
                            num_floatwidthB.Enabled = true;
                            num_floatwidthB.Value = FloatwidthB;
                        }
                        // Channel B's combo changes only in modes whose name contains "Float".
                        if (operating_modeB.Contains("Float"))
                        {

                            cmb_LedSelect_B.SelectedIndex = FGLwidthb;
                            Led_selectB = cmb_LedSelect_B.SelectedIndex;
                        }
                    }
                    break;

            }


            //ADJUST LED TRACKING AFTER flushlog
            {

                //LED 1
                Led_coarse = RegisterAccess.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE");
                // The fine code for all three LEDs comes from the shared LED_TRIM register, while
                // coarse and scale come from each LED's own drive register. These are live device
                // reads, independent of the grid.
                Led_fine = RegisterAccess.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE");
                Led_scale = RegisterAccess.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE");

                // Coarse code 2 gives 50.3 + 39.6 = 89.9.
                float coarse_led = 50.3f + 19.8f * Led_coarse;
                // Fine code 10 gives 0.74 + 0.22 = 0.96.
                float fine_led = 0.74f + 0.022f * Led_fine;

                float scale_led = 0.0f;

                // The chip id decides the scale mapping. With Led_scale 0 the factor is 0.1 from
                // 2326 up and 0.4 below, and with Led_scale 1 both give 1.0.
                if (m_driverclass.chipid >= 2326)
                {
                    scale_led = 0.1f + 0.9f * Led_scale;
                }
                else
                {
                    scale_led = 0.4f + 0.6f * Led_scale;
                }

                // Continuing the example with scale 1.0: 89.9 × 0.96 × 1.0 = 86.304, which is
                // shown as "86.30".
                float led1_tracking = (coarse_led * fine_led * scale_led);
                // The trackbar shows the raw fine code, not the computed current, so its range
                // must cover every fine code the device can return.
                trb_led1.Value = Led_fine;
                tb_final_led1.Text = led1_tracking.ToString("F2");
                // Track_Led1 keeps the fine code shown on the trackbar.
                Track_Led1 = Led_fine;


                //LED2
                Led_coarse = RegisterAccess.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE");
                // LED2 repeats LED1's steps with its own coarse and scale fields and the
                // ILED2_FINE field of LED_TRIM.
                Led_fine = RegisterAccess.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE");
                Led_scale = RegisterAccess.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE");

                coarse_led = 50.3f + 19.8f * Led_coarse;
                fine_led = 0.74f + 0.022f * Led_fine;
                scale_led = 0.0f;

                // The same chip-id threshold selects LED2's scale mapping.
                if (m_driverclass.chipid >= 2326)
                {
                    scale_led = 0.1f + 0.9f * Led_scale;
                }
                else
                {
                    scale_led = 0.4f + 0.6f * Led_scale;
                }

                // LED2's product is shown to two decimals in tb_final_led2, and its fine code goes
                // to trb_led2 and Track_Led2.
                float led2_tracking = (coarse_led * fine_led * scale_led);
                trb_led2.Value = Led_fine;
                tb_final_led2.Text = led2_tracking.ToString("F2");
                Track_Led2 = Led_fine;

                //LED3
                Led_coarse = RegisterAccess.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE");
                // LED3 follows the same steps, reading ILED3_FINE from LED_TRIM.
                Led_fine = RegisterAccess.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE");
                Led_scale = RegisterAccess.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE");

                coarse_led = 50.3f + 19.8f * Led_coarse;
                fine_led = 0.74f + 0.022f * Led_fine;
                scale_led = 0.0f;

                // The same chip-id threshold selects LED3's scale mapping.
                if (m_driverclass.chipid >= 2326)
                {
                    scale_led = 0.1f + 0.9f * Led_scale;
                }
                else
                {
                    scale_led = 0.4f + 0.6f * Led_scale;
                }

                // LED3's product is formatted to two decimals, as for LEDs 1 and 2.
                float led3_tracking = (coarse_led * fine_led * scale_led);
                trb_led3.Value = Led_fine;
                tb_final_led3.Text = led3_tracking.ToString("F2");
                // Track_Led3 keeps LED3's fine code, matching trb_led3.
                Track_Led3 = Led_fine;

            }

        }
    }
}
