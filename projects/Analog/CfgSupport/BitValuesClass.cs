namespace Analog.CfgSupport
{
    /// <summary>Reads and writes bit fields of a register value.</summary>
    public class BitValuesClass
    {
        /// <summary>The bits startBit..endBit of value, shifted down to bit 0.</summary>
        public int getBitValues(int value, int startBit, int endBit)
        {
            int width = endBit - startBit + 1;
            int mask = width >= 32 ? -1 : (1 << width) - 1;
            return (value >> startBit) & mask;
        }

        /// <summary>value with its bits startBit..endBit replaced by field.</summary>
        public ushort setBitValues(int value, int field, int startBit, int endBit)
        {
            int width = endBit - startBit + 1;
            int mask = ((1 << width) - 1) << startBit;
            return (ushort)((value & ~mask) | ((field << startBit) & mask));
        }
    }
}
