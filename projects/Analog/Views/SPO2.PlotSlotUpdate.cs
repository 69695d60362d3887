/*
 * Turns the two plot selections of the SpO2 view into stream settings and graph layout.
 * GraphGUI_Update takes the slot names chosen for plot A and plot B and does the following for
 * each: sets the pane title, gives the transfer object a slot number and a short status code, and
 * reads a per-slot register whose bit 14 picks a decimation factor of 1 or 2. It also shows the
 * slot's opmode text in a label. slot_Graph_Disp reads the two slot combo boxes instead of
 * parameters. It sets each stream's mode string, the enable checkboxes, which Y axes are visible,
 * and how the graph table splits its two columns for every on/off pair and overlap choice. Both
 * methods write shared fields on uarttransferclass and highlevelwindow rather than returning
 * values.
 */
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Text;
using System.Windows.Forms;

using ZedGraph;
using Analog.NetworkTransferClass;
using Analog.DataClass;
using MetroFramework.Controls;

namespace Analog.Views{
    /// <summary>
    /// To get and display results for Spo2 Algorithm Validation
    /// </summary>
    public partial class SPO2: TemplateViewClass, IViewsInterface {

        /// <summary>
        /// Plot A is handled fully before plot B, because the plot B decimation rule compares plotA
        /// and plotB and reuses reg_opmode after plot A has reset it.
        /// </summary>
        private void GraphGUI_Update(string plotA, string plotB)
        {

            try
            {
                // writevalueR12 is assigned only inside the slot cases. reg_opmode starts at 0, so
                // a PLOT_OFF or unmatched name leads to the "not set" decimation branch.
                int writevalueR12, reg_opmode = 0;
                // If plotA matches no case, lbl_modeA shows "None" and Sampling_DecimateA is still
                // set to 1, because the name is not "PLOT_OFF".
                string show_opmode = "None";
                // In every slot case this two-byte array is replaced by BitConverter.GetBytes on
                // an int, which yields four bytes in machine byte order.
                byte[] psd_offset_reg=new byte[2];
                // The same HighLevelADPDCL instance is re-fetched on each call and stored in the
                // field, so later uses of highlevelwindow see this instance.
                highlevelwindow = HighLevelADPDCL.Instance;

                // The selections are recorded before the switch, so they stay updated even if a
                // later step throws and the catch below swallows it.
                prev_index_getSlot_A = plotA;
                prev_index_getSlot_B = plotB;
                switch (plotA)
                {
                    case "PLOT_OFF":

                        DataXYPane.Title.Text = "Plot A vs Time";
                        // Slot number 0 stands for "no slot" on stream 1. The slot cases use 1 to
                        // 11 for A to K.
                        uarttransferclass.CoolidgeStream1_SlotNum = 0;
                        // A decimation of 0 marks plot A as off. The guards after the switch keep
                        // it at 0 for PLOT_OFF.
                        highlevelwindow.Sampling_DecimateA = 0;
                        show_opmode = "";

                        uarttransferclass.sts_plot_a = "PLOT_OFF";

                        // The checkbox is cleared and disabled here. Neither method in this file
                        // sets Enabled back to true.
                        cb_enableSlotA.Checked = false;
                        cb_enableSlotA.Enabled = false;
                        break;
                    case "SLOT_A":

                        DataXYPane.Title.Text = "SLOT_A vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 1;

                        // Register addresses step by 0x20 per slot, starting at 0x0100 for A. For
                        // example, slot C is 0x0100 + 2 × 0x20 = 0x0140, and slot L is 0x0100 + 11
                        // × 0x20 = 0x0260.
                        psd_offset_reg = BitConverter.GetBytes(0x0100);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        // The opmode text comes from the slot letter alone, not from the register
                        // value just read. It is written to lbl_modeA after the switch.
                        show_opmode = highlevelwindow.Slot_Opmode_determination('A');
                        // Only bit 14 of the register value is taken. A result of 1 selects
                        // decimation 2 below, and anything else selects 1.
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        // Each slot case writes a two-letter code, "S" plus the slot letter, so
                        // the status string identifies the slot.
                        uarttransferclass.sts_plot_a = "SA";
                        break;
                    case "SLOT_B":

                        DataXYPane.Title.Text = "SLOT_B vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 2;

                        psd_offset_reg = BitConverter.GetBytes(0x0120);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('B');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_a = "SB";
                        break;
                    case "SLOT_C":

                        DataXYPane.Title.Text = "SLOT_C vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 3;

                        psd_offset_reg = BitConverter.GetBytes(0x0140);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('C');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_a = "SC";
                        break;
                    case "SLOT_D":

                        DataXYPane.Title.Text = "SLOT_D vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 4;

                        psd_offset_reg = BitConverter.GetBytes(0x0160);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('D');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_a = "SD";
                        break;
                    case "SLOT_E":

                        DataXYPane.Title.Text = "SLOT_E vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 5;

                        psd_offset_reg = BitConverter.GetBytes(0x0180);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('E');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_a = "SE";
                        break;
                    case "SLOT_F":

                        DataXYPane.Title.Text = "SLOT_F vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 6;

                        psd_offset_reg = BitConverter.GetBytes(0x01A0);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('F');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_a = "SF";
                        break;
                    case "SLOT_G":

                        DataXYPane.Title.Text = "SLOT_G vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 7;

                        psd_offset_reg = BitConverter.GetBytes(0x01C0);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('G');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_a = "SG";

                        break;
                    case "SLOT_H":

                        DataXYPane.Title.Text = "SLOT_H vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 8;

                        psd_offset_reg = BitConverter.GetBytes(0x01E0);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('H');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_a = "SH";
                        break;
                    case "SLOT_I":

                        DataXYPane.Title.Text = "SLOT_I vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 9;

                        psd_offset_reg = BitConverter.GetBytes(0x0200);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('I');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_a = "SI";
                        break;
                    case "SLOT_J":

                        DataXYPane.Title.Text = "SLOT_J vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 10;

                        psd_offset_reg = BitConverter.GetBytes(0x0220);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('J');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_a = "SJ";
                        break;
                    case "SLOT_K":

                        DataXYPane.Title.Text = "SLOT_K vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 11;

                        psd_offset_reg = BitConverter.GetBytes(0x0240);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('K');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_a = "SK";
                        break;
                    case "SLOT_L":
                        DataXYPane.Title.Text = "SLOT_L vs Time";
                        // Slot L uses the NO_OF_SLOTS constant as its stream number, unlike the
                        // literal 1 to 11 used for A to K.
                        uarttransferclass.CoolidgeStream1_SlotNum = NO_OF_SLOTS;

                        psd_offset_reg = BitConverter.GetBytes(0x0260);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('L');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_a = "SL";
                        break;
                }
                // The label is set even for PLOT_OFF, where show_opmode was cleared to an empty
                // string.
                lbl_modeA.Text = show_opmode;
                // Worked case: plotA "SLOT_C" with bit 14 of the register at 0x0140 equal to 1
                // gives Sampling_DecimateA = 2; with that bit 0 it gives 1.
                if (reg_opmode == 1)
                {
                    // reg_opmode is reset so that a plot B of PLOT_OFF, or an unmatched name,
                    // which reads no register, sees 0 instead of plot A's bit.
                    reg_opmode = 0;
                    if (plotA != "PLOT_OFF")  highlevelwindow.Sampling_DecimateA = 2;
                }
                else
                { 
                    if (plotA != "PLOT_OFF")  highlevelwindow.Sampling_DecimateA = 1;
                }
                // show_opmode is not reset before this switch. If plotB matches no case, lbl_modeB
                // receives plot A's opmode text.
                switch (plotB)
                {
                    case "PLOT_OFF":

                        DataXYPane_Double_Slot.Title.Text = "Plot B vs Time";
                        // Slot number 0 marks stream 2 as carrying no slot, mirroring stream 1
                        // above.
                        uarttransferclass.CoolidgeStream2_SlotNum = 0;
                        highlevelwindow.Sampling_DecimateB = 0;

                        // The off code for plot B is "PLOT2_OFF", distinct from plot A's
                        // "PLOT_OFF". The slot codes are shared by both plots.
                        uarttransferclass.sts_plot_b = "PLOT2_OFF";

                        // As with plot A, the checkbox is cleared and disabled, and nothing here
                        // re-enables it.
                        cb_enableSlotB.Checked = false;
                        cb_enableSlotB.Enabled = false;
                        show_opmode = "";
                        break;
                    case "SLOT_A":
                        // The register read comes before the title update in this case only. The
                        // order has no effect, because neither step depends on the other.
                        psd_offset_reg = BitConverter.GetBytes(0x0100);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('A');

                        DataXYPane_Double_Slot.Title.Text = "SLOT_A vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 1;
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_b = "SA";

                        break;
                    case "SLOT_B":

                        DataXYPane_Double_Slot.Title.Text = "SLOT_B vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 2;

                        psd_offset_reg = BitConverter.GetBytes(0x0120);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('B');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_b = "SB";

                        break;
                    case "SLOT_C":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_C vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 3;

                        psd_offset_reg = BitConverter.GetBytes(0x0140);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('C');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_b = "SC";
                        break;
                    case "SLOT_D":

                        DataXYPane_Double_Slot.Title.Text = "SLOT_D vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 4;

                        psd_offset_reg = BitConverter.GetBytes(0x0160);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('D');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_b = "SD";
                        break;
                    case "SLOT_E":

                        DataXYPane_Double_Slot.Title.Text = "SLOT_E vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 5;

                        psd_offset_reg = BitConverter.GetBytes(0x0180);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('E');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_b = "SE";

                        break;
                    case "SLOT_F":

                        DataXYPane_Double_Slot.Title.Text = "SLOT_F vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 6;

                        psd_offset_reg = BitConverter.GetBytes(0x01A0);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('F');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_b = "SF";
                        break;
                    case "SLOT_G":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_G vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 7;

                        psd_offset_reg = BitConverter.GetBytes(0x01C0);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('G');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_b = "SG";

                        break;
                    case "SLOT_H":

                        DataXYPane_Double_Slot.Title.Text = "SLOT_H vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 8;

                        psd_offset_reg = BitConverter.GetBytes(0x01E0);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('H');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_b = "SH";
                        break;
                    case "SLOT_I":

                        DataXYPane_Double_Slot.Title.Text = "SLOT_I vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 9;

                        psd_offset_reg = BitConverter.GetBytes(0x0200);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('I');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_b = "SI";

                        break;
                    case "SLOT_J":
       
                        DataXYPane_Double_Slot.Title.Text = "SLOT_J vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 10;

                        psd_offset_reg = BitConverter.GetBytes(0x0220);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('J');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_b = "SJ";
                        break;
                    case "SLOT_K":

                        DataXYPane_Double_Slot.Title.Text = "SLOT_K vs Time";
                        uarttransferclass.CoolidgeStream2_SlotNum = 11;

                        psd_offset_reg = BitConverter.GetBytes(0x0240);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('K');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_b = "SK";

                        break;
                    case "SLOT_L":
                        DataXYPane_Double_Slot.Title.Text = "SLOT_L vs Time";
                        // Slot L again takes NO_OF_SLOTS, matching the stream 1 case.
                        uarttransferclass.CoolidgeStream2_SlotNum = NO_OF_SLOTS;

                        psd_offset_reg = BitConverter.GetBytes(0x0260);
                        writevalueR12 = GetRegValue(psd_offset_reg);
                        show_opmode = highlevelwindow.Slot_Opmode_determination('L');
                        reg_opmode = m_bvc.getBitValues(writevalueR12, 14, 14);
                        uarttransferclass.sts_plot_b = "SL";

                        break;
                }
                // For PLOT_OFF, show_opmode was cleared in the case above, so the label is
                // emptied.
                lbl_modeB.Text = show_opmode;
                // When both plots name the same slot, Sampling_DecimateB is left at whatever value
                // it held before this call. Example: "SLOT_C" for both with bit 14 set gives
                // DecimateA = 2 and leaves DecimateB unchanged.
                if (reg_opmode == 1)
                {
                    // No PLOT_OFF check is needed here. reg_opmode can only be 1 if a plot B slot
                    // case read the bit, because it was reset after plot A.
                    if (plotA!=plotB) highlevelwindow.Sampling_DecimateB = 2;
                }
                else
                {
                    // For PLOT_OFF, this guard fails and the 0 set in that case stays.
                    if(plotB != "PLOT_OFF" && plotA != plotB) highlevelwindow.Sampling_DecimateB = 1;
                }
                // The combined title reads the combo boxes, not the plotA and plotB parameters. It
                // overwrites the plot A title set above, and only in overlap mode with both plots
                // on.
                if (cmb_getSlot_A.Text!="PLOT_OFF" && cmb_getSlot_B.Text!="PLOT_OFF" && cmbOverlapOpr.Text == overLap)
                {
                    DataXYPane.Title.Text = cmb_getSlot_A.Text + "," + cmb_getSlot_B.Text + " vs Time";
                   
                }
            }
            catch (Exception e)
            {
                // Any exception is only written to the console. Fields and controls already
                // changed before the throw keep their new values.
                Console.WriteLine(e.Message);
            }
         
        }

