/*
 * Loads the current register contents into the angle view's controls for the two time slots, A and
 * B. RefreshViewControl first calls set_operatingmode, which classifies each slot as Normal, Float
 * Amb or Float LED from the gain, test, calibrate and timing registers, then relabels, enables or
 * hides the timing inputs to match. The mode strings it stores decide which register feeds each
 * slot's LED selector. RefreshViewControl then unpacks bit fields from the register binding list
 * and a few direct device reads into form fields and controls, and ledcurrentUpdate fills each
 * LED's scale and coarse selectors. It ends by computing the displayed LED currents, disabling the
 * apply button and calling Calculate_power.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.CfgSupport;
using Analog.Register;
using System.IO.Ports;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace Analog.Views
{
    public partial class HighLevel_Angle : MetroForm
    {
        #region Methods
        /// <summary>
        /// Rebuilds every slot A and B control from register values. set_operatingmode must run
        /// first because operating_modeA/B decide below whether each LED selector comes from
        /// AFE_FGL or PD_SELECT. Fields such as Samp_Frequency, Pulse_OffsetA or Led_selectA are
        /// set alongside their controls, so both hold what the registers report.
        /// </summary>
        public void RefreshViewControl()
        {
            // The wait cursor covers all the register reads below and is reset to the default as
            // the last step.
            Cursor.Current = Cursors.WaitCursor;
            set_operatingmode();

            int temp = 0x00;
            int temp1;
            int temp2;

            //Scale factor labels depend on the chip revision
            if (m_driverclass.chipid >= 2326)
            {
                // Only the first item of each scale-factor list changes. It labels scale bit 0,
                // whose multiplier in the final-current formula below is 0.1 on these chips; item
                // 1 stands for a multiplier of 1.0 on every chip. This runs before
                // ledcurrentUpdate selects an index, so the selection shows the right label.
                cmb_ledscalefactor1.Items[0] = "10%";
                cmb_ledscalefactor2.Items[0] = "10%";
                cmb_ledscalefactor3.Items[0] = "10%";
            }
            else
            {
                // Older chip ids get the 40% label, matching the 0.4 + 0.6 × 0 multiplier used
                // below.
                cmb_ledscalefactor1.Items[0] = "40%";
                cmb_ledscalefactor2.Items[0] = "40%";
                cmb_ledscalefactor3.Items[0] = "40%";
            }

            //Set SampleFrequency
            temp2 = 0;
            temp = RegisterAccess.m_regBindingList.GetValueInt32("SAMPLING_FREQ");
            try
            {
                // This is integer division: a register value of 8 gives 32000 / 32 = 1000, and 3
                // gives 32000 / 12 = 2666 with the fraction dropped. A value of 0 throws
                // DivideByZeroException, which the catch turns into a frequency of 0.
                temp2 = (int)32000 / (temp * 4);
                num_sampfrequency.Text = temp2.ToString();
                Samp_Frequency = temp2;
            }
            catch (Exception ex)
            {
                // Any exception leaves both the text box and Samp_Frequency at 0 rather than at
                // their previous values.
                num_sampfrequency.Text = "0";
                Samp_Frequency = 0;
                Console.WriteLine("ex " + ex); 
            }
            //set decimation rate
            temp = RegisterAccess.m_regBindingList.GetValueInt32("INT_AVG_MODE");
            // The decimation index is the field at bits 4 to 6 of INT_AVG_MODE, so 0 to 7. An
            // index past the end of decimationRate is clamped to the last entry, so 7 with a
            // five-entry table selects index 4.
            dec_rate = BitValueReader.getBitValues(temp, 4, 6);
            if (dec_rate >= decimationRate.Length)
            {
                cmb_decrate.SelectedItem = decimationRate[decimationRate.Length - 1];
                cmb_decrate.SelectedIndex = decimationRate.Length - 1;
            }
            else
            {
                // SelectedItem and SelectedIndex are both pointed at the same entry.
                cmb_decrate.SelectedItem = decimationRate[dec_rate];
                cmb_decrate.SelectedIndex = dec_rate;
            }

            // Called only after cmb_decrate and Samp_Frequency hold the freshly read values.
            UpdateSamplingFrequency();

            //update pulse offset and pulse width
            temp = RegisterAccess.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
            // PULSE_OFFSET_A packs the offset in bits 0 to 7 and the width in bits 8 to 12;
            // PULSE_OFFSET_B uses the same layout.
            Pulse_OffsetA = BitValueReader.getBitValues(temp, 0, 7);
            Pulse_WidthA = BitValueReader.getBitValues(temp, 8, 12);
            num_pulseOffsetA.Text = Pulse_OffsetA.ToString();
            numpulsewidth_A.Text = Pulse_WidthA.ToString();

            //update pulse offset and pulse width
            temp = RegisterAccess.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
            Pulse_OffsetB = BitValueReader.getBitValues(temp, 0, 7);
            Pulse_WidthB = BitValueReader.getBitValues(temp, 8, 12);
            num_pulseOffsetB.Text = Pulse_OffsetB.ToString();
            num_PulsewidthB.Text = Pulse_WidthB.ToString();

            //update afe offset and afe width
            temp = RegisterAccess.m_regBindingList.GetValueInt32("AFE_CTRL_A");
            // AFE_CTRL_A packs the fine offset in bits 0 to 4, the offset in bits 5 to 10 and the
            // width in bits 11 to 15; AFE_CTRL_B is read the same way.
            temp1 = BitValueReader.getBitValues(temp, 0, 4);
            AFE_OffsetA = BitValueReader.getBitValues(temp, 5, 10);
            AFE_WidthA = BitValueReader.getBitValues(temp, 11, 15);
            // Each fine-offset step is 31.25, so a field value of 3 displays 93.75.
            num_AFEfineOffsetA.Text = ((float)temp1 * 31.25).ToString();
            num_AFEoffsetA.Text = AFE_OffsetA.ToString();
            numAFEwidth_A.Text = AFE_WidthA.ToString();
            // The cast to int drops the fraction, so the same 3 steps store 93.
            AFE_FineOffsetA = (int)(temp1 * 31.25);

            //update afe offset and afe width
            temp = RegisterAccess.m_regBindingList.GetValueInt32("AFE_CTRL_B");
            temp2 = BitValueReader.getBitValues(temp, 0, 4);
            AFE_OffsetB = BitValueReader.getBitValues(temp, 5, 10);
            AFE_WidthB = BitValueReader.getBitValues(temp, 11, 15);
            num_AFEfineOffsetB.Text = ((float)temp2 * 31.25).ToString();
            num_AFEoffsetB.Text = AFE_OffsetB.ToString();
            num_AFEwidthB.Text = AFE_WidthB.ToString();
            // Slot B keeps the fine offset as a decimal, so 3 steps store exactly 93.75.
            AFE_FineOffsetB = (decimal)temp2 * 31.25M;

            //floatingLED Details
            int AFE_FgSel_A = 0, AFE_FgSel_B = 0;
            temp = RegisterAccess.m_regBindingList.GetValueInt32("AFE_FGL_A");
            // AFE_FGL_A holds the float width in bits 8 to 12 and a two-bit LED select in bits 14
            // to 15; the B register matches.
            FloatwidthA = BitValueReader.getBitValues(temp, 8, 12);
            AFE_FgSel_A = BitValueReader.getBitValues(temp, 14, 15);
            num_floatwidthA.Text = FloatwidthA.ToString();

            temp = RegisterAccess.m_regBindingList.GetValueInt32("AFE_FGL_B");
            FloatwidthB = BitValueReader.getBitValues(temp, 8, 12);
            AFE_FgSel_B = BitValueReader.getBitValues(temp, 14, 15);
            num_floatwidthB.Text = FloatwidthB.ToString();

            // Contains matches both "Float Amb" and "Float LED", the only float strings
            // set_operatingmode leaves behind. In those modes the selector index comes from
            // AFE_FGL bits 14 to 15, and Led_selectA is read back from the combo.
            if (operating_modeA.Contains("Float"))
            {
                cmb_LedSelect_A.SelectedIndex = AFE_FgSel_A;
                Led_selectA = cmb_LedSelect_A.SelectedIndex;
            }

            if (operating_modeB.Contains("Float"))
            {
                cmb_LedSelect_B.SelectedIndex = AFE_FgSel_B;
                Led_selectB = cmb_LedSelect_B.SelectedIndex;
            }

            //Pd select only for normal
            int PD_SELECT = 0;
            // PD_SELECT is read from the device through I2CGetRegisterValue rather than the
            // binding list, and narrowed to 16 bits. temp keeps this value for slot B's field at
            // the second extraction, so nothing may overwrite temp in between.
            temp = (ushort)RegisterAccess.I2CGetRegisterValue("PD_SELECT", false);
            PD_SELECT = BitValueReader.getBitValues(temp, 0, 1);

            // This is an exact match on "Normal", so float slots keep the AFE_FGL choice made
            // above. Since set_operatingmode always leaves one of the three mode strings, one of
            // the two sources always applies. The four branches cover every value of the two-bit
            // field, and each sets the combo index and Led_selectA to that value.
            if (operating_modeA == "Normal")
            {
                if (PD_SELECT == 0)
                {
                    cmb_LedSelect_A.SelectedIndex = 0;
                    Led_selectA = 0;
                }
                else if (PD_SELECT == 1)
                {
                    cmb_LedSelect_A.SelectedIndex = 1;
                    Led_selectA = 1;
                }
                else if (PD_SELECT == 2)
                {
                    cmb_LedSelect_A.SelectedIndex = 2;
                    Led_selectA = 2;
                }
                else if (PD_SELECT == 3)
                {
                    cmb_LedSelect_A.SelectedIndex = 3;
                    Led_selectA = 3;
                }
            }

            // Bits 2 to 3 of the same PD_SELECT value belong to slot B.
            PD_SELECT = BitValueReader.getBitValues(temp, 2, 3);
            if (operating_modeB == "Normal")
            {
                if (PD_SELECT == 0)
                {
                    cmb_LedSelect_B.SelectedIndex = 0;
                    Led_selectB = 0;
                    
                }
                else if (PD_SELECT == 1)
                {
                    cmb_LedSelect_B.SelectedIndex = 1;
                    Led_selectB = 1;
                }
                else if (PD_SELECT == 2)
                {
                    cmb_LedSelect_B.SelectedIndex = 2;
                    Led_selectB = 2;
                }
                else if (PD_SELECT == 3)
                {
                    cmb_LedSelect_B.SelectedIndex = 3;
                    Led_selectB = 3;
                }
            }
             // These run only after both slots' LED selectors and operating modes are settled.
             set_Float1TimeA();
             set_Float1TimeB();

            //update pulse period and float2 time
            temp = RegisterAccess.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
            // PULSE_PERIOD_A holds the float2 time in bits 0 to 7 and the pulse period in bits 8
            // to 15; slot B uses the same layout.
            Float2timeA = BitValueReader.getBitValues(temp, 0, 7);
            Pulse_PeriodA = BitValueReader.getBitValues(temp, 8, 15);
            num_pulseA.Text = Pulse_PeriodA.ToString();
            num_float2timeA.Text = Float2timeA.ToString();

            //update pulse period and float2 time
            temp = RegisterAccess.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
             Float2timeB = BitValueReader.getBitValues(temp, 0, 7);
             Pulse_PeriodB = BitValueReader.getBitValues(temp, 8, 15);
            num_pulseB.Text = Pulse_PeriodB.ToString();
            num_float2timeB.Text = Float2timeB.ToString();

            //Tia Gain Selection
            temp = RegisterAccess.m_regBindingList.GetValueInt32("AFE_TRIM_A");
             // The TIA gain is bits 0 to 1 of AFE_TRIM_A. The four branches map values 0 to 3
             // straight to combo indices 0 to 3, while TIA_selectedGain_A keeps the raw field.
             TIA_selectedGain_A = BitValueReader.getBitValues(temp, 0, 1);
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

            //Tia Gain Selection
            temp = RegisterAccess.m_regBindingList.GetValueInt32("AFE_TRIM_B");
            // Slot B decodes AFE_TRIM_B the same way into cmb_TIAgain_B.
            TIA_selectedGain_B= BitValueReader.getBitValues(temp, 0, 1);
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

            //Led current
            string ledCurrent ="";
            ledCurrent = "LED1_DRV";
            // Each call decodes one LEDn_DRV register and fills that LED's scale and coarse
            // selectors. The string must be one of the three names ledcurrentUpdate tests, or no
            // control is set.
            ledcurrentUpdate(ledCurrent);

            ledCurrent = "LED2_DRV";
            ledcurrentUpdate(ledCurrent);

            ledCurrent = "LED3_DRV";
            ledcurrentUpdate(ledCurrent);

            //Led Status of A&B
            //get registers from device
            temp = RegisterAccess.m_regBindingList.GetValueInt32("LED_DISABLE");
            // Bit 8 of LED_DISABLE drives slot A's status selector and bit 9 drives slot B's.
            // Single-bit fields are 0 or 1, so one branch always runs.
            temp1 = BitValueReader.getBitValues(temp, 8, 8);
            if (temp1 == 0)
            {
                cmb_ledstatus_A.SelectedIndex = 0;
                Led_statusA = 0;
            }
            else if (temp1 == 1)
            {
                cmb_ledstatus_A.SelectedIndex = 1;
                Led_statusA = 1;
            }

            temp2 = BitValueReader.getBitValues(temp, 9, 9);
            if (temp2 == 0)
            {
                cmb_ledstatus_B.SelectedIndex = 0;
                Led_statusB = 0;
            }
            else if (temp2 == 1)
            {
                cmb_ledstatus_B.SelectedIndex = 1;
                Led_statusB = 1;
            }

            // Final LED1Current
            int ledCoarse1 = RegisterAccess.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE", false);
            // Coarse, fine and scale come from separate fields. All three fine codes live in the
            // shared LED_TRIM register.
            int ledFine1 = RegisterAccess.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE", false);
            int ledpercent1 = RegisterAccess.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE", false);

            // The displayed current is (50.3 + 19.8 × coarse) × (0.74 + 0.022 × fine) × the scale
            // multiplier. For example, coarse 0, fine 0 and scale bit 1 give 50.3 × 0.74 × 1.0 =
            // 37.222, shown as "37.22"; with scale bit 0 on a chip id of 2326 or more the
            // multiplier is 0.1, giving 3.72.
            float final_led_current1 = 50.3f + 19.8f * ledCoarse1;
            float led_trim1 = 0.74f + 0.022f * ledFine1;
            float led_percent1 =0.0f;
            // Scale bit 0 gives 0.1 on chip ids from 2326 up and 0.4 below; bit 1 gives 1.0 on
            // both, matching the labels set at the top.
            if (m_driverclass.chipid >= 2326)
            {
                led_percent1 = 0.1f + 0.9f * ledpercent1;
            }
            else
            {
                led_percent1 = 0.4f + 0.6f * ledpercent1;
            }
            // The trackbar and Track_Led1 carry the raw fine code, not a current.
            trb_led1.Value = ledFine1;
            Track_Led1 = ledFine1;
            // "F2" formats the product with two decimals.
            tb_final_led1.Text = (final_led_current1 * led_trim1 * led_percent1).ToString("F2");


            // Final LED2Current
            int ledCoarse2 = RegisterAccess.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE", false);
            int ledFine2 = RegisterAccess.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE", false);
            int ledpercent2 = RegisterAccess.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE", false);

            // LED2 and LED3 repeat the same formula and chip-id branch with their own coarse, fine
            // and scale fields.
            float final_led_current2 = 50.3f + 19.8f * ledCoarse2;
            float led_trim2 = 0.74f + 0.022f * ledFine2;
            float led_percent2 = 0;
            if (m_driverclass.chipid >= 2326)
            {
                led_percent2 = 0.1f + 0.9f * ledpercent2;
            }
            else
            {
                led_percent2 = 0.4f + 0.6f * ledpercent2;
            }
            trb_led2.Value = ledFine2;
            Track_Led2 = ledFine2;
            tb_final_led2.Text = (final_led_current2 * led_trim2 * led_percent2).ToString("F2");


            // Final LED3Current
            int ledCoarse3 = RegisterAccess.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE", false);
            int ledFine3 = RegisterAccess.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE", false);
            int ledpercent3 = RegisterAccess.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE", false);

            float final_led_current3 = 50.3f + 19.8f * ledCoarse3;
            float led_trim3 = 0.74f + 0.022f * ledFine3;
            float led_percent3 = 0;
            if (m_driverclass.chipid >= 2326)
            {
                led_percent3 = 0.1f + 0.9f * ledpercent3;
            }
            else
            {
                led_percent3 = 0.4f + 0.6f * ledpercent3;
            }
            trb_led3.Value = ledFine3;
            Track_Led3 = ledFine3;
            tb_final_led3.Text = (final_led_current3 * led_trim3 * led_percent3).ToString("F2");
           
            // The apply button starts disabled once every control mirrors the registers just read.
            btn_apply.Enabled = false;

            // Called after all fields and controls are refreshed, so it works on the new values.
            Calculate_power();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Picks each slot's operating mode and the matching UI, testing three cases in order. If
        /// CH_GAIN34 equals 10 and the whole CALIBRATE register equals 1056, the slot is
        /// "Normal_SW". Otherwise, if AFE_TEST equals 44645 and the slot's CALIBRATE bit is clear
        /// (bit 12 for A, 13 for B), the slot is in a float mode. Everything else is Normal. On
        /// return, operating_modeA/B hold only "Normal", "Float Amb" or "Float LED".
        /// </summary>
        public void set_operatingmode()
        {
            int temp, temp1, temp2, temp3, temp4, temp5, temp6, temp7, gain3_A, gain3_B;
            // The channel gains are read from the device directly, while the other registers come
            // from the binding list.
            gain3_A = RegisterAccess.I2CGetRegisterValue("CH_GAIN34_A", false);
            gain3_B = RegisterAccess.I2CGetRegisterValue("CH_GAIN34_B", false);
            temp3 = RegisterAccess.m_regBindingList.GetValueInt32("AFE_TEST_A");
            temp4 = RegisterAccess.m_regBindingList.GetValueInt32("AFE_TEST_B");
            temp = RegisterAccess.m_regBindingList.GetValueInt32("CALIBRATE");
            // temp7 keeps the whole CALIBRATE value because temp is reused for TIMING_OPTIONS
            // below.
            temp7 = temp;
            temp1 = BitValueReader.getBitValues(temp, 12, 12);
            temp2 = BitValueReader.getBitValues(temp, 13, 13);
            temp = RegisterAccess.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
            // TIMING_OPTIONS bits 8 to 11 belong to slot A and bits 12 to 15 to slot B. A value of
            // 15, with all four bits set, selects Float Amb.
            temp5 = BitValueReader.getBitValues(temp, 8, 11);
            temp6 = BitValueReader.getBitValues(temp, 12, 15);
            
            // This case is checked first, so a CALIBRATE of 1056 with gain 10 wins even when
            // AFE_TEST also equals 44645. The slot box shows "Normal_SW", but operating_modeA is
            // plain "Normal", which is the string RefreshViewControl compares against.
            if (gain3_A == 10 && temp7 == 1056)
            {
                tb_slotA.Text = "Normal_SW";
                operating_modeA = "Normal";

                lbl_afewidthA.Text = "AFE Width(us)";
                lbl_PulsewidthA.Text = "Pulse Width(us)";
                lbl_PulseoffsetA.Text = "Pulse Offset(us)";
                lbl_AfeoffsetA.Text = "AFE Offset(us)";
                lbl_afefineoffsetA.Text = "AFE Fine Offset(ns)";
                numAFEwidth_A.Enabled = true;
                numpulsewidth_A.Enabled = true;
                num_pulseOffsetA.Enabled = true;
                num_AFEoffsetA.Enabled = true;
                num_AFEfineOffsetA.Enabled = true;

                lbl_floatwidthA.Visible = false;
                num_floatwidthA.Visible = false;
                lbl_float1timeA.Visible = false;
                lbl_float2timeA.Visible = false;
                num_float1timeA.Visible = false;
                num_float2timeA.Visible = false;

            }
            else if (temp3 == 44645 && temp1 == 0)
            {
                // Every path in this branch later overwrites this with "Float Amb" or "Float LED".
                operating_modeA = "Float";
                lbl_afewidthA.Text = "Int Width(us)";
                lbl_PulsewidthA.Text = "Connect Width(us)";
                lbl_PulseoffsetA.Text = "1st Charge Dump(us)";
                lbl_AfeoffsetA.Text = "Start Int(us)";
                lbl_afefineoffsetA.Text = "Start Int Trim(ns)";

                // In float modes the five timing inputs are relabelled and made read-only.
                numAFEwidth_A.Enabled = false;
                numpulsewidth_A.Enabled = false;
                num_pulseOffsetA.Enabled = false;
                num_AFEoffsetA.Enabled = false;
                num_AFEfineOffsetA.Enabled = false;

                

                if (temp5 == 15)
                {
                    tb_slotA.Text = "Float Amb";
                    operating_modeA = "Float Amb";
                    // Only the ambient case calls UpdateHighLevelView, and it does so for
                    // PULSE_PERIOD_A, whose float2 field this mode shows.
                    UpdateHighLevelView("PULSE_PERIOD_A");
                    lbl_floatwidthA.Visible = false;
                    num_floatwidthA.Visible = false;
                    // Ambient mode shows the float1 and float2 times and hides the float width;
                    // LED mode does the reverse.
                    lbl_float1timeA.Visible = true;
                    lbl_float2timeA.Visible = true;
                    num_float1timeA.Visible = true;
                    num_float2timeA.Visible = true;
                    
                }
                else
                { 
                    tb_slotA.Text = "Float LED";
                    operating_modeA = "Float LED";
                    lbl_floatwidthA.Visible = true;
                    num_floatwidthA.Visible = true; 
                    lbl_float1timeA.Visible = false;
                    lbl_float2timeA.Visible = false;
                    num_float1timeA.Visible = false;
                    num_float2timeA.Visible = false;
                   
                }

            }
            else
            {
                operating_modeA = "Normal";

                lbl_afewidthA.Text = "AFE Width(us)";
                lbl_PulsewidthA.Text = "Pulse Width(us)";
                lbl_PulseoffsetA.Text = "Pulse Offset(us)";
                lbl_AfeoffsetA.Text = "AFE Offset(us)";
                lbl_afefineoffsetA.Text = "AFE Fine Offset(ns)";
                
                numAFEwidth_A.Enabled = true;
                numpulsewidth_A.Enabled = true;
                num_pulseOffsetA.Enabled = true;
                num_AFEoffsetA.Enabled = true;
                num_AFEfineOffsetA.Enabled = true;

                lbl_floatwidthA.Visible = false;
                num_floatwidthA.Visible = false;
                lbl_float1timeA.Visible = false;
                lbl_float2timeA.Visible = false;
                num_float1timeA.Visible = false;
                num_float2timeA.Visible = false;

                // Reaching this point with AFE_TEST at 44645 means the CALIBRATE bit was 1, so the
                // two tests together always set the slot text: "Normal" when AFE_TEST differs,
                // "DIM" otherwise. Both keep operating_modeA at "Normal".
                if (temp3 != 44645)
                {
                    tb_slotA.Text ="Normal";
                }
                else if (temp3 == 44645 && temp1 == 1)
                {
                    tb_slotA.Text = "DIM";
                    
                }
                    
            }

            // Slot B repeats the same three-way test with CH_GAIN34_B, AFE_TEST_B, CALIBRATE bit
            // 13 and TIMING_OPTIONS bits 12 to 15.
            if (gain3_B == 10 && temp7 == 1056)
            {
                tb_slotB.Text = "Normal_SW";
                operating_modeB = "Normal";

                lbl_afewidthB.Text = "AFE Width(us)";
                lbl_PulsewidthB.Text = "Pulse Width(us)";
                lbl_PulseoffsetB.Text = "Pulse Offset(us)";
                lbl_AfeoffsetB.Text = "AFE Offset(us)";
                lbl_afefineoffsetB.Text = "AFE Fine Offset(ns)";
                num_AFEwidthB.Enabled = true;
                num_PulsewidthB.Enabled = true;
                num_pulseOffsetB.Enabled = true;
                num_AFEoffsetB.Enabled = true;
                num_AFEfineOffsetB.Enabled = true;

                lbl_floatwidthB.Visible = false;
                num_floatwidthB.Visible = false;
                lbl_float1timeB.Visible = false;
                lbl_float2timeB.Visible = false;
                num_float1timeB.Visible = false;
                num_float2timeB.Visible = false;

            }
            else if (temp4 == 44645 && temp2 == 0)
            {
                operating_modeB = "Float";
                lbl_afewidthB.Text = "Int Width(us)";
                lbl_PulsewidthB.Text = "Connect Width(us)";
                lbl_PulseoffsetB.Text = "1st Charge Dump(us)";
                lbl_AfeoffsetB.Text = "Start Int(us)";
                lbl_afefineoffsetB.Text = "Start Int Trim(ns)";

                num_AFEwidthB.Enabled = false;
                num_PulsewidthB.Enabled = false;
                num_pulseOffsetB.Enabled = false;
                num_AFEoffsetB.Enabled = false;
                num_AFEfineOffsetB.Enabled = false;



                if (temp6 == 15)
                {
                    tb_slotB.Text = "Float Amb";
                    operating_modeB = "Float Amb";
                    // As for slot A, only Float Amb calls UpdateHighLevelView, here for
                    // PULSE_PERIOD_B.
                    UpdateHighLevelView("PULSE_PERIOD_B");
                    lbl_floatwidthB.Visible = false;
                    num_floatwidthB.Visible = false;
                    lbl_float1timeB.Visible = true;
                    lbl_float2timeB.Visible = true;
                    num_float1timeB.Visible = true;
                    num_float2timeB.Visible = true;

                }
                else
                {
                    tb_slotB.Text = "Float LED";
                    operating_modeB = "Float LED";
                    lbl_floatwidthB.Visible = true;
                    num_floatwidthB.Visible = true;
                    lbl_float1timeB.Visible = false;
                    lbl_float2timeB.Visible = false;
                    num_float1timeB.Visible = false;
                    num_float2timeB.Visible = false;

                }

            }
            else
            {
                operating_modeB = "Normal";

                lbl_afewidthB.Text = "AFE Width(us)";
                lbl_PulsewidthB.Text = "Pulse Width(us)";
                lbl_PulseoffsetB.Text = "Pulse Offset(us)";
                lbl_AfeoffsetB.Text = "AFE Offset(us)";
                lbl_afefineoffsetB.Text = "AFE Fine Offset(ns)";
                num_AFEwidthB.Enabled = true;
                num_PulsewidthB.Enabled = true;
                num_pulseOffsetB.Enabled = true;
                num_AFEoffsetB.Enabled = true;
                num_AFEfineOffsetB.Enabled = true;

                lbl_floatwidthB.Visible = false;
                num_floatwidthB.Visible = false;
                lbl_float1timeB.Visible = false;
                lbl_float2timeB.Visible = false;
                num_float1timeB.Visible = false;
                num_float2timeB.Visible = false;

                // As for slot A, the slot text is always set here: "Normal" when AFE_TEST_B
                // differs from 44645, "DIM" when CALIBRATE bit 13 is 1.
                if (temp4 != 44645)
                {
                    tb_slotB.Text = "Normal";
                }
                else if (temp4 == 44645 && temp2 == 1)
                {
                    tb_slotB.Text = "DIM";

                }
            }


           
        }

        /// <summary>
        /// Decodes one LEDn_DRV register from the binding list. Bit 13 is the scale bit and bits 0
        /// to 3 are the coarse code, 0 to 15. The name picks which LED's combos and index fields
        /// are set; any other name only reads the register.
        /// </summary>
        private void ledcurrentUpdate(string ledCurrent)
        {
            int ledDriver = RegisterAccess.m_regBindingList.GetValueInt32(ledCurrent);
            int ledscale = BitValueReader.getBitValues(ledDriver, 13, 13);
            int ledcourse = BitValueReader.getBitValues(ledDriver, 0, 3);

            if (ledCurrent == "LED1_DRV")
            {
                // The scale bit is 0 or 1, and each value sets the combo index and
                // LedPercent1_index to match.
                if (ledscale == 1)
                {
                    cmb_ledscalefactor1.SelectedIndex = 1;
                    LedPercent1_index = 1;
                }
                else if (ledscale == 0)
                {
                    cmb_ledscalefactor1.SelectedIndex = 0;
                    LedPercent1_index = 0;
                }

                // The coarse code indexes LEDCurrentValues_1 directly and becomes both the combo
                // selection and Ledcurrent1_index.
                cmb_ledcoarse1.SelectedItem = LEDCurrentValues_1[ledcourse];
                cmb_ledcoarse1.SelectedIndex = ledcourse;
                Ledcurrent1_index = ledcourse;
            }

            else if (ledCurrent == "LED2_DRV")
            {
                if (ledscale == 1)
                {
                    cmb_ledscalefactor2.SelectedIndex = 1;
                    LedPercent2_index = 1;
                }
                else if (ledscale == 0)
                {
                    cmb_ledscalefactor2.SelectedIndex = 0;
                    LedPercent2_index = 0;
                }

                // LED2 uses its own table, LEDCurrentValues_2, with the same coarse index.
                cmb_ledcoarse2.SelectedItem = LEDCurrentValues_2[ledcourse];
                cmb_ledcoarse2.SelectedIndex = ledcourse;
                Ledcurrent2_index = ledcourse;
            }

            else if (ledCurrent == "LED3_DRV")
            {
                if (ledscale == 1)
                {
                    cmb_ledscalefactor3.SelectedIndex = 1;
                    LedPercent3_index = 1;
                }
                else if (ledscale == 0)
                {
                    cmb_ledscalefactor3.SelectedIndex = 0;
                    LedPercent3_index = 0;
                }

                // LED3 uses LEDCurrentValues_3 in the same way.
                cmb_ledcoarse3.SelectedItem = LEDCurrentValues_3[ledcourse];
                cmb_ledcoarse3.SelectedIndex = ledcourse;
                Ledcurrent3_index = ledcourse;
            }
        }
#endregion
    }
}
