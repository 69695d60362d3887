/*
 * Loads the sensor's register values into the high-level controls and runs the register grid, its
 * context menu, register dumps and configuration saving. RefreshViewControl reads each setting
 * from m_rc.m_regBindingList, or from direct I2C reads for PD_SELECT and the LED current fields,
 * and splits it into bit fields with m_bvc.getBitValues. It then fills text boxes, combo boxes and
 * trackbars and mirrors each value into a form field such as Pulse_OffsetA or Led_selectA. The
 * grid handlers share state across events: CellClick records m_currentRegName, CellValidating
 * stores an accepted edit in editValue, and CellEndEdit parses that text and queues the register
 * name and value into regNamesList and regValue. The menu handlers set m2m2_class.ApplicationType
 * to the ADPD sensor application before they touch registers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Configuration;
using Analog.Generic;
using Analog.NetworkTransferClass;
using MetroFramework;
using MetroFramework.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using ZedGraph;
using Analog.DriverClasses;
using MathNet.Filtering;

namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {
        #region "HighLevelTab UI "

        /// <summary>
        /// Rebuilds every high-level control from the register values. Any exception stops the
        /// remaining steps and is only written to the console, so controls after the failing step
        /// keep their old values.
        /// </summary>
        public void RefreshViewControl()
         {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
            // Runs first because operating_modeA and operating_modeB are read further down to
            // decide where each slot's LED selection comes from.
            set_operatingmode();
            int temp_val = 0, srate_val = 0, samp_frequency = 0;

            // Newer chips (id 2326 and up) show a 10% entry for scale index 0, older ones 40%.
            // This matches the 0.1 and 0.4 base of the LED scale factor computed further down.
            if (m_driverclass.chipid >= 2326)
            {
                cmb_scale_factor_A.Items[0] = "10%";
                cmb_scale_factor_B.Items[0] = "10%";
            }
            else
            {
                cmb_scale_factor_A.Items[0] = "40%";
                cmb_scale_factor_B.Items[0] = "40%";
            }

            srate_val = m_rc.m_regBindingList.GetValueInt32("SAMPLING_FREQ");

            try
            {
                    // Integer division, so the result is truncated. For example, SAMPLING_FREQ 8
                    // gives 32000 / 32 = 1000, and 3 gives 32000 / 12 = 2666. A register value of
                    // 0 throws DivideByZeroException, which the catch below turns into a displayed
                    // and stored frequency of 0.
                    samp_frequency = 32000 / (srate_val * 4);
                    num_sampfrequency.Text = samp_frequency.ToString();
                    Samp_Frequency = samp_frequency;
            }
            catch (Exception exp)
            {
                num_sampfrequency.Text = "0";
                Samp_Frequency = 0;
                Console.WriteLine("ex " + exp);
            }
            

            temp_val = m_rc.m_regBindingList.GetValueInt32("INT_AVG_MODE");
            // The decimation field of INT_AVG_MODE indexes decimationRate. A value past the end of
            // that table is clamped to the last entry instead of throwing.
            dec_rate = m_bvc.getBitValues(temp_val, 4, 6);
            if (dec_rate >= decimationRate.Length)
            {
                cmb_decrate.SelectedItem = decimationRate[decimationRate.Length - 1];
                cmb_decrate.SelectedIndex = decimationRate.Length - 1;
            }
            else
            {
                cmb_decrate.SelectedItem = decimationRate[dec_rate];
                cmb_decrate.SelectedIndex = dec_rate;
            }


            // Runs after the decimation combo has been set, so it sees the new decimation index.
            UpdateSamplingFrequency();





            // Updaitng Pulse Offset and Pulse Width
            temp_val = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
            // PULSE_OFFSET_x packs the offset in its low byte and the pulse width in the bits from
            // 8 up to BIT_POSITION_12.
            Pulse_OffsetA = m_bvc.getBitValues(temp_val, 0, 7);
            Pulse_WidthA = m_bvc.getBitValues(temp_val, 8, BIT_POSITION_12);
            num_pulseOffsetA.Text = Pulse_OffsetA.ToString();
            num_pulsewidthA.Text = Pulse_WidthA.ToString();

            temp_val = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
            Pulse_OffsetB = m_bvc.getBitValues(temp_val, 0, 7);
            Pulse_WidthB = m_bvc.getBitValues(temp_val, 8, BIT_POSITION_12);
            num_pulseOffsetB.Text = Pulse_OffsetB.ToString();
            num_pulsewidthB.Text = Pulse_WidthB.ToString();

            // Updating AFE trim and AFE width
            temp_val = m_rc.m_regBindingList.GetValueInt32("AFE_CTRL_A");
            // The fine-offset field is shown scaled by 31.25. For example, a field value of 4
            // displays 125.
            int reg_fieldvalue1 = m_bvc.getBitValues(temp_val, 0, BIT_POSITION_10);
            AFE_WidthA = m_bvc.getBitValues(temp_val, BIT_POSITION_11, BIT_POSITION_15);
            num_AFEfineOffsetA.Text = (reg_fieldvalue1 * 31.25).ToString();
            num_AFEwidthA.Text = AFE_WidthA.ToString();
            // The int cast truncates before the decimal conversion. For example, a field value of
            // 3 gives 93.75 on screen but stores 93 here.
            AFE_FineOffsetA = (decimal)(int)(reg_fieldvalue1 * 31.25);

            temp_val = m_rc.m_regBindingList.GetValueInt32("AFE_CTRL_B");
            int reg_fieldvalue2 = m_bvc.getBitValues(temp_val, 0, BIT_POSITION_10);
            AFE_WidthB = m_bvc.getBitValues(temp_val, BIT_POSITION_11, BIT_POSITION_15);
            num_AFEfineOffsetB.Text = (reg_fieldvalue2 * 31.25).ToString();
            num_AFEwidthB.Text = AFE_WidthB.ToString();
            // Converts the scaled double directly, so a field value of 3 stores 93.75.
            AFE_FineOffsetB = (decimal)(reg_fieldvalue2 * 31.25);

            //updating flostwidth and led select
            int led_selectlocalA = 0, led_selectlocalB = 0;
            temp_val = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_A");
            // AFE_FGL_x carries the float width in bits 8 to BIT_POSITION_12 and an LED selection
            // in the top bits. That selection is applied only to slots in a Float mode.
            FloatwidthA = m_bvc.getBitValues(temp_val, 8, BIT_POSITION_12);
            led_selectlocalA = m_bvc.getBitValues(temp_val, BIT_POSITION_14, BIT_POSITION_15);
            num_floatwidthA.Text = FloatwidthA.ToString();

            temp_val = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_B");
            FloatwidthB = m_bvc.getBitValues(temp_val, 8, BIT_POSITION_12);
            led_selectlocalB = m_bvc.getBitValues(temp_val, BIT_POSITION_14, BIT_POSITION_15);
            num_floatwidthB.Text = FloatwidthB.ToString();

            // In Float modes the LED choice comes from AFE_FGL_x. In Normal mode it comes from
            // PD_SELECT below. Other modes leave the combo untouched here.
            if (operating_modeA.Contains("Float"))
            {
                cmb_LedSelect_A.SelectedIndex = led_selectlocalA;
                Led_selectA = cmb_LedSelect_A.SelectedIndex;
            }
            if (operating_modeB.Contains("Float"))
            {
                cmb_LedSelect_B.SelectedIndex = led_selectlocalB;
                Led_selectB = cmb_LedSelect_B.SelectedIndex;
            }


            //Updating led select
            int led_selectA = 0;
            int led_selectB = 0;

            // PD_SELECT is read straight from the device over I2C rather than from the binding
            // list. The UInt16 cast keeps only the low 16 bits.
            temp_val = (UInt16)m_rc.I2CGetRegisterValue("PD_SELECT", false);

            led_selectA = m_bvc.getBitValues(temp_val, 0, 1);
            // Slot A's selection sits in the two lowest bits of PD_SELECT. A value outside 0 to 3
            // leaves both the combo and Led_selectA unchanged.
            if (operating_modeA == "Normal")
            {
                if (led_selectA == 0)
                {
                    cmb_LedSelect_A.SelectedIndex = 0;
                    Led_selectA = 0;
                }
                else if (led_selectA == 1)
                {
                    cmb_LedSelect_A.SelectedIndex = 1;
                    Led_selectA = 1;
                }
                else if (led_selectA == 2)
                {
                    cmb_LedSelect_A.SelectedIndex = 2;
                    Led_selectA = 2;
                }
                else if (led_selectA == 3)
                {
                    cmb_LedSelect_A.SelectedIndex = 3;
                    Led_selectA = 3;
                }

            }

            // Slot B's selection sits in bits 2 and 3 of the same PD_SELECT value.
            led_selectB = m_bvc.getBitValues(temp_val, 2, 3);
            if (operating_modeB == "Normal")
            {
                if (led_selectB == 0)
                {
                    cmb_LedSelect_B.SelectedIndex = 0;
                    Led_selectB = 0;
                }
                else if (led_selectB == 1)
                {
                    cmb_LedSelect_B.SelectedIndex = 1;
                    Led_selectB = 1;
                }
                else if (led_selectB == 2)
                {
                    cmb_LedSelect_B.SelectedIndex = 2;
                    Led_selectB = 2;
                }
                else if (led_selectB == 3)
                {
                    cmb_LedSelect_B.SelectedIndex = 3;
                    Led_selectB = 3;
                }
            }

            //Updating Float1 time register

            set_Float1TimeA();
            set_Float1TimeB();

            //Updating Pulse Period
            temp_val = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
            // PULSE_PERIOD_x holds float2 time in its low byte and the pulse period in bits 8 to
            // BIT_POSITION_15.
            Float2timeA = m_bvc.getBitValues(temp_val, 0, 7);
            Pulse_PeriodA = m_bvc.getBitValues(temp_val, 8, BIT_POSITION_15);
            num_pulseA.Text = Pulse_PeriodA.ToString();
            num_float2timeA.Text = Float2timeA.ToString();

            temp_val = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
            Float2timeB = m_bvc.getBitValues(temp_val, 0, 7);
            Pulse_PeriodB = m_bvc.getBitValues(temp_val, 8, BIT_POSITION_15);
            num_pulseB.Text = Pulse_PeriodB.ToString();
            num_float2timeB.Text = Float2timeB.ToString();

            //Updating Tia Gain Selector
            temp_val = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_A");
            // The TIA gain index is the two lowest bits of AFE_TRIM_x and maps one to one onto the
            // gain combo items. Other values leave the combo as it was.
            TIA_selectedGain_A = m_bvc.getBitValues(temp_val, 0, 1);
            if (TIA_selectedGain_A == 0)
            {
                cmb_TIAgain_A.SelectedIndex = 0;
            }
            else if (TIA_selectedGain_A == 1)
            {
                cmb_TIAgain_A.SelectedIndex = 1;
            }
            else if (TIA_selectedGain_A == 2)
            {
                cmb_TIAgain_A.SelectedIndex = 2;
            }
            else if (TIA_selectedGain_A == 3)
            {
                cmb_TIAgain_A.SelectedIndex = 3;
            }

            temp_val = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_B");
            TIA_selectedGain_B = m_bvc.getBitValues(temp_val, 0, 1);
            if (TIA_selectedGain_B == 0)
            {
                cmb_TIAgain_B.SelectedIndex = 0;
            }
            else if (TIA_selectedGain_B == 1)
            {
                cmb_TIAgain_B.SelectedIndex = 1;
            }
            else if (TIA_selectedGain_B == 2)
            {
                cmb_TIAgain_B.SelectedIndex = 2;
            }
            else if (TIA_selectedGain_B == 3)
            {
                cmb_TIAgain_B.SelectedIndex = 3;
            }

            string ledSelect = "";


            // Index 0 means no LED is selected for the slot. Otherwise the index names the drive
            // register, for example index 2 gives "LED2_DRV".
            if (cmb_LedSelect_A.SelectedIndex != 0)
            {

                ledSelect = "LED" + cmb_LedSelect_A.SelectedIndex + "_DRV";
                ledcurrentUpdate_SlotA(ledSelect);
            }
            if (cmb_LedSelect_B.SelectedIndex != 0)
            {

                ledSelect = "LED" + cmb_LedSelect_B.SelectedIndex + "_DRV";
                ledcurrentUpdate_SlotB(ledSelect);
            }

            // Updating LED Status
            temp_val = m_rc.m_regBindingList.GetValueInt32("LED_DISABLE");
            // LED_DISABLE bit 8 holds slot A's LED status and bit 9 holds slot B's. Each bit is
            // copied into its status combo and field.
            int Led_statusAlocal = m_bvc.getBitValues(temp_val, 8, 8);

            if (Led_statusAlocal == 0)
            {
                cmb_ledstatus_A.SelectedIndex = 0;
                Led_statusA = 0;
            }
            else if (Led_statusAlocal ==1)
            {
                cmb_ledstatus_A.SelectedIndex = 1;
                Led_statusA = 1;
            }


            int Led_statusBlocal = m_bvc.getBitValues(temp_val, 9, 9);

            if (Led_statusBlocal == 0)
            {
                cmb_ledstatus_B.SelectedIndex = 0;
                Led_statusB = 0;
            }
            else if (Led_statusBlocal == 1)
            {
                cmb_ledstatus_B.SelectedIndex = 1;
                Led_statusB = 1;
            }


            // The slot B current is derived from three fields read over I2C: coarse and scale from
            // LEDn_DRV, and fine trim from LED_TRIM, where n is the selected LED index.
            if (cmb_LedSelect_B.SelectedIndex != 0)
            {

                ledSelect = "LED" + cmb_LedSelect_B.SelectedIndex + "_DRV";

                int Finalcurrent_SlotB = m_rc.I2CGetRegisterFieldValue(ledSelect, "ILED" + cmb_LedSelect_B.SelectedIndex + "_COARSE", false);
                int finetrim_B = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED" + cmb_LedSelect_B.SelectedIndex + "_FINE", false);
                int ledscaleB = m_rc.I2CGetRegisterFieldValue(ledSelect, "ILED" + cmb_LedSelect_B.SelectedIndex + "_SCALE", false);

                // Final current = coarse × fine × scale. For example, coarse 3 gives 50.3 + 59.4 =
                // 109.7. Trim 10 gives 0.74 + 0.22 = 0.96. Scale 1 on a newer chip gives 1.0. The
                // result shows as "105.31".
                float coarse_B = 50.3f + 19.8f * Finalcurrent_SlotB;
                float fine_B = 0.74f + 0.022f * finetrim_B;
                float scale_B = 0;
                // The scale bit chooses between the base and full factor: on newer chips 0 gives
                // 0.1 and 1 gives 1.0, on older chips 0 gives 0.4 and 1 gives 1.0.
                if (m_driverclass.chipid >= 2326)
                {
                    scale_B = 0.1f + 0.9f * ledscaleB;
                }
                else
                {
                    scale_B = 0.4f + 0.6f * ledscaleB;
                 }
                // TrackBar.Value throws ArgumentOutOfRangeException when the trim lies outside the
                // bar's range. The outer catch then skips every later step, including slot A's
                // current.
                trb_ledB.Value = finetrim_B;
                Track_Led1_B = finetrim_B;
                tb_final_B_ILed.Text = (coarse_B * fine_B * scale_B).ToString("F2");

            }



            if (cmb_LedSelect_A.SelectedIndex != 0)
            {
                // Same derivation as slot B, using slot A's selected LED index and controls.
                ledSelect = "LED" + cmb_LedSelect_A.SelectedIndex + "_DRV";

                int Finalcurrent_value = m_rc.I2CGetRegisterFieldValue(ledSelect, "ILED" + cmb_LedSelect_A.SelectedIndex + "_COARSE", false);
                int finetrim_A = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED" + cmb_LedSelect_A.SelectedIndex + "_FINE", false);
                int ledscaleA = m_rc.I2CGetRegisterFieldValue(ledSelect, "ILED" + cmb_LedSelect_A.SelectedIndex + "_SCALE", false);

                float coarse_A = 50.3f + 19.8f * Finalcurrent_value;
                float fine_A = 0.74f + 0.022f * finetrim_A;
                float scale_A = 0;
                if (m_driverclass.chipid >= 2326)
                {
                    scale_A = 0.1f + 0.9f * ledscaleA;
                }
                else
                {
                    scale_A = 0.4f + 0.6f * ledscaleA;
                }
                trb_ledA.Value = finetrim_A;
                Track_Led1 = finetrim_A;
                tb_final_led1.Text = (coarse_A * fine_A * scale_A).ToString("F2");
            }
            // Set both before and after Calculate_power and colorchange_black, so the button ends
            // disabled whatever those calls do.
            btn_apply.Enabled = false;
            Calculate_power();
            colorchange_black(true);
            btn_apply.Enabled = false;




            // While is_ppgopen is set, slot selection stays locked.
            if (m_driverclass.is_ppgopen)
            {
                cmb_slotAselect.Enabled = false;
                cmb_slotBselect.Enabled = false;
            }

            Cursor.Current = Cursors.Default;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }

            // Resets the cursor again after the catch, because the reset inside the try is skipped
            // when an exception is thrown.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The eFuse details tab is shown only when the current view's name is "SMOKE". The
        /// Contains checks keep the tab from being removed twice or added twice. The RegName column
        /// is hidden only at the moment the tab is added.
        /// </summary>
        public void UpdateEfuseTabPage_visibility()
        {
            try
            {
                if (m_driverclass.m_currentview.ToString() != "SMOKE")
                {
                    if (tab_Config.TabPages.Contains(tbp_efuseDetails))
                    {
                        tab_Config.TabPages.Remove(tbp_efuseDetails);
                    }
                }
                else
                {
                    if (!tab_Config.TabPages.Contains(tbp_efuseDetails))
                    {
                        tab_Config.TabPages.Add(tbp_efuseDetails);
                        dg_efuseDetails.Columns["RegName"].Visible = false;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in UpdateEfuseTabPage_visibility API = " + e);
            }
        }


        //tootltip for Register view
        private void DataGridRegisters_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {



            string newline = System.Environment.NewLine;

            // Column 0 shows the register description as its tooltip. Any other column shows
            // m_rc's parsed breakdown of the register. The register name is the text before the
            // first space in the Name cell.
            if (e.RowIndex >= 0 && e.ColumnIndex > 0)
            {
                DataGridViewRow row = dgRegisters.Rows[e.RowIndex];
                string regname = row.Cells["Name"].Value.ToString().Split(' ')[0];
                e.ToolTipText = string.Format("{0}", m_rc.GetParsedRegister(regname));
            }


            else if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                DataGridViewRow row = dgRegisters.Rows[e.RowIndex];
                string regname = row.Cells["Name"].Value.ToString().Split(' ')[0];
                e.ToolTipText = string.Format("{0}", m_rc.GetRegisterDescription(regname) );
            
            }

        }

        private void DataGridRegisters_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Passes a null sender, so entering a cell runs the same handler as a click without
            // relying on sender.
            dgRegisters_CellClick(null, e);
        }

        private void DataGridRegisters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            btn_apply.Enabled = true;
            // Marks the edited row red and enables Apply, so pending edits stay visible until they
            // are applied.
            dgRegisters.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
        }

        private void DataGridRegisters_Scroll(object sender, ScrollEventArgs e)
        {
            // Forces a repaint of the grid after scrolling.
            dgRegisters.Invalidate();
        }

        /// <summary>
        /// Runs after CellValidating. editValue is null when that validation rejected the input or
        /// the edit was not in the Value column, and then nothing is queued.
        /// </summary>
        private void DataGridRegisters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (editValue == null)
                    return;
                string head = dgRegisters.Columns[e.ColumnIndex].HeaderText;
                if (!head.Equals("Value"))
                    return;

                string editValue_Local = editValue;
                if (editValue_Local.StartsWith("0x"))
                {
                    // Text prefixed with "0x" is parsed as hex, anything else as decimal. The
                    // result goes into the intValue field, and unparsable text is silently
                    // dropped.
                    if (!Int32.TryParse(editValue_Local.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out intValue))
                        return;
                }
                else
                {
                    if (!Int32.TryParse(editValue_Local, System.Globalization.NumberStyles.Integer, null, out intValue))
                        return;
                }
                if (m_rc != null && m_currentRegName != null)
                {
                    // The name and value lists grow together, one entry per accepted edit. Editing
                    // the same register twice queues it twice, in edit order.
                    regNamesList.Add(m_currentRegName);
                    regValue.Add(intValue);
                    btn_apply.Enabled = true;
                }
                else
                {
                    ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Format("Err (1): {0} {1}", m_rc, m_currentRegName), false);
                }
            }
            catch (System.Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        private void DataGridRegisters_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {


                // Cleared first, so a rejected or non-Value edit never leaves the previous
                // accepted text for CellEndEdit.
                editValue = null;
                string head = dgRegisters.Columns[e.ColumnIndex].HeaderText;
                string editValueNew = e.FormattedValue.ToString();
                Int32 intvalue;
                string prevvalue = dgRegisters.Rows[e.RowIndex].Cells[1].Value.ToString();
                try
                {
                    // In hex display mode, a typed decimal is rewritten as four-digit hex whenever
                    // at least one row is selected. For example, "255" becomes "0x00ff". Text that
                    // is not a decimal makes Convert throw, the exception is logged, and the typed
                    // text is kept.
                    foreach (DataGridViewRow vg in dgRegisters.SelectedRows)
                    {
                        if (mnuShowHex.Checked)
                        {
                            editValueNew = Convert.ToInt32(editValueNew).ToString("x4");
                            editValueNew = "0x" + editValueNew;
                        }
                    }

                }
                catch (Exception exp)
                {
                    Console.WriteLine(exp.Message);
                }
                if (!head.Equals("Value"))
                    return;
                // Empty input puts back the previous cell text and cancels the edit.
                if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
                {
                    dgRegisters.Rows[e.RowIndex].Cells[1].Value = prevvalue;
                    e.Cancel = true;
                    return;
                }
                // Hex text with at most four digits after "0x" is accepted unless any of bits 16
                // to 31 are set. Longer hex text falls to the decimal branch, where it fails to
                // parse and is rejected.
                if (editValueNew.StartsWith("0x") && (editValueNew.Length <= 6))
                {
                    if (!Int32.TryParse(editValueNew.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out intvalue))
                    {
                        e.Cancel = true;
                        MetroFramework.MetroMessageBox.Show(this, "Invalid Register Value");
                        dgRegisters.Rows[e.RowIndex].Cells[1].Value = prevvalue;
                    }
                    else
                    {
                        // ((1 << 16) - 1) << 16 is the mask 0xFFFF0000, so any value that does not
                        // fit in 16 bits is refused.
                        if ((intvalue & (((UInt32)(1 << 16) - 1) << 16)) != 0)
                        {
                            e.Cancel = true;
                            MetroFramework.MetroMessageBox.Show(this, "Invalid Register Value");
                            dgRegisters.Rows[e.RowIndex].Cells[1].Value = prevvalue;
                        }
                        else
                        {
                            editValue = editValueNew;
                        }
                    }
                }
                else
                {
                    if (!Int32.TryParse(editValueNew, System.Globalization.NumberStyles.Integer, null, out intvalue))
                    {
                        e.Cancel = true;
                        MetroFramework.MetroMessageBox.Show(this, "Invalid Register Value");
                        dgRegisters.Rows[e.RowIndex].Cells[1].Value = prevvalue;
                    }
                    else if (((editValueNew.Length <= 6) && (mnuShowHex.Checked)))
                    {
                        if (intvalue == 0)
                        {
                            dgRegisters.Rows[e.RowIndex].Cells[1].Value = "0x0000";
                            editValue = editValueNew;
                        }
                        else
                        {
                            e.Cancel = true;
                            MetroFramework.MetroMessageBox.Show(this, "Invalid Register Value");
                            dgRegisters.Rows[e.RowIndex].Cells[1].Value = prevvalue;
                        }
                    }
                    else
                    {
                        // For example, 65535 passes the check. 65536 sets bit 16 and is refused.
                        // -1 has all upper bits set and is refused too.
                        if ((intvalue & (((UInt32)(1 << 16) - 1) << 16)) != 0)
                        {
                            e.Cancel = true;
                            MetroFramework.MetroMessageBox.Show(this, "Invalid Register Value");
                            dgRegisters.Rows[e.RowIndex].Cells[1].Value = prevvalue;
                        }
                        else
                        {
                            editValue = editValueNew;
                        }
                    }
                }


            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        private void DataGridRegisters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                // Stores the row index and register name that CellEndEdit later uses to queue an
                // edit.
                fieldrowIndex = e.RowIndex;
                DataGridViewRow row = dgRegisters.Rows[e.RowIndex];

                string regname = row.Cells["Name"].Value.ToString().Split(' ')[0];
                m_currentRegName = regname;
                m_rc.UpdateFieldView(m_currentRegName);

                // The register value is cut to 16 bits, and all 16 position_validate entries are
                // reset to 1 before any field is drawn.
                UInt16 value = (UInt16)m_rc.m_regBindingList.GetValueInt32(regname);
                FieldValue = value;
                for (int l = 0; l < 16; l++)
                {
                    position_validate[l] = 0x1;
                }
                // Each cached field is drawn editable unless it is read-only. The cache arrays are
                // read right after UpdateFieldView and then set to null, so every click needs them
                // filled again. If they are null, Length throws and the exception is logged.
                for (int i = 0; i < m_rc.cache_read_only.Length; i++)
                {
                    Field_view_update(m_rc.cache_start[i], m_rc.cache_width[i], value, !m_rc.cache_read_only[i]);
                }
                m_rc.cache_read_only = null;
                m_rc.cache_start = null;
                m_rc.cache_width = null;

            }
            catch (Exception exp)
            {
                Console.WriteLine("Exeption: " + exp);
            }
        }

        private void DataGridRegisters_MouseDown(object sender, MouseEventArgs e)
        {
            
            // When several rows are selected, the check mark ends up reflecting the format of the
            // last row visited.
            if (e.Button == MouseButtons.Right)
            {
                foreach (DataGridViewRow row in dgRegisters.SelectedRows)
                {
                    if (m_rc.isFormatHex(row.Index))
                    {
                        mnuShowHex.Checked = true;
                    }
                    else
                    {
                        mnuShowHex.Checked = false;
                    }
                }
            }
        }


        public void OnMenuRefreshAll_Click(object sender, EventArgs e)
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                Cursor.Current = Cursors.WaitCursor;
                // Reloads all registers before RefreshViewControl, which reads its values from
                // m_rc.m_regBindingList.
                m_rc.UpdateRegisterView("All", true);
                RefreshViewControl();

                Cursor.Current = Cursors.Default;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        private void OnMenuRegisterDump_Click(object sender, EventArgs e)
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.OverwritePrompt = true;
                saveFileDialog1.DefaultExt = "txt";
                saveFileDialog1.InitialDirectory = ApplicationDirectory + "cfg";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Uses the shared Register_Dump instance, created on first use. Its DumpInfo
                    // is cleared so the file holds only this dump.
                    if (register_dump == null)
                        register_dump = Register_Dump.Instance;
                    register_dump.DumpInfo.Clear();
                    btn_apply.Enabled = true;
                    dump_reg(saveFileDialog1.FileName);
                    Cursor.Current = Cursors.Default;
                    // Reported after dump_reg returns. An exception skips this message and is only
                    // logged to the console.
                    m_driverclass.calibrationStatus("Register Dumped Successfully", "", m_driverclass.MESSAGE_PAUSE);
                }

            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        private void OnMenuRegisterDumpInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // The first call shows the dump window and sets the flag. Later calls rerun
                // Reg_Dump on the same instance and bring it to the front. The flag is not reset
                // in this handler.
                if (!is_DumpRegInfo_open)
                {
                    try
                    {
                        register_dump = Register_Dump.Instance;
                        register_dump.Reg_Dump();

                        register_dump.Show();
                        is_DumpRegInfo_open = true;
                    }
                    catch (Exception exp)
                    {
                        Console.WriteLine(exp.Message);
                    }
                }
                else
                {

                    try
                    {
                        register_dump.Reg_Dump();
                        register_dump.BringToFront();

                        register_dump.Show();
                    }
                    catch (Exception exp)
                    {
                        Console.WriteLine(exp.Message);
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }



        private void OnMenuShowHex_Click(object sender, EventArgs e)
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                // The check mark flips after each row. For example, with two rows selected and the
                // mark on, the first row becomes decimal and the second becomes hex.
                foreach (DataGridViewRow row in dgRegisters.SelectedRows)
                {
                    if (mnuShowHex.Checked)
                    {
                        m_rc.setRegFormatDec(row.Index);
                        mnuShowHex.Checked = false;
                    }
                    else
                    {
                        m_rc.setRegFormatHex(row.Index);
                        mnuShowHex.Checked = true;
                    }
                    m_rc.DoBindingListRegisterRefresh(row.Index);
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        private void OnMenuRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                // Refreshes only the selected rows, each through m_rc's binding-list refresh.
                foreach (DataGridViewRow row in dgRegisters.SelectedRows)
                    m_rc.DoBindingListRegisterRefresh(row.Index);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        private void save_cfg()
        {
            // Saving is refused while ADPD or PPG playback is running. Focus returns to the
            // high-level controls on both paths.
            if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked)
            {
                MetroMessageBox.Show(this, "Stop playback and then try to save configuration");
                tbl_HighLevelControls.Select();
            }
            else
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "Device Cfg files (*.dcfg)|*.dcfg*";
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.OverwritePrompt = true;
                saveFileDialog1.DefaultExt = "dcfg";
                saveFileDialog1.InitialDirectory = ApplicationDirectory + "cfg";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    btn_apply.Enabled = true;
                    Cursor.Current = Cursors.WaitCursor;
                    // SaveDevCfg writes m_rc's register state to the chosen .dcfg file. A false
                    // return is reported through ExceptionPrint, and the success status message is
                    // then still shown.
                    if (!m_cfgsupport.SaveDevCfg(m_rc, saveFileDialog1.FileName))
                        ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Unable to Save Device Configuration File", true);
                    Cursor.Current = Cursors.Default;
                    m_driverclass.calibrationStatus("Dcfg Saved Successfully", "", m_driverclass.MESSAGE_PAUSE);
                }
                tbl_HighLevelControls.Select();
            }
        }



        #endregion
    }
}
