/*
 * Reads the device's register values and rebuilds the high-level form from them, so each numeric
 * box, combo box and track bar shows what the registers hold. RefreshViewControl drives the pass.
 * It first calls set_operatingmode, which sorts slots A and B into Normal, Float Amb or Float LED
 * and relabels, enables or hides the matching controls. It then decodes the sampling, timing, AFE,
 * LED-select, gain and LED-current fields. The operating_modeA and operating_modeB strings set in
 * that first step decide how the later LED-selection fields are read, so the call order matters.
 * ledcurrentUpdate is a helper applied to each of the three LED drive registers and stores the
 * chosen indexes in fields the rest of the form shares.
 */
namespace Analog.Views
{
    using System;
    using System.Windows.Forms;
    using Analog.DriverClasses;
    using Analog.Register;
    using MetroFramework.Forms;

    public partial class HighLevel : MetroForm
    {
        /// <summary>
        /// Refreshes every control from register values in one pass. Each field is decoded by its
        /// bit range and copied into both a control and a backing field. The whole body sits in one
        /// try, so the first exception stops all remaining updates and is only written to the
        /// console. Such an exception can come from a bad combo index or an out-of-range track bar
        /// value.
        /// </summary>
        public void RefreshViewControl()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Must run first: it sets operating_modeA and operating_modeB, which the
                // LED-selection code further down tests with Contains("Float") and == "Normal".
                set_operatingmode();

                int regvalue = 0;
                int regvalueint = 0;
                int freqvalue = 0;

                // Index 0 of each LED scale combo is relabelled to match the base scale factor
                // used in the current calculation below: 0.1 for chip ids of 0x916 and up, 0.4
                // below that.
                if (m_driverclass.chipid >= 0x916)
                {
                    cmb_ledscalefactor1.Items[0] = "10%";
                    cmb_ledscalefactor2.Items[0] = "10%";
                    cmb_ledscalefactor3.Items[0] = "10%";
                }
                else
                {
                    this.cmb_ledscalefactor1.Items[0] = "40%";
                    this.cmb_ledscalefactor2.Items[0] = "40%";
                    this.cmb_ledscalefactor3.Items[0] = "40%";
                }

                //Sampling frequency
                regvalueint = m_rc.m_regBindingList.GetValueInt32("SAMPLING_FREQ");
                // The sampling rate is 32000 divided by four times the register value, in integer
                // arithmetic. A value of 8 gives 32000 / 32 = 1000, and 3 gives 32000 / 12 = 2666.
                // A value of 0 throws DivideByZeroException, which this inner catch turns into a
                // displayed and stored rate of 0 instead of ending the whole refresh.
                try
                {
                    freqvalue = 32000 / (regvalueint * 4);
                    this.num_sampfrequency.Text = freqvalue.ToString();
                    Samp_Frequency = freqvalue;
                }
                catch (Exception e)
                {
                    num_sampfrequency.Text = "0";
                    Samp_Frequency = 0;
                    Console.WriteLine(@"ex " + e);
                }

                ////Decimation Rate
                regvalue = m_rc.m_regBindingList.GetValueInt32("INT_AVG_MODE");
                // The decimation rate is the field in bits 4 to 6 of INT_AVG_MODE, used directly
                // as an index into decimationRate.
                dec_rate = m_bvc.getBitValues(regvalue, 4, 6);
                // Values past the end of decimationRate are clamped to its last entry; for
                // example, a field of 7 with a five-entry table selects index 4.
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

                // Runs only after both the sampling-rate box and the decimation selection have
                // been loaded from the registers.
                UpdateSamplingFrequency();


                //Pulse Widths & Offsets
                regvalue = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
                // Bits 0-7 of PULSE_OFFSET_A hold the pulse offset and bits 8-12 the pulse width;
                // slot B's register below uses the same layout.
                Pulse_OffsetA = m_bvc.getBitValues(regvalue, 0, 7);
                Pulse_WidthA = m_bvc.getBitValues(regvalue, 8, 12);
                num_pulseOffsetA.Text = Pulse_OffsetA.ToString();
                numpulsewidth_A.Text = Pulse_WidthA.ToString();

