/*
 * Computes the magnitude of a complex number and the discrete Fourier transform of interleaved
 * complex samples. FFT copies the buffer into separate real and imaginary arrays and transforms
 * them, either in place with Radix2 or by direct summation into new arrays. It then repacks them
 * into a fresh array and leaves the input untouched.
 */
using System;

namespace DotNETRoutines
{
    /// <summary>
    /// Magnitude of a complex value given as real and imaginary parts.
    /// </summary>
    public static class Math
    {
        public static double Mag(double re, double im)
        {
            return System.Math.Sqrt(re * re + im * im);
        }
    }

    /// <summary>
    /// Discrete Fourier transform of an interleaved real/imaginary buffer (2N doubles for N points); the
    /// result has the same interleaved layout and length. Power-of-two N uses a radix-2 FFT, other N a plain DFT.
    /// </summary>
    public static class Signal
    {
        public static double[] FFT(double[] data)
        {
            // n rounds down, so an odd trailing double is ignored, and a buffer shorter than two
            // gives an empty result.
            int n = data.Length / 2;
            double[] re = new double[n];
            double[] im = new double[n];
            for (int i = 0; i < n; i++)
            {
                re[i] = data[2 * i];
                im[i] = data[2 * i + 1];
            }
            // n & (n − 1) is zero only for powers of two: n=8 gives 8&7=0 and uses Radix2, while
            // n=6 gives 6&5=4 and uses the direct sum.
            if (n > 0 && (n & (n - 1)) == 0)
            {
                Radix2(re, im);
            }
            else
            {
                double[] r = new double[n];
                double[] m = new double[n];
                for (int k = 0; k < n; k++)
                {
                    for (int t = 0; t < n; t++)
                    {
                        double a = -2 * System.Math.PI * k * t / n;
                        r[k] += re[t] * System.Math.Cos(a) - im[t] * System.Math.Sin(a);
                        m[k] += re[t] * System.Math.Sin(a) + im[t] * System.Math.Cos(a);
                    }
                }
                re = r;
                im = m;
            }
            double[] result = new double[n * 2];
            for (int i = 0; i < n; i++)
            {
                result[2 * i] = re[i];
                result[2 * i + 1] = im[i];
            }
            return result;
        }

        private static void Radix2(double[] re, double[] im)
        {
            int n = re.Length;
            // This is the bit-reversal reorder: j is i with its bits reversed, incremented from
            // the top bit down. For n=8, i=1 gives j=4 and i=3 gives j=6, and swapping only when
            // i<j exchanges each pair once.
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1)
                    j ^= bit;
                j ^= bit;
                if (i < j)
                {
                    double t = re[i]; re[i] = re[j]; re[j] = t;
                    t = im[i]; im[i] = im[j]; im[j] = t;
                }
            }
            for (int len = 2; len <= n; len <<= 1)
            {
                double ang = -2 * System.Math.PI / len;
                double wr = System.Math.Cos(ang), wi = System.Math.Sin(ang);
                for (int i = 0; i < n; i += len)
                {
                    double cr = 1, ci = 0;
                    for (int k = 0; k < len / 2; k++)
                    {
                        int a = i + k, b = i + k + len / 2;
                        // b is written before a because re[b] and im[b] still need the old a
                        // values.
                        double xr = re[b] * cr - im[b] * ci;
                        double xi = re[b] * ci + im[b] * cr;
                        re[b] = re[a] - xr; im[b] = im[a] - xi;
                        re[a] += xr; im[a] += xi;
                        double nr = cr * wr - ci * wi;
                        ci = cr * wi + ci * wr;
                        cr = nr;
                    }
                }
            }
        }
    }
}
