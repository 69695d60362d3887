/*
 * Handles starting the ADPD data stream and reports output data rate (ODR) status for the "Time
 * View" and "MultiSlot View" tabs; m_CurrentTabName picks the branch in each method. OnClickStart
 * checks the slot selection, sets up the graph panes and filters, starts raw data and resets ODR
 * counting on highlevelwindow. It then sets m_driverclass.is_adpd_playclicked, which CalculateODR
 * needs before it writes any status. CalculateODR reads per-slot values through GetODRValue or
 * straight from highlevelwindow and HighLevelADPDCL, and returns the slot with the highest
 * calculated ODR. Tab header colours are kept in TabColors, which SetTabHeader writes and the
 * DrawItem handler reads; other handlers open the math graph window and switch raw-data saving to
 * a text file.
 */
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Analog.DriverClasses;
using ZedGraph;

namespace Analog.Views
{
    /// <summary>
    /// ADPD Class Extended to TemplateView class
    /// </summary>
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Update the ODR status and return the slot with the highest calculated ODR
        /// </summary>
        private int CalculateODR()
        {
            // Default result is 1. It is also the answer when no branch below picks a slot.
            int calcodr_get = 1;
         
            // The outer handler catches failures around the cross-thread Invoke and logs only the
            // message; the inner handler covers the UI work.
            try
            {
                // InvokeRequired is read from highlevelwindow, while Invoke runs on this view.
                // When called off the UI thread, the method runs itself again on the UI thread,
                // and Invoke blocks until that call returns.
                if (highlevelwindow.InvokeRequired)
                {
                    CalculateODRCallback del = new CalculateODRCallback(CalculateODR);
                    // Invoke returns object, so the int that the delegate returned is unboxed
                    // here.
                    calcodr_get = (int)Invoke(del);
                }
                else
                {
                    try
                    {
                        // Until OnClickStart sets this flag, nothing below runs, no status field
                        // changes and the result stays 1.
                        if (m_driverclass.is_adpd_playclicked)
                        {
                            // Time View plots two slots, whose names come from cmb_getSlot_A and
                            // cmb_getSlot_B.
                            if (String.Equals(m_CurrentTabName, "Time View"))
                            {
                                // The three ref arguments are fields reused for both slots. If the
                                // combo text matches no case in GetODRValue, they keep the values
                                // from the previous call.
                                GetODRValue(cmb_getSlot_A.Text, ref measuredODR, ref calcODR, ref droppedSamples);

                                statusMeasuredODR.Text = measuredODR;
                                statusDroppedSamples.Text = droppedSamples;

                                if (calcODR == "")
                                    calcODR = "0";

                                dataRatePlot1 = (int)Convert.ToDouble(calcODR);

                                statusExpODR.Text = dataRatePlot1.ToString();

                                // Same lookup for the second plotted slot. It overwrites the
                                // shared fields that were just copied into the first slot's status
                                // labels.
                                GetODRValue(cmb_getSlot_B.Text, ref measuredODR, ref calcODR, ref droppedSamples);

                                statusMeasuredODR_P2.Text = measuredODR;
                                statusDroppedSamples_P2.Text = droppedSamples;

                                if (calcODR == "")
                                    calcODR = "0";

                                dataRatePlot2 = (int)Convert.ToDouble(calcODR);

                                statusExpODR_P2.Text = dataRatePlot2.ToString();

                                // A tie goes to plot 1: 100 and 100 returns 1, while 50 and 100
                                // returns 2.
                                if (dataRatePlot1 >= dataRatePlot2)
                                    calcodr_get = 1;
                                else
                                    calcodr_get = 2;
                            }
                            else if (String.Equals(m_CurrentTabName, "MultiSlot View"))
                            {
                                // Measured ODR for each of the twelve slots goes into the col_meas
                                // column of that slot's grid row.
                                dgODRStatus.Rows[row_A].Cells[col_meas].Value = highlevelwindow.measuredODR_A;
                                dgODRStatus.Rows[row_B].Cells[col_meas].Value = highlevelwindow.measuredODR_B;
                                dgODRStatus.Rows[row_C].Cells[col_meas].Value = highlevelwindow.measuredODR_C;
                                dgODRStatus.Rows[row_D].Cells[col_meas].Value = highlevelwindow.measuredODR_D;
                                dgODRStatus.Rows[row_E].Cells[col_meas].Value = highlevelwindow.measuredODR_E;
                                dgODRStatus.Rows[row_F].Cells[col_meas].Value = highlevelwindow.measuredODR_F;
                                dgODRStatus.Rows[row_G].Cells[col_meas].Value = highlevelwindow.measuredODR_G;
                                dgODRStatus.Rows[row_H].Cells[col_meas].Value = highlevelwindow.measuredODR_H;
                                dgODRStatus.Rows[row_I].Cells[col_meas].Value = highlevelwindow.measuredODR_I;
                                dgODRStatus.Rows[row_J].Cells[col_meas].Value = highlevelwindow.measuredODR_J;
                                dgODRStatus.Rows[row_K].Cells[col_meas].Value = highlevelwindow.measuredODR_K;
                                dgODRStatus.Rows[row_L].Cells[col_meas].Value = highlevelwindow.measuredODR_L;
                                // Calculated ODRs are stored as truncated ints with the same
                                // empty-to-"0" guard, so the int.Parse in the loop below can read
                                // them back.
                                dgODRStatus.Rows[row_A].Cells[col_calc].Value = (int)Convert.ToDouble(HighLevelADPDCL.calcODR_A == "" ? "0" : HighLevelADPDCL.calcODR_A);
                                dgODRStatus.Rows[row_B].Cells[col_calc].Value = (int)Convert.ToDouble(HighLevelADPDCL.calcODR_B == "" ? "0" : HighLevelADPDCL.calcODR_B);
                                dgODRStatus.Rows[row_C].Cells[col_calc].Value = (int)Convert.ToDouble(HighLevelADPDCL.calcODR_C == "" ? "0" : HighLevelADPDCL.calcODR_C);
                                dgODRStatus.Rows[row_D].Cells[col_calc].Value = (int)Convert.ToDouble(HighLevelADPDCL.calcODR_D == "" ? "0" : HighLevelADPDCL.calcODR_D);
                                dgODRStatus.Rows[row_E].Cells[col_calc].Value = (int)Convert.ToDouble(HighLevelADPDCL.calcODR_E == "" ? "0" : HighLevelADPDCL.calcODR_E);
                                dgODRStatus.Rows[row_F].Cells[col_calc].Value = (int)Convert.ToDouble(HighLevelADPDCL.calcODR_F == "" ? "0" : HighLevelADPDCL.calcODR_F);
                                dgODRStatus.Rows[row_G].Cells[col_calc].Value = (int)Convert.ToDouble(HighLevelADPDCL.calcODR_G == "" ? "0" : HighLevelADPDCL.calcODR_G);
                                dgODRStatus.Rows[row_H].Cells[col_calc].Value = (int)Convert.ToDouble(HighLevelADPDCL.calcODR_H == "" ? "0" : HighLevelADPDCL.calcODR_H);
                                dgODRStatus.Rows[row_I].Cells[col_calc].Value = (int)Convert.ToDouble(HighLevelADPDCL.calcODR_I == "" ? "0" : HighLevelADPDCL.calcODR_I);
                                dgODRStatus.Rows[row_J].Cells[col_calc].Value = (int)Convert.ToDouble(HighLevelADPDCL.calcODR_J == "" ? "0" : HighLevelADPDCL.calcODR_J);
                                dgODRStatus.Rows[row_K].Cells[col_calc].Value = (int)Convert.ToDouble(HighLevelADPDCL.calcODR_K == "" ? "0" : HighLevelADPDCL.calcODR_K);
                                dgODRStatus.Rows[row_L].Cells[col_calc].Value = (int)Convert.ToDouble(HighLevelADPDCL.calcODR_L == "" ? "0" : HighLevelADPDCL.calcODR_L);
                                // Every row gets the same single droppedSamples value from
                                // highlevelwindow; the count is not kept per slot.
                                dgODRStatus.Rows[row_A].Cells[col_drop].Value = highlevelwindow.droppedSamples;
                                dgODRStatus.Rows[row_B].Cells[col_drop].Value = highlevelwindow.droppedSamples;
                                dgODRStatus.Rows[row_C].Cells[col_drop].Value = highlevelwindow.droppedSamples;
                                dgODRStatus.Rows[row_D].Cells[col_drop].Value = highlevelwindow.droppedSamples;
                                dgODRStatus.Rows[row_E].Cells[col_drop].Value = highlevelwindow.droppedSamples;
                                dgODRStatus.Rows[row_F].Cells[col_drop].Value = highlevelwindow.droppedSamples;
                                dgODRStatus.Rows[row_G].Cells[col_drop].Value = highlevelwindow.droppedSamples;
                                dgODRStatus.Rows[row_H].Cells[col_drop].Value = highlevelwindow.droppedSamples;
                                dgODRStatus.Rows[row_I].Cells[col_drop].Value = highlevelwindow.droppedSamples;
                                dgODRStatus.Rows[row_J].Cells[col_drop].Value = highlevelwindow.droppedSamples;
                                dgODRStatus.Rows[row_K].Cells[col_drop].Value = highlevelwindow.droppedSamples;
                                dgODRStatus.Rows[row_L].Cells[col_drop].Value = highlevelwindow.droppedSamples;

                                // The maximum starts at 0, so a slot wins only with a calculated
                                // ODR strictly above 0 and above every earlier winner. If no
                                // active slot outside low-power mode has one, the result stays 1.
                                int max_cal_odr = 0;

                                // Row i is read directly for slot i, so the grid rows must be in
                                // slot order from 0. Example: active slots 0 at 50 and 3 at 100,
                                // neither in low power, returns 3. Here the result is a 0-based
                                // row index, while Time View returns 1 or 2.
                                for (int i = 0; i < NO_OF_SLOTS; i++)
                                {
                                    if (uarttransferclass.cl_settings.active_slot[i])
                                    {
                                        if (!uarttransferclass.cl_settings.low_power[i])
                                        {
                                            // Parses the int written to col_calc above; ties keep
                                            // the earlier slot index.
                                            if (max_cal_odr < int.Parse(dgODRStatus.Rows[i].Cells[col_calc].Value.ToString()))
                                            {
                                                max_cal_odr = int.Parse(dgODRStatus.Rows[i].Cells[col_calc].Value.ToString());
                                                calcodr_get = i;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // The failure is only logged, and calcodr_get keeps whatever was last
                        // assigned before the throw.
                        Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + e);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return calcodr_get;
        }

        /// <summary>
        /// Get the ODR for specified slot
        /// </summary>
        public void GetODRValue(string SlotName, ref string measuredODR, ref string calcODR, ref string droppedSamples)
        {
            // Exact, case-sensitive match on the slot name; an unmatched name leaves all three ref
            // arguments untouched.
            switch (SlotName)
            {
                case "SLOT_A":
                    measuredODR = highlevelwindow.measuredODR_A;
                    calcODR = HighLevelADPDCL.calcODR_A;
                    // Every case hands back the same shared droppedSamples value; only measured
                    // and calculated ODR differ per slot.
                    droppedSamples = highlevelwindow.droppedSamples;
                    break;
                case "SLOT_B":
                    measuredODR = highlevelwindow.measuredODR_B;
                    calcODR = HighLevelADPDCL.calcODR_B;
                    droppedSamples = highlevelwindow.droppedSamples;
                    break;
                case "SLOT_C":
                    measuredODR = highlevelwindow.measuredODR_C;
                    calcODR = HighLevelADPDCL.calcODR_C;
                    droppedSamples = highlevelwindow.droppedSamples;
                    break;
                case "SLOT_D":
                    measuredODR = highlevelwindow.measuredODR_D;
                    calcODR = HighLevelADPDCL.calcODR_D;
                    droppedSamples = highlevelwindow.droppedSamples;
                    break;
                case "SLOT_E":
                    measuredODR = highlevelwindow.measuredODR_E;
                    calcODR = HighLevelADPDCL.calcODR_E;
                    droppedSamples = highlevelwindow.droppedSamples;
                    break;
                case "SLOT_F":
                    measuredODR = highlevelwindow.measuredODR_F;
                    calcODR = HighLevelADPDCL.calcODR_F;
                    droppedSamples = highlevelwindow.droppedSamples;
                    break;
                case "SLOT_G":
                    measuredODR = highlevelwindow.measuredODR_G;
                    calcODR = HighLevelADPDCL.calcODR_G;
                    droppedSamples = highlevelwindow.droppedSamples;
                    break;
                case "SLOT_H":
                    measuredODR = highlevelwindow.measuredODR_H;
                    calcODR = HighLevelADPDCL.calcODR_H;
                    droppedSamples = highlevelwindow.droppedSamples;
                    break;
                case "SLOT_I":
                    measuredODR = highlevelwindow.measuredODR_I;
                    calcODR = HighLevelADPDCL.calcODR_I;
                    droppedSamples = highlevelwindow.droppedSamples;
                    break;
                case "SLOT_J":
                    measuredODR = highlevelwindow.measuredODR_J;
                    calcODR = HighLevelADPDCL.calcODR_J;
                    droppedSamples = highlevelwindow.droppedSamples;
                    break;
                case "SLOT_K":
                    measuredODR = highlevelwindow.measuredODR_K;
                    calcODR = HighLevelADPDCL.calcODR_K;
                    droppedSamples = highlevelwindow.droppedSamples;
                    break;
                case "SLOT_L":
                    measuredODR = highlevelwindow.measuredODR_L;
                    calcODR = HighLevelADPDCL.calcODR_L;
                    droppedSamples = highlevelwindow.droppedSamples;
                    break;
            }
        }

        /// <summary>
        /// Set Tab header in Time view
        /// </summary>
        private void SetTabHeader(TabPage page, Color color)
        {
            // Stores the colour for the page. Invalidate followed by Update forces an immediate
            // repaint, which reads TabColors in tabXYIGraphControl_DrawItem.
            TabColors[page] = color;
            tabXYIGraphControl.Invalidate();
            tabXYIGraphControl.Update();
        }

        /// <summary>
        /// To color the Timeview Tab header
        /// </summary>
        private void tabXYIGraphControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The background colour is looked up by the TabPage at e.Index; the brush is disposed
            // when the using block ends.
            using (Brush br = new SolidBrush(TabColors[tabXYIGraphControl.TabPages[e.Index]]))
            {
                e.Graphics.FillRectangle(br, e.Bounds);
                SizeF sz = e.Graphics.MeasureString(tabXYIGraphControl.TabPages[e.Index].Text, e.Font);
                // Centres the caption: x = left + (width - textWidth) / 2. A 100-pixel tab with
                // 60-pixel text starts 20 pixels in, and the extra 1 moves the text one pixel
                // down.
                e.Graphics.DrawString(tabXYIGraphControl.TabPages[e.Index].Text, e.Font, Brushes.Black, e.Bounds.Left + (e.Bounds.Width - sz.Width) / 2, e.Bounds.Top + (e.Bounds.Height - sz.Height) / 2 + 1);

                Rectangle rect = e.Bounds;
                // Offset moves the border down 1 pixel and Inflate(0, -1) adds 1 to Y and takes 2
                // from Height. A tab with Top 0 and height 20 gets a border at Top 2 with height
                // 18.
                rect.Offset(0, 1);
                rect.Inflate(0, -1);
                e.Graphics.DrawRectangle(Pens.DarkGray, rect);
                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Handles the command to start the data streaming.
        /// </summary>
        protected override bool OnClickStart(ref Analog.DriverClasses.DriverClass.CurrentView currentview)
        {
            try
            {
                // Each tab has its own checks. A failed check returns false before any setup runs
                // and without calling base.OnClickStart.
                if (String.Equals(m_CurrentTabName, "Time View"))
                {
                    // A slot number of 0 for both streams and the impulse stream means no slot is
                    // selected for Time View.
                    if (uarttransferclass.CoolidgeStream1_SlotNum == 0 && uarttransferclass.CoolidgeStream2_SlotNum == 0 && uarttransferclass.CoolidgeImpuleStream1_SlotNum == 0)
                    {
                        m_udp.is_ADPDCL_SlotsOFF = true;
                        MetroFramework.MetroMessageBox.Show(this, "Please select a slot in slot selection to view graph", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else if (String.Equals(m_CurrentTabName, "MultiSlot View"))
                {
                    if (graphcontrol_list.Count == 0)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Please select atleast one slot channel in slot selection window to see the graph", "No Slot channel Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    else if (lowPowerGetslot_List.Count == 0)
                    {
                        return false;
                    }
                    else if (m2m2_class.GetImpulseSlot_List.Count > 0 && (m2m2_class.GetImpulseSlot_List.Count == lowPowerGetslot_List.Count))
                    {
                        return false;
                    }
                    else
                    {
                        // The math expression is checked only while the math graph window is open.
                        // An unbalanced expression only warns and start continues; success sets
                        // is_parenthesis_balanced, and nothing here clears it.
                        if (m_MSoperation.is_MSOperationgraph_opened)
                        {
                            bool result = m_Operation.CheckForBalancedBracketing(m_Operation.cmb_Opreqn.Items[m_Operation.expression_index].ToString());
                            if (result == false)
                            {
                                MetroFramework.MetroMessageBox.Show(this, "Please verify the correctness of parenthesis in math expression", "MathExpression is not valid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                m_Operation.is_parenthesis_balanced = true;
                            }
                        }
                    }
                }
              
                // Reached only after the checks pass, and clears the flag that the empty-slot path
                // sets.
                m_udp.is_ADPDCL_SlotsOFF = false;

                // A blank or zero FFT sample count falls back to SAMPLECOUNT. SAMPLECOUNT is then
                // read back from the control below, and positiveFreq is sized from it.
                if ((num_FFTSamples.Text == string.Empty) || (num_FFTSamples.Value == decimal.Zero))
                {
                    num_FFTSamples.Value = SAMPLECOUNT;
                    num_FFTSamples.Text = SAMPLECOUNT.ToString();
                }

                CutOffFreq[0] = Convert.ToDouble(tb_LowerCutOffFreq.Text);
                CutOffFreq[1] = Convert.ToDouble(tb_HigherCutOffFreq.Text);
                // All tab headers turn grey and then the selected tab turns white; each call
                // repaints at once.
                foreach (TabPage page in tabXYIGraphControl.TabPages)
                    SetTabHeader(page, Color.Gray);
                SetTabHeader(tabXYIGraphControl.SelectedTab, Color.White);
                // The application type is set to HRM here and again after the graph setup.
                m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
                currentview = DriverClass.CurrentView.HR_VIEW;
                cmb_ScaleType.Enabled = false;
                tb_HigherCutOffFreq.ForeColor = Color.Black;
                tb_LowerCutOffFreq.ForeColor = Color.Black;
                cmb_AxisType.Enabled = false;
                cb_HPF.Enabled = false;
                tb_HigherCutOffFreq.Enabled = false;
                tb_LowerCutOffFreq.Enabled = false;
                cmb_ScaleType.Enabled = false;
                cmb_AxisType.Enabled = false;

                // The open flag is set before the base power-calculation thread starts.
                m_driverclass.is_adpdclopen = true;
                base.PowerCalculationThreadStart();

                // The BG_COLOR app setting is read as a colour name; Color.FromName converts it
                // for the pane fills below.
                string BG_Color_str = System.Configuration.ConfigurationManager.AppSettings["BG_COLOR"];
                SAMPLECOUNT = (int)num_FFTSamples.Value;
                positiveFreq = new double[SAMPLECOUNT];

                zedGraph_ADPD.IsSampleCountEnabled = false;
                zedGraph_double_slot.IsSampleCountEnabled = false;

                zedGraph_multislot.IsSampleCountEnabled = false;
                zedGraph_ADPD.IsLineWidthEnabled = true;
                zedGraph_double_slot.IsLineWidthEnabled = true;

                zedGraph_multislot.IsLineWidthEnabled = true;

                System.Threading.Thread.Sleep(1);

                // Existing curves are cleared so that ZedgraphCurve builds the curve set afresh.
                zedGraph_ADPD.GraphPane.CurveList.Clear();
                zedGraph_double_slot.GraphPane.CurveList.Clear();

                zedGraphControl_FFT_SlotA.GraphPane.CurveList.Clear();
                zedGraphControl_FFT_SlotB.GraphPane.CurveList.Clear();

                // Buffers are refreshed before the curves are created. The multislot operation is
                // stopped, started and then redrawn, in that order.
                UpdateMultiSlotBuffer();
                ZedgraphCurve();
                m_MSoperation.OnClickStop_MSoperation();
                m_MSoperation.OnClickStart_MSopeartion();
                m_MSoperation.MSOprGraph_Redraw();

                // Ticks are drawn only on the primary axis side: IsOpposite is off everywhere, and
                // all tics are shown on the first Y axis only.
                DataXYPane.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane.YAxisList[0].MinorTic.IsOpposite = false;
                DataXYPane.YAxisList[1].MajorTic.IsOpposite = false;
                DataXYPane.YAxisList[1].MinorTic.IsOpposite = false;

                DataXYPane.XAxis.MajorTic.IsOpposite = false;
                DataXYPane.XAxis.MinorTic.IsOpposite = false;
                DataXYPane.XAxis.MinorTic.IsAllTics = false;
                DataXYPane.XAxis.MajorTic.IsAllTics = false;

                DataXYPane.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane.YAxisList[0].MinorTic.IsAllTics = true;

                DataXYPane.X2Axis.MajorTic.IsOpposite = false;
                DataXYPane.X2Axis.MinorTic.IsOpposite = false;
                DataXYPane.X2Axis.MinorTic.IsAllTics = false;
                DataXYPane.X2Axis.MajorTic.IsAllTics = false;

                if (System.Configuration.ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
                {
                    DataXYPane.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane.XAxis.MinorGrid.IsVisible = true;

                    DataXYPane_Double_Slot.XAxis.MajorGrid.IsVisible = true;
                    DataXYPane_Double_Slot.YAxis.MajorGrid.IsVisible = true;
                    DataXYPane_Double_Slot.XAxis.MinorGrid.IsVisible = true;
                }

                DataXYPane_Double_Slot.YAxisList[0].MajorTic.IsOpposite = false;
                DataXYPane_Double_Slot.YAxisList[0].MinorTic.IsOpposite = false;

                DataXYPane_Double_Slot.XAxis.MajorTic.IsOpposite = false;
                DataXYPane_Double_Slot.XAxis.MinorTic.IsOpposite = false;
                DataXYPane_Double_Slot.XAxis.MinorTic.IsAllTics = false;
                DataXYPane_Double_Slot.XAxis.MajorTic.IsAllTics = false;

                DataXYPane_Double_Slot.YAxisList[0].MajorTic.IsAllTics = true;
                DataXYPane_Double_Slot.YAxisList[0].MinorTic.IsAllTics = true;


                Dark1_stream1_ch1.Symbol.Fill = new Fill(Color.Bisque, false);
                Signal1_stream1_ch1.Symbol.Fill = new Fill(Color.Bisque, false);
                Lit1_stream1_ch1.Symbol.Fill = new Fill(Color.Bisque, false);

                Dark2_stream1_ch2.Symbol.Fill = new Fill(Color.Bisque, false);
                Signal2_stream1_ch2.Symbol.Fill = new Fill(Color.Bisque, false);
                Lit2_stream1_ch2.Symbol.Fill = new Fill(Color.Bisque, false);

                Dark1_stream2_ch1.Symbol.Fill = new Fill(Color.Bisque, false);
                Signal1_stream2_ch1.Symbol.Fill = new Fill(Color.Bisque, false);
                Lit1_stream2_ch1.Symbol.Fill = new Fill(Color.Bisque, false);

                Dark2_stream2_ch2.Symbol.Fill = new Fill(Color.Bisque, false);
                Signal2_stream2_ch2.Symbol.Fill = new Fill(Color.Bisque, false);
                Lit2_stream2_ch2.Symbol.Fill = new Fill(Color.Bisque, false);

                // Both gradient colours are the same, so each fill is uniform whatever the angle
                // (50 and 45) is.
                DataXYPane.Chart.Fill = new Fill(Color.FromName(BG_Color_str), Color.FromName(BG_Color_str), 50);
                DataXYPane.Fill = new Fill(Color.FromName(BG_Color_str), Color.FromName(BG_Color_str), 45);

                DataXYPane_Double_Slot.Chart.Fill = new Fill(Color.FromName(BG_Color_str), Color.FromName(BG_Color_str), 50);
                DataXYPane_Double_Slot.Fill = new Fill(Color.FromName(BG_Color_str), Color.FromName(BG_Color_str), 45);

                // AxisChange recalculates the axis scales after the curve and pane changes above.
                zedGraph_ADPD.AxisChange();
                zedGraph_double_slot.AxisChange();
                cmbOverlapOpr.Enabled = false;
                // Clears the µV initialisation flag before UpdateUVParameter may run in the Time
                // View branch.
                UVCalculation.isuVInitDone = false;
                ZedgraphDefaultThickness();
                highlevelwindow.RefreshCopyPasteEvent();
                MS_GraphDeinit();
                ResetQOffsetAverage();
                SetLineWidthEnabled(true);
                // From here on, CalculateODR updates the ODR status instead of returning its
                // default.
                m_driverclass.is_adpd_playclicked = true;
                m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;

                if (String.Equals(m_CurrentTabName, "Time View"))
                {
                    // Logging, when enabled, is set up before Start_RawData. The slot and overlap
                    // selectors are then disabled while streaming.
                    if (uarttransferclass.CoolidgeStream1_SlotNum != 0 || uarttransferclass.CoolidgeStream2_SlotNum != 0 || uarttransferclass.CoolidgeImpuleStream1_SlotNum != 0)
                    {
                        if (isLogEnabled == true)
                        {
                            LogOption(isLogEnabled);
                        }
                        m_driverclass.Start_RawData();

                        cmb_getSlot_A.Enabled = false;
                        cmb_getSlot_B.Enabled = false;
                        cmbOverlapOpr.Enabled = false;
                        cmb_getImpulseSlot.Enabled = false;
                    }
                    else
                        return false;
                    // µV parameters are refreshed only when either Time View graph shows µV units.
                    if (zedGraph_ADPD.IsUnituV || zedGraph_double_slot.IsUnituV)
                    {
                        UpdateUVParameter();
                    }
                }
                else if (String.Equals(m_CurrentTabName, "MultiSlot View"))
                {
                    // MultiSlot start needs at least one low-power slot entry; multi-slot logging
                    // is set up before raw data starts.
                    if (lowPowerGetslot_List.Count > 0)
                    {
                        if (isLogEnabled == true)
                        {
                            MultiLogOption(isLogEnabled);
                        }
                        m_driverclass.Start_RawData();

                        cmb_getSlot_A.Enabled = false;
                        cmb_getSlot_B.Enabled = false;
                        cmbOverlapOpr.Enabled = false;
                        cmb_getImpulseSlot.Enabled = false;
                    }
                    else
                    {
                        return false;
                    }
                    // Both current modes are set to the same literal after raw data starts.
                    uarttransferclass.current_modeA = "Coolidge";
                    uarttransferclass.current_modeB = "Coolidge";
                }
                // Clears pause and marks play as started, then resets ODR counting, sampling
                // frequency and slot enables on highlevelwindow.
                m_Pause = false;
                is_play_started = true;
                highlevelwindow.StartOdRCount();
                highlevelwindow.Reset_ODRMeasurement();
                highlevelwindow.UpdateSamplingFrequency();
                highlevelwindow.RefreshViewControl();
                highlevelwindow.Update_SlotEnable();    /*update the slots*/
                // The current sequence numbers become the baseline that highlevelwindow compares
                // against.
                highlevelwindow.prev_seqN_A = uarttransferclass.SeqNum_A;
                highlevelwindow.prev_seqN_B = uarttransferclass.SeqNum_B;
                // A change in plotted slots since the last start sets savedata_initial. The stored
                // values are then updated so the next start compares against this one.
                if ((uarttransferclass.prev_plotA_CL != uarttransferclass.plot_a) || (uarttransferclass.prev_plotB_CL != uarttransferclass.plot_b))
                {
                    Stats.savedata_initial = true;
                }
                uarttransferclass.prev_plotA_CL = uarttransferclass.plot_a;
                uarttransferclass.prev_plotB_CL = uarttransferclass.plot_b;

                if (isLogEnabled == true)
                {
                    toolStripLoggingStatus.Text = "Logging Started...";
                }
                // Filter instances are created again for this run, after the cut-off frequencies
                // were read above.
                mathOperationInst.CreateAllFilterTypeInstance();
                ssTemplateView.Refresh();
                base.UpdatePatternProperties(ref slot);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            // Runs after a caught exception too, and its result is returned; only the early
            // validation paths skip it.
            return base.OnClickStart(ref currentview);
        }    /*end of OnClickStart*/

        /// <summary>
        /// Call RefreshingGraphAxis if Parent window location is Changed
        /// </summary>
        private void ADPDCL_LocationChanged(object sender, EventArgs e)
        {
            // Errors from RefreshGraphAxis are only logged to the console.
            try
            {
                RefreshGraphAxis();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in RefreshingGraphAxis : " + ex.Message);
            }
        }    /*RefreshingGraphAxis*/

        /// <summary>
        /// Mathematical Graph Event
        /// </summary>
        private void btn_MathGraph_Click(object sender, EventArgs e)
        {
            try
            {
                // The first click opens and sets up the math window; later clicks only select the
                // group box and bring the window to the front.
                if (!m_MSoperation.is_MSOperationgraph_opened)
                {
                    m_MSoperation.is_MSOperationgraph_opened = true;
                    m_Operation.is_MSMathgraph_opened = true;
                    uarttransferclass.is_Math = true;
                    Stats.UI_Update();

                    // Checks the expression at expression_index of the combo. An unbalanced
                    // expression only warns, and the window still opens.
                    bool result = m_Operation.CheckForBalancedBracketing(m_Operation.cmb_Opreqn.Items[m_Operation.expression_index].ToString());
                    if (result == false)
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Please verify the correctness of parenthesis in math expression", "MathExpression is not valid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        m_Operation.is_parenthesis_balanced = true;
                    }

                    m_MSoperation.CreateMathTitle(0);
                    m_MSoperation.Show();
                    
                }
                gb_MSmathgraph.Select();
                m_MSoperation.BringToFront();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Save Raw data in txt format
        /// </summary>
        private void cb_SaveRawData_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_SaveRawData.Checked)
                {
                    // Offers .txt files first, asks before overwriting and adds the txt extension
                    // when none is typed.
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                    saveFileDialog1.FilterIndex = 1;
                    saveFileDialog1.RestoreDirectory = true;
                    saveFileDialog1.OverwritePrompt = true;
                    saveFileDialog1.DefaultExt = "txt";
                    // The using block disposes the dialog once the choice is handled.
                    using (saveFileDialog1)
                    {
                        // A DataLogs folder under the user's Personal folder is created if it is
                        // missing and used as the starting directory.
                        string FilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\DataLogs";
                        if (!Directory.Exists(FilePath))
                        {
                            Directory.CreateDirectory(FilePath);
                        }
                        saveFileDialog1.InitialDirectory = FilePath;
                        // The default name is "ADPD" plus the current time in the _MMddyy_HHmmss
                        // pattern: month, day, two-digit year, then 24-hour time.
                        saveFileDialog1.FileName = "ADPD" + DateTime.Now.ToString("_MMddyy_HHmmss") + ".txt";

                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            // Register data is written to the chosen file first. Only if that
                            // succeeds is the file opened in append mode, so raw data follows the
                            // register data.
                            if (m_cfgsupport.SaveRegData(saveFileDialog1.FileName))
                            {
                                currentRawfilePath = saveFileDialog1.FileName;
                                collectRawData = true;
                                SaveRawDataBuffer = new StreamWriter(currentRawfilePath, true);
                                savedata_initial = true;
                            }
                            else
                            {
                                collectRawData = false;
                                if (cb_SaveRawData.Checked)
                                {
                                    // Unchecking raises this handler again through its else
                                    // branch, which resets the count and disposes any existing
                                    // writer.
                                    cb_SaveRawData.Checked = false;
                                }
                            }

                        }
                        else
                        {

                            // A cancelled dialog unchecks the box, which re-enters this handler
                            // and runs the cleanup branch.
                            cb_SaveRawData.Checked = false;
                            collectRawData = false;
                        }
                    }
                }
                else if (!cb_SaveRawData.Checked)
                {
                    // Unchecking stops collection and resets the saved-sample count; disposing the
                    // writer flushes and closes the file.
                    collectRawData = false;
                    SAVE_SAMPLECOUNT = 0;
                    if (SaveRawDataBuffer != null)
                        SaveRawDataBuffer.Dispose();
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }
        #region Class Member Declaration
        /// <summary>
        /// Has the same signature as CalculateODR so that Invoke can run it on the UI thread.
        /// </summary>
        public delegate int CalculateODRCallback();
        #endregion
    }/*End of ADPDCL class*/
}/*End of Analog.Views*/
