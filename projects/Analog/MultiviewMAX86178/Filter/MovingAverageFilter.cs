using MathNet.Filtering;
using MathNet.Filtering.FIR;
using System;
using System.Collections.Generic;

namespace MultiviewMAX86178.Filter
{
    /// <summary>
    /// Implements moving average filter
    /// </summary>
    public class MovingAverageFilter : IFilter
    {
        /// <summary>
        /// keep track of moving average coefficients
        /// </summary>
        List<double> coefficients;

        /// <summary>
        /// object for moving average filter
        /// </summary>
        OnlineFirFilter MAfilter;

        /// <summary>
        /// function to create moving average filter coefficients.
        /// Sets the filter sliding average window size
        /// </summary>
        /// <param name="TapCount">Sliding average window size</param>
        /// <param name="SampleRate">Drop down</param>
        /// <param name="CutOffLow">Drop down</param>
        /// <param name="CutOffHigh">Drop down</param>
        /// <exception cref="System.IO.InvalidDataException"></exception>
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            try
            {
                // The exception is caught below, so a non-positive window only logs and leaves
                // MAfilter unset; ProcessSample will then throw a NullReferenceException.
                if (TapCount <= 0)
                {
                    throw (new System.IO.InvalidDataException("Sliding average window size was less or equal to 0."));
                }

                coefficients = new List<double>();
                for (int i = 0; i < TapCount; ++i)
                {
                    // Equal weights of 1/N make the output the plain mean of the last N samples;
                    // for N = 4 each weight is 0.25.
                    coefficients.Add(1.0 / TapCount);
                }

                MAfilter = new OnlineFirFilter(coefficients);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CreateCoefficient API = " + ex);
            }
        }

        /// <summary>
        /// Filter the incoming samples
        /// </summary>
        /// <param name="Sample">Incoming sample</param>
        /// <returns>filtered sample</returns>
        public double ProcessSample(double Sample)
        {
            // No null check, so CreateFilter must succeed before any sample arrives.
            return MAfilter.ProcessSample(Sample);
        }
    }
}
