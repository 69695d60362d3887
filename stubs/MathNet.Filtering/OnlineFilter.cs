// Stand-in for MathNet.Filtering.OnlineFilter/ImpulseResponse: windowed-sinc FIR low/band-pass design and an IIR band-stop.
using System;
using System.Collections.Generic;
using MathNet.Filtering.FIR;
using MathNet.Filtering.IIR;

namespace MathNet.Filtering
{
    public enum ImpulseResponse
    {
        Finite,
        Infinite
    }

    public abstract class OnlineFilter
    {
        public abstract double ProcessSample(double sample);

        public abstract void Reset();

        /// <summary>Low-pass with cut-off in Hz; Finite gives a Hamming-windowed sinc of order+1 taps.</summary>
        public static OnlineFilter CreateLowpass(ImpulseResponse mode, double sampleRate, double cutoffRate, int order)
        {
            if (mode == ImpulseResponse.Infinite)
                return new OnlineIirFilter(OnlineIirFilter.LowpassBiquad(sampleRate, cutoffRate));
            return new OnlineFirFilter(FirDesign.Lowpass(sampleRate, cutoffRate, order));
        }

        public static OnlineFilter CreateBandpass(ImpulseResponse mode, double sampleRate, double cutoffLowRate, double cutoffHighRate, int order)
        {
            if (mode == ImpulseResponse.Infinite)
                return new OnlineIirFilter(OnlineIirFilter.BandpassBiquad(sampleRate, cutoffLowRate, cutoffHighRate));
            return new OnlineFirFilter(FirDesign.Bandpass(sampleRate, cutoffLowRate, cutoffHighRate, order));
        }

        public static OnlineFilter CreateBandstop(ImpulseResponse mode, double sampleRate, double cutoffLowRate, double cutoffHighRate, int order)
        {
            if (mode == ImpulseResponse.Infinite)
                return new OnlineIirFilter(OnlineIirFilter.BandstopBiquad(sampleRate, cutoffLowRate, cutoffHighRate));
            return new OnlineFirFilter(FirDesign.Bandstop(sampleRate, cutoffLowRate, cutoffHighRate, order));
        }
    }

    internal static class FirDesign
    {
        // Hamming-windowed ideal low-pass with normalised cut-off fc (cycles/sample), n = order + 1 taps.
        private static double[] Sinc(double fc, int order)
        {
            int n = Math.Max(order, 0) + 1;
            double[] h = new double[n];
            double mid = (n - 1) / 2.0;
            for (int i = 0; i < n; i++)
            {
                double x = i - mid;
                double ideal = x == 0 ? 2 * fc : Math.Sin(2 * Math.PI * fc * x) / (Math.PI * x);
                double w = n == 1 ? 1.0 : 0.54 - 0.46 * Math.Cos(2 * Math.PI * i / (n - 1));
                h[i] = ideal * w;
            }
            return h;
        }

        public static double[] Lowpass(double sampleRate, double cutoff, int order)
        {
            double[] h = Sinc(cutoff / sampleRate, order);
            double sum = 0;
            foreach (double v in h) sum += v;
            if (sum != 0)
                for (int i = 0; i < h.Length; i++) h[i] /= sum;
            return h;
        }

        public static double[] Bandpass(double sampleRate, double low, double high, int order)
        {
            double[] hh = Sinc(high / sampleRate, order);
            double[] hl = Sinc(low / sampleRate, order);
            for (int i = 0; i < hh.Length; i++) hh[i] -= hl[i];
            return hh;
        }

        public static double[] Bandstop(double sampleRate, double low, double high, int order)
        {
            if (order % 2 == 1) order++;
            double[] bp = Bandpass(sampleRate, low, high, order);
            for (int i = 0; i < bp.Length; i++) bp[i] = -bp[i];
            bp[bp.Length / 2] += 1.0;
            return bp;
        }
    }
}

namespace MathNet.Filtering.FIR
{
    /// <summary>Streaming FIR: y[n] = sum c[k] x[n-k].</summary>
    public class OnlineFirFilter : OnlineFilter
    {
        private readonly double[] coefficients;
        private readonly double[] buffer;
        private int offset;

        public OnlineFirFilter(IList<double> coefficients)
        {
            this.coefficients = new double[coefficients.Count];
            coefficients.CopyTo(this.coefficients, 0);
            buffer = new double[this.coefficients.Length];
        }

        public override double ProcessSample(double sample)
        {
            int n = coefficients.Length;
            if (n == 0) return 0;
            offset = (offset == 0 ? n : offset) - 1;
            buffer[offset] = sample;
            double acc = 0;
            for (int k = 0; k < n; k++)
                acc += coefficients[k] * buffer[(offset + k) % n];
            return acc;
        }

        public override void Reset()
        {
            Array.Clear(buffer, 0, buffer.Length);
            offset = 0;
        }
    }
}

namespace MathNet.Filtering.IIR
{
    /// <summary>Streaming biquad (direct form I) with RBJ cookbook designs.</summary>
    public class OnlineIirFilter : OnlineFilter
    {
        private readonly double b0, b1, b2, a1, a2;
        private double x1, x2, y1, y2;

        // coefficients: b0, b1, b2, a0, a1, a2
        public OnlineIirFilter(double[] coefficients)
        {
            double a0 = coefficients[3];
            b0 = coefficients[0] / a0; b1 = coefficients[1] / a0; b2 = coefficients[2] / a0;
            a1 = coefficients[4] / a0; a2 = coefficients[5] / a0;
        }

        public override double ProcessSample(double sample)
        {
            double y = b0 * sample + b1 * x1 + b2 * x2 - a1 * y1 - a2 * y2;
            x2 = x1; x1 = sample;
            y2 = y1; y1 = y;
            return y;
        }

        public override void Reset()
        {
            x1 = x2 = y1 = y2 = 0;
        }

        internal static double[] LowpassBiquad(double fs, double fc)
        {
            double w = 2 * Math.PI * fc / fs, cw = Math.Cos(w), alpha = Math.Sin(w) / Math.Sqrt(2);
            return new[] { (1 - cw) / 2, 1 - cw, (1 - cw) / 2, 1 + alpha, -2 * cw, 1 - alpha };
        }

        private static void Band(double fs, double low, double high, out double cw, out double alpha)
        {
            double f0 = Math.Sqrt(Math.Max(low, 1e-9) * high);
            double w = 2 * Math.PI * f0 / fs;
            double q = f0 / Math.Max(high - low, 1e-9);
            cw = Math.Cos(w);
            alpha = Math.Sin(w) / (2 * q);
        }

        internal static double[] BandpassBiquad(double fs, double low, double high)
        {
            Band(fs, low, high, out double cw, out double alpha);
            return new[] { alpha, 0, -alpha, 1 + alpha, -2 * cw, 1 - alpha };
        }

        internal static double[] BandstopBiquad(double fs, double low, double high)
        {
            Band(fs, low, high, out double cw, out double alpha);
            return new[] { 1, -2 * cw, 1, 1 + alpha, -2 * cw, 1 - alpha };
        }
    }
}
