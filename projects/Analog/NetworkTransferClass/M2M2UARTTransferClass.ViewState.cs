using System.Collections.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The state the views share through the transport: which channels and slots are shown, the
    /// statistics and Q-offset flags, the math expression of the math window, the filter settings,
    /// the CTR parameters of the slots and the lists of running applications.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        public bool IsBCMSweepEnabled, IsLitSupported, IsLogApplyBtnClicked, PlayClicked, Reg_ADPD, SlotA_SD_Mean_Updated, SlotB_SD_Mean_Updated, SlotC_SD_Mean_Updated, SlotD_SD_Mean_Updated, SlotE_SD_Mean_Updated, SlotF_SD_Mean_Updated, SlotG_SD_Mean_Updated, SlotH_SD_Mean_Updated, SlotI_SD_Mean_Updated, SlotJ_SD_Mean_Updated, SlotK_SD_Mean_Updated, SlotL_SD_Mean_Updated, boolSDCalculated, c_update, initial_skip, isCTR_LogEnabled_A, isCTR_LogEnabled_B, isForceClosed, isLogConvertorProgress, isPTR_LogEnabled_A, isPTR_LogEnabled_B, isPlayFromLogADPD_inprogress, is_L1_Achecked, is_L1_Bchecked, is_L2_Achecked, is_L2_Bchecked, is_MathCalibrated, is_MathRawdata, is_SlotA_checked, is_SlotA_checked_calibrated, is_SlotB_checked, is_SlotB_checked_calibrated, is_applyclicked, is_xmlinitialized, sboolUpdateStats, sboolstatsOffset, is_ch1_Achecked, is_ch1_Achecked_calibrated, is_ch1_Bchecked, is_ch1_Bchecked_calibrated, is_ch2_Achecked, is_ch2_Achecked_calibrated, is_ch2_Bchecked, is_ch2_Bchecked_calibrated, is_ch3_Achecked, is_ch3_Achecked_calibrated, is_ch3_Bchecked, is_ch3_Bchecked_calibrated, is_ch4_Achecked, is_ch4_Achecked_calibrated, is_ch4_Bchecked, is_ch4_Bchecked_calibrated, is_chSum_Achecked, is_chSum_Achecked_calibrated, is_chSum_Bchecked, is_chSum_Bchecked_calibrated;

        /// <summary>ADPD4x00-family chip ids, as the chip-id register reads.</summary>
        public ushort CHIP400x = 192;
        public ushort CHIP410x_0xc1 = 193;
        public ushort CHIP410x = 194;

        public int m_DEVICE_ID_COMMAND;

        /// <summary>Device date and its time-zone offset in seconds.</summary>
        public int Year, Month, Day, TZ_sec;

        public int Dropp_Samples, SamplesRcvd_A, SamplesRcvd_B, SeqNum_A, SeqNum_B;
        /// <summary>ADXL samples received since the ADXL high-level window last took the count (its rate display).</summary>
        public int SamplesRcvd_ADXL;
        /// <summary>The ADXL configuration file the ADXL high-level window loaded last, as it shows it.</summary>
        public string adxlCfgFile;
        public int numOfPulseA = 1, numOfPulseB = 1;
        public int sampleWindow = 100;
        public int sweep_skip_value = 1, view_sweep_skip_count = 1;

        public uint sampling_frequency_rate = 100;
        public double gainCalc_A = 1, gainCalc_B = 1;

        public string Eval_board = "";
        public string cfg_file = "No File Selected";
        public string m_Response = "";

        public string SlotA_Adpdcl = "", SlotB_Adpdcl = "";
        public string sts_plot_a = "", sts_plot_b = "";
        public string Save_Statistic_Raw_Data = "";

        public List<string> playList = new List<string>();
        public List<string> sensorList = new List<string>();
        public List<string> fsSubscriberList = new List<string>();
        public List<ushort> registersToSave = new List<ushort>();

        /// <summary>Q-offset samples per channel (a channel value over the number of pulses).</summary>
        public List<double> offsetlistCH1_A = new List<double>(), offsetlistCH2_A = new List<double>(), offsetlistCH3_A = new List<double>(), offsetlistCH4_A = new List<double>();
        public List<double> offsetlistCH1_B = new List<double>(), offsetlistCH2_B = new List<double>(), offsetlistCH3_B = new List<double>(), offsetlistCH4_B = new List<double>();

        /// <summary>Per slot A..L: decimation and the previous timestamp.</summary>
        public double[] coolidgePrevious_ts = new double[12];

        /// <summary>The math window's expression: constants, sources, operations, filters and taps of its rows.</summary>
        public int NumberofRows_Math;
        public double mathConstant0 = 1, mathConstant1 = 1, mathConstant2 = 1, mathConstant3 = 1;
        public string mathSource0 = "", mathSource1 = "", mathSource2 = "", mathSource3 = "";
        public string mathOperation0 = "", mathOperation1 = "", mathOperation2 = "";
        public int mathSourceFilter0, mathSourceFilter1, mathSourceFilter2, mathSourceFilter3, mathSourceFilter4;
        public double mathtapCount0 = 1, mathtapCount1 = 1, mathtapCount2 = 1, mathtapCount3 = 1, mathtapCount4 = 1;
        public int filterTypeECG, filterTypePPG;
        public int filterTapECG = 8, filterTapPPG = 8;
        public double LOWER_CUTOFF, HIGHER_CUTOFF;
        public double LOWER_CUTOFF_Source0, LOWER_CUTOFF_Source1, LOWER_CUTOFF_Source2, LOWER_CUTOFF_Source3, LOWER_CUTOFF_Source_PPG, LOWER_CUTOFF_Source_final;
        public double HIGHER_CUTOFF_Source0, HIGHER_CUTOFF_Source1, HIGHER_CUTOFF_Source2, HIGHER_CUTOFF_Source3, HIGHER_CUTOFF_Source_PPG, HIGHER_CUTOFF_Source_final;

        /// <summary>Indices of the slots A..L in the per-slot arrays.</summary>
        public class SlotIndex
        {
            public readonly int SLOT_A = 0, SLOT_B = 1, SLOT_C = 2, SLOT_D = 3, SLOT_E = 4, SLOT_F = 5,
                SLOT_G = 6, SLOT_H = 7, SLOT_I = 8, SLOT_J = 9, SLOT_K = 10, SLOT_L = 11;
        }
        public readonly SlotIndex SLOT = new SlotIndex();

        /// <summary>The parameters of a slot the CTR (and PTR) units are computed from.</summary>
        public struct CTR_PARAM
        {
            public int PulseNumber;
            public int IntegRegVal;
            public int TiaFeedbackReg;
            public int TiaFeedbackRegCH2;
            public int PulseWidth;
            public int LedSelect;
            public double BPFGainValue;
            public double FinalLedCurrent;
            public int Decimation;
            public double PartToPartScalar_IR;
            public double PartToPartScalar_Blue;
        }
        public CTR_PARAM slotA_CTR, slotB_CTR;

        /// <summary>The parameters of an ADPD4x00 slot the CTR units are computed from.</summary>
        public struct CTR_PARAM_ADPDCL
        {
            public int PulseNumber;
            public int IntegRegVal;
            public int TiaFeedbackRegCH1;
            public int TiaFeedbackRegCH2;
            public int Decimation;
        }
        public CTR_PARAM_ADPDCL slotA_ADPDCL, slotB_ADPDCL, slotC_ADPDCL, slotD_ADPDCL, slotE_ADPDCL, slotF_ADPDCL,
            slotG_ADPDCL, slotH_ADPDCL, slotI_ADPDCL, slotJ_ADPDCL, slotK_ADPDCL, slotL_ADPDCL;
    }
}
