/*
 * Moving average built as a MathNet online FIR filter with equal weights; ProcessSample returns 0
 * until a filter has been built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MathNet.Filtering;
using MathNet.Filtering.FIR;
using MathNet.Filtering.IIR;

namespace TemplateView.Filter
{
    public class MovingAverageFilter : IFilter
    {
        private List<double> coefficients;

        private OnlineFirFilter MAfilter;

        public void CreateFilter(int TapCount, double SampleRate = 0, double CutOffLow = 0, double CutOffHigh = 0)
        {
            try
            {

                // A count of 0 or less throws, is logged and returns, leaving any earlier filter
                // in place.
                if (TapCount <= 0)
                {
                    throw new InvalidDataException("Sliding average window size was less or equal to 0.");
                }

                coefficients = new List<double>();

                // TapCount 4 gives four weights of 0.25, so each output is 0.25 times the sum of
                // the last four inputs.
                for (int i = 0; i < TapCount; i++)
                {
                    coefficients.Add(1.0 / (double)TapCount);
                }

                MAfilter = new OnlineFirFilter(coefficients);
            }

            catch (Exception e)
            {
                Console.WriteLine("Exception in CreateCoefficient API = " + e);
                return;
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
