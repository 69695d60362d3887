/*
 * Handles the ADPDCL view's control events: how the slot A and B traces are laid out, which
 * channel series count toward statistics, opening the high-level configuration window, cleanup
 * when the form closes, and edits to the FFT sample count, the filter cut-offs and the axis scale
 * choices. Most handlers copy a control's state into shared flags on uarttransferclass,
 * UVCalculation or the graph controls. They then call GraphRedraw, GraphGUI_Update or
 * Stats.UI_Update so the plots and statistics pick up the change. The cut-off and FFT boxes share
 * one pattern: keys are filtered, the text is checked when focus leaves, and the last good text is
 * restored from OldCutofffreq1, OldCutofffreq2 or PrevFFTcount. Closing the form resets the shared
 * channel flags and the Q offsets, so the next session starts with every channel enabled.
 */
namespace Analog.Views
{
    #region Namespace
    using System;
    using System.Configuration;
    using System.Windows.Forms;
    using System.Data;
    using ZedGraph;
    using System.IO.Ports;
    using System.Threading;
    using System.Drawing;
    using System.ComponentModel.Composition;
    using static Analog.NetworkTransferClass.M2M2CommandSerializer;
    using MetroFramework;
    using static System.Convert;
    using Accord.Math;
    #endregion
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        #region ADPD Event Functions

        #region cmbOverlapOpr SelectedIndexChanged
        /// <summary>
        /// Rebuilds the slot A/B graph layout for the mode chosen in cmbOverlapOpr, matched by text
        /// against overLap, noOverLap or operation. In overlap mode both slots share one pane. In
        /// no-overlap mode they split side by side. In operation mode the second pane shows the
        /// math result. Any other text skips all three branches but still runs the PLOT_OFF pass
        /// and the redraw.
        /// </summary>
        private void cmbOverlapOpr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The uV state for both slots and the seconds-axis toggles are cleared before the
            // layout is rebuilt, so each mode starts from sample-based, non-uV axes before the
            // scale units are re-initialised.
            UVCalculation.isuVInitDone = false;
            UVCalculation.isuVEnabled_A = false;
            UVCalculation.isuVEnabled_B = false;
            is_SecondsClickedA = false;
            is_SecondsClickedB = false;
            ZedgraphScaleUnitInitialize();
            changeXAxis_Title();

            // Turns combo text into display labels for titles, e.g. "SLOT_A" becomes "Slot A". A
            // value such as "PLOT_OFF" has no "SLOT_" prefix and passes through unchanged.
            string atxt = cmb_getSlot_A.Text.Replace("SLOT_", "Slot ");
            string btxt = cmb_getSlot_B.Text.Replace("SLOT_", "Slot ");

            if (cmbOverlapOpr.Text == overLap)
            {
                // Overlap mode draws both slots on DataXYPane. The main Y axis is hidden and
                // replaced by YAxisList[1], titled for slot B, and YAxisList[2], titled for slot
                // A. Slot B's sample count runs along the secondary X axis.
                zedGraph_double_slot.IsOffsetEnabled = true;
                zedGraph_double_slot.IsUnitEnabled = true;
                zedGraph_ADPD.IsUnitEnabled = true;
                OprSelect = false;
                uarttransferclass.is_Math = false;
                is_overlap_enabled = true;
                DataXYPane.Title.Text = atxt + "," + btxt + " vs Time";
                DataXYPane.YAxis.IsVisible = false;
                DataXYPane.YAxisList[1].IsVisible = true;
                DataXYPane.YAxisList[2].IsVisible = true;
                DataXYPane.X2Axis.IsVisible = true;
                DataXYPane.XAxis.Title.Text = atxt + " Samples";
                DataXYPane.X2Axis.Title.Text = btxt + " Samples";
                // The first enabled mode of slot A picks the main Y title, checked in the order
                // CTR, then PTR, then uV, then plain amplitude. Only the amplitude case also
                // relabels the two per-slot Y axes.
                if (CTRCalculation.isCTREnabled_A == true)
                {
                    DataXYPane.YAxis.Title.Text = strCTR;
                }
                else if (CTRCalculation.isPTREnabled_A == true)
                {
                    DataXYPane.YAxis.Title.Text = strPTR;
                }
                else if (UVCalculation.isuVEnabled_A == true)
                {
                    DataXYPane.YAxis.Title.Text = struV;
                }
                else
                {
                    DataXYPane.YAxis.Title.Text = strAmp;
                    DataXYPane.YAxisList[1].Title.Text = btxt + " " + strAmp;
                    DataXYPane.YAxisList[2].Title.Text = atxt + " " + strAmp;
                }
                // Column 0 gets the whole table width and column 1 collapses to zero, so only the
                // shared pane is visible.
                tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[0].Width = 100;
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = 0;
            }

