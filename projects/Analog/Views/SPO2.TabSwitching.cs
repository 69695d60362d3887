/*
 * Handles tab changes in the SPO2 view, switching between time, frequency and multi-slot graphing.
 * It also stops no-PPG logging and applies a per-pulse quiet-offset to slot A samples. A tab
 * switch sets the current tab name, updates shared state on `uarttransferclass` (unit type, math
 * flag, Q-offset flags), shows or hides tool windows and status items, and then redraws. Stopping
 * logging runs a chain of steps: close the raw M2M2 file, convert it to JSON, convert JSON to CSV
 * on a worker, then in the completion callback delete the unwanted CSV sub-files, while a one-shot
 * timer clears the status text. The offset method first collects baseline samples into shared
 * lists, then subtracts their averages from later samples.
 */
#region NameSpaces

using Analog.Generic;
using Analog.NetworkTransferClass;
using M2M2toJSON;
using MetroFramework.Controls;
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZedGraph;

#endregion NameSpaces

#pragma warning disable S101

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        #region 'MEF Definitions'

        /// <summary>
        /// Rebuilds the Time View titles and Y-axis labels from the two slot combos. "SLOT_" is
        /// rewritten to "Slot ", so "SLOT_C" becomes "Slot C". YAxisList[1] always carries slot B's
        /// label and YAxisList[2] carries slot A's. When both combos read "PLOT_OFF", no branch
        /// matches and the pane title and axis visibility keep their previous values.
        /// </summary>
        private void UpdateGraphHeader()
        {

            string Headesolt1 = cmb_getSlot_A.Text.Replace("SLOT_", "Slot ");
            string Headesolt2 = cmb_getSlot_B.Text.Replace("SLOT_", "Slot ");
            // The operation and overlap branches set the main pane the same way. Only the
            // operation branch also titles the double-slot pane with the equation and sets its
            // Y-axis title.
            if (cmbOverlapOpr.Text == operation)
            {
                if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
                {
                    // Both slots plotted: the main Y axis is hidden and each slot's own axis is
                    // shown, e.g. "Slot A,Slot B vs Time".
                    DataXYPane.Title.Text = Headesolt1 + "," + Headesolt2 + " vs Time";
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = true;
                    DataXYPane.YAxisList[2].IsVisible = true;
                }
                else if (cmb_getSlot_A.Text == "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
                {
                    DataXYPane.Title.Text = Headesolt2 + " vs Time";
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = true;
                    DataXYPane.YAxisList[2].IsVisible = false;
                }
                else if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text == "PLOT_OFF")
                {
                    DataXYPane.Title.Text = Headesolt1 + " vs Time";
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = false;
                    DataXYPane.YAxisList[2].IsVisible = true;
                }

                DataXYPane_Double_Slot.Title.Text = m_Operation.OprEqn;
                // The double-slot Y title gets the unitless amplitude label only when slot B has
                // none of CTR, PTR or uV enabled; otherwise it is left blank.
                if((CTRCalculation.isCTREnabled_B == false && CTRCalculation.isPTREnabled_B == false) &&UVCalculation.isuVEnabled_B == false)
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = strAmp_nounits;
                }
                else
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = "";
                }
                // Unit label precedence follows slot A's flags: CTR first, then PTR, then uV, and
                // amplitude as the fallback. For example, with A="SLOT_C", B="PLOT_OFF" and CTR
                // on, the title becomes "Slot C vs Time" and axis 2 is labelled "Slot C " plus
                // strCTR.
                if (CTRCalculation.isCTREnabled_A)
                {
                    DataXYPane.YAxis.Title.Text = strCTR;
                    DataXYPane.YAxisList[1].Title.Text = Headesolt2 + " " + strCTR;
                    DataXYPane.YAxisList[2].Title.Text = Headesolt1 + " " + strCTR;

                }
                else if (CTRCalculation.isPTREnabled_A)
                {
                    DataXYPane.YAxis.Title.Text = strPTR;
                    DataXYPane.YAxisList[1].Title.Text = Headesolt2 + " " + strPTR;
                    DataXYPane.YAxisList[2].Title.Text = Headesolt1 + " " + strPTR;

                }
                else if (UVCalculation.isuVEnabled_A == true)
                {
                    DataXYPane.YAxis.Title.Text = struV;
                    DataXYPane.YAxisList[1].Title.Text = Headesolt2 + " " + struV;
                    DataXYPane.YAxisList[2].Title.Text = Headesolt1 + " " + struV;
                }
                else
                {
                    DataXYPane.YAxis.Title.Text = strAmp;
                    DataXYPane.YAxisList[1].Title.Text = Headesolt2 + " " + strAmp;
                    DataXYPane.YAxisList[2].Title.Text = Headesolt1 + " " + strAmp;
                }
                // The X-axis title is refreshed after the Y labels in both modes.
                changeXAxis_Title();
            }

            if (cmbOverlapOpr.Text == overLap)
            {
                if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
                {
                    DataXYPane.Title.Text = Headesolt1 + "," + Headesolt2 + " vs Time";
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = true;
                    DataXYPane.YAxisList[2].IsVisible = true;
                }
                else if (cmb_getSlot_A.Text == "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
                {
                    DataXYPane.Title.Text = Headesolt2 + " vs Time";
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = true;
                    DataXYPane.YAxisList[2].IsVisible = false;
                }
                else if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text == "PLOT_OFF")
                {
                    DataXYPane.Title.Text = Headesolt1 + " vs Time";
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = false;
                    DataXYPane.YAxisList[2].IsVisible = true;
                }

                if (CTRCalculation.isCTREnabled_A)
                {
                    DataXYPane.YAxis.Title.Text = strCTR;
                    DataXYPane.YAxisList[1].Title.Text = Headesolt2 + " " + strCTR;
                    DataXYPane.YAxisList[2].Title.Text = Headesolt1 + " " + strCTR;

                }
                else if (CTRCalculation.isPTREnabled_A)
                {
                    DataXYPane.YAxis.Title.Text = strPTR;
                    DataXYPane.YAxisList[1].Title.Text = Headesolt2 + " " + strPTR;
                    DataXYPane.YAxisList[2].Title.Text = Headesolt1 + " " + strPTR;

                }
                else if (UVCalculation.isuVEnabled_A == true)
                {
                    DataXYPane.YAxis.Title.Text = struV;
                    DataXYPane.YAxisList[1].Title.Text = Headesolt2 + " " + struV;
                    DataXYPane.YAxisList[2].Title.Text = Headesolt1 + " " + struV;
                }
                else
                {
                    DataXYPane.YAxis.Title.Text = strAmp;
                    DataXYPane.YAxisList[1].Title.Text = Headesolt2 + " " + strAmp;
                    DataXYPane.YAxisList[2].Title.Text = Headesolt1 + " " + strAmp;
                }
                changeXAxis_Title();
            }
        }

        /// <summary>
        /// Dispatches on the selected tab page's text, not its index, so the three literal names
        /// must match the tab captions exactly. After any branch the graphs are redrawn and the tab
        /// name is copied to the UDP handler. If the text matches none of them, the error is
        /// printed and m_CurrentTabName keeps its previous value, which is then passed on.
        /// Exceptions are only written to the console.
        /// </summary>
        private void tabXYIGraphControl_SelectedTabIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The slot-selection window is fetched lazily because the Frequency and MultiSlot
                // branches call Hide/Show on it.
                if (m_slotselection == null)
                {
                    m_slotselection = SlotSelection.Instance;
                }

                // Clearing this flag on every tab change lets the uV calculation initialise again
                // for the newly shown view.
                UVCalculation.isuVInitDone = false;
                if (string.Equals(tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text.ToString(), "Time View"))     // stream select X vs Y or single stream
                {
                    // The pane name, the view's tab name and the transfer class's tab name are all
                    // set together, so that later data handling routes samples to this view.
                    ZedGraphControl.PaneName = "TimeGraph";
                    m_CurrentTabName = "Time View";
                    uarttransferclass.m_AdpdClCurrentTabName = m_CurrentTabName;
                    toolStripProgressBar1.Visible = false;
                    // The checkbox and slot-combo handlers are replayed with null arguments to
                    // reapply the current channel and slot selections to the Time View graphs.
                    // Those handlers must therefore tolerate a null sender.
                    cb_ch1_A_CheckedChanged(null, null);
                    cb_ch2_A_CheckedChanged(null, null);
                    cb_ch1_B_CheckedChanged(null, null);
                    cb_ch2_B_CheckedChanged(null, null);
                    cb_ch1_strm1_lit1_CheckedChanged(null, null);
                    cb_ch1_strm2_lit1_CheckedChanged(null, null);
                    cmb_getSlot_A_SelectedIndexChanged(null, null);
                    cmb_getSlot_B_SelectedIndexChanged(null, null);
                    toolStripModeCal.Visible = false;
                    toolStripConfig.Visible = true;
                    toolStripSeparator1.Visible = true;
                    toolStripUDP.Visible = true;
                    toolStripLog.Visible = true;
                    toolStripUDPTransferRate.Visible = true;
                    statusUDPTransfer.Visible = true;
                    statusBar.Visible = false;//To Hide Trend time
                    // A uV unit on either the single or the double-slot graph selects unit type 1.
                    // Every other case, counts included, selects 0.
                    if (zedGraph_ADPD.IsUnituV || zedGraph_double_slot.IsUnituV)
                    {
                        uarttransferclass.unitTypeECG = 1;
                    }
                    else if (zedGraph_ADPD.IsUnitCount || zedGraph_double_slot.IsUnitCount)
                    {
                        uarttransferclass.unitTypeECG = 0;
                    }
                    else
                    {
                        uarttransferclass.unitTypeECG = 0;
                    }
                    // Combo index 2 is taken as the math-operation entry, and it turns on math
                    // processing for streamed data.
                    if (cmbOverlapOpr.SelectedIndex == 2)
                    {
                        uarttransferclass.is_Math = true;
                    }
                    else
                    {
                        uarttransferclass.is_Math = false;
                    }
                    //RLED 850NM Start
                    if (zedGraph_multislot.IsQoffset == true)
                    {
                        zedGraph_multislot.IsQoffset = false;
                    }
                    if (zedGraph_multislot.IsStatsOffset == true)
                    {
                        zedGraph_multislot.IsStatsOffset = false;
                    }
                    updateNullOffsetStatus(false);
                    //RLED 850NM End
                    uarttransferclass.isQOffsetEnabled = false;

                    // The operation window is reshown only if it was open before. Polynomial mode
                    // is disabled for this view, and the multi-slot operation window is hidden.
                    if (m_driverclass.is_operationopen == true)
                        m_Operation.Show();
                    m_Operation.EnablePolynomial(false);
                    m_MSoperation.Hide();
                    // The stats window and its sweep child are reset to defaults and closed on
                    // entering Time View, whether or not they were marked open.
                    if (Stats != null)
                    {
                        if (Stats.m_sweep != null && Stats.m_sweep.IsWindowOpen)
                        {
                            Stats.m_sweep.IsWindowOpen = false;
                            Stats.m_sweep.Hide();
                        }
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
                    }
                    // The math list is refreshed after the operation window state is settled, and
                    // the multi-slot selection window is hidden because it belongs to the
                    // MultiSlot tab.
                    RefreshList_math();
                    m_slotselection.Hide();
                   
                }

                else if (string.Equals(tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text.ToString(), "Frequency View"))  // frequency analysis
                {
                    ZedGraphControl.PaneName = "FrequencyView";
                    m_CurrentTabName = "Frequency View";
                    uarttransferclass.m_AdpdClCurrentTabName = m_CurrentTabName;
                    m_Operation.Hide();
                    m_slotselection.Hide();
                    // The progress bar is shown again only while a frequency computation is
                    // partway done, that is a value from 1 to 99.
                    if (toolStripProgressBar1.Value > 0 && toolStripProgressBar1.Value < 100)
                    {
                        toolStripProgressBar1.Visible = true;
                    }
                }
                else if (string.Equals(tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text.ToString(), "MultiSlot View"))   // MS X vs Y or single stream
                {
                    SetMultiSlotTab();
                }
                else
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, " Neither XYI nor X1X2Y1Y2 Graphing Selected", false);
                GraphRedraw();
                m_udp.CurrentTabName = m_CurrentTabName;
            }
            catch (Exception a)
            {
                Console.WriteLine(a.Message);
            }
        }

        /// <summary>
        /// Puts the view into multi-slot mode. It is public and is also reached from the tab-change
        /// handler. It resets Q-offset state on every graph, forces all eight channel flags on,
        /// hides the P2 ODR status items, shows the slot selection window, and ends by redrawing
        /// and refreshing the ODR table. Exceptions are only written to the console.
        /// </summary>
        public void SetMultiSlotTab()
        {
            try
            {
                // With no multi-slot graphs yet, slot 1 and lit 1 of stream A are set and their
                // click handlers run, so the selection window builds its default graphs. They are
                // set checked when lit is supported and unchecked otherwise.
                if (graphcontrol_list.Count == 0)
                {
                    if (uarttransferclass.IsLitSupported)
                    {
                        m_slotselection.Cb_S1_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Checked;
                        m_slotselection.Cb_SlotX_Click(m_slotselection.Cb_S1_A, null);
                        m_slotselection.Cb_L1_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Checked;
                        m_slotselection.Cb_SlotX_Click(m_slotselection.Cb_L1_A, null);
                    }
                    else
                    {
                        m_slotselection.Cb_S1_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
                        m_slotselection.Cb_SlotX_Click(m_slotselection.Cb_S1_A, null);
                        m_slotselection.Cb_L1_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
                        m_slotselection.Cb_SlotX_Click(m_slotselection.Cb_L1_A, null);
                    }
                }
                ZedGraphControl.PaneName = "MultiSlot View";
                m_CurrentTabName = "MultiSlot View";
                uarttransferclass.m_AdpdClCurrentTabName = m_CurrentTabName;
                toolStripProgressBar1.Visible = false;
                // Polynomial support is enabled and the math source is set before the expression
                // is validated, so the multi-slot title shows the validated equation.
                m_Operation.EnablePolynomial(true);
                set_mathsource(true);
                m_Operation.ValidateMathExpression();
                m_MSoperation.Update_MathExpressionTitle(m_Operation.OprEqn_multislot);
                // Both streams are forced to "Coolidge" mode with every channel marked checked, so
                // multi-slot parsing keeps all channels regardless of the Time View checkboxes.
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
                toolStripUDP.Visible = false;
                toolStripLog.Visible = true;
                toolStripUDPTransferRate.Visible = false;
                statusUDPTransfer.Visible = false;
                statusBar.Visible = false;
                zedGraph_ADPD.IsStatsOffset = false;
                zedGraph_double_slot.IsStatsOffset = false;
                zedGraph_multislot.IsStatsOffset = false;
                updateNullOffsetStatus(false);
                toolStripExpODR_P2.Visible = false;
                statusExpODR_P2.Visible = false;
                toolStripMeasuredODR_P2.Visible = false;
                statusMeasuredODR_P2.Visible = false;
                toolStripDroppedSamples_P2.Visible = false;
                statusDroppedSamples_P2.Visible = false;

                // Here counts are checked before uV, the reverse of the Time View order. Both
                // still default to 0.
                if (zedGraph_multislot.IsUnitCount)
                {
                    uarttransferclass.unitTypeECG = 0;
                }
                else if (zedGraph_multislot.IsUnituV)
                {
                    uarttransferclass.unitTypeECG = 1;
                }
                else
                {
                    uarttransferclass.unitTypeECG = 0;
                }

                // The Q-offset enable callbacks run only if some graph had Q offset on. The stored
                // multi-slot Q-offset data is cleared every time.
                if ((zedGraph_ADPD.IsQoffset == true) || (zedGraph_double_slot.IsQoffset == true) || zedGraph_multislot.IsQoffset == true)
                {
                    zedGraph_ADPD.IsQoffset = false;
                    zedGraph_double_slot.IsQoffset = false;
                    zedGraph_multislot.IsQoffset = false;
                    QOffsetEnabled(false);
                    Multi_QOffset(false);
                }
                ClearMultislotQoffsetData();
                // Each multi-slot graph that had Q offset on has it turned off and gets its unit
                // selection enabled again.
                for (int x = 0; x < graphcontrol_list.Count; x++)
                {
                    if (graphcontrol_list[x].graphControlX.IsQoffset == true)
                    {
                        graphcontrol_list[x].graphControlX.IsQoffset = false;
                        graphcontrol_list[x].graphControlX.IsUnitEnabled = true;
                    }
                }
                uarttransferclass.isQOffsetEnabled = false;
                // Math is first turned off when the operation combo is on index 2. It is turned
                // back on further down only if the multi-slot operation graph window was left
                // open.
                if (cmbOverlapOpr.SelectedIndex == 2)
                {
                    uarttransferclass.is_Math = false;
                }
                if (Stats != null)
                {
                    if (Stats.m_sweep != null && Stats.m_sweep.IsWindowOpen)
                    {
                        Stats.m_sweep.IsWindowOpen = false;
                        Stats.m_sweep.Hide();
                    }
                    if (Stats.IsWindowOpen == true)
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
                }

                // The test-command and calibration windows are hidden and their open flags on the
                // driver class cleared, so they are not treated as open in this view.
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
                if (m_MSoperation.is_MSOperationgraph_opened == true)
                {
                    uarttransferclass.is_Math = true;
                    m_MSoperation.Show();
                }
                GraphRedraw();
                RefreshMultiSlotODRTable();
            }
            catch (Exception a)
            {
                Console.WriteLine(a.Message);
            }
        }

        /// <summary>
        /// Blocks direct switches between Time View and MultiSlot View while SPO2 playback is
        /// running; Frequency View stays reachable. If playback is running and the current tab is
        /// Frequency View, neither inner branch matches and e.Cancel keeps the value it arrived
        /// with.
        /// </summary>
        private void tabXYIGraphControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            /*START : Disable Tab Switch In Play Back Mode RLED 850NM */
            if (m_driverclass.is_spo2_playclicked == true)
            {
                if (m_CurrentTabName == "Time View")
                {
                    if (e.TabPage == tab_multislot)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        e.Cancel = false;
                    }
                }
                else if (m_CurrentTabName == "MultiSlot View")
                {
                    if (e.TabPage == tab_TimeView)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        e.Cancel = false;
                    }
                }
            }
            else
            {
                e.Cancel = false;
            }
            //END : Disable Tab Switch In Play Back Mode RLED 850NM
        }

        /// <summary>
        /// Stops no-PPG logging and converts the result. The raw M2M2 file is closed and parsed to
        /// JSON, then a worker thread converts the JSON to CSV and CSVconversionCompleted runs when
        /// it finishes. A 10 s timer then clears the status text. Nothing happens unless is_no_ps
        /// is set. Progress text appears only during playback, because is_conversion_started is
        /// raised only there.
        /// </summary>
        public void No_ps_stoplogging()
        {
            is_conversion_started = false;
            M2M2CommandSerializer cl_serial = M2M2CommandSerializer.Instance;
            csv_writerClass csv_con = null;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                /*START : Stop No PPG logging RLED 850NM */
                if (uarttransferclass.is_no_ps == true)
                {
                    // Raw saving is switched off and the stop-log request is flagged for the ADPD
                    // app before the writer is closed, so no more samples are written to the file
                    // being parsed.
                    uarttransferclass.is_save_rawdata = false;
                    cl_serial.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_APP;

                    uarttransferclass.LogLocal.IsADPD = false;
                    uarttransferclass.LogStopLocal.IsADPD = true;

                    if (uarttransferclass.is_save_rawdata == false)
                    {
                        if (uarttransferclass.rawdataFileWriter != null)
                        {
                            // The writer is closed and nulled before parsing, so the parser reads
                            // a complete file and a second call skips this block.
                            uarttransferclass.rawdataFileWriter.Close();
                            uarttransferclass.rawdataFileWriter = null;
                            
                            Cursor.Current = Cursors.WaitCursor;
                            if (m_driverclass.is_spo2_playclicked == true)
                            {
                                toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion is in progress...";
                                is_conversion_started = true;
                                Refresh();
                            }
                            // When register dumping is requested, the JSON parse and the register
                            // dump run in parallel. Parallel.Invoke returns only after both
                            // finish, so the code below still sees a finished JSON file.
                            if (log_register_dump == LOG_REGISTER_DUMP_KEY)
                            {
                                Parallel.Invoke(
                                        () => uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version, uarttransferclass.App_Version, false),
                                        () => m_rc.LogRegisterDump("All", uarttransferclass.save_rawdata_path, "ADPDCL"));
                            }
                            else
                            {
                                uarttransferclass.jsonLog.ParseM2M2LogFile(uarttransferclass.Enc_Password, uarttransferclass.save_rawdata_path, FS_Out_FilePath, uarttransferclass.JSON_Version,
                                                                            uarttransferclass.App_Version, false);
                            }
                            if (is_conversion_started)
                            {
                                toolStripLoggingStatus.Text = "M2M2 TO JSON Conversion Completed.";
                            }
                            
                            Cursor.Current = Cursors.Default;
                        }
                    }
                    Update(true);
                    if (is_conversion_started)
                    {
                        toolStripLoggingStatus.Text = "JSON TO CSV Conversion is in progress...";
                    }
                    // The JSON file read here is FS_Out_FilePath plus ".json". The delegate's
                    // BeginInvoke runs Compute_Json on a thread-pool thread and returns at once,
                    // so CSV conversion finishes after this method has returned.
                    csv_con = new csv_writerClass();
                    /*START:JSON TO CSV conversion has to stared in different thread in batch mode for faster conversion RLED 850NM*/
                    d = new LogConversion_Delegate(csv_con.Compute_Json);
                    string a = FS_Out_FilePath + ".json";
                   R = d.BeginInvoke(a, new AsyncCallback(CSVconversionCompleted), null);
                    /*END:JSON TO CSV conversion has to stared in different thread in batch mode for faster conversion RLED 850NM*/


                    timer_status.Tick -= new EventHandler(time_Tick);
                    // The handler is removed before it is added, so repeated stops leave only one
                    // subscription on the timer.
                    timer_status.Tick += new EventHandler(time_Tick);
                    timer_status.Interval = 10000;
                    timer_status.Start();
                }
                /*END : Stop No PPG logging RLED 850NM */
            }
            catch (Exception a)
            {
                Console.WriteLine(a.Message);
            }
        }

        /// <summary>
        /// Fires once after 10 s; the timer stops itself at the end. It blanks the status and
        /// open-log labels only if CSV conversion already reported completion, and refreshes the
        /// ADXL view if the ADXL log finished.
        /// </summary>
        public void time_Tick(object sender, System.EventArgs e)
        {
            try
            {
                if (toolStripLoggingStatus.Text == "JSON TO CSV Conversion Completed.")
                {
                    toolStripLoggingStatus.Text = "";
                    toolStripLoggingOpen.Text = "";
                }
                if (uarttransferclass.adxl_logStatus == "JSON TO CSV Conversion Completed.")
                {
                    m_views.Update("ADXL Device", true);
                }
                timer_status.Stop();
            }
            catch (Exception a)
            {
                Console.WriteLine("time_tick", a.Message);
            }
        }

        /// <summary>
        /// Completion callback of the asynchronous CSV conversion, so it runs on a worker thread.
        /// That is why the label changes go through BeginInvoke to the UI thread, and why
        /// is_conversion_started is cleared only once that queued action runs. Unless sub-files are
        /// to be kept, it then deletes every file in fsout whose upper-cased full path contains
        /// none of the six keywords.
        /// </summary>
        public void CSVconversionCompleted(IAsyncResult R)
        {
            string Combine_String = "Combine";
            string Impulse_String = "Impulse";
            string Summary_String = "Summary";
            string ADXLAppStream_String = "ADXLAppStream";
            string strIntStatus = "IntStatus";
            string strDebugStream = "SPO2DebugStream";
            m_views = ViewsMEFHandler.Instance;
            if (is_conversion_started)
            {
                BeginInvoke((Action)(() =>
                {
                    toolStripLoggingStatus.Text = "JSON TO CSV Conversion Completed.";
                    toolStripLoggingOpen.Text = "Click to open log";
                    is_conversion_started = false;
                }));
            }

            // An ADXL log still in progress gets its view refreshed here as well.
            if (uarttransferclass.adxl_logStatus == "Adpd logging in progress")
            {
                m_views.Update("ADXL Device", true);
            }
            try
            {
                string[] files = Directory.GetFiles(fsout);
                if (!(uarttransferclass.Keep_CSVSubFiles))
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        if (files[i] != null)
                        {
                            // The match is a case-insensitive substring test on the whole path,
                            // directory included. For example "...\\Run_Combine.csv" is kept,
                            // while a file whose path has none of the keywords is deleted.
                            if (!files[i].ToUpper().Contains(Combine_String.ToUpper()) &&
                              !files[i].ToUpper().Contains(Summary_String.ToUpper()) &&
                              !files[i].ToUpper().Contains(Impulse_String.ToUpper()) &&
                              !files[i].ToUpper().Contains(ADXLAppStream_String.ToUpper()) &&
                              !files[i].ToUpper().Contains(strIntStatus.ToUpper()) &&
                              !files[i].ToUpper().Contains(strDebugStream.ToUpper()))
                            {
                                File.Delete(files[i]);
                            }
                        }
                        else
                        {
                            Console.WriteLine("files not available to delete");
                        }
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception a)
            {
                // A failed listing or deletion stops the loop, so later files in the array stay on
                // disk.
                Console.WriteLine("file deletion problem", a);
            }
        }

        /// <summary>
        /// Subtracts a per-slot quiet-offset baseline from slot A's dark, signal and lit values for
        /// both channels. While Q offset is on and fewer than sampleQOffset baseline samples exist,
        /// each raw value is divided by the pulse count and appended to six consecutive shared
        /// lists starting at the slot's base index, and the method returns false. Once enough
        /// exist, it returns true and fills the sample's offset-corrected fields. An exception is
        /// printed, and the method still returns true.
        /// </summary>
        protected bool ApplyQOffset_SlotA(ref CoolidgeDataPacket CL_datasamples)
        {
            int i = 0;
            M2M2UARTTransferClass.COOLIDGE_SLOT CoolidgeSlot = M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_A;
            // The pulse count and slot stay at 0 and SLOT_A unless Q offset is on. In that case
            // the averages below are multiplied by 0 and the corrected values equal the raw
            // values.
            int numOfpulses = 0;
            try
            {
                if (zedGraph_ADPD.IsQoffset == true)
                {
                    // The stream-1 slot number is 1-based, so 1 is subtracted both to map it to a
                    // slot and to index the pulse-count table.
                    CoolidgeSlot = GetSlot(uarttransferclass.CoolidgeStream1_SlotNum - 1);
                    i = m_driverclass.GetCoolidgeSampleIndex(CoolidgeSlot);
                    numOfpulses = highlevelwindow.numOfPulse[uarttransferclass.CoolidgeStream1_SlotNum - 1];
                    // The first list's count stands for all six, since each pass appends to all
                    // six together.
                    if (uarttransferclass.listX_slot[i].Count < sampleQOffset)
                    {
                        // Values are stored per pulse. For example, with 4 pulses a dark reading
                        // of 400 is stored as 100.
                        qdataADarkCH1 = (dataDark1 / numOfpulses);
                        qdataASignalCH1 = (dataSignal1 / numOfpulses);
                        qdataALitCH1 = (dataLit1 / numOfpulses);
                        qdataADarkCH2 = (dataDark2 / numOfpulses);
                        qdataASignalCH2 = (dataSignal2 / numOfpulses);
                        qdataALitCH2 = (dataLit2 / numOfpulses);
                        uarttransferclass.listX_slot[i++].Add(qdataADarkCH1);
                        uarttransferclass.listX_slot[i++].Add(qdataASignalCH1);
                        uarttransferclass.listX_slot[i++].Add(qdataALitCH1);
                        uarttransferclass.listX_slot[i++].Add(qdataADarkCH2);
                        uarttransferclass.listX_slot[i++].Add(qdataASignalCH2);
                        uarttransferclass.listX_slot[i++].Add(qdataALitCH2);
                        // The index is reset to the base because the appends above advanced it by
                        // six. When this sample completes the baseline and logging is on, the
                        // Q-offset settings are written once.
                        i = m_driverclass.GetCoolidgeSampleIndex(CoolidgeSlot);
                        if (uarttransferclass.listX_slot[i].Count == sampleQOffset)
                        {
                            if (isLogEnabled == true)
                            {
                                uarttransferclass.QOffset_SettingsADPDCL();
                            }
                        }
                        return false;
                    }
                }
                //for  Drk,Sig,Lit block


                i = m_driverclass.GetCoolidgeSampleIndex(CoolidgeSlot);
                if (uarttransferclass.listX_slot[i].Count >= sampleQOffset)
                {
                    // Each list's average is scaled back up by the pulse count. In the example, an
                    // average of 100 times 4 gives an offset of 400, so a later dark reading of
                    // 420 yields strm1_D1 = 20. List order is dark, signal, lit for channel 1,
                    // then the same for channel 2.
                    CL_datasamples.tempX1 = uarttransferclass.listX_slot[i++].Average() * numOfpulses;
                    CL_datasamples.tempX2 = uarttransferclass.listX_slot[i++].Average() * numOfpulses;
                    CL_datasamples.tempL1_A = uarttransferclass.listX_slot[i++].Average() * numOfpulses;
                    CL_datasamples.tempY1 = uarttransferclass.listX_slot[i++].Average() * numOfpulses;
                    CL_datasamples.tempY2 = uarttransferclass.listX_slot[i++].Average() * numOfpulses;
                    CL_datasamples.tempL2_A = uarttransferclass.listX_slot[i++].Average() * numOfpulses;

                    // The offsets are paired with the raw values in the order the lists were
                    // filled: X1 with dark 1, X2 with signal 1, Y1 with dark 2, Y2 with signal 2,
                    // and the L fields with lit 1 and lit 2.
                    CL_datasamples.strm1_D1 = dataDark1 - CL_datasamples.tempX1;
                    CL_datasamples.strm1_S1 = dataSignal1 - CL_datasamples.tempX2;
                    CL_datasamples.strm1_D2 = dataDark2 - CL_datasamples.tempY1;
                    CL_datasamples.strm1_S2 = dataSignal2 - CL_datasamples.tempY2;

                    CL_datasamples.strm1_L1 = dataLit1 - CL_datasamples.tempL1_A;
                    CL_datasamples.strm1_L2 = dataLit2 - CL_datasamples.tempL2_A;
                }

            }
            catch (Exception a)
            {
                Console.WriteLine("Exception in applyQOffset API = " + a);
            }
            return true;
        }
        #endregion 'Member Functions'
    }
}
#pragma warning restore 0168, 0219
