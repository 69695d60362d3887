/*
 * Converts a slot's CTR value into a power ratio by dividing it by a photodetector amps-per-watt
 * figure and by an LED watts-per-amp figure. Both are chosen from the LED selection CTRCalculation
 * stored for that slot, with 1 selecting blue and 3 selecting IR. Because it reads
 * CTRCalculation's static ledSelectA, ledSelectB and LED currents,
 * CTRCalculation.initCTRParameters must have run first. Any other selection yields zero factors,
 * and the conversion then returns 0. The part-to-part scalars are public statics set through
 * SetPartToPartScalerValue and copied into the transfer objects by CTRCalculation.
 */
using System;

namespace ADPD.UnitConversion
{
    /// <summary>
    /// All members are static, so the scalars set here apply to both slots and to every caller.
    /// </summary>
    public class PTRCalculation
    {
       
        private const int BLUE_LED = 1;
        private const int IR = 3;

        /// <summary>
        /// Cubic coefficients of the blue derating factor as a function of LED current. A current
        /// of 0 gives 0.98976, and a current of 100 gives 0.98976 − 0.51448 + 0.20287 − 0.029645 ≈
        /// 0.6485.
        /// </summary>
        private const double A0 = 0.98976;
        private  const double A1 = -0.0051448;
        private const double A2 = 2.0287e-05;
        private const double A3 = -2.9645e-08;

        /*
         * Unit - Blue -Amps per Watt
         * Name  - Current to Power Parameter
         * PDET  0.26
         */

        private const double BLUE_PDET_AMPS_PER_WATT = 0.26;

        /*
         * Unit - IR -Amps per Watt
         * Name  - Current to Power Parameter
         * PDET  0.41
         */

        private const double IR_PDET_AMPS_PER_WATT = 0.41;


        /*
         * Blue - Nominal Watts per Ampare
         * Unit- Watts per Amp
         * Tpyical Value = 0.38
         */

        private const double BLUE_NOMINAL_WATTS_PER_AMP = 0.38;

        /*  IR derating factor – used for calculation of IR CTR as a function of Ledx drive code
        * No information on dependency on drive current is available 
        * and possibly minimal dependence with the resolution of 15 codes
        */

        private const double IR_DERATING_FACTOR = 1.0f;


        /*
         * IR - Nominal Watts per Ampare
         * Unit- Watts per Amp
         * Tpyical Value = 0.22
         */

        private const double IR_NOMINAL_WATTS_PER_AMP = 0.22;

        /*
         * Part To PArt Scaler - Scale the response of part to part variation
         * 
         */
        private const double PART_TO_PART_SCALER = 1.0f;

        /// <summary>
        /// Default 1 leaves the LED watts-per-amp unscaled. UpdateCTRParamA and UpdateCTRParamB
        /// copy the current values into the transfer objects.
        /// </summary>
        public static double partToPartScalerBlue = 1;                            //Device tuning parameter for Blue slotA-0.623//
        public static double partToPartScalerIR = 1;                                //Device tuning parameter for IR slotA-0.784////Device tuning parameter for Blue slotB-0.623//Device tuning parameter for Blue slotB-0.623//

