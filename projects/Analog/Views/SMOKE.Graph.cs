using System;
using System.Collections.Generic;
using System.Drawing;
using ZedGraph;

namespace Analog.Views
{
    /// <summary>
    /// The smoke view's graphs: the time curves of the four channels
    /// and their sum for slot A (zedGraph_ADPD) and slot B (zedGraph_double_slot), fed sample by sample from
    /// DataHandler through UpdateGraphViewADPD, and the spectra of the FFT tab, taken every SAMPLECOUNT samples
    /// by the fftA_/fftB_ routines; the slot mode and operating mode read back from the device.
    /// </summary>
    public partial class SMOKE
    {
        private static readonly Color[] ChannelColors = { Color.Blue, Color.Green, Color.Red, Color.Magenta, Color.Black };

        /// <summary>Creates the curves and the spectrum lists; called when the view is created.</summary>
        private void InitGraphCurves()
        {
            DataXYPane = zedGraph_ADPD.GraphPane;
            DataXYPane.CurveList.Clear();
            DataXYPane.Title.Text = "Slot A vs Time";
            DataXYPane.XAxis.Title.Text = "Samples";
            // Axis 1 and 2 carry slot A and slot B when the slots are overlapped (cmbOverlapOpr).
            while (DataXYPane.YAxisList.Count < 3)
                DataXYPane.YAxisList[DataXYPane.AddYAxis(DataXYPane.YAxisList.Count == 1 ? "Slot A" : "Slot B")].IsVisible = false;
            DataXYPane_Double_Slot = zedGraph_double_slot.GraphPane;
            DataXYPane_Double_Slot.CurveList.Clear();
            DataXYPane_Double_Slot.Title.Text = "Slot B vs Time";
            DataXYPane_Double_Slot.XAxis.Title.Text = "Samples";

            LineItem[] a = CreateCurves(DataXYPane, "A");
            x1Line = a[0]; x2Line = a[1]; y1Line = a[2]; y2Line = a[3]; SumLine_A = a[4];
            LineItem[] b = CreateCurves(DataXYPane_Double_Slot, "B");
            x3Line = b[0]; x4Line = b[1]; y3Line = b[2]; y4Line = b[3]; SumLine_B = b[4];
            OprLine = DataXYPane_Double_Slot.AddCurve("Operation", new RollingPointPairList(RollingBufferSize), Color.Brown, SymbolType.None);

            FFT_Pane_initialize();
            FFT_Pane_A.CurveList.Clear();
            FFT_Pane_B.CurveList.Clear();
            FFT_LineA_Ch1 = FFT_Pane_A.AddCurve("CH1", new PointPairList(), ChannelColors[0], SymbolType.None);
            FFT_LineA_Ch2 = FFT_Pane_A.AddCurve("CH2", new PointPairList(), ChannelColors[1], SymbolType.None);
            FFT_LineA_Ch3 = FFT_Pane_A.AddCurve("CH3", new PointPairList(), ChannelColors[2], SymbolType.None);
            FFT_LineA_Ch4 = FFT_Pane_A.AddCurve("CH4", new PointPairList(), ChannelColors[3], SymbolType.None);
            FFT_Line_SumA = FFT_Pane_A.AddCurve("SUM", new PointPairList(), ChannelColors[4], SymbolType.None);
            FFT_LineB_Ch1 = FFT_Pane_B.AddCurve("CH1", new PointPairList(), ChannelColors[0], SymbolType.None);
            FFT_LineB_Ch2 = FFT_Pane_B.AddCurve("CH2", new PointPairList(), ChannelColors[1], SymbolType.None);
            FFT_LineB_Ch3 = FFT_Pane_B.AddCurve("CH3", new PointPairList(), ChannelColors[2], SymbolType.None);
            FFT_LineB_Ch4 = FFT_Pane_B.AddCurve("CH4", new PointPairList(), ChannelColors[3], SymbolType.None);
            FFT_Line_SumB = FFT_Pane_B.AddCurve("SUM", new PointPairList(), ChannelColors[4], SymbolType.None);
            pFFTListA_Ch1 = (IPointListEdit)FFT_LineA_Ch1.Points;
            pFFTListA_Ch2 = (IPointListEdit)FFT_LineA_Ch2.Points;
            pFFTListA_Ch3 = (IPointListEdit)FFT_LineA_Ch3.Points;
            pFFTListA_Ch4 = (IPointListEdit)FFT_LineA_Ch4.Points;
            pFFTList_SumA = (IPointListEdit)FFT_Line_SumA.Points;
            pFFTListB_Ch1 = (IPointListEdit)FFT_LineB_Ch1.Points;
            pFFTListB_Ch2 = (IPointListEdit)FFT_LineB_Ch2.Points;
            pFFTListB_Ch3 = (IPointListEdit)FFT_LineB_Ch3.Points;
            pFFTListB_Ch4 = (IPointListEdit)FFT_LineB_Ch4.Points;
            pFFTList_SumB = (IPointListEdit)FFT_Line_SumB.Points;

            timeX1X2Y1Y2_A = 0;
            timeX1X2Y1Y2_B = 0;
            // Without NPOINT_FFT in the configuration the constructor leaves num_FFTSamples at its designer
            // value, and the spectra are taken over that many samples.
            if (SAMPLECOUNT == 0)
                SAMPLECOUNT = (int)num_FFTSamples.Value;
            if (positiveFreq == null || positiveFreq.Length != SAMPLECOUNT / 2)
                positiveFreq = new double[SAMPLECOUNT / 2];
            GraphRedraw();
        }

