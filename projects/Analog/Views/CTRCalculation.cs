/*
 * Reads one or both measurement slots' timing, gain and LED-drive settings from the register map,
 * turns the raw field values into pulse counts, ohms, a band-pass gain and an LED current, and
 * converts a sample value into a CTR figure from them. initCTRParameters must run first. It fills
 * the static per-slot values that CalculateCTRParameters, getCalculatedLedCurrrent and
 * PTRCalculation later read. It also copies those values into the UART transfer class's CTR_PARAM
 * structures for logging. Within each slot init the getters run in a fixed order, because the
 * band-pass lookup reuses the pulse width and TIA index stored by earlier steps.
 */
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using System;

namespace Analog.Views
{
    public class CTRCalculation
    {
        /// <summary>
        /// Selects which slot's stored values a method reads or writes; NONE matches no case, so
        /// getCalculatedLedCurrrent returns 0 and the slot getters fall through to their default
        /// result.
        /// </summary>
        public enum ENABLED_SLOT
        {
            SLOTA,
            SLOTB,
            NONE
        };

        private enum LED_PULSE
        {
            LEDPULSE1 = 1,
            LEDPULSE2,
            LEDPULSE3,
            LEDPULSE4,
            LEDPULSE5,
            LEDPULSE6,
            NONE
        };

        private readonly RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// regValue is an instance field used as scratch by every register read below, so each
        /// getter overwrites it and none may rely on a value left by another.
        /// </summary>
        private CfgSupport.BitValuesClass m_bvc = new CfgSupport.BitValuesClass();
        private int regValue = 0;


        /// <summary>
        /// These three give the charge per ADC count used in CalculateCTRParameters: 6.3e-12 × 1.2
        /// / 8192 ≈ 9.23e-16.
        /// </summary>
        private static readonly double CAPACITANCE = 6.3 * Math.Pow(10, -12);
        private const double VOLTAGE = 1.2;
        private const int CONSTANT = 8192;
        /// <summary>
        /// Resistor values in ohms returned by GetIntegratorOhmsValue and GetTIAGainValue;
        /// UpdateCTRParamA/B divide them by 1000 for the transfer structure.
        /// </summary>
        private const int KILO_OHM_400 = 400000;
        private const int KILO_OHM_200 = 200000;
        private const int KILO_OHM_100 = 100000;
        private const int KILO_OHM_50 = 50000;
        private const int KILO_OHM_25 = 25000;
        private const int MAX_CTR_PULSEWIDTH = 4;       //LED PULSWEIDTH THREHSOLD ABOVE WHICH BPF GAIN CAN APPLIED
        private const int DEFAULT_BPFGain = 1;

        //BPF enable/disable value
        private const int BPFEnableRegValue = 44453;
        private const int BPFDisableRegValue_1 = 44645;
        private const int BPFDisableRegValue_2 = 45157;

        //TIA GAIN
        private const int TIA_GAIN_200K = 0;
        /// <summary>
        /// TIA field index values as read from bits 0–1 of AFE_TRIM_x; GetBPFValueFromLookUpTable
        /// compares against TIA_GAIN_25K and TIA_GAIN_50K to pick a table column.
        /// </summary>
        private const int TIA_GAIN_100K = 1;
        private const int TIA_GAIN_50K = 2;
        private const int TIA_GAIN_25K = 3;

        /// <summary>
        /// Slot A results are static, so they are shared by every caller and stay valid between
        /// calls until initSlotA_CTRParameter runs again.
        /// </summary>
        private static int numberOfPulsesA { get; set; }
        private static int integratorValueA { get; set; }
        private static int tiaGainA { get; set; }
        private static int powerSlotA { get; set; }
        private static double bpfGain_A { get; set; }                             //BPF gain
        private static int tiaGainAIndex { get; set; }                        //TIA GAIN INDEX
        private static int ledPulseWidthA { get; set; }
        public static int ledSelectA { get; set; }
        private static double finalLedCurrent_A { get; set; }

        public static bool isCTREnabled = false;
        public static bool isCTREnabled_A = false;
        public static bool isCTREnabled_B = false;
        public static bool isPTREnabled_A = false;
        public static bool isPTREnabled_B = false;
        public static bool isCTRInitDone = false;