                regvalue = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
                Pulse_OffsetB = m_bvc.getBitValues(regvalue, 0, 7);
                Pulse_WidthB = m_bvc.getBitValues(regvalue, 8, 12);
                num_pulseOffsetB.Text = Pulse_OffsetB.ToString();
                num_PulsewidthB.Text = Pulse_WidthB.ToString();

                //AFE Widths & Offsets
                regvalue = m_rc.m_regBindingList.GetValueInt32("AFE_CTRL_A");
                // AFE_CTRL_A splits into a fine offset in bits 0-4, a coarse offset in bits 5-10
                // and a width in bits 11-15. The fine field is shown multiplied by 31.25, so a
                // field of 3 shows 93.75.
                int ctrl_a = m_bvc.getBitValues(regvalue, 0, 4);
                AFE_OffsetA = m_bvc.getBitValues(regvalue, 5, 10);
                AFE_WidthA = m_bvc.getBitValues(regvalue, 11, 15);
                num_AFEfineOffsetA.Text = (ctrl_a * 31.25).ToString();
                num_AFEoffsetA.Text = AFE_OffsetA.ToString();
                numAFEwidth_A.Text = AFE_WidthA.ToString();
                // The stored fine offset is cast to int, which drops the fraction: 3 × 31.25 =
                // 93.75 becomes 93. Slot B's AFE_FineOffsetB below keeps 93.75 as a decimal.
                AFE_FineOffsetA = (int)(ctrl_a * 31.25);

                regvalue = m_rc.m_regBindingList.GetValueInt32("AFE_CTRL_B");
                int ctrl_b = m_bvc.getBitValues(regvalue, 0, 4);
                AFE_OffsetB = m_bvc.getBitValues(regvalue, 5, 10);
                AFE_WidthB = m_bvc.getBitValues(regvalue, 11, 15);
                num_AFEfineOffsetB.Text = (ctrl_b * 31.25).ToString();
                num_AFEoffsetB.Text = AFE_OffsetB.ToString();
                num_AFEwidthB.Text = AFE_WidthB.ToString();
                AFE_FineOffsetB = (decimal)(ctrl_b * 31.25);

                // These hold the AFE_FGL LED-select fields until the operating mode decides
                // whether they are used.
                var regleda = 0;
                var regledb = 0;

                //FloatWidth
                regvalue = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_A");
                // AFE_FGL_A carries the float width in bits 8-12 and an LED selection in bits
                // 14-15. The LED field is applied below only when slot A is in a float mode.
                FloatwidthA = m_bvc.getBitValues(regvalue, 8, 12);
                regleda = m_bvc.getBitValues(regvalue, 14, 15);
                this.num_floatwidthA.Text = FloatwidthA.ToString();

                regvalue = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_B");
                FloatwidthB = m_bvc.getBitValues(regvalue, 8, 12);
                regledb = m_bvc.getBitValues(regvalue, 14, 15);
                this.num_floatwidthB.Text = FloatwidthB.ToString();

                // Contains matches "Float Amb" and "Float LED", so both float variants take the
                // LED selection from AFE_FGL bits 14-15. In Normal mode the selection comes from
                // PD_SELECT further down instead.
                if (operating_modeA.Contains("Float"))
                {
                    //Selected Led
                    this.cmb_LedSelect_A.SelectedIndex = regleda;
                    Led_selectA = this.cmb_LedSelect_A.SelectedIndex;

                }
                if (operating_modeB.Contains("Float"))
                {
                    //Selected Led
                    this.cmb_LedSelect_B.SelectedIndex = regledb;
                    Led_selectB = this.cmb_LedSelect_B.SelectedIndex;
                }



