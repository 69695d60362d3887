/*
 * Provides the ECG view's signal helpers and display plumbing. UpdateIIRCoeff builds the numerator
 * and denominator of an order-4 band-pass design, and filter runs a 9-coefficient IIR over a
 * sample array, with flipud reversing data in place. SetZeroCount, SetLeadStatus and
 * StreamRawDataUDP move results from worker threads onto the UI thread. ECG_ReadReg reads device
 * registers to fill and select the type and sampling-rate combo boxes. ZedGraph_Initialize assigns
 * and labels the ECG, heart-rate and FFT panes, and ZedGraph_Setting then styles them, so it
 * depends on the pane and line fields being set first.
 */
namespace Analog.Views {
    using Analog.NetworkTransferClass;

    using System;
    using System.ComponentModel.Composition;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using System.Configuration;

    using MetroFramework.Controls;

    using ZedGraph;

    using Accord.Math;
    using Analog.NetworkDataTransfer;

    /// <summary>
    /// The view.
    /// </summary>
    public partial class ECG : TemplateViewClass {

        /// <summary>
        /// Multiplies an 8x8 matrix by an 8x1 column vector. The sizes are fixed constants rather
        /// than read from the arrays. Each result row i is the sum over k of A[i,k]*B[k,0]. For
        /// example, if A is the identity, the result equals B.
        /// </summary>
        private static double[,] MatrixProduct(double[,] matrixA, double[,] matrixB) {
            var matrixAColumns = 8;
            var matrixARows = 8;
            var matrixBRows = 8;
            var matrixBColumns = 1;
            // Both operands of this comparison are the constant 8, so the message below cannot
            // print.
            if (matrixARows != matrixBRows)
                Console.WriteLine("Matrix dimension error");

            // The new array starts at zeros, which the += accumulation below relies on.
            var resultMatrix = new double[matrixAColumns, matrixBColumns];
            try {
                for (var i = 0; i < matrixAColumns; i++) {
                    for (var j = 0; j < matrixBColumns; j++) {
                        for (var k = 0; k < matrixARows; k++)
                            resultMatrix[i, j] += matrixA[i, k] * matrixB[k, j];
                    }
                }
            }
            catch (Exception ex) {
                // A smaller input array causes an index exception here, and the partly summed
                // result is still returned.
                Console.WriteLine("**** Exception occurred in CloseView ****" + ex.Message);
            }

            return resultMatrix;
        }

        /// <summary>
        /// Runs an IIR filter in transposed direct form. The filter has nine b and nine a
        /// coefficients and eight delay states. y is filled in place, and its length sets how many
        /// samples of x are read, so x must be at least as long. zi supplies the starting state and
        /// is not updated afterwards.
        /// </summary>
        private static void filter(double[] b, double[] a, double[] x, double[] zi, double[] y) {
            try {
                var a0 = a[0];
                // dv0[0] holds the current output, and slots 1 to 8 hold the delay line.
                double[] dv0 = new double[9];
                // The eight initial conditions go into slots 1 to 8, so the shift at the start of
                // each sample moves them into 0 to 7.
                Array.Copy(zi, 0, dv0, 1, 8);
                for (var k = 0; k < y.Length; k++) {
                    int i;
                    // Shifting the delay line one slot toward index 0 and zeroing the top slot
                    // advances the filter by one sample.
                    for (i = 0; i < 8; i++)
                        dv0[i] = dv0[i + 1];
                    dv0[8] = 0.0;
                    for (i = 0; i < 9; i++)
                        dv0[i] += (x[k] * b[i]);
                    for (i = 0; i < 8; i++)
                        dv0[i + 1] -= (dv0[0] * a[i + 1]);
                    y[k] = dv0[0];
                }
            }
            catch (Exception ex) {
                Console.WriteLine("**** Exception occurred in filter ****" + ex.Message);
            }
        }

