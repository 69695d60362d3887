/*
 * Holds the numeric helpers for an eighth-order IIR filter and the ZedGraph setup for this form's
 * time and FFT views. filtfilt is the signal path: it refreshes the coefficients when the
 * normalized cutoffs change, pads the input by odd reflection, runs filter forward, reverses, runs
 * it again and reverses back, which gives zero-phase output. b_a_coeffgen and MatrixProduct solve
 * an 8x8 system for the initial filter state, following MATLAB's filtfilt. trinomial_mult, the
 * ccof_bw methods and sf_bwbp compute polynomial products, binomial coefficients and a band-pass
 * gain factor. The graph methods share the pane and curve fields: two of them set labels and
 * fonts, and fftGraphAxisChange rebuilds the FFT curves whenever the axis scaling changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MetroFramework.Forms;
using MathNet.Filtering.IIR;
using ZedGraph;
using System.Configuration;
using Analog.NetworkDataTransfer;
using Accord.Math;

namespace Analog.Views
{
    public partial class TemplateViewClass : MetroForm
    {
        #region IIR Coefficient generation functions

        //-----------------------------------
        //new function for IIR cutoff
        //-------------------------------------------------------------------
        private double [] trinomial_mult(int n , double[] b, double[] c)
        {
            // Multiplies n quadratic factors z^2 + b_k z + c_k that have complex coefficients.
            // Each b_k and c_k is stored as a real/imaginary pair at indices 2k and 2k+1, so b and
            // c need at least 2n entries. The product's leading 1 is left implicit. The result
            // holds 2n complex coefficients in order of falling power, with real parts at even
            // indices and imaginary parts at odd ones.
            int i,j;
            // The 4n doubles hold 2n complex coefficients. C# zero-fills new arrays, and the loop
            // relies on that the first time it touches the top coefficient.
            double[] a = new double[4 * n];


            // The first factor seeds the product: coefficient 0 is b_0 and coefficient 1 is c_0.
            a[2] = c[0];
            a[3] = c[1];
            a[0] = b[0];
            a[1] = b[1];

            // Each pass multiplies the running product by factor i, so new coefficient k = old k +
            // b_i * old (k-1) + c_i * old (k-2), with the implicit leading 1 sitting at index -1.
            // Coefficients are rewritten from the highest down, so every step still reads the old
            // values of the lower ones.
            for (i = 1; i < n; ++i)
            {

                // Coefficient 2i+1 is still zero before this pass, so it becomes c_i times old
                // coefficient 2i-1. This is written out as a complex product: real part cr*ar -
                // ci*ai, imaginary part cr*ai + ci*ar.
                a[2 * (2 * i + 1)] = a[2 * (2 * i + 1)] + c[2 * i] * a[2 * (2 * i - 1)] - c[2 * i + 1] * a[2 * (2 * i - 1) + 1];
                a[2 * (2 * i + 1) + 1] = a[2 * (2 * i + 1) + 1] + c[2 * i] * a[2 * (2 * i - 1) + 1] + c[2 * i + 1] * a[2 * (2 * i - 1)];


                // Coefficients 2i down to 2 take both the b_i and the c_i terms. Running j
                // downward leaves a[j-1] and a[j-2] unchanged until they have been read.
                for (j = 2 * i; j > 1; --j)
                {

                    a[2 * j] = a[2 * j] + b[2 * i] * a[2 * (j - 1)] - b[2 * i + 1] * a[2 * (j - 1) + 1] +
                        c[2 * i] * a[2 * (j - 2)] - c[2 * i + 1] * a[2 * (j - 2) + 1];
                    a[2 * j + 1] = a[2 * j + 1] + b[2 * i] * a[2 * (j - 1) + 1] + b[2 * i + 1] * a[2 * (j - 1)] +
                        c[2 * i] * a[2 * (j - 2) + 1] + c[2 * i + 1] * a[2 * (j - 2)];

                }
                // Coefficient 1 uses the implicit leading 1 as its k-2 term, which is why c_i is
                // added on its own. It must be updated before coefficient 0 changes on the lines
                // below.
                a[2] = a[2] + b[2 * i] * a[0] - b[2 * i + 1] * a[1] + c[2 * i];


                a[3] = a[3] + b[2 * i] * a[1] + b[2 * i + 1] * a[0] + c[2 * i + 1];

                // Coefficient 0 only gains b_i times the implicit leading 1.
                a[0] = a[0] + b[2 * i];


                a[1] = a[1] + b[2 * i + 1];
            }
            
            return a;
        }
        //-------------------------------------------------
        //new function for IIR cutoff
        //-----------------------------------------------------
        private int[] ccof_bwlp(int n)
        {
            // Returns the binomial coefficients C(n,0) to C(n,n); for n = 4 this is {1, 4, 6, 4,
            // 1}. n must be at least 1, or a[1] does not exist.
            int[] a = new int[n + 1];

            // array to store binomial coefficients
            int m = n / 2;
            a[0] = 1;
            a[1] = n;
            // Only the first half is computed, using the recurrence C(n,i) = C(n,i-1) * (n-i+1) /
            // i, which divides exactly in integers; each value is then mirrored into a[n-i]. For n
            // = 4 and i = 2: 3 * 4 / 2 = 6. Results stay exact only while (n-i+1) * a[i-1] fits in
            // an int.
            for (int i = 2; i <= m; ++i)
            {
                a[i] = (n - i + 1) * a[i - 1] / i;
                a[n - i] = a[i];
            }
            // The two ends are set after the loop so they are correct even when m < 2 and the loop
            // never runs.
            a[n - 1] = n;
            a[n] = 1;


            return a;
        }
        //---------------------------------------------
        //new function for IIR cutoff
        //--------------------------------------------------
        private int[] ccof_bwhp(int n)
        {
            // Flips the sign of every odd-index binomial coefficient, so n = 4 gives {1, -4, 6,
            // -4, 1}, the coefficients of (1 - x)^4.
            int[] a =ccof_bwlp(n);

            for (int i = 0; i <= n; ++i)
                if (i % 2 != 0)
                    a[i] = -a[i];

            return a;
        }
        //--------------------------------------------------
        //new function for IIR cutoff
        //--------------------------------------------------
        protected int[] ccof_bwbp(int n)
        {
            int  i;



            // Places the n+1 alternating-sign coefficients on even indices with zeros between
            // them, for a length of 2n+1. For n = 2, {1, -2, 1} becomes {1, 0, -2, 0, 1}, which is
            // the same polynomial in x^2.
            int[] a = new int[2 * n +1];

            int[] ma = ccof_bwhp(n);

            for (i = 0; i < n; ++i)
            {
                // The loop covers ma[0] to ma[n-1]; the last coefficient is placed separately at
                // index 2n.
                a[2 * i] = ma[i];
                a[2 * i + 1] = 0;
            }

            a[2 * n] = ma[n];


            return a;
        }
        //--------------------------------------------------
        //new function for IIR cutoff
        //--------------------------------------------------
        protected double sf_bwbp(int n , double f1f , double f2f)
        {
            // Computes a gain factor from the order n and the normalized edge frequencies f1f and
            // f2f. a is the cotangent of pi*(f2f-f1f)/2, the loop multiplies n complex terms
            // together, and the method returns the reciprocal of the product's real part.
            int k;            // loop variables
            double r, a;      // scaling constants
            double rp, im;    // real and imaginary parts

            // calculate scaling constant for passband; 

            a = 1.0 / System.Math.Tan(System.Math.PI * (f2f - f1f) / 2.0);
            // The running product starts at 1 + 0i.
            rp = 1.0;
            im = 0.0;

            for (k = 0; k < n; ++k)
            {
                // The angle is r_k = pi*(2k+1)/(2n). For n = 1 it is pi/2, so s = a + 1 and t is
                // about 0, and the result is about 1/(a+1).
                r = System.Math.PI * (2 * k + 1) / (2 * n);
                double s = a + System.Math.Sin(r);
                double t = System.Math.Cos(r);
                // Computes a complex product with three multiplications. With x, y and z as
                // written, rp becomes rp*s + im*t and im becomes im*s - rp*t, which equals (rp +
                // i*im) * (s - i*t).
                double x = (rp + im) * (s - t);
                double y = rp * s;
                double z = -im * t;
                rp = y - z;
                im = x - y - z;
            }

            return 1 / rp;
        }
        //--------------------------------------------------
        //MATLAB equivalent function of Obtaining Initial zi condition parameter
        //--------------------------------------------------
        protected void b_a_coeffgen(int n, double[] b, double[] a, ref double[] zi_data)
        {
            // Solves A1 * zi = b[1..8] - a[1..8]*b[0] for the 8 initial delay-line states of a
            // 9-tap filter, as MATLAB's filtfilt does. b and a need at least 9 entries and zi_data
            // at least 8; n is never read. A1 is assembled from 22 (row, column, value) triplets
            // held in these two arrays.
            int[] A_tri_r = new int[22] { 0, 1, 2, 3, 4, 5, 6, 7, 1, 2, 3, 4, 5, 6, 7, 0, 1, 2, 3, 4, 5, 6 };
            int[] A_tri_c = new int[22] { 0, 0, 0, 0, 0, 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 1, 2, 3, 4, 5, 6, 7 };
            // Values pair with the triplets by index. Entries 0-7 fill column 0, entries 8-14 put
            // 1 on the diagonal from (1,1) to (7,7), and entries 15-21 put -1 just above the
            // diagonal from (0,1) to (6,7). No position repeats, so plain assignment in the loop
            // below loses nothing.
            double[] A_tri_v = new double[22];

            // Column 0 holds 1 + a[1] at the top, with a[2] to a[8] below it.
            A_tri_v[0] = 1.0 + a[1];
            for (int i = 2; i <= 8; i++)
            {
                A_tri_v[i - 1] = a[i];
            }
            // Index i sets a diagonal 1 and index i+7 sets the matching -1 above the diagonal, so
            // one loop covers both entries 8-14 and entries 15-21.
            for (int i = 8; i < 15; i++)
            {
                A_tri_v[i] = 1;
                A_tri_v[i+7] = -1;
            }

            // New double arrays are zero, so every position not named by a triplet stays 0.
            double[,] A1 = new double[8, 8];
            for (int i = 0; i < 22; i++)
            {
                A1[A_tri_r[i], A_tri_c[i]] = A_tri_v[i];
            }

            double[,] b_1 = new double[8, 1];
            // The right-hand side is the 8x1 column b[i] - a[i]*b[0] for i = 1 to 8.
            for (int i = 1; i <= 8; i++)
            {
                b_1[i - 1, 0] = b[i] - a[i] * b[0];

            }

            // On success, all 8 entries of zi_data are replaced. If the inversion or the product
            // throws, only the message goes to the console and zi_data keeps its previous
            // contents.
            try
            {
                double[,] A1_inv = Accord.Math.Matrix.Inverse(A1);
                double[,] zi_o = MatrixProduct(A1_inv, b_1);
                for (int i = 0; i < 8; i++)
                {
                    zi_data[i] = zi_o[i, 0];
                    
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                
            }
        }
        //--------------------------------------------------
        //Function to Multiply two Matrices
        //--------------------------------------------------
        private double[,] MatrixProduct(double[,] matrixA ,  double[,] matrixB)
        {
            // The dimensions are fixed rather than read from the arrays: A is taken as 8x8 and B
            // as 8x1, giving an 8x1 result, which is the shape b_a_coeffgen passes in.
            int rowsA = 8;
            int colsARowsB = 8;
            int colsB = 8;
            int colsBRowsC = 1;

            if (colsARowsB != colsB) Console.WriteLine("Matrix dimension error");

            // initialize with zeros
            double[,] result = new double[rowsA, colsBRowsC];

            // This is a plain triple loop: each result cell starts at 0 and accumulates the sum
            // over j of A[i,j]*B[j,k].
            for (int i = 0; i < rowsA; ++i) // each row of A
                for (int k = 0; k < colsBRowsC; ++k) // each col of B
                    for (int j = 0; j < colsARowsB; ++j)
                        result[i, k] += matrixA[i, j] * matrixB[j, k];

            return result;
        }
        //--------------------------------------------------
        //filtfilt function is equivalent to MATLAB filtfilt - Refer to - http://in.mathworks.com/help/signal/ref/filtfilt.html for usage
        //--------------------------------------------------
        private void filtfilt(double[] x_in, double[] y_out){

            // Pads the input with 24 reflected samples on each side, filters it forward, reverses
            // it, filters it again and reverses it back, then copies the middle x_in.Length
            // samples to y_out. x_in needs at least 25 samples to keep the reflection indices in
            // range, and y_out needs at least x_in.Length slots.
            double nFirst, nLast;
            int i;
            double[] xx = new double[x_in.Length + 48];
            double[] B = new double[9];
            double[] A = new double[9];
            double[] zi = new double[8];

            // Coefficients are recomputed only when either normalized frequency differs from the
            // last one seen; otherwise dv2, dv3 and b_a from earlier are reused. The Prev values
            // are stored after UpdateIIRCoeff, so if that call throws they stay stale and the next
            // call tries again.
            if (!(PrevNormFreq[0] == NormFreq[0]) || !(PrevNormFreq[1] == NormFreq[1]))
            {
                UpdateIIRCoeff();
                PrevNormFreq[0] = NormFreq[0];
                PrevNormFreq[1] = NormFreq[1];
            }
            
            double[] y = new double[x_in.Length + 48];
            double[] yy = new double[x_in.Length + 48];
            nFirst = 2 * x_in[0];
            nLast = 2 * x_in[x_in.Length - 1];
            // The front pad is xx[0..23] = 2*x[0] - x[24..1], an odd reflection about the first
            // sample. For a ramp x[k] = k this gives -24 to -1, so the ramp simply continues
            // backwards.
            for (i = 0; i < 24; i++)
            {
                xx[i] = (nFirst - x_in[24 - (i)]);
            }


            System.Array.Copy(x_in, 0, xx, 24, x_in.Length);


            // The back pad is xx[L+24..L+47] = 2*x[L-1] - x[L-2..L-25], where L = x_in.Length.
            for (i = 0; i < 24; i++)
            {
                xx[(i + 24) + x_in.Length] = (nLast - x_in[(x_in.Length - 2) - i]);
            }


            // The numerator comes from dv2 and the denominator from dv3, 9 taps each, matching the
            // eighth-order filter.
            for (i = 0; i < 9; i++)
            {
                B[i] = dv2[i];
                A[i] = dv3[i];
            }

            // The initial delay-line state is b_a scaled by the first padded sample, so it follows
            // the signal's starting level.
            for (i = 0; i < 8; i++)
            {
                zi[i] = b_a[i] * xx[0];
            }

            // filter writes its output into its last argument, so the padded input is first copied
            // to y and xx is reused as the output buffer.
            System.Array.Copy(xx, 0, y, 0, x_in.Length + 48);
            filter(B, A, y, zi, xx);
            // Reversing the forward result lets the same causal filter run backwards in time,
            // which cancels the phase shift of the first pass.
            flipud(xx);
            for (i = 0; i < 9; i++)
            {
                B[i] = dv2[i];
                A[i] = dv3[i];
            }

            // The backward pass gets its own state, scaled by the first sample of the reversed
            // forward output.
            for (i = 0; i < 8; i++)
            {
                zi[i] = b_a[i] * xx[0];
            }
            System.Array.Copy(xx, 0, yy, 0, x_in.Length + 48);
            filter(B, A, yy, zi, xx);
            flipud(xx);
            // The second reversal restores time order. Skipping the 24 pad samples returns exactly
            // x_in.Length outputs aligned with the input.
            System.Array.Copy(xx, 24, y_out, 0, x_in.Length);

        }

        //--------------------------------------------------
        protected void filter(double[] b, double[] a, double[] x, double[] zi, double[] y)
        {
            // Implements an order-8 filter in transposed direct form II: y[j] = b[0]*x[j] +
            // state[0], and then each state becomes the next one plus b[i]*x[j] - a[i]*y[j]. a[0]
            // is never read, so a must already be normalized to a[0] = 1. The loop runs for
            // y.Length samples, so x must be at least that long.
            int i;
            int j;
            double[] valueT = new double[9];
            // valueT[1..8] holds the 8 states; slot 0 is scratch space that receives the
            // shifted-in state on each sample.
            System.Array.Copy(zi, 0, valueT, 1, 8);
            
            for ( j = 0; j < y.Length; j++)
            {


                // Shifting down moves state[0] into slot 0 and clears the top state, so once
                // b[i]*x[j] is added, slot 0 holds the output.
                for ( i = 0; i < 8; i++)
                {
                    valueT[i] = valueT[i + 1];
                }

                valueT[8] = 0.0;


                for ( i = 0; i < 9; i++)
                {
                    valueT[i] = valueT[i] + x[j] * b[i];
                }


                // The feedback uses the output just formed in valueT[0]. Slot 0 itself is not
                // changed here, so it still equals y[j].
                for ( i = 0; i < 8; i++)
                {

                    valueT[i + 1] = valueT[i + 1] - valueT[0] * a[i + 1];
                }

                y[j] = valueT[0];
            }
        }

        //--------------------------------------------------

        protected void flipud(double[] x)
        {
            double xtmp;
            int i;

            // Reverses the array in place by swapping pairs from both ends. With an odd length the
            // middle element stays put, and an empty array is left untouched.
            for (i = 0; i < (x.Length / 2); i++)
            {
                xtmp = x[i];
                x[i] = x[((x.Length - 1) - i)];
                x[((x.Length - 1) - i)] = xtmp;
            }
        }


        #endregion

        #region ZedGraph initialization

        protected void ZedgraphInitialize(ZedGraphControl zedGraph_ADPD, ZedGraphControl zedGraph_double_slot, ZedGraphControl zedGraphControl_FFT_SlotA, ZedGraphControl zedGraphControl_FFT_SlotB)
        {
            // The current tab name is recorded both on the form and on m_udp before the panes are
            // rebuilt.
            m_CurrentTabName = "Time View";

            m_udp.CurrentTabName = "Time View";

            // All four controls lose their curves, including the two FFT controls, which this
            // method does not otherwise configure.
            zedGraph_ADPD.GraphPane.CurveList.Clear();
            zedGraph_double_slot.GraphPane.CurveList.Clear();
            zedGraphControl_FFT_SlotA.GraphPane.CurveList.Clear();
            zedGraphControl_FFT_SlotB.GraphPane.CurveList.Clear();
            ////for TimeView Start
            DataXYPane = zedGraph_ADPD.GraphPane;
            // Set the pane title
            DataXYPane.Title.Text = "Slot A vs Time";
            // Set xaxis and  yaxis type and title
            DataXYPane.XAxis.Type = AxisType.Linear;
            // The slot A pane is held in DataXYPane, so later code works on the same object that
            // is configured here.
            DataXYPane.XAxis.Title.Text = "Samples";
            DataXYPane.XAxis.Title.FontSpec.Size = 13;
            DataXYPane.YAxis.Title.FontSpec.Size = 13;
            DataXYPane.YAxis.Title.IsOmitMag = false;
            DataXYPane.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
            DataXYPane.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
            DataXYPane.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
            DataXYPane.XAxis.Scale.FontSpec.Size = 13;
            DataXYPane.YAxis.Scale.FontSpec.Size = 15;
            DataXYPane.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
            DataXYPane.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.Black;
            DataXYPane.YAxis.Scale.FontSpec.IsBold = true;
            // IsFontsScaled = false keeps the font sizes set here fixed when the control is
            // resized.
            DataXYPane.IsFontsScaled = false;
            DataXYPane.YAxis.Title.Text = strAmp;
            // y2axis stops the extra axes from being added twice. AddYAxis appends, so without the
            // flag every call would grow YAxisList. The two new axes sit at indices 1 and 2 and
            // start hidden.
            if (y2axis == false)
            {
                DataXYPane.AddYAxis(strSlotBAmp);
                DataXYPane.AddYAxis(strSlotAAmp);

                DataXYPane.YAxisList[1].IsVisible = false;
                DataXYPane.YAxisList[2].IsVisible = false;
                DataXYPane.YAxisList[2].Scale.FontSpec.FontColor = System.Drawing.Color.Black;
                DataXYPane.YAxisList[1].Scale.FontSpec.FontColor = System.Drawing.Color.DarkBlue;
                DataXYPane.YAxisList[2].Title.FontSpec.Family = "Calibri";
                DataXYPane.YAxisList[1].Title.FontSpec.Family = "Calibri";
                DataXYPane.YAxisList[2].Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane.YAxisList[1].Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
                DataXYPane.YAxisList[1].Scale.FontSpec.IsBold = true;
                DataXYPane.YAxisList[2].Scale.FontSpec.IsBold = true;
                DataXYPane.YAxisList[1].Scale.FontSpec.Size = 15;
                DataXYPane.YAxisList[2].Scale.FontSpec.Size = 15;
                y2axis = true;
            }
            //for TimeView END
            DataXYPane_Double_Slot = zedGraph_double_slot.GraphPane;
            // Set the pane title
            DataXYPane_Double_Slot.Title.Text = "Slot B vs Time";
            // Set xaxis and  yaxis type and title
            DataXYPane_Double_Slot.XAxis.Type = AxisType.Linear;
            // The slot B pane gets the same labels and sizes as slot A, but no extra Y axes.
            DataXYPane_Double_Slot.XAxis.Title.Text = "Samples";
            DataXYPane_Double_Slot.XAxis.Title.FontSpec.Size = 13;
            DataXYPane_Double_Slot.YAxis.Title.FontSpec.Size = 13;
            DataXYPane_Double_Slot.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
            DataXYPane_Double_Slot.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
            DataXYPane_Double_Slot.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
            DataXYPane_Double_Slot.XAxis.Scale.FontSpec.Size = 13;
            DataXYPane_Double_Slot.YAxis.Scale.FontSpec.Size = 15;
            DataXYPane_Double_Slot.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
            DataXYPane_Double_Slot.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkBlue;
            DataXYPane_Double_Slot.YAxis.Scale.FontSpec.IsBold = true;
            DataXYPane_Double_Slot.IsFontsScaled = false;
            DataXYPane_Double_Slot.YAxis.Title.Text = strAmp;
            //for TimeView END
        }

        #region FFT graph initialize
        protected void FFT_Pane_initialize(ZedGraphControl zedGraphControl_FFT_SlotA, ZedGraphControl zedGraphControl_FFT_SlotB)
        {
            #region SlotA Initialise
            // Sets titles, fonts and colors on both FFT panes and stores them in FFT_Pane_A and
            // FFT_Pane_B. The axis type starts as linear here; fftGraphAxisChange may change it
            // later.
            FFT_Pane_A = zedGraphControl_FFT_SlotA.GraphPane;
            FFT_Pane_A.Title.Text = "ADPD Graph Slot-A";
            // Set xaGraphPane.XAxis.TitleAxis properties
            FFT_Pane_A.XAxis.Type = AxisType.Linear;
            FFT_Pane_A.XAxis.Title.Text = "Samples(Hz)";
            FFT_Pane_A.XAxis.Title.FontSpec.Size = 13;
            FFT_Pane_A.YAxis.Title.FontSpec.Size = 13;
            FFT_Pane_A.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
            FFT_Pane_A.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
            FFT_Pane_A.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
            FFT_Pane_A.XAxis.Scale.FontSpec.Size = 13;
            FFT_Pane_A.YAxis.Scale.FontSpec.Size = 13;
            FFT_Pane_A.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
            FFT_Pane_A.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
            FFT_Pane_A.IsFontsScaled = false;
            FFT_Pane_A.YAxis.Title.Text = "Amplitude";
            #endregion

            #region SlotB Initialize
            FFT_Pane_B = zedGraphControl_FFT_SlotB.GraphPane;
            FFT_Pane_B.Title.Text = "ADPD Graph Slot-B";
            // Set xaGraphPane.XAxis.TitleAxis properties
            FFT_Pane_B.XAxis.Type = AxisType.Linear;
            FFT_Pane_B.XAxis.Title.Text = "Samples(Hz)";
            FFT_Pane_B.XAxis.Title.FontSpec.Size = 13;
            FFT_Pane_B.YAxis.Title.FontSpec.Size = 13;
            FFT_Pane_B.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
            FFT_Pane_B.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
            FFT_Pane_B.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
            FFT_Pane_B.XAxis.Scale.FontSpec.Size = 13;
            FFT_Pane_B.YAxis.Scale.FontSpec.Size = 13;
            FFT_Pane_B.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
            FFT_Pane_B.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
            FFT_Pane_B.IsFontsScaled = false;
            FFT_Pane_B.YAxis.Title.Text = "Amplitude";
            // AxisChange recalculates the scale ranges after the settings change, and Invalidate
            // asks the controls to repaint.
            zedGraphControl_FFT_SlotA.AxisChange();
            zedGraphControl_FFT_SlotA.Invalidate();
            zedGraphControl_FFT_SlotB.AxisChange();
            zedGraphControl_FFT_SlotB.Invalidate();


            #endregion
        }
        #endregion
        #region LinearView FFT graph initialize resize
        protected void fftGraphAxisChange( ZedGraphControl zedGraphControl_FFT_SlotA , ZedGraphControl zedGraphControl_FFT_SlotB, int AxistypeSelectedIndex)
                                                   {
            #region SlotA Initialise
            // Rebuilds both FFT panes: it clears their curves, sets the axis types from XAxisScale
            // and YAxisScale (0 is log, 1 is linear), turns on autoscaling and binds five curves
            // per pane to the pFFTList point lists. AxistypeSelectedIndex 0 and 1 choose the same
            // type. Any other index or scale value leaves that axis type as it was.
            FFT_Pane_A = zedGraphControl_FFT_SlotA.GraphPane;

            FFT_Pane_A.CurveList.Clear();

            if (XAxisScale == 0)//Logarithimic
            {
                if (AxistypeSelectedIndex == 0) //CheckedIndex=0-->Nyquist graph is selected
                {
                    FFT_Pane_A.XAxis.Type = AxisType.Log;
                }
                else if (AxistypeSelectedIndex == 1) //CheckedIndex=1-->Normalised graph is selected
                {
                    FFT_Pane_A.XAxis.Type = AxisType.Log;
                }
            }
            else if (XAxisScale == 1) //Linear
            {
                if (AxistypeSelectedIndex == 0) //CheckedIndex=0-->Nyquist graph is selected
                {
                    FFT_Pane_A.XAxis.Type = AxisType.Linear;
                }
                else if (AxistypeSelectedIndex == 1) //CheckedIndex=1-->Normalised graph is selected
                {
                    FFT_Pane_A.XAxis.Type = AxisType.Linear;
                }
            }

            if (YAxisScale == 0)//Logarithimic
            {
                if (AxistypeSelectedIndex == 0) //CheckedIndex=0-->Nyquist graph is selected
                {
                   FFT_Pane_A.YAxis.Type = AxisType.Log;
                   
                }
                else if (AxistypeSelectedIndex == 1) //CheckedIndex=1-->Normalised graph is selected
                {
                    FFT_Pane_A.YAxis.Type = AxisType.Log;
                }
            }
            else if (YAxisScale == 1) //Linear
            {
                if (AxistypeSelectedIndex == 0) //CheckedIndex=0-->Nyquist graph is selected
                {
                    FFT_Pane_A.YAxis.Type = AxisType.Linear;
                }
                else if (AxistypeSelectedIndex == 1) //CheckedIndex=1-->Normalised graph is selected
                {
                    FFT_Pane_A.YAxis.Type = AxisType.Linear;
                }
            }

            // Automatic min and max let the scale follow the data after a switch between log and
            // linear.
            FFT_Pane_A.XAxis.Scale.MinAuto = true;
            FFT_Pane_A.XAxis.Scale.MaxAuto = true;
            FFT_Pane_A.YAxis.Scale.MaxAuto = true;
            FFT_Pane_A.YAxis.Scale.MinAuto = true;

            // Adds four channel curves and one sum curve, unnamed and without symbols, told apart
            // only by color. The returned items are kept in the FFT_Line fields.
            FFT_LineA_Ch1 = FFT_Pane_A.AddCurve("",pFFTListA_Ch1, System.Drawing.Color.DarkGoldenrod, SymbolType.None);
            FFT_LineA_Ch2 = FFT_Pane_A.AddCurve("", pFFTListA_Ch2, System.Drawing.Color.DarkCyan, SymbolType.None);
            FFT_LineA_Ch3 = FFT_Pane_A.AddCurve("", pFFTListA_Ch3, System.Drawing.Color.Indigo, SymbolType.None);
            FFT_LineA_Ch4 = FFT_Pane_A.AddCurve("", pFFTListA_Ch4, System.Drawing.Color.Black, SymbolType.None);
            FFT_Line_SumA = FFT_Pane_A.AddCurve("", pFFTList_SumA, System.Drawing.Color.DarkViolet, SymbolType.None);
            // The white fill and size 9 on the first curve's symbol take effect only if its symbol
            // type is later changed from None.
            FFT_LineA_Ch1.Symbol.Fill = new Fill(System.Drawing.Color.White, true);
            FFT_LineA_Ch1.Symbol.Size = 9.0F;
            // IsOpposite = false keeps tick marks off the opposite edge of the chart.
            FFT_Pane_A.YAxisList[0].MajorTic.IsOpposite = false;
            FFT_Pane_A.YAxisList[0].MinorTic.IsOpposite = false;
            FFT_Pane_A.XAxis.MajorTic.IsOpposite = false;
            FFT_Pane_A.XAxis.MinorTic.IsOpposite = false;
            FFT_Pane_A.XAxis.MinorTic.IsAllTics = true;
            FFT_Pane_A.XAxis.MajorTic.IsAllTics = true;
            FFT_Pane_A.YAxisList[0].MajorTic.IsAllTics = true;
            FFT_Pane_A.YAxisList[0].MinorTic.IsAllTics = true;
            // Pane A's grid is turned on only when the SHOW_GRAPH_GRID app setting is exactly
            // "DISABLE"; a missing key returns null and skips the branch. At this point FFT_Pane_B
            // still refers to the pane it held before the reassignment further down.
            if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
            {
                FFT_Pane_A.XAxis.MajorGrid.IsVisible = true;
                FFT_Pane_A.YAxis.MajorGrid.IsVisible = true;
                FFT_Pane_A.XAxis.MinorGrid.IsVisible = true;

                FFT_Pane_B.XAxis.MajorGrid.IsVisible = true;
                FFT_Pane_B.YAxis.MajorGrid.IsVisible = true;
                FFT_Pane_B.XAxis.MinorGrid.IsVisible = true;
            }
            #endregion

            #region SlotB Initialize
            // Slot B repeats the slot A steps with its own colors and point lists.
            FFT_Pane_B = zedGraphControl_FFT_SlotB.GraphPane;

            FFT_Pane_B.CurveList.Clear();

            if (XAxisScale == 0)//Logarithimic
            {
                if (AxistypeSelectedIndex == 0) //CheckedIndex=0-->Nyquist graph is selected
                {
                    FFT_Pane_B.XAxis.Type = AxisType.Log;
                }
                else if (AxistypeSelectedIndex == 1) //CheckedIndex=1-->Normalised graph is selected
                {
                    FFT_Pane_B.XAxis.Type = AxisType.Log;
                }
            }
            else if (XAxisScale == 1) //Linear
            {
                if (AxistypeSelectedIndex == 0) //CheckedIndex=0-->Nyquist graph is selected
                {
                    FFT_Pane_B.XAxis.Type = AxisType.Linear;
                }
                else if (AxistypeSelectedIndex == 1) //CheckedIndex=1-->Normalised graph is selected
                {
                    FFT_Pane_B.XAxis.Type = AxisType.Linear;
                }
            }

            if (YAxisScale == 0)//Logarithimic
            {
                if (AxistypeSelectedIndex == 0) //CheckedIndex=0-->Nyquist graph is selected
                {
                    FFT_Pane_B.YAxis.Type = AxisType.Log;
                }
                else if (AxistypeSelectedIndex == 1) //CheckedIndex=1-->Normalised graph is selected
                {
                    FFT_Pane_B.YAxis.Type = AxisType.Log;
                }
            }
            else if (YAxisScale == 1) //Linear
            {
                if (AxistypeSelectedIndex == 0) //CheckedIndex=0-->Nyquist graph is selected
                {
                    FFT_Pane_B.YAxis.Type = AxisType.Linear;
                }
                else if (AxistypeSelectedIndex == 1) //CheckedIndex=1-->Normalised graph is selected
                {
                    FFT_Pane_B.YAxis.Type = AxisType.Linear;
                }
            }

            FFT_Pane_B.XAxis.Scale.MinAuto = true;
            FFT_Pane_B.XAxis.Scale.MaxAuto = true;
            FFT_Pane_B.YAxis.Scale.MaxAuto = true;
            FFT_Pane_B.YAxis.Scale.MinAuto = true;

            FFT_LineB_Ch1 = FFT_Pane_B.AddCurve("", pFFTListB_Ch1, System.Drawing.Color.DeepSkyBlue, SymbolType.None);
            FFT_LineB_Ch2 = FFT_Pane_B.AddCurve("", pFFTListB_Ch2, System.Drawing.Color.Magenta, SymbolType.None);
            FFT_LineB_Ch3 = FFT_Pane_B.AddCurve("", pFFTListB_Ch3, System.Drawing.Color.DarkOrange, SymbolType.None);
            FFT_LineB_Ch4 = FFT_Pane_B.AddCurve("", pFFTListB_Ch4, System.Drawing.Color.DeepPink, SymbolType.None);
            FFT_Line_SumB = FFT_Pane_B.AddCurve("", pFFTList_SumB, System.Drawing.Color.Brown, SymbolType.None);
            FFT_LineB_Ch1.Symbol.Fill = new Fill(System.Drawing.Color.White, true);
            FFT_LineB_Ch1.Symbol.Size = 9.0F;
            FFT_Pane_B.YAxisList[0].MajorTic.IsOpposite = false;
            FFT_Pane_B.YAxisList[0].MinorTic.IsOpposite = false;
            FFT_Pane_B.XAxis.MajorTic.IsOpposite = false;
            FFT_Pane_B.XAxis.MinorTic.IsOpposite = false;
            FFT_Pane_B.XAxis.MinorTic.IsAllTics = true;
            FFT_Pane_B.XAxis.MajorTic.IsAllTics = true;
            FFT_Pane_B.YAxisList[0].MajorTic.IsAllTics = true;
            FFT_Pane_B.YAxisList[0].MinorTic.IsAllTics = true;
            // Slot B's grid lines are turned on regardless of the app setting.
            FFT_Pane_B.XAxis.MajorGrid.IsVisible = true;
            FFT_Pane_B.YAxis.MajorGrid.IsVisible = true;
            FFT_Pane_B.XAxis.MinorGrid.IsVisible = true;
            #endregion
        }
        #endregion

       
        #endregion
    }
}
