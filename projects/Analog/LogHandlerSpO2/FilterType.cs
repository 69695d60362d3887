/*
 * Provides streaming single-sample filters behind IFilter: a moving average, band-pass, low-pass
 * and band-stop filters built on MathNet.Filtering, and a fixed-length delay line. For the
 * instance path, a caller runs CreateFilter and then feeds samples one by one through
 * ProcessSample, and each call returns one output. MovingAverage and Delay also have static
 * channels 1, 2, 3 and Final. Each static channel needs its CreateCoefficientN or CreateBufferN
 * call before its MovingAverageN or delayN call. Because those channels are static, every caller
 * in the process shares and advances the same filter history.
 */
using MathNet.Filtering;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;

namespace LogHandlerSpO2
{
    /// <summary>
    /// The channel 0 moving-average filter is held per instance, while the static channels 1-3
    /// and Final keep state for the whole process.
    /// </summary>
    public class MovingAverage : IFilter
    {

        /// <summary>
        /// Channel 0 belongs to the instance, so each MovingAverage object averages its own stream.
        /// </summary>
        private IList<double> coefficients0;
        private MathNet.Filtering.FIR.OnlineFirFilter MAfilter0;
        /// <summary>
        /// Static channels are shared process-wide, and calling CreateCoefficient1 again replaces
        /// MAfilter1 and drops its past samples.
        /// </summary>
        private static IList<double> coefficients1;
        private static MathNet.Filtering.FIR.OnlineFirFilter MAfilter1;
        private static IList<double> coefficients2;
        private static MathNet.Filtering.FIR.OnlineFirFilter MAfilter2;
        private static IList<double> coefficients3;
        private static MathNet.Filtering.FIR.OnlineFirFilter MAfilter3;
        private static IList<double> coefficientsFinal;
        private static MathNet.Filtering.FIR.OnlineFirFilter MAfilterFinal;




        /// <summary>
        /// Builds tapCount equal weights of 1/tapCount and ignores the sample rate and both
        /// cut-offs. For example, with tapCount 4 each weight is 0.25, so once the last four inputs
        /// are 1, 2, 3 and 4 the output is 2.5.
        /// </summary>
        public void  CreateFilter(int tapCount, double SampleRate, double CutOffLow, double CutOffHigh)
        {
            // A zero window would make each weight 1/0, so zero and negative sizes are rejected
            // before any weight is built.
            if (tapCount <= 0)
            {
                throw new InvalidDataException("Sliding average window size was less or equal to 0.");
            }

            List<double> tempCoefficients;

            tempCoefficients = new List<double>();
            for (int i = 0; i < tapCount; i++)
            {
                tempCoefficients.Add(1.0D / tapCount);
            }

            coefficients0 = tempCoefficients;

            // A new OnlineFirFilter starts from fresh history, so re-creating the filter
            // mid-stream restarts the average.
            MAfilter0 = new MathNet.Filtering.FIR.OnlineFirFilter(coefficients0);

        }

        /// <summary>
        /// Same equal-weight build as CreateFilter, but it fills the static channel 1 used by
        /// MovingAverage1.
        /// </summary>
        public static void CreateCoefficient1(int tapCount)
        {
            if (tapCount <= 0)
            {
                throw new InvalidDataException("Sliding average window size was less or equal to 0.");
            }

            List<double> tempCoefficients;

            tempCoefficients = new List<double>();
            for (int i = 0; i < tapCount; i++)
            {
                tempCoefficients.Add(1.0D / tapCount);
            }

            coefficients1 = tempCoefficients;

            MAfilter1 = new MathNet.Filtering.FIR.OnlineFirFilter(coefficients1);

        }

        public static void CreateCoefficient2(int tapCount)
        {
            if (tapCount <= 0)
            {
                throw new InvalidDataException("Sliding average window size was less or equal to 0.");
            }

            List<double> tempCoefficients;

            tempCoefficients = new List<double>();
            for (int i = 0; i < tapCount; i++)
            {
                tempCoefficients.Add(1.0D / tapCount);
            }

            coefficients2 = tempCoefficients;

            MAfilter2 = new MathNet.Filtering.FIR.OnlineFirFilter(coefficients2);

        }

