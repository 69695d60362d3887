/*
 * Converts a raw photodiode sample from one ADPD time slot into a scaled value.
 * CalculateuVParameters maps a slot name or slot number to that slot's settings object on
 * ParseM2M2headerClass. It takes that slot's integrator value, the TIA gain of the chosen channel
 * and the pulse count, combines them with the Kadj, uVCons and uVCap factors, and multiplies the
 * result by 10^6. Those per-slot objects and factors are static on ParseM2M2headerClass, so other
 * code has to set them before samples are converted. The class also holds lookups from gain and
 * integrator codes to resistance, static enable flags, per-slot static properties and a singleton
 * instance.
 */
using System;
using Analog.Register;
using System.Configuration;


namespace LogHandlerSpO2
{
    /*****************************************************************************
    //
    // UV Calculation class
    //
    *****************************************************************************/
    public class UVCalculation
    {

        /*************** MACRO DEFINITION *******************/
        private const int KILO_OHM_400 = (400 * 1000);
        /// <summary>
        /// Resistances in ohms returned by GetTIAGainValue and GetIntegratorValue. KILO_OHM_12
        /// holds 12500, that is 12.5 kilohms rather than 12.
        /// </summary>
        private const int KILO_OHM_200 = (200 * 1000);
        private const int KILO_OHM_100 = (100 * 1000);
        private const int KILO_OHM_50 = (50 * 1000);
        private const int KILO_OHM_25 = (25 * 1000);
        private const int KILO_OHM_12 = 12500;

        private static double C = 0;

        /// <summary>
        /// These flags are public and static, so one set of enable states is shared by every user
        /// of the class in the process.
        /// </summary>
        public static bool isuVEnabled = false;
        public static bool isuVEnabled_A = false;
        public static bool isuVEnabled_B = false;
        public static bool isuVInitDone = false;

        /**************************************************************/

        private readonly Analog.Register.RegisterClass m_rc = RegisterClass.ADPDRegInstance;


        public enum ENABLED_SLOT
        {
            SLOTA = 0,
            SLOTB = 1,
            NONE = 2
        }

        public enum ENABLED_CHANNEL
        {
            CH1 = 0,
            CH2 = 1,
            NONE = 2
        }
        /// <summary>
        /// Slot identifiers matched by CalculateuVParameters: each lettered name and its number
        /// select the same slot, from SLOT_A or "1" up to SLOT_L or "12". PLOT_OFF appears in no
        /// case, so it reaches the default branch and yields 0.
        /// </summary>
        private const String strSlotNone = "PLOT_OFF";
        private const String strSlotA = "SLOT_A";
        private const String strSlotB = "SLOT_B";
        private const String strSlotC = "SLOT_C";
        private const String strSlotD = "SLOT_D";
        private const String strSlotE = "SLOT_E";
        private const String strSlotF = "SLOT_F";
        private const String strSlotG = "SLOT_G";
        private const String strSlotH = "SLOT_H";
        private const String strSlotI = "SLOT_I";
        private const String strSlotJ = "SLOT_J";
        private const String strSlotK = "SLOT_K";
        private const String strSlotL = "SLOT_L";

        /// <summary>
        /// The numbers are strings compared with exact, case-sensitive equality in the switch, so
        /// "01" or " 1" match no slot.
        /// </summary>
        private const String strSlot1 = "1";
        private const String strSlot2 = "2";
        private const String strSlot3 = "3";
        private const String strSlot4 = "4";
        private const String strSlot5 = "5";
        private const String strSlot6 = "6";
        private const String strSlot7 = "7";
        private const String strSlot8 = "8";
        private const String strSlot9 = "9";
        private const String strSlot10 = "10";
        private const String strSlot11 = "11";
        private const String strSlot12 = "12";


        /*************************************************************
         * uVCons = 0.92
         * uVCap1 = 470
         * uVCap2 = 200
         * uV23 = 1
        ***************************************************************/
        private static string strConstant = "";
        /// <summary>
        /// Defaults for the calibration factors listed above. strConstant and constant are replaced
        /// from the uV_CONSTANT setting each time CalculateuVParameters runs.
        /// </summary>
        private static double constant = 0.92;
        private static string strConstantCap = "";
        private static double constantCap = 470;
        private static string strCapacitance = "";
        private static double capacitance = 200;
        private static string strKadjust = "";
        private static double kAdjust = 1;

