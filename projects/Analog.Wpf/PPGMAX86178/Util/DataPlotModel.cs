using System;

namespace PPGMAX86178.Util
{
    /// <summary>
    /// data plot point model 
    /// handles the graph x-y points model
    /// </summary>
    public class DataPlotModel
    {
        /// <summary>
        /// time stamp of data 
        /// </summary>
        public double timestamp { get; set; }
        /// <summary>
        /// value associated 
        /// </summary>
        public double Value { get; set; }
    }

    /// <summary>
    /// Data Rate Model
    /// </summary>
    public class PSMDataRate
    {
        /// <summary>
        /// PSM ID
        /// </summary>
        public UInt32 PSM_ID { get; set; }
        /// <summary>
        /// Sample Rate
        /// </summary>
        public UInt32 Sample_Rate { get; set; }        
    }
}
