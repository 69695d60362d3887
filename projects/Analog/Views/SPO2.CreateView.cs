/*
 * Manages the SpO2 view as a single shared form. A lock guards lazy creation of that form, and a
 * clear call lets the next access build a new one. It handles the multislot graph's context-menu
 * line width and offset toggles, and keeps a numeric box's text matching its value. CreateView
 * first refuses to open while an incompatible view or PPG subscription is active. Otherwise it
 * resets transfer and calculation flags, reloads registers, builds the graph panes, selects slots
 * and filters, and marks the view open. Any exception raised during that setup is written to the
 * console, and the method still returns true.
 */
using Analog.DriverClasses;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using Analog.Views;
using bitmapeditor;
using MetroFramework;
using MetroFramework.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;
namespace Analog.Views
{
    public partial class SPO2 : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Returns the one cached SPO2 form, constructing it on first access. The lock on padlock
        /// keeps two threads from each creating a form when both see the field as null. The same
        /// object comes back until DisposeADPDCL_Inst(true) clears the field.
        /// </summary>
        public static SPO2 Instance
        {
            get
            {
                lock (padlock)
                {
                    if (m_instance == null)
                    {
                        m_instance = new SPO2();
                    }
                    return m_instance;
                }
            }
        }

        /// <summary>
        /// Only clears the cached field, so the next Instance access constructs a new SPO2. The
        /// existing form object is not touched here, and passing false does nothing.
        /// </summary>
        public void DisposeADPDCL_Inst(bool canDispose)
        {
            if (canDispose) m_instance = null;
        }
        public string GetName
        {
            get { return m_viewName; }
        }

        /// <summary>
        /// Shared handler for the line-width radio buttons. All three width flags are cleared
        /// first, so at most one ends up true. The width is 1 for "Thin", 2 for "Medium" and 3 for
        /// any other name, but only if the sender is checked; otherwise it stays 0. For example, a
        /// checked "Medium" gives IsLineMedium true and GraphLineWidthMultiGraph(2).
        /// </summary>
        private void zedGraph_multislot_ContextMenuLineWidth(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if this handler is attached to anything other
            // than a RadioButton.
            RadioButton radio_item = (RadioButton)sender;
            int selectLineWidth = 0;
            zedGraph_multislot.IsLineThin = false;
            zedGraph_multislot.IsLineMedium = false;
            zedGraph_multislot.IsLineThick = false;
            // Name matching is exact and case-sensitive; the final else treats every other name as
            // the thick option.
            if (radio_item.Name == "Thin")
            {
                if (radio_item.Checked)
                {
                    selectLineWidth = 1;
                    zedGraph_multislot.IsLineThin = true;
                }

            }
            else if (radio_item.Name == "Medium")
            {
                if (radio_item.Checked)
                {
                    selectLineWidth = 2;
                    zedGraph_multislot.IsLineMedium = true;
                }

            }
            else
            {
                if (radio_item.Checked)
                {
                    selectLineWidth = 3;
                    zedGraph_multislot.IsLineThick = true;
                }

            }
            // Runs even when the sender was unchecked, in which case the width passed on is 0.
            GraphLineWidthMultiGraph(selectLineWidth);

        }
        /// <summary>
        /// Offset toggle handler for the multislot graph, dispatched on the checkbox name.
        /// "Qoffset" mirrors the checkbox into IsQoffset and calls Multi_QOffset. "statsOffset"
        /// mirrors it into IsStatsOffset and informs the base class. Any other name clears both
        /// flags and calls neither helper.
        /// </summary>
        private void zedGraph_multislot_ContextMenuOffset(object sender, EventArgs e)
        {
            CheckBox sss = (CheckBox)sender;
            if (sss.Name == "Qoffset")
            {
                if (sss.Checked)
                {

                    zedGraph_multislot.IsQoffset = true;
                }
                else
                {
                    zedGraph_multislot.IsQoffset = false;
                }
                // Receives the same checked state that was just stored in IsQoffset, so the graph
                // flag and the applied offset stay in step.
                Multi_QOffset(sss.Checked);
            }
            else if (sss.Name == "statsOffset")
            {
                if (sss.Checked)
                {
                    zedGraph_multislot.IsStatsOffset = true;
                }
                else
                {
                    zedGraph_multislot.IsStatsOffset = false;
                }
                base.updateNullOffsetStatus(sss.Checked);
            }
            else
            {
                // Unrecognised senders switch both offsets off, but only on the multislot graph
                // and without calling Multi_QOffset or the base update.
                zedGraph_multislot.IsQoffset = false;
                zedGraph_multislot.IsStatsOffset = false;
            }
        }

