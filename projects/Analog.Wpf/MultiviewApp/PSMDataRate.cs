/*
 * Pairs a PSM identifier with its sample rate, both unsigned.
 */
namespace MultiviewApp
{
    public class PSMDataRate
    {
        public uint PSM_ID { get; set; }
        public uint Sample_Rate { get; set; }
    }
}