        /// <summary>
        /// Returns the LED current last stored by GetFinalLedCurrent for the slot, or 0 for NONE or
        /// before any init.
        /// </summary>
        public static double getCalculatedLedCurrrent(ENABLED_SLOT activeslot)
        {
            switch (activeslot)
            {
                case ENABLED_SLOT.SLOTA:
                    return finalLedCurrent_A;
                case ENABLED_SLOT.SLOTB:
                    return finalLedCurrent_B;
            }
            return 0;
        }

        /// <summary>
        /// Slot B copies of the slot A values, filled only by initSlotB_CTRParameter.
        /// </summary>
        private static int numberOfPulsesB { get; set; }
        private static int integratorValueB { get; set; }
        private static int tiaGainB { get; set; }
        private static int powerSlotB { get; set; }
        private static int ledPulseWidthB { get; set; }
        private static double bpfGain_B { get; set; }                             //BPF gain
        private static int tiaGainBIndex { get; set; }                        //TIA GAIN INDEX
        public static int ledSelectB { get; set; }
        private static double finalLedCurrent_B { get; set; }



        //LOOK UP TABLE FOR BPF GAIN VALUE 
        //COLUMNS  -> TIA GAIN SELECTION 200K TO 50K (25K USES 50K)
        //ROWS     -> LED PULSE WIDTH
        private static double[,] bpfLookUpTable = new double[,] { { 0.79, 0.89, 0.91 }, { 0.83, 0.89, 0.90 }, { 0.78, 0.81, 0.82 }, { 0.69, 0.71, 0.72 } };

        //BPF ENABLED
        private static bool isBPFEnabled = false;

        /// <summary>
        /// Single shared instance handed out through CTRInstance.
        /// </summary>
        private static readonly CTRCalculation m_instance = new CTRCalculation();   // Create the instance using the constructor

        /* Update CTR Parameter according to active slot
           
           true is returned if parameter are updated successfully otherwise false
        */

        public bool initCTRParameters(HighLevel.SLOT_ENABLED_STATE ActiveSlot)
        {
            // Stays false for any slot state other than the three handled below, and also when an
            // exception is caught.
            bool returnValue = false;

            try
            {
                switch (ActiveSlot)
                {
                    case HighLevel.SLOT_ENABLED_STATE.SLOTA_ENABLED:
                        returnValue = initSlotA_CTRParameter();
                        break;

                    case HighLevel.SLOT_ENABLED_STATE.SLOTB_ENABLED:
                        returnValue = initSlotB_CTRParameter();
                        break;

                    case HighLevel.SLOT_ENABLED_STATE.SLOTAB_ENABLED:
                        returnValue = initSlotAB_CTRParameter();
                        break;
                }

                // Settings are only written to the log when a raw-data file writer is open; this
                // runs after the slot values and transfer structures are updated, so the log sees
                // the new values.
                if (uarttransferclass.rawdataFileWriter != null)
                {
                    uarttransferclass.CTR_Log_Settings();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in initCTRParameters API in CTRCalculation Class = " + e);
            }

            return returnValue;
        }

        private bool initSlotAB_CTRParameter()
        {
            try
            {
                bool result_A = false;
                bool result_B = false;

                // Slot A runs before slot B. UpdateCTRParamB then zeroes slot A's part-to-part
                // scalars in the transfer structure, so after a combined init only slot B carries
                // them.
                result_A = initSlotA_CTRParameter();
                result_B = initSlotB_CTRParameter();
                return result_A && result_B;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in initSlotAB_CTRParameter API in Smoke " + e);
            }
            return false;
        }

        /// <summary>
        /// Returns true only when every step completes without throwing; the individual getters
        /// catch their own exceptions and return 0, so a failed read usually still yields true with
        /// a zero value.
        /// </summary>
        private bool initSlotA_CTRParameter()
        {
            bool returnValue = false;

            try
            {
                // Order matters: GetTIAFeedbackResisterValue stores tiaGainAIndex and
                // GetPulseWidth supplies ledPulseWidthA, and GetBPFGainValue_LUT reads both;
                // GetFinalLedCurrent sets ledSelectA, which UpdateCTRParamA and PTRCalculation
                // read.
                numberOfPulsesA = GetPulseNumber(ENABLED_SLOT.SLOTA);
                integratorValueA = GetIntegratorResisterValue(ENABLED_SLOT.SLOTA);
                tiaGainA = GetTIAFeedbackResisterValue(ENABLED_SLOT.SLOTA);
                ledPulseWidthA = GetPulseWidth(ENABLED_SLOT.SLOTA);
                bpfGain_A = GetBPFGainValue_LUT(ENABLED_SLOT.SLOTA);
                finalLedCurrent_A = GetFinalLedCurrent(ENABLED_SLOT.SLOTA);
                returnValue = true;
                UpdateCTRParamA();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + e);
            }
            return returnValue;
        }

