namespace MultiviewMAX86178.Filter
{
    /// <summary>
    /// contract to add new filters to filter pipe
    /// </summary>
    public interface IFilter
    {
        /// <summary>
        /// each new filter must implement createfilter function, where developer could provide
        /// all filter required properties. Filter creation process will be get initiated before filter
        /// processsing start.
        /// ProcessSample function will be called for each and every input sample comes to the filter pipe.
        /// This will enable developer to add new filters to the filter pipe.
        /// Reflection will be used to create object of the IFilter interface implemented filters. 
        /// </summary>
        /// <param name="TapCount">To specify the taps required for the filter creation.</param>
        /// <param name="SampleRate">sampling rate</param>
        /// <param name="CutOffLow">Lower cut off frequency</param>
        /// <param name="CutOffHigh">Higher cut off frequency</param>
        void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0);

        /// <summary>
        /// Filter implementation on incoming sample goes here
        /// </summary>
        /// <param name="Sample">sample on first sample comes after filter initialization.
        /// Next time onward filtered sample is forwarded as incoming sample to this function.
        /// This sequence called as chaining work of the filter.</param>
        /// <returns>filtered sample</returns>
        double ProcessSample(double Sample);
    }
}
