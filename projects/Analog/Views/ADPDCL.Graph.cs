using System;
using Analog.Generic;
using ZedGraph;

namespace Analog.Views
{
    /// <summary>
    /// The ADPDCL view's state (the slot pattern the view base reads, the sample
    /// counter of the time graph) and its two graph updates: the processed sample of the two plotted
    /// slots onto the time-view curves, and every slot's channel values onto the multi-slot curves and
    /// through the math window's expressions onto the math graph.
    /// </summary>
    public partial class ADPDCL
    {
        private adpd400xDrv_slot_t slot;
        private fifo_data_pattern p_adpd_cl_datapattern;
        private double timeX1X2Y1Y2_A_temp;

        static void AddPoint(LineItem curve, double x, double y)
        {
            IPointListEdit points = curve == null ? null : curve.Points as IPointListEdit;
            if (points != null)
                points.Add(x, y);
        }

        /// <summary>
        /// Plots a sample of the two plotted slots: stream 1 (plot A) and stream 2 (plot B), channel 1
        /// as dark 1, signal 1, lit 1 and channel 2 as dark 2, signal 2, lit 2, at the next sample index
        /// of each stream; then redraws the time graphs.
        /// </summary>
        private void UpdateGraphViewADPDCL(CoolidgeDataPacket adpdclData, PlotData plotData, IntStatusData intStatusData)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateGraphViewADPDCL_Callback(UpdateGraphViewADPDCL), adpdclData, plotData, intStatusData);
                return;
            }
            try
            {
                if (plotData.isPlotA_CH1 || plotData.isPlotA_CH2)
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
                    timeX1X2Y1Y2_A++;
                }
                if (plotData.isPlotB_CH1 || plotData.isPlotB_CH2)
                {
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
                    timeX1X2Y1Y2_B++;
                }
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
        /// Plots the channel values of every slot (data_CH1/data_CH2: dark, signal, lit at slot * 3)
        /// whose check box is set (Multi_plotData: D1, S1, L1, D2, S2, L2 at slot * 6) onto the
        /// multi-slot curves, at the next sample index, and the slots' values through the math window's
        /// expressions onto the math graph; then redraws the multi-slot graphs.
        /// </summary>
        private void UpdateMultislotGraphADPDCL(ref double[] CL_data_CH1, ref double[] CL_data_CH2, bool[] Multi_plotData)
        {
            if (InvokeRequired)
            {
                double[] ch1 = (double[])CL_data_CH1.Clone(), ch2 = (double[])CL_data_CH2.Clone();
                BeginInvoke(new Action(() => UpdateMultislotGraphADPDCL(ref ch1, ref ch2, Multi_plotData)));
                return;
            }
            try
            {
                for (int i = 0; i < NO_OF_SLOTS; i++)
                {
                    LineItem[] curves = { MultiSlot_lineItem_D1[i], MultiSlot_lineItem_S1[i], MultiSlot_lineItem_L1[i], MultiSlot_lineItem_D2[i], MultiSlot_lineItem_S2[i], MultiSlot_lineItem_L2[i] };
                    for (int k = 0; k < 6; k++)
                    {
                        if (!Multi_plotData[i * 6 + k])
                            continue;
                        double value = k < 3 ? CL_data_CH1[i * 3 + k] : CL_data_CH2[i * 3 + k - 3];
                        AddPoint(curves[k], time_counter_Multislot, value);
                    }
                }
                time_counter_Multislot++;
                m_MSoperation.Update_MSoperationGraph(m_Operation.Calculate_MultiSlotResult(Multi_plotData, CL_data_CH1, CL_data_CH2));
                foreach (GraphControlProperties graph in graphcontrol_list)
                {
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
