/*
 * Plain data holder pairing a timestamp with a double value, built through a parameterless
 * constructor.
 */
namespace AD7156.Model
{
    public class DataPlotModel
    {
        #region PROPERTIES

        public double timestamp { get; set; }

        public double Value { get; set; }
        #endregion

        #region CONSTRUCTOR

        public DataPlotModel()
        {

        }

        #endregion

        }
}
