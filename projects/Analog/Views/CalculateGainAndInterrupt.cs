/*
 * Computes a gain ratio for slots A and B from device registers and per-LED coefficients.
 * Calculate_Gain_X drives the whole path. It reads each slot's LED selection and drive current,
 * derives the blue and IR gain and intercept from coefficients on HighLevel, and picks the pair
 * that matches each slot. It then divides a device line (gain times current plus intercept) by a
 * nominal line built from the fixed mean constants. get_GAIN_CALC_X returns the cached results, so
 * Calculate_Gain_X must run first, and each step only logs exceptions.
 */
using System;

namespace Analog.Views
{
    using Analog.Register;
    using Analog.DriverClasses;
    using Analog.CfgSupport;
    public class CalculateGainandInterrupt
    {
        public HighLevel highlevelwindow;
        protected RegisterClass m_rc;
        private readonly DriverClass m_driverclass;
        protected BitValuesClass m_bvc = new BitValuesClass();

        private const int BLUE_LED = 1;
        private const int IR = 3;

        private const int BLUE_MEAN_GAIN = 17;
        private const int IR_MEAN_GAIN = 34;

        private const int BLUE_MEAN_INTERCEPT = 622;
        private const int IR_MEAN_INTERCEPT = 128;

        public double GAIN_CALC_A { get; set; }
        public double GAIN_CALC_B { get; set; }
        private double xGAIN_A { get; set; }
        private double xINTERCEPT_A { get; set; }
        private double x_MEAN_GAIN_A { get; set; }
        private double x_MEAN_GAIN_B { get; set; }
        private double x_MEAN_INTERCEPT_A { get; set; }
        private double x_MEAN_INTERCEPT_B { get; set; }
        private double xGAIN_B { get; set; }
        private double xINTERCEPT_B { get; set; }
        private double DeviceScalar_A { get; set; }
        private double NominalScalar_A { get; set; }
        private double DeviceScalar_B { get; set; }
        private double NominalScalar_B { get; set; }
        private double BLUE_GAIN { get; set; }
        private double BLUE_INTERCEPT { get; set; }
        private double IR_GAIN { get; set; }
        private double IR_INTERCEPT { get; set; }
        /// <summary>
        /// Set as a side effect of GetFinalLedCurrent and read later by Update_xGain_xIntercept, so
        /// the current must be read before the coefficients are chosen.
        /// </summary>
        private int ledSelectA { get; set; }
        private int ledSelectB { get; set; }
        private double finalLedCurrent_A { get; set; }
        private double finalLedCurrent_B { get; set; }

        public CalculateGainandInterrupt()
        {
            highlevelwindow = HighLevel.Instance;
            m_rc = RegisterClass.ADPDRegInstance;
            m_driverclass = DriverClass.Instance;
        }

        /// <summary>
        /// The shared instance is reached through Instance, but the constructor stays public. Every
        /// instance takes the HighLevel, RegisterClass and DriverClass singletons.
        /// </summary>
        private static readonly CalculateGainandInterrupt m_instance = new CalculateGainandInterrupt();
        public static CalculateGainandInterrupt Instance
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// Returns the ratio cached by the last Calculate_Gain_X run. It gives 0 for any slot other
        /// than A or B, and 0 for A or B before any run.
        /// </summary>
        public double get_GAIN_CALC_X(ENABLED_SLOT activeslot)
        {
            switch (activeslot)
            {
                case ENABLED_SLOT.SLOTA:
                    {
                        return GAIN_CALC_A;
                    }
                case ENABLED_SLOT.SLOTB:
                    {
                        return GAIN_CALC_B;
                    }
            }
            return 0;
        }

        private double GetFinalLedCurrent(ENABLED_SLOT ActiveSlot)
        {
            double FinalLEDCurrent = 0;
            try
            {
                // Slot A's LED selection is taken from positions 0 and 1 of PD_SELECT and slot B's
                // from positions 2 and 3, both through getBitValues.
                int value = m_rc.I2CGetRegisterValue("PD_SELECT", false);
                switch (ActiveSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        {
                            ledSelectA = m_bvc.getBitValues(value, 0, 1);
                            FinalLEDCurrent = GetSelectedLedCurrent_X(ledSelectA);
                            break;
                        }
                    case ENABLED_SLOT.SLOTB:
                        {
                            ledSelectB = m_bvc.getBitValues(value, 2, 3);
                            FinalLEDCurrent = GetSelectedLedCurrent_X(ledSelectB);
                            break;
                        }
                }
            }
            catch (Exception expcetion)
            {
                // If the PD_SELECT read throws, the current is 0 and the slot's LED selection
                // keeps its earlier value.
                Console.WriteLine("Exception in GetFinalLedCurrent API in CTRCalculation Class " + expcetion);
            }
            return FinalLEDCurrent;
        }
        /// <summary>
        /// Selection 0 yields 0. Other selections build register and field names from the number:
        /// selection 3 reads ILED3_COARSE and ILED3_SCALE from LED3_DRV and ILED3_FINE from
        /// LED_TRIM.
        /// </summary>
        private double GetSelectedLedCurrent_X(int ledSelect)
        {
            double ILED = 0;
            if (ledSelect != 0)
            {
                var LedX_DRV_Iled_Coarse = m_rc.I2CGetRegisterFieldValue("LED" + ledSelect + "_DRV", "ILED" + ledSelect + "_COARSE", false);
                var LEDTRIM_Iled_Fine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED" + ledSelect + "_FINE", false);
                var LedX_DRV_Iled_Scale = m_rc.I2CGetRegisterFieldValue("LED" + ledSelect + "_DRV", "ILED" + ledSelect + "_SCALE", false);

                float FullScaleCoarseILed = 50.3f + 19.8f * LedX_DRV_Iled_Coarse;
                float FullScaleFineILED = 0.74f + 0.022f * LEDTRIM_Iled_Fine;
                float LedXDriveCurrent = 0f;

                // Chip ids of 2326 and above use the other scale mapping, so a scale of 0 gives
                // 0.1 instead of 0.4.
                if (m_driverclass.chipid < 2326)
                {
                    LedXDriveCurrent = 0.4f + 0.6f * LedX_DRV_Iled_Scale;

                }
                else
                {
                    LedXDriveCurrent = 0.1f + 0.9f * LedX_DRV_Iled_Scale;
                }
                // Worked example: coarse 0, fine 0 and scale 1 on a chip id below 2326 give 50.3 ×
                // 0.74 × 1.0 ≈ 37.22.
                ILED = FullScaleCoarseILed * FullScaleFineILED * LedXDriveCurrent;
            }
            return ILED;
        }

