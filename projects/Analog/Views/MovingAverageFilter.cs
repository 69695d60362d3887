/*
 * Averages the most recent TapCount samples by running a MathNet FIR filter whose coefficients all
 * equal 1/TapCount.
 */
using System;

namespace Analog.Views
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using MathNet.Filtering.FIR;

    public class MovingAverageFilter : IFilter
    {
        private List<double> coefficients;
        private OnlineFirFilter MAfilter;
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            try
            {
                // A size of zero or less throws, and the catch below only logs it. MAfilter then
                // keeps its earlier value, and ProcessSample returns 0 if no filter was ever
                // built.
                if (TapCount <= 0)
                    throw new System.IO.InvalidDataException("Sliding average window size was less or equal to 0.");
     
                //Filling coefficient list with filter coefficient of average.
                coefficients = new List<double>();
                for (int i = 0; i < TapCount; i++)
                {
                    // Example: TapCount 4 gives four coefficients of 0.25, so each output is the
                    // sum of the last four inputs divided by four.
                    coefficients.Add(1.0d / TapCount);
                }
                MAfilter = new OnlineFirFilter(coefficients);
            }
            catch (Exception Exception)
            {
                Console.WriteLine("Exception in CreateCoefficient API = " + Exception);
            }
        }
        public double ProcessSample(double Sample)
        {
            if (MAfilter != null)
            {
                return MAfilter.ProcessSample(Sample);
            }
            return 0;
        }
    }
}