        /// <summary>
        /// Logic for different conditions of slot A and slot B
        /// </summary>
        public void slot_Graph_Disp()
        {

            // The four branches cover every on/off pair of the two combo boxes, so exactly one
            // runs. Only the both-off branch forces and disables the overlap choice.
            if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
            {
                // The two mode strings are "Coolidge" when a plot is on and "ADPDDrv_SLOT_OFF"
                // when it is off, set per plot in every branch.
                uarttransferclass.current_modeA = "Coolidge";
                uarttransferclass.current_modeB = "Coolidge";
                // The overlap choice is enabled only while is_spo2_playclicked is false. If it is
                // true, the current Enabled state is left as it is.
                if (!m_driverclass.is_spo2_playclicked) cmbOverlapOpr.Enabled = true;
                cb_enableSlotA.Checked = true;
                cb_enableSlotB.Checked = true;
                // In no-overlap mode the final split is 50/50. Column 1's width is assigned twice,
                // with the same result each time. DataXYPane shows its main Y axis and hides the
                // second and third.
                if (cmbOverlapOpr.Text == noOverLap)
                {
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 50;
                    DataXYPane.YAxis.IsVisible = true;
                    DataXYPane.YAxisList[1].IsVisible = false;
                    DataXYPane.YAxisList[2].IsVisible = false;
                    tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[0].Width = 50;
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 50;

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
            }

            else if (cmb_getSlot_A.Text == "PLOT_OFF" && cmb_getSlot_B.Text != "PLOT_OFF")
            {
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                uarttransferclass.current_modeB = "Coolidge";
                if (cmbOverlapOpr.Text == noOverLap)
                {
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 50;
                    DataXYPane.YAxis.IsVisible = true;
                    DataXYPane.YAxisList[1].IsVisible = false;
                    DataXYPane.YAxisList[2].IsVisible = false;

                    tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[0].Width = 0.5f;
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 99.5f;

                }
                else if (cmbOverlapOpr.Text == overLap)
                {

                    // With only plot B on in overlap mode, the layout and axes match the both-on
                    // overlap case: column 0 at 100% and column 1 at 0.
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

                // The checkboxes follow which plots are on. Here A is unchecked and B is checked.
                cb_enableSlotA.Checked = false;
                cb_enableSlotB.Checked = true;
                if (!m_driverclass.is_spo2_playclicked) cmbOverlapOpr.Enabled = true;
            }

            else if (cmb_getSlot_A.Text != "PLOT_OFF" && cmb_getSlot_B.Text == "PLOT_OFF")
            {
                uarttransferclass.current_modeA = "Coolidge";
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                // With only plot A on, both overlap choices give column 0 100% and column 1 0%.
                // They differ only in which of DataXYPane's Y axes are visible.
                if (cmbOverlapOpr.Text == noOverLap)
                {
                    tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                    tlp_graph_slot.ColumnStyles[1].Width = 50;
                    DataXYPane.YAxis.IsVisible = true;
                    DataXYPane.YAxisList[1].IsVisible = false;
                    DataXYPane.YAxisList[2].IsVisible = false;

                    tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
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

                // Here A is checked and B is unchecked, matching the selections.
                cb_enableSlotA.Checked = true;
                cb_enableSlotB.Checked = false;
                if (!m_driverclass.is_spo2_playclicked) cmbOverlapOpr.Enabled = true;
            }
            else if (cmb_getSlot_A.Text == "PLOT_OFF" && cmb_getSlot_B.Text == "PLOT_OFF")
            {
                
                // With both plots off, both streams get the off mode string and the overlap choice
                // is forced back to no-overlap before it is disabled.
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                cmbOverlapOpr.Text = noOverLap;
                // The columns return to an even 50/50 split. Y axis visibility is not changed in
                // this branch, so it keeps whatever an earlier call left.
                tlp_graph_slot.ColumnStyles[1].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[1].Width = 50;
                tlp_graph_slot.ColumnStyles[0].SizeType = SizeType.Percent;
                tlp_graph_slot.ColumnStyles[0].Width = 50;
                cmbOverlapOpr.Enabled = false;                             // Overlap option unavailable
                cb_enableSlotA.Checked = false;
                cb_enableSlotB.Checked = false;
            }
        }
       
    }
}
