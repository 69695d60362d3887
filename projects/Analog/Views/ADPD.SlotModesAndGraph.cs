using System;
using System.Windows.Forms;
using ZedGraph;

namespace Analog.Views
{
    /// <summary>
    /// The slot-mode button and combo handlers the ADPD view's designer wires, the plotting of one
    /// sample of the eight channels, the null-offset state of
    /// its DC control and the math window it hides on close.
    /// </summary>
    public partial class ADPD
    {
        /// <summary>Set while the DC control is off: the null offset is the manual one and counts as calculated.</summary>
        private bool ManualNullOffset, NullOffsetCalculated;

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
            // The statistics show the slots now on (as the view's open and Telritix.Views.ADPD do).
            Stats.SetStat_Mode();
            if (m_driverclass.is_statsopen)
                Stats.UI_Update();
            RefreshList();
            // Overlap and Operation need both slots on; the choice is free while not playing (as Telritix.Views.ADPD's apply).
            bool bothOn = modeA != "ADPDDrv_SLOT_OFF" && modeB != "ADPDDrv_SLOT_OFF";
            if (!bothOn && cmbOverlapOpr.SelectedIndex > 0)
            {
                cmbOverlapOpr.SelectedIndex = 0;
                if (m_driverclass.is_adpd_playclicked)
                    ZedgraphCurve();
            }
            cmbOverlapOpr.Enabled = bothOn && !m_driverclass.is_adpd_playclicked;
            btn_setslotmode.Enabled = false;
        }

        /// <summary>
        /// Lists the channels of the modes just applied as the math window's sources (slot A's, led by
        /// "No source", then slot B's) and sets the window's defaults: "No source" in each row, "+" between
        /// the rows, 0 in the last two rows' constants (as Telritix.Views.ADPD does).
        /// </summary>
        public void RefreshList()
        {
            m_Operation.SourceClear_Timeview();
            if (uarttransferclass.current_modeA.Contains("4CH"))
                m_Operation.AddSource_4CH_SlotA();
            else if (uarttransferclass.current_modeA.Contains("SUM"))
                m_Operation.AddSource_SUM_SlotA();
            else
                m_Operation.Add_NoSource();
            if (uarttransferclass.current_modeB.Contains("4CH"))
                m_Operation.AddSource_4CH_SlotB();
            else if (uarttransferclass.current_modeB.Contains("SUM"))
                m_Operation.AddSource_SUM_SlotB();
            m_Operation.Default_MathSettings();
        }

        /// <summary>
        /// The math window's expression on one sample: each row's source (SA_Ch1..SA_Ch4, SA_Sum, SB_Ch1..SB_Ch4,
        /// SB_Sum, a sum mode's one value; "No source" counts 1) is taken from the slots' channels, then the
        /// window computes the rows and joins them with its operations.
        /// </summary>
        private double MathResult(double[] slotA, double[] slotB)
        {
            MathParameters math = m_Operation.math_list[m_Operation.expression_index];
            for (int i = 0; i < math.sourceSelected_lst.Count; i++)
            {
                string source = math.sourceSelected_lst[i];
                double[] slot = source.StartsWith("SB_") ? slotB : slotA;
                if (source.EndsWith("_Sum"))
                    math.sourceInput_lst[i] = slot[0];
                else if (source.StartsWith("SA_Ch") || source.StartsWith("SB_Ch"))
                    math.sourceInput_lst[i] = slot[source[source.Length - 1] - '1'];
                else
                    math.sourceInput_lst[i] = 1;
            }
            m_Operation.Calculate_SourceResult();
            return m_Operation.Calculate_MathOprResult();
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
        /// when both slots share one). The view's redraw thread rescales and repaints the graphs ten times a
        /// second (GraphRedraw): doing it per sample took the window's thread more than a 200 Hz stream leaves.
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
            // The view's sample position, which its stop sets back to 0 so that the next run plots from zero.
            double x = timeX1X2Y1Y2_A++;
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
            // In the Operation view the second graph shows the math window's result, which the
            // statistics take as the math channel.
            if (OprSelect)
            {
                double result = MathResult(new double[] { dataX1, dataX2, dataY1, dataY2 }, new double[] { dataX3, dataX4, dataY3, dataY4 });
                Add(OprLine, x, result);
                // The math values keep the window of the slots' queues, which took this sample or not
                // (the statistics may have freed them since): when those were emptied (a full window, or
                // cleared), so is this one; it takes the sample when they hold one more.
                int window = Math.Max(cqX1.Count, cqX3.Count);
                if (cqMath.Count > window)
                    while (cqMath.TryDequeue(out _)) { }
                if (cqMath.Count < window)
                    cqMath.Enqueue(result);
            }
        }

        private static void Add(LineItem line, double x, double y)
        {
            IPointListEdit points = line == null ? null : line.Points as IPointListEdit;
            if (points != null)
                points.Add(x, y);
        }
    }
}
