/*
 * Converts a CTR value from CTRCalculation into a PTR value for a slot by dividing it by the
 * photodetector's amps per watt and by the LED's watts per amp. Both factors are chosen from the
 * LED select that CTRCalculation stored for the slot: select 1 uses the blue constants and select
 * 3 uses the IR ones. The blue LED's watts-per-amp is derated by a cubic in the slot's stored LED
 * current. Both LED types are scaled by a part-to-part scaler set through
 * SetPartToPartScalerValue. Any other select gives zero factors, and the conversion then returns
 * 0.
 */
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;
using System;

namespace Analog.Views
{
    public class PTRCalculation
    {
        private const int BLUE_LED = 1;
        private const int IR = 3;

        //BLUE PPG
        private const double A0 = 0.98976;
        private const double A1 = -0.0051448;
        private const double A2 = 2.0287e-05;
        private const double A3 = -2.9645e-08;
        private const double BLUE_PDET_AMPS_PER_WATT = 0.26;
        private const double IR_PDET_AMPS_PER_WATT = 0.41;
        private const double BLUE_NOMINAL_WATTS_PER_AMP = 0.38;
        private const double IR_NOMINAL_WATTS_PER_AMP = 0.22;
        private const double IR_DERATING_FACTOR = 1;
        private const double PART_TO_PART_SCALER = 1;

        public static double partToPartScalerBlue = 1;
        public static double partToPartScalerIR = 1;

        /// <summary>
        /// Stores per-device scalers used by getPartToPartScaler; CTRCalculation also copies them
        /// into the transfer structures during the next slot update.
        /// </summary>
        public static void SetPartToPartScalerValue(double deviceScalerBlue, double deviceScalerIR)
        {
            partToPartScalerBlue = deviceScalerBlue;
            partToPartScalerIR = deviceScalerIR;
        }

