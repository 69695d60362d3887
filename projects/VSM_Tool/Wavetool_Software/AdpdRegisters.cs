namespace Wavetool_Software
{
    /// <summary>The ADPD register addresses the Wavetool_Software main window reads: the chip id (WHOAMI) at 0x08.</summary>
    public enum AdpdRegisters
    {
        ADP_WHOAMI = 0x08
    }
}
