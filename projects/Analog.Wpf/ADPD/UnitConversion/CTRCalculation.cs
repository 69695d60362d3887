/*
 * Reads a device's per-slot register settings for slot A and slot B, turns them into pulse count,
 * resistor, pulse-width, band-pass gain and LED-current figures, and converts raw samples into a
 * CTR value per slot. initCTRParameters must run first. It fills static properties through the Get
 * helpers and then copies them into the UART transfer singleton's slotA_CTR and slotB_CTR objects.
 * CalculateCTRParameters is static and reads only those properties, so its result reflects the
 * last init call. PTRCalculation reads the LED selections and LED currents stored here, and the
 * instance field regValue is scratch space that every register read overwrites.
 */
using System;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using System.IO;
using Analog.Register;
using Analog.CfgSupport;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Forms;


namespace ADPD.UnitConversion
{
    /// <summary>
    /// Used through the single instance returned by CTRInstance; the slot figures it computes are
    /// static, so they are shared with the static calculation methods and with PTRCalculation.
    /// </summary>
    public class CTRCalculation
    {
        /// <summary>
        /// Register and driver singletons. Register values and the chip id are read through them on
        /// every init, not cached at construction.
        /// </summary>
        private readonly RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        private readonly DriverClass m_driverclass = DriverClass.Instance;

        readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Pulls a bit range, given by two bit positions, out of a register word; each field read
        /// below goes through it.
        /// </summary>
        BitValuesClass m_bvc = new BitValuesClass();
        /// <summary>
        /// Every Get helper assigns this before use, so it only holds meaningful data right after
        /// the read that set it.
        /// </summary>
        int regValue = 0;
        
        private static readonly double CAPACITANCE = 6.3 * Math.Pow(10, -12); // Approximate capacitor value for X1, X3 and X5 
                                                             //parallelcapacitor is not there              
        private const double VOLTAGE = 1.2;
        /// <summary>
        /// 8192 is 2^13; CalculateCTRParameters divides capacitance times voltage by it to get a
        /// charge per LSB.
        /// </summary>
        private const int CONSTANT = 8192;
        /// <summary>
        /// GetIntegratorOhmsValue maps integrator codes 0, 1 and 2 to 400k, 200k and 100k.
        /// GetTIAGainValue maps TIA codes 0 to 3 to 200k down to 25k.
        /// </summary>
        private const int KILO_OHM_400 = 400000; //Integration Resistor Values
        private const int KILO_OHM_200 = 200000; 
        private const int KILO_OHM_100 = 100000;
        private const int KILO_OHM_50 = 50000;//TIA gain values
        private const int KILO_OHM_25 = 25000;
        /// <summary>
        /// Pulse widths above this all use the last row of bpfLookUpTable.
        /// </summary>
        private const int MAX_CTR_PULSEWIDTH = 4;
        private const int DEFAULT_BPFGain = 1;
        /// <summary>
        /// Only an AFE_TEST register exactly equal to this value selects a lookup-table gain. Any
        /// other value, including the two disable values below, gives DEFAULT_BPFGain.
        /// </summary>
        private const int BPFEnableRegValue = 0x0000ADA5;
        private const int BPFDisableRegValue_1 = 0x0000AE65;
        private const int BPFDisableRegValue_2 = 0x0000B065;
        /// <summary>
        /// These are the raw two-bit TIA codes from AFE_TRIM bits 0 and 1. Codes 0 to 2 are also
        /// column indices into bpfLookUpTable.
        /// </summary>
        private const int TIA_GAIN_200K = 0;
        private const int TIA_GAIN_100K = 1;
        private const int TIA_GAIN_50K = 2;
        private const int TIA_GAIN_25K = 3;
        /// <summary>
        /// Selected by TIA resistance in ohms, not by code. Each halving of the resistance roughly
        /// doubles the figure.
        /// </summary>
        private const double ADC_RESOLUTION_200K = 0.41;
        private const double ADC_RESOLUTION_100K = 0.82;
        private const double ADC_RESOLUTION_50K = 1.64;
        private const double ADC_RESOLUTION_25K = 3.27;

