/*
 * Moving average built as an FIR filter whose TapCount coefficients each equal 1/TapCount, so the
 * output is the mean of the last TapCount inputs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MathNet.Filtering.FIR;

namespace MultimodeView_APP.Filter
{
    public class MovingAverageFilter : IFilter
    {
        private List<double> coefficients;
        private OnlineFirFilter MAfilter;
        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            try
            {
                // A size of 0 or less throws into the catch below, which only prints the exception
                // and leaves MAfilter as it was.
                if (TapCount <= 0)
                    throw new InvalidDataException("Sliding average window size was less or equal to 0.");

                coefficients = new List<double>();
                for (var i = 0; i < TapCount; i++)
                {
                    // Example: TapCount 4 gives four weights of 0.25 that sum to 1.
                    coefficients.Add(1.0 / TapCount);
                }
                MAfilter = new OnlineFirFilter(coefficients);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CreateCoefficient API = " + ex.ToString());
            }
        }
        public double ProcessSample(double Sample)
        {
            return MAfilter.ProcessSample(Sample);
        }
    }
}
