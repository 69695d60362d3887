/*
 * Turns blocks of raw channel samples into magnitude spectra for two frequency panes, and keeps
 * the graph state in step with the selected tab. The tab handler records which view is active,
 * passes that name to m_udp, and locks the high-pass controls while a partial progress run is
 * shown in the frequency view. Each of the nine fft methods takes one channel's samples and, when
 * the high-pass box is ticked, runs filtfilt (pane A) or filtfilt_B (pane B) over them in place.
 * It then packs the samples as interleaved real/imaginary pairs, transforms them under m_lock,
 * rewrites the caller's point list with bin frequency against magnitude, and labels the strongest
 * bin above 0.7 Hz on FFT_Pane_A or FFT_Pane_B. All nine reuse the shared positiveFreq buffer and
 * the Effective_SF field, so each call overwrites what the previous call left there.
 */
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkDataTransfer;
using DotNETRoutines;
using MetroFramework;
using MetroFramework.Controls;
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using static Analog.Generic.ExceptionPrint;
using Accord.Math;
using System.Reflection;

namespace Analog.Views
{
    public partial class ADPD : TemplateViewClass, IViewsInterface
    {
        #region ZedGraph

        #region zedgraph tabXYIGraphControl_TanChanged

        /// <summary>
        /// Runs on every tab switch and matches on the visible tab title, so a tab page whose text
        /// differs from "Time View" or "Frequency View" falls into the error branch.
        /// </summary>
        private void tabXYIGraphControl_SelectedTabIndexChanged(object sender, EventArgs e)
        {
            if (string.Equals(tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text, "Time View"))
            {
                // The time tab sets PaneName to "TimeGraph" and hides the progress bar. It does
                // not re-enable the high-pass controls that the frequency branch may have
                // disabled.
                ZedGraphControl.PaneName = "TimeGraph";
                m_CurrentTabName = "Time View";

                toolStripProgressBar1.Visible = false;
            }
            else if (string.Equals(tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text, "Frequency View"))
            {
                // The frequency tab sets PaneName to "FrequencyView"; the bar and filter controls
                // are touched only if a run is part-way through.
                ZedGraphControl.PaneName = "FrequencyView";
                m_CurrentTabName = "Frequency View";

                // Only a value strictly between 0 and 100 counts as a run in progress. At exactly
                // 0 or 100, both the bar's visibility and the filter controls are left as they
                // were. While the bar is shown, the high-pass checkbox and both cut-off boxes are
                // disabled, so the filter settings cannot be changed from the UI.
                if (toolStripProgressBar1.Value > 0 && toolStripProgressBar1.Value < 100)
                {
                    toolStripProgressBar1.Visible = true;
                    cb_HPF.Enabled = false;
                    tb_HigherCutOffFreq.Enabled = false;
                    tb_LowerCutOffFreq.Enabled = false;
                }
            }
            else
            {
                // Any other title only logs. m_CurrentTabName keeps its previous value, and that
                // earlier name is what the next line sends.
                PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, " Neither XYI nor X1X2Y1Y2 Graphing Selected", false);
            }
            // Runs after every branch, including the error one, so m_udp always receives whatever
            // name m_CurrentTabName holds after a tab change.
            m_udp.CurrentTabName = m_CurrentTabName;
        }
        #endregion

        #region fftA_ch1

