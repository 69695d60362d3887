using System;
using Analog.Generic;
using ZedGraph;

namespace Analog.Views
{
    /// <summary>
    /// The SpO2 view's state (the slot pattern the view base reads, the sample counters it
    /// resets on stop, the line widths of its thickness menu) and its two graph updates: the two plotted slots
    /// onto the time-view curves, and every slot's channel values (with the SpO2 signal onto the filtered signal
    /// curves) onto the multi-slot curves and through the math window's expressions onto the math graph, the
    /// device's SpO2 result shown and its RoR curve advanced.
    /// </summary>
    public partial class SPO2
    {
        private adpd400xDrv_slot_t slot;
        private fifo_data_pattern p_adpd_cl_datapattern;
        private double timeX1X2Y1Y2_A_temp;
        private double timeRoR;

        /// <summary>The line widths of the thickness menu.</summary>
        private enum linewidth { Thin = 1, Medium = 2, Thick = 3 }

        static void AddPoint(LineItem curve, double x, double y)
        {
            IPointListEdit points = curve == null ? null : curve.Points as IPointListEdit;
            if (points != null)
                points.Add(x, y);
        }

        /// <summary>
        /// Plots a sample of the two plotted slots: stream 1 (plot A) and stream 2 (plot B), channel 1 as dark 1,
        /// signal 1, lit 1 and channel 2 as dark 2, signal 2, lit 2, at the next sample index of each stream; then
        /// redraws the time graphs.
        /// </summary>
        private void UpdateGraphViewADPDCL(CoolidgeDataPacket adpdclData, PlotData plotData, IntStatusData intStatusData)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => UpdateGraphViewADPDCL(adpdclData, plotData, intStatusData)));
                return;
            }
            try
            {
                if (plotData.isPlotA_CH1)
                {
                    AddPoint(Dark1_stream1_ch1, timeX1X2Y1Y2_A, adpdclData.strm1_D1);
                    AddPoint(Signal1_stream1_ch1, timeX1X2Y1Y2_A, adpdclData.strm1_S1);
                    AddPoint(Lit1_stream1_ch1, timeX1X2Y1Y2_A, adpdclData.strm1_L1);
                }
                if (plotData.isPlotA_CH2)
                {
                    AddPoint(Dark2_stream1_ch2, timeX1X2Y1Y2_A, adpdclData.strm1_D2);
                    AddPoint(Signal2_stream1_ch2, timeX1X2Y1Y2_A, adpdclData.strm1_S2);
                    AddPoint(Lit2_stream1_ch2, timeX1X2Y1Y2_A, adpdclData.strm1_L2);
                }
                if (plotData.isPlotA_CH1 || plotData.isPlotA_CH2)
                    timeX1X2Y1Y2_A++;
                if (plotData.isPlotB_CH1)
                {
                    AddPoint(Dark1_stream2_ch1, timeX1X2Y1Y2_B, adpdclData.strm2_D1);
                    AddPoint(Signal1_stream2_ch1, timeX1X2Y1Y2_B, adpdclData.strm2_S1);
                    AddPoint(Lit1_stream2_ch1, timeX1X2Y1Y2_B, adpdclData.strm2_L1);
                }
                if (plotData.isPlotB_CH2)
                {
                    AddPoint(Dark2_stream2_ch2, timeX1X2Y1Y2_B, adpdclData.strm2_D2);
                    AddPoint(Signal2_stream2_ch2, timeX1X2Y1Y2_B, adpdclData.strm2_S2);
                    AddPoint(Lit2_stream2_ch2, timeX1X2Y1Y2_B, adpdclData.strm2_L2);
                }
                if (plotData.isPlotB_CH1 || plotData.isPlotB_CH2)
                    timeX1X2Y1Y2_B++;
                zedGraph_ADPD.AxisChange();
                zedGraph_ADPD.Invalidate();
                zedGraph_double_slot.AxisChange();
                zedGraph_double_slot.Invalidate();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateGraphViewADPDCL = " + ex.Message);
            }
        }

        /// <summary>
        /// Plots the channel values of every slot (CL_data_CH1/CH2: dark, signal, lit at slot * 3) whose check
        /// box is set (Multi_plotData: D1, S1, L1, D2, S2, L2 at slot * 6) onto the multi-slot curves, and the
        /// slot's SpO2 signal (SPO2_data_CH1/CH2 at slot * 3 + 1), where the packet has one (Multi_plotDataSPO2),
        /// onto its filtered signal curve, at the next sample index, and the slots' values through the math window's
        /// expressions onto the math graph. A debug record with a timestamp shows the
        /// device's SpO2 and adds its RR interval to the RoR curve. Then the multi-slot graphs are redrawn, on the
        /// view's thread.
        /// </summary>
        private void UpdateMultislotGraphADPDCL(ref double[] CL_data_CH1, ref double[] CL_data_CH2, ref double[] SPO2_data_CH1, ref double[] SPO2_data_CH2, bool[] Multi_plotData, SPO2_DebugStream SPO2Stream)
        {
            // The packet's values and flags are taken now: the reader fills the same arrays with the next packet.
            double[] ch1 = (double[])CL_data_CH1.Clone(), ch2 = (double[])CL_data_CH2.Clone();
            double[] spo2ch1 = (double[])SPO2_data_CH1.Clone(), spo2ch2 = (double[])SPO2_data_CH2.Clone();
            bool[] spo2Plot = (bool[])Multi_plotDataSPO2.Clone();
            SPO2_DebugStream stream = new SPO2_DebugStream { TIMESTAMP = SPO2Stream.TIMESTAMP, ADPD_LIBSTATE = SPO2Stream.ADPD_LIBSTATE, HR = SPO2Stream.HR, SPO2 = SPO2Stream.SPO2, RR_INTERVEL = SPO2Stream.RR_INTERVEL };
            if (InvokeRequired)
                BeginInvoke(new Action(() => DrawMultislotGraph(ch1, ch2, spo2ch1, spo2ch2, Multi_plotData, spo2Plot, stream)));
            else
                DrawMultislotGraph(ch1, ch2, spo2ch1, spo2ch2, Multi_plotData, spo2Plot, stream);
        }

        private void DrawMultislotGraph(double[] CL_data_CH1, double[] CL_data_CH2, double[] SPO2_data_CH1, double[] SPO2_data_CH2, bool[] Multi_plotData, bool[] Multi_plotDataSPO2, SPO2_DebugStream SPO2Stream)
        {
            try
            {
                for (int i = 0; i < NO_OF_SLOTS && i * 6 + 5 < Multi_plotData.Length; i++)
                {
                    LineItem[] curves = { MultiSlot_lineItem_D1[i], MultiSlot_lineItem_S1[i], MultiSlot_lineItem_L1[i], MultiSlot_lineItem_D2[i], MultiSlot_lineItem_S2[i], MultiSlot_lineItem_L2[i] };
                    for (int k = 0; k < 6; k++)
                    {
                        if (!Multi_plotData[i * 6 + k])
                            continue;
                        AddPoint(curves[k], time_counter_Multislot, k < 3 ? CL_data_CH1[i * 3 + k] : CL_data_CH2[i * 3 + k - 3]);
                    }
                    if (Multi_plotData[i * 6 + 1] && Multi_plotDataSPO2[i * 6 + 1])
                        AddPoint(MultiSlot_lineItem_S1_Filter[i], time_counter_Multislot, SPO2_data_CH1[i * 3 + 1]);
                    if (Multi_plotData[i * 6 + 4] && Multi_plotDataSPO2[i * 6 + 4])
                        AddPoint(MultiSlot_lineItem_S2_Filter[i], time_counter_Multislot, SPO2_data_CH2[i * 3 + 1]);
                }
                time_counter_Multislot++;
                m_MSoperation.Update_MSoperationGraph(m_Operation.Calculate_MultiSlotResult(Multi_plotData, CL_data_CH1, CL_data_CH2));
                if (SPO2Stream.TIMESTAMP > 0)
                {
                    PrintSpO2(SPO2Stream);
                    AddPoint(RoRLine, timeRoR, SPO2Stream.RR_INTERVEL);
                    timeRoR++;
                    zedGraph_ROR.AxisChange();
                    zedGraph_ROR.Invalidate();
                }
                foreach (GraphControlProperties graph in graphcontrol_list)
                {
                    if (graph.graphControlX == null)
                        continue;
                    graph.graphControlX.AxisChange();
                    graph.graphControlX.Invalidate();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateMultislotGraphADPDCL = " + ex.Message);
            }
        }
    }
}
