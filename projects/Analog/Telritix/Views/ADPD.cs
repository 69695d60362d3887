/*
 * Lets the user pick sampling modes for two sensor slots (A and B), push them to the device, and
 * keep the graphs, statistics and operation source lists in step. Changing either slot combo box
 * or the cutoff text only turns controls red to mark a pending change. Clicking the set button
 * maps each combo's text to a SLOT_MODE value and a mode string on uarttransferclass, enables or
 * hides slot controls, and resizes the graph columns through Slot_UI_Update. It then sends the
 * slot setting, stopping and restarting streaming first if playback is running, and refreshes the
 * high-level window and stats. RefreshList runs last because it reads the
 * current_modeA/current_modeB strings written earlier in that click.
 */
#region USING_DIRECTIVES

using System;
using MetroFramework.Forms;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Windows.Forms;
using System.Drawing;
using Telritix;
using Telritix.Interface;
using Telritix.UtilityClass;
using System.Collections.Generic;
using System.Threading;
using ZedGraph;
using MetroFramework;
using Telritix.NetworkTransferClass;
using System.Text.RegularExpressions;

#endregion
namespace Telritix.Views
{
    [Export(typeof(IViewsInterface))]
    public partial class ADPD : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Rebuilds the four operation source lists from the stored slot modes. Slot A's entries
        /// come first and every A branch starts with "No source"; slot B's entries are appended
        /// after them. For example, A = ADPDDrv_4CH_16 and B = ADPDDrv_SUM_32 gives "No source,
        /// SA_Ch1, SA_Ch2, SA_Ch3, SA_Ch4, SB_Sum" in each list.
        /// </summary>
        public void RefreshList()
        {
            // Clearing first keeps repeated calls from piling up duplicate entries.
            m_Operation.cmbSource0.Items.Clear();
            m_Operation.cmbSource1.Items.Clear();
            m_Operation.cmbSource2.Items.Clear();
            m_Operation.cmbSource3.Items.Clear();
            // At least one slot is on. When A is off but B is on, A's default branch still
            // supplies the leading "No source" entry.
            if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" || uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
            {
                switch (uarttransferclass.current_modeA)
                {
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":
                        m_Operation.cmbSource0.Items.AddRange(new object[] { "No source", "SA_Ch1", "SA_Ch2", "SA_Ch3", "SA_Ch4" });
                        m_Operation.cmbSource1.Items.AddRange(new object[] { "No source", "SA_Ch1", "SA_Ch2", "SA_Ch3", "SA_Ch4" });
                        m_Operation.cmbSource2.Items.AddRange(new object[] { "No source", "SA_Ch1", "SA_Ch2", "SA_Ch3", "SA_Ch4" });
                        m_Operation.cmbSource3.Items.AddRange(new object[] { "No source", "SA_Ch1", "SA_Ch2", "SA_Ch3", "SA_Ch4" });
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":
                        m_Operation.cmbSource0.Items.AddRange(new object[] { "No source", "SA_Sum" });
                        m_Operation.cmbSource1.Items.AddRange(new object[] { "No source", "SA_Sum" });
                        m_Operation.cmbSource2.Items.AddRange(new object[] { "No source", "SA_Sum" });
                        m_Operation.cmbSource3.Items.AddRange(new object[] { "No source", "SA_Sum" });
                        break;
                    default:
                        m_Operation.cmbSource0.Items.AddRange(new object[] { "No source" });
                        m_Operation.cmbSource1.Items.AddRange(new object[] { "No source" });
                        m_Operation.cmbSource2.Items.AddRange(new object[] { "No source" });
                        m_Operation.cmbSource3.Items.AddRange(new object[] { "No source" });
                        break;
                }

                // B adds no "No source" entry of its own, so each list holds that entry once, from
                // A's switch, and B's default branch adds nothing.
                switch (uarttransferclass.current_modeB)
                {
                    case "ADPDDrv_4CH_16":
                    case "ADPDDrv_4CH_32":

                        m_Operation.cmbSource0.Items.AddRange(new object[] { "SB_Ch1", "SB_Ch2", "SB_Ch3", "SB_Ch4" });
                        m_Operation.cmbSource1.Items.AddRange(new object[] { "SB_Ch1", "SB_Ch2", "SB_Ch3", "SB_Ch4" });
                        m_Operation.cmbSource2.Items.AddRange(new object[] { "SB_Ch1", "SB_Ch2", "SB_Ch3", "SB_Ch4" });
                        m_Operation.cmbSource3.Items.AddRange(new object[] { "SB_Ch1", "SB_Ch2", "SB_Ch3", "SB_Ch4" });
                        break;
                    case "ADPDDrv_SUM_16":
                    case "ADPDDrv_SUM_32":

                        m_Operation.cmbSource0.Items.AddRange(new object[] { "SB_Sum" });
                        m_Operation.cmbSource1.Items.AddRange(new object[] { "SB_Sum" });
                        m_Operation.cmbSource2.Items.AddRange(new object[] { "SB_Sum" });
                        m_Operation.cmbSource3.Items.AddRange(new object[] { "SB_Sum" });
                        break;
                    default:
                        break;
                }

                // Index 0 is "No source" in every branch above, so this resets all source pickers
                // to no source. It also resets the operation pickers and the two constants.
                m_Operation.cmbSource0.SelectedIndex = 0;
                m_Operation.cmbSource1.SelectedIndex = 0;
                m_Operation.cmbSource2.SelectedIndex = 0;
                m_Operation.cmbSource3.SelectedIndex = 0;
                m_Operation.cmbOperation0.SelectedIndex = 0;
                m_Operation.cmbOperation1.SelectedIndex = 0;
                m_Operation.cmbOperation2.SelectedIndex = 0;
                m_Operation.nupConstant2.Value = 0;
                m_Operation.nupConstant3.Value = 0;
            }
            else
            {
                // Both slots are off, so each list holds only "No source". The selections and
                // constants are left as they were.
                m_Operation.cmbSource0.Items.AddRange(new object[] { "No source" });
                m_Operation.cmbSource1.Items.AddRange(new object[] { "No source" });
                m_Operation.cmbSource2.Items.AddRange(new object[] { "No source" });
                m_Operation.cmbSource3.Items.AddRange(new object[] { "No source" });
            }

        }
        #region DEFAULT_VIEW_MEMBERS
        /// <summary>
        /// Applies the pending slot A/B selections to the device and the view.
        /// </summary>
        private void btn_setslotmode_Click(object sender, EventArgs e)
        {
            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD_APP;
            SlotfrUpdated = false;
            is_both_slot_off = false;
            cb_DC_Control.Checked = false;
            FFT_Pane_A.GraphObjList.Clear();
            FFT_Pane_B.GraphObjList.Clear();
            Cursor.Current = Cursors.WaitCursor;
            // Red is the pending-change marker set by the combo and cutoff handlers, so stats are
            // blanked only when something was actually changed.
            if (btn_setslotmode.ForeColor == Color.Red)
                Stats.blank_data();
            cmb_SlotModeA.ForeColor = Color.Black;
            cmb_SlotModeB.ForeColor = Color.Black;
            btn_setslotmode.ForeColor = Color.Black;
            // The overlap picker is re-enabled only while not playing. A slot set to OFF below
            // disables it again.
            if (!m_driverclass.is_adpd_playclicked)
                cmbOverlapOpr.Enabled = true;
            // With the OPTICAL setting, an unchanged pair of modes returns here before any command
            // is sent. The red markers have already been turned black and the FFT annotations
            // cleared by this point.
            if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
            {
                if (uarttransferclass.current_modeA == cmb_SlotModeA.Text && uarttransferclass.current_modeB == cmb_SlotModeB.Text)
                {
                    Cursor.Current = Cursors.Default;
                    panel1.Select();
                    return;
                }
            }
            // Text that matches none of the five names leaves slot A's stored mode and controls
            // unchanged. The string stored here is what RefreshList and the early-return check
            // compare.
            if (cmb_SlotModeA.Text == "ADPDDrv_4CH_16")
            {
                uarttransferclass.m_slotmode_A = M2M_UARTTransferClass.SLOT_MODE.ADPDDRV_SLOTMODE_4CH_16BIT;
                uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
                slota_enable();
                visible_true_slotA();
                cb_ch1_A.Text = "CH1";
            }
            else if (cmb_SlotModeA.Text == "ADPDDrv_4CH_32")
            {
                uarttransferclass.m_slotmode_A = M2M_UARTTransferClass.SLOT_MODE.ADPDDRV_SLOTMODE_4CH_32BIT;
                uarttransferclass.current_modeA = "ADPDDrv_4CH_32";
                slota_enable();

                visible_true_slotA();
                cb_ch1_A.Text = "CH1";
            }
            else if (cmb_SlotModeA.Text == "ADPDDrv_SUM_16")
            {
                uarttransferclass.m_slotmode_A = M2M_UARTTransferClass.SLOT_MODE.ADPDDRV_SLOTMODE_SUM_16BIT;
                uarttransferclass.current_modeA = "ADPDDrv_SUM_16";
                slota_enable();
                // Sum modes call sum_a instead of visible_true_slotA. They also relabel the first
                // channel box with the sum's bit width.
                sum_a();
                cb_ch1_A.Text = "SUM 16 bit";
            }
            else if (cmb_SlotModeA.Text == "ADPDDrv_SUM_32")
            {
                uarttransferclass.m_slotmode_A = M2M_UARTTransferClass.SLOT_MODE.ADPDDRV_SLOTMODE_SUM_32BIT;

                uarttransferclass.current_modeA = "ADPDDrv_SUM_32";
                slota_enable();
                sum_a();
                cb_ch1_A.Text = "SUM 32 bit";

            }
            else if (cmb_SlotModeA.Text == "ADPDDrv_SLOT_OFF")
            {
                // Turning a slot off drops an "Overlap" or "Operation" view back to index 0.
                // During playback it also redraws the curves with ZedgraphCurve.
                uarttransferclass.m_slotmode_A = M2M_UARTTransferClass.SLOT_MODE.ADPDDRV_SLOTMODE_OFF;
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                slota_disable();
                cmbOverlapOpr.Enabled = false;
                if (!m_driverclass.is_adpd_playclicked && (cmbOverlapOpr.Text == "Overlap" || cmbOverlapOpr.Text == "Operation"))
                {
                    cmbOverlapOpr.SelectedIndex = 0;
                }
                else if (m_driverclass.is_adpd_playclicked && (cmbOverlapOpr.Text == "Overlap" || cmbOverlapOpr.Text == "Operation"))
                {
                    cmbOverlapOpr.SelectedIndex = 0;
                    ZedgraphCurve();
                }
            }
            // Mirrors slot A but uses the _B enum members. The OFF case is the exception and
            // shares ADPDDRV_SLOTMODE_OFF.
            if (cmb_SlotModeB.Text == "ADPDDrv_4CH_16")
            {
                uarttransferclass.m_slotmode_B = M2M_UARTTransferClass.SLOT_MODE.ADPDDRV_SLOTMODE_4CH_16BIT_B;
                uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
                slotb_enable();

                visible_true_slotB();
                cb_ch1_B.Text = "CH1";
            }
            else if (cmb_SlotModeB.Text == "ADPDDrv_4CH_32")
            {
                uarttransferclass.m_slotmode_B = M2M_UARTTransferClass.SLOT_MODE.ADPDDRV_SLOTMODE_4CH_32BIT_B;
                uarttransferclass.current_modeB = "ADPDDrv_4CH_32";
                slotb_enable();
                visible_true_slotB();
                cb_ch1_B.Text = "CH1";
            }
            else if (cmb_SlotModeB.Text == "ADPDDrv_SUM_16")
            {
                uarttransferclass.m_slotmode_B = M2M_UARTTransferClass.SLOT_MODE.ADPDDRV_SLOTMODE_SUM_16BIT_B;
                uarttransferclass.current_modeB = "ADPDDrv_SUM_16";
                slotb_enable();
                sum_b();
                cb_ch1_B.Text = "SUM 16 bit";
            }
            else if (cmb_SlotModeB.Text == "ADPDDrv_SUM_32")
            {
                uarttransferclass.m_slotmode_B = M2M_UARTTransferClass.SLOT_MODE.ADPDDRV_SLOTMODE_SUM_32BIT_B;
                uarttransferclass.current_modeB = "ADPDDrv_SUM_32";
                slotb_enable();
                sum_b();
                cb_ch1_B.Text = "SUM 32 bit";

            }
            else if (cmb_SlotModeB.Text == "ADPDDrv_SLOT_OFF")
            {
                uarttransferclass.m_slotmode_B = M2M_UARTTransferClass.SLOT_MODE.ADPDDRV_SLOTMODE_OFF;
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                slotb_disable();
                cmbOverlapOpr.Enabled = false;
                if (!m_driverclass.is_adpd_playclicked && (cmbOverlapOpr.Text == "Overlap" || cmbOverlapOpr.Text == "Operation"))
                {
                    cmbOverlapOpr.SelectedIndex = 0;
                }
                else if (m_driverclass.is_adpd_playclicked && (cmbOverlapOpr.Text == "Overlap" || cmbOverlapOpr.Text == "Operation"))
                {
                    cmbOverlapOpr.SelectedIndex = 0;
                    ZedgraphCurve();
                }
            }
            // Layout is chosen from the combo texts and the overlap picker, not from the stored
            // mode strings.
            Slot_UI_Update();

            // While streaming, the slot change is sent between a stop and a restart, with 500 ms
            // pauses. These sleeps block the UI thread for about a second; the idle path waits 100
            // ms on each side.
            if (m_driverclass.is_adpd_playclicked)
            {
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD_APP;
                uarttransferclass.SendCommand(M2M_UARTTransferClass.UARTCommands.STREAMING_STOP);
                Thread.Sleep(500);
                uarttransferclass.set_slot();
                Thread.Sleep(500);
                uarttransferclass.SendCommand(M2M_UARTTransferClass.UARTCommands.STREAMING_START);


            }
            else
            {

                Thread.Sleep(100);
                uarttransferclass.set_slot();
                Thread.Sleep(100);

            }
            uarttransferclass.Reg_ADPD = true;

            // Resyncs the high-level window if it is open. Power figures are recomputed only when
            // its power info panel is showing.
            if (is_highlevelopen)
            {
                highlevelwindow.SlotMode_Refresh(null, null);
                if (highlevelwindow.is_PowerCalcInfo_open)
                {
                    powercalc = PowerCalculation.Instance;
                    powercalc.PowerCalc();
                }
                highlevelwindow.Reset_ODRMeasurement();
                highlevelwindow.Reset();
            }
            try
            {
                // Only during playback: reruns the thickness handler with null arguments and
                // records the current indices. The HC combo handlers revert to these indices. The
                // FFT buffers are emptied so samples from the old mode do not mix with the new
                // one.
                if (m_driverclass.is_adpd_playclicked)
                {
                    cmb_thickness_SelectedIndexChanged(null, null);
                    previous_index_A = cmb_SlotModeA.SelectedIndex;
                    previous_index_B = cmb_SlotModeB.SelectedIndex;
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
                    pFFTListA_Ch1.Clear();
                    pFFTListA_Ch2.Clear();
                    pFFTListA_Ch3.Clear();
                    pFFTListA_Ch4.Clear();
                    pFFTList_SumA.Clear();
                    pFFTListB_Ch1.Clear();
                    pFFTListB_Ch2.Clear();
                    pFFTListB_Ch3.Clear();
                    pFFTListB_Ch4.Clear();
                    pFFTList_SumB.Clear();
                    if (m_driverclass.is_statsopen)
                    {
                        Stats.offsetReset();
                    }
                }
            }
            catch (Exception A)
            {
                Console.WriteLine("Error in Thickness change.........." + A);
            }
            Stats.setstat_mode();
            if (Stats.is_stats_open)
                Stats.load_size();
            // Must follow the current_mode updates above, since RefreshList builds its entries
            // from them.
            RefreshList();
            // Clears the SD/mean updated flags and zeroes preSeqNum after the slot change.
            uarttransferclass.SlotA_SD_Mean_Updated = false;
            uarttransferclass.SlotB_SD_Mean_Updated = false;
            uarttransferclass.preSeqNum = 0;
            panel1.Select();
            Cursor.Current = Cursors.Default;
            panel1.Select();
        }

