/*
 * Converts a raw sample from one measurement slot into a scaled value, using calibration constants
 * and per-slot register settings held in ParseM2M2headerClass. CalculateuVParameters reads a
 * constant from the application config, picks the slot by its letter name or number, picks the
 * channel-1 or channel-2 gain, applies one formula and multiplies the result by one million. Two
 * private lookups turn small register codes into resistance values in ohms. All state is static,
 * so every caller and the singleton instance share one set of settings and flags, and each call
 * overwrites the shared config-derived constant.
 */
using System;

namespace M2M2toJSON
{
    /// <summary>
    /// An instance holds nothing but regValue. Everything the calculation reads is static, so
    /// creating instances besides UVInstance gives them no separate settings.
    /// </summary>
    public class UVCalculation
    {
        #region Members and properities

        /// <summary>
        /// Resistances in ohms returned by the two lookup helpers. KILO_OHM_200 is returned by both
        /// helpers (gain code 0 and integrator code 1), so changing it changes both mappings.
        /// </summary>
        private const int KILO_OHM_400 = 400000;
        private const int KILO_OHM_200 = 200000;
        private const int KILO_OHM_100 = 100000;
        private const int KILO_OHM_50 = 50000;
        private const int KILO_OHM_25 = 25000;
        private const int KILO_OHM_12 = 12500;

        /// <summary>
        /// These are const so they can serve as case labels in the slot switch. A non-constant
        /// string could not appear in a case label.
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
        /// The numeric aliases pair with the letter names in order, so "1" stands for "SLOT_A", "5"
        /// for "SLOT_E" and "12" for "SLOT_L". Both spellings reach the same formula.
        /// </summary>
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
        private const string strSlot12 = "12";


        /// <summary>
        /// Underlying values run from 0, so SLOTA is 0 and is also the default of any uninitialized
        /// field of this type.
        /// </summary>
        public enum ENABLED_SLOT
        {
            SLOTA,
            SLOTB,
            NONE
        };
        /// <summary>
        /// The underlying values are CH1 = 0, CH2 = 1 and NONE = 2. CalculateuVParameters takes a
        /// plain int tested against the literal 1, not these values, so (int)CH1 would reach its
        /// CH2 branch there.
        /// </summary>
        public enum ENABLED_CHANNEL
        {
            CH1, CH2, NONE
        }
        /// <summary>
        /// These per-slot settings are static, so all callers share one copy.
        /// </summary>
        static int numberOfPulsesA_ADPD { get; set; } = 0;
        static int tiaGainA { get; set; } = 0;
        static double rintA_ADPD { get; set; } = 0;

        /// <summary>
        /// Slot B's group mirrors slot A's above, with one gain value rather than the two
        /// per-channel gains of the A–L groups below.
        /// </summary>
        static int numberOfPulsesB_ADPD { get; set; } = 0;
        static int tiaGainB { get; set; } = 0;
        static double rintB_ADPD { get; set; } = 0;

        /// <summary>
        /// Each group from A to L holds a pulse count, a channel-1 gain, a channel-2 gain and an
        /// integrator value for one slot, and every member starts at 0.
        /// </summary>
        static int numberOfPulsesA { get; set; } = 0;
        static int tiaGainA_CH1 { get; set; } = 0;
        static int tiaGainA_CH2 { get; set; } = 0;
        static double rintA { get; set; } = 0;

        static int numberOfPulsesB { get; set; } = 0;
        static int tiaGainB_CH1 { get; set; } = 0;
        static int tiaGainB_CH2 { get; set; } = 0;
        static double rintB { get; set; } = 0;

        static int numberOfPulsesC { get; set; } = 0;
        static int tiaGainC_CH1 { get; set; } = 0;
        static int tiaGainC_CH2 { get; set; } = 0;
        static double rintC { get; set; } = 0;

        static int numberOfPulsesD { get; set; } = 0;
        static int tiaGainD_CH1 { get; set; } = 0;
        static int tiaGainD_CH2 { get; set; } = 0;
        static double rintD { get; set; } = 0;

        static int numberOfPulsesE { get; set; } = 0;
        static int tiaGainE_CH1 { get; set; } = 0;
        static int tiaGainE_CH2 { get; set; } = 0;
        static double rintE { get; set; } = 0;

        static int numberOfPulsesF { get; set; } = 0;
        static int tiaGainF_CH1 { get; set; } = 0;
        static int tiaGainF_CH2 { get; set; } = 0;
        static double rintF { get; set; } = 0;


        static int numberOfPulsesG { get; set; } = 0;
        static int tiaGainG_CH1 { get; set; } = 0;
        static int tiaGainG_CH2 { get; set; } = 0;
        static double rintG { get; set; } = 0;


