/*
 * Turns the two slot choices for plot A and plot B into display and streaming state, then arranges
 * the graph area to match. GraphGUI_Update handles one plot after the other: it sets the pane
 * title, stores the stream slot number and a short status code on uarttransferclass, and reads
 * that slot's register to decide whether the extra dark/signal/lit checkboxes show and which
 * decimation value is used. slot_Graph_Disp then reads the two slot combo boxes and the overlap
 * choice. It sets the current mode strings, the enable checkboxes, the Y-axis visibility and the
 * column widths of tlp_graph_slot. Both methods write shared state that other parts of the program
 * read: uarttransferclass fields and highlevelwindow decimation values.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ZedGraph;
using MetroFramework.Controls;

namespace Analog.Views
{
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Expects the plot strings "PLOT_OFF" or "SLOT_A" through "SLOT_L". Any other string
        /// matches no case, so that plot's title, slot number and status code stay as they were,
        /// and only the label and checkbox steps below run.
        /// </summary>
        private void GraphGUI_Update(string plotA, string plotB)
        {
            try
            {
                // Stays 0 unless a slot case reads a register, so PLOT_OFF or an unknown string
                // always leads to the hidden-checkbox branch.
                int ch_enable_a = 0;
                int ch_enable_b = 0;
                // Starts as "None", so an unmatched plotA shows "None" in lbl_modeA. PLOT_OFF sets
                // it to an empty string.
                string mode_a = "None";
                // Each slot case replaces this array with the four bytes from
                // BitConverter.GetBytes(int); this two-byte array only survives for PLOT_OFF or an
                // unmatched string, where it is never used.
                byte[] registerAddress=new byte[2];
                // Taken again on every call, so the decimation setters and the opmode lookup below
                // always act on the current singleton instance.
                highlevelwindow = HighLevelADPDCL.Instance;
                // Both selections are recorded before any register access, so they are kept even
                // if a later step throws and is swallowed by the catch.
                prev_index_getSlot_A = plotA;
                prev_index_getSlot_B = plotB;

                /*Slot selection for CH1-Stream1-Graph1*/
                switch (plotA)
                {
                    // Turning plot A off sets slot number 0 and decimation 0, then unchecks and
                    // disables the slot A enable checkbox. The PLOT_OFF guards after the switch
                    // keep decimation at 0.
                    case "PLOT_OFF":
                        DataXYPane.Title.Text = "Plot A vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 0;
                        highlevelwindow.Sampling_DecimateA = 0;
                        mode_a = "";
                        uarttransferclass.sts_plot_a = "PLOT_OFF";
                        cb_enableSlotA.Checked = false;
                        cb_enableSlotA.Enabled = false;
                        break;
                    // Each slot case follows one pattern: slot number n from 1 to 12, register
                    // address 256 + 32 × (n − 1), and the status code "S" plus the slot letter.
                    // For example, SLOT_E has n = 5 and address 256 + 128 = 384.
                    case "SLOT_A":
                        DataXYPane.Title.Text = "SLOT_A vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 1;
                        registerAddress = System.BitConverter.GetBytes(256);
                        // The raw register value is read first and reduced with getBitValues(…,
                        // 14, 14) two lines later. Only a result of exactly 1 counts as enabled in
                        // the test after the switch.
                        ch_enable_a = GetRegValue(registerAddress);
                        // The opmode text comes from highlevelwindow and is only shown in
                        // lbl_modeA; it has no effect on decimation or checkbox state.
                        mode_a = highlevelwindow.Slot_Opmode_determination('A');
                        ch_enable_a = m_bvc.getBitValues(ch_enable_a, 14, 14);
                        uarttransferclass.sts_plot_a = "SA";

                        break;
                    case "SLOT_B":
                        DataXYPane.Title.Text = "SLOT_B vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 2;
                        registerAddress = System.BitConverter.GetBytes(288);
                        ch_enable_a = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('B');
                        ch_enable_a = m_bvc.getBitValues(ch_enable_a, 14, 14);
                        uarttransferclass.sts_plot_a = "SB";
                        break;
                    case "SLOT_C":
                        DataXYPane.Title.Text = "SLOT_C vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 3;
                        registerAddress = System.BitConverter.GetBytes(320);
                        ch_enable_a = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('C');
                        ch_enable_a = m_bvc.getBitValues(ch_enable_a, 14, 14);
                        uarttransferclass.sts_plot_a = "SC";

                        break;
                    case "SLOT_D":
                        DataXYPane.Title.Text = "SLOT_D vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 4;
                        registerAddress = System.BitConverter.GetBytes(352);
                        ch_enable_a = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('D');
                        ch_enable_a = m_bvc.getBitValues(ch_enable_a, 14, 14);
                        uarttransferclass.sts_plot_a = "SD";

                        break;
                    case "SLOT_E":
                        DataXYPane.Title.Text = "SLOT_E vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 5;
                        registerAddress = System.BitConverter.GetBytes(384);
                        ch_enable_a = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('E');
                        ch_enable_a = m_bvc.getBitValues(ch_enable_a, 14, 14);
                        uarttransferclass.sts_plot_a = "SE";
                        break;
                    case "SLOT_F":
                        DataXYPane.Title.Text = "SLOT_F vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 6;
                        registerAddress = System.BitConverter.GetBytes(416);
                        ch_enable_a = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('F');
                        ch_enable_a = m_bvc.getBitValues(ch_enable_a, 14, 14);
                        uarttransferclass.sts_plot_a = "SF";

                        break;
                    case "SLOT_G":
                        DataXYPane.Title.Text = "SLOT_G vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 7;
                        registerAddress = System.BitConverter.GetBytes(448);
                        ch_enable_a = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('G');
                        ch_enable_a = m_bvc.getBitValues(ch_enable_a, 14, 14);
                        uarttransferclass.sts_plot_a = "SG";
   
                        break;
                    case "SLOT_H":
                        DataXYPane.Title.Text = "SLOT_H vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 8;
                        registerAddress = System.BitConverter.GetBytes(480);
                        ch_enable_a = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('H');
                        ch_enable_a = m_bvc.getBitValues(ch_enable_a, 14, 14);
                        uarttransferclass.sts_plot_a = "SH";
                        break;
                    case "SLOT_I":
                        DataXYPane.Title.Text = "SLOT_I vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 9;
                        registerAddress = System.BitConverter.GetBytes(512);
                        ch_enable_a = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('I');
                        ch_enable_a = m_bvc.getBitValues(ch_enable_a, 14, 14);
                        uarttransferclass.sts_plot_a = "SI";
                        break;
                    case "SLOT_J":
                        DataXYPane.Title.Text = "SLOT_J vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 10;
                        registerAddress = System.BitConverter.GetBytes(544);
                        ch_enable_a = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('J');
                        ch_enable_a = m_bvc.getBitValues(ch_enable_a, 14, 14);
                        uarttransferclass.sts_plot_a = "SJ";
                        break;
                    case "SLOT_K":
                        DataXYPane.Title.Text = "SLOT_K vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 11;
                        registerAddress = System.BitConverter.GetBytes(576);
                        ch_enable_a = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('K');
                        ch_enable_a = m_bvc.getBitValues(ch_enable_a, 14, 14);
                        uarttransferclass.sts_plot_a = "SK";
                        break;
                    case "SLOT_L":
                        DataXYPane.Title.Text = "SLOT_L vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum =12;
                        registerAddress = System.BitConverter.GetBytes(608);
                        ch_enable_a = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('L');
                        ch_enable_a = m_bvc.getBitValues(ch_enable_a, 14, 14);
                        uarttransferclass.sts_plot_a = "SL";
                        break;
                  

                }
                // Written after the switch, so PLOT_OFF gives an empty label and an unmatched
                // string gives "None".
                lbl_modeA.Text = mode_a;
                // If bit 14 is set for the chosen slot, the three second-channel checkboxes for
                // stream 1 are shown and plot A decimation is 2. Otherwise they are hidden and
                // unchecked and decimation is 1.
                if (ch_enable_a == 1)
                {
                    cb_ch2_strm1_dark2.Visible = true;
                    cb_ch2_strm1_signal2.Visible = true;
                    cb_ch2_strm1_lit2.Visible = true;
                    ch_enable_a = 0;
                    // The guard keeps the 0 set by the PLOT_OFF case. Without it, an off plot
                    // would get a nonzero decimation.
                    if (plotA!="PLOT_OFF")
                    highlevelwindow.Sampling_DecimateA = 2;
                }
                else
                {
                    // The checkboxes are unchecked as well as hidden, so no option stays selected
                    // while it is invisible.
                    cb_ch2_strm1_dark2.Visible = false;
                    cb_ch2_strm1_signal2.Visible = false;
                    cb_ch2_strm1_lit2.Visible = false;
                    cb_ch2_strm1_dark2.Checked = false;
                    cb_ch2_strm1_signal2.Checked = false;
                    cb_ch2_strm1_lit2.Checked = false;
                    if (plotA != "PLOT_OFF")
                    highlevelwindow.Sampling_DecimateA = 1;
                }


                /*Slot selection for CH2 */
                switch (plotB)
                {
                    // Plot B off mirrors plot A off: slot number 0, decimation 0, and the slot B
                    // enable checkbox unchecked and disabled. Its status code is "PLOT2_OFF", not
                    // "PLOT_OFF".
                    case "PLOT_OFF":
                        DataXYPane_Double_Slot.Title.Text = "Plot B vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 0;
                        highlevelwindow.Sampling_DecimateB = 0;
                        uarttransferclass.sts_plot_b = "PLOT2_OFF";
                        cb_enableSlotB.Checked = false;
                        cb_enableSlotB.Enabled = false;
                        // mode_a is reused here to carry plot B's label text. After PLOT_OFF the B
                        // label is empty, and for an unmatched plotB it keeps whatever plot A's
                        // switch left in it.
                        mode_a = "";
                        break;
                    // The same register addresses and bit-14 test as plot A are used. Only the
                    // order of the title and register steps differs in this case, which does not
                    // change the outcome.
                    case "SLOT_A":
                        registerAddress = System.BitConverter.GetBytes(256);
                        ch_enable_b = GetRegValue(registerAddress);
                        // The opmode for plot B overwrites the plot A text, which has already been
                        // copied to lbl_modeA, so lbl_modeA is not affected.
                        mode_a = highlevelwindow.Slot_Opmode_determination('A');
                        DataXYPane_Double_Slot.Title.Text = "SLOT_A vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 1;
                        ch_enable_b = m_bvc.getBitValues(ch_enable_b, 14, 14);
                        uarttransferclass.sts_plot_b = "SA";
                        break;
                    case "SLOT_B":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_B vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 2;
                        registerAddress = System.BitConverter.GetBytes(288);
                        ch_enable_b = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('B');
                        ch_enable_b = m_bvc.getBitValues(ch_enable_b, 14, 14);
                        uarttransferclass.sts_plot_b = "SB";
                        break;
                    case "SLOT_C":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_C vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 3;
                        registerAddress = System.BitConverter.GetBytes(320);
                        ch_enable_b = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('C');
                        ch_enable_b = m_bvc.getBitValues(ch_enable_b, 14, 14);
                        uarttransferclass.sts_plot_b = "SC";
                        break;
                    case "SLOT_D":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_D vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 4;
                        registerAddress = System.BitConverter.GetBytes(352);
                        ch_enable_b = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('D');
                        ch_enable_b = m_bvc.getBitValues(ch_enable_b, 14, 14);
                        uarttransferclass.sts_plot_b = "SD";
                        break;
                    case "SLOT_E":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_E vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 5;
                        registerAddress = System.BitConverter.GetBytes(384);
                        ch_enable_b = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('E');
                        ch_enable_b = m_bvc.getBitValues(ch_enable_b, 14, 14);
                        uarttransferclass.sts_plot_b = "SE";
                        break;
                    case "SLOT_F":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_F vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 6;
                        registerAddress = System.BitConverter.GetBytes(416);
                        ch_enable_b = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('F');
                        ch_enable_b = m_bvc.getBitValues(ch_enable_b, 14, 14);
                        uarttransferclass.sts_plot_b = "SF";
                        break;
                    case "SLOT_G":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_G vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 7;
                        registerAddress = System.BitConverter.GetBytes(448);
                        ch_enable_b = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('G');
                        ch_enable_b = m_bvc.getBitValues(ch_enable_b, 14, 14);
                        uarttransferclass.sts_plot_b = "SG";
                        break;
                    case "SLOT_H":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_H vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 8;
                        registerAddress = System.BitConverter.GetBytes(480);
                        ch_enable_b = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('H');
                        ch_enable_b = m_bvc.getBitValues(ch_enable_b, 14, 14);
                        uarttransferclass.sts_plot_b = "SH";
                        break;
                    case "SLOT_I":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_I vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 9;
                        registerAddress = System.BitConverter.GetBytes(512);
                        ch_enable_b = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('I');
                        ch_enable_b = m_bvc.getBitValues(ch_enable_b, 14, 14);
                        uarttransferclass.sts_plot_b = "SI";
                        break;
                    case "SLOT_J":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_J vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 10;
                        registerAddress = System.BitConverter.GetBytes(544);
                        ch_enable_b = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('J');
                        ch_enable_b = m_bvc.getBitValues(ch_enable_b, 14, 14);
                        uarttransferclass.sts_plot_b = "SJ";
                        break;
                    case "SLOT_K":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_K vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 11;
                        registerAddress = System.BitConverter.GetBytes(576);
                        ch_enable_b = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('K');
                        ch_enable_b = m_bvc.getBitValues(ch_enable_b, 14, 14);
                        uarttransferclass.sts_plot_b = "SK";
                        break;
                    case "SLOT_L":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_L vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 12;
                        registerAddress = System.BitConverter.GetBytes(608);
                        ch_enable_b = GetRegValue(registerAddress);
                        mode_a = highlevelwindow.Slot_Opmode_determination('L');
                        ch_enable_b = m_bvc.getBitValues(ch_enable_b, 14, 14);
                        uarttransferclass.sts_plot_b = "SL";
                        break;
                   

                }
                // Shows the text chosen in plot B's switch, or what plot A left in mode_a if plotB
                // matched no case.
                lbl_modeB.Text = mode_a;
                // ch_enable_b can only be 1 when plotB named a slot, so this branch never runs for
                // PLOT_OFF.
                if (ch_enable_b == 1)
                {
                    cb_ch2_strm2_dark2.Visible = true;
                    cb_ch2_strm2_signal2.Visible = true;
                    cb_ch2_strm2_lit2.Visible = true;
                    // When both plots show the same slot, Sampling_DecimateB is not written at all
                    // and keeps its previous value. For example, "SLOT_C" for both leaves it as it
                    // was.
                    if (plotA != plotB)
                    highlevelwindow.Sampling_DecimateB = 2;
                }
                else
                {
                    // Hides and unchecks the stream 2 second-channel checkboxes, the same as the
                    // plot A branch.
                    cb_ch2_strm2_dark2.Visible = false;
                    cb_ch2_strm2_signal2.Visible = false;
                    cb_ch2_strm2_lit2.Visible = false;
                    cb_ch2_strm2_dark2.Checked = false;
                    cb_ch2_strm2_signal2.Checked = false;
                    cb_ch2_strm2_lit2.Checked = false;
                    // Decimation 1 is only set when plot B is on and shows a different slot from
                    // plot A. PLOT_OFF keeps 0, and the same slot leaves the value unchanged.
                    if(plotB != "PLOT_OFF" && plotA != plotB)
                    highlevelwindow.Sampling_DecimateB = 1;
                }
                // In overlap mode both plots share DataXYPane, so its title names both slots, e.g.
                // "SLOT_A,SLOT_C vs Time". This test reads the combo box texts rather than the
                // plotA and plotB parameters.
                if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF" && cmbOverlapOpr.Text == overLap)
                {
                    DataXYPane.Title.Text = (cmb_getSlot_A.Text) + "," + (cmb_getSlot_B.Text) + " vs Time";
                }

            }
            catch (Exception ex)
            {
                // A failure only writes its message to the console. Any titles, slot numbers or
                // checkbox changes made before the failure stay in place.
                Console.WriteLine(ex.Message);
            }
        }

       

        /// <summary>
        /// The layout is chosen from four cases of the two slot combo boxes, and within each, from
        /// the overlap combo text. If that text equals neither overLap nor noOverLap, only the mode
        /// strings and checkboxes change and the column widths stay as they were.
        /// </summary>
        public void slot_Graph_Disp()
        {


            // Both plots on: both streams are marked "Coolidge" and both enable checkboxes are
            // checked.
            if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
            {
                uarttransferclass.current_modeA = "Coolidge";
                uarttransferclass.current_modeB = "Coolidge";
                // The overlap choice can only be changed while is_adpd_playclicked is false.
                // Otherwise its enabled state is left as it was.
                if (!m_driverclass.is_adpd_playclicked) cmbOverlapOpr.Enabled = true;
                cb_enableSlotA.Checked = true;
                cb_enableSlotB.Checked = true;

                // Side by side: the two table columns are split 50/50, DataXYPane shows its
                // primary Y axis, and its extra Y axes 1 and 2 are hidden.
                if (cmbOverlapOpr.Text == noOverLap)
                {
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 50;
                    DataXYPane.YAxis.IsVisible = true;//Visible graph A
                    DataXYPane.YAxisList[1].IsVisible = false;//Hide graph B
                    // Indexes 1 and 2 require DataXYPane to already have at least three Y axes in
                    // its YAxisList.
                    DataXYPane.YAxisList[2].IsVisible = false;
                    tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[0].Width = 50;
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 50;
                }
               
                else if (cmbOverlapOpr.Text == overLap)
                {
                    // Overlap: column 1 collapses to 0% and column 0 takes 100%, so one pane holds
                    // both plots. Its primary Y axis is hidden and extra Y axes 1 and 2 are shown.
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 0;
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = true;
                    DataXYPane.YAxisList[2].IsVisible = true;
                    tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[0].Width = 100;
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 0;
                }
            }
            else if (cmb_getSlot_A.Text == "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
            {
                
                // Only plot B is on, so stream A is marked "ADPDDrv_SLOT_OFF" and stream B
                // "Coolidge".
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                uarttransferclass.current_modeB = "Coolidge";
               
                if (cmbOverlapOpr.Text == noOverLap)
                {
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 50;
                    DataXYPane.YAxis.IsVisible = true;//Visible graph A
                    DataXYPane.YAxisList[1].IsVisible = false;//Hide graph B
                    DataXYPane.YAxisList[2].IsVisible = false;//Hide graph B
                    tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                    // With A off and no overlap, column 0 shrinks to 0.5% and column 1 takes
                    // 99.5%, so column 1 fills almost all of the width.
                    tlp_graph_slot.ColumnStyles[0].Width = 0.5f;
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 99.5f;
                }
              
                else if (cmbOverlapOpr.Text == overLap)
                {
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 0;
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = true;
                    DataXYPane.YAxisList[2].IsVisible = true;
                    tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[0].Width = 100;
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 0;
                }
                // The enable checkboxes follow the combo boxes, checked only for the plot that is
                // on. They are set after the layout is chosen.
                cb_enableSlotA.Checked = false;
                cb_enableSlotB.Checked = true;
                if (!m_driverclass.is_adpd_playclicked) cmbOverlapOpr.Enabled = true;
            }

            else if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text == "PLOT_OFF")
            {
                // Only plot A is on, so the mode strings are the reverse of the previous case.
                uarttransferclass.current_modeA ="Coolidge";
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                
                if (cmbOverlapOpr.Text == noOverLap)
                {
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 50;
                    DataXYPane.YAxis.IsVisible = true;//Visible graph A
                    DataXYPane.YAxisList[1].IsVisible = false;//Hide graph B
                    DataXYPane.YAxisList[2].IsVisible = false;

                    tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                    // With B off and no overlap, column 0 gets 100% and column 1 gets 0%, the same
                    // widths as the overlap layout, but with the primary Y axis visible.
                    tlp_graph_slot.ColumnStyles[0].Width = 100;
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 0;
                   
                }
                
                else if (cmbOverlapOpr.Text == overLap)
                {
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 0;
                    DataXYPane.YAxis.IsVisible = false;
                    DataXYPane.YAxisList[1].IsVisible = true;
                    DataXYPane.YAxisList[2].IsVisible = true;
                    tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[0].Width = 100;
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 0;
                }
                cb_enableSlotA.Checked = true;
                cb_enableSlotB.Checked = false;
                if (!m_driverclass.is_adpd_playclicked) cmbOverlapOpr.Enabled = true;
            }
            else if (cmb_getSlot_A.Text == "PLOT_OFF" && cmb_getSlot_B.Text == "PLOT_OFF")
            {
                // Both plots off: both streams are marked "ADPDDrv_SLOT_OFF" and the columns go
                // back to 50/50 whatever overlap mode was chosen.
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                // Overlap is reset to noOverLap before the combo box is disabled, so the next time
                // a plot is turned on, that later call starts from side-by-side mode.
                cmbOverlapOpr.Text = noOverLap;
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = 50;
                tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[0].Width = 50;
                // Unlike the other cases, the overlap combo box is disabled here whatever
                // is_adpd_playclicked holds, and both enable checkboxes are unchecked.
                cmbOverlapOpr.Enabled = false;
                cb_enableSlotA.Checked = false;
                cb_enableSlotB.Checked = false;
            }
        }

    }
}