                var regpd = 0;
                // regvalueint is reused here for PD_SELECT; the ushort cast keeps only the low 16
                // bits of the returned value.
                regvalueint = (ushort)m_rc.I2CGetRegisterValue("PD_SELECT", false);

                // For a slot in Normal mode, bits 0-1 of PD_SELECT give slot A's selection, mapped
                // one-to-one onto combo index 0-3. Any other value leaves the combo and
                // Led_selectA unchanged.
                regpd = m_bvc.getBitValues(regvalueint, 0, 1);
                if (operating_modeA == "Normal")
                {
                    if (regpd == 0)
                    {
                        this.cmb_LedSelect_A.SelectedIndex = 0;
                        Led_selectA = 0;
                    }
                    else if (regpd == 1)
                    {
                        this.cmb_LedSelect_A.SelectedIndex = 1;
                        Led_selectA = 1;
                    }
                    else if (regpd == 2)
                    {
                        this.cmb_LedSelect_A.SelectedIndex = 2;
                        Led_selectA = 2;
                    }
                    else if (regpd == 3)
                    {
                        this.cmb_LedSelect_A.SelectedIndex = 3;
                        Led_selectA = 3;
                    }
                }
                // Bits 2-3 of the same PD_SELECT value give slot B's selection, used the same way.
                regpd = m_bvc.getBitValues(regvalueint, 2, 3);
                if (operating_modeB == "Normal")
                {
                    if (regpd == 0)
                    {
                        this.cmb_LedSelect_B.SelectedIndex = 0;
                        Led_selectB = 0;
                    }
                    else if (regpd == 1)
                    {
                        this.cmb_LedSelect_B.SelectedIndex = 1;
                        Led_selectB = 1;
                    }
                    else if (regpd == 2)
                    {
                        this.cmb_LedSelect_B.SelectedIndex = 2;
                        Led_selectB = 2;
                    }
                    else if (regpd == 3)
                    {
                        this.cmb_LedSelect_B.SelectedIndex = 3;
                        Led_selectB = 3;
                    }
                }

                //Timing Controls

                this.set_Float1TimeA();
                this.set_Float1TimeB();

                // PULSE_PERIOD_A holds the float-2 time in bits 0-7 and the pulse period in bits
                // 8-15; slot B's register mirrors this layout.
                regvalue = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
                Float2timeA = m_bvc.getBitValues(regvalue, 0, 7);
                Pulse_PeriodA = m_bvc.getBitValues(regvalue, 8, 15);
                num_pulseA.Text = Pulse_PeriodA.ToString();
                this.num_float2timeA.Text = Float2timeA.ToString();

                regvalue = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
                Float2timeB = m_bvc.getBitValues(regvalue, 0, 7);
                Pulse_PeriodB = m_bvc.getBitValues(regvalue, 8, 15);
                num_pulseB.Text = Pulse_PeriodB.ToString();
                this.num_float2timeB.Text = Float2timeB.ToString();

                //TIA Gain Select
                regvalue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_A");
                // Bits 0-1 of AFE_TRIM_A select the TIA gain and are used directly as combo index
                // 0-3. TIA_selectedGain_A keeps the raw field even when no branch changes the
                // combo.
                TIA_selectedGain_A = m_bvc.getBitValues(regvalue, 0, 1);
                if (TIA_selectedGain_A == 0)
                {
                    this.cmb_TIAgain_A.SelectedIndex = 0;
                }
                else if (TIA_selectedGain_A == 1)
                {
                    this.cmb_TIAgain_A.SelectedIndex = 1;
                }
                else if (TIA_selectedGain_A == 2)
                {
                    this.cmb_TIAgain_A.SelectedIndex = 2;
                }
                else if (TIA_selectedGain_A == 3)
                {
                    this.cmb_TIAgain_A.SelectedIndex = 3;
                }

