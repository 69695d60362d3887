/*
 * Event handlers for the SPO2 view, which turn user choices into graph layout and into shared
 * flags on uarttransferclass, UVCalculation and the driver class. The overlap/operation dropdown
 * resets unit state, then sets pane titles, axis visibility and the split of tlp_graph_slot
 * between one and two panes, redraws, and refreshes Stats. The channel checkboxes and slot
 * dropdowns copy their state into uarttransferclass and refresh the graphs or Stats.
 * OpenConfiguration shows the high-level ADPD window once until that window reports it was closed.
 * FormClosing cancels the close unless m_finalDestroy is set, but always resets Q offsets, channel
 * flags and UDP delegates.
 */
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;
using System.Drawing.Drawing2D;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using System.Text.RegularExpressions;
using System.Configuration;
using MetroFramework;

//High level app import

using Analog.NetworkDataTransfer;

namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        #region Control_functions

        /// <summary>
        /// Picks one of three modes by comparing cmbOverlapOpr.Text with overLap, noOverLap and
        /// operation. Text matching none of them still runs the reset, scaling, redraw and Stats
        /// refresh, but changes no pane setup.
        /// </summary>
        private void cmbOverlapOpr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The uV init and enable flags for both slots and both seconds-clicked flags are
            // cleared before the scale defaults are applied, so each mode change starts from these
            // reset values.
            UVCalculation.isuVInitDone = false;
            UVCalculation.isuVEnabled_A = false;
            UVCalculation.isuVEnabled_B = false;
            is_SecondsClickedA = false;
            is_SecondsClickedB = false;

            // Default scaling for Zedgraph
            ZedgraphScaleUnitInitialize();
            changeXAxis_Title();

            //Replacing the Selected Slot value from Slot_x to Slot x
            String Slot_A = cmb_getSlot_A.Text.Replace("SLOT_", "Slot ");
            // Turns a value like "SLOT_A" into "Slot A" for titles; text without "SLOT_", such as
            // "PLOT_OFF", passes through unchanged.
            String Slot_B = cmb_getSlot_B.Text.Replace("SLOT_", "Slot ");

            //Overlap ON
            if (cmbOverlapOpr.Text == overLap)
            {
                // Selections while performing the operation
                this.zedGraph_double_slot.IsOffsetEnabled = true;
                // Overlap mode draws both slots on DataXYPane: offset and units stay enabled on
                // the double-slot graph, and units are enabled on the ADPD graph.
                this.zedGraph_double_slot.IsUnitEnabled = true;
                this.zedGraph_ADPD.IsUnitEnabled = true;

                // Math mode is off for both the view and the transfer class, and
                // is_overlap_enabled marks the single shared pane.
                OprSelect = false;
                this.uarttransferclass.is_Math = false;
                is_overlap_enabled = true;

                // Title for graph pane
                DataXYPane.Title.Text = Slot_A + "," + Slot_B + " vs Time";

                // Enable the Y and X axis correspondingly
                DataXYPane.YAxis.IsVisible = false;
                // The primary Y axis is hidden and two extra Y axes are shown, index 1 for slot B
                // and index 2 for slot A (see the titles below). The X2 axis carries slot B's
                // sample count, so YAxisList must hold at least three axes.
                DataXYPane.YAxisList[1].IsVisible = true;
                DataXYPane.YAxisList[2].IsVisible = true;
                DataXYPane.X2Axis.IsVisible = true;

                // Title for axes
                DataXYPane.XAxis.Title.Text = Slot_A + " Samples";
                DataXYPane.X2Axis.Title.Text = Slot_B + " Samples";

                // Only slot A's flags pick the Y title, in the order CTR, PTR, uV, then amplitude.
                // Only the amplitude case also retitles the two per-slot axes.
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
                    // For example, with slot B selected the axis reads "Slot B " followed by
                    // strAmp.
                    DataXYPane.YAxisList[1].Title.Text = Slot_B + " " + strAmp;
                    DataXYPane.YAxisList[2].Title.Text = Slot_A + " " + strAmp;
                }

                // Layout changes
                this.tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                // Column 0 takes the full width and column 1 is collapsed to 0%, leaving a single
                // visible column.
                this.tlp_graph_slot.ColumnStyles[0].Width = 100f;
                this.tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                this.tlp_graph_slot.ColumnStyles[1].Width = 0f;
            }
            else if (cmbOverlapOpr.Text == noOverLap)
            {
                // No-overlap mode uses two panes: DataXYPane shows slot A and
                // DataXYPane_Double_Slot shows slot B, each with its own title and Y axis.
                DataXYPane_Double_Slot.YAxis.Title.Text = strAmp;

                // Selections while performing the operation
                this.zedGraph_double_slot.IsOffsetEnabled = true;
                this.zedGraph_double_slot.IsUnitEnabled = true;
                this.zedGraph_ADPD.IsUnitEnabled = true;

                OprSelect = false;
                this.uarttransferclass.is_Math = false;
                is_overlap_enabled = false;

                // Title for graph pane
                DataXYPane.Title.Text = Slot_A + " vs Time";
                DataXYPane_Double_Slot.Title.Text = Slot_B + " vs Time";

                // X-axis title text
                DataXYPane.XAxis.Title.Text = "Samples";

                // Enable the Y and X axis correspondingly
                DataXYPane.YAxis.IsVisible = true;
                // Only the primary Y axis is shown; the per-slot axes and the X2 axis are hidden,
                // since each pane plots one slot.
                DataXYPane.YAxisList[1].IsVisible = false;
                DataXYPane.YAxisList[2].IsVisible = false;
                DataXYPane.X2Axis.IsVisible = false;

                // Layout changes
                this.tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                // The two columns split the width 50/50. A slot set to "PLOT_OFF" then has its
                // column collapsed to 0%, so both columns end at 0% if both slots are off.
                this.tlp_graph_slot.ColumnStyles[0].Width = 50f;
                this.tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                this.tlp_graph_slot.ColumnStyles[1].Width = 50f;

                if (cmb_getSlot_A.Text == "PLOT_OFF")
                {
                    this.tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                    this.tlp_graph_slot.ColumnStyles[0].Width = 0f;
                }

                if (cmb_getSlot_B.Text == "PLOT_OFF")
                {
                    this.tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    this.tlp_graph_slot.ColumnStyles[1].Width = 0f;
                }

                // Y-axis title text
                if (CTRCalculation.isCTREnabled_A == true)
                {
                    // Each pane's Y title follows its own slot's flags, using the same CTR, PTR,
                    // uV, amplitude order.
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
                // Operation mode shows both slots on DataXYPane and the math result on
                // DataXYPane_Double_Slot. The result pane's title comes from the MathOperation
                // singleton's OprEqn.
                m_Operation = MathOperation.Instance;

                DataXYPane_Double_Slot.YAxis.Title.Text = strAmp_nounits;

                // Selections while performing the operation
                this.zedGraph_double_slot.IsOffsetEnabled = false;
                // Offset and unit controls are turned off on the result graph, which is labelled
                // with strAmp_nounits instead of a unit.
                this.zedGraph_double_slot.IsUnitEnabled = false;
                this.zedGraph_ADPD.IsUnitEnabled = true;

                // OprSelect, is_Math and is_overlap_enabled are all true here, the only branch
                // that sets math mode on.
                OprSelect = true;
                this.uarttransferclass.is_Math = true;
                is_overlap_enabled = true;

                // Title for graph pane
                DataXYPane.Title.Text = "Slots A and B vs Time";

                // Title for axes
                DataXYPane.XAxis.Title.Text = Slot_A + " Samples";
                DataXYPane.X2Axis.Title.Text = Slot_B + " Samples";

                // Enable the Y and X axis correspondingly
                DataXYPane.YAxis.IsVisible = false;
                DataXYPane.YAxisList[1].IsVisible = true;
                DataXYPane.YAxisList[2].IsVisible = true;
                DataXYPane.X2Axis.IsVisible = true;

                // Layout changes
                this.tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                this.tlp_graph_slot.ColumnStyles[0].Width = 50f;
                this.tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                this.tlp_graph_slot.ColumnStyles[1].Width = 50f;

                // Y-axis title text
                if ((CTRCalculation.isCTREnabled_B == true) || (CTRCalculation.isPTREnabled_B == true) || (UVCalculation.isuVEnabled_B == true))
                {
                    // If slot B has any CTR, PTR or uV mode set, the result pane's Y title is left
                    // blank instead of strAmp_nounits.
                    DataXYPane_Double_Slot.YAxis.Title.Text = "";
                }
                else
                {
                    DataXYPane_Double_Slot.YAxis.Title.Text = strAmp_nounits;
                }

                //Graph Name
                DataXYPane.Title.Text = Slot_A + "," + Slot_B + " vs Time";
                // These two titles replace the ones set earlier in this branch. The PLOT_OFF block
                // after the branches may replace DataXYPane's title again.
                DataXYPane_Double_Slot.Title.Text = m_Operation.OprEqn;

                // Y-axis title text
                if (CTRCalculation.isCTREnabled_A == true)
                {
                    // Unlike overlap mode, every unit case here also retitles both per-slot axes
                    // with that unit.
                    DataXYPane.YAxis.Title.Text = strCTR;
                    DataXYPane.YAxisList[1].Title.Text = Slot_B + " " + strCTR;
                    DataXYPane.YAxisList[2].Title.Text = Slot_A + " " + strCTR;
                }
                else if (CTRCalculation.isPTREnabled_A == true)
                {
                    DataXYPane.YAxis.Title.Text = strPTR;
                    DataXYPane.YAxisList[1].Title.Text = Slot_B + " " + strPTR;
                    DataXYPane.YAxisList[2].Title.Text = Slot_A + " " + strPTR;
                }
                else if (UVCalculation.isuVEnabled_A == true)
                {
                    DataXYPane.YAxis.Title.Text = struV;
                    DataXYPane.YAxisList[1].Title.Text = Slot_B + " " + struV;
                    DataXYPane.YAxisList[2].Title.Text = Slot_A + " " + struV;
                }
                else
                {
                    DataXYPane.YAxis.Title.Text = strAmp;
                    DataXYPane.YAxisList[1].Title.Text = Slot_B + " " + strAmp;
                    DataXYPane.YAxisList[2].Title.Text = Slot_A + " " + strAmp;
                }
            }

            // Graph pane title changes
            if ((cmbOverlapOpr.Text == operation) || (cmbOverlapOpr.Text == overLap))
            {
                // For overlap and operation modes, the pane title and which per-slot Y axis is
                // visible follow the PLOT_OFF state: axis 1 for slot B, axis 2 for slot A. When
                // both slots are PLOT_OFF no case matches and the earlier settings stay.
                if ((cmb_getSlot_A.Text != "PLOT_OFF") && (cmb_getSlot_B.Text != "PLOT_OFF"))
                {
                    DataXYPane.Title.Text = Slot_A + "," + Slot_B + " vs Time";
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = true;
                    DataXYPane.YAxisList[2].IsVisible = true;
                }
                else if ((cmb_getSlot_A.Text == "PLOT_OFF") && (cmb_getSlot_B.Text != "PLOT_OFF"))
                {
                    DataXYPane.Title.Text = Slot_B + " vs Time";
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = true;
                    DataXYPane.YAxisList[2].IsVisible = false;
                }
                else if ((cmb_getSlot_A.Text != "PLOT_OFF") && (cmb_getSlot_B.Text == "PLOT_OFF"))
                {
                    DataXYPane.Title.Text = Slot_A + " vs Time";
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = false;
                    DataXYPane.YAxisList[2].IsVisible = true;
                }
            }

            // Redraw and Stats refresh run only after every pane, axis and layout change above has
            // been applied.
            GraphRedraw();
            Stats.UI_Update();

            if (m_driverclass.is_spo2_playclicked)
            {
                // While SPO2 play is active, the dropdown is disabled after the change is applied.
                this.cmbOverlapOpr.Enabled = false;
            }           
        }

        /// <summary>
        /// Copies the check state of cb_ch1_strm1_dark1 into is_ch1_Achecked. Stats refreshes only
        /// when Stats_track_A is false.
        /// </summary>
        private void cb_ch1_A_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cb_ch1_strm1_dark1.Checked == true)
            {
                this.uarttransferclass.is_ch1_Achecked = true;
            }
            else
                this.uarttransferclass.is_ch1_Achecked = false;

            if (this.uarttransferclass.Stats_track_A == false)
                Stats.UI_Update();
        }

        private void cb_ch2_A_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the check state of cb_ch1_strm1_signal1 into is_ch2_Achecked.
            if (this.cb_ch1_strm1_signal1.Checked == true)
            {
                this.uarttransferclass.is_ch2_Achecked = true;
            }
            else
                this.uarttransferclass.is_ch2_Achecked = false;

            if (this.uarttransferclass.Stats_track_A == false)
                Stats.UI_Update();
        }

        private void cb_ch1_B_CheckedChanged(object sender, EventArgs e)
        {
            // Slot B handlers use the strm2 checkboxes and are gated by Stats_track_B rather than
            // Stats_track_A.
            if (this.cb_ch1_strm2_dark1.Checked == true)
            {
                this.uarttransferclass.is_ch1_Bchecked = true;
            }
            else
                this.uarttransferclass.is_ch1_Bchecked = false;

            if (this.uarttransferclass.Stats_track_B == false)
                Stats.UI_Update();
        }

        private void cb_ch2_B_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cb_ch1_strm2_signal1.Checked == true)
            {
                this.uarttransferclass.is_ch2_Bchecked = true;
            }
            else
                this.uarttransferclass.is_ch2_Bchecked = false;

            if (this.uarttransferclass.Stats_track_B == false)
                Stats.UI_Update();
        }

        private void cb_ch1_strm1_lit1_CheckedChanged(object sender, EventArgs e)
        {
            // The lit checkbox for slot A sets is_L1_Achecked, with the same Stats gating as the
            // other slot A handlers.
            if (this.cb_ch1_strm1_lit1.Checked == true)
            {
                this.uarttransferclass.is_L1_Achecked = true;
            }
            else
                this.uarttransferclass.is_L1_Achecked = false;

            if (this.uarttransferclass.Stats_track_A == false)
                Stats.UI_Update();
        }

        private void cb_ch1_strm2_lit1_CheckedChanged(object sender, EventArgs e)
        {
            // The lit checkbox for slot B sets is_L1_Bchecked, gated by Stats_track_B.
            if (this.cb_ch1_strm2_lit1.Checked == true)
            {
                this.uarttransferclass.is_L1_Bchecked = true;
            }
            else
                this.uarttransferclass.is_L1_Bchecked = false;

            if (this.uarttransferclass.Stats_track_B == false)
                Stats.UI_Update();
        }

        #endregion Control_functions

        /// <summary>
        /// The window is set up and shown only while is_adpd_highlevel_opened is false. On later
        /// calls only the cursor reset, panel focus and BringToFront run. Any exception is written
        /// to the console.
        /// </summary>
        public void OpenConfiguration()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (!uarttransferclass.is_adpd_highlevel_opened)
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                    highlevelwindow = HighLevelADPDCL.Instance;

                    // The status bar is refreshed and the thread sleeps 20 ms so "Loading...." can
                    // paint before the blocking setup work on the UI thread.
                    ssTemplateViewText.Text = "Loading...."; 
                    ssTemplateView.Refresh();  //update the status bar
                    Thread.Sleep(20);

                    // Load the register data and refresh the operating mode for optical devices
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        // Register XML is loaded only when the VSM_TYPE app setting is "OPTICAL"
                        // and is_AdpdCl_Highlevel is set. A failed load shows a message box but
                        // setup continues.
                        if (m_driverclass.is_AdpdCl_Highlevel)
                        {
                            if (!initXMLRegData())
                            {
                                MetroMessageBox.Show(this, "Register Load Failed");
                            }

                            // The opmode update runs only if the singleton window has not been
                            // disposed.
                            if (!highlevelwindow.IsDisposed)
                            {
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                                highlevelwindow.updateOpmodeCoolidge();
                            }
                        }
                    }

                    is_highlevelopen = true;
                    highlevelwindow.Show();

                    if (m_driverclass.is_AdpdCl_Highlevel)
                    {
                        // Clearing is_AdpdCl_Highlevel after the window is shown means the
                        // register load runs again only once that flag is set again.
                        m_driverclass.is_AdpdCl_Highlevel = false;
                    }
                    highlevelwindow.Reset_ODRMeasurement();
                    highlevelwindow.SlotMode_Refresh(null, null);
                    highlevelwindow.lbl_cfg.Text = uarttransferclass.cfg_file;
                    highlevelwindow.lbl_cfg.Refresh();
                    highlevelwindow.Highlevel_Grid_Color_Change();
                    // Marking the window as opened makes later calls skip this whole setup block.
                    uarttransferclass.is_adpd_highlevel_opened = true;

                    // The status text is restored from the play and pause state: "Playing..." or
                    // "Paused" while playing, empty otherwise.
                    if (m_driverclass.is_spo2_playclicked)
                    {
                        if (!m_Pause)
                        {
                            ssTemplateViewText.Text = "Playing...";
                        }
                        else
                        {
                            ssTemplateViewText.Text = "Paused";
                        }
                    }
                    else
                    {
                        ssTemplateViewText.Text = "";
                    }
                }
                Cursor.Current = Cursors.Default;
                this.panel1.Select();
                highlevelwindow.BringToFront();
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
        }

        private void GraphViewClass_FormClosing(Object sender, FormClosingEventArgs e)
        {
            try
            {
                // Unless m_finalDestroy is set the close is cancelled, yet the teardown below
                // still runs on every close attempt.
                if (!m_finalDestroy) e.Cancel = true;               // avoid destruction?

                m_driverclass.is_spo2open = false;
                this.toolStripLog.BackColor = System.Drawing.Color.White;
                Stats.IsWindowOpen = false;
                // Stats is marked closed and the power calculation thread is stopped before the
                // linked windows and graph state are reset.
                PowerCalculationThreadStop();

                if (is_highlevelopen == true)
                {
                    highlevelwindow.Close();
                    is_highlevelopen = false;
                }

                // Q offset cleanup runs only if at least one of the three graphs has it on. It
                // then clears both Q and stats offsets on all three graphs and switches off the
                // view-level Q offset modes.
                if ((zedGraph_ADPD.IsQoffset == true) ||
                    (zedGraph_double_slot.IsQoffset == true) ||
                    (zedGraph_multislot.IsQoffset == true))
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

                // Each graph in graphcontrol_list with Q offset on has it cleared and its units
                // re-enabled.
                for (int i = 0; i < graphcontrol_list.Count; i++)
                {
                    if (graphcontrol_list[i].graphControlX.IsQoffset == true)
                    {
                        graphcontrol_list[i].graphControlX.IsQoffset = false;
                        graphcontrol_list[i].graphControlX.IsUnitEnabled = true;
                    }
                }

                // Every channel and slot flag for both slots is set back to true, whatever the
                // checkboxes showed. Math mode is also turned off.
                this.uarttransferclass.is_ch1_Achecked = true;
                this.uarttransferclass.is_ch2_Achecked = true;
                this.uarttransferclass.is_ch3_Achecked = true;
                this.uarttransferclass.is_ch4_Achecked = true;
                this.uarttransferclass.is_SlotA_checked = true;
                this.uarttransferclass.is_ch1_Bchecked = true;
                this.uarttransferclass.is_ch2_Bchecked = true;
                this.uarttransferclass.is_ch3_Bchecked = true;
                this.uarttransferclass.is_ch4_Bchecked = true;
                this.uarttransferclass.is_SlotB_checked = true;
                clear_ccqueue();
                this.uarttransferclass.is_Math = false;
                
                // The UDP view name becomes "No View", delegates are unassigned, and then the tab
                // name is emptied.
                m_udp.CurrentViewName = "No View";

                UnAssignDelegatesUDP();

                m_udp.CurrentTabName = String.Empty;
                
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
            }
        }

        private void ADPD_FormClosed(object sender, FormClosedEventArgs e)
        {
            Console.WriteLine("Form Closed Event");
        }


        private void btn_apply_Click(object sender, EventArgs e)
        {

        }

        #region FFT_CONTROLS

        //Control to set FFT count 
        private void num_FFTSamples_ValueChanged(object sender, EventArgs e)
        {
            // PrevFFTcount keeps the entered value as text. An odd SAMPLECOUNT is rounded up, so
            // 255 becomes 256 and positiveFreq gets 128 entries. The console prints "1" for even
            // input and "2" for odd.
            PrevFFTcount = ((NumericUpDown)sender).Value.ToString();
            SAMPLECOUNT = (int)((NumericUpDown)sender).Value;

            if (SAMPLECOUNT % 2 == 0)
            {
                Console.WriteLine("1");
            }
            else
            {
                Console.WriteLine("2");
                SAMPLECOUNT = SAMPLECOUNT + 1;
            }
            positiveFreq = new double[SAMPLECOUNT / 2];


            // Every per-channel and sum FFT list for both slots is cleared, so samples gathered
            // under the old count are dropped.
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


        private void btn_setslotmode_Click(object sender, EventArgs e)
        {

        }
        #endregion FFT_CONTROLS


        #region FILTER CONTROLS
        //LPF Filter configuration in text-box
        private void tb_LowerCutOffFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (char 13) clears ActiveControl, which takes focus off the textbox. Digits,
                // backspace and '.' are let through, and every other key is blocked by setting
                // Handled.
                if (e.KeyChar == (char)13)
                {
                    this.ActiveControl = null;
                }
                // Only allow numbers. 
                else if (Regex.IsMatch(e.KeyChar.ToString(), @"\A\b[0-9]+\b\Z") || e.KeyChar.ToString().Contains("\b") || (e.KeyChar == '.'))
                {
                    e.Handled = false;
                }
                else { e.Handled = true; }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        //HPF Filter configuration in text-box
        private void tb_HigherCutOffFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter as the lower cut-off box, here without the try/catch.
            if (e.KeyChar == (char)13)
            {
                this.ActiveControl = null;
            }
            // Only allow numbers. 
            else if (Regex.IsMatch(e.KeyChar.ToString(), @"\A\b[0-9]+\b\Z") || e.KeyChar.ToString().Contains("\b") || (e.KeyChar == '.'))
            {
                e.Handled = false;
            }
            else { e.Handled = true; }

        }
        #endregion FILTER CONTROLS

        #region Slot selection

        #region Channel_selection

        //Dropdown to select the Slot in which the data has to be plotted in Graph-A
        private void cmb_getSlot_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SlotA_Adpdcl is stored before slot_Graph_Disp and GraphGUI_Update run. plot_a is
                // set only after the redraw, just before the math list and header refresh.
                UVCalculation.isuVInitDone = false;             // force UV to change update on slot changes
                uarttransferclass.SlotA_Adpdcl = this.cmb_getSlot_A.Text;

                slot_Graph_Disp();
                // Refresh the zedgraph control
                GraphGUI_Update(cmb_getSlot_A.Text, cmb_getSlot_B.Text);
                GraphRedraw();

                uarttransferclass.plot_a = this.cmb_getSlot_A.Text.ToString();

                RefreshList_math();
                UpdateGraphHeader();

                // Stats refreshes here only when its window is open, not on a tracking flag as in
                // the checkbox handlers.
                if (Stats.IsWindowOpen) Stats.UI_Update();
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        //Dropdown to select the Slot in which the data has to be plotted in Graph-B
        private void cmb_getSlot_B_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UVCalculation.isuVInitDone = false;             // force UV to change update on slot changes
                // Here slot_Graph_Disp runs before SlotB_Adpdcl is updated, the reverse of the
                // order in the slot A handler.
                slot_Graph_Disp();
                uarttransferclass.SlotB_Adpdcl = this.cmb_getSlot_B.Text;

                // Refresh the zedgraph control
                GraphGUI_Update(cmb_getSlot_A.Text, cmb_getSlot_B.Text);
                GraphRedraw();

                // plot_b is updated after the redraw, before the math list and header are
                // refreshed, as in the slot A handler.
                uarttransferclass.plot_b = this.cmb_getSlot_B.Text.ToString();

                RefreshList_math();
                UpdateGraphHeader();

                if (Stats.IsWindowOpen) Stats.UI_Update();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion Channel_selection

        #endregion Slot selection
    }
}
