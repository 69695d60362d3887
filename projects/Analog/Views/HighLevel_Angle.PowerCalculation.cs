/*
 * Estimates the chip's average supply current and total power from its present register settings
 * and shows the result in the shared PowerCalculation_Angle window. Calculate_power reads the
 * sampling frequency, photodiode selections, LED driver fields, slot operation modes and pulse
 * timing through RegisterAccess. It then works out a peak LED current, AFE current, slot time and
 * average LED current for slot A and then for slot B. These feed one sum with a per-sample charge
 * term QprocX and a standby current to give supply current and total power. Intermediate values
 * live in fields of the partial form, so slot B sees any field slot A set and does not overwrite.
 */
using System;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.CfgSupport;
using MetroFramework.Forms;

namespace Analog.Views
{
    public partial class HighLevel_Angle : MetroForm
    {
        /// <summary>
        /// Reads every input from m_driverclass, the register binding list, I2C register reads and
        /// the PowerCalculation_Angle controls at call time. Its outputs go to that window's labels
        /// and to the tooltip of label1.
        /// </summary>
        public void Calculate_power()
        {
            // Cleared first so the tooltip text built below holds only this run's lines and does
            // not append to the previous run's.
            m_powerinfo.Clear();
            int LedScaleFact1;
            LedScaleFact1 = 0;
            int Operation_modeA, Operation_modeB;

            // This single window supplies the LED voltage and external current inputs and receives
            // the result labels.
            powerCalc = PowerCalculation_Angle.Instance;

            try
            {
                int sampling_freq = RegisterAccess.m_regBindingList.GetValueInt32("SAMPLING_FREQ");
                // This is integer arithmetic. A SAMPLING_FREQ of 8 gives 32000 / 32 = 1000, and 3
                // gives 32000 / 12 = 2666 with the fraction dropped. A value of 0 throws
                // DivideByZeroException, which lands in the catch below.
                DataRate = ((32 * 1000) / (sampling_freq * 4)); //(Analog Operation / (sampling_freq * 4)) in kHz
                
            }
            catch (Exception)
            {
                // A failed read or a zero frequency sets DataRate to 0. That zeroes every
                // rate-scaled term in the LED averages and the supply current below, leaving only
                // the standby part.
                DataRate = 0;
            }
            Console.WriteLine("DR = "+DataRate);

            int PDsel0 = 0, PDsel1 = 0;
            int a_state= RegisterAccess.m_regBindingList.GetValueInt32("AFE_TEST_A");
            int b_state = RegisterAccess.m_regBindingList.GetValueInt32("AFE_TEST_B");

            // Slot A's photodiode selection comes from bits 0-1 of PD_SELECT, read through
            // I2CGetRegisterValue. When AFE_TEST_A holds 0xAE65 it comes instead from bits 14-15
            // of AFE_FGL_A in the binding list.
            if (a_state != 0xAE65)
            {
                value = RegisterAccess.I2CGetRegisterValue("PD_SELECT");
                PDsel0 = BitValueReader.getBitValues((int)value, 0, 1);
            }
            else if (a_state == 0xAE65)
            {
                value = RegisterAccess.m_regBindingList.GetValueInt32("AFE_FGL_A");
                PDsel0 = BitValueReader.getBitValues((int)value, 14, 15);

            }
#region pd_state_A
            // Slot B makes the same choice. It uses bits 2-3 of PD_SELECT, or bits 14-15 of
            // AFE_FGL_B when AFE_TEST_B holds 0xAE65.
            if (b_state != 0xAE65)
            {
                value = RegisterAccess.I2CGetRegisterValue("PD_SELECT");
              PDsel1 = BitValueReader.getBitValues((int)value, 2, 3); 

            }

            else if (b_state == 0xAE65)
            {
                value = RegisterAccess.m_regBindingList.GetValueInt32("AFE_FGL_B");
                PDsel1 = BitValueReader.getBitValues((int)value, 14, 15);

            }


#endregion

            ASIC_ID = m_driverclass.chipid;

            // Maps the chip ID to a family number that picks constants below. An ID not listed
            // leaves family at whatever it held before, so the later family == 108 tests use that
            // old value.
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


            
            

            // Selections 1-3 each pick the matching LED driver register fields and scale combo
            // box. Selection 0 marks LED A disabled, leaves LedScaleFact1 at 0 and leaves the
            // RegLed fields at their previous values.
            switch (PDsel0)
            {
                case 0:
                    VledA = 0;
                    LedA_Disable = true;
                    break;

                case 1:
                    LedA_Disable = false;
                    VledA = 5;
                    LedScaleFact1 = cmb_ledscalefactor1.SelectedIndex;
                    RegLedcoarse = RegisterAccess.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE");
                    RegLedfine = RegisterAccess.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE");
                    RegLedscale = RegisterAccess.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE");
                    break;

                case 2:
                    LedA_Disable = false;
                    VledA = 3;
                    LedScaleFact1 = cmb_ledscalefactor2.SelectedIndex;
                    RegLedcoarse = RegisterAccess.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE");
                    RegLedfine = RegisterAccess.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE");
                    RegLedscale = RegisterAccess.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE");
                    break;


                case 3:
                    LedA_Disable = false;
                    VledA = 3;
                    LedScaleFact1 = cmb_ledscalefactor3.SelectedIndex;
                    RegLedcoarse = RegisterAccess.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE");
                    RegLedfine = RegisterAccess.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE");
                    RegLedscale = RegisterAccess.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE");
                    break;
            }

            // Index 0 gives the reduced scale: 0.1 for family 108, otherwise 0.4. Index 1 gives
            // full scale 1. Any other index, such as -1 from an empty combo box, leaves scaleA
            // unchanged. scaleA later divides the LED current in the AFE and QprocX terms.
            if (LedScaleFact1 == 0)
            {
                if (family == 108)
                    scaleA = 0.1;
                else
                    scaleA = 0.4;
            }
            else if (LedScaleFact1 == 1)
            {
                scaleA = 1;
            }
            // Slot A's mode is bits 0-1 of OP_MODE_CFG and slot B's is bit 5; a zero value marks
            // that slot disabled.
            value = RegisterAccess.I2CGetRegisterValue("OP_MODE_CFG");
            Operation_modeA = BitValueReader.getBitValues((int)value, 0, 1);
            Operation_modeB = BitValueReader.getBitValues((int)value, 5,5);


            if (Operation_modeA == 0)
            {
                SlotA_Disable = true;
            }
            else
            {
                SlotA_Disable = false;
            }
            if (Operation_modeB == 0)
            {
                SlotB_Disable = true;
            }
            else
            {
                SlotB_Disable = false;
            }

            // The voltage used in the power sum comes from the nupV_LedA_Avg control, replacing
            // the value the switch assigned.
            VledA = Convert.ToDouble(powerCalc.nupV_LedA_Avg.Value);

            // Peak current is coarse times fine times scale, divided by 1000. For example,
            // RegLedcoarse 2 gives 50.3 + 39.6 = 89.9 and RegLedfine 0 gives 0.74. On family 108,
            // RegLedscale 1 gives 1.0, so I_ledA_pk = 89.9 * 0.74 * 1.0 / 1000 = 0.066526.
            LEDCOARSE = 50.3 + 19.8 * RegLedcoarse;
            LEDFINE = 0.74 + 0.022 * RegLedfine;

            if (family == 108)
                LEDSCALE = 0.1 + 0.9 * RegLedscale;
            else
                LEDSCALE = 0.4 + 0.6 * RegLedscale;

            I_ledA_pk = ((LEDCOARSE * LEDFINE * LEDSCALE) / 1000);  // A

            Console.WriteLine("I_LedA_pk = "+I_ledA_pk);
            // A disabled slot contributes nothing: its AFE current, slot time, peak and average
            // LED current are all zeroed, so the sums below skip it.
            if (SlotA_Disable)
            {
                I_AfeA = 0;
                TslotA = 0;
                I_ledA_pk = 0;
                IledA_Avg = 0;
            }
            else
            {

                // AFE current grows with Num_Channels and with the peak LED current divided by the
                // scale factor. The register-derived peak is used here even when the external
                // current option replaces it further down.
                if (family == 108)
                    I_AfeA = (0.003 + (0.0015 * Num_Channels) + (0.0046 * I_ledA_pk / scaleA));
                else
                    I_AfeA = (0.003 + (0.0015 * Num_Channels) + (0.0057 * I_ledA_pk / scaleA));

                // PULSE_PERIOD_A gives the pulse period from bits 0-7 and the pulse count from
                // bits 8-15.
                value = RegisterAccess.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
                LedA_period = BitValueReader.getBitValues((int)value, 0, 7);

                value = RegisterAccess.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
                pulsecount_A = BitValueReader.getBitValues((int)value, 8, 15);

                int en_state = RegisterAccess.m_regBindingList.GetValueInt32("AFE_TEST_A");

                // When AFE_TEST_A holds 0xAE65, offset and width come from AFE_FGL_A instead of
                // PULSE_OFFSET_A. A TIMING_OPTIONS bits 8-11 value of 15 sets the width to 0,
                // which makes IledA_Avg 0.
                if(en_state == 0xAE65)  
                {
                    value = RegisterAccess.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
                    int en_const = BitValueReader.getBitValues((int)value, 8, 11);
                    if(en_const == 15)
                    {
                        Ledwidth_A = 0;
                        value = RegisterAccess.m_regBindingList.GetValueInt32("AFE_FGL_A");
                        LedA_offset = BitValueReader.getBitValues((int)value, 0, 7);
                    }

                    else
                    {
                        value = RegisterAccess.m_regBindingList.GetValueInt32("AFE_FGL_A");
                        LedA_offset = BitValueReader.getBitValues((int)value, 0, 7);

                        value = RegisterAccess.m_regBindingList.GetValueInt32("AFE_FGL_A");
                        Ledwidth_A = BitValueReader.getBitValues((int)value, 8, 12);   
                    }
                }
                else
                {
                    value = RegisterAccess.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
                    LedA_offset = BitValueReader.getBitValues((int)value, 0, 7);

                    value = RegisterAccess.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
                    Ledwidth_A = BitValueReader.getBitValues((int)value, 8, 12);
                }

                // The sum is an integer before the division by 1e6. For example, offset 20, period
                // 19 and count 4 give (20 + 76) / 1e6 = 9.6e-5.
                TslotA = (double)((LedA_offset + (LedA_period * pulsecount_A)) / 1000000.0);

                // With cbLEDA checked, the external current entry replaces the peak LED current.
                // That replacement is used in the average below, in QprocX and in the tooltip.
                if(powerCalc.cbLEDA.Checked)
                {
                    double ExtLEDCurrent = Convert.ToDouble(powerCalc.nupExtCurrent.Value);
                    I_ledA_pk = ExtLEDCurrent;
                }

                // Average LED current is width times peak times rate times pulse count. With width
                // 3, peak 0.066526, DataRate 1000 and 4 pulses, this gives 3e-6 * 66.526 * 1000 *
                // 4 = 0.798312.
                IledA_Avg = (double)(((Ledwidth_A) / 1000000.0) * (I_ledA_pk * 1000) * DataRate * pulsecount_A);

            }

            #region LED_B

            // This uses the same mapping as slot A. With selection 0, LedScaleFact1 and the RegLed
            // fields keep what slot A left in them, so scaleB and I_ledB_pk are derived from slot
            // A's LED settings.
            switch (PDsel1)
            {
                case 0:
                    VledB = 0;
                    LedB_Disable = true;
                    break;

                case 1:
                    LedB_Disable = false;
                    VledB = 5;
                    LedScaleFact1 = cmb_ledscalefactor1.SelectedIndex;
                    RegLedcoarse = RegisterAccess.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE");
                    RegLedfine = RegisterAccess.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE");
                    RegLedscale = RegisterAccess.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE");
                    break;

                case 2:
                    LedB_Disable = false;
                    VledB = 3;
                    LedScaleFact1 = cmb_ledscalefactor2.SelectedIndex;
                    RegLedcoarse = RegisterAccess.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE");
                    RegLedfine = RegisterAccess.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE");
                    RegLedscale = RegisterAccess.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE");
                    break;


                case 3:
                    LedB_Disable = false;
                    VledB = 3;
                    LedScaleFact1 = cmb_ledscalefactor3.SelectedIndex;
                    RegLedcoarse = RegisterAccess.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE");
                    RegLedfine = RegisterAccess.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE");
                    RegLedscale = RegisterAccess.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE");
                    break;
            }

            // The same index rules as scaleA apply; an index other than 0 or 1 leaves scaleB at
            // its previous value.
            if (LedScaleFact1 == 0)
            {
                if (family == 108)
                    scaleB = 0.1;
                else
                    scaleB = 0.4;
            }
            else if (LedScaleFact1 == 1)
            {
                scaleB = 1;
            }

            VledB = Convert.ToDouble(powerCalc.nupV_LedB_Avg.Value);
            LEDCOARSE = 50.3 + 19.8 * RegLedcoarse;
            LEDFINE = 0.74 + 0.022 * RegLedfine;

            if (family == 108)
                LEDSCALE = 0.1 + 0.9 * RegLedscale;
            else
                LEDSCALE = 0.4 + 0.6 * RegLedscale;

            I_ledB_pk = ((LEDCOARSE * LEDFINE * LEDSCALE) / 1000);  // A

            Console.WriteLine("I_LedB_pk = " + I_ledB_pk);

            // Slot B mirrors slot A, but the bit fields are 12-15 in TIMING_OPTIONS and the pulse
            // count is halved in AFE test mode.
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
                    I_AfeB = (0.003 + (0.0015 * Num_Channels) + (0.0046 * I_ledB_pk / scaleB));
                else
                    I_AfeB = (0.003 + (0.0015 * Num_Channels) + (0.0057 * I_ledB_pk / scaleB));

                value = RegisterAccess.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
                LedB_period = BitValueReader.getBitValues((int)value, 0, 7);

                value = RegisterAccess.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
                pulsecount_B = BitValueReader.getBitValues((int)value, 8, 15);

                int en_state = RegisterAccess.m_regBindingList.GetValueInt32("AFE_TEST_B");

                // en_state is kept for the average-current step below, which repeats the same
                // 0xAE65 test.
                if (en_state == 0xAE65)
                {
                    value = RegisterAccess.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
                    int en_const = BitValueReader.getBitValues((int)value, 12, 15);
                    if (en_const == 15)
                    {
                        Ledwidth_B = 0;
                        value = RegisterAccess.m_regBindingList.GetValueInt32("AFE_FGL_B");
                        LedB_offset = BitValueReader.getBitValues((int)value, 0, 7);
                    }

                    else
                    {
                        value = RegisterAccess.m_regBindingList.GetValueInt32("AFE_FGL_B");
                        LedB_offset = BitValueReader.getBitValues((int)value, 0, 7);

                        value = RegisterAccess.m_regBindingList.GetValueInt32("AFE_FGL_B");
                        Ledwidth_B = BitValueReader.getBitValues((int)value, 8, 12);
                    }
                }
                else
                {
                    value = RegisterAccess.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
                    LedB_offset = BitValueReader.getBitValues((int)value, 0, 7);

                    value = RegisterAccess.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
                    Ledwidth_B = BitValueReader.getBitValues((int)value, 8, 12);
                }

                TslotB = (double)((LedB_offset + (LedB_period * pulsecount_B)) / 1000000.0);


                if (powerCalc.cbLEDB.Checked)
                {
                    double ExtLEDCurrent = Convert.ToDouble(powerCalc.nupExtCurrent.Value);
                    I_ledB_pk = ExtLEDCurrent;
                }


                // In the 0xAE65 case, pulsecount_B / 2 is integer division. A count of 5 therefore
                // counts as 2 pulses, and a count of 1 as none.
                if (en_state != 0xAE65)
                {

                    IledB_Avg = (double)(((Ledwidth_B) / 1000000.0) * (I_ledB_pk * 1000) * DataRate * pulsecount_B);
                }
                else
                    IledB_Avg = (double)(((Ledwidth_B) / 1000000.0) * (I_ledB_pk * 1000) * DataRate * (pulsecount_B / 2));


            }
            #endregion


