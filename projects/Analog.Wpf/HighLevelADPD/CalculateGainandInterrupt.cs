/*
 * Computes a gain ratio for each of two time slots, A and B, from the LED drive current set in
 * device registers and from calibration coefficients held by the shared high-level parameter
 * object. Calculate_Gain_X runs the whole sequence. It reads each slot's LED selection and current
 * through the register class, picks slope and intercept values by module ID, and assigns them to
 * each slot. It then divides a device line value by a nominal line value. Results are stored in
 * GAIN_CALC_A and GAIN_CALC_B, which get_GAIN_CALC_X returns by slot.
 */
using Analog;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Register;
using System;

namespace HighLevelADPD
{
    public class CalculateGainandInterrupt
    {
        /// <summary>
        /// Shared instance exposed by Instance; because the constructor is public, other instances
        /// can still be created, each with its own separate state.
        /// </summary>
        private static readonly CalculateGainandInterrupt m_instance = new CalculateGainandInterrupt();

        public HighlevelParam highlevelparam;

        protected RegisterClass m_rc;

        protected BitValuesClass m_bvc = new BitValuesClass();

        private readonly DriverClass m_driverclass;

        private const int BLUE_LED = 1;

        private const int IR = 3;

        private const int BLUE_MEAN_GAIN_LOW = 17;

        private const int IR_MEAN_GAIN_LOW = 34;

        private const int BLUE_MEAN_GAIN_HIGH = 21;

        private const int IR_MEAN_GAIN_HIGH = 42;

        private const int BLUE_MEAN_INTERCEPT_LOW = 622;

        private const int IR_MEAN_INTERCEPT_LOW = 128;

        private const int BLUE_MEAN_INTERCEPT_HIGH = 753;

        private const int IR_MEAN_INTERCEPT_HIGH = 156;

        /// <summary>
        /// Result ratios written by Calculate_Gain_X. They start at 0 and keep their previous value
        /// whenever the matching nominal divisor is zero.
        /// </summary>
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

        private double BLUE_MEAN_GAIN { get; set; }

        private double BLUE_MEAN_INTERCEPT { get; set; }

        private double IR_MEAN_GAIN { get; set; }

        private double IR_MEAN_INTERCEPT { get; set; }

        /// <summary>
        /// Set by GetFinalLedCurrent from PD_SELECT and read by Update_xGain_xIntercept. Only the
        /// values 1 and 3 select a coefficient set.
        /// </summary>
        public int ledSelectA { get; set; }

        public int ledSelectB { get; set; }

        private double finalLedCurrent_A { get; set; }

        private double finalLedCurrent_B { get; set; }

        /// <summary>
        /// Binds to the shared parameter, register and driver instances, so every calculation reads
        /// the same device state.
        /// </summary>
        public CalculateGainandInterrupt()
        {
            highlevelparam = HighlevelParam.Instance;
            m_rc = RegisterClass.ADPDRegInstance;
            m_driverclass = DriverClass.Instance;
        }

        public static CalculateGainandInterrupt Instance => m_instance;

        /// <summary>
        /// Returns the last stored result for the slot without recomputing it, or 0.0 for any other
        /// slot value.
        /// </summary>
        public double get_GAIN_CALC_X(ENABLED_SLOT activeslot)
        {
            switch (activeslot)
            {
                case ENABLED_SLOT.SLOTA:
                    return GAIN_CALC_A;
                case ENABLED_SLOT.SLOTB:
                    return GAIN_CALC_B;
            }
            return 0.0;
        }

