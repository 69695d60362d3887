/*
 * Runs sample blocks through a 4th-order Butterworth band-pass filter applied forward and then
 * backward. It also runs an FFT whose magnitude spectrum is plotted, with its strongest bin above
 * 0.7 Hz labelled, and evaluates a chain of per-sample arithmetic on selectable data channels.
 * UpdateIIRCoeff turns NormFreq into numerator dv2, denominator dv3 and the 8-entry initial-state
 * vector b_a, and the filtfilt routines rebuild these only when NormFreq differs from
 * PrevNormFreq. The math chain works through shared fields: the source setters fill source0,
 * source1 and so on, then stages 0, 1 and 2 each read the previous stage's result.
 * SetGraphLineItem binds the LineItem fields to ZedGraph curves by their position in the curve
 * lists.
 */
#region

using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ZedGraph;
using MetroFramework.Controls;
using DotNETRoutines;
using Analog.DriverClasses;

#endregion

namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// calls fft with double input
        /// </summary>
        /// <param name="outdata"></param>
        /// <param name="pFFTList"></param>
        private void fftB_Sum(double[] outdata, ref IPointListEdit pFFTList)
        {
            // The complex input buffer is twice the sample count because the FFT takes interleaved
            // real and imaginary parts.
            int i = 0, j = 0;
            double[] pdoubleInputData = new double[outdata.Length * 2];
            double[] doubleInput_t_FFT_B = new double[outdata.Length];
            double[] pc = null;
            double peak = 0;

            // With the high-pass box checked, the filtered block is copied back over outdata, so
            // the caller's array changes too; if filtering throws before the copy, the unfiltered
            // samples go to the FFT.
            if (cb_HPF.Checked)
            {
                try
                {
                    filtfilt_B(outdata, doubleInput_t_FFT_B);
                    Array.Copy(doubleInput_t_FFT_B, 0, outdata, 0, doubleInput_t_FFT_B.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            } 

            // Each sample becomes a real part followed by a zero imaginary part; for example,
            // samples {3, 5} become {3, 0, 5, 0}.
            for (i = 0, j = 0; i < outdata.Length; i++, j += 2)
            {
                pdoubleInputData[j] = outdata[i];
                pdoubleInputData[j + 1] = 0;
            }

            try
            {
                if (pdoubleInputData != null)
                {
                    // The FFT runs under m_lock so it cannot overlap other code holding the same
                    // lock.
                    lock (m_lock)
                    {
                        pc = Signal.FFT(pdoubleInputData);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(GetType().Name, MethodInfo.GetCurrentMethod().Name, ex.Message);
                // On an FFT failure the method returns before pFFTList is cleared, so the previous
                // spectrum stays plotted.
                return;
            }

            pFFTList.Clear();
            Effective_SF = SAMP_FREQUENCY * 2;
            // nyquist is the width of one bin: the effective rate divided by the number of complex
            // bins, pc.Length / 2. If pc holds 512 values (256 bins) and Effective_SF is 100, each
            // bin is 100 / 256 ≈ 0.39 Hz.
            double nyquist = (double)Effective_SF / (pc.Length / 2);

            // positiveFreq is reused between calls, so it is cleared before refilling; it must
            // hold at least pc.Length / 4 entries.
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double peakF = 0;
                // cnt steps over real-part indices 0, 2, 4 … below pc.Length / 2, so bin cnt / 2
                // covers only the first half of the spectrum, the positive frequencies.
                for (int cnt = 0; cnt < (pc.Length / 2); cnt = cnt + 2)
                {
                    positiveFreq[cnt / 2] = DotNETRoutines.Math.Mag(pc[cnt], pc[cnt + 1]);
                    // Bin 0 is the DC term; its magnitude is stored but it is left off the plot.
                    if (cnt > 0)
                    {
                        pFFTList.Add((cnt / 2) * nyquist, positiveFreq[cnt / 2]);
                    }
                    //Find the peak frequency response above 0.7 Hz
                    if (((cnt / 2) * nyquist) > 0.7)
                    {
                        // The strict greater-than keeps the lowest-frequency bin when two bins
                        // share the peak magnitude. With 0.39 Hz bins the search starts at bin 2,
                        // 0.78 Hz. peakF is rounded to two decimals.
                        if (positiveFreq[cnt / 2] > peak)
                        {
                            peak = positiveFreq[cnt / 2];
                            peakF = System.Math.Round(((cnt / 2) * nyquist), 2);

                        }
                    }
                }

                // The label sits at the peak's own frequency and magnitude in axis coordinates. If
                // no bin above 0.7 Hz is above zero, it reads "0 Hz" at the origin.
                textB_Sum = new TextObj(peakF + " Hz", peakF, peak, CoordType.AxisXYScale, AlignH.Left, AlignV.Center);
                textB_Sum.ZOrder = ZOrder.A_InFront;
                textB_Sum.FontSpec.Border.IsVisible = false;
                textB_Sum.FontSpec.Size = 14;
                textB_Sum.FontSpec.IsBold = true;
                textB_Sum.FontSpec.FontColor = Color.White;
                textB_Sum.FontSpec.Fill.IsVisible = false;
                textB_Sum.FontSpec.Fill = new Fill(Color.Brown, true);
                FFT_Pane_B.GraphObjList.Add(textB_Sum);
                Console.WriteLine("B: " + (peakF).ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }
        }
        /// <summary>
        /// Builds the 4th-order band-pass. Numerator dv2 is the integer pattern {1, 0, -4, 0, 6, 0,
        /// -4, 0, 1} from ccof_bwbp times the scale factor. Denominator dv3 comes from dcof_bwbp.
        /// b_a then gets the initial-state vector. The bound 9 is 2·4 + 1 coefficients, and dv2 and
        /// dv3 must be filled before b_a_coeffgen reads them.
        /// </summary>
        public void UpdateIIRCoeff()
        {
            Scalfac = sf_bwbp(4, NormFreq[0], NormFreq[1]);
            int[] ccof = ccof_bwbp(4);
            dv3 = dcof_bwbp(4, NormFreq[0], NormFreq[1]);
            for (int j = 0; j < 9; j++)
            {
                dv2[j] = ccof[j] * Scalfac;
            }
            b_a_coeffgen(4, dv2, dv3, ref b_a);
        }

        /// <summary>
        /// Builds the order-n band-pass denominator. Each loop step forms one quadratic factor from
        /// the edges f1f and f2f (normalised so 1.0 maps to π radians per sample), stored as real,
        /// imaginary pairs in tcof and rcof. trinomial_mult then multiplies the n factors.
        /// </summary>
        private double[] dcof_bwbp(int n, double f1f, double f2f)
        {
            int k;
            double theta;
            double cp;
            double st;
            double ct;
            double s2t;
            double c2t;
            double parg;
            double sparg;
            double cparg;
            double a;
            double[] rcof = new double[2 * n];
            double[] tcof = new double[2 * n];
            double[] dcof = null;
            
            // cp depends on the band centre and theta on half the bandwidth, both in radians.
            cp = System.Math.Cos(System.Math.PI * (f2f + f1f) / 2.0);
            theta = System.Math.PI * (f2f - f1f) / 2.0;
            st = System.Math.Sin(theta);
            ct = System.Math.Cos(theta);
            s2t = 2.0 * st * ct;
            c2t = 2.0 * ct * ct - 1.0;

            for (k = 0; k < n; k++)
            {
                // parg is the angle of Butterworth pole k, (2k + 1)π / 2n; for n = 4 that is π/8,
                // 3π/8, 5π/8 and 7π/8.
                parg = System.Math.PI * (double)(2 * k + 1) / (double)(2 * n);
                sparg = System.Math.Sin(parg);
                cparg = System.Math.Cos(parg);
                a = 1.0 + s2t * sparg;
                rcof[2 * k] = c2t / a;
                rcof[2 * k + 1] = s2t * cparg / a;
                tcof[2 * k] = -2.0 * cp * (ct + st * sparg) / a;
                tcof[2 * k + 1] = -2.0 * cp * st * cparg / a;
            }

            dcof = trinomial_mult(n, tcof, rcof);

            // trinomial_mult leaves the leading 1 implied and stores coefficients as real,
            // imaginary pairs. These two lines move the first real part to index 1 and put the
            // implied 1 at index 0.
            dcof[1] = dcof[0];
            dcof[0] = 1.0;

            // Copies the real part of each later coefficient down from index 2k - 2 to k, so
            // dcof[0..2n] end up as the 2n + 1 real denominator coefficients. For n = 4 that is
            // entries 0 to 8 of a 16-entry array; entries after 2n are not compacted.
            for (k = 3; k <= 2 * n; k++)
            {
                dcof[k] = dcof[2 * k - 2];
            }
            return dcof;
        }
        /// <summary>
        /// Expands the product of n monic quadratics x² + b_i x + c_i with complex coefficients,
        /// each stored as a real, imaginary pair in b and c. pout receives the 2n coefficients that
        /// follow the leading 1, highest power first, also as pairs. The first factor seeds pout,
        /// and each later factor updates it in place.
        /// </summary>
        private double[] trinomial_mult(int n, double[] b, double[] c)
        {
            int i, j;
            double[] pout = new double[4 * n];
            pout[2] = c[0];
            pout[3] = c[1];
            pout[0] = b[0];
            pout[1] = b[1];

            for (i = 1; i < n; i++)
            {
                pout[2 * (2 * i + 1)] = pout[2 * (2 * i + 1)] +
                    c[2 * i] * pout[2 * (2 * i - 1)] - c[2 * i + 1] * pout[2 * (2 * i - 1) + 1];
                pout[2 * (2 * i + 1) + 1] = pout[2 * (2 * i + 1) + 1] +
                    c[2 * i] * pout[2 * (2 * i - 1) + 1] + c[2 * i + 1] * pout[2 * (2 * i - 1)];
                // Working from j = 2i down to 2 lets each update read pout[j-1] and pout[j-2]
                // before they are overwritten for this factor; ascending order would mix old and
                // new values.
                for (j = 2 * i; j > 1; j--)
                {
                    pout[2 * j] = pout[2 * j] +
                        b[2 * i] * pout[2 * (j - 1)] - b[2 * i + 1] * pout[2 * (j - 1) + 1] +
                        c[2 * i] * pout[2 * (j - 2)] - c[2 * i + 1] * pout[2 * (j - 2) + 1];
                    pout[2 * j + 1] = pout[2 * j + 1] +
                        b[2 * i] * pout[2 * (j - 1) + 1] + b[2 * i + 1] * pout[2 * (j - 1)] +
                        c[2 * i] * pout[2 * (j - 2) + 1] + c[2 * i + 1] * pout[2 * (j - 2)];
                }
                // The two lowest-order terms come last because they read pout[0] and pout[1],
                // which change only on the final two lines.
                pout[2] = pout[2] + b[2 * i] * pout[0] - b[2 * i + 1] * pout[1] + c[2 * i];
                pout[3] = pout[3] + b[2 * i] * pout[1] + b[2 * i + 1] * pout[0] + c[2 * i + 1];
                pout[0] = pout[0] + b[2 * i];
                pout[1] = pout[1] + b[2 * i + 1];
            }
            return pout;
        }
        /// <summary>
        /// Builds the band-pass numerator by spreading the high-pass coefficients to every second
        /// slot with zeros between, giving 2n + 1 entries; for n = 4 the result is {1, 0, -4, 0, 6,
        /// 0, -4, 0, 1}.
        /// </summary>
        private int[] ccof_bwbp(int n)
        {
            int m;
            int[] pcof = new int[2 * n + 1];
            int[] tcof = ccof_bwhp(n);
            
            for (m = 0; m < n; m++)
            {
                pcof[2 * m] = tcof[m];
                pcof[2 * m + 1] = 0;
            }
            pcof[2 * n] = tcof[n];
            return pcof;
        }
        /// <summary>
        /// Negates the odd-index coefficients of the array returned by ccof_bwlp, in place; for n =
        /// 4, {1, 4, 6, 4, 1} becomes {1, -4, 6, -4, 1}.
        /// </summary>
        private int[] ccof_bwhp(int n)
        {
            int i;
            int[] ccof = ccof_bwlp(n);
            for (i = 0; i <= n; i++)
            {
                if (i % 2 != 0)
                    ccof[i] = -ccof[i];
            }
            return ccof;
        }
        /// <summary>
        /// Builds binomial coefficients with C(n, i) = C(n, i-1)·(n - i + 1) / i up to n / 2, then
        /// mirrors them. For n = 4, i = 2 gives 3·4 / 2 = 6, so the result is {1, 4, 6, 4, 1}. The
        /// integer division is exact at each step. n must be at least 1 because ccof[1] is always
        /// written.
        /// </summary>
        private int[] ccof_bwlp(int n)
        {
            int m, i;
            int[] ccof = new int[n + 1];
            ccof[0] = 1;
            ccof[1] = n;
            m = n / 2;

            for (i = 2; i <= m; i++)
            {
                ccof[i] = (n - i + 1) * ccof[i - 1] / i;
                ccof[n - i] = ccof[i];
            }
            ccof[n - 1] = n;
            ccof[n] = 1;
            return ccof;
        }
        /// <summary>
        /// Computes the numerator scale factor. wp is the cotangent of half the bandwidth in
        /// radians. Each of the n steps multiplies the running complex value (a + j·a1) by a pole
        /// term built from wp + sin(parg) and cos(parg), using three real products. The method
        /// returns one over the final real part.
        /// </summary>
        private double sf_bwbp(int n, double f1f, double f2f)
        {
            int i;
            double wp;
            double a = 1.0;
            double a1 = 0.0;

            wp = 1.0 / System.Math.Tan(System.Math.PI * (f2f - f1f) / 2.0);
            for (i = 0; i < n; i++)
            {

                double parg;
                double sparg;
                double cparg;
                double r;
                double r1;
                double u;
                double v;

                parg = System.Math.PI * (double)(2 * i + 1) / (double)(2 * n);
                sparg = wp + System.Math.Sin(parg);
                cparg = System.Math.Cos(parg);
                r = (a + a1) * (sparg - cparg);
                r1 = a * sparg;
                u = -a1 * cparg;
                a = r1 - u;
                a1 = r - r1 - u;
            }
            return 1.0 / a;
        }
        /// <summary>
        /// Finds the state a constant input of 1 settles into by solving M·zi = b[k] - a[k]·b[0]
        /// for k = 1..8. M has 1 + a[1], a[2] … a[8] down its first column, 1 on the rest of the
        /// diagonal and -1 just above it. The index tables and array sizes are laid out for n = 4
        /// only. If inversion throws, the error is logged and zi_data keeps its old values.
        /// </summary>
        private void b_a_coeffgen(int n, double[] b, double[] a, ref double[] zi_data)
        {
            int cnt = 0;
            int i, j;
            int max_range = ((n << 1) + 1);//9
            // index_order gives the row and index_order_1 the column for each A_data entry. The
            // first 8 entries fill column 0, the next 7 fill the diagonal from (1,1) to (7,7), and
            // the last 7 fill (0,1) to (6,7).
            int[] index_order = new int[]{ 0,1,2,3,4,5,6,7,   1,2,3,4,5,6,7,0,    1,2,3,4,5,6 };
            int[] index_order_1 = new int[]{  0, 0, 0, 0, 0, 0, 0,  0,  1,2,3,4,5,6,7,  1,2,3,4,5,6,7};

            double[] A_data = new double[2 * n + 1 + 13];//22
            A_data[0] = 1 + a[1];
            for (i = 2; i <= max_range; i++)
                A_data[i - 1] = a[i];
            // This loop overwrites A_data[8], which the loop above filled with a[9], so entries 8
            // to 14 become the ones and 15 to 21 the minus ones.
            for (i = max_range - 1; i < 15; i++)
            {
                A_data[i] = 1;
                A_data[i + 1 + 6] = -1;
            }
            double[,] A_matrix = new double[n << 1, n << 1];//8*8
            for (cnt = 0; cnt < index_order.Length; cnt++)
                A_matrix[index_order[cnt], index_order_1[cnt]] = A_data[cnt];
            double[,] B_matrix = new double[n << 1, 1];
            for (cnt = 1; cnt < 2 * n + 1; cnt++)
                B_matrix[cnt - 1, 0] = b[cnt] - a[cnt] * b[0];
            try
            {
                // Inverting the 8 × 8 matrix and multiplying it by the right-hand side gives zi.
                double[,] inv_A_matrix = Accord.Math.Matrix.Inverse(A_matrix);
                double[,] Out_Matrix = MatrixProduct(inv_A_matrix, B_matrix);
                for (j = 0; j < n << 1; j++)
                    zi_data[j] = Out_Matrix[j, 0];

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Multiplies an 8 × 8 matrix by an 8 × 1 column. The sizes are fixed constants, not read
        /// from the arguments, so other shapes would be misread or index out of range.
        /// </summary>
        private double[,] MatrixProduct(double[,] matrixA, double[,] matrixB)
        {
            int rowA = 8, colA = 8, rowB = 8, colB = 1;
            if (colA != rowB)
                Console.WriteLine("Matrix dimension error");
            double[,] result = new double[rowA, colB];
            for (int rA = 0; rA < rowA; ++rA)
            {
                for (int cB = 0; cB < colB; ++cB)
                {
                    for (int row = 0; row < rowB; ++row)
                    {
                        result[rA, cB] += matrixA[rA, row] * matrixB[row, cB];
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Zero-phase band-pass filtering. It pads 24 mirrored samples at each end, runs filter
        /// forward, reverses, runs filter again, reverses back and copies the unpadded middle to
        /// y_out, which must hold x_in.Length entries. x_in needs at least 25 samples because the
        /// padding reads x_in[24] and x_in[x_in.Length - 25].
        /// </summary>
        private void filtfilt(double[] x_in, double[] y_out)
        {
            double firstValue;
            double lastValue;
            int j;
            double[] longInput = new double[x_in.Length + 48];
            double[] a_data = new double[9];
            double[] b_data = new double[9];
            double[] si = new double[8];
            // Coefficients are rebuilt only when either band edge differs from the pair last used,
            // and that pair is then remembered.
            if ((PrevNormFreq[0] != NormFreq[0]) || (PrevNormFreq[1] != NormFreq[1]))
            {
                UpdateIIRCoeff();
                PrevNormFreq[0] = NormFreq[0];
                PrevNormFreq[1] = NormFreq[1];
            }
            double[] y_long = new double[x_in.Length + 48];
            double[] y1_long = new double[x_in.Length + 48];

            firstValue = 2 * x_in[0];
            lastValue = 2 * x_in[x_in.Length - 1];

            // Reflects the start about the first sample: pad j holds 2·x[0] - x[24 - j]. For x =
            // {10, 12, …} the pad next to x[0] is 2·10 - 12 = 8, continuing the slope outward.
            for (j = 0; j < 24; j++)
            {
                longInput[j] = firstValue - x_in[24 - j];
            }
            Array.Copy(x_in, 0, longInput, 24, x_in.Length);
            // Applies the same reflection about the last sample, mirrored outward from
            // x[x_in.Length - 2].
            for (j = 0; j < 24; j++)
            {
                longInput[j + 24 + x_in.Length] = lastValue - x_in[x_in.Length - 2 - j];
            }
            // a_data takes numerator dv2 and b_data denominator dv3; filter receives them in that
            // order as its b and a.
            for (j = 0; j < 9; j++)
            {
                a_data[j] = dv2[j];
                b_data[j] = dv3[j];
            }
            // The initial state is b_a scaled by the first padded value, so the filter starts as
            // if that value had always been present.
            for (j = 0; j < 8; j++)
            {
                si[j] = b_a[j] * longInput[0];
            }
            // filter writes its output into longInput, so the input is copied to y_long first;
            // afterwards longInput holds the forward-filtered signal.
            Array.Copy(longInput, 0, y_long, 0, x_in.Length + 48);
            filter(a_data, b_data, y_long, si, longInput);
            flipud(longInput);
            for (j = 0; j < 9; j++)
            {
                a_data[j] = dv2[j];
                b_data[j] = dv3[j];
            }
            for (j = 0; j < 8; j++)
            {
                // After the reversal, longInput[0] is the last forward output, so the backward
                // pass starts from that value.
                si[j] = b_a[j] * longInput[0];
            }
            Array.Copy(longInput, 0, y1_long, 0, x_in.Length + 48);
            filter(a_data, b_data, y1_long, si, longInput);
            flipud(longInput);
            // Skipping the 24 leading pads returns exactly the span that matches x_in.
            Array.Copy(longInput, 24, y_out, 0, x_in.Length);
        }

        /// <summary>
        /// Same steps as filtfilt, sharing the same coefficient fields and cache; fftB_Sum uses
        /// this copy.
        /// </summary>
        private void filtfilt_B(double[] x_in, double[] y_out)
        {
            double firstValue;
            double lastValue;
            int j;
            double[] longInput = new double[x_in.Length + 48];
            double[] a_data = new double[9];
            double[] b_data = new double[9];
            double[] si = new double[8];
            if ((PrevNormFreq[0] != NormFreq[0]) || (PrevNormFreq[1] != NormFreq[1]))
            {
                UpdateIIRCoeff();
                PrevNormFreq[0] = NormFreq[0];
                PrevNormFreq[1] = NormFreq[1];
            }
            double[] y_long = new double[x_in.Length + 48];
            double[] y1_long = new double[x_in.Length + 48];

            firstValue = 2 * x_in[0];
            lastValue = 2 * x_in[x_in.Length - 1];

            for (j = 0; j < 24; j++)
            {
                longInput[j] = firstValue - x_in[24 - j];
            }
            Array.Copy(x_in, 0, longInput, 24, x_in.Length);
            for (j = 0; j < 24; j++)
            {
                longInput[j + 24 + x_in.Length] = lastValue - x_in[x_in.Length - 2 - j];
            }
            for (j = 0; j < 9; j++)
            {
                a_data[j] = dv2[j];
                b_data[j] = dv3[j];
            }
            for (j = 0; j < 8; j++)
            {
                si[j] = b_a[j] * longInput[0];
            }
            Array.Copy(longInput, 0, y_long, 0, x_in.Length + 48);
            filter(a_data, b_data, y_long, si, longInput);
            flipud(longInput);
            for (j = 0; j < 9; j++)
            {
                a_data[j] = dv2[j];
                b_data[j] = dv3[j];
            }
            for (j = 0; j < 8; j++)
            {
                si[j] = b_a[j] * longInput[0];
            }
            Array.Copy(longInput, 0, y1_long, 0, x_in.Length + 48);
            filter(a_data, b_data, y1_long, si, longInput);
            flipud(longInput);
            Array.Copy(longInput, 24, y_out, 0, x_in.Length);
        }
        /// <summary>
        /// Order-8 IIR filter in transposed direct form II. For each sample, Z shifts down one
        /// place, input times b is added to all nine slots, Z[0] becomes the output, and slots 1 to
        /// 8 subtract that output times a[1..8]; a[0] is never read and is taken as 1. It runs
        /// y.Length samples, so x needs at least that many, and zi supplies the 8 starting states.
        /// </summary>
        private void filter(double[] b, double[] a, double[] x, double[] zi, double[] y)
        {
            double[] Z = new double[9];
            Array.Copy(zi, 0, Z, 1, 8);
            for (int i = 0; i < y.Length; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    Z[j] = Z[j + 1];
                }
                Z[8] = 0;
                for (int j = 0; j < 9; j++)
                {
                    Z[j] += x[i] * b[j];
                }
                for (int j = 0; j < 8; j++)
                {
                    Z[j + 1] -= Z[0] * a[j + 1];
                }
                y[i] = Z[0];

            }
        }
        /// <summary>
        /// Reverses x in place; the middle item of an odd-length array stays where it is.
        /// </summary>
        private void flipud(double[] x)
        {
            double pom;
            for (int i = 0; i < x.Length / 2; i++)
            {
                pom = x[i];
                x[i] = x[x.Length - 1 - i];
                x[x.Length - 1 - i] = pom;
            }
        }
        #region set graph item
        /// <summary>
        /// Binds the twelve LineItem fields to curves by list position: dark, signal and lit for
        /// channel 1, then channel 2, stream 1 before stream 2. This order must match the order the
        /// curves were added. Any other mode string leaves the fields unchanged. A curve list that
        /// is too short throws and is logged, and fields bound before that point keep their new
        /// curves.
        /// </summary>
        private void SetGraphLineItem(string OverlapMode)
        {
            try
            {
                int cnt = 0;
                if (OverlapMode == overLap)
                {

                    // In overlap mode all twelve curves come from zedGraph_ADPD, and stream 2 is
                    // moved to the secondary X axis.
                    Dark1_stream1_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Signal1_stream1_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Lit1_stream1_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Dark2_stream1_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Signal2_stream1_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Lit2_stream1_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;

                    Dark1_stream2_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Signal1_stream2_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Lit1_stream2_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Dark2_stream2_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Signal2_stream2_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Lit2_stream2_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;




                    Dark1_stream2_ch1.IsX2Axis = true;
                    Signal1_stream2_ch1.IsX2Axis = true;
                    Lit1_stream2_ch1.IsX2Axis = true;
                    Dark2_stream2_ch2.IsX2Axis = true;
                    Signal2_stream2_ch2.IsX2Axis = true;
                    Lit2_stream2_ch2.IsX2Axis = true;
                }
                else if (OverlapMode == noOverLap)
                {
                    // Without overlap, stream 2 comes from zedGraph_double_slot, counted from its
                    // own first curve. It is not bound at all while slot B is set to PLOT_OFF.
                    Dark1_stream1_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Signal1_stream1_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Lit1_stream1_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Dark2_stream1_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Signal2_stream1_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Lit2_stream1_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;

                    if (cmb_getSlot_B.Text != "PLOT_OFF")
                    {
                        cnt = 0;
                        Dark1_stream2_ch1 = this.zedGraph_double_slot.GraphPane.CurveList[cnt++] as LineItem;
                        Signal1_stream2_ch1 = this.zedGraph_double_slot.GraphPane.CurveList[cnt++] as LineItem;
                        Lit1_stream2_ch1 = this.zedGraph_double_slot.GraphPane.CurveList[cnt++] as LineItem;
                        Dark2_stream2_ch2 = this.zedGraph_double_slot.GraphPane.CurveList[cnt++] as LineItem;
                        Signal2_stream2_ch2 = this.zedGraph_double_slot.GraphPane.CurveList[cnt++] as LineItem;
                        Lit2_stream2_ch2 = this.zedGraph_double_slot.GraphPane.CurveList[cnt++] as LineItem;
                    }
                }
                else if (OverlapMode == operation)
                {
                    // Operation mode binds the curves as overlap mode does and also takes the
                    // first curve of zedGraph_double_slot as the math result line.
                    Dark1_stream1_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Signal1_stream1_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Lit1_stream1_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Dark2_stream1_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Signal2_stream1_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Lit2_stream1_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;

                    Dark1_stream2_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Signal1_stream2_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Lit1_stream2_ch1 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Dark2_stream2_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Signal2_stream2_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;
                    Lit2_stream2_ch2 = this.zedGraph_ADPD.GraphPane.CurveList[cnt++] as LineItem;


                    Dark1_stream2_ch1.IsX2Axis = true;
                    Signal1_stream2_ch1.IsX2Axis = true;
                    Lit1_stream2_ch1.IsX2Axis = true;
                    Dark2_stream2_ch2.IsX2Axis = true;
                    Signal2_stream2_ch2.IsX2Axis = true;
                    Lit2_stream2_ch2.IsX2Axis = true;

                    OprLine = this.zedGraph_double_slot.GraphPane.CurveList[0] as LineItem;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetGraphLineItem API = " + ex.ToString());
            }
        }

        #endregion

        #region set Operation
        /// <summary>
        /// Runs one stage of the three-stage chain. Stage 0 combines source0 and source1, stage 1
        /// combines stage 0's result with source2, and stage 2 combines stage 1's result with
        /// source3. Each stage reads the earlier result through the ref parameters, so callers must
        /// set the sources first and run the stages in order.
        /// </summary>
        private void SetMathOperationType(MathOperation.MathOperationType OperationType, ref double operation0, ref double operation1, ref double operation2)
        {
            try
            {
                switch (OperationType)
                {
                    case MathOperation.MathOperationType.Operation0:
                        SetOperationType_0(m_Operation.Operation0, ref operation0);
                        break;
                    case MathOperation.MathOperationType.Operation1:
                        SetOperationType_1(m_Operation.Operation1, ref operation0, ref operation1);
                        break;
                    case MathOperation.MathOperationType.Operation2:
                        SetOperationType_2(m_Operation.Operation2, ref operation1, ref operation2);
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetMathOperationType API = " + ex.ToString());
            }
        }
        /// <summary>
        /// Computes (constant0·source0) op (constant1·source1) for +, -, *, / or ^. For example,
        /// "+" with constants 2 and 1 and sources 3 and 4 gives 2·3 + 1·4 = 10. Any other string
        /// leaves Operation_0 unchanged. Division by zero yields infinity or NaN rather than an
        /// exception; only the power case maps infinity to 1.
        /// </summary>
        private void SetOperationType_0(string Op0Type, ref double Operation_0)
        {
            try
            {
                switch (Op0Type)
                {
                    case "+":
                        Operation_0 = (m_Operation.constant0 * source0) + (m_Operation.constant1 * source1);
                        break;
                    case "-":
                        Operation_0 = (m_Operation.constant0 * source0) - (m_Operation.constant1 * source1);
                        break;
                    case "*":
                        Operation_0 = (m_Operation.constant0 * source0) * (m_Operation.constant1 * source1);
                        break;
                    case "/":
                        Operation_0 = (m_Operation.constant0 * source0) / (m_Operation.constant1 * source1);
                        break;
                    case "^":
                        Operation_0 = System.Math.Pow(m_Operation.constant0 * source0, m_Operation.constant1 * source1);
                        if (Double.IsInfinity(Operation_0))
                        {
                            Operation_0 = 1;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetSourceType_0 API = " + ex.ToString());
            }
        }
        /// <summary>
        /// Applies the chosen operator to the previous result and constant2·source2, with the same
        /// operators and edge cases as stage 0; "*" with a previous 10, constant 0.5 and source 6
        /// gives 30.
        /// </summary>
        private void SetOperationType_1(string Op1Type, ref double Operation_0, ref double Operation_1)
        {
            try
            {
                switch (Op1Type)
                {
                    case "+":
                        Operation_1 = Operation_0 + (m_Operation.constant2 * source2);
                        break;
                    case "-":
                        Operation_1 = Operation_0 - (m_Operation.constant2 * source2);
                        break;
                    case "*":
                        Operation_1 = Operation_0 * (m_Operation.constant2 * source2);
                        break;
                    case "/":
                        Operation_1 = Operation_0 / (m_Operation.constant2 * source2);
                        break;
                    case "^":
                        Operation_1 = System.Math.Pow(Operation_0, m_Operation.constant2 * source2);
                        if (Double.IsInfinity(Operation_1))
                        {
                            Operation_1 = 1;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetOperationType_1 API = " + ex.ToString());
            }
        }
        /// <summary>
        /// Third stage, same pattern with constant3·source3; for "^", a previous result of 2 with
        /// constant 1 and source 3 gives 8, and an infinite power becomes 1.
        /// </summary>
        private void SetOperationType_2(string Op2Type, ref double Operation1, ref double Operation2)
        {
            try
            {
                switch (Op2Type)
                {
                    case "+":
                        Operation2 = Operation1 + (m_Operation.constant3 * source3);
                        break;
                    case "-":
                        Operation2 = Operation1 - (m_Operation.constant3 * source3);
                        break;
                    case "*":
                        Operation2 = Operation1 * (m_Operation.constant3 * source3);
                        break;
                    case "/":
                        Operation2 = Operation1 / (m_Operation.constant3 * source3);
                        break;
                    case "^":
                        Operation2 = System.Math.Pow(Operation1, m_Operation.constant3 * source3);
                        if (Double.IsInfinity(Operation2))
                        {
                            Operation2 = 1;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetOperationType_1 API = " + ex.ToString());
            }
        }

        #endregion Set Operation

        #region set Source
        /// <summary>
        /// Passes the selection string that m_Operation holds for the chosen slot, with the current
        /// sample data, to that slot's setter.
        /// </summary>
        private void SetMathSourceType(MathOperation.MathSourceType SourceType, UpdateGraphData CoolidgeData)
        {
            try
            {
                switch (SourceType)
                {
                    case MathOperation.MathSourceType.Source0:
                        SetSourceType_0(m_Operation.Source0, CoolidgeData);
                        break;
                    case MathOperation.MathSourceType.Source1:
                        SetSourceType_1(m_Operation.Source1, CoolidgeData);
                        break;
                    case MathOperation.MathSourceType.Source2:
                        SetSourceType_2(m_Operation.Source2, CoolidgeData);
                        break;
                    case MathOperation.MathSourceType.Source3:
                        SetSourceType_3(m_Operation.Source3, CoolidgeData);
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetMathOperationSource API = " + ex.ToString());
            }
        }
        /// <summary>
        /// Maps a selection string to one CoolidgeData field: P1 names read the first set of dark,
        /// signal and lit values, and P2 names read the data2 set. "No source" gives 1, so the
        /// stage uses its constant alone. An unmatched string keeps the previous source0.
        /// </summary>
        private void SetSourceType_0(string s0Type, UpdateGraphData CoolidgeData)
        {
            try
            {
                switch (s0Type)
                {
                    case "No source":
                        source0 = 1;
                        break;
                    case "P1_D1":
                        source0 = CoolidgeData.dataDark1;
                        break;
                    case "P1_S1":
                        source0 = CoolidgeData.dataSignal1;
                        break;
                    case "P1_L1":
                        source0 = CoolidgeData.dataLit1;
                        break;
                    case "P1_D2":
                        source0 = CoolidgeData.dataDark2;
                        break;
                    case "P1_S2":
                        source0 = CoolidgeData.dataSignal2;
                        break;
                    case "P1_L2":
                        source0 = CoolidgeData.dataLit2;
                        break;
                    case "P2_D1":
                        source0 = CoolidgeData.data2Dark1;
                        break;
                    case "P2_S1":
                        source0 = CoolidgeData.data2Signal1;
                        break;
                    case "P2_L1":
                        source0 = CoolidgeData.data2Lit1;
                        break;
                    case "P2_D2":
                        source0 = CoolidgeData.data2Dark2;
                        break;
                    case "P2_S2":
                        source0 = CoolidgeData.data2Signal2;
                        break;
                    case "P2_L2":
                        source0 = CoolidgeData.data2Lit2;
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetSourceType_0 API = " + ex.ToString());
            }
        }
        /// <summary>
        /// Same mapping as SetSourceType_0, written to source1.
        /// </summary>
        private void SetSourceType_1(string s1Type, UpdateGraphData CoolidgeData)
        {
            try
            {
                switch (s1Type)
                {
                    case "No source":
                        source1 = 1;
                        break;
                    case "P1_D1":
                        source1 = CoolidgeData.dataDark1;
                        break;
                    case "P1_S1":
                        source1 = CoolidgeData.dataSignal1;
                        break;
                    case "P1_L1":
                        source1 = CoolidgeData.dataLit1;
                        break;
                    case "P1_D2":
                        source1 = CoolidgeData.dataDark2;
                        break;
                    case "P1_S2":
                        source1 = CoolidgeData.dataSignal2;
                        break;
                    case "P1_L2":
                        source1 = CoolidgeData.dataLit2;
                        break;
                    case "P2_D1":
                        source1 = CoolidgeData.data2Dark1;
                        break;
                    case "P2_S1":
                        source1 = CoolidgeData.data2Signal1;
                        break;
                    case "P2_L1":
                        source1 = CoolidgeData.data2Lit1;
                        break;
                    case "P2_D2":
                        source1 = CoolidgeData.data2Dark2;
                        break;
                    case "P2_S2":
                        source1 = CoolidgeData.data2Signal2;
                        break;
                    case "P2_L2":
                        source1 = CoolidgeData.data2Lit2;
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SetSourceType_1 API = " + ex.ToString());
            }
        }

        #endregion Set Source
    }
}