        public static void CreateCoefficient3(int tapCount)
        {
            if (tapCount <= 0)
            {
                throw new InvalidDataException("Sliding average window size was less or equal to 0.");
            }

            List<double> tempCoefficients;

            tempCoefficients = new List<double>();
            for (int i = 0; i < tapCount; i++)
            {
                tempCoefficients.Add(1.0D / tapCount);
            }

            coefficients3 = tempCoefficients;

            MAfilter3 = new MathNet.Filtering.FIR.OnlineFirFilter(coefficients3);

        }

        public static void CreateCoefficientFinal(int tapCount)
        {
            if (tapCount <= 0)
            {
                throw new InvalidDataException("Sliding average window size was less or equal to 0.");
            }

            List<double> tempCoefficients;

            tempCoefficients = new List<double>();
            for (int i = 0; i < tapCount; i++)
            {
                tempCoefficients.Add(1.0D / tapCount);
            }

            coefficientsFinal = tempCoefficients;

            MAfilterFinal = new MathNet.Filtering.FIR.OnlineFirFilter(coefficientsFinal);

        }


		//Moving average filter
		public double ProcessSample(double data)
        {
            // There is no null check, so CreateFilter must run first or the call throws
            // NullReferenceException.
            return MAfilter0.ProcessSample(data);


        }

        //Moving average filter
        public static  double MovingAverage1(double data)
        {
            // Needs CreateCoefficient1 to have run; the static filter carries its history across
            // all callers.
            return MAfilter1.ProcessSample(data);
        }

        public static double MovingAverage2(double data)
        {
            
            return  MAfilter2.ProcessSample(data);
        }
        public static double MovingAverage3(double data)
        {

            return MAfilter3.ProcessSample(data);
        }
        public static double MovingAverageFinal(double data)
        {

            // Needs CreateCoefficientFinal to have run first.
            return MAfilterFinal.ProcessSample(data);
        }


    }

    public class BandPassFiter:IFilter
    {

        private OnlineFilter bpfFilter;
 
        public void  CreateFilter(int tapCount, double SampleRate, double CutOffLow, double CutOffHigh)
        {
            double i2d_fLower;
            double i2d_fHigher;
            // A negative tap count is raised to 0 before it is passed as the filter order.
            if (tapCount < 0)
            {
                tapCount = 0;
            }
            i2d_fLower = CutOffLow;
            i2d_fHigher = CutOffHigh;
            // Builds a finite impulse response band-pass between CutOffLow and CutOffHigh at
            // SampleRate.
            bpfFilter = OnlineFilter.CreateBandpass(ImpulseResponse.Finite, SampleRate, i2d_fLower, i2d_fHigher, tapCount);
        }


		public double ProcessSample(double data)
        {

            // Before CreateFilter has run, every sample yields 0.0 instead of throwing.
            if (bpfFilter != null)
            {
                return bpfFilter.ProcessSample(data);
            }
            else
            {
                return 0.0d;
            }
        }
    }

    public class LPF:IFilter
    {


        private OnlineFilter lpfFilter;

        /// <summary>
        /// Only CutOffLow is used, as the low-pass corner; CutOffHigh is ignored.
        /// </summary>
        public void CreateFilter(int tapCount, double SampleRate, double CutOffLow, double CutOffHigh)
        {
            double i2d_fLower;

            if (tapCount < 0)
            {
                tapCount = 0;
            }
            i2d_fLower = CutOffLow;
            lpfFilter = OnlineFilter.CreateLowpass(ImpulseResponse.Finite, SampleRate, i2d_fLower, tapCount);
        }


        public double ProcessSample(double data)
        {

            if (lpfFilter != null)
            {
                return lpfFilter.ProcessSample(data);
            } else
            {
                return 0.0d;
            }
        }

    }

    public class BandStopFilter : IFilter
    {

        private OnlineFilter bsfFilter;

        /// <summary>
        /// The defaults let a caller pass only the tap count; cut-offs of 0.0 then reach
        /// CreateBandstop unchanged.
        /// </summary>
        public void CreateFilter(int TapCount, double SampleRate = 0.0d, double CutOffLow = 0.0d, double CutOffHigh = 0.0d)
        {
            if (TapCount < 0)
            {
                TapCount = 0;
            }

            // Unlike the other filters here, this one requests an infinite impulse response
            // design.
            bsfFilter = OnlineFilter.CreateBandstop(ImpulseResponse.Infinite, SampleRate, CutOffLow, CutOffHigh, TapCount);
        }


        public double ProcessSample(double Sample)
        {

            if (bsfFilter != null)
            {
                return bsfFilter.ProcessSample(Sample);
            } else
            {
                return 0.0D;
            }
        }


    }