        /// <summary>
        /// Returns 0.0 if a register read throws, because the exception is caught and only logged.
        /// It also stores the slot's LED selection as a side effect.
        /// </summary>
        private double GetFinalLedCurrent(ENABLED_SLOT ActiveSlot)
        {
            double ledCurrent = 0.0;
            try
            {
                // PD_SELECT holds the selections for both slots. Slot A is taken with positions 0
                // and 1 passed to getBitValues, and slot B with 2 and 3.
                int pdSelect = m_rc.I2CGetRegisterValue("PD_SELECT", false);
                switch (ActiveSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        ledSelectA = m_bvc.getBitValues(pdSelect, 0, 1);
                        ledCurrent = GetSelectedLedCurrent_X(ledSelectA);
                        break;
                    case ENABLED_SLOT.SLOTB:
                        ledSelectB = m_bvc.getBitValues(pdSelect, 2, 3);
                        ledCurrent = GetSelectedLedCurrent_X(ledSelectB);
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetFinalLedCurrent API in CTRCalculation Class " + ex);
            }
            return ledCurrent;
        }

        private double GetSelectedLedCurrent_X(int ledSelect)
        {
            double ledCurrent = 0.0;
            // A selection of 0 skips all register reads, so the current stays 0.0.
            if (ledSelect != 0)
            {
                // Register and field names are built from the selection number; for example, 3
                // gives LED3_DRV and ILED3_COARSE.
                int coarse = m_rc.I2CGetRegisterFieldValue("LED" + ledSelect + "_DRV", "ILED" + ledSelect + "_COARSE", false);
                int fine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED" + ledSelect + "_FINE", false);
                int scale = m_rc.I2CGetRegisterFieldValue("LED" + ledSelect + "_DRV", "ILED" + ledSelect + "_SCALE", false);
                float coarseCurrent = 50.3f + 19.8f * coarse;
                float trimFactor = 0.74f + 0.022f * fine;
                float scaleFactor = 0f;
                // Example with coarse 0, fine 0 and scale 1: 50.3 × 0.74 × 1.0 ≈ 37.22 in this
                // branch. With scale 0 the factor is 0.1 here and 0.4 in the other branch.
                if (m_driverclass.chipid >= 2326)
                {
                    scaleFactor = 0.1f + 0.9f * scale;
                }
                else
                {
                    scaleFactor = 0.4f + 0.6f * scale;
                }
                ledCurrent = coarseCurrent * trimFactor * scaleFactor;
            }
            return ledCurrent;
        }

        private void Calculate_LEDx_Gain_Intercept()
        {
            try
            {
                // Worked case for this branch: an LED1 gain coefficient of 120 gives 0.06640625 ×
                // 8 + 17 = 17.53, and a coefficient of 112 gives exactly the mean gain of 17.
                if (highlevelparam.MODULE_ID <= 31)
                {
                    BLUE_GAIN = 0.06640625 * (highlevelparam.LED1_GAIN_COEFF_VAL - 112.0) + 17.0;
                    BLUE_INTERCEPT = 8.0 * (highlevelparam.LED1_INT_COEFF_VAL - 128.0);
                    IR_GAIN = 0.1328125 * (highlevelparam.LED3_GAIN_COEFF_VAL - 112.0) + 34.0;
                    IR_INTERCEPT = 5.0 * (highlevelparam.LED3_INT_COEFF_VAL - 128.0);
                    BLUE_MEAN_GAIN = 17.0;
                    BLUE_MEAN_INTERCEPT = 622.0;
                    IR_MEAN_GAIN = 34.0;
                    IR_MEAN_INTERCEPT = 128.0;
                }
                else
                {
                    // For module IDs above 31 the slopes and base gains are larger, and intercept
                    // coefficients are offset by 80 instead of 128.
                    BLUE_GAIN = 0.08203125 * (highlevelparam.LED1_GAIN_COEFF_VAL - 112.0) + 21.0;
                    BLUE_INTERCEPT = 8.0 * (highlevelparam.LED1_INT_COEFF_VAL - 80.0);
                    IR_GAIN = 0.1640625 * (highlevelparam.LED3_GAIN_COEFF_VAL - 112.0) + 42.0;
                    IR_INTERCEPT = 5.0 * (highlevelparam.LED3_INT_COEFF_VAL - 80.0);
                    BLUE_MEAN_GAIN = 21.0;
                    BLUE_MEAN_INTERCEPT = 753.0;
                    IR_MEAN_GAIN = 42.0;
                    IR_MEAN_INTERCEPT = 156.0;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in Calculate_LEDx_Gain_Intercept API = " + ex);
            }
        }

        /// <summary>
        /// The order of steps matters. The current reads set ledSelectA and ledSelectB, which
        /// Update_xGain_xIntercept needs, and the coefficient pass must fill the LED values before
        /// they are copied into each slot.
        /// </summary>
        public void Calculate_Gain_X()
        {
            try
            {
                finalLedCurrent_A = GetFinalLedCurrent(ENABLED_SLOT.SLOTA);
                finalLedCurrent_B = GetFinalLedCurrent(ENABLED_SLOT.SLOTB);
                Calculate_LEDx_Gain_Intercept();
                Update_xGain_xIntercept(ENABLED_SLOT.SLOTA);
                Update_xGain_xIntercept(ENABLED_SLOT.SLOTB);
                // Each scalar is a straight line in LED current. The device line uses the
                // coefficient-derived slope and intercept, and the nominal line uses the fixed
                // mean values.
                DeviceScalar_A = xGAIN_A * finalLedCurrent_A + xINTERCEPT_A;
                DeviceScalar_B = xGAIN_B * finalLedCurrent_B + xINTERCEPT_B;
                NominalScalar_A = x_MEAN_GAIN_A * finalLedCurrent_A + x_MEAN_INTERCEPT_A;
                NominalScalar_B = x_MEAN_GAIN_B * finalLedCurrent_B + x_MEAN_INTERCEPT_B;
                // A zero nominal value leaves the previous result unchanged. This can happen on a
                // first run in which no coefficient set was copied, because the per-slot fields
                // are still 0.
                if (NominalScalar_A != 0.0)
                {
                    GAIN_CALC_A = DeviceScalar_A / NominalScalar_A;
                }
                if (NominalScalar_B != 0.0)
                {
                    GAIN_CALC_B = DeviceScalar_B / NominalScalar_B;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Calculate_Gain_X API = " + ex);
            }
        }

        private void Update_xGain_xIntercept(ENABLED_SLOT e_slot)
        {
            try
            {
                switch (e_slot)
                {
                    case ENABLED_SLOT.SLOTA:
                        // Selections other than 1 and 3 copy nothing, so the slot keeps the values
                        // from an earlier call.
                        if (ledSelectA == 1)
                        {
                            xGAIN_A = BLUE_GAIN;
                            xINTERCEPT_A = BLUE_INTERCEPT;
                            x_MEAN_GAIN_A = BLUE_MEAN_GAIN;
                            x_MEAN_INTERCEPT_A = BLUE_MEAN_INTERCEPT;
                        }
                        else if (ledSelectA == 3)
                        {
                            xGAIN_A = IR_GAIN;
                            xINTERCEPT_A = IR_INTERCEPT;
                            x_MEAN_GAIN_A = IR_MEAN_GAIN;
                            x_MEAN_INTERCEPT_A = IR_MEAN_INTERCEPT;
                        }
                        break;
                    case ENABLED_SLOT.SLOTB:
                        if (ledSelectB == 1)
                        {
                            xGAIN_B = BLUE_GAIN;
                            xINTERCEPT_B = BLUE_INTERCEPT;
                            x_MEAN_GAIN_B = BLUE_MEAN_GAIN;
                            x_MEAN_INTERCEPT_B = BLUE_MEAN_INTERCEPT;
                        }
                        else if (ledSelectB == 3)
                        {
                            xGAIN_B = IR_GAIN;
                            xINTERCEPT_B = IR_INTERCEPT;
                            x_MEAN_GAIN_B = IR_MEAN_GAIN;
                            x_MEAN_INTERCEPT_B = IR_MEAN_INTERCEPT;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Update_cGain_xIntercept API = " + ex);
            }
        }
    }
}