                // Slot B's gain comes from the same bits 0-1, read from AFE_TRIM_B.
                regvalue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_B");
                TIA_selectedGain_B = m_bvc.getBitValues(regvalue, 0, 1);
                if (TIA_selectedGain_B == 0)
                {
                    this.cmb_TIAgain_B.SelectedIndex = 0;
                }
                else if (TIA_selectedGain_B == 1)
                {
                    this.cmb_TIAgain_B.SelectedIndex = 1;
                }
                else if (TIA_selectedGain_B == 2)
                {
                    this.cmb_TIAgain_B.SelectedIndex = 2;
                }
                else if (TIA_selectedGain_B == 3)
                {
                    this.cmb_TIAgain_B.SelectedIndex = 3;
                }

                //Led Control
                string str_led1 = "";

                // ledcurrentUpdate branches on this exact string, so each name passed must match
                // one of its three checks or nothing is updated.
                str_led1 = "LED1_DRV";
                ledcurrentUpdate(str_led1);
                str_led1 = "LED2_DRV";
                ledcurrentUpdate(str_led1);
                str_led1 = "LED3_DRV";
                ledcurrentUpdate(str_led1);

                regvalue = m_rc.m_regBindingList.GetValueInt32("LED_DISABLE");
                // Bit 8 of LED_DISABLE gives slot A's LED status and bit 9 slot B's. Each is
                // copied into its status combo and the matching Led_status field.
                var reg5a = m_bvc.getBitValues(regvalue, 8, 8);
                if (reg5a == 0)
                {
                    this.cmb_ledstatus_A.SelectedIndex = 0;
                    Led_statusA = 0;
                }
                else if (reg5a == 1)
                {
                    this.cmb_ledstatus_A.SelectedIndex = 1;
                    Led_statusA = 1;
                }

                var reg5b = m_bvc.getBitValues(regvalue, 9, 9);
                if (reg5b == 0)
                {
                    this.cmb_ledstatus_B.SelectedIndex = 0;
                    Led_statusB = 0;
                }
                else if (reg5b == 1)
                {
                    this.cmb_ledstatus_B.SelectedIndex = 1;
                    Led_statusB = 1;
                }

                //LED1 Current
                var current1 = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE", false);
                var led3 = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE", false);
                var current2 = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE", false);

                var leddrv1 = 50.3f + 19.8f * current1;
                var ledtrim_led1 = 0.74f + 0.022f * led3;
                float scalefactor_current1 = 0;
                if (m_driverclass.chipid >= 0x916)
                {
                    scalefactor_current1 = 0.1f + (0.9f * current2);
                }
                else
                {
                    scalefactor_current1 = 0.4f + (0.6f * current2);
                }

                // The fine-trim field drives the track bar directly. A value outside the track
                // bar's Minimum to Maximum range makes the Value setter throw, which ends the
                // refresh through the outer catch.
                trb_led1.Value = led3;
                Track_Led1 = led3;
                // F2 formats with two decimals, so the box shows 14.89 rather than the full float.
                this.tb_final_led1.Text = (leddrv1 * ledtrim_led1 * scalefactor_current1).ToString("F2");


                //LED2 current
                var current3 = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE", false);
                var led4 = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE", false);
                var current4 = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE", false);
                var leddrv2 = 50.3f + 19.8f * current3;
                var ledtrim_led2 = 0.74f + 0.022f * led4;
                float scalefactor_current2 = 0;
                if (m_driverclass.chipid >= 0x916)
                {
                    scalefactor_current2 = 0.1f + (0.9f * current4);
                }
                else
                {
                    scalefactor_current2 = 0.4f + (0.6f * current4);
                }

                trb_led2.Value = led4;
                Track_Led2 = led4;
                this.tb_final_led2.Text = (leddrv2 * ledtrim_led2 * scalefactor_current2).ToString("F2");


                //LED3 Current
                var current5 = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE", false);
                var led5 = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE", false);
                var current6 = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE", false);
                var leddrv3 = 50.3f + 19.8f * current5;
                var ledtrim_led3 = 0.74f + 0.022f * led5;
                float scalefactor_current3 = 0;

