namespace ADPD4x00
{
    /// <summary>
    /// One plotted point: X is timestamp, Y is Value.
    /// </summary>
    public class DataPlotModel
    {
        /// <summary>
        /// collected points in time axis
        /// </summary>
        public double timestamp { get; set; }
        /// <summary>
        /// value in Y axis scale 
        /// </summary>
        public double Value { get; set; }
    }
}
