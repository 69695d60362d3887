/*
 * Holds one plotted sample: a timestamp paired with its value.
 */
namespace MultiviewApp
{
    public class DataPlotModel
    {
        public double timestamp { get; set; }
        public double Value { get; set; }
    }
}
