/*
 * Converts a current-transfer ratio into a power-transfer ratio for one slot. It divides the ratio
 * by the photodetector's amps per watt and by the LED's watts per amp, choosing both from the
 * slot's LedSelect in ParseM2M2headerClass.ctrA or ctrB. Only the blue and IR codes are
 * recognised; for any other code, or for slot NONE, the helpers return 0 and CTR_TO_PTR_CONVERSION
 * returns 0. The LED's watts per amp is a nominal value times a derating factor times a
 * part-to-part scaler. Blue derating is a cubic in the slot's LED current taken from CalculateCTR,
 * while IR uses a fixed factor.
 */
using System;
using System.Linq;

namespace M2M2toJSON
{
    class CalculatePTR
    {
        /// <summary>
        /// These codes are compared against the slot's LedSelect, and any other code leaves every
        /// helper below at its 0 default.
        /// </summary>
        private const int BLUE_LED = 0x01;
        private const int IR = 0x03;

        /* Quadratic Coefficients */
        private const double A0 = 0.98976; // nominal value
        /// <summary>
        /// These are the coefficients of the cubic in LED current evaluated by
        /// getDeratingFactorBlue. At a current of 0 the factor is simply A0.
        /// </summary>
        private const double A1 = -0.0051448;
        private const double A2 = 2.0287E-5;
        private const double A3 = -2.9645E-8;

        private const double BLUE_PDET_AMPS_PER_WATT = 0.26; // value for AFE4404 rev1.1
        private const double IR_PDET_AMPS_PER_WATT = 0.41;   // value for AFE4404 rev1.1

        private const double BLUE_NOMINAL_WATTS_PER_AMP = 0.38; 
        private const double IR_NOMINAL_WATTS_PER_AMP = 0.22;
        /// <summary>
        /// IR gets this fixed derating in place of the current-dependent polynomial used for blue.
        /// </summary>
        private const double IR_DERATING_FACTOR = 1.0;

        private const double PART_TO_PART_SCALER = 1.0; // Typical value
        /// <summary>
        /// These are mutable static state shared by all callers. They start at 1.0 and change only
        /// through SetPartToPartScalerValue.
        /// </summary>
        private static double partToPartScalerBlue = PART_TO_PART_SCALER;
        private static double partToPartScalerIR = PART_TO_PART_SCALER;
        /// <summary>
        /// All fields and methods are static, so this shared instance carries no state of its own.
        /// </summary>
        private static readonly CalculatePTR m_instance = new CalculatePTR();

        public static CalculatePTR Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// The new values apply to every later conversion for both slots. Passing 0 for a colour
        /// makes that LED's watts per amp 0, so CTR_TO_PTR_CONVERSION then returns 0 for it.
        /// </summary>
        public static void SetPartToPartScalerValue(double deviceScalerBlue,double deviceScalerIR)
        {
            partToPartScalerBlue = deviceScalerBlue;
            partToPartScalerIR = deviceScalerIR;
        }

