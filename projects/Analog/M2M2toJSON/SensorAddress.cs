namespace M2M2toJSON
{
    /// <summary>
    /// Source addresses that the stream parsers map to a slot number: the twelve SpO2 streams
    /// (RALDAREN_MAIL_ADDR_SENSOR_SPO2_STREAM1..12, slots 1..12) and the slot temperature streams
    /// (slot C = MAXM86161 internal, slot D = AD5940, slots J..L = ADPD4000 temperature 0..2).
    /// </summary>
    internal enum SensorAddress
    {
        SRC_ADPD4000_C_0_1 = 0xC21E,
        SRC_ADPD4000_C_0_2,
        SRC_ADPD4000_C_0_3,
        SRC_ADPD4000_C_0_4,
        SRC_ADPD4000_C_1_1,
        SRC_ADPD4000_C_1_2,
        SRC_ADPD4000_C_1_3,
        SRC_ADPD4000_C_1_4,
        SRC_ADPD4000_C_2_1,
        SRC_ADPD4000_C_2_2,
        SRC_ADPD4000_C_2_3,
        SRC_ADPD4000_C_2_4,

        MAXM86161_INTERNAL_TEMPERATURE = 0xC818,
        AD5940_TEMPARature_GENERIC_UNIT = 0xC819,
        SRC_ADPD4000_TEMP_0 = 0xC81F,
        SRC_ADPD4000_TEMP_1 = 0xC820,
        SRC_ADPD4000_TEMP_2 = 0xC821
    }

    /// <summary>
    /// Payload offsets and counts the parsers name.
    /// </summary>
    internal static class Constants
    {
        public const int Zero = 0;
        public const int Three = 3;
        public const int Four = 4;
        public const int Thirteen = 13;
    }
}