        /// <summary>
        /// Values are stored unchecked. A scaler of 0 makes the LED watts-per-amp 0, and
        /// CTR_TO_PTR_CONVERSION then returns 0.
        /// </summary>
        public static void SetPartToPartScalerValue(double deviceScalerBlue, double deviceScalerIR)
        {
            partToPartScalerBlue = deviceScalerBlue;
            partToPartScalerIR  = deviceScalerIR;
        }
        /*
         * 
         * @param ActiveSlot - Active Slot A/Slot B
         * 
         * Returns PdetAmpsPerWatt Values based on (led_select - Ledx - Blue-0x01 or IR - 0x03)
         */
        private static double getPdetAmpsPerWatt(CTRCalculation.ENABLED_SLOT ActiveSlot)
        {
            // Stays 0 for any LED select other than 1 or 3, and for NONE; CTR_TO_PTR_CONVERSION
            // treats that 0 as "no conversion".
            double retValue = 0.0f;

            try
            {
                switch(ActiveSlot)
                {
                    case CTRCalculation.ENABLED_SLOT.SLOTA:
                        if (CTRCalculation.ledSelectA == BLUE_LED)
                        {
                            retValue = BLUE_PDET_AMPS_PER_WATT;
                        }
                        else if (CTRCalculation.ledSelectA == IR)
                        {
                            retValue = IR_PDET_AMPS_PER_WATT;
                        }
                        break;

                    case CTRCalculation.ENABLED_SLOT.SLOTB:
                        if (CTRCalculation.ledSelectB == BLUE_LED)
                        {
                            retValue = BLUE_PDET_AMPS_PER_WATT;
                        }
                        else if (CTRCalculation.ledSelectB == IR)
                        {
                            retValue = IR_PDET_AMPS_PER_WATT;
                        }
                        break;
                }
                
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in getPdetAmpsPerWatt API in PTRCalculation Class = " + ex);
            }
            return retValue;
        }
    