            else if (cmbOverlapOpr.Text == noOverLap)
            {
                // No-overlap mode gives each slot its own pane: slot A on DataXYPane and slot B on
                // DataXYPane_Double_Slot. The extra Y axes and the X2 axis of the shared pane are
                // hidden again.
                DataXYPane_Double_Slot.YAxis.Title.Text = strAmp;
                zedGraph_double_slot.IsOffsetEnabled = true;
                zedGraph_double_slot.IsUnitEnabled = true;
                zedGraph_ADPD.IsUnitEnabled = true;
                OprSelect = false;
                uarttransferclass.is_Math = false;
                is_overlap_enabled = false;
                DataXYPane.Title.Text = atxt + " vs Time";
                DataXYPane_Double_Slot.Title.Text = btxt + " vs Time";
                DataXYPane.XAxis.Title.Text = "Samples";
                DataXYPane.YAxis.IsVisible = true;
                DataXYPane.YAxisList[1].IsVisible = false;
                DataXYPane.YAxisList[2].IsVisible = false;
                DataXYPane.X2Axis.IsVisible = false;
                // Starts from an even 50/50 split. The PLOT_OFF checks below then collapse a
                // slot's column to zero width. If only slot B is off, for example, column 0 keeps
                // 50 percent and column 1 drops to 0.
                tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[0].Width = 50;
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = 50;

                if (cmb_getSlot_A.Text == "PLOT_OFF")
                {
                    tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[0].Width = 0;
                }
                if (cmb_getSlot_B.Text == "PLOT_OFF")
                {
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 0;
                }
                // Each pane is titled independently from its own slot's flags, slot A from the _A
                // flags and slot B from the _B flags, using the same CTR, PTR, uV, amplitude
                // priority.
                if (CTRCalculation.isCTREnabled_A == true)
                {
                    DataXYPane.YAxis.Title.Text = strCTR;
                }
                else if (CTRCalculation.isPTREnabled_A == true)
                {
                    DataXYPane.YAxis.Title.Text = strPTR;
                }
                else if (UVCalculation.isuVEnabled_A == true)
                {
                    DataXYPane.YAxis.Title.Text = struV;
                }
                else
                {
                    DataXYPane.YAxis.Title.Text = strAmp;
                }

                if (CTRCalculation.isCTREnabled_B == true)
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = strCTR;
                }
                else if (CTRCalculation.isPTREnabled_B == true)
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = strPTR;
                }
                else if (UVCalculation.isuVEnabled_B == true)
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = struV;
                }
                else
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = strAmp;
                }
            }

            else if (cmbOverlapOpr.Text == operation)
            {
                // Operation mode takes the shared MathOperation instance. The second pane then
                // displays the computed trace, titled with that instance's OprEqn text.
                m_Operation = MathOperation.Instance;
                DataXYPane_Double_Slot.YAxis.Title.Text = strAmp_nounits;
                // Offsets and units are switched off on the result graph, and
                // uarttransferclass.is_Math is set, so the result pane no longer uses the raw slot
                // offsets and units.
                zedGraph_double_slot.IsOffsetEnabled = false;
                zedGraph_double_slot.IsUnitEnabled = false;
                zedGraph_ADPD.IsUnitEnabled = true;
                OprSelect = true;
                uarttransferclass.is_Math = true;
                is_overlap_enabled = true;
                DataXYPane.Title.Text = "Slots A and B vs Time";
                DataXYPane.XAxis.Title.Text = atxt + " Samples";
                DataXYPane.X2Axis.Title.Text = btxt + " Samples";
                DataXYPane.YAxis.IsVisible = false;
                DataXYPane.YAxisList[1].IsVisible = true;
                DataXYPane.YAxisList[2].IsVisible = true;
                DataXYPane.X2Axis.IsVisible = true;
                tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[0].Width = 50;
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = 50;
                // When slot B is in a ratio or uV mode, the result pane's Y title is left blank.
                // Otherwise it shows the unitless amplitude label.
                if (CTRCalculation.isCTREnabled_B == true || CTRCalculation.isPTREnabled_B == true || UVCalculation.isuVEnabled_B == true)
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = "";
                }
                else
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = strAmp_nounits;
                }
                DataXYPane.Title.Text = atxt + "," + btxt + " vs Time";

                DataXYPane_Double_Slot.Title.Text = m_Operation.OprEqn;
                // Unlike overlap mode, operation mode titles all three Y axes for every slot A
                // mode, so the per-slot axes carry the CTR, PTR or uV unit as well.
                if (CTRCalculation.isCTREnabled_A == true)
                {
                    DataXYPane.YAxis.Title.Text = strCTR;
                    DataXYPane.YAxisList[1].Title.Text = btxt + " " + strCTR;
                    DataXYPane.YAxisList[2].Title.Text = atxt + " " + strCTR;
                }
                else if (CTRCalculation.isPTREnabled_A == true)
                {
                    DataXYPane.YAxis.Title.Text = strPTR;
                    DataXYPane.YAxisList[1].Title.Text = btxt + " " + strPTR;
                    DataXYPane.YAxisList[2].Title.Text = atxt + " " + strPTR;
                }
                else if (UVCalculation.isuVEnabled_A == true)
                {
                    DataXYPane.YAxis.Title.Text = struV;
                    DataXYPane.YAxisList[1].Title.Text = btxt + " " + struV;
                    DataXYPane.YAxisList[2].Title.Text = atxt + " " + struV;
                }
                else
                {
                    DataXYPane.YAxis.Title.Text = strAmp;
                    DataXYPane.YAxisList[1].Title.Text = btxt + " " + strAmp;
                    DataXYPane.YAxisList[2].Title.Text = atxt + " " + strAmp;
                }
            }
            // In both shared-pane modes, the title and axis visibility are corrected for slots set
            // to PLOT_OFF. If only one slot plots, just its own Y axis stays visible: YAxisList[1]
            // for B, YAxisList[2] for A. If both are off, no branch matches and the earlier
            // settings stand.
            if (cmbOverlapOpr.Text == operation || cmbOverlapOpr.Text == overLap)
            {
                if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
                {
                    DataXYPane.Title.Text = atxt + "," + btxt + " vs Time";
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = true;
                    DataXYPane.YAxisList[2].IsVisible = true;
                }
                else if (cmb_getSlot_A.Text == "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
                {
                    DataXYPane.Title.Text = btxt + " vs Time";
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = true;
                    DataXYPane.YAxisList[2].IsVisible = false;
                }
                else if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text == "PLOT_OFF")
                {
                    DataXYPane.Title.Text = atxt + " vs Time";
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = false;
                    DataXYPane.YAxisList[2].IsVisible = true;
                }
            }

            // The redraw and statistics refresh run after every layout change, so the new titles
            // and axes appear at once.
            GraphRedraw();
            Stats.UI_Update();
            // While playback is active the mode combo is disabled once a mode has been applied, so
            // the layout cannot change mid-stream.
            if (m_driverclass.is_adpd_playclicked)
            {
                this.cmbOverlapOpr.Enabled = false;
            }
        }
        #endregion

        #region cb_ch1_A_CheckedChanged
        /// <summary>
        /// Each checkbox handler below copies one box's state into a per-channel flag on
        /// uarttransferclass. When the slot's Stats_track flag is false, it also refreshes the
        /// statistics view. This handler sets is_ch1_Achecked from cb_ch1_strm1_dark1.
        /// </summary>
        private void cb_ch1_A_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch1_strm1_dark1.Checked)
            {
                uarttransferclass.is_ch1_Achecked = true;
            }
            else
                uarttransferclass.is_ch1_Achecked = false;

            if (!uarttransferclass.Stats_track_A) Stats.UI_Update();
        }
        #endregion

        #region cb_ch2_A_CheckedChanged
        /// <summary>
        /// Sets is_ch2_Achecked from cb_ch1_strm1_signal1. Slot A boxes consult Stats_track_A
        /// before refreshing.
        /// </summary>
        private void cb_ch2_A_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch1_strm1_signal1.Checked)
            {
                uarttransferclass.is_ch2_Achecked = true;
            }
            else
                uarttransferclass.is_ch2_Achecked = false;

            if (!uarttransferclass.Stats_track_A) Stats.UI_Update();
        }
        #endregion

        #region cb_ch3_A_CheckedChanged
        /// <summary>
        /// Sets is_ch4_Achecked from cb_ch2_strm1_signal2. No handler in this file changes
        /// is_ch3_Achecked.
        /// </summary>
        private void cb_ch4_A_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch2_strm1_signal2.Checked)
            {
                uarttransferclass.is_ch4_Achecked = true;
            }
            else
                uarttransferclass.is_ch4_Achecked = false;

            if (!uarttransferclass.Stats_track_A) Stats.UI_Update();
        }
        #endregion

        #region cb_ch1_B_CheckedChanged
        /// <summary>
        /// Slot B counterpart of the dark-channel handler. It sets is_ch1_Bchecked from
        /// cb_ch1_strm2_dark1 and checks Stats_track_B rather than Stats_track_A.
        /// </summary>
        private void cb_ch1_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch1_strm2_dark1.Checked)
            {
                uarttransferclass.is_ch1_Bchecked = true;
            }
            else
                uarttransferclass.is_ch1_Bchecked = false;

            if (!uarttransferclass.Stats_track_B) Stats.UI_Update();
        }
        #endregion

        #region cb_ch2_B_CheckedChanged
        /// <summary>
        /// Sets is_ch2_Bchecked from cb_ch1_strm2_signal1.
        /// </summary>
        private void cb_ch2_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch1_strm2_signal1.Checked)
            {
                uarttransferclass.is_ch2_Bchecked = true;
            }
            else
                uarttransferclass.is_ch2_Bchecked = false;

            if (!uarttransferclass.Stats_track_B) Stats.UI_Update();
        }
        #endregion

        #region cb_ch3_B_CheckedChanged
        /// <summary>
        /// Sets is_ch4_Bchecked from cb_ch2_strm2_signal2, mirroring the slot A handler for the
        /// same flag number.
        /// </summary>
        private void cb_ch4_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch2_strm2_signal2.Checked)
            {
                uarttransferclass.is_ch4_Bchecked = true;
            }
            else
                uarttransferclass.is_ch4_Bchecked = false;

            if (!uarttransferclass.Stats_track_B) Stats.UI_Update();
        }
        #endregion

        #region cb_ch1_strm1_lit1_CheckedChanged
        /// <summary>
        /// The lit handlers follow the same pattern with the L1 and L2 flags. Stream 1 boxes write
        /// the _A flags and refresh under Stats_track_A.
        /// </summary>
        private void cb_ch1_strm1_lit1_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch1_strm1_lit1.Checked)
            {
                uarttransferclass.is_L1_Achecked = true;
            }
            else
                uarttransferclass.is_L1_Achecked = false;
            if (!uarttransferclass.Stats_track_A) Stats.UI_Update();
        }
        #endregion

        #region cb_ch1_strm2_lit1_CheckedChanged
        /// <summary>
        /// Stream 2 lit boxes write the _B flags and refresh under Stats_track_B.
        /// </summary>
        private void cb_ch1_strm2_lit1_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch1_strm2_lit1.Checked)
            {
                uarttransferclass.is_L1_Bchecked = true;
            }
            else
                uarttransferclass.is_L1_Bchecked = false;
            if (!uarttransferclass.Stats_track_B) Stats.UI_Update();
        }
        #endregion

        #region cb_ch2_strm1_lit2_CheckedChanged
        /// <summary>
        /// Sets is_L2_Achecked from the stream 1 lit2 box.
        /// </summary>
        private void cb_ch2_strm1_lit2_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch2_strm1_lit2.Checked)
            {
                uarttransferclass.is_L2_Achecked = true;
            }
            else
                uarttransferclass.is_L2_Achecked = false;
            if (!uarttransferclass.Stats_track_A) Stats.UI_Update();
        }
        #endregion

        #region cb_ch2_strm2_lit2_CheckedChanged
        /// <summary>
        /// Sets is_L2_Bchecked from the stream 2 lit2 box.
        /// </summary>
        private void cb_ch2_strm2_lit2_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ch2_strm2_lit2.Checked)
            {
                uarttransferclass.is_L2_Bchecked = true;
            }
            else
                uarttransferclass.is_L2_Bchecked = false;
            if (!uarttransferclass.Stats_track_B) Stats.UI_Update();
        }
        #endregion
        #endregion

        #region Configuration View

        #region ADPD

        #region OpenConfiguration
        /// <summary>
        /// High Level Configuration Window Opens on click of Configuration Button
        /// </summary>
        public void OpenConfiguration()
        {
            // The is_adpd_highlevel_opened guard means the window is set up only on the first
            // call. Later calls skip setup and only reset the cursor, move focus and bring the
            // existing window to the front.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (!uarttransferclass.is_adpd_highlevel_opened)
                {
                    // The application type is set to ADPDCL_VSM before HighLevelADPDCL.Instance is
                    // fetched, so the window is created or reused in that mode.
                    m2m2_class.ApplicationType = APPLICATION_TYPE.ADPDCL_VSM;
                    highlevelwindow = HighLevelADPDCL.Instance;
                    // Shows a loading message and repaints the status strip right away, because
                    // the setup below runs on the UI thread and would otherwise block the repaint.
                    ssTemplateViewText.Text = "Loading....";
                    ssTemplateView.Refresh();
                    Thread.Sleep(20);
                    // Register data is loaded only when the VSM_TYPE app setting is exactly
                    // "OPTICAL" and the is_AdpdCl_Highlevel flag is set. A failed load shows a
                    // message but does not stop the window from opening.
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        if (m_driverclass.is_AdpdCl_Highlevel)
                        {
                            if (!initXMLRegData())
                            {
                                MetroMessageBox.Show(this, "Register Load Failed");
                            }
                            // The opmode update is skipped if the high-level window has already
                            // been disposed.
                            if (!highlevelwindow.IsDisposed)
                            {
                                m2m2_class.ApplicationType = APPLICATION_TYPE.ADPDCL_VSM;
                                highlevelwindow.updateOpmodeCoolidge();
                            }
                        }
                    }
                    // Marks the window as open so GraphViewClass_FormClosing knows to close it
                    // too.
                    is_highlevelopen = true;
                    highlevelwindow.Show();
                    // is_AdpdCl_Highlevel is a one-shot request. Clearing it after the first load
                    // means a later open does not reload the registers unless something sets it
                    // again.
                    if (m_driverclass.is_AdpdCl_Highlevel) { m_driverclass.is_AdpdCl_Highlevel = false; }
                    // After showing the window, this resets its ODR measurement, refreshes its
                    // slot mode, shows the current config file name and recolours its grid, so it
                    // reflects the current session.
                    highlevelwindow.Reset_ODRMeasurement();
                    highlevelwindow.SlotMode_Refresh(null, null);
                    highlevelwindow.lbl_cfg.Text = uarttransferclass.cfg_file;
                    highlevelwindow.lbl_cfg.Refresh();
                    highlevelwindow.Highlevel_Grid_Color_Change();
                    uarttransferclass.is_adpd_highlevel_opened = true;
                    // Restores the status strip text that the loading message replaced:
                    // "Playing..." or "Paused" while play is active, depending on m_Pause, and
                    // blank otherwise.
                    if (m_driverclass.is_adpd_playclicked)
                    {
                        if (!m_Pause)
                        {
                            ssTemplateViewText.Text = "Playing...";
                        }
                        else { ssTemplateViewText.Text = "Paused"; }
                    }
                    else
                    {
                        ssTemplateViewText.Text = "";
                    }

                }
                Cursor.Current = Cursors.Default;
                // Focus goes back to panel1 on this form, then the high-level window is raised so
                // it stays visible above it.
                this.panel1.Select();
                highlevelwindow.BringToFront();
            }
            catch (Exception ex)
            {
                // Any exception during setup is only written to the console. The caller sees no
                // failure.
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region GraphViewClass_FormClosing
        /// <summary>
        /// Function to do for the Retun view page
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">FormClosingEventArgs variable</param>
        private void GraphViewClass_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region Try
            // Unless m_finalDestroy is set, the close is cancelled so the form object survives.
            // The cleanup below still runs in both cases.
            try
            {
                if (!m_finalDestroy)
                    e.Cancel = true;
                // Unapplied cut-off edits are thrown away by restoring the last accepted values.
                tb_HigherCutOffFreq.Text = OldCutofffreq2;
                tb_LowerCutOffFreq.Text = OldCutofffreq1;
                m_driverclass.is_adpdclopen = false;
                toolStripLog.BackColor = Color.White;
                Stats.IsWindowOpen = false;
                // Stops the power calculation thread and closes the high-level window if this view
                // opened it, clearing is_highlevelopen so a later close does not close it twice.
                PowerCalculationThreadStop();
                if (is_highlevelopen == true)
                {
                    highlevelwindow.Close();
                    is_highlevelopen = false;
                }
                // If any of the three main graphs has Q offset on, the Q and stats offsets are
                // turned off on all three and both offset routines are told it is disabled.
                if (zedGraph_ADPD.IsQoffset || zedGraph_double_slot.IsQoffset || zedGraph_multislot.IsQoffset)
                {
                    zedGraph_ADPD.IsQoffset = false;
                    zedGraph_ADPD.IsStatsOffset = false;
                    zedGraph_double_slot.IsQoffset = false;
                    zedGraph_double_slot.IsStatsOffset = false;
                    zedGraph_multislot.IsQoffset = false;
                    zedGraph_multislot.IsStatsOffset = false;
                    QOffsetEnabled(false);
                    Multi_QOffset(false);
                }

                // Per-channel graph controls with Q offset on have it turned off and units
                // re-enabled, matching the reset of the main graphs.
                for(int i = 0; i < graphcontrol_list.Count; i++)
                {
                    if (graphcontrol_list[i].graphControlX.IsQoffset)
                    {
                        graphcontrol_list[i].graphControlX.IsQoffset = false;
                        graphcontrol_list[i].graphControlX.IsUnitEnabled = true;
                    }
                }

                // Every channel and slot flag for A and B is set back to true, undoing the
                // checkbox handlers' choices so all series are tracked again next time.
                uarttransferclass.is_ch1_Achecked = true;
                uarttransferclass.is_ch2_Achecked = true;
                uarttransferclass.is_ch3_Achecked = true;
                uarttransferclass.is_ch4_Achecked = true;
                uarttransferclass.is_SlotA_checked = true;
                uarttransferclass.is_ch1_Bchecked = true;
                uarttransferclass.is_ch2_Bchecked = true;
                uarttransferclass.is_ch3_Bchecked = true;
                uarttransferclass.is_ch4_Bchecked = true;
                uarttransferclass.is_SlotB_checked = true;
                // Clears the queue, turns off math mode, and detaches this view from UDP by
                // resetting the view name, removing its delegates and emptying the tab name.
                clear_ccqueue();
                uarttransferclass.is_Math = false;
                m_udp.CurrentViewName = "No View";
                UnAssignDelegatesUDP();
                m_udp.CurrentTabName = string.Empty;
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                // Cleanup exceptions are only logged, so a failure stops the remaining reset steps
                // but does not block the close.
                Console.WriteLine(ex.Message);
            }
            #endregion
        }
        #endregion

        #region ADPD_FormClosed
        /// <summary>
        /// Function to do for the form closed
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">FormClosed variable</param>
        private void ADPD_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only logs that the form has closed. All state cleanup happens in
            // GraphViewClass_FormClosing.
            Console.WriteLine("Form Closed Event");
        }
        #endregion

        #region btn_apply_Click
        /// <summary>
        /// Function to do apply settings for the Filter class
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Args</param>
        private void btn_apply_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region num_FFTSamples_KeyPress
        /// <summary>
        /// Sampling Rate for updown key press
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">KeyPressEventArgs variable</param>
        private void num_FFTSamples_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The minus key is swallowed so the FFT sample count cannot be typed as negative.
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            // On Enter, empty text is replaced with the previous count. Focus then moves to the
            // graph tab, and the current text becomes the new PrevFFTcount.
            if (e.KeyChar == '\r')
            {
                if (num_FFTSamples.Text == "")
                {
                    num_FFTSamples.Text = PrevFFTcount;
                }
                tabXYIGraphControl.Focus();
                PrevFFTcount = num_FFTSamples.Text;
            }
        }
        #endregion

        #region num_FFTSamples_ValueChanged
        /// <summary>
        /// Sampling Rate for updown key  changed
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs variable</param>
        private void num_FFTSamples_ValueChanged(object sender, EventArgs e)
        {         
            // Stores the new count as text, for the key-press and validating handlers, and as an
            // int in SAMPLECOUNT.
            PrevFFTcount = num_FFTSamples.Value.ToString();
            SAMPLECOUNT =(int) num_FFTSamples.Value;

            // Odd counts are rounded up to even, e.g. 255 becomes 256. Writing the even count back
            // keeps the control and SAMPLECOUNT in step. Even counts pass through unchanged.
            if (SAMPLECOUNT % 2 == 0)
                Console.WriteLine("1");
            else
            {
                Console.WriteLine("2");
                SAMPLECOUNT = SAMPLECOUNT + 1;
                num_FFTSamples.Value = SAMPLECOUNT;
            }
            // positiveFreq is resized to half the sample count, e.g. 256 samples give 128
            // positive-frequency bins.
            positiveFreq = new double[SAMPLECOUNT / 2];
            // All FFT sample lists for both slots, all four channels and the sums are emptied, so
            // the next FFT starts from data gathered at the new count.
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
        #endregion

        #region btn_setslotmode_Click
        /// <summary>
        /// ModeSet for for slots
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs variable</param>
        private void btn_setslotmode_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region num_FFTSamples_Validating
        /// <summary>
        /// To validate for the FFT textbox
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Cancel Event Args</param>
        private void num_FFTSamples_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Empty text or a lone minus sign shows an error and restores the last accepted count.
            // Validation itself is not cancelled, so focus still moves on.
            if (num_FFTSamples.Text == "" || num_FFTSamples.Text == "-")
            {
                MetroMessageBox.Show(this, "Enter a valid FFT sample count");
                num_FFTSamples.Text = PrevFFTcount;
            }
        }
        #endregion

        #region tb_LowerCutOffFreq_KeyPress
        /// <summary>
        /// To validate for the LowerCutOffFreq textbox
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Cancel Event Args</param>
        private void tb_LowerCutOffFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region Try
            try
            {
                // Enter (13) clears ActiveControl, which moves focus off the box and triggers
                // tb_LowerCutOffFreq_Validating.
                if (e.KeyChar == 13)
                {
                    this.ActiveControl = null;
                }
                else if (System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), "\\A\\b[0-9]+\\b\\Z")
                    || e.KeyChar.ToString().Contains("\b") ||
                    e.KeyChar == 46)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            #endregion
        }
        #endregion

        #region tb_LowerCutOffFreq_TextChanged
        /// <summary>
        /// To validate for the LowerCutOffFreq textbox
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Args</param>
        private void tb_LowerCutOffFreq_TextChanged(object sender, EventArgs e)
        {
            // Red text marks a cut-off that has been edited but not applied, and the apply button
            // is enabled for it.
            tb_LowerCutOffFreq.ForeColor = Color.Red;
            btn_apply.Enabled = true;
        }
        #endregion

        #region tb_HigherCutOffFreq_KeyPress
        /// <summary>
        /// To validate for the HigherCutOffFreq textbox
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Cancel Event Args</param>
        private void tb_HigherCutOffFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter as the lower cut-off box: Enter moves focus away to run validation,
            // and only digits, backspace and '.' are accepted.
            if (e.KeyChar == 13)
            {
                this.ActiveControl = null;
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), "\\A\\b[0-9]+\\b\\Z") ||
                e.KeyChar.ToString().Contains("\b") ||
                e.KeyChar == 46)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        #endregion

        #region tb_HigherCutOffFreq_TextChanged
        /// <summary>
        /// To validate for the HigherCutOffFreq textbox
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Args</param>
        private void tb_HigherCutOffFreq_TextChanged(object sender, EventArgs e)
        {
            // Marks the higher cut-off as changed but not applied, in the same way as the lower
            // box.
            tb_HigherCutOffFreq.ForeColor = Color.Red;
            btn_apply.Enabled = true;
        }
        #endregion

        #region tb_HigherCutOffFreq_Validating
        /// <summary>
        /// To validate for the HigherCutOffFreq textbox
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Cancel Event Args</param>
        private void tb_HigherCutOffFreq_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            #region Try
            try
            {
                // Text that does not parse as a decimal is replaced with OldCutofffreq2. A zero
                // value such as "0.00" is rewritten as "0".
                decimal num;
                if (!decimal.TryParse(tb_HigherCutOffFreq.Text, out num))
                {
                    tb_HigherCutOffFreq.Text = OldCutofffreq2;
                }
                else if (num == 0)
                {
                    tb_HigherCutOffFreq.Text = "0";
                }
                // The text is then normalised through double, e.g. "05.50" becomes "5.5". This
                // assignment fires TextChanged when the text changes, which keeps the box red.
                tb_HigherCutOffFreq.Text = Convert.ToDouble(tb_HigherCutOffFreq.Text).ToString();
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                // If OldCutofffreq2 itself does not convert, the exception is only logged and the
                // box keeps whatever text it had.
                Console.WriteLine(ex.Message);
            }
            #endregion
        }
        #endregion

        #region tb_LowerCutOffFreq_Validating
        /// <summary>
        /// To validate for the LowerCutOffFreq textbox
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Cancel Event Args</param>
        private void tb_LowerCutOffFreq_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            #region Try
            try
            {
                decimal num;
                // Same parse, zero and normalise steps as the higher cut-off, but it falls back to
                // OldCutofffreq1.
                if (!decimal.TryParse(tb_LowerCutOffFreq.Text, out num))
                {
                    tb_LowerCutOffFreq.Text = OldCutofffreq1;
                }
                else if (num == 0)
                {
                    tb_LowerCutOffFreq.Text = "0";
                }
                tb_LowerCutOffFreq.Text = Convert.ToDouble(tb_LowerCutOffFreq.Text).ToString();

            }
            #endregion
            #region Catch
            catch (Exception)
            {
            }
            #endregion
        }
        #endregion

        #region tb_min_KeyPress
        /// <summary>
        /// To validate for the tb_min Key Press
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Key Press Event Args</param>
        private void tb_min_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion


        #region tb_min_Validating
        /// <summary>
        /// To validate for the tb_min
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Cancel Event Args</param>
        private void tb_min_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
        #endregion

        #region tb_max_KeyPress
        /// <summary>
        /// To validate for the tb_max Key Press
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Key Press Event Args</param>
        private void tb_max_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion

        #region tb_max_Validating
        /// <summary>
        /// To validate for the tb_max
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Cancel Event Args</param>
        private void tb_max_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
        #endregion

        #region cmb_AxisType_SelectedIndexChanged
        /// <summary>
        /// To Change for the Axis type change index type
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Cancel Event Args</param>
        private void cmb_AxisType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // XAxisScale and YAxisScale remember one scale index per axis. Choosing an axis loads
            // that axis's saved index into the scale combo. Indices other than 0 and 1 leave the
            // scale combo as it is.
            if (cmb_AxisType.SelectedIndex == 0)   //XAxis
            {
                cmb_ScaleType.SelectedIndex = XAxisScale;
            }
            else if (cmb_AxisType.SelectedIndex == 1)     //Yaxis
            {
                cmb_ScaleType.SelectedIndex = YAxisScale;
            }
        }
        #endregion

        #region cmb_ScaleType_SelectedIndexChanged
        /// <summary>
        /// To change for the Axis scale type
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs variable</param>
        private void cmb_ScaleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen scale index under whichever axis is selected. The assignment in
            // cmb_AxisType_SelectedIndexChanged re-enters this handler with the same index, which
            // leaves the stored value unchanged.
            if (cmb_AxisType.SelectedIndex == 0)   //XAxis
            {
                XAxisScale = cmb_ScaleType.SelectedIndex;
            }
            else if (cmb_AxisType.SelectedIndex == 1)  //YAxis
            {
                YAxisScale = cmb_ScaleType.SelectedIndex;
            }
        }
        #endregion

        #region cmb_getSlot_A_SelectedIndexChanged
        /// <summary>
        /// SelectedIndexChanged to Change  GraphGUI_Update for ComboBox A and B based on input
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs variable</param>
        private void cmb_getSlot_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applies a new slot A plot choice. The shared SlotA_Adpdcl value is set first, then
            // the display is refreshed through slot_Graph_Disp, GraphGUI_Update with both slot
            // texts, and GraphRedraw. After that it records plot_a, refreshes the math list and
            // the graph header, and updates statistics only when their window is open.
            try
            {
                // Clearing isuVInitDone makes uV setup run again for the new slot.
                UVCalculation.isuVInitDone = false;
                uarttransferclass.SlotA_Adpdcl = cmb_getSlot_A.Text; slot_Graph_Disp(); GraphGUI_Update(cmb_getSlot_A.Text, cmb_getSlot_B.Text); GraphRedraw();
                uarttransferclass.plot_a = cmb_getSlot_A.Text.ToString();
                RefreshList_math(); UpdateGraphHeader();
                {
                    if (Stats.IsWindowOpen) Stats.UI_Update();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged. Any steps after the failing one are skipped for this
                // change.
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region comboBoxB_SelectedIndexChanged
        /// <summary>
        /// SelectedIndexChanged to Change  GraphGUI_Update for ComboBox A and B based on input
        /// </summary>
        /// <param name="sender">Object</param>
        ///  <param name="e">EventArgs variable</param>
        private void cmb_getSlot_B_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Slot B counterpart of the slot A handler. Here slot_Graph_Disp runs before
                // SlotB_Adpdcl takes the new text, whereas the slot A handler stores SlotA_Adpdcl
                // first.
                UVCalculation.isuVInitDone = false;
                slot_Graph_Disp();
                uarttransferclass.SlotB_Adpdcl = cmb_getSlot_B.Text; GraphGUI_Update(cmb_getSlot_A.Text, cmb_getSlot_B.Text); GraphRedraw();
                // plot_b is updated after the redraw, as plot_a is for slot A, followed by the
                // math list and header refresh.
                uarttransferclass.plot_b = cmb_getSlot_B.Text.ToString();
                RefreshList_math(); UpdateGraphHeader();
                {
                    if (Stats.IsWindowOpen) Stats.UI_Update();
                }
            }
            catch (Exception ex)
            {
                // As with slot A, an exception is logged and the remaining refresh steps are
                // skipped.
                Console.WriteLine(ex.Message);
            }
        }
        #endregion
        #endregion
        #endregion   
    }
}
