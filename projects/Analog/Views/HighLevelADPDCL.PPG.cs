namespace Analog.Views
{
    /// <summary>
    /// What the PPG view asks of the ADPD4000 (ADPDCL) high-level window besides what the ADPDCL views do: the
    /// time one sample lasts at the window's data rate, and the HR stage of the PPG algorithm it shows.
    /// </summary>
    public partial class HighLevelADPDCL
    {
        /// <summary>Seconds per sample at datarate (the PPG view sets it to 1 / datarate for its seconds scale).</summary>
        public double timeinsec_inc = 0.0;

        /// <summary>The stage (1 to 12) the PPG algorithm's HR state register gave, shown in the window's title.</summary>
        public void Update_PPGHR_Registers(int stage)
        {
            Text = "High Level Configuration - HR stage " + stage;
        }
    }
}
