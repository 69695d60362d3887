/*
 * Turns a raw sample from slot A or B into a CTR value. It scales the sample by an ADC resolution
 * chosen from the slot's TIA feedback setting, divides by the pulse count and then divides by the
 * slot's final LED current. All three inputs come from the static ctrA and ctrB records of
 * ParseM2M2headerClass, which must be filled before any call. A separate bit test on a status word
 * tells callers whether unit conversion is on for a given CTR or PTR position.
 */
using System;

namespace LogHandlerSpO2
{
    public class CalculateCTR
    {
        /// <summary>
        /// Bit positions 0 to 3 of a CTR/PTR status word, in declared order; CheckUnitConversion
        /// shifts by the member's numeric value, so reordering members changes which bit is read.
        /// </summary>
        public enum CTR_PTR_LOG
        {
            STATUS_POS_CTR_A,
            STATUS_POS_CTR_B,
            STATUS_POS_PTR_A,
            STATUS_POS_PTR_B
        }

        public enum ENABLED_SLOT
        {
            SLOTA,
            SLOTB,
            NONE
        }

        const double VOLTAGE = 1.2;
        static readonly double CAPACITANCE = 6.3 * Math.Pow(10, -12);
        const int CONSTANT = 8192;

        public const int UNIT_CONVERSION_ENABLED = 0x1;
        const int KILO_OHM_400 = 400000;
        const int KILO_OHM_200 = 200000;
        const int KILO_OHM_100 = 100000;
        const int KILO_OHM_50 = 50000;
        const int KILO_OHM_25 = 25000;

        /// <summary>
        /// Values returned by Get_ADCResolution_Value; each halving of the feedback resistance
        /// roughly doubles the figure.
        /// </summary>
        const double ADC_RESOLUTION_200K = 0.41;
        const double ADC_RESOLUTION_100K = 0.82;
        const double ADC_RESOLUTION_50K = 1.64;
        const double ADC_RESOLUTION_25K = 3.27;
        /// <summary>
        /// Returns the stored FinalLedCurrent for the slot, or 0 for NONE; CalculatePTR feeds this
        /// into the blue derating polynomial.
        /// </summary>
        public static double getCalculatedLedCurrrent(ENABLED_SLOT activeslot)
        {
            switch(activeslot)
            {
                case ENABLED_SLOT.SLOTA:
                    return ParseM2M2headerClass.ctrA.FinalLedCurrent;
                case ENABLED_SLOT.SLOTB:
                    return ParseM2M2headerClass.ctrB.FinalLedCurrent;
                default:
                    return 0;
            }
        }
        public static double CalculateCTRParameters(double Sample, ENABLED_SLOT activeSlot)
        {
            double ctr = 0, Resultadc = 0;


            try
            {
                // NONE matches no case, so ctr stays 0.
                switch (activeSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        // Example: Sample 1000, TiaFeedbackReg 100000 gives 0.82, PulseNumber 2
                        // gives 0.41 per count, so Resultadc = 410; a FinalLedCurrent of 10 then
                        // makes ctr 41.
                        Resultadc = Sample * (Get_ADCResolution_Value(ParseM2M2headerClass.ctrA.TiaFeedbackReg) / ParseM2M2headerClass.ctrA.PulseNumber);
                        // A zero LED current yields 0 instead of a division by zero.
                        if (ParseM2M2headerClass.ctrA.FinalLedCurrent != 0)
                            ctr = Resultadc / ParseM2M2headerClass.ctrA.FinalLedCurrent;
                        else
                            ctr = 0;
                        break;
                    case ENABLED_SLOT.SLOTB:
                        Resultadc = Sample * (Get_ADCResolution_Value(ParseM2M2headerClass.ctrB.TiaFeedbackReg) / ParseM2M2headerClass.ctrB.PulseNumber);
                        if (ParseM2M2headerClass.ctrB.FinalLedCurrent != 0)
                            ctr = Resultadc / ParseM2M2headerClass.ctrB.FinalLedCurrent;
                        else
                            ctr = 0;
                        break;

                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("Exception in CalculateCTRParameters API in CTRCalculation Class = " + ex);
            }
            return ctr;
        }
        public static bool CheckUnitConversion(CTR_PTR_LOG pos, int CtrPtrStatus)
        {
            bool bUnitCorrection = false;

            int UnitConv = UNIT_CONVERSION_ENABLED;

            // Shifts the one-bit mask left by the position and tests that bit: status 0x4 with
            // STATUS_POS_PTR_A (2) gives 4 & 4 = 4, so true, while STATUS_POS_CTR_A (0) gives 0,
            // so false. The byte cast keeps the low eight bits, which covers all four positions.
            if ((byte)((CtrPtrStatus & (UnitConv << (byte)pos))) > 0)
            {
                bUnitCorrection = true;
            }
            else
            {
                bUnitCorrection = false;
            }
            return bUnitCorrection;
        }
        /// <summary>
        /// Maps a feedback resistance in ohms to its resolution figure: 25000, 50000 and 100000
        /// have their own values, and every other input, 200000 among them, returns 0.41.
        /// </summary>
        public static double Get_ADCResolution_Value(int value)
        {
            switch (value)
            {
                case KILO_OHM_25: return ADC_RESOLUTION_25K;
                case KILO_OHM_50: return ADC_RESOLUTION_50K;
                case KILO_OHM_100: return ADC_RESOLUTION_100K;

                default: return ADC_RESOLUTION_200K;
            }
        }

    }
}