        /*************************************************************
        *
        * variables related to slot A
        * 
        ***************************************************************/
        private static int numberOfPulsesA_ADPD { get; set; }
        private static int tiaGainA { get; set; }
        private static double rintA_ADPD { get; set; }

        /*************************************************************
        *
        * variables related to slot B
        * 
        ***************************************************************/
        private static int numberOfPulsesB_ADPD { get; set; }
        private static int tiaGainB { get; set; }
        private static double rintB_ADPD { get; set; }

        // variables from a single slot to Slot L
        /*************************************************************
        *
        * These variables ending from A to L are used for ADPD107
        * 
        ***************************************************************/
        private static int numberOfPulsesA { get; set; }
        /// <summary>
        /// Each lettered group holds one slot's pulse count, a TIA gain per channel and an rint
        /// value. Because they are static, a single copy is shared by the whole process and by
        /// every thread.
        /// </summary>
        private static int tiaGainA_CH1 { get; set; }
        private static int tiaGainA_CH2 { get; set; }
        private static double rintA { get; set; }

        private static int numberOfPulsesB { get; set; }
        private static int tiaGainB_CH1 { get; set; }
        private static int tiaGainB_CH2 { get; set; }
        private static double rintB { get; set; }

        private static int numberOfPulsesC { get; set; }
        private static int tiaGainC_CH1 { get; set; }
        private static int tiaGainC_CH2 { get; set; }
        private static double rintC { get; set; }

        private static int numberOfPulsesD { get; set; }
        private static int tiaGainD_CH1 { get; set; }
        private static int tiaGainD_CH2 { get; set; }
        private static double rintD { get; set; }

        private static int numberOfPulsesE { get; set; }
        private static int tiaGainE_CH1 { get; set; }
        private static int tiaGainE_CH2 { get; set; }
        private static double rintE { get; set; }

        private static int numberOfPulsesF { get; set; }
        private static int tiaGainF_CH1 { get; set; }
        private static int tiaGainF_CH2 { get; set; }
        private static double rintF { get; set; }

        private static int numberOfPulsesG { get; set; }
        private static int tiaGainG_CH1 { get; set; }
        private static int tiaGainG_CH2 { get; set; }
        private static double rintG { get; set; }

        private static int numberOfPulsesH { get; set; }
        private static int tiaGainH_CH1 { get; set; }
        private static int tiaGainH_CH2 { get; set; }
        private static double rintH { get; set; }

        private static int numberOfPulsesI { get; set; }
        private static int tiaGainI_CH1 { get; set; }
        private static int tiaGainI_CH2 { get; set; }
        private static double rintI { get; set; }

        private static int numberOfPulsesJ { get; set; }
        private static int tiaGainJ_CH1 { get; set; }
        private static int tiaGainJ_CH2 { get; set; }
        private static double rintJ { get; set; }

        private static int numberOfPulsesK { get; set; }
        private static int tiaGainK_CH1 { get; set; }
        private static int tiaGainK_CH2 { get; set; }
        private static double rintK { get; set; }

        private static int numberOfPulsesL { get; set; }
        private static int tiaGainL_CH1 { get; set; }
        private static int tiaGainL_CH2 { get; set; }
        private static double rintL { get; set; }


