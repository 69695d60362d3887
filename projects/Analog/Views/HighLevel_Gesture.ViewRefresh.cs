/*
 * Reads the sensor's configuration registers and loads them into the gesture form's controls and
 * backing fields, so the form shows what the chip currently holds. Most values come from the
 * register binding list, and a few come from direct I2C reads. RefreshViewControl is the entry
 * point. It first calls set_operatingmode, which sorts slot A and slot B into Normal, Float Amb or
 * Float LED and relabels, enables or hides their controls. It then decodes each register's bit
 * fields into combo boxes, text boxes and fields such as Pulse_OffsetA or Led_selectA.
 * ledcurrentUpdate fills the coarse-current and scale-factor selectors for one LED drive register,
 * and the refresh ends by computing each LED's final drive current.
 */
namespace Analog.Views
{
    using System;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows.Forms;
    using MetroFramework.Controls;
    using MetroFramework.Forms;
    using Analog.DriverClasses;
    using Analog.CfgSupport;
    using Analog.Register;
    using GestureSharedContracts;


    public partial class HighLevel_Gesture: MetroForm
    {
        /// <summary>
        /// Rebuilds the whole view from register contents, mostly one register at a time. It writes
        /// both the control and the matching field, such as Pulse_PeriodA, so later code can use
        /// either without reading the hardware again. The wait cursor is set at the start and
        /// restored at the end.
        /// </summary>
        public void RefreshViewControl()
        {

            // Set cursor as hourglass
            Cursor.Current = Cursors.WaitCursor;
            // Must run first: operating_modeA and operating_modeB, which it sets, decide below
            // whether the LED select comes from AFE_FGL or from PD_SELECT.
            set_operatingmode();

            int regcontent = 0;
            int sf = 0;
            int sf1 = 0;

            // Chip ids of 2326 and above use a 10% low scale setting, and older ones 40%. This
            // matches the 0.1 or 0.4 base used in the drive-current formulas further down.
            if (m_driverclass.chipid >= 2326)
            {
                cmb_ledscalefactor1.Items[0] = "10%";
                cmb_ledscalefactor2.Items[0] = "10%";
                cmb_ledscalefactor3.Items[0] = "10%";
            }
            else
            {
                cmb_ledscalefactor1.Items[0] = "40%";
                cmb_ledscalefactor2.Items[0] = "40%";
                cmb_ledscalefactor3.Items[0] = "40%";
            }
            sf = m_rc.m_regBindingList.GetValueInt32("SAMPLING_FREQ");
            try
            {
                // Integer division: a SAMPLING_FREQ of 8 gives 32000 / 32 = 1000. A register value
                // of 0 throws DivideByZeroException, so the catch shows 0. Values above 8000 make
                // the divisor exceed 32000 and also yield 0.
                sf1 = (32000 / (sf * 4));
                this.num_sampfrequency.Text = sf1.ToString();
                this.Samp_Frequency = sf1;
            }
            catch (Exception ex)
            {
                this.num_sampfrequency.Text = "0";
                this.Samp_Frequency = 0;
                Console.WriteLine("ex " + ex);
            }
            regcontent = m_rc.m_regBindingList.GetValueInt32("INT_AVG_MODE");
            // The value for bits 4 to 6 is used directly as an index into decimationRate and into
            // the combo's items.
            dec_rate = m_bvc.getBitValues(regcontent, 4, 6);
            // A raw value past the end of decimationRate is clamped to the last entry, which keeps
            // SelectedIndex within range.
            if (dec_rate >= (decimationRate.Length))
            {
                cmb_decrate.SelectedItem = decimationRate[decimationRate.Length - 1];
                cmb_decrate.SelectedIndex = (decimationRate.Count()) - 1;
            }
            else
            {
                cmb_decrate.SelectedItem = decimationRate[dec_rate];
                cmb_decrate.SelectedIndex = dec_rate;
            }
            // Runs after both Samp_Frequency and the decimation combo are set, so it sees the
            // values just read.
            UpdateSamplingFrequency();
            regcontent = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
            // Bits 0 to 7 hold the pulse offset and bits 8 to 12 the pulse width; slot B below
            // uses the same layout.
            Pulse_OffsetA = m_bvc.getBitValues(regcontent, 0, 7);
            Pulse_WidthA = m_bvc.getBitValues(regcontent, 8, 12);
            num_pulseOffsetA.Text = Pulse_OffsetA.ToString();
            numpulsewidth_A.Text = Pulse_WidthA.ToString();

            regcontent = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
            Pulse_OffsetB = m_bvc.getBitValues(regcontent, 0, 7);
            Pulse_WidthB = m_bvc.getBitValues(regcontent, 8, 12);
            num_pulseOffsetB.Text = Pulse_OffsetB.ToString();
            num_PulsewidthB.Text = Pulse_WidthB.ToString();

            regcontent = m_rc.m_regBindingList.GetValueInt32("AFE_CTRL_A");
            // AFE_CTRL layout: bits 0 to 4 hold the fine offset step, bits 5 to 10 the offset and
            // bits 11 to 15 the width.
            int AFEfineoffset_A = m_bvc.getBitValues(regcontent, 0, 4);
            AFE_OffsetA = m_bvc.getBitValues(regcontent, 5, 10);
            AFE_WidthA = m_bvc.getBitValues(regcontent, 11, 15);
            // Each fine-offset step is 31.25, matching the "(ns)" label, so a raw 4 is shown as
            // 125.
            num_AFEfineOffsetA.Text = ((AFEfineoffset_A) * 31.25).ToString();
            num_AFEoffsetA.Text = AFE_OffsetA.ToString();
            numAFEwidth_A.Text = AFE_WidthA.ToString();
            // The int cast drops the fraction: a raw 1 is shown as 31.25 but stored as 31.
            AFE_FineOffsetA = (int)((AFEfineoffset_A) * 31.25);

            regcontent = m_rc.m_regBindingList.GetValueInt32("AFE_CTRL_B");
            int AFEfineoffset_B = m_bvc.getBitValues(regcontent, 0, 4);
            AFE_OffsetB = m_bvc.getBitValues(regcontent, 5, 10);
            AFE_WidthB = m_bvc.getBitValues(regcontent, 11, 15);
            num_AFEfineOffsetB.Text = ((AFEfineoffset_B) * 31.25).ToString();
            num_AFEoffsetB.Text = AFE_OffsetB.ToString();
            num_AFEwidthB.Text = AFE_WidthB.ToString();
            // Slot B's fine offset is stored as decimal, so a raw 1 keeps 31.25 here.
            AFE_FineOffsetB = (decimal)((AFEfineoffset_B) * 31.25);
            int floatingwidthA;
            int floatingwidthB;
            regcontent = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_A");
            // Bits 8 to 12 hold the float width shown in the text box. Bits 14 to 15 are kept
            // separately as the LED select index used in float mode.
            FloatwidthA = m_bvc.getBitValues(regcontent, 8, 12);
            floatingwidthA = m_bvc.getBitValues(regcontent, 14, 15);
            num_floatwidthA.Text = FloatwidthA.ToString();

            regcontent = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_B");
            FloatwidthB = m_bvc.getBitValues(regcontent, 8, 12);
            floatingwidthB = m_bvc.getBitValues(regcontent, 14, 15);
            num_floatwidthB.Text = FloatwidthB.ToString();

            // Contains matches "Float", "Float Amb" and "Float LED". The normal modes skip this
            // branch and take their LED select from PD_SELECT below.
            if (operating_modeA.Contains("Float"))
            {
                cmb_LedSelect_A.SelectedIndex = floatingwidthA;
                Led_selectA = cmb_LedSelect_A.SelectedIndex;
            }
            if (operating_modeB.Contains("Float"))
            {
                cmb_LedSelect_B.SelectedIndex = floatingwidthB;
                Led_selectB = cmb_LedSelect_B.SelectedIndex;
            }
            int ledselect = 0;
            // Read over I2C rather than from the binding list, and truncated to 16 bits. Bits 0 to
            // 1 give slot A's select, and bits 2 to 3 give slot B's select.
            regcontent = (ushort)m_rc.I2CGetRegisterValue("PD_SELECT");
            ledselect = m_bvc.getBitValues(regcontent, 0, 1);
            // Exact match only. set_operatingmode stores "Normal" for the Normal_SW, Normal and
            // DIM displays alike, so all of them take this path. Each value from 0 to 3 maps to
            // the same combo index.
            if (operating_modeA == "Normal")
            {
                if (ledselect == 0)
                {
                    cmb_LedSelect_A.SelectedIndex = 0;
                    Led_selectA = 0;
                }
                else if (ledselect == 1)
                {
                    cmb_LedSelect_A.SelectedIndex = 1;
                    Led_selectA = 1;
                }
                else if (ledselect == 2)
                {
                    cmb_LedSelect_A.SelectedIndex = 2;
                    Led_selectA = 2;
                }
                else if (ledselect == 3)
                {
                    cmb_LedSelect_A.SelectedIndex = 3;
                    Led_selectA = 3;
                }
            }
            ledselect = m_bvc.getBitValues(regcontent, 2, 3);
            if (operating_modeB == "Normal")
            {
                if (ledselect == 0)
                {
                    cmb_LedSelect_B.SelectedIndex = 0;
                    Led_selectB = 0;
                }
                else if (ledselect == 1)
                {
                    cmb_LedSelect_B.SelectedIndex = 1;
                    Led_selectB = 1;
                }
                else if (ledselect == 2)
                {
                    cmb_LedSelect_B.SelectedIndex = 2;
                    Led_selectB = 2;
                }
                else if (ledselect == 3)
                {
                    cmb_LedSelect_B.SelectedIndex = 3;
                    Led_selectB = 3;
                }
            }
            set_Float1TimeA();

            set_Float1TimeB();

            // Bits 0 to 7 hold the second float time and bits 8 to 15 the pulse period. Both are
            // read in every mode, though the float time box is only visible in Float Amb.
            regcontent = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
            Float2timeA = m_bvc.getBitValues(regcontent, 0, 7);
            Pulse_PeriodA = m_bvc.getBitValues(regcontent, 8, 15);
            num_pulseA.Text = Pulse_PeriodA.ToString();
            num_float2timeA.Text = Float2timeA.ToString();

            regcontent = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
            Float2timeB = m_bvc.getBitValues(regcontent, 0, 7);
            Pulse_PeriodB = m_bvc.getBitValues(regcontent, 8, 15);
            num_pulseB.Text = Pulse_PeriodB.ToString();
            num_float2timeB.Text = Float2timeB.ToString();

            regcontent = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_A");
            // Bits 0 to 1 select the TIA gain, and values 0 to 3 map to the same combo index.
            // TIA_selectedGain_A keeps the raw value even if the combo is not changed.
            TIA_selectedGain_A = m_bvc.getBitValues(regcontent, 0, 1);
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

            regcontent = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_B");
            TIA_selectedGain_B = m_bvc.getBitValues(regcontent, 0, 1);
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

            // Each call decodes one LED drive register into its coarse-current and scale-factor
            // combos. The name must match one of the three names ledcurrentUpdate checks.
            string ledcurrent = "";
            ledcurrent = "LED1_DRV";
            ledcurrentUpdate(ledcurrent);

            ledcurrent = "LED2_DRV";
            ledcurrentUpdate(ledcurrent);

            ledcurrent = "LED3_DRV";
            ledcurrentUpdate(ledcurrent);

            regcontent = m_rc.m_regBindingList.GetValueInt32("LED_DISABLE");
            // Bit 8 of LED_DISABLE is slot A's LED status and bit 9 is slot B's; each bit picks
            // combo index 0 or 1.
            int ledstatA = m_bvc.getBitValues(regcontent, 8, 8);
            if (ledstatA == 0)
            {
                cmb_ledstatus_A.SelectedIndex = 0;
                Led_statusA = 0;
            }
            else if (ledstatA == 1)
            {
                cmb_ledstatus_A.SelectedIndex = 1;
                Led_statusA = 1;
            }
            int ledstatB = m_bvc.getBitValues(regcontent, 9, 9);
            if (ledstatB == 0)
            {
                cmb_ledstatus_B.SelectedIndex = 0;
                Led_statusB = 0;
            }
            else if (ledstatB == 1)
            {
                cmb_ledstatus_B.SelectedIndex = 1;
                Led_statusB = 1;
            }
            #region----Read to UI-----

            // LED1 Drive
            int led1coarse = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE");
            // Drive current = (50.3 + 19.8 × coarse) × (0.74 + 0.022 × fine) × scale, computed
            // from I2C field reads. Example with coarse 0 and fine 0: 50.3 × 0.74 = 37.222. With
            // scale bit 1 this gives "37.22". With scale bit 0 it gives "14.89" on older chips (×
            // 0.4) and "3.72" on chip id 2326 and later (× 0.1).
            int led1trim = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE");
            int led1scale = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE");
            float cur = 50.3f + 19.8f * led1coarse;
            float led1trimpercent = 0.74f + 0.022f * led1trim;
            float led1scalefactorpercent = 0;
            if (m_driverclass.chipid >= 2326)
            {
                led1scalefactorpercent = 0.1f + 0.9f * led1scale;
            }
            else
            {
                led1scalefactorpercent = 0.4f + 0.6f * led1scale;
            }
            // Setting a TrackBar Value outside its Minimum to Maximum range throws
            // ArgumentOutOfRangeException, so the fine field has to fit the bar's range.
            trb_led1.Value = led1trim;
            Track_Led1 = led1trim;
            // The product is shown with two decimals; the other two LEDs repeat this computation
            // with their own fields.
            tb_final_led1.Text = ((cur * led1trimpercent * led1scalefactorpercent)).ToString("F2");

            //LED2 Drive
            int led2coarse = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE");
            int led2trim = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE");
            int led2scale = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE");
            float cur1 = 50.3f + 19.8f * led2coarse;
            float led2trimpercent = 0.74f + 0.022f * led2trim;
            float led2scalefactorpercent = 0;
            if (m_driverclass.chipid >= 2326)
            {
                led2scalefactorpercent = 0.1f + 0.9f * led2scale;
            }
            else
            {
                led2scalefactorpercent = 0.4f + 0.6f * led2scale;
            }
            trb_led2.Value = led2trim;
            Track_Led2 = led2trim;
            tb_final_led2.Text = ((cur1 * led2trimpercent * led2scalefactorpercent)).ToString("F2");

            //LED3 Drive
            int led3coarse = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE");
            int led3trim = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE");
            int led3scale = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE");
            float cur2 = 50.3f + 19.8f * led3coarse;
            float led3trimpercent = 0.74f + 0.022f * led3trim;
            float led3scalefactorpercent = 0;
            if (m_driverclass.chipid >= 2326)
            {
                led3scalefactorpercent = 0.1f + 0.9f * led3scale;
            }
            else
            {
                led3scalefactorpercent = 0.4f + 0.6f * led3scale;
            }
            trb_led3.Value = led3trim;
            Track_Led3 = led3trim;
            tb_final_led3.Text = ((cur2 * led3trimpercent * led3scalefactorpercent)).ToString("F2");

            #endregion
            // Apply starts disabled after a refresh, because the controls now hold the values just
            // read from the registers.
            btn_apply.Enabled = false;
            Calculate_power();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Decides each slot's mode in a fixed order. The Normal_SW display wins when CH_GAIN34
        /// equals 10 and the whole CALIBRATE register equals 0x420. Next, float applies when
        /// AFE_TEST equals 44645 and the slot's CALIBRATE float bit is 0; it becomes Float Amb when
        /// the slot's TIMING_OPTIONS LED field is 15, and Float LED otherwise. Every other case is
        /// Normal, whose display reads Normal or DIM. The result goes to operating_modeA and
        /// operating_modeB, to the tb_slot text boxes, and to each slot's labels and control
        /// states.
        /// </summary>
        public void set_operatingmode()
        {
            int mod_contA = 0;
            int float_contA = 0;
            int float_contB = 0;
            int afe_testA = 0;
            int afe_testB = 0;
            int chan1 = 0;
            int gainchen1;
            int gainchen2;
            gainchen1 = m_rc.I2CGetRegisterValue("CH_GAIN34_A");
            gainchen2 = m_rc.I2CGetRegisterValue("CH_GAIN34_B");
            afe_testA = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");
            afe_testB = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");
            mod_contA = m_rc.m_regBindingList.GetValueInt32("CALIBRATE");
            // chan1 keeps the full CALIBRATE value, because mod_contA is reused for TIMING_OPTIONS
            // below.
            chan1 = mod_contA;
            // Bit 12 of CALIBRATE is slot A's float bit and bit 13 is slot B's.
            float_contA = m_bvc.getBitValues(mod_contA, 12, 12);
            float_contB = m_bvc.getBitValues(mod_contA, 13, 13);
            mod_contA = m_rc.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
            // TIMING_OPTIONS bits 8 to 11 are slot A's LED field and bits 12 to 15 are slot B's; a
            // value of 15 marks the ambient float case.
            int ledslota_int = (m_bvc.getBitValues(mod_contA, 8, 11));
            int ledslotb_int = (m_bvc.getBitValues(mod_contA, 12, 15));
            if (gainchen1 == 10 && chan1 == 0x420)
            {
                tb_slotA.Text = "Normal_SW";
                // The box shows "Normal_SW", but the stored mode is plain "Normal", so
                // RefreshViewControl handles this slot like any other normal slot.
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
            else if (afe_testA == 44645 && float_contA == 0)
            {
                // In float modes the timing fields get float-specific labels and become read-only.
                // "Float" here is replaced by "Float Amb" or "Float LED" just below.
                operating_modeA = "Float";

                lbl_afewidthA.Text = "Int Width(us)";
                lbl_PulsewidthA.Text = "Connect Width(us)";
                lbl_PulseoffsetA.Text = "1st Charge Dump(us)";
                lbl_AfeoffsetA.Text = "Start Int(us)";
                lbl_afefineoffsetA.Text = "Start Int Trim(ns)";
                numAFEwidth_A.Enabled = false;
                numpulsewidth_A.Enabled = false;
                num_pulseOffsetA.Enabled = false;
                num_AFEoffsetA.Enabled = false;
                num_AFEfineOffsetA.Enabled = false;

                if (ledslota_int == 15)
                {
                    tb_slotA.Text = "Float Amb";
                    operating_modeA = "Float Amb";
                    // Called only for the ambient float case, before the float time controls are
                    // made visible.
                    UpdateHighLevelView("PULSE_PERIOD_A");

                    lbl_floatwidthA.Visible = false;
                    num_floatwidthA.Visible = false;
                    lbl_float1timeA.Visible = true;
                    lbl_float2timeA.Visible = true;
                    num_float1timeA.Visible = true;
                    num_float2timeA.Visible = true;
                }
                else
                {
                    tb_slotA.Text = "Float LED";
                    operating_modeA = "Float LED";

                    // Float LED shows the float width box and hides both float time boxes; Float
                    // Amb does the reverse.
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
                // The fallback restores the normal labels, enables the timing fields and hides
                // every float-only control, undoing any earlier float layout.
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
                // Only the text box tells Normal and DIM apart. DIM means AFE_TEST is 44645 with
                // the float bit set to 1; operating_modeA is "Normal" either way.
                if (afe_testA != 44645)
                {
                    tb_slotA.Text = "Normal";
                }
                else if (afe_testA == 44645 && float_contA == 1)
                {
                    tb_slotA.Text = "DIM";
                }
            }

            // Operating mode for Slot B
            if (gainchen2 == 10 && chan1 == 0x420)
            {
                // Slot B follows slot A's rules, using CH_GAIN34_B, AFE_TEST_B, CALIBRATE bit 13
                // and TIMING_OPTIONS bits 12 to 15. The 0x420 check uses the same CALIBRATE value
                // as slot A.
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
            else if (afe_testB == 44645 && float_contB == 0)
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

                if (ledslotb_int == 15)
                {
                    tb_slotB.Text = "Float Amb";
                    operating_modeB = "Float Amb";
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
                if (afe_testB != 44645)
                {
                    tb_slotB.Text = "Normal";
                }
                else if (afe_testB == 44645 && float_contB == 1)
                {
                    tb_slotB.Text = "DIM";
                }
            }
        }
     
        /// <summary>
        /// Reads the named drive register from the binding list. Bit 13 becomes the scale-factor
        /// combo index and bits 0 to 3 become the coarse-current index for the matching LED. A name
        /// other than the three checked here sets nothing.
        /// </summary>
        void ledcurrentUpdate(string ledCurrent)
        {
            int ledcurN;

            ledcurN = m_rc.m_regBindingList.GetValueInt32(ledCurrent);
            int abcd;
            int temp;
            abcd = m_bvc.getBitValues(ledcurN, 13, 13);
            temp = m_bvc.getBitValues(ledcurN, 0, 3);
            if (ledCurrent == "LED1_DRV")
            {
                if (abcd == 1)
                {
                    cmb_ledscalefactor1.SelectedIndex = 1;
                    LedPercent1_index = 1;
                }
                else if (abcd == 0)
                {
                    cmb_ledscalefactor1.SelectedIndex = 0;
                    LedPercent1_index = 0;
                }
                // temp can range from 0 to 15, and it must be a valid index into both
                // LEDCurrentValues_1 and the combo's items. SelectedIndex is set after
                // SelectedItem, so the index is what finally takes effect.
                cmb_ledcoarse1.SelectedItem = LEDCurrentValues_1[temp];
                cmb_ledcoarse1.SelectedIndex = temp;
                Ledcurrent1_index = temp;

            }
            else if (ledCurrent == "LED2_DRV")
            {
                if (abcd == 1)
                {
                    cmb_ledscalefactor2.SelectedIndex = 1;
                    LedPercent2_index = 1;
                }
                else if (abcd == 0)
                {
                    cmb_ledscalefactor2.SelectedIndex = 0;
                    LedPercent2_index = 0;
                }
                // Same decoding as LED1, written to LED2's combos and fields.
                cmb_ledcoarse2.SelectedItem = LEDCurrentValues_2[temp];
                cmb_ledcoarse2.SelectedIndex = temp;
                Ledcurrent2_index = temp;
            }
            else if (ledCurrent == "LED3_DRV")
            {
                if (abcd == 1)
                {
                    cmb_ledscalefactor3.SelectedIndex = 1;
                    LedPercent3_index = 1;
                }
                else if (abcd == 0)
                {
                    cmb_ledscalefactor3.SelectedIndex = 0;
                    LedPercent3_index = 0;
                }
                // Same decoding as LED1, written to LED3's combos and fields.
                cmb_ledcoarse3.SelectedItem = LEDCurrentValues_3[temp];
                cmb_ledcoarse3.SelectedIndex = temp;
                Ledcurrent3_index = temp;
            }
        }
    }    
}