        private void Calculate_LEDx_Gain_Intercept()
        {
            try
            {
                // A gain coefficient of 112 gives exactly 17 for blue and 34 for IR, the same as
                // the mean constants. An intercept coefficient of 128 gives an intercept of 0.
                BLUE_GAIN = 0.066406250 * (highlevelwindow.LED1_GAIN_COEFF_VAL - 112) + 17;
                BLUE_INTERCEPT = 8 * (highlevelwindow.LED1_INT_COEFF_VAL - 128);
                IR_GAIN = 0.132812500 * (highlevelwindow.LED3_GAIN_COEFF_VAL - 112) + 34;
                IR_INTERCEPT = 5 * (highlevelwindow.LED3_INT_COEFF_VAL - 128);
            }
            catch (Exception exception)
            {
                Console.WriteLine("EXception in Calculate_LEDx_Gain_Intercept API = " + exception);
            }
        }

        public void Calculate_Gain_X()
        {
            try
            {
                // These two calls set ledSelectA and ledSelectB, which Update_xGain_xIntercept
                // reads below, so they must come first.
                finalLedCurrent_A = GetFinalLedCurrent(ENABLED_SLOT.SLOTA);
                finalLedCurrent_B = GetFinalLedCurrent(ENABLED_SLOT.SLOTB);
                Calculate_LEDx_Gain_Intercept();
                Update_xGain_xIntercept(ENABLED_SLOT.SLOTA);
                Update_xGain_xIntercept(ENABLED_SLOT.SLOTB);
                // Example for a blue LED with coefficients 112 and 128 and a current of 37.22: the
                // device scalar is about 632.8 and the nominal scalar is 632.8 + 622 ≈ 1254.8, so
                // the ratio is about 0.504.
                DeviceScalar_A = (xGAIN_A * finalLedCurrent_A + xINTERCEPT_A);
                DeviceScalar_B = (xGAIN_B * finalLedCurrent_B + xINTERCEPT_B);
                NominalScalar_A = (x_MEAN_GAIN_A * finalLedCurrent_A + x_MEAN_INTERCEPT_A);
                NominalScalar_B = (x_MEAN_GAIN_B * finalLedCurrent_B + x_MEAN_INTERCEPT_B);
                // A zero nominal scalar skips the division and leaves the slot's previous ratio in
                // place (0 before any successful run).
                if (NominalScalar_A != 0)
                {
                    GAIN_CALC_A = DeviceScalar_A / NominalScalar_A;
                }
                if (NominalScalar_B != 0)
                {
                    GAIN_CALC_B = DeviceScalar_B / NominalScalar_B;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception in Calculate_Gain_X API = " + exception);
            }
        }
        /// <summary>
        /// Only selections 1 (blue) and 3 (IR) have coefficient sets. Any other selection leaves
        /// the slot's four fields unchanged, which are all zero if they were never set.
        /// </summary>
        private void Update_xGain_xIntercept(ENABLED_SLOT e_slot)
        {
            try
            {
                switch (e_slot)
                {
                    case ENABLED_SLOT.SLOTA:
                        {
                            if (ledSelectA == BLUE_LED)
                            {
                                xGAIN_A = BLUE_GAIN;
                                xINTERCEPT_A = BLUE_INTERCEPT;
                                x_MEAN_GAIN_A = BLUE_MEAN_GAIN;
                                x_MEAN_INTERCEPT_A = BLUE_MEAN_INTERCEPT;
                            }
                            else if (ledSelectA == IR)
                            {
                                xGAIN_A = IR_GAIN;
                                xINTERCEPT_A = IR_INTERCEPT;
                                x_MEAN_GAIN_A = IR_MEAN_GAIN;
                                x_MEAN_INTERCEPT_A = IR_MEAN_INTERCEPT;
                            }
                        }
                        break;
                    case ENABLED_SLOT.SLOTB:
                        {
                            if (ledSelectB == BLUE_LED)
                            {
                                xGAIN_B = BLUE_GAIN;
                                xINTERCEPT_B = BLUE_INTERCEPT;
                                x_MEAN_GAIN_B = BLUE_MEAN_GAIN;
                                x_MEAN_INTERCEPT_B = BLUE_MEAN_INTERCEPT;
                            }
                            else if (ledSelectB == IR)
                            {
                                xGAIN_B = IR_GAIN;
                                xINTERCEPT_B = IR_INTERCEPT;
                                x_MEAN_GAIN_B = IR_MEAN_GAIN;
                                x_MEAN_INTERCEPT_B = IR_MEAN_INTERCEPT;
                            }
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception in Update_cGain_xIntercept API = " + exception);
            }
        }
    }
}