        /// <summary>
        /// Instance of UVCaliculation
        /// </summary>
        public static UVCalculation UVInstance
        {
            // Returns the one object created when the type's static fields are initialised, so
            // every read gives the same reference.
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// Calculation of UV parameters
        /// </summary>
        /// <param name="Sample">Sample whose UV should be calculated</param>
        /// <param name="activeSlot">Enabled slot used for calculation of CTR</param>
        /// <param name="enabledChannel">The channel number - CH1 or CH2</param>
        /// <returns>Calculated UV value</returns>
        public static double CalculateuVParameters(Double Sample, String activeSlot, int enabledChannel)
        {

            // Stays 0 when the slot string matches no case, or when a formula throws before its
            // assignment completes; both paths therefore return 0 after scaling.
            double PhotoInput = 0;

            strConstant = System.Configuration.ConfigurationManager.AppSettings["uV_CONSTANT"];
            constant = Convert.ToDouble(strConstant);

            try
            {
                // Dispatches on the slot name or number. Every case applies PhotoInput = Kadj *
                // uVCons * Sample * IntReg / (2 * TiaGain) / (uVCap * PulseNumber), using the
                // settings of the selected slot.
                switch (activeSlot)
                {
                    case strSlotA:
                    case strSlot1:

                        // Only the value 1 selects the CH1 gain; any other channel value,
                        // including 0 or 2, uses the CH2 formula.
                        if (enabledChannel == 1)
                        {
                            // IntReg is cast to double, so the whole expression is evaluated in
                            // double, and a zero gain or pulse count gives Infinity or NaN instead
                            // of an exception. Example: Kadj 1, uVCons 0.92, Sample 1000, IntReg
                            // 400000, TiaGainCH1 200000, uVCap 470 and PulseNumber 8 give 0.92 *
                            // 1000 * (400000 / 400000) / (470 * 8) = 920 / 3760 ≈ 0.24468.
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotA.IntReg) / (2 * ParseM2M2headerClass.ctrSlotA.TiaGainCH1)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotA.PulseNumber);
                        }
                        else // CH2
                        {
                            // Same formula, using the CH2 TIA gain of slot A.
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotA.IntReg) / (2 * ParseM2M2headerClass.ctrSlotA.TiaGainCH2)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotA.PulseNumber);
                        }
                        break;

                    // Slot B repeats the slot A computation on ctrSlotB.
                    case strSlotB:
                    case strSlot2:


