/*
 * Shows output data rates (ODR) for the SPO2 view's slots and paints its tab headers in per-page
 * colors. CalculateODR runs on the UI thread, marshalling itself there if needed. It reads
 * measured rates, calculated rates and dropped-sample counts from highlevelwindow and
 * HighLevelADPDCL, and writes them to the status labels (Time View) or to the dgODRStatus grid
 * (MultiSlot View). It then returns the slot with the highest calculated rate. GetODRValue turns a
 * slot name into that slot's values through the shared measuredODR, calcODR and droppedSamples
 * fields. SetTabHeader stores a color in TabColors and repaints at once, and
 * tabXYIGraphControl_DrawItem reads TabColors to fill each tab.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using ZedGraph;
using MetroFramework;
using MetroFramework.Controls;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using System.ComponentModel.Composition;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        #region METHODS         

        /// <summary>
        /// Calculates the odr.
        /// </summary>
        /// <returns>System.Int32.</returns>
        private int CalculateODR()
        {
            // Defaults to 1, so slot A counts as the fastest when streaming is off, the tab
            // matches neither name, or an exception is caught.
            int maxODRSloth = 1;
            // The outer try covers the Invoke path as well, so a failure there still returns the
            // default slot instead of throwing to the caller.
            try
            {
                if (highlevelwindow.InvokeRequired)
                {
                    // Off the UI thread the work is re-run through Invoke, and the slot it picks
                    // there is returned.
                    CalculateODRCallback cd = new CalculateODRCallback(CalculateODR);
                    // Invoke runs CalculateODR synchronously on the UI thread and returns its
                    // result as an object, so the cast to int gets the slot chosen there.
                    maxODRSloth = (int)Invoke(cd);

                }
                else
                {
                    try
                    {
                        // While streaming is stopped neither branch runs, the labels and grid keep
                        // their last values, and the default slot is returned.
                        if (m_driverclass.is_spo2_playclicked)
                        {
                            if (string.Equals(m_CurrentTabName, "Time View"))
                            {
                                // The results come back in the shared fields measuredODR, calcODR
                                // and droppedSamples. If the combo text matches no case in
                                // GetODRValue, those fields keep whatever they held before.
                                GetODRValue(cmb_getSlot_A.Text, ref measuredODR, ref calcODR, ref droppedSamples);
                                statusMeasuredODR.Text = measuredODR;

                                statusDroppedSamples.Text = droppedSamples;
                                if (calcODR == "")
                                {
                                    calcODR = "0";
                                }

                                // The cast truncates toward zero, so a calculated rate of "125.7"
                                // is shown and compared as 125.
                                dataRatePlot1 = (int)Convert.ToDouble(calcODR);
                                statusExpODR.Text = dataRatePlot1.ToString();

                                // This call reuses the shared fields. If slot B's combo text
                                // matches no slot name, calcODR still holds slot A's rate, the two
                                // rates come out equal, and slot A is picked.
                                GetODRValue(cmb_getSlot_B.Text, ref measuredODR, ref calcODR, ref droppedSamples);
                                statusMeasuredODR_P2.Text = measuredODR;

                                statusDroppedSamples_P2.Text = droppedSamples;
                                if (calcODR == "")
                                {
                                    calcODR = "0";
                                }
                                dataRatePlot2 = (int)Convert.ToDouble(calcODR);
                                statusExpODR_P2.Text = dataRatePlot2.ToString();

                                // A tie goes to slot A because the test is >=. For example, 100
                                // and 100 give 1, and 100 and 200 give 2.
                                if (dataRatePlot1 >= dataRatePlot2)
                                {
                                    maxODRSloth = 1;//Slot A is selected and Slot B is discarded
                                }
                                else
                                {
                                    maxODRSloth = 2;//Slot B is selected and Slot A is discarded
                                }
                            }
                            else if (string.Equals(m_CurrentTabName, "MultiSlot View"))
                            {
                                // Every row's measured column is rewritten on each call, whichever
                                // slots are active.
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

                                // Each empty calculated rate becomes 0 before the cast, so every
                                // cell in this column holds an int that the loop below can parse.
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

                                // Only one dropped-sample count exists, so every row shows the
                                // same value.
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


                                // maxODR starts at 0, so a slot is chosen only if its rate is
                                // above zero. If none is, maxODRSloth keeps its default of 1.
                                int maxODR = 0;
                                // In this branch the result is the zero-based loop index slotNum,
                                // so 0 stands for the first slot. The Time View branch returns 1
                                // or 2 instead.
                                for (int slotNum = 0; slotNum < NO_OF_SLOTS; slotNum++)
                                {
                                    // Only slots that are active and not in low-power mode compete
                                    // for the fastest rate.
                                    if (uarttransferclass.cl_settings.active_slot[slotNum] && !uarttransferclass.cl_settings.low_power[slotNum])
                                    {
                                        // The cell holds the int written above, so ToString and
                                        // int.Parse give the same number back. Because the test is
                                        // strict <, the first of several equal maxima wins. For
                                        // example, rates 100, 200 and 200 pick index 1.
                                        if (maxODR < int.Parse(dgODRStatus.Rows[slotNum].Cells[col_calc].Value.ToString()))
                                        {
                                            maxODR = int.Parse(dgODRStatus.Rows[slotNum].Cells[col_calc].Value.ToString());
                                            maxODRSloth = slotNum;
                                        }
                                    }

                                }


                                // The single-slot labels also show slot A's values in this view.
                                statusMeasuredODR.Text = highlevelwindow.measuredODR_A;
                                statusDroppedSamples.Text = highlevelwindow.droppedSamples;

                                dataRatePlot1 = (int)Convert.ToDouble((int)Convert.ToDouble(HighLevelADPDCL.calcODR_A));
                                statusExpODR.Text = dataRatePlot1.ToString();
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception here is logged, not rethrown, and the method falls through
                        // to return whatever slot was set so far.
                        Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + ex);
                    }
                }
            }
            catch (Exception ec)
            {
                // Only the exception message is logged here, not the full exception.
                Console.WriteLine(ec.Message);

            }
            return maxODRSloth;
        }

        /// <summary>
        /// Gets the odr value.
        /// </summary>
        /// <param name="measuredODR">The measured odr.</param>
        /// <param name="calcODR">The calc odr.</param>
        /// <param name="droppedSamples">The dropped samples.</param>
        public void GetODRValue(string SlotName, ref string measuredODR, ref string calcODR, ref string droppedSamples)
        {
            // The match is exact and case-sensitive. A name outside SLOT_A..SLOT_L leaves all
            // three ref arguments unchanged, so callers see their previous contents.
            switch (SlotName)
            {
                // calcODR comes from the HighLevelADPDCL type itself, while measuredODR and
                // droppedSamples come from the highlevelwindow instance.
                case "SLOT_A": measuredODR = highlevelwindow.measuredODR_A; calcODR = HighLevelADPDCL.calcODR_A;
                    // droppedSamples is the same single value for every slot.
                    droppedSamples = highlevelwindow.droppedSamples; break;
                case "SLOT_B": measuredODR = highlevelwindow.measuredODR_B; calcODR = HighLevelADPDCL.calcODR_B;
                    droppedSamples = highlevelwindow.droppedSamples; break;
                case "SLOT_C": measuredODR = highlevelwindow.measuredODR_C; calcODR = HighLevelADPDCL.calcODR_C;
                    droppedSamples = highlevelwindow.droppedSamples; break;
                case "SLOT_D": measuredODR = highlevelwindow.measuredODR_D; calcODR = HighLevelADPDCL.calcODR_D;
                    droppedSamples = highlevelwindow.droppedSamples; break;
                case "SLOT_E": measuredODR = highlevelwindow.measuredODR_E; calcODR = HighLevelADPDCL.calcODR_E;
                    droppedSamples = highlevelwindow.droppedSamples; break;
                case "SLOT_F": measuredODR = highlevelwindow.measuredODR_F; calcODR = HighLevelADPDCL.calcODR_F;
                    droppedSamples = highlevelwindow.droppedSamples; break;
                case "SLOT_G": measuredODR = highlevelwindow.measuredODR_G; calcODR = HighLevelADPDCL.calcODR_G;
                    droppedSamples = highlevelwindow.droppedSamples; break;
                case "SLOT_H": measuredODR = highlevelwindow.measuredODR_H; calcODR = HighLevelADPDCL.calcODR_H;
                    droppedSamples = highlevelwindow.droppedSamples; break;
                case "SLOT_I": measuredODR = highlevelwindow.measuredODR_I; calcODR = HighLevelADPDCL.calcODR_I;
                    droppedSamples = highlevelwindow.droppedSamples; break;
                case "SLOT_J": measuredODR = highlevelwindow.measuredODR_J; calcODR = HighLevelADPDCL.calcODR_J;
                    droppedSamples = highlevelwindow.droppedSamples; break;
                case "SLOT_K": measuredODR = highlevelwindow.measuredODR_K; calcODR = HighLevelADPDCL.calcODR_K;
                    droppedSamples = highlevelwindow.droppedSamples; break;
                case "SLOT_L": measuredODR = highlevelwindow.measuredODR_L; calcODR = HighLevelADPDCL.calcODR_L;
                    droppedSamples = highlevelwindow.droppedSamples; break;
            }
        }

        /// <summary>
        /// Sets the tab header.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="color">The color.</param>
        private void SetTabHeader(TabPage page, Color color)
        {
            // The color is stored under the page so that tabXYIGraphControl_DrawItem can look it
            // up by page when it paints.
            TabColors[page] = color;
            // Invalidate marks the tab control for repainting, and Update paints it right away
            // instead of waiting for the message loop, so the new header color shows at once.
            tabXYIGraphControl.Invalidate();
            tabXYIGraphControl.Update();
        }

        /// <summary>
        /// Handles the DrawItem event of the tabXYIGraphControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DrawItemEventArgs"/> instance containing the event data.</param>
        private void tabXYIGraphControl_DrawItem(object sender, DrawItemEventArgs e)
        {

           
            // The fill color is looked up by the TabPage at e.Index in the same TabColors store
            // that SetTabHeader writes. The using block disposes the brush after each tab is
            // drawn.
            using (Brush br = new SolidBrush(this.TabColors[this.tabXYIGraphControl.TabPages[e.Index]]))
            {
                // The fill covers the whole tab bounds and replaces the default background.
                e.Graphics.FillRectangle(br, e.Bounds);
                // The text is measured in the event's font so that it can be centered.
                SizeF sz = e.Graphics.MeasureString(this.tabXYIGraphControl.TabPages[e.Index].Text, e.Font);
                // The offsets center the text. For example, a tab 100 wide with text 60 wide
                // starts at Left + 20, and the extra +1 moves the text down one pixel.
                e.Graphics.DrawString(this.tabXYIGraphControl.TabPages[e.Index].Text, e.Font, Brushes.Black, e.Bounds.Left + (e.Bounds.Width - sz.Width) / 2, e.Bounds.Top + (e.Bounds.Height - sz.Height) / 2 + 1);

                // Rectangle is a struct, so changing rect leaves e.Bounds unchanged.
                Rectangle rect = e.Bounds;
                // Offset and Inflate together pull the border in from the top. For example, bounds
                // at Top 0 with Height 20 become Top 1, then Top 2 with Height 18, so the bottom
                // stays at 20.
                rect.Offset(0, 1);
                rect.Inflate(0, -1);
                e.Graphics.DrawRectangle(Pens.DarkGray, rect);
                // A focus rectangle is drawn only when the item's state includes focus.
                e.DrawFocusRectangle();
            }
        }
        #endregion METHODS


    }
}
