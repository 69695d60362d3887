/*
 * Turns per-channel sample buffers for two slots, A and B, into magnitude spectra plotted on two
 * ZedGraph panes, and builds the tab-separated header row for exporting those spectra to the
 * clipboard. Each of the nine fft methods takes one channel's samples and runs them through a
 * zero-phase filter when the HPF box is checked (filtfilt for slot A, filtfilt_B for slot B). It
 * then packs the samples as complex values with zero imaginary parts, runs Signal.FFT under
 * m_lock, and refills the given point list with magnitude against frequency. After a successful
 * FFT each method overwrites the shared fields Effective_SF and positiveFreq, finds the strongest
 * bin above 0.7 Hz, and adds a colored "freq Hz" label at that peak to FFT_Pane_A or FFT_Pane_B.
 * The export method picks its columns from the current slot modes and checkboxes, always slot A
 * before slot B and CH1 to CH4 before SUM.
 */
namespace Analog.Views
{
    using System;
    using System.Windows.Forms;
    using DotNETRoutines;
    using MetroFramework.Controls;
    using System.Drawing;
    using System.Reflection;
    using System.ComponentModel.Composition;
    using ZedGraph;
    using Analog.DriverClasses;
    using Analog.NetworkTransferClass;

    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Builds the header line for a clipboard export of the FFT traces and may arm the export
        /// flag. Outside play, or while paused, exporttoclipboard_FFT keeps its old value, but
        /// datatoexport_FFT is still reset and given a fresh header.
        /// </summary>
        private void zedGraphControl_FFT_SlotB_ContextMenuExportToClipboard()
        {
            Console.WriteLine("Export to clipboard");
            if (m_driverclass.is_adpd_playclicked && !m_Pause) //only when ADPD is in PLAY state and PAUSE is not pressed
                exporttoclipboard_FFT = true;

            // Clearing first means each call starts a new export text holding one header row, and
            // anything collected earlier is dropped.
            datatoexport_FFT = ""; //Reset data 
            // Slot A columns come first. In the 4-channel modes each checked channel adds a
            // frequency column and a magnitude column, in the fixed order CH1, CH2, CH3, CH4, SUM.
            // A mode string not listed adds no slot A columns. Within a pair the names are
            // separated by a tab and a space, and a bare tab follows each pair.
            switch (uarttransferclass.current_modeA)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    if (cb_fr1slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH1_A)" + "\t " + "CH1_A" + "\t";
                    }
                    if (cb_fr2slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH2_A)" + "\t " + "CH2_A" + "\t";
                    }
                    if (cb_fr3slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH3_A)" + "\t " + "CH3_A" + "\t";
                    }
                    if (cb_fr4slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH4_A)" + "\t " + "CH4_A" + "\t";
                    }
                    if (cb_frslotA_Sum.Checked)
                    {
                        datatoexport_FFT += "Frequency(SUM_A)" + "\t " + "SUM_A" + "\t";
                    }
                    break;
                // In the sum-only modes the first channel checkbox cb_fr1slotA alone decides
                // whether the SUM_SLOTA pair appears; the other slot A boxes are ignored.
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    if (cb_fr1slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(SUM_SLOTA)" + "\t " + "SUM_SLOTA" + "\t";
                    }
                    break;
            }
            // Slot B follows the same rules and is appended after all slot A columns. Example:
            // slot A in ADPDDrv_4CH_16 with CH1 and SUM checked, and slot B in ADPDDrv_SUM_32 with
            // cb_fr1slotB checked, give "Frequency(CH1_A)\t CH1_A\tFrequency(SUM_A)\t
            // SUM_A\tFrequency(SUM_SLOTB)\t SUM_SLOTB\t" before the newline.
            switch (uarttransferclass.current_modeB)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    if (cb_fr1slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH1_B)" + "\t " + "CH1_B" + "\t";
                    }
                    if (cb_fr2slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH2_B)" + "\t " + "CH2_B" + "\t";
                    }
                    if (cb_fr3slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH3_B)" + "\t " + "CH3_B" + "\t";
                    }
                    if (cb_fr4slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(CH4_B)" + "\t " + "CH4_B" + "\t";
                    }
                    if (cb_frslotB_Sum.Checked)
                    {
                        datatoexport_FFT += "Frequency(SUM_B)" + "\t " + "SUM_B" + "\t";
                    }
                    break;
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    if (cb_fr1slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(SUM_SLOTB)" + "\t " + "SUM_SLOTB" + "\t";
                    }
                    break;
            }
            // The row ends with the trailing tab of its last pair and then the newline; when no
            // pair was added, the header is just an empty line.
            datatoexport_FFT += Environment.NewLine;
        }

        /// <summary>
        /// Computes and plots the magnitude spectrum of slot A channel 1. When the HPF box is
        /// checked, outdata is overwritten with the filtered samples, so the caller's array changes
        /// too. pFFTList is cleared and refilled only after the FFT succeeds; if Signal.FFT throws,
        /// the method returns early and the previous trace and label stay on the pane.
        /// </summary>
        private void fftA_ch1(double[] outdata, ref IPointListEdit pFFTList)
        {
            int i, j;
            // data holds the interleaved complex input, with the real part at even indexes and the
            // imaginary part at odd ones, hence twice the sample count; data1 receives the filter
            // output.
            double[] data = new double[outdata.Length * 2];
            double[] data1 = new double[outdata.Length];
            double[] fft = null;
            double range;
            if (cb_HPF.Checked)
            {
                try
                {
                    // The copy back happens only if filtfilt returns normally; if it throws, the
                    // exception is logged and the unfiltered samples go on to the FFT.
                    filtfilt(outdata, data1);
                    Array.Copy(data1, 0, outdata, 0, data1.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            // Example: samples [3, 5] become [3, 0, 5, 0], a purely real signal.
            for (i = 0, j = 0; i < outdata.Length; i++, j += 2)
            {
                data[j] = (double)outdata[i];
                data[j + 1] = 0;
            }

            try
            {
                if (data != null)
                {
                    // The FFT runs while holding m_lock, so it cannot overlap other code that
                    // takes the same lock.
                    lock (m_lock)
                    {
                        fft = Signal.FFT(data);
                    }
                }
            }
            catch (Exception ex1)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex1.Message); // Log error faults that occurred during fft
                return;
            }

            pFFTList.Clear();
            // Effective_SF is stored in the shared field as twice SAMP_FREQUENCY, and range is the
            // width in hertz given to each bin: Effective_SF divided by half the FFT array length.
            // Example: SAMP_FREQUENCY 100 and a 1024-element fft give Effective_SF 200 and range
            // 200 / 512 = 0.390625 Hz.
            Effective_SF = SAMP_FREQUENCY * 2;
            range = Effective_SF / (double)(fft.Length / 2);
            // positiveFreq is shared by every fft method and is wiped in full here. The highest
            // bin written is fft.Length / 4 - 1, so the array must hold at least fft.Length / 4
            // values.
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxnumber = 0;
                double freq = 0;
                // k steps two at a time over the real parts in the first half of the fft array,
                // giving bin index k / 2. Example with 1024 elements: k runs 0, 2, ..., 510, which
                // is bins 0 to 255, plotted up to 255 × 0.390625 ≈ 99.6 Hz.
                for (int k = 0; k < (fft.Length / 2); k += 2)
                {
                    positiveFreq[k / 2] = DotNETRoutines.Math.Mag(fft[k], fft[k + 1]); // get the magnitude of FFT
                    // Bin 0, the constant component, has its magnitude stored but is left off the
                    // plot, so the trace starts one bin width above zero.
                    if (k > 0)
                    {
                        pFFTList.Add((k / 2) * range, positiveFreq[k / 2]);
                        //add plot with index
                    }
                    //-----------------to find out max frequency and its amplitude------------------//
                    if (((k / 2) * range) > 0.7)
                    {
                        // Only bins above 0.7 Hz compete for the peak. With range 0.390625, bins 0
                        // (0 Hz) and 1 (0.39 Hz) are skipped and bin 2 (0.78 Hz) is the first
                        // candidate. The strict comparison keeps the lowest frequency when bins
                        // tie, and if every candidate is 0 the label stays at 0 Hz with height 0.
                        if (positiveFreq[k / 2] > maxnumber)
                        {
                            maxnumber = positiveFreq[k / 2];
                            // Only the label value is rounded to two decimals, for example 0.78125
                            // becomes 0.78; maxnumber keeps the full magnitude and sets the
                            // label's height.
                            freq = System.Math.Round(((k / 2) * range), 2);
                        }
                    }
                }
                //----Text object used to display max fft magnitude in Graph----//
                textA_ch1 = new TextObj(freq + " Hz", freq, maxnumber, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
                // The label is anchored in axis units at (peak frequency, peak magnitude), and its
                // bottom alignment puts the text just above the peak point. Drawing it in front
                // keeps the traces from hiding it.
                textA_ch1.ZOrder = ZOrder.A_InFront;
                textA_ch1.FontSpec.Border.IsVisible = false;
                textA_ch1.FontSpec.Size = 14f;
                textA_ch1.FontSpec.IsBold = true;
                textA_ch1.FontSpec.FontColor = System.Drawing.Color.White;
                textA_ch1.FontSpec.Fill.IsVisible = false;
                // The blue background marks CH1 of slot A. The other slot A methods use green,
                // red, black and dark violet, and slot B uses sky blue, magenta, orange and deep
                // pink.
                textA_ch1.FontSpec.Fill = new Fill(System.Drawing.Color.Blue, true);
                // textA_ch1 keeps a reference to the newest label added to pane A.
                FFT_Pane_A.GraphObjList.Add(textA_ch1);
            }
            catch (Exception ex)
            {
                // A failure while filling the trace or building the label is only logged, so
                // pFFTList may be left with part of its points.
                Console.WriteLine("Exception = " + ex);
            }
        }
        /// <summary>
        /// Same steps as fftA_ch1 for slot A channel 2. It uses filtfilt, keeps a green label in
        /// textA_ch2 on pane A, and also prints the peak frequency.
        /// </summary>
        private void fftA_ch2(double[] outdata, ref IPointListEdit pFFTList)
        {
            int i, j;
            double[] data = new double[outdata.Length * 2];
            // data1 matches outdata in length, so the copy back after filtering replaces every
            // sample.
            double[] data1 = new double[outdata.Length];
            double[] fft = null;
            double range;
            if (cb_HPF.Checked)
            {
                try
                {
                    filtfilt(outdata, data1);
                    Array.Copy(data1, 0, outdata, 0, data1.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            for (i = 0, j = 0; i < outdata.Length; i++, j += 2)
            {
                data[j] = (double)outdata[i];
                data[j + 1] = 0;
            }

            try
            {
                if (data != null)
                {
                    lock (m_lock)
                    {
                        // The same m_lock guards this FFT, so only one channel's transform runs at
                        // a time among code using that lock.
                        fft = Signal.FFT(data);
                    }
                }
            }
            catch (Exception ex1)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex1.Message); // Log error faults that occurred during fft
                return;
            }

            pFFTList.Clear();
            Effective_SF = SAMP_FREQUENCY * 2;
            // Example: a 2048-element fft with SAMP_FREQUENCY 100 gives range 200 / 1024 =
            // 0.1953125 Hz. Bin 3 (0.59 Hz) is then below the 0.7 Hz cut, and bin 4 (0.78 Hz) is
            // the first peak candidate.
            range = Effective_SF / (double)(fft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxnumber = 0;
                double freq = 0;
                for (int k = 0; k < (fft.Length / 2); k += 2)
                {
                    positiveFreq[k / 2] = DotNETRoutines.Math.Mag(fft[k], fft[k + 1]); // get the magnitude of FFT
                    if (k > 0)
                    {
                        // Each point's x value is bin index times range, for example bin 10 at
                        // 1.953125 Hz with the range above.
                        pFFTList.Add((k / 2) * range, positiveFreq[k / 2]);
                        //add plot with index
                    }
                    //-----------------to find out max frequency and its amplitude------------------//
                    if (((k / 2) * range) > 0.7)
                    {
                        if (positiveFreq[k / 2] > maxnumber)
                        {
                            maxnumber = positiveFreq[k / 2];
                            freq = System.Math.Round(((k / 2) * range), 2);
                        }
                    }
                }
                //----Text object used to display max fft magnitude in Graph----//
                textA_ch2 = new TextObj(freq + " Hz", freq, maxnumber, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
                textA_ch2.ZOrder = ZOrder.A_InFront;
                textA_ch2.FontSpec.Border.IsVisible = false;
                textA_ch2.FontSpec.Size = 14f;
                textA_ch2.FontSpec.IsBold = true;
                textA_ch2.FontSpec.FontColor = System.Drawing.Color.White;
                textA_ch2.FontSpec.Fill.IsVisible = false;
                // Green marks CH2 of slot A.
                textA_ch2.FontSpec.Fill = new Fill(System.Drawing.Color.Green, true);
                FFT_Pane_A.GraphObjList.Add(textA_ch2);
                // The peak frequency of this channel is logged with a "1: " prefix.
                Console.WriteLine("1: " + freq.ToString());
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }


        }
        /// <summary>
        /// Same steps as fftA_ch1 for slot A channel 3, with a red label kept in textA_ch3 and the
        /// peak logged with a "2: " prefix.
        /// </summary>
        private void fftA_ch3(double[] outdata, ref IPointListEdit pFFTList)
        {
            int i, j;
            double[] data = new double[outdata.Length * 2];
            double[] data1 = new double[outdata.Length];
            double[] fft = null;
            double range;
            if (cb_HPF.Checked)
            {
                try
                {
                    // Slot A channels share filtfilt; the result replaces outdata only when no
                    // exception occurs.
                    filtfilt(outdata, data1);
                    Array.Copy(data1, 0, outdata, 0, data1.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            for (i = 0, j = 0; i < outdata.Length; i++, j += 2)
            {
                data[j] = (double)outdata[i];
                data[j + 1] = 0;
            }

            try
            {
                if (data != null)
                {
                    lock (m_lock)
                    {
                        fft = Signal.FFT(data);
                    }
                }
            }
            catch (Exception ex1)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex1.Message); // Log error faults that occurred during fft
                return;
            }

            pFFTList.Clear();
            Effective_SF = SAMP_FREQUENCY * 2;
            // range depends only on SAMP_FREQUENCY and the FFT length, so channels that pass
            // equal-length buffers get the same frequency axis.
            range = Effective_SF / (double)(fft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxnumber = 0;
                double freq = 0;
                // The loop covers a quarter of the fft array as bins; a 256-element fft, for
                // example, yields bins 0 to 63.
                for (int k = 0; k < (fft.Length / 2); k += 2)
                {
                    positiveFreq[k / 2] = DotNETRoutines.Math.Mag(fft[k], fft[k + 1]); // get the magnitude of FFT
                    if (k > 0)
                    {
                        pFFTList.Add((k / 2) * range, positiveFreq[k / 2]);
                        //add plot with index
                    }
                    //-----------------to find out max frequency and its amplitude------------------//
                    if (((k / 2) * range) > 0.7)
                    {
                        if (positiveFreq[k / 2] > maxnumber)
                        {
                            maxnumber = positiveFreq[k / 2];
                            freq = System.Math.Round(((k / 2) * range), 2);
                        }
                    }
                }
                //----Text object used to display max fft magnitude in Graph----//
                textA_ch3 = new TextObj(freq + " Hz", freq, maxnumber, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
                textA_ch3.ZOrder = ZOrder.A_InFront;
                textA_ch3.FontSpec.Border.IsVisible = false;
                textA_ch3.FontSpec.Size = 14f;
                textA_ch3.FontSpec.IsBold = true;
                textA_ch3.FontSpec.FontColor = System.Drawing.Color.White;
                textA_ch3.FontSpec.Fill.IsVisible = false;
                // Red marks CH3 of slot A.
                textA_ch3.FontSpec.Fill = new Fill(System.Drawing.Color.Red, true);
                FFT_Pane_A.GraphObjList.Add(textA_ch3);
                Console.WriteLine("2: " + freq.ToString());
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }

        }
        /// <summary>
        /// Same steps as fftA_ch1 for slot A channel 4, with a black label kept in textA_ch4 and
        /// the peak logged with a "3: " prefix.
        /// </summary>
        private void fftA_ch4(double[] outdata, ref IPointListEdit pFFTList)
        {
            int i, j;
            double[] data = new double[outdata.Length * 2];
            double[] data1 = new double[outdata.Length];
            double[] fft = null;
            double range;
            if (cb_HPF.Checked)
            {
                try
                {
                    filtfilt(outdata, data1);
                    Array.Copy(data1, 0, outdata, 0, data1.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            for (i = 0, j = 0; i < outdata.Length; i++, j += 2)
            {
                data[j] = (double)outdata[i];
                data[j + 1] = 0;
            }

            try
            {
                if (data != null)
                {
                    lock (m_lock)
                    {
                        // If the FFT fails, the early return skips clearing pFFTList and leaves
                        // Effective_SF and positiveFreq untouched.
                        fft = Signal.FFT(data);
                    }
                }
            }
            catch (Exception ex1)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex1.Message); // Log error faults that occurred during fft
                return;
            }

            pFFTList.Clear();
            Effective_SF = SAMP_FREQUENCY * 2;
            range = Effective_SF / (double)(fft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxnumber = 0;
                double freq = 0;
                for (int k = 0; k < (fft.Length / 2); k += 2)
                {
                    positiveFreq[k / 2] = DotNETRoutines.Math.Mag(fft[k], fft[k + 1]); // get the magnitude of FFT
                    if (k > 0)
                    {
                        // Points are added in rising frequency order, starting at bin 1.
                        pFFTList.Add((k / 2) * range, positiveFreq[k / 2]);
                        //add plot with index
                    }
                    //-----------------to find out max frequency and its amplitude------------------//
                    if (((k / 2) * range) > 0.7)
                    {
                        if (positiveFreq[k / 2] > maxnumber)
                        {
                            maxnumber = positiveFreq[k / 2];
                            freq = System.Math.Round(((k / 2) * range), 2);
                        }
                    }
                }
                //----Text object used to display max fft magnitude in Graph----//
                textA_ch4 = new TextObj(freq + " Hz", freq, maxnumber, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
                textA_ch4.ZOrder = ZOrder.A_InFront;
                textA_ch4.FontSpec.Border.IsVisible = false;
                textA_ch4.FontSpec.Size = 14f;
                textA_ch4.FontSpec.IsBold = true;
                textA_ch4.FontSpec.FontColor = Color.White;
                textA_ch4.FontSpec.Fill.IsVisible = false;
                // Black marks CH4 of slot A; Color here is the same System.Drawing type used in
                // full by the other methods.
                textA_ch4.FontSpec.Fill = new Fill(Color.Black, true);
                FFT_Pane_A.GraphObjList.Add(textA_ch4);
                Console.WriteLine("3: " + freq.ToString());
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }


        }
        /// <summary>
        /// Same steps as fftA_ch1 for the summed slot A trace, with a dark violet label kept in
        /// textA_Sum and the peak logged with a "0: " prefix.
        /// </summary>
        private void fftA_Sum(double[] outdata, ref IPointListEdit pFFTList)
        {
            int i, j;
            double[] data = new double[outdata.Length * 2];
            double[] data1 = new double[outdata.Length];
            double[] fft = null;
            double range;
            if (cb_HPF.Checked)
            {
                try
                {
                    // The summed trace is filtered with the same slot A filter as the single
                    // channels.
                    filtfilt(outdata, data1);
                    Array.Copy(data1, 0, outdata, 0, data1.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            for (i = 0, j = 0; i < outdata.Length; i++, j += 2)
            {
                data[j] = (double)outdata[i];
                data[j + 1] = 0;
            }

            try
            {
                if (data != null)
                {
                    lock (m_lock)
                    {
                        fft = Signal.FFT(data);
                    }
                }
            }
            catch (Exception ex1)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex1.Message); // Log error faults that occurred during fft
                return;
            }

            pFFTList.Clear();
            Effective_SF = SAMP_FREQUENCY * 2;
            range = Effective_SF / (double)(fft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxnumber = 0;
                double freq = 0;
                for (int k = 0; k < (fft.Length / 2); k += 2)
                {
                    positiveFreq[k / 2] = DotNETRoutines.Math.Mag(fft[k], fft[k + 1]); // get the magnitude of FFT
                    if (k > 0)
                    {
                        pFFTList.Add((k / 2) * range, positiveFreq[k / 2]);
                        //add plot with index
                    }
                    //-----------------to find out max frequency and its amplitude------------------//
                    if (((k / 2) * range) > 0.7)
                    {
                        if (positiveFreq[k / 2] > maxnumber)
                        {
                            maxnumber = positiveFreq[k / 2];
                            // When a later bin beats the current maximum, both the height and the
                            // rounded frequency move to that bin together, so the label always
                            // matches one bin.
                            freq = System.Math.Round(((k / 2) * range), 2);
                        }
                    }
                }
                //----Text object used to display max fft magnitude in Graph----//
                textA_Sum = new TextObj(freq + " Hz", freq, maxnumber, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
                textA_Sum.ZOrder = ZOrder.A_InFront;
                textA_Sum.FontSpec.Border.IsVisible = false;
                textA_Sum.FontSpec.Size = 14f;
                textA_Sum.FontSpec.IsBold = true;
                textA_Sum.FontSpec.FontColor = System.Drawing.Color.White;
                textA_Sum.FontSpec.Fill.IsVisible = false;
                textA_Sum.FontSpec.Fill = new Fill(System.Drawing.Color.DarkViolet, true);
                // The label goes on pane A with the slot A channel labels.
                FFT_Pane_A.GraphObjList.Add(textA_Sum);
                Console.WriteLine("0: " + freq.ToString());
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }

        }

        /// <summary>
        /// Same steps as fftA_ch1 for slot B channel 1, except that filtering uses filtfilt_B and
        /// the sky blue label, kept in textB_ch1, goes on pane B. No peak value is printed.
        /// </summary>
        private void fftB_ch1(double[] outdata, ref IPointListEdit pFFTList)
        {
            int i, j;
            double[] data = new double[outdata.Length * 2];
            double[] data1 = new double[outdata.Length];
            double[] fft = null;
            double range;
            if (cb_HPF.Checked)
            {
                try
                {
                    // Slot B uses filtfilt_B in place of filtfilt; as in slot A, a filter failure
                    // leaves the samples unfiltered.
                    filtfilt_B(outdata, data1);
                    Array.Copy(data1, 0, outdata, 0, data1.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            for (i = 0, j = 0; i < outdata.Length; i++, j += 2)
            {
                data[j] = (double)outdata[i];
                data[j + 1] = 0;
            }

            try
            {
                if (data != null)
                {
                    lock (m_lock)
                    {
                        fft = Signal.FFT(data);
                    }
                }
            }
            catch (Exception ex1)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex1.Message); // Log error faults that occurred during fft
                return;
            }

            pFFTList.Clear();
            // Slot B computes Effective_SF the same way and writes the same shared field and the
            // same positiveFreq array as slot A.
            Effective_SF = SAMP_FREQUENCY * 2;
            range = Effective_SF / (double)(fft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxnumber = 0;
                double freq = 0;
                for (int k = 0; k < (fft.Length / 2); k += 2)
                {
                    positiveFreq[k / 2] = DotNETRoutines.Math.Mag(fft[k], fft[k + 1]); // get the magnitude of FFT
                    if (k > 0)
                    {
                        pFFTList.Add((k / 2) * range, positiveFreq[k / 2]);
                        //add plot with index
                    }
                    //-----------------to find out max frequency and its amplitude------------------//
                    if (((k / 2) * range) > 0.7)
                    {
                        if (positiveFreq[k / 2] > maxnumber)
                        {
                            maxnumber = positiveFreq[k / 2];
                            // Example: a peak at bin 7 with range 0.390625 gives 2.734375 Hz,
                            // shown as 2.73.
                            freq = System.Math.Round(((k / 2) * range), 2);
                        }
                    }
                }
                //----Text object used to display max fft magnitude in Graph----//
                textB_ch1 = new TextObj(freq + " Hz", freq, maxnumber, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
                textB_ch1.ZOrder = ZOrder.A_InFront;
                textB_ch1.FontSpec.Border.IsVisible = false;
                textB_ch1.FontSpec.Size = 14f;
                textB_ch1.FontSpec.IsBold = true;
                textB_ch1.FontSpec.FontColor = System.Drawing.Color.White;
                textB_ch1.FontSpec.Fill.IsVisible = false;
                textB_ch1.FontSpec.Fill = new Fill(System.Drawing.Color.SkyBlue, true);
                // Slot B labels go on FFT_Pane_B.
                FFT_Pane_B.GraphObjList.Add(textB_ch1);
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }


        }
        /// <summary>
        /// Same steps as fftB_ch1 for slot B channel 2, with a magenta label kept in textB_ch2 and
        /// the peak logged with a "B: " prefix.
        /// </summary>
        private void fftB_ch2(double[] outdata, ref IPointListEdit pFFTList)
        {
            int i, j;
            double[] data = new double[outdata.Length * 2];
            double[] data1 = new double[outdata.Length];
            double[] fft = null;
            double range;
            if (cb_HPF.Checked)
            {
                try
                {
                    filtfilt_B(outdata, data1);
                    Array.Copy(data1, 0, outdata, 0, data1.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            for (i = 0, j = 0; i < outdata.Length; i++, j += 2)
            {
                data[j] = (double)outdata[i];
                data[j + 1] = 0;
            }

            try
            {
                if (data != null)
                {
                    lock (m_lock)
                    {
                        // The FFT result is only used after the lock is released; reading it needs
                        // no lock because fft is local.
                        fft = Signal.FFT(data);
                    }
                }
            }
            catch (Exception ex1)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex1.Message); // Log error faults that occurred during fft
                return;
            }

            pFFTList.Clear();
            Effective_SF = SAMP_FREQUENCY * 2;
            range = Effective_SF / (double)(fft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxnumber = 0;
                double freq = 0;
                for (int k = 0; k < (fft.Length / 2); k += 2)
                {
                    positiveFreq[k / 2] = DotNETRoutines.Math.Mag(fft[k], fft[k + 1]); // get the magnitude of FFT
                    if (k > 0)
                    {
                        // The point list passed in receives this channel's whole trace, replacing
                        // the one cleared above.
                        pFFTList.Add((k / 2) * range, positiveFreq[k / 2]);
                        //add plot with index
                    }
                    //-----------------to find out max frequency and its amplitude------------------//
                    if (((k / 2) * range) > 0.7)
                    {
                        if (positiveFreq[k / 2] > maxnumber)
                        {
                            maxnumber = positiveFreq[k / 2];
                            freq = System.Math.Round(((k / 2) * range), 2);
                        }
                    }
                }
                //----Text object used to display max fft magnitude in Graph----//
                textB_ch2 = new TextObj(freq + " Hz", freq, maxnumber, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
                textB_ch2.ZOrder = ZOrder.A_InFront;
                textB_ch2.FontSpec.Border.IsVisible = false;
                textB_ch2.FontSpec.Size = 14f;
                textB_ch2.FontSpec.IsBold = true;
                textB_ch2.FontSpec.FontColor = System.Drawing.Color.White;
                textB_ch2.FontSpec.Fill.IsVisible = false;
                textB_ch2.FontSpec.Fill = new Fill(System.Drawing.Color.Magenta, true);
                FFT_Pane_B.GraphObjList.Add(textB_ch2);
                // Channels 2 to 4 of slot B all log with the same "B: " prefix.
                Console.WriteLine("B: " + freq.ToString());
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }


        }

        /// <summary>
        /// Same steps as fftB_ch1 for slot B channel 3, with an orange label kept in textB_ch3.
        /// </summary>
        private void fftB_ch3(double[] outdata, ref IPointListEdit pFFTList)
        {
            int i, j;
            double[] data = new double[outdata.Length * 2];
            double[] data1 = new double[outdata.Length];
            double[] fft = null;
            double range;
            if (cb_HPF.Checked)
            {
                try
                {
                    filtfilt_B(outdata, data1);
                    Array.Copy(data1, 0, outdata, 0, data1.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            for (i = 0, j = 0; i < outdata.Length; i++, j += 2)
            {
                data[j] = (double)outdata[i];
                data[j + 1] = 0;
            }

            try
            {
                if (data != null)
                {
                    lock (m_lock)
                    {
                        fft = Signal.FFT(data);
                    }
                }
            }
            catch (Exception ex1)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex1.Message); // Log error faults that occurred during fft
                return;
            }

            pFFTList.Clear();
            Effective_SF = SAMP_FREQUENCY * 2;
            // Half the fft length is the divisor, so for a 512-element fft and Effective_SF 200
            // each bin spans 200 / 256 = 0.78125 Hz, and bin 1 is already above 0.7 Hz.
            range = Effective_SF / (double)(fft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxnumber = 0;
                double freq = 0;
                for (int k = 0; k < (fft.Length / 2); k += 2)
                {
                    positiveFreq[k / 2] = DotNETRoutines.Math.Mag(fft[k], fft[k + 1]); // get the magnitude of FFT
                    if (k > 0)
                    {
                        pFFTList.Add((k / 2) * range, positiveFreq[k / 2]);
                        //add plot with index
                    }
                    //-----------------to find out max frequency and its amplitude------------------//
                    if (((k / 2) * range) > 0.7)
                    {
                        if (positiveFreq[k / 2] > maxnumber)
                        {
                            maxnumber = positiveFreq[k / 2];
                            freq = System.Math.Round(((k / 2) * range), 2);
                        }
                    }
                }
                //----Text object used to display max fft magnitude in Graph----//
                textB_ch3 = new TextObj(freq + " Hz", freq, maxnumber, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
                textB_ch3.ZOrder = ZOrder.A_InFront;
                textB_ch3.FontSpec.Border.IsVisible = false;
                textB_ch3.FontSpec.Size = 14f;
                textB_ch3.FontSpec.IsBold = true;
                textB_ch3.FontSpec.FontColor = System.Drawing.Color.White;
                textB_ch3.FontSpec.Fill.IsVisible = false;
                // Orange marks CH3 of slot B.
                textB_ch3.FontSpec.Fill = new Fill(System.Drawing.Color.Orange, true);
                FFT_Pane_B.GraphObjList.Add(textB_ch3);
                Console.WriteLine("B: " + freq.ToString());
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex);
            }


        }
        /// <summary>
        /// Same steps as fftB_ch1 for slot B channel 4, with a deep pink label kept in textB_ch4.
        /// </summary>
        private void fftB_ch4(double[] outdata, ref IPointListEdit pFFTList)
        {
            int i, j;
            double[] data = new double[outdata.Length * 2];
            double[] data1 = new double[outdata.Length];
            double[] fft = null;
            double range;
            if (cb_HPF.Checked)
            {
                try
                {
                    filtfilt_B(outdata, data1);
                    Array.Copy(data1, 0, outdata, 0, data1.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            for (i = 0, j = 0; i < outdata.Length; i++, j += 2)
            {
                data[j] = (double)outdata[i];
                data[j + 1] = 0;
            }

            try
            {
                if (data != null)
                {
                    lock (m_lock)
                    {
                        // The transform's input is the filtered or raw samples packed above with
                        // zero imaginary parts.
                        fft = Signal.FFT(data);
                    }
                }
            }
            catch (Exception ex1)
            {
                Console.WriteLine(GetType().Name, MethodBase.GetCurrentMethod().Name, ex1.Message); // Log error faults that occurred during fft
                return;
            }

            pFFTList.Clear();
            Effective_SF = SAMP_FREQUENCY * 2;
            range = Effective_SF / (double)(fft.Length / 2);
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double maxnumber = 0;
                double freq = 0;
                for (int k = 0; k < (fft.Length / 2); k += 2)
                {
                    positiveFreq[k / 2] = DotNETRoutines.Math.Mag(fft[k], fft[k + 1]); // get the magnitude of FFT
                    if (k > 0)
                    {
                        pFFTList.Add((k / 2) * range, positiveFreq[k / 2]);
                        //add plot with index
                    }
                    //-----------------to find out max frequency and its amplitude------------------//
                    if (((k / 2) * range) > 0.7)
                    {
                        if (positiveFreq[k / 2] > maxnumber)
                        {
                            maxnumber = positiveFreq[k / 2];
                            // With the threshold at 0.7 Hz, the label's frequency is never lower
                            // than 0.7 unless no candidate bin has a magnitude above zero, in
                            // which case it stays at 0.
                            freq = System.Math.Round(((k / 2) * range), 2);
                        }
                    }
                }
                //----Text object used to display max fft magnitude in Graph----//
                textB_ch4 = new TextObj(freq + " Hz", freq, maxnumber, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
                textB_ch4.ZOrder = ZOrder.A_InFront;
                textB_ch4.FontSpec.Border.IsVisible = false;
                textB_ch4.FontSpec.Size = 14f;
                textB_ch4.FontSpec.IsBold = true;
                textB_ch4.FontSpec.FontColor = System.Drawing.Color.White;
                textB_ch4.FontSpec.Fill.IsVisible = false;
                textB_ch4.FontSpec.Fill = new Fill(System.Drawing.Color.DeepPink, true);
                // Deep pink marks CH4 of slot B on pane B.
                FFT_Pane_B.GraphObjList.Add(textB_ch4);
                Console.WriteLine("B: " + freq.ToString());
            }

            catch (Exception ex)
            {
                // Label or plotting failures end here after logging, leaving whatever points were
                // already added.
                Console.WriteLine("Exception = " + ex);
            }
        }
    }
}
