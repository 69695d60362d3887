/*
 * Converts a CTR value for slot A or B into a PTR value by dividing it by a PDET amps-per-watt
 * figure and by the LED's watts per amp. Both factors are chosen from the LedSelect field of
 * ParseM2M2headerClass.ctrA or ctrB, where 1 is the blue LED and 3 is IR. Watts per amp is a
 * nominal figure times a derating factor times a part-to-part scaler. For blue, the derating is a
 * cubic in the slot's final LED current read through CalculateCTR; for IR it is fixed at 1. Any
 * other LedSelect value or slot makes the lookups return 0, and the conversion then returns 0.
 */
using System;

namespace LogHandlerSpO2
{
    /// <summary>
    /// All behaviour is static; the single instance returned by Instance carries no state of its
    /// own.
    /// </summary>
    class CalculatePTR
    {
        const int BLUE_LED = 1;
        const int IR = 3;
        /// <summary>
        /// Coefficients of the blue derating polynomial in getDeratingFactorBlue, lowest power
        /// first.
        /// </summary>
        const double A0 = 0.98976;
        const double A1 = -0.0051448;
        const double A2 = 0.000020287;
        const double A3 = -0.000000029645;
        const double BLUE_PDET_AMPS_PER_WATT = 0.26;
        const double IR_PDET_AMPS_PER_WATT = 0.41;
        const double BLUE_NOMINAL_WATTS_PER_AMP = 0.38;
        const double IR_NOMINAL_WATTS_PER_AMP = 0.22;
        const double IR_DERATING_FACTOR = 1;
        const double PART_TO_PART_SCALER = 1;
        /// <summary>
        /// Device scalers read by getPartToPartScaler. They start at 1, so results are unscaled
        /// until SetPartToPartScalerValue runs, and because they are static they affect every later
        /// conversion in the process.
        /// </summary>
        static private double partToPartScalerBlue = 1;
        static private double partToPartScalerIR = 1;
        private static readonly CalculatePTR m_instance
            = new CalculatePTR();