        /// <summary>
        /// If the text is blank or differs from the control's Value rendered as a string, the text
        /// is reset to that value. For example, typing "abc" over a value of 5 shows "5" again.
        /// Validation is never cancelled, so focus may always leave the box.
        /// </summary>
        private void nud_Cap_Validating(object sender, CancelEventArgs e)
        {
            if (nud_Cap.Text == "" || nud_Cap.Text != nud_Cap.Value.ToString())
            {
                nud_Cap.Text = nud_Cap.Value.ToString();
            }
        }

        /// <summary>
        /// Raises this form to the front of the z-order without changing any view state.
        /// </summary>
        public void FocusView()
        {
            this.BringToFront();
        }

        public ViewsMEFHandler ViewHandler { get; set; }
        /// <summary>
        /// Opens and configures the SpO2 view. It returns false when an incompatible view is open,
        /// when the PPG FS is still subscribed in non-optical mode, or when rc is null. The rc
        /// argument is only checked for null; register work goes through m_rc. is_spo2open is set
        /// only after every early return has been passed.
        /// </summary>
        public bool CreateView(Form owner, Analog.Register.RegisterClass rc, int x, int y)
        {
            try
            {

                // Removes metroTabPage1 from the tab control before any other setup.
                tabXYIGraphControl.TabPages.Remove(metroTabPage1);

                string strView;
                // The VSM_TYPE app setting selects the check. "OPTICAL" blocks on any of nine
                // open-view flags, while any other value blocks only on a PPG FS subscription or
                // an open PPG or PPG-ECG view.
                if (System.Configuration.ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                    // Uses the non-short-circuit | on bools, so every flag is read; the result is
                    // the same as with ||.
                    if (m_driverclass.is_ppgopen | m_driverclass.is_ppg_ecgopen | m_driverclass.is_angleopen | m_driverclass.is_lrpopen | m_driverclass.is_smokeopen | m_driverclass.is_gestureopen | m_driverclass.is_ecgopen | m_driverclass.is_temperatureopen | m_driverclass.is_adpdclopen)
                    {
                        // The name returned by GetOpenedView is placed in the warning so the user
                        // knows which view to close.
                        strView = m_driverclass.GetOpenedView();
                        MetroMessageBox.Show(this, strView + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                else
                {
                    // In non-optical mode a "PPG_APPLICATION" entry in the subscriber list stops
                    // the view from opening before any state is changed.
                    if (uarttransferclass.fsSubscriberList.Contains("PPG_APPLICATION"))
                    {
                        MetroMessageBox.Show(this, "PPG FS should be unsubscribed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (m_driverclass.is_ppgopen | m_driverclass.is_ppg_ecgopen)
                    {
                        strView = m_driverclass.GetOpenedView();
                        MetroMessageBox.Show(this, strView + " View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                // The application type is set here, before setup begins, and set again after the
                // register load below.
                m2m2_class.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.APP_MSBAND2;
                m_driverclass.m_currentview = DriverClass.CurrentView.ADPD400x_OpticalViewer;
                // Each call creates fresh slot and FIFO pattern objects, so earlier slot data is
                // not reused.
                ppgDebugview = PPG_DebugView.Instance;
                VerifyChildObject();
                slot = new adpd400xDrv_slot_t();
                p_adpd_cl_datapattern = new fifo_data_pattern();
                // These delegates are set on whatever highlevelwindow refers to at this point; the
                // field is reassigned from HighLevelADPDCL.Instance later in this method.
                highlevelwindow.UpdateUVParameterDelValue = new HighLevelADPDCL.ADPDCL_UpdateUVParameterDelegate(ADPDCL_UpdateUVParameter);
                highlevelwindow.ADPD_ViewgetSlotDelValue = new HighLevelADPDCL.ADPD_ViewgetSlotUpdateDelegate(Coolidge_getSlotUpdateUi);
                if (Stats == null)
                    Stats = Statistics.Instance;
                // For the SIFTNEURON and EXODISK VSM types, the toolstrip is cut down, the
                // algorithm parameter group boxes are enabled, and default text is written to the
                // slope, window size and initial SpO2 boxes.
                if ((uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_SIFTNEURON || uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_EXODISK))
                {

                    btn_cal_selection.Visible = false;
                    btn_test_command.Visible = false;
                    toolStripModeCal.Visible = false;
                    toolStripConfig.Visible = true;
                    toolStripSeparator1.Visible = true;
                    toolStripUDP.Visible = false;
                    toolStripLog.Visible = true;
                    toolStripSeparator2.Visible = false;
                    toolStripSigma.Visible = false;
                    toolStripClock.Visible = false;
                    toolStripStatistics.Visible = false;
                    toolStripLCFGConfig.Visible = false;

                    toolStripLoggingStatus.Text = "";
                    statusBar.Visible = false;
                    lbl_ror.Visible = false;
                    gb_initialspo2.Enabled = true;
                    gb_windowsize.Enabled = true;
                    gb_motionTH.Enabled = true;
                    gb_PDSelect.Enabled = true;
                    gb_slope.Enabled = true;
                    gb_shift.Enabled = true;
                    tb_slope.Text = "-42.5443";
                    tb_windowSize.Text = "10";
                    tb_initialSpO2.Text = "98";
                    // Either 410x chip id clears the dark checkboxes and the channel 1 and 3 flags
                    // for both slots; any other chip sets them all true.
                    if (m_driverclass.chipid == uarttransferclass.CHIP410x || m_driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                    {
                        uarttransferclass.isADPD400x = false;
                        this.Text = "ADPD410x Device";
                        cb_ch1_strm1_dark1.Checked = false;
                        cb_ch1_strm2_dark1.Checked = false;
                        uarttransferclass.is_ch1_Achecked = false;
                        uarttransferclass.is_ch3_Achecked = false;

                        uarttransferclass.is_ch1_Bchecked = false;
                        uarttransferclass.is_ch3_Bchecked = false;
                    }
                    else
                    {
                        uarttransferclass.isADPD400x = true;
                        this.Text = "ADPD400x Device";
                        cb_ch1_strm1_dark1.Checked = true;
                        cb_ch1_strm2_dark1.Checked = true;
                        uarttransferclass.is_ch1_Achecked = true;
                        uarttransferclass.is_ch3_Achecked = true;

                        uarttransferclass.is_ch1_Bchecked = true;
                        uarttransferclass.is_ch3_Bchecked = true;

                    }
                    // Replaces the device title set just above, so the form always reads "SpO2" in
                    // this branch.
                    this.Text = "SpO2";
                }

                else
                {
                    // Other VSM types only hide the calibration and test buttons; the toolstrip
                    // and group boxes keep their current state.
                    btn_cal_selection.Visible = false;
                    btn_test_command.Visible = false;
                }

                pb_hr_waiting.Visible = false;
                lbl_spo2.Visible = true;
                btn_Opr_selection.Visible = false;
                btn_stat.Visible = false;
                // Setting SelectedIndex to 0 throws if the combo box has no items, which would end
                // in the catch below.
                cmb_plotSelection.SelectedIndex = 0;
                // The math, slot-selection and graph-math singletons are fetched once and kept in
                // fields across calls.
                if (m_Operation == null)
                {
                    m_Operation = MathOperation.Instance;
                }
                if (m_slotselection == null)
                {
                    m_slotselection = SlotSelection.Instance;
                }
                if (m_MSoperation == null)
                {
                    m_MSoperation = MSGraphMath.Instance;
                }
                m_Operation.pnlMain.Enabled = true;

                foreach (TabPage paint in tabXYIGraphControl.TabPages)
                {
                    SetTabHeader(paint, Color.White);
                }

                tabXYIGraphControl.SelectedIndex = 0;
                // The wait cursor is restored to Default after the graph panes are built.
                Cursor.Current = Cursors.WaitCursor;
                // This return comes after the flags and controls above have already been changed,
                // and is_spo2open stays unset.
                if (rc == null)
                {
                    return false;
                }
                // The flag is forced to false, so the block below always runs and registers are
                // reloaded on every CreateView.
                uarttransferclass.is_xmlinitialized = false;
                if (uarttransferclass.is_xmlinitialized == false)
                {
                    var retVal = initXMLRegData();

                    // A failed register load only shows a message; setup continues and the flag
                    // stays false.
                    if (retVal == false)
                    {
                        MetroMessageBox.Show(this, "Register Load Failed");
                    }
                    else
                        uarttransferclass.is_xmlinitialized = true;
                    m2m2_class.ApplicationType = NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.APP_MSBAND2;
                    // m_rc.nSize is 14 over a BLE connection and 50 otherwise, and is set before
                    // the full register view refresh.
                    if (uarttransferclass.is_BLE_connected) m_rc.nSize = 14; else m_rc.nSize = 50;
                    m_rc.UpdateRegisterView("All", true);
                }



                // The base class wires its UDP delegates first, then raw stream data is pointed at
                // StreamRawDataUDP.
                base.AssignDelegatesUDP();
                m_udp.StreamDelValue = new UDPTransferClass.CallStreamData(StreamRawDataUDP);

                highlevelwindow = HighLevelADPDCL.Instance;
                Thread.Sleep(1);
                LitControl();
                // The form becomes visible before the graph panes are configured.
                Show();

                // Clears CTR and UV init/enable flags and CTR/PTR logging flags for both slots, so
                // state from an earlier session does not carry into this one.
                CTRCalculation.isCTRInitDone = false;
                CTRCalculation.isCTREnabled_A = false;
                CTRCalculation.isCTREnabled_B = false;
                UVCalculation.isuVInitDone = false;
                UVCalculation.isuVEnabled_A = false;
                UVCalculation.isuVEnabled_B = false;
                uarttransferclass.isCTR_LogEnabled_A = false;
                uarttransferclass.isCTR_LogEnabled_B = false;
                uarttransferclass.isPTR_LogEnabled_A = false;
                uarttransferclass.isPTR_LogEnabled_B = false;
                if (m_Operation != null)
                {
                    m_Operation.ResetSourceFilter();
                    RefreshList_math();
                }

                string STR_BG_COLOR = ConfigurationManager.AppSettings["BG_COLOR"];



                Update_Datarate();
                base.GetDateTime();

                // The current tab name is set to "Time View" both locally and on m_udp, so both
                // sides agree on the active tab.
                is_SecondsClickedA = false;
                is_SecondsClickedB = false;
                is_SecondsClickedMultislot = false;
                uarttransferclass.isQOffsetEnabled = false;
                m_CurrentTabName = "Time View";
                m_udp.CurrentTabName = "Time View";

                // Chained assignment giving all three time graphs RollingBufferSize; in OPTICAL
                // mode this is redone below after the buffer size becomes 300.
                zedGraph_multislot.SampleCountValue = zedGraph_ADPD.SampleCountValue = zedGraph_double_slot.SampleCountValue = RollingBufferSize; ;
                zedGraph_ADPD.GraphPane.CurveList.Clear();

                zedGraph_double_slot.GraphPane.CurveList.Clear();
                zedGraph_ROR.GraphPane.CurveList.Clear();

                // Pane A plots against a linear sample axis, with strAmp as the Y title. Font
                // scaling is turned off so the fixed sizes set here hold when the control is
                // resized.
                DataXYPane = zedGraph_ADPD.GraphPane;
                DataXYPane.Title.Text = "Plot A vs Time";
                DataXYPane.XAxis.Type = AxisType.Linear;

                DataXYPane.XAxis.Title.Text = "Samples";
                DataXYPane.XAxis.Title.FontSpec.Size = 13;
                DataXYPane.YAxis.Title.FontSpec.Size = 13;
                DataXYPane.YAxis.Title.IsOmitMag = false;
                DataXYPane.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane.Title.FontSpec.FontColor = Color.SteelBlue;

                DataXYPane.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane.YAxis.Scale.FontSpec.Size = 15;
                DataXYPane.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane.YAxis.Scale.FontSpec.FontColor = Color.Black;
                DataXYPane.YAxis.Scale.FontSpec.IsBold = true;
                DataXYPane.IsFontsScaled = false;
                DataXYPane.YAxis.Title.Text = strAmp;

                // A secondary X axis is configured but left hidden. Its scale font size is set
                // twice, so the final size is 15.
                DataXYPane.X2Axis.Type = AxisType.Linear;
                DataXYPane.X2Axis.Title.Text = "Plot1 Samples";
                DataXYPane.X2Axis.Title.FontSpec.Size = 13;
                DataXYPane.X2Axis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane.X2Axis.Scale.FontSpec.Size = 13;
                DataXYPane.X2Axis.Scale.FontSpec.Size = 15;
                DataXYPane.X2Axis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane.X2Axis.IsVisible = false;

                // Ratio-to-ratio pane setup, with a linear sample axis and a title gap of 1.
                DataXYPane_ROR = zedGraph_ROR.GraphPane;
                DataXYPane_ROR.Title.Text = "Ratio to Ratio";
                DataXYPane_ROR.XAxis.Type = AxisType.Linear;
                DataXYPane_ROR.XAxis.Title.Text = "Samples";
                DataXYPane_ROR.XAxis.Title.FontSpec.Size = 13;
                DataXYPane_ROR.YAxis.Title.FontSpec.Size = 13;
                DataXYPane_ROR.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_ROR.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_ROR.Title.FontSpec.FontColor = Color.SteelBlue;

                DataXYPane_ROR.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane_ROR.YAxis.Scale.FontSpec.Size = 13;
                DataXYPane_ROR.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane_ROR.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;

                DataXYPane_ROR.IsFontsScaled = false;
                DataXYPane_ROR.YAxis.Title.Text = "RoR";
                DataXYPane_ROR.TitleGap = 1;

                // The y2axis field guards this block, so the two extra Y axes are added only once
                // across repeated CreateView calls and do not stack. AddYAxis appends to the list,
                // so index 1 gets the slot B label and index 2 the slot A label. Both labels are
                // taken from the combo text at this moment, before the slot indexes are chosen
                // below.
                if (y2axis == false)
                {
                    DataXYPane.AddYAxis(cmb_getSlot_B.Text + " Amplitude");
                    DataXYPane.AddYAxis(cmb_getSlot_A.Text + " Amplitude");
                    DataXYPane.YAxisList[1].IsVisible = false;
                    DataXYPane.YAxisList[2].IsVisible = false;

                    DataXYPane.YAxisList[2].Scale.FontSpec.FontColor = Color.Black;
                    DataXYPane.YAxisList[1].Scale.FontSpec.FontColor = Color.DarkBlue;
                    DataXYPane.YAxisList[2].Title.FontSpec.Family = DataXYPane.YAxisList[1].Title.FontSpec.Family = "Calibri";
                    DataXYPane.YAxisList[2].Title.FontSpec.FontColor = DataXYPane.YAxisList[1].Title.FontSpec.FontColor = Color.CadetBlue;

                    DataXYPane.YAxisList[1].Scale.FontSpec.IsBold = true;
                    DataXYPane.YAxisList[2].Scale.FontSpec.IsBold = true;

                    DataXYPane.YAxisList[1].Scale.FontSpec.Size = 15;
                    DataXYPane.YAxisList[2].Scale.FontSpec.Size = 15;
                    y2axis = true;
                }

                // Pane B mirrors pane A's fonts and linear sample axis but uses a dark blue Y
                // scale.
                DataXYPane_Double_Slot = zedGraph_double_slot.GraphPane;
                DataXYPane_Double_Slot.Title.Text = "Plot B vs Time";
                DataXYPane_Double_Slot.XAxis.Type = AxisType.Linear;

                DataXYPane_Double_Slot.XAxis.Title.Text = "Samples";
                DataXYPane_Double_Slot.XAxis.Title.FontSpec.Size = 13;
                DataXYPane_Double_Slot.YAxis.Title.FontSpec.Size = 13;
                DataXYPane_Double_Slot.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_Double_Slot.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_Double_Slot.Title.FontSpec.FontColor = Color.SteelBlue;

                DataXYPane_Double_Slot.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane_Double_Slot.YAxis.Scale.FontSpec.Size = 15;
                DataXYPane_Double_Slot.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane_Double_Slot.YAxis.Scale.FontSpec.FontColor = Color.DarkBlue;
                DataXYPane_Double_Slot.YAxis.Scale.FontSpec.IsBold = true;
                DataXYPane_Double_Slot.IsFontsScaled = false;
                DataXYPane_Double_Slot.YAxis.Title.Text = strAmp;

                zedGraph_multislot.GraphPane.CurveList.Clear();

                Multislot_Pane = zedGraph_multislot.GraphPane;
                Multislot_Pane.Title.Text = "Data vs Time";
                Multislot_Pane.XAxis.Type = AxisType.Linear;

                Multislot_Pane.XAxis.Title.Text = "Samples";
                Multislot_Pane.XAxis.Title.FontSpec.Size = 13;

                Multislot_Pane.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;

                Multislot_Pane.Title.FontSpec.FontColor = Color.SteelBlue;
                Multislot_Pane.XAxis.Scale.FontSpec.Size = 13;
                Multislot_Pane.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                Multislot_Pane.IsFontsScaled = false;

                // Guarded by multi_y2axis, so this runs only once across repeated calls. The
                // default Y axis of the multislot pane is hidden, and the two added axes, both
                // titled strAmp, are shown in its place.
                if (multi_y2axis == false)
                {
                    Multislot_Pane.AddYAxis(strAmp);
                    Multislot_Pane.AddYAxis(strAmp);
                    Multislot_Pane.YAxis.IsVisible = false;
                    Multislot_Pane.YAxisList[1].IsVisible = true;
                    Multislot_Pane.YAxisList[2].IsVisible = true;

                    Multislot_Pane.YAxisList[2].Scale.FontSpec.FontColor = Color.Black;
                    Multislot_Pane.YAxisList[1].Scale.FontSpec.FontColor = Color.DarkBlue;
                    Multislot_Pane.YAxisList[2].Title.FontSpec.Family = Multislot_Pane.YAxisList[1].Title.FontSpec.Family = "Calibri";
                    Multislot_Pane.YAxisList[2].Title.FontSpec.FontColor = Multislot_Pane.YAxisList[1].Title.FontSpec.FontColor = Color.CadetBlue;
                    Multislot_Pane.YAxisList[1].Scale.FontSpec.IsBold = true;
                    Multislot_Pane.YAxisList[2].Scale.FontSpec.IsBold = true;

                    Multislot_Pane.YAxisList[1].Scale.FontSpec.Size = 15;
                    Multislot_Pane.YAxisList[2].Scale.FontSpec.Size = 15;
                    multi_y2axis = true;
                }

                ssTemplateViewText.Text = "";
                // UDP streaming is switched off and its button reset only when the VSM type is
                // OPTICAL and UDP_LEGACY is "ENABLE".
                if ((System.Configuration.ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL" &&  System.Configuration.ConfigurationManager.AppSettings["UDP_LEGACY"] == "ENABLE"))
                {
                    toolStripUDP.BackColor = Color.White;
                    uarttransferclass.is_UDPstreamEnable = false;
                }
                else
                {
                }
                toolStripLog.BackColor = Color.White;
                statusLogging.Text = statOFF;
                toolStripProgressBar1.Value = 0;

                // Marks the view open; the incompatible-view checks at the top of CreateView read
                // flags of this kind.
                m_driverclass.is_spo2open = true;

                Cursor.Current = Cursors.Default;

                Coolidge_getSlot_Update();

                // The second entry is chosen whenever there is more than one. For example, with
                // three items index 1 is selected, and with one item index 0.
                if (cmb_getSlot_A.Items.Count > 1) cmb_getSlot_A.SelectedIndex = 1; else cmb_getSlot_A.SelectedIndex = 0;
                if (cmb_getSlot_B.Items.Count > 1) cmb_getSlot_B.SelectedIndex = 1; else cmb_getSlot_B.SelectedIndex = 0;
                cmb_getImpulseSlot.SelectedIndex = 0;

                Stats.SetStat_Mode();

                highlevelwindow.CreateView();
                highlevelwindow.UpdateActiveSlot();

                // Clock calibration is applied with the clock field before slot modes and sample
                // sizes are set.
                uarttransferclass.Clock_calibration1(clock);

                // Both slots are set to "Coolidge" mode with a sample size of 4.
                uarttransferclass.current_modeA = "Coolidge";
                uarttransferclass.current_modeB = "Coolidge";
                uarttransferclass.samplesize_A = 4;
                uarttransferclass.samplesize_B = 4;

                // Clears the channel 3, channel 4 and L2 flags for both slots, overriding any
                // channel 3 flags set true in the chip branch above.
                uarttransferclass.is_ch3_Achecked = false;
                uarttransferclass.is_ch4_Achecked = false;
                uarttransferclass.is_L2_Achecked = false;

                uarttransferclass.is_ch3_Bchecked = false;
                uarttransferclass.is_ch4_Bchecked = false;
                uarttransferclass.is_L2_Bchecked = false;

                // In OPTICAL mode both rolling buffers become 300, offsets are cleared on all
                // three time graphs, and the new size is pushed to them. The ROR graph takes its
                // own rollingBufferSizeROR.
                if (System.Configuration.ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                    multi_RollingBufferSize = 300;
                    RollingBufferSize = (int)300;
                    toolStripLog.BackColor = Color.White;
                    zedGraph_ADPD.IsQoffset = false;
                    zedGraph_ADPD.IsStatsOffset = false;
                    zedGraph_double_slot.IsQoffset = false;
                    zedGraph_double_slot.IsStatsOffset = false;
                    zedGraph_multislot.IsQoffset = false;
                    zedGraph_multislot.IsStatsOffset = false;
                    zedGraph_multislot.SampleCountValue = zedGraph_ADPD.SampleCountValue = zedGraph_double_slot.SampleCountValue = RollingBufferSize; ;
                    zedGraph_ROR.SampleCountValue = rollingBufferSizeROR;
                    uarttransferclass.unitTypeECG = 0;
                }

                // While a log file that includes the ADPD sensor is open, slot-mode changes are
                // disabled and the user is warned; the view still opens.
                if (uarttransferclass.is_LogfileOpen && uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION"))
                {
                    btn_setslotmode.Enabled = false;
                    MetroMessageBox.Show(this, "Some of the ADPD Configuration cannot be changed during logging is in progress.\nPlease uncheck the ADPD in logging to change the ADPD configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // The overlap combo shows 0 when overlap is off and 1 when it is on. It is left
                // unchanged when OprSelect is true.
                if (is_overlap_enabled == false && OprSelect == false)
                {
                    cmbOverlapOpr.SelectedIndex = 0;
                }
                else if (is_overlap_enabled == true && OprSelect == false)
                {
                    cmbOverlapOpr.SelectedIndex = 1;
                }
                else { }
               
                // Index 2 can only come from an earlier selection, since neither branch above sets
                // it; in that case math mode is switched on.
                if (cmbOverlapOpr.SelectedIndex == 2)
                { uarttransferclass.is_Math = true; }
                panel1.Select();
                GraphRedraw();
                UpdateUVParameter();

                ZedgraphScaleUnitInitialize();

                RefreshSlotSelection();
                // Slot-selection checkbox changes are routed back to cb_SlotX_CheckedChanged, and
                // sample-rate changes in the high-level window go to OnSampleRateChanged.
                m_slotselection.del_cb_slotX = new SlotSelection.cb_SlotX_CheckedChanged(cb_SlotX_CheckedChanged);
                highlevelwindow.del_OnSampleRateChanged = new HighLevelADPDCL.OnSampleRateChangedDelegate(OnSampleRateChanged);
                UpdateMultiSlotBuffer();

                // Filter properties are initialised before the items are added, and the first
                // filter is then selected.
                filter_property_inst.InitFilterProperty();
                AddFilterItems();
                if (cmb_Filter.Items.Count > 0)
                {
                    cmb_Filter.SelectedIndex = 0;
                }
                else
                {
                    cmb_Filter.SelectedIndex = 0;

                }
                cmb_PDSelect.SelectedIndex = 0;
                cmb_CHSelect.SelectedIndex = 1;
                // The Time View tab is removed before the multislot tab is set up, even though
                // m_CurrentTabName still holds "Time View".
                tabXYIGraphControl.TabPages.Remove(tab_TimeView);

                SetMultiSlotTab();
                if (m_slotselection == null)
                {
                    m_slotselection = SlotSelection.Instance;
                }
                m_slotselection.Show();
                // Walks the four slots. Because == binds tighter than &, the test is
                // active_slot[i] && !low_power[i]. Only slots 0 and 2 are acted on. Each slot owns
                // six slot_List entries, so slot 2 uses entries 13 and, when channel_num is 3,
                // also 16. Each entry is checked and then passed directly to the handler.
                for (int i = 0; i < 4; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i] & uarttransferclass.cl_settings.low_power[i] == false)
                    {
                        if (i == 0 || i == 2)
                        {

                            slot_List[i * 6 + 1].CheckboxState = CheckBox_ThreeState.CheckBox_State.CHECKED;
                            cb_SlotX_CheckedChanged(slot_List[i * 6 + 1]);
                            if (uarttransferclass.cl_settings.channel_num[i] == 3)
                            {
                                slot_List[i * 6 + 4].CheckboxState = CheckBox_ThreeState.CheckBox_State.CHECKED;
                                cb_SlotX_CheckedChanged(slot_List[i * 6 + 4]);
                            }

                        }
                    }
                }
                // The graph controls are resized last, after the tabs and slot checkboxes have
                // been settled.
                ResizeGraphControl();

            }
            catch (Exception ex)
            {
                // Only the exception message reaches the console; execution then falls through to
                // return true.
                Console.WriteLine(ex.Message);
            }

            return true;

        }
    }


}
