namespace Analog.Views
{
    /// <summary>What the ECG view (021) uses of the ADPD4000 high-level window and no file held.</summary>
    public partial class HighLevelADPDCL
    {
        /// <summary>Time between two samples in seconds (1 / datarate), as the ECG view computes it.</summary>
        public double timeinsec_inc;
    }
}
