using System;
using System.Windows.Forms;
using ZedGraph;

namespace Analog.Views
{
    /// <summary>
    /// What the ADPD view's files call and no file holds: the slot-mode button and combo handlers its
    /// designer wires, the plotting of one sample of the eight channels, the null-offset state of
    /// its DC control and the math window it hides on close.
    /// </summary>
    public partial class ADPD
    {
        /// <summary>Set while the DC control is off: the null offset is the manual one and counts as calculated.</summary>
        private bool ManualNullOffset, NullOffsetCalculated;

        /// <summary>The x value of the next sample on the time graphs.</summary>
        private double adpdSampleIndex;

        /// <summary>The math operation window, when it is open.</summary>
        private MathOperation m_operation
        {
            get { return m_driverclass.is_operationopen ? MathOperation.Instance : null; }
        }

        /// <summary>
        /// Sends the slot modes chosen in the two combos to the board (SET_SLOT) and sets how many
        /// values one sample of each slot brings (4 channels, their sum, or none when the slot is
        /// off), which is how the driver takes the slots' samples off the stream queues.
        /// </summary>
        private void btn_setslotmode_Click(object sender, EventArgs e)
        {
            string modeA = cmb_SlotModeA.SelectedItem as string ?? "ADPDDrv_SLOT_OFF";
            string modeB = cmb_SlotModeB.SelectedItem as string ?? "ADPDDrv_SLOT_OFF";
            uarttransferclass.samplesize_A = ValuesPerSample(modeA);
            uarttransferclass.samplesize_B = ValuesPerSample(modeB);
            m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
            uarttransferclass.SetSelected_SlotMode(modeA, modeB);
            btn_setslotmode.Enabled = false;
        }

        private static int ValuesPerSample(string mode)
        {
            if (mode.Contains("4CH"))
                return 4;
            if (mode.Contains("SUM"))
                return 1;
            return 0;
        }

        private void cmb_SlotModeA_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_setslotmode.Enabled = true;
        }

        private void cmb_SlotModeB_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_setslotmode.Enabled = true;
        }

        private void btn_switchview_Click(object sender, EventArgs e)
        {
            btn_switchview_Click_4(sender, e);
        }

        private void zedGraph_double_slot_Load(object sender, EventArgs e)
        {
        }

        private void num_FFTSamples_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and backspace only; Enter leaves the box so its value is taken.
            if (e.KeyChar == (char)13)
            {
                ActiveControl = null;
            }
            else
            {
                e.Handled = !(char.IsDigit(e.KeyChar) || e.KeyChar == '\b');
            }
        }

        private void tb_LowerCutOffFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            tb_HigherCutOffFreq_KeyPress(sender, e);
        }

        private void tb_LowerCutOffFreq_TextChanged(object sender, EventArgs e)
        {
            // Red text plus enabled apply buttons mark the value as edited but not yet sent.
            tb_LowerCutOffFreq.ForeColor = System.Drawing.Color.Red;
            btn_setslotmode.Enabled = true;
            btn_apply.Enabled = true;
        }

        /// <summary>
        /// Plots one sample: slot A's channels (X1, X2, Y1, Y2) and their sum on the first graph,
        /// slot B's (X3, X4, Y3, Y4) and their sum on the graph of the second slot (the same graph
        /// when both slots share one).
        /// </summary>
        private void UpdateGraphViewADPD(double dataX1, double dataX2, double dataY1, double dataY2, double dataX3, double dataX4, double dataY3, double dataY4)
        {
            if (zedGraph_ADPD.InvokeRequired || zedGraph_double_slot.InvokeRequired)
            {
                this.Invoke(new UpdateGraphViewADPD_Callback(UpdateGraphViewADPD), new object[] { dataX1, dataX2, dataY1, dataY2, dataX3, dataX4, dataY3, dataY4 });
                return;
            }
            if (x1Line == null || x3Line == null)
                return;
            double x = adpdSampleIndex++;
            Add(x1Line, x, dataX1);
            Add(x2Line, x, dataX2);
            Add(y1Line, x, dataY1);
            Add(y2Line, x, dataY2);
            Add(SumLine_A, x, dataX1 + dataX2 + dataY1 + dataY2);
            Add(x3Line, x, dataX3);
            Add(x4Line, x, dataX4);
            Add(y3Line, x, dataY3);
            Add(y4Line, x, dataY4);
            Add(SumLine_B, x, dataX3 + dataX4 + dataY3 + dataY4);
            zedGraph_ADPD.AxisChange();
            zedGraph_ADPD.Invalidate();
            zedGraph_double_slot.AxisChange();
            zedGraph_double_slot.Invalidate();
        }

        private static void Add(LineItem line, double x, double y)
        {
            IPointListEdit points = line == null ? null : line.Points as IPointListEdit;
            if (points != null)
                points.Add(x, y);
        }
    }
}
