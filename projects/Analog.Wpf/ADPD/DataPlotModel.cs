/*
 * Holds one plotted point as a double timestamp and a double value.
 */
using MVVM_Framework;
using LiveCharts;
using LiveCharts.Defaults;


namespace ADPD
{
    public class DataPlotModel
    {
        public double   timestamp { get; set; }
        public double   Value { get; set; }
        public DataPlotModel()
        {

        }
    }
}