        /// <summary>
        /// Blue multiplies 0.38 by the derating factor for the stored LED current and by the blue
        /// scaler. IR multiplies 0.22 by 1.0 and by the IR scaler. Any other select gives 0.
        /// </summary>
        private static double getLedWattsPerAmp(CTRCalculation.ENABLED_SLOT ActiveSlot)
        {
            double retValue = 0.0f;

            try
            {
                switch(ActiveSlot)
                {
                    case CTRCalculation.ENABLED_SLOT.SLOTA:
                        if (CTRCalculation.ledSelectA == BLUE_LED)
                        {
                            // Example: a stored current of 37.222 gives a derating of about 0.825,
                            // so with scaler 1 the blue figure is 0.38 × 0.825 ≈ 0.313.
                            retValue = getNominalWattsPerAmp(ActiveSlot) * getDeratingFactorBlue(ActiveSlot) * getPartToPartScaler(ActiveSlot);
                        }
                        else if (CTRCalculation.ledSelectA == IR)
                        {
                            retValue = getNominalWattsPerAmp(ActiveSlot) * IR_DERATING_FACTOR * getPartToPartScaler(ActiveSlot);
                        }
                        break;

                    case CTRCalculation.ENABLED_SLOT.SLOTB:
                        if (CTRCalculation.ledSelectB == BLUE_LED)
                        {
                            retValue = getNominalWattsPerAmp(ActiveSlot) * getDeratingFactorBlue(ActiveSlot) * getPartToPartScaler(ActiveSlot);
                        }
                        else if (CTRCalculation.ledSelectB == IR)
                        {
                            retValue = getNominalWattsPerAmp(ActiveSlot) * IR_DERATING_FACTOR * getPartToPartScaler(ActiveSlot);
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in getLedWattPerAmp API in PTRCalculation Class = " + ex);
            }
            return retValue;
        }

        /// <summary>
        /// Repeats the LED select check independently, so it returns 0 for a select that is neither
        /// 1 nor 3.
        /// </summary>
        private static double getNominalWattsPerAmp(CTRCalculation.ENABLED_SLOT ActiveSlot)
        {
            double retValue = 0.0f;

            try
            {
                switch (ActiveSlot)
                {
                    case CTRCalculation.ENABLED_SLOT.SLOTA:
                        if (CTRCalculation.ledSelectA == BLUE_LED)
                        {
                            retValue = BLUE_NOMINAL_WATTS_PER_AMP;
                        }
                        else if (CTRCalculation.ledSelectA == IR)
                        {
                            retValue = IR_NOMINAL_WATTS_PER_AMP;
                        }
                        break;

                    case CTRCalculation.ENABLED_SLOT.SLOTB:
                        if (CTRCalculation.ledSelectB == BLUE_LED)
                        {
                            retValue = BLUE_NOMINAL_WATTS_PER_AMP;
                        }
                        else if (CTRCalculation.ledSelectB == IR)
                        {
                            retValue = IR_NOMINAL_WATTS_PER_AMP;
                        }
                        break;
                }
               
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in getNominalattsPerAmps in PTRCalculation Class = " + ex);
            }
            return retValue;
        }

        /// <summary>
        /// Evaluates the cubic at the slot's stored LED current. For NONE, or before any init, the
        /// current is 0 and the factor is A0 rather than 0.
        /// </summary>
        private static double getDeratingFactorBlue(CTRCalculation.ENABLED_SLOT ActiveSlot)
        {
            double retValue = 0;
            double fTempValue;

            try
            {
                switch (ActiveSlot)
                {
                    case CTRCalculation.ENABLED_SLOT.SLOTA:
                        fTempValue = CTRCalculation.getCalculatedLedCurrrent(CTRCalculation.ENABLED_SLOT.SLOTA);
                        break;

                    case CTRCalculation.ENABLED_SLOT.SLOTB:
                        fTempValue = CTRCalculation.getCalculatedLedCurrrent(CTRCalculation.ENABLED_SLOT.SLOTB);
                        break;
                    default:
                        fTempValue = 0;
                        break;
                }
                
                retValue = A0+ (A1 * fTempValue) + (A2 * Math.Pow(fTempValue, 2.0f)) + (A3 * Math.Pow(fTempValue, 3.0f));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in getDeratingFactor API in PTRCalculation Class = " + ex);
            }
            return retValue;
        }

        /// <summary>
        /// Returns the blue or IR scaler by the slot's LED select; other selects give 0, which
        /// zeroes getLedWattsPerAmp.
        /// </summary>
        private static double getPartToPartScaler(CTRCalculation.ENABLED_SLOT ActiveSlot)
        {
            double retValue = 0.0f;

            try
            {
                switch (ActiveSlot)
                {
                    case CTRCalculation.ENABLED_SLOT.SLOTA:
                        if (CTRCalculation.ledSelectA == BLUE_LED)
                        {
                            retValue = partToPartScalerBlue;
                        }
                        else if (CTRCalculation.ledSelectA == IR)
                        {
                            retValue = partToPartScalerIR;
                        }
                        break;

                    case CTRCalculation.ENABLED_SLOT.SLOTB:
                        if (CTRCalculation.ledSelectB == BLUE_LED)
                        {
                            retValue = partToPartScalerBlue;
                        }
                        else if (CTRCalculation.ledSelectB == IR)
                        {
                            retValue = partToPartScalerIR;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in getPartToPartScaler API in PTRCalculation Class = " + ex);
            }
            return retValue;
        }

        /*
         * Function is to get LED power
         * 
         */
        public static double CTR_TO_PTR_CONVERSION(double CTR, CTRCalculation.ENABLED_SLOT ActiveSlot)
        {
            // The result is CTR ÷ amps-per-watt ÷ watts-per-amp. For IR with scaler 1, a CTR of
            // 2.754 gives 2.754 / (0.41 × 0.22) ≈ 30.53. The zero test is exact equality, so only
            // a value of exactly 0 is caught.
            double retValue = 0;
            try
            {
                double PdetAmpsPerWatt = getPdetAmpsPerWatt(ActiveSlot);
                double ledWattsPerAmp = getLedWattsPerAmp(ActiveSlot);

                if ((PdetAmpsPerWatt == 0) || (ledWattsPerAmp == 0))
                {
                    return retValue; //If zero , divide by zero error is emmiting
                }

                retValue = CTR * (1 / PdetAmpsPerWatt) * (1 / ledWattsPerAmp);
            }
            catch(Exception ex)
            {
                Console.WriteLine("EXception in CTR_TO_PTR_CONVERSION API in PTRCalculation Class = " + ex);
            }
            return retValue;
        }
    }
}
