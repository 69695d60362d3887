/*
 * Turns one block of real samples per channel into a magnitude spectrum for a ZedGraph curve, and
 * marks the strongest bin with a frequency label. When cb_HPF is checked, each spectrum method
 * first runs the block through a zero-phase IIR filter, filtfilt for the A pane or filtfilt_B for
 * the B pane, and writes the result back into the caller's array. It then packs the samples as
 * interleaved real/imaginary pairs for Signal.FFT. Both filter routines read the shared
 * coefficient fields dv2, dv3 and b_a, and rebuild them through UpdateIIRCoeff whenever NormFreq
 * differs from PrevNormFreq. The spectrum methods also share positiveFreq, Effective_SF and
 * m_lock, so positiveFreq holds the magnitudes of whichever channel ran last.
 */
using Analog.DriverClasses;

using DotNETRoutines;
using MetroFramework.Controls;
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Windows.Forms;

using ZedGraph;

namespace Analog.Views
{
    public partial class SMOKE : TemplateViewClass, IViewsInterface
    {
        ///**********************FFT Function A Starts*************************///
        private void fftA_ch3(double[] outdata, ref IPointListEdit pFFTList)
        {
            // Builds the A pane's ch3 spectrum into pFFTList and adds a peak label to FFT_Pane_A.
            // If the filter fails, the error is logged and the raw block is transformed instead.
            // If the FFT fails, the method returns before pFFTList is cleared, so the curve keeps
            // its previous points. pFFTList is passed by ref but is only cleared and filled, never
            // reassigned.
            int cnt, n;
            // The buffer is twice the sample count because the FFT input holds each sample as a
            // real/imaginary pair. Samp_avg_filt_x_vector receives the filter output and has the
            // same length as the input.
            double[] x_vector_real = new double[outdata.Length * 2];
            double[] Samp_avg_filt_x_vector = new double[outdata.Length];
            double[] complexfft = null;

            // With filtering on, the filtered block overwrites outdata in place, so the caller's
            // array changes too. filtfilt throws on blocks shorter than 25 samples because its
            // padding reads index 24. In that case Array.Copy is skipped, outdata stays untouched
            // and the raw samples are transformed.
            if (cb_HPF.Checked)
            {
                try
                {
                    filtfilt(outdata, Samp_avg_filt_x_vector);
                    Array.Copy(Samp_avg_filt_x_vector, 0, outdata, 0, Samp_avg_filt_x_vector.Length);
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            }
            // Sample k goes to x_vector_real[2k] and a zero imaginary part goes to [2k + 1]. For
            // outdata {3, 5} this gives {3, 0, 5, 0}.
            cnt = 0;
            n = 0;
            while (cnt < outdata.Length)
            {
                x_vector_real[n] = outdata[cnt];
                x_vector_real[n + 1] = 0.0;
                cnt += 1;
                n += 2;
            }
            try
            {
                if (x_vector_real != null)
                {
                    // m_lock serialises only the Signal.FFT call across the spectrum methods. The
                    // filtering before it and the writes to positiveFreq after it run outside the
                    // lock.
                    lock (m_lock)
                    {
                        complexfft = Signal.FFT(x_vector_real);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                // Returning here skips pFFTList.Clear and the label code, so the plot keeps what
                // the previous call drew.
                return;
            }
            // The list is cleared only after a successful transform, so a failed FFT never leaves
            // the curve empty.
            pFFTList.Clear();

            Effective_SF = (SAMP_FREQUENCY * 2);
            // FFT_Step is the frequency spacing between plotted bins: Effective_SF divided by half
            // the output length, with the cast forcing floating-point division. For example, if
            // SAMP_FREQUENCY were 100 and complexfft held 2048 values, Effective_SF is 200 and
            // FFT_Step is 200 / 1024 = 0.1953125.
            var FFT_Step = (double)Effective_SF / (complexfft.Length / 2);
            // positiveFreq is reused across calls and channels. Zeroing it first stops entries
            // beyond the bins written below from carrying older values. It needs at least
            // complexfft.Length / 4 entries; a shorter array throws inside the try below, leaving
            // pFFTList partly filled and no label added.
            Array.Clear(positiveFreq, 0, positiveFreq.Length);

            try
            {
                double maxval = 0.0;
                double maxfreq = 0.0;
                var i = 0;

                // i steps by 2 over the first half of the output, so bin k = i / 2 runs from 0 to
                // complexfft.Length / 4 - 1. complexfft[i] and [i + 1] are that bin's real and
                // imaginary parts. With 2048 values, i stops at 1022, giving 512 bins from 0 to
                // about 99.8.
                while (i < (complexfft.Length / 2))
                {
                    positiveFreq[i / 2] = DotNETRoutines.Math.Mag(complexfft[i], complexfft[i + 1]);
                    // Bin 0 is stored in positiveFreq but not plotted, so the curve starts at
                    // FFT_Step.
                    if (i > 0)
                    {
                        pFFTList.Add(i / 2 * FFT_Step, positiveFreq[i / 2]);
                    }

                    // The peak search ignores bins at or below 0.7 on the frequency axis, which
                    // keeps bin 0 and its neighbours out. With FFT_Step 0.1953125, bin 3 (0.586)
                    // is skipped and bin 4 (0.781) is the first one checked. The strict > keeps
                    // the lowest-frequency bin among equal maxima.
                    if ((i / 2 * FFT_Step) > 0.7)
                    {
                        if (positiveFreq[i / 2] > maxval)
                        {
                            maxval = positiveFreq[i / 2];
                            // The value is rounded to two decimals for the label text and is also
                            // used as the label's x position, so 0.78125 becomes 0.78.
                            maxfreq = System.Math.Round(i / 2 * FFT_Step, 2);
                        }
                    }
                    i = i + 2;
                }

                // If no bin passes both tests (every magnitude is 0, or no bin lies above 0.7),
                // the label reads "0 Hz" at the origin. Left/bottom alignment anchors the text's
                // lower-left corner on the peak point, so the text sits above and to the right of
                // the peak.
                textA_ch3 = new TextObj(maxfreq + " Hz", maxfreq, maxval, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
                textA_ch3.ZOrder = ZOrder.A_InFront;
                textA_ch3.FontSpec.Border.IsVisible = false;
                textA_ch3.FontSpec.Size = 14;
                textA_ch3.FontSpec.IsBold = true;
                textA_ch3.FontSpec.FontColor = System.Drawing.Color.White;
                textA_ch3.FontSpec.Fill.IsVisible = false;
                // The fill colour differs per method (red here, black for ch4, dark violet for
                // Sum), which tells the labels apart on the shared A pane.
                textA_ch3.FontSpec.Fill = new Fill(System.Drawing.Color.Red, true);
                // A new label is appended on every call. This method does not remove the label
                // added by its previous call, and textA_ch3 keeps a reference only to the newest
                // one.
                FFT_Pane_A.GraphObjList.Add(textA_ch3);

                Console.WriteLine("2: " + maxfreq);
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception = " + exception);
            }
        }

        /// <summary>
        /// Runs the same pipeline as the ch3 method, for the ch4 block on the same A pane with the
        /// same filtfilt coefficients. Only the label field, its black fill and the console tag
        /// differ. Both methods write positiveFreq and Effective_SF, so the one that runs last
        /// leaves its values there.
        /// </summary>
        private void fftA_ch4(double[] outdata, ref IPointListEdit pFFTList)
        {
            int cnt, n;
            double[] x_vector_real = new double[outdata.Length * 2];
            double[] Samp_avg_filt_x_vector = new double[outdata.Length];
            double[] complexfft = null;

            // Filtering rewrites outdata in place, so a caller that reuses the array for display
            // sees the filtered values afterwards.
            if (cb_HPF.Checked)
            {
                try
                {
                    filtfilt(outdata, Samp_avg_filt_x_vector);
                    Array.Copy(Samp_avg_filt_x_vector, 0, outdata, 0, Samp_avg_filt_x_vector.Length);
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            }
            cnt = 0;
            n = 0;
            // This interleaves real samples with zero imaginary parts, so an N-sample block
            // becomes 2N doubles.
            while (cnt < outdata.Length)
            {
                x_vector_real[n] = outdata[cnt];
                x_vector_real[n + 1] = 0.0;
                cnt += 1;
                n += 2;
            }
            try
            {
                if (x_vector_real != null)
                {
                    lock (m_lock)
                    {
                        complexfft = Signal.FFT(x_vector_real);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }
            // This line is reached only when Signal.FFT succeeded. Otherwise the earlier return
            // leaves the curve unchanged.
            pFFTList.Clear();

            Effective_SF = (SAMP_FREQUENCY * 2);
            var FFT_Step = (double)Effective_SF / (complexfft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);

            try
            {
                double maxval = 0.0;
                double maxfreq = 0.0;
                var i = 0;

                // Each pass reads one complex bin as two adjacent doubles. Only bins from the
                // first half of the output are plotted and searched.
                while (i < (complexfft.Length / 2))
                {
                    positiveFreq[i / 2] = DotNETRoutines.Math.Mag(complexfft[i], complexfft[i + 1]);
                    if (i > 0)
                    {
                        pFFTList.Add(i / 2 * FFT_Step, positiveFreq[i / 2]);
                    }

                    // The same 0.7 cutoff as on pane A's other channels applies, so the label
                    // ignores the lowest bins even when they are the largest.
                    if ((i / 2 * FFT_Step) > 0.7)
                    {
                        if (positiveFreq[i / 2] > maxval)
                        {
                            maxval = positiveFreq[i / 2];
                            maxfreq = System.Math.Round(i / 2 * FFT_Step, 2);
                        }
                    }
                    i = i + 2;
                }

                textA_ch4 = new TextObj(maxfreq + " Hz", maxfreq, maxval, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
                textA_ch4.ZOrder = ZOrder.A_InFront;
                textA_ch4.FontSpec.Border.IsVisible = false;
                textA_ch4.FontSpec.Size = 14;
                textA_ch4.FontSpec.IsBold = true;
                textA_ch4.FontSpec.FontColor = System.Drawing.Color.White;
                textA_ch4.FontSpec.Fill.IsVisible = false;
                textA_ch4.FontSpec.Fill = new Fill(System.Drawing.Color.Black, true);
                // The label is added to pane A alongside those from the ch3 and Sum methods.
                FFT_Pane_A.GraphObjList.Add(textA_ch4);
                Console.WriteLine("3: " + maxfreq);
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception = " + exception);
            }
        }

        /// <summary>
        /// Runs the A-pane pipeline for the Sum block and labels its peak with a dark violet fill.
        /// It shares filtfilt with the other A-pane methods, so whichever of them first sees a
        /// changed NormFreq rebuilds the coefficients for all of them.
        /// </summary>
        private void fftA_Sum(double[] outdata, ref IPointListEdit pFFTList)
        {
            int cnt, n;
            double[] x_vector_real = new double[outdata.Length * 2];
            double[] Samp_avg_filt_x_vector = new double[outdata.Length];
            double[] complexfft = null;

            if (cb_HPF.Checked)
            {
                try
                {
                    filtfilt(outdata, Samp_avg_filt_x_vector);
                    // The filtered Sum block replaces the caller's data before the transform.
                    Array.Copy(Samp_avg_filt_x_vector, 0, outdata, 0, Samp_avg_filt_x_vector.Length);
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            }
            cnt = 0;
            n = 0;
            while (cnt < outdata.Length)
            {
                x_vector_real[n] = outdata[cnt];
                x_vector_real[n + 1] = 0.0;
                cnt += 1;
                n += 2;
            }
            try
            {
                if (x_vector_real != null)
                {
                    lock (m_lock)
                    {
                        complexfft = Signal.FFT(x_vector_real);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }
            // Old points are dropped only once the new transform exists.
            pFFTList.Clear();

            Effective_SF = (SAMP_FREQUENCY * 2);
            var FFT_Step = (double)Effective_SF / (complexfft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);

            try
            {
                double maxval = 0.0;
                double maxfreq = 0.0;
                var i = 0;

                // The loop bound is complexfft.Length / 2 doubles, which covers complexfft.Length
                // / 4 complex bins.
                while (i < (complexfft.Length / 2))
                {
                    positiveFreq[i / 2] = DotNETRoutines.Math.Mag(complexfft[i], complexfft[i + 1]);
                    if (i > 0)
                    {
                        pFFTList.Add(i / 2 * FFT_Step, positiveFreq[i / 2]);
                    }

                    if ((i / 2 * FFT_Step) > 0.7)
                    {
                        if (positiveFreq[i / 2] > maxval)
                        {
                            maxval = positiveFreq[i / 2];
                            maxfreq = System.Math.Round(i / 2 * FFT_Step, 2);
                        }
                    }
                    i = i + 2;
                }

                textA_Sum = new TextObj(maxfreq + " Hz", maxfreq, maxval, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
                textA_Sum.ZOrder = ZOrder.A_InFront;
                textA_Sum.FontSpec.Border.IsVisible = false;
                textA_Sum.FontSpec.Size = 14;
                textA_Sum.FontSpec.IsBold = true;
                textA_Sum.FontSpec.FontColor = System.Drawing.Color.White;
                textA_Sum.FontSpec.Fill.IsVisible = false;
                textA_Sum.FontSpec.Fill = new Fill(System.Drawing.Color.DarkViolet, true);
                // Each call adds one more label object to FFT_Pane_A.
                FFT_Pane_A.GraphObjList.Add(textA_Sum);

                Console.WriteLine("0: " + maxfreq);
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception = " + exception);
            }
        }

        ///**********************FFT Function A Ends*************************///

        ///**********************FFT Function B Starts*************************///

        private void fftB_ch1(double[] outdata, ref IPointListEdit pFFTList)
        {
            // This is the pane B counterpart of the A methods. The steps are identical except that
            // filtering goes through filtfilt_B and the label goes to FFT_Pane_B with a sky blue
            // fill. filtfilt_B uses the same dv2, dv3, b_a and NormFreq as filtfilt, so both panes
            // are filtered with the same coefficients.
            int cnt, n;
            double[] x_vector_real = new double[outdata.Length * 2];
            double[] Samp_avg_filt_x_vector = new double[outdata.Length];
            double[] complexfft = null;

            if (cb_HPF.Checked)
            {
                try
                {
                    // A short block makes filtfilt_B throw before Array.Copy, so the unfiltered
                    // samples go on to the FFT.
                    filtfilt_B(outdata, Samp_avg_filt_x_vector);
                    Array.Copy(Samp_avg_filt_x_vector, 0, outdata, 0, Samp_avg_filt_x_vector.Length);
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            }
            cnt = 0;
            n = 0;
            while (cnt < outdata.Length)
            {
                x_vector_real[n] = outdata[cnt];
                x_vector_real[n + 1] = 0.0;
                cnt += 1;
                n += 2;
            }
            try
            {
                if (x_vector_real != null)
                {
                    lock (m_lock)
                    {
                        complexfft = Signal.FFT(x_vector_real);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }
            pFFTList.Clear();

            Effective_SF = (SAMP_FREQUENCY * 2);
            // Effective_SF is reassigned here, so this field always reflects the most recent
            // spectrum call on either pane.
            var FFT_Step = (double)Effective_SF / (complexfft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);

            try
            {
                double maxval = 0.0;
                double maxfreq = 0.0;
                var i = 0;

                while (i < (complexfft.Length / 2))
                {
                    positiveFreq[i / 2] = DotNETRoutines.Math.Mag(complexfft[i], complexfft[i + 1]);
                    if (i > 0)
                    {
                        pFFTList.Add(i / 2 * FFT_Step, positiveFreq[i / 2]);
                    }

                    if ((i / 2 * FFT_Step) > 0.7)
                    {
                        if (positiveFreq[i / 2] > maxval)
                        {
                            maxval = positiveFreq[i / 2];
                            maxfreq = System.Math.Round(i / 2 * FFT_Step, 2);
                        }
                    }
                    i = i + 2;
                }

                textB_ch1 = new TextObj(maxfreq + " Hz", maxfreq, maxval, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
                textB_ch1.ZOrder = ZOrder.A_InFront;
                textB_ch1.FontSpec.Border.IsVisible = false;
                textB_ch1.FontSpec.Size = 14;
                textB_ch1.FontSpec.IsBold = true;
                textB_ch1.FontSpec.FontColor = System.Drawing.Color.White;
                textB_ch1.FontSpec.Fill.IsVisible = false;
                textB_ch1.FontSpec.Fill = new Fill(System.Drawing.Color.SkyBlue, true);
                // The label lands on pane B, not pane A, so its position is read against pane B's
                // axes.
                FFT_Pane_B.GraphObjList.Add(textB_ch1);
                Console.WriteLine("B: " + maxfreq);
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception = " + exception);
            }
        }

        /// <summary>
        /// Handles the B-pane ch2 block with the same steps as the ch1 method, labelled with a
        /// magenta fill.
        /// </summary>
        private void fftB_ch2(double[] outdata, ref IPointListEdit pFFTList)
        {
            int cnt, n;
            double[] x_vector_real = new double[outdata.Length * 2];
            double[] Samp_avg_filt_x_vector = new double[outdata.Length];
            double[] complexfft = null;

            if (cb_HPF.Checked)
            {
                try
                {
                    filtfilt_B(outdata, Samp_avg_filt_x_vector);
                    Array.Copy(Samp_avg_filt_x_vector, 0, outdata, 0, Samp_avg_filt_x_vector.Length);
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            }
            cnt = 0;
            n = 0;
            // The interleaved buffer keeps index 2k for the sample and 2k + 1 for its zero
            // imaginary part.
            while (cnt < outdata.Length)
            {
                x_vector_real[n] = outdata[cnt];
                x_vector_real[n + 1] = 0.0;
                cnt += 1;
                n += 2;
            }
            try
            {
                if (x_vector_real != null)
                {
                    lock (m_lock)
                    {
                        complexfft = Signal.FFT(x_vector_real);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }
            // A failed FFT returned above, so the list is only emptied when new points will
            // follow.
            pFFTList.Clear();

            Effective_SF = (SAMP_FREQUENCY * 2);
            var FFT_Step = (double)Effective_SF / (complexfft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);

            try
            {
                double maxval = 0.0;
                double maxfreq = 0.0;
                var i = 0;

                while (i < (complexfft.Length / 2))
                {
                    positiveFreq[i / 2] = DotNETRoutines.Math.Mag(complexfft[i], complexfft[i + 1]);
                    if (i > 0)
                    {
                        pFFTList.Add(i / 2 * FFT_Step, positiveFreq[i / 2]);
                    }

                    // Bins at or below 0.7 are still plotted but never become the labelled peak.
                    if ((i / 2 * FFT_Step) > 0.7)
                    {
                        if (positiveFreq[i / 2] > maxval)
                        {
                            maxval = positiveFreq[i / 2];
                            maxfreq = System.Math.Round(i / 2 * FFT_Step, 2);
                        }
                    }
                    i = i + 2;
                }

                textB_ch2 = new TextObj(maxfreq + " Hz", maxfreq, maxval, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
                textB_ch2.ZOrder = ZOrder.A_InFront;
                textB_ch2.FontSpec.Border.IsVisible = false;
                textB_ch2.FontSpec.Size = 14;
                textB_ch2.FontSpec.IsBold = true;
                textB_ch2.FontSpec.FontColor = System.Drawing.Color.White;
                textB_ch2.FontSpec.Fill.IsVisible = false;
                // Magenta distinguishes this channel's label from the other pane B labels.
                textB_ch2.FontSpec.Fill = new Fill(System.Drawing.Color.Magenta, true);
                FFT_Pane_B.GraphObjList.Add(textB_ch2);
                Console.WriteLine("B: " + maxfreq);
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception = " + exception);
            }
        }

        /// <summary>
        /// Handles the B-pane ch3 block with the same steps, labelled with an orange fill.
        /// </summary>
        private void fftB_ch3(double[] outdata, ref IPointListEdit pFFTList)
        {
            int cnt, n;
            double[] x_vector_real = new double[outdata.Length * 2];
            double[] Samp_avg_filt_x_vector = new double[outdata.Length];
            double[] complexfft = null;

            if (cb_HPF.Checked)
            {
                try
                {
                    // The filter output is copied back over outdata only when filtfilt_B
                    // completes.
                    filtfilt_B(outdata, Samp_avg_filt_x_vector);
                    Array.Copy(Samp_avg_filt_x_vector, 0, outdata, 0, Samp_avg_filt_x_vector.Length);
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            }
            cnt = 0;
            n = 0;
            while (cnt < outdata.Length)
            {
                x_vector_real[n] = outdata[cnt];
                x_vector_real[n + 1] = 0.0;
                cnt += 1;
                n += 2;
            }
            try
            {
                if (x_vector_real != null)
                {
                    lock (m_lock)
                    {
                        complexfft = Signal.FFT(x_vector_real);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }
            pFFTList.Clear();

            Effective_SF = (SAMP_FREQUENCY * 2);
            var FFT_Step = (double)Effective_SF / (complexfft.Length / 2);
            // Clearing the shared magnitude buffer removes the previous channel's values before
            // this channel's bins are written.
            Array.Clear(positiveFreq, 0, positiveFreq.Length);

            try
            {
                double maxval = 0.0;
                double maxfreq = 0.0;
                var i = 0;

                while (i < (complexfft.Length / 2))
                {
                    positiveFreq[i / 2] = DotNETRoutines.Math.Mag(complexfft[i], complexfft[i + 1]);
                    if (i > 0)
                    {
                        pFFTList.Add(i / 2 * FFT_Step, positiveFreq[i / 2]);
                    }

                    if ((i / 2 * FFT_Step) > 0.7)
                    {
                        if (positiveFreq[i / 2] > maxval)
                        {
                            maxval = positiveFreq[i / 2];
                            // The peak frequency is rounded to two decimals, and the label uses
                            // the rounded value both as text and as its x coordinate.
                            maxfreq = System.Math.Round(i / 2 * FFT_Step, 2);
                        }
                    }
                    i = i + 2;
                }

                textB_ch3 = new TextObj(maxfreq + " Hz", maxfreq, maxval, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
                textB_ch3.ZOrder = ZOrder.A_InFront;
                textB_ch3.FontSpec.Border.IsVisible = false;
                textB_ch3.FontSpec.Size = 14;
                textB_ch3.FontSpec.IsBold = true;
                textB_ch3.FontSpec.FontColor = System.Drawing.Color.White;
                textB_ch3.FontSpec.Fill.IsVisible = false;
                // This channel's label is drawn with an orange fill.
                textB_ch3.FontSpec.Fill = new Fill(System.Drawing.Color.Orange, true);
                FFT_Pane_B.GraphObjList.Add(textB_ch3);
                Console.WriteLine("B: " + maxfreq);
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception = " + exception);
            }
        }

        /// <summary>
        /// Handles the B-pane ch4 block with the same steps, labelled with a deep pink fill.
        /// </summary>
        private void fftB_ch4(double[] outdata, ref IPointListEdit pFFTList)
        {
            int cnt, n;
            double[] x_vector_real = new double[outdata.Length * 2];
            double[] Samp_avg_filt_x_vector = new double[outdata.Length];
            double[] complexfft = null;

            if (cb_HPF.Checked)
            {
                try
                {
                    filtfilt_B(outdata, Samp_avg_filt_x_vector);
                    Array.Copy(Samp_avg_filt_x_vector, 0, outdata, 0, Samp_avg_filt_x_vector.Length);
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            }
            cnt = 0;
            n = 0;
            while (cnt < outdata.Length)
            {
                x_vector_real[n] = outdata[cnt];
                x_vector_real[n + 1] = 0.0;
                cnt += 1;
                n += 2;
            }
            try
            {
                if (x_vector_real != null)
                {
                    lock (m_lock)
                    {
                        // The lock guards only the transform, so other spectrum calls may still
                        // touch positiveFreq concurrently.
                        complexfft = Signal.FFT(x_vector_real);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }
            pFFTList.Clear();

            Effective_SF = (SAMP_FREQUENCY * 2);
            var FFT_Step = (double)Effective_SF / (complexfft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);

            try
            {
                double maxval = 0.0;
                double maxfreq = 0.0;
                var i = 0;

                while (i < (complexfft.Length / 2))
                {
                    positiveFreq[i / 2] = DotNETRoutines.Math.Mag(complexfft[i], complexfft[i + 1]);
                    if (i > 0)
                    {
                        // Bins from k = 1 up are plotted at x = k * FFT_Step.
                        pFFTList.Add(i / 2 * FFT_Step, positiveFreq[i / 2]);
                    }

                    if ((i / 2 * FFT_Step) > 0.7)
                    {
                        if (positiveFreq[i / 2] > maxval)
                        {
                            maxval = positiveFreq[i / 2];
                            maxfreq = System.Math.Round(i / 2 * FFT_Step, 2);
                        }
                    }
                    i = i + 2;
                }

                textB_ch4 = new TextObj(maxfreq + " Hz", maxfreq, maxval, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
                textB_ch4.ZOrder = ZOrder.A_InFront;
                textB_ch4.FontSpec.Border.IsVisible = false;
                textB_ch4.FontSpec.Size = 14;
                textB_ch4.FontSpec.IsBold = true;
                textB_ch4.FontSpec.FontColor = System.Drawing.Color.White;
                textB_ch4.FontSpec.Fill.IsVisible = false;
                // This channel's label is drawn with a deep pink fill.
                textB_ch4.FontSpec.Fill = new Fill(System.Drawing.Color.DeepPink, true);
                FFT_Pane_B.GraphObjList.Add(textB_ch4);
                Console.WriteLine("B: " + maxfreq);
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception = " + exception);
            }
        }

        /// <summary>
        /// Handles the B-pane Sum block with the same steps, labelled with a brown fill.
        /// </summary>
        private void fftB_Sum(double[] outdata, ref IPointListEdit pFFTList)
        {
            int cnt, n;
            double[] x_vector_real = new double[outdata.Length * 2];
            double[] Samp_avg_filt_x_vector = new double[outdata.Length];
            double[] complexfft = null;

            if (cb_HPF.Checked)
            {
                try
                {
                    // This uses the pane B filter routine, which shares its coefficient state with
                    // filtfilt.
                    filtfilt_B(outdata, Samp_avg_filt_x_vector);
                    Array.Copy(Samp_avg_filt_x_vector, 0, outdata, 0, Samp_avg_filt_x_vector.Length);
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            }
            cnt = 0;
            n = 0;
            while (cnt < outdata.Length)
            {
                x_vector_real[n] = outdata[cnt];
                x_vector_real[n + 1] = 0.0;
                cnt += 1;
                n += 2;
            }
            try
            {
                if (x_vector_real != null)
                {
                    lock (m_lock)
                    {
                        complexfft = Signal.FFT(x_vector_real);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }
            pFFTList.Clear();

            Effective_SF = (SAMP_FREQUENCY * 2);
            var FFT_Step = (double)Effective_SF / (complexfft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);

            try
            {
                double maxval = 0.0;
                double maxfreq = 0.0;
                var i = 0;

                while (i < (complexfft.Length / 2))
                {
                    // The stored value is the magnitude of bin i / 2, computed from its real and
                    // imaginary parts.
                    positiveFreq[i / 2] = DotNETRoutines.Math.Mag(complexfft[i], complexfft[i + 1]);
                    if (i > 0)
                    {
                        pFFTList.Add(i / 2 * FFT_Step, positiveFreq[i / 2]);
                    }

                    if ((i / 2 * FFT_Step) > 0.7)
                    {
                        if (positiveFreq[i / 2] > maxval)
                        {
                            maxval = positiveFreq[i / 2];
                            maxfreq = System.Math.Round(i / 2 * FFT_Step, 2);
                        }
                    }
                    i = i + 2;
                }

                textB_Sum = new TextObj(maxfreq + " Hz", maxfreq, maxval, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
                textB_Sum.ZOrder = ZOrder.A_InFront;
                textB_Sum.FontSpec.Border.IsVisible = false;
                textB_Sum.FontSpec.Size = 14;
                textB_Sum.FontSpec.IsBold = true;
                textB_Sum.FontSpec.FontColor = System.Drawing.Color.White;
                textB_Sum.FontSpec.Fill.IsVisible = false;
                textB_Sum.FontSpec.Fill = new Fill(System.Drawing.Color.Brown, true);
                // Like the others, this appends a new label each call and stores only the newest
                // one in textB_Sum.
                FFT_Pane_B.GraphObjList.Add(textB_Sum);
                Console.WriteLine("B: " + maxfreq);
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception = " + exception);
            }
        }

        /// <summary>
        /// Filters in both directions: it pads the block at each end, runs filter forwards,
        /// reverses, runs it again, reverses back, and copies the unpadded middle into y_out.
        /// Running the same IIR filter both ways cancels its phase shift. x_in is only read; it
        /// must hold at least 25 samples, and y_out must hold at least x_in.Length entries.
        /// </summary>
        private void filtfilt(double[] x_in, double[] y_out)
        {
            double firstOrderExtrapolation, lastOrderExtrapolation;

            // The 48 extra slots hold 24 padding samples before the block and 24 after it. b and a
            // hold 9 coefficients each, and luiVals holds the 8 filter states that go with them.
            var extendedSignal = new double[x_in.Length + (3 * 16)];
            double[] b = new double[4 * 2 + 1];
            double[] a = new double[4 * 2 + 1];
            var luiVals = new double[4 * 2];

            #region IIR Coefficient UPdate

            // Coefficients are rebuilt only when either NormFreq entry changed since the last
            // rebuild. Storing the values in PrevNormFreq afterwards lets the next call skip the
            // work.
            if (PrevNormFreq[0] != NormFreq[0] || PrevNormFreq[1] != NormFreq[1])
            {
                UpdateIIRCoeff();
                PrevNormFreq[0] = NormFreq[0];
                PrevNormFreq[1] = NormFreq[1];
            }

            #endregion IIR Coefficient UPdate

            var forwardsFilteredSignal = new double[x_in.Length + (3 * 16)];
            var backFilteredSignal = new double[x_in.Length + (3 * 16)];

            // calculate the approximate first and last element of the extrapolated signal

            firstOrderExtrapolation = 2 * x_in[0];
            lastOrderExtrapolation = 2 * x_in[x_in.Length - 1];

            // calculated the extrapolated signal

            for (var i = 0; i < 3 * 8; ++i)
            {
                // The front padding reflects the block through its first sample: slot i gets
                // 2*x[0] - x[24 - i], using x[24] down to x[1]. For a ramp x[k] = k + 1 this gives
                // -23, -22, … 0, which continues smoothly into x[0] = 1, so the filter sees no
                // jump at the start.
                extendedSignal[i] = firstOrderExtrapolation - x_in[3 * 8 - i];
            }

            // The original samples occupy slots 24 through 24 + N - 1.
            Array.Copy(x_in, 0, extendedSignal, 3 * 8, x_in.Length);

            for (var i = 0; i < 3 * 8; ++i)
            {
                // The back padding reflects the block through its last sample: slot 24 + N + i
                // gets 2*x[N-1] - x[N-2-i], using x[N-2] down to x[N-25]. This read goes out of
                // range when N is below 25.
                extendedSignal[i + 3 * 8 + x_in.Length] = lastOrderExtrapolation - x_in[x_in.Length - 2 - i];
            }

            // apply the forwards filtering

            for (var i = 0; i < (4 * 2 + 1); i++)
            {
                // b is loaded from dv2 and a from dv3, the arrays that UpdateIIRCoeff fills.
                b[i] = dv2[i];
            }
            for (var i = 0; i < (4 * 2 + 1); i++)
            {
                a[i] = dv3[i];
            }

            for (var i = 0; i < 4 * 2; i++)
            {
                // The initial states are b_a scaled by the first padded sample. This starts the
                // filter as if it had already settled on that value, so most of the start-up
                // transient falls in the discarded padding.
                luiVals[i] = b_a[i] * extendedSignal[0];
            }

            // filter gets this copy as its input. extendedSignal, passed last, is the array
            // reversed and read afterwards, so it carries the forward result.
            Array.Copy(extendedSignal, 0, forwardsFilteredSignal, 0, x_in.Length + (3 * 16));

            filter(b, a, forwardsFilteredSignal, luiVals, extendedSignal);

            // Reversing the forward result makes the second pass run from the end of the block
            // back to its start.
            flipud(extendedSignal);

            // apply the backwards filtering

            for (var i = 0; i < (4 * 2 + 1); i++)
            {
                // The coefficients are reloaded so the backward pass uses exactly the dv2/dv3
                // values the forward pass used.
                b[i] = dv2[i];
            }
            for (var i = 0; i < (4 * 2 + 1); i++)
            {
                a[i] = dv3[i];
            }
            for (var i = 0; i < 4 * 2; i++)
            {
                // The states are recomputed from the first element of the reversed forward output,
                // which is the last forward-filtered sample.
                luiVals[i] = b_a[i] * extendedSignal[0];
            }
            Array.Copy(extendedSignal, 0, backFilteredSignal, 0, x_in.Length + (3 * 16));
            filter(b, a, backFilteredSignal, luiVals, extendedSignal);
            flipud(extendedSignal);
            // After flipping back into original order, the copy skips the 24 front padding slots
            // and takes exactly N samples, dropping both paddings.
            Array.Copy(extendedSignal, 0 + 3 * 8, y_out, 0, x_in.Length);
        }

        /// <summary>
        /// Repeats filtfilt line for line and is used by the pane B methods. It reads, and may
        /// rebuild, the same shared coefficient fields, so a NormFreq change is picked up by
        /// whichever of the two routines runs first.
        /// </summary>
        private void filtfilt_B(double[] x_in, double[] y_out)
        {
            double firstOrderExtrapolation, lastOrderExtrapolation;

            var extendedSignal = new double[x_in.Length + (3 * 16)];
            double[] b = new double[4 * 2 + 1];
            double[] a = new double[4 * 2 + 1];
            var luiVals = new double[4 * 2];

            #region IIR Coefficient UPdate

            // This check shares PrevNormFreq with filtfilt, so a rebuild done by either routine
            // prevents a second rebuild in the other.
            if (PrevNormFreq[0] != NormFreq[0] || PrevNormFreq[1] != NormFreq[1])
            {
                UpdateIIRCoeff();
                PrevNormFreq[0] = NormFreq[0];
                PrevNormFreq[1] = NormFreq[1];
            }

            #endregion IIR Coefficient UPdate

            var forwardsFilteredSignal = new double[x_in.Length + (3 * 16)];
            var backFilteredSignal = new double[x_in.Length + (3 * 16)];

            // calculate the approximate first and last element of the extrapolated signal

            firstOrderExtrapolation = 2 * x_in[0];
            lastOrderExtrapolation = 2 * x_in[x_in.Length - 1];

            // calculated the extrapolated signal

            for (var i = 0; i < 3 * 8; ++i)
            {
                // The padding is the same odd reflection through x[0] as in filtfilt, so x_in
                // needs at least 25 samples.
                extendedSignal[i] = firstOrderExtrapolation - x_in[3 * 8 - i];
            }

            Array.Copy(x_in, 0, extendedSignal, 3 * 8, x_in.Length);

            for (var i = 0; i < 3 * 8; ++i)
            {
                // The tail reflection through the last sample reads back to x[N-25].
                extendedSignal[i + 3 * 8 + x_in.Length] = lastOrderExtrapolation - x_in[x_in.Length - 2 - i];
            }

            // apply the forwards filtering

            for (var i = 0; i < (4 * 2 + 1); i++)
            {
                b[i] = dv2[i];
            }
            for (var i = 0; i < (4 * 2 + 1); i++)
            {
                a[i] = dv3[i];
            }

            for (var i = 0; i < 4 * 2; i++)
            {
                // The states are scaled by the first padded value so the forward pass starts
                // settled.
                luiVals[i] = b_a[i] * extendedSignal[0];
            }

            Array.Copy(extendedSignal, 0, forwardsFilteredSignal, 0, x_in.Length + (3 * 16));

            filter(b, a, forwardsFilteredSignal, luiVals, extendedSignal);

            flipud(extendedSignal);

            // apply the backwards filtering

            for (var i = 0; i < (4 * 2 + 1); i++)
            {
                b[i] = dv2[i];
            }
            for (var i = 0; i < (4 * 2 + 1); i++)
            {
                a[i] = dv3[i];
            }
            for (var i = 0; i < 4 * 2; i++)
            {
                luiVals[i] = b_a[i] * extendedSignal[0];
            }
            Array.Copy(extendedSignal, 0, backFilteredSignal, 0, x_in.Length + (3 * 16));
            filter(b, a, backFilteredSignal, luiVals, extendedSignal);
            flipud(extendedSignal);
            // Only the middle N samples, in original order, reach y_out.
            Array.Copy(extendedSignal, 0 + 3 * 8, y_out, 0, x_in.Length);
        }

        /// <summary>
        /// Rebuilds the coefficient fields from the two NormFreq values at order 4. dv2 gets the
        /// ccof_bwbp values multiplied by Scalfac, dv3 is replaced by the dcof_bwbp array, and b_a
        /// is derived from both. Calling this directly does not update PrevNormFreq, so the next
        /// filter call rebuilds again if NormFreq still differs from PrevNormFreq.
        /// </summary>
        public void UpdateIIRCoeff()
        {
            // Calculate IIR coefficients

            #region dc_HPF Case

            Scalfac = sf_bwbp(4, NormFreq[0], NormFreq[1]);
            var dcof_low_HPF = ccof_bwbp(4);
            dv3 = dcof_bwbp(4, NormFreq[0], NormFreq[1]);
            // dv2 is written in place, so it must already hold at least 9 entries. dv3, by
            // contrast, is reassigned to the returned array.
            for (var i = 0; i < (4 * 2 + 1); i++)
            {
                dv2[i] = dcof_low_HPF[i] * Scalfac;
            }

            #endregion dc_HPF Case

            // b_a depends on the finished dv2 and dv3, so this call has to follow both updates.
            // The filter routines read its first 8 entries for their initial states.
            b_a_coeffgen(4, dv2, dv3, ref b_a);
        }
    }
}