                        if (enabledChannel == 1)
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotB.IntReg) / (2 * ParseM2M2headerClass.ctrSlotB.TiaGainCH1)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotB.PulseNumber);
                        }
                        else // CH2
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotB.IntReg) / (2 * ParseM2M2headerClass.ctrSlotB.TiaGainCH2)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotB.PulseNumber);
                        }

                        break;

                    // Slots C to L repeat the same computation; only the ctrSlot object read
                    // differs between cases.
                    case strSlotC:
                    case strSlot3:


                        if (enabledChannel == 1)
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotC.IntReg) / (2 * ParseM2M2headerClass.ctrSlotC.TiaGainCH1)))) /
                                               (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotC.PulseNumber);
                        }
                        else // CH2
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotC.IntReg) / (2 * ParseM2M2headerClass.ctrSlotC.TiaGainCH2)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotC.PulseNumber);
                        }

                        break;

                    // Slot D, read from ctrSlotD.
                    case strSlotD:
                    case strSlot4:


                        if (enabledChannel == 1)
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotD.IntReg) / (2 * ParseM2M2headerClass.ctrSlotD.TiaGainCH1)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotD.PulseNumber);
                        }
                        else // CH2
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotD.IntReg) / (2 * ParseM2M2headerClass.ctrSlotD.TiaGainCH2)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotD.PulseNumber);
                        }
                        break;

                    case strSlotE:
                    case strSlot5:


                        if (enabledChannel == 1)
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotE.IntReg) / (2 * ParseM2M2headerClass.ctrSlotE.TiaGainCH1)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotE.PulseNumber);
                        }
                        else // CH2
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotE.IntReg) / (2 * ParseM2M2headerClass.ctrSlotE.TiaGainCH2)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotE.PulseNumber);
                        }
                        break;

                    case strSlotF:
                    case strSlot6:


                        if (enabledChannel == 1)
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotF.IntReg) / (2 * ParseM2M2headerClass.ctrSlotF.TiaGainCH1)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotF.PulseNumber);
                        }
                        else // CH2
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotF.IntReg) / (2 * ParseM2M2headerClass.ctrSlotF.TiaGainCH2)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotF.PulseNumber);
                        }
                        break;

                    case strSlotG:
                    case strSlot7:


                        if (enabledChannel == 1)
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotG.IntReg) / (2 * ParseM2M2headerClass.ctrSlotG.TiaGainCH1)))) /
                                               (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotG.PulseNumber);
                        }
                        else // CH2
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotG.IntReg) / (2 * ParseM2M2headerClass.ctrSlotG.TiaGainCH2)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotG.PulseNumber);
                        }
                        break;

                    // Slot H, read from ctrSlotH.
                    case strSlotH:
                    case strSlot8:


                        if (enabledChannel == 1)
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotH.IntReg) / (2 * ParseM2M2headerClass.ctrSlotH.TiaGainCH1)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotH.PulseNumber);
                        }
                        else // CH2
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotH.IntReg) / (2 * ParseM2M2headerClass.ctrSlotH.TiaGainCH2)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotH.PulseNumber);
                        }
                        break;

                    case strSlotI:
                    case strSlot9:


                        if (enabledChannel == 1)
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotI.IntReg) / (2 * ParseM2M2headerClass.ctrSlotI.TiaGainCH1)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotI.PulseNumber);
                        }
                        else // CH2
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotI.IntReg) / (2 * ParseM2M2headerClass.ctrSlotI.TiaGainCH2)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotI.PulseNumber);
                        }
                        break;

                    case strSlotJ:
                    case strSlot10:


                        if (enabledChannel == 1)
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotJ.IntReg) / (2 * ParseM2M2headerClass.ctrSlotJ.TiaGainCH1)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotJ.PulseNumber);
                        }
                        else // CH2
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotJ.IntReg) / (2 * ParseM2M2headerClass.ctrSlotJ.TiaGainCH2)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotJ.PulseNumber);
                        }
                        break;

                    case strSlotK:
                    case strSlot11:


                        if (enabledChannel == 1)
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotK.IntReg) / (2 * ParseM2M2headerClass.ctrSlotK.TiaGainCH1)))) /
                                               (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotK.PulseNumber);
                        }
                        else // CH2
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotK.IntReg) / (2 * ParseM2M2headerClass.ctrSlotK.TiaGainCH2)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotK.PulseNumber);
                        }
                        break;

                    // Last slot: SLOT_L and "12" read ctrSlotL.
                    case strSlotL:
                    case strSlot12:
                        if (enabledChannel == 1)
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotL.IntReg) / (2 * ParseM2M2headerClass.ctrSlotL.TiaGainCH1)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotL.PulseNumber);
                        }
                        else // CH2
                        {
                            PhotoInput = (ParseM2M2headerClass.Kadj * (ParseM2M2headerClass.uVCons * Sample * ((double)(ParseM2M2headerClass.ctrSlotL.IntReg) / (2 * ParseM2M2headerClass.ctrSlotL.TiaGainCH2)))) /
                                              (ParseM2M2headerClass.uVCap * ParseM2M2headerClass.ctrSlotL.PulseNumber);
                        }

                        break;

                    // Unknown names, PLOT_OFF, an empty string and null all land here and leave
                    // PhotoInput at 0.
                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the slot formulas, such as one raised by a null ctrSlot
                // object, is written to the console and swallowed. The method then returns 0,
                // because no assignment completed.
                Console.WriteLine("Exception in CalculateCTRParameters API in CTRCalculation Class = " + ex);
            }

            // The scaling is applied after the switch, so 0.24468 is returned as 244680, and a
            // result of 0 stays 0.
            PhotoInput = PhotoInput * (Math.Pow(10, 6));
            return PhotoInput;
        }

        /// <summary>
        /// Maps a gain code to ohms: 0 gives 200000, 1 gives 100000, 2 gives 50000, 3 gives 25000
        /// and 4 gives 12500. Any other code yields 0.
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
                case 4:
                    return KILO_OHM_12;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Maps an integrator code to ohms: 0 gives 400000, 1 gives 200000, both 2 and 3 give
        /// 100000, and anything else gives 0.
        /// </summary>
        private static int GetIntegratorValue(int value)
        {
            switch (value)
            {
                case 0:
                    return KILO_OHM_400;
                case 1:
                    return KILO_OHM_200;
                case 2:
                case 3:
                    return KILO_OHM_100;
                default:
                    return 0;
            }
        }


        /// <summary>
        /// Created once during static initialisation. Constructing it runs the m_rc initialiser, so
        /// RegisterClass.ADPDRegInstance is read at that point.
        /// </summary>
        private static readonly UVCalculation m_instance = new UVCalculation();
        private int regValue;
    }
}
