// Stand-in for MathNet.Filtering: OnlineFilter, ImpulseResponse and the FIR/IIR online filters the project creates.
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Filtering.FIR;
using MathNet.Filtering.IIR;

namespace MathNet.Filtering
{
    public enum ImpulseResponse
    {
        Finite,
        Infinite
    }

    /// <summary>
    /// A filter that takes one sample at a time and returns the filtered sample.
    /// </summary>
    public abstract class OnlineFilter
    {
        /// <summary>
        /// Only the single-sample form exists here; MathNet's OnlineFilter also offers
        /// ProcessSamples for whole arrays.
        /// </summary>
        public abstract double ProcessSample(double sample);

        public abstract void Reset();

        /// <summary>
        /// Low-pass: a windowed-sinc FIR of 2 * (order / 2) + 1 taps, or a second-order IIR.
        /// </summary>
        public static OnlineFilter CreateLowpass(ImpulseResponse mode, double sampleRate, double cutoffRate, int order)
        {
            if (mode == ImpulseResponse.Finite)
                return new OnlineFirFilter(FirDesign.LowPass(sampleRate, cutoffRate, order / 2));
            return OnlineIirFilter.LowPass(sampleRate, cutoffRate);
        }

        /// <summary>
        /// Band-pass between the two cut-offs.
        /// </summary>
        public static OnlineFilter CreateBandpass(ImpulseResponse mode, double sampleRate, double cutoffLowRate, double cutoffHighRate, int order)
        {
            if (mode == ImpulseResponse.Finite)
                return new OnlineFirFilter(FirDesign.BandPass(sampleRate, cutoffLowRate, cutoffHighRate, order / 2));
            return OnlineIirFilter.BandPass(sampleRate, cutoffLowRate, cutoffHighRate);
        }

        /// <summary>
        /// Band-stop between the two cut-offs.
        /// </summary>
        public static OnlineFilter CreateBandstop(ImpulseResponse mode, double sampleRate, double cutoffLowRate, double cutoffHighRate, int order)
        {
            if (mode == ImpulseResponse.Finite)
                return new OnlineFirFilter(FirDesign.BandStop(sampleRate, cutoffLowRate, cutoffHighRate, order / 2));
            return OnlineIirFilter.BandStop(sampleRate, cutoffLowRate, cutoffHighRate);
        }
    }

    /// <summary>
    /// Windowed-sinc (Hamming) FIR coefficients.
    /// </summary>
    static class FirDesign
    {
        static double[] Sinc(double fc, int halfOrder)
        {
            int n = 2 * halfOrder + 1;
            var c = new double[n];
            for (int i = 0; i < n; i++)
            {
                int k = i - halfOrder;
                double ideal = k == 0 ? 2 * fc : Math.Sin(2 * Math.PI * fc * k) / (Math.PI * k);
                double window = n == 1 ? 1 : 0.54 - 0.46 * Math.Cos(2 * Math.PI * i / (n - 1));
                c[i] = ideal * window;
            }
            return c;
        }

        public static double[] LowPass(double sampleRate, double cutoff, int halfOrder)
        {
            var c = Sinc(cutoff / sampleRate, halfOrder);
            double sum = c.Sum();
            return c.Select(x => x / sum).ToArray();
        }

        public static double[] BandPass(double sampleRate, double cutoffLow, double cutoffHigh, int halfOrder)
        {
            var high = Sinc(cutoffHigh / sampleRate, halfOrder);
            var low = Sinc(cutoffLow / sampleRate, halfOrder);
            return high.Select((x, i) => x - low[i]).ToArray();
        }

        public static double[] BandStop(double sampleRate, double cutoffLow, double cutoffHigh, int halfOrder)
        {
            var c = BandPass(sampleRate, cutoffLow, cutoffHigh, halfOrder).Select(x => -x).ToArray();
            c[halfOrder] += 1;
            return c;
        }
    }
}

namespace MathNet.Filtering.FIR
{
    /// <summary>
    /// Streaming convolution with the given coefficients.
    /// </summary>
    public class OnlineFirFilter : OnlineFilter
    {
        readonly double[] _coefficients;
        readonly double[] _buffer;
        int _offset;

        public OnlineFirFilter(IList<double> coefficients)
        {
            _coefficients = coefficients.ToArray();
            _buffer = new double[_coefficients.Length];
        }

        public override double ProcessSample(double sample)
        {
            _offset = (_offset == 0 ? _buffer.Length : _offset) - 1;
            _buffer[_offset] = sample;
            double acc = 0;
            for (int i = 0, j = _offset; i < _coefficients.Length; i++, j = j + 1 == _buffer.Length ? 0 : j + 1)
                acc += _coefficients[i] * _buffer[j];
            return acc;
        }

        public override void Reset()
        {
            Array.Clear(_buffer, 0, _buffer.Length);
            _offset = 0;
        }
    }
}

namespace MathNet.Filtering.IIR
{
    /// <summary>
    /// A second-order (biquad) IIR section, direct form I.
    /// </summary>
    public class OnlineIirFilter : OnlineFilter
    {
        readonly double b0, b1, b2, a1, a2;
        double x1, x2, y1, y2;

        /// <summary>
        /// Private here, so an IIR filter can only come from the three designs below, whereas
        /// MathNet's class is built from a list of coefficients.
        /// </summary>
        OnlineIirFilter(double b0, double b1, double b2, double a0, double a1, double a2)
        {
            this.b0 = b0 / a0; this.b1 = b1 / a0; this.b2 = b2 / a0; this.a1 = a1 / a0; this.a2 = a2 / a0;
        }

        static void Design(double sampleRate, double centre, double bandwidth, out double w0, out double alpha)
        {
            w0 = 2 * Math.PI * centre / sampleRate;
            double q = centre / Math.Max(bandwidth, 1e-9);
            alpha = Math.Sin(w0) / (2 * q);
        }

        internal static OnlineIirFilter LowPass(double sampleRate, double cutoff)
        {
            double w0 = 2 * Math.PI * cutoff / sampleRate, alpha = Math.Sin(w0) / Math.Sqrt(2), cos = Math.Cos(w0);
            return new OnlineIirFilter((1 - cos) / 2, 1 - cos, (1 - cos) / 2, 1 + alpha, -2 * cos, 1 - alpha);
        }

        internal static OnlineIirFilter BandPass(double sampleRate, double low, double high)
        {
            Design(sampleRate, Math.Sqrt(low * high), high - low, out double w0, out double alpha);
            return new OnlineIirFilter(alpha, 0, -alpha, 1 + alpha, -2 * Math.Cos(w0), 1 - alpha);
        }

        internal static OnlineIirFilter BandStop(double sampleRate, double low, double high)
        {
            Design(sampleRate, Math.Sqrt(low * high), high - low, out double w0, out double alpha);
            double cos = Math.Cos(w0);
            return new OnlineIirFilter(1, -2 * cos, 1, 1 + alpha, -2 * cos, 1 - alpha);
        }

        public override double ProcessSample(double sample)
        {
            double y = b0 * sample + b1 * x1 + b2 * x2 - a1 * y1 - a2 * y2;
            x2 = x1; x1 = sample; y2 = y1; y1 = y;
            return y;
        }

        public override void Reset()
        {
            x1 = x2 = y1 = y2 = 0;
        }
    }
}

// Namespaces the project imports without using a type from them.
namespace MathNet.Filtering.IIR.Design { internal static class NamespaceMarker { } }
namespace MathNet.Filtering.Median { internal static class NamespaceMarker { } }
namespace MathNet.Filtering.MovingAverage { internal static class NamespaceMarker { } }
