/*
 * Turns a raw sample into a current-transfer ratio for one of two slots, reading that slot's
 * settings from the shared static ParseM2M2headerClass.ctrA or ctrB. CalculateCTRParameters scales
 * the sample by an ADC resolution that Get_ADCResolution_Value picks from the slot's
 * TiaFeedbackReg, divides by the pulse count and then divides by the slot's LED current.
 * getCalculatedLedCurrrent exposes that same LED current to CalculatePTR. CheckUnitConversion
 * tests one bit of a status word at a position given by CTR_PTR_LOG. Results reflect whatever
 * those shared settings hold at the moment of the call.
 */
using System;
using M2M2toJSON;


namespace M2M2toJSON
{
    public class CalculateCTR
    {
        /// <summary>
        /// Each value is a bit position in a status word; CheckUnitConversion shifts
        /// UNIT_CONVERSION_ENABLED left by it.
        /// </summary>
        public enum CTR_PTR_LOG
        {
            STATUS_POS_CTR_A = 0,
            STATUS_POS_CTR_B = 1,
            STATUS_POS_PTR_A = 2,
            STATUS_POS_PTR_B = 3,

        };

        /// <summary>
        /// NONE matches no case in the switches below, so every per-slot calculation given NONE
        /// returns 0.
        /// </summary>
        public enum ENABLED_SLOT
        {
            SLOTA = 0,
            SLOTB,
            NONE,
        };

        private const double VOLTAGE = 1.2;
        private const int CONSTANT = 8192;
        private static readonly double CAPACITANCE = 6.3 * Math.Pow(10, -12);
        public const int UNIT_CONVERSION_ENABLED = 0x01;
       
        private const int KILO_OHM_400 = 400000;
        private const int KILO_OHM_200 = 200000;
        private const int KILO_OHM_100 = 100000;
        private const int KILO_OHM_50 = 50000;
        private const int KILO_OHM_25 = 25000;
        /// <summary>
        /// The resolution roughly doubles each time the feedback value halves: 200000 gives 0.41,
        /// 100000 gives 0.82 and 25000 gives 3.27.
        /// </summary>
        private const double ADC_RESOLUTION_200K = 0.41; //in microsecond vlaue
        private const double ADC_RESOLUTION_100K = 0.82; //in microsecond vlaue
        private const double ADC_RESOLUTION_50K = 1.64; //in microsecond vlaue
        private const double ADC_RESOLUTION_25K = 3.27; //in microsecond vlaue

        /// <summary>
        /// Reads the chosen slot's FinalLedCurrent, or returns 0 for NONE; CalculatePTR feeds this
        /// value into its blue derating polynomial.
        /// </summary>
        public static double getCalculatedLedCurrrent(ENABLED_SLOT activeslot)
        {
            switch (activeslot)
            {
                case ENABLED_SLOT.SLOTA:
                    return ParseM2M2headerClass.ctrA.FinalLedCurrent;
                case ENABLED_SLOT.SLOTB:
                    return ParseM2M2headerClass.ctrB.FinalLedCurrent;
            }
            return 0;
        }