        public static bool isCTREnabled = false;                      // Flag is to check CTR is enabled or disabled

        public static bool isCTREnabled_A = false;                      // Flag is to check CTR is enabled or disabled
        public static bool isCTREnabled_B = false;                      // Flag is to check CTR is enabled or disabled

        public static bool isPTREnabled_A = false;                      // Flag is to check CTR is enabled or disabled
        public static bool isPTREnabled_B = false;                      // Flag is to check CTR is enabled or disabled

        public static bool isCTRInitDone = false;

        //Variables for SlotA

        private static int numberOfPulsesA { get; set; }
        /// <summary>
        /// Slot A figures written only by initSlotA_CTRParameter and read by
        /// CalculateCTRParameters. tiaGainA holds ohms, while tiaGainAIndex holds the raw code.
        /// </summary>
        private static int integratorValueA { get; set; }
        private static int tiaGainA { get; set; }
        private static int powerSlotA { get; set; }
        private static double bpfGain_A { get; set; }
        private static int tiaGainAIndex { get; set; }
        private static int ledPulseWidthA { get; set; }
        /// <summary>
        /// Public because PTRCalculation picks blue or IR constants from it; 0 means no LED, which
        /// gives zero current.
        /// </summary>
        public static int ledSelectA { get; set; }
        private static double finalLedCurrent_A { get; set; }

        /// <summary>
        /// Returns the LED current stored by the last init; NONE, or a slot not yet initialised,
        /// yields 0.
        /// </summary>
        public static double getCalculatedLedCurrrent(CTRCalculation.ENABLED_SLOT activeslot)
        {
            switch (activeslot)
            {
                case CTRCalculation.ENABLED_SLOT.SLOTA:
                    return finalLedCurrent_A;

                case CTRCalculation.ENABLED_SLOT.SLOTB:
                    return finalLedCurrent_B;
            }
            return 0;
        }

        //Variables for SlotB
        private static int numberOfPulsesB { get; set; }
        /// <summary>
        /// Slot B counterparts of the slot A figures above, filled by initSlotB_CTRParameter.
        /// </summary>
        private static int integratorValueB { get; set; }
        private static int tiaGainB { get; set; }
        private static int powerSlotB { get; set; }
        private static int ledPulseWidthB { get; set; }
        private static double bpfGain_B { get; set; }
        private static int tiaGainBIndex { get; set; }
        public static int ledSelectB { get; set; }
        private static double finalLedCurrent_B { get; set; }


        /// <summary>
        /// Returns the object created by the static initializer of m_instance, so every caller
        /// shares one set of register handles.
        /// </summary>
        public static CTRCalculation CTRInstance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Returns true only when both slot reads report success. If CTR_Log_Settings throws, the
        /// exception is printed and false is returned even though both slots were read.
        /// </summary>
        public bool initCTRParameters()
        {
            bool ret_val = false;
            bool isSlotAInitDone = false, isSlotBInitDone = false;
            try
            {
                // Order matters: UpdateCTRParamB, run second, zeroes slot A's part-to-part
                // scalars. After a full init, only slotB_CTR carries nonzero PTR scalars.
                isSlotAInitDone = initSlotA_CTRParameter();
                isSlotBInitDone = initSlotB_CTRParameter();

                // Settings are logged only while a raw data file writer is open, and before the
                // success check, so a partial read is still logged.
                if (uarttransferclass.rawdataFileWriter != null)
                    uarttransferclass.CTR_Log_Settings();

                    if (isSlotAInitDone && isSlotBInitDone)
                        ret_val = true;
                    else
                        ret_val = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initCTRParameters API in CTRCalculation Class = " + ex);
            }
            return ret_val;
        }
        /*Function is to read Controls required for Calculating CTR Value. (required for both Slot)
         */
        private bool initSlotAB_CTRParameter()
        {
            // Same two slot reads as initCTRParameters, without logging; false on either failure
            // or on an exception.
            try
            {
                var isSlotAInitDone = initSlotA_CTRParameter();
                var isSlotBInitDone = initSlotB_CTRParameter();
                if (isSlotAInitDone && isSlotBInitDone)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotAB_CTRParameter API in Smoke " + ex);
            }
            return false;
        }