        private bool initSlotB_CTRParameter()
        {
            bool returnValue = false;

            try
            {
                numberOfPulsesB = GetPulseNumber(ENABLED_SLOT.SLOTB);
                integratorValueB = GetIntegratorResisterValue(ENABLED_SLOT.SLOTB);
                tiaGainB = GetTIAFeedbackResisterValue(ENABLED_SLOT.SLOTB);
                ledPulseWidthB = GetPulseWidth(ENABLED_SLOT.SLOTB);
                bpfGain_B = GetBPFGainValue_LUT(ENABLED_SLOT.SLOTB);
                finalLedCurrent_B = GetFinalLedCurrent(ENABLED_SLOT.SLOTB);
                returnValue = true;
                UpdateCTRParamB();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + e);
            }
            return returnValue;
        }

        /// <summary>
        /// Uses the lookup table only when the slot's AFE_TEST register equals BPFEnableRegValue
        /// exactly. Any other value gives DEFAULT_BPFGain (1), and an exception gives 0.
        /// </summary>
        private double GetBPFGainValue_LUT(ENABLED_SLOT ActiveSlot)
        {
            double Bpfval = 0;
            regValue = 0;
            try
            {
                switch (ActiveSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");
                        if (regValue == BPFEnableRegValue)
                        {
                            Bpfval = GetBPFValueFromLookUpTable(ledPulseWidthA, tiaGainAIndex);
                        }
                        else
                        {
                            Bpfval = DEFAULT_BPFGain;
                        }
                        break;

                    case ENABLED_SLOT.SLOTB:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");
                        if (regValue == BPFEnableRegValue)
                        {
                            Bpfval = GetBPFValueFromLookUpTable(ledPulseWidthB, tiaGainBIndex);
                        }
                        else
                        {
                            Bpfval = DEFAULT_BPFGain;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in isBPFEnabled API in CTRCalculation.cs " + e);
            }
            return Bpfval;
        }

        private int GetPulseNumber(ENABLED_SLOT ActiveSlot)
        {
            try
            {
                switch (ActiveSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        {
                            int value;
                            regValue = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
                            // The pulse count is bits 8–15 of PULSE_PERIOD_x, so it lies in 0–255.
                            value = (int)m_bvc.getBitValues(regValue, 8, 15);
                            return value;
                        }
                    case ENABLED_SLOT.SLOTB:
                        {
                            int value;
                            regValue = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
                            value = (int)m_bvc.getBitValues(regValue, 8, 15);
                            return value;
                        }
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetPulseNumber API in CTRCalculation Class = " + e);
            }
            return 0;
        }

        /// <summary>
        /// Takes bits 8–9 of AFE_TRIM_x and maps them to an integrator resistance in ohms; an
        /// unknown slot returns 0.
        /// </summary>
        private int GetIntegratorResisterValue(ENABLED_SLOT ActiveSlot)
        {
            try
            {
                switch (ActiveSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        {
                            int value;
                            regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_A");
                            value = (int)m_bvc.getBitValues(regValue, 8, 9);
                            return GetIntegratorOhmsValue(value);
                        }
                    case ENABLED_SLOT.SLOTB:
                        {
                            int value;
                            regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_B");
                            value = (int)m_bvc.getBitValues(regValue, 8, 9);
                            return GetIntegratorOhmsValue(value);
                        }
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetIntegratorResisterValue API in CTRCalculation Class = " + e);
            }
            return 0;
        }

        /// <summary>
        /// Reads the TIA gain field (bits 0–1 of AFE_TRIM_x), keeps the raw index in tiaGainXIndex
        /// for the BPF lookup, and returns the matching feedback resistance in ohms.
        /// </summary>
        private int GetTIAFeedbackResisterValue(ENABLED_SLOT ActiveSlot)
        {
            try
            {
                switch (ActiveSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        {
                            regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_A");
                            tiaGainAIndex = (int)m_bvc.getBitValues(regValue, 0, 1);
                            return GetTIAGainValue(tiaGainAIndex);
                        }
                    case ENABLED_SLOT.SLOTB:
                        {
                            regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_B");
                            tiaGainBIndex = (int)m_bvc.getBitValues(regValue, 0, 1);
                            return GetTIAGainValue(tiaGainBIndex);
                        }
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetTIAFeedbackResisterValue API in CTRCalculation Class = " + e);
            }
            return 0;
        }

        private int GetPulseWidth(ENABLED_SLOT ActiveSlot)
        {
            try
            {
                switch (ActiveSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        {
                            int value;
                            regValue = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
                            // Pulse width is the 5-bit field at bits 8–12 of PULSE_OFFSET_x,
                            // giving 0–31. CalculateCTRParameters treats it as microseconds.
                            value = (int)m_bvc.getBitValues(regValue, 8, 12);
                            return value;
                        }
                    case ENABLED_SLOT.SLOTB:
                        {
                            int value;
                            regValue = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
                            value = (int)m_bvc.getBitValues(regValue, 8, 12);
                            return value;
                        }
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetPulseNumber API in CTRCalculation Class = " + e);
            }
            return 0;
        }

        /// <summary>
        /// Copies slot A's stored values into the transfer structure. Resistances are sent in whole
        /// kilo-ohms by integer division, for example 400000 becomes 400.
        /// </summary>
        private void UpdateCTRParamA()
        {
            uarttransferclass.slotA_CTR.PulseNumber = numberOfPulsesA;
            uarttransferclass.slotA_CTR.IntegRegVal = integratorValueA / 1000;
            uarttransferclass.slotA_CTR.TiaFeedbackReg = tiaGainA / 1000;
            uarttransferclass.slotA_CTR.PulseWidth = ledPulseWidthA;
            uarttransferclass.slotA_CTR.BPFGainValue = bpfGain_A;
            uarttransferclass.slotA_CTR.FinalLedCurrent = finalLedCurrent_A;
            uarttransferclass.slotA_CTR.LedSelect = ledSelectA;
            uarttransferclass.slotA_CTR.PartToPartScalar_Blue = PTRCalculation.partToPartScalerBlue;
            uarttransferclass.slotA_CTR.PartToPartScalar_IR = PTRCalculation.partToPartScalerIR;

            // Each slot update clears the other slot's part-to-part scalars, so whichever slot was
            // updated last is the only one carrying them.
            uarttransferclass.slotB_CTR.PartToPartScalar_Blue = 0;
            uarttransferclass.slotB_CTR.PartToPartScalar_IR = 0;
        }

        private void UpdateCTRParamB()
        {
            uarttransferclass.slotB_CTR.PulseNumber = numberOfPulsesB;
            uarttransferclass.slotB_CTR.IntegRegVal = integratorValueB / 1000;
            uarttransferclass.slotB_CTR.TiaFeedbackReg = tiaGainB / 1000;
            uarttransferclass.slotB_CTR.PulseWidth = ledPulseWidthB;
            uarttransferclass.slotB_CTR.BPFGainValue = bpfGain_B;
            uarttransferclass.slotB_CTR.FinalLedCurrent = finalLedCurrent_B;
            uarttransferclass.slotB_CTR.LedSelect = ledSelectB;
            uarttransferclass.slotB_CTR.PartToPartScalar_Blue = PTRCalculation.partToPartScalerBlue;
            uarttransferclass.slotB_CTR.PartToPartScalar_IR = PTRCalculation.partToPartScalerIR;

            uarttransferclass.slotA_CTR.PartToPartScalar_Blue = 0;
            uarttransferclass.slotA_CTR.PartToPartScalar_IR = 0;
        }

        /// <summary>
        /// Refreshes slot A's transfer structure from the stored values. The ref argument is passed
        /// on to ReadCTRParam, which writes to the shared structures rather than to it.
        /// </summary>
        public void getCTRParamA(ref M2M2UARTTransferClass.CTR_PARAM slot_CTR)
        {
            ReadCTRParam(ENABLED_SLOT.SLOTA, ref slot_CTR);
        }

        public void getCTRParamB(ref M2M2UARTTransferClass.CTR_PARAM slot_CTR)
        {
            ReadCTRParam(ENABLED_SLOT.SLOTB, ref slot_CTR);
        }

        /// <summary>
        /// Re-runs the slot's update from stored values without reading registers again; NONE does
        /// nothing.
        /// </summary>
        private void ReadCTRParam(ENABLED_SLOT ActiveSlot, ref M2M2UARTTransferClass.CTR_PARAM slot_CTR)
        {
            switch (ActiveSlot)
            {
                case ENABLED_SLOT.SLOTA:
                    UpdateCTRParamA();
                    break;
                case ENABLED_SLOT.SLOTB:
                    UpdateCTRParamB();
                    break;
            }
        }

        /// <summary>
        /// Reads PD_SELECT over I2C. Bits 0–1 are slot A's LED select and bits 2–3 are slot B's.
        /// The select is stored before its current is computed, because PTRCalculation later reads
        /// ledSelectA/B.
        /// </summary>
        private double GetFinalLedCurrent(ENABLED_SLOT ActiveSlot)
        {
            double value = 0;

            try
            {
                regValue = (ushort)m_rc.I2CGetRegisterValue("PD_SELECT");

                switch (ActiveSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        ledSelectA = (int)m_bvc.getBitValues(regValue, 0, 1);
                        value = GetFinalLedCurrent_X(ledSelectA);
                        break;

                    case ENABLED_SLOT.SLOTB:
                        ledSelectB = (int)m_bvc.getBitValues(regValue, 2, 3);
                        value = GetFinalLedCurrent_X(ledSelectB);
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetFinalLedCurrent API in CTRCalculation Class " + e);
            }
            return value;


        }

        /// <summary>
        /// Computes the LED current from the selected LED's coarse, fine and scale fields as (50.3
        /// + 19.8·coarse) × (0.74 + 0.022·fine) × scale factor.
        /// </summary>
        private double GetFinalLedCurrent_X(int ledSelect)
        {
            float Iled_coarse = 0, Iled_fine = 0, Iled_scale = 0, Icoarse = 0, Ifine = 0, Iscale = 0;
            double ledCurrent = 0;
            // An LED select of 0 skips all register reads and returns 0, which makes
            // CalculateCTRParameters return 0 for that slot.
            if (ledSelect != 0)
            {
                // Register and field names are built from the select number, so select 2 reads
                // LED2_DRV/ILED2_COARSE, LED_TRIM/ILED2_FINE and LED2_DRV/ILED2_SCALE.
                Iled_coarse = m_rc.I2CGetRegisterFieldValue("LED" + ledSelect + "_DRV", "ILED" + ledSelect + "_COARSE");
                Iled_fine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED" + ledSelect + "_FINE");
                Iled_scale = m_rc.I2CGetRegisterFieldValue("LED" + ledSelect + "_DRV", "ILED" + ledSelect + "_SCALE");


                // Worked example: coarse 2, fine 10, scale 1 gives 89.9 × 0.96 × 1 = 86.304. With
                // scale 0 the factor becomes 0.1 or 0.4 depending on the chip id branch.
                Icoarse = 50.3f + 19.8f * Iled_coarse;
                Ifine = 0.74f + 0.022f * Iled_fine;
                if (m_driverclass.chipid >= 2326)
                    Iscale = (0.1f + 0.9f * Iled_scale);
                else
                    Iscale = (0.4f + 0.6f * Iled_scale);

                ledCurrent = (Icoarse * Ifine * Iscale);
            }
            return ledCurrent;
        }

        /// <summary>
        /// Turns one sample value into a CTR figure for a slot, using the values stored by the last
        /// init for that slot; without an init they are all 0.
        /// </summary>
        public static double CalculateCTRParameters(double Sample, ENABLED_SLOT activeSlot)
        {
            double returnValue = 0;
            double CTR = 0;
            double Iq = 0, Io = 0;
            double Vs = 0;
            double TIA_IN_GAIN = 0;
            double LED_DRIVE_TIME = 0;
            double Nled = 0;
            double BPF_GAIN = 0;

            try
            {
                // Iq is the same for both slots, about 9.23e-16 per count; Io scales it by the
                // sample.
                Iq = CAPACITANCE * VOLTAGE / (CONSTANT);
                switch (activeSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        Vs = Iq;
                        Io = Vs * Sample;
                        // The integrator value is cast to double so this is a real division:
                        // 400000 / (2 × 200000) = 1.
                        TIA_IN_GAIN = (double)(integratorValueA) / (2 * tiaGainA);
                        BPF_GAIN = 1 / bpfGain_A;
                        // The pulse width is taken as microseconds and inverted, so a width of 2
                        // gives 500000.
                        LED_DRIVE_TIME = 1 / (ledPulseWidthA * Math.Pow(10, -6));
                        Nled = Io / numberOfPulsesA;
                        CTR = Nled * TIA_IN_GAIN * BPF_GAIN * LED_DRIVE_TIME;
                        // Worked example: sample 100000, 8 pulses, ratio 1, BPF gain 1, width 2
                        // gives Io ≈ 9.23e-11, Nled ≈ 1.15e-11, CTR ≈ 5.77e-6. Then ×1e9 / LED
                        // current 100 ≈ 57.7; a zero LED current returns 0.
                        if (finalLedCurrent_A != 0)
                        {
                            returnValue = (CTR * Math.Pow(10, 9)) / finalLedCurrent_A;
                        }
                        else
                        { returnValue = 0; }
                        break;

                    case ENABLED_SLOT.SLOTB:
                        Vs = Iq;
                        Io = Vs * Sample;
                        TIA_IN_GAIN = (double)(integratorValueB) / (2 * tiaGainB);
                        BPF_GAIN = 1 / bpfGain_B;
                        LED_DRIVE_TIME = 1 / (ledPulseWidthB * Math.Pow(10, -6));
                        Nled = Io / numberOfPulsesB;
                        CTR = Nled * TIA_IN_GAIN * BPF_GAIN * LED_DRIVE_TIME;
                        if (finalLedCurrent_B != 0)
                        {
                            returnValue = (CTR * Math.Pow(10, 9)) / finalLedCurrent_B;
                        }
                        else
                        { returnValue = 0; }
                        break;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CalculateCTRParameters API in CTRCalculation Class = " + e);
            }

            return returnValue;
        }

        /// <summary>
        /// Maps the 2-bit integrator field to ohms: 0 to 400k, 1 to 200k, and 2 and any other value
        /// to 100k.
        /// </summary>
        private static int GetIntegratorOhmsValue(int value)
        {
            switch (value)
            {
                case 0: //00
                    return KILO_OHM_400;
                case 1: //01
                    return KILO_OHM_200;
                case 2: //10
                    return KILO_OHM_100;
                default:
                    return KILO_OHM_100;
            }
        }

        /// <summary>
        /// Maps the TIA index to ohms: 0 to 200k, 1 to 100k, 2 to 50k, 3 to 25k; any other index
        /// returns 0.
        /// </summary>
        private static int GetTIAGainValue(int value)
        {
            switch (value)
            {
                case 0: //0000
                    return KILO_OHM_200;
                case 1: //0001
                    return KILO_OHM_100;
                case 2: //0010
                    return KILO_OHM_50;
                case 3: //0011
                    return KILO_OHM_25;
                default:
                    return 0;
            }
        }

        public static CTRCalculation CTRInstance
        {
            get { return CTRCalculation.m_instance; }// Return the Instance
        }

        /// <summary>
        /// Row comes from pulse width: 0 and 1 both use row 0, 2 to 4 use rows 1 to 3, and anything
        /// above MAX_CTR_PULSEWIDTH uses row 3. Column is the TIA index, with 25K sharing the 50K
        /// column.
        /// </summary>
        private static double GetBPFValueFromLookUpTable(int LedPulse, int TIAGain)
        {
            double bpfGain = 0;
            if (LedPulse > MAX_CTR_PULSEWIDTH)
            {
                LedPulse = 3;
            }
            else if (LedPulse != 0)
            {
                LedPulse = LedPulse - 1;
            }

            if (TIAGain == TIA_GAIN_25K)
            {
                TIAGain = TIA_GAIN_50K;
            }

            // Examples: width 2 with TIA index 1 gives 0.89; width 6 with TIA index 3 gives row 3,
            // column 2, 0.72.
            bpfGain = bpfLookUpTable[LedPulse, TIAGain];
            return bpfGain;
        }
    }
}