                if (m_driverclass.chipid >= 0x916)
                {
                    scalefactor_current3 = 0.1f + (0.9f * current6);
                }
                else
                {
                    scalefactor_current3 = 0.4f + (0.6f * current6);
                }

                trb_led3.Value = led5;
                Track_Led3 = led5;
                this.tb_final_led3.Text = (leddrv3 * ledtrim_led3 * scalefactor_current3).ToString("F2");

                // Apply is disabled only when every step above has completed, leaving the controls
                // matching the register values just read.
                this.btn_apply.Enabled = false;

                // Runs after all mode, timing and LED-current fields have been loaded.
                Calculate_power();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            // Repeats the reset done at the end of the try, so the default cursor also returns
            // when an exception skipped that line.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sorts each slot by five register readings and sets its mode string, status text, labels,
        /// enabled inputs and visible float controls. Slot A is Normal_SW when CH_GAIN34_A equals
        /// 10 and the whole CALIBRATE value equals 0x420. Otherwise it is Float when AFE_TEST_A
        /// equals 0xaf1d and CALIBRATE bit 12 is 0, and Normal in any other case. Slot B repeats
        /// this with CH_GAIN34_B, AFE_TEST_B and bit 13.
        /// </summary>
        public void set_operatingmode()
        {
            int rega = 0;
            int regb = 0;
            int regtestb = 0;
            int testvala = 0;
            int testvalb = 0;
            int regslota_gain1 = 0;
            int regslota_gain2 = 0;
            int regslotA_testvala = 0;

            testvala = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");
            testvalb = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");
            regslota_gain1 = m_rc.I2CGetRegisterValue("CH_GAIN34_A", false);
            regslota_gain2 = m_rc.I2CGetRegisterValue("CH_GAIN34_B", false);

            regtestb = m_rc.m_regBindingList.GetValueInt32("CALIBRATE");
            // The full CALIBRATE value is kept here before regtestb is reused for TIMING_OPTIONS.
            // Both slots' Normal_SW tests compare it with 0x420.
            regslotA_testvala = regtestb;
            rega = m_bvc.getBitValues(regtestb, 12, 12); //SLOT-A Calibrate Bit
            regb = m_bvc.getBitValues(regtestb, 13, 13); //SLOT-B Calibrate Bit

            regtestb = m_rc.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
            var rega1 = m_bvc.getBitValues(regtestb, 8, 11); //SLOT-A Timing Options Bit
            var regb1 = m_bvc.getBitValues(regtestb, 12, 15);//SLOT-B Timing Options Bit

            // Normal_SW and Normal both set operating_modeA to "Normal", so RefreshViewControl
            // treats them alike; only tb_slotA tells them apart.
            if ((regslota_gain1 == 10) && (regslotA_testvala == 0x420))
            {
                this.tb_slotA.Text = "Normal_SW";
                this.operating_modeA = "Normal";

                this.lbl_afewidthA.Text = "AFE Width(us)";
                this.lbl_PulsewidthA.Text = "Pulse Width(us)";
                this.lbl_PulseoffsetA.Text = "Pulse Offset(us)";
                this.lbl_AfeoffsetA.Text = "AFE Offset(us)";
                this.lbl_afefineoffsetA.Text = "AFE Fine Offset(ns)";

                numAFEwidth_A.Enabled = true;
                numpulsewidth_A.Enabled = true;
                num_pulseOffsetA.Enabled = true;
                num_AFEoffsetA.Enabled = true;
                num_AFEfineOffsetA.Enabled = true;

                this.lbl_floatwidthA.Visible = false;
                this.num_floatwidthA.Visible = false;
                this.lbl_float1timeA.Visible = false;
                this.lbl_float2timeA.Visible = false;
                this.num_float1timeA.Visible = false;
                this.num_float2timeA.Visible = false;
            }
            else
            {
                if ((testvala == 0xaf1d) && (rega == 0)) //Float Slot A
                {
                    // Set to "Float" first, then narrowed to "Float Amb" or "Float LED" below.
                    // Both contain "Float", which is what RefreshViewControl tests.
                    this.operating_modeA = "Float";

                    this.lbl_afewidthA.Text = "Int Width(us)";
                    this.lbl_PulsewidthA.Text = "Connect Width(us)";
                    this.lbl_PulseoffsetA.Text = "1st Charge Dump(us)";
                    this.lbl_AfeoffsetA.Text = "Start Int(us)";
                    this.lbl_afefineoffsetA.Text = "Start Int Trim(ns)";

                    // In float modes the pulse and AFE timing inputs stay on screen under float
                    // labels but are disabled, so they cannot be edited.
                    numAFEwidth_A.Enabled = false;
                    numpulsewidth_A.Enabled = false;
                    num_pulseOffsetA.Enabled = false;
                    num_AFEoffsetA.Enabled = false;
                    num_AFEfineOffsetA.Enabled = false;

                    // A TIMING_OPTIONS bits 8-11 value of 15 gives Float Amb, which shows the
                    // float-1 and float-2 time inputs and hides float width. Any other value gives
                    // Float LED, which shows float width instead.
                    if (rega1 == 15)
                    {
                        this.tb_slotA.Text = "Float Amb";
                        this.operating_modeA = "Float Amb";
                        // Only the Float Amb case passes the PULSE_PERIOD_A register name to
                        // UpdateHighLevelView.
                        UpdateHighLevelView("PULSE_PERIOD_A");

                        this.lbl_floatwidthA.Visible = false;
                        this.num_floatwidthA.Visible = false;
                        this.lbl_float1timeA.Visible = true;
                        this.lbl_float2timeA.Visible = true;
                        this.num_float1timeA.Visible = true;
                        this.num_float2timeA.Visible = true;
                    }
                    else
                    {
                        this.tb_slotA.Text = "Float LED";
                        this.operating_modeA = "Float LED";

                        this.lbl_floatwidthA.Visible = true;
                        this.num_floatwidthA.Visible = true;
                        this.lbl_float1timeA.Visible = false;
                        this.lbl_float2timeA.Visible = false;
                        this.num_float1timeA.Visible = false;
                        this.num_float2timeA.Visible = false;
                    }
                }
                else
                {
                    this.operating_modeA = "Normal";

                    this.lbl_afewidthA.Text = "AFE Width(us)";
                    this.lbl_PulsewidthA.Text = "Pulse Width(us)";
                    this.lbl_PulseoffsetA.Text = "Pulse Offset(us)";
                    this.lbl_AfeoffsetA.Text = "AFE Offset(us)";
                    this.lbl_afefineoffsetA.Text = "AFE Fine Offset(ns)";

                    numAFEwidth_A.Enabled = true;
                    numpulsewidth_A.Enabled = true;
                    num_pulseOffsetA.Enabled = true;
                    num_AFEoffsetA.Enabled = true;
                    num_AFEfineOffsetA.Enabled = true;

                    this.lbl_floatwidthA.Visible = false;
                    this.num_floatwidthA.Visible = false;
                    this.lbl_float1timeA.Visible = false;
                    this.lbl_float2timeA.Visible = false;
                    this.num_float1timeA.Visible = false;
                    this.num_float2timeA.Visible = false;

                    // Reaching this branch with testvala equal to 0xaf1d means calibrate bit 12
                    // was not 0, so the text becomes DIM. If that bit read back as anything other
                    // than 1, tb_slotA keeps its previous text.
                    if ((testvala != 0xaf1d))
                    {
                        this.tb_slotA.Text = "Normal";
                    }
                    else if ((testvala == 0xaf1d) && (rega == 1))
                    {
                        this.tb_slotA.Text = "DIM";
                    }
                }
            }


            // Slot B reuses the CALIBRATE value captured above, compared with 0x420, together with
            // its own CH_GAIN34_B reading.
            if ((regslota_gain2 == 10) && (regslotA_testvala == 0x420))
            {
                this.tb_slotB.Text = "Normal_SW";
                this.operating_modeB = "Normal";

                this.lbl_afewidthB.Text = "AFE Width(us)";
                this.lbl_PulsewidthB.Text = "Pulse Width(us)";
                this.lbl_PulseoffsetB.Text = "Pulse Offset(us)";
                this.lbl_AfeoffsetB.Text = "AFE Offset(us)";
                this.lbl_afefineoffsetB.Text = "AFE Fine Offset(ns)";

                num_AFEwidthB.Enabled = true;
                num_PulsewidthB.Enabled = true;
                num_pulseOffsetB.Enabled = true;
                num_AFEoffsetB.Enabled = true;
                num_AFEfineOffsetB.Enabled = true;

                this.lbl_floatwidthB.Visible = false;
                this.num_floatwidthB.Visible = false;
                this.lbl_float1timeB.Visible = false;

                this.lbl_float2timeB.Visible = false;
                this.num_float1timeB.Visible = false;
                this.num_float2timeB.Visible = false;
            }
            else
            {
                // Slot B is Float when AFE_TEST_B equals 0xaf1d and CALIBRATE bit 13 is clear. The
                // Amb/LED split then uses TIMING_OPTIONS bits 12-15.
                if ((testvalb == 0xaf1d) && (regb == 0)) //Float Slot B
                {
                    this.operating_modeB = "Float";

                    this.lbl_afewidthB.Text = "Int Width(us)";
                    this.lbl_PulsewidthB.Text = "Connect Width(us)";
                    this.lbl_PulseoffsetB.Text = "1st Charge Dump(us)";
                    this.lbl_AfeoffsetB.Text = "Start Int(us)";
                    this.lbl_afefineoffsetB.Text = "Start Int Trim(ns)";

                    num_AFEwidthB.Enabled = false;
                    num_PulsewidthB.Enabled = false;
                    num_pulseOffsetB.Enabled = false;
                    num_AFEoffsetB.Enabled = false;
                    num_AFEfineOffsetB.Enabled = false;

                    if (regb1 == 15)
                    {
                        this.tb_slotB.Text = "Float Amb";
                        this.operating_modeB = "Float Amb";

                        UpdateHighLevelView("PULSE_PERIOD_B");

                        this.lbl_floatwidthB.Visible = false;
                        this.num_floatwidthB.Visible = false;
                        this.lbl_float1timeB.Visible = true;
                        this.lbl_float2timeB.Visible = true;
                        this.num_float1timeB.Visible = true;
                        this.num_float2timeB.Visible = true;
                    }
                    else
                    {
                        this.tb_slotB.Text = "Float LED";
                        this.operating_modeB = "Float LED";

                        this.lbl_floatwidthB.Visible = true;
                        this.num_floatwidthB.Visible = true;
                        this.lbl_float1timeB.Visible = false;
                        this.lbl_float2timeB.Visible = false;
                        this.num_float1timeB.Visible = false;
                        this.num_float2timeB.Visible = false;
                    }
                }
                else
                {
                    this.operating_modeB = "Normal";

                    this.lbl_afewidthB.Text = "AFE Width(us)";
                    this.lbl_PulsewidthB.Text = "Pulse Width(us)";
                    this.lbl_PulseoffsetB.Text = "Pulse Offset(us)";
                    this.lbl_AfeoffsetB.Text = "AFE Offset(us)";
                    this.lbl_afefineoffsetB.Text = "AFE Fine Offset(ns)";

                    num_AFEwidthB.Enabled = true;
                    num_PulsewidthB.Enabled = true;
                    num_pulseOffsetB.Enabled = true;
                    num_AFEoffsetB.Enabled = true;
                    num_AFEfineOffsetB.Enabled = true;

                    this.lbl_floatwidthB.Visible = false;
                    this.num_floatwidthB.Visible = false;
                    this.lbl_float1timeB.Visible = false;

                    this.lbl_float2timeB.Visible = false;
                    this.num_float1timeB.Visible = false;
                    this.num_float2timeB.Visible = false;

                    // As for slot A, DIM means AFE_TEST_B matched 0xaf1d while bit 13 was set.
                    if ((testvalb != 0xaf1d))
                    {
                        this.tb_slotB.Text = "Normal";
                    }
                    else if ((testvalb == 0xaf1d) && (regb == 1))
                    {
                        this.tb_slotB.Text = "DIM";
                    }
                }
            }
        }