        /// <summary>
        /// Call order is required. GetTIAFeedbackResisterValue sets tiaGainAIndex, and
        /// GetPulseWidth sets ledPulseWidthA, before GetBPFGainValue_LUT reads both.
        /// GetFinalLedCurrent sets ledSelectA. The getters catch their own exceptions and return 0,
        /// so a failed register read still leaves ret_val true.
        /// </summary>
        private bool initSlotA_CTRParameter()
        {
            bool ret_val = false;
            try
            {
                numberOfPulsesA = GetPulseNumber(ENABLED_SLOT.SLOTA);
                integratorValueA = GetIntegratorResisterValue(ENABLED_SLOT.SLOTA);
                tiaGainA = GetTIAFeedbackResisterValue(ENABLED_SLOT.SLOTA);
                ledPulseWidthA = GetPulseWidth(ENABLED_SLOT.SLOTA);
                // Needs the pulse width and TIA code assigned on the two lines above; moving it
                // earlier would look up stale values.
                bpfGain_A = GetBPFGainValue_LUT(ENABLED_SLOT.SLOTA);
                finalLedCurrent_A = GetFinalLedCurrent(ENABLED_SLOT.SLOTA);

                ret_val = true;

                UpdateCTRParamA();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return ret_val;
        }


        private bool initSlotB_CTRParameter()
        {
            bool ret_val = false;
            try
            {
                // Same sequence as slot A with the B registers and the B-side statics; the index
                // and pulse width must again precede the band-pass lookup.
                numberOfPulsesB = GetPulseNumber(ENABLED_SLOT.SLOTB);
                integratorValueB = GetIntegratorResisterValue(ENABLED_SLOT.SLOTB);
                tiaGainB = GetTIAFeedbackResisterValue(ENABLED_SLOT.SLOTB);
                ledPulseWidthB = GetPulseWidth(ENABLED_SLOT.SLOTB);
                bpfGain_B = GetBPFGainValue_LUT(ENABLED_SLOT.SLOTB);
                finalLedCurrent_B = GetFinalLedCurrent(ENABLED_SLOT.SLOTB);

                ret_val = true;

                UpdateCTRParamB();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            
            return ret_val;
        }


        /// <summary>
        /// Reads AFE_TEST_A or AFE_TEST_B. On an exact match with BPFEnableRegValue it looks up the
        /// table with that slot's pulse width and TIA code, for example width 2 and code 1 give
        /// 0.89; otherwise it returns 1. An exception or NONE gives 0.
        /// </summary>
        private double GetBPFGainValue_LUT(ENABLED_SLOT ActiveSlot)
        {
            double retVal = 0;
            regValue = 0;

            try
            {
                switch (ActiveSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");
                        if (regValue == BPFEnableRegValue)
                        {
                            retVal = GetBPFValueFromLookUpTable(ledPulseWidthA, tiaGainAIndex);
                        }
                        else
                        {
                            retVal = DEFAULT_BPFGain;
                        }
                        break;

                    case ENABLED_SLOT.SLOTB:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");
                        if (regValue == BPFEnableRegValue)
                        {
                            retVal = GetBPFValueFromLookUpTable(ledPulseWidthB, tiaGainBIndex);
                        }
                        else
                        {
                            retVal = DEFAULT_BPFGain;
                        }


                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in isBPFEnabled API in CTRCalculation.cs " + ex);
            }


            return retVal;
        }

        /// <summary>
        /// Pulse count is the field at bits 8 to 15 of PULSE_PERIOD_A or PULSE_PERIOD_B.
        /// CalculateCTRParameters divides by it, and a count of 0 makes that double division give
        /// infinity or NaN rather than throw.
        /// </summary>
        private int GetPulseNumber(ENABLED_SLOT ActiveSlot)
        {
            int value = 0;

            try
            {
                switch (ActiveSlot)
                {
                    //(Slot A AND Slot B)
                    case ENABLED_SLOT.SLOTA:

                        regValue = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
                        value = m_bvc.getBitValues(regValue, 8, 15);
                        return value;

                    case ENABLED_SLOT.SLOTB:

                        regValue = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
                        value = m_bvc.getBitValues(regValue, 8, 15);
                        return value;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetPulseNumber API in CTRCalculation Class = " + ex);
            }
            return 0;
        }

        /// <summary>
        /// Integrator code is bits 8 and 9 of AFE_TRIM_A or AFE_TRIM_B, converted to ohms; code 3
        /// falls back to 100k.
        /// </summary>
        private int GetIntegratorResisterValue(ENABLED_SLOT ActiveSlot)
        {
            int value = 0;

            try
            {
                switch (ActiveSlot)
                {
                    //(Slot A AND Slot B)
                    case ENABLED_SLOT.SLOTA:

                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_A");
                        value = m_bvc.getBitValues(regValue, 8, 9);
                        return GetIntegratorOhmsValue(value);

                    case ENABLED_SLOT.SLOTB:

                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_B");
                        value = m_bvc.getBitValues(regValue, 8, 9);
                        return GetIntegratorOhmsValue(value);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetIntegratorResisterValue API in CTRCalculation Class = " + ex);
            }
            return 0;
        }

        /// <summary>
        /// Reads bits 0 and 1 of AFE_TRIM and, as a side effect, stores the raw code in
        /// tiaGainAIndex or tiaGainBIndex for the band-pass lookup. Returns ohms, or 0 on NONE or
        /// an exception.
        /// </summary>
        private int GetTIAFeedbackResisterValue(ENABLED_SLOT ActiveSlot)
        {
            try
            {
                switch (ActiveSlot)
                {
                    //(Slot A AND Slot B)
                    case ENABLED_SLOT.SLOTA:

                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_A");
                        tiaGainAIndex = m_bvc.getBitValues(regValue, 0, 1);
                        return GetTIAGainValue(tiaGainAIndex);

                    case ENABLED_SLOT.SLOTB:

                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_B");
                        tiaGainBIndex = m_bvc.getBitValues(regValue, 0, 1);
                        return GetTIAGainValue(tiaGainBIndex);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetTIAFeedbackResisterValue API in CTRCalculation Class = " + ex);
            }
            return 0;
        }

        /// <summary>
        /// Pulse width is bits 8 to 12 of PULSE_OFFSET_A or PULSE_OFFSET_B. CalculateCTRParameters
        /// treats it as microseconds.
        /// </summary>
        private int GetPulseWidth(ENABLED_SLOT ActiveSlot)
        {
            int value = 0;

            try
            {
                switch (ActiveSlot)
                {
                    //(Slot A AND Slot B)
                    case ENABLED_SLOT.SLOTA:

                        regValue = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_A");
                        value = m_bvc.getBitValues(regValue, 8, 12);
                        return value;

                    case ENABLED_SLOT.SLOTB:

                        regValue = m_rc.m_regBindingList.GetValueInt32("PULSE_OFFSET_B");
                        value = m_bvc.getBitValues(regValue, 8, 12);
                        return value;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetPulseNumber API in CTRCalculation Class = " + ex);
            }
            return 0;
        }



        /// <summary>
        /// Copies slot A figures into the transfer object. Integer division truncates the ohm
        /// values, for example 25000 becomes 25 and 400000 becomes 400, with no loss for these
        /// constants.
        /// </summary>
        private void UpdateCTRParamA()
        {
            uarttransferclass.slotA_CTR.PulseNumber = numberOfPulsesA;
            uarttransferclass.slotA_CTR.IntegRegVal = (integratorValueA) / 1000; //Convert into kB Value for displaying it in GUI.
            uarttransferclass.slotA_CTR.TiaFeedbackReg = (tiaGainA) / 1000;//Convert into kB Value for displaying it in GUI.
            uarttransferclass.slotA_CTR.PulseWidth = ledPulseWidthA;
            uarttransferclass.slotA_CTR.BPFGainValue = bpfGain_A;
            uarttransferclass.slotA_CTR.FinalLedCurrent = finalLedCurrent_A;
            uarttransferclass.slotA_CTR.LedSelect = ledSelectA;
            uarttransferclass.slotA_CTR.PartToPartScalar_Blue = PTRCalculation.partToPartScalerBlue;
            uarttransferclass.slotA_CTR.PartToPartScalar_IR = PTRCalculation.partToPartScalerIR;

            // Clears slot B's scalars so only the slot updated last carries the PTR scalars.
            uarttransferclass.slotB_CTR.PartToPartScalar_Blue = 0;
            uarttransferclass.slotB_CTR.PartToPartScalar_IR = 0;
        }

        private void UpdateCTRParamB()
        {
            uarttransferclass.slotB_CTR.PulseNumber = numberOfPulsesB;
            uarttransferclass.slotB_CTR.IntegRegVal = (integratorValueB) / 1000; //Convert into kB Value for displaying it in GUI.
            uarttransferclass.slotB_CTR.TiaFeedbackReg = (tiaGainB) / 1000;//Convert into kB Value for displaying it in GUI.
            uarttransferclass.slotB_CTR.PulseWidth = ledPulseWidthB;
            uarttransferclass.slotB_CTR.BPFGainValue = bpfGain_B;
            uarttransferclass.slotB_CTR.FinalLedCurrent = finalLedCurrent_B;
            uarttransferclass.slotB_CTR.LedSelect = ledSelectB;
            uarttransferclass.slotB_CTR.PartToPartScalar_Blue = PTRCalculation.partToPartScalerBlue;
            uarttransferclass.slotB_CTR.PartToPartScalar_IR = PTRCalculation.partToPartScalerIR;

            // Mirrors UpdateCTRParamA: slot A's scalars are cleared once slot B has been updated.
            uarttransferclass.slotA_CTR.PartToPartScalar_Blue = 0;
            uarttransferclass.slotA_CTR.PartToPartScalar_IR = 0;
        }

        /// <summary>
        /// Reads PD_SELECT over I2C and casts it to ushort, keeping only its low 16 bits. Slot A's
        /// LED select is bits 0 and 1, slot B's is bits 2 and 3. It stores the select in ledSelectA
        /// or ledSelectB, which PTRCalculation reads.
        /// </summary>
        private double GetFinalLedCurrent(ENABLED_SLOT ActiveSlot)
        {
            double retVal = 0;
            try
            {
                regValue = (ushort)m_rc.I2CGetRegisterValue("PD_SELECT", false);
                switch (ActiveSlot)
                {
                    //(Slot A AND Slot B)
                    case ENABLED_SLOT.SLOTA:
                        ledSelectA = m_bvc.getBitValues(regValue, 0, 1);
                        retVal = GetFinalLedCurrent_X(ledSelectA);
                        break;

                    case ENABLED_SLOT.SLOTB:
                        ledSelectB = m_bvc.getBitValues(regValue, 2, 3);
                        retVal = GetFinalLedCurrent_X(ledSelectB);
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetFinalLedCurrent API in CTRCalculation Class " + ex);
            }

            return retVal;
        }

        /// <summary>
        /// Select 0 returns 0 without reading any LED register. Otherwise the LED number builds the
        /// names LEDn_DRV, ILEDn_COARSE, ILEDn_FINE and ILEDn_SCALE, and the current is the product
        /// of three linear terms.
        /// </summary>
        private double GetFinalLedCurrent_X(int ledSelect)
        {
            double retVal = 0;
            if (ledSelect != 0)
            {
                int iledCoarse = m_rc.I2CGetRegisterFieldValue("LED" + ledSelect.ToString() + "_DRV", "ILED" + ledSelect.ToString() + "_COARSE", false);
                int iledFine = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED" + ledSelect.ToString() + "_FINE", false);
                int iledScale = m_rc.I2CGetRegisterFieldValue("LED" + ledSelect.ToString() + "_DRV", "ILED" + ledSelect.ToString() + "_SCALE", false);

                // Example: coarse 5 gives 50.3 + 99 = 149.3, and fine 10 gives 0.74 + 0.22 = 0.96.
                float currentvalue_step1 = 50.3f + (19.8f * iledCoarse);
                float currentvalue_step2 = 0.74f + (0.022f * iledFine);

                float currentvalue_step3 = 0.0f;
                // Chip ids of 2326 and above use a scale term of 0.1 plus 0.9 per step, others 0.4
                // plus 0.6. With the example above and scale 0 on an older chip, 149.3 × 0.96 ×
                // 0.4 ≈ 57.33.
                if (m_driverclass.chipid >= 2326)
                {
                    currentvalue_step3 = 0.1f + (0.9f * iledScale);
                }
                else
                {
                    currentvalue_step3 = 0.4f + (0.6f * iledScale);
                }
                retVal = (currentvalue_step1 * currentvalue_step2 * currentvalue_step3);
            }
            return retVal;
        }

        /// <summary>
        /// Calculate CTR Parameters form X12 Stringview File Parsing Here.
        /// </summary>
        /// <returns></returns>
        public static double CalculateCTRParameters(double Sample, ENABLED_SLOT activeSlot)
        {
            // The result is Sample × ADC resolution for the slot's TIA resistance ÷ pulse count ÷
            // LED current. The other intermediates do not reach CTR. NONE, a zero LED current or
            // an exception return 0, since CTR is assigned only at the end of a case.
            double CTR = 0, CtrPerLsbA = 0, CtrPerLsbScaled = 0, inttiascaled = 0, AmbCurrPerADCCountA = 0, resTimesFeedbackResA = 0, finalResultA = 0, finalResultB = 0;
            try
            {
                //Calculate the Value of C via 1.2/8192
                double CtrPerLsb = ((CAPACITANCE * VOLTAGE) / CONSTANT);
                switch (activeSlot)
                {
                    case ENABLED_SLOT.SLOTA:

                        //Calculate CTR Formula here for SlotA
                        CtrPerLsbA = CtrPerLsb;
                        CtrPerLsbScaled = (CtrPerLsbA * Sample);
                        inttiascaled = ((double)integratorValueA / (2 * (double)tiaGainA));

                        double bpfGainInverseA = 1.0 / bpfGain_A;
                        double finalPulseWidth = 1 / ((double)ledPulseWidthA * Math.Pow(10, -6));
                        AmbCurrPerADCCountA = ((CtrPerLsbScaled) / (numberOfPulsesA));

                        // Example: Sample 1000, TIA 100k (0.82), 8 pulses and LED current 37.222
                        // give 1000 × 0.82 / 8 = 102.5, then 102.5 / 37.222 ≈ 2.754.
                        resTimesFeedbackResA = Sample * (Get_ADCResolution_Value(tiaGainA) / numberOfPulsesA);

                        if (finalLedCurrent_A != 0)
                            finalResultA = resTimesFeedbackResA / finalLedCurrent_A;
                        else
                            finalResultA = 0;

                        CTR = finalResultA;
                        break;

                    case ENABLED_SLOT.SLOTB:

                        //Calculate CTR Formula here for SlotB
                        CtrPerLsbA = CtrPerLsb;
                        CtrPerLsbScaled = (CtrPerLsbA * Sample);
                        inttiascaled = ((double)integratorValueB / (2 * (double)tiaGainB));

                        double bpfGainInverseB = 1.0 / bpfGain_B;
                        double finalPulseWidthB = 1.0 / ((double)ledPulseWidthB * Math.Pow(10, -6));
                        AmbCurrPerADCCountA = ((CtrPerLsbScaled) / (numberOfPulsesB));

                        resTimesFeedbackResA = Sample * (Get_ADCResolution_Value(tiaGainB) / numberOfPulsesB);

                        if (finalLedCurrent_B != 0)
                            finalResultB = resTimesFeedbackResA / finalLedCurrent_B;
                        else
                            finalResultB = 0;

                        CTR = finalResultB;
                        break;

                }
            }catch(Exception ex)
            {
                Console.WriteLine("Exception in CalculateCTRParameters API in CTRCalculation Class = " + ex);
            }
            return CTR;
        }

        /// <summary>
        /// Code 0 maps to 400k, 1 to 200k and 2 to 100k; any other value also maps to 100k.
        /// </summary>
        private static int GetIntegratorOhmsValue(int value)
        {
            switch (value)
            {
                case 0:
                    return KILO_OHM_400;
                case 1:
                    return KILO_OHM_200;
                case 2:
                    return KILO_OHM_100;
            }
            return KILO_OHM_100;
        }
        /// <summary>
        /// Codes outside 0 to 3 give 0 ohms. Get_ADCResolution_Value then falls back to the 200k
        /// resolution.
        /// </summary>
        private static int GetTIAGainValue(int value)
        {
            switch (value)
            {
                case 0:
                    return KILO_OHM_200;
                case 1:
                    return KILO_OHM_100;
                case 2:
                    return KILO_OHM_50;
                case 3:
                    return KILO_OHM_25;
            }
            return 0;
        }

        /// <summary>
        /// Only LEDPULSE4 is used, to name the last table row as 4 − 1 = 3.
        /// </summary>
        enum LED_PULSE
        {
            LEDPULSE1=1,
            LEDPULSE2, 
            LEDPULSE3,
            LEDPULSE4,
            LEDPULSE5,
            LEDPULSE6,
            NONE
        }
        /// <summary>
        /// Rows are indexed by pulse width minus one, capped at row 3; columns by TIA code 0 to 2.
        /// </summary>
        private static double[,] bpfLookUpTable = new double[,] {
	        {0.79, 0.89, 0.91}, //1us
	        {0.83, 0.89, 0.90}, //2us
	        {0.78, 0.81, 0.82}, //4us
	        {0.69, 0.71, 0.72}  //5us & above
        };

        /// <summary>
        /// Widths 1 to 4 map to rows 0 to 3, width 0 stays on row 0, and anything above 4 maps to
        /// row 3. The 25k code 3 reuses the 50k column 2, so width 7 with code 3 reads [3,2] =
        /// 0.72.
        /// </summary>
        private static double GetBPFValueFromLookUpTable(int LedPulse, int TIAGain)
        {
            double retVal = 0;

            if (LedPulse <= MAX_CTR_PULSEWIDTH)
            {
                if (LedPulse != 0)
                    LedPulse--;
            }
            else
            {
                LedPulse = (int)LED_PULSE.LEDPULSE4 - 1;
            }
            if (TIAGain == TIA_GAIN_25K)
            {
                TIAGain = TIA_GAIN_50K;
            }

            retVal = bpfLookUpTable[LedPulse, TIAGain];
            return retVal;
        }

        /// <summary>
        /// Matches ohm values, not codes; any unmatched value, such as 0, returns the 200k figure
        /// of 0.41.
        /// </summary>
        private static double Get_ADCResolution_Value(int value)
        {
            switch (value)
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
        /// <summary>
        /// Created by the static initializer, so the instance fields above are read from their
        /// singletons when the class is first used.
        /// </summary>
        private static readonly CTRCalculation m_instance = new CTRCalculation();

        /// <summary>
        /// NONE is 2. The switches above have no case for it and return their default of 0.
        /// </summary>
        public enum ENABLED_SLOT: int
        {
            SLOTA = 0,
            SLOTB=  1,
            NONE
        }
    }

}