        static int numberOfPulsesH { get; set; } = 0;
        static int tiaGainH_CH1 { get; set; } = 0;
        static int tiaGainH_CH2 { get; set; } = 0;
        static double rintH { get; set; } = 0;


        static int numberOfPulsesI { get; set; } = 0;
        static int tiaGainI_CH1 { get; set; } = 0;
        static int tiaGainI_CH2 { get; set; } = 0;
        static double rintI { get; set; } = 0;


        static int numberOfPulsesJ { get; set; } = 0;
        static int tiaGainJ_CH1 { get; set; } = 0;
        static int tiaGainJ_CH2 { get; set; } = 0;
        static double rintJ { get; set; } = 0;


        static int numberOfPulsesK { get; set; } = 0;
        static int tiaGainK_CH1 { get; set; } = 0;
        static int tiaGainK_CH2 { get; set; } = 0;
        static double rintK { get; set; } = 0;


        static int numberOfPulsesL { get; set; } = 0;
        static int tiaGainL_CH1 { get; set; } = 0;
        static int tiaGainL_CH2 { get; set; } = 0;
        static double rintL { get; set; } = 0;
        #endregion Members and properities


        /// <summary>
        /// Taken from the shared register instance when the object is built. Every UVCalculation
        /// therefore sees the same register set.
        /// </summary>
        private int regValue = 0;
        private static double C = 0;
        /// <summary>
        /// These public flags are static, so a single copy serves the whole process and any code
        /// can change them between calls.
        /// </summary>
        public static bool isuVEnabled = false;
        public static bool isuVEnabled_A = false;
        public static bool isuVEnabled_B = false;
        public static bool isuVInitDone = false;

        /// <summary>
        /// The single shared instance. The calculation members are static, so they never depend on
        /// which instance is used.
        /// </summary>
        private static readonly UVCalculation m_instance = new UVCalculation();
        /// <summary>
        /// Always returns the same object, which is created by the static field initializer before
        /// the type is first used.
        /// </summary>
        public static UVCalculation UVInstance { get { return m_instance; } }

        private static string strConstant = "";
        /// <summary>
        /// CalculateuVParameters overwrites this on every call, so 0.92 holds only until the first
        /// call.
        /// </summary>
        private static double constant = 0.92;

        private static string strConstantCap = "";
        /// <summary>
        /// This default stays in place unless code outside this view assigns strConstantCap or
        /// constantCap.
        /// </summary>
        private static double constantCap = 470;

        private static string strCapacitance = "";
        /// <summary>
        /// Private and static, with a default of 200 that holds until some code assigns it.
        /// </summary>
        private static double capacitance = 200;

        private static string strKadjust = "";
        /// <summary>
        /// A default of 1 makes this a neutral multiplier.
        /// </summary>
        private static double kAdjust = 1;

        /// <summary>
        /// Default constructor
        /// </summary>
        public UVCalculation()
        {
            
        }

        /// <summary>
        /// Calculate UV Parameters
        /// </summary>
        /// <param name="Sample"></param>
        /// <param name="activeSlot"></param>
        /// <param name="enabledChannel"></param>
        /// <returns></returns>
        public static double CalculateuVParameters(double Sample, string activeSlot, int enabledChannel)
        {
            // Starting at 0 makes 0 the result for any slot string the switch does not match.
            double UvData = 0;

            strConstant = System.Configuration.ConfigurationManager.AppSettings["uV_CONSTANT"];
            // The parse uses the current culture, so the decimal separator in the config value
            // must match the machine's locale.
            constant = Convert.ToDouble(strConstant);

            // The try covers only the switch. An exception thrown while reading
            // ParseM2M2headerClass members, such as a NullReferenceException if a ctrSlot object
            // is null, is caught below and leaves UvData at 0.
            try
            {
                // Each slot is matched by its letter name or by its number, so "SLOT_A" and "1"
                // give the same result. Any other string, including "PLOT_OFF", matches no case,
                // leaves UvData at 0, and the method returns 0.
                switch (activeSlot)
                {
                    // String matching in a switch is ordinal and case-sensitive, so "slot_a", " 1"
                    // or "01" match nothing and the method returns 0.
                    case UVCalculation.strSlotA:
                    case UVCalculation.strSlot1:
                        // Only a channel value of exactly 1 selects the CH1 gain. Every other
                        // value, including 0 or 3, falls through to the CH2 gain.
                        if (enabledChannel == 1)
                        {
                            // UvData = Kadj * uVCons * Sample * (IntReg / (2 * TiaGain)) / (uVCap
                            // * PulseNumber). For example, Kadj 1, uVCons 0.92, Sample 1000,
                            // IntReg 400000, TiaGain 200000, uVCap 470 and PulseNumber 1 give 0.92
                            // * 1000 * 1 / 470 = 1.957…, which becomes about 1957447 after the
                            // final scaling. If these operands are integers, a zero gain or pulse
                            // count throws DivideByZeroException, which is caught and leaves 0.
                            // With floating-point operands, a zero gives infinity or NaN instead.
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotA.IntReg / (2 * ParseM2M2headerClass.ctrSlotA.TiaGainCH1))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotA.PulseNumber);
                        }
                        else
                        {
                            // Same formula as above, but with TiaGainCH2. With TiaGainCH2 of
                            // 100000 instead of 200000, and the other inputs unchanged, the IntReg
                            // / (2 * gain) factor doubles from 1 to 2.
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotA.IntReg / (2 * ParseM2M2headerClass.ctrSlotA.TiaGainCH2))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotA.PulseNumber);
                        }

