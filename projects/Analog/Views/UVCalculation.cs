/*
 * Converts raw ADPD samples into microvolt values. It decodes pulse count, TIA feedback gain,
 * integrator resistance and decimation from configuration registers, which it looks up by name in
 * the register binding list. There are two paths. The two-slot path is keyed by enums and reads
 * PULSE_PERIOD_x and AFE_TRIM_x for slots A and B. The twelve-slot path is keyed by slot strings,
 * reads COUNTS_x, AFE_TRIM_x and DECIMATE_x for slots A to L, and also pushes what it decodes into
 * the UART transfer singleton. Both paths cache the decoded values in static properties, which the
 * static CalculateuVParameters overloads then read. An init call for a slot must therefore run
 * before samples of that slot are converted, or the formula sees zeros. Failures are logged to the
 * console and reported as false or 0 rather than thrown, except for setting-parse errors during
 * conversion.
 */
using System;

namespace Analog.Views {
    /// <summary>
    /// A single shared instance is exposed through UVInstance. The decoded parameters and both
    /// conversion methods are static, so every caller reads and writes the same per-slot cache, no
    /// matter which instance it holds. Init methods are instance methods and conversions are
    /// static, so the usual order is UVInstance.inituVParameters or initUVParameters first, then
    /// CalculateuVParameters per sample.
    /// </summary>
    public class UVCalculation {
        /// <summary>
        /// Chooses which TIA gain the twelve-slot conversion divides by. CH1 selects the CH1 gain.
        /// Any other value, NONE included, falls to the else branch and uses the CH2 gain. The
        /// underlying values are 0, 1 and 2.
        /// </summary>
        public enum ENABLED_CHANNEL {CH1=0,CH2,NONE};
        /// <summary>
        /// Used only by the two-slot register getters. SLOTA and SLOTB select AFE_TRIM_A/B or
        /// PULSE_PERIOD_A/B. NONE matches no case there, so each getter returns 0 for it.
        /// </summary>
        public enum ENABLED_SLOT { SLOTA = 0, SLOTB, NONE };

        /// <summary>
        /// Source of every register value in this class. Each getter looks a register up by its
        /// name string through m_regBindingList.GetValueInt32, so a renamed register key changes
        /// what is decoded.
        /// </summary>
        private readonly Analog.Register.RegisterClass m_rc = Analog.Register.RegisterClass.ADPDRegInstance;
        private readonly DriverClasses.DriverClass m_driverclass = DriverClasses.DriverClass.Instance;

        /// <summary>
        /// Bit-field helper. Every getter hands it one register value plus a low and a high bit
        /// position, and receives back the field that the later gain and integrator lookups decode.
        /// </summary>
        private CfgSupport.BitValuesClass m_bvc = new CfgSupport.BitValuesClass();

        /// <summary>
        /// Receives the decoded twelve-slot parameters. GetDecimation writes decimationADPDCL by
        /// slot index, and each UpdateuVParam method writes the matching slotX_ADPDCL object. The
        /// two-slot path does not touch it.
        /// </summary>
        private readonly NetworkTransferClass.M2M2UARTTransferClass uarttransferclass = NetworkTransferClass.M2M2UARTTransferClass.Instance;

        /// <summary>
        /// Scratch value overwritten by every getter with the register it has just looked up.
        /// Nothing is carried from one call to the next, but this is instance state shared by every
        /// caller of the singleton.
        /// </summary>
        private int regValue = 0;
        /// <summary>
        /// These values are in ohms despite the kilo-ohm names: 400000 is 400 kΩ, 200000 is 200 kΩ,
        /// and 12500 is 12.5 kΩ. GetTIAGainValue and GetIntegratorValue map register codes onto
        /// them, and UpdateuVParam divides them by 1000 before handing them to the UART class.
        /// </summary>
        private const int KILO_OHM_400 = 400000;
        private const int KILO_OHM_200 = 200000;
        private const int KILO_OHM_100 = 100000;
        private const int KILO_OHM_50 = 50000;
        private const int KILO_OHM_25 = 25000;
        private const int KILO_OHM_12 = 12500;
    

        /// <summary>
        /// Slot names matched by inituVParameters, GetPulseNumber, the other string getters and the
        /// string overload of CalculateuVParameters. PLOT_OFF matches none of those switches, so
        /// init returns false and the conversion returns 0 for it.
        /// </summary>
        private const string strSlotNone = "PLOT_OFF";
        private const string strSlotA = "SLOT_A";
        private const string strSlotB = "SLOT_B";
        private const string strSlotC = "SLOT_C";
        private const string strSlotD = "SLOT_D";
        private const string strSlotE = "SLOT_E";
        private const string strSlotF = "SLOT_F";
        private const string strSlotG = "SLOT_G";
        private const string strSlotH = "SLOT_H";
        private const string strSlotI = "SLOT_I";
        private const string strSlotJ = "SLOT_J";
        private const string strSlotK = "SLOT_K";
        private const string strSlotL = "SLOT_L";
        /// <summary>
        /// Digit aliases that only the twelve-slot CalculateuVParameters accepts, with "0" mapping
        /// to slot A through "11" to slot L. inituVParameters and the getters do not list them, so
        /// initializing with "3" returns false, while converting with "3" uses the D cache.
        /// </summary>
        private const string strSlot0 = "0";
        private const string strSlot1 = "1";
        private const string strSlot2 = "2";
        private const string strSlot3 = "3";
        private const string strSlot4 = "4";
        private const string strSlot5 = "5";
        private const string strSlot6 = "6";
        private const string strSlot7 = "7";
        private const string strSlot8 = "8";
        private const string strSlot9 = "9";
        private const string strSlot10 = "10";
        private const string strSlot11 = "11";

        public static bool isuVEnabled = false;
        public static bool isuVEnabled_A = false;
        public static bool isuVEnabled_B = false;
        public static bool isuVInitDone = false;

        private static double C = 0;

        /// <summary>
        /// Created when the type is initialized. UVInstance always returns this one object, so
        /// m_bvc and regValue are shared by all code that calls the init methods.
        /// </summary>
        private static readonly UVCalculation m_instance = new UVCalculation();

        /// <summary>
        /// Holds the raw text of the uV_CONSTANT setting. Each conversion re-reads it and then
        /// overwrites constant from it.
        /// </summary>
        static string strConstant = "";
        /// <summary>
        /// Reassigned from configuration at the start of every conversion and only then multiplied
        /// by 1e-15. Because of that, repeated calls do not compound the scaling, and the initial
        /// 0.92 is replaced before any result is computed from it.
        /// </summary>
        static double constant = 0.92; // 0.92pC/nA
        static string strConstantCap = "";
        /// <summary>
        /// Both CalculateuVParameters overloads take a parameter named constantCap that hides this
        /// static field. The formula therefore uses the caller's argument, scaled by 1e-12 inside
        /// the method, and never this 470.
        /// </summary>
        static double constantCap = 470;

        static string strCapacitance = "";
        static double capacitance = 200;// 200 pF
        /// <summary>
        /// Holds the text of the uV_K_ADJUST setting. kAdjust is parsed from it on every conversion
        /// and multiplies the whole result, so a setting of 1 leaves the result unscaled and 0
        /// forces every result to 0.
        /// </summary>
        static string strKadjust = "";
        static double kAdjust = 1;

        #region To perform the uV calculation, the following parameters are read from the MCU ADPD configuration registers
        /// <summary>
        /// Two-slot cache, filled by initSlotA_uVParameterADPD and initSlotB_uVParameterADPD and
        /// read only by the enum overload of CalculateuVParameters. Every property starts at 0
        /// until its slot is initialized.
        /// </summary>
        static int numberOfPulsesA_ADPD { get; set; }

        static int tiaGainA { get; set; }

        /// <summary>
        /// Declared double although GetIntegratedResisterValue returns int. This makes rint / (2 *
        /// gain) in the conversion a floating-point division, so 100000 / (2 * 200000) gives 0.25
        /// rather than truncating to 0.
        /// </summary>
        static double rintA_ADPD { get; set; }


        static int numberOfPulsesB_ADPD { get; set; }

        static int tiaGainB { get; set; }

        static double rintB_ADPD { get; set; }
        #endregion
        #region To perform the uV calculation, the following parameters are read from the MCU configuration registers
        /// <summary>
        /// Twelve-slot cache, one group per slot A to L. The initSlotX_uVParameter methods fill it
        /// and the string overload of CalculateuVParameters reads it. Decimation is stored here and
        /// copied to the UART class, but the conversion formula does not use it.
        /// </summary>
        static int numberOfPulsesA { get; set; }

