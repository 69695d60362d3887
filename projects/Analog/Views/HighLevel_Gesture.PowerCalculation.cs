/*
 * Estimates the average power draw of the sensor chip from its register settings and from values
 * typed into the power-calculation window. Calculate_power reads the sample rate, the LED choice
 * for each of the two time slots A and B, the chip family, the slot enables, the LED drive-current
 * fields and the pulse timing. From these it derives, per slot, the front-end current, the active
 * slot time and the average LED current. It then adds a per-sample processing charge and a standby
 * term to get the supply current and total power. Results go to labels on the
 * PowerCalculation_Gesture singleton and to a tooltip text. Class fields such as family,
 * scaleA/scaleB, the RegLed* values and QprocX persist between calls, so a path that skips
 * assigning one reuses the previous value.
 */
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Properties;
using Analog.Register;
using MetroFramework.Forms;
using System;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Analog.GestureContracts;
using static Analog.CfgSupport.Globals;
using Analog.NetworkTransferClass;

namespace Analog.Views
{
    public partial class HighLevel_Gesture : MetroForm
    {
        /// <summary>
        /// Recomputes every figure from scratch on each call, reading the register map and the
        /// powerCalc window controls, and overwrites the result labels and the tooltip text.
        /// </summary>
        public void Calculate_power()
        {
            // Emptied first so the tooltip built at the end holds only this run's breakdown.
            m_powerinfo.Clear();

            int AFE_FGL_mux;

            // The singleton window supplies the LED voltages, the external-current checkboxes and
            // their value, and receives the computed labels.
            powerCalc = PowerCalculation_Gesture.Instance;

            //// Verify AFE Signal path

            int LEDScale = 0;

            //DataRate Calculate

            try
            {
                int reg = m_rc.m_regBindingList.GetValueInt32("SAMPLING_FREQ");
                // Integer division, e.g. SAMPLING_FREQ = 80 gives 32000 / 320 = 100.
                DataRate = 32000 / (reg * 4);
            }
            catch (Exception)
            {
                // Reached when SAMPLING_FREQ is 0 (division by zero) or the lookup throws; a zero
                // rate removes every rate-scaled term, leaving only the standby current in
                // Ivdd_Avg and zero LED averages.
                DataRate = 0;
            }

            Console.WriteLine("DR = " + DataRate);

            // Holds 0 to 3 after the reads below: 0 means no LED for the slot, and 1, 2 and 3
            // select the LED1, LED2 and LED3 drive registers in the switches further down.
            int PEG_InuseProbA = 0;
            int PEG_InuseProbB = 0;


            ////Check Channel Selection

            int AFE_Test_little_A = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");
            int AFE_Test_little_B = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");

            // The value 0xAEA5 in the AFE test register switches where the LED selection is read
            // from: the AFE_FGL register instead of PD_SELECT.
            if (AFE_Test_little_A != 0xAEA5)                        //AFE=0xAEA5 is for external Gain register
            {
                // PD_SELECT is read through I2C, while most other registers in this method come
                // from the cached binding list.
                value = m_rc.I2CGetRegisterValue("PD_SELECT", false);
                PEG_InuseProbA = (m_bvc.getBitValues(value, 0, 1));         //bit 0-1 of PD_select register is PD_A

            }
            else if (AFE_Test_little_A == 0xAEA5)                   // for 0xAEA5, bit0-1 is PD_A from AFE_FGL_A
            {
                value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_A");
                // In this mode the two-bit selection is taken from bits 14-15 of AFE_FGL_A.
                PEG_InuseProbA = (m_bvc.getBitValues(value, 14, 15));
            }
            if (AFE_Test_little_B != 0xAEA5)
            {
                value = m_rc.I2CGetRegisterValue("PD_SELECT", false);
                // Slot B shares PD_SELECT with slot A and uses its next two bits.
                PEG_InuseProbB = (m_bvc.getBitValues(value, 2, 3));         //bit 2-3 of PD_select register is PD_B
            }
            else if (AFE_Test_little_B == 0xAEA5)
            {
                value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_B");
                PEG_InuseProbB = (m_bvc.getBitValues(value, 14, 15));
            }


            //Find Family
            ASIC_ID = m_driverclass.chipid;

            // A chip ID not listed here leaves family at its earlier value. Any family other than
            // 108 takes the 0.4-based scale and the 0.0057 and QprocX branches below.
            switch (ASIC_ID)
            {
                case 0x0916:
                case 0x0A16:
                    family = 108;
                    break;
                case 0x0816:
                    family = 105;
                    break;
                case 0x0616:
                    family = 103;
                    break;
            }

            // LEDA Power Calculations

            //// When HS resistor is used, 5V is fixed.
            switch (PEG_InuseProbA)
            {
                // With no LED, the RegLed* fields are not re-read and keep their previous values,
                // but IledA_Avg is forced to zero near the end.
                case 0:
                    VledA = 0;
                    LedA_Disable = true;
                    break;

                case 1:
                    LedA_Disable = false;
                    // This voltage is replaced by the window's LED A voltage before it is ever
                    // used.
                    VledA = 5;
                    
                    // The combo box index picks the scale mode: 0 is the reduced scale and 1 is
                    // full scale. Other indexes, including -1 when nothing is selected, leave
                    // scaleA unchanged.
                    LEDScale = cmb_ledscalefactor1.SelectedIndex;
                    RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE", false);
                    RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE", false);
                    RegLedscale = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE", false);
                    break;

                case 2:
                    LedA_Disable = false;
                    VledA = 3;
                    
                    LEDScale = cmb_ledscalefactor2.SelectedIndex;
                    RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE", false);
                    RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE", false);
                    RegLedscale = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE", false);
                    break;

                case 3:
                    LedA_Disable = false;
                    VledA = 3;
                    
                    LEDScale = cmb_ledscalefactor3.SelectedIndex;
                    RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE", false);
                    RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE", false);
                    RegLedscale = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE", false);
                    break;

                default:
                    break;
            }

            // Example: index 0 on a family-108 chip gives scaleA = 0.1, on other families 0.4, and
            // index 1 gives 1.
            if (LEDScale == 0)
            {
                if (family == 108)
                {
                    scaleA = 0.1;
                }
                else
                {
                    scaleA = 0.4;
                }
            }
            else if (LEDScale == 1)
            {
                scaleA = 1;
            }

            //Refer calculations.xlsx for bounds.

            ////Is SLOTA Disabled or Enabled
            value = m_rc.I2CGetRegisterValue("OP_MODE_CFG", false);
            // Slot A is enabled by a two-bit field and slot B by bit 5 alone; any nonzero value
            // counts as enabled.
            int slotA = (m_bvc.getBitValues(value, 0, 1));
            int slotB = (m_bvc.getBitValues(value, 5, 5));

            if (slotA == 0)
            {
                SlotA_Disable = true;
            }
            else
            {
                SlotA_Disable = false;
            }


            if (slotB == 0)
            {
                SlotB_Disable = true;
            }
            else
            {
                SlotB_Disable = false;
            }


            // The voltage used in the power sum always comes from the window's numeric input,
            // overriding the 5 or 3 set in the switch.
            VledA = (double)powerCalc.nupV_LedA_Avg.Value;



            // Example: coarse 2 and fine 10 give 50.3 + 39.6 = 89.9 and 0.74 + 0.22 = 0.96.
            LEDCOARSE = 50.3 + 19.8 * RegLedcoarse;
            LEDFINE = 0.74 + 0.022 * RegLedfine;

            if (family == 108)
            {
                // The scale field maps 0 to 0.1 and 1 to 1.0 on family 108, and 0 to 0.4 and 1 to
                // 1.0 on other families.
                LEDSCALE = 0.1 + 0.9 * RegLedscale;
            }
            else
            {
                LEDSCALE = 0.4 + 0.6 * RegLedscale;
            }


            // Continuing the example with scale 1: 89.9 * 0.96 * 1.0 / 1000 = 0.0863.
            I_ledA_pk = (((LEDCOARSE) * (LEDFINE) * (LEDSCALE)) / 1000f);
            Console.WriteLine("I_LedA_pk = " + I_ledA_pk.ToString());

            // Zeroing I_ledA_pk here also feeds into the QprocX formulas further down when slot A
            // is off.
            if (SlotA_Disable)
            {
                I_AfeA = 0.0;
                TslotA = 0.0;
                I_ledA_pk = 0.0;
                IledA_Avg = 0.0;
            }
            else
            {
                if (family == 108)
                {
                    // Example: Num_Channels 1, peak 0.0863 and scaleA 1 give 0.003 + 0.0015 +
                    // 0.000397 = 0.004897. This uses the register-derived peak, before any
                    // external-current override.
                    I_AfeA = 0.003 + 0.0015 * Num_Channels + 0.0046 * I_ledA_pk / scaleA;
                }
                else
                {
                    I_AfeA = 0.003 + 0.0015 * Num_Channels + 0.0057 * I_ledA_pk / scaleA;
                }



                value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
                // PULSE_PERIOD_A packs the pulse period in the low byte and the pulse count in the
                // next byte.
                LedA_period = (m_bvc.getBitValues(value, 0, 7));

                value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
                pulsecount_A = (m_bvc.getBitValues(value, 8, 15));

                int AFEMuxTestA = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");
                // The same 0xAEA5 test as above moves the offset and width fields from
                // PULSE_OFFSET_A to AFE_FGL_A.
                if (AFEMuxTestA == 0xAEA5)
                {
                    value = m_rc.m_regBindingList.GetValueInt32("TIMING_OPTIONS");

                    // 0xF in 19:16 means only REG_LED_OFFSET + # pulses * REG_LED_PERIOD is needed for timing calculations
                    AFE_FGL_mux = (m_bvc.getBitValues(value, 8, 11));
                    // A mux value of 0xF sets the width to zero, which makes IledA_Avg zero; the
                    // offset still counts toward slot time.
                    if( AFE_FGL_mux== 0xF)
                    {
                        Ledwidth_A = 0;
                        value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_A");
                        LedA_offset = (m_bvc.getBitValues(value, 0, 7));
                    }
                    else
                    {
                        value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_A");
                        LedA_offset = (m_bvc.getBitValues(value, 0, 7));
                       

                        value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_A");
                        Ledwidth_A = (m_bvc.getBitValues(value, 8, 12));
                    }

                }
                else
                {
                    value = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
                    LedA_offset = (m_bvc.getBitValues(value, 0, 7));
                  

                    value = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
                    Ledwidth_A = (m_bvc.getBitValues(value, 8, 12));
                   
                }
                // Slot time in seconds, e.g. offset 20, period 19 and 8 pulses give (20 + 152) /
                // 1e6 = 1.72e-4.
                TslotA = (LedA_offset + LedA_period * pulsecount_A) / 1000000.0;

                // When the checkbox is ticked, the typed current replaces the peak for the LED
                // average and the later figures, but I_AfeA was already computed from the register
                // value.
                if(powerCalc.cbLEDA.Checked)
                {
                    double ExtValueA = Convert.ToDouble(powerCalc.nupExtCurrent.Value);
                    I_ledA_pk = ExtValueA;
                }
                // Example: width 3, peak 0.0863, rate 100 and 8 pulses give 3e-6 * 86.3 * 100 * 8
                // = 0.207.
                IledA_Avg = (Ledwidth_A / 1000000.0) * (I_ledA_pk * 1000) * DataRate * pulsecount_A;

            }

            //Refer calculations.xlsx for bounds.



            // LEDB Power Calculations

            //// When HS resistor is used, 5V is fixed.
            switch (PEG_InuseProbB)
            {
                // If slot B has no LED, LEDScale and the RegLed* fields keep what the slot A
                // section left, and the B peak is computed from them.
                case 0:
                    VledB = 0;
                    LedB_Disable = true;
                    break;

                case 1:
                    LedB_Disable = false;
                    VledB = 5;
                   
                    // Slot B uses the same three LED register sets as slot A, chosen by its own
                    // selection bits.
                    LEDScale = cmb_ledscalefactor1.SelectedIndex;
                    RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE", false);
                    RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE", false);
                    RegLedscale = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE", false);
                    break;

                case 2:
                    LedB_Disable = false;
                    VledB = 3;
                   
                    LEDScale = cmb_ledscalefactor2.SelectedIndex;
                    RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE", false);
                    RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE", false);
                    RegLedscale = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE", false);
                    break;

                case 3:
                    LedB_Disable = false;
                    VledB = 3;
                   
                    LEDScale = cmb_ledscalefactor3.SelectedIndex;
                    RegLedcoarse = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE", false);
                    RegLedfine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE", false);
                    RegLedscale = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE", false);
                    break;

                default:
                    break;
            }

            if (LEDScale == 0)
            {
                if (family == 108)
                {
                    scaleB = 0.1;
                }
                else
                {
                    scaleB = 0.4;
                }
            }
            else if (LEDScale == 1)
            {
                scaleB = 1;
            }

            //Refer calculations.xlsx for bounds.

            VledB = (double)powerCalc.nupV_LedB_Avg.Value;
            // Same coarse, fine and scale formulas as slot A, so the same field values give the
            // same peak.
            LEDCOARSE = 50.3 + 19.8 * RegLedcoarse;
            LEDFINE = 0.74 + 0.022 * RegLedfine;

            if (family == 108)
            {
                LEDSCALE = 0.1 + 0.9 * RegLedscale;
            }
            else
            {
                LEDSCALE = 0.4 + 0.6 * RegLedscale;
            }


            I_ledB_pk = (((LEDCOARSE) * (LEDFINE) * (LEDSCALE)) / 1000f);
            Console.WriteLine("I_LedB_pk = " + I_ledB_pk.ToString());

            if (SlotB_Disable)
            {
                I_AfeB = 0.0;
                TslotB = 0.0;
                I_ledB_pk = 0.0;
                IledB_Avg = 0.0;
            }
            else
            {
                if (family == 108)
                {
                    I_AfeB = 0.003 + 0.0015 * Num_Channels + 0.0046 * I_ledB_pk / scaleB;
                }
                else
                {
                    I_AfeB = 0.003 + 0.0015 * Num_Channels + 0.0057 * I_ledB_pk / scaleB;
                }


                value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
                // Same layout as PULSE_PERIOD_A: period in bits 0-7 and count in bits 8-15.
                LedB_period = (m_bvc.getBitValues(value, 0, 7));

                value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
                pulsecount_B = (m_bvc.getBitValues(value, 8, 15));

                int AFEMuxTestB = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");
                if (AFEMuxTestB == 0xAEA5)
                {
                    value = m_rc.m_regBindingList.GetValueInt32("TIMING_OPTIONS");

                    // 0xF in 19:16 means only REG_LED_OFFSET + # pulses * REG_LED_PERIOD is needed for timing calculations
                    AFE_FGL_mux = (m_bvc.getBitValues(value, 12, 15));
                    if (AFE_FGL_mux == 0xF)
                    {
                        Ledwidth_B = 0;
                        value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_B");
                        LedB_offset = (m_bvc.getBitValues(value, 0, 7));
                    }
                    else
                    {
                        value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_B");
                        LedB_offset = (m_bvc.getBitValues(value, 0, 7));

                        value = m_rc.m_regBindingList.GetValueInt32("AFE_FGL_B");
                        Ledwidth_B = (m_bvc.getBitValues(value, 8, 12));

                    }

                }

                else
                {
                    value = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
                    LedB_offset = (m_bvc.getBitValues(value, 0, 7));
                    
                    value = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
                    Ledwidth_B = (m_bvc.getBitValues(value, 8, 12));
                   
                }
                TslotB = (LedB_offset + LedB_period * pulsecount_B) / 1000000.0;

                // The same external-current value is used for both slots when both checkboxes are
                // ticked.
                if (powerCalc.cbLEDB.Checked)
                {
                    double ExtValueB = Convert.ToDouble(powerCalc.nupExtCurrent.Value);
                    I_ledB_pk = ExtValueB;
                }
               
                if (AFEMuxTestB != 0xAEA5)
                {
                    IledB_Avg = (Ledwidth_B / 1000000.0) * (I_ledB_pk * 1000) * DataRate * pulsecount_B;
                }

                else if (AFEMuxTestB == 0xAEA5)
                {
                    // In the 0xAEA5 mode only half the pulse count is charged to the LED average,
                    // e.g. 8 pulses count as 4.
                    IledB_Avg = (Ledwidth_B / 1000000.0) * (I_ledB_pk * 1000) * DataRate * (pulsecount_B/2);
                }
               

            }

            //Refer calculations.xlsx for bounds.

            if (
                uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB == "ADPDDrv_SLOT_OFF")
            {
                // QprocX depends on the mode strings held by uarttransferclass, not on the
                // OP_MODE_CFG enables read earlier. If both modes are off, none of these branches
                // run and QprocX keeps its previous value.
                if (family == 108)
                {
                    QprocX = 0.0000003396;
                }
                else
                {
                    if (LedA_Disable)
                    {
                        QprocX = 0.0000005442;
                    }
                    else
                    {
                        // Example for a non-108 chip, scaleA 0.4 and peak 0.05: 0.0062 / 0.4 *
                        // 0.05 = 0.000775, plus 0.00269 gives 0.003465, times 0.000186 is
                        // 6.445e-7, plus 1.35e-7 gives 7.79e-7.
                        QprocX = 0.000000135 + 0.000186 * (0.00269 + 0.0062 / scaleA * I_ledA_pk);
                    }
                }

                //Normal

            }
            else if (uarttransferclass.current_modeA == "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
            {
                //Mode B Only

                if (family == 108)
                {
                    QprocX = 0.0000003396;
                }
                else
                {
                    if (LedB_Disable)
                    {
                        QprocX = 0.0000005442;
                    }
                    else
                    {
                        // The B-only case uses slot B's scale and peak with a coefficient of
                        // 0.000134.
                        QprocX = 0.000000135 + 0.000134 * (0.00269 + 0.0062 / scaleB * I_ledB_pk);
                    }
                }
            }
            else if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
            {
                //Combo Mode

                if (family == 108)
                {
                    QprocX = 0.0000003396;
                }
                else
                {
                    if (LedA_Disable)
                    {
                        QprocX = 0.0000005442;
                    }
                    else
                    {
                        // With both slots running, only slot A's scale and peak enter the formula,
                        // with a coefficient of 0.000206.
                        QprocX = 0.000000135 + 0.000206 * (0.00269 + 0.0062 / scaleA * I_ledA_pk);
                    }
                }
            }


            // Done after every other step so a slot with no LED selected reports zero average LED
            // current, whatever timing was read.
            if (LedA_Disable)
            {
                IledA_Avg = 0;
            }

            if (LedB_Disable)
            {
                IledB_Avg = 0;
            }




            // The rate times the per-sample charge of both slots plus the processing charge, plus
            // the standby term divided by 1e6. Disabled slots add nothing because their current
            // and time were zeroed.
            Ivdd_Avg = (DataRate * (I_AfeA * TslotA + I_AfeB * TslotB + QprocX) + Ivdd_standby / 1000000);

            // Supply current times 1000 times Vdd, plus each LED's average current times its
            // voltage from the window.
            Total_power = Ivdd_Avg * Math.Pow(10, 3) * Vdd + (IledA_Avg * VledA + IledB_Avg * VledB);
            Console.WriteLine("Total_power = " + Total_power.ToString());

            // The labels use three fixed decimals with invariant culture, so the decimal point
            // does not depend on the user's locale.
            powerCalc.lbl_adpdpower.Text = Total_power.ToString("F3", CultureInfo.InvariantCulture);
            powerCalc.lbl_i_vdd_avg.Text = (Ivdd_Avg * Math.Pow(10, 3)).ToString("F3", CultureInfo.InvariantCulture);

            m_powerinfo.AppendLine("Total Power (W) = " + Total_power.ToString("E3", CultureInfo.InvariantCulture));
            m_powerinfo.AppendLine("\nI ASIC Vdd (A)   = " + Ivdd_Avg.ToString("E3", CultureInfo.InvariantCulture));

            // Both arms write the same labels and summary lines, so the display is the same
            // whether the slot or LED is disabled or not.
            if (!SlotA_Disable && !LedA_Disable)
            {
                powerCalc.lbl_I_LedA_Avg.Text = IledA_Avg.ToString("F3", CultureInfo.InvariantCulture);
                // Writes back the voltage read from this control, reformatted to one decimal.
                powerCalc.nupV_LedA_Avg.Text = VledA.ToString("F1", CultureInfo.InvariantCulture);
                m_powerinfo.AppendLine("\nI_LedA (A) = " + IledA_Avg.ToString("E3", CultureInfo.InvariantCulture));
            }
            else
            {
                powerCalc.lbl_I_LedA_Avg.Text = IledA_Avg.ToString("F3", CultureInfo.InvariantCulture);
                powerCalc.nupV_LedA_Avg.Text = VledA.ToString("F1", CultureInfo.InvariantCulture);
                m_powerinfo.AppendLine("\nI_LedA (A) = " + IledA_Avg.ToString("E3", CultureInfo.InvariantCulture));
            }

            if (!SlotB_Disable && !LedB_Disable)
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

            // The summary lines use scientific notation with three decimals so small charges and
            // currents stay readable.
            m_powerinfo.AppendLine("\nQprocX (C)     = " + QprocX.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");

            // Enabled slots are formatted E3 with invariant culture, while disabled slots use the
            // default ToString with the current culture, which shows plain zeros.
            if (!SlotA_Disable)
            {
                m_powerinfo.AppendLine("I_ledA_pk (mA)    = " + I_ledA_pk.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("I_ledA_pk (A)    = " + I_ledA_pk.ToString() + "\r\n");
            }

            if (!SlotB_Disable)
            {
                m_powerinfo.AppendLine("I_ledB_pk (A)    = " + I_ledB_pk.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("I_ledB_pk (A)    = " + I_ledB_pk.ToString() + "\r\n");
            }

            if (!SlotA_Disable)
            {
                m_powerinfo.AppendLine("TSlotA (S)       = " + TslotA.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("TSlotA (S)       = " + TslotA.ToString() + "\r\n");
            }

            if (!SlotB_Disable)
            {
                m_powerinfo.AppendLine("TSlotB (S)       = " + TslotB.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("TSlotB (S)       = " + TslotB.ToString() + "\r\n");
            }

            if (!SlotA_Disable)
            {
                m_powerinfo.AppendLine("I_AfeA (A)       = " + I_AfeA.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("I_AfeA (A)       = " + I_AfeA.ToString() + "\r\n");
            }

            if (!SlotB_Disable)
            {
                m_powerinfo.AppendLine("I_AfeB (A)       = " + I_AfeB.ToString("E3", CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("I_AfeB (A)       = " + I_AfeB.ToString() + "\r\n");
            }


            // The whole breakdown becomes the hover text of label1 and is replaced on every run.
            toolTip1.SetToolTip(label1, m_powerinfo.ToString());
        }
    }
}
