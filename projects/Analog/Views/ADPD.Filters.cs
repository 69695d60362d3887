/*
 * Computes and plots the magnitude spectrum of a section-B signal, builds and applies an order-4
 * band-pass IIR filter, and repaints the graphs of the visible tab. fftB_Sum can first run the
 * samples forward and backward through the filter with zero phase. It then interleaves the samples
 * into complex form, runs the FFT under m_lock, fills the plot list with the magnitude of each
 * bin, and labels the strongest bin above 0.7 Hz. The filter coefficients live in the shared
 * fields dv2, dv3 and b_a. They are rebuilt by UpdateIIRCoeff only when NormFreq differs from
 * PrevNormFreq, so a new cutoff pair takes effect on the next filtering call.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel.Composition;
using MetroFramework.Forms;
using MetroFramework.Controls;
using System.Drawing;
using Analog.DataClass;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Accord.Math;
using ZedGraph;

namespace Analog.Views
{
    /// <summary>
    /// Class inherit from views interface
    /// </summary>
    public partial class ADPD : TemplateViewClass, IViewsInterface
    {
        #region GraphViewCode
        /// <summary>
        /// this functions generates FFT for section B.
        /// </summary>
        /// <param name="outdata"></param>
        /// <param name="pFFTList"></param>
        private void fftB_Sum(double[] outdata, ref IPointListEdit pFFTList)
        {
            // Interleaved layout: sample k goes to index 2k and its imaginary part at 2k+1 is
            // zero, so 256 samples become 512 doubles.
            double[] outdata_FFT = new double[outdata.Length * 2];// Complex number is double size of Input
            double[] HPF_Output = new double[outdata.Length];
            double[] FFT_Result = null;
            // When the checkbox is on, the filtered samples are copied back over outdata, so the
            // caller's array changes too. If filtering throws, for instance with fewer than 25
            // samples, which the edge padding needs, the exception is printed and the unfiltered
            // data goes to the FFT.
            if (cb_HPF.Checked)
            {
                try
                {
                    filtfilt_B(outdata, HPF_Output);
                    Array.Copy(HPF_Output, 0, outdata, 0, HPF_Output.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }
            // converting real values to complex for FFT calculation.
            for (int outdata_FFT_Index = 0, indata_Index = 0; outdata_FFT_Index < outdata.Length; outdata_FFT_Index++, indata_Index += 2)
            {
                outdata_FFT[indata_Index] = outdata[outdata_FFT_Index];
                outdata_FFT[indata_Index + 1] = 0;
            }
            // If the FFT throws, the method returns before the plot list is cleared, so the
            // earlier spectrum stays on screen.
            try
            {
                if (outdata_FFT != null)
                {
                    // calculate FFT
                    lock (m_lock) { FFT_Result = DotNETRoutines.Signal.FFT(outdata_FFT); }

                }
            }
            catch (Exception e)
            {
                Console.WriteLine(GetType().Name, (MethodBase.GetCurrentMethod().Name), e.Message);
                return;
            }
            pFFTList.Clear();
            // Get the frequency resolution
            Effective_SF = SAMP_FREQUENCY * 2;
            // Bins span Effective_SF, twice SAMP_FREQUENCY, across FFT_Result.Length/2 complex
            // values. Example: with SAMP_FREQUENCY 50 and a 512-value result, each bin is 100/256
            // ≈ 0.39 Hz.
            double freq_resolution = (double)Effective_SF / (FFT_Result.Length / 2);
            // positiveFreq is a field reused between calls, and clearing it removes magnitudes
            // left from the previous spectrum.
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxVal = 0, freqAtMax = 0;
                // i steps over real/imaginary pairs in the first half of the result only. With 512
                // values, i runs 0..254 and the bins run 0..127.
                for (int i = 0; i < FFT_Result.Length / 2; i = i + 2)
                {
                    // positive values have been calculated using the Sqrt of sum of squares.
                    positiveFreq[i / 2] = DotNETRoutines.Math.Mag(FFT_Result[i], FFT_Result[i + 1]);
                    // since 0 frequency leads to sum being zero, it has been avoided.
                    if (i > 0)
                    {
                        // frequency and corresponding positive FFT bins have been added.
                        pFFTList.Add((i / 2) * freq_resolution, positiveFreq[i / 2]);
                    }
                    // The peak search only considers bins above 0.7 Hz, so a large near-DC
                    // component cannot win. With 0.39 Hz bins, bin 1 (0.39 Hz) is skipped and bin
                    // 2 (0.78 Hz) is the first candidate. The strict comparison keeps the lower
                    // frequency on ties.
                    if ((i / 2) * freq_resolution > 0.7) // ignoring low frequency signals.
                    {
                        if (positiveFreq[i / 2] > maxVal)
                        {
                            maxVal = positiveFreq[i / 2];
                            freqAtMax = Math.Round((i / 2) * freq_resolution, 2);
                        }
                    }
                }
                // display the frequency of the maximum on the plot
                textB_Sum = new TextObj((freqAtMax) + " Hz", freqAtMax, maxVal, CoordType.AxisXYScale, AlignH.Left, AlignV.Center);
                // The label sits at the peak's axis coordinates, in front of the curve, as white
                // bold text on a brown fill in the B FFT pane.
                textB_Sum.ZOrder = ZOrder.A_InFront;
                textB_Sum.FontSpec.Border.IsVisible = false;
                textB_Sum.FontSpec.Size = 14f;
                textB_Sum.FontSpec.IsBold = true;
                textB_Sum.FontSpec.FontColor = Color.White;
                textB_Sum.FontSpec.Fill.IsVisible = false;
                textB_Sum.FontSpec.Fill = new Fill(Color.Brown, true);
                FFT_Pane_B.GraphObjList.Add(textB_Sum);
                Console.WriteLine("B: " + freqAtMax.ToString());
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception = " + e);
            }
        }
        #endregion

        /*       ################## IIR Filter Implementation Start.####### */
        private void filtfilt(double[] x_in, double[] y_out)
        {
            #region FiltFilt Default Constants
            // Order 4 band-pass means 2*4+1 = 9 coefficients and 8 state values. Each end gets 3*8
            // = 24 padding samples, so a 100-sample input becomes 148 padded samples.
            int x_z1 = 0, x_z2 = 0, y_z1 = 0, y_z2 = 0, IIR_FiltOrder = 4;

            double[] initial_x = new double[x_in.Length + 2 * 3 * (2 * IIR_FiltOrder)];
            double[] filt_zi_tiled = new double[2 * IIR_FiltOrder + 1];
            double[] z0 = new double[2 * IIR_FiltOrder + 1];

            double[] x_waitbar = new double[2 * IIR_FiltOrder];

            #endregion

            // Coefficients are recomputed only when either normalised cutoff differs from the pair
            // used last time.
            if ((PrevNormFreq[0] != NormFreq[0]) || (PrevNormFreq[1] != NormFreq[1]))
            {
                UpdateIIRCoeff();
                PrevNormFreq[0] = NormFreq[0];
                PrevNormFreq[1] = NormFreq[1];
            }

            // Padding is an odd reflection about the end samples, 2*x[0] minus the mirrored
            // sample, which keeps value and slope continuous where the padding joins the data.
            double partstart_y = 2 * x_in[0];
            double partend_y = 2 * x_in[x_in.Length - 1];

            double[] y_forward = new double[x_in.Length + 2 * 3 * (2 * IIR_FiltOrder)];
            double[] y_back = new double[x_in.Length + 2 * 3 * (2 * IIR_FiltOrder)];

            // The front padding for i = 0..23 uses x_in[24] down to x_in[1], so the input needs at
            // least 25 samples or the index goes out of range.
            for (int i = 0; i < 3 * (2 * IIR_FiltOrder); i++)
            {
                initial_x[i] = partstart_y - x_in[3 * (2 * IIR_FiltOrder) - i];
            }


            Array.Copy(x_in, 0, initial_x, 3 * (2 * IIR_FiltOrder), x_in.Length);

            // The tail padding uses x_in[N-2] down to x_in[N-25], mirroring about the last sample
            // without repeating it.
            for (int i = 0; i < 3 * (2 * IIR_FiltOrder); i++)
            {
                initial_x[i + 3 * (2 * IIR_FiltOrder) + x_in.Length] = partend_y - x_in[x_in.Length - 2 - i];
            }

            // dv2 holds the numerator and dv3 the denominator coefficients, both written by
            // UpdateIIRCoeff.
            for (int x_index = 0; x_index < 2 * IIR_FiltOrder + 1; x_index++)
            {
                filt_zi_tiled[x_index] = dv2[x_z1 + x_index];
                z0[x_index] = dv3[y_z1 + x_index];
            }
            // The initial state is the steady-state vector b_a scaled by the first padded sample,
            // so the filter starts as if the input had always held that value, which keeps the
            // start-up transient small.
            for (int x_index = 0; x_index < 2 * IIR_FiltOrder; x_index++)
            {
                x_waitbar[x_index] = b_a[x_z2 + x_index] * initial_x[0];
            }

            Array.Copy(initial_x, 0, y_forward, 0, x_in.Length + 2 * 3 * (2 * IIR_FiltOrder));
            // filter reads y_forward, a copy of the padded input, and writes its output back into
            // initial_x, which then holds the forward pass.
            filter(filt_zi_tiled, z0, y_forward, x_waitbar, initial_x);

            // Reversing and filtering again cancels the phase shift of the first pass. The state
            // is rescaled by the first reversed, already filtered sample.
            flipud(initial_x);

            for (int i = 0; i < 2 * IIR_FiltOrder + 1; i++)
            {
                filt_zi_tiled[i] = dv2[x_z1 + i];
                z0[i] = dv3[y_z1 + i];
            }

            for (int i = 0; i < 2 * IIR_FiltOrder; i++)
            {
                x_waitbar[i] = b_a[x_z2 + i] * initial_x[0];
            }

            Array.Copy(initial_x, 0, y_back, 0, x_in.Length + 2 * 3 * (2 * IIR_FiltOrder));
            filter(filt_zi_tiled, z0, y_back, x_waitbar, initial_x);

            // The second reversal restores time order, and only the middle N samples are kept,
            // dropping the 24 padding samples at each end.
            flipud(initial_x);
            Array.Copy(initial_x, 3 * (2 * IIR_FiltOrder), y_out, 0, x_in.Length); 

        }

        private void filtfilt_B(double[] x_in, double[] y_out)
        {
            #region FiltFilt Default Constants
            // Same steps as filtfilt, using the same shared coefficients; fftB_Sum calls this one.
            int x_z1 = 0, x_z2 = 0, y_z1 = 0, y_z2 = 0, IIR_FiltOrder = 4;

            double[] initial_x = new double[x_in.Length + 2 * 3 * (2 * IIR_FiltOrder)];
            double[] filt_zi_tiled = new double[2 * IIR_FiltOrder + 1];
            double[] z0 = new double[2 * IIR_FiltOrder + 1];

            double[] x_waitbar = new double[2 * IIR_FiltOrder];

            #endregion

            if ((PrevNormFreq[0] != NormFreq[0]) || (PrevNormFreq[1] != NormFreq[1]))
            {
                UpdateIIRCoeff();
                PrevNormFreq[0] = NormFreq[0];
                PrevNormFreq[1] = NormFreq[1];
            }

            double partstart_y = 2 * x_in[0];
            double partend_y = 2 * x_in[x_in.Length - 1];

            double[] y_forward = new double[x_in.Length + 2 * 3 * (2 * IIR_FiltOrder)];
            double[] y_back = new double[x_in.Length + 2 * 3 * (2 * IIR_FiltOrder)];

            for (int i = 0; i < 3 * (2 * IIR_FiltOrder); i++)
            {
                initial_x[i] = partstart_y - x_in[3 * (2 * IIR_FiltOrder) - i];
            }


            Array.Copy(x_in, 0, initial_x, 3 * (2 * IIR_FiltOrder), x_in.Length);

            for (int i = 0; i < 3 * (2 * IIR_FiltOrder); i++)
            {
                initial_x[i + 3 * (2 * IIR_FiltOrder) + x_in.Length] = partend_y - x_in[x_in.Length - 2 - i];
            }

            for (int x_index = 0; x_index < 2 * IIR_FiltOrder + 1; x_index++)
            {
                filt_zi_tiled[x_index] = dv2[x_z1 + x_index];
                z0[x_index] = dv3[y_z1 + x_index];
            }
            for (int x_index = 0; x_index < 2 * IIR_FiltOrder; x_index++)
            {
                x_waitbar[x_index] = b_a[x_z2 + x_index] * initial_x[0];
            }

            Array.Copy(initial_x, 0, y_forward, 0, x_in.Length + 2 * 3 * (2 * IIR_FiltOrder));
            filter(filt_zi_tiled, z0, y_forward, x_waitbar, initial_x);

            flipud(initial_x);

            for (int i = 0; i < 2 * IIR_FiltOrder + 1; i++)
            {
                filt_zi_tiled[i] = dv2[x_z1 + i];
                z0[i] = dv3[y_z1 + i];
            }

            for (int i = 0; i < 2 * IIR_FiltOrder; i++)
            {
                x_waitbar[i] = b_a[x_z2 + i] * initial_x[0];
            }

            Array.Copy(initial_x, 0, y_back, 0, x_in.Length + 2 * 3 * (2 * IIR_FiltOrder));
            filter(filt_zi_tiled, z0, y_back, x_waitbar, initial_x);

            flipud(initial_x);
            Array.Copy(initial_x, 3 * (2 * IIR_FiltOrder), y_out, 0, x_in.Length);

        }

        public void UpdateIIRCoeff()
        {
            // The order of steps matters because b_a_coeffgen reads the dv2 and dv3 written just
            // before it.
            Scalfac = sf_bwbp(4, NormFreq[0], NormFreq[1]); /*  Scaling used instead of internal IIR structure*/
            int[] ccof = ccof_bwbp(4);
            dv3 = dcof_bwbp(4, NormFreq[0], NormFreq[1]);
            // For order 4 the integer pattern is 1,0,-4,0,6,0,-4,0,1, so dv2 becomes that list
            // times Scalfac.
            for (int i = 0; i < 9; i++)
            {
                dv2[i] = ccof[i] * Scalfac;
            }
            b_a_coeffgen(4, dv2, dv3, ref b_a);
        }
        private double[] dcof_bwbp(int n, double f1f, double f2f)
        {
            // Builds the denominator from n second-order factors with complex coefficients, one
            // per pole angle (2p+1)π/(2n), which for n = 4 are π/8, 3π/8, 5π/8 and 7π/8. f2f − f1f
            // sets the band width and f2f + f1f its centre.
            double wo;
            double sl, cs, cp;
            double b, r, s;
            int m;

            double[] a = new double[2 * n];
            double[] b_res = new double[2 * n];
            double[] dcof1 = null;
            // cp depends on the band centre. s and r come out as sin and cos of π(f2f − f1f)
            // through double-angle identities on wo.
            cp = Math.Cos((Math.PI * (f2f + f1f) / 2));
            wo = (Math.PI * (f2f - f1f) / 2.0);

            double si = Math.Sin(wo);
            double co = Math.Cos(wo);
            s = 2.0 * (si * co);

            r = 2.0 * (co * co) - 1.0;

            for (int p = 0; p < n; p++)
            {
                sl = Math.Sin(Math.PI * ((double)(2 * p + 1)) / ((double)(2 * n)));
                cs = Math.Cos(Math.PI * ((double)(2 * p + 1)) / ((double)(2 * n)));
                b = 1.0 + s * sl;
                a[2 * p] = r / b;
                a[2 * p + 1] = s * cs / b;
                b_res[2 * p] = -2.0 * cp * (co + si * sl) / b;
                b_res[2 * p + 1] = -2.0 * cp * si * cs / b;
            }
            // trinomial_mult returns 4n values: real/imaginary pairs for the coefficients of z^-1
            // through z^-2n, with the leading 1 implied. The next lines keep only the real parts,
            // moving the z^-m real part from index 2m-2 to index m and setting index 0 to 1. The
            // first 2n+1 = 9 entries are what filter uses. Moving upward in place works because
            // each index read lies above every index already written.
            dcof1 = trinomial_mult(n, b_res, a);
            dcof1[1] = dcof1[0];
            dcof1[0] = 1.0;
            for (m = 3; m <= 2 * n; m++) dcof1[m] = dcof1[2 * m - 2];

            return dcof1;
        }

        private double[] trinomial_mult(int n, double[] b, double[] c)
        {
            // Multiplies out n factors (1 + b_k z^-1 + c_k z^-2), each b_k and c_k a complex
            // real/imaginary pair, in place in a. Each new factor updates the highest coefficients
            // first and works downward, so every update still reads lower terms of the previous
            // product.
            int i, j;
            double[] a = new double[4 * n];
            a[2] = c[0];
            a[3] = c[1];
            a[0] = b[0];
            a[1] = b[1];
            for (i = 1; i < n; i++)
            {
                a[2 * (2 * i + 1)] = a[2 * (2 * i + 1)] + c[2 * i] * a[2 * (2 * i - 1)] -
                    c[2 * i + 1] * a[2 * (2 * i - 1) + 1];
                a[2 * (2 * i + 1) + 1] = a[2 * (2 * i + 1) + 1] + c[2 * i] * a[2 * (2 * i - 1) + 1] +
                    c[2 * i + 1] * a[2 * (2 * i - 1)];
                for (j = 2 * i; j > 1; j--)
                {
                    a[2 * j] = a[2 * j] + b[2 * i] * a[2 * (j - 1)] -
                        b[2 * i + 1] * a[2 * (j - 1) + 1] +
                        c[2 * i] * a[2 * (j - 2)] - c[2 * i + 1] * a[2 * (j - 2) + 1];
                    a[2 * j + 1] = a[2 * j + 1] + b[2 * i] * a[2 * (j - 1) + 1] + b[2 * i + 1] * a[2 * (j - 1)] +
                        c[2 * i] * a[2 * (j - 2) + 1] + c[2 * i + 1] * a[2 * (j - 2)];
                }
                a[2] = a[2] + b[2 * i] * a[0] - b[2 * i + 1] * a[1] + c[2 * i];
                a[3] = a[3] + b[2 * i] * a[1] + b[2 * i + 1] * a[0] + c[2 * i + 1];
                a[0] = a[0] + b[2 * i];
                a[1] = a[1] + b[2 * i + 1];
            }
            return a;
        }

        private int[] ccof_bwbp(int n)
        {
            // Spreads the n+1 high-pass integers onto even positions with zeros between them. For
            // n = 4, 1,-4,6,-4,1 becomes 1,0,-4,0,6,0,-4,0,1.
            int[] tcof;
            int[] ccof = new int[2 * n + 1];
            tcof = ccof_bwhp(n);
            for (int i = 0; i < n; i++)
            {
                ccof[2 * i] = tcof[i];
                ccof[2 * i + 1] = 0;
            }
            ccof[2 * n] = tcof[n];
            return ccof;
        }

        private int[] ccof_bwhp(int n)
        {
            // Negates odd-index entries of the binomial row, so 1,4,6,4,1 becomes 1,-4,6,-4,1.
            int[] ccof = ccof_bwlp(n);

            for (int i = 0; i <= n; i++)
            {
                if (i % 2 != 0) ccof[i] = -ccof[i];
            }
            return ccof;
        }

        private int[] ccof_bwlp(int n)
        {
            // Fills binomial row n from both ends and needs n of at least 1. Each integer division
            // is exact because the product is i times a binomial coefficient. For n = 4: 1, 4,
            // then (4-2+1)*4/2 = 6, mirrored to 1,4,6,4,1.
            int[] ccof = new int[n + 1];
            int m;
            int i;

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

        private double sf_bwbp(int n, double f1f, double f2f)
        {
            // raw_alpha2 and s hold the real and imaginary parts of a running complex product.
            // Each pole angle φ multiplies it by (raw_alpha1 + sin φ) − j cos φ using three real
            // multiplications, and the reciprocal of the final real part becomes the numerator
            // scale.
            double raw_alpha1, raw_alpha2;
            double s;
            double wp_1, b1, b2, a, z_real, z_imag;
            int m;
            raw_alpha1 = 1.0 / Math.Tan(Math.PI * (f2f - f1f) / 2);
            raw_alpha2 = 1.0;
            s = 0.0;

            for (int p = 0; p < n; p++)
            {
                m = (2 * p + 1);
                wp_1 = Math.PI * ((double)m) / ((double)(2 * n));
                z_real = raw_alpha1 + Math.Sin(wp_1);
                z_imag = Math.Cos(wp_1);
                b1 = (raw_alpha2 + s) * (z_real - z_imag);
                a = raw_alpha2 * z_real;
                b2 = -s * z_imag;
                raw_alpha2 = a - b2;
                s = b1 - a - b2;
            }
            return (1.0 / raw_alpha2);
        }

        private void b_a_coeffgen(int n, double[] b, double[] a, ref double[] zi_data)
        {
            // Solves an 8×8 linear system for the steady-state filter state. Column 0 holds
            // 1+a[1], then a[2]..a[8]; the rest of the main diagonal is 1 and the superdiagonal is
            // -1. zrow and zcol give the position of each of the 22 nonzero entries in aa, with
            // sizes fixed for n = 4.
            int nzeros = 2 * n + 1;
            int[] zrow = { 0, 1, 2, 3, 4, 5, 6, 7, 1, 2, 3, 4, 5, 6, 7, 0, 1, 2, 3, 4, 5, 6 };
            int[] zcol = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 1, 2, 3, 4, 5, 6, 7 };
            double[] aa = new double[22];

            // Generate aa elements.
            aa[0] = 1.0 + a[1];
            for (int i = 2; i < nzeros; i++)
            {
                aa[i - 1] = a[i];
            }
            for (int i =8; i < 15; i++)
            {
                aa[i] = 1.0;
                aa[i+7] = -1.0;
            }

            // Build the 8x8 matrix.
            double[,] mat8x8 = new double[8, 8];
            for (int i = 0; i <22; i++)
            {
                mat8x8[zrow[i], zcol[i]] = aa[i];
            }

            // The right-hand side is b[1..8] − a[1..8]·b[0]. The solution is the state that gives
            // a constant output for a constant unit input.
            double[,] ZB = new double[8, 1];
            for (int i = 1; i < 9; i++)
            {
                ZB[i - 1, 0] = b[i] - a[i] * b[0];
            }
            // If inversion throws, the message is printed and zi_data keeps its previous contents.
            try
            {
                // Inverse.
                double[,] mat8x8_inv = Matrix.Inverse(mat8x8);
                double[,] neg_invA_B = MatrixProduct(mat8x8_inv, ZB);
                for (int i = 0; i < 8; i++)
                {
                    zi_data[i] = neg_invA_B[i, 0];
                }
            }
            catch (Exception mexception)
            {
                Console.WriteLine(mexception.Message);
            }
        }
        private double[,] MatrixProduct(double[,] matrixA, double[,] matrixB)
        {
            // Sizes are fixed at 8×8 times 8×1 instead of read from the arguments, so it only fits
            // the call in b_a_coeffgen.
            int aRows = 8;
            int aCols = 8;
            int bRows = 8;
            int bCols = 1;
            if (aCols != bRows)
                Console.WriteLine("Matrix dimension error");
            double[,] matrixC = new double[aRows, bCols];
            for (int i = 0; i < aRows; i++)
            {
                for (int j = 0; j < bCols; j++)
                {
                    for (int k = 0; k < aCols; k++)
                        matrixC[i, j] += matrixA[i, k] * matrixB[k, j];
                }
            }
            return matrixC;
        }

        private void filter(double[] b, double[] a, double[] x, double[] zi, double[] y)
        {
            // Transposed direct-form recurrence with 8 delay values. Each sample shifts the state
            // down, adds x·b to all 9 slots, takes slot 0 as the output, then subtracts
            // output·a[k] from slot k for k = 1..8. The output is not divided by a[0], which
            // dcof_bwbp sets to 1.
            double a0;
            double[] state = new double[9];
            a0 = a[0];

            // zi fills slots 1..8, so the first shift moves zi[0] into slot 0.
            Array.Copy(zi, 0, state, 1, 8);
            // Runs for y.Length samples, so x must be at least that long; filtfilt passes arrays
            // of equal length.
            for (int i = 0; i < y.Length; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    state[j] = state[j + 1];
                }
                state[8] = 0.0;

                for (int dv2_Count = 0; dv2_Count < 9; dv2_Count++)
                {
                    state[dv2_Count] = state[dv2_Count] + x[i] * b[dv2_Count];
                }

                for (int dv3_Counter = 0; dv3_Counter < 8; dv3_Counter++)
                {
                    state[dv3_Counter + 1] = state[dv3_Counter + 1] - state[0] * a[dv3_Counter + 1];
                }

                y[i] = state[0];
            }
        }

        private void flipud(double[] x)
        {
            // Swaps ends toward the middle, so an odd length leaves the centre element in place.
            double temp;
            for (int i = 0; i < x.Length / 2; i++)
            {
                temp = x[i];
                x[i] = x[x.Length - 1 - i];
                x[x.Length - 1 - i] = temp;
            }
        }
        /*       ################## IIR Filter Implementation End.####### */

        /// <summary>
        /// If it is graphview then invalidate the graphs 
        /// </summary>
        protected override void GraphRedraw()
        {

            // Only the graphs on the visible tab are rescaled and repainted. AxisChange recomputes
            // axis ranges from the current data before Invalidate schedules the repaint, and any
            // other tab name does nothing.
            if (string.Equals(m_CurrentTabName, "Time View"))
            {
                zedGraph_ADPD.AxisChange();
                zedGraph_ADPD.Invalidate();
                zedGraph_double_slot.AxisChange();
                zedGraph_double_slot.Invalidate();
              

            }
            else if (string.Equals(m_CurrentTabName, "Frequency View"))
            {
                zedGraphControl_FFT_SlotA.AxisChange();
                zedGraphControl_FFT_SlotA.Invalidate();
                zedGraphControl_FFT_SlotB.AxisChange();
                zedGraphControl_FFT_SlotB.Invalidate();
             
                
            }
        }
    }
}
