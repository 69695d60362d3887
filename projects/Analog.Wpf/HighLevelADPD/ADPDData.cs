namespace HighLevelADPD
{
    /// <summary>
    /// A simple struct that defines the slot status parameter.
    /// </summary>
    public class Slot_Status
    {
        /// <summary>
        /// Define the number of pulses used for this slot.
        /// </summary>
        public ushort Number_of_Pulses;
        /// <summary>
        /// Define the AFE offset.
        /// </summary>
        public ushort Afe_Offset;
        /// <summary>
        /// Define the fine offset
        /// </summary>
        public ushort Afe_FineOffset;
        /// <summary>
        /// Define the AFE width.
        /// </summary>
        public ushort Afe_Width;
        /// <summary>
        /// The TIA gain value.
        /// </summary>
        public ushort Tia_Gain;
        /// <summary>
        /// Pulse offset.
        /// </summary>
        public ushort Pulse_offset;
        /// <summary>
        /// Pulse Width.
        /// </summary>
        public ushort Pulse_width;
        /// <summary>
        /// This value selects the LED bank used by the slot.
        /// </summary>
        public ushort LedSelect;
        /// <summary>
        /// Every field here is an unsigned 16-bit value, so each setting ranges from 0 to 65535.
        /// </summary>
        public ushort LedStatus;
        public ushort LedCoarse;
        /// <summary>
        /// Scale factor for algorithm correction. user should set this value as per application.
        /// </summary>
        public ushort ScaleFactor;
        /// <summary>
        /// Enables the slot feature.
        /// </summary>
        public ushort Slot_Enable;
        /// <summary>
        /// Indicates the status of the power on the slot.
        /// </summary>
        public ushort Slot_Power_Status;
        public ushort Impulse_Offset;
        /// <summary>
        /// Number of points calculated for synchronous sampling.
        /// </summary>
        public ushort Number_Of_Points;
        /// <summary>
        /// Fields are public and uninitialised, so a new instance holds zero in each until set.
        /// </summary>
        public ushort Min_Period;
        public ushort LEDPulse_Width;
        public ushort Float1_Time;
        public ushort Float2_Time;
    }
    /// <summary>
    /// This enum has the same members and order as SLOTX, so casting between them by value only
    /// holds while both lists match.
    /// </summary>
    public enum ENABLED_SLOT
    {
        /// <summary>
        /// Declaration order sets the underlying values, so SLOTA is 0 and SLOTB is 1; reordering
        /// changes any stored or cast value.
        /// </summary>
        SLOTA,
        SLOTB,
        /// <summary>
        /// NONE follows the two slots, so it is 2 and must stay last for the slot values to keep
        /// their meaning.
        /// </summary>
        NONE
    }
}