                        break;
                    // Slot B, also "2", repeats slot A's two branches. Only the source object
                    // changes to ctrSlotB, which supplies IntReg, both gains and PulseNumber.
                    case UVCalculation.strSlotB:
                    case UVCalculation.strSlot2:
                        // For example, slot "2" with channel 1 reads ctrSlotB.TiaGainCH1, while
                        // slot "2" with channel 2 or 0 reads ctrSlotB.TiaGainCH2.
                        if (enabledChannel == 1)
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotB.IntReg / (2 * ParseM2M2headerClass.ctrSlotB.TiaGainCH1))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotB.PulseNumber);
                        }
                        else
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotB.IntReg / (2 * ParseM2M2headerClass.ctrSlotB.TiaGainCH2))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotB.PulseNumber);
                        }
                        break;
                    // Slot C, or "3", reads ctrSlotC. Kadj, uVCons and uVCap are shared by every
                    // slot, so a change to them moves all twelve results together.
                    case UVCalculation.strSlotC:
                    case UVCalculation.strSlot3:
                        if (enabledChannel == 1)
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotC.IntReg / (2 * ParseM2M2headerClass.ctrSlotC.TiaGainCH1))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotC.PulseNumber);
                        }
                        else
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotC.IntReg / (2 * ParseM2M2headerClass.ctrSlotC.TiaGainCH2))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotC.PulseNumber);
                        }
                        break;

                    // Slot D, or "4", uses ctrSlotD with the same channel rule: 1 picks TiaGainCH1
                    // and anything else picks TiaGainCH2.
                    case UVCalculation.strSlotD:
                    case UVCalculation.strSlot4:
                        if (enabledChannel == 1)
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotD.IntReg / (2 * ParseM2M2headerClass.ctrSlotD.TiaGainCH1))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotD.PulseNumber);
                        }
                        else
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotD.IntReg / (2 * ParseM2M2headerClass.ctrSlotD.TiaGainCH2))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotD.PulseNumber);
                        }
                        break;

                    // Slot E, or "5". The final division by uVCap * PulseNumber means doubling the
                    // pulse count halves the result.
                    case UVCalculation.strSlotE:
                    case UVCalculation.strSlot5:
                        if (enabledChannel == 1)
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotE.IntReg / (2 * ParseM2M2headerClass.ctrSlotE.TiaGainCH1))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotE.PulseNumber);
                        }
                        else
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotE.IntReg / (2 * ParseM2M2headerClass.ctrSlotE.TiaGainCH2))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotE.PulseNumber);
                        }
                        break;

                    // Slot F, or "6", reads ctrSlotF. Each case must keep its break, because C#
                    // does not allow a non-empty case to fall into the next.
                    case UVCalculation.strSlotF:
                    case UVCalculation.strSlot6:
                        if (enabledChannel == 1)
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotF.IntReg / (2 * ParseM2M2headerClass.ctrSlotF.TiaGainCH1))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotF.PulseNumber);
                        }
                        else
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotF.IntReg / (2 * ParseM2M2headerClass.ctrSlotF.TiaGainCH2))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotF.PulseNumber);
                        }
                        break;

                    // Slot G, or "7". Sample enters linearly, so a Sample of 0 gives 0 whatever
                    // the registers hold.
                    case UVCalculation.strSlotG:
                    case UVCalculation.strSlot7:
                        if (enabledChannel == 1)
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotG.IntReg / (2 * ParseM2M2headerClass.ctrSlotG.TiaGainCH1))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotG.PulseNumber);
                        }
                        else
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotG.IntReg / (2 * ParseM2M2headerClass.ctrSlotG.TiaGainCH2))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotG.PulseNumber);
                        }
                        break;

                    // Slot H, or "8", reads ctrSlotH.
                    case UVCalculation.strSlotH:
                    case UVCalculation.strSlot8:
                        if (enabledChannel == 1)
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotH.IntReg / (2 * ParseM2M2headerClass.ctrSlotH.TiaGainCH1))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotH.PulseNumber);
                        }
                        else
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotH.IntReg / (2 * ParseM2M2headerClass.ctrSlotH.TiaGainCH2))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotH.PulseNumber);
                        }
                        break;

                    // Slot I, or "9", reads ctrSlotI.
                    case UVCalculation.strSlotI:
                    case UVCalculation.strSlot9:
                        if (enabledChannel == 1)
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotI.IntReg / (2 * ParseM2M2headerClass.ctrSlotI.TiaGainCH1))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotI.PulseNumber);
                        }
                        else
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotI.IntReg / (2 * ParseM2M2headerClass.ctrSlotI.TiaGainCH2))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotI.PulseNumber);
                        }
                        break;

                    // Slot J, or "10". The string "10" is matched whole, so it is never read as
                    // slot "1".
                    case UVCalculation.strSlotJ:
                    case UVCalculation.strSlot10:
                        if (enabledChannel == 1)
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotJ.IntReg / (2 * ParseM2M2headerClass.ctrSlotJ.TiaGainCH1))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotJ.PulseNumber);
                        }
                        else
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotJ.IntReg / (2 * ParseM2M2headerClass.ctrSlotJ.TiaGainCH2))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotJ.PulseNumber);
                        }
                        break;

                    // Slot K, or "11", reads ctrSlotK.
                    case UVCalculation.strSlotK:
                    case UVCalculation.strSlot11:
                        if (enabledChannel == 1)
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotK.IntReg / (2 * ParseM2M2headerClass.ctrSlotK.TiaGainCH1))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotK.PulseNumber);
                        }
                        else
                        {
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotK.IntReg / (2 * ParseM2M2headerClass.ctrSlotK.TiaGainCH2))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotK.PulseNumber);
                        }
                        break;

                    // Slot L, or "12", is the last accepted slot. Any later slot name or number
                    // needs its own case and a matching ctrSlot object.
                    case UVCalculation.strSlotL:
                    case UVCalculation.strSlot12:
                        if (enabledChannel == 1)
                        {
                            // Channel-1 branch for slot L, with the same operand order as every
                            // other case: Kadj times the bracketed product, divided by uVCap *
                            // PulseNumber.
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotL.IntReg / (2 * ParseM2M2headerClass.ctrSlotL.TiaGainCH1))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotL.PulseNumber);
                        }
                        else
                        {
                            // Channel-2 branch for slot L, which reads ctrSlotL.TiaGainCH2.
                            UvData = (ParseM2M2headerClass.Kadj) * (ParseM2M2headerClass.uVCons * (Sample) * (ParseM2M2headerClass.ctrSlotL.IntReg / (2 * ParseM2M2headerClass.ctrSlotL.TiaGainCH2))) / (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotL.PulseNumber);
                        }
                        // After a break, control leaves the switch and reaches the scaling step
                        // with UvData set.
                        break;
                }
            }
            catch (Exception ex)
            {
                // The log text names another method and class, so search for this message rather
                // than for this method's name.
                Console.WriteLine("Exception in CalculateCTRParameters API in CTRCalculation Class = " + ex);
            }

            // The scaling runs after the catch. A failed calculation therefore still returns 0,
            // because 0 scaled stays 0.
            UvData = (UvData) * Math.Pow(10, 6);

            // A caller cannot tell an unmatched slot or a caught exception from a genuine zero
            // result, because all three return 0.
            return UvData;
        }

       

        /// <summary>
        /// Gets TIA CFG value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static int GetTIAGainValue(int value)
        {
            // Maps a 3-bit gain code to ohms: 0→200000, 1→100000, 2→50000, 3→25000, 4→12500. Codes
            // 5 and above return 0, and a 0 used as a divisor gives a zero division.
            switch (value)
            {
                // Each step up in the code halves the gain: 200000, 100000, 50000, 25000, 12500.
                case 0:
                    return KILO_OHM_200;
                case 1:
                    return KILO_OHM_100;
                case 2:
                    return KILO_OHM_50;
                case 3:
                    return KILO_OHM_25;
                case 4:
                    // Code 4 gives 12500, the smallest gain in the table.
                    return KILO_OHM_12;
                // Negative codes land here too, along with every code from 5 upward.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Gets Integrator value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static int GetIntegratorValue(int value)
        {
            // Codes 2 and 3 both map to 100000 ohms. Any code outside 0–3 returns 0.
            switch (value)
            {
                // Codes 0 and 1 give 400000 and 200000, so code 1 halves the integrator value.
                case 0:
                    return KILO_OHM_400;
                case 1:
                    return KILO_OHM_200;
                // Codes 2 and 3 share one result, so the mapping cannot be reversed to recover the
                // code from its value.
                case 2:
                case 3:
                    return KILO_OHM_100;
                // Negative codes and every code from 4 upward reach this default and return 0.
                default:
                    return 0;
            }
        }
    }
}
