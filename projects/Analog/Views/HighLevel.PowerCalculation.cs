/*
 * Estimates chip and LED power from the current register settings and writes the results to the
 * shared PowerCalculation form and to a text report. It also holds the handlers that push form
 * control values back into registers. Calculate_power reads the sampling, mode, LED drive and
 * timing fields, computes per-slot AFE and LED currents, adds a mode-dependent charge term and a
 * fixed quiescent current, and converts the sum to watts. Most intermediate results live in fields
 * of the partial class, so values from one slot or from an earlier call can carry into later
 * steps. Each write method reads a register, overwrites bit fields with a control's value, and
 * writes it back only when the result is below MAX_VAL; many of these are fields Calculate_power
 * reads, so a later recalculation picks up the new setting.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Pipes;
using Analog.Register;
using System.Globalization;
using MetroFramework.Forms;
using MetroFramework.Controls;

namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {
        /// <summary>
        /// Recomputes the power figures on each call and rebuilds m_powerinfo from empty. Fields
        /// not assigned on a given path keep whatever an earlier call left: family for an unlisted
        /// chip ID, QprocX when both slot modes are off, and the scale factors for selector indexes
        /// other than 0 or 1. Any exception in the body is caught at the end, printed, and ends the
        /// method, so the labels and the report may be left partly updated.
        /// </summary>
        public void Calculate_power()
        {
            try
            {
                m_powerinfo.Clear();
                // Fixed quiescent current term; it is divided by 10^6 when added into Ivdd_Avg.
                double Iddq = 0.25;
                int slotA_mode, slotB_mode;
                int ledA_value = 0, ledB_value = 0, decimation_value = 0;
                powerCalc = PowerCalculation.Instance;
            
                try
                {                                                   
                    int samp_freq = m_rc.m_regBindingList.GetValueInt32("SAMPLING_FREQ");
                    // Integer arithmetic, so the result truncates: a register value of 8 gives
                    // 32000/32 = 1000, and a value of 3 gives 32000/12 = 2666. A register value of
                    // zero throws DivideByZeroException, which the catch turns into a DataRate of
                    // 0, zeroing every DataRate-scaled term below.
                    DataRate = (32000/(samp_freq * 4));
                }
                catch (Exception)
                {
                    DataRate = 0;
                }
                
                Console.WriteLine("DR = " + DataRate);
                slotA_mode = 0;
                slotB_mode = 0;

                // Each slot's LED selection is read from one of two places, depending on whether
                // its AFE_TEST register holds 0xAE6D. It comes either from the two-bit field in
                // PD_SELECT (bits 0–1 for A, 2–3 for B) or from the BIT_POSITION_14 to
                // BIT_POSITION_15 field of that slot's AFE_FGL register.
                int AFE_TEST_A_value = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");
                int AFE_TEST_B_value = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");

                if (AFE_TEST_A_value != 0xAE6D)
                {
                    value = m_rc.I2CGetRegisterValue("PD_SELECT");
                    slotA_mode = m_bvc.getBitValues(value, 0, 1);
                }                                              
                else if (AFE_TEST_A_value == 0xAE6D)
                {
                    value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_A");
                    slotA_mode = m_bvc.getBitValues(value, BIT_POSITION_14, BIT_POSITION_15);
                }

                if (AFE_TEST_B_value != 0xAE6D)
                {
                    value = m_rc.I2CGetRegisterValue("PD_SELECT");
                    slotB_mode = m_bvc.getBitValues(value, 2, 3);
                }
                else if (AFE_TEST_B_value == 0xAE6D)
                {
                    value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_B");
                    slotB_mode = m_bvc.getBitValues(value, BIT_POSITION_14, BIT_POSITION_15);
                }

                // Maps the chip ID to a family number that selects between the two coefficient
                // sets used below; an ID not listed leaves family at its previous value.
                ASIC_ID = m_driverclass.chipid;

                switch (ASIC_ID)
                {
                    case 2326:
                    case 2582:
                        family = 108;
                        break;
                    case 2070:
                        family = 105;
                        break;
                    case 1558:
                        family = 103;
                        break;
                }

                // Slot A mode picks which LED's coarse, fine and scale fields feed the peak
                // current. Mode 0 marks the LED disabled and reads no fields, so RegLedcoarse,
                // RegLedfine and RegLedscale keep their earlier values. The VledA values set here
                // are replaced later by the form's voltage control.
                switch (slotA_mode)
                {
                    case 0:
                        VledA = 0;
                        LedA_Disable = true;
                        break;
                    case 1:
                        LedA_Disable = false;
                        VledA = 5;
                        ledA_value = cmb_scale_factor_A.SelectedIndex;
                        RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE");
                        RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE");
                        RegLedscale = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE");
                        break;
                    case 2:
                        LedA_Disable = false;
                        VledA = 3;
                        ledA_value = cmb_scale_factor_A.SelectedIndex;
                        RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE");
                        RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE");
                        RegLedscale = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE");
                        break;
                    case 3:
                        LedA_Disable = false;
                        VledA = 3;
                        ledA_value = cmb_scale_factor_A.SelectedIndex;
                        RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE");
                        RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE");
                        RegLedscale = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE");
                        break;
                }

                // Selector index 0 gives the family's minimum scale (0.1 for family 108, 0.4
                // otherwise), and index 1 gives full scale. Any other index, including -1 with
                // nothing selected, leaves scaleA from an earlier call. scaleA divides the LED
                // term of I_AfeA and QprocX.
                if (ledA_value == 0)
                {
                    if (family == 108)
                        scaleA = 0.1;
                    else
                        scaleA = 0.4;
                }

                else if (ledA_value == 1)
                {
                    scaleA = 1;
                }

                // OP_MODE_CFG gates the slots: a zero in bits 0–1 disables slot A and a zero in
                // bit 5 disables slot B. Slot enable is separate from LED enable, so a slot can be
                // active with LED mode 0; its LED current is then zeroed further down.
                value = m_rc.I2CGetRegisterValue("OP_MODE_CFG");
                decimation_value = m_bvc.getBitValues(value, 0, 1);
                int track = m_bvc.getBitValues(value, 5, 5);
                
                if (decimation_value == 0)
                {
                    SlotA_Disable = true;
                }
                else
                {
                    SlotA_Disable = false;
                }

                if (track == 0)
                {
                    SlotB_Disable = true;
                }
                else
                {
                    SlotB_Disable = false;
                }

                // The LED voltage used in the power sum always comes from the form's numeric
                // control, overriding the value chosen in the mode switch.
                VledA = (double)powerCalc.nupV_LedA_Avg.Value;
                // Worked example: coarse 3, fine 10 and scale 1 on family 108 give 109.7 × 0.96 ×
                // 1.0 / 1000 = 0.105312 for I_ledA_pk.
                LEDCOARSE = 50.3 + 19.8 * RegLedcoarse;
                LEDFINE = 0.74 + 0.022 * RegLedfine;

                // A scale field of 0 gives 0.1 (family 108) or 0.4 (other families), and a field
                // of 1 gives 1.0 in both.
                if (family == 108)
                    LEDSCALE = 0.1 + (0.9 * RegLedscale);

                else
                    LEDSCALE = 0.4 + (0.6 * RegLedscale);

                I_ledA_pk = (LEDCOARSE * LEDFINE * LEDSCALE) / 1000;
                Console.WriteLine("I_LedA_pk = " + I_ledA_pk);

                // With slot A disabled, every slot A term is zeroed, including the peak current
                // just logged, so slot A adds nothing to Ivdd_Avg or Total_power.
                if (SlotA_Disable)
                {
                    I_AfeA = 0;
                    TslotA = 0;
                    I_ledA_pk = 0;
                    IledA_Avg = 0;
                }

                else
                {

                    // AFE current for an active slot is a fixed part, plus a per-channel part
                    // scaled by Num_Channels, plus an LED part divided by scaleA. The
                    // minimum-scale setting therefore raises the LED part 10x on family 108 and
                    // 2.5x otherwise.
                    if (family == 108)
                        I_AfeA = 0.003 + 0.0015 * Num_Channels + 0.0046 * I_ledA_pk / scaleA;
                    else
                        I_AfeA = 0.003 + 0.0015 * Num_Channels + 0.0057 * I_ledA_pk / scaleA;

                    // Bits 0–7 hold the period and bits 8 to BIT_POSITION_15 hold the pulse count;
                    // Write_PulsePeriod_A writes the form's pulse value into that upper field.
                    value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
                    LedA_period = m_bvc.getBitValues(value, 0, 7);

                    value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
                    pulsecount_A = m_bvc.getBitValues(value, 8, BIT_POSITION_15);
                    int afeTestA = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");

                    // When AFE_TEST_A holds 0xAE6D, offset and width come from AFE_FGL_A, and a
                    // TIMING_OPTIONS field (bits 8 to BIT_POSITION_11) equal to BIT_POSITION_15
                    // forces the width to 0. Otherwise both come from PULSE_OFFSET_A, the register
                    // write_pulsewidth_offset_A fills.
                    if (afeTestA == 0xAE6D)
                    {
                        value = m_rc.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
                        int afe_reg = m_bvc.getBitValues(value, 8, BIT_POSITION_11);

                        if (afe_reg == BIT_POSITION_15)
                        {
                            Ledwidth_A = 0;
                            value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_A");
                            LedA_offset = m_bvc.getBitValues(value, 0, 7);
                        }

                        else
                        {
                            value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_A");
                            LedA_offset = m_bvc.getBitValues(value, 0, 7);
                            value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_A");
                            Ledwidth_A = m_bvc.getBitValues(value, 8, BIT_POSITION_12);
                        }
                    }

                    else
                    {
                        value = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
                        LedA_offset = m_bvc.getBitValues(value, 0, 7);

                        value = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
                        Ledwidth_A = m_bvc.getBitValues(value, 8, BIT_POSITION_12);
                    }

                    // Slot time in seconds from microsecond counts: offset 25, period 19 and 1
                    // pulse give (25 + 19 × 1) / 10^6 = 4.4E-05 s.
                    TslotA = (double)(LedA_offset + (LedA_period * pulsecount_A)) / (Math.Pow(10, 6));

                    // With the external-current box checked, the form's current replaces the
                    // register-derived peak for the LED average and QprocX only; I_AfeA was
                    // already computed from the register value.
                    if (powerCalc.cbLEDA.Checked)
                    {
                        double LED_Current_A = Convert.ToDouble(powerCalc.nupExtCurrent.Value);
                        I_ledA_pk = LED_Current_A;
                    }

                    // Average LED current is pulse width in seconds × peak in mA × DataRate ×
                    // pulse count. Width 3, peak 0.105312, DataRate 1000 and 1 pulse give 3E-06 ×
                    // 105.312 × 1000 × 1 ≈ 0.316.
                    IledA_Avg = (((double)Ledwidth_A / Math.Pow(10, 6)) * ((I_ledA_pk * 1000) * DataRate * pulsecount_A));
                }

                // Slot B starts from slot A's scale selection, so when slot B mode is 0 its
                // selector is not read and scaleB follows slot A's index. The LED register fields
                // are shared between slots, so mode 0 also leaves them at the last values read.
                ledB_value = ledA_value;

                switch (slotB_mode)
                {
                    case 0:
                        VledB = 0;
                        LedB_Disable = true;
                        break;
                    case 1:
                        LedB_Disable = false;
                        VledB = 5;
                        ledB_value = cmb_scale_factor_B.SelectedIndex;
                        RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE");
                        RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE");
                        RegLedscale = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE");
                        break;
                    case 2:
                        LedB_Disable = false;
                        VledB = 3;
                        ledB_value = cmb_scale_factor_B.SelectedIndex;
                        RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE");
                        RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE");
                        RegLedscale = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE");
                        break;
                    case 3:
                        LedB_Disable = false;
                        VledB = 3;
                        ledB_value = cmb_scale_factor_B.SelectedIndex;
                        RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE");
                        RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE");
                        RegLedscale = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE");
                        break;
                }

                // Same index-to-scale rule as slot A, applied to ledB_value.
                if (ledB_value == 0)
                {
                    if (family == 108)
                        scaleB = 0.1;
                    else
                        scaleB = 0.4;
                }
                else if (ledB_value == 1)
                {
                    scaleB = 1;
                }

                // As for slot A, the form's voltage overrides the switch value, and the peak is
                // recomputed from whichever LED fields are now held.
                VledB = (double)powerCalc.nupV_LedB_Avg.Value;
                LEDCOARSE = 50.3 + 19.8 * RegLedcoarse;
                LEDFINE = 0.74 + 0.022 * RegLedfine;
               
                if (family == 108)
                    LEDSCALE = 0.1 + (0.9 * RegLedscale);
                else
                    LEDSCALE = 0.4 + (0.6 * RegLedscale);

                I_ledB_pk = (LEDCOARSE * LEDFINE * LEDSCALE) / 1000;
                Console.WriteLine("I_LedB_pk = " + I_ledB_pk);

                // Same zeroing as slot A when slot B is disabled.
                if (SlotB_Disable)
                {
                    I_AfeB = 0;
                    TslotB = 0;
                    I_ledB_pk = 0;
                    IledB_Avg = 0;
                }
                else
                {

                    if (family == 108)
                        I_AfeB = 0.003 + 0.0015 * Num_Channels + 0.0046 * I_ledB_pk / scaleB;
                    else
                        I_AfeB = 0.003 + 0.0015 * Num_Channels + 0.0057 * I_ledB_pk / scaleB;

                    value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
                    LedB_period = m_bvc.getBitValues(value, 0, 7);

                    value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
                    pulsecount_B = m_bvc.getBitValues(value, 8, BIT_POSITION_15);
                    int afeTestB = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");

                    if (afeTestB == 0xAE6D)
                    {
                        value = m_rc.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
                        // Slot B takes its TIMING_OPTIONS field from BIT_POSITION_12 to
                        // BIT_POSITION_15, where slot A used bits 8 to BIT_POSITION_11, before the
                        // same comparison.
                        int afe_reg = m_bvc.getBitValues(value, BIT_POSITION_12, BIT_POSITION_15);

                        if (afe_reg == BIT_POSITION_15)
                        {
                            Ledwidth_B = 0;
                            value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_B");
                            LedB_offset = m_bvc.getBitValues(value, 0, 7);
                        }

                        else
                        {

                            value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_B");
                            LedB_offset = m_bvc.getBitValues(value, 0, 7);
                            value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_B");
                            Ledwidth_B = m_bvc.getBitValues(value, 8, BIT_POSITION_12);
                        }

                    }

                    else
                    {
                        value = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
                        LedB_offset = m_bvc.getBitValues(value, 0, 7);

                        value = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
                        Ledwidth_B = m_bvc.getBitValues(value, 8, BIT_POSITION_12);
                    }

                    // Same microsecond-to-second conversion as TslotA.
                    TslotB = (double)(LedB_offset + (LedB_period * pulsecount_B)) / (Math.Pow(10, 6));


                    // Both slots' overrides read the same nupExtCurrent control, so with both
                    // boxes checked both LEDs get the same peak.
                    if (powerCalc.cbLEDB.Checked)
                    {
                        double LED_Current_B = Convert.ToDouble(powerCalc.nupExtCurrent.Value);
                        I_ledB_pk = LED_Current_B;
                    }

                    // In the AFE_FGL_B case the pulse count is halved with integer division before
                    // use. A count of 5 counts as 2, and a count of 1 becomes 0 and gives no LED
                    // current.
                    if (afeTestB != 0xAE6D)
                    {
                        IledB_Avg = (((double)Ledwidth_B / Math.Pow(10, 6)) * ((I_ledB_pk * 1000) * DataRate * pulsecount_B));
                    }
                    else
                    {
                        IledB_Avg = (((double)Ledwidth_B / Math.Pow(10, 6)) * ((I_ledB_pk * 1000) * DataRate * (pulsecount_B / 2)));
                    }

                }

                //-------------Calculate QprocX--------------------------------------------

                if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB == "ADPDDrv_SLOT_OFF")
                {
                    // QprocX depends on which slot mode strings differ from the off string. For
                    // family 108 it is a constant. Otherwise it is a constant when the relevant
                    // LED is disabled, or a value that rises with that LED's peak current over its
                    // scale. With both modes off, no branch runs and QprocX keeps its previous
                    // value.
                    if (family == 108)
                    {
                        QprocX = 3.396E-07;
                    }
                    else
                    {
                        if (LedA_Disable)
                            QprocX = 5.442E-07;
                        else
                            QprocX = 1.350E-07 + 1.860E-04 * (2.690E-03 + 6.2E-03 / scaleA * I_ledA_pk);
                    }
                }

                else if (uarttransferclass.current_modeA == "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                {
                    // Only slot B active: same form as slot A alone, with the 1.340E-04 factor and
                    // slot B's scale and peak.
                    if (family == 108)
                    {
                        QprocX = 3.396E-07;
                    }
                    else
                    {
                        if (LedB_Disable)
                            QprocX = 5.442E-07;
                        else
                            QprocX = 1.350E-07 + 1.340E-04 * (2.690E-03 + 6.2E-03 / scaleB * I_ledB_pk);
                    }
                }

                else if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF"
                    && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                {
                    // Both slots active: only slot A's LED state and current enter the formula,
                    // with the 2.060E-04 factor.
                    if (family == 108)
                    {
                        QprocX = 3.396E-07;
                    }
                    else
                    {
                        if (LedA_Disable)
                            QprocX = 5.442E-07;
                        else
                            QprocX = 1.350E-07 + 2.060E-04 * (2.690E-03 + 6.2E-03 / scaleA * I_ledA_pk);
                    }
                }

                // LED averages are zeroed for LED mode 0 only here, after they were computed. A
                // slot that is enabled but has no LED selected therefore reports 0 LED current and
                // adds nothing to the LED terms of Total_power.
                if (LedA_Disable)
                    IledA_Avg = 0;

                if (LedB_Disable)
                    IledB_Avg = 0;

                // Average chip supply current is the per-sample charge (AFE current × slot time
                // for each slot, plus QprocX) times DataRate, plus Iddq scaled by 10^-6.
                // Total_power then adds Ivdd_Avg × 10^3 × Vdd to each LED average times its
                // voltage.
                Ivdd_Avg = DataRate * (I_AfeA * TslotA + I_AfeB * TslotB + QprocX) + Iddq / Math.Pow(10, 6);

                //  ** Calc total power [W] **
                Total_power = Ivdd_Avg * Math.Pow(10, 3) * Vdd + IledA_Avg * VledA + IledB_Avg * VledB;   

                Console.WriteLine("Total_power = " + Total_power);

                // Form labels use fixed three-decimal text in the invariant culture, while the
                // report uses three-digit scientific notation; the Ivdd_Avg label shows the value
                // multiplied by 10^3.
                powerCalc.lbl_adpdpower.Text = Total_power.ToString("F3", CultureInfo.InvariantCulture);
                powerCalc.lbl_i_vdd_avg.Text = (Ivdd_Avg * Math.Pow(10, 3)).ToString("F3", CultureInfo.InvariantCulture);
                m_powerinfo.AppendLine("Total Power (W) = " + Total_power.ToString("E3", CultureInfo.InvariantCulture));               
                m_powerinfo.AppendLine("\nI ASIC Vdd (A)   = " + Ivdd_Avg.ToString("E3", CultureInfo.InvariantCulture));

                // Both branches write the same label, voltage and report text, so a disabled slot
                // or LED shows the zeros assigned earlier. Writing VledA back into nupV_LedA_Avg
                // echoes the value read from that control above.
                if (SlotA_Disable == false && LedA_Disable == false)
                {
                    powerCalc.lbl_I_LedA_Avg.Text = IledA_Avg.ToString("F3", CultureInfo.InvariantCulture);                    
                    powerCalc.nupV_LedA_Avg.Text = VledA.ToString("F1", CultureInfo.InvariantCulture);
                    m_powerinfo.AppendLine("\nI_LedA (A) = " + IledA_Avg.ToString("E3", CultureInfo.InvariantCulture));
                }
                else
                {
                    powerCalc.lbl_I_LedA_Avg.Text = IledA_Avg.ToString("F3", CultureInfo.InvariantCulture);                    
                    powerCalc.nupV_LedA_Avg.Text = VledA.ToString("F1", CultureInfo.InvariantCulture);
                    m_powerinfo.AppendLine("\nI_LedA (A) = " + IledA_Avg.ToString("E3", CultureInfo.InvariantCulture));
                }

                if (SlotB_Disable == false && LedB_Disable == false)
                {
                    powerCalc.lbl_iLedB_Avg.Text = IledB_Avg.ToString("F3", CultureInfo.InvariantCulture);                    
                    powerCalc.nupV_LedB_Avg.Text = VledB.ToString("F1", CultureInfo.InvariantCulture);
                    m_powerinfo.AppendLine("\nI_LedB (A) = " + IledB_Avg.ToString("E3", CultureInfo.InvariantCulture));
                }
                else
                {
                    powerCalc.lbl_iLedB_Avg.Text = IledB_Avg.ToString("F3", CultureInfo.InvariantCulture);                    
                    powerCalc.nupV_LedB_Avg.Text = VledB.ToString("F1", CultureInfo.InvariantCulture);
                    m_powerinfo.AppendLine("\nI_LedB (A) = " + IledB_Avg.ToString("E3", CultureInfo.InvariantCulture));
                }
                // QprocX is reported even when no branch set it in this call.
                m_powerinfo.AppendLine("\nQprocX (C)     = " + QprocX.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");

                // Here and in the slot lines below, disabled slots print with default ToString,
                // which uses the current culture, while active slots use the invariant E3 format.
                if (SlotA_Disable == false)
                {
                    m_powerinfo.AppendLine("I_ledA_pk (mA)    = " + I_ledA_pk.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
                }
                else
                {
                    m_powerinfo.AppendLine("I_ledA_pk (A)    = " + I_ledA_pk + "\r\n");
                }

                if (SlotB_Disable == false)
                {
                    m_powerinfo.AppendLine("I_ledB_pk (A)    = " + I_ledB_pk.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
                }
                else
                {
                    m_powerinfo.AppendLine("I_ledB_pk (A)    = " + I_ledB_pk + "\r\n");
                }


                if (SlotA_Disable == false)
                {
                    m_powerinfo.AppendLine("TSlotA (S)       = " + TslotA.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
                }
                else
                {
                    m_powerinfo.AppendLine("TSlotA (S)       = " + TslotA + "\r\n");
                }

                if (SlotB_Disable == false)
                {
                    m_powerinfo.AppendLine("TSlotB (S)       = " + TslotB.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
                }
                else
                {
                    m_powerinfo.AppendLine("TSlotB (S)       = " + TslotB + "\r\n");
                }


                if (SlotA_Disable == false)
                {
                    m_powerinfo.AppendLine("I_AfeA (A)       = " + I_AfeA.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
                }
                else
                {
                    m_powerinfo.AppendLine("I_AfeA (A)       = " + I_AfeA + "\r\n");
                }

                if (SlotB_Disable == false)
                {
                    m_powerinfo.AppendLine("I_AfeB (A)       = " + I_AfeB.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
                }
                else
                {
                    m_powerinfo.AppendLine("I_AfeB (A)       = " + I_AfeB + "\r\n");
                }

            }
            catch (Exception e)
            {
                // Any exception in the calculation ends here; the message goes only to the
                // console, and the caller sees a normal return.
                Console.WriteLine(e.Message);
                return;
            }
        }

        /// <summary>
        /// Turns the form's sampling frequency into the SAMPLING_FREQ value ceil(8000 / f), writes
        /// it, then sets the control to the frequency that value actually gives. For example, 300
        /// gives ceil(26.67) = 27, and the control becomes 8000 / 27 = 296 by integer division; 100
        /// gives 80 and stays 100. Calculate_power then gets a DataRate of 32000 / (80 × 4) = 100,
        /// matching that frequency.
        /// </summary>
        private void Write_Sampling_Frequency()
        {
            float maxvalue;
            try
            {
                Samp_Frequency = (int)num_sampfrequency.Value;
                maxvalue = 8000f / Samp_Frequency;
                // Rounding up keeps the resulting frequency at or below the requested one.
                maxvalue = (int)Math.Ceiling(maxvalue);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception  = " + e);
                // On an exception, the register value falls back to 0 before the write.
                maxvalue = 0;
            }
            m_rc.I2CSetRegisterValue("SAMPLING_FREQ", (int)maxvalue);
            num_sampfrequency.Value = (decimal)(8000 / (int)maxvalue);
            // Samp_Frequency is re-read so it holds the achievable frequency rather than the
            // requested one.
            Samp_Frequency = (int)num_sampfrequency.Value;                     
        }

        /// <summary>
        /// Does nothing while the decimation box is empty. Otherwise CalcODR is the sampling
        /// frequency over the decimation factor, and the driver gets half of that in integer
        /// arithmetic: 100 with factor 4 gives CalcODR 25.00 and SAMP_FREQUENCY 100 / 8 = 12.
        /// Non-numeric text makes Convert.ToInt32 throw FormatException, and a factor of 0 throws
        /// DivideByZeroException; neither is caught here.
        /// </summary>
        public void UpdateSamplingFrequency()
        {
            if (this.cmb_decrate.Text != "")
            {
                int sampfreq = (int)num_sampfrequency.Value;
                int decmfactor = Convert.ToInt32(cmb_decrate.Text);
                m_driverclass.SAMP_FREQUENCY = sampfreq / (decmfactor * 2);
                CalcODR = ((double)sampfreq / (decmfactor));

                datarate = CalcODR;
                lblCalcODR.Text = CalcODR.ToString("F2");
            }
        }

        /// <summary>
        /// Writes the decimation selector's index, not its displayed factor, into bits 4–6 and into
        /// bits 8 to BIT_POSITION_10 of INT_AVG_MODE. The register is read, both fields are
        /// replaced, and the result is written back only if it is below MAX_VAL; dec_rate is
        /// updated whether or not the write happens.
        /// </summary>
        private void Write_DecRate()
        {
            int DecRate = Convert.ToInt32(cmb_decrate.SelectedIndex);
            value = (ushort)m_rc.I2CGetRegisterValue("INT_AVG_MODE");            
            value = (ushort)m_bvc.setBitValues(value, DecRate, 4, 6);
            value = (ushort)m_bvc.setBitValues(value, DecRate, 8, BIT_POSITION_10);
            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("INT_AVG_MODE", value);
            }
            dec_rate = DecRate;
        }

        /// <summary>
        /// Stores the form's pulse value in bits 8 to BIT_POSITION_15 of PULSE_PERIOD_A, the field
        /// Calculate_power reads as the slot A pulse count, and keeps the period bits 0–7 as read.
        /// The (ushort) casts hold the read and merged values to 16 bits before the MAX_VAL check,
        /// and Pulse_PeriodA is set even if the write is skipped.
        /// </summary>
        private void Write_PulsePeriod_A()
        {

            int val = 0;
            val = (ushort)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A");            
            int pulseperiod_A = (int)num_pulseA.Value;
            Pulse_PeriodA = pulseperiod_A;
            val = (ushort)m_bvc.setBitValues(val, pulseperiod_A, 8, BIT_POSITION_15);
            if (val < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_A", val);
            }
        }
        /// <summary>
        /// Slot B counterpart of Write_PulsePeriod_A, with the same field layout on PULSE_PERIOD_B.
        /// </summary>
        private void Write_PulsePeriod_B()
        {

            int val = 0;
            val = (ushort)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");            
            int pulseperiod_B = (int)num_pulseB.Value;
            Pulse_PeriodB = pulseperiod_B;
            val = (ushort)m_bvc.setBitValues(val, pulseperiod_B, 8, BIT_POSITION_15);

            if (val < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_B", val);
            }
        }        

        /// <summary>
        /// Packs the offset into bits 0–7 and the width into bits 8 to BIT_POSITION_12 of
        /// PULSE_OFFSET_A. These are the fields Calculate_power reads for slot A timing when
        /// AFE_TEST_A does not hold 0xAE6D. The shared value field is overwritten here, as in
        /// Calculate_power, so it carries nothing between calls.
        /// </summary>
        public void write_pulsewidth_offset_A()
        {            
            value = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");
            Pulse_OffsetA = (int)num_pulseOffsetA.Value;
            Pulse_WidthA = (int)num_pulsewidthA.Value;
      

            value = (ushort)m_bvc.setBitValues(value, Pulse_OffsetA, 0, 7);
            value = (ushort)m_bvc.setBitValues(value, Pulse_WidthA, 8, BIT_POSITION_12);

            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_OFFSET_A", value);
            }
        }

        /// <summary>
        /// Slot B counterpart, writing PULSE_OFFSET_B; Pulse_OffsetB and Pulse_WidthB stay set even
        /// when the MAX_VAL check skips the write.
        /// </summary>
        public void write_pulsewidth_offset_B()
        {            
            value = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");
            Pulse_OffsetB = (int)num_pulseOffsetB.Value;
            Pulse_WidthB = (int)num_pulsewidthB.Value;
         

            value = (ushort)m_bvc.setBitValues(value, Pulse_OffsetB, 0, 7);
            value = (ushort)m_bvc.setBitValues(value, Pulse_WidthB, 8, BIT_POSITION_12);

            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_OFFSET_B", value);
            }
        }

        /// <summary>
        /// Converts the fine offset control to steps of 31.25 by dividing and truncating, so 100
        /// becomes 3.2 and then 3. The step count goes to bits 0 to BIT_POSITION_10 and the width
        /// to BIT_POSITION_11 to BIT_POSITION_15 of AFE_CTRL_A.
        /// </summary>
        public void write_AFEcontrols_A()
        {
            value = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_A");
            AFE_FineOffsetA = (decimal)(int)(num_AFEfineOffsetA.Value / 31.25M);
            AFE_WidthA = (int)num_AFEwidthA.Value;
       
            value = (ushort)m_bvc.setBitValues(value, (int)AFE_FineOffsetA, 0, BIT_POSITION_10);
            value = (ushort)m_bvc.setBitValues(value, AFE_WidthA, BIT_POSITION_11, BIT_POSITION_15);

            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_CTRL_A", value);
            }
        }

        /// <summary>
        /// Same layout for AFE_CTRL_B, but AFE_FineOffsetB keeps the fractional quotient (3.2 for
        /// 100); truncation happens only at the cast in the bit write.
        /// </summary>
        public void write_AFEcontrols_B()
        {
            value = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_B");
            AFE_FineOffsetB = num_AFEfineOffsetB.Value / 31.25M;
            AFE_WidthB = (int)num_AFEwidthB.Value;
       
            value = (ushort)m_bvc.setBitValues(value, (int)AFE_FineOffsetB, 0, BIT_POSITION_10);
            value = (ushort)m_bvc.setBitValues(value, AFE_WidthB, BIT_POSITION_11, BIT_POSITION_15);

            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_CTRL_B", value);
            }
        }

        /// <summary>
        /// Selector indexes 0–3 are written unchanged into bits 0–1 of AFE_TRIM_A. With any other
        /// index, including -1 when nothing is selected, no branch runs and the value read is
        /// written back as is, provided it is below MAX_VAL.
        /// </summary>
        private void TIAgainA()
        {
            int tiaSelectval = 0;
            tiaSelectval = (ushort)m_rc.I2CGetRegisterValue("AFE_TRIM_A");
            

            if (cmb_TIAgain_A.SelectedIndex == 0)
            {
                TIA_selectedGain_A = 0;
                tiaSelectval = (ushort)m_bvc.setBitValues(tiaSelectval, TIA_selectedGain_A, 0, 1);
            }

            else if (cmb_TIAgain_A.SelectedIndex == 1)
            {
                TIA_selectedGain_A = 1;
                tiaSelectval = (ushort)m_bvc.setBitValues(tiaSelectval, TIA_selectedGain_A, 0, 1);
            }

            else if (cmb_TIAgain_A.SelectedIndex == 2)
            {
                TIA_selectedGain_A = 2;
                tiaSelectval = (ushort)m_bvc.setBitValues(tiaSelectval, TIA_selectedGain_A, 0, 1);
            }
            else if (cmb_TIAgain_A.SelectedIndex == 3)
            {
                TIA_selectedGain_A = 3;
                tiaSelectval = (ushort)m_bvc.setBitValues(tiaSelectval, TIA_selectedGain_A, 0, 1);
            }

            if (tiaSelectval < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_TRIM_A", tiaSelectval);
            }
        }

        /// <summary>
        /// Slot B counterpart on AFE_TRIM_B, driven by cmb_TIAgain_B.
        /// </summary>
        private void TIAgainB()
        {
            int tiaSelectval = 0;
            tiaSelectval = (ushort)m_rc.I2CGetRegisterValue("AFE_TRIM_B");
            if (cmb_TIAgain_B.SelectedIndex == 0)
            {
                TIA_selectedGain_B = 0;
                tiaSelectval = (ushort)m_bvc.setBitValues(tiaSelectval, TIA_selectedGain_B, 0, 1);
            }

            else if (cmb_TIAgain_B.SelectedIndex == 1)
            {
                TIA_selectedGain_B = 1;
                tiaSelectval = (ushort)m_bvc.setBitValues(tiaSelectval, TIA_selectedGain_B, 0, 1);
            }

            else if (cmb_TIAgain_B.SelectedIndex == 2)
            {
                TIA_selectedGain_B = 2;
                tiaSelectval = (ushort)m_bvc.setBitValues(tiaSelectval, TIA_selectedGain_B, 0, 1);
            }
            else if (cmb_TIAgain_B.SelectedIndex == 3)
            {
                TIA_selectedGain_B = 3;
                tiaSelectval = (ushort)m_bvc.setBitValues(tiaSelectval, TIA_selectedGain_B, 0, 1);
            }

            if (tiaSelectval < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_TRIM_B", tiaSelectval);
            }
        }

        /// <summary>
        /// Writes the slot A LED selection into one of the two places Calculate_power reads it
        /// from. It uses the BIT_POSITION_14 to BIT_POSITION_15 field of AFE_FGL_A when the
        /// operating mode text contains "Float", and bits 0–1 of PD_SELECT otherwise.
        /// Calculate_power picks between the same two registers by the AFE_TEST_A value, not by
        /// this text.
        /// </summary>
        private void LEDselectA()
        {
            int Led_Selval = 0;
            // operating_modeA must be non-null here, since Contains on a null string throws
            // NullReferenceException.
            if (operating_modeA.Contains("Float"))
            {
                Led_Selval = (ushort)m_rc.I2CGetRegisterValue("AFE_FGL_A");                
                if (cmb_LedSelect_A.SelectedIndex == 1)
                {
                    Led_selectA = 1;
                    Led_Selval = (ushort)m_bvc.setBitValues(Led_Selval, Led_selectA, BIT_POSITION_14, BIT_POSITION_15);
                }

                else if (cmb_LedSelect_A.SelectedIndex == 2)
                {
                    Led_selectA = 2;
                    Led_Selval = (ushort)m_bvc.setBitValues(Led_Selval, Led_selectA, BIT_POSITION_14, BIT_POSITION_15);
                }

                else if (cmb_LedSelect_A.SelectedIndex == 3)
                {
                    Led_selectA = 3;
                    Led_Selval = (ushort)m_bvc.setBitValues(Led_Selval, Led_selectA, BIT_POSITION_14, BIT_POSITION_15);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 0)
                {
                    Led_selectA = 0;
                    Led_Selval = (ushort)m_bvc.setBitValues(Led_Selval, Led_selectA, BIT_POSITION_14, BIT_POSITION_15);
                }

                // An unmatched selector index rewrites the register unchanged.
                if (Led_Selval < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("AFE_FGL_A", Led_Selval);
                }
            }
            else
            {
                Led_Selval = (ushort)m_rc.I2CGetRegisterValue("PD_SELECT");
                if (cmb_LedSelect_A.SelectedIndex == 1)
                {
                    Led_selectA = 1;
                    Led_Selval = (ushort)m_bvc.setBitValues(Led_Selval, Led_selectA, 0, 1);
                }

                else if (cmb_LedSelect_A.SelectedIndex == 2)
                {
                    Led_selectA = 2;
                    Led_Selval = (ushort)m_bvc.setBitValues(Led_Selval, Led_selectA, 0, 1);
                }

                else if (cmb_LedSelect_A.SelectedIndex == 3)
                {
                    Led_selectA = 3;
                    Led_Selval = (ushort)m_bvc.setBitValues(Led_Selval, Led_selectA, 0, 1);
                }
                else if (cmb_LedSelect_A.SelectedIndex == 0)
                {
                    Led_selectA = 0;
                    Led_Selval = (ushort)m_bvc.setBitValues(Led_Selval, Led_selectA, 0, 1);
                }
                // Same MAX_VAL guard as the AFE_FGL_A path; Led_selectA keeps the selection even
                // if the write is skipped.
                if (Led_Selval < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PD_SELECT", Led_Selval);
                }
            }

        }
    }
}