        /* Function to return pdetAmpsPerWatt value */
        private static double getPdetAmpsPerWatt(CalculateCTR.ENABLED_SLOT ActiveSlot)
        {
            // The value stays 0 for NONE or for any LedSelect other than BLUE_LED or IR, and
            // CTR_TO_PTR_CONVERSION treats that 0 as "no result".
            double pdetAMpsPerWattLocal = 0;
            try
            {
                switch (ActiveSlot)
                {
                    case CalculateCTR.ENABLED_SLOT.SLOTA:
                        if (ParseM2M2headerClass.ctrA.LedSelect == BLUE_LED)
                        {
                            pdetAMpsPerWattLocal = BLUE_PDET_AMPS_PER_WATT;
                        }
                        else if (ParseM2M2headerClass.ctrA.LedSelect == IR)
                        {
                            pdetAMpsPerWattLocal = IR_PDET_AMPS_PER_WATT;
                        }
                        break;
                    case CalculateCTR.ENABLED_SLOT.SLOTB:
                        if (ParseM2M2headerClass.ctrB.LedSelect == BLUE_LED)
                        {
                            pdetAMpsPerWattLocal = BLUE_PDET_AMPS_PER_WATT;
                        }
                        else if (ParseM2M2headerClass.ctrB.LedSelect == IR)
                        {
                            pdetAMpsPerWattLocal = IR_PDET_AMPS_PER_WATT;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in getPdetAmpsPerWatt API in PTRCalculation Class = " + e);
            }
            return pdetAMpsPerWattLocal;
        }

        /* Function to return ledWattsPerAmp value */
        private static double getLedWattsPerAmp(CalculateCTR.ENABLED_SLOT ActiveSlot)
        {
            // The result is nominal × derating × scaler. With scaler 1.0, blue at LED current 50
            // gives 0.38 × 0.7795 ≈ 0.296, while IR gives 0.22 × 1.0 × 1.0 = 0.22.
            double ledWattsPerAmpLocal = 0;

            try
            {
                switch (ActiveSlot)
                {
                    case CalculateCTR.ENABLED_SLOT.SLOTA:
                        if (ParseM2M2headerClass.ctrA.LedSelect == BLUE_LED)
                        {
                            // The helpers re-read LedSelect on their own, so they return blue
                            // values that agree with this branch.
                            ledWattsPerAmpLocal = getNominalWattsPerAmp(ActiveSlot) * getDeratingFactorBlue(ActiveSlot) * getPartToPartScaler(ActiveSlot);
                        }
                        else if (ParseM2M2headerClass.ctrA.LedSelect == IR)
                        {
                            ledWattsPerAmpLocal = getNominalWattsPerAmp(ActiveSlot) * IR_DERATING_FACTOR * getPartToPartScaler(ActiveSlot);
                        }
                        break;
                    case CalculateCTR.ENABLED_SLOT.SLOTB:
                        if (ParseM2M2headerClass.ctrB.LedSelect == BLUE_LED)
                        {
                            ledWattsPerAmpLocal = getNominalWattsPerAmp(ActiveSlot) * getDeratingFactorBlue(ActiveSlot) * getPartToPartScaler(ActiveSlot);
                        }
                        else if (ParseM2M2headerClass.ctrB.LedSelect == IR)
                        {
                            ledWattsPerAmpLocal = getNominalWattsPerAmp(ActiveSlot) * IR_DERATING_FACTOR * getPartToPartScaler(ActiveSlot);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in getLedWattPerAmp API in PTRCalculation Class = " + e);
            }

            return ledWattsPerAmpLocal;
        }

        /* Function to return Nominal Watts Per Amp value */
        private static double getNominalWattsPerAmp(CalculateCTR.ENABLED_SLOT ActiveSlot)
        {
            // This mirrors the LedSelect branching of getPdetAmpsPerWatt and keeps the same 0
            // default for unrecognised codes.
            double nominalWattsPerAmpLocal = 0;
            try
            {
                switch (ActiveSlot)
                {
                    case CalculateCTR.ENABLED_SLOT.SLOTA:
                        if (ParseM2M2headerClass.ctrA.LedSelect == BLUE_LED)
                        {
                            nominalWattsPerAmpLocal = BLUE_NOMINAL_WATTS_PER_AMP;
                        }
                        else if (ParseM2M2headerClass.ctrA.LedSelect == IR)
                        {
                            nominalWattsPerAmpLocal = IR_NOMINAL_WATTS_PER_AMP;
                        }
                        break;
                    case CalculateCTR.ENABLED_SLOT.SLOTB:
                        if (ParseM2M2headerClass.ctrB.LedSelect == BLUE_LED)
                        {
                            nominalWattsPerAmpLocal = BLUE_NOMINAL_WATTS_PER_AMP;
                        }
                        else if (ParseM2M2headerClass.ctrB.LedSelect == IR)
                        {
                            nominalWattsPerAmpLocal = IR_NOMINAL_WATTS_PER_AMP;
                        }
                        break;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in getNominalattsPerAmps in PTRCalculation Class = " + e);
            }
            return nominalWattsPerAmpLocal;
        }

        /* Function to return Derating Factor value */
        private static double getDeratingFactorBlue(CalculateCTR.ENABLED_SLOT ActiveSlot)
        {
            double derateFactorLocal = 0;
            double ledCurrentLocal = 0;
            try
            {
                switch (ActiveSlot)
                {
                    case CalculateCTR.ENABLED_SLOT.SLOTA:
                        // This is the slot's FinalLedCurrent; for NONE the switch is skipped and
                        // the current stays 0.
                        ledCurrentLocal = CalculateCTR.getCalculatedLedCurrrent(CalculateCTR.ENABLED_SLOT.SLOTA);
                        break;
                    case CalculateCTR.ENABLED_SLOT.SLOTB:
                        ledCurrentLocal = CalculateCTR.getCalculatedLedCurrrent(CalculateCTR.ENABLED_SLOT.SLOTB);
                        break;
                }

                // At current 50: 0.98976 − 0.25724 + 0.05072 − 0.00371 ≈ 0.7795. At current 0 the
                // result is just A0, 0.98976.
                derateFactorLocal = (A0 + (A1 * ledCurrentLocal) + (A2 * Math.Pow(ledCurrentLocal, 2)) + (A3 * Math.Pow(ledCurrentLocal, 3)));


            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in getDeratingFactor API in PTRCalculation Class = " + e);
            }
            return derateFactorLocal;
        }

        /* Function to return Part To Part Scaler value */
        private static double getPartToPartScaler(CalculateCTR.ENABLED_SLOT ActiveSlot)
        {
            // This 0 default makes getLedWattsPerAmp return 0 whenever the code is unrecognised.
            double partToPartScalerLocal = 0;
            try
            {
                switch (ActiveSlot)
                {
                    case CalculateCTR.ENABLED_SLOT.SLOTA:
                        if (ParseM2M2headerClass.ctrA.LedSelect == BLUE_LED)
                        {
                            partToPartScalerLocal = partToPartScalerBlue;
                        }
                        else if (ParseM2M2headerClass.ctrA.LedSelect == IR)
                        {
                            partToPartScalerLocal = partToPartScalerIR;
                        }
                        break;
                    case CalculateCTR.ENABLED_SLOT.SLOTB:
                        if (ParseM2M2headerClass.ctrB.LedSelect == BLUE_LED)
                        {
                            partToPartScalerLocal = partToPartScalerBlue;
                        }
                        else if (ParseM2M2headerClass.ctrB.LedSelect == IR)
                        {
                            partToPartScalerLocal = partToPartScalerIR;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in getPartToPartScaler API in PTRCalculation Class = " + e);
            }
            return partToPartScalerLocal;
        }

        /* Function to calculate PTR value from CTR and return value */
        public static Double CTR_TO_PTR_CONVERSION(Double CTR,CalculateCTR.ENABLED_SLOT ActiveSlot)
        {
            Double PTRValue = 0;
            try
            {
                Double pdetDivisor = getPdetAmpsPerWatt(ActiveSlot);
                Double wattsPerAmpInverse = getLedWattsPerAmp(ActiveSlot);

                // Either factor being 0 means the slot or its LED code was not recognised (or a
                // scaler was set to 0), and dividing by it would give infinity.
                if (pdetDivisor == 0 || wattsPerAmpInverse == 0)
                {
                    return PTRValue;
                }

                // Dividing by both factors: IR with CTR 2.05 and scaler 1.0 gives 2.05 / 0.41 /
                // 0.22 = 5 / 0.22 ≈ 22.73.
                PTRValue = (CTR) * (1 / pdetDivisor) * (1 / wattsPerAmpInverse);
            }
            catch (Exception e)
            {
                // Exceptions are only logged, and PTRValue is still 0 here because it is assigned
                // only as the try block's final step.
                Console.WriteLine("EXception in CTR_TO_PTR_CONVERSION API in PTRCalculation Class = " + e);
            }
            return PTRValue;
        }

     

    }

}