        /// <summary>
        /// Photodetector responsivity by LED type: 0.26 for blue and 0.41 for IR; any other select
        /// or slot returns 0.
        /// </summary>
        private static double getPdetAmpsPerWatt(CTRCalculation.ENABLED_SLOT ActiveSlot)
        {
            double pdetAmpsPerWatt = 0;
            try
            {
                switch (ActiveSlot)
                {
                    case CTRCalculation.ENABLED_SLOT.SLOTA:
                        if (CTRCalculation.ledSelectA == BLUE_LED)
                        {
                            pdetAmpsPerWatt = BLUE_PDET_AMPS_PER_WATT;
                        }
                        else if (CTRCalculation.ledSelectA == IR)
                        {
                            pdetAmpsPerWatt = IR_PDET_AMPS_PER_WATT;
                        }
                        break;

                    case CTRCalculation.ENABLED_SLOT.SLOTB:
                        if (CTRCalculation.ledSelectB == BLUE_LED)
                        {
                            pdetAmpsPerWatt = BLUE_PDET_AMPS_PER_WATT;
                        }
                        else if (CTRCalculation.ledSelectB == IR)
                        {
                            pdetAmpsPerWatt = IR_PDET_AMPS_PER_WATT;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in getPdetAmpsPerWatt API in PTRCalculation Class = " + e);
            }
            return pdetAmpsPerWatt;
        }

        /// <summary>
        /// Blue is nominal × blue derating × scaler. IR is nominal × IR_DERATING_FACTOR (1) ×
        /// scaler. Other selects return 0.
        /// </summary>
        private static double getLedWattsPerAmp(CTRCalculation.ENABLED_SLOT ActiveSlot)
        {
            double ledWattsPerAmps = 0;

            try
            {
                switch (ActiveSlot)
                {
                    case CTRCalculation.ENABLED_SLOT.SLOTA:
                        if (CTRCalculation.ledSelectA == BLUE_LED)
                        {
                            ledWattsPerAmps = getNominalWattsPerAmp(ActiveSlot) * getDeratingFactorBlue(ActiveSlot) * getPartToPartScaler(ActiveSlot);
                        }
                        else if (CTRCalculation.ledSelectA == IR)
                        {
                            ledWattsPerAmps = getNominalWattsPerAmp(ActiveSlot) * IR_DERATING_FACTOR * getPartToPartScaler(ActiveSlot);
                        }
                        break;

                    case CTRCalculation.ENABLED_SLOT.SLOTB:
                        if (CTRCalculation.ledSelectB == BLUE_LED)
                        {
                            ledWattsPerAmps = getNominalWattsPerAmp(ActiveSlot) * getDeratingFactorBlue(ActiveSlot) * getPartToPartScaler(ActiveSlot);
                        }
                        else if (CTRCalculation.ledSelectB == IR)
                        {
                            ledWattsPerAmps = getNominalWattsPerAmp(ActiveSlot) * IR_DERATING_FACTOR * getPartToPartScaler(ActiveSlot);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in getLedWattPerAmp API in PTRCalculation Class = " + e);
            }
            return ledWattsPerAmps;
        }

        /// <summary>
        /// Nominal watts per amp: 0.38 for blue and 0.22 for IR, otherwise 0.
        /// </summary>
        private static double getNominalWattsPerAmp(CTRCalculation.ENABLED_SLOT ActiveSlot)
        {
            double nominalWattsPerAmps = 0;
            try
            {
                switch (ActiveSlot)
                {
                    case CTRCalculation.ENABLED_SLOT.SLOTA:
                        if (CTRCalculation.ledSelectA == BLUE_LED)
                        {
                            nominalWattsPerAmps = BLUE_NOMINAL_WATTS_PER_AMP;
                        }
                        else if (CTRCalculation.ledSelectA == IR)
                        {
                            nominalWattsPerAmps = IR_NOMINAL_WATTS_PER_AMP;
                        }
                        break;

                    case CTRCalculation.ENABLED_SLOT.SLOTB:
                        if (CTRCalculation.ledSelectB == BLUE_LED)
                        {
                            nominalWattsPerAmps = BLUE_NOMINAL_WATTS_PER_AMP;
                        }
                        else if (CTRCalculation.ledSelectB == IR)
                        {
                            nominalWattsPerAmps = IR_NOMINAL_WATTS_PER_AMP;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in getNominalattsPerAmps in PTRCalculation Class = " + e);
            }
            return nominalWattsPerAmps;
        }

        /// <summary>
        /// The LED current comes from CTRCalculation's last init, so initCTRParameters must have
        /// run for the slot first.
        /// </summary>
        private static double getDeratingFactorBlue(CTRCalculation.ENABLED_SLOT ActiveSlot)
        {
            double derateFactorBlue = 0, ledCurrent = 0;

            try
            {
                switch (ActiveSlot)
                {
                    case CTRCalculation.ENABLED_SLOT.SLOTA:
                        ledCurrent = CTRCalculation.getCalculatedLedCurrrent(CTRCalculation.ENABLED_SLOT.SLOTA);
                        break;

                    case CTRCalculation.ENABLED_SLOT.SLOTB:
                        ledCurrent = CTRCalculation.getCalculatedLedCurrrent(CTRCalculation.ENABLED_SLOT.SLOTB);
                        break;
                }

                // Example: a current of 100 gives 0.98976 − 0.51448 + 0.20287 − 0.029645 ≈ 0.6485;
                // a current of 0 gives A0.
                derateFactorBlue = A0 + A1 * ledCurrent + A2 * Math.Pow(ledCurrent, 2) + A3 * Math.Pow(ledCurrent, 3);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in getDeratingFactor API in PTRCalculation Class = " + e);
            }
            return derateFactorBlue;
        }

        /// <summary>
        /// Returns the blue or IR scaler for the slot's LED select, both 1 until
        /// SetPartToPartScalerValue changes them, or 0 for other selects.
        /// </summary>
        private static double getPartToPartScaler(CTRCalculation.ENABLED_SLOT ActiveSlot)
        {
            double value = 0;
            try
            {
                switch (ActiveSlot)
                {
                    case CTRCalculation.ENABLED_SLOT.SLOTA:
                        if (CTRCalculation.ledSelectA == BLUE_LED)
                        {
                            value = partToPartScalerBlue;
                        }
                        else if (CTRCalculation.ledSelectA == IR)
                        {
                            value = partToPartScalerIR;
                        }
                        break;

                    case CTRCalculation.ENABLED_SLOT.SLOTB:
                        if (CTRCalculation.ledSelectB == BLUE_LED)
                        {
                            value = partToPartScalerBlue;
                        }
                        else if (CTRCalculation.ledSelectB == IR)
                        {
                            value = partToPartScalerIR;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in getPartToPartScaler API in PTRCalculation Class = " + e);
            }

            return value;
        }

        public static double CTR_TO_PTR_CONVERSION(double CTR, CTRCalculation.ENABLED_SLOT ActiveSlot)
        {
            double returnValue = 0;

            try
            {
                double Pdet_reciprocal = getPdetAmpsPerWatt(ActiveSlot);
                double Led_reciprocal = getLedWattsPerAmp(ActiveSlot);

                // A zero factor means the LED select is neither blue nor IR; returning 0 here
                // avoids dividing by it.
                if (Pdet_reciprocal == 0 || Led_reciprocal == 0)
                {
                    return returnValue;
                }
                // IR example with scaler 1: 0.41 × 0.22 = 0.0902, so a CTR of 57.68 gives about
                // 639.5. Blue at 100 current: 0.26 × 0.38 × 0.6485 ≈ 0.0641, so a CTR of 10 gives
                // about 156.
                returnValue = CTR * (1 / Pdet_reciprocal) * (1 / Led_reciprocal);
            }
            catch (Exception e)
            {
                Console.WriteLine("EXception in CTR_TO_PTR_CONVERSION API in PTRCalculation Class = " + e);
            }

            return returnValue;
        }
    }

    class Templatesource02
    {
    }

    class Templatesource05
    {
    }

    class Templatesource04
    {
    }

    class Templatesource03
    {
    }

    class Templatesource08
    {
    }

    class Templatesource10
    {
    }

    class Templatesource11
    {
    }
}