        public static CalculatePTR Instance
        {
            get
            {

                return m_instance;
            }
        }
        /// <summary>
        /// Replaces both scalers together; later conversions pick the blue or IR one by LedSelect.
        /// Passing 0 makes watts per amp 0, and CTR_TO_PTR_CONVERSION then returns 0.
        /// </summary>
        public static void SetPartToPartScalerValue(double deviceScalerBlue, double deviceScalerIR)
        {

            partToPartScalerBlue = deviceScalerBlue;
            partToPartScalerIR = deviceScalerIR;

        }
        /// <summary>
        /// Returns 0.26 for blue (LedSelect 1), 0.41 for IR (3), and 0 for any other LED or for
        /// NONE; CTR_TO_PTR_CONVERSION treats that 0 as no result.
        /// </summary>
        private static double getPdetAmpsPerWatt(CalculateCTR.ENABLED_SLOT ActiveSlot)
        {
            double getPdetAmps = 0;
            try
            {
                switch (ActiveSlot)
                {
                    case CalculateCTR.ENABLED_SLOT.SLOTA:
                        if (ParseM2M2headerClass.ctrA.LedSelect == BLUE_LED)
                        {
                            getPdetAmps = BLUE_PDET_AMPS_PER_WATT;
                        }
                        else if (ParseM2M2headerClass.ctrA.LedSelect == IR)
                        {
                            getPdetAmps = IR_PDET_AMPS_PER_WATT;
                        }
                        break;
                    case CalculateCTR.ENABLED_SLOT.SLOTB:
                        if (ParseM2M2headerClass.ctrB.LedSelect == BLUE_LED)
                        {
                            getPdetAmps = BLUE_PDET_AMPS_PER_WATT;
                        }
                        else if (ParseM2M2headerClass.ctrB.LedSelect == IR)
                        {
                            getPdetAmps = IR_PDET_AMPS_PER_WATT;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in getPdetAmpsPerWatt API in PTRCalculation Class = " + ex);
            }
            return getPdetAmps;
        }

        /// <summary>
        /// Multiplies nominal watts per amp, the derating factor and the part-to-part scaler, and
        /// each helper re-reads LedSelect itself. Blue at a final LED current of 10 with scaler 1
        /// gives 0.38 * 0.9403 ≈ 0.3573; IR gives 0.22 * 1 * scaler.
        /// </summary>
        private static double getLedWattsPerAmp(CalculateCTR.ENABLED_SLOT ActiveSlot)
        {
            double getLedWattsPerAmpsValue = 0;
            try
            {
                switch (ActiveSlot)
                {

                    case CalculateCTR.ENABLED_SLOT.SLOTA:
                        if (ParseM2M2headerClass.ctrA.LedSelect == BLUE_LED)
                        {
                            getLedWattsPerAmpsValue = getNominalWattsPerAmp(ActiveSlot) * getDeratingFactorBlue(ActiveSlot) * getPartToPartScaler(ActiveSlot);
                        }
                        else if (ParseM2M2headerClass.ctrA.LedSelect == IR)
                        {
                            getLedWattsPerAmpsValue = getNominalWattsPerAmp(ActiveSlot) * IR_DERATING_FACTOR * getPartToPartScaler(ActiveSlot);
                        }
                        break;
                    case CalculateCTR.ENABLED_SLOT.SLOTB:
                        if (ParseM2M2headerClass.ctrB.LedSelect == BLUE_LED)
                        {
                            getLedWattsPerAmpsValue = getNominalWattsPerAmp(ActiveSlot) * getDeratingFactorBlue(ActiveSlot) * getPartToPartScaler(ActiveSlot);
                        }
                        else if (ParseM2M2headerClass.ctrB.LedSelect == IR)
                        {
                            getLedWattsPerAmpsValue = getNominalWattsPerAmp(ActiveSlot) * IR_DERATING_FACTOR * getPartToPartScaler(ActiveSlot);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in getLedWattPerAmp API in PTRCalculation Class = " + ex);
            }
            return getLedWattsPerAmpsValue;
        }
        /// <summary>
        /// Nominal output per amp: 0.38 for blue, 0.22 for IR, 0 otherwise.
        /// </summary>
        private static double getNominalWattsPerAmp(CalculateCTR.ENABLED_SLOT ActiveSlot)
        {
            double getNominalValue = 0;
            try
            {
                switch (ActiveSlot)
                {

                    case CalculateCTR.ENABLED_SLOT.SLOTA:
                        if (ParseM2M2headerClass.ctrA.LedSelect == BLUE_LED)
                        {
                            getNominalValue = BLUE_NOMINAL_WATTS_PER_AMP;
                        }
                        else if (ParseM2M2headerClass.ctrA.LedSelect == 3)
                        {
                            getNominalValue = IR_NOMINAL_WATTS_PER_AMP;
                        }
                        break;
                    case CalculateCTR.ENABLED_SLOT.SLOTB:
                        if (ParseM2M2headerClass.ctrB.LedSelect == BLUE_LED)
                        {
                            getNominalValue = BLUE_NOMINAL_WATTS_PER_AMP;
                        }
                        else if (ParseM2M2headerClass.ctrB.LedSelect == IR)
                        {
                            getNominalValue = IR_NOMINAL_WATTS_PER_AMP;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in getNominalattsPerAmps in PTRCalculation Class = " + ex);
            }
            return getNominalValue;
        }
        private static double getDeratingFactorBlue(CalculateCTR.ENABLED_SLOT ActiveSlot)
        {
            double getDerating = 0;
            double getCurrentValue = 0;
            try
            {
                switch (ActiveSlot)
                {
                    case CalculateCTR.ENABLED_SLOT.SLOTA:

                        getCurrentValue = CalculateCTR.getCalculatedLedCurrrent(CalculateCTR.ENABLED_SLOT.SLOTA);

                        break;
                    case CalculateCTR.ENABLED_SLOT.SLOTB:
                        getCurrentValue = CalculateCTR.getCalculatedLedCurrrent(CalculateCTR.ENABLED_SLOT.SLOTB);
                        break;
                }
                getDerating = (A0) + (A1 * getCurrentValue) + (A2 * Math.Pow(getCurrentValue, 2)) + (A3 * Math.Pow(getCurrentValue, 3));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in getDeratingFactor API in PTRCalculation Class = " + ex);
            }
            return getDerating;
        }

        /// <summary>
        /// Picks the blue or IR scaler for the slot's LED; any other LedSelect value or NONE gives
        /// 0.
        /// </summary>
        private static double getPartToPartScaler(CalculateCTR.ENABLED_SLOT ActiveSlot)
        {
            double scaler = 0;
            try
            {

                switch (ActiveSlot)
                {
                    case CalculateCTR.ENABLED_SLOT.SLOTA:
                        if (ParseM2M2headerClass.ctrA.LedSelect == BLUE_LED)
                        {
                            scaler = partToPartScalerBlue;
                        }
                        else if (ParseM2M2headerClass.ctrA.LedSelect == IR)
                        {
                            scaler = partToPartScalerIR;
                        }
                        break;

                    case CalculateCTR.ENABLED_SLOT.SLOTB:

                        if (ParseM2M2headerClass.ctrB.LedSelect == BLUE_LED)
                        {
                            scaler = partToPartScalerBlue;
                        }
                        else if (ParseM2M2headerClass.ctrB.LedSelect == IR)
                        {
                            scaler = partToPartScalerIR;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in getPartToPartScaler API in PTRCalculation Class = " + ex);
            }
            return scaler;
        }
        /// <summary>
        /// Computes PTR = CTR / A / B, where A comes from getPdetAmpsPerWatt and B from
        /// getLedWattsPerAmp.
        /// </summary>
        public static double CTR_TO_PTR_CONVERSION(double CTR, CalculateCTR.ENABLED_SLOT ActiveSlot)
        {

            double PTR = 0;
            double A = 0;
            double B = 0;

            try
            {
                A = getPdetAmpsPerWatt(ActiveSlot);
                B = getLedWattsPerAmp(ActiveSlot);
                // A zero factor comes from an unknown LED or slot, or from a zero scaler or
                // derating; returning 0 here avoids dividing by zero.
                if (A == 0 || B == 0)
                {
                    return (PTR);
                }
                // Example: IR with scaler 1 and CTR 41 gives A = 0.41 and B = 0.22, so PTR = 41 /
                // 0.41 / 0.22 ≈ 454.5.
                PTR = (CTR * (1 / A) * (1 / B));
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in CTR_TO_PTR_CONVERSION API in PTRCalculation Class = " + ex);
            }
            return PTR;

        }
    }
}
