using System.Collections.Generic;

namespace LogHandlerSpO2
{
    /// <summary>
    /// Output settings of the log conversion (separator, filters, units, efuse/CTR status), the
    /// sampling rates found in the configuration packets, and the rolling-window state of the
    /// SpO2 debug and motion streams.
    /// </summary>
    public class CommonLogSystem
    {
        static readonly CommonLogSystem m_instance = new CommonLogSystem();

        public static CommonLogSystem Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// 0 writes commas, 1 semicolons (Common_Packetstructer.SeperatorType).
        /// </summary>
        public static int SepatorType = 0;
        public static int ECGUnitType = 0;
        public static int ECGFilterType = 0;
        public static int PPGFilterType = 0;
        public static int EfuseStatus = 0;
        public static int CtrStatus = 0;

        /// <summary>
        /// Sampling rate per sensor ("ADPD", "ADXL", ...) as worked out from the configuration.
        /// </summary>
        public static Dictionary<string, string> SamplingFreqMap = new Dictionary<string, string>();

        public double[] RollingWindow_buffer = new double[15];
        public int RollingWindow_filterIndex = 0;
        public int RollingWindow_bufferSize = 15;

        public enum enable
        {
            DISABLE = 0,
            ENABLE = 1
        }

        // The "no filter" and "raw ADC unit" setting under the names the writers use.
        public static class FilterType
        {
            public const int FILTER_NONE = 0;
            public const int No_Filter = 0;
        }

        public static class PPGFILTERTTYPE
        {
            public const int NONE = 0;
        }

        public static class ppgfilters
        {
            public const int FILTERNIL = 0;
        }

        public static class ECGUNITTYPE
        {
            public const int ADU = 0;
        }

        public static class ecgUnittype
        {
            public const int UNIT_DEF = 0;
        }

        public static class ecgunits
        {
            public const int NILECG = 0;
        }

        public static class outputUnitValue
        {
            public const int adc = 0;
        }

        public static class OutPutUnit
        {
            public const int No_Unit = 0;
        }

        /// <summary>
        /// Slot indices (A = 0 ... L = 11) of the per-slot arrays.
        /// </summary>
        public static class m2m2_app_common_em_sub_adpd_t
        {
            public const int M2M2_APP_COMMON_SUBSCRIBE_ADPD_SLOT_I = 8;
        }

        public static class ADPDCLAPPID
        {
            public const int ADPDCL_SLOT_INUM = 8;
        }
    }
}
