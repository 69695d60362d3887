/*
 * Event handlers for the SMOKE view's graph and filter controls, plus a two-byte register read
 * through uarttransferclass. The handlers check cut-off frequency text boxes and keep the FFT
 * sample count even, clearing the FFT buffers when it changes. They map one scale combo onto the
 * stored X or Y axis scale and set line widths. They switch the graph layout between overlap,
 * split and operation modes, and copy channel check boxes into uarttransferclass flags before
 * refreshing Stats. The four export handlers only build a tab-separated header line in
 * datatoexport or datatoexport_FFT and raise export flags. The header's columns depend on
 * current_modeA, current_modeB and which check boxes are ticked.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using System.IO.Ports;
using Analog.Generic;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;
// Chart type packages
using ZedGraph;
using System.Media;


namespace Analog.Views
{
    public partial class SMOKE : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Reads two bytes from the register at RegAddress and returns them, or null on failure. If
        /// ReadRegister returns false, the error is reported and control falls through to the final
        /// return null. If it throws, the exception is written to the console and null is returned.
        /// Callers must check for null before using the result.
        /// </summary>
        public byte[] GetRegisterValue_dcfg(byte[] RegAddress)
        {
            int datacount = 2;
            bool operation = false;

            try
            {
                // This buffer is replaced by the array that ReadRegister hands back through its
                // out parameter.
                byte[] data = new byte[datacount];


                operation = uarttransferclass.ReadRegister(RegAddress, datacount, out data);

                if (operation == true)
                    return data;
                else
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Operation Failed", false);
            }
            catch (Exception Ex)
            {
                Console.WriteLine("GetRegisterValue_dcfg " + Ex.ToString());
                return null;
            }
            return null;
        }
        /// <summary>
        /// Filters keys typed into the upper cut-off box: digits, backspace and '.' pass, and every
        /// other key is swallowed.
        /// </summary>
        private void tb_HigherCutOffFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter clears ActiveControl, so the box loses focus and tb_HigherCutOffFreq_Leave
            // runs its checks.
            if (e.KeyChar == '\r')
            {
                this.ActiveControl = null;
            }
            else if (Regex.IsMatch(e.KeyChar.ToString(), @"\A\b[0-9]+\b\Z") || e.KeyChar.ToString().Contains("\b") || (e.KeyChar == '.'))
                e.Handled = false;
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Any edit turns the text red and enables both apply buttons. The Leave handlers turn the
        /// text black again once the value is accepted.
        /// </summary>
        private void tb_HigherCutOffFreq_TextChanged(object sender, EventArgs e)
        {
            tb_HigherCutOffFreq.ForeColor = System.Drawing.Color.Red;
            btn_setslotmode.Enabled = true;
            btn_apply.Enabled = true;
        }

        /// <summary>
        /// Keeps SAMPLECOUNT even and resets all FFT point lists so that no old-length data stays.
        /// For example, 255 becomes 256. Writing 256 back into num_FFTSamples raises this handler
        /// again with the even value, so the clearing runs again.
        /// </summary>
        private void num_FFTSamples_ValueChanged(object sender, EventArgs e)
        {
            PrevFFTcount = "num_FFTSamples.Value";
            SAMPLECOUNT = (int)num_FFTSamples.Value;
            if (SAMPLECOUNT % 2 == 0)
            {
                Console.WriteLine("1");
            }
            else
            {
                Console.WriteLine("2");
                SAMPLECOUNT++;
                num_FFTSamples.Value = SAMPLECOUNT;
            }
            // The array holds half the sample count, one entry per positive-frequency bin. With
            // 256 samples it has 128 entries.
            positiveFreq = new double[SAMPLECOUNT / 2];
            // All ten lists (four channels plus the sum, for each slot) are emptied because their
            // points were computed for the old sample count.
            FFT_ListA_Ch1.Clear();
            FFT_ListA_Ch2.Clear();
            FFT_ListA_Ch3.Clear();
            FFT_ListA_Ch4.Clear();
            FFT_ListB_Ch1.Clear();
            FFT_ListB_Ch2.Clear();
            FFT_ListB_Ch3.Clear();
            FFT_ListB_Ch4.Clear();
            FFT_ListA_Sum.Clear();
            FFT_ListB_Sum.Clear();
        }
        /// <summary>
        /// cmb_AxisType picks which axis the single scale combo edits. Index 0 loads the stored X
        /// scale and index 1 loads the Y scale; any other index leaves the scale combo as it is.
        /// Setting SelectedIndex raises cmb_ScaleType_SelectedIndexChanged, which writes the same
        /// value back.
        /// </summary>
        private void cmb_AxisType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (cmb_AxisType.SelectedIndex == 0)
            {
                cmb_ScaleType.SelectedIndex = XAxisScale;
            }
            else if (cmb_AxisType.SelectedIndex == 1)
            {
                cmb_ScaleType.SelectedIndex = YAxisScale;
            }
        }
        /// <summary>
        /// Saves the scale combo's choice into XAxisScale or YAxisScale, whichever axis
        /// cmb_AxisType currently selects.
        /// </summary>
        private void cmb_ScaleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_AxisType.SelectedIndex == 0)
            {
                XAxisScale = cmb_ScaleType.SelectedIndex;
            }
            else if (cmb_AxisType.SelectedIndex == 1)
            {
                YAxisScale = cmb_ScaleType.SelectedIndex;
            }
        }

        /// <summary>
        /// Sets the static TemplateViewClass flags shared by all views. Checked clears both flags
        /// (automatic null offset, not yet calculated). Unchecked sets both (manual offset, treated
        /// as already calculated).
        /// </summary>
        private void cb_DC_Control_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_DC_Control.Checked)
            {
                TemplateViewClass.ManualNullOffset = false;
                TemplateViewClass.NullOffsetCalculated = false;
            }
            else
            {
                TemplateViewClass.ManualNullOffset = true;
                TemplateViewClass.NullOffsetCalculated = true;
            }
        }

        /// <summary>
        /// Builds the header row for exporting the time graph. The flag is raised only while
        /// acquisition is playing and not paused, but the header is always rebuilt. Example: mode A
        /// "ADPDDrv_4CH_16" with ch1 and ch3 ticked, and mode B "ADPDDrv_SUM_32" with cb_ch1_B
        /// ticked, gives "Time\t CH1_A\t CH3_A\t SUM_SLOTB\t" followed by a newline.
        /// </summary>
        private void zedGraph_ADPD_ContextMenuExportToClipboard()
        {
            Console.WriteLine("Export to clipboard");

            if ((m_driverclass.is_adpd_playclicked) && m_Pause != true)
                exporttoclipboard = true;

            datatoexport = "";

            datatoexport += "Time" + "\t";

            // Slot A columns come before slot B columns. A mode string matching none of the cases
            // adds no columns for that slot.
            switch (uarttransferclass.current_modeA)
            {
                case "ADPDDrv_4CH_16": 
                case "ADPDDrv_4CH_32":
                    if (cb_ch1_A.Checked)
                    {
                        datatoexport += " " + "CH1_A" + "\t";
                    }
                    if (cb_ch2_A.Checked)
                    {
                        datatoexport += " " + "CH2_A" + "\t";
                    }
                    if (cb_ch3_A.Checked)
                    {
                        datatoexport += " " + "CH3_A" + "\t";
                    }
                    if (cb_ch4_A.Checked)
                    {
                        datatoexport += " " + "CH4_A" + "\t";
                    }
                    if (cb_Sum_A.Checked)
                    {
                        datatoexport += " " + "SUM_A" + "\t";
                    }
                    break;
                // In the SUM modes the first channel check box stands for the whole-slot sum
                // column.
                case "ADPDDrv_SUM_16": 
                case "ADPDDrv_SUM_32":
                    if (cb_ch1_A.Checked)
                    {
                        datatoexport += " " + "SUM_SLOTA" + "\t";
                    }
                    break;
            }
            switch (uarttransferclass.current_modeB)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    if (cb_ch1_B.Checked)
                    {
                        datatoexport += " " + "CH1_B" + "\t";
                    }
                    if (cb_ch2_B.Checked)
                    {
                        datatoexport += " " + "CH2_B" + "\t";
                    }
                    if (cb_ch3_B.Checked)
                    {
                        datatoexport += " " + "CH3_B" + "\t";
                    }
                    if (cb_ch4_B.Checked)
                    {
                        datatoexport += " " + "CH4_B" + "\t";
                    }
                    if (cb_Sum_B.Checked)
                    {
                        datatoexport += " " + "SUM_B" + "\t";
                    }
                    break;
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    if (cb_ch1_B.Checked)
                    {
                        datatoexport += " " + "SUM_SLOTB" + "\t";
                    }
                    break;
            }

            datatoexport += System.Environment.NewLine;
        }

        /// <summary>
        /// Builds the header for the two-slot graph. Unlike the ADPD version it raises its flag
        /// without checking play or pause state. In operation mode the header has a single result
        /// column and export_Clip_Opr is raised instead of exporttoclipboard.
        /// </summary>
        private void zedGraph_double_slot_ContextMenuExportToClipboard()
        {
            Console.WriteLine("Export to clipboard");

            datatoexport = "";


            if (OprSelect)
            {
                export_Clip_Opr = true;

                datatoexport += "Time" + "\t" + " A Operation B" + "\t";

                datatoexport += System.Environment.NewLine;
            }
            else
            {
                // The per-channel header below follows the same column rules as
                // zedGraph_ADPD_ContextMenuExportToClipboard.
                exporttoclipboard = true;

                datatoexport += "Time" + "\t";

                switch (uarttransferclass.current_modeA)
                {
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        if (cb_ch1_A.Checked)
                        {
                            datatoexport += " " + "CH1_A" + "\t";
                        }
                        if (cb_ch2_A.Checked)
                        {
                            datatoexport += " " + "CH2_A" + "\t";
                        }
                        if (cb_ch3_A.Checked)
                        {
                            datatoexport += " " + "CH3_A" + "\t";
                        }
                        if (cb_ch4_A.Checked)
                        {
                            datatoexport += " " + "CH4_A" + "\t";
                        }
                        if (cb_Sum_A.Checked)
                        {
                            datatoexport += " " + "SUM_A" + "\t";
                        }
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                        if (cb_ch1_A.Checked)
                        {
                            datatoexport += " " + "SUM_SLOTA" + "\t";
                        }
                        break;
                }
                switch (uarttransferclass.current_modeB)
                {
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        if (cb_ch1_B.Checked)
                        {
                            datatoexport += " " + "CH1_B" + "\t";
                        }
                        if (cb_ch2_B.Checked)
                        {
                            datatoexport += " " + "CH2_B" + "\t";
                        }
                        if (cb_ch3_B.Checked)
                        {
                            datatoexport += " " + "CH3_B" + "\t";
                        }
                        if (cb_ch4_B.Checked)
                        {
                            datatoexport += " " + "CH4_B" + "\t";
                        }
                        if (cb_Sum_B.Checked)
                        {
                            datatoexport += " " + "SUM_B" + "\t";
                        }
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                        if (cb_ch1_B.Checked)
                        {
                            datatoexport += " " + "SUM_SLOTB" + "\t";
                        }
                        break;
                }

                datatoexport += System.Environment.NewLine;
            }
        }

        /// <summary>
        /// Builds the FFT export header using the cb_fr*slot* check boxes. Each ticked channel adds
        /// a pair of columns: "Frequency(name)" followed by the channel name. Both slots are
        /// included even though this handler belongs to the slot A graph. exporttoclipboard_FFT is
        /// set only while playing and not paused.
        /// </summary>
        private void zedGraphControl_FFT_SlotA_ContextMenuExportToClipboard()
        {
            Console.WriteLine("Export to clipboard");

            if ((m_driverclass.is_adpd_playclicked) && m_Pause != true)
                exporttoclipboard_FFT = true;

            datatoexport_FFT = "";


            switch (uarttransferclass.current_modeA)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    if (cb_fr1slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH1_A" + ")" + "\t" + " " + "CH1_A" + "\t";
                    }
                    if (cb_fr2slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH2_A" + ")" + "\t" + " " + "CH2_A" + "\t";
                    }
                    if (cb_fr3slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH3_A" + ")" + "\t" + " " + "CH3_A" + "\t";
                    }
                    if (cb_fr4slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH4_A" + ")" + "\t" + " " + "CH4_A" + "\t";
                    }
                    if (cb_frslotA_Sum.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "SUM_A" + ")" + "\t" + " " + "SUM_A" + "\t";
                    }
                    break;
                // In SUM modes cb_fr1slotA stands for the slot sum pair of columns.
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    if (cb_fr1slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "SUM_SLOTA" + ")" + "\t" + " " + "SUM_SLOTA" + "\t";
                    }
                    break;
            }
            switch (uarttransferclass.current_modeB)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    if (cb_fr1slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH1_B" + ")" + "\t" + " " + "CH1_B" + "\t";
                    }
                    if (cb_fr2slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH2_B" + ")" + "\t" + " " + "CH2_B" + "\t";
                    }
                    if (cb_fr3slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH3_B" + ")" + "\t" + " " + "CH3_B" + "\t";
                    }
                    if (cb_fr4slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH4_B" + ")" + "\t" + " " + "CH4_B" + "\t";
                    }
                    if (cb_frslotB_Sum.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "SUM_B" + ")" + "\t" + " " + "SUM_B" + "\t";
                    }
                    break;
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    if (cb_fr1slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "SUM_SLOTB" + ")" + "\t" + " " + "SUM_SLOTB" + "\t";
                    }
                    break;
            }

            datatoexport_FFT += System.Environment.NewLine;
        }

        /// <summary>
        /// Produces the same two-slot FFT header as the slot A handler and sets the same shared
        /// exporttoclipboard_FFT flag, so exporting from either FFT graph gives identical columns.
        /// </summary>
        private void zedGraphControl_FFT_SlotB_ContextMenuExportToClipboard()
        {
            Console.WriteLine("Export to clipboard");

            if ((m_driverclass.is_adpd_playclicked) && m_Pause != true)
                exporttoclipboard_FFT = true;

            datatoexport_FFT = "";

            switch (uarttransferclass.current_modeA)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    if (cb_fr1slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH1_A" + ")" + "\t" + " " + "CH1_A" + "\t";
                    }
                    if (cb_fr2slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH2_A" + ")" + "\t" + " " + "CH2_A" + "\t";
                    }
                    if (cb_fr3slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH3_A" + ")" + "\t" + " " + "CH3_A" + "\t";
                    }
                    if (cb_fr4slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH4_A" + ")" + "\t" + " " + "CH4_A" + "\t";
                    }
                    if (cb_frslotA_Sum.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "SUM_A" + ")" + "\t" + " " + "SUM_A" + "\t";
                    }
                    break;
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    if (cb_fr1slotA.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "SUM_SLOTA" + ")" + "\t" + " " + "SUM_SLOTA" + "\t";
                    }
                    break;
            }
            switch (uarttransferclass.current_modeB)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    if (cb_fr1slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH1_B" + ")" + "\t" + " " + "CH1_B" + "\t";
                    }
                    if (cb_fr2slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH2_B" + ")" + "\t" + " " + "CH2_B" + "\t";
                    }
                    if (cb_fr3slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH3_B" + ")" + "\t" + " " + "CH3_B" + "\t";
                    }
                    if (cb_fr4slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "CH4_B" + ")" + "\t" + " " + "CH4_B" + "\t";
                    }
                    if (cb_frslotB_Sum.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "SUM_B" + ")" + "\t" + " " + "SUM_B" + "\t";
                    }
                    break;
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    if (cb_fr1slotB.Checked)
                    {
                        datatoexport_FFT += "Frequency(" + "SUM_SLOTB" + ")" + "\t" + " " + "SUM_SLOTB" + "\t";
                    }
                    break;
            }

            datatoexport_FFT += System.Environment.NewLine;
        }

        /// <summary>
        /// Sets the same width on all eleven curves: index 0, 1 and 2 give 1, 2 and 3 pixels. The
        /// early return only fires when every curve is unset. Any exception is written to the
        /// console, so a failed width change leaves the earlier widths in place.
        /// </summary>
        private void cmb_thickness_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (x1Line == null && x2Line == null && y1Line == null && y2Line == null && x3Line == null && x4Line == null && y3Line == null && y4Line == null && SumLine_A == null && SumLine_B == null && OprLine.Line == null)
                {
                    return;
                }
                else
                {
                    if (cmb_thickness.SelectedIndex == 0)
                    {
                        x1Line.Line.Width = 1f;
                        x2Line.Line.Width = 1f;
                        y1Line.Line.Width = 1f;
                        y2Line.Line.Width = 1f;
                        x3Line.Line.Width = 1f;
                        x4Line.Line.Width = 1f;
                        y3Line.Line.Width = 1f;
                        y4Line.Line.Width = 1f;
                        SumLine_A.Line.Width = 1f;
                        SumLine_B.Line.Width = 1f;
                        OprLine.Line.Width = 1f;
                    }
                    if (cmb_thickness.SelectedIndex == 1)
                    {
                        x1Line.Line.Width = 2f;
                        x2Line.Line.Width = 2f;
                        y1Line.Line.Width = 2f;
                        y2Line.Line.Width = 2f;
                        x3Line.Line.Width = 2f;
                        x4Line.Line.Width = 2f;
                        y3Line.Line.Width = 2f;
                        y4Line.Line.Width = 2f;
                        SumLine_A.Line.Width = 2f;
                        SumLine_B.Line.Width = 2f;
                        OprLine.Line.Width = 2f;
                    }
                    if (cmb_thickness.SelectedIndex == 2)
                    {
                        x1Line.Line.Width = 3f;
                        x2Line.Line.Width = 3f;
                        y1Line.Line.Width = 3f;
                        y2Line.Line.Width = 3f;
                        x3Line.Line.Width = 3f;
                        x4Line.Line.Width = 3f;
                        y3Line.Line.Width = 3f;
                        y4Line.Line.Width = 3f;
                        SumLine_A.Line.Width = 3f;
                        SumLine_B.Line.Width = 3f;
                        OprLine.Line.Width = 3f;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex = " + ex);
            }
        }

        /// <summary>
        /// Switches between three layouts. Autoscale and the min/max boxes are disabled first, and
        /// only "Operation" enables them again. Column 1 of tlp_graph_slot holds the second graph:
        /// width 0 hides it and width 50 splits the view. Text matching none of the three options
        /// only disables those controls and redraws.
        /// </summary>
        private void cmbOverlapOpr_SelectedIndexChanged(object sender, EventArgs e)
        {
            cb_autoscale.Enabled = false;
            tb_min.Enabled = false;
            tb_max.Enabled = false;

            if (cmbOverlapOpr.Text == "Overlap")
            {
                OprSelect = false;
                uarttransferclass.is_Math = false;
                is_overlap_enabled = true;
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = 0;
                DataXYPane.Title.Text = "Slots A/B vs Time";
                // For overlap the primary Y axis is hidden and the extra Y axes 1 and 2 are shown,
                // so the two slots can keep their own scales on one pane.
                DataXYPane.YAxis.IsVisible = false;
                DataXYPane.YAxisList[1].IsVisible = true;
                DataXYPane.YAxisList[2].IsVisible = true;
            }
            else if (cmbOverlapOpr.Text == "No Overlap")
            {
                OprSelect = false;
                uarttransferclass.is_Math = false;
                is_overlap_enabled = false;
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = 50;
                DataXYPane.Title.Text = "Slot A vs Time";
                DataXYPane_Double_Slot.Title.Text = "Slot B vs Time";
                DataXYPane.YAxis.IsVisible = true;
                DataXYPane.YAxisList[1].IsVisible = false;
                DataXYPane.YAxisList[2].IsVisible = false;
            }
            else if (cmbOverlapOpr.Text == "Operation")
            {
                // is_Math is mirrored into uarttransferclass alongside OprSelect.
                OprSelect = true;
                uarttransferclass.is_Math = true;
                is_overlap_enabled = true;
                cb_autoscale.Enabled = true;
                tb_min.Enabled = true;
                tb_max.Enabled = true;
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = 50;
                DataXYPane.Title.Text = "Slot A/B vs Time";
                // Replace writes back into m_Operation.OprEqn, so the renamed equation stays
                // stored, and this title shows the renamed form.
                m_Operation.OprEqn = m_Operation.OprEqn.Replace("SA_Sum", "IR");
                m_Operation.OprEqn = m_Operation.OprEqn.Replace("SB_Sum", "Blue");
                DataXYPane_Double_Slot.Title.Text = m_Operation.OprEqn;
                DataXYPane.YAxis.IsVisible = false;
                DataXYPane.YAxisList[1].IsVisible = true;
                DataXYPane.YAxisList[2].IsVisible = true;
            }
            // Redraws after the switch so the new layout, titles and axis visibility take effect
            // at once.
            GraphRedraw();
        }

        /// <summary>
        /// Checks the lower cut-off when its box loses focus, then passes the accepted pair to
        /// Update_CutOffFreq. OldCutofffreq1 and OldCutofffreq2 hold the last accepted values and
        /// are used to restore bad input.
        /// </summary>
        private void tb_LowerCutOffFreq_Leave(object sender, EventArgs e)
        {
            // Set when an empty box triggered a message box. The next Leave call clears it and
            // skips validation once.
            if (is_leave_triggers == true)
            {
                is_leave_triggers = false;
                return;
            }

            if (tb_LowerCutOffFreq.Text == string.Empty)
            {
                is_leave_triggers = true;
                tb_LowerCutOffFreq.Text = OldCutofffreq1;
                MetroMessageBox.Show(this, "Cut off frequency1 should not be empty");
            }
            if (tb_HigherCutOffFreq.Text == string.Empty)
            {

                tb_HigherCutOffFreq.Text = OldCutofffreq2;
            }
            // decimal.TryParse turns away text the key filter let through, such as "1..2". A value
            // equal to zero is rewritten as "0", so "0.00" becomes "0".
            decimal result;
            // converting string to decimal
            if (!decimal.TryParse(tb_LowerCutOffFreq.Text, out result))
            {
                tb_LowerCutOffFreq.Text = OldCutofffreq1;
            }
            else if (result == 0.00M)
            {
                tb_LowerCutOffFreq.Text = ("0");
            }
            // Empty text can remain only if the stored old value was itself empty, and then the
            // conversions below are skipped.
            if (tb_LowerCutOffFreq.Text == "" || tb_HigherCutOffFreq.Text == "")
            {
                return;
            }
            CutOffFreq[0] = Convert.ToDouble(tb_LowerCutOffFreq.Text);
            CutOffFreq[1] = Convert.ToDouble(tb_HigherCutOffFreq.Text);
            // Example: lower "5" and upper "3" gives 5 > 3, so both boxes go back to their old
            // values. Execution continues with those values.
            if (CutOffFreq[0] > CutOffFreq[1])
            {
                tb_LowerCutOffFreq.Text = OldCutofffreq1;
                tb_HigherCutOffFreq.Text = OldCutofffreq2;
                MetroMessageBox.Show(this, "Cut off frequency1 should be less than Cut off frequency2");
            }
            // The lower cut-off is capped at SAMP_FREQUENCY. For instance, 600 with SAMP_FREQUENCY
            // 500 is replaced by "500".
            if (Convert.ToDouble(tb_LowerCutOffFreq.Text) > SAMP_FREQUENCY)
            {
                tb_LowerCutOffFreq.Text = SAMP_FREQUENCY.ToString();
            }
            // The value is recorded as the new last-good value only after clamping, then written
            // into CutOffFreq[0] and applied.
            OldCutofffreq1 = tb_LowerCutOffFreq.Text;
            CutOffFreq[0] = Convert.ToDouble(tb_LowerCutOffFreq.Text);
            Update_CutOffFreq();
            errorprovider_f1.Clear();
            tb_LowerCutOffFreq.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Same validation as tb_LowerCutOffFreq_Leave, applied to the upper cut-off, with
        /// samp_rate also recomputed.
        /// </summary>
        private void tb_HigherCutOffFreq_Leave(object sender, EventArgs e)
        {
            if (is_leave_triggers == true)
            {
                is_leave_triggers = false;
                return;
            }

            if (tb_HigherCutOffFreq.Text == string.Empty)
            {
                is_leave_triggers = true;
                tb_HigherCutOffFreq.Text = OldCutofffreq2;
                MetroMessageBox.Show(this, "Cut off frequency2 should not be empty");
            }
            if (tb_LowerCutOffFreq.Text == string.Empty)
            {

                tb_LowerCutOffFreq.Text = OldCutofffreq1;
            }
            decimal result;
            // converting string to decimal
            if (!decimal.TryParse(tb_HigherCutOffFreq.Text, out result))
            {
                tb_HigherCutOffFreq.Text = OldCutofffreq2;
            }
            else if (result == 0.00M)
            {
                tb_HigherCutOffFreq.Text = ("0");
            }
            if (tb_LowerCutOffFreq.Text == "" || tb_HigherCutOffFreq.Text == "")
            {
                return;
            }
            CutOffFreq[0] = Convert.ToDouble(tb_LowerCutOffFreq.Text);
            CutOffFreq[1] = Convert.ToDouble(tb_HigherCutOffFreq.Text);
            if (CutOffFreq[0] > CutOffFreq[1])
            {
                tb_LowerCutOffFreq.Text = OldCutofffreq1;
                tb_HigherCutOffFreq.Text = OldCutofffreq2;
                MetroMessageBox.Show(this, "Cut off frequency1 should be less than Cut off frequency2");
            }
            // OldCutofffreq2 is saved before the SAMP_FREQUENCY cap below, so a capped value is
            // applied but not stored as last-good.
            OldCutofffreq2 = tb_HigherCutOffFreq.Text;
            try
            {
                // Example: gest_freq 100 gives 32000 / 400 = 80. If the division throws, samp_rate
                // falls back to 0.
                samp_rate = 32000 / (gest_freq * 4);
            }
            catch (Exception ex)
            {
                samp_rate = 0;
                Console.WriteLine("ex " + ex);
            }

            if (Convert.ToDouble(tb_HigherCutOffFreq.Text) > SAMP_FREQUENCY)
            {
                tb_HigherCutOffFreq.Text = SAMP_FREQUENCY.ToString();
            }
            CutOffFreq[1] = Convert.ToDouble(tb_HigherCutOffFreq.Text);
            Update_CutOffFreq();
            errorprovider_f2.Clear();
            tb_HigherCutOffFreq.ForeColor = System.Drawing.Color.Black;
        }
        /// <summary>
        /// Copies the check state into uarttransferclass and refreshes Stats so the statistics
        /// match the channels shown. The other slot A/B channel and sum handlers below follow the
        /// same pattern with their own flags.
        /// </summary>
        private void cb_ch1_A_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch1_A.Checked)
            {
                uarttransferclass.is_ch1_Achecked = true;
            }
            else uarttransferclass.is_ch1_Achecked = false;
            Stats.UI_Update();
        }

        private void cb_ch2_A_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch2_A.Checked)
            {
                uarttransferclass.is_ch2_Achecked = true;
            }
            else uarttransferclass.is_ch2_Achecked = false;
            Stats.UI_Update();
        }

        private void cb_ch3_A_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch3_A.Checked)
            {
                uarttransferclass.is_ch3_Achecked = true;
            }
            else uarttransferclass.is_ch3_Achecked = false;
            Stats.UI_Update();
        }

        private void cb_ch4_A_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch4_A.Checked)
            {
                uarttransferclass.is_ch4_Achecked = true;
            }
            else uarttransferclass.is_ch4_Achecked = false;
            Stats.UI_Update();
        }

        private void cb_Sum_A_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_Sum_A.Checked)
            {
                uarttransferclass.is_chSum_Achecked = true;
            }
            else uarttransferclass.is_chSum_Achecked = false;
            Stats.UI_Update();
        }

        private void cb_ch1_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch1_B.Checked)
            {
                uarttransferclass.is_ch1_Bchecked = true;
            }
            else uarttransferclass.is_ch1_Bchecked = false;
            Stats.UI_Update();
        }

        private void cb_ch2_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch2_B.Checked)
            {
                uarttransferclass.is_ch2_Bchecked = true;
            }
            else uarttransferclass.is_ch2_Bchecked = false;
            Stats.UI_Update();
        }

        private void cb_ch3_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch3_B.Checked)
            {
                uarttransferclass.is_ch3_Bchecked = true;
            }
            else uarttransferclass.is_ch3_Bchecked = false;
            Stats.UI_Update();
        }
    }
}