    /// <summary>
    /// Each delay line is a FIFO that holds tapCount samples; channel 0 is held per instance. The output is the sample from
    /// tapCount calls earlier, or 0 until the queue fills.
    /// </summary>
    public class Delay:IFilter
    {
        /// <summary>
        /// Stored as a double and compared with the queue's integer Count, so a whole-number tap
        /// count matches exactly.
        /// </summary>
        private double tapCount0;
        /// <summary>
        /// Each CreateFilter call points this public static field at that instance's queue, so it
        /// always shows the queue of the most recently created instance.
        /// </summary>
        public static ConcurrentQueue<double> src0;
        private ConcurrentQueue<double> queue0;
        private double data0;

        private static double tapCount1;
        public static ConcurrentQueue<double> src1;
        /// <summary>
        /// The last output of each static channel is kept in a static field, shared like its queue.
        /// </summary>
        private static double data1;
        private static double tapCount2;
        public static ConcurrentQueue<double> src2;
        private static double data2;
        private static double tapCount3;
        public static ConcurrentQueue<double> src3;
        private static double data3;

        private static double tapCountFinal;
        public static ConcurrentQueue<double> srcFinal;
        private static double dataFinal;


        /// <summary>
        /// Initializing the variable to apply the delay filter
        /// </summary>
        /// <param name="tapCount">Tap Count ( Delay)</param>
        public void  CreateFilter(int tapCount, double SampleRate, double CutOffLow, double CutOffHigh)
        {
            // A fresh queue discards any samples already held, so the delay restarts from empty.
            queue0 = new ConcurrentQueue<double>();
            src0 = queue0;

            tapCount0 = tapCount;
        }

        /// <summary>
        /// Resets static channel 1; delay1 throws NullReferenceException until this has run.
        /// </summary>
        public static void CreateBuffer1(int tapCount)
        {
            src1 = new ConcurrentQueue<double>();

            tapCount1 = tapCount;
        }

        public static void CreateBuffer2(int tapCount)
        {
            src2 = new ConcurrentQueue<double>();

            tapCount2 = tapCount;
        }

        public static void CreateBuffer3(int tapCount)
        {
            src3 = new ConcurrentQueue<double>();

            tapCount3 = tapCount;
        }
        public static void CreateBufferFinal(int tapCount)
        {
            srcFinal = new ConcurrentQueue<double>();

            tapCountFinal = tapCount;
        }


		/// <summary>
		/// Single sample processing of Delay Filter
		/// </summary>
		/// <param name="data">Single data sample input for delay filter</param>
		/// <returns></returns>
		public double ProcessSample(double data)
        {
            // Reset to zero so the output is 0.0 while the queue is still filling. With tapCount
            // 3, the inputs 5, 6 and 7 each return 0.0, and the fourth input, 8, returns 5.
            data0 = 0.0;
            // One item is dequeued only when the queue is exactly full and one is enqueued on
            // every call, so a filled queue stays at tapCount items.
            if (queue0.Count == tapCount0)
            {
                queue0.TryDequeue(out data0);
            }

            queue0.Enqueue(data);

   
            return data0;
        }

        /// <summary>
        /// Single sample processing of Delay Filter
        /// </summary>
        /// <param name="data">Single data sample input for delay filter</param>
        /// <returns></returns>
        public static double delay1(double data)
        {
            // Same FIFO logic as ProcessSample on static queue src1.
            data1 = 0.0;
            if (src1.Count == tapCount1)
            {
                src1.TryDequeue(out data1);
            }

            src1.Enqueue(data);
            return data1;
        }
        public static double delay2(double data)
        {
            data2 = 0.0;
            if (src2.Count == tapCount2)
            {
                src2.TryDequeue(out data2);
            }

            src2.Enqueue(data);
            return data2;
        }

        public static double delay3(double data)
        {
            data3 = 0.0;
            if (src3.Count == tapCount3)
            {
                src3.TryDequeue(out data3);
            }

            src3.Enqueue(data);
            return data3;
        }

        /// <summary>
        /// Same FIFO logic on the static Final queue; CreateBufferFinal must run first.
        /// </summary>
        public static double delayFinal(double data)
        {
            dataFinal = 0.0;
            if (srcFinal.Count == tapCountFinal)
            {
                srcFinal.TryDequeue(out dataFinal);
            }

            srcFinal.Enqueue(data);
            return dataFinal;
        }
    }
}