        /// <summary>
        /// The two channel gains come from different bit fields of the same AFE_TRIM_x register.
        /// The conversion picks one of them by ENABLED_CHANNEL.
        /// </summary>
        static int tiaGainA_CH1 { get; set; }
        static int tiaGainA_CH2 { get; set; }

        /// <summary>
        /// Kept as double for the same reason as rintA_ADPD: the gain ratio in the formula must not
        /// be integer-divided.
        /// </summary>
        static double rintA { get; set; }

        static int decimationA { get; set; }

        static int numberOfPulsesB { get; set; }

        static int tiaGainB_CH1 { get; set; }
        static int tiaGainB_CH2 { get; set; }

        static double rintB { get; set; }

        static int decimationB { get; set; }

        static int numberOfPulsesC { get; set; }

        static int tiaGainC_CH1 { get; set; }
        static int tiaGainC_CH2 { get; set; }

        static double rintC { get; set; }

        static int decimationC { get; set; }

        static int numberOfPulsesD { get; set; }

        static int tiaGainD_CH1 { get; set; }
        static int tiaGainD_CH2 { get; set; }

        static double rintD { get; set; }

        static int decimationD { get; set; }

        static int numberOfPulsesE { get; set; }

        static int tiaGainE_CH1 { get; set; }
        static int tiaGainE_CH2 { get; set; }

        static double rintE { get; set; }

        static int decimationE { get; set; }

        static int numberOfPulsesF { get; set; }

        static int tiaGainF_CH1 { get; set; }
        static int tiaGainF_CH2 { get; set; }

        static double rintF { get; set; }

        static int decimationF { get; set; }

        static int numberOfPulsesG { get; set; }

        static int tiaGainG_CH1 { get; set; }
        static int tiaGainG_CH2 { get; set; }

        static double rintG { get; set; }

        static int decimationG { get; set; }

        static int numberOfPulsesH { get; set; }

        static int tiaGainH_CH1 { get; set; }
        static int tiaGainH_CH2 { get; set; }

        static double rintH { get; set; }

        static int decimationH { get; set; }

        static int numberOfPulsesI { get; set; }

        static int tiaGainI_CH1 { get; set; }
        static int tiaGainI_CH2 { get; set; }

        static double rintI { get; set; }

        static int decimationI { get; set; }

        static int numberOfPulsesJ { get; set; }

        static int tiaGainJ_CH1 { get; set; }
        static int tiaGainJ_CH2 { get; set; }

        static double rintJ { get; set; }

        static int decimationJ { get; set; }

        static int numberOfPulsesK { get; set; }

        static int tiaGainK_CH1 { get; set; }
        static int tiaGainK_CH2 { get; set; }

        static double rintK { get; set; }

        static int decimationK { get; set; }

        static int numberOfPulsesL { get; set; }

        static int tiaGainL_CH1 { get; set; }
        static int tiaGainL_CH2 { get; set; }

        static double rintL { get; set; }

        static int decimationL { get; set; }
        #endregion
        /// <summary>
        /// The only way to reach the instance init methods. The static conversions see non-zero
        /// parameters only after an init call made through this property has filled the slot's
        /// cache.
        /// </summary>
        public static UVCalculation UVInstance {
            get {
                return m_instance;
            }
        }

        #region To perform the CTR calculation, the following parameters are read from the MCU ADPD configuration registers

        /// <summary>
        /// This function used to read no of pulses from the configuration registers based on Active A/B slot
        /// and update the uV relevent parameters as well
        /// </summary> 
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>

