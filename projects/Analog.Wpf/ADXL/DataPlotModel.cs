/*
 * Holds one plotted sample as a timestamp and value pair.
 */
using System.Windows;


namespace ADXL
{
     public class DataPlotModel
    {
        public DataPlotModel() { }
        public double timestamp { get; set; }
        public double Value { get; set; }
    }
}