        /// <summary>
        /// Decodes one LED drive register named by ledCurrent. Bit 13 picks scale combo index 0 or
        /// 1, and bits 0-3 pick the coarse current combo index. The name decides which combo boxes,
        /// values array and index fields are written. Any name other than LED1_DRV, LED2_DRV or
        /// LED3_DRV reads the register and changes nothing.
        /// </summary>
        private void ledcurrentUpdate(string ledCurrent)
        {
            //LED Control - Common

            var regledx = m_rc.m_regBindingList.GetValueInt32(ledCurrent);
            var regledscale_1 = m_bvc.getBitValues(regledx, 13, 13);
            var regledcoarse_1 = m_bvc.getBitValues(regledx, 0, 3);
            if (ledCurrent == "LED1_DRV")
            {
                if (regledscale_1 == 1)
                {
                    this.cmb_ledscalefactor1.SelectedIndex = 1;
                    LedPercent1_index = 1;
                }
                else if (regledscale_1 == 0)
                {
                    this.cmb_ledscalefactor1.SelectedIndex = 0;
                    LedPercent1_index = 0;
                }
                // The coarse field spans four bits, so LEDCurrentValues_1 and the combo need an
                // entry at each index it takes. Otherwise the indexing throws and the caller's
                // catch ends the refresh. Ledcurrent1_index records the same index for the rest of
                // the form.
                this.cmb_ledcoarse1.SelectedItem = LEDCurrentValues_1[regledcoarse_1];
                this.cmb_ledcoarse1.SelectedIndex = regledcoarse_1;
                Ledcurrent1_index = regledcoarse_1;
            }


            if (ledCurrent == "LED2_DRV")
            {
                if (regledscale_1 == 1)
                {
                    this.cmb_ledscalefactor2.SelectedIndex = 1;
                    LedPercent2_index = 1;
                }
                else if (regledscale_1 == 0)
                {
                    this.cmb_ledscalefactor2.SelectedIndex = 0;
                    LedPercent2_index = 0;
                }
                // Same decoding for LED2, writing cmb_ledscalefactor2, cmb_ledcoarse2 and the LED2
                // index fields, with the same indexing requirement on LEDCurrentValues_2.
                this.cmb_ledcoarse2.SelectedItem = LEDCurrentValues_2[regledcoarse_1];
                this.cmb_ledcoarse2.SelectedIndex = regledcoarse_1;
                Ledcurrent2_index = regledcoarse_1;
            }


            if (ledCurrent == "LED3_DRV")
            {
                if (regledscale_1 == 1)
                {
                    this.cmb_ledscalefactor3.SelectedIndex = 1;
                    LedPercent3_index = 1;
                }
                else if (regledscale_1 == 0)
                {
                    this.cmb_ledscalefactor3.SelectedIndex = 0;
                    LedPercent3_index = 0;
                }
                // Same decoding for LED3, indexing LEDCurrentValues_3 with the four-bit coarse
                // field.
                this.cmb_ledcoarse3.SelectedItem = LEDCurrentValues_3[regledcoarse_1];
                this.cmb_ledcoarse3.SelectedIndex = regledcoarse_1;
                Ledcurrent3_index = regledcoarse_1;
            }
        }
    }

}