        /// <summary>
        /// Builds pane A's channel 1 spectrum from one block of samples. When the high-pass box is
        /// ticked, outdata is overwritten with the filtered samples, so the caller's array changes
        /// too. pFFTList is cleared and refilled only once the transform has succeeded; after a
        /// transform error it keeps its old points.
        /// </summary>
        void fftA_ch1(double[] outdata, ref IPointListEdit pFFTList)
        {
            // fftIn holds the N samples as N complex values in 2N doubles, with the real part at
            // even indices and the imaginary part at odd ones. filtData receives the filter output
            // at the same length N.
            double[] fftIn = new double[outdata.Length * 2];
            double[] filtData = new double[outdata.Length];
            // Stays null unless the transform returns; the catch path exits before this value is
            // read.
            var filteredData = default(double[]);

            // The checkbox is read on every call. filtfilt writes into filtData, and outdata is
            // overwritten only after filtfilt returns. If it throws, outdata stays unfiltered and
            // the method carries on with the raw samples.
            if (cb_HPF.Checked)
            {
                try
                {

                    filtfilt(outdata, filtData);
                    Array.Copy(filtData, 0, outdata, 0, filtData.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            int i;
            int j;
            i = 0;
            j = 0;
            // i walks the samples and j walks the pairs, with every imaginary part set to zero.
            // Example: outdata {3, 5} becomes fftIn {3, 0, 5, 0}.
            for (; i < outdata.Length; i++, j += 2)
            {
                fftIn[j] = outdata[i];
                fftIn[j + 1] = 0.0D;
            }

            try
            {
                // Only the transform call is inside m_lock. Filtering, the writes to the shared
                // positiveFreq buffer and the pane updates below all run outside it.
                lock (m_lock)
                {
                    // fftIn is allocated at the top of the method, so this check always passes.
                    if (fftIn != null)
                    {
                        // The result is read below as interleaved real/imaginary pairs, the same
                        // layout as fftIn.
                        filteredData = Signal.FFT(fftIn);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                // Returning here skips the Clear, so the plot keeps the previous spectrum and no
                // new peak label is added.
                return;
            }
            // The old points are dropped only at this point, when a fresh transform result is in
            // hand.
            pFFTList.Clear();

            // Effective_SF is a shared field, recomputed on every call as twice SAMP_FREQUENCY.
            Effective_SF = SAMP_FREQUENCY * 2;
            double _scale;
            // Bin spacing equals Effective_SF divided by the number of complex values,
            // filteredData.Length / 2, using integer division. Example: 256 samples give 512
            // doubles, which is 256 bins; with a floating Effective_SF of 100 the spacing is 100 /
            // 256 ≈ 0.39 per bin.
            _scale = Effective_SF / (filteredData.Length / 2);

            // positiveFreq is cleared first, so after this call it holds only this channel's
            // magnitudes. It needs at least filteredData.Length / 4 slots, or the loop throws and
            // the catch below ends the method.
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxProcessValue;
                maxProcessValue = 0;
                double maxProcessFreq;
                maxProcessFreq = 0;
                int i1;
                i1 = 0;
                // i1 steps through pairs but stops at half the array, so only bins k = i1 / 2 from
                // 0 to N/2 - 1 are visited. With 256 bins that means i1 = 0..254 and k = 0..127.
                for (; i1 < filteredData.Length / 2; i1 += 2)
                {
                    // Stores the value DotNETRoutines.Math.Mag returns for bin k's real and
                    // imaginary pair. Bin 0 is stored here even though it is not plotted.
                    positiveFreq[(int)(i1 / 2)] = DotNETRoutines.Math.Mag(filteredData[i1], filteredData[i1 + 1]);
                    {
                        if (i1 > 0)  // Remove dc component
                        {

                            // The x value is k times the spacing; i1 is always even, so i1 / 2 is
                            // exact. In the 0.39 example the first plotted point is bin 1 at about
                            // 0.39.
                            pFFTList.Add((i1 / 2 * _scale), positiveFreq[(int)(i1 / 2)]);
                        }
                        // The peak search ignores every bin at or below 0.7 Hz. With 0.39 spacing,
                        // bins 0 and 1 are skipped and bin 2, at about 0.78, is the first
                        // candidate.
                        if ((i1 / 2 * _scale) > 0.7)
                        {
                            // The comparison is strictly greater, so on equal magnitudes the
                            // lowest frequency wins. If no bin passes 0.7 Hz, or all magnitudes
                            // are zero, the peak stays at frequency 0 and magnitude 0, and the
                            // label is drawn at the origin.
                            if (positiveFreq[(int)(i1 / 2)] > maxProcessValue)
                            {
                                maxProcessValue = positiveFreq[(int)(i1 / 2)];
                                // The peak is rounded to two decimals, and that rounded value is
                                // both the label text and its x position. Example: bin 3 at 100 /
                                // 256 spacing is 1.171875, which becomes 1.17.
                                maxProcessFreq = (System.Math.Round((i1 / 2 * _scale), 2));
                            }

                        }

                    }

                }
                // The label is anchored at the peak in axis units. Left/bottom alignment puts the
                // text's lower-left corner on the peak point, so the text sits above and to the
                // right of it. textA_ch1 is replaced by the new object on each call.
                textA_ch1 = new TextObj(Convert.ToString(maxProcessFreq) + " Hz", maxProcessFreq, maxProcessValue, CoordType.AxisXYScale,
                AlignH.Left, AlignV.Bottom);
                textA_ch1.ZOrder = ZOrder.A_InFront;
                textA_ch1.FontSpec.Border.IsVisible = false;
                textA_ch1.FontSpec.Size = 14;
                textA_ch1.FontSpec.IsBold = true;
                textA_ch1.FontSpec.FontColor = Color.White;
                textA_ch1.FontSpec.Fill.IsVisible = false;
                // The Fill object is replaced after its visibility was turned off, so the label
                // ends up on a solid blue background behind white bold text. Blue marks channel 1
                // on pane A.
                textA_ch1.FontSpec.Fill = new Fill(Color.Blue);
                // The label is appended to pane A's object list. This method removes no earlier
                // label, so each successful call adds one more object.
                FFT_Pane_A.GraphObjList.Add(textA_ch1);

            }
            catch (Exception ex)
            {
                // Catches indexing and label errors raised after pFFTList was cleared and possibly
                // part refilled. In that case no label is added.
                Console.WriteLine("Exception = " + ex);
            }

        }
        #endregion

        #region fftA_ch2         
        /// <summary>
        /// Runs the same pipeline as fftA_ch1 for channel 2 on pane A. The differences are a green
        /// peak label and a console line prefixed "1:".
        /// </summary>
        void fftA_ch2(double[] outdata, ref IPointListEdit pFFTList)
        {

            double[] fftIn = new double[outdata.Length * 2];
            double[] filtData = new double[outdata.Length];
            var filteredData = default(double[]);

            // The filter step runs before m_lock is taken and is not covered by it.
            if (cb_HPF.Checked)
            {
                try
                {

                    // Pane A's channels and sum all use filtfilt, while pane B's methods use
                    // filtfilt_B.
                    filtfilt(outdata, filtData);
                    Array.Copy(filtData, 0, outdata, 0, filtData.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            int i;
            int j;
            i = 0;
            j = 0;
            // The interleaved buffer is built from outdata after any in-place filtering, so the
            // spectrum reflects the filtered signal.
            for (; i < outdata.Length; i++, j += 2)
            {
                fftIn[j] = outdata[i];
                fftIn[j + 1] = 0.0D;
            }

            try
            {
                lock (m_lock)
                {
                    if (fftIn != null)
                    {
                        filteredData = Signal.FFT(fftIn);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                // Exits before Effective_SF and positiveFreq are touched, so both keep the values
                // left by whichever method last got this far.
                return;
            }
            pFFTList.Clear();

            Effective_SF = SAMP_FREQUENCY * 2;
            double _scale;
            // The spacing is derived from the current SAMP_FREQUENCY on each call, so a changed
            // rate takes effect from the next block onward.
            _scale = Effective_SF / (filteredData.Length / 2);

            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxProcessValue;
                maxProcessValue = 0;
                double maxProcessFreq;
                maxProcessFreq = 0;
                int i1;
                i1 = 0;
                // The loop bound depends only on the transform length, not on positiveFreq's size.
                for (; i1 < filteredData.Length / 2; i1 += 2)
                {
                    positiveFreq[(int)(i1 / 2)] = DotNETRoutines.Math.Mag(filteredData[i1], filteredData[i1 + 1]);
                    {
                        if (i1 > 0)  // Remove dc component
                        {

                            pFFTList.Add((i1 / 2 * _scale), positiveFreq[(int)(i1 / 2)]);
                        }
                        if ((i1 / 2 * _scale) > 0.7)
                        {
                            if (positiveFreq[(int)(i1 / 2)] > maxProcessValue)
                            {
                                maxProcessValue = positiveFreq[(int)(i1 / 2)];
                                maxProcessFreq = (System.Math.Round((i1 / 2 * _scale), 2));
                            }

                        }

                    }

                }
                textA_ch2 = new TextObj(Convert.ToString(maxProcessFreq) + " Hz", maxProcessFreq, maxProcessValue, CoordType.AxisXYScale,
                AlignH.Left, AlignV.Bottom);
                textA_ch2.ZOrder = ZOrder.A_InFront;
                textA_ch2.FontSpec.Border.IsVisible = false;
                textA_ch2.FontSpec.Size = 14;
                textA_ch2.FontSpec.IsBold = true;
                textA_ch2.FontSpec.FontColor = Color.White;
                textA_ch2.FontSpec.Fill.IsVisible = false;
                // Green distinguishes channel 2's peak label from the other pane A labels.
                textA_ch2.FontSpec.Fill = new Fill(Color.Green);
                FFT_Pane_A.GraphObjList.Add(textA_ch2);

                // The peak frequency, already rounded to two decimals, is written to the console
                // with the prefix "1:".
                Console.WriteLine("1: " + maxProcessFreq.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }
        }
        #endregion

        #region fftA_ch3
        /// <summary>
        /// Runs the same pipeline for channel 3 on pane A, with a red label and console prefix
        /// "2:".
        /// </summary>
        void fftA_ch3(double[] outdata, ref IPointListEdit pFFTList)
        {

            double[] fftIn = new double[outdata.Length * 2];
            double[] filtData = new double[outdata.Length];
            var filteredData = default(double[]);

            if (cb_HPF.Checked)
            {
                try
                {

                    filtfilt(outdata, filtData);
                    // The filtered samples replace the caller's data in full, since filtData has
                    // the same length as outdata.
                    Array.Copy(filtData, 0, outdata, 0, filtData.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }

            int i;
            int j;
            i = 0;
            j = 0;
            // The transform input is always twice the sample count; an empty outdata gives an
            // empty fftIn.
            for (; i < outdata.Length; i++, j += 2)
            {
                fftIn[j] = outdata[i];
                fftIn[j + 1] = 0.0D;
            }

            try
            {
                lock (m_lock)
                {
                    if (fftIn != null)
                    {
                        filteredData = Signal.FFT(fftIn);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }
            pFFTList.Clear();

            Effective_SF = SAMP_FREQUENCY * 2;
            double _scale;
            // Taken before the loop, so every plotted x value in this call uses one spacing.
            _scale = Effective_SF / (filteredData.Length / 2);

            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxProcessValue;
                maxProcessValue = 0;
                double maxProcessFreq;
                maxProcessFreq = 0;
                int i1;
                i1 = 0;
                for (; i1 < filteredData.Length / 2; i1 += 2)
                {
                    positiveFreq[(int)(i1 / 2)] = DotNETRoutines.Math.Mag(filteredData[i1], filteredData[i1 + 1]);
                    {
                        if (i1 > 0)  // Remove dc component
                        {

                            pFFTList.Add((i1 / 2 * _scale), positiveFreq[(int)(i1 / 2)]);
                        }
                        // The threshold compares the unrounded frequency; rounding is applied only
                        // to the stored peak.
                        if ((i1 / 2 * _scale) > 0.7)
                        {
                            if (positiveFreq[(int)(i1 / 2)] > maxProcessValue)
                            {
                                maxProcessValue = positiveFreq[(int)(i1 / 2)];
                                maxProcessFreq = (System.Math.Round((i1 / 2 * _scale), 2));
                            }

                        }

                    }

                }
                textA_ch3 = new TextObj(Convert.ToString(maxProcessFreq) + " Hz", maxProcessFreq, maxProcessValue, CoordType.AxisXYScale,
                AlignH.Left, AlignV.Bottom);
                textA_ch3.ZOrder = ZOrder.A_InFront;
                textA_ch3.FontSpec.Border.IsVisible = false;
                textA_ch3.FontSpec.Size = 14;
                textA_ch3.FontSpec.IsBold = true;
                textA_ch3.FontSpec.FontColor = Color.White;
                textA_ch3.FontSpec.Fill.IsVisible = false;
                // Red marks channel 3 on pane A.
                textA_ch3.FontSpec.Fill = new Fill(Color.Red);
                FFT_Pane_A.GraphObjList.Add(textA_ch3);

                // Console prefix "2:" belongs to channel 3.
                Console.WriteLine("2: " + maxProcessFreq.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }
        }
        #endregion

        #region fftA_ch4
        /// <summary>
        /// Runs the same pipeline for channel 4 on pane A, with a black label and console prefix
        /// "3:".
        /// </summary>
        void fftA_ch4(double[] outdata, ref IPointListEdit pFFTList)
        {

            double[] fftIn = new double[outdata.Length * 2];
            double[] filtData = new double[outdata.Length];
            var filteredData = default(double[]);

            if (cb_HPF.Checked)
            {
                try
                {

                    filtfilt(outdata, filtData);
                    Array.Copy(filtData, 0, outdata, 0, filtData.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }

            int i;
            int j;
            i = 0;
            j = 0;
            for (; i < outdata.Length; i++, j += 2)
            {
                fftIn[j] = outdata[i];
                fftIn[j + 1] = 0.0D;
            }

            try
            {
                lock (m_lock)
                {
                    if (fftIn != null)
                    {
                        filteredData = Signal.FFT(fftIn);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }
            pFFTList.Clear();

            // Writes the same shared Effective_SF field as the other eight methods.
            Effective_SF = SAMP_FREQUENCY * 2;
            double _scale;
            _scale = Effective_SF / (filteredData.Length / 2);

            // Clearing happens after the transform succeeded, so a failed transform leaves the
            // previous channel's magnitudes in positiveFreq.
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxProcessValue;
                maxProcessValue = 0;
                double maxProcessFreq;
                maxProcessFreq = 0;
                int i1;
                i1 = 0;
                for (; i1 < filteredData.Length / 2; i1 += 2)
                {
                    positiveFreq[(int)(i1 / 2)] = DotNETRoutines.Math.Mag(filteredData[i1], filteredData[i1 + 1]);
                    {
                        if (i1 > 0)  // Remove dc component
                        {

                            // Only bins with k ≥ 1 reach the point list, so a block of N samples
                            // yields N/2 - 1 points.
                            pFFTList.Add((i1 / 2 * _scale), positiveFreq[(int)(i1 / 2)]);
                        }
                        if ((i1 / 2 * _scale) > 0.7)
                        {
                            if (positiveFreq[(int)(i1 / 2)] > maxProcessValue)
                            {
                                maxProcessValue = positiveFreq[(int)(i1 / 2)];
                                maxProcessFreq = (System.Math.Round((i1 / 2 * _scale), 2));
                            }

                        }

                    }

                }
                textA_ch4 = new TextObj(Convert.ToString(maxProcessFreq) + " Hz", maxProcessFreq, maxProcessValue, CoordType.AxisXYScale,
                AlignH.Left, AlignV.Bottom);
                textA_ch4.ZOrder = ZOrder.A_InFront;
                textA_ch4.FontSpec.Border.IsVisible = false;
                textA_ch4.FontSpec.Size = 14;
                textA_ch4.FontSpec.IsBold = true;
                textA_ch4.FontSpec.FontColor = Color.White;
                textA_ch4.FontSpec.Fill.IsVisible = false;
                // Black distinguishes channel 4's label on pane A.
                textA_ch4.FontSpec.Fill = new Fill(Color.Black);
                FFT_Pane_A.GraphObjList.Add(textA_ch4);
                // Console prefix "3:" belongs to channel 4.
                Console.WriteLine("3: " + maxProcessFreq.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }
        }
        #endregion

        #region fftA_Sum
        /// <summary>
        /// Runs the same pipeline for the block the caller passes as the sum trace of pane A. It
        /// labels the peak in dark violet and logs with console prefix "0:".
        /// </summary>
        void fftA_Sum(double[] outdata, ref IPointListEdit pFFTList)
        {
            double[] fftIn = new double[outdata.Length * 2];
            double[] filtData = new double[outdata.Length];
            var filteredData = default(double[]);

            if (cb_HPF.Checked)
            {
                try
                {

                    filtfilt(outdata, filtData);
                    // In-place overwrite, as in the channel methods: after this call the caller's
                    // array holds filtered values.
                    Array.Copy(filtData, 0, outdata, 0, filtData.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }

            int i;
            int j;
            i = 0;
            j = 0;
            for (; i < outdata.Length; i++, j += 2)
            {
                fftIn[j] = outdata[i];
                fftIn[j + 1] = 0.0D;
            }

            try
            {
                lock (m_lock)
                {
                    if (fftIn != null)
                    {
                        // Like the channel methods, this transform shares m_lock, so it is
                        // serialised with them.
                        filteredData = Signal.FFT(fftIn);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }
            pFFTList.Clear();

            Effective_SF = SAMP_FREQUENCY * 2;
            double _scale;
            _scale = Effective_SF / (filteredData.Length / 2);

            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxProcessValue;
                maxProcessValue = 0;
                double maxProcessFreq;
                maxProcessFreq = 0;
                int i1;
                i1 = 0;
                // Uses the same half-spectrum walk as the channels, so the sum trace lines up bin
                // for bin with channels of equal length.
                for (; i1 < filteredData.Length / 2; i1 += 2)
                {
                    positiveFreq[(int)(i1 / 2)] = DotNETRoutines.Math.Mag(filteredData[i1], filteredData[i1 + 1]);
                    {
                        if (i1 > 0)  // Remove dc component
                        {

                            pFFTList.Add((i1 / 2 * _scale), positiveFreq[(int)(i1 / 2)]);
                        }
                        if ((i1 / 2 * _scale) > 0.7)
                        {
                            if (positiveFreq[(int)(i1 / 2)] > maxProcessValue)
                            {
                                maxProcessValue = positiveFreq[(int)(i1 / 2)];
                                maxProcessFreq = (System.Math.Round((i1 / 2 * _scale), 2));
                            }

                        }

                    }

                }
                textA_Sum = new TextObj(Convert.ToString(maxProcessFreq) + " Hz", maxProcessFreq, maxProcessValue, CoordType.AxisXYScale,
                AlignH.Left, AlignV.Bottom);
                textA_Sum.ZOrder = ZOrder.A_InFront;
                textA_Sum.FontSpec.Border.IsVisible = false;
                textA_Sum.FontSpec.Size = 14;
                textA_Sum.FontSpec.IsBold = true;
                textA_Sum.FontSpec.FontColor = Color.White;
                textA_Sum.FontSpec.Fill.IsVisible = false;
                // Dark violet marks the sum trace's peak label on pane A.
                textA_Sum.FontSpec.Fill = new Fill(Color.DarkViolet);
                FFT_Pane_A.GraphObjList.Add(textA_Sum);
                // Console prefix "0:" belongs to the sum trace.
                Console.WriteLine("0: " + maxProcessFreq.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }
        }
        #endregion

        #region fftB_ch1
        /// <summary>
        /// Runs the same pipeline for channel 1 on pane B. It filters with filtfilt_B, labels on
        /// FFT_Pane_B in sky blue, and writes no console line.
        /// </summary>
        void fftB_ch1(double[] outdata, ref IPointListEdit pFFTList)
        {
            double[] fftIn = new double[outdata.Length * 2];
            double[] filtData = new double[outdata.Length];
            var filteredData = default(double[]);

            if (cb_HPF.Checked)
            {
                try
                {

                    // filtfilt_B serves the pane B methods, while the pane A methods call
                    // filtfilt.
                    filtfilt_B(outdata, filtData);
                    Array.Copy(filtData, 0, outdata, 0, filtData.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            int i;
            int j;
            i = 0;
            j = 0;
            for (; i < outdata.Length; i++, j += 2)
            {
                fftIn[j] = outdata[i];
                fftIn[j + 1] = 0.0D;
            }

            try
            {
                lock (m_lock)
                {
                    if (fftIn != null)
                    {
                        // Pane B's transforms take the same m_lock as pane A's.
                        filteredData = Signal.FFT(fftIn);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }
            pFFTList.Clear();

            Effective_SF = SAMP_FREQUENCY * 2;
            double _scale;
            // Pane B uses the same Effective_SF and spacing rule as pane A.
            _scale = Effective_SF / (filteredData.Length / 2);

            // The positiveFreq buffer is shared across panes, so a pane B call overwrites what a
            // pane A call left.
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxProcessValue;
                maxProcessValue = 0;
                double maxProcessFreq;
                maxProcessFreq = 0;
                int i1;
                i1 = 0;
                for (; i1 < filteredData.Length / 2; i1 += 2)
                {
                    positiveFreq[(int)(i1 / 2)] = DotNETRoutines.Math.Mag(filteredData[i1], filteredData[i1 + 1]);
                    {
                        if (i1 > 0)  // Remove dc component
                        {

                            pFFTList.Add((i1 / 2 * _scale), positiveFreq[(int)(i1 / 2)]);
                        }
                        if ((i1 / 2 * _scale) > 0.7)
                        {
                            if (positiveFreq[(int)(i1 / 2)] > maxProcessValue)
                            {
                                maxProcessValue = positiveFreq[(int)(i1 / 2)];
                                maxProcessFreq = (System.Math.Round((i1 / 2 * _scale), 2));
                            }

                        }

                    }

                }
                textB_ch1 = new TextObj(Convert.ToString(maxProcessFreq) + " Hz", maxProcessFreq, maxProcessValue, CoordType.AxisXYScale,
                AlignH.Left, AlignV.Bottom);
                textB_ch1.ZOrder = ZOrder.A_InFront;
                textB_ch1.FontSpec.Border.IsVisible = false;
                textB_ch1.FontSpec.Size = 14;
                textB_ch1.FontSpec.IsBold = true;
                textB_ch1.FontSpec.FontColor = Color.White;
                textB_ch1.FontSpec.Fill.IsVisible = false;
                // Sky blue marks channel 1 on pane B.
                textB_ch1.FontSpec.Fill = new Fill(Color.SkyBlue);
                // Pane B labels go to FFT_Pane_B's own object list, not pane A's.
                FFT_Pane_B.GraphObjList.Add(textB_ch1);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }
        }
        #endregion

        #region fftB_ch2
        /// <summary>
        /// Runs the same pipeline for channel 2 on pane B, with a magenta label and console prefix
        /// "B:".
        /// </summary>
        void fftB_ch2(double[] outdata, ref IPointListEdit pFFTList)
        {
            double[] fftIn = new double[outdata.Length * 2];
            double[] filtData = new double[outdata.Length];
            var filteredData = default(double[]);

            if (cb_HPF.Checked)
            {
                try
                {

                    filtfilt_B(outdata, filtData);
                    Array.Copy(filtData, 0, outdata, 0, filtData.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            int i;
            int j;
            i = 0;
            j = 0;
            for (; i < outdata.Length; i++, j += 2)
            {
                fftIn[j] = outdata[i];
                fftIn[j + 1] = 0.0D;
            }

            try
            {
                lock (m_lock)
                {
                    if (fftIn != null)
                    {
                        filteredData = Signal.FFT(fftIn);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }
            pFFTList.Clear();

            Effective_SF = SAMP_FREQUENCY * 2;
            double _scale;
            _scale = Effective_SF / (filteredData.Length / 2);

            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxProcessValue;
                maxProcessValue = 0;
                double maxProcessFreq;
                maxProcessFreq = 0;
                int i1;
                i1 = 0;
                // The pane B loop runs over the same range as pane A's.
                for (; i1 < filteredData.Length / 2; i1 += 2)
                {
                    positiveFreq[(int)(i1 / 2)] = DotNETRoutines.Math.Mag(filteredData[i1], filteredData[i1 + 1]);
                    {
                        if (i1 > 0)  // Remove dc component
                        {

                            pFFTList.Add((i1 / 2 * _scale), positiveFreq[(int)(i1 / 2)]);
                        }
                        if ((i1 / 2 * _scale) > 0.7)
                        {
                            if (positiveFreq[(int)(i1 / 2)] > maxProcessValue)
                            {
                                maxProcessValue = positiveFreq[(int)(i1 / 2)];
                                maxProcessFreq = (System.Math.Round((i1 / 2 * _scale), 2));
                            }

                        }

                    }

                }
                textB_ch2 = new TextObj(Convert.ToString(maxProcessFreq) + " Hz", maxProcessFreq, maxProcessValue, CoordType.AxisXYScale,
                AlignH.Left, AlignV.Bottom);
                textB_ch2.ZOrder = ZOrder.A_InFront;
                textB_ch2.FontSpec.Border.IsVisible = false;
                textB_ch2.FontSpec.Size = 14;
                textB_ch2.FontSpec.IsBold = true;
                textB_ch2.FontSpec.FontColor = Color.White;
                textB_ch2.FontSpec.Fill.IsVisible = false;
                // Magenta marks channel 2 on pane B.
                textB_ch2.FontSpec.Fill = new Fill(Color.Magenta);
                FFT_Pane_B.GraphObjList.Add(textB_ch2);
                // The "B:" prefix is shared by pane B channels 2 to 4, so their console lines
                // cannot be told apart by prefix.
                Console.WriteLine("B: " + maxProcessFreq.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }
        }
        #endregion

        #region fftB_ch3
        /// <summary>
        /// Runs the same pipeline for channel 3 on pane B, with an orange label and console prefix
        /// "B:".
        /// </summary>
        void fftB_ch3(double[] outdata, ref IPointListEdit pFFTList)
        {
            double[] fftIn = new double[outdata.Length * 2];
            double[] filtData = new double[outdata.Length];
            var filteredData = default(double[]);

            if (cb_HPF.Checked)
            {
                try
                {

                    filtfilt_B(outdata, filtData);
                    Array.Copy(filtData, 0, outdata, 0, filtData.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            int i;
            int j;
            i = 0;
            j = 0;
            for (; i < outdata.Length; i++, j += 2)
            {
                fftIn[j] = outdata[i];
                fftIn[j + 1] = 0.0D;
            }

            try
            {
                lock (m_lock)
                {
                    if (fftIn != null)
                    {
                        filteredData = Signal.FFT(fftIn);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                // Returning here leaves pFFTList and pane B's labels unchanged for this channel.
                return;
            }
            pFFTList.Clear();

            Effective_SF = SAMP_FREQUENCY * 2;
            double _scale;
            _scale = Effective_SF / (filteredData.Length / 2);

            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxProcessValue;
                maxProcessValue = 0;
                double maxProcessFreq;
                maxProcessFreq = 0;
                int i1;
                i1 = 0;
                for (; i1 < filteredData.Length / 2; i1 += 2)
                {
                    positiveFreq[(int)(i1 / 2)] = DotNETRoutines.Math.Mag(filteredData[i1], filteredData[i1 + 1]);
                    {
                        if (i1 > 0)  // Remove dc component
                        {

                            pFFTList.Add((i1 / 2 * _scale), positiveFreq[(int)(i1 / 2)]);
                        }
                        // Uses the same 0.7 Hz floor as all the other methods.
                        if ((i1 / 2 * _scale) > 0.7)
                        {
                            if (positiveFreq[(int)(i1 / 2)] > maxProcessValue)
                            {
                                maxProcessValue = positiveFreq[(int)(i1 / 2)];
                                maxProcessFreq = (System.Math.Round((i1 / 2 * _scale), 2));
                            }

                        }

                    }

                }
                textB_ch3 = new TextObj(Convert.ToString(maxProcessFreq) + " Hz", maxProcessFreq, maxProcessValue, CoordType.AxisXYScale,
                AlignH.Left, AlignV.Bottom);
                textB_ch3.ZOrder = ZOrder.A_InFront;
                textB_ch3.FontSpec.Border.IsVisible = false;
                textB_ch3.FontSpec.Size = 14;
                textB_ch3.FontSpec.IsBold = true;
                textB_ch3.FontSpec.FontColor = Color.White;
                textB_ch3.FontSpec.Fill.IsVisible = false;
                // Orange marks channel 3 on pane B.
                textB_ch3.FontSpec.Fill = new Fill(Color.Orange);
                FFT_Pane_B.GraphObjList.Add(textB_ch3);
                Console.WriteLine("B: " + maxProcessFreq.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }
        }
        #endregion

        #region fftB_ch4
        /// <summary>
        /// Runs the same pipeline for channel 4 on pane B, with a deep pink label and console
        /// prefix "B:".
        /// </summary>
        void fftB_ch4(double[] outdata, ref IPointListEdit pFFTList)
        {
            double[] fftIn = new double[outdata.Length * 2];
            double[] filtData = new double[outdata.Length];
            var filteredData = default(double[]);

            if (cb_HPF.Checked)
            {
                try
                {

                    // With the box unticked this step is skipped, and outdata reaches the
                    // transform unchanged.
                    filtfilt_B(outdata, filtData);
                    Array.Copy(filtData, 0, outdata, 0, filtData.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            int i;
            int j;
            i = 0;
            j = 0;
            for (; i < outdata.Length; i++, j += 2)
            {
                fftIn[j] = outdata[i];
                fftIn[j + 1] = 0.0D;
            }

            try
            {
                lock (m_lock)
                {
                    if (fftIn != null)
                    {
                        filteredData = Signal.FFT(fftIn);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return;
            }
            pFFTList.Clear();

            Effective_SF = SAMP_FREQUENCY * 2;
            double _scale;
            // If filteredData had fewer than two values, the divisor would be zero; with double
            // division that gives an infinite or undefined spacing rather than an exception.
            _scale = Effective_SF / (filteredData.Length / 2);

            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxProcessValue;
                maxProcessValue = 0;
                double maxProcessFreq;
                maxProcessFreq = 0;
                int i1;
                i1 = 0;
                for (; i1 < filteredData.Length / 2; i1 += 2)
                {
                    positiveFreq[(int)(i1 / 2)] = DotNETRoutines.Math.Mag(filteredData[i1], filteredData[i1 + 1]);
                    {
                        if (i1 > 0)  // Remove dc component
                        {

                            pFFTList.Add((i1 / 2 * _scale), positiveFreq[(int)(i1 / 2)]);
                        }
                        if ((i1 / 2 * _scale) > 0.7)
                        {
                            if (positiveFreq[(int)(i1 / 2)] > maxProcessValue)
                            {
                                maxProcessValue = positiveFreq[(int)(i1 / 2)];
                                // Like the other methods, the peak is rounded to two decimals for
                                // both text and position.
                                maxProcessFreq = (System.Math.Round((i1 / 2 * _scale), 2));
                            }

                        }

                    }

                }
                textB_ch4 = new TextObj(Convert.ToString(maxProcessFreq) + " Hz", maxProcessFreq, maxProcessValue, CoordType.AxisXYScale,
                AlignH.Left, AlignV.Bottom);
                textB_ch4.ZOrder = ZOrder.A_InFront;
                textB_ch4.FontSpec.Border.IsVisible = false;
                textB_ch4.FontSpec.Size = 14;
                textB_ch4.FontSpec.IsBold = true;
                textB_ch4.FontSpec.FontColor = Color.White;
                textB_ch4.FontSpec.Fill.IsVisible = false;
                // Deep pink marks channel 4 on pane B.
                textB_ch4.FontSpec.Fill = new Fill(Color.DeepPink);
                FFT_Pane_B.GraphObjList.Add(textB_ch4);
                // The peak is logged with the shared "B:" prefix.
                Console.WriteLine("B: " + maxProcessFreq.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }
        }
        #endregion
        #endregion// ZedGraph


    }
}
