/*
 * Keeps the ADPDCL view's graphs, tabs, logging and Q-offset in step with the shared transfer
 * state. UpdateGraphHeader sets pane titles and axis visibility from the two slot combos and the
 * overlap/operation mode. Switching tabs re-applies the checkbox and slot handlers and resets
 * Q-offset and statistics state in the shared uarttransferclass object, which other code reads to
 * know which view is active. Stopping a log closes the raw M2M2 file, parses it to JSON, then
 * starts CSV conversion in the background. The completion callback and a one-shot timer update the
 * status text and remove CSV sub-files. ApplyQOffset_SlotA first collects per-pulse baselines and,
 * once enough are gathered, subtracts their average from each slot A sample.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MetroFramework.Forms;
using ZedGraph;
using System.Reflection;
using MetroFramework.Controls;
using Analog.DriverClasses;
using Analog.Register;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.NetworkDataTransfer;
using Accord.Math;
using System.ComponentModel.Composition;
using M2M2toJSON;
using System.Threading;
using Timer = System.Windows.Forms.Timer;
using System.Threading.Tasks;

namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass,IViewsInterface
    {
        #region"Graph Control Updates"

         /// <summary>
         /// Reads the two slot combos and the overlap/operation combo and rewrites titles and axis
         /// visibility on DataXYPane. The primary Y axis is always hidden in favour of YAxisList[1]
         /// (labelled with slot B) and YAxisList[2] (labelled with slot A). When both slots are
         /// PLOT_OFF no title branch matches, so the title and axis visibility keep their previous
         /// values.
         /// </summary>
         private void UpdateGraphHeader()
         {
             // Turns a combo value such as "SLOT_3" into "Slot 3" for the titles; "PLOT_OFF" has
             // no "SLOT_" and passes through unchanged.
             string strslotA = cmb_getSlot_A.Text.Replace("SLOT_", "Slot ");
             string strslotB = cmb_getSlot_B.Text.Replace("SLOT_", "Slot ");
             // In operation mode the second pane carries the math result, so its title and Y-axis
             // unit are also set below, unlike in overlap mode.
             if (cmbOverlapOpr.Text == operation)
             {
                 if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
                 {
                     // Both slots plotted: each gets its own visible secondary axis so the two
                     // traces keep separate scales.
                     DataXYPane.Title.Text = strslotA + "," + strslotB + " vs Time";
                     DataXYPane.YAxis.IsVisible = false;
                     DataXYPane.YAxisList[1].IsVisible = true;
                     DataXYPane.YAxisList[2].IsVisible = true;
                 }
                 else if (cmb_getSlot_A.Text == "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
                 {
                     DataXYPane.Title.Text = strslotB + " vs Time";
                     DataXYPane.YAxis.IsVisible = false;
                     DataXYPane.YAxisList[1].IsVisible = true;
                     DataXYPane.YAxisList[2].IsVisible = false;
                 }
                 else if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text == "PLOT_OFF")
                 {
                     DataXYPane.Title.Text = strslotA + " vs Time";
                     DataXYPane.YAxis.IsVisible = false;
                     DataXYPane.YAxisList[1].IsVisible = false;
                     DataXYPane.YAxisList[2].IsVisible = true;
                 }
                  // The second pane's title is the current operation equation text held by
                  // m_Operation.
                  DataXYPane_Double_Slot.Title.Text = m_Operation.OprEqn;
                  // Any ratio or uV mode on slot B leaves the combined pane's Y title blank, since
                  // the result has no single unit; otherwise it gets the plain amplitude label.
                  if (CTRCalculation.isCTREnabled_B || CTRCalculation.isPTREnabled_B || UVCalculation.isuVEnabled_B)
                  {
                      DataXYPane_Double_Slot.YAxis.Title.Text ="";
                  }
                  else
                  {
                      DataXYPane_Double_Slot.YAxis.Title.Text = strAmp_nounits;
                  }
                 // Unit labels follow slot A's flags in order CTR, PTR, uV, then plain amplitude;
                 // only the first flag set is used, even if slot B has a different mode.
                 if (CTRCalculation.isCTREnabled_A)
                 {
                     DataXYPane.YAxis.Title.Text = strCTR;
                     DataXYPane.YAxisList[1].Title.Text = strslotB + " " + strCTR;
                     DataXYPane.YAxisList[2].Title.Text = strslotA + " " + strCTR;
                 }
                 else if (CTRCalculation.isPTREnabled_A)
                 {
                     DataXYPane.YAxis.Title.Text = strPTR;
                     DataXYPane.YAxisList[1].Title.Text = strslotB + " " +  strPTR;
                     DataXYPane.YAxisList[2].Title.Text = strslotA + " " + strPTR;
                 }
                  else if (UVCalculation.isuVEnabled_A)
                  {
                      DataXYPane.YAxis.Title.Text = struV;
                      DataXYPane.YAxisList[1].Title.Text = strslotB + " " + struV;
                      DataXYPane.YAxisList[2].Title.Text = strslotA + " " + struV;
                  }
                  else
                 {
                     DataXYPane.YAxis.Title.Text = strAmp;
                     DataXYPane.YAxisList[1].Title.Text = strslotB + " " + strAmp;
                     DataXYPane.YAxisList[2].Title.Text = strslotA + " " + strAmp;
                 }
                 // The X-axis title is refreshed together with the Y labels so both match the
                 // current mode.
                 changeXAxis_Title();
             }

             // Overlap mode repeats the same visibility and label logic but leaves the second pane
             // untouched.
             if (cmbOverlapOpr.Text == overLap)
             {
                 if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
                 {
                     DataXYPane.Title.Text = strslotA + "," + strslotB + " vs Time";
                     DataXYPane.YAxis.IsVisible = false;
                     DataXYPane.YAxisList[1].IsVisible = true;
                     DataXYPane.YAxisList[2].IsVisible = true;
                 }
                 else if (cmb_getSlot_A.Text == "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
                 {
                     DataXYPane.Title.Text = strslotB + " vs Time";
                     DataXYPane.YAxis.IsVisible = false;
                     DataXYPane.YAxisList[1].IsVisible = true;
                     DataXYPane.YAxisList[2].IsVisible = false;
                 }
                 else if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text == "PLOT_OFF")
                 {
                     DataXYPane.Title.Text = strslotA + " vs Time";
                     DataXYPane.YAxis.IsVisible = false;
                     DataXYPane.YAxisList[1].IsVisible = false;
                     DataXYPane.YAxisList[2].IsVisible = true;
                 }
                 if (CTRCalculation.isCTREnabled_A)
                 {
                     DataXYPane.YAxis.Title.Text = strCTR;
                     DataXYPane.YAxisList[1].Title.Text = strslotB + " " + strCTR;
                     DataXYPane.YAxisList[2].Title.Text = strslotA + " " + strCTR;
                 }
                  else if (CTRCalculation.isPTREnabled_A)
                  {
                      DataXYPane.YAxis.Title.Text = strPTR;
                      DataXYPane.YAxisList[1].Title.Text = strslotB + " " + strPTR;
                      DataXYPane.YAxisList[2].Title.Text = strslotA + " " + strPTR;
                  }
                  else if (UVCalculation.isuVEnabled_A)
                  {
                      DataXYPane.YAxis.Title.Text = struV;
                      DataXYPane.YAxisList[1].Title.Text = strslotB + " " + struV;
                      DataXYPane.YAxisList[2].Title.Text = strslotA + " " + struV;
                  }
                  else
                 {
                     DataXYPane.YAxis.Title.Text = strAmp;
                     DataXYPane.YAxisList[1].Title.Text = strslotB + " " + strAmp;
                     DataXYPane.YAxisList[2].Title.Text = strslotA + " " + strAmp;
                 }
                 changeXAxis_Title();
             }

             // The second ODR entry in the status bar is shown only when both slots are plotted;
             // one PLOT_OFF slot hides it.
             if (cmb_getSlot_A.Text == "PLOT_OFF" || cmb_getSlot_B.Text == "PLOT_OFF")
             {
                 UpdatePlot2ODRStatusBar(false);
             }
             else
             {
                 UpdatePlot2ODRStatusBar(true);
             }

         }
        #endregion

        #region "TabControl Event Handlers"
        /// <summary>
        /// Runs when the graph tab changes and reconfigures the form for the newly selected view,
        /// chosen by comparing the tab text exactly with "Time View", "Frequency View" or
        /// "MultiSlot View". It also records the tab name on the form, on uarttransferclass and on
        /// m_udp, so data handling elsewhere follows the active view. Exceptions are only written
        /// to the console, so a failure part way leaves the earlier steps applied.
        /// </summary>
        private void tabXYIGraphControl_SelectedTabIndexChanged(object sender, EventArgs e)
         {
             try
             {
                   // The slot selection window is fetched lazily from its singleton, because both
                   // the Time and MultiSlot branches hide or show it.
                   if (m_slotselection == null)
                   {
                       m_slotselection = SlotSelection.Instance;
                   }
                   // Clearing this flag makes the uV calculation initialise again after any tab
                   // change.
                   UVCalculation.isuVInitDone = false ;
                 if (string.Equals(tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text, "Time View"))
                 {
                     ZedGraphControl.PaneName = "TimeGraph";
                     m_CurrentTabName = "Time View";
                     uarttransferclass.m_AdpdClCurrentTabName = "Time View";

                     toolStripProgressBar1.Visible = false;

                     // Rebuilds the stored math expression from the operation window's current
                     // state before the handlers below read it.
                     m_Operation.math_list[m_Operation.expression_index].math_expression_list = m_Operation.Create_MathExpression();

                     // Calls each checkbox handler with null sender and arguments so the current
                     // checkbox states are applied again to the shared channel flags, slot A
                     // first.
                     cb_ch1_A_CheckedChanged((object)null, (EventArgs)null);
                     cb_ch2_A_CheckedChanged((object)null, (EventArgs)null);
                     cb_ch2_strm1_dark2_CheckedChanged((object)null, (EventArgs)null);
                     cb_ch4_A_CheckedChanged((object)null, (EventArgs)null);

                     //enable slot B solutions once A Sources are success.
                     cb_ch1_B_CheckedChanged((object)null, (EventArgs)null);
                     cb_ch2_B_CheckedChanged((object)null, (EventArgs)null);
                     cb_ch2_strm2_dark2_CheckedChanged((object)null, (EventArgs)null);
                     cb_ch4_B_CheckedChanged((object)null, (EventArgs)null);

                     cb_ch1_strm1_lit1_CheckedChanged((object)null, (EventArgs)null);
                     cb_ch2_strm1_lit2_CheckedChanged((object)null, (EventArgs)null);
                     cb_ch1_strm2_lit1_CheckedChanged((object)null, (EventArgs)null);
                     cb_ch2_strm2_lit2_CheckedChanged((object)null, (EventArgs)null);

                     // Re-running the slot combo handlers re-applies the slot choices, which also
                     // refreshes titles and the ODR status.
                     cmb_getSlot_A_SelectedIndexChanged((object)null, (EventArgs)null);
                     cmb_getSlot_B_SelectedIndexChanged((object)null, (EventArgs)null);


                     // Time View shows the full toolbar, including the clock and status bar that
                     // MultiSlot View hides.
                     toolStripModeCal.Visible = false;
                     toolStripConfig.Visible = true;
                     toolStripSeparator1.Visible = true;
                     toolStripUDP.Visible = true;
                     toolStripLog.Visible = true;
                     toolStripSeparator2.Visible = true;
                     toolStripSigma.Visible = true;
                     toolStripClock.Visible = true;
                     toolStripStatistics.Visible = true;
                     toolStripUDPTransferRate.Visible = true;
                     statusUDPTransfer.Visible = true;
                     statusBar.Visible = true;
                     // The unit code sent to the transfer class is 1 when either time-view graph
                     // is in uV and 0 for counts or no unit selected.
                     if (zedGraph_ADPD.IsUnituV || zedGraph_double_slot.IsUnituV)
                         uarttransferclass.unitTypeECG = 1;
                     else if (zedGraph_ADPD.IsUnitCount || zedGraph_double_slot.IsUnitCount)
                         uarttransferclass.unitTypeECG = 0;
                     else
                         uarttransferclass.unitTypeECG = 0;

                     // Combo index 2 turns math processing on for the time view; any other choice
                     // turns it off.
                     if (cmbOverlapOpr.SelectedIndex == 2)
                     {
                         uarttransferclass.is_Math = true;
                     }
                     else uarttransferclass.is_Math = false;

                     // Q-offset and statistics-offset modes set in MultiSlot View are switched off
                     // here, and the null-offset display is cleared.
                     if(zedGraph_multislot.IsQoffset)
                     zedGraph_multislot.IsQoffset =false;
                     if (zedGraph_multislot.IsStatsOffset)
                     zedGraph_multislot.IsStatsOffset = false;

                       updateNullOffsetStatus(false);

                     uarttransferclass.isQOffsetEnabled = false;
                     // The operation window is shown again only if it was left open; polynomial
                     // mode is off in Time View and the multislot operation window is hidden.
                     if (m_driverclass.is_operationopen)
                     {
                         m_Operation.Show();
                     }
                     m_Operation.EnablePolynomial(false);
                     m_MSoperation.Hide();

                     // Closes the sweep window and then the statistics window. Both branches of
                     // the open check do the same thing, so a non-null Stats is reset to default
                     // settings and closed whether or not it was open.
                     if(Stats != null)
                     if (Stats.m_sweep != null)
                     {
                         if (Stats.m_sweep.IsWindowOpen)
                         {
                             Stats.m_sweep.IsWindowOpen = false;
                             Stats.m_sweep.Hide();
                         }
                     }
                       if(Stats != null)
                       if (Stats.IsWindowOpen)
                       {
                           Stats.IsWindowOpen = false;
                           Stats.DefaultSettings();
                           Stats.Hide();
                           Stats.Close();
                       }
                       else
                       {
                           Stats.IsWindowOpen = false;
                           Stats.DefaultSettings();
                           Stats.Hide();
                           Stats.Close();
                       }
                     // Refreshes the math source list before the slot selection window is hidden.
                     RefreshList_math();
                     m_slotselection.Hide();
                 }
                 else if (string.Equals(tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text, "Frequency View"))
                 {
                     // Frequency View hides the operation and slot selection windows and leaves
                     // the rest of the toolbar as it was.
                     ZedGraphControl.PaneName = "FrequencyView";
                     m_CurrentTabName = "Frequency View";
                     uarttransferclass.m_AdpdClCurrentTabName = "Frequency View";
                     m_Operation.Hide();
                     m_slotselection.Hide();

                     // A progress value strictly between 0 and 100 means frequency processing is
                     // still running, so the bar is shown and the filter controls are locked; at 0
                     // or 100 they are left as they are.
                     if(toolStripProgressBar1.Value >0 && toolStripProgressBar1.Value < 100)
                     {
                         toolStripProgressBar1.Visible = true;
                         cb_HPF.Enabled = false;
                         tb_HigherCutOffFreq.Enabled = false;
                         tb_LowerCutOffFreq.Enabled = false;
                     }
                 }
                 else if (string.Equals(tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text, "MultiSlot View"))
                  {
                     // With no multislot graphs yet, slot 1 is selected by default: S1 plus L1
                     // when lit data is supported, S1 alone (L1 explicitly unchecked) otherwise.
                     // Setting each state and then calling the click handler makes the selection
                     // window act as if the user had clicked.
                     if (graphcontrol_list.Count == 0)
                     {


                         //If Lit Supported then Default Slot 1 -> S1 L1
                         if (uarttransferclass.IsLitSupported)
                         {
                             m_slotselection.Cb_S1_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Checked;
                             m_slotselection.Cb_SlotX_Click(m_slotselection.Cb_S1_A, null);
                             m_slotselection.Cb_L1_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Checked;
                             m_slotselection.Cb_SlotX_Click(m_slotselection.Cb_L1_A, null);
                         }
                         else
                         {
                             //Else If Lit Not Supported then Default Slot 1 -> S1 
                             m_slotselection.Cb_S1_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Checked;
                             m_slotselection.Cb_SlotX_Click(m_slotselection.Cb_S1_A, null);
                             m_slotselection.Cb_L1_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
                             m_slotselection.Cb_SlotX_Click(m_slotselection.Cb_L1_A, null);
                         }
                     }
                     
                     ZedGraphControl.PaneName = "MultiSlot View";
                      m_CurrentTabName = "MultiSlot View";
                      uarttransferclass.m_AdpdClCurrentTabName = "MultiSlot View";
                      toolStripProgressBar1.Visible = false;
                      // MultiSlot View allows polynomial operations and points the math source
                      // list at the multislot data.
                      m_Operation.EnablePolynomial(true);
                      set_mathsource(true);

                        // A saved expression is parsed back into the operation window only when it
                        // is non-empty; validation then runs either way.
                        if(m_Operation.math_list[m_Operation.expression_index].math_expression_list != "")
                        {
                            m_Operation.ParseExpression(m_Operation.math_list[m_Operation.expression_index].math_expression_list, false);
                        }
                        m_Operation.ValidateMathExpression();

                      // Sets both slot modes to "Coolidge" and marks every channel of both slots
                      // as checked, so the transfer class passes all channel data to the multislot
                      // graphs.
                      uarttransferclass.current_modeA = "Coolidge";
                      uarttransferclass.current_modeB = "Coolidge";
                     uarttransferclass.is_ch1_Achecked = true;
                     uarttransferclass.is_ch2_Achecked = true;
                     uarttransferclass.is_ch3_Achecked = true;
                     uarttransferclass.is_ch4_Achecked = true;
                     uarttransferclass.is_ch1_Bchecked = true;
                     uarttransferclass.is_ch2_Bchecked = true;
                     uarttransferclass.is_ch3_Bchecked = true;
                     uarttransferclass.is_ch4_Bchecked = true;

                     toolStripModeCal.Visible = false;
                     toolStripConfig.Visible = true;
                     toolStripSeparator1.Visible = true;
                     toolStripUDP.Visible = true;
                     toolStripLog.Visible = true;
                     toolStripSeparator2.Visible = true;
                     // MultiSlot View hides the clock and the status bar but keeps the other
                     // toolbar items.
                     toolStripClock.Visible = false;
                     toolStripStatistics.Visible = true;
                     toolStripUDPTransferRate.Visible = true;
                     statusUDPTransfer.Visible = true;
                     statusBar.Visible = false;

                    // Statistics offset is switched off on all three graph controls so no offset
                    // carries over from another view.
                    zedGraph_ADPD.IsStatsOffset = false;
                    zedGraph_double_slot.IsStatsOffset = false;
                    zedGraph_multislot.IsStatsOffset = false;

                    updateNullOffsetStatus(false);

                    // The unit code comes only from the multislot graph here: 1 for uV, 0
                    // otherwise.
                    if (zedGraph_multislot.IsUnitCount)
                         uarttransferclass.unitTypeECG = 0;
                     else if (zedGraph_multislot.IsUnituV)
                         uarttransferclass.unitTypeECG = 1;
                     else uarttransferclass.unitTypeECG = 0;

                     // If any of the three graphs was in Q-offset mode, all are switched off and
                     // both Q-offset handlers are told, and then the collected multislot offset
                     // data is cleared.
                     if (zedGraph_ADPD.IsQoffset || zedGraph_double_slot.IsQoffset || zedGraph_multislot.IsQoffset)
                     {
                         zedGraph_ADPD.IsQoffset = false;
                         zedGraph_double_slot.IsQoffset = false;
                         zedGraph_multislot.IsQoffset = false;
                         QOffsetEnabled(false);
                         Multi_QOffset(false);
                     }
                     ClearMultislotQoffsetData();

                     // Each dynamic graph that had Q-offset on gets it cleared and its unit
                     // selection enabled again.
                     for (int iterator = 0; iterator < graphcontrol_list.Count; iterator++)
                     {
                         if (graphcontrol_list[iterator].graphControlX.IsQoffset)
                         {
                             graphcontrol_list[iterator].graphControlX.IsQoffset = false;
                             graphcontrol_list[iterator].graphControlX.IsUnitEnabled = true;
                         }
                     }
                     uarttransferclass.isQOffsetEnabled = false;
                     // Combo index 2 is the time-view math mode; it is turned off here and turned
                     // back on only if the multislot operation window was open.
                     if (cmbOverlapOpr.SelectedIndex == 2)
                     {
                         uarttransferclass.is_Math = false;
                     }

                       // Same window clean-up as in Time View: the sweep window is hidden and a
                       // non-null Stats is reset and closed in either branch.
                       if(Stats != null)
                     if (Stats.m_sweep != null)
                     {
                         if (Stats.m_sweep.IsWindowOpen)
                         {
                             Stats.m_sweep.IsWindowOpen = false;
                             Stats.m_sweep.Hide();
                         }
                     }
                     if(Stats != null)
                     if (Stats.IsWindowOpen)
                     {
                         Stats.IsWindowOpen = false;
                         Stats.DefaultSettings();
                         Stats.Hide();
                         Stats.Close();
                     }
                     else
                     {
                         Stats.IsWindowOpen = false;
                         Stats.DefaultSettings();
                         Stats.Hide();
                         Stats.Close();
                     }

                     // The test-command and calibration windows are hidden and their open flags
                     // cleared while MultiSlot View is active.
                     if (m_TestCommand != null)
                     {
                         m_driverclass.is_testcommandopen = false;
                         m_TestCommand.Hide();
                     }
                     if (m_calibration != null)
                     {
                         m_driverclass.is_calibrationopen = false;
                         m_calibration.Hide();
                     }
                     m_slotselection.Show();
                     if (m_MSoperation.is_MSOperationgraph_opened)
                     {
                         uarttransferclass.is_Math = true;
                         m_MSoperation.Show();
                     }
                     // The multislot branch redraws and refreshes its ODR table before the shared
                     // redraw after the if-chain.
                     GraphRedraw();
                     RefreshMultiSlotODRTable();

                 }
                 else
                 {
                      // Any other tab text only logs an error; the redraw and UDP tab name update
                      // still run.
                      ExceptionPrint.PrintError( GetType().Name, MethodBase.GetCurrentMethod().Name, " Neither XYI nor X1X2Y1Y2 Graphing Selected", false);
                 }
                 GraphRedraw();
                 m_udp.CurrentTabName = m_CurrentTabName;

             }
             catch (Exception ex)
             {
                 Console.WriteLine(ex.Message);
             }
         }
         /// <summary>
         /// Cancels a tab change while streaming is playing if it would cross between the
         /// time/frequency pages and the multislot page. From Time or Frequency View only
         /// tab_multislot is blocked; from MultiSlot View tabPage1 and tabPage2 are blocked. When
         /// not playing, or for any other current tab name, the change is allowed.
         /// </summary>
         private void tabXYIGraphControl_Selecting(object sender, TabControlCancelEventArgs e)
         {
             if (m_driverclass.is_adpd_playclicked)
             {
                 if (m_CurrentTabName == "Time View" || m_CurrentTabName == "Frequency View")
                 {
                     if (e.TabPage == tab_multislot)
                         e.Cancel = true;
                     else
                         e.Cancel = false;
                 }
                 else if (m_CurrentTabName == "MultiSlot View")
                 {
                     if (e.TabPage == tabPage1 || e.TabPage == tabPage2)
                         e.Cancel = true;
                     else
                         e.Cancel = false;
                 }
             }
             else
             {
                 e.Cancel = false;
             }
         }
         #endregion

         #region "Logging"
         /// <summary>
         /// Ends a raw M2M2 log and converts it, but only when uarttransferclass.is_no_ps is set.
         /// The raw writer is closed so the file is complete, then parsed to JSON (together with a
         /// register dump when requested). CSV conversion is started asynchronously from the JSON
         /// file, and CSVconversionCompleted runs when it finishes. is_conversion_started controls
         /// whether the status text is updated, and is set only when streaming is playing.
         /// </summary>
         public void No_ps_stoplogging()
         {
             is_conversion_started = false;
             M2M2CommandSerializer M2M2Class = M2M2CommandSerializer.Instance;
             M2M2toJSON.csv_writerClass csv_write = null;
             Cursor.Current = Cursors.WaitCursor;

             try
             {
                 if (uarttransferclass.is_no_ps)
                 {
                     // Raw saving is turned off and the log flags are moved from logging to
                     // stopped for ADPD before the file is closed, so no more data is written to
                     // it.
                     uarttransferclass.is_save_rawdata = false;
                     m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_DETECTOR;
                     uarttransferclass.LogLocal.IsADPD = false;
                     uarttransferclass.LogStopLocal.IsADPD = true;

                     if (uarttransferclass.is_save_rawdata == false)
                     {
                         if (uarttransferclass.rawdataFileWriter != null)
                         {
                             // The writer must be closed and set to null before parsing; a second
                             // call then skips the conversion because the writer is already null.
                             uarttransferclass.rawdataFileWriter.Close();
                             uarttransferclass.rawdataFileWriter = null;

                             Cursor.Current = Cursors.WaitCursor;

                             if (m_driverclass.is_adpd_playclicked)
                             {
                                 toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion is in progress...";
                                 is_conversion_started = true;
                                 // Refresh repaints the form so the progress text appears before
                                 // the parse blocks the UI thread.
                                 Refresh();
                             }
                             // When the register dump key is set, JSON parsing and the register
                             // dump to the same raw-data path run together; Parallel.Invoke
                             // returns only after both finish.
                             if (log_register_dump == LOG_REGISTER_DUMP_KEY)
                             {
                                 Parallel.Invoke(
                                  () =>   uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false),//step 1
                                   () =>   m_rc.LogRegisterDump("All",uarttransferclass.save_rawdata_path,"ADPDCL")); //step2  
                                
                             }
                             else
                             {
                                 uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false);
                             }

                             if (is_conversion_started)
                             {
                                 toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion Completed.";
                             }
                             Cursor.Current = Cursors.Default;
                         }
                     }

                     // The JSON-to-CSV step below runs whenever is_no_ps is set, even when no
                     // writer was open to close.
                     Update(true);
                     if (is_conversion_started)
                     {
                         toolStripLoggingStatus.Text = "JSON TO CSV Conversion is in progress...";
                     }

                     // BeginInvoke on the Compute_Json delegate runs the conversion on a
                     // thread-pool thread; the delegate and result are kept in fields d and R.
                     csv_write = new M2M2toJSON.csv_writerClass();
                     d = csv_write.Compute_Json;
                     String path = FS_Out_FilePath + ".json";
                     R = d.BeginInvoke(path, CSVconversionCompleted, null);

                     // Removing the handler before adding it keeps a single subscription however
                     // many times logging stops, so each tick runs time_Tick once.
                     timer_status.Tick -= time_Tick;
                     timer_status.Tick += time_Tick;
                     // The status timer fires after 10000 ms (10 s) and stops itself in time_Tick.
                     timer_status.Interval = 10000;
                     timer_status.Start();
                     
                 }
             }
             catch (Exception ex)
             {
                 Console.WriteLine(ex.Message);
             }
         }

         /// <summary>
         /// One-shot handler of the status timer: clears the logging status and "open log" text if
         /// the CSV conversion has finished, refreshes the ADXL view if its log also finished, then
         /// stops the timer. If conversion is still running after 10 s, the status text stays until
         /// something else changes it.
         /// </summary>
         public void time_Tick(object sender,EventArgs e)
         {
             try
             {
                 
                     if (toolStripLoggingStatus.Text == "JSON TO CSV Conversion Completed.")
                     {
                         toolStripLoggingStatus.Text = "";
                         toolStripLoggingOpen.Text = "";
                     }
                     if(uarttransferclass.adxl_logStatus == "JSON TO CSV Conversion Completed.")
                     {
                         m_views.Update("ADXL Device", true);
                     }
                 timer_status.Stop();

             }
             catch (Exception ex)
             {
                 Console.WriteLine("time_tick", ex.Message);
             }
         }
         /// <summary>
         /// Completion callback of the async CSV conversion, run on a worker thread. Status text
         /// changes are marshalled to the UI thread with BeginInvoke, and a running ADXL log is
         /// told to update. Unless Keep_CSVSubFiles is set, every file in fsout whose path has none
         /// of the keywords Combine, Summary, Impulse, ADXLAppStream or IntStatus
         /// (case-insensitive) is deleted.
         /// </summary>
         public void CSVconversionCompleted(IAsyncResult R)
         {
             string stringWrite = "Combine";
             string stringWrite_Impulse = "Impulse";
             string stringWrite_Summary = "Summary";
             string stringWrite_ADXL = "ADXLAppStream";
             string stringWrite_IntStatus = "IntStatus";

             m_views = ViewsMEFHandler.Instance;

             if (is_conversion_started)
             {
               
                 // BeginInvoke queues the update without waiting, so the worker thread carries on
                 // with file deletion straight away.
                 BeginInvoke(new System.Action(() =>
                 {
                     toolStripLoggingStatus.Text = "JSON TO CSV Conversion Completed.";
                     toolStripLoggingOpen.Text = "Click to open log";
                     is_conversion_started = false;
                 }));
             }
             if (uarttransferclass.adxl_logStatus == "Adpd logging in progress")
             {
                 m_views.Update("ADXL Device", true);
             }

             try
             {
                 // Each path is upper-cased and checked against every keyword; for example
                 // "...\LOG_COMBINE.CSV" is kept and "...\LOG_SLOT1.CSV" is deleted. The match
                 // uses the full path string, not only the file name.
                 string[] files = Directory.GetFiles(fsout);
                 if (!uarttransferclass.Keep_CSVSubFiles)
                 {
                     foreach (string ss in files)
                     {
                         if (ss != null)
                         {
                             if (!(ss.ToUpper().Contains(stringWrite.ToUpper()) || ss.ToUpper().Contains(stringWrite_Summary.ToUpper()) ||  ss.ToUpper().Contains(stringWrite_Impulse.ToUpper()) || ss.ToUpper().Contains(stringWrite_ADXL.ToUpper()) ||  ss.ToUpper().Contains(stringWrite_IntStatus.ToUpper())))
                                 File.Delete(ss);//to delete other except combine file
                         }
                         else
                         {
                             Console.WriteLine("files not available to delete");
                         }
                     }
                     Cursor.Current = Cursors.Default;
                 }
             }
             catch (Exception ex)
             {
                 Console.WriteLine("file deletion problem", ex);
             }
         }
         #endregion
         #region "QOffset Event  Handler "
         /// <summary>
         /// Applies Q-offset to one slot A sample in two phases. While Q-offset is on and fewer
         /// than sampleQOffset baselines are stored, each of the six raw values (dark, signal, lit
         /// for channels 1 and 2) is divided by the slot's pulse count and added to six consecutive
         /// lists in listX_slot. It then returns false, so the sample is used only for calibration.
         /// After that, each list's average is multiplied by the pulse count and subtracted from
         /// the raw value into the strm1 fields, and the method returns true. Example: 4 pulses,
         /// dark values averaging 400 store baselines averaging 100; a later dark1 of 450 gives
         /// strm1_D1 = 450 − 100×4 = 50.
         /// </summary>
         protected bool ApplyQOffset_SlotA(ref CoolidgeDataPacket CL_datasamples)
         {
             int CL_sampleArray_slotA = 0;
             //---------For Qoffset---------------------
             M2M2UARTTransferClass.COOLIDGE_SLOT CL_Slot = M2M2UARTTransferClass.COOLIDGE_SLOT.COOLIDGE_SLOT_1;
             int Avgnoofpulse = 0;
             try
             {
                 if (zedGraph_ADPD.IsQoffset)
                 {
                     // Slot numbers on the stream are 1-based, so one is subtracted to get the
                     // Coolidge slot and the pulse-count index.
                     CL_Slot = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);
                     CL_sampleArray_slotA = m_driverclass.GetCoolidgeSampleIndex(CL_Slot);
                     Avgnoofpulse = highlevelwindow.numOfPulse[uarttransferclass.CoolidgeStream1_SlotNum-1];


                     // The first of the six lists serves as the counter for all of them, because
                     // each sample adds to all six together.
                     if (uarttransferclass.listX_slot[CL_sampleArray_slotA].Count < sampleQOffset)
                     {
                         qdataADarkCH1 = (dataDark1 / Avgnoofpulse);
                         qdataASignalCH1 = (dataSignal1 / Avgnoofpulse);
                         qdataALitCH1 = (dataLit1 / Avgnoofpulse);
                         qdataADarkCH2 = (dataDark2 / Avgnoofpulse);
                         qdataASignalCH2 = (dataSignal2 / Avgnoofpulse);
                         qdataALitCH2 = (dataLit2 / Avgnoofpulse);

                         // The post-increment walks through six consecutive lists, in the order
                         // dark1, signal1, lit1, dark2, signal2, lit2; the averaging below reads
                         // them in the same order.
                         uarttransferclass.listX_slot[CL_sampleArray_slotA++].Add(qdataADarkCH1);
                         uarttransferclass.listX_slot[CL_sampleArray_slotA++].Add(qdataASignalCH1);
                         uarttransferclass.listX_slot[CL_sampleArray_slotA++].Add(qdataALitCH1);
                         uarttransferclass.listX_slot[CL_sampleArray_slotA++].Add(qdataADarkCH2);
                         uarttransferclass.listX_slot[CL_sampleArray_slotA++].Add(qdataASignalCH2);
                         uarttransferclass.listX_slot[CL_sampleArray_slotA++].Add(qdataALitCH2);
                         // The index is reset to the first list so the count check looks at the
                         // same list as the check above.
                         CL_sampleArray_slotA = m_driverclass.GetCoolidgeSampleIndex(CL_Slot); //To reset Array index for Averaging
                         // On the sample that completes collection, the Q-offset settings are
                         // saved to the log when logging is enabled.
                         if (uarttransferclass.listX_slot[CL_sampleArray_slotA].Count == sampleQOffset)
                         {
                             //Once finished, QOffset Data Collection Completed
                             if (isLogEnabled)
                             {
                                 uarttransferclass.QOffset_SettingsADPDCL();
                             }
                         }
                         return false;
                     }
                 }

                 // Reached when Q-offset is off or collection has finished; the sample index is
                 // taken again because the branch above may have moved it.
                 CL_sampleArray_slotA = m_driverclass.GetCoolidgeSampleIndex(CL_Slot);
                 if (uarttransferclass.listX_slot[CL_sampleArray_slotA].Count >= sampleQOffset)
                 {
                     // Lists are read in storage order: tempX1/tempX2 are channel 1 dark/signal,
                     // tempL1_A is lit 1, tempY1/tempY2 are channel 2 dark/signal and tempL2_A is
                     // lit 2. Multiplying by the pulse count scales each per-pulse average back to
                     // the raw sample's scale.
                     CL_datasamples.tempX1 = ((Enumerable.Average(uarttransferclass.listX_slot[CL_sampleArray_slotA++])) * Avgnoofpulse);
                     CL_datasamples.tempX2 = ((Enumerable.Average(uarttransferclass.listX_slot[CL_sampleArray_slotA++])) * Avgnoofpulse);
                     CL_datasamples.tempL1_A = ((Enumerable.Average(uarttransferclass.listX_slot[CL_sampleArray_slotA++])) * Avgnoofpulse);
                     CL_datasamples.tempY1 = ((Enumerable.Average(uarttransferclass.listX_slot[CL_sampleArray_slotA++])) * Avgnoofpulse);
                     CL_datasamples.tempY2 = ((Enumerable.Average(uarttransferclass.listX_slot[CL_sampleArray_slotA++])) * Avgnoofpulse);
                     CL_datasamples.tempL2_A = ((Enumerable.Average(uarttransferclass.listX_slot[CL_sampleArray_slotA++])) * Avgnoofpulse);

                     CL_datasamples.strm1_D1 = (dataDark1 - CL_datasamples.tempX1);
                     CL_datasamples.strm1_S1 = (dataSignal1 - CL_datasamples.tempX2);
                     CL_datasamples.strm1_D2 = (dataDark2 - CL_datasamples.tempY1);
                     CL_datasamples.strm1_S2 = (dataSignal2 - CL_datasamples.tempY2);
                     CL_datasamples.strm1_L1 = (dataLit1 - CL_datasamples.tempL1_A);
                     CL_datasamples.strm1_L2 = (dataLit2 - CL_datasamples.tempL2_A);
                 }
             }
             catch (Exception ex)
             {
                 // Any exception is only logged, and the method still returns true, so the sample
                 // is passed on.
                 Console.WriteLine("Exception in applyQOffset API = " + ex);
             }
        
             return true;
         }
#endregion
    }
}