        private LineItem[] CreateCurves(GraphPane pane, string slot)
        {
            string[] names = { "CH1", "CH2", "CH3", "CH4", "SUM" };
            LineItem[] lines = new LineItem[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                lines[i] = pane.AddCurve(names[i] + " " + slot, new RollingPointPairList(RollingBufferSize), ChannelColors[i], SymbolType.None);
                // Slot A's own axis (1) shows only while the slots overlap; else the pane's first axis does.
                if (pane == DataXYPane && is_overlap_enabled)
                    lines[i].YAxisIndex = 1;
            }
            return lines;
        }

        /// <summary>
        /// One sample of the eight channels (slot A: X1, X2, Y1, Y2; slot B: X3, X4, Y3, Y4): added to the time
        /// curves of its slot with the slot's channel sum, and to the spectrum buffers; every SAMPLECOUNT samples
        /// the spectra of the checked channels are taken. Runs on the window's thread.
        /// </summary>
        private void UpdateGraphViewADPD(double dataX1, double dataX2, double dataY1, double dataY2, double dataX3, double dataX4, double dataY3, double dataY4)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateGraphViewADPD_Callback(UpdateGraphViewADPD), dataX1, dataX2, dataY1, dataY2, dataX3, dataX4, dataY3, dataY4);
                return;
            }
            if (x1Line == null)
                return;
            if (cmb_SlotModeA.Text != "ADPDDrv_SLOT_OFF")
            {
                AddSample(new LineItem[] { x1Line, x2Line, y1Line, y2Line, SumLine_A }, timeX1X2Y1Y2_A++,
                    new List<double>[] { FFT_ListA_Ch1, FFT_ListA_Ch2, FFT_ListA_Ch3, FFT_ListA_Ch4, FFT_ListA_Sum }, dataX1, dataX2, dataY1, dataY2);
            }
            if (cmb_SlotModeB.Text != "ADPDDrv_SLOT_OFF")
            {
                AddSample(new LineItem[] { x3Line, x4Line, y3Line, y4Line, SumLine_B }, timeX1X2Y1Y2_B++,
                    new List<double>[] { FFT_ListB_Ch1, FFT_ListB_Ch2, FFT_ListB_Ch3, FFT_ListB_Ch4, FFT_ListB_Sum }, dataX3, dataX4, dataY3, dataY4);
            }
            if (FFT_ListA_Ch1.Count >= SAMPLECOUNT)
            {
                FFT_Pane_A.GraphObjList.Clear();
                if (cb_ch1_A.Checked) fftA_ch1(FFT_ListA_Ch1.ToArray(), ref pFFTListA_Ch1);
                if (cb_ch2_A.Checked) fftA_ch2(FFT_ListA_Ch2.ToArray(), ref pFFTListA_Ch2);
                if (cb_ch3_A.Checked) fftA_ch3(FFT_ListA_Ch3.ToArray(), ref pFFTListA_Ch3);
                if (cb_ch4_A.Checked) fftA_ch4(FFT_ListA_Ch4.ToArray(), ref pFFTListA_Ch4);
                if (cb_Sum_A.Checked) fftA_Sum(FFT_ListA_Sum.ToArray(), ref pFFTList_SumA);
                ClearSpectrumBuffers(FFT_ListA_Ch1, FFT_ListA_Ch2, FFT_ListA_Ch3, FFT_ListA_Ch4, FFT_ListA_Sum);
            }
            if (FFT_ListB_Ch1.Count >= SAMPLECOUNT)
            {
                FFT_Pane_B.GraphObjList.Clear();
                if (cb_ch1_B.Checked) fftB_ch1(FFT_ListB_Ch1.ToArray(), ref pFFTListB_Ch1);
                if (cb_ch2_B.Checked) fftB_ch2(FFT_ListB_Ch2.ToArray(), ref pFFTListB_Ch2);
                if (cb_ch3_B.Checked) fftB_ch3(FFT_ListB_Ch3.ToArray(), ref pFFTListB_Ch3);
                if (cb_ch4_B.Checked) fftB_ch4(FFT_ListB_Ch4.ToArray(), ref pFFTListB_Ch4);
                if (cb_Sum_B.Checked) fftB_Sum(FFT_ListB_Sum.ToArray(), ref pFFTList_SumB);
                ClearSpectrumBuffers(FFT_ListB_Ch1, FFT_ListB_Ch2, FFT_ListB_Ch3, FFT_ListB_Ch4, FFT_ListB_Sum);
            }
        }

        /// <summary>
        /// Adds one sample of a slot to its curves and spectrum buffers: the channels it carries (a sum mode
        /// carries only the first; DataHandler marks the others -1) and their sum.
        /// </summary>
        private static void AddSample(LineItem[] lines, int x, List<double>[] buffers, double ch1, double ch2, double ch3, double ch4)
        {
            double[] values = { ch1, ch2, ch3, ch4 };
            double sum = 0;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] == -1)
                    continue;
                sum += values[i];
                ((IPointListEdit)lines[i].Points).Add(x, values[i]);
                buffers[i].Add(values[i]);
            }
            ((IPointListEdit)lines[4].Points).Add(x, sum);
            buffers[4].Add(sum);
        }

        private static void ClearSpectrumBuffers(params List<double>[] buffers)
        {
            foreach (List<double> buffer in buffers)
                buffer.Clear();
        }

        /// <summary>Redraws the graphs (the view base calls it from its calculation thread).</summary>
        protected override void GraphRedraw()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(GraphRedraw));
                return;
            }
            foreach (ZedGraphControl graph in new ZedGraphControl[] { zedGraph_ADPD, zedGraph_double_slot, zedGraphControl_FFT_SlotA, zedGraphControl_FFT_SlotB })
            {
                graph.AxisChange();
                graph.Invalidate();
            }
        }

        /// <summary>
        /// Reads the slot mode register (0x11) and sets the slot combo boxes from it: bits 0..4 hold slot A's
        /// mode (0x11 4CH_16, 0x19 4CH_32, 0x05 SUM_16, 0x09 SUM_32, 0 off), bits 5..8 slot B's (0x120, 0x1A0,
        /// 0x060, 0x0A0, 0); then applies them. A code of neither list leaves the combo box as it was.
        /// </summary>
        public void slotmode_change()
        {
            byte[] val;
            byte[] adr = new byte[] { 0x11 };
            if (uarttransferclass.ReadRegister(adr, 2, out val) && val != null && val.Length >= 2)
            {
                int value = m_bvc.getBitValues(val[0] | (val[1] << 8), 0, 11);
                int indexA = SlotModeIndex(value & 0x1F, new int[] { 0x11, 0x19, 0x05, 0x09, 0x00 });
                int indexB = SlotModeIndex(value & 0x1E0, new int[] { 0x120, 0x1A0, 0x060, 0x0A0, 0x000 });
                if (indexA >= 0)
                    cmb_SlotModeA.SelectedIndex = indexA;
                if (indexB >= 0)
                    cmb_SlotModeB.SelectedIndex = indexB;
            }
            highlevelwindow_smoke.is_slotmode_change = false;
            btn_setslotmode_Click(null, null);
        }

        /// <summary>The combo box index of a slot's mode code (the order of cmb_SlotModeA/B's items), -1 if unknown.</summary>
        public static int SlotModeIndex(int code, int[] codes)
        {
            return Array.IndexOf(codes, code);
        }

        /// <summary>
        /// Shows each slot's operating mode from the device's registers: Normal_SW (channel 3/4 gain 10 with
        /// CALIBRATE 1056), Normal (AFE trim other than 44645), DIM (dim enabled), else Float Amb (pulse mask 15)
        /// or Float LED.
        /// </summary>
        private void set_operatingmode()
        {
            afe_trimA = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_A");
            afe_trimB = m_rc.m_regBindingList.GetValueInt32("AFE_TEST_B");
            ch_gain34_a = m_rc.I2CGetRegisterValue("CH_GAIN34_A", false);
            ch_gain34_b = m_rc.I2CGetRegisterValue("CH_GAIN34_B", false);
            value = m_rc.m_regBindingList.GetValueInt32("CALIBRATE");
            int cal = value;
            dim_enableA = m_bvc.getBitValues(value, 12, 12);
            dim_enableB = m_bvc.getBitValues(value, 13, 13);
            value = m_rc.m_regBindingList.GetValueInt32("TIMING_OPTIONS");
            fgl_pulse_maskA = m_bvc.getBitValues(value, 8, 11);
            fgl_pulse_maskB = m_bvc.getBitValues(value, 12, 15);
            lbl_modeA.Text = OperatingModeName(ch_gain34_a, cal, afe_trimA, dim_enableA, fgl_pulse_maskA);
            lbl_modeB.Text = OperatingModeName(ch_gain34_b, cal, afe_trimB, dim_enableB, fgl_pulse_maskB);
        }

        public static string OperatingModeName(int chGain34, int calibrate, int afeTrim, int dimEnable, int pulseMask)
        {
            if (chGain34 == 10 && calibrate == 1056)
                return "Normal_SW";
            if (afeTrim != 44645)
                return "Normal";
            if (dimEnable == 1)
                return "DIM";
            return pulseMask == 15 ? "Float Amb" : "Float LED";
        }
    }
}