        /* Function to calculate CTR */
        public static Double CalculateCTRParameters(Double Sample, ENABLED_SLOT activeSlot)
        {
            double ctr_val = 0;
			double units_microA = 0;
            double units_V = 0;
            double total_charge = 0;
            double pulse_width_int = 0;
            double Bpf_gain_val = 0;

            double Pulse_width_us = 0;
            double pulseCharge_us_uC = 0;
            double adc_resolution = 0;

            try
            {

                double conversion_factor = ((CAPACITANCE * VOLTAGE) / CONSTANT);

                switch (activeSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        units_V = conversion_factor;
                        total_charge = units_V * Sample;
                        pulse_width_int = ((((double)ParseM2M2headerClass.ctrA.IntegRegVal) / (2 * ((double)ParseM2M2headerClass.ctrA.TiaFeedbackReg))));
                        Bpf_gain_val = (((double)1) / (ParseM2M2headerClass.ctrA.BPFGainValue));

                        Pulse_width_us = (1 / ((double)(ParseM2M2headerClass.ctrA.PulseWidth) * Math.Pow(10, -6)));
                        pulseCharge_us_uC = (total_charge / ParseM2M2headerClass.ctrA.PulseNumber);

                        adc_resolution = Get_ADCResolution_Value(ParseM2M2headerClass.ctrA.TiaFeedbackReg);

                        // For example, with Sample 1000, TiaFeedbackReg 100000 (resolution 0.82)
                        // and PulseNumber 8, this is 1000 × 0.82 / 8 = 102.5. An LED current of 50
                        // then gives a ratio of 2.05.
                        units_microA = Sample * (adc_resolution / ParseM2M2headerClass.ctrA.PulseNumber);

                        // A zero LED current yields a ratio of 0 instead of the infinity or NaN
                        // that the double division would produce.
                        if (ParseM2M2headerClass.ctrA.FinalLedCurrent != 0)
                        {
                            ctr_val = units_microA / ParseM2M2headerClass.ctrA.FinalLedCurrent;
                        }
                        else
                        {
                            ctr_val = 0;
                        }
                        break;
                    case ENABLED_SLOT.SLOTB:
                        units_V = conversion_factor;
                        total_charge = units_V * Sample;
                        pulse_width_int = ((((double)ParseM2M2headerClass.ctrB.IntegRegVal) / (2 * ((double)ParseM2M2headerClass.ctrB.TiaFeedbackReg))));
                        Bpf_gain_val = (((double)1) / (ParseM2M2headerClass.ctrB.BPFGainValue));

                        Pulse_width_us = (1 / ((double)(ParseM2M2headerClass.ctrB.PulseWidth) * Math.Pow(10, -6)));
                        pulseCharge_us_uC = (total_charge / ParseM2M2headerClass.ctrB.PulseNumber);
                        adc_resolution = Get_ADCResolution_Value(ParseM2M2headerClass.ctrB.TiaFeedbackReg);
                        units_microA = Sample * (adc_resolution / ParseM2M2headerClass.ctrB.PulseNumber);

                        if (ParseM2M2headerClass.ctrB.FinalLedCurrent != 0)
                        {
                            ctr_val = units_microA / ParseM2M2headerClass.ctrB.FinalLedCurrent;
                        }
                        else
                        {
                            ctr_val = 0;
                        }
                        break;


                }
                
            }
            catch (Exception e)
            {
                // Any exception is only logged. The method then returns 0, because ctr_val is
                // assigned only as the last step of each case.
                Console.WriteLine("Exception in CalculateCTRParameters API in CTRCalculation Class = " + e);
            }

            return ctr_val;
        }

        public static Boolean CheckUnitConversion(CTR_PTR_LOG pos, int CtrPtrStatus)
        {
            Boolean UnitsConversionEnabled = false;
            int mask = UNIT_CONVERSION_ENABLED; //  1
            byte tmp = 0;


            // The enum value picks the bit to test. STATUS_POS_PTR_A (2) tests 1 << 2 = 0x04, so a
            // status of 0x05 gives true and 0x03 gives false. Positions go no higher than 3, so
            // the byte cast keeps the tested bit.
            tmp = (byte)(CtrPtrStatus & (mask << (int)pos));
            if (tmp > 0)
            {
                UnitsConversionEnabled = true;
            }
            else
            {
                UnitsConversionEnabled = false;
            }
            return UnitsConversionEnabled;
        }

        public static Double Get_ADCResolution_Value(int value) 
        {
        
		  // Only the four listed feedback values have their own resolution. Every other value,
		  // including 0 and KILO_OHM_400, falls back to the 200K resolution.
		  switch(value)
		  {
	        case KILO_OHM_200:
				return ADC_RESOLUTION_200K;
			case KILO_OHM_100:
				return ADC_RESOLUTION_100K;
			case KILO_OHM_50:
				return ADC_RESOLUTION_50K;
			case KILO_OHM_25:
				return ADC_RESOLUTION_25K;
          }
		return ADC_RESOLUTION_200K;
       }
    }
}
