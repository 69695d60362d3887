/*
 * Copies one register's value from the dgRegisters grid into the matching high-level controls and
 * backing fields of the HighLevel form, then refreshes the three LED current readouts.
 * UpdateHighLevelView switches on the register name and finds the first grid row whose first cell
 * contains that name. It parses the row's second cell as hex when it contains "0x" and as decimal
 * otherwise, then splits the value into fields with m_bvc.getBitValues. Each field goes both to a
 * control and to a form field such as Pulse_OffsetA or Led_selectA, so display and stored state
 * match. Cases that return after a match skip the closing tracking section. The LED drive,
 * LED_DISABLE, AFE_FGL and OP_MODE_CFG/CALIBRATE cases, any name the switch does not list, and any
 * case whose row is absent all reach that section, which recomputes the LED currents from fields
 * read through m_rc.
 */
using System;
using System.Windows.Forms;
using Accord.Math;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using ZedGraph;

namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {
        /// <summary>
        /// A name not listed in the switch changes no controls but still runs the LED tracking
        /// section at the end. No case wraps the Convert.ToInt32 parse of a grid cell in a try, so
        /// a cell that cannot be parsed throws out of this method.
        /// </summary>
        public void UpdateHighLevelView(String regName)
        {
            // regValue carries the parsed row value in single-register cases, and regValue1
            // carries the CALIBRATE row where a case needs a second register.
            int regValue = 0x00;
            int regValue1 = 0x00;
            int highlevelregValue = 0x00;
            // Besides holding a bit field in the OP_MODE_CFG case, Opmodeflag is set to 1 in the
            // AFE_FGL cases to mark that the AFE_FGL row was found.
            int Opmodeflag = 0x00;
            int ldm_mode_flag = 0x00;

            // These two flags mark which rows a two-register scan has seen; their meaning differs
            // per case, as noted there.
            bool calibratedmodeflag = false;
            bool Opmode = false;

            switch (regName)
            {
                // Either name runs the same scan, which looks for both the OP_MODE_CFG and the
                // CALIBRATE rows in one pass, whichever of the two was passed.
                case "OP_MODE_CFG":
                case "CALIBRATE":
                    int row = 0;
                    while (row < dgRegisters.RowCount)
                    {
                        // calibratedmodeflag records that the OP_MODE_CFG row was seen, and Opmode
                        // records the CALIBRATE row. Contains is a substring test, so any row
                        // whose name includes the text also matches.
                        if (Convert.ToString(dgRegisters.Rows[row].Cells[0].Value).Contains("OP_MODE_CFG"))
                        {
                            // Convert.ToInt32 with base 16 accepts a leading 0x, so "0x1A" parses
                            // as 26. A cell without "0x" is read as decimal, so "1A" would throw a
                            // FormatException. Every case below parses cells the same way.
                            if (Convert.ToString(dgRegisters.Rows[row].Cells[1].Value).Contains("0x"))
                                highlevelregValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[row].Cells[1].Value), 16);
                            else
                                highlevelregValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[row].Cells[1].Value));

                            calibratedmodeflag = true;
                        }
                        if (Convert.ToString(dgRegisters.Rows[row].Cells[0].Value).Contains("CALIBRATE"))
                        {
                            if (Convert.ToString(dgRegisters.Rows[row].Cells[1].Value).Contains("0x"))
                                regValue1 = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[row].Cells[1].Value), 16);
                            else
                                regValue1 = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[row].Cells[1].Value));

                            Opmode = true;

                            // The early exit exists only here, so it fires only when CALIBRATE is
                            // reached after OP_MODE_CFG. If OP_MODE_CFG comes later, the scan runs
                            // to the last row, and both markers still end up set.
                            if (calibratedmodeflag && Opmode)
                                break;
                        }
                        row++;
                    }
                    // The values parsed from the grid are replaced by reads through m_rc, so the
                    // grid only decides whether this block runs. If either row is missing, this
                    // case changes nothing and goes straight to the tracking section.
                    if (calibratedmodeflag && Opmode)
                    {
                        highlevelregValue = m_rc.I2CGetRegisterValue("OP_MODE_CFG",false);
                        regValue1 = m_rc.I2CGetRegisterValue("CALIBRATE", false);
                        Opmodeflag = m_bvc.getBitValues(highlevelregValue, 0, 11);
                        ldm_mode_flag = m_bvc.getBitValues(regValue1, 12, 12);
                        int TOPLDmode = m_bvc.getBitValues(regValue1, 13, 13);
                        // UpdateDeviceRegisters runs only after both registers have been read
                        // through m_rc.
                        UpdateDeviceRegisters();
                    }
                    break;


                // Derives the sampling frequency with integer division. A register value of 2
                // gives 32000 / 8 = 4000, and a value of 3 gives 32000 / 12 = 2666, with the
                // remainder dropped.
                case "SAMPLING_FREQ":
                    int i = 0;
                    while (i < dgRegisters.RowCount)
                    {
                        // Both values are reset on every row; only the matching row uses them.
                        int decval = 0x00, samplingfreq = 0x00;
                        if (Convert.ToString(dgRegisters.Rows[i].Cells[0].Value).Contains(regName))
                        {
                            if (Convert.ToString(dgRegisters.Rows[i].Cells[1].Value).Contains("0x"))
                            {
                                decval = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[i].Cells[1].Value), 16);
                            }
                            else
                            {
                                decval = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[i].Cells[1].Value));
                            }
                            try
                            {
                                // A register value of zero makes the divisor zero. The
                                // DivideByZeroException is caught below, and both the text box and
                                // Samp_Frequency become 0. A value above 8000 yields 0 without any
                                // exception.
                                samplingfreq = 32000 / (decval * 4);
                                num_sampfrequency.Text = samplingfreq.ToString();
                                Samp_Frequency = samplingfreq;
                            }
                            catch(Exception ex)
                            {
                                num_sampfrequency.Text = "0";
                                Samp_Frequency = 0;
                                Console.WriteLine("ex " + ex);
                            }
                            // UpdateSamplingFrequency runs whether or not the division failed. The
                            // return then skips the tracking section.
                            UpdateSamplingFrequency();
                            return;
                        }
                        i++;
                    }
                    break;

                case "INT_AVG_MODE":
                    int j = 0;
                    while (j < dgRegisters.RowCount)
                    {
                        int intaveragemode = 0x00;
                        if (Convert.ToString(dgRegisters.Rows[j].Cells[0].Value).Contains(regName))
                        {
                            if (Convert.ToString(dgRegisters.Rows[j].Cells[1].Value).Contains("0x"))
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[j].Cells[1].Value), 16);
                            else
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[j].Cells[1].Value));

                            // The averaging mode is taken from bits 4 to 6, as passed to
                            // getBitValues, and used as an index into decimationRate.
                            intaveragemode = m_bvc.getBitValues(regValue, 4, 6);

                            //updating the dec_rate control
                            if (intaveragemode >= decimationRate.Length)
                            {
                                // SelectedIndex is assigned after SelectedItem, so the index is
                                // what finally holds. Each assignment can raise the combo box's
                                // change events.
                                cmb_decrate.SelectedItem = decimationRate[decimationRate.Length - 1];
                                cmb_decrate.SelectedIndex = decimationRate.Length - 1;
                            }
                            else
                            {
                                cmb_decrate.SelectedItem = decimationRate[intaveragemode];
                                cmb_decrate.SelectedIndex = intaveragemode;
                            }
                            dec_rate = intaveragemode;
                            // UpdateSamplingFrequency runs only after dec_rate has been stored.
                            UpdateSamplingFrequency();
                            return;
                        }
                        j++;
                    }
                    break;

                // Splits the register into the channel A offset (bits 0 to 7, as passed) and width
                // (bits 8 to 12). The fields are stored first and then shown in the controls.
                case "PULSE_OFFSET_A":
                    int k = 0;
                    while (k < dgRegisters.RowCount)
                    {
                        if (Convert.ToString(dgRegisters.Rows[k].Cells[0].Value).Contains(regName))
                        {
                            if (Convert.ToString(dgRegisters.Rows[k].Cells[1].Value).Contains("0x"))
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[k].Cells[1].Value), 16);
                            else
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[k].Cells[1].Value));

                            Pulse_OffsetA = m_bvc.getBitValues(regValue, 0, 7);
                            Pulse_WidthA = m_bvc.getBitValues(regValue, 8, 12);

                            // Field and control receive the same value, so later reads of
                            // Pulse_OffsetA and Pulse_WidthA agree with the display.
                            num_pulseOffsetA.Value = Pulse_OffsetA;
                            numpulsewidth_A.Value = Pulse_WidthA;

                            return;
                        }
                        k++;
                    }
                    break;

                // Uses the same bit layout as PULSE_OFFSET_A, written to the channel B fields and
                // controls.
                case "PULSE_OFFSET_B":
                    int l = 0;
                    while (l < dgRegisters.RowCount)
                    {
                        if (Convert.ToString(dgRegisters.Rows[l].Cells[0].Value).Contains(regName))
                        {
                            if (Convert.ToString(dgRegisters.Rows[l].Cells[1].Value).Contains("0x"))
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[l].Cells[1].Value), 16);
                            else
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[l].Cells[1].Value));

                            Pulse_OffsetB = m_bvc.getBitValues(regValue, 0, 7);
                            Pulse_WidthB = m_bvc.getBitValues(regValue, 8, 12);

                            num_pulseOffsetB.Value = Pulse_OffsetB;
                            num_PulsewidthB.Value = Pulse_WidthB;
                            return;
                        }
                        l++;
                    }
                    break;

                // Decodes three AFE timing fields for channel A: fine offset in bits 0 to 4,
                // offset in bits 5 to 10 and width in bits 11 to 15.
                case "AFE_CTRL_A":
                    int m = 0;
                    while (m < dgRegisters.RowCount)
                    {
                        if (Convert.ToString(dgRegisters.Rows[m].Cells[0].Value).Contains(regName))
                        {
                            if (Convert.ToString(dgRegisters.Rows[m].Cells[1].Value).Contains("0x"))
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[m].Cells[1].Value), 16);
                            else
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[m].Cells[1].Value));

                            // The fine offset field is multiplied by 31.25 as a double and
                            // converted to decimal, so a field value of 4 becomes 125.0.
                            AFE_FineOffsetA = Convert.ToDecimal((m_bvc.getBitValues(regValue, 0, 4)) * 31.25);
                            AFE_OffsetA = m_bvc.getBitValues(regValue, 5, 10);
                            AFE_WidthA = m_bvc.getBitValues(regValue, 11, 15);
                            num_AFEfineOffsetA.Value = AFE_FineOffsetA;
                            num_AFEoffsetA.Value = AFE_OffsetA;
                            numAFEwidth_A.Value = AFE_WidthA;
                            return;
                        }
                        m++;
                    }
                    break;

                // Uses the same layout and the 31.25 scaling as AFE_CTRL_A, applied to the channel
                // B fields and controls.
                case "AFE_CTRL_B":
                    int o = 0;
                    while (o < dgRegisters.RowCount)
                    {
                        if (Convert.ToString(dgRegisters.Rows[o].Cells[0].Value).Contains(regName))
                        {
                            if (Convert.ToString(dgRegisters.Rows[o].Cells[1].Value).Contains("0x"))
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[o].Cells[1].Value), 16);
                            else
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[o].Cells[1].Value));

                            AFE_FineOffsetB = Convert.ToDecimal((m_bvc.getBitValues(regValue, 0, 4)) * 31.25);
                            AFE_OffsetB = m_bvc.getBitValues(regValue, 5, 10);
                            AFE_WidthB = m_bvc.getBitValues(regValue, 11, 15);
                            num_AFEfineOffsetB.Value = AFE_FineOffsetB;
                            num_AFEoffsetB.Value = AFE_OffsetB;
                            num_AFEwidthB.Value = AFE_WidthB;
                            return;
                        }
                        o++;
                    }
                    break;

                // Bits 0 to 1 hold channel A's selection and bits 2 to 3 hold channel B's. Each is
                // applied only while that channel's operating mode is exactly "Normal". In float
                // modes the selection comes from AFE_FGL_A or AFE_FGL_B instead.
                case "PD_SELECT":
                    int p = 0;
                    while (p < dgRegisters.RowCount)
                    {
                        int pdselectA = 0x00, pdselectB = 0x00;
                        if (Convert.ToString(dgRegisters.Rows[p].Cells[0].Value).Contains(regName))
                        {
                            if (Convert.ToString(dgRegisters.Rows[p].Cells[1].Value).Contains("0x"))
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[p].Cells[1].Value), 16);
                            else
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[p].Cells[1].Value));

                            pdselectA = m_bvc.getBitValues(regValue, 0, 1);
                            if (HighLevel.operating_modeA == "Normal")
                            {
                                // Each value from 0 to 3 maps to the same index. Any other value
                                // leaves the previous selection, and Led_selectA then copies
                                // whatever index the combo box holds.
                                if (pdselectA == 0)
                                {
                                    cmb_LedSelect_A.SelectedIndex = 0;
                                }
                                else if (pdselectA == 1)
                                {
                                    cmb_LedSelect_A.SelectedIndex = 1;
                                }
                                else if (pdselectA == 2)
                                {
                                    cmb_LedSelect_A.SelectedIndex = 2;
                                }
                                else if (pdselectA == 3)
                                {
                                    cmb_LedSelect_A.SelectedIndex = 3;
                                }
                                Led_selectA = cmb_LedSelect_A.SelectedIndex;
                            }

                            // Channel B follows the same mapping and gating, using
                            // operating_modeB.
                            pdselectB = m_bvc.getBitValues(regValue, 2, 3);
                            if (HighLevel.operating_modeB == "Normal")
                            {
                                if (pdselectB == 0)
                                {
                                    cmb_LedSelect_B.SelectedIndex = 0;
                                }
                                else if (pdselectB == 1)
                                {
                                    cmb_LedSelect_B.SelectedIndex = 1;
                                }
                                else if (pdselectB == 2)
                                {
                                    cmb_LedSelect_B.SelectedIndex = 2;
                                }
                                else if (pdselectB == 3)
                                {
                                    cmb_LedSelect_B.SelectedIndex = 3;
                                }
                                Led_selectB = cmb_LedSelect_B.SelectedIndex;
                            }

                            return;
                        }
                        p++;
                    }
                    break;
                // The pulse period sits in the upper byte (bits 8 to 15) and the float-to-time
                // value in the lower byte (bits 0 to 7).
                case "PULSE_PERIOD_A":
                    int q = 0;
                    while (q < dgRegisters.RowCount)
                    {
                        if (Convert.ToString(dgRegisters.Rows[q].Cells[0].Value).Contains(regName))
                        {
                            if (Convert.ToString(dgRegisters.Rows[q].Cells[1].Value).Contains("0x"))
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[q].Cells[1].Value), 16);
                            else
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[q].Cells[1].Value));

                            Pulse_PeriodA = m_bvc.getBitValues(regValue, 8, 15);
                            Float2timeA = m_bvc.getBitValues(regValue, 0, 7);
                            num_pulseA.Value = Pulse_PeriodA;
                            num_float2timeA.Value = Float2timeA;
                            return;
                        }
                        q++;
                    }
                    break;
                // Uses the same byte layout as PULSE_PERIOD_A, written to the channel B fields and
                // controls.
                case "PULSE_PERIOD_B":
                    int r = 0;
                    while (r < dgRegisters.RowCount)
                    {
                        if (Convert.ToString(dgRegisters.Rows[r].Cells[0].Value).Contains(regName))
                        {
                            if (Convert.ToString(dgRegisters.Rows[r].Cells[1].Value).Contains("0x"))
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[r].Cells[1].Value), 16);
                            else
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[r].Cells[1].Value));

                            Pulse_PeriodB = m_bvc.getBitValues(regValue, 8, 15);
                            Float2timeB = m_bvc.getBitValues(regValue, 0, 7);
                            num_pulseB.Value = Pulse_PeriodB;
                            num_float2timeB.Value = Float2timeB;
                            return;
                        }
                        r++;
                    }
                    break;

                // Only the two lowest bits choose the channel A TIA gain index.
                case "AFE_TRIM_A":
                    int s = 0;
                    while (s < dgRegisters.RowCount)
                    {
                        int TIAgainA = 0x00;
                        if (Convert.ToString(dgRegisters.Rows[s].Cells[0].Value).Contains(regName))
                        {
                            if (Convert.ToString(dgRegisters.Rows[s].Cells[1].Value).Contains("0x"))
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[s].Cells[1].Value), 16);
                            else
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[s].Cells[1].Value));

                            TIAgainA = m_bvc.getBitValues(regValue, 0, 1);
                            // Values 0 to 3 map to the same index. TIA_selectedGain_A is then read
                            // back from the control, so it always matches what is shown.
                            if (TIAgainA == 0)
                            {
                                cmb_TIAgain_A.SelectedIndex = 0;
                            }
                            else if (TIAgainA == 1)
                            {
                                cmb_TIAgain_A.SelectedIndex = 1;
                            }
                            else if (TIAgainA == 2)
                            {
                                cmb_TIAgain_A.SelectedIndex = 2;
                            }
                            else if (TIAgainA == 3)
                            {
                                cmb_TIAgain_A.SelectedIndex = 3;
                            }
                            TIA_selectedGain_A = cmb_TIAgain_A.SelectedIndex;
                            return;
                        }
                        s++;
                    }
                    break;

                // Uses the same two-bit gain mapping as AFE_TRIM_A, for the channel B combo box
                // and field.
                case "AFE_TRIM_B":
                    int t = 0;
                    while (t < dgRegisters.RowCount)
                    {
                        int TIAgainB = 0x00;
                        if (Convert.ToString(dgRegisters.Rows[t].Cells[0].Value).Contains(regName))
                        {
                            if (Convert.ToString(dgRegisters.Rows[t].Cells[1].Value).Contains("0x"))
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[t].Cells[1].Value), 16);
                            else
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[t].Cells[1].Value));

                            TIAgainB = m_bvc.getBitValues(regValue, 0, 1);
                            if (TIAgainB == 0)
                            {
                                cmb_TIAgain_B.SelectedIndex = 0;
                            }
                            else if (TIAgainB == 1)
                            {
                                cmb_TIAgain_B.SelectedIndex = 1;
                            }
                            else if (TIAgainB == 2)
                            {
                                cmb_TIAgain_B.SelectedIndex = 2;
                            }
                            else if (TIAgainB == 3)
                            {
                                cmb_TIAgain_B.SelectedIndex = 3;
                            }
                            TIA_selectedGain_B = cmb_TIAgain_B.SelectedIndex;
                            return;
                        }
                        t++;
                    }
                    break;

                // Bit 13 selects the scale-factor index and bits 0 to 3 the coarse current index.
                // LED2_DRV and LED3_DRV below repeat this for their own controls and arrays.
                case "LED1_DRV":
                    {
                        int u = 0;
                        while (u < dgRegisters.RowCount)
                        {
                            int led1drv_range = 0x00, led1_driver = 0x00;

                            if (Convert.ToString(dgRegisters.Rows[u].Cells[0].Value).Contains(regName))
                            {
                                if (Convert.ToString(dgRegisters.Rows[u].Cells[1].Value).Contains("0x"))
                                    regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[u].Cells[1].Value), 16);
                                else
                                    regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[u].Cells[1].Value));

                                //Update the led1 range by checking with the bit values
                                led1drv_range = m_bvc.getBitValues(regValue, 13, 13);
                                //LED Value
                                led1_driver = m_bvc.getBitValues(regValue, 0, 3);
                                // Values other than 0 and 1 leave the scale selection unchanged,
                                // and LedPercent1_index copies whatever the control then holds.
                                if (led1drv_range == 1)
                                {
                                    cmb_ledscalefactor1.SelectedIndex = 1;
                                }
                                else if (led1drv_range == 0)
                                {
                                    cmb_ledscalefactor1.SelectedIndex = 0;
                                }

                                // led1_driver must be a valid index both into LEDCurrentValues_1
                                // and into the combo box's items. A four-bit field can reach 15,
                                // which needs sixteen entries in each.
                                cmb_ledcoarse1.SelectedItem = LEDCurrentValues_1[led1_driver];
                                cmb_ledcoarse1.SelectedIndex = led1_driver;
                                LedPercent1_index = cmb_ledscalefactor1.SelectedIndex;
                                Ledcurrent1_index = led1_driver;
                                // This break leaves only the while loop. The outer break then lets
                                // the tracking section below run, unlike the cases that return.
                                break;
                            }
                            u++;
                        }
                    }
                    break;

                // Uses the same decoding as LED1_DRV, applied to the LED2 controls,
                // LEDCurrentValues_2 and the LED2 index fields.
                case "LED2_DRV":
                    {
                        int v = 0;
                        while (v < dgRegisters.RowCount)
                        {

                            int led2drv_range = 0x00, led2_driver = 0x00;

                            if (Convert.ToString(dgRegisters.Rows[v].Cells[0].Value).Contains(regName))
                            {
                                if (Convert.ToString(dgRegisters.Rows[v].Cells[1].Value).Contains("0x"))
                                    regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[v].Cells[1].Value), 16);
                                else
                                    regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[v].Cells[1].Value));

                                //Update the led2 range by checking with the bit values
                                led2drv_range = m_bvc.getBitValues(regValue, 13, 13);

                                //LED Value
                                led2_driver = m_bvc.getBitValues(regValue, 0, 3);
                                if (led2drv_range == 1)
                                {
                                    cmb_ledscalefactor2.SelectedIndex = 1;
                                }
                                else if (led2drv_range == 0)
                                {
                                    cmb_ledscalefactor2.SelectedIndex = 0;
                                }

                                cmb_ledcoarse2.SelectedItem = LEDCurrentValues_2[led2_driver];
                                cmb_ledcoarse2.SelectedIndex = led2_driver;
                                LedPercent2_index = cmb_ledscalefactor2.SelectedIndex;
                                Ledcurrent2_index = led2_driver;
                                break;
                            }
                            v++;
                        }
                    }
                    break;

                // Uses the same decoding as LED1_DRV, applied to the LED3 controls,
                // LEDCurrentValues_3 and the LED3 index fields.
                case "LED3_DRV":
                    {
                        int w = 0;
                        while (w < dgRegisters.RowCount)
                        {

                            int led3drv_range = 0x00, led3_driver = 0x00;

                            if (Convert.ToString(dgRegisters.Rows[w].Cells[0].Value).Contains(regName))
                            {
                                if (Convert.ToString(dgRegisters.Rows[w].Cells[1].Value).Contains("0x"))
                                    regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[w].Cells[1].Value), 16);
                                else
                                    regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[w].Cells[1].Value));

                                //Update the led3 range by checking with the bit values
                                led3drv_range = m_bvc.getBitValues(regValue, 13, 13);

                                //LED Value
                                led3_driver = m_bvc.getBitValues(regValue, 0, 3);
                                if (led3drv_range == 1)
                                {
                                    cmb_ledscalefactor3.SelectedIndex = 1;
                                }
                                else if (led3drv_range == 0)
                                {
                                    cmb_ledscalefactor3.SelectedIndex = 0;
                                }

                                cmb_ledcoarse3.SelectedItem = LEDCurrentValues_3[led3_driver];
                                cmb_ledcoarse3.SelectedIndex = led3_driver;
                                LedPercent3_index = cmb_ledscalefactor3.SelectedIndex;
                                Ledcurrent3_index = led3_driver;
                                break;
                            }
                            w++;
                        }
                    }
                    break;

                // Bit 8 sets channel A's LED status index and bit 9 sets channel B's. Values other
                // than 0 or 1 leave a control as it was.
                case "LED_DISABLE":
                    {
                        int x = 0;
                        while (x < dgRegisters.RowCount)
                        {
                            int led_driverstatusA = 0x00, led_driverstatusB = 0x00;

                            if (Convert.ToString(dgRegisters.Rows[x].Cells[0].Value).Contains(regName))
                            {
                                if (Convert.ToString(dgRegisters.Rows[x].Cells[1].Value).Contains("0x"))
                                    regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[x].Cells[1].Value), 16);
                                else
                                    regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[x].Cells[1].Value));

                                //To know A's led_property value
                                led_driverstatusA = m_bvc.getBitValues(regValue, 8, 8);
                                if (led_driverstatusA == 0)
                                {
                                    cmb_ledstatus_A.SelectedIndex = 0;
                                }
                                if (led_driverstatusA == 1)
                                {
                                    cmb_ledstatus_A.SelectedIndex = 1;
                                }

                                //To know B's led-property value by checking with the bit values
                                led_driverstatusB = m_bvc.getBitValues(regValue, 9, 9);
                                if (led_driverstatusB == 0)
                                {
                                    cmb_ledstatus_B.SelectedIndex = 0;
                                }
                                if (led_driverstatusB == 1)
                                {
                                    cmb_ledstatus_B.SelectedIndex = 1;
                                }
                                // Both stored statuses are read back from the controls, so they
                                // match the display even when a bit left a control unchanged.
                                Led_statusA = cmb_ledstatus_A.SelectedIndex;
                                Led_statusB = cmb_ledstatus_B.SelectedIndex;
                                break;
                            }
                            x++;
                        }
                    }
                    break;

                // Finds both the AFE_FGL_A row and the CALIBRATE row. Opmodeflag marks the first
                // and calibratedmodeflag the second. The loop exits early only if CALIBRATE comes
                // after AFE_FGL_A.
                case "AFE_FGL_A":
                    int y = 0;
                    while (y < dgRegisters.RowCount)
                    {
                        if (Convert.ToString(dgRegisters.Rows[y].Cells[0].Value).Contains("AFE_FGL_A"))
                        {
                            if (Convert.ToString(dgRegisters.Rows[y].Cells[1].Value).Contains("0x"))
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[y].Cells[1].Value), 16);
                            else
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[y].Cells[1].Value));

                            Opmodeflag = 1;
                        }
                        if (Convert.ToString(dgRegisters.Rows[y].Cells[0].Value).Contains("CALIBRATE"))
                        {
                            if (Convert.ToString(dgRegisters.Rows[y].Cells[1].Value).Contains("0x"))
                                regValue1 = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[y].Cells[1].Value), 16);
                            else
                                regValue1 = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[y].Cells[1].Value));

                            calibratedmodeflag = true;

                            if (Opmodeflag == 1 && calibratedmodeflag)
                                break;
                        }
                        y++;
                    }

                    // Nothing changes unless both rows were found. Otherwise the case goes
                    // straight to the tracking section.
                    if (Opmodeflag == 1 && calibratedmodeflag)
                    {
                        int selectA_float = 0x00, ldm_mode = 0x00;
                        // The float width comes from bits 8 to 12 and the float-mode selection
                        // from bits 14 to 15 of AFE_FGL_A. Bit 12 of CALIBRATE gates the channel A
                        // width control.
                        FloatwidthA = m_bvc.getBitValues(regValue, 8, 12);
                        selectA_float = m_bvc.getBitValues(regValue, 14, 15);
                        ldm_mode = m_bvc.getBitValues(regValue1, 12, 12);
                        // When the CALIBRATE bit is 0, the width control is enabled and set. When
                        // it is 1, the control keeps its current enabled state and value.
                        if (ldm_mode == 0)
                        {
                            num_floatwidthA.Enabled = true;
                            num_floatwidthA.Value = FloatwidthA;
                        }
                        // PD_SELECT requires the mode to be exactly "Normal", but this test
                        // accepts any mode name containing "Float". selectA_float goes straight to
                        // SelectedIndex, so the combo box needs an item for every value from 0 to
                        // 3.
                        if (HighLevel.operating_modeA.Contains("Float"))
                        {
                            cmb_LedSelect_A.SelectedIndex = selectA_float;
                            Led_selectA = cmb_LedSelect_A.SelectedIndex;
                        }
                    }
                    break;


                // Mirrors AFE_FGL_A for channel B, except that bit 13 of CALIBRATE gates the width
                // control.
                case "AFE_FGL_B":
                    int z = 0;
                    while (z < dgRegisters.RowCount)
                    {
                        if (Convert.ToString(dgRegisters.Rows[z].Cells[0].Value).Contains("AFE_FGL_B"))
                        {
                            if (Convert.ToString(dgRegisters.Rows[z].Cells[1].Value).Contains("0x"))
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[z].Cells[1].Value), 16);
                            else
                                regValue = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[z].Cells[1].Value));

                            Opmodeflag = 1;
                        }
                        if (Convert.ToString(dgRegisters.Rows[z].Cells[0].Value).Contains("CALIBRATE"))
                        {
                            if (Convert.ToString(dgRegisters.Rows[z].Cells[1].Value).Contains("0x"))
                                regValue1 = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[z].Cells[1].Value), 16);
                            else
                                regValue1 = Convert.ToInt32(Convert.ToString(dgRegisters.Rows[z].Cells[1].Value));

                             calibratedmodeflag = true;

                            if (Opmodeflag == 1 && calibratedmodeflag)
                                break;
                        }
                        z++;
                    }

                    if (Opmodeflag == 1 && calibratedmodeflag)
                    {
                        int selectB_float = 0x00, ldm_mode = 0x00;
                        FloatwidthB = m_bvc.getBitValues(regValue, 8, 12);
                        selectB_float = m_bvc.getBitValues(regValue, 14, 15);
                        // Channel B reads bit 13 of CALIBRATE, where channel A reads bit 12.
                        ldm_mode = m_bvc.getBitValues(regValue1, 13, 13);
                        if (ldm_mode == 0)
                        {
                            num_floatwidthB.Enabled = true;
                            num_floatwidthB.Value = FloatwidthB;
                        }
                        if (HighLevel.operating_modeB.Contains("Float"))
                        {
                            cmb_LedSelect_B.SelectedIndex = selectB_float;
                            Led_selectB = cmb_LedSelect_B.SelectedIndex;
                        }
                    }
                    break;
            }

            //Tracking Status
            int led1course = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE");
            // The coarse, fine and scale fields come through m_rc, not from the grid. These
            // readouts therefore reflect m_rc's values even when the case above found no row.
            int led1fine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE");
            int led1scale = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE");
            // The displayed current is coarse × fine × scale. For example, coarse 2, fine 10 and
            // scale 1 give (50.3 + 39.6) × (0.74 + 0.22) × 1.0 = 86.304, shown as "86.30" by the
            // F2 format.
            float Tled1_coarse = 50.3f + 19.8f * led1course;
            float Tled1_fine = 0.74f + 0.022f * led1fine;
            float Tled1_scale = 0.0f;
            int DevChipID = m_driverclass.chipid;
            // The scale term depends on the chip ID from m_driverclass. From 2326 upward, a scale
            // field of 0 gives 0.1 and 1 gives 1.0. Below 2326, they give 0.4 and 1.0.
            if (DevChipID >= 2326)
                Tled1_scale = 0.1f + 0.9f * led1scale;
            else
                Tled1_scale = 0.4f + 0.6f * led1scale;
            // The track bar and Track_Led1 receive the raw fine field, while the text box receives
            // the computed current.
            trb_led1.Value = led1fine;
            tb_final_led1.Text = (Tled1_coarse * Tled1_fine * Tled1_scale).ToString("F2");
            Track_Led1 = Convert.ToInt32(led1fine);

            // LED2 repeats the LED1 computation with its own fields and reuses DevChipID for the
            // scale choice.
            int led2course = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE");
            int led2fine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE");
            int led2scale = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE");
            float Tled2_coarse = 50.3f + 19.8f * led2course;
            float Tled2_fine = 0.74f + 0.022f * led2fine;
            float Tled2_scale = 0.0f;
            if (DevChipID >= 2326)
                Tled2_scale = 0.1f + 0.9f * led2scale;
            else
                Tled2_scale = 0.4f + 0.6f * led2scale;
            trb_led2.Value = led2fine;
            tb_final_led2.Text = (Tled2_coarse * Tled2_fine * Tled2_scale).ToString("F2");
            Track_Led2 = Convert.ToInt32(led2fine);

            // LED3 repeats the same computation with its own fields, track bar and text box.
            int led3course = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE");
            int led3fine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE");
            int led3scale = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE");
            float Tled3_coarse = 50.3f + 19.8f * led3course;
            float Tled3_fine = 0.74f + 0.022f * led3fine;
            float Tled3_scale = 0.0f;
            if (DevChipID >= 2326)
                Tled3_scale = 0.1f + 0.9f * led3scale;
            else
                Tled3_scale = 0.4f + 0.6f * led3scale;
            trb_led3.Value = led3fine;
            tb_final_led3.Text = (Tled3_coarse * Tled3_fine * Tled3_scale).ToString("F2");
            Track_Led3 = Convert.ToInt32(led3fine);
        }
    }
}
