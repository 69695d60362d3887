namespace M2M2toJSON
{
    // The CSV writers of the SpO2/ADPDCL streams compare the log settings (PMSystemClass,
    // CommonLogSystem) and the packet fields under these names; the other versions of the same
    // writers compare with the plain values: Q offset on = 1, no filter = 0, ADC counts = 0,
    // channel 1 / 2, impulse mode on = 1.

    internal static class LogSystemFileHandler
    {
        internal enum eQoffset
        {
            Qoffset_NotAvailable = 0,
            Qoffset_Available = 1
        }
    }

    internal static class AdpdData
    {
        internal enum eAdpdSlot
        {
            SLOT_A = 1,
            SLOT_A_CH2 = 2
        }

        internal enum eADPD_ImpulseMode
        {
            ADPD_IMPULSE_DISABLED = 0,
            ADPD_IMPULSE_ENABLED = 1
        }
    }

    internal enum DataProcessingType
    {
        RawData = 0
    }

    internal enum CommonConversionStatus
    {
        NONE = 0
    }

    internal static class CommonSettingStatus
    {
        public const int NONE = 0;
        public const int OPTION = 1;
    }

    internal static class FilterType
    {
        public const int unfiltered = 0;
    }

    internal static class UnitType
    {
        public const int counts = 0;
    }

    internal static class EcgFilterType
    {
        public const int None = 0;
    }

    internal static class EcgUnitType
    {
        public const int ADC = 0;
        // the ECG view's (Analog.Views.ECG) plot units: counts (the ADC value) or uV
        public const int UNIT_ECG_COUNT = ADC;
        public const int UNIT_ECG_UV = 1;
    }
}
