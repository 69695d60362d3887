/*
 * Estimates the sensor front end's average supply current and total power from live register
 * values and user inputs, then shows the results in the PowerCalculation window and in a tooltip.
 * Calculate_power reads the sample rate, the LED chosen for each slot, the LED drive fields, the
 * slot enables and the pulse timing through m_rc. From these it derives peak and average LED
 * currents and front-end currents for slots A and B, adds a processing charge picked from the UART
 * slot modes, and sums everything. Results go into form fields that persist between calls, so
 * family, scaleA/B, QprocX and the LED register values keep earlier values wherever a branch does
 * not set them. Slot A is worked out before slot B, because B reuses ledScaleSelect and the LED
 * register values that A's pass left behind.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Forms;
using Accord.Math;
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Drawing;
using MetroFramework.Forms;

using Analog.CsvClass;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Plot;
using Analog.Plot.GenericClasses;
using Analog.Plot.SpecificClasses;
using Analog.Register;
using Analog.RichTextBoxAppender;
using Analog.Settings;
using Analog.SqlInteractions;
using Analog.Views;
using Analog.CfgSupport;

namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {
        public void Calculate_power()
        {
            // m_powerinfo gathers the tooltip text, so clearing it first makes each call replace
            // the previous summary instead of adding to it.
            m_powerinfo.Clear();
            // Dark current is given in microamps and turned into amps (0.25 / 1000000 = 2.5e-7 A)
            // when it is added to the supply current.
            double DarkCurrent = 0.25;
            int ledScaleSelect = 0;
            int FGL4_A;

            powerCalc = PowerCalculation.Instance;

            try
            {
                int frequency = m_rc.m_regBindingList.GetValueInt32("SAMPLING_FREQ");
                // Integer division, so the rate is truncated: a SAMPLING_FREQ of 50 gives 32000 /
                // 200 = 160, and 60 gives 32000 / 240 = 133. A register value of 0 throws
                // DivideByZeroException, which the catch below handles.
                DataRate = 32000 / (frequency * 4);

            }
            catch (Exception)
            {
                // A zero rate cancels every rate-scaled term below, so the supply current falls
                // back to the dark current alone and the LED averages become zero.
                DataRate = 0;
            }


            Console.WriteLine("DR = " + DataRate);
              

            int modeselect_channelA = 0, modeselect_channelB = 0;

            // The value 0xAE65 in these test registers selects an alternate layout: the LED choice
            // and the pulse timing are then read from AFE_FGL_A/B instead of PD_SELECT and
            // PULSE_OFFSET_A/B.
            int TestA = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");
            int TestB = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");

            // In the usual layout, bits 0–1 of PD_SELECT choose slot A's LED and are read over
            // I2C, not from the binding list.
            if (TestA != 0xAE65)
            {
                value = m_rc.I2CGetRegisterValue("PD_SELECT");
                modeselect_channelA = m_bvc.getBitValues(value, 0, 1);
            }
            else if (TestA == 0xAE65)
            {
                value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_A");
                modeselect_channelA = m_bvc.getBitValues(value, 14, 15);

            }

            // Slot B uses bits 2–3 of the same PD_SELECT register, or bits 14–15 of AFE_FGL_B in
            // the alternate layout.
            if (TestB != 0xAE65)
            {
                value = m_rc.I2CGetRegisterValue("PD_SELECT");
                modeselect_channelB = m_bvc.getBitValues(value, 2, 3);
            }
            else if (TestB == 0xAE65)
            {
                value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_B");
                modeselect_channelB = m_bvc.getBitValues(value, 14, 15);
            }

            ASIC_ID = m_driverclass.chipid;

            // The chip id chooses a family code, and the code 0x6C changes the scale constants,
            // the AFE current slope and QprocX further down.
            switch (ASIC_ID)
            {
                case 0x0916:
                case 0x0A16:
                    family = 0x6C;
                    break;

                case 0x0816:
                    family = 0x69;
                    break;

                case 0x0616:
                    family = 0x67;
                    break;

                // An unlisted chip id leaves family as it was, so the constants still follow
                // whatever family an earlier call set.
                default:
                    break;
            }

            // Values 1 to 3 choose which LED's coarse, fine and scale fields supply the peak
            // current, and which scale-factor combo box sets scaleA.
            switch (modeselect_channelA)
            {
                // This case does not read any LED fields, so RegLedcoarse, RegLedfine and
                // RegLedscale keep their previous values; LedA_Disable later sets the average LED
                // current to zero.
                case 0x00: // No Pulsing
                    VledA = 0;
                    LedA_Disable = true;
                    break;

                // The 5 V and 3 V values set here are replaced further down by the voltage typed
                // into the power window.
                case 0x01: // LED1
                    
               
                        LedA_Disable = false;
                        VledA = 5;        
                        ledScaleSelect = cmb_ledscalefactor1.SelectedIndex;
                   

                    RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE");
                    RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE");
                    RegLedscale = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE");
                    break;

                case 0x02: // LED2
                     
                        LedA_Disable = false;
                        VledA = 3;
                        ledScaleSelect = cmb_ledscalefactor2.SelectedIndex;
                  

                    RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE");
                    RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE");
                    RegLedscale = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE");
                    break;

                case 0x03: // LED3
                   
                        LedA_Disable = false;
                        VledA = 3;
                        ledScaleSelect = cmb_ledscalefactor3.SelectedIndex;
                     

                    RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE");
                    RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE");
                    RegLedscale = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE");
                    break;
            }


            // Combo index 0 gives the low scale (0.1 on family 0x6C, otherwise 0.4) and index 1
            // gives full scale. Any other index, such as -1 with nothing selected, leaves scaleA
            // unchanged.
            if (ledScaleSelect == 0x00)
            {
                if (family == 0x6C)
                {
                    scaleA = 0.1;
                }
                else
                {
                    scaleA = 0.4;
                }

            }
            else if (ledScaleSelect == 0x01)
            {
                scaleA = 1.00;
            }

            // AFE PATH A/B


            value = m_rc.I2CGetRegisterValue("OP_MODE_CFG");

            // In OP_MODE_CFG, bits 0–1 enable slot A and bit 5 enables slot B; a zero value marks
            // that slot as off.
            int Apath_select = m_bvc.getBitValues(value, 0, 1);
            int Bpath_select = m_bvc.getBitValues(value, 5, 5);

           

            if (Apath_select == 0x00)
            {
                SlotA_Disable = true;
               
            }
            else
            {
                SlotA_Disable = false;


            }

            if (Bpath_select == 0x00)
            {
                SlotB_Disable = true;

            }
            else
            {
                SlotB_Disable = false;

            }

            // The LED supply voltage always comes from the power window's numeric box, whatever
            // the switch above set; it is written back to the same box near the end.
            VledA = Convert.ToDouble(powerCalc.nupV_LedA_Avg.Value);


            // Peak current in mA is coarse × fine × scale. For example, coarse 3, fine 12 and
            // scale bit 1 give (50.3 + 59.4) × (0.74 + 0.264) × 1.0 = 110.1388 mA, which is
            // 0.1101388 A after the division by 1000.
            LEDCOARSE = 50.3 + 19.8 * RegLedcoarse;
            LEDFINE = 0.74 + 0.022 * RegLedfine;

            // When the scale field is 0, the multiplier is the family's low scale, 0.1 or 0.4;
            // when it is 1, the multiplier is 1.0 in both families.
            if (family == 0x6C)
            {

                LEDSCALE = 0.1 + 0.9 * RegLedscale;
            }
            else
            {
                LEDSCALE = 0.4 + 0.6 * RegLedscale;

            }

            // pk current = I (mA), so divide by 1000 to get I (A)


            I_ledA_pk = ((LEDCOARSE * LEDFINE) * LEDSCALE) / 1000;

            Console.WriteLine("I_LedA_pk = " + I_ledA_pk);

            // A disabled slot adds no AFE current, no slot time and no LED current, and its peak
            // is shown as 0.
            if (SlotA_Disable == true)
            {
                I_AfeA = 0;
                TslotA = 0;
                I_ledA_pk = 0;
                IledA_Avg = 0;
            }
            else
            {
                // Front-end current in A is a base value, plus a per-channel share, plus a term
                // proportional to the unscaled LED current. With Num_Channels = 4, a 0.1101388 A
                // peak and scaleA = 1.0 on family 0x6C: 0.003 + 0.006 + 0.000507 ≈ 0.009507 A.
                if (family == 0x6C)
                {
                    I_AfeA = 0.003 + 0.0015 * Num_Channels + 0.0046 * I_ledA_pk / scaleA;
                }
                else
                {
                    I_AfeA = 0.003 + 0.0015 * Num_Channels + 0.0057 * I_ledA_pk / scaleA;
                }

                // PULSE_PERIOD_A holds the pulse period in bits 0–7 and the pulse count in bits
                // 8–15.
                value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
                LedA_period = m_bvc.getBitValues(value, 0, 7);

                value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
                pulsecount_A = m_bvc.getBitValues(value, 8, 15);


                FGL4_A = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");

                // FGL4_A repeats the AFE_TEST_A check made earlier, this time to decide where the
                // offset and width fields are read from.
                if (FGL4_A == 0xAE65)

                {
                    value = m_rc.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
                    int UseLedoffset = m_bvc.getBitValues(value, 8, 11);

                    // When TIMING_OPTIONS bits 8–11 are all set, the width is set to 0, which
                    // makes slot A's average LED current zero while its slot time still counts.
                    if (UseLedoffset == 0x0F)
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
                        Ledwidth_A = m_bvc.getBitValues(value, 8, 12);
                    }

                }
                else
                {
                    // In the usual layout, PULSE_OFFSET_A holds the offset in bits 0–7 and the
                    // width in bits 8–12.
                    value = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
                    LedA_offset = m_bvc.getBitValues(value, 0, 7);

                    value = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
                    Ledwidth_A = m_bvc.getBitValues(value, 8, 12);
                }



                // Timing fields are in microseconds. For example, offset 32, period 19 and count 1
                // give 51 / 1000000 = 5.1e-5 s. The sum is computed as an integer before the
                // conversion.
                TslotA = Convert.ToDouble(LedA_offset + (LedA_period * pulsecount_A)) / 1000000;

                // The external current replaces the peak only after I_AfeA has been computed, so
                // I_AfeA keeps the register-derived peak. The average LED current, QprocX and the
                // report all use the external value.
                if (powerCalc.cbLEDA.Checked == true)
                {
                    double ExtCurrentvalueA = Convert.ToDouble(powerCalc.nupExtCurrent.Value);
                    I_ledA_pk = ExtCurrentvalueA;
                }

                // The result is in mA: width in seconds × peak in mA × samples per second ×
                // pulses. For example, 3e-6 × 110.1388 × 100 × 1 ≈ 0.03304 mA.
                IledA_Avg = (Ledwidth_A / 1000000.0 * (I_ledA_pk * 1000) * DataRate * pulsecount_A);
            }


            // This switch matches channel A's. Case 0 sets neither ledScaleSelect nor the LED
            // fields, so scaleB and I_ledB_pk then follow the values channel A's pass left behind.
            switch (modeselect_channelB)
            {
                case 0x00: // No Pulsing
                    VledB = 0;
                    LedB_Disable = true;
                    break;

                case 0x01: // LED1
                    

                        LedB_Disable = false;
                        VledB = 5;
                        ledScaleSelect = cmb_ledscalefactor1.SelectedIndex;
                    

                    RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE");
                    RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE");
                    RegLedscale = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE");
                    break;

                case 0x02: // LED2

                   
                        LedB_Disable = false;
                        VledB = 3;
                        ledScaleSelect = cmb_ledscalefactor2.SelectedIndex;
                    

                    RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE");
                    RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE");
                    RegLedscale = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE");
                    break;

                case 0x03: // LED3
                   

                        LedB_Disable = false;
                        VledB = 3;
                        ledScaleSelect = cmb_ledscalefactor3.SelectedIndex;
                    

                    RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE");
                    RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE");
                    RegLedscale = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE");
                    break;
            }

            if (ledScaleSelect == 0x00)
            {
                if (family == 0x6C)
                {
                    scaleB = 0.1;
                }
                else
                {
                    scaleB = 0.4;
                }

            }
            else if (ledScaleSelect == 0x01)
            {
                scaleB = 1.00;
            }

            // As with slot A, the typed voltage replaces the 0, 5 or 3 chosen above.
            VledB = Convert.ToDouble(powerCalc.nupV_LedB_Avg.Value);


            LEDCOARSE = 50.3 + 19.8 * RegLedcoarse;
            LEDFINE = 0.74 + 0.022 * RegLedfine;

            if (family == 0x6C)
            {

                LEDSCALE = 0.1 + 0.9 * RegLedscale;
            }
            else
            {
                LEDSCALE = 0.4 + 0.6 * RegLedscale;

            }


            // pk current = I (mA), so divide by 1000 to get I (A)

            I_ledB_pk = ((LEDCOARSE * LEDFINE) * LEDSCALE) / 1000;

            Console.WriteLine("I_LedB_pk = " + I_ledB_pk);

            // A disabled slot B contributes nothing, exactly as for slot A.
            if (SlotB_Disable == true)
            {
                I_AfeB = 0;
                TslotB = 0;
                I_ledB_pk = 0;
                IledB_Avg = 0;
            }
            else
            {
                if (family == 0x6C)
                {
                    I_AfeB = 0.003 + 0.0015 * Num_Channels + 0.0046 * I_ledB_pk / scaleB;
                }
                else
                {
                    I_AfeB = 0.003 + 0.0015 * Num_Channels + 0.0057 * I_ledB_pk / scaleB;
                }

                value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
                LedB_period = m_bvc.getBitValues(value, 0, 7);

                value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
                pulsecount_B = m_bvc.getBitValues(value, 8, 15);

                // FGL4_A is reused here for AFE_TEST_B. It still holds that value when the
                // average-current formula below checks it.
                FGL4_A = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");

                if (FGL4_A == 0xAE65)

                {
                    value = m_rc.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
                    // For slot B, the width is set to 0 when the upper TIMING_OPTIONS nibble, bits
                    // 12–15, is all set.
                    int UseLedoffset = m_bvc.getBitValues(value, 12, 15);

                    if (UseLedoffset == 0x0F)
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
                        Ledwidth_B = m_bvc.getBitValues(value, 8, 12);
                    }

                }
                else
                {
                    value = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
                    LedB_offset = m_bvc.getBitValues(value, 0, 7);

                    value = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
                    Ledwidth_B = m_bvc.getBitValues(value, 8, 12);
                }


                TslotB = Convert.ToDouble(LedB_offset + (LedB_period * pulsecount_B)) / 1000000;


                if (powerCalc.cbLEDB.Checked == true)
                {
                    double ExtCurrentvalueB = Convert.ToDouble(powerCalc.nupExtCurrent.Value);
                    I_ledB_pk = ExtCurrentvalueB;
                }


                // In the alternate layout, the pulse count is halved before it scales slot B's
                // average LED current.
                if (FGL4_A == 0xAE65)
                {
                    IledB_Avg = (Ledwidth_B / 1000000.0 * (I_ledB_pk * 1000) * DataRate * (pulsecount_B / 2));
                }
                else
                {
                    IledB_Avg = (Ledwidth_B / 1000000.0 * (I_ledB_pk * 1000) * DataRate * pulsecount_B);
                }
            }

            // The mode strings choose the processing charge: slot A only uses coefficient 0.000186
            // with A's values, slot B only uses 0.000134 with B's values, and both slots use
            // 0.000206 with A's values. If both slots are off, QprocX keeps its previous value.
            if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB == "ADPDDrv_SLOT_OFF")
            {
                if (family == 0x6C)
                {
                    // On family 0x6C, QprocX is a constant and does not depend on the LED state.
                    QprocX = 3.396e-07;
                }
                else
                {
                    if (LedA_Disable == true) //dark mode
                    {
                        QprocX = 5.442e-07;
                    }
                    else
                    {
                        // For example, with scaleA = 1.0 and a peak of 0.1101388 A: 0.00269 +
                        // 0.000683 = 0.003373, × 0.000186 = 6.274e-7, + 1.35e-7 ≈ 7.627e-7 C.
                        QprocX = 1.35e-07 + 0.000186 * (0.00269 + 0.0062 / scaleA * I_ledA_pk);
                    }
                    
                }
            }
            else if (uarttransferclass.current_modeA == "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
            {
                if (family == 0x6C)
                {
                    QprocX = 3.396e-07;
                }
                else
                {
                    if (LedB_Disable == true)
                    {
                        QprocX = 5.442e-07;
                    }
                    else
                    {
                        QprocX = 1.35e-07 + 0.000134 * (0.00269 + 0.0062 / scaleB * I_ledB_pk);
                    }
                     
                }
            }
            else if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
            {
                if (family == 0x6C)
                {
                    QprocX = 3.396e-07;
                }
                else
                {
                    if (LedA_Disable == true)
                    {
                        QprocX = 5.442e-07;
                    }
                    else
                    {
                        QprocX = 1.35e-07 + 0.000206 * (0.00269 + 0.0062 / scaleA * I_ledA_pk);
                    }

                }
            }




            // A slot can be enabled while its LED does not pulse; this case removes the LED
            // current but keeps the AFE current and the slot time.
            if (LedA_Disable == true)
            {
                IledA_Avg = 0;
            }
            if (LedB_Disable == true)
            {
                IledB_Avg = 0;
            }


            // Charge per sample (A·s, or C) times samples per second gives amps, plus dark
            // current. For example, with DataRate 100, slot A at 0.009507 A for 5.1e-5 s, slot B
            // off and QprocX 7.627e-7: 100 × 1.2475e-6 + 2.5e-7 ≈ 1.2500e-4 A.
            Ivdd_Avg = DataRate * ((I_AfeA * TslotA) + (I_AfeB * TslotB) + QprocX) + (DarkCurrent / 1000000);
            // All three terms are in milliamps times volts: the supply current is scaled by 1000,
            // and the LED averages are already in mA.
            Total_power = (Ivdd_Avg * (Math.Pow(10, 3))) * Vdd + IledA_Avg * VledA + IledB_Avg * VledB;

            Console.WriteLine("Total_power = " + Total_power);

            // The window's labels use fixed three-decimal invariant formatting, and the tooltip
            // text uses E3 scientific notation.
            powerCalc.lbl_adpdpower.Text = Total_power.ToString("F3", CultureInfo.InvariantCulture);

            powerCalc.lbl_i_vdd_avg.Text = ((Ivdd_Avg) * (Math.Pow(10, 3))).ToString("F3", CultureInfo.InvariantCulture);
            m_powerinfo.AppendLine("Total Power (W) = " + Total_power.ToString("E3", CultureInfo.InvariantCulture));
            m_powerinfo.AppendLine("\nI ASIC Vdd (A)   = " + Ivdd_Avg.ToString("E3", CultureInfo.InvariantCulture));

            // Both arms write the same outputs, so the LED A label and voltage box are updated
            // whether or not the slot and LED are active.
            if (SlotA_Disable == false && LedA_Disable == false)
            {
                powerCalc.lbl_I_LedA_Avg.Text = IledA_Avg.ToString("F3", CultureInfo.InvariantCulture);
                // This writes back the voltage read earlier from the same box, rounded to one
                // decimal place.
                powerCalc.nupV_LedA_Avg.Text = VledA.ToString("F1", CultureInfo.InvariantCulture);
                m_powerinfo.AppendLine("\nI_LedA (A) = " + IledA_Avg.ToString("E3", CultureInfo.InvariantCulture));
            }
            else
            {
                powerCalc.lbl_I_LedA_Avg.Text = IledA_Avg.ToString("F3", CultureInfo.InvariantCulture);
                powerCalc.nupV_LedA_Avg.Text = VledA.ToString("F1", CultureInfo.InvariantCulture);
                m_powerinfo.AppendLine("\nI_LedA (A) = " + IledA_Avg.ToString("E3", CultureInfo.InvariantCulture));
            }


            // Slot B's labels and voltage box are updated in the same way in both arms.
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

            m_powerinfo.AppendLine("\nQprocX (C)     = " + QprocX.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");

            // Active slots are printed in invariant E3 form. Disabled slots print their zero with
            // the default ToString, which uses the current culture.
            if (SlotA_Disable == false)
            {
                m_powerinfo.AppendLine("I_ledA_pk (mA)    = " + (I_ledA_pk).ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("I_ledA_pk (A)    = " + (I_ledA_pk).ToString() + "\r\n");
            }

            if (SlotB_Disable == false)
            {
                m_powerinfo.AppendLine("I_ledB_pk (A)    = " + I_ledB_pk.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("I_ledB_pk (A)    = " + I_ledB_pk.ToString() + "\r\n");
            }

            if (SlotA_Disable == false)
            {
                m_powerinfo.AppendLine("TSlotA (S)       = " + TslotA.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("TSlotA (S)       = " + TslotA.ToString() + "\r\n");
            }

            if (SlotB_Disable == false)
            {
                m_powerinfo.AppendLine("TSlotB (S)       = " + TslotB.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("TSlotB (S)       = " + TslotB.ToString() + "\r\n");
            }

            if (SlotA_Disable == false)
            {
                m_powerinfo.AppendLine("I_AfeA (A)       = " + I_AfeA.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("I_AfeA (A)       = " + I_AfeA.ToString() + "\r\n");
            }

            if (SlotB_Disable == false)
            {
                m_powerinfo.AppendLine("I_AfeB (A)       = " + I_AfeB.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("I_AfeB (A)       = " + I_AfeB.ToString() + "\r\n");
            }

            // The finished summary becomes label1's tooltip on this form, while the numeric
            // results appear in the PowerCalculation window.
            toolTip1.SetToolTip(this.label1, m_powerinfo.ToString());
        }
     }
	
}