            // QprocX depends on which slots the UART transfer class reports as not
            // ADPDDrv_SLOT_OFF, and family 108 uses a fixed charge in each case. When both modes
            // equal ADPDDrv_SLOT_OFF, no branch runs and QprocX keeps the value from the previous
            // call.
            if ((uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF") && uarttransferclass.current_modeB == "ADPDDrv_SLOT_OFF")
            {
                if (family == 108)
                    QprocX = (3.396E-7);
                else
                {
                    // Only the slot A LED state and current enter this charge term.
                    if (LedA_Disable)
                        QprocX = (5.442E-7);
                    else
                        QprocX = (0.000000135 + 0.000186 * (0.00269 + 0.0062 / scaleA * I_ledA_pk));
                }
                  
            }

            else if ((uarttransferclass.current_modeA == "ADPDDrv_SLOT_OFF") && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
            {
                // When only slot B is running, the coefficient is 0.000134 and slot B's LED state,
                // scale and peak current are used.
                if (family == 108)
                    QprocX = (3.396E-7);
                else
                {
                    if (LedB_Disable)
                        QprocX = (5.442E-7);
                    else
                        QprocX = (0.000000135 + 0.000134 * (0.00269 + 0.0062 / scaleB * I_ledB_pk));
                }
            }

            else if ((uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF") && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
            {
                // When both slots are running, slot A's LED state, scale and peak current set the
                // term, with coefficient 0.000206.
                if (family == 108)
                    QprocX = (3.396E-7);
                else
                {
                    if (LedA_Disable)
                        QprocX = (5.442E-7);
                    else
                        QprocX = (0.000000135 + 0.000206 * (0.00269 + 0.0062 / scaleA * I_ledA_pk));
                }
            }

            // The LED averages are computed whenever the slot is enabled, even with no LED
            // selected, so they are zeroed here when the LED is disabled.
            if(LedA_Disable)
                IledA_Avg = 0;
            if (LedB_Disable)
                IledB_Avg = 0;


            // Supply current is the per-sample AFE charge of each slot plus QprocX, times
            // DataRate, plus Ivdd_standby divided by 1e6. With DataRate 0, only the standby part
            // remains.
            Ivdd_Avg = ((DataRate) * ((I_AfeA * TslotA) + (I_AfeB * TslotB) + QprocX) + (Ivdd_standby / 1000000));   // In mA
            // Total power adds the supply part (Ivdd_Avg times 1000 times Vdd) to each LED's
            // average current times its voltage taken from the numeric controls.
            Total_power = (Ivdd_Avg * Math.Pow(10, 3) * Vdd) + (IledA_Avg * VledA) + (IledB_Avg * VledB);   // In W
            Console.WriteLine("Total_power = "+Total_power);

            // Labels use fixed three-decimal text in the invariant culture, while the tooltip
            // lines use three-digit exponent form.
            powerCalc.lbl_adpdpower.Text = Total_power.ToString("F3", System.Globalization.CultureInfo.InvariantCulture);
            powerCalc.lbl_i_vdd_avg.Text = (Ivdd_Avg * Math.Pow(10, 3)).ToString("F3", System.Globalization.CultureInfo.InvariantCulture);

            m_powerinfo.AppendLine("Total Power (W) = " + Total_power.ToString("E3", System.Globalization.CultureInfo.InvariantCulture));
            m_powerinfo.AppendLine("\nI ASIC Vdd (A)   = " + Ivdd_Avg.ToString("E3", System.Globalization.CultureInfo.InvariantCulture));
            // The LED voltage written back to the control is the value read from that same control
            // earlier, formatted with one decimal.
            if ((!SlotA_Disable) && (!LedA_Disable))
            {
                powerCalc.lbl_I_LedA_Avg.Text = IledA_Avg.ToString("F3", System.Globalization.CultureInfo.InvariantCulture);
                powerCalc.nupV_LedA_Avg.Text = VledA.ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
                m_powerinfo.AppendLine("\nI_LedA (A) = " + IledA_Avg.ToString("E3", System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                powerCalc.lbl_I_LedA_Avg.Text = IledA_Avg.ToString("F3", System.Globalization.CultureInfo.InvariantCulture);
                powerCalc.nupV_LedA_Avg.Text = VledA.ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
                m_powerinfo.AppendLine("\nI_LedA (A) = " + IledA_Avg.ToString("E3", System.Globalization.CultureInfo.InvariantCulture));
            }
            if ((!SlotB_Disable) && (!LedB_Disable))
            {
                powerCalc.lbl_iLedB_Avg.Text = IledB_Avg.ToString("F3", System.Globalization.CultureInfo.InvariantCulture);
                powerCalc.nupV_LedB_Avg.Text = VledB.ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
                m_powerinfo.AppendLine("\nI_LedB (A) = " + IledB_Avg.ToString("E3", System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                powerCalc.lbl_iLedB_Avg.Text = IledB_Avg.ToString("F3", System.Globalization.CultureInfo.InvariantCulture);
                powerCalc.nupV_LedB_Avg.Text = VledB.ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
                m_powerinfo.AppendLine("\nI_LedB (A) = " + IledB_Avg.ToString("E3", System.Globalization.CultureInfo.InvariantCulture));
            }
            m_powerinfo.AppendLine("\nQprocX (C)     = " + QprocX.ToString("E3", System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            
            // Enabled slots print values in exponent form with the invariant culture. Disabled
            // slots print the zeroed value with the default ToString, which follows the current
            // culture.
            if (!SlotA_Disable)
            {
                m_powerinfo.AppendLine("I_ledA_pk (mA)    = " + I_ledA_pk.ToString("E3", System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("I_ledA_pk (A)    = " + I_ledA_pk.ToString() + "\r\n"); ;
            }
            if (!SlotB_Disable)
            {
                m_powerinfo.AppendLine("I_ledB_pk (A)    = " + I_ledB_pk.ToString("E3", System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("I_ledB_pk (A)    = " + I_ledB_pk.ToString() + "\r\n");
            }
            if (!SlotA_Disable)
            {
                m_powerinfo.AppendLine("TSlotA (S)       = " + TslotA.ToString("E3", System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("TSlotA (S)       = " + TslotA.ToString() + "\r\n");
            }
            if (!SlotB_Disable)
            {
                m_powerinfo.AppendLine("TSlotB (S)       = " + TslotB.ToString("E3", System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("TSlotB (S)       = " + TslotB.ToString() + "\r\n");
            }
            if (!SlotA_Disable)
            {
                m_powerinfo.AppendLine("I_AfeA (A)       = " + I_AfeA.ToString("E3", System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("I_AfeA (A)       = " + I_AfeA.ToString() + "\r\n");
            }
            if (!SlotB_Disable)
            {
                m_powerinfo.AppendLine("I_AfeB (A)       = " + I_AfeB.ToString("E3", System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            }
            else
            {
                m_powerinfo.AppendLine("I_AfeB (A)       = " + I_AfeB.ToString() + "\r\n");
            }
           
            // The finished summary becomes label1's tooltip, replacing the one set by any earlier
            // call.
            toolTip1.SetToolTip(label1, m_powerinfo.ToString());
        }
    }
}