        /// <summary>
        /// Splits the slot graph and FFT tables between slot A (column 0) and slot B (column 1).
        /// Both on with "No Overlap" gives 50/50. A off gives 0.5/99.5. B off gives 100/0. Both off
        /// gives 50/50. Both on with any other overlap choice matches no branch and leaves the
        /// widths unchanged.
        /// </summary>
        public void Slot_UI_Update()
        {
            if (cmb_SlotModeA.Text != "ADPDDrv_SLOT_OFF" && cmb_SlotModeB.Text != "ADPDDrv_SLOT_OFF" && cmbOverlapOpr.Text=="No Overlap")
            {
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = (float)50;
                tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[0].Width = (float)50;

                tlp_fft.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_fft.ColumnStyles[1].Width = (float)50;
                tlp_fft.ColumnStyles[0].SizeType = SizeType.Percent;
                tlp_fft.ColumnStyles[0].Width = (float)50;


            }
            else if (cmb_SlotModeA.Text == "ADPDDrv_SLOT_OFF" && cmb_SlotModeB.Text != "ADPDDrv_SLOT_OFF")

            {
                tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[0].Width = (float)0.5;
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = (float)99.5;


                tlp_fft.ColumnStyles[0].SizeType = SizeType.Percent;
                tlp_fft.ColumnStyles[0].Width = (float)0.5;
                tlp_fft.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_fft.ColumnStyles[1].Width = (float)99.5;

            }
            else if (cmb_SlotModeA.Text != "ADPDDrv_SLOT_OFF" && cmb_SlotModeB.Text == "ADPDDrv_SLOT_OFF")
            {
                tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[0].Width = (float)100;
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = (float)0;

                tlp_fft.ColumnStyles[0].SizeType = SizeType.Percent;
                tlp_fft.ColumnStyles[0].Width = (float)100;
                tlp_fft.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_fft.ColumnStyles[1].Width = (float)0;

            }
            else if (cmb_SlotModeA.Text == "ADPDDrv_SLOT_OFF" && cmb_SlotModeB.Text == "ADPDDrv_SLOT_OFF")
            {
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = (float)50;
                tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[0].Width = (float)50;

                tlp_fft.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_fft.ColumnStyles[1].Width = (float)50;
                tlp_fft.ColumnStyles[0].SizeType = SizeType.Percent;
                tlp_fft.ColumnStyles[0].Width = (float)50;

                // Flags the both-off state, which the set button resets to false on its next
                // click, and calls the graph update with fixed arguments.
                is_both_slot_off = true;
                UpdateGraphViewADPD(1, 0, 0, 0, 0, 0, 0, 0);

            }

        }
        /// <summary>
        /// With the HC setting, index 1 is refused unless the device reports optical, and the box
        /// reverts to previous_index_A. That assignment raises this handler again, which then marks
        /// the change pending in red. Any other pick just marks the change pending.
        /// </summary>
        private void cmb_SlotModeA_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ConfigurationManager.AppSettings["VSM_TYPE"] == "HC")
            {
                if (cmb_SlotModeA.SelectedIndex == 1 && uarttransferclass.is_Optical == false)
                {
                    MetroMessageBox.Show(this, " 4Ch 32 mode is currently not supported");
                    cmb_SlotModeA.SelectedIndex = previous_index_A;
                }
                else
                {
                    btn_setslotmode.ForeColor = Color.Red;
                    cmb_SlotModeA.ForeColor = Color.Red;
                }

            }
            else
            {
                btn_setslotmode.ForeColor = Color.Red;
                cmb_SlotModeA.ForeColor = Color.Red;
            }

        }

        /// <summary>
        /// Same rules as the slot A handler, using previous_index_B.
        /// </summary>
        private void cmb_SlotModeB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ConfigurationManager.AppSettings["VSM_TYPE"] == "HC")
            {
                if (cmb_SlotModeB.SelectedIndex == 1 && uarttransferclass.is_Optical == false)
                {
                    MetroMessageBox.Show(this, " 4Ch 32 mode is currently not supported");
                    cmb_SlotModeB.SelectedIndex = previous_index_B;
                }
                else
                {
                    btn_setslotmode.ForeColor = Color.Red;
                    cmb_SlotModeB.ForeColor = Color.Red;
                }
            }
            else
            {
                btn_setslotmode.ForeColor = Color.Red;
                cmb_SlotModeB.ForeColor = Color.Red;
            }

        }

        /// <summary>
        /// Has no body; selecting an item here changes nothing.
        /// </summary>
        private void cmb_slotmode_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void num_samplecount_Validated(object sender, EventArgs e)
        {
        }

        private void zedGraph_double_slot_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the high-level window once, guarded by is_adpd_highlevel_opened. Later clicks skip
        /// the block and only bring the existing window to the front.
        /// </summary>
        private void btn_switchview_Click(object sender, EventArgs e)
        {
            if (!uarttransferclass.is_adpd_highlevel_opened)
            {
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD_APP;
                highlevelwindow = HighLevel.Instance;
                // Refresh repaints the status text now, before the sleep and the window setup
                // block the UI thread.
                ssTemplateViewText.Text = "Loading....";
                ssTemplateView.Refresh();
                Thread.Sleep(500);
                Cursor.Current = Cursors.WaitCursor;
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                    // With the OPTICAL setting, after the window was closed, register values are
                    // reloaded into it if it still exists, and the closed flag is cleared.
                    if (is_formclosed)
                    {
                        if (!highlevelwindow.IsDisposed)
                        {
                            m_rc.UpdateRegisterView("All", true);
                            highlevelwindow.RefreshViewControl();
                        }
                        is_formclosed = false;
                    }
                }
                is_highlevelopen = true;
                uarttransferclass.is_adpd_formclosed = false;

                // The window is shown before it is loaded with the slot modes, config file name
                // and colors.
                highlevelwindow.Show();

                highlevelwindow.Reset_ODRMeasurement();
                highlevelwindow.SlotMode_Refresh(null, null);
                highlevelwindow.lbl_cfg.Text = uarttransferclass.cfg_file;
                highlevelwindow.lbl_cfg.Refresh();
                highlevelwindow.RefreshViewControl();
                highlevelwindow.Highlevel_color_change();
                uarttransferclass.is_adpd_highlevel_opened = true;
                // Restores the status text to reflect whether playback is running.
                if (is_play_started)
                {
                    ssTemplateViewText.Text = "Playing...";

                }
                else
                {
                    ssTemplateViewText.Text = "";

                }
                Cursor.Current = Cursors.Default;

            }
            panel1.Select();
            highlevelwindow.BringToFront();


        }

        private void cb_HPF_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void ADPD_Load(object sender, EventArgs e)
        {

        }

        private void groupBox3_Enter_1(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Swallows '-' so the FFT sample count cannot be typed negative. On Enter, an empty box is
        /// refilled with the last accepted value. The box's text is then stored as the new
        /// fallback; for example, clearing "256" and pressing Enter restores "256".
        /// </summary>
        private void num_FFTSamples_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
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

        /// <summary>
        /// On Enter, clears the active control so the box loses focus. Otherwise only digits,
        /// backspace and '.' get through.
        /// </summary>
        private void tb_LowerCutOffFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    this.ActiveControl = null;
                }
                else
                {

                    // The key is tested alone, so the regex matches one digit. "\b" here is the
                    // backspace character inside a regular C# string, not a regex word boundary.
                    if (!Regex.IsMatch(e.KeyChar.ToString(), @"\A\b[0-9]+\b\Z") && !e.KeyChar.ToString().Contains("\b") && e.KeyChar != '.')
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }

            catch
            {

            }
        }

        /// <summary>
        /// Any edit marks the cutoff as pending in red and enables both buttons that can apply it.
        /// </summary>
        private void tb_LowerCutOffFreq_TextChanged(object sender, EventArgs e)
        {
            tb_LowerCutOffFreq.ForeColor = Color.Red;
            btn_setslotmode.Enabled = true;
            btn_apply.Enabled = true;
        }

        #endregion
    }
}