        public bool initUVParameters(HighLevel.SLOT_ENABLED_STATE ActiveSlot)
        {
            // Dispatches on the slot state. A or B alone refreshes one cache group, and AB
            // refreshes both. Any other state returns false and leaves the cache unchanged. The
            // getters catch their own failures and return 0, so true means the reads ran, not that
            // the cached values are non-zero.
            try
            {
                switch (ActiveSlot)
                {
                    case HighLevel.SLOT_ENABLED_STATE.SLOTA_ENABLED:
                        return initSlotA_uVParameterADPD();
                    case HighLevel.SLOT_ENABLED_STATE.SLOTB_ENABLED:
                        return initSlotB_uVParameterADPD();
                    case HighLevel.SLOT_ENABLED_STATE.SLOTAB_ENABLED:
                        return initSlotAB_uVParameterADPD();
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Only an exception escaping the dispatch lands here. It is logged and the caller
                // gets false from the return below.
                Console.WriteLine("Exception in initCTRParameters API in CTRCalculation Class = " + ex);
            }
            return false;
        }
        #region Private Methods
        /// <summary>
        /// This is supporting function used to initialize uV parameters for Slot AB
        /// </summary>
        private bool initSlotAB_uVParameterADPD()
        {
            bool bSlotA;
            bool bSlotB;
            try
            {
                // Both calls run before the results are combined, so slot B is still refreshed
                // when slot A reports false. The method returns true only when both report true.
                bSlotA = initSlotA_uVParameterADPD();
                bSlotB = initSlotB_uVParameterADPD();

                if (bSlotA && bSlotB)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotAB_CTRParameter API in Smoke " + ex);
            }
            return false;
        }
        /// <summary>
        /// This is supporting function used to initialize uV parameters for Slot A
        /// </summary>
        private bool initSlotA_uVParameterADPD()
        {
            bool success = false;
            try
            {   
                // Reads pulse count, gain and integrator resistance in turn. A getter that fails
                // logs the error and returns 0 instead of throwing, so success still becomes true
                // and 0 is cached. A later conversion for this slot then divides by zero in double
                // arithmetic and yields infinity or NaN.
                numberOfPulsesA_ADPD = GetPulseNumberADPD(ENABLED_SLOT.SLOTA);
                tiaGainA = GetTIAFeedbackResisterValue(ENABLED_SLOT.SLOTA);
                rintA_ADPD = GetIntegratedResisterValue(ENABLED_SLOT.SLOTA);

                // Reached once all three assignments are done. Nothing here checks the values, so
                // a TIA code that maps to 0 still counts as success.
                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }

        /// <summary>
        /// This is supporting function used to initialize uV parameters for Slot B
        /// </summary>
        private bool initSlotB_uVParameterADPD()
        {
            bool success = false;
            try
            {   
                // Mirrors slot A but reads PULSE_PERIOD_B and AFE_TRIM_B into the B group of the
                // two-slot cache. The result is independent of slot A's state.
                numberOfPulsesB_ADPD = GetPulseNumberADPD(ENABLED_SLOT.SLOTB);
                tiaGainB = GetTIAFeedbackResisterValue(ENABLED_SLOT.SLOTB);
                rintB_ADPD = GetIntegratedResisterValue(ENABLED_SLOT.SLOTB);

                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }
        /// <summary>
        /// This is a supporting function used to get pulse number for Slot  A, B and return without
        /// modifying CAN transfer class(no register read/write)
        /// </summary>
        private int GetPulseNumberADPD(ENABLED_SLOT ActiveSlot)
        {
            try
            {
                // The two-slot path takes the pulse count from PULSE_PERIOD_x. The twelve-slot
                // GetPulseNumber instead reads COUNTS_x, so the two paths can cache different
                // counts for the same slot letter.
                switch (ActiveSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        regValue = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
                        // Passes bit positions 8 and 15 to getBitValues. The field is returned as
                        // decoded, with no offset added.
                        int numPulseValueA = m_bvc.getBitValues(regValue, 8, 15);
                        return numPulseValueA;

                    case ENABLED_SLOT.SLOTB:
                        regValue = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
                        int numPulseValueB = m_bvc.getBitValues(regValue, 8, 15);
                        return numPulseValueB;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // Reached for ENABLED_SLOT.NONE or after a logged lookup failure. The 0 is cached as
            // the pulse count, and a pulse count of 0 later sends the conversion's denominator to
            // 0.
            return 0;
        }

        /// <summary>
        /// This is a supporting function used to get TIA feedback resistor for Slot A, B and return without
        /// modifying CAN transfer class(no register read/write)
        /// </summary>
        private int GetTIAFeedbackResisterValue(ENABLED_SLOT ActiveSlot)
        {
            try
            {
                // Two-slot gain lookup. The code is taken from AFE_TRIM_x and converted to ohms by
                // GetTIAGainValue.
                switch (ActiveSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_A");
                        // Passes bit positions 0 and 1, whereas the twelve-slot CH1 getter passes
                        // 0 and 2 on the same register. Example: a decoded code of 2 maps to 50000
                        // ohms.
                        int TIAValueA = m_bvc.getBitValues(regValue, 0, 1);
                        return GetTIAGainValue(TIAValueA);

                    case ENABLED_SLOT.SLOTB:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_B");
                        int TIAValueB = m_bvc.getBitValues(regValue, 0, 1);
                        return GetTIAGainValue(TIAValueB);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // 0 for NONE or failure. A zero gain makes 2 * gain zero in the conversion, so the
            // ratio becomes infinity or NaN rather than raising an exception.
            return 0;
        }

        /// <summary>
        /// This is a supporting function used to get Integrator Resistor Value for Slot A, B and return without
        /// modifying CAN transfer class(no register read/write)
        /// </summary>
        private int GetIntegratedResisterValue(ENABLED_SLOT ActiveSlot)
        {
            try
            {
                // Two-slot integrator lookup from AFE_TRIM_x. The int result is widened to double
                // when it is stored in rintA_ADPD or rintB_ADPD.
                switch (ActiveSlot)
                {
                    case ENABLED_SLOT.SLOTA:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_A");
                        // Passes bit positions 8 and 9, where the twelve-slot getter uses 11 and
                        // 12 of the same register. GetIntegratorValue maps code 0 to 400000, code
                        // 1 to 200000, and codes 2 and 3 both to 100000.
                        int RintValueA = m_bvc.getBitValues(regValue, 8, 9);
                        return GetIntegratorValue(RintValueA);

                    case ENABLED_SLOT.SLOTB:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_B");
                        int RintValueB = m_bvc.getBitValues(regValue, 8, 9);
                        return GetIntegratorValue(RintValueB);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// This function used to calculate the uV parameters based on the active slot (A, B)
        /// and returns the computed value
        /// </summary>
        /// <param name="Sample">Input is Current sample</param>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        /// <param name="constantCap">Input parameter is selected constantCap</param>
        public static double CalculateuVParameters(double Sample, CTRCalculation.ENABLED_SLOT ActiveSlot, double constantCap)
        {
            double result = 0.0;
            strConstant = System.Configuration.ConfigurationManager.AppSettings["uV_CONSTANT"];
            constant = Convert.ToDouble(strConstant);
            strKadjust = System.Configuration.ConfigurationManager.AppSettings["uV_K_ADJUST"];
            kAdjust = Convert.ToDouble(strKadjust);
           
            // Rescales the constant by 1e-15 and the caller's constantCap by 1e-12. Only the local
            // copy of constantCap changes; the caller's variable does not.
            constant = constant * Math.Pow(10, -15);
            constantCap = constantCap * Math.Pow(10, -12);
           
            try
            {
                // Formula: kAdjust * constant * Sample * (rint / (2 * gain)) / (cap * pulses).
                // Example with settings 0.92 and 1, cap 470, Sample 1000, rint 400000, gain 200000
                // and 8 pulses: the ratio is 1, the numerator is 9.2e-13, and the denominator is
                // 3.76e-9. That gives about 2.4468e-4, which the 1e6 scaling below turns into
                // about 244.68. Slot values other than SLOTA and SLOTB leave result at 0.
                switch (ActiveSlot)
                {
                    case CTRCalculation.ENABLED_SLOT.SLOTA:
                        result = kAdjust * ((constant * Sample * (rintA_ADPD / (2 * tiaGainA))) / (constantCap * numberOfPulsesA_ADPD));
                        break;

                    case CTRCalculation.ENABLED_SLOT.SLOTB:
                        // Same formula on the B cache. Initializing only slot A leaves these
                        // properties at 0, and the result here becomes NaN.
                        result = kAdjust * ((constant * Sample * (rintB_ADPD / (2 * tiaGainB))) / (constantCap * numberOfPulsesB_ADPD));
                        break;
                }            
            }
            catch (Exception ex)
            {
                // Logs the failure and keeps whatever result held, normally 0. The 1e6 scaling
                // below still runs.
                Console.WriteLine(ex.Message);
            }
            // Applied outside the try, so every path, including an unmatched slot, returns the
            // value multiplied by 1e6.
            result = result * Math.Pow(10, 6);
            return result;

        }
        #endregion
        #endregion
        #region To perform the uV calculation, the following parameters are read from the MCU configuration registers
        /// <summary>
        /// This function used to read no of pulses from the configuration registers based on Active 1 to 12 slot
        /// and update the uV relevent parameters as well
        /// </summary> 
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        public bool inituVParameters(string ActiveSlot)
        { 
            try
            {
                // Accepts only the twelve letter names. The same string is passed on so that the
                // per-slot method, and each getter it calls, switches on it again. PLOT_OFF, the
                // digit aliases and null all return false here.
                switch (ActiveSlot)
                {
                    case strSlotA: return initSlotA_uVParameter(ActiveSlot);
                    case strSlotB: return initSlotB_uVParameter(ActiveSlot);
                    case strSlotC: return initSlotC_uVParameter(ActiveSlot);
                    case strSlotD: return initSlotD_uVParameter(ActiveSlot);
                    case strSlotE: return initSlotE_uVParameter(ActiveSlot);
                    case strSlotF: return initSlotF_uVParameter(ActiveSlot);
                    case strSlotG: return initSlotG_uVParameter(ActiveSlot);
                    case strSlotH: return initSlotH_uVParameter(ActiveSlot);
                    case strSlotI: return initSlotI_uVParameter(ActiveSlot);
                    case strSlotJ: return initSlotJ_uVParameter(ActiveSlot);
                    case strSlotK: return initSlotK_uVParameter(ActiveSlot);
                    case strSlotL: return initSlotL_uVParameter(ActiveSlot);
                    default: return false;
                }
            }
            catch (Exception ex)
            {
                // Reached only if a per-slot init throws out of its own try. The message is logged
                // and false is returned below.
                Console.WriteLine("Exception in initCTRParameters API in CTRCalculation Class = " + ex);
            }
            return false;
        }

        /// <summary>
        /// This is a supporting function used to initialize uV parameters for Slot A
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private bool initSlotA_uVParameter(string ActiveSlot)
        {
            bool success = false;
            try
            {
                // Reads pulse count, both channel gains, integrator resistance and decimation,
                // then copies them to the UART class. UpdateuVParamA must come last because it
                // copies the static properties as they stand. GetDecimation has already written
                // index 0 of decimationADPDCL by the time the update runs.
                numberOfPulsesA = GetPulseNumber(ActiveSlot);
                tiaGainA_CH1 = GetTIAFeedbackResisterValueCH1(ActiveSlot);
                tiaGainA_CH2 = GetTIAFeedbackResisterValueCH2(ActiveSlot);
                rintA = GetIntegratorResisterValue(ActiveSlot);
                decimationA = GetDecimation(ActiveSlot);
                UpdateuVParamA();
                // Set to true even when a getter logged a failure and returned 0. Only an
                // exception thrown out of UpdateuVParamA, such as a member access on a null
                // slotA_ADPDCL, leaves it false.
                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }

        /// <summary>
        /// This is a supporting function used to initialize uV parameters for Slot B
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private bool initSlotB_uVParameter(string ActiveSlot)
        {
            bool success = false;
            try
            {
                // Fills the B group from COUNTS_B, AFE_TRIM_B and DECIMATE_B, then pushes it to
                // slotB_ADPDCL. Decimation also lands at index 1 of decimationADPDCL.
                numberOfPulsesB = GetPulseNumber(ActiveSlot);
                tiaGainB_CH1 = GetTIAFeedbackResisterValueCH1(ActiveSlot);
                tiaGainB_CH2 = GetTIAFeedbackResisterValueCH2(ActiveSlot);
                rintB = GetIntegratorResisterValue(ActiveSlot);
                decimationB = GetDecimation(ActiveSlot);
                UpdateuVParamB();

                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }

        /// <summary>
        /// This is a supporting function used to initialize uV parameters for Slot C
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private bool initSlotC_uVParameter(string ActiveSlot)
        {
            bool success = false;
            try
            {
                // Slot C reads COUNTS_C, AFE_TRIM_C and DECIMATE_C. Its decimation goes to index
                // 2, and the copy goes to slotC_ADPDCL.
                numberOfPulsesC = GetPulseNumber(ActiveSlot);
                tiaGainC_CH1 = GetTIAFeedbackResisterValueCH1(ActiveSlot);
                tiaGainC_CH2 = GetTIAFeedbackResisterValueCH2(ActiveSlot);
                rintC = GetIntegratorResisterValue(ActiveSlot);
                decimationC = GetDecimation(ActiveSlot);
                UpdateuVParamC();

                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }

        /// <summary>
        /// This is a supporting function used to initialize uV parameters for Slot D
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private bool initSlotD_uVParameter(string ActiveSlot)
        {
            bool success = false;
            try
            {
                // Slot D follows the same order. Its decimation goes to index 3 of
                // decimationADPDCL before UpdateuVParamD copies the group.
                numberOfPulsesD = GetPulseNumber(ActiveSlot);
                tiaGainD_CH1 = GetTIAFeedbackResisterValueCH1(ActiveSlot);
                tiaGainD_CH2 = GetTIAFeedbackResisterValueCH2(ActiveSlot);
                rintD = GetIntegratorResisterValue(ActiveSlot);
                decimationD = GetDecimation(ActiveSlot);
                UpdateuVParamD();

                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }

        /// <summary>
        /// This is a supporting function used to initialize uV parameters for Slot E
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private bool initSlotE_uVParameter(string ActiveSlot)
        {
            bool success = false;
            try
            {
                // Slot E works the same way, with decimation at index 4 and the copy to
                // slotE_ADPDCL.
                numberOfPulsesE = GetPulseNumber(ActiveSlot);
                tiaGainE_CH1 = GetTIAFeedbackResisterValueCH1(ActiveSlot);
                tiaGainE_CH2 = GetTIAFeedbackResisterValueCH2(ActiveSlot);
                rintE = GetIntegratorResisterValue(ActiveSlot);
                decimationE = GetDecimation(ActiveSlot);
                UpdateuVParamE();

                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }

        /// <summary>
        /// This is a supporting function used to initialize uV parameters for Slot F
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private bool initSlotF_uVParameter(string ActiveSlot)
        {
            bool success = false;
            try
            {
                // Slot F uses the F registers, with decimation at index 5. A failed getter again
                // leaves 0 in the cache while the method still returns true.
                numberOfPulsesF = GetPulseNumber(ActiveSlot);
                tiaGainF_CH1 = GetTIAFeedbackResisterValueCH1(ActiveSlot);
                tiaGainF_CH2 = GetTIAFeedbackResisterValueCH2(ActiveSlot);
                rintF = GetIntegratorResisterValue(ActiveSlot);
                decimationF = GetDecimation(ActiveSlot);
                UpdateuVParamF();

                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }

        /// <summary>
        /// This is a supporting function used to initialize uV parameters for Slot G
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private bool initSlotG_uVParameter(string ActiveSlot)
        {
            bool success = false;
            try
            {
                // Slot G uses the G registers, with decimation at index 6 and the copy to
                // slotG_ADPDCL.
                numberOfPulsesG = GetPulseNumber(ActiveSlot);
                tiaGainG_CH1 = GetTIAFeedbackResisterValueCH1(ActiveSlot);
                tiaGainG_CH2 = GetTIAFeedbackResisterValueCH2(ActiveSlot);
                rintG = GetIntegratorResisterValue(ActiveSlot);
                decimationG = GetDecimation(ActiveSlot);
                UpdateuVParamG();

                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }

        /// <summary>
        /// This is a supporting function used to initialize uV parameters for Slot H
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private bool initSlotH_uVParameter(string ActiveSlot)
        {
            bool success = false;
            try
            {
                // Slot H uses the H registers, with decimation at index 7.
                numberOfPulsesH = GetPulseNumber(ActiveSlot);
                tiaGainH_CH1 = GetTIAFeedbackResisterValueCH1(ActiveSlot);
                tiaGainH_CH2 = GetTIAFeedbackResisterValueCH2(ActiveSlot);
                rintH = GetIntegratorResisterValue(ActiveSlot);
                decimationH = GetDecimation(ActiveSlot);
                UpdateuVParamH();

                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }

        /// <summary>
        /// This is a supporting function used to initialize uV parameters for Slot I
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private bool initSlotI_uVParameter(string ActiveSlot)
        {
            bool success = false;
            try
            {
                numberOfPulsesI = GetPulseNumber(ActiveSlot);
                tiaGainI_CH1 = GetTIAFeedbackResisterValueCH1(ActiveSlot);
                tiaGainI_CH2 = GetTIAFeedbackResisterValueCH2(ActiveSlot);
                rintI = GetIntegratorResisterValue(ActiveSlot);
                decimationI = GetDecimation(ActiveSlot);
                UpdateuVParamI();

                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }

        /// <summary>
        /// This is a supporting function used to initialize uV parameters for Slot J
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private bool initSlotJ_uVParameter(string ActiveSlot)
        {
            bool success = false;
            try
            {
                // Slot J uses the J registers, with decimation at index 9.
                numberOfPulsesJ = GetPulseNumber(ActiveSlot);
                tiaGainJ_CH1 = GetTIAFeedbackResisterValueCH1(ActiveSlot);
                tiaGainJ_CH2 = GetTIAFeedbackResisterValueCH2(ActiveSlot);
                rintJ = GetIntegratorResisterValue(ActiveSlot);
                decimationJ = GetDecimation(ActiveSlot);
                UpdateuVParamJ();

                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }

        /// <summary>
        /// This is a supporting function used to initialize uV parameters for Slot K
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private bool initSlotK_uVParameter(string ActiveSlot)
        {
            bool success = false;
            try
            {
                // Slot K uses the K registers, with decimation at index 10 and the copy to
                // slotK_ADPDCL.
                numberOfPulsesK = GetPulseNumber(ActiveSlot);
                tiaGainK_CH1 = GetTIAFeedbackResisterValueCH1(ActiveSlot);
                tiaGainK_CH2 = GetTIAFeedbackResisterValueCH2(ActiveSlot);
                rintK = GetIntegratorResisterValue(ActiveSlot);
                decimationK = GetDecimation(ActiveSlot);
                UpdateuVParamK();

                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }

        /// <summary>
        /// This is a supporting function used to initialize uV parameters for Slot L
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private bool initSlotL_uVParameter(string ActiveSlot)
        {
            bool success = false;
            try
            {
                // Slot L, the last of the twelve, uses the L registers, with decimation at index
                // 11, the highest index written.
                numberOfPulsesL = GetPulseNumber(ActiveSlot);
                tiaGainL_CH1 = GetTIAFeedbackResisterValueCH1(ActiveSlot);
                tiaGainL_CH2 = GetTIAFeedbackResisterValueCH2(ActiveSlot);
                rintL = GetIntegratorResisterValue(ActiveSlot);
                decimationL = GetDecimation(ActiveSlot);
                UpdateuVParamL();

                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in initSlotA_CTRParameter API " + ex);
            }
            return success;
        }

        /// <summary>
        /// This is a supporting function used to get pulse number for Slot 1 to 12 and return without
        /// modifying CAN transfer class(no register read/write)
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private int GetPulseNumber(string ActiveSlot)
        {
            try
            {
                // Twelve-slot pulse count, read from COUNTS_x. Each case differs only in the
                // register name it looks up.
                switch (ActiveSlot)
                {
                    case strSlotA:
                        regValue = m_rc.m_regBindingList.GetValueInt32("COUNTS_A");
                        // Passes bit positions 0 and 7 and returns the field unchanged. Unlike
                        // GetDecimation, no 1 is added, so a decoded 0 is cached as 0 pulses.
                        int numPulseValueA = m_bvc.getBitValues(regValue, 0, 7);
                        return numPulseValueA;

                    case strSlotB:
                        regValue = m_rc.m_regBindingList.GetValueInt32("COUNTS_B");
                        int numPulseValueB = m_bvc.getBitValues(regValue, 0, 7);
                        return numPulseValueB;

                    case strSlotC:
                        regValue = m_rc.m_regBindingList.GetValueInt32("COUNTS_C");
                        int numPulseValueC = m_bvc.getBitValues(regValue, 0, 7);
                        return numPulseValueC;

                    case strSlotD:
                        regValue = m_rc.m_regBindingList.GetValueInt32("COUNTS_D");
                        int numPulseValueD = m_bvc.getBitValues(regValue, 0, 7);
                        return numPulseValueD;

                    case strSlotE:
                        regValue = m_rc.m_regBindingList.GetValueInt32("COUNTS_E");
                        int numPulseValueE = m_bvc.getBitValues(regValue, 0, 7);
                        return numPulseValueE;

                    case strSlotF:
                        regValue = m_rc.m_regBindingList.GetValueInt32("COUNTS_F");
                        int numPulseValueF = m_bvc.getBitValues(regValue, 0, 7);
                        return numPulseValueF;

                    case strSlotG:
                        regValue = m_rc.m_regBindingList.GetValueInt32("COUNTS_G");
                        int numPulseValueG = m_bvc.getBitValues(regValue, 0, 7);
                        return numPulseValueG;

                    case strSlotH:
                        regValue = m_rc.m_regBindingList.GetValueInt32("COUNTS_H");
                        int numPulseValueH = m_bvc.getBitValues(regValue, 0, 7);
                        return numPulseValueH;

                    case strSlotI:
                        regValue = m_rc.m_regBindingList.GetValueInt32("COUNTS_I");
                        int numPulseValueI = m_bvc.getBitValues(regValue, 0, 7);
                        return numPulseValueI;

                    case strSlotJ:
                        regValue = m_rc.m_regBindingList.GetValueInt32("COUNTS_J");
                        int numPulseValueJ = m_bvc.getBitValues(regValue, 0, 7);
                        return numPulseValueJ;

                    case strSlotK:
                        regValue = m_rc.m_regBindingList.GetValueInt32("COUNTS_K");
                        int numPulseValueK = m_bvc.getBitValues(regValue, 0, 7);
                        return numPulseValueK;

                    case strSlotL:
                        regValue = m_rc.m_regBindingList.GetValueInt32("COUNTS_L");
                        int numPulseValueL = m_bvc.getBitValues(regValue, 0, 7);
                        return numPulseValueL;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetPulseNumber API in CTRCalculation Class = " + ex);
            }
            // An unknown slot string or a logged exception returns 0. The caller stores it without
            // checking, so the conversion for that slot divides by zero.
            return 0;
        }


        /// <summary>
        /// This is a supporting function used to get TIA feedback resistor value for CH1 of Slot 1 to 12
        /// and return without modifying CAN transfer class(no register read/write)
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private int GetTIAFeedbackResisterValueCH1(string ActiveSlot)
        {
            try
            {
                // CH1 gain for the twelve-slot path, from AFE_TRIM_x.
                switch (ActiveSlot)
                {
                    case strSlotA:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_A");
                        // Passes bit positions 0 and 2. GetTIAGainValue maps codes 0 to 4 onto
                        // 200000 down to 12500 ohms and returns 0 for any other code, so a code of
                        // 5 caches a zero CH1 gain.
                        int TIAValueA = m_bvc.getBitValues(regValue, 0, 2);
                        return GetTIAGainValue(TIAValueA);

                    case strSlotB:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_B");
                        int TIAValueB = m_bvc.getBitValues(regValue, 0, 2);
                        return GetTIAGainValue(TIAValueB);

                    case strSlotC:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_C");
                        int TIAValueC = m_bvc.getBitValues(regValue, 0, 2);
                        return GetTIAGainValue(TIAValueC);

                    case strSlotD:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_D");
                        int TIAValueD = m_bvc.getBitValues(regValue, 0, 2);
                        return GetTIAGainValue(TIAValueD);

                    case strSlotE:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_E");
                        int TIAValueE = m_bvc.getBitValues(regValue, 0, 2);
                        return GetTIAGainValue(TIAValueE);

                    case strSlotF:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_F");
                        int TIAValueF = m_bvc.getBitValues(regValue, 0, 2);
                        return GetTIAGainValue(TIAValueF);

                    case strSlotG:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_G");
                        int TIAValueG = m_bvc.getBitValues(regValue, 0, 2);
                        return GetTIAGainValue(TIAValueG);

                    case strSlotH:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_H");
                        int TIAValueH = m_bvc.getBitValues(regValue, 0, 2);
                        return GetTIAGainValue(TIAValueH);

                    case strSlotI:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_I");
                        int TIAValueI = m_bvc.getBitValues(regValue, 0, 2);
                        return GetTIAGainValue(TIAValueI);

                    case strSlotJ:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_J");
                        int TIAValueJ = m_bvc.getBitValues(regValue, 0, 2);
                        return GetTIAGainValue(TIAValueJ);

                    case strSlotK:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_K");
                        int TIAValueK = m_bvc.getBitValues(regValue, 0, 2);
                        return GetTIAGainValue(TIAValueK);

                    case strSlotL:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_L");
                        int TIAValueL = m_bvc.getBitValues(regValue, 0, 2);
                        return GetTIAGainValue(TIAValueL);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetTIAFeedbackResisterValue API in CTRCalculation Class = " + ex);
            }
            // Returned for unmatched slot strings and after failures. The zero is also copied to
            // TiaFeedbackRegCH1 by the update step.
            return 0;
        }

        /// <summary>
        /// This is a supporting function used to get TIA feedback resistor value for CH2 of Slot 1 to 12 
        /// and return without modifying CAN transfer class(no register read/write)
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>

        private int GetTIAFeedbackResisterValueCH2(string ActiveSlot)
        {
            try
            {
                // CH2 gain comes from the same AFE_TRIM_x register as CH1 but from a higher field,
                // so one register value carries both channel gains.
                switch (ActiveSlot)
                {
                    case strSlotA:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_A");
                        // Passes bit positions 3 and 5. The decoded code goes through the same
                        // GetTIAGainValue table as CH1, so equal codes give equal gains on both
                        // channels.
                        int TIAValueA = m_bvc.getBitValues(regValue, 3, 5);
                        return GetTIAGainValue(TIAValueA);

                    case strSlotB:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_B");
                        int TIAValueB = m_bvc.getBitValues(regValue, 3, 5);
                        return GetTIAGainValue(TIAValueB);

                    case strSlotC:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_C");
                        int TIAValueC = m_bvc.getBitValues(regValue, 3, 5);
                        return GetTIAGainValue(TIAValueC);

                    case strSlotD:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_D");
                        int TIAValueD = m_bvc.getBitValues(regValue, 3, 5);
                        return GetTIAGainValue(TIAValueD);

                    case strSlotE:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_E");
                        int TIAValueE = m_bvc.getBitValues(regValue, 3, 5);
                        return GetTIAGainValue(TIAValueE);

                    case strSlotF:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_F");
                        int TIAValueF = m_bvc.getBitValues(regValue, 3, 5);
                        return GetTIAGainValue(TIAValueF);

                    case strSlotG:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_G");
                        int TIAValueG = m_bvc.getBitValues(regValue, 3, 5);
                        return GetTIAGainValue(TIAValueG);

                    case strSlotH:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_H");
                        int TIAValueH = m_bvc.getBitValues(regValue, 3, 5);
                        return GetTIAGainValue(TIAValueH);

                    case strSlotI:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_I");
                        int TIAValueI = m_bvc.getBitValues(regValue, 3, 5);
                        return GetTIAGainValue(TIAValueI);

                    case strSlotJ:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_J");
                        int TIAValueJ = m_bvc.getBitValues(regValue, 3, 5);
                        return GetTIAGainValue(TIAValueJ);

                    case strSlotK:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_K");
                        int TIAValueK = m_bvc.getBitValues(regValue, 3, 5);
                        return GetTIAGainValue(TIAValueK);

                    case strSlotL:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_L");
                        int TIAValueL = m_bvc.getBitValues(regValue, 3, 5);
                        return GetTIAGainValue(TIAValueL);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetTIAFeedbackResisterValue API in CTRCalculation Class = " + ex);
            }
            // 0 for unmatched slots or failures. Converting with any channel other than CH1 then
            // divides by zero.
            return 0;
        }

        /// <summary>
        /// This is a supporting function used to get integrator resistor value for Slot 1 to 12
        /// and return without modifying CAN transfer class(no register read/write)
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>

        private int GetIntegratorResisterValue(string ActiveSlot)
        {
            try
            {
                // Twelve-slot integrator resistance. The int result is widened to double when it
                // is stored in rintX.
                switch (ActiveSlot)
                {
                    case strSlotA:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_A");
                        // Passes bit positions 11 and 12 of AFE_TRIM_x. A code of 0 gives 400000
                        // ohms, which UpdateuVParam later sends as 400.
                        int RintValueA = m_bvc.getBitValues(regValue, 11, 12);
                        return GetIntegratorValue(RintValueA);

                    case strSlotB:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_B");
                        int RintValueB = m_bvc.getBitValues(regValue, 11, 12);
                        return GetIntegratorValue(RintValueB);

                    case strSlotC:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_C");
                        int RintValueC = m_bvc.getBitValues(regValue, 11, 12);
                        return GetIntegratorValue(RintValueC);

                    case strSlotD:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_D");
                        int RintValueD = m_bvc.getBitValues(regValue, 11, 12);
                        return GetIntegratorValue(RintValueD);

                    case strSlotE:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_E");
                        int RintValueE = m_bvc.getBitValues(regValue, 11, 12);
                        return GetIntegratorValue(RintValueE);

                    case strSlotF:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_F");
                        int RintValueF = m_bvc.getBitValues(regValue, 11, 12);
                        return GetIntegratorValue(RintValueF);

                    case strSlotG:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_G");
                        int RintValueG = m_bvc.getBitValues(regValue, 11, 12);
                        return GetIntegratorValue(RintValueG);

                    case strSlotH:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_H");
                        int RintValueH = m_bvc.getBitValues(regValue, 11, 12);
                        return GetIntegratorValue(RintValueH);

                    case strSlotI:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_I");
                        int RintValueI = m_bvc.getBitValues(regValue, 11, 12);
                        return GetIntegratorValue(RintValueI);

                    case strSlotJ:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_J");
                        int RintValueJ = m_bvc.getBitValues(regValue, 11, 12);
                        return GetIntegratorValue(RintValueJ);

                    case strSlotK:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_K");
                        int RintValueK = m_bvc.getBitValues(regValue, 11, 12);
                        return GetIntegratorValue(RintValueK);

                    case strSlotL:
                        regValue = m_rc.m_regBindingList.GetValueInt32("AFE_TRIM_L");
                        int RintValueL = m_bvc.getBitValues(regValue, 11, 12);
                        return GetIntegratorValue(RintValueL);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetTIAFeedbackResisterValue API in CTRCalculation Class = " + ex);
            }
            // Returned for unmatched slots or after failures. A zero integrator resistance makes
            // the conversion return 0, unless the gain is also 0, in which case it returns NaN.
            return 0;
        }

        /// <summary>
        /// This is a supporting function used to get decimation value for Slot 1 to 12
        /// and store it in the UART transfer class
        /// </summary>
        /// <param name="ActiveSlot">Input parameter is Current Active slots</param>
        private int GetDecimation(string ActiveSlot)
        {
            try
            {
                // Decimation lookup that also writes to the UART class as a side effect. Each slot
                // letter has a fixed index in decimationADPDCL, from A at 0 to L at 11.
                switch (ActiveSlot)
                {
                    case strSlotA:
                        regValue = m_rc.m_regBindingList.GetValueInt32("DECIMATE_A");
                        // Passes bit positions 4 and 10 of DECIMATE_A and adds 1, so a decoded 0
                        // means decimation 1 and a decoded 3 means 4.
                        int DecimationA = m_bvc.getBitValues(regValue, 4, 10);
                        // Written before returning. The array already holds the new value even
                        // though the caller stores the same number again through UpdateuVParamA.
                        // An exception from this write skips the return and yields 0.
                        uarttransferclass.decimationADPDCL[0] = DecimationA + 1;
                        return (DecimationA + 1);

                    case strSlotB:
                        regValue = m_rc.m_regBindingList.GetValueInt32("DECIMATE_B");
                        int DecimationB = m_bvc.getBitValues(regValue, 4, 10);
                        uarttransferclass.decimationADPDCL[1] = DecimationB + 1;
                        return (DecimationB + 1);

                    case strSlotC:
                        regValue = m_rc.m_regBindingList.GetValueInt32("DECIMATE_C");
                        int DecimationC = m_bvc.getBitValues(regValue, 4, 10);
                        uarttransferclass.decimationADPDCL[2] = DecimationC + 1;
                        return (DecimationC + 1);

                    case strSlotD:
                        regValue = m_rc.m_regBindingList.GetValueInt32("DECIMATE_D");
                        int DecimationD = m_bvc.getBitValues(regValue, 4, 10);
                        uarttransferclass.decimationADPDCL[3] = DecimationD + 1;
                        return (DecimationD + 1);

                    case strSlotE:
                        regValue = m_rc.m_regBindingList.GetValueInt32("DECIMATE_E");
                        int DecimationE = m_bvc.getBitValues(regValue, 4, 10);
                        uarttransferclass.decimationADPDCL[4] = DecimationE + 1;
                        return (DecimationE + 1);

                    case strSlotF:
                        regValue = m_rc.m_regBindingList.GetValueInt32("DECIMATE_F");
                        int DecimationF = m_bvc.getBitValues(regValue, 4, 10);
                        uarttransferclass.decimationADPDCL[5] = DecimationF + 1;
                        return (DecimationF + 1);

                    case strSlotG:
                        regValue = m_rc.m_regBindingList.GetValueInt32("DECIMATE_G");
                        int DecimationG = m_bvc.getBitValues(regValue, 4, 10);
                        uarttransferclass.decimationADPDCL[6] = DecimationG + 1;
                        return (DecimationG + 1);

                    case strSlotH:
                        regValue = m_rc.m_regBindingList.GetValueInt32("DECIMATE_H");
                        int DecimationH = m_bvc.getBitValues(regValue, 4, 10);
                        uarttransferclass.decimationADPDCL[7] = DecimationH + 1;
                        return (DecimationH + 1);

                    case strSlotI:
                        regValue = m_rc.m_regBindingList.GetValueInt32("DECIMATE_I");
                        int DecimationI = m_bvc.getBitValues(regValue, 4, 10);
                        uarttransferclass.decimationADPDCL[8] = DecimationI + 1;
                        return (DecimationI + 1);

                    case strSlotJ:
                        regValue = m_rc.m_regBindingList.GetValueInt32("DECIMATE_J");
                        int DecimationJ = m_bvc.getBitValues(regValue, 4, 10);
                        uarttransferclass.decimationADPDCL[9] = DecimationJ + 1;
                        return (DecimationJ + 1);

                    case strSlotK:
                        regValue = m_rc.m_regBindingList.GetValueInt32("DECIMATE_K");
                        int DecimationK = m_bvc.getBitValues(regValue, 4, 10);
                        uarttransferclass.decimationADPDCL[10] = DecimationK + 1;
                        return (DecimationK + 1);

                    case strSlotL:
                        regValue = m_rc.m_regBindingList.GetValueInt32("DECIMATE_L");
                        int DecimationL = m_bvc.getBitValues(regValue, 4, 10);
                        uarttransferclass.decimationADPDCL[11] = DecimationL + 1;
                        return (DecimationL + 1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetPulseNumber API in CTRCalculation Class = " + ex);
            }
            // Unknown slot or a logged failure. 0 is returned, and decimationADPDCL is left
            // untouched if the failure came before the array write.
            return 0;
        }

        /// <summary>
        /// This is a supporting function used to update uV Parameters for Slot A
        /// </summary>
        private void UpdateuVParamA()
        {
            // Copies the slot A cache into slotA_ADPDCL, with resistances converted to whole
            // kilo-ohms. Call it only after the getters have refreshed the A properties.
            uarttransferclass.slotA_ADPDCL.PulseNumber = numberOfPulsesA;
            // The cast applies to rintA before the division, so the divide is integer and
            // truncates: 400000 becomes 400 and 100000 becomes 100.
            uarttransferclass.slotA_ADPDCL.IntegRegVal = (int)rintA / 1000;
            // Integer division truncates the fraction, so a gain of 12500 ohms is sent as 12 and
            // 50000 as 50.
            uarttransferclass.slotA_ADPDCL.TiaFeedbackRegCH1 = tiaGainA_CH1 / 1000;
            uarttransferclass.slotA_ADPDCL.TiaFeedbackRegCH2 = tiaGainA_CH2 / 1000;
            uarttransferclass.slotA_ADPDCL.Decimation = decimationA;
        }

        /// <summary>
        /// This is a supporting function used to update uV Parameters for Slot B
        /// </summary>
        private void UpdateuVParamB()
        {
            // Same copy for slot B into slotB_ADPDCL, with the same truncating division by 1000
            // for the integrator and both gains.
            uarttransferclass.slotB_ADPDCL.PulseNumber = numberOfPulsesB;
            uarttransferclass.slotB_ADPDCL.IntegRegVal = (int)rintB / 1000;
            uarttransferclass.slotB_ADPDCL.TiaFeedbackRegCH1 = tiaGainB_CH1 / 1000;
            uarttransferclass.slotB_ADPDCL.TiaFeedbackRegCH2 = tiaGainB_CH2 / 1000;
            uarttransferclass.slotB_ADPDCL.Decimation = decimationB;
        }

        /// <summary>
        /// This is a supporting function used to update uV Parameters for Slot C
        /// </summary>
        private void UpdateuVParamC()
        {
            // Slot C copy. A cached 0 from a failed getter is sent as 0.
            uarttransferclass.slotC_ADPDCL.PulseNumber = numberOfPulsesC;
            uarttransferclass.slotC_ADPDCL.IntegRegVal = (int)rintC / 1000;
            uarttransferclass.slotC_ADPDCL.TiaFeedbackRegCH1 = tiaGainC_CH1 / 1000;
            uarttransferclass.slotC_ADPDCL.TiaFeedbackRegCH2 = tiaGainC_CH2 / 1000;
            uarttransferclass.slotC_ADPDCL.Decimation = decimationC;
        }

        /// <summary>
        /// This is a supporting function used to update uV Parameters for Slot D
        /// </summary>
        private void UpdateuVParamD()
        {
            // Slot D copy into slotD_ADPDCL.
            uarttransferclass.slotD_ADPDCL.PulseNumber = numberOfPulsesD;
            uarttransferclass.slotD_ADPDCL.IntegRegVal = (int)rintD / 1000;
            uarttransferclass.slotD_ADPDCL.TiaFeedbackRegCH1 = tiaGainD_CH1 / 1000;
            uarttransferclass.slotD_ADPDCL.TiaFeedbackRegCH2 = tiaGainD_CH2 / 1000;
            uarttransferclass.slotD_ADPDCL.Decimation = decimationD;
        }

        /// <summary>
        /// This is a supporting function used to update uV Parameters for Slot E
        /// </summary>
        private void UpdateuVParamE()
        {
            // Slot E copy. Decimation is sent unchanged, already including the +1 from
            // GetDecimation.
            uarttransferclass.slotE_ADPDCL.PulseNumber = numberOfPulsesE;
            uarttransferclass.slotE_ADPDCL.IntegRegVal = (int)rintE / 1000;
            uarttransferclass.slotE_ADPDCL.TiaFeedbackRegCH1 = tiaGainE_CH1 / 1000;
            uarttransferclass.slotE_ADPDCL.TiaFeedbackRegCH2 = tiaGainE_CH2 / 1000;
            uarttransferclass.slotE_ADPDCL.Decimation = decimationE;
        }

        /// <summary>
        /// This is a supporting function used to update uV Parameters for Slot F
        /// </summary>
        private void UpdateuVParamF()
        {
            // Slot F copy into slotF_ADPDCL.
            uarttransferclass.slotF_ADPDCL.PulseNumber = numberOfPulsesF;
            uarttransferclass.slotF_ADPDCL.IntegRegVal = (int)rintF / 1000;
            uarttransferclass.slotF_ADPDCL.TiaFeedbackRegCH1 = tiaGainF_CH1 / 1000;
            uarttransferclass.slotF_ADPDCL.TiaFeedbackRegCH2 = tiaGainF_CH2 / 1000;
            uarttransferclass.slotF_ADPDCL.Decimation = decimationF;
        }

        /// <summary>
        /// This is a supporting function used to update uV Parameters for Slot G
        /// </summary>
        private void UpdateuVParamG()
        {
            // Slot G copy into slotG_ADPDCL.
            uarttransferclass.slotG_ADPDCL.PulseNumber = numberOfPulsesG;
            uarttransferclass.slotG_ADPDCL.IntegRegVal = (int)rintG / 1000;
            uarttransferclass.slotG_ADPDCL.TiaFeedbackRegCH1 = tiaGainG_CH1 / 1000;
            uarttransferclass.slotG_ADPDCL.TiaFeedbackRegCH2 = tiaGainG_CH2 / 1000;
            uarttransferclass.slotG_ADPDCL.Decimation = decimationG;
        }

        /// <summary>
        /// This is a supporting function used to update uV Parameters for Slot H
        /// </summary>
        private void UpdateuVParamH()
        {
            // Slot H copy. A CH2 gain of 25000 is sent as 25.
            uarttransferclass.slotH_ADPDCL.PulseNumber = numberOfPulsesH;
            uarttransferclass.slotH_ADPDCL.IntegRegVal = (int)rintH / 1000;
            uarttransferclass.slotH_ADPDCL.TiaFeedbackRegCH1 = tiaGainH_CH1 / 1000;
            uarttransferclass.slotH_ADPDCL.TiaFeedbackRegCH2 = tiaGainH_CH2 / 1000;
            uarttransferclass.slotH_ADPDCL.Decimation = decimationH;
        }

        /// <summary>
        /// This is a supporting function used to update uV Parameters for Slot I
        /// </summary>
        private void UpdateuVParamI()
        {
            uarttransferclass.slotI_ADPDCL.PulseNumber = numberOfPulsesI;
            uarttransferclass.slotI_ADPDCL.IntegRegVal = (int)rintI / 1000;
            uarttransferclass.slotI_ADPDCL.TiaFeedbackRegCH1 = tiaGainI_CH1 / 1000;
            uarttransferclass.slotI_ADPDCL.TiaFeedbackRegCH2 = tiaGainI_CH2 / 1000;
            uarttransferclass.slotI_ADPDCL.Decimation = decimationI;
        }

        /// <summary>
        /// This is a supporting function used to update uV Parameters for Slot J
        /// </summary>
        private void UpdateuVParamJ()
        {
            // Slot J copy into slotJ_ADPDCL.
            uarttransferclass.slotJ_ADPDCL.PulseNumber = numberOfPulsesJ;
            uarttransferclass.slotJ_ADPDCL.IntegRegVal = (int)rintJ / 1000;
            uarttransferclass.slotJ_ADPDCL.TiaFeedbackRegCH1 = tiaGainJ_CH1 / 1000;
            uarttransferclass.slotJ_ADPDCL.TiaFeedbackRegCH2 = tiaGainJ_CH2 / 1000;
            uarttransferclass.slotJ_ADPDCL.Decimation = decimationJ;
        }

        /// <summary>
        /// This is a supporting function used to update uV Parameters for Slot K
        /// </summary>
        private void UpdateuVParamK()
        {
            // Slot K copy into slotK_ADPDCL.
            uarttransferclass.slotK_ADPDCL.PulseNumber = numberOfPulsesK;
            uarttransferclass.slotK_ADPDCL.IntegRegVal = (int)rintK / 1000;
            uarttransferclass.slotK_ADPDCL.TiaFeedbackRegCH1 = tiaGainK_CH1 / 1000;
            uarttransferclass.slotK_ADPDCL.TiaFeedbackRegCH2 = tiaGainK_CH2 / 1000;
            uarttransferclass.slotK_ADPDCL.Decimation = decimationK;

        }

        /// <summary>
        /// This is a supporting function used to update uV Parameters for Slot L
        /// </summary>
        private void UpdateuVParamL()
        {
            // Slot L copy into slotL_ADPDCL.
            uarttransferclass.slotL_ADPDCL.PulseNumber = numberOfPulsesL;
            uarttransferclass.slotL_ADPDCL.IntegRegVal = (int)rintL / 1000;
            uarttransferclass.slotL_ADPDCL.TiaFeedbackRegCH1 = tiaGainL_CH1 / 1000;
            uarttransferclass.slotL_ADPDCL.TiaFeedbackRegCH2 = tiaGainL_CH2 / 1000;
            uarttransferclass.slotL_ADPDCL.Decimation = decimationL;
        }
        #endregion
        #region To perform the CTR calculation, the following parameters are read from the MCU configuration registers
        /// <summary>
        /// This function used to calculate the uV parameters based on active slots - 1 to 12, enabled channel(CH1, Ch2)
        /// and returns the computed uV value
        /// </summary>
        /// <param name="Sample">Input is Current sample</param>
        /// <param name="activeSlot">Input is active slots</param>
        /// <param name="constantCap">Input parameter is selected constantCap</param>
        public static double CalculateuVParameters(double Sample, string activeSlot, ENABLED_CHANNEL enabledChannel, double constantCap)
        {
            double result = 0.0;
            // Settings handling matches the two-slot overload: the values are re-read and
            // re-scaled on every call, a missing key gives 0, and a parse error propagates because
            // it happens before the try.
            strConstant = System.Configuration.ConfigurationManager.AppSettings["uV_CONSTANT"];
            constant = Convert.ToDouble(strConstant);
            strKadjust = System.Configuration.ConfigurationManager.AppSettings["uV_K_ADJUST"];
            kAdjust = Convert.ToDouble(strKadjust);
          
            // Scales the constant by 1e-15 and the caller's capacitance argument by 1e-12.
            constant = constant * Math.Pow(10, -15);
            constantCap = constantCap * Math.Pow(10, -12);
            
            try
            {
                // Letter names and digit strings share cases, so "SLOT_C" and "2" both read the C
                // cache. An unmatched string such as PLOT_OFF leaves result at 0.
                switch (activeSlot)
                {
                    case strSlotA: case strSlot0:
                        // CH1 uses the CH1 gain and every other channel value uses CH2. Example:
                        // with rintA 200000, a CH2 gain of 100000 gives a ratio of 1, while a CH1
                        // gain of 25000 gives 4, quadrupling the result for the same sample.
                        if (enabledChannel==ENABLED_CHANNEL.CH1) {
                            result = kAdjust * ((constant * Sample * (rintA / (2 * tiaGainA_CH1))) / (constantCap * numberOfPulsesA));
                        }
                        else {
                            result = kAdjust * ((constant * Sample * (rintA / (2 * tiaGainA_CH2))) / (constantCap * numberOfPulsesA));
                        }
                        break;

                    case strSlotB: case strSlot1:
                        // Slot B, or alias "1", with the same channel choice against the B cache.
                        if (enabledChannel == ENABLED_CHANNEL.CH1) {
                            result = kAdjust * ((constant * Sample * (rintB / (2 * tiaGainB_CH1))) / (constantCap * numberOfPulsesB));
                        }
                        else {
                            result = kAdjust * ((constant * Sample * (rintB / (2 * tiaGainB_CH2))) / (constantCap * numberOfPulsesB));
                        }
                        break;

                    case strSlotC: case strSlot2:
                        // Slot C, or alias "2". Because the whole formula is one expression, a
                        // zero pulse count here yields infinity rather than reaching the catch.
                        if (enabledChannel == ENABLED_CHANNEL.CH1) {
                            result = kAdjust * ((constant * Sample * (rintC / (2 * tiaGainC_CH1))) / (constantCap * numberOfPulsesC));
                        }
                        else {
                            result = kAdjust * ((constant * Sample * (rintC / (2 * tiaGainC_CH2))) / (constantCap * numberOfPulsesC));
                        }
                        break;

                    case strSlotD: case strSlot3:
                        // Slot D, or alias "3".
                        if (enabledChannel == ENABLED_CHANNEL.CH1) {
                            result = kAdjust * ((constant * Sample * (rintD / (2 * tiaGainD_CH1))) / (constantCap * numberOfPulsesD));
                        }
                        else {
                            result = kAdjust * ((constant * Sample * (rintD / (2 * tiaGainD_CH2))) / (constantCap * numberOfPulsesD));
                        }
                        break;

                    case strSlotE: case strSlot4:
                        // Slot E, or alias "4".
                        if (enabledChannel == ENABLED_CHANNEL.CH1) {
                            result = kAdjust * ((constant * Sample * (rintE / (2 * tiaGainE_CH1))) / (constantCap * numberOfPulsesE));
                        }
                        else {
                            result = kAdjust * ((constant * Sample * (rintE / (2 * tiaGainE_CH2))) / (constantCap * numberOfPulsesE));
                        }
                        break;

                    case strSlotF: case strSlot5:
                        // Slot F, or alias "5".
                        if (enabledChannel == ENABLED_CHANNEL.CH1) {
                            result = kAdjust * ((constant * Sample * (rintF / (2 * tiaGainF_CH1))) / (constantCap * numberOfPulsesF));
                        }
                        else {
                            result = kAdjust * ((constant * Sample * (rintF / (2 * tiaGainF_CH2))) / (constantCap * numberOfPulsesF));
                        }
                        break;

                    case strSlotG: case strSlot6:
                        // Slot G, or alias "6".
                        if (enabledChannel == ENABLED_CHANNEL.CH1) {
                            result = kAdjust * ((constant * Sample * (rintG / (2 * tiaGainG_CH1))) / (constantCap * numberOfPulsesG));
                        }
                        else {
                            result = kAdjust * ((constant * Sample * (rintG / (2 * tiaGainG_CH2))) / (constantCap * numberOfPulsesG));
                        }
                        break;

                    case strSlotH: case strSlot7:
                        // Slot H, or alias "7".
                        if (enabledChannel == ENABLED_CHANNEL.CH1) {
                            result = kAdjust * ((constant * Sample * (rintH / (2 * tiaGainH_CH1))) / (constantCap * numberOfPulsesH));
                        }
                        else {
                            result = kAdjust * ((constant * Sample * (rintH / (2 * tiaGainH_CH2))) / (constantCap * numberOfPulsesH));
                        }
                        break;

                    case strSlotI: case strSlot8:
                        // Slot I, or alias "8".
                        if (enabledChannel == ENABLED_CHANNEL.CH1) {
                            result = kAdjust * ((constant * Sample * (rintI / (2 * tiaGainI_CH1))) / (constantCap * numberOfPulsesI));
                        }
                        else {
                            result = kAdjust * ((constant * Sample * (rintI / (2 * tiaGainI_CH2))) / (constantCap * numberOfPulsesI));
                        }
                        break;

                    case strSlotJ: case strSlot9:
                        // Slot J, or alias "9".
                        if (enabledChannel == ENABLED_CHANNEL.CH1) {
                            result = kAdjust * ((constant * Sample * (rintJ / (2 * tiaGainJ_CH1))) / (constantCap * numberOfPulsesJ));
                        }
                        else {
                            result = kAdjust * ((constant * Sample * (rintJ / (2 * tiaGainJ_CH2))) / (constantCap * numberOfPulsesJ));
                        }
                        break;

                    case strSlotK: case strSlot10:
                        // Slot K, or alias "10".
                        if (enabledChannel == ENABLED_CHANNEL.CH1) {
                            result = kAdjust * ((constant * Sample * (rintK / (2 * tiaGainK_CH1))) / (constantCap * numberOfPulsesK));
                        }
                        else {
                            result = kAdjust * ((constant * Sample * (rintK / (2 * tiaGainK_CH2))) / (constantCap * numberOfPulsesK));
                        }
                        break;

                    case strSlotL: case strSlot11:
                        // Slot L, or alias "11", the last case. Strings beyond "11" fall through
                        // the switch and return 0.
                        if (enabledChannel == ENABLED_CHANNEL.CH1) {
                            result = kAdjust * ((constant * Sample * (rintL / (2 * tiaGainL_CH1))) / (constantCap * numberOfPulsesL));
                        }
                        else {
                            result = kAdjust * ((constant * Sample * (rintL / (2 * tiaGainL_CH2))) / (constantCap * numberOfPulsesL));
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                // Logs and leaves result at its last value, normally 0, so the caller receives 0
                // after scaling.
                Console.WriteLine("Exception in CalculateCTRParameters API in CTRCalculation Class = " + ex);
            }
            // Outside the try, so every path is scaled by 1e6, including the zero from an
            // unmatched slot.
            result = result * Math.Pow(10, 6);
            return result;

        }
        #endregion

        /// <summary>
        /// This is a supporting function to get tia gain value (k ohm)
        /// </summary>
        /// <param name="value">Input parameter is tia feedback resistor value</param>
        private static int GetTIAGainValue(int value)
        {
            // Each code step halves the gain: 0→200000, 1→100000, 2→50000, 3→25000, 4→12500 ohms.
            // Any other value, including codes 5 and above or a negative value, falls through to
            // 0.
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
                case 4:
                    return KILO_OHM_12;
            }
            // Cached as a zero gain, which makes 2 * gain zero in the conversion.
            return 0;
        }
        /// <summary>
        /// This is a supporting function to get integrator value (k ohm)
        /// </summary>
        /// <param name="value">Input parameter is integrator resistor value</param>
        private static int GetIntegratorValue(int value)
        {
            // Code 0 gives 400000 ohms and code 1 gives 200000. Codes 2 and 3 share 100000, and
            // any other value returns 0.
            switch (value)
            {
                case 0:
                    return KILO_OHM_400;
                case 1:
                    return KILO_OHM_200;
                case 2:
                case 3:
                    return KILO_OHM_100;
            }
            // Returned for codes outside 0 to 3. A zero integrator resistance makes the
            // conversion's numerator zero.
            return 0;
        }

    }
}
