/*
 * Holds one plotted point: a timestamp and its value.
 */
namespace ADXL367
{
    public class DataPlotModel
    {
        public double timestamp { get; set; }

        public double Value { get; set; }
    }
}