        /// <summary>
        /// Reverses the array in place by swapping mirrored pairs up to the midpoint. With an odd
        /// length the middle element stays put: [1,2,3] takes one swap and becomes [3,2,1]. Empty
        /// and single-element arrays are left unchanged.
        /// </summary>
        private static void flipud(double[] x) {
            try {
                for (var a = 0; a < (x.Length / 2); a++) {
                    var temp = x[a];
                    x[a] = x[x.Length - 1 - a];
                    x[x.Length - 1 - a] = temp;
                }
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Recomputes the band-pass coefficients from the two normalised edges in NormFreq. The raw
        /// numerator is scaled by the factor from sf_bwbp. Both coefficient sets are then passed to
        /// b_a_coeffgen, which writes FilterCoeffs. Order 4 gives nine coefficients, the count
        /// filter works with.
        /// </summary>
        public void UpdateIIRCoeff() {
            try {
                Scalfac = sf_bwbp(4, NormFreq[0], NormFreq[1]);
                var dc = ccof_bwbp(4);
                DenominatorCoeffs = dcof_bwbp(4, NormFreq[0], NormFreq[1]);
                // Each of the nine raw numerator values is multiplied by the same scale factor,
                // and the results are stored in NumeratorCoeffs.
                for (var k = 0; k < 9; k++)
                    NumeratorCoeffs[k] = dc[k] * Scalfac;
                b_a_coeffgen(4, NumeratorCoeffs, DenominatorCoeffs, ref FilterCoeffs);
            }
            catch (Exception ex) {
                Console.WriteLine("**** Exception occurred in UpdateIIRCoeff ****" + ex.Message);
            }
        }

        /// <summary>
        /// Delegate type that lets SetZeroCount pass itself to Invoke.
        /// </summary>
        private delegate void SetZeroCountCallback(double hr);
        /// <summary>
        /// To display heartbeat count on GUI
        /// </summary>
        private void SetZeroCount(double hr) {
            // Off the UI thread, the method re-invokes itself through Invoke, which blocks the
            // caller until the UI thread runs it. On that pass InvokeRequired is false, so the
            // else branch does the work.
            try {
                // InvokeRequired required compares the thread ID of the
                // calling thread to the thread ID of the creating thread.
                // If these threads are different, it returns true.
                if (this.lbl_hr.InvokeRequired) {
                    SetZeroCountCallback d = SetZeroCount;
                    Invoke(d, new object[] { hr });
                }
                else {
                    // The first reading also swaps the waiting indicator and the electrode hint
                    // for the heart-rate label.
                    this.pb_hr_waiting.Visible = false;
                    lbl_electrode_info.Visible = false;
                    lbl_hr.Visible = true;
                    this.lbl_hr.Text = hr.ToString();
                }
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        private delegate void SetLeadStatusCallback(bool status);
        /// <summary>
        /// To display leadstatus on GUI
        /// </summary>
        private void SetLeadStatus(bool status) {
            // Uses the same self-invoke pattern as SetZeroCount. A true status shows the selected
            // lead image, and false shows the unselected one.
            try {
                // InvokeRequired required compares the thread ID of the
                // calling thread to the thread ID of the creating thread.
                // If these threads are different, it returns true.
                if (this.pb_Lead.InvokeRequired) {
                    SetLeadStatusCallback d = SetLeadStatus;
                    Invoke(d, new object[] { status });
                }
                else {
                    if (status) {
                        this.pb_Lead.Image = global::ECG.Properties.Resources.ecgSelected;

                    }
                    else {
                        this.pb_Lead.Image = global::ECG.Properties.Resources.ecgUnselected;
                    }
                }
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reads the ECG type and sampling frequency registers and updates the selection controls.
        /// </summary>
        public void ECG_ReadReg() {
            // Fills the sampling-rate list first, because the frequency read further down is
            // mapped to an index in that list. Register reads are separated by 50 ms pauses.
            try {
                var is_ADPD107 = false;
                byte ClkDiv = 0;
                // The alternate rate list is used only when all three conditions hold. Otherwise
                // ClkDiv stays 0 and the ten-entry list is built.
                if (uarttransferclass.is_ADPD107_device && uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION") && uarttransferclass.is_LogfileOpen) {
                    cb_fs_selection.Items.Clear();
                    // ClkDiv is filled through the ref argument. A value of 0 gives ten rates from
                    // 50 to 500 Hz, and 1 gives four rates from 60 to 480 Hz. Any other value
                    // leaves the list empty.
                    is_ADPD107 = uarttransferclass.Read_EDA_Filter(ref ClkDiv);
                    if (ClkDiv == 0) {
                        cb_fs_selection.Items.Add("50Hz");
                        cb_fs_selection.Items.Add("100Hz");
                        cb_fs_selection.Items.Add("150Hz");
                        cb_fs_selection.Items.Add("200Hz");
                        cb_fs_selection.Items.Add("250Hz");
                        cb_fs_selection.Items.Add("300Hz");
                        cb_fs_selection.Items.Add("350Hz");
                        cb_fs_selection.Items.Add("400Hz");
                        cb_fs_selection.Items.Add("450Hz");
                        cb_fs_selection.Items.Add("500Hz");
                    }
                    else if (ClkDiv == 1) {
                        cb_fs_selection.Items.Add("60Hz");
                        cb_fs_selection.Items.Add("120Hz");
                        cb_fs_selection.Items.Add("240Hz");
                        cb_fs_selection.Items.Add("480Hz");
                    }
                    // Pause before the next register access.
                    Thread.Sleep(50);
                }
                else {
                    cb_fs_selection.Items.Clear();
                    cb_fs_selection.Items.Add("50Hz");
                    cb_fs_selection.Items.Add("100Hz");
                    cb_fs_selection.Items.Add("150Hz");
                    cb_fs_selection.Items.Add("200Hz");
                    cb_fs_selection.Items.Add("250Hz");
                    cb_fs_selection.Items.Add("300Hz");
                    cb_fs_selection.Items.Add("350Hz");
                    cb_fs_selection.Items.Add("400Hz");
                    cb_fs_selection.Items.Add("450Hz");
                    cb_fs_selection.Items.Add("500Hz");
                }

                // Register 0x02 holds the ECG type. A value of 1 selects the first entry, and
                // every other value, including a failed read, selects the second.
                RegAddr = 0x02;
                ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_TYPE);
                if (ECG_TYPE == 1) {
                    cb_ecgtype.SelectedIndex = 0;

                }
                else if (ECG_TYPE == 2) {
                    cb_ecgtype.SelectedIndex = 1;
                }
                else {
                    cb_ecgtype.SelectedIndex = 1;
                }
                Thread.Sleep(50);

                // Register 0x00 holds the sampling rate, which the branches below map to a list
                // position.
                RegAddr = 0x00;
                ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_FS);

                // A pair such as 50/60 shares an index because both are the first entry of their
                // respective lists.
                if ((ECG_FS == 50) || (ECG_FS == 60)) {
                    cb_fs_selection.SelectedIndex = 0;
                }
                else if ((ECG_FS == 100) || (ECG_FS == 120)) {
                    cb_fs_selection.SelectedIndex = 1;
                }
                else if (ECG_FS == 150) {
                    cb_fs_selection.SelectedIndex = 2;
                }
                else if ((ECG_FS == 200) || (ECG_FS == 240)) {
                    // The index depends on which list is loaded. With ClkDiv 0, 200 Hz is index 3.
                    // With ClkDiv 1, 240 Hz is index 2 in the four-entry list.
                    if (ClkDiv == 0) {
                        cb_fs_selection.SelectedIndex = 3;
                    }
                    else {
                        cb_fs_selection.SelectedIndex = 2;
                    }

                }
                else if (ECG_FS == 250) {
                    cb_fs_selection.SelectedIndex = 4;
                }
                else if (ECG_FS == 300) {
                    cb_fs_selection.SelectedIndex = 5;
                }
                else if (ECG_FS == 350) {
                    cb_fs_selection.SelectedIndex = 6;
                }
                else if ((ECG_FS == 400) || (ECG_FS == 480)) {
                    // With ClkDiv 0, 400 Hz is index 7. With ClkDiv 1, 480 Hz is the last of four
                    // entries, index 3.
                    if (ClkDiv == 0) {
                        cb_fs_selection.SelectedIndex = 7;
                    }
                    else {
                        cb_fs_selection.SelectedIndex = 3;
                    }
                }
                else if (ECG_FS == 450) {
                    cb_fs_selection.SelectedIndex = 8;
                }
                else if (ECG_FS == 500) {
                    cb_fs_selection.SelectedIndex = 9;
                }

                else {
                    //Default value maintaining change 
                    cb_fs_selection.SelectedIndex = 1;
                    // An unrecognised rate selects the second entry and also overwrites ECG_FS, so
                    // later code sees 100.
                    ECG_FS = 100;
                }


            }
            catch (Exception ex) {
                // An exception here stops the remaining reads and selections.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Forwards a streaming state change to the UI. Off the UI thread, the state is passed
        /// through the delegate held by m_udp. Otherwise the base class UDP_UIUpdate handles it
        /// directly. This is the one method here without its own try/catch.
        /// </summary>
        private void StreamRawDataUDP(byte state) {
            if (this.ssTemplateView.InvokeRequired) {
                Invoke(m_udp.StreamDelValue, new object[] { state });
            }
            else {
                base.UDP_UIUpdate(state);
            }
        }

        /// <summary>
        /// AxisChange recomputes the axis ranges from the current curve data, and Invalidate queues
        /// a repaint.
        /// </summary>
        protected override void GraphRedraw() {
            try {
                zedGraph_ECG.AxisChange();
                zedGraph_ECG.Invalidate();
                zedGraph_HR.AxisChange();
                zedGraph_HR.Invalidate();
                // The comparison is exact and case-sensitive. The FFT pane is refreshed only while
                // that tab is current.
                if (string.Equals(m_CurrentTabName, "Frequency View")) {
                    zedGraphControl_ECG_FFT.AxisChange();
                    zedGraphControl_ECG_FFT.Invalidate();
                }
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Setup the basic parameters of the graph pane.
        /// </summary>
        /// 
        public void ZedGraph_Initialize() {
            // Must run before ZedGraph_Setting, because this is where the three pane fields are
            // assigned.
            try {
                //new FFT graph
                DataXYPane_FFT = zedGraphControl_ECG_FFT.GraphPane;
                DataXYPane_FFT.Title.Text = "ECG Graph";
                DataXYPane_FFT.XAxis.Type = AxisType.Linear;
                DataXYPane_FFT.XAxis.Title.Text = "Frequency (Hz)";
                DataXYPane_FFT.XAxis.Title.FontSpec.Size = 13;
                DataXYPane_FFT.YAxis.Title.FontSpec.Size = 13;
                DataXYPane_FFT.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_FFT.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_FFT.Title.FontSpec.FontColor = Color.SteelBlue;
                DataXYPane_FFT.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane_FFT.YAxis.Scale.FontSpec.Size = 13;
                DataXYPane_FFT.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane_FFT.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                // Turning off font scaling keeps the text at the sizes set here when the control
                // is resized.
                DataXYPane_FFT.IsFontsScaled = false;
                DataXYPane_FFT.YAxis.Title.Text = "Amplitude";


                //new ECG Graph
                DataXYPane = zedGraph_ECG.GraphPane;
                DataXYPane.Title.Text = "ECG Graph";
                DataXYPane.XAxis.Type = AxisType.Linear;
                DataXYPane.XAxis.Title.Text = "Samples";
                DataXYPane.XAxis.Title.FontSpec.Size = 13;
                DataXYPane.YAxis.Title.FontSpec.Size = 13;
                DataXYPane.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane.Title.FontSpec.FontColor = Color.SteelBlue;
                DataXYPane.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane.YAxis.Scale.FontSpec.Size = 13;
                DataXYPane.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                DataXYPane.IsFontsScaled = false;
                // The ECG amplitude axis title comes from strAmp.
                DataXYPane.YAxis.Title.Text = strAmp;

                //new HR graph
                DataXYPane_HR = zedGraph_HR.GraphPane;
                DataXYPane_HR.Title.Text = "HeartRate";
                DataXYPane_HR.Title.FontSpec.Size = 10;
                DataXYPane_HR.XAxis.Type = AxisType.Linear;
                DataXYPane_HR.XAxis.Title.Text = "Samples";
                DataXYPane_HR.XAxis.Title.FontSpec.Size = 10;
                DataXYPane_HR.YAxis.Title.FontSpec.Size = 10;
                DataXYPane_HR.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_HR.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_HR.Title.FontSpec.FontColor = Color.SteelBlue;
                DataXYPane_HR.XAxis.Scale.FontSpec.Size = 9;
                DataXYPane_HR.YAxis.Scale.FontSpec.Size = 9;
                DataXYPane_HR.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane_HR.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                DataXYPane_HR.IsFontsScaled = false;
                DataXYPane_HR.YAxis.Title.Text = "Heart Rate";

            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Removes every curve from all three panes. Line objects held in fields are then no longer
        /// drawn until they are added again.
        /// </summary>
        private void clearZedgraphListItems() {
            try {
                zedGraph_ECG.GraphPane.CurveList.Clear();
                zedGraph_HR.GraphPane.CurveList.Clear();
                zedGraphControl_ECG_FFT.GraphPane.CurveList.Clear();

            }
            catch (Exception ex) {
                Console.WriteLine("Exception in clearGraphListItems = " + ex.Message);
            }
        }
        /// <summary>
        /// Styles the panes set up by ZedGraph_Initialize. All steps share one try block, so an
        /// exception part-way, such as an unset HRLine, ECGLine or FFTLine, skips everything after
        /// it.
        /// </summary>
        public void ZedGraph_Setting() {
            try { //Modification for avoiding color-combination (Green for chart fill + white colored grid + green colored curve) clash
                string gridColor = "white";

                //Show Grid
                if (ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE") {
                    DataXYPane.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane.XAxis.MinorGrid.IsVisible = true;
                    DataXYPane_HR.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_HR.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_HR.XAxis.MinorGrid.IsVisible = true;
                    DataXYPane_FFT.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_FFT.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_FFT.XAxis.MinorGrid.IsVisible = true;
                }

                // IsOpposite false removes the tics on the far side of the chart. X tics are
                // limited to the axis itself, while Y tics are drawn at every crossing.
                DataXYPane.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane.XAxis.MajorTic.IsOpposite = false;
                DataXYPane.XAxis.MinorTic.IsOpposite = false;
                DataXYPane.XAxis.MinorTic.IsAllTics = false;
                DataXYPane.XAxis.MajorTic.IsAllTics = false;
                DataXYPane.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane.YAxisList[0].MinorTic.IsAllTics = true;
                DataXYPane_HR.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_HR.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_HR.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_HR.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_HR.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_HR.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_HR.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_HR.YAxisList[0].MinorTic.IsAllTics = true;
                // Both gradient ends use the same named colour, so the chart area fills solid
                // white.
                DataXYPane_HR.Chart.Fill = new Fill(Color.FromName(gridColor), Color.FromName(gridColor), 50.0F);
                //added outerpanel fill for making "Heart Rate" title bold
                DataXYPane_HR.Fill = new Fill(Color.White, Color.White, 45);

                // With auto minimum and maximum, each later AxisChange refits the heart-rate Y
                // range to the data.
                DataXYPane_HR.YAxis.Scale.MaxAuto = true;
                DataXYPane_HR.YAxis.Scale.MinAuto = true;
                DataXYPane_FFT.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_FFT.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane_FFT.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_FFT.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_FFT.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_FFT.XAxis.MajorTic.IsAllTics = false;
                DataXYPane_FFT.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_FFT.YAxisList[0].MinorTic.IsAllTics = true;
                DataXYPane_FFT.Chart.Fill = new Fill(Color.FromName(gridColor), Color.FromName(gridColor), 50.0F);
                DataXYPane_FFT.Fill = new Fill(Color.White, Color.White, 45);

                DataXYPane_FFT.YAxis.Scale.MaxAuto = true;
                DataXYPane_FFT.YAxis.Scale.MinAuto = true;
                // Recomputes the FFT scales now that its settings are applied.
                zedGraphControl_ECG_FFT.AxisChange();// renders the graphs
                // These three line fields must already exist when this runs, or the remaining
                // styling is skipped by the catch below.
                HRLine.Symbol.Fill = new Fill(Color.Bisque, false);
                ECGLine.Symbol.Fill = new Fill(Color.Bisque, false);
                FFTLine.Symbol.Fill = new Fill(Color.Bisque, false);
                DataXYPane.Chart.Fill = new Fill(Color.FromName(gridColor), Color.FromName(gridColor), 50.0F);
                DataXYPane.Fill = new Fill(Color.White, Color.White, 45);
                // The ECG pane's scales are recomputed before its Y range is set back to
                // automatic. The two pairs of assignments below address the same pane, one through
                // the control and one through DataXYPane.
                zedGraph_ECG.AxisChange();
                this.zedGraph_ECG.GraphPane.YAxis.Scale.MaxAuto = true;
                this.zedGraph_ECG.GraphPane.YAxis.Scale.MinAuto = true;
                DataXYPane.YAxis.Scale.MaxAuto = true;
                DataXYPane.YAxis.Scale.MinAuto = true;
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
